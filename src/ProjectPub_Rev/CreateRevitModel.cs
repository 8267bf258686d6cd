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
    /// 导入计算模型：读入活动计算模型的导出文件（"&lt;项目路径&gt;\&lt;项目名&gt;[ProData]\ID&lt;模型ID&gt;.Model"），
    /// 在Revit中创建标高与平面视图、柱墙梁板的类型与构件（梁墙记下其关联楼板）、轴网，处理构件的剪切关系并检查模型。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class CreateRevitModel : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Function.AnalyInfo("PLANE001001", commandData)) return Result.Failed;
            return Run(commandData, ref message);
        }

        public Result Run(ExternalCommandData commandData, ref string message)
        {
            Document doc = commandData.Application.ActiveUIDocument.Document;
            PLANE001001 plane = new PLANE001001();
            if (!FindActiveModel(doc, commandData, plane, out CSimModelRelateInfo relate, out string modelPath, ref message)) return Result.Cancelled;

            CSimProject_Rev pro = new CSimProject_Rev(commandData);
            pro.ModelId_Rev = relate.ModelId;
            pro.MyWinPro = new MyWindows.TheWindows(Function.GetWindowRectangle(commandData));
            pro.MyWinPro.Show();
            try
            {
                Function.CreatShareParameters(commandData, doc);
                LoadModel(pro, plane, relate, modelPath);
                pro.CreateFloor_Rev(doc);
                CreateTypes(pro, doc);
                pro.CreateColumn_Rev(doc);
                CreateWalls(pro, doc, plane);
                pro.CreateBeamTypes_Rev(doc);
                pro.CreateBeam_Rev(doc);
                pro.ModifyPlate(doc, plane);
                pro.CreatePlateTypes_Rev(doc);
                pro.CreatePlate_Rev(doc);
                LinkPlates(pro, doc, plane);
                pro.Exchange_Rev(doc, plane);
                pro.GetFloorInfo_Rev(doc);
                pro.GetColumnInfo_Rev(doc, new List<int>() { relate.ModelId });
                pro.GetWallInfo_Rev(doc, new List<int>() { relate.ModelId });
                pro.CreateAxis_Rev(doc);
                pro.ModleCheck(doc, plane);
                // 检查发现的问题列于结果窗口，并在各层的提资平面（UpDateImportErrorInfo 按层号取 Floor_Rev 的第一个视图）中以云线标记
                for (int i = 1; i <= pro.FloorNum; i++)
                {
                    pro.Floor_Rev[i].views_Rev = pro.Floor[i].views_Rev;
                }
                ShowFindings(pro, doc, "模型检查结果列表");
            }
            finally
            {
                pro.MyWinPro.Close();
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 发现的问题列于结果窗口并以云线标记；结果窗口（WPF）打不开时只以云线标记
        /// </summary>
        internal static void ShowFindings(CSimProject_Rev pro, Document doc, string title)
        {
            try
            {
                pro.ShowImportErrorInfo(doc, title);
            }
            catch
            {
                pro.UpDateImportErrorInfo();
                PubConflict.PubMathMethod2.CreateCheckErrorCloud2(pro.ImportErrorInfo, doc);
            }
        }

        /// <summary>
        /// 已保存项目的活动计算模型及其导出文件（extension：.Model、.Beam、.Col …）；项目未保存、无活动模型或导出文件不在时
        /// 给出提示（导出文件不在时为 missing 加文件路径）并返回 false
        /// </summary>
        internal static bool FindActiveModel(Document doc, ExternalCommandData commandData, PLANE001001 plane, out CSimModelRelateInfo relate, out string modelPath, ref string message,
            string extension = ".Model", string missing = "未找到计算模型的导出文件：")
        {
            relate = null;
            modelPath = null;
            if (!plane.GetRevitModelPath(doc, commandData, false))
            {
                message = "请先保存项目文件";
                return false;
            }
            plane.LoadModelRelateData();
            relate = plane.ModelRelate.Find(m => m.IfActiv);
            if (relate == null)
            {
                message = "没有活动的计算模型";
                return false;
            }
            modelPath = plane.RevitModelPath + "\\" + plane.RevitProName + "[ProData]\\ID" + relate.ModelId + extension;
            if (!System.IO.File.Exists(modelPath))
            {
                message = missing + modelPath;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 读入计算模型并整理：柱的转角、墙单元合并为墙、刚域、梁组成梁构件
        /// </summary>
        internal static void LoadModel(CSimProject_Rev pro, PLANE001001 plane, CSimModelRelateInfo relate, string modelPath)
        {
            pro.DataLoading_Rev(modelPath, plane, relate, relate.ModelType);
            pro.CorClomunAng();
            pro.WallEleMerge_Rev();
            pro.GetRigid(plane);
            pro.PackageBeamData_Rev(plane, pro.BeamSection);
        }

        /// <summary>
        /// 柱、墙类型：每个用到的截面一个类型，截面记下类型，构件取其截面的类型
        /// </summary>
        internal static void CreateTypes(CSimProject_Rev pro, Document doc)
        {
            foreach (CSimSection_Rev sec in pro.ZuSection)
            {
                if (!sec.IfUse)
                {
                    continue;
                }
                string familyName = sec.GetColumnFamilyName();
                // 已有同尺寸的类型（更新模型时）则沿用，同梁类型
                sec.ColumnId = ExistingSymbol(doc, familyName, sec);
                if (sec.ColumnId != null)
                {
                    continue;
                }
                using (Transaction t = new Transaction(doc, "装载柱族"))
                {
                    t.Start();
                    Function.LoadFamily(doc, pro.SoftPath + @"\Familys_Rev\建模模块", familyName);
                    t.Commit();
                }
                CSimEleCategory_Rev category = new CSimEleCategory_Rev() { FamilyName = familyName, B = sec.B, H = sec.H, U = sec.U, T = sec.T, D = sec.D, F = sec.F };
                pro.CreateColumnTypes_Rev(doc, category);
                sec.ColumnId = pro.ZuCategory.Count > 0 ? pro.ZuCategory[pro.ZuCategory.Count - 1].EleCategoryId : null;
            }
            foreach (CSimSection_Rev sec in pro.WallSection)
            {
                WallType wallType = new FilteredElementCollector(doc).OfClass(typeof(WallType)).ToElements().FirstOrDefault(e => e.Name == "剪力墙-" + sec.B) as WallType;
                if (wallType != null)
                {
                    sec.WallId = wallType.Id;
                    continue;
                }
                pro.CreateWallTypes_Rev(doc, new CSimEleCategory_Rev() { FamilyName = "剪力墙-" + sec.B, B = sec.B });
                sec.WallId = pro.WallCategory.Count > 0 ? pro.WallCategory[pro.WallCategory.Count - 1].EleCategoryId : null;
            }
            for (int i = 1; i <= pro.FloorNum; i++)
            {
                for (int j = 1; j <= pro.Floor[i].ColumnNum; j++)
                {
                    pro.Floor[i].Column[j].FamilySymId = pro.ZuSection[pro.Floor[i].Column[j].ZuSec - 1].ColumnId;
                }
            }
        }

        /// <summary>
        /// 梁、墙的关联楼板（关联楼板_TORBELOR）：与其相连的板的UniqueId，以逗号分隔
        /// </summary>
        internal static void LinkPlates(CSimProject_Rev pro, Document doc, PLANE001001 plane)
        {
            pro.GetBeamSpanLinkPlate(plane);
            pro.GetWallLinkPlate(plane);
            using (Transaction t = new Transaction(doc, "关联楼板"))
            {
                t.Start();
                for (int i = 1; i <= pro.FloorNum; i++)
                {
                    for (int j = 1; j <= pro.Floor[i].BeamCompNum; j++)
                    {
                        foreach (CSimBeamSpan_Rev span in pro.Floor[i].BeamComp[j].BeamSpanList)
                        {
                            span.BeamSpanElement?.GetParameters("关联楼板_TORBELOR").First().Set(span.LinkPlateUid);
                        }
                    }
                    for (int j = 1; j <= pro.Floor[i].WallNum; j++)
                    {
                        pro.Floor[i].Wall[j].WallElement?.GetParameters("关联楼板_TORBELOR").First().Set(pro.Floor[i].Wall[j].LinkPlateUid);
                    }
                }
                t.Commit();
            }
        }

        /// <summary>
        /// 文档中该柱族里与截面尺寸相同的类型，没有则为null
        /// </summary>
        private static ElementId ExistingSymbol(Document doc, string familyName, CSimSection_Rev sec)
        {
            Family family = new FilteredElementCollector(doc).OfClass(typeof(Family)).ToElements().FirstOrDefault(e => e.Name == familyName) as Family;
            if (family == null)
            {
                return null;
            }
            return family.GetFamilySymbolIds().FirstOrDefault(id => MyMath.MathCal.IfMatch(doc.GetElement(id) as FamilySymbol, sec));
        }

        /// <summary>
        /// 各层的墙，每层一个事务
        /// </summary>
        private static void CreateWalls(CSimProject_Rev pro, Document doc, PLANE001001 plane)
        {
            for (int i = 1; i <= pro.FloorNum; i++)
            {
                if (!plane.ModeFloorName[i - 1].IfChoose)
                {
                    continue;
                }
                using (Transaction t = new Transaction(doc, "创建墙"))
                {
                    t.Start();
                    for (int j = 1; j <= pro.Floor[i].WallNum; j++)
                    {
                        pro.CreateWall_Rev(doc, i, j);
                    }
                    t.Commit();
                }
            }
        }
    }
}
