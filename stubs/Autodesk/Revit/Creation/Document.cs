// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.Creation
{
    /// <summary>Creates elements in its document.</summary>
    public class Document
    {
        public Document(Autodesk.Revit.DB.Document document) { Owner = document; }
        internal Autodesk.Revit.DB.Document Owner { get; }
    }
}
