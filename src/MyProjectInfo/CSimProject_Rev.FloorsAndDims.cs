/*
 * Builds the Revit levels and plan views for a project and works out which side of each wall its
 * dimension line goes on. CreateFloor_Rev turns the Floor entries into Revit levels, each with
 * three structural plan views and a view template, and stores each level's id, name and views back
 * on its Floor entry. ViewZoom_Rev centres the active view on a point. GetDimLine_Rev builds two
 * candidate dimension lines per wall of one Floor_Rev entry and picks one through DimLineIndex.
 * DodgeDim_Rev then flips those DimLineIndex values where the dimension rectangles of two walls
 * overlap. Walls are walked from index 1 to WallNum_Rev.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyClass;
using MyMath;
using MyWindows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;



namespace MyProjectInfo
{
    /// <summary>
    /// 工程信息类-2021.11.21添加
    /// </summary>
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// 在Revit中生成各层视图和标高
        /// </summary>
        /// <param name="Doc">文档</param>
        public void CreateFloor_Rev(Document Doc)
        {
            // Looks for the first plan view named 模板平面. Its id is later set as the view template
            // of every generated view, and it stays null when no such view exists.
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            List<Element> TemplateView = new List<Element>();
            ElementId TemplateId = null;
            // Tells the catch block whether the level transaction committed. The Floor entries
            // keep their stored level and view ids only when it did.
            bool levelsCommitted = false;
            IList<Element> elements = collector.OfClass(typeof(ViewPlan)).ToElements();
            foreach (Element e in elements)
                if (e.Name == "模板平面")
                {
                    TemplateId = e.Id;
                    break;
                }
            try
            {
                // DoEvents lets the progress window repaint before the long Revit calls hold the
                // UI thread.
                MyWinPro.ProSet(100, true, "创建各层标高及视图......");
                System.Windows.Forms.Application.DoEvents();

                // All levels and views are created in this one transaction. If anything throws
                // before Commit, disposing the started transaction rolls back every element made
                // so far.
                using (Transaction transaction_Level = new Transaction(Doc, "创建标高"))
                {
                    transaction_Level.Start();
                    FilteredElementCollector collector_t = new FilteredElementCollector(Doc);
                    ElementClassFilter viewFamilyTypeFilter = new ElementClassFilter(typeof(ViewFamilyType));
                    collector_t.WherePasses(viewFamilyTypeFilter);
                    Autodesk.Revit.DB.ViewFamilyType vtType = null;

                    // Takes the first view family type whose family is StructuralPlan. If none
                    // exists, vtType stays null, the first ViewPlan.Create below throws, and the
                    // catch runs after the rollback.
                    foreach (ViewFamilyType vt in collector_t)
                    {
                        if (vt.ViewFamily == ViewFamily.StructuralPlan)
                        {
                            vtType = vt;
                            break;
                        }
                    }//分类筛选，提取视图类型（结构平面）
                    int BaseFloorNum = TotalInfo.MBASE;//地下室层数
                    int FindBase = 0;
                    double liBase = 0;
                    // Entry Floor[i-1] gets a level at the base of storey i, which is FloorLev
                    // minus FloorHigh of Floor[i]. The indices are therefore shifted by one:
                    // Floor[1..FloorNum] supply the heights and Floor[0..FloorNum-1] receive the
                    // levels.
                    for (int i = 1; i <= FloorNum; i++)     //创建标高与楼层平面的同时，也存入revitID值
                    {
                        // Converts millimetres to metres and then to Revit internal feet. For
                        // example, FloorLev 6000 with FloorHigh 3000 gives 3.0 m, which is about
                        // 9.8425 ft.
                        liBase = UnitUtils.ConvertToInternalUnits(Convert.ToDouble(Floor[i].FloorLev - Floor[i].FloorHigh) / 1000, DisplayUnitType.DUT_METERS);
                        Level lv = Level.Create(Doc, liBase);
                        // First() throws when the new level has no parameter with this name, which
                        // aborts the whole transaction.
                        lv.GetParameters("模型ID集_TORBELOR").First().Set(ModelId_Rev.ToString());




                        // Every branch gives the same name: the elevation converted back from feet
                        // to metres with three decimals. For example, 9.8425 ft becomes "3.000"
                        // and a base at -4.5 m becomes "-4.500". Revit needs level names to be
                        // unique, so two storeys with the same base elevation make this assignment
                        // throw.
                        if (i <= TotalInfo.MBASE)   //地下室为负
                        {
                            if (i == 1)
                            {
                                lv.Name = (liBase * 0.3047999995367).ToString("F3");
                                Floor[i - 1].FloorName_Rev = lv.Name;
                            }
                            else
                            {
                                lv.Name = (liBase * 0.3047999995367).ToString("F3");
                                Floor[i - 1].FloorName_Rev = lv.Name;
                            }
                            BaseFloorNum--;
                        }
                        else
                        {
                            if (TotalInfo.MBASE == 0 && FindBase == 0)
                            {
                                lv.Name = (liBase * 0.3047999995367).ToString("F3");
                                Floor[i - 1].FloorName_Rev = lv.Name;
                                FindBase = 1;
                            }
                            else if (i == TotalInfo.MBASE + 1)
                            {

                                lv.Name = (liBase * 0.3047999995367).ToString("F3");
                                Floor[i - 1].FloorName_Rev = lv.Name;
                            }
                            else
                            {
                                lv.Name = (liBase * 0.3047999995367).ToString("F3");
                                Floor[i - 1].FloorName_Rev = lv.Name;

                            }
                        }
                        // Sets the level type by a fixed element id, so this step depends on that
                        // element being present in the document.
                        lv.ChangeTypeId(new ElementId(120711));

                        Floor[i - 1].levelId_Rev = lv.Id;
                        // Three views are made on the same level. Index 0, 1 and 2 map to the S02,
                        // S03 and S04 names and sub-discipline values, and the template step below
                        // walks the same three indices.
                        Floor[i - 1].views_Rev.Add(ViewPlan.Create(Doc, vtType.Id, Floor[i - 1].levelId_Rev));
                        Floor[i - 1].views_Rev.Add(ViewPlan.Create(Doc, vtType.Id, Floor[i - 1].levelId_Rev));
                        Floor[i - 1].views_Rev.Add(ViewPlan.Create(Doc, vtType.Id, Floor[i - 1].levelId_Rev));
                        Floor[i - 1].views_Rev[0].Name = "S02-" + Floor[i - 1].FloorName_Rev;
                        Floor[i - 1].views_Rev[1].Name = "S03-" + Floor[i - 1].FloorName_Rev;
                        Floor[i - 1].views_Rev[2].Name = "S04-" + Floor[i - 1].FloorName_Rev;


                        // Writes the 子规程 parameter of each view, stopping at the first parameter
                        // with that name. A view without the parameter is left unchanged.
                        for (int cop = 0; cop < 3; cop++)
                        {
                            foreach (Parameter var in Floor[i - 1].views_Rev[cop].Parameters)
                            {
                                if (var.Definition.Name == "子规程")
                                {
                                    if (cop == 0)
                                    {
                                        var.Set("S02_提资平面");
                                    }
                                    if (cop == 1)
                                    {
                                        var.Set("S03_建模平面");
                                    }
                                    if (cop == 2)
                                    {
                                        var.Set("S04_模板平面");
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // The top level uses Floor[FloorNum]'s own FloorLev rather than its base, so
                    // FloorNum storeys give FloorNum+1 levels. For example, storeys with FloorLev
                    // 3000, 6000 and 9000 from zero give levels 0.000, 3.000 and 6.000 on
                    // Floor[0..2], and 9.000 on Floor[3].
                    liBase = UnitUtils.ConvertToInternalUnits(Convert.ToDouble(Floor[FloorNum].FloorLev) / 1000, DisplayUnitType.DUT_METERS);
                    Level lv_ = Level.Create(Doc, liBase);
                    lv_.GetParameters("模型ID集_TORBELOR").First().Set(ModelId_Rev.ToString());
                    // Both branches name the level the same way as the loop above does.
                    if (FloorNum == TotalInfo.MBASE)
                    {
                        lv_.Name = (liBase * 0.3047999995367).ToString("F3");
                    }
                    else
                    {
                        lv_.Name = (liBase * 0.3047999995367).ToString("F3");

                    }
                    // The top entry gets the same three views, names and sub-disciplines as the
                    // other entries, so every index from 0 to FloorNum holds exactly three views.
                    Floor[FloorNum].FloorName_Rev = lv_.Name;
                    lv_.ChangeTypeId(new ElementId(120711));
                    Floor[FloorNum].levelId_Rev = lv_.Id;
                    Floor[FloorNum].views_Rev.Add(ViewPlan.Create(Doc, vtType.Id, Floor[FloorNum].levelId_Rev));
                    Floor[FloorNum].views_Rev.Add(ViewPlan.Create(Doc, vtType.Id, Floor[FloorNum].levelId_Rev));
                    Floor[FloorNum].views_Rev.Add(ViewPlan.Create(Doc, vtType.Id, Floor[FloorNum].levelId_Rev));
                    Floor[FloorNum].views_Rev[0].Name = "S02-" + Floor[FloorNum].FloorName_Rev;
                    Floor[FloorNum].views_Rev[1].Name = "S03-" + Floor[FloorNum].FloorName_Rev;
                    Floor[FloorNum].views_Rev[2].Name = "S04-" + Floor[FloorNum].FloorName_Rev;

                    for (int ii = 0; ii < 3; ii++)
                    {
                        foreach (Parameter var in Floor[FloorNum].views_Rev[ii].Parameters)
                        {
                            if (var.Definition.Name == "子规程")
                            {
                                if (ii == 0)
                                {
                                    var.Set("S02_提资平面");
                                }
                                if (ii == 1)
                                {
                                    var.Set("S03_建模平面");
                                }
                                if (ii == 2)
                                {
                                    var.Set("S04_模板平面");
                                }
                                break;
                            }
                        }
                    }

                    transaction_Level.Commit();
                    // Set only after Commit returns. From here on the created levels are kept,
                    // even if the template transaction below fails.
                    levelsCommitted = true;
                }
                // Template assignment runs in its own transaction. If it fails, only that step is
                // rolled back and the levels and views remain.
                using (Transaction tx_UseTemple = new Transaction(Doc, "设置视图信息"))
                {
                    tx_UseTemple.Start();
                    // Walks entries 0 to FloorNum and their three views. It sets each view's 视图样板
                    // parameter to TemplateId and stops at the first match.
                    for (int i = 0; i < FloorNum + 1; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            foreach (Parameter var in Floor[i].views_Rev[j].Parameters)
                            {
                                if (var.Definition.Name == "视图样板")
                                {
                                    if (j == 0)
                                    {
                                        var.Set(TemplateId);
                                    }
                                    if (j == 1)
                                    {
                                        var.Set(TemplateId);
                                    }
                                    if (j == 2)
                                    {
                                        var.Set(TemplateId);
                                    }
                                    break;
                                }
                            }
                        }

                    }
                    tx_UseTemple.Commit();
                }
            }
            catch (Exception ex)
            {
                // Every failure is reported with its own message.
                ex.ToString();
                // Clears stored ids only when the level transaction never committed, because its
                // rollback removed those elements. Without this, entries filled partway through
                // the loop would hold ids of deleted levels and views.
                if (!levelsCommitted)
                {
                    for (int i = 0; i <= FloorNum; i++)
                    {
                        Floor[i].levelId_Rev = null;
                        Floor[i].views_Rev.Clear();
                    }
                }
                MessageBox.Show(ex.Message);
            }


        }
        /// <summary>
        /// 以某一点为中心，进入视图，以10英尺为半径缩放
        /// </summary>
        /// <param name="Doc">文档</param>
        /// <param name="Uidoc">UI环境文档</param>
        /// <param name="CentPt">缩放中心点</param>
        public void ViewZoom_Rev(Document Doc, UIDocument Uidoc, XYZ CentPt)
        {



            // The square spans 10 internal units (feet) each way, 20 by 20 in all. Its corners are
            // placed at Z 0 whatever the Z of CentPt.
            XYZ ShowPt = CentPt;
            XYZ OriginPt = new XYZ(ShowPt.X - 10, ShowPt.Y - 10, 0);
            XYZ OppPt = new XYZ(ShowPt.X + 10, ShowPt.Y + 10, 0);
            IList<UIView> uiviews = Uidoc.GetOpenUIViews();
            UIView uiview = null;
            // Finds the open UI view that shows the active view. If none matches, uiview stays
            // null and the zoom call throws.
            foreach (UIView uv in uiviews)
            {
                if (uv.ViewId == Doc.ActiveView.Id)
                {
                    uiview = uv;
                    break;
                }

            }
            uiview.ZoomAndCenterRectangle(OriginPt, OppPt);
        }







        /// <summary>
        /// 获取分相尺寸线的位置
        /// </summary>
        /// <param name="FloorNum">层号</param>
        public void GetDimLine_Rev(int FloorNum)
        {


            // For each wall i, it collects how far features reach out from the wall on each side.
            // Unblocked features raise that side's maximum and blocked ones raise that side's
            // counter, and together these set both dimension-line offsets and the chosen side.
            for (int i = 1; i <= Floor_Rev[FloorNum].WallNum_Rev; i++)
            {
                int k;
                double MaxSideDist = 0;//向墙体某侧距离最大值
                double MaxSideDist_another = 0;//向墙体另外一侧距离最大值
                int SignForSideDist = 0;//距离该哈大侧计数
                int SignForSideDist_another = 0;//向另外侧距离计数

                CMyLine LineL = new CMyLine();
                CMyLine LineR = new CMyLine();
                // Integer arithmetic scales 650 with the view scale. Scale 100 gives 650, scale 50
                // gives 325, and scale 75 gives 48750/100 = 487.
                int DimLine_Distance = 650 * Floor_Rev[FloorNum].view_Rev.Scale / 100;//尺寸线标准距离（该距离为砌体结构传来）
                // LineL is the side-0 reference line built from the wall axis with distance 10. A
                // point nearer LineL than the wall axis is counted on side 0, and any other point
                // on side 1. LineR is the side-1 counterpart.
                LineL = MathCal.GetTheLine(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), Floor_Rev[FloorNum].Wall_Rev[i].GetPt(true), 10, 0);
                LineR = MathCal.GetTheLine(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), Floor_Rev[FloorNum].Wall_Rev[i].GetPt(true), 10, 1);
                for (int j = 1; j <= Floor_Rev[FloorNum].WallNum_Rev; j++)
                {
                    if (j != i)
                    {
                        if (MathCal.IfCross(Floor_Rev[FloorNum].Wall_Rev[i], Floor_Rev[FloorNum].Wall_Rev[j]))
                        {
                            // Intersection of the two wall axes with tolerance 0.01. It is the
                            // start of the segment checked for obstruction below.
                            CMyPoint TheCrossPt = MathCal.GetLineCross(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), Floor_Rev[FloorNum].Wall_Rev[j].GetLine(), 0.01);
                            CMyPoint pt = Floor_Rev[FloorNum].Wall_Rev[j].GetPt(true);
                            // Distance of wall j's start point from wall i's axis. Points within
                            // 10 are skipped, so an end that sits on or near the axis, as at a T
                            // junction, adds nothing.
                            double dist = MathCal.CalDist(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), pt, 0.001);
                            if (dist > 10)
                            {
                                CMyLine line = new CMyLine(TheCrossPt, pt);
                                // Checks whether any third wall crosses the segment from the
                                // crossing point to the end point. A hit sets k to WallNum_Rev+2,
                                // the increment makes it +3, and the loop stops. So after the
                                // loop, k equals WallNum_Rev+1 only when nothing blocks the
                                // segment.
                                for (k = 1; k <= Floor_Rev[FloorNum].WallNum_Rev; k++)
                                {
                                    if (k != i && k != j)
                                    {
                                        if (MathCal.IfCross(Floor_Rev[FloorNum].Wall_Rev[k].GetLine(), line))
                                        {
                                            k = Floor_Rev[FloorNum].WallNum_Rev + 2;
                                        }
                                    }
                                }
                                // Picks the side, then either raises that side's maximum for an
                                // unblocked end or adds one to that side's counter for a blocked
                                // end.
                                double tempdist = MathCal.CalDist(LineL, pt, 0.001);
                                if (tempdist < dist)
                                {
                                    //说明点在R侧
                                    if (k == Floor_Rev[FloorNum].WallNum_Rev + 1)
                                    {
                                        MaxSideDist = Math.Max(MaxSideDist, dist);
                                    }
                                    else
                                    {
                                        SignForSideDist = SignForSideDist + 1;
                                    }

                                }
                                else
                                {
                                    if (k == Floor_Rev[FloorNum].WallNum_Rev + 1)
                                    {
                                        MaxSideDist_another = Math.Max(MaxSideDist_another, dist);
                                    }
                                    else
                                    {
                                        SignForSideDist_another = SignForSideDist_another + 1;
                                    }
                                }
                            }
                            // Repeats the same test for wall j's end point, so a wall that crosses
                            // wall i can add to both sides.
                            CMyPoint pt_ = Floor_Rev[FloorNum].Wall_Rev[j].GetPt(false);
                            double dist_ = MathCal.CalDist(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), pt_, 0.001);
                            if (dist_ > 10)
                            {
                                CMyLine line = new CMyLine(TheCrossPt, pt_);
                                for (k = 1; k <= Floor_Rev[FloorNum].WallNum_Rev; k++)
                                {
                                    if (k != i && k != j)
                                    {
                                        if (MathCal.IfCross(Floor_Rev[FloorNum].Wall_Rev[k].GetLine(), line))
                                        {
                                            k = Floor_Rev[FloorNum].WallNum_Rev + 2;
                                        }
                                    }
                                }
                                double tempdist = MathCal.CalDist(LineL, pt_, 0.001);
                                if (tempdist < dist_)
                                {
                                    //说明点在R侧
                                    if (k == Floor_Rev[FloorNum].WallNum_Rev + 1)
                                    {
                                        MaxSideDist = Math.Max(MaxSideDist, dist_);
                                    }
                                    else
                                    {
                                        SignForSideDist = SignForSideDist + 1;
                                    }

                                }
                                else
                                {
                                    if (k == Floor_Rev[FloorNum].WallNum_Rev + 1)
                                    {
                                        MaxSideDist_another = Math.Max(MaxSideDist_another, dist_);
                                    }
                                    else
                                    {
                                        SignForSideDist_another = SignForSideDist_another + 1;
                                    }
                                }
                            }
                        }
                    }
                }

                // A ZuJd above zero on the start node is the index of a column in Column_Rev at
                // that end of the wall.
                if (Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].StJdNum].ZuJd > 0)
                {
                    // GetOutline is called before the column's edge lines Line1 to Line4 are read.
                    Floor_Rev[FloorNum].Column_Rev[Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].StJdNum].ZuJd].GetOutline();
                    // line_1 joins the midpoints of Line1 and Line3, and line_2 joins the
                    // midpoints of Line2 and Line4. These are the two centre lines across the
                    // column outline.
                    CMyLine line_1 = new CMyLine(Floor_Rev[FloorNum].Column_Rev[Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].StJdNum].ZuJd].Line1.GetMidPt(), Floor_Rev[FloorNum].Column_Rev[Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].StJdNum].ZuJd].Line3.GetMidPt());
                    CMyLine line_2 = new CMyLine(Floor_Rev[FloorNum].Column_Rev[Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].StJdNum].ZuJd].Line2.GetMidPt(), Floor_Rev[FloorNum].Column_Rev[Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].StJdNum].ZuJd].Line4.GetMidPt());
                    CMyPoint pt = new CMyPoint();
                    CMyPoint pt_1 = new CMyPoint();
                    // Uses the centre line that is not parallel to the wall (tolerance 0.1), so
                    // its two ends stand off the wall axis, usually one on each side.
                    if (MathCal.IfParallel(line_1, Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), 0.1))
                    {
                        //平行
                        pt = line_2.GetPoint(true);
                        pt_1 = line_2.GetPoint(false);
                    }
                    else
                    {
                        pt = line_1.GetPoint(true);
                        pt_1 = line_1.GetPoint(false);
                    }
                    // Column ends only raise the side maxima and never the counters. They affect
                    // the side choice only when the counters tie.
                    double dist = MathCal.CalDist(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), pt, 0.001);
                    if (dist > 10)
                    {
                        double tempdist = MathCal.CalDist(LineL, pt, 0.001);
                        if (tempdist < dist)
                        {
                            //说明点在R侧
                            MaxSideDist = Math.Max(MaxSideDist, dist);
                        }
                        else
                        {
                            MaxSideDist_another = Math.Max(MaxSideDist_another, dist);
                        }
                    }
                    double dist_1 = MathCal.CalDist(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), pt_1, 0.001);
                    if (dist_1 > 10)
                    {
                        double tempdist = MathCal.CalDist(LineL, pt_1, 0.001);
                        if (tempdist < dist_1)
                        {
                            //说明点在R侧
                            MaxSideDist = Math.Max(MaxSideDist, dist_1);
                        }
                        else
                        {
                            MaxSideDist_another = Math.Max(MaxSideDist_another, dist_1);
                        }
                    }
                }

                // Repeats the column check for a column at the wall's end node.
                if (Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].EndJdNum].ZuJd > 0)
                {
                    Floor_Rev[FloorNum].Column_Rev[Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].EndJdNum].ZuJd].GetOutline();
                    CMyLine line_1 = new CMyLine(Floor_Rev[FloorNum].Column_Rev[Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].EndJdNum].ZuJd].Line1.GetMidPt(), Floor_Rev[FloorNum].Column_Rev[Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].EndJdNum].ZuJd].Line3.GetMidPt());
                    CMyLine line_2 = new CMyLine(Floor_Rev[FloorNum].Column_Rev[Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].EndJdNum].ZuJd].Line2.GetMidPt(), Floor_Rev[FloorNum].Column_Rev[Node_Rev[Floor_Rev[FloorNum].Wall_Rev[i].EndJdNum].ZuJd].Line4.GetMidPt());
                    CMyPoint pt = new CMyPoint();
                    CMyPoint pt_1 = new CMyPoint();
                    if (MathCal.IfParallel(line_1, Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), 0.1))
                    {
                        //平行
                        pt = line_2.GetPoint(true);
                        pt_1 = line_2.GetPoint(false);
                    }
                    else
                    {
                        pt = line_1.GetPoint(true);
                        pt_1 = line_1.GetPoint(false);
                    }
                    double dist = MathCal.CalDist(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), pt, 0.001);
                    if (dist > 10)
                    {
                        double tempdist = MathCal.CalDist(LineL, pt, 0.001);
                        if (tempdist < dist)
                        {
                            //说明点在R侧
                            MaxSideDist = Math.Max(MaxSideDist, dist);
                        }
                        else
                        {
                            MaxSideDist_another = Math.Max(MaxSideDist_another, dist);
                        }
                    }
                    double dist_1 = MathCal.CalDist(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), pt_1, 0.001);
                    if (dist_1 > 10)
                    {
                        double tempdist = MathCal.CalDist(LineL, pt_1, 0.001);
                        if (tempdist < dist_1)
                        {
                            //说明点在R侧
                            MaxSideDist = Math.Max(MaxSideDist, dist_1);
                        }
                        else
                        {
                            MaxSideDist_another = Math.Max(MaxSideDist_another, dist_1);
                        }
                    }
                }

                //尺寸线标准距离
                if (MaxSideDist_another < Convert.ToInt32(Floor_Rev[FloorNum].Wall_Rev[i].B / 2 - 10))
                {
                    // Sets the side-1 offset to the farthest unblocked feature plus
                    // DimLine_Distance. When that reach is under half the width B less 10, half of
                    // B is added so the line clears the wall face. For example, with B 240 at
                    // scale 100 the threshold is 110: nothing on that side gives 0+650+120 = 770,
                    // and a wall end 1500 away gives 1500+650 = 2150.
                    Floor_Rev[FloorNum].Wall_Rev[i].DimLine[1] = MathCal.GetTheLine(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), Floor_Rev[FloorNum].Wall_Rev[i].GetPt(true), (int)MaxSideDist_another + DimLine_Distance + Convert.ToInt32(Floor_Rev[FloorNum].Wall_Rev[i].B / 2), 1);
                }
                else
                {
                    Floor_Rev[FloorNum].Wall_Rev[i].DimLine[1] = MathCal.GetTheLine(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), Floor_Rev[FloorNum].Wall_Rev[i].GetPt(true), (int)MaxSideDist_another + DimLine_Distance, 1);


                }

                if (MaxSideDist < Convert.ToInt32(Floor_Rev[FloorNum].Wall_Rev[i].B / 2 - 10))
                {
                    // Side 0 uses the same rule with MaxSideDist, and the final argument 0 builds
                    // the line on the LineL side.
                    Floor_Rev[FloorNum].Wall_Rev[i].DimLine[0] = MathCal.GetTheLine(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), Floor_Rev[FloorNum].Wall_Rev[i].GetPt(true), (int)MaxSideDist + DimLine_Distance + Convert.ToInt32(Floor_Rev[FloorNum].Wall_Rev[i].B / 2), 0);
                }
                else
                {
                    Floor_Rev[FloorNum].Wall_Rev[i].DimLine[0] = MathCal.GetTheLine(Floor_Rev[FloorNum].Wall_Rev[i].GetLine(), Floor_Rev[FloorNum].Wall_Rev[i].GetPt(true), (int)MaxSideDist + DimLine_Distance, 0);


                }



                // The chosen side is the one with fewer blocked features. On a tie, the side with
                // the smaller maximum reach wins, and a further tie gives 0. For example, counters
                // 2 and 0 give index 1, and equal counters with maxima 1500 and 800 also give 1.
                if (SignForSideDist == SignForSideDist_another)
                {
                    if (MaxSideDist > MaxSideDist_another)
                    {
                        Floor_Rev[FloorNum].Wall_Rev[i].DimLineIndex = 1;
                    }
                    else
                    {
                        Floor_Rev[FloorNum].Wall_Rev[i].DimLineIndex = 0;
                    }

                }
                else if (SignForSideDist > SignForSideDist_another)
                {
                    Floor_Rev[FloorNum].Wall_Rev[i].DimLineIndex = 1;
                }
                else
                {
                    Floor_Rev[FloorNum].Wall_Rev[i].DimLineIndex = 0;
                }

            }
        }
        /// <summary>
        /// 尺寸线躲避
        /// </summary>
        public void DodgeDim_Rev(int FloorNum, Document Doc, int Scale)
        {



            // Visits each wall once in index order, so the result depends on wall numbering. An
            // earlier wall may be flipped again later as the j or seed of another wall.
            for (int i = 1; i <= Floor_Rev[FloorNum].WallNum_Rev; i++)
            {

                // GetDimRec is re-read after every DimLineIndex change, so the rectangle follows
                // the currently chosen side.
                CMyRectangle re1 = Floor_Rev[FloorNum].Wall_Rev[i].GetDimRec(Scale);//获取该尺寸线对应的矩形


                for (int j = 1; j <= Floor_Rev[FloorNum].WallNum_Rev; j++)
                {
                    if (j != i)
                    {
                        int TempFlag = 0;//判断是否需要将其翻转

                        int TragetNum = 0;//对应要像一起翻转的尺寸线号
                        CMyRectangle re2 = Floor_Rev[FloorNum].Wall_Rev[j].GetDimRec(Scale);
                        // On the first overlap, wall i tries its other side, and the new rectangle
                        // is checked against every other wall.
                        if (MathCal.IfCross(re1, re2))
                        {
                            if (Floor_Rev[FloorNum].Wall_Rev[i].DimLineIndex == 1)
                            {
                                Floor_Rev[FloorNum].Wall_Rev[i].DimLineIndex = 0;
                            }
                            else
                            {
                                Floor_Rev[FloorNum].Wall_Rev[i].DimLineIndex = 1;
                            }
                            re1 = Floor_Rev[FloorNum].Wall_Rev[i].GetDimRec(Scale);
                            TempFlag = 1;
                            // If the flipped side of wall i still overlaps any wall, i is flipped
                            // back to its original side and the task passes to wall j through
                            // TempFlag 2 and TragetNum.
                            for (int k = 1; k <= Floor_Rev[FloorNum].WallNum_Rev; k++)
                            {
                                if (k != i)
                                {
                                    CMyRectangle re3 = Floor_Rev[FloorNum].Wall_Rev[k].GetDimRec(Scale);
                                    if (MathCal.IfCross(re1, re3))
                                    {
                                        if (Floor_Rev[FloorNum].Wall_Rev[i].DimLineIndex == 1)
                                        {
                                            Floor_Rev[FloorNum].Wall_Rev[i].DimLineIndex = 0;
                                        }
                                        else
                                        {
                                            Floor_Rev[FloorNum].Wall_Rev[i].DimLineIndex = 1;
                                        }
                                        TempFlag = 2;
                                        TragetNum = j;
                                        // Sets the sentinel to end the k loop after the first
                                        // remaining overlap.
                                        k = Floor_Rev[FloorNum].WallNum_Rev + 2;
                                    }
                                }
                            }
                            // Ends the j loop after this iteration, so each wall i handles at most
                            // one overlap per pass. The block below still runs in this same
                            // iteration.
                            j = Floor_Rev[FloorNum].WallNum_Rev + 2;


                        }

                        #region 2021.12.4新增，解决复杂情况下，两个梁之间巨型标注尺寸线的问题
                        // Flips walls in a chain starting at wall j. Each newly flipped dimension
                        // may overlap exactly one wall not yet visited, which is flipped next. A
                        // second overlap, or an overlap with a visited wall, aborts the chain and
                        // undoes every flip in it.
                        if (TempFlag == 2)
                        {
                            List<int> FlagList = new List<int>();

                            List<int> FlipList = new List<int>();
                            // SeedList holds walls waiting to be flipped, FlagList every wall ever
                            // queued, and FlipList the walls actually flipped, in order, for
                            // rollback.
                            CDataContainer SeedList = new CDataContainer();
                            bool FlagForFure = true;


                            SeedList.Add(TragetNum);
                            FlagList.Add(TragetNum);

                            int TempNum = 0;

                            // TempNum stays 0, so the loop runs while SeedList.Content exceeds
                            // zero. Once FlagForFure is false, the next pass always enters the
                            // rollback branch.
                            while (TempNum < SeedList.Content || FlagForFure == false)
                            {
                                // No seed is taken once an abort is pending, and the rollback
                                // branch does not use this value.
                                int SeedNum = FlagForFure ? SeedList.Get() : 0;

                                if (FlagForFure == true)
                                {
                                    //对SeedNum翻转
                                    if (Floor_Rev[FloorNum].Wall_Rev[SeedNum].DimLineIndex == 1)
                                    {
                                        Floor_Rev[FloorNum].Wall_Rev[SeedNum].DimLineIndex = 0;
                                    }
                                    else
                                    {
                                        Floor_Rev[FloorNum].Wall_Rev[SeedNum].DimLineIndex = 1;
                                    }
                                    //获取翻转后矩形
                                    CMyRectangle re_ = Floor_Rev[FloorNum].Wall_Rev[SeedNum].GetDimRec(Scale);
                                    FlipList.Add(SeedNum);
                                    // IfSeed counts overlaps of the seed's new rectangle with
                                    // other walls. For example, if j's flipped side overlaps only
                                    // wall m, m is queued. If m's flipped side overlaps nothing,
                                    // the chain ends with both j and m flipped.
                                    int IfSeed = 0;
                                    for (int m = 1; m <= Floor_Rev[FloorNum].WallNum_Rev; m++)
                                    {
                                        if (SeedNum != m)
                                        {
                                            CMyRectangle re_1 = Floor_Rev[FloorNum].Wall_Rev[m].GetDimRec(Scale);
                                            if (MathCal.IfCross(re_, re_1))
                                            {
                                                IfSeed = IfSeed + 1;
                                                // A second overlap means one flip cannot clear the
                                                // conflict, so the chain is aborted.
                                                if (IfSeed >= 2)
                                                {
                                                    FlagForFure = false;
                                                    break;
                                                }
                                                // An overlap with a wall already queued would loop
                                                // back, so this also aborts.
                                                foreach (int it in FlagList)
                                                {
                                                    if (it == m)
                                                    {
                                                        FlagForFure = false;
                                                        break;
                                                    }
                                                }
                                                // Queues the single new overlapping wall as the next
                                                // one to flip.
                                                if (FlagForFure == true)
                                                {
                                                    SeedList.Add(m);
                                                    FlagList.Add(m);
                                                }


                                            }
                                        }

                                    }

                                }
                                else
                                {
                                    // Rollback flips every wall in FlipList back. Walls i and j
                                    // then keep their sides from before this attempt, even though
                                    // their rectangles still overlap.
                                    for (int n = 0; n < FlipList.Count; n++)
                                    {
                                        if (Floor_Rev[FloorNum].Wall_Rev[FlipList[n]].DimLineIndex == 1)
                                        {
                                            Floor_Rev[FloorNum].Wall_Rev[FlipList[n]].DimLineIndex = 0;
                                        }
                                        else
                                        {
                                            Floor_Rev[FloorNum].Wall_Rev[FlipList[n]].DimLineIndex = 1;
                                        }
                                    }
                                    // Leaves the chain loop, and the j loop is already set to end
                                    // after this iteration.
                                    break;
                                }

                            }
                        }
                        #endregion
                    }
                }

            }

        }

    }
}
