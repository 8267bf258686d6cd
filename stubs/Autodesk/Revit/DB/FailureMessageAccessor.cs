// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FailureMessageAccessor
    {
        internal FailureMessageAccessor(FailureMessage message) { Message = message; }
        internal FailureMessage Message { get; }
        public bool HasResolutions() => Message.Resolvable;
        public FailureSeverity GetSeverity() => Message.Severity;
        public string GetDescriptionText() => Message.Description;
        public ICollection<ElementId> GetFailingElementIds() => new List<ElementId>(Message.FailingElementIds);
    }
}
