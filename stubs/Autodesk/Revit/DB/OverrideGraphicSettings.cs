// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>The overrides a view shows an element with; a new one overrides nothing.</summary>
    public class OverrideGraphicSettings
    {
        public Color ProjectionLineColor { get; private set; }
        public Color CutFillColor { get; private set; }
        public Color ProjectionFillColor { get; private set; }
        public bool Halftone { get; private set; }
        public OverrideGraphicSettings SetHalftone(bool halftone) { Halftone = halftone; return this; }
        public OverrideGraphicSettings SetProjectionLineColor(Color color) { ProjectionLineColor = color; return this; }
        public OverrideGraphicSettings SetCutFillColor(Color color) { CutFillColor = color; return this; }
        public OverrideGraphicSettings SetProjectionFillColor(Color color) { ProjectionFillColor = color; return this; }
        public ElementId CutFillPatternId { get; private set; } = ElementId.InvalidElementId;
        public ElementId ProjectionFillPatternId { get; private set; } = ElementId.InvalidElementId;
        public OverrideGraphicSettings SetCutFillPatternId(ElementId id) { CutFillPatternId = id; return this; }
        public OverrideGraphicSettings SetProjectionFillPatternId(ElementId id) { ProjectionFillPatternId = id; return this; }
    }
}
