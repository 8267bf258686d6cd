// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ() { }
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static XYZ Zero => new XYZ(0, 0, 0);
        public static XYZ BasisX => new XYZ(1, 0, 0);
        public static XYZ BasisY => new XYZ(0, 1, 0);
        public static XYZ BasisZ => new XYZ(0, 0, 1);
        public double this[int i] => i == 0 ? X : i == 1 ? Y : Z;
        public static XYZ operator +(XYZ a, XYZ b) => a.Add(b);
        public static XYZ operator -(XYZ a, XYZ b) => a.Subtract(b);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double k) => a.Multiply(k);
        public static XYZ operator *(double k, XYZ a) => a.Multiply(k);
        public static XYZ operator /(XYZ a, double k) => a.Divide(k);
        public XYZ Add(XYZ p) => new XYZ(X + p.X, Y + p.Y, Z + p.Z);
        public XYZ Subtract(XYZ p) => new XYZ(X - p.X, Y - p.Y, Z - p.Z);
        public XYZ Multiply(double k) => new XYZ(X * k, Y * k, Z * k);
        public XYZ Divide(double k) => new XYZ(X / k, Y / k, Z / k);
        public XYZ Negate() => new XYZ(-X, -Y, -Z);
        public double DotProduct(XYZ p) => X * p.X + Y * p.Y + Z * p.Z;
        public XYZ CrossProduct(XYZ p) => new XYZ(Y * p.Z - Z * p.Y, Z * p.X - X * p.Z, X * p.Y - Y * p.X);
        public double GetLength() => Math.Sqrt(DotProduct(this));
        public double DistanceTo(XYZ p) => Subtract(p).GetLength();
        public XYZ Normalize() { double l = GetLength(); return l == 0 ? Zero : Divide(l); }
        public bool IsZeroLength() => GetLength() < 1e-9;
        public bool IsAlmostEqualTo(XYZ p) => DistanceTo(p) < 1e-9;
        public bool IsAlmostEqualTo(XYZ p, double tolerance) => DistanceTo(p) < tolerance;
        public double AngleTo(XYZ p)
        {
            double c = DotProduct(p) / (GetLength() * p.GetLength());
            return Math.Acos(Math.Max(-1, Math.Min(1, c)));
        }
        public override string ToString() => $"({X}, {Y}, {Z})";
    }
}
