// Stand-in for Revit's API (Revit is the CAD host; it is not rebuilt here): plain in-memory behaviour.
namespace Autodesk.Revit.DB
{
    public class Categories
    {
        private readonly Document document;
        internal Categories(Document document) { this.document = document; }
        public Category get_Item(BuiltInCategory category) => Category.GetCategory(document, category);
    }
}
