/*
 * Works out two sets of reinforcement figures for a wall member and stores them in fields of the
 * partial class instead of returning them. GetMemVolStirRatio picks a coefficient lambda_v from
 * MemNfw, totalInfo.Intensity and Uc, looks up f_cv from MemRcw, and divides their product by
 * MemFyv to set MemV. GetMemStirLen matches the section's plan-shape name and sums stirrup and tie
 * lengths from its limb dimensions, StirrEdge and the Dist_* spacings into Len1 to Len6. The two
 * methods share no state with each other, so they can be called in either order.
 */
using System;
using Autodesk.Revit.DB;
namespace MyProjectInfo
{
    public partial class CSimMemRein
    {
        // 获取构件的体积配箍率
        public void GetMemVolStirRatio(CSimTotalInfo_Rev totalInfo)
        {
            // These four calls run before any of MemNfw, MemRcw, Uc or MemFyv is read. The rest of
            // the method works from whatever values those fields hold once the calls return.
            GetMemNfw();
            GetMemRcw();
            GetMemUc();
            GetMemFyvw();
            // This stays 0 when no branch below matches. Under IfUc that happens when MemNfw is 1
            // and Intensity is none of 6, 7, 7.5, 8, 8.5 or 9 (for example 6.5), or when MemNfw is
            // not 0 to 3. MemV then comes out as 0 or NaN.
            double lambda_v = 0; // p190
            // With IfUc set, the coefficient depends on both the grade in MemNfw and the Uc bound
            // for that grade. Without it, only MemNfw == 0 changes the fixed value.
            if (IfUc)
            {
                // Intensity is matched with exact double equality, so 8.5 must be stored exactly.
                // A computed value such as 8.4999 falls through to the next test.
                if (MemNfw == 1 && (totalInfo.Intensity == 9 || totalInfo.Intensity == 8.5)) // 一级抗震等级
                {
                    // The bound is inclusive: Uc = 0.2 gives 0.12, and Uc = 0.21 gives 0.20.
                    if (Uc <= 0.2)
                    {
                        lambda_v = 0.12;
                    }
                    else
                    {
                        lambda_v = 0.20;
                    }
                }
                else if (MemNfw == 1 && (totalInfo.Intensity == 6 || totalInfo.Intensity == 7 || totalInfo.Intensity == 7.5 || totalInfo.Intensity == 8))
                {
                    // Here MemNfw is still 1, but the lower intensities allow a looser bound: Uc =
                    // 0.25 gives 0.12 here but 0.20 in the branch above.
                    if (Uc <= 0.3)
                    {
                        lambda_v = 0.12;
                    }
                    else
                    {
                        lambda_v = 0.20;
                    }
                }
                else if (MemNfw == 2 || MemNfw == 3)
                {
                    // Grades 2 and 3 share one bound and ignore Intensity entirely. Uc = 0.4 gives
                    // 0.12.
                    if (Uc <= 0.4)
                    {
                        lambda_v = 0.12;
                    }
                    else
                    {
                        lambda_v = 0.20;
                    }
                }
                else if (MemNfw == 0)   // 设防烈度6度,且房屋高度不大于40米时
                {
                    // For grade 0 the value is fixed and Uc is not consulted.
                    lambda_v = 0.24;
                }
            }
            else
            {
                // Without IfUc, Uc is never read. Every MemNfw except 0 gets 0.20.
                lambda_v = 0.20;
                if (MemNfw == 0)  // 框架--非抗震设计时, 最小体积配箍需要根据楼层结构类型确定相应抗震等级
                {
                    lambda_v = 0.24;
                }
            }
            // f_cv is found by exact match on MemRcw in steps of 5 from 40 to 80. Anything above
            // 80 takes the 80 value.
            double f_cv = 0;
            if (MemRcw > 80)
            {
                f_cv = 35.9;
            }
            else if (MemRcw == 80)
            {
                f_cv = 35.9;
            }
            else if (MemRcw == 75)
            {
                f_cv = 33.8;
            }
            else if (MemRcw == 70)
            {
                f_cv = 31.8;
            }
            else if (MemRcw == 65)
            {
                f_cv = 29.7;
            }
            else if (MemRcw == 60)
            {
                f_cv = 27.5;
            }
            else if (MemRcw == 55)
            {
                f_cv = 25.3;
            }
            else if (MemRcw == 50)
            {
                f_cv = 23.1;
            }
            else if (MemRcw == 45)
            {
                f_cv = 21.1;
            }
            else if (MemRcw == 40)
            {
                f_cv = 19.1;
            }
            else
            {
                // Every MemRcw that is below 40 or not an exact listed step ends here. For example
                // 42 or 77 both give 16.7, not a neighbouring table value.
                f_cv = 16.7;
            }
            // Floating-point division: with lambda_v 0.20, MemRcw 40 (f_cv 19.1) and MemFyv 360,
            // MemV = 3.82 / 360 ≈ 0.0106. A MemFyv of 0 gives infinity, or NaN when lambda_v is 0,
            // rather than an exception.
            MemV = lambda_v * f_cv / (double)MemFyv;
        }
        // 获取构件箍筋截面参数
        public void GetMemStirLen(CSimWallMemberType_Rev wallMemberType, WALL001001 wall_001001)
        {
            // Shapes are chosen by exact string match on TypeName. A name matching no branch
            // leaves every Len field unchanged. Len1 and Len4 are assigned, while Len2, Len3, Len5
            // and Len6 are added to with +=, so the latter carry totals over between calls on the
            // same object.
            if (wallMemberType.TypeName=="L字形_平面")
            {
                //----------外层箍筋长度累计----------           
                Len1 = (wallMemberType.H1 + wallMemberType.H2 - 2 * StirrEdge) * 2
                     + (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * 2
                     + wallMemberType.H1 + wallMemberType.B1 - 4 * StirrEdge;//初始化,默认都存在
                // The Len1 just set is two closed loops plus one cross leg. With H1 = B1 = 200, H2
                // = B2 = 400 and StirrEdge 20: 560 × 2 + 560 × 2 + (400 − 80) = 2560. Only a flag
                // equal to 0 adds to Len2; any other value, including 1 or 2, skips it.
                if (wallMemberType.ifLink_R == 0) //右侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.H1 + wallMemberType.H2 - 2 * StirrEdge) * 2
                          + wallMemberType.B1 - 2 * StirrEdge;
                }
                if (wallMemberType.ifLink_D == 0)  //下侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * 2
                          + wallMemberType.H1 - 2 * StirrEdge;
                }
                //----------内甲层箍筋长度累计----------  
                int colNum_HL, rowNum_HS, Num_HL, Num_HS;
                // The count is ceil(length / spacing) − 1, the number of interior legs between the
                // ends. H2 = 600 with Dist_HL = 200 gives 3 − 1 = 2, and H2 = 650 gives 4 − 1 = 3.
                // A zero spacing produces infinity, which Convert.ToDecimal rejects with an
                // OverflowException. A zero length gives −1.
                colNum_HL = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H2 / Dist_HL))) - 1;
                rowNum_HS = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B1 / Dist_HS))) - 1;
                Num_HL = colNum_HL;
                Num_HS = rowNum_HS;
                // Each crossing leg spans the other direction less StirrEdge at both ends. The
                // Num_HL legs each run B1 − 2·StirrEdge, and the Num_HS legs each run the full H1
                // + H2 − 2·StirrEdge.
                Len3 += (wallMemberType.B1 - 2 * StirrEdge) * Num_HL + (wallMemberType.H1 + wallMemberType.H2 - 2 * StirrEdge) * Num_HS;
                //----------内乙层箍筋长度累计----------
                int colNum_BL, rowNum_BS, Num_BL, Num_BS;
                // The second layer repeats the counting for the other limb, with B2 and H1 as the
                // spans and Dist_BL and Dist_BS as the spacings. It adds onto the same Len3.
                colNum_BL = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B2 / Dist_BL))) - 1;
                rowNum_BS = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H1 / Dist_BS))) - 1;
                Num_BL = colNum_BL;
                Num_BS = rowNum_BS;
                Len3 += (wallMemberType.H1 - 2 * StirrEdge) * Num_BL + (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * Num_BS;
                //----------内层拉筋长度累计----------                                
                if (wallMemberType.ifLink_R == 1) // 右侧肢拉结筋
                {
                    // Len4 is Len3 as summed so far, including earlier calls, plus one tie. When
                    // both flags are 1, the lower test overwrites this and Len4 ends with H1 −
                    // 2·StirrEdge.
                    Len4 = Len3 + (wallMemberType.B1 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_D == 1) // 下侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.H1 - 2 * StirrEdge);
                }
                //----------拉筋区箍筋总长度累计----------  
                if (wallMemberType.ifLink_R == 1)
                {
                    // A closed loop length is multiplied by the row count plus one, the number of
                    // rows including both ends. H1 + H2 = 600, StirrEdge 20 and rowNum_HS = 2 add
                    // 560 × 3 = 1680.
                    Len5 += (wallMemberType.H1 + wallMemberType.H2 - 2 * StirrEdge) * (rowNum_HS + 1);
                }
                if (wallMemberType.ifLink_D == 1)
                {
                    Len5 += (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * (rowNum_BS + 1);
                }
            }
            else if (wallMemberType.TypeName=="T字形_平面")
            {
                //----------外层箍筋长度累计----------           
                Len1 = (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * 2
                     + (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * 2
                     + wallMemberType.H2 + 2 * wallMemberType.B1 - 6 * StirrEdge;//初始化,默认都存在
                // Both side flags must be 0 for the side segment to go into Len2. If only one side
                // lacks stirrups, nothing is added for either side.
                if (wallMemberType.ifLink_L == 0 && wallMemberType.ifLink_R == 0) //左右侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * 2
                          + (wallMemberType.B1 - 2 * StirrEdge) * 2;
                }
                if (wallMemberType.ifLink_D == 0)  //下侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * 2
                          + wallMemberType.H2 - 2 * StirrEdge;
                }
                //----------内甲层箍筋长度累计----------  
                int colNum_HL1, colNum_HL3, rowNum_HS1, Num_HL1, Num_HL3, Num_HS1;
                // The two outer limbs H1 and H3 are counted separately with the same Dist_HL, and
                // their legs both span B1. That is why they are summed before multiplying in the
                // Len3 line.
                colNum_HL1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H1 / Dist_HL))) - 1;
                colNum_HL3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H3 / Dist_HL))) - 1;
                rowNum_HS1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B1 / Dist_HS))) - 1;
                Num_HL1 = colNum_HL1;
                Num_HL3 = colNum_HL3;
                Num_HS1 = rowNum_HS1;
                // The long direction spans all three H parts, so each of the Num_HS1 legs crosses
                // the whole flange.
                Len3 += (wallMemberType.B1 - 2 * StirrEdge) * (Num_HL1 + Num_HL3) + (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * Num_HS1;
                //----------内乙层箍筋长度累计----------
                int colNum_BL2, rowNum_BS2, Num_BL2, Num_BS2;
                colNum_BL2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B2 / Dist_BL))) - 1;
                rowNum_BS2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H2 / Dist_BS))) - 1;
                Num_BL2 = colNum_BL2;
                Num_BS2 = rowNum_BS2;
                Len3 += (wallMemberType.H2 - 2 * StirrEdge) * Num_BL2 + (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * Num_BS2;
                //----------内层拉筋长度累计----------                                
                if (wallMemberType.ifLink_L == 1) // 左侧肢拉结筋
                {
                    // The left and right ties add the same B1 − 2·StirrEdge, so either flag gives
                    // the same Len4. The downward flag, checked last, replaces it with the H2
                    // value.
                    Len4 = Len3 + (wallMemberType.B1 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_R == 1) // 右侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.B1 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_D == 1) // 下侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.H2 - 2 * StirrEdge);
                }
                //----------拉筋区箍筋总长度累计----------  
                if (wallMemberType.ifLink_L == 1 || wallMemberType.ifLink_R == 1)
                {
                    // Unlike the Len2 test, a single side flag of 1 is enough to add the flange
                    // loops here. The rows come from rowNum_HS1.
                    Len5 += (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * (rowNum_HS1 + 1);
                }
                if (wallMemberType.ifLink_D == 1)
                {
                    Len5 += (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * (rowNum_BS2 + 1);
                }
            }
            else if (wallMemberType.TypeName=="Z字形_平面" || wallMemberType.TypeName== "Z字形_平面(镜像)")
            {
                //----------外层箍筋长度累计----------           
                Len1 = (wallMemberType.H1 + wallMemberType.H2 - 2 * StirrEdge) * 2
                     + (wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * 2
                     + (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * 2
                     + wallMemberType.B1 + wallMemberType.B2 - 4 * StirrEdge;//初始化,默认都存在
                // The Z shape has no downward limb; only the left and right flags drive Len2, Len4
                // and Len5. The mirrored name takes the same formulas, so geometry is read from
                // the H and B values alone.
                if (wallMemberType.ifLink_L == 0) //左侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.H1 + wallMemberType.H2 - 2 * StirrEdge) * 2
                          + wallMemberType.B3 - 2 * StirrEdge;
                }
                if (wallMemberType.ifLink_R == 0)  //右侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * 2
                          + wallMemberType.B1 - 2 * StirrEdge;
                }
                //----------内甲层箍筋长度累计----------  
                int colNum_H1L, rowNum_H1S, Num_H1L, Num_H1S;
                // Each end limb of the Z has its own spacing pair: Dist_H1L and Dist_H1S for the
                // H1/B3 limb, and Dist_H2L and Dist_H2S for the H3/B1 limb. Neither uses Dist_HL.
                colNum_H1L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H1 / Dist_H1L))) - 1;
                rowNum_H1S = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B3 / Dist_H1S))) - 1;
                Num_H1L = colNum_H1L;
                Num_H1S = rowNum_H1S;
                Len3 += (wallMemberType.B3 - 2 * StirrEdge) * Num_H1L + (wallMemberType.H1 + wallMemberType.H2 - 2 * StirrEdge) * Num_H1S;
                //----------内乙层箍筋长度累计----------
                int colNum_H2L, rowNum_H2S, Num_H2L, Num_H2S;
                colNum_H2L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H3 / Dist_H2L))) - 1;
                rowNum_H2S = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B1 / Dist_H2S))) - 1;
                Num_H2L = colNum_H2L;
                Num_H2S = rowNum_H2S;
                Len3 += (wallMemberType.B1 - 2 * StirrEdge) * Num_H2L + (wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * Num_H2S;
                //----------内丙层箍筋长度累计---------- 
                int colNum_BL, rowNum_BS, Num_BL, Num_BS;
                // The middle web's leg count uses B2 widened by EdgeDist on both sides. With B2 =
                // 400, EdgeDist = 50 and Dist_BL = 200: ceil(500 / 200) − 1 = 2 legs, where B2
                // alone would give 1.
                colNum_BL = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.B2 + 2 * EdgeDist) / Dist_BL))) - 1;
                rowNum_BS = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H2 / Dist_BS))) - 1;
                Num_BL = colNum_BL;
                Num_BS = rowNum_BS;
                Len3 += (wallMemberType.H2 - 2 * StirrEdge) * Num_BL + (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * Num_BS;
                //----------内层拉筋长度累计----------                                
                if (wallMemberType.ifLink_L == 1) // 左侧肢拉结筋
                {
                    // With both flags 1, Len4 takes the right limb's B1 term because that test
                    // runs second.
                    Len4 = Len3 + (wallMemberType.B3 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_R == 1) // 右侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.B1 - 2 * StirrEdge);
                }
                //----------拉筋区箍筋总长度累计----------  
                if (wallMemberType.ifLink_L == 1)
                {
                    Len5 += (wallMemberType.H1 + wallMemberType.H2 - 2 * StirrEdge) * (rowNum_H1S + 1);
                }
                if (wallMemberType.ifLink_R == 1)
                {
                    Len5 += (wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * (rowNum_H2S + 1);
                }
            }
            else if (wallMemberType.TypeName == "类F字形_平面" || wallMemberType.TypeName == "类F字形_平面(镜像)")
            {
                //----------外层箍筋长度累计----------           
                Len1 = (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * StirrEdge) * 2
                     + (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * 2
                     + (wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * 2
                     + wallMemberType.B2 + wallMemberType.H2 + wallMemberType.H4 - 6 * StirrEdge;//初始化,默认都存在
                // This shape has three independent flags: ifLink_L, ifLink_MU and ifLink_RD. Each
                // one zero adds its own loop-plus-leg segment to Len2, so up to three segments per
                // call.
                if (wallMemberType.ifLink_L == 0) //左侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * StirrEdge) * 2
                          + wallMemberType.B2 - 2 * StirrEdge;
                }
                if (wallMemberType.ifLink_MU == 0)  //中上侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * 2
                          + wallMemberType.H2 - 2 * StirrEdge;
                }
                if (wallMemberType.ifLink_RD == 0)  //右下侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * 2
                          + wallMemberType.H4 - 2 * StirrEdge;
                }
                //----------内甲层箍筋长度累计----------  
                int colNum_HL1, colNum_HL3, rowNum_HS, Num_HL1, Num_HL3, Num_HS;
                // B2 is the shared width here. Both flange counts use Dist_HL, and the row count
                // across B2 uses Dist_HS.
                colNum_HL1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H1 / Dist_HL))) - 1;
                colNum_HL3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H3 / Dist_HL))) - 1;
                rowNum_HS = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B2 / Dist_HS))) - 1;
                Num_HL1 = colNum_HL1;
                Num_HL3 = colNum_HL3;
                Num_HS = rowNum_HS;
                // Both flange leg groups span B2 − 2·StirrEdge, and the rows span all four H
                // parts. Four parts of 200 each with StirrEdge 20 make each row leg 760.
                Len3 += (wallMemberType.B2 - 2 * StirrEdge) * Num_HL1 + (wallMemberType.B2 - 2 * StirrEdge) * Num_HL3 + (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * StirrEdge) * Num_HS;
                //----------内乙层箍筋长度累计----------
                int colNum_B1L, rowNum_B1S, Num_B1L, Num_B1S;
                // The two side limbs use their own spacing pairs, Dist_B1L/B1S and Dist_B2L/B2S.
                // Changing Dist_BL or Dist_BS has no effect on this shape.
                colNum_B1L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B1 / Dist_B1L))) - 1;
                rowNum_B1S = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H2 / Dist_B1S))) - 1;
                Num_B1L = colNum_B1L;
                Num_B1S = rowNum_B1S;
                Len3 += (wallMemberType.H2 - 2 * StirrEdge) * Num_B1L + (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * Num_B1S;
                //----------内丙层箍筋长度累计---------- 
                int colNum_B2L, rowNum_B2S, Num_B2L, Num_B2S;
                colNum_B2L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B3 / Dist_B2L))) - 1;
                rowNum_B2S = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H4 / Dist_B2S))) - 1;
                Num_B2L = colNum_B2L;
                Num_B2S = rowNum_B2S;
                Len3 += (wallMemberType.H4 - 2 * StirrEdge) * Num_B2L + (wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * Num_B2S;
                //----------内层拉筋长度累计----------                                
                if (wallMemberType.ifLink_L == 1) // 左侧肢拉结筋
                {
                    // Three tests assign Len4 in turn, so the last flag equal to 1 decides it. The
                    // order is left, then middle-up, then right-down.
                    Len4 = Len3 + (wallMemberType.B2 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_MU == 1) // 中上肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.H2 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_RD == 1) // 右下肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.H4 - 2 * StirrEdge);
                }
                //----------拉筋区箍筋总长度累计----------  
                if (wallMemberType.ifLink_L == 1)
                {
                    // Each limb with a flag of 1 adds its loops times its own row count plus one.
                    // All three can add within one call.
                    Len5 += (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * StirrEdge) * (rowNum_HS + 1);
                }
                if (wallMemberType.ifLink_MU == 1)
                {
                    Len5 += (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * (rowNum_B1S + 1);
                }
                if (wallMemberType.ifLink_RD == 1)
                {
                    Len5 += (wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * (rowNum_B2S + 1);
                }
            }
            else if (wallMemberType.TypeName=="F字形_平面" || wallMemberType.TypeName== "F字形_平面(镜像)")
            {
                //----------外层箍筋长度累计----------           
                Len1 = (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * StirrEdge) * 2
                     + (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * 2
                     + (wallMemberType.B1 + wallMemberType.B3 - 2 * StirrEdge) * 2
                     + wallMemberType.B1 + wallMemberType.H2 + wallMemberType.H4 - 6 * StirrEdge;//初始化,默认都存在
                // The F shape follows the same structure but measures both side limbs from B1
                // rather than B2. Its middle flag is ifLink_MD instead of ifLink_MU.
                if (wallMemberType.ifLink_L == 0) //左侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * StirrEdge) * 2
                          + wallMemberType.B1 - 2 * StirrEdge;
                }
                if (wallMemberType.ifLink_MD == 0)  //中下侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * 2
                          + wallMemberType.H2 - 2 * StirrEdge;
                }
                if (wallMemberType.ifLink_RD == 0)  //右下侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.B1 + wallMemberType.B3 - 2 * StirrEdge) * 2
                          + wallMemberType.H4 - 2 * StirrEdge;
                }
                //----------内甲层箍筋长度累计----------  
                int colNum_HL1, colNum_HL3, rowNum_HS, Num_HL1, Num_HL3, Num_HS;
                colNum_HL1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H1 / Dist_HL))) - 1;
                colNum_HL3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H3 / Dist_HL))) - 1;
                rowNum_HS = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B1 / Dist_HS))) - 1;
                Num_HL1 = colNum_HL1;
                Num_HL3 = colNum_HL3;
                Num_HS = rowNum_HS;
                Len3 += (wallMemberType.B1 - 2 * StirrEdge) * Num_HL1 + (wallMemberType.B1 - 2 * StirrEdge) * Num_HL3 + (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * StirrEdge) * Num_HS;
                //----------内乙层箍筋长度累计----------
                int colNum_B1L, rowNum_B1S, Num_B1L, Num_B1S;
                // The middle limb's leg count divides B2 by Dist_B1L. The B1/B2 naming of the
                // spacing pairs refers to the limb, not to which B value is used.
                colNum_B1L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B2 / Dist_B1L))) - 1;
                rowNum_B1S = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H2 / Dist_B1S))) - 1;
                Num_B1L = colNum_B1L;
                Num_B1S = rowNum_B1S;
                Len3 += (wallMemberType.H2 - 2 * StirrEdge) * Num_B1L + (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * Num_B1S;
                //----------内丙层箍筋长度累计---------- 
                int colNum_B2L, rowNum_B2S, Num_B2L, Num_B2S;
                colNum_B2L = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B3 / Dist_B2L))) - 1;
                rowNum_B2S = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H4 / Dist_B2S))) - 1;
                Num_B2L = colNum_B2L;
                Num_B2S = rowNum_B2S;
                // The lower limb's rows run B1 + B3 here, where the F-like shape uses B2 + B3. The
                // shared dimension differs between the two variants.
                Len3 += (wallMemberType.H4 - 2 * StirrEdge) * Num_B2L + (wallMemberType.B1 + wallMemberType.B3 - 2 * StirrEdge) * Num_B2S;
                //----------内层拉筋长度累计----------                                
                if (wallMemberType.ifLink_L == 1) // 左侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.B1 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_MD == 1) // 中下侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.H2 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_RD == 1) // 右下侧肢拉结筋
                {
                    // As in the other shapes, the last flag equal to 1 sets Len4. With all three
                    // set, Len4 = Len3 + H4 − 2·StirrEdge.
                    Len4 = Len3 + (wallMemberType.H4 - 2 * StirrEdge);
                }
                //----------拉筋区箍筋总长度累计----------  
                if (wallMemberType.ifLink_L == 1)
                {
                    Len5 += (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * StirrEdge) * (rowNum_HS + 1);
                }
                if (wallMemberType.ifLink_MD == 1)
                {
                    Len5 += (wallMemberType.B1 + wallMemberType.B2 - 2 * StirrEdge) * (rowNum_B1S + 1);
                }
                if (wallMemberType.ifLink_RD == 1)
                {
                    Len5 += (wallMemberType.B1 + wallMemberType.B3 - 2 * StirrEdge) * (rowNum_B2S + 1);
                }
            }
            else if (wallMemberType.TypeName == "十字形_平面")
            {
                //----------外层箍筋长度累计----------           
                Len1 = (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * 2
                     + (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * 2
                     + wallMemberType.H2 * 2 + wallMemberType.B2 * 2 - 8 * StirrEdge;//初始化,默认都存在
                // The cross pairs opposite limbs. Len2 gets the horizontal segment only when left
                // and right are both 0, and the vertical one only when up and down are both 0.
                if (wallMemberType.ifLink_L == 0 && wallMemberType.ifLink_R == 0 ) //左右侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * 2
                          + (wallMemberType.B2 - 2 * StirrEdge) * 2;
                }
                if (wallMemberType.ifLink_U == 0 && wallMemberType.ifLink_D == 0 )  //上下侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * 2
                          + (wallMemberType.H2 - 2 * StirrEdge) * 2;
                }
                //----------内甲层箍筋长度累计----------  
                int colNum_HL1, colNum_HL2, rowNum_HS2, Num_HL1, Num_HL2, Num_HS2;
                // Both horizontal arms are counted with Dist_HL, and their legs span the central
                // B2. H1 = 600 and H3 = 400 at 200 spacing give 2 + 1 legs.
                colNum_HL1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H1 / Dist_HL))) - 1;
                colNum_HL2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H3 / Dist_HL))) - 1;
                rowNum_HS2 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B2 / Dist_HS))) - 1;
                Num_HL1 = colNum_HL1;
                Num_HL2 = colNum_HL2;
                Num_HS2 = rowNum_HS2;
                Len3 += (wallMemberType.B2 - 2 * StirrEdge) * Num_HL1 + (wallMemberType.B2 - 2 * StirrEdge) * Num_HL2 + (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * Num_HS2;
                //----------内乙层箍筋长度累计----------
                int colNum_BL1, colNum_BL3, rowNum_BS1, Num_BL1, Num_BL3, Num_BS1;
                // The vertical arms B1 and B3 are counted the same way with Dist_BL. Their legs
                // span H2, and the rows run across the full B1 + B2 + B3.
                colNum_BL1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B1 / Dist_BL))) - 1;
                colNum_BL3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B3 / Dist_BL))) - 1;
                rowNum_BS1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H2 / Dist_BS))) - 1;
                Num_BL1 = colNum_BL1;
                Num_BL3 = colNum_BL3;
                Num_BS1 = rowNum_BS1;
                Len3 += (wallMemberType.H2 - 2 * StirrEdge) * Num_BL1 + (wallMemberType.H2 - 2 * StirrEdge) * Num_BL3 + (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * Num_BS1;
                //----------内层拉筋长度累计----------                                
                if (wallMemberType.ifLink_L == 1) // 左侧肢拉结筋
                {
                    // Four assignments run in the order left, right, up, down; the last flag equal
                    // to 1 sets Len4. Left and right add the same B2 term, and up and down add the
                    // same H2 term.
                    Len4 = Len3 + (wallMemberType.B2 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_R == 1) // 右侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.B2 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_U == 1) // 上侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.H2 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_D == 1) // 下侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.H2 - 2 * StirrEdge);
                }
                //----------拉筋区箍筋总长度累计----------  
                if (wallMemberType.ifLink_L == 1 || wallMemberType.ifLink_R == 1)
                {
                    // One flag per axis is enough here. Each axis adds its loop at most once per
                    // call, even when both of its flags are 1.
                    Len5 += (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 - 2 * StirrEdge) * (rowNum_HS2 + 1);
                }
                if (wallMemberType.ifLink_U == 1 || wallMemberType.ifLink_D == 1)
                {
                    Len5 += (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * (rowNum_BS1 + 1);
                }
            }
            else if (wallMemberType.TypeName=="T字形+端柱_平面")
            {
                //----------外层箍筋长度累计----------           
                Len1 = (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 + wallMemberType.H5 - 2 * StirrEdge) * 2
                     + (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 + wallMemberType.B4 - 2 * StirrEdge) * 2
                     + wallMemberType.H3 + 2 * wallMemberType.B2 - 6 * StirrEdge;//初始化,默认都存在
                // This is the T outline with an end column: five H parts and four B parts make up
                // the outer loops. The left and right flags must both be 0 to add the side segment
                // to Len2.
                if (wallMemberType.ifLink_L == 0 && wallMemberType.ifLink_R == 0) //左右侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 + wallMemberType.H5 - 2 * StirrEdge) * 2
                          + (wallMemberType.B2 - 2 * StirrEdge) * 2;
                }
                if (wallMemberType.ifLink_D == 0)  //下侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 + wallMemberType.B4 - 2 * StirrEdge) * 2
                          + wallMemberType.H3 - 2 * StirrEdge;
                }
                //----------内甲层箍筋长度累计----------  
                int colNum_HL1, colNum_HL5, rowNum_HS, Num_HL1, Num_HL5, Num_HS;
                // The two end parts H1 and H5 are counted against Dist_HL, and their legs cross
                // B2. The rows across B2 span all five H parts.
                colNum_HL1 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H1 / Dist_HL))) - 1;
                colNum_HL5 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H5 / Dist_HL))) - 1;
                rowNum_HS = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B2 / Dist_HS))) - 1;
                Num_HL1 = colNum_HL1;
                Num_HL5 = colNum_HL5;
                Num_HS = rowNum_HS;
                Len3 += (wallMemberType.B2 - 2 * StirrEdge) * (Num_HL1 + Num_HL5) + (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 + wallMemberType.H5 - 2 * StirrEdge) * Num_HS;
                //----------内乙层箍筋长度累计----------
                int colNum_BL4, rowNum_BS3, Num_BL4, Num_BS3;
                // Only the B4 limb gets its own column count; B1 to B3 contribute only as the row
                // span. The rows come from H3 at Dist_BS.
                colNum_BL4 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B4 / Dist_BL))) - 1;
                rowNum_BS3 = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H3 / Dist_BS))) - 1;
                Num_BL4 = colNum_BL4;
                Num_BS3 = rowNum_BS3;
                Len3 += (wallMemberType.H3 - 2 * StirrEdge) * Num_BL4 + (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 + wallMemberType.B4 - 2 * StirrEdge) * Num_BS3;
                //----------内层拉筋长度累计----------                                
                if (wallMemberType.ifLink_L == 1) // 左侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.B2 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_R == 1) // 右侧肢拉结筋
                {
                    Len4 = Len3 + (wallMemberType.B2 - 2 * StirrEdge);
                }
                if (wallMemberType.ifLink_D == 1) // 下侧肢拉结筋
                {
                    // The downward tie uses H3, and because it is tested last it replaces any left
                    // or right value in Len4.
                    Len4 = Len3 + (wallMemberType.H3 - 2 * StirrEdge);
                }
                //----------拉筋区箍筋总长度累计----------  
                if (wallMemberType.ifLink_L == 1 || wallMemberType.ifLink_R == 1)
                {
                    Len5 += (wallMemberType.H1 + wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 + wallMemberType.H5 - 2 * StirrEdge) * (rowNum_HS + 1);
                }
                if (wallMemberType.ifLink_D == 1)
                {
                    Len5 += (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 + wallMemberType.B4 - 2 * StirrEdge) * (rowNum_BS3 + 1);
                }
                // 小截面暗柱构造箍筋 强条10.2.12
                if (wallMemberType.B1 > 10)
                {
                    // Each dimension above 10 adds one closed loop to Len6, and the four tests are
                    // independent. With B1 = 50, B3 = 0, H2 = 50 and H4 = 0, Len6 gains two loops:
                    // one around H2 + H3 + H4 and one around B1 + B2 + B3.
                    Len6 += (wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * StirrEdge) * 2;
                }
                if (wallMemberType.B3 > 10)
                {
                    Len6 += (wallMemberType.H2 + wallMemberType.H3 + wallMemberType.H4 - 2 * StirrEdge) * 2;
                }
                // The H2 and H4 tests add loops spanning the B1 + B2 + B3 run. This is the only
                // shape whose branch writes Len6.
                if (wallMemberType.H2 > 10)
                {
                    Len6 += (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * 2;
                }
                if (wallMemberType.H4 > 10)
                {
                    Len6 += (wallMemberType.B1 + wallMemberType.B2 + wallMemberType.B3 - 2 * StirrEdge) * 2;
                }
            }
            else if (wallMemberType.TypeName=="一字形_平面")
            {
                //----------外层箍筋长度累计----------           
                Len1 = (wallMemberType.H - 2 * StirrEdge) * 2
                     + (wallMemberType.B - 2 * StirrEdge) * 2;
                // The straight wall uses the plain H and B fields rather than numbered parts. It
                // has a single flag: 0 adds the whole loop to Len2, and 1 adds one tie and the row
                // loops.
                if (wallMemberType.ifLink_L == 0) //左侧不存在箍筋时,减去该区段内箍筋长度检查全部分段
                {
                    Len2 += (wallMemberType.H - 2 * StirrEdge) * 2
                          + (wallMemberType.B - 2 * StirrEdge) * 2;
                }
                //----------内甲层箍筋长度累计----------  
                int colNum_H, rowNum_B, Num_H, Num_B;
                // H is counted with Dist_HL and B with Dist_HS. H = 800, B = 200 at spacings 200
                // and 100 give 3 legs across B and 1 leg along H.
                colNum_H = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.H / Dist_HL))) - 1;
                rowNum_B = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)wallMemberType.B / Dist_HS))) - 1;
                Num_H = colNum_H;
                Num_B = rowNum_B;
                Len3 += (wallMemberType.B - 2 * StirrEdge) * Num_H + (wallMemberType.H - 2 * StirrEdge) * Num_B;
                //----------内层拉筋长度累计----------                                
                if (wallMemberType.ifLink_L == 1) // 左侧肢拉结筋
                {
                    // Only one flag exists here, so Len4 is simply the Len3 so far plus one tie
                    // across B.
                    Len4 = Len3 + (wallMemberType.B - 2 * StirrEdge);
                }
                //----------拉筋区箍筋总长度累计----------  
                if (wallMemberType.ifLink_L == 1)
                {
                    // The single loop around H is repeated once per row plus one. H = 800,
                    // StirrEdge 20 and rowNum_B = 1 add 760 × 2 = 1520.
                    Len5 += (wallMemberType.H - 2 * StirrEdge) * (rowNum_B + 1);
                }
            }
        }
    }
}
