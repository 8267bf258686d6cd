// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Filters the document's elements; each call narrows the set.</summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> items;
        public FilteredElementCollector(Document document) { items = document.Elements; }
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            var view = document.GetElement(viewId) as View;
            items = document.Elements.Where(e => !(e is ElementType) && (view?.GenLevel == null || e.LevelId == view.GenLevel.Id || e.LevelId == ElementId.InvalidElementId));
        }
        public FilteredElementCollector(Document document, ICollection<ElementId> ids) { items = ids.Select(document.GetElement).Where(e => e != null); }
        private FilteredElementCollector Narrow(Func<Element, bool> test) { items = items.Where(test).ToList(); return this; }
        public FilteredElementCollector OfClass(Type type) => Narrow(type.IsInstanceOfType);
        public FilteredElementCollector WherePasses(ElementFilter filter) => Narrow(filter.PassesFilter);
        public FilteredElementCollector OfCategory(BuiltInCategory category) => Narrow(e => e.Category != null && e.Category.BuiltInCategory == category);
        public FilteredElementCollector OfCategoryId(ElementId id) => OfCategory((BuiltInCategory)id.IntegerValue);
        public FilteredElementCollector WhereElementIsNotElementType() => Narrow(e => !(e is ElementType));
        public FilteredElementCollector WhereElementIsElementType() => Narrow(e => e is ElementType);
        public IList<Element> ToElements() => items.ToList();
        public ICollection<ElementId> ToElementIds() => items.Select(e => e.Id).ToList();
        public Element FirstElement() => items.FirstOrDefault();
        public ElementId FirstElementId() => FirstElement()?.Id ?? ElementId.InvalidElementId;
        public int GetElementCount() => items.Count();
        public IEnumerator<Element> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
