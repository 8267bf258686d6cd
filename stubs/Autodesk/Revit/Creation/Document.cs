// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    /// <summary>Creates elements in its document.</summary>
    public class Document
    {
        public Document(Autodesk.Revit.DB.Document document) { Owner = document; }
        internal Autodesk.Revit.DB.Document Owner { get; }
        /// <summary>A floor on the level; each profile curve becomes a sketch model line that goes with the floor.</summary>
        public Floor NewFloor(CurveArray profile, FloorType floorType, Level level, bool structural)
        {
            var floor = Owner.AddElement(new Floor { TypeId = floorType.Id, LevelId = level.Id, Category = Category.GetCategory(Owner, BuiltInCategory.OST_Floors) });
            floor.get_Parameter(BuiltInParameter.LEVEL_PARAM).Set(level.Id);
            floor.get_Parameter(BuiltInParameter.STRUCTURAL_REFERENCE_LEVEL_PARAM).Set(level.Id);
            floor.Add(new Parameter("启用分析模型")).Set(structural ? 1 : 0);
            foreach (Curve curve in profile)
                Owner.AddElement(new ModelLine { Location = new LocationCurve(curve), LevelId = level.Id, SketchOwner = floor });
            return floor;
        }
        /// <summary>A sloped floor on the level; the stand-in keeps the slope as parameters and makes it like NewFloor with the level's first floor type.</summary>
        public Floor NewSlab(CurveArray profile, Level level, Line slopedArrow, double slope, bool isStructural)
        {
            FloorType type = Owner.Elements.OfType<FloorType>().FirstOrDefault();
            var floor = NewFloor(profile, type, level, isStructural);
            floor.Add(new Parameter("坡度")).Set(slope);
            return floor;
        }
        /// <summary>A rectangular opening in the wall between two opposite corners.</summary>
        public Opening NewOpening(Wall wall, XYZ pntStart, XYZ pntEnd) =>
            Owner.AddElement(new Opening { Host = wall, BoundaryRect = new System.Collections.Generic.List<XYZ> { pntStart, pntEnd }, LevelId = wall.LevelId, Category = wall.Category });
        public DetailCurve NewDetailCurve(View view, Curve geometryCurve) =>
            Owner.AddElement(new DetailCurve { View = view, Location = new LocationCurve(geometryCurve), Category = Category.GetCategory(Owner, BuiltInCategory.OST_Lines) });
        /// <summary>A line-based instance in a view; it carries the parameters of its type.</summary>
        public FamilyInstance NewFamilyInstance(Line line, FamilySymbol symbol, View specView) => NewInstance(symbol, new LocationCurve(line), specView);
        /// <summary>A point-based instance in a view (an annotation symbol); it carries the parameters of its type.</summary>
        public FamilyInstance NewFamilyInstance(XYZ origin, FamilySymbol symbol, View specView) => NewInstance(symbol, new LocationPoint(origin), specView, new AnnotationSymbol());
        private FamilyInstance NewInstance(FamilySymbol symbol, Location location, View specView, FamilyInstance instance = null)
        {
            instance = instance ?? new FamilyInstance();
            instance.Location = location;
            instance.Category = symbol.Category;
            instance.TypeId = symbol.Id;
            if (specView?.GenLevel != null) instance.LevelId = specView.GenLevel.Id;
            if (specView != null) instance.OwnerViewId = specView.Id;
            instance.CopyParametersFrom(symbol);
            instance = Owner.AddElement(instance);
            instance.Symbol = symbol;
            return instance;
        }
        /// <summary>A structural instance on a level: a point-based one (column) or one along a curve (beam, brace, sloped column); it carries the parameters of its type.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, Autodesk.Revit.DB.Structure.StructuralType structuralType) =>
            NewStructural(new LocationPoint(location), symbol, level, structuralType);
        public FamilyInstance NewFamilyInstance(Curve curve, FamilySymbol symbol, Level level, Autodesk.Revit.DB.Structure.StructuralType structuralType) =>
            NewStructural(new LocationCurve(curve), symbol, level, structuralType);
        private FamilyInstance NewStructural(Location location, FamilySymbol symbol, Level level, Autodesk.Revit.DB.Structure.StructuralType structuralType)
        {
            var instance = new FamilyInstance { Location = location, Category = symbol.Category, TypeId = symbol.Id, LevelId = level.Id, StructuralType = structuralType };
            instance.CopyParametersFrom(symbol);
            instance = Owner.AddElement(instance);
            if (structuralType == Autodesk.Revit.DB.Structure.StructuralType.Column)
            {
                instance.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).Set(level.Id);
                instance.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).Set(level.Id);
                // A column along a curve is slanted (end-point driven, 2) and has its cross-section rotation (横截面旋转).
                if (location is LocationCurve)
                {
                    instance.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM).Set(2);
                    instance.Add(new Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE, "横截面旋转"));
                }
            }
            else
            {
                instance.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).Set(level.Id);
                instance.get_Parameter(BuiltInParameter.FAMILY_LEVEL_PARAM).Set(level.Id);
            }
            return instance;
        }
        public Dimension NewDimension(View view, Line line, ReferenceArray references) =>
            Owner.AddElement(new Dimension { View = view, Curve = line, References = references, Category = Category.GetCategory(Owner, BuiltInCategory.OST_Dimensions) });
    }
}
