using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;
using MyProjectInfo;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 墙柱配筋映射：把关联计算模型（ID&lt;n&gt;.wall、ID&lt;n&gt;.Col）的墙、柱计算配筋写入Revit墙、柱的"计算配筋_TORBELOR"
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class WallReinMapping : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.WallReinMapping", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;
            PLANE001001 plane_001001 = new PLANE001001();
            if (!plane_001001.GetRevitModelPath(doc, commandData, false))
            {
                message = "请先保存项目并关联计算模型！";
                return Result.Failed;
            }
            plane_001001.LoadModelRelateData();
            PLANE002001 plane_002001 = new PLANE002001();
            plane_002001.GetRevitModelPath(doc, commandData, InSeed: false);
            plane_002001.LoadData();
            WALL001002 wall_001002 = WallMemberDetail.ActivePlotFloors(doc, plane_001001);
            CSimModelRelateInfo modelRelate = plane_001001.ModelRelate.FirstOrDefault(o => o.IfActiv);
            if (modelRelate == null || wall_001002.PlotFloorList.Count == 0)
            {
                message = "没有激活的计算模型，或当前视图不是楼层平面！";
                return Result.Failed;
            }
            double intensity = 0;
            List<CSimTotalFloorHeight> floorHeights = Function.ReinMappedToRev(doc, commandData, plane_001001, plane_002001, modelRelate, wall_001002, ref intensity);
            if (floorHeights.Count < wall_001002.PlotFloorList.SelectMany(o => o.ModeIdList).Distinct().Count())
            {
                message = "计算配筋数据读取失败！";
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
