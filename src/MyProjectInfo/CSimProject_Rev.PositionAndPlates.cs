/*
 * Post-processes the floor-by-floor structural model. It moves wall and beam span end coordinates
 * onto crossings with walls or beams meeting at a node, aligns span ends at shared beam nodes,
 * offsets the ends of BeamType 2 spans by the widest perpendicular beam, and converts column
 * angles to radians with a per-section-type offset. It also works out plate relations: whether
 * each beam span has plates on both sides, which plates each span and wall links to (stored as
 * comma-terminated UniqueIds in LinkPlateUid), and whether each end of a Floor_Rev[1] span is
 * covered by one of its linked plates. The methods share the 1-based Floor and Node tables, and
 * several node lists carry a floor number per entry (BeamFloor, BeamSpanFloor, FloorIndex) so that
 * only the current floor's entries are used. Most methods act only on floors whose entry in
 * plane_001001.ModeFloorName is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// 获取墙柱梁的定位
        /// </summary>
        public void CorWallandBeam(PLANE001001 plane_001001)
        {
            for (int i = 1; i <= FloorNum; i++)
            {
                // Floors are 1-based in Floor, while the selection list ModeFloorName is 0-based,
                // hence i - 1; unselected floors are left untouched by every pass below.
                if (plane_001001.ModeFloorName[i - 1].IfChoose == true)
                {
                    if (plane_001001.IfWall == true)
                    {
                        // Walls are indexed from 1 to WallNum. Each wall's start and end are
                        // handled by two mirrored blocks that differ only in the node, the GetPt
                        // flag and the coordinate pair they write.
                        for (int j = 1; j <= Floor[i].WallNum; j++)
                        {
                            int JNum = Floor[i].Wall[j].StJdNum;
                            // Only a node shared by more than one wall element can hold a crossing
                            // wall; a lone wall end keeps its coordinates.
                            if (Node[JNum].WallEleNum > 1)
                            {
                                // Line is the wall's own axis, and JdPt, its point from
                                // GetPt(false), is where crossing distances are measured from.
                                MyClass.CMyLine Line = Floor[i].Wall[j].GetLine();
                                MyClass.CMyPoint JdPt = Floor[i].Wall[j].GetPt(false);
                                MyClass.CMyPoint JdPt2 = new MyClass.CMyPoint();
                                // r = -1 lets the first accepted crossing win the first
                                // comparison. After the loop, r > 0 decides whether any crossing
                                // at a nonzero distance was found.
                                double r = -1;
                                for (int k = 0; k < Node[JNum].WallEleNum; k++)
                                {
                                    // Node[JNum].WallEle holds indices into this floor's WallEle
                                    // table, which maps each element back to its wall index. w > 0
                                    // skips index 0, which the 1-based wall loops never use, and w
                                    // != j skips the wall itself.
                                    int w = Floor[i].WallEle[Node[JNum].WallEle[k]].WallIndex;
                                    if (w > 0 && w != j)
                                    {
                                        // Only walls with |HArc| under 0.1 take part, and their
                                        // GetLine is intersected with this wall's line.
                                        if (Math.Abs(Floor[i].Wall[w].HArc) < 0.1)
                                        {

                                            MyClass.CMyLine Line2 = Floor[i].Wall[w].GetLine();
                                            double AngLine = MyMath.MathCal.GetAng(Line);
                                            double AngLine2 = MyMath.MathCal.GetAng(Line2);
                                            // The angle difference must exceed 60 and also fall
                                            // more than 60 short of 180, so only differences
                                            // strictly between 60 and 120 pass. For example, 0 and
                                            // 90 pass, while 0 and 45 or 0 and 150 are rejected.
                                            if (Math.Abs(AngLine - AngLine2) > 60 && (180 - Math.Abs(AngLine - AngLine2) > 60))
                                            {
                                                MyClass.CMyPoint CrossPt = MyMath.MathCal.GetLineCross(Line, Line2, 0.01);
                                                double d = MyMath.MathCal.CalDist(JdPt, CrossPt);
                                                // Of all qualifying crossings, the one farthest from
                                                // the wall's current end point is kept. For example,
                                                // crossings 50 and 120 away leave JdPt2 at the one
                                                // 120 away.
                                                if (d > r)
                                                {
                                                    r = d;
                                                    JdPt2 = CrossPt;
                                                }
                                            }
                                        }
                                    }
                                }
                                // A node with no qualifying wall, or a crossing exactly at the
                                // current point (distance 0), leaves r at or below 0, so the start
                                // coordinates stay as they were.
                                if (r > 0)
                                {
                                    Floor[i].Wall[j].Stx = JdPt2.x;
                                    Floor[i].Wall[j].Sty = JdPt2.y;
                                }
                            }
                            // Same search for the end node, measured from GetPt(true) and written
                            // to Endx/Endy.
                            JNum = Floor[i].Wall[j].EndJdNum;
                            if (Node[JNum].WallEleNum > 1)
                            {
                                MyClass.CMyLine Line = Floor[i].Wall[j].GetLine();
                                MyClass.CMyPoint JdPt = Floor[i].Wall[j].GetPt(true);
                                MyClass.CMyPoint JdPt2 = new MyClass.CMyPoint();
                                double r = -1;
                                for (int k = 0; k < Node[JNum].WallEleNum; k++)
                                {
                                    int w = Floor[i].WallEle[Node[JNum].WallEle[k]].WallIndex;
                                    if (w > 0 && w != j)
                                    {
                                        if (Math.Abs(Floor[i].Wall[w].HArc) < 0.1)
                                        {
                                            MyClass.CMyLine Line2 = Floor[i].Wall[w].GetLine();
                                            double AngLine = MyMath.MathCal.GetAng(Line);
                                            double AngLine2 = MyMath.MathCal.GetAng(Line2);
                                            if (Math.Abs(AngLine - AngLine2) > 60 && (180 - Math.Abs(AngLine - AngLine2) > 60))
                                            {
                                                MyClass.CMyPoint CrossPt = MyMath.MathCal.GetLineCross(Line, Line2, 0.01);
                                                double d = MyMath.MathCal.CalDist(JdPt, CrossPt);
                                                if (d > r)
                                                {
                                                    r = d;
                                                    JdPt2 = CrossPt;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (r > 0)
                                {
                                    Floor[i].Wall[j].Endx = JdPt2.x;
                                    Floor[i].Wall[j].Endy = JdPt2.y;
                                }
                            }
                        }
                    }
                    // Beam pass one moves each end of each span of each beam component onto the
                    // crossing with a straight wall that meets at its node.
                    if (plane_001001.IfBeam == true)
                    {
                        for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                        {
                            for (int y1 = 0; y1 < Floor[i].BeamComp[j].BeamSpanList.Count; y1++)
                            {
                                int JNum = Floor[i].BeamComp[j].BeamSpanList[y1].StJdNum;
                                // A single wall element at the node is enough here, unlike the
                                // wall pass, which needs more than one.
                                if (Node[JNum].WallEleNum > 0)
                                {
                                    MyClass.CMyLine Line = Floor[i].BeamComp[j].BeamSpanList[y1].GetLine();
                                    for (int k = 0; k < Node[JNum].WallEleNum; k++)
                                    {
                                        int w = Floor[i].WallEle[Node[JNum].WallEle[k]].WallIndex;
                                        // No w != j test is used, because j here counts beam
                                        // components, not walls.
                                        if (w > 0)
                                        {
                                            if (Math.Abs(Floor[i].Wall[w].HArc) < 0.1)
                                            {
                                                MyClass.CMyLine Line2 = Floor[i].Wall[w].GetLine();
                                                double AngLine = MyMath.MathCal.GetAng(Line);
                                                double AngLine2 = MyMath.MathCal.GetAng(Line2);
                                                if (Math.Abs(AngLine - AngLine2) > 60 && (180 - Math.Abs(AngLine - AngLine2) > 60))
                                                {
                                                    MyClass.CMyPoint CrossPt = MyMath.MathCal.GetLineCross(Line, Line2, 0.01);
                                                    Floor[i].BeamComp[j].BeamSpanList[y1].Stx = CrossPt.x;
                                                    Floor[i].BeamComp[j].BeamSpanList[y1].Sty = CrossPt.y;
                                                    // Setting k past WallEleNum ends the loop, so the
                                                    // first qualifying wall in the node's list decides
                                                    // the point rather than the farthest crossing.
                                                    k = Node[JNum].WallEleNum + 2;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Mirror of the start-node search for EndJdNum, writing Endx/Endy.
                                JNum = Floor[i].BeamComp[j].BeamSpanList[y1].EndJdNum;
                                if (Node[JNum].WallEleNum > 0)
                                {
                                    MyClass.CMyLine Line = Floor[i].BeamComp[j].BeamSpanList[y1].GetLine();
                                    for (int k = 0; k < Node[JNum].WallEleNum; k++)
                                    {
                                        int w = Floor[i].WallEle[Node[JNum].WallEle[k]].WallIndex;
                                        if (w > 0)
                                        {
                                            if (Math.Abs(Floor[i].Wall[w].HArc) < 0.1)
                                            {
                                                MyClass.CMyLine Line2 = Floor[i].Wall[w].GetLine();
                                                double AngLine = MyMath.MathCal.GetAng(Line);
                                                double AngLine2 = MyMath.MathCal.GetAng(Line2);
                                                if (Math.Abs(AngLine - AngLine2) > 60 && (180 - Math.Abs(AngLine - AngLine2) > 60))
                                                {
                                                    MyClass.CMyPoint CrossPt = MyMath.MathCal.GetLineCross(Line, Line2, 0.01);
                                                    Floor[i].BeamComp[j].BeamSpanList[y1].Endx = CrossPt.x;
                                                    Floor[i].BeamComp[j].BeamSpanList[y1].Endy = CrossPt.y;
                                                    k = Node[JNum].WallEleNum + 2;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Beam pass two handles beam-to-beam joints. It runs after pass one and only
                    // at nodes with no wall elements, a ZuJd of 0 and at least two beams, so span
                    // ends snapped to a wall in pass one are not moved again here.
                    if (plane_001001.IfBeam == true)
                    {
                        for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                        {
                            for (int y1 = 0; y1 < Floor[i].BeamComp[j].BeamSpanList.Count; y1++)
                            {
                                int JNum = Floor[i].BeamComp[j].BeamSpanList[y1].StJdNum;
                                if (Node[JNum].WallEleNum == 0 && Node[JNum].ZuJd == 0 && Node[JNum].BeamNum > 1)
                                {
                                    MyClass.CMyLine Line = Floor[i].BeamComp[j].BeamSpanList[y1].GetLine();
                                    for (int k = 0; k < Node[JNum].BeamNum; k++)
                                    {
                                        // Node beam lists carry a floor per entry; BeamFloor[k] ==
                                        // i keeps only beams on this floor, so Node[JNum].Beam[k]
                                        // can index Floor[i].Beam.
                                        if (Node[JNum].BeamFloor[k] == i)
                                        {
                                            // Beams of BeamType 0 or 3, and beams with |HArc| of
                                            // 0.1 or more, are never used as the crossing partner.
                                            if (Floor[i].Beam[Node[JNum].Beam[k]].BeamType != 0 && Floor[i].Beam[Node[JNum].Beam[k]].BeamType != 3)
                                            {
                                                if (Math.Abs(Floor[i].Beam[Node[JNum].Beam[k]].HArc) < 0.1)
                                                {
                                                    MyClass.BeamSpanIndex BSI = Floor[i].Beam[Node[JNum].Beam[k]].beamSpanIndex;
                                                    // beamSpanIndex points from a beam to its component
                                                    // and span. A beam without one (null) is skipped,
                                                    // and the crossing uses the whole partner span's
                                                    // line, not the single beam's.
                                                    if (BSI != null)
                                                    {
                                                        MyClass.CMyLine Line2 = Floor[i].BeamComp[BSI.beamCompIndex].BeamSpanList[BSI.beamSpanIndex].GetLine();
                                                        double AngLine = MyMath.MathCal.GetAng(Line);
                                                        double AngLine2 = MyMath.MathCal.GetAng(Line2);
                                                        // A beam belonging to this same span gives the same
                                                        // line and an angle difference of 0, so it fails
                                                        // this test and never becomes its own partner.
                                                        if (Math.Abs(AngLine - AngLine2) > 60 && (180 - Math.Abs(AngLine - AngLine2) > 60))
                                                        {
                                                            MyClass.CMyPoint CrossPt = MyMath.MathCal.GetLineCross(Line, Line2, 0.01);
                                                            Floor[i].BeamComp[j].BeamSpanList[y1].Stx = CrossPt.x;
                                                            Floor[i].BeamComp[j].BeamSpanList[y1].Sty = CrossPt.y;
                                                            // As in pass one, the first qualifying beam decides
                                                            // the point and the loop stops.
                                                            k = Node[JNum].BeamNum + 2;
                                                        }
                                                    }

                                                }
                                            }

                                        }

                                    }
                                }
                                // Same test for the span's end node, writing Endx/Endy.
                                JNum = Floor[i].BeamComp[j].BeamSpanList[y1].EndJdNum;
                                if (Node[JNum].WallEleNum == 0 && Node[JNum].ZuJd == 0 && Node[JNum].BeamNum > 1)
                                {
                                    MyClass.CMyLine Line = Floor[i].BeamComp[j].BeamSpanList[y1].GetLine();
                                    for (int k = 0; k < Node[JNum].BeamNum; k++)
                                    {
                                        if (Node[JNum].BeamFloor[k] == i)
                                        {
                                            if (Floor[i].Beam[Node[JNum].Beam[k]].BeamType != 0 && Floor[i].Beam[Node[JNum].Beam[k]].BeamType != 3)
                                            {
                                                if (Math.Abs(Floor[i].Beam[Node[JNum].Beam[k]].HArc) < 0.1)
                                                {
                                                    MyClass.BeamSpanIndex BSI = Floor[i].Beam[Node[JNum].Beam[k]].beamSpanIndex;
                                                    if (BSI != null)
                                                    {
                                                        MyClass.CMyLine Line2 = Floor[i].BeamComp[BSI.beamCompIndex].BeamSpanList[BSI.beamSpanIndex].GetLine();
                                                        double AngLine = MyMath.MathCal.GetAng(Line);
                                                        double AngLine2 = MyMath.MathCal.GetAng(Line2);
                                                        if (Math.Abs(AngLine - AngLine2) > 60 && (180 - Math.Abs(AngLine - AngLine2) > 60))
                                                        {
                                                            MyClass.CMyPoint CrossPt = MyMath.MathCal.GetLineCross(Line, Line2, 0.01);
                                                            Floor[i].BeamComp[j].BeamSpanList[y1].Endx = CrossPt.x;
                                                            Floor[i].BeamComp[j].BeamSpanList[y1].Endy = CrossPt.y;
                                                            k = Node[JNum].BeamNum + 2;
                                                        }
                                                    }

                                                }
                                            }

                                        }

                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 将墙柱的角度修改为与Revit一致
        /// </summary>
        public void CorClomunAng()
        {
            // Unlike the other passes, this one runs over every floor without the selection
            // filter. ZuAngle is stored in radians: Angle in degrees, minus a per-type offset,
            // times PI / 180.
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].ColumnNum; j++)
                {
                    // ZuSec is 1-based, hence ZuSection[ZuSec - 1]. The section Type picks the
                    // offset: 0 for types 10 and 11 and any unlisted type, 180 for 12, 13 and 16,
                    // 90 for 15, and 270 for 17.
                    int ty = ZuSection[Floor[i].Column[j].ZuSec - 1].Type;
                    if (ty == 10)
                    {
                        Floor[i].Column[j].ZuAngle = Math.PI * Floor[i].Column[j].Angle / 180;
                    }
                    else if (ty == 11)
                    {
                        Floor[i].Column[j].ZuAngle = Math.PI * Floor[i].Column[j].Angle / 180;
                    }
                    else if (ty == 12)
                    {
                        // Example: Angle 200 on type 12 gives PI * 20 / 180, about 0.349 rad.
                        Floor[i].Column[j].ZuAngle = Math.PI * (Floor[i].Column[j].Angle - 180) / 180;
                    }
                    else if (ty == 13)
                    {
                        Floor[i].Column[j].ZuAngle = Math.PI * (Floor[i].Column[j].Angle - 180) / 180;
                    }
                    else if (ty == 15)
                    {
                        // Example: Angle 30 on type 15 gives PI * (30 - 90) / 180 = -PI / 3, about
                        // -1.047. Negative results are not wrapped into a positive range.
                        Floor[i].Column[j].ZuAngle = Math.PI * (Floor[i].Column[j].Angle - 90) / 180;
                    }
                    else if (ty == 16)
                    {
                        Floor[i].Column[j].ZuAngle = Math.PI * (Floor[i].Column[j].Angle - 180) / 180;
                    }
                    else if (ty == 17)
                    {
                        Floor[i].Column[j].ZuAngle = Math.PI * (Floor[i].Column[j].Angle - 270) / 180;
                    }
                    else
                    {
                        // Type 14 and every other unlisted type get a plain degree-to-radian
                        // conversion, the same as types 10 and 11.
                        Floor[i].Column[j].ZuAngle = Math.PI * Floor[i].Column[j].Angle / 180;
                    }

                }
            }
        }
        /// <summary>
        /// 修改梁节点的位置
        /// </summary>
        public void CorWallandBeamJd(PLANE001001 plane_001001)
        {
            for (int i = 1; i <= FloorNum; i++)
            {
                // Same 0-based selection lookup as the other floor passes.
                if (plane_001001.ModeFloorName[i - 1].IfChoose == true)
                {
                    for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                    {
                        for (int y = 0; y < Floor[i].BeamComp[j].BeamNodeList.Count; y++)
                        {
                            // Only beam nodes with a nonzero SeatType are adjusted, and only where
                            // the node lists more than one span.
                            if (Floor[i].BeamComp[j].BeamNodeList[y].SeatType != 0)
                            {
                                int JNum = Floor[i].BeamComp[j].BeamNodeList[y].NodeNum;
                                if (Node[JNum].BeamSpan.Count > 1)
                                {
                                    MyClass.CMyPoint JdPt = new MyClass.CMyPoint();
                                    // First loop: among this floor's spans at the node, the one
                                    // with the largest TheAxisNum supplies JdPt, its own end point
                                    // at this node. The comparison is strict, so among equal
                                    // values the first listed wins. If no span exceeds 0, MaxAxis
                                    // stays 0 and JdPt keeps its default.
                                    int MaxAxis = 0;
                                    for (int z = 0; z < Node[JNum].BeamSpan.Count; z++)
                                    {
                                        if (Node[JNum].BeamSpanFloor[z] == i)
                                        {
                                            int k = Node[JNum].BeamSpan[z].beamCompIndex;
                                            int w = Node[JNum].BeamSpan[z].beamSpanIndex;
                                            if (Floor[i].BeamComp[k].BeamSpanList[w].TheAxisNum > MaxAxis)
                                            {
                                                MaxAxis = Floor[i].BeamComp[k].BeamSpanList[w].TheAxisNum;
                                                // Which end sits on the node is found by comparing
                                                // StJdNum with JNum: a start match takes
                                                // GetPt(true), otherwise GetPt(false). The second
                                                // loop uses the same pairing.
                                                if (Floor[i].BeamComp[k].BeamSpanList[w].StJdNum == JNum)
                                                {
                                                    JdPt = Floor[i].BeamComp[k].BeamSpanList[w].GetPt(true);
                                                }
                                                else
                                                {
                                                    JdPt = Floor[i].BeamComp[k].BeamSpanList[w].GetPt(false);
                                                }
                                            }
                                        }
                                    }
                                    // Second loop: each span with a smaller TheAxisNum has its end
                                    // at this node moved onto JdPt. Spans equal to MaxAxis,
                                    // including the reference span itself, are left alone.
                                    for (int z = 0; z < Node[JNum].BeamSpan.Count; z++)
                                    {
                                        if (Node[JNum].BeamSpanFloor[z] == i)
                                        {
                                            int k = Node[JNum].BeamSpan[z].beamCompIndex;
                                            int w = Node[JNum].BeamSpan[z].beamSpanIndex;
                                            if (MaxAxis > Floor[i].BeamComp[k].BeamSpanList[w].TheAxisNum)
                                            {
                                                if (Floor[i].BeamComp[k].BeamSpanList[w].StJdNum == JNum)
                                                {
                                                    // The move only happens when the end already lies
                                                    // within 0.1 of JdPt. Example: spans with TheAxisNum
                                                    // 3 and 1 meet; if the axis-1 span's end is 0.05
                                                    // from the axis-3 span's end it is moved there, and
                                                    // if it is 0.5 away it is kept.
                                                    if (MyMath.MathCal.CalDist(Floor[i].BeamComp[k].BeamSpanList[w].GetPt(true), JdPt) < 0.1)
                                                    {
                                                        Floor[i].BeamComp[k].BeamSpanList[w].Stx = JdPt.x;
                                                        Floor[i].BeamComp[k].BeamSpanList[w].Sty = JdPt.y;
                                                    }
                                                }
                                                else
                                                {
                                                    if (MyMath.MathCal.CalDist(Floor[i].BeamComp[k].BeamSpanList[w].GetPt(false), JdPt) < 0.1)
                                                    {
                                                        Floor[i].BeamComp[k].BeamSpanList[w].Endx = JdPt.x;
                                                        Floor[i].BeamComp[k].BeamSpanList[w].Endy = JdPt.y;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }

                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// 修改钢梁定位位置
        /// </summary>
        public void CorSteelBeamL(PLANE001001 plane_001001, List<CSimSection_Rev> SecList)
        {
            for (int i = 1; i <= FloorNum; i++)
            {
                if (plane_001001.ModeFloorName[i - 1].IfChoose == true)
                {
                    for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                    {
                        for (int y = 0; y < Floor[i].BeamComp[j].BeamSpanList.Count; y++)
                        {
                            // Only spans with BeamType 2 are handled, and each end only when its
                            // own splice value (StSplice or EndSplice) is 2.
                            if (Floor[i].BeamComp[j].BeamSpanList[y].BeamType == 2)
                            {
                                if (Floor[i].BeamComp[j].BeamSpanList[y].StSplice == 2)
                                {
                                    int JNum = Floor[i].BeamComp[j].BeamSpanList[y].StJdNum;
                                    // AxisLine and CPt, the span's point from GetPt(false), are
                                    // what GetCross works from.
                                    MyClass.CMyLine AxisLine = Floor[i].BeamComp[j].BeamSpanList[y].GetLine();
                                    MyClass.CMyPoint CPt = Floor[i].BeamComp[j].BeamSpanList[y].GetPt(false);
                                    // MaxWid starts at 0 and the test is strict, so a beam needs a
                                    // width above 0 to be chosen, and among equal widths the first
                                    // listed stays. MaxBeam holds an index into the node's beam
                                    // list, not into Floor[i].Beam.
                                    int MaxWid = 0;
                                    int MaxBeam = -1;
                                    // All beams at the node are scanned, but only entries recorded
                                    // for this floor are indexed into Floor[i].Beam.
                                    for (int k = 0; k < Node[JNum].BeamNum; k++)
                                    {
                                        if (Node[JNum].BeamFloor[k] != i) continue;
                                        MyClass.CMyLine Line = Floor[i].Beam[Node[JNum].Beam[k]].GetLine();
                                        // Candidates are this floor's beams at the node for which
                                        // IfVertical holds against the span's axis line; the
                                        // widest by GetWidth(SecList) is kept.
                                        if (MyMath.MathCal.IfVertical(AxisLine, Line))
                                        {
                                            if (Floor[i].Beam[Node[JNum].Beam[k]].GetWidth(SecList) > MaxWid)
                                            {
                                                MaxWid = Floor[i].Beam[Node[JNum].Beam[k]].GetWidth(SecList);
                                                MaxBeam = k;
                                            }
                                        }
                                    }
                                    // With no candidate, MaxBeam stays -1 and the end coordinates
                                    // are unchanged.
                                    if (MaxBeam > -1)
                                    {
                                        // The offset passed to GetCross is MaxWid / 2 + 10 in
                                        // integer arithmetic, so a width of 301 gives 150 + 10 =
                                        // 160. The returned point replaces Stx/Sty.
                                        MyClass.CMyPoint PPT = MyMath.MathCal.GetCross(AxisLine, Floor[i].Beam[Node[JNum].Beam[MaxBeam]], CPt, MaxWid / 2 + 10, true);
                                        Floor[i].BeamComp[j].BeamSpanList[y].Stx = PPT.x;
                                        Floor[i].BeamComp[j].BeamSpanList[y].Sty = PPT.y;
                                    }
                                }
                                // The end-splice branch mirrors the start one, using EndJdNum,
                                // GetPt(true) and Endx/Endy.
                                if (Floor[i].BeamComp[j].BeamSpanList[y].EndSplice == 2)
                                {
                                    int JNum = Floor[i].BeamComp[j].BeamSpanList[y].EndJdNum;
                                    MyClass.CMyLine AxisLine = Floor[i].BeamComp[j].BeamSpanList[y].GetLine();
                                    MyClass.CMyPoint CPt = Floor[i].BeamComp[j].BeamSpanList[y].GetPt(true);
                                    int MaxWid = 0;
                                    int MaxBeam = -1;
                                    for (int k = 0; k < Node[JNum].BeamNum; k++)
                                    {
                                        if (Node[JNum].BeamFloor[k] != i) continue;
                                        MyClass.CMyLine Line = Floor[i].Beam[Node[JNum].Beam[k]].GetLine();
                                        if (MyMath.MathCal.IfVertical(AxisLine, Line))
                                        {
                                            if (Floor[i].Beam[Node[JNum].Beam[k]].GetWidth(SecList) > MaxWid)
                                            {
                                                MaxWid = Floor[i].Beam[Node[JNum].Beam[k]].GetWidth(SecList);
                                                MaxBeam = k;
                                            }
                                        }
                                    }
                                    if (MaxBeam > -1)
                                    {
                                        MyClass.CMyPoint PPT = MyMath.MathCal.GetCross(AxisLine, Floor[i].Beam[Node[JNum].Beam[MaxBeam]], CPt, MaxWid / 2 + 10, true);
                                        Floor[i].BeamComp[j].BeamSpanList[y].Endx = PPT.x;
                                        Floor[i].BeamComp[j].BeamSpanList[y].Endy = PPT.y;
                                    }
                                }
                            }
                        }
                    }

                }

            }
        }
        /// <summary>
        /// 判断梁左右侧是否有楼板
        /// </summary>
        public void GetBeamSpanPlateRela(PLANE001001 plane_001001)
        {
            for (int i = 1; i <= FloorNum; i++)
            {
                if (plane_001001.ModeFloorName[i - 1].IfChoose == true)
                {
                    for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                    {
                        for (int y = 0; y < Floor[i].BeamComp[j].BeamSpanList.Count; y++)
                        {
                            // eb starts true and turns false as soon as any beam of the span fails
                            // the test, so a span with an empty BeamList is marked two-sided.
                            bool eb = true;
                            for (int k = 0; k < Floor[i].BeamComp[j].BeamSpanList[y].BeamList.Count; k++)
                            {
                                // For one beam, this floor's plates at its start and end nodes are
                                // gathered, keeping only those with CanbeCreate and a nonzero
                                // MdlPlateThick. wd counts each time a plate index is met again
                                // after its first sighting.
                                int wd = 0;
                                List<int> indList = new List<int>();
                                // w indexes Floor[i].Beam, and the beam's own StJdNum and EndJdNum
                                // are used, not the span's.
                                int w = Floor[i].BeamComp[j].BeamSpanList[y].BeamList[k];
                                // Plate entries at the nodes are filtered by floor here, as in
                                // the link methods below.
                                for (int z = 0; z < Node[Floor[i].Beam[w].StJdNum].PlateNum; z++)
                                {
                                    if (Node[Floor[i].Beam[w].StJdNum].FloorIndex[z] != i) continue;
                                    if (Floor[i].Plate[Node[Floor[i].Beam[w].StJdNum].PlateIndex[z]].CanbeCreate == true && Floor[i].Plate[Node[Floor[i].Beam[w].StJdNum].PlateIndex[z]].MdlPlateThick != 0)
                                    {
                                        // A plate seen at both nodes adds 1 to wd; a plate listed
                                        // twice at the same node adds 1 as well.
                                        if (indList.Contains(Node[Floor[i].Beam[w].StJdNum].PlateIndex[z]))
                                        {
                                            wd++;
                                        }
                                        else
                                        {
                                            indList.Add(Node[Floor[i].Beam[w].StJdNum].PlateIndex[z]);
                                        }
                                    }

                                }
                                for (int z = 0; z < Node[Floor[i].Beam[w].EndJdNum].PlateNum; z++)
                                {
                                    if (Node[Floor[i].Beam[w].EndJdNum].FloorIndex[z] != i) continue;
                                    if (Floor[i].Plate[Node[Floor[i].Beam[w].EndJdNum].PlateIndex[z]].CanbeCreate == true && Floor[i].Plate[Node[Floor[i].Beam[w].EndJdNum].PlateIndex[z]].MdlPlateThick != 0)
                                    {
                                        if (indList.Contains(Node[Floor[i].Beam[w].EndJdNum].PlateIndex[z]))
                                        {
                                            wd++;
                                        }
                                        else
                                        {
                                            indList.Add(Node[Floor[i].Beam[w].EndJdNum].PlateIndex[z]);
                                        }
                                    }

                                }
                                // wd must be exactly 2. For example, two plates each touching both
                                // ends give wd = 2 and pass; one such plate gives 1 and three give
                                // 3, and both fail. Setting k past the count stops the scan at the
                                // first failing beam.
                                if (wd != 2)
                                {
                                    eb = false;
                                    k = Floor[i].BeamComp[j].BeamSpanList[y].BeamList.Count + 2;
                                }
                            }
                            // ifTwoSide is overwritten on every run for every span of a selected
                            // floor.
                            Floor[i].BeamComp[j].BeamSpanList[y].ifTwoSide = eb;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 获取梁与板的连接关系
        /// </summary>
        public void GetBeamSpanLinkPlate(PLANE001001 plane_001001)
        {
            for (int i = 1; i <= FloorNum; i++)
            {
                if (plane_001001.ModeFloorName[i - 1].IfChoose == true)
                {
                    for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                    {
                        for (int y = 0; y < Floor[i].BeamComp[j].BeamSpanList.Count; y++)
                        {
                            // pLinkList collects the distinct plate indices linked to any beam of
                            // the span.
                            List<int> pLinkList = new List<int>();

                            for (int k = 0; k < Floor[i].BeamComp[j].BeamSpanList[y].BeamList.Count; k++)
                            {
                                // For each beam, plIndList counts per plate index how many times
                                // the start and end node lists on this floor name it, again only
                                // for plates with CanbeCreate and a nonzero MdlPlateThick. Width
                                // holds that count.
                                List<MyClass.CMyExtendNum> plIndList = new List<MyClass.CMyExtendNum>();
                                int w = Floor[i].BeamComp[j].BeamSpanList[y].BeamList[k];
                                for (int z = 0; z < Node[Floor[i].Beam[w].StJdNum].PlateNum; z++)
                                {
                                    if (Node[Floor[i].Beam[w].StJdNum].FloorIndex[z] == i)
                                    {
                                        if (Floor[i].Plate[Node[Floor[i].Beam[w].StJdNum].PlateIndex[z]].CanbeCreate == true && Floor[i].Plate[Node[Floor[i].Beam[w].StJdNum].PlateIndex[z]].MdlPlateThick != 0)
                                        {
                                            bool ifBuild = false;
                                            foreach (MyClass.CMyExtendNum exNum in plIndList)
                                            {
                                                if (exNum.Num == Node[Floor[i].Beam[w].StJdNum].PlateIndex[z])
                                                {
                                                    exNum.Width++;
                                                    ifBuild = true;
                                                    break;
                                                }
                                            }
                                            if (ifBuild == false)
                                            {
                                                MyClass.CMyExtendNum exNum = new MyClass.CMyExtendNum();
                                                exNum.Num = Node[Floor[i].Beam[w].StJdNum].PlateIndex[z];
                                                exNum.Width = 1;
                                                plIndList.Add(exNum);
                                            }
                                        }
                                    }

                                }
                                for (int z = 0; z < Node[Floor[i].Beam[w].EndJdNum].PlateNum; z++)
                                {
                                    if (Node[Floor[i].Beam[w].EndJdNum].FloorIndex[z] == i)
                                    {
                                        if (Floor[i].Plate[Node[Floor[i].Beam[w].EndJdNum].PlateIndex[z]].CanbeCreate == true && Floor[i].Plate[Node[Floor[i].Beam[w].EndJdNum].PlateIndex[z]].MdlPlateThick != 0)
                                        {
                                            bool ifBuild = false;
                                            foreach (MyClass.CMyExtendNum exNum in plIndList)
                                            {
                                                if (exNum.Num == Node[Floor[i].Beam[w].EndJdNum].PlateIndex[z])
                                                {
                                                    exNum.Width++;
                                                    ifBuild = true;
                                                    break;
                                                }
                                            }
                                            if (ifBuild == false)
                                            {
                                                MyClass.CMyExtendNum exNum = new MyClass.CMyExtendNum();
                                                exNum.Num = Node[Floor[i].Beam[w].EndJdNum].PlateIndex[z];
                                                exNum.Width = 1;
                                                plIndList.Add(exNum);
                                            }
                                        }

                                    }

                                }

                                // A plate linked through several beams of the same span is added
                                // to pLinkList only once.
                                for (int z = 0; z < plIndList.Count; z++)
                                {
                                    // Only a count of exactly 2 links the plate, as for a plate
                                    // named once at each end. A plate at one end only (1), or
                                    // named three or more times, is not linked.
                                    if (plIndList[z].Width == 2)
                                    {
                                        if (!pLinkList.Contains(plIndList[z].Num))
                                        {
                                            pLinkList.Add(plIndList[z].Num);
                                        }
                                    }
                                }
                            }
                            // Each linked plate's UniqueId is appended with a trailing comma.
                            // LinkPlateUid is appended to and never cleared here, so a second run
                            // appends the ids again.
                            for (int n = 0; n < pLinkList.Count; n++)
                            {

                                // An exception for any plate, such as a null PlateElement, is
                                // swallowed, and that plate's id is left out.
                                try
                                {
                                    Floor[i].BeamComp[j].BeamSpanList[y].LinkPlateUid += (Floor[i].Plate[pLinkList[n]].PlateElement.UniqueId + ",");
                                }
                                catch
                                {

                                }
                            }

                        }
                    }
                }
            }

        }

        /// <summary>
        /// 取Revit模型中梁跨端部与楼板的关系：关联楼板（LinkPlateUid）中有板的外轮廓盖住梁端
        /// （梁端在板内，或距板边不超过半个梁宽）时，该端与楼板相连
        /// </summary>
        public void GetBeamSpanEndPlateRela(Autodesk.Revit.DB.Document doc)
        {
            // Works only on Floor_Rev[1], whose spans and plates are indexed from 1.
            for (int i = 1; i <= Floor_Rev[1].BeamSpanNum_Rev; i++)
            {
                // Both flags are reset first and afterwards only ever set to true, so one covering
                // plate is enough for an end. A span with no linked ids keeps both flags false.
                Floor_Rev[1].BeamSpan_Rev[i].StLinkPlate = false;
                Floor_Rev[1].BeamSpan_Rev[i].EndLinkPlate = false;
                if (string.IsNullOrEmpty(Floor_Rev[1].BeamSpan_Rev[i].LinkPlateUid))
                {
                    continue;
                }
                // RemoveEmptyEntries drops the empty piece after a trailing comma, so a
                // comma-terminated id list parses into exactly its ids.
                string[] uids = Floor_Rev[1].BeamSpan_Rev[i].LinkPlateUid.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 1; j <= Floor_Rev[1].PlateNum_Rev; j++)
                {
                    CSimPlate2_Rev plate = Floor_Rev[1].Plate_Rev[j];
                    // A null plate, a plate without an element, or one whose UniqueId is not in
                    // the span's list is skipped.
                    if (plate == null || plate.PlateElement == null || !uids.Contains(plate.PlateElement.UniqueId))
                    {
                        continue;
                    }
                    // e = 0 tests the point from GetPt(true) and sets StLinkPlate; e = 1 tests
                    // GetPt(false) and sets EndLinkPlate.
                    for (int e = 0; e < 2; e++)
                    {
                        MyClass.CMyPoint pt = Floor_Rev[1].BeamSpan_Rev[i].GetPt(e == 0);
                        // The end counts as linked when it lies inside the PlatePoint polygon or
                        // within B / 2 + 1 of any outline line. For example, B = 200 gives a limit
                        // of 101. Later lines can only turn link on, never back off.
                        bool link = MyMath.MathCal.IfPtInPolygon(pt, plate.PlatePoint);
                        foreach (MyClass.CMyLine line in plate.OutLineList)
                        {
                            if (MyMath.MathCal.CalDist(line, pt, 0.001) <= Floor_Rev[1].BeamSpan_Rev[i].B / 2.0 + 1)
                            {
                                link = true;
                            }
                        }
                        if (link && e == 0)
                        {
                            Floor_Rev[1].BeamSpan_Rev[i].StLinkPlate = true;
                        }
                        else if (link)
                        {
                            Floor_Rev[1].BeamSpan_Rev[i].EndLinkPlate = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each wall on the selected floors, collects the plates the wall touches at two or
        /// more of its nodes and appends their UniqueIds to LinkPlateUid.
        /// </summary>
        public void GetWallLinkPlate(PLANE001001 plane_001001)
        {
            for (int i = 1; i <= FloorNum; i++)
            {
                if (plane_001001.ModeFloorName[i - 1].IfChoose == true)
                {
                    for (int j = 1; j <= Floor[i].WallNum; j++)
                    {
                        // One count list per wall covers all its nodes: middle nodes from
                        // MidJdNums first, then start and end. Width is the number of times this
                        // floor's plate lists at those nodes name the plate, limited to plates
                        // with CanbeCreate and a nonzero MdlPlateThick.
                        List<MyClass.CMyExtendNum> plIndList = new List<MyClass.CMyExtendNum>();
                        for (int w = 0; w < Floor[i].Wall[j].MidJdNums.Count; w++)
                        {
                            for (int z = 0; z < Node[Floor[i].Wall[j].MidJdNums[w]].PlateNum; z++)
                            {
                                if (Node[Floor[i].Wall[j].MidJdNums[w]].FloorIndex[z] == i)
                                {
                                    if (Floor[i].Plate[Node[Floor[i].Wall[j].MidJdNums[w]].PlateIndex[z]].CanbeCreate == true && Floor[i].Plate[Node[Floor[i].Wall[j].MidJdNums[w]].PlateIndex[z]].MdlPlateThick != 0)
                                    {
                                        bool ifBuild = false;
                                        foreach (MyClass.CMyExtendNum exNum in plIndList)
                                        {
                                            if (exNum.Num == Node[Floor[i].Wall[j].MidJdNums[w]].PlateIndex[z])
                                            {
                                                exNum.Width++;
                                                ifBuild = true;
                                                break;
                                            }
                                        }
                                        if (ifBuild == false)
                                        {
                                            MyClass.CMyExtendNum exNum = new MyClass.CMyExtendNum();
                                            exNum.Num = Node[Floor[i].Wall[j].MidJdNums[w]].PlateIndex[z];
                                            exNum.Width = 1;
                                            plIndList.Add(exNum);
                                        }
                                    }
                                }
                            }
                        }
                        // Start-node plates go into the same list, so a plate at a middle node and
                        // the start reaches Width 2.
                        for (int z = 0; z < Node[Floor[i].Wall[j].StJdNum].PlateNum; z++)
                        {
                            if (Node[Floor[i].Wall[j].StJdNum].FloorIndex[z] == i)
                            {
                                if (Floor[i].Plate[Node[Floor[i].Wall[j].StJdNum].PlateIndex[z]].CanbeCreate == true && Floor[i].Plate[Node[Floor[i].Wall[j].StJdNum].PlateIndex[z]].MdlPlateThick != 0)
                                {
                                    bool ifBuild = false;
                                    foreach (MyClass.CMyExtendNum exNum in plIndList)
                                    {
                                        if (exNum.Num == Node[Floor[i].Wall[j].StJdNum].PlateIndex[z])
                                        {
                                            exNum.Width++;
                                            ifBuild = true;
                                            break;
                                        }
                                    }
                                    if (ifBuild == false)
                                    {
                                        MyClass.CMyExtendNum exNum = new MyClass.CMyExtendNum();
                                        exNum.Num = Node[Floor[i].Wall[j].StJdNum].PlateIndex[z];
                                        exNum.Width = 1;
                                        plIndList.Add(exNum);
                                    }
                                }
                            }

                        }
                        // End-node plates are counted the same way.
                        for (int z = 0; z < Node[Floor[i].Wall[j].EndJdNum].PlateNum; z++)
                        {
                            if (Node[Floor[i].Wall[j].EndJdNum].FloorIndex[z] == i)
                            {
                                if (Floor[i].Plate[Node[Floor[i].Wall[j].EndJdNum].PlateIndex[z]].CanbeCreate == true && Floor[i].Plate[Node[Floor[i].Wall[j].EndJdNum].PlateIndex[z]].MdlPlateThick != 0)
                                {
                                    bool ifBuild = false;
                                    foreach (MyClass.CMyExtendNum exNum in plIndList)
                                    {
                                        if (exNum.Num == Node[Floor[i].Wall[j].EndJdNum].PlateIndex[z])
                                        {
                                            exNum.Width++;
                                            ifBuild = true;
                                            break;
                                        }
                                    }
                                    if (ifBuild == false)
                                    {
                                        MyClass.CMyExtendNum exNum = new MyClass.CMyExtendNum();
                                        exNum.Num = Node[Floor[i].Wall[j].EndJdNum].PlateIndex[z];
                                        exNum.Width = 1;
                                        plIndList.Add(exNum);
                                    }
                                }

                            }

                        }

                        for (int n = 0; n < plIndList.Count; n++)
                        {
                            // A Width of 2 or more links the plate, unlike the exact 2 used for
                            // beam spans. For example, a plate at the start and three middle nodes
                            // has Width 4 and is linked.
                            if (plIndList[n].Width >= 2)
                            {
                                // A failing lookup, such as a null PlateElement, silently skips
                                // that plate. LinkPlateUid is appended to without being cleared
                                // first.
                                try
                                {
                                    Floor[i].Wall[j].LinkPlateUid += (Floor[i].Plate[plIndList[n].Num].PlateElement.UniqueId + ",");
                                }
                                catch
                                {

                                }
                            }
                        }

                    }
                }
            }

        }
    }
}
