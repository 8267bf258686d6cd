// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A leader of an annotation symbol, drawn to its end point.</summary>
    public class Leader
    {
        public XYZ End { get; set; }
    }
}
