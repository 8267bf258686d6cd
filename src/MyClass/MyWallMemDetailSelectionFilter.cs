/*
 * Selection filter that lets through only elements whose Name exactly matches one of a fixed set
 * of detail family names, several of which also have a mirrored variant. The same name check runs
 * twice: on elements directly, and on picked references, which are resolved through the stored
 * document.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace MyClass
{
    public class MyWallMemDetailSelectionFilter : ISelectionFilter
    {
        Document doc = null;
        /// <summary>
        /// The document is needed only so that AllowReference can turn a reference into its
        /// element.
        /// </summary>
        public MyWallMemDetailSelectionFilter(Document document)
        {
            doc = document;
        }
        public bool AllowElement(Element elem)
        {
            // Because the checks form an else-if chain, n can reach at most 1; any non-zero value
            // means the name matched.
            int n = 0;
            if (elem.Name == "L字形_详图_边缘构件") { n++; }
            else if (elem.Name == "一字形_详图_边缘构件") { n++; }
            else if (elem.Name == "T字形_详图_边缘构件") { n++; }
            else if (elem.Name == "T字形+端柱_详图_边缘构件") { n++; }
            else if (elem.Name == "Z字形_详图_边缘构件" || elem.Name == "Z字形_详图_边缘构件(镜像)") { n++; }
            else if (elem.Name == "十字形_详图_边缘构件") { n++; }
            else if (elem.Name == "类F字形_详图_边缘构件" || elem.Name == "类F字形_详图_边缘构件(镜像)") { n++; }
            else if (elem.Name == "F字形_详图_边缘构件" || elem.Name == "F字形_详图_边缘构件(镜像)") { n++; }

            if (n != 0) return true;
            else return false;
        }
        public bool AllowReference(Reference reference, XYZ position)
        {
            int n = 0;
            // Each condition looks up the element again through doc.GetElement. The comparison is
            // exact and case-sensitive, so a name with any other suffix is refused.
            if (doc.GetElement(reference).Name == "L字形_详图_边缘构件") { n++; }
            else if (doc.GetElement(reference).Name == "一字形_详图_边缘构件") { n++; }
            else if (doc.GetElement(reference).Name == "T字形_详图_边缘构件") { n++; }
            else if (doc.GetElement(reference).Name == "T字形+端柱_详图_边缘构件") { n++; }
            else if (doc.GetElement(reference).Name == "Z字形_详图_边缘构件" || doc.GetElement(reference).Name == "Z字形_详图_边缘构件(镜像)") { n++; }
            else if (doc.GetElement(reference).Name == "十字形_详图_边缘构件") { n++; }
            else if (doc.GetElement(reference).Name == "类F字形_详图_边缘构件" || doc.GetElement(reference).Name == "类F字形_详图_边缘构件(镜像)") { n++; }
            else if (doc.GetElement(reference).Name == "F字形_详图_边缘构件" || doc.GetElement(reference).Name == "F字形_详图_边缘构件(镜像)") { n++; }

            if (n != 0) return true;
            else return false;
        }
    }
}
