// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class ExternalFileReference
    {
        private readonly string path;
        internal ExternalFileReference(string path) { this.path = path; }
        public ModelPath GetAbsolutePath() => new ModelPath(path);
        public ModelPath GetPath() => new ModelPath(path);
    }
}
