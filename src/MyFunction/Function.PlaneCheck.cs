/*
 * Runs a structural plan check on the active engineering plan view in Revit and collects the
 * problems it finds as placed warnings. It first confirms that the document has a save path and an
 * active related model that exists in the document. It then loads the columns and walls of the
 * nearest level above into one CSimProject_Rev, and the beams, columns, walls and plates of the
 * current plan into another. Member relations are built on the current floor. Checks switched on
 * by flags from PLANE006001 then compare beams, columns, walls and plates, and upper against lower
 * columns and walls. Every issue goes into the current floor's ImportErrorInfo, which is shown as
 * a list at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using System.Diagnostics;
using MyMath;
using MyClass;
using MyWindows;
using MyProjectInfo;

namespace MyFunction
{
    public static partial class Function
    {
        /// <summary>
        /// Reports only through message boxes, a task dialog or the final result list, and returns
        /// nothing. Each early return happens either before a progress window exists or right after
        /// the open one is closed.
        /// </summary>
        public static void PlaneCheck(ExternalCommandData commandData)
        {
            UIApplication uiApp = commandData.Application;
            UIDocument uiDoc = commandData.Application.ActiveUIDocument;
            Document doc = uiDoc.Document;

            // ModelID stays 0 unless an active, existing model relation is found. ModelState
            // records how far the setup checks got: 0 means no save path, 1 means a path but no
            // usable active model, and 2 means ready to check. The branches at the end of the
            // method act on this value.
            int ModelID = 0;
            int ModelState = 0;//是模型文件

            //进入运行程序之前确保项目已和Revit、PKPM模型关联好
            MyProjectInfo.PLANE001001 planeset = new MyProjectInfo.PLANE001001();
            // Model relations are loaded only when GetRevitModelPath reports a path. The loop does
            // not stop at the first hit, so if several active relations exist the last one in
            // ModelRelate sets ModelID. An active relation whose model is missing from the
            // document ends the command at once with a prompt to export it first.
            if (planeset.GetRevitModelPath(doc, commandData, false))
            {
                ModelState = 1;
                planeset.LoadModelRelateData();
                for (int i = 0; i < planeset.ModelRelate.Count; i++)
                {
                    if (planeset.ModelRelate[i].IfActiv)
                    {
                        if (IfModelExist(doc, planeset.ModelRelate[i].ModelId))
                        {
                            ModelID = planeset.ModelRelate[i].ModelId;
                            ModelState = 2;
                        }
                        else
                        {
                            MessageBox.Show("未检测到活动模型对应的Revit模型，请先进行导出！");
                            return;
                        }
                    }
                }
            }

            // Only state 2 runs the checks. States 0 and 1 fall to the branches at the end.
            if (ModelState == 2)
            {
                //是否为平面视图
                bool ifprivew = false;
                // The active view counts only when its id matches one of the open UI views.
                // Otherwise ifprivew stays false, and the final else shows the message asking to
                // put the focus in a plan view.
                IList<UIView> opendocs = uiDoc.GetOpenUIViews();
                foreach (UIView ovview in opendocs)
                {
                    if (ovview.ViewId == doc.ActiveView.Id)//激活视图在打开视图中
                    {
                        ifprivew = true;
                        break;
                    }
                }
                if (ifprivew)
                {
                    // The view type is compared by its enum name, so only EngineeringPlan views
                    // pass. Floor plans, sections and 3D views get the same focus message.
                    if (doc.ActiveView.ViewType.ToString() != "EngineeringPlan") //不是平面图
                    {
                        ifprivew = false;
                    }
                }
                if (ifprivew)
                {
                    //读取数据信息
                    MyProjectInfo.PLANE006001 beam006 = new MyProjectInfo.PLANE006001();
                    // LoadData must run before the switches Bl1 to Bl5 are read below. Each switch
                    // enables one group of checks.
                    beam006.LoadData(commandData);

                    //模型楼层等数据
                    List<Level> Levels = new List<Level>();
                    FilteredElementCollector collector1 = new FilteredElementCollector(doc);
                    // All Level elements of the document are examined, not only those shown in the
                    // view.
                    IList<Element> Level = collector1.OfClass(typeof(Level)).ToElements();
                    foreach (Element e in Level)
                    {
                        //只有当前活动模型相关的标高才参与计算
                        if (e.GetParameters("模型ID集_TORBELOR").First().AsString() != null)
                        {
                            // The parameter holds a comma-separated list of model ids. A level is
                            // kept only when ModelID appears as an exact entry, so id 1 does not
                            // match "12,13". The elevation must be strictly greater than the
                            // active plan's level, so the current level itself is left out.
                            if (e.GetParameters("模型ID集_TORBELOR").First().AsString().Split(',').Contains(ModelID.ToString()))
                            {
                                if ((e as Level).Elevation > doc.ActiveView.GenLevel.Elevation) //只对标高大于当前平面图所在标高及以上层进行平面检查
                                {
                                    Levels.Add(e as Level);
                                }
                            }
                        }

                    }
                    // Sorting by ascending elevation makes Levels.First() the nearest level above
                    // the current plan. That is the only level loaded later.
                    Levels.Sort(delegate (Level a, Level b)
                    {
                        return a.Elevation.CompareTo(b.Elevation);
                    });

                    // The loaders take a list of model ids; here it holds just the active ModelID.
                    List<int> ModelIdList = new List<int>();
                    ModelIdList.Add(ModelID);

                    //构建平面构件关系前获取上层构件截面信息
                    MyProjectInfo.CSimProject_Rev csim1 = new MyProjectInfo.CSimProject_Rev(commandData);
                    // The same rectangle positions both progress windows and the final result
                    // list.
                    Rectangle MyRec = GetWindowRectangle(commandData);
                    csim1.MyWinPro = new TheWindows(MyRec);
                    // The progress window is shown with the current process's main window as its
                    // owner, wrapped for Windows Forms, so it stays tied to that window.
                    IntPtr revitProcess1 = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle; //获取当前程序的进程      
                    WindowWrapper ww1 = new WindowWrapper(revitProcess1); //获取当前应用程序
                    csim1.MyWinPro.Show(ww1); //显示进度窗体
                    try
                    {
                        // With no level above, csim1 gets no floor data. Both Bl5 checks test
                        // Levels.Count again before reading csim1 for the same reason.
                        if (Levels.Count > 0)
                        {
                            csim1.GetTheFloorInfo_Rev(Levels.First());
                            csim1.GetColumnInfo_Rev(doc, ModelIdList, "");
                            csim1.GetWallInfo_Rev(doc, ModelIdList, 0, true, "");
                        }
                        // The window is closed on both the normal and the exception path. Any
                        // exception while loading the upper floor ends the command with a generic
                        // failure message, before any check runs.
                        csim1.MyWinPro.Close();
                    }
                    catch
                    {
                        csim1.MyWinPro.Close();
                        MessageBox.Show("进行平面检查时发生异常，程序已终止！");
                        return;
                    }



                    //构建平面构件关系前获取当前平面构件信息，遍历构件查找构件关系
                    MyProjectInfo.CSimProject_Rev csim = new MyProjectInfo.CSimProject_Rev(commandData);
                    csim.MyWinPro = new TheWindows(MyRec);
                    IntPtr revitProcess = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle; //获取当前程序的进程      
                    WindowWrapper ww = new WindowWrapper(revitProcess); //获取当前应用程序
                    csim.MyWinPro.Show(ww); //显示进度窗体
                    try
                    {
                        // The floor comes from the active plan view, followed by beam spans,
                        // columns, walls and plates of the active model, all loaded before
                        // relations are built.
                        csim.GetTheFloorInfo_Rev(doc.ActiveView as ViewPlan, "");
                        csim.GetBeamSpanInfo_Rev(doc, ModelIdList);
                        csim.GetColumnInfo_Rev(doc, ModelIdList, "");
                        csim.GetWallInfo_Rev(doc, ModelIdList, 0, true, "");
                        csim.GetPlateInfo_Rev(doc, ModelID);
                        // Each ProSet is followed by DoEvents so the progress window can repaint
                        // its text while the long work continues on the UI thread.
                        csim.MyWinPro.ProSet(100, true, "正在建立梁、柱、墙关联......");
                        System.Windows.Forms.Application.DoEvents();
                        // The checks below read relation fields such as StZuNum, StBeamNum,
                        // StWallNum, BeamList and WallList. BuildReleBCW therefore sits after
                        // every loader and before the first check.
                        csim.BuildReleBCW(true, 30);//建立构件关系

                        //次梁高不高于主梁
                        if (beam006.Bl4)
                        {
                            // A span counts as a secondary beam at one end when that end has no
                            // column and no wall but does have a beam. If its height H exceeds
                            // that beam's, "secondary beam taller than main beam" is placed at
                            // that end's point. For example, a 600 high span framing into a 500
                            // high span gets one warning.
                            csim.MyWinPro.ProSet(100, true, "正在检查主次梁关系......");
                            System.Windows.Forms.Application.DoEvents();
                            // Floor_Rev[1] is the single loaded floor and its member arrays are
                            // indexed from 1, so loops run from 1 to the count inclusive. A member
                            // number of 0 means no member, which is why StBeamNum > 0 is tested
                            // before indexing.
                            for (int i = 1; i <= csim.Floor_Rev[1].BeamSpanNum_Rev; i++)
                            {
                                if (csim.Floor_Rev[1].BeamSpan_Rev[i].StZuNum == 0 && csim.Floor_Rev[1].BeamSpan_Rev[i].StWallNum == 0)//无始端柱或始端墙
                                {
                                    if (csim.Floor_Rev[1].BeamSpan_Rev[i].StBeamNum > 0)//始端梁有主梁
                                    {
                                        int ID = csim.Floor_Rev[1].BeamSpan_Rev[i].StBeamNum;
                                        if (csim.Floor_Rev[1].BeamSpan_Rev[i].H > csim.Floor_Rev[1].BeamSpan_Rev[ID].H)
                                        {
                                            ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("梁校审", "次梁比主梁高", csim.Floor_Rev[1].BeamSpan_Rev[i].GetPt(true).ToXYZ(), doc.ActiveView, 1.5);
                                            csim.ImportErrorInfo.Add(eoFormContent);
                                        }
                                    }

                                }
                                // The same test applies at the span's end, using EndBeamNum and
                                // the end point from GetPt(false).
                                if (csim.Floor_Rev[1].BeamSpan_Rev[i].EndZuNum == 0 && csim.Floor_Rev[1].BeamSpan_Rev[i].EndWallNum == 0)//无末端柱或末端墙
                                {
                                    if (csim.Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum > 0)//末端梁有主梁
                                    {
                                        int ID = csim.Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum;
                                        if (csim.Floor_Rev[1].BeamSpan_Rev[i].H > csim.Floor_Rev[1].BeamSpan_Rev[ID].H)
                                        {
                                            ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("梁校审", "次梁比主梁高", csim.Floor_Rev[1].BeamSpan_Rev[i].GetPt(false).ToXYZ(), doc.ActiveView, 1.5);
                                            csim.ImportErrorInfo.Add(eoFormContent);
                                        }
                                    }

                                }
                            }
                        }

                        //梁柱关系是否正确
                        if (beam006.Bl1)
                        {
                            // This is the beam-column check: each column is compared with the
                            // straight beams in its BeamList.
                            csim.MyWinPro.ProSet(100, true, "正在检查梁、柱关系......");
                            System.Windows.Forms.Application.DoEvents();
                            for (int i = 1; i <= csim.Floor_Rev[1].ColumnNum_Rev; i++)
                            {
                                // line1 joins the midpoints of sides Line2 and Line4, and line2
                                // joins those of Line1 and Line3, giving the column's two centre
                                // axes. A beam parallel to line1 (tolerance 0.1) is measured
                                // against the column's H, and one parallel to line2 against its B.
                                // A beam parallel to neither axis is not checked.
                                CMyLine line1 = new CMyLine(csim.Floor_Rev[1].Column_Rev[i].Line2.GetMidPt(), csim.Floor_Rev[1].Column_Rev[i].Line4.GetMidPt());
                                CMyLine line2 = new CMyLine(csim.Floor_Rev[1].Column_Rev[i].Line1.GetMidPt(), csim.Floor_Rev[1].Column_Rev[i].Line3.GetMidPt());
                                for (int j = 0; j < csim.Floor_Rev[1].Column_Rev[i].BeamList.Count; j++)
                                {
                                    // Arc spans (IsCyclic) are skipped, so only straight spans are
                                    // measured against the column axes.
                                    if (!csim.Floor_Rev[1].BeamSpan_Rev[csim.Floor_Rev[1].Column_Rev[i].BeamList[j]].IsCyclic)
                                    {
                                        CMyLine line3 = csim.Floor_Rev[1].BeamSpan_Rev[csim.Floor_Rev[1].Column_Rev[i].BeamList[j]].GetLine();
                                        double offset1 = csim.Floor_Rev[1].BeamSpan_Rev[csim.Floor_Rev[1].Column_Rev[i].BeamList[j]].B;
                                        if (MathCal.IfParallel(line1, line3, 0.1))
                                        {

                                            // d is the distance between the beam axis and the
                                            // column axis. A beam more than 5 wider than the
                                            // column gives "beam wider than column". Otherwise,
                                            // H/2 - d < B/2 - 5 means the beam side sits more than
                                            // 5 outside the column face. Example with column H 500
                                            // and beam B 300: d 100 gives 150 against 145,
                                            // aligned; d 120 gives 130 against 145, "beam not
                                            // aligned with column".
                                            double d = MathCal.CalDist(line1, line3, 0.001);
                                            if (offset1 > csim.Floor_Rev[1].Column_Rev[i].H + 5) //应该允许一定的浮动
                                            {
                                                ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("梁校审", "梁比柱宽", csim.Floor_Rev[1].Column_Rev[i].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                csim.ImportErrorInfo.Add(eoFormContent);
                                                // Pushing j past the count ends the loop over this
                                                // column's beams, so each column gets at most one
                                                // beam-column warning.
                                                j = csim.Floor_Rev[1].Column_Rev[i].BeamList.Count + 2;
                                            }
                                            else if (csim.Floor_Rev[1].Column_Rev[i].H / 2 - d < offset1 / 2.0 - 5.0)//应该允许一定的浮动
                                            {
                                                ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("梁校审", "梁与柱未对齐", csim.Floor_Rev[1].Column_Rev[i].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                csim.ImportErrorInfo.Add(eoFormContent);
                                                j = csim.Floor_Rev[1].Column_Rev[i].BeamList.Count + 2;
                                            }

                                        }
                                        else if (MathCal.IfParallel(line2, line3, 0.1))
                                        {
                                            // This mirrors the test above for the other axis,
                                            // using the column's B in place of H.
                                            double d = MathCal.CalDist(line2, line3, 0.001);
                                            if (offset1 > csim.Floor_Rev[1].Column_Rev[i].B + 5)//应该允许一定的浮动
                                            {
                                                ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("梁校审", "梁比柱宽", csim.Floor_Rev[1].Column_Rev[i].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                csim.ImportErrorInfo.Add(eoFormContent);
                                                j = csim.Floor_Rev[1].Column_Rev[i].BeamList.Count + 2;
                                            }
                                            else if (csim.Floor_Rev[1].Column_Rev[i].B / 2 - d < offset1 / 2.0 - 5.0)//应该允许一定的浮动
                                            {
                                                ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("梁校审", "梁与柱未对齐", csim.Floor_Rev[1].Column_Rev[i].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                csim.ImportErrorInfo.Add(eoFormContent);
                                                j = csim.Floor_Rev[1].Column_Rev[i].BeamList.Count + 2;
                                            }
                                        }
                                    }

                                }

                            }

                        }

                        //是否存在相交构件，墙柱关系是否正确
                        if (beam006.Bl2)
                        {
                            // The wall-column check follows the beam-column check exactly, using
                            // the column's WallList and wall thickness B with wall labels. It also
                            // stops at the first warning per column.
                            csim.MyWinPro.ProSet(100, true, "正在检查墙、柱关系......");
                            System.Windows.Forms.Application.DoEvents();
                            for (int i = 1; i <= csim.Floor_Rev[1].ColumnNum_Rev; i++)
                            {
                                CMyLine line1 = new CMyLine(csim.Floor_Rev[1].Column_Rev[i].Line2.GetMidPt(), csim.Floor_Rev[1].Column_Rev[i].Line4.GetMidPt());
                                CMyLine line2 = new CMyLine(csim.Floor_Rev[1].Column_Rev[i].Line1.GetMidPt(), csim.Floor_Rev[1].Column_Rev[i].Line3.GetMidPt());
                                for (int j = 0; j < csim.Floor_Rev[1].Column_Rev[i].WallList.Count; j++)
                                {
                                    // Arc walls are skipped, just as arc beams are above.
                                    if (!csim.Floor_Rev[1].Wall_Rev[csim.Floor_Rev[1].Column_Rev[i].WallList[j]].IsCyclic)
                                    {
                                        CMyLine line3 = csim.Floor_Rev[1].Wall_Rev[csim.Floor_Rev[1].Column_Rev[i].WallList[j]].GetLine();
                                        double offset1 = csim.Floor_Rev[1].Wall_Rev[csim.Floor_Rev[1].Column_Rev[i].WallList[j]].B;
                                        if (MathCal.IfParallel(line1, line3, 0.1))
                                        {
                                            double d = MathCal.CalDist(line1, line3, 0.001);
                                            if (offset1 > csim.Floor_Rev[1].Column_Rev[i].H + 5) //应该允许一定的浮动
                                            {
                                                ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("墙校审", "墙比柱宽", csim.Floor_Rev[1].Column_Rev[i].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                csim.ImportErrorInfo.Add(eoFormContent);
                                                j = csim.Floor_Rev[1].Column_Rev[i].WallList.Count + 2;
                                            }
                                            else if (csim.Floor_Rev[1].Column_Rev[i].H / 2 - d < offset1 / 2.0 - 5.0)//应该允许一定的浮动
                                            {
                                                ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("墙校审", "墙与柱未对齐", csim.Floor_Rev[1].Column_Rev[i].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                csim.ImportErrorInfo.Add(eoFormContent);
                                                j = csim.Floor_Rev[1].Column_Rev[i].WallList.Count + 2;
                                            }
                                        }
                                        else if (MathCal.IfParallel(line2, line3, 0.1))
                                        {
                                            double d = MathCal.CalDist(line2, line3, 0.001);
                                            if (offset1 > csim.Floor_Rev[1].Column_Rev[i].B + 5)//应该允许一定的浮动
                                            {
                                                ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("墙校审", "墙比柱宽", csim.Floor_Rev[1].Column_Rev[i].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                csim.ImportErrorInfo.Add(eoFormContent);
                                                j = csim.Floor_Rev[1].Column_Rev[i].WallList.Count + 2;
                                            }
                                            else if (csim.Floor_Rev[1].Column_Rev[i].B / 2 - d < offset1 / 2.0 - 5.0)//应该允许一定的浮动
                                            {
                                                ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("墙校审", "墙与柱未对齐", csim.Floor_Rev[1].Column_Rev[i].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                csim.ImportErrorInfo.Add(eoFormContent);
                                                j = csim.Floor_Rev[1].Column_Rev[i].WallList.Count + 2;
                                            }
                                        }
                                    }

                                }

                            }

                        }

                        //梁墙关系是否正确
                        if (beam006.Bl1)
                        {
                            // The beam-wall check runs under the same Bl1 switch as the
                            // beam-column check and sets no progress text of its own. A span end
                            // is tested only when there is no column there, a wall number is
                            // recorded, the matching WallLink flag is set and the wall is
                            // straight.
                            for (int i = 1; i <= csim.Floor_Rev[1].BeamSpanNum_Rev; i++)
                            {
                                if (!csim.Floor_Rev[1].BeamSpan_Rev[i].IsCyclic)
                                {
                                    if (csim.Floor_Rev[1].BeamSpan_Rev[i].StZuNum == 0 && csim.Floor_Rev[1].BeamSpan_Rev[i].StWallNum > 0 && csim.Floor_Rev[1].BeamSpan_Rev[i].StWallLink)
                                    {
                                        int ID = csim.Floor_Rev[1].BeamSpan_Rev[i].StWallNum;
                                        if (!csim.Floor_Rev[1].Wall_Rev[ID].IsCyclic)
                                        {

                                            CMyLine line1 = csim.Floor_Rev[1].BeamSpan_Rev[i].GetLine();
                                            CMyLine line2 = csim.Floor_Rev[1].Wall_Rev[ID].GetLine();
                                            int offset1 = csim.Floor_Rev[1].BeamSpan_Rev[i].B;
                                            if (MathCal.IfParallel(line1, line2, 0.1))
                                            {
                                                // The width and alignment rules are the same as for
                                                // columns, using the wall thickness. Example with
                                                // wall B 200, beam B 200 and d 10: 100 - 10 = 90
                                                // against 100 - 5 = 95, so "beam not aligned with
                                                // wall" is placed at the span start.
                                                double d = MathCal.CalDist(line1, line2, 0.001);
                                                if (offset1 > csim.Floor_Rev[1].Wall_Rev[ID].B + 5)//应该允许一定的浮动
                                                {
                                                    ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("梁校审", "梁比墙宽", csim.Floor_Rev[1].BeamSpan_Rev[i].GetPt(true).ToXYZ(), doc.ActiveView, 1.5);
                                                    csim.ImportErrorInfo.Add(eoFormContent);
                                                }
                                                else if (csim.Floor_Rev[1].Wall_Rev[ID].B / 2.0 - d < offset1 / 2 - 5.0)//应该允许一定的浮动
                                                {
                                                    ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("梁校审", "梁与墙未对齐", csim.Floor_Rev[1].BeamSpan_Rev[i].GetPt(true).ToXYZ(), doc.ActiveView, 1.5);
                                                    csim.ImportErrorInfo.Add(eoFormContent);
                                                }
                                            }
                                        }
                                    }
                                    // The same test applies at the span's end. Its warnings go to
                                    // the end point from GetPt(false).
                                    if (csim.Floor_Rev[1].BeamSpan_Rev[i].EndZuNum == 0 && csim.Floor_Rev[1].BeamSpan_Rev[i].EndWallNum > 0 && csim.Floor_Rev[1].BeamSpan_Rev[i].EndWallLink)
                                    {
                                        int ID = csim.Floor_Rev[1].BeamSpan_Rev[i].EndWallNum;
                                        if (!csim.Floor_Rev[1].Wall_Rev[ID].IsCyclic)
                                        {

                                            CMyLine line1 = csim.Floor_Rev[1].BeamSpan_Rev[i].GetLine();
                                            CMyLine line2 = csim.Floor_Rev[1].Wall_Rev[ID].GetLine();
                                            int offset1 = csim.Floor_Rev[1].BeamSpan_Rev[i].B;
                                            if (MathCal.IfParallel(line1, line2, 0.1))
                                            {
                                                double d = MathCal.CalDist(line1, line2, 0.001);
                                                if (offset1 > csim.Floor_Rev[1].Wall_Rev[ID].B + 5)//应该允许一定的浮动
                                                {
                                                    ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("梁校审", "梁比墙宽", csim.Floor_Rev[1].BeamSpan_Rev[i].GetPt(false).ToXYZ(), doc.ActiveView, 1.5);
                                                    csim.ImportErrorInfo.Add(eoFormContent);
                                                }
                                                else if (csim.Floor_Rev[1].Wall_Rev[ID].B / 2.0 - d < offset1 / 2 - 5.0)//应该允许一定的浮动
                                                {
                                                    ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("梁校审", "梁与墙未对齐", csim.Floor_Rev[1].BeamSpan_Rev[i].GetPt(false).ToXYZ(), doc.ActiveView, 1.5);
                                                    csim.ImportErrorInfo.Add(eoFormContent);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //梁板关系是否正确
                        if (beam006.Bl3)
                        {
                            // The beam-plate check pairs every plate with every beam span taller
                            // than 100 and looks for plate edges lying along a beam that does not
                            // hold the plate.
                            csim.MyWinPro.ProSet(100, true, "正在检查梁、板关系......");
                            System.Windows.Forms.Application.DoEvents();
                            for (int i = 1; i <= csim.Floor_Rev[1].PlateNum_Rev; i++)
                            {

                                // LoveA and LoveB combine the plate's level offset with its
                                // thickness. LoveC and LoveD do the same for the beam, using the
                                // mean of its start and end offsets plus ZLevOffset, and its
                                // height H. A beam is a candidate when LoveA exceeds LoveC or
                                // LoveB exceeds LoveD by more than 0.01. Example with plate offset
                                // 0, thickness 120, beam offsets 0 and H 500: 120 against 500 and
                                // -120 against 0, so it is not a candidate. A plate offset of -600
                                // gives LoveA 720 > 500, a candidate.
                                double LoveA = -1 * csim.Floor_Rev[1].Plate_Rev[i].LevOffset + csim.Floor_Rev[1].Plate_Rev[i].Thick;
                                double LoveB = csim.Floor_Rev[1].Plate_Rev[i].LevOffset - csim.Floor_Rev[1].Plate_Rev[i].Thick;

                                for (int j = 1; j <= csim.Floor_Rev[1].BeamSpanNum_Rev; j++)
                                {
                                    if (csim.Floor_Rev[1].BeamSpan_Rev[j].H > 100)
                                    {
                                        int B = csim.Floor_Rev[1].BeamSpan_Rev[j].B;
                                        int H = csim.Floor_Rev[1].BeamSpan_Rev[j].H;
                                        double Lov1 = csim.Floor_Rev[1].BeamSpan_Rev[j].StLevOffset;
                                        double Lov2 = csim.Floor_Rev[1].BeamSpan_Rev[j].EndLevOffset;
                                        double Lov3 = csim.Floor_Rev[1].BeamSpan_Rev[j].ZLevOffset;

                                        double LoveC = -1 * ((Lov1 + Lov2) / 2.0 + Lov3) + H;
                                        double LoveD = (Lov1 + Lov2) / 2.0 + Lov3; ;

                                        if (LoveA > LoveC + 0.01 || LoveB > LoveD + 0.01)
                                        {
                                            if (!csim.Floor_Rev[1].BeamSpan_Rev[j].IsCyclic)
                                            {
                                                // For a straight beam, both ends of an outline edge
                                                // must have their perpendicular feet within the span
                                                // (tolerance 1) and lie within B/2 + 5 of the beam
                                                // axis, so the edge runs along the beam. With B 300
                                                // the limit is 155. The first such edge reports
                                                // "beam does not hold the plate" at the plate's
                                                // centre.
                                                CMyLine line1 = csim.Floor_Rev[1].BeamSpan_Rev[j].GetLine();
                                                for (int k = 0; k < csim.Floor_Rev[1].Plate_Rev[i].OutLineList.Count; k++)
                                                {
                                                    CMyPoint pt1 = csim.Floor_Rev[1].Plate_Rev[i].OutLineList[k].GetPoint(true);
                                                    CMyPoint pt2 = csim.Floor_Rev[1].Plate_Rev[i].OutLineList[k].GetPoint(false);

                                                    CMyPoint footpt1 = MathCal.Calfoot(line1, pt1, 0.001);
                                                    CMyPoint footpt2 = MathCal.Calfoot(line1, pt2, 0.001);
                                                    if (MathCal.IfOnLine(line1, footpt1,1) && MathCal.IfOnLine(line1, footpt2,1))//垂足在梁的范围内
                                                    {
                                                        //梁板距离梁宽一半就算兜住板，此方法不太准确可能报错误或遗漏错误
                                                        if (MathCal.CalDist(line1, pt1, 0.001) < B / 2+5 && MathCal.CalDist(line1, pt2, 0.001) < B / 2+5)
                                                        {
                                                            CMyPoint middPt = csim.Floor_Rev[1].Plate_Rev[i].GetCenterPt2();
                                                            ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("板校审", "梁未兜住板", middPt.ToXYZ(), doc.ActiveView, 1.5);
                                                            csim.ImportErrorInfo.Add(eoFormContent);
                                                            // Pushing k and j past their counts leaves both the
                                                            // edge loop and the beam loop. Each plate therefore
                                                            // gets at most one warning, and the check moves on
                                                            // to the next plate.
                                                            k = csim.Floor_Rev[1].Plate_Rev[i].OutLineList.Count + 2;
                                                            j = csim.Floor_Rev[1].BeamSpanNum_Rev + 2;
                                                        }
                                                    }
                                                }
                                            }
                                            else//弧梁
                                            {
                                                // For an arc span, the start, end and on-arc points
                                                // are multiplied by 304.8 with Z set to 0. The
                                                // circle through these three points then gives the
                                                // centre and radius used for the edge test.
                                                CMyPoint arcstpt = new CMyPoint(csim.Floor_Rev[1].BeamSpan_Rev[j].StPt.X * 304.8, csim.Floor_Rev[1].BeamSpan_Rev[j].StPt.Y * 304.8, 0);
                                                CMyPoint arcendpt = new CMyPoint(csim.Floor_Rev[1].BeamSpan_Rev[j].EndPt.X * 304.8, csim.Floor_Rev[1].BeamSpan_Rev[j].EndPt.Y * 304.8, 0);
                                                CMyPoint arconPt = new CMyPoint(csim.Floor_Rev[1].BeamSpan_Rev[j].PtOnArc.X * 304.8, csim.Floor_Rev[1].BeamSpan_Rev[j].PtOnArc.Y * 304.8, 0);
                                                CMyPoint arccenter = MathCal.GetArcCenter(arcstpt, arcendpt, arconPt);
                                                double arcr = MathCal.GetArcRadius(arcstpt, arcendpt, arconPt);

                                                for (int k = 0; k < csim.Floor_Rev[1].Plate_Rev[i].OutLineList.Count; k++)
                                                {
                                                    CMyPoint pt1 = csim.Floor_Rev[1].Plate_Rev[i].OutLineList[k].GetPoint(true);
                                                    CMyPoint pt2 = csim.Floor_Rev[1].Plate_Rev[i].OutLineList[k].GetPoint(false);
                                                    CMyLine line1 = new CMyLine(arccenter, pt1);
                                                    CMyLine line2 = new CMyLine(arccenter, pt2);
                                                    // Radial gap between the arc and each edge end,
                                                    // measured the same on either side of the arc.
                                                    double d1 = Math.Abs(arcr - MathCal.CalDist(arccenter, pt1));
                                                    double d2 = Math.Abs(arcr - MathCal.CalDist(arccenter, pt2));
                                                    // An edge counts as lying on the arc beam when both
                                                    // of its ends have radial gaps under B/2 + 5.
                                                    // Example with radius 5000 and B 300: an end 4900
                                                    // from the centre has a gap of 100, which is under
                                                    // 155. Reporting and loop exit match the straight
                                                    // case.
                                                    if (d1 < B / 2 + 5 && d2 < B / 2 + 5 && H > 100) //梁板距离梁宽一半就算兜住板
                                                    {
                                                        CMyPoint middPt = csim.Floor_Rev[1].Plate_Rev[i].GetCenterPt2();
                                                        ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("板校审", "梁未兜住板", middPt.ToXYZ(), doc.ActiveView, 1.5);
                                                        csim.ImportErrorInfo.Add(eoFormContent);
                                                        k = csim.Floor_Rev[1].Plate_Rev[i].OutLineList.Count + 2;
                                                        j = csim.Floor_Rev[1].BeamSpanNum_Rev + 2;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //上下柱尺寸对齐
                        if (beam006.Bl5)
                        {
                            // The upper-lower column check needs csim1's data, so it is skipped
                            // when no level lies above. Braces are excluded on both floors through
                            // IfBrace == 0.
                            if (Levels.Count > 0)
                            {
                                for (int j = 1; j <= csim1.Floor_Rev[1].ColumnNum_Rev; j++)
                                {
                                    if (csim1.Floor_Rev[1].Column_Rev[j].IfBrace == 0)
                                    {
                                        // GetOutline is called on the upper column before its
                                        // sides Line1 to Line4 are read. The end points of Line1
                                        // and Line3 serve as the four corner points tested against
                                        // lower columns.
                                        csim1.Floor_Rev[1].Column_Rev[j].GetOutline();
                                        CMyLine line1 = new CMyLine(csim1.Floor_Rev[1].Column_Rev[j].Line2.GetMidPt(), csim1.Floor_Rev[1].Column_Rev[j].Line4.GetMidPt());
                                        CMyLine line2 = new CMyLine(csim1.Floor_Rev[1].Column_Rev[j].Line1.GetMidPt(), csim1.Floor_Rev[1].Column_Rev[j].Line3.GetMidPt());
                                        double B1 = csim1.Floor_Rev[1].Column_Rev[j].B;
                                        double H1 = csim1.Floor_Rev[1].Column_Rev[j].H;
                                        CMyPoint pt1 = csim1.Floor_Rev[1].Column_Rev[j].Line1.GetPoint(true);
                                        CMyPoint pt2 = csim1.Floor_Rev[1].Column_Rev[j].Line1.GetPoint(false);
                                        CMyPoint pt3 = csim1.Floor_Rev[1].Column_Rev[j].Line3.GetPoint(true);
                                        CMyPoint pt4 = csim1.Floor_Rev[1].Column_Rev[j].Line3.GetPoint(false);
                                        for (int k = 1; k <= csim.Floor_Rev[1].ColumnNum_Rev; k++)
                                        {
                                            if (csim.Floor_Rev[1].Column_Rev[k].IfBrace == 0)
                                            {
                                                // A lower column matches when its ColumnRec contains
                                                // any of the four upper corners within 0.01. The
                                                // single | evaluates all four IfIn calls rather than
                                                // stopping at the first hit.
                                                if (MathCal.IfIn(csim.Floor_Rev[1].Column_Rev[k].ColumnRec, pt1, 0.01) | MathCal.IfIn(csim.Floor_Rev[1].Column_Rev[k].ColumnRec, pt2, 0.01) | MathCal.IfIn(csim.Floor_Rev[1].Column_Rev[k].ColumnRec, pt3, 0.01) | MathCal.IfIn(csim.Floor_Rev[1].Column_Rev[k].ColumnRec, pt4, 0.01))
                                                {
                                                    CMyLine line3 = new CMyLine(csim.Floor_Rev[1].Column_Rev[k].Line2.GetMidPt(), csim.Floor_Rev[1].Column_Rev[k].Line4.GetMidPt());
                                                    CMyLine line4 = new CMyLine(csim.Floor_Rev[1].Column_Rev[k].Line1.GetMidPt(), csim.Floor_Rev[1].Column_Rev[k].Line3.GetMidPt());
                                                    double B2 = csim.Floor_Rev[1].Column_Rev[k].B;
                                                    double H2 = csim.Floor_Rev[1].Column_Rev[k].H;
                                                    // When the axes line up (line1 parallel to line3),
                                                    // an upper B or H larger than the lower one gives
                                                    // "upper column larger than lower column". Otherwise
                                                    // each axis offset is tested with a tolerance of 5.
                                                    // Example with H2 600, H1 500: d1 60 gives 240
                                                    // against 245, "columns not aligned"; d1 40 gives
                                                    // 260, aligned.
                                                    if (MathCal.IfParallel(line1, line3, 0.1))
                                                    {
                                                        double d1 = MathCal.CalDist(line1, line3, 0.001);
                                                        double d2 = MathCal.CalDist(line2, line4, 0.001);
                                                        if (B1 > B2 || H1 > H2)
                                                        {
                                                            ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("柱校审", "上层柱比下层柱大", csim.Floor_Rev[1].Column_Rev[k].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                            csim.ImportErrorInfo.Add(eoFormContent);
                                                        }
                                                        else if (H2 / 2 - d1 < H1 / 2.0 - 5.0)//应该允许一定的浮动
                                                        {
                                                            ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("柱校审", "柱上下未对齐", csim.Floor_Rev[1].Column_Rev[k].GetPt().ToXYZ(), doc.ActiveView, 1.5);

                                                            csim.ImportErrorInfo.Add(eoFormContent);
                                                        }
                                                        else if (B2 / 2 - d2 < B1 / 2.0 - 5.0)//应该允许一定的浮动
                                                        {
                                                            ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("柱校审", "柱上下未对齐", csim.Floor_Rev[1].Column_Rev[k].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                            csim.ImportErrorInfo.Add(eoFormContent);
                                                        }
                                                    }
                                                    else if (MathCal.IfParallel(line1, line4, 0.1))
                                                    {
                                                        double d1 = MathCal.CalDist(line1, line4, 0.001);
                                                        double d2 = MathCal.CalDist(line2, line3, 0.001);
                                                        if (B1 > H2 || H1 > B2)
                                                        {
                                                            ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("柱校审", "上层柱比下层柱大", csim.Floor_Rev[1].Column_Rev[k].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                            csim.ImportErrorInfo.Add(eoFormContent);
                                                        }
                                                        else if (B2 / 2 - d1 < H1 / 2.0 - 5.0)//应该允许一定的浮动
                                                        {
                                                            ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("柱校审", "柱上下未对齐", csim.Floor_Rev[1].Column_Rev[k].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                            csim.ImportErrorInfo.Add(eoFormContent);
                                                        }
                                                        else if (H2 / 2 - d2 < B1 / 2.0 - 5.0)//应该允许一定的浮动
                                                        {
                                                            ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("柱校审", "柱上下未对齐", csim.Floor_Rev[1].Column_Rev[k].GetPt().ToXYZ(), doc.ActiveView, 1.5);
                                                            csim.ImportErrorInfo.Add(eoFormContent);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Axes parallel in neither pairing are reported as
                                                        // misaligned without further measurement. All these
                                                        // warnings sit at the lower column's point.
                                                        ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("柱校审", "柱上下未对齐", csim.Floor_Rev[1].Column_Rev[k].GetPt().ToXYZ(), doc.ActiveView, 1.5);

                                                        csim.ImportErrorInfo.Add(eoFormContent);
                                                    }
                                                    // Pushing k past the count means each upper column
                                                    // is compared only with the first lower column that
                                                    // contains one of its corners.
                                                    k = csim.Floor_Rev[1].ColumnNum_Rev + 2;

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        //上下墙尺寸对齐
                        if (beam006.Bl5)
                        {
                            // The upper-lower wall check also needs csim1, so it is skipped when
                            // no level lies above.
                            if (Levels.Count > 0)
                            {
                                for (int j = 1; j <= csim1.Floor_Rev[1].WallNum_Rev; j++)
                                {
                                    CMyLine line1 = csim1.Floor_Rev[1].Wall_Rev[j].GetLine();
                                    CMyPoint pt1 = line1.GetPoint(true);
                                    CMyPoint pt2 = line1.GetPoint(false);
                                    // i, the upper wall's thickness truncated to int, is declared
                                    // in the loop initializer next to k. It stays fixed while k
                                    // runs over the current floor's walls.
                                    for (int i = (int)csim1.Floor_Rev[1].Wall_Rev[j].B, k = 1; k <= csim.Floor_Rev[1].WallNum_Rev; k++)
                                    {
                                        CMyLine line2 = csim.Floor_Rev[1].Wall_Rev[k].GetLine();
                                        CMyPoint pt3 = line2.GetPoint(true);
                                        CMyPoint pt4 = line2.GetPoint(false);
                                        int j2 = (int)csim.Floor_Rev[1].Wall_Rev[k].B;
                                        if (MathCal.IfParallel(line1, line2, 0.1))
                                        {
                                            double d = MathCal.CalDist(line1, line2, 0.001);
                                            // A lower wall is considered only when its axis is
                                            // parallel to the upper wall's and within (i + j2)/2 +
                                            // 50 of it. Example with i 200 and j2 250: the limit
                                            // is 450/2 + 50 = 275.
                                            if (d < (i + j2) / 2 + 50)
                                            {
                                                CMyPoint foot3 = MathCal.Calfoot(line2, pt1, 0.001);
                                                CMyPoint foot4 = MathCal.Calfoot(line2, pt2, 0.001);
                                                CMyPoint foot1 = MathCal.Calfoot(line1, pt3, 0.001);
                                                CMyPoint foot2 = MathCal.Calfoot(line1, pt4, 0.001);
                                                // The walls must also overlap along their length: at
                                                // least one end of either wall must project inside
                                                // the other's extent, with a tolerance of 1.
                                                if (MathCal.IfOnLine(line2, foot3, 1) || MathCal.IfOnLine(line2, foot4, 1) || MathCal.IfOnLine(line1, foot1, 1) || MathCal.IfOnLine(line1, foot2, 1))
                                                {
                                                    // An upper wall thicker than the lower one gives
                                                    // "upper wall wider than lower wall". Otherwise,
                                                    // j2/2 - d < i/2 - 5 flags misalignment. Example
                                                    // with i 200 and j2 250: d 40 gives 85 against 95,
                                                    // misaligned; d 30 gives 95, which is not less than
                                                    // 95, so it is aligned. Warnings sit at the lower
                                                    // wall's midpoint.
                                                    if (i > j2)
                                                    {
                                                        ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("墙校审", "上层墙比下层墙宽", line2.GetMidPt().ToXYZ(), doc.ActiveView, 1.5);

                                                        csim.ImportErrorInfo.Add(eoFormContent);
                                                    }
                                                    else if (j2 / 2 - d < i / 2 - 5)//应该允许一定的浮动
                                                    {
                                                        ErrorOrWarningInfo eoFormContent = new ErrorOrWarningInfo("墙校审", "墙上下未对齐", line2.GetMidPt().ToXYZ(), doc.ActiveView, 1.5);

                                                        csim.ImportErrorInfo.Add(eoFormContent);
                                                    }
                                                    // Setting k to the count lets the loop's k++ end it.
                                                    // Each upper wall is therefore matched only with the
                                                    // first overlapping lower wall.
                                                    k = csim.Floor_Rev[1].WallNum_Rev;
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        // Normal completion closes the progress window before the results are
                        // shown.
                        csim.MyWinPro.Close();
                    }
                    catch
                    {
                        // An exception anywhere in loading or checking closes the window and ends
                        // with a generic message. Issues already collected are not shown.
                        csim.MyWinPro.Close();
                        MessageBox.Show("进行平面检查时发生异常，程序已终止！");
                        return;
                    }


                    // With no issues a completion message appears. Otherwise ShowImportErrorInfo
                    // lists them under the given title and marker name, and any exception from
                    // that display is swallowed.
                    if (csim.ImportErrorInfo.Count == 0)
                    {
                        MessageBox.Show("平面校审完成，未发现异常！");
                    }
                    else
                    {
                        try
                        {
                            csim.ShowImportErrorInfo(doc, "平面校审结果列表", MyRec, "平面模块标记");
                        }
                        catch { }

                    }
                }
                else
                {
                    // The message asks the user to place the focus in a plan view and try again.
                    // It covers both an active view that is not open and one that is not an
                    // engineering plan.
                    MessageBox.Show("当前鼠标焦点不再平面视图中，请将焦点放置到平面视图中再重试！");
                }

            }
            else if (ModelState == 0)
            {
                // State 0 means the document has no save path. The dialog offers to save the
                // project now or to leave without saving.
                TaskDialog mytaskDialog = new TaskDialog("消息提醒");
                mytaskDialog.MainContent = "当前模型未设置保存路径，请先设置！";
                mytaskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, "【保存当前项目】");
                mytaskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, "【退出且不保存】");
                TaskDialogResult def = mytaskDialog.Show();
                if (def == TaskDialogResult.CommandLink1)
                {
                    // PostCommand queues Save As, which Revit runs after this command returns. The
                    // second link, or closing the dialog, ends the command with nothing more done.
                    RevitCommandId id = RevitCommandId.LookupPostableCommandId(PostableCommand.SaveAs);
                    uiApp.PostCommand(id);
                }
            }
            else if (ModelState == 1)
            {
                // State 1 means a save path exists but no active related model was found. The user
                // is asked to set up the calculation model link first.
                MessageBox.Show("当前未关联计算模型，请先进行计算模型关联设置！");
            }
        }

    }
}
