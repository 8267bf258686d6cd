// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Definitions : IEnumerable<Definition>
    {
        internal readonly List<Definition> items = new List<Definition>();
        public Definition get_Item(string name) => items.FirstOrDefault(d => d.Name == name);
        public int Size => items.Count;
        public IEnumerator<Definition> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
