/*
 * Computes where stirrup sub-segments of a beam span start and end, and then picks a spot along
 * the span's bottom or top reinforcement line for its rebar text. GetBeamSpanStirrSubPt first
 * fills StPt, EndPt and IfGetPt on each sub-segment. GetBotReinPlacePt then reads those points to
 * mark stretches of the line as blocked, along with the bands around each crossing beam. It
 * collects the free gaps between the blocked stretches and grades each gap against the text width.
 * Finally it moves beamText1 or beamText2 into the best gap. All crossing-beam data comes from
 * Floor_Rev[1].BeamSpan_Rev, indexed by the stored span numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;


using MyMath;
using MyClass;

namespace MyProjectInfo
{
	public partial class CSimProject_Rev
	{

        /// <summary>
        /// For each drawn sub-segment, it takes each end either from the cut line's own end or from
        /// the face of the crossing beam at that end. It then projects both points onto
        /// StirrSubLine. A span with zero or one sub-segment is left untouched.
        /// </summary>
        public void GetBeamSpanStirrSubPt(CSimBeamSpan_Rev beamSpan)
        {
            // Only lists with two or more sub-segments are processed, so a single sub-segment
            // keeps whatever StPt/EndPt and IfGetPt it already had.
            if (beamSpan.beamSpanStirrSubList.Count > 1)
            {
                for (int t = 0; t < beamSpan.beamSpanStirrSubList.Count; t++)
                {
                    try
                    {
                        // Both points start as fresh objects and are overwritten by each branch
                        // before being projected below.
                        CMyPoint stPt = new CMyPoint();
                        CMyPoint endPt = new CMyPoint();
                        // A StBeamSpanIndex of 0 with a nonzero EndBeamSpanIndex means the start
                        // comes from the cut line and the end comes from the crossing beam at
                        // EndBeamSpanIndex.
                        if (beamSpan.beamSpanStirrSubList[t].StBeamSpanIndex == 0
                            && beamSpan.beamSpanStirrSubList[t].EndBeamSpanIndex != 0)
                        {
                            if (beamSpan.beamSpanStirrSubList[t].ifDraw == true)
                            {
                                // The start is the first point of CutLine; the end is measured
                                // relative to it below.
                                stPt = beamSpan.CutLine.GetPoint(true);
                                int index = beamSpan.beamSpanStirrSubList[t].EndBeamSpanIndex;
                                // Two lines are built, offset by half of the crossing beam's B to
                                // side 0 and to side 1 of its axis; one per face of that beam.
                                CMyLine beamLIne = Floor_Rev[1].BeamSpan_Rev[index].GetLine();
                                CMyLine seg1 = MathCal.GetTheLine(beamLIne, beamLIne.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[index].B / 2, 0);
                                CMyLine seg2 = MathCal.GetTheLine(beamLIne, beamLIne.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[index].B / 2, 1);
                                // Each face line is intersected with CutLine at tolerance 0.01,
                                // giving one candidate end per face.
                                CMyPoint point1 = MathCal.GetLineCross(beamSpan.CutLine, seg1, 0.01);
                                CMyPoint point2 = MathCal.GetLineCross(beamSpan.CutLine, seg2, 0.01);

                                // The level offsets decide which face is used. If the
                                // sub-segment's SubLevOff is at or above the crossing beam's
                                // offset, the end runs to the farther face; otherwise it stops at
                                // the nearer face. For example, SubLevOff 0 and span offset -50
                                // gives cutOff >= spanOff, so the candidate farther from stPt is
                                // taken.
                                double cutOff = beamSpan.beamSpanStirrSubList[t].SubLevOff;
                                double spanOff = Floor_Rev[1].BeamSpan_Rev[beamSpan.beamSpanStirrSubList[t].EndBeamSpanIndex].GetLevOffset(true);
                                if (cutOff >= spanOff)
                                {
                                    if (MathCal.CalDist(stPt, point2) > MathCal.CalDist(stPt, point1))
                                    {
                                        endPt = point2;
                                    }
                                    else
                                    {
                                        endPt = point1;
                                    }
                                }
                                else
                                {
                                    if (MathCal.CalDist(stPt, point2) > MathCal.CalDist(stPt, point1))
                                    {
                                        endPt = point1;
                                    }
                                    else
                                    {
                                        endPt = point2;
                                    }
                                }
                                // Both ends are dropped perpendicularly onto StirrSubLine, so
                                // stored points lie on that line rather than on CutLine. IfGetPt
                                // is set only after both projections succeed.
                                beamSpan.beamSpanStirrSubList[t].StPt = MathCal.Calfoot(beamSpan.StirrSubLine, stPt, 0.001);
                                beamSpan.beamSpanStirrSubList[t].EndPt = MathCal.Calfoot(beamSpan.StirrSubLine, endPt, 0.001);
                                beamSpan.beamSpanStirrSubList[t].IfGetPt = true;
                            }
                        }
                        else if (beamSpan.beamSpanStirrSubList[t].StBeamSpanIndex != 0
                                && beamSpan.beamSpanStirrSubList[t].EndBeamSpanIndex == 0)
                        {
                            if (beamSpan.beamSpanStirrSubList[t].ifDraw == true)
                            {
                                endPt = beamSpan.CutLine.GetPoint(false);
                                int index = beamSpan.beamSpanStirrSubList[t].StBeamSpanIndex;
                                CMyLine beamLIne = Floor_Rev[1].BeamSpan_Rev[index].GetLine();
                                CMyLine seg1 = MathCal.GetTheLine(beamLIne, beamLIne.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[index].B / 2, 0);
                                CMyLine seg2 = MathCal.GetTheLine(beamLIne, beamLIne.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[index].B / 2, 1);
                                CMyPoint point1 = MathCal.GetLineCross(beamSpan.CutLine, seg1, 0.01);
                                CMyPoint point2 = MathCal.GetLineCross(beamSpan.CutLine, seg2, 0.01);

                                double cutOff = beamSpan.beamSpanStirrSubList[t].SubLevOff;
                                // The crossing beam's offset is read from StBeamSpanIndex here,
                                // matching the beam whose faces were intersected above.
                                double spanOff = Floor_Rev[1].BeamSpan_Rev[beamSpan.beamSpanStirrSubList[t].StBeamSpanIndex].GetLevOffset(true);
                                if (cutOff >= spanOff)
                                {
                                    if (MathCal.CalDist(endPt, point2) > MathCal.CalDist(endPt, point1))
                                    {
                                        stPt = point2;
                                    }
                                    else
                                    {
                                        stPt = point1;
                                    }
                                }
                                else
                                {
                                    if (MathCal.CalDist(endPt, point2) > MathCal.CalDist(endPt, point1))
                                    {
                                        stPt = point1;
                                    }
                                    else
                                    {
                                        stPt = point2;
                                    }
                                }
                                beamSpan.beamSpanStirrSubList[t].StPt = MathCal.Calfoot(beamSpan.StirrSubLine, stPt, 0.001);
                                beamSpan.beamSpanStirrSubList[t].EndPt = MathCal.Calfoot(beamSpan.StirrSubLine, endPt, 0.001);
                                beamSpan.beamSpanStirrSubList[t].IfGetPt = true;
                            }
                        }
                        else
                        {
                            if (beamSpan.beamSpanStirrSubList[t].ifDraw == true)
                            {
                                // The sub-segment's current midpoint is the reference for choosing
                                // faces. Both ends therefore pick faces relative to the same point
                                // instead of relative to each other.
                                CMyPoint midPt = beamSpan.beamSpanStirrSubList[t].GetMidPt();
                                int index = beamSpan.beamSpanStirrSubList[t].StBeamSpanIndex;
                                // A nonzero start index takes the start from a face of that
                                // crossing beam, with the same level-offset rule as above.
                                if (index != 0)
                                {
                                    CMyLine beamLIne = Floor_Rev[1].BeamSpan_Rev[index].GetLine();
                                    CMyLine seg1 = MathCal.GetTheLine(beamLIne, beamLIne.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[index].B / 2, 0);
                                    CMyLine seg2 = MathCal.GetTheLine(beamLIne, beamLIne.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[index].B / 2, 1);
                                    CMyPoint point1 = MathCal.GetLineCross(beamSpan.CutLine, seg1, 0.01);
                                    CMyPoint point2 = MathCal.GetLineCross(beamSpan.CutLine, seg2, 0.01);

                                    double cutOff = beamSpan.beamSpanStirrSubList[t].SubLevOff;
                                    double spanOff = Floor_Rev[1].BeamSpan_Rev[index].GetLevOffset(true);
                                    if (cutOff >= spanOff)
                                    {
                                        if (MathCal.CalDist(midPt, point2) > MathCal.CalDist(midPt, point1))
                                        {
                                            stPt = point2;
                                        }
                                        else
                                        {
                                            stPt = point1;
                                        }
                                    }
                                    else
                                    {
                                        if (MathCal.CalDist(midPt, point2) > MathCal.CalDist(midPt, point1))
                                        {
                                            stPt = point1;
                                        }
                                        else
                                        {
                                            stPt = point2;
                                        }
                                    }
                                }
                                else
                                {
                                    // With no start beam, the first sub-segment starts at the cut
                                    // line's first point. Later sub-segments keep the StPt they
                                    // already hold, which is only re-projected below.
                                    if (t == 0)
                                    {
                                        stPt = beamSpan.CutLine.GetPoint(true);
                                    }
                                    else
                                    {
                                        stPt = beamSpan.beamSpanStirrSubList[t].StPt;
                                    }
                                }

                                // The end is resolved the same way from EndBeamSpanIndex, again
                                // measured from midPt.
                                index = beamSpan.beamSpanStirrSubList[t].EndBeamSpanIndex;
                                if (index != 0)
                                {
                                    CMyLine beamLIne = Floor_Rev[1].BeamSpan_Rev[index].GetLine();
                                    CMyLine seg1 = MathCal.GetTheLine(beamLIne, beamLIne.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[index].B / 2, 0);
                                    CMyLine seg2 = MathCal.GetTheLine(beamLIne, beamLIne.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[index].B / 2, 1);
                                    CMyPoint point1 = MathCal.GetLineCross(beamSpan.CutLine, seg1, 0.01);
                                    CMyPoint point2 = MathCal.GetLineCross(beamSpan.CutLine, seg2, 0.01);

                                    double cutOff = beamSpan.beamSpanStirrSubList[t].SubLevOff;
                                    double spanOff = Floor_Rev[1].BeamSpan_Rev[index].GetLevOffset(true);
                                    if (cutOff >= spanOff)
                                    {
                                        if (MathCal.CalDist(midPt, point2) > MathCal.CalDist(midPt, point1))
                                        {
                                            endPt = point2;
                                        }
                                        else
                                        {
                                            endPt = point1;
                                        }
                                    }
                                    else
                                    {
                                        if (MathCal.CalDist(midPt, point2) > MathCal.CalDist(midPt, point1))
                                        {
                                            endPt = point1;
                                        }
                                        else
                                        {
                                            endPt = point2;
                                        }
                                    }
                                }
                                else
                                {
                                    // With no end beam, the last sub-segment ends at the cut
                                    // line's last point. Earlier ones keep their stored EndPt.
                                    if (t == beamSpan.beamSpanStirrSubList.Count - 1)
                                    {
                                        endPt = beamSpan.CutLine.GetPoint(false);
                                    }
                                    else
                                    {
                                        endPt = beamSpan.beamSpanStirrSubList[t].EndPt;
                                    }
                                }

                                // Both ends are projected onto StirrSubLine at tolerance 0.001, as
                                // in the other branches.
                                beamSpan.beamSpanStirrSubList[t].StPt = MathCal.Calfoot(beamSpan.StirrSubLine, stPt, 0.001);
                                beamSpan.beamSpanStirrSubList[t].EndPt = MathCal.Calfoot(beamSpan.StirrSubLine, endPt, 0.001);

                                beamSpan.beamSpanStirrSubList[t].IfGetPt = true;
                            }
                        }
                    }
                    catch
                    {
                        // Any exception while computing one sub-segment marks only that
                        // sub-segment as unresolved, and the loop moves on to the next one.
                        // GetBotReinPlacePt skips sub-segments whose IfGetPt is false.
                        beamSpan.beamSpanStirrSubList[t].IfGetPt = false;
                    }
                }
            }
        }

        /// <summary>
        /// BotOrTop true works on BotReinLine and beamText1; false works on TopReinLine and
        /// beamText2. The bottom case reads StPt/EndPt and IfGetPt, so GetBeamSpanStirrSubPt has to
        /// run on the span first for the stirrup areas to count. Lengths derived from the view
        /// scale use integer arithmetic.
        /// </summary>
        public void GetBotReinPlacePt(CSimBeamSpan_Rev beamSpan, Autodesk.Revit.DB.View theView, bool BotOrTop = true)
        {
            // Minimum clearance used when a crossing beam shows beamText3 or beamText4. Integer
            // math: scale 100 gives 300*100/100+20 = 320, and scale 50 gives 150+20 = 170.
            int leaderHeigh1 = 300 * theView.Scale / 100 + 20;
            // This first list collects blocked stretches along the segment. It is replaced later
            // by the list of free gaps.
            ReinCanPlaceAreaList reinPlaceAreaList = new ReinCanPlaceAreaList();
            CMyLine segment = new CMyLine();
            if (BotOrTop == true)
            {
                segment = beamSpan.BotReinLine;
            }
            else
            {
                segment = beamSpan.TopReinLine;
            }
            // The segment's first point is the origin for all distances used in sorting blocked
            // endpoints.
            CMyPoint furPt = segment.GetPoint(true);
            // The text starts at the midpoint of its rebar line. That position stays if no gap is
            // found, and it is also the reference for ranking gaps.
            if(BotOrTop==true)
                beamSpan.beamText1.strPt = beamSpan.BotReinLine.GetMidPt();
            else
                beamSpan.beamText2.strPt = beamSpan.TopReinLine.GetMidPt();
            // Stirrup sub-segments block space only for the bottom text. The top case ignores
            // them.
            if (BotOrTop == true)
            {
                if (beamSpan.beamSpanStirrSubList.Count > 1)
                {
                    for (int t = 0; t < beamSpan.beamSpanStirrSubList.Count; t++)
                    {
                        if (beamSpan.beamSpanStirrSubList[t].ifDraw == true
                            && beamSpan.beamSpanStirrSubList[t].IfGetPt == true)
                        {
                            // Each resolved, drawn sub-segment is projected onto the segment and
                            // added as a blocked stretch with both text flags false.
                            reinPlaceAreaList.Add(new ReinCanPlaceArea(MathCal.Calfoot(segment, beamSpan.beamSpanStirrSubList[t].StPt, 0.001),
                                MathCal.Calfoot(segment, beamSpan.beamSpanStirrSubList[t].EndPt, 0.001), false, false));
                        }
                    }
                }
            }
            // Each crossing beam that actually intersects the segment adds a blocked band around
            // itself. The band is wider on each side when that beam has its own stirrups or texts
            // near the segment.
            for (int t = 0; t < beamSpan.BeamSpanCrossList.Count; t++)
            {
                int index = beamSpan.BeamSpanCrossList[t].Num;
                int leftOrRight = beamSpan.BeamSpanCrossList[t].Place;
                // leaderHeigh widens the band on one face and modHeigh on the other. Both start at
                // 0, so a bare crossing beam blocks only its width B.
                int leaderHeigh = 0;
                int modHeigh = 0;
                CMyLine corssLine = Floor_Rev[1].BeamSpan_Rev[index].GetLine();
                if (MathCal.IfCross(segment, corssLine) == true)
                {
                    
                    // If any drawn stirrup sub-segment of the crossing beam crosses the segment,
                    // the leader side gets 350*Scale/100. Setting fur past the count ends the loop
                    // at the first hit.
                    for (int fur = 0; fur < Floor_Rev[1].BeamSpan_Rev[index].beamSpanStirrSubList.Count; fur++)
                    {
                        if (Floor_Rev[1].BeamSpan_Rev[index].beamSpanStirrSubList[fur].ifDraw == true
                            && MathCal.IfCross(Floor_Rev[1].BeamSpan_Rev[index].beamSpanStirrSubList[fur].GetLine(), segment) == true)
                        {
                            leaderHeigh = 350 * theView.Scale / 100;

                            fur = Floor_Rev[1].BeamSpan_Rev[index].beamSpanStirrSubList.Count + 2;
                        }
                    }
                    // The crossing beam's beamText1, when shown and closer than this span's B to
                    // the segment, raises leaderHeigh to at least that text's height.
                    if (Floor_Rev[1].BeamSpan_Rev[index].beamText1.strPt != null
                        && Floor_Rev[1].BeamSpan_Rev[index].beamText1.ifShow == true)
                    {
                        double dist = MathCal.CalDist(segment, Floor_Rev[1].BeamSpan_Rev[index].beamText1.strPt, 0.001);
                        if (dist < beamSpan.B)
                        {

                            double textH = Floor_Rev[1].BeamSpan_Rev[index].beamText1.CalTextHeight1(1, theView.Scale);
                            leaderHeigh = Math.Max(leaderHeigh, (int)textH);
                        }
                    }
                    if (Floor_Rev[1].BeamSpan_Rev[index].beamText2.strPt != null
                        && Floor_Rev[1].BeamSpan_Rev[index].beamText2.ifShow == true)
                    {
                        // For beamText2, half its width is taken off the distance first, so a wide
                        // text counts as near even when its anchor is farther away. A hit raises
                        // modHeigh to 400*Scale/100.
                        double dist = MathCal.CalDist(segment, Floor_Rev[1].BeamSpan_Rev[index].beamText2.strPt, 0.001) - Floor_Rev[1].BeamSpan_Rev[index].beamText2.textW / 2;
                        if (dist < beamSpan.B)
                        {
                            double addModH = 400 * theView.Scale / 100;
                            modHeigh = Math.Max(modHeigh, (int)addModH);
                        }
                    }
                    // Place 0 checks beamText3 and Place 1 checks beamText4. A shown text raises
                    // modHeigh to at least leaderHeigh1. Other Place values leave modHeigh as is.
                    if (leftOrRight == 0)
                    {
                        if (Floor_Rev[1].BeamSpan_Rev[index].beamText3.ifShow == true)
                        {
                            modHeigh = Math.Max(leaderHeigh1, modHeigh);
                        }
                    }
                    else if (leftOrRight == 1)
                    {
                        if (Floor_Rev[1].BeamSpan_Rev[index].beamText4.ifShow == true)
                        {
                            modHeigh = Math.Max(leaderHeigh1, modHeigh);
                        }
                    }
                    // The azimuth of the beam's corner point relative to its axis decides which
                    // face gets modHeigh and which gets leaderHeigh. This keeps the wider
                    // clearance on a fixed side whichever way the beam line runs.
                    CMyPoint cornerPt = Floor_Rev[1].BeamSpan_Rev[index].GetPt(true);
                    double azi = MathCal.GetAzimuth(corssLine, cornerPt);
                    if ((azi >= 0.0 && azi <= 90.1) || azi > 270.1)
                    {
                        // Side 0 is offset by B/2+modHeigh and side 1 by B/2+leaderHeigh. The
                        // blocked band runs between their crossings with the segment, and its
                        // start is flagged as the modHeigh side.
                        CMyLine seg1 = MathCal.GetTheLine(corssLine, cornerPt, Floor_Rev[1].BeamSpan_Rev[index].B / 2 + modHeigh, 0);

                        CMyLine seg2 = MathCal.GetTheLine(corssLine, cornerPt, Floor_Rev[1].BeamSpan_Rev[index].B / 2 + leaderHeigh, 1);
                        reinPlaceAreaList.Add(new ReinCanPlaceArea(MathCal.GetLineCross(segment, seg1, 0.01),
                            MathCal.GetLineCross(segment, seg2, 0.01), true, false));
                    }
                    else
                    {
                        // Reversed orientation: modHeigh moves to side 1, and the end of the band
                        // carries the flag instead.
                        CMyLine seg1 = MathCal.GetTheLine(corssLine, cornerPt, Floor_Rev[1].BeamSpan_Rev[index].B / 2 + leaderHeigh, 0);
                        CMyLine seg2 = MathCal.GetTheLine(corssLine, cornerPt, Floor_Rev[1].BeamSpan_Rev[index].B / 2 + modHeigh, 1);
                        reinPlaceAreaList.Add(new ReinCanPlaceArea(MathCal.GetLineCross(segment, seg1, 0.01),
                            MathCal.GetLineCross(segment, seg2, 0.01), false, true));
                    }
                }
            }
            // Every blocked stretch contributes both endpoints, tagged with its index, its
            // distance from furPt and its text flag. Sorting by distance then orders them along
            // the segment.
            List<CMyExtendPoint> ptList = new List<CMyExtendPoint>();
            for (int t = 0; t < reinPlaceAreaList.AreaList.Count; t++)
            {
                CMyPoint pt = reinPlaceAreaList.AreaList[t].GetPoint(true);
                ptList.Add(new CMyExtendPoint(pt, MathCal.CalDist(furPt, pt), t, reinPlaceAreaList.AreaList[t].ifStText));
                pt = reinPlaceAreaList.AreaList[t].GetPoint(false);
                ptList.Add(new CMyExtendPoint(pt, MathCal.CalDist(furPt, pt), t, reinPlaceAreaList.AreaList[t].ifEndText));
            }
            ptList.Sort((a, b) => a.Dist.CompareTo(b.Dist));
            // The list is rebuilt to hold the free gaps between blocked stretches, each graded by
            // how well the text fits.
            reinPlaceAreaList = new ReinCanPlaceAreaList();
            // Tolerance on the fit test: with scale 100 it is 242, so a gap short of the text
            // width by up to 242 still counts as a partial fit.
            int rdh = 242 * theView.Scale / 100;
            CMyPoint strPoint = new CMyPoint();
            double width = 0.0;
            CMyLine textW = new CMyLine();
            // The reference point, text width and the text's own width line come from the bottom
            // or top text to match the segment. The width line is built from strAng converted from
            // degrees to radians.
            if (BotOrTop == true)
            {
                strPoint = beamSpan.beamText1.strPt;
                width = beamSpan.beamText1.CalTextWidth1(1, theView.Scale,121,192,80);
                textW = beamSpan.beamText1.GetwLine1(Math.PI * beamSpan.strAng / 180.0);
            }
            else
            {
                strPoint = beamSpan.beamText2.strPt;
                width = beamSpan.beamText2.CalTextWidth2(1, theView.Scale, 121,192,80);
                textW = beamSpan.beamText2.GetwLine2(Math.PI * beamSpan.strAng / 180.0);
            }
            // No blocked stretches means no gaps are created at all, and the text stays at the
            // midpoint set above.
            if (ptList.Count > 0)
            {//按照线段
                double tdist = MathCal.CalDist(furPt, ptList[0]);
                // Gaps shorter than 400 are dropped. The gap before the first blocked point has no
                // text flag at its start because it begins at the segment's own end.
                if (tdist >= 400)
                {
                    reinPlaceAreaList.AreaList.Add(new ReinCanPlaceArea(furPt, ptList[0], false, ptList[0].Bl));
                    reinPlaceAreaList.AreaList.Last().areaLong = tdist;
                    reinPlaceAreaList.AreaList.Last().Dist = MathCal.CalDist(strPoint, reinPlaceAreaList.AreaList.Last().GetMidPt());
                    // Grading, with width 1500 and rdh 242: a 1600 gap gives type 2 (full fit), a
                    // 1300 gap gives type 1 (at least 1258), and a 1000 gap gives type 0.
                    if (tdist >= width)
                    {
                        reinPlaceAreaList.AreaList.Last().placeType = 2;
                    }
                    else if (tdist >= width - rdh)
                    {
                        reinPlaceAreaList.AreaList.Last().placeType = 1;
                    }
                    else
                    {
                        reinPlaceAreaList.AreaList.Last().placeType = 0;
                    }
                }

                // Two neighbouring points from the same blocked stretch enclose that stretch, so
                // only pairs from different stretches form a gap.
                for (int t = 1; t < ptList.Count; t++)
                {
                    if (ptList[t].Num != ptList[t - 1].Num)
                    {
                        tdist = MathCal.CalDist(ptList[t], ptList[t - 1]);
                        if (tdist >= 400)
                        {
                            reinPlaceAreaList.AreaList.Add(new ReinCanPlaceArea(ptList[t - 1], ptList[t], ptList[t - 1].Bl, ptList[t].Bl));
                            reinPlaceAreaList.AreaList.Last().areaLong = tdist;
                            reinPlaceAreaList.AreaList.Last().Dist = MathCal.CalDist(strPoint, reinPlaceAreaList.AreaList.Last().GetMidPt());
                            if (tdist >= width)
                            {
                                reinPlaceAreaList.AreaList.Last().placeType = 2;
                            }
                            else if (tdist >= width - rdh)
                            {
                                reinPlaceAreaList.AreaList.Last().placeType = 1;
                            }
                            else
                            {
                                reinPlaceAreaList.AreaList.Last().placeType = 0;
                            }
                        }
                    }
                }

                // The gap after the last blocked point runs to the segment's last point and
                // carries no flag at its end.
                CMyPoint endPt = segment.GetPoint(false);
                tdist = MathCal.CalDist(endPt, ptList.Last());
                if (tdist >= 400)
                {
                    reinPlaceAreaList.AreaList.Add(new ReinCanPlaceArea(ptList.Last(), endPt, ptList.Last().Bl, false));
                    reinPlaceAreaList.AreaList.Last().areaLong = tdist;
                    reinPlaceAreaList.AreaList.Last().Dist = MathCal.CalDist(strPoint, reinPlaceAreaList.AreaList.Last().GetMidPt());
                    if (tdist >= width)
                    {
                        reinPlaceAreaList.AreaList.Last().placeType = 2;
                    }
                    else if (tdist >= width - rdh)
                    {
                        reinPlaceAreaList.AreaList.Last().placeType = 1;
                    }
                    else
                    {
                        reinPlaceAreaList.AreaList.Last().placeType = 0;
                    }
                }
                // With more than two gaps, the first and last along the segment are discarded when
                // shorter than the text width plus 800. After the first removal, Last still refers
                // to the original final gap.
                if (reinPlaceAreaList.AreaList.Count > 2)
                {
                    if (reinPlaceAreaList.AreaList.First().areaLong < width + 800)
                    {
                        reinPlaceAreaList.AreaList.RemoveAt(0);
                    }
                    if (reinPlaceAreaList.AreaList.Last().areaLong < width + 800)
                    {
                        reinPlaceAreaList.AreaList.RemoveAt(reinPlaceAreaList.AreaList.Count - 1);
                    }
                }
                // Gaps are ranked by how close their midpoint is to the text's starting point, so
                // the nearest acceptable gap is tried first.
                reinPlaceAreaList.AreaList.Sort((a, b) => a.Dist.CompareTo(b.Dist));
            }

            if (reinPlaceAreaList.AreaList.Count > 0)//按照集中标注位置
            {
                // ifGe records whether the loop settled the placement. If it stays false, the
                // nearest gap is used whatever its grade.
                bool ifGe = false;
                for (int t = 0; t < reinPlaceAreaList.AreaList.Count; t++)
                {
                    // A full-fit gap stops the search. If both ends of the text's width line,
                    // projected onto the segment, lie within this gap (tolerance 1), the text is
                    // left where it is.
                    if ( reinPlaceAreaList.AreaList[t].placeType == 2)
                    {
                        CMyPoint ptLeft = MathCal.Calfoot(segment, textW.GetPoint(true), 0.001);
                        CMyPoint ptRight = MathCal.Calfoot(segment, textW.GetPoint(false), 0.001);
                        CMyPoint ptMid = new CMyPoint((ptLeft.x + ptRight.x) / 2.0, (ptLeft.y + ptRight.y) / 2.0, 0);
                        if (!MathCal.IfOnLine(reinPlaceAreaList.AreaList[t], ptLeft,1) || !MathCal.IfOnLine(reinPlaceAreaList.AreaList[t], ptRight,1))
                        {
                            // For the bottom text, the anchor moves to the end of the gap nearer
                            // the text's current centre.
                            if (BotOrTop == true)
                            {
                                if (MathCal.CalDist(reinPlaceAreaList.AreaList[t].GetPoint(true), ptMid)
                                    < MathCal.CalDist(reinPlaceAreaList.AreaList[t].GetPoint(false), ptMid))
                                {
                                    beamSpan.beamText1.strPt = reinPlaceAreaList.AreaList[t].GetPoint(true);
                                }
                                else
                                {
                                    beamSpan.beamText1.strPt = reinPlaceAreaList.AreaList[t].GetPoint(false);
                                }
                                CMyPoint midPt = reinPlaceAreaList.AreaList[t].GetMidPt();
                                // A short line from the gap midpoint to its foot on CutLine is
                                // offset 10 to each side. Whichever offset line is closer to the
                                // new anchor decides whether bl2 or bl3 is set to 1.
                                CMyLine ss = new CMyLine(midPt, MathCal.Calfoot(beamSpan.CutLine, midPt, 0.001));
                                CMyLine leftS = MathCal.GetTheLine(ss, ss.GetPoint(true), 10, 0);
                                CMyLine rightS = MathCal.GetTheLine(ss, ss.GetPoint(true), 10, 1);
                                if (MathCal.CalDist(leftS, beamSpan.beamText1.strPt, 0.001) <= MathCal.CalDist(rightS, beamSpan.beamText1.strPt, 0.001))
                                {
                                    beamSpan.beamText1.bl1 = 0;
                                    beamSpan.beamText1.bl2 = 1;
                                    beamSpan.beamText1.bl3 = 0;

                                }
                                else
                                {
                                    beamSpan.beamText1.bl1 = 0;
                                    beamSpan.beamText1.bl2 = 0;
                                    beamSpan.beamText1.bl3 = 1;
                                }
                                ifGe = true;
                            }
                            else
                            {
                                if (MathCal.CalDist(reinPlaceAreaList.AreaList[t].GetPoint(true), ptMid)
                                    < MathCal.CalDist(reinPlaceAreaList.AreaList[t].GetPoint(false), ptMid))
                                {
                                    // The top text is placed inside the gap: half its width plus
                                    // 25 from the gap end nearer the text's centre, so the whole
                                    // text lies inside the gap.
                                    beamSpan.beamText2.strPt = MathCal.GetPointOnLine(reinPlaceAreaList.AreaList[t], true, width / 2 + 25);
                                }
                                else
                                {
                                    beamSpan.beamText2.strPt = MathCal.GetPointOnLine(reinPlaceAreaList.AreaList[t], false, width / 2 + 25);
                                }
                                ifGe = true;
                            }
                        }
                        else
                        {
                            ifGe = true;
                        }
                        // Pushing t past the count ends the loop, so only the first type 2 or type
                        // 1 gap in ranked order is used. Type 0 gaps are passed over.
                        t = reinPlaceAreaList.AreaList.Count + 2;
                    }
                    else if (reinPlaceAreaList.AreaList[t].placeType == 1)
                    {
                        // In a partial-fit gap, the end is chosen by the text flag. A flagged
                        // start (next to a crossing-beam band with a shown text) puts the text at
                        // the start, otherwise at the end.
                        if (BotOrTop == true)
                        {
                            if (reinPlaceAreaList.AreaList[t].ifStText)
                            {
                                beamSpan.beamText1.strPt = reinPlaceAreaList.AreaList[t].GetPoint(true);
                            }
                            else
                            {
                                beamSpan.beamText1.strPt = reinPlaceAreaList.AreaList[t].GetPoint(false);
                            }
                            CMyPoint midPt = reinPlaceAreaList.AreaList[t].GetMidPt();
                            CMyLine ss = new CMyLine(midPt, MathCal.Calfoot(beamSpan.CutLine, midPt, 0.001));
                            CMyLine leftS = MathCal.GetTheLine(ss, ss.GetPoint(true), 10, 0);
                            CMyLine rightS = MathCal.GetTheLine(ss, ss.GetPoint(true), 10, 1);
                            if (MathCal.CalDist(leftS, beamSpan.beamText1.strPt, 0.001) <= MathCal.CalDist(rightS, beamSpan.beamText1.strPt, 0.001))
                            {
                                beamSpan.beamText1.bl1 = 0;
                                beamSpan.beamText1.bl2 = 1;
                                beamSpan.beamText1.bl3 = 0;

                            }
                            else
                            {
                                beamSpan.beamText1.bl1 = 0;
                                beamSpan.beamText1.bl2 = 0;
                                beamSpan.beamText1.bl3 = 1;

                            }
                            ifGe = true;
                        }
                        else
                        {
                            if (reinPlaceAreaList.AreaList[t].ifStText)
                            {
                                beamSpan.beamText2.strPt = MathCal.GetPointOnLine(reinPlaceAreaList.AreaList[t], true, width / 2 + 25);
                            }
                            else
                            {
                                beamSpan.beamText2.strPt = MathCal.GetPointOnLine(reinPlaceAreaList.AreaList[t], false, width / 2 + 25);
                            }
                            ifGe = true;

                        }
                        // As with a full fit, the search stops at the first partial-fit gap.
                        t = reinPlaceAreaList.AreaList.Count + 2;
                    }
                }  
                // When every gap is type 0, the nearest gap, AreaList[0], is used. The end and
                // side are chosen by the same rules as for a partial fit.
                if(ifGe == false)
                {
                    if(BotOrTop == true)
                    {
                        if (reinPlaceAreaList.AreaList[0].ifStText)
                        {
                            beamSpan.beamText1.strPt = reinPlaceAreaList.AreaList[0].GetPoint(true);
                        }
                        else
                        {
                            beamSpan.beamText1.strPt = reinPlaceAreaList.AreaList[0].GetPoint(false);
                        }
                        CMyPoint midPt = reinPlaceAreaList.AreaList[0].GetMidPt();
                        CMyLine ss = new CMyLine(midPt, MathCal.Calfoot(beamSpan.CutLine, midPt, 0.001));
                        CMyLine leftS = MathCal.GetTheLine(ss, ss.GetPoint(true), 10, 0);
                        CMyLine rightS = MathCal.GetTheLine(ss, ss.GetPoint(true), 10, 1);
                        if (MathCal.CalDist(leftS, beamSpan.beamText1.strPt, 0.001) <= MathCal.CalDist(rightS, beamSpan.beamText1.strPt, 0.001))
                        {
                            beamSpan.beamText1.bl1 = 0;
                            beamSpan.beamText1.bl2 = 1;
                            beamSpan.beamText1.bl3 = 0;

                        }
                        else
                        {
                            beamSpan.beamText1.bl1 = 0;
                            beamSpan.beamText1.bl2 = 0;
                            beamSpan.beamText1.bl3 = 1;

                        }
                    }
                    else
                    {
                        // The top text again goes half its width plus 25 inside the gap, measured
                        // from the end picked by the flag.
                        if (reinPlaceAreaList.AreaList[0].ifStText)
                        {
                            beamSpan.beamText2.strPt = MathCal.GetPointOnLine(reinPlaceAreaList.AreaList[0], true, width / 2 + 25);
                        }
                        else
                        {
                            beamSpan.beamText2.strPt = MathCal.GetPointOnLine(reinPlaceAreaList.AreaList[0], false, width / 2 + 25);
                        }
                    }
                }
            }
        }
	}
}
