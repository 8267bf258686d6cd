// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CategorySet : IEnumerable<Category>
    {
        private readonly List<Category> items = new List<Category>();
        public bool Insert(Category category)
        {
            if (category == null || items.Contains(category)) return false;
            items.Add(category);
            return true;
        }
        public bool Contains(Category category) => items.Contains(category);
        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;
        public IEnumerator<Category> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
