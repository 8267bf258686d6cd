/*
 * Builds a drafting view of member detail drawings for each group in wall_001002.PlotFloorList,
 * filling a new CSimProject_Rev per group with reinforcement data read from the Revit model. For
 * each group it creates and names the view and shows a TheWindows window. It then loads the
 * group's wall members and common walls into Floor_Rev[1]. Shear walls and rectangular columns are
 * matched storey by storey to those members by model id, top level and geometry, and the
 * comma-separated values in each element's 计算配筋_TORBELOR parameter are copied onto the members'
 * per-storey MemRein entries. After consolidating, merging and naming the members, it activates
 * the view and draws into it. The levels, walls and columns are collected once and shared by every
 * group, while all other state lives in the per-group project object.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MyClass;
using MyMath;
using MyProjectInfo;
using MyTools;
using MyWindows;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using MyEnum;
using System.Windows;

namespace MyFunction
{
    public static partial class Function
    {
        /// <summary>
        /// Requires the document to contain at least one drafting view type and
        /// plane_002001.SeedRegulationList to have at least eight entries. Each PlotFloorList entry
        /// needs a LevelList of elevations in metres, because they are compared with Revit level
        /// elevations converted to metres. It also needs a ModeIdList of the model ids that belong
        /// to the group. uidoc is used only to switch the active view to each new drawing, and
        /// commandData supplies the window rectangle and the project object.
        /// </summary>
        public static void ReinMappedToMemAndDraw(Document doc, UIDocument uidoc, ExternalCommandData commandData, WALL001001 wall_001001, WALL001002 wall_001002, PLANE002001 plane_002001, List<CSimTotalFloorHeight> FloorHeightList)
        {
            // Takes the first drafting ViewFamilyType the collector returns. If the document has
            // none, viewFamilyType stays null and the view creation below fails when it reads its
            // Id.
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            ElementClassFilter filter = new ElementClassFilter(typeof(ViewFamilyType));
            collector.WherePasses(filter);
            ViewFamilyType viewFamilyType = null;
            foreach (ViewFamilyType vft in collector)
            {
                if (vft.ViewFamily == ViewFamily.Drafting)
                {
                    viewFamilyType = vft;
                    break;
                }
            }
            // All Level elements are gathered into a list of their own so they can be sorted. The
            // sort is ascending by elevation, which makes the matching loop further down pick the
            // lowest level that falls within tolerance.
            List<Level> levels = new List<Level>();
            FilteredElementCollector collectorLevel = new FilteredElementCollector(doc);
            IList<Element> levelV = collectorLevel.OfClass(typeof(Level)).ToElements();
            foreach (Element BeE in levelV)
            {
                levels.Add(BeE as Level);
            }
            levels.Sort((a, b) => a.Elevation.CompareTo(b.Elevation));

            // Walls and structural columns are collected once for the whole document. The same
            // lists are then filtered again for every group and storey by top level and model id.
            FilteredElementCollector collectorWall = new FilteredElementCollector(doc);
            IList<Element> theWalls = collectorWall.OfClass(typeof(Wall)).ToElements();

            // The filter keeps family instances whose category is structural columns. The column
            // branch later narrows these further by family name.
            FilteredElementCollector collectorRein = new FilteredElementCollector(doc);
            ElementClassFilter elemFilter = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter catFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
            LogicalAndFilter andFilter = new LogicalAndFilter(elemFilter, catFilter);
            IList<Element> theRein = collectorRein.WherePasses(andFilter).ToElements();

            // 创建图纸，并计算最终数据
            for (int i = 0; i < wall_001002.PlotFloorList.Count; i++)
            {
                // 创建图纸
                ViewDrafting newView = null;
                // The rectangle is read before any transaction and is used only to construct the
                // TheWindows instance shown after the view exists.
                Rectangle GetWindowRec = GetWindowRectangle(commandData);
                // First transaction: it creates the drafting view and sets its name, 1:25 scale,
                // detail level and sub-discipline text. The view must be committed here because
                // the later steps name members and then draw into it.
                using (Transaction tran = new Transaction(doc, "创建绘图视图"))
                {
                    tran.Start();
                    newView = ViewDrafting.Create(doc, viewFamilyType.Id);
                    newView.Name = wall_001002.PlotFloorList[i].PlotFloorLevel + "标高边缘构件详图";
                    newView.Scale = 25;
                    newView.get_Parameter(BuiltInParameter.PROJECT_DETAIL_LEVEL).Set(2);
                    // The sub-discipline text joins the F, middle and B parts of
                    // SeedRegulationList[7] in that order, skipping null parts. Because C# string
                    // concatenation treats null as empty, s += works even when s is still null.
                    // For example, with F null, the middle part "X" and B "Y", the result is "XY".
                    // If all three are null, s stays null.
                    string s = null;
                    if (plane_002001.SeedRegulationList[7].SeedRegulation_F != null)
                    {
                        s = plane_002001.SeedRegulationList[7].SeedRegulation_F;
                    }
                    if (plane_002001.SeedRegulationList[7].SeedRegulation != null)
                    {
                        s += plane_002001.SeedRegulationList[7].SeedRegulation;
                    }
                    if (plane_002001.SeedRegulationList[7].SeedRegulation_B != null)
                    {
                        s += plane_002001.SeedRegulationList[7].SeedRegulation_B;
                    }
                    PublicFunction.First(newView.GetParameters("子规程")).Set(s);
                    tran.Commit();
                }

                // A new project object is created for each group, so member data, bounding box and
                // window from one group never carry into the next. Its window is shown with the
                // Revit main window as owner and is closed only after drawing finishes.
                CSimProject_Rev project_Rev = new CSimProject_Rev(commandData);
                project_Rev.MyWinPro = new TheWindows(GetWindowRec);
                System.IntPtr ParentHwnd = Process.GetCurrentProcess().MainWindowHandle;
                WindowWrapper revit = new WindowWrapper(ParentHwnd);//获取Revit应用程序窗口
                project_Rev.MyWinPro.Show(revit);
                // Loads the floor that matches this group's PlotName. The code below reads only
                // Floor_Rev[1], which is filled by these calls.
                project_Rev.GetTheFloorInfo_Rev(doc, wall_001002.PlotFloorList[i].PlotName);

                // 计算板块1的信息
                project_Rev.GetWallMemberInfor_Rev(doc);
                // Wall members and common walls must be loaded before any loop below, because
                // their counts WallMemberNum_Rev and CommonWallNum_Rev bound the one-based member
                // loops.
                project_Rev.GetCommonWallInfor_Rev(doc);
                // Members are indexed from 1 to WallMemberNum_Rev inclusive. GetMemGeo is given
                // the storey count, LevelList.Count - 1, which is the same count the inner loop
                // fills MemRein for.
                for (int j = 1; j <= project_Rev.Floor_Rev[1].WallMemberNum_Rev; j++)
                {
                    project_Rev.Floor_Rev[1].WallMember_Rev[j].GetMemGeo(wall_001002.PlotFloorList[i].LevelList.Count - 1);
                    if (project_Rev.Floor_Rev[1].WallMember_Rev[j].WallMemberType.int_GBJNo > 0)
                    {
                        // Gives each MemRein entry default storey bounds taken straight from
                        // LevelList. With LevelList [0, 3, 6], MemRein[0] gets 0 to 3 and
                        // MemRein[1] gets 3 to 6. Walls that overlap a member later overwrite
                        // these bounds with their own offsets. Members with int_GBJNo of 0 or less
                        // are skipped here and again in the consolidation loops.
                        for (int m = 0; m < wall_001002.PlotFloorList[i].LevelList.Count - 1; m++)
                        {
                            project_Rev.Floor_Rev[1].WallMember_Rev[j].MemRein[m].BotLevel = wall_001002.PlotFloorList[i].LevelList[m];
                            project_Rev.Floor_Rev[1].WallMember_Rev[j].MemRein[m].TopLevel = wall_001002.PlotFloorList[i].LevelList[m + 1];
                        }
                    }
                }

                // 根据模型ID，搜集构件
                List<ElementId> levelId = new List<ElementId>();
                // Starts at j = 1, so each entry in levelId is the Revit level at LevelList[j],
                // the top of storey j - 1. Elevations are converted from feet to metres and
                // matched within 0.01. For example, 9.8425 ft × 304.8 / 1000 gives 3.0 m, which
                // matches 3.0. A LevelList value with no Revit level within tolerance adds no
                // entry.
                for (int j = 1; j < wall_001002.PlotFloorList[i].LevelList.Count; j++)//该图纸的层数
                {
                    foreach (Level lev in levels)
                    {
                        if (MathCal.IsNumAlmostEqual(lev.Elevation * 304.8 / 1000, wall_001002.PlotFloorList[i].LevelList[j], 0.01))
                        {
                            levelId.Add(lev.Id);
                            break;
                        }
                    }
                }
                // Index j is used both for levelId[j] and MemRein[j], so storey j runs from
                // LevelList[j] to LevelList[j + 1] and its elements are the ones whose top level
                // is levelId[j].
                for (int j = 0; j < levelId.Count; j++) // 一共【图纸层数-1】层
                {
                    foreach (Element theEle in theWalls)
                    {
                        // A wall belongs to storey j when its top constraint level is levelId[j]
                        // and its name contains the shear-wall description text.
                        Parameter thePara = theEle.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);
                        if (thePara.AsElementId() == levelId[j] && theEle.Name.Contains(CWallName.SHEARWALL.Description()))
                        {
                            ElementId eleId = theEle.Id;
                            // Elements are tied to the analysis model through the integer in
                            // 模型ID_TORBELOR. Only ids listed for this group count, so the same
                            // level can serve several groups without mixing their elements.
                            int ModelID = PublicFunction.First(theEle.GetParameters("模型ID_TORBELOR")).AsInteger();
                            if (wall_001002.PlotFloorList[i].ModeIdList.Contains(ModelID))
                            {
                                Wall wall = theEle as Wall;
                                LocationCurve locationCurve = wall.Location as LocationCurve;
                                // Wall end points are converted from Revit feet to millimetres.
                                // The line built from them is what each member's element lines are
                                // tested against for overlap.
                                CMyPoint stPoint = new CMyPoint(locationCurve.Curve.GetEndPoint(0).X * 304.8, locationCurve.Curve.GetEndPoint(0).Y * 304.8, locationCurve.Curve.GetEndPoint(0).Z * 304.8);
                                CMyPoint edPoint = new CMyPoint(locationCurve.Curve.GetEndPoint(1).X * 304.8, locationCurve.Curve.GetEndPoint(1).Y * 304.8, locationCurve.Curve.GetEndPoint(1).Z * 304.8);

                                // Floor_Rev[1]'s MaxX, MinX, MaxY and MinY grow to take in every
                                // matched wall end point and, further down, every matched column
                                // point, all in millimetres. The range is gathered here, per
                                // group, instead of being fixed in advance.
                                project_Rev.Floor_Rev[1].MaxX = Math.Max(project_Rev.Floor_Rev[1].MaxX, locationCurve.Curve.GetEndPoint(0).X * 304.8);
                                project_Rev.Floor_Rev[1].MaxX = Math.Max(project_Rev.Floor_Rev[1].MaxX, locationCurve.Curve.GetEndPoint(1).X * 304.8);
                                project_Rev.Floor_Rev[1].MinX = Math.Min(project_Rev.Floor_Rev[1].MinX, locationCurve.Curve.GetEndPoint(0).X * 304.8);
                                project_Rev.Floor_Rev[1].MinX = Math.Min(project_Rev.Floor_Rev[1].MinX, locationCurve.Curve.GetEndPoint(1).X * 304.8);
                                project_Rev.Floor_Rev[1].MaxY = Math.Max(project_Rev.Floor_Rev[1].MaxY, locationCurve.Curve.GetEndPoint(0).Y * 304.8);
                                project_Rev.Floor_Rev[1].MaxY = Math.Max(project_Rev.Floor_Rev[1].MaxY, locationCurve.Curve.GetEndPoint(1).Y * 304.8);
                                project_Rev.Floor_Rev[1].MinY = Math.Min(project_Rev.Floor_Rev[1].MinY, locationCurve.Curve.GetEndPoint(0).Y * 304.8);
                                project_Rev.Floor_Rev[1].MinY = Math.Min(project_Rev.Floor_Rev[1].MinY, locationCurve.Curve.GetEndPoint(1).Y * 304.8);

                                // A wall with a null 计算配筋_TORBELOR string contributes nothing.
                                // Otherwise the text must hold at least 11 fields, because indices
                                // 0 to 4, 7, 9 and 10 are read. RemoveEmptyEntries drops blank
                                // fields, so "1,,3" splits into ["1", "3"] and later indices
                                // shift. Fields 0 to 4 go through Convert.ToInt32, which throws
                                // for text such as "12.5".
                                string str = PublicFunction.First(theEle.GetParameters("计算配筋_TORBELOR")).AsString();
                                if (str != null)
                                {
                                    string[] strSplit = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                    // The same wall is tested against every one of the nine
                                    // WallEle slots of every member for this storey. A slot is
                                    // skipped unless IfUse is set, and it takes data only when
                                    // IfOverlap returns a value above zero.
                                    for (int k = 1; k <= project_Rev.Floor_Rev[1].WallMemberNum_Rev; k++)
                                    {
                                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.IfUse)
                                        {
                                            if (MathCal.IfOverlap(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.GetLine(), new CMyLine(stPoint, edPoint)) > 0)
                                            {
                                                // Nfw keeps the largest field-0 value over all
                                                // overlapping walls. Every other field is
                                                // overwritten, so the wall that comes last in
                                                // collector order decides it.
                                                int posi0 = Convert.ToInt32(strSplit[0]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.Nfw = Math.Max(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.Nfw, posi0);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.Rcw = Convert.ToInt32(strSplit[1]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.Fy = Convert.ToInt32(strSplit[2]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.Fyv = Convert.ToInt32(strSplit[3]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.Fyw = Convert.ToInt32(strSplit[4]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.Uc = Convert.ToDouble(strSplit[7]);
                                                // As is not stored raw. It is passed through
                                                // MathCal.GetModule together with
                                                // wall_001001.int_Num13, while Ash is copied from
                                                // field 10 as it stands.
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.As = MathCal.GetModule(Convert.ToDouble(strSplit[9]), wall_001001.int_Num13);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle1.Ash = Convert.ToDouble(strSplit[10]);
                                                // Base and top offsets are converted from feet to
                                                // metres and added to the storey bounds. For
                                                // example, LevelList [0, 3, 6], j = 0 and a top
                                                // offset of 0.328 ft give a TopLevel of 3 + 0.1 =
                                                // 3.1. These bounds belong to the whole MemRein[j]
                                                // entry, so any later overlapping wall replaces
                                                // them.
                                                double BotLvn = theEle.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].BotLevel = wall_001002.PlotFloorList[i].LevelList[j] + BotLvn;
                                                double TopLvn = theEle.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].TopLevel = wall_001002.PlotFloorList[i].LevelList[(j + 1)] + TopLvn;
                                            }
                                        }
                                        // The blocks for WallEle2 to WallEle9 repeat the WallEle1
                                        // logic field for field: Nfw is a running maximum, and the
                                        // storey bounds are rewritten from the wall's offsets. A
                                        // change to one slot's mapping has to be made in all nine
                                        // blocks to keep them consistent.
                                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.IfUse)
                                        {
                                            if (MathCal.IfOverlap(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.GetLine(), new CMyLine(stPoint, edPoint)) > 0)
                                            {
                                                int posi1 = Convert.ToInt32(strSplit[0]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.Nfw = Math.Max(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.Nfw, posi1);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.Rcw = Convert.ToInt32(strSplit[1]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.Fy = Convert.ToInt32(strSplit[2]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.Fyv = Convert.ToInt32(strSplit[3]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.Fyw = Convert.ToInt32(strSplit[4]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.Uc = Convert.ToDouble(strSplit[7]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.As = MathCal.GetModule(Convert.ToDouble(strSplit[9]), wall_001001.int_Num13);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle2.Ash = Convert.ToDouble(strSplit[10]);
                                                double BotLvn1 = theEle.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].BotLevel = wall_001002.PlotFloorList[i].LevelList[j] + BotLvn1;
                                                double TopLvn1 = theEle.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].TopLevel = wall_001002.PlotFloorList[i].LevelList[(j + 1)] + TopLvn1;
                                            }
                                        }
                                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.IfUse)
                                        {
                                            if (MathCal.IfOverlap(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.GetLine(), new CMyLine(stPoint, edPoint)) > 0)
                                            {
                                                int posi2 = Convert.ToInt32(strSplit[0]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.Nfw = Math.Max(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.Nfw, posi2);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.Rcw = Convert.ToInt32(strSplit[1]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.Fy = Convert.ToInt32(strSplit[2]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.Fyv = Convert.ToInt32(strSplit[3]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.Fyw = Convert.ToInt32(strSplit[4]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.Uc = Convert.ToDouble(strSplit[7]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.As = MathCal.GetModule(Convert.ToDouble(strSplit[9]), wall_001001.int_Num13);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle3.Ash = Convert.ToDouble(strSplit[10]);
                                                double BotLvn2 = theEle.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].BotLevel = wall_001002.PlotFloorList[i].LevelList[j] + BotLvn2;
                                                double TopLvn2 = theEle.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].TopLevel = wall_001002.PlotFloorList[i].LevelList[(j + 1)] + TopLvn2;
                                            }
                                        }
                                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.IfUse)
                                        {
                                            if (MathCal.IfOverlap(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.GetLine(), new CMyLine(stPoint, edPoint)) > 0)
                                            {
                                                int posi3 = Convert.ToInt32(strSplit[0]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.Nfw = Math.Max(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.Nfw, posi3);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.Rcw = Convert.ToInt32(strSplit[1]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.Fy = Convert.ToInt32(strSplit[2]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.Fyv = Convert.ToInt32(strSplit[3]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.Fyw = Convert.ToInt32(strSplit[4]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.Uc = Convert.ToDouble(strSplit[7]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.As = MathCal.GetModule(Convert.ToDouble(strSplit[9]), wall_001001.int_Num13);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle4.Ash = Convert.ToDouble(strSplit[10]);
                                                double BotLvn3 = theEle.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].BotLevel = wall_001002.PlotFloorList[i].LevelList[j] + BotLvn3;
                                                double TopLvn3 = theEle.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].TopLevel = wall_001002.PlotFloorList[i].LevelList[(j + 1)] + TopLvn3;
                                            }
                                        }
                                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.IfUse)
                                        {
                                            if (MathCal.IfOverlap(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.GetLine(), new CMyLine(stPoint, edPoint)) > 0)
                                            {
                                                int posi4 = Convert.ToInt32(strSplit[0]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.Nfw = Math.Max(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.Nfw, posi4);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.Rcw = Convert.ToInt32(strSplit[1]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.Fy = Convert.ToInt32(strSplit[2]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.Fyv = Convert.ToInt32(strSplit[3]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.Fyw = Convert.ToInt32(strSplit[4]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.Uc = Convert.ToDouble(strSplit[7]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.As = MathCal.GetModule(Convert.ToDouble(strSplit[9]), wall_001001.int_Num13);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle5.Ash = Convert.ToDouble(strSplit[10]);
                                                double BotLvn4 = theEle.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].BotLevel = wall_001002.PlotFloorList[i].LevelList[j] + BotLvn4;
                                                double TopLvn4 = theEle.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].TopLevel = wall_001002.PlotFloorList[i].LevelList[(j + 1)] + TopLvn4;
                                            }
                                        }
                                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.IfUse)
                                        {
                                            if (MathCal.IfOverlap(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.GetLine(), new CMyLine(stPoint, edPoint)) > 0)
                                            {
                                                int posi5 = Convert.ToInt32(strSplit[0]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.Nfw = Math.Max(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.Nfw, posi5);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.Rcw = Convert.ToInt32(strSplit[1]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.Fy = Convert.ToInt32(strSplit[2]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.Fyv = Convert.ToInt32(strSplit[3]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.Fyw = Convert.ToInt32(strSplit[4]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.Uc = Convert.ToDouble(strSplit[7]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.As = MathCal.GetModule(Convert.ToDouble(strSplit[9]), wall_001001.int_Num13);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle6.Ash = Convert.ToDouble(strSplit[10]);
                                                double BotLvn5 = theEle.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].BotLevel = wall_001002.PlotFloorList[i].LevelList[j] + BotLvn5;
                                                double TopLvn5 = theEle.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].TopLevel = wall_001002.PlotFloorList[i].LevelList[(j + 1)] + TopLvn5;
                                            }
                                        }
                                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.IfUse)
                                        {
                                            if (MathCal.IfOverlap(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.GetLine(), new CMyLine(stPoint, edPoint)) > 0)
                                            {
                                                int posi6 = Convert.ToInt32(strSplit[0]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.Nfw = Math.Max(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.Nfw, posi6);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.Rcw = Convert.ToInt32(strSplit[1]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.Fy = Convert.ToInt32(strSplit[2]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.Fyv = Convert.ToInt32(strSplit[3]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.Fyw = Convert.ToInt32(strSplit[4]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.Uc = Convert.ToDouble(strSplit[7]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.As = MathCal.GetModule(Convert.ToDouble(strSplit[9]), wall_001001.int_Num13);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle7.Ash = Convert.ToDouble(strSplit[10]);
                                                double BotLvn6 = theEle.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].BotLevel = wall_001002.PlotFloorList[i].LevelList[j] + BotLvn6;
                                                double TopLvn6 = theEle.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].TopLevel = wall_001002.PlotFloorList[i].LevelList[(j + 1)] + TopLvn6;
                                            }
                                        }
                                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.IfUse)
                                        {
                                            if (MathCal.IfOverlap(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.GetLine(), new CMyLine(stPoint, edPoint)) > 0)
                                            {
                                                int posi7 = Convert.ToInt32(strSplit[0]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.Nfw = Math.Max(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.Nfw, posi7);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.Rcw = Convert.ToInt32(strSplit[1]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.Fy = Convert.ToInt32(strSplit[2]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.Fyv = Convert.ToInt32(strSplit[3]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.Fyw = Convert.ToInt32(strSplit[4]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.Uc = Convert.ToDouble(strSplit[7]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.As = MathCal.GetModule(Convert.ToDouble(strSplit[9]), wall_001001.int_Num13);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle8.Ash = Convert.ToDouble(strSplit[10]);
                                                double BotLvn7 = theEle.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].BotLevel = wall_001002.PlotFloorList[i].LevelList[j] + BotLvn7;
                                                double TopLvn7 = theEle.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].TopLevel = wall_001002.PlotFloorList[i].LevelList[(j + 1)] + TopLvn7;
                                            }
                                        }
                                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.IfUse)
                                        {
                                            if (MathCal.IfOverlap(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.GetLine(), new CMyLine(stPoint, edPoint)) > 0)
                                            {
                                                int posi8 = Convert.ToInt32(strSplit[0]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.Nfw = Math.Max(project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.Nfw, posi8);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.Rcw = Convert.ToInt32(strSplit[1]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.Fy = Convert.ToInt32(strSplit[2]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.Fyv = Convert.ToInt32(strSplit[3]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.Fyw = Convert.ToInt32(strSplit[4]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.Uc = Convert.ToDouble(strSplit[7]);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.As = MathCal.GetModule(Convert.ToDouble(strSplit[9]), wall_001001.int_Num13);
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].WallEle9.Ash = Convert.ToDouble(strSplit[10]);
                                                double BotLvn8 = theEle.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].BotLevel = wall_001002.PlotFloorList[i].LevelList[j] + BotLvn8;
                                                double TopLvn8 = theEle.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 0.3048;
                                                project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].TopLevel = wall_001002.PlotFloorList[i].LevelList[(j + 1)] + TopLvn8;
                                            }
                                        }
                                    }
                                    // Common walls collect data the other way round from members.
                                    // Ash keeps the largest field-10 value, while CommonWallNfw
                                    // keeps the smallest field-0 value among overlapping walls.
                                    // Both start from whatever values the common wall already
                                    // holds.
                                    for (int k = 1; k <= project_Rev.Floor_Rev[1].CommonWallNum_Rev; k++)
                                    {
                                        if (MathCal.IfOverlap(project_Rev.Floor_Rev[1].CommonWall_Rev[k].GetLine(), new CMyLine(stPoint, edPoint)) > 0)
                                        {
                                            project_Rev.Floor_Rev[1].CommonWall_Rev[k].Ash = Math.Max(project_Rev.Floor_Rev[1].CommonWall_Rev[k].Ash, Convert.ToDouble(strSplit[10]));
                                            project_Rev.Floor_Rev[1].CommonWall_Rev[k].CommonWallNfw = Math.Min(project_Rev.Floor_Rev[1].CommonWall_Rev[k].CommonWallNfw, Convert.ToInt32(strSplit[0]));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    foreach (Element theEle in theRein)
                    {
                        // A column belongs to storey j when its top level parameter is levelId[j].
                        // Its family name must also contain the rectangular-column description
                        // text, and its model id must be listed for this group.
                        Parameter thePara = theEle.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                        if (thePara.AsElementId() == levelId[j])
                        {
                            FamilyInstance fi = theEle as FamilyInstance;
                            FamilySymbol fs = fi.Symbol;
                            if (fs.Family.Name.Contains(CWallName.RECTEOLUMN.Description()))
                            {
                                int ModelID = PublicFunction.First(theEle.GetParameters("模型ID_TORBELOR")).AsInteger();
                                if (wall_001002.PlotFloorList[i].ModeIdList.Contains(ModelID))
                                {
                                    // Only columns whose slanted-column type parameter reads 0 are
                                    // handled. Any other value skips the column entirely, so it
                                    // neither extends the bounding box nor feeds any member.
                                    if (theEle.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM).AsInteger() == 0)
                                    {
                                        // A new CSimColumn_Rev is filled for each column from its
                                        // location point in millimetres and its rotation. The
                                        // point also extends the same bounding box as the walls.
                                        CSimColumn_Rev ccol = new CSimColumn_Rev();
                                        LocationPoint locationPoint = theEle.Location as LocationPoint;
                                        ccol.Stx = locationPoint.Point.X * 304.8;
                                        ccol.Sty = locationPoint.Point.Y * 304.8;
                                        ccol.Stz = locationPoint.Point.Z * 304.8;
                                        ccol.ZuAngle = locationPoint.Rotation;
                                        project_Rev.Floor_Rev[1].MaxX = Math.Max(project_Rev.Floor_Rev[1].MaxX, locationPoint.Point.X * 304.8);
                                        project_Rev.Floor_Rev[1].MinX = Math.Min(project_Rev.Floor_Rev[1].MinX, locationPoint.Point.X * 304.8);
                                        project_Rev.Floor_Rev[1].MaxY = Math.Max(project_Rev.Floor_Rev[1].MaxY, locationPoint.Point.Y * 304.8);
                                        project_Rev.Floor_Rev[1].MinY = Math.Min(project_Rev.Floor_Rev[1].MinY, locationPoint.Point.Y * 304.8);

                                        // Columns are offered only to members whose type name is
                                        // one of the four listed T- or L-shape descriptions. Every
                                        // such member is tested against this storey's ColumnEle1.
                                        for (int k = 1; k <= project_Rev.Floor_Rev[1].WallMemberNum_Rev; k++)
                                        {
                                            if (project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.TypeName == CWallName.TSHAPEK.Description()|| project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.TypeName == CWallName.TSHAPEMotan.Description() || project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.TypeName == CWallName.LSHAPEQiaochucebi.Description() || project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.TypeName == CWallName.LSHAPEAoJiao.Description())
                                            {
                                                // The distance is measured in plan, since point_1
                                                // has Z = 0, against ColumnEle1.Pt. The limit is H2
                                                // + H3 / 2; for example, H2 = 200 and H3 = 300 allow
                                                // up to 350 mm. The test applies only when IfT is 1.
                                                CMyPoint point_1 = new CMyPoint(ccol.Stx, ccol.Sty, 0);
                                                CMyPoint point_2 = project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Pt;
                                                if (project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.IfT == 1 && MathCal.CalDist(point_1, point_2) <= project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.H2 + (project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.H3 / 2))
                                                {
                                                    // B and H are read from the column type's
                                                    // parameters, converted to millimetres and rounded
                                                    // to int. The loop stops once both names have been
                                                    // seen. If a name is missing, that dimension keeps
                                                    // the value the new column object was created with.
                                                    int n = 0;
                                                    foreach (Parameter para in fi.Symbol.Parameters)
                                                    {
                                                        if (para.Definition.Name == CVariantOfColumn.B.Description())
                                                        {
                                                            ccol.B = Convert.ToInt32(para.AsDouble() * 304.8);
                                                            n++;
                                                        }
                                                        if (para.Definition.Name == CVariantOfColumn.H.Description())
                                                        {
                                                            ccol.H = Convert.ToInt32(para.AsDouble() * 304.8);
                                                            n++;
                                                        }
                                                        if (n == 2) { break; }
                                                    }
                                                    // GetOutline is called after B and H are set and
                                                    // before ccol.Line1 is read in the parallel test
                                                    // below, so this order has to stay.
                                                    ccol.GetOutline();

                                                    string s = PublicFunction.First(theEle.GetParameters("计算配筋_TORBELOR")).AsString();
                                                    // Like the wall branch, a column with no stored
                                                    // reinforcement gives no data to this member, and
                                                    // at least 11 fields are needed.
                                                    if (s == null) { continue; }
                                                    string[] strSplit = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                                    // 如果第一条长边可以用，那么第二条长边一定无法用
                                                    if (MathCal.IfParallel(ccol.Line1, project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.XCenL, 0.1))
                                                    {
                                                        // Unlike the wall branch, Nfw is overwritten instead
                                                        // of maximised, so the last column that meets the
                                                        // test decides every ColumnEle1 field. Fields 9 and
                                                        // 10 are parsed as integers here, whereas the wall
                                                        // branch parses field 9 as a double.
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Nfw = Convert.ToInt32(strSplit[0]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Rcw = Convert.ToInt32(strSplit[1]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Fy = Convert.ToInt32(strSplit[2]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Fyv = Convert.ToInt32(strSplit[3]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.CorAs = Convert.ToInt32(strSplit[6]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Uc = Convert.ToDouble(strSplit[7]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.BAs = Convert.ToInt32(strSplit[9]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.HAs = Convert.ToInt32(strSplit[10]);
                                                    }
                                                    else
                                                    {
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Nfw = Convert.ToInt32(strSplit[0]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Rcw = Convert.ToInt32(strSplit[1]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Fy = Convert.ToInt32(strSplit[2]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Fyv = Convert.ToInt32(strSplit[3]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.CorAs = Convert.ToInt32(strSplit[6]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Uc = Convert.ToDouble(strSplit[7]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.BAs = Convert.ToInt32(strSplit[10]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.HAs = Convert.ToInt32(strSplit[9]);
                                                    }
                                                }
                                                // The L-shape test does not depend on the T-shape
                                                // test above. It needs IfL to be 1 and either IfZu1
                                                // or IfZu2 to be 1, and it has no distance limit. If
                                                // a member meets both tests, this block runs second
                                                // and overwrites ColumnEle1 with the same values.
                                                if (project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.IfL == 1 && (project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.IfZu1 == 1 || project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.IfZu2 == 1))
                                                {
                                                    int n = 0;
                                                    foreach (Parameter para in fi.Symbol.Parameters)
                                                    {
                                                        if (para.Definition.Name == CVariantOfColumn.B.Description())
                                                        {
                                                            ccol.B = Convert.ToInt32(para.AsDouble() * 304.8);
                                                            n++;
                                                        }
                                                        if (para.Definition.Name == CVariantOfColumn.H.Description())
                                                        {
                                                            ccol.H = Convert.ToInt32(para.AsDouble() * 304.8);
                                                            n++;
                                                        }
                                                        if (n == 2) { break; }
                                                    }
                                                    ccol.GetOutline();

                                                    string s = PublicFunction.First(theEle.GetParameters("计算配筋_TORBELOR")).AsString();
                                                    // The continue applies to the member loop over k, so
                                                    // a column with no stored string skips only this
                                                    // member. The remaining members are still tested
                                                    // against it.
                                                    if (s == null) { continue; }
                                                    string[] strSplit = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                                    // 如果第一条长边可以用，那么第二条长边一定无法用
                                                    if (MathCal.IfParallel(ccol.Line1, project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.XCenL, 0.1))
                                                    {
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Nfw = Convert.ToInt32(strSplit[0]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Rcw = Convert.ToInt32(strSplit[1]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Fy = Convert.ToInt32(strSplit[2]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Fyv = Convert.ToInt32(strSplit[3]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.CorAs = Convert.ToInt32(strSplit[6]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Uc = Convert.ToDouble(strSplit[7]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.BAs = Convert.ToInt32(strSplit[9]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.HAs = Convert.ToInt32(strSplit[10]);
                                                    }
                                                    else
                                                    {
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Nfw = Convert.ToInt32(strSplit[0]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Rcw = Convert.ToInt32(strSplit[1]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Fy = Convert.ToInt32(strSplit[2]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Fyv = Convert.ToInt32(strSplit[3]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.CorAs = Convert.ToInt32(strSplit[6]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.Uc = Convert.ToDouble(strSplit[7]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.BAs = Convert.ToInt32(strSplit[10]);
                                                        project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].ColumnEle1.HAs = Convert.ToInt32(strSplit[9]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // 对所有查询到的配筋进行整合
                for (int j = 0; j < levelId.Count; j++)
                {
                    // Within each storey, GetMemRein runs for every qualifying member before
                    // GetMemStirrup runs for any of them. Both use the same int_GBJNo > 0 filter
                    // as the default level setup, so only members that received MemRein bounds are
                    // consolidated.
                    for (int k = 1; k <= project_Rev.Floor_Rev[1].WallMemberNum_Rev; k++)
                    {
                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.int_GBJNo > 0)
                        {
                            project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].GetMemRein(project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType, wall_001001);
                        }
                    }
                    for (int k = 1; k <= project_Rev.Floor_Rev[1].WallMemberNum_Rev; k++)
                    {
                        if (project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType.int_GBJNo > 0)
                        {
                            project_Rev.Floor_Rev[1].WallMember_Rev[k].MemRein[j].GetMemStirrup(project_Rev.Floor_Rev[1].WallMember_Rev[k].WallMemberType, wall_001001, project_Rev.TotalInfo);
                        }
                    }
                }
                // 其余信息计算
                for (int k = 1; k <= project_Rev.Floor_Rev[1].CommonWallNum_Rev; k++)
                {
                    // Common-wall reinforcement is worked out once per group, not per storey,
                    // using this group's PlotFloorList entry. This runs after the wall loop has
                    // raised Ash and lowered CommonWallNfw.
                    project_Rev.Floor_Rev[1].CommonWall_Rev[k].GetCommonWallRein(wall_001001, wall_001002.PlotFloorList[i]);
                }
                // The common-wall form is created in Floor_Rev[1].view_Rev. The horizontal merge
                // then runs before the vertical merge, and both run after all per-storey
                // reinforcement and stirrups have been consolidated.
                project_Rev.CreateComWallForm(doc, project_Rev.Floor_Rev[1].view_Rev);
                project_Rev.WallMemberHorMerge_Rev(wall_001001, project_Rev.TotalInfo);
                project_Rev.WallMemberVerMerge_Rev(wall_001001, project_Rev.TotalInfo);
                // 注：不能够在首先确定模型范围，因为不同楼层的模型范围不一样。
                using (Transaction tran_3 = new Transaction(doc, "修改详图模型"))
                {
                    // Model edits in this transaction go through MyFailuresPreProcessor.
                    // SetClearAfterRollback(true) sets the failure handling options to clear
                    // failures after a rollback.
                    FailureHandlingOptions FHO = tran_3.GetFailureHandlingOptions();
                    MyFailuresPreProcessor failuresPreProcessor = new MyFailuresPreProcessor();
                    FHO.SetFailuresPreprocessor(failuresPreProcessor);
                    FHO.SetClearAfterRollback(true);
                    tran_3.SetFailureHandlingOptions(FHO);
                    tran_3.Start();
                    // 设置模型的名称
                    for (int a = 1; a <= project_Rev.Floor_Rev[1].WallMemberNum_Rev; a++)
                    {
                        // GetMemberName has to run before MemberName is read. The name is written
                        // into the 编号 parameter of the member's familyIns, which changes the model
                        // itself rather than the drafting view.
                        project_Rev.Floor_Rev[1].WallMember_Rev[a].GetMemberName();
                        PublicFunction.First(project_Rev.Floor_Rev[1].WallMember_Rev[a].WallMemberType.familyIns.GetParameters("编号")).Set(project_Rev.Floor_Rev[1].WallMember_Rev[a].MemberName);
                    }
                    tran_3.Commit();
                }
                // The new view is made active only after both transactions have committed, so
                // drawing happens in the view created for this group.
                uidoc.ActiveView = newView;

                // 获取构件的中心点（用于确定图纸中的绘图范围）
                project_Rev.GetWallMemberPt_Rev();

                // 开始绘制
                project_Rev.FamilyLoaing_Member_Detail(doc);
                // The drawing steps run in a fixed order. Member centre points come first and are
                // used to place the drawing range. Detail families are loaded next, then section
                // line start points and rectangle points are computed for view_Rev. Last,
                // everything is drawn into newView using the storey levels in levelId.
                project_Rev.GetSectionLineStPoint_Rev();
                project_Rev.GetRecPointList(project_Rev.Floor_Rev[1].view_Rev);
                project_Rev.DrawToDetail_Rev(uidoc, doc, newView, levelId);
                // The window shown for this group is closed once its drawing is finished, before
                // the loop moves on to the next group.
                project_Rev.MyWinPro.Close();
            }
        }
    }
}
