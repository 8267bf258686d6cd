/*
 * Builds one set of envelope reinforcement values for each beam span of the drawn beam components
 * on Floor_Rev[1], written in place on each BeamSpan_Rev entry, from the per-floor beam results in
 * Floor for every floor index in calFloorList. A single method runs fixed stages: it settles each
 * span's Nfb, then per span gathers maxima of bottom, support-top, mid-top, torsion and stirrup
 * values across every listed floor, scales them by factors chosen from BeamSpanType, lifts the
 * support-top values to a minimum area and to the mid-top value, adds torsion steel and builds
 * stirrup segments. Most fields are merged with Math.Max or Math.Min, so whatever a span holds
 * before the call takes part in the result. Each span's BeamListArr must hold one list per entry
 * of calFloorList, in the same order, because the index cal_i addresses both.
 */
using MyProjectInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using MyClass;
using System.Windows.Forms;
using MyMath;
namespace MyProjectInfo
{
    /// <summary>
    ///计算期望值
    /// </summary>
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// beam_001001 supplies the scale factors dou_Num0 to dou_Num13 and the boo_Num35 switch;
        /// mRelate is read only for ModelType, which decides how support bottom steel is read;
        /// calFloorList holds indices into Floor whose beams feed the envelope. Nothing is
        /// returned: every result lives on Floor_Rev[1].BeamSpan_Rev entries and their stirrup
        /// lists, and floor-wide beamGradeStr.
        /// </summary>
        public void GetBeamControlRein(BEAM001001 beam_001001, List<int> calFloorList, CSimModelRelateInfo mRelate)
        {
            ///选筋 按照根号比值控制
            {
                ///最小按照5肢筋控制
                int tempNfeMin = 5;
                // First pass: finds the smallest Nfb among spans of type 0, 5, 6 or 7 in drawn
                // components, so tempNfeMin can only fall from its start value. BeamComp is walked
                // from 1 to BeamCompNum inclusive, so index 0 is never read. Example: spans of
                // those types holding Nfb 5, 3 and 2 leave tempNfeMin at 2.
                for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
                {
                    // Components with IfDraw false are skipped in all three passes, so their spans
                    // receive nothing from this method.
                    if (Floor_Rev[1].BeamComp[i].IfDraw == false)
                        continue;
                    // BeamSpanIndexList holds indices into BeamSpan_Rev, so several components can
                    // reach spans through the same array.
                    for (int t = 0; t < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; t++)
                    {
                        int tempBmSpanIndex = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[t];
                        // Only these four types feed the minimum; spans of type 1 or 4 are updated
                        // in the next pass but never lower tempNfeMin.
                        if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 0 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 5 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 6 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 7)
                        {
                            tempNfeMin = Math.Min(tempNfeMin, Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb);
                        }
                    }
                }
                // Second pass: spans of type 0, 1, 4, 5, 6 or 7 whose Nfb is still exactly 5 take
                // the floor-wide minimum found above. Spans with any other Nfb, and spans of type
                // 2 or 3, keep their own. Example: with tempNfeMin at 2, a type-1 span holding 5
                // becomes 2, while one holding 3 stays 3.
                for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
                {
                    if (Floor_Rev[1].BeamComp[i].IfDraw == false)
                        continue;
                    for (int t = 0; t < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; t++)
                    {
                        int tempBmSpanIndex = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[t];
                        if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 0 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 1 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 4 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 5 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 6 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 7)
                        {
                            // The test is exact equality, so a span holding 6 or more is left
                            // alone here even though it is above the minimum.
                            if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb == 5)
                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb = tempNfeMin;
                        }
                    }
                }

                // Third pass does all per-span work. Each block below reads values set by earlier
                // blocks in this same iteration (Nfb, Fy, Rcb, the _old envelopes, TopVerRebar),
                // so their order must be kept.
                for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
                {
                    if (Floor_Rev[1].BeamComp[i].IfDraw == false)
                        continue;
                    for (int t = 0; t < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; t++)
                    {
                        int tempBmSpanIndex = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[t];
                        // ifSetFy records whether any source beam was read for this span on any
                        // listed floor; it guards the one-time choice of beamGradeStr, so a span
                        // with no source beams cannot set it from an untouched Fy.
                        bool ifSetFy = false;
                        ///这一部分操作都是取最大值
                        for (int cal_i = 0; cal_i < calFloorList.Count; cal_i++)
                        {
                            // Each element of BeamListArr[cal_i] gives, through Num, a source beam
                            // index in Floor[calFloorList[cal_i]].Beam, and through Dir its
                            // orientation along the span. The code treats the list as ordered from
                            // span start to span end: the first and last elements are taken as the
                            // beams at the two supports.
                            for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count; j++)
                            {
                                int tempBmIndex = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][j].Num;
                                // BAst is read at nine stations, indices 0 to 8, so
                                // BotVerRebar_old becomes the largest bottom value at any station
                                // of any source beam on any listed floor, or the span's prior
                                // value if larger.
                                for (int t2 = 0; t2 < 9; t2++)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar_old, Floor[calFloorList[cal_i]].Beam[tempBmIndex].BAst[t2]);
                                }
                                // Nfb keeps the smallest value seen, after the two passes above;
                                // example: a span at 3 with source beams at 2 and 4 ends at 2, and
                                // 2 then picks the minimum-ratio row and stirrup end-zone length
                                // below.
                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb = Math.Min(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb, Floor[calFloorList[cal_i]].Beam[tempBmIndex].Nfb);
                                // Fy and Fyv keep the largest value seen; Fy later divides in the
                                // minimum ratio, and Fyv picks the stirrup grade strings.
                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fy = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fy, Floor[calFloorList[cal_i]].Beam[tempBmIndex].Fy);
                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv, Floor[calFloorList[cal_i]].Beam[tempBmIndex].Fyv);
                                // Rcb keeps the smallest value seen, so the fc lookup below uses
                                // the lowest Rcb among all source beams.
                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Rcb = Math.Min(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Rcb, Floor[calFloorList[cal_i]].Beam[tempBmIndex].Rcb);
                                // Set once any source beam has been merged, on any floor.
                                ifSetFy = true;

                            }
                        }


                        // beamGradeStr is floor-wide and set only once, by the first span in
                        // component and span order that has source beams; later spans never change
                        // it even if their Fy differs. Fy 210 and 270 share a string, and any Fy
                        // other than the four listed takes the last one.
                        if (Floor_Rev[1].beamGradeStr == null && ifSetFy)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fy == 210 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fy == 270)
                            { Floor_Rev[1].beamGradeStr = "#"; }
                            else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fy == 300)
                            { Floor_Rev[1].beamGradeStr = "&"; }
                            else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fy == 360)
                            { Floor_Rev[1].beamGradeStr = "$"; }
                            else
                            { Floor_Rev[1].beamGradeStr = "'"; }
                        }
                        // Grade_Fyv is chosen by ranges, unlike the exact matches used for segment
                        // Grade below: up to 270, above 270 to 300, above 300 to 360, and above
                        // 360 to 435. A Fyv above 435 leaves Grade_Fyv as it was. Example: Fyv 400
                        // takes the fourth string here and also the last string in the exact-match
                        // chains.
                        if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv <= 270)
                        {
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Grade_Fyv = "#";
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv > 270 && Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv <= 300)
                        {
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Grade_Fyv = "&";
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv > 300 && Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv <= 360)
                        {
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Grade_Fyv = "$";
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv > 360 && Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv <= 435)
                        {
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Grade_Fyv = "'";
                        }
                        // Per floor, the source beams are split into thirds of their summed
                        // length: the two end thirds feed StVerRebar_old and EndVerRebar_old, the
                        // middle third feeds TopVerRebar. Splice values and support bottom values
                        // are gathered in the same loop.
                        for (int cal_i = 0; cal_i < calFloorList.Count; cal_i++)
                        {
                            ///梁分成3/3区域
                            double longThree = 0;
                            double longTemp = 0;
                            // longThree first sums each source beam's line length on this floor.
                            // Example: beams of 3000, 4000 and 2000 give 9000, so each third is
                            // 3000.
                            for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count; j++)
                            {
                                int tempBmIndex = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][j].Num;
                                longThree += Floor[calFloorList[cal_i]].Beam[tempBmIndex].GetLine().GetLineLong();
                            }
                            // longTemp keeps the full length so longThree can be restored after
                            // the start walk consumes it.
                            longTemp = longThree;
                            longThree = longTemp / 3;
                            // indexStart and indexEnd record the list position of the beam holding
                            // each third boundary, indexStartNum and indexEndNum the station
                            // offset of that boundary inside the beam, and startDir and endDir
                            // which way its stations are read. The -1 offsets stay only if no beam
                            // reaches a boundary.
                            int indexStart = 0;
                            int indexEndStart = 0;
                            bool startDir = true;
                            int indexEnd = 0;
                            int indexEndEnd = 0;
                            bool endDir = true;
                            int indexStartNum = -1;
                            int indexEndNum = -1;
                            // Skipped for an empty list, since First() and Last() would throw on
                            // it.
                            if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count > 0)
                            {
                                ///端支座区域
                                ///用中间数据，根据端支座钢筋大小修改跨中数值
                                {
                                    // StSplice takes the larger of its own value and the splice
                                    // value at the source beam end that lies at the span start:
                                    // the beam's StSplice when Dir is true, its EndSplice when the
                                    // beam runs reversed.
                                    int StSplice = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].First().Num;
                                    if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].First().Dir)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StSplice = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StSplice, Floor[calFloorList[cal_i]].Beam[StSplice].StSplice);
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StSplice = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StSplice, Floor[calFloorList[cal_i]].Beam[StSplice].EndSplice);
                                    }
                                    // The local StSplice is reused to hold the last beam's index;
                                    // EndSplice is merged with the mirrored rule, the beam's
                                    // EndSplice when Dir is true and its StSplice when reversed.
                                    StSplice = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Last().Num;
                                    if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Last().Dir)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndSplice = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndSplice, Floor[calFloorList[cal_i]].Beam[StSplice].EndSplice);
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndSplice = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndSplice, Floor[calFloorList[cal_i]].Beam[StSplice].StSplice);
                                    }
                                }
                            }
                            // Support bottom steel: the source beam at each span end gives
                            // StBotVerReBar_old or EndBotVerReBar_old from its BAst stations
                            // nearest that support, picked by Dir and ModelType. A ModelType
                            // matching neither string leaves both values unchanged.
                            if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count > 0)
                            {
                                ///查看是否有错位，用1区钢筋与2区钢筋比较，以及用4区钢筋与3区钢筋比较
                                ///左端支座
                                {
                                    int StSplice = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].First().Num;
                                    if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].First().Dir)
                                    {
                                        // For the first model type, a splice value of 0 at that
                                        // end widens the read to the end station and its neighbor
                                        // (0 and 1, or 7 and 8); any other splice value reads the
                                        // end station alone.
                                        if (mRelate.ModelType == "PKPM")
                                        {
                                            if (Floor[calFloorList[cal_i]].Beam[StSplice].StSplice == 0)////一级钢筋//1区间
                                            {
                                                // Example: BAst[0] = 800 and BAst[1] = 950 give 950
                                                // here, while a non-zero StSplice would have read
                                                // only 800.
                                                double tempVal = Math.Max(Floor[calFloorList[cal_i]].Beam[StSplice].BAst[0], Floor[calFloorList[cal_i]].Beam[StSplice].BAst[1]);
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, tempVal);
                                            }
                                            else
                                            {///二级筋//2区间
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, Floor[calFloorList[cal_i]].Beam[StSplice].BAst[0]);
                                            }
                                        }
                                        else if (mRelate.ModelType == "YJK")
                                        {
                                            // The second model type always reads only the end
                                            // station, whatever the splice value.
                                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, Floor[calFloorList[cal_i]].Beam[StSplice].BAst[0]);
                                        }
                                    }
                                    else
                                    {
                                        // Reversed start beam: its stations 8 and 7 lie at the
                                        // span start, and its EndSplice decides whether 7 is also
                                        // read.
                                        if (mRelate.ModelType == "PKPM")
                                        {
                                            if (Floor[calFloorList[cal_i]].Beam[StSplice].EndSplice == 0)////一级钢筋//1区间
                                            {
                                                double tempVal = Math.Max(Floor[calFloorList[cal_i]].Beam[StSplice].BAst[7], Floor[calFloorList[cal_i]].Beam[StSplice].BAst[8]);
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, tempVal);
                                            }
                                            else
                                            {///二级筋//2区间
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, Floor[calFloorList[cal_i]].Beam[StSplice].BAst[8]);
                                            }
                                        }
                                        else if (mRelate.ModelType == "YJK")
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, Floor[calFloorList[cal_i]].Beam[StSplice].BAst[8]);
                                        }
                                    }
                                    ///右端支座
                                    StSplice = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Last().Num;
                                    // The right support mirrors the left: a beam with Dir true
                                    // ends at the span end, so stations 8 and 7 with its
                                    // EndSplice; a reversed beam uses stations 0 and 1 with its
                                    // StSplice.
                                    if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Last().Dir)
                                    {
                                        if (mRelate.ModelType == "PKPM")
                                        {
                                            if (Floor[calFloorList[cal_i]].Beam[StSplice].EndSplice == 0)////一级钢筋
                                            {
                                                double tempVal = Math.Max(Floor[calFloorList[cal_i]].Beam[StSplice].BAst[7], Floor[calFloorList[cal_i]].Beam[StSplice].BAst[8]);
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, tempVal);
                                            }
                                            else
                                            {///二级筋
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, Floor[calFloorList[cal_i]].Beam[StSplice].BAst[8]);
                                            }
                                        }
                                        else if (mRelate.ModelType == "YJK")
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, Floor[calFloorList[cal_i]].Beam[StSplice].BAst[8]);
                                        }
                                    }
                                    else
                                    {
                                        if (mRelate.ModelType == "PKPM")
                                        {
                                            if (Floor[calFloorList[cal_i]].Beam[StSplice].StSplice == 0)////一级钢筋
                                            {
                                                double tempVal = Math.Max(Floor[calFloorList[cal_i]].Beam[StSplice].BAst[0], Floor[calFloorList[cal_i]].Beam[StSplice].BAst[1]);
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, tempVal);
                                            }
                                            else
                                            {///二级筋
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, Floor[calFloorList[cal_i]].Beam[StSplice].BAst[0]);
                                            }
                                        }
                                        else if (mRelate.ModelType == "YJK")
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, Floor[calFloorList[cal_i]].Beam[StSplice].BAst[0]);
                                        }
                                    }
                                }

                                // Walk from the span start: each beam shorter than what is left of
                                // the first third adds all nine TAst stations to StVerRebar_old
                                // and its length is taken off longThree; the first beam at least
                                // as long as the remainder holds the boundary.
                                for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count; j++)
                                {
                                    int tempBmIndex = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][j].Num;
                                    double tempBmLong = Floor[calFloorList[cal_i]].Beam[tempBmIndex].GetLine().GetLineLong();
                                    // The >= test makes a beam ending exactly on the boundary the
                                    // boundary beam, so only its stations up to the capped offset
                                    // are read.
                                    if (tempBmLong >= longThree)
                                    {
                                        // The remaining length over one eighth of the beam length
                                        // gives the boundary's station offset, passed through
                                        // MathCal.GetModule and then capped at 8 so it stays
                                        // inside TAst. Example: 3000 remaining in a 6000 beam
                                        // gives 3000 / 750 = 4 as the ratio passed on.
                                        int tempModu = MathCal.GetModule(longThree / (tempBmLong / 8), 1);
                                        tempModu = Math.Min(tempModu, 8);
                                        indexStart = j;
                                        indexStartNum = tempModu;
                                        // With Dir true the beam runs in span direction, so
                                        // stations 0 up to tempModu lie inside the start third; a
                                        // reversed beam reads stations 8 down to 8 - tempModu.
                                        // Either way tempModu + 1 stations are read.
                                        if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][j].Dir)
                                        {
                                            startDir = true;
                                            for (int t2 = 0; t2 <= tempModu; t2++)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old, Floor[calFloorList[cal_i]].Beam[tempBmIndex].TAst[t2]);
                                            }
                                        }
                                        else
                                        {
                                            startDir = false;
                                            for (int t2 = 8; t2 >= 8 - tempModu; t2--)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old, Floor[calFloorList[cal_i]].Beam[tempBmIndex].TAst[t2]);
                                            }
                                        }
                                        // Setting j past Count ends the loop after the boundary
                                        // beam, so no later beam adds to StVerRebar_old.
                                        j = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count + 2;
                                    }
                                    else
                                    {
                                        // A beam wholly inside the start third contributes every
                                        // station.
                                        for (int t2 = 0; t2 < 9; t2++)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old, Floor[calFloorList[cal_i]].Beam[tempBmIndex].TAst[t2]);
                                        }
                                        // What is left of the third shrinks by this beam. Example:
                                        // 3000 less a 2000 beam leaves 1000 for the next one.
                                        longThree -= tempBmLong;
                                    }
                                }
                                // longThree is restored, since the start walk reduced it, and the
                                // same walk runs from the last beam backwards for EndVerRebar_old.
                                longThree = longTemp / 3;
                                for (int j = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count - 1; j >= 0; j--)
                                {
                                    int tempBmIndex = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][j].Num;
                                    double tempBmLong = Floor[calFloorList[cal_i]].Beam[tempBmIndex].GetLine().GetLineLong();
                                    if (tempBmLong >= longThree)
                                    {
                                        int tempModu = MathCal.GetModule(longThree / (tempBmLong / 8), 1);
                                        tempModu = Math.Min(tempModu, 8);
                                        indexEnd = j;
                                        indexEndNum = tempModu;
                                        // Orientation is inverted relative to the start walk: a
                                        // beam with Dir false has its station 0 toward the span
                                        // end, so it reads 0 up to tempModu and records endDir
                                        // true. endDir true therefore means the beam's station 0
                                        // faces the span end.
                                        if (!Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][j].Dir)
                                        {
                                            endDir = true;
                                            for (int t2 = 0; t2 <= tempModu; t2++)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old, Floor[calFloorList[cal_i]].Beam[tempBmIndex].TAst[t2]);
                                            }
                                        }
                                        else
                                        {
                                            endDir = false;
                                            for (int t2 = 8; t2 >= 8 - tempModu; t2--)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old, Floor[calFloorList[cal_i]].Beam[tempBmIndex].TAst[t2]);
                                            }
                                        }
                                        // j = -1 ends the backward loop after the boundary beam.
                                        j = -1;
                                    }
                                    else
                                    {
                                        // A beam wholly inside the end third contributes every
                                        // station to EndVerRebar_old.
                                        for (int t2 = 0; t2 < 9; t2++)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old, Floor[calFloorList[cal_i]].Beam[tempBmIndex].TAst[t2]);
                                        }
                                        longThree -= tempBmLong;
                                    }
                                }
                                // Middle third: TopVerRebar takes the largest TAst over stations
                                // between the two boundaries. When both boundaries fall in one
                                // beam, only stations from indexStartNum to 8 - indexEndNum are
                                // read, or the mirrored range when reversed. Example: one beam
                                // with Dir true and both offsets 3 reads stations 3 to 5; if the
                                // offsets pass each other, the loop reads nothing.
                                if (indexStart == indexEnd)
                                {
                                    // The Count checks guard the indexing; with a non-empty list
                                    // the recorded positions are already in range.
                                    if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count > indexStart)
                                    {
                                        int index = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][indexStart].Num;
                                        if (startDir)
                                        {
                                            for (int k = indexStartNum; k <= 8 - indexEndNum; k++)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar, Floor[calFloorList[cal_i]].Beam[index].TAst[k]);
                                            }
                                        }
                                        else
                                        {
                                            for (int k = 8 - indexStartNum; k >= indexEndNum; k--)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar, Floor[calFloorList[cal_i]].Beam[index].TAst[k]);
                                            }
                                        }
                                    }
                                }
                                else if (indexEnd - indexStart >= 1)
                                {
                                    // Boundaries in different beams: the start boundary beam
                                    // contributes from its boundary station to its far end, the
                                    // end boundary beam likewise, and every beam strictly between
                                    // them contributes all stations. If indexEnd is below
                                    // indexStart neither branch runs, and this floor adds nothing
                                    // to TopVerRebar.
                                    int index = 0;
                                    if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count > indexStart)
                                    {
                                        index = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][indexStart].Num;
                                        // startDir true reads indexStartNum up to 8; a reversed
                                        // beam reads 8 - indexStartNum down to 0, the same
                                        // middle-side stations counted from its other end.
                                        if (startDir)
                                        {
                                            for (int k = indexStartNum; k <= 8; k++)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar, Floor[calFloorList[cal_i]].Beam[index].TAst[k]);
                                            }
                                        }
                                        else
                                        {
                                            for (int k = 8 - indexStartNum; k >= 0; k--)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar, Floor[calFloorList[cal_i]].Beam[index].TAst[k]);
                                            }
                                        }
                                    }
                                    if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count > indexEnd)
                                    {
                                        index = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][indexEnd].Num;
                                        // endDir true means station 0 faces the span end, so
                                        // stations from indexEndNum up to 8 lie toward the middle;
                                        // otherwise 8 - indexEndNum down to 0.
                                        if (endDir)
                                        {
                                            for (int k = indexEndNum; k <= 8; k++)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar, Floor[calFloorList[cal_i]].Beam[index].TAst[k]);
                                            }
                                        }
                                        else
                                        {
                                            for (int k = 8 - indexEndNum; k >= 0; k--)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar, Floor[calFloorList[cal_i]].Beam[index].TAst[k]);
                                            }
                                        }
                                    }
                                    // Beams wholly inside the middle third contribute all nine
                                    // stations.
                                    for (int k = indexStart + 1; k < indexEnd; k++)
                                    {
                                        if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count > k)
                                        {
                                            index = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][k].Num;
                                            for (int t2 = 0; t2 <= 8; t2++)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar, Floor[calFloorList[cal_i]].Beam[index].TAst[t2]);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        ///选筋 1/0.8/1.2/1.5/-0.8/-0.5
                        if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 0 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 5 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 6)
                        {
                            // MathCal.ReinBlownUp turns each _old envelope into its final value
                            // with a factor from beam_001001: all three bottom values share one
                            // factor and both support-top values another. Types 0, 5 and 6 use
                            // dou_Num0 and dou_Num1. TopVerRebar is not scaled, and a type outside
                            // 0 to 7 leaves the final fields as they were.
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar_old, beam_001001.dou_Num0);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old, beam_001001.dou_Num1);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old, beam_001001.dou_Num1);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, beam_001001.dou_Num0);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, beam_001001.dou_Num0);
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 1)
                        {
                            // Type 1 uses dou_Num10 for the bottom values and dou_Num11 for the
                            // support-top values.
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar_old, beam_001001.dou_Num10);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old, beam_001001.dou_Num11);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old, beam_001001.dou_Num11);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, beam_001001.dou_Num10);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, beam_001001.dou_Num10);
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 7)
                        {
                            // Type 7 uses dou_Num12 for the bottom values and dou_Num13 for the
                            // support-top values.
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar_old, beam_001001.dou_Num12);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old, beam_001001.dou_Num13);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old, beam_001001.dou_Num13);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, beam_001001.dou_Num12);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, beam_001001.dou_Num12);
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 4)
                        {
                            // Type 4 uses dou_Num2 for the bottom values and dou_Num3 for the
                            // support-top values.
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar_old, beam_001001.dou_Num2);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old, beam_001001.dou_Num3);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old, beam_001001.dou_Num3);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, beam_001001.dou_Num2);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, beam_001001.dou_Num2);
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 2)
                        {
                            // Type 2 uses dou_Num4 for the bottom values and dou_Num5 for the
                            // support-top values.
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar_old, beam_001001.dou_Num4);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old, beam_001001.dou_Num5);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old, beam_001001.dou_Num5);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, beam_001001.dou_Num4);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, beam_001001.dou_Num4);
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 3)
                        {
                            // Type 3 uses dou_Num6 for the bottom values and dou_Num7 for the
                            // support-top values.
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar_old, beam_001001.dou_Num6);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old, beam_001001.dou_Num7);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old, beam_001001.dou_Num7);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar_old, beam_001001.dou_Num6);
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar = MathCal.ReinBlownUp(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar_old, beam_001001.dou_Num6);
                        }

                        ///最小配筋率
                        #region 
                        {
                            // Minimum area for the support-top values: a percentage chosen from
                            // Nfb, fc and Fy is turned into a ratio, then multiplied by B and by H
                            // less 42.5 and divided by 100.
                            double findMinBotVerRebar = 0;

                            ///混凝土强度
                            double fc = 1.43;
                            // fc comes from Rcb: 30 or below gives 1.43; exactly 35, 40, 45 or 50
                            // give the listed values; any other value above 30, such as 32 or 55,
                            // gives 1.96.
                            if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Rcb <= 30)
                                fc = 1.43;
                            else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Rcb == 35)
                                fc = 1.57;
                            else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Rcb == 40)
                                fc = 1.71;
                            else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Rcb == 45)
                                fc = 1.80;
                            else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Rcb == 50)
                                fc = 1.89;
                            else
                                fc = 1.96;
                            // Nfb 0 or 1 use a floor of 0.4 and coefficient 80; 2 uses 0.3 and 65;
                            // 3 or 4 use 0.25 and 55; any other value, 5 and above included, uses
                            // 0.2 and 45. The larger of the floor and coefficient * fc / Fy is a
                            // percentage, divided by 100. Example: Rcb 30, Nfb 2, Fy 360 gives 65
                            // * 1.43 / 360 = 0.258, below 0.3, so the ratio is 0.003.
                            if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb == 1
                                || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb == 0
                                )
                            {
                                findMinBotVerRebar = (Math.Max(0.4, 80 * fc / Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fy) / 100);
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb == 2)
                            {
                                findMinBotVerRebar = (Math.Max(0.3, 65 * fc / Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fy) / 100);
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb == 3
                              || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb == 4
                              )
                            {
                                findMinBotVerRebar = (Math.Max(0.25, 55 * fc / Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fy) / 100);
                            }
                            else
                            {
                                findMinBotVerRebar = (Math.Max(0.2, 45 * fc / Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fy) / 100);
                            }
                            // Continuing the example with B 300 and H 600: 0.003 * 300 * 557.5 /
                            // 100 = 5.02.
                            double AssMin = findMinBotVerRebar * Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].B * (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].H - 42.5) / 100;
                            // Only StVerRebar and EndVerRebar are raised to AssMin; the bottom
                            // values and TopVerRebar are not checked.
                            if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar < AssMin)
                            {
                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar = AssMin;
                            }
                            if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar < AssMin)
                            {
                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar = AssMin;
                            }
                        }
                        #endregion
                        // Each support-top value is then raised to at least the unscaled mid-span
                        // top value TopVerRebar, after the minimum, so the larger of the two wins.
                        if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar < Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar)
                        {
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar;
                        }
                        if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar < Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar)
                        {
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar;
                        }

                        ///抗扭钢筋
                        {
                            // Torsion: AntiVerRebar keeps the largest ToAstt and Ast1 the largest
                            // ToAst1 among all source beams of all listed floors, merged with what
                            // the span already held.
                            for (int cal_i = 0; cal_i < calFloorList.Count; cal_i++)
                            {
                                for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count; j++)
                                {
                                    int tempBmIndex = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][j].Num;
                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAstt);
                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Ast1 = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Ast1, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAst1);
                                }
                            }
                            // One three-hundredth of AntiVerRebar is added to eight longitudinal
                            // values: the final top, bottom and mid values and the two support-top
                            // _old values. BotVerRebar_old and the support bottom _old values are
                            // left as they were. Example: AntiVerRebar 600 adds 2 to each.
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar += Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar / 300;
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar += Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar / 300;
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StVerRebar_old += Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar / 300;
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndVerRebar_old += Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar / 300;

                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BotVerRebar += Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar / 300;
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].StBotVerReBar += Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar / 300;
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].EndBotVerReBar += Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar / 300;

                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].TopVerRebar += Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar / 300;

                            // AntiVerRebar is stored as a third of its value only after the
                            // additions, which must read the undivided total; in the example 600
                            // becomes 200.
                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].AntiVerRebar /= 3;
                        }

                        {///箍筋
                            // isSame stays true only when the existing stirrup segment list has as
                            // many entries as the source beam list of every listed floor, so
                            // segment j can be paired with beam j.
                            bool isSame = true;
                            for (int cal_i = 0; cal_i < calFloorList.Count; cal_i++)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.Count != Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count)
                                {
                                    isSame = false;
                                    // Pushing cal_i past the count ends the loop at the first
                                    // mismatch.
                                    cal_i = calFloorList.Count + 2;
                                }
                            }
                            ///变截面梁或者多跨梁取
                            ///如果变截面梁或者多跨梁，部分工况会出错
                            if (isSame && (!(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].ifMultSec || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].IsCyclic) || (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].ifMultSec && Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].ifBend == 1)))
                            {
                                ///经校核，一部勾选取小工况下的箍筋配置，所以这里不用区分，直接按照二部来
                                for (int cal_i = 0; cal_i < calFloorList.Count; cal_i++)
                                {
                                    // Reached only when the counts match and the span is neither
                                    // ifMultSec nor IsCyclic, or is ifMultSec with ifBend equal to
                                    // 1. Segment j takes the largest ToAsv and ToAsvm of beam j
                                    // over all listed floors.
                                    for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.Count; j++)
                                    {
                                        int tempBmIndex = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][j].Num;
                                        Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].Asv = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].Asv, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsv);
                                        Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsvm);
                                        // Segment Grade uses exact Fyv matches, so a Fyv such as
                                        // 400 or 435 takes the last string; it is rewritten on
                                        // each pass from the same span Fyv.
                                        if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 210 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 270)
                                        { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].Grade = "#"; }
                                        else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 300)
                                        { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].Grade = "&"; }
                                        else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 360)
                                        { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].Grade = "$"; }
                                        else
                                        { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].Grade = "'"; }


                                        // The source beam's end points form a line whose azimuth
                                        // is compared with the segment's own line, to tell whether
                                        // beam j runs the same way as segment j.
                                        CMyPoint p1 = Floor[calFloorList[cal_i]].Beam[tempBmIndex].GetPt(true);
                                        CMyPoint p2 = Floor[calFloorList[cal_i]].Beam[tempBmIndex].GetPt(false);

                                        MyClass.CMyLine l1 = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].GetLine();
                                        MyClass.CMyLine l2 = new MyClass.CMyLine(p1, p2);
                                        double startAngel = MathCal.GetAzimuth(l1, l1.GetPoint(true));
                                        double endAngel = MathCal.GetAzimuth(l2, l2.GetPoint(true));
                                        // Directions within 30 degrees count as the same,
                                        // including across the 0/360 wrap. Example: azimuths 10
                                        // and 350 differ by 340, and 360 - 340 = 20, so they
                                        // match.
                                        if (Math.Abs(startAngel - endAngel) < 30 || Math.Abs(360 - Math.Abs(startAngel - endAngel)) < 30)
                                        {
                                            // Same direction: the beam's V[0] becomes the segment
                                            // start shear and V[8], sign flipped, the end shear.
                                            // Each replaces the stored value only when its
                                            // magnitude is larger, so the sign kept is that of the
                                            // case with the largest magnitude.
                                            if (Math.Abs(Floor[calFloorList[cal_i]].Beam[tempBmIndex].V[0]) > Math.Abs(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].StV))
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].StV = Floor[calFloorList[cal_i]].Beam[tempBmIndex].V[0];
                                            }
                                            if (Math.Abs(Floor[calFloorList[cal_i]].Beam[tempBmIndex].V[8]) > Math.Abs(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].EndV))
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].EndV = -1 * Floor[calFloorList[cal_i]].Beam[tempBmIndex].V[8];
                                            }
                                        }
                                        else
                                        {
                                            // Opposite direction: the ends swap, so V[8] sign
                                            // flipped becomes the start shear and V[0] the end
                                            // shear.
                                            if (Math.Abs(Floor[calFloorList[cal_i]].Beam[tempBmIndex].V[8]) > Math.Abs(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].StV))
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].StV = -1 * Floor[calFloorList[cal_i]].Beam[tempBmIndex].V[8];
                                            }
                                            if (Math.Abs(Floor[calFloorList[cal_i]].Beam[tempBmIndex].V[0]) > Math.Abs(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].EndV))
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[j].EndV = Floor[calFloorList[cal_i]].Beam[tempBmIndex].V[0];
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Fallback: existing segments are discarded and replaced by one
                                // segment from GetPt(true) to GetPt(false) with its length from
                                // CutLine; its grade string comes from the same exact-match chain.
                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.Clear();
                                CMyBeamSpanStirrSubInfo tempStirSub = new CMyBeamSpanStirrSubInfo(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Grade_Fyv);
                                tempStirSub.StBeamSpanIndex = 0;
                                tempStirSub.EndBeamSpanIndex = 0;
                                tempStirSub.StPt = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].GetPt(true);
                                tempStirSub.EndPt = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].GetPt(false);
                                tempStirSub.Long = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].CutLine.GetLineLong();
                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.Add(tempStirSub);
                                if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 210 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 270)
                                { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[0].Grade = "#"; }
                                else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 300)
                                { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[0].Grade = "&"; }
                                else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 360)
                                { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[0].Grade = "$"; }
                                else
                                { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[0].Grade = "'"; }

                                // tempHigh is the length of each end zone: the larger of 500 and
                                // twice H for Nfb 0 or 1, or 1.5 times H for any other Nfb.
                                // Example: H 600 with Nfb 2 gives max(500, 900) = 900.
                                double tempHigh = 0;
                                if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb == 0 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb == 1)
                                {
                                    tempHigh = Math.Max(500, Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].H * 2);
                                }
                                else
                                {
                                    tempHigh = Math.Max(500, Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].H * 1.5);
                                }
                                // tempHigh1 is where the start zone ends and tempHigh2 where the
                                // end zone begins, both measured from the span start. Example: a
                                // 6000 span with tempHigh 900 gives 900 and 5100.
                                double tempLong = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].CutLine.GetLineLong();
                                double tempHigh1 = tempHigh;
                                double tempHigh2 = tempLong - tempHigh;
                                // tempStirSub.Long is the same CutLine length, so IfIn is 1 when
                                // the span is longer than both end zones together; the example's
                                // 6000 > 1800 gives 1, while a 1500 span would give 0.
                                if (tempStirSub.Long > tempHigh1 * 2)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().IfIn = 1;
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().IfIn = 0;
                                }

                                // Each source beam is placed along the span by summing lengths in
                                // list order: tempLongFront is where it starts and tempLongTotal
                                // where it ends. Example: beams of 2000 and 4000 cover 0 to 2000
                                // and 2000 to 6000.
                                for (int cal_i = 0; cal_i < calFloorList.Count; cal_i++)
                                {
                                    double tempLongTotal = 0;
                                    double tempLongFront = 0;
                                    for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count; j++)
                                    {
                                        int tempBmIndex = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][j].Num;
                                        double tempBmLong = Floor[calFloorList[cal_i]].Beam[tempBmIndex].GetLine().GetLineLong();
                                        tempLongTotal += tempBmLong;
                                        tempLongFront = tempLongTotal - tempBmLong;
                                        // For these span types, a beam wholly inside an end zone
                                        // puts both ToAsv and ToAsvm into Asv; one crossing a zone
                                        // boundary puts ToAsv into Asv and ToAsvm into Asvm; one
                                        // wholly in the middle puts both into Asvm. Example with
                                        // zones ending at 900 and starting at 5100: both beams of
                                        // the example cross a boundary.
                                        if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 0 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 1 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 4 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 5 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 6 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 7)
                                        {
                                            // A beam ending exactly on tempHigh1, or starting
                                            // exactly on tempHigh2, fails both strict tests unless
                                            // it crosses the other boundary, and lands in the
                                            // middle branch.
                                            if (tempLongTotal < tempHigh1 || tempLongFront > tempHigh2)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsv);
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsvm);
                                            }
                                            else if ((tempLongTotal > tempHigh1 && tempLongFront < tempHigh1) || (tempLongTotal > tempHigh2 && tempLongFront < tempHigh2))
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsv);
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsvm);
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsv);
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsvm);
                                            }
                                        }
                                        else
                                        {
                                            // Span types 2, 3 and any other outside the list get
                                            // no end zones: Asvm takes both values and Asv is
                                            // copied from it after each beam.
                                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsv);
                                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsvm);
                                            Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm;
                                        }
                                    }
                                }

                            }
                            // Copies of this span's stirrup segments, taken after the stirrup work
                            // and before the optional collapse below, are appended to
                            // beamSpanSubList; that list is not cleared here, so earlier entries
                            // stay.
                            for (int i3 = 0; i3 < Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.Count; i3++)
                            {
                                // New objects are built field by field so that the later Clear()
                                // of beamSpanStirrSubList does not remove them from
                                // beamSpanSubList.
                                CMyBeamSpanStirrSubInfo tempStir121 = new CMyBeamSpanStirrSubInfo(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Grade_Fyv);
                                tempStir121.IfIn = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].IfIn;
                                tempStir121.StBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].StBeamSpanIndex;
                                tempStir121.EndBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].EndBeamSpanIndex;
                                tempStir121.StPt = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].StPt;
                                tempStir121.EndPt = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].EndPt;
                                tempStir121.Long = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].Long;
                                tempStir121.Asv = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].Asv;
                                tempStir121.Asvm = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].Asvm;
                                tempStir121.StV = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].StV;
                                tempStir121.EndV = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].EndV;
                                tempStir121.Grade = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[i3].Grade;

                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanSubList.Add(tempStir121);
                            }

                            // When boo_Num35 is set and the span has more than one segment, they
                            // are collapsed into one whole-span segment whose Asv and Asvm are
                            // rebuilt from the source beams by the fallback rules. beamSpanSubList
                            // still holds the per-segment copies made above.
                            if (beam_001001.boo_Num35 == true)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.Count > 1)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.Clear();
                                    CMyBeamSpanStirrSubInfo tempStirSub = new CMyBeamSpanStirrSubInfo(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Grade_Fyv);
                                    tempStirSub.StBeamSpanIndex = 0;
                                    tempStirSub.EndBeamSpanIndex = 0;
                                    tempStirSub.StPt = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].GetPt(true);
                                    tempStirSub.EndPt = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].GetPt(false);
                                    tempStirSub.Long = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].CutLine.GetLineLong();
                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.Add(tempStirSub);
                                    if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 210 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 270)
                                    { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[0].Grade = "#"; }
                                    else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 300)
                                    { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[0].Grade = "&"; }
                                    else if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Fyv == 360)
                                    { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[0].Grade = "$"; }
                                    else
                                    { Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList[0].Grade = "'"; }

                                    // Same end-zone length as the fallback: max(500, 2H) for Nfb 0
                                    // or 1, otherwise max(500, 1.5H).
                                    double tempHigh = 0;
                                    if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb == 0 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].Nfb == 1)
                                    {
                                        tempHigh = Math.Max(500, Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].H * 2);
                                    }
                                    else
                                    {
                                        tempHigh = Math.Max(500, Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].H * 1.5);
                                    }
                                    double tempLong = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].CutLine.GetLineLong();
                                    double tempHigh1 = tempHigh;
                                    double tempHigh2 = tempLong - tempHigh;
                                    if (tempStirSub.Long > tempHigh1 * 2)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().IfIn = 1;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().IfIn = 0;
                                    }

                                    // The collapsed segment's Asv and Asvm come only from the
                                    // source beams read here and from what its constructor sets;
                                    // the discarded segments' maxima are not carried over.
                                    for (int cal_i = 0; cal_i < calFloorList.Count; cal_i++)
                                    {
                                        double tempLongTotal = 0;
                                        double tempLongFront = 0;
                                        for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i].Count; j++)
                                        {
                                            int tempBmIndex = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamListArr[cal_i][j].Num;
                                            double tempBmLong = Floor[calFloorList[cal_i]].Beam[tempBmIndex].GetLine().GetLineLong();
                                            tempLongTotal += tempBmLong;
                                            tempLongFront = tempLongTotal - tempBmLong;
                                            // Beam placement follows the fallback path: end-zone
                                            // beams feed Asv, crossing beams feed both, middle
                                            // beams feed Asvm, and span types not listed merge
                                            // everything into Asvm and copy it to Asv.
                                            if (Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 0 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 1 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 4 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 5 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 6 || Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].BeamSpanType == 7)
                                            {
                                                if (tempLongTotal < tempHigh1 || tempLongFront > tempHigh2)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsv);
                                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsvm);
                                                }
                                                else if ((tempLongTotal > tempHigh1 && tempLongFront < tempHigh1) || (tempLongTotal > tempHigh2 && tempLongFront < tempHigh2))
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsv);
                                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsvm);
                                                }
                                                else
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsv);
                                                    Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsvm);
                                                }
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsv);
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm = Math.Max(Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm, Floor[calFloorList[cal_i]].Beam[tempBmIndex].ToAsvm);
                                                Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asv = Floor_Rev[1].BeamSpan_Rev[tempBmSpanIndex].beamSpanStirrSubList.First().Asvm;
                                            }
                                        }
                                    }

                                }
                            }
                        }

                    }
                }
            }
        }
    }
}
