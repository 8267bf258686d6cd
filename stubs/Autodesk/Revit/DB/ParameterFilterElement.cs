// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A named view filter over categories with rules.</summary>
    public class ParameterFilterElement : Element
    {
        public ICollection<ElementId> Categories { get; private set; }
        public IList<FilterRule> Rules { get; private set; } = new List<FilterRule>();
        public static ParameterFilterElement Create(Document document, string name, ICollection<ElementId> categories)
        {
            if (new FilteredElementCollector(document).OfClass(typeof(ParameterFilterElement)).Any(e => e.Name == name))
                throw new System.ArgumentException("The name is already in use by another filter.");
            return document.AddElement(new ParameterFilterElement { Name = name, Categories = categories.ToList() });
        }
        public void SetRules(IList<FilterRule> rules) { Rules = rules.ToList(); }
    }
}
