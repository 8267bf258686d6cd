// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>An edge along a curve.</summary>
    public class Edge : GeometryObject
    {
        private readonly Curve curve;
        public Edge(Curve curve) { this.curve = curve; }
        public Curve AsCurve() => curve;
        public XYZ Evaluate(double param) => curve.Evaluate(param, true);
    }
}
