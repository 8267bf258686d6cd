/*
 * Places linear dimensions in the active Revit view for the walls of a project model that
 * CSimProject_Rev keeps in 1-based arrays (Floor_Rev, Node_Rev, Axis_Rev). CreateDim_Rev first has
 * the user pick faces and writes each pick's instance and geometry id strings onto the matching
 * wall and shade members of Floor_Rev[1]. Any failure in that step ends the method before anything
 * is created. It then walks every floor and wall, gathering grid references found near the wall's
 * junctions, crossings and end columns, plus face references rebuilt from those id strings, and
 * commits at most one dimension along each wall on a line taken from the wall's DimLine data. A
 * wall ending at a column with no other wall may also get a dimension across that column, and
 * IfSec2 and IfSec4 flags on shared wall modules are cleared along the way, deciding which edge
 * lists get added.
 */
namespace MyProjectInfo
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using MyClass;
    using MyFunction;
    using MyMath;
    using Autodesk.Revit.UI.Selection;

    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Doc and Uidoc drive all model access and the pick. wall_001001 supplies int_Num9 for
        /// DodgeDim_Rev and boo_Num3 for the reference suffix, and Rec is the screen area the box
        /// selection works from. Each dimension is committed in its own transaction, so an
        /// exception thrown after the first commit leaves the earlier dimensions in the document.
        /// </summary>
        public void CreateDim_Rev(Document Doc, UIDocument Uidoc, ExternalCommandData commandData, WALL001001 wall_001001, Rectangle Rec)
        {
            // num, num2 and num3 are shared counters. num walks floors, and num2 walks walls (and
            // members during picking). num3 is reused for every axis scan and member loop, so each
            // loop resets it before use.
            int num;
            int num2;
            int num3;
            IList<Element> list;
            try
            {
                Rectangle rectangle = new Rectangle(Rec.Left + 20, Rec.Top + 20, Rec.Right - 20, Rec.Bottom - 60);
                // MouseLeftBoxSel and the helper thread are both set going before PickObjects,
                // which blocks this thread until the user finishes or cancels the selection. The
                // rectangle passed in is derived from Rec's four edges.
                MouseFlag.MouseLeftBoxSel(rectangle, 0U);
                // The thread is started and not joined in this method; it runs ThreadMethod
                // alongside the modal pick below.
                Thread thread = new Thread(new ThreadStart(this.ThreadMethod));
                thread.Name = "子线程";
                thread.Start();
                // Only faces that pass MyWallMemPlanSelectionFilter can be picked. If the user
                // cancels, the Revit API throws OperationCanceledException, which the catch below
                // turns into a silent return, so no dimension is created.
                IList<Reference> list2 = Uidoc.Selection.PickObjects(ObjectType.Face, new MyWallMemPlanSelectionFilter(Doc), "框选需要标注的边缘构件");
                for (num = 0; num < list2.Count; num++)
                {
                    // A face reference's stable representation is colon-separated. Splitting with
                    // RemoveEmptyEntries puts the instance id at index 0 and the geometry id at
                    // index 3, the two pieces that later code reassembles as Ins + ":0:INSTANCE:"
                    // + Geo + ":" + edge + suffix. A string with fewer than four parts throws
                    // IndexOutOfRangeException, which also ends the method through the catch.
                    string str = list2[num].ConvertToStableRepresentation(Doc);
                    string[] sourceArray = str.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    string stringIns = sourceArray[0];
                    string stringGeo = sourceArray[3];
                    num2 = 1;
                    // Linear search of Floor_Rev[1]'s wall members (indices 1..WallMemberNum_Rev)
                    // for the one whose FamilyInsId_P is the picked element. Only the first floor
                    // is updated by picking, so members on other floors keep whatever ids they
                    // already hold.
                    while (num2 <= Floor_Rev[1].WallMemberNum_Rev)
                    {
                        if (list2[num].ElementId == Floor_Rev[1].WallMember_Rev[num2].FamilyInsId_P)
                        {
                            Floor_Rev[1].WallMember_Rev[num2].UniqueIdStrIns = stringIns;
                            Floor_Rev[1].WallMember_Rev[num2].UniqueIdStrGeo = stringGeo;
                            // Pushing num2 to WallMemberNum_Rev + 2 ends the while after the
                            // increment, so only the first matching member receives the ids.
                            // Example: with 5 members and a match at 3, num2 becomes 7, then 8,
                            // and the test 8 <= 5 fails.
                            num2 = Floor_Rev[1].WallMemberNum_Rev + 2;
                        }
                        num2++;
                    }
                    num2 = 1;
                    // Shade members are searched the same way and are independent of the wall
                    // search, so an element matching both a wall member and a shade member gives
                    // both the same two strings.
                    while (num2 <= Floor_Rev[1].ShadeMemberNum_Rev)
                    {
                        if (list2[num].ElementId == Floor_Rev[1].ShadeMember_Rev[num2].FamilyInsId_P)
                        {
                            Floor_Rev[1].ShadeMember_Rev[num2].UniqueIdStrIns = stringIns;
                            Floor_Rev[1].ShadeMember_Rev[num2].UniqueIdStrGeo = stringGeo;
                            num2 = Floor_Rev[1].ShadeMemberNum_Rev + 2;
                        }
                        num2++;
                    }
                }
            }
            catch
            {
                // Any exception from the box selection, the pick or the id parsing ends the method
                // here, before any transaction has started.
                return;
            }
            // The last DimensionType named "DIM_100" wins. If none exists, symbol stays null and
            // the wall dimension below keeps its default type.
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            list = collector.OfClass(typeof(DimensionType)).ToElements();
            DimensionType symbol = null;
            foreach (Element element2 in list)
            {
                if (element2 as DimensionType is DimensionType symbolt)
                {
                    if (element2.Name == "DIM_100")
                    {
                        symbol = symbolt;
                    }
                }
            }
            // Floors are 1-based: num runs 1..FloorNum_Rev, and a FloorNum_Rev of 0 skips all
            // dimensioning.
            num = 1;
            while (num <= FloorNum_Rev) {
                // GetDimLine_Rev and DodgeDim_Rev run once per floor before any of its walls, so
                // whatever floor data they prepare is in place when each wall's
                // DimLine[DimLineIndex] is read for the along-wall dimension.
                GetDimLine_Rev(num);
                DodgeDim_Rev(num, Doc, wall_001001.int_Num9);
                num2 = 1;
                // Each pass may build up to three dimensions for wall num2: one along the wall,
                // then one across a lone column at each end.
                while (num2 <= Floor_Rev[num].WallNum_Rev)
                {
                    // num4 and num5 hold the other wall used at the start and end junction. They
                    // stay 0 when a junction is not examined, and 0 matches no wall because wall
                    // indices start at 1.
                    ReferenceArray refArray = new ReferenceArray();
                    Dimension dimension = null;
                    int num4 = 0;
                    int num5 = 0;
                    string str3 = null;
                    string str4 = null;
                    // Start junction: when another wall meets this one at its start node, the axis
                    // lying along that other wall becomes the first reference.
                    if ((Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].WallNum > 1) && (refArray.Size == 0))
                    {
                        int iDwall;
                        // Only Wall[0] and Wall[1] of the node are considered, and whichever of
                        // them is not this wall is taken. At a node joining three or more walls,
                        // the rest are ignored here.
                        if (Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].Wall[0] == num2)
                        {
                            iDwall = Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].Wall[1];
                        }
                        else
                        {
                            iDwall = Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].Wall[0];
                        }
                        num4 = iDwall;
                        CMyLine myLine = new CMyLine();
                        // num7 is a large sentinel, so the first parallel axis outside the wall's
                        // band always becomes the nearest candidate.
                        double num7 = 9.999999999999E+12;
                        bool flag = false;
                        ElementId id = null;
                        int num8 = 0;
                        myLine = Floor_Rev[num].Wall_Rev[iDwall].GetLine();
                        num3 = 1;
                        while (num3 <= AxisNum_Rev)
                        {
                            // Only axes parallel to the other wall (IfParallel tolerance 0.1) are
                            // considered; skewed or perpendicular axes are ignored.
                            if (MathCal.IfParallel(myLine, Axis_Rev[num3].Axis, 0.1))
                            {
                                double num9 = MathCal.CalDist(myLine, Axis_Rev[num3].Axis, 0.001);
                                // An axis closer than half the wall thickness B plus 5 lies within
                                // the wall. Example with B = 200: the band is 105, so axes at
                                // distance 0 or 103 are inside and one at 300 is not.
                                if (num9 < ((Floor_Rev[num].Wall_Rev[iDwall].B / 2.0) + 5.0))
                                {
                                    // An axis at about B/2 (tolerance 5) runs along the wall's
                                    // face rather than through it, so no grid is added and num8
                                    // stays 0. Example: B = 200 and distance 100. A distance of 0
                                    // adds the grid and stores its index in num8.
                                    if (MathCal.IsNumAlmostEqual(num9, Floor_Rev[num].Wall_Rev[iDwall].B / 2.0, 5.0))
                                    {
                                        num8 = 0;
                                    }
                                    else
                                    {
                                        Grid gridElt = Doc.GetElement(Axis_Rev[num3].AxisId) as Grid;
                                        refArray.Append(new Reference((Element)gridElt));
                                        num8 = num3;
                                    }
                                    flag = true;
                                    // Setting num3 to AxisNum_Rev + 2 stops the scan at the first
                                    // axis inside the band. After the increment, num3 ends two
                                    // past the normal exit value, and the test after the loop
                                    // relies on this. Example with 4 axes: a full scan ends at 5,
                                    // while a stop at axis 2 ends at 7.
                                    num3 = AxisNum_Rev + 2;
                                }
                                else if ((num9 <= num7) && (num3 <= AxisNum_Rev))
                                {
                                    // Outside the band, the nearest parallel axis so far is
                                    // remembered. Because the test is <=, the later axis wins when
                                    // two distances are equal.
                                    num7 = num9;
                                    id = Axis_Rev[num3].AxisId;
                                    flag = true;
                                }
                            }
                            num3++;
                        }
                        // num3 == AxisNum_Rev + 1 holds only after a full scan with no axis inside
                        // the band; the nearest parallel axis is then added if flag was set. After
                        // an early stop this is skipped, so at most one grid comes from this
                        // junction.
                        if ((num3 == (AxisNum_Rev + 1)) && flag)
                        {
                            Grid grid2 = Doc.GetElement(id) as Grid;
                            refArray.Append(new Reference((Element)grid2));
                        }
                        // When a grid within the other wall's thickness was added, the matching
                        // end edges of this wall's modules are switched off. A module qualifies
                        // when it is parallel to this wall, its midpoint is on this wall's line,
                        // and one of its endpoints is on the other wall's line (tolerance 1).
                        if (num8 != 0)
                        {
                            num3 = 0;
                            // Wall_Rev[num2].WallMember is 0-based (0..WallMemberNum-1) and holds
                            // indices into the 1-based WallMember_Rev. EWallModule is 1-based up
                            // to TotalWallModule.
                            while (num3 < Floor_Rev[num].Wall_Rev[num2].WallMemberNum)
                            {
                                for (int num10 = 1; num10 <= Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].TotalWallModule; num10++)
                                {
                                    CMyLine line2 = Floor_Rev[num].Wall_Rev[num2].GetLine();
                                    CMyLine line3 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num10].GetLine();
                                    if (MathCal.IfParallel(line2, line3, 0.1) && MathCal.IfOnLine(line2, line3.GetMidPt(), 1.0))
                                    {
                                        if (MathCal.IfOnLine(myLine, line3.GetPoint(true), 1.0) || MathCal.IfOnLine(myLine, line3.GetPoint(false), 1.0))
                                        {
                                            // IfSec2 = false keeps this module's EdgeList2 out of
                                            // the edge collection below. This method only ever
                                            // clears the flag, so it stays false for every later
                                            // wall and floor pass that reads it.
                                            Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num10].IfSec2 = false;
                                            // Only the first qualifying module of each member is
                                            // switched off; the index is pushed past
                                            // TotalWallModule so the for loop ends.
                                            num10 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].TotalWallModule + 2;
                                        }
                                    }
                                }
                                num3++;
                            }
                        }
                    }
                    // End junction: handled exactly as the start junction, but only when the start
                    // junction added no grid, so at most one junction contributes a grid. num5
                    // records the other wall used.
                    if ((Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].WallNum > 1) && (refArray.Size == 0))
                    {
                        int num11;
                        if (Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].Wall[0] == num2)
                        {
                            num11 = Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].Wall[1];
                        }
                        else
                        {
                            num11 = Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].Wall[0];
                        }
                        num5 = num11;
                        CMyLine line4 = new CMyLine();
                        double num13 = 9.999999999999E+12;
                        bool flag2 = false;
                        ElementId id3 = null;
                        int num14 = 0;
                        line4 = Floor_Rev[num].Wall_Rev[num11].GetLine();
                        num3 = 1;
                        while (num3 <= AxisNum_Rev)
                        {
                            if (MathCal.IfParallel(line4, Axis_Rev[num3].Axis, 0.1))
                            {
                                double num15 = MathCal.CalDist(line4, Axis_Rev[num3].Axis, 0.001);
                                if (num15 < ((Floor_Rev[num].Wall_Rev[num11].B / 2.0) + 5.0))
                                {
                                    if (MathCal.IsNumAlmostEqual(num15, Floor_Rev[num].Wall_Rev[num11].B / 2.0, 5.0))
                                    {
                                        num14 = 0;
                                    }
                                    else
                                    {
                                        Grid grid3 = Doc.GetElement(Axis_Rev[num3].AxisId) as Grid;
                                        refArray.Append(new Reference((Element)grid3));
                                        num14 = num3;
                                    }
                                    flag2 = true;
                                    num3 = AxisNum_Rev + 2;
                                }
                                else if ((num15 <= num13) && (num3 <= AxisNum_Rev))
                                {
                                    num13 = num15;
                                    id3 = Axis_Rev[num3].AxisId;
                                    flag2 = true;
                                }
                            }
                            num3++;
                        }
                        if ((num3 == (AxisNum_Rev + 1)) && flag2)
                        {
                            Grid grid4 = Doc.GetElement(id3) as Grid;
                            refArray.Append(new Reference((Element)grid4));
                        }
                        // Same IfSec2 switch-off as at the start junction, tested against the end
                        // junction's other wall line (line4).
                        if (num14 != 0)
                        {
                            num3 = 0;
                            while (num3 < Floor_Rev[num].Wall_Rev[num2].WallMemberNum)
                            {
                                int num16 = 1;
                                while (num16 <= Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].TotalWallModule)
                                {
                                    CMyLine line5 = Floor_Rev[num].Wall_Rev[num2].GetLine();
                                    CMyLine line6 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num16].GetLine();
                                    if (MathCal.IfParallel(line5, line6, 0.1) && MathCal.IfOnLine(line5, line6.GetMidPt(), 1.0))
                                    {
                                        if (MathCal.IfOnLine(line4, line6.GetPoint(true), 1.0) || MathCal.IfOnLine(line4, line6.GetPoint(false), 1.0))
                                        {
                                            Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num16].IfSec2 = false;
                                            num16 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].TotalWallModule + 2;
                                        }
                                    }
                                    num16++;
                                }
                                num3++;
                            }
                        }
                    }
                    // Every other wall on the floor that crosses this one may add the axis running
                    // along it. The wall itself and the junction walls already handled are
                    // skipped.
                    int num17 = 1;
                    while (num17 <= Floor_Rev[num].WallNum_Rev)
                    {
                        // IfCross is evaluated last, so walls excluded by index are never tested
                        // geometrically.
                        if ((((num17 != num2) && (num17 != num4)) && (num17 != num5)) && MathCal.IfCross(Floor_Rev[num].Wall_Rev[num2], Floor_Rev[num].Wall_Rev[num17]))
                        {
                            int num18 = 0;
                            // num18 picks up the Column_Rev index (ZuJd) of the node at the
                            // crossing point. It is first taken from the crossing wall's
                            // endpoints, then overridden by this wall's own endpoints when the
                            // crossing point matches one of those. It stays 0 for a crossing away
                            // from every endpoint.
                            CMyPoint lineCross = MathCal.GetLineCross(Floor_Rev[num].Wall_Rev[num2].GetLine(), Floor_Rev[num].Wall_Rev[num17].GetLine(), 0.01);
                            if (MathCal.IfMatch(lineCross, Floor_Rev[num].Wall_Rev[num17].GetPt(true)))
                            {
                                num18 = Node_Rev[Floor_Rev[num].Wall_Rev[num17].StJdNum].ZuJd;
                            }
                            else if (MathCal.IfMatch(lineCross, Floor_Rev[num].Wall_Rev[num17].GetPt(false)))
                            {
                                num18 = Node_Rev[Floor_Rev[num].Wall_Rev[num17].EndJdNum].ZuJd;
                            }
                            if (MathCal.IfMatch(lineCross, Floor_Rev[num].Wall_Rev[num2].GetPt(true)))
                            {
                                num18 = Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd;
                            }
                            else if (MathCal.IfMatch(lineCross, Floor_Rev[num].Wall_Rev[num2].GetPt(false)))
                            {
                                num18 = Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd;
                            }
                            // From here on, index is the crossing wall, and the axis search
                            // mirrors the junction search using that wall's thickness B.
                            int index = num17;
                            CMyLine line7 = new CMyLine();
                            double num20 = 9.999999999999E+12;
                            bool flag3 = false;
                            ElementId id5 = null;
                            int num21 = 0;
                            int num22 = 0;
                            line7 = Floor_Rev[num].Wall_Rev[index].GetLine();
                            num3 = 1;
                            while (num3 <= AxisNum_Rev)
                            {
                                if (MathCal.IfParallel(line7, Axis_Rev[num3].Axis, 0.1))
                                {
                                    double num23 = MathCal.CalDist(line7, Axis_Rev[num3].Axis, 0.001);
                                    if (num23 < ((Floor_Rev[num].Wall_Rev[index].B / 2.0) + 5.0))
                                    {
                                        if (MathCal.IsNumAlmostEqual(num23, Floor_Rev[num].Wall_Rev[index].B / 2.0, 5.0))
                                        {
                                            num21 = 0;
                                        }
                                        else
                                        {
                                            Grid grid5 = Doc.GetElement(Axis_Rev[num3].AxisId) as Grid;
                                            refArray.Append(new Reference((Element)grid5));
                                            num21 = num3;
                                        }
                                        flag3 = true;
                                        num3 = AxisNum_Rev + 2;
                                    }
                                    else if (((num23 <= num20) && (num3 <= AxisNum_Rev)) && MathCal.IfCross(Floor_Rev[num].Wall_Rev[num2].GetLine(), Axis_Rev[num3].Axis))
                                    {
                                        // Outside the band, the nearest candidate must also cross
                                        // this wall's line, so an axis parallel to the crossing
                                        // wall but beyond this wall's extent is not chosen. num22
                                        // keeps its index for the column test below.
                                        num20 = num23;
                                        id5 = Axis_Rev[num3].AxisId;
                                        num22 = num3;
                                        flag3 = true;
                                    }
                                }
                                num3++;
                            }
                            // After a full scan with a candidate, the nearest axis is added,
                            // subject to a column test when the crossing point sits on a node with
                            // a column.
                            if ((num3 == (AxisNum_Rev + 1)) && flag3)
                            {
                                if (num18 > 0)
                                {
                                    // GetOutline is called before Line1..Line4 are read, here and
                                    // at every later column use.
                                    Floor_Rev[num].Column_Rev[num18].GetOutline();
                                    double num24 = 9.999999999999E+12;
                                    // num24 becomes the smallest distance from the candidate axis
                                    // to any column side parallel to the crossing wall. Sides that
                                    // are not parallel leave it at the sentinel.
                                    if (MathCal.IfParallel(line7, Floor_Rev[num].Column_Rev[num18].Line1, 0.1))
                                    {
                                        num24 = Math.Min(num24, MathCal.CalDist(Floor_Rev[num].Column_Rev[num18].Line1, Axis_Rev[num22].Axis, 0.001));
                                    }
                                    if (MathCal.IfParallel(line7, Floor_Rev[num].Column_Rev[num18].Line2, 0.1))
                                    {
                                        num24 = Math.Min(num24, MathCal.CalDist(Floor_Rev[num].Column_Rev[num18].Line2, Axis_Rev[num22].Axis, 0.001));
                                    }
                                    if (MathCal.IfParallel(line7, Floor_Rev[num].Column_Rev[num18].Line3, 0.1))
                                    {
                                        num24 = Math.Min(num24, MathCal.CalDist(Floor_Rev[num].Column_Rev[num18].Line3, Axis_Rev[num22].Axis, 0.001));
                                    }
                                    if (MathCal.IfParallel(line7, Floor_Rev[num].Column_Rev[num18].Line4, 0.1))
                                    {
                                        num24 = Math.Min(num24, MathCal.CalDist(Floor_Rev[num].Column_Rev[num18].Line4, Axis_Rev[num22].Axis, 0.001));
                                    }
                                    // The grid is added only when every such side is at least 5
                                    // from the axis, so an axis lying on a column face adds
                                    // nothing. Example: sides at 2 and 298 give a minimum of 2, so
                                    // the grid is skipped. If no side is parallel, num24 stays at
                                    // the sentinel and the grid is added.
                                    if (num24 >= 5.0)
                                    {
                                        Grid grid6 = Doc.GetElement(id5) as Grid;
                                        refArray.Append(new Reference((Element)grid6));
                                    }
                                }
                                else
                                {
                                    // With no column at the crossing, the nearest axis is added
                                    // without any face test.
                                    Grid grid7 = Doc.GetElement(id5) as Grid;
                                    refArray.Append(new Reference((Element)grid7));
                                }
                            }
                            // The IfSec2 switch-off repeats for this wall's modules that touch the
                            // crossing wall's line.
                            if (num21 != 0)
                            {
                                num3 = 0;
                                while (num3 < Floor_Rev[num].Wall_Rev[num2].WallMemberNum)
                                {
                                    for (int num25 = 1; num25 <= Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].TotalWallModule; num25++)
                                    {
                                        CMyLine line8 = Floor_Rev[num].Wall_Rev[num2].GetLine();
                                        CMyLine line9 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num25].GetLine();
                                        if (MathCal.IfParallel(line8, line9, 0.1) && MathCal.IfOnLine(line8, line9.GetMidPt(), 1.0))
                                        {
                                            if (MathCal.IfOnLine(line7, line9.GetPoint(true), 1.0) || MathCal.IfOnLine(line7, line9.GetPoint(false), 1.0))
                                            {
                                                Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num25].IfSec2 = false;
                                                num25 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].TotalWallModule + 2;
                                            }
                                        }
                                    }
                                    num3++;
                                }
                            }
                        }
                        num17++;
                    }
                    // Start column with no other wall: if nothing has been collected yet, and the
                    // start node carries a column and only this wall, the grid through that column
                    // is sought instead.
                    if (((Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd > 0) && (Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].WallNum == 1)) && (refArray.Size == 0))
                    {
                        Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].GetOutline();
                        // line10 joins the midpoints of column sides Line1 and Line3, and line11
                        // joins those of Line2 and Line4. Whichever of them is parallel to the
                        // wall supplies the band width (its length), and the other becomes the
                        // line the axes must be parallel to.
                        CMyLine line10 = new CMyLine(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line1.GetMidPt(), Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line3.GetMidPt());
                        CMyLine line11 = new CMyLine(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line2.GetMidPt(), Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line4.GetMidPt());
                        CMyLine line12 = new CMyLine();
                        double num26 = 0.0;
                        // If neither is parallel, line12 stays a new CMyLine and num26 stays 0, so
                        // the band shrinks to 5.
                        if (MathCal.IfParallel(Floor_Rev[num].Wall_Rev[num2].GetLine(), line10, 0.1))
                        {
                            line12 = line11;
                            num26 = line10.GetLineLong();
                        }
                        else if (MathCal.IfParallel(Floor_Rev[num].Wall_Rev[num2].GetLine(), line11, 0.1))
                        {
                            line12 = line10;
                            num26 = line11.GetLineLong();
                        }
                        double num27 = 9.999999999999E+12;
                        bool flag4 = false;
                        ElementId id6 = null;
                        num3 = 1;
                        while (num3 <= AxisNum_Rev)
                        {
                            if (MathCal.IfParallel(line12, Axis_Rev[num3].Axis, 0.1))
                            {
                                double num28 = MathCal.CalDist(line12, Axis_Rev[num3].Axis, 0.001);
                                // Example: a line10 500 long gives a band of 255 around line11. An
                                // axis at 0 is added; one at 250 is treated as a face and skipped;
                                // one at 400 only competes as the nearest candidate.
                                if (num28 < ((num26 / 2.0) + 5.0))
                                {
                                    if (!MathCal.IsNumAlmostEqual(num28, num26 / 2.0, 5.0))
                                    {
                                        Grid grid8 = Doc.GetElement(Axis_Rev[num3].AxisId) as Grid;
                                        refArray.Append(new Reference((Element)grid8));
                                    }
                                    flag4 = true;
                                    num3 = AxisNum_Rev + 2;
                                }
                                else if ((num28 <= num27) && (num3 <= AxisNum_Rev))
                                {
                                    num27 = num28;
                                    id6 = Axis_Rev[num3].AxisId;
                                    flag4 = true;
                                }
                            }
                            num3++;
                        }
                        // After a full scan, the nearest parallel axis is added with no
                        // column-face test, unlike the crossing case.
                        if ((num3 == (AxisNum_Rev + 1)) && flag4)
                        {
                            Grid grid9 = Doc.GetElement(id6) as Grid;
                            refArray.Append(new Reference((Element)grid9));
                        }
                    }
                    // End column: the same search for the end node, reached only when every step
                    // above added no grid.
                    if (((Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd > 0) && (Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].WallNum == 1)) && (refArray.Size == 0))
                    {
                        Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].GetOutline();
                        CMyLine line13 = new CMyLine(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line1.GetMidPt(), Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line3.GetMidPt());
                        CMyLine line14 = new CMyLine(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line2.GetMidPt(), Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line4.GetMidPt());
                        CMyLine line15 = new CMyLine();
                        double num30 = 0.0;
                        if (MathCal.IfParallel(Floor_Rev[num].Wall_Rev[num2].GetLine(), line13, 0.1))
                        {
                            line15 = line14;
                            num30 = line13.GetLineLong();
                        }
                        else if (MathCal.IfParallel(Floor_Rev[num].Wall_Rev[num2].GetLine(), line14, 0.1))
                        {
                            line15 = line13;
                            num30 = line14.GetLineLong();
                        }
                        double num31 = 9.999999999999E+12;
                        bool flag5 = false;
                        ElementId id8 = null;
                        num3 = 1;
                        while (num3 <= AxisNum_Rev)
                        {
                            if (MathCal.IfParallel(line15, Axis_Rev[num3].Axis, 0.1))
                            {
                                double num32 = MathCal.CalDist(line15, Axis_Rev[num3].Axis, 0.001);
                                if (num32 < ((num30 / 2.0) + 5.0))
                                {
                                    if (!MathCal.IsNumAlmostEqual(num32, num30 / 2.0, 5.0))
                                    {
                                        Grid grid10 = Doc.GetElement(Axis_Rev[num3].AxisId) as Grid;
                                        refArray.Append(new Reference((Element)grid10));
                                    }
                                    flag5 = true;
                                    num3 = AxisNum_Rev + 2;
                                }
                                else if ((num32 <= num31) && (num3 <= AxisNum_Rev))
                                {
                                    num31 = num32;
                                    id8 = Axis_Rev[num3].AxisId;
                                    flag5 = true;
                                }
                            }
                            num3++;
                        }
                        if ((num3 == (AxisNum_Rev + 1)) && flag5)
                        {
                            Grid grid11 = Doc.GetElement(id8) as Grid;
                            refArray.Append(new Reference((Element)grid11));
                        }
                    }
                    // Either value of boo_Num3 gives the same suffix; str3 ends every wall-module
                    // reference string built below.
                    if (wall_001001.boo_Num3)
                    {
                        str3 = ":SURFACE";
                    }
                    else
                    {
                        str3 = ":SURFACE";
                    }
                    // Edge references: every module of this wall's members that lies along the
                    // wall (parallel, with its midpoint on the wall line within 1) contributes its
                    // EdgeList1 edges. It also contributes its EdgeList2 edges while IfSec2 is
                    // still set.
                    num3 = 0;
                    while (num3 < Floor_Rev[num].Wall_Rev[num2].WallMemberNum)
                    {
                        for (int num33 = 1; num33 <= Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].TotalWallModule; num33++)
                        {
                            // The wall's and module's end coordinates are copied into new CMyLine
                            // objects for the parallel and on-line tests.
                            CMyLine myLine4 = new CMyLine
                            {
                                Stx = Floor_Rev[num].Wall_Rev[num2].Stx,
                                Sty = Floor_Rev[num].Wall_Rev[num2].Sty,
                                Endx = Floor_Rev[num].Wall_Rev[num2].Endx,
                                Endy = Floor_Rev[num].Wall_Rev[num2].Endy
                            };
                            CMyLine line17 = new CMyLine
                            {
                                Stx = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num33].Stx,
                                Sty = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num33].Sty,
                                Endx = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num33].Endx,
                                Endy = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num33].Endy
                            };
                            if (MathCal.IfParallel(myLine4, line17, 0.1) && MathCal.IfOnLine(myLine4, line17.GetMidPt(), 1.0))
                            {
                                for (int num34 = 0; num34 < Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num33].EdgeList1.Count; num34++)
                                {
                                    // Each edge id is turned into a face reference by rebuilding a
                                    // stable representation from the member's stored ids. Example:
                                    // ids "a" and "b" with edge 7 give "a:0:INSTANCE:b:7:SURFACE".
                                    str4 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].UniqueIdStrIns + ":0:INSTANCE:" + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].UniqueIdStrGeo + ":";
                                    str4 = str4 + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num33].EdgeList1[num34].ToString() + str3;
                                    Reference item = Reference.ParseFromStableRepresentation(Doc, str4);
                                    int num35 = 0;
                                    // Duplicates are dropped by comparing stable representation
                                    // strings against every reference already collected, grids
                                    // included. num35 counts the matches, and the reference is
                                    // appended only at 0.
                                    for (int num36 = 0; num36 < refArray.Size; num36++)
                                    {
                                        if (item.ConvertToStableRepresentation(Doc) == refArray[num36].ConvertToStableRepresentation(Doc))
                                        {
                                            num35++;
                                        }
                                    }
                                    if (num35 == 0)
                                    {
                                        refArray.Append(item);
                                    }
                                }
                                // EdgeList2 is included only while IfSec2 is true; the junction
                                // and crossing steps above may have cleared it for this module.
                                if (Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num33].IfSec2)
                                {
                                    for (int num37 = 0; num37 < Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num33].EdgeList2.Count; num37++)
                                    {
                                        str4 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].UniqueIdStrIns + ":0:INSTANCE:" + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].UniqueIdStrGeo + ":";
                                        str4 = str4 + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num3]].EWallModule[num33].EdgeList2[num37].ToString() + str3;
                                        Reference reference3 = Reference.ParseFromStableRepresentation(Doc, str4);
                                        int num38 = 0;
                                        for (int num39 = 0; num39 < refArray.Size; num39++)
                                        {
                                            if (reference3.ConvertToStableRepresentation(Doc) == refArray[num39].ConvertToStableRepresentation(Doc))
                                            {
                                                num38++;
                                            }
                                        }
                                        if (num38 == 0)
                                        {
                                            refArray.Append(reference3);
                                        }
                                    }
                                }
                            }
                        }
                        num3++;
                    }
                    // Each shade member lying along the wall adds references for its start edge
                    // and its end edge. Either one is skipped when IfSt or IfEnd is set. These
                    // strings use a fixed ":SURFACE" suffix and the same duplicate check.
                    num3 = 1;
                    while (num3 <= Floor_Rev[num].ShadeMemberNum_Rev)
                    {
                        CMyLine myLine5 = new CMyLine
                        {
                            Stx = Floor_Rev[num].Wall_Rev[num2].Stx,
                            Sty = Floor_Rev[num].Wall_Rev[num2].Sty,
                            Endx = Floor_Rev[num].Wall_Rev[num2].Endx,
                            Endy = Floor_Rev[num].Wall_Rev[num2].Endy
                        };
                        CMyLine line19 = new CMyLine
                        {
                            Stx = Floor_Rev[num].ShadeMember_Rev[num3].Stx,
                            Sty = Floor_Rev[num].ShadeMember_Rev[num3].Sty,
                            Endx = Floor_Rev[num].ShadeMember_Rev[num3].Endx,
                            Endy = Floor_Rev[num].ShadeMember_Rev[num3].Endy
                        };
                        if (MathCal.IfParallel(myLine5, line19, 0.1) && MathCal.IfOnLine(myLine5, line19.GetMidPt(), 1.0))
                        {
                            if (!Floor_Rev[num].ShadeMember_Rev[num3].IfSt)
                            {
                                str4 = Floor_Rev[num].ShadeMember_Rev[num3].UniqueIdStrIns + ":0:INSTANCE:" + Floor_Rev[num].ShadeMember_Rev[num3].UniqueIdStrGeo + ":";
                                str4 = str4 + Floor_Rev[num].ShadeMember_Rev[num3].StEdge.ToString() + ":SURFACE";
                                Reference reference4 = Reference.ParseFromStableRepresentation(Doc, str4);
                                int num40 = 0;
                                for (int num41 = 0; num41 < refArray.Size; num41++)
                                {
                                    if (reference4.ConvertToStableRepresentation(Doc) == refArray[num41].ConvertToStableRepresentation(Doc))
                                    {
                                        num40++;
                                    }
                                }
                                if (num40 == 0)
                                {
                                    refArray.Append(reference4);
                                }
                            }
                            if (!Floor_Rev[num].ShadeMember_Rev[num3].IfEnd)
                            {
                                str4 = Floor_Rev[num].ShadeMember_Rev[num3].UniqueIdStrIns + ":0:INSTANCE:" + Floor_Rev[num].ShadeMember_Rev[num3].UniqueIdStrGeo + ":";
                                str4 = str4 + Floor_Rev[num].ShadeMember_Rev[num3].EndEdge.ToString() + ":SURFACE";
                                Reference reference5 = Reference.ParseFromStableRepresentation(Doc, str4);
                                int num42 = 0;
                                for (int num43 = 0; num43 < refArray.Size; num43++)
                                {
                                    if (reference5.ConvertToStableRepresentation(Doc) == refArray[num43].ConvertToStableRepresentation(Doc))
                                    {
                                        num42++;
                                    }
                                }
                                if (num42 == 0)
                                {
                                    refArray.Append(reference5);
                                }
                            }
                        }
                        num3++;
                    }
                    Line line = null;
                    // A linear dimension needs at least two references. With fewer, no along-wall
                    // dimension is created and line stays null.
                    if (refArray.Size >= 2)
                    {
                        // DimLineIndex selects which entry of the wall's DimLine array is used.
                        int index = Floor_Rev[num].Wall_Rev[num2].DimLineIndex;
                        // Coordinates are divided by 304.8 to go from millimetres to Revit's
                        // internal feet, and are placed at Z = 0. Example: Stx = 3048 becomes 10
                        // feet.
                        line = Line.CreateBound(new XYZ((double)(Floor_Rev[num].Wall_Rev[num2].DimLine[index].Stx / 304.8), (double)(Floor_Rev[num].Wall_Rev[num2].DimLine[index].Sty / 304.8), 0.0), new XYZ((double)(Floor_Rev[num].Wall_Rev[num2].DimLine[index].Endx / 304.8), (double)(Floor_Rev[num].Wall_Rev[num2].DimLine[index].Endy / 304.8), 0.0));
                        // Each dimension gets its own transaction, committed before the next step
                        // proceeds.
                        Transaction transaction = new Transaction(Doc);
                        transaction.SetName("创建标注");
                        FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
                        MyFailuresPreProcessor processor = new MyFailuresPreProcessor();
                        // MyFailuresPreProcessor receives the failures raised while the
                        // transaction is processed, and SetClearAfterRollback(true) clears them if
                        // it is rolled back.
                        failureHandlingOptions.SetFailuresPreprocessor(processor);
                        failureHandlingOptions.SetClearAfterRollback(true);
                        transaction.SetFailureHandlingOptions(failureHandlingOptions);
                        transaction.Start();
                        // The dimension goes into Doc.ActiveView, while the floor's view_Rev is
                        // used only for adjustment and for the scale below.
                        dimension = Doc.Create.NewDimension(Doc.ActiveView, line, refArray);
                        // DIM_100 is applied only to this along-wall dimension; the column
                        // dimensions below keep the type NewDimension gives them.
                        if (symbol != null)
                        {
                            dimension.DimensionType = symbol;
                        }
                        // Any exception from adjustDimension is discarded, and the dimension is
                        // committed as created.
                        try
                        {
                            MathCal.adjustDimension(Doc, dimension, Floor_Rev[num].view_Rev);
                        }
                        catch
                        {
                        }
                        transaction.Commit();
                    }
                    CMyLine myLine2 = new CMyLine();
                    CMyLine myLine3 = new CMyLine();
                    // val is an offset in millimetres, scaled by the floor view's scale with
                    // integer division. Scale 100 gives 650, Scale 50 gives 325, and Scale 75
                    // gives 487 (48750 / 100, truncated).
                    int val = 650 * Floor_Rev[num].view_Rev.Scale / 100;
                    line = null;
                    // refArray, line and dimension are reset so the start-column dimension begins
                    // with no references.
                    refArray = new ReferenceArray();
                    dimension = null;
                    // Start column dimension: for a wall whose start node carries a column and no
                    // other wall, a second dimension is drawn across the column, offset by val
                    // plus half a column side length.
                    if ((Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd > 0) && (Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].WallNum == 1))
                    {
                        CMyLine line20 = new CMyLine();
                        double num45 = 9.999999999999E+12;
                        bool flag6 = false;
                        ElementId id9 = null;
                        int num46 = 0;
                        int num47 = 0;
                        // This time the axes searched are those parallel to the wall itself,
                        // within B/2 + 5 of its line.
                        line20 = Floor_Rev[num].Wall_Rev[num2].GetLine();
                        num3 = 1;
                        while (num3 <= AxisNum_Rev)
                        {
                            if (MathCal.IfParallel(line20, Axis_Rev[num3].Axis, 0.1))
                            {
                                double num48 = MathCal.CalDist(line20, Axis_Rev[num3].Axis, 0.001);
                                if (num48 < ((Floor_Rev[num].Wall_Rev[num2].B / 2.0) + 5.0))
                                {
                                    // An axis on the wall's face adds nothing. One inside the wall
                                    // is added and recorded in num46, which later switches off
                                    // IfSec4.
                                    if (MathCal.IsNumAlmostEqual(num48, Floor_Rev[num].Wall_Rev[num2].B / 2.0, 5.0))
                                    {
                                        num46 = 0;
                                    }
                                    else
                                    {
                                        Grid grid12 = Doc.GetElement(Axis_Rev[num3].AxisId) as Grid;
                                        refArray.Append(new Reference((Element)grid12));
                                        num46 = num3;
                                    }
                                    flag6 = true;
                                    num3 = AxisNum_Rev + 2;
                                }
                                else if ((num48 <= num45) && (num3 <= AxisNum_Rev))
                                {
                                    num45 = num48;
                                    id9 = Axis_Rev[num3].AxisId;
                                    // num47 keeps the nearest axis index for the column-face test
                                    // after the scan.
                                    num47 = num3;
                                    flag6 = true;
                                }
                            }
                            num3++;
                        }
                        // After a full scan, the nearest axis is added unless a column side
                        // parallel to the wall lies within 5 of it. Example: sides at 3 and 597
                        // from the axis give a minimum of 3, so the grid is skipped.
                        if ((num3 == (AxisNum_Rev + 1)) && flag6)
                        {
                            Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].GetOutline();
                            double num49 = 9.999999999999E+12;
                            if (MathCal.IfParallel(line20, Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line1, 0.1))
                            {
                                num49 = Math.Min(num49, MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line1, Axis_Rev[num47].Axis, 0.001));
                            }
                            if (MathCal.IfParallel(line20, Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line2, 0.1))
                            {
                                num49 = Math.Min(num49, MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line2, Axis_Rev[num47].Axis, 0.001));
                            }
                            if (MathCal.IfParallel(line20, Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line3, 0.1))
                            {
                                num49 = Math.Min(num49, MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line3, Axis_Rev[num47].Axis, 0.001));
                            }
                            if (MathCal.IfParallel(line20, Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line4, 0.1))
                            {
                                num49 = Math.Min(num49, MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line4, Axis_Rev[num47].Axis, 0.001));
                            }
                            if (num49 >= 5.0)
                            {
                                Grid grid13 = Doc.GetElement(id9) as Grid;
                                refArray.Append(new Reference((Element)grid13));
                            }
                        }
                        // With a grid inside the wall, IfSec4 on module 1 of each member is
                        // cleared when one of its edge nodes (EJd, 1..TotalEdgeJd) carries a
                        // column and matches the start node's point, so its EdgeList4 is left out
                        // below.
                        if (num46 != 0)
                        {
                            for (int num50 = 0; num50 < Floor_Rev[num].Wall_Rev[num2].WallMemberNum; num50++)
                            {
                                for (int num51 = 1; num51 <= Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num50]].TotalEdgeJd; num51++)
                                {
                                    if ((Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num50]].EJd[num51].ZuJd > 0) && MathCal.IfMatch(Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].GetPoint(), Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num50]].EJd[num51].GetPoint()))
                                    {
                                        Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num50]].EWallModule[1].IfSec4 = false;
                                        // Stops at the first matching edge node of each member.
                                        num51 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num50]].TotalEdgeJd + 2;
                                    }
                                }
                            }
                        }
                        // Every member with a column-bearing edge node at the start node
                        // contributes EdgeList3 of its first module. It also contributes EdgeList4
                        // while IfSec4 is set. Only EWallModule[1] is read here.
                        for (int num52 = 0; num52 < Floor_Rev[num].Wall_Rev[num2].WallMemberNum; num52++)
                        {
                            for (int num53 = 1; num53 <= Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].TotalEdgeJd; num53++)
                            {
                                if ((Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].EJd[num53].ZuJd > 0) && MathCal.IfMatch(Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].GetPoint(), Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].EJd[num53].GetPoint()))
                                {
                                    str4 = null;
                                    for (int num54 = 0; num54 < Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].EWallModule[1].EdgeList3.Count; num54++)
                                    {
                                        str4 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].UniqueIdStrIns + ":0:INSTANCE:" + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].UniqueIdStrGeo + ":";
                                        str4 = str4 + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].EWallModule[1].EdgeList3[num54].ToString() + str3;
                                        // Same stable-representation rebuild, suffix and duplicate
                                        // check as for the along-wall edges.
                                        Reference reference6 = Reference.ParseFromStableRepresentation(Doc, str4);
                                        int num55 = 0;
                                        for (int num56 = 0; num56 < refArray.Size; num56++)
                                        {
                                            if (reference6.ConvertToStableRepresentation(Doc) == refArray[num56].ConvertToStableRepresentation(Doc))
                                            {
                                                num55++;
                                            }
                                        }
                                        if (num55 == 0)
                                        {
                                            refArray.Append(reference6);
                                        }
                                    }
                                    if (Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].EWallModule[1].IfSec4)
                                    {
                                        for (int num57 = 0; num57 < Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].EWallModule[1].EdgeList4.Count; num57++)
                                        {
                                            str4 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].UniqueIdStrIns + ":0:INSTANCE:" + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].UniqueIdStrGeo + ":";
                                            str4 = str4 + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num52]].EWallModule[1].EdgeList4[num57].ToString() + str3;
                                            Reference reference7 = Reference.ParseFromStableRepresentation(Doc, str4);
                                            int num58 = 0;
                                            for (int num59 = 0; num59 < refArray.Size; num59++)
                                            {
                                                if (reference7.ConvertToStableRepresentation(Doc) == refArray[num59].ConvertToStableRepresentation(Doc))
                                                {
                                                    num58++;
                                                }
                                            }
                                            if (num58 == 0)
                                            {
                                                refArray.Append(reference7);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // myLine7 joins the midpoints of Line2 and Line4, and num60 is Line2's
                        // length. myLine8 joins the midpoints of Line1 and Line3, and num61 is
                        // Line1's length.
                        Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].GetOutline();
                        CMyLine myLine7 = new CMyLine(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line2.GetMidPt(), Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line4.GetMidPt());
                        double num60 = Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line2.GetLineLong();
                        CMyLine myLine8 = new CMyLine(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line1.GetMidPt(), Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line3.GetMidPt());
                        double num61 = Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line1.GetLineLong();
                        // When myLine7 runs along the wall, the dimension line is derived from
                        // myLine8 and half of Line1's length. Otherwise it is derived from myLine7
                        // and half of Line2's length.
                        if (MathCal.IfParallel(myLine7, Floor_Rev[num].Wall_Rev[num2].GetLine(), 0.1))
                        {
                            int itype = 0;
                            // itype is 1 when Line2 is farther than Line4 from the wall's end
                            // node, and 0 otherwise; it is passed to GetTheLine as its last
                            // argument.
                            double num62 = MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line2, Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].GetPoint(), 0.001);
                            double num63 = MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line4, Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].GetPoint(), 0.001);
                            if (num62 > num63)
                            {
                                itype = 1;
                            }
                            else
                            {
                                itype = 0;
                            }
                            CMyLine line22 = new CMyLine();
                            // GetTheLine receives myLine8, its start point, the distance val +
                            // Line1/2 and itype. Example: val 650 and a Line1 length of 600 give
                            // 950. Convert.ToInt32 rounds halves to even, so a length of 301 adds
                            // 150.
                            line22 = MathCal.GetTheLine(myLine8, myLine8.GetPoint(true), val + Convert.ToInt32((double)(num61 / 2.0)), itype);
                            line = Line.CreateBound(new XYZ((double)(line22.Stx / 304.8), (double)(line22.Sty / 304.8), 0.0), new XYZ((double)(line22.Endx / 304.8), (double)(line22.Endy / 304.8), 0.0));
                        }
                        else
                        {
                            // Here the mapping is reversed: num65 is 0 when Line1 is farther than
                            // Line3 from the end node, and 1 otherwise.
                            int num65 = 0;
                            double num66 = MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line1, Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].GetPoint(), 0.001);
                            double num67 = MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].ZuJd].Line3, Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].GetPoint(), 0.001);
                            if (num66 > num67)
                            {
                                num65 = 0;
                            }
                            else
                            {
                                num65 = 1;
                            }
                            CMyLine line23 = new CMyLine();
                            line23 = MathCal.GetTheLine(myLine7, myLine7.GetPoint(true), val + Convert.ToInt32((double)(num60 / 2.0)), num65);
                            line = Line.CreateBound(new XYZ((double)(line23.Stx / 304.8), (double)(line23.Sty / 304.8), 0.0), new XYZ((double)(line23.Endx / 304.8), (double)(line23.Endy / 304.8), 0.0));
                        }
                        // The column dimension is created only with at least two references. line
                        // is always set by one of the two branches above.
                        if (refArray.Size >= 2)
                        {
                            Transaction transaction2 = new Transaction(Doc);
                            transaction2.SetName("创建标注");
                            FailureHandlingOptions options2 = transaction2.GetFailureHandlingOptions();
                            MyFailuresPreProcessor processor2 = new MyFailuresPreProcessor();
                            options2.SetFailuresPreprocessor(processor2);
                            options2.SetClearAfterRollback(true);
                            transaction2.SetFailureHandlingOptions(options2);
                            transaction2.Start();
                            // No DimensionType is assigned here, and adjustDimension failures are
                            // again ignored before the commit.
                            dimension = Doc.Create.NewDimension(Doc.ActiveView, line, refArray);
                            try
                            {
                                MathCal.adjustDimension(Doc, dimension, Floor_Rev[num].view_Rev);
                            }
                            catch
                            {
                            }
                            transaction2.Commit();
                        }
                    }
                    // Reset again for the end-column dimension, which mirrors the start-column one
                    // with the two nodes swapped.
                    line = null;
                    refArray = new ReferenceArray();
                    dimension = null;
                    // Runs independently of the start-column case, so a wall with a lone column at
                    // each end can get two column dimensions.
                    if (((Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd > 0) && (Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].WallNum == 1)) && (refArray.Size == 0))
                    {
                        CMyLine line24 = new CMyLine();
                        double num69 = 9.999999999999E+12;
                        bool flag7 = false;
                        ElementId id10 = null;
                        int num70 = 0;
                        line24 = Floor_Rev[num].Wall_Rev[num2].GetLine();
                        int num71 = 0;
                        num3 = 1;
                        while (num3 <= AxisNum_Rev)
                        {
                            if (MathCal.IfParallel(line24, Axis_Rev[num3].Axis, 0.1))
                            {
                                double num72 = MathCal.CalDist(line24, Axis_Rev[num3].Axis, 0.001);
                                if (num72 < ((Floor_Rev[num].Wall_Rev[num2].B / 2.0) + 5.0))
                                {
                                    if (MathCal.IsNumAlmostEqual(num72, Floor_Rev[num].Wall_Rev[num2].B / 2.0, 5.0))
                                    {
                                        num70 = 0;
                                    }
                                    else
                                    {
                                        Grid grid14 = Doc.GetElement(Axis_Rev[num3].AxisId) as Grid;
                                        refArray.Append(new Reference((Element)grid14));
                                        num70 = num3;
                                    }
                                    flag7 = true;
                                    num3 = AxisNum_Rev + 2;
                                }
                                else if ((num72 <= num69) && (num3 <= AxisNum_Rev))
                                {
                                    num69 = num72;
                                    id10 = Axis_Rev[num3].AxisId;
                                    // num71 keeps the nearest axis index for the column-face test
                                    // below.
                                    num71 = num3;
                                    flag7 = true;
                                }
                            }
                            num3++;
                        }
                        // The nearest axis is added only if no column side parallel to the wall is
                        // within 5 of it, as at the start column.
                        if ((num3 == (AxisNum_Rev + 1)) && flag7)
                        {
                            Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].GetOutline();
                            double num73 = 9.999999999999E+12;
                            if (MathCal.IfParallel(line24, Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line1, 0.1))
                            {
                                num73 = Math.Min(num73, MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line1, Axis_Rev[num71].Axis, 0.001));
                            }
                            if (MathCal.IfParallel(line24, Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line2, 0.1))
                            {
                                num73 = Math.Min(num73, MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line2, Axis_Rev[num71].Axis, 0.001));
                            }
                            if (MathCal.IfParallel(line24, Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line3, 0.1))
                            {
                                num73 = Math.Min(num73, MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line3, Axis_Rev[num71].Axis, 0.001));
                            }
                            if (MathCal.IfParallel(line24, Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line4, 0.1))
                            {
                                num73 = Math.Min(num73, MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line4, Axis_Rev[num71].Axis, 0.001));
                            }
                            if (num73 >= 5.0)
                            {
                                Grid grid15 = Doc.GetElement(id10) as Grid;
                                refArray.Append(new Reference((Element)grid15));
                            }
                        }
                        // IfSec4 switch-off at the end node, matched against the end node's point.
                        if (num70 != 0)
                        {
                            for (int num74 = 0; num74 < Floor_Rev[num].Wall_Rev[num2].WallMemberNum; num74++)
                            {
                                for (int num75 = 1; num75 <= Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num74]].TotalEdgeJd; num75++)
                                {
                                    if ((Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num74]].EJd[num75].ZuJd > 0) && MathCal.IfMatch(Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].GetPoint(), Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num74]].EJd[num75].GetPoint()))
                                    {
                                        Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num74]].EWallModule[1].IfSec4 = false;
                                        num75 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num74]].TotalEdgeJd + 2;
                                    }
                                }
                            }
                        }
                        // Adds EdgeList3 of module 1 for members with a column-bearing edge node
                        // at the end node, and EdgeList4 as well while IfSec4 holds.
                        for (int num76 = 0; num76 < Floor_Rev[num].Wall_Rev[num2].WallMemberNum; num76++)
                        {
                            for (int num77 = 1; num77 <= Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].TotalEdgeJd; num77++)
                            {
                                if ((Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].EJd[num77].ZuJd > 0) && MathCal.IfMatch(Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].GetPoint(), Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].EJd[num77].GetPoint()))
                                {
                                    str4 = null;
                                    for (int num78 = 0; num78 < Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].EWallModule[1].EdgeList3.Count; num78++)
                                    {
                                        str4 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].UniqueIdStrIns + ":0:INSTANCE:" + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].UniqueIdStrGeo + ":";
                                        str4 = str4 + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].EWallModule[1].EdgeList3[num78].ToString() + str3;
                                        Reference reference8 = Reference.ParseFromStableRepresentation(Doc, str4);
                                        int num79 = 0;
                                        for (int num80 = 0; num80 < refArray.Size; num80++)
                                        {
                                            if (reference8.ConvertToStableRepresentation(Doc) == refArray[num80].ConvertToStableRepresentation(Doc))
                                            {
                                                num79++;
                                            }
                                        }
                                        if (num79 == 0)
                                        {
                                            refArray.Append(reference8);
                                        }
                                    }
                                    if (Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].EWallModule[1].IfSec4)
                                    {
                                        for (int num81 = 0; num81 < Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].EWallModule[1].EdgeList4.Count; num81++)
                                        {
                                            str4 = Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].UniqueIdStrIns + ":0:INSTANCE:" + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].UniqueIdStrGeo + ":";
                                            str4 = str4 + Floor_Rev[num].WallMember_Rev[Floor_Rev[num].Wall_Rev[num2].WallMember[num76]].EWallModule[1].EdgeList4[num81].ToString() + str3;
                                            Reference reference9 = Reference.ParseFromStableRepresentation(Doc, str4);
                                            int num82 = 0;
                                            for (int num83 = 0; num83 < refArray.Size; num83++)
                                            {
                                                if (reference9.ConvertToStableRepresentation(Doc) == refArray[num83].ConvertToStableRepresentation(Doc))
                                                {
                                                    num82++;
                                                }
                                            }
                                            if (num82 == 0)
                                            {
                                                refArray.Append(reference9);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Column centre lines and side lengths for the end node's column, built as
                        // for the start column.
                        Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].GetOutline();
                        CMyLine myLine11 = new CMyLine(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line2.GetMidPt(), Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line4.GetMidPt());
                        double num84 = Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line2.GetLineLong();
                        CMyLine myLine12 = new CMyLine(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line1.GetMidPt(), Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line3.GetMidPt());
                        double num85 = Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line1.GetLineLong();
                        if (MathCal.IfParallel(myLine11, Floor_Rev[num].Wall_Rev[num2].GetLine(), 0.1))
                        {
                            int num86 = 0;
                            // Distances are measured to the start node, the wall's other end;
                            // num86 is 1 when Line2 is farther than Line4.
                            double num87 = MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line2, Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].GetPoint(), 0.001);
                            double num88 = MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line4, Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].GetPoint(), 0.001);
                            if (num87 > num88)
                            {
                                num86 = 1;
                            }
                            else
                            {
                                num86 = 0;
                            }
                            CMyLine line25 = new CMyLine();
                            line25 = MathCal.GetTheLine(myLine12, myLine12.GetPoint(true), val + Convert.ToInt32((double)(num85 / 2.0)), num86);
                            line = Line.CreateBound(new XYZ((double)(line25.Stx / 304.8), (double)(line25.Sty / 304.8), 0.0), new XYZ((double)(line25.Endx / 304.8), (double)(line25.Endy / 304.8), 0.0));
                        }
                        else
                        {
                            // num89 is 0 when Line1 is farther than Line3 from the start node, and
                            // 1 otherwise, the same reversed mapping as at the start column.
                            int num89 = 0;
                            double num90 = MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line1, Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].GetPoint(), 0.001);
                            double num91 = MathCal.CalDist(Floor_Rev[num].Column_Rev[Node_Rev[Floor_Rev[num].Wall_Rev[num2].EndJdNum].ZuJd].Line3, Node_Rev[Floor_Rev[num].Wall_Rev[num2].StJdNum].GetPoint(), 0.001);
                            if (num90 > num91)
                            {
                                num89 = 0;
                            }
                            else
                            {
                                num89 = 1;
                            }
                            CMyLine line26 = new CMyLine();
                            line26 = MathCal.GetTheLine(myLine11, myLine11.GetPoint(true), val + Convert.ToInt32((double)(num84 / 2.0)), num89);
                            line = Line.CreateBound(new XYZ((double)(line26.Stx / 304.8), (double)(line26.Sty / 304.8), 0.0), new XYZ((double)(line26.Endx / 304.8), (double)(line26.Endy / 304.8), 0.0));
                        }
                        // Commits the end-column dimension under the same failure handling, again
                        // without a DimensionType.
                        if (refArray.Size >= 2)
                        {
                            Transaction transaction3 = new Transaction(Doc);
                            transaction3.SetName("创建标注");
                            FailureHandlingOptions options3 = transaction3.GetFailureHandlingOptions();
                            MyFailuresPreProcessor processor3 = new MyFailuresPreProcessor();
                            options3.SetFailuresPreprocessor(processor3);
                            options3.SetClearAfterRollback(true);
                            transaction3.SetFailureHandlingOptions(options3);
                            transaction3.Start();
                            dimension = Doc.Create.NewDimension(Doc.ActiveView, line, refArray);
                            try
                            {
                                MathCal.adjustDimension(Doc, dimension, Floor_Rev[num].view_Rev);
                            }
                            catch
                            {
                            }
                            transaction3.Commit();
                        }
                    }
                    // Moves to the next wall; IfSec2 and IfSec4 flags cleared for this wall stay
                    // cleared for the walls that follow.
                    num2++;
                }
                // Moves to the next floor, whose GetDimLine_Rev and DodgeDim_Rev run before its
                // walls.
                num++;
            }
        }
    }
}
