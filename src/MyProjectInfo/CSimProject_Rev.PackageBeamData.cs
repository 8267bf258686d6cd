using Autodesk.Revit.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyProjectInfo
{
    /// <summary>
    /// 结构构件上加载
    /// </summary>
    public partial class CSimProject_Rev

    {

        #region 设置梁有限元模型数据
        /// <summary>
        /// 设置梁有限元模型数据
        /// </summary>
        /// <param name="plane_001001"></param>
        /// <param name="SecList"></param>
        public void PackageBeamData_Rev(PLANE001001 plane_001001, List<CSimSection_Rev> SecList)
        {
            //梁的组合计算循环
            for (int indexFloor = 1; indexFloor <= FloorNum; indexFloor++)
            {
                // Floors are numbered from 1 while ModeFloorName is zero-based, hence indexFloor -
                // 1. The same chosen-floor test guards each of the later floor loops, so a floor
                // skipped here is skipped throughout and keeps whatever BeamComp data it already
                // had.
                if (plane_001001.ModeFloorName[indexFloor - 1].IfChoose == true)
                {
                    //先把每层的梁划分为若干个组合，排除支座信息再对每个梁组合进行划分
                    MyClass.CDataContainer container = new MyClass.CDataContainer();
                    //1.按自然数顺序排序数组，2.把外墙上的梁组合单独组合
                    container.SetContainer(1, Floor[indexFloor].BeamNum);
                    // Counts beams in a row that were linked on both sides (a State other than 0
                    // or 1) and so could not start a chain; it is reset when a combination is
                    // formed, and when it reaches the number of beams still in the container, the
                    // current beam is walked as part of a closed ring starting from its own start
                    // node.
                    int SingleBeamFilter = 0;//单根梁组合筛选成功的次数
                    // There is no increment: the loop keeps going while container.Content is at
                    // least 1, so it ends only because the branches below take beams out with
                    // DataDecrease; a beam linked on both sides is taken out only once
                    // SingleBeamFilter has caught up with Content.
                    for (int indexCon = 1; indexCon <= container.Content; )
                    {
                        // ShowData only reports a beam number; nothing leaves the container here,
                        // so each branch below decides whether and when this beam is removed.
                        int indexBeam = container.ShowData();
                        // Beam types 0 and 3 are dropped from the pool at once and never start a
                        // combination of their own in this loop.
                        if (Floor[indexFloor].Beam[indexBeam].BeamType == 0 || Floor[indexFloor].Beam[indexBeam].BeamType == 3) //如果是连梁或斜撑
                        {
                            container.DataDecrease(indexBeam);
                        }
                        else
                        {
                            int State = 0;//梁附近的状态量（0为单根梁没有连接梁；1为左侧有连接梁；2为右侧有连接梁；3为左右均有连接梁）
                            int LinkedBeamNum = 0;//连接梁的索引编号
                            // The container is passed by ref and may be replaced by the one
                            // GetBeamLinkState returns. Any removals made before this call only
                            // survive if that method carries them over.
                            GetBeamLinkState(indexFloor, indexBeam, ref container, ref State, ref LinkedBeamNum);
                            // State 0: the beam has no linked neighbour, so it becomes a one-beam
                            // combination with exactly two nodes, its start node (NumL 0, NumR
                            // this beam) and its end node (NumL this beam, NumR 0).
                            if (State == 0)
                            {
                                container.DataDecrease(indexBeam);
                                SingleBeamFilter = 0;
                                // BeamComp is used from index 1, so after the increment the array
                                // is resized to BeamCompNum + 1 to make the new slot exist; for
                                // example BeamCompNum 3 becomes 4, the array grows to length 5 and
                                // the new combination is stored in BeamComp[4].
                                Floor[indexFloor].BeamCompNum++;//初始从1开始，包含foreach中已经填入的组合
                                Array.Resize(ref Floor[indexFloor].BeamComp, Floor[indexFloor].BeamCompNum + 1);
                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum] = new CSimBeamComp_Rev();

                                // Coordinates are copied out of Node into new node objects, so
                                // SeatType and NumL/NumR written later belong to this
                                // combination's node and not to the shared Node entry.
                                CSimBeamNode_Rev StartNode = new CSimBeamNode_Rev();
                                CSimBeamNode_Rev EndNode = new CSimBeamNode_Rev();
                                StartNode.x = Node[Floor[indexFloor].Beam[indexBeam].StJdNum].x;
                                StartNode.y = Node[Floor[indexFloor].Beam[indexBeam].StJdNum].y;
                                StartNode.z = Node[Floor[indexFloor].Beam[indexBeam].StJdNum].z;
                                StartNode.NodeNum = Floor[indexFloor].Beam[indexBeam].StJdNum;
                                EndNode.x = Node[Floor[indexFloor].Beam[indexBeam].EndJdNum].x;
                                EndNode.y = Node[Floor[indexFloor].Beam[indexBeam].EndJdNum].y;
                                EndNode.z = Node[Floor[indexFloor].Beam[indexBeam].EndJdNum].z;
                                EndNode.NodeNum = Floor[indexFloor].Beam[indexBeam].EndJdNum;

                                // BeamList keeps beams in chain order and BeamList[i] lies between
                                // BeamNodeList[i] and BeamNodeList[i + 1]; beamCompIndex lets the
                                // beam find its combination again.
                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamList.Add(indexBeam);
                                Floor[indexFloor].Beam[indexBeam].beamCompIndex = Floor[indexFloor].BeamCompNum;
                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Add(StartNode);
                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Add(EndNode);
                                // NumL and NumR name the beam on each side of a node along the
                                // chain; a 0 marks the open side, which the support pass reads as
                                // a combination end.
                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[0].NumL = 0;
                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[0].NumR = indexBeam;
                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[1].NumL = indexBeam;
                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[1].NumR = 0;
                            }
                            else if (State == 1)
                            {
                                // State 1: the beam sits at an open end of a chain, so a new
                                // combination is opened and the chain is walked from here with
                                // GetLinkBeamNum until no further beam is reported.
                                Floor[indexFloor].BeamCompNum++;//初始从1开始，包含foreach中已经填入的组合
                                Array.Resize(ref Floor[indexFloor].BeamComp, Floor[indexFloor].BeamCompNum + 1);
                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum] = new CSimBeamComp_Rev();

                                int CurLinkedBeamNum = 0;
                                CurLinkedBeamNum = LinkedBeamNum;
                                int GetNextIndexBeamNum = indexBeam;
                                // The walk starts at the node that GetBeamLinkState returned
                                // through LinkedBeamNum; from here on that value is used as a node
                                // number to index Node.
                                int GetNextIndexJdNum = LinkedBeamNum;
                                // OutjdNum starts at 1 only to enter the loop; after each
                                // GetLinkBeamNum call it holds the next beam number, 0 at the end
                                // of the chain, and OutputNum holds the node at which that next
                                // beam is entered.
                                int OutjdNum = 1;
                                int OutputNum = 0;
                                // Only the first beam leaves the container now; the others are
                                // removed after the walk, starting from BeamList index 1.
                                container.DataDecrease(GetNextIndexBeamNum);
                                while (OutjdNum != 0)
                                {
                                    // GetLinkBeamNum receives the container by ref together with
                                    // the current beam and the node the walk entered it from.
                                    GetLinkBeamNum(indexFloor, GetNextIndexBeamNum, ref container, GetNextIndexJdNum, ref OutjdNum, ref OutputNum);
                                    Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamList.Add(GetNextIndexBeamNum);
                                    Floor[indexFloor].Beam[GetNextIndexBeamNum].beamCompIndex = Floor[indexFloor].BeamCompNum;
                                    CSimBeamNode_Rev SimBeamNode = new CSimBeamNode_Rev();
                                    SimBeamNode.NodeNum = GetNextIndexJdNum;
                                    SimBeamNode.x = Node[GetNextIndexJdNum].x;
                                    SimBeamNode.y = Node[GetNextIndexJdNum].y;
                                    SimBeamNode.z = Node[GetNextIndexJdNum].z;
                                    // The entry node is appended for each beam, so the list holds
                                    // one node per beam during the walk and the chain's far end
                                    // node is appended once the walk stops.
                                    Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Add(SimBeamNode);
                                    // The first node has nothing on its left; every later node
                                    // takes NumL from the previous node's NumR, which is the beam
                                    // just walked. Example: beam 5 entered at node A then beam 9
                                    // at node B give A (0, 5) and B (5, 9).
                                    if (Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count == 1)
                                    {
                                        Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[0].NumL = 0;
                                        Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[0].NumR = GetNextIndexBeamNum;
                                    }
                                    else
                                    {
                                        Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumL = Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 2].NumR;
                                        Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumR = GetNextIndexBeamNum;
                                    }
                                    // No further beam: the chain is closed with the other end node
                                    // of the last beam, found by comparing that beam's start node
                                    // with the node the walk entered it from.
                                    if (OutjdNum == 0)
                                    {
                                        int stIndexJd = Floor[indexFloor].Beam[GetNextIndexBeamNum].StJdNum;
                                        int endIndexJd = Floor[indexFloor].Beam[GetNextIndexBeamNum].EndJdNum;
                                        // Entered at its start node, so the far end is the beam's
                                        // end node; in the else branch the beam was entered at its
                                        // end, so its start node closes the chain.
                                        if (stIndexJd == GetNextIndexJdNum)
                                        {
                                            CSimBeamNode_Rev SimBeamEndNode = new CSimBeamNode_Rev();
                                            SimBeamEndNode.NodeNum = endIndexJd;
                                            SimBeamEndNode.x = Node[endIndexJd].x;
                                            SimBeamEndNode.y = Node[endIndexJd].y;
                                            SimBeamEndNode.z = Node[endIndexJd].z;
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Add(SimBeamEndNode);
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumL = Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 2].NumR;
                                            // NumR 0 marks the closing node as the open end of the
                                            // combination.
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumR = 0;
                                        }
                                        else
                                        {
                                            CSimBeamNode_Rev SimBeamEndNode = new CSimBeamNode_Rev();
                                            SimBeamEndNode.NodeNum = stIndexJd;
                                            SimBeamEndNode.x = Node[stIndexJd].x;
                                            SimBeamEndNode.y = Node[stIndexJd].y;
                                            SimBeamEndNode.z = Node[stIndexJd].z;
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Add(SimBeamEndNode);
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumL = Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 2].NumR;
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumR = 0;
                                        }
                                    }
                                    else
                                    {
                                        // The reported beam and its entry node become the next
                                        // step of the walk.
                                        GetNextIndexBeamNum = OutjdNum;
                                        GetNextIndexJdNum = OutputNum;
                                    }
                                }
                                // Index 0 was removed before the walk, so removal starts at 1;
                                // SingleBeamFilter is reset inside this loop, so only a chain of
                                // two or more beams resets it.
                                for (int indexFilteredBeam = 1; indexFilteredBeam < Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamList.Count; indexFilteredBeam++)
                                {
                                    container.DataDecrease(Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamList[indexFilteredBeam]);
                                    SingleBeamFilter = 0;
                                }
                            }
                            else
                            {
                                // Linked on both sides: nothing is removed and the beam is only
                                // counted, so the container loop goes on until a chain end is
                                // found or the count catches up with the beams left.
                                SingleBeamFilter++;
                                // Example: with 4 beams left and each of them linked on both
                                // sides, the fourth such beam in a row brings the count to 4 and
                                // is walked as part of a closed ring.
                                if (SingleBeamFilter >= container.Content)
                                {
                                    //将该梁的有限元梁的信息存入有限元模型
                                    Floor[indexFloor].BeamCompNum++;//初始从1开始，包含foreach中已经填入的组合
                                    Array.Resize(ref Floor[indexFloor].BeamComp, Floor[indexFloor].BeamCompNum + 1);
                                    Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum] = new CSimBeamComp_Rev();

                                    // indexThisBeam keeps the starting beam so the walk can
                                    // recognise when it has come back round to it.
                                    int indexThisBeam = indexBeam;
                                    int startNodeTemp = 0;
                                    startNodeTemp = Floor[indexFloor].Beam[indexThisBeam].StJdNum;
                                    int GetNextIndexBeamNum = indexBeam;
                                    // The ring walk enters the starting beam at its own start node
                                    // rather than at a node given by GetBeamLinkState.
                                    int GetNextIndexJdNum = startNodeTemp;
                                    int OutjdNum = 1;
                                    int OutputNum = 0;
                                    while (OutjdNum != 0)
                                    {
                                        // The container is not reduced during this walk; every
                                        // beam of the ring is removed after it, starting from
                                        // index 0.
                                        GetLinkBeamNum(indexFloor, GetNextIndexBeamNum, ref container, GetNextIndexJdNum, ref OutjdNum, ref OutputNum);
                                        // While the next beam differs from the starting beam, the
                                        // step is recorded exactly as in the open-chain walk and
                                        // the walk advances.
                                        if (OutjdNum != indexThisBeam)
                                        {
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamList.Add(GetNextIndexBeamNum);
                                            Floor[indexFloor].Beam[GetNextIndexBeamNum].beamCompIndex = Floor[indexFloor].BeamCompNum;
                                            CSimBeamNode_Rev SimBeamNode = new CSimBeamNode_Rev();
                                            SimBeamNode.NodeNum = GetNextIndexJdNum;
                                            SimBeamNode.x = Node[GetNextIndexJdNum].x;
                                            SimBeamNode.y = Node[GetNextIndexJdNum].y;
                                            SimBeamNode.z = Node[GetNextIndexJdNum].z;
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Add(SimBeamNode);
                                            if (Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count == 1)
                                            {
                                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[0].NumL = 0;
                                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[0].NumR = GetNextIndexBeamNum;
                                            }
                                            else
                                            {
                                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumL = Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 2].NumR;
                                                Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumR = GetNextIndexBeamNum;
                                            }
                                            GetNextIndexBeamNum = OutjdNum;
                                            GetNextIndexJdNum = OutputNum;
                                        }
                                        else
                                        {
                                            // The next beam is the starting beam, so the ring is
                                            // complete: the current beam and its entry node are
                                            // recorded, then the node in OutputNum, where the walk
                                            // would re-enter the starting beam, is appended as the
                                            // final node with NumR 0, giving the ring an open end
                                            // like any chain.
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamList.Add(GetNextIndexBeamNum);
                                            Floor[indexFloor].Beam[GetNextIndexBeamNum].beamCompIndex = Floor[indexFloor].BeamCompNum;
                                            CSimBeamNode_Rev SimBeamNode = new CSimBeamNode_Rev();
                                            SimBeamNode.NodeNum = GetNextIndexJdNum;
                                            SimBeamNode.x = Node[GetNextIndexJdNum].x;
                                            SimBeamNode.y = Node[GetNextIndexJdNum].y;
                                            SimBeamNode.z = Node[GetNextIndexJdNum].z;
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Add(SimBeamNode);
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumL = Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 2].NumR;
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumR = GetNextIndexBeamNum;
                                            // OutputNum is the node at which the starting beam
                                            // would be entered again, so this closing node stands
                                            // for the point where the ring meets itself.
                                            SimBeamNode = new CSimBeamNode_Rev();
                                            SimBeamNode.NodeNum = OutputNum;
                                            SimBeamNode.x = Node[OutputNum].x;
                                            SimBeamNode.y = Node[OutputNum].y;
                                            SimBeamNode.z = Node[OutputNum].z;
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Add(SimBeamNode);
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumL = Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 2].NumR;
                                            Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList[Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamNodeList.Count - 1].NumR = 0;
                                            // OutjdNum 0 ends the walk; SingleBeamFilter restarts
                                            // for the next group of beams.
                                            OutjdNum = 0;
                                            SingleBeamFilter = 0;
                                        }

                                    }
                                    // Removal starts at index 0 here because the starting beam
                                    // stayed in the container during the ring walk.
                                    for (int indexFilteredBeam = 0; indexFilteredBeam < Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamList.Count; indexFilteredBeam++)
                                    {
                                        container.DataDecrease(Floor[indexFloor].BeamComp[Floor[indexFloor].BeamCompNum].BeamList[indexFilteredBeam]);
                                    }
                                }
                            }
                        }


                    }
                }
            }
            //梁的支座判断循环
            for (int indexFloor = 1; indexFloor <= FloorNum; indexFloor++)
            {
                // Second pass: each node of each combination gets a SeatType. The span builder
                // later treats any nonzero value as a support that cuts a span and 0 as a node the
                // beam runs through.
                if (plane_001001.ModeFloorName[indexFloor - 1].IfChoose == true)
                {
                    for (int indexBeamComp = 1; indexBeamComp <= Floor[indexFloor].BeamCompNum; indexBeamComp++)
                    {
                        // Nodes are visited in chain order; only the first node has NumL 0 and
                        // only the last has NumR 0.
                        for (int indexSimNode = 0; indexSimNode < Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList.Count; indexSimNode++)
                        {
                            // A column at the node or a nonzero RigidZu gives support type 1;
                            // because this test comes first, it takes precedence over braces and
                            // walls at the same node.
                            if (Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].ColumnNum > 0 || Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].RigidZu != 0)
                            {
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 1;
                            }
                            else if (Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].BraceNum > 0)
                            {
                                // With a brace at the node, only its first brace entry Brace[0] is
                                // used, as an index into Floor.Column; ZuMaterial 1 gives type 1,
                                // otherwise the type is left as it is here and, at a combination
                                // end, becomes 4 at the bottom of this loop.
                                if (Floor[indexFloor].Column[Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].Brace[0]].ZuMaterial == 1)
                                {
                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 1;
                                }
                            }
                            else if (Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].WallEleNum > 0)
                            {
                                #region 墙上支座的判定
                                // Wall at the node: index1 and index2 are the beams left and right
                                // of it, and which of them is 0 decides between a combination end
                                // against a wall and a point where the chain crosses one.
                                int index1 = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumL;
                                int index2 = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumR;
                                bool flag = false;
                                // Combination end with a beam only on its left: the node becomes
                                // wall support 2 if any usable wall element's wall runs along that
                                // beam.
                                if (index1 > 0 && index2 == 0)
                                {
                                    MyClass.CMyLine line1 = Floor[indexFloor].Beam[index1].GetLine();
                                    MyClass.CMyLine line2;
                                    for (int indexWall = 0; indexWall < Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].WallEleNum; indexWall++)
                                    {
                                        int indexWallEle = Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].WallEle[indexWall];
                                        // Only wall elements numbered within WallEleNum and with a
                                        // positive WallIndex are compared; other entries are
                                        // skipped.
                                        if (Floor[indexFloor].WallEleNum >= indexWallEle && Floor[indexFloor].WallEle[indexWallEle].WallIndex > 0)
                                        {
                                            // The wall line comes from Wall, indexed through the
                                            // element's WallIndex.
                                            line2 = Floor[indexFloor].Wall[Floor[indexFloor].WallEle[indexWallEle].WallIndex].GetLine();
                                            double theAngle = MyMath.MathCal.GetAngle(line1, line2);
                                            // An angle of at most 20 or at least 160 counts as the
                                            // beam lying along the wall whichever way the two
                                            // lines point; for example 170 qualifies and 45 does
                                            // not.
                                            if (theAngle <= 20 || theAngle >= 160)
                                            {
                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 2;
                                                flag = true;
                                                // Pushing the index past WallEleNum ends the wall
                                                // loop at the first matching wall.
                                                indexWall = Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].WallEleNum + 2;
                                            }
                                        }
                                    }
                                }
                                else if (index1 == 0 && index2 > 0)
                                {
                                    // Mirror of the left-only case for a combination end with a
                                    // beam only on its right.
                                    MyClass.CMyLine line1 = Floor[indexFloor].Beam[index2].GetLine();
                                    MyClass.CMyLine line2;
                                    for (int indexWall = 0; indexWall < Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].WallEleNum; indexWall++)
                                    {
                                        int indexWallEle = Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].WallEle[indexWall];
                                        if (Floor[indexFloor].WallEleNum >= indexWallEle && Floor[indexFloor].WallEle[indexWallEle].WallIndex > 0)
                                        {
                                            line2 = Floor[indexFloor].Wall[Floor[indexFloor].WallEle[indexWallEle].WallIndex].GetLine();
                                            double theAngle = MyMath.MathCal.GetAngle(line1, line2);
                                            if (theAngle <= 20 || theAngle >= 160)
                                            {
                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 2;
                                                flag = true;
                                                indexWall = Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].WallEleNum + 2;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //增加判据，即梁线共线，梁尺寸相同且处于墙内
                                    MyClass.CMyLine LineLeft = Floor[indexFloor].Beam[index1].GetLine();
                                    // Beams on both sides: the node can become a through node (0)
                                    // only if the two beams are parallel by IfParallel with 0.1
                                    // and share the same width B; the walls there must then
                                    // include two parallel ones or one parallel wall thinner than
                                    // the beam.
                                    int BHLeft = Floor[indexFloor].Beam[index1].B;
                                    MyClass.CMyLine LineRight = Floor[indexFloor].Beam[index2].GetLine();
                                    int BHRight = Floor[indexFloor].Beam[index2].B;
                                    if (MyMath.MathCal.IfParallel(LineLeft, LineRight, 0.1) && BHLeft == BHRight)
                                    {
                                        MyClass.CMyLine LineWall;
                                        // WallNumPar counts usable walls parallel to either beam;
                                        // WallNumBHSmall counts such walls thinner than the beam
                                        // width, and the first of those stops the loop.
                                        int WallNumPar = 0;
                                        int WallNumBHSmall = 0;
                                        for (int indexWall = 0; indexWall < Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].WallEleNum; indexWall++)
                                        {
                                            int indexWallEle = Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].WallEle[indexWall];
                                            if (Floor[indexFloor].WallEleNum >= indexWallEle && Floor[indexFloor].WallEle[indexWallEle].WallIndex > 0)
                                            {
                                                LineWall = Floor[indexFloor].Wall[Floor[indexFloor].WallEle[indexWallEle].WallIndex].GetLine();
                                                if (MyMath.MathCal.IfParallel(LineLeft, LineWall, 0.1) || MyMath.MathCal.IfParallel(LineRight, LineWall, 0.1))
                                                {
                                                    WallNumPar++;
                                                    // Wall thickness is compared with BHLeft only, which
                                                    // equals BHRight on this path.
                                                    if (Floor[indexFloor].Wall[Floor[indexFloor].WallEle[indexWallEle].WallIndex].B < BHLeft)
                                                    {
                                                        WallNumBHSmall++;
                                                        // Moving the index past the end before continue
                                                        // makes this the last wall looked at.
                                                        indexWall = Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].WallEleNum + 2;
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                        // Example: two parallel walls of any width give WallNumPar
                                        // 2 and a through node; one parallel wall 200 wide under a
                                        // 250-wide beam gives WallNumBHSmall 1 and also 0; one
                                        // parallel wall 300 wide meets neither test, so the node
                                        // becomes 3.
                                        if (WallNumPar >= 2 || WallNumBHSmall > 0)//不能出现墙的宽度小的情况，不能两侧都是等宽墙
                                        {
                                            Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 0;
                                            flag = true;
                                        }
                                    }
                                }
                                //如果该梁不靠墙，就赋值为正常支座3
                                if (flag == false)
                                {
                                    // Reached when no wall rule matched: an end node whose walls
                                    // do not run along its beam, a pair of beams that are not
                                    // parallel or differ in width, or walls failing the count test
                                    // all end up as ordinary support 3.
                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 3;
                                }

                                #endregion
                            }
                            else
                            {
                                #region 主梁与次梁支座相关内容

                                //圈梁的支座判定不会用到，不圈梁不用判定
                                //先进行主次梁的判定,在判定中注意圈梁与有洞梁的特殊情况
                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumL == 0)//支座在两跨梁的边侧
                                {
                                    //极限弯矩和极限剪力判定法
                                    double LimitVal = 0;//极限剪力
                                    double LimitMoment = 0;//极限弯矩
                                    double moment1 = 0;//极限弯矩与极限剪力的比值
                                    int SpliceBymoment = 0;//按照极限弯矩得到的主次梁关系
                                    // indexR is the only beam at this combination start; which end
                                    // of it touches the node decides whether station 0 or station
                                    // 8 of its nine-station result arrays is read.
                                    int indexR = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumR;
                                    // At the beam's start the shear V[0] is used as is, at its end
                                    // V[8] is negated, so a negative LimitVal carries the same
                                    // meaning at either end. Example: V[8] = 35 gives LimitVal
                                    // -35, so the node becomes 6.
                                    if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexR].StJdNum)
                                    {
                                        LimitVal = Floor[indexFloor].Beam[indexR].V[0];
                                        moment1 = Floor[indexFloor].Beam[indexR].TM[0];
                                        LimitMoment = System.Math.Abs(Floor[indexFloor].Beam[indexR].TM[0]) - System.Math.Abs(Floor[indexFloor].Beam[indexR].TM[1]);
                                        // SpliceBymoment keeps the splice flag as it stood before
                                        // this node changes it; the three-beam rule below tests
                                        // this earlier value, not the one written in between.
                                        SpliceBymoment = Floor[indexFloor].Beam[indexR].StSplice;
                                    }
                                    else
                                    {
                                        LimitVal = Floor[indexFloor].Beam[indexR].V[8] * -1;
                                        moment1 = Floor[indexFloor].Beam[indexR].TM[8];
                                        LimitMoment = System.Math.Abs(Floor[indexFloor].Beam[indexR].TM[8]) - System.Math.Abs(Floor[indexFloor].Beam[indexR].TM[7]);
                                        SpliceBymoment = Floor[indexFloor].Beam[indexR].EndSplice;
                                    }

                                    if (LimitVal < 0)//极限剪力方向为顺时针，满足次梁条件，应判定为主次梁
                                    {
                                        // Negative shear gives type 6; for a type 2 beam the
                                        // splice flag at this end stays 1 if it already was 1 and
                                        // is set to 2 in every other case.
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 6;
                                        if (Floor[indexFloor].Beam[indexR].BeamType == 2)
                                        {
                                            if (SpliceBymoment == 1)
                                            {
                                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexR].StJdNum)
                                                {
                                                    Floor[indexFloor].Beam[indexR].StSplice = 1;
                                                }
                                                else
                                                {
                                                    Floor[indexFloor].Beam[indexR].EndSplice = 1;
                                                }
                                            }
                                            else
                                            {
                                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexR].StJdNum)
                                                {
                                                    Floor[indexFloor].Beam[indexR].StSplice = 2;
                                                }
                                                else
                                                {
                                                    Floor[indexFloor].Beam[indexR].EndSplice = 2;
                                                }
                                            }
                                        }
                                    }
                                    else//极限剪力方向不满足次梁的条件，应判定为主主梁条件
                                    {
                                        // Non-negative shear gives type 4 and, for a type 2 beam,
                                        // a splice flag of 1 at this end.
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 4;
                                        if (Floor[indexFloor].Beam[indexR].BeamType == 2)
                                        {
                                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexR].StJdNum)
                                            {
                                                Floor[indexFloor].Beam[indexR].StSplice = 1;
                                            }
                                            else
                                            {
                                                Floor[indexFloor].Beam[indexR].EndSplice = 1;
                                            }
                                        }
                                    }
                                    //周边的次梁按照次梁配筋

                                    if (Floor[indexFloor].Beam[indexR].BeamType == 2)
                                    {
                                        // Three-beam rule for a type 2 beam whose flag was 0
                                        // before this node: when exactly three beams meet and both
                                        // other beams carry a splice flag of 1 at this node, this
                                        // beam's flag at this end becomes 2, overriding what was
                                        // just written above.
                                        int indexJdTemp = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum;
                                        if (Node[indexJdTemp].BeamNum == 3 && SpliceBymoment == 0)
                                        {
                                            int indexNextBeam = 0;
                                            // Each other beam's flag is read at whichever of its
                                            // ends is this node: StSplice when its start node is
                                            // here, EndSplice otherwise.
                                            for (int kkkool = 0; kkkool < Node[indexJdTemp].BeamNum; kkkool++)
                                            {
                                                if (Node[indexJdTemp].Beam[kkkool] != indexR)
                                                {
                                                    if (Floor[indexFloor].Beam[Node[indexJdTemp].Beam[kkkool]].StJdNum == indexJdTemp)
                                                    {
                                                        if (Floor[indexFloor].Beam[Node[indexJdTemp].Beam[kkkool]].StSplice == 1)
                                                        {
                                                            indexNextBeam++;
                                                        }
                                                    }
                                                    else//是该梁的终节点
                                                    {
                                                        if (Floor[indexFloor].Beam[Node[indexJdTemp].Beam[kkkool]].EndSplice == 1)
                                                        {
                                                            indexNextBeam++;
                                                        }
                                                    }
                                                }

                                            }
                                            // Example: the other two beams with flags 1 and 1 give
                                            // a count of 2 and set this end to 2; flags 1 and 0
                                            // give 1 and leave the flag as written above.
                                            if (indexNextBeam == 2)
                                            {
                                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexR].StJdNum)
                                                {
                                                    Floor[indexFloor].Beam[indexR].StSplice = 2;
                                                }
                                                else
                                                {
                                                    Floor[indexFloor].Beam[indexR].EndSplice = 2;
                                                }
                                            }
                                        }
                                    }

                                }
                                else if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumR == 0)//支座在两跨梁的边侧
                                {
                                    double LimitVal = 0;//极限剪力
                                    double LimitMoment = 0;//极限弯矩
                                    double Moment1 = 0;//极限弯矩与极限剪力的比值
                                    int SpliceBymoment = 0;//按照极限弯矩得到的主次梁关系
                                    // Mirror of the combination-start case for the last node,
                                    // using the beam on its left with the same shear sign
                                    // convention, splice updates and three-beam rule.
                                    int indexLtemp = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumL;
                                    if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexLtemp].StJdNum)
                                    {
                                        LimitVal = Floor[indexFloor].Beam[indexLtemp].V[0];
                                        Moment1 = Floor[indexFloor].Beam[indexLtemp].TM[0];
                                        LimitMoment = System.Math.Abs(Floor[indexFloor].Beam[indexLtemp].TM[0]) - System.Math.Abs(Floor[indexFloor].Beam[indexLtemp].TM[1]);
                                        SpliceBymoment = Floor[indexFloor].Beam[indexLtemp].StSplice;
                                    }
                                    else
                                    {
                                        LimitVal = Floor[indexFloor].Beam[indexLtemp].V[8] * -1;
                                        Moment1 = Floor[indexFloor].Beam[indexLtemp].TM[8];
                                        LimitMoment = System.Math.Abs(Floor[indexFloor].Beam[indexLtemp].TM[8]) - System.Math.Abs(Floor[indexFloor].Beam[indexLtemp].TM[7]);
                                        SpliceBymoment = Floor[indexFloor].Beam[indexLtemp].EndSplice;
                                    }

                                    if (LimitVal < 0)//极限剪力方向为顺时针，满足次梁条件，应判定为主次梁
                                    {
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 6;
                                        if (Floor[indexFloor].Beam[indexLtemp].BeamType == 2)
                                        {
                                            if (SpliceBymoment == 1)
                                            {
                                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexLtemp].StJdNum)
                                                {
                                                    Floor[indexFloor].Beam[indexLtemp].StSplice = 1;
                                                }
                                                else
                                                {
                                                    Floor[indexFloor].Beam[indexLtemp].EndSplice = 1;
                                                }
                                            }
                                            else
                                            {
                                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexLtemp].StJdNum)
                                                {
                                                    Floor[indexFloor].Beam[indexLtemp].StSplice = 2;
                                                }
                                                else
                                                {
                                                    Floor[indexFloor].Beam[indexLtemp].EndSplice = 2;
                                                }
                                            }
                                        }
                                    }
                                    else//极限剪力方向不满足次梁的条件，应判定为主主梁条件
                                    {
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 4;
                                        if (Floor[indexFloor].Beam[indexLtemp].BeamType == 2)
                                        {
                                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexLtemp].StJdNum)
                                            {
                                                Floor[indexFloor].Beam[indexLtemp].StSplice = 1;
                                            }
                                            else
                                            {
                                                Floor[indexFloor].Beam[indexLtemp].EndSplice = 1;
                                            }
                                        }
                                    }
                                    //周边的次梁按照次梁配筋
                                    if (Floor[indexFloor].Beam[indexLtemp].BeamType == 2)
                                    {
                                        int indexJdTemp = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum;
                                        if (Node[indexJdTemp].BeamNum == 3 && SpliceBymoment == 0)
                                        {
                                            int indexNextBeam = 0;//只有一根梁是次梁
                                            for (int kkkool = 0; kkkool < Node[indexJdTemp].BeamNum; kkkool++)
                                            {
                                                if (Node[indexJdTemp].Beam[kkkool] != indexLtemp)
                                                {
                                                    if (Floor[indexFloor].Beam[Node[indexJdTemp].Beam[kkkool]].StJdNum == indexJdTemp)
                                                    {
                                                        if (Floor[indexFloor].Beam[Node[indexJdTemp].Beam[kkkool]].StSplice == 1)
                                                        {
                                                            indexNextBeam++;
                                                        }
                                                    }
                                                    else//是该梁的终节点
                                                    {
                                                        if (Floor[indexFloor].Beam[Node[indexJdTemp].Beam[kkkool]].EndSplice == 1)
                                                        {
                                                            indexNextBeam++;
                                                        }
                                                    }
                                                }

                                            }
                                            if (indexNextBeam == 2)//只有一个是主梁
                                            {
                                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexLtemp].StJdNum)
                                                {
                                                    Floor[indexFloor].Beam[indexLtemp].StSplice = 2;
                                                }
                                                else
                                                {
                                                    Floor[indexFloor].Beam[indexLtemp].EndSplice = 2;
                                                }
                                            }
                                        }
                                    }

                                }
                                else//两侧都有梁，进行支座的判定，优先判定为不同层高，然后进行主次梁的判定
                                {

                                    //第一阶段，有洞梁的判定
                                    int indexLeftTemp = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumL;
                                    // Interior node with beams on both sides: the first stage
                                    // handles two type 1 beams, the second two type 2 beams, and
                                    // any other mix of types is set to 4.
                                    int indexRightTemp = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumR;
                                    if (Floor[indexFloor].Beam[indexLeftTemp].BeamType == 1 && Floor[indexFloor].Beam[indexRightTemp].BeamType == 1)//两侧都是框梁
                                    {
                                        // More than two beams meet here, so the full test on
                                        // factored loads, reinforcement ratios and geometry runs;
                                        // with only these two beams the shorter geometric test in
                                        // the else branch is used instead.
                                        if (Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].BeamNum > 2)//洞口上没有梁的话，只能是配筋不同的情况
                                        {
                                            //LimitVal和LimitMoment分别是极限弯矩和极限剪力。
                                            //spliceByVal和spliceByMoment分别是按照极限剪力和极限弯矩判定，得到的主梁条件，
                                            //LeftSplice和RightSplice是算法迭代后得到的结果
                                            double LimitVal = 0;
                                            double LimitValRight = 0;
                                            double LimitMoment = 0;
                                            double LimitMomentRight = 0;
                                            double value1 = 0;
                                            double value1Right = 0;
                                            double value2 = 0;
                                            double value2Right = 0;
                                            double MomentGap = 0;
                                            double MomentGapRight = 0;
                                            int LeftSplice = 0;
                                            double LeftBAst = 0;
                                            double LeftTAst = 0;
                                            int RightSplice = 0;
                                            double RightBAst = 0;
                                            double RightTAst = 0;
                                            int IfLimitRebarBottomLeft = 0;
                                            bool IfLimitRebarTopLeft = false;
                                            // ljkabv1 takes the top steel area TAst at the node
                                            // end and is compared with 310 below; hljk, bljk and
                                            // zljk hold the left beam's H, B and the mean of its
                                            // end z values for the size comparison.
                                            double ljkabv1 = 0;
                                            int hljk = 0;
                                            int bljk = 0;
                                            double zljk = 0;
                                            int IfLimitRebarBottomRight = 0;
                                            bool IfLimitRebarTopRight = false;
                                            double ljkabvRight = 0;
                                            int hljkRight = 0;
                                            int bljkRight = 0;
                                            double zljkRight = 0;
                                            // value1 is the ratio threshold chosen by Nfb: 0.32
                                            // for Nfb 0 or 1, 0.27 for 2, and 0.22 for any other
                                            // value, including 3 and 4.
                                            if (Floor[indexFloor].Beam[indexLeftTemp].Nfb == 0 || Floor[indexFloor].Beam[indexLeftTemp].Nfb == 1)
                                            {
                                                value1 = 0.32;
                                            }
                                            else if (Floor[indexFloor].Beam[indexLeftTemp].Nfb == 2)
                                            {
                                                value1 = 0.27;
                                            }
                                            else if (Floor[indexFloor].Beam[indexLeftTemp].Nfb == 3 || Floor[indexFloor].Beam[indexLeftTemp].Nfb == 4)
                                            {
                                                value1 = 0.22;
                                            }
                                            else
                                            {
                                                value1 = 0.22;
                                            }
                                            hljk = Floor[indexFloor].Beam[indexLeftTemp].H;
                                            bljk = Floor[indexFloor].Beam[indexLeftTemp].B;
                                            zljk = (Floor[indexFloor].Beam[indexLeftTemp].Stz + Floor[indexFloor].Beam[indexLeftTemp].Endz) / 2;
                                            // Everything for the left beam is read at the end that
                                            // touches this node: station 0 when it is the beam's
                                            // start node, station 8 otherwise.
                                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexLeftTemp].StJdNum)
                                            {
                                                // Factored shear is 1.2 times dead plus 1.4 times
                                                // live, negated when read at the start station and
                                                // kept as is at the end station; for example DLV[0]
                                                // 10 and LLV[0] 5 give 19 and LimitVal -19.
                                                value2 = Floor[indexFloor].Beam[indexLeftTemp].DLV[0] * 1.2 + Floor[indexFloor].Beam[indexLeftTemp].LLV[0] * 1.4;
                                                LimitVal = value2 * -1;
                                                LimitMoment = Floor[indexFloor].Beam[indexLeftTemp].DLM[0] * 1.2 + Floor[indexFloor].Beam[indexLeftTemp].LLM[0] * 1.4;
                                                LeftSplice = Floor[indexFloor].Beam[indexLeftTemp].StSplice;
                                                LeftTAst = Floor[indexFloor].Beam[indexLeftTemp].TRatio[0];
                                                LeftBAst = Floor[indexFloor].Beam[indexLeftTemp].BRatio[0];
                                                ljkabv1 = Floor[indexFloor].Beam[indexLeftTemp].TAst[0];
                                                // MomentGap is positive when the end station's
                                                // moment is larger in magnitude than at the next
                                                // station inward; the second ratio test below needs
                                                // it positive on both sides.
                                                MomentGap = System.Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].TM[0]) - System.Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].TM[1]);
                                                value2 = System.Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].TM[0]) / System.Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].BM[0]);
                                                IfLimitRebarBottomLeft = 0;
                                                // Counts stations from this end inward while the
                                                // factored moment 1.2 times DLM plus 1.4 times LLM
                                                // stays positive, stopping at the first station that
                                                // is not; moments positive, positive, negative give
                                                // a count of 2.
                                                for (int tempi = 0; tempi < 9; tempi++)
                                                {
                                                    if ((Floor[indexFloor].Beam[indexLeftTemp].DLM[tempi] * 1.2 + Floor[indexFloor].Beam[indexLeftTemp].LLM[tempi] * 1.4) > 0)
                                                    {
                                                        IfLimitRebarBottomLeft++;
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        tempi = 10;
                                                        break;
                                                    }
                                                }
                                                int TempBotRebarNum = 0;
                                                // Counts the other eight stations whose bottom steel
                                                // BAst is within 1 of the value at this end, by
                                                // IsNumAlmostEqual; four or more set
                                                // IfLimitRebarTopLeft.
                                                for (int gj = 1; gj < 9; gj++)
                                                {
                                                    if (MyMath.MathCal.IsNumAlmostEqual(Floor[indexFloor].Beam[indexLeftTemp].BAst[0], Floor[indexFloor].Beam[indexLeftTemp].BAst[gj], 1))
                                                    {
                                                        TempBotRebarNum++;
                                                    }
                                                }
                                                if (TempBotRebarNum >= 4)
                                                {
                                                    IfLimitRebarTopLeft = true;
                                                }
                                            }
                                            else
                                            {
                                                // End-station mirror: the factored shear keeps its
                                                // sign, the positive-moment count runs from station
                                                // 8 downward and the steel comparison uses BAst[8]
                                                // against stations 7 to 0.
                                                value2 = Floor[indexFloor].Beam[indexLeftTemp].DLV[8] * 1.2 + Floor[indexFloor].Beam[indexLeftTemp].LLV[8] * 1.4;
                                                LimitVal = value2;
                                                LimitMoment = Floor[indexFloor].Beam[indexLeftTemp].DLM[8] * 1.2 + Floor[indexFloor].Beam[indexLeftTemp].LLM[8] * 1.4;
                                                LeftSplice = Floor[indexFloor].Beam[indexLeftTemp].EndSplice;
                                                LeftTAst = Floor[indexFloor].Beam[indexLeftTemp].TRatio[8];
                                                LeftBAst = Floor[indexFloor].Beam[indexLeftTemp].BRatio[8];
                                                ljkabv1 = Floor[indexFloor].Beam[indexLeftTemp].TAst[8];
                                                MomentGap = System.Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].TM[8]) - System.Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].TM[7]);
                                                value2 = System.Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].TM[8]) / System.Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].BM[8]);
                                                IfLimitRebarBottomLeft = 0;
                                                for (int tempi = 8; tempi >= 0; tempi--)
                                                {
                                                    if ((Floor[indexFloor].Beam[indexLeftTemp].DLM[tempi] * 1.2 + Floor[indexFloor].Beam[indexLeftTemp].LLM[tempi] * 1.4) > 0)
                                                    {
                                                        IfLimitRebarBottomLeft++;
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        tempi = -1;
                                                        break;
                                                    }
                                                }
                                                int TempBotRebarNum = 0;
                                                for (int gj = 7; gj >= 0; gj--)
                                                {
                                                    if (MyMath.MathCal.IsNumAlmostEqual(Floor[indexFloor].Beam[indexLeftTemp].BAst[8], Floor[indexFloor].Beam[indexLeftTemp].BAst[gj], 1))
                                                    {
                                                        TempBotRebarNum++;
                                                    }
                                                }
                                                if (TempBotRebarNum >= 4)
                                                {
                                                    IfLimitRebarTopLeft = true;
                                                }
                                            }
                                            // The right beam gets the same Nfb threshold table and
                                            // the same end-station readings as the left beam.
                                            if (Floor[indexFloor].Beam[indexRightTemp].Nfb == 0 || Floor[indexFloor].Beam[indexRightTemp].Nfb == 1)
                                            {
                                                value1Right = 0.32;
                                            }
                                            else if (Floor[indexFloor].Beam[indexRightTemp].Nfb == 2)
                                            {
                                                value1Right = 0.27;
                                            }
                                            else if (Floor[indexFloor].Beam[indexRightTemp].Nfb == 3 || Floor[indexFloor].Beam[indexRightTemp].Nfb == 4)
                                            {
                                                value1Right = 0.22;
                                            }
                                            else
                                            {
                                                value1Right = 0.22;
                                            }
                                            hljkRight = Floor[indexFloor].Beam[indexRightTemp].H;
                                            bljkRight = Floor[indexFloor].Beam[indexRightTemp].B;
                                            zljkRight = (Floor[indexFloor].Beam[indexRightTemp].Stz + Floor[indexFloor].Beam[indexRightTemp].Endz) / 2;
                                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexRightTemp].StJdNum)//合理讨论省功夫
                                            {
                                                value2Right = Floor[indexFloor].Beam[indexRightTemp].DLV[0] * 1.2 + Floor[indexFloor].Beam[indexRightTemp].LLV[0] * 1.4;
                                                LimitValRight = value2Right * -1;
                                                LimitMomentRight = Floor[indexFloor].Beam[indexRightTemp].DLM[0] * 1.2 + Floor[indexFloor].Beam[indexRightTemp].LLM[0] * 1.4;
                                                RightSplice = Floor[indexFloor].Beam[indexRightTemp].StSplice;
                                                RightTAst = Floor[indexFloor].Beam[indexRightTemp].TRatio[0];
                                                RightBAst = Floor[indexFloor].Beam[indexRightTemp].BRatio[0];
                                                ljkabvRight = Floor[indexFloor].Beam[indexRightTemp].TAst[0];
                                                MomentGapRight = System.Math.Abs(Floor[indexFloor].Beam[indexRightTemp].TM[0]) - System.Math.Abs(Floor[indexFloor].Beam[indexRightTemp].TM[1]);
                                                value2Right = System.Math.Abs(Floor[indexFloor].Beam[indexRightTemp].TM[0]) / System.Math.Abs(Floor[indexFloor].Beam[indexRightTemp].BM[0]);
                                                IfLimitRebarBottomRight = 0;
                                                for (int tempi = 0; tempi < 9; tempi++)
                                                {
                                                    if ((Floor[indexFloor].Beam[indexRightTemp].DLM[tempi] * 1.2 + Floor[indexFloor].Beam[indexRightTemp].LLM[tempi] * 1.4) > 0)
                                                    {
                                                        IfLimitRebarBottomRight++;
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        tempi = 10;
                                                        break;
                                                    }
                                                }
                                                int TempBotRebarNum = 0;
                                                for (int gj = 1; gj < 9; gj++)
                                                {
                                                    if (MyMath.MathCal.IsNumAlmostEqual(Floor[indexFloor].Beam[indexRightTemp].BAst[0], Floor[indexFloor].Beam[indexRightTemp].BAst[gj], 1))
                                                    {
                                                        TempBotRebarNum++;
                                                    }
                                                }
                                                if (TempBotRebarNum >= 4)
                                                {
                                                    IfLimitRebarTopRight = true;
                                                }
                                            }
                                            else
                                            {
                                                // The end-station factored shear goes straight into
                                                // LimitValRight, with no sign change, matching the
                                                // left side's end-station rule.
                                                LimitValRight = Floor[indexFloor].Beam[indexRightTemp].DLV[8] * 1.2 + Floor[indexFloor].Beam[indexRightTemp].LLV[8] * 1.4;
                                                LimitMomentRight = Floor[indexFloor].Beam[indexRightTemp].DLM[8] * 1.2 + Floor[indexFloor].Beam[indexRightTemp].LLM[8] * 1.4;
                                                RightSplice = Floor[indexFloor].Beam[indexRightTemp].EndSplice;
                                                RightTAst = Floor[indexFloor].Beam[indexRightTemp].TRatio[8];
                                                RightBAst = Floor[indexFloor].Beam[indexRightTemp].BRatio[8];
                                                ljkabvRight = Floor[indexFloor].Beam[indexRightTemp].TAst[8];
                                                MomentGapRight = System.Math.Abs(Floor[indexFloor].Beam[indexRightTemp].TM[8]) - System.Math.Abs(Floor[indexFloor].Beam[indexRightTemp].TM[7]);
                                                value2Right = System.Math.Abs(Floor[indexFloor].Beam[indexRightTemp].TM[8]) / System.Math.Abs(Floor[indexFloor].Beam[indexRightTemp].BM[8]);
                                                IfLimitRebarBottomRight = 0;
                                                for (int tempi = 8; tempi >= 0; tempi--)
                                                {
                                                    if ((Floor[indexFloor].Beam[indexRightTemp].DLM[tempi] * 1.2 + Floor[indexFloor].Beam[indexRightTemp].LLM[tempi] * 1.4) > 0)
                                                    {
                                                        IfLimitRebarBottomRight++;
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        tempi = -1;
                                                        break;
                                                    }
                                                }
                                                int TempBotRebarNum = 0;
                                                for (int gj = 7; gj >= 0; gj--)
                                                {
                                                    if (MyMath.MathCal.IsNumAlmostEqual(Floor[indexFloor].Beam[indexRightTemp].BAst[8], Floor[indexFloor].Beam[indexRightTemp].BAst[gj], 1))
                                                    {
                                                        TempBotRebarNum++;
                                                    }
                                                }
                                                if (TempBotRebarNum >= 4)
                                                {
                                                    IfLimitRebarTopRight = true;
                                                }
                                            }
                                            // Both beams straight (|HArc| under 0.1) and parallel
                                            // by IfParallel with 5.5: the node stays a through
                                            // node unless a splice flag or the ratio tests make it
                                            // 5, or a difference in size makes it 10.
                                            if (Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].HArc) < 0.1
                                                && Math.Abs(Floor[indexFloor].Beam[indexRightTemp].HArc) < 0.1
                                                && MyMath.MathCal.IfParallel(Floor[indexFloor].Beam[indexLeftTemp], Floor[indexFloor].Beam[indexRightTemp], 5.5))
                                            {
                                                if (LeftSplice == 1 || RightSplice == 1)//预加荷载生成时段，第二个条件基本上不满足
                                                {
                                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                }
                                                else
                                                {
                                                    /*修订于2019-08-23，增加条款，为了避免出现保证安保屋面梁支座差异而配筋方式不同的
                                                     当跨中弯矩和截面较大时（0点几左右），必须也变为不同层高的处理情况，并增加负钢筋过密的情况*/
                                                    if (LeftTAst > value1 || RightTAst > value1Right)
                                                    {
                                                        // When both top ratios exceed 1.2 times their
                                                        // thresholds, type 5 needs positive factored shears,
                                                        // positive-moment runs on both sides, both bottom
                                                        // ratios under their thresholds and top steel above
                                                        // 310 on at least one side. Example: Nfb 2 gives
                                                        // 0.27, so both TAst must exceed 0.324.
                                                        if (LeftTAst > 1.2 * value1 && RightTAst > 1.2 * value1Right)
                                                        {
                                                            if (LimitVal > 0 && LimitValRight > 0 && IfLimitRebarBottomLeft > 0
                                                                && IfLimitRebarBottomRight > 0
                                                                && LeftBAst < value1
                                                                && RightBAst < value1Right
                                                                && (ljkabv1 > 310 || ljkabvRight > 310))
                                                            {
                                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Otherwise, with a top ratio above its threshold
                                                            // but not both above 1.2 times it, type 5 needs both
                                                            // top ratios above 0.15, not both sides flagged by
                                                            // the bottom-steel count, positive MomentGap on both
                                                            // sides, bottom ratios under thresholds and top
                                                            // steel above 310 on one side; for example 0.30 and
                                                            // 0.20 against 0.27 land here.
                                                            if (LeftTAst > 0.15 && RightTAst > 0.15
                                                                && (IfLimitRebarTopLeft == false || IfLimitRebarTopRight == false)
                                                                && MomentGap > 0 && MomentGapRight > 0
                                                                && LeftBAst < value1 && RightBAst < value1Right
                                                                && (ljkabv1 > 310 || ljkabvRight > 310))
                                                            {
                                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                            }
                                                        }
                                                    }
                                                    // A node still at 0 whose beams differ in H, B,
                                                    // section Type (BeamSection is indexed by BeamSec -
                                                    // 1) or mean z, as IsNumAlmostEqual with 15 judges,
                                                    // becomes 10.
                                                    if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 0
                                                        && ((hljk != hljkRight || bljk != bljkRight || BeamSection[Floor[indexFloor].Beam[indexRightTemp].BeamSec - 1].Type != BeamSection[Floor[indexFloor].Beam[indexLeftTemp].BeamSec - 1].Type) || !MyMath.MathCal.IsNumAlmostEqual(zljk, zljkRight, 15)))
                                                    {
                                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 10;
                                                    }
                                                }
                                            }
                                            else if (Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].HArc) < 0.1
                                            && Math.Abs(Floor[indexFloor].Beam[indexRightTemp].HArc) < 0.1
                                            && MyMath.MathCal.IfParallel(Floor[indexFloor].Beam[indexLeftTemp], Floor[indexFloor].Beam[indexRightTemp], 5.5) == false)
                                            {
                                                // Straight but not parallel: the same splice and
                                                // ratio tests apply, a width difference can also
                                                // force 5, and a node still at 0 afterwards becomes
                                                // 7.
                                                if (LeftSplice == 1 || RightSplice == 1)
                                                {
                                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                }
                                                else if (LeftTAst > value1 || RightTAst > value1Right)
                                                {
                                                    /*修订于2019-08-23，增加条款，为了避免出现保证安保屋面梁支座差异而配筋方式不同的
                                                     当跨中弯矩和截面较大时（0点几左右），必须也变为不同层高的处理情况，并增加负钢筋过密的情况*/
                                                    if (LeftTAst > 1.2 * value1 && RightTAst > 1.2 * value1Right)
                                                    {
                                                        if (LimitVal > 0 && LimitValRight > 0 && IfLimitRebarBottomLeft > 0
                                                            && IfLimitRebarBottomRight > 0
                                                            && LeftBAst < value1
                                                            && RightBAst < value1Right
                                                            && (ljkabv1 > 310 || ljkabvRight > 310))
                                                        {
                                                            Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (LeftTAst > 0.15 && RightTAst > 0.15
                                                            && (IfLimitRebarTopLeft == false || IfLimitRebarTopRight == false)
                                                            && MomentGap > 0 && MomentGapRight > 0
                                                            && LeftBAst < value1 && RightBAst < value1Right
                                                            && (ljkabv1 > 310 || ljkabvRight > 310))
                                                        {
                                                            Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                        }
                                                    }
                                                    // The width check sits inside the ratio branch, so
                                                    // differing widths force 5 only when a top ratio
                                                    // exceeded its threshold.
                                                    if (Floor[indexFloor].Beam[indexLeftTemp].B != Floor[indexFloor].Beam[indexRightTemp].B)
                                                    {
                                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                    }
                                                }
                                                // This runs whether or not the ratio branch was
                                                // entered, so each straight non-parallel pair that
                                                // did not become 5 ends up as 7.
                                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 0)
                                                {
                                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 7;
                                                }
                                            }
                                            else if (Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].HArc) >= 0.1
                                                || Math.Abs(Floor[indexFloor].Beam[indexRightTemp].HArc) >= 0.1)
                                            {
                                                // At least one beam curved (|HArc| 0.1 or more):
                                                // splice and ratio tests as above; a node still at 0
                                                // becomes 8 when the other beam is straight, and
                                                // otherwise may become 10 through the size test.
                                                if (LeftSplice == 1 || RightSplice == 1)
                                                {
                                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                }
                                                else if (LeftTAst > value1 || RightTAst > value1Right)
                                                {
                                                    /*修订于2019-08-23，增加条款，为了避免出现保证安保屋面梁支座差异而配筋方式不同的
                                                     当跨中弯矩和截面较大时（0点几左右），必须也变为不同层高的处理情况，并增加负钢筋过密的情况*/
                                                    if (LeftTAst > 1.2 * value1 && RightTAst > 1.2 * value1Right)
                                                    {
                                                        if (LimitVal > 0 && LimitValRight > 0 && IfLimitRebarBottomLeft > 0
                                                            && IfLimitRebarBottomRight > 0
                                                            && LeftBAst < value1
                                                            && RightBAst < value1Right
                                                            && (ljkabv1 > 310 || ljkabvRight > 310))
                                                        {
                                                            Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (LeftTAst > 0.15 && RightTAst > 0.15
                                                            && (IfLimitRebarTopLeft == false || IfLimitRebarTopRight == false)
                                                            && MomentGap > 0 && MomentGapRight > 0
                                                            && LeftBAst < value1 && RightBAst < value1Right
                                                            && (ljkabv1 > 310 || ljkabvRight > 310))
                                                        {
                                                            Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                        }
                                                    }
                                                }
                                                // Given that one beam is curved, this holds only
                                                // when the other is straight, so exactly one curved
                                                // beam leads to 8.
                                                if (Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].HArc) < 0.1
                                                    || Math.Abs(Floor[indexFloor].Beam[indexRightTemp].HArc) < 0.1)
                                                {
                                                    if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 0)
                                                    {
                                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 8;
                                                    }
                                                }
                                                // A node can still be 0 here only when both beams
                                                // are curved, because the case with one straight
                                                // beam was just set to 8.
                                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 0
                                                        && ((hljk != hljkRight || bljk != bljkRight || BeamSection[Floor[indexFloor].Beam[indexRightTemp].BeamSec - 1].Type != BeamSection[Floor[indexFloor].Beam[indexLeftTemp].BeamSec - 1].Type) || !MyMath.MathCal.IsNumAlmostEqual(zljk, zljkRight, 15)))
                                                {
                                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 10;
                                                }
                                            }
                                            else
                                            {
                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 9;
                                            }
                                        }
                                        else
                                        {
                                            //一种情况：框梁两侧只有一根梁,洞口长度都由预加荷载生成（只有这个生成方法会）
                                            //考察它们各自的编号
                                            int indexSecLeft = Floor[indexFloor].Beam[indexLeftTemp].H;
                                            // Only these two beams meet, so no load or ratio test
                                            // is made, only geometry; indexSecLeft and
                                            // indexSecRight hold the beams' H values.
                                            int indexSecRight = Floor[indexFloor].Beam[indexRightTemp].H;
                                            int BLeftSize = Floor[indexFloor].Beam[indexLeftTemp].B;
                                            int BRightSize = Floor[indexFloor].Beam[indexRightTemp].B;
                                            double ZLeft = (Floor[indexFloor].Beam[indexLeftTemp].Stz + Floor[indexFloor].Beam[indexLeftTemp].Endz) / 2;
                                            double ZRight = (Floor[indexFloor].Beam[indexRightTemp].Stz + Floor[indexFloor].Beam[indexRightTemp].Endz) / 2;
                                            // Two straight beams that are not parallel by
                                            // IfParallel with 5.5 give 7.
                                            if (!MyMath.MathCal.IfParallel(Floor[indexFloor].Beam[indexLeftTemp], Floor[indexFloor].Beam[indexRightTemp], 5.5)
                                                && (Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].HArc) < 0.1 && Math.Abs(Floor[indexFloor].Beam[indexRightTemp].HArc) < 0.1))
                                            {
                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 7;
                                            }

                                            // A node still at 0 whose beams differ in H, B,
                                            // section Type or mean z beyond IsNumAlmostEqual with
                                            // 15 becomes 10.
                                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 0
                                                && ((indexSecLeft != indexSecRight || BLeftSize != BRightSize || BeamSection[Floor[indexFloor].Beam[indexRightTemp].BeamSec - 1].Type != BeamSection[Floor[indexFloor].Beam[indexLeftTemp].BeamSec - 1].Type) || !MyMath.MathCal.IsNumAlmostEqual(ZLeft, ZRight, 15)))
                                            {
                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 10;
                                            }

                                            // Exactly one curved beam gives 8; this test comes
                                            // last, so it replaces a 10 set just above, while 7
                                            // cannot occur alongside it because 7 needs both beams
                                            // straight.
                                            if ((Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].HArc) >= 0.1 && Math.Abs(Floor[indexFloor].Beam[indexRightTemp].HArc) < 0.1)
                                               || (Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].HArc) < 0.1 && Math.Abs(Floor[indexFloor].Beam[indexRightTemp].HArc) >= 0.1))
                                            {
                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 8;
                                            }
                                        }

                                    }
                                    //第二阶段，次主梁的划分
                                    else if (Floor[indexFloor].Beam[indexLeftTemp].BeamType == 2 && Floor[indexFloor].Beam[indexRightTemp].BeamType == 2)
                                    {
                                        // Both beams of type 2 with at least one more beam meeting
                                        // at the node.
                                        if (Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].BeamNum > 2)
                                        {
                                            double shearleft = 0;
                                            int spliceleft = 0;
                                            // spliceleft and spliceright are each beam's splice
                                            // flag at its end on this node.
                                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum
                                                == Floor[indexFloor].Beam[indexLeftTemp].StJdNum)
                                            {
                                                shearleft = Floor[indexFloor].Beam[indexLeftTemp].V[0];
                                                spliceleft = Floor[indexFloor].Beam[indexLeftTemp].StSplice;
                                            }
                                            else
                                            {
                                                shearleft = Floor[indexFloor].Beam[indexLeftTemp].V[8] * -1;
                                                spliceleft = Floor[indexFloor].Beam[indexLeftTemp].EndSplice;
                                            }
                                            double shearRight = 0;
                                            int spliceright = 0;
                                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum
                                                == Floor[indexFloor].Beam[indexRightTemp].StJdNum)
                                            {
                                                shearRight = Floor[indexFloor].Beam[indexRightTemp].V[0];
                                                spliceright = Floor[indexFloor].Beam[indexRightTemp].StSplice;
                                            }
                                            else
                                            {
                                                shearRight = Floor[indexFloor].Beam[indexRightTemp].V[8] * -1;
                                                spliceright = Floor[indexFloor].Beam[indexRightTemp].EndSplice;
                                            }

                                            // Straight and parallel: a splice flag of 1 on either
                                            // side makes the node 5 and sets both ends' flags to
                                            // 1; otherwise a third beam deeper than the left beam
                                            // makes it 5 and sets both flags to 0.
                                            if (Math.Abs(Floor[indexFloor].Beam[indexLeftTemp].HArc) < 0.1
                                                && Math.Abs(Floor[indexFloor].Beam[indexRightTemp].HArc) < 0.1
                                                && MyMath.MathCal.IfParallel(Floor[indexFloor].Beam[indexLeftTemp], Floor[indexFloor].Beam[indexRightTemp], 5.5))//次主梁的同层梁
                                            {
                                                if (spliceleft == 1 || spliceright == 1)
                                                {
                                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                    //左一跨
                                                    if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexLeftTemp].StJdNum)
                                                    {
                                                        Floor[indexFloor].Beam[indexLeftTemp].StSplice = 1;
                                                    }
                                                    else
                                                    {
                                                        Floor[indexFloor].Beam[indexLeftTemp].EndSplice = 1;
                                                    }
                                                    //右一跨
                                                    if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexRightTemp].StJdNum)
                                                    {
                                                        Floor[indexFloor].Beam[indexRightTemp].StSplice = 1;
                                                    }
                                                    else
                                                    {
                                                        Floor[indexFloor].Beam[indexRightTemp].EndSplice = 1;
                                                    }
                                                }
                                                else
                                                {
                                                    // Beams other than these two are scanned; the first
                                                    // whose H exceeds the left beam's H decides, and the
                                                    // index is then pushed past BeamNum to stop.
                                                    // Example: left H 500 and a third beam of H 600 give
                                                    // 5 and flags 0.
                                                    for (int indexBeamTemp = 0; indexBeamTemp < Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].BeamNum; indexBeamTemp++)
                                                    {
                                                        int BeamNumTemp = Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].Beam[indexBeamTemp];
                                                        if (BeamNumTemp != indexLeftTemp && BeamNumTemp != indexRightTemp)
                                                        {
                                                            if (Floor[indexFloor].Beam[BeamNumTemp].H > Floor[indexFloor].Beam[indexLeftTemp].H)
                                                            {
                                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                                //左一跨
                                                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexLeftTemp].StJdNum)
                                                                {
                                                                    Floor[indexFloor].Beam[indexLeftTemp].StSplice = 0;
                                                                }
                                                                else
                                                                {
                                                                    Floor[indexFloor].Beam[indexLeftTemp].EndSplice = 0;
                                                                }
                                                                //右一跨
                                                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[indexRightTemp].StJdNum)
                                                                {
                                                                    Floor[indexFloor].Beam[indexRightTemp].StSplice = 0;
                                                                }
                                                                else
                                                                {
                                                                    Floor[indexFloor].Beam[indexRightTemp].EndSplice = 0;
                                                                }
                                                                indexBeamTemp = Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum].BeamNum + 2;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A curved or non-parallel pair of type 2 beams at a
                                                // junction of three or more beams is made support 5.
                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                            }
                                        }
                                        else
                                        {
                                            // Only these two type 2 beams meet: a non-parallel
                                            // pair gives 5, a parallel pair leaves the node as it
                                            // is.
                                            if (MyMath.MathCal.IfParallel(Floor[indexFloor].Beam[indexLeftTemp], Floor[indexFloor].Beam[indexRightTemp], 5.5) == false)
                                            {
                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;//两根次梁圈梁或其他，应判定为主次梁（当中的次梁）
                                            }
                                        }
                                    }
                                    else//左右梁是不同种的类型
                                    {
                                        // Beams of different types on the two sides give type 4.
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 4;
                                    }
                                }
                                #endregion

                            }
                            // A combination's first or last node still at 0 becomes 4, so every
                            // combination starts and ends on a support; the span builder depends
                            // on node 0 being a support when it reads BeamList[indexSimNode - 1].
                            if ((indexSimNode == 0 || indexSimNode == Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList.Count - 1)
                                && Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 0)
                            {
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 4;
                            }
                        }
                    }
                }
            }
            for (int indexFloor = 1; indexFloor <= FloorNum; indexFloor++)
            {
                // Third pass, per floor: three rounds revisit nodes left at 0, 7, 8 or 10 and turn
                // some into support 5 according to the PriorityNum and sizes of the two spans
                // returned by GetInventBeamSpan1 and GetInventBeamSpan2; a node made 5 in one
                // round is not picked up by later rounds.
                if (plane_001001.ModeFloorName[indexFloor - 1].IfChoose == true)
                {
                    // indexSupportTotalTimes numbers the round from 1 to 3; after round 3 it is
                    // set to -1, which ends the while loop.
                    int indexSupportTotalTimes = 0;
                    while (indexSupportTotalTimes >= 0)//因为解决局部问题后产生新的局部最优解
                    {
                        indexSupportTotalTimes++;
                        for (int indexBeamComp = 1; indexBeamComp <= Floor[indexFloor].BeamCompNum; indexBeamComp++)
                        {
                            for (int indexSimNode = 0; indexSimNode < Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList.Count; indexSimNode++)
                            {
                                // These nodes have beams on both sides: end nodes already carry a
                                // nonzero type other than 7, 8 or 10 from the second pass, and 7,
                                // 8 and 10 are only assigned where beams meet from both sides, so
                                // index1 and index2 are nonzero.
                                if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 0
                                    || Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 7
                                    || Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 8
                                    || Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 10)
                                {
                                    int index1 = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumL;
                                    int index2 = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumR;
                                    // Both type 1 beams: thresholds come from Nfb, and the top and
                                    // bottom ratios and bottom moment gaps are read at each beam's
                                    // end on this node.
                                    if (Floor[indexFloor].Beam[index1].BeamType == 1 && Floor[indexFloor].Beam[index2].BeamType == 1)//两侧都是框梁
                                    {
                                        double TRatio = 0, TRatio2 = 0, BRatio = 0, BRatio2 = 0;
                                        double BotLimitMomentS = 0, BotLimitMomentE = 0;
                                        double valueLeft = 0;//跨中弯矩控制下的配筋应力比
                                        double valueRight = 0;//跨中弯矩控制下的配筋应力比
                                        // Same Nfb table as in the second pass: 0.32 for 0 or 1,
                                        // 0.27 for 2, and 0.22 for anything else.
                                        if (Floor[indexFloor].Beam[index1].Nfb == 0 || Floor[indexFloor].Beam[index1].Nfb == 1)
                                        {
                                            valueLeft = 0.32;
                                        }
                                        else if (Floor[indexFloor].Beam[index1].Nfb == 2)
                                        {
                                            valueLeft = 0.27;
                                        }
                                        else if (Floor[indexFloor].Beam[index1].Nfb == 3 || Floor[indexFloor].Beam[index1].Nfb == 4)
                                        {
                                            valueLeft = 0.22;
                                        }
                                        else
                                        {
                                            valueLeft = 0.22;
                                        }
                                        if (Floor[indexFloor].Beam[index2].Nfb == 0 || Floor[indexFloor].Beam[index2].Nfb == 1)
                                        {
                                            valueRight = 0.32;
                                        }
                                        else if (Floor[indexFloor].Beam[index2].Nfb == 2)
                                        {
                                            valueRight = 0.27;
                                        }
                                        else if (Floor[indexFloor].Beam[index2].Nfb == 3 || Floor[indexFloor].Beam[index2].Nfb == 4)
                                        {
                                            valueRight = 0.22;
                                        }
                                        else
                                        {
                                            valueRight = 0.22;
                                        }
                                        if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[index1].StJdNum)
                                        {
                                            TRatio = Floor[indexFloor].Beam[index1].TRatio[0];
                                            BRatio = Floor[indexFloor].Beam[index1].BRatio[0];
                                            // BotLimitMomentS is negative when the end station's
                                            // moment is smaller in magnitude than at the next
                                            // station inward; round 3 uses the sign of it and of
                                            // BotLimitMomentE.
                                            BotLimitMomentS = Math.Abs(Floor[indexFloor].Beam[index1].TM[0]) - Math.Abs(Floor[indexFloor].Beam[index1].TM[1]);
                                        }
                                        else
                                        {
                                            TRatio = Floor[indexFloor].Beam[index1].TRatio[8];
                                            BRatio = Floor[indexFloor].Beam[index1].BRatio[8];
                                            BotLimitMomentS = Math.Abs(Floor[indexFloor].Beam[index1].TM[8]) - Math.Abs(Floor[indexFloor].Beam[index1].TM[7]);
                                        }
                                        if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[index2].StJdNum)
                                        {
                                            TRatio2 = Floor[indexFloor].Beam[index2].TRatio[0];
                                            BRatio2 = Floor[indexFloor].Beam[index2].BRatio[0];
                                            BotLimitMomentE = Math.Abs(Floor[indexFloor].Beam[index2].TM[0]) - Math.Abs(Floor[indexFloor].Beam[index2].TM[1]);
                                        }
                                        else
                                        {
                                            TRatio2 = Floor[indexFloor].Beam[index2].TRatio[8];
                                            BRatio2 = Floor[indexFloor].Beam[index2].BRatio[8];
                                            BotLimitMomentE = Math.Abs(Floor[indexFloor].Beam[index2].TM[8]) - Math.Abs(Floor[indexFloor].Beam[index2].TM[7]);
                                        }
                                        // With a top ratio above 0.15 on either side, all three
                                        // rounds can act and include size and bottom-ratio
                                        // conditions; otherwise only rounds 1 and 2 act, on
                                        // section change and span length alone.
                                        if (TRatio > 0.15 || TRatio2 > 0.15)
                                        {
                                            // Both span objects are fetched afresh for each node
                                            // in each round.
                                            MyClass.CMyInventBeamSpan myInventBeamSpan1 = GetInventBeamSpan1(indexFloor, indexBeamComp, indexSimNode);
                                            MyClass.CMyInventBeamSpan myInventBeamSpan2 = GetInventBeamSpan2(indexFloor, Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum, index1, index2);
                                            // A null from either call leaves the node unchanged in
                                            // this round.
                                            if (myInventBeamSpan1 != null && myInventBeamSpan2 != null)
                                            {
                                                if (indexSupportTotalTimes == 1)
                                                {
                                                    bool isSupportChange = false;
                                                    // Round 1, span2 PriorityNum 1: the node becomes 5
                                                    // if span1.IfChangeSec is 2, or unless all of these
                                                    // hold together: span2 shallower than span1, not
                                                    // wider, a bottom ratio at or above its threshold,
                                                    // and span1 either not marked IfChangeSec 1 or no
                                                    // longer than span2.
                                                    if (myInventBeamSpan2.PriorityNum == 1
                                                        && (!(myInventBeamSpan2.H < myInventBeamSpan1.H
                                                        && myInventBeamSpan2.B <= myInventBeamSpan1.B
                                                        && (BRatio >= valueLeft || BRatio2 >= valueRight)
                                                        && (myInventBeamSpan1.IfChangeSec != 1 || myInventBeamSpan1.theSpan <= myInventBeamSpan2.theSpan))
                                                        || myInventBeamSpan1.IfChangeSec == 2))
                                                    {
                                                        isSupportChange = true;
                                                    }
                                                    if (isSupportChange)
                                                    {
                                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                    }
                                                }
                                                else if (indexSupportTotalTimes == 2)
                                                {
                                                    bool isSupportChange = false;
                                                    // Round 2 applies the round 1 rule to span2
                                                    // PriorityNum 2.
                                                    if (myInventBeamSpan2.PriorityNum == 2
                                                        && (!(myInventBeamSpan2.H < myInventBeamSpan1.H
                                                        && myInventBeamSpan2.B <= myInventBeamSpan1.B
                                                        && (BRatio >= valueLeft || BRatio2 >= valueRight)
                                                        && (myInventBeamSpan1.IfChangeSec != 1 || myInventBeamSpan1.theSpan <= myInventBeamSpan2.theSpan))
                                                        || myInventBeamSpan1.IfChangeSec == 2))
                                                    {
                                                        isSupportChange = true;
                                                    }
                                                    if (isSupportChange)
                                                    {
                                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                    }

                                                }
                                                else if (indexSupportTotalTimes == 3)
                                                {
                                                    bool isSupportChange = false;
                                                    // Round 3, PriorityNum 4: the node becomes 5 when
                                                    // span2 is both deeper and wider than span1 and both
                                                    // bottom ratios are under their thresholds.
                                                    if (myInventBeamSpan2.PriorityNum == 4)
                                                    {
                                                        if ((myInventBeamSpan2.H > myInventBeamSpan1.H
                                                            && myInventBeamSpan2.B > myInventBeamSpan1.B
                                                            && BRatio < valueLeft && BRatio2 < valueRight))
                                                        {
                                                            isSupportChange = true;
                                                        }
                                                    }
                                                    else if (myInventBeamSpan2.PriorityNum == 7)
                                                    {
                                                        // Round 3, PriorityNum 7: the condition reduces to
                                                        // both bottom moment gaps being non-negative
                                                        // together with at least one of span2 not shallower
                                                        // than span1, span2 wider than span1, or both bottom
                                                        // ratios under their thresholds; both bottom ratios
                                                        // must then also be under 0.6.
                                                        if (!((myInventBeamSpan2.H < myInventBeamSpan1.H || BotLimitMomentS < 0 || BotLimitMomentE < 0)
                                                            && (myInventBeamSpan2.B <= myInventBeamSpan1.B || BotLimitMomentS < 0 || BotLimitMomentE < 0)) || (BRatio < valueLeft && BRatio2 < valueRight && BotLimitMomentS >= 0 && BotLimitMomentE >= 0))
                                                        {
                                                            if (BRatio < 0.6 && BRatio2 < 0.6)
                                                                isSupportChange = true;
                                                        }
                                                    }
                                                    if (isSupportChange)
                                                    {
                                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            MyClass.CMyInventBeamSpan myInventBeamSpan1 = GetInventBeamSpan1(indexFloor, indexBeamComp, indexSimNode);
                                            MyClass.CMyInventBeamSpan myInventBeamSpan2 = GetInventBeamSpan2(indexFloor, Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum, index1, index2);
                                            if (myInventBeamSpan1 != null && myInventBeamSpan2 != null)
                                            {
                                                if (indexSupportTotalTimes == 1)
                                                {
                                                    bool isSupportChange = false;
                                                    // Low top ratios: rounds 1 and 2 turn the node into
                                                    // 5 when span2 has the round's PriorityNum and span1
                                                    // has IfChangeSec 2, or IfChangeSec 1 with a theSpan
                                                    // longer than span2's; round 3 changes nothing on
                                                    // this path.
                                                    if (myInventBeamSpan2.PriorityNum == 1
                                                        && (!(myInventBeamSpan1.IfChangeSec != 1 || myInventBeamSpan1.theSpan <= myInventBeamSpan2.theSpan)
                                                        || myInventBeamSpan1.IfChangeSec == 2))
                                                    {
                                                        isSupportChange = true;
                                                    }
                                                    if (isSupportChange)
                                                    {
                                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                    }

                                                }
                                                else if (indexSupportTotalTimes == 2)
                                                {
                                                    bool isSupportChange = false;
                                                    if (myInventBeamSpan2.PriorityNum == 2
                                                        && (!(myInventBeamSpan1.IfChangeSec != 1 || myInventBeamSpan1.theSpan <= myInventBeamSpan2.theSpan)
                                                        || myInventBeamSpan1.IfChangeSec == 2))
                                                    {
                                                        isSupportChange = true;
                                                    }
                                                    if (isSupportChange)
                                                    {
                                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                    }

                                                }
                                            }
                                        }
                                    }

                                    // Both type 2 beams: only round 1 acts, making the node 5 when
                                    // span2's PriorityNum is 1 and span1's is not.
                                    if (Floor[indexFloor].Beam[index1].BeamType == 2 && Floor[indexFloor].Beam[index2].BeamType == 2)
                                    {
                                        MyClass.CMyInventBeamSpan myInventBeamSpan1 = GetInventBeamSpan1(indexFloor, indexBeamComp, indexSimNode);
                                        MyClass.CMyInventBeamSpan myInventBeamSpan2 = GetInventBeamSpan2(indexFloor, Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum, index1, index2);
                                        if (myInventBeamSpan1 != null && myInventBeamSpan2 != null)
                                        {
                                            if (indexSupportTotalTimes == 1)//只做一次的加强判定
                                            {
                                                bool isSupportChange = false;
                                                if (myInventBeamSpan2.PriorityNum == 1)
                                                {
                                                    if (myInventBeamSpan1.PriorityNum != 1)
                                                    {
                                                        isSupportChange = true;
                                                    }
                                                }
                                                if (isSupportChange)
                                                {
                                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 5;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        // Checked after the node loop, so round 3 completes before the while loop
                        // is left.
                        if (indexSupportTotalTimes == 3)
                        {
                            indexSupportTotalTimes = -1;//退出循环
                        }
                    }
                    //小框梁无法找到支座连接的框梁的特殊处理，认为该框梁为孤梁，近框梁即可
                    for (int indexBeamComp = 1; indexBeamComp <= Floor[indexFloor].BeamCompNum; indexBeamComp++)
                    {
                        for (int indexSimNode = 0; indexSimNode < Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList.Count; indexSimNode++)
                        {
                            // Correction after the rounds: a support 5 between two type 1 beams
                            // can be turned back into a through node when certain span-pair rules
                            // hold; these nodes have beams on both sides because type 5 is only
                            // assigned where they do.
                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 5)
                            {
                                int index1 = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumL;
                                int index2 = Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NumR;
                                if (Floor[indexFloor].Beam[index1].BeamType == 1 && Floor[indexFloor].Beam[index2].BeamType == 1)//两侧都是框梁
                                {
                                    int index1Tt = 0, index2Tt = 0;
                                    // ljkabv1temp and ljkabv1temprit hold the two beams' H values,
                                    // compared for equality below.
                                    int ljkabv1temp = Floor[indexFloor].Beam[index1].H;
                                    int ljkabv1temprit = Floor[indexFloor].Beam[index2].H;
                                    int bljk1 = Floor[indexFloor].Beam[index1].B;
                                    int bljk2 = Floor[indexFloor].Beam[index2].B;
                                    double zljk1 = (Floor[indexFloor].Beam[index1].Stz + Floor[indexFloor].Beam[index1].Endz) / 2;
                                    double zljk2 = (Floor[indexFloor].Beam[index2].Stz + Floor[indexFloor].Beam[index2].Endz) / 2;
                                    // Splice flags are read at the end of each beam that sits on
                                    // this node.
                                    if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[index1].StJdNum)
                                    {
                                        index1Tt = Floor[indexFloor].Beam[index1].StSplice;
                                    }
                                    else
                                    {
                                        index1Tt = Floor[indexFloor].Beam[index1].EndSplice;
                                    }
                                    if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum == Floor[indexFloor].Beam[index2].StJdNum)
                                    {
                                        index2Tt = Floor[indexFloor].Beam[index2].StSplice;
                                    }
                                    else
                                    {
                                        index2Tt = Floor[indexFloor].Beam[index2].EndSplice;
                                    }
                                    // The gate requires both flags 0, equal H and B, mean z
                                    // accepted by IsNumAlmostEqual with 15, and a different
                                    // BeamSection Type on the two sides; only then are the span
                                    // rules checked.
                                    if (index1Tt == 0 && index2Tt == 0 && ljkabv1temp == ljkabv1temprit && MyMath.MathCal.IsNumAlmostEqual(zljk1, zljk2, 15) && bljk1 == bljk2
                                        && BeamSection[Floor[indexFloor].Beam[index1].BeamSec - 1].Type != BeamSection[Floor[indexFloor].Beam[index2].BeamSec - 1].Type)
                                    {
                                        MyClass.CMyInventBeamSpan myInventBeamSpan1 = GetInventBeamSpan1(indexFloor, indexBeamComp, indexSimNode);
                                        MyClass.CMyInventBeamSpan myInventBeamSpan2 = GetInventBeamSpan2(indexFloor, Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum, index1, index2);
                                        if (myInventBeamSpan1 != null && myInventBeamSpan2 != null)
                                        {
                                            bool isSupportChange = false;
                                            // Rule 1: span2 has PriorityNum 10 or is marked
                                            // ifLonely.
                                            if (myInventBeamSpan2.PriorityNum == 10 || myInventBeamSpan2.ifLonely)
                                            {
                                                isSupportChange = true;
                                            }
                                            // Rule 2: span1 has PriorityNum 1, 2 or 4, span2 has
                                            // 7, 8, 9 or 10, and span1 is deeper than span2.
                                            if ((myInventBeamSpan1.PriorityNum == 1 || myInventBeamSpan1.PriorityNum == 2 || myInventBeamSpan1.PriorityNum == 4)
                                                && (myInventBeamSpan2.PriorityNum == 7 || myInventBeamSpan2.PriorityNum == 8 || myInventBeamSpan2.PriorityNum == 9 || myInventBeamSpan2.PriorityNum == 10)
                                                && myInventBeamSpan1.H > myInventBeamSpan2.H)
                                            {
                                                isSupportChange = true;
                                            }
                                            // Rule 3: the same priority sets with equal H and
                                            // span1.theSpan under three times span2's; for example
                                            // span2 2000 gives a limit of 6000, so span1 5000
                                            // qualifies.
                                            if ((myInventBeamSpan1.PriorityNum == 1 || myInventBeamSpan1.PriorityNum == 2 || myInventBeamSpan1.PriorityNum == 4)
                                                && (myInventBeamSpan2.PriorityNum == 7 || myInventBeamSpan2.PriorityNum == 8 || myInventBeamSpan2.PriorityNum == 9 || myInventBeamSpan2.PriorityNum == 10)
                                                && myInventBeamSpan1.H == myInventBeamSpan2.H
                                                && myInventBeamSpan1.theSpan < myInventBeamSpan2.theSpan * 3)
                                            {
                                                isSupportChange = true;
                                            }
                                            if (isSupportChange)
                                            {
                                                // SeatType 0 makes the span builder treat this node
                                                // as a middle node again.
                                                Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //梁段划分
            //梁段划分的思路是将梁段内部的节点剔除掉，然后一根根的建立梁段，不再按照梁的组合来划分，当然要记录是几根梁组成的
            //先把新的次段划分出来，然后再确认梁段内梁的数量，梁段类型及修正部分信息。
            for (int indexFloor = 1; indexFloor <= FloorNum; indexFloor++)
            {
                // Fourth pass: each combination is cut into spans at its nodes with a nonzero
                // SeatType; nodes at 0 become middle nodes of a span.
                if (plane_001001.ModeFloorName[indexFloor - 1].IfChoose == true)
                {
                    for (int indexBeamComp = 1; indexBeamComp <= Floor[indexFloor].BeamCompNum; indexBeamComp++)
                    {
                        for (int indexSimNode = 0; indexSimNode < Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList.Count; indexSimNode++)
                        {
                            //找告支座的点全部存进去
                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType != 0)
                            {
                                // BeamSpanNodeList collects support nodes in chain order and each
                                // support after node 0 opens one more empty span, so there is one
                                // span fewer than support nodes; for example SeatTypes 4, 0, 5, 1
                                // give three support nodes and two spans.
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanNodeList.Add(Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode]);
                                if (indexSimNode != 0)
                                {
                                    //没有必要塞进去什么
                                    CSimBeamSpan_Rev EmptyBeamSpan = new CSimBeamSpan_Rev();
                                    // BeamSpanType is set to 0 when the span's closing support is
                                    // of type 1, 2 or 3; other closing types leave the span's
                                    // initial value.
                                    if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 1
                                        || Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 2
                                        || Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType == 3)
                                    {
                                        EmptyBeamSpan.BeamSpanType = 0;
                                    }
                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList.Add(EmptyBeamSpan);
                                }
                            }

                        }
                        // The second walk fills the spans: indexSpan is the span being filled and
                        // moves on at each support after node 0. Example: nodes n0 (4), n1 (0), n2
                        // (5), n3 (1) with beams b0, b1, b2 give span 0 = b0, b1 with middle node
                        // n1, and span 1 = b2.
                        int indexSpan = 0;
                        for (int indexSimNode = 0; indexSimNode < Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList.Count; indexSimNode++)
                        {
                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].SeatType != 0)
                            {
                                if (indexSimNode != 0)
                                {
                                    // The beam just before this support, BeamList[indexSimNode -
                                    // 1], closes the current span; the span's BeamType is that of
                                    // its first beam.
                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Add(Floor[indexFloor].BeamComp[indexBeamComp].BeamList[indexSimNode - 1]);
                                    // beamSpanIndex pairs the combination and span indices so each
                                    // beam can find its span.
                                    Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamList[indexSimNode - 1]].beamSpanIndex = new MyClass.BeamSpanIndex(indexBeamComp, indexSpan);
                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamType = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].BeamType;
                                    //确定梁段起点终点的节点与节点上区的信息
                                    if (MyMath.MathCal.IfMatch(Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanNodeList[indexSpan].GetPoint(),
                                        Node[Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].StJdNum].GetPoint()))
                                    {
                                        // The span's start is the end of its first beam whose node
                                        // point matches the span's first support node by IfMatch;
                                        // coordinates, node number and splice flag come from that
                                        // end, and the node records the span and its floor in
                                        // BeamSpan and BeamSpanFloor.
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Stx = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].Stx;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Sty = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].Sty;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Stz = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].Stz;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].StJdNum = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].StJdNum;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].StSplice = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].StSplice;
                                        Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].StJdNum].BeamSpan.Add(new MyClass.BeamSpanIndex(indexBeamComp, indexSpan));
                                        Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].StJdNum].BeamSpanFloor.Add(indexFloor);
                                    }
                                    else
                                    {
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Stx = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].Endx;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Sty = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].Endy;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Stz = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].Endz;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].StJdNum = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].EndJdNum;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].StSplice = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.First()].EndSplice;
                                        Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].StJdNum].BeamSpan.Add(new MyClass.BeamSpanIndex(indexBeamComp, indexSpan));
                                        Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].StJdNum].BeamSpanFloor.Add(indexFloor);
                                    }
                                    if (MyMath.MathCal.IfMatch(Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanNodeList[indexSpan + 1].GetPoint(),
                                        Node[Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].StJdNum].GetPoint()))
                                    {
                                        // Likewise the span's end comes from the end of its last
                                        // beam matching the next support node,
                                        // BeamSpanNodeList[indexSpan + 1].
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Endx = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].Stx;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Endy = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].Sty;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Endz = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].Stz;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].EndJdNum = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].StJdNum;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].EndSplice = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].StSplice;
                                        Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].EndJdNum].BeamSpan.Add(new MyClass.BeamSpanIndex(indexBeamComp, indexSpan));
                                        Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].EndJdNum].BeamSpanFloor.Add(indexFloor);
                                    }
                                    else
                                    {
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Endx = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].Endx;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Endy = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].Endy;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].Endz = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].Endz;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].EndJdNum = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].EndJdNum;
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].EndSplice = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Last()].EndSplice;
                                        Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].EndJdNum].BeamSpan.Add(new MyClass.BeamSpanIndex(indexBeamComp, indexSpan));
                                        Node[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].EndJdNum].BeamSpanFloor.Add(indexFloor);
                                    }
                                    indexSpan++;
                                }
                            }
                            else
                            {
                                // A through node: the beam before it joins the current span and
                                // the node is kept in MidJdNums; node 0 is a support, so this
                                // branch never runs with indexSimNode 0.
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].BeamList.Add(Floor[indexFloor].BeamComp[indexBeamComp].BeamList[indexSimNode - 1]);
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexSpan].MidJdNums.Add(Floor[indexFloor].BeamComp[indexBeamComp].BeamNodeList[indexSimNode].NodeNum);
                                Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamList[indexSimNode - 1]].beamSpanIndex = new MyClass.BeamSpanIndex(indexBeamComp, indexSpan);
                            }

                        }

                    }
                }
            }
            //对梁段的梁截面信息进行梳理，生成非标准截面
            for (int indexFloor = 1; indexFloor <= FloorNum; indexFloor++)
            {
                // Fifth pass: each span gets a section from GetBeamSpanSec_Rev; Type 0 means the
                // span uses its first beam's standard section, any other Type registers or reuses
                // an entry in the shared BeamNotStanSec list.
                if (plane_001001.ModeFloorName[indexFloor - 1].IfChoose == true)
                {
                    for (int indexBeamComp = 1; indexBeamComp <= Floor[indexFloor].BeamCompNum; indexBeamComp++)
                    {
                        for (int indexBeamSpan = 0; indexBeamSpan < Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList.Count; indexBeamSpan++)
                        {
                            CSimNotStanSec_Rev GeoNotStanSec = GetBeamSpanSec_Rev(indexFloor, Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan]);
                            if (GeoNotStanSec.Type == 0)
                            {
                                // IfStanSec 0 marks the standard case; section number, arc data
                                // and the B, H, U, T, D and F sizes are all copied from the first
                                // beam of the span.
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].IfStanSec = 0;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamSec = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].BeamSec;

                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].HArc = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].HArc;

                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].pointOnArc = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].pointOnArc;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].Rcb = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].Rcb;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].B = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].B;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].H = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].H;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].U = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].U;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].T = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].T;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].D = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].D;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].F = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].F;
                            }
                            else
                            {
                                // Non-standard case: B and Rcb come from the first beam and H
                                // becomes the largest H among the span's beams.
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].IfStanSec = 1;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].B = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].B;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].Rcb = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].Rcb;
                                Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].H = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[0]].H;
                                // Example: beam heights 500, 650 and 600 give the span an H of
                                // 650.
                                for (int indexBeam = 1; indexBeam < Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList.Count; indexBeam++)
                                {
                                    if (Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[indexBeam]].H > Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].H)
                                    {
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].H = Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[indexBeam]].H;
                                    }
                                }
                                // IfIniSec counts list entries that differ from the new section; a
                                // match sets BeamSec to its 1-based position and pushes the index
                                // past the end to stop.
                                int IfIniSec = 0;
                                for (int indexNotStanSec = 0; indexNotStanSec < BeamNotStanSec.Count; indexNotStanSec++)
                                {
                                    if (MyMath.MathCal.IfTheSame(GeoNotStanSec, BeamNotStanSec[indexNotStanSec]))
                                    {
                                        Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamSec = indexNotStanSec + 1;
                                        indexNotStanSec = BeamNotStanSec.Count + 2;
                                    }
                                    else
                                    {
                                        IfIniSec++;
                                    }
                                }
                                // Every entry differed, which includes an empty list where 0
                                // equals Count 0, so the section is appended and BeamSec becomes
                                // its 1-based number; for example 3 entries with no match give
                                // BeamSec 4, and a match at index 1 gives 2.
                                if (IfIniSec == BeamNotStanSec.Count)
                                {
                                    // BeamNotStanSec is shared by all floors, so an identical
                                    // section on a later floor reuses this entry.
                                    BeamNotStanSec.Add(GeoNotStanSec);
                                    Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamSec = BeamNotStanSec.Count;
                                }
                            }
                        }
                    }
                }
            }
            //添加238悬挑端情形
            for (int indexFloor = 1; indexFloor <= FloorNum; indexFloor++)
            {
                // Sixth pass: for non-standard spans whose BeamNotStanSec entry has Type 5, L1 is
                // set at each place where consecutive beams in the span have different section H.
                if (plane_001001.ModeFloorName[indexFloor - 1].IfChoose == true)
                {
                    for (int indexBeamComp = 1; indexBeamComp <= Floor[indexFloor].BeamCompNum; indexBeamComp++)
                    {
                        for (int indexBeamSpan = 0; indexBeamSpan < Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList.Count; indexBeamSpan++)
                        {
                            // BeamSec - 1 because section numbers are 1-based, both here and for
                            // BeamSection.
                            if (Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].IfStanSec == 1
                                && BeamNotStanSec[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamSec - 1].Type == 5)
                            {
                                // The loop stops at Count - 1 so each beam is compared with the
                                // next one.
                                for (int indexBeamInSpan = 0; indexBeamInSpan < Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList.Count - 1; indexBeamInSpan++)
                                {
                                    if (BeamSection[Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[indexBeamInSpan]].BeamSec - 1].H
                                        != BeamSection[Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[indexBeamInSpan + 1]].BeamSec - 1].H)
                                    {
                                        //判定为壶兰情形
                                        int indexThis = Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[indexBeamInSpan];
                                        int indexNext = Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[indexBeamInSpan + 1];
                                        // indexNode comes from GetRepeatNum over the two beams'
                                        // four end node numbers and is used as the node where the
                                        // height changes.
                                        int indexNode = MyMath.MathCal.GetRepeatNum(Floor[indexFloor].Beam[indexThis].StJdNum, Floor[indexFloor].Beam[indexThis].EndJdNum, Floor[indexFloor].Beam[indexNext].StJdNum, Floor[indexFloor].Beam[indexNext].EndJdNum);
                                        // hGap is positive when the next beam is deeper; for
                                        // example section heights 500 then 700 give 200.
                                        int hGap = BeamSection[Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[indexBeamInSpan + 1]].BeamSec - 1].H - BeamSection[Floor[indexFloor].Beam[Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].BeamList[indexBeamInSpan]].BeamSec - 1].H;
                                        int indexRemote = 0;
                                        // The first beam at that node other than the two in the
                                        // span is taken; indexRemote stays 0 when there is none,
                                        // and then no width is applied.
                                        for (int indexEnd = 0; indexEnd < Node[indexNode].BeamNum; indexEnd++)
                                        {
                                            if (Node[indexNode].Beam[indexEnd] != indexThis && Node[indexNode].Beam[indexEnd] != indexNext)
                                            {
                                                indexRemote = Node[indexNode].Beam[indexEnd];
                                                indexEnd = Node[indexNode].BeamNum + 2;
                                            }
                                        }
                                        int bRemote = 0;
                                        if (indexRemote != 0)
                                        {
                                            // Half of that beam's section width, by integer
                                            // division: a B of 301 gives 150.
                                            bRemote = BeamSection[Floor[indexFloor].Beam[indexRemote].BeamSec - 1].B / 2;
                                        }
                                        //分高低情况算长度
                                        if (hGap > 0)
                                        {
                                            // L1 is the distance from the height-change node to
                                            // the span point GetPt(false) returns, plus bRemote
                                            // when the next beam is deeper and minus it otherwise;
                                            // Convert.ToInt32 rounds to nearest with ties to even,
                                            // so 2400.4 plus 150 gives 2550. A span with several
                                            // height changes keeps the L1 of the last one.
                                            Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].L1 = Convert.ToInt32(MyMath.MathCal.CalDist(Node[indexNode].GetPoint(), Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].GetPt(false)) + bRemote);
                                        }
                                        else
                                        {
                                            Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].L1 = Convert.ToInt32(MyMath.MathCal.CalDist(Node[indexNode].GetPoint(), Floor[indexFloor].BeamComp[indexBeamComp].BeamSpanList[indexBeamSpan].GetPt(false)) - bRemote);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
