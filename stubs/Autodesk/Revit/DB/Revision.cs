// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class Revision : Element
    {
        public string Description { get; set; } = "";
        public string IssuedBy { get; set; } = "";
        public string IssuedTo { get; set; } = "";
        public string RevisionDate { get; set; } = "";
        public RevisionNumberType NumberType { get; set; } = RevisionNumberType.Numeric;
        public static Revision Create(Document document) => document.AddElement(new Revision());
    }
}
