// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class PolyLine : GeometryObject
    {
        private List<XYZ> coordinates;
        private PolyLine() { }
        public static PolyLine Create(IList<XYZ> coordinates) => new PolyLine { coordinates = new List<XYZ>(coordinates) };
        public IList<XYZ> GetCoordinates() => new List<XYZ>(coordinates);
        public int NumberOfCoordinates => coordinates.Count;
    }
}
