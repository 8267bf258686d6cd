// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>The type of a linked DWG: the file it comes from. An imported DWG's type has no file, and asking it for one throws, as in Revit.</summary>
    public class CADLinkType : ElementType
    {
        internal string Path { get; set; }
        public bool IsExternalFileReference() => Path != null;
        public ExternalFileReference GetExternalFileReference() => Path != null ? new ExternalFileReference(Path) : throw new Exceptions.InvalidOperationException("This Element does not represent an external file.");
    }
}
