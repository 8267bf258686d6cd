// Plays Revit's part for the add-in: reads its manifest, opens a new document in the stand-in
// UIApplication, runs the listed commands as Revit does, and prints what each left behind.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string manifest = args.Length > 0 ? args[0] : Path.Combine(folder, "ProjectPub_Rev.addin");
            var commands = XDocument.Load(manifest).Descendants("AddIn").Where(a => (string)a.Attribute("Type") == "Command")
                .Where(a => args.Length < 2 || args.Skip(1).Contains((string)a.Element("FullClassName"))).ToList();
            foreach (XElement addIn in commands)
            {
                var app = new Autodesk.Revit.ApplicationServices.Application();
                var uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(new Document(app)) };
                ExternalEvent.Host = uiApp;
                Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(manifest)), (string)addIn.Element("Assembly")));
                string message = "";
                Result result;
                try
                {
                    var command = (IExternalCommand)assembly.CreateInstance((string)addIn.Element("FullClassName"));
                    result = command.Execute(new ExternalCommandData(uiApp), ref message, new ElementSet());
                    uiApp.RunRaisedEvents();
                }
                catch (Exception e)
                {
                    // Revit reports an exception that leaves a command as a failure of that command.
                    result = Result.Failed;
                    message = e.GetType().Name + ": " + e.Message;
                }
                Console.WriteLine($"{addIn.Element("FullClassName").Value}: {result} {message}");
                foreach (var group in uiApp.ActiveUIDocument.Document.Elements.GroupBy(e => e.Category?.Name ?? e.GetType().Name))
                    Console.WriteLine($"  {group.Key}: {group.Count()}");
            }
            return 0;
        }
    }
}
