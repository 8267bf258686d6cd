using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;
using MyProjectInfo;

namespace ProjectPub_Rev
{
    /// <summary>
    /// 更新计算模型：重新读入活动计算模型的导出文件，标高按模型合并，逐层将柱墙梁板与Revit中本模型的构件比对，
    /// 新增的创建、移动的移位、截面变化的换类型、已删除的删除（MemberMerge1，CreatOrTag = true），再重记梁墙的关联楼板；
    /// 锁定构件的差异不同步，记于各层 SeedRegulationList[4]（S05_梁配筋平面）的平面中，列出并以云线标记。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class UpdateRevitModel : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("PLANE001001", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            UIDocument uiDoc = commandData.Application.ActiveUIDocument;
            Document doc = uiDoc.Document;
            PLANE001001 plane = new PLANE001001();
            if (!CreateRevitModel.FindActiveModel(doc, commandData, plane, out CSimModelRelateInfo relate, out string modelPath, ref message)) return Result.Cancelled;

            CSimProject_Rev pro = new CSimProject_Rev(commandData);
            pro.ModelId_Rev = relate.ModelId;
            pro.MyWinPro = new MyWindows.TheWindows(Function.GetWindowRectangle(commandData));
            pro.MyWinPro.Show();
            try
            {
                Function.CreatShareParameters(commandData, doc);
                CreateRevitModel.LoadModel(pro, plane, relate, modelPath);
                pro.GetFloorInfo_Rev(doc);
                pro.LevelMerge(doc);
                CreateRevitModel.CreateTypes(pro, doc);
                pro.CreateBeamTypes_Rev(doc);
                pro.ModifyPlate(doc, plane);
                pro.CreatePlateTypes_Rev(doc);
                pro.MemberMerge1(commandData, doc, uiDoc, plane, relate, null, true);
                CreateRevitModel.LinkPlates(pro, doc, plane);
                // 锁定构件未同步的差异（MemberMerge1 记于各层 S05 梁配筋平面）列于结果窗口并以云线标记
                CreateRevitModel.ShowFindings(pro, doc, "模型更新结果列表");
            }
            finally
            {
                pro.MyWinPro.Close();
            }
            return Result.Succeeded;
        }
    }
}
