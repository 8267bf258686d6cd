// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ElementSet : List<Element>
    {
        public int Size => Count;
        public bool IsEmpty => Count == 0;
        public void Insert(Element element) => Add(element);
    }
}
