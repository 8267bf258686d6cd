/*
 * Works out the top (support) reinforcement text for every drawn beam component of Floor_Rev[1]. A
 * first pass sets each seat between two spans to one merged set of width, rein, type and Nfb
 * values, or to separate left and right sets, and every later stage reads only those seat values.
 * Continuous members build a list of candidate diameter indexes, give each seat one result string
 * per candidate, score the candidates and publish the winner. T members use one computed diameter
 * per group and publish entry 0. Cantilever members write one string to three span texts, and a
 * final switch may overwrite the text of narrow long spans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;


using MyFunction;
using static MyProjectInfo.CSimProject_Rev;
using MyMath;
using System.Windows;
using MyClass;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// beam_001001 supplies the switches, the thresholds and the diameter list list_Num0.
        /// userTable builds strings (GetUpRein, GetReinStr, CalMultiUpRein_1 to _5,
        /// SeatReinAdjust2), and userTable4 maps a width and rein to a diameter. Results are
        /// written only into Floor_Rev[1]: seat fields and ReinStr lists, span text lists and text
        /// objects, and the component's DiaList and TheUseDiaIndex. The lists are appended to or
        /// entry 0 is replaced; nothing here clears them, so running this again on the same data
        /// adds further entries.
        /// </summary>
        public void CalBeamSpanUpRein(BEAM001001 beam_001001, UserHabitTable userTable, UserHabitTable4 userTable4)
        {
            // Component indexes run from 1 to BeamCompNum inclusive, so BeamComp[0] is never read.
            // A component whose IfDraw is false is skipped entirely, including the boo_Num54 text
            // override at the end of the loop body.
            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; ++i)
            {
                if (Floor_Rev[1].BeamComp[i].IfDraw == true)
                {
                    // Lowers the component's Nfb to the smallest Nfb among its spans. The running
                    // minimum starts from the Nfb already stored on the component, so a stored
                    // value below every span survives. GetMinDia later reads this value to set the
                    // component's minimum diameter.
                    for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; ++j)
                    {
                        // BeamSpanIndexList holds indexes into BeamSpan_Rev, not positions, so
                        // every span lookup below goes through it.
                        Floor_Rev[1].BeamComp[i].Nfb = Math.Min(Floor_Rev[1].BeamComp[i].Nfb, Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j]].Nfb);
                    }
                    // Each seat names the span on its left (BeamNum_L) and on its right
                    // (BeamNum_R); 0 means no span on that side. LinkLoc_L and LinkLoc_R tell
                    // GetVerRebar, GetAlineType and GetLevOffset which end of that span meets this
                    // seat. Every branch sets either the merged fields (B, Rein, Type, Nfb with
                    // IfMerge true) or the paired _L/_R fields (IfMerge false), and every later
                    // stage picks fields by IfMerge.
                    for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSeatList.Count; ++j)
                    {
                        // index is the left span and index2 the right span; both are indexes into
                        // BeamSpan_Rev.
                        int index = Floor_Rev[1].BeamComp[i].BeamSeatList[j].BeamNum_L;
                        int index2 = Floor_Rev[1].BeamComp[i].BeamSeatList[j].BeamNum_R;
                        // A seat with no left span is merged from the right span alone. There is
                        // only one side, so no width, level or rein comparison is made.
                        if (index == 0)
                        {
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = true;
                            // Width, rein at the right span's LinkLoc_R end, alignment type at
                            // that end and the span's Nfb become the merged values.
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].B = Floor_Rev[1].BeamSpan_Rev[index2].B;
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein = Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R);
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type = Floor_Rev[1].BeamSpan_Rev[index2].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R);
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb = Floor_Rev[1].BeamSpan_Rev[index2].Nfb;
                        }
                        else if (index2 == 0)
                        {
                            // Mirror case: no right span, so the left span's width, its rein and
                            // alignment type at LinkLoc_L, and its Nfb become the merged values.
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = true;
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].B = Floor_Rev[1].BeamSpan_Rev[index].B;
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein = Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L);
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type = Floor_Rev[1].BeamSpan_Rev[index].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L);
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb = Floor_Rev[1].BeamSpan_Rev[index].Nfb;
                        }
                        else
                        {
                            // Spans of different width are never merged at a seat. Both sides keep
                            // their own width, rein, type and Nfb, so each side can get its own
                            // string later.
                            if (Floor_Rev[1].BeamSpan_Rev[index].B != Floor_Rev[1].BeamSpan_Rev[index2].B)
                            {
                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = false;
                                // Split seats fill only the _L/_R fields. The merged fields B,
                                // Rein, Type and Nfb keep whatever values they held before this
                                // method, which matters where later code scans all fields for
                                // positive values.
                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L = Floor_Rev[1].BeamSpan_Rev[index].B;
                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R = Floor_Rev[1].BeamSpan_Rev[index2].B;
                                // Each side's rein is read at its own end of its span: LinkLoc_L
                                // on the left span and LinkLoc_R on the right span.
                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L = Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L);
                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R = Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R);
                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L = Floor_Rev[1].BeamSpan_Rev[index].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L);
                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R = Floor_Rev[1].BeamSpan_Rev[index2].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R);
                                // Nfb_L and Nfb_R are kept separately so SeatReinAdjust2 can use
                                // each side's own value later.
                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L = Floor_Rev[1].BeamSpan_Rev[index].Nfb;
                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R = Floor_Rev[1].BeamSpan_Rev[index2].Nfb;
                            }
                            else
                            {
                                // Equal widths merge only if the two spans' level offsets at this
                                // seat agree within the tolerance 30.0 given to
                                // MathCal.IsNumAlmostEqual. Otherwise the seat splits the same way
                                // as for unequal widths.
                                if (MathCal.IsNumAlmostEqual(Floor_Rev[1].BeamSpan_Rev[index].GetLevOffset(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                    Floor_Rev[1].BeamSpan_Rev[index2].GetLevOffset(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R), 30.0) == false)
                                {
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = false;
                                    // Same split layout as for unequal widths. B_L and B_R are
                                    // equal here, but both are still stored because later code
                                    // reads the side fields whenever IfMerge is false.
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L = Floor_Rev[1].BeamSpan_Rev[index].B;
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R = Floor_Rev[1].BeamSpan_Rev[index2].B;
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L = Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L);
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R = Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R);
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L = Floor_Rev[1].BeamSpan_Rev[index].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L);
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R = Floor_Rev[1].BeamSpan_Rev[index2].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R);
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L = Floor_Rev[1].BeamSpan_Rev[index].Nfb;
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R = Floor_Rev[1].BeamSpan_Rev[index2].Nfb;
                                }
                                else
                                {
                                    // Width and level match, so SeatType picks the merge rule.
                                    // Type 1 is governed by boo_Num12 and int_Num16, types 3 and 4
                                    // by boo_Num61 and int_Num41, and any other SeatType merges
                                    // without comparing the rein amounts.
                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].SeatType == 1)
                                    {
                                        if (beam_001001.boo_Num12 == true)
                                        {
                                            // dy is the absolute gap between the two sides' rein
                                            // at this seat and ex is the smaller rein, so dy / ex
                                            // * 100 is the gap as a percent of the smaller side.
                                            // Example: left 1200 and right 900 give dy 300, ex 900
                                            // and 33.3. The seat splits when int_Num16 is 20 and
                                            // merges when int_Num16 is 40.
                                            double dy = Math.Abs(Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L) -
                                                Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                            double ex = Math.Min(Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                                Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                            // When ex is 0 and dy is above 0, the ratio is
                                            // positive infinity and the seat splits. When both are
                                            // 0, the ratio is NaN, the comparison is false and the
                                            // seat merges.
                                            if ((dy / ex * 100) > beam_001001.int_Num16)
                                            {
                                                // Over the percent limit: the seat is split exactly
                                                // as for a width or level mismatch.
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = false;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L = Floor_Rev[1].BeamSpan_Rev[index].B;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R = Floor_Rev[1].BeamSpan_Rev[index2].B;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L = Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R = Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L = Floor_Rev[1].BeamSpan_Rev[index].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R = Floor_Rev[1].BeamSpan_Rev[index2].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L = Floor_Rev[1].BeamSpan_Rev[index].Nfb;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R = Floor_Rev[1].BeamSpan_Rev[index2].Nfb;
                                            }
                                            else
                                            {
                                                // A merged seat takes the left span's width (equal
                                                // to the right by the earlier test), the larger rein
                                                // and the larger alignment type of the two sides,
                                                // and the left span's Nfb.
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].B = Floor_Rev[1].BeamSpan_Rev[index].B;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                                    Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                                // Math.Max on the type values keeps the higher of
                                                // the two GetAlineType results, so the merged seat
                                                // is laid out for the larger type number.
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                                    Floor_Rev[1].BeamSpan_Rev[index2].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                                // Only the left span's Nfb is kept for a merged
                                                // seat, even when the two spans differ in Nfb.
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb = Floor_Rev[1].BeamSpan_Rev[index].Nfb;
                                            }
                                        }
                                        else
                                        {
                                            // boo_Num12 is off, so type-1 seats merge without the
                                            // percent test. The merged values are built exactly as
                                            // in the within-limit case above.
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].B = Floor_Rev[1].BeamSpan_Rev[index].B;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                                Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                                Floor_Rev[1].BeamSpan_Rev[index2].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb = Floor_Rev[1].BeamSpan_Rev[index].Nfb;
                                        }
                                    }
                                    else if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].SeatType == 3 ||
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].SeatType == 4)
                                    {
                                        // Types 3 and 4 repeat the percent test with their own
                                        // switch boo_Num61 and their own limit int_Num41.
                                        if (beam_001001.boo_Num61 == true)
                                        {
                                            double dy = Math.Abs(Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L) -
                                                Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                            double ex = Math.Min(Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                                Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                            // Example: sides of 800 and 1000 give 200 / 800 * 100
                                            // = 25, so the seat stays merged only while int_Num41
                                            // is at least 25.
                                            if ((dy / ex * 100) > beam_001001.int_Num41)
                                            {
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = false;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L = Floor_Rev[1].BeamSpan_Rev[index].B;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R = Floor_Rev[1].BeamSpan_Rev[index2].B;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L = Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R = Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L = Floor_Rev[1].BeamSpan_Rev[index].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R = Floor_Rev[1].BeamSpan_Rev[index2].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L = Floor_Rev[1].BeamSpan_Rev[index].Nfb;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R = Floor_Rev[1].BeamSpan_Rev[index2].Nfb;
                                            }
                                            else
                                            {
                                                // Within the limit: merged with the larger rein and
                                                // type, the same as for type 1.
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].B = Floor_Rev[1].BeamSpan_Rev[index].B;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                                    Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                                    Floor_Rev[1].BeamSpan_Rev[index2].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb = Floor_Rev[1].BeamSpan_Rev[index].Nfb;
                                            }
                                        }
                                        else
                                        {
                                            // boo_Num61 is off: type 3 and type 4 seats merge
                                            // unconditionally.
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].B = Floor_Rev[1].BeamSpan_Rev[index].B;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                                Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                                Floor_Rev[1].BeamSpan_Rev[index2].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb = Floor_Rev[1].BeamSpan_Rev[index].Nfb;
                                        }
                                    }
                                    else
                                    {
                                        // Any SeatType other than 1, 3 or 4 merges once width and
                                        // level agree, however far apart the two reins are.
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge = true;
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].B = Floor_Rev[1].BeamSpan_Rev[index].B;
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                            Floor_Rev[1].BeamSpan_Rev[index2].GetVerRebar(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L),
                                            Floor_Rev[1].BeamSpan_Rev[index2].GetAlineType(Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R));
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb = Floor_Rev[1].BeamSpan_Rev[index].Nfb;
                                    }
                                }
                            }
                        }
                    }
                    // Continuous members (BMemberOne, BMemberLeft, BMemberRight and BMemberMul)
                    // take the candidate-diameter path. BMemberT, BMemberCantilever and
                    // BMemberCantileverSlab have their own branches below. Other types get only
                    // the seat pass above and the boo_Num54 override.
                    if (Floor_Rev[1].BeamComp[i].Type == DimenEnum.BeamComponent.BMemberOne ||
                        Floor_Rev[1].BeamComp[i].Type == DimenEnum.BeamComponent.BMemberLeft ||
                        Floor_Rev[1].BeamComp[i].Type == DimenEnum.BeamComponent.BMemberRight ||
                        Floor_Rev[1].BeamComp[i].Type == DimenEnum.BeamComponent.BMemberMul)
                    {
                        // list0 counts, for each diameter returned by userTable4.GetTheDia, how
                        // many seat sides produced it. A merged seat makes one lookup and a split
                        // seat makes one per side. A diameter already in the list has its Num
                        // raised by one; a new diameter gets a fresh CMyExtendInt.
                        List<CMyExtendInt> list0 = new List<CMyExtendInt>();
                        for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSeatList.Count; ++j)
                        {
                            // A merged seat votes once with its merged width and rein.
                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true)
                            {
                                // GetTheDia maps a width and rein to a diameter value. The value
                                // is compared by equality, so only identical diameters share a
                                // count.
                                int dia = userTable4.GetTheDia(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein);
                                bool ifFound = false;
                                foreach (var item in list0)
                                {
                                    if (item.Int == dia)
                                    {
                                        item.Num++;
                                        ifFound = true;
                                        break;
                                    }
                                }
                                // The foreach stops at the first match, so each diameter has at
                                // most one entry in list0.
                                if (ifFound == false)
                                {
                                    list0.Add(new CMyExtendInt(dia));
                                }
                            }
                            else
                            {
                                // A split seat votes twice, once for each side, so it counts twice
                                // as much as a merged seat in the tally.
                                int dia = userTable4.GetTheDia(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L);
                                bool ifFound = false;
                                foreach (var item in list0)
                                {
                                    if (item.Int == dia)
                                    {
                                        item.Num++;
                                        ifFound = true;
                                        break;
                                    }
                                }
                                if (ifFound == false)
                                {
                                    list0.Add(new CMyExtendInt(dia));
                                }

                                // Second vote for the right side, with the same lookup and
                                // counting as for the left.
                                dia = userTable4.GetTheDia(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R);
                                ifFound = false;
                                foreach (var item in list0)
                                {
                                    if (item.Int == dia)
                                    {
                                        item.Num++;
                                        ifFound = true;
                                        break;
                                    }
                                }
                                if (ifFound == false)
                                {
                                    list0.Add(new CMyExtendInt(dia));
                                }
                            }
                        }
                        // Orders the tally by Num, highest first. List.Sort is not stable, so
                        // diameters with equal counts may come out in any order; the tie scan
                        // below does not depend on that order.
                        list0.Sort(delegate (CMyExtendInt a, CMyExtendInt b)
                        {
                            return b.Num.CompareTo(a.Num);
                        });
                        // Every diameter tied with the top count becomes a candidate, not only the
                        // first. Example: votes of 20, 20, 22, 22 and 25 leave 20 and 22 tied at
                        // the top, so both are added. An empty tally (a component with no seats)
                        // adds nothing.
                        if (list0.Count > 0)
                        {
                            // DiaList is appended to and not cleared first, so any entries it
                            // already held stay in front of the new ones.
                            Floor_Rev[1].BeamComp[i].DiaList.Add(list0[0].Int);
                            for (int j = 1; j < list0.Count; ++j)
                            {
                                if (list0[j].Num == list0[0].Num)
                                {
                                    Floor_Rev[1].BeamComp[i].DiaList.Add(list0[j].Int);
                                }
                            }
                        }
                        // Sorted on the diameter values, before they are turned into positions in
                        // list_Num0.
                        Floor_Rev[1].BeamComp[i].DiaList.Sort(delegate (int a, int b) { return a.CompareTo(b); });
                        for (int j = 0; j < Floor_Rev[1].BeamComp[i].DiaList.Count; ++j)
                        {
                            // Each candidate diameter becomes its index in list_Num0. A diameter
                            // not found there gives -1, which Math.Max lifts to 0, the first
                            // entry. From here on DiaList holds indexes, not diameters, and every
                            // later use reads them as indexes into list_Num0.
                            Floor_Rev[1].BeamComp[i].DiaList[j] = Math.Max(beam_001001.list_Num0.FindIndex(o => o == Floor_Rev[1].BeamComp[i].DiaList[j]), 0);
                        }
                        // Trial pass: a candidate index stays only if every seat side can be laid
                        // out with it. maxDia keeps the largest GetTheDia diameter among the seat
                        // sides that failed, for use by the fallback below.
                        int maxDia = 0;
                        for (int j = 0; j < Floor_Rev[1].BeamComp[i].DiaList.Count; ++j)
                        {
                            bool ifSmall = true;
                            // index is the candidate position handed to GetUpRein. The seat's
                            // width, rein, type and Nfb, null and 12 complete the call.
                            int index = Floor_Rev[1].BeamComp[i].DiaList[j];
                            for (int k = 0; k < Floor_Rev[1].BeamComp[i].BeamSeatList.Count; ++k)
                            {
                                // A merged seat is tried once with its merged values; a split seat
                                // is tried once per side.
                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].IfMerge == true)
                                {
                                    MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[k].B,
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type,
                                        index, beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[k].Nfb, null, 12);
                                    // A trial fails when GetUpRein needs more than two rows
                                    // (ReinRows above 2), returns the "!!!!!" marker, or returns a
                                    // null Str. One failing side is enough to drop the candidate,
                                    // but the loop still visits the remaining seats, so maxDia
                                    // sees every failing side.
                                    if (!(tempStr.ReinRows <= 2 && tempStr.Str != "!!!!!") || tempStr.Str == null)
                                    {
                                        int dia = userTable4.GetTheDia(Floor_Rev[1].BeamComp[i].BeamSeatList[k].B, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein);
                                        // The diameter recorded is the seat's own GetTheDia value,
                                        // not the candidate's, so the fallback points at what the
                                        // failing seats need.
                                        maxDia = Math.Max(dia, maxDia);
                                        ifSmall = false;
                                    }
                                }
                                else
                                {
                                    // Left side of a split seat, tried with its own width, rein
                                    // and type.
                                    MyClass.CMyExtendStr tempStr1 = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_L,
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_L, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_L,
                                        index, beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[k].Nfb, null, 12
                                        );
                                    if (!(tempStr1.ReinRows <= 2 && tempStr1.Str != "!!!!!") || tempStr1.Str == null)
                                    {
                                        int dia = userTable4.GetTheDia(Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_L);
                                        maxDia = Math.Max(dia, maxDia);
                                        ifSmall = false;
                                    }

                                    // Right side, tried the same way. Both sides can fail, and
                                    // each one contributes to maxDia.
                                    MyClass.CMyExtendStr tempStr2 = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_R,
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_R, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_R,
                                        index, beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[k].Nfb, null, 12
                                        );
                                    if (!(tempStr2.ReinRows <= 2 && tempStr2.Str != "!!!!!") || tempStr2.Str == null)
                                    {
                                        int dia = userTable4.GetTheDia(Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_R);
                                        maxDia = Math.Max(dia, maxDia);
                                        ifSmall = false;
                                    }
                                }
                            }
                            // Removing the candidate at j and then decrementing j keeps the loop
                            // on the element that shifted into position j.
                            if (ifSmall == false)
                            {
                                Floor_Rev[1].BeamComp[i].DiaList.RemoveAt(j);
                                --j;
                            }
                        }
                        // If every candidate failed, one fallback is added. It is the list_Num0
                        // index of maxDia (0 if that value is not listed), or the index of the
                        // value 25 when maxDia is still 0. Example: failing sides with diameters
                        // 22 and 25 give maxDia 25, and the index of 25 is used.
                        if (Floor_Rev[1].BeamComp[i].DiaList.Count == 0)
                        {
                            if (maxDia != 0)
                            {
                                Floor_Rev[1].BeamComp[i].DiaList.Add(Math.Max(beam_001001.list_Num0.FindIndex(o => o == maxDia), 0));
                            }
                            else
                            {
                                Floor_Rev[1].BeamComp[i].DiaList.Add(beam_001001.list_Num0.FindIndex(o => o == 25));
                            }
                        }
                        // minDia is the smallest diameter GetMinDia allows for the component's
                        // minimum Nfb computed at the top. It bounds the candidates here and is
                        // passed into most of the string-building calls below.
                        int minDia = GetMinDia(Floor_Rev[1].BeamComp[i].Nfb, beam_001001);
                        for (int j = 0; j < Floor_Rev[1].BeamComp[i].DiaList.Count; ++j)
                        {
                            // The entry is an index, so list_Num0[index] recovers the diameter for
                            // the comparison.
                            int index = Floor_Rev[1].BeamComp[i].DiaList[j];
                            // Candidates whose diameter is below minDia are dropped. Example: with
                            // candidates 16 and 20 and minDia 18, only 20 stays.
                            if (beam_001001.list_Num0[index] < minDia)
                            {
                                Floor_Rev[1].BeamComp[i].DiaList.RemoveAt(j);
                                --j;
                            }
                        }
                        // If the minimum removed everything, the first list_Num0 entry at or above
                        // minDia, scanning from index 0, becomes the only candidate. If no entry
                        // reaches minDia, DiaList stays empty and every loop below that iterates
                        // DiaList does nothing.
                        if (Floor_Rev[1].BeamComp[i].DiaList.Count == 0)
                        {
                            for (int j = 0; j < beam_001001.list_Num0.Count; ++j)
                            {
                                if (beam_001001.list_Num0[j] >= minDia)
                                {
                                    Floor_Rev[1].BeamComp[i].DiaList.Add(j);
                                    break;
                                }
                            }
                        }
                        // boo_Num10 switches on the multi-span rules, which compute strings for
                        // several seats at once. Those seats get IfGet true, and the per-seat fill
                        // further down skips any seat whose IfGet is true.
                        if (beam_001001.boo_Num10 == true)
                        {
                            // First end of the chain: needs at least two spans. index0 is the end
                            // span and index1 its neighbour.
                            if (Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count > 1)
                            {
                                int index0 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[0];
                                int index1 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[1];
                                // Lengths come from the spans' CutLine.GetLineLong; a is the end
                                // span and b its neighbour.
                                double a = Floor_Rev[1].BeamSpan_Rev[index0].CutLine.GetLineLong();//a
                                double b = Floor_Rev[1].BeamSpan_Rev[index1].CutLine.GetLineLong();//b
                                bool ifcantileverSlab = false;
                                bool ifcantileverSlab_1 = false;
                                // A cantilever slab span counts as three times its length in the
                                // rules below, and its flag tells the CalMultiUpRein call which
                                // side was scaled. Example: a 1500 cantilever slab is judged as
                                // 4500.
                                if (Floor_Rev[1].BeamSpan_Rev[index0].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                {
                                    a *= 3.0;
                                    ifcantileverSlab = true;
                                }
                                if (Floor_Rev[1].BeamSpan_Rev[index1].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                {
                                    b *= 3.0;
                                    ifcantileverSlab_1 = true;
                                }
                                // Seat 1 lies between the end span and its neighbour, and its
                                // IfMerge picks the call. Merged uses CalMultiUpRein_1 with one
                                // string per seat. Split uses CalMultiUpRein_2, which returns
                                // separate strings for seat 1's two sides. The merged case reads
                                // boo_Num29 to choose the length rule; the split case reads
                                // boo_Num31.
                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[1].IfMerge == true)
                                {
                                    bool ifadjust = false;
                                    if (beam_001001.boo_Num29 == true)
                                    {
                                        // Rule with boo_Num29 set: the end span qualifies when a
                                        // third of each span plus int_Num20 reaches its length.
                                        // Example: a = 4500, b = 6000 and int_Num20 = 500 give
                                        // 1500 + 2000 + 500 = 4000 < 4500, so this test fails and
                                        // the length test that follows decides.
                                        if (a / 3.0 + b / 3.0 + beam_001001.int_Num20 >= a)
                                        {
                                            // A cantilever slab end has a tripled, so with the
                                            // same b it passes this test less easily.
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            // Length fallback: the end span also qualifies when it
                                            // is at most int_Num36 or at most 2400.
                                            ifadjust = true;
                                        }
                                    }
                                    else
                                    {
                                        // Rule without boo_Num29: a third of the end span must be
                                        // at most int_Num20, so a = 4500 needs int_Num20 of at
                                        // least 1500. The same length fallback follows.
                                        if (a / 3.0 <= beam_001001.int_Num20)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    // When the rules do not qualify, nothing is written, seats 0
                                    // and 1 keep IfGet as it was, and the per-seat fill handles
                                    // them.
                                    if (ifadjust == true)
                                    {
                                        // One CalMultiUpRein_1 run per candidate index. Appending
                                        // in candidate order keeps entry k of each seat list and
                                        // span text list matched to DiaList[k], which the scoring
                                        // step relies on.
                                        for (int k = 0; k < Floor_Rev[1].BeamComp[i].DiaList.Count; ++k)
                                        {
                                            // temp is a list_Num0 index, not a diameter.
                                            int temp = Floor_Rev[1].BeamComp[i].DiaList[k];

                                            CMyExtendStr str0 = new CMyExtendStr();
                                            CMyExtendStr str1 = new CMyExtendStr();
                                            CMyExtendStr str2 = new CMyExtendStr();
                                            // Seat 0's merged width is used for both seats. The
                                            // two seats' reins are passed separately, and the
                                            // larger of their types is passed as one value.
                                            userTable.CalMultiUpRein_1(Floor_Rev[1].BeamComp[i].BeamSeatList[0].B,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[0].Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[1].Rein,
                                                Math.Max(Floor_Rev[1].BeamComp[i].BeamSeatList[0].Type, Floor_Rev[1].BeamComp[i].BeamSeatList[1].Type),
                                                a, b, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[0].Nfb,
                                                ref str0,
                                                ref str1, ref str2, ifcantileverSlab, ifcantileverSlab_1, 12
                                                );
                                            // IfGet marks both seats as filled for the whole
                                            // candidate list. IfGetBT2 records that the end span's
                                            // text list was filled here.
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[0].IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[0].ReinStr.Add(str0);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[1].IfGet = true;
                                            // str2 belongs to seat 1. str1 is the text for the end
                                            // span index0, which lies between the two seats.
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[1].ReinStr.Add(str2);
                                            Floor_Rev[1].BeamSpan_Rev[index0].beamText2_List.Add(str1.Str);
                                            Floor_Rev[1].BeamSpan_Rev[index0].IfGetBT2 = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Split seat 1 case, with boo_Num31 choosing the same two
                                    // length rules as above.
                                    bool ifadjust = false;
                                    if (beam_001001.boo_Num31 == true)
                                    {
                                        if (a / 3.0 + b / 3.0 + beam_001001.int_Num20 >= a)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    else
                                    {
                                        if (a / 3.0 <= beam_001001.int_Num20)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }

                                    if (ifadjust == true)
                                    {
                                        for (int k = 0; k < Floor_Rev[1].BeamComp[i].DiaList.Count; ++k)
                                        {
                                            int temp = Floor_Rev[1].BeamComp[i].DiaList[k];

                                            // CalMultiUpRein_2 returns four strings: seat 0, span
                                            // text, and the two sides of seat 1.
                                            CMyExtendStr str0 = new CMyExtendStr();
                                            CMyExtendStr str1 = new CMyExtendStr();
                                            CMyExtendStr str2 = new CMyExtendStr();
                                            CMyExtendStr str3 = new CMyExtendStr();
                                            // The call gets seat 0's width and seat 1's right-side
                                            // width, seat 0's rein together with both side reins
                                            // of seat 1, the larger of seat 0's type and seat 1's
                                            // left type, and seat 1's right type.
                                            userTable.CalMultiUpRein_2(Floor_Rev[1].BeamComp[i].BeamSeatList[0].B, Floor_Rev[1].BeamComp[i].BeamSeatList[1].B_R,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[0].Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[1].Rein_L,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[1].Rein_R,
                                                Math.Max(Floor_Rev[1].BeamComp[i].BeamSeatList[0].Type, Floor_Rev[1].BeamComp[i].BeamSeatList[1].Type_L), Floor_Rev[1].BeamComp[i].BeamSeatList[1].Type_R,
                                                a, b, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[0].Nfb,
                                                ref str0,
                                                ref str1, ref str2, ref str3, ifcantileverSlab, ifcantileverSlab_1, minDia);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[0].IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[0].ReinStr.Add(str0);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[1].IfGet = true;
                                            // str2 fills seat 1's left list and str3 its right
                                            // list. The seat's merged ReinStr list receives
                                            // nothing in this case.
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[1].ReinStr_L.Add(str2);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[1].ReinStr_R.Add(str3);
                                            // The end span's text is still str1, as in the merged
                                            // case.
                                            Floor_Rev[1].BeamSpan_Rev[index0].beamText2_List.Add(str1.Str);
                                            Floor_Rev[1].BeamSpan_Rev[index0].IfGetBT2 = true;
                                        }
                                    }
                                }
                            }
                            // Far end of the chain, with the same rules mirrored. With exactly two
                            // spans, both end blocks run over the same pair of spans, each seen
                            // from its own end.
                            if (Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count > 1)
                            {
                                // index0 is now the last span and index1 the one before it.
                                int index0 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Last();// index 结束
                                int index1 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count - 2];
                                double a = Floor_Rev[1].BeamSpan_Rev[index0].CutLine.GetLineLong();//a
                                double b = Floor_Rev[1].BeamSpan_Rev[index1].CutLine.GetLineLong();//b
                                bool ifcantileverSlab = false;
                                bool ifcantileverSlab_1 = false;
                                // The cantilever tripling applies to the far end span and its
                                // neighbour as at the start.
                                if (Floor_Rev[1].BeamSpan_Rev[index0].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                {
                                    a *= 3.0;
                                    ifcantileverSlab = true;
                                }
                                if (Floor_Rev[1].BeamSpan_Rev[index1].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                {
                                    b *= 3.0;
                                    ifcantileverSlab_1 = true;
                                }
                                // Seat Count - 2 lies between the last span and its neighbour. Its
                                // IfMerge chooses between CalMultiUpRein_1 and _2, as at the
                                // start.
                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].IfMerge == true)
                                {
                                    bool ifadjust = false;
                                    if (beam_001001.boo_Num29 == true)
                                    {
                                        if (a / 3.0 + b / 3.0 + beam_001001.int_Num20 >= a)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    else
                                    {
                                        if (a / 3.0 <= beam_001001.int_Num20)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    if (ifadjust == true)
                                    {
                                        for (int k = 0; k < Floor_Rev[1].BeamComp[i].DiaList.Count; ++k)
                                        {
                                            int temp = Floor_Rev[1].BeamComp[i].DiaList[k];

                                            CMyExtendStr str0 = new CMyExtendStr();
                                            CMyExtendStr str1 = new CMyExtendStr();
                                            CMyExtendStr str2 = new CMyExtendStr();
                                            // Roles as at the start, with the last seat in place
                                            // of seat 0 and seat Count - 2 in place of seat 1.
                                            userTable.CalMultiUpRein_1(Floor_Rev[1].BeamComp[i].BeamSeatList.Last().B,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Rein,
                                                Math.Max(Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Type, Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Type),
                                                a, b, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Nfb,
                                                ref str0,
                                                ref str1, ref str2, ifcantileverSlab, ifcantileverSlab_1, minDia
                                                );
                                            // The last seat and the one before it are marked
                                            // filled, and the last span gets the span text.
                                            Floor_Rev[1].BeamComp[i].BeamSeatList.Last().IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList.Last().ReinStr.Add(str0);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].ReinStr.Add(str2);
                                            Floor_Rev[1].BeamSpan_Rev[index0].beamText2_List.Add(str1.Str);
                                            Floor_Rev[1].BeamSpan_Rev[index0].IfGetBT2 = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Split seat Count - 2, judged with boo_Num31.
                                    bool ifadjust = false;
                                    if (beam_001001.boo_Num31 == true)
                                    {
                                        if (a / 3.0 + b / 3.0 + beam_001001.int_Num20 >= a)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    else
                                    {
                                        if (a / 3.0 <= beam_001001.int_Num20)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }

                                    if (ifadjust == true)
                                    {
                                        for (int k = 0; k < Floor_Rev[1].BeamComp[i].DiaList.Count; ++k)
                                        {
                                            int temp = Floor_Rev[1].BeamComp[i].DiaList[k];

                                            CMyExtendStr str0 = new CMyExtendStr();
                                            CMyExtendStr str1 = new CMyExtendStr();
                                            CMyExtendStr str2 = new CMyExtendStr();
                                            CMyExtendStr str3 = new CMyExtendStr();
                                            // For the far end the split seat's sides swap roles.
                                            // Its right side, which touches the last span, is
                                            // paired with the last seat's rein and type. The far
                                            // left side's width, rein and type are passed
                                            // separately.
                                            userTable.CalMultiUpRein_2(Floor_Rev[1].BeamComp[i].BeamSeatList.Last().B, Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].B_L,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Rein_R,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Rein_L,
                                                Math.Max(Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Type, Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Type_R),
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Type_L,
                                                a, b, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Nfb,
                                                ref str0, ref str1, ref str2, ref str3, ifcantileverSlab, ifcantileverSlab_1, minDia);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList.Last().IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList.Last().ReinStr.Add(str0);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].IfGet = true;
                                            // Hence str2 goes to ReinStr_R and str3 to ReinStr_L,
                                            // the reverse of the start.
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].ReinStr_R.Add(str2);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].ReinStr_L.Add(str3);
                                            Floor_Rev[1].BeamSpan_Rev[index0].beamText2_List.Add(str1.Str);
                                            Floor_Rev[1].BeamSpan_Rev[index0].IfGetBT2 = true;
                                        }
                                    }
                                }
                            }
                            //计算中间的梁
                            if (Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count > 2)
                            {
                                // Middle spans: for each span b at chain position j (neither first
                                // nor last), a and c are its neighbours. Seats j and j+1 are used
                                // as the two ends of span b.
                                for (int j = 1; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count - 1; ++j)
                                {
                                    int index0 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j - 1];
                                    int index1 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                                    int index2 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j + 1];
                                    double a = Floor_Rev[1].BeamSpan_Rev[index0].CutLine.GetLineLong();//a
                                    double b = Floor_Rev[1].BeamSpan_Rev[index1].CutLine.GetLineLong();//b
                                    double c = Floor_Rev[1].BeamSpan_Rev[index2].CutLine.GetLineLong();//c
                                    bool ifcantileverSlab = false;
                                    bool ifcantileverSlab_1 = false;
                                    // Only the outer spans a and c are tripled for cantilever
                                    // slabs; b is used as measured.
                                    if (Floor_Rev[1].BeamSpan_Rev[index0].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                    {
                                        a *= 3.0;
                                        ifcantileverSlab = true;
                                    }
                                    if (Floor_Rev[1].BeamSpan_Rev[index2].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                    {
                                        c *= 3.0;
                                        ifcantileverSlab_1 = true;
                                    }

                                    // ifadjust is set only when span b is short and both
                                    // neighbours are long.
                                    bool ifadjust = false;

                                    // With boo_Num29, b qualifies when a third of the larger of a
                                    // and b, plus a third of the larger of b and c, plus int_Num20
                                    // reaches b, or when b is at most int_Num36 or at most 2400.
                                    // The adjustment also needs aBig and cBig.
                                    if (beam_001001.boo_Num29 == true)
                                    {
                                        if (Math.Max(a, b) / 3.0 + Math.Max(b, c) / 3.0 + beam_001001.int_Num20 >= b ||
                                            (b <= beam_001001.int_Num36) || b <= 2400)
                                        {
                                            bool aBig = false;
                                            double temp = 0;
                                            // At the chain start (j = 1) the outer part of a's
                                            // test is a / 3. Otherwise it is a third of the larger
                                            // of a and the span before it.
                                            if (j - 2 < 0)
                                            {
                                                temp += a / 3.0;
                                            }
                                            else
                                            {
                                                int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j - 2];
                                                temp += Math.Max(Floor_Rev[1].BeamSpan_Rev[index].CutLine.GetLineLong(), a) / 3.0;
                                            }
                                            // a counts as long when it still exceeds the two
                                            // thirds plus int_Num20 and also exceeds int_Num36 and
                                            // 2400. Example: chain start, a = 7200, b = 3000,
                                            // int_Num20 = 500, int_Num36 = 3000: 2400 + 2400 + 500
                                            // = 5300 < 7200, so aBig.
                                            if (temp + Math.Max(a, b) / 3.0 + beam_001001.int_Num20 < a && a > beam_001001.int_Num36 && a > 2400)
                                            {
                                                aBig = true;
                                            }

                                            bool cBig = false;
                                            temp = 0;
                                            // When c is the last span (j + 2 past the end), c / 3
                                            // is used for its outer part. Otherwise the span after
                                            // c is included.
                                            if (j + 2 > Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count - 1)
                                            {
                                                temp += c / 3.0;
                                            }
                                            else
                                            {
                                                int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j + 2];
                                                temp += Math.Max(Floor_Rev[1].BeamSpan_Rev[index].CutLine.GetLineLong(), c) / 3.0;
                                            }
                                            // cBig mirrors aBig on the right side of b.
                                            if (temp + Math.Max(b, c) / 3.0 + beam_001001.int_Num20 < c && c > beam_001001.int_Num36 && c > 2400)
                                            {
                                                cBig = true;
                                            }
                                            // Both neighbours must be long; one short neighbour
                                            // leaves the middle span to the per-seat fill.
                                            if (aBig == true && cBig == true)
                                            {
                                                ifadjust = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without boo_Num29, b qualifies when b / 3 is within
                                        // int_Num20 or b is short by the length limits. Then a and
                                        // c must each fail all three of those tests.
                                        if (b / 3.0 <= beam_001001.int_Num20 || (b <= beam_001001.int_Num36) || b <= 2400)
                                        {
                                            if (a / 3.0 > beam_001001.int_Num20 && a > beam_001001.int_Num36 && a > 2400 &&
                                                c / 3.0 > beam_001001.int_Num20 && c > beam_001001.int_Num36 && c > 2400)
                                            {
                                                ifadjust = true;
                                            }
                                        }
                                    }

                                    if (ifadjust == true)
                                    {
                                        // One string set per candidate, as at the chain ends, so
                                        // list positions stay aligned with DiaList.
                                        for (int k = 0; k < Floor_Rev[1].BeamComp[i].DiaList.Count; ++k)
                                        {
                                            int temp = Floor_Rev[1].BeamComp[i].DiaList[k];

                                            // Both end seats of span b merged: CalMultiUpRein_3
                                            // returns str0 and str2 for the seats and str1 for
                                            // span b's text.
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true &&
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfMerge == true)
                                            {
                                                CMyExtendStr str0 = new CMyExtendStr();
                                                CMyExtendStr str1 = new CMyExtendStr();
                                                CMyExtendStr str2 = new CMyExtendStr();
                                                // Seat j's width stands for both seats. Reins and
                                                // types are passed per seat, with a, b and c as
                                                // scaled above.
                                                userTable.CalMultiUpRein_3(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type,
                                                        a, b, c, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                        ref str0, ref str1, ref str2, ifcantileverSlab, ifcantileverSlab_1, minDia);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(str0);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr.Add(str2);
                                                // Span b (index1) gets the text, not the neighbours.
                                                Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str1.Str);
                                                Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                            }
                                            else
                                            {
                                                CMyExtendStr str0 = new CMyExtendStr();
                                                CMyExtendStr str1 = new CMyExtendStr();
                                                CMyExtendStr str2 = new CMyExtendStr();
                                                CMyExtendStr str4 = new CMyExtendStr();
                                                CMyExtendStr str5 = new CMyExtendStr();
                                                // Seat j merged and seat j+1 split. CalMultiUpRein_4
                                                // takes the three spans' own widths and four
                                                // rein/type slots; the merged seat's value is passed
                                                // twice to fill both slots for seat j.
                                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true &&
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfMerge == false)
                                                {
                                                    userTable.CalMultiUpRein_4(
                                                        Floor_Rev[1].BeamSpan_Rev[index0].B,
                                                        Floor_Rev[1].BeamSpan_Rev[index1].B,
                                                        Floor_Rev[1].BeamSpan_Rev[index2].B,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_R,
                                                        a, b, c, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                        ref str0, ref str1, ref str2, ref str4, ref str5,
                                                        ifcantileverSlab, ifcantileverSlab_1, minDia);
                                                    // In this case str1 goes to seat j, str4 and str5 to
                                                    // seat j+1's sides, and str2 to span b. str0 is not
                                                    // stored.
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(str1);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_L.Add(str4);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_R.Add(str5);
                                                    Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str2.Str);
                                                    Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                                }
                                                else if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == false &&
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfMerge == true)
                                                {
                                                    // Seat j split and seat j+1 merged: seat j's sides
                                                    // take the first two slots and seat j+1's merged
                                                    // value fills the last two.
                                                    userTable.CalMultiUpRein_4(
                                                        Floor_Rev[1].BeamSpan_Rev[index0].B,
                                                        Floor_Rev[1].BeamSpan_Rev[index1].B,
                                                        Floor_Rev[1].BeamSpan_Rev[index2].B,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type,
                                                        a, b, c, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                        ref str0, ref str1, ref str2, ref str4, ref str5,
                                                        ifcantileverSlab, ifcantileverSlab_1, minDia);
                                                    // str0 and str1 fill seat j's two sides and str4
                                                    // fills merged seat j+1. str5 is not stored in this
                                                    // case.
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(str0);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(str1);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr.Add(str4);
                                                    Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str2.Str);
                                                    Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                                }
                                                else
                                                {
                                                    // Both seats split: all four side values pass
                                                    // through, and each side list gets its own string.
                                                    userTable.CalMultiUpRein_4(
                                                        Floor_Rev[1].BeamSpan_Rev[index0].B,
                                                        Floor_Rev[1].BeamSpan_Rev[index1].B,
                                                        Floor_Rev[1].BeamSpan_Rev[index2].B,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_R,
                                                        a, b, c, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                       ref str0, ref str1, ref str2, ref str4, ref str5,
                                                        ifcantileverSlab, ifcantileverSlab_1, minDia);
                                                    // All four side lists receive a string, and str2
                                                    // again becomes span b's text.
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(str0);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(str1);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_L.Add(str4);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_R.Add(str5);
                                                    Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str2.Str);
                                                    Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            //计算中间的两根梁
                            if (Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count > 3)
                            {
                                // Pairs of adjacent middle spans b and c (positions j and j+1)
                                // with outer neighbours a and d. Seats j, j+1 and j+2 bound the
                                // pair. The block needs at least four spans, and j stops while d
                                // is still inside the chain.
                                for (int j = 1; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count - 2; ++j)
                                {
                                    int index0 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j - 1];
                                    int index1 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                                    int index2 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j + 1];
                                    int index3 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j + 2];
                                    // a, b, c and d are consecutive spans. b and c are the pair
                                    // being adjusted, and a and d must be long.
                                    double a = Floor_Rev[1].BeamSpan_Rev[index0].CutLine.GetLineLong();//a
                                    double b = Floor_Rev[1].BeamSpan_Rev[index1].CutLine.GetLineLong();//b
                                    double c = Floor_Rev[1].BeamSpan_Rev[index2].CutLine.GetLineLong();//c
                                    double d = Floor_Rev[1].BeamSpan_Rev[index3].CutLine.GetLineLong();//d
                                    // a and d are tripled for cantilever slabs as elsewhere, but
                                    // no cantilever flags reach CalMultiUpRein_5.
                                    if (Floor_Rev[1].BeamSpan_Rev[index0].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                    {
                                        a *= 3.0;
                                    }
                                    if (Floor_Rev[1].BeamSpan_Rev[index3].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                    {
                                        d *= 3.0;
                                    }
                                    bool ifadjust = false;
                                    if (beam_001001.boo_Num29 == true)
                                    {
                                        // With boo_Num29, both b and c must pass the short test
                                        // using larger-neighbour thirds. Then a and d must both be
                                        // long.
                                        if ((Math.Max(a, b) / 3.0 + Math.Max(b, c) / 3.0 + beam_001001.int_Num20 >= b ||
                                            (b <= beam_001001.int_Num36) || b <= 2400) &&
                                            (Math.Max(b, c) / 3.0 + Math.Max(c, d) / 3.0 + beam_001001.int_Num20 >= c ||
                                            (c <= beam_001001.int_Num36) || c <= 2400))
                                        {
                                            bool aBig = false;
                                            double temp = 0;
                                            // a's outer part is a / 3 at the chain start,
                                            // otherwise a third of the larger of a and the span
                                            // before it.
                                            if (j - 2 < 0)
                                            {
                                                temp += a / 3.0;
                                            }
                                            else
                                            {
                                                int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j - 2];
                                                temp += Math.Max(Floor_Rev[1].BeamSpan_Rev[index].CutLine.GetLineLong(), a) / 3.0;
                                            }
                                            if (temp + Math.Max(a, b) / 3.0 + beam_001001.int_Num20 < a && a > beam_001001.int_Num36 && a > 2400)
                                            {
                                                aBig = true;
                                            }

                                            bool dBig = false;
                                            temp = 0;
                                            // d is the last span when j + 3 is past the end, and
                                            // then only d / 3 is used. Otherwise the span after d
                                            // is also considered.
                                            if (j + 3 > Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count - 1)
                                            {
                                                temp += d / 3.0;
                                            }
                                            else
                                            {
                                                int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j + 3];
                                                temp += Math.Max(Floor_Rev[1].BeamSpan_Rev[index].CutLine.GetLineLong(), d) / 3.0;
                                            }
                                            // d is long when the thirds plus int_Num20 stay below
                                            // it and it also exceeds int_Num36 and 2400.
                                            if (temp + Math.Max(c, d) / 3.0 + beam_001001.int_Num20 < d && d > beam_001001.int_Num36 && d > 2400)
                                            {
                                                dBig = true;
                                            }
                                            if (aBig == true && dBig == true)
                                            {
                                                ifadjust = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without boo_Num29 the shape is the same: b and c short
                                        // by the simple third test or the length limits, and a and
                                        // d long on all three tests.
                                        if ((b / 3.0 <= beam_001001.int_Num20 || (b <= beam_001001.int_Num36) || b <= 2400) &&
                                            (c / 3.0 <= beam_001001.int_Num20 || (c <= beam_001001.int_Num36) || c <= 2400))
                                        {
                                            if (a / 3.0 > beam_001001.int_Num20 && a > beam_001001.int_Num36 && a > 2400 &&
                                                d / 3.0 > beam_001001.int_Num20 && d > beam_001001.int_Num36 && d > 2400)
                                            {
                                                ifadjust = true;
                                            }
                                        }
                                    }
                                    if (ifadjust == true)
                                    {
                                        // Each candidate gets one CalMultiUpRein_5 run covering
                                        // three seats and two span texts.
                                        for (int k = 0; k < Floor_Rev[1].BeamComp[i].DiaList.Count; ++k)
                                        {
                                            int temp = Floor_Rev[1].BeamComp[i].DiaList[k];

                                            // All three seats merged: each seat's own rein and
                                            // type is passed. str0, str2 and str4 go to the seats,
                                            // and str1 and str3 go to the texts of spans b and c.
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true &&
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfMerge == true && Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].IfMerge == true)
                                            {
                                                CMyExtendStr str0 = new CMyExtendStr();
                                                CMyExtendStr str1 = new CMyExtendStr();
                                                CMyExtendStr str2 = new CMyExtendStr();
                                                CMyExtendStr str3 = new CMyExtendStr();
                                                CMyExtendStr str4 = new CMyExtendStr();
                                                // Seat j's width stands for all three seats in this
                                                // call.
                                                userTable.CalMultiUpRein_5(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Rein,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Type,
                                                    a, b, c, d, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                    ref str0, ref str1, ref str2, ref str3, ref str4, minDia);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(str0);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr.Add(str2);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].ReinStr.Add(str4);
                                                Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str1.Str);
                                                Floor_Rev[1].BeamSpan_Rev[index2].beamText2_List.Add(str3.Str);
                                                Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                                Floor_Rev[1].BeamSpan_Rev[index2].IfGetBT2 = true;
                                            }
                                            else
                                            {
                                                // Mixed seats: the seat values are collapsed before
                                                // the call.
                                                CMyExtendStr str0 = new CMyExtendStr();
                                                CMyExtendStr str1 = new CMyExtendStr();
                                                CMyExtendStr str2 = new CMyExtendStr();
                                                CMyExtendStr str3 = new CMyExtendStr();
                                                CMyExtendStr str4 = new CMyExtendStr();
                                                // minB is the smallest positive width on any of the
                                                // three seats (one value for all), minRein[l] is the
                                                // smallest positive rein of seat j+l over its merged
                                                // and side fields, and maxType[l] is its largest
                                                // type. A seat with no positive rein leaves minRein
                                                // at the start value 999999. Example: B 300 on seat
                                                // j and B_L 300, B_R 250 on seat j+1 give minB 250.
                                                int minB = 999999;
                                                double[] minRein = new double[3] { 999999, 999999, 999999 };
                                                int[] maxType = new int[3];
                                                for (int l = 0; l <= 2; ++l)
                                                {
                                                    // All three width fields are scanned whatever
                                                    // IfMerge says. Any positive value left from outside
                                                    // this method's seat pass also takes part.
                                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B > 0)
                                                    {
                                                        minB = Math.Min(minB, Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B);
                                                    }
                                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B_L > 0)
                                                    {
                                                        minB = Math.Min(minB, Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B_L);
                                                    }
                                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B_R > 0)
                                                    {
                                                        minB = Math.Min(minB, Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B_R);
                                                    }
                                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein > 0)
                                                    {
                                                        minRein[l] = Math.Min(minRein[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein);
                                                    }
                                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein_L > 0)
                                                    {
                                                        minRein[l] = Math.Min(minRein[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein_L);
                                                    }
                                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein_R > 0)
                                                    {
                                                        minRein[l] = Math.Min(minRein[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein_R);
                                                    }
                                                    // maxType starts at 0 for each seat, so negative
                                                    // type values never win.
                                                    maxType[l] = Math.Max(maxType[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Type);
                                                    maxType[l] = Math.Max(maxType[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Type_L);
                                                    maxType[l] = Math.Max(maxType[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Type_R);
                                                }

                                                // One call for the group with the collapsed values.
                                                // Seat results come back in str0, str2 and str4 and
                                                // span texts in str1 and str3.
                                                userTable.CalMultiUpRein_5(
                                                    minB,
                                                    minRein[0], minRein[1], minRein[2],
                                                    maxType[0], maxType[1], maxType[2],
                                                    a, b, c, d, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                    ref str0, ref str1, ref str2, ref str3, ref str4, minDia
                                                    );

                                                // All three seats are marked filled before their
                                                // strings are stored, so none of them goes through
                                                // the per-seat fill.
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].IfGet = true;

                                                // Span texts go to b and c whatever the seat shapes
                                                // are.
                                                Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str1.Str);
                                                Floor_Rev[1].BeamSpan_Rev[index2].beamText2_List.Add(str3.Str);
                                                Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                                Floor_Rev[1].BeamSpan_Rev[index2].IfGetBT2 = true;

                                                // A split seat gets the shared str0 adapted for each
                                                // side by SeatReinAdjust2, using that side's width,
                                                // rein, type and Nfb. A merged seat stores str0
                                                // unchanged.
                                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == false)
                                                {
                                                    CMyExtendStr tempStr = userTable.SeatReinAdjust2(str0,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                                        beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, minDia);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(tempStr);

                                                    CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(str0,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                                        beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, minDia);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(tempStr1);
                                                }
                                                else
                                                {
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(str0);
                                                }

                                                // Same per-seat handling for seat j+1 with str2.
                                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfMerge == false)
                                                {
                                                    CMyExtendStr tempStr = userTable.SeatReinAdjust2(str2,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].B_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_L,
                                                        beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Nfb_L, minDia);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_L.Add(tempStr);

                                                    CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(str2,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].B_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_R,
                                                        beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Nfb_R, minDia);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_R.Add(tempStr1);
                                                }
                                                else
                                                {
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr.Add(str2);
                                                }

                                                // Same for seat j+2 with str4.
                                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].IfMerge == false)
                                                {
                                                    CMyExtendStr tempStr = userTable.SeatReinAdjust2(str4,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].B_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Rein_L,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Type_L,
                                                        beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Nfb_L, minDia);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].ReinStr_L.Add(tempStr);

                                                    CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(str4,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].B_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Rein_R,
                                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Type_R,
                                                        beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Nfb_R, minDia);
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].ReinStr_R.Add(tempStr1);
                                                }
                                                else
                                                {
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].ReinStr.Add(str4);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Fill pass over the candidates. For candidate k, every seat whose IfGet
                        // is still false gets one string, so each seat's list ends with one entry
                        // per candidate in DiaList order.
                        for (int k = 0; k < Floor_Rev[1].BeamComp[i].DiaList.Count; ++k)
                        {
                            int temp = Floor_Rev[1].BeamComp[i].DiaList[k];

                            for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSeatList.Count; ++j)
                            {
                                // Seats taken by a multi-span rule already hold their candidate
                                // strings and are not touched here, but their left span's text is
                                // still built below.
                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet == false)
                                {
                                    // num counts the spans touching the seat that are not
                                    // CantileverBeamEnd. Example: a normal left span and a
                                    // CantileverBeamEnd right span give num = 1. A seat whose only
                                    // span is a CantileverBeamEnd, or that has no span, gives 0.
                                    int num = 0;
                                    int indexL = Floor_Rev[1].BeamComp[i].BeamSeatList[j].BeamNum_L;
                                    int indexR = Floor_Rev[1].BeamComp[i].BeamSeatList[j].BeamNum_R;
                                    if (indexL > 0)
                                    {
                                        num += 1;
                                        if (Floor_Rev[1].BeamSpan_Rev[indexL].BeamSpanType == DimenEnum.BeamSpanType.CantileverBeamEnd)
                                        {
                                            num -= 1;
                                        }
                                    }
                                    if (indexR > 0)
                                    {
                                        num += 1;
                                        if (Floor_Rev[1].BeamSpan_Rev[indexR].BeamSpanType == DimenEnum.BeamSpanType.CantileverBeamEnd)
                                        {
                                            num -= 1;
                                        }
                                    }
                                    if (num != 0)
                                    {
                                        // A seat with at least one ordinary span: a merged seat is
                                        // built with the candidate index temp and minDia.
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true)
                                        {
                                            MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                                temp, beam_001001,
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb, null, minDia);
                                            // Appended in candidate order, matching DiaList[k].
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(tempStr);
                                        }
                                        else
                                        {
                                            // Split seat: the side with the smaller rein is
                                            // computed first with GetUpRein, and the other side is
                                            // derived from that string by SeatReinAdjust2.
                                            // Example: Rein_L 1500 and Rein_R 1200 build the right
                                            // side first. Equal values build the left side first.
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L > Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R)
                                            {
                                                MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                                    temp, beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, null, minDia);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(tempStr);

                                                // The larger side is adapted from the smaller side's
                                                // string, so both sides follow the same candidate
                                                // bars.
                                                MyClass.CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(tempStr,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                    beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, minDia);

                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(tempStr1);

                                            }
                                            else
                                            {
                                                MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L,
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                        temp, beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, null, minDia);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(tempStr);

                                                MyClass.CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(tempStr,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                    beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, minDia);

                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(tempStr1);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No ordinary span: the seat is flagged ifLSeat, which
                                        // removes it from the scoring sum below. A merged seat
                                        // uses GetReinStr with the type from GetSeatType and the
                                        // fixed arguments -1 and 12, so it ignores the candidate
                                        // index. Split sides still go through GetUpRein with the
                                        // candidate.
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].ifLSeat = true;
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true)
                                        {
                                            MyClass.CMyExtendStr tempStr = userTable.GetReinStr(beam_001001,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].B, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein,
                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[j])
                                ,
                            -1, 12);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(tempStr);
                                        }
                                        else
                                        {
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L > Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R)
                                            {
                                                MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                                    temp, beam_001001,
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, null, minDia);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(tempStr);

                                                // For these seats the adapted side passes 12 to
                                                // SeatReinAdjust2 in place of minDia.
                                                MyClass.CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(tempStr,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                    beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, 12);

                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(tempStr1);
                                            }
                                            else
                                            {
                                                MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L,
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                        temp, beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, null, minDia);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(tempStr);

                                                MyClass.CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(tempStr,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                    beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, 12);

                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(tempStr1);
                                            }
                                        }
                                    }
                                }

                                // For seats after the first, the span on the seat's left gets its
                                // beamText2 built for the current candidate. Ordinary spans use
                                // GetbeamText2 with temp and true; a CantileverBeamEnd uses
                                // GetbeamText2_1, which takes no candidate.
                                if (j > 0)
                                {
                                    // A span is reached only as some later seat's BeamNum_L, so a
                                    // span with no seat on its right is not reached here.
                                    int index = Floor_Rev[1].BeamComp[i].BeamSeatList[j].BeamNum_L;
                                    if (index > 0)
                                    {
                                        if (Floor_Rev[1].BeamSpan_Rev[index].BeamSpanType != DimenEnum.BeamSpanType.CantileverBeamEnd)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[index].GetbeamText2(beam_001001,
                temp, Floor_Rev[1].beamGradeStr, true);
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[index].GetbeamText2_1(beam_001001,
                            Floor_Rev[1].beamGradeStr);
                                        }
                                    }
                                }
                            }
                        }

                        // tempIndex is the score given to a seat side whose string is null or
                        // "!!!!!". It is one below the smallest of 0, int_Num9 and int_Num10,
                        // where only negative settings count. Example: int_Num9 = -3 and int_Num10
                        // = 5 give -4; two non-negative settings give -1.
                        int tempIndex = 0;
                        if (beam_001001.int_Num9 < 0)
                        {
                            tempIndex = Math.Min(tempIndex, beam_001001.int_Num9);
                        }
                        if (beam_001001.int_Num10 < 0)
                        {
                            tempIndex = Math.Min(tempIndex, beam_001001.int_Num10);
                        }
                        tempIndex -= 1;
                        // The number of candidates is read from seat 0's merged list. Every other
                        // scored seat is read at the same positions through the list that matches
                        // its IfMerge.
                        int reinStrNum = Floor_Rev[1].BeamComp[i].BeamSeatList[0].ReinStr.Count;
                        int maxA_s = 0;
                        // Each candidate j scores the sum of int_Num0 over all valid strings of
                        // the non-ifLSeat seats (two per split seat), with tempIndex for each
                        // failed one. Example: two merged seats scoring 10 and 12 give 22; a
                        // candidate with 14 and one failure at -1 gives 13.
                        for (int j = 0; j < reinStrNum; ++j)
                        {
                            int temp_1 = 0;
                            for (int k = 0; k < Floor_Rev[1].BeamComp[i].BeamSeatList.Count; ++k)
                            {
                                // Seats with no ordinary span are left out, because their merged
                                // strings do not depend on the candidate.
                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].ifLSeat == false)
                                {
                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].IfMerge == true)
                                    {
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].ReinStr[j].Str != null &&
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].ReinStr[j].Str != "!!!!!")
                                        {
                                            temp_1 += Floor_Rev[1].BeamComp[i].BeamSeatList[k].ReinStr[j].int_Num0;
                                        }
                                        else
                                        {
                                            temp_1 += tempIndex;
                                        }
                                    }
                                    else
                                    {
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].ReinStr_L[j].Str != null &&
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[k].ReinStr_L[j].Str != "!!!!!")
                                        {
                                            temp_1 += Floor_Rev[1].BeamComp[i].BeamSeatList[k].ReinStr_L[j].int_Num0;
                                        }
                                        else
                                        {
                                            temp_1 += tempIndex;
                                        }
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].ReinStr_R[j].Str != null &&
                                                  Floor_Rev[1].BeamComp[i].BeamSeatList[k].ReinStr_R[j].Str != "!!!!!")
                                        {
                                            temp_1 += Floor_Rev[1].BeamComp[i].BeamSeatList[k].ReinStr_R[j].int_Num0;
                                        }
                                        else
                                        {
                                            temp_1 += tempIndex;
                                        }
                                    }
                                }
                            }
                            // Only a strictly higher total wins, so ties keep the earlier
                            // candidate. maxA_s starts at 0, so if no total is positive,
                            // TheUseDiaIndex keeps the value it already had.
                            if (temp_1 > maxA_s)
                            {
                                maxA_s = temp_1;
                                Floor_Rev[1].BeamComp[i].TheUseDiaIndex = j;
                            }

                        }
                        // m is the winning candidate position. ReinToBeamSpan receives the
                        // component, seat and candidate position for every seat.
                        int m = Floor_Rev[1].BeamComp[i].TheUseDiaIndex;
                        for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSeatList.Count; ++j)
                        {
                            ReinToBeamSpan(i, j, m);
                        }
                        // Every span of the component takes its text from beamText2_List[m], so
                        // each span's list needs an entry at position m.
                        for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; ++j)
                        {
                            int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                            // beamText2.theStr[0] and topText2.theText receive the same chosen
                            // text.
                            Floor_Rev[1].BeamSpan_Rev[index].beamText2.theStr[0] =
                                                Floor_Rev[1].BeamSpan_Rev[index].beamText2_List[m];
                            Floor_Rev[1].BeamSpan_Rev[index].topText2.theText =
                                                Floor_Rev[1].BeamSpan_Rev[index].beamText2_List[m];

                            // AnalyText runs after theText is set, so it works on the chosen text.
                            Floor_Rev[1].BeamSpan_Rev[index].topText2.AnalyText();
                        }
                    }
                    else if (Floor_Rev[1].BeamComp[i].Type == DimenEnum.BeamComponent.BMemberT)
                    {
                        // T members: the multi-span rules use one diameter per group instead of
                        // looping over DiaList. Each rule appends a single entry, and entry 0 is
                        // published at the end.
                        if (beam_001001.boo_Num10 == true)
                        {
                            //T型梁的处理：左侧梁
                            if (Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count > 1)
                            {
                                // Unlike the continuous path, the end blocks here do not triple
                                // cantilever slab lengths and pass false for both cantilever
                                // flags. The middle blocks still do both.
                                int index0 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[0];
                                int index1 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[1];
                                double a = Floor_Rev[1].BeamSpan_Rev[index0].CutLine.GetLineLong();//a
                                double b = Floor_Rev[1].BeamSpan_Rev[index1].CutLine.GetLineLong();//b
           
                                
                                // Seat 1's IfMerge picks CalMultiUpRein_1 or _2, and boo_Num29 or
                                // boo_Num31 picks the length rule, as in the continuous path.
                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[1].IfMerge == true)
                                {
                                    bool ifadjust = false;
                                    if (beam_001001.boo_Num29 == true)
                                    {
                                        if (a / 3.0 + b / 3.0 + beam_001001.int_Num20 >= a)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    else
                                    {
                                        if (a / 3.0 <= beam_001001.int_Num20)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    if (ifadjust == true)
                                    {
                                        //获取最大的直径，取小直径不判断
                                        int maxDia = 0;
                                        // maxDia is the largest diameter among the two seats' own
                                        // GetReinStr strings (fixed -1 and 12, type from
                                        // GetSeatType), read by Function.StringToDia with the
                                        // floor's beamGradeStr. A null or "!!!!!" result counts as
                                        // 25.
                                        for (int k = 0; k <= 1; ++k)
                                        {
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].IfMerge == true)
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), 
                                    -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                            else
                                            {
                                                // For a split seat both sides are read, and the
                                                // larger of the two can set maxDia.
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_L,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_L, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                                tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_R,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_R, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                        }
                                        // maxDia is turned into a list_Num0 index. A value above
                                        // the last entry maps to the last index and one below the
                                        // first entry to 0. A value inside that range but not
                                        // listed leaves temp at -1.
                                        int temp = beam_001001.list_Num0.FindIndex(o => o == maxDia);
                                        if (temp < 0)
                                        {
                                            if (maxDia > beam_001001.list_Num0.Last())
                                            {
                                                temp = beam_001001.list_Num0.Count - 1;
                                            }
                                            else if (maxDia < beam_001001.list_Num0.First())
                                            {
                                                temp = 0;
                                            }
                                        }

                                        CMyExtendStr str0 = new CMyExtendStr();
                                        CMyExtendStr str1 = new CMyExtendStr();
                                        CMyExtendStr str2 = new CMyExtendStr();
                                        // The strings are placed as in the continuous path, but
                                        // once, with the single index temp and 12 as the last
                                        // argument.
                                        userTable.CalMultiUpRein_1(Floor_Rev[1].BeamComp[i].BeamSeatList[0].B,
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[0].Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[1].Rein,
                                            Math.Max(Floor_Rev[1].BeamComp[i].BeamSeatList[0].Type, Floor_Rev[1].BeamComp[i].BeamSeatList[1].Type),
                                            a, b, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[0].Nfb,
                                            ref str0,
                                            ref str1, ref str2, false, false, 12
                                            );
                                        // Seats 0 and 1 each hold exactly one entry from this
                                        // rule, at position 0, which the final publish step reads.
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[0].IfGet = true;
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[0].ReinStr.Add(str0);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[1].IfGet = true;
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[1].ReinStr.Add(str2);
                                        Floor_Rev[1].BeamSpan_Rev[index0].beamText2_List.Add(str1.Str);
                                        Floor_Rev[1].BeamSpan_Rev[index0].IfGetBT2 = true;
                           
                                    }
                                }
                                else
                                {
                                    // Split seat 1: the same diameter search, then
                                    // CalMultiUpRein_2.
                                    bool ifadjust = false;
                                    if (beam_001001.boo_Num31 == true)
                                    {
                                        if (a / 3.0 + b / 3.0 + beam_001001.int_Num20 >= a)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    else
                                    {
                                        if (a / 3.0 <= beam_001001.int_Num20)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }

                                    if (ifadjust == true)
                                    {
                                        //获取最大的直径，取小直径不判断
                                        int maxDia = 0;
                                        for (int k = 0; k <= 1; ++k)
                                        {
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].IfMerge == true)
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), 
                                    -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                            else
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_L,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_L, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                                tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_R,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_R, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                        }
                                        int temp = beam_001001.list_Num0.FindIndex(o => o == maxDia);
                                        if (temp < 0)
                                        {
                                            if (maxDia > beam_001001.list_Num0.Last())
                                            {
                                                temp = beam_001001.list_Num0.Count - 1;
                                            }
                                            else if (maxDia < beam_001001.list_Num0.First())
                                            {
                                                temp = 0;
                                            }
                                        }

                                        CMyExtendStr str0 = new CMyExtendStr();
                                        CMyExtendStr str1 = new CMyExtendStr();
                                        CMyExtendStr str2 = new CMyExtendStr();
                                        CMyExtendStr str3 = new CMyExtendStr();
                                        // Argument layout matches the continuous path's
                                        // split-start call, with the cantilever flags forced to
                                        // false.
                                        userTable.CalMultiUpRein_2(Floor_Rev[1].BeamComp[i].BeamSeatList[0].B, Floor_Rev[1].BeamComp[i].BeamSeatList[1].B_R,
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[0].Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[1].Rein_L,
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[1].Rein_R,
                                            Math.Max(Floor_Rev[1].BeamComp[i].BeamSeatList[0].Type, Floor_Rev[1].BeamComp[i].BeamSeatList[1].Type_L), Floor_Rev[1].BeamComp[i].BeamSeatList[1].Type_R,
                                            a, b, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[0].Nfb,
                                            ref str0,
                                            ref str1, ref str2, ref str3, false, false, 12);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[0].IfGet = true;
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[0].ReinStr.Add(str0);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[1].IfGet = true;
                                        // Seat 1's sides get str2 on the left and str3 on the
                                        // right; str1 is the end span's text.
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[1].ReinStr_L.Add(str2);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[1].ReinStr_R.Add(str3);
                                        Floor_Rev[1].BeamSpan_Rev[index0].beamText2_List.Add(str1.Str);
                                        Floor_Rev[1].BeamSpan_Rev[index0].IfGetBT2 = true;
                           
                                    }
                                }
                            }
                            //T型梁的处理：右侧梁
                            if (Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count > 1)
                            {
                                // Far end of a T member: the last span and the one before it,
                                // seats Count - 2 and Last.
                                int index0 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Last();// index 结束
                                int index1 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count - 2];
                                double a = Floor_Rev[1].BeamSpan_Rev[index0].CutLine.GetLineLong();//a
                                double b = Floor_Rev[1].BeamSpan_Rev[index1].CutLine.GetLineLong();//b
                          
                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].IfMerge == true)
                                {
                                    bool ifadjust = false;
                                    if (beam_001001.boo_Num29 == true)
                                    {
                                        if (a / 3.0 + b / 3.0 + beam_001001.int_Num20 >= a)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    else
                                    {
                                        if (a / 3.0 <= beam_001001.int_Num20)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    if (ifadjust == true)
                                    {
                                        //获取最大的直径，取小直径不判断
                                        int maxDia = 0;
                                        // The diameter search covers only the last two seats.
                                        for (int k = Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2; k <= Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 1; ++k)
                                        {
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].IfMerge == true)
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), 
                                    -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                            else
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_L,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_L, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                                tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_R,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_R, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                        }
                                        int temp = beam_001001.list_Num0.FindIndex(o => o == maxDia);
                                        if (temp < 0)
                                        {
                                            if (maxDia > beam_001001.list_Num0.Last())
                                            {
                                                temp = beam_001001.list_Num0.Count - 1;
                                            }
                                            else if (maxDia < beam_001001.list_Num0.First())
                                            {
                                                temp = 0;
                                            }
                                        }


                                        CMyExtendStr str0 = new CMyExtendStr();
                                        CMyExtendStr str1 = new CMyExtendStr();
                                        CMyExtendStr str2 = new CMyExtendStr();
                                        // Last seat and seat Count - 2 receive str0 and str2, and
                                        // the last span gets str1.
                                        userTable.CalMultiUpRein_1(Floor_Rev[1].BeamComp[i].BeamSeatList.Last().B,
                                            Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Rein,
                                            Math.Max(Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Type, Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Type),
                                            a, b, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Nfb,
                                            ref str0,
                                            ref str1, ref str2, false, false, 12
                                            );
                                        Floor_Rev[1].BeamComp[i].BeamSeatList.Last().IfGet = true;
                                        Floor_Rev[1].BeamComp[i].BeamSeatList.Last().ReinStr.Add(str0);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].IfGet = true;
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].ReinStr.Add(str2);
                                        Floor_Rev[1].BeamSpan_Rev[index0].beamText2_List.Add(str1.Str);
                                        Floor_Rev[1].BeamSpan_Rev[index0].IfGetBT2 = true;
                                        
                                    }
                                }
                                else
                                {
                                    // Split seat Count - 2 at the far end, judged with boo_Num31.
                                    bool ifadjust = false;
                                    if (beam_001001.boo_Num31 == true)
                                    {
                                        if (a / 3.0 + b / 3.0 + beam_001001.int_Num20 >= a)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }
                                    else
                                    {
                                        if (a / 3.0 <= beam_001001.int_Num20)
                                        {
                                            ifadjust = true;
                                        }
                                        else if (a <= beam_001001.int_Num36 || a <= 2400)
                                        {
                                            ifadjust = true;
                                        }
                                    }

                                    if (ifadjust == true)
                                    {
                                        //获取最大的直径，取小直径不判断
                                        int maxDia = 0;
                                        // Both sides of a split seat are read here as well.
                                        for (int k = Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2; k <= Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 1; ++k)
                                        {
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].IfMerge == true)
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), 
                                    -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                            else
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_L,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_L, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                                tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_R,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_R, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                        }
                                        int temp = beam_001001.list_Num0.FindIndex(o => o == maxDia);
                                        if (temp < 0)
                                        {
                                            if (maxDia > beam_001001.list_Num0.Last())
                                            {
                                                temp = beam_001001.list_Num0.Count - 1;
                                            }
                                            else if (maxDia < beam_001001.list_Num0.First())
                                            {
                                                temp = 0;
                                            }
                                        }

                                        CMyExtendStr str0 = new CMyExtendStr();
                                        CMyExtendStr str1 = new CMyExtendStr();
                                        CMyExtendStr str2 = new CMyExtendStr();
                                        CMyExtendStr str3 = new CMyExtendStr();
                                        // The split seat's right side pairs with the last seat, as
                                        // in the continuous far-end call, so str2 goes to
                                        // ReinStr_R and str3 to ReinStr_L.
                                        userTable.CalMultiUpRein_2(Floor_Rev[1].BeamComp[i].BeamSeatList.Last().B, Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].B_L,
                                            Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Rein_R,
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Rein_L,
                                            Math.Max(Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Type, Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Type_R),
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].Type_L,
                                            a, b, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Nfb,
                                            ref str0, ref str1, ref str2, ref str3, false, false, 12);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList.Last().IfGet = true;
                                        Floor_Rev[1].BeamComp[i].BeamSeatList.Last().ReinStr.Add(str0);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].IfGet = true;
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].ReinStr_R.Add(str2);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].ReinStr_L.Add(str3);
                                        Floor_Rev[1].BeamSpan_Rev[index0].beamText2_List.Add(str1.Str);
                                        Floor_Rev[1].BeamSpan_Rev[index0].IfGetBT2 = true;

                                    }
                                }
                            }
                            //中间计算的梁
                            if (Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count > 2)
                            {
                                // Middle spans of a T member follow the continuous length rules,
                                // including the cantilever tripling and flags.
                                for (int j = 1; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count - 1; ++j)
                                {
                                    int index0 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j - 1];
                                    int index1 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                                    int index2 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j + 1];
                                    double a = Floor_Rev[1].BeamSpan_Rev[index0].CutLine.GetLineLong();//a
                                    double b = Floor_Rev[1].BeamSpan_Rev[index1].CutLine.GetLineLong();//b
                                    double c = Floor_Rev[1].BeamSpan_Rev[index2].CutLine.GetLineLong();//c
                                    bool ifcantileverSlab = false;
                                    bool ifcantileverSlab_1 = false;
                                    if (Floor_Rev[1].BeamSpan_Rev[index0].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                    {
                                        a *= 3.0;
                                        ifcantileverSlab = true;
                                    }
                                    if (Floor_Rev[1].BeamSpan_Rev[index2].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                    {
                                        c *= 3.0;
                                        ifcantileverSlab_1 = true;
                                    }

                                    bool ifadjust = false;

                                    if (beam_001001.boo_Num29 == true)
                                    {
                                        if (Math.Max(a, b) / 3.0 + Math.Max(b, c) / 3.0 + beam_001001.int_Num20 >= b ||
                                            (b <= beam_001001.int_Num36) || b <= 2400)
                                        {
                                            bool aBig = false;
                                            double temp = 0;
                                            if (j - 2 < 0)
                                            {
                                                temp += a / 3.0;
                                            }
                                            else
                                            {
                                                int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j - 2];
                                                temp += Math.Max(Floor_Rev[1].BeamSpan_Rev[index].CutLine.GetLineLong(), a) / 3.0;
                                            }
                                            if (temp + Math.Max(a, b) / 3.0 + beam_001001.int_Num20 < a && a > beam_001001.int_Num36 && a > 2400)
                                            {
                                                aBig = true;
                                            }

                                            bool cBig = false;
                                            temp = 0;
                                            if (j + 2 > Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count - 1)
                                            {
                                                temp += c / 3.0;
                                            }
                                            else
                                            {
                                                int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j + 2];
                                                temp += Math.Max(Floor_Rev[1].BeamSpan_Rev[index].CutLine.GetLineLong(), c) / 3.0;
                                            }
                                            if (temp + Math.Max(b, c) / 3.0 + beam_001001.int_Num20 < c && c > beam_001001.int_Num36 && c > 2400)
                                            {
                                                cBig = true;
                                            }
                                            if (aBig == true && cBig == true)
                                            {
                                                ifadjust = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (b / 3.0 <= beam_001001.int_Num20 || (b <= beam_001001.int_Num36) || b <= 2400)
                                        {
                                            if (a / 3.0 > beam_001001.int_Num20 && a > beam_001001.int_Num36 && a > 2400 &&
                                                c / 3.0 > beam_001001.int_Num20 && c > beam_001001.int_Num36 && c > 2400)
                                            {
                                                ifadjust = true;
                                            }
                                        }
                                    }

                                    if (ifadjust == true)
                                    {
                                        //获取最大的直径，取小直径不判断
                                        int maxDia = 0;
                                        // The diameter search covers seats j and j+1, the two ends
                                        // of span b.
                                        for (int k = j; k <= j + 1; ++k)
                                        {
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].IfMerge == true)
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), 
                                    -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                            else
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_L,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_L, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                                tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_R,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_R, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                        }
                                        int temp = beam_001001.list_Num0.FindIndex(o => o == maxDia);
                                        if (temp < 0)
                                        {
                                            if (maxDia > beam_001001.list_Num0.Last())
                                            {
                                                temp = beam_001001.list_Num0.Count - 1;
                                            }
                                            else if (maxDia < beam_001001.list_Num0.First())
                                            {
                                                temp = 0;
                                            }
                                        }

                                        // The seat shapes choose CalMultiUpRein_3 or _4 with the
                                        // same outputs as in the continuous path, each called once
                                        // with the group index temp.
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true &&
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfMerge == true)
                                        {
                                            CMyExtendStr str0 = new CMyExtendStr();
                                            CMyExtendStr str1 = new CMyExtendStr();
                                            CMyExtendStr str2 = new CMyExtendStr();
                                            userTable.CalMultiUpRein_3(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type,
                                                    a, b, c, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                    ref str0, ref str1, ref str2, ifcantileverSlab, ifcantileverSlab_1, 12);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(str0);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr.Add(str2);
                                            Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str1.Str);
                                            Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                            
                                        }
                                        else
                                        {
                                            CMyExtendStr str0 = new CMyExtendStr();
                                            CMyExtendStr str1 = new CMyExtendStr();
                                            CMyExtendStr str2 = new CMyExtendStr();
                                            CMyExtendStr str4 = new CMyExtendStr();
                                            CMyExtendStr str5 = new CMyExtendStr();
                                            // Seat j merged and seat j+1 split: the merged value
                                            // is doubled into both of seat j's slots.
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true &&
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfMerge == false)
                                            {
                                                userTable.CalMultiUpRein_4(
                                                    Floor_Rev[1].BeamSpan_Rev[index0].B,
                                                    Floor_Rev[1].BeamSpan_Rev[index1].B,
                                                    Floor_Rev[1].BeamSpan_Rev[index2].B,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_R,
                                                    a, b, c, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                    ref str0, ref str1, ref str2, ref str4, ref str5,
                                                    ifcantileverSlab, ifcantileverSlab_1, 12);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(str1);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_L.Add(str4);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_R.Add(str5);
                                                Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str2.Str);
                                                Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                                
                                            }
                                            else if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == false &&
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfMerge == true)
                                            {
                                                // Seat j split and seat j+1 merged: str0 and str1
                                                // fill seat j's sides and str4 fills seat j+1.
                                                userTable.CalMultiUpRein_4(
                                                    Floor_Rev[1].BeamSpan_Rev[index0].B,
                                                    Floor_Rev[1].BeamSpan_Rev[index1].B,
                                                    Floor_Rev[1].BeamSpan_Rev[index2].B,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type,
                                                    a, b, c, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                    ref str0, ref str1, ref str2, ref str4, ref str5,
                                                    ifcantileverSlab, ifcantileverSlab_1, 12);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(str0);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(str1);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr.Add(str4);
                                                Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str2.Str);
                                                Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                                
                                            }
                                            else
                                            {
                                                // Both seats split: each of the four side lists gets
                                                // its own string.
                                                userTable.CalMultiUpRein_4(
                                                    Floor_Rev[1].BeamSpan_Rev[index0].B,
                                                    Floor_Rev[1].BeamSpan_Rev[index1].B,
                                                    Floor_Rev[1].BeamSpan_Rev[index2].B,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_R,
                                                    a, b, c, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                   ref str0, ref str1, ref str2, ref str4, ref str5,
                                                    ifcantileverSlab, ifcantileverSlab_1, 12);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(str0);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(str1);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_L.Add(str4);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_R.Add(str5);
                                                Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str2.Str);
                                                Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                                
                                            }
                                        }
                                    }
                                }
                            }
                            //中间的两根梁
                            if (Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count > 3)
                            {
                                // Middle span pairs of a T member with outer neighbours a and d,
                                // judged by the same rules as the continuous path.
                                for (int j = 1; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count - 2; ++j)
                                {
                                    int index0 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j - 1];
                                    int index1 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                                    int index2 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j + 1];
                                    int index3 = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j + 2];
                                    double a = Floor_Rev[1].BeamSpan_Rev[index0].CutLine.GetLineLong();//a
                                    double b = Floor_Rev[1].BeamSpan_Rev[index1].CutLine.GetLineLong();//b
                                    double c = Floor_Rev[1].BeamSpan_Rev[index2].CutLine.GetLineLong();//c
                                    double d = Floor_Rev[1].BeamSpan_Rev[index3].CutLine.GetLineLong();//d

                                    // Only a and d are tripled; CalMultiUpRein_5 takes no
                                    // cantilever flags.
                                    if (Floor_Rev[1].BeamSpan_Rev[index0].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                    {
                                        a *= 3.0;
                   
                                    }
                                    if (Floor_Rev[1].BeamSpan_Rev[index3].BeamSpanType == DimenEnum.BeamSpanType.CantileverSlab)
                                    {
                                        d *= 3.0;
                                  
                                    }
                                    bool ifadjust = false;
                                    if (beam_001001.boo_Num29 == true)
                                    {
                                        if ((Math.Max(a, b) / 3.0 + Math.Max(b, c) / 3.0 + beam_001001.int_Num20 >= b ||
                                            (b <= beam_001001.int_Num36) || b <= 2400) &&
                                            (Math.Max(b, c) / 3.0 + Math.Max(c, d) / 3.0 + beam_001001.int_Num20 >= c ||
                                            (c <= beam_001001.int_Num36) || c <= 2400))
                                        {
                                            bool aBig = false;
                                            double temp = 0;
                                            if (j - 2 < 0)
                                            {
                                                temp += a / 3.0;
                                            }
                                            else
                                            {
                                                int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j - 2];
                                                temp += Math.Max(Floor_Rev[1].BeamSpan_Rev[index].CutLine.GetLineLong(), a) / 3.0;
                                            }
                                            if (temp + Math.Max(a, b) / 3.0 + beam_001001.int_Num20 < a && a > beam_001001.int_Num36 && a > 2400)
                                            {
                                                aBig = true;
                                            }

                                            bool dBig = false;
                                            temp = 0;
                                            if (j + 3 > Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count - 1)
                                            {
                                                temp += d / 3.0;
                                            }
                                            else
                                            {
                                                int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j + 3];
                                                temp += Math.Max(Floor_Rev[1].BeamSpan_Rev[index].CutLine.GetLineLong(), d) / 3.0;
                                            }
                                            if (temp + Math.Max(c, d) / 3.0 + beam_001001.int_Num20 < d && d > beam_001001.int_Num36 && d > 2400)
                                            {
                                                dBig = true;
                                            }
                                            if (aBig == true && dBig == true)
                                            {
                                                ifadjust = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if ((b / 3.0 <= beam_001001.int_Num20 || (b <= beam_001001.int_Num36) || b <= 2400) &&
                                            (c / 3.0 <= beam_001001.int_Num20 || (c <= beam_001001.int_Num36) || c <= 2400))
                                        {
                                            if (a / 3.0 > beam_001001.int_Num20 && a > beam_001001.int_Num36 && a > 2400 &&
                                                d / 3.0 > beam_001001.int_Num20 && d > beam_001001.int_Num36 && d > 2400)
                                            {
                                                ifadjust = true;
                                            }
                                        }
                                    }
                                    if (ifadjust == true)
                                    {
                                        //获取最大的直径，取小直径不判断
                                        int maxDia = 0;
                                        // The diameter search covers seats j to j+2, the three
                                        // seats around spans b and c.
                                        for (int k = j; k <= j + 2; ++k)
                                        {
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[k].IfMerge == true)
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), 
                                    -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                            else
                                            {
                                                string tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_L,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_L, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                                tempStr = userTable.GetReinStr(beam_001001,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[k].Rein_R,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[k].Type_R, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[k]), -1, 12).Str;
                                                if (tempStr == null || tempStr == "!!!!!")
                                                {
                                                    maxDia = Math.Max(maxDia, 25);
                                                }
                                                else
                                                {
                                                    int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                    maxDia = Math.Max(maxDia, tempInt);
                                                }
                                            }
                                        }
                                        int temp = beam_001001.list_Num0.FindIndex(o => o == maxDia);
                                        if (temp < 0)
                                        {
                                            if (maxDia > beam_001001.list_Num0.Last())
                                            {
                                                temp = beam_001001.list_Num0.Count - 1;
                                            }
                                            else if (maxDia < beam_001001.list_Num0.First())
                                            {
                                                temp = 0;
                                            }
                                        }
                                        // All three seats merged: each seat's own rein and type
                                        // goes to CalMultiUpRein_5.
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true &&
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfMerge == true &&
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].IfMerge == true)
                                        {
                                            CMyExtendStr str0 = new CMyExtendStr();
                                            CMyExtendStr str1 = new CMyExtendStr();
                                            CMyExtendStr str2 = new CMyExtendStr();
                                            CMyExtendStr str3 = new CMyExtendStr();
                                            CMyExtendStr str4 = new CMyExtendStr();
                                            userTable.CalMultiUpRein_5(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Rein,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type,
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Type,
                                                a, b, c, d, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                ref str0, ref str1, ref str2, ref str3, ref str4, 12);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(str0);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr.Add(str2);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].ReinStr.Add(str4);
                                            Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str1.Str);
                                            Floor_Rev[1].BeamSpan_Rev[index2].beamText2_List.Add(str3.Str);
                                            Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                            Floor_Rev[1].BeamSpan_Rev[index2].IfGetBT2 = true;
                                       
                                        }
                                        else
                                        {
                                            CMyExtendStr str0 = new CMyExtendStr();
                                            CMyExtendStr str1 = new CMyExtendStr();
                                            CMyExtendStr str2 = new CMyExtendStr();
                                            CMyExtendStr str3 = new CMyExtendStr();
                                            CMyExtendStr str4 = new CMyExtendStr();
                                            // Mixed seats collapse to minB, minRein and maxType
                                            // exactly as in the continuous path.
                                            int minB = 999999;
                                            double[] minRein = new double[3] { 999999, 999999, 999999 };
                                            int[] maxType = new int[3];
                                            for (int l = 0; l <= 2; ++l)
                                            {
                                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B > 0)
                                                {
                                                    minB = Math.Min(minB, Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B);
                                                }
                                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B_L > 0)
                                                {
                                                    minB = Math.Min(minB, Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B_L);
                                                }
                                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B_R > 0)
                                                {
                                                    minB = Math.Min(minB, Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].B_R);
                                                }
                                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein > 0)
                                                {
                                                    minRein[l] = Math.Min(minRein[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein);
                                                }
                                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein_L > 0)
                                                {
                                                    minRein[l] = Math.Min(minRein[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein_L);
                                                }
                                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein_R > 0)
                                                {
                                                    minRein[l] = Math.Min(minRein[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Rein_R);
                                                }
                                                maxType[l] = Math.Max(maxType[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Type);
                                                maxType[l] = Math.Max(maxType[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Type_L);
                                                maxType[l] = Math.Max(maxType[l], Floor_Rev[1].BeamComp[i].BeamSeatList[j + l].Type_R);
                                            }

                                            userTable.CalMultiUpRein_5(
                                                minB,
                                                minRein[0], minRein[1], minRein[2],
                                                maxType[0], maxType[1], maxType[2],
                                                a, b, c, d, beam_001001, temp, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb,
                                                ref str0, ref str1, ref str2, ref str3, ref str4, 12
                                                );

                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfGet = true;
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].IfGet = true;

                                            Floor_Rev[1].BeamSpan_Rev[index1].beamText2_List.Add(str1.Str);
                                            Floor_Rev[1].BeamSpan_Rev[index2].beamText2_List.Add(str3.Str);
                                            Floor_Rev[1].BeamSpan_Rev[index1].IfGetBT2 = true;
                                            Floor_Rev[1].BeamSpan_Rev[index2].IfGetBT2 = true;
                              
                                            // Split seats adapt the shared string for each side
                                            // with SeatReinAdjust2, here with 12 as the last
                                            // argument.
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == false)
                                            {
                                                CMyExtendStr tempStr = userTable.SeatReinAdjust2(str0,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                                    beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, 12);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(tempStr);

                                                CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(str0,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                                    beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, 12);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(tempStr1);
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(str0);
                                            }

                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].IfMerge == false)
                                            {
                                                CMyExtendStr tempStr = userTable.SeatReinAdjust2(str2,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].B_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_L,
                                                    beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Nfb_L, 12);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_L.Add(tempStr);
  
                                                CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(str2,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].B_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Rein_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Type_R,
                                                    beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].Nfb_R, 12);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr_R.Add(tempStr1);
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 1].ReinStr.Add(str2);
                                            }

                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].IfMerge == false)
                                            {
                                                CMyExtendStr tempStr = userTable.SeatReinAdjust2(str4,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].B_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Rein_L,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Type_L,
                                                    beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Nfb_L, 12);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].ReinStr_L.Add(tempStr);

                                                CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(str4,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].B_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Rein_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Type_R,
                                                    beam_001001, Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].Nfb_R, 12);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].ReinStr_R.Add(tempStr1);
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j + 2].ReinStr.Add(str4);
                                            }
                                        }
                                    }
                                }
                            }
                        }

  
                        // Per-seat fill for T members: each seat not yet filled gets one
                        // GetReinStr result, which takes no candidate index. Split seats build the
                        // smaller-rein side first and adapt the other side with SeatReinAdjust2.
                        for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSeatList.Count; ++j)
                        {
                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfGet == false)
                            {
                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true)
                                {
                                    MyClass.CMyExtendStr tempStr = userTable.GetReinStr(beam_001001,
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].B, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein,
                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[j]),
                    -1, 12);
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr.Add(tempStr);
                                }
                                else
                                {
                                    // Example: Rein_L 900 and Rein_R 700 build the right side
                                    // first and adapt the left from it.
                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L > Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R)
                                    {
                                        MyClass.CMyExtendStr tempStr = userTable.GetReinStr(beam_001001,
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[j]),
                    -1, 12);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(tempStr);

                                        MyClass.CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(tempStr,
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                            beam_001001,
                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, 12);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(tempStr1);
                                    }
                                    else
                                    {
                                        MyClass.CMyExtendStr tempStr = userTable.GetReinStr(beam_001001,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L, GetSeatType(Floor_Rev[1].BeamComp[i].BeamSeatList[j]),
                    -1, 12);
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L.Add(tempStr);

                                        MyClass.CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(tempStr,
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                            beam_001001,
                Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, 12);

                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R.Add(tempStr1);
                                    }
                                }
                            }
                            // Every seat after the first builds its left span's text with
                            // GetbeamText2_1, whether or not a multi-span rule wrote that span's
                            // list.
                            if (j > 0)
                            {
                                int index = Floor_Rev[1].BeamComp[i].BeamSeatList[j].BeamNum_L;
                                if (index > 0)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[index].GetbeamText2_1(beam_001001,
                    Floor_Rev[1].beamGradeStr);
                                }
                            }
                        }

                        // If the first span is an ordinary beam (BeamNor) and seat 0 was not
                        // filled by a multi-span rule, seat 0 is rebuilt with a diameter shared
                        // with seat 1 so both ends of that span match. The last span is checked
                        // only when the first span is not BeamNor.
                        if (Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.First()].BeamSpanType == DimenEnum.BeamSpanType.BeamNor)
                        {
                            if (Floor_Rev[1].BeamComp[i].BeamSeatList.First().IfGet == false)
                            {
                                int maxDia = 0;
                                // Both seats unfilled: maxDia is the largest diameter in their
                                // entry-0 strings, with 25 for a failed string.
                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[1].IfGet == false)
                                {
                                    for (int j = 0; j <= 1; ++j)
                                    {
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true)
                                        {
                                            string tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr[0].Str;
                                            if (tempStr == null || tempStr == "!!!!!")
                                            {
                                                maxDia = Math.Max(maxDia, 25);
                                            }
                                            else
                                            {
                                                int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                maxDia = Math.Max(maxDia, tempInt);
                                            }
                                        }
                                        else
                                        {
                                            string tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L[0].Str;
                                            if (tempStr == null || tempStr == "!!!!!")
                                            {
                                                maxDia = Math.Max(maxDia, 25);
                                            }
                                            else
                                            {
                                                int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                maxDia = Math.Max(maxDia, tempInt);
                                            }
                                            tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R[0].Str;
                                            if (tempStr == null || tempStr == "!!!!!")
                                            {
                                                maxDia = Math.Max(maxDia, 25);
                                            }
                                            else
                                            {
                                                int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                maxDia = Math.Max(maxDia, tempInt);
                                            }
                                        }
                                    }
                                    // minDias comes from the first span's Nfb. If maxDia is below
                                    // it, maxDia is raised to the first list_Num0 entry at or
                                    // above minDias. Example: maxDia 16 and minDias 18, with 18 in
                                    // the list, give 18.
                                    int minDias = GetMinDia(Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.First()].Nfb, beam_001001);
                                    if (maxDia < minDias)
                                    {
                                        foreach (var item in beam_001001.list_Num0)
                                        {
                                            if (item >= minDias)
                                            {
                                                maxDia = item;
                                                break;
                                            }
                                        }
                                    }
                                    // A maxDia not found in list_Num0 maps to its last index.
                                    int temp = beam_001001.list_Num0.FindIndex(o => o == maxDia);
                                    if (temp < 0)
                                    {
                                        temp = beam_001001.list_Num0.Count - 1;
                                    }

                                    // Entry 0 of each seat's list is replaced, not appended, so
                                    // the list length stays 1. Split sides again build the
                                    // smaller-rein side first.
                                    for (int j = 0; j <= 1; ++j)
                                    {
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true)
                                        {
                                            MyClass.CMyExtendStr tempStr =
                                                                userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B,
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                            temp, beam_001001,
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb, null, minDias);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr[0] = tempStr;
                                        }
                                        else
                                        {
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L > Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R)
                                            {
                                                MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                                    temp, beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, null, minDias);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R[0] = tempStr;

                                                MyClass.CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(tempStr,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                    beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, minDias);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L[0] = tempStr1;
                                            }
                                            else
                                            {
                                                MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L,
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                        temp, beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, null, minDias);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L[0] = tempStr;

                                                MyClass.CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(tempStr,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                    beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, minDias);

                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R[0] = tempStr1;
                                            }
                                        }
                                    }
                                    // The first span's text is rebuilt with the same index temp
                                    // and false as the last argument.
                                    Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.First()].GetbeamText2(beam_001001,
                    temp, Floor_Rev[1].beamGradeStr, false);
                                }
                                else
                                {
                                    // Seat 1 was filled by a multi-span rule. Its existing strings
                                    // set maxDia and only seat 0 is rebuilt, so seat 0 follows
                                    // seat 1's bars.
                                    int j = 1;
                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true)
                                    {
                                        string tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr[0].Str;
                                        if (tempStr == null || tempStr == "!!!!!")
                                        {
                                            maxDia = Math.Max(maxDia, 25);
                                        }
                                        else
                                        {
                                            int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                            maxDia = Math.Max(maxDia, tempInt);
                                        }
                                    }
                                    else
                                    {
                                        string tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L[0].Str;
                                        if (tempStr == null || tempStr == "!!!!!")
                                        {
                                            maxDia = Math.Max(maxDia, 25);
                                        }
                                        else
                                        {
                                            int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                            maxDia = Math.Max(maxDia, tempInt);
                                        }
                                        tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R[0].Str;
                                        if (tempStr == null || tempStr == "!!!!!")
                                        {
                                            maxDia = Math.Max(maxDia, 25);
                                        }
                                        else
                                        {
                                            int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                            maxDia = Math.Max(maxDia, tempInt);
                                        }
                                    }
                                    int minDias = GetMinDia(Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.First()].Nfb, beam_001001);
                                    if (maxDia < minDias)
                                    {
                                        foreach (var item in beam_001001.list_Num0)
                                        {
                                            if (item >= minDias)
                                            {
                                                maxDia = item;
                                                break;
                                            }
                                        }
                                    }
                                    int temp = beam_001001.list_Num0.FindIndex(o => o == maxDia);
                                    if (temp < 0)
                                    {
                                        temp = beam_001001.list_Num0.Count - 1;
                                    }
                                    j = 0;
   
                                    // Seat 0 is read through its merged fields here.
                                    MyClass.CMyExtendStr tempStr1 = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                        temp, beam_001001,
            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb, null, minDias);
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr[0] = tempStr1;
                                    Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.First()].GetbeamText2(beam_001001,
                        temp, Floor_Rev[1].beamGradeStr, false);
                                }
                                
                            }
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Last()].BeamSpanType == DimenEnum.BeamSpanType.BeamNor)
                        {
                            // Mirror for the last span: seats Count - 2 and Last, with the minimum
                            // diameter from the last span's Nfb.
                            if (Floor_Rev[1].BeamComp[i].BeamSeatList.Last().IfGet == false)
                            {
                                int maxDia = 0;
                                if (Floor_Rev[1].BeamComp[i].BeamSeatList[Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2].IfGet == false)
                                {
                                    for (int j = Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2; j <= Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 1; ++j)
                                    {
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true)
                                        {
                                            string tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr[0].Str;
                                            if (tempStr == null || tempStr == "!!!!!")
                                            {
                                                maxDia = Math.Max(maxDia, 25);
                                            }
                                            else
                                            {
                                                int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                maxDia = Math.Max(maxDia, tempInt);
                                            }
                                        }
                                        else
                                        {
                                            string tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L[0].Str;
                                            if (tempStr == null || tempStr == "!!!!!")
                                            {
                                                maxDia = Math.Max(maxDia, 25);
                                            }
                                            else
                                            {
                                                int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                maxDia = Math.Max(maxDia, tempInt);
                                            }
                                            tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R[0].Str;
                                            if (tempStr == null || tempStr == "!!!!!")
                                            {
                                                maxDia = Math.Max(maxDia, 25);
                                            }
                                            else
                                            {
                                                int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                                maxDia = Math.Max(maxDia, tempInt);
                                            }
                                        }
                                    }
                                    int minDias = GetMinDia(Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Last()].Nfb, beam_001001);
                                    if (maxDia < minDias)
                                    {
                                        foreach (var item in beam_001001.list_Num0)
                                        {
                                            if (item >= minDias)
                                            {
                                                maxDia = item;
                                                break;
                                            }
                                        }
                                    }
                                    int temp = beam_001001.list_Num0.FindIndex(o => o == maxDia);
                                    if (temp < 0)
                                    {
                                        temp = beam_001001.list_Num0.Count - 1;
                                    }

                                    // Both of the last two seats have their entry 0 replaced with
                                    // the shared index.
                                    for (int j = Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2; j <= Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 1; ++j)
                                    {
                                        if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true)
                                        {
                                            MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B,
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                                            temp, beam_001001,
                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb, null, minDias);
                                            Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr[0] = tempStr;
                                        }
                                        else
                                        {
                                            if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L > Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R)
                                            {
                                                MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R,
                                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                                    temp, beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, null, minDias);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R[0] = tempStr;

                                                MyClass.CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(tempStr,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                    beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, minDias);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L[0] = tempStr1;
                                            }
                                            else
                                            {
                                                MyClass.CMyExtendStr tempStr = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_L,
                                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_L, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_L,
                                        temp, beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_L, null, minDias);
                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L[0] = tempStr;

                                                MyClass.CMyExtendStr tempStr1 = userTable.SeatReinAdjust2(tempStr,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].B_R, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein_R,
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type_R,
                                    beam_001001,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb_R, minDias);

                                                Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R[0] = tempStr1;
                                            }
                                        }
                                    }
                                    // The last span's text is rebuilt with the shared index.
                                    Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Last()].GetbeamText2(beam_001001,
                    temp, Floor_Rev[1].beamGradeStr, false);
                                }
                                else
                                {
                                    // Seat Count - 2 keeps its strings, and only the last seat is
                                    // rebuilt to follow it.
                                    int j = Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 2;
                                    if (Floor_Rev[1].BeamComp[i].BeamSeatList[j].IfMerge == true)
                                    {
                                        string tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr[0].Str;
                                        if (tempStr == null || tempStr == "!!!!!")
                                        {
                                            maxDia = Math.Max(maxDia, 25);
                                        }
                                        else
                                        {
                                            int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                            maxDia = Math.Max(maxDia, tempInt);
                                        }
                                    }
                                    else
                                    {
                                        string tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_L[0].Str;
                                        if (tempStr == null || tempStr == "!!!!!")
                                        {
                                            maxDia = Math.Max(maxDia, 25);
                                        }
                                        else
                                        {
                                            int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                            maxDia = Math.Max(maxDia, tempInt);
                                        }
                                        tempStr = Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr_R[0].Str;
                                        if (tempStr == null || tempStr == "!!!!!")
                                        {
                                            maxDia = Math.Max(maxDia, 25);
                                        }
                                        else
                                        {
                                            int tempInt = Function.StringToDia(tempStr, Floor_Rev[1].beamGradeStr);
                                            maxDia = Math.Max(maxDia, tempInt);
                                        }
                                    }
                                    int minDias = GetMinDia(Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Last()].Nfb, beam_001001);
                                    if (maxDia < minDias)
                                    {
                                        foreach (var item in beam_001001.list_Num0)
                                        {
                                            if (item >= minDias)
                                            {
                                                maxDia = item;
                                                break;
                                            }
                                        }
                                    }
                                    int temp = beam_001001.list_Num0.FindIndex(o => o == maxDia);
                                    if (temp < 0)
                                    {
                                        temp = beam_001001.list_Num0.Count - 1;
                                    }
                                    j = Floor_Rev[1].BeamComp[i].BeamSeatList.Count - 1;

                                    MyClass.CMyExtendStr tempStr1 = userTable.GetUpRein(Floor_Rev[1].BeamComp[i].BeamSeatList[j].B,
                        Floor_Rev[1].BeamComp[i].BeamSeatList[j].Rein, Floor_Rev[1].BeamComp[i].BeamSeatList[j].Type,
                        temp, beam_001001,
            Floor_Rev[1].BeamComp[i].BeamSeatList[j].Nfb, null, minDias);
                                    Floor_Rev[1].BeamComp[i].BeamSeatList[j].ReinStr[0] = tempStr1;
                                    Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Last()].GetbeamText2(beam_001001,
                        temp, Floor_Rev[1].beamGradeStr, false);
                                }

                            }
                        }

                        // T members always publish entry 0, the single result written by the steps
                        // above.
                        int m = 0;
                        for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSeatList.Count; ++j)
                        {
                            ReinToBeamSpan(i, j, m);
                        }
                        for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; ++j)
                        {
                            int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];

                            Floor_Rev[1].BeamSpan_Rev[index].beamText2.theStr[0] =
                                                Floor_Rev[1].BeamSpan_Rev[index].beamText2_List[m];
                            
                            Floor_Rev[1].BeamSpan_Rev[index].topText2.theText =
                                                Floor_Rev[1].BeamSpan_Rev[index].beamText2_List[m];

                            Floor_Rev[1].BeamSpan_Rev[index].topText2.AnalyText();
                        }
                    }
                    else if (Floor_Rev[1].BeamComp[i].Type == DimenEnum.BeamComponent.BMemberCantilever)
                    {
                        //计算只有一跨的悬挑梁
                        int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList.First();
                        // Single-span cantilever member: cutVel is the largest of the span's
                        // start, end and bottom rein values, and type is the larger of the first
                        // and last seat types. One GetReinStr call, with minDias from the
                        // component's Nfb, gives a single string.
                        double cutVel = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].StVerRebar, Floor_Rev[1].BeamSpan_Rev[index].EndVerRebar);
                        cutVel = Math.Max(cutVel, Floor_Rev[1].BeamSpan_Rev[index].BotVerRebar);
                        int type = Math.Max(Floor_Rev[1].BeamComp[i].BeamSeatList.First().Type, Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Type);
                        int minDias = GetMinDia(Floor_Rev[1].BeamComp[i].Nfb, beam_001001);
                        MyClass.CMyExtendStr str33 = userTable.GetReinStr(beam_001001, Floor_Rev[1].BeamSpan_Rev[index].B,
                            cutVel, type, GetSeatType(Floor_Rev[1].BeamSpan_Rev[index]), 
                            -1, minDias);
                        // The same string feeds texts 3, 4 and 2. Each beamText's theStr[0] and
                        // each topText's theText is set before its AnalyText call.
                        Floor_Rev[1].BeamSpan_Rev[index].beamText3.theStr[0] = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText3.theText = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText3.AnalyText();
                        Floor_Rev[1].BeamSpan_Rev[index].beamText4.theStr[0] = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText4.theText = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText4.AnalyText();
                        Floor_Rev[1].BeamSpan_Rev[index].beamText2.theStr[0] = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText2.theText = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText2.AnalyText();
                    }
                    else if (Floor_Rev[1].BeamComp[i].Type == DimenEnum.BeamComponent.BMemberCantileverSlab)
                    {
                        //计算悬挑板
                        int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList.First();
                        // Cantilever slab: same as the cantilever member but without BotVerRebar,
                        // and with 12 in place of a computed minimum diameter.
                        double cutVel = Math.Max(Floor_Rev[1].BeamSpan_Rev[index].StVerRebar, Floor_Rev[1].BeamSpan_Rev[index].EndVerRebar);
                        int type = Math.Max(Floor_Rev[1].BeamComp[i].BeamSeatList.First().Type, Floor_Rev[1].BeamComp[i].BeamSeatList.Last().Type);
                        MyClass.CMyExtendStr str33 = userTable.GetReinStr(beam_001001, Floor_Rev[1].BeamSpan_Rev[index].B,
                            cutVel, type, GetSeatType(Floor_Rev[1].BeamSpan_Rev[index]), 
                            -1, 12);
                        Floor_Rev[1].BeamSpan_Rev[index].beamText3.theStr[0] = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText3.theText = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText3.AnalyText();
                        Floor_Rev[1].BeamSpan_Rev[index].beamText4.theStr[0] = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText4.theText = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText4.AnalyText();
                        Floor_Rev[1].BeamSpan_Rev[index].beamText2.theStr[0] = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText2.theText = str33.Str;
                        Floor_Rev[1].BeamSpan_Rev[index].topText2.AnalyText();
                    }
                    // boo_Num54 override, run for every drawn component after its type branch. It
                    // can replace a text just published by ReinToBeamSpan or the cantilever
                    // branches; texts 3 and 4 are left as they are.
                    if (beam_001001.boo_Num54 == true)
                    {
                        for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; ++j)
                        {
                            int index = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                            // Only the span types BeamNor, CantileverBeam, CantileverSeconBeam and
                            // SeconBeam are eligible.
                            if (Floor_Rev[1].BeamSpan_Rev[index].BeamSpanType == DimenEnum.BeamSpanType.BeamNor ||
                                Floor_Rev[1].BeamSpan_Rev[index].BeamSpanType == DimenEnum.BeamSpanType.CantileverBeam ||
                                Floor_Rev[1].BeamSpan_Rev[index].BeamSpanType == DimenEnum.BeamSpanType.CantileverSeconBeam ||
                                Floor_Rev[1].BeamSpan_Rev[index].BeamSpanType == DimenEnum.BeamSpanType.SeconBeam)
                            {
                                // The span must be at most 300 wide and longer than int_Num38 by
                                // CutLine length. Example: B 250 and length 7000 with int_Num38
                                // 6000 qualify.
                                if (Floor_Rev[1].BeamSpan_Rev[index].B <= 300)
                                {
                                    double length = Floor_Rev[1].BeamSpan_Rev[index].CutLine.GetLineLong();
                                    if (length > beam_001001.int_Num38)
                                    {
                                        // The new text is "2", then the floor's beamGradeStr, then
                                        // int_Num39. Example: int_Num39 = 14 gives "2" +
                                        // beamGradeStr + "14", written to beamText2 and topText2
                                        // and reparsed by AnalyText.
                                        Floor_Rev[1].BeamSpan_Rev[index].beamText2.theStr[0] =
                                            "2" + Floor_Rev[1].beamGradeStr + beam_001001.int_Num39.ToString();
                                        Floor_Rev[1].BeamSpan_Rev[index].topText2.theText =
                                            "2" + Floor_Rev[1].beamGradeStr + beam_001001.int_Num39.ToString();
                                        Floor_Rev[1].BeamSpan_Rev[index].topText2.AnalyText();
                                        // KTReinDJ is set only for spans whose text was replaced
                                        // here.
                                        Floor_Rev[1].BeamSpan_Rev[index].KTReinDJ = true;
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
