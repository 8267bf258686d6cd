using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace MyClass
{
    /// <summary>
    /// Records the first error's text and failing element ids, then rolls the transaction back.
    /// </summary>
    public class FailuresWarning : IFailuresPreprocessor
    {
        public ICollection<ElementId> FailEleIds = null;
        public string FailureMessage = null;
        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            IList<FailureMessageAccessor> failures = failuresAccessor.GetFailureMessages();
            foreach (FailureMessageAccessor failure in failures)
            {
                // Here we handle error failures and leave the warnings.
                if (failure.GetSeverity() == FailureSeverity.Error)
                {
                    FailureMessage = failure.GetDescriptionText();
                    FailEleIds = failure.GetFailingElementIds();
                    // In this example we just fail the whole transaction and roll back all changes                       
                    return FailureProcessingResult.ProceedWithRollBack;
                }
            }
            // Reached when there is no error at all; warnings alone let the transaction continue,
            // and FailureMessage stays null.
            return FailureProcessingResult.Continue;
        }
    }
}
