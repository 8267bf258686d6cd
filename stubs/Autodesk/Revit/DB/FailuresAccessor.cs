// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The failures of a transaction being committed; resolving or deleting one takes it off the list.</summary>
    public class FailuresAccessor
    {
        private readonly List<FailureMessageAccessor> messages;
        internal FailuresAccessor(IEnumerable<FailureMessage> failures) { messages = failures.Select(f => new FailureMessageAccessor(f)).ToList(); }
        public IList<FailureMessageAccessor> GetFailureMessages() => messages.ToList();
        /// <summary>As in Revit, a failure with no resolution can't be resolved.</summary>
        public void ResolveFailure(FailureMessageAccessor failure)
        {
            if (!failure.HasResolutions()) throw new Exceptions.InvalidOperationException("The failure has no resolution.");
            messages.Remove(failure);
        }
        public void DeleteWarning(FailureMessageAccessor failure) { if (failure.GetSeverity() == FailureSeverity.Warning) messages.Remove(failure); }
        internal bool HasErrors => messages.Any(m => m.GetSeverity() >= FailureSeverity.Error);
    }
}
