/*
 * Compares pairs of structural elements (walls, columns, plates and beams) by plan geometry,
 * elevations and section data, through overloads of IfRelated and IfTheSame. Each IfRelated
 * overload first applies a position gate. When the gate passes, it builds an integer whose decimal
 * digits record separate agreements: a base of 1000 or 10000, plus 1, 10, 100, 200 or 1000 for
 * each further check. A failed gate yields -1 for the overloads taking a MyClass match-model
 * element and 0 for the others. The IfTheSame overloads return a yes/no answer from nested tests
 * with tighter fixed tolerances. No method keeps state; all geometry goes through the class
 * helpers CalDist, Calfoot, IfOnLine, IfParallel, IfOnArc and IfMatch.
 */
using System;
using System.Linq;
using System.Windows.Forms;


using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using MyProjectInfo;
using System.Resources;

namespace MyMath
{
    /// <summary>
    /// 计算与判断程序，此处使用了扩展方法，导致其它用到此方法的类无需静态化，直接调用
    /// 方法前添加了this就是该方法的声明类
    /// </summary>
    public static partial class MathCal
    {
        /// <summary>
        /// 计算两个匹配模型构件之间的相似度
        /// </summary>
        /// <param name="Wall1"></param>
        /// <param name="Wall2"></param>
        /// <param name="aDist">（英尺）</param>
        /// <returns></returns>
        public static int IfRelated(MyClass.MatchCalModelBW Wall1, MyClass.CMySimpWall Wall2, double aDist)
        {
            // -1 is returned whenever neither gate branch below passes. That includes a straight
            // element paired with a curved one, because then neither branch runs and the scoring
            // block is skipped.
            int IfRelated = -1;

            // Declared outside the branches because the scoring block further down reuses the
            // lines and Wall1's end points assigned by whichever gate branch matched.
            MyClass.CMyLine Line1 = null;
            MyClass.CMyLine Line2 = null;
            Autodesk.Revit.DB.XYZ Pt1 = null;
            Autodesk.Revit.DB.XYZ Pt2 = null;

            // Straight pair: Wall1 is not cyclic and Wall2's HArc magnitude is under 0.1. An HArc
            // of 0.05 counts as straight; 0.1 or -0.1 counts as curved.
            if(!Wall1.IsCyclic && Math.Abs(Wall2.HArc) < 0.1)
            {
                Line1 = Wall1.GetLine();
                Line2 = Wall2.GetLine();

                // Loose parallel tolerance of 2 for the gate. The scoring block later applies a
                // stricter 0.5 to the same lines.
                if (IfParallel(Line1, Line2, 2))
                {
                    // Perpendicular distance from Line1 to the midpoint of Wall2's line must be
                    // strictly under aDist.
                    if(CalDist(Line1,Line2.GetMidPt(),0.001) < aDist)
                    {
                        // The foot of that perpendicular must fall on Line1 (IfOnLine tolerance
                        // 1). A parallel wall lying close to Line1's extension, but past its ends,
                        // is therefore rejected.
                        MyClass.CMyPoint MidPt = Calfoot(Line1,Line2.GetMidPt(),0.001);

                        if(IfOnLine(Line1,MidPt,1))
                        {
                            // 0x3E8 is 1000, the base score. Every later addition only changes the
                            // lower three digits.
                            IfRelated = 0x3E8;
                        }
                    }
                }
            }
            else if(Wall1.IsCyclic && Math.Abs(Wall2.HArc) >= 0.1)
            {
                // Curved pair: both are arcs. Line1 and Line2 are still taken because the chord
                // midpoint test below needs them. Pt1 and Pt2 are Wall1's start and end.
                Line1 = Wall1.GetLine();
                Line2 = Wall2.GetLine();
                Pt1 = Wall1.GetPt(true).ToXYZ();
                Pt2 = Wall1.GetPt(false).ToXYZ();

                // Wall2's arc point is tested against Wall1's start, end and arc point. The
                // tolerance here is aDist divided by 304.8, whereas the straight branch compares
                // distances with aDist unchanged.
                if (IfOnArc(Pt1,Pt2,Wall1.PtOnArc,Wall2.PtOnArc,aDist / 304.8))
                {
                    // After the arc test, Wall2's chord midpoint is projected onto Wall1's chord
                    // and must fall on it, as in the straight branch.
                    MyClass.CMyPoint MidPt1 = Calfoot(Line1, Line2.GetMidPt(), 0.001);

                    if (IfOnLine(Line1, MidPt1, 1))
                    {
                        IfRelated = 0x3E8;
                    }
                }
            }

            // Scoring runs only for a gated pair. Example: Stz 3000/3010 and Endz 6000/6005 agree
            // within 20, giving +1. B 200/203 differ by 3, giving +10. The total is 1011 before
            // the hundreds digit.
            if(IfRelated == 0x3E8)
            {
                if (IsNumAlmostEqual(Wall1.Stz, Wall2.Stz,20) && IsNumAlmostEqual(Wall1.Endz, Wall2.Endz, 20))
                {
                    IfRelated += 1;
                }
                else
                {
                    IfRelated += 0;
                }

                // Tens digit: the B values must differ by strictly less than 5. A difference of
                // exactly 5 earns nothing.
                if (Math.Abs(Wall1.B - Wall2.B) < 5)
                {
                    IfRelated += 10;
                }
                else
                {
                    IfRelated += 0;
                }

                //判断是否识别墙上梁
                if(!Wall1.IsCyclic && Math.Abs(Wall2.HArc) < 0.1)
                {
                    // This branch condition repeats the gate's straight test, so Line1 and Line2
                    // are the ones assigned there. The hundreds digit is set only if the lines are
                    // parallel within 0.5 and the midpoint distance is under 5. Otherwise it stays
                    // 0.
                    if (IfParallel(Line1, Line2, 0.5))
                    {
                        if (CalDist(Line1, Line2.GetMidPt(), 0.001) < 5)
                        {
                            int num = 0;  //判断两端点满足与模型中墙端点重合
                            // With a start seat line on Wall2, Wall1's start counts when its
                            // perpendicular foot on that seat line is accepted by IfOnLine with
                            // tolerance 1. Without one, the two start points must be closer than
                            // 5.
                            if (Wall2.StSeatL != null)
                            {
                                MyClass.CMyPoint Foo = Calfoot(Wall2.StSeatL, Wall1.GetPt(true), 0.001);

                                if (IfOnLine(Wall2.StSeatL, Foo, 1))
                                {
                                    num += 1;
                                }
                            }
                            else
                            {
                                // Plain point distance, used only when Wall2 carries no start seat
                                // line.
                                if(CalDist(Wall2.GetPt(true),Wall1.GetPt(true)) < 5)
                                {
                                    num += 1;
                                }
                            }

                            // The end is checked the same way: Wall1's end against Wall2's
                            // EndSeatL, or against Wall2's end point. This leaves num at 0, 1 or
                            // 2.
                            if (Wall2.EndSeatL != null)
                            {
                                MyClass.CMyPoint Foo1 = Calfoot(Wall2.EndSeatL, Wall1.GetPt(false), 0.001);

                                if (IfOnLine(Wall2.EndSeatL, Foo1, 1))
                                {
                                    num += 1;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(false), Wall1.GetPt(false)) < 5)
                                {
                                    num += 1;
                                }
                            }

                            // Hundreds digit: 100 when both ends match, 200 when one or none does.
                            // Example: only the start matches, so num is 1 and 1011 becomes 1211.
                            if(num == 2)
                            {
                                IfRelated += 100;
                            }
                            else
                            {
                                IfRelated += 200;
                            }
                        }
                    }
                }
                else if(Wall1.IsCyclic && Math.Abs(Wall2.HArc) >= 0.1)
                {
                    // For arcs, Wall2's arc point and both of its end points must pass IfOnArc
                    // against Wall1's three points with the fixed tolerance 0.0164. If any fails,
                    // the hundreds digit stays 0.
                    if(IfOnArc(Pt1,Pt2,Wall1.PtOnArc,Wall2.PtOnArc,0.0164) && 
                        IfOnArc(Pt1, Pt2, Wall1.PtOnArc, Wall2.GetPt(true).ToXYZ(), 0.0164) &&
                        IfOnArc(Pt1, Pt2, Wall1.PtOnArc, Wall2.GetPt(false).ToXYZ(), 0.0164))
                    {
                        int num = 0;  //判断两端点满足与模型中墙端点重合
                        if (Wall2.StSeatL != null)
                        {
                            MyClass.CMyPoint Foo = Calfoot(Wall2.StSeatL, Wall1.GetPt(true), 0.001);

                            if (IfOnLine(Wall2.StSeatL, Foo, 1))
                            {
                                num += 1;
                            }
                        }
                        else
                        {
                            if (CalDist(Wall2.GetPt(true), Wall1.GetPt(true)) < 5)
                            {
                                num += 1;
                            }
                        }

                        if (Wall2.EndSeatL != null)
                        {
                            MyClass.CMyPoint Foo1 = Calfoot(Wall2.EndSeatL, Wall1.GetPt(false), 0.001);

                            if (IfOnLine(Wall2.EndSeatL, Foo1, 1))
                            {
                                num += 1;
                            }
                        }
                        else
                        {
                            if (CalDist(Wall2.GetPt(false), Wall1.GetPt(false)) < 5)
                            {
                                num += 1;
                            }
                        }

                        // Both ends matched in the same order: 100. If neither matched, the arc
                        // may be drawn the other way, so the pairing is swapped. Wall2's start is
                        // then tested against Wall1's end, and Wall2's end against Wall1's start.
                        if (num == 2)
                        {
                            IfRelated += 100;
                        }
                        else if(num == 0)
                        {
                            if (Wall2.StSeatL != null)
                            {
                                MyClass.CMyPoint Foo = Calfoot(Wall2.StSeatL, Wall1.GetPt(false), 0.001);

                                if (IfOnLine(Wall2.StSeatL, Foo, 1))
                                {
                                    num += 1;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(true), Wall1.GetPt(false)) < 5)
                                {
                                    num += 1;
                                }
                            }

                            if (Wall2.EndSeatL != null)
                            {
                                MyClass.CMyPoint Foo1 = Calfoot(Wall2.EndSeatL, Wall1.GetPt(true), 0.001);

                                if (IfOnLine(Wall2.EndSeatL, Foo1, 1))
                                {
                                    num += 1;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(false), Wall1.GetPt(true)) < 5)
                                {
                                    num += 1;
                                }
                            }

                            // The swapped pairing earns 100 only when both crosswise ends match.
                            // One or zero matches gives 200.
                            if (num == 2)
                            {
                                IfRelated += 100;
                            }
                            else
                            {
                                IfRelated += 200;
                            }

                        }
                        else
                        {
                            // Exactly one end matched in the original order. The swapped pairing
                            // is not tried, and the digit is 200.
                            IfRelated += 200;
                        }
                    }
                }
            }

            // The result is -1, or 1000 plus 0 or 1, 0 or 10, and 0, 100 or 200. For example, 1111
            // is a full match on either a straight or a curved pair.
            return IfRelated;
        }
        /// <summary>
        /// 计算两个柱模型的相似度
        /// 默认Zu2为模型
        /// </summary>
        /// <param name="Zu1"></param>
        /// <param name="Zu2"></param>
        public static int IfRelated(MyClass.MatchCalModelC Zu1, CSimColumn_Rev Zu2, CSimSection_Rev ZuSec, double aDist)
        {
            // -1 is returned when one element is a brace and the other is not, or when the
            // position gate below fails.
            int IfRelated = -1;

            // IfBrace 0 on both marks a column pair. Only start points are compared, and each is
            // given z 0, so the distance is measured in plan.
            if (Zu1.IfBrace == 0 && Zu2.IfBrace == 0)
            {
                double dis = CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                if (dis < aDist)
                {
                    // 0x2710 is 10000. The ones digit is always 1 once the gate passes, so a gated
                    // column pair scores at least 10001.
                    IfRelated = 0x2710;
                    IfRelated += 1;
                    
                    // Tens digit: angles equal within 0.0035.
                    if (IsNumAlmostEqual(Zu1.ZuAngle, Zu2.ZuAngle,0.0035))
                    {
                        IfRelated += 10;
                    }
                    else
                    {
                        IfRelated += 0;
                    }

                    // Hundreds digit: Zu1's fsyId must equal the section's ColumnId. Zu2's own
                    // type identifier is not consulted.
                    if (Zu1.fsyId == ZuSec.ColumnId)
                    {
                        IfRelated += 100;
                    }
                    else
                    {
                        IfRelated += 0;
                    }

                    // Thousands digit: the plan offset is under 5. With aDist 50, an offset of 3
                    // gives 11001 plus the tens and hundreds digits, while an offset of 30 passes
                    // the gate but gets no 1000.
                    if (dis < 5)
                    {
                        IfRelated += 1000;
                    }
                    else
                    {
                        IfRelated += 0;
                    }
                }
            }
            else if (Zu1.IfBrace != 0 && Zu2.IfBrace != 0)
            {
                // Braces compare both start and end points in plan. The start distance must be
                // strictly under aDist, while the end distance may equal it.
                double dis1 = CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                double dis2 = CalDist(Zu1.Endx, Zu1.Endy, 0, Zu2.Endx, Zu2.Endy, 0);

                if (dis1 < aDist && dis2 <= aDist)
                {
                    IfRelated = 0x2710;
                    IfRelated += 1;

                    if (IsNumAlmostEqual(Zu1.ZuAngle, Zu2.ZuAngle, 0.0035))
                    {
                        IfRelated += 10;
                    }
                    else
                    {
                        IfRelated += 0;
                    }

                    // A further 10 is added unconditionally. A brace pair's tens digit is
                    // therefore 1 when the angles differ and 2 when they agree, so a full brace
                    // match is 10000 + 1 + 20 + 100 + 1000 = 11121.
                    IfRelated += 10;

                    if (Zu1.fsyId == ZuSec.ColumnId)
                    {
                        IfRelated += 100;
                    }
                    else
                    {
                        IfRelated += 0;
                    }

                    // The thousands bonus needs both ends within 5. A column pair needs only its
                    // start within 5.
                    if (dis1 < 5 && dis2 < 5)
                    {
                        IfRelated += 1000;
                    }
                    else
                    {
                        IfRelated += 0;
                    }

                }
            }

            // Possible results: -1, 10001 to 11111 for columns, or 10011 to 11121 for braces.
            return IfRelated;
        }
        /// <summary>
        /// 计算两个板模型的相似度
        /// </summary>
        /// <param name="Plate2"></param>
        /// <param name="Plate1"></param>
        /// <returns></returns>
        public static int IfRelated(MyProjectInfo.CSimPlate2_Rev Plate2, MyProjectInfo.CSimPlate_Rev Plate1)
        {
            // Distance between the two plates' center points.
            double dist = CalDist(Plate1.GetCenterPt(),Plate2.GetCenterPt());
            // Threshold from the smaller plate area: its square root divided by 2π. Example: areas
            // 400 and 900 give sqrt(400) = 20, and 20 / π / 2 ≈ 3.18, so the centers must be
            // closer than about 3.18.
            double aDist = Math.Sqrt(Math.Min(Plate1.GetPlateS(),Plate2.GetPlateS())) / Math.PI / 2.0;

            // Plates with different vertex counts never relate. Unlike the wall and column
            // overloads above, an unrelated pair returns 0 rather than -1.
            if(Plate1.PlatePoint.Count == Plate2.PlatePoint.Count && 
                dist < aDist)
            {
                // Base 1000; the thickness and vertex checks fill the tens and hundreds digits.
                int RelatedInt = 1000;

                // Plate1's MdlPlateThick must equal Plate2's Thick exactly, with no tolerance.
                if(Plate1.MdlPlateThick == Plate2.Thick)
                {
                    RelatedInt += 10;
                }
                else
                {
                    RelatedInt += 0;
                }

                // Counts Plate1 vertices that have some IfMatch partner in Plate2. Setting j past
                // the count ends the inner loop at the first hit, so each Plate1 vertex adds at
                // most 1. A Plate2 vertex can still serve more than one Plate1 vertex.
                int count = 0;
                for (int i = 0; i < Plate1.PlatePoint.Count; ++i)
                {
                    for(int j = 0;j < Plate2.PlatePoint.Count;++j)
                    {
                        if(IfMatch(Plate1.PlatePoint[i],Plate2.PlatePoint[j]))
                        {
                            count++;
                            j = Plate2.PlatePoint.Count + 2;
                        }
                    }
                }

                // Hundreds digit: every Plate1 vertex found a partner. Example: equal thickness
                // and all four corners matched gives 1000 + 10 + 100 = 1110.
                if(Plate1.PlatePoint.Count == count)
                {
                    RelatedInt += 100;
                }
                else
                {
                    RelatedInt += 0;
                }

                return RelatedInt;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 计算两个梁模型的相似度
        /// </summary>
        /// <param name="Beam1"></param>
        /// <param name="Beam2"></param>
        /// <returns></returns>
        public static int IfRelated(MyProjectInfo.CSimBeam_Rev Beam1, MyProjectInfo.CSimBeam_Rev Beam2)
        {
            // Start, end and arc points of both beams are flattened to z 0 so all comparisons are
            // in plan. PtOnArc is read for every beam, so each must have one.
            XYZ Bt1StPt = new XYZ(Beam1.StPt.X, Beam1.StPt.Y, 0);
            XYZ Bt1EndPt = new XYZ(Beam1.EndPt.X, Beam1.EndPt.Y, 0);
            XYZ Bt1PtOnArc = new XYZ(Beam1.PtOnArc.X, Beam1.PtOnArc.Y, 0);
            XYZ Bt2StPt = new XYZ(Beam2.StPt.X, Beam2.StPt.Y, 0);
            XYZ Bt2EndPt = new XYZ(Beam2.EndPt.X, Beam2.EndPt.Y, 0);
            XYZ Bt2PtOnArc = new XYZ(Beam2.PtOnArc.X, Beam2.PtOnArc.Y, 0);

            // Gate: every pair of flattened points lies within half the summed widths. Example: B
            // 300 and 250 give 275, so ends 200 apart pass and ends 280 apart fail.
            if(CalDist(Bt1StPt,Bt2StPt,true) <= (Beam1.B + Beam2.B) / 2 &&
                CalDist(Bt1EndPt, Bt2EndPt, true) <= (Beam1.B + Beam2.B) / 2 &&
                CalDist(Bt1PtOnArc, Bt2PtOnArc, true) <= (Beam1.B + Beam2.B) / 2)
            {
                // Base 10000. The four checks below add 1, 10, 100 and 1000, so a full match is
                // 11111.
                int IfRelated = 10000;

                // Ones digit: h1, h2, L, L1 and L2 compared with ==, and AL, AR, AC, AH and AV
                // within 0.01. Lowercase h1/h2 are separate members from the uppercase H1/H2
                // tested in the section group below.
                if (Beam1.h1 == Beam2.h1 && Beam1.h2 == Beam2.h2 && Beam1.L == Beam2.L &&
                    Beam1.L1 == Beam2.L1 && Beam1.L2 == Beam2.L2 && IsNumAlmostEqual(Beam1.AL, Beam2.AL, 0.01) &&
                    IsNumAlmostEqual(Beam1.AR, Beam2.AR, 0.01) && IsNumAlmostEqual(Beam1.AC, Beam2.AC, 0.01) &&
                    IsNumAlmostEqual(Beam1.AH, Beam2.AH, 0.01) && IsNumAlmostEqual(Beam1.AV, Beam2.AV, 0.01))
                {
                    IfRelated += 1;
                }
                else
                {
                    IfRelated += 0;
                }

                // Tens digit: start and end level offsets and SecRotate within 0.01, plus the same
                // ZAlign.
                if (IsNumAlmostEqual(Beam1.StLevOffset, Beam2.StLevOffset, 0.01) &&
                    IsNumAlmostEqual(Beam1.EndLevOffset, Beam2.EndLevOffset, 0.01) &&
                    IsNumAlmostEqual(Beam1.SecRotate, Beam2.SecRotate, 0.01) &&
                    Beam1.ZAlign == Beam2.ZAlign)
                {
                    IfRelated += 10;
                }
                else
                {
                    IfRelated += 0;
                }

                // Hundreds digit: all section sizes, B through H2, compared with == and no
                // tolerance.
                if (Beam1.B == Beam2.B && Beam1.H == Beam2.H && Beam1.U == Beam2.U &&
                    Beam1.T == Beam2.T && Beam1.D == Beam2.D && Beam1.F == Beam2.F &&
                    Beam1.H1 == Beam2.H1 && Beam1.H2 == Beam2.H2)
                {
                    IfRelated += 100;
                }
                else
                {
                    IfRelated += 0;
                }

                // Thousands digit: IfMatch accepts all three flattened point pairs. This is
                // separate from the half-width gate, which only bounds the distances.
                if (IfMatch(Bt1StPt, Bt2StPt) && IfMatch(Bt1EndPt, Bt2EndPt) && IfMatch(Bt1PtOnArc, Bt2PtOnArc))
                {
                    IfRelated += 1000;
                }
                else
                {
                    IfRelated += 0;
                }

                return IfRelated;
            }
            else
            {
                // Beams outside the gate score 0.
                return 0;
            }
        }
        /// <summary>
        /// 计算两个墙模型的相似度
        /// </summary>
        /// <param name="Wall1"></param>
        /// <param name="Wall2"></param>
        /// <returns></returns>
        public static int IfRelated(MyProjectInfo.CSimWall_Rev Wall1, MyProjectInfo.CSimWall_Rev Wall2)
        {
            // Gate: parallel within 0.3, with both the line-to-line distance and the midpoint
            // distance under half the summed widths. Example: B 200 and 240 allow up to 220.
            if(IfParallel(Wall1.GetLine(),Wall2.GetLine(),0.3) && 
                CalDist(Wall1.GetLine(),Wall2.GetLine(),0.001) < (Wall1.B + Wall2.B) / 2 &&
                CalDist(Wall1.GetLine().GetMidPt(),Wall2.GetLine().GetMidPt()) < (Wall1.B + Wall2.B) / 2)
            {
                // Base 10000.
                int IfRelated = 10000;

                // Ones digit: top and base offsets each within 0.01.
                if (IsNumAlmostEqual(Wall1.TopOffset, Wall2.TopOffset, 0.01) && IsNumAlmostEqual(Wall1.BaseOffset, Wall2.BaseOffset, 0.01))
                {
                    IfRelated += 1;
                }
                else
                {
                    IfRelated += 0;
                }

                // Tens digit: widths within 0.1.
                if(IsNumAlmostEqual(Wall1.B,Wall2.B,0.1))
                {
                    IfRelated += 10;
                }
                else
                {
                    IfRelated += 0;
                }

                // The parallel test repeats the gate and cannot fail here, so the 100 depends only
                // on both distances being under 20. When (B1 + B2) / 2 is 20 or less, for example
                // widths 30 and 10, the gate already forces this and every gated pair gets the
                // 100.
                if (IfParallel(Wall1.GetLine(), Wall2.GetLine(), 0.3) && 
                    CalDist(Wall1.GetLine(), Wall2.GetLine(), 0.001) < 20 &&
                    CalDist(Wall1.GetLine().GetMidPt(), Wall2.GetLine().GetMidPt()) < 20)
                {
                    IfRelated += 100;
                }
                else
                {
                    IfRelated += 0;
                }

                return IfRelated;
            }
            else
            {
                // Walls outside the gate score 0; a full match scores 10111.
                return 0;
            }
        }
        /// <summary>
        /// 计算首层墙与所有墙之间相似度
        /// </summary>
        /// <param name="Wall1"></param>
        /// <param name="Wall2"></param>
        /// <returns></returns>
        public static int IfRelated(MyProjectInfo.CSimWall_Rev Wall1, MyClass.CMySimpWall Wall2)
        {
            // Same gate and digits as the CSimWall_Rev pair above. Here Wall2 is a CMySimpWall,
            // read through GetLine, B, TopOffset and BaseOffset.
            if (IfParallel(Wall1.GetLine(), Wall2.GetLine(), 0.3) &&
                CalDist(Wall1.GetLine(), Wall2.GetLine(), 0.001) < (Wall1.B + Wall2.B) / 2 &&
                CalDist(Wall1.GetLine().GetMidPt(), Wall2.GetLine().GetMidPt()) < (Wall1.B + Wall2.B) / 2)
            {
                int IfRelated = 10000;

                if (IsNumAlmostEqual(Wall1.TopOffset, Wall2.TopOffset, 0.01) && IsNumAlmostEqual(Wall1.BaseOffset, Wall2.BaseOffset, 0.01))
                {
                    IfRelated += 1;
                }
                else
                {
                    IfRelated += 0;
                }

                if (IsNumAlmostEqual(Wall1.B, Wall2.B, 0.1))
                {
                    IfRelated += 10;
                }
                else
                {
                    IfRelated += 0;
                }

                // As above, only the two distances under 20 decide the 100.
                if (IfParallel(Wall1.GetLine(), Wall2.GetLine(), 0.3) &&
                    CalDist(Wall1.GetLine(), Wall2.GetLine(), 0.001) < 20 &&
                    CalDist(Wall1.GetLine().GetMidPt(), Wall2.GetLine().GetMidPt()) < 20)
                {
                    IfRelated += 100;
                }
                else
                {
                    IfRelated += 0;
                }

                return IfRelated;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 根据区分参数判断两个柱模型是否相同
        /// true为相同
        /// </summary>
        /// <param name="Zu1"></param>
        /// <param name="Zu2"></param>
        /// <param name="IfModel">判断的两根柱是否为模型柱</param>
        /// <returns></returns>
        public static bool IfTheSame(CSimColumn_Rev Zu1, CSimColumn_Rev Zu2, bool IfModel)
        {
            // IfModel selects the test. Model columns compare family symbol and position; other
            // columns compare section sizes and offsets.
            if (IfModel)
            {
                // A column pair needs the same FamilySymId, start points within 0.01 in plan, and
                // angles within 0.01.
                if (Zu1.IfBrace == 0 && Zu2.IfBrace == 0)
                {
                    double dis = CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                    if (Zu1.FamilySymId == Zu2.FamilySymId && dis <= 0.01 && Math.Abs(Zu1.ZuAngle - Zu2.ZuAngle) <= 0.01)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (Zu1.IfBrace != 0 && Zu2.IfBrace != 0)
                {
                    // A brace pair needs the same FamilySymId and both ends within 0.01 in plan.
                    // The angle is not compared.
                    double dis1 = CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                    double dis2 = CalDist(Zu1.Endx, Zu1.Endy, 0, Zu2.Endx, Zu2.Endy, 0);
                    if (Zu1.FamilySymId == Zu2.FamilySymId && dis1 <= 0.01 && dis2 <= 0.01)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // A column paired with a brace is never the same.
                    return false;
                }
            }
            else
            {
                // This path ignores IfBrace and end points. It checks only the start position,
                // every section size (exactly), the angle, and the top and base offsets (within
                // 0.01). A brace and a column with equal data therefore compare equal here.
                double dis = CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                if (Zu1.B == Zu2.B && Zu1.H == Zu2.H && Zu1.U == Zu2.U &&
                    Zu1.T == Zu2.T && Zu1.D == Zu2.D && Zu1.F == Zu2.F &&
                    Zu1.B1 == Zu2.B1 && Zu1.Tf == Zu2.Tf && Zu1.Tw == Zu2.Tw &&
                    dis <= 0.01 && Math.Abs(Zu1.ZuAngle - Zu2.ZuAngle) <= 0.01 && Math.Abs(Zu1.TopOffset - Zu2.TopOffset) <= 0.01 &&
                    Math.Abs(Zu1.BaseOffset - Zu2.BaseOffset) <= 0.01)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }
        /// <summary>
        /// 根据映射截面信息判断两个柱模型是否为相同柱
        /// true 为相同，false为不同
        /// 只能作为柱大样之间判别不能当作柱模型判别
        /// </summary>
        /// <param name="Zu1"></param>
        /// <param name="Zu2"></param>
        /// <param name="ZuSec"></param>
        /// <returns></returns>
        public static bool IfTheSame(CSimColumn_Rev Zu1, CSimColumn_Rev Zu2, CSimSection_Rev ZuSec)
        {
            // Zu1's FamilySymId is compared with the section's ColumnId; Zu2's FamilySymId is not
            // used. Tolerances are looser than in the model test: positions within 5 and angle
            // within 0.0035.
            if (Zu1.IfBrace == 0 && Zu2.IfBrace == 0)
            {
                double dis = CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                if (Zu1.FamilySymId == ZuSec.ColumnId && dis <= 5 && Math.Abs(Zu1.ZuAngle - Zu2.ZuAngle) <= 0.0035)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (Zu1.IfBrace != 0 && Zu2.IfBrace != 0)
            {
                // Braces need both ends within 5 in plan and skip the angle.
                double dis1 = CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                double dis2 = CalDist(Zu1.Endx, Zu1.Endy, 0, Zu2.Endx, Zu2.Endy, 0);
                if (Zu1.FamilySymId == ZuSec.ColumnId && dis1 <= 5 && dis2 <= 5)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Mixed column and brace pairs are never the same.
                return false;
            }
        }
        /// <summary>
        /// 根据区分参数判断梁模型与大样连续梁是否为相同梁
        /// true 为相同
        /// </summary>
        /// <param name="Beam1"></param>
        /// <param name="Beam2"></param>
        /// <param name="BeamSec">用于辅助判断关系，防止同名梁应用不同大样的情况</param>
        /// <returns></returns>
        public static bool IfTheSame(CSimBeam_Rev Beam1, CSimBeamSpan_Rev Beam2, CSimSection_Rev BeamSec)
        {
            // Beam1's FamilySymId must equal the section's BeamId before any geometry runs. Each
            // nested test then returns false on its own failure.
            if (Beam1.FamilySymId == BeamSec.BeamId)
            {
                // Parallel tolerance 0.1, using the overload that takes the beam objects directly.
                if (IfParallel(Beam1, Beam2, 0.1))
                {
                    // Mean elevations are compared. Example: Stz 3000 and Endz 3010 give 3005, and
                    // the span's mean must lie strictly within 10 of that.
                    if (Math.Abs((Beam1.Stz + Beam1.Endz) / 2 - (Beam2.Stz + Beam2.Endz) / 2) < 10)
                    {
                        // Line lengths within 10 and line midpoints under 10 apart.
                        if (IsNumAlmostEqual(Beam1.GetLine().GetLineLong(), Beam2.GetLine().GetLineLong(), 10) && CalDist(Beam1.GetLine().GetMidPt(), Beam2.GetLine().GetMidPt()) < 10)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 根据区分参数判断梁模型与非标准梁截面是否为相同梁
        /// true为相同
        /// </summary>
        /// <param name="Beam1"></param>
        /// <param name="Beam2"></param>
        /// <param name="BeamSec"></param>
        /// <returns></returns>
        public static bool IfTheSame(CSimBeam_Rev Beam1, CSimBeamSpan_Rev Beam2, CSimNotStanSec_Rev BeamSec)
        {
            // Same chain as the standard-section overload above, plus L1 must be exactly equal. L1
            // is checked right after the identifier and before any geometry.
            if (Beam1.FamilySymId == BeamSec.BeamId)
            {
                if (Beam1.L1 == Beam2.L1)
                {
                    if (IfParallel(Beam1, Beam2, 0.1))
                    {
                        if (Math.Abs((Beam1.Stz + Beam1.Endz) / 2 - (Beam2.Stz + Beam2.Endz) / 2) < 10)
                        {
                            if (IsNumAlmostEqual(Beam1.GetLine().GetLineLong(), Beam2.GetLine().GetLineLong(), 10) && CalDist(Beam1.GetLine().GetMidPt(), Beam2.GetLine().GetMidPt()) < 10)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public static bool IfTheSame(MyClass.MatchCalModelBW Beam1, CSimBeamSpan_Rev Beam2, CSimSection_Rev BeamSec)
        {
            // Identity first: the element's fsyId must equal the section's BeamId.
            if (Beam1.fsyId == BeamSec.BeamId)
            {
                // Start and end elevations are each compared within 20, not their means.
                if (IsNumAlmostEqual(Beam1.Stz, Beam2.Stz,20) && IsNumAlmostEqual(Beam1.Endz, Beam2.Endz, 20))
                {
                    // Straight pair. A straight element with a curved span, or the reverse, falls
                    // through to false.
                    if (!Beam1.IsCyclic && Math.Abs(Beam2.HArc) < 0.1)
                    {
                        MyClass.CMyLine Line1 = Beam1.GetLine();
                        MyClass.CMyLine Line2 = Beam2.GetLine();

                        if (IfParallel(Line1, Line2, 0.1))
                        {
                            // Parallel within 0.1 and line distance under 5. After that, both
                            // endpoints must match by seat-line foot or by point distance under 5,
                            // as in the wall scoring.
                            if (CalDist(Line1, Line2, 0.001) < 5)
                            {
                                int num = 0;  //判断两端点满足与模型中梁端点重合
                                if(Beam2.StSeatL != null)
                                {
                                    MyClass.CMyPoint Foo = Calfoot(Beam2.StSeatL,Beam1.GetPt(true),0.001);

                                    if(IfOnLine(Beam2.StSeatL,Foo,1))
                                    {
                                        num += 1;
                                    }
                                }
                                else
                                {
                                    if(CalDist(Beam2.GetPt(true),Beam1.GetPt(true)) < 5)
                                    {
                                        num += 1;
                                    }
                                }

                                if (Beam2.EndSeatL != null)
                                {
                                    MyClass.CMyPoint Foo1 = Calfoot(Beam2.EndSeatL, Beam1.GetPt(false), 0.001);

                                    if (IfOnLine(Beam2.EndSeatL, Foo1, 1))
                                    {
                                        num += 1;
                                    }
                                }
                                else
                                {
                                    if (CalDist(Beam2.GetPt(false), Beam1.GetPt(false)) < 5)
                                    {
                                        num += 1;
                                    }
                                }

                                // Unlike the scoring overload, a partial endpoint match is simply
                                // false.
                                if(num == 2)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (Beam1.IsCyclic && Math.Abs(Beam2.HArc) >= 0.1)
                    {
                        // Pt1 and Pt2 are Beam1's start and end. Together with its PtOnArc, they
                        // are the reference for every IfOnArc call below.
                        XYZ Pt1 = Beam1.GetPt(true).ToXYZ();
                        XYZ Pt2 = Beam1.GetPt(false).ToXYZ();

                        // The span's arc point is read from pointOnArc. It and both span end
                        // points must pass IfOnArc with tolerance 0.0164.
                        if(IfOnArc(Pt1,Pt2,Beam1.PtOnArc,Beam2.pointOnArc,0.0164) &&
                            IfOnArc(Pt1,Pt2,Beam1.PtOnArc,Beam2.GetPt(true).ToXYZ(),0.0164) &&
                            IfOnArc(Pt1, Pt2, Beam1.PtOnArc, Beam2.GetPt(false).ToXYZ(), 0.0164))
                        {
                            int num = 0;  //判断两端点满足与模型中梁端点重合
                            if (Beam2.StSeatL != null)
                            {
                                MyClass.CMyPoint Foo = Calfoot(Beam2.StSeatL, Beam1.GetPt(true), 0.001);

                                if (IfOnLine(Beam2.StSeatL, Foo, 1))
                                {
                                    num += 1;
                                }
                            }
                            else
                            {
                                if (CalDist(Beam2.GetPt(true), Beam1.GetPt(true)) < 5)
                                {
                                    num += 1;
                                }
                            }

                            if (Beam2.EndSeatL != null)
                            {
                                MyClass.CMyPoint Foo1 = Calfoot(Beam2.EndSeatL, Beam1.GetPt(false), 0.001);

                                if (IfOnLine(Beam2.EndSeatL, Foo1, 1))
                                {
                                    num += 1;
                                }
                            }
                            else
                            {
                                if (CalDist(Beam2.GetPt(false), Beam1.GetPt(false)) < 5)
                                {
                                    num += 1;
                                }
                            }

                            // If neither end matched, the span may run the opposite way, so the
                            // ends are retried crosswise. One match in the original order gives
                            // false without a retry.
                            if (num == 2)
                            {
                                return true;
                            }
                            else if (num == 0)
                            {
                                if (Beam2.StSeatL != null)
                                {
                                    MyClass.CMyPoint Foo = Calfoot(Beam2.StSeatL, Beam1.GetPt(false), 0.001);

                                    if (IfOnLine(Beam2.StSeatL, Foo, 1))
                                    {
                                        num += 1;
                                    }
                                }
                                else
                                {
                                    if (CalDist(Beam2.GetPt(true), Beam1.GetPt(false)) < 5)
                                    {
                                        num += 1;
                                    }
                                }

                                if (Beam2.EndSeatL != null)
                                {
                                    MyClass.CMyPoint Foo1 = Calfoot(Beam2.EndSeatL, Beam1.GetPt(true), 0.001);

                                    if (IfOnLine(Beam2.EndSeatL, Foo1, 1))
                                    {
                                        num += 1;
                                    }
                                }
                                else
                                {
                                    if (CalDist(Beam2.GetPt(false), Beam1.GetPt(true)) < 5)
                                    {
                                        num += 1;
                                    }
                                }
                                // Both crosswise ends must match; one gives false.
                                if (num == 2)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        
        public static bool IfTheSame(MyClass.MatchCalModelBW Wall1, CSimWall_Rev Wall2)
        {
            // The wall version starts with the B values differing by less than 5. It has no
            // identifier or elevation test, then uses the same straight/curved split as the beam
            // overload above.
            if (Math.Abs(Wall1.B - Wall2.B) < 5)
            {
                if (!Wall1.IsCyclic && Math.Abs(Wall2.HArc) < 0.1)
                {
                    MyClass.CMyLine Line1 = Wall1.GetLine();
                    MyClass.CMyLine Line2 = Wall2.GetLine();

                    if (IfParallel(Line1, Line2, 0.1))
                    {
                        // Straight walls: parallel within 0.1 and line distance under 5, then both
                        // endpoints must match.
                        if (CalDist(Line1, Line2, 0.001) < 5)
                        {
                            int num = 0;  //判断两端点满足与模型中墙端点重合
                            if (Wall2.StSeatL != null)
                            {
                                MyClass.CMyPoint Foo = Calfoot(Wall2.StSeatL, Wall1.GetPt(true), 0.001);

                                if (IfOnLine(Wall2.StSeatL, Foo, 1))
                                {
                                    num += 1;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(true), Wall1.GetPt(true)) < 5)
                                {
                                    num += 1;
                                }
                            }

                            if (Wall2.EndSeatL != null)
                            {
                                MyClass.CMyPoint Foo1 = Calfoot(Wall2.EndSeatL, Wall1.GetPt(false), 0.001);

                                if (IfOnLine(Wall2.EndSeatL, Foo1, 1))
                                {
                                    num += 1;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(false), Wall1.GetPt(false)) < 5)
                                {
                                    num += 1;
                                }
                            }

                            if (num == 2)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (Wall1.IsCyclic && Math.Abs(Wall2.HArc) >= 0.1)
                {
                    XYZ Pt1 = Wall1.GetPt(true).ToXYZ();
                    XYZ Pt2 = Wall1.GetPt(false).ToXYZ();

                    // Curved walls: Wall2's arc point and both end points must pass IfOnArc
                    // against Wall1's three points with tolerance 0.0164.
                    if (IfOnArc(Pt1, Pt2, Wall1.PtOnArc, Wall2.PtOnArc, 0.0164) &&
                        IfOnArc(Pt1, Pt2, Wall1.PtOnArc, Wall2.GetPt(true).ToXYZ(), 0.0164) &&
                        IfOnArc(Pt1, Pt2, Wall1.PtOnArc, Wall2.GetPt(false).ToXYZ(), 0.0164))
                    {
                        int num = 0;  //判断两端点满足与模型中墙端点重合
                        if (Wall2.StSeatL != null)
                        {
                            MyClass.CMyPoint Foo = Calfoot(Wall2.StSeatL, Wall1.GetPt(true), 0.001);

                            if (IfOnLine(Wall2.StSeatL, Foo, 1))
                            {
                                num += 1;
                            }
                        }
                        else
                        {
                            if (CalDist(Wall2.GetPt(true), Wall1.GetPt(true)) < 5)
                            {
                                num += 1;
                            }
                        }

                        if (Wall2.EndSeatL != null)
                        {
                            MyClass.CMyPoint Foo1 = Calfoot(Wall2.EndSeatL, Wall1.GetPt(false), 0.001);

                            if (IfOnLine(Wall2.EndSeatL, Foo1, 1))
                            {
                                num += 1;
                            }
                        }
                        else
                        {
                            if (CalDist(Wall2.GetPt(false), Wall1.GetPt(false)) < 5)
                            {
                                num += 1;
                            }
                        }

                        // Same-order match gives true. If num is 0, the crosswise pairing is
                        // tried; a single match gives false.
                        if (num == 2)
                        {
                            return true;
                        }
                        else if (num == 0)
                        {
                            if (Wall2.StSeatL != null)
                            {
                                MyClass.CMyPoint Foo = Calfoot(Wall2.StSeatL, Wall1.GetPt(false), 0.001);

                                if (IfOnLine(Wall2.StSeatL, Foo, 1))
                                {
                                    num += 1;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(true), Wall1.GetPt(false)) < 5)
                                {
                                    num += 1;
                                }
                            }

                            if (Wall2.EndSeatL != null)
                            {
                                MyClass.CMyPoint Foo1 = Calfoot(Wall2.EndSeatL, Wall1.GetPt(true), 0.001);

                                if (IfOnLine(Wall2.EndSeatL, Foo1, 1))
                                {
                                    num += 1;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(false), Wall1.GetPt(true)) < 5)
                                {
                                    num += 1;
                                }
                            }

                            if (num == 2)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Walls whose widths differ by 5 or more are never the same.
                return false;
            }
        }
    }
}
