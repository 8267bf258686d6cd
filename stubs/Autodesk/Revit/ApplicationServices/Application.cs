// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string VersionNumber { get; set; } = "2018";
        public string VersionName => "Autodesk Revit " + VersionNumber;
        public string Language => "Chinese_Simplified";
    }
}
