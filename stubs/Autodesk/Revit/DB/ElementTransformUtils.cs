// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public static class ElementTransformUtils
    {
        public static void MoveElement(Document document, ElementId elementId, XYZ translation)
        {
            Element element = document.GetElement(elementId);
            if (element is Instance instance) instance.Transform = Transform.CreateTranslation(translation) * instance.Transform;
            else element.Location?.Move(translation);
        }
    }
}
