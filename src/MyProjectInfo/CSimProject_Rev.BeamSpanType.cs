/*
 * Classifies every beam span of Floor_Rev[1] into a numeric BeamSpanType and writes a matching
 * text label onto the Revit elements, and separately copies reinforcement strings from a beam seat
 * onto the spans beside it. GetBeamSpanType runs inside one Revit transaction and makes four
 * passes over shared state in Floor_Rev[1]. The first pass finds spans held at only one end and
 * marks them as type 3 candidates. The second pass settles pairs of linked candidates by end
 * firmness and length and pulls in some short neighbours; the third pass writes those neighbours.
 * The last pass labels every span still at -1 or -2 as KL, L, LL or LLK. ReinToBeamSpan reads one
 * seat of a BeamComp and forwards the selected string to SetBeamText34 on its left and/or right
 * span.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MyClass;
using System.Data.OleDb;
using System.Windows;
using System.Resources;

namespace MyProjectInfo
{
	//项目CSimProject
	public partial class CSimProject_Rev
    {
        #region 配筋


        #region 将数据写入Floor_Rev[1].BeamSpan[i].SetBeamText34
        #region 将GetBeamSpanType方法传来的内容存放在Floor_Rev[1].BeamSpan[i]里面
        /// <summary>
        /// Spans are read and written through 1-based indices into Floor_Rev[1].BeamSpan_Rev and
        /// Wall_Rev, and an index of 0 means no link. beam_001001 supplies the settings used here:
        /// the wall width threshold int_Num19 and the switches boo_Num14, boo_Num15, boo_Num16 and
        /// boo_Num41. PlotStr is only a prefix for the progress text.
        /// </summary>
        public void GetBeamSpanType(Document Doc, BEAM001001 beam_001001, string PlotStr = "")
        {
            // Updates the progress display before the long classification runs.
            MyWinPro.ProSet(100, true, PlotStr + "正在分析梁结构类型......");
            // Pumps the WinForms message queue so that the progress text repaints before the loops
            // block the UI thread.
            System.Windows.Forms.Application.DoEvents();
            // Every parameter Set call below changes the Revit document, and Revit allows that
            // only inside a started transaction. All four passes therefore share this one
            // transaction, which is committed at the end.
            using (Transaction transaction = new Transaction(Doc, "写入梁结构类型"))
            {
                transaction.Start();
                // Collects the indices of spans marked type 3 in the first pass, in the order they
                // were found. The second pass works only on these.
                List<int> list_XL = new List<int>();
                // First pass. The bound is inclusive because index 0 of BeamSpan_Rev is not a
                // span.
                for (int i = 1; i <= Floor_Rev[1].BeamSpanNum_Rev; i++)
                {
                    // Only spans whose type is still -1 are classified. A span that already has
                    // any other type keeps it, so callers must reset spans to -1 beforehand if
                    // they are to be classified again.
                    if (Floor_Rev[1].BeamSpan_Rev[i].BeamSpanType != -1)
                    {
                        continue;
                    }
                    // The End side counts as held if it has a Zu, a wall, or a beam joined with
                    // ifEndLinkMid. A span held at End is a candidate only if its Start has
                    // neither a Zu nor a wall.
                    if (Floor_Rev[1].BeamSpan_Rev[i].EndZuNum > 0 || Floor_Rev[1].BeamSpan_Rev[i].EndWallNum > 0 || (Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum > 0 && Floor_Rev[1].BeamSpan_Rev[i].ifEndLinkMid))
                    {
                        if (Floor_Rev[1].BeamSpan_Rev[i].StZuNum == 0 && Floor_Rev[1].BeamSpan_Rev[i].StWallNum == 0)
                        {
                            // With nothing at all at Start, the span is held at one end only.
                            // XLPtPl = true records that the held side is End, and the later
                            // passes read this flag to pick which side to test.
                            if (Floor_Rev[1].BeamSpan_Rev[i].StBeamNum == 0)
                            {
                                Floor_Rev[1].BeamSpan_Rev[i].BeamSpanType = 3;
                                Floor_Rev[1].BeamSpan_Rev[i].XLPtPl = true;
                                list_XL.Add(i);
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[i].StBeamNum > 0 && !Floor_Rev[1].BeamSpan_Rev[i].ifStLinkMid)
                            {
                                // Start rests on another span that is not joined at its middle.
                                // That neighbour is looked up by index so its own supports can be
                                // tested.
                                int stBeamNum = Floor_Rev[1].BeamSpan_Rev[i].StBeamNum;
                                // The neighbour must itself lack a Zu and a wall on at least one
                                // of its ends. If both of its ends are held, this span is not made
                                // a candidate.
                                if ((Floor_Rev[1].BeamSpan_Rev[stBeamNum].StZuNum == 0 && Floor_Rev[1].BeamSpan_Rev[stBeamNum].StWallNum == 0) || (Floor_Rev[1].BeamSpan_Rev[stBeamNum].EndZuNum == 0 && Floor_Rev[1].BeamSpan_Rev[stBeamNum].EndWallNum == 0))
                                {
                                    // The span becomes a candidate only when
                                    // CheckBeamSpanLink_beam on its Start side (stWithEnd: true)
                                    // returns false.
                                    if (!CheckBeamSpanLink_beam(i, stWithEnd: true))
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[i].BeamSpanType = 3;
                                        Floor_Rev[1].BeamSpan_Rev[i].XLPtPl = true;
                                        list_XL.Add(i);
                                    }
                                }
                            }
                        }
                    }
                    else if (Floor_Rev[1].BeamSpan_Rev[i].StZuNum > 0 || Floor_Rev[1].BeamSpan_Rev[i].StWallNum > 0 || (Floor_Rev[1].BeamSpan_Rev[i].StBeamNum > 0 && Floor_Rev[1].BeamSpan_Rev[i].ifStLinkMid))
                    {
                        // Mirror of the block above for spans held at Start and free at End. Here
                        // XLPtPl = false marks Start as the held side, and CheckBeamSpanLink_beam
                        // is called with stWithEnd: false.
                        if (Floor_Rev[1].BeamSpan_Rev[i].EndZuNum == 0 && Floor_Rev[1].BeamSpan_Rev[i].EndWallNum == 0)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum == 0)
                            {
                                Floor_Rev[1].BeamSpan_Rev[i].BeamSpanType = 3;
                                Floor_Rev[1].BeamSpan_Rev[i].XLPtPl = false;
                                list_XL.Add(i);
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum > 0 && !Floor_Rev[1].BeamSpan_Rev[i].ifEndLinkMid)
                            {
                                int endBeamNum = Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum;
                                if ((Floor_Rev[1].BeamSpan_Rev[endBeamNum].StZuNum == 0 && Floor_Rev[1].BeamSpan_Rev[endBeamNum].StWallNum == 0) || (Floor_Rev[1].BeamSpan_Rev[endBeamNum].EndZuNum == 0 && Floor_Rev[1].BeamSpan_Rev[endBeamNum].EndWallNum == 0))
                                {
                                    if (!CheckBeamSpanLink_beam(i, stWithEnd: false))
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[i].BeamSpanType = 3;
                                        Floor_Rev[1].BeamSpan_Rev[i].XLPtPl = false;
                                        list_XL.Add(i);
                                    }
                                }
                            }
                        }
                    }
                }
                // list11 records the neighbours whose own links were already scanned, so each
                // neighbour is expanded only once across all candidates. list12 collects further
                // spans to promote to type 3 after this pass; it may hold the same index twice,
                // which is harmless because the third pass only writes the same values again.
                List<int> list11 = new List<int>();
                List<int> list12 = new List<int>();
                // Second pass. A candidate can be reset by an earlier iteration and is still
                // revisited here, but by then it is no longer type 3, so its partners treat it as
                // an ordinary span.
                for (int j = 0; j < list_XL.Count; j++)
                {
                    int num = list_XL[j];
                    // flag stays true while this candidate keeps type 3. Once a comparison demotes
                    // it, its label is not written and its neighbours are not expanded.
                    bool flag = true;
                    // The candidate's length is read once, before the loop, and is reused both for
                    // the length contests and for the 1.5× test on neighbours.
                    double lineLong = Floor_Rev[1].BeamSpan_Rev[num].GetLine().GetLineLong();
                    MyClass.CMyLine line = Floor_Rev[1].BeamSpan_Rev[num].GetLine();
                    for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[num].LinkBeamList.Count; k++)
                    {
                        int num2 = Floor_Rev[1].BeamSpan_Rev[num].LinkBeamList[k];
                        bool flag2 = Floor_Rev[1].BeamSpan_Rev[num].LinkBeamPl[k];
                        // Only linked spans that are also type 3 candidates compete with this one.
                        if (Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType != 3)
                        {
                            continue;
                        }
                        // num3 becomes 1 when the candidate's held side is firm. XLPtPl chooses
                        // End or Start as that side. The side is firm when it has a Zu, a linked
                        // wall, a wall whose B reaches int_Num19 - 5, or a positive result from
                        // CheckBeamSpanLink_wall. With no wall there, a positive
                        // CheckBeamSpanLink_beam also makes it firm.
                        int num3 = 0;
                        if (Floor_Rev[1].BeamSpan_Rev[num].XLPtPl)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[num].EndZuNum > 0)
                            {
                                num3 = 1;
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[num].EndWallNum > 0)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[num].EndWallLink)
                                {
                                    num3 = 1;
                                }
                                else if (Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[num].EndWallNum].B >= (double)beam_001001.int_Num19 -5)
                                {
                                    num3 = 1;
                                }
                                else if (CheckBeamSpanLink_wall(num))
                                {
                                    num3 = 1;
                                }
                            }
                            else if (CheckBeamSpanLink_beam(num))
                            {
                                num3 = 1;
                            }
                        }
                        else
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[num].StZuNum > 0)
                            {
                                num3 = 1;
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[num].StWallNum > 0)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[num].StWallLink)
                                {
                                    num3 = 1;
                                }
                                else if (Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[num].StWallNum].B >= (double)beam_001001.int_Num19 -5)
                                {
                                    num3 = 1;
                                }
                                else if (CheckBeamSpanLink_wall(num, stWithEnd: true))
                                {
                                    num3 = 1;
                                }
                            }
                            else if (CheckBeamSpanLink_beam(num, stWithEnd: true))
                            {
                                num3 = 1;
                            }
                        }

                        // num4 applies the same firmness test to the competing span num2, on the
                        // side given by its own XLPtPl.
                        int num4 = 0;
                        if (Floor_Rev[1].BeamSpan_Rev[num2].XLPtPl)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[num2].EndZuNum > 0)
                            {
                                num4 = 1;
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[num2].EndWallNum > 0)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[num2].EndWallLink)
                                {
                                    num4 = 1;
                                }
                                else if (Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[num2].EndWallNum].B >= (double)beam_001001.int_Num19 -5)
                                {
                                    num4 = 1;
                                }
                                else if (CheckBeamSpanLink_wall(num2))
                                {
                                    num4 = 1;
                                }
                            }
                            else if (CheckBeamSpanLink_beam(num2))
                            {
                                num4 = 1;
                            }
                        }
                        else
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[num2].StZuNum > 0)
                            {
                                num4 = 1;
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[num2].StWallNum > 0)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[num2].StWallLink)
                                {
                                    num4 = 1;
                                }
                                else if (Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[num2].StWallNum].B >= (double)beam_001001.int_Num19 -5)
                                {
                                    num4 = 1;
                                }
                                else if (CheckBeamSpanLink_wall(num2, stWithEnd: true))
                                {
                                    num4 = 1;
                                }
                            }
                            else if (CheckBeamSpanLink_beam(num2, stWithEnd: true))
                            {
                                num4 = 1;
                            }
                        }

                        // When only the candidate is firm, the partner drops back to -1 and will
                        // be labelled in the last pass. The candidate keeps type 3.
                        if (num3 == 1 && num4 == 0)
                        {
                            Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType = -1;
                            continue;
                        }
                        // When only the partner is firm, the candidate itself drops to -1, and
                        // clearing flag stops its label being written.
                        if (num3 == 0 && num4 == 1)
                        {
                            Floor_Rev[1].BeamSpan_Rev[num].BeamSpanType = -1;
                            flag = false;
                            continue;
                        }
                        // When both sides are firm, or neither is, the longer span is demoted to
                        // -2 if it is much longer than the shorter one. The allowed ratio shrinks
                        // as spans grow: 2.0 up to 2000, 1.5 up to 3000, and 1.3 beyond that.
                        double lineLong2 = Floor_Rev[1].BeamSpan_Rev[num2].GetLine().GetLineLong();
                        double num5 = Math.Max(lineLong2, lineLong);
                        double num6 = Math.Min(lineLong2, lineLong);
                        // Worked example: lengths 1500 and 700 give max 1500, which is at most
                        // 2000. Since 1500 > 1400, the 1500 span becomes -2. Lengths 1500 and 800
                        // fail the test (1500 ≤ 1600), so both spans stay type 3.
                        if (num5 <= 2000.0)
                        {
                            if (num5 > 2.0 * num6)
                            {
                                if (lineLong2 > lineLong)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType = -2;
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num].BeamSpanType = -2;
                                    flag = false;
                                }
                            }
                            continue;
                        }
                        // Worked example: 2800 and 1800 give 2800 > 2700, so the 2800 span becomes
                        // -2.
                        if (num5 > 2000.0 && num5 <= 3000.0)
                        {
                            if (num5 > 1.5 * num6)
                            {
                                if (lineLong2 > lineLong)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType = -2;
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num].BeamSpanType = -2;
                                    flag = false;
                                }
                            }
                            continue;
                        }
                        // Above 3000 the ratio is 1.3. Worked example: 4000 and 3000 give 4000 >
                        // 3900, so the longer span is demoted.
                        if (num5 > 1.3 * num6)
                        {
                            if (lineLong2 > lineLong)
                            {
                                Floor_Rev[1].BeamSpan_Rev[num2].BeamSpanType = -2;
                            }
                            else
                            {
                                Floor_Rev[1].BeamSpan_Rev[num].BeamSpanType = -2;
                                flag = false;
                            }
                        }
                    }
                    // The candidate survived every contest. Its direct neighbours that are not
                    // type 3 or -2 are visited, and each one is handled once only (list11).
                    if (flag)
                    {
                        for (int l = 0; l < Floor_Rev[1].BeamSpan_Rev[num].LinkBeamList.Count; l++)
                        {
                            int num7 = Floor_Rev[1].BeamSpan_Rev[num].LinkBeamList[l];
                            if (Floor_Rev[1].BeamSpan_Rev[num7].BeamSpanType == 3 || Floor_Rev[1].BeamSpan_Rev[num7].BeamSpanType == -2)
                            {
                                continue;
                            }
                            if (!list11.Contains(num7))
                            {
                                list11.Add(num7);
                                for (int m = 0; m < Floor_Rev[1].BeamSpan_Rev[num7].LinkBeamList.Count; m++)
                                {
                                    int num8 = Floor_Rev[1].BeamSpan_Rev[num7].LinkBeamList[m];
                                    // Only spans of the neighbour that are still -1 are
                                    // considered, so spans already typed or demoted are never
                                    // promoted.
                                    if (Floor_Rev[1].BeamSpan_Rev[num8].BeamSpanType != -1)
                                    {
                                        continue;
                                    }
                                    bool flag3 = Floor_Rev[1].BeamSpan_Rev[num7].LinkBeamPl[m];
                                    if (Floor_Rev[1].BeamSpan_Rev[num8].BeamSpanType == 3 || Floor_Rev[1].BeamSpan_Rev[num8].BeamSpanType == -2)
                                    {
                                        continue;
                                    }
                                    // A neighbour-of-neighbour is promoted only if it is shorter
                                    // than 1.5 times the surviving candidate's length. Example: a
                                    // candidate of 2000 admits spans under 3000.
                                    double lineLong3 = Floor_Rev[1].BeamSpan_Rev[num8].GetLine().GetLineLong();
                                    if (lineLong3 < 1.5 * lineLong)
                                    {
                                        // flag3 is the entry in num7's LinkBeamPl at the same
                                        // position as the link. true tests the far span's End side
                                        // and false its Start side, using the same firmness test
                                        // as num3 and num4. The span is queued in list12 only if
                                        // that side is firm.
                                        if (flag3)
                                        {
                                            if (Floor_Rev[1].BeamSpan_Rev[num8].EndZuNum > 0)
                                            {
                                                list12.Add(num8);
                                            }
                                            else if (Floor_Rev[1].BeamSpan_Rev[num8].EndWallNum > 0)
                                            {
                                                if (Floor_Rev[1].BeamSpan_Rev[num8].EndWallLink)
                                                {
                                                    list12.Add(num8);
                                                }
                                                else if (Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[num8].EndWallNum].B >= (double)beam_001001.int_Num19 -5)
                                                {
                                                    list12.Add(num8);
                                                }
                                                else if (CheckBeamSpanLink_wall(num8))
                                                {
                                                    list12.Add(num8);
                                                }
                                            }
                                            else if (CheckBeamSpanLink_beam(num8))
                                            {
                                                list12.Add(num8);
                                            }
                                        }
                                        else
                                        {
                                            if (Floor_Rev[1].BeamSpan_Rev[num8].StZuNum > 0)
                                            {
                                                list12.Add(num8);
                                            }
                                            else if (Floor_Rev[1].BeamSpan_Rev[num8].StWallNum > 0)
                                            {
                                                if (Floor_Rev[1].BeamSpan_Rev[num8].StWallLink)
                                                {
                                                    list12.Add(num8);
                                                }
                                                else if (Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[num8].StWallNum].B >= (double)beam_001001.int_Num19 -5)
                                                {
                                                    list12.Add(num8);
                                                }
                                                else if (CheckBeamSpanLink_wall(num8, stWithEnd: true))
                                                {
                                                    list12.Add(num8);
                                                }
                                            }
                                            else if (CheckBeamSpanLink_beam(num8, stWithEnd: true))
                                            {
                                                list12.Add(num8);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Writes the label XL for the surviving candidate. A span with ifMultSec
                        // gets the label on each element in beamEles rather than on
                        // BeamSpanElement. The elements must have this parameter, because First
                        // throws when GetParameters returns an empty list.
                        if (!Floor_Rev[1].BeamSpan_Rev[num].ifMultSec)
                        {
                            Floor_Rev[1].BeamSpan_Rev[num].BeamSpanElement.GetParameters("梁段类型_TORBELOR").First().Set("XL");
                        }
                        else
                        {
                            for (int n = 0; n < Floor_Rev[1].BeamSpan_Rev[num].beamEles.Count; n++)
                            {
                                Floor_Rev[1].BeamSpan_Rev[num].beamEles[n].BeamEleElement.GetParameters("梁段类型_TORBELOR").First().Set("XL");
                            }
                        }
                    }
                }
                // Third pass. This runs after every candidate has been processed, so promotions
                // never change the contests in the second pass. Promoted spans become type 3 with
                // label XL and are skipped by the final pass.
                for (int num9 = 0; num9 < list12.Count; num9++)
                {
                    Floor_Rev[1].BeamSpan_Rev[list12[num9]].BeamSpanType = 3;
                    if (!Floor_Rev[1].BeamSpan_Rev[list12[num9]].ifMultSec)
                    {
                        Floor_Rev[1].BeamSpan_Rev[list12[num9]].BeamSpanElement.GetParameters("梁段类型_TORBELOR").First().Set("XL");
                        continue;
                    }
                    for (int num10 = 0; num10 < Floor_Rev[1].BeamSpan_Rev[list12[num9]].beamEles.Count; num10++)
                    {
                        Floor_Rev[1].BeamSpan_Rev[list12[num9]].beamEles[num10].BeamEleElement.GetParameters("梁段类型_TORBELOR").First().Set("XL");
                    }
                }
                // Final pass over every span. It assigns labels to the spans still at -1 or -2 and
                // then applies the boo_Num41 check to all spans.
                for (int num11 = 1; num11 <= Floor_Rev[1].BeamSpanNum_Rev; num11++)
                {
                    // text stays null only for spans not handled in this pass, so no parameter is
                    // written for them.
                    string text = null;
                    if (Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType == -1 || Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType == -2)
                    {
                        // Both ends sit on linked walls. The length-to-H ratio decides the type: 4
                        // (LL) at most 5, otherwise 7 (LLK). Worked example: length 3000 with H
                        // 600 gives 5.0, so LL; with H 500 it gives 6.0, so LLK.
                        if (Floor_Rev[1].BeamSpan_Rev[num11].StWallNum > 0 && Floor_Rev[1].BeamSpan_Rev[num11].StWallLink && Floor_Rev[1].BeamSpan_Rev[num11].EndWallNum > 0 && Floor_Rev[1].BeamSpan_Rev[num11].EndWallLink)
                        {
                            if (Floor_Rev[1].BeamSpan_Rev[num11].GetLine().GetLineLong() / Floor_Rev[1].BeamSpan_Rev[num11].H <= 5.0)
                            {
                                Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 4;
                                text = "LL";
                            }
                            else
                            {
                                Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 7;
                                text = "LLK";
                            }
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[num11].StZuNum > 0 || Floor_Rev[1].BeamSpan_Rev[num11].EndZuNum > 0)
                        {
                            // Any Zu at either end makes the span type 0 (KL) by default. The two
                            // switches below can override it with the same LL/LLK ratio rule.
                            Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 0;
                            text = "KL";
                            // With boo_Num14 set, a Zu-held span that also has a linked wall at
                            // either end is treated as LL/LLK.
                            if (beam_001001.boo_Num14)
                            {
                                if ((Floor_Rev[1].BeamSpan_Rev[num11].StWallNum > 0 && Floor_Rev[1].BeamSpan_Rev[num11].StWallLink) || (Floor_Rev[1].BeamSpan_Rev[num11].EndWallNum > 0 && Floor_Rev[1].BeamSpan_Rev[num11].EndWallLink))
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[num11].GetLine().GetLineLong() / Floor_Rev[1].BeamSpan_Rev[num11].H <= 5.0)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 4;
                                        text = "LL";
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 7;
                                        text = "LLK";
                                    }
                                }
                            }
                            // With boo_Num16 set, a span with a Zu at both ends is treated as
                            // LL/LLK. This check runs after the boo_Num14 check and gives the same
                            // result when both apply.
                            if (beam_001001.boo_Num16 && Floor_Rev[1].BeamSpan_Rev[num11].StZuNum > 0 && Floor_Rev[1].BeamSpan_Rev[num11].EndZuNum > 0)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[num11].GetLine().GetLineLong() / Floor_Rev[1].BeamSpan_Rev[num11].H <= 5.0)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 4;
                                    text = "LL";
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 7;
                                    text = "LLK";
                                }
                            }
                        }
                        else if ((Floor_Rev[1].BeamSpan_Rev[num11].StWallNum > 0 && Floor_Rev[1].BeamSpan_Rev[num11].StWallLink) || (Floor_Rev[1].BeamSpan_Rev[num11].EndWallNum > 0 && Floor_Rev[1].BeamSpan_Rev[num11].EndWallLink))
                        {
                            // No Zu, but a linked wall at one end gives type 0 (KL). With
                            // boo_Num15 set, the span becomes LL/LLK if either end rests on a wall
                            // that is not linked.
                            Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 0;
                            text = "KL";
                            if (beam_001001.boo_Num15 && ((Floor_Rev[1].BeamSpan_Rev[num11].StWallNum > 0 && !Floor_Rev[1].BeamSpan_Rev[num11].StWallLink) || (Floor_Rev[1].BeamSpan_Rev[num11].EndWallNum > 0 && !Floor_Rev[1].BeamSpan_Rev[num11].EndWallLink)))
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[num11].GetLine().GetLineLong() / Floor_Rev[1].BeamSpan_Rev[num11].H <= 5.0)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 4;
                                    text = "LL";
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 7;
                                    text = "LLK";
                                }
                            }
                        }
                        else if ((Floor_Rev[1].BeamSpan_Rev[num11].StWallNum > 0 && !Floor_Rev[1].BeamSpan_Rev[num11].StWallLink) || (Floor_Rev[1].BeamSpan_Rev[num11].EndWallNum > 0 && !Floor_Rev[1].BeamSpan_Rev[num11].EndWallLink))
                        {
                            // Only unlinked walls remain. The Start wall is checked first: a B of
                            // at least int_Num19 - 5 gives KL and anything narrower gives L (type
                            // 2). Worked example: int_Num19 200 and B 195 gives KL; B 190 gives L.
                            if (Floor_Rev[1].BeamSpan_Rev[num11].StWallNum > 0)
                            {
                                if (Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[num11].StWallNum].B >= (double)beam_001001.int_Num19 -5)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 0;
                                    text = "KL";
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 2;
                                    text = "L";
                                }
                            }
                            // The End wall is tested only if the Start check did not already give
                            // KL. If there is no Start wall, the type is still -1 or -2 here, so
                            // the End wall always gets tested.
                            if (Floor_Rev[1].BeamSpan_Rev[num11].EndWallNum > 0 && Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType != 0)
                            {
                                if (Floor_Rev[1].Wall_Rev[Floor_Rev[1].BeamSpan_Rev[num11].EndWallNum].B >= (double)beam_001001.int_Num19 -5)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 0;
                                    text = "KL";
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 2;
                                    text = "L";
                                }
                            }
                        }
                        else
                        {
                            // No Zu and no wall at either end: the span is a plain L (type 2).
                            Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanType = 2;
                            text = "L";
                        }
                        // Writes the chosen label the same way as in the earlier passes: to
                        // BeamSpanElement, or to each element in beamEles when ifMultSec is set.
                        if (text != null)
                        {
                            if (!Floor_Rev[1].BeamSpan_Rev[num11].ifMultSec)
                            {
                                Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanElement.GetParameters("梁段类型_TORBELOR").First().Set(text);
                            }
                            else
                            {
                                for (int num12 = 0; num12 < Floor_Rev[1].BeamSpan_Rev[num11].beamEles.Count; num12++)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[num11].beamEles[num12].BeamEleElement.GetParameters("梁段类型_TORBELOR").First().Set(text);
                                }
                            }
                        }
                    }
                    // This check runs for every span, including those typed in earlier passes.
                    // With boo_Num41 set, a span whose two ends sit on the same wall and whose
                    // width B is at most that wall's B + 1 is flagged with IfPj = 1 and BeamType =
                    // 0, and 配筋关闭_TORBELOR is set to 1 on its elements. Worked example: wall B 200
                    // admits a span B up to 201.
                    if (beam_001001.boo_Num41 && Floor_Rev[1].BeamSpan_Rev[num11].StWallNum == Floor_Rev[1].BeamSpan_Rev[num11].EndWallNum && Floor_Rev[1].BeamSpan_Rev[num11].StWallNum > 0 && Floor_Rev[1].BeamSpan_Rev[num11].B <= Floor_Rev[1].Wall_Rev[ Floor_Rev[1].BeamSpan_Rev[num11].StWallNum].B+1)
                    {
                        Floor_Rev[1].BeamSpan_Rev[num11].IfPj = 1;
                        Floor_Rev[1].BeamSpan_Rev[num11].BeamType = 0;
                        if (!Floor_Rev[1].BeamSpan_Rev[num11].ifMultSec)
                        {
                            Floor_Rev[1].BeamSpan_Rev[num11].BeamSpanElement.GetParameters("配筋关闭_TORBELOR").First().Set(1);
                            continue;
                        }
                        for (int num13 = 0; num13 < Floor_Rev[1].BeamSpan_Rev[num11].beamEles.Count; num13++)
                        {
                            Floor_Rev[1].BeamSpan_Rev[num11].beamEles[num13].BeamEleElement.GetParameters("配筋关闭_TORBELOR").First().Set(1);
                        }
                    }
                }
                // Commits all type labels and flags written by the four passes at once.
                transaction.Commit();
            }
        }
        #endregion
        /// <summary>
        /// Copies the reinforcement string at DiaIndex from one seat of a BeamComp onto the spans
        /// on either side of it, using SetBeamText34 with forceToWrite: true. BeamNum_L and
        /// BeamNum_R are span indices, and 0 means no span on that side.
        /// </summary>
        public void ReinToBeamSpan(int BeamCompIndex, int BeamSeatIndex, int DiaIndex)
        {
            int index = Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].BeamNum_L;
            int index2 = Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].BeamNum_R;
            // A merged seat carries one string, ReinStr. It goes to each side that has a span,
            // with that side's LinkLoc. If both indices are 0, nothing is written.
            if (Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].IfMerge)
            {
                if (index > 0 && index2 > 0)
                {
                    Floor_Rev[1].BeamSpan_Rev[index].SetBeamText34(Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].ReinStr[DiaIndex], Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].LinkLoc_L, forceToWrite: true);
                    Floor_Rev[1].BeamSpan_Rev[index2].SetBeamText34(Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].ReinStr[DiaIndex], Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].LinkLoc_R, forceToWrite: true);
                }
                else if (index > 0 && index2 == 0)
                {
                    Floor_Rev[1].BeamSpan_Rev[index].SetBeamText34(Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].ReinStr[DiaIndex], Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].LinkLoc_L, forceToWrite: true);
                }
                else if (index == 0 && index2 > 0)
                {
                    Floor_Rev[1].BeamSpan_Rev[index2].SetBeamText34(Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].ReinStr[DiaIndex], Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].LinkLoc_R, forceToWrite: true);
                }
            }
            else
            {
                // A non-merged seat carries separate strings for each side. ReinStr_L goes to the
                // left span and ReinStr_R to the right, each with its own LinkLoc, and both calls
                // are made without checking the indices.
                Floor_Rev[1].BeamSpan_Rev[index].SetBeamText34(Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].ReinStr_L[DiaIndex], Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].LinkLoc_L, forceToWrite: true);
                Floor_Rev[1].BeamSpan_Rev[index2].SetBeamText34(Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].ReinStr_R[DiaIndex], Floor_Rev[1].BeamComp[BeamCompIndex].BeamSeatList[BeamSeatIndex].LinkLoc_R, forceToWrite: true);
            }
        }
        #endregion

        #endregion
    }
}
