/*
 * Merges the wall elements of each floor into walls. For every floor, the indices of wall elements
 * still waiting are kept in a CDataContainer. GetWallLinkState decides, for the element the
 * container currently shows, whether it becomes a wall on its own (state 0) or starts a chain
 * (state 1). A chain is then followed element by element through GetLinkWallNum until it reaches
 * an end, and the whole chain becomes one wall. Each new wall is appended to the floor's 1-based
 * Wall array and filled with section, arc, hole and end-point data. It is marked as rectangular or
 * given a closed outline at the level of the floor below, then registered on its start and end
 * Node entries, and its elements point back to it through WallIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyClass;
using MyMath;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        //墙元素归并
        public void WallEleMerge_Rev()
        {
            // Floors are processed from index 1 upward, and outlines read Floor[i - 1].FloorLev,
            // so a floor at index 0 with a level must exist below the first processed floor.
            for (int i = 1; i <= FloorNum; i++)
            {
                CDataContainer t_DataContainer = new CDataContainer();
                // The container is filled from the range 1 to WallEleNum of this floor, so wall
                // element indices are treated as 1-based here.
                t_DataContainer.SetContainer(1, Floor[i].WallEleNum);
                // Zero means no pass is in progress. Both wall-building branches reset it to 0, so
                // it stays set only across passes where LinkState came back as neither 0 nor 1.
                int t_FirstWallEleNum = 0;
                int t_TotalWallNum_ThisLine = 0;
                // Each pass reads one element and may remove one or more elements from the
                // container. The floor is done when the container is empty.
                while (t_DataContainer.Content >= 1)
                {
                    int WhichWallEle = t_DataContainer.ShowData();
                    //记录这一行起始的元素
                    if (t_FirstWallEleNum == 0)
                    {
                        // Remembers the element that opened the current run of passes that built
                        // no wall, so the code can tell when the container has cycled back to it.
                        t_FirstWallEleNum = WhichWallEle;
                        t_TotalWallNum_ThisLine = 0;
                    }
                    // Counts passes since the remembered element was first seen. The first pass
                    // makes it 1, so the element's own first pass does not trigger the reset
                    // below.
                    t_TotalWallNum_ThisLine += 1;

                    //判断两个元素共结点的情况
                    int LinkState = 0;
                    int AxisWallNum = 0;
                    // The container is passed by reference, and AxisWallNum receives the node used
                    // as the start node of a chain when LinkState is 1.
                    GetWallLinkState(i, WhichWallEle, ref LinkState, ref AxisWallNum, ref t_DataContainer);

                    //根据共结点的情况来判断
                    //开始一个新墙（前后墙因为已经调整过了，所以Axis~都不是0）
                    //如果START-AXIS都无，则LinkState=0，该元素是孤立元素或不规则墙的开头元素，找不到连接元素
                    if (t_FirstWallEleNum == WhichWallEle && t_TotalWallNum_ThisLine > 1)
                        LinkState = 0;
                    // Reaching here with the first element again after more than one pass means no
                    // other pass produced a wall. That element is then forced out as a wall on its
                    // own rather than shown again. In the single-element branch, the element is
                    // taken out of the container and copied into a new wall with its own nodes,
                    // section, arc height, coordinates and B.
                    if (LinkState == 0)
                    {
                        t_FirstWallEleNum = 0;
                        t_DataContainer.DataDecrease(WhichWallEle);
                        Floor[i].WallNum += 1;
                        // Walls are kept 1-based: the array is resized to WallNum + 1, so index 0
                        // stays unused and the new wall sits at index WallNum.
                        Array.Resize(ref Floor[i].Wall, Floor[i].WallNum + 1);
                        Floor[i].Wall[Floor[i].WallNum] = new CSimWall_Rev();
                        Floor[i].Wall[Floor[i].WallNum].IfRect = true;
                        Floor[i].Wall[Floor[i].WallNum].StJdNum = Floor[i].WallEle[WhichWallEle].StJdNum;
                        Floor[i].Wall[Floor[i].WallNum].EndJdNum = Floor[i].WallEle[WhichWallEle].EndJdNum;
                        Floor[i].Wall[Floor[i].WallNum].WallSec = Floor[i].WallEle[WhichWallEle].WallSec;
                        Floor[i].Wall[Floor[i].WallNum].HArc = Floor[i].WallEle[WhichWallEle].HArc;
                        Floor[i].Wall[Floor[i].WallNum].Stx = Floor[i].WallEle[WhichWallEle].Stx;
                        Floor[i].Wall[Floor[i].WallNum].Sty = Floor[i].WallEle[WhichWallEle].Sty;
                        Floor[i].Wall[Floor[i].WallNum].Stz = Floor[i].WallEle[WhichWallEle].Stz;
                        Floor[i].Wall[Floor[i].WallNum].Endx = Floor[i].WallEle[WhichWallEle].Endx;
                        Floor[i].Wall[Floor[i].WallNum].Endy = Floor[i].WallEle[WhichWallEle].Endy;
                        Floor[i].Wall[Floor[i].WallNum].Endz = Floor[i].WallEle[WhichWallEle].Endz;
                        Floor[i].Wall[Floor[i].WallNum].B = Floor[i].WallEle[WhichWallEle].B;
                        // Only arc heights of at least 0.1 in absolute value are treated as
                        // curved. Smaller values leave PtOnArc unset.
                        if (Math.Abs(Floor[i].Wall[Floor[i].WallNum].HArc) >= 0.1)
                        {
                            // Dividing by 304.8 turns millimetres into feet, the internal length
                            // unit of the Revit API that the XYZ points are handed to.
                            double stx = Floor[i].WallEle[WhichWallEle].Stx / 304.8;
                            double sty = Floor[i].WallEle[WhichWallEle].Sty / 304.8;
                            double stz = Floor[i].WallEle[WhichWallEle].Stz / 304.8;
                            stz = MathCal.GetModule(stz, Floor[i].FloorLev / 304.8, 0.01);
                            double edx = Floor[i].WallEle[WhichWallEle].Endx / 304.8;
                            double edy = Floor[i].WallEle[WhichWallEle].Endy / 304.8;
                            double edz = Floor[i].WallEle[WhichWallEle].Endz / 304.8;
                            edz = MathCal.GetModule(edz, Floor[i].FloorLev / 304.8, 0.01);
                            XYZ StPt = new XYZ(stx, sty, stz), EdPt = new XYZ(edx, edy, edz);
                            XYZ MidPt = new XYZ((stx + edx) / 2, (sty + edy) / 2, (stz + edz) / 2);
                            // The point on the arc is the chord midpoint moved by HArc along the
                            // direction GetVerticalDir returns for the start-to-end chord. For
                            // example, an HArc of 304.8 moves it 1 foot, and the sign of HArc
                            // picks the side. The Z of the offset vector is not used; the point
                            // keeps the midpoint's Z.
                            XYZ TempDir_Rev = MathCal.GetVerticalDir(StPt - EdPt);
                            XYZ TempDot_Rev = new XYZ(TempDir_Rev.X * (Floor[i].WallEle[WhichWallEle].HArc) / 304.8, TempDir_Rev.Y * (Floor[i].WallEle[WhichWallEle].HArc) / 304.8, MidPt.Z);
                            Floor[i].Wall[Floor[i].WallNum].PtOnArc = new XYZ(MidPt.X - TempDot_Rev.X, MidPt.Y - TempDot_Rev.Y, MidPt.Z);
                        }
                        if (Floor[i].WallEle[WhichWallEle].HoleNum > 0)
                        {
                            // The element's whole WallHole value is added as one entry of the
                            // wall's hole list.
                            Floor[i].Wall[Floor[i].WallNum].WallHoleList.Add(Floor[i].WallEle[WhichWallEle].WallHole);
                        }
                        // Each node keeps a list of the walls that touch it. The wall index is
                        // written at the node's current WallNum, and then the count is raised, so
                        // the node's Wall array is filled from slot 0.
                        Node[Floor[i].Wall[Floor[i].WallNum].StJdNum].Wall[Node[Floor[i].Wall[Floor[i].WallNum].StJdNum].WallNum] = Floor[i].WallNum;
                        Node[Floor[i].Wall[Floor[i].WallNum].StJdNum].WallNum += 1;
                        Node[Floor[i].Wall[Floor[i].WallNum].EndJdNum].Wall[Node[Floor[i].Wall[Floor[i].WallNum].EndJdNum].WallNum] = Floor[i].WallNum;
                        Node[Floor[i].Wall[Floor[i].WallNum].EndJdNum].WallNum += 1;
                        // Back-link from the element to the wall that now holds it.
                        Floor[i].WallEle[WhichWallEle].WallIndex = Floor[i].WallNum;
                        // The tops of the two ends count as level when IsNumAlmostEqual accepts
                        // them with precision argument 3. In that case the wall stays rectangular
                        // and gets no outline.
                        if (MathCal.IsNumAlmostEqual(Floor[i].WallEle[WhichWallEle].Stz, Floor[i].WallEle[WhichWallEle].Endz, 3))//Z一样认为是矩形
                        {
                            Floor[i].Wall[Floor[i].WallNum].IfRect = true;
                        }
                        else//非矩形需要整理轮廓线
                        {
                            Floor[i].Wall[Floor[i].WallNum].IfRect = false;
                            // Outline corners: pt1 and pt2 are the start and end at the level of
                            // the floor below, pt3 and pt4 are the end and start at their own
                            // heights. Edges run pt1 to pt2, up to pt3, across to pt4 and back
                            // down to pt1.
                            XYZ temp_pt1 = new XYZ(Floor[i].WallEle[WhichWallEle].Stx / 304.8, Floor[i].WallEle[WhichWallEle].Sty / 304.8, Floor[i - 1].FloorLev / 304.8);
                            XYZ temp_pt2 = new XYZ(Floor[i].WallEle[WhichWallEle].Endx / 304.8, Floor[i].WallEle[WhichWallEle].Endy / 304.8, Floor[i - 1].FloorLev / 304.8);
                            XYZ temp_pt3 = new XYZ(Floor[i].WallEle[WhichWallEle].Endx / 304.8, Floor[i].WallEle[WhichWallEle].Endy / 304.8, Floor[i].WallEle[WhichWallEle].Endz / 304.8);
                            XYZ temp_pt4 = new XYZ(Floor[i].WallEle[WhichWallEle].Stx / 304.8, Floor[i].WallEle[WhichWallEle].Sty / 304.8, Floor[i].WallEle[WhichWallEle].Stz / 304.8);
                            Floor[i].Wall[Floor[i].WallNum].CurveRect.Add(Line.CreateBound(temp_pt1, temp_pt2));
                            // A vertical edge no longer than 0.01 feet is skipped, so no
                            // near-zero-length line is passed to Line.CreateBound. This happens
                            // when an end's height equals the lower floor level.
                            if (MathCal.CalDist(temp_pt2, temp_pt3) > 0.01)
                            {
                                Floor[i].Wall[Floor[i].WallNum].CurveRect.Add(Line.CreateBound(temp_pt2, temp_pt3));
                            }
                            Floor[i].Wall[Floor[i].WallNum].CurveRect.Add(Line.CreateBound(temp_pt3, temp_pt4));
                            if (MathCal.CalDist(temp_pt4, temp_pt1) > 0.01)
                            {
                                Floor[i].Wall[Floor[i].WallNum].CurveRect.Add(Line.CreateBound(temp_pt4, temp_pt1));
                            }
                            // The normal is taken from the bottom edge's start-to-end direction
                            // through GetVerticalDir. MaxZ keeps the higher of the two end heights
                            // in millimetres.
                            Floor[i].Wall[Floor[i].WallNum].Normal = MathCal.GetVerticalDir(temp_pt2 - temp_pt1);
                            Floor[i].Wall[Floor[i].WallNum].MaxZ = Math.Max(Floor[i].WallEle[WhichWallEle].Stz, Floor[i].WallEle[WhichWallEle].Endz);
                        }
                    }
                    //继续检查到下一根柱，开始处理支线元素（以及闭合墙、U型墙特征）
                    else if (LinkState == 1)
                    {
                        // Chain branch: walks from the start node through connected elements,
                        // collecting them into one wall.
                        t_FirstWallEleNum = 0;
                        List<int> t_WallEleNum1 = new List<int>();
                        List<int> t_MidJdNums1 = new List<int>();
                        int t_StJdNum = 0;
                        int t_EndJdNum = 0;
                        // The chain starts at the node reported by GetWallLinkState. That node
                        // also serves as the first shared axis passed to GetLinkWallNum.
                        t_StJdNum = AxisWallNum;
                        int t_WallEleNum2 = WhichWallEle;
                        int t_MidAxis2 = AxisWallNum;
                        // Starting the state at 1 makes the walk run at least once, so even a
                        // chain of a single element is recorded.
                        int t_TempNextState = 1;
                        int t_TempNextEle = 0;
                        int t_TempMidJdNums1 = 0;
                        while (t_TempNextState != 0)
                        {
                            //得到连接元素及其状态，如果State=0，找到的下一个元素是尽头，则存储EndJdNum  如果State=1，找到的下一个元素只是支线，则存储MidAxis
                            GetLinkWallNum(i, t_WallEleNum2, t_MidAxis2, ref t_TempNextState, ref t_TempNextEle, ref t_TempMidJdNums1, ref t_DataContainer);
                            //record data
                            t_WallEleNum1.Add(t_WallEleNum2);
                            // Each chained element is pointed at WallNum + 1, the index the wall
                            // built after the loop will get.
                            Floor[i].WallEle[t_WallEleNum2].WallIndex = Floor[i].WallNum + 1;
                            if (t_TempNextState == 0)
                            {
                                //所以在这个轴上，t_WallEleNum2抛弃掉，不会再重复使用，可以直接返回get的值
                                //t_State这时返回0说明这是墙的尽头，它会返回本元素另一个端点为尽头元素轴
                                int t_stjd = Floor[i].WallEle[t_WallEleNum2].StJdNum;
                                int t_endjd = Floor[i].WallEle[t_WallEleNum2].EndJdNum;
                                // On the last element, the wall's end node is whichever endpoint
                                // is not the axis the walk arrived through. For example, arriving
                                // through node 7 on an element running from 7 to 12 gives end node
                                // 12.
                                if (t_stjd == t_MidAxis2)
                                {
                                    t_EndJdNum = t_endjd;
                                }
                                else
                                {
                                    t_EndJdNum = t_stjd;
                                }
                            }
                            else
                            {
                                // Otherwise the walk moves to the next element. The node shared
                                // with it becomes both the next arrival axis and an intermediate
                                // node of the wall.
                                t_WallEleNum2 = t_TempNextEle;
                                t_MidAxis2 = t_TempMidJdNums1;
                                t_MidJdNums1.Add(t_TempMidJdNums1);
                            }
                        }
                        //把所有考虑过的墙从container中去掉
                        for (int j = 0; j < t_WallEleNum1.Count; j++)
                        {
                            // Elements are removed only after the walk, so GetLinkWallNum saw the
                            // container unchanged apart from anything it does itself through the
                            // reference.
                            t_DataContainer.DataDecrease(t_WallEleNum1[j]);
                        }
                        //建立新墙
                        Floor[i].WallNum += 1;
                        Array.Resize(ref Floor[i].Wall, Floor[i].WallNum + 1);
                        Floor[i].Wall[Floor[i].WallNum] = new CSimWall_Rev();
                        // The wall holds the same list object that collected the intermediate
                        // nodes, in walk order from start to end.
                        Floor[i].Wall[Floor[i].WallNum].MidJdNums = t_MidJdNums1;
                        Floor[i].Wall[Floor[i].WallNum].StJdNum = t_StJdNum;
                        Floor[i].Wall[Floor[i].WallNum].EndJdNum = t_EndJdNum;
                        // Section, B and arc height come from the first element of the chain only.
                        Floor[i].Wall[Floor[i].WallNum].WallSec = Floor[i].WallEle[t_WallEleNum1[0]].WallSec;
                        Floor[i].Wall[Floor[i].WallNum].B = Floor[i].WallEle[t_WallEleNum1[0]].B;
                        Floor[i].Wall[Floor[i].WallNum].HArc = Floor[i].WallEle[t_WallEleNum1[0]].HArc;
                        // As in the single-element case, the arc point is built from the first
                        // element's chord, not from the whole chain.
                        if (Math.Abs(Floor[i].Wall[Floor[i].WallNum].HArc) >= 0.1)
                        {
                            double stx = Floor[i].WallEle[t_WallEleNum1[0]].Stx / 304.8;
                            double sty = Floor[i].WallEle[t_WallEleNum1[0]].Sty / 304.8;
                            double stz = Floor[i].WallEle[t_WallEleNum1[0]].Stz / 304.8;
                            stz = MathCal.GetModule(stz, Floor[i].FloorLev / 304.8, 0.01);
                            double edx = Floor[i].WallEle[t_WallEleNum1[0]].Endx / 304.8;
                            double edy = Floor[i].WallEle[t_WallEleNum1[0]].Endy / 304.8;
                            double edz = Floor[i].WallEle[t_WallEleNum1[0]].Endz / 304.8;
                            edz = MathCal.GetModule(edz, Floor[i].FloorLev / 304.8, 0.01);
                            XYZ StPt = new XYZ(stx, sty, stz), EdPt = new XYZ(edx, edy, edz);
                            XYZ MidPt = new XYZ((stx + edx) / 2, (sty + edy) / 2, (stz + edz) / 2);
                            XYZ TempDir_Rev = MathCal.GetVerticalDir(StPt - EdPt);
                            XYZ TempDot_Rev = new XYZ(TempDir_Rev.X * (Floor[i].WallEle[t_WallEleNum1[0]].HArc) / 304.8, TempDir_Rev.Y * (Floor[i].WallEle[t_WallEleNum1[0]].HArc) / 304.8, MidPt.Z);
                            Floor[i].Wall[Floor[i].WallNum].PtOnArc = new XYZ(MidPt.X - TempDot_Rev.X, MidPt.Y - TempDot_Rev.Y, MidPt.Z);
                        }
                        // Holes are gathered from every element of the chain that has any, in walk
                        // order.
                        for (int j = 0; j < t_WallEleNum1.Count; j++)
                        {
                            if (Floor[i].WallEle[t_WallEleNum1[j]].HoleNum > 0)
                            {
                                Floor[i].Wall[Floor[i].WallNum].WallHoleList.Add(Floor[i].WallEle[t_WallEleNum1[j]].WallHole);
                            }
                        }

                        //开始节点不用到endjoints里面去取
                        if (Floor[i].WallEle[t_WallEleNum1.First()].StJdNum == t_StJdNum)
                        {
                            // The start point is whichever end of the first element lies on the
                            // start node. The chain may run against an element's own start-to-end
                            // direction.
                            Floor[i].Wall[Floor[i].WallNum].Stx = Floor[i].WallEle[t_WallEleNum1.First()].Stx;
                            Floor[i].Wall[Floor[i].WallNum].Sty = Floor[i].WallEle[t_WallEleNum1.First()].Sty;
                            Floor[i].Wall[Floor[i].WallNum].Stz = Floor[i].WallEle[t_WallEleNum1.First()].Stz;
                        }
                        else
                        {
                            Floor[i].Wall[Floor[i].WallNum].Stx = Floor[i].WallEle[t_WallEleNum1.First()].Endx;
                            Floor[i].Wall[Floor[i].WallNum].Sty = Floor[i].WallEle[t_WallEleNum1.First()].Endy;
                            Floor[i].Wall[Floor[i].WallNum].Stz = Floor[i].WallEle[t_WallEleNum1.First()].Endz;
                        }
                        // The end point is likewise whichever end of the last element lies on the
                        // end node found by the walk.
                        if (Floor[i].WallEle[t_WallEleNum1.Last()].StJdNum == t_EndJdNum)
                        {
                            Floor[i].Wall[Floor[i].WallNum].Endx = Floor[i].WallEle[t_WallEleNum1.Last()].Stx;
                            Floor[i].Wall[Floor[i].WallNum].Endy = Floor[i].WallEle[t_WallEleNum1.Last()].Sty;
                            Floor[i].Wall[Floor[i].WallNum].Endz = Floor[i].WallEle[t_WallEleNum1.Last()].Stz;
                        }
                        else
                        {
                            Floor[i].Wall[Floor[i].WallNum].Endx = Floor[i].WallEle[t_WallEleNum1.Last()].Endx;
                            Floor[i].Wall[Floor[i].WallNum].Endy = Floor[i].WallEle[t_WallEleNum1.Last()].Endy;
                            Floor[i].Wall[Floor[i].WallNum].Endz = Floor[i].WallEle[t_WallEleNum1.Last()].Endz;
                        }
                        //计算最大值和最小值
                        double maxz0 = -9999999;
                        // The sentinels are replaced by the first element's heights. The loop then
                        // takes the highest and lowest Z over both ends of every chained element,
                        // and the highest becomes MaxZ.
                        double minz0 = 9999999;
                        for (int j = 0; j < t_WallEleNum1.Count; j++)
                        {
                            maxz0 = Math.Max(maxz0, Floor[i].WallEle[t_WallEleNum1[j]].Stz);
                            maxz0 = Math.Max(maxz0, Floor[i].WallEle[t_WallEleNum1[j]].Endz);
                            minz0 = Math.Min(minz0, Floor[i].WallEle[t_WallEleNum1[j]].Stz);
                            minz0 = Math.Min(minz0, Floor[i].WallEle[t_WallEleNum1[j]].Endz);
                        }
                        Floor[i].Wall[Floor[i].WallNum].MaxZ = maxz0;
                        // One height range test covers the whole chain. Any element with a
                        // differing top makes the wall non-rectangular.
                        if (MathCal.IsNumAlmostEqual(maxz0, minz0, 3))//Z一样认为是矩形
                        {
                            Floor[i].Wall[Floor[i].WallNum].IfRect = true;
                        }
                        else//非矩形需要整理轮廓线
                        {
                            Floor[i].Wall[Floor[i].WallNum].IfRect = false;
                            // Reference point for ordering the outline points. Its choice depends
                            // on GetPt, called with true.
                            CMyPoint PtOnLine = Floor[i].Wall[Floor[i].WallNum].GetPt(true);
                            List<CMyExtendPoint> CPts = new List<CMyExtendPoint>();
                            for (int j = 0; j < t_WallEleNum1.Count; j++)
                            {
                                //1.根据距离计算节点整理排序
                                CMyExtendPoint temp10 = new CMyExtendPoint(Floor[i].WallEle[t_WallEleNum1[j]].Stx, Floor[i].WallEle[t_WallEleNum1[j]].Sty, Floor[i].WallEle[t_WallEleNum1[j]].Stz);
                                // Endpoints shared by neighbouring elements are added once.
                                // IfMatch decides when two points are the same, so a chain of
                                // three elements yields four distinct points.
                                bool ifin = false;
                                foreach (CMyExtendPoint temp11 in CPts)
                                {
                                    if (MathCal.IfMatch(temp11, temp10))
                                    {
                                        ifin = true;
                                        break;
                                    }
                                }
                                if (!ifin)
                                {
                                    // Each kept point stores its distance from the reference
                                    // point. This distance alone fixes the order of the outline.
                                    temp10.Dist = MathCal.CalDist(PtOnLine, temp10);
                                    CPts.Add(temp10);
                                }
                                CMyExtendPoint temp20 = new CMyExtendPoint(Floor[i].WallEle[t_WallEleNum1[j]].Endx, Floor[i].WallEle[t_WallEleNum1[j]].Endy, Floor[i].WallEle[t_WallEleNum1[j]].Endz);
                                ifin = false;
                                foreach (CMyExtendPoint temp21 in CPts)
                                {
                                    if (MathCal.IfMatch(temp21, temp20))
                                    {
                                        ifin = true;
                                        break;
                                    }
                                }
                                if (!ifin)
                                {
                                    temp20.Dist = MathCal.CalDist(PtOnLine, temp20);
                                    CPts.Add(temp20);
                                }
                            }
                            // Sorting by that distance gives the order in which the bottom edges
                            // run forward and the top edges run back.
                            CPts.Sort((CMyExtendPoint a, CMyExtendPoint b) => { return a.Dist.CompareTo(b.Dist); });
                            //2.对CPts进行节点生成
                            for (int j = 0; j < CPts.Count - 1; j++)
                            {
                                // Bottom edges join consecutive sorted points at the lower floor
                                // level. Pairs closer than 0.01 feet are skipped.
                                XYZ temp_pt1 = new XYZ(CPts[j].x / 304.8, CPts[j].y / 304.8, Floor[i - 1].FloorLev / 304.8);
                                XYZ temp_pt2 = new XYZ(CPts[j + 1].x / 304.8, CPts[j + 1].y / 304.8, Floor[i - 1].FloorLev / 304.8);
                                if (MathCal.CalDist(temp_pt1, temp_pt2, false) > 0.01)
                                {
                                    Floor[i].Wall[Floor[i].WallNum].CurveRect.Add(Line.CreateBound(temp_pt1, temp_pt2));
                                }
                            }
                            // The rising edge is drawn at the farthest point from the lower level
                            // up to that point's height. It is skipped when the height already
                            // equals the lower level.
                            XYZ temp_pt3 = new XYZ(CPts.Last().x / 304.8, CPts.Last().y / 304.8, Floor[i - 1].FloorLev / 304.8);
                            XYZ temp_pt4 = new XYZ(CPts.Last().x / 304.8, CPts.Last().y / 304.8, CPts.Last().z / 304.8);
                            if (MathCal.CalDist(temp_pt3, temp_pt4, false) > 0.01)
                            {
                                Floor[i].Wall[Floor[i].WallNum].CurveRect.Add(Line.CreateBound(temp_pt3, temp_pt4));
                            }
                            // Top edges run back from the farthest point to the nearest at each
                            // point's own height, so the outline follows a sloped or stepped top.
                            for (int j = CPts.Count - 1; j >= 1; j--)
                            {
                                XYZ temp_pt5 = new XYZ(CPts[j].x / 304.8, CPts[j].y / 304.8, CPts[j].z / 304.8);
                                XYZ temp_pt6 = new XYZ(CPts[j - 1].x / 304.8, CPts[j - 1].y / 304.8, CPts[j - 1].z / 304.8);
                                if (MathCal.CalDist(temp_pt5, temp_pt6, false) > 0.01)
                                {
                                    Floor[i].Wall[Floor[i].WallNum].CurveRect.Add(Line.CreateBound(temp_pt5, temp_pt6));
                                }
                            }
                            // A closing vertical edge drops from the nearest point to the lower
                            // level. For four points, the loop has up to 3 bottom edges, 1 up, 3
                            // top and 1 down.
                            XYZ temp_pt7 = new XYZ(CPts.First().x / 304.8, CPts.First().y / 304.8, CPts.First().z / 304.8);
                            XYZ temp_pt8 = new XYZ(CPts.First().x / 304.8, CPts.First().y / 304.8, Floor[i - 1].FloorLev / 304.8);
                            if (MathCal.CalDist(temp_pt7, temp_pt8, false) > 0.01)
                            {
                                Floor[i].Wall[Floor[i].WallNum].CurveRect.Add(Line.CreateBound(temp_pt7, temp_pt8));
                            }
                            XYZ temp_pt9 = new XYZ(CPts[0].x / 304.8, CPts[0].y / 304.8, Floor[i - 1].FloorLev / 304.8);
                            XYZ temp_pt10 = new XYZ(CPts[1].x / 304.8, CPts[1].y / 304.8, Floor[i - 1].FloorLev / 304.8);
                            // The normal comes from the direction of the first bottom segment,
                            // from the nearest sorted point to the next one, which needs at least
                            // two distinct points.
                            Floor[i].Wall[Floor[i].WallNum].Normal = MathCal.GetVerticalDir(temp_pt10 - temp_pt9);
                        }
                        // The chained wall is registered only on its start and end nodes. The
                        // intermediate nodes stay in MidJdNums and are not given this wall.
                        Node[Floor[i].Wall[Floor[i].WallNum].StJdNum].Wall[Node[Floor[i].Wall[Floor[i].WallNum].StJdNum].WallNum] = Floor[i].WallNum;
                        Node[Floor[i].Wall[Floor[i].WallNum].StJdNum].WallNum += 1;
                        Node[Floor[i].Wall[Floor[i].WallNum].EndJdNum].Wall[Node[Floor[i].Wall[Floor[i].WallNum].EndJdNum].WallNum] = Floor[i].WallNum;
                        Node[Floor[i].Wall[Floor[i].WallNum].EndJdNum].WallNum += 1;
                    }
                }
            }
        }
    }
}
