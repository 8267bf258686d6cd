/*
 * Holds one shaded wall member's end coordinates, width and element identifiers, with flags and
 * numbers for the edge members at its start and end.
 */
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using Transaction = Autodesk.Revit.DB.Transaction;
namespace MyProjectInfo
{
    public class CSimShadeMember_Rev
    {
        public bool IfSt = false;//如果构造边缘构件Bool值true需要定义起始端领结缝长度
        public bool IfEnd = false;
        public int StEdge = 0;//如果构造边缘构件Bool值true需要定义起始端领结缝长度边缘构件编号
        /// <summary>
        /// The end edge number defaults to 2, while the start edge number defaults to 0.
        /// </summary>
        public int EndEdge = 2;
        public double Stx;
        public double Sty;
        public double Stz;
        public double Endx;
        public double Endy;
        public double Endz;
        public int Width;
        public string UniqueIdStrIns;
        public string UniqueIdStrGeo;
        public Autodesk.Revit.DB.ElementId FamilyInsId_P;
    }
}
