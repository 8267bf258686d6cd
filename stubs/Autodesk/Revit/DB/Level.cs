// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class Level : Element
    {
        public double Elevation { get; set; }
        public double ProjectElevation => Elevation;
        public static Level Create(Document document, double elevation)
        {
            var level = document.AddElement(new Level { Elevation = elevation, Category = Category.GetCategory(document, BuiltInCategory.OST_Levels) });
            level.Name = "Level " + level.Id;
            return level;
        }
    }
}
