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
    /// 边缘构件详图：由墙柱上的计算配筋，得到当前楼层平面的边缘构件配筋并绘制详图（一个绘图楼层组一张详图）
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class WallMemberDetail : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.WallMemberDetail", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            Document doc = uidoc.Document;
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
            WALL001002 wall_001002 = ActivePlotFloors(doc, plane_001001);
            if (wall_001002.PlotFloorList.Count == 0)
            {
                message = "没有激活的计算模型，或当前视图不是楼层平面！";
                return Result.Failed;
            }
            Function.ReinMappedToMemAndDraw(doc, uidoc, commandData, new WALL001001(), wall_001002, plane_002001, new List<CSimTotalFloorHeight>());
            return Result.Succeeded;
        }

        /// <summary>
        /// 当前楼层平面为一个绘图楼层组：下一层标高至该层标高（m，该层平面的墙柱以该层为顶），激活的计算模型
        /// </summary>
        public static WALL001002 ActivePlotFloors(Document doc, PLANE001001 plane_001001)
        {
            WALL001002 wall_001002 = new WALL001002();
            ViewPlan view = doc.ActiveView as ViewPlan;
            List<int> modelIds = plane_001001.ModelRelate.Where(o => o.IfActiv).Select(o => o.ModelId).ToList();
            if (view == null || view.GenLevel == null || modelIds.Count == 0)
            {
                return wall_001002;
            }
            List<double> elevations = new FilteredElementCollector(doc).OfClass(typeof(Level)).Cast<Level>()
                .Select(o => o.Elevation * 0.3048).Where(o => o <= view.GenLevel.Elevation * 0.3048 + 0.001).OrderByDescending(o => o).Take(2).Reverse().ToList();
            if (elevations.Count < 2)
            {
                return wall_001002;
            }
            WallPlotFloorInfo plotFloor = new WallPlotFloorInfo();
            plotFloor.PlotName = view.Name;
            plotFloor.PlotFloorLevel = elevations[0].ToString("f3") + "~" + elevations[1].ToString("f3");
            plotFloor.LevelList.AddRange(elevations);
            plotFloor.ModeIdList.AddRange(modelIds);
            wall_001002.PlotFloorList.Add(plotFloor);
            return wall_001002;
        }
    }
}
