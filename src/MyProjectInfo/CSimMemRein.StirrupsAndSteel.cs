/*
 * Chooses stirrup diameter and spacing for a wall boundary member and totals its steel quantity.
 * GetMemStirrup first resets the length and ratio fields and runs the core-area, required-ratio
 * and stirrup-length helpers in that order. It then searches the diameter list list_Num1 and the
 * spacing list list_Num2 of wall_001001 for the first pair whose volumetric ratio reaches MemV,
 * and writes the result into the StirDia and StirDist fields that this partial class shares. A
 * second pass, picked by the member's TypeName, rechecks single legs against the Ash and MaxdistS
 * values of WallEle1 to WallEle3, moving to later diameters or earlier spacings and setting
 * WarnInfo when no pair passes. The two GetMemStCont overloads read StirDist and VerReinList to
 * sum stirrup and vertical bar quantities over a height.
 */
using System;
using Autodesk.Revit.UI;

namespace MyProjectInfo
{
    public partial class CSimMemRein
    {
        /// <summary>
        /// 获取墙构件箍筋
        /// </summary>
        /// <param name="wallMemberType">墙构件类句柄</param>
        /// <param name="wall_001001">规范楼梯表句柄</param>
        /// <param name="totalInfo">计算书汇总信息表</param>
        public void GetMemStirrup(CSimWallMemberType_Rev wallMemberType, WALL001001 wall_001001, CSimTotalInfo_Rev totalInfo)
        {
            // Zeroes the six length fields and ComWallV before the helpers run, so a value left on
            // this instance by an earlier member cannot feed the ratio formula below unless a
            // helper sets it again.
            Len1 = 0;
            Len2 = 0;
            Len3 = 0;
            Len4 = 0;
            Len5 = 0;
            Len6 = 0;
            ComWallV = 0;

            //计算构件平均核心混凝土面积
            GetCoreConcArea(wallMemberType);
            //箍筋配筋率
            GetMemVolStirRatio(totalInfo);
            //箍筋长度
            GetMemStirLen(wallMemberType, wall_001001);

            // StirTemp is used only by the adjustment pass further down, where it holds a computed
            // leg count; it is reset to 0 again just before that pass.
            int StirTemp = 0;
            // When boo_Num10 is true the branch is empty, so no stirrup field is written here and
            // the adjustment pass below works on whatever values the fields already hold.
            if (wall_001001.boo_Num10)
            {
                #region 非智能化布筋，直接配筋
                #endregion
            }
            else
            {
                // The outer search walks list_Num1 in list order, and the first index whose
                // combination meets MemV wins, so the order of the list decides which diameter is
                // preferred.
                for (int i = 0; i < wall_001001.list_Num1.Count; i++)
                {
                    // j counts down from int_Num8 to 0 and pairs the current diameter with the
                    // entry j positions earlier in list_Num1, clamped at index 0, so mixed pairs
                    // are tried before the equal pair at j = 0. Example: list_Num1 = {6, 8, 10,
                    // 12}, int_Num8 = 1 and i = 2 try 10 with 8 first, then 10 with 10.
                    for (int j = wall_001001.int_Num8; j >= 0; j--)
                    {
                        // StirDiaTemp is the diameter paired with Len1 in the volume formula and
                        // is what every segment field receives. newi is paired with Len3 and is
                        // what StirDia receives in both branches.
                        int StirDiaTemp = wall_001001.list_Num1[i];
                        int newi = wall_001001.list_Num1[Math.Max(i - j, 0)];

                        // Spacings are tried from the last entry of list_Num2 back to the first,
                        // so for a given diameter pair the highest index that satisfies MemV is
                        // chosen.
                        for (int k = wall_001001.list_Num2.Count - 1; k >= 0; k--)
                        {
                            // Ratio = (π/4·d²·Len1 + π/4·newi²·Len3) / (CoreConcArea·s). Example:
                            // d = newi = 10, Len1 = 2000, Len3 = 1000, CoreConcArea = 100000 and s
                            // = 100 give (157080 + 78540) / 10000000 ≈ 0.0236. A CoreConcArea of 0
                            // yields positive infinity in double arithmetic, or NaN when the
                            // numerator is also 0, rather than throwing.
                            double TempConMV = (Math.PI / 4 * StirDiaTemp * StirDiaTemp * Len1 +
                                              Math.PI / 4 * newi * newi * Len3) //箍筋体积
                                              / (CoreConcArea * wall_001001.list_Num2[k]);

                            //核心区体积配箍率
                            double TempConVV = ComWallV;
                            // The share taken from ComWallV is capped at 3/7 of the stirrup ratio
                            // just computed, and ComWallV = 0 adds nothing. Example: TempConMV =
                            // 0.0236 and ComWallV = 0.02 give min(0.02, 0.0101) = 0.0101.
                            TempConVV = Math.Min(TempConVV, TempConMV * 3.0 / 7);

                            // The stirrup ratio plus the capped ComWallV share is what gets
                            // compared with MemV.
                            double sum = TempConMV + TempConVV;
                            // The first combination in i, j, k order whose sum reaches MemV is
                            // accepted. If none does, no StirDia or StirDist field is written in
                            // this loop and they keep their earlier values.
                            if (sum >= MemV)
                            {
                                // The two branches differ only in StirDia, which ends up equal to
                                // newi in both (here newi equals StirDiaTemp). StirDist and every
                                // segment field get StirDiaTemp and list_Num2[k].
                                if (StirDiaTemp == newi)
                                {
                                    // When both diameters match, the core and all B, H and ZU
                                    // segment fields get one diameter and one spacing.
                                    StirDia = StirDiaTemp;              //核心区箍筋直径
                                    StirDist = wall_001001.list_Num2[k];//核心区箍筋间距

                                    StirDia_B = StirDiaTemp;     //左侧水平段核心区箍筋直径
                                    StirDia_B1 = StirDiaTemp;    //左侧水平段核心区箍筋直径X为水平方向
                                    StirDia_B2 = StirDiaTemp;    //左侧水平段核心区箍筋直径Y为竖向方向
                                    StirDia_H = StirDiaTemp;     //右侧水平段核心区箍筋直径
                                    StirDia_H1 = StirDiaTemp;    //水平段核心区箍筋直径X为水平方向
                                    StirDia_H2 = StirDiaTemp;    //水平段核心区箍筋直径Y为竖向方向
                                    StirDia_ZU = StirDiaTemp;    //竖向段核心区道德箍筋直径
                                    StirDist_B = wall_001001.list_Num2[k];//左侧水平段核心区箍筋间距
                                    StirDist_B1 = wall_001001.list_Num2[k];//左侧水平段核心区箍筋间距X为水平方向
                                    StirDist_B2 = wall_001001.list_Num2[k];//左侧水平段核心区箍筋间距Y为竖向方向
                                    StirDist_H = wall_001001.list_Num2[k];//右侧水平段核心区箍筋间距
                                    StirDist_H1 = wall_001001.list_Num2[k];//水平段核心区箍筋间距X为水平方向
                                    StirDist_H2 = wall_001001.list_Num2[k];//水平段核心区箍筋间距Y为竖向方向
                                    StirDist_ZU = wall_001001.list_Num2[k];//竖向段核心区箍筋间距        
                                                                //退出循环
                                    k = -1;
                                    // Setting k and j to -1 and i past the list count makes all
                                    // three loop conditions fail after their increments, which
                                    // ends the nested search at this combination.
                                    j = -1;
                                    i = wall_001001.list_Num1.Count + 2;
                                }
                                else
                                {
                                    // For a mixed pair the core diameter takes newi, the entry
                                    // from an earlier index, while the segment fields below take
                                    // StirDiaTemp.
                                    StirDia = newi;//核心区箍筋直径
                                    StirDist = wall_001001.list_Num2[k];//核心区箍筋间距

                                    StirDia_B = StirDiaTemp;     //左侧水平段核心区箍筋直径
                                    StirDia_B1 = StirDiaTemp;    //左侧水平段核心区箍筋直径X为水平方向
                                    StirDia_B2 = StirDiaTemp;    //左侧水平段核心区箍筋直径Y为竖向方向
                                    StirDia_H = StirDiaTemp;     //右侧水平段核心区箍筋直径
                                    StirDia_H1 = StirDiaTemp;    //水平段核心区箍筋直径X为水平方向
                                    StirDia_H2 = StirDiaTemp;    //水平段核心区箍筋直径Y为竖向方向
                                    StirDia_ZU = StirDiaTemp;    //竖向段核心区道德箍筋直径
                                    StirDist_B = wall_001001.list_Num2[k];//左侧水平段核心区箍筋间距
                                    StirDist_B1 = wall_001001.list_Num2[k];//左侧水平段核心区箍筋间距X为水平方向
                                    StirDist_B2 = wall_001001.list_Num2[k];//左侧水平段核心区箍筋间距Y为竖向方向
                                    StirDist_H = wall_001001.list_Num2[k];//右侧水平段核心区箍筋间距
                                    StirDist_H1 = wall_001001.list_Num2[k];//水平段核心区箍筋间距X为水平方向
                                    StirDist_H2 = wall_001001.list_Num2[k];//水平段核心区箍筋间距Y为竖向方向
                                    StirDist_ZU = wall_001001.list_Num2[k];//竖向段核心区箍筋间距        
                                    //退出循环
                                    k = -1;
                                    j = -1;
                                    // The same three-variable exit as the matched branch, so the
                                    // search stops at this first passing combination.
                                    i = wall_001001.list_Num1.Count + 2;
                                }
                            }
                        }
                    }
                }
            }

            #region 箍筋面积验算及调整
            //边缘构件可能由于转角长度过长，需要使用拉筋复核体积配箍率。
            StirTemp = 0;
            // The adjustment pass rechecks single legs by member shape. A TypeName that matches no
            // branch skips the pass and leaves the search result as it is.
            if (wallMemberType.TypeName == "L字形_平面")
            {
                //核心区第二段长度
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS))) + 1;
                // Checks StirTemp = ceil((B1 − 2·EdgeDist) / WallEle1.MaxdistS) + 1 legs. Example:
                // B1 = 600, EdgeDist = 30 and MaxdistS = 200 give ceil(2.7) + 1 = 4. With
                // StirDia_H = 8 and StirDist_H = 100 the value is 4·0.25·π·64·100/100 ≈ 201.1,
                // which is compared with WallEle1.Ash. The adjustment runs only when this value is
                // below Ash and ifLink_R is 0.
                if ((StirTemp * 0.25 * Math.PI * StirDia_H * StirDia_H * 100 / StirDist_H) < WallEle1.Ash && wallMemberType.ifLink_R == 0)
                {
                    // FindIndex locates the current diameter and spacing in the lists. The
                    // diameter must be present, because an index of -1 reaches list_Num1[-1] and
                    // throws ArgumentOutOfRangeException. A missing spacing leaves the inner loop
                    // empty, and the search ends in the warning.
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_H);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_H);
                    // defSign records whether any candidate passed, so the warning below is set
                    // only when the whole search fails.
                    bool defSign = false;
                    // Candidates run from the current diameter to the end of list_Num1 and, for
                    // each diameter, from the current spacing index back to index 0. The first
                    // pair reaching Ash is taken, so the diameter changes only after every spacing
                    // at or before the current index has failed for it.
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            // This is the same quantity as the check above, rebuilt with the
                            // candidate diameter and spacing. StirTemp stays fixed because the leg
                            // count depends only on the leg length and MaxdistS.
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle1.Ash)
                            {
                                StirDia_H = wall_001001.list_Num1[i];
                                StirDist_H = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                // j = -1 and i past the count end both loops after the first
                                // passing pair.
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    // WarnInfo is overwritten, not appended, so several failing checks in one call
                    // leave a single message. On failure the diameter and spacing keep the values
                    // they had before the search.
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }

                // The second L-shape leg uses H1 with WallEle2 and adjusts the B diameter and
                // spacing. A MaxdistS of 0 makes the double division infinite, and
                // Convert.ToDecimal then throws OverflowException. A leg shorter than 2·EdgeDist
                // gives a non-positive quotient, so StirTemp can be 1 or less.
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.H1 - 2 * EdgeDist) / WallEle2.MaxdistS))) + 1;
                // The adjustment runs only when the value is below WallEle2.Ash and ifLink_D is 0.
                // The search that follows mirrors the one above, with B fields in place of H.
                if ((StirTemp * 0.25 * Math.PI * StirDia_B * StirDia_B * 100 / StirDist_B) < WallEle2.Ash && wallMemberType.ifLink_D == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_B);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_B);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle2.Ash)
                            {
                                StirDia_B = wall_001001.list_Num1[i];
                                StirDist_B = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
            }
            else if (wallMemberType.TypeName == "T字形_平面")
            {
                //核心区第二段长度
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS))) + 1;
                // T shapes check the B1 leg against WallEle1 for the H fields and adjust only when
                // both ifLink_L and ifLink_R are 0.
                if ((StirTemp * 0.25 * Math.PI * StirDia_H * StirDia_H * 100 / StirDist_H) < WallEle1.Ash && wallMemberType.ifLink_L == 0 && wallMemberType.ifLink_R == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_H);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_H);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle1.Ash)
                            {
                                StirDia_H = wall_001001.list_Num1[i];
                                StirDist_H = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }

                // The second T leg uses H2 with WallEle2 for the B fields and is gated on ifLink_D
                // alone.
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS))) + 1;
                if ((StirTemp * 0.25 * Math.PI * StirDia_B * StirDia_B * 100 / StirDist_B) < WallEle2.Ash && wallMemberType.ifLink_D == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_B);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_B);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle2.Ash)
                            {
                                StirDia_B = wall_001001.list_Num1[i];
                                StirDist_B = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
            }
            else if (wallMemberType.TypeName == "Z字形_平面" || wallMemberType.TypeName == "Z字形_平面(镜像)")
            {
                //核心区第二段长度
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.B3 - 2 * EdgeDist) / WallEle2.MaxdistS))) + 1;
                // Z shapes and their mirrored form share one branch. The first check uses B3 with
                // WallEle2 and the H1 fields and is gated on ifLink_L.
                if ((StirTemp * 0.25 * Math.PI * StirDia_H1 * StirDia_H1 * 100 / StirDist_H1) < WallEle2.Ash && wallMemberType.ifLink_L == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_H1);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_H1);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle2.Ash)
                            {
                                StirDia_H1 = wall_001001.list_Num1[i];
                                StirDist_H1 = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
                // B1 with WallEle1 drives the H2 fields, gated on ifLink_R.
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS))) + 1;
                if ((StirTemp * 0.25 * Math.PI * StirDia_H2 * StirDia_H2 * 100 / StirDist_H2) < WallEle1.Ash && wallMemberType.ifLink_R == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_H2);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_H2);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle1.Ash)
                            {
                                StirDia_H2 = wall_001001.list_Num1[i];
                                StirDist_H2 = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }

                // H2 with WallEle3 drives the B fields. This check has no ifLink condition, so it
                // runs whenever the value is below WallEle3.Ash.
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.H2 - 2 * EdgeDist) / WallEle3.MaxdistS))) + 1;
                if ((StirTemp * 0.25 * Math.PI * StirDia_B * StirDia_B * 100 / StirDist_B) < WallEle3.Ash)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_B);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_B);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle3.Ash)
                            {
                                StirDia_B = wall_001001.list_Num1[i];
                                StirDist_B = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
            }
            else if (wallMemberType.TypeName == "类F字形_平面" || wallMemberType.TypeName == "类F字形_平面(镜像)")
            {
                //核心区第二段长度
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.B2 - 2 * EdgeDist) / WallEle1.MaxdistS))) + 1;
                // Both F-like variants use B2 with WallEle1 for the H fields, gated on ifLink_L.
                if ((StirTemp * 0.25 * Math.PI * StirDia_H * StirDia_H * 100 / StirDist_H) < WallEle1.Ash && wallMemberType.ifLink_L == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_H);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_H);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle1.Ash)
                            {
                                StirDia_H = wall_001001.list_Num1[i];
                                StirDist_H = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
                // H2 with WallEle2 adjusts the B1 fields, gated on ifLink_MU.
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS))) + 1;
                if ((StirTemp * 0.25 * Math.PI * StirDia_B1 * StirDia_B1 * 100 / StirDist_B1) < WallEle2.Ash && wallMemberType.ifLink_MU == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_B1);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_B1);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle2.Ash)
                            {
                                StirDia_B1 = wall_001001.list_Num1[i];
                                StirDist_B1 = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }

                // H4 with WallEle3 adjusts the B2 fields, gated on ifLink_RD.
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.H4 - 2 * EdgeDist) / WallEle3.MaxdistS))) + 1;
                if ((StirTemp * 0.25 * Math.PI * StirDia_B2 * StirDia_B2 * 100 / StirDist_B2) < WallEle3.Ash && wallMemberType.ifLink_RD == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_B2);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_B2);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle3.Ash)
                            {
                                StirDia_B2 = wall_001001.list_Num1[i];
                                StirDist_B2 = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
            }
            else if (wallMemberType.TypeName == "F字形_平面" || wallMemberType.TypeName == "F字形_平面(镜像)")
            {
                //核心区第二段长度
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.B1 - 2 * EdgeDist) / WallEle1.MaxdistS))) + 1;
                // F shapes follow the F-like pattern, except that the first leg length is B1 and
                // the B1 check further down is gated on ifLink_MD instead of ifLink_MU.
                if ((StirTemp * 0.25 * Math.PI * StirDia_H * StirDia_H * 100 / StirDist_H) < WallEle1.Ash && wallMemberType.ifLink_L == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_H);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_H);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle1.Ash)
                            {
                                StirDia_H = wall_001001.list_Num1[i];
                                StirDist_H = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS))) + 1;
                if ((StirTemp * 0.25 * Math.PI * StirDia_B1 * StirDia_B1 * 100 / StirDist_B1) < WallEle2.Ash && wallMemberType.ifLink_MD == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_B1);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_B1);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle2.Ash)
                            {
                                StirDia_B1 = wall_001001.list_Num1[i];
                                StirDist_B1 = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }

                // As in the F-like branch, H4 with WallEle3 adjusts the B2 fields when ifLink_RD
                // is 0.
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.H4 - 2 * EdgeDist) / WallEle3.MaxdistS))) + 1;
                if ((StirTemp * 0.25 * Math.PI * StirDia_B2 * StirDia_B2 * 100 / StirDist_B2) < WallEle3.Ash && wallMemberType.ifLink_RD == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_B2);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_B2);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle3.Ash)
                            {
                                StirDia_B2 = wall_001001.list_Num1[i];
                                StirDist_B2 = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
            }
            else if (wallMemberType.TypeName == "十字形_平面")
            {
                //核心区第二段长度
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.B2 - 2 * EdgeDist) / WallEle1.MaxdistS))) + 1;
                // The cross shape uses B2 with WallEle1 for the H fields and requires both
                // ifLink_L and ifLink_R to be 0.
                if ((StirTemp * 0.25 * Math.PI * StirDia_H * StirDia_H * 100 / StirDist_H) < WallEle1.Ash && wallMemberType.ifLink_L == 0 && wallMemberType.ifLink_R == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_H);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_H);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle1.Ash)
                            {
                                StirDia_H = wall_001001.list_Num1[i];
                                StirDist_H = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }

                // H2 with WallEle2 checks the B fields and requires both ifLink_U and ifLink_D to
                // be 0.
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.H2 - 2 * EdgeDist) / WallEle2.MaxdistS))) + 1;
                if ((StirTemp * 0.25 * Math.PI * StirDia_B * StirDia_B * 100 / StirDist_B) < WallEle2.Ash && wallMemberType.ifLink_U == 0 && wallMemberType.ifLink_D == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_B);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_B);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle2.Ash)
                            {
                                StirDia_B = wall_001001.list_Num1[i];
                                StirDist_B = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
            }
            else if (wallMemberType.TypeName == "T字形+端柱_平面")
            {
                //核心区第二段长度
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.B2 - 2 * EdgeDist) / WallEle1.MaxdistS))) + 1;
                // This follows the T branch, but the first leg length is B2 instead of B1.
                if ((StirTemp * 0.25 * Math.PI * StirDia_H * StirDia_H * 100 / StirDist_H) < WallEle1.Ash && wallMemberType.ifLink_L == 0 && wallMemberType.ifLink_R == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_H);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_H);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle1.Ash)
                            {
                                StirDia_H = wall_001001.list_Num1[i];
                                StirDist_H = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }

                // The H3 leg with WallEle2 checks the B fields, gated on ifLink_D.
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.H3 - 2 * EdgeDist) / WallEle2.MaxdistS))) + 1;
                if ((StirTemp * 0.25 * Math.PI * StirDia_B * StirDia_B * 100 / StirDist_B) < WallEle2.Ash && wallMemberType.ifLink_D == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_B);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_B);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle2.Ash)
                            {
                                StirDia_B = wall_001001.list_Num1[i];
                                StirDist_B = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
            }
            else if (wallMemberType.TypeName == "一字形_平面")
            {
                //核心区第二段长度
                StirTemp = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((double)(wallMemberType.B - 2 * EdgeDist) / WallEle1.MaxdistS))) + 1;
                // This shape has a single check, leg B with WallEle1 for the H fields, gated on
                // ifLink_L. The B fields are not rechecked here.
                if ((StirTemp * 0.25 * Math.PI * StirDia_H * StirDia_H * 100 / StirDist_H) < WallEle1.Ash && wallMemberType.ifLink_L == 0)
                {
                    int indexA = wall_001001.list_Num1.FindIndex(o => o == StirDia_H);
                    int indexB = wall_001001.list_Num2.FindIndex(o => o == StirDist_H);
                    bool defSign = false;
                    for (int i = indexA; i < wall_001001.list_Num1.Count; i++)
                    {
                        for (int j = indexB; j >= 0; j--)
                        {
                            if (StirTemp * 0.25 * Math.PI * wall_001001.list_Num1[i] * wall_001001.list_Num1[i] * 100 / wall_001001.list_Num2[j] >= WallEle1.Ash)
                            {
                                StirDia_H = wall_001001.list_Num1[i];
                                StirDist_H = wall_001001.list_Num2[j];
                                defSign = true;
                                j = -1;
                                i = wall_001001.list_Num1.Count + 2;
                            }
                        }
                    }
                    if (defSign == false)
                    {
                        WarnInfo = "箍筋配筋过大，请核对！";
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 获取构件总配筋量
        /// </summary>
        /// <param name="wallMemberType">墙构件类句柄</param>
        public void GetMemStCont(CSimWallMemberType_Rev wallMemberType)
        {
            // The total is rebuilt from zero on each call, so repeated calls do not accumulate.
            MemStCont = 0;
            // The level difference is multiplied by 1000 before use. Example: TopLevel 3.0 and
            // BotLevel 0.0 give Height 3000.
            double Height = (TopLevel - BotLevel) * 1000;

            #region 计算箍筋量 
            double TempCont = GetStirVol(wallMemberType);//单个箍筋的长度
            // Count = ceil(Height / StirDist). Example: 3000 / 150 = 20 gives 20, and 3000 / 140 ≈
            // 21.43 gives 22. A StirDist of 0 gives an infinite quotient, and Convert.ToDecimal
            // throws OverflowException.
            int tStirNum = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(Height / StirDist)));
            // The amount from GetStirVol is multiplied by the count minus one, so 20 becomes 19
            // and 22 becomes 21. A count of 1 adds nothing.
            MemStCont += TempCont * (tStirNum - 1);
            #endregion

            #region 计算竖向钢筋量
            // Each VerReinList entry adds π/4·VerDia²·VerNum·Height, which is bar area times count
            // times height, and an empty list adds nothing. Example: VerDia 16, VerNum 6 and
            // Height 3000 add about 3.62e6.
            for (int i = 0; i < VerReinList.Count; i++)
            {
                MemStCont += Math.PI / 4.0 * VerReinList[i].VerDia * VerReinList[i].VerDia * VerReinList[i].VerNum * Height;
            }
            #endregion
        }

        /// <summary>
        /// 获取构件总配筋量
        /// </summary>
        /// <param name="wallMemberType">墙构件类句柄</param>
        public double GetMemStCont(CSimWallMemberType_Rev wallMemberType, double FloorHeight)
        {
            // This is the same calculation as the method above, but with a caller-given
            // FloorHeight and a local total, so MemStCont is left unchanged.
            double TempMemStCont = 0;

            #region 计算箍筋量 

            double TempCont = GetStirVol(wallMemberType);//单个箍筋的长度
            // FloorHeight is divided by StirDist as given, with no ×1000 step, so it is taken in
            // the same units as StirDist. Example: FloorHeight 2900 and StirDist 100 give 29, and
            // 28 stirrups are added.
            int tStirNum = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal(FloorHeight / StirDist)));
            TempMemStCont += TempCont * (tStirNum - 1);
            #endregion

            #region 计算竖向钢筋量
            for (int i = 0; i < VerReinList.Count; i++)
            {
                // The vertical bars run the full FloorHeight and use the same VerReinList as the
                // method above.
                TempMemStCont += Math.PI / 4.0 * VerReinList[i].VerDia * VerReinList[i].VerDia * VerReinList[i].VerNum * FloorHeight;
            }
            #endregion

            // The sum goes back to the caller instead of being stored on the instance.
            return TempMemStCont;
        }
    }
}
