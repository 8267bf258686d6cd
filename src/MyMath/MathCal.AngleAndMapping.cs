/*
 * Compares pairs of building elements (plain lines, walls, columns and beams) by angle, distance
 * and overlap, and scores how closely they correspond. The basic helpers find a line's
 * inclination, the angle between two lines and a point-to-line distance. The IfCanMapp overloads
 * use these checks to give a yes/no answer for whether two elements are the same piece. The
 * IfRelated overloads return integer scores. A score starts at a base value (10000, or 1000 for
 * the MatchCalModelBW overloads) once the pair passes a position test, then adds fixed powers of
 * ten per matched property. A result of 0 or -1 means the pair is unrelated. All methods are
 * static and keep no state; they share only the other helpers of the partial MathCal class.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MyProjectInfo;
using MyClass;

namespace MyMath
{
    public static partial class MathCal
    {
        //判断直线1与直线2是否垂直 
        public static bool IfVertical(CMyLine Line1, CMyLine Line2, bool bl)
        {
            // Dot product of the two direction vectors, built from end minus start of each line.
            // For example, directions (1,0) and (0,2) give 0, so the lines are perpendicular. The
            // bl parameter takes no part in the test.
            double a = (Line1.Endx - Line1.Stx) * (Line2.Endx - Line2.Stx) + (Line1.Endy - Line1.Sty) * (Line2.Endy - Line2.Sty);
            // The 1e-6 tolerance is absolute, not scaled by the line lengths, so longer lines need
            // a more exact right angle to pass.
            if (Math.Abs(a) < 0.000001)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //获取2条墙体之间的角度  
        public static double GetAngle(CEdgeWallModule Wall1, CEdgeWallModule Wall2)
        {
            // Copies the four plan coordinates of each wall into a CMyLine so the line-based
            // overload can do the work; no z value is carried over.
            CMyLine Line1 = new CMyLine();
            CMyLine Line2 = new CMyLine();
            Line1.Stx = Wall1.Stx;
            Line1.Sty = Wall1.Sty;
            Line1.Endx = Wall1.Endx;
            Line1.Endy = Wall1.Endy;
            Line2.Stx = Wall2.Stx;
            Line2.Sty = Wall2.Sty;
            Line2.Endx = Wall2.Endx;
            Line2.Endy = Wall2.Endy;

            return GetAngle(Line1, Line2);
        }

        //获取2条直线间的角度
        public static double GetAngle(CMyLine Line1, CMyLine Line2)
        {
            // Parallel lines have no crossing point, so this case is answered before GetLineCross
            // is called. With the 0.1 tolerance passed to IfParallel, nearly parallel lines also
            // return 180.
            if (MathCal.IfParallel(Line1, Line2, 0.1))//如果两条直线平行，角度返回180
            {
                return 180.0;
            }

            // Both azimuths below are measured from this shared crossing point, so they describe
            // the two rays that leave the intersection.
            CMyPoint Pt = GetLineCross(Line1, Line2, 0.01);

            double Azimuth_l1 = MathCal.GetAzimuth(Line1, Pt);
            double Azimuth_l2 = MathCal.GetAzimuth(Line2, Pt);
            // Folds the azimuth difference into the range 0 to 180 degrees. For example, azimuths
            // 350 and 20 give 330, which becomes 360 - 330 = 30.
            double AngleT = Math.Abs(Azimuth_l1 - Azimuth_l2);
            if (AngleT > 180.0)
            {
                return 360.0 - AngleT;
            }
            return AngleT;
        }

        //判断角度与90 度的距离 
        public static double GetAngDist_90(CMyLine Line1, CMyLine Line2)
        {
            // Both inclinations come from GetAng and lie in [0, 180), so their difference lies in
            // [0, 180).
            double a1 = MathCal.GetAng(Line1);
            double a2 = MathCal.GetAng(Line2);
            // Returns how far the difference in inclination is from a right angle. For example, a1
            // = 10 and a2 = 95 give |85 - 90| = 5; a1 = 0 and a2 = 90 give 0.
            return Math.Abs(Math.Abs(a1 - a2) - 90);
        }

        //获取一条直线的倾角
        public static double GetAng(CMyLine Line)
        {
            // Returns the line's inclination in degrees, folded into [0, 180), so a line and its
            // reversed copy give the same value.
            double Ang = 0.0;

            // A vertical line would divide by zero in the slope below. An exact equality test is
            // used, so only x values that are exactly equal take this path.
            if (Line.Stx == Line.Endx)
            {
                Ang = 90.0;
                return Ang;
            }

            // Math.Atan of the slope gives radians in (-90°, 90°). Negative results are shifted by
            // 180 below. For example, slope -1 gives -45°, which becomes 135°.
            double Ang_1 = Math.Atan((Line.Endy - Line.Sty) / (Line.Endx - Line.Stx));

            if (Ang_1 >= 0.0)
                Ang = Ang_1 * 180.0 / Math.PI;
            else
                Ang = 180 + Ang_1 * 180.0 / Math.PI;
            // Keeps the upper end of the range open, so horizontal lines always report 0 and never
            // 180.
            if (Ang == 180)
                Ang = 0.0;

            return Ang;
        }

        //计算点到直线的距离 
        public static double GetDist(CMyLine Line, CMyPoint Pt)
        {
            double L;
            // The distance is measured from Pt to its perpendicular foot on the line, so it is the
            // distance to the infinite line through the segment, not to the segment's nearest end.
            CMyPoint foot = Calfoot(Line, Pt, 0.001);
            L = MathCal.CalDist(foot, Pt);
            return L;
        }

        //在4个数中，获取重复次数最大的值。
        public static int GetRepeatNum(int Num1, int Num2, int Num3, int Num4)
        {
            // Returns 0 when all four values differ. That cannot be told apart from four inputs
            // where 0 itself repeats.
            int RepeatNum = 0;
            int[] Num = new int[4];
            Num[0] = Num1;
            Num[1] = Num2;
            Num[2] = Num3;
            Num[3] = Num4;
            // Scans in input order and stops at the first value that occurs at least twice; it
            // does not look for the value with the highest count. For example, 1,2,2,1 returns 1,
            // and 3,5,3,7 returns 3.
            for (int i = 0; i < 4; i++)
            {
                int Count = 0;
                for (int j = 0; j < 4; j++)
                {
                    if (Num[i] == Num[j])
                        Count += 1;
                }
                if (Count >= 2)
                {
                    RepeatNum = Num[i];
                    // Setting i past 4 ends the outer loop as soon as the first repeated value is
                    // found.
                    i = 6;
                }
            }
            return RepeatNum;
        }

        //判断2个柱子构件的偏移是否小于柱子的短边
        public static bool IfCanMapp(CSimColumn_Rev Zu1, CSimColumn_Rev Zu2)
        {
            int Ifdist = 0;
            int Num = 0;

            //平面偏移
            double dis = MathCal.CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);

            // The offset must fit within the shorter side of both columns. For example, B=400,
            // H=600 and B=500, H=500 give a limit of min(400, 500) = 400.
            if (dis <= Math.Min(Zu1.B, Zu1.H) && dis <= Math.Min(Zu2.B, Zu2.H))
            {
                Ifdist++;
            }

            // Ifdist counts passed checks and Num counts checks made. With one check, the result
            // is true exactly when the plan offset test passed.
            Num++;

            if (Ifdist == Num)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //判断2个柱子构件的偏移是否小于圆柱直径的1.5倍
        /// <param name="Zu1">设计柱</param>
        /// <param name="Zu2">动态构件柱</param>
        public static bool IfCanMapp(CSimColumn_Rev Zu1, CSimColumn_Rev Zu2, bool bl)
        {
            // The radius is 1.5 times the largest of the second column's B, H and D. Only Zu2's
            // size is used. For example, B=300, H=500, D=0 gives 750.
            double len = Math.Max(Zu2.B * 1.5, Zu2.H * 1.5);
            len = Math.Max(len, Zu2.D * 1.5);
            double dis = MathCal.CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
            // Strict comparison: an offset exactly equal to len does not map.
            if (dis < len)
                return true;
            return false;
        }

        //判断2个梁构件是否为同一段构件
        public static bool IfCanMapp(CSimBeam_Rev Beam1, CSimBeamSpan_Rev Beam2)
        {
            bool CanMapp = false;

            // Angle tolerance in degrees. The test below also accepts differences near 180,
            // because GetAng only returns [0, 180). For example, 2° and 177° differ by 175, and
            // 180 - 175 = 5 ≤ 6 passes.
            double EachAngle = 6;

            // Single-section beams are compared against Beam2 as a whole. Multi-section beams
            // (else branch) may be compared one segment at a time.
            if (Beam2.ifMultSec == false)      //普通梁
            {
                if (Beam2.IsCyclic == false) //直梁
                {
                    double Ang1 = GetAng(Beam1.GetLine());
                    double Ang2 = GetAng(Beam2.GetLine());

                    if (Math.Abs(Ang1 - Ang2) <= EachAngle || (180 - Math.Abs(Ang1 - Ang2)) <= EachAngle)//判断角度
                    {
                        // Beam1's midpoint must lie within Beam2's width B of Beam2's line. The
                        // foot of the perpendicular must also fall on the segment (next check), so
                        // a beam lying past the end of Beam2 on the same line is rejected.
                        if (CalDist(Beam2.GetLine(), Beam1.GetMidPt(), 0.001) <= Beam2.B)
                        {
                            CMyPoint Foot = Calfoot(Beam2.GetLine(), Beam1.GetMidPt(), 0.001);
                            if (IfOnLine(Beam2.GetLine(), Foot, 1.0)) //垂足点在内部
                            {
                                CanMapp = true;
                            }
                        }
                    }
                }
                else  //弧形
                {
                    // For a curved Beam2, all three of Beam1's defining points (start, end and the
                    // point on its arc) must lie on Beam2's arc within twice Beam2's width.
                    if (IfOnArc(Beam2.StPt, Beam2.EndPt, Beam2.PtOnArc, Beam1.StPt, Beam2.B * 2) &&
                        IfOnArc(Beam2.StPt, Beam2.EndPt, Beam2.PtOnArc, Beam1.EndPt, Beam2.B * 2) &&
                        IfOnArc(Beam2.StPt, Beam2.EndPt, Beam2.PtOnArc, Beam1.PtOnArc, Beam2.B * 2))
                    {
                        CanMapp = true;
                    }
                }
            }
            else
            {
                if (Beam2.IsCyclic == false)
                {
                    // When ifBend is 0 the multi-section beam is tested through its single overall
                    // line, in the same way as a straight single-section beam.
                    if (Beam2.ifBend == 0)
                    {
                        double Ang1 = GetAng(Beam1.GetLine());
                        double Ang2 = GetAng(Beam2.GetLine());

                        if (Math.Abs(Ang1 - Ang2) <= EachAngle || (180 - Math.Abs(Ang1 - Ang2)) <= EachAngle)//判断角度
                        {
                            if (CalDist(Beam2.GetLine(), Beam1.GetMidPt(), 0.001) <= Beam2.B)
                            {
                                CMyPoint Foot = Calfoot(Beam2.GetLine(), Beam1.GetMidPt(), 0.001);
                                if (IfOnLine(Beam2.GetLine(), Foot, 1.0)) //垂足点在内部
                                {
                                    CanMapp = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        double Ang1 = GetAng(Beam1.GetLine());
                        double Ang2 = 0;

                        // For a bent beam, Beam1 maps if it fits any one segment. Straight
                        // segments use the angle, distance and foot tests; curved segments use the
                        // three-point arc test. The width limit always comes from Beam2.B, not
                        // from the segment.
                        for (int i = 0; i < Beam2.beamEles.Count; i++)
                        {
                            if (Beam2.beamEles[i].IsCyclic == false)
                            {
                                Ang2 = GetAng(Beam2.beamEles[i].GetLine());
                                if (Math.Abs(Ang1 - Ang2) <= EachAngle || (180 - Math.Abs(Ang1 - Ang2)) <= EachAngle)//判断角度
                                {
                                    // The distance and foot are measured against the segment
                                    // line, the same segment the angle was taken from.
                                    if (CalDist(Beam2.beamEles[i].GetLine(), Beam1.GetMidPt(), 0.001) <= Beam2.B)
                                    {
                                        CMyPoint Foot = Calfoot(Beam2.beamEles[i].GetLine(), Beam1.GetMidPt(), 0.001);
                                        if (IfOnLine(Beam2.beamEles[i].GetLine(), Foot, 1.0)) //垂足点在内部
                                        {
                                            CanMapp = true;
                                            // Setting i to 1000 leaves the loop after the first
                                            // matching segment.
                                            i = 1000;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (IfOnArc(Beam2.beamEles[i].StPt, Beam2.beamEles[i].EndPt, Beam2.beamEles[i].PtOnArc, Beam1.StPt, Beam2.B * 2) &&
                                    IfOnArc(Beam2.beamEles[i].StPt, Beam2.beamEles[i].EndPt, Beam2.beamEles[i].PtOnArc, Beam1.EndPt, Beam2.B * 2) &&
                                    IfOnArc(Beam2.beamEles[i].StPt, Beam2.beamEles[i].EndPt, Beam2.beamEles[i].PtOnArc, Beam1.PtOnArc, Beam2.B * 2))
                                {
                                    CanMapp = true;
                                    i = 1000;
                                }
                            }
                        }
                    }

                }
                else
                {
                    // A curved multi-section beam is checked segment by segment with the arc test
                    // only; no angle test is made.
                    for (int i = 0; i < Beam2.beamEles.Count; i++)
                    {
                        if (IfOnArc(Beam2.beamEles[i].StPt, Beam2.beamEles[i].EndPt, Beam2.beamEles[i].PtOnArc, Beam1.StPt, Beam2.B * 2) &&
                                   IfOnArc(Beam2.beamEles[i].StPt, Beam2.beamEles[i].EndPt, Beam2.beamEles[i].PtOnArc, Beam1.EndPt, Beam2.B * 2) &&
                                   IfOnArc(Beam2.beamEles[i].StPt, Beam2.beamEles[i].EndPt, Beam2.beamEles[i].PtOnArc, Beam1.PtOnArc, Beam2.B * 2))
                        {
                            CanMapp = true;
                            i = 1000;
                        }
                    }
                }
            }

            return CanMapp;
        }

        /// <summary>
        /// A looser variant that ignores arcs and sections. The tolerance is 5 degrees, and the
        /// distance limit is Beam1's width plus 200, measured from Beam1's midpoint to Beam2's
        /// line. No foot-on-segment test is made, so a beam beyond Beam2's end on the same line
        /// still passes.
        /// </summary>
        public static bool IfCanMapp(CSimBeam_Rev Beam1, CSimBeamSpan_Rev Beam2, bool bl)
        {
            bool CanMapp = false;

            double EachAngle = 5;

            double Ang1 = GetAng(Beam1.GetLine());
            double Ang2 = GetAng(Beam2.GetLine());

            if (Math.Abs(Ang1 - Ang2) <= EachAngle || (180 - Math.Abs(Ang1 - Ang2)) <= EachAngle)//判断角度
            {
                if (CalDist(Beam2.GetLine(), Beam1.GetMidPt(), 0.001) <= Beam1.B + 200)
                {
                    CanMapp = true;
                }
            }
            return CanMapp;
        }

        #region 2 个构件之间的关联度计算
        ///<summary>计算两个柱子构件之间的关联度</summary>
        public static int IfRelated(CSimColumn_Rev Zu1, CSimColumn_Rev Zu2, bool IfModel)
        {
            // When IfModel is true, both start and end points must lie within the smallest of the
            // four cross-section sides. Otherwise (the else branch) only the start point is
            // compared, against each column's own shorter side.
            if (IfModel)    //设计模型 和 动态构建的相似度
            {
                double BaseDist = Math.Min(Zu1.B, Zu1.H);
                BaseDist = Math.Min(BaseDist, Zu2.B);
                BaseDist = Math.Min(BaseDist, Zu2.H);

                double startDist = MathCal.CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                double endDist = MathCal.CalDist(Zu1.Endx, Zu1.Endy, 0, Zu2.Endx, Zu2.Endy, 0);
                if (startDist <= BaseDist && endDist <= BaseDist)//起点和终点的间距小于短边的距离
                {
                    // The score is built in decimal places: 10000 means the pair is positioned
                    // close enough, and each bonus below adds 10, 100 or 1000 at most once. For
                    // example, matching angle and type with a larger offset gives 10110.
                    int Related = 10000;

                    if (IsNumAlmostEqual(Zu1.ZuAngle, Zu2.ZuAngle, 0.1))    //柱子夹角(角度)相等
                    {
                        Related += 10;
                    }

                    if (Zu1.FamilySymId == Zu2.FamilySymId)    //柱子的类型相等
                    {
                        Related += 100;
                    }

                    // An offset of 0.1 or less at both ends earns the highest bonus, so
                    // near-coincident columns always outrank columns that only match in type.
                    if (startDist <= 0.1 && endDist <= 0.1)   //两个柱子构件的起点和终点距离都不超过 0.1mm
                    {
                        Related += 1000;
                    }
                    return Related;
                }
                else
                {
                    // A result of 0 means the columns are too far apart to be related; no bonus is
                    // checked.
                    return 0;
                }
            }
            else         //动态构建和动态构建的相似度
            {
                double dist = MathCal.CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                //修改柱子间默认关联长度  关联长度为长 短 的最短边的长度
                if (dist <= Math.Min(Zu1.B, Zu1.H) && dist <= Math.Min(Zu2.B, Zu2.H))
                {
                    // The ones place is used only here, for matching top and base offsets, both
                    // within 0.1.
                    int Related = 10000;
                    //底部偏移 及 顶部偏移相等
                    if (IsNumAlmostEqual(Zu1.TopOffset, Zu2.TopOffset, 0.1) && 
                        IsNumAlmostEqual(Zu1.BaseOffset, Zu2.BaseOffset, 0.1))
                    {
                        Related += 1;
                    }

                    if (IsNumAlmostEqual(Zu1.ZuAngle, Zu2.ZuAngle, 0.1))    //柱子夹角相等
                    {
                        Related += 10;
                    }

                    //柱子的长 宽  翼缘宽  腹板厚 等相等
                    if (Zu1.B == Zu2.B && Zu1.H == Zu2.H && Zu1.U == Zu2.U && 
                        Zu1.T == Zu2.T && Zu1.D == Zu2.D && Zu1.F == Zu2.F &&
                        Zu1.B1 == Zu2.B1 && Zu1.Tf == Zu2.Tf && Zu1.Tw == Zu2.Tw)
                    {
                        Related += 100;
                    }

                    // Only the start point is compared, so two columns with the same base but
                    // different tops can still get the 1000 bonus.
                    if (dist <= 0.1)   //两柱子构件偏移小于 0.1mm
                    {
                        Related += 1000;
                    }
                    return Related;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 钢管柱 和 动态构建钢管柱 之间的关联度
        /// </summary>
        public static int IfRelated(CSimColumn_Rev Zu1, CSimColumn_Rev Zu2, CSimSection_Rev ZuSec)
        {
            // The limit is the smallest of the four cross-section sides, so the smaller column
            // sets the allowed offset.
            double Length1 = Math.Min(Zu1.B, Zu1.H);
            Length1 = Math.Min(Length1, Zu2.B);
            Length1 = Math.Min(Length1, Zu2.H);
            double startDist = MathCal.CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
            double endDist = MathCal.CalDist(Zu1.Endx, Zu1.Endy, 0, Zu2.Endx, Zu2.Endy, 0);

            //支撑类型判定
            if (Zu1.IfBrace == 0 && Zu2.IfBrace == 0)
            {
                // For non-brace columns only the start point is compared, and the ones place is
                // always added, so a passing pair scores at least 10001.
                if (startDist <= Length1)
                {
                    int Related = 10000;

                    Related++;
                    // The angle tolerance here is 0.0035, much tighter than the 0.1 used by the
                    // other column overload.
                    if (IsNumAlmostEqual(Zu1.ZuAngle, Zu2.ZuAngle, 0.0035))
                    {
                        Related += 10;
                    }

                    // The type is compared with the section's ColumnId, not with the other
                    // column's FamilySymId.
                    if (Zu1.FamilySymId == ZuSec.ColumnId)    //柱子的类型相等
                    {
                        Related += 100;
                    }

                    // Here the exact-position bonus allows up to 2.0 offset at the start point.
                    // The brace branch below needs 0.1 at both ends.
                    if (startDist <= 2.0)   //柱子偏移不超过2mm
                    {
                        Related += 1000;
                    }
                    return Related;
                }
                else
                {
                    return 0;
                }
            }
            else
                if (Zu1.IfBrace != 0 && Zu2.IfBrace != 0)//两个柱子都为支撑柱
                {
                    // Braces must match at both ends. The 1 and 10 places are always added, so a
                    // passing brace pair scores at least 10011.
                    if (startDist <= Length1 && endDist <= Length1)
                    {
                        int Related = 10000;
                        Related++;
                        Related += 10;

                        if (Zu1.FamilySymId == ZuSec.ColumnId)    //柱子的类型相等
                        {
                            Related += 100;
                        }

                        if (startDist <= 0.1 && endDist <= 0.1)//柱子偏移不超过0.1mm
                        {
                            Related += 1000;
                        }
                        return Related;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else//如果两个柱子中有一个是支撑柱，则返回0
                {
                    // A brace paired with a non-brace column is always unrelated, however close
                    // they are.
                    return 0;
                }
        }

        /// <summary>
        /// Beams count as related when they are parallel within 0.1, differ in length by less than
        /// 50, and have midpoints less than Beam1's width apart. The score is then built in decimal
        /// places like the column scores.
        /// </summary>
        public static int IfRelated(CSimBeam_Rev Beam1, CSimBeamSpan_Rev Beam2, CSimSection_Rev BeamSec)
        {
            bool parallel = MathCal.IfParallel(Beam1.GetLine(), Beam2.GetLine(),  0.1);
            double len = Math.Abs(Beam1.GetLine().GetLineLong() - Beam2.GetLine().GetLineLong());
            double EndDist = MyMath.MathCal.CalDist(Beam1.GetLine().GetMidPt(), Beam2.GetLine().GetMidPt());
            if (parallel && len < 50 && EndDist < Beam1.B)
            {
                int Grade = 10000;

                //If两根梁的L1相同
                if (Beam1.L1 == Beam2.L1)
                {
                    Grade += 1;
                }

                //If两根梁的标高相同,绝对值差小于0.09就算相等
                if ( IsNumAlmostEqual(Beam1.Stz, Beam2.Stz, 0.09) && IsNumAlmostEqual(Beam1.Endz, Beam2.Endz, 0.09))
                {
                    // Both the start and end elevations must agree within 0.09 for the 10 bonus.
                    Grade = Grade + 10;
                }

                //If两根梁的族类型Id相同
                if (Beam1.FamilySymId == BeamSec.BeamId)
                {
                    Grade = Grade + 100;
                }

                //If起点及终点的坐标相同
                if (IfMatch(new CMyPoint(Beam1.Stx, Beam1.Sty, 0), new CMyPoint(Beam2.Stx, Beam2.Sty, 0)) && IfMatch(new XYZ(Beam1.Endx, Beam1.Endy, 0), new XYZ(Beam2.Endx, Beam2.Endy, 0)))
                {
                    // The start points are compared as CMyPoint and the end points as XYZ, both
                    // with z set to 0, so only plan positions count here.
                    Grade = Grade + 1000;
                }

                return Grade;
            }

            //If不满足以上条件并真返回0
            return 0;
        }

        /// <summary>
        /// Same screening and scoring as the overload for CSimSection_Rev, but the family is
        /// checked against the non-standard section's BeamId.
        /// </summary>
        public static int IfRelated(CSimBeam_Rev Beam1, CSimBeamSpan_Rev Beam2, CSimNotStanSec_Rev BeamSec)
        {
            bool parallel = MathCal.IfParallel(Beam1.GetLine(), Beam2.GetLine(),  0.1);
            double len = Math.Abs(Beam1.GetLine().GetLineLong() - Beam2.GetLine().GetLineLong());
            double EndDist = MyMath.MathCal.CalDist(Beam1.GetLine().GetMidPt(), Beam2.GetLine().GetMidPt());
            if (parallel && len < 50 && EndDist < Beam1.B)
            {
                int Grade = 10000;

                if (Beam1.L1 == Beam2.L1)
                {
                    Grade += 1;
                }

                if (MyMath.MathCal.IsNumAlmostEqual( Beam1.Stz, Beam2.Stz, 0.09) && MyMath.MathCal.IsNumAlmostEqual(Beam1.Endz, Beam2.Endz, 0.09))
                {
                    Grade = Grade + 10;
                }

                if (Beam1.FamilySymId == BeamSec.BeamId) //梁族Id
                {
                    Grade = Grade + 100;
                }

                // Unlike the overload above, the endpoint match here uses the full 3D coordinates,
                // so a height difference can remove the 1000 bonus.
                if (MyMath.MathCal.IfMatch(new XYZ(Beam1.Stx, Beam1.Sty, Beam1.Stz), new XYZ(Beam2.Stx, Beam2.Sty, Beam2.Stz)) && MyMath.MathCal.IfMatch(new XYZ(Beam1.Endx, Beam1.Endy, Beam1.Endz), new XYZ(Beam2.Endx, Beam2.Endy, Beam2.Endz)))
                {
                    Grade = Grade + 1000;
                }

                return Grade;
            }

            return 0;
        }

        //梁关联度
        public static int IfRelated(MatchCalModelBW Beam1, CSimBeamSpan_Rev Beam2, CSimSection_Rev BeamSec, double aDist)
        {
            // A result of -1 means not a candidate: either the shapes differ (one straight, one
            // curved) or the position test failed. Beam2 counts as straight when |HArc| < 0.1.
            int result = -1;
            CMyLine Line1 = null;
            CMyLine Line2 = null;
            XYZ s1 = null;
            XYZ e1 = null;

            if (Beam1.IsCyclic == false && Math.Abs(Beam2.HArc) < 0.1)
            {
                Line1 = Beam1.GetLine(); //获得梁的弦
                Line2 = Beam2.GetLine();
                // First, a loose screen: parallel within 2, Beam2's midpoint within aDist of
                // Beam1's chord, and the foot of that midpoint on the chord.
                if (IfParallel(Line1, Line2, 2))
                {
                    if (CalDist(Line1, Line2.GetMidPt(), 0.001) < aDist)
                    {
                        CMyPoint Foot = Calfoot(Line1, Line2.GetMidPt(), 0.001);
                        if (IfOnLine(Line1, Foot, 1.0)) //垂足点在内部
                        {
                            result = 1000;
                        }
                    }
                }
            }
            else if (Beam1.IsCyclic == true && Math.Abs(Beam2.HArc) >= 0.1)
            {
                Line1 = Beam1.GetLine();
                Line2 = Beam2.GetLine();
                s1 = Beam1.GetPt(true).ToXYZ();
                e1 = Beam1.GetPt(false).ToXYZ();
                // For curved beams, Beam2's point on its arc must lie on Beam1's arc. aDist is
                // divided by 304.8 before it is passed on, which scales a millimetre distance to
                // feet.
                if (IfOnArc(s1, e1, Beam1.PtOnArc, Beam2.pointOnArc, aDist / 304.8))
                {
                    CMyPoint Foot = Calfoot(Line1, Line2.GetMidPt(), 0.001);
                    if (IfOnLine(Line1, Foot, 1.0)) //垂足点在内部
                    {
                        result = 1000;
                    }
                }
            }
            // Line1 and Line2 (and s1 and e1 for arcs) were set by the branch above, and the
            // branch choice below uses the same conditions. So no null line reaches these calls.
            if (result == 1000)
            {
                // The elevation tolerance here is 20, much looser than the 0.09 used by the
                // section-based overloads.
                if (IsNumAlmostEqual(Beam1.Stz, Beam2.Stz, 20) && IsNumAlmostEqual(Beam1.Endz, Beam2.Endz, 20))
                {
                    result += 1;
                }

                if (Beam1.fsyId == BeamSec.BeamId)
                {
                    result += 10;
                }

                // A second, tighter screen (parallel within 0.5, midpoint within 5) decides the
                // hundreds place. A pair that fails it keeps only the 1000, 1 and 10 parts.
                if (Beam1.IsCyclic == false && Math.Abs(Beam2.HArc) < 0.1)
                {
                    if (IfParallel(Line1, Line2, 0.5))
                    {
                        if (CalDist(Line1, Line2.GetMidPt(), 0.001) < 5)
                        {
                            // Ifpt counts how many of Beam1's two ends fit Beam2's ends. An end
                            // with a seat line fits if the end's foot lies on that seat line; an
                            // end without one must be within 5 of Beam2's matching end point.
                            int Ifpt = 0;

                            //起点为空第一个起点=连续梁 的起点，第二个起点=单跨梁的起点
                            if (Beam2.StSeatL != null)
                            {
                                CMyPoint Foot = Calfoot(Beam2.StSeatL, Beam1.GetPt(true), 0.001);
                                if (IfOnLine(Beam2.StSeatL, Foot, 1.0))
                                {
                                    Ifpt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Beam2.GetPt(true), Beam1.GetPt(true)) < 5)
                                {
                                    Ifpt++;
                                }
                            }

                            //终点为空 第一个终点=连续梁的终点
                            if (Beam2.EndSeatL != null)
                            {
                                CMyPoint Foot = Calfoot(Beam2.EndSeatL, Beam1.GetPt(false), 0.001);
                                if (IfOnLine(Beam2.EndSeatL, Foot, 1.0))
                                {
                                    Ifpt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Beam2.GetPt(false), Beam1.GetPt(false)) < 5)
                                {
                                    Ifpt++;
                                }
                            }

                            // Adds 100 when both ends fit, and 200 otherwise. For example, a
                            // parallel beam with matching elevation and family but one mismatched
                            // end scores 1000 + 1 + 10 + 200 = 1211.
                            if (Ifpt == 2)  //起点和终点合理
                            {
                                result += 100;
                            }
                            else
                            {
                                result += 200;
                            }
                        }
                    }
                }
                else if (Beam1.IsCyclic == true && Math.Abs(Beam2.HArc) >= 0.1)
                {
                    // For curved beams, all three of Beam2's points (its point on arc, start and
                    // end) must lie on Beam1's arc within 0.0164 before the ends are compared.
                    if (IfOnArc(s1, e1, Beam1.PtOnArc, Beam2.pointOnArc, 0.0164)
                        && IfOnArc(s1, e1, Beam1.PtOnArc, Beam2.GetPt(true).ToXYZ(), 0.0164)
                        && IfOnArc(s1, e1, Beam1.PtOnArc, Beam2.GetPt(false).ToXYZ(), 0.0164))//弯曲梁
                    {
                        int Ifpt = 0;

                        if (Beam2.StSeatL != null)
                        {
                            CMyPoint Foot = Calfoot(Beam2.StSeatL, Beam1.GetPt(true), 0.001);
                            if (IfOnLine(Beam2.StSeatL, Foot, 1.0))
                            {
                                Ifpt++;
                            }
                        }
                        else
                        {
                            if (CalDist(Beam2.GetPt(true), Beam1.GetPt(true)) < 5)
                            {
                                Ifpt++;
                            }
                        }

                        if (Beam2.EndSeatL != null)
                        {
                            CMyPoint Foot = Calfoot(Beam2.EndSeatL, Beam1.GetPt(false), 0.001);
                            if (IfOnLine(Beam2.EndSeatL, Foot, 1.0))
                            {
                                Ifpt++;
                            }
                        }
                        else
                        {
                            if (CalDist(Beam2.GetPt(false), Beam1.GetPt(false)) < 5)
                            {
                                Ifpt++;
                            }
                        }

                        if (Ifpt == 2)
                        {
                            result += 100;
                        }
                        else if (Ifpt == 0)  //如果起点与终点不满足，则尝试起点终点调换
                        {
                            if (Beam2.StSeatL != null)
                            {
                                CMyPoint Foot = Calfoot(Beam2.StSeatL, Beam1.GetPt(false), 0.001);
                                if (IfOnLine(Beam2.StSeatL, Foot, 1.0))
                                {
                                    Ifpt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Beam2.GetPt(true), Beam1.GetPt(false)) < 5)
                                {
                                    Ifpt++;
                                }
                            }

                            if (Beam2.EndSeatL != null)
                            {
                                CMyPoint Foot = Calfoot(Beam2.EndSeatL, Beam1.GetPt(true), 0.001);
                                if (IfOnLine(Beam2.EndSeatL, Foot, 1.0))
                                {
                                    Ifpt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Beam2.GetPt(false), Beam1.GetPt(true)) < 5)
                                {
                                    Ifpt++;
                                }
                            }

                            if (Ifpt == 2)
                            {
                                result += 100;
                            }
                            else
                            {
                                result += 200;
                            }
                        }
                        else
                        {
                            result += 200;
                        }
                    }
                }
            }

            return result;
        }

        //墙体关联性
        public static int IfRelated(MatchCalModelBW Wall1, CSimWall_Rev Wall2, double aDist)
        {
            // Scores walls in the same way as the beam overload above, with the same -1, 1000 base
            // and 100/200 endpoint scheme. The only difference is that the 10 bonus is for
            // matching wall thickness instead of family.
            int result = -1;
            CMyLine Line1 = null;
            CMyLine Line2 = null;
            XYZ s1 = null;
            XYZ e1 = null;

            if (Wall1.IsCyclic == false && Math.Abs(Wall2.HArc) < 0.1)
            {
                Line1 = Wall1.GetLine();
                Line2 = Wall2.GetLine();
                if (IfParallel(Line1, Line2, 2))
                {
                    if (CalDist(Line1, Line2.GetMidPt(), 0.001) < aDist)
                    {
                        CMyPoint Foot = Calfoot(Line1, Line2.GetMidPt(), 0.001);
                        if (IfOnLine(Line1, Foot, 1.0)) //垂足点在内部
                        {
                            result = 1000;
                        }
                    }
                }
            }
            else if (Wall1.IsCyclic == true && Math.Abs(Wall2.HArc) >= 0.1)
            {
                Line1 = Wall1.GetLine();
                Line2 = Wall2.GetLine();
                s1 = Wall1.GetPt(true).ToXYZ();
                e1 = Wall1.GetPt(false).ToXYZ();
                // Wall2's point on its arc is checked against Wall1's arc, with aDist divided by
                // 304.8 as in the beam version.
                if (IfOnArc(s1, e1, Wall1.PtOnArc, Wall2.PtOnArc, aDist / 304.8))
                {
                    CMyPoint Foot = Calfoot(Line1, Line2.GetMidPt(), 0.001);
                    if (IfOnLine(Line1, Foot, 1.0)) //垂足点在内部
                    {
                        result = 1000;
                    }
                }
            }
            if (result == 1000)
            {
                if (IsNumAlmostEqual(Wall1.Stz, Wall2.Stz, 20) && IsNumAlmostEqual(Wall1.Endz, Wall2.Endz, 20))
                {
                    result += 1;
                }
                // Thicknesses that differ by less than 5 earn the 10 bonus. For example, 200 and
                // 204 pass, while 200 and 205 do not.
                if (Math.Abs(Wall1.B - Wall2.B) < 5)
                {
                    result += 10;
                }
                // The tighter parallel and distance screen decides the hundreds place; pairs that
                // fail it stay at 1000 to 1011.
                if (Wall1.IsCyclic == false && Math.Abs(Wall2.HArc) < 0.1)
                {
                    if (IfParallel(Line1, Line2, 0.5))
                    {
                        if (CalDist(Line1, Line2.GetMidPt(), 0.001) < 5)
                        {
                            int Ifpt = 0;
                            if (Wall2.StSeatL != null)
                            {
                                CMyPoint Foot = Calfoot(Wall2.StSeatL, Wall1.GetPt(true), 0.001);
                                if (IfOnLine(Wall2.StSeatL, Foot, 1.0))
                                {
                                    Ifpt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(true), Wall1.GetPt(true)) < 5)
                                    Ifpt++;
                            }
                            if (Wall2.EndSeatL != null)
                            {
                                CMyPoint Foot = Calfoot(Wall2.EndSeatL, Wall1.GetPt(false), 0.001);
                                if (IfOnLine(Wall2.EndSeatL, Foot, 1.0))
                                {
                                    Ifpt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(false), Wall1.GetPt(false)) < 5)
                                    Ifpt++;
                            }
                            if (Ifpt == 2)
                            {
                                result += 100;
                            }
                            else
                            {
                                result += 200;
                            }
                        }
                    }
                }
                else if (Wall1.IsCyclic == true && Math.Abs(Wall2.HArc) >= 0.1)
                {
                    // All three of Wall2's points (its point on arc, start and end) must lie
                    // within 1.64E-2 of Wall1's arc before the ends are compared.
                    if (IfOnArc(s1, e1, Wall1.PtOnArc, Wall2.PtOnArc, 1.64E-2)
                        && IfOnArc(s1, e1, Wall1.PtOnArc, Wall2.GetPt(true).ToXYZ(), 1.64E-2)
                        && IfOnArc(s1, e1, Wall1.PtOnArc, Wall2.GetPt(false).ToXYZ(), 1.64E-2))
                    {
                        int Ifpt = 0;
                        if (Wall2.StSeatL != null)
                        {
                            CMyPoint Foot = Calfoot(Wall2.StSeatL, Wall1.GetPt(true), 0.001);
                            if (IfOnLine(Wall2.StSeatL, Foot, 1.0))
                            {
                                Ifpt++;
                            }
                        }
                        else
                        {
                            if (CalDist(Wall2.GetPt(true), Wall1.GetPt(true)) < 5)
                                Ifpt++;
                        }
                        if (Wall2.EndSeatL != null)
                        {
                            CMyPoint Foot = Calfoot(Wall2.EndSeatL, Wall1.GetPt(false), 0.001);
                            if (IfOnLine(Wall2.EndSeatL, Foot, 1.0))
                            {
                                Ifpt++;
                            }
                        }
                        else
                        {
                            if (CalDist(Wall2.GetPt(false), Wall1.GetPt(false)) < 5)
                                Ifpt++;
                        }
                        if (Ifpt == 2)
                        {
                            result += 100;
                        }
                        else if (Ifpt == 0)
                        {
                            if (Wall2.StSeatL != null)
                            {
                                CMyPoint Foot = Calfoot(Wall2.StSeatL, Wall1.GetPt(false), 0.001);
                                if (IfOnLine(Wall2.StSeatL, Foot, 1.0))
                                {
                                    Ifpt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(true), Wall1.GetPt(false)) < 5)
                                    Ifpt++;
                            }
                            if (Wall2.EndSeatL != null)
                            {
                                CMyPoint Foot = Calfoot(Wall2.EndSeatL, Wall1.GetPt(true), 0.001);
                                if (IfOnLine(Wall2.EndSeatL, Foot, 1.0))
                                {
                                    Ifpt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(false), Wall1.GetPt(true)) < 5)
                                    Ifpt++;
                            }
                            if (Ifpt == 2)
                            {
                                result += 100;
                            }
                            else
                            {
                                result += 200;
                            }
                        }
                        else
                        {
                            result += 200;
                        }
                    }
                }
            }
            // The possible results are -1, or 1000 plus any mix of 1 and 10, plus either 0, 100 or
            // 200.
            return result;
        }
        #endregion

    }
}
