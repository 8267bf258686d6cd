/*
 * Two GetRebarSeat overloads find where a member's centre line crosses the four edge lines of a
 * seat element, and write the result into that member's RebarSeat record and Long field. The first
 * overload works on a plate against a wall and also picks the plate's end types. The second works
 * on a wall against a seat and fills four side offsets instead. Each overload counts the edges
 * crossed, then picks one of three layouts: one crossing at one end, or two crossings with the
 * start or the end point inside. It returns false and writes nothing when no layout matches.
 */
using System;
using System.Collections.Generic;
using MyClass;
using MyProjectInfo;
using MyMath;

namespace MyFunction
{
    public static partial class Function
    {
        #region 梁派生墙
        /// <summary>
        /// Intersects each of SeatEle's Line1..Line4 in turn with the plate centre line, using
        /// tolerance 0.01. CrossPoint therefore keeps line order, and SeatDir ends as the index of
        /// the last line that crossed. Only the one-crossing branches read SeatDir; with one
        /// crossing it names that line exactly. A single crossing on Line1 or Line3 matches no
        /// branch and returns false.
        /// </summary>
        public static bool GetRebarSeat(ref CSimDetailWall_Rev SeatEle,
            ref CSimDetailPlate_Rev DetailPlate, CSimRebarSet_Rev RebarSet)
        {
            List<CMyPoint> CrossPoint = new List<CMyPoint>();
            int SeatDir = 0;
            //对每一条边线最夹点
            if (MathCal.IfCross(SeatEle.Line1, DetailPlate.CenterLine))
            {
                CrossPoint.Add(MathCal.GetLineCross(SeatEle.Line1, DetailPlate.CenterLine, 0.01));
                SeatDir = 1;
            }
            if (MathCal.IfCross(SeatEle.Line2, DetailPlate.CenterLine))
            {
                CrossPoint.Add(MathCal.GetLineCross(SeatEle.Line2, DetailPlate.CenterLine, 0.01));
                SeatDir = 2;
            }
            if (MathCal.IfCross(SeatEle.Line3, DetailPlate.CenterLine))
            {
                CrossPoint.Add(MathCal.GetLineCross(SeatEle.Line3, DetailPlate.CenterLine, 0.01));
                SeatDir = 3;
            }
            if (MathCal.IfCross(SeatEle.Line4, DetailPlate.CenterLine))
            {
                CrossPoint.Add(MathCal.GetLineCross(SeatEle.Line4, DetailPlate.CenterLine, 0.01));
                SeatDir = 4;
            }
            //开始计算，情况1：中心线从梁上表面穿出
            if (CrossPoint.Count == 1 && SeatDir == 2)
            {
                // For a lone crossing on Line2, the base line starts where the centre line meets
                // Line4. Line4 is the edge the code pairs with Line2, as the L2 and W2 spans below
                // show.
                CMyPoint CrossPoint1 = MathCal.GetLineCross(SeatEle.Line4, DetailPlate.CenterLine, 0.01);
                DetailPlate.RebarSeat.BaseLine.Stx = CrossPoint1.x;
                DetailPlate.RebarSeat.BaseLine.Sty = CrossPoint1.y;
                // The base line ends at the centre line's start point, so it runs from the Line4
                // crossing back toward the start.
                DetailPlate.RebarSeat.BaseLine.Endx = DetailPlate.CenterLine.Stx;
                DetailPlate.RebarSeat.BaseLine.Endy = DetailPlate.CenterLine.Sty;
                // Long is the distance from the centre line start to the Line2 crossing.
                // Convert.ToInt32 rounds half to even, so 1234.5 gives 1234 and 1235.5 gives 1236.
                DetailPlate.Long = Convert.ToInt32(MathCal.CalDist(new CMyPoint(DetailPlate.CenterLine.Stx, DetailPlate.CenterLine.Sty, 0), CrossPoint[0]));
                // StraightL is the span between the two edge crossings, i.e. the stretch of centre
                // line lying between Line2 and Line4.
                DetailPlate.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(CrossPoint1, CrossPoint[0]));
                // Offsets take half the plate thickness off or add it to the centre line's
                // distance to Line1 and Line3. For example, distances of 300 and 300 with Thick
                // 200 give TopToUpL 200 and TopToDownL 400.
                DetailPlate.RebarSeat.TopToUpL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line1, DetailPlate.CenterLine, 0.001) - DetailPlate.Thick / 2);
                DetailPlate.RebarSeat.TopToDownL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line3, DetailPlate.CenterLine, 0.001) + DetailPlate.Thick / 2);

                // Free end type is chosen by priority: a short plate with two vertical rows gets
                // 3, otherwise a thick enough plate with one row gets 4, otherwise the RebarSet
                // default applies. With MaxLong_P 1000, Long 800 and 2 rows, the result is 3. The
                // MinThick > 0 guard turns rule 4 off when MinThick is zero or negative.
                if (DetailPlate.Long <= RebarSet.MaxLong_P && DetailPlate.EleRebar.VerRebarRows == 2)
                {
                    DetailPlate.EleRebar.FreeEndType_P = 3;
                }
                else if (DetailPlate.Thick >= RebarSet.MinThick && DetailPlate.EleRebar.VerRebarRows == 1 && RebarSet.MinThick > 0)
                {
                    DetailPlate.EleRebar.FreeEndType_P = 4;
                }
                else
                {
                    DetailPlate.EleRebar.FreeEndType_P = RebarSet.FreeEndType_P;
                }
                // Both end types become 2 only when the seat is no taller than MaxHeight_P and the
                // two Line1 edges lie within 10 of each other. If either test fails,
                // StiffEndType_P and FreeEndType_W keep whatever values they already had.
                if (SeatEle.Height <= RebarSet.MaxHeight_P && MathCal.CalDist(SeatEle.Line1, DetailPlate.Line1, 0.001) < 10)
                {
                    DetailPlate.EleRebar.StiffEndType_P = 2;
                    SeatEle.EleRebar.FreeEndType_W = 2;
                }
                return true;
            }
            else if (CrossPoint.Count == 1 && SeatDir == 4)
            {
                // Mirror of the Line2 case for a lone crossing on Line4. The paired Line2 crossing
                // starts the base line, and both Long and the base line use the centre line's end
                // point instead of its start.
                CMyPoint CrossPoint1 = MathCal.GetLineCross(SeatEle.Line2, DetailPlate.CenterLine, 0.01);
                DetailPlate.RebarSeat.BaseLine.Stx = CrossPoint1.x;
                DetailPlate.RebarSeat.BaseLine.Sty = CrossPoint1.y;
                DetailPlate.RebarSeat.BaseLine.Endx = DetailPlate.CenterLine.Endx;
                DetailPlate.RebarSeat.BaseLine.Endy = DetailPlate.CenterLine.Endy;
                DetailPlate.Long = Convert.ToInt32(MathCal.CalDist(new CMyPoint(DetailPlate.CenterLine.Endx, DetailPlate.CenterLine.Endy, 0), CrossPoint[0]));
                DetailPlate.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(CrossPoint1, CrossPoint[0]));
                DetailPlate.RebarSeat.TopToUpL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line1, DetailPlate.CenterLine, 0.001) - DetailPlate.Thick / 2);
                DetailPlate.RebarSeat.TopToDownL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line3, DetailPlate.CenterLine, 0.001) + DetailPlate.Thick / 2);

                // Same priority rules as the Line2 branch, applied to the Long measured from the
                // end point.
                if (DetailPlate.Long <= RebarSet.MaxLong_P && DetailPlate.EleRebar.VerRebarRows == 2)
                {
                    DetailPlate.EleRebar.FreeEndType_P = 3;
                }
                else if (DetailPlate.Thick >= RebarSet.MinThick && DetailPlate.EleRebar.VerRebarRows == 1 && RebarSet.MinThick > 0)
                {
                    DetailPlate.EleRebar.FreeEndType_P = 4;
                }
                else
                {
                    DetailPlate.EleRebar.FreeEndType_P = RebarSet.FreeEndType_P;
                }
                // Same height and Line1 alignment test as the Line2 branch, again setting both end
                // types only when it passes.
                if (SeatEle.Height <= RebarSet.MaxHeight_P && MathCal.CalDist(SeatEle.Line1, DetailPlate.Line1, 0.001) < 10)
                {
                    DetailPlate.EleRebar.StiffEndType_P = 2;
                    SeatEle.EleRebar.FreeEndType_W = 2;
                }
                return true;
            }
            else if (CrossPoint.Count == 2)
            {
                //计算每个线交叉点距离直萁左右两夹点距离
                //起点位置
                CutPoint StartPoint = new CutPoint();
                // With two crossings, the code tests which centre line endpoint lies inside the
                // seat. A point between two edges has distances to them that sum to the edges'
                // separation. With a separation of 400, distances 150 and 250 sum to 400 and pass;
                // a point 100 beyond Line1 gives 100 and 500, which fails. The point must pass for
                // both edge pairs within 0.01.
                StartPoint.x = DetailPlate.CenterLine.Stx;
                StartPoint.y = DetailPlate.CenterLine.Sty;
                double L1Start = MathCal.CalDist(SeatEle.Line1, StartPoint, 0.001);
                double L1End = MathCal.CalDist(SeatEle.Line3, StartPoint, 0.001);
                double L1 = MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);
                double L2Start = MathCal.CalDist(SeatEle.Line2, StartPoint, 0.001);
                double L2End = MathCal.CalDist(SeatEle.Line4, StartPoint, 0.001);
                double L2 = MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
                //端头位置
                CutPoint EndPoint = new CutPoint();
                EndPoint.x = DetailPlate.CenterLine.Endx;
                EndPoint.y = DetailPlate.CenterLine.Endy;
                // The same four distances for the end point feed the second layout test.
                double W1Start = MathCal.CalDist(SeatEle.Line1, EndPoint, 0.001);
                double W1End = MathCal.CalDist(SeatEle.Line3, EndPoint, 0.001);
                double W1 = MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);
                double W2Start = MathCal.CalDist(SeatEle.Line2, EndPoint, 0.001);
                double W2End = MathCal.CalDist(SeatEle.Line4, EndPoint, 0.001);
                double W2 = MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
                //情况2：两个交叉点就是梁的左夹线和左下面
                if (Math.Abs(L1Start + L1End - L1) < 0.01 && Math.Abs(L2Start + L2End - L2) < 0.01)
                {
                    // The start point lies inside the seat, so the base line copies the centre
                    // line unchanged, from start to end.
                    DetailPlate.RebarSeat.BaseLine.Stx = DetailPlate.CenterLine.Stx;
                    DetailPlate.RebarSeat.BaseLine.Sty = DetailPlate.CenterLine.Sty;
                    DetailPlate.RebarSeat.BaseLine.Endx = DetailPlate.CenterLine.Endx;
                    DetailPlate.RebarSeat.BaseLine.Endy = DetailPlate.CenterLine.Endy;
                    // CalDist is symmetric, so the order the two crossings were added in does not
                    // affect StraightL.
                    DetailPlate.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(CrossPoint[0], CrossPoint[1]));
                    DetailPlate.RebarSeat.TopToUpL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line1, DetailPlate.CenterLine, 0.001) - DetailPlate.Thick / 2);
                    DetailPlate.RebarSeat.TopToDownL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line3, DetailPlate.CenterLine, 0.001) + DetailPlate.Thick / 2);

                    // Long is the centre line length minus the rounded StraightL, so it has to
                    // follow that assignment. For example, 5000 − 400 = 4600. The end type tests
                    // below read this Long.
                    DetailPlate.Long = Convert.ToInt32(DetailPlate.CenterLine.GetLineLong() - DetailPlate.RebarSeat.StraightL);
                    if (DetailPlate.Long <= RebarSet.MaxLong_P && DetailPlate.EleRebar.VerRebarRows == 2)
                    {
                        DetailPlate.EleRebar.FreeEndType_P = 3;
                    }
                    else if (DetailPlate.Thick >= RebarSet.MinThick && DetailPlate.EleRebar.VerRebarRows == 1 && RebarSet.MinThick > 0)
                    {
                        DetailPlate.EleRebar.FreeEndType_P = 4;
                    }
                    else
                    {
                        DetailPlate.EleRebar.FreeEndType_P = RebarSet.FreeEndType_P;
                    }
                    if (SeatEle.Height <= RebarSet.MaxHeight_P && MathCal.CalDist(SeatEle.Line1, DetailPlate.Line1, 0.001) < 10)
                    {
                        DetailPlate.EleRebar.StiffEndType_P = 2;
                        SeatEle.EleRebar.FreeEndType_W = 2;
                    }
                    return true;
                }
                //情况3：两个交叉点就是梁的右夹线和右下面
                else if (Math.Abs(W1Start + W1End - W1) < 0.01 && Math.Abs(W2Start + W2End - W2) < 0.01)
                {
                    // The end point lies inside the seat, so the base line is the centre line
                    // reversed, starting at its end point.
                    DetailPlate.RebarSeat.BaseLine.Stx = DetailPlate.CenterLine.Endx;
                    DetailPlate.RebarSeat.BaseLine.Sty = DetailPlate.CenterLine.Endy;
                    DetailPlate.RebarSeat.BaseLine.Endx = DetailPlate.CenterLine.Stx;
                    DetailPlate.RebarSeat.BaseLine.Endy = DetailPlate.CenterLine.Sty;
                    DetailPlate.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(CrossPoint[0], CrossPoint[1]));
                    DetailPlate.RebarSeat.TopToUpL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line1, DetailPlate.CenterLine, 0.001) - DetailPlate.Thick / 2);
                    DetailPlate.RebarSeat.TopToDownL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line3, DetailPlate.CenterLine, 0.001) + DetailPlate.Thick / 2);

                    // The same length subtraction as the start-inside branch. The result does not
                    // depend on which endpoint is inside.
                    DetailPlate.Long = Convert.ToInt32(DetailPlate.CenterLine.GetLineLong() - DetailPlate.RebarSeat.StraightL);
                    if (DetailPlate.Long <= RebarSet.MaxLong_P && DetailPlate.EleRebar.VerRebarRows == 2)
                    {
                        DetailPlate.EleRebar.FreeEndType_P = 3;
                    }
                    else if (DetailPlate.Thick >= RebarSet.MinThick && DetailPlate.EleRebar.VerRebarRows == 1 && RebarSet.MinThick > 0)
                    {
                        DetailPlate.EleRebar.FreeEndType_P = 4;
                    }
                    else
                    {
                        DetailPlate.EleRebar.FreeEndType_P = RebarSet.FreeEndType_P;
                    }
                    if (SeatEle.Height <= RebarSet.MaxHeight_P && MathCal.CalDist(SeatEle.Line1, DetailPlate.Line1, 0.001) < 10)
                    {
                        DetailPlate.EleRebar.StiffEndType_P = 2;
                        SeatEle.EleRebar.FreeEndType_W = 2;
                    }
                    return true;
                }
                else
                {
                    // Two crossings where neither endpoint lies inside both edge pairs, e.g. a
                    // centre line passing right through the seat. Nothing has been written to
                    // DetailPlate at this point.
                    return false;
                }
            }
            else
            {
                // Reached for zero, three or four crossings, or for a lone crossing on Line1 or
                // Line3; DetailPlate is left untouched.
                return false;
            }
        }

        /// <summary>
        /// Same crossing search as the plate overload, but for a wall against a seat, with a
        /// different edge pairing. A lone crossing on Line3 pairs with Line1, and a lone crossing
        /// on Line1 pairs with Line3. This overload chooses no end types; it fills StraightL, Long,
        /// the base line and four side offsets.
        /// </summary>
        public static bool GetRebarSeat(ref CSimSeatInfo_Rev SeatEle,
            ref CSimDetailWall_Rev DetailWall, CSimRebarSet_Rev RebarSet)
        {
            List<CMyPoint> CrossPoint = new List<CMyPoint>();
            int SeatDir = 0;
            //对每一条边线最夹点
            if (MathCal.IfCross(SeatEle.Line1, DetailWall.CenterLine))
            {
                CrossPoint.Add(MathCal.GetLineCross(SeatEle.Line1, DetailWall.CenterLine, 0.01));
                SeatDir = 1;
            }
            if (MathCal.IfCross(SeatEle.Line2, DetailWall.CenterLine))
            {
                CrossPoint.Add(MathCal.GetLineCross(SeatEle.Line2, DetailWall.CenterLine, 0.01));
                SeatDir = 2;
            }
            if (MathCal.IfCross(SeatEle.Line3, DetailWall.CenterLine))
            {
                CrossPoint.Add(MathCal.GetLineCross(SeatEle.Line3, DetailWall.CenterLine, 0.01));
                SeatDir = 3;
            }
            if (MathCal.IfCross(SeatEle.Line4, DetailWall.CenterLine))
            {
                CrossPoint.Add(MathCal.GetLineCross(SeatEle.Line4, DetailWall.CenterLine, 0.01));
                SeatDir = 4;
            }
            //开始计算，情况1：中心线从梁左面穿出头
            if (CrossPoint.Count == 1 && SeatDir == 3)
            {
                // For a lone crossing on Line3, the paired Line1 crossing starts the base line,
                // which runs back to the centre line's start point.
                CMyPoint CrossPoint1 = MathCal.GetLineCross(SeatEle.Line1, DetailWall.CenterLine, 0.01);
                DetailWall.RebarSeat.BaseLine.Stx = CrossPoint1.x;
                DetailWall.RebarSeat.BaseLine.Sty = CrossPoint1.y;
                DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Stx;
                DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Sty;
                DetailWall.Long = Convert.ToInt32(MathCal.CalDist(new CMyPoint(DetailWall.CenterLine.Stx, DetailWall.CenterLine.Sty, 0), CrossPoint[0]));
                DetailWall.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(CrossPoint1, CrossPoint[0]));
                // The four offsets take the centre line's distances to Line2 and Line4, each
                // adjusted by half the wall thickness in both directions. Distances 300 and 100
                // with Thick 200 give LeftToLeftL 200, LeftToRightL 200, RightToLeftL 400 and
                // RightToRightL 0.
                DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);

                // Success leaves every end type field of DetailWall and SeatEle as it was.
                return true;
            }
            else if (CrossPoint.Count == 1 && SeatDir == 1)
            {
                // Mirror for a lone crossing on Line1: the base line starts at the Line3 crossing,
                // and Long is measured from the centre line's end point.
                CMyPoint CrossPoint1 = MathCal.GetLineCross(SeatEle.Line3, DetailWall.CenterLine, 0.01);
                DetailWall.RebarSeat.BaseLine.Stx = CrossPoint1.x;
                DetailWall.RebarSeat.BaseLine.Sty = CrossPoint1.y;
                DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Endx;
                DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Endy;
                DetailWall.Long = Convert.ToInt32(MathCal.CalDist(new CMyPoint(DetailWall.CenterLine.Endx, DetailWall.CenterLine.Endy, 0), CrossPoint[0]));
                DetailWall.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(CrossPoint1, CrossPoint[0]));
                DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                return true;
            }
            //如果交点为两个
            else if (CrossPoint.Count == 2)
            {
                //计算每个线交叉点距离直萁左右两夹点距离
                //起点位置
                CutPoint StartPoint = new CutPoint();
                // Same inside test as the plate overload: an endpoint counts as inside when its
                // distances to each opposite edge pair sum to that pair's separation, within 0.01.
                StartPoint.x = DetailWall.CenterLine.Stx;
                StartPoint.y = DetailWall.CenterLine.Sty;
                double L1Start = MathCal.CalDist(SeatEle.Line1, StartPoint, 0.001);
                double L1End = MathCal.CalDist(SeatEle.Line3, StartPoint, 0.001);
                double L1 = MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);
                double L2Start = MathCal.CalDist(SeatEle.Line2, StartPoint, 0.001);
                double L2End = MathCal.CalDist(SeatEle.Line4, StartPoint, 0.001);
                double L2 = MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
                //端头位置
                CutPoint EndPoint = new CutPoint();
                EndPoint.x = DetailWall.CenterLine.Endx;
                EndPoint.y = DetailWall.CenterLine.Endy;
                double W1Start = MathCal.CalDist(SeatEle.Line1, EndPoint, 0.001);
                double W1End = MathCal.CalDist(SeatEle.Line3, EndPoint, 0.001);
                double W1 = MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);
                double W2Start = MathCal.CalDist(SeatEle.Line2, EndPoint, 0.001);
                double W2End = MathCal.CalDist(SeatEle.Line4, EndPoint, 0.001);
                double W2 = MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
                //情况2：两个交叉点就是梁的左夹线和左下面
                if (Math.Abs(L1Start + L1End - L1) < 0.01 && Math.Abs(L2Start + L2End - L2) < 0.01)
                {
                    // The start point is inside, so the base line copies the centre line direction
                    // unchanged.
                    DetailWall.RebarSeat.BaseLine.Stx = DetailWall.CenterLine.Stx;
                    DetailWall.RebarSeat.BaseLine.Sty = DetailWall.CenterLine.Sty;
                    DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Endx;
                    DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Endy;
                    DetailWall.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(CrossPoint[0], CrossPoint[1]));
                    DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                    DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);

                    // Computed after StraightL because it subtracts the already rounded span from
                    // the full centre line length.
                    DetailWall.Long = Convert.ToInt32(DetailWall.CenterLine.GetLineLong() - DetailWall.RebarSeat.StraightL);
                    return true;
                }
                //情况3：两个交叉点就是梁的右夹线和右下面
                else if (Math.Abs(W1Start + W1End - W1) < 0.01 && Math.Abs(W2Start + W2End - W2) < 0.01)
                {
                    // The end point is inside, so the base line is reversed to start at the centre
                    // line's end point.
                    DetailWall.RebarSeat.BaseLine.Stx = DetailWall.CenterLine.Endx;
                    DetailWall.RebarSeat.BaseLine.Sty = DetailWall.CenterLine.Endy;
                    DetailWall.RebarSeat.BaseLine.Endx = DetailWall.CenterLine.Stx;
                    DetailWall.RebarSeat.BaseLine.Endy = DetailWall.CenterLine.Sty;
                    DetailWall.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(CrossPoint[0], CrossPoint[1]));
                    DetailWall.RebarSeat.LeftToLeftL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                    DetailWall.RebarSeat.LeftToRightL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToLeftL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line2, DetailWall.CenterLine, 0.001) + DetailWall.Thick / 2);
                    DetailWall.RebarSeat.RightToRightL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line4, DetailWall.CenterLine, 0.001) - DetailWall.Thick / 2);
                    DetailWall.Long = Convert.ToInt32(DetailWall.CenterLine.GetLineLong() - DetailWall.RebarSeat.StraightL);
                    return true;
                }
                else
                {
                    // Two crossings with neither endpoint inside the seat: false, with DetailWall
                    // not yet modified.
                    return false;
                }
            }
            else
            {
                // Any other crossing count, or a lone crossing on Line2 or Line4, returns false
                // without writes.
                return false;
            }
        }
        #endregion
    }
}
