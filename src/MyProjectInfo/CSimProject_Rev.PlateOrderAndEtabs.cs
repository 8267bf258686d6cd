/*
 * Reorders and checks the boundary points of a single slab (CSimPlate_Rev), using the beams and
 * walls each point sits on, and reports which consecutive points share no member. It also sets
 * each slab's thickness from the matching plate type and reads nodes, column sections, floors and
 * column elements from a text model file into the project's shared Node, ZuSection, Floor and
 * FloorNum data. The slab methods require a slab's Beamindex, Wallindex, MdlLocArr, PlateNodeID,
 * IsBeamNode and IsWallNode arrays to be the same length, one entry per point. Floors and nodes
 * are numbered from 1, with slot 0 unused or synthetic, while ZuSection is read with a 0-based
 * list index. GetFloorThick walks Floor and PlateType, so both must already be filled before it
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Management;
using System.Security.Policy;
using System.Text;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using Autodesk;
using System.Xaml;
using System.Windows.Media.Media3D;

using Autodesk.Revit.Creation;
using Document = Autodesk.Revit.DB.Document;
using Application = Autodesk.Revit.ApplicationServices.Application;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Documents;

namespace MyProjectInfo
{
    /// <summary>
    /// 
    /// 工程信息
    /// 
    /// </summary>
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// 楼板点交换位置
        /// </summary>
        public void UpdateLocOrder(ref CSimPlate_Rev OnePlate)
        {
            // Builds an undirected neighbor graph over the slab's points: two points are neighbors
            // when they share a beam index or a wall index. Lists are created for Beamindex.Length
            // slots, so Wallindex and MdlLocArr must have that same length.
            List<int>[] EachPointNeighborIndex = new List<int>[OnePlate.MdlLocArr.Length];
            int[] IsConfusion;
            for (int i = 0; i < OnePlate.Beamindex.Length; i++)
            {
                EachPointNeighborIndex[i] = new List<int>();
            }
            // Each shared beam index adds the pair once, so two points sharing two beams appear
            // twice in each other's lists; the checks below only test membership, so repeats do no
            // harm.
            for (int i = 0; i < OnePlate.Beamindex.Length; i++)
            {
                for (int j = i + 1; j < OnePlate.Beamindex.Length; j++)
                {
                    for (int k = 0; k < OnePlate.Beamindex[i].Count; k++)
                    {
                        for (int l = 0; l < OnePlate.Beamindex[j].Count; l++)
                        {
                            if (OnePlate.Beamindex[i][k] == OnePlate.Beamindex[j][l])
                            {
                                EachPointNeighborIndex[i].Add(j);
                                EachPointNeighborIndex[j].Add(i);
                            }
                        }
                    }

                }
            }
            // Walls feed the same lists as beams, so a shared wall alone is enough to make two
            // points neighbors.
            for (int i = 0; i < OnePlate.Wallindex.Length; i++)
            {
                for (int j = i + 1; j < OnePlate.Wallindex.Length; j++)
                {
                    for (int k = 0; k < OnePlate.Wallindex[i].Count; k++)
                    {
                        for (int l = 0; l < OnePlate.Wallindex[j].Count; l++)
                        {
                            if (OnePlate.Wallindex[i][k] == OnePlate.Wallindex[j][l])
                            {
                                EachPointNeighborIndex[i].Add(j);
                                EachPointNeighborIndex[j].Add(i);
                            }
                        }
                    }

                }
            }
            // Checks that the stored order forms a closed ring, meaning each point and the next
            // one (cyclically) list each other. Both directions are tested separately.
            int ForwardDifresult = 0, NextDifresult = 0, Confusionresult = 0;
            for (int i = 0; i < EachPointNeighborIndex.Length; i++)
            {
                // Wraps the last point back to point 0, which closes the boundary loop. With 4
                // points, i = 3 is compared with 0.
                int IfNext = (i + 1) % (EachPointNeighborIndex.Length);
                for (int j = 0; j < EachPointNeighborIndex[i].Count; j++)
                {
                    if (EachPointNeighborIndex[i][j] == IfNext)
                    {
                        ForwardDifresult++;
                        break;
                    }
                }
                for (int j = 0; j < EachPointNeighborIndex[IfNext].Count; j++)
                {
                    if (EachPointNeighborIndex[IfNext][j] == i)
                    {
                        NextDifresult++;
                        break;
                    }
                }
                // One broken link is enough to mark the order as confused; the scan stops at the
                // first failure.
                if (ForwardDifresult == 0 || NextDifresult == 0)
                {
                    Confusionresult++;
                    break;

                }
                else
                {
                    ForwardDifresult = 0;
                    NextDifresult = 0;
                }
            }
            // An order that is already consistent leaves the slab untouched, and CanbeCreate is
            // not changed.
            if (Confusionresult == 0)
            {
                return;
            }
            // Order[p] gives the point index that should end up at position p. It starts as the
            // identity and is changed by at most one repair below.
            int[] Order = new int[EachPointNeighborIndex.Length];
            for (int i = 0; i < Order.Length; i++)
            {
                Order[i] = i;
            }
            int WrongTime = 0;

            // Finds the first point that is missing its previous (imm) or next (ipp) ring
            // neighbor. Both indices wrap, so for point 0 of 4, imm is 3 and ipp is 1.
            for (int i = 0; i < Order.Length; i++)
            {
                int ipp = (i + 1) % Order.Length;
                int imm = (i + Order.Length - 1) % Order.Length;
                bool ifhaveIPP = false, ifhaveIMM = false;
                for (int j = 0; j < EachPointNeighborIndex[i].Count; j++)
                {
                    if (EachPointNeighborIndex[i][j] == imm)
                    {
                        ifhaveIMM = true;
                    }
                    if (EachPointNeighborIndex[i][j] == ipp)
                    {
                        ifhaveIPP = true;
                    }
                }
                if (ifhaveIMM == false || ifhaveIPP == false)
                {
                    // The unconditional break at the end of this body means only j = i + 1 is ever
                    // processed. When i is the last point the body never runs and no repair is
                    // made. The ifhaveIMM and ifhaveIPP values set here do not affect what
                    // follows.
                    for (int j = i + 1; j < Order.Length; j++)
                    {
                        int JPP = (j + 1) % Order.Length;
                        ipp = j;
                        imm = JPP;
                        ifhaveIMM = false;
                        ifhaveIPP = false;
                        for (int k = 0; k < EachPointNeighborIndex[i].Count; k++)
                        {
                            if (EachPointNeighborIndex[i][k] == imm)
                            {
                                ifhaveIMM = true;
                            }
                            if (EachPointNeighborIndex[i][k] == ipp)
                            {
                                ifhaveIPP = true;
                            }
                        }
                        List<int> temp = new List<int>();
                        for (int k = 0; k < EachPointNeighborIndex[i].Count; k++)
                        {
                            temp.Add(EachPointNeighborIndex[i][k]);
                        }
                        // Rotates point i to position j and shifts the points between down by one.
                        // With j = i + 1 this reduces to a swap: Order[i] = i + 1 and Order[i + 1]
                        // = i.
                        for (int k = i; k < j; k++)
                        {
                            Order[k] = k + 1;
                        }
                        Order[j] = i;
                        for (int k = 0; k < EachPointNeighborIndex[i].Count; k++)
                        {
                            temp.Add(EachPointNeighborIndex[i][k]);
                        }
                        // Shifts the neighbor lists the same way as Order and places point i's
                        // list, collected in temp, at slot j. temp received point i's neighbors
                        // twice, so slot j holds each of them twice.
                        for (int k = i; k < j; k++)
                        {
                            EachPointNeighborIndex[k] = new List<int>();
                            for (int n = 0; n < EachPointNeighborIndex[k + 1].Count; n++)
                            {
                                EachPointNeighborIndex[k].Add(EachPointNeighborIndex[k + 1][n]);
                            }
                        }
                        EachPointNeighborIndex[j] = new List<int>();
                        for (int k = 0; k < temp.Count; k++)
                        {
                            EachPointNeighborIndex[j].Add(temp[k]);
                        }
                        WrongTime++;
                        break;
                    }
                }
                // Only one repair is attempted per call, and the result is then verified below.
                if (WrongTime != 0)
                {
                    break;
                }

            }


            // Applies Order to every per-point array. IsConfusion marks the partner slot once a
            // pair has been swapped, so reaching that slot later does not swap the pair back.
            IsConfusion = new int[Order.Length];
            for (int j = 0; j < Order.Length; j++)
            {
                if (IsConfusion[j] == 1)
                {
                    continue;
                }
                else if (j == Order[j])
                {

                }
                else
                {

                    IsConfusion[Order[j]] = 1;
                    // All six parallel arrays are swapped together, which keeps each point's
                    // location, node id, flags and member lists aligned under one index.
                    PubMathMethod.SwapEach<List<int>>(ref OnePlate.Beamindex[j], ref OnePlate.Beamindex[Order[j]]);
                    PubMathMethod.SwapEach<List<int>>(ref OnePlate.Wallindex[j], ref OnePlate.Wallindex[Order[j]]);
                    PubMathMethod.SwapEach<PlatePoint>(ref OnePlate.MdlLocArr[j], ref OnePlate.MdlLocArr[Order[j]]);
                    PubMathMethod.SwapEach<int>(ref OnePlate.PlateNodeID[j], ref OnePlate.PlateNodeID[Order[j]]);
                    PubMathMethod.SwapEach<bool>(ref OnePlate.IsBeamNode[j], ref OnePlate.IsBeamNode[Order[j]]);
                    PubMathMethod.SwapEach<bool>(ref OnePlate.IsWallNode[j], ref OnePlate.IsWallNode[Order[j]]);
                }

            }
            //检查是否成功
            EachPointNeighborIndex = new List<int>[OnePlate.MdlLocArr.Length];
            // Rebuilds the neighbor graph from the swapped arrays, using the same beam-then-wall
            // rule as before, so that the ring test below judges the new order.
            for (int i = 0; i < OnePlate.Beamindex.Length; i++)
            {
                EachPointNeighborIndex[i] = new List<int>();
            }
            for (int i = 0; i < OnePlate.Beamindex.Length; i++)
            {
                for (int j = i + 1; j < OnePlate.Beamindex.Length; j++)
                {
                    for (int k = 0; k < OnePlate.Beamindex[i].Count; k++)
                    {
                        for (int l = 0; l < OnePlate.Beamindex[j].Count; l++)
                        {
                            if (OnePlate.Beamindex[i][k] == OnePlate.Beamindex[j][l])
                            {
                                EachPointNeighborIndex[i].Add(j);
                                EachPointNeighborIndex[j].Add(i);
                            }
                        }
                    }

                }
            }
            for (int i = 0; i < OnePlate.Wallindex.Length; i++)
            {
                for (int j = i + 1; j < OnePlate.Wallindex.Length; j++)
                {
                    for (int k = 0; k < OnePlate.Wallindex[i].Count; k++)
                    {
                        for (int l = 0; l < OnePlate.Wallindex[j].Count; l++)
                        {
                            if (OnePlate.Wallindex[i][k] == OnePlate.Wallindex[j][l])
                            {
                                EachPointNeighborIndex[i].Add(j);
                                EachPointNeighborIndex[j].Add(i);
                            }
                        }
                    }

                }
            }
            ForwardDifresult = 0; NextDifresult = 0;
            Confusionresult = 0;
            for (int i = 0; i < EachPointNeighborIndex.Length; i++)
            {
                int IfNext = (i + 1) % (EachPointNeighborIndex.Length);
                for (int j = 0; j < EachPointNeighborIndex[i].Count; j++)
                {
                    if (EachPointNeighborIndex[i][j] == IfNext)
                    {
                        ForwardDifresult++;
                        break;
                    }
                }
                for (int j = 0; j < EachPointNeighborIndex[IfNext].Count; j++)
                {
                    if (EachPointNeighborIndex[IfNext][j] == i)
                    {
                        NextDifresult++;
                        break;
                    }
                }
                if (ForwardDifresult == 0 || NextDifresult == 0)
                {
                    Confusionresult++;
                    break;

                }
                else
                {
                    ForwardDifresult = 0;
                    NextDifresult = 0;
                }
            }
            // If the ring is still broken after the single swap, the slab is flagged as not
            // creatable; on success the flag is left as it was. Example: for a boundary that truly
            // runs 1,0,2,3, point 0 lacks neighbor 3, so points 0 and 1 swap and the recheck
            // passes.
            if (Confusionresult != 0)
            {
                OnePlate.CanbeCreate = false;
            }
        }
        /// <summary>
        /// 有与上一个板的楼层索引不连贯
        /// </summary>
        /// <param name="NotConnectWithNeighbor">相邻索引不连贯点序号</param>
        public void CheckFloorNodeIsConfusion(CSimPlate_Rev OnePlate, ref List<int> NotConnectWithNeighbor, ref int[] NotConnectNum)
        {
            // Both outputs are replaced rather than appended to. NotConnectNum has one counter per
            // point, so a value of 2 means the point is cut off from both its previous and next
            // point.
            NotConnectWithNeighbor = new List<int>();
            NotConnectNum = new int[OnePlate.MdlLocArr.Length];

            int result = 0;
            for (int i = 0; i < OnePlate.MdlLocArr.Length; i++)//遍历每个点
            {
                int IfNext = (i + 1) % OnePlate.MdlLocArr.Length;
                // Counts how many of point i's beam indices also appear on the next point. The
                // break leaves only the inner loop, so each matching beam of i counts once.
                for (int j = 0; j < OnePlate.Beamindex[i].Count; j++)
                {
                    for (int k = 0; k < OnePlate.Beamindex[IfNext].Count; k++)
                    {
                        if (OnePlate.Beamindex[i][j] == OnePlate.Beamindex[IfNext][k])
                        {
                            result++;
                            break;
                        }
                    }
                }
                // Wall matches add to the same counter, so sharing either a beam or a wall counts
                // as a connection.
                for (int j = 0; j < OnePlate.Wallindex[i].Count; j++)
                {
                    for (int k = 0; k < OnePlate.Wallindex[IfNext].Count; k++)
                    {
                        if (OnePlate.Wallindex[i][j] == OnePlate.Wallindex[IfNext][k])
                        {
                            result++;
                            break;
                        }
                    }
                }
                // When there is no shared member, the pair is logged as (next, i) and both
                // counters are raised. Example with 4 points where point 2 shares nothing with 1
                // or 3: the list becomes [2,1,3,2] and NotConnectNum becomes [0,1,2,1].
                if (result == 0)
                {
                    NotConnectWithNeighbor.Add(IfNext);
                    NotConnectWithNeighbor.Add(i);
                    NotConnectNum[i]++;
                    NotConnectNum[IfNext]++;
                }

                // Reset so that each consecutive pair is judged on its own.
                result = 0;
            }

        }
        /// <summary>
        /// 确定楼板厚度
        /// </summary>
        public void GetFloorThick()
        {
            // Floors are indexed from 1, while plates here are walked from index 0 up to PlateNum
            // - 1.
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 0; j < Floor[i].PlateNum; j++)
                {
                    // Plates flagged as room holes are skipped and keep whatever thickness they
                    // already had.
                    if (Floor[i].Plate[j].MdlIsRoomHole == 1)
                    {

                        continue;
                    }
                    int type = Floor[i].Plate[j].MdlPlateTypeIndex;
                    int h = 0;
                    // Linear search of PlateType for the plate's type index. Setting ii past the
                    // end exits the loop, so the first match wins.
                    for (int ii = 0; ii < PlateType.Length; ii++)
                    {
                        if (PlateType[ii].TypeIndex == type)
                        {
                            h = PlateType[ii].H;
                            ii = PlateType.Length + 2;
                        }
                    }
                    // Heights under 30 become thickness 0, and so does a type with no match, since
                    // h stays 0. For example, H = 25 gives 0 and H = 120 gives 120.
                    if (h < 30)
                    {
                        Floor[i].Plate[j].MdlPlateThick = 0;
                    }
                    else
                    {
                        Floor[i].Plate[j].MdlPlateThick = h;
                    }
                     
                }
            }
        }
        /// <summary>
        /// 导出ETABS信息
        /// </summary>
        /// <param name="ModelPath">dat全路径</param>
        /// <param name="ModelType">ETABS建模类型0:全部建模，1:仅柱全，2仅墙版梁单元</param>
        public void ExportColumnInfoToRevt(string ModelPath, Document doc, int ModelType = 0)//导出柱信息
        {
            // A fresh secondary window is created and titled here; this method writes nothing else
            // to it.
            MyWinPro2 = new MyWindows2.TheWindows2();
            MyWinPro2.Text = "配筋映射异常情况列表";
            // The file is decoded with the platform's default encoding, so it must be saved in
            // that encoding for the text to read correctly.
            StreamReader sr = new StreamReader(ModelPath, Encoding.Default);
            string Temp;
            // The first line is skipped. The second is split on '#', ',', '(' and ')' with empty
            // entries removed, and its third token becomes MBASE.
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();//模型地震烈度等信息
            string[] Str = Temp.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
            // Replaces any earlier TotalInfo, so only MBASE is set after this load.
            TotalInfo = new CSimTotalInfo_Rev();
            TotalInfo.MBASE = Convert.ToInt32(Str[2]);
            // Updates the progress window, then pumps pending UI messages so the window can
            // repaint during the long read.
            MyWinPro.ProSet(25, true, "读取节点信息......");
            System.Windows.Forms.Application.DoEvents();
            // Each block starts with two skipped lines and a "label:count" line; the count is the
            // text after the colon.
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();//节点个数、跨数
            Str = Temp.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            NodeNum = Convert.ToInt32(Str[1]);
            // Nodes are stored 1-based, so slot 0 stays null.
            Node = new CSimNode_Rev[NodeNum + 1];
            for (int i = 1; i <= NodeNum; i++)
            {
                Temp = sr.ReadLine();
                Str = Temp.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                Node[i] = new CSimNode_Rev();
                // Tokens 0 and 1 are skipped. After the coordinates, the line holds
                // variable-length groups (count followed by that many ids), and j walks a cursor
                // through them in that fixed order.
                int j = 2;
                Node[i].x = Convert.ToDouble(Str[j]); j += 1;
                Node[i].y = Convert.ToDouble(Str[j]); j += 1;
                Node[i].z = Convert.ToDouble(Str[j]); j += 1;
                Node[i].BeamNum = Convert.ToInt32(Str[j]); j += 1;
                // Ids are written into the node's existing Beam, WallBeam, Brace and Wall arrays,
                // which must already be large enough for the counts in the file.
                for (int k = 0; k < Node[i].BeamNum; k++)
                {
                    Node[i].Beam[k] = Convert.ToInt32(Str[j]); j += 1;
                }
                Node[i].WallBeamNum = Convert.ToInt32(Str[j]); j += 1;
                for (int k = 0; k < Node[i].WallBeamNum; k++)
                {
                    Node[i].WallBeam[k] = Convert.ToInt32(Str[j]); j += 1;
                }
                Node[i].ColumnNum = Convert.ToInt32(Str[j]); j += 1;
                Node[i].BraceNum = Convert.ToInt32(Str[j]); j += 1;
                for (int k = 0; k < Node[i].BraceNum; k++)
                {
                    Node[i].Brace[k] = Convert.ToInt32(Str[j]); j += 1;
                }
                Node[i].WallNum = Convert.ToInt32(Str[j]); j += 1;
                for (int k = 0; k < Node[i].WallNum; k++)
                {
                    Node[i].Wall[k] = Convert.ToInt32(Str[j]); j += 1;
                }
            }
            MyWinPro.ProSet(50, true, "读取柱标准截面信息......");
            System.Windows.Forms.Application.DoEvents();
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();//截面总数
            Str = Temp.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // Sections are listed in file order, and a column refers to them by 1-based number.
            int SecNum = Convert.ToInt32(Str[1]);
            for (int i = 1; i <= SecNum; i++)
            {
                CSimSection_Rev OneSimSection = new CSimSection_Rev();
                Temp = sr.ReadLine();
                Str = Temp.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                int j = 2;
                OneSimSection.Type = Convert.ToInt32(Str[j]); j += 1;
                // Each dimension above 130 is passed through MyMath.MathCal.GetModule with 10 and
                // true; values up to 130 are kept exactly as read.
                OneSimSection.B = Convert.ToInt32(Str[j]);
                if (OneSimSection.B > 130)
                {
                    OneSimSection.B = MyMath.MathCal.GetModule((double)OneSimSection.B, 10, true);
                }
                j += 1;
                OneSimSection.H = Convert.ToInt32(Str[j]);
                if (OneSimSection.H > 130)
                {
                    OneSimSection.H = MyMath.MathCal.GetModule((double)OneSimSection.H, 10, true);
                }
                j += 1;
                OneSimSection.U = Convert.ToInt32(Str[j]);
                if (OneSimSection.U > 130)
                {
                    OneSimSection.U = MyMath.MathCal.GetModule((double)OneSimSection.U, 10, true);
                }
                j += 1;
                OneSimSection.T = Convert.ToInt32(Str[j]);
                if (OneSimSection.T > 130)
                {
                    OneSimSection.T = MyMath.MathCal.GetModule((double)OneSimSection.T, 10, true);
                }
                j += 1;
                OneSimSection.D = Convert.ToInt32(Str[j]);
                if (OneSimSection.D > 130)
                {
                    OneSimSection.D = MyMath.MathCal.GetModule((double)OneSimSection.D, 10, true);
                }
                j += 1;
                OneSimSection.F = Convert.ToInt32(Str[j]);
                if (OneSimSection.F > 130)
                {
                    OneSimSection.F = MyMath.MathCal.GetModule((double)OneSimSection.F, 10, true);
                }
                j += 1;
                OneSimSection.L = Convert.ToInt32(Str[j]);
                if (OneSimSection.L > 130)
                {
                    OneSimSection.L = MyMath.MathCal.GetModule((double)OneSimSection.L, 10, true);
                }
                j += 1;
                OneSimSection.P = Convert.ToInt32(Str[j]);
                if (OneSimSection.P > 130)
                {
                    OneSimSection.P = MyMath.MathCal.GetModule((double)OneSimSection.P, 10, true);
                }
                j += 1;
                OneSimSection.N = Convert.ToInt32(Str[j]);
                if (OneSimSection.N > 130)
                {
                    OneSimSection.N = MyMath.MathCal.GetModule((double)OneSimSection.N, 10, true);
                }
                j += 1;
                OneSimSection.Q = Convert.ToInt32(Str[j]);
                if (OneSimSection.Q > 130)
                {
                    OneSimSection.Q = MyMath.MathCal.GetModule((double)OneSimSection.Q, 10, true);
                }
                j += 1;
                OneSimSection.U1 = Convert.ToInt32(Str[j]);
                if (OneSimSection.U1 > 130)
                {
                    OneSimSection.U1 = MyMath.MathCal.GetModule((double)OneSimSection.U1, 10, true);
                }
                j += 1;
                OneSimSection.T1 = Convert.ToInt32(Str[j]);
                if (OneSimSection.T1 > 130)
                {
                    OneSimSection.T1 = MyMath.MathCal.GetModule((double)OneSimSection.T1, 10, true);
                }
                j += 1;
                OneSimSection.D1 = Convert.ToInt32(Str[j]);
                if (OneSimSection.D1 > 130)
                {
                    OneSimSection.D1 = MyMath.MathCal.GetModule((double)OneSimSection.D1, 10, true);
                }
                j += 1;
                OneSimSection.F1 = Convert.ToInt32(Str[j]);
                if (OneSimSection.F1 > 130)
                {
                    OneSimSection.F1 = MyMath.MathCal.GetModule((double)OneSimSection.F1, 10, true);
                }
                // ZuSection is appended to and never cleared here, so the column lookup below
                // assumes the list was empty before this read.
                ZuSection.Add(OneSimSection);
            }
            MyWinPro.ProSet(50, true, "读取楼层信息......");
            System.Windows.Forms.Application.DoEvents();
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();//楼层
            Str = Temp.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // Floor records are 1-based. The extra slot 0 is filled after the loop.
            FloorNum = Convert.ToInt32(Str[1]);
            Floor = new CSimFloor_Rev[FloorNum + 1];
            for (int i = 1; i <= FloorNum; i++)
            {
                Temp = sr.ReadLine();
                Str = Temp.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                Floor[i] = new CSimFloor_Rev();
                int j = 2;
                Floor[i].BeamNum = Convert.ToInt32(Str[j]); j += 1;
                Floor[i].WallBeamNum = Convert.ToInt32(Str[j]); j += 1;
                Floor[i].BraceNum = Convert.ToInt32(Str[j]); j += 1;
                Floor[i].ColumnNum = Convert.ToInt32(Str[j]); j += 1;
                Floor[i].WallEleNum = Convert.ToInt32(Str[j]); j += 1;
                Floor[i].PlateNum = Convert.ToInt32(Str[j]); j += 1;
                Floor[i].FloorHigh = Convert.ToInt32(Str[j]); j += 1;
                Floor[i].FloorLev = Convert.ToInt32(Str[j]); j += 1;
                // Element arrays get one spare slot so that elements can be indexed from 1 to
                // their count.
                Floor[i].Beam = new CSimBeam_Rev[Floor[i].BeamNum + 1];
                Floor[i].WallBeam = new CSimWallBeam_Rev[Floor[i].WallBeamNum + 1];
                Floor[i].Brace = new CSimBrace_Rev[Floor[i].BraceNum + 1];
                Floor[i].Column = new CSimColumn_Rev[Floor[i].ColumnNum + 1];
                Floor[i].WallEle = new CSimWall_Rev[Floor[i].WallEleNum + 1];
                Floor[i].Plate = new CSimPlate_Rev[Floor[i].PlateNum + 1];
            }
            // Floor 0 is a synthetic base whose level is floor 1's level minus its height. For
            // example, level 3000 with height 3000 gives 0. This requires at least one floor.
            Floor[0] = new CSimFloor_Rev();
            Floor[0].FloorLev = Floor[1].FloorLev - Floor[1].FloorHigh;
            MyWinPro.ProSet(75, true, "读取柱单元信息......");
            System.Windows.Forms.Application.DoEvents();
            // Five header lines come before the column records, which are listed floor by floor
            // and in the same per-floor counts read above.
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();
            Temp = sr.ReadLine();
            for (int i = 1; i <= FloorNum; i++)
            {
                for (int j = 1; j <= Floor[i].ColumnNum; j++)
                {
                    Temp = sr.ReadLine();
                    Str = Temp.Split(new char[] { '#', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    Floor[i].Column[j] = new CSimColumn_Rev();
                    // Column tokens start at index 3, after the leading labels.
                    int k = 3;
                    Floor[i].Column[j].StJdNum = Convert.ToInt32(Str[k]); k += 1;
                    Floor[i].Column[j].EndJdNum = Convert.ToInt32(Str[k]); k += 1;
                    Floor[i].Column[j].ZuSec = Convert.ToInt32(Str[k]); k += 1;
                    Floor[i].Column[j].Angle = Convert.ToDouble(Str[k]); k += 1;
                    Floor[i].Column[j].IfBrace = Convert.ToInt32(Str[k]); k += 1;
                    Floor[i].Column[j].Stx = Convert.ToDouble(Str[k]); k += 1;
                    Floor[i].Column[j].Sty = Convert.ToDouble(Str[k]); k += 1;
                    Floor[i].Column[j].Stz = Convert.ToDouble(Str[k]); k += 1;
                    Floor[i].Column[j].Endx = Convert.ToDouble(Str[k]); k += 1;
                    Floor[i].Column[j].Endy = Convert.ToDouble(Str[k]); k += 1;
                    Floor[i].Column[j].Endz = Convert.ToDouble(Str[k]); k += 1;
                    Floor[i].Column[j].Nfc = Convert.ToInt32(Str[k]); k += 1;
                    Floor[i].Column[j].ZuMaterial = Convert.ToInt32(Str[k]); k += 1;
                    // ZuSec is a 1-based section number, hence the index ZuSec - 1. Only the type
                    // and the B, H, U, T, D and F dimensions are copied onto the column.
                    Floor[i].Column[j].ZuStyle = ZuSection[Floor[i].Column[j].ZuSec - 1].Type;
                    Floor[i].Column[j].B = ZuSection[Floor[i].Column[j].ZuSec - 1].B;
                    Floor[i].Column[j].H = ZuSection[Floor[i].Column[j].ZuSec - 1].H;
                    Floor[i].Column[j].U = ZuSection[Floor[i].Column[j].ZuSec - 1].U;
                    Floor[i].Column[j].T = ZuSection[Floor[i].Column[j].ZuSec - 1].T;
                    Floor[i].Column[j].D = ZuSection[Floor[i].Column[j].ZuSec - 1].D;
                    Floor[i].Column[j].F = ZuSection[Floor[i].Column[j].ZuSec - 1].F;
                    // Columns of material 1 are followed by one extra line of fields. It is split
                    // without '#' and read from token 1, so an extra line is consumed only in this
                    // case.
                    if (Floor[i].Column[j].ZuMaterial == 1)
                    {
                        Temp = sr.ReadLine();
                        Str = Temp.Split(new char[] { ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        k = 1;
                        Floor[i].Column[j].ZuStrType = Convert.ToInt32(Str[k]); k += 1;
                        Floor[i].Column[j].Fy = Convert.ToInt32(Str[k]); k += 1;
                        Floor[i].Column[j].Fyv = Convert.ToInt32(Str[k]); k += 1;
                        Floor[i].Column[j].Rcc = Convert.ToInt32(Str[k]); k += 1;
                        Floor[i].Column[j].Uc = Convert.ToDouble(Str[k]); k += 1;
                        Floor[i].Column[j].UcMax = Convert.ToDouble(Str[k]); k += 1;
                        Floor[i].Column[j].Asc = Convert.ToInt32(Str[k]); k += 1;
                        Floor[i].Column[j].Asx = Convert.ToInt32(Str[k]); k += 1;
                        Floor[i].Column[j].Asy = Convert.ToInt32(Str[k]); k += 1;
                        Floor[i].Column[j].Rs = Convert.ToDouble(Str[k]); k += 1;
                        Floor[i].Column[j].Asv = Convert.ToInt32(Str[k]); k += 1;
                        Floor[i].Column[j].Asv0 = Convert.ToInt32(Str[k]); k += 1;
                        Floor[i].Column[j].Asvj = Convert.ToInt32(Str[k]); k += 1;
                        Floor[i].Column[j].v = Convert.ToDouble(Str[k]); k += 1;
                        Floor[i].Column[j].ColumnFloorType = Convert.ToInt32(Str[k]); k += 1;
                    }
                    // For a column, the start node records the column's index within its floor (a
                    // later column starting at the same node replaces it), and its ColumnNum is
                    // raised on top of the count read from the node block.
                    if (Floor[i].Column[j].IfBrace == 0)//是柱
                    {
                        Node[Floor[i].Column[j].StJdNum].ZuJd = j;
                        Node[Floor[i].Column[j].StJdNum].ColumnNum += 1;
                    }
                    else//是支撑
                    {
                        // A brace is appended after the braces listed in the node block. A node
                        // that listed 2 braces gets this one at slot 2, and its BraceNum becomes
                        // 3.
                        Node[Floor[i].Column[j].StJdNum].Brace[Node[Floor[i].Column[j].StJdNum].BraceNum] = j;
                        Node[Floor[i].Column[j].StJdNum].BraceNum += 1;
                    }
                }
            }
            // Closes the reader only after all blocks have been read, so this line is not reached
            // if any parse above throws.
            sr.Close();
        }
    }
}
