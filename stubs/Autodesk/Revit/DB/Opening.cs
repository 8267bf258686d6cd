// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A rectangular opening in its host wall, given by two opposite corners.</summary>
    public class Opening : Element
    {
        public Element Host { get; internal set; }
        public System.Collections.Generic.IList<XYZ> BoundaryRect { get; internal set; }
    }
}
