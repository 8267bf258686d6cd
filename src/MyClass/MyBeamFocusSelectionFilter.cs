using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System;
using System.Linq;

namespace MyClass
{
    public class MyBeamFocusSelectionFilter : ISelectionFilter
    {
        Autodesk.Revit.DB.Document doc = null;

        public MyBeamFocusSelectionFilter(Document document)
        {
            doc = document;
        }

        /// <summary>
        /// Needs both the generic annotation category and a name containing the beam focus
        /// annotation text, so other annotation families stay unpickable.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            if (elem.Category != null && elem.Category.Name == "常规注释")
            {
                if (elem.Name.Contains("梁集中标注"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false, so a pick can only take the whole element.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

}
