using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace MyClass
{
    /// <summary>
    /// With ifAuto on, resolvable errors are resolved and warnings deleted so the transaction commits; with it
    /// off, the first error rolls everything back and keeps its text.
    /// </summary>
    public class MyFailuresPreProcessor : IFailuresPreprocessor
    {
        public bool ifAuto = true;
        private bool _hasError;
        private string _failureMessage = null;

        public string FailureMessage
        {
            get { return _failureMessage; }
            set { _failureMessage = value; }
        }

        public bool HasError
        {
            get { return _hasError; }
            set { _hasError = value; }
        }
        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            IList<FailureMessageAccessor> failures = failuresAccessor.GetFailureMessages();
            // With no failures there is nothing to resolve, so processing continues untouched.
            if (failures.Count == 0)
            {
                // we're done processing this document.
                return FailureProcessingResult.Continue;
            }

            if (ifAuto)
            {
                foreach (FailureMessageAccessor failure in failures)
                {
                    if (failure.GetSeverity() == FailureSeverity.Error)
                    {
                        // Resolving an error applies Revit's default resolution for it instead of
                        // failing the transaction.
                        if (!failure.HasResolutions())
                        {
                            _failureMessage = failure.GetDescriptionText();
                            return FailureProcessingResult.ProceedWithRollBack;
                        }
                        failuresAccessor.ResolveFailure(failure);
                    }
                    if (failure.GetSeverity() == FailureSeverity.Warning)
                    {
                        failuresAccessor.DeleteWarning(failure);
                    }
                }
            }
            else
            {
                foreach (FailureMessageAccessor failure in failures)
                {
                    if (failure.GetSeverity() == FailureSeverity.Error)
                    {
                        // Only the first error's text is kept, since the method returns at once.
                        _failureMessage = failure.GetDescriptionText();

                        // We call this a "rollback" where all the action that we've taken in the
                        // whole transaction is undone because of an error:
                        return FailureProcessingResult.ProceedWithRollBack;
                    }
                }
            }
            // We've resolved each failure by now:
            return FailureProcessingResult.ProceedWithCommit;
        }

    }

}
