/*
 * Reads structural columns and floors from a Revit document into the per-level Floor_Rev records.
 * Lengths are converted from Revit's internal feet to millimetres by multiplying by 304.8, so 10
 * ft becomes 3048 mm. Floor_Rev and each level's Column_Rev and Plate_Rev arrays are 1-based: slot
 * 0 is left empty and the count field holds the last used index. FloorNum_Rev and every
 * Floor_Rev[j].levelId_Rev must therefore be filled before any method here runs. Three of the
 * plate readers find each floor's sketch lines by deleting the floor in a transaction, keeping the
 * deleted ids, and rolling back. The ModelId reader instead takes the outline from the floor's top
 * face.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MyWindows;
using MyClass;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;


namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Adds every structural column whose top level matches a level in Floor_Rev to that level,
        /// 1-based. When ModelIds is given, only columns whose "模型ID_TORBELOR" is in the list are
        /// added. Columns whose top level is not among the levels are skipped.
        /// </summary>
        public void GetColumnInfo_Rev(Document Doc, List<int> ModelIds = null, string PlotStr = "")
        {
            // The progress text is prefixed with PlotStr. DoEvents processes pending window
            // messages so the text can be drawn before the long collection loop holds the thread.
            MyWinPro.ProSet(40, true, PlotStr + "提取柱信息......");
            System.Windows.Forms.Application.DoEvents();

            // ANDing the class filter with the category filter keeps placed column instances and
            // drops the column types, which share the category but are FamilySymbols.
            FilteredElementCollector ColumnCollector = new FilteredElementCollector(Doc);
            ElementClassFilter familyInstanceFilter = new ElementClassFilter(typeof(FamilyInstance));
            ElementCategoryFilter columnsCategoryFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
            LogicalAndFilter StructuralColumnsInstanceFilter = new LogicalAndFilter(familyInstanceFilter, columnsCategoryFilter);

            System.Collections.Generic.IList<Element> Columns = ColumnCollector.WherePasses(StructuralColumnsInstanceFilter).ToElements();
            // Counts slanted columns over the whole call, not per level. Slanted columns get
            // IfBrace 1, 2, 3… across all levels in collector order, and vertical columns get 0.
            int BraceIndex = 0;
            foreach (Element column in Columns)
            {
                // Only the top level decides the floor, so a column spanning several levels is
                // stored once, under the level it ends at.
                Parameter ColumnLevel = column.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                for(int j=1;j<=this.FloorNum_Rev;j++)
                {
                    if(ColumnLevel.AsElementId() == Floor_Rev[j].levelId_Rev)
                    {
                        bool IfCurObjet = false;
                        // With ModelIds null every column on a known level is taken. Otherwise
                        // only those whose integer model id appears in the list are taken.
                        if(ModelIds!=null)
                        {
                            // First() throws InvalidOperationException when the column has no
                            // parameter of that name, so every column must carry it whenever
                            // ModelIds is given.
                            int CurModelId = column.GetParameters("模型ID_TORBELOR").First().AsInteger();
                            for(int k=0;k<ModelIds.Count;k++)
                            {
                                if(ModelIds[k]== CurModelId)
                                {
                                    IfCurObjet = true;
                                    // Moving k past Count acts as a break once the id is found, so
                                    // duplicate ids in the list don't matter.
                                    k = ModelIds.Count + 2;
                                }
                            }
                        }
                        else
                        {
                            IfCurObjet = true;
                        }
                        if(IfCurObjet)
                        {
                            #region 如果此构件为当前模型的构件
                            // The count is raised before the resize, so the new last index equals
                            // the count. For example, ColumnNum_Rev 2 becomes 3, the array grows
                            // to length 4, and the column goes in slot 3. Each Resize copies the
                            // whole array.
                            this.Floor_Rev[j].ColumnNum_Rev++;
                            Array.Resize<CSimColumn_Rev>(ref this.Floor_Rev[j].Column_Rev, this.Floor_Rev[j].ColumnNum_Rev + 1);
                            this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev] = new CSimColumn_Rev();
                            // The class filter guarantees every collected element is a
                            // FamilyInstance, so this cast does not yield null.
                            FamilyInstance CurFamilyInstance = column as FamilyInstance;
                            FamilySymbol ColumnType = CurFamilyInstance.Symbol;
                            this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].FamilyName = ColumnType.Family.Name;
                            this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].ColumnElement = CurFamilyInstance;
                            // Only these two exact family names are recognised: the first sets
                            // ZuStyle to 1 and the second sets IfCircle. Any other family leaves
                            // both fields as the new CSimColumn_Rev had them.
                            if (ColumnType.Family.Name == "混凝土柱-矩形")
                            {
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].ZuStyle = 1;
                            }
                            else if (ColumnType.Family.Name == "混凝土柱-圆形")
                            {
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].IfCircle = true;
                            }
                            ///如果这个柱子ifsloped构件属性为否，则为直柱，否则为斜杆
                            if (CurFamilyInstance.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM).AsInteger() == 0)
                            {
                                // A vertical column's location is a single insertion point, so its
                                // X, Y and Z become the start coordinates in mm and no end point
                                // is set.
                                LocationPoint CurPt = CurFamilyInstance.Location as LocationPoint;
                                // The level's plan bounds grow to include this point; their
                                // starting values come from wherever Floor_Rev is created.
                                this.Floor_Rev[j].MaxX = System.Math.Max(this.Floor_Rev[j].MaxX, CurPt.Point.X * 304.8);
                                this.Floor_Rev[j].MinX = System.Math.Min(this.Floor_Rev[j].MinX, CurPt.Point.X * 304.8);
                                this.Floor_Rev[j].MaxY = System.Math.Max(this.Floor_Rev[j].MaxY, CurPt.Point.Y * 304.8);
                                this.Floor_Rev[j].MinY = System.Math.Min(this.Floor_Rev[j].MinY, CurPt.Point.Y * 304.8);
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Stx = CurPt.Point.X * 304.8;
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Sty = CurPt.Point.Y * 304.8;
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Stz = CurPt.Point.Z * 304.8;
                                // Rotation is the point's rotation about the vertical axis, kept
                                // in Revit's radians.
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].ZuAngle = CurPt.Rotation;
                                // IfBrace 0 marks a vertical column; slanted ones get their
                                // positive BraceIndex instead.
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].IfBrace = 0;
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].TopLevelId = column.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId();
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].BaseLevelId = column.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).AsElementId();
                                // The two level offsets stay in Revit's internal feet; unlike the
                                // coordinates, they are not scaled to mm.
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].TopOffset = column.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM).AsDouble();
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].BaseOffset = column.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM).AsDouble();
                                // Section sizes come from the type's parameters, so every instance
                                // of a type gets the same values. Names must match exactly and
                                // case-sensitively, and any name the type lacks leaves that field
                                // unchanged. Convert.ToInt32 rounds to the nearest integer with
                                // ties to even, so 1.9685 ft × 304.8 = 600.0 gives 600.
                                foreach (Parameter CurPamramater in CurFamilyInstance.Symbol.Parameters)
                                {
                                    if (CurPamramater.Definition.Name == "B")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].B = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "H")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].H = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "U")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].U = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "T")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].T = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "D")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].D = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "F")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].F = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }

                                    if (CurPamramater.Definition.Name == "B1")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].B1 = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "Tf")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Tf = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "Tw")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Tw = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                }

                            }
                            else
                            {
                                // Incremented before use, so the first slanted column gets 1 and
                                // no slanted column ever gets the vertical marker 0.
                                BraceIndex++;
                                // A slanted column is located by a curve, so both endpoints widen
                                // the level's bounds rather than one point.
                                LocationCurve CurCurve = CurFamilyInstance.Location as LocationCurve;
                                this.Floor_Rev[j].MaxX = System.Math.Max(this.Floor_Rev[j].MaxX, CurCurve.Curve.GetEndPoint(0).X * 304.8);
                                this.Floor_Rev[j].MinX = System.Math.Min(this.Floor_Rev[j].MinX, CurCurve.Curve.GetEndPoint(0).X * 304.8);
                                this.Floor_Rev[j].MaxY = System.Math.Max(this.Floor_Rev[j].MaxY, CurCurve.Curve.GetEndPoint(0).Y * 304.8);
                                this.Floor_Rev[j].MinY = System.Math.Min(this.Floor_Rev[j].MinY, CurCurve.Curve.GetEndPoint(0).Y * 304.8);

                                this.Floor_Rev[j].MaxX = System.Math.Max(this.Floor_Rev[j].MaxX, CurCurve.Curve.GetEndPoint(1).X * 304.8);
                                this.Floor_Rev[j].MinX = System.Math.Min(this.Floor_Rev[j].MinX, CurCurve.Curve.GetEndPoint(1).X * 304.8);
                                this.Floor_Rev[j].MaxY = System.Math.Max(this.Floor_Rev[j].MaxY, CurCurve.Curve.GetEndPoint(1).Y * 304.8);
                                this.Floor_Rev[j].MinY = System.Math.Min(this.Floor_Rev[j].MinY, CurCurve.Curve.GetEndPoint(1).Y * 304.8);


                                // The start coordinates take curve endpoint 1 and the end
                                // coordinates take endpoint 0. This branch records no level ids or
                                // offsets, unlike the vertical branch.
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Stx = CurCurve.Curve.GetEndPoint(1).X * 304.8;
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Sty = CurCurve.Curve.GetEndPoint(1).Y * 304.8;
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Stz = CurCurve.Curve.GetEndPoint(1).Z * 304.8;
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Endx = CurCurve.Curve.GetEndPoint(0).X * 304.8;
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Endy = CurCurve.Curve.GetEndPoint(0).Y * 304.8;
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Endz = CurCurve.Curve.GetEndPoint(0).Z * 304.8;
                                // The angle comes from the instance's cross-section rotation
                                // parameter in radians, not from a location rotation, because a
                                // curve location has none.
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].ZuAngle = CurFamilyInstance.get_Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE).AsDouble();
                                this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].IfBrace = BraceIndex;

                                // Same exact-name lookup of type parameters as the vertical
                                // branch, converted to whole millimetres.
                                foreach (Parameter CurPamramater in CurFamilyInstance.Symbol.Parameters)
                                {
                                    if (CurPamramater.Definition.Name == "B")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].B = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "H")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].H = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "U")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].U = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "T")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].T = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "D")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].D = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "F")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].F = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }

                                    if (CurPamramater.Definition.Name == "B1")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].B1 = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "Tf")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Tf = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                    if (CurPamramater.Definition.Name == "Tw")
                                    {
                                        this.Floor_Rev[j].Column_Rev[this.Floor_Rev[j].ColumnNum_Rev].Tw = Convert.ToInt32(CurPamramater.AsDouble() * 304.8);
                                    }
                                }
                            }
                            #endregion
                            // Ends the level scan once the column is stored. A column filtered out
                            // by ModelIds keeps scanning the remaining levels.
                            j = this.FloorNum_Rev + 2;
                        }
                        

                    }

                }
            }
            // Processes window messages once more after the loop so the interface catches up
            // before the caller continues.
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Replaces whatever plates Floor_Rev[FloorNum] held with every floor hosted on LevelId
        /// whose name lacks "挑板". It starts and rolls back its own transaction, so Doc must be
        /// modifiable and have no other transaction open.
        /// </summary>
        public void GetPlateInfo_Rev(Document Doc, ElementId LevelId, int FloorNum)
        {
            FilteredElementCollector A_Floor = new FilteredElementCollector(Doc);
            ElementClassFilter PlateClassFilter = new ElementClassFilter(typeof(Floor));
            ElementLevelFilter PlateLevelFilter = new ElementLevelFilter(LevelId);
            LogicalAndFilter floorLogicFilter = new LogicalAndFilter(PlateClassFilter, PlateLevelFilter);
            // ElementLevelFilter matches the floor's own hosting level. The returned list is
            // modifiable, which the removal loop below relies on.
            System.Collections.Generic.IList<Element> B_Floor = A_Floor.WherePasses(floorLogicFilter).ToElements();
            for(int i=0;i<B_Floor.Count;i++)
            {
                // After RemoveAt the next element shifts into index i, so i-- makes it be tested
                // too. Matches at indexes 2 and 3 are both removed this way.
                if (B_Floor[i].Name.Contains("挑板"))
                {
                    B_Floor.RemoveAt(i);
                    i--;
                }
            }
            this.Floor_Rev[FloorNum].PlateNum_Rev = B_Floor.Count;
            // Length is count + 1 because slot 0 stays empty. With no floors the array has length
            // 1, the loops do nothing, and the transaction rolls back empty.
            this.Floor_Rev[FloorNum].Plate_Rev = new CSimPlate2_Rev[this.Floor_Rev[FloorNum].PlateNum_Rev + 1];
            // deleted[k] receives the ids removed with plate k + 1, so the two arrays stay aligned
            // through the offset of one.
            ICollection<ElementId>[] deleted = new ICollection<ElementId>[B_Floor.Count];
            int l = 1;
            Transaction tr = new Transaction(Doc);

            tr.Start("tempDelete");
            
    
            foreach (Element pl in B_Floor)
            { 
                this.Floor_Rev[FloorNum].Plate_Rev[l] = new CSimPlate2_Rev();

                Floor CurFloor = pl as Floor;
                this.Floor_Rev[FloorNum].Plate_Rev[l].FamilySymId = CurFloor.FloorType.Id;
                this.Floor_Rev[FloorNum].Plate_Rev[l].PlateElement = CurFloor;
                // LevOffset is kept as a double in mm, while Thick is rounded to whole
                // millimetres.
                this.Floor_Rev[FloorNum].Plate_Rev[l].LevOffset = CurFloor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).AsDouble() * 304.8;
                this.Floor_Rev[FloorNum].Plate_Rev[l].Thick = Convert.ToInt32(CurFloor.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM).AsDouble() * 304.8);
                
                // Doc.Delete returns the ids of the floor and of every element Revit removes with
                // it, which is how the floor's dependent sketch model lines are found.
                deleted[l-1] = Doc.Delete(CurFloor.Id);
               
                l++;

            }
            // Rolling back restores every deleted floor and its dependents, so the document ends
            // unchanged. The recorded ids become valid again for Doc.GetElement below; that is why
            // the lines are read only after the rollback.
            tr.RollBack();

            // Index u pairs deleted[u] with Plate_Rev[u + 1]. For example, the third floor read is
            // deleted[2] and slot 3.
            for(int u = 0; u < B_Floor.Count; u++)
            {
                foreach (ElementId id in deleted[u])
                {
                    Element Element = Doc.GetElement(id);
                    // Of the dependents only ModelLine elements are collected; the floor itself
                    // and other dependents are skipped by the type test.
                    if (Element is ModelLine)
                    {
                        this.Floor_Rev[FloorNum].Plate_Rev[u + 1].mLines.Add(Element as ModelLine);
                    }
                }
  
                // The three plate calls run in this order, and only after mLines has been filled
                // from the restored lines.
                this.Floor_Rev[FloorNum].Plate_Rev[u+1].GetOutline();
                this.Floor_Rev[FloorNum].Plate_Rev[u+1].GetPlatePoint();
                this.Floor_Rev[FloorNum].Plate_Rev[u+1].GetCurveArray();
            }

        }
        /// <summary>
        /// 取标高上属于模型ModelId的板；partRec不为null时只取有角点落在其中的板
        /// </summary>
        public void GetPlateInfo_Rev(Document Doc, ElementId LevelId, int FloorNum, int ModelId, MyClass.CMyRectangle partRec)
        {
            // Every non-"挑板" floor on the level is read first, including the delete-and-rollback
            // pass, and only then is the array narrowed. Dropped plates are still fully processed.
            GetPlateInfo_Rev(Doc, LevelId, FloorNum);
            List<CSimPlate2_Rev> kept = new List<CSimPlate2_Rev>();
            for (int i = 1; i <= this.Floor_Rev[FloorNum].PlateNum_Rev; i++)
            {
                CSimPlate2_Rev plate = this.Floor_Rev[FloorNum].Plate_Rev[i];
                // FirstOrDefault makes a floor without the model id parameter be skipped. The
                // column reader and the ModelId overload throw in that case.
                Parameter para = plate.PlateElement.GetParameters("模型ID_TORBELOR").FirstOrDefault();
                if (para == null || para.AsInteger() != ModelId)
                {
                    continue;
                }
                // GetOutPt runs for every plate whose model id matches, before the rectangle test
                // reads PlatePoint, even when partRec is null.
                plate.GetOutPt();
                // A plate is kept when at least one of its points lies in partRec by MathCal.IfIn.
                // A plate wholly outside is dropped, and a null partRec keeps every matching
                // plate.
                if (partRec != null && !plate.PlatePoint.Exists(p => MyMath.MathCal.IfIn(partRec, p)))
                {
                    continue;
                }
                kept.Add(plate);
            }
            // The array is rebuilt 1-based in the original order. With no plate kept, the count is
            // 0 and the array has length 1.
            this.Floor_Rev[FloorNum].PlateNum_Rev = kept.Count;
            this.Floor_Rev[FloorNum].Plate_Rev = new CSimPlate2_Rev[kept.Count + 1];
            for (int i = 0; i < kept.Count; i++)
            {
                this.Floor_Rev[FloorNum].Plate_Rev[i + 1] = kept[i];
            }
        }
        /// <summary>
        /// Runs the same reading as the three-argument overload on every level from 1 to
        /// FloorNum_Rev. Each level's plate array is replaced, and each level uses its own
        /// temporary transaction.
        /// </summary>
        public void GetPlateInfo_Rev(Document Doc, List<int> ModelIds)
        {
            // Shows the progress text and pumps window messages before the per-level loop.
            MyWinPro.ProSet(100, true, "提取板信息......");
            System.Windows.Forms.Application.DoEvents();
            for (int Floori = 1; Floori <= FloorNum_Rev; Floori++)
            {
                FilteredElementCollector A_Floor = new FilteredElementCollector(Doc);
                ElementClassFilter PlateClassFilter = new ElementClassFilter(typeof(Floor));
                ElementLevelFilter PlateLevelFilter = new ElementLevelFilter(Floor_Rev[Floori].levelId_Rev);
                LogicalAndFilter floorLogicFilter = new LogicalAndFilter(PlateClassFilter, PlateLevelFilter);
                System.Collections.Generic.IList<Element> B_Floor = A_Floor.WherePasses(floorLogicFilter).ToElements();
                for (int i = 0; i < B_Floor.Count; i++)
                {
                    if (B_Floor[i].Name.Contains("挑板"))
                    {
                        B_Floor.RemoveAt(i);
                        i--;
                    }
                }
                this.Floor_Rev[Floori].PlateNum_Rev = B_Floor.Count;
                this.Floor_Rev[Floori].Plate_Rev = new CSimPlate2_Rev[this.Floor_Rev[Floori].PlateNum_Rev + 1];
                ICollection<ElementId>[] deleted = new ICollection<ElementId>[B_Floor.Count] ;
                int l = 1;
                // A fresh transaction is started and rolled back for each level, so no level's
                // deletions are ever kept and Doc ends unchanged.
                Transaction tr = new Transaction(Doc);

                tr.Start("tempDelete");

                foreach (Element pl in B_Floor)
                {
                    this.Floor_Rev[Floori].Plate_Rev[l] = new CSimPlate2_Rev();

                    Floor CurFloor = pl as Floor;
                    this.Floor_Rev[Floori].Plate_Rev[l].FamilySymId = CurFloor.FloorType.Id;
                    this.Floor_Rev[Floori].Plate_Rev[l].PlateElement = CurFloor;
                    this.Floor_Rev[Floori].Plate_Rev[l].LevOffset = CurFloor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).AsDouble() * 304.8;
                    this.Floor_Rev[Floori].Plate_Rev[l].Thick = Convert.ToInt32(CurFloor.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM).AsDouble() * 304.8);

                    // Ids deleted with plate l land in deleted[l-1], matching the PlateIndex + 1
                    // lookup after the rollback.
                    deleted[l-1] = Doc.Delete(CurFloor.Id);
                    
                    l++;

                }
                tr.RollBack();

                // Runs only after RollBack, when the recorded ids point to restored elements
                // again.
                for (int PlateIndex = 0; PlateIndex < B_Floor.Count; PlateIndex++)
                {

                    foreach (ElementId id in deleted[PlateIndex])
                    {
                        Element Element = Doc.GetElement(id);
                        if (Element is ModelLine)
                        {
                            this.Floor_Rev[Floori].Plate_Rev[PlateIndex+1].mLines.Add(Element as ModelLine);
                        }
                    }

                    this.Floor_Rev[Floori].Plate_Rev[PlateIndex+1].GetOutline();
                    this.Floor_Rev[Floori].Plate_Rev[PlateIndex + 1].GetPlatePoint();
                    this.Floor_Rev[Floori].Plate_Rev[PlateIndex+1].GetCurveArray();
                }
            }
        }
        /// <summary>
        /// Reads the floors tagged with ModelId on every level and takes each outline from the
        /// floor's upward face instead of from its sketch lines. Floors whose geometry is unusable
        /// are deleted from Doc in a committed transaction, so unlike the other overloads this one
        /// changes the document.
        /// </summary>
        public void GetPlateInfo_Rev(Document Doc, int ModelId)
        {
            MyWinPro.ProSet(100, true, "提取板信息......");
            System.Windows.Forms.Application.DoEvents();
            for (int Floori = 1; Floori <= FloorNum_Rev; Floori++)
            {
                FilteredElementCollector A_Floor = new FilteredElementCollector(Doc);
                ElementClassFilter PlateClassFilter = new ElementClassFilter(typeof(Floor));
                ElementLevelFilter PlateLevelFilter = new ElementLevelFilter(Floor_Rev[Floori].levelId_Rev);
                LogicalAndFilter floorLogicFilter = new LogicalAndFilter(PlateClassFilter, PlateLevelFilter);
                System.Collections.Generic.IList<Element> B_Floor = A_Floor.WherePasses(floorLogicFilter).ToElements();
                // Kept floors go into a new list rather than being removed in place, which
                // combines the name test and the model id test in one pass.
                List<Element> B_Floor2 = new List<Element>();
                foreach (Element element in B_Floor)
                {
                    if (!element.Name.Contains("挑板"))
                    {
                        // A floor is kept only when its "模型ID_TORBELOR" parameter equals ModelId.
                        // First() throws if a floor does not have that parameter.
                        if(element.GetParameters("模型ID_TORBELOR").First().AsInteger() == ModelId)
                        {
                            B_Floor2.Add(element);
                        }
                    }
                }
                // The count starts at the number of filtered floors and is lowered below for each
                // floor that gets deleted.
                this.Floor_Rev[Floori].PlateNum_Rev = B_Floor2.Count;
                this.Floor_Rev[Floori].Plate_Rev = new CSimPlate2_Rev[this.Floor_Rev[Floori].PlateNum_Rev + 1];
                // Fine detail asks Revit for the geometry at its most detailed level before the
                // faces are searched.
                Options op = new Options();
                op.ComputeReferences = true;
                op.DetailLevel = ViewDetailLevel.Fine;
                int l = 1;
                // This flag carries over between floors. It is set back to true after a deleted
                // floor, and again whenever a top face is found.
                bool IsValidPlate = true;
                foreach (Element pl in B_Floor2)
                {
                    this.Floor_Rev[Floori].Plate_Rev[l] = new CSimPlate2_Rev();

                    Floor CurFloor = pl as Floor;
                    this.Floor_Rev[Floori].Plate_Rev[l].FamilySymId = CurFloor.FloorType.Id;
                    this.Floor_Rev[Floori].Plate_Rev[l].PlateElement = CurFloor;
                    this.Floor_Rev[Floori].Plate_Rev[l].LevOffset = CurFloor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).AsDouble() * 304.8;
                    this.Floor_Rev[Floori].Plate_Rev[l].Thick = Convert.ToInt32(CurFloor.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM).AsDouble() * 304.8);

                    bool FinishCalOutLine = false;
                    GeometryElement FloorGeom = CurFloor.get_Geometry(op);
                    foreach (GeometryObject obj in FloorGeom)
                    {
                        Autodesk.Revit.DB.Point pt = obj as Autodesk.Revit.DB.Point;
                        Solid solid = obj as Solid;
                        // A geometry object that is not a solid, or is a solid with no faces,
                        // marks the floor invalid unless a top face is found for it later.
                        if (solid != null && solid.Faces.Size > 0)
                        {
                            PlanarFace pf = null;
                            foreach (Face face in solid.Faces)
                            {
                                pf = face as PlanarFace;

                                if (null != pf)
                                {
                                    // Only a face whose normal has Z above 0.9 and X and Y below
                                    // 0.001 is accepted as the top. A flat top (0,0,1) passes. The
                                    // bottom (0,0,-1) fails, and so does a sloped top such as
                                    // (0.3,0,0.95).
                                    if (pf.FaceNormal.X < 0.001 && pf.FaceNormal.Y < 0.001 && pf.FaceNormal.Z > 0.9)
                                    {
                                        FinishCalOutLine = true;
                                        EdgeArrayArray edger = pf.EdgeLoops;
                                        // A top face has one edge loop for its outer boundary plus
                                        // one for each opening.
                                        foreach (EdgeArray Edges in edger)
                                        {
                                            List<CMyLine> CurObjedtPloyLine = new List<CMyLine>();

                                            foreach (Edge edge in Edges)
                                            {
                                                // Evaluate at 0 and 1 gives each edge's endpoints,
                                                // so a curved edge becomes its chord. Z is dropped,
                                                // leaving a plan polygon in mm.
                                                XYZ xyz1 = edge.Evaluate(0);
                                                XYZ xyz2 = edge.Evaluate(1);
                                                CMyLine ml = new CMyLine();
                                                ml.Stx = xyz1.X * 304.8;
                                                ml.Sty = xyz1.Y * 304.8;
                                                ml.Endx = xyz2.X * 304.8;
                                                ml.Endy = xyz2.Y * 304.8;
                                                CurObjedtPloyLine.Add(ml);
                                            }

                                            // The loop with the largest area becomes the outline
                                            // because the outer boundary encloses any openings.
                                            // For a 10 m × 8 m slab with a 2 m × 2 m hole, the
                                            // loops give 80,000,000 and 4,000,000 mm², and the
                                            // first is kept.
                                            double obgArea = MyMath.MathCal.GetPolygonArea(CurObjedtPloyLine);

                                            if (obgArea > this.Floor_Rev[Floori].Plate_Rev[l].PlateS)
                                            {
                                                this.Floor_Rev[Floori].Plate_Rev[l].PlateS = obgArea;
                                                this.Floor_Rev[Floori].Plate_Rev[l].OutLineList = CurObjedtPloyLine;
                                            }


                                        }
                                    }
                                }

                                // The face search stops at the first accepted top face; later
                                // faces of this solid are not examined.
                                if (FinishCalOutLine)
                                {
                                    break;
                                }
                            }

                        }
                        else
                        {
                            IsValidPlate = false;
                        }

                    }
                    // Finding a top face overrides an earlier invalid mark left by another
                    // geometry object of the same floor.
                    if (FinishCalOutLine)
                    {
                        IsValidPlate = true;
                    }
                    if (IsValidPlate)
                    {

                        // Point extraction runs only for usable floors. Slot l is then advanced so
                        // the next floor gets a fresh slot.
                        this.Floor_Rev[Floori].Plate_Rev[l].GetOutPt();
                        l++;
                    }
                    else
                    {
                        // The unusable floor is removed for good. The transaction commits with a
                        // failures preprocessor attached and failures cleared after any rollback,
                        // so no other transaction may be open on Doc.
                        using (Transaction tempTransaction = new Transaction(Doc, "删除异常楼板"))
                        {
                            FailureHandlingOptions failOptions = tempTransaction.GetFailureHandlingOptions();
                            MyFailuresPreProcessor FailuresProcessor = new MyFailuresPreProcessor();

                            failOptions.SetFailuresPreprocessor(FailuresProcessor);
                            failOptions.SetClearAfterRollback(true);
                            tempTransaction.SetFailureHandlingOptions(failOptions);

                            tempTransaction.Start();

                            Doc.Delete(this.Floor_Rev[Floori].Plate_Rev[l].PlateElement.Id);
                            tempTransaction.Commit();
                        }
                        // l is not advanced, so the next floor overwrites this slot, while the
                        // array keeps its length. Only slots 1 to PlateNum_Rev are meaningful. For
                        // example, with four floors and the second unusable, the count becomes 3,
                        // floors 1, 3 and 4 sit in slots 1 to 3, and slot 4 stays null.
                        IsValidPlate = true;
                        this.Floor_Rev[Floori].PlateNum_Rev--;
                    }
                }
            }
        }
    }
}
