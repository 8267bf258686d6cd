using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;
using MyProjectInfo;
using MyWindows;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 边缘构件平面图：在当前楼层平面中找出边缘构件与普通墙身，绘制其轮廓、编号
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class WallMemberPlan : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.WallMemberPlan", commandData)) return Result.Failed;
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
            WALL001002 wall_001002 = WallMemberDetail.ActivePlotFloors(doc, plane_001001);
            if (wall_001002.PlotFloorList.Count == 0)
            {
                message = "没有激活的计算模型，或当前视图不是楼层平面！";
                return Result.Failed;
            }
            WallPlotFloorInfo plotFloor = wall_001002.PlotFloorList[0];
            WALL001001 wall_001001 = new WALL001001();
            CSimProject_Rev project_Rev = new CSimProject_Rev(commandData);
            project_Rev.MyWinPro = new TheWindows(Function.GetWindowRectangle(commandData));
            project_Rev.MyWinPro.Show();
            try
            {
                project_Rev.GetActiveFloorInfo_Rev(doc);
                project_Rev.GetWallInfo_Rev(doc, plotFloor.ModeIdList);
                project_Rev.GetColumnInfo_Rev(doc, plotFloor.ModeIdList);
                List<XYZ> YBZPtList = new List<XYZ>();
                project_Rev.AnalyseRevit_Rev(doc, wall_001001, plotFloor, false, false, YBZPtList, new CSimTotalInfo_Rev().Intensity);
                project_Rev.PackageRevitData_Rev(YBZPtList);
                project_Rev.GetWallMemberType_Rev(doc, wall_001001);
                project_Rev.FamilyLoaing_Member_Plane(doc, wall_001001);
                project_Rev.DrawToPlane_Rev(doc, wall_001001);
                project_Rev.CreatMemberNum_Rev(doc, wall_001001);
                project_Rev.CreatComNum_Rev(doc, wall_001001);
            }
            finally
            {
                project_Rev.MyWinPro.Close();
            }
            return Result.Succeeded;
        }
    }
}
