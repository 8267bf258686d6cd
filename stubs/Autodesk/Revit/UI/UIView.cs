// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    /// <summary>An open view window; it keeps the corners it was last zoomed to.</summary>
    public class UIView
    {
        private IList<XYZ> corners = new List<XYZ>();
        internal UIView(ElementId viewId) { ViewId = viewId; }
        public ElementId ViewId { get; }
        public void ZoomAndCenterRectangle(XYZ viewCorner1, XYZ viewCorner2) { corners = new List<XYZ> { viewCorner1, viewCorner2 }; }
        /// <summary>The view window's place on the screen; the stand-in's windows are all 1280 by 800 at the origin.</summary>
        public Rectangle GetWindowRectangle() => new Rectangle(0, 0, 1280, 800);
        public IList<XYZ> GetZoomCorners() => new List<XYZ>(corners);
        /// <summary>Zooms to the whole view; the kept corners are cleared.</summary>
        public void ZoomToFit() { corners = new List<XYZ>(); }
    }
}
