/*
 * Moves Revit to a stored floor view, zooms to the check point and marks that point with a
 * revision cloud. Execute sets the active view first, then finds its open UI view and zooms to a
 * square around TheCheck.CentPt. It then opens a transaction, creates a new Revision and draws a
 * square cloud around the same point in the active view.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;

namespace MyClass
{
    public class ExecuteEvent : IExternalEventHandler
    {
        /// <summary>
        /// Execute reads TheFloorView, CentPt and TheCloudDist from this object, so the caller must
        /// fill them in before raising the event.
        /// </summary>
        public MyProjectInfo.CSimCheckRes TheCheck = new MyProjectInfo.CSimCheckRes();
        public void Execute(UIApplication app)
        {
            Document doc = app.ActiveUIDocument.Document;
            UIDocument uidoc = app.ActiveUIDocument;

            // The view must be switched first, because the lookup below matches open UI views
            // against doc.ActiveView.
            uidoc.ActiveView = TheCheck.TheFloorView;

            XYZ pt = TheCheck.CentPt;
            // The zoom rectangle reaches 60 units each way from the centre, giving a 120-by-120
            // window with Z set to 0.
            XYZ pt1 = new XYZ(pt.X - 60, pt.Y - 60, 0);
            XYZ pt2 = new XYZ(pt.X + 60, pt.Y + 60, 0);

            var uiviews = uidoc.GetOpenUIViews();
            UIView uiView = null;
            foreach (var cur in uiviews)
            {
                // Only the first open UI view whose id equals the active view's id is kept.
                if (cur.ViewId == doc.ActiveView.Id) { uiView = cur; break; }
            }

            uiView.ZoomAndCenterRectangle(pt1, pt2);

            using (var ts = new Transaction(doc, "填加云线标记"))
            {
                ts.Start();
                // Each run creates a separate Revision, so every cloud gets its own revision.
                Autodesk.Revit.DB.Revision revision_first = Autodesk.Revit.DB.Revision.Create(doc);
                List<Curve> boundaryLines = new List<Curve>();
                // The four lines trace a closed square clockwise from the top-left corner, with a
                // half-side of 1 + TheCloudDist; for example, TheCloudDist = 2 puts the corners at
                // ±3 in X and Y from CentPt.
                boundaryLines.Add(Line.CreateBound(pt + new XYZ(-1 - TheCheck.TheCloudDist, 1 + TheCheck.TheCloudDist, 0),
                    pt + new XYZ(1 + TheCheck.TheCloudDist, 1 + TheCheck.TheCloudDist, 0)));

                boundaryLines.Add(Line.CreateBound(pt + new XYZ(1 + TheCheck.TheCloudDist, 1 + TheCheck.TheCloudDist, 0),
                    pt + new XYZ(1 + TheCheck.TheCloudDist, -1 - TheCheck.TheCloudDist, 0)));

                boundaryLines.Add(Line.CreateBound(pt + new XYZ(1 + TheCheck.TheCloudDist, -1 - TheCheck.TheCloudDist, 0),
                    pt + new XYZ(-1 - TheCheck.TheCloudDist, -1 - TheCheck.TheCloudDist, 0)));

                boundaryLines.Add(Line.CreateBound(pt + new XYZ(-1 - TheCheck.TheCloudDist, -1 - TheCheck.TheCloudDist, 0),
                    pt + new XYZ(-1 - TheCheck.TheCloudDist, 1 + TheCheck.TheCloudDist, 0)));

                RevisionCloud revisionCloud = RevisionCloud.Create(doc, doc.ActiveView, revision_first.Id, boundaryLines);
                ts.Commit();
            }
        }
        public string GetName()
        {
            // The handler name is fixed text and does not depend on TheCheck.
            return "this is a Test";
        }
    }
}
