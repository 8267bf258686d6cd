/*
 * Builds Revit types and slabs for the structural model held in this partial class. Column and
 * beam types are copied from a family of a given name and sized from the incoming dimensions. Wall
 * types are copied from the first wall type whose name fits, and slab types are matched or copied
 * by thickness. Each type method runs in its own transaction and stores the resulting type id:
 * columns and beams in ZuCategory, walls in WallCategory, slabs on PlateType entries.
 * CreatePlateTypes_Rev has to run before either CreatePlate_Rev overload, because both read
 * PlateType[..].PlateEleID to choose each slab's type. All three slab methods use
 * PlateTypeIndexOffset to decide whether plate-type indices are 1-based or 0-based.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using System.Windows.Forms;


namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        #region 拼接Revit模型，创建构件并定义属性
        /// <summary>
        /// 创建需要的柱类型
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="TheColumn"></param>
        public void CreateColumnTypes_Rev(Document Doc, CSimEleCategory_Rev TheColumn)
        {
            // All edits for one column type happen in this single transaction. It commits even
            // when no family name equals TheColumn.FamilyName; in that case ZuCategory gets
            // nothing.
            using (Transaction transaction = new Transaction(Doc, "创建需要的柱类型"))
            {
                transaction.Start();
                string SymbolName = null;

                // Every family in the document is scanned by name. Only the first exact match is
                // used, because its branch ends in a break.
                FilteredElementCollector FC0 = new FilteredElementCollector(Doc);
                FC0.OfClass(typeof(Family));
                Element[] Elements0 = FC0.ToElements().ToArray();

                Family MyFamily = null;
                foreach (Element item in Elements0)
                {
                    if (item.Name == TheColumn.FamilyName)
                    {
                        MyFamily = item as Family;
                        ISet<ElementId> ids2 = MyFamily.GetFamilySymbolIds();
                        // The first id in the family's type set is the template for Duplicate.
                        // Which type that is depends on the set's iteration order.
                        FamilySymbol Symbol = Doc.GetElement(ids2.First()) as FamilySymbol;

                        FamilySymbol NewSymbol = null;

                        // 构件的名称标识
                        if (TheColumn.FamilyName == "MELVOTIX-混凝土柱-矩形柱")
                        {
                            // The type name encodes the dimensions. For example, B 400 and H 600
                            // give "400x600". The round-column family uses D alone, e.g. "500".
                            // Any other family joins B, H, U, T, D and F with "x" in that order.
                            SymbolName = TheColumn.B.ToString() + "x" + TheColumn.H.ToString();
                        }
                        else if (TheColumn.FamilyName == "MELVOTIX-混凝土柱-圆形柱")
                        {
                            SymbolName = TheColumn.D.ToString();
                        }
                        else
                        {
                            SymbolName = TheColumn.B.ToString() + "x" + TheColumn.H.ToString()
                                + "x" + TheColumn.U.ToString() + "x" + TheColumn.T.ToString()
                                + "x" + TheColumn.D.ToString() + "x" + TheColumn.F.ToString();
                        }

                        // Duplicate throws when a type of that name already exists in the family,
                        // so the same dimensions map to one shared type.
                        try
                        {
                            // Duplicate throws if a type with this name already exists in the
                            // family. The catch then reuses the existing type of that name.
                            NewSymbol = Symbol.Duplicate(SymbolName) as FamilySymbol;
                            if (NewSymbol != null)
                            {
                                // Each parameter named like a dimension field gets that field's
                                // value. Values arrive in millimetres and are divided by 304.8 to
                                // give Revit's internal feet, e.g. B 400 becomes about 1.312.
                                // Fields the family does not define are simply never matched.
                                foreach (Parameter Para in NewSymbol.Parameters)
                                {
                                    if (Para.Definition.Name == "B")
                                    {
                                        Para.Set(TheColumn.B / 304.8);
                                    }
                                    if (Para.Definition.Name == "H")
                                    {
                                        Para.Set(TheColumn.H / 304.8);
                                    }
                                    if (Para.Definition.Name == "U")
                                    {
                                        Para.Set(TheColumn.U / 304.8);
                                    }
                                    if (Para.Definition.Name == "T")
                                    {
                                        Para.Set(TheColumn.T / 304.8);
                                    }
                                    if (Para.Definition.Name == "D")
                                    {
                                        Para.Set(TheColumn.D / 304.8);
                                    }
                                    if (Para.Definition.Name == "F")
                                    {
                                        Para.Set(TheColumn.F / 304.8);
                                    }
                                    if (Para.Definition.Name == "B1")
                                    {
                                        Para.Set(TheColumn.B1 / 304.8);
                                    }
                                    if (Para.Definition.Name == "H1")
                                    {
                                        Para.Set(TheColumn.H1 / 304.8);
                                    }
                                    if (Para.Definition.Name == "H2")
                                    {
                                        Para.Set(TheColumn.H2 / 304.8);
                                    }
                                    if (Para.Definition.Name == "Tf")
                                    {
                                        Para.Set(TheColumn.Tf / 304.8);
                                    }
                                    if (Para.Definition.Name == "Tw")
                                    {
                                        Para.Set(TheColumn.Tw / 304.8);
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // NewSymbol is still null only when Duplicate itself threw, so the
                            // existing type with the same name is looked up among the family's
                            // types. If a parameter Set threw after a successful Duplicate, the
                            // new type is kept with whatever values were already set.
                            if (NewSymbol == null)
                            {
                                NewSymbol = ids2.Select(id => Doc.GetElement(id) as FamilySymbol).FirstOrDefault(s => s != null && s.Name == SymbolName);
                            }
                        }

                        // A record copying every dimension plus the chosen type id is added to
                        // ZuCategory. Repeated calls with the same dimensions add one record each,
                        // all pointing at the same type.
                        CSimEleCategory_Rev MyEleCategory = new CSimEleCategory_Rev();
                        MyEleCategory.FamilyName = TheColumn.FamilyName;
                        MyEleCategory.B = TheColumn.B;
                        MyEleCategory.H = TheColumn.H;
                        MyEleCategory.U = TheColumn.U;
                        MyEleCategory.T = TheColumn.T;
                        MyEleCategory.D = TheColumn.D;
                        MyEleCategory.F = TheColumn.F;
                        MyEleCategory.B1 = TheColumn.B1;
                        MyEleCategory.H1 = TheColumn.H1;
                        MyEleCategory.H2 = TheColumn.H2;
                        MyEleCategory.Tf = TheColumn.Tf;
                        MyEleCategory.Tw = TheColumn.Tw;
                        MyEleCategory.EleCategoryId = NewSymbol.Id;

                        ZuCategory.Add(MyEleCategory);
                        // Only one family is handled per call.
                        break;
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// 创建需要的梁类型
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="TheBeam"></param>
        public void CreateBeamTypes_Rev(Document Doc, CSimEleCategory_Rev TheBeam)
        {
            // Follows CreateColumnTypes_Rev step for step: same template choice, parameter setting
            // and fallback to an existing type of the same name. Beam records also go into
            // ZuCategory.
            using (Transaction transaction = new Transaction(Doc, "创建需要的梁类型"))
            {
                transaction.Start();
                string SymbolName = null;

                FilteredElementCollector FC0 = new FilteredElementCollector(Doc);
                FC0.OfClass(typeof(Family));
                Element[] Elements0 = FC0.ToElements().ToArray();

                Family MyFamily = null;
                foreach (Element item in Elements0)
                {
                    // The family must match TheBeam.FamilyName exactly. A beam whose family is
                    // absent commits an empty transaction and records nothing.
                    if (item.Name == TheBeam.FamilyName)
                    {
                        MyFamily = item as Family;
                        ISet<ElementId> ids2 = MyFamily.GetFamilySymbolIds();
                        FamilySymbol Symbol = Doc.GetElement(ids2.First()) as FamilySymbol;

                        FamilySymbol NewSymbol = null;

                        // The rectangular-beam family is named "BxH", e.g. "300x700". Every other
                        // family uses the six-part name B, H, U, T, D, F.
                        if (TheBeam.FamilyName == "MELVOTIX-混凝土梁-矩形梁")
                        {
                            SymbolName = TheBeam.B.ToString() + "x" + TheBeam.H.ToString();
                        }
                        else
                        {
                            SymbolName = TheBeam.B.ToString() + "x" + TheBeam.H.ToString()
                                + "x" + TheBeam.U.ToString() + "x" + TheBeam.T.ToString()
                                + "x" + TheBeam.D.ToString() + "x" + TheBeam.F.ToString();
                        }

                        try
                        {
                            // Duplicate fails on an existing name, and the catch below then reuses
                            // that type.
                            NewSymbol = Symbol.Duplicate(SymbolName) as FamilySymbol;
                            if (NewSymbol != null)
                            {
                                foreach (Parameter Para in NewSymbol.Parameters)
                                {
                                    if (Para.Definition.Name == "B")
                                    {
                                        Para.Set(TheBeam.B / 304.8);
                                    }
                                    if (Para.Definition.Name == "H")
                                    {
                                        Para.Set(TheBeam.H / 304.8);
                                    }
                                    if (Para.Definition.Name == "U")
                                    {
                                        Para.Set(TheBeam.U / 304.8);
                                    }
                                    if (Para.Definition.Name == "T")
                                    {
                                        Para.Set(TheBeam.T / 304.8);
                                    }
                                    if (Para.Definition.Name == "D")
                                    {
                                        Para.Set(TheBeam.D / 304.8);
                                    }
                                    if (Para.Definition.Name == "F")
                                    {
                                        Para.Set(TheBeam.F / 304.8);
                                    }
                                    if (Para.Definition.Name == "B1")
                                    {
                                        Para.Set(TheBeam.B1 / 304.8);
                                    }
                                    if (Para.Definition.Name == "H1")
                                    {
                                        Para.Set(TheBeam.H1 / 304.8);
                                    }
                                    if (Para.Definition.Name == "H2")
                                    {
                                        Para.Set(TheBeam.H2 / 304.8);
                                    }
                                    if (Para.Definition.Name == "Tf")
                                    {
                                        Para.Set(TheBeam.Tf / 304.8);
                                    }
                                    if (Para.Definition.Name == "Tw")
                                    {
                                        Para.Set(TheBeam.Tw / 304.8);
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // Reached only when Duplicate failed, so a beam type of the same
                            // dimensions is reused instead of created twice.
                            if (NewSymbol == null)
                            {
                                NewSymbol = ids2.Select(id => Doc.GetElement(id) as FamilySymbol).FirstOrDefault(s => s != null && s.Name == SymbolName);
                            }
                        }

                        // Built the same way as the column record. Its id is the new or reused
                        // type.
                        CSimEleCategory_Rev MyEleCategory = new CSimEleCategory_Rev();
                        MyEleCategory.FamilyName = TheBeam.FamilyName;
                        MyEleCategory.B = TheBeam.B;
                        MyEleCategory.H = TheBeam.H;
                        MyEleCategory.U = TheBeam.U;
                        MyEleCategory.T = TheBeam.T;
                        MyEleCategory.D = TheBeam.D;
                        MyEleCategory.F = TheBeam.F;
                        MyEleCategory.B1 = TheBeam.B1;
                        MyEleCategory.H1 = TheBeam.H1;
                        MyEleCategory.H2 = TheBeam.H2;
                        MyEleCategory.Tf = TheBeam.Tf;
                        MyEleCategory.Tw = TheBeam.Tw;
                        MyEleCategory.EleCategoryId = NewSymbol.Id;

                        ZuCategory.Add(MyEleCategory);
                        break;
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// 创建需要的墙类型
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="TheWall"></param>
        public void CreateWallTypes_Rev(Document Doc, CSimEleCategory_Rev TheWall)
        {
            // A new wall type is named after TheWall.FamilyName, and its layer 0 width comes from
            // TheWall.B in millimetres.
            using (Transaction transaction = new Transaction(Doc, "创建需要的墙类型"))
            {
                transaction.Start();

                FilteredElementCollector FC0 = new FilteredElementCollector(Doc);
                FC0.OfClass(typeof(WallType));
                Element[] Elements0 = FC0.ToElements().ToArray();

                WallType MyWallType = null;
                foreach (Element item in Elements0)
                {
                    // The template is the first wall type whose name contains the shear-wall text.
                    // The document's collection order decides which one that is.
                    if (item.Name.Contains("剪力墙"))
                    {
                        MyWallType = item as WallType;
                        break;
                    }
                }

                WallType NewSymbol = null;
                try
                {
                    // Any exception, including a missing template or an existing name, jumps to
                    // the empty catch. The transaction still commits, so WallCategory stays
                    // unchanged. A type duplicated before a later step failed remains in the
                    // document.
                    NewSymbol = MyWallType.Duplicate(TheWall.FamilyName) as WallType;
                    CompoundStructure cs = NewSymbol.GetCompoundStructure();
                    // Only layer 0 is resized. UnitUtils converts millimetres to internal feet,
                    // e.g. 200 becomes about 0.656.
                    cs.SetLayerWidth(0, UnitUtils.ConvertToInternalUnits(TheWall.B, DisplayUnitType.DUT_MILLIMETERS));
                    NewSymbol.SetCompoundStructure(cs);

                    CSimEleCategory_Rev MyEleCategory = new CSimEleCategory_Rev();
                    MyEleCategory.FamilyName = TheWall.FamilyName;
                    MyEleCategory.B = TheWall.B;
                    MyEleCategory.EleCategoryId = NewSymbol.Id;

                    // The record is added only after the structure change succeeded.
                    WallCategory.Add(MyEleCategory);
                } catch {
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// 创建厚度为B的墙类型，名为"name-B"，以名称含name（剪力墙或混凝土墙）的第一个墙类型为样板；失败时返回null
        /// </summary>
        public ElementId CreateWallType_Rev(Document Doc, int B, string name)
        {
            ElementId newId = null;
            // The transaction always commits, whether or not the type was made.
            using (Transaction transaction = new Transaction(Doc, "创建需要的墙类型"))
            {
                transaction.Start();

                FilteredElementCollector FC0 = new FilteredElementCollector(Doc);
                FC0.OfClass(typeof(WallType));
                Element[] Elements0 = FC0.ToElements().ToArray();

                WallType MyWallType = null;
                foreach (Element item in Elements0)
                {
                    // The template is the first wall type whose name contains name. With no match,
                    // MyWallType stays null and the try below fails into the catch.
                    if (item.Name.Contains(name))
                    {
                        MyWallType = item as WallType;
                        break;
                    }
                }

                try
                {
                    // The new name joins name and the thickness, e.g. name with B 200 gives
                    // "name-200". A second call with the same pair fails because Duplicate rejects
                    // an existing name, and returns null.
                    WallType NewSymbol = MyWallType.Duplicate(name + "-" + B.ToString()) as WallType;
                    CompoundStructure cs = NewSymbol.GetCompoundStructure();
                    cs.SetLayerWidth(0, UnitUtils.ConvertToInternalUnits(B, DisplayUnitType.DUT_MILLIMETERS));
                    NewSymbol.SetCompoundStructure(cs);
                    // newId is set only after every step above has succeeded, so a non-null result
                    // means the type exists with the requested width.
                    newId = NewSymbol.Id;
                } catch {
                }

                transaction.Commit();
            }
            // null tells the caller that some step failed.
            return newId;
        }

        /// <summary>
        /// 创建需要的标准板类型
        /// </summary>
        /// <param name="Doc"></param>
        public void CreatePlateTypes_Rev(Document Doc)
        {
            using (Transaction transaction = new Transaction(Doc, "创建需要的标准板类型"))
            {
                // The failures preprocessor from MyClass is attached before Start so that it sees
                // failures raised in this transaction. Clearing after rollback drops failure
                // messages if the transaction ends in rollback, for example through the exception
                // thrown below.
                FailureHandlingOptions failOpt = transaction.GetFailureHandlingOptions();
                MyClass.MyFailuresPreProcessor failIgnore = new MyClass.MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(failIgnore);
                failOpt.SetClearAfterRollback(true);
                transaction.SetFailureHandlingOptions(failOpt);
                transaction.Start();

                // Progress is set to 100. DoEvents lets the WinForms progress window repaint
                // before the scan.
                MyWinPro.ProSet(100, true, "创建需要的标准板类型......");
                System.Windows.Forms.Application.DoEvents();

                //这里开始创建需要的板类型
                FilteredElementCollector FC0 = new FilteredElementCollector(Doc);
                // All floor types are read once and reused by the passes below.
                FC0.OfClass(typeof(FloorType));
                Element[] Elements0 = FC0.ToElements().ToArray();

                FloorType[] TheType = new FloorType[PlateType.Length];
                FloorType MyType = null;
                FloorType SelectFloorType = null;

                //为了增加类型的复制效率，先把现有的可用类型列举出来。
                List<FloorType> ExistingFloorTypeList = new List<FloorType>();

                //判别是否存在以h=为开头的板类型
                foreach (Element item in Elements0)
                {
                    // First template choice: the first type whose name contains "h=" and is
                    // neither a cantilever slab nor a composite slab.
                    if (item.Name.Contains("h=") && !item.Name.Contains("挑板") && !item.Name.Contains("叠合板"))
                    {
                        SelectFloorType = item as FloorType;
                        break;
                    }
                }
                if (SelectFloorType == null)
                {
                    // Failing that, the first type of the Floor family becomes the template.
                    foreach (Element item in Elements0)
                    {
                        FloorType FT0 = item as FloorType;
                        if (FT0.FamilyName == "楼板")
                        {
                            SelectFloorType = item as FloorType;
                            break;
                        }
                    }
                }

                // Every Floor-family type is listed for reuse by name. SelectFloorType is
                // reassigned on each match, so whenever such a type exists the last one becomes
                // the template, whatever the passes above chose.
                foreach (Element item in Elements0)
                {
                    FloorType FT1 = item as FloorType;
                    if (FT1.FamilyName == "楼板")
                    {
                        SelectFloorType = item as FloorType;
                        ExistingFloorTypeList.Add(FT1);
                    }
                }

                //判别已存在的类型中，有无需要的板厚类型。
                foreach (Element item in Elements0)
                {
                    if (item.Name.Contains("h=") && !item.Name.Contains("挑板") && !item.Name.Contains("叠合板"))
                    {
                        MyType = item as FloorType;
                        foreach (Parameter fly in MyType.Parameters)
                        {
                            // The default thickness is read as text, or as its display string when
                            // it has no string value, then truncated to an integer, e.g. "120.0"
                            // gives 120. The first PlateType entry whose H is within 1 of it, such
                            // as 119, 120 or 121, takes this existing type. The break leaves any
                            // later entry of the same H to the creation step.
                            if (fly.Definition.Name == "默认的厚度")
                            {
                                string MdlHs = fly.AsString();
                                if (MdlHs == null)
                                {
                                    MdlHs = fly.AsValueString();
                                }
                                int ModelPlateH = (Int32)System.Convert.ToDouble(MdlHs);
                                for (int i = 0; i < PlateType.Length; i++)
                                {
                                    if (Math.Abs(ModelPlateH - PlateType[i].H) <= 1)
                                    {
                                        PlateType[i].PlateEleID = MyType.Id;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                //然后创建需要的新类型
                for (int i = 0; i < PlateType.Length; i++)
                {
                    // Entries with H 0 need no type. Entries already matched keep their type.
                    // Without a template nothing can be copied, so the entry stays unset.
                    if (PlateType[i].H == 0) { continue; }
                    else
                    {
                        if (PlateType[i].PlateEleID == null)
                        {
                            if (SelectFloorType != null)
                            {
                                string SymbolName = "h=" + PlateType[i].H.ToString();

                                //这里判别是否已创建了板后再判断是否需要创建新的构件
                                int Judge = 0;
                                // A type already named "h=<H>", e.g. "h=120", is reused instead of
                                // copied, because Duplicate would fail on an existing name. Newly
                                // made types join the list, so a later entry with the same H
                                // reuses them.
                                for (int k = 0; k < ExistingFloorTypeList.Count; k++)
                                {
                                    if (SymbolName == ExistingFloorTypeList[k].Name)
                                    {
                                        TheType[i] = ExistingFloorTypeList[k];
                                        PlateType[i].PlateEleID = TheType[i].Id;
                                        Judge += 1;
                                        break;
                                    }
                                }
                                if (Judge == 0)
                                {
                                    TheType[i] = SelectFloorType.Duplicate(SymbolName) as FloorType;
                                    if (TheType[i] != null)
                                    {

                                        CompoundStructure cs = TheType[i].GetCompoundStructure();
                                        // Only the first core layer changes, so the template's
                                        // other layers keep their thickness. H is in millimetres
                                        // and is converted to feet, e.g. 120 / 304.8 is about
                                        // 0.394.
                                        int X = cs.GetFirstCoreLayerIndex();
                                        cs.SetLayerWidth(X, PlateType[i].H / 304.8);
                                        TheType[i].SetCompoundStructure(cs);
                                        PlateType[i].PlateEleID = TheType[i].Id;
                                        ExistingFloorTypeList.Add(TheType[i]);
                                    }
                                }

                            }
                        }
                    }
                }

                //判断如果类型中还存在PlateType[i].PlateEleID == null,则抛出异常
                for (int i = 0; i < PlateType.Length; i++)
                {
                    // Throwing inside the using block leaves the transaction uncommitted, so
                    // disposing it rolls back every type made above. The message counts entries
                    // from 1, e.g. PlateType[2] is reported as number 3.
                    if (PlateType[i].PlateEleID == null && PlateType[i].H != 0)
                    {
                        string WarningMsg = (i + 1).ToString() + "号楼板类型未创立，该型号板厚" + PlateType[i].H.ToString();
                        Exception ForTransactionLowestLevel = new Exception(WarningMsg);
                        throw ForTransactionLowestLevel;
                    }
                }

                transaction.Commit();
            }

            // After the commit, each slab gets the type id of its PlateType entry. With offset 1,
            // index 3 selects PlateType[2]; with offset 0, it selects PlateType[3]. Floors run
            // from 1 to FloorNum, and slabs from 0.
            int IndexOffset = PlateTypeIndexOffset();
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 0; j < Floor[i].PlateNum; j++)
                {
                    // MdlPlateTypeIndex is 1-based unless the model uses 0-based indices.
                    int KK = Floor[i].Plate[j].MdlPlateTypeIndex - IndexOffset;
                    // Slabs whose entry has no type, such as those of thickness 0, keep their
                    // FamilySymId unchanged.
                    if (PlateType[KK].PlateEleID == null) { continue; }
                    else
                    {
                        FloorType ForPlateFS = Doc.GetElement(PlateType[KK].PlateEleID) as FloorType;
                        Floor[i].Plate[j].FamilySymId = ForPlateFS.Id;
                    }
                }
            }
        }

        /// <summary>
        /// 创建板
        /// </summary>
        /// <param name="Doc"></param>
        public void CreatePlate_Rev(Document Doc)
        {
            // This stays 1 (indices are 1-based, so subtract 1) unless some plate has an index
            // below 1. A plate with index 0 shows the indices are already 0-based, so the flag
            // drops to 0 and no offset is applied.
            //判断是否需要按照板类型数组中首位是否为空处理
            int NeedNoOrderDel = PlateTypeIndexOffset();

            // One transaction per floor, so floors already committed stay if a later floor throws.
            // Progress uses integer division, e.g. FloorNum 3 shows 33, 66 and 100.
            for (int i = 1; i <= FloorNum; i++)
            {
                using (Transaction transaction0 = new Transaction(Doc, "创建板"))
                {
                    transaction0.Start();

                    MyWinPro.ProSet(100 * i / FloorNum, true, "创建第" + i.ToString() + "层板......");

                    // Every slab of the floor is hosted on the level stored for that floor.
                    Level l_ForPlate = Doc.GetElement(Floor[i].levelId_Rev) as Level;

                    for (int j = 0; j < Floor[i].PlateNum; j++)
                    {

                        //这一步判断柱在高差区域内，并跳出循环，不创建板。这里>0代表的是存在二维坐标相同，但是z轴坐标不同的数据点，出错！
                        int IsErrDatumPlate = 0;
                        // A slab counts as flat only when each point's z equals the previous one
                        // exactly. The first difference marks it as sloped. This overload builds
                        // only flat floors, so sloped slabs and room holes are skipped.
                        for (int k = 1; k < Floor[i].Plate[j].PlateNodeID.Length; k++)
                        {
                            if (Floor[i].Plate[j].MdlLocArr[k].z == Floor[i].Plate[j].MdlLocArr[k - 1].z) { }
                            else
                            {
                                IsErrDatumPlate += 1;
                                break;
                            }
                        }
                        if (IsErrDatumPlate > 0 || Floor[i].Plate[j].MdlIsRoomHole == 1)
                        {
                            continue;
                        }

                        // The type index is adjusted by the model-wide offset. A type thinner than
                        // 0.01 counts as absent, and the slab is skipped.
                        int Kj = Floor[i].Plate[j].MdlPlateTypeIndex;
                        if (NeedNoOrderDel == 1) { Kj -= 1; }
                        if (PlateType[Kj].H < 0.01) { continue; }
                        FloorType Temp0 = Doc.GetElement(PlateType[Kj].PlateEleID) as FloorType;
                        // The final true makes a structural floor from the stored boundary.
                        // First() throws unless the new floor carries the model-ID parameter, so
                        // that shared parameter must be bound to floors.
                        Floor FloorTemp = Doc.Create.NewFloor(Floor[i].Plate[j].PlateCurveArr, Temp0, l_ForPlate, true);
                        Floor[i].Plate[j].PlateElement = FloorTemp;
                        FloorTemp.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);

                        // Only the first parameter named for the analytical-model switch is set to
                        // 0.
                        foreach (Parameter Para in FloorTemp.Parameters)
                        {
                            if (Para.Definition.Name == "启用分析模型")
                            {
                                Para.Set(0);
                                break;
                            }
                        }
                    }
                    transaction0.Commit();

                    // DoEvents after each commit keeps the progress window responsive between
                    // floors.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// 创建单个板
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="FloorNum"></param>
        /// <param name="PlateNum"></param>
        public void CreatePlate_Rev(Document Doc, Int32 FloorNum, Int32 PlateNum)
        {
            // Opens no transaction, so the caller must already have one started. Nothing is
            // created when the slab is not creatable, has zero thickness, has no type id or is a
            // room hole.
            if (!Floor[FloorNum].Plate[PlateNum].CanbeCreate) { return; }

            Level l_ForPlate = Doc.GetElement(Floor[FloorNum].levelId_Rev) as Level;
            // The index is treated as 1-based unless the model uses 0-based indices, following
            // the NeedNoOrderDel convention.
            int Kj = Floor[FloorNum].Plate[PlateNum].MdlPlateTypeIndex - PlateTypeIndexOffset();
            if (Floor[FloorNum].Plate[PlateNum].MdlPlateThick == 0) { return; }
            if (PlateType[Kj].PlateEleID == null) { return; }
            FloorType Temp0 = Doc.GetElement(PlateType[Kj].PlateEleID) as FloorType;

            //这一步判断柱在高差区域内，并跳出循环，不创建板。这里>0代表的是存在二维坐标相同，但是z轴坐标不同的数据点，出错！
            int IsErrDatumPlate = 0;
            // Each point is compared with the next. Any change in z sends the slab to the sloped
            // branch below.
            for (int k = 0; k < Floor[FloorNum].Plate[PlateNum].MdlLocArr.Length - 1; k++)
            {
                if (Floor[FloorNum].Plate[PlateNum].MdlLocArr[k].z == Floor[FloorNum].Plate[PlateNum].MdlLocArr[k + 1].z)
                { }
                else
                {
                    IsErrDatumPlate += 1;
                    break;
                }
            }
            // Room holes are skipped only after the flatness check, yet before anything is built.
            if (Floor[FloorNum].Plate[PlateNum].MdlIsRoomHole == 1) { return; }

            if (IsErrDatumPlate > 0)
            {
                XYZ[] MyPoints = new XYZ[Floor[FloorNum].Plate[PlateNum].MdlLocArr.Length];

                //为了合成最新的Xv坐标，将元素组转化为XYZ对象
                for (int i = 0; i < MyPoints.Length; i++)
                {
                    // Points are turned into XYZ so that the elevation and plan work below uses
                    // Revit geometry.
                    MyPoints[i] = Floor[FloorNum].Plate[PlateNum].MdlLocArr[i].GetXYZ();
                }

                //1、为了找出板的最小与最大高程
                List<double> MyExistPointZ = new List<double>();

                // Distinct elevations are gathered with a 0.001 tolerance, e.g. z values 0, 0.0004
                // and 3 give two levels, 0 and 3. Only the minimum and maximum are used.
                for (int i = 0; i < MyPoints.Length; i++)
                {
                    int IsExistThePoint = 0;
                    for (int j = 0; j < MyExistPointZ.Count; j++)
                    {
                        if (Math.Abs(MyExistPointZ[j] - MyPoints[i].Z) < 0.001)
                        {
                            IsExistThePoint += 1;
                            break;
                        }
                    }
                    if (IsExistThePoint == 0)
                    {
                        MyExistPointZ.Add(MyPoints[i].Z);
                    }
                }

                double ZMin = MyExistPointZ.Min();
                double ZMax = MyExistPointZ.Max();


                //2.判断有几个最低点和最高点哦！
                int IsExistZMin = 0;
                int IsExistZMax = 0;
                XYZ StP = new XYZ();
                XYZ EndP = new XYZ();
                List<PlatePoint> PlatePointMin = new List<PlatePoint>();
                List<PlatePoint> PlatePointMax = new List<PlatePoint>();

                // Every point at the lowest and at the highest elevation is collected. More than
                // one point at an extreme means the outline has an edge there, not a single
                // corner.
                for (int i = 0; i < MyPoints.Length; i++)
                {

                    if (Math.Abs(ZMin - MyPoints[i].Z) < 0.001)
                    {
                        IsExistZMin += 1;
                        PlatePointMin.Add(new PlatePoint(MyPoints[i]));
                    }
                    if (Math.Abs(ZMax - MyPoints[i].Z) < 0.001)
                    {
                        IsExistZMax += 1;
                        PlatePointMax.Add(new PlatePoint(MyPoints[i]));
                    }
                }

                //3.找出那条线，因为点是顺时针或者逆时针排序的哦！
                if (IsExistZMin == 0 || IsExistZMax == 0) { return; }

                // A single lowest point is itself the slope start. Otherwise the start is the
                // midpoint of the span covered by all lowest points.
                if (IsExistZMin == 1)
                {
                    StP = PlatePointMin[0].GetXYZ();
                }
                else
                {
                    //3.1、generate two lines for finding the longest line
                    PlateLine PlateLine1 = new PlateLine(PlatePointMin[0], PlatePointMin[1]);

                    // Starting from the line through the first two lowest points, each further
                    // point can widen it. A negative product of its offset from the start with the
                    // line's Vector moves the start to that point. Otherwise, the point becomes
                    // the end if it lies farther from the start than the current length.
                    for (int i = 2; i < PlatePointMin.Count; i++)
                    {
                        PlatePoint PlatePoint1 = PlatePointMin[i] - PlateLine1.StP;

                        if (PlatePoint1 * PlateLine1.Vector < 0)
                        {
                            PlateLine1.StP = new PlatePoint(PlatePointMin[i]);
                        }
                        else if (PlatePoint1.Length > PlateLine1.Length)
                        {
                            PlateLine1.EndP = new PlatePoint(PlatePointMin[i]);
                        }
                    }
                    StP = PlateLine1.MidP.GetXYZ();
                }

                // The same reduction over the highest points gives the slope end, as their single
                // point or the midpoint of their span.
                if (IsExistZMax == 1)
                {
                    EndP = PlatePointMax[0].GetXYZ();
                }
                else
                {
                    //3.1、generate two lines for finding the longest line
                    PlateLine PlateLine2 = new PlateLine(PlatePointMax[0], PlatePointMax[1]);

                    for (int i = 2; i < PlatePointMax.Count; i++)
                    {
                        PlatePoint PlatePoint2 = PlatePointMax[i] - PlateLine2.StP;

                        if (PlatePoint2 * PlateLine2.Vector < 0)
                        {
                            PlateLine2.StP = new PlatePoint(PlatePointMax[i]);
                        }
                        else if (PlatePoint2.Length > PlateLine2.Length)
                        {
                            PlateLine2.EndP = new PlatePoint(PlatePointMax[i]);
                        }
                    }
                    EndP = PlateLine2.MidP.GetXYZ();
                }


                //接下来第一步是创建一个斜线，通过斜线坐标(ZMin -> ZMax)，ZMin->ZMax对应的边界线,推倒Slope函数
                double PlateZLowest = Floor[FloorNum].Plate[PlateNum].PlateCurveArr[0].Tessellate()[0].Z;

                //注这个重新构建的高程应该在板内部
                StP = new XYZ(StP.X, StP.Y, PlateZLowest);
                // Both slope ends are placed at the z of the first tessellated point of the first
                // boundary curve. This makes the slope line level, and its length is the plan
                // distance between the two ends.
                EndP = new XYZ(EndP.X, EndP.Y, PlateZLowest);

                Line SlopeLine = Line.CreateBound(StP, EndP);
                // Slope is rise over plan run, e.g. ZMin 0, ZMax 1.5 and ends 10 apart give 0.15.
                // Rise and run both come from MdlLocArr, so their units agree.
                double SlopeCoefficient = (ZMax - ZMin) / (EndP - StP).GetLength();

                // NewSlab takes no floor type, so Temp0 is assigned right after creation. The
                // model ID and the concrete grade text from Rcp are then written to the new
                // element.
                Floor[FloorNum].Plate[PlateNum].PlateElement = Doc.Create.NewSlab(Floor[FloorNum].Plate[PlateNum].PlateCurveArr,
                                                                                    l_ForPlate, SlopeLine,
                                                                                    SlopeCoefficient, true);

                (Floor[FloorNum].Plate[PlateNum].PlateElement as Floor).FloorType = Temp0;
                Floor[FloorNum].Plate[PlateNum].PlateElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                Floor[FloorNum].Plate[PlateNum].PlateElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].Plate[PlateNum].Rcp.ToString());
            }
            else
            {
                // A flat slab is created directly with its type as a structural floor and gets the
                // same two parameters.
                Floor[FloorNum].Plate[PlateNum].PlateElement = Doc.Create.NewFloor(Floor[FloorNum].Plate[PlateNum].PlateCurveArr, Temp0, l_ForPlate, true);
                Floor[FloorNum].Plate[PlateNum].PlateElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                Floor[FloorNum].Plate[PlateNum].PlateElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].Plate[PlateNum].Rcp.ToString());
            }
            // In both branches, the built-in analytical-model parameter of the created element is
            // set to 0.
            Floor[FloorNum].Plate[PlateNum].PlateElement.get_Parameter(BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL).Set(0);
        }

        // 1 when the model's slab-type indices are 1-based (subtract 1 to index PlateType), 0 when
        // some slab has index 0: a single one decides the convention for the whole model.
        private int PlateTypeIndexOffset()
        {
            // Scans every slab of floors 1 to FloorNum, so a single slab decides the convention
            // for the whole model.
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 0; j < Floor[i].PlateNum; j++)
                {
                    // For example, indices 1, 2 and 3 everywhere give 1, while a single 0 or
                    // negative index anywhere returns 0 at once.
                    if (Floor[i].Plate[j].MdlPlateTypeIndex < 1) { return 0; }
                }
            }
            // A model with no slabs also gives 1.
            return 1;
        }
        #endregion
    }
}
