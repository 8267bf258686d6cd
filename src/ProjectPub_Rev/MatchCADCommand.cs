using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyClass;
using MyFunction;
using MyWindows;

namespace ProjectPub_Rev
{
    /// <summary>
    /// CAD匹配：按CAD链接中的梁、柱、墙线移动Revit构件（打开非模态窗体，操作由外部事件执行）
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class MatchCADCommand : IExternalCommand
    {
        public MatchCADForm Window;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.MatchCADCommand", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;
            MatchCADEvent handler = new MatchCADEvent(commandData, doc);
            ExternalEvent exEvent = ExternalEvent.Create(handler);
            Window = new MatchCADForm(handler, exEvent);
            Window.Show();
            return Result.Succeeded;
        }
    }
}
