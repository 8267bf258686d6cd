using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Point = System.Drawing.Point;

namespace MyClass
{
    public class MyPlanSelectionFilter : ISelectionFilter
    {
        Autodesk.Revit.DB.Document doc = null; 

        public MyPlanSelectionFilter(Document document)
        {
            doc = document ; 
        }

        /// <summary>
        /// Lets the user pick only elements whose category name is the floor category shown; the
        /// name is compared literally, so it matches only a Revit UI in that language.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            if (elem.Category != null && elem.Category.Name == "楼板")
                return true;
            return false;
        }

        /// <summary>
        /// Returning false blocks picking sub-element references such as faces and edges.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

}
