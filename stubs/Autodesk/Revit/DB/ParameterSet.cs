// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ParameterSet : List<Parameter>
    {
        public ParameterSet() { }
        public ParameterSet(IEnumerable<Parameter> items) : base(items) { }
        public int Size => Count;
        public bool IsEmpty => Count == 0;
    }
}
