// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class ViewPlan : View
    {
        public static ViewPlan Create(Document document, ElementId viewFamilyTypeId, ElementId levelId)
        {
            var level = (Level)document.GetElement(levelId);
            var view = document.AddElement(new ViewPlan { ViewType = ViewType.EngineeringPlan, GenLevel = level, LevelId = levelId, TypeId = viewFamilyTypeId });
            view.Name = level.Name;
            return view;
        }
    }
}
