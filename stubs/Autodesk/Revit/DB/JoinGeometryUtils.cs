// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Joins kept by the document as ordered pairs (cutting element, cut element).</summary>
    public static class JoinGeometryUtils
    {
        private static List<KeyValuePair<int, int>> Joins(Document document) => document.geometryJoins;
        private static int Find(Document document, Element a, Element b) =>
            Joins(document).FindIndex(p => (p.Key == a.Id.IntegerValue && p.Value == b.Id.IntegerValue) || (p.Key == b.Id.IntegerValue && p.Value == a.Id.IntegerValue));
        public static bool AreElementsJoined(Document document, Element firstElement, Element secondElement) => Find(document, firstElement, secondElement) >= 0;
        public static void JoinGeometry(Document document, Element firstElement, Element secondElement)
        {
            if (Find(document, firstElement, secondElement) >= 0)
                throw new Exceptions.ArgumentException("The elements are already joined.");
            Joins(document).Add(new KeyValuePair<int, int>(firstElement.Id.IntegerValue, secondElement.Id.IntegerValue));
        }
        public static void UnjoinGeometry(Document document, Element firstElement, Element secondElement)
        {
            int i = Find(document, firstElement, secondElement);
            if (i < 0) throw new Exceptions.ArgumentException("The elements are not joined.");
            Joins(document).RemoveAt(i);
        }
        public static bool IsCuttingElementInJoin(Document document, Element firstElement, Element secondElement)
        {
            int i = Find(document, firstElement, secondElement);
            if (i < 0) throw new Exceptions.ArgumentException("The elements are not joined.");
            return Joins(document)[i].Key == firstElement.Id.IntegerValue;
        }
        public static void SwitchJoinOrder(Document document, Element firstElement, Element secondElement)
        {
            int i = Find(document, firstElement, secondElement);
            if (i < 0) throw new Exceptions.ArgumentException("The elements are not joined.");
            var p = Joins(document)[i];
            Joins(document)[i] = new KeyValuePair<int, int>(p.Value, p.Key);
        }
        public static ICollection<ElementId> GetJoinedElements(Document document, Element element) =>
            Joins(document).Where(p => p.Key == element.Id.IntegerValue || p.Value == element.Id.IntegerValue)
                .Select(p => new ElementId(p.Key == element.Id.IntegerValue ? p.Value : p.Key)).ToList();
    }
}
