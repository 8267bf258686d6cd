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
        /// <summary>A pick from the stand-in's queue carries no point on the drawing: it gives the drawing's first curve.</summary>
        public override GeometryObject GetGeometryObjectFromReference(Reference reference) => symbolGeometry.FirstOrDefault();
    }
}
