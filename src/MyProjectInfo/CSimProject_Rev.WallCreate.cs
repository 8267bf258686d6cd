/*
 * Builds Revit walls, wall openings and plan marks from the floor and wall records held on
 * CSimProject_Rev. Source coordinates, levels and offsets are in millimetres. They become Revit's
 * internal feet either through UnitUtils via metres or by dividing by 304.8 (millimetres per
 * foot). Each created wall is bound between two levels: Floor[FloorNum - 1] at its base and
 * Floor[FloorNum] at its top. So FloorNum must be at least 1 and both levels must already exist.
 * The new element is stored back on the record's WallElement, which the opening step reads, and
 * every call changes Doc, so it has to run inside an open Revit transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        //在程序启动后执行特定操作
        public void ThreadMethod()
        {
            // The pause blocks whichever thread calls ThreadMethod for the full second before
            // MouseFlag.SetOk is reached; the method takes no arguments and returns nothing, so it
            // matches a ThreadStart delegate.
            System.Threading.Thread.Sleep(1000);//休眠1s 到目前为止工程其实并没有被创建出来
            MyFunction.MouseFlag.SetOk();
        }
        /// <summary>
        /// 创建墙
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="FloorNum">第几层</param>
        /// <param name="WallNum">第几面墙</param>
        public void CreateWall_Rev(Autodesk.Revit.DB.Document Doc, int FloorNum, int WallNum,int SimpWallIndex=-1)
        {
            // Coordinates arrive in millimetres: dividing by 1000 gives metres, which
            // ConvertToInternalUnits turns into feet, e.g. Stx = 3048 gives 3.048 m and then 10.0
            // ft.
            double stx = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(Floor[FloorNum].Wall[WallNum].Stx /1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            double sty = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(Floor[FloorNum].Wall[WallNum].Sty / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            double stz = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(Floor[FloorNum].Wall[WallNum].Stz / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            // stz is replaced by the result of MyMath.MathCal.GetModule called with the start
            // height in feet, the floor level in feet (FloorLev / 304.8) and 0.01; only that
            // returned value is used from here on.
            stz= MyMath.MathCal.GetModule(stz, Floor[FloorNum].FloorLev/ 304.8, 0.01);
            // 0.05 / 3.048 equals 5 / 304.8, i.e. 5 mm expressed in feet (about 0.0164 ft); the
            // same 5 mm lift comes back in the base offset and in the +5.0 of every top offset
            // below.
            stz += 0.05 / 3.048;
            double endx = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(Floor[FloorNum].Wall[WallNum].Endx / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            double endy = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(Floor[FloorNum].Wall[WallNum].Endy / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            double endz = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(Floor[FloorNum].Wall[WallNum].Endz / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            // The end height goes through the same GetModule call and 5 mm lift as the start, so
            // both ends of the wall line follow one rule.
            endz = MyMath.MathCal.GetModule(endz, Floor[FloorNum].FloorLev / 304.8, 0.01);
            endz += 0.05 / 3.048;
            // Types 0 and 3 build one wall for the whole record, type 4 builds one wall per
            // SimpWalls entry, and any other WallType creates nothing and leaves WallElement as it
            // was.
            if (Floor[FloorNum].Wall[WallNum].WallType == 0|| Floor[FloorNum].Wall[WallNum].WallType == 3)
            {
                // HArc with magnitude below 0.1 counts as straight, e.g. 0.05 is straight and -0.2
                // is an arc; only the straight branch goes on to cut openings.
                if (Math.Abs(Floor[FloorNum].Wall[WallNum].HArc) < 0.1)//直墙
                {
                    // IfRect walls are drawn along their start-end line with a fixed starting
                    // height, while the others are built from the CurveRect outline and Normal, so
                    // their shape comes from that profile.
                    if (Floor[FloorNum].Wall[WallNum].IfRect)//如果是矩形边界墙
                    {
                        Autodesk.Revit.DB.XYZ start = new Autodesk.Revit.DB.XYZ(stx, sty, stz);
                        Autodesk.Revit.DB.XYZ end = new Autodesk.Revit.DB.XYZ(endx, endy, endz);
                        // Line.CreateBound rejects end points closer than Revit's short-curve
                        // tolerance, so a record whose start and end coincide throws here and no
                        // wall is created.
                        Autodesk.Revit.DB.Line line = Autodesk.Revit.DB.Line.CreateBound(start, end);
                        // Type 0 takes its wall type from WallSection by the 1-based WallSec
                        // (WallSec 1 reads WallSection[0]), type 3 takes midWallTypeId; the outer
                        // test allows only 0 or 3, so exactly one assignment runs.
                        if (Floor[FloorNum].Wall[WallNum].WallType == 0)//普通墙
                        {
                            // After the level come height 200 ft, offset 0, flip true and
                            // structural true; the height is only a start value and stops
                            // mattering once WALL_HEIGHT_TYPE binds the top to a level below.
                            Floor[FloorNum].Wall[WallNum].WallElement = Autodesk.Revit.DB.Wall.Create(Doc, line, WallSection[Floor[FloorNum].Wall[WallNum].WallSec - 1].WallId, Floor[FloorNum].levelId_Rev, 200, 0, true, true);
                        }
                        else if (Floor[FloorNum].Wall[WallNum].WallType == 3)//中间墙
                        {
                            Floor[FloorNum].Wall[WallNum].WallElement = Autodesk.Revit.DB.Wall.Create(Doc, line, Floor[FloorNum].Wall[WallNum].midWallTypeId, Floor[FloorNum].levelId_Rev, 200, 0, true, true);
                        }

                        // First() throws when the wall type lacks the shared parameter 模型ID_TORBELOR.
                        // Every created wall is tagged with ModelId_Rev so it can be told apart
                        // from walls the user drew.
                        Floor[FloorNum].Wall[WallNum].WallElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                        // WALL_KEY_REF_PARAM is the wall's location line; value 0 is the wall
                        // centerline in Revit's WallLocationLine numbering.
                        Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_KEY_REF_PARAM).Set(0);
                        // Rcw is stored as its ToString text, so whatever Rcw holds is written to
                        // 砼等级_TORBELOR in its default string form.
                        Floor[FloorNum].Wall[WallNum].WallElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].Wall[WallNum].Rcw.ToString());
                        Autodesk.Revit.DB.Parameter para = Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT);
                        // The base reads Floor[FloorNum - 1], which is why FloorNum 0 cannot be
                        // passed to any CreateWall_Rev overload.
                        para.Set(Floor[FloorNum-1].levelId_Rev);//墙的底部约束层这样设置
                        Autodesk.Revit.DB.Parameter para1 = Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE);
                        para1.Set(Floor[FloorNum].levelId_Rev);//墙的顶部约束层这样设置，墙的高度随着层高调整，就是因为顶部约束是绑定标高的
                        Autodesk.Revit.DB.Parameter para2 = Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET);
                        // Top offset in feet is (Stz - FloorLev + 5) / 304.8, e.g. Stz 3000 and
                        // FloorLev 3000 give 5 / 304.8 ≈ 0.0164 ft; only the start height Stz is
                        // used, never Endz.
                        para2.Set((Floor[FloorNum].Wall[WallNum].Stz - Floor[FloorNum].FloorLev+5.0)/ 304.8);
                        //墙的顶部offset的这样设置
                        Autodesk.Revit.DB.Parameter para3 = Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET);
                        // The base sits 5 mm above the lower level, matching the 5 mm added to stz
                        // and endz above.
                        para3.Set(0.05 / 3.048);//墙的底部offset的这样设置
                    }
                    else//如果是内部墙
                    {
                        // Creation from the CurveRect outline and all the parameter writes share
                        // one catch. A failure at any step is passed on to the caller.
                        try
                        {
                            // This Wall.Create overload takes the closed curves of CurveRect as a
                            // profile, plus wall type, level, structural flag and Normal; no
                            // height or flip is passed because the profile fixes the shape.
                            Floor[FloorNum].Wall[WallNum].WallElement = Autodesk.Revit.DB.Wall.Create(Doc, Floor[FloorNum].Wall[WallNum].CurveRect, WallSection[Floor[FloorNum].Wall[WallNum].WallSec - 1].WallId, Floor[FloorNum].levelId_Rev, true, Floor[FloorNum].Wall[WallNum].Normal);
                            Floor[FloorNum].Wall[WallNum].WallElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                            Floor[FloorNum].Wall[WallNum].WallElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].Wall[WallNum].Rcw.ToString());

                            Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_KEY_REF_PARAM).Set(0);
                            Autodesk.Revit.DB.Parameter para = Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT);
                            para.Set(Floor[FloorNum - 1].levelId_Rev);
                            Autodesk.Revit.DB.Parameter para1 = Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE);
                            para1.Set(Floor[FloorNum].levelId_Rev);
                            Autodesk.Revit.DB.Parameter para2 = Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET);
                            // Outline walls take their top offset from MaxZ rather than Stz, e.g.
                            // MaxZ 3600 with FloorLev 3000 gives (600 + 5) / 304.8 ≈ 1.985 ft.
                            para2.Set((Floor[FloorNum].Wall[WallNum].MaxZ - Floor[FloorNum].FloorLev + 5.0)/ 304.8);
                            Autodesk.Revit.DB.Parameter para3 = Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET);
                            para3.Set(0.05/3.048);
                        }
                        catch
                        {
                            throw;
                        }

                    }
                    //墙的门窗洞
                    if (Floor[FloorNum].Wall[WallNum].WallHoleList.Count > 0)
                    {
                        // Openings are cut after either straight branch has set WallElement; if
                        // wall creation threw, the exception has already left the method and this
                        // loop is never reached.
                        for (int i = 0; i < Floor[FloorNum].Wall[WallNum].WallHoleList.Count; i++)
                        {
                            // Each hole has its own try with an empty catch, so a hole whose
                            // creation or any parameter write throws is dropped without notice and
                            // the loop moves on to the next hole.
                            try
                            {
                                // NewOpening cuts a rectangle spanned by the corner points stPt
                                // and endPt; the as cast gives null when WallElement is not a
                                // Wall, and the call then fails inside this try.
                                Autodesk.Revit.DB.Opening op = Doc.Create.NewOpening(Floor[FloorNum].Wall[WallNum].WallElement as Autodesk.Revit.DB.Wall, Floor[FloorNum].Wall[WallNum].WallHoleList[i].stPt.ToXYZ(), Floor[FloorNum].Wall[WallNum].WallHoleList[i].endPt.ToXYZ());
                                Autodesk.Revit.DB.Parameter para4 = op.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET);
                                // Hole BASE_OFFSET and TOP_OFFSET are stored in millimetres and
                                // written in feet, e.g. 900 becomes about 2.953 ft.
                                para4.Set(Floor[FloorNum].Wall[WallNum].WallHoleList[i].BASE_OFFSET / 304.8);
                                Autodesk.Revit.DB.Parameter para5 = op.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET);
                                para5.Set(Floor[FloorNum].Wall[WallNum].WallHoleList[i].TOP_OFFSET / 304.8);
                                Autodesk.Revit.DB.Parameter para2 = op.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE);
                                // The opening is bound to the same pair of levels as its wall: the
                                // current floor at the top and the previous floor at the base.
                                para2.Set(Floor[FloorNum].levelId_Rev);
                                Autodesk.Revit.DB.Parameter para1 = op.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT);
                                para1.Set(Floor[FloorNum - 1].levelId_Rev);

                            }
                            catch
                            {
                            }

                        }
                    }
                }
                else//如果是弧
                {
                    Autodesk.Revit.DB.XYZ start = new Autodesk.Revit.DB.XYZ(stx, sty, stz);
                    Autodesk.Revit.DB.XYZ end = new Autodesk.Revit.DB.XYZ(endx, endy, endz);
                    // Arc.Create takes two end points and then a point on the arc; end goes in
                    // first and start second, and PtOnArc, passed without unit conversion, must
                    // already be in feet.
                    Autodesk.Revit.DB.Arc arc = Autodesk.Revit.DB.Arc.Create(end, start, Floor[FloorNum].Wall[WallNum].PtOnArc);
                    // Arc walls always use the WallSection type picked by WallSec, even for
                    // WallType 3, because midWallTypeId is read only in the rectangular straight
                    // branch.
                    Floor[FloorNum].Wall[WallNum].WallElement = Autodesk.Revit.DB.Wall.Create(Doc, arc, WallSection[Floor[FloorNum].Wall[WallNum].WallSec - 1].WallId, Floor[FloorNum].levelId_Rev, 200, 0, true, true);
                    Floor[FloorNum].Wall[WallNum].WallElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                    Floor[FloorNum].Wall[WallNum].WallElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].Wall[WallNum].Rcw.ToString());
                    Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_KEY_REF_PARAM).Set(0);
                    Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT).Set(Floor[FloorNum - 1].levelId_Rev);
                    Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE).Set(Floor[FloorNum].levelId_Rev);
                    // Arc walls take their top offset from Stz like rectangular straight walls,
                    // and no openings are cut for them.
                    Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET).Set((Floor[FloorNum].Wall[WallNum].Stz - Floor[FloorNum].FloorLev + 5.0)/ 304.8);
                    Floor[FloorNum].Wall[WallNum].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET).Set(0.05 / 3.048);
                }
            }
            else if (Floor[FloorNum].Wall[WallNum].WallType == 4)//带状窗作为特殊墙来对待
            {
                // SimpWallIndex -1, the default, creates every segment; 0 or more creates only
                // that segment; any other negative value creates nothing.
                if (SimpWallIndex == -1)
                {
                    for (int i = 0; i < Floor[FloorNum].Wall[WallNum].SimpWalls.Count; i++)
                    {
                        // Segment x and y come from the segment's own points in mm divided by
                        // 304.8, while z reuses the parent's stz and endz, so all segments share
                        // the parent's snapped and lifted heights.
                        Autodesk.Revit.DB.XYZ start = new Autodesk.Revit.DB.XYZ(Floor[FloorNum].Wall[WallNum].SimpWalls[i].stPt.x / 304.8, Floor[FloorNum].Wall[WallNum].SimpWalls[i].stPt.y / 304.8, stz);
                        Autodesk.Revit.DB.XYZ end = new Autodesk.Revit.DB.XYZ(Floor[FloorNum].Wall[WallNum].SimpWalls[i].endPt.x / 304.8, Floor[FloorNum].Wall[WallNum].SimpWalls[i].endPt.y / 304.8, endz);
                        Autodesk.Revit.DB.Line line = Autodesk.Revit.DB.Line.CreateBound(start, end);
                        // Each segment gets its own WallTypeId and its own WallElement; grade Rcw
                        // and the top offset from Stz come from the parent record.
                        Floor[FloorNum].Wall[WallNum].SimpWalls[i].WallElement = Autodesk.Revit.DB.Wall.Create(Doc, line, Floor[FloorNum].Wall[WallNum].SimpWalls[i].WallTypeId, Floor[FloorNum].levelId_Rev, 200, 0, true, true);
                        Floor[FloorNum].Wall[WallNum].SimpWalls[i].WallElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                        Floor[FloorNum].Wall[WallNum].SimpWalls[i].WallElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].Wall[WallNum].Rcw.ToString());
                        Floor[FloorNum].Wall[WallNum].SimpWalls[i].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_KEY_REF_PARAM).Set(0);
                        Autodesk.Revit.DB.Parameter para = Floor[FloorNum].Wall[WallNum].SimpWalls[i].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT);
                        para.Set(Floor[FloorNum - 1].levelId_Rev);
                        Autodesk.Revit.DB.Parameter para1 = Floor[FloorNum].Wall[WallNum].SimpWalls[i].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE);
                        para1.Set(Floor[FloorNum].levelId_Rev);
                        Autodesk.Revit.DB.Parameter para2 = Floor[FloorNum].Wall[WallNum].SimpWalls[i].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET);
                        para2.Set((Floor[FloorNum].Wall[WallNum].Stz - Floor[FloorNum].FloorLev + 5.0)/ 304.8);
                        Autodesk.Revit.DB.Parameter para3 = Floor[FloorNum].Wall[WallNum].SimpWalls[i].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET);
                        para3.Set(0.05 / 3.048);
                    }
                }
                else if (SimpWallIndex >= 0)
                {
                    // SimpWallIndex must be below SimpWalls.Count; this builds the one chosen
                    // segment exactly as the loop above builds each one.
                    Autodesk.Revit.DB.XYZ start = new Autodesk.Revit.DB.XYZ(Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].stPt.x / 304.8, Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].stPt.y / 304.8, stz);
                    Autodesk.Revit.DB.XYZ end = new Autodesk.Revit.DB.XYZ(Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].endPt.x / 304.8, Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].endPt.y / 304.8, endz);
                    Autodesk.Revit.DB.Line line = Autodesk.Revit.DB.Line.CreateBound(start, end);
                    Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].WallElement = Autodesk.Revit.DB.Wall.Create(Doc, line, Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].WallTypeId, Floor[FloorNum].levelId_Rev, 200, 0, true, true);
                    Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].WallElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                    Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].WallElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].Wall[WallNum].Rcw.ToString());

                    Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_KEY_REF_PARAM).Set(0);
                    Autodesk.Revit.DB.Parameter para = Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT);
                    para.Set(Floor[FloorNum - 1].levelId_Rev);
                    Autodesk.Revit.DB.Parameter para1 = Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE);
                    para1.Set(Floor[FloorNum].levelId_Rev);
                    Autodesk.Revit.DB.Parameter para2 = Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET);
                    para2.Set((Floor[FloorNum].Wall[WallNum].Stz - Floor[FloorNum].FloorLev + 5.0)/ 304.8);
                    Autodesk.Revit.DB.Parameter para3 = Floor[FloorNum].Wall[WallNum].SimpWalls[SimpWallIndex].WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET);
                    para3.Set(0.05 / 3.048);
                }
            }
        }
        /// <summary>
        /// 这是创建部分墙的函数
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="theWall"></param>
        /// <param name="FloorNum"></param>
        public void CreateWall_Rev(Autodesk.Revit.DB.Document Doc,CSimWall_Rev theWall, int FloorNum)
        {
            // Same unit steps as the index-based overload, but the wall record comes in directly;
            // FloorNum still picks the levels and FloorLev.
            double stx = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(theWall.Stx / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            double sty = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(theWall.Sty / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            double stz = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(theWall.Stz / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            stz = MyMath.MathCal.GetModule(stz, Floor[FloorNum].FloorLev / 304.8, 0.01);
            stz += 0.05 / 3.048;
            double endx = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(theWall.Endx / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            double endy = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(theWall.Endy / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            double endz = Autodesk.Revit.DB.UnitUtils.ConvertToInternalUnits(theWall.Endz / 1000.0, Autodesk.Revit.DB.DisplayUnitType.DUT_METERS);
            endz = MyMath.MathCal.GetModule(endz, Floor[FloorNum].FloorLev / 304.8, 0.01);
            endz += 0.05 / 3.048;
            // WallType 4 is not handled in this overload, so a strip-window record passed here
            // creates nothing.
            if (theWall.WallType == 0|| theWall.WallType == 3)
            {
                if (Math.Abs(theWall.HArc) < 0.1)//直墙
                {
                    if (theWall.IfRect)//如果是矩形边界墙
                    {
                        Autodesk.Revit.DB.XYZ start = new Autodesk.Revit.DB.XYZ(stx, sty, stz);
                        Autodesk.Revit.DB.XYZ end = new Autodesk.Revit.DB.XYZ(endx, endy, endz);
                        Autodesk.Revit.DB.Line line = Autodesk.Revit.DB.Line.CreateBound(start, end);
                        if (theWall.WallType == 0)//普通墙
                        {
                            // WallSec is 1-based here as well: WallSec 2 reads WallSection[1].
                            theWall.WallElement = Autodesk.Revit.DB.Wall.Create(Doc, line, WallSection[theWall.WallSec - 1].WallId, Floor[FloorNum].levelId_Rev, 200, 0, true, true);
                        }
                        else if (theWall.WallType == 3)//中间墙
                        {
                            theWall.WallElement = Autodesk.Revit.DB.Wall.Create(Doc, line, theWall.midWallTypeId, Floor[FloorNum].levelId_Rev, 200, 0, true, true);
                        }

                        theWall.WallElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                        theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_KEY_REF_PARAM).Set(0);
                        theWall.WallElement.GetParameters("砼等级_TORBELOR").First().Set(theWall.Rcw.ToString());
                        Autodesk.Revit.DB.Parameter para = theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT);
                        // The base reads Floor[FloorNum - 1], so FloorNum must be at least 1.
                        para.Set(Floor[FloorNum-1].levelId_Rev);
                        Autodesk.Revit.DB.Parameter para1 = theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE);
                        para1.Set(Floor[FloorNum].levelId_Rev);
                        Autodesk.Revit.DB.Parameter para2 = theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET);
                        // Top offset from Stz: Stz 6000 with FloorLev 6000 gives 5 / 304.8 ft.
                        para2.Set((theWall.Stz - Floor[FloorNum].FloorLev+5.0)/ 304.8);
                        Autodesk.Revit.DB.Parameter para3 = theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET);
                        para3.Set(0.05 / 3.048);
                    }
                    else//如果是内部墙
                    {
                        try
                        {
                            // On the outline path, any exception is passed on to the caller.
                            theWall.WallElement = Autodesk.Revit.DB.Wall.Create(Doc, theWall.CurveRect, WallSection[theWall.WallSec - 1].WallId, Floor[FloorNum].levelId_Rev, true, theWall.Normal);
                            theWall.WallElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                            theWall.WallElement.GetParameters("砼等级_TORBELOR").First().Set(theWall.Rcw.ToString());
                            theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_KEY_REF_PARAM).Set(0);
                            Autodesk.Revit.DB.Parameter para = theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT);
                            para.Set(Floor[FloorNum - 1].levelId_Rev);
                            Autodesk.Revit.DB.Parameter para1 = theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE);
                            para1.Set(Floor[FloorNum].levelId_Rev);
                            Autodesk.Revit.DB.Parameter para2 = theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET);
                            // As with the index-based overload, outline walls use MaxZ for the top
                            // offset.
                            para2.Set((theWall.MaxZ - Floor[FloorNum].FloorLev+5.0)/ 304.8);
                            Autodesk.Revit.DB.Parameter para3 = theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET);
                            para3.Set(0.05 / 3.048);
                        }
                        catch
                        {
                            throw;
                        }

                    }
                    //墙的门窗洞
                    if (theWall.WallHoleList.Count > 0)
                    {
                        // Holes are handled one by one; a failing hole is skipped and the rest are
                        // still cut.
                        for (int i = 0; i < theWall.WallHoleList.Count; i++)
                        {
                            try
                            {
                                Autodesk.Revit.DB.Opening op = Doc.Create.NewOpening(theWall.WallElement as Autodesk.Revit.DB.Wall, theWall.WallHoleList[i].stPt.ToXYZ(), theWall.WallHoleList[i].endPt.ToXYZ());
                                Autodesk.Revit.DB.Parameter para4 = op.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET);
                                para4.Set(theWall.WallHoleList[i].BASE_OFFSET / 304.8);
                                Autodesk.Revit.DB.Parameter para5 = op.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET);
                                para5.Set(theWall.WallHoleList[i].TOP_OFFSET / 304.8);
                                Autodesk.Revit.DB.Parameter para2 = op.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE);
                                para2.Set(Floor[FloorNum].levelId_Rev);
                                Autodesk.Revit.DB.Parameter para1 = op.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT);
                                para1.Set(Floor[FloorNum - 1].levelId_Rev);
                            }
                            catch
                            {
                            }

                        }
                    }
                }
                else//如果是弧
                {
                    Autodesk.Revit.DB.XYZ start = new Autodesk.Revit.DB.XYZ(stx, sty, stz);
                    Autodesk.Revit.DB.XYZ end = new Autodesk.Revit.DB.XYZ(endx, endy, endz);
                    // End is passed first and start second, with PtOnArc used as is in feet.
                    Autodesk.Revit.DB.Arc arc = Autodesk.Revit.DB.Arc.Create(end, start, theWall.PtOnArc);
                    theWall.WallElement = Autodesk.Revit.DB.Wall.Create(Doc, arc, WallSection[theWall.WallSec - 1].WallId, Floor[FloorNum].levelId_Rev, 200, 0, true, true);
                    theWall.WallElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                    theWall.WallElement.GetParameters("砼等级_TORBELOR").First().Set(theWall.Rcw.ToString());
                    theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_KEY_REF_PARAM).Set(0);
                    theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT).Set(Floor[FloorNum - 1].levelId_Rev);
                    theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE).Set(Floor[FloorNum].levelId_Rev);
                    // Arc walls use Stz for the top offset, as rectangular straight walls do.
                    theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET).Set((theWall.Stz - Floor[FloorNum].FloorLev+5.0)/ 304.8);
                    theWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET).Set(0.05 / 3.048);
                }
            }
        }
        /// <summary>
        /// 为了能够创建图纸上线段级别的墙
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="simpWall"></param>
        /// <param name="FloorNum"></param>
        public void CreateWall_Rev(Autodesk.Revit.DB.Document Doc, MyClass.CMySimpWall simpWall, int FloorNum)
        {
            // Segment points, z included, are mm divided by 304.8, with no GetModule step and no 5
            // mm lift on the line, e.g. stPt.z 3000 gives about 9.843 ft.
            Autodesk.Revit.DB.XYZ start = new Autodesk.Revit.DB.XYZ(simpWall.stPt.x / 304.8, simpWall.stPt.y / 304.8, simpWall.stPt.z / 304.8);
            Autodesk.Revit.DB.XYZ end = new Autodesk.Revit.DB.XYZ(simpWall.endPt.x / 304.8, simpWall.endPt.y / 304.8, simpWall.endPt.z / 304.8);
            Autodesk.Revit.DB.Line line = Autodesk.Revit.DB.Line.CreateBound(start, end);
            // The wall type comes from the segment's own WallTypeId, not from WallSection.
            simpWall.WallElement = Autodesk.Revit.DB.Wall.Create(Doc, line, simpWall.WallTypeId, Floor[FloorNum].levelId_Rev, 200, 0, true, true);
            simpWall.WallElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
            // The grade is always the fixed text "C30", whatever the segment holds.
            simpWall.WallElement.GetParameters("砼等级_TORBELOR").First().Set("C30");
            simpWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_KEY_REF_PARAM).Set(0);
            Autodesk.Revit.DB.Parameter para = simpWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_CONSTRAINT);
            para.Set(Floor[FloorNum - 1].levelId_Rev);
            Autodesk.Revit.DB.Parameter para1 = simpWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_HEIGHT_TYPE);
            para1.Set(Floor[FloorNum].levelId_Rev);
            Autodesk.Revit.DB.Parameter para2 = simpWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_TOP_OFFSET);
            // Top offset uses stPt.z: stPt.z 3000 with FloorLev 3000 gives 5 / 304.8 ≈ 0.0164 ft.
            para2.Set((simpWall.stPt.z  - Floor[FloorNum].FloorLev+5.0)/ 304.8);
            Autodesk.Revit.DB.Parameter para3 = simpWall.WallElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.WALL_BASE_OFFSET);
            para3.Set(0.05 / 3.048);
        }
            /// <summary>
        /// 用差异标记（线族）在楼层首个视图中标出电算新增的墙，B为墙厚；弧墙不标
        /// </summary>
        public void CreateWallSimp(Autodesk.Revit.DB.Document Doc, CSimWall_Rev wall, Autodesk.Revit.DB.FamilySymbol Fs, int FloorNum)
        {
            // Only walls with |HArc| below 0.1 get a mark; arc walls return without creating
            // anything.
            if (Math.Abs(wall.HArc) < 0.1)
            {
                // The mark lies at the elevation of the GenLevel of the floor's first view in
                // Floor_Rev (not Floor), so views_Rev must hold at least one view with a GenLevel;
                // x and y are mm over 304.8.
                Autodesk.Revit.DB.Line wallLine = Autodesk.Revit.DB.Line.CreateBound(new Autodesk.Revit.DB.XYZ(wall.Stx / 304.8, wall.Sty / 304.8,
                        Floor_Rev[FloorNum].views_Rev[0].GenLevel.Elevation),
                    new Autodesk.Revit.DB.XYZ(wall.Endx / 304.8, wall.Endy / 304.8, Floor_Rev[FloorNum].views_Rev[0].GenLevel.Elevation));
                // NewFamilyInstance with a line, a symbol and a view places a view-specific
                // line-based instance in that view, so Fs has to be a family that this call
                // accepts.
                Autodesk.Revit.DB.FamilyInstance ins = Doc.Create.NewFamilyInstance(wallLine, Fs, Floor_Rev[FloorNum].views_Rev[0]);
                // B receives the wall thickness in feet, e.g. B 200 gives about 0.656 ft; First
                // throws if the placed instance has no parameter named B.
                ins.GetParameters("B").First().Set(wall.B / 304.8);
            }
        }

        /// <summary>
        /// 同上，标出墙的一段
        /// </summary>
        public void CreateWallSimp(Autodesk.Revit.DB.Document Doc, MyClass.CMySimpWall simpWall, Autodesk.Revit.DB.FamilySymbol Fs, int FloorNum)
        {
            // Same test as the whole-wall mark: an arc segment gets no mark.
            if (Math.Abs(simpWall.HArc) < 0.1)
            {
                // The segment's own end points give x and y, and z is taken from the first view's
                // level elevation, so the segment's stored z has no effect on the mark.
                Autodesk.Revit.DB.Line wallLine = Autodesk.Revit.DB.Line.CreateBound(new Autodesk.Revit.DB.XYZ(simpWall.stPt.x / 304.8, simpWall.stPt.y / 304.8,
                        Floor_Rev[FloorNum].views_Rev[0].GenLevel.Elevation),
                    new Autodesk.Revit.DB.XYZ(simpWall.endPt.x / 304.8, simpWall.endPt.y / 304.8, Floor_Rev[FloorNum].views_Rev[0].GenLevel.Elevation));
                Autodesk.Revit.DB.FamilyInstance ins = Doc.Create.NewFamilyInstance(wallLine, Fs, Floor_Rev[FloorNum].views_Rev[0]);
                // The segment's own B is used, e.g. B 250 gives about 0.820 ft.
                ins.GetParameters("B").First().Set(simpWall.B / 304.8);
            }
        }
    }
}
