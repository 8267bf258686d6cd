using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;
using MyProjectInfo;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 修改挑板节点：按节点窗口给出的修改（Change，没有时打开节点窗口），改动模型中该节点的全部构件，并保存构件编号。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class CorrectSlabEdgeDetails : IExternalCommand
    {
        /// <summary>对节点的修改</summary>
        public static CSimDetailChange_Rev Change;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("PLANE002001", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;
            if (!Function.CheckIfModelSave(commandData, doc)) return Result.Cancelled;
            PLANE002001 plane002001 = new PLANE002001();
            plane002001.GetRevitModelPath(doc, commandData);
            if (Change == null) DrawSlabEdgeDetail.ShowNodeWindow(plane002001);
            if (Change == null)
            {
                message = "没有要修改的节点";
                return Result.Cancelled;
            }
            CSimProDetailIds_Rev proIds = new CSimProDetailIds_Rev(plane002001.RevitModelPath, plane002001.RevitProName);
            proIds.CorrectDetail(doc, Change);
            Change = null;   //修改只做一次
            return Result.Succeeded;
        }
    }
}
