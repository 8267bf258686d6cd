// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The document's parameter bindings. A bound name lets Element.LookupParameter create the
    /// parameter on the elements of the binding's categories.
    /// </summary>
    public class BindingMap
    {
        private readonly Dictionary<string, Binding> bindings = new Dictionary<string, Binding>();
        internal BindingMap() { }
        public bool Insert(Definition key, Binding item) => Insert(key, item, BuiltInParameterGroup.INVALID);
        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            if (key == null || item == null || bindings.ContainsKey(key.Name)) return false;
            bindings[key.Name] = item;
            return true;
        }
        public bool Contains(Definition key) => key != null && bindings.ContainsKey(key.Name);
        public Binding get_Item(Definition key) => key != null && bindings.TryGetValue(key.Name, out Binding b) ? b : null;
        public int Size => bindings.Count;
        internal IEnumerable<string> Names => bindings.Keys;
        internal bool Binds(string name, Category category) =>
            bindings.TryGetValue(name, out Binding b) && (!(b is ElementBinding eb) || category != null && eb.Categories.Any(c => c.Id.IntegerValue == category.Id.IntegerValue));
    }
}
