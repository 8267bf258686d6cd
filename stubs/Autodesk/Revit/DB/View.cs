// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        public ViewType ViewType { get; set; } = ViewType.Undefined;
        public Level GenLevel { get; set; }
        public int Scale { get; set; } = 100;
        public bool IsTemplate { get; set; }
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ;
        public XYZ UpDirection { get; set; } = XYZ.BasisY;
        public XYZ RightDirection { get; set; } = XYZ.BasisX;
        public XYZ Origin { get; set; } = XYZ.Zero;
    }
}
