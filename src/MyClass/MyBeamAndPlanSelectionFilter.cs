using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Point = System.Drawing.Point;

namespace MyClass
{
    public class MyBeamAndPlanSelectionFilter : ISelectionFilter
    {
        Autodesk.Revit.DB.Document doc = null;

        public MyBeamAndPlanSelectionFilter(Document document)
        {
            doc = document;
        }

        /// <summary>
        /// Allows either structural framing or floors, matched by localized category name, so beams
        /// and slabs can be picked in one selection.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            if (elem.Category != null && (elem.Category.Name == "结构框架"|| elem.Category.Name == "楼板"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false, so sub-element references are never selected.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

}
