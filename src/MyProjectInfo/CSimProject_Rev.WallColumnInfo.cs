/*
 * Reads walls and structural columns from a Revit document into the per-floor arrays of Floor_Rev,
 * converting coordinates and sizes from Revit's internal feet to millimetres (×304.8). Walls are
 * gathered in one pass: each wall goes to the first floor whose level id equals the wall's top
 * constraint, after an optional model-id and wall-type filter. Columns are gathered one floor per
 * call, with the caller passing the level id and the floor index. Both methods grow 1-based arrays
 * by one slot per element, leaving slot 0 unused. They also widen the floor's MaxX/MinX/MaxY/MinY
 * extent, so Floor_Rev, FloorNum_Rev and those extents must be set up before either method is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;
using MyMath;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Xml.Linq;
using Autodesk.Revit.DB;

//注意！！！所有程序中的Rev构件均认为是中线

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Fills Floor_Rev[1..FloorNum_Rev].Wall_Rev. ModelIds, when given, limits the walls taken
        /// to those whose 模型ID_TORBELOR value is in the list. NeedWallType then picks any wall (0)
        /// or only walls whose name contains 剪力墙 (1). Any other value takes nothing while a list is
        /// given. ifPj controls whether reinforcement fields are parsed. PlotStr is put in front of
        /// the status text.
        /// </summary>
        public void GetWallInfo_Rev(Document Doc, List<int> ModelIds = null, int NeedWallType = 1, bool ifPj = true, string PlotStr = "")  //绘图提供字符串
        {
            MyWinPro.ProSet(60, true, PlotStr + "提取墙信息......");
            // Lets the form repaint the status message before the loop below, which can run for a
            // long time.
            System.Windows.Forms.Application.DoEvents();

            FilteredElementCollector fec = new FilteredElementCollector(Doc);   //获取文档中的所有墙体

            // Collects every wall in the document regardless of level; the floor is worked out per
            // wall below.
            IList<Element> Rv = fec.OfClass(typeof(Wall)).ToElements();
            foreach (Element rv in Rv)
            {
                // The wall's top-constraint level id is the key that ties a wall to a floor. A
                // wall whose top constraint equals no floor's levelId_Rev is never added.
                Parameter WallParam = rv.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);

                // Floor indices are 1-based, matching the arrays that start at slot 1.
                for (int i = 1; i <= this.FloorNum_Rev; i++)
                {
                    if (WallParam.AsElementId() == Floor_Rev[i].levelId_Rev)
                    {
                        bool IfGet = false;
                        int ModelId = 0;
                        if (ModelIds != null)
                        {
                            // First() throws if the wall lacks the shared parameter, so every wall
                            // reaching this point must carry 模型ID_TORBELOR. ModelId stays 0 when
                            // no filter list is given.
                            ModelId = rv.GetParameters("模型ID_TORBELOR").First().AsInteger();//获取模型ID
                            // The name tested below is the wall element's name, so the 剪力墙 filter
                            // depends on how the wall types are named in the model.
                            string Name = rv.Name;
                            for (int j = 0; j < ModelIds.Count; ++j)
                            {
                                if (NeedWallType == 0)
                                {
                                    if (ModelIds[j] == ModelId)
                                    {
                                        IfGet = true;
                                        // Setting j past the end stops the search at the first
                                        // matching id; duplicates in ModelIds change nothing.
                                        j = ModelIds.Count + 2;
                                    }
                                }
                                else if (NeedWallType == 1)  //只取剪力墙
                                {
                                    if (ModelIds[j] == ModelId && Name.Contains("剪力墙"))
                                    {
                                        IfGet = true;
                                        j = ModelIds.Count + 2;
                                    }
                                }
                            }
                        }
                        else IfGet = true;

                        if (IfGet)
                        {
                            // The count is raised first and the array resized to count+1, so the
                            // new wall lands at index WallNum_Rev. For example, going from 2 walls
                            // to 3 gives an array of length 4 with slots 1–3 in use.
                            Floor_Rev[i].WallNum_Rev++;
                            Array.Resize(ref Floor_Rev[i].Wall_Rev, Floor_Rev[i].WallNum_Rev + 1);
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev] = new CSimWall_Rev();
                            Wall TWall = rv as Wall;

                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].WallElement = TWall; //把Wall放过去,避免不可修改
                            // Width is converted from feet to mm; for example, 0.656 ft gives
                            // about 200 mm.
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].B = TWall.Width * 304.8;
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].FamilyName = TWall.WallType.Name;
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].ModelId = ModelId;//获取模型ID
                            if (ifPj)  //是否根据配筋参数获取
                            {
                                // First() throws if the wall lacks this shared parameter.
                                // AsString() may return null, which the check below skips, leaving
                                // Uc and Nfw unset.
                                string ReinforceParam = TWall.GetParameters("计算配筋_TORBELOR").First().AsString(); //30,14-200,14-200,4,RRS,0.135,RRS
                                if (ReinforceParam != null)
                                {
                                    // Empty fields are dropped before indexing, so positions count
                                    // only non-empty entries. At least 8 are needed: field 0 is
                                    // read as an integer and field 7 as a double, and Convert
                                    // fails on text that doesn't parse in the current culture.
                                    string[] Reinforce = ReinforceParam.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                    Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Uc = Convert.ToDouble(Reinforce[7]);
                                    Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Nfw = Convert.ToInt32(Reinforce[0]);
                                }
                            }

                            // The linked slab id is copied as a raw string and may be null when
                            // the parameter has no value.
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].LinkPlateUid = TWall.GetParameters("关联楼板_TORBELOR").First().AsString();  //关联楼板id传递

                            LocationCurve TWLocat = TWall.Location as LocationCurve;
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].StPt = new XYZ(TWLocat.Curve.GetEndPoint(0).X * 304.8, TWLocat.Curve.GetEndPoint(0).Y * 304.8, TWLocat.Curve.GetEndPoint(0).Z * 304.8);
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].EndPt = new XYZ(TWLocat.Curve.GetEndPoint(1).X * 304.8, TWLocat.Curve.GetEndPoint(1).Y * 304.8, TWLocat.Curve.GetEndPoint(1).Z * 304.8);
                            // Evaluate with normalized=true at 0.5 gives the point halfway along
                            // the location curve. For an arc wall this is a point on the arc; for
                            // a straight wall it is the middle of the segment.
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].PtOnArc = new XYZ(TWLocat.Curve.Evaluate(0.5, true).X * 304.8, TWLocat.Curve.Evaluate(0.5, true).Y * 304.8, TWLocat.Curve.Evaluate(0.5, true).Z * 304.8);
                            // The start, end and mid points, all in mm, are handed to
                            // MathCal.CalDist to fill HArc.
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].HArc = MathCal.CalDist(Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].StPt, Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].EndPt, Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].PtOnArc);
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].IsCyclic = TWLocat.Curve.IsCyclic;  //是否环绕，读取的弧墙均需要判断

                            // Only the two endpoints widen the floor's extent. The bulge of an arc
                            // wall between its ends is not included.
                            Floor_Rev[i].MaxX = Math.Max(Floor_Rev[i].MaxX, (TWLocat.Curve.GetEndPoint(0).X * 304.8));
                            Floor_Rev[i].MaxX = Math.Max(Floor_Rev[i].MaxX, (TWLocat.Curve.GetEndPoint(1).X * 304.8));
                            Floor_Rev[i].MinX = Math.Min(Floor_Rev[i].MinX, (TWLocat.Curve.GetEndPoint(0).X * 304.8));
                            Floor_Rev[i].MinX = Math.Min(Floor_Rev[i].MinX, (TWLocat.Curve.GetEndPoint(1).X * 304.8));
                            Floor_Rev[i].MaxY = Math.Max(Floor_Rev[i].MaxY, (TWLocat.Curve.GetEndPoint(0).Y * 304.8));
                            Floor_Rev[i].MaxY = Math.Max(Floor_Rev[i].MaxY, (TWLocat.Curve.GetEndPoint(1).Y * 304.8));
                            Floor_Rev[i].MinY = Math.Min(Floor_Rev[i].MinY, (TWLocat.Curve.GetEndPoint(0).Y * 304.8));
                            Floor_Rev[i].MinY = Math.Min(Floor_Rev[i].MinY, (TWLocat.Curve.GetEndPoint(1).Y * 304.8));

                            // These points stay in feet; they are used only to choose a direction
                            // and are converted when stored below.
                            XYZ StPt = TWLocat.Curve.GetEndPoint(0);
                            XYZ EndPt = TWLocat.Curve.GetEndPoint(1);
                            XYZ Sty = new XYZ();
                            XYZ Endy = new XYZ();
                            // Direction is chosen in two steps, with a tolerance of 0.01 ft (about
                            // 3 mm). First, the original order is kept if the end's Y exceeds the
                            // start's Y; otherwise the ends are swapped.
                            if (EndPt.Y - StPt.Y > 0.01)//Y坐标大的为x
                            {
                                Sty = StPt;
                                Endy = EndPt;
                            }
                            else
                            {
                                Sty = EndPt;
                                Endy = StPt;
                            }
                            // This check overrides the Y rule whenever the end's X exceeds the
                            // start's X. For example, (0,5)→(3,0) keeps its order because X rises.
                            // (2,4)→(2,0) is swapped to start at (2,0). (5,0)→(0,3) keeps its
                            // order because Y rises, even though X falls.
                            if (EndPt.X - StPt.X > 0.01)//Y坐标无区别，x坐标大的为x
                            {
                                Sty = StPt;
                                Endy = EndPt;
                            }
                            // Stx..Endz hold the direction-normalised ends in mm, while StPt/EndPt
                            // above keep the curve's own order.
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Stx = Sty.X * 304.8;
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Sty = Sty.Y * 304.8;
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Stz = Sty.Z * 304.8;
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endx = Endy.X * 304.8;
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endy = Endy.Y * 304.8;
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endz = Endy.Z * 304.8;
                            // The six normalised coordinates are passed to MathCal.CalDist to fill
                            // H.
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].H = MathCal.CalDist(Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Stx, Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Sty,
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Stz, Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endx, Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endy,
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endz);

                            // Level ids are stored as Revit ElementIds. The top id is the same
                            // value that matched the floor above.
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].TopLevelId = rv.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).AsElementId();
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].BaseLevelId = rv.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT).AsElementId();
                            // Offsets are stored in millimetres, like the coordinates above.
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].TopOffset = rv.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 304.8;
                            Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].BaseOffset = rv.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 304.8;
                            // Pushing i past FloorNum_Rev ends the floor loop, so each wall is
                            // stored on at most one floor, the first whose level matches.
                            i = FloorNum_Rev + 2;
                        }

                    }// if (WallParam.AsElementId() == Floor_Rev[i].levelId_Rev)
                }
            }

            // Lets the UI process pending messages once all walls have been read.
            System.Windows.Forms.Application.DoEvents();

        }

        /// <summary>
        /// Appends to Floor_Rev[FloorNum].Column_Rev every structural column whose top level is
        /// LevelId. It is meant to be called once per floor; calling it twice for the same floor
        /// adds the columns again.
        /// </summary>
        public void GetColumnInfo_Rev(Document Doc, ElementId LevelId, int FloorNum)  //按楼层提，传楼层和索引
        {
            FilteredElementCollector fec = new FilteredElementCollector(Doc);
            // 第一个基于类的过滤器： FamilyInstance 实例   
            ElementClassFilter fiFilter = new ElementClassFilter(typeof(FamilyInstance));

            // 第二个基于类别的过滤器：OST_结构柱 类别  
            ElementCategoryFilter columnCategoryFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);

            // 一个复合组合过滤器
            LogicalAndFilter andFilter = new LogicalAndFilter(fiFilter, columnCategoryFilter);
            // Only family instances in the Structural Columns category pass both filters. These
            // can be vertical columns or slanted ones, which are split below.
            IList<Element> Rv = fec.WherePasses(andFilter).ToElements();
            foreach (Element rv in Rv)
            {
                // As with walls, the top level decides which floor a column belongs to.
                Parameter ColumnParam = rv.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
                if (ColumnParam.AsElementId() == LevelId)  //当前楼层
                {
                    // Same 1-based grow-by-one scheme as walls: the new column sits at index
                    // ColumnNum_Rev.
                    Floor_Rev[FloorNum].ColumnNum_Rev++;
                    Array.Resize(ref Floor_Rev[FloorNum].Column_Rev, Floor_Rev[FloorNum].ColumnNum_Rev + 1);
                    Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev] = new CSimColumn_Rev();
                    FamilyInstance TCol = rv as FamilyInstance;

                    FamilySymbol TSym = TCol.Symbol;
                    // Unlike walls, which store the type name, columns store the family name.
                    // FamilySymId keeps the exact type.
                    Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].FamilyName = TSym.Family.Name;
                    Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].ColumnElement = TCol;
                    Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].FamilySymId = TSym.Id;
                    // A value of 0 here is the vertical case, where the location is a single
                    // point. Other values mean a slanted column whose location is a curve, handled
                    // in the else branch.
                    if (TCol.get_Parameter(BuiltInParameter.SLANTED_COLUMN_TYPE_PARAM).AsInteger() == 0)
                    {
                        // A vertical column's location is its insertion point, so only Stx/Sty/Stz
                        // are filled, and only this point widens the floor extent.
                        LocationPoint TColLocat = TCol.Location as LocationPoint;

                        Floor_Rev[FloorNum].MaxX = Math.Max(Floor_Rev[FloorNum].MaxX, (TColLocat.Point.X * 304.8));
                        Floor_Rev[FloorNum].MinX = Math.Min(Floor_Rev[FloorNum].MinX, (TColLocat.Point.X * 304.8));
                        Floor_Rev[FloorNum].MaxY = Math.Max(Floor_Rev[FloorNum].MaxY, (TColLocat.Point.Y * 304.8));
                        Floor_Rev[FloorNum].MinY = Math.Min(Floor_Rev[FloorNum].MinY, (TColLocat.Point.Y * 304.8));

                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Stx = TColLocat.Point.X * 304.8;
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Sty = TColLocat.Point.Y * 304.8;
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Stz = TColLocat.Point.Z * 304.8;
                        // Rotation is the point's rotation about Z in radians, as Revit reports
                        // it.
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].ZuAngle = TColLocat.Rotation;
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].IfBrace = 0;

                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].TopLevelId = rv.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId();
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].BaseLevelId = rv.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).AsElementId();

                        // These two offsets are stored as Revit returns them, in feet, while the
                        // wall offsets above are multiplied to mm.
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].TopOffset = rv.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM).AsDouble();
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].BaseOffset = rv.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM).AsDouble();

                        // Section dimensions are found by parameter name on the type. Each
                        // recognised name is converted to mm and rounded by Convert.ToInt32; for
                        // example, 0.5 ft becomes 152.4 and is stored as 152. Names a family lacks
                        // leave the field at whatever a new CSimColumn_Rev starts with.
                        foreach (Parameter p in TSym.Parameters)
                        {
                            if (p.Definition.Name == "B")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].B = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "H")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].H = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "U")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].U = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "T")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].T = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "D")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].D = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "F")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].F = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "B1")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].B1 = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "Tf")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Tf = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "Tw")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Tw = Convert.ToInt32(p.AsDouble() * 304.8);
                        }
                    }
                    else
                    {
                        // A slanted column's location is a curve, and both of its endpoints widen
                        // the floor's extent.
                        LocationCurve TColLocat = TCol.Location as LocationCurve;

                        Floor_Rev[FloorNum].MaxX = Math.Max(Floor_Rev[FloorNum].MaxX, (TColLocat.Curve.GetEndPoint(0).X * 304.8));
                        Floor_Rev[FloorNum].MinX = Math.Min(Floor_Rev[FloorNum].MinX, (TColLocat.Curve.GetEndPoint(0).X * 304.8));
                        Floor_Rev[FloorNum].MaxY = Math.Max(Floor_Rev[FloorNum].MaxY, (TColLocat.Curve.GetEndPoint(0).Y * 304.8));
                        Floor_Rev[FloorNum].MinY = Math.Min(Floor_Rev[FloorNum].MinY, (TColLocat.Curve.GetEndPoint(0).Y * 304.8));

                        Floor_Rev[FloorNum].MaxX = Math.Max(Floor_Rev[FloorNum].MaxX, (TColLocat.Curve.GetEndPoint(1).X * 304.8));
                        Floor_Rev[FloorNum].MinX = Math.Min(Floor_Rev[FloorNum].MinX, (TColLocat.Curve.GetEndPoint(1).X * 304.8));
                        Floor_Rev[FloorNum].MaxY = Math.Max(Floor_Rev[FloorNum].MaxY, (TColLocat.Curve.GetEndPoint(1).Y * 304.8));
                        Floor_Rev[FloorNum].MinY = Math.Min(Floor_Rev[FloorNum].MinY, (TColLocat.Curve.GetEndPoint(1).Y * 304.8));

                        // The start is taken from curve endpoint 1 and the end from endpoint 0,
                        // the reverse of the curve's own order. Level ids and offsets are not read
                        // in this branch.
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Stx = TColLocat.Curve.GetEndPoint(1).X * 304.8;
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Sty = TColLocat.Curve.GetEndPoint(1).Y * 304.8;
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Stz = TColLocat.Curve.GetEndPoint(1).Z * 304.8;
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Endx = TColLocat.Curve.GetEndPoint(0).X * 304.8;
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Endy = TColLocat.Curve.GetEndPoint(0).Y * 304.8;
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Endz = TColLocat.Curve.GetEndPoint(0).Z * 304.8;
                        // For slanted columns the section angle comes from the bend-direction
                        // parameter instead of a point rotation. IfBrace = 1 marks the column as
                        // taken from the curve branch.
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].ZuAngle = rv.get_Parameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE).AsDouble();
                        Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].IfBrace = 1;
                        // Same name-based read of section dimensions as in the vertical case,
                        // converted to mm and rounded to an integer.
                        foreach (Parameter p in TSym.Parameters)
                        {
                            if (p.Definition.Name == "B")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].B = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "H")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].H = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "U")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].U = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "T")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].T = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "D")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].D = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "F")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].F = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "B1")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].B1 = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "Tf")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Tf = Convert.ToInt32(p.AsDouble() * 304.8);
                            if (p.Definition.Name == "Tw")
                                Floor_Rev[FloorNum].Column_Rev[Floor_Rev[FloorNum].ColumnNum_Rev].Tw = Convert.ToInt32(p.AsDouble() * 304.8);
                        }
                    }
                }
            }
        }
    }
}
