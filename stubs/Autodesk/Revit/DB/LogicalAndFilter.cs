// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class LogicalAndFilter : ElementFilter
    {
        private readonly ElementFilter first, second;
        public LogicalAndFilter(ElementFilter filter1, ElementFilter filter2) { first = filter1; second = filter2; }
        public override bool PassesFilter(Element element) => first.PassesFilter(element) && second.PassesFilter(element);
    }
}
