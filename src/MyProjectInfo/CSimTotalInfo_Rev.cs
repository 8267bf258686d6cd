/*
 * Holds project-wide analysis settings. The constructor sets MBASE to 1 and Intensity to 7, and
 * leaves SWH at 0.
 */
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using Transaction = Autodesk.Revit.DB.Transaction;
using MyFunction;
namespace MyProjectInfo
{
    public class CSimTotalInfo_Rev
    {
        public int MBASE;
        public double Intensity;
        public double SWH;
        public int MinWallLong = 1500;
        public int MaxBeamAng = 35;
        public CSimTotalInfo_Rev()
        {
            MBASE = 1;
            Intensity = 7;
        }
    }
}
