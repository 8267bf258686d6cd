/*
 * Trims the beam spans on floor 1 back to the faces of whatever supports each end, then tests
 * whether a span meets another beam nearly in line at a shared supporting beam or wall.
 * GetBeamSpanCutLine walks every flagged span, finds a start point and an end point by crossing
 * the span line with the supporting column, shear wall, linked wall or beam, and writes them
 * either into the span's CutLine or over the span's own endpoints. When no support point is found,
 * the span's current endpoint is copied into CutLine instead. The two CheckBeamSpanLink methods
 * share one test and differ only in where the candidate beams come from: the supporting beam's
 * LinkBeamList or the wall's BeamList.
 */
using MyClass;
using System;

namespace MyProjectInfo
{
    /// <summary>
    /// 工程的整体信息
    /// </summary>
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// ifCutLine chooses the target: true writes trimmed points into CutLine, false moves the
        /// span's own Stx/Sty/Endx/Endy. When no support point is found, CutLine is filled from the
        /// span's current endpoints in both modes.
        /// </summary>
        public void GetBeamSpanCutLine(bool ifCutLine)
        {
            // Spans are indexed from 1 up to BeamSpanNum_Rev inclusive, so slot 0 of BeamSpan_Rev
            // is never touched here.
            for (int i = 1; i <= Floor_Rev[1].BeamSpanNum_Rev; i++)
            {
                // Only spans with IfCorPj set and IfPj equal to 0 are trimmed; all others keep
                // their geometry and CutLine unchanged.
                if (Floor_Rev[1].BeamSpan_Rev[i].IfCorPj == true && Floor_Rev[1].BeamSpan_Rev[i].IfPj == 0)
                {
                    // curLine is the span's own line; every support crossing below is measured
                    // against it, or against a line derived from it for arcs.
                    CMyLine curLine = Floor_Rev[1].BeamSpan_Rev[i].GetLine();
                    // curPt stays null when no support branch applies or a branch finds nothing,
                    // which leads to the fallback copy further down.
                    CMyPoint curPt = null;
                    // Supports are tried in a fixed priority: column, then shear wall, then linked
                    // wall, then beam. Only the first one with a positive index is used, even if
                    // the span records several.
                    if (Floor_Rev[1].BeamSpan_Rev[i].StZuNum > 0)
                    {
                        if (Floor_Rev[1].Column_Rev[Floor_Rev[1].BeamSpan_Rev[i].StZuNum].IfCircle == false)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[i].IsCyclic == false)
                            {
                                // For a straight span, the rectangular column outline is crossed
                                // directly with the span line.
                                curPt = MyMath.MathCal.GetCross(Floor_Rev[1].Column_Rev[Floor_Rev[1].BeamSpan_Rev[i].StZuNum].ColumnRec, curLine);
                            }
                            else
                            {
                                // For an arc span, the chord cannot be used against the column, so
                                // the arc center is found from the start, end and on-arc points.
                                CMyPoint probPt = MyMath.MathCal.GetArcCenter(Floor_Rev[1].BeamSpan_Rev[i].StPt, Floor_Rev[1].BeamSpan_Rev[i].EndPt, Floor_Rev[1].BeamSpan_Rev[i].PtOnArc);
                                // A line from the start point to the arc center is passed with the
                                // end point to GetTheLine. Its result replaces the chord when
                                // crossing the column at the start.
                                CMyLine calLine = MyMath.MathCal.GetTheLine(new CMyLine(curLine.GetPoint(true), probPt), curLine.GetPoint(false), true);
                                curPt = MyMath.MathCal.GetCross(Floor_Rev[1].Column_Rev[Floor_Rev[1].BeamSpan_Rev[i].StZuNum].ColumnRec, calLine);
                            }
                        }
                        else
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[i].IsCyclic == false)
                            {
                                // The circular-column overload takes a bool. Here it is true for
                                // the start end, and false is passed in the matching end-point
                                // call.
                                curPt = MyMath.MathCal.GetCross(Floor_Rev[1].Column_Rev[Floor_Rev[1].BeamSpan_Rev[i].StZuNum].ColumnCircle, curLine, true);
                            }
                            else
                            {
                                CMyPoint probPt = MyMath.MathCal.GetArcCenter(Floor_Rev[1].BeamSpan_Rev[i].StPt, Floor_Rev[1].BeamSpan_Rev[i].EndPt, Floor_Rev[1].BeamSpan_Rev[i].PtOnArc);
                                CMyLine calLine = MyMath.MathCal.GetTheLine(new CMyLine(curLine.GetPoint(true), probPt), curLine.GetPoint(false), true);
                                curPt = MyMath.MathCal.GetCross(Floor_Rev[1].Column_Rev[Floor_Rev[1].BeamSpan_Rev[i].StZuNum].ColumnCircle, calLine, true);
                            }
                        }
                    }
                    else if (Floor_Rev[1].BeamSpan_Rev[i].StTWallNum > 0)
                    {
                        //剪力墙
                        if (Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[i].StTWallNum].IsCyclic == false)
                        {
                            // Only a non-cyclic shear wall gives a crossing. For a cyclic wall,
                            // curPt stays null and the fallback copy applies.
                            curPt = MyMath.MathCal.GetCross(Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[i].StTWallNum], curLine);
                        }
                    }
                    else if (Floor_Rev[1].BeamSpan_Rev[i].StWallNum > 0 && Floor_Rev[1].BeamSpan_Rev[i].StWallLink == true)
                    {
                        //墙上
                        bool curPl = Floor_Rev[1].BeamSpan_Rev[i].StWallLinkPl;
                        // GetPt(curPl) picks one of the wall's points using the span's stored
                        // StWallLinkPl flag.
                        CMyPoint tmpPt = Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[i].StWallNum].GetPt(curPl);
                        // The foot of the perpendicular from that wall point onto the span line
                        // becomes the candidate start point, using a tolerance of 0.001.
                        curPt = MyMath.MathCal.Calfoot(curLine, tmpPt, 0.001);
                        // A foot more than 1 unit away from the span line segment is rejected, so
                        // a wall point lying beyond the span's extent gives no trim.
                        if (MyMath.MathCal.IfOnLine(curLine, curPt, 1d) == false)
                        {
                            curPt = null;
                        }
                    }   
                    else if (Floor_Rev[1].BeamSpan_Rev[i].StBeamNum > 0)
                    {
                        // The supporting beam's own IsCyclic flag decides the method here, not
                        // this span's flag.
                        if (Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].StBeamNum].IsCyclic == false)
                        {
                            // A multi-section supporting beam with ifBend nonzero is crossed using
                            // the outline of the specific element recorded in StMultNum. Otherwise
                            // its whole BeamSpanRec outline is used.
                            if (Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].StBeamNum].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].StBeamNum].ifBend != 0)
                            {
                                // StMultNum indexes beamEles of the supporting beam and must be
                                // valid for that beam's element list.
                                int multNum = Floor_Rev[1].BeamSpan_Rev[i].StMultNum;
                                curPt = MyMath.MathCal.GetCross(Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].StBeamNum].beamEles[multNum].BeamEleRec, curLine);
                            }
                            else
                            {
                                CMyRectangle calRec = Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].StBeamNum].BeamSpanRec;
                                curPt = MyMath.MathCal.GetCross(calRec, curLine);
                            }
                        }
                        else
                        {
                            // Against a curved supporting beam, the start is moved half that
                            // beam's width B along the span line from the start. For example, B =
                            // 300 places the point 150 in from the start.
                            curPt = MyMath.MathCal.GetPointOnLine(curLine, true, Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].StBeamNum].B / 2);
                        }
                    }
                    // A found point either goes into CutLine or overwrites the span's real start,
                    // so calling with false changes the geometry that later calls read.
                    if (curPt != null)
                    {
                        if (ifCutLine == true)
                        {
                            Floor_Rev[1].BeamSpan_Rev[i].CutLine.Stx = curPt.x;
                            Floor_Rev[1].BeamSpan_Rev[i].CutLine.Sty = curPt.y;
                        }
                        else
                        {
                            Floor_Rev[1].BeamSpan_Rev[i].Stx = curPt.x;
                            Floor_Rev[1].BeamSpan_Rev[i].Sty = curPt.y;
                        }
                    }
                    else
                    {
                        // With no support point, CutLine starts at the span's current start. This
                        // keeps CutLine complete even when ifCutLine is false.
                        Floor_Rev[1].BeamSpan_Rev[i].CutLine.Stx = Floor_Rev[1].BeamSpan_Rev[i].Stx;
                        Floor_Rev[1].BeamSpan_Rev[i].CutLine.Sty = Floor_Rev[1].BeamSpan_Rev[i].Sty;
                    }

                    // The end point follows the same support priority and branches as the start,
                    // using the End* indices and the end side of each helper.
                    CMyPoint endPt = null;
                    if (Floor_Rev[1].BeamSpan_Rev[i].EndZuNum > 0)
                    {
                        if (Floor_Rev[1].Column_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndZuNum].IfCircle == false)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[i].IsCyclic == false)
                            {
                                endPt = MyMath.MathCal.GetCross(Floor_Rev[1].Column_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndZuNum].ColumnRec, curLine);
                            }
                            else
                            {
                                CMyPoint probPt = MyMath.MathCal.GetArcCenter(Floor_Rev[1].BeamSpan_Rev[i].StPt, Floor_Rev[1].BeamSpan_Rev[i].EndPt, Floor_Rev[1].BeamSpan_Rev[i].PtOnArc);
                                // Compared with the start case, the line's two points are swapped:
                                // the line runs from the end point to the arc center, and the
                                // start point is passed as the extra point.
                                CMyLine calLine = MyMath.MathCal.GetTheLine(new CMyLine(curLine.GetPoint(false), probPt), curLine.GetPoint(true), true);
                                endPt = MyMath.MathCal.GetCross(Floor_Rev[1].Column_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndZuNum].ColumnRec, calLine);
                            }
                        }
                        else
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[i].IsCyclic == false)
                            {
                                // false selects the end-side crossing on the circular column,
                                // matching the true used for the start.
                                endPt = MyMath.MathCal.GetCross(Floor_Rev[1].Column_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndZuNum].ColumnCircle, curLine, false);
                            }
                            else
                            {
                                CMyPoint probPt = MyMath.MathCal.GetArcCenter(Floor_Rev[1].BeamSpan_Rev[i].StPt, Floor_Rev[1].BeamSpan_Rev[i].EndPt, Floor_Rev[1].BeamSpan_Rev[i].PtOnArc);
                                CMyLine calLine = MyMath.MathCal.GetTheLine(new CMyLine(curLine.GetPoint(false), probPt), curLine.GetPoint(true), true);
                                endPt = MyMath.MathCal.GetCross(Floor_Rev[1].Column_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndZuNum].ColumnCircle, calLine, false);
                            }
                        }                        
                    }
                    else if (Floor_Rev[1].BeamSpan_Rev[i].EndTWallNum > 0)
                    {
                        // As at the start, a cyclic shear wall gives no end point and the fallback
                        // copy applies.
                        if (Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndTWallNum].IsCyclic == false)
                        {
                            //剪力墙
                            endPt = MyMath.MathCal.GetCross(Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndTWallNum], curLine);
                        }
                    }
                    else if (Floor_Rev[1].BeamSpan_Rev[i].EndWallNum > 0 && Floor_Rev[1].BeamSpan_Rev[i].EndWallLink)
                    {
                        //墙上
                        bool curPl = Floor_Rev[1].BeamSpan_Rev[i].EndWallLinkPl;
                        CMyPoint tmpPt = Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndWallNum].GetPt(curPl);
                        // Same perpendicular-foot trim as the start, using the wall point chosen
                        // by EndWallLinkPl and the same 1-unit on-line check.
                        endPt = MyMath.MathCal.Calfoot(curLine, tmpPt, 0.001);
                        if (MyMath.MathCal.IfOnLine(curLine, endPt, 1d) == false)
                        {
                            endPt = null;
                        }
                    }
                    else if (Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum > 0)
                    {
                        if (Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum].IsCyclic == false)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum].ifMultSec == true && Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum].ifBend != 0)
                            {
                                // EndMultNum picks the element of a bent multi-section supporting
                                // beam at the end, just as StMultNum does at the start.
                                int multNum = Floor_Rev[1].BeamSpan_Rev[i].EndMultNum;
                                endPt = MyMath.MathCal.GetCross(Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum].beamEles[multNum].BeamEleRec, curLine);
                            }
                            else
                            {
                                CMyRectangle calRec = Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum].BeamSpanRec;
                                endPt = MyMath.MathCal.GetCross(calRec, curLine);
                            }
                        }
                        else
                        {
                            // false measures the half-width offset back from the span's end point
                            // instead of its start.
                            endPt = MyMath.MathCal.GetPointOnLine(curLine, false, Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum].B / 2);
                        }
                    }
                    if (endPt != null)
                    {
                        if (ifCutLine == true)
                        {
                            Floor_Rev[1].BeamSpan_Rev[i].CutLine.Endx = endPt.x;
                            Floor_Rev[1].BeamSpan_Rev[i].CutLine.Endy = endPt.y;
                        }
                        else
                        {
                            Floor_Rev[1].BeamSpan_Rev[i].Endx = endPt.x;
                            Floor_Rev[1].BeamSpan_Rev[i].Endy = endPt.y;
                        }
                    }
                    else
                    {
                        // The fallback copies the span's end into CutLine. In the false mode,
                        // Endx/Endy have not been changed by this pass.
                        Floor_Rev[1].BeamSpan_Rev[i].CutLine.Endx = Floor_Rev[1].BeamSpan_Rev[i].Endx;
                        Floor_Rev[1].BeamSpan_Rev[i].CutLine.Endy = Floor_Rev[1].BeamSpan_Rev[i].Endy;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when another beam framing into the same supporting beam meets it near this
        /// span's junction and runs within 30 degrees of this span's direction, either way. Note
        /// that the default stWithEnd = false checks the end node.
        /// </summary>
        public bool CheckBeamSpanLink_beam(int beamSpanIndex, bool stWithEnd = false)//stWithEnd为true代表检测梁起点的梁联动，否则是梁终点的梁联动
        {
            // minAng is a tolerance in degrees, as the comparison against 180 below shows.
            double minAng = 30;
            bool planeLink = false;//节点处于同一直线上
            // The true branch reads StBeamNum and the false branch reads EndBeamNum. Apart from
            // that, the two branches run the same test.
            if (stWithEnd == true)//检测节点的梁联动
            {
                if (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].StBeamNum > 0)
                {
                    int index = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].StBeamNum;
                    CMyLine line1 = Floor_Rev[1].BeamSpan_Rev[index].GetLine();
                    CMyLine line2 = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].GetLine();
                    // pt1 is where this span's line crosses the supporting beam's line, found with
                    // a 0.01 tolerance. It is the junction the other beams are compared against.
                    CMyPoint pt1 = MyMath.MathCal.GetLineCross(line1, line2, 0.01);
                    // ang is this span's direction. Each candidate's direction is compared with it
                    // to detect a near-collinear partner.
                    double ang = MyMath.MathCal.GetAng(line2);
                    // Candidates come from the supporting beam's LinkBeamList. An empty list
                    // returns false.
                    for (int i = 0; i < Floor_Rev[1].BeamSpan_Rev[index].LinkBeamList.Count; i++)
                    {
                        int linkIndex = Floor_Rev[1].BeamSpan_Rev[index].LinkBeamList[i];
                        // The span itself is skipped, because it would always match its own
                        // junction and angle.
                        if (linkIndex != beamSpanIndex)
                        {
                            CMyPoint pt2 = MyMath.MathCal.GetLineCross(line1, Floor_Rev[1].BeamSpan_Rev[linkIndex].GetLine(), 0.01);
                            // Two junctions count as the same node when they are closer than the
                            // mean of the two widths. Widths of 200 and 300 give a limit of 250.
                            if (MyMath.MathCal.CalDist(pt1, pt2) < (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].B + Floor_Rev[1].BeamSpan_Rev[linkIndex].B) / 2)
                            {
                                double calang = MyMath.MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[linkIndex].GetLine());
                                // Both the direct difference and its supplement are checked, so
                                // reversed directions still match. For angles of 10 and 175, the
                                // difference is 165 and 180 − 165 = 15, which is within 30, so
                                // they match.
                                if (Math.Abs(ang - calang) <= minAng || 180 - Math.Abs(ang - calang) <= minAng)
                                {
                                    // planeLink only ever turns from false to true, so later
                                    // candidates cannot clear a match. Raising i to 1000 stops the
                                    // scan once the list is shorter than that.
                                    planeLink = true;
                                    i = 1000;
                                }
                            }
                        }
                    }
                }
            }else
            {
                // The end-node branch repeats the start test using EndBeamNum. Its pt1 recomputes
                // this span's line instead of reusing line2, which gives the same line.
                if (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].EndBeamNum > 0)
                {
                    int index = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].EndBeamNum;
                    CMyLine line1 = Floor_Rev[1].BeamSpan_Rev[index].GetLine();
                    CMyLine line2 = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].GetLine();
                    CMyPoint pt1 = MyMath.MathCal.GetLineCross(line1, Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].GetLine(), 0.01);
                    double ang = MyMath.MathCal.GetAng(line2);
                    for (int i = 0; i < Floor_Rev[1].BeamSpan_Rev[index].LinkBeamList.Count; i++)
                    {
                        int linkIndex = Floor_Rev[1].BeamSpan_Rev[index].LinkBeamList[i];
                        if (linkIndex != beamSpanIndex)
                        {
                            CMyPoint pt2 = MyMath.MathCal.GetLineCross(line1, Floor_Rev[1].BeamSpan_Rev[linkIndex].GetLine(), 0.01);
                            if (MyMath.MathCal.CalDist(pt1, pt2) < (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].B + Floor_Rev[1].BeamSpan_Rev[linkIndex].B) / 2)
                            {
                                double calang = MyMath.MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[linkIndex].GetLine());
                                if (Math.Abs(ang - calang) <= minAng || 180 - Math.Abs(ang - calang) <= minAng)
                                {
                                    planeLink = true;
                                    i = 1000;
                                }
                            }
                        }
                    }
                }
            }
            // If there is no supporting beam at the chosen end, the result is false.
            return planeLink;
        }

        /// <summary>
        /// Same test as CheckBeamSpanLink_beam, but the junction is taken on a supporting wall's
        /// line. The candidates are the beams listed in that wall's BeamList.
        /// </summary>
        public bool CheckBeamSpanLink_wall(int beamSpanIndex, bool stWithEnd = false)//stWithEnd为true代表检测梁起点的墙联动，否则是梁终点的墙联动
        {
            // minAng again means 30 degrees either side of this span's direction, or of its
            // reverse.
            double minAng = 30;
            bool planeLink = false;//节点处于同一直线上
            if (stWithEnd == true)//检测节点的墙联动
            {
                // StWallNum is checked here without the StWallLink flag that GetBeamSpanCutLine
                // requires before it trims against a wall.
                if (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].StWallNum > 0)
                {
                    int index = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].StWallNum;
                    CMyLine line1 = Floor_Rev[1].Wall_Rev[index].GetLine();
                    CMyLine line2 = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].GetLine();
                    // pt1 is the crossing of the wall line and this span's line, found with a 0.01
                    // tolerance.
                    CMyPoint pt1 = MyMath.MathCal.GetLineCross(line1, Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].GetLine(), 0.01);
                    double ang = MyMath.MathCal.GetAng(line2);
                    // BeamList entries are beam span indices and must be valid in BeamSpan_Rev.
                    for (int i = 0; i < Floor_Rev[1].Wall_Rev[index].BeamList.Count; i++)
                    {
                        int linkIndex = Floor_Rev[1].Wall_Rev[index].BeamList[i];
                        if (linkIndex != beamSpanIndex)
                        {
                            CMyPoint pt2 = MyMath.MathCal.GetLineCross(line1, Floor_Rev[1].BeamSpan_Rev[linkIndex].GetLine(), 0.01);
                            // The node-distance limit still uses only the two beam widths; the
                            // wall's thickness plays no part.
                            if (MyMath.MathCal.CalDist(pt1, pt2) < (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].B + Floor_Rev[1].BeamSpan_Rev[linkIndex].B) / 2)
                            {
                                double calang = MyMath.MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[linkIndex].GetLine());
                                // For example, span angles of 90 and 100 differ by 10, which is
                                // within 30, so the two beams count as in line.
                                if (Math.Abs(ang - calang) <= minAng || 180 - Math.Abs(ang - calang) <= minAng)
                                {
                                    planeLink = true;
                                    i = 1000;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The end-node branch uses EndWallNum and is otherwise identical to the start
                // branch above.
                if (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].EndWallNum > 0)
                {
                    int index = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].EndWallNum;
                    CMyLine line1 = Floor_Rev[1].Wall_Rev[index].GetLine();
                    CMyLine line2 = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].GetLine();
                    CMyPoint pt1 = MyMath.MathCal.GetLineCross(line1, Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].GetLine(), 0.01);
                    double ang = MyMath.MathCal.GetAng(line2);
                    for (int i = 0; i < Floor_Rev[1].Wall_Rev[index].BeamList.Count; i++)
                    {
                        int linkIndex = Floor_Rev[1].Wall_Rev[index].BeamList[i];
                        if (linkIndex != beamSpanIndex)
                        {
                            CMyPoint pt2 = MyMath.MathCal.GetLineCross(line1, Floor_Rev[1].BeamSpan_Rev[linkIndex].GetLine(), 0.01);
                            // Each candidate's crossing with the wall line must lie within half
                            // the summed widths of pt1 to count as the same node.
                            if (MyMath.MathCal.CalDist(pt1, pt2) < (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].B + Floor_Rev[1].BeamSpan_Rev[linkIndex].B) / 2)
                            {
                                double calang = MyMath.MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[linkIndex].GetLine());
                                if (Math.Abs(ang - calang) <= minAng || 180 - Math.Abs(ang - calang) <= minAng)
                                {
                                    planeLink = true;
                                    i = 1000;
                                }
                            }
                        }
                    }
                }
            }
            // The result is false when the chosen end has no wall index or no listed beam passes
            // both the distance and angle tests.
            return planeLink;
        }
    }
}
