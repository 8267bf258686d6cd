// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    /// <summary>A drafting view: a view of its own that holds only view-specific elements.</summary>
    public class ViewDrafting : View
    {
        public static ViewDrafting Create(Document document, ElementId viewFamilyTypeId) =>
            document.AddElement(new ViewDrafting { ViewType = ViewType.DraftingView, TypeId = viewFamilyTypeId });
    }
}
