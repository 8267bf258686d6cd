using System.IO;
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
    /// 梁平法施工图：按计算模型的梁配筋结果，绘制当前楼层平面的梁集中标注与原位标注，并将配筋写入梁的参数。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class BeamReinPlot : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("ProjectPub_Rev.BeamReinPlot", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            return Plot(commandData, ref message, true);
        }

        /// <summary>
        /// 由计算结果与配筋规则得出当前楼层各梁的配筋。draw 为 true 时绘制标注；为 false 时（提取）读回视图中已有的
        /// 标注（位置与关联），不另绘制。两者最后都把配筋写入梁的参数。
        /// </summary>
        internal static Result Plot(ExternalCommandData commandData, ref string message, bool draw)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;
            ViewPlan view = doc.ActiveView as ViewPlan;
            if (view == null || view.GenLevel == null)
            {
                message = "请在楼层平面视图中" + (draw ? "绘制" : "提取") + "梁配筋";
                return Result.Failed;
            }
            // 计算模型的关联及其梁配筋数据（项目的[ProData]目录中的 ID<模型号>.Beam）
            PLANE001001 plane_001001 = new PLANE001001();
            if (!CreateRevitModel.FindActiveModel(doc, commandData, plane_001001, out CSimModelRelateInfo modelRelate, out string beamPath, ref message, ".Beam", "没有计算模型的梁配筋数据："))
                return Result.Failed;

            // 配筋规则与配筋倾向表（beam.set … beam6.set）；beam4、beam5、beam6 缺少时由各自的读入取默认值
            BEAM001001 beam_001001 = new BEAM001001();
            UserHabitTable userTable = new UserHabitTable();
            UserHabitTable2 userTable2 = new UserHabitTable2();
            UserHabitTable3 userTable3 = new UserHabitTable3();
            UserHabitTable4 userTable4 = new UserHabitTable4();
            try
            {
                userTable.LoadData(commandData);
                userTable.SecLoadData(commandData);
                userTable.ThirLoadData(commandData);
                userTable2.LoadData(commandData);
                userTable3.LoadData(commandData);
                userTable4.LoadData(commandData);
            }
            catch (FileNotFoundException e)
            {
                message = "缺少梁配筋设置文件：" + e.FileName;
                return Result.Failed;
            }

            CSimProject_Rev MidPro = new CSimProject_Rev(commandData);
            MidPro.MyWinPro = new TheWindows(Function.GetWindowRectangle(commandData));
            MidPro.MyWinPro.Show(new WindowWrapper(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle));
            try
            {
                // 计算模型：与当前楼层同标高的计算楼层参与配筋
                MidPro.LoadingBeamInfo_Rev(beamPath, modelRelate);
                // Revit模型：当前视图所在楼层的柱、墙、梁跨
                MidPro.GetTheFloorInfo_Rev(doc, view.Name);
                System.Collections.Generic.List<int> calFloorList = new System.Collections.Generic.List<int>();
                for (int i = 1; i <= MidPro.FloorNum; i++)
                {
                    if (MidPro.Floor[i].FloorLev == MidPro.Floor_Rev[1].FloorLev) calFloorList.Add(i);
                }
                if (calFloorList.Count == 0)
                {
                    message = "计算模型中没有与当前楼层同标高的楼层";
                    return Result.Failed;
                }
                MidPro.GetColumnInfo_Rev(doc, view.GenLevel.Id, 1);
                MidPro.GetWallInfo_Rev(doc, view.GenLevel.Id, 1);
                // 绘制时本层的梁都参与（配筋视图由绘制写入）；提取时只取配筋视图为当前视图的梁
                MidPro.GetBeamSpanInfo_Rev(doc, modelRelate.ModelId, true, "", draw ? 0 : 1, draw ? null : view);
                MidPro.BuildReleBCW();
                MidPro.GetBeamSpanCutLine(true);
                MidPro.GetBeamSpanType(doc, beam_001001);
                MidPro.GetBeamSpanLink(30, 50, beam_001001);
                MidPro.GetBeamSpanAlineType();
                MidPro.GetBeamSpanCross(30);
                MidPro.BeamSpanPartition();
                MidPro.GetBeamSpanAddStirr();

                // 计算配筋映射到梁跨，按规则与配筋表选筋并作规范检查
                MidPro.BeamReinMapp(calFloorList);
                MidPro.GetBeamSpanSub(beam_001001, calFloorList);
                MidPro.GetBeamControlRein(beam_001001, calFloorList, modelRelate);
                MidPro.GetBeamCompType(beam_001001);
                MidPro.CalBeamSpanStirrRein(beam_001001, userTable3);
                MidPro.CalBeamSpanAddStirrRein(beam_001001, view);
                MidPro.CalBeamSpanLumRein(beam_001001, userTable2);
                MidPro.CalBeamSpanUpRein(beam_001001, userTable, userTable4);
                MidPro.CalBeamSpanDownRein(beam_001001, userTable);
                // 规范检查的提示标在配筋文字的基准线上，故先算一次基准线
                MidPro.CalBeamReinTextLine(view);
                MidPro.StandardCheck(doc, beam_001001, userTable);
                MidPro.SetShowBeamText34(beam_001001);
                MidPro.BotReinCut(beam_001001);
                MidPro.GetBeamSpanSecAndReun(userTable2);
                MidPro.CalBeamFocusLabel(beam_001001);
                MidPro.GetNormalPosInfo(beam_001001);

                // 标注定位后绘制，或读回视图中已有的标注；再写入梁参数
                MidPro.CalBeamReinTextLine(view);
                if (draw)
                {
                    MidPro.CalBeamReinTextLoc();
                    MidPro.CalFocusBeamReinTextLoc();
                    System.Collections.Generic.List<FamilySymbol> faSyms = null;
                    MidPro.FamilyLoaing_Beam(doc, commandData, ref faSyms);
                    MidPro.DrawBeamReinText(doc, beam_001001);
                }
                else
                {
                    MidPro.ReleDataRetrieve(doc, view);
                    MidPro.RetrieveSubStriiPlaceInfor();
                }
                MidPro.ReinDataToBeamSpan(doc, beam_001001);
                // 规范检查等发现的问题在视图中以云线标记（ShowImportErrorInfo 的标记部分；其列表窗口为WPF窗口）
                MidPro.UpDateImportErrorInfo();
                PubConflict.PubMathMethod2.CreateCheckErrorCloud2(MidPro.ImportErrorInfo, doc);
            }
            finally
            {
                MidPro.MyWinPro.Close();
            }
            return Result.Succeeded;
        }
    }
}
