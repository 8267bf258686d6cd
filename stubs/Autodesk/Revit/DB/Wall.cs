// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A wall along its location line; its width is that of its type.</summary>
    public class Wall : Element
    {
        public WallType WallType { get => Document?.GetElement(TypeId) as WallType; set => TypeId = value.Id; }
        /// <summary>A wall's name is its type's name, as in Revit.</summary>
        public override string Name { get => WallType?.Name ?? base.Name; set => base.Name = value; }
        public double Width => WallType?.GetCompoundStructure().GetWidth() ?? 0;
        /// <summary>A wall from its elevation profile; its location line is the profile's lowest curve.</summary>
        public static Wall Create(Document document, System.Collections.Generic.IList<Curve> profile, ElementId wallTypeId, ElementId levelId, bool structural, XYZ normal)
        {
            Curve bottom = profile[0];
            foreach (Curve c in profile)
                if (c.GetEndPoint(0).Z + c.GetEndPoint(1).Z < bottom.GetEndPoint(0).Z + bottom.GetEndPoint(1).Z) bottom = c;
            var wall = Create(document, bottom, wallTypeId, levelId, 0, 0, false, structural);
            wall.Profile = new System.Collections.Generic.List<Curve>(profile);
            return wall;
        }
        public System.Collections.Generic.IList<Curve> Profile { get; private set; }
        public static Wall Create(Document document, Curve curve, ElementId wallTypeId, ElementId levelId, double height, double offset, bool flip, bool structural)
        {
            var wall = document.AddElement(new Wall { Location = new LocationCurve(curve), TypeId = wallTypeId, LevelId = levelId, Category = Category.GetCategory(document, BuiltInCategory.OST_Walls) });
            wall.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT).Set(levelId);
            wall.get_Parameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM).Set(height);
            wall.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).Set(offset);
            return wall;
        }
    }
}
