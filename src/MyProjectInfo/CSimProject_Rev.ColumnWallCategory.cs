/*
 * Builds lists of column and wall type descriptions from a Revit document.
 * GetColumnCategoryInfo_Rev collects structural-column family types and keeps those whose family
 * name exactly equals one of a fixed set. For each kept type it reads the dimension parameters
 * that family carries, converts each from Revit's internal feet to whole millimetres, and appends
 * a CSimEleCategory_Rev to ZuCategory. GetWallCategoryInfo_Rev does the same for wall types whose
 * type name contains one of five keywords, stores only the width, and appends to WallCategory.
 * Both post a message through MyWinPro first and pump Windows messages at the end, and neither
 * clears its list before adding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;


namespace MyProjectInfo
{
    /// <summary>
    /// 工程类，包含工程的总体信息及工程模型
    /// </summary>
    public partial class CSimProject_Rev
    {
        //---获取柱类别信息---
        public void GetColumnCategoryInfo_Rev(Document Doc)
        {
            // The progress message is set before the document scan starts, so it is shown for the
            // whole extraction.
            MyWinPro.ProSet(100, true, "提取Revit结构柱类别信息......");

            // The collector covers the whole document, so types are collected whether or not any
            // instance of them is placed.
            FilteredElementCollector collector = new FilteredElementCollector(Doc);

            //查找柱类别集合
            ElementClassFilter eleClassFilter = new ElementClassFilter(typeof(FamilySymbol));
            // Restricting to structural columns keeps family types of other categories, such as
            // beams, out of the loop.
            ElementCategoryFilter eleCateClassFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
            // Both filters must pass, so the result holds FamilySymbol types, not placed
            // instances, in the structural-column category.
            LogicalAndFilter eleAndFilter = new LogicalAndFilter(eleClassFilter, eleCateClassFilter);
            // ToElements turns the filter result into a list once, and the loop below iterates
            // that list.
            IList<Element> CateGeometryInstances = collector.WherePasses(eleAndFilter).ToElements();


            //遍历类别并赋值
            foreach (Element element in CateGeometryInstances)
            {
                // A fresh object is created for every collected type, even ones no branch keeps;
                // only a matching branch puts it into ZuCategory.
                CSimEleCategory_Rev EleCategory = new CSimEleCategory_Rev();

                // The class filter admits only FamilySymbol elements, so this cast does not yield
                // null here.
                FamilySymbol famSym = element as FamilySymbol;
                // The comparisons are exact, case-sensitive equality on the family name, and the
                // listed names all differ, so at most one branch runs and each type is added at
                // most once. A family with any other name is skipped silently. The branches are
                // independent ifs, not else-if, so every name is tested for each type.
                if (famSym.Family.Name == "MELVOTIX-型钢混凝土柱-圆形柱内H型钢")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    // AsDouble returns the length in Revit internal units (feet); multiplying by
                    // 12 gives inches and then by 25.4 gives millimetres. For 1.0 ft: 1.0*12*25.4
                    // = 304.8, which Convert.ToInt32 rounds to 305; a value landing exactly on .5
                    // rounds to the even integer. First() throws InvalidOperationException when
                    // the type has no parameter named "B", which ends the whole scan.
                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.U = Convert.ToInt32(element.GetParameters("U").First().AsDouble() * 12 * 25.4);
                    EleCategory.T = Convert.ToInt32(element.GetParameters("T").First().AsDouble() * 12 * 25.4);
                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);
                    EleCategory.F = Convert.ToInt32(element.GetParameters("F").First().AsDouble() * 12 * 25.4);

                    // Only the dimensions read in this branch are assigned; the other dimension
                    // fields of EleCategory are left untouched here, so consumers must know which
                    // fields each family fills.
                    ZuCategory.Add(EleCategory);
                }
                // Reads the same parameter set as the previous branch: B, U, T, D and F, with no
                // H.
                if (famSym.Family.Name == "MELVOTIX-型钢混凝土柱-圆形柱内交叉H型钢")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.U = Convert.ToInt32(element.GetParameters("U").First().AsDouble() * 12 * 25.4);
                    EleCategory.T = Convert.ToInt32(element.GetParameters("T").First().AsDouble() * 12 * 25.4);
                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);
                    EleCategory.F = Convert.ToInt32(element.GetParameters("F").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                // The rectangular variants add H to the set read by the circular ones.
                if (famSym.Family.Name == "MELVOTIX-型钢混凝土柱-矩形柱内H型钢")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.H = Convert.ToInt32(element.GetParameters("H").First().AsDouble() * 12 * 25.4);
                    EleCategory.U = Convert.ToInt32(element.GetParameters("U").First().AsDouble() * 12 * 25.4);
                    EleCategory.T = Convert.ToInt32(element.GetParameters("T").First().AsDouble() * 12 * 25.4);
                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);
                    EleCategory.F = Convert.ToInt32(element.GetParameters("F").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                if (famSym.Family.Name == "MELVOTIX-型钢混凝土柱-矩形柱内交叉H型钢")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.H = Convert.ToInt32(element.GetParameters("H").First().AsDouble() * 12 * 25.4);
                    EleCategory.U = Convert.ToInt32(element.GetParameters("U").First().AsDouble() * 12 * 25.4);
                    EleCategory.T = Convert.ToInt32(element.GetParameters("T").First().AsDouble() * 12 * 25.4);
                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);
                    EleCategory.F = Convert.ToInt32(element.GetParameters("F").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                // L, T and cross-shaped families: L and T read B, H, D and F, while the
                // cross-shaped one also reads U and T.
                if (famSym.Family.Name == "MELVOTIX-混凝土柱-L形")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.H = Convert.ToInt32(element.GetParameters("H").First().AsDouble() * 12 * 25.4);
                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);
                    EleCategory.F = Convert.ToInt32(element.GetParameters("F").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                if (famSym.Family.Name == "MELVOTIX-混凝土柱-T形")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.H = Convert.ToInt32(element.GetParameters("H").First().AsDouble() * 12 * 25.4);
                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);
                    EleCategory.F = Convert.ToInt32(element.GetParameters("F").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                if (famSym.Family.Name == "MELVOTIX-混凝土柱-十字形")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.H = Convert.ToInt32(element.GetParameters("H").First().AsDouble() * 12 * 25.4);
                    EleCategory.U = Convert.ToInt32(element.GetParameters("U").First().AsDouble() * 12 * 25.4);
                    EleCategory.T = Convert.ToInt32(element.GetParameters("T").First().AsDouble() * 12 * 25.4);
                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);
                    EleCategory.F = Convert.ToInt32(element.GetParameters("F").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                // Only D is read for this family; B and H are not assigned.
                if (famSym.Family.Name == "MELVOTIX-混凝土柱-圆形柱")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                // This is the only family that reads B1.
                if (famSym.Family.Name == "MELVOTIX-混凝土柱-异形柱")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.B1 = Convert.ToInt32(element.GetParameters("B1").First().AsDouble() * 12 * 25.4);
                    EleCategory.H = Convert.ToInt32(element.GetParameters("H").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                if (famSym.Family.Name == "MELVOTIX-混凝土柱-矩形柱")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.H = Convert.ToInt32(element.GetParameters("H").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                // The two welded steel families read the thicknesses Tw and Tf instead of U, T, D
                // or F.
                if (famSym.Family.Name == "MELVOTIX-焊接H型钢柱")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.H = Convert.ToInt32(element.GetParameters("H").First().AsDouble() * 12 * 25.4);
                    EleCategory.Tw = Convert.ToInt32(element.GetParameters("Tw").First().AsDouble() * 12 * 25.4);
                    EleCategory.Tf = Convert.ToInt32(element.GetParameters("Tf").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                if (famSym.Family.Name == "MELVOTIX-焊接箱型柱")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.H = Convert.ToInt32(element.GetParameters("H").First().AsDouble() * 12 * 25.4);
                    EleCategory.Tw = Convert.ToInt32(element.GetParameters("Tw").First().AsDouble() * 12 * 25.4);
                    EleCategory.Tf = Convert.ToInt32(element.GetParameters("Tf").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                if (famSym.Family.Name == "MELVOTIX-矩形钢管混凝土柱")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.H = Convert.ToInt32(element.GetParameters("H").First().AsDouble() * 12 * 25.4);
                    EleCategory.U = Convert.ToInt32(element.GetParameters("U").First().AsDouble() * 12 * 25.4);
                    EleCategory.T = Convert.ToInt32(element.GetParameters("T").First().AsDouble() * 12 * 25.4);
                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);
                    EleCategory.F = Convert.ToInt32(element.GetParameters("F").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                // The last two families read just B and D.
                if (famSym.Family.Name == "MELVOTIX-钢管柱")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
                if (famSym.Family.Name == "MELVOTIX-钢管混凝土柱")
                {
                    EleCategory.FamilyName = famSym.Family.Name;
                    EleCategory.EleCategoryId = element.Id;

                    EleCategory.B = Convert.ToInt32(element.GetParameters("B").First().AsDouble() * 12 * 25.4);
                    EleCategory.D = Convert.ToInt32(element.GetParameters("D").First().AsDouble() * 12 * 25.4);

                    ZuCategory.Add(EleCategory);
                }
            }

            // Processing pending Windows messages lets the progress window repaint once the loop
            // has finished on the calling thread.
            Application.DoEvents();
        }



        //---获取墙类别信息---
        public void GetWallCategoryInfo_Rev(Document Doc)
        {
            // Same progress call as for columns, with the wall message.
            MyWinPro.ProSet(100, true, "提取Revit结构墙类别信息......");

            FilteredElementCollector collector = new FilteredElementCollector(Doc);

            //查找墙类别集合
            ElementClassFilter eleClassFilter = new ElementClassFilter(typeof(WallType));
            // Pairing the WallType class filter with the walls category collects wall types only,
            // not placed walls.
            ElementCategoryFilter eleCateClassFilter = new ElementCategoryFilter(BuiltInCategory.OST_Walls);
            LogicalAndFilter eleAndFilter = new LogicalAndFilter(eleClassFilter, eleCateClassFilter);
            IList<Element> CateGeometryInstances = collector.WherePasses(eleAndFilter).ToElements();


            //遍历类别并赋值
            foreach (Element element in CateGeometryInstances)
            {
                CSimEleCategory_Rev EleCategory = new CSimEleCategory_Rev();

                // The class filter admits only WallType elements, so this cast is not null here.
                WallType wallType = element as WallType;

                // Unlike the column code, this is a substring test on the type name rather than on
                // the family name, so any type name containing one of the five keywords anywhere
                // qualifies. A name that contains several keywords still gives one entry, because
                // the conditions are joined with || inside a single if.
                if (wallType.Name.Contains("人防墙") || wallType.Name.Contains("剪力墙") || wallType.Name.Contains("挡土墙") || wallType.Name.Contains("混凝土翻边") || wallType.Name.Contains("混凝土吊板"))
                {
                    // The type name, not a family name, is stored in FamilyName, so for walls this
                    // field holds a wall type name.
                    EleCategory.FamilyName = wallType.Name;
                    EleCategory.EleCategoryId = element.Id;

                    // Width is in internal feet and is converted the same way as the column
                    // parameters: 0.656 ft*12*25.4 = 199.9488, which is stored as 200. No
                    // named-parameter lookup is made here.
                    EleCategory.B = Convert.ToInt32(wallType.Width * 12 * 25.4);

                    // Entries are appended without clearing WallCategory first, so entries from
                    // any earlier call remain in the list.
                    WallCategory.Add(EleCategory);
                }
            }

            // Same message pump as at the end of the column scan, letting the progress display
            // refresh.
            Application.DoEvents();
        }

    }
}
