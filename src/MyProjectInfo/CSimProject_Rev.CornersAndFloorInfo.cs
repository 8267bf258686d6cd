/*
 * Moves wall ends in the calculation model, which is held in the Floor and Node arrays, and
 * exchanges data between that model and a Revit document. CorrectWallElePosi_Rev visits each wall
 * end that is not yet flagged and asks IfNeedCorL whether an L-shaped correction applies. If so,
 * it collects the stacked nodes from GetVerJdNumsByWall, gets candidate points from GetCorLPt,
 * picks one, and projects the matching wall ends onto it. GetWholeFloorInfo_Rev, or one of the
 * single-level loaders, fills Floor_Rev from Revit levels. WholeFloorMapp_Rev then matches those
 * levels by elevation and writes reinforcement results into element parameters, while Exchange_Rev
 * reorders geometry joins on one floor.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB.Structure;
using MyClass;
using MyMath;
using MyWindows;
using MyWindows2;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        #region BIMI与Revit双向映射策略

        //根据当前层号与节点号，判断是否需要生产L形柱。0不需要；1需要生成；-1则需要反向生成
        public int IfNeedCorL(int FloorNum, int WallNum, int JdNum)
        {
            // Stays 0 unless one of the two node patterns below matches and a beam at the node is
            // perpendicular to the wall. Both patterns need ZuJd to be 0, so a node that has a
            // column never gets a correction.
            int result = 0;
            //条件1：墙节点处连接梁，且只有一根梁
            if (Node[JdNum].WallNum == 1 && Node[JdNum].ZuJd == 0)
            {
                // Only the first perpendicular beam matters. Setting i past BeamNum ends the loop,
                // because none of the later beams could change the result.
                for (int i = 0; i < Node[JdNum].BeamNum; i++)
                {
                    CMyLine WallLine = Floor[FloorNum].Wall[WallNum].GetLine();
                    CMyLine BeamLine = Floor[FloorNum].Beam[Node[JdNum].Beam[i]].GetLine();
                    if (MathCal.IfVertical(WallLine, BeamLine) == true)
                    {
                        result = 1;
                        i = Node[JdNum].BeamNum + 2;
                    }
                }
            }

            //条件2：墙节点处共有两根同向的墙
            else if (Node[JdNum].WallNum == 2 && Node[JdNum].ZuJd == 0)
            {
                // The node's two walls must be parallel within a tolerance of 0.1, which means the
                // wall continues straight through the node.
                int WallNum1 = Node[JdNum].Wall[0];
                int WallNum2 = Node[JdNum].Wall[1];
                // The perpendicular test below uses the line of the calling wall, WallNum, and not
                // WallNum1. So the beam has to be perpendicular to the wall being corrected.
                if (MyMath.MathCal.IfParallel(Floor[FloorNum].Wall[WallNum1].GetLine(), Floor[FloorNum].Wall[WallNum2].GetLine(), 0.1) == true)
                {
                    for (int i = 0; i < Node[JdNum].BeamNum; i++)
                    {
                        CMyLine WallLine = Floor[FloorNum].Wall[WallNum].GetLine();
                        CMyLine BeamLine = Floor[FloorNum].Beam[Node[JdNum].Beam[i]].GetLine();
                        // Once a perpendicular beam is found, the sign depends on thickness. If
                        // the calling wall's B is at least the larger B of the two walls minus
                        // 0.1, the result is 1; otherwise it is -1. Example: for walls with B of
                        // 200 and 250, the 250 wall gets 1, and the 200 wall gets -1 because 200 <
                        // 249.9.
                        if (MyMath.MathCal.IfVertical(WallLine, BeamLine) == true)
                        {
                            //判断求出来的最小点是否是墙与墙的中点
                            if (Floor[FloorNum].Wall[WallNum].B >= Math.Max(Floor[FloorNum].Wall[WallNum1].B, Floor[FloorNum].Wall[WallNum2].B) - 0.1)
                            {
                                result = 1;
                            }
                            else
                            {
                                result = -1;
                            }
                            // This forces the loop to end, so the first perpendicular beam decides
                            // the sign.
                            i = Node[JdNum].BeamNum + 2;
                        }
                    }
                }
            }
            return result;
        }

        //根据工程信息，判断当前节点位置。CorDir为1是x正向；CorDir为2是y正向
        public CMyExtendPoint GetCorLPt(CMyExtendNum JdNum, CMyPoint PtBase, int CorDir)
        {
            // Stays null when the node has neither one nor two walls, when a wall index fails the
            // bound check, or when no beam at the node is perpendicular to the wall.
            // CorrectWallElePosi_Rev drops null results.
            CMyExtendPoint result = null;
            if (Node[JdNum.Num].WallNum == 1)
            {
                for (int i = 0; i < Node[JdNum.Num].BeamNum; i++)
                {
                    int WallNum = Node[JdNum.Num].Wall[0];
                    // Wall indices up to WallNum count as valid, which matches the 1-based wall
                    // loops elsewhere in this class.
                    if (WallNum <= Floor[JdNum.Floor].WallNum)
                    {
                        CMyLine WallLine = Floor[JdNum.Floor].Wall[WallNum].GetLine();
                        CMyLine BeamLine = Floor[JdNum.Floor].Beam[Node[JdNum.Num].Beam[i]].GetLine();
                        if (MyMath.MathCal.IfVertical(WallLine, BeamLine) == true)
                        {
                            // Callers pass the IfNeedCorL result, 1 or -1, as CorDir. So -1 goes
                            // to the else branch, which calls GetCross with false.
                            if (CorDir == 1)
                            {
                                CMyPoint Pt = MathCal.GetCross(WallLine, Floor[JdNum.Floor].Beam[Node[JdNum.Num].Beam[i]], PtBase, true);
                                // Dist is the plane distance from the wall end PtBase to the
                                // crossing point. The caller sorts the candidates by this value.
                                result = new CMyExtendPoint(Pt, MathCal.CalDist(Pt, PtBase), 0, false);
                            }
                            else
                            {
                                CMyPoint Pt = MathCal.GetCross(WallLine, Floor[JdNum.Floor].Beam[Node[JdNum.Num].Beam[i]], PtBase, false);
                                result = new CMyExtendPoint(Pt, MathCal.CalDist(Pt, PtBase), 0, false);
                            }
                            // The first perpendicular beam gives the point, and the remaining
                            // beams are skipped.
                            i = Node[JdNum.Num].BeamNum + 2;
                        }
                    }
                }
            }
            else if (Node[JdNum.Num].WallNum == 2)
            {
                int WallNum1 = Node[JdNum.Num].Wall[0];
                int WallNum2 = Node[JdNum.Num].Wall[1];
                if (WallNum1 <= Floor[JdNum.Floor].WallNum && WallNum2 <= Floor[JdNum.Floor].WallNum)
                {
                    // With two walls, the point is built only when they are parallel within 0.1,
                    // and WallNum1's line stands in for both.
                    if (MyMath.MathCal.IfParallel(Floor[JdNum.Floor].Wall[WallNum1].GetLine(), Floor[JdNum.Floor].Wall[WallNum2].GetLine(), 0.1) == true)
                    {
                        for (int i = 0; i < Node[JdNum.Num].BeamNum; i++)
                        {
                            CMyLine WallLine = Floor[JdNum.Floor].Wall[WallNum1].GetLine();
                            CMyLine BeamLine = Floor[JdNum.Floor].Beam[Node[JdNum.Num].Beam[i]].GetLine();
                            if (MyMath.MathCal.IfVertical(WallLine, BeamLine) == true)
                            {
                                if (CorDir == 1)
                                {
                                    CMyPoint Pt = MathCal.GetCross(WallLine, Floor[JdNum.Floor].Beam[Node[JdNum.Num].Beam[i]], PtBase, true);
                                    result = new CMyExtendPoint(Pt, MathCal.CalDist(Pt, PtBase), 0, false);
                                }
                                else
                                {
                                    CMyPoint Pt = MathCal.GetCross(WallLine, Floor[JdNum.Floor].Beam[Node[JdNum.Num].Beam[i]], PtBase, false);
                                    result = new CMyExtendPoint(Pt, MathCal.CalDist(Pt, PtBase), 0, false);
                                }
                                i = Node[JdNum.Num].BeamNum + 2;
                            }
                        }
                    }
                }
            }

            return result;
        }

        //根据所在楼层和节点号，遍历从下往上的节点（包含底层元素）
        public List<CMyExtendNum> GetVerJdNumsByWall(int FloorNum, int JdNum)
        {
            // Collects the start node first. Then it adds the nodes reached while stepping down
            // one floor at a time, and then those reached stepping up. Each entry pairs a node
            // number with the floor it is on.
            List<CMyExtendNum> result = new List<CMyExtendNum>();
            bool If = true;
            int Num = FloorNum;
            int JdN = JdNum;
            // Downward walk: each pass records the current node if it has a wall element, then
            // follows that element's bottom node, StJdNum_d or EndJdNum_d, to the floor below.
            while (If == true)
            {
                if (Node[JdN].WallEleNum > 0)
                {
                    CMyExtendNum Item = new CMyExtendNum();
                    Item.Num = JdN;
                    Item.Floor = Num;
                    result.Add(Item);
                    //为构件的底节点
                    if (Floor[Num].WallEleNum >= Node[JdN].WallEle[0])
                    {
                        // A node is either the start or the end of its element. The matching
                        // bottom end is chosen so the walk stays on the same vertical line.
                        if (Floor[Num].WallEle[Node[JdN].WallEle[0]].StJdNum == JdN)
                        {
                            JdN = Floor[Num].WallEle[Node[JdN].WallEle[0]].StJdNum_d;
                            Num--;
                        }
                        else
                        {
                            JdN = Floor[Num].WallEle[Node[JdN].WallEle[0]].EndJdNum_d;
                            Num--;
                        }
                    }
                    else
                    {
                        Num--;
                    }
                }
                else
                {
                    If = false;
                }
                // Floor 0 is never visited. The walk stops after recording floor 1, or sooner,
                // when a node has no wall element.
                if (Num <= 0)
                {
                    If = false;
                }
            }
            If = true;
            Num = FloorNum;
            JdN = JdNum;
            // Upward walk: the start node is not added again. Each later node is added only after
            // the step to the upper floor has found it through WallEle_d.
            while (If == true)
            {
                if (Node[JdN].WallEleNum_d > 0)
                {
                    // The second loop starts again from the original node and steps up one floor
                    // at a time, until Num reaches the top floor of the project.
                    Num++;
                    // If the upper floor's element index is out of range, nothing is added for
                    // that floor, and the walk goes on from the same node, as the downward one does.
                    if (Floor[Num].WallEleNum >= Node[JdN].WallEle_d[0])
                    {
                        // If the current node is the bottom start node of the upper element, the
                        // walk goes to that element's start node. Otherwise it goes to the
                        // element's end node.
                        if (Floor[Num].WallEle[Node[JdN].WallEle_d[0]].StJdNum_d == JdN)
                        {
                            JdN = Floor[Num].WallEle[Node[JdN].WallEle_d[0]].StJdNum;
                            CMyExtendNum Item = new CMyExtendNum();
                            Item.Num = JdN;
                            Item.Floor = Num;
                            result.Add(Item);
                        }
                        else
                        {
                            JdN = Floor[Num].WallEle[Node[JdN].WallEle_d[0]].EndJdNum;
                            CMyExtendNum Item = new CMyExtendNum();
                            Item.Num = JdN;
                            Item.Floor = Num;
                            result.Add(Item);
                        }
                    }
                }
                else
                {
                    If = false;
                }
                // this.FloorNum is the project's floor count, not the parameter of the same name.
                // It stops the walk at the top floor.
                if (Num >= this.FloorNum)
                {
                    If = false;
                }
            }
            return result;
        }

        //根据所在楼层和节点号，遍历从下往上的节点（包含底层元素）
        public List<CMyExtendNum> GetVerJdNumsByColumn(int FloorNum, int JdNum)
        {
            // Builds the same kind of node stack through columns instead of walls. Each step reads
            // the floor from the node's ZuFloor or ZuFloor_d instead of adding or subtracting 1.
            List<CMyExtendNum> result = new List<CMyExtendNum>();
            bool If = true;
            int Num = FloorNum;
            int JdN = JdNum;
            while (If == true)
            {
                // First walk: the current node is recorded, then the walk follows column ZuJd to
                // its EndJdNum. There is no floor bound, so it ends only when it reaches a node
                // whose ZuJd is 0.
                if (Node[JdN].ZuJd > 0)
                {
                    CMyExtendNum Item = new CMyExtendNum();
                    Item.Num = JdN;
                    Item.Floor = Num;
                    result.Add(Item);

                    JdN = Floor[Num].Column[Node[JdN].ZuJd].EndJdNum;
                    Num = Node[JdN].ZuFloor;
                }
                else
                {
                    If = false;
                }
            }

            If = true;
            Num = FloorNum;
            JdN = JdNum;
            while (If == true)
            {
                // Second walk: it follows column ZuJd_d to its StJdNum and records the node it
                // arrives at, so the start node is not listed twice.
                if (Node[JdN].ZuJd_d > 0)
                {
                    Num = Node[JdN].ZuFloor_d;
                    JdN = Floor[Num].Column[Node[JdN].ZuJd_d].StJdNum;
                    CMyExtendNum Item = new CMyExtendNum();
                    Item.Num = JdN;
                    Item.Floor = Num;
                    result.Add(Item);
                }
                else
                {
                    If = false;
                }
            }
            return result;
        }

        //根据Revit先验逻辑，修正墙的端部点位置
        public void CorrectWallElePosi_Rev()
        {
            // Floors and walls are 1-based here. Floor 0 is skipped.
            for (int i = 1; i <= FloorNum; i++)
            {
                //Revit先验逻辑处理墙
                for (int j = 1; j <= Floor[i].WallNum; j++)
                {
                    // The flag is also set when an earlier wall on this or another floor moved
                    // this end. A flagged end is never corrected again, which keeps the first
                    // chosen point.
                    if (Floor[i].Wall[j].ifStCorL == false)
                    {
                        // GetPt(false) is paired with StJdNum here, and GetPt(true) with EndJdNum
                        // further down. The base point is the wall's current start coordinate.
                        CMyPoint PtBase = Floor[i].Wall[j].GetPt(false);
                        int NeedCorLType = IfNeedCorL(i, j, Floor[i].Wall[j].StJdNum);
                        if (NeedCorLType != 0)
                        {
                            //除了起始点当前位置，其余节点向上查找。到顶住为止；向下不进行L型矫正。
                            List<CMyExtendNum> JdNum_V = new List<CMyExtendNum>();
                            // The list contains the start node itself and the stacked nodes below
                            // and above it. So the current wall is also moved through this list.
                            JdNum_V = GetVerJdNumsByWall(i, Floor[i].Wall[j].StJdNum);
                            List<CMyExtendPoint> JdPos_V = new List<CMyExtendPoint>();
                            for (int k = 0; k < JdNum_V.Count; k++)
                            {
                                CMyExtendPoint PosItem = GetCorLPt(JdNum_V[k], PtBase, NeedCorLType);
                                if (PosItem != null)
                                {
                                    JdPos_V.Add(PosItem);
                                }
                            }
                            if (JdPos_V.Count > 0)
                            {
                                // Only the first candidate after sorting is used. Type 1 takes the
                                // largest Dist and type -1 the smallest. Example: for distances
                                // 120, 80 and 150, type 1 picks 150 and type -1 picks 80.
                                if (NeedCorLType == 1)//x轴正向寻找最大绝对距离
                                {
                                    JdPos_V.Sort(
                                     delegate(CMyExtendPoint a, CMyExtendPoint b)
                                     {
                                         return -a.Dist.CompareTo(b.Dist);
                                     });
                                }
                                else
                                {
                                    JdPos_V.Sort(
                                     delegate(CMyExtendPoint a, CMyExtendPoint b)
                                     {
                                         return a.Dist.CompareTo(b.Dist);
                                     });
                                }
                                for (int k = 0; k < JdNum_V.Count; k++)
                                {

                                    // Every wall at every stacked node is a candidate, so walls on
                                    // other floors are moved to the same plan point. This keeps
                                    // the corrected ends aligned vertically.
                                    for (int h = 0; h < Node[JdNum_V[k].Num].WallNum; h++)
                                    {
                                        //使得墙必须与折板/桁架下弦特殊构件连接（连接在折板/桁架下弦）
                                        bool If = false;
                                        // A wall is eligible when the node has no column and
                                        // either one wall element or two wall elements that are
                                        // parallel within 0.1. The test depends only on the node,
                                        // so it gives the same answer for each h.
                                        if (Node[JdNum_V[k].Num].ZuJd == 0 && Node[JdNum_V[k].Num].WallEleNum == 1)
                                        {
                                            If = true;
                                        }
                                        else if (Node[JdNum_V[k].Num].ZuJd == 0 && Node[JdNum_V[k].Num].WallEleNum == 2)
                                        {
                                            if (Floor[JdNum_V[k].Floor].WallEleNum >= Node[JdNum_V[k].Num].WallEle[0] &&
                                                Floor[JdNum_V[k].Floor].WallEleNum >= Node[JdNum_V[k].Num].WallEle[1])
                                            {
                                                CMyLine Pline1 = Floor[JdNum_V[k].Floor].WallEle[Node[JdNum_V[k].Num].WallEle[0]].GetLine();
                                                CMyLine Pline2 = Floor[JdNum_V[k].Floor].WallEle[Node[JdNum_V[k].Num].WallEle[1]].GetLine();
                                                if (MathCal.IfParallel(Pline1, Pline2, 0.1) == true)
                                                {
                                                    If = true;
                                                }
                                            }
                                        }
                                        if (If == true)
                                        {
                                            if (Floor[JdNum_V[k].Floor].WallNum >= Node[JdNum_V[k].Num].Wall[h])
                                            {
                                                if (Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].StJdNum == JdNum_V[k].Num)
                                                {
                                                    // Calfoot projects the chosen point onto the wall's
                                                    // own line with tolerance 0.001. The end slides
                                                    // along the wall's direction and does not leave its
                                                    // axis.
                                                    CMyPoint minPt = MathCal.Calfoot(Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].GetLine(), JdPos_V.First<CMyExtendPoint>(), 0.001);
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].Stx = minPt.x;
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].Sty = minPt.y;
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].ifStCorL = true;
                                                }
                                                else//未处理面外垂墙垂直墙面方向的偏移情况。
                                                {
                                                    // When the node is not this wall's start, it is
                                                    // taken to be its end. The end coordinates and the
                                                    // end flag are changed instead.
                                                    CMyPoint minPt = MathCal.Calfoot(Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].GetLine(), JdPos_V.First<CMyExtendPoint>(), 0.001);
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].Endx = minPt.x;
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].Endy = minPt.y;
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].ifEndCorL = true;
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                    // This runs after the start correction, so GetPt(true) reads the end
                    // coordinates, which the start block may already have moved if this wall's end
                    // sat on one of the stacked nodes.
                    if (Floor[i].Wall[j].ifEndCorL == false)
                    {
                        CMyPoint PtBase = Floor[i].Wall[j].GetPt(true);
                        int NeedCorLType = IfNeedCorL(i, j, Floor[i].Wall[j].EndJdNum);
                        if (NeedCorLType != 0)
                        {
                            //除了起始点当前位置，其余节点向上查找。到顶住为止；向下不进行L型矫正。
                            List<CMyExtendNum> JdNum_V = new List<CMyExtendNum>();
                            // This is the same procedure as for the start, using the end node and
                            // its own stacked list.
                            JdNum_V = GetVerJdNumsByWall(i, Floor[i].Wall[j].EndJdNum);
                            List<CMyExtendPoint> JdPos_V = new List<CMyExtendPoint>();
                            for (int k = 0; k < JdNum_V.Count; k++)
                            {
                                CMyExtendPoint PosItem = GetCorLPt(JdNum_V[k], PtBase, NeedCorLType);
                                if (PosItem != null)
                                {
                                    JdPos_V.Add(PosItem);
                                }
                            }
                            if (JdPos_V.Count > 0)
                            {
                                // The selection rule matches the start block: type 1 keeps the
                                // farthest candidate and type -1 the nearest.
                                if (NeedCorLType == 1)//x轴正向寻找最大绝对距离
                                {
                                    JdPos_V.Sort(
                                     delegate(CMyExtendPoint a, CMyExtendPoint b)
                                     {
                                         return -a.Dist.CompareTo(b.Dist);
                                     });
                                }
                                else
                                {
                                    JdPos_V.Sort(
                                     delegate(CMyExtendPoint a, CMyExtendPoint b)
                                     {
                                         return a.Dist.CompareTo(b.Dist);
                                     });
                                }
                                // Every eligible wall at each stacked node gets its start or end
                                // projected onto the single chosen point.
                                for (int k = 0; k < JdNum_V.Count; k++)
                                {

                                    for (int h = 0; h < Node[JdNum_V[k].Num].WallNum; h++)
                                    {
                                        //使得墙必须与折板/桁架下弦特殊构件连接（连接在折板/桁架下弦）
                                        bool If = false;
                                        if (Node[JdNum_V[k].Num].ZuJd == 0 && Node[JdNum_V[k].Num].WallEleNum == 1)
                                        {
                                            If = true;
                                        }
                                        else if (Node[JdNum_V[k].Num].ZuJd == 0 && Node[JdNum_V[k].Num].WallEleNum == 2)
                                        {
                                            if (Floor[JdNum_V[k].Floor].WallEleNum >= Node[JdNum_V[k].Num].WallEle[0] &&
                                                Floor[JdNum_V[k].Floor].WallEleNum >= Node[JdNum_V[k].Num].WallEle[1])
                                            {
                                                CMyLine Pline1 = Floor[JdNum_V[k].Floor].WallEle[Node[JdNum_V[k].Num].WallEle[0]].GetLine();
                                                CMyLine Pline2 = Floor[JdNum_V[k].Floor].WallEle[Node[JdNum_V[k].Num].WallEle[1]].GetLine();
                                                if (MathCal.IfParallel(Pline1, Pline2, 0.1) == true)
                                                {
                                                    If = true;
                                                }
                                            }
                                        }
                                        if (If == true)
                                        {
                                            if (Floor[JdNum_V[k].Floor].WallNum >= Node[JdNum_V[k].Num].Wall[h])
                                            {
                                                if (Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].StJdNum == JdNum_V[k].Num)
                                                {
                                                    CMyPoint minPt = MathCal.Calfoot(Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].GetLine(), JdPos_V.First<CMyExtendPoint>(), 0.001);
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].Stx = minPt.x;
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].Sty = minPt.y;
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].ifStCorL = true;
                                                }
                                                else//未处理面外垂墙垂直墙面方向的偏移情况。
                                                {
                                                    CMyPoint minPt = MathCal.Calfoot(Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].GetLine(), JdPos_V.First<CMyExtendPoint>(), 0.001);
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].Endx = minPt.x;
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].Endy = minPt.y;
                                                    Floor[JdNum_V[k].Floor].Wall[Node[JdNum_V[k].Num].Wall[h]].ifEndCorL = true;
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
        #endregion


        #region 构件及其配筋导出
        /// <summary>
        /// Changes joins in the Revit document, so Revit requires an open transaction around the
        /// call. The parameter FloorNum hides the field of the same name and picks the single floor
        /// to process.
        /// </summary>
        public void Exchange_Rev(Document Doc, int FloorNum)
        {
            // For any nonzero FloorNum, 100 * FloorNum / FloorNum gives 100. The bar shows full
            // while this floor runs.
            MyWinPro.ProSet(100 * FloorNum / FloorNum, true, "切换第"+FloorNum.ToString()+"层墙、柱连接顺序......");
            for (int j = 1; j <= Floor[FloorNum].WallNum; j++)
            {
                
                // A non-zero ZuJd means a column stands at this wall end. Its index into Column on
                // this floor gives the column whose join with the wall is switched.
                if (Node[Floor[FloorNum].Wall[j].StJdNum].ZuJd != 0)
                {
                    try
                    {
                        // SwitchJoinOrder swaps which element cuts the other. The exception is
                        // swallowed, so one pair that is not joined, or cannot be switched, does
                        // not stop the rest.
                        JoinGeometryUtils.SwitchJoinOrder(Doc, Floor[FloorNum].Column[Node[Floor[FloorNum].Wall[j].StJdNum].ZuJd].ColumnElement, Floor[FloorNum].Wall[j].WallElement);
                    }
                    catch
                    { }
                }
                if (Node[Floor[FloorNum].Wall[j].EndJdNum].ZuJd != 0)
                {
                    try
                    {
                        JoinGeometryUtils.SwitchJoinOrder(Doc, Floor[FloorNum].Column[Node[Floor[FloorNum].Wall[j].EndJdNum].ZuJd].ColumnElement, Floor[FloorNum].Wall[j].WallElement);
                    }
                    catch
                    { }
                }
                // Nodes along the wall's length get the same switch when a column stands on them.
                for (int k = 0; k < Floor[FloorNum].Wall[j].MidJdNums.Count; k++)
                {
                    if (Node[Floor[FloorNum].Wall[j].MidJdNums[k]].ZuJd != 0)
                    {
                        try
                        {
                            JoinGeometryUtils.SwitchJoinOrder(Doc, Floor[FloorNum].Column[Node[Floor[FloorNum].Wall[j].MidJdNums[k]].ZuJd].ColumnElement, Floor[FloorNum].Wall[j].WallElement);
                        }
                        catch
                        { }

                    }
                }
            }
            // Pumps the Windows message queue so the progress window can repaint between the two
            // phases.
            System.Windows.Forms.Application.DoEvents();

            MyWinPro.ProSet(100 * FloorNum / FloorNum, true, "切换第" + FloorNum.ToString() + "层板、柱连接顺序......");
            // Columns are 1-based, while plates here are indexed from 0 to PlateNum - 1.
            for (int i = 1; i <= Floor[FloorNum].ColumnNum; i++)
            {
                for (int j = 0; j < Floor[FloorNum].PlateNum; j++)
                {
                    for (int k = 0; k < Floor[FloorNum].Plate[j].MdlLocArr.Length; k++)
                    {
                        // MdlLocArr holds Revit coordinates in feet. Multiplying by 304.8 gives
                        // millimetres, which matches the column geometry. Example: x = 10 ft
                        // becomes 3048 mm.
                        if (MathCal.IfIn(Floor[FloorNum].Column[i], new CMyPoint(Floor[FloorNum].Plate[j].MdlLocArr[k].x * 304.8, Floor[FloorNum].Plate[j].MdlLocArr[k].y * 304.8, 0)) == true)
                        {
                            try
                            {
                                // Unlike the wall case, the switch happens only when the column is
                                // not already cutting. Calling it again therefore cannot undo the
                                // column-cuts-plate result.
                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, Floor[FloorNum].Column[i].ColumnElement, Floor[FloorNum].Plate[j].PlateElement) == false)
                                {
                                    JoinGeometryUtils.SwitchJoinOrder(Doc, Floor[FloorNum].Column[i].ColumnElement, Floor[FloorNum].Plate[j].PlateElement);
                                }
                            }
                            catch
                            { }
                            // One location point inside the column is enough for a plate. The rest
                            // of its points are skipped.
                            k = Floor[FloorNum].Plate[j].MdlLocArr.Length + 2;
                        }
                    }
                }
            }
            System.Windows.Forms.Application.DoEvents();

        }

        
        public void GetWholeFloorInfo_Rev(Document Doc)
        {
            // Reloads Floor_Rev from every level in the document, then loads columns and walls
            // through GetColumnInfo_Rev and GetWallInfo_Rev.
            MyWinPro.ProSet(100, true, "提取Revit楼层信息......");
            List<Autodesk.Revit.DB.Level> LevelList = new List<Autodesk.Revit.DB.Level>();
            FilteredElementCollector LevelCollector = new FilteredElementCollector(Doc);
            IList<Element> Levels = LevelCollector.OfClass(typeof(Autodesk.Revit.DB.Level)).ToElements();
            foreach (Element e in Levels)
            {
                LevelList.Add(e as Autodesk.Revit.DB.Level);
            }
            // Sorting by elevation makes array position follow height: index 0 is the lowest level
            // and FloorNum_Rev is the highest.
            LevelList.Sort(
                 delegate(Autodesk.Revit.DB.Level a, Autodesk.Revit.DB.Level b)
                 {
                     return a.Elevation.CompareTo(b.Elevation);
                 });

            FloorNum_Rev = LevelList.Count() - 1;
            Floor_Rev = new CSimFloor_Rev[FloorNum_Rev + 1];
            int i = 0;
            foreach (Autodesk.Revit.DB.Level e in LevelList)
            {
                Floor_Rev[i] = new CSimFloor_Rev();
                Floor_Rev[i].FloorNum = i;
                // Elevation is in feet. Multiplying by 0.3048 and then 1000 gives whole
                // millimetres. Example: 10 ft becomes 3048.
                Floor_Rev[i].FloorLev = Convert.ToInt32(e.Elevation * 0.3048f * 1000);
                Floor_Rev[i].levelId_Rev = e.Id;
                Floor_Rev[i].FloorName_Rev = e.Name;
                i++;
            }

            FilteredElementCollector ViewCollector = new FilteredElementCollector(Doc);
            IList<Element> Views = ViewCollector.OfClass(typeof(Autodesk.Revit.DB.View)).ToElements();
            // Each view with an associated level is stored under the matching floor. The search
            // starts at 1, so the lowest level at index 0 never gets views.
            foreach (Autodesk.Revit.DB.View e in Views)
            {
                Autodesk.Revit.DB.Level TheLevel = e.GenLevel;//计算楼层类型
                if (TheLevel != null)//计算楼层类型
                {
                    for (i = 1; i <= FloorNum_Rev; i++)
                    {
                        if (Floor_Rev[i].levelId_Rev == TheLevel.Id)
                        {
                            Floor_Rev[i].views_Rev.Add(e);
                            // Ends the search after the first match, because a level id occurs at
                            // most once in the array.
                            i = FloorNum_Rev + 2;
                        }
                    }
                }
            }
            System.Windows.Forms.Application.DoEvents();
            GetColumnInfo_Rev(Doc, null, "");
            GetWallInfo_Rev(Doc);
        }


        public void WholeFloorMapp_Rev(Document Doc)
        {
            // m is the calculation floor, k the Revit floor, and n and j are member indices in the
            // two models. j is also read after its loop to spot a missing match.
            int m, n, k, j;//Revit快照的各级数

            // This is the elevation tolerance in millimetres, the unit of FloorLev, for pairing a
            // calculation floor with a Revit level.
            int FloorDiff = 500;

            //检索具备参数
            for (m = 1; m <= FloorNum; m++)
            {
                // Each calculation floor is written in its own transaction. Even a floor with no
                // matching Revit level is started and committed.
                using (Transaction DataPassOnTran = new Transaction(Doc, "映射配筋数据"))
                {
                    DataPassOnTran.Start();

                    MyWinPro.ProSet(100 * m / FloorNum, true, "映射第" + m.ToString() + "层墙、柱配筋数据......");
                    //做墙
                    for (k = 1; k <= FloorNum_Rev; k++)
                    {
                        if (Math.Abs(Floor[m].FloorLev - Floor_Rev[k].FloorLev) <= FloorDiff)//限制楼层相差范围
                        {                        
                            for (n = 1; n <= Floor[m].ColumnNum; n++)
                            {
                                for (j = 1; j <= Floor_Rev[k].ColumnNum_Rev; j++)
                                {
                                    // IfCanMapp decides which Revit column stands for this
                                    // calculation column. Only the first match receives data.
                                    if (MathCal.IfCanMapp(Floor[m].Column[n], Floor_Rev[k].Column_Rev[j]) == true)
                                    {
                                        Parameter TheStr = null;
                                            TheStr = Floor_Rev[k].Column_Rev[j].ColumnElement.GetParameters("计算配筋_TORBELOR").FirstOrDefault();
                                        if (TheStr != null)//当前视口下无此参数，跳过此构件
                                        {
                                            string TheString = null;

                                            // The column results are joined with ';' into 15
                                            // fields, each followed by a semicolon. ToString uses
                                            // the current culture, so the decimal separator
                                            // follows system settings.
                                            TheString = Floor[m].Column[n].Nfc.ToString() + ";"
                                                + Floor[m].Column[n].ZuMaterial.ToString() + ";"
                                                + Floor[m].Column[n].Fy.ToString() + ";"
                                                + Floor[m].Column[n].Fyv.ToString() + ";"
                                                + Floor[m].Column[n].Rcc.ToString() + ";"
                                                + Floor[m].Column[n].Uc.ToString() + ";"
                                                + Floor[m].Column[n].UcMax.ToString() + ";"
                                                + Floor[m].Column[n].Asc.ToString() + ";"
                                                + Floor[m].Column[n].Asx.ToString() + ";"
                                                + Floor[m].Column[n].Asy.ToString() + ";"
                                                + Floor[m].Column[n].Asv.ToString() + ";"
                                                + Floor[m].Column[n].Asv0.ToString() + ";"
                                                + Floor[m].Column[n].Asvj.ToString() + ";"
                                                + Floor[m].Column[n].ZuStrType.ToString() + ";"
                                                + Floor[m].Column[n].v.ToString() + ";";
                                            TheStr.Set(TheString);
                                        }

                                        // Setting j to ColumnNum_Rev + 2 ends the loop early. That
                                        // value is how the check below tells a match from no
                                        // match.
                                        j = Floor_Rev[k].ColumnNum_Rev + 2;
                                    }
                                }
                                // j equals ColumnNum_Rev + 1 only when the loop ran out without
                                // any match. In that case a check result is recorded for this
                                // column.
                                if (j == Floor_Rev[k].ColumnNum_Rev + 1)//当前视口下无此构件
                                {
                                    CSimCheckRes TheMdl = new CSimCheckRes();
                                    TheMdl.CheckName = "第" + m.ToString() + "计算层，第" + n.ToString() + "柱，未找到映射对象！";
                                    // The marker is centred at the column's start point, converted
                                    // from millimetres to Revit feet with z set to 0.
                                    TheMdl.CentPt = new XYZ(Floor[m].Column[n].Stx / 304.8, Floor[m].Column[n].Sty / 304.8, 0);
                                    // The radius is half the larger section side, in feet.
                                    // Example: B = 600 and H = 800 give 400 / 304.8 ≈ 1.31, which
                                    // Convert.ToInt32 rounds to 1.
                                    TheMdl.TheCloudDist = Convert.ToInt32(Math.Max(Floor[m].Column[n].B, Floor[m].Column[n].H) / 2 / 304.8);
                                    // The first view of this Revit level is used when
                                    // GetWholeFloorInfo_Rev found one whose GenLevel is this
                                    // level; otherwise no view is set.
                                    TheMdl.TheFloorView = Floor_Rev[k].views_Rev.FirstOrDefault();
                                    MyWinPro2.GetCheckRes(TheMdl);
                                }
                            }
                            for (n = 1; n <= Floor[m].WallNum; n++)
                            {
                                for (j = 1; j <= Floor_Rev[k].WallNum_Rev; j++)
                                {
                                    // Walls are matched in the same way as columns. They fill 11
                                    // fields, and a wall without a match is not reported.
                                    if (MathCal.IfCanMapp(Floor[m].Wall[n], Floor_Rev[k].Wall_Rev[j]) == true)
                                    {
                                        Parameter TheStr = null;
                                            TheStr = Floor_Rev[k].Wall_Rev[j].WallElement.GetParameters("计算配筋_TORBELOR").FirstOrDefault();
                                        if (TheStr != null)//当前视口下无此参数，跳过此构件
                                        {
                                            string TheString = null;
                                            TheString = Floor[m].Wall[n].Nfw.ToString() + ";"
                                                + Floor[m].Wall[n].Rcw.ToString() + ";"
                                                + Floor[m].Wall[n].Fy.ToString() + ";"
                                                + Floor[m].Wall[n].Fyv.ToString() + ";"
                                                + Floor[m].Wall[n].Fyw.ToString() + ";"
                                                + Floor[m].Wall[n].Rsh.ToString() + ";"
                                                + Floor[m].Wall[n].Rwv.ToString() + ";"
                                                + Floor[m].Wall[n].aa.ToString() + ";"
                                                + Floor[m].Wall[n].Uc.ToString() + ";"
                                                + Floor[m].Wall[n].As.ToString() + ";"
                                                + Floor[m].Wall[n].Ash.ToString() + ";";
                                            TheStr.Set(TheString);
                                        }
                                        j = Floor_Rev[k].WallNum_Rev + 2;
                                    }
                                }
                            }
                            // Only the first Revit level within tolerance receives this floor's
                            // data. Later levels are skipped.
                            k = FloorNum_Rev + 2;
                        }
                    }
                    // The commit puts all parameter writes for this floor into the document as one
                    // step.
                    DataPassOnTran.Commit();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }
        #endregion

        #region 构件及其配筋导入

        /// <summary>
        /// Replaces Floor_Rev with a single entry at index 1, leaving index 0 null, so 1-based
        /// loops over Floor_Rev see exactly one floor. The active view must have an associated
        /// level.
        /// </summary>
        public void GetActiveFloorInfo_Rev(Document Doc)
        {
            MyWinPro.ProSet(100, true, "提取Revit楼层信息......");
            Autodesk.Revit.DB.Level ActiveLevel = Doc.ActiveView.GenLevel;

            FloorNum_Rev = 1;
            Floor_Rev = new CSimFloor_Rev[FloorNum_Rev + 1];
            Floor_Rev[FloorNum_Rev] = new CSimFloor_Rev();
            Floor_Rev[FloorNum_Rev].FloorNum = 1;
            // The elevation is converted from feet to whole millimetres, as in
            // GetWholeFloorInfo_Rev, so the 500 mm level test in the mapping still applies.
            Floor_Rev[FloorNum_Rev].FloorLev = Convert.ToInt32(ActiveLevel.Elevation * 0.3048f * 1000);
            Floor_Rev[FloorNum_Rev].levelId_Rev = ActiveLevel.Id;
            Floor_Rev[FloorNum_Rev].view_Rev = Doc.ActiveView;
            Floor_Rev[FloorNum_Rev].FloorName_Rev = ActiveLevel.Name;
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Same single-floor setup, but built from the given plan view. PlotStr goes in front of
        /// the progress text.
        /// </summary>
        public void GetTheFloorInfo_Rev(ViewPlan TheView,string PlotStr="")
        {
            MyWinPro.ProSet(100, true, PlotStr+"提取Revit楼层信息......");
            Autodesk.Revit.DB.Level ActiveLevel = TheView.GenLevel;

            FloorNum_Rev = 1;
            Floor_Rev = new CSimFloor_Rev[FloorNum_Rev + 1];
            Floor_Rev[FloorNum_Rev] = new CSimFloor_Rev();
            Floor_Rev[FloorNum_Rev].FloorNum = 1;
            Floor_Rev[FloorNum_Rev].FloorLev = Convert.ToInt32(ActiveLevel.Elevation * 0.3048f * 1000);
            Floor_Rev[FloorNum_Rev].levelId_Rev = ActiveLevel.Id;
            Floor_Rev[FloorNum_Rev].view_Rev = TheView;
            Floor_Rev[FloorNum_Rev].FloorName_Rev = ActiveLevel.Name;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// This overload stores no view. view_Rev keeps whatever value a new CSimFloor_Rev has, so
        /// later code that reads it gets no view from this call.
        /// </summary>
        public void GetTheFloorInfo_Rev(Autodesk.Revit.DB.Level level)
        {
            MyWinPro.ProSet(100, true, "提取Revit楼层信息......");
            Autodesk.Revit.DB.Level ActiveLevel = level;

            FloorNum_Rev = 1;
            Floor_Rev = new CSimFloor_Rev[FloorNum_Rev + 1];
            Floor_Rev[FloorNum_Rev] = new CSimFloor_Rev();
            Floor_Rev[FloorNum_Rev].FloorNum = 1;
            Floor_Rev[FloorNum_Rev].FloorLev = Convert.ToInt32(ActiveLevel.Elevation * 0.3048f * 1000);
            Floor_Rev[FloorNum_Rev].levelId_Rev = ActiveLevel.Id;
            Floor_Rev[FloorNum_Rev].FloorName_Rev = ActiveLevel.Name;
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion

    }
}
