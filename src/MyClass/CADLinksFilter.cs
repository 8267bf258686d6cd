/*
 * Limits a Revit pick to elements whose category name equals the text of their own parameter named
 * 名称. Any reference is accepted.
 */
using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MyClass
{
    public class CADLinksFilter : ISelectionFilter
    {
        Document doc = null;
        public CADLinksFilter(Document document)
        {
            doc = document;
        }
        public bool AllowElement(Element elem)
        {
            string elefamilyname;
            // Elements without a category are rejected before Category.Name is read.
            if (elem.Category == null)
            {
                return false;
            }
            elefamilyname = elem.Category.Name;
            
            string para = null;
            // If several parameters carry that name, the last one read wins. If there is none,
            // para stays null, so the comparison below fails for any named category.
            foreach (Parameter p in elem.Parameters)
            {
                if (p.Definition.Name == "名称")
                {
                    para = p.AsString();
                }
            }
            if (elefamilyname == para)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
