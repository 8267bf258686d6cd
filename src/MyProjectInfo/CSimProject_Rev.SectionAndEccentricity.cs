/*
 * Derives a simplified non-standard section description for a beam span made of several beam
 * segments. It also straightens chains of connected wall segments on each floor, so that joints
 * where the wall thickness changes line up along a common direction. GetBeamSpanSec_Rev gathers
 * the distinct heights, widths, arc heights, section types and azimuths of the span's segments and
 * classifies the span from how many of each there are. CorretWallEleEcc drains each floor's wall
 * numbers through a data container and follows each chain from a node. It filters chains by
 * thickness, bend and deviation tests, then stages corrected endpoints in the Cor fields and
 * copies them into the wall coordinates only when every joint passes. Both methods read the shared
 * Floor, BeamSection and Node collections, and the wall method changes WallEle coordinates in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Classifies a beam span from its segments. Type 0 means a single segment, or segments
        /// alike in width, height, zero arc, section type 1 and azimuth. Type 1 or 2 means a
        /// constant-width straight span whose segments all have section type 30 or 31, with H the
        /// largest height and T the smallest T. Type 5 means a constant-width straight span with
        /// exactly two heights and one step between them. Later tests overwrite earlier ones, so a
        /// span passing both the 30/31 test and the step test ends as 5. If nothing matches, Type
        /// keeps the constructor's value.
        /// </summary>
        public CSimNotStanSec_Rev GetBeamSpanSec_Rev(int FloorNum, CSimBeamSpan_Rev BeamSpan)
        {
            CSimNotStanSec_Rev NotStanSec = new CSimNotStanSec_Rev();
            if (BeamSpan.BeamList.Count == 1)
            {
                NotStanSec.Type = 0;
            }
            else
            {
                // Each of the next five loops builds a list of distinct values over the segments
                // by linear search. BeamSec is used as a 1-based index, hence the -1 into
                // BeamSection. Setting iSubIndex past Count ends the inner search at the first
                // match, so iIndex stays 0 only when the value is new and gets added.
                List<int> HList = new List<int>();
                int iIndex;
                for (int i = 0; i < BeamSpan.BeamList.Count; i++)
                {
                    iIndex = 0;
                    for (int iSubIndex = 0; iSubIndex < HList.Count; iSubIndex++)
                    {
                        if (this.BeamSection[this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].BeamSec - 1].H == HList[iSubIndex])
                        {
                            iIndex++;
                            iSubIndex = HList.Count + 2;
                        }
                    }
                    if (iIndex == 0)
                    {
                        HList.Add(this.BeamSection[this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].BeamSec - 1].H);
                    }
                }

                List<int> BList = new List<int>();
                for (int i = 0; i < BeamSpan.BeamList.Count; i++)
                {
                    iIndex = 0;
                    for (int iSubIndex = 0; iSubIndex < BList.Count; iSubIndex++)
                    {
                        if (this.BeamSection[this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].BeamSec - 1].B == BList[iSubIndex])
                        {
                            iIndex++;
                            iSubIndex = BList.Count + 2;
                        }
                    }
                    if (iIndex == 0)
                    {
                        BList.Add(this.BeamSection[this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].BeamSec - 1].B);
                    }
                }

                // Arc heights are merged within a 0.1 tolerance rather than compared exactly, so
                // 0.0 and 0.05 count as one value, and the first value met is the one stored.
                List<double> HArcList = new List<double>();
                for (int i = 0; i < BeamSpan.BeamList.Count; i++)
                {
                    iIndex = 0;
                    for (int iSubIndex = 0; iSubIndex < HArcList.Count; iSubIndex++)
                    {
                        if (MyMath.MathCal.IsNumAlmostEqual(this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].HArc, HArcList[iSubIndex], 0.1))
                        {
                            iIndex++;
                            iSubIndex = HArcList.Count + 2;
                        }
                    }
                    if (iIndex == 0)
                    {
                        HArcList.Add(this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].HArc);
                    }
                }

                List<int> Type = new List<int>();
                for (int i = 0; i < BeamSpan.BeamList.Count; i++)
                {
                    iIndex = 0;
                    for (int iSubIndex = 0; iSubIndex < Type.Count; iSubIndex++)
                    {
                        if (this.BeamSection[this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].BeamSec - 1].Type == Type[iSubIndex])
                        {
                            iIndex++;
                            iSubIndex = Type.Count + 2;
                        }
                    }
                    if (iIndex == 0)
                    {
                        Type.Add(this.BeamSection[this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].BeamSec - 1].Type);
                    }
                }

                // Azimuths come from each segment's line together with its GetPt(true) point and
                // are also merged within 0.1, so a span whose segments turn gives more than one
                // entry.
                List<double> Azimuth = new List<double>();
                for (int i = 0; i < BeamSpan.BeamList.Count; i++)
                {
                    iIndex = 0;
                    for (int iSubIndex = 0; iSubIndex < Azimuth.Count; iSubIndex++)
                    {
                        if (MyMath.MathCal.IsNumAlmostEqual(MyMath.MathCal.GetAzimuth(this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].GetLine(),
                            this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].GetPt(true)), Azimuth[iSubIndex], 0.1))
                        {
                            iIndex++;
                            iSubIndex = Azimuth.Count + 2;
                        }
                    }
                    if (iIndex == 0)
                    {
                        Azimuth.Add(MyMath.MathCal.GetAzimuth(this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].GetLine(),
                            this.Floor[FloorNum].Beam[BeamSpan.BeamList[i]].GetPt(true)));
                    }
                }

                // Counts the places where neighbouring segments, in BeamList order, differ in
                // height. Heights 600, 600, 800, 800 give one change, while 600, 800, 600 give two
                // even though both have two distinct heights; this is what tells a single step
                // from an alternating profile in the type 5 test.
                int iHChangeNum = 0;
                for (int i1 = 0; i1 < (BeamSpan.BeamList.Count - 1); i1++)
                {
                    if (!(this.BeamSection[this.Floor[FloorNum].Beam[BeamSpan.BeamList[i1]].BeamSec - 1].H ==
                        this.BeamSection[this.Floor[FloorNum].Beam[BeamSpan.BeamList[i1 + 1]].BeamSec - 1].H))
                    {
                        iHChangeNum++;
                    }
                }
                // First test: all five lists must hold a single value, that arc height must be
                // about 0 (within 0.01) and the only section type must be 1. iCount counts the
                // tests and iConform the passes, so the span qualifies only when they are equal.
                int iConform = 0;
                int iCount = 0;

                if (BList.Count == 1)
                {
                    iConform++;
                }
                iCount++;
                if (HList.Count == 1)
                {
                    iConform++;
                }
                iCount++;
                if (HArcList.Count == 1 && MyMath.MathCal.IsNumAlmostEqual(HArcList[0], 0, 0.01))
                {
                    iConform++;
                }
                iCount++;
                if (Type.Count == 1 && Type[0] == 1)
                {
                    iConform++;
                }
                iCount++;
                if (Azimuth.Count == 1)
                {
                    iConform++;
                }
                iCount++;
                if (iCount == iConform)
                {
                    NotStanSec.Type = 0;
                }
                // Second test, with both counters reset: one width, a straight span and a single
                // section type of 30 or 31. Heights may vary here.
                iCount = 0;
                iConform = 0;
                if (BList.Count == 1)
                {
                    iConform++;
                }
                iCount++;
                if (HArcList.Count == 1 && MyMath.MathCal.IsNumAlmostEqual(HArcList[0], 0, 0.01))
                {
                    iConform++;
                }
                iCount++;
                if ((Type.Count == 1 && Type[0] == 30) || (Type.Count == 1 && Type[0] == 31))
                {
                    iConform++;
                }
                iCount++;
                if (iCount == iConform)
                {
                    // Type[0] is the one section type, since the test required Type.Count == 1. B
                    // comes from the first segment, which equals every other because BList holds
                    // one value. H starts at 0 and T at 999999, so the loop leaves the greatest
                    // height and smallest T; heights 500 and 700 with T 10 and 8 give H 700 and T
                    // 8.
                    if (Type[0] == 30)
                    {
                        NotStanSec.Type = 1;
                    }
                    else
                    {
                        NotStanSec.Type = 2;
                    }

                    NotStanSec.B = BeamSection[Floor[FloorNum].Beam[BeamSpan.BeamList[0]].BeamSec - 1].B;
                    NotStanSec.H = 0;
                    NotStanSec.T = 999999;
                    for (int i = 0; i < BeamSpan.BeamList.Count; i++)
                    {
                        NotStanSec.H = Math.Max(BeamSection[Floor[FloorNum].Beam[BeamSpan.BeamList[i]].BeamSec - 1].H, NotStanSec.H);
                        NotStanSec.T = Math.Min(BeamSection[Floor[FloorNum].Beam[BeamSpan.BeamList[i]].BeamSec - 1].T, NotStanSec.T);
                    }
                }
                // Third test: one width, a straight span, exactly two distinct heights and exactly
                // one change between neighbours, that is a single depth step along the span.
                iCount = 0;
                iConform = 0;
                if (BList.Count == 1)
                {
                    iConform++;
                }
                iCount++;
                if (HArcList.Count == 1 && MyMath.MathCal.IsNumAlmostEqual(HArcList[0], 0, 0.01))
                {
                    iConform++;
                }
                iCount++;
                if (HList.Count == 2)
                {
                    iConform++;
                }
                iCount++;
                if (iHChangeNum == 1)
                {
                    iConform++;
                }
                iCount++;
                if (iCount == iConform)
                {
                    // HList keeps values in first-seen order, so H is the height before the step
                    // and H1 the height after it; heights 600, 600, 800 give H 600 and H1 800.
                    NotStanSec.Type = 5;
                    NotStanSec.B = BeamSection[Floor[FloorNum].Beam[BeamSpan.BeamList[0]].BeamSec - 1].B;
                    NotStanSec.H = HList[0];
                    NotStanSec.H1 = HList[1];
                }
            }
            return NotStanSec;
        }
        /// <summary>
        /// For each floor from 1 to FloorNum, finds runs of wall segments joined end to end. When a
        /// run both changes thickness and bends, it moves the run's joint points so the segments
        /// align along one direction. If any joint would move too far, the run is left as it was.
        /// </summary>
        public void CorretWallEleEcc()
        {
            for (int iFloor = 1; iFloor <= this.FloorNum; iFloor++)
            {
                // The container is loaded with wall numbers 1 through WallEleNum for this floor,
                // and the value returned by ShowData is taken as the wall to handle next.
                MyClass.CDataContainer con = new MyClass.CDataContainer();
                con.SetContainer(1, this.Floor[iFloor].WallEleNum);
                // The loop has no increment and runs while con.Content is at least 1. It moves
                // forward only through the container changes made by DataDecrease and by the
                // helper calls that receive con by reference.
                for (int i0 = 1; i0 <= con.Content; )
                {
                    int iWall = con.ShowData();
                    int iLinkState = 0;
                    int iJd = 0;
                    // GetWallLinkState0 reports through its ref arguments how the wall connects.
                    // State 0 is treated as a lone wall, and state 1 supplies in iJd the node
                    // where a chain starts; no other state is acted on here.
                    this.GetWallLinkState0(iFloor, iWall, ref iLinkState,
                        ref iJd, ref con);
                    if (iLinkState == 0)//仅有一个关联墙段
                    {
                        // A lone wall has nothing to align with, so it is only taken out of the
                        // container.
                        con.DataDecrease(iWall);
                    }
                    else
                    if (iLinkState == 1)//有一个关联节点
                    {
                        // WallIndice collects the chain's walls in order and JdIndice its nodes,
                        // starting with iJd. Each pass of the walk adds one wall and one node, so
                        // JdIndice ends with one more entry than WallIndice, and JdIndice[k + 1]
                        // is the joint between WallIndice[k] and WallIndice[k + 1].
                        List<int> WallIndice = new List<int>();
                        List<int> JdIndice = new List<int>();
                        int iStartJd = 0;
                        int iEndJd = 0;
                        iStartJd = iJd;
                        int iCntWall = iWall;
                        int iCntJd = iJd;
                        // iLinkWall starts at 1 only so the while loop runs at least once;
                        // GetLinkWallNum0 overwrites it on every pass.
                        int iLinkWall = 1;
                        int iLinkWall_NextWall = 0;
                        int iLinkWall_NextJd = 0;
                        JdIndice.Add(iJd);
                        while (iLinkWall != 0)
                        {
                            // Given the current wall and the node it was entered from,
                            // GetLinkWallNum0 sets iLinkWall to 0 when the chain ends here.
                            // Otherwise it supplies the next wall and the node to continue from.
                            this.GetLinkWallNum0(iFloor, iCntWall, iCntJd,
                                ref iLinkWall, ref iLinkWall_NextWall,
                                ref iLinkWall_NextJd, ref con);
                            WallIndice.Add(iCntWall);
                            if (iLinkWall == 0)
                            {
                                // At the chain's end, the last node is whichever end of the
                                // current wall is not the node it was entered from.
                                int iStartJd1 = this.Floor[iFloor].WallEle[iCntWall].StJdNum;
                                int iEndJd1 = this.Floor[iFloor].WallEle[iCntWall].EndJdNum;
                                if (iStartJd1 == iCntJd)
                                {
                                    iEndJd = iEndJd1;
                                    JdIndice.Add(iEndJd1);
                                }
                                else
                                {
                                    iEndJd = iStartJd1;
                                    JdIndice.Add(iStartJd1);
                                }
                            }
                            else
                            {
                                iCntWall = iLinkWall_NextWall;
                                iCntJd = iLinkWall_NextJd;
                                JdIndice.Add(iLinkWall_NextJd);
                            }
                        }

                        #region 将接续的墙的编号从列表中删除
                        // Every wall of the chain is removed from the container so that none of
                        // them is handled again as the start of another chain.
                        for (int iCon = 0; iCon < WallIndice.Count; iCon++)
                        {
                            con.DataDecrease(WallIndice[iCon]);
                        }
                        #endregion

                        #region 判断接续的墙是否截面或角度不同
                        // A chain is a candidate only if some wall's thickness B differs from the
                        // first wall's; a chain of one thickness is left untouched.
                        bool ifCorrect = false;
                        for (int ii = 1; ii < WallIndice.Count; ii++)
                        {
                            if (this.Floor[iFloor].WallEle[WallIndice.First()].B != this.Floor[iFloor].WallEle[WallIndice[ii]].B)
                            {
                                ifCorrect = true;
                                ii = WallIndice.Count + 2;
                            }
                        }

                        if (ifCorrect)
                        {
                            // The candidate stays only if some wall's angle differs from the first
                            // wall's by at least 0.2. If all walls are collinear within that
                            // tolerance, there is no bend to correct and ifCorrect is cleared.
                            int iCount = 0;
                            double dAzimuth = MyMath.MathCal.GetAng(this.Floor[iFloor].WallEle[WallIndice.First()].GetLine());
                            for (int i = 1; i < WallIndice.Count; i++)
                            {
                                double dAzi = MyMath.MathCal.GetAng(this.Floor[iFloor].WallEle[WallIndice[i]].GetLine());
                                if (Math.Abs(dAzimuth - dAzi) >= 0.2 || Math.Abs(dAzimuth - dAzi) >= 179.8)
                                {
                                    iCount++;
                                    i = WallIndice.Count + 2;
                                }
                            }
                            if (iCount == 0)
                            {
                                ifCorrect = false;
                            }
                        }
                        #endregion

                        #region 判断接续墙是否与基础墙偏离过大（要求：最大偏离值不大于两端墙较大墙厚的一半加上中间墙最大墙厚的一半）
                        if (ifCorrect)
                        {
                            // The straight line from the chain's first node to its last node is
                            // the reference. Distance becomes the largest offset of any inner node
                            // from that line, and iMidWallB the largest thickness among the walls
                            // after the first.
                            MyClass.CMyLine TestLine = new MyClass.CMyLine(
                                this.Node[JdIndice.First()].GetPoint(), this.Node[JdIndice.Last()].GetPoint());
                            double Distance = 0;
                            int iMidWallB = 0;
                            for (int i = 1; i < JdIndice.Count - 1; i++)
                            {
                                double dDist = MyMath.MathCal.CalDist(TestLine, this.Node[JdIndice[i]].GetPoint(), 0.001);
                                if (dDist > Distance)
                                {
                                    Distance = dDist;
                                }
                                if (this.Floor[iFloor].WallEle[WallIndice[i]].B > iMidWallB)
                                {
                                    iMidWallB = (int)this.Floor[iFloor].WallEle[WallIndice[i]].B;
                                }
                            }
                            // The chain is rejected when that offset exceeds half the larger
                            // end-wall thickness plus half of iMidWallB. With end walls 200 and
                            // 300 thick and iMidWallB 250, the limit is 150 + 125 = 275, so an
                            // inner node 300 away rejects the chain.
                            if (Distance > ((Math.Max(this.Floor[iFloor].WallEle[WallIndice.First()].B,
                                this.Floor[iFloor].WallEle[WallIndice.Last()].B)) / 2.0 + iMidWallB / 2))
                            {
                                ifCorrect = false;
                            }
                        }
                        #endregion

                        #region 调节仅弯折的内部墙肢
                        if (ifCorrect)
                        {
                            // dSubAzimuth is the target direction, and -1 marks that none has been
                            // found. It is taken from the first wall when the first two walls
                            // share a thickness, and otherwise from the last wall when the last
                            // two do.
                            double dSubAzimuth = -1;
                            if (this.Floor[iFloor].WallEle[WallIndice[0]].B ==
                                this.Floor[iFloor].WallEle[WallIndice[1]].B)
                            {
                                dSubAzimuth = MyMath.MathCal.GetAng(
                                    this.Floor[iFloor].WallEle[WallIndice[0]].GetLine());
                            }
                            else if (this.Floor[iFloor].WallEle[WallIndice[WallIndice.Count-2]].B ==
                                this.Floor[iFloor].WallEle[WallIndice.Last()].B)
                            {
                                dSubAzimuth = MyMath.MathCal.GetAng(
                                    this.Floor[iFloor].WallEle[WallIndice.Last()].GetLine());
                            }
                            else
                            {
                                // With five or more walls and no matching pair at either end, the
                                // first run of three consecutive equal-thickness walls, searched
                                // from the second wall, supplies the direction of its middle wall.
                                if (WallIndice.Count >= 5)
                                {
                                    for (int i = 1; i < WallIndice.Count - 2; i++)
                                    {
                                        if (this.Floor[iFloor].WallEle[WallIndice[i]].B ==
                                            this.Floor[iFloor].WallEle[WallIndice[i + 1]].B &&
                                            this.Floor[iFloor].WallEle[WallIndice[i + 1]].B ==
                                            this.Floor[iFloor].WallEle[WallIndice[i + 2]].B)
                                        {
                                            dSubAzimuth = MyMath.MathCal.GetAng(
                                                this.Floor[iFloor].WallEle[WallIndice[i + 1]].GetLine());
                                            i = WallIndice.Count + 2;
                                        }
                                    }
                                }
                            }
                            // Walks the joints starting from the first node. At each joint, a line
                            // at dSubAzimuth through ntestPoint is combined with the joint node to
                            // give newLine1. Its start becomes the corrected end of wall ii at
                            // that joint and its end the corrected end of wall ii + 1, and the
                            // walk continues from newLine1.GetPoint(false).
                            if (dSubAzimuth >= 0)
                            {
                                MyClass.CMyPoint ntestPoint = new MyClass.CMyPoint();
                                bool decid = true;
                                for (int ii = 0; ii < WallIndice.Count - 1; ii++)
                                {
                                    if (ii == 0)
                                    {
                                        ntestPoint = this.Node[JdIndice[0]].GetPoint();
                                    }
                                    MyClass.CMyLine newLine0 = MyMath.MathCal.GetTheLine(ntestPoint, dSubAzimuth);
                                    MyClass.CMyLine newLine1 = MyMath.MathCal.GetTheLine(newLine0,
                                        this.Node[JdIndice[ii + 1]].GetPoint());
                                    double dLength = newLine1.GetLineLong();
                                    // A joint is accepted when newLine1 is shorter than the
                                    // thickness difference of its two walls plus 5; for walls 200
                                    // and 300 thick the limit is 105.
                                    if (dLength < Math.Abs(
                                        this.Floor[iFloor].WallEle[WallIndice[ii]].B - 
                                        this.Floor[iFloor].WallEle[WallIndice[ii + 1]].B) + 5)
                                    {
                                        // A length of 0.2 or less needs no shift, so no Cor fields
                                        // are set for this joint and the next line starts from the
                                        // node itself.
                                        if (dLength > 0.2)
                                        {
                                            // Which end of each wall receives the corrected point
                                            // depends on whether that wall's start node is the
                                            // joint; if it is not, the wall's end point is
                                            // corrected.
                                            if (this.Floor[iFloor].WallEle[WallIndice[ii]].StJdNum ==
                                                JdIndice[ii + 1])
                                            {
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].ifStCor = true;
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].CorStx = newLine1.Stx;
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].CorSty = newLine1.Sty;
                                            }
                                            else
                                            {
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].ifEndCor = true;
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].CorEndx = newLine1.Stx;
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].CorEndy = newLine1.Sty;
                                            }

                                            if (this.Floor[iFloor].WallEle[WallIndice[ii + 1]].StJdNum ==
                                                JdIndice[ii + 1])
                                            {
                                                this.Floor[iFloor].WallEle[WallIndice[ii + 1]].ifStCor = true;
                                                this.Floor[iFloor].WallEle[WallIndice[ii + 1]].CorStx = newLine1.Endx;
                                                this.Floor[iFloor].WallEle[WallIndice[ii + 1]].CorSty = newLine1.Endy;
                                            }
                                            else
                                            {
                                                this.Floor[iFloor].WallEle[WallIndice[ii + 1]].ifEndCor = true;
                                                this.Floor[iFloor].WallEle[WallIndice[ii + 1]].CorEndx = newLine1.Endx;
                                                this.Floor[iFloor].WallEle[WallIndice[ii + 1]].CorEndy = newLine1.Endy;
                                            }
                                            ntestPoint = newLine1.GetPoint(false);
                                        }
                                        else
                                        {
                                            ntestPoint = this.Node[JdIndice[ii + 1]].GetPoint();
                                        }
                                    }
                                    else
                                    {
                                        // One joint over the limit abandons the whole chain. The
                                        // correction flags set so far, all on walls 0 to ii, are
                                        // cleared and the joint loop is ended.
                                        for (int i = 0; i <= ii; i++)
                                        {
                                            this.Floor[iFloor].WallEle[WallIndice[i]].ifStCor = false;
                                            this.Floor[iFloor].WallEle[WallIndice[i]].ifEndCor = false;
                                        }
                                        decid = false;
                                        ii = WallIndice.Count + 2;
                                    }
                                }
                                // Corrections are staged in the Cor fields and copied into the
                                // wall coordinates only here, after every joint has passed, so a
                                // rejected chain keeps its original geometry.
                                if (decid)
                                {
                                    for (int ii = 0; ii < WallIndice.Count; ii++)
                                    {
                                        if (this.Floor[iFloor].WallEle[WallIndice[ii]].ifStCor == true)
                                        {
                                            this.Floor[iFloor].WallEle[WallIndice[ii]].Stx = 
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].CorStx;
                                            this.Floor[iFloor].WallEle[WallIndice[ii]].Sty =
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].CorSty;
                                        }
                                        if (this.Floor[iFloor].WallEle[WallIndice[ii]].ifEndCor == true)
                                        {
                                            this.Floor[iFloor].WallEle[WallIndice[ii]].Endx =
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].CorEndx;
                                            this.Floor[iFloor].WallEle[WallIndice[ii]].Endy =
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].CorEndy;
                                        }
                                    }
                                }
                            }
                            else//通过试算确定不完全平行的墙肢的方向，然后再判断
                            {
                                // With no direction from equal-thickness neighbours, candidate
                                // directions are gathered from members meeting at the chain's
                                // nodes. TestAngleList takes beams and TestAngleList0 takes walls
                                // outside the chain, in both cases only those whose GetAngDist_90
                                // against the end-to-end line is below 30. An angle within 0.2 of
                                // an existing entry raises that entry's count instead of being
                                // added, and the entry keeps its first angle.
                                List<MyClass.CMyExtendDouble> TestAngleList = new List<MyClass.CMyExtendDouble>();
                                List<MyClass.CMyExtendDouble> TestAngleList0 = new List<MyClass.CMyExtendDouble>();
                                MyClass.CMyLine TryAngleLine = new MyClass.CMyLine(
               this.Node[JdIndice.First()].GetPoint(), this.Node[JdIndice.Last()].GetPoint());
                                for (int i = 0; i < JdIndice.Count; i++)
                                {
                                    for (int j = 0; j < this.Node[JdIndice[i]].BeamNum; j++)
                                    {
                                        MyClass.CMyLine TryAngle = this.Floor[iFloor].Beam[this.Node[JdIndice[i]].Beam[j]].GetLine();
                                        if (MyMath.MathCal.GetAngDist_90(TryAngleLine, TryAngle) < 30)
                                        {
                                            bool case_exist = false;
                                            MyClass.CMyExtendDouble one = new MyClass.CMyExtendDouble(
                                                MyMath.MathCal.GetAng(TryAngle), 1);
                                            foreach (MyClass.CMyExtendDouble ss in TestAngleList)
                                            {
                                                if (MyMath.MathCal.IsNumAlmostEqual(one.Dou, ss.Dou, 0.2))
                                                {
                                                    case_exist = true;
                                                    ss.Num = ss.Num + 1;
                                                    break;
                                                }
                                            }
                                            if (case_exist == false)
                                            {
                                                TestAngleList.Add(one);
                                            }
                                        }
                                    }
                                    for (int j = 0; j < this.Node[JdIndice[i]].WallEleNum; j++)
                                    {
                                        if (WallIndice.Contains(this.Node[JdIndice[i]].WallEle[j]) == false)
                                        {
                                            MyClass.CMyLine TryAngle =
                                                this.Floor[iFloor].WallEle[this.Node[JdIndice[i]].WallEle[j]].GetLine();
                                            if (MyMath.MathCal.GetAngDist_90(TryAngleLine, TryAngle) < 30)
                                            {
                                                bool case_exist = false;
                                                MyClass.CMyExtendDouble one = new MyClass.CMyExtendDouble(
                                                    MyMath.MathCal.GetAng(TryAngle), 1);
                                                foreach (MyClass.CMyExtendDouble ss in TestAngleList0)
                                                {
                                                    if (MyMath.MathCal.IsNumAlmostEqual(one.Dou, ss.Dou, 0.2))
                                                    {
                                                        case_exist = true;
                                                        ss.Num = ss.Num + 1;
                                                        break;
                                                    }
                                                }
                                                if (case_exist == false)
                                                {
                                                    TestAngleList0.Add(one);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Both lists are ordered by how often each angle occurred, most
                                // frequent first; List.Sort does not keep the original order of
                                // equal counts.
                                TestAngleList0.Sort((MyClass.CMyExtendDouble a, MyClass.CMyExtendDouble b)
                                    => b.Num.CompareTo(a.Num));
                                TestAngleList.Sort((MyClass.CMyExtendDouble a, MyClass.CMyExtendDouble b)
                                    => b.Num.CompareTo(a.Num));
                                // Each candidate is turned by 90 degrees, subtracting when it is
                                // 90 or more and adding otherwise. For example, 30 becomes 120 and
                                // 135 becomes 45.
                                foreach (MyClass.CMyExtendDouble St in TestAngleList0)
                                {
                                    if (St.Dou >= 90)
                                    {
                                        St.Dou = St.Dou - 90;
                                    }
                                    else
                                    {
                                        St.Dou = St.Dou + 90;
                                    }
                                }
                                foreach (MyClass.CMyExtendDouble St in TestAngleList)
                                {
                                    if (St.Dou >= 90)
                                    {
                                        St.Dou = St.Dou - 90;
                                    }
                                    else
                                    {
                                        St.Dou = St.Dou + 90;
                                    }
                                }
                                // Directions from walls are tried before directions from beams.
                                // Each candidate runs the same joint walk as above, and a failed
                                // candidate clears its flags before the next one is tried.
                                TestAngleList0.AddRange(TestAngleList);
                                for (int PrjAngle = 0; PrjAngle < TestAngleList0.Count; PrjAngle++)
                                {
                                    dSubAzimuth = TestAngleList0[PrjAngle].Dou;
                                    MyClass.CMyPoint ntestPoint = new MyClass.CMyPoint();
                                    bool decid = true;
                                    for (int ii = 0; ii < WallIndice.Count - 1; ii++)
                                    {
                                        if (ii == 0)
                                        {
                                            ntestPoint = this.Node[JdIndice[0]].GetPoint();
                                        }
                                        MyClass.CMyLine newLine0 = MyMath.MathCal.GetTheLine(ntestPoint, dSubAzimuth);
                                        MyClass.CMyLine newLine1 = MyMath.MathCal.GetTheLine(newLine0,
                                            this.Node[JdIndice[ii + 1]].GetPoint());
                                        double dLength = newLine1.GetLineLong();
                                        if (dLength < Math.Abs(
                                            this.Floor[iFloor].WallEle[WallIndice[ii]].B - 
                                            this.Floor[iFloor].WallEle[WallIndice[ii + 1]].B) + 5)
                                        {
                                            if (dLength > 0.2)
                                            {
                                                if (this.Floor[iFloor].WallEle[WallIndice[ii]].StJdNum ==
                                                    JdIndice[ii + 1])
                                                {
                                                    this.Floor[iFloor].WallEle[WallIndice[ii]].ifStCor = true;
                                                    this.Floor[iFloor].WallEle[WallIndice[ii]].CorStx = newLine1.Stx;
                                                    this.Floor[iFloor].WallEle[WallIndice[ii]].CorSty = newLine1.Sty;
                                                }
                                                else
                                                {
                                                    this.Floor[iFloor].WallEle[WallIndice[ii]].ifEndCor = true;
                                                    this.Floor[iFloor].WallEle[WallIndice[ii]].CorEndx = newLine1.Stx;
                                                    this.Floor[iFloor].WallEle[WallIndice[ii]].CorEndy = newLine1.Sty;
                                                }

                                                if (this.Floor[iFloor].WallEle[WallIndice[ii + 1]].StJdNum ==
                                                    JdIndice[ii + 1])
                                                {
                                                    this.Floor[iFloor].WallEle[WallIndice[ii + 1]].ifStCor = true;
                                                    this.Floor[iFloor].WallEle[WallIndice[ii + 1]].CorStx = newLine1.Endx;
                                                    this.Floor[iFloor].WallEle[WallIndice[ii + 1]].CorSty = newLine1.Endy;
                                                }
                                                else
                                                {
                                                    this.Floor[iFloor].WallEle[WallIndice[ii + 1]].ifEndCor = true;
                                                    this.Floor[iFloor].WallEle[WallIndice[ii + 1]].CorEndx = newLine1.Endx;
                                                    this.Floor[iFloor].WallEle[WallIndice[ii + 1]].CorEndy = newLine1.Endy;
                                                }
                                                ntestPoint = newLine1.GetPoint(false);
                                            }
                                            else
                                            {
                                                ntestPoint = this.Node[JdIndice[ii + 1]].GetPoint();
                                            }
                                        }
                                        else
                                        {
                                            for (int i = 0; i <= ii; i++)
                                            {
                                                this.Floor[iFloor].WallEle[WallIndice[i]].ifStCor = false;
                                                this.Floor[iFloor].WallEle[WallIndice[i]].ifEndCor = false;
                                            }
                                            decid = false;
                                            ii = WallIndice.Count + 2;
                                        }
                                    }
                                    if (decid)
                                    {
                                        for (int ii = 0; ii < WallIndice.Count; ii++)
                                        {
                                            if (this.Floor[iFloor].WallEle[WallIndice[ii]].ifStCor == true)
                                            {
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].Stx =
                                                    this.Floor[iFloor].WallEle[WallIndice[ii]].CorStx;
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].Sty =
                                                    this.Floor[iFloor].WallEle[WallIndice[ii]].CorSty;
                                            }
                                            if (this.Floor[iFloor].WallEle[WallIndice[ii]].ifEndCor == true)
                                            {
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].Endx =
                                                    this.Floor[iFloor].WallEle[WallIndice[ii]].CorEndx;
                                                this.Floor[iFloor].WallEle[WallIndice[ii]].Endy =
                                                    this.Floor[iFloor].WallEle[WallIndice[ii]].CorEndy;
                                            }
                                        }
                                        // The first candidate whose walk passes is applied and
                                        // ends the search. If none passes, the chain keeps its
                                        // original geometry.
                                        PrjAngle = TestAngleList0.Count + 2;
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
        }
    }
}
