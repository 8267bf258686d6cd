// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A line style, known by its name.</summary>
    public class GraphicsStyle : Element
    {
        public Category GraphicsStyleCategory { get; internal set; }
    }
}
