/*
 * Computes reinforcement for the beam spans of Floor_Rev[1] and logs every failure to
 * ImportErrorInfo. The added-stirrup routine sums shear at each junction between sub-spans,
 * subtracts what the added stirrups carry, and then scans bar counts and diameters for hanger bars
 * that cover the rest, setting label text, offsets and show flags. The waist-bar routine takes its
 * label text from userTable.GetReinStr for each span. BeamReinMapp links each beam of each
 * calculation floor to one span, sorts those links by distance and reports spans left with no
 * beam. All three walk 1-based arrays.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Windows.Controls;
using Autodesk.Revit.UI.Selection;
namespace MyProjectInfo
{
    /// <summary>
    /// 这个类，装载基础数据信息，比如，轴线数据信息，柱数据信息等等
    /// </summary>
    public partial class CSimProject_Rev
    {



        /// <summary>
        /// 计算附加横向钢筋（吊筋及附加箍筋）配筋
        /// </summary>
        public void CalBeamSpanAddStirrRein(BEAM001001 beam_001001, Autodesk.Revit.DB.ViewPlan TheView, string PlotStr = "")
        {
            // Updates the progress window; DoEvents lets the Windows Forms message queue run so
            // the window repaints during the long loop.
            MyWinPro.ProSet(100, true, PlotStr + "正在进行附加横向钢筋配筋......");
            System.Windows.Forms.Application.DoEvents();

            // BeamComp runs from 1 to BeamCompNum, and only components flagged IfDraw are
            // processed.
            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
            {
                if (Floor_Rev[1].BeamComp[i].IfDraw)
                {
                    for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; j++)
                    {
                        var beamSpanIndex = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                        
                        //要确保Sub连跨之间的剪力值也要取进来
                        {
                            // Junction shears are filled only when there is exactly one
                            // added-stirrup entry per junction, e.g. 3 sub-spans and 2 entries;
                            // entry k gets |EndV of sub k + StV of sub k+1|, so EndV −120 and StV
                            // 40 give 80; otherwise theV keeps its prior value.
                            if (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList.Count == Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanSubList.Count - 1)
                            {
                                for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanSubList.Count - 1; k++)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].theV
                                        = Math.Abs(Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanSubList[k].EndV + Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanSubList[k + 1].StV);
                                }
                            }

                        }

                        int dia = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].addStirrDia;
                        int limb = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].addStirrLimb;
                        int num = beam_001001.int_Num31;


                        //计算第一排吊筋
                        for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList.Count; k++)
                        {
                            // With boo_Num38 off, flags 2 and 3 are cleared, so only the
                            // hanger-bar result below can mark the entry for drawing.
                            if (!beam_001001.boo_Num38)
                            {
                                Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow2 = 0;
                                Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow3 = 0;
                            }
                            else
                            {
                                //确定位置--上
                                {
                                    Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow2 = 1;
                                    //出现斜筋
                                    if (beam_001001.boo_Num39)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow3 = 1;
                                        var bWidth = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Width;
                                        var bHeight = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Height;
                                        // Offsets for the upper label; Y1 scales with the view
                                        // scale, e.g. width 300 gives X1 = (150 + 470) / 304.8 ≈
                                        // 2.034.
                                        Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].X1 = (bWidth / 2 + 470) / 304.8;//水平方向
                                        Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Y1 = (TheView.Scale) * (bHeight / 2 + 265) / 30479.99995367;//垂直方向

                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow3 = 0;
                                    }
                                }

                            }


                            //计算第二排吊筋
                            {
                                // Residual shear after the added stirrups: theV×1000 minus πd²/4 ×
                                // limb × num × 2 × Fyv; e.g. dia 8, limb 2, num 3, Fyv 270 carry
                                // about 162,860, so theV 100 leaves a negative V and no hanger
                                // bars.
                                double V = (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].theV * 1000 - Math.PI / 4 * dia * dia * limb * num * 2 * Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].Fyv);

                                // Stirrup label is "2×num$dia(limb)", written whether or not
                                // hanger bars turn out to be needed.
                                Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Str2.theText = (2 * num).ToString() + "$" + dia.ToString() + "(" + limb.ToString() + ")";
                                // No residual shear means both hanger-bar flags stay off and no
                                // scan or error entry is made.
                                if (V <= 0)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow1 = 0;
                                    Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow4 = 0;
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow1 = 1;

                                    //扫描找结果
                                    bool bol_ScanOK = false;
                                    // The bar count searched reaches the larger of the stirrup
                                    // limbs and the first number of topText2.
                                    int maxFindNum = Math.Max(limb, Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].topText2.theNum[0]);

                                    // n starts at 2 and steps by 2, stepping by 1 only when it is
                                    // one short of the limit, so the limit is always tried: limit
                                    // 5 gives 2, 4, 5; limit 6 gives 2, 4, 6; a limit below 2 runs
                                    // no iteration and the scan fails.
                                    for (int n = 2; n <= maxFindNum; n += (maxFindNum - n == 1 ? 1 : 2))
                                    {
                                        // Count is the outer loop, so the fewest bars are tried
                                        // first, then diameters in list order.
                                        for (int p = 0; p < beam_001001.list_Num3.Count; p++)
                                        {
                                            // Diameters below int_Num32 are skipped.
                                            if (beam_001001.list_Num3[p] < beam_001001.int_Num32)
                                                continue;
                                            double v = 1;
                                            // The angle factor is sin 45° for H up to 700 and sin
                                            // 60° above.
                                            if (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].H <= 700)
                                                v = Math.Sin(Math.PI / 4);
                                            else
                                                v = Math.Sin(Math.PI / 3);

                                            // Hanger capacity is πd²/4 × n × 2 × min(Fy, 360) ×
                                            // angle factor; e.g. d 12, n 2, Fy 400, H 600 gives
                                            // 113.1 × 4 × 360 × 0.7071 ≈ 115,200, enough for V up
                                            // to that value.
                                            if (Math.PI / 4 * beam_001001.list_Num3[p] * beam_001001.list_Num3[p] * n * 2 * Math.Min(Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].Fy, 360) * v >= V)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Str1.theText = n.ToString() + "$" + beam_001001.list_Num3[p].ToString();
                                                bol_ScanOK = true;
                                                // A result equal to int_Num33 bars of int_Num34 gets
                                                // no label; any other result gets one at the X2/Y2
                                                // offsets.
                                                if (n == beam_001001.int_Num33 && beam_001001.list_Num3[p] == beam_001001.int_Num34)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow4 = 0;
                                                }
                                                else
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow4 = 1;
                                                    double width3 = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Width;
                                                    double height3 = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Height;
                                                    // X2 adds (height − 100)·tan 30° to the half width,
                                                    // so deeper beams push the label further out.
                                                    Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].X2 = (width3 / 2 + (height3 - 100) * Math.Tan(Math.PI / 6) + 350) / 304.8;
                                                    Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Y2 = (TheView.Scale) * (height3 / 2 + 265) / 30479.99995367;
                                                }
                                                // Moving p and n past their bounds ends both loops
                                                // at the first bar set that passes.
                                                p = beam_001001.list_Num3.Count + 2;
                                                n = maxFindNum + 2;
                                            }

                                        }
                                    }
                                    //扫描找结果失败
                                    if (!bol_ScanOK)
                                    {
                                        // When no count and diameter pass, the label shows "!!!!!"
                                        // at the normal offsets and an error entry is logged at
                                        // the entry's point.
                                        Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow4 = 1;
                                        Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Str1.theText = "!!!!!";
                                        double width3 = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Width;
                                        double height3 = Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Height;
                                        Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].X2 = (width3 / 2 + (height3 - 100) * Math.Tan(Math.PI / 6) + 350) / 304.8;
                                        Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Y2 = (TheView.Scale) * (height3 / 2 + 265) / 30479.99995367;

                                        //加入错误日志
                                        ErrorOrWarningInfo item3 = new ErrorOrWarningInfo("异常", "吊筋配筋失败", Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].Pt.ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                                        ImportErrorInfo.Add(item3);
                                    }
                                }
                            }

                            // IfDraw is only ever set true here, never reset, so a value from
                            // earlier runs stays.
                            if (Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow1 == 1 ||
                                 Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].ifShow2 == 1)
                            {
                                Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].beamSpanAddStirrList[k].IfDraw = true;
                            }


                        }

                    }
                }
            }


        }


        /// <summary>
        /// 计算梁腰筋
        /// </summary>
        public void CalBeamSpanLumRein(BEAM001001 beam_001001, MyClass.UserHabitTable2 userTable, string PlotStr = "")
        {
            // Waist bars are looked up per span in the user table rather than computed.
            MyWinPro.ProSet(100, true, PlotStr + "正在进行腰筋配筋......");
            System.Windows.Forms.Application.DoEvents();

            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
            {
                if (Floor_Rev[1].BeamComp[i].IfDraw)
                {
                    for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; j++)
                    {
                        var beamSpanIndex = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                        MyClass.CMyExtendStr theStr = new MyClass.CMyExtendStr();
                        // The lookup gets B, H and AntiVerRebar truncated to int; its text and
                        // bol_num0 go onto botText3.
                        theStr = userTable.GetReinStr(beam_001001, 
                            Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].B, 
                            Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].H, 
                            (int)Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].AntiVerRebar);
                        Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].botText3.theText = theStr.Str;
                        Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].botText3.ifN = theStr.bol_num0;

                        //加入错误日志
                        if (theStr.Str == "N!!!!!")
                        {
                            ErrorOrWarningInfo item3 = new ErrorOrWarningInfo("不应", "腰筋配筋失败", Floor_Rev[1].BeamSpan_Rev[beamSpanIndex].BotReinLine.GetMidPt().ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                            ImportErrorInfo.Add(item3);
                        }

                    }
                }
            }


        }





        /// <summary>
        /// 计算梁跨构件信息
        /// </summary>
        public void GetBeamSpanSub(BEAM001001 beam_001001, List<int> calFloorList)
        {

        }

        //梁配筋映射,一对多，要排序
        public void BeamReinMapp(List<int> calFloorList)

        {
            //数组个数为计算层数
            for (int i = 1; i <= Floor_Rev[1].BeamSpanNum_Rev; i++)
            {
                // BeamListArr holds one list per calculation floor, indexed by position in
                // calFloorList, not by floor number.
                Floor_Rev[1].BeamSpan_Rev[i].BeamListArr = new List<MyClass.CMyExtendNum>[calFloorList.Count];
                for (int j = 0; j < calFloorList.Count; j++)
                {
                    Floor_Rev[1].BeamSpan_Rev[i].BeamListArr[j] = new List<MyClass.CMyExtendNum>();
                }
            }

            for (int i = 0; i < calFloorList.Count; i++)
            {
                List<int> errList = new List<int>();

                // j is the floor number used to index Floor, while i stays the slot in
                // BeamListArr.
                int j = calFloorList[i];
                //不考虑分段了，包括混凝土跨和附加部分跨
                for (int m = 1; m <= Floor[j].BeamNum; m++)
                {
                    bool findFlag = false;
                    //考虑了整个梁的所有跨
                    //判定方式，1是在某个范围内
                    for (int n = 1; n <= Floor_Rev[1].BeamSpanNum_Rev; n++)
                    {
                        // Each beam maps to the first span, in index order, that IfCanMapp
                        // accepts; later spans are not checked for that beam.
                        if (MyMath.MathCal.IfCanMapp(Floor[j].Beam[m], Floor_Rev[1].BeamSpan_Rev[n]))
                        {
                            // Distance from the span's GetPt(true) point to the beam midpoint is
                            // the sort key below.
                            double dist = MyMath.MathCal.CalDist(Floor_Rev[1].BeamSpan_Rev[n].GetPt(true), Floor[j].Beam[m].GetMidPt());
                            bool dir = false;
                            // Dir is true when the angles differ by at most 10 or at least 350, so
                            // 358 and 2 (difference 356) count as the same direction.
                            if (Math.Abs(Floor_Rev[1].BeamSpan_Rev[n].Ang - Floor[j].Beam[m].Ang) <= 10 ||
                            Math.Abs(Floor_Rev[1].BeamSpan_Rev[n].Ang - Floor[j].Beam[m].Ang) >= 350)
                            {
                                dir = true;
                            }
                            else
                            {
                                dir = false;
                            }
                            MyClass.CMyExtendNum newNum = new MyClass.CMyExtendNum()
                            {
                                Num = m,
                                Dir = dir,
                                Dist = dist
                            };
                            Floor_Rev[1].BeamSpan_Rev[n].BeamListArr[i].Add(newNum);

                            // Nfb only ever takes the minimum over mapped beams, so a span's value
                            // drops and never rises in this method.
                            findFlag = true;
                            //底部最小配筋值对应原位标注
                            Floor_Rev[1].BeamSpan_Rev[n].Nfb = Math.Min(Floor_Rev[1].BeamSpan_Rev[n].Nfb, Floor[j].Beam[m].Nfb);

                            //找完排出，跳出循环，加快速度
                            n = Floor_Rev[1].BeamSpanNum_Rev + 2;
                        }
                    }
                    if (!findFlag)
                    {
                        errList.Add(m);
                    }
                }
                //排序
                for (int m = 1; m <= Floor_Rev[1].BeamSpanNum_Rev; m++)
                {
                    // Ascending by Dist, so for each floor the beam nearest the span comes first.
                    Floor_Rev[1].BeamSpan_Rev[m].BeamListArr[i].Sort(delegate (MyClass.CMyExtendNum a, MyClass.CMyExtendNum b)
                    {
                        return a.Dist.CompareTo(b.Dist);
                    });
                }
            }



            //判定下，有连跨为空
            for (int n = 1; n <= Floor_Rev[1].BeamSpanNum_Rev; n++)
            {
                // A null string concatenates as empty, so if slots 0 and 2 are empty the text
                // becomes "1,3," before the message; null afterwards means every floor mapped.
                string theErrorStr = null;
                for (int i = 0; i < calFloorList.Count; i++)
                {
                    if (Floor_Rev[1].BeamSpan_Rev[n].BeamListArr[i].Count == 0)
                    {
                        theErrorStr += (i + 1).ToString() + ",";
                    }
                }
                if (theErrorStr != null)
                {
                    theErrorStr += "计算层配筋映射失败，可能是模型偏差过大！";
                    ErrorOrWarningInfo item3 = new ErrorOrWarningInfo("异常", theErrorStr, Floor_Rev[1].BeamSpan_Rev[n].GetMidPt().ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                    ImportErrorInfo.Add(item3);
                }
            }



        }




    }





}
