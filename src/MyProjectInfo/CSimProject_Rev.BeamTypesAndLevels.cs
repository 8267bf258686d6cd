/*
 * Builds and updates Revit structural elements from this class's section, floor and wall data.
 * CreateBeamTypes_Rev finds or loads the beam families, reuses or duplicates a FamilySymbol for
 * each section, stores that symbol id on the section, and then copies those ids onto every beam
 * span through the span's section index. Spans therefore get their FamilySymId only after this
 * method has run. CreateComWallForm groups the first floor's walls by reinforcement and draws a
 * numbered table in a view. The Delete and Change methods pick elements on a level whose
 * 模型ID_TORBELOR integer equals ModelId; they open no transaction of their own.
 */
using System;
using MyFunction;
using MyMath;
using MyClass;

using System.Management;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using View = Autodesk.Revit.DB.View;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Runs two transactions and then a mapping pass. The first gives each standard section in
        /// BeamSection a symbol id, the second does the same for BeamNotStanSec, and the last loop
        /// copies those ids onto the beam spans. In each transaction a section's Type code selects
        /// its family by indexing Families.
        /// </summary>
        public void CreateBeamTypes_Rev(Document Doc)
        {

            // OfClass narrows the collector itself, so both later loops over collector see only
            // Family elements. The list returned by ToElements is not kept.
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            collector.OfClass(typeof(Family)).ToElements();

            // Failures raised in this first transaction go to MyFailuresPreProcessor. The second
            // transaction below uses the default failure handling.
            using (Transaction t = new Transaction(Doc, "创建需要的标准梁类型"))
            {
                FailureHandlingOptions failOpt = t.GetFailureHandlingOptions();
                MyFailuresPreProcessor failPreproccessor = new MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(failPreproccessor);
                failOpt.SetClearAfterRollback(true);
                t.SetFailureHandlingOptions(failOpt);
                t.Start();
                MyWinPro.ProSet(100, true, "创建需要的标准梁类型......");
                // DoEvents processes pending window messages so the progress text is shown before
                // the long loop starts.
                System.Windows.Forms.Application.DoEvents();    // 生成
                string BeamName = null;
                // Indexed by section Type code rather than packed. Only the codes listed in
                // SecType are filled, and every other slot stays null.
                Family[] Families = new Family[50];
                // Section Type codes this transaction handles. A section whose Type is not listed
                // gets no BeamId here.
                int[] SecType = new[] { 1, 2, 18, 26, 30, 31, 39, 40 };

                foreach (Element e in collector)
                {
                    if (e.Name == "混凝土梁-矩形")
                    {
                        Families[1] = e as Family;
                    }
                    if (e.Name == "混凝土梁-矩形变截面梁")
                    {
                        // Codes 30 and 31 share one family, so both slots are always assigned
                        // together.
                        Families[30] = Families[31] = e as Family;
                    }
                    if (e.Name == "钢梁-焊接H形")
                    {
                        Families[2] = e as Family;
                    }
                    if (e.Name == "钢梁-焊接箱形")
                    {
                        Families[18] = e as Family;
                    }
                    if (e.Name == "型钢混凝土梁-矩形内H形钢")
                    {
                        Families[26] = e as Family;
                    }
                    if (e.Name == "钢梁-热轧工字钢")
                    {
                        Families[39] = e as Family;
                    }
                    if (e.Name == "钢梁-热轧槽钢")
                    {
                        Families[40] = e as Family;
                    }
                }

                // Any family not already in the document is loaded from the SoftPath family folder
                // by its name.
                if (Families[1] == null)
                {
                    Families[1] = Function.LoadFamily(Doc, SoftPath + @"\Familys_Rev\建模模块", "混凝土梁-矩形");
                }
                // Both slots must be null because they are only ever filled together.
                if (Families[31] == null && Families[30] == null)
                {
                    Families[30] = Families[31] = Function.LoadFamily(Doc, SoftPath + @"\Familys_Rev\建模模块", "混凝土梁-矩形变截面梁");
                }
                if (Families[2] == null)
                {
                    Families[2] = Function.LoadFamily(Doc, SoftPath + @"\Familys_Rev\建模模块", "钢梁-焊接H形");
                }
                if (Families[18] == null)
                {
                    Families[18] = Function.LoadFamily(Doc, SoftPath + @"\Familys_Rev\建模模块", "钢梁-焊接箱形");
                }
                if (Families[26] == null)
                {
                    Families[26] = Function.LoadFamily(Doc, SoftPath + @"\Familys_Rev\建模模块", "型钢混凝土梁-矩形内H形钢");
                }
                if (Families[39] == null)
                {
                    Families[39] = Function.LoadFamily(Doc, SoftPath + @"\Familys_Rev\建模模块", "钢梁-热轧工字钢");
                }
                if (Families[40] == null)
                {
                    Families[40] = Function.LoadFamily(Doc, SoftPath + @"\Familys_Rev\建模模块", "钢梁-热轧槽钢");
                }


                for (int i = 0; i < BeamSection.Count; i++)
                {
                    // Sections with IfUse false are skipped and keep whatever BeamId they already
                    // hold.
                    if (BeamSection[i].IfUse == true)
                    {
                        for (int j = 0; j < SecType.Count(); j++)
                        {
                            if (BeamSection[i].Type == SecType[j])
                            {
                                // The symbol ids of the family for this section's Type code. Each
                                // symbol is tested in turn below.
                                var BeamTypeId = Families[SecType[j]].GetFamilySymbolIds();
                                int Flag = 0;
                                foreach (ElementId id in BeamTypeId)
                                {
                                    FamilySymbol CurrentBeamType = Doc.GetElement(id) as FamilySymbol;
                                    // The first existing symbol for which IfMatch returns true is
                                    // reused, and the search stops there.
                                    if (CurrentBeamType.IfMatch(BeamSection[i]))
                                    {
                                        BeamSection[i].BeamId = CurrentBeamType.Id;
                                        Flag = 1;
                                        break;
                                    }
                                }
                                // No symbol matched, so a new one is made by duplicating the
                                // family's first symbol under the section's name.
                                if (Flag == 0)
                                {
                                    FamilySymbol Bs = Doc.GetElement(BeamTypeId.First()) as FamilySymbol;
                                    FamilySymbol b = null;
                                    BeamName = BeamSection[i].GetSecName();
                                    try
                                    {
                                        // If Duplicate throws, the empty catch swallows it and the
                                        // section's BeamId stays as it was.
                                        b = Bs.Duplicate(BeamName) as FamilySymbol;
                                        if (b != null)
                                        {
                                            // Only parameters whose names appear in the family are
                                            // written. A section value with no matching parameter
                                            // is ignored.
                                            foreach (Parameter p in b.Parameters)
                                            {
                                                if (p.Definition.Name == "B")
                                                {
                                                    // Section sizes are in millimetres and Revit stores
                                                    // lengths in feet. For example, B = 300 gives 300 /
                                                    // 304.8 ≈ 0.984 ft.
                                                    p.Set(BeamSection[i].B / 304.8);
                                                }
                                                if (p.Definition.Name == "H")
                                                {
                                                    p.Set(BeamSection[i].H / 304.8);
                                                }
                                                if (p.Definition.Name == "U")
                                                {
                                                    p.Set(BeamSection[i].U / 304.8);
                                                }
                                                if (p.Definition.Name == "T")
                                                {
                                                    p.Set(BeamSection[i].T / 304.8);
                                                }
                                                if (p.Definition.Name == "D")
                                                {
                                                    p.Set(BeamSection[i].D / 304.8);
                                                }
                                                if (p.Definition.Name == "F")
                                                {
                                                    p.Set(BeamSection[i].F / 304.8);
                                                }
                                                if (p.Definition.Name == "L")
                                                {
                                                    p.Set(BeamSection[i].L / 304.8);
                                                }
                                                if (p.Definition.Name == "P")
                                                {
                                                    p.Set(BeamSection[i].P / 304.8);
                                                }
                                                if (p.Definition.Name == "N")
                                                {
                                                    p.Set(BeamSection[i].N / 304.8);
                                                }
                                                if (p.Definition.Name == "Q")
                                                {
                                                    p.Set(BeamSection[i].Q / 304.8);
                                                }
                                            }
                                            BeamSection[i].BeamId = b.Id;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    // Forces the j loop to end once a symbol has been created for
                                    // this section.
                                    j = SecType.Count() + 2;
                                }
                            }
                        }
                    }
                }
                t.Commit();
            }

            // Handles the non-standard sections in BeamNotStanSec. Its Type codes form a separate
            // set and index a new Families array.
            using (Transaction t = new Transaction(Doc, "创建需要的非标准梁类型"))
            {
                t.Start();
                MyWinPro.ProSet(100, true, "创建需要的非标准梁类型......");
                System.Windows.Forms.Application.DoEvents();    // 生成
                string BeamName = null;
                Family[] Families = new Family[50];
                // Codes 1 and 2 both map to the 混凝土梁-矩形变截面梁 family, and code 5 maps to 混凝土梁-一侧刀把梁.
                int[] SecType = new[] { 1, 2, 5 };

                foreach (Element e in collector)
                {
                    if (e.Name == "混凝土梁-矩形变截面梁")
                    {
                        Families[2] = e as Family;
                        Families[1] = e as Family;
                    }
                    if (e.Name == "混凝土梁-一侧刀把梁")
                    {
                        Families[5] = e as Family;
                    }
                }

                // Codes 1 and 2 are filled together, so the family is loaded only when both slots
                // are empty.
                if (Families[1] == null && Families[2] == null)
                {
                    Families[1] = Families[2] = Function.LoadFamily(Doc, SoftPath + @"\Familys_Rev\建模模块", "混凝土梁-矩形变截面梁");
                }
                if (Families[5] == null)
                {
                    Families[5] = Function.LoadFamily(Doc, SoftPath + @"\Familys_Rev\建模模块", "混凝土梁-一侧刀把梁");
                }

                // Unlike the standard pass, this loop has no IfUse filter, so every non-standard
                // section is processed.
                for (int i = 0; i < BeamNotStanSec.Count; i++)
                {
                    for (int j = 0; j < SecType.Count(); j++)
                    {
                        if (BeamNotStanSec[i].Type == SecType[j])
                        {
                            var BeamTypeId = Families[SecType[j]].GetFamilySymbolIds();
                            int Flag = 0;
                            foreach (ElementId id in BeamTypeId)
                            {
                                FamilySymbol CurrentBeamType = Doc.GetElement(id) as FamilySymbol;
                                if (CurrentBeamType.IfMatch(BeamNotStanSec[i]))
                                {
                                    BeamNotStanSec[i].BeamId = CurrentBeamType.Id;
                                    Flag = 1;
                                    break;
                                }
                            }
                            if (Flag == 0)
                            {
                                FamilySymbol Bs = Doc.GetElement(BeamTypeId.First()) as FamilySymbol;
                                FamilySymbol b = null;
                                BeamName = BeamNotStanSec[i].GetSecName();
                                try
                                {
                                    b = Bs.Duplicate(BeamName) as FamilySymbol;
                                    if (b != null)
                                    {
                                        foreach (Parameter p in b.Parameters)
                                        {
                                            if (p.Definition.Name == "B")
                                            {
                                                p.Set(BeamNotStanSec[i].B / 304.8);
                                            }
                                            if (p.Definition.Name == "H")
                                            {
                                                p.Set(BeamNotStanSec[i].H / 304.8);
                                            }
                                            if (p.Definition.Name == "T")
                                            {
                                                p.Set(BeamNotStanSec[i].T / 304.8);
                                            }
                                            // H1 and H2 are written only if the duplicated symbol
                                            // has parameters with those names, for example on the
                                            // variable-section family.
                                            if (p.Definition.Name == "H1")
                                            {
                                                p.Set(BeamNotStanSec[i].H1 / 304.8);
                                            }
                                            if (p.Definition.Name == "H2")
                                            {
                                                p.Set(BeamNotStanSec[i].H2 / 304.8);
                                            }
                                        }
                                        BeamNotStanSec[i].BeamId = b.Id;

                                    }
                                }
                                catch
                                {
                                }
                                // Ends the j loop after the duplicate has been attempted, as in
                                // the standard pass.
                                j = SecType.Count() + 2;
                            }
                        }
                    }
                }
                t.Commit();

            }


            // Floor and BeamComp are indexed from 1 up to their counts, while BeamSpanList starts
            // at 0. BeamSec is a 1-based section number, so BeamSec 3 reads BeamSection[2].
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                {
                    for (int k = 0; k < Floor[i].BeamComp[j].BeamSpanList.Count; k++)
                    {
                        // IfStanSec 0 takes the id from the standard list. Any other value takes
                        // it from BeamNotStanSec.
                        if (Floor[i].BeamComp[j].BeamSpanList[k].IfStanSec == 0)
                        {
                            Floor[i].BeamComp[j].BeamSpanList[k].FamilySymId = BeamSection[Floor[i].BeamComp[j].BeamSpanList[k].BeamSec - 1].BeamId;
                        }
                        else
                        {
                            Floor[i].BeamComp[j].BeamSpanList[k].FamilySymId = BeamNotStanSec[Floor[i].BeamComp[j].BeamSpanList[k].BeamSec - 1].BeamId;
                        }

                    }

                }
            }

        }

        /// <summary>
        /// Collects the common walls of Floor_Rev[1] into distinct reinforcement entries and places
        /// a header plus one content row per entry in view. The same code, Q1, Q2 and so on, is
        /// written into each table row and into every wall instance of that entry.
        /// </summary>
        public void CreateComWallForm(Document Doc, View view)
        {
            // Holds one entry per distinct combination of level, width, horizontal and vertical
            // bars, and tie bars.
            List<CSimComWallReinInfo> cSimComWallReinInfos = new List<CSimComWallReinInfo>();
            for (int i = 1; i <= Floor_Rev[1].CommonWallNum_Rev; i++)
            {
                CSimComWallReinInfo cSimComWallReinInfo = new CSimComWallReinInfo();
                cSimComWallReinInfo.Level = Floor_Rev[1].CommonWall_Rev[i].Level;
                cSimComWallReinInfo.Width = Floor_Rev[1].CommonWall_Rev[i].Width.ToString();
                // The bar text joins diameter and spacing. For example, HorDia 10 and HorDist 200
                // give "$10@200(两排)".
                cSimComWallReinInfo.HorRein = "$" + Floor_Rev[1].CommonWall_Rev[i].HorDia + "@" + Floor_Rev[1].CommonWall_Rev[i].HorDist + "(两排)";
                cSimComWallReinInfo.VerRein = "$" + Floor_Rev[1].CommonWall_Rev[i].VerDia + "@" + Floor_Rev[1].CommonWall_Rev[i].VerDist + "(两排)";
                cSimComWallReinInfo.LacRein = Floor_Rev[1].CommonWall_Rev[i].LacRein;
                int flag = 0;
                for (int j = 0; j < cSimComWallReinInfos.Count; j++)
                {
                    // An entry matches only when all five text fields are equal. A match
                    // increments that entry's Num and adds the wall instance to it instead of
                    // creating a new entry.
                    if (cSimComWallReinInfo.Level == cSimComWallReinInfos[j].Level &&
                        cSimComWallReinInfo.Width == cSimComWallReinInfos[j].Width &&
                        cSimComWallReinInfo.HorRein == cSimComWallReinInfos[j].HorRein &&
                        cSimComWallReinInfo.VerRein == cSimComWallReinInfos[j].VerRein &&
                        cSimComWallReinInfo.LacRein == cSimComWallReinInfos[j].LacRein)
                    {
                        cSimComWallReinInfos[j].Num++;
                        cSimComWallReinInfos[j].familyInsList.Add(Floor_Rev[1].CommonWall_Rev[i].familyIns);
                        flag = 1;
                        // Ends the j loop after the first matching entry.
                        j = cSimComWallReinInfos.Count + 2;
                    }
                }
                if (flag == 0)
                {
                    cSimComWallReinInfo.familyInsList.Add(Floor_Rev[1].CommonWall_Rev[i].familyIns);
                    cSimComWallReinInfos.Add(cSimComWallReinInfo);
                }
            }
            // Sorts by Num in descending order, so the combination found most often is numbered
            // Q1.
            cSimComWallReinInfos.Sort((a, b) => b.Num.CompareTo(a.Num));

            // When there are no walls, no transaction is opened and nothing is drawn.
            if (cSimComWallReinInfos.Count > 0)
            {
                using (Transaction t = new Transaction(Doc, "绘制墙身配筋表"))
                {
                    t.Start();

                    ElementId headerId = Function.LoadFamilySym(Doc,
                       SoftPath + @"\Familys_Rev\剪力墙模块",
                       "墙身配筋表_表头", "墙身配筋表_表头").Id;
                    ElementId contentId = Function.LoadFamilySym(Doc,
                      SoftPath + @"\Familys_Rev\剪力墙模块",
                      "墙身配筋表_内容", "墙身配筋表_内容").Id;

                    FamilySymbol fSymbolHeader = Doc.GetElement(headerId) as FamilySymbol;
                    // The header sits 3000 mm to the right of MaxX and 2500 mm below the floor's
                    // vertical midpoint, with the millimetre values converted to feet.
                    FamilyInstance headerInstance = Doc.Create.NewFamilyInstance(
                        new XYZ((Floor_Rev[1].MaxX + 3000) / 304.8, ((Floor_Rev[1].MaxY + Floor_Rev[1].MinY) / 2 - 2500) / 304.8, 0),
                        fSymbolHeader, view
                        );
                    // 列表行数 receives the entry count, one row per content instance placed below.
                    headerInstance.GetParameters("列表行数").First().Set(cSimComWallReinInfos.Count);

                    FamilySymbol fSymbolContent = Doc.GetElement(contentId) as FamilySymbol;
                    for (int i = 0; i < cSimComWallReinInfos.Count; i++)
                    {
                        // Each row sits 560 mm below the one before. For example, row i = 2 is at
                        // midpoint − 1120 − 2500 = midpoint − 3620 mm.
                        FamilyInstance contentInstance = Doc.Create.NewFamilyInstance(
                           new XYZ((Floor_Rev[1].MaxX + 3000) / 304.8, ((Floor_Rev[1].MaxY + Floor_Rev[1].MinY) / 2 - i * 560 - 2500) / 304.8, 0),
                          fSymbolContent, view
                          );
                        contentInstance.GetParameters("编号").First().Set("Q" + (i + 1).ToString());
                        contentInstance.GetParameters("标高(m)").First().Set(cSimComWallReinInfos[i].Level);
                        contentInstance.GetParameters("墙厚(mm)").First().Set(cSimComWallReinInfos[i].Width);
                        contentInstance.GetParameters("水平分布筋").First().Set(cSimComWallReinInfos[i].HorRein);
                        contentInstance.GetParameters("垂直分布筋").First().Set(cSimComWallReinInfos[i].VerRein);
                        contentInstance.GetParameters("拉筋").First().Set(cSimComWallReinInfos[i].LacRein);
                        for (int j = 0; j < cSimComWallReinInfos[i].familyInsList.Count; j++)
                        {
                            // Writes the row's code into each wall of that entry, so a wall and
                            // its table row carry the same Q number.
                            cSimComWallReinInfos[i].familyInsList[j].GetParameters("墙身编号").First().Set("Q" + (i + 1).ToString());
                        }
                    }
                    t.Commit();
                }
            }
        }

        /*删除构件*/
        public void DeleteColumn_Rev(Document Doc, ElementId LevelId, int ModelId)  //通用结构柱删除构件
        {
            // Deletes every structural column instance whose base level is LevelId and whose
            // 模型ID_TORBELOR equals ModelId. Doc.Delete needs a transaction that the caller has
            // already opened.
            FilteredElementCollector collector = new FilteredElementCollector(Doc); // 建立收集器
            ElementClassFilter fiFilter = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter catFilter =
                new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
            LogicalAndFilter andFilter =
                new LogicalAndFilter(fiFilter, catFilter);
            IList<Element> coList = collector.WherePasses(andFilter).ToElements(); // 使用过滤器
            // coList is a list built before the loop, so deleting elements while iterating does
            // not change what the loop walks.
            foreach (Element e in coList)
            {
                Parameter pl = e.get_Parameter(BuiltInParameter.FAMILY_LEVEL_PARAM); // 基于楼层的“族与类型”属性
                if (pl.AsElementId() == LevelId)
                {
                    // Every matched element must have the 模型ID_TORBELOR parameter, because First() is
                    // taken without a check.
                    if (e.GetParameters("模型ID_TORBELOR").First().AsInteger() == ModelId)
                    {
                        Doc.Delete(e.Id);
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as DeleteColumn_Rev, applied to structural framing. A beam's level is read
        /// from SCHEDULE_LEVEL_PARAM.
        /// </summary>
        public void DeleteBeam_Rev(Document Doc, ElementId LevelId, int ModelId)  //梁删除构件
        {
            FilteredElementCollector collector = new FilteredElementCollector(Doc); // 建立收集器
            ElementClassFilter fiFilter = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter catFilter =
                new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming);
            LogicalAndFilter andFilter =
                new LogicalAndFilter(fiFilter, catFilter);
            IList<Element> coList = collector.WherePasses(andFilter).ToElements(); // 使用过滤器
            foreach (Element e in coList)
            {
                Parameter pl = e.get_Parameter(BuiltInParameter.SCHEDULE_LEVEL_PARAM); // 基于楼层的“族与类型”属性
                if (pl.AsElementId() == LevelId)
                {
                    if (e.GetParameters("模型ID_TORBELOR").First().AsInteger() == ModelId)
                    {
                        Doc.Delete(e.Id);
                    }
                }
            }
        }
        /// <summary>
        /// Deletes walls whose base constraint is LevelId, whose name contains one of three
        /// substrings, and whose model id matches.
        /// </summary>
        public void DeleteWall_Rev(Document Doc, ElementId LevelId, int ModelId)    //剪力墙删除构件
        {
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            IList<Element> wallElement = collector.OfClass(typeof(Wall)).ToElements();
            foreach (Element e in wallElement)
            {
                Parameter pl = e.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT);  // 基于楼层的“族与类型”属性
                if (pl.AsElementId() == LevelId)
                {
                    // Walls without any of these substrings in their name are never deleted,
                    // whatever their model id.
                    if (e.Name.Contains("剪力墙") || e.Name.Contains("人防墙") || e.Name.Contains("挡土墙"))
                    {
                        if (e.GetParameters("模型ID_TORBELOR").First().AsInteger() == ModelId)
                        {
                            Doc.Delete(e.Id);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the base and the top level of matching columns from OldLevelId to NewLevelId. The
        /// two checks are independent, so a column with both ends on the old level has both
        /// changed.
        /// </summary>
        public void ChangeColumnLevel(Document Doc, ElementId OldLevelId, ElementId NewLevelId, int ModelId)  //修改构件的楼层,通用结构柱
        {
            FilteredElementCollector collector = new FilteredElementCollector(Doc); // 建立收集器
            ElementClassFilter fiFilter = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter catFilter =
                new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
            LogicalAndFilter andFilter =
                new LogicalAndFilter(fiFilter, catFilter);
            IList<Element> coList = collector.WherePasses(andFilter).ToElements(); // 使用过滤器
            foreach (Element e in coList)
            {
                Parameter pl = e.get_Parameter(BuiltInParameter.FAMILY_LEVEL_PARAM); // 基于楼层的“族与类型”属性
                if (pl.AsElementId() == OldLevelId)
                {
                    if (e.GetParameters("模型ID_TORBELOR").First().AsInteger() == ModelId)
                    {
                        pl.Set(NewLevelId);
                    }
                }
                Parameter ptl = e.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM); // 基于楼层的“族与类型”属性
                if (ptl.AsElementId() == OldLevelId)
                {
                    if (e.GetParameters("模型ID_TORBELOR").First().AsInteger() == ModelId)
                    {
                        ptl.Set(NewLevelId);
                    }
                }
            }
        }
        /// <summary>
        /// Same as ChangeColumnLevel for walls. It rewrites the base constraint and the top
        /// constraint, WALL_HEIGHT_TYPE, separately, with the same name and model id checks for
        /// each.
        /// </summary>
        public void ChangeWallLevel(Document Doc, ElementId OldLevelId, ElementId NewLevelId, int ModelId) //修改墙构件的楼层
        {
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            IList<Element> wallElement = collector.OfClass(typeof(Wall)).ToElements();
            foreach (Element e in wallElement)
            {
                Parameter pl = e.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT);  // 基于楼层的“族与类型”属性
                if (pl.AsElementId() == OldLevelId)
                {
                    if (e.Name.Contains("剪力墙") || e.Name.Contains("人防墙") || e.Name.Contains("挡土墙"))
                    {
                        if (e.GetParameters("模型ID_TORBELOR").First().AsInteger() == ModelId)
                        {
                            pl.Set(NewLevelId);
                        }
                    }
                }

                Parameter ptl = e.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);  // 基于楼层的“族与类型”属性
                if (ptl.AsElementId() == OldLevelId)
                {
                    if (e.Name.Contains("剪力墙") || e.Name.Contains("人防墙") || e.Name.Contains("挡土墙"))
                    {
                        if (e.GetParameters("模型ID_TORBELOR").First().AsInteger() == ModelId)
                        {
                            ptl.Set(NewLevelId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Changes the reference level of matching beams to NewLevelId. Before that, it adds the
        /// elevation difference between the two levels to both end offsets.
        /// </summary>
        public void ChangeBeamLevel(Document Doc, ElementId OldLevelId, ElementId NewLevelId, int ModelId)  //修改梁构件的楼层
        {
            FilteredElementCollector collector = new FilteredElementCollector(Doc); // 建立收集器
            ElementClassFilter fiFilter = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter catFilter =
                new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming);
            LogicalAndFilter andFilter =
                new LogicalAndFilter(fiFilter, catFilter);
            IList<Element> coList = collector.WherePasses(andFilter).ToElements(); // 使用过滤器
            Level OldLevel = Doc.GetElement(OldLevelId) as Level;
            Level NewLevel = Doc.GetElement(NewLevelId) as Level;
            // offset is in feet. For example, an old level at 3 m (≈ 9.843 ft) and a new one at 6
            // m (≈ 19.685 ft) give about 9.843 ft, which is added to each end.
            double offset = NewLevel.Elevation - OldLevel.Elevation;
            foreach (Element e in coList)
            {
                Parameter pl = e.get_Parameter(BuiltInParameter.SCHEDULE_LEVEL_PARAM); // 基于楼层的“族与类型”属性
                if (pl.AsElementId() == OldLevelId)
                {
                    if (e.GetParameters("模型ID_TORBELOR").First().AsInteger() == ModelId)
                    {
                        Parameter ps = e.GetParameters("起点标高偏移").First();
                        Parameter pe = e.GetParameters("终点标高偏移").First();
                        ps.Set(ps.AsDouble() + offset);
                        pe.Set(pe.AsDouble() + offset);
                        pl.Set(NewLevelId);
                    }
                }
            }
        }
        /// <summary>
        /// Moves matching floors from OldLevelId to NewLevelId through LEVEL_PARAM. The level test
        /// is done by ElementLevelFilter in the collector rather than by reading a parameter on
        /// each element.
        /// </summary>
        public void ChangePlateLevel(Document Doc, ElementId OldLevelId, ElementId NewLevelId, int ModelId)
        {
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            ElementLevelFilter elementLevelFilter = new ElementLevelFilter(OldLevelId);
            ElementCategoryFilter catFilter = new ElementCategoryFilter(BuiltInCategory.OST_Floors);
            LogicalAndFilter andFilter = new LogicalAndFilter(elementLevelFilter, catFilter);
            IList<Element> coList = collector.WherePasses(andFilter).ToElements();

            foreach (Element e in coList)
            {
                if (e.GetParameters("模型ID_TORBELOR").First().AsInteger() == ModelId)
                {
                    e.get_Parameter(BuiltInParameter.LEVEL_PARAM).Set(NewLevelId);
                }

            }
        }
    }


}
