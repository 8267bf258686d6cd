using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace MyClass
{
    public class MyBeamSelectionFilter : ISelectionFilter
    {
        Autodesk.Revit.DB.Document doc = null;

        public MyBeamSelectionFilter(Document document)
        {
            doc = document;
        }

        /// <summary>
        /// Allows only elements whose category name is the structural framing category shown. The
        /// match is exact and depends on the UI language.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            if (elem.Category != null && elem.Category.Name == "结构框架")
                return true;
            return false;
        }

        /// <summary>
        /// Whole-element picking only; references are refused.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

}
