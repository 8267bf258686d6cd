/*
 * Reads Revit grids and walls into this project's 1-based storey arrays and links Revit columns,
 * walls and beams to each other and to the analysis model. Revit lengths arrive in feet and are
 * multiplied by 304.8 to store millimetres. GetAxisInfo_Rev and both GetWallInfo_Rev overloads
 * widen a storey's MinX/MaxX/MinY/MaxY box with the endpoints they read, so Floor_Rev and
 * FloorNum_Rev must be filled before they run. A wall is assigned to a storey when its
 * top-constraint level id equals that storey's levelId_Rev. GetBCWRelation runs later on one
 * storey, reading the collected Revit members, the analysis members in Floor and the Node table,
 * and writes only index links between them.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MyClass;
using MyMath;
namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// 获取秒记-Revit轴网信息
        /// </summary>
        /// <param name="Doc"></param>
        public void GetAxisInfo_Rev(Document Doc)
        {
            //过滤轴网类型的元素
            FilteredElementCollector collect = new FilteredElementCollector(Doc);
            ElementClassFilter classFilter = new ElementClassFilter(typeof(Grid));
            ElementCategoryFilter cateFilter = new ElementCategoryFilter(BuiltInCategory.OST_Grids);
            // The two filters are joined with a logical AND, so only Grid-class elements in the
            // grid category are collected; this is what lets the cast to Grid below succeed for
            // every element.
            LogicalAndFilter andFilter = new LogicalAndFilter(classFilter, cateFilter);

            var axisList = collect.WherePasses(andFilter).ToElements();
            AxisNum_Rev = axisList.Count;
            // Axis_Rev is 1-based: it is sized Count + 1 and slot 0 stays null, so readers loop
            // from 1 to AxisNum_Rev. With three grids the array has four slots and the grids fill
            // 1..3. Each call replaces the whole array.
            Axis_Rev = new CSimAxis_Rev[AxisNum_Rev + 1];
            int num = 1;
            foreach (Autodesk.Revit.DB.Element ele in axisList)
            {
                Axis_Rev[num] = new CSimAxis_Rev();
                Grid grid = (Grid)ele as Grid;
                Axis_Rev[num].grid = grid;
                // IsCurved, stored below, decides whether a point on the arc is kept in addition
                // to the endpoints.
                Axis_Rev[num].AxisId = grid.Id;
                Axis_Rev[num].AxisName = grid.Name;

                Axis_Rev[num].IsCurved = grid.IsCurved;

                if (!Axis_Rev[num].IsCurved)
                {
                    // Revit returns coordinates in feet; multiplying by 304.8 gives millimetres,
                    // so an X of 10 ft is stored as 3048 mm.
                    Axis_Rev[num].Axis.Stx = grid.Curve.GetEndPoint(0).X * 304.8;
                    Axis_Rev[num].Axis.Sty = grid.Curve.GetEndPoint(0).Y * 304.8;

                    Axis_Rev[num].Axis.Endx = grid.Curve.GetEndPoint(1).X * 304.8;
                    Axis_Rev[num].Axis.Endy = grid.Curve.GetEndPoint(1).Y * 304.8;
                }
                else
                {
                    // Curved grids store the same endpoints as straight ones, plus one extra point
                    // on the arc.
                    Axis_Rev[num].Axis.Stx = grid.Curve.GetEndPoint(0).X * 304.8;
                    Axis_Rev[num].Axis.Sty = grid.Curve.GetEndPoint(0).Y * 304.8;

                    Axis_Rev[num].Axis.Endx = grid.Curve.GetEndPoint(1).X * 304.8;
                    Axis_Rev[num].Axis.Endy = grid.Curve.GetEndPoint(1).Y * 304.8;

                    // Evaluate with normalized = true treats 0.5 as halfway along the curve, so
                    // PtOnArc is the arc's midpoint; with the two endpoints it fixes the arc. Z is
                    // set to 0, so the point lies in plan.
                    Axis_Rev[num].PtOnArc = new CMyPoint(grid.Curve.Evaluate(0.5, true).X * 304.8, grid.Curve.Evaluate(0.5, true).Y * 304.8, 0d);
                }

                //和楼层交集判断
                for (int i = 1; i <= FloorNum_Rev; i++)
                {
                    // Grids are not tied to a level, so every grid widens the box of every storey.
                    // Math.Max and Math.Min only ever widen, so bounds a storey already holds are
                    // kept when they lie further out; only the two endpoints count.
                    Floor_Rev[i].MaxX = Math.Max(Floor_Rev[i].MaxX, Axis_Rev[num].Axis.Stx);
                    Floor_Rev[i].MaxX = Math.Max(Floor_Rev[i].MaxX, Axis_Rev[num].Axis.Endx);

                    Floor_Rev[i].MinX = Math.Min(Floor_Rev[i].MinX, Axis_Rev[num].Axis.Stx);
                    Floor_Rev[i].MinX = Math.Min(Floor_Rev[i].MinX, Axis_Rev[num].Axis.Endx);

                    Floor_Rev[i].MaxY = Math.Max(Floor_Rev[i].MaxY, Axis_Rev[num].Axis.Sty);
                    Floor_Rev[i].MaxY = Math.Max(Floor_Rev[i].MaxY, Axis_Rev[num].Axis.Endy);

                    Floor_Rev[i].MinY = Math.Min(Floor_Rev[i].MinY, Axis_Rev[num].Axis.Sty);
                    Floor_Rev[i].MinY = Math.Min(Floor_Rev[i].MinY, Axis_Rev[num].Axis.Endy);

                }
                // num is the next free 1-based slot and ends at AxisNum_Rev + 1.
                num++;
            }
        }

        /// <summary>
        /// 获取秒计-Revit构件关系
        /// </summary>
        /// <param name="FloorNum"></param>
        public void GetBCWRelation(int FloorNum)
        {

            // Each Revit column on the storey is tested against the ends of every wall and beam;
            // all of these arrays are 1-based.
            for (int i = 1; i <= Floor_Rev[FloorNum].ColumnNum_Rev; i++)
            {
                for (int j = 1; j <= Floor_Rev[FloorNum].WallNum_Rev; j++)
                {
                    // The start point is tested before the end point, so a wall with both ends
                    // inside the same column is recorded only as starting there.
                    if (MathCal.IfIn(Floor_Rev[FloorNum].Column_Rev[i], Floor_Rev[FloorNum].Wall_Rev[j].GetPt(true)))
                    {
                        Floor_Rev[FloorNum].Wall_Rev[j].StZuNum = i;
                        Floor_Rev[FloorNum].Column_Rev[i].WallList.Add(j);
                        // Setting j past WallNum_Rev and then continuing lets the loop's j++ and
                        // bound check end the search, so each column takes at most one wall per
                        // call: the first in wall order with an end inside it.
                        j = Floor_Rev[FloorNum].WallNum_Rev + 1;
                        continue;
                    }
                    if (MathCal.IfIn(Floor_Rev[FloorNum].Column_Rev[i], Floor_Rev[FloorNum].Wall_Rev[j].GetPt(false)))
                    {
                        Floor_Rev[FloorNum].Wall_Rev[j].EndZuNum = i;
                        Floor_Rev[FloorNum].Column_Rev[i].WallList.Add(j);
                        j = Floor_Rev[FloorNum].WallNum_Rev + 1;
                        continue;
                    }
                }

                // Beams are matched the same way, independently of walls, so one column can gain
                // one wall and one beam.
                for (int j = 1; j <= Floor_Rev[FloorNum].BeamNum_Rev; j++)
                {
                    if (MathCal.IfIn(Floor_Rev[FloorNum].Column_Rev[i], Floor_Rev[FloorNum].Beam_Rev[j].GetPt(true)))
                    {
                        Floor_Rev[FloorNum].Beam_Rev[j].StZuNum = i;
                        Floor_Rev[FloorNum].Column_Rev[i].BeamList.Add(j);
                        j = Floor_Rev[FloorNum].BeamNum_Rev + 1;
                        continue;
                    }
                    if (MathCal.IfIn(Floor_Rev[FloorNum].Column_Rev[i], Floor_Rev[FloorNum].Beam_Rev[j].GetPt(false)))
                    {
                        Floor_Rev[FloorNum].Beam_Rev[j].EndZuNum = i;
                        Floor_Rev[FloorNum].Column_Rev[i].BeamList.Add(j);
                        j = Floor_Rev[FloorNum].BeamNum_Rev + 1;
                        continue;
                    }
                }
            }

            // Each analysis column in Floor is matched to the first Revit column that IfTheSame
            // reports as the same or IfRelated returns nonzero for. ZuNumInRev keeps that Revit
            // column's 1-based index and is left unchanged when nothing matches.
            for (int i = 1; i <= Floor[FloorNum].ColumnNum; i++)
            {
                for (int j = 1; j <= Floor_Rev[FloorNum].ColumnNum_Rev; j++)
                {
                    if (MathCal.IfTheSame(Floor[FloorNum].Column[i], Floor_Rev[FloorNum].Column_Rev[j], true) || MathCal.IfRelated(Floor[FloorNum].Column[i], Floor_Rev[FloorNum].Column_Rev[j], true) != 0)
                    {
                        Floor[FloorNum].Column[i].ZuNumInRev = j;
                        j = Floor_Rev[FloorNum].ColumnNum_Rev + 1;
                    }
                }
            }


            // Beam spans take their column numbers from their end nodes: StJdNum and EndJdNum
            // index Node, and that node's ZuJd is copied. Node must be filled before this runs.
            // BeamComp is 1-based while BeamSpanList is a 0-based list.
            for (int i = 1; i <= Floor[FloorNum].BeamCompNum; i++)
            {
                for (int j = 0; j < Floor[FloorNum].BeamComp[i].BeamSpanList.Count; j++)
                {
                    Floor[FloorNum].BeamComp[i].BeamSpanList[j].StZuNum = Node[Floor[FloorNum].BeamComp[i].BeamSpanList[j].StJdNum].ZuJd;
                    Floor[FloorNum].BeamComp[i].BeamSpanList[j].EndZuNum = Node[Floor[FloorNum].BeamComp[i].BeamSpanList[j].EndJdNum].ZuJd;
                }
            }
        }

        /// <summary>
        /// 获取秒计-Revit中Walll构件信息
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="LevelId"></param>
        public void GetWallInfo_Rev(Document Doc, ElementId LevelId, int FloorNum)
        {

            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            // Every wall in the document is collected and then filtered in the loop;
            // OfClass(typeof(Wall)) is what lets the later cast to Wall succeed.
            var wallList = collector.OfClass(typeof(Wall)).ToElements();

            foreach (Autodesk.Revit.DB.Element ele in wallList)
            {
                Parameter para = ele.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);

                // WALL_HEIGHT_TYPE holds the wall's top-constraint level, so a wall belongs to
                // this storey when its top is constrained to the storey's level.
                if (para.AsElementId() == Floor_Rev[FloorNum].levelId_Rev)
                {
                    // Only walls whose name contains one of the four keywords are kept; the match
                    // is an ordinal substring test on the element name.
                    if (ele.Name.Contains("剪力墙") || ele.Name.Contains("人防墙") || ele.Name.Contains("挡土墙") || ele.Name.Contains("混凝土墙"))
                    {//筛选构件
                        Floor_Rev[FloorNum].WallNum_Rev++;
                        // The count is raised first and the array resized to count + 1, so slot 0
                        // stays unused and the new wall sits at index WallNum_Rev. Array.Resize
                        // creates the array if it is still null. Existing walls are kept, so a
                        // second call for the same storey appends the same walls again.
                        Array.Resize(ref Floor_Rev[FloorNum].Wall_Rev, Floor_Rev[FloorNum].WallNum_Rev + 1);
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev] = new CSimWall_Rev();
                        Wall Wall = (Wall)ele as Wall;

                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].WallElement = Wall;//构件
                        // B takes the wall width converted to millimetres; a width of 0.656 ft
                        // gives about 200 mm.
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].B = Wall.Width * 304.8;//厚度
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].FamilyName = Wall.WallType.Name;//族名
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].FamilySymId = Wall.WallType.Id;//族ID

                        LocationCurve locationCurve = (LocationCurve)ele.Location as LocationCurve;//位置
                        // StPt and EndPt keep Revit's endpoint order, while Stx..Endz below may be
                        // swapped, so the two pairs can describe the same wall in opposite
                        // directions.
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].StPt = new XYZ(locationCurve.Curve.GetEndPoint(0).X * 304.8, locationCurve.Curve.GetEndPoint(0).Y * 304.8, locationCurve.Curve.GetEndPoint(0).Z * 304.8);
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].EndPt = new XYZ(locationCurve.Curve.GetEndPoint(1).X * 304.8, locationCurve.Curve.GetEndPoint(1).Y * 304.8, locationCurve.Curve.GetEndPoint(1).Z * 304.8);
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].PtOnArc = new XYZ(locationCurve.Curve.Evaluate(0.5, true).X * 304.8,
                                                                                                        locationCurve.Curve.Evaluate(0.5, true).Y * 304.8,
                                                                                                        locationCurve.Curve.Evaluate(0.5, true).Z * 304.8);
                        // HArc is filled by the three-point CalDist from start, end and the
                        // midpoint at normalized parameter 0.5; for a straight wall that midpoint
                        // lies on the chord.
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].HArc = MathCal.CalDist(Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].StPt, Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].EndPt, Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].PtOnArc);

                        #region 和楼层交集判断
                        // The storey box is widened with the wall's two raw endpoints in
                        // millimetres; the midpoint does not take part.
                        Floor_Rev[FloorNum].MaxX = Math.Max(Floor_Rev[FloorNum].MaxX, locationCurve.Curve.GetEndPoint(0).X * 304.8);
                        Floor_Rev[FloorNum].MaxX = Math.Max(Floor_Rev[FloorNum].MaxX, locationCurve.Curve.GetEndPoint(1).X * 304.8);

                        Floor_Rev[FloorNum].MinX = Math.Min(Floor_Rev[FloorNum].MinX, locationCurve.Curve.GetEndPoint(0).X * 304.8);
                        Floor_Rev[FloorNum].MinX = Math.Min(Floor_Rev[FloorNum].MinX, locationCurve.Curve.GetEndPoint(1).X * 304.8);

                        Floor_Rev[FloorNum].MaxY = Math.Max(Floor_Rev[FloorNum].MaxY, locationCurve.Curve.GetEndPoint(0).Y * 304.8);
                        Floor_Rev[FloorNum].MaxY = Math.Max(Floor_Rev[FloorNum].MaxY, locationCurve.Curve.GetEndPoint(1).Y * 304.8);

                        Floor_Rev[FloorNum].MinY = Math.Min(Floor_Rev[FloorNum].MinY, locationCurve.Curve.GetEndPoint(0).Y * 304.8);
                        Floor_Rev[FloorNum].MinY = Math.Min(Floor_Rev[FloorNum].MinY, locationCurve.Curve.GetEndPoint(1).Y * 304.8);
                        #endregion

                        // pt1 and pt2 stay in feet, so the 0.01 tolerance in the tests below is
                        // 0.01 ft, about 3 mm.
                        XYZ pt1 = locationCurve.Curve.GetEndPoint(0);
                        XYZ pt2 = locationCurve.Curve.GetEndPoint(1);
                        XYZ stPt = new XYZ();
                        XYZ endPt = new XYZ();
                        //将墙构件的起点、终点由x、y两方向坐标确定一个方向



                        if (pt2.Y - pt1.Y > 0.01)
                        {
                            stPt = pt1;
                            endPt = pt2;
                        }
                        else
                        {
                            stPt = pt2;
                            endPt = pt1;
                        }
                        // The X test runs last and overrides the Y result: Revit order is kept
                        // when X rises by more than 0.01 ft, otherwise when Y rises, otherwise the
                        // ends swap. Example: (0,5)->(10,0) swaps on Y, then X rises by 10 and
                        // restores (0,5) as start; (3,10)->(3,0) has equal X and falling Y, so
                        // (3,0) becomes start.
                        if (pt2.X - pt1.X > 0.01)
                        {
                            stPt = pt1;
                            endPt = pt2;
                        }

                        // The oriented ends are converted to millimetres only here, after the
                        // comparison in feet.
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Stx = stPt.X * 304.8;
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Sty = stPt.Y * 304.8;
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Stz = stPt.Z * 304.8;
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Endx = endPt.X * 304.8;
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Endy = endPt.Y * 304.8;
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Endz = endPt.Z * 304.8;
                        // H is filled by the six-argument CalDist over the oriented start and end
                        // in millimetres.
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].H = MathCal.CalDist(Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Stx,
                                                                                                          Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Sty,
                                                                                                          Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Stz,
                                                                                                          Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Endx,
                                                                                                          Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Endy,
                                                                                                          Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].Endz);


                        // TopLevelId is the same top-constraint id that matched the storey above;
                        // BaseLevelId comes from the base constraint.
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].TopLevelId = ele.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).AsElementId();
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].BaseLevelId = ele.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT).AsElementId();
                        // This overload stores offsets in millimetres. The all-storey overload
                        // below stores the same values in millimetres too.
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].TopOffset = ele.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 304.8;
                        Floor_Rev[FloorNum].Wall_Rev[Floor_Rev[FloorNum].WallNum_Rev].BaseOffset = ele.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 304.8;
                    }
                }
            }
        }

        /// <summary>
        /// 获取秒计-Revit中Walll构件信息
        /// </summary>
        /// <param name="Doc"></param>
        public void GetWallInfo_Rev(Document Doc)
        {
            // The progress message is set before any wall is read.
            MyWinPro.ProSet(100, true, "提取Revit剪力墙信息......");
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            var wallList = collector.OfClass(typeof(Wall)).ToElements();
            // Unlike the single-storey overload, walls are not filtered by name and FamilySymId is
            // not set, so every wall whose top level matches a storey is stored.
            foreach (Autodesk.Revit.DB.Element ele in wallList)
            {
                Parameter para = ele.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);
                // Storeys are searched from 1 upward and the break below stops at the first whose
                // levelId_Rev equals the wall's top-constraint level, so each wall lands on at
                // most one storey; a wall that matches no storey is skipped.
                for (int i = 1; i <= FloorNum_Rev; i++)
                {
                    if (para.AsElementId() == Floor_Rev[i].levelId_Rev)
                    {
                        Floor_Rev[i].WallNum_Rev++;
                        // Same 1-based append as in the single-storey overload: slot 0 unused, and
                        // the new wall at index WallNum_Rev.
                        Array.Resize(ref Floor_Rev[i].Wall_Rev, Floor_Rev[i].WallNum_Rev + 1);
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev] = new CSimWall_Rev();
                        Wall Wall = (Wall)ele as Wall;

                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].WallElement = Wall;//构件
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].B = Wall.Width * 304.8;//厚度
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].FamilyName = Wall.WallType.Name;//族名


                        // From here the fields are filled exactly as in the single-storey
                        // overload, against storey i instead of FloorNum.
                        LocationCurve locationCurve = (LocationCurve)ele.Location as LocationCurve;//位置
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].StPt = new XYZ(locationCurve.Curve.GetEndPoint(0).X * 304.8, locationCurve.Curve.GetEndPoint(0).Y * 304.8, locationCurve.Curve.GetEndPoint(0).Z * 304.8);
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].EndPt = new XYZ(locationCurve.Curve.GetEndPoint(1).X * 304.8, locationCurve.Curve.GetEndPoint(1).Y * 304.8, locationCurve.Curve.GetEndPoint(1).Z * 304.8);
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].PtOnArc = new XYZ(locationCurve.Curve.Evaluate(0.5, true).X * 304.8,
                                                                                                        locationCurve.Curve.Evaluate(0.5, true).Y * 304.8,
                                                                                                        locationCurve.Curve.Evaluate(0.5, true).Z * 304.8);
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].HArc = MathCal.CalDist(Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].StPt, Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].EndPt, Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].PtOnArc);

                        #region 和楼层交集判断
                        Floor_Rev[i].MaxX = Math.Max(Floor_Rev[i].MaxX, locationCurve.Curve.GetEndPoint(0).X * 304.8);
                        Floor_Rev[i].MaxX = Math.Max(Floor_Rev[i].MaxX, locationCurve.Curve.GetEndPoint(1).X * 304.8);

                        Floor_Rev[i].MinX = Math.Min(Floor_Rev[i].MinX, locationCurve.Curve.GetEndPoint(0).X * 304.8);
                        Floor_Rev[i].MinX = Math.Min(Floor_Rev[i].MinX, locationCurve.Curve.GetEndPoint(1).X * 304.8);

                        Floor_Rev[i].MaxY = Math.Max(Floor_Rev[i].MaxY, locationCurve.Curve.GetEndPoint(0).Y * 304.8);
                        Floor_Rev[i].MaxY = Math.Max(Floor_Rev[i].MaxY, locationCurve.Curve.GetEndPoint(1).Y * 304.8);

                        Floor_Rev[i].MinY = Math.Min(Floor_Rev[i].MinY, locationCurve.Curve.GetEndPoint(0).Y * 304.8);
                        Floor_Rev[i].MinY = Math.Min(Floor_Rev[i].MinY, locationCurve.Curve.GetEndPoint(1).Y * 304.8);
                        #endregion

                        XYZ pt1 = locationCurve.Curve.GetEndPoint(0);
                        XYZ pt2 = locationCurve.Curve.GetEndPoint(1);
                        XYZ stPt = new XYZ();
                        XYZ endPt = new XYZ();
                        //将墙构件的起点、终点由x、y两方向坐标确定一个方向



                        if (pt2.Y - pt1.Y > 0.01)
                        {
                            stPt = pt1;
                            endPt = pt2;
                        }
                        else
                        {
                            stPt = pt2;
                            endPt = pt1;
                        }
                        // Same orientation rule as above: an X rise above 0.01 ft outranks the Y
                        // test.
                        if (pt2.X - pt1.X > 0.01)
                        {
                            stPt = pt1;
                            endPt = pt2;
                        }

                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Stx = stPt.X * 304.8;
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Sty = stPt.Y * 304.8;
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Stz = stPt.Z * 304.8;
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endx = endPt.X * 304.8;
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endy = endPt.Y * 304.8;
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endz = endPt.Z * 304.8;
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].H = MathCal.CalDist(Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Stx,
                                                                                                          Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Sty,
                                                                                                          Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Stz,
                                                                                                          Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endx,
                                                                                                          Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endy,
                                                                                                          Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].Endz);


                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].TopLevelId = ele.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).AsElementId();
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].BaseLevelId = ele.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT).AsElementId();
                        // These offsets are stored in millimetres, like the values in the
                        // single-storey overload above.
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].TopOffset = ele.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).AsDouble() * 304.8;
                        Floor_Rev[i].Wall_Rev[Floor_Rev[i].WallNum_Rev].BaseOffset = ele.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 304.8;
                        break;
                    }
                }
            }
            // Processes pending Windows Forms messages once the loop ends, so the interface can
            // respond after the blocking extraction.
            Application.DoEvents();
        }


    }

}
