using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 箍筋放样：由选取的边缘构件详图生成其箍筋放样详图（连续选取，Esc退出）
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class WallMemberStirrupLoft : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.WallMemberStirrupLoft", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            Function.CreatStirFY(uidoc.Document, uidoc, commandData);
            return Result.Succeeded;
        }
    }
}
