// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>A circular arc from StartAngle to EndAngle (radians, counter-clockwise about Normal).</summary>
    public class Arc : Curve
    {
        private double startAngle, endAngle;
        private Arc() { }
        public XYZ Center { get; private set; }
        public double Radius { get; private set; }
        public XYZ Normal { get; private set; }
        public XYZ XDirection { get; private set; }
        public XYZ YDirection { get; private set; }
        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            XYZ x = xAxis.Normalize(), y = yAxis.Normalize();
            return new Arc { Center = center, Radius = radius, startAngle = startAngle, endAngle = endAngle, XDirection = x, YDirection = y, Normal = x.CrossProduct(y) };
        }
        /// <summary>The arc through three points; the third lies on the arc between the ends.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            XYZ a = end0 - pointOnArc, b = end1 - pointOnArc, n = a.CrossProduct(b);
            if (n.GetLength() < 1e-12) throw new Exceptions.ArgumentsInconsistentException("The points are collinear.");
            XYZ c = pointOnArc + (b * a.DotProduct(a) - a * b.DotProduct(b)).CrossProduct(n) / (2 * n.DotProduct(n));
            XYZ normal = n.Normalize();
            // Orient so that going from end0 about the normal reaches pointOnArc before end1.
            XYZ x = (end0 - c).Normalize();
            XYZ y = normal.CrossProduct(x);
            double Ang(XYZ p) { double t = Math.Atan2((p - c).DotProduct(y), (p - c).DotProduct(x)); return t < 0 ? t + 2 * Math.PI : t; }
            if (Ang(pointOnArc) > Ang(end1)) { normal = normal.Negate(); y = normal.CrossProduct(x); }
            return new Arc { Center = c, Radius = (end0 - c).GetLength(), XDirection = x, YDirection = y, Normal = normal, startAngle = 0, endAngle = Ang(end1) };
        }
        private XYZ At(double angle) => Center + XDirection * (Radius * Math.Cos(angle)) + YDirection * (Radius * Math.Sin(angle));
        public override XYZ GetEndPoint(int index) => At(index == 0 ? startAngle : endAngle);
        public override bool IsCyclic => true;
        public override double Length => Radius * (endAngle - startAngle);
        public override XYZ Evaluate(double parameter, bool normalized) => At(normalized ? startAngle + parameter * (endAngle - startAngle) : startAngle + parameter / Radius);
        public override Curve CreateTransformed(Transform t) => new Arc { Center = t.OfPoint(Center), Radius = Radius, startAngle = startAngle, endAngle = endAngle, XDirection = t.OfVector(XDirection), YDirection = t.OfVector(YDirection), Normal = t.OfVector(Normal) };
        public override IntersectionResult Project(XYZ point)
        {
            XYZ v = point - Center;
            double a = Math.Atan2(v.DotProduct(YDirection), v.DotProduct(XDirection));
            while (a < startAngle) a += 2 * Math.PI;
            XYZ foot = a <= endAngle ? At(a) : (point.DistanceTo(GetEndPoint(0)) < point.DistanceTo(GetEndPoint(1)) ? GetEndPoint(0) : GetEndPoint(1));
            return new IntersectionResult { XYZPoint = foot, Parameter = a <= endAngle ? a : (foot == GetEndPoint(0) ? startAngle : endAngle), Distance = foot.DistanceTo(point) };
        }
    }
}
