/*
 * Defines one row of floor data and the floor-height table that draws it. CreateFloorTable places
 * a header family instance and then one content instance per FloorHeightList entry, stacked
 * upward. It copies the table flags and per-floor values into parameters matched by name. Before
 * drawing, it marks entries whose level appears in the plot floor's level list. All placement
 * happens inside one transaction that it opens and commits.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
namespace MyProjectInfo
{
    /// <summary>
    /// 各层高信息类
    /// </summary>
    public class CSimFloorHeightInfo
    {
        /// <summary>
        /// 层号
        /// </summary>
        public string FloorIndex;
        /// <summary>
        /// 层标高
        /// </summary>
        public string FloorLevel;
        /// <summary>
        /// 层高
        /// </summary>
        public string FloorHeigh;
        /// <summary>
        /// 剪力墙砼
        /// </summary>
        public string WallConcGrade;
        /// <summary>
        /// 柱混凝土
        /// </summary>
        public string ColumnConcGrade;
        /// <summary>
        /// 梁混凝土
        /// </summary>
        public string BeamConcGrade;
        /// <summary>
        /// 板混凝土
        /// </summary>
        public string PlateConcGrade;
        /// <summary>
        /// 梁板是否当前层
        /// </summary>
        public int IfBeamPlateCurFloor = 0;
        /// <summary>
        /// 墙柱是否当前层
        /// </summary>
        public int IfWallColumnCurFloor = 0;

    }

    /// <summary>
    /// 层高表
    /// </summary>
    public class CSimTotalFloorHeight
    {
        public int ModeId;
        /// <summary>
        /// 表数据
        /// </summary>
        public string TableFir;
        public string TableSec;
        /// <summary>
        /// 表列数
        /// </summary>
        public int TableLineL;
        /// <summary>
        /// 表宽度
        /// </summary>
        public int ListWdith;
        /// <summary>
        /// 各层层高信息
        /// </summary>
        public List<CSimFloorHeightInfo> FloorHeightList = new List<CSimFloorHeightInfo>();
        /// <summary>
        /// 嵌固端层标高
        /// </summary>
        public string FixedEndLevel = "-0.050";
        /// <summary>
        /// 墙砼等级开
        /// </summary>
        public int IfWall = 0;
        /// <summary>
        /// 柱砼等级开
        /// </summary>
        public int IfColumn = 0;
        /// <summary>
        /// 梁砼等级开
        /// </summary>
        public int IfBeam = 0;
        /// <summary>
        /// 板砼等级开
        /// </summary>
        public int IfPlate = 0;
        /// <summary>
        /// 距基础层
        /// </summary>
        public int Num1 = 0;
        /// <summary>
        /// 约束边缘
        /// </summary>
        public int Num2 = 3;
        /// <summary>
        /// 底部加强部位
        /// </summary>
        public int Num3 = 2;
        /// <summary>
        /// 加强部位标识
        /// </summary>
        public int ItStreng = 1;
        /// <summary>
        /// 层表创建
        /// </summary>
        public void CreateFloorTable(Document Doc, View view, string SoftPath, double MaxX, double MaxY, double MinY, WallPlotFloorInfo PlotFloor, int Scale, XYZ thePt = null)
        {
            // This opens its own transaction, so callers must not hold another open transaction on
            // Doc.
            using (Transaction trans = new Transaction(Doc, "绘制层高表"))
            {
                trans.Start();

                // Both content and header symbols are loaded from the same family folder under
                // SoftPath. The ids are read back through Doc.GetElement.
                ElementId id1 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + "\\Familys_Rev\\通用模块", "层高表_内容", "层高表_内容").Id;
                ElementId id2 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + "\\Familys_Rev\\通用模块", "层高表_表头", "层高表_表头").Id;
                FamilySymbol sym3 = Doc.GetElement(id1) as FamilySymbol;
                FamilySymbol sym4 = Doc.GetElement(id2) as FamilySymbol;

                // tt is the running vertical offset in millimetres for each row. It stays 0 for
                // the first row, so that row shares the header's anchor point.
                int tt = 0;
                FamilyInstance theIns = null;
                //放置标题
                if (thePt == null)
                {
                    // With no anchor given, the header goes 5000 mm right of MaxX and 4000 mm
                    // above the middle of MinY–MaxY. Dividing by 304.8 converts millimetres to
                    // feet, Revit's internal length unit. For example, MaxX 20000 gives
                    // 25000/304.8 ≈ 82.02 ft.
                    theIns = Doc.Create.NewFamilyInstance(new XYZ((MaxX + 5000) / 304.8, ((MaxY + MinY) / 2 + 4000) / 304.8, 0), sym4, view);
                }
                else
                {
                    // A given thePt is used as is, so it must already be in internal units (feet).
                    theIns = Doc.Create.NewFamilyInstance(thePt, sym4, view);
                }

                // Every parameter is scanned and matched by its exact definition name. A name
                // missing from the family is simply never set.
                foreach (Parameter para in theIns.Parameters)
                {
                    if (para.Definition.Name == "表头文字第一行")
                    {
                        para.Set("结构层楼面标高");
                    }
                    if (para.Definition.Name == "表头文字第二行")
                    {
                        para.Set("结构层高、砼等级变化表");
                    }
                    if (para.Definition.Name == "嵌固部位标高")
                    {
                        para.Set(FixedEndLevel.ToString());
                    }
                    if (para.Definition.Name == "剪力墙砼等级开")
                    {
                        para.Set(IfWall);
                    }
                    if (para.Definition.Name == "柱砼等级开")
                    {
                        para.Set(IfColumn);
                    }
                    if (para.Definition.Name == "梁砼等级开")
                    {
                        para.Set(IfBeam);
                    }
                    if (para.Definition.Name == "板砼等级开")
                    {
                        para.Set(IfPlate);
                    }
                    if (para.Definition.Name == "表头横线")
                    {
                        para.Set(0.1541994750656168);
                    }
                    if (para.Definition.Name == "列1宽")
                    {
                        para.Set(0.02952755905511811);//列1宽0.02952755905511811
                    }
                    if (para.Definition.Name == "加强部位距基础层数")
                    {
                        para.Set(this.Num1);
                    }
                    if (para.Definition.Name == "约束边缘构件层数")
                    {
                        para.Set(this.Num2);
                    }
                    if (para.Definition.Name == "底部加强部位层数")
                    {
                        para.Set(this.Num3);
                    }
                    if (para.Definition.Name == "加强部位标识开")
                    {
                        para.Set(this.ItStreng);
                    }
                }
                //放置层号高
                for (int j = 0; j < this.FloorHeightList.Count; j++)
                {
                    //判断是否有墙柱
                    if (PlotFloor != null)
                    {
                        for (int i = 0; i < PlotFloor.LevelList.Count - 1; i++)
                        {
                            if (PlotFloor.LevelList[i].ToString("f3") == this.FloorHeightList[j].FloorLevel)
                            {
                                // The flag is only ever raised to 1 here and never reset, so it
                                // stays set on the list entry across later calls.
                                this.FloorHeightList[j].IfWallColumnCurFloor = 1;
                                // Jumping i past the bound stops the search at the first matching
                                // level.
                                i = PlotFloor.LevelList.Count + 2;
                            }
                        }
                    }
                    //放置
                    FamilyInstance insThe = null;
                    // Rows are stacked upward from the header's anchor by tt millimetres,
                    // converted to feet in both branches.
                    if (thePt == null)
                    {
                        insThe = Doc.Create.NewFamilyInstance(new XYZ((MaxX + 5000) / 304.8, ((MaxY + MinY) / 2 + 4000 + tt) / 304.8, 0), sym3, view);
                    }
                    else
                    {
                        insThe = Doc.Create.NewFamilyInstance(new XYZ(thePt.X, thePt.Y + tt / 304.8, 0), sym3, view);
                    }
                    // Each row receives its own floor's texts and current-floor flags, plus the
                    // same column toggles as the header.
                    foreach (Parameter para in insThe.Parameters)
                    {
                        if (para.Definition.Name == "层号")
                        {
                            para.Set(this.FloorHeightList[j].FloorIndex);
                        }
                        if (para.Definition.Name == "标高(m)")
                        {
                            para.Set(this.FloorHeightList[j].FloorLevel);
                        }
                        if (para.Definition.Name == "层高(mm)")
                        {
                            para.Set(this.FloorHeightList[j].FloorHeigh);
                        }
                        if (para.Definition.Name == "剪力墙砼等级")
                        {
                            para.Set(this.FloorHeightList[j].WallConcGrade);
                        }
                        if (para.Definition.Name == "柱砼等级")
                        {
                            para.Set(this.FloorHeightList[j].ColumnConcGrade);
                        }
                        if (para.Definition.Name == "梁力墙砼等级")
                        {
                            para.Set(this.FloorHeightList[j].BeamConcGrade);
                        }
                        if (para.Definition.Name == "板力墙砼等级")
                        {
                            para.Set(this.FloorHeightList[j].PlateConcGrade);
                        }
                        if (para.Definition.Name == "剪力墙砼等级开")
                        {
                            para.Set(IfWall);
                        }
                        if (para.Definition.Name == "柱砼等级开")
                        {
                            para.Set(IfColumn);
                        }
                        if (para.Definition.Name == "梁砼等级开")
                        {
                            para.Set(IfBeam);
                        }
                        if (para.Definition.Name == "板砼等级开")
                        {
                            para.Set(IfPlate);
                        }
                        if (para.Definition.Name == "梁板当前层标记")
                        {
                            para.Set(this.FloorHeightList[j].IfBeamPlateCurFloor);
                        }
                        if (para.Definition.Name == "墙柱当前层标记")
                        {
                            para.Set(this.FloorHeightList[j].IfWallColumnCurFloor);
                        }
                        if (para.Definition.Name == "列1宽")
                        {
                            para.Set(0.02952755905511811);//列1宽0.02952755905511811
                        }
                    }
                    // Integer arithmetic: Scale 100 gives 400 mm per row and Scale 150 gives 600.
                    // Because the product is taken before dividing by 100, only the final result
                    // is truncated; Scale 33 gives 132.
                    tt = tt + 400 * Scale / 100;
                }
                trans.Commit();
            }
        }
    }
}
