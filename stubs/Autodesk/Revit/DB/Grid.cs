// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Linq;
namespace Autodesk.Revit.DB
{
    /// <summary>A grid line or arc; it keeps its curve and its vertical extents.</summary>
    public class Grid : Element
    {
        public Curve Curve { get; private set; }
        public bool IsCurved => Curve is Arc;
        public double BottomExtent { get; private set; }
        public double TopExtent { get; private set; }
        public static Grid Create(Document document, Line line) => Make(document, line);
        public static Grid Create(Document document, Arc arc) => Make(document, arc);
        private static Grid Make(Document document, Curve curve)
        {
            var grid = document.AddElement(new Grid { Curve = curve, Category = Category.GetCategory(document, BuiltInCategory.OST_Grids) });
            grid.Name = (document.Elements.OfType<Grid>().Count()).ToString();
            return grid;
        }
        public void SetVerticalExtents(double bottom, double top) { BottomExtent = bottom; TopExtent = top; }
    }
}
