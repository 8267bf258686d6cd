/*
 * Fills in the rebar seat of a wall from where the wall's centerline meets the four boundary lines
 * of a seat element: a base line, the straight span across the seat, four side-to-face lengths and
 * the wall's remaining length. The first overload takes a plate as the seat and can then set
 * end-type codes on both elements. The second takes a wall as the seat and writes geometry only.
 * Both gather crossings of Line1 to Line4 with DetailWall.CenterLine, pick a case from how many
 * lines crossed and which, write DetailWall's fields and return true. Every false return happens
 * before anything is written.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Transaction = Autodesk.Revit.DB.Transaction;
using MyFunction;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MyFunction
{
    public static partial class Function
    {
        /// <summary>
        /// 获取边缘构件的钢筋座布置
        /// </summary>
        /// <param name="SeatEle">待布置晚筋的边缘构件</param>
        /// <param name="DetailWall">待计算出钢筋座的墙体</param>
        public static bool GetRebarSeat(ref MyProjectInfo.CSimDetailPlate_Rev SeatEle, ref MyProjectInfo.CSimDetailWall_Rev DetailWall, MyProjectInfo.CSimRebarSet_Rev RebarSet, bool IfTurnup)
        {
            // Crossings are tested in the fixed order Line1, Line2, Line3, Line4, so PtList holds
            // them in that order. index ends as the number of the last line that crossed, so when
            // only one line crosses, index names that line.
            List<MyClass.CMyPoint> PtList = new List<MyClass.CMyPoint>();
            int index = 0;
            if (MyMath.MathCal.IfCross(SeatEle.Line1, DetailWall.CenterLine))
            {
                PtList.Add(MyMath.MathCal.GetLineCross(SeatEle.Line1, DetailWall.CenterLine, 0.01));
                index = 1;
            }
            if (MyMath.MathCal.IfCross(SeatEle.Line2, DetailWall.CenterLine))
            {
                PtList.Add(MyMath.MathCal.GetLineCross(SeatEle.Line2, DetailWall.CenterLine, 0.01));
                index = 2;
            }
            if (MyMath.MathCal.IfCross(SeatEle.Line3, DetailWall.CenterLine))
            {
                PtList.Add(MyMath.MathCal.GetLineCross(SeatEle.Line3, DetailWall.CenterLine, 0.01));
                index = 3;
            }
            if (MyMath.MathCal.IfCross(SeatEle.Line4, DetailWall.CenterLine))
            {
                PtList.Add(MyMath.MathCal.GetLineCross(SeatEle.Line4, DetailWall.CenterLine, 0.01));
                index = 4;
            }

            // The case is chosen from the crossings: exactly one on Line3, exactly one on Line1,
            // or exactly two. Anything else returns false without writing: no crossing, a single
            // crossing on Line2 or Line4, or three or four crossings.
            if (PtList.Count == 1 && index == 3)
            {
                // Pt is whatever GetLineCross returns for Line1 and the centerline, even though
                // IfCross reported no crossing with Line1. The seat's straight span is measured
                // from this point.
                MyClass.CMyPoint Pt = MyMath.MathCal.GetLineCross(SeatEle.Line1, DetailWall.CenterLine, 0.01);
                // The base line starts at Pt and ends at the centerline's start point, the same
                // point Long is measured from below.
                DetailWall.RebarSeat.BaseLine.Stx = Pt.x;
                DetailWall.RebarSeat.BaseLine.Sty = Pt.y;
                DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Stx;
                DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Sty;
                //计算墙体实际长度
                DetailWall.Long = Convert.ToInt32(MyMath.MathCal.CalDist(new MyClass.CMyPoint(DetailWall.CenterLine.Stx, DetailWall.CenterLine.Sty), PtList[0]));
                // StraightL is the distance from Pt on Line1 to the Line3 crossing, and Long above
                // runs from the centerline start to that same crossing. For example, with the
                // start at (0,0), the Line3 crossing at (2600,0) and Pt at (3000,0), Long is 2600
                // and StraightL is 400.
                DetailWall.RebarSeat.StraightL = Convert.ToInt32(MyMath.MathCal.CalDist(Pt, PtList[0]));
                // The four side lengths measure from the wall's two faces, at centerline ±
                // Thick/2, to the seat's Line2 and Line4. Only LeftToLeftL also adds
                // SeatEle.RebarSeat.StraightL, whose current value is read here, so it has to be
                // filled in before this call for the sum to include it. Example: Line2 at 300 from
                // the centerline, Thick 200 and seat StraightL 500 give LeftToLeftL 300 − 100 +
                // 500 = 700 and RightToLeftL 400.
                DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2) + SeatEle.RebarSeat.StraightL;
                DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                // Convert.ToInt32 on these double distances rounds to the nearest integer, with
                // ties going to the even value, and throws OverflowException for values outside
                // the int range.
                DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                // IfTurnup chooses the hook rules here and in the branches below.
                if (IfTurnup)
                {
                    // End types change only when Long is at most RebarSet.MaxHeight_W and CalDist
                    // puts the wall's Line4 within 10 of the seat's Line4. Otherwise
                    // StiffEndType_W and FreeEndType_P keep their values and the method still
                    // returns true.
                    if (DetailWall.Long <= RebarSet.MaxHeight_W && MyMath.MathCal.CalDist(DetailWall.Line4, SeatEle.Line4, 0.001) < 10)
                    {
                        // With turn-up, a seat with one vertical rebar row gives the pair 2 and 6.
                        // A seat with two rows sets the wall to 3 and takes the seat code from the
                        // wall's own row count. Any other seat row count changes nothing.
                        if (SeatEle.EleRebar.VerRebarRows == 1)
                        {
                            DetailWall.EleRebar.StiffEndType_W = 2;
                            SeatEle.EleRebar.FreeEndType_P = 6;

                        }
                        else if (SeatEle.EleRebar.VerRebarRows == 2)
                        {
                            DetailWall.EleRebar.StiffEndType_W = 3;
                            // A single-row wall against a two-row seat gives seat code 7; every
                            // other wall row count, including 0 or 3, gives code 1.
                            if (DetailWall.EleRebar.VerRebarRows == 1)
                            {
                                SeatEle.EleRebar.FreeEndType_P = 7;
                            }
                            else
                            {
                                SeatEle.EleRebar.FreeEndType_P = 1;
                            }
                        }
                    }
                }
                else
                {
                    // Without turn-up the pair is 2 and 5, whatever the row counts of either
                    // element, under the same length and alignment test.
                    if (DetailWall.Long <= RebarSet.MaxHeight_W && MyMath.MathCal.CalDist(DetailWall.Line4, SeatEle.Line4, 0.001) < 10)
                    {
                        DetailWall.EleRebar.StiffEndType_W = 2;
                        SeatEle.EleRebar.FreeEndType_P = 5;
                    }
                }
                // Returns true even when no end type changed, since this branch always writes the
                // geometry above.
                return true;
            }
            else if (PtList.Count == 1 && index == 1)
            {
                // Mirror of the Line3 case: only Line1 crossed, so Pt comes from GetLineCross on
                // Line3, and the base line runs from Pt to the centerline's end point instead of
                // its start.
                MyClass.CMyPoint Pt = MyMath.MathCal.GetLineCross(SeatEle.Line3, DetailWall.CenterLine, 0.01);
                DetailWall.RebarSeat.BaseLine.Stx = Pt.x;
                DetailWall.RebarSeat.BaseLine.Sty = Pt.y;
                DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Endx;
                DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Endy;
                //计算墙体实际长度
                DetailWall.Long = Convert.ToInt32(MyMath.MathCal.CalDist(new MyClass.CMyPoint(DetailWall.CenterLine.Endx, DetailWall.CenterLine.Endy), PtList[0]));
                // Long runs from the centerline end to the Line1 crossing, and StraightL runs from
                // Pt on Line3 to that crossing. The side lengths below use the same formulas as in
                // the Line3 case.
                DetailWall.RebarSeat.StraightL = Convert.ToInt32(MyMath.MathCal.CalDist(Pt, PtList[0]));
                DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2) + SeatEle.RebarSeat.StraightL;
                DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                // Same test and code table as the Line3 case, written as one chain. Because
                // !IfTurnup is tested first, the row counts matter only with turn-up.
                if (DetailWall.Long <= RebarSet.MaxHeight_W && MyMath.MathCal.CalDist(DetailWall.Line4, SeatEle.Line4, 0.001) < 10)
                {
                    if (!IfTurnup)
                    {
                        DetailWall.EleRebar.StiffEndType_W = 2;
                        SeatEle.EleRebar.FreeEndType_P = 5;
                    }
                    else if (SeatEle.EleRebar.VerRebarRows == 1)
                    {
                        DetailWall.EleRebar.StiffEndType_W = 2;
                        SeatEle.EleRebar.FreeEndType_P = 6;
                    }
                    else if (SeatEle.EleRebar.VerRebarRows == 2)
                    {
                        DetailWall.EleRebar.StiffEndType_W = 3;
                        if (DetailWall.EleRebar.VerRebarRows == 1)
                        {
                            SeatEle.EleRebar.FreeEndType_P = 7;
                        }
                        else
                        {
                            SeatEle.EleRebar.FreeEndType_P = 1;
                        }

                    }

                }
                return true;
            }
            else if (PtList.Count == 2)
            {
                // With two crossings, the method decides which end of the centerline lies inside
                // the seat. Pt_1 is the start point, and A, B, A1 and B1 are its distances to the
                // four seat lines. C and C1 are the spacings between opposite seat lines.
                MyProjectInfo.CutPoint Pt_1 = new MyProjectInfo.CutPoint();
                Pt_1.x = DetailWall.CenterLine.Stx;
                Pt_1.y = DetailWall.CenterLine.Sty;
                double A = MyMath.MathCal.CalDist(SeatEle.Line1, Pt_1, 0.001);
                double B = MyMath.MathCal.CalDist(SeatEle.Line3, Pt_1, 0.001);
                double C = MyMath.MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);
                double A1 = MyMath.MathCal.CalDist(SeatEle.Line2, Pt_1, 0.001);
                double B1 = MyMath.MathCal.CalDist(SeatEle.Line4, Pt_1, 0.001);
                double C1 = MyMath.MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
                MyProjectInfo.CutPoint Pt_2 = new MyProjectInfo.CutPoint();
                Pt_2.x = DetailWall.CenterLine.Endx;
                Pt_2.y = DetailWall.CenterLine.Endy;
                double a = MyMath.MathCal.CalDist(SeatEle.Line1, Pt_2, 0.001);
                double b = MyMath.MathCal.CalDist(SeatEle.Line3, Pt_2, 0.001);
                // c and c1 equal C and C1, since they depend only on the seat lines.
                double c = MyMath.MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);
                double a1 = MyMath.MathCal.CalDist(SeatEle.Line2, Pt_2, 0.001);
                double b1 = MyMath.MathCal.CalDist(SeatEle.Line4, Pt_2, 0.001);
                double c1 = MyMath.MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
                // A point lies between two parallel lines exactly when its distances to them add
                // up to their spacing. For example, with Line1 and Line3 400 apart, a point 150
                // from Line1 and 250 from Line3 gives 150 + 250 − 400 = 0, so it is inside. A
                // point 100 beyond Line1 gives 100 + 500 − 400 = 200, so it is outside. Both pairs
                // must pass within 0.01. The start is tested first, so it wins when both ends
                // pass.
                if (Math.Abs(A + B - C) < 0.01 && Math.Abs(A1 + B1 - C1) < 0.01)
                {
                    DetailWall.RebarSeat.BaseLine.Stx = DetailWall.CenterLine.Stx;
                    DetailWall.RebarSeat.BaseLine.Sty = DetailWall.CenterLine.Sty;
                    DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Endx;
                    DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Endy;
                    // StraightL is the distance between the two crossings. Long below is the full
                    // centerline length minus StraightL, so StraightL must be set first. For
                    // example, a 3000 centerline with crossings 400 apart gives Long 2600.
                    DetailWall.RebarSeat.StraightL = Convert.ToInt32(MyMath.MathCal.CalDist(PtList[0], PtList[1]));
                    DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2) + SeatEle.RebarSeat.StraightL;
                    DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                    //计算墙体实际长度
                    DetailWall.Long = Convert.ToInt32(DetailWall.CenterLine.GetLineLong() - DetailWall.RebarSeat.StraightL);
                    // Same length and alignment test and code table as the single-crossing cases;
                    // here Long already excludes the seat span.
                    if (DetailWall.Long <= RebarSet.MaxHeight_W && MyMath.MathCal.CalDist(DetailWall.Line4, SeatEle.Line4, 0.001) < 10)
                    {
                        if (!IfTurnup)
                        {
                            DetailWall.EleRebar.StiffEndType_W = 2;
                            SeatEle.EleRebar.FreeEndType_P = 5;
                        }
                        else if (SeatEle.EleRebar.VerRebarRows == 1)
                        {
                            DetailWall.EleRebar.StiffEndType_W = 2;
                            SeatEle.EleRebar.FreeEndType_P = 6;
                        }
                        else if (SeatEle.EleRebar.VerRebarRows == 2)
                        {
                            DetailWall.EleRebar.StiffEndType_W = 3;
                            if (DetailWall.EleRebar.VerRebarRows == 1)
                            {
                                SeatEle.EleRebar.FreeEndType_P = 7;
                            }
                            else
                            {
                                SeatEle.EleRebar.FreeEndType_P = 1;
                            }

                        }

                    }
                    return true;
                }
                else if (Math.Abs(a + b - c) < 0.01 && Math.Abs(a1 + b1 - c1) < 0.01)
                {
                    // The end point is inside the seat, so the base line is reversed to run from
                    // the end point to the start point. The lengths are computed as in the
                    // start-point case.
                    DetailWall.RebarSeat.BaseLine.Stx = DetailWall.CenterLine.Endx;
                    DetailWall.RebarSeat.BaseLine.Sty = DetailWall.CenterLine.Endy;
                    DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Stx;
                    DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Sty;
                    DetailWall.RebarSeat.StraightL = Convert.ToInt32(MyMath.MathCal.CalDist(PtList[0], PtList[1]));
                    DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2) + SeatEle.RebarSeat.StraightL;
                    DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                    //计算墙体实际长度
                    DetailWall.Long = Convert.ToInt32(DetailWall.CenterLine.GetLineLong() - DetailWall.RebarSeat.StraightL);
                    if (DetailWall.Long <= RebarSet.MaxHeight_W && MyMath.MathCal.CalDist(DetailWall.Line4, SeatEle.Line4, 0.001) < 10)
                    {
                        if (!IfTurnup)
                        {
                            DetailWall.EleRebar.StiffEndType_W = 2;
                            SeatEle.EleRebar.FreeEndType_P = 5;
                        }
                        else if (SeatEle.EleRebar.VerRebarRows == 1)
                        {
                            DetailWall.EleRebar.StiffEndType_W = 2;
                            SeatEle.EleRebar.FreeEndType_P = 6;
                        }
                        else if (SeatEle.EleRebar.VerRebarRows == 2)
                        {
                            DetailWall.EleRebar.StiffEndType_W = 3;
                            if (DetailWall.EleRebar.VerRebarRows == 1)
                            {
                                SeatEle.EleRebar.FreeEndType_P = 7;
                            }
                            else
                            {
                                SeatEle.EleRebar.FreeEndType_P = 1;
                            }

                        }
                    }
                    return true;
                }
                else
                {
                    // Two crossings where neither end lies between both pairs of seat lines is not
                    // a handled layout; nothing has been written yet.
                    return false;
                }
            }
            else
            {
                // No crossing, a single crossing on Line2 or Line4, or three or more crossings end
                // here with false, leaving both elements untouched.
                return false;
            }
        }

        /// <summary>
        /// 计算拉筋座尺寸信息
        /// </summary>
        /// <param name="SeatEle">作为钢筋座的墙体</param>
        /// <param name="DetailWall">待计算出钢筋座的墙体</param>
        public static bool GetRebarSeat(ref MyProjectInfo.CSimDetailWall_Rev SeatEle, ref MyProjectInfo.CSimDetailWall_Rev DetailWall, MyProjectInfo.CSimRebarSet_Rev RebarSet)
        {
            // Same crossing search and case selection as the plate overload, but the seat is a
            // wall. No end-type codes are set, and SeatEle is only read.
            List<MyClass.CMyPoint> PtList = new List<MyClass.CMyPoint>();
            int index = 0;
            if (MyMath.MathCal.IfCross(SeatEle.Line1, DetailWall.CenterLine))
            {
                PtList.Add(MyMath.MathCal.GetLineCross(SeatEle.Line1, DetailWall.CenterLine, 0.01));
                index = 1;
            }
            if (MyMath.MathCal.IfCross(SeatEle.Line2, DetailWall.CenterLine))
            {
                PtList.Add(MyMath.MathCal.GetLineCross(SeatEle.Line2, DetailWall.CenterLine, 0.01));
                index = 2;
            }
            if (MyMath.MathCal.IfCross(SeatEle.Line3, DetailWall.CenterLine))
            {
                PtList.Add(MyMath.MathCal.GetLineCross(SeatEle.Line3, DetailWall.CenterLine, 0.01));
                index = 3;
            }
            if (MyMath.MathCal.IfCross(SeatEle.Line4, DetailWall.CenterLine))
            {
                PtList.Add(MyMath.MathCal.GetLineCross(SeatEle.Line4, DetailWall.CenterLine, 0.01));
                index = 4;
            }
            // One crossing on Line3: Pt comes from Line1, the base line runs to the centerline
            // start, and Long runs from the start to the crossing, as in the plate overload.
            if (PtList.Count == 1 && index == 3)
            {
                MyClass.CMyPoint Pt = MyMath.MathCal.GetLineCross(SeatEle.Line1, DetailWall.CenterLine, 0.01);
                DetailWall.RebarSeat.BaseLine.Stx = Pt.x;
                DetailWall.RebarSeat.BaseLine.Sty = Pt.y;
                DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Stx;
                DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Sty;
                //计算墙体实际长度
                DetailWall.Long = Convert.ToInt32(MyMath.MathCal.CalDist(new MyClass.CMyPoint(DetailWall.CenterLine.Stx, DetailWall.CenterLine.Sty), PtList[0]));
                DetailWall.RebarSeat.StraightL = Convert.ToInt32(MyMath.MathCal.CalDist(Pt, PtList[0]));
                // Unlike the plate overload, LeftToLeftL here is only the distance from Line2 to
                // the nearer wall face, with no seat StraightL added. With Line2 at 300 and Thick
                // 200, it is 200 while RightToLeftL is 400.
                DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                // Returns true after writing geometry only; no end type and nothing on SeatEle
                // changes.
                return true;
            }
            else if (PtList.Count == 1 && index == 1)
            {
                // One crossing on Line1: the mirror case, with Pt taken from Line3 and the base
                // line ending at the centerline's end point.
                MyClass.CMyPoint Pt = MyMath.MathCal.GetLineCross(SeatEle.Line3, DetailWall.CenterLine, 0.01);
                DetailWall.RebarSeat.BaseLine.Stx = Pt.x;
                DetailWall.RebarSeat.BaseLine.Sty = Pt.y;
                DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Endx;
                DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Endy;
                //计算墙体实际长度
                DetailWall.Long = Convert.ToInt32(MyMath.MathCal.CalDist(new MyClass.CMyPoint(DetailWall.CenterLine.Endx, DetailWall.CenterLine.Endy), PtList[0]));
                DetailWall.RebarSeat.StraightL = Convert.ToInt32(MyMath.MathCal.CalDist(Pt, PtList[0]));
                DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                return true;
            }
            else if (PtList.Count == 2)
            {
                // Two crossings: the same between-lines test on both centerline ends decides the
                // base line direction, with the start point tested first.
                MyProjectInfo.CutPoint Pt_1 = new MyProjectInfo.CutPoint();
                Pt_1.x = DetailWall.CenterLine.Stx;
                Pt_1.y = DetailWall.CenterLine.Sty;
                double A = MyMath.MathCal.CalDist(SeatEle.Line1, Pt_1, 0.001);
                double B = MyMath.MathCal.CalDist(SeatEle.Line3, Pt_1, 0.001);
                double C = MyMath.MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);
                double A1 = MyMath.MathCal.CalDist(SeatEle.Line2, Pt_1, 0.001);
                double B1 = MyMath.MathCal.CalDist(SeatEle.Line4, Pt_1, 0.001);
                double C1 = MyMath.MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
                MyProjectInfo.CutPoint Pt_2 = new MyProjectInfo.CutPoint();
                Pt_2.x = DetailWall.CenterLine.Endx;
                Pt_2.y = DetailWall.CenterLine.Endy;
                double a = MyMath.MathCal.CalDist(SeatEle.Line1, Pt_2, 0.001);
                double b = MyMath.MathCal.CalDist(SeatEle.Line3, Pt_2, 0.001);
                double c = MyMath.MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);
                double a1 = MyMath.MathCal.CalDist(SeatEle.Line2, Pt_2, 0.001);
                double b1 = MyMath.MathCal.CalDist(SeatEle.Line4, Pt_2, 0.001);
                double c1 = MyMath.MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
                if (Math.Abs(A + B - C) < 0.01 && Math.Abs(A1 + B1 - C1) < 0.01)
                {
                    DetailWall.RebarSeat.BaseLine.Stx = DetailWall.CenterLine.Stx;
                    DetailWall.RebarSeat.BaseLine.Sty = DetailWall.CenterLine.Sty;
                    DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Endx;
                    DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Endy;
                    // StraightL is set before Long below, because Long subtracts it from the
                    // centerline length.
                    DetailWall.RebarSeat.StraightL = Convert.ToInt32(MyMath.MathCal.CalDist(PtList[0], PtList[1]));
                    DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                    DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                    //计算墙体实际长度
                    DetailWall.Long = Convert.ToInt32(DetailWall.CenterLine.GetLineLong() - DetailWall.RebarSeat.StraightL);
                    return true;
                }
                else if (Math.Abs(a + b - c) < 0.01 && Math.Abs(a1 + b1 - c1) < 0.01)
                {
                    // End point inside the seat: the base line is reversed to run from end to
                    // start, and the lengths are computed as above.
                    DetailWall.RebarSeat.BaseLine.Stx = DetailWall.CenterLine.Endx;
                    DetailWall.RebarSeat.BaseLine.Sty = DetailWall.CenterLine.Endy;
                    DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Stx;
                    DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Sty;
                    DetailWall.RebarSeat.StraightL = Convert.ToInt32(MyMath.MathCal.CalDist(PtList[0], PtList[1]));
                    DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                    DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MyMath.MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                    //计算墙体实际长度
                    DetailWall.Long = Convert.ToInt32(DetailWall.CenterLine.GetLineLong() - DetailWall.RebarSeat.StraightL);
                    return true;
                }
                else
                {
                    // Neither end lies between both pairs of seat lines, so false is returned with
                    // nothing written.
                    return false;
                }
            }
            else
            {
                // Any crossing pattern other than the three handled cases returns false with
                // DetailWall unchanged.
                return false;
            }
        }
    }
}
