using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 平面校审：检查当前结构平面的梁、柱、墙、板关系，列出问题并以云线标记
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class PlaneCheckCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.PlaneCheckCommand", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            Function.PlaneCheck(commandData);
            return Result.Succeeded;
        }
    }
}
