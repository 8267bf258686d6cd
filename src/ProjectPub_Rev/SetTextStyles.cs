using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;
using MyProjectInfo;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 文字样式：按文字样式设置（PLANE009001）修改尺寸标注与文字注释的字体、大小和宽度系数。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class SetTextStyles : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("PLANE009001", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;
            PLANE009001 plane009001 = new PLANE009001();
            plane009001.LoadData(commandData);
            if (plane009001.TextTypeList.Count == 0)
            {
                message = "没有文字样式设置";
                return Result.Cancelled;
            }
            Function.ChangFontType1(doc, plane009001);
            Function.ChangFontType2(doc, plane009001);
            return Result.Succeeded;
        }
    }
}
