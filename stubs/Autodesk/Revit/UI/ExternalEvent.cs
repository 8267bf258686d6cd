// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.UI
{
    /// <summary>Raise hands the handler to the host's UIApplication, which runs it when idle.</summary>
    public class ExternalEvent : System.IDisposable
    {
        /// <summary>The session that runs raised events; the host sets it when it starts.</summary>
        public static UIApplication Host { get; set; }
        private ExternalEvent(IExternalEventHandler handler) { Handler = handler; }
        internal IExternalEventHandler Handler { get; }
        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);
        public ExternalEventRequest Raise()
        {
            if (Host == null) return ExternalEventRequest.Denied;
            Host.raised.Enqueue(this);
            return ExternalEventRequest.Accepted;
        }
        public void Dispose() { }
    }
}
