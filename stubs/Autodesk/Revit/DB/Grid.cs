// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A grid line (axis) of the model.</summary>
    public class Grid : Element
    {
    }
}
