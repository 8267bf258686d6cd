// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A step inside an open transaction; RollBack puts back the elements deleted since its Start.</summary>
    public class SubTransaction : System.IDisposable
    {
        private readonly Document document;
        private int deletedMark = -1;
        public SubTransaction(Document document) { this.document = document; }
        public TransactionStatus Start()
        {
            if (document.OpenTransactions == 0) throw new Exceptions.InvalidOperationException("A sub-transaction needs an open transaction.");
            deletedMark = document.deletedInTransaction.Count;
            return TransactionStatus.Started;
        }
        public TransactionStatus Commit() { deletedMark = -1; return TransactionStatus.Committed; }
        public TransactionStatus RollBack()
        {
            var list = document.deletedInTransaction;
            for (int i = list.Count - 1; i >= deletedMark; i--) document.Restore(list[i]);
            list.RemoveRange(deletedMark, list.Count - deletedMark);
            deletedMark = -1;
            return TransactionStatus.RolledBack;
        }
        public void Dispose() { if (deletedMark >= 0) RollBack(); }
    }
}
