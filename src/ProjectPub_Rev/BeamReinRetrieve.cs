using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 提取梁配筋：按计算结果得出当前楼层各梁的配筋，读回平面中已有的梁平法标注（位置与关联），同步到梁的配筋参数。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class BeamReinRetrieve : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.BeamReinRetrieve", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            return BeamReinPlot.Plot(commandData, ref message, false);
        }
    }
}
