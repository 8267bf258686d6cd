using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 数据刷：把一个边缘构件实例的尺寸、编号与剖断线可见性传给同类实例（连续选取，Esc退出）
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class WallMemberDataBrush : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.WallMemberDataBrush", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            Function.DataBrush(uidoc.Document, uidoc, commandData);
            return Result.Succeeded;
        }
    }
}
