using System.Collections.ObjectModel;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MyClass;
using MyFunction;
using MyProjectInfo;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 布置挑板节点：沿拾取的线布置节点的悬挑板、翻边和吊板，记下构件编号；
    /// 节点有支座时再在拾取的点画出节点详图。节点由节点窗口给出（Detail），没有时打开节点窗口。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class DrawSlabEdgeDetail : IExternalCommand
    {
        /// <summary>要布置的节点</summary>
        public static CSimDetail_Rev Detail;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("PLANE002001", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            UIDocument uidoc = commandData.Application.ActiveUIDocument;
            Document doc = uidoc.Document;
            if (!Function.CheckIfModelSave(commandData, doc)) return Result.Cancelled;
            PLANE002001 plane002001 = new PLANE002001();
            plane002001.GetRevitModelPath(doc, commandData);
            if (Detail == null) ShowNodeWindow(plane002001);
            if (Detail == null)
            {
                message = "请先选择要布置的节点";
                return Result.Cancelled;
            }
            if (Detail.OverhangPlateList == null) Detail.OverhangPlateList = new ObservableCollection<CSimDetailPlate_Rev>();
            if (Detail.ConcTurnupList == null) Detail.ConcTurnupList = new ObservableCollection<CSimDetailWall_Rev>();
            if (Detail.ConcHangerList == null) Detail.ConcHangerList = new ObservableCollection<CSimDetailWall_Rev>();
            bool placed = false;
            try
            {
                Reference reference = uidoc.Selection.PickObject(ObjectType.Element, "请选择节点的布置线");
                CurveElement curveElement = doc.GetElement(reference) as CurveElement;
                Line line = curveElement == null ? null : curveElement.GeometryCurve as Line;
                if (line == null || doc.ActiveView.GenLevel == null)
                {
                    message = "请在平面视图中选择直线";
                    return Result.Failed;
                }
                Detail.DrawDetail(doc, line, doc.ActiveView.GenLevel, plane002001.RevitModelPath, plane002001.RevitProName);
                placed = true;
                if (Detail.DetailSeats.Count > 0)
                {
                    XYZ basePt = uidoc.Selection.PickPoint("请拾取详图的插入点");
                    using (Transaction tran = new Transaction(doc, "绘制节点详图"))
                    {
                        tran.Start();
                        FamilySymbol breakSym = Function.LoadFamilySym(doc, Function.SoftPath + "\\Familys_Rev\\挑板节点", "折断线", "折断线");
                        FamilySymbol levelSym = Function.LoadFamilySym(doc, Function.SoftPath + "\\Familys_Rev\\挑板节点", "标高符号", "标高符号");
                        Detail.GetDetailLine(new CMyPoint(basePt.X, basePt.Y, 0), 1);
                        Detail.DrawDetailInRev(doc, breakSym, levelSym);
                        tran.Commit();
                    }
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // Esc on the detail's point comes after the members and their record are saved:
                // they stay (Cancelled would have Revit undo them), with no detail drawn.
                return placed ? Result.Succeeded : Result.Cancelled;
            }
            finally
            {
                Detail = null;   //下次布置重新打开节点窗口
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 打开节点窗口。窗口只在这里出现：Mono 没有 WPF，引用窗口的方法在 Mono 下不能编译。
        /// </summary>
        internal static void ShowNodeWindow(PLANE002001 plane002001)
        {
            new PLANE002001_Wpf(plane002001.RevitModelPath, plane002001.RevitProName).ShowDialog();
        }
    }
}
