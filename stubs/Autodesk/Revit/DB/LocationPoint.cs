// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class LocationPoint : Location
    {
        public LocationPoint(XYZ point) { Point = point; }
        public XYZ Point { get; set; }
        public double Rotation { get; set; }
        public override bool Move(XYZ translation) { Point = Point + translation; return true; }
        /// <summary>Turns the point about the axis line by the angle (radians, right hand) and adds the angle to Rotation.</summary>
        public bool Rotate(Line axis, double angle)
        {
            XYZ origin = axis.GetEndPoint(0);
            XYZ k = (axis.GetEndPoint(1) - origin).Normalize();
            XYZ v = Point - origin;
            Point = origin + v * System.Math.Cos(angle) + k.CrossProduct(v) * System.Math.Sin(angle) + k * (k.DotProduct(v) * (1 - System.Math.Cos(angle)));
            Rotation += angle;
            return true;
        }
    }
}
