// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System;

namespace Autodesk.Revit.DB
{
    public class Line : Curve
    {
        private Line() { }
        public XYZ Origin { get; private set; }
        public XYZ Direction { get; private set; }
        private XYZ end;
        public static Line CreateBound(XYZ start, XYZ end)
        {
            if (start.DistanceTo(end) < 1.0 / 256 / 12) throw new Exceptions.ArgumentsInconsistentException("Curve length is too small for Revit's tolerance.");
            return new Line { Origin = start, end = end, Direction = (end - start).Normalize() };
        }
        public static Line CreateUnbound(XYZ origin, XYZ direction) => new Line { Origin = origin, Direction = direction.Normalize(), IsBound = false };
        public override XYZ GetEndPoint(int index) => index == 0 ? Origin : end;
        public override double Length => IsBound ? Origin.DistanceTo(end) : double.PositiveInfinity;
        public override XYZ Evaluate(double parameter, bool normalized) => Origin + Direction * (normalized ? parameter * Length : parameter);
        public override Curve CreateTransformed(Transform t) => IsBound ? CreateBound(t.OfPoint(Origin), t.OfPoint(end)) : CreateUnbound(t.OfPoint(Origin), t.OfVector(Direction));
        public override IntersectionResult Project(XYZ point)
        {
            double s = (point - Origin).DotProduct(Direction);
            if (IsBound) s = Math.Max(0, Math.Min(Length, s));
            XYZ foot = Origin + Direction * s;
            return new IntersectionResult { XYZPoint = foot, Parameter = s, Distance = foot.DistanceTo(point) };
        }
    }
}
