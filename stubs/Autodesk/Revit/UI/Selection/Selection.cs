// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>
    /// Picks come from queues that the caller fills, one entry a pick; an empty queue throws
    /// OperationCanceledException, as Esc does in Revit. A pick that the filter refuses is skipped.
    /// A PointOnElement pick takes the point picked on the element from Points (its GlobalPoint).
    /// </summary>
    public class Selection
    {
        private readonly Document document;
        private ICollection<ElementId> selected = new List<ElementId>();
        public Selection(Document document) { this.document = document; }
        public Queue<IList<Element>> Picks { get; } = new Queue<IList<Element>>();
        public Queue<XYZ> Points { get; } = new Queue<XYZ>();
        private IList<Element> Next(ISelectionFilter filter)
        {
            if (Picks.Count == 0) throw new Autodesk.Revit.Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return Picks.Dequeue().Where(e => filter == null || filter.AllowElement(e)).ToList();
        }
        public Reference PickObject(ObjectType type) => PickObject(type, null, null);
        public Reference PickObject(ObjectType type, string prompt) => PickObject(type, null, prompt);
        public Reference PickObject(ObjectType type, ISelectionFilter filter) => PickObject(type, filter, null);
        public Reference PickObject(ObjectType type, ISelectionFilter filter, string prompt)
        {
            while (true) { var pick = Next(filter); if (pick.Count > 0) return new Reference(pick[0]) { GlobalPoint = type == ObjectType.PointOnElement ? PickPoint() : null }; }
        }
        public IList<Reference> PickObjects(ObjectType type) => PickObjects(type, null, null);
        public IList<Reference> PickObjects(ObjectType type, string prompt) => PickObjects(type, null, prompt);
        public IList<Reference> PickObjects(ObjectType type, ISelectionFilter filter) => PickObjects(type, filter, null);
        public IList<Reference> PickObjects(ObjectType type, ISelectionFilter filter, string prompt) => Next(filter).Select(e => new Reference(e)).ToList();
        public IList<Element> PickElementsByRectangle() => Next(null);
        public IList<Element> PickElementsByRectangle(string prompt) => Next(null);
        public IList<Element> PickElementsByRectangle(ISelectionFilter filter) => Next(filter);
        public IList<Element> PickElementsByRectangle(ISelectionFilter filter, string prompt) => Next(filter);
        public XYZ PickPoint() => PickPoint("");
        public XYZ PickPoint(string prompt)
        {
            if (Points.Count == 0) throw new Autodesk.Revit.Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return Points.Dequeue();
        }
        public ICollection<ElementId> GetElementIds() => selected.ToList();
        public void SetElementIds(ICollection<ElementId> ids) { selected = ids.ToList(); }
    }
}
