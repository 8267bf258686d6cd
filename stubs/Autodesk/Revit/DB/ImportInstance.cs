// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A linked DWG placed in a view. Its drawing is kept as curves by layer (AddCurve: the stand-in
    /// cannot read DWG files); each layer is a GraphicsStyle whose category carries the layer name.
    /// </summary>
    public class ImportInstance : Instance
    {
        private readonly List<GeometryObject> symbolGeometry = new List<GeometryObject>();
        public ElementId OwnerViewId { get; internal set; } = ElementId.InvalidElementId;
        /// <summary>Adds a line or polyline (in the drawing's own coordinates) on a layer of the drawing.</summary>
        public void AddCurve(string layerName, GeometryObject curve)
        {
            GraphicsStyle style = Document.Elements.OfType<GraphicsStyle>().FirstOrDefault(g => g.GraphicsStyleCategory.Name == layerName)
                ?? Document.AddElement(new GraphicsStyle { GraphicsStyleCategory = Category.Create(layerName), Name = layerName });
            curve.GraphicsStyleId = style.Id;
            symbolGeometry.Add(curve);
        }
        public override GeometryElement get_Geometry(Options options) => new GeometryElement(new[] { new GeometryInstance(Transform, new GeometryElement(symbolGeometry)) });
        /// <summary>The curve picked: the drawing's curve nearest the point picked (the reference's GlobalPoint).</summary>
        public override GeometryObject GetGeometryObjectFromReference(Reference reference)
        {
            XYZ p = Transform.Inverse.OfPoint(reference.GlobalPoint);
            return symbolGeometry.OrderBy(g => g is Curve c ? c.Distance(p) : Distance((PolyLine)g, p)).FirstOrDefault();
        }
        private static double Distance(PolyLine polyLine, XYZ p)
        {
            IList<XYZ> pts = polyLine.GetCoordinates();
            return Enumerable.Range(1, pts.Count - 1).Min(i =>
            {
                XYZ d = (pts[i] - pts[i - 1]).Normalize();
                double s = System.Math.Max(0, System.Math.Min(pts[i - 1].DistanceTo(pts[i]), (p - pts[i - 1]).DotProduct(d)));
                return (pts[i - 1] + d * s).DistanceTo(p);
            });
        }
    }
}
