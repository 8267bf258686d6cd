// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A rule on one parameter's value.</summary>
    public class FilterRule
    {
        public ElementId ParameterId { get; internal set; }
        public int Value { get; internal set; }
    }
}
