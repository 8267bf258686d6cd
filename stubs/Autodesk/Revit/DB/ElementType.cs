// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class ElementType : Element
    {
        public string FamilyName { get; set; } = "";
        /// <summary>A copy of this type under a new name, added to the same document.</summary>
        public virtual ElementType Duplicate(string name)
        {
            var copy = (ElementType)MemberwiseClone();
            copy.CopyParametersFrom(this);
            Document.AddElement(copy);
            copy.Name = name;
            return copy;
        }
    }
}
