// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string VersionNumber { get; set; } = "2018";
        public string VersionName => "Autodesk Revit " + VersionNumber;
        public string Language => "Chinese_Simplified";
        public string SharedParametersFilename { get; set; } = "";
        /// <summary>The shared-parameter file named by SharedParametersFilename, or null when there is none.</summary>
        public Autodesk.Revit.DB.DefinitionFile OpenSharedParameterFile() =>
            System.IO.File.Exists(SharedParametersFilename) ? Autodesk.Revit.DB.DefinitionFile.Read(SharedParametersFilename) : null;
        public Autodesk.Revit.Creation.Application Create { get; } = new Autodesk.Revit.Creation.Application();
    }
}
