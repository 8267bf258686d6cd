// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A floor; its sketch lines are model lines of the document that go with it.</summary>
    public class Floor : Element
    {
        public FloorType FloorType { get => Document?.GetElement(TypeId) as FloorType; set => TypeId = value.Id; }
        /// <summary>One solid whose upward face is bounded by the floor's sketch lines.</summary>
        public override GeometryElement get_Geometry(Options options)
        {
            var loop = new EdgeArray();
            foreach (CurveElement line in Document.Elements.OfType<CurveElement>().Where(l => l.SketchOwner == this))
                loop.Append(new Edge(line.GeometryCurve));
            var top = new PlanarFace { FaceNormal = XYZ.BasisZ };
            top.EdgeLoops.Append(loop);
            var solid = new Solid();
            solid.Faces.Append(top);
            return new GeometryElement(new GeometryObject[] { solid });
        }
        /// <summary>A floor's name is its type's name, as in Revit.</summary>
        public override string Name { get => FloorType?.Name ?? base.Name; set => base.Name = value; }
        /// <summary>A floor's thickness is its type's (read-only), as in Revit.</summary>
        public override Parameter get_Parameter(BuiltInParameter id) => id == BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM ? FloorType.Thickness(id, FloorType.GetCompoundStructure().GetWidth()) : base.get_Parameter(id);
    }
}
