using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyClass;
using MyFunction;
using MyWindows;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 构件更新锁定：锁定或解锁构件，以颜色标出（打开非模态窗体，操作由外部事件执行）
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class MemReNewCommand : IExternalCommand
    {
        public MemReNewForm Window;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.MemReNewCommand", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;
            MemReNewEvent handler = new MemReNewEvent(doc) { commandData = commandData };
            ExternalEvent exEvent = ExternalEvent.Create(handler);
            Window = new MemReNewForm(handler, exEvent);
            Window.Show();
            return Result.Succeeded;
        }
    }
}
