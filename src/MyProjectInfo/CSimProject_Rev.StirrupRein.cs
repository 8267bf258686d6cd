/*
 * Works out stirrup limits for every span of each drawn beam component on Floor_Rev[1], lets each
 * span's stirrup sub-zones design their own stirrups within those limits, and then merges and
 * tidies the sub-zones. For each span the code first derives six limits from BeamSpanType, Nfb,
 * the section sizes B and H, the rebar texts and the flags and numbers in beam_001001 and
 * userTable3: minimum diameter, maximum spacing and maximum limb count, once for the ordinary set
 * and once for the Tor set. Every sub-zone in beamSpanStirrSubList then gets these limits through
 * GetSubStirr. If all sub-zones succeed, neighbouring zones are merged by length, ifSame and
 * GetIndexGap rules; multi-section spans instead take a path that lines zones up with section or
 * level changes. Last, the span stores the Tor limb count and the smallest remaining Diam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyClass;
using MyMath;
using System.Xml.Linq;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Returns nothing; all results are written back into the BeamSpan_Rev entries and their
        /// beamSpanStirrSubList, so a span's list is rebuilt in place and may end up shorter or
        /// even fully replaced. PlotStr only prefixes the progress text, which lets a caller tag
        /// the message with its own stage. beam_001001 and userTable3 are only read here or passed
        /// on to the sub-zone methods, so the same settings objects can be reused across calls.
        /// </summary>
        public void CalBeamSpanStirrRein(BEAM001001 beam_001001, UserHabitTable3 userTable3, string PlotStr = "")
        {

            // Sets the progress display to the value 100 together with the message before the long
            // loop starts.
            MyWinPro.ProSet(100, true, PlotStr + "正在进行箍筋配筋......");
            // DoEvents processes the pending window messages, so the progress text can be painted
            // before the loop below runs on the UI thread without yielding again.
            System.Windows.Forms.Application.DoEvents();
            // BeamComp is walked from index 1 up to and including BeamCompNum, so the collection
            // is used 1-based and slot 0 is never read here.
            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; ++i)
            {
                // Components with IfDraw false are skipped entirely, so their spans keep whatever
                // stirrup data they already had.
                if (Floor_Rev[1].BeamComp[i].IfDraw)
                {
                    // BeamSpanIndexList maps the component to its spans; j below is an index into
                    // BeamSpan_Rev, not a position within the component.
                    for (int m = 0; m < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; ++m)
                    {
                        int j = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[m];

                        // Starting limits for this span. Span types outside every branch below,
                        // and the ordinary-set values for types 2 and 3, are passed on unchanged
                        // with these numbers: diameter 6, spacing 150 and 2 limbs for both sets.
                        int nMinStirrDiaS = 6;
                        int nStirrMaxSpaceS = 150;
                        int nMaxStirrLimbNumS = 2;
                        int nMinTorStirrDiaS = 6;
                        int nMaxTorStirrSpaceS = 150;
                        int nMaxTorStirrLimbNumS = 2;
                        // Span types 0, 1, 4, 5, 6 and 7 set both the ordinary and the Tor limits;
                        // types 2 and 3 are handled further down and set only the Tor limits.
                        if (Floor_Rev[1].BeamSpan_Rev[j].BeamSpanType == 0 || Floor_Rev[1].BeamSpan_Rev[j].BeamSpanType == 1 || Floor_Rev[1].BeamSpan_Rev[j].BeamSpanType == 4 
                            || Floor_Rev[1].BeamSpan_Rev[j].BeamSpanType == 5 || Floor_Rev[1].BeamSpan_Rev[j].BeamSpanType == 6 || Floor_Rev[1].BeamSpan_Rev[j].BeamSpanType == 7)
                        {
                            // iMinDia ends as the smallest minDia among the texts whose ifOk is 1.
                            // It starts at 100, so when none of the three texts is marked ok, the
                            // 8 * iMinDia cap below is 800 and the cap of 6 * iMinDia is 600.
                            int iMinDia = 100;
                            // Only topText3, topText4 and botText1 feed iMinDia; a text counts
                            // only when its ifOk equals exactly 1.
                            if (Floor_Rev[1].BeamSpan_Rev[j].topText3.ifOk == 1)
                            {
                                iMinDia = Math.Min(Floor_Rev[1].BeamSpan_Rev[j].topText3.minDia, iMinDia);
                            }

                            if (Floor_Rev[1].BeamSpan_Rev[j].topText4.ifOk == 1)
                            {
                                iMinDia = Math.Min(Floor_Rev[1].BeamSpan_Rev[j].topText4.minDia, iMinDia);
                            }

                            if (Floor_Rev[1].BeamSpan_Rev[j].botText1.ifOk == 1)
                            {
                                iMinDia = Math.Min(Floor_Rev[1].BeamSpan_Rev[j].botText1.minDia, iMinDia);
                            }

                            // Nfb picks one of four rule sets: 2, 3, 4 or 5 together, and every
                            // other value in the last else branch.
                            if (Floor_Rev[1].BeamSpan_Rev[j].Nfb == 2)
                            {
                                nMinStirrDiaS = 8;
                                // H / 4 divides two ints and truncates. Example: H = 600 gives
                                // 150, so the spacing becomes min(100, 150) = 100; with iMinDia =
                                // 20 the next line takes min(160, 100), which leaves 100.
                                nStirrMaxSpaceS = Math.Min(100, Floor_Rev[1].BeamSpan_Rev[j].H / 4);
                                nStirrMaxSpaceS = Math.Min(8 * iMinDia, nStirrMaxSpaceS);
                                // Limb table used by most branches: B up to 300 gives 2, above 300
                                // up to 800 gives 4, above 800 up to 1300 gives 6, and anything
                                // wider gives 8. For example B = 350 gives 4 unless one of the
                                // flags below lowers it to 3.
                                if (Floor_Rev[1].BeamSpan_Rev[j].B <= 300)
                                {
                                    nMaxStirrLimbNumS = 2;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 800)
                                {
                                    nMaxStirrLimbNumS = 4;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].B > 800 && Floor_Rev[1].BeamSpan_Rev[j].B <= 1300)
                                {
                                    nMaxStirrLimbNumS = 6;
                                }
                                else
                                {
                                    nMaxStirrLimbNumS = 8;
                                }

                                // The two flags can only lower a 4-limb result to 3. boo_Num57
                                // covers B above 300 up to 350, and boo_Num58 covers the wider
                                // range above 300 up to 400, so when both are set the boo_Num58
                                // range decides.
                                if (beam_001001.boo_Num57)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 350)
                                    {
                                        nMaxStirrLimbNumS = 3;
                                    }
                                }

                                if (beam_001001.boo_Num58)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 400)
                                    {
                                        nMaxStirrLimbNumS = 3;
                                    }
                                }

                                // In this branch the Tor set copies the ordinary limits, except
                                // that its spacing is twice the ordinary one; a 100 spacing
                                // therefore allows 200 for the Tor set.
                                nMinTorStirrDiaS = 8;
                                nMaxTorStirrSpaceS = nStirrMaxSpaceS * 2;
                                nMaxTorStirrLimbNumS = nMaxStirrLimbNumS;
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[j].Nfb == 3)
                            {
                                nMinStirrDiaS = 8;
                                // Same idea as the Nfb 2 branch, but with a 150 base, and
                                // beam_001001.int_Num27 also caps the spacing. Example: H = 800
                                // gives min(150, 200) = 150, then min(150, int_Num27), then min(8
                                // * iMinDia, result).
                                nStirrMaxSpaceS = Math.Min(150, Floor_Rev[1].BeamSpan_Rev[j].H / 4);
                                nStirrMaxSpaceS = Math.Min(nStirrMaxSpaceS, beam_001001.int_Num27);
                                nStirrMaxSpaceS = Math.Min(8 * iMinDia, nStirrMaxSpaceS);
                                if (Floor_Rev[1].BeamSpan_Rev[j].B <= 300)
                                {
                                    nMaxStirrLimbNumS = 2;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 800)
                                {
                                    nMaxStirrLimbNumS = 4;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].B > 800 && Floor_Rev[1].BeamSpan_Rev[j].B <= 1300)
                                {
                                    nMaxStirrLimbNumS = 6;
                                }
                                else
                                {
                                    nMaxStirrLimbNumS = 8;
                                }

                                if (beam_001001.boo_Num57)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 350)
                                    {
                                        nMaxStirrLimbNumS = 3;
                                    }
                                }

                                if (beam_001001.boo_Num58)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 400)
                                    {
                                        nMaxStirrLimbNumS = 3;
                                    }
                                }

                                nMinTorStirrDiaS = 8;
                                nMaxTorStirrSpaceS = nStirrMaxSpaceS * 2;
                                nMaxTorStirrLimbNumS = nMaxStirrLimbNumS;
                            }
                            else if(Floor_Rev[1].BeamSpan_Rev[j].Nfb == 4 || Floor_Rev[1].BeamSpan_Rev[j].Nfb == 5)
                            {
                                // For Nfb 4 or 5 the minimum diameter is 8 when H is at least 800.
                                // Below that it drops to 6 only when boo_Num33 is set and the
                                // cut-line length is no more than int_Num28; otherwise it stays 8.
                                if (Floor_Rev[1].BeamSpan_Rev[j].H >= 800)
                                {
                                    nMinStirrDiaS = 8;
                                }
                                else
                                {
                                    if (beam_001001.boo_Num33 && Floor_Rev[1].BeamSpan_Rev[j].CutLine.GetLineLong() <= beam_001001.int_Num28)
                                    {
                                        nMinStirrDiaS = 6;
                                    }
                                    else
                                    {
                                        nMinStirrDiaS = 8;
                                    }
                                }
                                // The spacing caps chain exactly as in the Nfb 3 branch: 150, then
                                // H / 4, then int_Num27, then 8 * iMinDia.
                                nStirrMaxSpaceS = Math.Min(150, Floor_Rev[1].BeamSpan_Rev[j].H / 4);
                                nStirrMaxSpaceS = Math.Min(nStirrMaxSpaceS, beam_001001.int_Num27);
                                nStirrMaxSpaceS = Math.Min(8 * iMinDia, nStirrMaxSpaceS);
                                if (Floor_Rev[1].BeamSpan_Rev[j].B <= 300)
                                {
                                    nMaxStirrLimbNumS = 2;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 800)
                                {
                                    nMaxStirrLimbNumS = 4;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].B > 800 && Floor_Rev[1].BeamSpan_Rev[j].B <= 1300)
                                {
                                    nMaxStirrLimbNumS = 6;
                                }
                                else
                                {
                                    nMaxStirrLimbNumS = 8;
                                }

                                if (beam_001001.boo_Num57)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 350)
                                    {
                                        nMaxStirrLimbNumS = 3;
                                    }
                                }

                                if (beam_001001.boo_Num58)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 400)
                                    {
                                        nMaxStirrLimbNumS = 3;
                                    }
                                }

                                // Unlike the Nfb 2 and 3 branches, the Tor minimum diameter here
                                // is 6 even when the ordinary minimum was set to 8.
                                nMinTorStirrDiaS = 6;
                                nMaxTorStirrSpaceS = nStirrMaxSpaceS * 2;
                                nMaxTorStirrLimbNumS = nMaxStirrLimbNumS;
                            }
                            else
                            {
                                // Every other Nfb value uses the tightest limits: minimum diameter
                                // 10, spacing at most min(100, H / 4), and a bar-based cap of 6 *
                                // iMinDia instead of 8 * iMinDia. Example: H = 500 and iMinDia =
                                // 16 give min(100, 125) = 100, then min(96, 100) = 96.
                                nMinStirrDiaS = 10;
                                nStirrMaxSpaceS = Math.Min(100, Floor_Rev[1].BeamSpan_Rev[j].H / 4);
                                nStirrMaxSpaceS = Math.Min(6 * iMinDia, nStirrMaxSpaceS);
                                // The width bands here differ from the other branches: B below 300
                                // gives 2, 300 through 650 gives 4, above 650 up to 1050 gives 6,
                                // and wider gives 8. B = 300 therefore gets 4 limbs here but 2 in
                                // the other branches.
                                if (Floor_Rev[1].BeamSpan_Rev[j].B < 300)
                                {
                                    nMaxStirrLimbNumS = 2;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].B >= 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 650)
                                {
                                    nMaxStirrLimbNumS = 4;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].B > 650 && Floor_Rev[1].BeamSpan_Rev[j].B <= 1050)
                                {
                                    nMaxStirrLimbNumS = 6;
                                }
                                else
                                {
                                    nMaxStirrLimbNumS = 8;
                                }
                                // boo_Num34 sets 3 limbs only when B is exactly 300. boo_Num57 and
                                // boo_Num58 are applied afterwards but only cover B above 300, so
                                // they never undo this case.
                                if (beam_001001.boo_Num34)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B == 300)
                                    {
                                        nMaxStirrLimbNumS = 3;
                                    }
                                }

                                if (beam_001001.boo_Num57)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 350)
                                    {
                                        nMaxStirrLimbNumS = 3;
                                    }
                                }

                                if (beam_001001.boo_Num58)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 400)
                                    {
                                        nMaxStirrLimbNumS = 3;
                                    }
                                }

                                nMinTorStirrDiaS = 8;
                                nMaxTorStirrSpaceS = nStirrMaxSpaceS * 2;
                                // In this branch the Tor limb count uses the ordinary width table
                                // (300, 800 and 1300 boundaries) rather than copying the ordinary
                                // result, so the two counts can differ. Example: B = 700 gives 6
                                // ordinary limbs but 4 Tor limbs.
                                if (Floor_Rev[1].BeamSpan_Rev[j].B <= 300)
                                {
                                    nMaxTorStirrLimbNumS = 2;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 800)
                                {
                                    nMaxTorStirrLimbNumS = 4;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].B > 800 && Floor_Rev[1].BeamSpan_Rev[j].B <= 1300)
                                {
                                    nMaxTorStirrLimbNumS = 6;
                                }
                                else
                                {
                                    nMaxTorStirrLimbNumS = 8;
                                }

                                if (beam_001001.boo_Num57)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 350)
                                    {
                                        nMaxTorStirrLimbNumS = 3;
                                    }
                                }

                                if (beam_001001.boo_Num58)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 400)
                                    {
                                        nMaxTorStirrLimbNumS = 3;
                                    }
                                }

                            }

                            // Raises the ordinary minimum diameter by 2 when either top text's
                            // Area, divided by B and by the effective depth H minus botText1.a,
                            // reaches 0.02. The test uses the B, H and a of this span only, and
                            // botText1's a is used for both top texts.
                            if (Floor_Rev[1].BeamSpan_Rev[j].topText3.Area / Floor_Rev[1].BeamSpan_Rev[j].B / (Floor_Rev[1].BeamSpan_Rev[j].H - Floor_Rev[1].BeamSpan_Rev[j].botText1.a) >= 0.02
                                || Floor_Rev[1].BeamSpan_Rev[j].topText4.Area / Floor_Rev[1].BeamSpan_Rev[j].B / (Floor_Rev[1].BeamSpan_Rev[j].H - Floor_Rev[1].BeamSpan_Rev[j].botText1.a) >= 0.02)
                            {
                                nMinStirrDiaS = nMinStirrDiaS + 2;
                            }

                            // userTable3.GetStirrDia(H) supplies a diameter that depends on
                            // height; both minima are raised to at least that value, never
                            // lowered.
                            nMinStirrDiaS = Math.Max(nMinStirrDiaS, userTable3.GetStirrDia(Floor_Rev[1].BeamSpan_Rev[j].H));
                            nMinTorStirrDiaS = Math.Max(nMinTorStirrDiaS, userTable3.GetStirrDia(Floor_Rev[1].BeamSpan_Rev[j].H));

                            // Ast1 is compared with the area of one bar of the current minimum
                            // diameter, pi/4·d². Example: d = 8 gives about 50.3, so Ast1 = 60
                            // triggers the search, and a list entry of 10 (about 78.5) would be
                            // accepted.
                            if (Floor_Rev[1].BeamSpan_Rev[j].Ast1 > (Math.PI / 4) * nMinStirrDiaS * nMinStirrDiaS)
                            {
                                // Takes the first entry of list_Num1, in list order, that is
                                // larger than the current minimum and whose bar area exceeds Ast1;
                                // it is the smallest such size only when the list is sorted
                                // ascending. If nothing qualifies, the minimum is left as it was.
                                for (int d = 0; d < beam_001001.list_Num1.Count; ++d)
                                {
                                    if (beam_001001.list_Num1[d] > nMinStirrDiaS && Math.PI / 4 * beam_001001.list_Num1[d] * beam_001001.list_Num1[d] > Floor_Rev[1].BeamSpan_Rev[j].Ast1)
                                    {
                                        nMinStirrDiaS = beam_001001.list_Num1[d];
                                        // Setting d to 10000 ends the search after the first
                                        // match.
                                        d = 10000;
                                    }
                                }
                            }

                            // Same upsizing for the Tor minimum, using the same Ast1 and
                            // list_Num1.
                            if (Floor_Rev[1].BeamSpan_Rev[j].Ast1 > (Math.PI / 4) * nMinTorStirrDiaS * nMinTorStirrDiaS)
                            {
                                for (int d = 0; d < beam_001001.list_Num1.Count; ++d)
                                {
                                    if (beam_001001.list_Num1[d] > nMinTorStirrDiaS && Math.PI / 4 * beam_001001.list_Num1[d] * beam_001001.list_Num1[d] > Floor_Rev[1].BeamSpan_Rev[j].Ast1)
                                    {
                                        nMinTorStirrDiaS = beam_001001.list_Num1[d];
                                        d = 10000;
                                    }
                                }
                            }
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[j].BeamSpanType == 2)
                        {
                            // Span type 2 only sets Tor limits. The diameter rule is the same H /
                            // boo_Num33 / int_Num28 test as for Nfb 4 and 5, while the ordinary
                            // limits keep their defaults of 6, 150 and 2.
                            if (Floor_Rev[1].BeamSpan_Rev[j].H >= 800)
                            {
                                nMinTorStirrDiaS = 8;
                            }
                            else
                            {
                                if (beam_001001.boo_Num33 && Floor_Rev[1].BeamSpan_Rev[j].CutLine.GetLineLong() <= beam_001001.int_Num28)
                                {
                                    nMinTorStirrDiaS = 6;
                                }
                                else
                                {
                                    nMinTorStirrDiaS = 8;
                                }
                            }
                            // The Tor spacing limit for type 2 is a fixed 300, with no H / 4 or
                            // bar-based caps.
                            nMaxTorStirrSpaceS = 300;
                            // Tor limb count uses the ordinary width table and the boo_Num57 and
                            // boo_Num58 reductions, just as in the other branches.
                            if (Floor_Rev[1].BeamSpan_Rev[j].B <= 300)
                            {
                                nMaxTorStirrLimbNumS = 2;
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 800)
                            {
                                nMaxTorStirrLimbNumS = 4;
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[j].B > 800 && Floor_Rev[1].BeamSpan_Rev[j].B <= 1300)
                            {
                                nMaxTorStirrLimbNumS = 6;
                            }
                            else
                            {
                                nMaxTorStirrLimbNumS = 8;
                            }

                            if (beam_001001.boo_Num57)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 350)
                                {
                                    nMaxTorStirrLimbNumS = 3;
                                }
                            }

                            if (beam_001001.boo_Num58)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 400)
                                {
                                    nMaxTorStirrLimbNumS = 3;
                                }
                            }

                            // The userTable3 floor and the Ast1 upsizing are applied only to the
                            // Tor minimum here, because type 2 sets no ordinary limits.
                            nMinTorStirrDiaS = Math.Max(nMinTorStirrDiaS, userTable3.GetStirrDia(Floor_Rev[1].BeamSpan_Rev[j].H));

                            if (Floor_Rev[1].BeamSpan_Rev[j].Ast1 > (Math.PI / 4) * nMinTorStirrDiaS * nMinTorStirrDiaS)
                            {
                                for (int d = 0; d < beam_001001.list_Num1.Count; ++d)
                                {
                                    if (beam_001001.list_Num1[d] > nMinTorStirrDiaS && Math.PI / 4 * beam_001001.list_Num1[d] * beam_001001.list_Num1[d] > Floor_Rev[1].BeamSpan_Rev[j].Ast1)
                                    {
                                        nMinTorStirrDiaS = beam_001001.list_Num1[d];
                                        d = 10000;
                                    }
                                }
                            }
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[j].BeamSpanType == 3)
                        {
                            // Span type 3 matches type 2 except that the Tor spacing limit comes
                            // from beam_001001.int_Num15 instead of 300.
                            if (Floor_Rev[1].BeamSpan_Rev[j].H >= 800)
                            {
                                nMinTorStirrDiaS = 8;
                            }
                            else
                            {
                                if (beam_001001.boo_Num33 && Floor_Rev[1].BeamSpan_Rev[j].CutLine.GetLineLong() <= beam_001001.int_Num28)
                                {
                                    nMinTorStirrDiaS = 6;
                                }
                                else
                                {
                                    nMinTorStirrDiaS = 8;
                                }
                            }
                            nMaxTorStirrSpaceS = beam_001001.int_Num15;
                            if (Floor_Rev[1].BeamSpan_Rev[j].B <= 300)
                            {
                                nMaxTorStirrLimbNumS = 2;
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 800)
                            {
                                nMaxTorStirrLimbNumS = 4;
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[j].B > 800 && Floor_Rev[1].BeamSpan_Rev[j].B <= 1300)
                            {
                                nMaxTorStirrLimbNumS = 6;
                            }
                            else
                            {
                                nMaxTorStirrLimbNumS = 8;
                            }

                            if (beam_001001.boo_Num57)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 350)
                                {
                                    nMaxTorStirrLimbNumS = 3;
                                }
                            }

                            if (beam_001001.boo_Num58)
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[j].B > 300 && Floor_Rev[1].BeamSpan_Rev[j].B <= 400)
                                {
                                    nMaxTorStirrLimbNumS = 3;
                                }
                            }


                            nMinTorStirrDiaS = Math.Max(nMinTorStirrDiaS, userTable3.GetStirrDia(Floor_Rev[1].BeamSpan_Rev[j].H));

                            if (Floor_Rev[1].BeamSpan_Rev[j].Ast1 > (Math.PI / 4) * nMinTorStirrDiaS * nMinTorStirrDiaS)
                            {
                                for (int d = 0; d < beam_001001.list_Num1.Count; ++d)
                                {
                                    if (beam_001001.list_Num1[d] > nMinTorStirrDiaS && Math.PI / 4 * beam_001001.list_Num1[d] * beam_001001.list_Num1[d] > Floor_Rev[1].BeamSpan_Rev[j].Ast1)
                                    {
                                        nMinTorStirrDiaS = beam_001001.list_Num1[d];
                                        d = 10000;
                                    }
                                }
                            }
                        }


                        // With boo_Num36 set, every sub-zone reports a required minimum diameter
                        // through GetSubMinDia, which receives the Tor limb limit. The largest
                        // value raises both minima. An empty sub-zone list leaves maxSubMinDia at
                        // 0, so nothing changes.
                        if (beam_001001.boo_Num36)
                        {
                            int maxSubMinDia = 0;
                            for (int ii = 0; ii < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count; ++ii) 
                            {
                                maxSubMinDia = Math.Max(maxSubMinDia, Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[ii].GetSubMinDia(beam_001001, nMaxTorStirrLimbNumS));
                            }
                            nMinStirrDiaS = Math.Max(nMinStirrDiaS, maxSubMinDia);
                            nMinTorStirrDiaS = Math.Max(nMinTorStirrDiaS, maxSubMinDia);
                        }

                        // Each sub-zone designs its own stirrups with the same six limits and the
                        // span type. Later zones are skipped as soon as one zone reports failure.
                        for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count; ++k)
                        {
                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].GetSubStirr(beam_001001, Floor_Rev[1].BeamSpan_Rev[j].BeamSpanType, nMinStirrDiaS, nStirrMaxSpaceS, nMaxStirrLimbNumS, nMinTorStirrDiaS, nMaxTorStirrSpaceS, nMaxTorStirrLimbNumS);
                            // && binds tighter than ||, so the adjustment runs when IsCyclic is
                            // true and either the span is single-section, or it is multi-section
                            // with ifBend equal to 0. It always changes the first sub-zone,
                            // whatever k is, and it runs again on each pass of the loop.
                            if (!Floor_Rev[1].BeamSpan_Rev[j].ifMultSec&&Floor_Rev[1].BeamSpan_Rev[j].IsCyclic||Floor_Rev[1].BeamSpan_Rev[j].ifMultSec&&Floor_Rev[1].BeamSpan_Rev[j].ifBend==0 && Floor_Rev[1].BeamSpan_Rev[j].IsCyclic)
                            {
                                // Diam is raised to at least Dia and Numm to at least Num. Distm
                                // is capped at 100, taken from Dist when Dist is positive and from
                                // Distm otherwise. Example: Dist = 150 gives Distm = 100, and Dist
                                // = 80 gives 80. GetStirrStr then rebuilds the zone's text from
                                // the new values.
                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Diam = Math.Max(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Diam, Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Dia);
                                if(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Dist>0)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Distm = Math.Min(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Dist, 100);
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Distm = Math.Min(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Distm, 100);
                                }
                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Numm = Math.Max(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Numm, Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Num);
                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().GetStirrStr();
                            }
                            // The first failing zone clears ifStirrSuc and ends the loop by
                            // setting k to 10000. This method never sets ifStirrSuc to true, so
                            // for a span whose zones all succeed its value on entry carries
                            // through.
                            if (!Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].ifSucces)
                            {
                                Floor_Rev[1].BeamSpan_Rev[j].ifStirrSuc = false;
                                k = 10000;
                            }
                        }

                        // Merging and the final span values are only done when the design
                        // succeeded. Failed spans keep their unmerged sub-zones, and addStirrLimb
                        // and addStirrDia are not updated for them.
                        if (Floor_Rev[1].BeamSpan_Rev[j].ifStirrSuc)
                        {
                            if (!Floor_Rev[1].BeamSpan_Rev[j].ifMultSec)
                            {
                                // bsl is the full cut-line length, and tc is the running length
                                // from the span start up to the current zone. Both are used to
                                // decide on which side of the span middle a short zone lies.
                                double bsl = Floor_Rev[1].BeamSpan_Rev[j].CutLine.GetLineLong();
                                double cl = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0].Long;
                                double tc = cl;

                                // Only interior zones are visited: k runs from 1 up to but not
                                // including the last index, so the first and the last zones are
                                // never merged away here.
                                for (int k = 1; k < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count - 1; ++k)
                                {
                                    int stBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].StBeamSpanIndex;
                                    int endBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].EndBeamSpanIndex;
                                    // Half the width B of the spans at each end of the zone. An
                                    // index of 0 or below leaves that half-width at 0.
                                    int stBeamSpanHalfB = 0;
                                    int endBeamSpanHalfB = 0;
                                    if (stBeamSpanIndex > 0)
                                    {
                                        stBeamSpanHalfB = Floor_Rev[1].BeamSpan_Rev[stBeamSpanIndex].B / 2;
                                    }
                                    if (endBeamSpanIndex > 0)
                                    {
                                        endBeamSpanHalfB = Floor_Rev[1].BeamSpan_Rev[endBeamSpanIndex].B / 2;
                                    }
                                    // A zone counts as short when its length is no more than the
                                    // two half-widths plus 200. Example: end spans with B = 250
                                    // and B = 300 give 125 + 150 + 200 = 475, so a zone 400 long
                                    // is merged.
                                    if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Long <= stBeamSpanHalfB + endBeamSpanHalfB + 200)
                                    {

                                        // If the short zone's midpoint lies before half the span
                                        // it joins the previous zone; otherwise the next zone
                                        // joins it. Example: bsl = 6000, tc = 1000 and Long = 400
                                        // give 1200 < 3000, so it joins the previous zone.
                                        if (tc + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Long / 2 < bsl / 2)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k - 1].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k]);
                                            tc = tc + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Long;
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(k);
                                            // Decrementing k after RemoveAt makes the loop look
                                            // again at the same index, which now holds the zone
                                            // that followed, or the merged zone, so that chains of
                                            // short zones collapse.
                                            --k;
                                        }
                                        else
                                        {

                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k + 1]);
                                            tc = tc + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Long + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k + 1].Long;
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(k + 1);
                                            --k;
                                        }
                                    }
                                    else
                                    {
                                        tc = tc + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Long;
                                    }
                                }

                                // Adjacent zones that ifSame reports as equal are folded together;
                                // --k lets runs of three or more equal zones shrink to one.
                                for (int k = 1; k < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count; ++k)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k - 1].ifSame(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k]))
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k - 1].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k]);
                                        Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(k);
                                        --k;
                                    }
                                }

                                // With two zones left, GetIndexGap gives m__1 for the pair, and l1
                                // and l2 hold the longer and the shorter length.
                                if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count == 2)
                                {
                                    int m__1 = CMyBeamSpanStirrSubInfo.GetIndexGap(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First(), Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last(), beam_001001, Floor_Rev[1].BeamSpan_Rev[j]);
                                    double l1 = 0;
                                    double l2 = 0;
                                    if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Long < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last().Long)
                                    {
                                        l1 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last().Long;
                                        l2 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Long;
                                    }
                                    else
                                    {
                                        l1 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Long;
                                        l2 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last().Long;
                                    }

                                    // The pair stays split only when the gap is nonzero and either
                                    // reaches int_Num29, or the longer zone is over 3000 and at
                                    // least three times the shorter. Example: 3600 and 1000 with a
                                    // nonzero gap stay split, since 3600 > 3000 and 3600 >= 3000;
                                    // a zero gap always merges.
                                    if (!((m__1 >= beam_001001.int_Num29) || (l1 > 3000 && l1 >= 3 * l2)) || m__1 == 0)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last());
                                        Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(1);
                                    }
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count > 2)
                                {
                                    // b2 means the front pair may still merge, b3 means the back
                                    // pair may still merge, and b1 keeps the loop running. Each
                                    // pass either removes one zone or clears one flag, so the loop
                                    // ends.
                                    bool b1 = true, b2 = true, b3 = true;
                                    while (b1)
                                    {
                                        if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count > 1)
                                        {
                                            // The front pair is tried when the first zone is no
                                            // longer than the last, or when the back side is
                                            // already blocked, as long as the front side is still
                                            // open. It uses the same split test as the two-zone
                                            // case.
                                            if ((Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Long <= Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last().Long || b3 == false) && b2 == true)
                                            {
                                                int m__1 = CMyBeamSpanStirrSubInfo.GetIndexGap(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0], Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1], beam_001001, Floor_Rev[1].BeamSpan_Rev[j]);
                                                double l1 = 0, l2 = 0;
                                                if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0].Long < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1].Long)
                                                {
                                                    l1 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1].Long;
                                                    l2 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0].Long;
                                                }
                                                else
                                                {
                                                    l1 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0].Long;
                                                    l2 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1].Long;
                                                }
                                                if (!((m__1 >= beam_001001.int_Num29) || (l1 > 3000 && l1 >= 3 * l2)) || m__1 == 0)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1]);
                                                    Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(1);
                                                }
                                                else
                                                {
                                                    b2 = false;
                                                }

                                            }
                                            else if ((Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Long > Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last().Long || b2 == false) && b3 == true)
                                            {
                                                int endCount = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count;
                                                int m__1 = CMyBeamSpanStirrSubInfo.GetIndexGap(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[endCount - 2], Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last(), beam_001001, Floor_Rev[1].BeamSpan_Rev[j]);
                                                double l1 = 0, l2 = 0;
                                                // The length ordering compares the second-to-last
                                                // zone with the last zone, so l1 and l2 are the
                                                // longer and shorter of the pair being merged.
                                                if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[endCount - 2].Long < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last().Long)
                                                {
                                                    l1 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last().Long;
                                                    l2 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[endCount - 2].Long;
                                                }
                                                else
                                                {
                                                    l1 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[endCount - 2].Long;
                                                    l2 = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last().Long;
                                                }
                                                if (!((m__1 >= beam_001001.int_Num29) || (l1 > 3000 && l1 >= 3 * l2)) || m__1 == 0)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[endCount - 2].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last());
                                                    Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(endCount - 1);
                                                }
                                                else
                                                {
                                                    b3 = false;
                                                }
                                            }
                                            // Once both ends refuse to merge the loop stops; a
                                            // list reduced to one zone also stops it through the
                                            // else branch below.
                                            if (b2 == false && b3 == false)
                                            {
                                                b1 = false;
                                            }
                                        }
                                        else
                                        {
                                            b1 = false;
                                        }
                                    }
                                    // With more than three zones left, everything between the
                                    // first and the last is merged into one middle zone. k is
                                    // never incremented; each pass merges k + 1 into k until the
                                    // count is 3. Example: five zones become four, then three.
                                    if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count > 3)
                                    {
                                        for (int k = 1; k < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count - 2;)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k + 1]);
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(k + 1);
                                        }
                                    }


                                }

                                // A remaining three-zone layout gets one more check with a wider
                                // margin of 1500. tc is reset to the first zone's length, so the
                                // midpoint test measures the middle zone from the span start.
                                if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count == 3)
                                {
                                    tc = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0].Long;

                                    // Despite their names, these two variables hold half-widths B
                                    // / 2 of the end spans, not indices.
                                    int stBeamSpanIndex1 = 0;
                                    int endBeamSpanIndex1 = 0;
                                    int stBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1].StBeamSpanIndex;
                                    int endBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1].EndBeamSpanIndex;
                                    if (stBeamSpanIndex > 0)
                                    {
                                        stBeamSpanIndex1 = Floor_Rev[1].BeamSpan_Rev[stBeamSpanIndex].B / 2;
                                    }
                                    if (endBeamSpanIndex > 0)
                                    {
                                        endBeamSpanIndex1 = Floor_Rev[1].BeamSpan_Rev[endBeamSpanIndex].B / 2;
                                    }
                                    // Example: half-widths 125 and 150 give a limit of 1775, so a
                                    // middle zone 1700 long joins the first or the last zone,
                                    // depending on whether its midpoint lies before bsl / 2.
                                    if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1].Long <= stBeamSpanIndex1 + endBeamSpanIndex1 + 1500)
                                    {
                                        if (tc + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1].Long / 2 < bsl / 2)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1]);
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(1);
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[2]);
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(2);
                                        }
                                    }
                                }



                            }
                            else
                            {


                                // Multi-section path: the section and level strings of the first
                                // beam element are the reference, and any element that differs
                                // sets IfChangeSec or IfChangeLev. These flags are only ever set
                                // to true here.
                                string sec = Floor_Rev[1].BeamSpan_Rev[j].beamEles.First().GetSecStr();
                                string lev = Floor_Rev[1].BeamSpan_Rev[j].beamEles.First().GetLevStr();

                                for (int k = 1; k < Floor_Rev[1].BeamSpan_Rev[j].beamEles.Count; ++k)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetSecStr() != sec)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].IfChangeSec = true;
                                    }
                                    if (Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetLevStr() != lev)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].IfChangeLev = true;
                                    }
                                }
                                // When section or level changes along the span, the zones are
                                // realigned to those changes; otherwise the else branch below
                                // merges them much as the single-section path does.
                                if (Floor_Rev[1].BeamSpan_Rev[j].IfChangeLev || Floor_Rev[1].BeamSpan_Rev[j].IfChangeSec)
                                {
                                    // Builds one candidate zone per beam element, using the span's
                                    // Grade_Fyv. The first candidate starts at the cut-line start
                                    // and the last ends at the cut-line end, so the candidates
                                    // cover the whole cut line even if the element ends differ
                                    // from it.
                                    List<CMyBeamSpanStirrSubInfo> subSpanList = new List<CMyBeamSpanStirrSubInfo>();
                                    for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[j].beamEles.Count; ++k)
                                    {
                                        CMyBeamSpanStirrSubInfo subSpan = new CMyBeamSpanStirrSubInfo(Floor_Rev[1].BeamSpan_Rev[j].Grade_Fyv);
                                        if (k == 0)
                                        {
                                            subSpan.StPt.x = Floor_Rev[1].BeamSpan_Rev[j].CutLine.Stx;
                                            subSpan.StPt.y = Floor_Rev[1].BeamSpan_Rev[j].CutLine.Sty;
                                        }
                                        else
                                        {
                                            subSpan.StPt.x = Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].StPt.X;
                                            subSpan.StPt.y = Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].StPt.Y;
                                        }
                                        if (k == Floor_Rev[1].BeamSpan_Rev[j].beamEles.Count - 1)
                                        {
                                            subSpan.EndPt.x = Floor_Rev[1].BeamSpan_Rev[j].CutLine.Endx;
                                            subSpan.EndPt.y = Floor_Rev[1].BeamSpan_Rev[j].CutLine.Endy;
                                        }
                                        else
                                        {
                                            subSpan.EndPt.x = Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].EndPt.X;
                                            subSpan.EndPt.y = Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].EndPt.Y;
                                        }
                                        // Only the changing property is filled in. If only the
                                        // level changes, SubSec text stays at its constructor
                                        // value in every candidate, so the equality test below
                                        // still compares like with like.
                                        if (Floor_Rev[1].BeamSpan_Rev[j].IfChangeSec)
                                        {
                                            subSpan.SubSec.theText = Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetSecStr();
                                        }
                                        if (Floor_Rev[1].BeamSpan_Rev[j].IfChangeLev)
                                        {
                                            subSpan.SubLev.theText = Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetLevStr();
                                            subSpan.SubLevOff = Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetLevOff();
                                        }
                                        subSpanList.Add(subSpan);
                                    }
                                    // Neighbouring candidates with the same section and level text
                                    // are joined by taking over the later one's EndPt; --k
                                    // re-checks the joined candidate against the next one.
                                    for (int k = 0; k < subSpanList.Count - 1; ++k)
                                    {
                                        if (subSpanList[k].SubSec.theText == subSpanList[k + 1].SubSec.theText && subSpanList[k].SubLev.theText == subSpanList[k + 1].SubLev.theText)
                                        {
                                            subSpanList[k].EndPt = subSpanList[k + 1].EndPt;
                                            subSpanList.RemoveAt(k + 1);
                                            --k;
                                        }

                                    }
                                    // Each candidate k is matched with a stirrup zone at index k
                                    // or later whose EndPt lies within 100 of the candidate's
                                    // EndPt. Earlier candidates have already been collapsed to one
                                    // zone each, so zone k lines up with candidate k.
                                    for (int k = 0; k < subSpanList.Count; ++k)
                                    {
                                        bool merge = false;
                                        for (int n = k; n < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count; ++n)
                                        {
                                            // MathCal.CalDist measures the distance between the
                                            // two end points; 100 is the matching tolerance.
                                            if (MathCal.CalDist(subSpanList[k].EndPt, Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[n].EndPt) <= 100)
                                            {
                                                // Merges zones k+1 through n into zone k, which is n
                                                // - k merges. Example: candidate 0 matching zone 2
                                                // folds zones 1 and 2 into zone 0. Zone k then takes
                                                // the candidate's section, level and level offset.
                                                for (int l = k; l < n; ++l)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k + 1]);
                                                    Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(k + 1);
                                                }
                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].SubSec.theText = subSpanList[k].SubSec.theText;
                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].SubLev.theText = subSpanList[k].SubLev.theText;
                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].SubLevOff = subSpanList[k].SubLevOff;
                                                merge = true;
                                                // Setting n beyond Count ends the search after the
                                                // first match.
                                                n = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count + 2;
                                            }
                                        }
                                        // If any candidate finds no matching zone end, the zone
                                        // layout is dropped. All zones are folded into one, its
                                        // stirrup values are copied onto every candidate, and the
                                        // candidate list replaces the span's sub-zone list.
                                        if (merge == false)
                                        {
                                            // Because of --n after RemoveAt, n stays 0 and every
                                            // later zone is merged into the first until one zone
                                            // is left.
                                            for (int n = 0; n < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count - 1; ++n)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[n].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[n + 1]);
                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(n + 1);
                                                --n;
                                            }
                                            // Each candidate receives the merged zone's Dia, Dist,
                                            // Num, Index and their m counterparts, and GetStirrStr
                                            // rebuilds its text from them.
                                            for (int l = 0; l < subSpanList.Count; ++l)
                                            {
                                                subSpanList[l].Dia = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Dia;
                                                subSpanList[l].Dist = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Dist;
                                                subSpanList[l].Num = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Num;
                                                subSpanList[l].Index = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Index;

                                                subSpanList[l].Diam = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Diam;
                                                subSpanList[l].Distm = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Distm;
                                                subSpanList[l].Numm = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Numm;
                                                subSpanList[l].Indexm = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Indexm;
                                                subSpanList[l].GetStirrStr();
                                            }
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList = subSpanList;
                                            // Setting k past the count stops the outer loop, since
                                            // the list has just been replaced and no further
                                            // matching is wanted.
                                            k = subSpanList.Count + 2;
                                        }
                                    }
                                }
                                else
                                {
                                    // No section or level change: the short-zone and ifSame
                                    // merging is the same as in the single-section path.
                                    double bsl = Floor_Rev[1].BeamSpan_Rev[j].CutLine.GetLineLong();
                                    double cl = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0].Long;
                                    double tc = cl;

                                    for (int k = 1; k < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count - 1; ++k)
                                    {
                                        int stBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].StBeamSpanIndex;
                                        int endBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].EndBeamSpanIndex;
                                        int stBeamSpanHalfB = 0;
                                        int endBeamSpanHalfB = 0;
                                        if (stBeamSpanIndex > 0)
                                        {
                                            stBeamSpanHalfB = Floor_Rev[1].BeamSpan_Rev[stBeamSpanIndex].B / 2;
                                        }
                                        if (endBeamSpanIndex > 0)
                                        {
                                            endBeamSpanHalfB = Floor_Rev[1].BeamSpan_Rev[endBeamSpanIndex].B / 2;
                                        }
                                        if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Long <= stBeamSpanHalfB + endBeamSpanHalfB + 200)
                                        {

                                            if (tc + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Long / 2 < bsl / 2)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k - 1].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k]);
                                                tc = tc + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Long;
                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(k);
                                                --k;
                                            }
                                            else
                                            {

                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k + 1]);
                                                tc = tc + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Long + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k + 1].Long;
                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(k + 1);
                                                --k;
                                            }
                                        }
                                        else
                                        {
                                            tc = tc + Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Long;
                                        }
                                    }
                                    for (int k = 1; k < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count; ++k)
                                    {
                                        if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k - 1].ifSame(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k]))
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k - 1].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k]);
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(k);
                                            --k;
                                        }
                                    }



                                    // Unlike the single-section path, two zones merge here only
                                    // when the gap is below int_Num29. There is no length-ratio
                                    // rule and no zero-gap rule, so a gap of 0 merges only because
                                    // 0 is below int_Num29.
                                    if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count == 2)
                                    {
                                        int m__1 = CMyBeamSpanStirrSubInfo.GetIndexGap(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First(), Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last(), beam_001001, Floor_Rev[1].BeamSpan_Rev[j]);

                                        if (m__1 < beam_001001.int_Num29)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last());
                                            Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(1);
                                        }
                                    }
                                    else if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count > 2)
                                    {
                                        // The same alternating front and back merging as above,
                                        // with the simpler gap test. Each pass again removes a
                                        // zone or clears b2 or b3, so the loop ends.
                                        bool b1 = true, b2 = true, b3 = true;
                                        while (b1)
                                        {
                                            if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count > 1)
                                            {
                                                if ((Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Long <= Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last().Long || b3 == false) && b2 == true)
                                                {
                                                    int m__1 = CMyBeamSpanStirrSubInfo.GetIndexGap(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0], Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1], beam_001001, Floor_Rev[1].BeamSpan_Rev[j]);

                                                    if (m__1 < beam_001001.int_Num29)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[0].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[1]);
                                                        Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(1);
                                                    }
                                                    else
                                                    {
                                                        b2 = false;
                                                    }

                                                }
                                                else if ((Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Long > Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last().Long || b2 == false) && b3 == true)
                                                {
                                                    int endCount = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count;
                                                    int m__1 = CMyBeamSpanStirrSubInfo.GetIndexGap(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[endCount - 2], Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last(), beam_001001, Floor_Rev[1].BeamSpan_Rev[j]);

                                                    if (m__1 < beam_001001.int_Num29)
                                                    {
                                                        Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[endCount - 2].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Last());
                                                        Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(endCount - 1);
                                                    }
                                                    else
                                                    {
                                                        b3 = false;
                                                    }
                                                }
                                                if (b2 == false && b3 == false)
                                                {
                                                    b1 = false;
                                                }
                                            }
                                            else
                                            {
                                                b1 = false;
                                            }
                                        }
                                        // More than three zones are cut down to three by merging
                                        // the middle ones. This path has no final three-zone check
                                        // with the 1500 margin.
                                        if (Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count > 3)
                                        {
                                            for (int k = 1; k < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count - 2;)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Merge(Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k + 1]);
                                                Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.RemoveAt(k + 1);
                                            }
                                        }

                                    }
                                }

                            }
                            // The span stores the Tor limb limit and the smallest Diam over its
                            // final zones. First() throws on an empty sequence, so a successful
                            // span must still have at least one sub-zone here.
                            Floor_Rev[1].BeamSpan_Rev[j].addStirrLimb = nMaxTorStirrLimbNumS;
                            Floor_Rev[1].BeamSpan_Rev[j].addStirrDia = Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.First().Diam;
                            for (int k = 1; k < Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList.Count; ++k)
                            {
                                Floor_Rev[1].BeamSpan_Rev[j].addStirrDia = Math.Min(Floor_Rev[1].BeamSpan_Rev[j].addStirrDia, Floor_Rev[1].BeamSpan_Rev[j].beamSpanStirrSubList[k].Diam);
                            }

                        }
                    }
                }
            }
        }
    }
}
