// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class ElementLevelFilter : ElementFilter
    {
        private readonly ElementId levelId;
        public ElementLevelFilter(ElementId levelId) { this.levelId = levelId; }
        public override bool PassesFilter(Element element) => element.LevelId == levelId;
    }
}
