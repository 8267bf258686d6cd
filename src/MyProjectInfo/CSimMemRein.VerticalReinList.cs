/*
 * Builds the vertical reinforcement table for one wall member. The member's TypeName picks a
 * counting scheme, which turns the section dimensions and spacing fields into per-arm bar counts
 * and stores their sum in ToRebarNum. Bars are then handed out in a fixed order: corner groups
 * first, then end or web groups, then whatever is left at the base diameter VerDia, with countNum
 * tracking how many have been claimed. Each group is folded into VerReinList by diameter, so a
 * diameter appears in the list at most once. The list is then sorted by diameter and rendered into
 * VerReinStr. VerReinList and VerReinStr are overwritten on every call, and ToRebarNum whenever a
 * TypeName branch matches.
 */
using System;
namespace MyProjectInfo
{
    public partial class CSimMemRein
    {
        /// <summary>
        /// 获得竖向配筋表，记得运行保存CSimVerReinType
        /// </summary>
        public void GetVerReinList(CSimWallMemberType_Rev wallMemberType)
        {
            // Emptying the list first makes the method rebuild the table from scratch; without it,
            // the diameter-merge loops below would add this call's counts onto entries left from
            // an earlier call. If TypeName matches no branch, the list stays empty, VerReinStr
            // ends up null and ToRebarNum keeps its earlier value.
            VerReinList.Clear();

            // Each branch matches TypeName exactly as a string and follows the same pattern:
            // derive per-arm bar counts from the section dimensions, sum them into ToRebarNum,
            // then claim bars group by group while countNum records how many are taken.
            if (wallMemberType.TypeName == "L字形_平面")
            {
                // Each count is ceil(dimension / spacing). The double quotient goes through
                // decimal, so Math.Ceiling works on a value rounded to 15 significant digits, and
                // a quotient such as 3.0000000000000004 does not round up to 4. For H2 = 800 and
                // Dist_HL = 200, rowL1Num = 4. A zero spacing gives an infinite or NaN quotient,
                // which Convert.ToDecimal rejects with an OverflowException.
                int rowL1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / (double)Dist_HL)));
                //减1表示不考虑角部
                int rowS1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B1 - 2 * EdgeDist) / (double)Dist_HS))) - 1;
                // rowL2Num counts the bars along B2 at Dist_BL spacing, with no edge allowance and
                // no subtraction; it is the threshold the VerRow_CD corner rows are compared
                // against below.
                int rowL2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / (double)Dist_BL)));
                //减1表示不考虑角部
                int rowS2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H1 - 2 * EdgeDist) / (double)Dist_BS))) - 1;
                // Four corner bars plus the short-side bars of both arms make up the corner count.
                // Worked example for this branch: B1 = H1 = 250, EdgeDist = 25 and Dist_HS =
                // Dist_BS = 100 give rowS1Num = rowS2Num = ceil(200 / 100) - 1 = 1. With B2 = 600
                // and Dist_BL = 200, rowL2Num = 3, so cRebarNum = 6 and ToRebarNum = 4*2 + 1 +
                // (3*2 + 1) + 6 = 22.
                int cRebarNum = 4 + rowS1Num + rowS2Num;

                //生成竖向钢筋列表，之后统计出配筋表字符串
                ToRebarNum = rowL1Num * 2 + rowS1Num + (rowL2Num * 2 + rowS2Num) + cRebarNum;
                // countNum is the number of bars already given to a specific group; whatever is
                // left of ToRebarNum at the end goes to the distributed group. In the example,
                // with VerRow_CD = 1, VerRow_CR = 0, VerRow_R = 2 and VerRow_D = 3, countNum
                // reaches 8, 13 and 20, leaving 2 bars at VerDia.
                int countNum = 0;
                // A zero VerDia_C means there is no separate corner diameter. The corner bars are
                // not claimed here, so they stay in the remainder and end up at VerDia.
                if (VerDia_C != 0)
                {
                    // The entry starts with the corner bars and grows as corner rows along each
                    // arm are added to VerNum. countNum moves by the same amounts, so the two stay
                    // equal for this group.
                    CSimVerReinInfo verInfo_C = new CSimVerReinInfo(cRebarNum, VerDia_C);
                    countNum += cRebarNum;
                    if (VerRow_CD > 0)
                    {
                        // While the requested corner rows are fewer than the arm's long count
                        // rowL2Num, only two bars per row are taken; at rowL2Num or more, the
                        // arm's short-side bars rowS2Num are taken as well. With rowL2Num = 3,
                        // VerRow_CD = 1 adds 2 and VerRow_CD = 3 adds 6 + rowS2Num.
                        if (VerRow_CD < rowL2Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_CD;
                            countNum += 2 * VerRow_CD;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_CD + rowS2Num;
                            countNum += 2 * VerRow_CD + rowS2Num;
                        }
                    }
                    // Same rule for the other arm: VerRow_CR is compared against rowL1Num, and at
                    // or beyond it the rowS1Num short-side bars of that arm are added too.
                    if (VerRow_CR > 0)
                    {
                        if (VerRow_CR < rowL1Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_CR;
                            countNum += 2 * VerRow_CR;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_CR + rowS1Num;
                            countNum += 2 * VerRow_CR + rowS1Num;
                        }
                    }
                    // Nothing has been added since the Clear, so this entry goes straight into the
                    // list without the diameter search the later groups use.
                    VerReinList.Add(verInfo_C);
                }
                // End groups are gated on their row count, not on their diameter. Each takes two
                // bars per row plus the matching arm's short-side bars; here VerRow_R pairs with
                // rowS1Num.
                if (VerRow_R > 0)
                {
                    CSimVerReinInfo verInfo_R = new CSimVerReinInfo(VerRow_R * 2 + rowS1Num, VerDia_R);
                    countNum += VerRow_R * 2 + rowS1Num;
                    bool isAdd = false;
                    // Merge step: if some entry already has this diameter, its count absorbs the
                    // new bars; otherwise the new entry is appended. Every group after the first
                    // goes through this search, so no diameter is listed twice and the final
                    // string has one term per diameter.
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_R.VerDia)
                        {
                            item.VerNum += verInfo_R.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_R);
                    }
                }
                // The group on the other arm pairs VerRow_D with that arm's short-side count
                // rowS2Num.
                if (VerRow_D > 0)
                {
                    CSimVerReinInfo verInfo_D = new CSimVerReinInfo(VerRow_D * 2 + rowS2Num, VerDia_D);
                    countNum += VerRow_D * 2 + rowS2Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_D.VerDia)
                        {
                            item.VerNum += verInfo_D.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_D);
                    }
                }
                // The remainder is the bars no group claimed. When the groups already claim
                // ToRebarNum or more, no distributed entry is added and nothing is taken back, so
                // the list total then equals countNum rather than ToRebarNum.
                if (ToRebarNum - countNum > 0)
                {
                    // The remaining bars use the base diameter VerDia and merge into an existing
                    // entry of that diameter if there is one. In the example this is 2 bars.
                    CSimVerReinInfo verInfo_U = new CSimVerReinInfo(ToRebarNum - countNum, VerDia);
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_U.VerDia)
                        {
                            item.VerNum += verInfo_U.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_U);
                    }
                }
            }
            else if (wallMemberType.TypeName == "T字形_平面")
            {
                // This branch counts two long arms, H1 and H3, both at Dist_HL spacing, which
                // share the short-side count rowS1Num from B1. The third arm runs along B2 at
                // Dist_BL, with its own short side from H2.
                int rowL1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (double)Dist_HL)));
                int rowL2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (double)Dist_HL)));
                //减1表示不考虑角部
                int rowS1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B1 - 2 * EdgeDist) / (double)Dist_HS))) - 1;
                // rowL2Num2 is the B2 arm's long count and the threshold for the VerRow_CD corner
                // rows below.
                int rowL2Num2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / (double)Dist_BL)));
                //减1表示不考虑角部
                int rowS2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H2 - 2 * EdgeDist) / (double)Dist_BS))) - 1;
                // Only the H2 short-side bars join the four corner bars here. The rowS1Num bars
                // appear in the total twice instead, once with each H arm.
                int cRebarNum = 4 + rowS2Num;

                //生成竖向钢筋列表，之后统计出配筋表字符串
                ToRebarNum = rowL1Num * 2 + rowS1Num + (rowL2Num * 2 + rowS1Num) + (rowL2Num2 * 2 + rowS2Num) + cRebarNum;
                int countNum = 0;
                if (VerDia_C != 0)
                {
                    CSimVerReinInfo verInfo_C = new CSimVerReinInfo(cRebarNum, VerDia_C);
                    countNum += cRebarNum;
                    if (VerRow_CD > 0)
                    {
                        // Each arm gets its own corner-row test: VerRow_CD against rowL2Num2,
                        // adding rowS2Num once reached; VerRow_CL against rowL1Num and VerRow_CR
                        // against rowL2Num, both adding rowS1Num once reached.
                        if (VerRow_CD < rowL2Num2)
                        {
                            verInfo_C.VerNum += 2 * VerRow_CD;
                            countNum += 2 * VerRow_CD;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_CD + rowS2Num;
                            countNum += 2 * VerRow_CD + rowS2Num;
                        }
                    }
                    if (VerRow_CL > 0)
                    {
                        if (VerRow_CL < rowL1Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_CL;
                            countNum += 2 * VerRow_CL;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_CL + rowS1Num;
                            countNum += 2 * VerRow_CL + rowS1Num;
                        }
                    }
                    if (VerRow_CR > 0)
                    {
                        if (VerRow_CR < rowL2Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_CR;
                            countNum += 2 * VerRow_CR;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_CR + rowS1Num;
                            countNum += 2 * VerRow_CR + rowS1Num;
                        }
                    }
                    VerReinList.Add(verInfo_C);
                }
                if (VerRow_L > 0)//端部，L指数字的1
                {
                    // The VerRow_L and VerRow_R groups both take rowS1Num, matching the two
                    // rowS1Num terms in ToRebarNum.
                    CSimVerReinInfo verInfo_L = new CSimVerReinInfo(VerRow_L * 2 + rowS1Num, VerDia_L);
                    countNum += VerRow_L * 2 + rowS1Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_L.VerDia)
                        {
                            item.VerNum += verInfo_L.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_L);
                    }
                }
                if (VerRow_R > 0)//端部
                {
                    CSimVerReinInfo verInfo_R = new CSimVerReinInfo(VerRow_R * 2 + rowS1Num, VerDia_R);
                    countNum += VerRow_R * 2 + rowS1Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_R.VerDia)
                        {
                            item.VerNum += verInfo_R.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_R);
                    }
                }
                if (VerRow_D > 0)//腹部
                {
                    // The VerRow_D group takes the H2 short-side count rowS2Num, as the VerRow_CD
                    // corner rows do.
                    CSimVerReinInfo verInfo_D = new CSimVerReinInfo(VerRow_D * 2 + rowS2Num, VerDia_D);
                    countNum += VerRow_D * 2 + rowS2Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_D.VerDia)
                        {
                            item.VerNum += verInfo_D.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_D);
                    }
                }
                if (ToRebarNum - countNum > 0)//中间分布
                {
                    // Anything not yet claimed, including every corner bar when VerDia_C is zero,
                    // is assigned VerDia.
                    CSimVerReinInfo verInfo_U = new CSimVerReinInfo(ToRebarNum - countNum, VerDia);
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_U.VerDia)
                        {
                            item.VerNum += verInfo_U.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_U);
                    }
                }
            }
            else if (wallMemberType.TypeName == "Z字形_平面" || wallMemberType.TypeName == "Z字形_平面(镜像)")
            {
                // Both TypeName values share this branch, so the mirrored layout yields the same
                // counts. The two end arms pair H1 with B3 and H3 with B1, each with its own
                // spacing pair: Dist_H1L/Dist_H1S and Dist_H2L/Dist_H2S.
                int rowL1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (double)Dist_H1L)));
                //减1表示不考虑角部
                int rowS1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B3 - 2 * EdgeDist) / (double)Dist_H1S))) - 1;
                int rowL2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (double)Dist_H2L)));
                //减1表示不考虑角部
                int rowS2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B1 - 2 * EdgeDist) / (double)Dist_H2S))) - 1;
                // rowS3Num adds twice EdgeDist to B2 before dividing by Dist_BL, then subtracts 1,
                // and it enters the total doubled. With B2 = 300, EdgeDist = 25 and Dist_BL = 200,
                // ceil(350 / 200) - 1 = 1.
                int rowS3Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B2 + 2 * EdgeDist) / (double)Dist_BL))) - 1;
                // rowL3Num is the H2 count net of both edges, less 1, and it is included in both
                // corner counts, cURebarNum and cDRebarNum.
                int rowL3Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H2 - 2 * EdgeDist) / (double)Dist_BS))) - 1;
                //上侧钢筋数量
                int cURebarNum = 4 + rowS2Num + rowL3Num;
                //下侧钢筋数量
                int cDRebarNum = 4 + rowS1Num + rowL3Num;

                //生成竖向钢筋列表，之后统计出配筋表字符串
                ToRebarNum = rowL1Num * 2 + rowS1Num + (rowL2Num * 2 + rowS2Num) + rowS3Num * 2 + cURebarNum + cDRebarNum;
                // ToRebarNum sums the two end arms, the doubled rowS3Num and both corner groups.
                // countNum then tracks the upper corner, the VerRow_R group, the lower corner and
                // the VerRow_L group, in that order.
                int countNum = 0;
                // The upper corner group is built only when VerDia_UC is nonzero, and it starts
                // with cURebarNum bars.
                if (VerDia_UC != 0)
                {
                    CSimVerReinInfo verInfo_C = new CSimVerReinInfo(cURebarNum, VerDia_UC);
                    countNum += cURebarNum;
                    // VerRow_UCD rows add two bars each with no threshold. VerRow_UCR below is
                    // compared to rowL2Num and also takes rowS2Num once that count is reached.
                    if (VerRow_UCD > 0)
                    {
                        verInfo_C.VerNum += 2 * VerRow_UCD;
                        countNum += 2 * VerRow_UCD;

                    }
                    if (VerRow_UCR > 0)
                    {
                        if (VerRow_UCR < rowL2Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_UCR;
                            countNum += 2 * VerRow_UCR;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_UCR + rowS2Num;
                            countNum += 2 * VerRow_UCR + rowS2Num;
                        }
                    }
                    // The list is still empty at this point, so the upper corner entry is added
                    // directly.
                    VerReinList.Add(verInfo_C);
                }
                if (VerRow_R > 0)//腹部
                {
                    // This group uses rowS2Num, the short side of the H3 arm that the VerRow_UCR
                    // test refers to.
                    CSimVerReinInfo verInfo_R = new CSimVerReinInfo(VerRow_R * 2 + rowS2Num, VerDia_R);
                    countNum += VerRow_R * 2 + rowS2Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_R.VerDia)
                        {
                            item.VerNum += verInfo_R.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_R);
                    }
                }
                // The lower corner group starts with cDRebarNum bars and is built only when
                // VerDia_DC is nonzero.
                if (VerDia_DC != 0)
                {
                    CSimVerReinInfo verInfo_C = new CSimVerReinInfo(cDRebarNum, VerDia_DC);
                    countNum += cDRebarNum;
                    // VerRow_DCU adds two bars per row unconditionally. VerRow_DCL is compared to
                    // rowL1Num and adds rowS1Num once reached.
                    if (VerRow_DCU > 0)
                    {
                        verInfo_C.VerNum += 2 * VerRow_DCU;
                        countNum += 2 * VerRow_DCU;
                    }
                    if (VerRow_DCL > 0)
                    {
                        if (VerRow_DCL < rowL1Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_DCL;
                            countNum += 2 * VerRow_DCL;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_DCL + rowS1Num;
                            countNum += 2 * VerRow_DCL + rowS1Num;
                        }
                    }
                    // Unlike the upper corner, the lower corner entry goes through the diameter
                    // search, because the upper corner entry may already hold the same diameter.
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_C.VerDia)
                        {
                            item.VerNum += verInfo_C.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_C);
                    }
                }
                if (VerRow_L > 0)//端部，L指数字的1
                {
                    // The VerRow_L group pairs with rowS1Num, the short side of the H1 arm.
                    CSimVerReinInfo verInfo_L = new CSimVerReinInfo(VerRow_L * 2 + rowS1Num, VerDia_L);
                    countNum += VerRow_L * 2 + rowS1Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_L.VerDia)
                        {
                            item.VerNum += verInfo_L.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_L);
                    }
                }
                if (ToRebarNum - countNum > 0)//中间分布
                {
                    // Bars left after both corners and both end groups go to VerDia.
                    CSimVerReinInfo verInfo_U = new CSimVerReinInfo(ToRebarNum - countNum, VerDia);
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_U.VerDia)
                        {
                            item.VerNum += verInfo_U.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_U);
                    }
                }
            }
            else if (wallMemberType.TypeName == "类F字形_平面" || wallMemberType.TypeName == "类F字形_平面(镜像)")
            {
                // Both TypeName values run this branch. The H1 arm is counted like the other long
                // arms, from H1 at Dist_HL.
                int rowL1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (double)Dist_HL)));
                // rowL2Num widens H3 by twice EdgeDist and subtracts 1, and it enters the total as
                // two bars per row with no short-side term. For example, H3 = 400, EdgeDist = 25
                // and Dist_HL = 200 give ceil(450 / 200) - 1 = 2.
                int rowL2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H3 + 2 * EdgeDist) / (double)Dist_HL))) - 1;
                int rowS1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B2 - 2 * EdgeDist) / (double)Dist_HS))) - 1;
                // In this branch rowS1Num comes from B2. The B1 arm pairs with the H2 short side
                // through Dist_B1L/Dist_B1S, and the B3 arm pairs with the H4 short side through
                // Dist_B2L/Dist_B2S.
                int rowL3Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / (double)Dist_B1L)));
                int rowS2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H2 - 2 * EdgeDist) / (double)Dist_B1S))) - 1;
                int rowL4Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (double)Dist_B2L)));
                int rowS3Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H4 - 2 * EdgeDist) / (double)Dist_B2S))) - 1;
                //第一列(竖边)钢筋数量
                int cURebarNum = 4 + rowS2Num;
                //第二列(横边)钢筋数量
                int cDRebarNum = 4 + rowS3Num + rowS1Num;

                //生成竖向钢筋列表，之后统计出配筋表字符串
                ToRebarNum = rowL1Num * 2 + rowS1Num + rowL2Num * 2 + (rowL3Num * 2 + rowS2Num) + (rowL4Num * 2 + rowS3Num) + cURebarNum + cDRebarNum;
                // ToRebarNum adds the H1 arm with rowS1Num, the rowL2Num bars, the B1 and B3 arms
                // with their short sides, and both corner counts. cDRebarNum also contains
                // rowS1Num, so that count appears in the total both on its own and inside
                // cDRebarNum.
                int countNum = 0;
                // The first corner group, gated on VerDia_MC, starts with cURebarNum bars.
                if (VerDia_MC != 0)
                {
                    CSimVerReinInfo verInfo_C = new CSimVerReinInfo(cURebarNum, VerDia_MC);
                    countNum += cURebarNum;
                    // VerRow_MCL is checked against rowL1Num and adds rowS1Num once reached.
                    // VerRow_MCR adds two bars per row with no check. VerRow_MCU is checked
                    // against rowL3Num and adds rowS2Num once reached.
                    if (VerRow_MCL > 0)
                    {
                        if (VerRow_MCL < rowL1Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_MCL;
                            countNum += 2 * VerRow_MCL;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_MCL + rowS1Num;
                            countNum += 2 * VerRow_MCL + rowS1Num;
                        }
                    }
                    if (VerRow_MCR > 0)
                    {
                        verInfo_C.VerNum += 2 * VerRow_MCR;
                        countNum += 2 * VerRow_MCR;
                    }
                    if (VerRow_MCU > 0)
                    {
                        if (VerRow_MCU < rowL3Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_MCU;
                            countNum += 2 * VerRow_MCU;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_MCU + rowS2Num;
                            countNum += 2 * VerRow_MCU + rowS2Num;
                        }
                    }
                    VerReinList.Add(verInfo_C);
                }
                if (VerRow_L > 0)//端部，L指数字的1
                {
                    CSimVerReinInfo verInfo_L = new CSimVerReinInfo(VerRow_L * 2 + rowS1Num, VerDia_L);
                    countNum += VerRow_L * 2 + rowS1Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_L.VerDia)
                        {
                            item.VerNum += verInfo_L.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_L);
                    }
                }
                if (VerRow_MU > 0)//腹部
                {
                    // This group reads VerRow_MU and VerDia_MU and takes the B1 arm's short side
                    // rowS2Num. The local name verInfo_L is reused but holds a new entry.
                    CSimVerReinInfo verInfo_L = new CSimVerReinInfo(VerRow_MU * 2 + rowS2Num, VerDia_MU);
                    countNum += VerRow_MU * 2 + rowS2Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_L.VerDia)
                        {
                            item.VerNum += verInfo_L.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_L);
                    }
                }
                // The second corner group is gated on VerDia_RC and starts with cDRebarNum. It
                // adds two bars per VerRow_RCL row without a check and compares VerRow_RCD to
                // rowL4Num, adding rowS3Num once reached. It is merged by diameter because the
                // first corner entry may share its diameter.
                if (VerDia_RC != 0)
                {
                    CSimVerReinInfo verInfo_C = new CSimVerReinInfo(cDRebarNum, VerDia_RC);
                    countNum += cDRebarNum;
                    if (VerRow_RCL > 0)
                    {
                        verInfo_C.VerNum += 2 * VerRow_RCL;
                        countNum += 2 * VerRow_RCL;
                    }
                    if (VerRow_RCD > 0)
                    {
                        if (VerRow_RCD < rowL4Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_RCD;
                            countNum += 2 * VerRow_RCD;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_RCD + rowS3Num;
                            countNum += 2 * VerRow_RCD + rowS3Num;
                        }
                    }
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_C.VerDia)
                        {
                            item.VerNum += verInfo_C.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_C);
                    }
                }
                if (VerRow_RD > 0)//腹部
                {
                    // The VerRow_RD group takes rowS3Num, the H4 short side.
                    CSimVerReinInfo verInfo_R = new CSimVerReinInfo(VerRow_RD * 2 + rowS3Num, VerDia_RD);
                    countNum += VerRow_RD * 2 + rowS3Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_R.VerDia)
                        {
                            item.VerNum += verInfo_R.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_R);
                    }
                }
                if (ToRebarNum - countNum > 0)//中间分布
                {
                    // Bars not claimed by the two corner groups or the three row groups are
                    // assigned VerDia.
                    CSimVerReinInfo verInfo_U = new CSimVerReinInfo(ToRebarNum - countNum, VerDia);
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_U.VerDia)
                        {
                            item.VerNum += verInfo_U.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_U);
                    }
                }
            }
            else if (wallMemberType.TypeName == "F字形_平面" || wallMemberType.TypeName == "F字形_平面(镜像)")
            {
                // Same counting as the 类F字形 branch, except that the H1 arm's short side comes from
                // B1 and the first B arm is B2. The corner and web groups read VerRow_MCD and
                // VerRow_MD/VerDia_MD where that branch reads the MCU and MU fields.
                int rowL1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (double)Dist_HL)));
                int rowL2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H3 + 2 * EdgeDist) / (double)Dist_HL))) - 1;
                int rowS1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B1 - 2 * EdgeDist) / (double)Dist_HS))) - 1;
                int rowL3Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B2 / (double)Dist_B1L)));
                int rowS2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H2 - 2 * EdgeDist) / (double)Dist_B1S))) - 1;
                int rowL4Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (double)Dist_B2L)));
                int rowS3Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H4 - 2 * EdgeDist) / (double)Dist_B2S))) - 1;
                //第一列(竖边)钢筋数量
                int cURebarNum = 4 + rowS2Num;
                //第二列(横边)钢筋数量
                int cDRebarNum = 4 + rowS3Num + rowS1Num;

                //生成竖向钢筋列表，之后统计出配筋表字符串
                ToRebarNum = rowL1Num * 2 + rowS1Num + rowL2Num * 2 + (rowL3Num * 2 + rowS2Num) + (rowL4Num * 2 + rowS3Num) + cURebarNum + cDRebarNum;
                int countNum = 0;
                // The first corner group again starts with cURebarNum and is skipped when
                // VerDia_MC is zero.
                if (VerDia_MC != 0)
                {
                    CSimVerReinInfo verInfo_C = new CSimVerReinInfo(cURebarNum, VerDia_MC);
                    countNum += cURebarNum;
                    if (VerRow_MCL > 0)
                    {
                        if (VerRow_MCL < rowL1Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_MCL;
                            countNum += 2 * VerRow_MCL;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_MCL + rowS1Num;
                            countNum += 2 * VerRow_MCL + rowS1Num;
                        }
                    }
                    if (VerRow_MCR > 0)
                    {
                        verInfo_C.VerNum += 2 * VerRow_MCR;
                        countNum += 2 * VerRow_MCR;
                    }
                    // VerRow_MCD plays the role that VerRow_MCU plays in the 类F字形 branch: it is
                    // compared to rowL3Num and adds rowS2Num once reached.
                    if (VerRow_MCD > 0)
                    {
                        if (VerRow_MCD < rowL3Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_MCD;
                            countNum += 2 * VerRow_MCD;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_MCD + rowS2Num;
                            countNum += 2 * VerRow_MCD + rowS2Num;
                        }
                    }
                    VerReinList.Add(verInfo_C);
                }
                if (VerRow_L > 0)//端部，L指数字的1
                {
                    CSimVerReinInfo verInfo_L = new CSimVerReinInfo(VerRow_L * 2 + rowS1Num, VerDia_L);
                    countNum += VerRow_L * 2 + rowS1Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_L.VerDia)
                        {
                            item.VerNum += verInfo_L.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_L);
                    }
                }
                if (VerRow_MD > 0)//端部
                {
                    // This group takes VerRow_MD rows at VerDia_MD plus the H2 short side
                    // rowS2Num.
                    CSimVerReinInfo verInfo_L = new CSimVerReinInfo(VerRow_MD * 2 + rowS2Num, VerDia_MD);
                    countNum += VerRow_MD * 2 + rowS2Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_L.VerDia)
                        {
                            item.VerNum += verInfo_L.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_L);
                    }
                }
                // The second corner group is built and merged by diameter exactly as in the 类F字形
                // branch.
                if (VerDia_RC != 0)
                {
                    CSimVerReinInfo verInfo_C = new CSimVerReinInfo(cDRebarNum, VerDia_RC);
                    countNum += cDRebarNum;
                    if (VerRow_RCL > 0)
                    {
                        verInfo_C.VerNum += 2 * VerRow_RCL;
                        countNum += 2 * VerRow_RCL;
                    }
                    if (VerRow_RCD > 0)
                    {
                        if (VerRow_RCD < rowL4Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_RCD;
                            countNum += 2 * VerRow_RCD;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_RCD + rowS3Num;
                            countNum += 2 * VerRow_RCD + rowS3Num;
                        }
                    }
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_C.VerDia)
                        {
                            item.VerNum += verInfo_C.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_C);
                    }
                }
                if (VerRow_RD > 0)//腹部
                {
                    // VerRow_RD pairs with rowS3Num, the H4 short side.
                    CSimVerReinInfo verInfo_R = new CSimVerReinInfo(VerRow_RD * 2 + rowS3Num, VerDia_RD);
                    countNum += VerRow_RD * 2 + rowS3Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_R.VerDia)
                        {
                            item.VerNum += verInfo_R.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_R);
                    }
                }
                if (ToRebarNum - countNum > 0)//中间分布
                {
                    // Unclaimed bars go to VerDia.
                    CSimVerReinInfo verInfo_U = new CSimVerReinInfo(ToRebarNum - countNum, VerDia);
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_U.VerDia)
                        {
                            item.VerNum += verInfo_U.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_U);
                    }
                }
            }
            else if (wallMemberType.TypeName == "十字形_平面")
            {
                // Two H arms, H1 and H3, share rowS1Num from B2, and two B arms, B1 and B3 at
                // Dist_BL, share rowS2Num from H2.
                int rowL1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (double)Dist_HL)));
                int rowL2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H3 / (double)Dist_HL)));
                //减1表示不考虑角部
                int rowS1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B2 - 2 * EdgeDist) / (double)Dist_HS))) - 1;
                int rowL3Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / (double)Dist_BL)));
                int rowL4Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (double)Dist_BL)));
                //减1表示不考虑角部
                int rowS2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H2 - 2 * EdgeDist) / (double)Dist_BS))) - 1;
                // The corner count here is just the four corner bars. Every short-side count is
                // carried by the arms in the total, each appearing twice.
                int cRebarNum = 4;

                //生成竖向钢筋列表，之后统计出配筋表字符串
                ToRebarNum = rowL1Num * 2 + rowS1Num + (rowL2Num * 2 + rowS1Num) + (rowL3Num * 2 + rowS2Num) + (rowL4Num * 2 + rowS2Num) + cRebarNum;
                int countNum = 0;
                // Each of the four corner-row counts is compared to its own arm's long count. CL
                // against rowL1Num and CR against rowL2Num both add rowS1Num once reached; CD
                // against rowL4Num and CU against rowL3Num both add rowS2Num.
                if (VerDia_C != 0)
                {
                    CSimVerReinInfo verInfo_C = new CSimVerReinInfo(cRebarNum, VerDia_C);
                    countNum += cRebarNum;
                    if (VerRow_CL > 0)
                    {
                        if (VerRow_CL < rowL1Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_CL;
                            countNum += 2 * VerRow_CL;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_CL + rowS1Num;
                            countNum += 2 * VerRow_CL + rowS1Num;
                        }
                    }
                    if (VerRow_CR > 0)
                    {
                        if (VerRow_CR < rowL2Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_CR;
                            countNum += 2 * VerRow_CR;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_CR + rowS1Num;
                            countNum += 2 * VerRow_CR + rowS1Num;
                        }
                    }
                    if (VerRow_CD > 0)
                    {
                        if (VerRow_CD < rowL4Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_CD;
                            countNum += 2 * VerRow_CD;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_CD + rowS2Num;
                            countNum += 2 * VerRow_CD + rowS2Num;
                        }
                    }
                    if (VerRow_CU > 0)
                    {
                        if (VerRow_CU < rowL3Num)
                        {
                            verInfo_C.VerNum += 2 * VerRow_CU;
                            countNum += 2 * VerRow_CU;
                        }
                        else
                        {
                            verInfo_C.VerNum += 2 * VerRow_CU + rowS2Num;
                            countNum += 2 * VerRow_CU + rowS2Num;
                        }
                    }
                    VerReinList.Add(verInfo_C);
                }
                if (VerRow_L > 0)//端部
                {
                    // The L and R end groups use rowS1Num, the short side shared by the two H
                    // arms.
                    CSimVerReinInfo verInfo_L = new CSimVerReinInfo(VerRow_L * 2 + rowS1Num, VerDia_L);
                    countNum += VerRow_L * 2 + rowS1Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_L.VerDia)
                        {
                            item.VerNum += verInfo_L.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_L);
                    }
                }
                if (VerRow_R > 0)//端部
                {
                    CSimVerReinInfo verInfo_R = new CSimVerReinInfo(VerRow_R * 2 + rowS1Num, VerDia_R);
                    countNum += VerRow_R * 2 + rowS1Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_R.VerDia)
                        {
                            item.VerNum += verInfo_R.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_R);
                    }
                }
                // The B-direction end groups add rowS2Num, matching the total above for those
                // arms.
                if (VerRow_D > 0)//端部
                {
                    CSimVerReinInfo verInfo_D = new CSimVerReinInfo(VerRow_D * 2 + rowS2Num, VerDia_D);
                    countNum += VerRow_D * 2 + rowS2Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_D.VerDia)
                        {
                            item.VerNum += verInfo_D.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_D);
                    }
                }
                if (VerRow_U > 0)//端部
                {
                    // VerRow_U uses the field VerDia_U, which is separate from the base VerDia
                    // used for the remainder below.
                    CSimVerReinInfo verInfo_U = new CSimVerReinInfo(VerRow_U * 2 + rowS2Num, VerDia_U);
                    countNum += VerRow_U * 2 + rowS2Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_U.VerDia)
                        {
                            item.VerNum += verInfo_U.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_U);
                    }
                }
                if (ToRebarNum - countNum > 0)//中间分布
                {
                    // Whatever the corner group and the four end groups leave over is assigned
                    // VerDia.
                    CSimVerReinInfo verInfo_U = new CSimVerReinInfo(ToRebarNum - countNum, VerDia);
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_U.VerDia)
                        {
                            item.VerNum += verInfo_U.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_U);
                    }
                }
            }
            else if (wallMemberType.TypeName == "T字形+端柱_平面")
            {
                // This branch counts two H arms, H1 and H5, which share rowS1Num from B2, and a B4
                // arm at Dist_BL with rowS2Num from H3. The bars derived from B1, B3, H2 and H4
                // with the ZU spacings are gathered into cSideRebarNum instead of a corner count.
                int rowL1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (double)Dist_HL)));
                int rowL1Num2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H5 / (double)Dist_HL)));
                //减1表示不考虑角部
                int rowS1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B2 - 2 * EdgeDist) / (double)Dist_HS))) - 1;
                // rowL2Num2_U is the B4 arm's long count, used only in the total.
                int rowL2Num2_U = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B4 / (double)Dist_BL)));
                // rowL_U is B4 divided by the B4 bar count in integer division. It stays 0 when B4
                // is 10 or less, and that 0 passes the rowL_U <= 20 test below.
                int rowL_U = 0;
                if (wallMemberType.B4 > 10)
                {
                    rowL_U = wallMemberType.B4 / Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B4 / (double)Dist_BL)));
                }
                //减1表示不考虑角部
                int rowS2Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H3 - 2 * EdgeDist) / (double)Dist_BS))) - 1;
                // rowL_ZB1 is H1 divided by rowL1Num in integer division, for example 450 / 3 =
                // 150 with Dist_HL = 200. H1 = 0 makes the divisor 0, and the integer division
                // then throws DivideByZeroException.
                int rowL_ZB1 = wallMemberType.H1 / Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H1 / (double)Dist_HL)));
                // rowS_ZB1 and rowS_ZB2 are rowS1Num and rowS2Num without the subtraction, so each
                // rowS_ZB - 1 below equals the matching rowS count.
                int rowS_ZB1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B2 - 2 * EdgeDist) / (double)Dist_HS)));
                int rowS_ZB2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.H3 - 2 * EdgeDist) / (double)Dist_BS)));
                // rowL_ZB3 applies the same integer division to H5 and its bar count.
                int rowL_ZB3 = wallMemberType.H5 / Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H5 / (double)Dist_HL)));

                int cSideRebarNum = 0;

                // For each ZU dimension, the border count is ceil(dimension / spacing), and the
                // companion value is the dimension divided by that count in integer division. B1 =
                // 500 with Dist_B_ZU = 200 gives 3 and 166.
                int rowZU_border = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B1 / (double)Dist_B_ZU)));
                int rowZU_rowD = wallMemberType.B1 / rowZU_border;
                int row2_ZU_border = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.B3 / (double)Dist_B_ZU)));
                int row2_ZU_rowD = wallMemberType.B3 / row2_ZU_border;

                // H2 and H4 use Dist_H_ZU in the same way.
                int rowZU_columnD = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H2 / (double)Dist_H_ZU)));
                int rowZU_columnL = wallMemberType.H2 / rowZU_columnD;
                int row2_ZU_columnD = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H4 / (double)Dist_H_ZU)));
                int row2_ZU_columnL = wallMemberType.H4 / row2_ZU_columnD;

                //生成竖向钢筋列表，之后统计出配筋表字符串
                cSideRebarNum += (rowZU_border - 1) * 2;
                // Each ZU dimension contributes (count - 1) * 2 bars. In the example above, B1
                // gives (3 - 1) * 2 = 4.
                cSideRebarNum += (row2_ZU_border - 1) * 2;
                cSideRebarNum += (rowZU_columnD - 1) * 2;
                cSideRebarNum += (row2_ZU_columnD - 1) * 2;

                // Adds rowS_ZB2 - 1, which equals rowS2Num, plus a fixed 12.
                cSideRebarNum += rowS_ZB2 - 1 + 12;
                // Each short-side count is added once more only when the matching quotient is 20
                // or less: rowS1Num for H1 and H5, rowS2Num for B4. In the 450 / 3 = 150 example,
                // the H1 test fails and nothing is added.
                if (rowL_ZB1 <= 20)
                {
                    cSideRebarNum += (rowS_ZB1 - 1);
                }
                if (rowL_U <= 20)
                {
                    cSideRebarNum += (rowS_ZB2 - 1);
                }
                if (rowL_ZB3 <= 20)
                {
                    cSideRebarNum += (rowS_ZB1 - 1);
                }

                // Each ZU quotient below 20 takes two bars off cSideRebarNum. The test is strict
                // here, while the tests above use <= 20.
                if (rowZU_rowD < 20)
                {
                    cSideRebarNum += -2;
                }
                if (row2_ZU_rowD < 20)
                {
                    cSideRebarNum += -2;
                }
                if (rowZU_columnL < 20)
                {
                    cSideRebarNum += -2;
                }
                if (row2_ZU_columnL < 20)
                {
                    cSideRebarNum += -2;
                }

                // ToRebarNum adds the H1 and H5 arms with rowS1Num each, the B4 arm with rowS2Num,
                // and cSideRebarNum; this branch has no separate corner count.
                ToRebarNum = rowL1Num * 2
                    + rowS1Num
                    + (rowL1Num2 * 2 + rowS1Num)
                    + (rowL2Num2_U * 2 + rowS2Num)
                    + cSideRebarNum;

                int countNum = 0;
                // When VerDia_ZU is nonzero, all cSideRebarNum bars form one group, added without
                // a diameter search because it comes first after the Clear. When VerDia_ZU is
                // zero, those bars fall into the remainder.
                if (VerDia_ZU != 0)
                {
                    CSimVerReinInfo verInfo_C = new CSimVerReinInfo(cSideRebarNum, VerDia_ZU);
                    countNum += cSideRebarNum;

                    VerReinList.Add(verInfo_C);
                }
                if (VerRow_L > 0)//端部，L指数字的1
                {
                    // The L and R groups both take rowS1Num, the short side shared by the H1 and
                    // H5 arms.
                    CSimVerReinInfo verInfo_L = new CSimVerReinInfo(VerRow_L * 2 + rowS1Num, VerDia_L);
                    countNum += VerRow_L * 2 + rowS1Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_L.VerDia)
                        {
                            item.VerNum += verInfo_L.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_L);
                    }
                }
                if (VerRow_R > 0)//端部
                {
                    CSimVerReinInfo verInfo_R = new CSimVerReinInfo(VerRow_R * 2 + rowS1Num, VerDia_R);
                    countNum += VerRow_R * 2 + rowS1Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_R.VerDia)
                        {
                            item.VerNum += verInfo_R.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_R);
                    }
                }
                // The web end group D takes the web's short-side bars rowS2Num.
                if (VerRow_D > 0)//端部
                {
                    CSimVerReinInfo verInfo_D = new CSimVerReinInfo(VerRow_D * 2 + rowS2Num, VerDia_D);
                    countNum += VerRow_D * 2 + rowS2Num;
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_D.VerDia)
                        {
                            item.VerNum += verInfo_D.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_D);
                    }
                }
                if (ToRebarNum - countNum > 0)//中间分布
                {
                    // Bars not taken by the ZU, L, R or D groups are assigned VerDia.
                    CSimVerReinInfo verInfo_U = new CSimVerReinInfo(ToRebarNum - countNum, VerDia);
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_U.VerDia)
                        {
                            item.VerNum += verInfo_U.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_U);
                    }
                }
            }
            else if (wallMemberType.TypeName == "一字形_平面")
            {
                // Only this branch adds 1 to the long count: H = 1000 with Dist_HL = 200 gives 5 +
                // 1 = 6.
                int rowL1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(wallMemberType.H / (double)Dist_HL))) + 1;
                //减1表示不考虑角部
                int rowS1Num = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((wallMemberType.B - 2 * EdgeDist) / (double)Dist_HS))) - 1;
                // Both long rows and both short sides are counted. B = 200, EdgeDist = 25 and
                // Dist_HS = 200 give rowS1Num = ceil(0.75) - 1 = 0, so ToRebarNum = 6 * 2 + 0 =
                // 12.
                ToRebarNum = rowL1Num * 2 + rowS1Num * 2;
                int countNum = 0;
                // Only one end group exists here, read from VerRow_R. With VerRow_R = 2 it claims
                // 4 bars, and the remaining 8 go to VerDia.
                if (VerRow_R > 0)//端部
                {
                    CSimVerReinInfo verInfo_R = new CSimVerReinInfo(VerRow_R * 2 + rowS1Num, VerDia_R);
                    countNum += VerRow_R * 2 + rowS1Num;
                    // The list is empty at this point, so the end group is added directly.
                    VerReinList.Add(verInfo_R);
                }
                // When VerRow_R is 0, all ToRebarNum bars land in this single VerDia entry.
                if (ToRebarNum - countNum > 0)//中间分布
                {
                    CSimVerReinInfo verInfo_U = new CSimVerReinInfo(ToRebarNum - countNum, VerDia);
                    bool isAdd = false;
                    foreach (var item in VerReinList)
                    {
                        if (item.VerDia == verInfo_U.VerDia)
                        {
                            item.VerNum += verInfo_U.VerNum;
                            isAdd = true;
                            break;
                        }
                    }
                    if (isAdd == false)
                    {
                        VerReinList.Add(verInfo_U);
                    }
                }
            }
            // Sorting by ascending diameter fixes the order of the terms in the string; each
            // diameter appears once, so no two entries tie.
            VerReinList.Sort((a, b) => a.VerDia.CompareTo(b.VerDia));
            // VerReinStr starts from null. C# concatenation treats null as empty, so the first
            // term stands alone, and an empty list leaves VerReinStr null.
            VerReinStr = null;
            for (int i = 0; i < VerReinList.Count; i++)
            {
                // A '+' goes between terms but not before the first.
                if (i != 0)
                {
                    VerReinStr += "+";
                }
                // Each term is the count, then VerGradeStr, then the diameter. Entries with 8 bars
                // at 12 and 4 bars at 16 give 8, VerGradeStr, 12, '+', 4, VerGradeStr, 16.
                VerReinStr += VerReinList[i].VerNum.ToString() + VerGradeStr + VerReinList[i].VerDia.ToString();
            }
        }

    }
}
