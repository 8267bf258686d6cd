// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol { get => Document?.GetElement(TypeId) as FamilySymbol; set => TypeId = value.Id; }
        /// <summary>An instance's name is its type's name, as in Revit.</summary>
        public override string Name { get => Symbol?.Name ?? base.Name; set => base.Name = value; }
        public Element Host { get; set; }
        public Structure.StructuralType StructuralType { get; set; } = Structure.StructuralType.NonStructural;
        public XYZ FacingOrientation { get; set; } = XYZ.BasisY;
        public XYZ HandOrientation { get; set; } = XYZ.BasisX;
        /// <summary>Placement of a point-based instance: its location turned by its rotation about Z.</summary>
        public Transform GetTransform()
        {
            var point = Location as LocationPoint;
            double r = point != null ? point.Rotation : 0;
            var t = Transform.CreateRotation(XYZ.BasisZ, r);
            t.Origin = point != null ? point.Point : XYZ.Zero;
            return t;
        }
    }
}
