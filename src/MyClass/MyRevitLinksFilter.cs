/*
 * Selection filter that lets the user pick only RevitLinkInstance elements; references are always
 * refused.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace MyClass
{
    public class MyRevitLinksFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem is RevitLinkInstance) return true;
            else return false;
        }
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
