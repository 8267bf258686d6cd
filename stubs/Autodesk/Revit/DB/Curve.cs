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
    }
}
