using System.IO;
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
            if (!plane_001001.GetRevitModelPath(doc, commandData, false))
            {
                message = "请先保存项目";
                return Result.Failed;
            }
            plane_001001.LoadModelRelateData();
            CSimModelRelateInfo modelRelate = plane_001001.ModelRelate.Find(m => m.IfActiv);
            if (modelRelate == null)
            {
                message = "没有关联的计算模型";
                return Result.Failed;
            }
            string columnPath = CreateRevitModel.ModelPath(plane_001001, modelRelate, ".Col");
            if (!File.Exists(columnPath))
            {
                message = "没有计算模型的柱数据：" + columnPath;
                return Result.Failed;
            }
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
