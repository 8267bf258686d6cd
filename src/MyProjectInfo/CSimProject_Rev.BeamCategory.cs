/*
 * Reads the structural framing family types in a Revit document and records some of them, chosen
 * by whether the family name is in a fixed set. For each one it keeps the family name, the element
 * id and a family-specific group of dimension parameters, converted from feet to whole
 * millimetres. One method does all the work: it filters the document for family symbols in the
 * structural framing category, tests each symbol's family name against a series of independent
 * name checks, fills a new CSimEleCategory_Rev and appends it to the shared BeamCategory
 * collection. Types from any other family are skipped without a record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Appends to BeamCategory without clearing it, so calling this twice on the same document
        /// adds every matching type a second time.
        /// </summary>
        public void GetBeamCategoryInfo_Rev(Document Doc)
        {
            // Called once, before any collection work, with the value 100 and a status text; the
            // method does not call it again.
            MyWinPro.ProSet(100, true, "提取Revit结构梁类别信息......");
            FilteredElementCollector Collector = new FilteredElementCollector(Doc);

            // The class and category filters are combined with a logical AND, so only family types
            // of structural framing pass; placed beams are FamilyInstance elements and fail the
            // class filter.
            ElementClassFilter familyFilter = new ElementClassFilter(typeof(FamilySymbol));
            ElementCategoryFilter structFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming);
            LogicalAndFilter andFilter = new LogicalAndFilter(familyFilter, structFilter);
            // ToElements builds the result list before the loop; if nothing matches, the list is
            // empty and the method goes straight to DoEvents.
            IList<Element> records =
                    Collector.WherePasses(andFilter).ToElements();
            foreach (Element e in records)
            {
                // A fresh record is made for every type, but it is added only inside a matching
                // branch, so for a non-matching type it is simply dropped.
                CSimEleCategory_Rev ItemCategory = new CSimEleCategory_Rev();
                // The class filter guarantees each element is a FamilySymbol, so this cast does
                // not yield null here.
                FamilySymbol fs = e as FamilySymbol;
                // The family names in these checks are all distinct, so at most one branch runs
                // per type and each matching type is added once, even though the checks are
                // separate ifs rather than an else-if chain.
                if (fs.Family.Name == "MELVOTIX-型钢混凝土梁-矩形梁内H型钢")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    // Revit stores lengths in decimal feet; multiplying by 304.8 gives
                    // millimetres, and Convert.ToInt32 rounds to the nearest integer, with exact
                    // halves going to the even value. For example, 0.984252 ft becomes 300.0000 mm
                    // and stores 300, and 0.5 ft becomes 152.4 and stores 152. First() throws if
                    // the type has no parameter named B, which stops the method; records already
                    // added stay in BeamCategory.
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    ItemCategory.U = Convert.ToInt32(e.GetParameters("U").First().AsDouble() * 304.8);
                    ItemCategory.T = Convert.ToInt32(e.GetParameters("T").First().AsDouble() * 304.8);
                    ItemCategory.D = Convert.ToInt32(e.GetParameters("D").First().AsDouble() * 304.8);
                    ItemCategory.F = Convert.ToInt32(e.GetParameters("F").First().AsDouble() * 304.8);
                    // Adds the object filled above; fields this branch does not set keep whatever
                    // values CSimEleCategory_Rev starts them with.
                    BeamCategory.Add(ItemCategory);
                }
                // This family reads H1 and H2 in addition to B and H; U, T, D and F are not set.
                if (fs.Family.Name == "MELVOTIX-混凝土梁-U形折梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    // H1 and H2 use the same feet-to-millimetre rounding as B and H.
                    ItemCategory.H1 = Convert.ToInt32(e.GetParameters("H1").First().AsDouble() * 304.8);
                    ItemCategory.H2 = Convert.ToInt32(e.GetParameters("H2").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // Only B and H are read for this family.
                if (fs.Family.Name == "MELVOTIX-混凝土梁-V形折梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // Reads B, H and H1 but not H2.
                if (fs.Family.Name == "MELVOTIX-混凝土梁-Z形折梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    ItemCategory.H1 = Convert.ToInt32(e.GetParameters("H1").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // Only B and H are read, as for the other families that carry no extra section
                // dimensions.
                if (fs.Family.Name == "MELVOTIX-混凝土梁-一端带直段弧形梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // Reads B, H and H1.
                if (fs.Family.Name == "MELVOTIX-混凝土梁-一边刀把梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    ItemCategory.H1 = Convert.ToInt32(e.GetParameters("H1").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // Only B and H are read.
                if (fs.Family.Name == "MELVOTIX-混凝土梁-两端带直段弧形梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // Reads B, H, H1 and H2, so a type of this family lacking either H1 or H2 makes
                // First() throw.
                if (fs.Family.Name == "MELVOTIX-混凝土梁-两边刀把梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    ItemCategory.H1 = Convert.ToInt32(e.GetParameters("H1").First().AsDouble() * 304.8);
                    ItemCategory.H2 = Convert.ToInt32(e.GetParameters("H2").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // Only B and H are read.
                if (fs.Family.Name == "MELVOTIX-混凝土梁-矩形两端切角梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // Reads B, H and H1.
                if (fs.Family.Name == "MELVOTIX-混凝土梁-矩形变截面梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    ItemCategory.H1 = Convert.ToInt32(e.GetParameters("H1").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // This family and the two that follow read only B and H.
                if (fs.Family.Name == "MELVOTIX-混凝土梁-矩形截面切角梁(单)")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                if (fs.Family.Name == "MELVOTIX-混凝土梁-矩形截面切角梁(双)")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                if (fs.Family.Name == "MELVOTIX-混凝土梁-矩形梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // This family and the next one read the same six parameters as the first branch:
                // B, H, U, T, D and F, each rounded to millimetres.
                if (fs.Family.Name == "MELVOTIX-焊接H型钢梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    ItemCategory.U = Convert.ToInt32(e.GetParameters("U").First().AsDouble() * 304.8);
                    ItemCategory.T = Convert.ToInt32(e.GetParameters("T").First().AsDouble() * 304.8);
                    ItemCategory.D = Convert.ToInt32(e.GetParameters("D").First().AsDouble() * 304.8);
                    ItemCategory.F = Convert.ToInt32(e.GetParameters("F").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
                // Same six fields again; if the type lacks any one of U, T, D or F, First() throws
                // before the record is added.
                if (fs.Family.Name == "MELVOTIX-焊接箱型钢梁")
                {
                    ItemCategory.FamilyName = fs.Family.Name;
                    ItemCategory.EleCategoryId = e.Id;
                    ItemCategory.B = Convert.ToInt32(e.GetParameters("B").First().AsDouble() * 304.8);
                    ItemCategory.H = Convert.ToInt32(e.GetParameters("H").First().AsDouble() * 304.8);
                    ItemCategory.U = Convert.ToInt32(e.GetParameters("U").First().AsDouble() * 304.8);
                    ItemCategory.T = Convert.ToInt32(e.GetParameters("T").First().AsDouble() * 304.8);
                    ItemCategory.D = Convert.ToInt32(e.GetParameters("D").First().AsDouble() * 304.8);
                    ItemCategory.F = Convert.ToInt32(e.GetParameters("F").First().AsDouble() * 304.8);
                    BeamCategory.Add(ItemCategory);
                }
            }
            // Runs once after the loop and lets the Windows Forms message loop handle pending
            // messages such as repaints before the method returns; it is not reached if a
            // parameter lookup throws.
            System.Windows.Forms.Application.DoEvents(); 

        }

    }
}
