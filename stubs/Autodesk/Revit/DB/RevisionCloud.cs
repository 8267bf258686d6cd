// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>A cloud drawn in a view around closed curves, belonging to a revision; it carries 注释 and 修订.</summary>
    public class RevisionCloud : Element
    {
        private List<Curve> curves;
        public ElementId OwnerViewId { get; private set; }
        public ElementId RevisionId { get; set; }
        public IList<Curve> GetSketchCurves() => new List<Curve>(curves);
        public static RevisionCloud Create(Document document, View view, ElementId revisionId, IList<Curve> curves)
        {
            if (curves == null || curves.Count == 0) throw new Exceptions.ArgumentsInconsistentException("The curves must not be empty.");
            var cloud = document.AddElement(new RevisionCloud { curves = new List<Curve>(curves), OwnerViewId = view.Id, RevisionId = revisionId, Category = Category.GetCategory(document, BuiltInCategory.OST_RevisionClouds) });
            cloud.Add(new Parameter("注释", StorageType.String));
            cloud.Add(new Parameter("修订", StorageType.String));
            return cloud;
        }
    }
}
