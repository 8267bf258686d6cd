using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace MyClass
{
    public class MyWallMemPlanSelectionFilter : ISelectionFilter
    {
        Autodesk.Revit.DB.Document doc = null;

        public MyWallMemPlanSelectionFilter(Document document)
        {
            doc = document;
        }

        /// <summary>
        /// Allows only elements whose name exactly equals one of the listed plan or detail
        /// edge-member family names, including mirrored variants; the category is not checked. A
        /// new shape must be added here and in AllowReference, or the two will disagree.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            // The if/else chain adds at most 1, so IfIn is either 0 or 1.
            int IfIn = 0;
            if (elem.Name== "L字形_平面")
                IfIn++;
            else if (elem.Name == "一字形_平面")
                IfIn++;
            else if (elem.Name == "T字形_平面")
                IfIn++;
            else if (elem.Name == "T字形+端柱_平面")
                IfIn++;
            else if (elem.Name == "Z字形_平面")
                IfIn++;
            else if (elem.Name == "Z字形_平面(镜像)")
                IfIn++;
            else if (elem.Name == "十字形_平面")
                IfIn++;
            else if (elem.Name == "类F字形_平面")
                IfIn++;
            else if (elem.Name == "类F字形_平面(镜像)")
                IfIn++;
            else if (elem.Name == "F字形_平面")
                IfIn++;
            else if (elem.Name == "F字形_平面(镜像)")
                IfIn++;
            else if (elem.Name == "非阴影区_平面")
                IfIn++;
            else if (elem.Name == "L字形_详图_边缘构件")
                IfIn++;
            else if (elem.Name == "一字形_详图_边缘构件")
                IfIn++;
            else if (elem.Name == "T字形_详图_边缘构件")
                IfIn++;
            else if (elem.Name == "T字形+端柱_详图_边缘构件")
                IfIn++;
            else if (elem.Name == "Z字形_详图_边缘构件")
                IfIn++;
            else if (elem.Name == "Z字形_详图_边缘构件(镜像)")
                IfIn++;
            else if (elem.Name == "十字形_详图_边缘构件")
                IfIn++;
            else if (elem.Name == "类F字形_详图_边缘构件")
                IfIn++;
            else if (elem.Name == "类F字形_详图_边缘构件(镜像)")
                IfIn++;
            else if (elem.Name == "F字形_详图_边缘构件")
                IfIn++;
            else if (elem.Name == "F字形_详图_边缘构件(镜像)")
                IfIn++;
            if (IfIn != 0)
                return true;
            return false;
        }

        /// <summary>
        /// Uses the same name list as AllowElement, looked up through the element behind the
        /// reference; every comparison calls doc.GetElement again, so the doc given to the
        /// constructor must be the one holding the picked element.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            int IfIn = 0;
            if (doc.GetElement(reference).Name == "L字形_平面")
                IfIn++;
            else if (doc.GetElement(reference).Name == "一字形_平面")
                IfIn++;
            else if (doc.GetElement(reference).Name == "T字形_平面")
                IfIn++;
            else if (doc.GetElement(reference).Name == "T字形+端柱_平面")
                IfIn++;
            else if (doc.GetElement(reference).Name == "Z字形_平面")
                IfIn++;
            else if (doc.GetElement(reference).Name == "Z字形_平面(镜像)")
                IfIn++;
            else if (doc.GetElement(reference).Name == "十字形_平面")
                IfIn++;
            else if (doc.GetElement(reference).Name == "类F字形_平面")
                IfIn++;
            else if (doc.GetElement(reference).Name == "类F字形_平面(镜像)")
                IfIn++;
            else if (doc.GetElement(reference).Name == "F字形_平面")
                IfIn++;
            else if (doc.GetElement(reference).Name == "F字形_平面(镜像)")
                IfIn++;
            else if (doc.GetElement(reference).Name == "非阴影区_平面")
                IfIn++;
            else if (doc.GetElement(reference).Name == "L字形_详图_边缘构件")
                IfIn++;
            else if (doc.GetElement(reference).Name == "一字形_详图_边缘构件")
                IfIn++;
            else if (doc.GetElement(reference).Name == "T字形_详图_边缘构件")
                IfIn++;
            else if (doc.GetElement(reference).Name == "T字形+端柱_详图_边缘构件")
                IfIn++;
            else if (doc.GetElement(reference).Name == "Z字形_详图_边缘构件")
                IfIn++;
            else if (doc.GetElement(reference).Name == "Z字形_详图_边缘构件(镜像)")
                IfIn++;
            else if (doc.GetElement(reference).Name == "十字形_详图_边缘构件")
                IfIn++;
            else if (doc.GetElement(reference).Name == "类F字形_详图_边缘构件")
                IfIn++;
            else if (doc.GetElement(reference).Name == "类F字形_详图_边缘构件(镜像)")
                IfIn++;
            else if (doc.GetElement(reference).Name == "F字形_详图_边缘构件")
                IfIn++;
            else if (doc.GetElement(reference).Name == "F字形_详图_边缘构件(镜像)")
                IfIn++;
            if (IfIn != 0)
                return true;
            return false;
        }
    }

}
