// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A wall along its location line; its width is that of its type.</summary>
    public class Wall : Element
    {
        public WallType WallType { get => Document?.GetElement(TypeId) as WallType; set => TypeId = value.Id; }
        public double Width => WallType?.GetCompoundStructure().GetWidth() ?? 0;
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
