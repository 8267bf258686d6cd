// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>Keeps its status; RollBack puts back only the elements deleted in the transaction.</summary>
    public class Transaction : IDisposable
    {
        private readonly Document document;
        private TransactionStatus status = TransactionStatus.Uninitialized;
        public Transaction(Document document) { this.document = document; }
        public Transaction(Document document, string name) : this(document) { Name = name; }
        public string Name { get; set; }
        public void SetName(string name) { Name = name; }
        public TransactionStatus Start() { return Start(Name); }
        public TransactionStatus Start(string name)
        {
            if (status == TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction has already been started.");
            Name = name; document.OpenTransactions++; deletedMark = document.deletedInTransaction.Count;
            return status = TransactionStatus.Started;
        }
        private FailureHandlingOptions failureOptions = new FailureHandlingOptions();
        public FailureHandlingOptions GetFailureHandlingOptions() => failureOptions;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) { failureOptions = options; }
        /// <summary>Failures posted since Start go to the preprocessor; a roll-back answer, or errors left unresolved, roll back.</summary>
        public TransactionStatus Commit()
        {
            if (status != TransactionStatus.Started || document.postedFailures.Count == 0) return End(TransactionStatus.Committed);
            var accessor = new FailuresAccessor(document.postedFailures);
            document.postedFailures.Clear();
            FailureProcessingResult result = failureOptions.Preprocessor?.PreprocessFailures(accessor) ?? FailureProcessingResult.Continue;
            return End(result == FailureProcessingResult.ProceedWithRollBack || accessor.HasErrors ? TransactionStatus.RolledBack : TransactionStatus.Committed);
        }
        private int deletedMark;
        /// <summary>Puts back the elements deleted since Start; other changes are not undone.</summary>
        public TransactionStatus RollBack()
        {
            if (status == TransactionStatus.Started)
            {
                var list = document.deletedInTransaction;
                for (int i = list.Count - 1; i >= deletedMark; i--) document.Restore(list[i]);
                list.RemoveRange(deletedMark, list.Count - deletedMark);
            }
            return End(TransactionStatus.RolledBack);
        }
        private TransactionStatus End(TransactionStatus result)
        {
            if (status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction has not been started.");
            document.OpenTransactions--;
            if (document.OpenTransactions == 0) document.deletedInTransaction.Clear();
            return status = result;
        }
        public TransactionStatus GetStatus() => status;
        public bool HasStarted() => status == TransactionStatus.Started;
        public bool HasEnded() => status == TransactionStatus.Committed || status == TransactionStatus.RolledBack;
        public void Dispose() { if (status == TransactionStatus.Started) RollBack(); }
    }
}
