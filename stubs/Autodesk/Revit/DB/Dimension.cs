// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A dimension along a line through the referenced elements.</summary>
    public class Dimension : Element
    {
        public View View { get; internal set; }
        public Curve Curve { get; set; }
        public DimensionType DimensionType { get => Document?.GetElement(TypeId) as DimensionType; set => TypeId = value.Id; }
        public DimensionSegmentArray Segments { get; } = new DimensionSegmentArray();
        public ReferenceArray References { get; internal set; } = new ReferenceArray();
        public int NumberOfSegments => References.Size > 1 ? References.Size - 1 : 0;
    }
}
