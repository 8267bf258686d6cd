// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Category
    {
        private static readonly Dictionary<BuiltInCategory, Category> known = new Dictionary<BuiltInCategory, Category>();
        // The names of a Chinese Revit, which the add-in compares against.
        private static readonly Dictionary<BuiltInCategory, string> names = new Dictionary<BuiltInCategory, string>
        {
            [BuiltInCategory.OST_Walls] = "墙", [BuiltInCategory.OST_Floors] = "楼板", [BuiltInCategory.OST_Levels] = "标高",
            [BuiltInCategory.OST_Grids] = "轴网", [BuiltInCategory.OST_StructuralColumns] = "结构柱",
            [BuiltInCategory.OST_StructuralFraming] = "结构框架", [BuiltInCategory.OST_DetailComponents] = "详图项目",
            [BuiltInCategory.OST_Lines] = "线", [BuiltInCategory.OST_Dimensions] = "尺寸标注",
            [BuiltInCategory.OST_RevisionClouds] = "云线批注",
        };
        private Category(BuiltInCategory id) { Id = new ElementId((int)id); Name = names.TryGetValue(id, out string n) ? n : id.ToString(); BuiltInCategory = id; }
        private Category(string name) { Id = ElementId.InvalidElementId; Name = name; BuiltInCategory = BuiltInCategory.INVALID; }
        /// <summary>A category that no BuiltInCategory names: a DWG file's own, or one of its layers.</summary>
        internal static Category Create(string name) => new Category(name);
        public ElementId Id { get; }
        public string Name { get; }
        public BuiltInCategory BuiltInCategory { get; }
        public static Category GetCategory(Document document, BuiltInCategory id)
        {
            lock (known)
            {
                if (!known.TryGetValue(id, out Category c)) known[id] = c = new Category(id);
                return c;
            }
        }
        public static Category GetCategory(Document document, ElementId id) => GetCategory(document, (BuiltInCategory)id.IntegerValue);
    }
}
