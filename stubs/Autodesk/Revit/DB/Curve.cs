// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public abstract class Curve : GeometryObject
    {
        public abstract XYZ GetEndPoint(int index);
        public abstract double Length { get; }
        public bool IsBound { get; protected set; } = true;
        public virtual bool IsCyclic => false;
        /// <summary>The point at a parameter: normalized 0..1 or, when not normalized, the length along the curve.</summary>
        public abstract XYZ Evaluate(double parameter, bool normalized);
        public abstract Curve CreateTransformed(Transform transform);
        public abstract IntersectionResult Project(XYZ point);
        public double Distance(XYZ point) => Project(point).Distance;
        public Curve Clone() => CreateTransformed(Transform.Identity);
        public double ApproximateLength => Length;
        /// <summary>Points along the curve: the two ends of a line, 16 chords of any other curve.</summary>
        public System.Collections.Generic.IList<XYZ> Tessellate()
        {
            int n = this is Line ? 1 : 16;
            var points = new System.Collections.Generic.List<XYZ>();
            for (int i = 0; i <= n; i++) points.Add(Evaluate((double)i / n, true));
            return points;
        }
    }
}
