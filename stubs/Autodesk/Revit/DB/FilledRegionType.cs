// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class FilledRegionType : ElementType
    {
        public Color Color { get; set; } = new Color(0, 0, 0);
    }
}
