// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>The type of a linked DWG: the file it comes from.</summary>
    public class CADLinkType : ElementType
    {
        internal string Path { get; set; }
        public ExternalFileReference GetExternalFileReference() => new ExternalFileReference(Path);
    }
}
