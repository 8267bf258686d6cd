// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A floor; its sketch lines are model lines of the document that go with it.</summary>
    public class Floor : Element
    {
        public FloorType FloorType { get => Document?.GetElement(TypeId) as FloorType; set => TypeId = value.Id; }
        /// <summary>A floor's name is its type's name, as in Revit.</summary>
        public override string Name { get => FloorType?.Name ?? base.Name; set => base.Name = value; }
    }
}
