/*
 * Chooses bar diameters and row counts for the vertical bars of one wall member, and writes the
 * results into fields of the partial CSimMemRein class. GetMemRein first runs the class's count,
 * area and ratio helpers in a fixed order and picks a base diameter VerDia from
 * wall_001001.list_Num0. It then branches on wallMemberType.TypeName to size the joint bars and
 * each leg, mostly by searches that raise a row count or walk the diameter list until a sum of
 * circle areas reaches a WallEle or ColumnEle1 value. Spacing fields such as Dist_BL and Dist_HL
 * are rewritten only when a search needed more rows than its minimum, and WarnInfo is set when a
 * resulting quotient falls below wall_001001.int_Num5. GetVerReinList runs last on every path that
 * completes.
 */
using System;
using System.Linq;

namespace MyProjectInfo
{
    public partial class CSimMemRein
    {
        /// <summary>
        /// Expects wall_001001.list_Num0 to hold at least one entry: Enumerable.Last throws
        /// InvalidOperationException on an empty list, and that call comes before any branch. Apart
        /// from ToRebarNum, no output field is cleared at entry. Each TypeName branch writes only
        /// the fields of its own legs and joints, and every other field keeps the value it had
        /// before the call. A TypeName that matches none of the branches leaves the method with
        /// only VerDia chosen before GetVerReinList runs.
        /// </summary>
        public void GetMemRein(CSimWallMemberType_Rev wallMemberType,WALL001001 wall_001001)
        {
            // ToRebarNum starts from zero on every call. The helpers after it run in a fixed
            // order, and the diameter loop below reads ToRebarNum, ToConcArea and MemVerRatio only
            // after all of them have returned. Any of those values that a helper sets is therefore
            // in place before the loop uses it, and a helper moved below the loop would not be
            // seen by it.
            ToRebarNum = 0;
            GetCorRebarNum(wallMemberType);
            GetWallRebarNum(wallMemberType);
            GetToRebarNum();
            GetConcArea(wallMemberType);
            GetMemNfw();
            GetMemVerRatio();
     

            // VerDia defaults to the last list entry and keeps that value when no entry passes the
            // ratio test below. For example, if even the last diameter gives a ratio no greater
            // than MemVerRatio, the default stands. The test uses a strict greater-than, so an
            // exact tie with MemVerRatio does not pass.
            VerDia = wall_001001.list_Num0.Last();

            // The loop walks list_Num0 from index 0 in list order and stops at the first entry
            // that passes. It picks the smallest passing diameter only when the list is ascending.
            for (int i = 0; i < wall_001001.list_Num0.Count; i++)
            {
                // The test takes the circle area 0.25·π·d² times ToRebarNum, divides it by
                // ToConcArea and compares it with MemVerRatio. With ToRebarNum = 12 and d = 16,
                // the area is 12 × 201.06 ≈ 2412.7; over ToConcArea = 200000 that gives about
                // 0.01206, which passes when MemVerRatio is 0.012. With d = 14 it gives 12 ×
                // 153.94 / 200000 ≈ 0.00924 and fails.
                if (ToRebarNum*0.25* Math.PI* wall_001001.list_Num0[i]* wall_001001.list_Num0[i]/ ToConcArea > MemVerRatio)
                {
                    VerDia = wall_001001.list_Num0[i];
                    // Assigning Count + 2 to i makes the loop condition fail at the next check, so
                    // the first passing entry is kept and later entries are not tested. Every
                    // diameter search in this method uses the same exit, and each of those loops
                    // stops at its first match.
                    i = wall_001001.list_Num0.Count + 2;
                }
            }

            // The L字形_平面 branch splits on IfZu1 and IfZu2. Both at 0 takes the first block, and
            // IfZu1 = 1 with IfZu2 = 0 takes the second. Every other pair, including (0, 1) and
            // (1, 1), falls to the final else block.
            if (wallMemberType.TypeName=="L字形_平面")
            {
               if(wallMemberType.IfZu1 == 0 && wallMemberType.IfZu2 == 0)
               {
                    // start is where every later diameter search in this block begins. VerDia was
                    // just taken from list_Num0, so FindIndex finds it and start is at least 0;
                    // with duplicate entries it is the first matching index. Entries before start
                    // are never tried, so no leg or joint in this block gets a list entry that
                    // comes before VerDia's position.
                    var start=wall_001001.list_Num0.FindIndex(o => o == VerDia);
                    // found records whether some entry from start onward lets Cor1.CorNum bars
                    // cover WallEle1.As and WallEle2.As together. When none does, the logic
                    // further down adds extra rows at the last diameter instead of raising the
                    // diameter.
                    bool found = false;
                    for (int i = start; i < wall_001001.list_Num0.Count; i++)
                    {
                        // The joint test multiplies one bar's circle area by Cor1.CorNum and
                        // compares it with WallEle1.As + WallEle2.As. With CorNum = 6 and d = 18
                        // the area is 6 × 254.47 ≈ 1526.8, so the test passes while that sum is at
                        // most 1526.8.
                        if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i]*0.25* Cor1.CorNum>= WallEle1.As+WallEle2.As)
                        {
                            // The chosen diameter is written to both Cor1.CorDia and VerDia_C. The
                            // leg searches below compare their diameters with VerDia_C when
                            // deciding whether to fold leg rows into the joint.
                            Cor1.CorDia = wall_001001.list_Num0[i];
                            VerDia_C = wall_001001.list_Num0[i];
                            i = wall_001001.list_Num0.Count + 2;
                            found = true;
                        }
                    }

                    // When no diameter suffices, the joint takes the last list entry and the
                    // shortfall is made up with extra rows, each of two bars at that diameter. The
                    // three cases below depend on which of WallEle1.As and WallEle2.As reaches
                    // half of cor_area. The case with both below half is not handled: the sum
                    // would then fall below cor_area, the value the search above already compared
                    // at the last index.
                    if (!found)
                    {
                        Cor1.CorDia = wall_001001.list_Num0.Last();
                        VerDia_C = wall_001001.list_Num0.Last();
                        // cor_area is the combined circle area of Cor1.CorNum bars at the last
                        // diameter. Each wall's As is compared with half of it to decide which
                        // side gets the extra rows.
                        double cor_area = Cor1.CorNum*0.25*Math.PI* Cor1.CorDia * Cor1.CorDia;
                        // In this case only WallEle1.As reaches half of cor_area, so every extra
                        // row is stored in VerRow_CR and VerRow_CD is left as it was.
                        if (WallEle1.As>=cor_area/2&&WallEle2.As< cor_area / 2)
                        {
                            // i counts extra rows, each adding two bars of Cor1.CorDia, until
                            // cor_area plus those bars covers WallEle1.As + WallEle2.As. With
                            // CorDia = 25 one bar is about 490.9, so cor_area for 6 bars is
                            // 2945.2; a sum of 4200 leaves 1254.8, and i = 1 adds only 981.7, so i
                            // = 2 (1963.5) is stored.
                            for (int i = 1; i > 0; i++)
                            {
                                if (cor_area+i*0.25*Math.PI* Cor1.CorDia * Cor1.CorDia *2 >= WallEle1.As + WallEle2.As)
                                {
                                    // Setting i to -1 ends the loop: the increment makes it 0 and
                                    // the condition i > 0 then fails. The loop has no other way
                                    // out.
                                    VerRow_CR = i;
                                    i = -1;
                                }
                            }
                        }else if (WallEle1.As < cor_area / 2 && WallEle2.As >= cor_area / 2)
                        {
                            // This is the mirror of the previous case. Only WallEle2.As reaches
                            // half of cor_area, so the same count of two-bar rows is stored in
                            // VerRow_CD and VerRow_CR is left unchanged.
                            for (int i = 1; i > 0; i++)
                            {
                                if (cor_area+i*0.25*Math.PI* Cor1.CorDia * Cor1.CorDia *2 >= WallEle1.As + WallEle2.As)
                                {
                                    VerRow_CD = i;
                                    i = -1;
                                }
                            }
                        }
                        else if (WallEle1.As >= cor_area / 2 && WallEle2.As >= cor_area / 2)
                        {
                            // Both walls reach half of cor_area, so rows are shared between the
                            // two sides. rebarnum1 belongs to the wall with the larger As
                            // (WallEle1 when WallEle1.As > WallEle2.As, otherwise WallEle2), and
                            // rebarnum2 belongs to the other. bool1 and bool2 freeze a side once
                            // half of cor_area plus that side's rows covers the side's own As.
                            int rebarnum1 = 0;
                            int rebarnum2 = 0;
                            bool bool1 = true;
                            bool bool2 = true;
                            for (int i = 1; i > 0; i++)
                            {
                                // Odd passes add a row to rebarnum1 and even passes add one to
                                // rebarnum2, so the larger side gets its row first. A frozen side
                                // skips its turn and that pass only re-runs the checks. Once one
                                // side is frozen, the other side gains one row every two passes.
                                if(i % 2 > 0)
                                {
                                    if (bool1) rebarnum1++;
                                }
                                else
                                {
                                    if (bool2) rebarnum2++;
                                }

                                // In this branch WallEle1 is the larger side. rebarnum1 is
                                // therefore stored in VerRow_CR and rebarnum2 in VerRow_CD.
                                if (WallEle1.As > WallEle2.As)
                                {
                                    // Three conditions must hold together: cor_area plus both
                                    // sides' rows covers the sum of both As values, and cor_area
                                    // plus each side's own rows covers that side's As. Example
                                    // with CorDia = 25 and cor_area = 2945.2, WallEle1.As = 2500
                                    // and WallEle2.As = 2000: pass 1 gives 3926.9, below 4500.
                                    // Pass 2 adds rebarnum2 = 1 for 4908.7, and both side checks
                                    // hold, so VerRow_CR = 1 and VerRow_CD = 1.
                                    if (cor_area + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2+ rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As + WallEle2.As&& cor_area + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As&& cor_area + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle2.As)
                                    {
                                        VerRow_CD = rebarnum2;
                                        VerRow_CR = rebarnum1;
                                        i = -1;
                                    }
                                    // The freeze test uses half of cor_area plus the side's rows
                                    // against that side's As. Once it is true the side takes no
                                    // more rows, though the loop keeps running until the stop
                                    // condition above holds.
                                    if((cor_area / 2) + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2>=WallEle1.As)
                                    {
                                        bool1=false;
                                    }
                                    if((cor_area / 2) + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2>=WallEle2.As)
                                    {
                                        bool2=false;
                                    }
                                }
                                else
                                {
                                    // Here WallEle2.As is at least WallEle1.As, so rebarnum1
                                    // follows WallEle2 and is written to VerRow_CD, while
                                    // rebarnum2 follows WallEle1 into VerRow_CR. An exact tie
                                    // between the two As values lands in this branch.
                                    if (cor_area + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As + WallEle2.As && cor_area + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle2.As && cor_area + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As)
                                    {
                                        VerRow_CD = rebarnum1;
                                        VerRow_CR = rebarnum2;
                                        i = -1;
                                    }
                                    // The freeze checks mirror the branch above with the roles
                                    // swapped: rebarnum1 is tested against WallEle2.As and
                                    // rebarnum2 against WallEle1.As.
                                    if ((cor_area / 2) + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle2.As)
                                    {
                                        bool1=false;
                                    }
                                    if((cor_area / 2) + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2>= WallEle1.As)
                                    {
                                        bool2=false;
                                    }
                                }
                            }
                        }
                    }

                    // dist_max is the starting count for the D leg search: wall_001001.int_Num6,
                    // lowered to dist_min when dist_min is smaller. dist_min is wallMemberType.B2
                    // over WallEle2.MaxDistL, rounded up. For B2 = 900 and MaxDistL = 200 it is
                    // ceil(4.5) = 5, so with int_Num6 = 3 the search starts at 3.
                    var dist_max = wall_001001.int_Num6;
                    // Convert.ToDecimal passes the quotient to the decimal overload of
                    // Math.Ceiling before Convert.ToInt32 turns it into a count. The quotient
                    // itself is formed before the conversion, in whatever type B2 and MaxDistL
                    // have.
                    var dist_min= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2/ WallEle2.MaxDistL)));
                    dist_max=Math.Min(dist_max, dist_min);

                    // The D leg is sized only when ifLink_D is 0. Otherwise VerRow_D and VerDia_D
                    // keep the values they already held, and VerRow_CD keeps any extra joint rows
                    // set above.
                    if(wallMemberType.ifLink_D == 0)
                    {
                        bool bool1 = true;
                        while (bool1)
                        {
                            // Each pass holds dist_max fixed and tries diameters from start in
                            // list order. The first diameter whose area over 2·dist_max bars plus
                            // GetAddNum(H1, WallEle2.MaxdistS) bars reaches WallEle2.As ends both
                            // loops. Only when no diameter works is dist_max raised by one, so the
                            // search settles on the fewest rows first and then on the earliest
                            // diameter at that count.
                            for (int i = start; i < wall_001001.list_Num0.Count; i++)
                            {
                                if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 *(2*dist_max+ GetAddNum(wallMemberType.H1, WallEle2.MaxdistS)) >= WallEle2.As)
                                {
                                    // The leg rows are folded into the joint when the leg's rows
                                    // plus the joint's extra rows reach dist_min and the leg's
                                    // diameter equals VerDia_C. In that case VerRow_CD absorbs the
                                    // rows and the separate D leg is zeroed. For example, dist_max
                                    // = 3, VerRow_CD = 2 and dist_min = 5 give 5 ≥ 5, so VerRow_CD
                                    // becomes 5.
                                    if((dist_max + VerRow_CD) >= dist_min && VerDia_C== wall_001001.list_Num0[i])
                                    {
                                        VerRow_CD = VerRow_CD + dist_max;
                                        VerRow_D = 0;
                                        VerDia_D = 0;
                                    }
                                    else
                                    {
                                        // Otherwise the leg keeps its own row count and diameter,
                                        // and the joint's extra rows stay as they were.
                                        VerRow_D = dist_max;
                                        VerDia_D = wall_001001.list_Num0[i];
                                    }
                                    i=wall_001001.list_Num0.Count+2;
                                    bool1=false;
                                }
                            }
                            // dist_max grows by one after any pass in which no diameter passed.
                            // The outer loop ends only when bool1 is cleared by a passing
                            // diameter.
                            dist_max++;
                        }
                    }

                    // The R leg repeats the D leg search with the other wall. Its starting count
                    // is int_Num6 capped by H2 over WallEle1.MaxDistL rounded up, its bars are
                    // compared with WallEle1.As, and its GetAddNum term uses B1 with
                    // WallEle1.MaxdistS. dist_max is reset from int_Num6 because the D search may
                    // have raised it.
                    dist_max = wall_001001.int_Num6;
                    dist_min= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / WallEle1.MaxDistL)));
                    dist_max=Math.Min(dist_max, dist_min);

                    // This search runs only when ifLink_R is 0. Rows are folded into VerRow_CR
                    // under the same rule as on the D side, using VerDia_C as it stands after the
                    // joint search.
                    if(wallMemberType.ifLink_R == 0)
                    {
                        bool bool1 = true;
                        while (bool1)
                        {
                            for (int i = start; i < wall_001001.list_Num0.Count; i++)
                            {
                                if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 *(2*dist_max+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                                {
                                    if((dist_max + VerRow_CR) >= dist_min && VerDia_C== wall_001001.list_Num0[i])
                                    {
                                        VerRow_CR= VerRow_CR + dist_max;
                                        VerRow_R = 0;
                                        VerDia_R = 0;
                                    }
                                    else
                                    {
                                        VerRow_R = dist_max;
                                        VerDia_R = wall_001001.list_Num0[i];
                                    }
                                    i=wall_001001.list_Num0.Count+2;
                                    bool1=false;
                                }
                            }
                            dist_max++;
                        }
                    }

                    // dist_min was overwritten with the R leg value, so it is recomputed here for
                    // the D side. Dist_BL is rewritten only when the D leg and joint rows together
                    // exceed dist_min, as ceil(B2 / total). With B2 = 900 and a total of 6 rows,
                    // Dist_BL is 150.
                    dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                    if (VerRow_D+ VerRow_CD > dist_min)
                    {
                        Dist_BL= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2/ (VerRow_D + VerRow_CD))));
                        // WarnInfo is set when B2 over the D side's total rows falls below
                        // wall_001001.int_Num5. Otherwise WarnInfo keeps whatever it held before.
                        if(wallMemberType.B2/ (VerRow_D + VerRow_CD) < wall_001001.int_Num5)
                        {
                            WarnInfo = "纵筋配筋过大，请检查计算！";
                        }
                    }

                    // The R side follows the same rule. Dist_HL = ceil(H2 / (VerRow_R +
                    // VerRow_CR)) when that total exceeds the H2-based minimum, and WarnInfo is
                    // set when the quotient is below int_Num5. If both sides trip the warning, the
                    // single WarnInfo field ends with the same text.
                    dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / WallEle1.MaxDistL)));
                    if (VerRow_R+ VerRow_CR > dist_min)
                    {
                        Dist_HL= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / (VerRow_R + VerRow_CR))));
                        if (wallMemberType.H2 / (VerRow_R + VerRow_CR) < wall_001001.int_Num5)
                        {
                            WarnInfo = "纵筋配筋过大，请检查计算！";
                        }
                    }
                }else if(wallMemberType.IfZu1 == 1 && wallMemberType.IfZu2 == 0)
                {
                    // This block handles IfZu1 = 1 with IfZu2 = 0. The joint diameter is chosen
                    // against ColumnEle1 values instead of Cor1, and only the D leg is sized as a
                    // wall leg. start again comes from VerDia, so FindIndex finds it.
                    var start = wall_001001.list_Num0.FindIndex(o => o == VerDia);

                    // The D leg search matches the one in the first block, except that nothing is
                    // folded into VerRow_CD. Any count above the B2-based minimum rewrites Dist_BL
                    // inside the search and may set WarnInfo.
                    if(wallMemberType.ifLink_D == 0)
                    {
                        var dist_max = wall_001001.int_Num6;
                        var dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                        dist_max=Math.Min(dist_max, dist_min);
                        bool bool1=true;
                        while (bool1)
                        {
                            for (int i = start; i < wall_001001.list_Num0.Count; i++)
                            {
                                if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 *(2*dist_max+ GetAddNum(wallMemberType.H1, WallEle2.MaxdistS)) >= WallEle2.As)
                                {
                                    VerRow_D = dist_max;
                                    VerDia_D = wall_001001.list_Num0[i];
                                    dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                                    if (VerRow_D> dist_min)
                                    {
                                        Dist_BL= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2/ VerRow_D)));
                                        if (wallMemberType.B2 / VerRow_D < wall_001001.int_Num5)
                                        {
                                            WarnInfo = "纵筋配筋过大，请检查计算！";
                                        }
                                    }
                                    i=wall_001001.list_Num0.Count+2;
                                    bool1=false;
                                }
                            }
                            dist_max++;
                        }
                    }

                    // area_D takes WallEle2.As whole, whether or not the D leg was sized above. It
                    // is added to the column totals in the searches that follow.
                    var area_D = WallEle2.As;

                    var correbarnum1 = 0;

                    bool found = false;
                    // The joint diameter is the first entry from start whose area times
                    // ColumnEle1.RebarNum reaches 2·BAs + 2·HAs − 4·CorAs + area_D, and whose
                    // single-bar area reaches ColumnEle1.CorAs. With BAs = 800, HAs = 600, CorAs =
                    // 300 and area_D = 1000 the target is 2600. With RebarNum = 12, d = 18 gives
                    // 3053.6, but one bar of 254.5 fails CorAs, so a following d = 20 (314.2) is
                    // taken.
                    for (int i = start; i < wall_001001.list_Num0.Count; i++)
                    {
                        if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * ColumnEle1.RebarNum >= ColumnEle1.BAs*2+ ColumnEle1.HAs*2- ColumnEle1.CorAs*4+area_D&& Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 >= ColumnEle1.CorAs)
                        {
                            correbarnum1 = wall_001001.list_Num0[i];
                            i=wall_001001.list_Num0.Count+2;
                            found = true;
                        }
                    }

                    // With no entry passing both checks, the last diameter is used, so the joint
                    // diameter is not left at 0 in this block.
                    if (!found)
                    {
                        correbarnum1= wall_001001.list_Num0.Last();
                    }


                    // correbarnum1 holds a diameter here. VerDia_C receives it, and both row loops
                    // below use it.
                    VerDia_C = correbarnum1;

                    // The H2 side starts from dist + 2 bars, where dist is H2 over
                    // WallEle1.MaxDistL rounded up. num grows until num bars cover ColumnEle1.BAs
                    // and 2·num − 2 bars cover half of the column total used in the diameter
                    // search. For example, H2 = 1000 and MaxDistL = 200 give dist = 5 and num
                    // starts at 7.
                    var dist = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / WallEle1.MaxDistL)));
                    var num = dist+2;
                    bool bool2 = true;
                    while (bool2)
                    {
                        if(Math.PI*correbarnum1*correbarnum1*0.25*num>= ColumnEle1.BAs&&Math.PI * correbarnum1 * correbarnum1 * 0.25*(num*2-2) >=(ColumnEle1.BAs * 2 + ColumnEle1.HAs * 2 - ColumnEle1.CorAs * 4 + area_D)/2)
                        {
                            // VerRow_CR stores num − 2, so in the example above a pass at the
                            // first try gives VerRow_CR = 5. Dist_HL is rewritten, and WarnInfo
                            // may be set, only when num had to grow past dist + 2.
                            VerRow_CR=num-2;
                            if(num> dist+2)
                            {
                                Dist_HL= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / (num - 2))));
                                if (wallMemberType.H2 / (num - 2) < wall_001001.int_Num5)
                                {
                                    WarnInfo = "纵筋配筋过大，请检查计算！";
                                }
                            }
                            num=wall_001001.list_Num0.Count+2;
                            bool2=false;
                        }
                        num++;
                    }

                    // The B1 side counts bars over B1 less twice EdgeDist at WallEle1.MaxdistS,
                    // plus one. For example, B1 = 500, EdgeDist = 50 and MaxdistS = 200 give
                    // ceil(2) = 2, so num starts at 3. num rises until num bars cover
                    // ColumnEle1.HAs and 2·num − 2 bars cover the same half total.
                    dist = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B1-2* EdgeDist) / WallEle1.MaxdistS)));
                    num = dist+1;
                    bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI*correbarnum1*correbarnum1*0.25*num >= ColumnEle1.HAs&&Math.PI * correbarnum1 * correbarnum1 * 0.25 * (num * 2 - 2) >= (ColumnEle1.BAs * 2 + ColumnEle1.HAs * 2 - ColumnEle1.CorAs * 4 + area_D) / 2)
                        {
                            // No row field is written on this side. Only Dist_HS is rewritten, and
                            // WarnInfo possibly set, when num grew past its start.
                            if (num > dist + 1)
                            {
                                Dist_HS= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B1- 2 * EdgeDist) / (num - 1))));
                                if ((wallMemberType.B1) / (num - 1) < wall_001001.int_Num5)
                                {
                                    WarnInfo = "纵筋配筋过大，请检查计算！";
                                }
                            }
                            num=wall_001001.list_Num0.Count+2;
                            bool2=false;
                        }
                        num++;
                    }
         
                }
                else
                {
                    // The final L字形_平面 case mirrors the IfZu1 block. The R leg is the wall leg
                    // (WallEle1, H2 and B1), WallEle1.As feeds area_D, and the column rows land in
                    // VerRow_CD with Dist_BS and Dist_BL. It also catches IfZu1/IfZu2 pairs other
                    // than (0, 0) and (1, 0).
                    var start = wall_001001.list_Num0.FindIndex(o => o == VerDia);

                   // The R leg is sized only when ifLink_R is 0. A count above the H2-based
                   // minimum rewrites Dist_HL and may set WarnInfo.
                   if(wallMemberType.ifLink_R == 0)
                    {
                        var dist_max = wall_001001.int_Num6;
                        var dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / WallEle1.MaxDistL)));
                        dist_max=Math.Min(dist_max, dist_min);
                        bool bool1=true;
                        while (bool1)
                        {
                            for (int i = start; i < wall_001001.list_Num0.Count; i++)
                            {
                                if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 *(2*dist_max+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                                {
                                    VerRow_R = dist_max;
                                    VerDia_R = wall_001001.list_Num0[i];
                                    dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / WallEle1.MaxDistL)));
                                    if (VerRow_R > dist_min)
                                    {
                                        Dist_HL= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2/ VerRow_R)));
                                        if (wallMemberType.H2 / VerRow_R < wall_001001.int_Num5)
                                        {
                                            WarnInfo = "纵筋配筋过大，请检查计算！";
                                        }
                                    }
                                    i=wall_001001.list_Num0.Count+2;
                                    bool1=false;
                                }
                            }
                            dist_max++;
                        }
                    }

                    // area_D is WallEle1.As here, so the column totals include the R wall instead
                    // of the D wall.
                    var area_D = WallEle1.As;

                    var correbarnum1 = 0;

                    bool found = false;
                    // This is the same two-check diameter search as in the IfZu1 block, with the R
                    // wall's As in the target.
                    for (int i = start; i < wall_001001.list_Num0.Count; i++)
                    {
                        if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * ColumnEle1.RebarNum >= ColumnEle1.BAs*2+ ColumnEle1.HAs*2- ColumnEle1.CorAs*4+area_D&& Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 >= ColumnEle1.CorAs)
                        {
                            correbarnum1 = wall_001001.list_Num0[i];
                            i=wall_001001.list_Num0.Count+2;
                            found = true;
                        }
                    }

                    if (!found)
                    {
                        correbarnum1= wall_001001.list_Num0.Last();
                    }
                    

                    VerDia_C = correbarnum1;

                    // The H1 side works like the B1 side of the IfZu1 block. It starts at H1 less
                    // twice EdgeDist over WallEle2.MaxdistS, rounded up, plus one, and num bars
                    // must reach ColumnEle1.BAs.
                    var dist = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H1-2* EdgeDist) / WallEle2.MaxdistS)));
                    var num = dist + 1;
                    bool bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI*correbarnum1*correbarnum1*0.25*num>= ColumnEle1.BAs&&Math.PI*correbarnum1*correbarnum1*0.25*(num*2-2)>=(ColumnEle1.BAs*2+ ColumnEle1.HAs*2- ColumnEle1.CorAs*4 +area_D)/2)
                        {
                            // Dist_BS is rewritten only when more bars were needed than the
                            // starting value gave.
                            if (num > dist + 1)
                            {
                                Dist_BS= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H1- 2 * EdgeDist) / (num - 1))));
                                if ((wallMemberType.H1) / (num - 1) < wall_001001.int_Num5)
                                {
                                    WarnInfo = "纵筋配筋过大，请检查计算！";
                                }
                            }
                            num=wall_001001.list_Num0.Count+2;
                            bool2=false;
                        }
                        num++;
                    }

                    // The B2 side starts at dist + 2 with dist = ceil(B2 / WallEle2.MaxDistL) and
                    // needs num bars to reach ColumnEle1.HAs.
                    dist = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                    num=dist+2;
                    bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI*correbarnum1*correbarnum1*0.25*num>=ColumnEle1.HAs&&Math.PI*correbarnum1*correbarnum1*0.25*(num*2-2)>=(ColumnEle1.BAs*2+ ColumnEle1.HAs*2- ColumnEle1.CorAs*4+area_D)/2)
                        {
                            // VerRow_CD stores num − 2. Dist_BL is rewritten only when num grew
                            // past its start.
                            VerRow_CD=num-2;
                            if (num > dist + 2)
                            {
                                Dist_BL= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / (num - 2))));
                                if ((wallMemberType.B2) / (num - 2) < wall_001001.int_Num5)
                                {
                                    WarnInfo = "纵筋配筋过大，请检查计算！";
                                }
                            }
                            num=wall_001001.list_Num0.Count+2;
                            bool2=false;
                        }
                        num++;
                    }
                }
            }else if(wallMemberType.TypeName == "T字形_平面")
            {
                // T字形_平面 splits on IfZu1 alone. A value of 0 sizes both side legs and the stem
                // from wall values; any other value goes to the block that sizes the joint against
                // ColumnEle1.
                if(wallMemberType.IfZu1 == 0)
                {
                    var start = wall_001001.list_Num0.FindIndex(o => o == VerDia);
                    // distmin and distmin3 are the minimum counts for the two side legs: H1 and H3
                    // over WallEle1.MaxDistL, rounded up. The type1 tests and every spacing search
                    // in this block compare against them.
                    var distmin = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle1.MaxDistL)));
                    var distmin3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / WallEle1.MaxDistL)));

                    int correbarnum1 = 0;

                    // This foreach starts at index 0, not at start. It takes the first entry whose
                    // area times Cor1.CorNum reaches WallEle2.As. If none passes, it ends holding
                    // the last element, because each iteration assigns correbarnum1 before
                    // testing.
                    foreach(var i in wall_001001.list_Num0)
                    {
                        correbarnum1 = i;
                        if(Math.PI*i*i*Cor1.CorNum*0.25>= WallEle2.As)
                        {
                            break;
                        }
                    }

                    // Even when a smaller diameter sufficed, it is raised to the last entry if a
                    // free side leg could not reach WallEle1.As with the last diameter. That check
                    // uses 2·distmin (or 2·distmin3) bars plus the GetAddNum bars.
                    if (correbarnum1< wall_001001.list_Num0.Last())
                    {
                        if (wallMemberType.ifLink_L == 0)
                        {
                            if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin +GetAddNum( wallMemberType.B1, WallEle1.MaxdistS))< WallEle1.As)
                            {
                                correbarnum1 = wall_001001.list_Num0.Last();
                            }
                        }
                        if (wallMemberType.ifLink_R == 0)
                        {
                            if (Math.PI*wall_001001.list_Num0.Last()* wall_001001.list_Num0.Last()*0.25*(2*distmin3+GetAddNum( wallMemberType.B1, WallEle1.MaxdistS)) < WallEle1.As)
                            {
                                correbarnum1= wall_001001.list_Num0.Last();
                            }
                        }
                    }


                    // VerDia_C is the larger of that diameter and list_Num0[start]. Because
                    // list_Num0[start] equals VerDia, the joint diameter is never numerically
                    // below VerDia.
                    VerDia_C = Math.Max(correbarnum1, wall_001001.list_Num0[start]);

                    // type1 picks how the side legs are filled: 1 and 2 when both are free, 3 and
                    // 4 when the left is linked, 5 and 6 when the right is linked. The odd value
                    // means the last diameter alone covers WallEle1.As at the minimum count, and
                    // the even value means rows are shared with the joint. With both linked, type1
                    // stays 0 and the side fields are zeroed.
                    int type1 = 0;

                    if (wallMemberType.ifLink_L == 0 && wallMemberType.ifLink_R == 0)
                    {
                        // For both legs free, the test uses the smaller of the two minimum counts.
                        // Example: distmin = 6 and distmin3 = 4 test 2·4 bars plus the GetAddNum
                        // bars.
                        var distmax = Math.Min(distmin, distmin3);
                        if (Math.PI*wall_001001.list_Num0.Last()*wall_001001.list_Num0.Last()*0.25*(2*distmax+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                        {
                            type1 = 1;
                        }
                        else
                        {
                            type1 = 2;
                        }
                    }
                    else if (wallMemberType.ifLink_L == 1 && wallMemberType.ifLink_R == 0)
                    {
                        var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / WallEle1.MaxDistL)));
                        if (Math.PI*wall_001001.list_Num0.Last()*wall_001001.list_Num0.Last()*0.25*(2*distmax3+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                        {
                            type1 = 3;
                        }
                        else
                        {
                            type1 = 4;
                        }
                    }
                    else if (wallMemberType.ifLink_L == 0 && wallMemberType.ifLink_R == 1)
                    {
                        var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle1.MaxDistL)));
                        if (Math.PI*wall_001001.list_Num0.Last()*wall_001001.list_Num0.Last()*0.25*(2*distmax1+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                        {
                            type1 = 5;
                        }
                        else
                        {
                            type1 = 6;
                        }
                    }
                    else
                    {
                        VerRow_L = 0; VerDia_L = 0; VerRow_CL = 0;
                        VerRow_R = 0; VerDia_R = 0; VerRow_CR = 0;
                    }

                    // type2 does the same for the stem. It is 1 when the last diameter over
                    // 2·distmax + GetAddNum(H2, …) + Cor1.CorNum bars covers twice WallEle2.As, 2
                    // when it does not, and 3 when the stem is linked. For 2 and 3 the separate
                    // stem row is zeroed and the stem rows are counted into VerRow_CD below.
                    int type2 = 0;

                    if (wallMemberType.ifLink_D == 0)
                    {
                        int distmax = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                        if (Math.PI*wall_001001.list_Num0.Last()*wall_001001.list_Num0.Last()*0.25*(2*distmax+ GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)+ Cor1.CorNum) >= WallEle2.As*2)
                        {
                            type2 = 1;
                        }
                        else
                        {
                            type2 = 2;
                            VerRow_D = 0; VerDia_D = 0;
                        }
                    }
                    else
                    {
                        type2 = 3;
                        VerRow_D = 0; VerDia_D = 0;
                    }

                    // This B2 is a local area, unrelated to wallMemberType.B2. It holds the
                    // surplus of the joint bars over WallEle2.As, capped at 4 + GetAddNum bars of
                    // correbarnum1. The side-leg branches subtract it from WallEle1.As, so the
                    // type2 work must finish before the type1 work.
                    var B2 = 0.0;

                    if(type2 == 1)
                    {
                        // The stem leg search works like the L-shape leg searches, starting at
                        // min(int_Num6, ceil(B2 / WallEle2.MaxDistL)) and trying diameters from
                        // start.
                        int distmax = wall_001001.int_Num6;
                        int distmin2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                        distmax=Math.Min(distmax, distmin2);
                        bool bool1=true;
                        while (bool1)
                        {
                            for (int i = start; i < wall_001001.list_Num0.Count; i++)
                            {
                                if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2*distmax+ GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                                {
                                    VerRow_D = distmax;
                                    VerDia_D = wall_001001.list_Num0[i];
                                    i=wall_001001.list_Num0.Count+2;
                                    bool1=false;
                                }
                            }
                            distmax++;
                        }
                        // dist4 starts at 2 and grows until 2·dist4 + GetAddNum bars of
                        // correbarnum1 reach WallEle2.As. VerRow_CD stores dist4 − 2, so a pass at
                        // dist4 = 2 gives no extra joint rows.
                        int dist4=2;
                        bool bool2=true;
                        while (bool2)
                        {
                            if(Math.PI*correbarnum1*correbarnum1*0.25* (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                // B2 is the surplus of that area over WallEle2.As, then capped by
                                // Math.Min at the area of 4 + GetAddNum bars. For example, a
                                // surplus of 900 under a cap of 1200 stays 900, and a surplus of
                                // 1500 becomes 1200.
                                B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) - WallEle2.As;
                                B2= Math.Min(B2, Math.PI * correbarnum1 * correbarnum1 * 0.25 * (4+ GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)));
                                VerRow_CD = dist4 - 2;
                                bool2=false;
                            }
                            dist4++;
                        }
                    }else if(type2 == 2)
                    {
                        // Without a separate stem, dist4 starts at ceil(B2 / WallEle2.MaxDistL) +
                        // 2, and twice the bars are tested against twice WallEle2.As. The local B2
                        // is then half of that area minus WallEle2.As, under the same cap.
                        int dist4=Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                        dist4 = dist4 + 2;
                        bool bool2=true;
                        while (bool2)
                        {
                            if(Math.PI*correbarnum1*correbarnum1*0.25* (2 * dist4 + 2 * GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As * 2)
                            {
                                B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + 2 * GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) / 2 - WallEle2.As;
                                B2 = Math.Min(B2, Math.PI * correbarnum1 * correbarnum1 * 0.25 * (4+ GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)));
                                // VerRow_CD again stores dist4 − 2. Dist_BL = ceil(B2 / VerRow_CD)
                                // is written only when that count exceeds the B2-based minimum.
                                VerRow_CD = dist4 - 2;
                                var con1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                                if (VerRow_CD>con1)
                                {
                                    Dist_BL= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2/ VerRow_CD)));
                                }
                                bool2=false;
                            }
                            dist4++;
                        }
                    }
                    else if (type2 == 3)
                    {
                        // With the stem linked, the joint rows are found exactly as in the second
                        // loop of type2 1, starting at dist4 = 2 against WallEle2.As.
                        int dist4 = 2;
                        bool bool2 = true;
                        while (bool2)
                        {
                            if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) - WallEle2.As;
                                B2 = Math.Min(B2, Math.PI * correbarnum1 * correbarnum1 * 0.25 * (4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)));
                                VerRow_CD = dist4 - 2;
                                bool2=false;
                            }
                            dist4++;
                        }
                    }


                    // Each side leg gets its own search from min(int_Num6, its minimum) with
                    // diameters from start, as the L-shape legs do. No joint rows are set for the
                    // sides, and the local B2 is not read.
                    if (type1==1)
                    {
                        var distmax = wall_001001.int_Num6;
                        var distmin2= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle1.MaxDistL)));
                        distmax=Math.Min(distmax, distmin2);
                        var bool1=true;
                        while (bool1)
                        {
                            for (int i = start; i < wall_001001.list_Num0.Count; i++)
                            {
                                if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2*distmax+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                                {
                                    VerRow_L=distmax;
                                    VerDia_L = wall_001001.list_Num0[i];
                                    i=wall_001001.list_Num0.Count+2;
                                    bool1=false;
                                }
                            }
                            distmax++;
                        }
                        distmax = wall_001001.int_Num6;
                        distmin2= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / WallEle1.MaxDistL)));
                        distmax=Math.Min(distmax, distmin2);
                        bool1=true;
                        while (bool1)
                        {
                            for (int i = start; i < wall_001001.list_Num0.Count; i++)
                            {
                                if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2*distmax+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                                {
                                    VerRow_R=distmax;
                                    VerDia_R = wall_001001.list_Num0[i];
                                    i=wall_001001.list_Num0.Count+2;
                                    bool1=false;
                                }
                            }
                            distmax++;
                        }
                    }
                    else if (type1 == 2)
                    {
                        // test1 is the row count that the leg with the larger minimum needs at
                        // correbarnum1 for the full WallEle1.As. test2 is the count the other leg
                        // needs after the local B2 is taken off. The outer test asks whether
                        // correbarnum1 over 2·max(distmin, distmin3) bars covers WallEle1.As; if
                        // not, the else path sizes both legs together.
                        var test1=0;
                        var test2=0;
                        if (Math.PI*correbarnum1*correbarnum1*0.25*(2*Math.Max(distmin3, distmin) + GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                        {
                            var distmax = wall_001001.int_Num6;
                            distmax=Math.Min(distmax, Math.Max(distmin, distmin3));
                            var bool1=true;
                            while (bool1)
                            {
                                if (Math.PI*correbarnum1*correbarnum1*0.25*(2*distmax+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                                {
                                    test1 = distmax;
                                    bool1=false;
                                }
                                distmax++;
                            }

                            distmax = wall_001001.int_Num6;
                            distmax=Math.Min(distmax, Math.Min(distmin, distmin3));
                            bool1=true;
                            while (bool1)
                            {
                                if (Math.PI*correbarnum1*correbarnum1*0.25*(2*distmax + GetAddNum(wallMemberType.B1, WallEle1.MaxdistS))>= WallEle1.As-B2)
                                {
                                    test2 = distmax;
                                    bool1=false;
                                }
                                distmax++;
                            }

                            // If the two counts exceed the combined minimum, the allowed spacing
                            // is lowered from WallEle1.MaxDistL in steps of 5 until the legs'
                            // rounded-up counts reach test1 + test2. Example: H1 = 1000, H3 = 800,
                            // MaxDistL = 200 and a need of 12: steps 5 to 30 give 6 + 5 = 11, and
                            // step 35 gives 7 + 5 = 12. That sets Dist_HL = 165, VerRow_CL = 7 and
                            // VerRow_CR = 5.
                            if (test2+ test1 > distmin+ distmin3)
                            {
                                var dist = 5;
                                // The step runs 5, 10, … 195, and assigning 250 ends it after a
                                // match. If no step reaches the count, none of the fields inside
                                // is written and their earlier values stay.
                                while (dist < 200)
                                {
                                    var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist))));
                                    var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (WallEle1.MaxDistL - dist))));
                                    if (distmax1+ distmax3 >= test2 + test1)
                                    {
                                        VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                        VerRow_CL = distmax1; VerRow_CR = distmax3;
                                        Dist_HL = WallEle1.MaxDistL - dist;
                                        dist = 250;
                                    }
                                    else
                                    {
                                        dist += 5;
                                    }
                                }
                                    
                            }else if(test2+ test1 < distmin+ distmin3)
                            {
                                // When the counts fall short of the combined minimum, the joint
                                // rows on the shorter-minimum side are pinned to that minimum. The
                                // longer side keeps a separate leg of test1 rows at correbarnum1.
                                // For example, distmin = 6 and distmin3 = 4 give VerRow_CR = 4,
                                // VerRow_CL = test2 − 4 and VerRow_L = test1.
                                if (distmin > distmin3)
                                {

                                    VerRow_R = 0; VerDia_R = 0; VerRow_CR = distmin3; VerRow_CL = test2- distmin3; VerRow_L = test1;
                                    VerDia_L = correbarnum1;
                                }
                                else
                                {
                                    VerRow_L = 0; VerDia_L = 0; VerRow_CL = distmin; VerRow_CR = test2- distmin;
                                    VerRow_R = test1;
                                    VerDia_R = correbarnum1;
                                }
                            }
                            else
                            {
                                // An exact match sets the joint rows to both minimums and clears
                                // both separate legs.
                                VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0; VerRow_CL = distmin; VerRow_CR = distmin3;
                            }
                            
                        }
                        else
                        {
                            // The else path starts the total at distmin + distmin3 and raises it
                            // until 2·dist + 2·GetAddNum bars of correbarnum1 cover 2·WallEle1.As
                            // − B2. A total above the combined minimum goes through the same
                            // spacing search; otherwise the joint rows take the two minimums.
                            var dist = distmin + distmin3;
                            var bool1=true;
                            while (bool1)
                            {
                                if (Math.PI*correbarnum1*correbarnum1*0.25*(2*dist+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)*2) >= WallEle1.As * 2 - B2)
                                {
                                    if (dist > distmin + distmin3)
                                    {
                                        var dist1 = 5;
                                        while (dist1 < 200)
                                        {
                                            var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist1))));
                                            var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (WallEle1.MaxDistL - dist1))));
                                            if (distmax1+ distmax3 >= dist)
                                            {
                                                VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                                VerRow_CL = distmax1; VerRow_CR = distmax3;
                                                Dist_HL = WallEle1.MaxDistL - dist1;
                                                dist1 = 250;
                                            }
                                            else
                                            {
                                                dist1 += 5;
                                            }
                                        }
                                           
                                    }
                                    else
                                    {
                                        VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                        VerRow_CL = distmin; VerRow_CR = distmin3;
                                    }
                                    bool1=false;
                                }
                                dist++;
                            }
                        }
                    }else if (type1 == 3)
                    {
                        // With the left leg linked, only the right leg is searched, starting from
                        // min(int_Num6, distmin3). VerRow_L and VerDia_L are zeroed when a
                        // diameter passes.
                        var dist = wall_001001.int_Num6;
                        dist=Math.Min(dist, distmin3);
                        bool bool1=true;
                        while (bool1)
                        {
                            for (int i = start; i < wall_001001.list_Num0.Count; i++)
                            {
                                if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2*dist+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                                {
                                    VerRow_L = 0;
                                    VerDia_L = 0;
                                    VerRow_R =dist;
                                    VerDia_R = wall_001001.list_Num0[i];
                                    i=wall_001001.list_Num0.Count+2;
                                    bool1=false;
                                }
                            }
                            dist++;
                        }
                    }
                    else if (type1 == 4)
                    {
                        // test2 starts at distmin3 and grows until correbarnum1 bars over 2·test2
                        // + GetAddNum cover WallEle1.As − B2. It is then compared with distmin +
                        // distmin3 to choose between the spacing search and a direct split.
                        var test2 = distmin3;
                        var bool1=true;
                        while (bool1)
                        {
                            if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * test2 + GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As-B2)
                            {
                                if (test2 > distmin + distmin3)
                                {
                                    var dist = 5;
                                    while (dist < 200)
                                    {
                                        var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist))));
                                        var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (WallEle1.MaxDistL - dist))));
                                        if (distmax1+ distmax3 >= test2)
                                        {
                                            VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                            VerRow_CL = distmax1; VerRow_CR = distmax3; Dist_HL = WallEle1.MaxDistL - dist;
                                            dist = 250;
                                        }
                                        else
                                        {
                                            dist += 5;
                                        }
                                    }
                                }
                                else
                                {
                                    VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                    // Below the combined minimum, the right joint keeps distmin3
                                    // rows and the rest, test2 − distmin3, goes to VerRow_CL.
                                    VerRow_CL = test2- distmin3; VerRow_CR = distmin3;
                                }
                                bool1=false;
                            }
                            test2++;
                        }
                    }
                    else if (type1 == 5)
                    {
                        // With the right leg linked, only the left leg is searched, starting from
                        // min(int_Num6, distmin). VerRow_R and VerDia_R are zeroed on a pass.
                        var dist = wall_001001.int_Num6;
                        dist=Math.Min(dist, distmin);
                        var bool1=true;
                        while (bool1)
                        {
                            for (int i = start; i < wall_001001.list_Num0.Count; i++)
                            {
                                if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2*dist+ GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                                {
                                    VerRow_L = dist;
                                    VerDia_L = wall_001001.list_Num0[i];
                                    VerRow_R = 0;
                                    VerDia_R = 0;
                                    i=wall_001001.list_Num0.Count+2;
                                    bool1=false;
                                }
                            }
                            dist++;
                        }
                    }
                    else if (type1 == 6)
                    {
                        // test2 starts at distmin and follows the type 4 logic with the sides
                        // swapped. Below the combined minimum, VerRow_CL keeps distmin and
                        // VerRow_CR takes test2 − distmin.
                        var test2 = distmin;
                        var bool1=true;
                        while (bool1)
                        {
                            if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * test2 + GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As-B2)
                            {
                                if (test2 > distmin + distmin3)
                                {
                                    var dist = 5;
                                    while (dist < 200)
                                    {
                                        var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist))));
                                        var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (WallEle1.MaxDistL - dist))));
                                        if (distmax1+ distmax3 >= test2)
                                        {
                                            VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                            VerRow_CL = distmax1; VerRow_CR = distmax3; Dist_HL = WallEle1.MaxDistL - dist;
                                            dist = 250;
                                        }
                                        else
                                        {
                                            dist += 5;
                                        }
                                    }

                                }
                                else
                                {
                                    VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                    VerRow_CL = distmin; VerRow_CR = test2 - distmin;
                                }
                                bool1=false;
                            }
                            test2++;
                        }
                    }
                }
                else
                {
                    // For any nonzero IfZu1, the stem is sized as a wall leg from WallEle2, and
                    // the joint diameter is chosen against ColumnEle1 with the stem's As added.
                    var start = wall_001001.list_Num0.FindIndex(o => o == VerDia);

                    // The stem search runs only when ifLink_D is 0. A count above the B2-based
                    // minimum rewrites Dist_BL and may set WarnInfo from inside the search.
                    if (wallMemberType.ifLink_D == 0)
                    {
                        var distmax = wall_001001.int_Num6;
                        var distmin = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                        distmax=Math.Min(distmax, distmin);
                        bool bool1=true;
                        while (bool1)
                        {
                            for (int i = start; i < wall_001001.list_Num0.Count; i++)
                            {
                                if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2*distmax+ GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                                {
                                    VerRow_D = distmax;
                                    VerDia_D = wall_001001.list_Num0[i];
                                    distmin = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                                    if (VerRow_D> distmin)
                                    {
                                        Dist_BL= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2/ VerRow_D)));
                                        if (wallMemberType.B2 / VerRow_D < wall_001001.int_Num5)
                                        {
                                            WarnInfo = "纵筋配筋过大，请检查计算！";
                                        }
                                    }
                                    i=wall_001001.list_Num0.Count+2;
                                    bool1=false;
                                }
                            }
                            distmax++;
                        }
                    }

                    // area_D is WallEle2.As taken whole, whether or not the stem was sized above.
                    var area_D = WallEle2.As;

                    var correbarnum1 = 0;

                    bool found = false;
                    // This is the same two-check column diameter search as in the L-shape IfZu1
                    // block: RebarNum bars against the column total, and one bar against
                    // ColumnEle1.CorAs.
                    for (int i = start; i < wall_001001.list_Num0.Count; i++)
                    {
                        if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * ColumnEle1.RebarNum >= ColumnEle1.BAs*2+ ColumnEle1.HAs*2- ColumnEle1.CorAs*4+area_D&& Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 >= ColumnEle1.CorAs)
                        {
                            correbarnum1 = wall_001001.list_Num0[i];
                            i=wall_001001.list_Num0.Count+2;
                            found = true;
                        }
                    }

                    if (!found)
                    {
                        correbarnum1= wall_001001.list_Num0.Last();
                    }
                   

                    VerDia_C = correbarnum1;

                    // The side count starts at ceil(H1 / MaxDistL) + ceil(H3 / MaxDistL) + 2. It
                    // then grows until num bars reach ColumnEle1.BAs and 2·num − 2 bars reach half
                    // of the column total.
                    var dist = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle1.MaxDistL)));
                    var dist3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / WallEle1.MaxDistL)));
                    var num = dist + dist3 + 2;
                    var bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI*correbarnum1*correbarnum1*0.25*num>= ColumnEle1.BAs&&Math.PI*correbarnum1*correbarnum1*0.25*(num*2-2)>=(ColumnEle1.BAs*2+ ColumnEle1.HAs*2- ColumnEle1.CorAs*4+area_D)/2)
                        {
                            // num starts at dist + dist3 + 2, so num + 2 is always above dist +
                            // dist3 and the spacing search runs every time a count passes. It
                            // lowers the spacing from WallEle1.MaxDistL in steps of 5 until the
                            // two rounded-up counts plus 2 reach num. It then writes VerRow_CL,
                            // VerRow_CR and Dist_HL.
                            if (num + 2 > dist + dist3)
                            {
                                var dist2 = 5;
                                while (dist2 < 200)
                                {
                                    var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist2))));
                                    var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (WallEle1.MaxDistL - dist2))));
                                    if (distmax1+ distmax3 + 2 >= num)
                                    {
                                        Dist_HL = WallEle1.MaxDistL - dist2;
                                        VerRow_CL = distmax1;
                                        VerRow_CR = distmax3;
                                        dist2 = 250;
                                    }
                                    else
                                    {
                                        dist2 += 5;
                                    }
                                }
                            }
                            num=wall_001001.list_Num0.Count+2;
                            bool2=false;
                        }
                        num++;
                    }

                    // The B1 side repeats the L-shape B1 loop. It starts at ceil((B1 − 2·EdgeDist)
                    // / WallEle1.MaxdistS) + 1 and rewrites Dist_HS only when num grew.
                    dist = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS)));
                    num = dist + 1;
                    bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI*correbarnum1*correbarnum1*0.25*num>=ColumnEle1.HAs&&Math.PI*correbarnum1*correbarnum1*0.25*(num*2-2)>=(ColumnEle1.BAs*2+ ColumnEle1.HAs*2- ColumnEle1.CorAs*4+area_D)/2)
                        {
                            if (num > dist + 1)
                            {
                                Dist_HS = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B1 - 2 * EdgeDist) / (num - 1))));
                                if ((wallMemberType.B1) / (num - 1) < wall_001001.int_Num5)
                                {
                                    WarnInfo = "纵筋配筋过大，请检查计算！";
                                }
                            }
                            num=wall_001001.list_Num0.Count+2;
                            bool2=false;
                        }
                        num++;
                    }

                }
            }else if(wallMemberType.TypeName == "Z字形_平面"||wallMemberType.TypeName== "Z字形_平面(镜像)")
            {
                // Z字形_平面 and its mirrored name share one path with two joints. Cor1 joins WallEle1
                // and WallEle3 and fills the UC fields; Cor2 joins WallEle2 and WallEle3 and fills
                // the DC fields. Each joint is sized like the L-shape joint, and both diameter
                // searches begin at start.
                var start = wall_001001.list_Num0.FindIndex(o => o == VerDia);
                bool found = false;
                for (int i = start; i < wall_001001.list_Num0.Count; i++)
                {
                    // Cor1's diameter must let Cor1.CorNum bars cover WallEle1.As + WallEle3.As.
                    // The chosen value goes to both Cor1.CorDia and VerDia_UC.
                    if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * Cor1.CorNum >= WallEle1.As + WallEle3.As)
                    {
                        Cor1.CorDia = wall_001001.list_Num0[i];
                        VerDia_UC = wall_001001.list_Num0[i];
                        i = wall_001001.list_Num0.Count + 2;
                        found = true;
                    }
                }

                if (!found)
                {
                    Cor1.CorDia = wall_001001.list_Num0.Last();
                    VerDia_UC = wall_001001.list_Num0.Last();

                    var cor_area = Cor1.CorNum * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia;
                    // Rows split as in the L-shape joint, with WallEle3 in place of WallEle2. Rows
                    // for WallEle1 go to VerRow_UCR and rows for WallEle3 go to VerRow_UCD.
                    if (WallEle1.As >= cor_area / 2 && WallEle3.As < cor_area / 2)
                    {
                        for (int i = 1; i > 0; i++)
                        {
                            if (cor_area + i * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As + WallEle3.As)
                            {
                                VerRow_UCR = i;
                                i = -1;
                            }
                        }
                    }
                    else if (WallEle1.As < cor_area / 2 && WallEle3.As >= cor_area / 2)
                    {
                        for (int i = 1; i > 0; i++)
                        {
                            if (cor_area + i * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As + WallEle3.As)
                            {
                                VerRow_UCD = i;
                                i = -1;
                            }
                        }
                    }
                    else if (WallEle1.As >= cor_area / 2 && WallEle3.As >= cor_area / 2)
                    {
                        // This is the shared-row loop of the L-shape joint. rebarnum1 follows the
                        // wall with the larger As and gets its row on odd passes; each side
                        // freezes once half of cor_area plus its rows covers its own As.
                        int rebarnum1 = 0;
                        int rebarnum2 = 0;
                        bool bool1 = true;
                        bool bool2 = true;
                        for (int i = 1; i > 0; i++)
                        {
                            if (i % 2 > 0)
                            {
                                if (bool1) rebarnum1++;
                            }
                            else
                            {
                                if (bool2) rebarnum2++;
                            }

                            if (WallEle1.As > WallEle3.As)
                            {
                                if (cor_area + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As + WallEle3.As && cor_area + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As && cor_area + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle3.As)
                                {
                                    VerRow_UCD = rebarnum2;
                                    VerRow_UCR = rebarnum1;
                                    i = -1;
                                }
                                if ((cor_area / 2) + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As)
                                {
                                    bool1 = false;
                                }
                                if ((cor_area / 2) + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle3.As)
                                {
                                    bool2 = false;
                                }
                            }
                            else
                            {
                                if (cor_area + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As + WallEle3.As && cor_area + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle3.As && cor_area + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As)
                                {
                                    VerRow_UCD = rebarnum1;
                                    VerRow_UCR = rebarnum2;
                                    i = -1;
                                }
                                if ((cor_area / 2) + rebarnum1 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle3.As)
                                {
                                    bool1 = false;
                                }
                                if ((cor_area / 2) + rebarnum2 * 0.25 * Math.PI * Cor1.CorDia * Cor1.CorDia * 2 >= WallEle1.As)
                                {
                                    bool2 = false;
                                }
                            }
                        }
                    }
                }

                // The R leg is sized against WallEle1, with its minimum count from H3 and its
                // GetAddNum term from B1. It folds into VerRow_UCR when its rows plus the joint
                // rows reach that minimum and its diameter equals VerDia_UC.
                var dist_max = wall_001001.int_Num6;
                var dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / WallEle1.MaxDistL)));
                dist_max = Math.Min(dist_max, dist_min);

                if (wallMemberType.ifLink_R == 0)
                {
                    bool bool1 = true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist_max + GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                if ((dist_max + VerRow_UCR) >= dist_min && VerDia_UC == wall_001001.list_Num0[i])
                                {
                                    VerRow_UCR = VerRow_UCR + dist_max;
                                    VerRow_R = 0;
                                    VerDia_R = 0;
                                }
                                else
                                {
                                    VerRow_R = dist_max;
                                    VerDia_R = wall_001001.list_Num0[i];
                                }
                                i = wall_001001.list_Num0.Count + 2;
                                bool1 = false;
                            }
                        }
                        dist_max++;
                    }
                }

                // dist_min is recomputed from H3 before the spacing check. Dist_H2L = ceil(H3 /
                // (VerRow_R + VerRow_UCR)) is written only when that total exceeds it.
                dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / WallEle1.MaxDistL)));

                if (VerRow_R+ VerRow_UCR > dist_min)
                {
                    Dist_H2L=Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (VerRow_R + VerRow_UCR))));

                    if(wallMemberType.H3 / (VerRow_R + VerRow_UCR) < wall_001001.int_Num5)
                    {
                        WarnInfo = "纵筋配筋过大，请检查计算！";
                    }
                }

                // found is reset for the second joint. The same start applies, so Cor2's diameter
                // search also begins at VerDia.
                found = false;
                for (int i = start; i < wall_001001.list_Num0.Count; i++)
                {
                    if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * Cor2.CorNum >= WallEle2.As + WallEle3.As)
                    {
                        Cor2.CorDia = wall_001001.list_Num0[i];
                        VerDia_DC = wall_001001.list_Num0[i];
                        i = wall_001001.list_Num0.Count + 2;
                        found = true;
                    }
                }

                if (!found)
                {
                    Cor2.CorDia = wall_001001.list_Num0.Last();
                    VerDia_DC = wall_001001.list_Num0.Last();

                    // For Cor2, rows for WallEle2 go to VerRow_DCL and rows for WallEle3 go to
                    // VerRow_DCU.
                    var cor_area = Cor2.CorNum * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia;
                    if (WallEle2.As >= cor_area / 2 && WallEle3.As < cor_area / 2)
                    {
                        for (int i = 1; i > 0; i++)
                        {
                            if (cor_area + i * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle2.As + WallEle3.As)
                            {
                                VerRow_DCL = i;
                                i = -1;
                            }
                        }
                    }
                    else if (WallEle2.As < cor_area / 2 && WallEle3.As >= cor_area / 2)
                    {
                        for (int i = 1; i > 0; i++)
                        {
                            if (cor_area + i * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle2.As + WallEle3.As)
                            {
                                VerRow_DCU = i;
                                i = -1;
                            }
                        }
                    }
                    else if (WallEle2.As >= cor_area / 2 && WallEle3.As >= cor_area / 2)
                    {
                        // This shared-row loop works as for Cor1, with WallEle2 and WallEle3 as
                        // the two sides and Cor2.CorDia as the bar size.
                        int rebarnum1 = 0;
                        int rebarnum2 = 0;
                        bool bool1 = true;
                        bool bool2 = true;
                        for (int i = 1; i > 0; i++)
                        {
                            if (i % 2 > 0)
                            {
                                if (bool1) rebarnum1++;
                            }
                            else
                            {
                                if (bool2) rebarnum2++;
                            }

                            if (WallEle2.As > WallEle3.As)
                            {
                                if (cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle2.As + WallEle3.As && cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle2.As && cor_area + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As)
                                {
                                    VerRow_DCU = rebarnum2;
                                    VerRow_DCL = rebarnum1;
                                    i = -1;
                                }
                                if ((cor_area / 2) + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle2.As)
                                {
                                    bool1 = false;
                                }
                                if ((cor_area / 2) + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As)
                                {
                                    bool2 = false;
                                }
                            }
                            else
                            {
                                if (cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle2.As + WallEle3.As && cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As && cor_area + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle2.As)
                                {
                                    VerRow_DCU = rebarnum1;
                                    VerRow_DCL = rebarnum2;
                                    i = -1;
                                }
                                if ((cor_area / 2) + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As)
                                {
                                    bool1 = false;
                                }
                                if ((cor_area / 2) + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle2.As)
                                {
                                    bool2 = false;
                                }
                            }
                        }
                    }
                }

                // The L leg uses WallEle2, with its minimum from H1 and its GetAddNum term from
                // B3. It folds into VerRow_DCL under the same rule, compared with VerDia_DC.
                dist_max = wall_001001.int_Num6;
                dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle2.MaxDistL)));
                dist_max = Math.Min(dist_max, dist_min);

                if (wallMemberType.ifLink_L == 0)
                {
                    bool bool1 = true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist_max + GetAddNum(wallMemberType.B3, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                if ((dist_max + VerRow_DCL) >= dist_min && VerDia_DC == wall_001001.list_Num0[i])
                                {
                                    VerRow_DCL = VerRow_DCL + dist_max;
                                    VerRow_L = 0;
                                    VerDia_L = 0;
                                }
                                else
                                {
                                    VerRow_L = dist_max;
                                    VerDia_L = wall_001001.list_Num0[i];
                                }
                                i = wall_001001.list_Num0.Count + 2;
                                bool1 = false;
                            }
                        }
                        dist_max++;
                    }
                }

                // dist_min is recomputed from H1 before the check. Dist_H1L = ceil(H1 /
                // (VerRow_DCL + VerRow_L)) is written only when that total exceeds it.
                dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle2.MaxDistL)));

                if (VerRow_DCL + VerRow_L > dist_min)
                {
                    Dist_H1L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (VerRow_DCL + VerRow_L))));

                    if (wallMemberType.H1 / (VerRow_L + VerRow_DCL) < wall_001001.int_Num5)
                    {
                        WarnInfo = "纵筋配筋过大，请检查计算！";
                    }
                }

                // The span between the two joints has no separate leg; its bars are the joint rows
                // VerRow_UCD and VerRow_DCU, checked against ceil(B2 / WallEle3.MaxDistL). Dist_BL
                // divides B2 by their total, while the warning test adds 2·EdgeDist to B2 before
                // dividing.
                var distmin3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle3.MaxDistL))); 

                if(VerRow_UCD+ VerRow_DCU > distmin3)
                {
                    Dist_BL =Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2/ (VerRow_UCD + VerRow_DCU))));
                    if((wallMemberType.B2+2* EdgeDist) / (VerRow_UCD + VerRow_DCU) < wall_001001.int_Num5)
                    {
                        WarnInfo = "纵筋配筋过大，请检查计算！";
                    }
                }
            }else if (wallMemberType.TypeName == "类F字形_平面"||wallMemberType.TypeName== "类F字形_平面(镜像)")
            {
                // 类F字形_平面 and its mirror share this path. Cor2 joins WallEle1 and WallEle3 and
                // fills the RC fields, a D leg sized from WallEle3 may fold into VerRow_RCD, and a
                // middle joint (VerDia_MC) covers the WallEle2 leg together with the left side of
                // WallEle1.
                var start = wall_001001.list_Num0.FindIndex(o => o == VerDia);
                bool found = false;
                for (int i = start; i < wall_001001.list_Num0.Count; i++)
                {
                    // Cor2's diameter must let Cor2.CorNum bars cover WallEle1.As + WallEle3.As.
                    // The value goes to both Cor2.CorDia and VerDia_RC.
                    if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * Cor2.CorNum >= WallEle1.As + WallEle3.As)
                    {
                        Cor2.CorDia = wall_001001.list_Num0[i];
                        VerDia_RC = wall_001001.list_Num0[i];
                        i = wall_001001.list_Num0.Count + 2;
                        found = true;
                    }
                }

                if (!found)
                {
                    Cor2.CorDia = wall_001001.list_Num0.Last();
                    VerDia_RC = wall_001001.list_Num0.Last();

                    // When no diameter suffices, the rows split with WallEle1 rows going to
                    // VerRow_RCL and WallEle3 rows going to VerRow_RCD.
                    var cor_area = Cor2.CorNum * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia;
                    if (WallEle1.As >= cor_area / 2 && WallEle3.As < cor_area / 2)
                    {
                        for (int i = 1; i > 0; i++)
                        {
                            if (cor_area + i * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As + WallEle3.As)
                            {
                                VerRow_RCL = i;
                                i = -1;
                            }
                        }
                    }
                    else if (WallEle1.As < cor_area / 2 && WallEle3.As >= cor_area / 2)
                    {
                        for (int i = 1; i > 0; i++)
                        {
                            if (cor_area + i * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As + WallEle3.As)
                            {
                                VerRow_RCD = i;
                                i = -1;
                            }
                        }
                    }
                    else if (WallEle1.As >= cor_area / 2 && WallEle3.As >= cor_area / 2)
                    {
                        // This shared-row loop works as in the other joints. rebarnum1 follows the
                        // larger of WallEle1.As and WallEle3.As.
                        int rebarnum1 = 0;
                        int rebarnum2 = 0;
                        bool bool1 = true;
                        bool bool2 = true;
                        for (int i = 1; i > 0; i++)
                        {
                            if (i % 2 > 0)
                            {
                                if (bool1) rebarnum1++;
                            }
                            else
                            {
                                if (bool2) rebarnum2++;
                            }

                            if (WallEle1.As > WallEle3.As)
                            {
                                if (cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As + WallEle3.As && cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As && cor_area + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As)
                                {
                                    VerRow_RCD = rebarnum2;
                                    VerRow_RCL = rebarnum1;
                                    i = -1;
                                }
                                if ((cor_area / 2) + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As)
                                {
                                    bool1 = false;
                                }
                                if ((cor_area / 2) + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As)
                                {
                                    bool2 = false;
                                }
                            }
                            else
                            {
                                if (cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As + WallEle3.As && cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As && cor_area + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As)
                                {
                                    VerRow_RCD = rebarnum1;
                                    VerRow_RCL = rebarnum2;
                                    i = -1;
                                }
                                if ((cor_area / 2) + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As)
                                {
                                    bool1 = false;
                                }
                                if ((cor_area / 2) + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As)
                                {
                                    bool2 = false;
                                }
                            }
                        }
                    }
                }

                // The D leg uses WallEle3, with its minimum from B3 and its GetAddNum term from H4
                // with WallEle3.MaxdistS. Its start is min(int_Num6, that minimum).
                var dist_max = wall_001001.int_Num6;
                var dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / WallEle3.MaxDistL)));
                dist_max = Math.Min(dist_max, dist_min);

                if (wallMemberType.ifLink_D == 0)
                {
                    bool bool1 = true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist_max + GetAddNum(wallMemberType.H4, WallEle3.MaxdistS)) >= WallEle3.As)
                            {
                                // The fold needs the leg's rows plus VerRow_RCD to reach dist_min
                                // and the diameter to equal VerDia_RC. A fold adds dist_max to
                                // VerRow_RCD.
                                if ((dist_max + VerRow_RCD) >= dist_min && VerDia_RC == wall_001001.list_Num0[i])
                                {
                                    VerRow_RCD = VerRow_RCD + dist_max;
                                }
                                else
                                {
                                    VerRow_RD = dist_max;
                                    VerDia_RD = wall_001001.list_Num0[i];
                                }
                                i = wall_001001.list_Num0.Count + 2;
                                bool1 = false;
                            }
                        }
                        dist_max++;
                    }
                }

                // dist_min is recomputed from B3. Dist_B2L = ceil(B3 / (VerRow_RD + VerRow_RCD))
                // is written only when that total exceeds it.
                dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / WallEle3.MaxDistL)));

                if (VerRow_RD + VerRow_RCD > dist_min)
                {
                    Dist_B2L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (VerRow_RD + VerRow_RCD))));

                    if (wallMemberType.B3 / (VerRow_RD + VerRow_RCD) < wall_001001.int_Num5)
                    {
                        WarnInfo = "纵筋配筋过大，请检查计算！";
                    }
                }

                // distmin1 is H1 over WallEle1.MaxDistL, rounded up. distmin3 adds 2·EdgeDist to
                // H3 before dividing and then subtracts one. For example, H3 = 700, EdgeDist = 50
                // and MaxDistL = 200 give ceil(4) − 1 = 3.
                var distmin1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle1.MaxDistL)));
                var distmin3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H3+2*EdgeDist) / WallEle1.MaxDistL))) - 1;

                var correbarnum1 = 0;

                // This foreach starts at index 0, not at start. It takes the first diameter whose
                // area times Cor1.CorNum reaches WallEle2.As, or ends at the last element.
                foreach (var i in wall_001001.list_Num0)
                {
                    correbarnum1 = i;
                    if (Math.PI * i * i * Cor1.CorNum * 0.25 >= WallEle2.As)
                    {
                        break;
                    }
                }

                // The diameter is raised to the last entry when a free left leg cannot reach
                // WallEle1.As at the last diameter with 2·distmin1 + GetAddNum(B2, …) bars. It is
                // also raised when VerRow_RCL already reaches distmin3, whether or not the left
                // leg is linked.
                if (correbarnum1 < wall_001001.list_Num0.Last())
                {
                    if (wallMemberType.ifLink_L == 0)
                    {
                        if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin1 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) < WallEle1.As)
                        {
                            correbarnum1 = wall_001001.list_Num0.Last();
                        }
                        if (VerRow_RCL >= distmin3)
                        {
                            correbarnum1 = wall_001001.list_Num0.Last();
                        }
                    }
                    else
                    {
                        if (VerRow_RCL >= distmin3)
                        {
                            correbarnum1 = wall_001001.list_Num0.Last();
                        }
                    }
                }

                // VerDia_MC is the larger of that diameter and list_Num0[start], so it is never
                // numerically below VerDia.
                VerDia_MC = Math.Max(correbarnum1, wall_001001.list_Num0[start]);

                // type1 is 5 or 6 when the left leg is free and 0 when it is linked. Five means
                // the last diameter alone covers WallEle1.As at distmin1 rows; six means the rows
                // are shared with the middle joint.
                int type1 = 0;

                if (wallMemberType.ifLink_L == 0)
                {
                    var distmax = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle1.MaxDistL)));
                    if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmax + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                    {
                        type1 = 5;
                    }
                    else
                    {
                        type1 = 6;
                    }
                }
                else
                {
                    type1 = 0;
                    VerRow_L = 0; VerDia_L = 0;
                    VerRow_MCL = 0; VerRow_MCR = 0;
                }

                int type2 = 0;

                // The stem is tested only when ifLink_U is 0: type2 is 1 when the last diameter
                // covers twice WallEle2.As with the joint bars, and 2 otherwise. With the stem
                // linked, type2 is 3. For 2 and 3, VerRow_MU and VerDia_MU are zeroed.
                if (wallMemberType.ifLink_U == 0)
                {
                    var distmax = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / WallEle2.MaxDistL)));
                    if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmax + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS) + Cor1.CorNum) >= WallEle2.As * 2)
                    {
                        type2 = 1;
                    }
                    else
                    {
                        type2 = 2;
                        VerRow_MU = 0; VerDia_MU = 0;
                    }
                }
                else
                {
                    type2 = 3;
                    VerRow_MU = 0; VerDia_MU = 0;
                }

                // This local B2 is the joint surplus over WallEle2.As, capped at 4 + GetAddNum
                // bars, as in the T字形_平面 branch. type1 6 subtracts it from WallEle1.As, and type1
                // 0 turns it into fewer VerRow_RCL rows.
                var B2 = 0.0;

                if (type2 == 1)
                {
                    // The stem leg search runs from min(int_Num6, ceil(B1 / WallEle2.MaxDistL))
                    // over diameters from start and fills VerRow_MU and VerDia_MU.
                    var distmax = wall_001001.int_Num6;
                    var distmin2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / WallEle2.MaxDistL)));
                    distmax = Math.Min(distmax, distmin2);
                    bool bool1 = true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * distmax + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                VerRow_MU = distmax;
                                VerDia_MU = wall_001001.list_Num0[i];
                                i = wall_001001.list_Num0.Count + 2;
                                bool1 = false;
                            }
                        }
                        distmax++;
                    }
                    // dist4 starts at 2 and grows until correbarnum1 bars cover WallEle2.As.
                    // VerRow_MCU stores dist4 − 2, and B2 takes the capped surplus.
                    int dist4 = 2;
                    bool bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                        {
                            B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) - WallEle2.As;
                            B2 = Math.Min(B2, Math.PI * correbarnum1 * correbarnum1 * 0.25 * (4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)));
                            VerRow_MCU = dist4 - 2;
                            bool2 = false;
                        }
                        dist4++;
                    }
                }
                else if (type2 == 2)
                {
                    // Without a separate stem, dist4 starts at ceil(B1 / WallEle2.MaxDistL) + 2
                    // and the doubled bars must cover twice WallEle2.As. Dist_B1L is rewritten
                    // only when VerRow_MCU exceeds that minimum.
                    int dist4 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / WallEle2.MaxDistL)));
                    dist4 = dist4 + 2;
                    bool bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + 2 * GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As * 2)
                        {
                            B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + 2 * GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) / 2 - WallEle2.As;
                            B2 = Math.Min(B2, Math.PI * correbarnum1 * correbarnum1 * 0.25 * (4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)));
                            VerRow_MCU = dist4 - 2;
                            var con1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / WallEle2.MaxDistL)));
                            if (VerRow_MCU > con1)
                            {
                                Dist_B1L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / VerRow_MCU)));
                            }
                            bool2 = false;
                        }
                        dist4++;
                    }
                }
                else if (type2 == 3)
                {
                    // With the stem linked, the joint rows are found as in the second loop of
                    // type2 1, starting at dist4 = 2.
                    int dist4 = 2;
                    bool bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                        {
                            B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) - WallEle2.As;
                            B2 = Math.Min(B2, Math.PI * correbarnum1 * correbarnum1 * 0.25 * (4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)));
                            VerRow_MCU = dist4 - 2;
                            bool2 = false;
                        }
                        dist4++;
                    }
                }

                if (type1 == 5)
                {
                    // The left leg is searched from min(int_Num6, distmin1) with diameters from
                    // start. VerRow_MCR is zeroed when it passes, so the middle joint takes no
                    // WallEle1 rows.
                    var dist = wall_001001.int_Num6;
                    dist = Math.Min(dist, distmin1);
                    var bool1 = true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                VerRow_L = dist;
                                VerDia_L = wall_001001.list_Num0[i];
                                VerRow_MCR = 0;
                                i = wall_001001.list_Num0.Count + 2;
                                bool1 = false;
                            }
                        }
                        dist++;
                    }
                }
                else if (type1 == 6)
                {
                    // test2 starts at distmin1 and grows until correbarnum1 bars over 2·test2 +
                    // GetAddNum(B2, …) cover WallEle1.As less the local B2.
                    var test2 = distmin1;
                    var bool1 = true;
                    while (bool1)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * test2 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As - B2)
                        {
                            // VerRow_RCL counts toward the same side. The spacing search needs
                            // distmax1 + distmax3 to reach test2 + VerRow_RCL, and then VerRow_MCR
                            // takes distmax3 minus VerRow_RCL, so RCL keeps its rows.
                            if (test2 + VerRow_RCL > distmin1 + distmin3)
                            {
                                var dist = 5;
                                while (dist < 200)
                                {
                                    var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist))));
                                    // distmax3 applies the same EdgeDist adjustment and minus one
                                    // as distmin3, at the reduced spacing WallEle1.MaxDistL −
                                    // dist.
                                    var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 + 2 * EdgeDist) / (WallEle1.MaxDistL - dist))) - 1;
                                    if (distmax1 + distmax3 >= test2 + VerRow_RCL)
                                    {
                                        VerRow_L = 0; VerDia_L = 0; VerRow_MCL = distmax1;
                                        VerRow_MCR = distmax3 - VerRow_RCL; Dist_HL = WallEle1.MaxDistL - dist;
                                        dist = 250;
                                    }
                                    else
                                    {
                                        dist += 5;
                                    }
                                }
                            }
                            else
                            {
                                // Below the combined minimum, the middle joint takes distmin1 rows
                                // on its left and test2 − distmin1 on its right, and the separate
                                // left leg is cleared.
                                VerRow_L = 0; VerDia_L = 0;
                                VerRow_MCL = distmin1;
                                VerRow_MCR = test2 - distmin1;
                            }
                            bool1=false;
                        }
                        test2++;
                    }
                }
                else if(type1==0)
                {
                    // With the left leg linked, the local B2 becomes whole two-bar rows at
                    // VerDia_RC, rounded down. For example, B2 = 1300 with VerDia_RC = 20 (two
                    // bars ≈ 628.3) gives 2, while B2 = 600 gives 0. VerRow_RCL then loses that
                    // many rows.
                    var correq = Convert.ToInt32(Math.Floor(Convert.ToDecimal(B2 / (0.25 * Math.PI *VerDia_RC*VerDia_RC*2))));
                    VerRow_RCL -= correq;
                    // If VerRow_RCL still exceeds distmin1 + distmin3, the spacing search splits
                    // it between VerRow_MCL and VerRow_RCL and sets Dist_HL. VerRow_RCL is
                    // overwritten with distmax3 on a match.
                    if (VerRow_RCL > distmin1+ distmin3)
                    {
                        var dist = 5;
                        while (dist < 200)
                        {
                            var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist))));
                            var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 + 2 * EdgeDist) / (WallEle1.MaxDistL - dist))) - 1;
                            if (distmax1+ distmax3 >= VerRow_RCL)
                            {
                                VerRow_MCL = distmax1;
                                VerRow_RCL = distmax3;
                                Dist_HL = WallEle1.MaxDistL - dist;
                                dist = 250;
                            }
                            else
                            {
                                dist += 5;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the rows above distmin3 move to the middle joint. For example,
                        // VerRow_RCL = 7 and distmin3 = 3 give VerRow_MCL = 4 and VerRow_RCL = 3.
                        VerRow_MCL = VerRow_RCL - distmin3;
                        VerRow_RCL = distmin3;
                    }
                }
            }else if (wallMemberType.TypeName == "F字形_平面" || wallMemberType.TypeName == "F字形_平面(镜像)")
            {
                // F字形_平面 and its mirror follow the same steps as the 类F字形_平面 branch, with the same
                // RC, D leg and middle-joint fields. The left leg uses GetAddNum with B1, and the
                // stem writes VerRow_MD, VerDia_MD, VerRow_MCD and Dist_B1L from B2.
                var start = wall_001001.list_Num0.FindIndex(o => o == VerDia);
                bool found = false;
                for (int i = start; i < wall_001001.list_Num0.Count; i++)
                {
                    // Cor2's diameter must let Cor2.CorNum bars cover WallEle1.As + WallEle3.As.
                    // The result is stored in both Cor2.CorDia and VerDia_RC.
                    if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * Cor2.CorNum >= WallEle1.As + WallEle3.As)
                    {
                        Cor2.CorDia = wall_001001.list_Num0[i];
                        VerDia_RC = wall_001001.list_Num0[i];
                        i = wall_001001.list_Num0.Count + 2;
                        found = true;
                    }
                }

                if (!found)
                {
                    Cor2.CorDia = wall_001001.list_Num0.Last();
                    VerDia_RC = wall_001001.list_Num0.Last();

                    // When no diameter suffices, WallEle1 rows go to VerRow_RCL and WallEle3 rows
                    // to VerRow_RCD, as in the 类F字形_平面 branch.
                    var cor_area = Cor2.CorNum * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia;
                    if (WallEle1.As >= cor_area / 2 && WallEle3.As < cor_area / 2)
                    {
                        for (int i = 1; i > 0; i++)
                        {
                            if (cor_area + i * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As + WallEle3.As)
                            {
                                VerRow_RCL = i;
                                i = -1;
                            }
                        }
                    }
                    else if (WallEle1.As < cor_area / 2 && WallEle3.As >= cor_area / 2)
                    {
                        for (int i = 1; i > 0; i++)
                        {
                            if (cor_area + i * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As + WallEle3.As)
                            {
                                VerRow_RCD = i;
                                i = -1;
                            }
                        }
                    }
                    else if (WallEle1.As >= cor_area / 2 && WallEle3.As >= cor_area / 2)
                    {
                        // In this shared-row loop, rebarnum1 follows the larger of WallEle1.As and
                        // WallEle3.As. Each side freezes once half of cor_area plus its rows
                        // covers its own As.
                        int rebarnum1 = 0;
                        int rebarnum2 = 0;
                        bool bool1 = true;
                        bool bool2 = true;
                        for (int i = 1; i > 0; i++)
                        {
                            if (i % 2 > 0)
                            {
                                if (bool1) rebarnum1++;
                            }
                            else
                            {
                                if (bool2) rebarnum2++;
                            }

                            if (WallEle1.As > WallEle3.As)
                            {
                                if (cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As + WallEle3.As && cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As && cor_area + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As)
                                {
                                    VerRow_RCD = rebarnum2;
                                    VerRow_RCL = rebarnum1;
                                    i = -1;
                                }
                                if ((cor_area / 2) + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As)
                                {
                                    bool1 = false;
                                }
                                if ((cor_area / 2) + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As)
                                {
                                    bool2 = false;
                                }
                            }
                            else
                            {
                                if (cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As + WallEle3.As && cor_area + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As && cor_area + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As)
                                {
                                    VerRow_RCD = rebarnum1;
                                    VerRow_RCL = rebarnum2;
                                    i = -1;
                                }
                                if ((cor_area / 2) + rebarnum1 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle3.As)
                                {
                                    bool1 = false;
                                }
                                if ((cor_area / 2) + rebarnum2 * 0.25 * Math.PI * Cor2.CorDia * Cor2.CorDia * 2 >= WallEle1.As)
                                {
                                    bool2 = false;
                                }
                            }
                        }
                    }
                }

                // The D leg uses WallEle3, with its minimum from B3 and GetAddNum(H4,
                // WallEle3.MaxdistS), starting at min(int_Num6, that minimum).
                var dist_max = wall_001001.int_Num6;
                var dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / WallEle3.MaxDistL)));
                dist_max = Math.Min(dist_max, dist_min);

                if (wallMemberType.ifLink_D == 0)
                {
                    bool bool1 = true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist_max + GetAddNum(wallMemberType.H4, WallEle3.MaxdistS)) >= WallEle3.As)
                            {
                                // A fold adds dist_max to VerRow_RCD when the combined rows reach
                                // dist_min and the diameter equals VerDia_RC.
                                if ((dist_max + VerRow_RCD) >= dist_min && VerDia_RC == wall_001001.list_Num0[i])
                                {
                                    VerRow_RCD = VerRow_RCD + dist_max;
                                }
                                else
                                {
                                    VerRow_RD = dist_max;
                                    VerDia_RD = wall_001001.list_Num0[i];
                                }
                                i = wall_001001.list_Num0.Count + 2;
                                bool1 = false;
                            }
                        }
                        dist_max++;
                    }
                }


                // dist_min is recomputed from B3. Dist_B2L is written only when VerRow_RD +
                // VerRow_RCD exceeds it, and WarnInfo is set when the quotient is below int_Num5.
                dist_min = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / WallEle3.MaxDistL)));

                if (VerRow_RD + VerRow_RCD > dist_min)
                {
                    Dist_B2L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (VerRow_RD + VerRow_RCD))));

                    if (wallMemberType.B3 / (VerRow_RD + VerRow_RCD) < wall_001001.int_Num5)
                    {
                        WarnInfo = "纵筋配筋过大，请检查计算！";
                    }
                }

                // distmin3 adds 2·EdgeDist to H3, divides by WallEle1.MaxDistL, rounds up and
                // subtracts one, as in the 类F字形_平面 branch.
                var distmin1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle1.MaxDistL)));
                var distmin3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(( wallMemberType.H3 + 2 * EdgeDist) / WallEle1.MaxDistL))) - 1;

                var correbarnum1 = 0;

                // The diameter search starts at index 0 and takes the first entry whose area times
                // Cor1.CorNum reaches WallEle2.As, or the last element.
                foreach (var i in wall_001001.list_Num0)
                {
                    correbarnum1 = i;
                    if (Math.PI * i * i * Cor1.CorNum * 0.25 >= WallEle2.As)
                    {
                        break;
                    }
                }

                // The diameter is raised to the last entry when a free left leg cannot be covered
                // at distmin1 with GetAddNum(B1, …), or when VerRow_RCL already reaches distmin3.
                if (correbarnum1 < wall_001001.list_Num0.Last())
                {
                    if (wallMemberType.ifLink_L == 0)
                    {
                        if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin1 + GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) < WallEle1.As)
                        {
                            correbarnum1 = wall_001001.list_Num0.Last();
                        }
                        if (VerRow_RCL >= distmin3)
                        {
                            correbarnum1 = wall_001001.list_Num0.Last();
                        }
                    }
                    else
                    {
                        if (VerRow_RCL >= distmin3)
                        {
                            correbarnum1 = wall_001001.list_Num0.Last();
                        }
                    }
                }

                // VerDia_MC is never numerically below VerDia, because list_Num0[start] equals
                // VerDia.
                VerDia_MC = Math.Max(correbarnum1, wall_001001.list_Num0[start]);

                int type1 = 0;

                // type1 is 5 or 6 for a free left leg, tested with the last diameter at distmin1
                // rows, and 0 for a linked one. A value of 0 clears VerRow_L, VerDia_L, VerRow_MCL
                // and VerRow_MCR.
                if (wallMemberType.ifLink_L == 0)
                {
                    var distmax = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle1.MaxDistL)));
                    if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmax + GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                    {
                        type1 = 5;
                    }
                    else
                    {
                        type1 = 6;
                    }
                }
                else
                {
                    type1 = 0;
                    VerRow_L = 0; VerDia_L = 0;
                    VerRow_MCL = 0; VerRow_MCR = 0;
                }

                int type2 = 0;

                // The stem's type2 depends on ifLink_U. For 2 and 3, the separate stem fields
                // VerRow_MD and VerDia_MD are zeroed.
                if (wallMemberType.ifLink_U == 0)
                {
                    var distmax = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / WallEle2.MaxDistL)));
                    if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmax + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS) + Cor1.CorNum) >= WallEle2.As * 2)
                    {
                        type2 = 1;
                    }
                    else
                    {
                        type2 = 2;
                        VerRow_MD = 0; VerDia_MD = 0;
                    }
                }
                else
                {
                    type2 = 3;
                    VerRow_MD = 0; VerDia_MD = 0;
                }

                // This local B2 carries the capped joint surplus over WallEle2.As into the type1
                // steps below.
                var B2 = 0.0;

                if (type2 == 1)
                {
                    // The stem leg search fills VerRow_MD and VerDia_MD, starting at min(int_Num6,
                    // ceil(B2 / WallEle2.MaxDistL)).
                    var distmax = wall_001001.int_Num6;
                    var distmin2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                    distmax = Math.Min(distmax, distmin2);
                    bool bool1 = true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * distmax + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                VerRow_MD = distmax;
                                VerDia_MD = wall_001001.list_Num0[i];
                                i = wall_001001.list_Num0.Count + 2;
                                bool1 = false;
                            }
                        }
                        distmax++;
                    }
                    // dist4 starts at 2 and grows until correbarnum1 bars cover WallEle2.As.
                    // VerRow_MCD stores dist4 − 2, and the local B2 takes the capped surplus.
                    int dist4 = 2;
                    bool bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                        {
                            B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) - WallEle2.As;
                            B2 = Math.Min(B2, Math.PI * correbarnum1 * correbarnum1 * 0.25 * (4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)));
                            VerRow_MCD = dist4 - 2;
                            bool2 = false;
                        }
                        dist4++;
                    }
                }
                else if (type2 == 2)
                {
                    // Without a separate stem, dist4 starts at ceil(B2 / WallEle2.MaxDistL) + 2
                    // against twice WallEle2.As. Dist_B1L = ceil(B2 / VerRow_MCD) is written only
                    // above that minimum.
                    int dist4 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                    dist4 = dist4 + 2;
                    bool bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + 2 * GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As * 2)
                        {
                            B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + 2 * GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) / 2 - WallEle2.As;
                            B2 = Math.Min(B2, Math.PI * correbarnum1 * correbarnum1 * 0.25 * (4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)));
                            VerRow_MCD = dist4 - 2;
                            var con1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / WallEle2.MaxDistL)));
                            if (VerRow_MCD > con1)
                            {
                                Dist_B1L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / VerRow_MCD)));
                            }
                            bool2 = false;
                        }
                        dist4++;
                    }
                }
                else if (type2 == 3)
                {
                    // With the stem linked, dist4 starts at 2 and is tested against WallEle2.As
                    // alone.
                    int dist4 = 2;
                    bool bool2 = true;
                    while (bool2)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                        {
                            B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) - WallEle2.As;
                            B2 = Math.Min(B2, Math.PI * correbarnum1 * correbarnum1 * 0.25 * (4 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)));
                            VerRow_MCD = dist4 - 2;
                            bool2 = false;
                        }
                        dist4++;
                    }
                }

                // The left leg is searched from min(int_Num6, distmin1). VerRow_MCR is zeroed on a
                // pass.
                if (type1 == 5)
                {
                    var dist = wall_001001.int_Num6;
                    dist = Math.Min(dist, distmin1);
                    var bool1 = true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                VerRow_L = dist;
                                VerDia_L = wall_001001.list_Num0[i];
                                VerRow_MCR = 0;
                                i = wall_001001.list_Num0.Count + 2;
                                bool1 = false;
                            }
                        }
                        dist++;
                    }
                }
                else if (type1 == 6)
                {
                    // test2 starts at distmin1 and grows until correbarnum1 bars cover WallEle1.As
                    // less the local B2, using GetAddNum(B1, WallEle1.MaxdistS).
                    var test2 = distmin1;
                    var bool1 = true;
                    while (bool1)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * test2 + GetAddNum(wallMemberType.B1, WallEle1.MaxdistS)) >= WallEle1.As - B2)
                        {
                            // test2 and VerRow_RCL are weighed against distmin1 + distmin3
                            // together. Above it, the spacing search sets VerRow_MCL, VerRow_MCR
                            // as distmax3 less VerRow_RCL, and Dist_HL.
                            if (test2 + VerRow_RCL > distmin1 + distmin3)
                            {
                                var dist = 5;
                                while (dist < 200)
                                {
                                    var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist))));
                                    var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 + 2 * EdgeDist) / (WallEle1.MaxDistL - dist))) - 1;
                                    if (distmax1 + distmax3 >= test2 + VerRow_RCL)
                                    {
                                        VerRow_L = 0; VerDia_L = 0; VerRow_MCL = distmax1;
                                        VerRow_MCR = distmax3 - VerRow_RCL; Dist_HL = WallEle1.MaxDistL - dist;
                                        dist = 250;
                                    }
                                    else
                                    {
                                        dist += 5;
                                    }
                                }
                            }
                            else
                            {
                                // Below the combined minimum, VerRow_MCL keeps distmin1 and
                                // VerRow_MCR takes test2 − distmin1.
                                VerRow_L = 0; VerDia_L = 0;
                                VerRow_MCL = distmin1;
                                VerRow_MCR = test2 - distmin1;
                            }
                            bool1=false;
                        }
                        test2++;
                    }
                }
                else if (type1 == 0)
                {
                    // The local B2 is turned into whole two-bar rows at VerDia_RC, rounded down,
                    // and taken off VerRow_RCL. For example, B2 = 1300 at VerDia_RC = 20 removes 2
                    // rows.
                    var correq = Convert.ToInt32(Math.Floor(Convert.ToDecimal(B2 / (0.25 * Math.PI * VerDia_RC * VerDia_RC * 2))));
                    VerRow_RCL -= correq;
                    // If more than distmin1 + distmin3 rows remain, the spacing search divides
                    // them between VerRow_MCL and VerRow_RCL and sets Dist_HL.
                    if (VerRow_RCL > distmin1 + distmin3)
                    {
                        var dist = 5;
                        while (dist < 200)
                        {
                            var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist))));
                            var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 + 2 * EdgeDist) / (WallEle1.MaxDistL - dist))) - 1;
                            if (distmax1 + distmax3 >= VerRow_RCL)
                            {
                                VerRow_MCL = distmax1;
                                VerRow_RCL = distmax3;
                                Dist_HL = WallEle1.MaxDistL - dist;
                                dist = 250;
                            }
                            else
                            {
                                dist += 5;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise everything above distmin3 moves to VerRow_MCL and VerRow_RCL
                        // keeps distmin3.
                        VerRow_MCL = VerRow_RCL - distmin3;
                        VerRow_RCL = distmin3;
                    }
                }
            }
            else if (wallMemberType.TypeName == "十字形_平面")
            {
                // 十字形_平面 has one joint (VerDia_C) and four legs. The L and R pair is sized first
                // against WallEle1, then the U and D pair against WallEle2, with the local B2 from
                // the first pass lowering the second pass's demand.
                var start = wall_001001.list_Num0.FindIndex(o => o == VerDia);

                // distmin1 and distmin3 are B1 and B3 over WallEle2.MaxDistL, used for the U and D
                // legs. distmin2 and distmin4 are H1 and H3 over WallEle1.MaxDistL, used for the L
                // and R legs. All four round up.
                var distmin1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / WallEle2.MaxDistL)));
                var distmin3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / WallEle2.MaxDistL)));
                var distmin2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle1.MaxDistL)));
                var distmin4 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / WallEle1.MaxDistL)));

                var correbarnum1 = 0;

                // correbarnum1 stays 0 unless some free leg cannot be covered by the last diameter
                // at its minimum count, in which case it is the last entry. The type tests below
                // repeat these checks, so types 2, 4 and 6 in either pass arise only when
                // correbarnum1 is the last entry.
                if ((Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin1 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) < WallEle2.As && wallMemberType.ifLink_U == 0)
                    || (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin3 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) < WallEle2.As && wallMemberType.ifLink_D == 0)
                    || (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin2 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) < WallEle1.As && wallMemberType.ifLink_L == 0)
                    || (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin4 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) < WallEle1.As && wallMemberType.ifLink_R == 0))
                {
                    correbarnum1 = wall_001001.list_Num0.Last();
                }

                // VerDia_C is the larger of correbarnum1 and list_Num0[start]. When correbarnum1
                // is 0 this is simply VerDia.
                VerDia_C=Math.Max(correbarnum1, wall_001001.list_Num0[start]);

                int type1 = 0;

                // For the L and R pair, type1 is 1 or 2 when both are free (tested at the smaller
                // of distmin2 and distmin4), 3 or 4 when L is linked, and 5 or 6 when R is linked.
                // With both linked, all six L and R fields are zeroed.
                if (wallMemberType.ifLink_L == 0&& wallMemberType.ifLink_R == 0)
                {
                    var distmax = Math.Min(distmin2, distmin4);
                    if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmax + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                    {
                        type1 = 1;
                    }
                    else
                    {
                        type1 = 2;
                    }
                }
                else if (wallMemberType.ifLink_L == 1 && wallMemberType.ifLink_R == 0)
                {
                    if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin4 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                    {
                        type1 = 3;
                    }
                    else
                    {
                        type1 = 4;
                    }
                }
                else if (wallMemberType.ifLink_L == 0 && wallMemberType.ifLink_R == 1)
                {
                    if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin2 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                    {
                        type1 = 5;
                    }
                    else
                    {
                        type1 = 6;
                    }
                }
                else
                {
                    VerRow_L = 0; VerDia_L = 0; VerRow_CL = 0;
                    VerRow_R = 0; VerDia_R = 0; VerRow_CR = 0;
                }


                // The local B2 starts at 0 and is written only by horizontal types 2, 4 and 6. The
                // vertical pass reads it afterwards, so a horizontal type 1, 3, 5 or 0 leaves the
                // vertical demand unreduced.
                var B2 = 0.0;
                if (type1==1)
                {
                    // The L leg is searched from min(int_Num6, distmin2) and the R leg from
                    // min(int_Num6, distmin4). Both try diameters from start and use GetAddNum(B2,
                    // WallEle1.MaxdistS).
                    var dist1 = wall_001001.int_Num6;
                    dist1=Math.Min(dist1, distmin2);
                    var bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist1 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                VerRow_L = dist1;
                                VerDia_L = wall_001001.list_Num0[i];
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist1++;
                    }
                    dist1 = wall_001001.int_Num6;
                    dist1=Math.Min(dist1, distmin4);
                    bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist1 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                VerRow_R = dist1;
                                VerDia_R = wall_001001.list_Num0[i];
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist1++;
                    }
                }else if (type1==2)
                {
                    var test2 = 0;
                    var test4 = 0;
                    // The outer test asks whether correbarnum1 over 2·max(distmin2, distmin4) bars
                    // covers WallEle1.As. If it does, each leg's count is found separately;
                    // otherwise the else path below finds one combined count.
                    if (Math.PI*correbarnum1*correbarnum1*0.25*(2*Math.Max(distmin2, distmin4) + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                    {
                        // test2 is the count the longer-minimum leg needs at correbarnum1,
                        // starting at min(int_Num6, max(distmin2, distmin4)).
                        var dist1 = wall_001001.int_Num6;
                        dist1=Math.Min(dist1, Math.Max(distmin2, distmin4));
                        var bool1=true;
                        while (bool1)
                        {
                            if (Math.PI*correbarnum1*correbarnum1*0.25*(2*dist1 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                test2 = dist1;
                                bool1=false;
                            }
                            dist1++;
                        }

                        // test4 is the count for the other leg, where four extra bars are added to
                        // the area. The local B2 records that area's surplus over WallEle1.As. For
                        // example, an area of 4400 against WallEle1.As = 4000 leaves B2 = 400.
                        dist1 = wall_001001.int_Num6;
                        dist1=Math.Min(dist1, Math.Min(distmin2, distmin4));
                        bool1=true;
                        while (bool1)
                        {
                            if (Math.PI*correbarnum1*correbarnum1*0.25*(2*dist1 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)+4)>= WallEle1.As)
                            {
                                test4 = dist1;
                                B2= Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist1 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS) + 4) - WallEle1.As;
                                bool1=false;
                            }
                            dist1++;
                        }

                        // When test2 + test4 exceed distmin2 + distmin4, the spacing search lowers
                        // WallEle1.MaxDistL by 5 at a time until the counts for H1 and H3 reach
                        // the total. It then writes VerRow_CL, VerRow_CR and Dist_HL.
                        if (test4 + test2 > distmin2 + distmin4)
                        {
                            var dist = 5;
                            while (dist < 200)
                            {
                                var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist))));
                                var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (WallEle1.MaxDistL - dist))));
                                if (distmax1 + distmax3 >= test4 + test2)
                                {
                                    VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                    VerRow_CL = distmax1; VerRow_CR = distmax3;
                                    Dist_HL = WallEle1.MaxDistL - dist;
                                    dist = 250;
                                }
                                else
                                {
                                    dist += 5;
                                }
                            }

                        }
                        else if (test4 + test2 < distmin2 + distmin4)
                        {
                            // When the total falls short, the shorter-minimum side's joint rows
                            // take that minimum, the joint's other side takes test4 less it, and
                            // the longer side keeps a separate leg of test2 rows at correbarnum1.
                            if (distmin2 > distmin4)
                            {

                                VerRow_R = 0; VerDia_R = 0; VerRow_CR = distmin4; VerRow_CL = test4 - distmin4; VerRow_L = test2;
                                VerDia_L = correbarnum1;
                            }
                            else
                            {
                                VerRow_L = 0; VerDia_L = 0; VerRow_CL = distmin2; VerRow_CR = test4 - distmin2;
                                VerRow_R = test2;
                                VerDia_R = correbarnum1;
                            }
                        }
                        else
                        {
                            // This sets the joint rows from distmin2 and distmin4, which are the
                            // horizontal minimums.
                            VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0; VerRow_CL = distmin2; VerRow_CR = distmin4;
                        }
                    }
                    else
                    {
                        // The combined count starts at distmin2 + distmin4 and grows by one row
                        // per pass.
                        var dist = distmin2 + distmin4;
                        var bool1=true;
                        while (bool1)
                        {
                            // The rows are added until the two sides, with 4 joint bars, cover
                            // twice WallEle1.As. B2 keeps half the surplus, which is zero or
                            // positive.
                            if (Math.PI*correbarnum1*correbarnum1*0.25*(2*dist+GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)*2+4) >= WallEle1.As * 2)
                            {
                                B2= (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * dist + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS) * 2 + 4) - WallEle1.As * 2) / 2;
                                // A count above the combined minimum goes through the same spacing
                                // search. Otherwise the joint rows take distmin2 and distmin4 and
                                // both separate legs are cleared.
                                if (dist > distmin2 + distmin4)
                                {
                                    var dist1 = 5;
                                    while (dist1 < 200)
                                    {
                                        var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist1))));
                                        var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (WallEle1.MaxDistL - dist1))));
                                        if (distmax1 + distmax3 >= dist)
                                        {
                                            VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                            VerRow_CL = distmax1; VerRow_CR = distmax3;
                                            Dist_HL = WallEle1.MaxDistL - dist1;
                                            dist1 = 250;
                                        }
                                        else
                                        {
                                            dist1 += 5;
                                        }
                                    }

                                }
                                else
                                {
                                    VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                    VerRow_CL = distmin2; VerRow_CR = distmin4;
                                }
                                bool1=false;
                            }
                            dist++;
                        }
                    }
                }else if (type1 == 3)
                {
                    // With L linked, only the R leg is searched, from min(int_Num6, distmin4).
                    // VerRow_L and VerDia_L are zeroed on a pass.
                    var dist = wall_001001.int_Num6;
                    dist=Math.Min(dist, distmin4);
                    bool bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                VerRow_L = 0;
                                VerDia_L = 0;
                                VerRow_R = dist;
                                VerDia_R = wall_001001.list_Num0[i];
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist++;
                    }
                }
                else if (type1 == 4)
                {
                    // test2 starts at distmin4 and grows until correbarnum1 bars over 2·test2 +
                    // GetAddNum + 4 cover WallEle1.As.
                    var test2 = distmin4;
                    var bool1=true;
                    while (bool1)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * test2 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS) + 4) >= WallEle1.As)
                        {
                            // B2 here is the area provided minus WallEle1.As, which is zero or
                            // positive once the test above passes.
                            B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * test2 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS) + 4) - WallEle1.As;
                            // The count is compared with distmin2 + distmin4 even though L is
                            // linked. Above it, the spacing search sets the joint rows and
                            // Dist_HL.
                            if (test2 > distmin2 + distmin4)
                            {
                                var dist = 5;
                                while (dist < 200)
                                {
                                    var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist))));
                                    var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (WallEle1.MaxDistL - dist))));
                                    if (distmax1 + distmax3 >= test2)
                                    {
                                        VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                        VerRow_CL = distmax1; VerRow_CR = distmax3; Dist_HL = WallEle1.MaxDistL - dist;
                                        dist = 250;
                                    }
                                    else
                                    {
                                        dist += 5;
                                    }
                                }
                            }
                            else
                            {
                                VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                // Below the combined minimum, the right joint keeps distmin4 rows
                                // and VerRow_CL takes test2 − distmin4.
                                VerRow_CL = test2 - distmin4; VerRow_CR = distmin4;
                            }
                            bool1=false;
                        }
                        test2++;
                    }
                }else if (type1 == 5)
                {
                    // With R linked, only the L leg is searched, from min(int_Num6, distmin2).
                    // VerRow_R and VerDia_R are zeroed on a pass.
                    var dist = wall_001001.int_Num6;
                    dist=Math.Min(dist, distmin2);
                    var bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                VerRow_L = dist;
                                VerDia_L = wall_001001.list_Num0[i];
                                VerRow_R = 0;
                                VerDia_R = 0;
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist++;
                    }
                }
                else if (type1 == 6)
                {
                    // test2 starts at distmin2 with the same four extra bars. The local B2 is set
                    // to the area's surplus over WallEle1.As as soon as the count passes.
                    var test2 = distmin2;
                    var bool1=true;
                    while (bool1)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * test2 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS) + 4) >= WallEle1.As)
                        {
                            B2 = Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * test2 + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS) + 4) - WallEle1.As;
                            if (test2 > distmin2 + distmin4)
                            {
                                var dist = 5;
                                while (dist < 200)
                                {
                                    var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (WallEle1.MaxDistL - dist))));
                                    var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (WallEle1.MaxDistL - dist))));
                                    if (distmax1 + distmax3 >= test2)
                                    {
                                        VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                        VerRow_CL = distmax1; VerRow_CR = distmax3; Dist_HL = WallEle1.MaxDistL - dist;
                                        dist = 250;
                                    }
                                    else
                                    {
                                        dist += 5;
                                    }
                                }

                            }
                            else
                            {
                                VerRow_L = 0; VerDia_L = 0; VerRow_R = 0; VerDia_R = 0;
                                // Below the combined minimum, VerRow_CL keeps distmin2 and
                                // VerRow_CR takes test2 − distmin2.
                                VerRow_CL = distmin2; VerRow_CR = test2 - distmin2;
                            }
                            bool1=false;
                        }
                        test2++;
                    }
                }


                // type1 is reused for the U and D pair. Resetting it to 0 matters because the
                // horizontal pass may have left it at 1 to 6.
                type1 = 0;

                // The U and D pair is categorized like the horizontal pair, using H2 with
                // WallEle2.MaxdistS and WallEle2.As. With both linked, all six U and D fields are
                // zeroed.
                if (wallMemberType.ifLink_U == 0 && wallMemberType.ifLink_D == 0)
                {
                    var distmax = Math.Min(distmin1, distmin3);
                    if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmax + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                    {
                        type1 = 1;
                    }
                    else
                    {
                        type1 = 2;
                    }
                }
                else if (wallMemberType.ifLink_U == 1 && wallMemberType.ifLink_D == 0)
                {
                    if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin3 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                    {
                        type1 = 3;
                    }
                    else
                    {
                        type1 = 4;
                    }
                }
                else if (wallMemberType.ifLink_U == 0 && wallMemberType.ifLink_D == 1)
                {
                    if (Math.PI * wall_001001.list_Num0.Last() * wall_001001.list_Num0.Last() * 0.25 * (2 * distmin1 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                    {
                        type1 = 5;
                    }
                    else
                    {
                        type1 = 6;
                    }
                }
                else
                {
                    VerRow_U = 0; VerDia_U = 0; VerRow_CU = 0;
                    VerRow_D = 0; VerDia_D = 0; VerRow_CD = 0;
                }

                if (type1==1)
                {
                    // The U leg is searched from min(int_Num6, distmin1) and the D leg from
                    // min(int_Num6, distmin3), each over diameters from start.
                    var dist = wall_001001.int_Num6;
                    dist=Math.Min(dist, distmin1);
                    bool bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                VerRow_U = dist;
                                VerDia_U = wall_001001.list_Num0[i];
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist++;
                    }
                    dist = wall_001001.int_Num6;
                    dist=Math.Min(dist, distmin3);
                    bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                VerRow_D = dist;
                                VerDia_D = wall_001001.list_Num0[i];
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist++;
                    }
                }
                else if (type1 == 2)
                {
                    var test2 = 0;
                    var test4 = 0;
                    // The outer test uses the larger of distmin1 and distmin3. If correbarnum1
                    // covers WallEle2.As there, each leg's count is found separately.
                    if (Math.PI*correbarnum1*correbarnum1*0.25*(2*Math.Max(distmin1, distmin3) + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                    {
                        // test2 is the count for the longer-minimum leg against the full
                        // WallEle2.As.
                        var dist1 = wall_001001.int_Num6;
                        dist1=Math.Min(dist1, Math.Max(distmin1, distmin3));
                        var bool1=true;
                        while (bool1)
                        {
                            if (Math.PI*correbarnum1*correbarnum1*0.25*(2*dist1 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                test2 = dist1;
                                bool1=false;
                            }
                            dist1++;
                        }

                        dist1 = wall_001001.int_Num6;
                        dist1=Math.Min(dist1, Math.Min(distmin1, distmin3));
                        bool1=true;
                        while (bool1)
                        {
                            // test4 is compared with WallEle2.As less the local B2 left by the
                            // horizontal pass. This is where the first pass's surplus lowers the
                            // second pass's demand.
                            if (Math.PI*correbarnum1*correbarnum1*0.25*(2*dist1 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS))>= WallEle2.As - B2)
                            {
                                test4 = dist1;
                                bool1=false;
                            }
                            dist1++;
                        }

                        // When test2 + test4 exceed distmin1 + distmin3, the spacing search writes
                        // VerRow_CU, VerRow_CD and Dist_BL.
                        if (test4 + test2 > distmin1 + distmin3)
                        {
                            var dist = 5;
                            while (dist < 200)
                            {
                                // This spacing search divides B1 and B3 by WallEle2.MaxDistL, and
                                // stores the result in Dist_BL against the same limit.
                                var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / (WallEle2.MaxDistL - dist))));
                                var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (WallEle2.MaxDistL - dist))));
                                if (distmax1 + distmax3 >= test4 + test2)
                                {
                                    VerRow_U = 0; VerDia_U = 0; VerRow_D = 0; VerDia_D = 0;
                                    VerRow_CU = distmax1; VerRow_CD = distmax3;
                                    Dist_BL = WallEle2.MaxDistL - dist;
                                    dist = 250;
                                }
                                else
                                {
                                    dist += 5;
                                }
                            }

                        }
                        else if (test4 + test2 < distmin1 + distmin3)
                        {
                            // When the total falls short, the shorter-minimum side's joint rows
                            // take that minimum and the longer side keeps a separate leg of test2
                            // rows at correbarnum1.
                            if (distmin1 > distmin3)
                            {

                                VerRow_D = 0; VerDia_D = 0; VerRow_CD = distmin3; VerRow_CU = test4 - distmin3; VerRow_U = test2;
                                VerDia_U = correbarnum1;
                            }
                            else
                            {
                                VerRow_U = 0; VerDia_U = 0; VerRow_CU = distmin1; VerRow_CD = test4 - distmin1;
                                VerRow_D = test2;
                                VerDia_D = correbarnum1;
                            }
                        }
                        else
                        {
                            // An exact match sets VerRow_CU = distmin1 and VerRow_CD = distmin3
                            // and clears both separate legs.
                            VerRow_U = 0; VerDia_U = 0; VerRow_D = 0; VerDia_D = 0; VerRow_CU = distmin1; VerRow_CD = distmin3;
                        }
                    }
                    else
                    {
                        // The combined count starts at distmin1 + distmin3 and grows until the
                        // doubled bars of correbarnum1 cover 2·WallEle2.As − B2.
                        var dist = distmin1 + distmin3;
                        var bool1=true;
                        while (bool1)
                        {
                            if (Math.PI*correbarnum1*correbarnum1*0.25*(2*dist+GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)*2) >= WallEle2.As * 2 - B2)
                            {
                                // A count above the combined minimum goes through the spacing
                                // search on B1 and B3. Otherwise the joint rows take the two
                                // minimums.
                                if (dist > distmin1 + distmin3)
                                {
                                    var dist1 = 5;
                                    while (dist1 < 200)
                                    {
                                        var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / (WallEle2.MaxDistL - dist1))));
                                        var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (WallEle2.MaxDistL - dist1))));
                                        if (distmax1 + distmax3 >= dist)
                                        {
                                            VerRow_U = 0; VerDia_U = 0; VerRow_D = 0; VerDia_D = 0;
                                            VerRow_CU = distmax1; VerRow_CD = distmax3;
                                            Dist_BL = WallEle2.MaxDistL - dist1;
                                            dist1 = 250;
                                        }
                                        else
                                        {
                                            dist1 += 5;
                                        }
                                    }

                                }
                                else
                                {
                                    VerRow_U = 0; VerDia_U = 0; VerRow_D = 0; VerDia_D = 0;
                                    VerRow_CU = distmin1; VerRow_CD = distmin3;
                                }
                                bool1=false;
                            }
                            dist++;
                        }
                    }
                }else if (type1 == 3)
                {
                    // With U linked, only the D leg is searched, from min(int_Num6, distmin3).
                    // VerRow_U and VerDia_U are zeroed on a pass.
                    var dist = wall_001001.int_Num6;
                    dist=Math.Min(dist, distmin3);
                    bool bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                VerRow_U = 0;
                                VerDia_U = 0;
                                VerRow_D = dist;
                                VerDia_D = wall_001001.list_Num0[i];
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist++;
                    }
                }
                else if (type1 == 4)
                {
                    // test2 starts at distmin3 and grows until correbarnum1 bars cover WallEle2.As
                    // − B2. Above distmin1 + distmin3 the spacing search runs.
                    var test2 = distmin3;
                    var bool1=true;
                    while (bool1)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * test2 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As-B2)
                        {
                            if (test2 > distmin1 + distmin3)
                            {
                                var dist = 5;
                                while (dist < 200)
                                {
                                    var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / (WallEle2.MaxDistL - dist))));
                                    var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (WallEle2.MaxDistL - dist))));
                                    if (distmax1 + distmax3 >= test2)
                                    {
                                        VerRow_U = 0; VerDia_U = 0; VerRow_D = 0; VerDia_D = 0;
                                        VerRow_CU = distmax1; VerRow_CD = distmax3; 
                                        Dist_BL = WallEle2.MaxDistL - dist;
                                        dist = 250;
                                    }
                                    else
                                    {
                                        dist += 5;
                                    }
                                }

                            }
                            else
                            {
                                VerRow_U = 0; VerDia_U = 0; VerRow_D = 0; VerDia_D = 0;
                                // Below the combined minimum, VerRow_CD keeps distmin3 and
                                // VerRow_CU takes test2 − distmin3.
                                VerRow_CU = test2 - distmin3; VerRow_CD = distmin3;
                            }
                            bool1=false;
                        }
                        test2++;
                    }
                }else if (type1 == 5)
                {
                    // With D linked, only the U leg is searched, from min(int_Num6, distmin1).
                    // VerRow_D and VerDia_D are zeroed on a pass.
                    var dist = wall_001001.int_Num6;
                    dist=Math.Min(dist, distmin1);
                    var bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                VerRow_U = dist;
                                VerDia_U = wall_001001.list_Num0[i];
                                VerRow_D = 0;
                                VerDia_D = 0;
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist++;
                    }
                }
                else if (type1 == 6)
                {
                    // test2 starts at distmin1 against WallEle2.As − B2. Below the combined
                    // minimum, VerRow_CU keeps distmin1 and VerRow_CD takes the rest.
                    var test2 = distmin1;
                    var bool1=true;
                    while (bool1)
                    {
                        if (Math.PI * correbarnum1 * correbarnum1 * 0.25 * (2 * test2 + GetAddNum(wallMemberType.H2, WallEle2.MaxdistS)) >= WallEle2.As - B2)
                        {
                            if (test2 > distmin1 + distmin3)
                            {
                                var dist = 5;
                                while (dist < 200)
                                {
                                    var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / (WallEle2.MaxDistL - dist))));
                                    var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (WallEle2.MaxDistL - dist))));
                                    if (distmax1 + distmax3 >= test2)
                                    {
                                        VerRow_U = 0; VerDia_U = 0; VerRow_D = 0; VerDia_D = 0;
                                        VerRow_CU = distmax1; VerRow_CD = distmax3; 
                                        Dist_BL = WallEle2.MaxDistL- dist;
                                        dist = 250;
                                    }
                                    else
                                    {
                                        dist += 5;
                                    }
                                }

                            }
                            else
                            {
                                VerRow_U = 0; VerDia_U = 0; VerRow_D = 0; VerDia_D = 0;
                                VerRow_CU = distmin1; VerRow_CD = test2 - distmin1;
                            }
                            bool1=false;
                        }
                        test2++;
                    }
                }
                
            }else if (wallMemberType.TypeName == "T字形+端柱_平面")
            {
                // T字形+端柱_平面 sizes up to three wall legs independently, then sizes one column
                // diameter VerDia_ZU against ColumnEle1. The As of legs that are not sized as
                // separate legs is added to the column total through the local B2.
                var start = wall_001001.list_Num0.FindIndex(o => o == VerDia);

                var B2 = 0.0;

                // A leg is sized only when its dimension exceeds 10 and its link flag is 0. The L
                // leg starts at min(int_Num6, ceil(H1 / WallEle1.MaxDistL)) and uses GetAddNum(B2,
                // WallEle1.MaxdistS).
                if (wallMemberType.H1 > 10 && wallMemberType.ifLink_L == 0)
                {
                    var dist = wall_001001.int_Num6;
                    var distmax = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / WallEle1.MaxDistL)));
                    dist=Math.Min(dist, distmax);
                    var bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                VerRow_L = dist;
                                VerDia_L = wall_001001.list_Num0[i];
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist++;
                    }
                }
                // The R leg follows the same rule with H5 in place of H1 and writes VerRow_R and
                // VerDia_R.
                if (wallMemberType.H5 > 10 && wallMemberType.ifLink_R == 0)
                {
                    var dist = wall_001001.int_Num6;
                    var distmax = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H5 / WallEle1.MaxDistL)));
                    dist=Math.Min(dist, distmax);
                    var bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.B2, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                VerRow_R = dist;
                                VerDia_R = wall_001001.list_Num0[i];
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist++;
                    }
                }
                // The D leg uses B4 with WallEle2 and GetAddNum(H3, WallEle2.MaxdistS). A count
                // above its minimum rewrites Dist_BL and may set WarnInfo.
                if (wallMemberType.B4 > 10 && wallMemberType.ifLink_D == 0)
                {
                    var dist = wall_001001.int_Num6;
                    var distmax = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B4 / WallEle2.MaxDistL)));
                    dist=Math.Min(dist, distmax);
                    var bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist + GetAddNum(wallMemberType.H3, WallEle2.MaxdistS)) >= WallEle2.As)
                            {
                                VerRow_D = dist;
                                VerDia_D = wall_001001.list_Num0[i];
                                distmax = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B4 / WallEle2.MaxDistL)));
                                if (VerRow_D > distmax)
                                {
                                    Dist_BL= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B4/ VerRow_D)));
                                    if (wallMemberType.B4 / VerRow_D < wall_001001.int_Num5)
                                    {
                                        WarnInfo = "纵筋配筋过大，请检查计算！";
                                    }
                                }
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist++;
                    }
                }
                // WallEle1.As joins the column total unless H1 and H5 both exceed 10 and both L
                // and R links are 0.
                if (!(wallMemberType.H1 > 10 && wallMemberType.ifLink_L == 0 && wallMemberType.H5 > 10 && wallMemberType.ifLink_R == 0)
                    || (wallMemberType.H1 > 10 && wallMemberType.ifLink_L == 1 && wallMemberType.H5 > 10 && wallMemberType.ifLink_R == 1))
                {
                    B2 += WallEle1.As;
                }
               
                // WallEle2.As joins the column total whenever B4 exceeds 10, whether or not the D
                // leg was sized above.
                if (wallMemberType.B4 > 10)
                {
                    B2 += WallEle2.As;
                }

                int correbarnum1 = 0;

                bool found = false;
                // The column diameter is the first entry from start that passes both checks:
                // RebarNum bars against 2·BAs + 2·HAs − 4·CorAs + B2, and one bar against CorAs.
                // If no entry passes, the last entry is used.
                for (int i = start; i < wall_001001.list_Num0.Count; i++)
                {
                    if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * ColumnEle1.RebarNum >= ColumnEle1.BAs * 2 + ColumnEle1.HAs * 2 - ColumnEle1.CorAs * 4 + B2 && Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 >= ColumnEle1.CorAs)
                    {
                        correbarnum1 = wall_001001.list_Num0[i];
                        i = wall_001001.list_Num0.Count + 2;
                        found = true;
                    }
                }

                if (!found)
                {
                    correbarnum1 = wall_001001.list_Num0.Last();
                }
           

                // VerDia_ZU receives the column diameter, and both row loops below size with it.
                VerDia_ZU = correbarnum1;

                // Each of the two sides starts num at its two rounded-up counts plus 2, using
                // ColumnEle1.HDistL for H2 and H4 and BDistL for B1 and B3. num grows until num
                // bars reach BAs (or HAs) and 2·num − 2 bars reach half of the column total.
                var dist0 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / ColumnEle1.HDistL)));
                var dist3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H4 / ColumnEle1.HDistL)));
                var num = dist0 + dist3 + 2;
                var bool2 = true;
                while (bool2)
                {
                    if (Math.PI*correbarnum1*correbarnum1*0.25*num>= ColumnEle1.BAs&&Math.PI*correbarnum1*correbarnum1*0.25*(num*2-2)>=(ColumnEle1.BAs*2+ ColumnEle1.HAs*2- ColumnEle1.CorAs*4+B2)/2)
                    {
                        // num starts at dist0 + dist3 + 2, so this condition always holds and the
                        // spacing search always runs.
                        if (num + 2 > dist0 + dist3)
                        {
                            var dist2 = 5;
                            while (dist2 < 200)
                            {
                                var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / (ColumnEle1.HDistL - dist2))));
                                var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H4 / (ColumnEle1.HDistL - dist2))));
                                // The spacing search lowers HDistL by 5 at a time until the counts
                                // for H2 and H4 plus 2 reach num, then stores the spacing in
                                // Dist_H_ZU. No row field is written.
                                if (distmax1+ distmax3 + 2 >= num)
                                {
                                    Dist_H_ZU = ColumnEle1.HDistL - dist2;
                                    dist2 = 250;
                                }
                                else
                                {
                                    dist2 += 5;
                                }
                            }
                        }
                        num=wall_001001.list_Num0.Count+2;
                        bool2=false;
                    }
                    num++;
                }

                // The B1 and B3 side repeats the H side with ColumnEle1.BDistL and ColumnEle1.HAs,
                // and the result goes to Dist_B_ZU.
                dist0 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / ColumnEle1.BDistL)));
                dist3= Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / ColumnEle1.BDistL)));
                num = dist0 + dist3 + 2;
                bool2 = true;
                while (bool2)
                {
                    if (Math.PI*correbarnum1*correbarnum1*0.25*num>=ColumnEle1.HAs&&Math.PI*correbarnum1*correbarnum1*0.25*(num*2-2)>=(ColumnEle1.BAs*2+ ColumnEle1.HAs*2- ColumnEle1.CorAs*4+B2)/2)
                    {
                        if (num + 2 > dist0 + dist3)
                        {
                            var dist2 = 5;
                            while (dist2 < 200)
                            {
                                var distmax1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / (ColumnEle1.BDistL - dist2))));
                                var distmax3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (ColumnEle1.BDistL - dist2))));
                                if (distmax1+ distmax3 + 2 >= num)
                                {
                                    Dist_B_ZU = ColumnEle1.BDistL - dist2;
                                    dist2 = 250;
                                }
                                else
                                {
                                    dist2 += 5;
                                }
                            }
                        }
                        num=wall_001001.list_Num0.Count+2;
                        bool2=false;
                    }
                    num++;
                }
                
            }
            else if (wallMemberType.TypeName == "一字形_平面")
            {
                // 一字形_平面 has a single wall and no joint search. With the left link at 0 both ends
                // share one count; otherwise only the right end is sized.
                var start = wall_001001.list_Num0.FindIndex(o => o == VerDia);

                if (wallMemberType.ifLink_L == 0)
                {
                    // dist1 is H over WallEle1.MaxDistL, rounded up. dist2 starts at the smaller
                    // of twice int_Num6 and dist1; for example, int_Num6 = 3 and dist1 = 10 start
                    // at 6.
                    var dist1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H / WallEle1.MaxDistL)));
                    var dist2 = wall_001001.int_Num6;
                    dist2 = Math.Min(dist2 * 2, dist1);
                    bool bool1 = true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            // The test covers both ends at once: 2·dist2 + 2·GetAddNum bars
                            // against twice WallEle1.As. As elsewhere, fewer rows are tried before
                            // larger diameters.
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2*dist2+GetAddNum( wallMemberType.B, WallEle1.MaxdistS)*2) >= WallEle1.As*2)
                            {
                                // Once dist2 reaches dist1, the passing diameter replaces VerDia,
                                // and Dist_HL = ceil(H / (dist2 − 1)) is written if dist2 went
                                // past dist1. For H = 2000 and dist2 = 11 that is 200.
                                if (dist2 >= dist1)
                                {
                                    VerDia = wall_001001.list_Num0[i];
                                    if (dist2 > dist1)
                                    {
                                        Dist_HL=Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H/ (dist2-1))));
                                    }
                                }else
                                {
                                    // Below dist1, the count is split evenly between the two ends,
                                    // rounding up. For example, dist2 = 5 gives 3 rows at each end
                                    // with the same diameter.
                                    var corre = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(dist2/2.0)));
                                    VerRow_L = corre;
                                    VerDia_L = wall_001001.list_Num0[i];
                                    VerRow_R = corre;
                                    VerDia_R = wall_001001.list_Num0[i];
                                }
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist2++;
                    }
                }
                else
                {
                    // With the left link set, the right end alone is searched from min(int_Num6,
                    // ceil(H / WallEle1.MaxDistL)) against WallEle1.As.
                    var dist1 = wall_001001.int_Num6;

                    var distmax = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H / WallEle1.MaxDistL)));
                    dist1=Math.Min(dist1, distmax);
                    var bool1=true;
                    while (bool1)
                    {
                        for (int i = start; i < wall_001001.list_Num0.Count; i++)
                        {
                            if (Math.PI * wall_001001.list_Num0[i] * wall_001001.list_Num0[i] * 0.25 * (2 * dist1 + GetAddNum(wallMemberType.B, WallEle1.MaxdistS)) >= WallEle1.As)
                            {
                                VerRow_R = dist1;
                                VerDia_R = wall_001001.list_Num0[i];
                                // When VerRow_R exceeds that minimum, Dist_HL = ceil(H / (VerRow_R
                                // − 1)). For example, H = 2000 and VerRow_R = 11 give 200.
                                if (VerRow_R > distmax)
                                {
                                    Dist_HL=Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H/(VerRow_R-1))));
                                }
                                i=wall_001001.list_Num0.Count+2;
                                bool1=false;
                            }
                        }
                        dist1++;
                    }
                }
            }
            // GetVerReinList runs after every TypeName branch and also when none matched. It sees
            // the row and diameter fields as this call left them, including values from earlier
            // calls for fields the branch did not write.
            GetVerReinList(wallMemberType);
        }
    }
}
