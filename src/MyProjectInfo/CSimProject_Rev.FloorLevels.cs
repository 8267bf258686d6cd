/*
 * Reads Revit levels into the Floor_Rev array and uses the comma-separated model-ID list in each
 * level's 模型ID集_TORBELOR parameter to remove or merge one model's floors. GetFloorInfo_Rev must
 * run before LevelMerge, because LevelMerge reads the sorted levels, millimetre elevations, Level
 * objects and cached ID strings that it stores. GetTheFloorInfo_Rev instead builds a one-floor
 * array from a named view. LevelMerge pairs the levels tagged with ModelId_Rev, in elevation
 * order, with the incoming Floor entries, and records in Floor[i].levelId_Rev the level each floor
 * should use, reusing, moving, creating or deleting levels in one transaction. LevelClear walks
 * all levels in its own transaction while a progress window reports each level, and either deletes
 * a level or drops the model's ID from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;
using System.Windows.Forms;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        //获取楼层信息
        public void GetTheFloorInfo_Rev(Document Doc, string ViewName)
        {
            //获取楼层信息
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            // Collects every View in the document. Each view whose name matches rebuilds
            // Floor_Rev, so with several matches the last one processed wins, and with none
            // Floor_Rev keeps its previous contents.
            IList<Element> elements = collector.OfClass(typeof(Autodesk.Revit.DB.View)).ToElements();
            foreach (Autodesk.Revit.DB.View vv in elements)
            {
                // The name comparison is exact and case-sensitive.
                if (vv.Name == ViewName)
                {
                    // 确定视图所属的楼层
                    Level level = vv.GenLevel;
                    // FloorNum_Rev is set to 1 and the array is sized FloorNum_Rev + 1 = 2, so the
                    // single floor sits at index 1 and index 0 is left null.
                    FloorNum_Rev = 1;
                    Floor_Rev = new CSimFloor_Rev[FloorNum_Rev + 1];
                    Floor_Rev[FloorNum_Rev] = new CSimFloor_Rev();
                    Floor_Rev[FloorNum_Rev].FloorNum = 1;
                    // Level.Elevation is in Revit's internal feet, and this product gives
                    // millimetres. For example, 10 ft gives 3047.999995, which Convert.ToInt32
                    // rounds to 3048, the same result as multiplying by 304.8.
                    Floor_Rev[FloorNum_Rev].FloorLev = Convert.ToInt32(level.Elevation * 0.3047999995367 * 1000);
                    Floor_Rev[FloorNum_Rev].levelId_Rev = level.Id;
                    // Only this path stores the view; level_Rev and ModelIds stay unset here,
                    // unlike in GetFloorInfo_Rev.
                    Floor_Rev[FloorNum_Rev].view_Rev = vv;
                    Floor_Rev[FloorNum_Rev].FloorName_Rev = level.Name;
                }
            }
        }
        /// <summary>
        /// Rebuilds Floor_Rev from every Level in the document, lowest first, so the array index
        /// equals the floor number and LevelMerge can pair levels by position.
        /// </summary>
        public void GetFloorInfo_Rev(Document Doc)
        {
            // Sets the progress window to 20 with a message, then DoEvents pumps the WinForms
            // message queue so the window repaints during this synchronous call. MyWinPro must be
            // non-null here.
            MyWinPro.ProSet(20, true, "提取楼层信息......");
            Application.DoEvents();
            List<Level> levels = new List<Level>();
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            IList<Element> elements = collector.OfClass(typeof(Level)).ToElements();
            foreach (Element ee in elements)
            {
                // The collector is filtered to Level, so each cast yields a Level.
                levels.Add(ee as Level);
            }
            // Sorts ascending by elevation so index 0 is the lowest level; List.Sort is unstable,
            // so levels at equal elevation keep no guaranteed order.
            levels.Sort((a, b) => a.Elevation.CompareTo(b.Elevation));

            // FloorNum_Rev is the highest valid index, not the count: 5 levels give FloorNum_Rev =
            // 4 and an array of length 5, and no levels give -1 and an empty array.
            FloorNum_Rev = levels.Count() - 1;
            Floor_Rev = new CSimFloor_Rev[FloorNum_Rev + 1];
            int levelIndex = 0;
            foreach (Level level in levels)
            {
                Floor_Rev[levelIndex] = new CSimFloor_Rev();
                Floor_Rev[levelIndex].FloorNum = levelIndex;
                // Stores the elevation in whole millimetres, e.g. 9.84252 ft × 304.8 = 2999.9999,
                // which rounds to 3000. LevelMerge compares these ints for exact equality.
                Floor_Rev[levelIndex].FloorLev = Convert.ToInt32(level.Elevation * 304.8);
                Floor_Rev[levelIndex].level_Rev = level;
                Floor_Rev[levelIndex].levelId_Rev = level.Id;
                Floor_Rev[levelIndex].FloorName_Rev = level.Name;
                // Caches the level's comma-separated model-ID string, e.g. "3,7". First() throws
                // if a level lacks this parameter, and this cached value is not refreshed when
                // LevelMerge later sets the parameter.
                Floor_Rev[levelIndex].ModelIds = level.GetParameters("模型ID集_TORBELOR").First().AsString();
                levelIndex++;
            }
        }
        /// <summary>
        /// Removes one model's content level by level, comparing ModelId against each level's ID
        /// list. The whole pass runs in one transaction that is committed only if no exception
        /// escapes.
        /// </summary>
        public void LevelClear(Autodesk.Revit.UI.ExternalCommandData commandData, Document Doc, int ModelId)
        {
            #region 图形视图放大
            Autodesk.Revit.UI.UIDocument uidoc = commandData.Application.ActiveUIDocument;
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            IList<Element> elements = collector.OfClass(typeof(View3D)).ToElements();
            View3D w3v = null;
            foreach (Element ee in elements)
            {
                // Looks for the 3D view by exact name; if none exists, the active view is left as
                // it is.
                if (ee.Name == "{三维}")
                {
                    w3v = ee as View3D;
                    break;
                }
            }
            if (w3v != null)
            {
                // Switching ActiveView here makes this view the one that the zoom below finds.
                uidoc.ActiveView = w3v;
            }
            Application.DoEvents();
            // ZoomToFit belongs to UIView, so the code first finds the open UI view whose ViewId
            // matches the document's active view.
            var uIViews = uidoc.GetOpenUIViews();
            Autodesk.Revit.UI.UIView uv3 = null;
            foreach (Autodesk.Revit.UI.UIView uIView in uIViews)
            {
                if (uIView.ViewId == Doc.ActiveView.Id)
                {
                    uv3 = uIView;
                    break;
                }
            }
            uv3.ZoomToFit();
            #endregion
            // A new progress window replaces any earlier MyWinPro. It is sized from a rectangle
            // obtained through commandData and shown with Revit's main-window handle, wrapped by
            // WindowWrapper, passed to Show.
            Autodesk.Revit.DB.Rectangle rrect = MyFunction.Function.GetWindowRectangle(commandData);
            MyWinPro = new MyWindows.TheWindows(rrect);
            IntPtr mWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            MyClass.WindowWrapper WindowW = new MyClass.WindowWrapper(mWindowHandle);
            MyWinPro.Show(WindowW);
            // Any exception inside closes the progress window and is not rethrown. If it occurs
            // before Commit, disposing the uncommitted transaction rolls back every change from
            // this pass.
            try
            {
                List<Level> levels = new List<Level>();
                FilteredElementCollector Cr = new FilteredElementCollector(Doc);
                IList<Element> elementsk = Cr.OfClass(typeof(Level)).ToElements();
                foreach (Element ee in elementsk)
                {
                    levels.Add(ee as Level);
                }
                // Lowest level first, so the progress message counts upward from the bottom floor.
                levels.Sort((a, b) => a.Elevation.CompareTo(b.Elevation));
                using (Transaction tr = new Transaction(Doc, "标高清理"))
                {
                    //异常错误处理
                    FailureHandlingOptions failureHandlingOptions = tr.GetFailureHandlingOptions();
                    // The preprocessor is attached before Start so that failures raised by the
                    // deletions in this transaction go through it. SetClearAfterRollback(true)
                    // clears pending failures if the transaction rolls back.
                    MyClass.MyFailuresPreProcessor myFailuresPreProcessor = new MyClass.MyFailuresPreProcessor();
                    failureHandlingOptions.SetFailuresPreprocessor(myFailuresPreProcessor);
                    failureHandlingOptions.SetClearAfterRollback(true);
                    tr.SetFailureHandlingOptions(failureHandlingOptions);
                    tr.Start();
                    int levelIndex = 0;
                    foreach (Level level in levels)
                    {
                        levelIndex += 1;
                        // Percent done, clamped to at least 1. With 150 levels, the first gives
                        // 100*1/150 = 0 in integer division, which is raised to 1; with 4 levels
                        // the steps are 25, 50, 75 and 100.
                        MyWinPro.ProSet((int)Math.Max(100 * levelIndex / levels.Count, 1), true, "正在删除第" + levelIndex.ToString() + "层构件(" + levelIndex.ToString() + "/" + levels.Count.ToString() + ")");
                        Application.DoEvents();
                        Parameter aa = null;
                        // Takes the first parameter with this name whose string value is non-null.
                        // If a level has no such value, aa stays null and the level is skipped.
                        foreach (Parameter par in level.Parameters)
                        {
                            if (par.Definition.Name == "模型ID集_TORBELOR")
                            {
                                if (par.AsString() != null)
                                {
                                    aa = par;
                                    break;
                                }
                            }
                        }
                        if (aa != null)
                        {
                            // Exact equality means the list holds only this model, e.g. "7" with
                            // ModelId 7, so the level is deleted after the three delete calls.
                            // Otherwise Split needs a whole token: "3,7" contains 7 and goes to
                            // the shared branch, while "37" does not match 7 and reaches the empty
                            // else, leaving the level untouched.
                            if (aa.AsString() == ModelId.ToString())//单模型楼层，楼层信息直接删除
                            {
                                DeleteColumn_Rev(Doc, level.Id, ModelId);
                                DeleteBeam_Rev(Doc, level.Id, ModelId);
                                DeleteWall_Rev(Doc, level.Id, ModelId);
                                Doc.Delete(level.Id);
                            }
                            else if (aa.AsString().Split(',').Contains(ModelId.ToString()))
                            {
                                //多模型楼层，需保留模型ID
                                DeleteColumn_Rev(Doc, level.Id, ModelId);
                                DeleteBeam_Rev(Doc, level.Id, ModelId);
                                DeleteWall_Rev(Doc, level.Id, ModelId);
                                // The shared level is kept for the other models, and StringDe's
                                // result, computed from the list and this model's ID, is written
                                // back as the new list.
                                string level_name_image = MyMath.MathCal.StringDe(aa.AsString(), ModelId.ToString());
                                aa.Set(level_name_image);
                            }
                            else
                            {

                            }
                        }
                        // Zooms again after each level so the view follows the changes.
                        uv3.ZoomToFit();
                    }
                    // One commit covers every level, so either all deletions and ID edits apply
                    // or, on an exception, none do.
                    tr.Commit();
                }
                MyWinPro.Close();
            }
            catch
            {
                MyWinPro.Close();
            }
        }
        /// <summary>
        /// Matches the incoming floors Floor[0..FloorNum] to the levels already tagged with
        /// ModelId_Rev and sets each Floor[i].levelId_Rev. It relies on Floor_Rev, level_Rev and
        /// ModelIds as filled by GetFloorInfo_Rev. Its three branches cover equal, fewer and more
        /// tagged levels than incoming floors.
        /// </summary>
        public void LevelMerge(Document Doc)
        {
            using (Transaction tr = new Transaction(Doc, "多模型标高合并"))
            {
                tr.Start();
                // alike collects the Floor_Rev indices whose ID list contains ModelId_Rev as a
                // whole token. Floor_Rev is sorted by elevation, so alike is too, and alike[i]
                // pairs with Floor[i] by position.
                List<int> alike = new List<int>();
                // The loop bound is inclusive because FloorNum_Rev is the highest index; levels
                // with a null list are skipped before Split.
                for (int i = 0; i <= FloorNum_Rev; i++)
                {
                    if (Floor_Rev[i].ModelIds != null)
                    {
                        if (Floor_Rev[i].ModelIds.Split(',').Contains(ModelId_Rev.ToString()))
                        {
                            alike.Add(i);
                        }
                    }
                }
                // Both sides are compared as highest indices: 4 tagged levels give alike.Count - 1
                // = 3, which matches FloorNum = 3 for four incoming floors.
                if (alike.Count - 1 == FloorNum)
                {
                    for (int i = 0; i < alike.Count; i++)
                    {
                        // Heights are compared in whole millimetres; equal heights fall to the
                        // else, which reuses the paired level unchanged.
                        if (Floor_Rev[alike[i]].FloorLev != Floor[i].FloorLev)  //若发生标高变化
                        {
                            // Exact equality means no other model is listed on the paired level,
                            // so it can be replaced or moved.
                            if (Floor_Rev[alike[i]].ModelIds == ModelId_Rev.ToString())   //如果标高只有本模型
                            {
                                int SignBR = 0;
                                // Searches for any existing level at the new height. It cannot hit
                                // alike[i] itself, because that level's height differs from
                                // Floor[i].FloorLev in this branch. Setting j past FloorNum_Rev
                                // stops the loop at the first match.
                                for (int j = 0; j <= FloorNum_Rev; j++)
                                {
                                    if (Floor_Rev[j].FloorLev == Floor[i].FloorLev)    //在其他标高找到与之相同
                                    {
                                        if ((Floor_Rev[j].ModelIds ?? "").Split(',').Contains(ModelId_Rev.ToString()) == false)    //没有标记本模型ID
                                        {
                                            // Appends this model's ID to the found level's list,
                                            // e.g. "3" becomes "3,7"; a null cached list gives
                                            // ",7".
                                            Floor_Rev[j].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(Floor_Rev[j].ModelIds + "," + ModelId_Rev.ToString());
                                            Floor[i].levelId_Rev = Floor_Rev[j].levelId_Rev;
                                        }
                                        else   //有相同标高且已标记本模型ID
                                        {
                                            Floor[i].levelId_Rev = Floor_Rev[j].levelId_Rev;
                                        }
                                        //构件标高替换
                                        ChangeBeamLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        ChangePlateLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        ChangeColumnLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        ChangeWallLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        // The old level is deleted only after the four
                                        // Change…Level calls have received its ID as source and
                                        // the found level's ID as target.
                                        Doc.Delete(Floor_Rev[alike[i]].levelId_Rev);
                                        SignBR = 1;
                                        j = FloorNum_Rev + 2;
                                    }
                                }
                                if (SignBR == 0)   //其他标高无相同标高，且因为原标高仅有本模型，故需要更改标高
                                {
                                    // No level exists at the new height, so the paired level is
                                    // moved. For example, FloorLev 3600 gives 3600 / 304.8 =
                                    // 11.811 ft and the name "3.600", metres with three decimals.
                                    Floor_Rev[alike[i]].level_Rev.Elevation = Floor[i].FloorLev / 304.8;
                                    Floor_Rev[alike[i]].level_Rev.Name = (Convert.ToDouble(Floor[i].FloorLev) / 1000.0).ToString("F3");
                                    Floor[i].levelId_Rev = Floor_Rev[alike[i]].levelId_Rev;
                                }
                            }
                            else   //标高有他模型
                            {
                                // Other models share the paired level, so it stays where it is and
                                // only this model's ID is taken off its list through StringDe
                                // before a level at the new height is sought.
                                string level_name_image = MyMath.MathCal.StringDe(Floor_Rev[alike[i]].ModelIds, ModelId_Rev.ToString());
                                Floor_Rev[alike[i]].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(level_name_image);
                                int SignBR = 0;
                                // Only a same-height level that does not yet list this model
                                // counts as a match here. A level already tagged with it leaves
                                // SignBR at 0, so a new level is created at that height.
                                for (int j = 0; j <= FloorNum_Rev; j++)
                                {
                                    if (Floor_Rev[j].FloorLev == Floor[i].FloorLev)    //在其他标高找到与之相同
                                    {
                                        if ((Floor_Rev[j].ModelIds ?? "").Split(',').Contains(ModelId_Rev.ToString()) == false)    //没有标记本模型ID
                                        {
                                            Floor_Rev[j].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(Floor_Rev[j].ModelIds + "," + ModelId_Rev.ToString());
                                            // With a match, only the ID list and Floor[i] are
                                            // updated; the Change…Level calls run only for a newly
                                            // created level.
                                            Floor[i].levelId_Rev = Floor_Rev[j].levelId_Rev;
                                            SignBR = 1;
                                            j = FloorNum_Rev + 2;
                                        }
                                    }
                                }
                                if (SignBR == 0)   //其他标高无相同标高，新建标高
                                {
                                    // Level.Create takes feet, hence FloorLev / 304.8. The new
                                    // level is named in metres and tagged with this model alone.
                                    var add_level_name = Level.Create(Doc, Floor[i].FloorLev / 304.8);
                                    add_level_name.Name = (Convert.ToDouble(Floor[i].FloorLev) / 1000.0).ToString("F3");
                                    add_level_name.GetParameters("模型ID集_TORBELOR").First().Set(ModelId_Rev.ToString());
                                    Floor[i].levelId_Rev = add_level_name.Id;
                                    //构件标高替换
                                    ChangeBeamLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                    ChangePlateLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                    ChangeColumnLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                    ChangeWallLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                }
                            }
                        }
                        else
                        {
                            // The height is unchanged, so the paired level is used as it is and
                            // its ID list is left alone.
                            Floor[i].levelId_Rev = Floor_Rev[alike[i]].levelId_Rev;
                        }
                    }
                }
                else if (alike.Count - 1 < FloorNum)
                {
                    // There are fewer tagged levels than incoming floors. The first alike.Count
                    // floors are paired and handled as in the equal-count branch, and the later
                    // loop places the rest.
                    for (int i = 0; i < alike.Count; i++)    //更改模型ID，确定标高
                    {
                        if (Floor_Rev[alike[i]].FloorLev != Floor[i].FloorLev)  //若发生标高变化
                        {
                            if (Floor_Rev[alike[i]].ModelIds == ModelId_Rev.ToString())   //如果标高只有本模型
                            {
                                int SignBR = 0;
                                for (int j = 0; j <= FloorNum_Rev; j++)
                                {
                                    if (Floor_Rev[j].FloorLev == Floor[i].FloorLev)    //在其他标高找到与之相同
                                    {
                                        if ((Floor_Rev[j].ModelIds ?? "").Split(',').Contains(ModelId_Rev.ToString()) == false)    //没有标记本模型ID
                                        {
                                            Floor_Rev[j].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(Floor_Rev[j].ModelIds + "," + ModelId_Rev.ToString());
                                            Floor[i].levelId_Rev = Floor_Rev[j].levelId_Rev;
                                        }
                                        else
                                        {
                                            Floor[i].levelId_Rev = Floor_Rev[j].levelId_Rev;
                                        }
                                        //构件标高替换
                                        ChangeBeamLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        ChangePlateLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        ChangeColumnLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        ChangeWallLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        Doc.Delete(Floor_Rev[alike[i]].levelId_Rev);
                                        SignBR = 1;
                                        j = FloorNum_Rev + 2;
                                    }
                                }
                                if (SignBR == 0)   //其他标高无相同标高，且因为原标高仅有本模型，故需要更改标高
                                {
                                    Floor_Rev[alike[i]].level_Rev.Elevation = Floor[i].FloorLev / 304.8;
                                    Floor_Rev[alike[i]].level_Rev.Name = (Convert.ToDouble(Floor[i].FloorLev) / 1000.0).ToString("F3");
                                    Floor[i].levelId_Rev = Floor_Rev[alike[i]].levelId_Rev;
                                }
                            }
                            else
                            {
                                string level_name_image = MyMath.MathCal.StringDe(Floor_Rev[alike[i]].ModelIds, ModelId_Rev.ToString());
                                Floor_Rev[alike[i]].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(level_name_image);
                                int SignBR = 0;
                                for (int j = 0; j <= FloorNum_Rev; j++)
                                {
                                    if (Floor_Rev[j].FloorLev == Floor[i].FloorLev)    //在其他标高找到与之相同
                                    {
                                        if ((Floor_Rev[j].ModelIds ?? "").Split(',').Contains(ModelId_Rev.ToString()) == false)    //没有标记本模型ID
                                        {
                                            Floor_Rev[j].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(Floor_Rev[j].ModelIds + "," + ModelId_Rev.ToString());
                                            Floor[i].levelId_Rev = Floor_Rev[j].levelId_Rev;
                                            SignBR = 1;
                                            j = FloorNum_Rev + 2;
                                        }
                                    }
                                }
                                if (SignBR == 0)   //其他标高无相同标高，新建标高
                                {
                                    var add_level_name = Level.Create(Doc, Floor[i].FloorLev / 304.8);
                                    add_level_name.Name = (Convert.ToDouble(Floor[i].FloorLev) / 1000.0).ToString("F3");
                                    add_level_name.GetParameters("模型ID集_TORBELOR").First().Set(ModelId_Rev.ToString());
                                    Floor[i].levelId_Rev = add_level_name.Id;
                                    //构件标高替换
                                    ChangeBeamLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                    ChangePlateLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                    ChangeColumnLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                    ChangeWallLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                }
                            }
                        }
                        else
                        {
                            Floor[i].levelId_Rev = Floor_Rev[alike[i]].levelId_Rev;
                        }
                    }
                    // Floors from alike.Count to FloorNum have no paired level; for example, 3
                    // tagged levels and FloorNum = 4 leave floors 3 and 4. Each floor first tries
                    // a same-height untagged level, then an earlier floor's level, and otherwise
                    // gets a new level.
                    for (int i = alike.Count(); i <= FloorNum; i++)   //处理接下来的楼层(天台/超大顶板未添加且高度一致区别不大/首层与下层高度不同且本层未添加)
                    {
                        //优先在原有匹配
                        int SignBR = 0;
                        for (int j = 0; j <= FloorNum_Rev; j++)
                        {
                            if (Floor_Rev[j].FloorLev == Floor[i].FloorLev)    //在其他标高找到与之相同
                            {
                                if ((Floor_Rev[j].ModelIds ?? "").Split(',').Contains(ModelId_Rev.ToString()) == false)    //没有标记本模型ID
                                {
                                    // Tags the first untagged same-height level with this model
                                    // and stops. No Change…Level calls run, since this floor has
                                    // no old level of this model.
                                    Floor_Rev[j].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(Floor_Rev[j].ModelIds + "," + ModelId_Rev.ToString());
                                    Floor[i].levelId_Rev = Floor_Rev[j].levelId_Rev;
                                    SignBR = 1;
                                    j = FloorNum_Rev + 2;
                                }
                            }
                        }
                        //若没有相同标高
                        if (SignBR == 0)
                        {
                            //先判断标高集是否有相同
                            int Sign = 0;
                            // A floor whose height repeats an earlier imported floor is skipped,
                            // so no duplicate level is created. That floor takes the earlier
                            // floor's level.
                            for (int j = 0; j < i; j++)
                            {
                                // j covers all earlier floors without stopping, so when several
                                // share the height, the last earlier floor's level ID is taken;
                                // Sign only records that one was found.
                                if (Floor[i].FloorLev == Floor[j].FloorLev)
                                {
                                    Floor[i].levelId_Rev = Floor[j].levelId_Rev;
                                    Sign++;
                                }
                            }
                            if (Sign != 0)
                            {
                                continue;
                            }
                            // Reached only when neither an existing untagged level nor an earlier
                            // floor shares the height, so this floor gets a new level tagged with
                            // ModelId_Rev alone.
                            var add_level_name = Level.Create(Doc, Floor[i].FloorLev / 304.8);
                            add_level_name.Name = (Convert.ToDouble(Floor[i].FloorLev) / 1000.0).ToString("F3");
                            add_level_name.GetParameters("模型ID集_TORBELOR").First().Set(ModelId_Rev.ToString());
                            Floor[i].levelId_Rev = add_level_name.Id;
                        }
                    }
                }
                else
                {
                    // There are more tagged levels than incoming floors. Floors 0..FloorNum pair
                    // with alike[0..FloorNum] as above, and the extra tagged levels are released
                    // afterwards.
                    for (int i = 0; i <= FloorNum; i++)    //更改模型ID，确定标高
                    {
                        if (Floor_Rev[alike[i]].FloorLev != Floor[i].FloorLev)  //若发生标高变化
                        {
                            if (Floor_Rev[alike[i]].ModelIds == ModelId_Rev.ToString())   //如果标高只有本模型
                            {
                                int SignBR = 0;
                                for (int j = 0; j <= FloorNum_Rev; j++)
                                {
                                    if (Floor_Rev[j].FloorLev == Floor[i].FloorLev)    //在其他标高找到与之相同
                                    {
                                        if ((Floor_Rev[j].ModelIds ?? "").Split(',').Contains(ModelId_Rev.ToString()) == false)    //没有标记本模型ID
                                        {
                                            Floor_Rev[j].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(Floor_Rev[j].ModelIds + "," + ModelId_Rev.ToString());
                                            Floor[i].levelId_Rev = Floor_Rev[j].levelId_Rev;
                                        }
                                        else
                                        {
                                            Floor[i].levelId_Rev = Floor_Rev[j].levelId_Rev;
                                        }
                                        //构件标高替换
                                        ChangeBeamLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        ChangePlateLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        ChangeColumnLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        ChangeWallLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, Floor_Rev[j].levelId_Rev, ModelId_Rev);
                                        Doc.Delete(Floor_Rev[alike[i]].levelId_Rev);
                                        SignBR = 1;
                                        j = FloorNum_Rev + 2;
                                    }
                                }
                                if (SignBR == 0)   //其他标高无相同标高，且因为原标高仅有本模型，故需要更改标高
                                {
                                    Floor_Rev[alike[i]].level_Rev.Elevation = Floor[i].FloorLev / 304.8;
                                    Floor_Rev[alike[i]].level_Rev.Name = (Convert.ToDouble(Floor[i].FloorLev) / 1000.0).ToString("F3");
                                    Floor[i].levelId_Rev = Floor_Rev[alike[i]].levelId_Rev;
                                }
                            }
                            else
                            {
                                string level_name_image = MyMath.MathCal.StringDe(Floor_Rev[alike[i]].ModelIds, ModelId_Rev.ToString());
                                Floor_Rev[alike[i]].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(level_name_image);
                                int SignBR = 0;
                                for (int j = 0; j <= FloorNum_Rev; j++)
                                {
                                    if (Floor_Rev[j].FloorLev == Floor[i].FloorLev)    //在其他标高找到与之相同
                                    {
                                        if ((Floor_Rev[j].ModelIds ?? "").Split(',').Contains(ModelId_Rev.ToString()) == false)    //没有标记本模型ID
                                        {
                                            Floor_Rev[j].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(Floor_Rev[j].ModelIds + "," + ModelId_Rev.ToString());
                                            Floor[i].levelId_Rev = Floor_Rev[j].levelId_Rev;
                                            SignBR = 1;
                                            j = FloorNum_Rev + 2;
                                        }
                                    }
                                }
                                if (SignBR == 0)   //其他标高无相同标高，新建标高
                                {
                                    var add_level_name = Level.Create(Doc, Floor[i].FloorLev / 304.8);
                                    add_level_name.Name = (Convert.ToDouble(Floor[i].FloorLev) / 1000.0).ToString("F3");
                                    add_level_name.GetParameters("模型ID集_TORBELOR").First().Set(ModelId_Rev.ToString());
                                    Floor[i].levelId_Rev = add_level_name.Id;
                                    //构件标高替换
                                    ChangeBeamLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                    ChangePlateLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                    ChangeColumnLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                    ChangeWallLevel(Doc, Floor_Rev[alike[i]].levelId_Rev, add_level_name.Id, ModelId_Rev);
                                }
                            }
                        }
                        else
                        {
                            Floor[i].levelId_Rev = Floor_Rev[alike[i]].levelId_Rev;
                        }
                    }
                    // Handles the tagged levels beyond the incoming floors; for example, 6 tagged
                    // levels and FloorNum = 3 give alike[4] and alike[5]. Each level's ID and
                    // ModelId_Rev are passed to the three delete calls.
                    for (int i = FloorNum + 1; i < alike.Count; i++)      //清理本模型ID
                    {
                        if (Floor_Rev[alike[i]].ModelIds == ModelId_Rev.ToString())  //标高只有本模型
                        {
                            DeleteColumn_Rev(Doc, Floor_Rev[alike[i]].levelId_Rev, ModelId_Rev);
                            DeleteBeam_Rev(Doc, Floor_Rev[alike[i]].levelId_Rev, ModelId_Rev);
                            DeleteWall_Rev(Doc, Floor_Rev[alike[i]].levelId_Rev, ModelId_Rev);
                            // A level owned by this model alone is deleted after the delete calls
                            // have run on it.
                            Doc.Delete(Floor_Rev[alike[i]].levelId_Rev);
                        }
                        else   //标高有他模型
                        {
                            DeleteColumn_Rev(Doc, Floor_Rev[alike[i]].levelId_Rev, ModelId_Rev);
                            DeleteBeam_Rev(Doc, Floor_Rev[alike[i]].levelId_Rev, ModelId_Rev);
                            DeleteWall_Rev(Doc, Floor_Rev[alike[i]].levelId_Rev, ModelId_Rev);
                            // A shared level stays, and only this model's ID is removed from its
                            // list.
                            string level_name_image = MyMath.MathCal.StringDe(Floor_Rev[alike[i]].ModelIds, ModelId_Rev.ToString());
                            Floor_Rev[alike[i]].level_Rev.GetParameters("模型ID集_TORBELOR").First().Set(level_name_image);
                        }
                    }
                }
                // All level moves, creations, deletions and ID edits from this call are committed
                // together, and DoEvents then lets the UI process pending messages.
                tr.Commit();
                Application.DoEvents();
            }
        }
    }
}
