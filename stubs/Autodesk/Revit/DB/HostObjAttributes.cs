// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A wall or floor type; it keeps its own copy of its layers.</summary>
    public class HostObjAttributes : ElementType
    {
        private CompoundStructure structure = new CompoundStructure(new[] { 200 / 304.8 });
        public CompoundStructure GetCompoundStructure() => structure.Copy();
        public void SetCompoundStructure(CompoundStructure compoundStructure) { structure = compoundStructure.Copy(); }
        public override ElementType Duplicate(string name)
        {
            var copy = (HostObjAttributes)base.Duplicate(name);
            copy.structure = structure.Copy();
            return copy;
        }
    }
}
