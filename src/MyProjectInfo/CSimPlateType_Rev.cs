/*
 * Links a plate type index and thickness H to the plate element's id.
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
    public class CSimPlateType_Rev
    {
        public int TypeIndex;
        public int H;
        public ElementId PlateEleID;
    }
}
