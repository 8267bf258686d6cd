/*
 * Moves the rebar text labels of one beam span in a Revit view so they do not overlap each other
 * or run past the members that support the span. CorTopReinPlacePt works on beamText2. It rebuilds
 * the label's line and tests whether its end points or midpoint project onto the shown beamText3
 * or beamText4 lines. If they do, it recentres the label or moves its start point off the beam
 * axis. GetTopReinPlacePt works on beamText3 at the start and beamText4 at the end. It intersects
 * each label line with the stirrup zones, labels or offset face lines of the column, wall or beam
 * at that end, then shifts the label by the distance to the crossing. Both methods look members up
 * through Floor_Rev[1] and rewrite label fields of the passed span in place.
 */
using Autodesk.Revit.UI;
using MyClass;
using MyFunction;
using MyMath;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;


namespace MyProjectInfo
{
    /// <summary>
    /// 为Revit任务服务的工程
    /// </summary>
    public partial class CSimProject_Rev
    {

        /// 演进版！修改配筋标注位置， 已解决！
        /// Revise the rebar label position(Update version)
        /// <summary>
        /// 修正上部筋标注位置
        /// </summary>
        public void CorTopReinPlacePt(CSimBeamSpan_Rev beamSpan, Autodesk.Revit.DB.View theView)
        {
            // Rebuilds beamText2's text line from its current start point. strAng is held in
            // degrees and converted to radians here, and the view scale sizes the line. The extra
            // true argument is passed only in this first build; the rebuild after a hit omits it.
            beamSpan.beamText2.GetwLine3(beamSpan.strAng * Math.PI / 180, theView.Scale,true);
            CMyLine line2 = beamSpan.beamText2.wLine, line3 = null, line4 = null;
            // pt1 and pt2 are the two ends of the beamText2 line and pt3 its middle. Every overlap
            // test below projects one of these three points onto another label line.
            CMyPoint pt1 = line2.GetPoint(true), pt2 = line2.GetPoint(false);
            CMyPoint pt3 = line2.GetMidPt();
            bool ifCorText2XP = false,ifHit=false;
            // First test, on the midpoint only. If the perpendicular foot of pt3 on the shown
            // beamText3 line falls on that segment, the two labels sit side by side. This check
            // calls IfOnLine without the tolerance of 50 used in the later tests.
            if (beamSpan.beamText3.ifShow)
            {
                line3 = beamSpan.beamText3.wLine;
                // Calfoot gives the foot of the perpendicular from pt3 to line3, and IfOnLine
                // decides whether that foot lies within the segment rather than on its extension.
                CMyPoint footPt = MathCal.Calfoot(line3, pt3);
                if (MathCal.IfOnLine(line3, footPt))
                    ifHit = true;
            }
            // beamText4 is tested only when beamText3 gave no hit, so at most one recentring
            // happens per call.
            if(!ifHit)
            {
                if (beamSpan.beamText4.ifShow)
                {
                    line4 = beamSpan.beamText4.wLine;
                    CMyPoint footPt = MathCal.Calfoot(line4, pt3);
                    if (MathCal.IfOnLine(line4, footPt))
                        ifHit = true;
                }
            }
            // On a hit, the label start point is reset to the midpoint of TopReinLine. The line
            // and its three test points are then rebuilt, so the overlap tests below judge the
            // recentred label and not the first build.
            if (ifHit)//如果中间标到
            {
                beamSpan.beamText2.strPt = beamSpan.TopReinLine.GetMidPt();
                // This rebuild takes the scale from the view of Floor_Rev[1] rather than from
                // theView, and it omits the true flag passed in the first build.
                beamSpan.beamText2.GetwLine3(beamSpan.strAng * Math.PI / 180, Floor_Rev[1].view_Rev.Scale);
                line2 = beamSpan.beamText2.wLine;
                pt1 = line2.GetPoint(true);
                pt2 = line2.GetPoint(false);
                pt3 = line2.GetMidPt();
            }
           
            //上部筋标注避免与附加标注重叠
            if (beamSpan.beamText3.ifShow)
            {
                // Second stage: pt1, pt2 and pt3 are projected onto the beamText3 line in that
                // order, each with a tolerance of 50. The first projection that lands on the line
                // sets ifCorText2XP, and the remaining points are not tested. Example: if the left
                // end of beamText2 lies over the middle of the beamText3 line, pt1 triggers and
                // pt2 and pt3 are skipped.
                line3 = beamSpan.beamText3.wLine;
                if (!ifCorText2XP)
                {
                    CMyPoint footPt = MathCal.Calfoot(line3, pt1);//垂足在线上，才进行移动
                    if (MathCal.IfOnLine(line3, footPt, 50))
                    {
                        ifCorText2XP = true;
                    }
                }

                if (!ifCorText2XP)
                {
                    CMyPoint footPt = MathCal.Calfoot(line3, pt2);//垂足在线上，才进行移动
                    if (MathCal.IfOnLine(line3, footPt, 50))
                    {
                        ifCorText2XP = true;
                    }
                }

                if (!ifCorText2XP)
                {
                    CMyPoint footPt = MathCal.Calfoot(line3, pt3);//垂足在线上，才进行移动
                    if (MathCal.IfOnLine(line3, footPt, 50))
                    {
                        ifCorText2XP = true;
                    }
                }
            }

            // beamText4 is checked in the same end, end, middle order, but only when beamText3
            // raised no overlap or is not shown. A hidden label never takes part in the test.
            if (!ifCorText2XP)
            {
                if (beamSpan.beamText4.ifShow)
                {
                    line4 = beamSpan.beamText4.wLine;
                    if (!ifCorText2XP)
                    {
                        CMyPoint footPt = MathCal.Calfoot(line4, pt1);//垂足在线上，才进行移动
                        if (MathCal.IfOnLine(line4, footPt, 50))
                        {
                            ifCorText2XP = true;
                        }
                    }

                    if (!ifCorText2XP)
                    {
                        CMyPoint footPt = MathCal.Calfoot(line4, pt2);//垂足在线上，才进行移动
                        if (MathCal.IfOnLine(line4, footPt, 50))
                        {
                            ifCorText2XP = true;
                        }
                    }

                    if (!ifCorText2XP)
                    {
                        CMyPoint footPt = MathCal.Calfoot(line4, pt3);//垂足在线上，才进行移动
                        if (MathCal.IfOnLine(line4, footPt, 50))
                        {
                            ifCorText2XP = true;
                        }
                    }
                }
            }


            // On overlap, footPt is the perpendicular foot of the label start point on the span's
            // own line. The line from footPt to strPt therefore points from the beam axis to the
            // label.
            if (ifCorText2XP)
            {
                CMyPoint footPt = MathCal.Calfoot(beamSpan.GetLine(), beamSpan.beamText2.strPt);
                // GetPointOutLine receives that line, false and a length of three times the view
                // scale, and its result becomes the new start point; at scale 100 the length is
                // 300. The method does not rebuild beamText2.wLine after this move.
                beamSpan.beamText2.strPt = MathCal.GetPointOutLine(new CMyLine(footPt, beamSpan.beamText2.strPt), false, theView.Scale * 3);
            }

        }


