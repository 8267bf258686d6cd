using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 添加共享参数：把 ShareParameters.txt 中插件的共享参数绑定到柱、墙、梁、板和标高。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class CreateShareParameters : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("PUB002001", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;
            Function.CreatShareParameters(commandData, doc);
            return Result.Succeeded;
        }
    }
}
