using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyClass;
using MyFunction;
using MyProjectInfo;
using MyWindows;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 提取梁配筋：读取当前楼层平面中已有的梁平法标注，写回梁跨并同步到梁的配筋参数。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class BeamReinRetrieve : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.BeamReinRetrieve", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;
            ViewPlan view = doc.ActiveView as ViewPlan;
            if (view == null || view.GenLevel == null)
            {
                message = "请在楼层平面视图中提取梁配筋";
                return Result.Failed;
            }
            BEAM001001 beam_001001 = new BEAM001001();
            CSimProject_Rev MidPro = new CSimProject_Rev(commandData);
            MidPro.MyWinPro = new TheWindows(Function.GetWindowRectangle(commandData));
            MidPro.MyWinPro.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle));
            try
            {
                // 当前楼层的柱、墙及梁跨（连同梁上记录的标注Id），按绘制时的方法组成梁构件
                MidPro.GetTheFloorInfo_Rev(doc, view.Name);
                MidPro.GetColumnInfo_Rev(doc, view.GenLevel.Id, 1);
                MidPro.GetWallInfo_Rev(doc, view.GenLevel.Id, 1);
                MidPro.GetBeamSpanInfo_Rev(doc, -1, false, "", 1, view);
                MidPro.BuildReleBCW();
                MidPro.GetBeamSpanCutLine(true);
                MidPro.GetBeamSpanLink(30, 50, beam_001001);
                MidPro.GetBeamSpanAlineType();
                MidPro.GetBeamSpanCross(30);
                MidPro.BeamSpanPartition();

                // 读回标注并写入梁的参数
                MidPro.ReleDataRetrieve(doc, view);
                MidPro.RetrieveSubStriiPlaceInfor();
                MidPro.ReinDataToBeamSpan(doc, beam_001001);
            }
            finally
            {
                MidPro.MyWinPro.Close();
            }
            return Result.Succeeded;
        }
    }
}
