/*
 * Derives beam span data for a node on a beam component and links beam and wall ends to rigid
 * column zones on each floor chosen in the plane settings. GetInventBeamSpan2 picks a beam
 * component passing through a node and hands one of its node entries to GetInventBeamSpan1. That
 * method reads the beams on either side, walks the component's node list to the nearest supporting
 * nodes, and fills a span record with section size, support types, length and a priority rank.
 * IfCorrectSeat compares two such records. GetWallEleRigidZu, GetBeamRigidZu and GetRigid write
 * zone numbers into wall elements, beams and nodes, and append to each column's rigid lists
 * through shared fill counters; nothing here clears those counters, so repeated calls add entries
 * again.
 */
using MyMath;
using MyProjectInfo;
using System;
using System.Windows.Controls;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {




        /// <summary>
        /// Builds a span record for entry BeamNodeIndex of a beam component's node list. NumL and
        /// NumR on that entry are beam indices, with 0 meaning no beam on that side, and they
        /// choose one of three branches. If neither is positive, no branch runs: both support
        /// indices stay 0, and the span is measured from list entry 0 to itself.
        /// </summary>
        public MyClass.CMyInventBeamSpan GetInventBeamSpan1(int FloorNum ,int BeamCompIndex,int BeamNodeIndex)
        {
            
            // Fields that no branch sets keep the defaults of a new object, for example
            // PriorityNum when no support pair matches the chain below.
            MyClass.CMyInventBeamSpan InBeamSpan = new MyClass.CMyInventBeamSpan();
            // L and R index this floor's Beam collection directly, so they must be valid beam
            // numbers whenever they are positive.
            int L = Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[BeamNodeIndex].NumL;
            int R = Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[BeamNodeIndex].NumR;

            //左右构件找梁
            int StindexNum = 0;
            int EndindexNum = 0;
            MyClass.CMyPoint st;
            MyClass.CMyPoint end;
            // With beams on both sides the entry lies inside a span. Both supports are searched
            // for, one before and one after the entry in list order.
            if (L > 0 && R > 0)
            {
                // IfChangeSec is 0 only when both H and B match. With a change, 1 means only H
                // differs, 2 means only B differs and 3 means both differ.
                if (this.Floor[FloorNum].Beam[L].H == this.Floor[FloorNum].Beam[R].H && this.Floor[FloorNum].Beam[L].B == this.Floor[FloorNum].Beam[R].B)
                {
                    InBeamSpan.IfChangeSec = 0;
                    InBeamSpan.B = this.Floor[FloorNum].Beam[L].B;
                    InBeamSpan.H = this.Floor[FloorNum].Beam[L].H;
                }
                else//梁截面不同
                {
                    if (this.Floor[FloorNum].Beam[L].H == this.Floor[FloorNum].Beam[R].H)
                    {//高度相同，宽度不同
                        InBeamSpan.IfChangeSec = 2;
                    }
                    else if (this.Floor[FloorNum].Beam[L].B == this.Floor[FloorNum].Beam[R].B)
                    {//宽度相同，高度不同
                        InBeamSpan.IfChangeSec = 1;
                    }
                    else
                    {
                        InBeamSpan.IfChangeSec = 3;
                    }

                    // With a section change, the span takes the smaller width and smaller height
                    // independently. Example: L is B=300, H=600 and R is B=300, H=500; B matches,
                    // so IfChangeSec is 1 and the span gets B=300, H=500.
                    InBeamSpan.B = Math.Min(this.Floor[FloorNum].Beam[L].B, this.Floor[FloorNum].Beam[R].B);
                    InBeamSpan.H = Math.Min(this.Floor[FloorNum].Beam[L].H, this.Floor[FloorNum].Beam[R].H);

                }

                //向右找梁
                for (int j = BeamNodeIndex - 1; j >= 0; j--)
                {
                    // Takes the nearest earlier entry whose SeatType is not No. Example: five
                    // entries, BeamNodeIndex 2, supports at 0 and 4 only; this scan gives
                    // StindexNum 0 and the next gives EndindexNum 4.
                    if (this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[j].SeatType != SeatTypeEnum.No)
                    {
                        InBeamSpan.StSeatType = this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[j].SeatType;
                        StindexNum = j;
                        // Setting j to -1 ends the loop, so the nearest support wins rather than
                        // the farthest. If no support is found, StindexNum stays 0.
                        j = -1;
                    }
                }
                // The same search forward for the end support. If none is found, EndindexNum stays
                // 0 and the span is measured back to entry 0.
                for (int j = BeamNodeIndex + 1; j < this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList.Count; j++)
                {
                    if (this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[j].SeatType != SeatTypeEnum.No)
                    {
                        InBeamSpan.EndSeatType = this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[j].SeatType;
                        EndindexNum = j;
                        // Pushing j past Count stops the scan at the first support found.
                        j = Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList.Count + 2;
                    }
                }


            }
            else if (L > 0 && R == 0)
            {
                // With only a left beam, the current entry is the start support itself. Its own
                // SeatType becomes StSeatType even if that is No.
                InBeamSpan.IfChangeSec = 0;
                InBeamSpan.B = this.Floor[FloorNum].Beam[L].B;
                InBeamSpan.H = this.Floor[FloorNum].Beam[L].H;
                InBeamSpan.StSeatType = this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[BeamNodeIndex].SeatType;
                StindexNum = BeamNodeIndex;
                //向右找梁
                for (int j = BeamNodeIndex - 1; j >= 0; j--)
                {
                    // The end support is the nearest earlier entry here, so start and end run
                    // against list order in this branch.
                    if (this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[j].SeatType != SeatTypeEnum.No)
                    {
                        InBeamSpan.EndSeatType = this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[j].SeatType;
                        EndindexNum = j;
                        j = -1;
                    }
                }

            }
            else if (L == 0 && R > 0)
            {
                // Mirror of the previous branch: the current entry is the start, and the right
                // beam gives the section.
                InBeamSpan.IfChangeSec = 0;
                InBeamSpan.B = this.Floor[FloorNum].Beam[R].B;
                InBeamSpan.H = this.Floor[FloorNum].Beam[R].H;
                // The current entry's SeatType is copied without checking that it is a support.
                InBeamSpan.StSeatType = this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[BeamNodeIndex].SeatType;
                StindexNum = BeamNodeIndex;
                //向左找梁
                for (int j = BeamNodeIndex + 1; j < this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList.Count; j++)
                {
                    // Here the end support is the nearest later entry, in list order.
                    if (this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[j].SeatType != SeatTypeEnum.No)
                    {
                        InBeamSpan.EndSeatType = this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[j].SeatType;
                        EndindexNum = j;
                        j = Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList.Count + 2;
                    }
                }
            }

            // st and end come from the entries found above, or from entry 0 wherever a search
            // found nothing.
            st = this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[StindexNum].GetPoint();
            end = this.Floor[FloorNum].BeamComp[BeamCompIndex].BeamNodeList[EndindexNum].GetPoint();

            // The cast truncates the distance toward zero, for example 5999.7 becomes 5999. The
            // else-if chain below ranks the pair of support types from 1 to 10. The first matching
            // test wins, in either order of start and end, so two interior sections give 1 before
            // later tests are reached. A pair that no test covers, such as TowSideFixed at both
            // ends, leaves PriorityNum at its default.
            InBeamSpan.theSpan = (int)MyMath.MathCal.CalDist(st, end);



            //判断长度等级
            if ((InBeamSpan.StSeatType == SeatTypeEnum.InDoorSectionDown || InBeamSpan.StSeatType == SeatTypeEnum.InDoorSectionUp)
                && (InBeamSpan.EndSeatType == SeatTypeEnum.InDoorSectionDown || InBeamSpan.EndSeatType == SeatTypeEnum.InDoorSectionUp))//内支座
                InBeamSpan.PriorityNum = 1;
            else if (((InBeamSpan.StSeatType == SeatTypeEnum.InDoorSectionDown || InBeamSpan.StSeatType == SeatTypeEnum.InDoorSectionUp)
                && InBeamSpan.EndSeatType == SeatTypeEnum.WallEdge) ||
                ((InBeamSpan.EndSeatType == SeatTypeEnum.InDoorSectionDown || InBeamSpan.EndSeatType == SeatTypeEnum.InDoorSectionUp)
                && InBeamSpan.StSeatType == SeatTypeEnum.WallEdge))//内支座和外边墙
                InBeamSpan.PriorityNum = 2;
            else if (InBeamSpan.StSeatType == SeatTypeEnum.WallEdge && InBeamSpan.EndSeatType == SeatTypeEnum.WallEdge)//外边墙
                InBeamSpan.PriorityNum = 3;
            else if ((InBeamSpan.StSeatType == SeatTypeEnum.InDoorSectionDown || InBeamSpan.StSeatType == SeatTypeEnum.InDoorSectionUp)
                && (InBeamSpan.EndSeatType == SeatTypeEnum.InDoorSectionDown || InBeamSpan.EndSeatType == SeatTypeEnum.InDoorSectionUp
                || InBeamSpan.EndSeatType == SeatTypeEnum.InDoorCantilever || InBeamSpan.EndSeatType == SeatTypeEnum.OutDoorCantilever) ||
                ((InBeamSpan.EndSeatType == SeatTypeEnum.InDoorSectionDown || InBeamSpan.EndSeatType == SeatTypeEnum.InDoorSectionUp)
                && (InBeamSpan.StSeatType == SeatTypeEnum.InDoorCantilever || InBeamSpan.StSeatType == SeatTypeEnum.OutDoorCantilever)))//内支座和外悬挑
                InBeamSpan.PriorityNum = 4;
            else if ((InBeamSpan.StSeatType == SeatTypeEnum.InDoorCantilever || InBeamSpan.StSeatType == SeatTypeEnum.OutDoorCantilever)
                && InBeamSpan.EndSeatType == SeatTypeEnum.WallEdge ||
                ((InBeamSpan.EndSeatType == SeatTypeEnum.InDoorCantilever || InBeamSpan.EndSeatType == SeatTypeEnum.OutDoorCantilever)
                && InBeamSpan.StSeatType == SeatTypeEnum.WallEdge))//外边墙和外悬挑
                InBeamSpan.PriorityNum = 5;
            else if ((InBeamSpan.StSeatType == SeatTypeEnum.InDoorCantilever || InBeamSpan.StSeatType == SeatTypeEnum.OutDoorCantilever)
                && (InBeamSpan.EndSeatType == SeatTypeEnum.InDoorCantilever || InBeamSpan.EndSeatType == SeatTypeEnum.OutDoorCantilever))//外悬挑
                InBeamSpan.PriorityNum = 6;
            else if ((InBeamSpan.StSeatType == SeatTypeEnum.InDoorSectionDown || InBeamSpan.StSeatType == SeatTypeEnum.InDoorSectionUp)
                && InBeamSpan.EndSeatType == SeatTypeEnum.TowSideFixed ||
                ((InBeamSpan.EndSeatType == SeatTypeEnum.InDoorSectionDown || InBeamSpan.EndSeatType == SeatTypeEnum.InDoorSectionUp)
                && InBeamSpan.StSeatType == SeatTypeEnum.TowSideFixed))//内支座和两边固定
                InBeamSpan.PriorityNum = 7;
            else if (InBeamSpan.StSeatType == SeatTypeEnum.WallEdge && InBeamSpan.EndSeatType == SeatTypeEnum.TowSideFixed
                || InBeamSpan.EndSeatType == SeatTypeEnum.WallEdge && InBeamSpan.StSeatType == SeatTypeEnum.TowSideFixed)//外边墙和两边固定
                InBeamSpan.PriorityNum = 8;
            else if (InBeamSpan.StSeatType == SeatTypeEnum.OutDoorCantilever && InBeamSpan.EndSeatType == SeatTypeEnum.TowSideFixed
                || InBeamSpan.EndSeatType == SeatTypeEnum.OutDoorCantilever && InBeamSpan.StSeatType == SeatTypeEnum.TowSideFixed)//外悬挑和两边固定
                InBeamSpan.PriorityNum = 9;
            else if ((InBeamSpan.StSeatType == SeatTypeEnum.InDoorCantilever && InBeamSpan.EndSeatType == SeatTypeEnum.TowSideFixed) ||
                (InBeamSpan.StSeatType == SeatTypeEnum.TowSideFixed && InBeamSpan.EndSeatType == SeatTypeEnum.InDoorCantilever))//内悬挑和两边固定
                InBeamSpan.PriorityNum = 10;


            // Only a span with InDoorCantilever at both ends is flagged; it has already received
            // PriorityNum 6 from the chain above.
            if (InBeamSpan.StSeatType == SeatTypeEnum.InDoorCantilever && InBeamSpan.EndSeatType == SeatTypeEnum.InDoorCantilever)
            {

                InBeamSpan.ifLonely = true;
            }


            return InBeamSpan;
        }


        /// <summary>
        /// 新规范-梁跨式带悬挑构件的梁跨计算与填充族文件数据重构接口
        /// </summary>
        public MyClass.CMyInventBeamSpan GetInventBeamSpan2(int FloorNum, int NodeNum, int BeamNumL, int BeamNumR)
        {
            // Stays null when no qualifying component entry is found; IfCorrectSeat treats null as
            // not correct.
            MyClass.CMyInventBeamSpan InBeamSpan = null;

            // Distinct component indices, kept in the order the node lists its beams; that order
            // decides which component is tried first.
            var BeamCompSetNum = new System.Collections.Generic.List<int>();
            for (int m = 0; m < this.Node[NodeNum].BeamNum; m++)
            {
                // Beam numbers above this floor's BeamNum are skipped before Beam is indexed.
                if (this.Node[NodeNum].Beam[m] <= this.Floor[FloorNum].BeamNum)
                {
                    // Excludes beams of type 0 or 3 and the two beams passed in, so the span comes
                    // from a crossing component. Type 3 is what GetRigid writes for beams with an
                    // end inside a rigid column zone.
                    if (this.Floor[FloorNum].Beam[this.Node[NodeNum].Beam[m]].BeamType != 0 && this.Floor[FloorNum].Beam[this.Node[NodeNum].Beam[m]].BeamType != 3 &&
                        this.Node[NodeNum].Beam[m] != BeamNumL && this.Node[NodeNum].Beam[m] != BeamNumR)
                        if (!BeamCompSetNum.Contains(this.Floor[FloorNum].Beam[this.Node[NodeNum].Beam[m]].beamCompIndex))
                        {
                            BeamCompSetNum.Add(this.Floor[FloorNum].Beam[this.Node[NodeNum].Beam[m]].beamCompIndex);
                        }
                }
            }

            // Cleared when a span has been built; this stops the outer loop once the inner loop
            // has exited.
            bool f = true;
            for (int beamcompSetCount = 0; beamcompSetCount < BeamCompSetNum.Count; beamcompSetCount++)
            {

                for (int loopCount = 0; loopCount < this.Floor[FloorNum].BeamComp[BeamCompSetNum[beamcompSetCount]].BeamNodeList.Count; loopCount++)
                {
                    // The first list entry for this node in the component is checked. An entry is
                    // accepted only if it is not itself a support, or is a TowSideFixed or
                    // InDoorCantilever support.
                    if (this.Floor[FloorNum].BeamComp[BeamCompSetNum[beamcompSetCount]].BeamNodeList[loopCount].NodeNum == NodeNum)
                    {
                        if (this.Floor[FloorNum].BeamComp[BeamCompSetNum[beamcompSetCount]].BeamNodeList[loopCount].SeatType == SeatTypeEnum.No ||
                                this.Floor[FloorNum].BeamComp[BeamCompSetNum[beamcompSetCount]].BeamNodeList[loopCount].SeatType == SeatTypeEnum.TowSideFixed || this.Floor[FloorNum].BeamComp[BeamCompSetNum[beamcompSetCount]].BeamNodeList[loopCount].SeatType == SeatTypeEnum.InDoorCantilever)
                        {
                            // The match position loopCount is passed as BeamNodeIndex, so the span
                            // is measured around this node within that component.
                            InBeamSpan = GetInventBeamSpan1(FloorNum, BeamCompSetNum[beamcompSetCount], loopCount);

                            f = false;
                            // Pushing the counter past Count leaves the inner loop after the first
                            // accepted entry.
                            loopCount = this.Floor[FloorNum].BeamComp[BeamCompSetNum[beamcompSetCount]].BeamNodeList.Count + 2;



                        }
                    }
                }

                if (f == false)
                {
                    // Ends the outer loop, so only the first component with an accepted entry
                    // contributes.
                    beamcompSetCount = BeamCompSetNum.Count + 2;
                }


            }

            // The result is null if the set was empty or no entry passed the seat-type test.
            return InBeamSpan;
        }


        /// <summary>
        /// Returns true only when both records exist and the second has PriorityNum 1 or 2.
        /// InBeamSpan1's own priority is not read.
        /// </summary>
        public bool IfCorrectSeat(MyClass.CMyInventBeamSpan InBeamSpan1, MyClass.CMyInventBeamSpan InBeamSpan2,
            double Ratio_L_B, double NormMinRatio_L, double Ratio_R_B, double NormMinRatio_R)
        {
            bool Ok = false;

            // Either record being null gives false, which covers a null result from
            // GetInventBeamSpan2.
            if (InBeamSpan1 != null && InBeamSpan2 != null)
            {
                // Because && binds tighter than ||, the test reads (H2 >= H1 or B2 > B1) or (both
                // ratios below their norms). Example: H1=600 and H2=600 give true whatever the
                // ratios are.
                if (InBeamSpan2.PriorityNum == 1)//内内
                {
                    if ((InBeamSpan2.H >= InBeamSpan1.H || InBeamSpan2.B > InBeamSpan1.B) || Ratio_L_B < NormMinRatio_L && Ratio_R_B < NormMinRatio_R)//区别两根梁
                        Ok = true;

                }
                // Rank 2 uses the same test as rank 1.
                if (InBeamSpan2.PriorityNum == 2)//内悬外踏
                {
                    if ((InBeamSpan2.H >= InBeamSpan1.H || InBeamSpan2.B > InBeamSpan1.B) || Ratio_L_B < NormMinRatio_L && Ratio_R_B < NormMinRatio_R)//区别两根梁
                        Ok = true;

                }

                
            }






            // Every other rank leaves Ok false.
            return Ok;
        }


        //给墙元、刚性柱段赋零部号

        public void GetWallEleRigidZu(PLANE001001 plane_001001)
        {
            // Floors are numbered from 1, while ModeFloorName is zero-based, hence the k - 1
            // index. Wall elements and columns are also read from index 1 up to and including
            // their counts.
            for (int k = 1; k <= this.FloorNum; k++)
            {
                if (plane_001001.ModeFloorName[k - 1].IfChoose == true)
                {
                    //赋墙元和刚性柱段的关联
                    for (int m = 1; m <= this.Floor[k].WallEleNum; m++)
                    {
                        int JdNum;
                        // Wall start node first, then the end node below, with the same handling
                        // for each.
                        JdNum = this.Floor[k].WallEle[m].StJdNum;
                        // Only nodes with ZuJd equal to 0 are searched against column rectangles.
                        // Unlike GetBeamRigidZu, brace columns are not excluded here.
                        if (this.Node[JdNum].ZuJd == 0)
                        {
                            //墙左端在刚性段的时候
                            MyClass.CMyPoint P_Wall = this.Floor[k].WallEle[m].GetPt(true);

                            for (int n = 1; n <= this.Floor[k].ColumnNum; n++)
                            {
                                // The wall end point is tested against each column rectangle with
                                // a tolerance of 0.01, and the first containing column is taken.
                                if (MathCal.IfIn(this.Floor[k].Column[n].ColumnRec, P_Wall, 0.01) == true)
                                {
                                    //记录刚性节点墙
                                    this.Floor[k].WallEle[m].StRigidZu = n;
                                    //赋给刚性柱相关信息
                                    this.Floor[k].Column[n].RigidWallEle[this.Floor[k].Column[n].RigidWallEleNum] = m;
                                    // The counter is both the next free slot and the entry count,
                                    // so it is read for the index before being raised. Overrunning
                                    // the array capacity throws. A wall whose two ends fall in the
                                    // same column is appended twice.
                                    this.Floor[k].Column[n].RigidWallEleNum += 1;
                                    this.Floor[k].Column[n].RigidJd[this.Floor[k].Column[n].RigidJdNum] = JdNum;
                                    this.Floor[k].Column[n].RigidJdNum += 1;
                                    // The node keeps only the last column written to it. A later
                                    // method that reaches the same node overwrites this value.
                                    this.Node[JdNum].RigidZu = n;

                                    // Setting n past ColumnNum stops the scan after the first
                                    // containing column.
                                    n = this.Floor[k].ColumnNum + 2;
                                }
                            }
                        }

                        // End node, handled the same way; the zone goes to EndRigidZu.
                        JdNum = this.Floor[k].WallEle[m].EndJdNum;
                        if (this.Node[JdNum].ZuJd == 0)
                        {
                            MyClass.CMyPoint P_wall = this.Floor[k].WallEle[m].GetPt(false);
                            for (int n = 1; n <= this.Floor[k].ColumnNum; n++)
                            {
                                if (MathCal.IfIn(this.Floor[k].Column[n].ColumnRec, P_wall, 0.01) == true)
                                {
                                    //记录刚性节点墙
                                    this.Floor[k].WallEle[m].EndRigidZu = n;
                                    //赋给刚性柱相关信息
                                    this.Floor[k].Column[n].RigidWallEle[this.Floor[k].Column[n].RigidWallEleNum] = m;
                                    this.Floor[k].Column[n].RigidWallEleNum += 1;
                                    this.Floor[k].Column[n].RigidJd[this.Floor[k].Column[n].RigidJdNum] = JdNum;
                                    this.Floor[k].Column[n].RigidJdNum += 1;
                                    // As at the start end, the column gets both the wall index and
                                    // the node, and the node gets the column number.
                                    this.Node[JdNum].RigidZu = n;



                                    n = this.Floor[k].ColumnNum + 2;
                                }
                            }
                        }


                    }

                }
            }
        }

        //给梁、刚性柱段赋零部号

        public void GetBeamRigidZu(PLANE001001 plane_001001)
        {
            // Same floor selection and one-based loops as GetWallEleRigidZu, applied to beams.
            for (int k = 1; k <= this.FloorNum; k++)
            {
                if (plane_001001.ModeFloorName[k - 1].IfChoose == true)
                {
                    for (int m = 1; m <= this.Floor[k].BeamNum; m++)
                    {
                        int JdNum;

                        JdNum = this.Floor[k].Beam[m].StJdNum;

                        // Nodes with a column joint, any wall element or any brace are skipped, so
                        // only free beam ends are placed inside a column zone.
                        if (this.Node[JdNum].ZuJd == 0 && this.Node[JdNum].WallEleNum == 0 && this.Node[JdNum].BraceNum == 0)
                        {//不是柱构件的节点
                            //梁左端在刚性段的时候
                            MyClass.CMyPoint P_Lin = this.Floor[k].Beam[m].GetPt(true);
                            for (int n = 1; n <= this.Floor[k].ColumnNum; n++)
                            {
                                // Only columns with IfBrace equal to 0 can hold a beam end.
                                if (this.Floor[k].Column[n].IfBrace == 0)
                                {
                                    if (MathCal.IfIn(this.Floor[k].Column[n].ColumnRec, P_Lin, 0.01) == true)
                                    {
                                        // The zone number goes to the beam's start, and the beam
                                        // and node are appended to the column's lists through the
                                        // same read-then-increment counters.
                                        this.Floor[k].Beam[m].StRigidZu = n;
                                        //赋给刚性柱相关信息
                                        this.Floor[k].Column[n].RigidBeam[this.Floor[k].Column[n].RigidBeamNum] = m;
                                        this.Floor[k].Column[n].RigidBeamNum += 1;
                                        this.Floor[k].Column[n].RigidJd[this.Floor[k].Column[n].RigidJdNum] = JdNum;
                                        this.Floor[k].Column[n].RigidJdNum += 1;
                                        this.Node[JdNum].RigidZu = n;

                                        // The first matching column wins, so overlapping
                                        // rectangles are settled by column order.
                                        n = this.Floor[k].ColumnNum + 2;
                                    }
                                }
                            }

                        }

                        JdNum = this.Floor[k].Beam[m].EndJdNum;
                        // Same test for the end node; the zone goes to EndRigidZu.
                        if (this.Node[JdNum].ZuJd == 0 && this.Node[JdNum].WallEleNum == 0 && this.Node[JdNum].BraceNum == 0)
                        {//不是柱构件的节点
                            MyClass.CMyPoint P_Lin = this.Floor[k].Beam[m].GetPt(false);
                            for (int n = 1; n <= this.Floor[k].ColumnNum; n++)
                            {
                                if (this.Floor[k].Column[n].IfBrace == 0)
                                {
                                    if (MathCal.IfIn(this.Floor[k].Column[n].ColumnRec, P_Lin, 0.01) == true)
                                    {
                                        this.Floor[k].Beam[m].EndRigidZu = n;
                                        //赋给刚性柱相关信息
                                        this.Floor[k].Column[n].RigidBeam[this.Floor[k].Column[n].RigidBeamNum] = m;
                                        this.Floor[k].Column[n].RigidBeamNum += 1;
                                        this.Floor[k].Column[n].RigidJd[this.Floor[k].Column[n].RigidJdNum] = JdNum;
                                        this.Floor[k].Column[n].RigidJdNum += 1;
                                        this.Node[JdNum].RigidZu = n;

                                        n = this.Floor[k].ColumnNum + 2;
                                    }
                                }
                            }

                        }

                    }

                }
            }
        }

        //梁端与刚性节点信息挂接

        public void GetRigid(PLANE001001 plane_001001)
        {
            // Works outward from each non-brace column's start node on the selected floors, to
            // find beams and wall elements that reach that node.
            for (int k = 1; k <= this.FloorNum; k++)
            {
                if (plane_001001.ModeFloorName[k - 1].IfChoose == true)
                {
                    for (int n = 1; n <= this.Floor[k].ColumnNum; n++)
                    {
                        if (this.Floor[k].Column[n].IfBrace == 0)
                        {
                            int JdNum;
                            // Only the column's start node is examined, so members reaching it
                            // through its end node are not considered here.
                            JdNum = this.Floor[k].Column[n].StJdNum;
                            for (int bn = 0; bn < this.Node[JdNum].BeamNum; bn++)
                            {
                                //获得梁对应的点，判断点是不是在刚性柱段内
                                int BeamNum;
                                BeamNum = this.Node[JdNum].Beam[bn];
                                // Beam numbers above this floor's BeamNum are skipped before Beam
                                // is indexed.
                                if (BeamNum <= this.Floor[k].BeamNum)
                                {
                                    int EndJdNum = 0;
                                    MyClass.CMyPoint P_Lin = new MyClass.CMyPoint();
                                    // Takes the beam's far end, the one that is not the column
                                    // node. P_Lin is that end's point and EndJdNum is its node.
                                    if (this.Floor[k].Beam[BeamNum].StJdNum != JdNum)
                                    {
                                        P_Lin = this.Floor[k].Beam[BeamNum].GetPt(true);
                                        EndJdNum = this.Floor[k].Beam[BeamNum].StJdNum;
                                    }
                                    else
                                    {
                                        P_Lin = this.Floor[k].Beam[BeamNum].GetPt(false);
                                        EndJdNum = this.Floor[k].Beam[BeamNum].EndJdNum;
                                    }
                                    //如果梁端点位于刚性段范围内

                                    if (MyMath.MathCal.IfIn(this.Floor[k].Column[n].ColumnRec, P_Lin, 0.01) == true)
                                    {
                                        // A beam whose far end also lies inside the column
                                        // rectangle is marked type 3. GetInventBeamSpan2 skips
                                        // type 3 beams when it gathers components.
                                        this.Floor[k].Beam[BeamNum].BeamType = 3;
                                        // The far node is appended to the column's joint list and
                                        // given this column as its zone.
                                        this.Floor[k].Column[n].RigidJd[this.Floor[k].Column[n].RigidJdNum] = EndJdNum;
                                        this.Node[EndJdNum].RigidZu = n;
                                        this.Floor[k].Column[n].RigidJdNum += 1;
                                        // Every other beam at the far node gets this column as its
                                        // zone on the end that meets that node, and is appended to
                                        // RigidBeam.
                                        for (int bn1 = 0; bn1 < this.Node[EndJdNum].BeamNum; bn1++)
                                        {
                                            // The rigid beam itself and beam numbers above BeamNum
                                            // are excluded.
                                            if (this.Node[EndJdNum].Beam[bn1] != BeamNum && this.Node[EndJdNum].Beam[bn1] <= this.Floor[k].BeamNum)
                                            {
                                                //定义零部号
                                                if (this.Floor[k].Beam[this.Node[EndJdNum].Beam[bn1]].StJdNum == EndJdNum)
                                                    this.Floor[k].Beam[this.Node[EndJdNum].Beam[bn1]].StRigidZu = n;
                                                else
                                                    this.Floor[k].Beam[this.Node[EndJdNum].Beam[bn1]].EndRigidZu = n;
                                                //记录零部号
                                                this.Floor[k].Column[n].RigidBeam[this.Floor[k].Column[n].RigidBeamNum] = this.Node[EndJdNum].Beam[bn1];
                                                this.Floor[k].Column[n].RigidBeamNum += 1;
                                            }
                                        }
                                    }
                                }


                            }
                            // Wall elements at the column node get the same far-end treatment. No
                            // type is changed, and no bound check on the wall index is made.
                            for (int wn = 0; wn < this.Node[JdNum].WallEleNum; wn++)
                            {
                                int WallEleNum;
                                WallEleNum = this.Node[JdNum].WallEle[wn];
                                int EndJdNum = 0;
                                MyClass.CMyPoint P_Lin = new MyClass.CMyPoint();
                                // As for beams, the end that is not the column node is the one
                                // tested against the rectangle.
                                if (this.Floor[k].WallEle[WallEleNum].StJdNum != JdNum)
                                {
                                    P_Lin = this.Floor[k].WallEle[WallEleNum].GetPt(true);
                                    EndJdNum = this.Floor[k].WallEle[WallEleNum].StJdNum;

                                }
                                else
                                {
                                    P_Lin = this.Floor[k].WallEle[WallEleNum].GetPt(false);
                                    EndJdNum = this.Floor[k].WallEle[WallEleNum].EndJdNum;
                                }
                                //如果墙元端点位于刚性段范围内
                                if (MyMath.MathCal.IfIn(this.Floor[k].Column[n].ColumnRec, P_Lin, 0.01) == true)
                                {
                                    // The far node is recorded on the column and given this column
                                    // as its zone.
                                    this.Floor[k].Column[n].RigidJd[this.Floor[k].Column[n].RigidJdNum] = EndJdNum;
                                    this.Node[EndJdNum].RigidZu = n;
                                    this.Floor[k].Column[n].RigidJdNum += 1;
                                    // Other wall elements at the far node inherit the zone on
                                    // their matching end and are appended to RigidWallEle.
                                    for (int wn1 = 0; wn1 < this.Node[EndJdNum].WallEleNum; wn1++)
                                    {
                                        // The wall element that reached the column is excluded, so
                                        // it is not linked to its own far node.
                                        if (this.Node[EndJdNum].WallEle[wn1] != WallEleNum)
                                        {
                                            //定义零部号
                                            if (this.Floor[k].WallEle[this.Node[EndJdNum].WallEle[wn1]].StJdNum == EndJdNum)
                                                this.Floor[k].WallEle[this.Node[EndJdNum].WallEle[wn1]].StRigidZu = n;
                                            else
                                                this.Floor[k].WallEle[this.Node[EndJdNum].WallEle[wn1]].EndRigidZu = n;
                                            //记录零部号
                                            this.Floor[k].Column[n].RigidWallEle[this.Floor[k].Column[n].RigidWallEleNum] = this.Node[EndJdNum].WallEle[wn1];
                                            this.Floor[k].Column[n].RigidWallEleNum += 1;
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
