/*
 * Selection filter that accepts any element and refuses any reference, so a pick returns only
 * whole elements.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MyProjectInfo;
using System.Timers;
using System.Windows.Controls;

namespace MyClass
{
    public class FrameSelectFilter : ISelectionFilter
    {
        /// <summary>
        /// Holds the FrameSelectInfor given to the constructor.
        /// </summary>
        FrameSelectInfor selectInfo = null;
        public FrameSelectFilter(FrameSelectInfor SelectInfo)
        {
            selectInfo = SelectInfo;
        }
        public bool AllowElement(Element elem)
        {
            return true;
        }
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
