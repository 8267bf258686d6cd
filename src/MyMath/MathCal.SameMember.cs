/*
 * Decides whether two structural members match, through IfTheSame overloads chosen by argument
 * types for walls, columns, plates, beams, beam spans, sections, seats and wall member types, and
 * through IfCanMapp for pairing wall segments. Checks are nested so that a failed cheap test, such
 * as width, thickness, count or name, skips the geometric ones after it. Geometry comes from
 * CalDist, IfParallel, Calfoot, IfOnLine, IfOnArc, IfMatch and GetAng, each called with a fixed
 * tolerance in model units. The other helpers snap angles, drop items from comma lists, compare
 * numbers and build helper lines. Every method is static and keeps no state between calls.
 */
using System;
using System.Linq;
using MyClass;
using MyProjectInfo;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace MyMath
{
    public static partial class MathCal
    {
        #region 判断是否相同的构件
        /// <summary>
        /// 判断两面墙是否相同
        /// </summary>
        /// <param name="Wall1">计算模型墙</param>
        /// <param name="Wall2">标记模型墙</param>
        /// <returns></returns>
        public static bool IfTheSame(MatchCalModelBW Wall1, CMySimpWall Wall2)
        {
            // Widths must differ by less than 5. The pair is then split by shape: Wall1.IsCyclic
            // must agree with a nonzero Wall2.HArc (|HArc| ≥ 0.1), and a straight wall compared
            // with an arc wall falls through to false.
            if (Math.Abs(Wall1.B - Wall2.B) < 5)
            {                
                // In the straight branch the lines must be parallel within 0.1 and less than 5
                // apart before the ends are compared. Only the same orientation is tried: start
                // against start and end against end.
                if (Wall1.IsCyclic == false && Math.Abs(Wall2.HArc) < 0.1)
                {
                    CMyLine Line1 = Wall1.GetLine();
                    CMyLine Line2 = Wall2.GetLine();
                    if (IfParallel(Line1, Line2, 0.1))
                    {
                        if (CalDist(Line1, Line2, 0.001) < 5)
                        {
                            // TheInt counts the ends that match, and both must match. When an end
                            // of Wall2 has a seat line, Wall1's matching end is passed through
                            // Calfoot onto that seat line and checked with IfOnLine at tolerance
                            // 1, in place of a point-to-point test.
                            int TheInt = 0;
                            if (Wall2.StSeatL != null)
                            {
                                CMyPoint Pt = Calfoot(Wall2.StSeatL, Wall1.GetPt(true), 0.001);
                                if (IfOnLine(Wall2.StSeatL, Pt, 1))
                                {
                                    TheInt++;
                                }
                            }
                            else
                            {
                                // Without a seat line the two end points must be strictly closer
                                // than 5. For example, ends at (0,0) and (3,4) are exactly 5 apart
                                // and fail.
                                if (CalDist(Wall2.GetPt(true), Wall1.GetPt(true)) < 5)
                                {
                                    TheInt++;
                                }
                            }

                            // The end check repeats the start check, using GetPt(false) and
                            // EndSeatL.
                            if (Wall2.EndSeatL != null)
                            {
                                CMyPoint Pt = Calfoot(Wall2.EndSeatL, Wall1.GetPt(false), 0.001);
                                if (IfOnLine(Wall2.EndSeatL, Pt, 1))
                                {
                                    TheInt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(false), Wall1.GetPt(false)) < 5)
                                {
                                    TheInt++;
                                }
                            }

                            // A single matched end is not enough, so a wall that shares only one
                            // end with the other is rejected.
                            if (TheInt == 2)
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
                else if (Wall1.IsCyclic == true && Math.Abs(Wall2.HArc) >= 0.1)
                {
                    // In the arc branch, Wall1's start, end and PtOnArc define the reference arc.
                    // Wall2's arc point and both of its ends must each pass IfOnArc against that
                    // arc with tolerance 0.0164 before any end is counted.
                    XYZ STPtOnArc = Wall1.GetPt(true).ToXYZ();
                    XYZ EndPtOnArc = Wall1.GetPt(false).ToXYZ();
                    if (IfOnArc(STPtOnArc, EndPtOnArc, Wall1.PtOnArc, Wall2.PtOnArc, 0.0164) &&
                        IfOnArc(STPtOnArc, EndPtOnArc, Wall1.PtOnArc, Wall2.GetPt(true).ToXYZ(), 0.0164) &&
                        IfOnArc(STPtOnArc, EndPtOnArc, Wall1.PtOnArc, Wall2.GetPt(false).ToXYZ(), 0.0164))
                    {
                        // Ends are counted first in the same orientation as in the straight
                        // branch, with the same seat-line and distance-5 rules.
                        int TheInt = 0;
                        if (Wall2.StSeatL != null)
                        {
                            CMyPoint Pt = Calfoot(Wall2.StSeatL, Wall1.GetPt(true), 0.001);
                            if (IfOnLine(Wall2.StSeatL, Pt, 1))
                            {
                                TheInt++;
                            }
                        }
                        else
                        {
                            if (CalDist(Wall2.GetPt(true), Wall1.GetPt(true)) < 5)
                            {
                                TheInt++;
                            }
                        }

                        if (Wall2.EndSeatL != null)
                        {
                            CMyPoint Pt = Calfoot(Wall2.EndSeatL, Wall1.GetPt(false), 0.001);
                            if (IfOnLine(Wall2.EndSeatL, Pt, 1))
                            {
                                TheInt++;
                            }
                        }
                        else
                        {
                            if (CalDist(Wall2.GetPt(false), Wall1.GetPt(false)) < 5)
                            {
                                TheInt++;
                            }
                        }
                        
                        // Two matches accept the pair. Zero matches retry with the ends crossed,
                        // which accepts an arc whose ends are listed in the opposite order.
                        // Exactly one match rejects the pair without a retry.
                        if (TheInt == 2)
                        {
                            return true;
                        }
                        else if (TheInt == 0)
                        {
                            // This branch runs only when TheInt is 0, so the crossed count starts
                            // clean. Wall2's start seat is tested against Wall1's end and Wall2's
                            // end seat against Wall1's start.
                            if (Wall2.StSeatL != null)
                            {
                                CMyPoint Pt = Calfoot(Wall2.StSeatL, Wall1.GetPt(false), 0.001);
                                if (IfOnLine(Wall2.StSeatL, Pt, 1))
                                {
                                    TheInt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(true), Wall1.GetPt(false)) < 5)
                                {
                                    TheInt++;
                                }
                            }

                            if (Wall2.EndSeatL != null)
                            {
                                CMyPoint Pt = Calfoot(Wall2.EndSeatL, Wall1.GetPt(true), 0.001);
                                if (IfOnLine(Wall2.EndSeatL, Pt, 1))
                                {
                                    TheInt++;
                                }
                            }
                            else
                            {
                                if (CalDist(Wall2.GetPt(false), Wall1.GetPt(true)) < 5)
                                {
                                    TheInt++;
                                }
                            }
                            // Both crossed ends must match, for the same reason as in the
                            // uncrossed count.
                            if (TheInt == 2)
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

        /// <summary>
        /// 判断两根柱子是否相同
        /// </summary>
        /// <param name="Zu1">计算模型柱</param>
        /// <param name="Zu2">标记模型柱</param>
        /// <returns></returns>
        public static bool IfTheSame(MatchCalModelC Zu1, CSimColumn_Rev Zu2, CSimSection_Rev ZuSec)
        {
            // IfBrace is zero on both sides for the column case and nonzero on both sides for the
            // brace case, and a mixed pair is rejected. Distances use only X and Y, because the Z
            // arguments are 0. The section id comes from the separate ZuSec argument, not from
            // Zu2.
            if (Zu1.IfBrace == 0 && Zu2.IfBrace == 0)
            {
                double TheDist1 = CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                // Column case: the section id must be the same, the start points at most 5 apart
                // (inclusive) and ZuAngle within 0.0035. End points are not compared.
                if (Zu1.fsyId == ZuSec.ColumnId && TheDist1 <= 5 && Math.Abs(Zu1.ZuAngle - Zu2.ZuAngle) <= 0.0035)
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
                double TheDist1 = CalDist(Zu1.Stx, Zu1.Sty, 0, Zu2.Stx, Zu2.Sty, 0);
                double TheDist2 = CalDist(Zu1.Endx, Zu1.Endy, 0, Zu2.Endx, Zu2.Endy, 0);

                // Brace case: both the start pair and the end pair must lie within 5, and ZuAngle
                // is not checked. For example, starts 3 apart and ends 5 apart pass, while ends
                // 5.01 apart fail.
                if (Zu1.fsyId == ZuSec.ColumnId && TheDist1 <= 5 && TheDist2 <= 5)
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

        /// <summary>
        /// 判断楼板楼梯是否相同
        /// </summary>
        /// <param name="Plate2"></param>
        /// <param name="Plate1"></param>
        /// <returns></returns>
        public static bool IfTheSame(CSimPlate2_Rev Plate2, CSimPlate_Rev Plate1)
        {
            // Thickness is compared exactly with no tolerance, so any tiny difference rejects the
            // pair. The vertex counts must then be equal.
            if (Plate1.MdlPlateThick == Plate2.Thick)
            {
                if (Plate1.PlatePoint.Count == Plate2.PlatePoint.Count)
                {
                    // Comparing centre points with IfMatch rejects plates that are far apart
                    // before the nested vertex search, which costs count × count IfMatch calls.
                    if (IfMatch(Plate1.GetCenterPt(), Plate2.GetCenterPt()))
                    {
                        // For each Plate1 vertex, Plate2 is scanned for an IfMatch partner.
                        // Setting j past the end stops the scan at the first partner, so each
                        // Plate1 vertex adds at most one. Vertex order is ignored, so the same
                        // outline listed from another starting corner still matches.
                        int TheInt = 0;
                        for (int i = 0; i < Plate1.PlatePoint.Count; i++)
                        {
                            for (int j = 0; j < Plate2.PlatePoint.Count; j++)
                            {
                                if (IfMatch(Plate1.PlatePoint[i], Plate2.PlatePoint[j]))
                                {
                                    TheInt += 1;
                                    j = Plate2.PlatePoint.Count + 2;
                                }
                            }
                        }
                        // Every Plate1 vertex must have found a partner. Because the counts were
                        // checked equal above, this also equals Plate2's count.
                        if (Plate1.PlatePoint.Count == TheInt)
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
        /// 判断一根梁是否与另一根梁相同
        /// </summary>
        /// <param name="Beam1"></param>
        /// <param name="Beam2"></param>
        /// <returns></returns>
        public static bool IfTheSame(CSimBeam_Rev Beam1, CSimBeam_Rev Beam2)
        {
            // Start, end and arc point must each match by IfMatch, and start is compared only with
            // start, so a beam stored in reverse does not match.
            if (IfMatch(Beam1.StPt, Beam2.StPt) && IfMatch(Beam1.EndPt, Beam2.EndPt) && IfMatch(Beam1.PtOnArc, Beam2.PtOnArc))
            {
                // The section fields B, H, U, T, D, F, H1 and H2 must be exactly equal, with no
                // tolerance.
                if(Beam1.B == Beam2.B && Beam1.H == Beam2.H && Beam1.U == Beam2.U && Beam1.T == Beam2.T && Beam1.D == Beam2.D &&
                    Beam1.F == Beam2.F && Beam1.H1 == Beam2.H1 && Beam1.H2 == Beam2.H2)
                {
                    // The level offsets and the section rotation may differ by less than 0.01, but
                    // ZAlign must be equal.
                    if(IsNumAlmostEqual(Beam1.StLevOffset, Beam2.StLevOffset, 0.01) && IsNumAlmostEqual(Beam1.EndLevOffset,Beam2.EndLevOffset, 0.01) 
                        && IsNumAlmostEqual(Beam1.SecRotate, Beam2.SecRotate, 0.01) && Beam1.ZAlign == Beam2.ZAlign)
                    {
                        // h1, h2, L, L1 and L2 must be exactly equal, while AL, AR, AC, AH and AV
                        // may each differ by less than 0.01. Every group must pass before the
                        // method returns true, and any miss falls through to false.
                        if (Beam1.h1 == Beam2.h1 && Beam1.h2 == Beam2.h2 && Beam1.L == Beam2.L && Beam1.L1 == Beam2.L1 && Beam1.L2 == Beam2.L2 &&
                            IsNumAlmostEqual(Beam1.AL, Beam2.AL, 0.01) && IsNumAlmostEqual(Beam1.AR, Beam2.AR, 0.01) && IsNumAlmostEqual(Beam1.AC, Beam2.AC, 0.01)
                            && IsNumAlmostEqual(Beam1.AH, Beam2.AH, 0.01) && IsNumAlmostEqual(Beam1.AV, Beam2.AV, 0.01))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 判断一跨梁是否与另一跨梁相同
        /// </summary>
        /// <param name="BeamSpan1"></param>
        /// <param name="BeamSpan2"></param>
        /// <returns></returns>
        public static bool IfTheSame(CSimBeamSpan_Rev BeamSpan1, CSimBeamSpan_Rev BeamSpan2)
        {
            // TheRes stays false unless a branch sets it. A single-section span never matches a
            // multi-section span, and a straight span never matches an arc span.
            bool TheRes = false;
            if (!BeamSpan1.ifMultSec && !BeamSpan2.ifMultSec)
            {
                if (!BeamSpan1.IsCyclic && !BeamSpan2.IsCyclic)
                {
                    if (CalDist(BeamSpan1.StPt, BeamSpan2.StPt, false) < 10 && CalDist(BeamSpan1.EndPt, BeamSpan2.EndPt, false) < 10)
                    {
                        TheRes = true;
                    }
                    else if (IfParallel(BeamSpan1.GetLine(), BeamSpan2.GetLine(), 1) && CalDist(BeamSpan1.GetLine(), BeamSpan2.GetLine(), 0.001) < 200)
                    {
                        if (CalDist(BeamSpan1.StPt, BeamSpan2.StPt, false) < BeamSpan1.B && CalDist(BeamSpan1.EndPt, BeamSpan2.EndPt, false) < BeamSpan1.B)
                        {
                            TheRes = true;
                        }
                    }
                }
                else if (BeamSpan1.IsCyclic && BeamSpan2.IsCyclic)
                {
                    // Arc spans need start, end and arc point each within 10, and they have no
                    // wider fallback.
                    if (CalDist(BeamSpan1.StPt, BeamSpan2.StPt, false) < 10 && CalDist(BeamSpan1.EndPt, BeamSpan2.EndPt, false) < 10 && CalDist(BeamSpan1.PtOnArc, BeamSpan2.PtOnArc, false) < 10)
                    {
                        TheRes = true;
                    }
                }
            }
            else if (BeamSpan1.ifMultSec && BeamSpan2.ifMultSec)
            {
                // Multi-section spans need equal element counts and span ends within 10. Elements
                // are then paired by index, so beamEles must be in the same order on both sides.
                if (BeamSpan1.beamEles.Count == BeamSpan2.beamEles.Count)
                {
                    if (CalDist(BeamSpan1.GetPt(true), BeamSpan2.GetPt(true)) < 10 && CalDist(BeamSpan1.GetPt(false), BeamSpan2.GetPt(false)) < 10)
                    {
                        int TheNum = 0;
                        for (int j = 0; j < BeamSpan1.beamEles.Count; j++)
                        {
                            // A pair counts only when both elements are arcs or both are straight
                            // and their midpoints lie within 10. A pair with different IsCyclic is
                            // skipped, which leaves TheNum short. A far midpoint sets j to 1000 to
                            // leave the loop early; this does not change the result, since TheNum
                            // can then no longer reach the count.
                            if (BeamSpan1.beamEles[j].IsCyclic == BeamSpan2.beamEles[j].IsCyclic)
                            {
                                if (CalDist(BeamSpan1.beamEles[j].GetMidPt(), BeamSpan2.beamEles[j].GetMidPt()) < 10)
                                {
                                    TheNum++;
                                }
                                else
                                {
                                    j = 1000;
                                }
                            }
                        }
                        if (TheNum == BeamSpan1.beamEles.Count)
                        {
                            TheRes = true;
                        }
                    }
                }
            }
            
            return TheRes;
        }
        /// <summary>
        /// 判断两个墙分段是否相同
        /// </summary>
        /// <param name="Wall1"></param>
        /// <param name="Wall2"></param>
        /// <returns></returns>
        public static bool IfTheSame(CSimWall_Rev Wall1, CSimWall_Rev Wall2)
        {
            bool TheRes = false;
            // Both walls must be straight (|HArc| < 0.1) or both arced, and a mixed pair stays
            // false. Both cases compare GetLine: widths within 0.1, lines parallel within 0.1,
            // lengths within 10 and midpoints within 10. Length and midpoint do not depend on
            // which end is stored first.
            if (Math.Abs(Wall1.HArc) < 0.1 && Math.Abs(Wall2.HArc) < 0.1)
            {
                if (IsNumAlmostEqual(Wall1.B, Wall2.B, 0.1))
                {
                    if (IfParallel(Wall1.GetLine(), Wall2.GetLine(), 0.1))
                    {
                        if (IsNumAlmostEqual(Wall1.GetLine().GetLineLong(), Wall2.GetLine().GetLineLong(), 10) && CalDist(Wall1.GetLine().GetMidPt(), Wall2.GetLine().GetMidPt()) < 10)
                        {
                            TheRes = true;
                        }
                    }
                }
            }
            else if (Math.Abs(Wall1.HArc) >= 0.1 && Math.Abs(Wall2.HArc) >= 0.1)
            {
                // Arced walls must also have HArc within 1, so two arcs with the same chord but
                // different rise do not match.
                if (IsNumAlmostEqual(Wall1.B, Wall2.B, 0.1) && IsNumAlmostEqual(Wall1.HArc, Wall2.HArc, 1))
                {
                    if (IfParallel(Wall1.GetLine(), Wall2.GetLine(), 0.1))
                    {
                        if (IsNumAlmostEqual(Wall1.GetLine().GetLineLong(), Wall2.GetLine().GetLineLong(), 10) && CalDist(Wall1.GetLine().GetMidPt(), Wall2.GetLine().GetMidPt()) < 10)
                        {
                            TheRes = true;
                        }
                    }
                }
            }

            return TheRes;
        }
        /// <summary>
        /// 判断两个墙分段是否相同
        /// </summary>
        /// <param name="Wall1"></param>
        /// <param name="Wall2"></param>
        /// <returns></returns>
        public static bool IfTheSame(CSimWall_Rev Wall1, CMySimpWall Wall2)
        {
            bool TheRes = false;
            // The same rules as for two CSimWall_Rev walls apply here, with a CMySimpWall as the
            // second wall; its GetLine and HArc take the place of the second segment's.
            if (Math.Abs(Wall1.HArc) < 0.1 && Math.Abs(Wall2.HArc) < 0.1)
            {
                if (IsNumAlmostEqual(Wall1.B, Wall2.B, 0.1))
                {
                    if (IfParallel(Wall1.GetLine(), Wall2.GetLine(), 0.1))
                    {
                        if (IsNumAlmostEqual(Wall1.GetLine().GetLineLong(), Wall2.GetLine().GetLineLong(), 10) && CalDist(Wall1.GetLine().GetMidPt(), Wall2.GetLine().GetMidPt()) < 10)
                        {
                            TheRes = true;
                        }
                    }
                }
            }
            else if (Math.Abs(Wall1.HArc) >= 0.1 && Math.Abs(Wall2.HArc) >= 0.1)
            {
                if (IsNumAlmostEqual(Wall1.B, Wall2.B, 0.1) && IsNumAlmostEqual(Wall1.HArc, Wall2.HArc, 1))
                {
                    if (IfParallel(Wall1.GetLine(), Wall2.GetLine(), 0.1))
                    {
                        if (IsNumAlmostEqual(Wall1.GetLine().GetLineLong(), Wall2.GetLine().GetLineLong(), 10) && CalDist(Wall1.GetLine().GetMidPt(), Wall2.GetLine().GetMidPt()) < 10)
                        {
                            TheRes = true;
                        }
                    }
                }
            }

            return TheRes;
        }
        /// <summary>
        /// 判断新建的族是否与原来的族相同
        /// </summary>
        /// <param name="Cat1"></param>
        /// <param name="Cat2"></param>
        /// <returns></returns>
        public static bool IfTheSame(CSimEleCategory_Rev Cat1, CSimEleCategory_Rev Cat2)
        {
            // All twelve listed fields must be equal, compared exactly with no tolerance. Any
            // difference, including in FamilyName, means the two are treated as different.
            if (Cat1.FamilyName == Cat2.FamilyName && Cat1.B == Cat2.B && Cat1.H == Cat2.H && Cat1.U == Cat2.U && Cat1.T == Cat2.T && Cat1.D == Cat2.D &&
                Cat1.F == Cat2.F && Cat1.B1 == Cat2.B1 && Cat1.H1 == Cat2.H1 && Cat1.H2 == Cat2.H2 && Cat1.Tf == Cat2.Tf && Cat1.Tw == Cat2.Tw)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Non-standard sections match when Type and B, H, T, H1 and H2 are all equal, with no
        /// tolerance.
        /// </summary>
        public static bool IfTheSame(CSimNotStanSec_Rev Sec1, CSimNotStanSec_Rev Sec2)
        {
            if (Sec1.Type == Sec2.Type && Sec1.B == Sec2.B && Sec1.H == Sec2.H 
                && Sec1.T == Sec2.T && Sec1.H1 == Sec2.H1 && Sec1.H2 == Sec2.H2)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Seat sets match when they have the same size and every seat in each set has an equal
        /// partner in the other, tested with IfTheSame on seat info. Seat order is ignored.
        /// </summary>
        public static bool IfTheSame(CSimDetailSeat_Rev DetailSeat1, CSimDetailSeat_Rev DetailSeat2)
        {
            if (DetailSeat1.Seats.Count == DetailSeat2.Seats.Count)
            {
                // Two scans are needed because one direction alone can pass. For example, {a, a}
                // against {a, b} scores 2 in the first scan, but only 1 in the second because b
                // has no partner, so the pair is rejected.
                int TheInt = 0,TheInt2= 0;
                for(int i = 0; i < DetailSeat1.Seats.Count; i++)
                {
                    for(int j = 0; j < DetailSeat2.Seats.Count; j++)
                    {
                        if (IfTheSame(DetailSeat1.Seats[i], DetailSeat2.Seats[j]))
                        {
                            TheInt++;
                            j = DetailSeat2.Seats.Count + 2;
                        }
                    }
                }
                for (int i = 0; i < DetailSeat2.Seats.Count; i++)
                {
                    for (int j = 0; j < DetailSeat1.Seats.Count; j++)
                    {
                        if (IfTheSame(DetailSeat2.Seats[i], DetailSeat1.Seats[j]))
                        {
                            TheInt2++;
                            j = DetailSeat1.Seats.Count + 2;
                        }
                    }
                }
                if (TheInt == DetailSeat1.Seats.Count && TheInt2 == DetailSeat2.Seats.Count)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// All six seat fields must be exactly equal, with no tolerance.
        /// </summary>
        public static bool IfTheSame(CSimSeatInfo_Rev Seat1, CSimSeatInfo_Rev Seat2)
        {
            if(Seat1.Type == Seat2.Type && Seat1.Dist == Seat2.Dist && Seat1.LevOffset == Seat2.LevOffset 
                && Seat1.Thick == Seat2.Thick && Seat1.B == Seat2.B && Seat1.H == Seat2.H)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断新建的族是否与原来的族相同
        /// </summary>
        /// <param name="wallMemType1"></param>
        /// <param name="wallMemType2"></param>
        /// <returns></returns>
        public static bool IfTheSame(CSimWallMemberType_Rev wallMemType1, CSimWallMemberType_Rev wallMemType2)
        {
            //先判断类型名称是否相同
            bool TheRes = false;
            // The names must be equal or differ only by the "(镜像)" suffix on one side. The shape
            // is then read from wallMemType1's name, and each shape has its own field comparison,
            // some of which also accept a mirrored field layout. A name that fits none of the
            // listed shapes leaves TheRes false.
            if (wallMemType1.TypeName == wallMemType2.TypeName || wallMemType1.TypeName == wallMemType2.TypeName + "(镜像)" || wallMemType1.TypeName + "(镜像)" == wallMemType2.TypeName)
            {
                //1、L字形_平面
                if (wallMemType1.TypeName.Contains("L字形_平面"))
                {
                    // L shape: a direct match, or the layout with B1/B2 swapped against H1/H2,
                    // together with ifLink_D/ifLink_R and IfZu1/IfZu2.
                    if(wallMemType1.B1 == wallMemType2.B1 && wallMemType1.B2 == wallMemType2.B2 
                        && wallMemType1.H1 == wallMemType2.H1 && wallMemType1.H2 == wallMemType2.H2
                        && wallMemType1.ifLink_D == wallMemType2.ifLink_D && wallMemType1.ifLink_R == wallMemType2.ifLink_R
                        && wallMemType1.IfZu1 == wallMemType2.IfZu1 && wallMemType1.IfZu2 == wallMemType2.IfZu2)
                    {
                        TheRes = true;
                    }
                    else if (wallMemType1.B1 == wallMemType2.H1 && wallMemType1.B2 == wallMemType2.H2
                        && wallMemType1.H1 == wallMemType2.B1 && wallMemType1.H2 == wallMemType2.B2
                        && wallMemType1.ifLink_D == wallMemType2.ifLink_R && wallMemType1.ifLink_R == wallMemType2.ifLink_D
                        && wallMemType1.IfZu1 == wallMemType2.IfZu2 && wallMemType1.IfZu2 == wallMemType2.IfZu1)
                    {
                        TheRes = true;
                    }
                }
                //2、T字形_平面,注意左右互换
                else if (wallMemType1.TypeName.Contains("T字形_平面"))
                {
                    // T shape: a direct match, or H1 and H3 swapped together with ifLink_L and
                    // ifLink_R. In both layouts B1, B2, H2, ifLink_D and IfZu1 must agree. The
                    // second if only ever sets TheRes to true, so either layout is enough.
                    if (wallMemType1.B1 == wallMemType2.B1 && wallMemType1.B2 == wallMemType2.B2
                        && wallMemType1.H1 == wallMemType2.H1 && wallMemType1.H2 == wallMemType2.H2 && wallMemType1.H3 == wallMemType2.H3
                        && wallMemType1.ifLink_L == wallMemType2.ifLink_L && wallMemType1.ifLink_R == wallMemType2.ifLink_R 
                        && wallMemType1.ifLink_D == wallMemType2.ifLink_D && wallMemType1.IfZu1 == wallMemType2.IfZu1)
                    {
                        TheRes = true;
                    }
                    if (wallMemType1.B1 == wallMemType2.B1 && wallMemType1.B2 == wallMemType2.B2
                            && wallMemType1.H1 == wallMemType2.H3 && wallMemType1.H2 == wallMemType2.H2 && wallMemType1.H3 == wallMemType2.H1
                            && wallMemType1.ifLink_L == wallMemType2.ifLink_R && wallMemType1.ifLink_R == wallMemType2.ifLink_L
                            && wallMemType1.ifLink_D == wallMemType2.ifLink_D && wallMemType1.IfZu1 == wallMemType2.IfZu1)
                    {
                        TheRes = true;
                    }
                }
                //3、Z字形_平面,左右可互换
                else if (wallMemType1.TypeName.Contains("Z字形_平面"))
                {
                    // Only the direct field order is accepted: B1 to B3, H1 to H3 and both the
                    // left and right links must all be equal.
                    if (wallMemType1.B1 == wallMemType2.B1 && wallMemType1.B2 == wallMemType2.B2 && wallMemType1.B3 == wallMemType2.B3
                        && wallMemType1.H1 == wallMemType2.H1 && wallMemType1.H2 == wallMemType2.H2 && wallMemType1.H3 == wallMemType2.H3
                        && wallMemType1.ifLink_L == wallMemType2.ifLink_L && wallMemType1.ifLink_R == wallMemType2.ifLink_R)
                    {
                        TheRes = true;
                    }                   
                }
                //4、类F字形_平面
                else if (wallMemType1.TypeName.Contains("类F字形_平面"))
                {
                    // 类F must be tested before F below, because every name containing 类F字形_平面 also
                    // contains F字形_平面. Reversing the two branches would send these types to the F
                    // comparison.
                    if (wallMemType1.B1 == wallMemType2.B1 && wallMemType1.B2 == wallMemType2.B2 && wallMemType1.B3 == wallMemType2.B3
                        && wallMemType1.H1 == wallMemType2.H1 && wallMemType1.H2 == wallMemType2.H2 && wallMemType1.H3 == wallMemType2.H3 && wallMemType1.H4 == wallMemType2.H4
                        && wallMemType1.ifLink_L == wallMemType2.ifLink_L && wallMemType1.ifLink_MU == wallMemType2.ifLink_MU && wallMemType1.ifLink_MD == wallMemType2.ifLink_MD)
                    {
                        TheRes = true;
                    }
                }
                //5、F字形_平面
                else if (wallMemType1.TypeName.Contains("F字形_平面"))
                {
                    // Plain F compares the same sizes as 类F, but uses ifLink_MD and ifLink_RD
                    // instead of ifLink_MU.
                    if (wallMemType1.B1 == wallMemType2.B1 && wallMemType1.B2 == wallMemType2.B2 && wallMemType1.B3 == wallMemType2.B3
                        && wallMemType1.H1 == wallMemType2.H1 && wallMemType1.H2 == wallMemType2.H2 && wallMemType1.H3 == wallMemType2.H3 && wallMemType1.H4 == wallMemType2.H4
                        && wallMemType1.ifLink_L == wallMemType2.ifLink_L && wallMemType1.ifLink_MD == wallMemType2.ifLink_MD
                        && wallMemType1.ifLink_RD == wallMemType2.ifLink_RD)
                    {
                        TheRes = true;
                    }
                }
                //6、十字形_平面
                else if(wallMemType1.TypeName.Contains("十字形_平面"))
                {
                    // The cross shape accepts four layouts: direct, B1/B3 swapped with the up/down
                    // links, H1/H3 swapped with the left/right links, and both swaps together.
                    // Each following if only sets TheRes to true, so any one layout is enough.
                    if (wallMemType1.B1 == wallMemType2.B1 && wallMemType1.B2 == wallMemType2.B2 && wallMemType1.B3 == wallMemType2.B3
                        && wallMemType1.H1 == wallMemType2.H1 && wallMemType1.H2 == wallMemType2.H2 && wallMemType1.H3 == wallMemType2.H3
                        && wallMemType1.ifLink_L == wallMemType2.ifLink_L && wallMemType1.ifLink_R == wallMemType2.ifLink_R 
                        && wallMemType1.ifLink_U == wallMemType2.ifLink_U && wallMemType1.ifLink_D == wallMemType2.ifLink_D)
                    {
                        TheRes = true;
                    }
                    if (wallMemType1.B1 == wallMemType2.B3 && wallMemType1.B2 == wallMemType2.B2 && wallMemType1.B3 == wallMemType2.B1
                        && wallMemType1.H1 == wallMemType2.H1 && wallMemType1.H2 == wallMemType2.H2 && wallMemType1.H3 == wallMemType2.H3
                        && wallMemType1.ifLink_L == wallMemType2.ifLink_L && wallMemType1.ifLink_R == wallMemType2.ifLink_R
                        && wallMemType1.ifLink_U == wallMemType2.ifLink_D && wallMemType1.ifLink_D == wallMemType2.ifLink_U)
                    {
                        TheRes = true;
                    }
                    if (wallMemType1.B1 == wallMemType2.B1 && wallMemType1.B2 == wallMemType2.B2 && wallMemType1.B3 == wallMemType2.B3
                        && wallMemType1.H1 == wallMemType2.H3 && wallMemType1.H2 == wallMemType2.H2 && wallMemType1.H3 == wallMemType2.H1
                        && wallMemType1.ifLink_L == wallMemType2.ifLink_R && wallMemType1.ifLink_R == wallMemType2.ifLink_L
                        && wallMemType1.ifLink_U == wallMemType2.ifLink_U && wallMemType1.ifLink_D == wallMemType2.ifLink_D)
                    {
                        TheRes = true;
                    }
                    if (wallMemType1.B1 == wallMemType2.B3 && wallMemType1.B2 == wallMemType2.B2 && wallMemType1.B3 == wallMemType2.B1
                        && wallMemType1.H1 == wallMemType2.H3 && wallMemType1.H2 == wallMemType2.H2 && wallMemType1.H3 == wallMemType2.H1
                        && wallMemType1.ifLink_L == wallMemType2.ifLink_R && wallMemType1.ifLink_R == wallMemType2.ifLink_L
                        && wallMemType1.ifLink_U == wallMemType2.ifLink_D && wallMemType1.ifLink_D == wallMemType2.ifLink_U)
                    {
                        TheRes = true;
                    }
                }

                //7、T字形+端柱_平面
                else if (wallMemType1.TypeName.Contains("T字形+端柱_平面"))
                {
                    // T with end column: a direct match, or H1 to H5 reversed (H1↔H5, H2↔H4, H3
                    // unchanged) together with ifLink_L↔ifLink_R. B1 to B4 and ifLink_D must agree
                    // in both layouts.
                    if (wallMemType1.B1 == wallMemType2.B1 && wallMemType1.B2 == wallMemType2.B2
                        && wallMemType1.B3 == wallMemType2.B3 && wallMemType1.B4 == wallMemType2.B4
                        && wallMemType1.H1 == wallMemType2.H1 && wallMemType1.H2 == wallMemType2.H2
                        && wallMemType1.H3 == wallMemType2.H3 && wallMemType1.H4 == wallMemType2.H4
                        && wallMemType1.H5 == wallMemType2.H5 && wallMemType1.ifLink_L == wallMemType2.ifLink_L
                        && wallMemType1.ifLink_R == wallMemType2.ifLink_R && wallMemType1.ifLink_D == wallMemType2.ifLink_D)
                    {
                        TheRes = true;
                    }
                    if (wallMemType1.B1 == wallMemType2.B1 && wallMemType1.B2 == wallMemType2.B2
                        && wallMemType1.B3 == wallMemType2.B3 && wallMemType1.B4 == wallMemType2.B4
                        && wallMemType1.H1 == wallMemType2.H5 && wallMemType1.H2 == wallMemType2.H4
                        && wallMemType1.H3 == wallMemType2.H3 && wallMemType1.H4 == wallMemType2.H2 
                        && wallMemType1.H5 == wallMemType2.H1 && wallMemType1.ifLink_L == wallMemType2.ifLink_R
                        && wallMemType1.ifLink_R == wallMemType2.ifLink_L && wallMemType1.ifLink_D == wallMemType2.ifLink_D)
                    {
                        TheRes = true;
                    }
                }
                //8、一字形_平面
                else if (wallMemType1.TypeName.Contains("一字形_平面"))
                {
                    // The straight member compares only B, H and ifLink_L.
                    if (wallMemType1.B == wallMemType2.B && wallMemType1.H == wallMemType2.H && wallMemType1.ifLink_L == wallMemType2.ifLink_L)
                    {
                        TheRes = true;
                    }
                }

            }
            else
            {
                TheRes = false;
            }

            return TheRes;
        }
        #endregion

        /// <summary>
        /// 判断两个墙分段是否可以相互映射
        /// </summary>
        /// <param name="Wall1"></param>
        /// <param name="Wall2"></param>
        /// <returns></returns>
        public static bool IfCanMapp(CSimWall_Rev Wall1, CSimWall_Rev Wall2)
        {
            // TheInt2 counts the tests run and TheInt1 the tests passed. With a single test, the
            // result is just whether the two midpoints lie within twice the smaller width plus 80.
            // For example, widths 200 and 250 give a limit of 480.
            int TheInt1 = 0;
            int TheInt2 = 0;
            //1、测试轴线的距离
            {
                // The midpoints are averaged from the raw end coordinates, so an arced wall is
                // measured at the midpoint of its chord.
                CMyPoint Pt1 = new CMyPoint();
                CMyPoint Pt2 = new CMyPoint();
                Pt1.x = (Wall1.Stx + Wall1.Endx) / 2;
                Pt1.y = (Wall1.Sty + Wall1.Endy) / 2;
                Pt2.x = (Wall2.Stx + Wall2.Endx) / 2;
                Pt2.y = (Wall2.Sty + Wall2.Endy) / 2;
                double TheDist = CalDist(Pt1, Pt2);
                if (TheDist <= Math.Min(Wall1.B, Wall2.B) * 2 + 80)
                {
                    TheInt1++;
                }
                TheInt2++;
            }

            if (TheInt1 == TheInt2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 判断两个墙分段是否可以相互映射
        /// </summary>
        /// <param name="Wall1"></param>
        /// <param name="Wall2"></param>
        /// <returns></returns>
        public static bool IfCanMapp(CSimWall_Rev Wall1, CSimWall_Rev Wall2, bool bl)
        {
            // Line1 and Line2 must differ in angle by less than 15, and nearly opposite directions
            // also count as similar. For example, angles 5 and 172 differ by 167, and 180 − 167 =
            // 13 < 15.
            bool res = false;
            double Thredeg = 15;
            double Thremm = 600;
            CMyLine Line1 = Wall1.GetLine();
            CMyLine Line2 = Wall2.GetLine();
            double deg1 = GetAng(Line1);
            double deg2 = GetAng(Line2);
            //1、是否角度相似
            if (Math.Abs(deg1 - deg2) < Thredeg || 180 - Math.Abs(deg1 - deg2) < Thredeg)
            {
                //2、是否重合
                if (CalDist(Line2, Line1.GetMidPt(), 0.001) < Thremm)
                {
                    // The Calfoot point of that midpoint must also pass IfOnLine on Line2 with
                    // tolerance 1.
                    CMyPoint FootPt = Calfoot(Line2, Line1.GetMidPt(), 0.001);
                    if (IfOnLine(Line2, FootPt, 1))
                    {
                        res = true;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Snaps an angle to a multiple of 5 when it lies within 0.5 of one, and otherwise returns
        /// it unchanged. For example, 44.7 gives N1 = 8 and N2 = 9; 44.7 − 40 = 4.7 fails but 45 −
        /// 44.7 = 0.3 passes, so 45 is returned, while 42 stays 42. Floor and Ceiling also handle
        /// negative angles: −44.7 gives N1 = −9 and returns −45.
        /// </summary>
        public static double GetStanMod(double TheAng)
        {
            int LeastAng = 5;
            double TheDeg = 0.5;
            
            int N1 = Convert.ToInt32(Math.Floor(TheAng / LeastAng));
            int N2 = Convert.ToInt32(Math.Ceiling(TheAng / LeastAng));
            
            if (Math.Abs(TheAng - N1 * LeastAng) < TheDeg)
            {
                return N1 * LeastAng;
            }
            else if (Math.Abs(N2 * LeastAng - TheAng) < TheDeg)
            {
                return N2 * LeastAng;
            }
            else
            {
                return TheAng;
            }
        }
        /// <summary>
        /// This removes one item from a comma-separated list. The first pattern that is found
        /// decides, and only whole items match, so removing "1" from "11,2" leaves "11,2".
        /// </summary>
        public static string StringDe(string SouStr, string Str)
        {
            string DeStr = null;
            // StartsWith and EndsWith use ordinal rules, and Contains is ordinal by default. If
            // SouStr is exactly Str with no comma, no pattern matches and it is returned
            // unchanged.
            if (SouStr.StartsWith(Str + ",", StringComparison.Ordinal))
            {
                DeStr = SouStr.Substring(Str.Length + 1);
                return DeStr;
            }
            else if (SouStr.Contains("," + Str + ","))
            {
                // Replace removes every non-overlapping middle occurrence, so "a,1,c,1,d" becomes
                // "a,c,d". In contrast, "a,1,1,b" becomes "a,1,b", because the two adjacent items
                // share a comma.
                DeStr = SouStr.Replace("," + Str + ",", ",");
                return DeStr;
            }
            else if (SouStr.EndsWith("," + Str, StringComparison.Ordinal))
            {
                // Cutting Str.Length + 1 characters from the end removes the last item together
                // with its leading comma.
                DeStr = SouStr.Substring(0, SouStr.Length - Str.Length - 1);
                return DeStr;
            }
            else
            {
                return SouStr;
            }
        }
        /// <summary>
        /// The comparison is strict: a difference equal to degree counts as not equal, so
        /// IsNumAlmostEqual(5, 15, 10) is false.
        /// </summary>
        public static bool IsNumAlmostEqual(double num0, double num1, double degree)
        {
            if (Math.Abs(num0 - num1) < degree)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 求某方向的垂直方向
        /// </summary>
        /// <param name="orgindir"></param>
        /// <returns></returns>
        public static XYZ GetVerticalDir(XYZ orgindir)
        {
            // Returns the in-plane direction turned 90 degrees counterclockwise, (−Y, X, 0),
            // normalised, with Z dropped. The first two branches give the same direction but drop
            // a component within 0.01 of zero. For example, (0.005, 1, 0) becomes exactly (−1, 0,
            // 0) rather than slightly tilted.
            if (IsNumAlmostEqual(orgindir.X, 0, 0.01))
            {
                return new XYZ(-orgindir.Y, 0, 0).Normalize();
            }
            else if (IsNumAlmostEqual(orgindir.Y, 0, 0.01))
            {
                return new XYZ(0, orgindir.X, 0).Normalize();
            }
            else
            {
                XYZ dir = null;
                dir = new XYZ(orgindir.X, orgindir.Y, orgindir.Z);

                return new XYZ(-dir.Y, dir.X, 0).Normalize();
            }
        }

        /// <summary>
        /// 画线
        /// </summary>
        /// <param name="StPt"></param>
        /// <param name="Dir"></param>
        /// <returns></returns>
        public static CMyLine GetTheLine(XYZ StPt, XYZ Dir)
        {
            // The line runs from StPt's X and Y to StPt + Dir, so Dir's length sets the line
            // length and Z is discarded. Adding the zero vector leaves StPt unchanged.
            CMyLine Line = new CMyLine();
            Line.Stx = (new XYZ(0, 0, 0) + StPt).X;
            Line.Sty = (new XYZ(0, 0, 0) + StPt).Y;
            Line.Endx = (Dir + StPt).X;
            Line.Endy = (Dir + StPt).Y;
            return Line;
        }
        /// <summary>
        /// 根据角度画线函数
        /// </summary>
        /// <param name="StPt"></param>
        /// <param name="Ang"></param>
        /// <returns></returns>
        public static CMyLine GetTheLine(CMyPoint StPt, double Ang)
        {
            CMyLine Line = new CMyLine();
            Line.Stx = StPt.x;
            Line.Sty = StPt.y;
            // Ang is in degrees, and exactly 90 is handled separately because its tangent would be
            // huge, giving a vertical line of length 100. Otherwise the end lies 100 further along
            // X and 100·tan(Ang) up, so 45 gives (x+100, y+100). For angles between 90 and 270 the
            // end still lies at x+100, on the same line but pointing the other way: 135 gives
            // (x+100, y−100).
            if (Ang == 90)
            {
                Line.Endx = StPt.x;
                Line.Endy = StPt.y + 100;
            }
            else
            {
                double K = Math.Tan(Math.PI * Ang / 180);
                Line.Endx = StPt.x + 100;
                Line.Endy = 100 * K + StPt.y;
            }
            return Line;
        }

        /// <summary>
        /// 镜像另一个点,画线
        /// </summary>
        /// <param name="Line"></param>
        /// <param name="Pt"></param>
        /// <returns></returns>
        public static CMyLine GetTheLine(CMyLine Line, CMyPoint Pt)
        {
            // The returned line runs from Pt's Calfoot point on Line to the reflection of that
            // point through Pt, so Pt is its midpoint. For example, a foot at (0,0) and Pt at
            // (3,4) give MirPt (6,8).
            CMyPoint FootPt;
            FootPt = Calfoot(Line, Pt, 0.001);
            CMyPoint MirPt = new CMyPoint(2 * Pt.x - FootPt.x, 2 * Pt.y - FootPt.y, 0);
            return new CMyLine(FootPt, MirPt);
        }

        /// <summary>
        /// 绕此点，以另一点为方向，画线
        /// </summary>
        /// <param name="Line"></param>
        /// <param name="otherPt"></param>
        /// <param name="bl"></param>
        /// <returns></returns>
        public static CMyLine GetTheLine(CMyLine Line, CMyPoint otherPt, bool bl)
        {
            // Builds a line from the end of Line that bl selects through GetPoint, turned 90
            // degrees from Line's angle, and then ends it at otherPt's Calfoot point on that new
            // line.
            CMyLine newLine = new CMyLine();
            CMyPoint TheBasePt = new CMyPoint();
            TheBasePt = Line.GetPoint(bl);
            double Ang = GetAng(Line);
            // With angles from GetAng between 0 and 180 the result stays in that range: 30 becomes
            // 120, 150 becomes 60, and 90 becomes 180, whose tangent is near 0, so the new line is
            // horizontal.
            if (Ang <= 90)
            {
                Ang += 90;
            }
            else
            {
                Ang -= 90;
            }

            // A new angle of exactly 90, which comes from Line at 0 or 180, is drawn as a vertical
            // line. The 1000 length only fixes the direction, because the end point is replaced
            // below.
            if (Ang == 90)
            {
                newLine.Stx = TheBasePt.x;
                newLine.Sty = TheBasePt.y;
                newLine.Endx = TheBasePt.x;
                newLine.Endy = TheBasePt.y + 1000;
            }
            else
            {
                newLine.Stx = TheBasePt.x;
                newLine.Sty = TheBasePt.y;
                double K = Math.Tan(Ang * Math.PI / 180);
                newLine.Endx = TheBasePt.x + 1000;
                newLine.Endy = K * (newLine.Endx - TheBasePt.x) + TheBasePt.y;
            }

            // The end moves to otherPt's Calfoot point on the new line, so the result's length
            // follows otherPt rather than the 1000 used above.
            CMyPoint FootPt;
            FootPt = Calfoot(newLine, otherPt, 0.001);
            newLine.Endx = FootPt.x;
            newLine.Endy = FootPt.y;

            return newLine;
        }
    }
}
