// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    /// <summary>The host's session: one active document, and the external events raised since the last idle.</summary>
    public class UIApplication
    {
        internal readonly Queue<ExternalEvent> raised = new Queue<ExternalEvent>();
        public UIApplication(Autodesk.Revit.ApplicationServices.Application application) { Application = application; }
        public Autodesk.Revit.ApplicationServices.Application Application { get; }
        public UIDocument ActiveUIDocument { get; set; }
        /// <summary>The commands posted; Revit would run them after the current command ends.</summary>
        public List<RevitCommandId> PostedCommands { get; } = new List<RevitCommandId>();
        public void PostCommand(RevitCommandId commandId) { PostedCommands.Add(commandId); }
        /// <summary>Runs the handlers of the raised events, as Revit does when it is next idle.</summary>
        public int RunRaisedEvents()
        {
            int n = 0;
            while (raised.Count > 0) { raised.Dequeue().Handler.Execute(this); n++; }
            return n;
        }
    }
}
