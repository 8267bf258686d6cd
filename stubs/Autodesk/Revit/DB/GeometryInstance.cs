// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A symbol's geometry placed by a transform; SymbolGeometry is in the symbol's own coordinates.</summary>
    public class GeometryInstance : GeometryObject
    {
        internal GeometryInstance(Transform transform, GeometryElement symbolGeometry) { Transform = transform; SymbolGeometry = symbolGeometry; }
        public Transform Transform { get; }
        public GeometryElement SymbolGeometry { get; }
    }
}
