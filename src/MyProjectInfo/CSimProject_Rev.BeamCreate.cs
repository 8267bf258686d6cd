/*
 * Turns beam and beam-span data held on the project's floors into Revit beam instances, and builds
 * grid lines from the walls and columns of Floor_Rev[1]. The beam creators convert millimetre
 * coordinates to feet and pick a family symbol by 1-based section index. They activate the symbol,
 * place a line- or arc-based instance on the floor's level, write named parameters on it and store
 * it back on the span or beam. The CreateBeamSimp overloads instead place straight view-based
 * instances at a view level's elevation. None of the beam methods starts a transaction, so Revit
 * requires the caller to have one open. CreateAxis_Rev collects axis lines, drops any that lie
 * near a parallel axis already found, clips them to an enlarged floor rectangle and creates every
 * grid in its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using MyMath;
using System.Windows.Documents;
using System.Windows;
using Autodesk.Revit.DB.Structure;
using System.Numerics;
using Autodesk.Revit.Creation;
using MyClass;
using Category = Autodesk.Revit.DB.Category;

/***************************
 * 类模块功能描述：
 * 该类定义了项目相关内容：
 ****************************/

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {


        /// <summary>
        /// Places one span as structural framing on the level of Floor[FloorNum] and stores the
        /// instance in beamSpan.BeamSpanElement. IfStanSec picks the path: 0 reads BeamSection,
        /// passes heights through GetModule and can write end fixity; any other value reads
        /// BeamNotStanSec, keeps the raw heights and can write L1.
        /// </summary>
        public void CreateBeam_Rev(Autodesk.Revit.DB.Document Doc, CSimBeamSpan_Rev beamSpan, int FloorNum)
        {
            if (beamSpan.IfStanSec == 0)
            {
                // BeamSec is 1-based, so BeamSec = 3 reads BeamSection[2] for both the section
                // type and the family symbol id.
                int type = BeamSection[beamSpan.BeamSec - 1].Type;
                FamilySymbol fs = Doc.GetElement(BeamSection[beamSpan.BeamSec - 1].BeamId) as FamilySymbol;
                // Span coordinates are in millimetres; dividing by 304.8 gives Revit's internal
                // feet, e.g. 6096 mm becomes 20 ft.
                double X1 = beamSpan.Stx / 304.8;
                double Y1 = beamSpan.Sty / 304.8;
                double Z1 = beamSpan.Stz / 304.8;

                // Both heights go through MathCal.GetModule together with the floor level (also
                // converted to feet) and 0.01, and the returned values are what the beam line
                // uses.
                Z1 = MathCal.GetModule(Z1, Floor[FloorNum].FloorLev / 304.8, 0.01);
                double X2 = beamSpan.Endx / 304.8;
                double Y2 = beamSpan.Endy / 304.8;
                double Z2 = beamSpan.Endz / 304.8;
                Z2 = MathCal.GetModule(Z2, Floor[FloorNum].FloorLev / 304.8, 0.01);
                Level Fi = Doc.GetElement(Floor[FloorNum].levelId_Rev) as Level;
                // Revit requires a family symbol to be active before instances of it can be
                // placed.
                if (!fs.IsActive)
                {
                    fs.Activate();
                }

                XYZ ST = new XYZ();
                XYZ EN = new XYZ();
                // Section type 31 swaps the endpoints so the straight beam runs from the span's
                // end back to its start. The arc case below ignores this swap and uses the span's
                // own order.
                if (type == 31)
                {
                    ST = new XYZ(X2, Y2, Z2);
                    EN = new XYZ(X1, Y1, Z1);
                }
                else
                {
                    ST = new XYZ(X1, Y1, Z1);
                    EN = new XYZ(X2, Y2, Z2);
                }
                //下面的XYZ用于判断起点与终点高度是否一样
                XYZ subHi = new XYZ(0, 0, Z1 - Z2);

                // A |HArc| below 0.1 is a straight span here; 0.1 or more builds an arc.
                if (Math.Abs(beamSpan.HArc) < 0.1)
                {
                    // Spans of 50 mm or less are skipped with no element created. BeamSpanElement
                    // then keeps its earlier value, and the fixity step below is skipped for it.
                    if (MathCal.CalDist(ST, EN) * 304.8 > 50)
                    {
                        Autodesk.Revit.DB.Line beamLine = Autodesk.Revit.DB.Line.CreateBound(ST, EN);
                        {
                            // The new instance replaces any earlier reference in BeamSpanElement.
                            // Each GetParameters(name).First() below throws if the family has no
                            // parameter with that name.
                            beamSpan.BeamSpanElement = Doc.Create.NewFamilyInstance(beamLine, fs, Fi, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                            //修改梁模型ID
                            beamSpan.BeamSpanElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                            //修改hostid
                            beamSpan.BeamSpanElement.get_Parameter(BuiltInParameter.ELEM_HOST_RELATIVE_ID_PARAM).Set(0);
                            //修改砼等级
                            beamSpan.BeamSpanElement.GetParameters("砼等级_TORBELOR").First().Set(beamSpan.Rcb.ToString());
                        }
                    }
                }
                else
                {
                    XYZ start = new XYZ(X1, Y1, Z1);
                    XYZ end = new XYZ(X2, Y2, Z2);

                    // The arc runs from start to end through beamSpan.pointOnArc, which must
                    // already be set on the span. Unlike the straight case there is no 50 mm
                    // length check.
                    Autodesk.Revit.DB.Arc ArrowArc = Autodesk.Revit.DB.Arc.Create(start, end, beamSpan.pointOnArc);
                    {
                        beamSpan.BeamSpanElement = Doc.Create.NewFamilyInstance(ArrowArc, fs, Fi, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                        //修改梁模型ID
                        beamSpan.BeamSpanElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                        //修改hostid
                        beamSpan.BeamSpanElement.get_Parameter(BuiltInParameter.ELEM_HOST_RELATIVE_ID_PARAM).Set(0);
                        //修改砼等级
                        beamSpan.BeamSpanElement.GetParameters("砼等级_TORBELOR").First().Set(beamSpan.Rcb.ToString());
                    }
                }
                //修改梁铰接刚接情况
                if (beamSpan.BeamType == 2 && (Math.Abs(beamSpan.HArc) >= 0.1 || MathCal.CalDist(ST, EN) * 304.8 > 50))
                {
                    // The guard above repeats the creation conditions, so fixity is written only
                    // when this call created an element, and only for BeamType 2. StSplice 1 sets
                    // the left hinge flag and clears the rigid flag, 0 does the reverse, and any
                    // other value clears both.
                    if (beamSpan.StSplice == 1)
                    {
                        beamSpan.BeamSpanElement.GetParameters("左端铰接").First().Set(1);
                        beamSpan.BeamSpanElement.GetParameters("左端刚接").First().Set(0);
                    }
                    else if (beamSpan.StSplice == 0)
                    {
                        beamSpan.BeamSpanElement.GetParameters("左端铰接").First().Set(0);
                        beamSpan.BeamSpanElement.GetParameters("左端刚接").First().Set(1);
                    }
                    else
                    {
                        beamSpan.BeamSpanElement.GetParameters("左端铰接").First().Set(0);
                        beamSpan.BeamSpanElement.GetParameters("左端刚接").First().Set(0);
                    }

                    // EndSplice maps onto the right-end pair the same way; for example EndSplice =
                    // 2 leaves both right-end flags at 0.
                    if (beamSpan.EndSplice == 1)
                    {
                        beamSpan.BeamSpanElement.GetParameters("右端铰接").First().Set(1);
                        beamSpan.BeamSpanElement.GetParameters("右端刚接").First().Set(0);
                    }
                    else if (beamSpan.EndSplice == 0)
                    {
                        beamSpan.BeamSpanElement.GetParameters("右端铰接").First().Set(0);
                        beamSpan.BeamSpanElement.GetParameters("右端刚接").First().Set(1);
                    }
                    else
                    {
                        beamSpan.BeamSpanElement.GetParameters("右端铰接").First().Set(0);
                        beamSpan.BeamSpanElement.GetParameters("右端刚接").First().Set(0);
                    }
                }
            }
            else
            {
                // Uses the same 1-based BeamSec index, but into BeamNotStanSec, and heights are
                // not passed through GetModule.
                int type = BeamNotStanSec[beamSpan.BeamSec - 1].Type;

                FamilySymbol fs = Doc.GetElement(BeamNotStanSec[beamSpan.BeamSec - 1].BeamId) as FamilySymbol;
                // Dividing millimetres by 1000 and converting metres to feet matches the /304.8
                // conversion above, e.g. 3048 mm → 3.048 m → 10 ft.
                double X1 = UnitUtils.ConvertToInternalUnits(beamSpan.Stx / 1000, DisplayUnitType.DUT_METERS);
                double Y1 = UnitUtils.ConvertToInternalUnits(beamSpan.Sty / 1000, DisplayUnitType.DUT_METERS);
                double Z1 = UnitUtils.ConvertToInternalUnits(beamSpan.Stz / 1000, DisplayUnitType.DUT_METERS);
                double X2 = UnitUtils.ConvertToInternalUnits(beamSpan.Endx / 1000, DisplayUnitType.DUT_METERS);
                double Y2 = UnitUtils.ConvertToInternalUnits(beamSpan.Endy / 1000, DisplayUnitType.DUT_METERS);
                double Z2 = UnitUtils.ConvertToInternalUnits(beamSpan.Endz / 1000, DisplayUnitType.DUT_METERS);
                Level Fi = Doc.GetElement(Floor[FloorNum].levelId_Rev) as Level;
                if (!fs.IsActive)
                {
                    fs.Activate();
                }
                #region 创建梁

                XYZ ST = new XYZ();
                XYZ EN = new XYZ();
                // In this branch section type 2, not 31, swaps the endpoints of the straight beam.
                if (type == 2)
                {
                    ST = new XYZ(X2, Y2, Z2);
                    EN = new XYZ(X1, Y1, Z1);
                }
                else
                {
                    ST = new XYZ(X1, Y1, Z1);
                    EN = new XYZ(X2, Y2, Z2);
                }
                XYZ subHi = new XYZ(0, 0, Z1 - Z2);
                // The test is strictly greater than 0.1, so an |HArc| of exactly 0.1 is straight
                // here, while the first branch would build an arc for it.
                if (Math.Abs(beamSpan.HArc) > 0.1)
                {
                    XYZ start = new XYZ(X1, Y1, Z1);
                    XYZ end = new XYZ(X2, Y2, Z2);
                    // The point on the arc is derived here rather than read from the span. The
                    // chord midpoint is shifted sideways by HArc millimetres, converted to feet,
                    // against the direction GetVerticalDir returns for start - end, and it keeps
                    // the midpoint's Z.
                    XYZ middle = new XYZ((X1 + X2) / 2, (Y1 + Y2) / 2, (Z1 + Z2) / 2);
                    XYZ dir = MathCal.GetVerticalDir(start - end);
                    // realMiddle holds only the offset. For example, HArc = 609.6 with dir (0,1,0)
                    // gives an offset of 2 ft, so pointOnArc lies 2 ft toward -Y from the
                    // midpoint. A negative HArc moves it to the other side.
                    XYZ realMiddle = new XYZ(dir.X * beamSpan.HArc / 304.8, dir.Y * beamSpan.HArc / 304.8, middle.Z);
                    XYZ pointOnArc = new XYZ(middle.X - realMiddle.X, middle.Y - realMiddle.Y, middle.Z);
                    // The arc is built from end to start, the reverse of the first branch's arc,
                    // and ignores the type-based swap.
                    Autodesk.Revit.DB.Arc ArrowArc = Autodesk.Revit.DB.Arc.Create(end, start, pointOnArc);
                    {
                        beamSpan.BeamSpanElement = Doc.Create.NewFamilyInstance(ArrowArc, fs, Fi, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                        //修改hostid
                        beamSpan.BeamSpanElement.get_Parameter(BuiltInParameter.ELEM_HOST_RELATIVE_ID_PARAM).Set(0);
                        //修改梁模型ID
                        beamSpan.BeamSpanElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                        //修改梁砼等级
                        beamSpan.BeamSpanElement.GetParameters("砼等级_TORBELOR").First().Set(beamSpan.Rcb.ToString());
                    }
                }
                else
                {
                    Autodesk.Revit.DB.Line beamLine = Autodesk.Revit.DB.Line.CreateBound(ST, EN);
                    {
                        beamSpan.BeamSpanElement = Doc.Create.NewFamilyInstance(beamLine, fs, Fi, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                        //修改hostid
                        beamSpan.BeamSpanElement.get_Parameter(BuiltInParameter.ELEM_HOST_RELATIVE_ID_PARAM).Set(0);
                        //修改梁模型ID
                        beamSpan.BeamSpanElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                        //修改梁砼等级
                        beamSpan.BeamSpanElement.GetParameters("砼等级_TORBELOR").First().Set(beamSpan.Rcb.ToString());
                        // Every parameter named exactly L1 receives beamSpan.L1 converted from
                        // millimetres to feet; only straight beams in this branch get it.
                        foreach (Parameter par in beamSpan.BeamSpanElement.Parameters)
                        {
                            if (par.Definition.Name == "L1")
                            {
                                par.Set(beamSpan.L1 / 304.8);
                            }
                        }

                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Places a straight view-based instance of Fs for
        /// Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum] in
        /// Floor[FloorNum].view_Rev and sets its B parameter. Arc spans and spans whose IfStanSec
        /// is not 0 produce nothing.
        /// </summary>
        public void CreateBeamSimp(Autodesk.Revit.DB.Document Doc, int FloorNum, int BeamCompNum, int BeamSpanNum,
            FamilySymbol Fs)
        {
            if (Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].IfStanSec == 0
                && Math.Abs(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].HArc) < 0.1)
            {
                {
                    double X1 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Stx / 304.8;
                    double Y1 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Sty / 304.8;
                    double X2 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Endx / 304.8;
                    double Y2 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Endy / 304.8;


                    // X and Y are converted from millimetres, but Z is the elevation of the view's
                    // GenLevel, which Revit already holds in feet. The line therefore lies flat at
                    // that level whatever Stz and Endz are.
                    Autodesk.Revit.DB.Line beamLine = Autodesk.Revit.DB.Line.CreateBound(new XYZ(X1, Y1,
                            Floor[FloorNum].view_Rev.GenLevel.Elevation),
                        new XYZ(X2, Y2, Floor[FloorNum].view_Rev.GenLevel.Elevation));
                    // The returned instance is kept only in a local variable and is not stored on
                    // the span.
                    FamilyInstance ins = Doc.Create.NewFamilyInstance(beamLine, Fs, Floor[FloorNum].view_Rev);
                    //截面宽度
                    ins.GetParameters("B").First().Set(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].B / 304.8);
                }
            }
        }

        /// <summary>
        /// Works like the index-based overload, but takes the span directly. It places the instance
        /// in Floor_Rev[FloorNum].views_Rev[0] instead of Floor[FloorNum].view_Rev.
        /// </summary>
        public void CreateBeamSimp(Autodesk.Revit.DB.Document Doc, CSimBeamSpan_Rev beamSpan,
            FamilySymbol Fs, int FloorNum)
        {
            if (beamSpan.IfStanSec == 0)
            {
                if (Math.Abs(beamSpan.HArc) < 0.1)
                {
                    {
                        double X1 = beamSpan.Stx / 304.8;
                        double Y1 = beamSpan.Sty / 304.8;
                        double X2 = beamSpan.Endx / 304.8;
                        double Y2 = beamSpan.Endy / 304.8;


                        Autodesk.Revit.DB.Line beamLine = Autodesk.Revit.DB.Line.CreateBound(new XYZ(X1, Y1,
                                Floor_Rev[FloorNum].views_Rev[0].GenLevel.Elevation),
                            new XYZ(X2, Y2, Floor_Rev[FloorNum].views_Rev[0].GenLevel.Elevation));
                        FamilyInstance ins = Doc.Create.NewFamilyInstance(beamLine, Fs, Floor_Rev[FloorNum].views_Rev[0]);

                        // B is the span width in millimetres; 300 mm is written as about 0.984 ft.
                        ins.GetParameters("B").First().Set(beamSpan.B / 304.8);
                    }
                }
            }
        }

        /// <summary>
        /// Places Floor[FloorNum].Beam[BeamNum] as structural framing and stores it in BeamElement.
        /// It has a single BeamSection path, passes FloorLev - 0.02 to GetModule, writes only the
        /// model ID and host id, and sets no fixity or concrete grade.
        /// </summary>
        public void CreateBeam_Rev(Autodesk.Revit.DB.Document Doc, int FloorNum, int BeamNum)
        {
            int type = BeamSection[Floor[FloorNum].Beam[BeamNum].BeamSec - 1].Type;
            FamilySymbol fs = Doc.GetElement(BeamSection[Floor[FloorNum].Beam[BeamNum].BeamSec - 1].BeamId) as FamilySymbol;
            double X1 = Floor[FloorNum].Beam[BeamNum].Stx / 304.8;
            double Y1 = Floor[FloorNum].Beam[BeamNum].Sty / 304.8;
            double Z1 = Floor[FloorNum].Beam[BeamNum].Stz / 304.8;

            // The floor level is lowered by 0.02, in FloorLev's own millimetres, before
            // conversion; the span overload passes FloorLev unchanged.
            Z1 = MathCal.GetModule(Z1, (Floor[FloorNum].FloorLev - 0.02) / 304.8, 0.01);
            double X2 = Floor[FloorNum].Beam[BeamNum].Endx / 304.8;
            double Y2 = Floor[FloorNum].Beam[BeamNum].Endy / 304.8;
            double Z2 = Floor[FloorNum].Beam[BeamNum].Endz / 304.8;
            Z2 = MathCal.GetModule(Z2, (Floor[FloorNum].FloorLev - 0.02) / 304.8, 0.01);

            Level Fi = Doc.GetElement(Floor[FloorNum].levelId_Rev) as Level;
            if (!fs.IsActive)
            {
                fs.Activate();
            }

            XYZ ST = new XYZ();
            XYZ EN = new XYZ();
            if (type == 31)
            {
                ST = new XYZ(X2, Y2, Z2);
                EN = new XYZ(X1, Y1, Z1);
            }
            else
            {
                ST = new XYZ(X1, Y1, Z1);
                EN = new XYZ(X2, Y2, Z2);
            }
            XYZ subHi = new XYZ(0, 0, Z1 - Z2);
            if (Math.Abs(Floor[FloorNum].Beam[BeamNum].HArc) < 0.1)
            {
                // Straight beams of 50 mm or less are skipped, leaving BeamElement as it was.
                if (MathCal.CalDist(ST, EN) * 304.8 > 50)
                {
                    Autodesk.Revit.DB.Line beamLine = Autodesk.Revit.DB.Line.CreateBound(ST, EN);
                    {
                        Floor[FloorNum].Beam[BeamNum].BeamElement = Doc.Create.NewFamilyInstance(beamLine, fs, Fi, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                        //修改梁模型ID
                        Floor[FloorNum].Beam[BeamNum].BeamElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                        //修改hostid
                        Floor[FloorNum].Beam[BeamNum].BeamElement.get_Parameter(BuiltInParameter.ELEM_HOST_RELATIVE_ID_PARAM).Set(0);
                    }
                }
            }
            else
            {
                XYZ start = new XYZ(X1, Y1, Z1);
                XYZ end = new XYZ(X2, Y2, Z2);

                // The arc goes from end to start through the beam's stored pointOnArc, the
                // opposite order to the span overload's arc when IfStanSec is 0.
                Autodesk.Revit.DB.Arc ArrowArc = Autodesk.Revit.DB.Arc.Create(end, start, Floor[FloorNum].Beam[BeamNum].pointOnArc);
                {
                    Floor[FloorNum].Beam[BeamNum].BeamElement = Doc.Create.NewFamilyInstance(ArrowArc, fs, Fi, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                    //修改hostid
                    Floor[FloorNum].Beam[BeamNum].BeamElement.get_Parameter(BuiltInParameter.ELEM_HOST_RELATIVE_ID_PARAM).Set(0);
                    //修改梁模型ID
                    Floor[FloorNum].Beam[BeamNum].BeamElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                }
            }

        }


        //创建轴网
        public void CreateAxis_Rev(Autodesk.Revit.DB.Document Doc)
        {
            // Both distances are added directly to Floor_Rev[1]'s bounds and compared with
            // distances between wall and axis lines, so they share those units.
            int extLenth = 2000;//轴网相对于楼层外边界额外延长的长度
            int extDist = 600;//平行轴网之间的最小距离
            List<CMyLine> axisLines = new List<CMyLine>();//轴网线列表
            //楼层外边界向外扩展后的四条边
            CMyLine ex_line1 = new CMyLine(new CMyPoint(Floor_Rev[1].MinX - extLenth, Floor_Rev[1].MinY - extLenth, 0),
                new CMyPoint(Floor_Rev[1].MaxX + extLenth, Floor_Rev[1].MinY - extLenth, 0));
            // Only floor 1 is sampled. Edges 1 and 2 are the bottom and top of the enlarged
            // rectangle, and 3 and 4 its left and right; a floor spanning 0–10000 in X gives edges
            // from -2000 to 12000.
            CMyLine ex_line2 = new CMyLine(new CMyPoint(Floor_Rev[1].MinX - extLenth, Floor_Rev[1].MaxY + extLenth, 0),
                new CMyPoint(Floor_Rev[1].MaxX + extLenth, Floor_Rev[1].MaxY + extLenth, 0));
            CMyLine ex_line3 = new CMyLine(new CMyPoint(Floor_Rev[1].MinX - extLenth, Floor_Rev[1].MinY - extLenth, 0),
                new CMyPoint(Floor_Rev[1].MinX - extLenth, Floor_Rev[1].MaxY + extLenth, 0));
            CMyLine ex_line4 = new CMyLine(new CMyPoint(Floor_Rev[1].MaxX + extLenth, Floor_Rev[1].MinY - extLenth, 0),
                new CMyPoint(Floor_Rev[1].MaxX + extLenth, Floor_Rev[1].MaxY + extLenth, 0));

            //按标高排序的所有楼层
            List<Level> levels = new List<Level>();
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            IList<Element> levelElements = collector.OfClass(typeof(Level)).ToElements();
            foreach (Element element in levelElements)
            {
                levels.Add(element as Level);
            }
            // The ascending sort makes First() the lowest and Last() the highest level, which the
            // grid extents rely on.
            levels.Sort((a, b) => a.Elevation.CompareTo(b.Elevation));

            #region 添加墙的轴网，以墙面为基准
            // Walls are indexed from 1 to WallNum_Rev inclusive and are handled before columns, so
            // column centre lines are later tested against the wall axes too.
            for (int k = 1; k <= Floor_Rev[1].WallNum_Rev; ++k)
            {
                bool flag = true;//初始标识符为true
                for (int j = 0; j < axisLines.Count; ++j)
                {
                    // Pushing j past Count ends the loop like a break after the first parallel
                    // axis closer than 600; a gap of exactly 600 or more is kept.
                    if (MathCal.IfParallel(Floor_Rev[1].Wall_Rev[k].GetLine(), axisLines[j], 0.1) && MathCal.CalDist(Floor_Rev[1].Wall_Rev[k].GetLine(), axisLines[j], 0.001) < extDist)
                    {
                        flag = false;
                        //忽略与已有轴网线十分靠近且平行的墙
                        j = axisLines.Count + 2;
                    }
                }
                //只保留水平或竖直的墙
                if (!MathCal.IsNumAlmostEqual(MathCal.GetAng(Floor_Rev[1].Wall_Rev[k].GetLine()), 0, 0.01) && !MathCal.IsNumAlmostEqual(MathCal.GetAng(Floor_Rev[1].Wall_Rev[k].GetLine()), 90, 0.01))
                {
                    flag = false;
                }

                if (flag)
                {
                    //收集墙线与外边界的交点
                    List<CMyPoint> crossPts = new List<CMyPoint>();
                    // Each of the four edges is tested separately. An axis is made only when
                    // exactly two edges report a crossing, and it runs between those two points,
                    // so its length comes from the enlarged rectangle rather than the wall.
                    if (MathCal.IfCross(Floor_Rev[1].Wall_Rev[k].GetLine(), ex_line1, true))
                    {
                        CMyPoint pt = MathCal.GetLineCross(Floor_Rev[1].Wall_Rev[k].GetLine(), ex_line1, 0.01);
                        crossPts.Add(pt);
                    }
                    if (MathCal.IfCross(Floor_Rev[1].Wall_Rev[k].GetLine(), ex_line2, true))
                    {
                        CMyPoint pt = MathCal.GetLineCross(Floor_Rev[1].Wall_Rev[k].GetLine(), ex_line2, 0.01);
                        crossPts.Add(pt);
                    }
                    if (MathCal.IfCross(Floor_Rev[1].Wall_Rev[k].GetLine(), ex_line3, true))
                    {
                        CMyPoint pt = MathCal.GetLineCross(Floor_Rev[1].Wall_Rev[k].GetLine(), ex_line3, 0.01);
                        crossPts.Add(pt);
                    }
                    if (MathCal.IfCross(Floor_Rev[1].Wall_Rev[k].GetLine(), ex_line4, true))
                    {
                        CMyPoint pt = MathCal.GetLineCross(Floor_Rev[1].Wall_Rev[k].GetLine(), ex_line4, 0.01);
                        crossPts.Add(pt);
                    }
                    //相交点为两个时生成轴网线
                    if (crossPts.Count == 2)
                    {
                        CMyLine wlLine = new CMyLine(crossPts.First(), crossPts.Last());
                        axisLines.Add(wlLine);
                    }
                }
            }
            #endregion

            #region 添加柱的轴网
            // A column adds no axes if either end point of any wall lies inside its ColumnRec.
            for (int k = 1; k <= Floor_Rev[1].ColumnNum_Rev; ++k)
            {
                bool flag = true;
                for (int j = 1; j <= Floor_Rev[1].WallNum_Rev; ++j)
                {
                    if (MathCal.IfIn(Floor_Rev[1].Column_Rev[k].ColumnRec, Floor_Rev[1].Wall_Rev[j].GetPt(true), 0.01) || MathCal.IfIn(Floor_Rev[1].Column_Rev[k].ColumnRec, Floor_Rev[1].Wall_Rev[j].GetPt(false), 0.01))
                    {
                        flag = false;
                        j = Floor_Rev[1].WallNum_Rev + 2;
                    }
                }
                if (flag)
                {
                    // GetOutline runs before Line1–Line4 are read. The two temporary lines join
                    // the midpoints of opposite edges, Line1 to Line3 and Line2 to Line4, giving
                    // the column's two centre lines.
                    Floor_Rev[1].Column_Rev[k].GetOutline();
                    for (int j = 1; j <= 2; ++j)
                    {
                        CMyLine tempLine;
                        if (j == 1)
                        {
                            tempLine = new CMyLine(Floor_Rev[1].Column_Rev[k].Line1.GetMidPt(),
                                Floor_Rev[1].Column_Rev[k].Line3.GetMidPt());
                        }
                        else
                        {
                            tempLine = new CMyLine(Floor_Rev[1].Column_Rev[k].Line2.GetMidPt(),
                                Floor_Rev[1].Column_Rev[k].Line4.GetMidPt());
                        }
                        bool flag2 = true;
                        // Column centre lines get no horizontal/vertical check. They must only
                        // stay at least 600 from every parallel axis found so far, including one
                        // just added from the same column.
                        for (int q = 0; q < axisLines.Count; q++)
                        {
                            if (MathCal.IfParallel(tempLine, axisLines[q], 0.1) && MathCal.CalDist(tempLine, axisLines[q], 0.001) < extDist)
                            {
                                flag2 = false;
                                q = axisLines.Count + 2;
                            }
                        }
                        if (flag2)
                        {
                            //收集柱中线与外边界的交点
                            List<CMyPoint> crossPts = new List<CMyPoint>();
                            if (MathCal.IfCross(tempLine, ex_line1, true))
                            {
                                CMyPoint pt = MathCal.GetLineCross(tempLine, ex_line1, 0.01);
                                crossPts.Add(pt);
                            }
                            if (MathCal.IfCross(tempLine, ex_line2, true))
                            {
                                CMyPoint pt = MathCal.GetLineCross(tempLine, ex_line2, 0.01);
                                crossPts.Add(pt);
                            }
                            if (MathCal.IfCross(tempLine, ex_line3, true))
                            {
                                CMyPoint pt = MathCal.GetLineCross(tempLine, ex_line3, 0.01);
                                crossPts.Add(pt);
                            }
                            if (MathCal.IfCross(tempLine, ex_line4, true))
                            {
                                CMyPoint pt = MathCal.GetLineCross(tempLine, ex_line4, 0.01);
                                crossPts.Add(pt);
                            }
                            //相交点为两个时生成轴网线
                            if (crossPts.Count == 2)
                            {
                                CMyLine wlLine = new CMyLine(crossPts.First(), crossPts.Last());
                                axisLines.Add(wlLine);
                            }
                        }
                    }
                }
            }
            #endregion

            // All grids go into one transaction. MyFailuresPreProcessor is attached to receive
            // failures raised during it, and SetClearAfterRollback(true) discards failure
            // information if the transaction rolls back.
            using (Transaction transaction = new Transaction(Doc, "创建轴网"))
            {
                FailureHandlingOptions failOption = transaction.GetFailureHandlingOptions();
                MyFailuresPreProcessor failuresPreProcessor = new MyFailuresPreProcessor();
                failOption.SetFailuresPreprocessor(failuresPreProcessor);
                failOption.SetClearAfterRollback(true);
                transaction.SetFailureHandlingOptions(failOption);
                transaction.Start();
                //创建Grid元素
                for (int i = 0; i < axisLines.Count; ++i)
                {
                    // Each grid has its own try, so an exception on one axis line skips only that
                    // grid while the rest are still created and committed.
                    try
                    {
                        Grid grid = Grid.Create(Doc, axisLines[i].ToLine(0));
                        //轴网竖向范围覆盖所有楼层
                        if (levels.Count > 1)
                        {
                            // Extents run from the lowest to the highest level elevation, in feet.
                            grid.SetVerticalExtents(levels.First().Elevation, levels.Last().Elevation);
                        }
                        else
                        {
                            // With a single level the grid gets a 1 ft vertical range starting at
                            // that level.
                            grid.SetVerticalExtents(levels.First().Elevation, levels.First().Elevation + 1);
                        }
                    }
                    catch
                    {

                    }
                }
                transaction.Commit();
            }
        }


    }
}
