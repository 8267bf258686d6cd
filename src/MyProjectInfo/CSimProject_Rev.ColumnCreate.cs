/*
 * Places Revit structural elements for the project's columns and looks up family type ids for
 * columns, beams and walls. Column data sits in Floor[n].Column[m] with coordinates in
 * millimetres. Each creator converts them to Revit's internal feet, activates the family symbol,
 * places the instance, writes the model ID and concrete-grade parameters, and ties base and top to
 * the level of the floor below and this floor's level. Ordinary columns are placed by point and
 * rotated, while braces become line-based slanted columns or, when nearly flat, beam-type
 * instances. The single-column overloads need a transaction opened by the caller; the all-floors
 * overload opens one per floor and reports progress.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using MyClass;
using MyMath;
using MyWindows;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

using View = Autodesk.Revit.DB.View;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {

        //创建一个柱
        public void CreateColumn_Rev(Document Doc,int FloorNum, int ColumnNum)
        {

            // FamilySymId must resolve to a FamilySymbol in Doc. The as cast gives null otherwise,
            // and the IsActive check below then fails.
            FamilySymbol newfmsym = (Doc.GetElement(Floor[FloorNum].Column[ColumnNum].FamilySymId) as FamilySymbol);
            

            // Dividing by 304.8 turns millimetres into Revit's internal feet. For example, Stx
            // 6096 mm gives 20 ft.
            double stx = Floor[FloorNum].Column[ColumnNum].Stx / 304.8;
            double sty = Floor[FloorNum].Column[ColumnNum].Sty / 304.8;
            double stz = Floor[FloorNum].Column[ColumnNum].Stz / 304.8;
            // The start height goes through MathCal.GetModule together with this floor's level,
            // also in feet, and 0.01. The end height below gets the same treatment.
            stz = MathCal.GetModule(stz, Floor[FloorNum].FloorLev / 304.8, 0.01);
            // Both ends are then raised by 5 mm (5 / 304.8 ≈ 0.0164 ft), so the height difference
            // between them does not change.
            stz = stz + 5 / 304.8;



            double endx = Floor[ FloorNum].Column[ColumnNum].Endx / 304.8;
            double endy = Floor[FloorNum].Column[ColumnNum].Endy / 304.8;
            double endz = Floor[FloorNum].Column[ColumnNum].Endz / 304.8;
            endz = MathCal.GetModule(endz, Floor[FloorNum].FloorLev / 304.8, 0.01);
            endz = endz + 5 / 304.8;

            // The placement level is this floor's level. The level parameters written later use
            // Floor[FloorNum - 1] as well, so that entry must exist.
            Level levelField = Doc.GetElement(Floor[FloorNum].levelId_Rev) as Level;

            // Revit does not place instances of an inactive symbol, so the symbol is activated
            // first. This step, like every change in this method, needs an open transaction on
            // Doc.
            if (!newfmsym.IsActive)
            {
                newfmsym.Activate();
            }
            XYZ ptStart = new XYZ(stx, sty, stz);
            XYZ ptEnd = new XYZ(endx, endy, endz);
            XYZ ptOffset = new XYZ(0, 0, stz - endz);
            // IfBrace 0 marks an ordinary column, which is placed by point. Any other value is
            // handled as a brace and placed along a line.
            if (Floor[FloorNum].Column[ColumnNum].IfBrace == 0)
            {
               // Point placement uses only ptStart. The column's vertical extent comes from the
               // base and top level parameters set further down, not from ptEnd.
               Floor[FloorNum].Column[ColumnNum].ColumnElement = Doc.Create.NewFamilyInstance(ptStart, newfmsym, levelField, Autodesk.Revit.DB.Structure.StructuralType.Column);
              // GetParameters(name).First() throws InvalidOperationException when the family has
              // no parameter of that name. Every column family used here must therefore carry
              // 模型ID_TORBELOR and 砼等级_TORBELOR.
              Floor[FloorNum].Column[ColumnNum].ColumnElement.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                // get_Parameter returns null when the built-in parameter is absent, and Set is
                // called on the result directly. These two offsets must therefore exist on the
                // family.
                Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.STRUCTURAL_COLUMN_BOTTOM_OFFSET).Set(0);
               Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.STRUCTURAL_COLUMN_TOP_OFFSET).Set(0);

                // The grade is written as text through Rcc.ToString(), so the target parameter
                // must accept a string value.
                Floor[FloorNum].Column[ColumnNum].ColumnElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].Column[ColumnNum].Rcc.ToString());
               // ColumnElement is reassigned from Doc.GetElement, so the reads that follow work on
               // the element looked up by its id after creation.
               Floor[FloorNum].Column[ColumnNum].ColumnElement = Doc.GetElement(Floor[FloorNum].Column[ColumnNum].ColumnElement.Id);
               
               //创建实例后才会生成真实的族类型，
                LocationPoint lp = (Floor[FloorNum].Column[ColumnNum].ColumnElement.Location as LocationPoint);
                // The rotation axis is a one-foot vertical segment through ptEnd's X and Y. For a
                // vertical column, whose ends share X and Y, the column spins about its own
                // location. ZuAngle goes straight to Rotate, which takes radians.
                Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(ptEnd, new XYZ(ptEnd.X, ptEnd.Y, ptEnd.Z + 1));
                lp.Rotate(axis, Floor[FloorNum].Column[ColumnNum].ZuAngle);

                if (Floor[FloorNum].Column[ColumnNum].ColumnElement!=null)
                {
                    // The base is bound to the level of the floor below and the top to this
                    // floor's level. Each of the four parameters is written only when the family
                    // exposes it.
                    Parameter pbase = Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
                    Parameter ptop = Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                    Parameter pbo = Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                    Parameter pto = Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                    if (pbase!=null)
                    {
                        pbase.Set(Floor[FloorNum - 1].levelId_Rev);
                    }
                    if (ptop != null)
                    {
                        ptop.Set(Floor[FloorNum].levelId_Rev);
                    }
                    if (pbo!= null)
                    {
                        // The base offset is stz measured from this floor's level, passed through
                        // GetModule with 0 and 0.01 before it is set.
                        pbo.Set(MathCal .GetModule(stz -Convert.ToDouble (Floor[FloorNum ].FloorLev / 304.8),0,0.01 ));
                    }
                    if (pto != null)
                    {
                        // The top offset is endz measured from the level of Floor[FloorNum - 1],
                        // with the same GetModule step.
                        pto.Set(MathCal.GetModule(endz  - Convert.ToDouble(Floor[FloorNum-1].FloorLev / 304.8), 0, 0.01));
                    }

                }
            }
            else
            {
                // The brace type is chosen from the raw millimetre heights. A rise of 200 mm or
                // more gives a slanted column. For example, Stz 3000 and Endz 3150 differ by only
                // 150, so that brace falls to the beam branch.
                if (Math .Abs(Floor[FloorNum].Column[ColumnNum].Stz - Floor[FloorNum].Column[ColumnNum].Endz) >= 200)
                {
                    // The line runs from the end point to the start point. This line alone gives
                    // the slanted column its location and length.
                    Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(ptEnd, ptStart);
                    Floor[FloorNum].Column[ColumnNum].ColumnElement = Doc.Create.NewFamilyInstance(axis, newfmsym, levelField, StructuralType.Column);
                     Floor[FloorNum].Column[ColumnNum].ColumnElement.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                    Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.STRUCTURAL_COLUMN_BOTTOM_OFFSET).Set(0);
                    Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.STRUCTURAL_COLUMN_TOP_OFFSET).Set(0);
                   
                    Floor[FloorNum].Column[ColumnNum].ColumnElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].Column[ColumnNum].Rcc.ToString());
                    
                    // The incline in degrees is asin of the height change over the CalDist value
                    // for the two points. For example, a rise of 1 ft over 2 ft gives 30°, which
                    // selects cut style 1 for both ends; anything under 20° selects 2.
                    double angle = Math.Asin(Math.Abs(ptEnd.Z - ptStart.Z) / MathCal.CalDist(ptEnd, ptStart, true));
                    angle = angle * 180 / Math.PI;
                    if (angle>= 20)
                    {
                        Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.SLANTED_COLUMN_BASE_CUT_STYLE) .Set(1);
                        Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TOP_CUT_STYLE).Set(1);
                    }
                    else
                    {
                        Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.SLANTED_COLUMN_BASE_CUT_STYLE).Set(2);
                        Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TOP_CUT_STYLE).Set(2);
                    }                   
                    // The element is looked up again by id before 横截面旋转 is written. That parameter
                    // gets -ZuAngle, the negation of the angle used to rotate point-placed
                    // columns.
                    Floor[FloorNum].Column[ColumnNum].ColumnElement = Doc.GetElement(Floor[FloorNum].Column[ColumnNum].ColumnElement.Id);
                    Floor[FloorNum].Column[ColumnNum].ColumnElement.GetParameters("横截面旋转").First().Set(-Floor[FloorNum].Column[ColumnNum].ZuAngle);
                    //创建实例后才会生成真实的族类型，
                    if (Floor[FloorNum].Column[ColumnNum].ColumnElement != null)
                    {
                        // The level binding and GetModule offsets here match the ordinary column
                        // branch.
                        Parameter pbase = Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
                        Parameter ptop = Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                        Parameter pbo = Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                        Parameter pto = Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                        if (pbase != null)
                        {
                            pbase.Set(Floor[FloorNum - 1].levelId_Rev);
                        }
                        if (ptop != null)
                        {
                            ptop.Set(Floor[FloorNum].levelId_Rev);
                        }
                        if (pbo != null)
                        {
                            pbo.Set(MathCal.GetModule(stz - Convert.ToDouble(Floor[FloorNum].FloorLev / 304.8), 0, 0.01));
                        }
                        if (pto != null)
                        {
                            pto.Set(MathCal.GetModule(endz - Convert.ToDouble(Floor[FloorNum - 1].FloorLev / 304.8), 0, 0.01));
                        }
                    }
                }
                else
                {
                    Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(ptEnd, ptStart);
                    // Braces rising less than 200 mm are created with StructuralType.Beam, so they
                    // become framing rather than columns. They get only the model ID, bottom
                    // offset and grade, with no rotation, cut style or level binding.
                    Floor[FloorNum].Column[ColumnNum].ColumnElement = Doc.Create.NewFamilyInstance(axis, newfmsym, levelField,StructuralType.Beam);
                     Floor[FloorNum].Column[ColumnNum].ColumnElement.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                    Floor[FloorNum].Column[ColumnNum].ColumnElement.get_Parameter(BuiltInParameter.STRUCTURAL_COLUMN_BOTTOM_OFFSET).Set(0);
                    Floor[FloorNum].Column[ColumnNum].ColumnElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].Column[ColumnNum].Rcc.ToString());
                    
                }

            }





           

        }
        //创建一个柱
        public void CreateColumn_Rev(Document Doc, CSimColumn_Rev Column, int FloorNum)
        {

            // Follows the same steps as the index-based overload, but reads and writes the given
            // CSimColumn_Rev. Levels still come from Floor[FloorNum] and Floor[FloorNum - 1].
            FamilySymbol newfmsym = (Doc.GetElement(Column.FamilySymId) as FamilySymbol);


            double stx = Column.Stx / 304.8;
            double sty = Column.Sty / 304.8;
            // The same millimetre-to-feet conversion, GetModule step and 5 mm lift are applied as
            // in the index-based overload, so both place a given column at the same heights.
            double stz = Column.Stz / 304.8;
            stz = MathCal.GetModule(stz, Floor[FloorNum].FloorLev / 304.8, 0.01);
            stz = stz + 5 / 304.8;



            double endx = Column.Endx / 304.8;
            double endy = Column.Endy / 304.8;
            double endz = Column.Endz / 304.8;
            endz = MathCal.GetModule(endz, Floor[FloorNum].FloorLev / 304.8, 0.01);
            endz = endz + 5 / 304.8;

            Level levelField = Doc.GetElement(Floor[FloorNum].levelId_Rev) as Level;

            if (!newfmsym.IsActive)
            {
                newfmsym.Activate();
            }
            XYZ ptStart = new XYZ(stx, sty, stz);
            XYZ ptEnd = new XYZ(endx, endy, endz);
            XYZ ptOffset = new XYZ(0, 0, stz - endz);
            // IfBrace 0 again selects point placement; every other value takes the brace path.
            if (Column.IfBrace == 0)
            {
                Column.ColumnElement = Doc.Create.NewFamilyInstance(ptStart, newfmsym, levelField, Autodesk.Revit.DB.Structure.StructuralType.Column);
                Column.ColumnElement.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                Column.ColumnElement.get_Parameter(BuiltInParameter.STRUCTURAL_COLUMN_BOTTOM_OFFSET).Set(0);
                Column.ColumnElement.get_Parameter(BuiltInParameter.STRUCTURAL_COLUMN_TOP_OFFSET).Set(0);

                Column.ColumnElement.GetParameters("砼等级_TORBELOR").First().Set(Column.Rcc.ToString());
                Column.ColumnElement = Doc.GetElement(Column.ColumnElement.Id);

                //创建实例后才会生成真实的族类型，
                LocationPoint lp = (Column.ColumnElement.Location as LocationPoint);
                Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(ptEnd, new XYZ(ptEnd.X, ptEnd.Y, ptEnd.Z + 1));
                // The column is rotated by ZuAngle about the vertical line through ptEnd, as in
                // the index-based overload.
                lp.Rotate(axis, Column.ZuAngle);

                if (Column.ColumnElement != null)
                {
                    Parameter pbase = Column.ColumnElement.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
                    Parameter ptop = Column.ColumnElement.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                    Parameter pbo = Column.ColumnElement.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                    Parameter pto = Column.ColumnElement.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                    if (pbase != null)
                    {
                        pbase.Set(Floor[FloorNum - 1].levelId_Rev);
                    }
                    if (ptop != null)
                    {
                        ptop.Set(Floor[FloorNum].levelId_Rev);
                    }
                    if (pbo != null)
                    {
                        pbo.Set(MathCal.GetModule(stz - Convert.ToDouble(Floor[FloorNum].FloorLev / 304.8), 0, 0.01));
                    }
                    if (pto != null)
                    {
                        pto.Set(MathCal.GetModule(endz - Convert.ToDouble(Floor[FloorNum - 1].FloorLev / 304.8), 0, 0.01));
                    }

                }
            }
            else
            {
                // The same 200 mm test on the unconverted millimetre heights splits slanted
                // columns from beam-type braces.
                if (Math.Abs(Column.Stz - Column.Endz) >= 200)
                {
                    Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(ptEnd, ptStart);
                    Column.ColumnElement = Doc.Create.NewFamilyInstance(axis, newfmsym, levelField, StructuralType.Column);
                    Column.ColumnElement.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                    Column.ColumnElement.get_Parameter(BuiltInParameter.STRUCTURAL_COLUMN_BOTTOM_OFFSET).Set(0);
                    Column.ColumnElement.get_Parameter(BuiltInParameter.STRUCTURAL_COLUMN_TOP_OFFSET).Set(0);

                    Column.ColumnElement.GetParameters("砼等级_TORBELOR").First().Set(Column.Rcc.ToString());

                    double angle = Math.Asin(Math.Abs(ptEnd.Z - ptStart.Z) / MathCal.CalDist(ptEnd, ptStart, true));
                    angle = angle * 180 / Math.PI;
                    // Cut style 1 is used at both ends from 20° of incline upward and style 2
                    // below that, matching the index-based overload.
                    if (angle >= 20)
                    {
                        Column.ColumnElement.get_Parameter(BuiltInParameter.SLANTED_COLUMN_BASE_CUT_STYLE).Set(1);
                        Column.ColumnElement.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TOP_CUT_STYLE).Set(1);
                    }
                    else
                    {
                        Column.ColumnElement.get_Parameter(BuiltInParameter.SLANTED_COLUMN_BASE_CUT_STYLE).Set(2);
                        Column.ColumnElement.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TOP_CUT_STYLE).Set(2);
                    }
                   
                    // This overload reloads the element and sets the section rotation,
                    // like the index-based version.
                    Column.ColumnElement = Doc.GetElement(Column.ColumnElement.Id);
                    Column.ColumnElement.GetParameters("横截面旋转").First().Set(-Column.ZuAngle);
                    //创建实例后才会生成真实的族类型，
                    if (Column.ColumnElement != null)
                    {
                        Parameter pbase = Column.ColumnElement.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
                        Parameter ptop = Column.ColumnElement.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                        Parameter pbo = Column.ColumnElement.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                        Parameter pto = Column.ColumnElement.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                        if (pbase != null)
                        {
                            pbase.Set(Floor[FloorNum - 1].levelId_Rev);
                        }
                        if (ptop != null)
                        {
                            ptop.Set(Floor[FloorNum].levelId_Rev);
                        }
                        if (pbo != null)
                        {
                            pbo.Set(MathCal.GetModule(stz - Convert.ToDouble(Floor[FloorNum].FloorLev / 304.8), 0, 0.01));
                        }
                        if (pto != null)
                        {
                            pto.Set(MathCal.GetModule(endz - Convert.ToDouble(Floor[FloorNum - 1].FloorLev / 304.8), 0, 0.01));
                        }
                    }
                }
                else
                {
                    Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(ptEnd, ptStart);
                    // Nearly flat braces become beam-type instances here too, with no level
                    // binding or rotation.
                    Column.ColumnElement = Doc.Create.NewFamilyInstance(axis, newfmsym, levelField, StructuralType.Beam);
                    Column.ColumnElement.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                    Column.ColumnElement.get_Parameter(BuiltInParameter.STRUCTURAL_COLUMN_BOTTOM_OFFSET).Set(0);
                    Column.ColumnElement.GetParameters("砼等级_TORBELOR").First().Set(Column.Rcc.ToString());
                }

            }
        }
        //创建一个cad模型柱
        public void CreateColumnSimp(Document Doc, int FloorNum, int ColumnNum, FamilySymbol Fs)
        {

           


            // Only ordinary columns get a plan symbol; braces produce nothing.
            if (Floor[FloorNum].Column[ColumnNum].IfBrace == 0)
            {
                double x = Floor[FloorNum].Column[ColumnNum].Stx / 304.8;
                double y = Floor[FloorNum].Column[ColumnNum].Sty / 304.8;
                // NewFamilyInstance with a view argument creates a view-specific instance in
                // Floor[FloorNum].view_Rev. It is placed at the elevation of that view's
                // associated level, so the view must have a GenLevel.
                FamilyInstance fm = Doc.Create.NewFamilyInstance(new XYZ(x, y,Floor[FloorNum] .view_Rev.GenLevel .Elevation), Fs, Floor[FloorNum].view_Rev);
               // The column's B and H values, in millimetres, are converted to feet and written to
               // the family's B and H parameters. First() throws if either parameter is missing.
               fm.GetParameters("B").First().Set(Floor[FloorNum].Column[ColumnNum].B/ 304.8);
                fm.GetParameters("H").First().Set(Floor[FloorNum].Column[ColumnNum].H / 304.8);
                


            }          
        }
        //创建一个cad模型柱
        public void CreateColumnSimp(Document Doc, CSimColumn_Rev Column, FamilySymbol Fs,int FloorNum)
        {


            
            if (Column.IfBrace == 0)
            {
                double x = Column.Stx / 304.8;
                double y = Column.Sty / 304.8;
                // Unlike the index-based version, the view comes from
                // Floor_Rev[FloorNum].views_Rev[0], the first entry of that floor's view list, so
                // the list must not be empty.
                FamilyInstance fm = Doc.Create.NewFamilyInstance(new XYZ(x, y, Floor_Rev[FloorNum].views_Rev[0].GenLevel.Elevation), Fs, Floor_Rev[FloorNum].views_Rev[0]);
                fm.GetParameters("B").First().Set(Column.B / 304.8);
                fm.GetParameters("H").First().Set(Column.H / 304.8);



            }
        }
        //创建所有柱
        public void CreateColumn_Rev(Document Doc)
        {
            // One variable holds each newly created instance in turn. After the loops it refers to
            // the last element placed.
            FamilyInstance beam = null;
            // Floors and columns are counted from 1. Floor 1's base level comes from Floor[0], so
            // the arrays need an entry at index 0.
            for (int floorId = 1; floorId <= FloorNum; floorId++)
            {
                // Each floor gets its own transaction. Floors already committed stay in the model
                // if a later floor throws and its transaction is disposed uncommitted.
                using (Transaction trans = new Transaction(Doc, "创建柱"))
                {
                    FailureHandlingOptions failOpt = trans.GetFailureHandlingOptions();
                    MyFailuresPreProcessor myFailuersPreprocessor = new MyFailuresPreProcessor();
                    failOpt.SetFailuresPreprocessor(myFailuersPreprocessor);
                    // SetClearAfterRollback(true) discards the failure messages once a transaction
                    // is rolled back.
                    failOpt.SetClearAfterRollback(true);
                    trans.SetFailureHandlingOptions(failOpt);
                    trans.Start();
                    // Progress is an integer percentage of floors done. For example, floor 3 of 8
                    // gives 300 / 8 = 37.
                    MyWinPro.ProSet((100 * floorId) / FloorNum, true, "创建第" + floorId + "层柱......");
                    for (int ColumnId = 1; ColumnId <= Floor[floorId].ColumnNum; ColumnId++)
                    {

                        FamilySymbol newfmsym = (Doc.GetElement(Floor[floorId].Column[ColumnId].FamilySymId) as  FamilySymbol);


                        // Millimetres are divided by 1000 and converted from metres to internal
                        // feet, which equals dividing by 304.8: 3000 mm becomes 3 m, about 9.843
                        // ft. Unlike the single-column overloads, no GetModule step or 5 mm lift
                        // is applied.
                        double stx = UnitUtils.ConvertToInternalUnits(Floor[floorId].Column[ColumnId].Stx/1000, DisplayUnitType.DUT_METERS  );
                        double sty = UnitUtils.ConvertToInternalUnits(Floor[floorId].Column[ColumnId].Sty / 1000, DisplayUnitType.DUT_METERS);
                        double stz = UnitUtils.ConvertToInternalUnits(Floor[floorId].Column[ColumnId].Stz / 1000, DisplayUnitType.DUT_METERS);

                        double endx = UnitUtils.ConvertToInternalUnits(Floor[floorId].Column[ColumnId].Endx / 1000, DisplayUnitType.DUT_METERS);
                        double endy = UnitUtils.ConvertToInternalUnits(Floor[floorId].Column[ColumnId].Endy / 1000, DisplayUnitType.DUT_METERS);
                        double endz = UnitUtils.ConvertToInternalUnits(Floor[floorId].Column[ColumnId].Endz / 1000, DisplayUnitType.DUT_METERS);

                        Level levelField = Doc.GetElement(Floor[floorId].levelId_Rev) as Level;

                        if (!newfmsym.IsActive )
                        {
                            newfmsym.Activate();
                        }
                        XYZ ptStart = new XYZ(stx, sty, stz);
                        XYZ ptEnd = new XYZ(endx, endy, endz);
                        XYZ ptOffset = new XYZ(0, 0, stz - endz);
                        if (Floor[floorId].Column[ColumnId].IfBrace == 0)
                        {
                            // Ordinary columns are placed at ptStart and rotated about a vertical
                            // axis through ptEnd, as in the single-column overloads. The model ID
                            // is the only custom parameter set here.
                            beam  = Doc.Create.NewFamilyInstance(ptStart, newfmsym, levelField,  StructuralType.Column);
                            beam.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                            Floor[floorId].Column[ColumnId].ColumnElement = Doc.GetElement(beam.Id);
                            LocationPoint lp = (beam.Location as LocationPoint);
                            Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(ptEnd, new XYZ(ptEnd.X, ptEnd.Y, ptEnd.Z + 1));
                            lp.Rotate(axis, Floor[floorId].Column[ColumnId].ZuAngle);
                            //创建实例后才会生成真实的族类型，
                          
                            if (beam!=null)
                            {
                                Parameter pbase = beam.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
                                Parameter ptop = beam.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                                Parameter pbo = beam.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                                Parameter pto = beam.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
                                if (pbase != null)
                                {
                                    pbase.Set(Floor[floorId - 1].levelId_Rev);
                                }
                                if (ptop != null)
                                {
                                    ptop.Set(Floor[floorId].levelId_Rev);
                                }
                                if (pbo != null)
                                {
                                    // The offsets are set without the GetModule step. The base
                                    // offset is stz minus this floor's level, and the top offset
                                    // is endz minus the lower floor's level, both in feet.
                                    pbo.Set(stz - Convert.ToDouble(Floor[floorId ].FloorLev / 304.8));
                                }
                                if (pto != null)
                                {
                                    pto.Set(endz - Convert.ToDouble(Floor[floorId - 1].FloorLev / 304.8));
                                }

                            }
                        }
                        else
                        {                           
                                // Every brace is placed as a slanted column along the end-to-start
                                // line, with no 200 mm test. It gets cut style 1 at both ends and
                                // 横截面旋转 set to -ZuAngle, and no level parameters are bound.
                                Autodesk.Revit.DB.Line axis = Autodesk.Revit.DB.Line.CreateBound(ptEnd, ptStart);
                                beam = Doc.Create.NewFamilyInstance(axis, newfmsym, levelField, StructuralType.Column);
                                beam.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                            Floor[floorId].Column[ColumnId].ColumnElement = Doc.GetElement(beam.Id);
                            LocationPoint lp = (beam.Location as LocationPoint);
                            beam.get_Parameter(BuiltInParameter.SLANTED_COLUMN_BASE_CUT_STYLE).Set(1);
                            beam.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TOP_CUT_STYLE).Set(1);
                            beam.GetParameters("横截面旋转").First().Set(-Floor[floorId].Column[ColumnId].ZuAngle);
                        }

                    }
                    trans.Commit();
                    // DoEvents runs after each commit to process pending Windows messages, so the
                    // progress window can repaint between floors.
                    Application.DoEvents();
                }
            }


        }
        //获取族类型ID----通过截面尺寸确定的族类型ID
        public ElementId GetZuCategoryId(CSimColumn_Rev TheColumn)
        {
            // Returns the EleCategoryId of the first ZuCategory entry whose family name and every
            // compared dimension equal the column's. It returns null when nothing matches or the
            // list is empty.
            ElementId ele=null;
            for (int i = 0; i < ZuCategory.Count; i++)
            {
                if (ZuCategory[i].FamilyName == TheColumn.FamilyName && ZuCategory[i].B == TheColumn.B && ZuCategory[i].H == TheColumn.H && ZuCategory[i].U == TheColumn.U && ZuCategory[i].T == TheColumn.T && ZuCategory[i].D == TheColumn.D && ZuCategory[i].F == TheColumn.F && ZuCategory[i].B1 == TheColumn.B1)
                {
                    ele = ZuCategory[i].EleCategoryId;
                    // Pushing i past Count ends the loop at the first match, so later entries with
                    // the same values are never returned.
                    i = ZuCategory.Count + 2;
                }

            }
            return ele;
        }
        //获取梁族类型ID----通过截面尺寸确定的族类型ID
        public ElementId GetBeamCategoryId(CSimBeam_Rev TheBeam)
        {
            // This is the same first-match search over BeamCategory, with H1 and H2 compared
            // instead of B1. It returns null when no entry fits.
            ElementId ele = null;
            for (int i = 0; i < BeamCategory.Count; i++)
            {
                if (BeamCategory[i].FamilyName == TheBeam.FamilyName && BeamCategory[i].B == TheBeam.B && BeamCategory[i].H == TheBeam.H && BeamCategory[i].U == TheBeam.U && BeamCategory[i].T == TheBeam.T && BeamCategory[i].D == TheBeam.D && BeamCategory[i].F == TheBeam.F && BeamCategory[i].H1 == TheBeam.H1 && BeamCategory[i].H2 == TheBeam.H2)
                {
                    ele = BeamCategory[i].EleCategoryId;
                    // As with columns, the loop stops at the first match.
                    i = BeamCategory.Count + 2;
                }

            }
            return ele;
        }
        //获取墙族类型ID----通过截面尺寸确定的族类型ID
        public ElementId GetWallCategoryId(CSimWall_Rev TheWall)
        {
            // Walls are matched only on family name and B, and the result is null when no entry
            // fits.
            ElementId ele = null;
            for (int i = 0; i < WallCategory.Count; i++)
            {
                // TheWall.B goes through Convert.ToInt32 before comparing, so the match uses its
                // whole-number form.
                if (WallCategory[i].FamilyName == TheWall.FamilyName && WallCategory[i].B == Convert.ToInt32(TheWall.B))
                {
                    ele = WallCategory[i].EleCategoryId;
                    // The first matching wall entry wins, and the loop ends here.
                    i = WallCategory.Count + 2;
                }

            }
            return ele;
        }

    }
}
