// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Joins are kept per document as ordered pairs: the first element of a pair cuts the second.</summary>
    public static class JoinGeometryUtils
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Document, List<ElementId[]>> joins = new System.Runtime.CompilerServices.ConditionalWeakTable<Document, List<ElementId[]>>();
        private static List<ElementId[]> Of(Document document) => joins.GetOrCreateValue(document);
        private static ElementId[] Find(Document document, Element a, Element b) => Of(document).FirstOrDefault(p => (p[0] == a.Id && p[1] == b.Id) || (p[0] == b.Id && p[1] == a.Id));
        public static bool AreElementsJoined(Document document, Element firstElement, Element secondElement) => Find(document, firstElement, secondElement) != null;
        public static void JoinGeometry(Document document, Element firstElement, Element secondElement)
        {
            if (AreElementsJoined(document, firstElement, secondElement)) throw new Exceptions.ArgumentsInconsistentException("The elements are already joined.");
            Of(document).Add(new[] { firstElement.Id, secondElement.Id });
        }
        public static void UnjoinGeometry(Document document, Element firstElement, Element secondElement)
        {
            ElementId[] pair = Find(document, firstElement, secondElement);
            if (pair == null) throw new Exceptions.ArgumentsInconsistentException("The elements are not joined.");
            Of(document).Remove(pair);
        }
        public static ICollection<ElementId> GetJoinedElements(Document document, Element element) =>
            Of(document).Where(p => p[0] == element.Id || p[1] == element.Id).Select(p => p[0] == element.Id ? p[1] : p[0]).ToList();
        public static bool IsCuttingElementInJoin(Document document, Element firstElement, Element secondElement)
        {
            ElementId[] pair = Find(document, firstElement, secondElement);
            if (pair == null) throw new Exceptions.ArgumentsInconsistentException("The elements are not joined.");
            return pair[0] == firstElement.Id;
        }
        public static void SwitchJoinOrder(Document document, Element firstElement, Element secondElement)
        {
            ElementId[] pair = Find(document, firstElement, secondElement);
            if (pair == null) throw new Exceptions.ArgumentsInconsistentException("The elements are not joined.");
            ElementId t = pair[0]; pair[0] = pair[1]; pair[1] = t;
        }
    }
}
