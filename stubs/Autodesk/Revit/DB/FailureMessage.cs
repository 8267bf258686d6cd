// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>A failure posted to a document during a transaction (Document.PostFailure).</summary>
    public class FailureMessage
    {
        public FailureMessage(string description, FailureSeverity severity) { Description = description; Severity = severity; }
        public string Description { get; }
        public FailureSeverity Severity { get; }
        public ICollection<ElementId> FailingElementIds { get; private set; } = new List<ElementId>();
        /// <summary>Whether the failure offers a resolution (Revit's FailureMessage.AddResolution); an unresolvable one can't be resolved.</summary>
        public bool Resolvable { get; set; } = true;
        public FailureMessage SetFailingElements(ICollection<ElementId> ids) { FailingElementIds = new List<ElementId>(ids); return this; }
    }
}
