// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class EdgeArrayArray : IEnumerable<EdgeArray>
    {
        private readonly List<EdgeArray> loops = new List<EdgeArray>();
        public int Size => loops.Count;
        public void Append(EdgeArray loop) { loops.Add(loop); }
        public IEnumerator<EdgeArray> GetEnumerator() => loops.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
