/*
 * Creates Revit grids from axis objects and places beam family instances floor by floor from span
 * data kept on this partial class. Both CreateAxis_Rev overloads read every Level in the document
 * and sort them by elevation. Each axis then becomes a straight or arc grid whose vertical extent
 * runs from the lowest level to the highest, all in one transaction. CreateBeam_Rev walks Floor,
 * BeamComp and BeamSpanList and commits two passes per floor on one reused transaction: spans with
 * BeamSpanType 0, then all others. Every created instance is written back onto its span's
 * BeamSpanElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using MyClass;
using MyMath;
using MyWindows;
using System.Collections;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Array overload: the loop starts at index 1, so Axis[0] is never read. Each grid is
        /// created independently inside its own try, so a failing axis is skipped and the rest are
        /// still created and committed together.
        /// </summary>
        public void CreateAxis_Rev(Document Doc, CSimAxis_Rev[] Axis, bool Ifname = true)
        {
            List<Level> MyLevelList = new List<Level>();
            FilteredElementCollector Collector = new FilteredElementCollector(Doc);
            // OfClass(typeof(Level)) returns only Level elements, so the as-cast below never
            // yields null here.
            IList<Element> Levels = Collector.OfClass(typeof(Level)).ToElements();
            foreach (Element MyLevel in Levels)
            {
                MyLevelList.Add(MyLevel as Level);
            }
            // Sorting ascending by elevation makes First() the lowest level and Last() the
            // highest, which the extent calls below rely on.
            MyLevelList.Sort((a, b) => a.Elevation.CompareTo(b.Elevation));
            using (Transaction t = new Transaction(Doc, "创建轴网"))
            {
                // The custom preprocessor is attached before Start so it sees failures raised by
                // any grid created in this transaction; SetClearAfterRollback(true) has Revit
                // clear those failures if the transaction rolls back.
                FailureHandlingOptions failOpt = t.GetFailureHandlingOptions();
                MyFailuresPreProcessor myFailuresPreProcessor = new MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(myFailuresPreProcessor);
                failOpt.SetClearAfterRollback(true);
                t.SetFailureHandlingOptions(failOpt);
                t.Start();
                for (int i = 1; i < Axis.Length; i++)
                {
                    // The empty catch swallows every exception for this axis. A grid created
                    // before the throw stays in the document and is committed with the rest.
                    try
                    {
                        if (!Axis[i].IsCurved)
                        {
                            // Straight axes become line grids from the axis' own line conversion.
                            Grid MyGrid = Grid.Create(Doc, Axis[i].Axis.ToLine());
                            if (Ifname)
                            {
                                MyGrid.Name = Axis[i].AxisName;
                            }
                            // With two or more levels the grid spans from the lowest to the
                            // highest elevation, e.g. levels at 0 and 30 ft give extents 0 to 30.
                            if (MyLevelList.Count > 1)
                            {
                                MyGrid.SetVerticalExtents(MyLevelList.First().Elevation, MyLevelList.Last().Elevation);
                            }
                            else
                            {
                                // With a single level the grid gets a nominal one-unit height
                                // above it. With no levels First() throws, the catch skips the
                                // axis, and the grid already created remains without extents.
                                MyGrid.SetVerticalExtents(MyLevelList.First().Elevation, MyLevelList.First().Elevation + 1);
                            }
                        }
                        else
                        {
                            // Curved axes: the two points GetPoint() and GetPoint(false) return
                            // become the arc's ends, and PtOnArc is the point the arc must pass
                            // through, so that point must not be collinear with the ends.
                            Arc MyArc = Arc.Create(Axis[i].Axis.GetPoint().ToXYZ(), Axis[i].Axis.GetPoint(false).ToXYZ(), Axis[i].PtOnArc.ToXYZ());
                            Grid MyGrid = Grid.Create(Doc, MyArc);
                            if (Ifname)
                            {
                                MyGrid.Name = Axis[i].AxisName;
                            }


                            if (MyLevelList.Count > 1)
                            {
                                MyGrid.SetVerticalExtents(MyLevelList.First().Elevation, MyLevelList.Last().Elevation);
                            }
                            else
                            {
                                MyGrid.SetVerticalExtents(MyLevelList.First().Elevation, MyLevelList.First().Elevation + 1);
                            }
                        }
                    }
                    catch { }

                }
                // One commit covers all grids; with an empty array or a single element nothing is
                // created but the transaction still commits.
                t.Commit();
            }
        }
        /// <summary>
        /// List overload with the same steps as the array version, except that it reads every
        /// element starting at index 0.
        /// </summary>
        public void CreateAxis_Rev(Document Doc, List<CSimAxis_Rev> Axis, bool Ifname = true)
        {
            List<Level> MyLevelList = new List<Level>();
            FilteredElementCollector Collector = new FilteredElementCollector(Doc);
            IList<Element> Levels = Collector.OfClass(typeof(Level)).ToElements();
            foreach (Element MyLevel in Levels)
            {
                MyLevelList.Add(MyLevel as Level);
            }
            MyLevelList.Sort((a, b) => a.Elevation.CompareTo(b.Elevation));
            using (Transaction t = new Transaction(Doc, "创建轴网"))
            {
                FailureHandlingOptions failOpt = t.GetFailureHandlingOptions();
                MyFailuresPreProcessor myFailuresPreProcessor = new MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(myFailuresPreProcessor);
                failOpt.SetClearAfterRollback(true);
                t.SetFailureHandlingOptions(failOpt);
                t.Start();
                // Unlike the array overload, index 0 is included here.
                for (int i = 0; i < Axis.Count; i++)
                {
                    try
                    {
                        if (!Axis[i].IsCurved)
                        {
                            Grid MyGrid = Grid.Create(Doc, Axis[i].Axis.ToLine());
                            if (Ifname)
                            {
                                MyGrid.Name = Axis[i].AxisName;
                            }
                            if (MyLevelList.Count > 1)
                            {
                                MyGrid.SetVerticalExtents(MyLevelList.First().Elevation, MyLevelList.Last().Elevation);
                            }
                            else
                            {
                                MyGrid.SetVerticalExtents(MyLevelList.First().Elevation, MyLevelList.First().Elevation + 1);
                            }
                        }
                        else
                        {
                            Arc MyArc = Arc.Create(Axis[i].Axis.GetPoint().ToXYZ(), Axis[i].Axis.GetPoint(false).ToXYZ(), Axis[i].PtOnArc.ToXYZ());
                            Grid MyGrid = Grid.Create(Doc, MyArc);
                            if (Ifname)
                            {
                                MyGrid.Name = Axis[i].AxisName;
                            }


                            if (MyLevelList.Count > 1)
                            {
                                MyGrid.SetVerticalExtents(MyLevelList.First().Elevation, MyLevelList.Last().Elevation);
                            }
                            else
                            {
                                MyGrid.SetVerticalExtents(MyLevelList.First().Elevation, MyLevelList.First().Elevation + 1);
                            }
                        }
                    }
                    catch { }

                }
                t.Commit();
            }
        }

        /// <summary>
        /// Places beams for floors 1 to FloorNum. There is no try/catch, so any exception leaves
        /// the current pass uncommitted and disposing the transaction discards it, while earlier
        /// floors and passes stay committed. Floor and BeamComp are indexed from 1, so both need
        /// valid entries at indices FloorNum and BeamCompNum.
        /// </summary>
        public void CreateBeam_Rev(Document Doc)
        {
            // Holds the instance from the latest span; each placement overwrites it before it is
            // stored back on that span.
            FamilyInstance MyInstance = null;
            // With FloorNum 0 the loop body never runs, so the progress division below never
            // divides by zero.
            for (int i = 1; i <= FloorNum; i++)
            {
                // One Transaction object per floor is started, committed, started again and
                // committed, giving two commits per floor, one per pass.
                using (Transaction BeamTrans = new Transaction(Doc, "创建梁"))
                {
                    FailureHandlingOptions BeamfailOpt = BeamTrans.GetFailureHandlingOptions();
                    MyFailuresPreProcessor BeammyFailuresPreProcessor = new MyFailuresPreProcessor();
                    BeamfailOpt.SetFailuresPreprocessor(BeammyFailuresPreProcessor);
                    BeamfailOpt.SetClearAfterRollback(true);
                    BeamTrans.SetFailureHandlingOptions(BeamfailOpt);
                    BeamTrans.Start();
                    // Integer percentage of floors done, e.g. floor 2 of 3 gives 200 / 3 = 66.
                    MyWinPro.ProSet(100 * i / FloorNum, true, "创建第" + i.ToString() + "层框架梁......");
                    for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                    {
                        for (int k = 0; k < Floor[i].BeamComp[j].BeamSpanList.Count; k++)
                        {
                            // First pass: only spans whose BeamSpanType is 0; the rest wait for
                            // the second pass after the first commit.
                            if (Floor[i].BeamComp[j].BeamSpanList[k].BeamSpanType == 0)
                            {
                                // IfStanSec 0 selects the BeamSection table, anything else selects
                                // BeamNotStanSec; both use the same geometry steps.
                                if (Floor[i].BeamComp[j].BeamSpanList[k].IfStanSec == 0)
                                {
                                    // BeamSec is a one-based section number, so 1 maps to
                                    // BeamSection[0]; a value of 0 would index -1 and throw.
                                    int SecType = this.BeamSection[Floor[i].BeamComp[j].BeamSpanList[k].BeamSec - 1].Type;
                                    FamilySymbol MyBeamSec = Doc.GetElement(this.BeamSection[Floor[i].BeamComp[j].BeamSpanList[k].BeamSec - 1].BeamId) as FamilySymbol;
                                    // Span coordinates are in millimetres: divided by 1000 to
                                    // metres, then converted to Revit internal feet, e.g. Stx 6000
                                    // gives 6 m and about 19.685 ft.
                                    double Stx = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Stx / 1000, DisplayUnitType.DUT_METERS);
                                    double Sty = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Sty / 1000, DisplayUnitType.DUT_METERS);
                                    double Stz = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Stz / 1000, DisplayUnitType.DUT_METERS);
                                    double Endx = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endx / 1000, DisplayUnitType.DUT_METERS);
                                    double Endy = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endy / 1000, DisplayUnitType.DUT_METERS);
                                    double Endz = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endz / 1000, DisplayUnitType.DUT_METERS);
                                    // Every beam of floor i is hosted on the level stored as that
                                    // floor's levelId_Rev.
                                    Level MyLevel = Doc.GetElement(Floor[i].levelId_Rev) as Level;
                                    // Revit requires a family symbol to be active before
                                    // NewFamilyInstance can place it; activating it inside the
                                    // open transaction satisfies that.
                                    if (!MyBeamSec.IsActive)
                                    {
                                        MyBeamSec.Activate();
                                    }
                                    XYZ SStart = new XYZ();
                                    XYZ SEnd = new XYZ();
                                    // For sections whose Type is 31 the straight line runs from
                                    // the span's end point to its start point; every other type
                                    // keeps start to end.
                                    if (SecType == 31)
                                    {
                                        SStart = new XYZ(Endx, Endy, Endz);
                                        SEnd = new XYZ(Stx, Sty, Stz);
                                    }
                                    else
                                    {
                                        SStart = new XYZ(Stx, Sty, Stz);
                                        SEnd = new XYZ(Endx, Endy, Endz);
                                    }
                                    // Spans with a rise above 0.1 in magnitude are built as arcs;
                                    // anything smaller is treated as straight. The test and the
                                    // offset below both read the span's HArc.
                                    if (Math.Abs(Floor[i].BeamComp[j].BeamSpanList[k].HArc) > 0.1)
                                    {
                                        // The arc branch rebuilds the endpoints from the raw
                                        // coordinates, so the SecType swap above only affects
                                        // straight beams.
                                        XYZ SStartForArc = new XYZ(Stx, Sty, Stz);
                                        XYZ SEndForArc = new XYZ(Endx, Endy, Endz);
                                        // Chord midpoint, e.g. start (0,0,0) and end (20,0,0) ft
                                        // give (10,0,0).
                                        XYZ ForGetVer = new XYZ((Stx + Endx) / 2, (Sty + Endy) / 2, (Stz + Endz) / 2);
                                        XYZ VerDir = MathCal.GetVerticalDir(SStartForArc - SEndForArc);
                                        // HArc is in millimetres and 304.8 mm is one foot, so it
                                        // scales VerDir's X and Y to a plan offset in feet; this Z
                                        // component is never used below.
                                        XYZ ForTrans = new XYZ(VerDir.X * Floor[i].BeamComp[j].BeamSpanList[k].HArc / 304.8, VerDir.Y * Floor[i].BeamComp[j].BeamSpanList[k].HArc / 304.8, ForGetVer.Z);
                                        // The middle point is the chord midpoint moved opposite
                                        // the offset in plan, keeping the midpoint's height. E.g.
                                        // HArc 1000 with VerDir (0,1,0) turns (10,0,0) into about
                                        // (10,-3.28,0).
                                        XYZ MiddlePoint = new XYZ(ForGetVer.X - ForTrans.X, ForGetVer.Y - ForTrans.Y, ForGetVer.Z);
                                        // Arc.Create takes the two ends then a point on the arc;
                                        // the ends are passed end first, then start.
                                        Arc BeamArc = Arc.Create(SEndForArc, SStartForArc, MiddlePoint);
                                        MyInstance = Doc.Create.NewFamilyInstance(BeamArc, MyBeamSec, MyLevel, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                                        // The model ID is written to the first parameter with this
                                        // name. If the family does not have that parameter,
                                        // First() throws and the floor's transaction is never
                                        // committed.
                                        MyInstance.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                                        
                                    }
                                    else
                                    {
                                        // Straight spans use the possibly swapped SStart and SEnd.
                                        Line MyLine = Line.CreateBound(SStart, SEnd);
                                        MyInstance = Doc.Create.NewFamilyInstance(MyLine, MyBeamSec, (Level)MyLevel, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                                        MyInstance.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                                    }
                                }
                                else
                                {
                                    // Non-standard sections come from BeamNotStanSec with the same
                                    // one-based BeamSec mapping.
                                    int SecType = this.BeamNotStanSec[Floor[i].BeamComp[j].BeamSpanList[k].BeamSec - 1].Type;
                                    FamilySymbol MyBeamSec = Doc.GetElement(this.BeamNotStanSec[Floor[i].BeamComp[j].BeamSpanList[k].BeamSec - 1].BeamId) as FamilySymbol;
                                    double Stx = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Stx / 1000, DisplayUnitType.DUT_METERS);
                                    double Sty = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Sty / 1000, DisplayUnitType.DUT_METERS);
                                    double Stz = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Stz / 1000, DisplayUnitType.DUT_METERS);
                                    double Endx = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endx / 1000, DisplayUnitType.DUT_METERS);
                                    double Endy = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endy / 1000, DisplayUnitType.DUT_METERS);
                                    double Endz = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endz / 1000, DisplayUnitType.DUT_METERS);
                                    Level MyLevel = Doc.GetElement(Floor[i].levelId_Rev) as Level;
                                    if (!MyBeamSec.IsActive)
                                    {
                                        MyBeamSec.Activate();
                                    }
                                    XYZ SStart = new XYZ();
                                    XYZ SEnd = new XYZ();
                                    // In this table a Type of 2 reverses the line direction the
                                    // same way 31 does for standard sections.
                                    if (SecType == 2)
                                    {
                                        SStart = new XYZ(Endx, Endy, Endz);
                                        SEnd = new XYZ(Stx, Sty, Stz);
                                    }
                                    else
                                    {
                                        SStart = new XYZ(Stx, Sty, Stz);
                                        SEnd = new XYZ(Endx, Endy, Endz);
                                    }
                                    if (Math.Abs(Floor[i].BeamComp[j].BeamSpanList[k].HArc) > 0.1)
                                    {
                                        XYZ SStartForArc = new XYZ(Stx, Sty, Stz);
                                        XYZ SEndForArc = new XYZ(Endx, Endy, Endz);
                                        XYZ ForGetVer = new XYZ((Stx + Endx) / 2, (Sty + Endy) / 2, (Stz + Endz) / 2);
                                        XYZ VerDir = MathCal.GetVerticalDir(SStartForArc - SEndForArc);
                                        XYZ ForTrans = new XYZ(VerDir.X * Floor[i].BeamComp[j].BeamSpanList[k].HArc / 304.8, VerDir.Y * Floor[i].BeamComp[j].BeamSpanList[k].HArc / 304.8, ForGetVer.Z);
                                        XYZ MiddlePoint = new XYZ(ForGetVer.X - ForTrans.X, ForGetVer.Y - ForTrans.Y, ForGetVer.Z);
                                        Arc BeamArc = Arc.Create(SEndForArc, SStartForArc, MiddlePoint);
                                        MyInstance = Doc.Create.NewFamilyInstance(BeamArc, MyBeamSec, MyLevel, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                                        MyInstance.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                                    }
                                    else
                                    {
                                        Line MyLine = Line.CreateBound(SStart, SEnd);
                                        MyInstance = Doc.Create.NewFamilyInstance(MyLine, MyBeamSec, (Level)MyLevel, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                                        MyInstance.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                                        // Only straight non-standard beams receive L1, and every
                                        // parameter named L1 is set; L1 is in millimetres, e.g.
                                        // 500 becomes about 1.64 ft.
                                        foreach (Parameter MyPara in MyInstance.Parameters)
                                        {
                                            if (MyPara.Definition.Name == "L1")
                                            {
                                                MyPara.Set(Floor[i].BeamComp[j].BeamSpanList[k].L1 / 304.8);
                                            }
                                        }
                                    }
                                }
                                // Stores the placed instance on the span so later code can reach
                                // the Revit element; only spans handled in this pass are written
                                // here.
                                Floor[i].BeamComp[j].BeamSpanList[k].BeamSpanElement = MyInstance;
                            }
                        }
                    }
                    // Committing here makes the first pass permanent before the second pass
                    // starts.
                    BeamTrans.Commit();
                    // Lets the Windows Forms message loop process pending messages, such as
                    // progress window repaints, between commits.
                    Application.DoEvents();
                    // The committed transaction object is started again for the second pass; the
                    // failure options set before the first Start are not set again here.
                    BeamTrans.Start();
                    MyWinPro.ProSet(100 * i / FloorNum, true, "创建第" + i.ToString() + "层次梁......");
                    for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                    {
                        for (int k = 0; k < Floor[i].BeamComp[j].BeamSpanList.Count; k++)
                        {
                            // This second pass takes every span whose BeamSpanType is not 0. The
                            // branches mirror the first pass.
                            if (Floor[i].BeamComp[j].BeamSpanList[k].BeamSpanType != 0)
                            {
                                // The section lookup, unit conversion, activation and direction
                                // swap match the first pass exactly.
                                if (Floor[i].BeamComp[j].BeamSpanList[k].IfStanSec == 0)
                                {
                                    int SecType = this.BeamSection[Floor[i].BeamComp[j].BeamSpanList[k].BeamSec - 1].Type;
                                    FamilySymbol MyBeamSec = Doc.GetElement(this.BeamSection[Floor[i].BeamComp[j].BeamSpanList[k].BeamSec - 1].BeamId) as FamilySymbol;
                                    double Stx = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Stx / 1000, DisplayUnitType.DUT_METERS);
                                    double Sty = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Sty / 1000, DisplayUnitType.DUT_METERS);
                                    double Stz = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Stz / 1000, DisplayUnitType.DUT_METERS);
                                    double Endx = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endx / 1000, DisplayUnitType.DUT_METERS);
                                    double Endy = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endy / 1000, DisplayUnitType.DUT_METERS);
                                    double Endz = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endz / 1000, DisplayUnitType.DUT_METERS);
                                    Level MyLevel = Doc.GetElement(Floor[i].levelId_Rev) as Level;
                                    if (!MyBeamSec.IsActive)
                                    {
                                        MyBeamSec.Activate();
                                    }
                                    XYZ SStart = new XYZ();
                                    XYZ SEnd = new XYZ();
                                    if (SecType == 31)
                                    {
                                        SStart = new XYZ(Endx, Endy, Endz);
                                        SEnd = new XYZ(Stx, Sty, Stz);
                                    }
                                    else
                                    {
                                        SStart = new XYZ(Stx, Sty, Stz);
                                        SEnd = new XYZ(Endx, Endy, Endz);
                                    }
                                    if (Math.Abs(Floor[i].BeamComp[j].BeamSpanList[k].HArc) > 0.1)
                                    {
                                        XYZ SStartForArc = new XYZ(Stx, Sty, Stz);
                                        XYZ SEndForArc = new XYZ(Endx, Endy, Endz);
                                        XYZ ForGetVer = new XYZ((Stx + Endx) / 2, (Sty + Endy) / 2, (Stz + Endz) / 2);
                                        XYZ VerDir = MathCal.GetVerticalDir(SStartForArc - SEndForArc);
                                        XYZ ForTrans = new XYZ(VerDir.X * Floor[i].BeamComp[j].BeamSpanList[k].HArc / 304.8, VerDir.Y * Floor[i].BeamComp[j].BeamSpanList[k].HArc / 304.8, ForGetVer.Z);
                                        XYZ MiddlePoint = new XYZ(ForGetVer.X - ForTrans.X, ForGetVer.Y - ForTrans.Y, ForGetVer.Z);
                                        Arc BeamArc = Arc.Create(SEndForArc, SStartForArc, MiddlePoint);
                                        // Unlike the first pass, the model ID is not set inside
                                        // each branch; it is set once after the section branches.
                                        MyInstance = Doc.Create.NewFamilyInstance(BeamArc, MyBeamSec, MyLevel, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                                    }
                                    else
                                    {
                                        Line MyLine = Line.CreateBound(SStart, SEnd);
                                        MyInstance = Doc.Create.NewFamilyInstance(MyLine, MyBeamSec, (Level)MyLevel, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                                    }
                                }
                                else
                                {
                                    int SecType = this.BeamNotStanSec[Floor[i].BeamComp[j].BeamSpanList[k].BeamSec - 1].Type;
                                    FamilySymbol MyBeamSec = Doc.GetElement(this.BeamNotStanSec[Floor[i].BeamComp[j].BeamSpanList[k].BeamSec - 1].BeamId) as FamilySymbol;
                                    double Stx = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Stx / 1000, DisplayUnitType.DUT_METERS);
                                    double Sty = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Sty / 1000, DisplayUnitType.DUT_METERS);
                                    double Stz = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Stz / 1000, DisplayUnitType.DUT_METERS);
                                    double Endx = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endx / 1000, DisplayUnitType.DUT_METERS);
                                    double Endy = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endy / 1000, DisplayUnitType.DUT_METERS);
                                    double Endz = UnitUtils.ConvertToInternalUnits(Floor[i].BeamComp[j].BeamSpanList[k].Endz / 1000, DisplayUnitType.DUT_METERS);
                                    Level MyLevel = Doc.GetElement(Floor[i].levelId_Rev) as Level;
                                    if (!MyBeamSec.IsActive)
                                    {
                                        MyBeamSec.Activate();
                                    }
                                    XYZ SStart = new XYZ();
                                    XYZ SEnd = new XYZ();
                                    if (SecType == 2)
                                    {
                                        SStart = new XYZ(Endx, Endy, Endz);
                                        SEnd = new XYZ(Stx, Sty, Stz);
                                    }
                                    else
                                    {
                                        SStart = new XYZ(Stx, Sty, Stz);
                                        SEnd = new XYZ(Endx, Endy, Endz);
                                    }
                                    if (Math.Abs(Floor[i].BeamComp[j].BeamSpanList[k].HArc) > 0.1)
                                    {
                                        XYZ SStartForArc = new XYZ(Stx, Sty, Stz);
                                        XYZ SEndForArc = new XYZ(Endx, Endy, Endz);
                                        XYZ ForGetVer = new XYZ((Stx + Endx) / 2, (Sty + Endy) / 2, (Stz + Endz) / 2);
                                        XYZ VerDir = MathCal.GetVerticalDir(SStartForArc - SEndForArc);
                                        XYZ ForTrans = new XYZ(VerDir.X * Floor[i].BeamComp[j].BeamSpanList[k].HArc / 304.8, VerDir.Y * Floor[i].BeamComp[j].BeamSpanList[k].HArc / 304.8, ForGetVer.Z);
                                        XYZ MiddlePoint = new XYZ(ForGetVer.X - ForTrans.X, ForGetVer.Y - ForTrans.Y, ForGetVer.Z);
                                        Arc BeamArc = Arc.Create(SEndForArc, SStartForArc, MiddlePoint);
                                        MyInstance = Doc.Create.NewFamilyInstance(BeamArc, MyBeamSec, MyLevel, Autodesk.Revit.DB.Structure.StructuralType.Beam);
                                    }
                                    else
                                    {
                                        Line MyLine = Line.CreateBound(SStart, SEnd);
                                        MyInstance = Doc.Create.NewFamilyInstance(MyLine, MyBeamSec, (Level)MyLevel, Autodesk.Revit.DB.Structure.StructuralType.Beam);

                                        // As in the first pass, only straight non-standard beams
                                        // receive the L1 value converted from millimetres to feet.
                                        foreach (Parameter MyPara in MyInstance.Parameters)
                                        {
                                            if (MyPara.Definition.Name == "L1")
                                            {
                                                MyPara.Set(Floor[i].BeamComp[j].BeamSpanList[k].L1 / 304.8);
                                            }
                                        }

                                    }
                                }
                                // Runs for every span of this pass whichever branch placed it, so
                                // the family needs this parameter or First() throws and the second
                                // pass is lost.
                                MyInstance.GetParameters("模型ID_TORBELOR").First().Set(this.ModelId_Rev);
                                Floor[i].BeamComp[j].BeamSpanList[k].BeamSpanElement = MyInstance;
                            }
                        }
                    }
                    // Second commit for this floor; after it the progress loop moves on to the
                    // next floor.
                    BeamTrans.Commit();
                    Application.DoEvents();
                }
            }
        }
    }
}
