/*
 * Rebuilds one floor slab's boundary for Revit from the project's node, beam and wall tables,
 * producing a CurveArray in OnePlate.PlateCurveArr and a CanbeCreate verdict. Corner points first
 * snap to beam and wall end coordinates (stored in millimetres, divided by 304.8 to give feet) and
 * are flagged as supported or unsupported. If some unsupported corner lies clearly off the line
 * between neighbouring supported corners, the filtered corners are joined into a straight-edged
 * polygon. Otherwise the edges are rebuilt member by member as lines or arcs and recorded in
 * CurveInfoList. They are then repeatedly merged, joined and gap-checked before becoming Revit
 * Line and Arc curves. The method reads the shared Node and Floor tables of CSimProject_Rev and
 * keeps the plate's parallel per-corner arrays index-aligned while it filters them.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MyMath;
using MyProjectInfo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Takes the plate by ref and rewrites its per-corner arrays, curve lists and PlateCurveArr
        /// in place. FloorIndex selects the Floor entry whose Beam and WallEle tables supply
        /// coordinates. PlateNodeID must already hold the plate's corner node IDs in boundary
        /// order, each a valid index into Node. MdlLocArr needs at least as many entries, since it
        /// is indexed in step with PlateNodeID. CurveInfoList must be non-null because edges are
        /// appended to it.
        /// </summary>
        public void UpDateFloor(ref CSimPlate_Rev OnePlate, int FloorIndex)
        {
            int iFloor = FloorIndex;
            // Every per-corner array is resized to the current corner count, so index j means the
            // same corner in PlateNodeID, MdlLocArr, IsBeamNode, IsWallNode, Beamindex and
            // Wallindex from here on.
            OnePlate.PlatePointNum = OnePlate.PlateNodeID.Length;
            OnePlate.IsBeamNode = new bool[OnePlate.PlatePointNum];
            OnePlate.IsWallNode = new bool[OnePlate.PlatePointNum];
            OnePlate.Beamindex = new List<int>[OnePlate.PlatePointNum];
            OnePlate.Wallindex = new List<int>[OnePlate.PlatePointNum];
            // PlateCurveArr is replaced here, but MdlPlateLineArr, MdlPlateArcArr and
            // CurveInfoList are only appended to later and are not cleared in this method, so
            // curves already in them take part in the later passes.
            OnePlate.PlateCurveArr = new CurveArray();
            // new List<int>[n] only creates null slots, so each corner needs its own empty list
            // before Add is called on it.
            for (int j = 0; j < OnePlate.Beamindex.Length; j++)
            {
                OnePlate.Beamindex[j] = new List<int>();
            }
            for (int j = 0; j < OnePlate.Wallindex.Length; j++)
            {
                OnePlate.Wallindex[j] = new List<int>();
            }
            // For each corner, the node's attached members are looked up in the shared Node table,
            // and the corner's x and y are pulled onto whichever member end carries this node ID,
            // keeping the corner's own z.
            for (int j = 0; j < OnePlate.PlatePointNum; j++)
            {
                for (int i = 0; i < Node[OnePlate.PlateNodeID[j]].BeamNum; i++)
                {
                    OnePlate.IsBeamNode[j] = true;
                    // Node[...].Beam holds indices into Floor[iFloor].Beam, so Beamindex[j]
                    // records which beams meet at corner j; the edge walk later pairs corners that
                    // share one of these indices.
                    OnePlate.Beamindex[j].Add(Node[OnePlate.PlateNodeID[j]].Beam[i]);
                    // Whichever end of the beam matches the node supplies the point, converted
                    // from millimetres to feet by dividing by 304.8. If several beams meet at the
                    // node, the last matching one wins.
                    if (OnePlate.PlateNodeID[j] == Floor[iFloor].Beam[(int)Node[OnePlate.PlateNodeID[j]].Beam[i]].StJdNum)
                    {
                        OnePlate.MdlLocArr[j] = new PlatePoint(Floor[iFloor].Beam[(int)Node[OnePlate.PlateNodeID[j]].Beam[i]].Stx / 304.8, Floor[iFloor].Beam[(int)Node[OnePlate.PlateNodeID[j]].Beam[i]].Sty / 304.8, OnePlate.MdlLocArr[j].z);
                    }
                    if (OnePlate.PlateNodeID[j] == Floor[iFloor].Beam[(int)Node[OnePlate.PlateNodeID[j]].Beam[i]].EndJdNum)
                    {
                        OnePlate.MdlLocArr[j] = new PlatePoint(Floor[iFloor].Beam[(int)Node[OnePlate.PlateNodeID[j]].Beam[i]].Endx / 304.8, Floor[iFloor].Beam[(int)Node[OnePlate.PlateNodeID[j]].Beam[i]].Endy / 304.8, OnePlate.MdlLocArr[j].z);
                    }
                }
                // Walls are processed after beams, so at a node touched by both, a matching wall
                // end overwrites the beam coordinates. A corner with neither beams nor walls keeps
                // the x and y it came in with.
                for (int i = 0; i < Node[OnePlate.PlateNodeID[j]].WallEleNum; i++)
                {
                    OnePlate.IsWallNode[j] = true;
                    OnePlate.Wallindex[j].Add(Node[OnePlate.PlateNodeID[j]].WallEle[i]);
                    if (OnePlate.PlateNodeID[j] == Floor[iFloor].WallEle[(int)Node[OnePlate.PlateNodeID[j]].WallEle[i]].StJdNum)
                    {
                        OnePlate.MdlLocArr[j] = new PlatePoint(Floor[iFloor].WallEle[(int)Node[OnePlate.PlateNodeID[j]].WallEle[i]].Stx / 304.8, Floor[iFloor].WallEle[(int)Node[OnePlate.PlateNodeID[j]].WallEle[i]].Sty / 304.8, OnePlate.MdlLocArr[j].z);
                    }
                    if (OnePlate.PlateNodeID[j] == Floor[iFloor].WallEle[(int)Node[OnePlate.PlateNodeID[j]].WallEle[i]].EndJdNum)
                    {
                        OnePlate.MdlLocArr[j] = new PlatePoint(Floor[iFloor].WallEle[(int)Node[OnePlate.PlateNodeID[j]].WallEle[i]].Endx / 304.8, Floor[iFloor].WallEle[(int)Node[OnePlate.PlateNodeID[j]].WallEle[i]].Endy / 304.8, OnePlate.MdlLocArr[j].z);
                    }
                }
                // z is converted to millimetres for the MathCal.GetModule call with argument 5,
                // and the result is brought back to feet, so the call works on millimetre values.
                OnePlate.MdlLocArr[j].z = MathCal.GetModule(OnePlate.MdlLocArr[j].z * 304.8, 5, true) / 304.8;
            }
            int count0 = 0;

            for (int j = 0; j < OnePlate.PlatePointNum; j++)
            {
                if ((!OnePlate.IsBeamNode[j] && !OnePlate.IsWallNode[j]))
                {
                    count0++;
                }
            }
            // One flag per corner, all starting true. Supported corners, and any unsupported
            // corner that passes the deviation test below, are cleared to false; the flags then
            // drive UpDateArray in either branch.
            bool[] reserveConfusion = new bool[OnePlate.PlatePointNum];
            for (int i = 0; i < reserveConfusion.Length; i++)
            {
                reserveConfusion[i] = true;
            }
            // Stays true unless at least one unsupported corner lies clearly off its neighbouring
            // support line; it chooses between the plain polygon branch and the member-edge
            // branch.
            bool isConfusion = true;
            for (int j = 0; j < OnePlate.PlatePointNum; j++)
            {
                // Only supported corners start a span; unsupported ones are examined only as
                // points lying between two supported corners.
                if (OnePlate.IsBeamNode[j] || OnePlate.IsWallNode[j])
                {
                    int j1 = j;
                    reserveConfusion[j] = false;
                    // Scans forward, wrapping via the modulo, to the next supported corner j1.
                    // Because jj stops at PlatePointNum, jjj only ever wraps to 0, so j1 is either
                    // later than j or 0; if nothing is found, j1 stays j.
                    for (int jj = j + 1; jj <= OnePlate.PlatePointNum; jj++)
                    {
                        int jjj = jj % OnePlate.PlatePointNum;
                        if (OnePlate.IsBeamNode[jjj] || OnePlate.IsWallNode[jjj])
                        {
                            j1 = jjj;
                            break;
                        }
                    }
                    int j2 = j1;
                    reserveConfusion[j1] = false;
                    // When the span ends at corner 0, j2 becomes PlatePointNum so the loop below
                    // runs from j+1 to the array's end. Example with 6 corners supported at 0, 2
                    // and 4: spans 0→2, 2→4 and 4→0 test corners 1, 3 and 5 respectively.
                    if (j1 == 0)
                    {
                        j2 = OnePlate.PlatePointNum;
                    }
                    // plateLine is the chord between the two supported corners; each in-between
                    // corner jj is measured against it.
                    PlateLine plateLine = new PlateLine(OnePlate.MdlLocArr[j], OnePlate.MdlLocArr[j1]);
                    List<int> list1 = new List<int>();
                    for (int jj = j + 1; jj < j2; jj++)
                    {
                        PlateLine plateLine2 = new PlateLine(OnePlate.MdlLocArr[j], OnePlate.MdlLocArr[jj]);
                        PlateLine plateLine3 = new PlateLine(OnePlate.MdlLocArr[j1], OnePlate.MdlLocArr[jj]);
                        // dot1 and dot2 combine the chord's Vector with the vectors from each
                        // supported end to jj, using PlateLine's * operator.
                        double dot1 = plateLine.Vector * plateLine2.Vector;
                        double dot2 = plateLine.Vector * plateLine3.Vector;
                        // dis is jj's distance to the chord from PlateLine.GetDisToLine, called
                        // with 10000 as its last argument, in the same units as MdlLocArr.
                        double dis = PlateLine.GetDisToLine(plateLine, OnePlate.MdlLocArr[jj], 10000);
                        // A corner is kept when it sits more than 2 units off the chord and the
                        // smaller of the two dot products is below 0.8 in magnitude. Keeping any
                        // such corner clears isConfusion, which routes the whole plate into the
                        // polygon branch below.
                        if (dis > 2 && Math.Abs(Math.Min(dot1, dot2)) < 0.8)
                        {
                            list1.Add(jj);
                            reserveConfusion[jj] = false;
                            isConfusion = false;
                        }
                    }
                }
            }
            // Lowest z among all corners, starting from a 100000 sentinel; the boundary curves are
            // laid flat at this height. If every z exceeded 100000, the sentinel itself would be
            // used.
            double minZ = 100000;
            for (int i = 0; i < OnePlate.MdlLocArr.Length; i++)
            {
                minZ = minZ < OnePlate.MdlLocArr[i].z ? minZ : OnePlate.MdlLocArr[i].z;
            }
            // Polygon branch: at least one kept off-line corner exists, so the boundary is the
            // filtered corner list joined by straight segments.
            if (!isConfusion)
            {
                // Only MdlLocArr is filtered here, with the reserveConfusion array passed
                // directly; PlateNodeID, the flag arrays and PlatePointNum keep their earlier
                // size.
                PubMathMethod.UpDateArray(ref OnePlate.MdlLocArr, reserveConfusion);
                // A closed area needs at least three corners; with fewer, the plate is marked as
                // not creatable and PlateCurveArr stays empty.
                if (OnePlate.MdlLocArr.Length < 3)
                {
                    OnePlate.CanbeCreate = false;
                }
                else
                {
                    // Segment i runs from corner i to corner i+1, and the modulo closes the loop
                    // from the last corner back to corner 0, so n corners give n segments.
                    for (int i = 0; i < OnePlate.MdlLocArr.Length; i++)
                    {
                        int j = (i + 1) % OnePlate.MdlLocArr.Length;
                        XYZ xyzI = OnePlate.MdlLocArr[i].GetXYZ();
                        XYZ xyzJ = OnePlate.MdlLocArr[j].GetXYZ();
                        // Both ends are forced to minZ so that all the segments lie in one
                        // horizontal plane.
                        xyzI = new XYZ(xyzI.X, xyzI.Y, minZ);
                        xyzJ = new XYZ(xyzJ.X, xyzJ.Y, minZ);
                        OnePlate.PlateCurveArr.Append(Line.CreateBound(xyzI, xyzJ));
                    }
                }
            }
            else
            {
                // Member-edge branch: no kept off-line corner was found, so the boundary is
                // rebuilt from beam and wall edges joining supported corners. StPoint, EndPoint
                // and PonArc are scratch values reused for each edge; PonArc starts far off at
                // (-100000, -100000, 0) and is replaced before any arc uses it.
                PlatePoint StPoint = new PlatePoint();
                PlatePoint EndPoint = new PlatePoint();
                PlatePoint PonArc = new PlatePoint(-100000, -100000, 0);
                bool[] strmBool = null;

                // Each parallel array gets its own fresh copy of the flags. This means all six
                // arrays are filtered by identical masks even if UpDateArray alters the mask it
                // receives, which keeps index j aligned across them.
                strmBool = new bool[reserveConfusion.Length];
                for (int i = 0; i < strmBool.Length; i++)
                {
                    strmBool[i] = reserveConfusion[i];
                }
                PubMathMethod.UpDateArray<PlatePoint>(ref OnePlate.MdlLocArr, strmBool);

                strmBool = new bool[reserveConfusion.Length];
                for (int i = 0; i < strmBool.Length; i++)
                {
                    strmBool[i] = reserveConfusion[i];
                }
                PubMathMethod.UpDateArray<int>(ref OnePlate.PlateNodeID, strmBool);

                strmBool = new bool[reserveConfusion.Length];
                for (int i = 0; i < strmBool.Length; i++)
                {
                    strmBool[i] = reserveConfusion[i];
                }
                PubMathMethod.UpDateArray<bool>(ref OnePlate.IsBeamNode, strmBool);

                strmBool = new bool[reserveConfusion.Length];
                for (int i = 0; i < strmBool.Length; i++)
                {
                    strmBool[i] = reserveConfusion[i];
                }
                PubMathMethod.UpDateArray<bool>(ref OnePlate.IsWallNode, strmBool);

                strmBool = new bool[reserveConfusion.Length];
                for (int i = 0; i < strmBool.Length; i++)
                {
                    strmBool[i] = reserveConfusion[i];
                }
                PubMathMethod.UpDateArray<List<int>>(ref OnePlate.Beamindex, strmBool);
                strmBool = new bool[reserveConfusion.Length];
                for (int i = 0; i < strmBool.Length; i++)
                {
                    strmBool[i] = reserveConfusion[i];
                }
                PubMathMethod.UpDateArray<List<int>>(ref OnePlate.Wallindex, strmBool);

                // minZ is recomputed over the filtered corners only, so dropped corners no longer
                // affect the edge height.
                minZ = 100000;
                for (int i = 0; i < OnePlate.MdlLocArr.Length; i++)
                {
                    minZ = minZ < OnePlate.MdlLocArr[i].z ? minZ : OnePlate.MdlLocArr[i].z;
                }

                // indexcheck is sized from PlatePointNum, which still holds the corner count from
                // before the filtering.
                List<int> unReasonableList = new List<int>();
                int[] indexcheck = new int[OnePlate.PlatePointNum];
                // CheckFloorNodeIsConfusion fills unReasonableList. A non-empty list sends the
                // plate through UpdateLocOrder, and the method stops early if that leaves
                // CanbeCreate false; CanbeCreate is not examined here when the list is empty.
                CheckFloorNodeIsConfusion(OnePlate, ref unReasonableList, ref indexcheck);
                if (unReasonableList.Count > 0)
                {
                    UpdateLocOrder(ref OnePlate);
                    if (!OnePlate.CanbeCreate)
                    {
                        return;
                    }
                }

                #region 补充构件边线                
                // The edge walk indexes the arrays that were just filtered or reordered, so the
                // count is refreshed from the current MdlLocArr length.
                OnePlate.PlatePointNum = (int)OnePlate.MdlLocArr.Length;
                // Walks the boundary one edge at a time. From each supported corner j it finds the
                // next corner j1 that shares a member with it, emits that member's edge, then
                // jumps to j1 so the next edge starts where this one ended.
                for (int j = 0; j < OnePlate.PlatePointNum; j++)
                {
                    if (OnePlate.IsBeamNode[j] || OnePlate.IsWallNode[j])
                    {
                        int j1 = j;
                        bool IsFind = false;
                        int index = -1;
                        int indexWall = -1;
                        int jj;
                        // Scans forward with wrap-around to 0, as in the first pass. For each
                        // candidate a shared beam is tried first and a shared wall only when no
                        // beam matched, and the first candidate sharing either one ends the scan.
                        for (jj = j + 1; jj <= OnePlate.PlatePointNum; jj++)
                        {

                            int jjj = jj % OnePlate.PlatePointNum;
                            if (OnePlate.IsBeamNode[jjj] && OnePlate.IsBeamNode[j])
                            {
                                // Shared membership means the same member index appears in both
                                // corners' lists; index records the first such beam.
                                for (int iindex = 0; iindex < OnePlate.Beamindex[j].Count; iindex++)
                                {
                                    for (int k = 0; k < OnePlate.Beamindex[jjj].Count; k++)
                                    {
                                        if (OnePlate.Beamindex[j][iindex] == OnePlate.Beamindex[jjj][k])
                                        {
                                            j1 = jjj;
                                            IsFind = true;
                                            index = OnePlate.Beamindex[j][iindex];
                                            break;
                                        }
                                    }
                                    if (IsFind)
                                    {
                                        break;
                                    }
                                }
                            }
                            // index and indexWall are only recorded; the member actually used for
                            // the edge is found again below by matching node IDs against the floor
                            // tables.
                            if (!IsFind && OnePlate.IsWallNode[jjj] && OnePlate.IsWallNode[j])
                            {
                                for (int iindex = 0; iindex < OnePlate.Wallindex[j].Count; iindex++)
                                {
                                    for (int k = 0; k < OnePlate.Wallindex[jjj].Count; k++)
                                    {
                                        if (OnePlate.Wallindex[j][iindex] == OnePlate.Wallindex[jjj][k])
                                        {
                                            j1 = jjj;
                                            IsFind = true;
                                            indexWall = OnePlate.Wallindex[j][iindex];
                                            break;
                                        }
                                    }
                                    if (IsFind)
                                    {
                                        break;
                                    }
                                }
                                if (IsFind)
                                {
                                    break;
                                }
                            }
                            if (IsFind == true) break;

                        }
                        // count shows whether a beam edge was emitted for this pair, which decides
                        // whether walls are searched.
                        int count = 0;
                        if (IsFind)
                        {
                            // The floor's beam table is walked from 1 to BeamNum inclusive, so it
                            // is treated as 1-based. The first beam whose two end nodes are
                            // exactly this corner pair supplies the edge.
                            for (int k = 1; k <= Floor[iFloor].BeamNum; k++)//生成房板边缘
                            {
                                // Forward orientation: the beam starts at corner j and ends at j1,
                                // so StPoint and EndPoint follow the beam's own start and end, and
                                // both points carry their node IDs.
                                if (OnePlate.PlateNodeID[j] == Floor[iFloor].Beam[k].StJdNum && OnePlate.PlateNodeID[j1] == Floor[iFloor].Beam[k].EndJdNum)
                                {
                                    StPoint = new PlatePoint(Floor[iFloor].Beam[k].Stx / 304.8, Floor[iFloor].Beam[k].Sty / 304.8, minZ);

                                    EndPoint = new PlatePoint(Floor[iFloor].Beam[k].Endx / 304.8, Floor[iFloor].Beam[k].Endy / 304.8, minZ);
                                    // Writing the member ends back into MdlLocArr keeps the corner
                                    // list consistent with the emitted edge, because the later
                                    // passes find corners by position with a 0.01 tolerance.
                                    OnePlate.MdlLocArr[j].x = StPoint.x;
                                    OnePlate.MdlLocArr[j].y = StPoint.y;
                                    OnePlate.MdlLocArr[j1].x = EndPoint.x;
                                    OnePlate.MdlLocArr[j1].y = EndPoint.y;
                                    StPoint.NodeId = OnePlate.PlateNodeID[j];
                                    EndPoint.NodeId = OnePlate.PlateNodeID[j1];
                                    //判断是否存在圆弧段
                                    if (Math.Abs(Floor[iFloor].Beam[k].HArc) > 0.1)
                                    {
                                        // An HArc magnitude above 0.1 marks a curved beam; its
                                        // stored pointOnArc becomes the arc's third point,
                                        // flattened to minZ.
                                        PonArc = new PlatePoint(Floor[iFloor].Beam[k].pointOnArc);
                                        PonArc.z = minZ;
                                        // The arc array is created on first use and grows one slot
                                        // at a time, so the new edge always lands at index Length
                                        // - 1.
                                        if (OnePlate.MdlPlateArcArr == null)
                                        {
                                            OnePlate.MdlPlateArcArr = new PlateArc[1];
                                        }
                                        else
                                        {
                                            Array.Resize(ref OnePlate.MdlPlateArcArr, OnePlate.MdlPlateArcArr.Length + 1);
                                        }
                                        OnePlate.MdlPlateArcArr[OnePlate.MdlPlateArcArr.Length - 1] = new PlateArc(StPoint, EndPoint, PonArc, true);
                                        // Each CurveInfoList entry is {source, index, shape}:
                                        // source 0 for a beam and 1 for a wall, index into
                                        // MdlPlateLineArr or MdlPlateArcArr, and shape 0 for a
                                        // line or 1 for an arc. List order is boundary order,
                                        // which later passes rely on when pairing entry i with
                                        // entry i+1.
                                        OnePlate.CurveInfoList.Add(new int[] { 0, OnePlate.MdlPlateArcArr.Length - 1, 1 });
                                    }
                                    else
                                    {
                                        if (OnePlate.MdlPlateLineArr == null)
                                        {
                                            OnePlate.MdlPlateLineArr = new PlateLine[1];
                                        }
                                        else
                                        {
                                            Array.Resize(ref OnePlate.MdlPlateLineArr, OnePlate.MdlPlateLineArr.Length + 1);
                                        }
                                        OnePlate.MdlPlateLineArr[OnePlate.MdlPlateLineArr.Length - 1] = new PlateLine(StPoint, EndPoint);
                                        OnePlate.CurveInfoList.Add(new int[] { 0, OnePlate.MdlPlateLineArr.Length - 1, 0 });
                                    }
                                    // Only one edge is emitted per corner pair; the break stops
                                    // the beam search at the first match.
                                    count++;
                                    break;
                                }
                                // Reverse orientation: the beam runs from j1 to j, so its end
                                // coordinates become StPoint and its start coordinates EndPoint.
                                // This keeps every edge directed along the walk from j to j1.
                                if (OnePlate.PlateNodeID[j] == Floor[iFloor].Beam[k].EndJdNum && OnePlate.PlateNodeID[j1] == Floor[iFloor].Beam[k].StJdNum)
                                {
                                    StPoint = new PlatePoint(Floor[iFloor].Beam[k].Endx / 304.8, Floor[iFloor].Beam[k].Endy / 304.8, minZ);
                                    EndPoint = new PlatePoint(Floor[iFloor].Beam[k].Stx / 304.8, Floor[iFloor].Beam[k].Sty / 304.8, minZ);
                                    OnePlate.MdlLocArr[j].x = StPoint.x;
                                    OnePlate.MdlLocArr[j].y = StPoint.y;
                                    OnePlate.MdlLocArr[j1].x = EndPoint.x;
                                    OnePlate.MdlLocArr[j1].y = EndPoint.y;
                                    StPoint.NodeId = OnePlate.PlateNodeID[j];
                                    EndPoint.NodeId = OnePlate.PlateNodeID[j1];

                                    //判断是否存在圆弧段
                                    if (Math.Abs(Floor[iFloor].Beam[k].HArc) > 0.1)
                                    {
                                        PonArc = new PlatePoint(Floor[iFloor].Beam[k].pointOnArc);
                                        PonArc.z = minZ;
                                        if (OnePlate.MdlPlateArcArr == null)
                                        {
                                            OnePlate.MdlPlateArcArr = new PlateArc[1];
                                        }
                                        else
                                        {
                                            Array.Resize(ref OnePlate.MdlPlateArcArr, OnePlate.MdlPlateArcArr.Length + 1);
                                        }
                                        OnePlate.MdlPlateArcArr[OnePlate.MdlPlateArcArr.Length - 1] = new PlateArc(StPoint, EndPoint, PonArc, true);
                                        OnePlate.CurveInfoList.Add(new int[] { 0, OnePlate.MdlPlateArcArr.Length - 1, 1 });
                                    }
                                    else
                                    {
                                        if (OnePlate.MdlPlateLineArr == null)
                                        {
                                            OnePlate.MdlPlateLineArr = new PlateLine[1];
                                        }
                                        else
                                        {
                                            Array.Resize(ref OnePlate.MdlPlateLineArr, OnePlate.MdlPlateLineArr.Length + 1);
                                        }
                                        OnePlate.MdlPlateLineArr[OnePlate.MdlPlateLineArr.Length - 1] = new PlateLine(StPoint, EndPoint);
                                        OnePlate.CurveInfoList.Add(new int[] { 0, OnePlate.MdlPlateLineArr.Length - 1, 0 });
                                    }
                                    count++;
                                    break;
                                }

                            }
                        }
                        else
                        {
                            // No member links j to a later corner, so no edge starts here and the
                            // walk moves on to j+1.
                            continue;
                        }
                        // Walls are searched only when no beam joins the pair, so a beam edge
                        // takes precedence over a wall edge between the same two nodes.
                        if (count == 0)//生成剪力墙边缘
                        {
                            // The wall table is also walked from 1 to WallEleNum inclusive,
                            // matching node IDs in either orientation as for beams.
                            for (int k = 1; k <= Floor[iFloor].WallEleNum; k++)
                            {
                                if (OnePlate.PlateNodeID[j] == Floor[iFloor].WallEle[k].StJdNum && OnePlate.PlateNodeID[j1] == Floor[iFloor].WallEle[k].EndJdNum)
                                {
                                    StPoint = new PlatePoint(Floor[iFloor].WallEle[k].Stx / 304.8, Floor[iFloor].WallEle[k].Sty / 304.8, minZ);
                                    EndPoint = new PlatePoint(Floor[iFloor].WallEle[k].Endx / 304.8, Floor[iFloor].WallEle[k].Endy / 304.8, minZ);
                                    // A wall whose ends are less than 0.01 apart is skipped, and
                                    // the search continues with the next wall.
                                    if ((StPoint - EndPoint).Length < 0.01)
                                    {
                                        continue;
                                    }
                                    OnePlate.MdlLocArr[j].x = StPoint.x;
                                    OnePlate.MdlLocArr[j].y = StPoint.y;
                                    OnePlate.MdlLocArr[j1].x = EndPoint.x;
                                    OnePlate.MdlLocArr[j1].y = EndPoint.y;
                                    StPoint.NodeId = OnePlate.PlateNodeID[j];
                                    EndPoint.NodeId = OnePlate.PlateNodeID[j1];

                                    //存在圆弧段
                                    if (Math.Abs(Floor[iFloor].WallEle[k].HArc) > 0.1)
                                    {

                                        // Walls carry no stored point on the arc, so one is built
                                        // from the wall's start-to-end chord. The chord midpoint
                                        // is shifted by HArc, converted to feet, along the
                                        // direction MathCal.GetVerticalDir gives for start minus
                                        // end. Example: a wall from (0,0) to (6096,0) mm has its
                                        // midpoint at (10,0) in feet, and HArc 304.8 subtracts
                                        // exactly one times that direction.
                                        XYZ xyzI1 = new XYZ(Floor[iFloor].WallEle[k].Stx / 304.8, Floor[iFloor].WallEle[k].Sty / 304.8, minZ), xyzJ2 = new XYZ(Floor[iFloor].WallEle[k].Endx / 304.8, Floor[iFloor].WallEle[k].Endy / 304.8, minZ), xyzIJCen = (xyzI1 + xyzJ2) / 2;
                                        XYZ vec1 = MathCal.GetVerticalDir(xyzI1 - xyzJ2);
                                        XYZ xyzIJOff = new XYZ(vec1.X * Floor[iFloor].WallEle[k].HArc / 304.8, vec1.Y * Floor[iFloor].WallEle[k].HArc / 304.8, minZ);
                                        XYZ PointOnArc = new XYZ(xyzIJCen.X - xyzIJOff.X, xyzIJCen.Y - xyzIJOff.Y, minZ);
                                        PonArc = new PlatePoint(PointOnArc);
                                        PonArc.z = minZ;
                                        if (OnePlate.MdlPlateArcArr == null)
                                        {
                                            OnePlate.MdlPlateArcArr = new PlateArc[1];
                                        }
                                        else
                                        {
                                            Array.Resize(ref OnePlate.MdlPlateArcArr, OnePlate.MdlPlateArcArr.Length + 1);
                                        }
                                        OnePlate.MdlPlateArcArr[OnePlate.MdlPlateArcArr.Length - 1] = new PlateArc(StPoint, EndPoint, PonArc, true);
                                        // Source 1 marks a wall edge; when two parallel edges from
                                        // different sources merge later, the beam edge (source 0)
                                        // is the one kept.
                                        OnePlate.CurveInfoList.Add(new int[] { 1, OnePlate.MdlPlateArcArr.Length - 1, 1 });
                                    }
                                    else//直线段
                                    {
                                        if (OnePlate.MdlPlateLineArr == null)
                                        {
                                            OnePlate.MdlPlateLineArr = new PlateLine[1];
                                        }
                                        else
                                        {
                                            Array.Resize(ref OnePlate.MdlPlateLineArr, OnePlate.MdlPlateLineArr.Length + 1);
                                        }
                                        OnePlate.MdlPlateLineArr[OnePlate.MdlPlateLineArr.Length - 1] = new PlateLine(StPoint, EndPoint);
                                        OnePlate.CurveInfoList.Add(new int[] { 1, OnePlate.MdlPlateLineArr.Length - 1, 0 });
                                    }
                                    count++;
                                    break;
                                }
                                // Reverse orientation for walls: StPoint comes from the wall's end
                                // and EndPoint from its start, again following the walk from j to
                                // j1.
                                if (OnePlate.PlateNodeID[j] == Floor[iFloor].WallEle[k].EndJdNum && OnePlate.PlateNodeID[j1] == Floor[iFloor].WallEle[k].StJdNum)
                                {
                                    StPoint = new PlatePoint(Floor[iFloor].WallEle[k].Endx / 304.8, Floor[iFloor].WallEle[k].Endy / 304.8, minZ);
                                    EndPoint = new PlatePoint(Floor[iFloor].WallEle[k].Stx / 304.8, Floor[iFloor].WallEle[k].Sty / 304.8, minZ);
                                    if ((StPoint - EndPoint).Length < 0.01)
                                    {
                                        continue;
                                    }
                                    OnePlate.MdlLocArr[j].x = StPoint.x;
                                    OnePlate.MdlLocArr[j].y = StPoint.y;
                                    OnePlate.MdlLocArr[j1].x = EndPoint.x;
                                    OnePlate.MdlLocArr[j1].y = EndPoint.y;
                                    StPoint.NodeId = OnePlate.PlateNodeID[j];
                                    EndPoint.NodeId = OnePlate.PlateNodeID[j1];
                                    if (Math.Abs(Floor[iFloor].WallEle[k].HArc) > 0.1)
                                    {

                                        // The arc point is still built from the wall's own
                                        // start-to-end chord, so it is the same point as in the
                                        // forward case even though StPoint and EndPoint are
                                        // swapped here.
                                        XYZ xyzI1 = new XYZ(Floor[iFloor].WallEle[k].Stx / 304.8, Floor[iFloor].WallEle[k].Sty / 304.8, minZ), xyzJ2 = new XYZ(Floor[iFloor].WallEle[k].Endx / 304.8, Floor[iFloor].WallEle[k].Endy / 304.8, minZ), xyzIJCen = (xyzI1 + xyzJ2) / 2;
                                        XYZ vec1 = MathCal.GetVerticalDir(xyzI1 - xyzJ2);
                                        XYZ xyzIJOff = new XYZ(vec1.X * Floor[iFloor].WallEle[k].HArc / 304.8, vec1.Y * Floor[iFloor].WallEle[k].HArc / 304.8, xyzIJCen.Z);
                                        XYZ PointOnArc = new XYZ(xyzIJCen.X - xyzIJOff.X, xyzIJCen.Y - xyzIJOff.Y, xyzIJCen.Z);
                                        PonArc = new PlatePoint(PointOnArc);
                                        PonArc.z = minZ;
                                        if (OnePlate.MdlPlateArcArr == null)
                                        {
                                            OnePlate.MdlPlateArcArr = new PlateArc[1];
                                        }
                                        else
                                        {
                                            Array.Resize(ref OnePlate.MdlPlateArcArr, OnePlate.MdlPlateArcArr.Length + 1);
                                        }
                                        OnePlate.MdlPlateArcArr[OnePlate.MdlPlateArcArr.Length - 1] = new PlateArc(StPoint, EndPoint, PonArc, true);
                                        OnePlate.CurveInfoList.Add(new int[] { 1, OnePlate.MdlPlateArcArr.Length - 1, 1 });
                                    }
                                    else
                                    {
                                        if (OnePlate.MdlPlateLineArr == null)
                                        {
                                            OnePlate.MdlPlateLineArr = new PlateLine[1];
                                        }
                                        else
                                        {
                                            Array.Resize(ref OnePlate.MdlPlateLineArr, OnePlate.MdlPlateLineArr.Length + 1);
                                        }
                                        OnePlate.MdlPlateLineArr[OnePlate.MdlPlateLineArr.Length - 1] = new PlateLine(StPoint, EndPoint);
                                        OnePlate.CurveInfoList.Add(new int[] { 1, OnePlate.MdlPlateLineArr.Length - 1, 0 });
                                    }
                                    count++;
                                    break;
                                }
                            }
                        }

                        int jj2 = j1;
                        // Reaching corner 0 from a later corner means the boundary walk has
                        // closed, so no further edges are generated.
                        if (j != 0 && j1 == 0)
                        {
                            jj2 = OnePlate.PlatePointNum;
                        }
                        if (j != 0 && j1 == 0)
                        {
                            break;
                        }
                        // Setting j to j1 - 1 makes the loop's j++ resume at j1, so corners
                        // between j and j1 are skipped and each edge starts where the last one
                        // ended. When j1 equals j, no jump happens.
                        if (j != j1)
                        {
                            j = j1 - 1;
                        }
                    }
                }
                #endregion

                #region 更新点

                // isStrom counts merges in one sweep, and sweeps repeat until a full sweep merges
                // nothing. Each merge removes an entry from CurveInfoList and so changes which
                // curves become neighbours.
                int isStrom = 1;
                PlatePoint ptirj = new PlatePoint();
                PlatePoint ptirk = new PlatePoint();
                while (isStrom != 0)
                {
                    isStrom = 0;
                    // Each curve i is paired with the next one cyclically, the last with the
                    // first; the end of curve i and the start of curve i+1 should meet at one
                    // corner.
                    for (int i = 0; i < OnePlate.CurveInfoList.Count; i++)
                    {
                        int j = (i + 1) % OnePlate.CurveInfoList.Count;
                        int indexi = OnePlate.CurveInfoList[i][1];

                        int indexj = OnePlate.CurveInfoList[j][1];

                        int typei = OnePlate.CurveInfoList[i][0];
                        int typej = OnePlate.CurveInfoList[j][0];
                        // Both neighbours are straight lines. They are either joined at a shared
                        // point, merged into one line when parallel but offset, or moved to meet
                        // at their intersection.
                        if (OnePlate.CurveInfoList[i][2] == 0 && OnePlate.CurveInfoList[j][2] == 0)
                        {
                            // varp1 is the gap vector from the next line's start to this line's
                            // end; it shifts the surviving line's far end across the gap when two
                            // parallel lines merge.
                            PlatePoint varp1 = OnePlate.MdlPlateLineArr[indexi].EndP - OnePlate.MdlPlateLineArr[indexj].StP;

                            // dis is the distance of the next line's start from line i, again via
                            // GetDisToLine with 10000 as its last argument.
                            double dis = PlateLine.GetDisToLine(OnePlate.MdlPlateLineArr[indexi], OnePlate.MdlPlateLineArr[indexj].StP, 10000);
                            // IsParallel is called on the two lines with 0.999; parallel
                            // neighbours then take one of two paths depending on dis.
                            if (PlateLine.IsParallel(OnePlate.MdlPlateLineArr[indexi], OnePlate.MdlPlateLineArr[indexj], 0.999))
                            {
                                // Within 0.001 the lines continue each other, so both touching
                                // ends move to the midpoint of the two, closing a tiny gap without
                                // dropping either line.
                                if (dis < 0.001)
                                {
                                    PlatePoint newP = (OnePlate.MdlPlateLineArr[indexi].EndP + OnePlate.MdlPlateLineArr[indexj].StP) / 2;
                                    OnePlate.MdlPlateLineArr[indexi].EndP = new PlatePoint(newP);
                                    OnePlate.MdlPlateLineArr[indexj].StP = new PlatePoint(newP);
                                }
                                else
                                {
                                    //共线删点 
                                    if (typei == typej)//同一构件
                                    {
                                        // Parallel but offset: when both edges come from the same
                                        // kind of member, the longer line survives and absorbs the
                                        // shorter one.
                                        if (OnePlate.MdlPlateLineArr[indexi].Length > OnePlate.MdlPlateLineArr[indexj].Length)
                                        {
                                            PlatePoint oldP = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].EndP);
                                            PlatePoint removeP = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].StP);
                                            // The survivor's end becomes the shorter line's far
                                            // end shifted by varp1. Example: i from (0,0) to
                                            // (10,0) and j from (10,0.5) to (15,0.5) give varp1 =
                                            // (0,-0.5), so i now ends at (15,0) and j is dropped.
                                            PlatePoint newP = OnePlate.MdlPlateLineArr[indexj].EndP + varp1;
                                            OnePlate.MdlPlateLineArr[indexi].EndP = new PlatePoint(newP);
                                            // The merged entry is removed while the for loop is
                                            // still running, so the sweep continues over the
                                            // shortened list, and isStrom triggers another full
                                            // sweep.
                                            OnePlate.CurveInfoList.RemoveAt(j);
                                            // The two corners at the old joint, i's former end and
                                            // j's former start, are removed from MdlLocArr
                                            // together with their PlateNodeID entries so those two
                                            // arrays stay aligned; matches use a 0.01 tolerance.
                                            for (int k = 0; k < OnePlate.MdlLocArr.Length; k++)
                                            {
                                                if ((OnePlate.MdlLocArr[k] - oldP).Length < 0.01)
                                                {
                                                    List<PlatePoint> strmSt = OnePlate.MdlLocArr.ToList();
                                                    strmSt.RemoveAt(k);
                                                    OnePlate.MdlLocArr = strmSt.ToArray();
                                                    List<int> strmIn = OnePlate.PlateNodeID.ToList();
                                                    strmIn.RemoveAt(k);
                                                    OnePlate.PlateNodeID = strmIn.ToArray();
                                                    // k is stepped back because the removal shifts the
                                                    // next corner into slot k.
                                                    k--;
                                                }
                                                else if ((OnePlate.MdlLocArr[k] - removeP).Length < 0.01)
                                                {
                                                    List<PlatePoint> strmSt = OnePlate.MdlLocArr.ToList();
                                                    strmSt.RemoveAt(k);
                                                    OnePlate.MdlLocArr = strmSt.ToArray();
                                                    List<int> strmIn = OnePlate.PlateNodeID.ToList();
                                                    strmIn.RemoveAt(k);
                                                    OnePlate.PlateNodeID = strmIn.ToArray();
                                                    k--;
                                                }
                                                else
                                                {

                                                }
                                            }
                                            // The dropped line's slot is set to null rather than
                                            // removed, so the indices stored in the other
                                            // CurveInfoList entries stay valid.
                                            OnePlate.MdlPlateLineArr[indexj] = null;
                                        }
                                        else
                                        {
                                            PlatePoint oldP = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].EndP);
                                            PlatePoint removeP = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].StP);
                                            // When j is the longer line, its start becomes line
                                            // i's start minus varp1, and it is line i that is
                                            // removed from CurveInfoList.
                                            PlatePoint newP = OnePlate.MdlPlateLineArr[indexi].StP - varp1;
                                            OnePlate.MdlPlateLineArr[indexj].StP = new PlatePoint(newP);
                                            OnePlate.CurveInfoList.RemoveAt(i);
                                            for (int k = 0; k < OnePlate.MdlLocArr.Length; k++)
                                            {
                                                if ((OnePlate.MdlLocArr[k] - oldP).Length < 0.01)
                                                {
                                                    List<PlatePoint> strmSt = OnePlate.MdlLocArr.ToList();
                                                    strmSt.RemoveAt(k);
                                                    OnePlate.MdlLocArr = strmSt.ToArray();
                                                    List<int> strmIn = OnePlate.PlateNodeID.ToList();
                                                    strmIn.RemoveAt(k);
                                                    OnePlate.PlateNodeID = strmIn.ToArray();
                                                    k--;
                                                }
                                                else if ((OnePlate.MdlLocArr[k] - removeP).Length < 0.01)
                                                {
                                                    List<PlatePoint> strmSt = OnePlate.MdlLocArr.ToList();
                                                    strmSt.RemoveAt(k);
                                                    OnePlate.MdlLocArr = strmSt.ToArray();
                                                    List<int> strmIn = OnePlate.PlateNodeID.ToList();
                                                    strmIn.RemoveAt(k);
                                                    OnePlate.PlateNodeID = strmIn.ToArray();
                                                    k--;
                                                }
                                                else
                                                {

                                                }
                                            }
                                            OnePlate.MdlPlateLineArr[indexi] = null;
                                        }

                                    }
                                    else if (typei == 0)
                                    {
                                        // Mixed sources with line i from a beam: the beam line
                                        // survives and takes over the wall line, whichever of the
                                        // two is longer.
                                        PlatePoint oldP = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].EndP);
                                        PlatePoint removeP = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].StP);
                                        PlatePoint newP = OnePlate.MdlPlateLineArr[indexj].EndP + varp1;
                                        OnePlate.MdlPlateLineArr[indexi].EndP = new PlatePoint(newP);
                                        OnePlate.CurveInfoList.RemoveAt(j);
                                        for (int k = 0; k < OnePlate.MdlLocArr.Length; k++)
                                        {
                                            if ((OnePlate.MdlLocArr[k] - oldP).Length < 0.01)
                                            {
                                                List<PlatePoint> strmSt = OnePlate.MdlLocArr.ToList();
                                                strmSt.RemoveAt(k);
                                                OnePlate.MdlLocArr = strmSt.ToArray();
                                                List<int> strmIn = OnePlate.PlateNodeID.ToList();
                                                strmIn.RemoveAt(k);
                                                OnePlate.PlateNodeID = strmIn.ToArray();
                                                k--;
                                            }
                                            else if ((OnePlate.MdlLocArr[k] - removeP).Length < 0.01)
                                            {
                                                List<PlatePoint> strmSt = OnePlate.MdlLocArr.ToList();
                                                strmSt.RemoveAt(k);
                                                OnePlate.MdlLocArr = strmSt.ToArray();
                                                List<int> strmIn = OnePlate.PlateNodeID.ToList();
                                                strmIn.RemoveAt(k);
                                                OnePlate.PlateNodeID = strmIn.ToArray();
                                                k--;

                                            }
                                            else
                                            {

                                            }
                                        }
                                        OnePlate.MdlPlateLineArr[indexj] = null;
                                    }
                                    else
                                    {
                                        // Mixed sources with line i from a wall, so the next line
                                        // is the beam: beam line j is extended back and wall line
                                        // i is removed.
                                        PlatePoint oldP = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].EndP);
                                        PlatePoint removeP = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].StP);
                                        PlatePoint newP = OnePlate.MdlPlateLineArr[indexi].StP - varp1;
                                        OnePlate.MdlPlateLineArr[indexj].StP = new PlatePoint(newP);
                                        OnePlate.CurveInfoList.RemoveAt(i);
                                        for (int k = 0; k < OnePlate.MdlLocArr.Length; k++)
                                        {
                                            if ((OnePlate.MdlLocArr[k] - oldP).Length < 0.01)
                                            {
                                                List<PlatePoint> strmSt = OnePlate.MdlLocArr.ToList();
                                                strmSt.RemoveAt(k);
                                                OnePlate.MdlLocArr = strmSt.ToArray();
                                                List<int> strmIn = OnePlate.PlateNodeID.ToList();
                                                strmIn.RemoveAt(k);
                                                OnePlate.PlateNodeID = strmIn.ToArray();
                                                k--;

                                            }
                                            else if ((OnePlate.MdlLocArr[k] - removeP).Length < 0.01)
                                            {
                                                List<PlatePoint> strmSt = OnePlate.MdlLocArr.ToList();
                                                strmSt.RemoveAt(k);
                                                OnePlate.MdlLocArr = strmSt.ToArray();
                                                List<int> strmIn = OnePlate.PlateNodeID.ToList();
                                                strmIn.RemoveAt(k);
                                                OnePlate.PlateNodeID = strmIn.ToArray();
                                                k--;
                                            }
                                            else
                                            {

                                            }
                                        }
                                        OnePlate.MdlPlateLineArr[indexi] = null;


                                    }

                                    // Any merge forces another sweep of the whole list.
                                    isStrom += 1;
                                }
                            }
                            else
                            {
                                PlatePoint StpI = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].StP);
                                PlatePoint EndpI = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].EndP);
                                PlatePoint StpJ = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].StP);
                                PlatePoint EndpJ = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].EndP);
                                // Non-parallel neighbours: line i's end and line j's start are
                                // both moved onto the point from PlateLine.GetIntersection, called
                                // with 10000 as its last argument. A null result leaves the lines
                                // unchanged.
                                PlatePoint InterPt = PlateLine.GetIntersection(OnePlate.MdlPlateLineArr[indexi], OnePlate.MdlPlateLineArr[indexj], 10000);
                                if (InterPt != null)
                                {
                                    OnePlate.MdlPlateLineArr[indexi].EndP = new PlatePoint(InterPt);
                                    OnePlate.MdlPlateLineArr[indexj].StP = new PlatePoint(InterPt);
                                }
                                // Endpoints captured before the move are compared with the new
                                // ones. For each that moved more than 0.01, any corner in
                                // MdlLocArr within 0.01 of the old position takes the new x and y,
                                // keeping the corner list in step with the curves.
                                if ((OnePlate.MdlPlateLineArr[indexi].StP - StpI).Length > 0.01)
                                {
                                    for (int k = 0; k < OnePlate.MdlLocArr.Length; k++)
                                    {
                                        if ((OnePlate.MdlLocArr[k] - StpI).Length < 0.01)
                                        {
                                            OnePlate.MdlLocArr[k].x = OnePlate.MdlPlateLineArr[indexi].StP.x;
                                            OnePlate.MdlLocArr[k].y = OnePlate.MdlPlateLineArr[indexi].StP.y;
                                        }
                                    }
                                }
                                if ((OnePlate.MdlPlateLineArr[indexi].EndP - EndpI).Length > 0.01)
                                {
                                    for (int k = 0; k < OnePlate.MdlLocArr.Length; k++)
                                    {
                                        if ((OnePlate.MdlLocArr[k] - EndpI).Length < 0.01)
                                        {
                                            OnePlate.MdlLocArr[k].x = OnePlate.MdlPlateLineArr[indexi].EndP.x;
                                            OnePlate.MdlLocArr[k].y = OnePlate.MdlPlateLineArr[indexi].EndP.y;
                                        }
                                    }
                                }
                                if ((OnePlate.MdlPlateLineArr[indexj].StP - StpJ).Length > 0.01)
                                {
                                    for (int k = 0; k < OnePlate.MdlLocArr.Length; k++)
                                    {
                                        if ((OnePlate.MdlLocArr[k] - StpJ).Length < 0.01)
                                        {
                                            OnePlate.MdlLocArr[k].x = OnePlate.MdlPlateLineArr[indexj].StP.x;
                                            OnePlate.MdlLocArr[k].y = OnePlate.MdlPlateLineArr[indexj].StP.y;
                                        }
                                    }
                                }
                                if ((OnePlate.MdlPlateLineArr[indexj].EndP - EndpJ).Length > 0.01)
                                {
                                    for (int k = 0; k < OnePlate.MdlLocArr.Length; k++)
                                    {
                                        if ((OnePlate.MdlLocArr[k] - EndpJ).Length < 0.01)
                                        {
                                            OnePlate.MdlLocArr[k].x = OnePlate.MdlPlateLineArr[indexj].EndP.x;
                                            OnePlate.MdlLocArr[k].y = OnePlate.MdlPlateLineArr[indexj].EndP.y;
                                        }
                                    }
                                }
                            }

                        }
                        else if (OnePlate.CurveInfoList[i][2] == 0 && OnePlate.CurveInfoList[j][2] == 1)//0 line 1 arc
                        {
                            // Line followed by arc: the line's end and the arc's start both move
                            // to the midpoint of the two, so they meet exactly however far apart
                            // they were; no intersection is computed for arcs.
                            PlatePoint oldP = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].EndP);
                            PlatePoint removeP = new PlatePoint(OnePlate.MdlPlateArcArr[indexj].StartP);
                            PlatePoint newP = (oldP + removeP) / 2;
                            OnePlate.MdlPlateLineArr[indexi].EndP = new PlatePoint(newP);
                            OnePlate.MdlPlateArcArr[indexj].StartP = new PlatePoint(newP);

                        }
                        else if (OnePlate.CurveInfoList[i][2] == 1 && OnePlate.CurveInfoList[j][2] == 0)//1 arc 0 line
                        {
                            // Arc followed by line: the same midpoint join, using the arc's EndP
                            // and the line's StP.
                            PlatePoint oldP = new PlatePoint(OnePlate.MdlPlateArcArr[indexi].EndP);
                            PlatePoint removeP = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].StP);
                            PlatePoint newP = (oldP + removeP) / 2;
                            OnePlate.MdlPlateArcArr[indexi].EndP = new PlatePoint(newP);
                            OnePlate.MdlPlateLineArr[indexj].StP = new PlatePoint(newP);
                        }
                        else//1 arc 1 arc
                        {
                            // Two consecutive arcs are joined at the midpoint too. PonArc is not
                            // moved, so the arc Revit later builds through the three points
                            // follows the shifted ends.
                            PlatePoint oldP = new PlatePoint(OnePlate.MdlPlateArcArr[indexi].EndP);
                            PlatePoint removeP = new PlatePoint(OnePlate.MdlPlateArcArr[indexj].StartP);
                            PlatePoint newP = (oldP + removeP) / 2;
                            OnePlate.MdlPlateArcArr[indexi].EndP = new PlatePoint(newP);
                            OnePlate.MdlPlateArcArr[indexj].StartP = new PlatePoint(newP);
                        }

                    }
                }

                #endregion  
                #region 排序
                // iff counts reasons the boundary cannot be closed; any nonzero value marks the
                // plate as not creatable at the end.
                int iff = 0;

                for (int j = 0; j < OnePlate.MdlLocArr.Length; j++)
                {
                    int jj = (j + 1) % OnePlate.MdlLocArr.Length;

                }
                // Final closure check over consecutive curves: a join gap above 0.0001 but below
                // 0.8 is closed by moving one line's end, and a gap of 0.8 or more stops the
                // check.
                for (int i = 0; i < OnePlate.CurveInfoList.Count; i++)
                {
                    int j = (i + 1) % OnePlate.CurveInfoList.Count;
                    int indexi = OnePlate.CurveInfoList[i][1];

                    int indexj = OnePlate.CurveInfoList[j][1];

                    int typei = OnePlate.CurveInfoList[i][0];
                    int typej = OnePlate.CurveInfoList[j][0];
                    if (OnePlate.CurveInfoList[i][2] == 0 && OnePlate.CurveInfoList[j][2] == 0)
                    {
                        if ((OnePlate.MdlPlateLineArr[indexi].EndP - OnePlate.MdlPlateLineArr[indexj].StP).Length > 0.0001)
                        {
                            if ((OnePlate.MdlPlateLineArr[indexi].EndP - OnePlate.MdlPlateLineArr[indexj].StP).Length < 0.8)
                            {
                                // The longer line keeps its endpoint and the shorter one moves.
                                // Example: line i of length 10 ending at (10,0) and line j of
                                // length 3 starting at (10,0.3) give a gap of 0.3, under 0.8, so j
                                // now starts at (10,0).
                                if (OnePlate.MdlPlateLineArr[indexj].Length < OnePlate.MdlPlateLineArr[indexi].Length)
                                {
                                    OnePlate.MdlPlateLineArr[indexj].StP = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].EndP);
                                }
                                else
                                {
                                    OnePlate.MdlPlateLineArr[indexi].EndP = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].StP);
                                }

                            }
                            else
                            {
                                // A gap of 0.8 or more means the edges do not form a closed loop,
                                // and the break ends the check at the first such gap.
                                iff++;
                                break;
                            }

                        }
                    }
                    else if (OnePlate.CurveInfoList[i][2] == 0 && OnePlate.CurveInfoList[j][2] == 1)
                    {
                        // For a line followed by an arc, the gap tested first runs from the line's
                        // end to the arc's StartP.
                        if ((OnePlate.MdlPlateLineArr[indexi].EndP - OnePlate.MdlPlateArcArr[indexj].StartP).Length > 0.0001)
                        {
                            if ((OnePlate.MdlPlateLineArr[indexi].EndP - OnePlate.MdlPlateLineArr[indexj].StP).Length < 0.8)
                            {
                                if (OnePlate.MdlPlateLineArr[indexj].Length < OnePlate.MdlPlateLineArr[indexi].Length)
                                {
                                    OnePlate.MdlPlateLineArr[indexj].StP = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].EndP);
                                }
                                else
                                {
                                    OnePlate.MdlPlateLineArr[indexi].EndP = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].StP);
                                }

                            }
                            else
                            {
                                iff++;
                                break;
                            }

                        }
                    }
                    else if (OnePlate.CurveInfoList[i][2] == 1 && OnePlate.CurveInfoList[j][2] == 0)
                    {
                        // For an arc followed by a line, the gap tested first runs from the arc's
                        // EndP to the line's StP.
                        if ((OnePlate.MdlPlateArcArr[indexi].EndP - OnePlate.MdlPlateLineArr[indexj].StP).Length > 0.0001)
                        {
                            if ((OnePlate.MdlPlateLineArr[indexi].EndP - OnePlate.MdlPlateLineArr[indexj].StP).Length < 0.8)
                            {
                                if (OnePlate.MdlPlateLineArr[indexj].Length < OnePlate.MdlPlateLineArr[indexi].Length)
                                {
                                    OnePlate.MdlPlateLineArr[indexj].StP = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].EndP);
                                }
                                else
                                {
                                    OnePlate.MdlPlateLineArr[indexi].EndP = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].StP);
                                }

                            }
                            else
                            {
                                iff++;
                                break;
                            }

                        }
                    }
                    else
                    {
                        // For two arcs, the gap tested first runs from the first arc's EndP to the
                        // second arc's StartP.
                        if ((OnePlate.MdlPlateArcArr[indexi].EndP - OnePlate.MdlPlateArcArr[indexj].StartP).Length > 0.0001)
                        {
                            if ((OnePlate.MdlPlateLineArr[indexi].EndP - OnePlate.MdlPlateLineArr[indexj].StP).Length < 0.8)
                            {
                                if (OnePlate.MdlPlateLineArr[indexj].Length < OnePlate.MdlPlateLineArr[indexi].Length)
                                {
                                    OnePlate.MdlPlateLineArr[indexj].StP = new PlatePoint(OnePlate.MdlPlateLineArr[indexi].EndP);
                                }
                                else
                                {
                                    OnePlate.MdlPlateLineArr[indexi].EndP = new PlatePoint(OnePlate.MdlPlateLineArr[indexj].StP);
                                }

                            }
                            else
                            {
                                iff++;
                                break;
                            }

                        }
                    }
                }
                // Fewer than three curves cannot enclose an area, so this also counts as a
                // failure.
                if (OnePlate.CurveInfoList.Count < 3)
                {
                    iff++;
                }
                // Only a fully closed loop is turned into Revit curves, appended in CurveInfoList
                // order.
                if (iff == 0)
                {
                    for (int i = 0; i < OnePlate.CurveInfoList.Count; i++)
                    {
                        if (OnePlate.CurveInfoList[i][2] == 0)
                        {
                            int strmindex = OnePlate.CurveInfoList[i][1];
                            // A line under 0.01 long is not emitted. If the next curve is a line,
                            // that line's start is pulled back to this one's start so the loop
                            // stays closed. A short line followed by an arc marks the plate as not
                            // creatable.
                            if (OnePlate.MdlPlateLineArr[strmindex].Length < 0.01)
                            {
                                int j = (i + 1) % OnePlate.CurveInfoList.Count;
                                if (OnePlate.CurveInfoList[j][2] == 0)
                                {
                                    int jndex = OnePlate.CurveInfoList[j][1];
                                    OnePlate.MdlPlateLineArr[jndex].StP = new PlatePoint(OnePlate.MdlPlateLineArr[strmindex].StP);
                                }
                                else OnePlate.CanbeCreate = false;
                            }
                            else
                            {
                                // Each z is passed through MathCal.GetModule with the floor level
                                // in feet (FloorLev / 304.8) and 0.01, while x and y are used as
                                // stored.
                                XYZ xyzI = new XYZ(OnePlate.MdlPlateLineArr[strmindex].StP.x, OnePlate.MdlPlateLineArr[strmindex].StP.y, MathCal.GetModule(OnePlate.MdlPlateLineArr[strmindex].StP.z, Floor[iFloor].FloorLev / 304.8, 0.01));
                                XYZ xyzJ = new XYZ(OnePlate.MdlPlateLineArr[strmindex].EndP.x, OnePlate.MdlPlateLineArr[strmindex].EndP.y, MathCal.GetModule(OnePlate.MdlPlateLineArr[strmindex].EndP.z, Floor[iFloor].FloorLev / 304.8, 0.01));
                                // The 0.01 length check above keeps degenerate segments away from
                                // Line.CreateBound, which rejects lines shorter than Revit's
                                // short-curve tolerance.
                                Line strmline = Line.CreateBound(xyzI, xyzJ);
                                OnePlate.PlateCurveArr.Append(strmline);
                            }

                        }
                        else
                        {
                            int strmindex = OnePlate.CurveInfoList[i][1];
                            // An arc shorter than 0.01 is not absorbed into a neighbour as a short
                            // line is. The plate is marked as not creatable, but later curves are
                            // still appended.
                            if (OnePlate.MdlPlateArcArr[strmindex].ArcLength < 0.01)
                            {
                                OnePlate.CanbeCreate = false;
                            }
                            else
                            {
                                XYZ xyzI = new XYZ(OnePlate.MdlPlateArcArr[strmindex].StartP.x, OnePlate.MdlPlateArcArr[strmindex].StartP.y, MathCal.GetModule(OnePlate.MdlPlateArcArr[strmindex].StartP.z, Floor[iFloor].FloorLev / 304.8, 0.01));
                                XYZ xyzJ = new XYZ(OnePlate.MdlPlateArcArr[strmindex].EndP.x, OnePlate.MdlPlateArcArr[strmindex].EndP.y, MathCal.GetModule(OnePlate.MdlPlateArcArr[strmindex].EndP.z, Floor[iFloor].FloorLev / 304.8, 0.01));
                                XYZ xyzK = new XYZ(OnePlate.MdlPlateArcArr[strmindex].PonArc.x, OnePlate.MdlPlateArcArr[strmindex].PonArc.y, MathCal.GetModule(OnePlate.MdlPlateArcArr[strmindex].PonArc.z, Floor[iFloor].FloorLev / 304.8, 0.01));
                                // Arc.Create with two end points and a third point builds the arc
                                // through all three, so PonArc decides which way the arc bulges.
                                Arc strmArc = Arc.Create(xyzI, xyzJ, xyzK);
                                OnePlate.PlateCurveArr.Append(strmArc);
                            }

                        }
                    }
                }
                else
                {
                    // Any failure counted in iff leaves this branch's PlateCurveArr empty and the
                    // plate not creatable. This method itself only ever assigns false to
                    // CanbeCreate.
                    OnePlate.CanbeCreate = false;
                }
                #endregion
            }

        }
    }
}
