/*
 * Places one beam span from the floor, beam-component and span data of this class into a Revit
 * document as a structural beam family instance. The span is built either from the standard
 * section table (BeamSection) or from the non-standard one (BeamNotStanSec), and as a straight
 * line or an arc. Coordinates are converted from millimetres to Revit's internal feet. The new
 * element is stored back into the span's BeamSpanElement, and then its shared parameters and end
 * elevations are filled in. Revit only lets the caller create and change elements inside an open
 * transaction.
 */
using System;
using System.Linq;

using Autodesk.Revit.DB;
using MyMath;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// FloorNum, BeamCompNum and BeamSpanNum are zero-based indices into Floor, BeamComp and
        /// BeamSpanList. The span's BeamSec value is one-based, so 1 selects entry 0 of the section
        /// table. IfStanSec equal to 0 takes the BeamSection path, and any other value takes the
        /// BeamNotStanSec path.
        /// </summary>
        public void CreateBeam_Rev(Document Doc, int FloorNum, int BeamCompNum, int BeamSpanNum, bool ifTwoSide = false)
        {

            //判断钢筋混凝土梁
            if (Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].IfStanSec == 0)
            {
                //导入梁族
                int stYpe = this.BeamSection[Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSec - 1].Type;
                // The section entry's BeamId must resolve to a FamilySymbol; otherwise beamSym is
                // null and the Activate call below throws.
                FamilySymbol beamSym = Doc.GetElement(BeamSection[(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSec) - 1].BeamId) as FamilySymbol;

                //生成或获取Z坐标值基于标高
                double stX = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Stx / 304.8;
                // Each coordinate, stX above included, is divided by 304.8 to turn millimetres
                // into feet. For example, 6096 mm becomes 20 ft.
                double stY = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Sty / 304.8;

                double stZ = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Stz / 304.8;
                double endX = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Endx / 304.8;
                double endY = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Endy / 304.8;

                double endZ = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Endz / 304.8;
                //处理标高
                stZ = MathCal.GetModule(stZ, Floor[FloorNum].FloorLev / 304.8, 0.01);
                // Both Z values, stZ on the line above included, are adjusted against the floor
                // level through MathCal.GetModule with 0.01 as the last argument. Only these
                // adjusted values are used for placement and offsets.
                endZ = MathCal.GetModule(endZ, Floor[FloorNum].FloorLev / 304.8, 0.01);

                //获取标高
                Level lvl = Doc.GetElement(Floor[FloorNum].levelId_Rev) as Level;

                // Revit requires a family symbol to be active before instances of it can be
                // placed.
                if (beamSym.IsActive == false)
                {
                    beamSym.Activate();
                }
                XYZ p1 = new XYZ();
                XYZ p2 = new XYZ();

                // Section type 31 swaps the span's ends, so p1 is the stored end point and p2 the
                // stored start point. The offsets and the length check below follow this order.
                if (stYpe == 31)
                {
                    p1 = new XYZ(endX, endY, endZ);
                    p2 = new XYZ(stX, stY, stZ);
                }
                else
                {
                    p1 = new XYZ(stX, stY, stZ);
                    p2 = new XYZ(endX, endY, endZ);
                }
                
                // An HArc magnitude below 0.1 counts as straight. Exactly 0.1 is treated as an arc
                // on this path.
                if (Math.Abs(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].HArc)<0.1)
                {
                    // A straight span of 50 mm or less gets no element. Its BeamSpanElement keeps
                    // any earlier value, and the splice step below skips it.
                    if (MathCal.CalDist(p1, p2, true) * 304.8 > 50)
                    {
                        // CalDist is measured in feet and multiplied by 304.8 for millimetres. For
                        // example, a 0.2 ft span is about 61 mm and is created, while 0.15 ft
                        // (about 46 mm) is not.
                        Line line = Line.CreateBound(p1, p2);
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement = Doc.Create.NewFamilyInstance(line, beamSym, lvl, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                        // First() throws if the family has no parameter with this name, so the
                        // beam family must carry "模型ID_TORBELOR" and "砼等级_TORBELOR".
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter((BuiltInParameter)(-1001552)).Set(0);
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Rcb.ToString());
                        // The comparison uses feet with a 0.035 tolerance. Offsets are written
                        // only when at least one end is not at the floor level.
                        if ((MathCal.IsNumAlmostEqual(stZ, Floor[FloorNum].FloorLev / 304.8, 0.035) && MathCal.IsNumAlmostEqual(endZ, Floor[FloorNum].FloorLev / 304.8, 0.035)) == false)
                        {
                            Parameter lvlOffSet = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                            lvlOffSet.Set(Floor[FloorNum].levelId_Rev);
                            Parameter beamOffSet1 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION);
                            // END0 takes the Z of p1, which is endZ for type 31. For example, a Z
                            // of 3300 mm on a 3000 mm floor gives 0.984 ft, which is 300 mm.
                            beamOffSet1.Set((stYpe == 31 ? endZ : stZ) - Floor[FloorNum].FloorLev / 304.8);
                            Parameter beamOffSet2 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION);
                            beamOffSet2.Set((stYpe == 31 ? stZ : endZ) - Floor[FloorNum].FloorLev / 304.8);
                        }

                    }
                }
                else
                {
                    // The arc path ignores the type 31 swap. It runs from the stored start to the
                    // stored end through the span's precomputed pointOnArc. It has no minimum
                    // length check.
                    XYZ p1Arc = new XYZ(stX, stY, stZ);
                    XYZ p2Arc = new XYZ(endX, endY, endZ);

                    //创建弧
                    Arc arc = Arc.Create(p1Arc, p2Arc, Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].pointOnArc);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement = Doc.Create.NewFamilyInstance(arc, beamSym, lvl, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter((BuiltInParameter)(-1001552)).Set(0);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Rcb.ToString());
                    // The tolerance here is 1 ft, about 305 mm, much looser than the 0.035 ft used
                    // for straight spans. END0 always takes stZ and END1 takes endZ.
                    if ((MathCal.IsNumAlmostEqual(stZ, Floor[FloorNum].FloorLev / 304.8, 1) && MathCal.IsNumAlmostEqual(endZ, Floor[FloorNum].FloorLev / 304.8, 1)) == false)
                    {
                        Parameter lvlOffSet = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                        lvlOffSet.Set(Floor[FloorNum].levelId_Rev);
                        Parameter beamOffSet1 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION);
                        beamOffSet1.Set(stZ - Floor[FloorNum].FloorLev / 304.8);
                        Parameter beamOffSet2 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION);
                        beamOffSet2.Set(endZ - Floor[FloorNum].FloorLev / 304.8);
                    }
                }
                // End releases are set only for BeamType 2 spans whose element was created in this
                // call, meaning an arc or a straight span over 50 mm. Otherwise BeamSpanElement
                // could still hold an earlier value.
                if (Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamType == 2 && (Math.Abs(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].HArc) >= 0.1 || MathCal.CalDist(p1, p2, true) * 304.8 > 50))
                {
                    //判断梁铰接
                    if (Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].StSplice == 1)
                    {
                        // StSplice 1 sets "左端铰接" to 1 and "左端刚接" to 0. StSplice 0 sets the
                        // reverse. Any other value clears both flags. The left-end flags always
                        // follow StSplice, even when type 31 has swapped the geometry.
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("左端铰接").First().Set(1);
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("左端刚接").First().Set(0);
                    }
                    else if (Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].StSplice == 0)
                    {
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("左端铰接").First().Set(0);
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("左端刚接").First().Set(1);
                    }
                    else
                    {
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("左端铰接").First().Set(0);
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("左端刚接").First().Set(0);
                    }
                    //判断右端铰接
                    if (Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].EndSplice == 1)
                    {
                        // The right-end flags follow the same three-way rule, driven by EndSplice.
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("右端铰接").First().Set(1);
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("右端刚接").First().Set(0);
                    }
                    else if (Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].EndSplice == 0)
                    {
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("右端铰接").First().Set(0);
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("右端刚接").First().Set(1);
                    }
                    else
                    {
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("右端铰接").First().Set(0);
                        Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("右端刚接").First().Set(0);
                    }
                }

                
            }
            //异形截面梁
            else
            {
                //导入梁族
                int stYpe = BeamNotStanSec[(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSec) - 1].Type;
                // On this path the section comes from BeamNotStanSec, again with a one-based
                // BeamSec. The symbol has the same null risk as on the standard path.
                FamilySymbol beamSym = Doc.GetElement(BeamNotStanSec[(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSec) - 1].BeamId) as FamilySymbol;

                //获取长度数据mm
                double stX = UnitUtils.ConvertToInternalUnits(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Stx / 1000, DisplayUnitType.DUT_METERS);
                // Dividing by 1000 and converting from meters gives the same feet value as
                // dividing by 304.8. Unlike the standard path, the Z values are not adjusted
                // through GetModule.
                double stY = UnitUtils.ConvertToInternalUnits(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Sty / 1000, DisplayUnitType.DUT_METERS);
                double stZ = UnitUtils.ConvertToInternalUnits(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Stz / 1000, DisplayUnitType.DUT_METERS);
                double endX = UnitUtils.ConvertToInternalUnits(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Endx / 1000, DisplayUnitType.DUT_METERS);
                double endY = UnitUtils.ConvertToInternalUnits(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Endy / 1000, DisplayUnitType.DUT_METERS);
                double endZ = UnitUtils.ConvertToInternalUnits(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Endz / 1000, DisplayUnitType.DUT_METERS);

                //获取标高
                Level lvl = Doc.GetElement(Floor[FloorNum].levelId_Rev) as Level;

                // The symbol is activated for the same reason as on the standard path.
                if (beamSym.IsActive == false)
                {
                    beamSym.Activate();
                }
                XYZ p1 = new XYZ();
                XYZ p2 = new XYZ();

                // On this path section type 2, not 31, swaps p1 and p2. This only affects the
                // straight branch.
                if (stYpe == 2)
                {
                    p1 = new XYZ(endX, endY, endZ);
                    p2 = new XYZ(stX, stY, stZ);
                }
                else
                {
                    p1 = new XYZ(stX, stY, stZ);
                    p2 = new XYZ(endX, endY, endZ);
                }

                // On this path HArc must exceed 0.1 to form an arc, so exactly 0.1 is built as a
                // straight beam.
                if (Math.Abs(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].HArc) > 0.1)
                {
                    XYZ p1Arc = new XYZ(stX, stY, stZ);
                    XYZ p2Arc = new XYZ(endX, endY, endZ);
                    //获取圆上一点
                    XYZ centerArc = new XYZ((stX+endX)/2,(stY+endY)/2, (stZ+endZ)/2);
                    // ov comes from MathCal.GetVerticalDir applied to the chord from end to start.
                    // Only its X and Y parts are used.
                    XYZ ov = MyMath.MathCal.GetVerticalDir(p1Arc - p2Arc);
                    // ov's X and Y are scaled by HArc converted to feet, so an HArc of 304.8
                    // scales them by 1. The Z is kept at the chord midpoint's height.
                    XYZ c2 = new XYZ(ov.X * Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].HArc/304.8, ov.Y * Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].HArc / 304.8, centerArc.Z);
                    // The point on the arc is the chord midpoint moved against c2 in plan. The
                    // sign of HArc therefore picks the side the arc bulges to.
                    XYZ pointOnArc = new XYZ(centerArc.X-c2.X, centerArc.Y-c2.Y, centerArc.Z);
                    //创建弧
                    Arc arc = Arc.Create(p2Arc, p1Arc, pointOnArc);
                    // The arc is built from p2Arc to p1Arc, reversed from the stored direction.
                    // That is why END0 below takes endZ and END1 takes stZ. Neither the arc nor
                    // the straight branch here has a minimum length check.
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement = Doc.Create.NewFamilyInstance(arc, beamSym, lvl, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter((BuiltInParameter)(-1001552)).Set(0);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Rcb.ToString());
                    // Offsets are written only if either end differs from the floor level by more
                    // than the 1 ft tolerance.
                    if ((MathCal.IsNumAlmostEqual(stZ, Floor[FloorNum].FloorLev / 304.8, 1) && MathCal.IsNumAlmostEqual(endZ, Floor[FloorNum].FloorLev / 304.8, 1)) == false)
                    {
                        Parameter lvlOffSet = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                        lvlOffSet.Set(Floor[FloorNum].levelId_Rev);
                        Parameter beamOffSet1 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION);
                        beamOffSet1.Set(endZ - Floor[FloorNum].FloorLev / 304.8);
                        Parameter beamOffSet2 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION);
                        beamOffSet2.Set(stZ - Floor[FloorNum].FloorLev / 304.8);
                    }
                }
                else
                {
                    // The straight beam follows p1 to p2, which are already swapped for type 2.
                    Line line = Line.CreateBound(p1, p2);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement = Doc.Create.NewFamilyInstance(line, beamSym, lvl, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("模型ID_TORBELOR").First().Set(ModelId_Rev);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter((BuiltInParameter)(-1001552)).Set(0);
                    Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.GetParameters("砼等级_TORBELOR").First().Set(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].Rcb.ToString());
                    if ((MathCal.IsNumAlmostEqual(stZ, Floor[FloorNum].FloorLev / 304.8, 1) && MathCal.IsNumAlmostEqual(endZ, Floor[FloorNum].FloorLev / 304.8, 1)) == false)
                    {
                        Parameter lvlOffSet = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                        lvlOffSet.Set(Floor[FloorNum].levelId_Rev);
                        Parameter beamOffSet1 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION);
                        // END0 and END1 follow the same type 2 swap as p1 and p2. The offset is
                        // measured from the floor level in feet.
                        beamOffSet1.Set((stYpe == 2 ? endZ : stZ) - Floor[FloorNum].FloorLev / 304.8);
                        Parameter beamOffSet2 = Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION);
                        beamOffSet2.Set((stYpe == 2 ? stZ : endZ) - Floor[FloorNum].FloorLev / 304.8);
                    }
                    // Every parameter named "L1" receives the span's L1, converted from
                    // millimetres to feet. The arc branch never sets L1.
                    foreach (Parameter param in Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].BeamSpanElement.Parameters)
                    {
                        if(param.Definition.Name=="L1")
                            param.Set(Floor[FloorNum].BeamComp[BeamCompNum].BeamSpanList[BeamSpanNum].L1 / 304.8);
                    }
                }
            }
        }
    }
}
