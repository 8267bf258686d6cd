using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;
using MyProjectInfo;
using MyWindows;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 层高表：由计算模型的柱数据（项目的[ProData]目录中的 ID&lt;模型号&gt;.Col）求各层的标高、层高和柱砼等级，
    /// 在当前视图拾取的点放置结构层高表。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class PlaceFloorHeightTable : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("PUB001001", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            Document doc = uidoc.Document;
            PLANE001001 plane_001001 = new PLANE001001();
            if (!CreateRevitModel.FindActiveModel(doc, commandData, plane_001001, out CSimModelRelateInfo modelRelate, out string columnPath, ref message, ".Col", "没有计算模型的柱数据："))
                return Result.Failed;
            CSimProject_Rev proInfo = new CSimProject_Rev(commandData);
            proInfo.MyWinPro = new TheWindows(Function.GetWindowRectangle(commandData));
            proInfo.MyWinPro.Show();
            try
            {
                proInfo.LoadingColumnInfo_Rev(columnPath, modelRelate);
            }
            finally
            {
                proInfo.MyWinPro.Close();
            }
            //柱数据只含柱，表中只列柱砼等级
            CSimTotalFloorHeight floorTable = Function.GetFloorHeight(proInfo, false, plane_001001.IfColumn, false, false);
            try
            {
                XYZ point = uidoc.Selection.PickPoint("请拾取层高表的插入点");
                floorTable.CreateFloorTable(doc, doc.ActiveView, Function.SoftPath, 0, 0, 0, null, doc.ActiveView.Scale, point);
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
