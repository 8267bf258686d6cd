using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyClass;
using MyFunction;
using MyWindows;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 快捷平面操作：楼板、梁升降，叠合板，变截面梁（打开非模态窗体，操作由外部事件执行）
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class PlaneQuickCommand : IExternalCommand
    {
        public PlaneQuickForm Window;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.PlaneQuickCommand", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;
            PlaneQuickEvent handler = new PlaneQuickEvent("快捷平面操作", commandData, doc);
            ExternalEvent exEvent = ExternalEvent.Create(handler);
            Window = new PlaneQuickForm(handler, exEvent);
            Window.Show();
            return Result.Succeeded;
        }
    }
}
