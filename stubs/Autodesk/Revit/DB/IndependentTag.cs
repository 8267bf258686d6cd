// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A tag of one element in a view.</summary>
    public class IndependentTag : Element
    {
        public ElementId OwnerViewId { get; private set; }
        public Reference TaggedReference { get; private set; }
        public bool HasLeader { get; set; }
        public TagOrientation TagOrientation { get; set; }
        public XYZ TagHeadPosition { get; set; }
        public static IndependentTag Create(Document document, ElementId ownerViewId, Reference referenceToTag, bool addLeader, TagMode tagMode, TagOrientation tagOrientation, XYZ pnt) =>
            document.AddElement(new IndependentTag { OwnerViewId = ownerViewId, TaggedReference = referenceToTag, HasLeader = addLeader, TagOrientation = tagOrientation, TagHeadPosition = pnt });
    }
}
