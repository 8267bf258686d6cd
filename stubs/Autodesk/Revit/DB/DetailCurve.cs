// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A line drawn in one view.</summary>
    public class DetailCurve : CurveElement
    {
        public View View { get; internal set; }
    }
}
