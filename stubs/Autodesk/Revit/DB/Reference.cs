// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        public ElementId ElementId { get; }
        public ElementId LinkedElementId { get; set; } = ElementId.InvalidElementId;
        public XYZ GlobalPoint { get; set; }
        private string stable;
        /// <summary>"instance:0:INSTANCE:type:face:SURFACE" for a face of a family instance; a parsed reference keeps its text.</summary>
        public string ConvertToStableRepresentation(Document document)
        {
            if (stable != null) return stable;
            Element element = document.GetElement(ElementId);
            return element.UniqueId + ":0:INSTANCE:" + (document.GetElement(element.TypeId)?.UniqueId ?? element.UniqueId) + ":0:SURFACE";
        }
        public static Reference ParseFromStableRepresentation(Document document, string representation)
        {
            Element element = document.GetElement(representation.Split(':')[0]) ?? throw new System.ArgumentException("No element for the stable representation " + representation);
            return new Reference(element) { stable = representation };
        }
    }
}
