// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class DimensionSegmentArray
    {
        private readonly List<DimensionSegment> items = new List<DimensionSegment>();
        public int Size => items.Count;
        public DimensionSegment this[int index] => items[index];
        public void Append(DimensionSegment segment) => items.Add(segment);
    }
}
