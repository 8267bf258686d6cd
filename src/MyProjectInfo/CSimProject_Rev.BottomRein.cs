/*
 * Assigns bottom longitudinal reinforcement text to every span of each drawn beam on floor 1,
 * using top reinforcement data already stored on the span. For each span it maps both support
 * kinds to a node type and keeps the larger one. It then estimates how much width the first row of
 * top bars needs at each end. If either end overflows a beam wider than 300, the bottom bar count
 * and diameter are limited before the user habit table is asked for a reinforcement string.
 * Failures leave a placeholder and an error marker. Cantilever spans instead reuse their reversed
 * first top string.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows;
using MyFunction;
using Autodesk.Revit.UI.Selection;
using MyClass;
using System.Linq;
using MyProjectInfo;
using System.CodeDom.Compiler;
using Result = Autodesk.Revit.UI.Result;
using System.Linq.Expressions;
using System.CodeDom;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Only Floor_Rev[1] is processed, and BeamComp is read from index 1 through BeamCompNum
        /// inclusive. Results are written back into the shared BeamSpan_Rev entries, and each
        /// failure is appended to ImportErrorInfo. The topText3 and topText4 values (counts,
        /// widths, diameters) must already be filled when this runs.
        /// </summary>
        public void CalBeamSpanDownRein(BEAM001001 beam_001001, UserHabitTable userTable)
        {
            for (int j = 1; j <= Floor_Rev[1].BeamCompNum; j++)  // 遍历所有梁原构件
            {
                if (Floor_Rev[1].BeamComp[j].IfDraw) // 此梁结构需要绘制
                {
                    for (int i = 0; i < Floor_Rev[1].BeamComp[j].BeamSpanIndexList.Count; i++)  // 遍历每一跨
                    {
                        // BeamSpanIndexList holds indexes into BeamSpan_Rev, not positions within
                        // the component, so the span data is looked up through this index.
                        int indexOfBeamSpan = Floor_Rev[1].BeamComp[j].BeamSpanIndexList[i];  // 当前处理梁跨在Beam_Rev中的指标
                        // 根据一级梁跨中的 左（右）支承边上的梁模型归属族 确定左（右）支承边的节点类型
                        int stNodeType = 0;
                        int endNodeType = 0;
                        // Mapping used for both ends: Aline 0 gives 4, 1 or 2 give 5, and every
                        // other value, including 3, gives 6.
                        if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].StAline == 0) // 左支承边为框架柱
                        {
                            stNodeType = 4;
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].StAline == 1) // 左支承边为剪力墙
                        {
                            stNodeType = 5;
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].StAline == 2) // 左支承边为剪力墙
                        {
                            stNodeType = 5;
                        }
                        else  // 左支承边为框架梁
                        {
                            stNodeType = 6;
                        }
                        if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].EndAline == 0) // 右支承边为框架柱
                        {
                            endNodeType = 4;
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].EndAline == 1) // 右支承边为剪力墙
                        {
                            endNodeType = 5;
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].EndAline == 2) // 右支承边为剪力墙
                        {
                            endNodeType = 5;
                        }
                        else  // 右支承边为框架梁
                        {
                            endNodeType = 6;
                        }
                        // Because the larger value is kept, a beam support wins over a wall, and a
                        // wall wins over a column. For example, a column at the start (4) and a
                        // beam at the end (6) give 6, while a wall and a column give 5.
                        Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].AlineType = Math.Max(stNodeType, endNodeType);  // 节点类型可以确定了

                        // Spans of type 4 skip the width check and the table lookup and go to the
                        // cantilever branch below.
                        if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].BeamSpanType != 4) // 不是悬挑梁
                        {
                            // 先求下部纵筋，就算配筋不成功，也要先把+-号位置确定，注意，即使无梁跨配筋，需要根据上部梁跨配筋状况，把附加筋的+-号先确定，以后单独矫正
                            // 必须先算上部纵筋，才能确定第3,4排纵筋数量，再决定下部纵筋根数
                            double deltaWidth = 0.0;  // 第1端上部第一排纵筋比上部梁跨钢筋配置簇起始端头多出来的一部分
                            double deltaWidth2 = 0.0;  // 第2端上部第一排纵筋比上部梁跨钢筋配置簇起始端头多出来的一部分
                            // gap1 is added twice for a column support and once for a beam or wall
                            // support.
                            int gap1 = 10;
                            if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].StAline == 0) // 左支承边为框架柱
                            {
                                // Worked case for a column support: with firWdith 50, theNum[0] 4
                                // and maxDia 25, the spacing is max(30, 37.5) = 37.5. That gives
                                // 20 + 50 + 40 + 3 × 37.5 = 222.5 before the addition further
                                // down.
                                deltaWidth = gap1 * 2 + Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.firWdith + 40;
                                // The spacing is the larger of 30 and 1.5 times the largest
                                // diameter, applied to the gaps between theNum[0] bars. A single
                                // bar therefore adds nothing.
                                deltaWidth = deltaWidth + (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.theNum[0] - 1) * Math.Max(30, 1.5 * Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.maxDia);
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].StAline == 3) // 左支承边为次梁
                            {
                                // A positive StZuNum adds 100 instead of 90.
                                if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].StZuNum > 0) // 有双箍
                                {
                                    deltaWidth = Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.firWdith + 100;
                                }
                                else  // 没双箍
                                {
                                    deltaWidth = Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.firWdith + 90;
                                }
                                deltaWidth = deltaWidth + (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.theNum[0] - 1) * Math.Max(30, 1.5 * Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.maxDia);
                            }
                            else // 左支承边为框架梁和剪力墙
                            {
                                // This branch takes StAline 1 and 2 and any value other than 0 or
                                // 3. It adds 30 + firWdith, plus 50 when StZuNum is positive and
                                // 45 otherwise.
                                if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].StZuNum > 0)
                                {
                                    deltaWidth = gap1 + 20 + Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.firWdith + 50;
                                }
                                else
                                {
                                    deltaWidth = gap1 + 20 + Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.firWdith + 45;
                                }
                                deltaWidth = deltaWidth + (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.theNum[0] - 1) * Math.Max(30, 1.5 * Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.maxDia);
                            }
                            // The second end repeats the same three formulas using EndAline,
                            // EndZuNum and topText4.
                            if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].EndAline == 0) // 右支承边为框架柱
                            {
                                deltaWidth2 = gap1 * 2 + Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.firWdith + 40;
                                deltaWidth2 = deltaWidth2 + (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.theNum[0] - 1) * Math.Max(30, 1.5 * Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.maxDia);
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].EndAline == 3) // 右支承边为次梁
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].EndZuNum > 0) // 有双箍
                                {
                                    deltaWidth2 = Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.firWdith + 100;
                                }
                                else  // 没双箍
                                {
                                    deltaWidth2 = Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.firWdith + 90;
                                }
                                deltaWidth2 = deltaWidth2 + (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.theNum[0] - 1) * Math.Max(30, 1.5 * Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.maxDia);
                            }
                            else // 右支承边为框架梁和剪力墙
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].EndZuNum > 0)
                                {
                                    deltaWidth2 = gap1 + 20 + Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.firWdith + 50;
                                }
                                else
                                {
                                    deltaWidth2 = gap1 + 20 + Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.firWdith + 45;
                                }
                                deltaWidth2 = deltaWidth2 + (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.theNum[0] - 1) * Math.Max(30, 1.5 * Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.maxDia);
                            }
                            // Each end then gets one more bar diameter and one more spacing. In
                            // the column example above, 25 + 37.5 brings 222.5 to 285, which is
                            // then compared with B.
                            deltaWidth = deltaWidth + (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.maxDia + Math.Max(30, 1.5 * Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.maxDia));
                            deltaWidth2 = deltaWidth2 + (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.maxDia + Math.Max(30, 1.5 * Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.maxDia));
                            // Limits apply only when at least one end exceeds B and B is over 300.
                            // Any beam 300 wide or narrower always takes the unconstrained branch,
                            // however wide the top bars are.
                            if ((deltaWidth > Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].B || deltaWidth2 > Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].B) && (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].B > 300))
                            {
                                // 上部第3第4排根数超了，需要考虑下部的根数
                                int limt_num1 = 0;
                                int limt_dia1 = 0;
                                // When only one end overflows, that end's first-row count and
                                // largest diameter become the limits. When both overflow, the
                                // smaller count and the smaller diameter are taken separately, so
                                // they can come from different ends.
                                if (deltaWidth > Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].B && deltaWidth2 <= Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].B)  // 制约的是第1端的第1排
                                {
                                    limt_num1 = Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.theNum[0];
                                    limt_dia1 = Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.maxDia;
                                }
                                else if (deltaWidth <= Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].B && deltaWidth2 > Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].B)  // 制约的是第2端的第1排
                                {
                                    limt_num1 = Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.theNum[0];
                                    limt_dia1 = Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.maxDia;
                                }
                                else  // 两边都制约
                                {
                                    limt_num1 = Math.Min(Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.theNum[0], Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.theNum[0]);
                                    limt_dia1 = Math.Min(Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText3.maxDia, Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].topText4.maxDia);
                                }
                                // 下部受筋的等级不能低于 根部腹板钢筋等级，这个直径 暂时定为腹板钢筋限制直径
                                int min_nf_Dia = GetMinDia(Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].Nfb, beam_001001);
                                // With BotVerRebar of 40 or less, the top-derived diameter is
                                // discarded and the web minimum is used alone. Otherwise the
                                // larger of the two is kept.
                                if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].BotVerRebar <= 40)  // 下部没腹板
                                {
                                    limt_dia1 = min_nf_Dia;
                                }
                                else
                                {
                                    limt_dia1 = Math.Max(limt_dia1, min_nf_Dia);
                                }
                                // The limits are stored on the span so later steps can read the
                                // count and diameter that constrained this choice.
                                Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].BotReinNumLimit = limt_num1;
                                Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].BotReinDiaLimit = limt_dia1;
                                // The habit table picks the string from beam width, bottom bar
                                // value, node type, seat type and the two limits. The result is
                                // read only through its Str field.
                                CMyExtendStr str_1 = userTable.GetReinStr(beam_001001, Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].B, Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].BotVerRebar, Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].AlineType, GetSeatType(Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan]), limt_num1, limt_dia1);
                                // A null Str marks failure. The text becomes "!!!!!", and an error
                                // is placed at the midpoint of BotReinLine in the floor's view.
                                if (str_1.Str != null)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].botText1.theText = str_1.Str;
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].botText1.theText = "!!!!!";
                                    var info = new ErrorOrWarningInfo("异常", "配筋失败", Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].BotReinLine.GetMidPt().ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                                    ImportErrorInfo.Add(info);
                                }
                                // AnalyText runs on success and on failure alike, so the "!!!!!"
                                // placeholder is parsed as well.
                                Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].botText1.AnalyText(); // 分析一下
                            }
                            else
                            {
                                int min_nf_Dia = GetMinDia(Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].Nfb, beam_001001);
                                // In the unconstrained case, -1 is passed where a count limit
                                // would go, and the web minimum diameter is passed as the diameter
                                // argument.
                                CMyExtendStr str_1 = userTable.GetReinStr(beam_001001, Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].B, Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].BotVerRebar, Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].AlineType, GetSeatType(Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan]), -1, min_nf_Dia);
                                if (str_1.Str != null)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].botText1.theText = str_1.Str;
                                }
                                else
                                {
                                    // The failure handling matches the constrained branch, so both
                                    // branches leave the same placeholder and error marker.
                                    Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].botText1.theText = "!!!!!";
                                    var info = new ErrorOrWarningInfo("异常", "配筋失败", Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].BotReinLine.GetMidPt().ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                                    ImportErrorInfo.Add(info);
                                }
                                Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].botText1.AnalyText(); // 分析一下
                            }
                        }
                        else // 悬挑梁，只有一个下部纵筋
                        {
                            // For a cantilever, no table lookup is made. The bottom text is the
                            // first string of beamText2 passed through StringOverTurn, and it is
                            // then parsed.
                            Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].botText1.theText = Function.StringOverTurn(Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].beamText2.theStr[0]);
                            Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].botText1.AnalyText(); // 分析一下
                            // Here failure is judged from the parse result: any ifOk other than 1
                            // records an error. The text itself is left as produced.
                            if (Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].botText1.ifOk != 1)
                            {
                                var info = new ErrorOrWarningInfo("异常", "配筋失败", Floor_Rev[1].BeamSpan_Rev[indexOfBeamSpan].BotReinLine.GetMidPt().ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                                ImportErrorInfo.Add(info);
                            }
                        }
                
                    }
                }
            }
        }



    }
}
