/*
 * Restricts Revit picks to elements whose category name is one of the enabled names 结构框架, 结构柱, 楼板
 * or 墙. The four flags combine as a union, so enabling none rejects everything. The same test is
 * applied to the element behind each picked reference.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MyClass
{
    public class MemSelectionFilter : ISelectionFilter
    {
        Document doc = null;
        bool ifbeam = false;
        bool ifcolumn = false;
        bool ifplate = false;
        bool ifwall = false;
        public MemSelectionFilter(Document document, bool ifBeam, bool ifColumn, bool ifPlate, bool ifWall)
        {
            doc = document;
            ifbeam = ifBeam;
            ifcolumn = ifColumn;
            ifplate = ifPlate;
            ifwall = ifWall;
        }
        public bool AllowElement(Element elem)
        {
            // Names are compared as exact strings. With ifbeam and ifwall both true, a 结构框架
            // element and a 墙 element each pass, while a 结构柱 element does not.
            bool b = false;
            if (elem.Category == null)
            {
                return b;
            }
            if (ifbeam == true)
            {
                if (elem.Category.Name == "结构框架")
                {
                    b = true;
                }
            }
            if (ifcolumn == true)
            {
                if (elem.Category.Name == "结构柱")
                {
                    b = true;
                }
            }
            if (ifplate == true)
            {
                if (elem.Category.Name == "楼板")
                {
                    b = true;
                }
            }
            if (ifwall == true)
            {
                if (elem.Category.Name == "墙")
                {
                    b = true;
                }
            }
            return b;
        }
        public bool AllowReference(Reference reference, XYZ position)
        {
            // The referenced element is looked up again for each enabled flag, and its category
            // name is compared the same way as in AllowElement.
            bool b = false;
            if (ifbeam == true)
            {
                if (doc.GetElement(reference).Category.Name == "结构框架")
                {
                    b = true;
                }
            }
            if (ifcolumn == true)
            {
                if (doc.GetElement(reference).Category.Name == "结构柱")
                {
                    b = true;
                }
            }
            if (ifplate == true)
            {
                if (doc.GetElement(reference).Category.Name == "楼板")
                {
                    b = true;
                }
            }
            if (ifwall == true)
            {
                if (doc.GetElement(reference).Category.Name == "墙")
                {
                    b = true;
                }
            }
            return b;
        }
    }
}
