// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; Selection = new Selection.Selection(document); }
        public Document Document { get; }
        public Selection.Selection Selection { get; }
        public View ActiveView { get => Document.ActiveView; set => Document.ActiveView = value; }
        public void RefreshActiveView() { }
        private readonly System.Collections.Generic.List<UIView> openViews = new System.Collections.Generic.List<UIView>();
        /// <summary>The views opened so far; the active view is always among them.</summary>
        public System.Collections.Generic.IList<UIView> GetOpenUIViews()
        {
            if (ActiveView != null && !openViews.Exists(v => v.ViewId == ActiveView.Id)) openViews.Add(new UIView(ActiveView.Id));
            return openViews.ToArray();
        }
    }
}
