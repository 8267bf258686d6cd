/*
 * Stores one check result: its name, the floor view, the element id, a centre point and a cloud
 * distance.
 */
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using Transaction = Autodesk.Revit.DB.Transaction;
namespace MyProjectInfo
{
    public class CSimCheckRes
    {
        public string CheckName;
        public View TheFloorView;
        public ElementId TheId;
        public XYZ CentPt;
        public int TheCloudDist;
    }
}