        /// 演进版！修改配筋标注位置， 已解决！
        /// Revise the rebar label position(Update version)
        /// <summary>
        /// 获取附加上部筋配筋文本标注位置
        /// </summary>
        public void GetTopReinPlacePt(CSimBeamSpan_Rev beamSpan, int beamSpanIndex, Autodesk.Revit.DB.View theView, bool ifSt = true, bool ifEnd = true)
        {
            // Start end: the beamText3 label line is tested against whatever supports the span's
            // start, and on a crossing the label is shifted along TopReinLine. ifSt and ifEnd let
            // a caller process only one end.
            if (ifSt)
            {
                CMyLine topReinLine1 = beamSpan.TopReinLine;
                // tPo stays a default point unless a crossing is found, and it is read only when
                // ifCrossPt is true.
                CMyPoint tPo = new CMyPoint();
                // ifPl records that the crossing was found with textLine5 instead of textLine3.
                // That choice decides which line's end the shift distance is measured from.
                bool ifCrossPt = false, ifPl = false;
                CMyLine textLine3 = beamSpan.beamText3.wLine;
                // textLine5 is a second line from GetwLine4 at the same angle in radians. It is
                // tried only against the labels of a supporting beam, after textLine3 misses them.
                CMyLine textLine5 = beamSpan.beamText3.GetwLine4(beamSpan.strAng * Math.PI / 180);
                // The support checks are exclusive and ordered: a column index above zero wins
                // over a wall index, which wins over a beam index. Index 0 therefore acts as no
                // support in each list.
                if (beamSpan.StZuNum > 0)
                {
                    // Walks every beam index that the start column lists, looking for another span
                    // whose stirrup zone or end label the text line runs into.
                    for (int j = 0; j < Floor_Rev[1].Column_Rev[beamSpan.StZuNum].BeamList.Count; j++)
                    {
                        // Skips the span being labelled and any span with the same BeamCompNum, so
                        // only spans of other members at this column are tested.
                        if (Floor_Rev[1].Column_Rev[beamSpan.StZuNum].BeamList[j] == beamSpanIndex)
                            continue;
                        int Tbeam = Floor_Rev[1].Column_Rev[beamSpan.StZuNum].BeamList[j];

                        if (Floor_Rev[1].BeamSpan_Rev[Tbeam].BeamCompNum == beamSpan.BeamCompNum)
                            continue;
                        // Every stirrup sub-zone of the other span with IfGetPt set is tested
                        // first, and the first crossing wins.
                        for (int n = 0; n < Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Count; n++)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList[n].IfGetPt)
                            {
                                CMyLine targetLine4 = Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList[n].GetLine();
                                if (MathCal.IfCross(textLine3, targetLine4))
                                {
                                    tPo = MathCal.GetLineCross(textLine3, targetLine4);
                                    ifCrossPt = true;
                                    // Setting n and j to 100 ends both loops once a crossing is
                                    // found, provided the lists hold no more than 101 entries. The
                                    // set ifCrossPt also keeps the side fallback below from
                                    // running.
                                    n = 100; j = 100;
                                }
                            }
                        }
                        // Without a stirrup crossing, BeamLinkPl[j] is read at the same list
                        // position as BeamList[j] and picks which end of the other span to test.
                        // True tests its beamText3 line and then its first sub-zone; false tests
                        // its beamText4 line and then its last sub-zone.
                        if (!ifCrossPt)//左侧无附加箍筋区
                        {
                            bool ifLeft = Floor_Rev[1].Column_Rev[beamSpan.StZuNum].BeamLinkPl[j];
                            if (ifLeft)//梁端箍在左循环
                            {
                                CMyLine targetLine = null;
                                // The other span's label line is tested only when it has been
                                // built, and a crossing ends the column loop through j = 100.
                                if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamText3.wLine != null)
                                {
                                    targetLine = Floor_Rev[1].BeamSpan_Rev[Tbeam].beamText3.wLine;
                                    if (MathCal.IfCross(textLine3, targetLine))
                                    {
                                        tPo = MathCal.GetLineCross(textLine3, targetLine);
                                        ifCrossPt = true;
                                        j = 100;
                                    }

                                }
                                if (!ifCrossPt)
                                {
                                    // The first sub-zone is used only when the other span has more
                                    // than one sub-zone, and only if that sub-zone is both drawn
                                    // (ifDraw) and has points (IfGetPt).
                                    if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Count > 1)
                                    {
                                        if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.First().ifDraw)
                                        {
                                            if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.First().IfGetPt)
                                            {
                                                targetLine = Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.First().GetLine();
                                                if (MathCal.IfCross(textLine3, targetLine))
                                                {
                                                    tPo = MathCal.GetLineCross(textLine3, targetLine);
                                                    ifCrossPt = true;
                                                    j = 100;
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                            else//右侧循环
                            {
                                CMyLine rightLine = null;
                                // Mirror of the branch above for the other side, using the other
                                // span's beamText4 line.
                                if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamText4.wLine != null)
                                {
                                    rightLine = Floor_Rev[1].BeamSpan_Rev[Tbeam].beamText4.wLine;
                                    if (MathCal.IfCross(textLine3, rightLine))
                                    {
                                        tPo = MathCal.GetLineCross(textLine3, rightLine);
                                        ifCrossPt = true;
                                        j = 100;
                                    }
                                }

                                if (!ifCrossPt)
                                {
                                    // The last sub-zone is the fallback here, under the same
                                    // conditions: more than one sub-zone, ifDraw and IfGetPt.
                                    if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Count > 1)
                                    {
                                        if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Last().ifDraw)
                                        {
                                            if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Last().IfGetPt)
                                            {
                                                rightLine = Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Last().GetLine();
                                                if (MathCal.IfCross(textLine3, rightLine))
                                                {
                                                    tPo = MathCal.GetLineCross(textLine3, rightLine);
                                                    ifCrossPt = true;
                                                    j = 100;
                                                }

                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                else if (beamSpan.StTWallNum > 0)
                {
                    // Wall support: GetTheLine builds two lines from the wall line and its start
                    // point, each offset by half of B, one for flag 0 and one for flag 1.
                    CMyLine WallLine = Floor_Rev[1].Wall_Rev[beamSpan.StTWallNum].GetLine();
                    CMyLine wallL3 = MathCal.GetTheLine(WallLine, WallLine.GetPoint(true), Floor_Rev[1].Wall_Rev[beamSpan.StTWallNum].B / 2, 0);
                    CMyLine wallL4 = MathCal.GetTheLine(WallLine, WallLine.GetPoint(true), Floor_Rev[1].Wall_Rev[beamSpan.StTWallNum].B / 2, 1);
                    // The flag 0 line is tested first; the flag 1 line is tested only if the first
                    // misses, so a single crossing point is kept.
                    if (MathCal.IfCross(textLine3, wallL3))
                    {
                        tPo = MathCal.GetLineCross(textLine3, wallL3);
                        ifCrossPt = true;
                    }
                    else if (MathCal.IfCross(textLine3, wallL4))
                    {
                        tPo = MathCal.GetLineCross(textLine3, wallL4);
                        ifCrossPt = true;
                    }
                }
                else if (beamSpan.StBeamNum > 0)
                {
                    // Beam support: the supporting beam's stirrup sub-zones with IfGetPt set are
                    // tested first, and n = 100 ends the loop on the first crossing.
                    for (int n = 0; n < Floor_Rev[1].BeamSpan_Rev[beamSpan.StBeamNum].beamSpanStirrSubList.Count; n++)
                    {
                        if (Floor_Rev[1].BeamSpan_Rev[beamSpan.StBeamNum].beamSpanStirrSubList[n].IfGetPt)
                        {
                            CMyLine targetLine4 = Floor_Rev[1].BeamSpan_Rev[beamSpan.StBeamNum].beamSpanStirrSubList[n].GetLine();

                            if (MathCal.IfCross(textLine3, targetLine4))
                            {
                                tPo = MathCal.GetLineCross(textLine3, targetLine4);
                                ifCrossPt = true;
                                n = 100;
                            }

                        }
                    }

                    // Next, both labels of the supporting beam are tested, each against textLine3
                    // and, if that misses, against textLine5. Both labels are always tried, so
                    // when both cross, the beamText4 result replaces the beamText3 one. ifPl is
                    // never reset, so it stays true if either label was hit through textLine5.
                    if (!ifCrossPt)
                    {
                        CMyLine targetLine = null;
                        if (Floor_Rev[1].BeamSpan_Rev[beamSpan.StBeamNum].beamText3.wLine != null)
                        {
                            targetLine = Floor_Rev[1].BeamSpan_Rev[beamSpan.StBeamNum].beamText3.wLine;

                            if (MathCal.IfCross(textLine3, targetLine))
                            {
                                tPo = MathCal.GetLineCross(textLine3, targetLine);
                                ifCrossPt = true;
                            }
                            else if (MathCal.IfCross(textLine5, targetLine))
                            {
                                tPo = MathCal.GetLineCross(textLine5, targetLine);
                                ifPl = true;
                                ifCrossPt = true;
                            }

                        }
                        if (Floor_Rev[1].BeamSpan_Rev[beamSpan.StBeamNum].beamText4.wLine != null)
                        {
                            targetLine = Floor_Rev[1].BeamSpan_Rev[beamSpan.StBeamNum].beamText4.wLine;
                            if (MathCal.IfCross(textLine3, targetLine))
                            {
                                tPo = MathCal.GetLineCross(textLine3, targetLine);
                                ifCrossPt = true;
                            }
                            else if (MathCal.IfCross(textLine5, targetLine))
                            {
                                tPo = MathCal.GetLineCross(textLine5, targetLine);
                                ifPl = true;
                                ifCrossPt = true;
                            }
                        }
                    }

                    // Final fallback for a beam support: two lines offset by half of the
                    // supporting beam's B, built and tested as in the wall case.
                    if (!ifCrossPt)
                    {
                        CMyLine beam = Floor_Rev[1].BeamSpan_Rev[beamSpan.StBeamNum].GetLine();
                        CMyLine beamL3 = MathCal.GetTheLine(beam, beam.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[beamSpan.StBeamNum].B / 2, 0);
                        CMyLine beamL4 = MathCal.GetTheLine(beam, beam.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[beamSpan.StBeamNum].B / 2, 1);

                        if (MathCal.IfCross(textLine3, beamL3))
                        {
                            tPo = MathCal.GetLineCross(textLine3, beamL3);
                            ifCrossPt = true;
                        }

                        else if (MathCal.IfCross(textLine3, beamL4))
                        {
                            tPo = MathCal.GetLineCross(textLine3, beamL4);
                            ifCrossPt = true;
                        }
                    }
                }
                // With a crossing, the label is pulled back by the distance from its nearer end to
                // the crossing point.
                if (ifCrossPt) //说明有相交点，则伸缩
                {
                    double dist = 0;
                    // Picks the end of textLine3 nearer to TopReinLine's start point. When ifPl is
                    // set, the end with the same flag on textLine5 is measured instead, because
                    // tPo lies on that line.
                    if (MathCal.CalDist(topReinLine1.GetPoint(true), textLine3.GetPoint(true)) < MathCal.CalDist(topReinLine1.GetPoint(true), textLine3.GetPoint(false)))
                    {
                        if (!ifPl)
                            dist = MathCal.CalDist(textLine3.GetPoint(true), tPo);
                        else
                            dist = MathCal.CalDist(textLine5.GetPoint(true), tPo);
                    }
                    else
                    {
                        if (!ifPl)
                            dist = MathCal.CalDist(textLine3.GetPoint(false), tPo);
                        else
                            dist = MathCal.CalDist(textLine5.GetPoint(false), tPo);
                    }
                    // The label is moved only when the crossing lies within half the label length
                    // or within 600 of that end. Example: dist 800 on a 2000-long line passes (800
                    // <= 1000). Dist 800 on a 1200-long line fails both tests, and the label stays
                    // where it is.
                    if (dist <= textLine3.GetLineLong() / 2 || dist <= 600)
                    {
                        // GetStrPt places the start point from TopReinLine's start side (true)
                        // with an offset of 120 plus the truncated distance; for example, dist
                        // 350.7 gives 470.
                        beamSpan.beamText3.GetStrPt(topReinLine1, true, 120 + (int)dist);
                        beamSpan.beamText3.GetwLine3(beamSpan.strAng * Math.PI / 180, theView.Scale);//尽管已经在岔开生成中线了，但是还是考虑考虑是否有走偏几何角度
                        // mDist keeps the untruncated distance that caused the shift.
                        beamSpan.beamText3.mDist = dist;
                    }

                }
            }
            // End end: the same procedure for beamText4 against the span's end support.
            // TopReinLine's end point and the false flags take the place of the start point and
            // true.
            if (ifEnd)
            {
                CMyLine topReinLine1 = beamSpan.TopReinLine;
                CMyPoint tPo = new CMyPoint();
                bool ifCrossPt = false, ifPl = false;
                CMyLine textLine4 = beamSpan.beamText4.wLine;
                // textLine5 here comes from beamText4 and, as at the start, is used only against
                // the labels of a supporting beam.
                CMyLine textLine5 = beamSpan.beamText4.GetwLine4(beamSpan.strAng * Math.PI / 180);
                if (beamSpan.EndZuNum > 0)
                {
                    for (int j = 0; j < Floor_Rev[1].Column_Rev[beamSpan.EndZuNum].BeamList.Count; j++)
                    {
                        // As at the start, the span itself and spans sharing its BeamCompNum are
                        // skipped.
                        if (Floor_Rev[1].Column_Rev[beamSpan.EndZuNum].BeamList[j] == beamSpanIndex)
                            continue;
                        int Tbeam = Floor_Rev[1].Column_Rev[beamSpan.EndZuNum].BeamList[j];

                        if (Floor_Rev[1].BeamSpan_Rev[Tbeam].BeamCompNum == beamSpan.BeamCompNum)
                            continue;
                        for (int n = 0; n < Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Count; n++)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList[n].IfGetPt)
                            {
                                CMyLine targetLine4 = Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList[n].GetLine();
                                if (MathCal.IfCross(textLine4, targetLine4))
                                {
                                    tPo = MathCal.GetLineCross(textLine4, targetLine4);
                                    ifCrossPt = true;
                                    // Ends both loops on the first stirrup crossing, with the same
                                    // list size limit as in the start branch.
                                    n = 100; j = 100;
                                }

                            }
                        }
                        if (!ifCrossPt)//右侧无附加箍筋区
                        {
                            // BeamLinkPl[j] picks the side as in the start branch: true tests the
                            // other span's beamText3 and first sub-zone, false its beamText4 and
                            // last sub-zone.
                            bool ifRight = Floor_Rev[1].Column_Rev[beamSpan.EndZuNum].BeamLinkPl[j];
                            if (ifRight)//梁端箍在右循环
                            {
                                CMyLine targetLine = null;
                                if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamText3.wLine != null)
                                {
                                    targetLine = Floor_Rev[1].BeamSpan_Rev[Tbeam].beamText3.wLine;
                                    if (MathCal.IfCross(textLine4, targetLine))
                                    {
                                        tPo = MathCal.GetLineCross(textLine4, targetLine);
                                        ifCrossPt = true;
                                        j = 100;
                                    }

                                }
                                if (!ifCrossPt)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Count > 1)
                                    {
                                        if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.First().ifDraw)
                                        {
                                            if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.First().IfGetPt)
                                            {
                                                targetLine = Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.First().GetLine();
                                                if (MathCal.IfCross(textLine4, targetLine))
                                                {
                                                    tPo = MathCal.GetLineCross(textLine4, targetLine);
                                                    ifCrossPt = true;
                                                    j = 100;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else//左侧循环
                            {
                                CMyLine leftLine = null;
                                if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamText4.wLine != null)
                                {
                                    leftLine = Floor_Rev[1].BeamSpan_Rev[Tbeam].beamText4.wLine;
                                    if (MathCal.IfCross(textLine4, leftLine))
                                    {
                                        tPo = MathCal.GetLineCross(textLine4, leftLine);
                                        ifCrossPt = true;
                                        j = 100;
                                    }
                                }
                                if (!ifCrossPt)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Count > 1)
                                    {
                                        if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Last().ifDraw)
                                        {
                                            if (Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Last().IfGetPt)
                                            {
                                                leftLine = Floor_Rev[1].BeamSpan_Rev[Tbeam].beamSpanStirrSubList.Last().GetLine();
                                                if (MathCal.IfCross(textLine4, leftLine))
                                                {
                                                    tPo = MathCal.GetLineCross(textLine4, leftLine);
                                                    ifCrossPt = true;
                                                    j = 100;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (beamSpan.EndTWallNum > 0)
                {
                    // Wall face lines are built as at the start, from the end wall index and half
                    // of its B.
                    CMyLine WallLine = Floor_Rev[1].Wall_Rev[beamSpan.EndTWallNum].GetLine();
                    CMyLine wallL3 = MathCal.GetTheLine(WallLine, WallLine.GetPoint(true), Floor_Rev[1].Wall_Rev[beamSpan.EndTWallNum].B / 2, 0);
                    CMyLine wallL4 = MathCal.GetTheLine(WallLine, WallLine.GetPoint(true), Floor_Rev[1].Wall_Rev[beamSpan.EndTWallNum].B / 2, 1);
                    if (MathCal.IfCross(textLine4, wallL3))
                    {
                        tPo = MathCal.GetLineCross(textLine4, wallL3);
                        ifCrossPt = true;
                    }
                    else if (MathCal.IfCross(textLine4, wallL4))
                    {
                        tPo = MathCal.GetLineCross(textLine4, wallL4);
                        ifCrossPt = true;
                    }

                }
                else if (beamSpan.EndBeamNum > 0)
                {

                    // Beam support at the end: stirrup sub-zones first, then labels, then offset
                    // face lines, in the same order as the start branch.
                    for (int n = 0; n < Floor_Rev[1].BeamSpan_Rev[beamSpan.EndBeamNum].beamSpanStirrSubList.Count; n++)
                    {
                        if (Floor_Rev[1].BeamSpan_Rev[beamSpan.EndBeamNum].beamSpanStirrSubList[n].IfGetPt)
                        {
                            CMyLine targetLine4 = Floor_Rev[1].BeamSpan_Rev[beamSpan.EndBeamNum].beamSpanStirrSubList[n].GetLine();

                            if (MathCal.IfCross(textLine4, targetLine4))
                            {
                                tPo = MathCal.GetLineCross(textLine4, targetLine4);
                                ifCrossPt = true;
                                n = 100;
                            }

                        }
                    }


                    if (!ifCrossPt)
                    {
                        CMyLine targetLine = null;
                        if (Floor_Rev[1].BeamSpan_Rev[beamSpan.EndBeamNum].beamText3.wLine != null)
                        {
                            targetLine = Floor_Rev[1].BeamSpan_Rev[beamSpan.EndBeamNum].beamText3.wLine;
                            if (MathCal.IfCross(textLine4, targetLine))
                            {
                                tPo = MathCal.GetLineCross(textLine4, targetLine);
                                ifCrossPt = true;
                            }
                            else if (MathCal.IfCross(textLine5, targetLine))
                            {
                                tPo = MathCal.GetLineCross(textLine5, targetLine);
                                ifPl = true;
                                ifCrossPt = true;
                            }

                        }
                        // As at the start, a beamText4 crossing overwrites a beamText3 crossing,
                        // and ifPl stays set once either label was hit through textLine5.
                        if (Floor_Rev[1].BeamSpan_Rev[beamSpan.EndBeamNum].beamText4.wLine != null)
                        {
                            targetLine = Floor_Rev[1].BeamSpan_Rev[beamSpan.EndBeamNum].beamText4.wLine;
                            if (MathCal.IfCross(textLine4, targetLine))
                            {
                                tPo = MathCal.GetLineCross(textLine4, targetLine);
                                ifCrossPt = true;
                            }
                            else if (MathCal.IfCross(textLine5, targetLine))
                            {
                                tPo = MathCal.GetLineCross(textLine5, targetLine);
                                ifPl = true;
                                ifCrossPt = true;
                            }

                        }
                    }

                    if (!ifCrossPt)
                    {
                        // Offset face lines of the end beam, built from half of its B with flags 0
                        // and 1.
                        CMyLine beam = Floor_Rev[1].BeamSpan_Rev[beamSpan.EndBeamNum].GetLine();
                        CMyLine beamL3 = MathCal.GetTheLine(beam, beam.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[beamSpan.EndBeamNum].B / 2, 0);
                        CMyLine beamL4 = MathCal.GetTheLine(beam, beam.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[beamSpan.EndBeamNum].B / 2, 1);

                        if (MathCal.IfCross(textLine4, beamL3))
                        {
                            tPo = MathCal.GetLineCross(textLine4, beamL3);
                            ifCrossPt = true;
                        }

                        else if (MathCal.IfCross(textLine4, beamL4))
                        {
                            tPo = MathCal.GetLineCross(textLine4, beamL4);
                            ifCrossPt = true;
                        }
                    }
                }
                if (ifCrossPt) //说明有相交点，则伸缩
                {
                    double dist = 0;
                    // Measures from the label-line end nearer to TopReinLine's end point
                    // (GetPoint(false)), mirroring the start case. textLine5's matching end is
                    // used when ifPl is set.
                    if (MathCal.CalDist(topReinLine1.GetPoint(false), textLine4.GetPoint(false)) < MathCal.CalDist(topReinLine1.GetPoint(false), textLine4.GetPoint(true)))
                    {
                        if (!ifPl)
                            dist = MathCal.CalDist(textLine4.GetPoint(false), tPo);
                        else
                            dist = MathCal.CalDist(textLine5.GetPoint(false), tPo);
                    }
                    else
                    {
                        if (!ifPl)
                            dist = MathCal.CalDist(textLine4.GetPoint(true), tPo);
                        else
                            dist = MathCal.CalDist(textLine5.GetPoint(true), tPo);
                    }
                    // Same acceptance rule as at the start: within half the label length or within
                    // 600 of the measured end.
                    if (dist <= textLine4.GetLineLong() / 2 || dist <= 600)
                    {
                        // Places the start point from TopReinLine's end side (false) with the
                        // offset of 120 plus the truncated distance. The line is then rebuilt with
                        // the scale of the Floor_Rev[1] view rather than theView.
                        beamSpan.beamText4.GetStrPt(topReinLine1, false, 120 + (int)dist);
                        beamSpan.beamText4.GetwLine3(beamSpan.strAng * Math.PI / 180, Floor_Rev[1].view_Rev.Scale);
                        // Stores the untruncated distance, as the start branch does for beamText3.
                        beamSpan.beamText4.mDist = dist;
                    }
                }
            }
        }
    }
}
