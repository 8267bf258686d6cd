// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.UI
{
    public enum PostableCommand
    {
        SaveAs = 33018,
    }
}
