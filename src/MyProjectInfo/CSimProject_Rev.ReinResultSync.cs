/*
 * Turns the beam reinforcement data held in Floor_Rev[1] into Revit content, with each method
 * doing all its work inside one transaction. DrawSimpReinRes places text family instances in
 * Floor_Rev[1].view_Rev for each span of the beam components that the PlotWay filter selects. Each
 * span gets bottom, start-top, end-top and per-segment stirrup texts, rotated to the span's angle.
 * ReinDataToBeamSpan handles components flagged IfDraw. It packs each span's segmented and
 * additional stirrups into comma-separated strings, stores them on the span, then copies them and
 * the span's annotation texts into named parameters of the span's Revit element or elements. Both
 * methods read the shared Floor_Rev, SoftPath, PlotWay and MyWinPro members and report progress
 * through MyWinPro.
 */
using MyClass;
using System;
using System.Linq;
using Autodesk.Revit.DB;
using MyFunction;
using Autodesk.Revit.UI.Selection;
using System.Windows.Forms;

#pragma warning disable CS0168
#pragma warning disable CS0105

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        //通过移动位置的方式绘制图形
        public void DrawSimpReinRes(Document Doc)
        {
            // Every instance created below belongs to this one transaction. If an exception
            // escapes before Commit, disposing the started transaction rolls back everything drawn
            // so far, so a failure leaves no partial drawing.
            using (Transaction transaction = new Transaction(Doc, "绘制简洁计算书"))
            {
                transaction.Start();

                // The three symbols are loaded once, before the loop, from the same folder under
                // SoftPath. The second symbol serves both the start-end and end-end top texts.
                FamilySymbol famFSym1 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\梁配筋模块", "梁下部计算配筋文字", "梁下部计算配筋文字");
                FamilySymbol famFSym2 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\梁配筋模块", "梁上部计算配筋文字", "梁上部计算配筋文字");
                FamilySymbol famFSym3 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\梁配筋模块", "箍筋配筋文字", "箍筋配筋文字");

                // Components are numbered from 1 to BeamCompNum inclusive, so slot 0 of BeamComp
                // is never read. The progress value uses integer division clamped to at least 1.
                // With 250 components, index 1 gives 100*1/250 = 0, raised to 1, and index 125
                // gives 50.
                for (int BeamCompIndex = 1; BeamCompIndex <= Floor_Rev[1].BeamCompNum; BeamCompIndex++)
                {
                    this.MyWinPro.ProSet(Math.Max(100 * BeamCompIndex / Floor_Rev[1].BeamCompNum, 1), true, "正在绘制简洁配筋结果(" + BeamCompIndex.ToString() + "/" + Floor_Rev[1].BeamCompNum.ToString() + ")......");
                    // Pumps the message queue so the progress window can repaint during this long
                    // synchronous loop.
                    Application.DoEvents();

                    // PlotWay selects which components are drawn. 0 draws all of them. 1 and 2
                    // require PlotType1 to equal 1 or 2. 3 and 4 require PlotType2 to equal 1 or
                    // 2. Any other PlotWay value leaves plot false, so nothing is drawn for that
                    // component.
                    bool plot = false;

                    if (PlotWay == 0)
                    {
                        plot = true;
                    }
                    else if (PlotWay == 1 && Floor_Rev[1].BeamComp[BeamCompIndex].PlotType1 == 1)
                    {
                        plot = true;
                    }
                    else if (PlotWay == 2 && Floor_Rev[1].BeamComp[BeamCompIndex].PlotType1 == 2)
                    {
                        plot = true;
                    }
                    else if (PlotWay == 3 && Floor_Rev[1].BeamComp[BeamCompIndex].PlotType2 == 1)
                    {
                        plot = true;
                    }
                    else if (PlotWay == 4 && Floor_Rev[1].BeamComp[BeamCompIndex].PlotType2 == 2)
                    {
                        plot = true;
                    }

                    if (plot)
                    {
                        // BeamSpanIndexList maps this component to indices in BeamSpan_Rev. Each
                        // listed span receives three texts: the bottom text at beamText1.strPt,
                        // the start top text at beamText3.strPt and the end top text at
                        // beamText4.strPt.
                        for (int j = 0; j < Floor_Rev[1].BeamComp[BeamCompIndex].BeamSpanIndexList.Count; j++)
                        {
                            int BeamSpanIndex = Floor_Rev[1].BeamComp[BeamCompIndex].BeamSpanIndexList[j];

                            FamilyInstance fi1 = Doc.Create.NewFamilyInstance(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText1.strPt.ToXYZ(), famFSym1, Floor_Rev[1].view_Rev);
                            LocationPoint lp1 = fi1.Location as LocationPoint;
                            // The axis runs from the insertion point one unit straight up, so the
                            // rotation turns the text in plan about its own insertion point.
                            // strAng is in degrees and is converted to radians for Rotate.
                            Line line1 = Line.CreateBound(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText1.strPt.ToXYZ(), Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText1.strPt.ToXYZ() + new XYZ(0, 0, 1));
                            lp1.Rotate(line1, Math.PI * Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].strAng / 180);
                            // The bottom text is BotVerRebar_old rounded to a whole number. A [VT]
                            // part is appended only when AntiVerRebar divided by 100 reaches 1.
                            // For example, BotVerRebar_old 1256, AntiVerRebar 300 and Ast1 1200
                            // give "1256 [VT]3-12.0".
                            string Str1 = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].BotVerRebar_old.ToString("f0");
                            if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AntiVerRebar / 100 >= 1)
                            {
                                Str1 = Str1 + " [VT]" + (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AntiVerRebar / 100).ToString("f0")
                                    + "-" + (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].Ast1 / 100).ToString("f1"); //底部配筋
                            }
                            // First() throws if the symbol has no parameter named 第一行. That
                            // exception ends the method and the transaction is rolled back. The
                            // same holds for the other three text symbols below.
                            fi1.GetParameters("第一行").First().Set(Str1);

                            FamilyInstance fi2 = Doc.Create.NewFamilyInstance(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText3.strPt.ToXYZ(), famFSym2, Floor_Rev[1].view_Rev);
                            LocationPoint lp2 = fi2.Location as LocationPoint;
                            Line line2 = Line.CreateBound(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText3.strPt.ToXYZ(), Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText3.strPt.ToXYZ() + new XYZ(0, 0, 1));
                            lp2.Rotate(line2, Math.PI * Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].strAng / 180);
                            // The start top text shows only StVerRebar_old rounded to a whole
                            // number. It gets no [VT] suffix.
                            fi2.GetParameters("第一行").First().Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].StVerRebar_old.ToString("f0")); //起始端配筋

                            FamilyInstance fi3 = Doc.Create.NewFamilyInstance(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText4.strPt.ToXYZ(), famFSym2, Floor_Rev[1].view_Rev);
                            LocationPoint lp3 = fi3.Location as LocationPoint;
                            Line line3 = Line.CreateBound(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText4.strPt.ToXYZ(), Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText4.strPt.ToXYZ() + new XYZ(0, 0, 1));
                            lp3.Rotate(line3, Math.PI * Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].strAng / 180);
                            // The end top text mirrors the start text, using beamText4's point and
                            // EndVerRebar_old, with the same rotation angle.
                            fi3.GetParameters("第一行").First().Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].EndVerRebar_old.ToString("f0")); //终止端配筋

                            // One stirrup text is placed for each sub-segment in beamSpanSubList.
                            // A span with an empty list gets none.
                            for (int i = 0; i < Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanSubList.Count; i++)
                            {
                                // The stirrup text sits at the midpoint of the sub-segment. Its Z
                                // is replaced by the view level's elevation, whereas the three
                                // texts above use the Z that strPt.ToXYZ() supplies.
                                XYZ pt = new CMyLine(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanSubList[i].StPt, Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanSubList[i].EndPt).GetMidPt().ToXYZ();
                                pt = new XYZ(pt.X, pt.Y, Floor_Rev[1].view_Rev.GenLevel.Elevation);

                                FamilyInstance fi4 = Doc.Create.NewFamilyInstance(pt, famFSym3, Floor_Rev[1].view_Rev);
                                LocationPoint lp4 = fi4.Location as LocationPoint;
                                Line line4 = Line.CreateBound(pt, pt + new XYZ(0, 0, 1));

                                lp4.Rotate(line4, Math.PI * Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].strAng / 180);

                                string Str4 = null;
                                // The format is "G", then Asv/100 and Asvm/100, each with one
                                // decimal. For example, Asv 200 and Asvm 100 give "G2.0-1.0".
                                Str4 = "G" + (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanSubList[i].Asv / 100).ToString("f1") + "-" + (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanSubList[i].Asvm / 100).ToString("f1");
                                fi4.GetParameters("第一行").First().Set(Str4);//箍筋配筋
                            }
                        }
                    }
                }
                // Progress is set to 100 once the loop ends, before the commit.
                this.MyWinPro.ProSet(100, true, "正在优化图形......");
                Application.DoEvents();

                // Commit makes all placed texts permanent together.
                transaction.Commit();
            }
        }

        //配筋数据从构件同步到梁族
        public void ReinDataToBeamSpan(Document Doc, BEAM001001 beam_001001, string PlotStr = "")
        {
            // Progress is shown once, at 100, before any work starts, and is not updated per
            // component. PlotStr, empty by default, is prefixed to the message.
            this.MyWinPro.ProSet(100, true, PlotStr + "正在同步配筋数据......");
            Application.DoEvents();

            using (Transaction transaction = new Transaction(Doc, "同步配筋数据"))
            {
                transaction.Start();

                // The loop uses the same 1-based, inclusive range as DrawSimpReinRes. Here the
                // filter is the component's IfDraw flag, not PlotWay.
                for (int BeamCompIndex = 1; BeamCompIndex <= Floor_Rev[1].BeamCompNum; BeamCompIndex++)
                {
                    if (Floor_Rev[1].BeamComp[BeamCompIndex].IfDraw)//判断框架生成
                    {
                        for (int j = 0; j < Floor_Rev[1].BeamComp[BeamCompIndex].BeamSpanIndexList.Count; j++)
                        {
                            int BeamSpanIndex = Floor_Rev[1].BeamComp[BeamCompIndex].BeamSpanIndexList[j];

                            //////处理分段箍筋
                            string subStriiStr = null;

                            // The segmented-stirrup string is built only when a span has more than
                            // one stirrup sub-segment. Otherwise SubStriiStr on the span keeps
                            // whatever value it already had. The string starts as null, and C#
                            // concatenation treats null as empty, so the first append yields just
                            // the count.
                            if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList.Count > 1)
                            {
                                // The leading number is Count minus 1. It is based on the list
                                // size, not on how many entries have ifDraw set, so it can exceed
                                // the number of groups that follow.
                                subStriiStr = subStriiStr + (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList.Count - 1).ToString();
                                for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList.Count; k++)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].ifDraw)
                                    {
                                        // Each drawn sub-segment appends ",(sx,sy,ex,ey),", with
                                        // coordinates in one decimal. The four texts follow in the
                                        // fixed order SubSec, SubLev, SubVer, SubStirr. Because
                                        // each group opens with ",(", consecutive groups stay
                                        // comma-separated even though the last text has no
                                        // trailing comma.
                                        subStriiStr = subStriiStr + ",(" + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].StPt.x.ToString("f1") + ",";//存储x坐标
                                        subStriiStr = subStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].StPt.y.ToString("f1") + ",";//存储y坐标

                                        subStriiStr = subStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].EndPt.x.ToString("f1") + ",";//存储x坐标
                                        subStriiStr = subStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].EndPt.y.ToString("f1") + "),";//存储y坐标

                                        // A missing text is written as "0", so every group always
                                        // carries exactly four text fields after its coordinates.
                                        if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubSec.theText != null)
                                        {
                                            subStriiStr = subStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubSec.theText + ",";
                                        }
                                        else
                                        {
                                            subStriiStr = subStriiStr + "0,";
                                        }

                                        if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubLev.theText != null)
                                        {
                                            subStriiStr = subStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubLev.theText + ",";
                                        }
                                        else
                                        {
                                            subStriiStr = subStriiStr + "0,";
                                        }

                                        if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubVer.theText != null)
                                        {
                                            subStriiStr = subStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubVer.theText + ",";
                                        }
                                        else
                                        {
                                            subStriiStr = subStriiStr + "0,";
                                        }

                                        if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubStirr.theText != null)
                                        {
                                            subStriiStr = subStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubStirr.theText;
                                        }
                                        else
                                        {
                                            subStriiStr = subStriiStr + "0";
                                        }
                                    }
                                }
                                // The packed string is stored on the span first. The parameter
                                // loop below reads it back from SubStriiStr rather than from the
                                // local variable.
                                Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStriiStr = subStriiStr;
                            }

                            //////处理附加箍筋
                            string addStriiStr = null;

                            // The additional-stirrup string starts with the item count only when
                            // the list is non-empty. With an empty list, addStriiStr stays null,
                            // and null is stored on the span.
                            if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList.Count > 0)
                            {
                                addStriiStr = addStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList.Count.ToString();
                            }

                            for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList.Count; k++)
                            {
                                // Each item appends ",(x,y)," with one decimal, then Str1 and Str2
                                // (null becomes "0"), then Width and Height as whole numbers. For
                                // example, one item at (100, 200) with both texts null, width 250
                                // and height 500 gives "1,(100.0,200.0),0,0,250,500".
                                addStriiStr = addStriiStr + ",(" + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Pt.x.ToString("f1") + ",";//存储x坐标
                                addStriiStr = addStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Pt.y.ToString("f1") + "),";//存储y坐标

                                if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Str1.theText == null)
                                {
                                    addStriiStr = addStriiStr + "0,";
                                }
                                else
                                {
                                    addStriiStr = addStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Str1.theText + ",";
                                }

                                if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Str2.theText == null)
                                {
                                    addStriiStr = addStriiStr + "0,";
                                }
                                else
                                {
                                    addStriiStr = addStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Str2.theText + ",";
                                }

                                addStriiStr = addStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Width.ToString("f0") + ",";
                                addStriiStr = addStriiStr + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Height.ToString("f0");
                            }

                            // Unlike SubStriiStr, AddStriiStr is overwritten for every span,
                            // including with null when there are no additional stirrups.
                            Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AddStriiStr = addStriiStr;

                            // A single-section span writes to its BeamSpanElement. A multi-section
                            // span writes the same values to every element in beamEles. Parameters
                            // are matched by definition name. Names the element lacks are never
                            // written, and other parameters are left unchanged.
                            if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].ifMultSec == false)
                            {
                                foreach (Parameter Para in Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].BeamSpanElement.Parameters)
                                {
                                    if (Para.Definition.Name == "编号_TORBELOR")//编号
                                    {
                                        // The beam number comes from the owning component's
                                        // NumStr, so every span of one component receives the same
                                        // number.
                                        Para.Set(Floor_Rev[1].BeamComp[BeamCompIndex].NumStr.theText);
                                    }
                                    else if (Para.Definition.Name == "截面_TORBELOR")//截面
                                    {
                                        Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].botText2.theText);
                                    }
                                    else if (Para.Definition.Name == "箍筋_TORBELOR")//箍筋
                                    {
                                        Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].botText4.theText);
                                    }
                                    else if (Para.Definition.Name == "分段数据_TORBELOR")
                                    {
                                        Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStriiStr);
                                    }
                                    else if (Para.Definition.Name == "附加箍筋吊筋_TORBELOR")
                                    {
                                        Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AddStriiStr);
                                    }
                                    else if (Para.Definition.Name == "起始端负筋_TORBELOR")//起始端负筋
                                    {
                                        // The three top-bar parameters take element 0 of theStr
                                        // from beamText3, beamText2 and beamText4 respectively.
                                        // The remaining parameters take whole texts from the
                                        // botText fields.
                                        Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText3.theStr[0]);
                                    }
                                    else if (Para.Definition.Name == "上部通长筋_TORBELOR")//上部通长筋
                                    {
                                        Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText2.theStr[0]);
                                    }
                                    else if (Para.Definition.Name == "终止端负筋_TORBELOR")//终止端负筋
                                    {
                                        Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText4.theStr[0]);
                                    }
                                    else if (Para.Definition.Name == "下部纵筋_TORBELOR")
                                    {
                                        Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].botText1.theText);
                                    }
                                    else if (Para.Definition.Name == "腰筋_TORBELOR")
                                    {
                                        Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].botText3.theText);
                                    }
                                    else if (Para.Definition.Name == "标高高差_TORBELOR")
                                    {
                                        Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].botText5.theText);
                                    }
                                }
                            }
                            else
                            {
                                // The multi-section branch repeats the single-section
                                // name-to-value mapping unchanged, once for each element in
                                // beamEles. A change to one mapping has to be made in both
                                // branches.
                                for (int j1 = 0; j1 < Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamEles.Count; j1++)
                                {
                                    foreach (Parameter Para in Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamEles[j1].BeamEleElement.Parameters)
                                    {
                                        if (Para.Definition.Name == "编号_TORBELOR")//编号
                                        {
                                            Para.Set(Floor_Rev[1].BeamComp[BeamCompIndex].NumStr.theText);
                                        }
                                        else if (Para.Definition.Name == "截面_TORBELOR")//截面
                                        {
                                            Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].botText2.theText);
                                        }
                                        else if (Para.Definition.Name == "箍筋_TORBELOR")//箍筋
                                        {
                                            Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].botText4.theText);
                                        }
                                        else if (Para.Definition.Name == "分段数据_TORBELOR")
                                        {
                                            Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStriiStr);
                                        }
                                        else if (Para.Definition.Name == "附加箍筋吊筋_TORBELOR")
                                        {
                                            Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AddStriiStr);
                                        }
                                        else if (Para.Definition.Name == "起始端负筋_TORBELOR")//起始端负筋
                                        {
                                            Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText3.theStr[0]);
                                        }
                                        else if (Para.Definition.Name == "上部通长筋_TORBELOR")//上部通长筋
                                        {
                                            Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText2.theStr[0]);
                                        }
                                        else if (Para.Definition.Name == "终止端负筋_TORBELOR")//终止端负筋
                                        {
                                            Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamText4.theStr[0]);
                                        }
                                        else if (Para.Definition.Name == "下部纵筋_TORBELOR")
                                        {
                                            Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].botText1.theText);
                                        }
                                        else if (Para.Definition.Name == "腰筋_TORBELOR")
                                        {
                                            Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].botText3.theText);
                                        }
                                        else if (Para.Definition.Name == "标高高差_TORBELOR")
                                        {
                                            Para.Set(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].botText5.theText);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Commit applies all parameter writes for every drawn component at once. An
                // exception before this point rolls all of them back.
                transaction.Commit();
            }
        }
    }
}
