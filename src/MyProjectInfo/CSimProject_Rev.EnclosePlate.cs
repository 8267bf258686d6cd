/*
 * Adds opening symbols to the Revit floor-plan views of each chosen floor. When ModelType is
 * "PKPM", it rebuilds closed loops from the plan graph of beam and wall nodes and keeps those
 * whose centroid lies outside every existing plate. When ModelType is "YJK", it takes plates
 * flagged as room holes or with zero thickness. Every outline stored in PlateHoleList then has its
 * corners detected, three reference corners chosen, and each corner turned into a placement point
 * from the parallel beams, walls or column at that node. One Revit transaction per floor then
 * places an opening symbol or an annotation line in the floor's first view, and holes that could
 * not be resolved are logged to ImportErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MyEnum;
using DB = Autodesk.Revit.DB;
using XYZ = Autodesk.Revit.DB.XYZ;
namespace MyProjectInfo {
    public partial class CSimProject_Rev {
        //补充线面细节
        public void EnclosePlate(DB.Document Doc, PLANE001001 plane_001001, CSimModelRelateInfo modelRela) {
            // Floors run from 1 to FloorNum here while ModeFloorName is zero-based, hence i - 1.
            // ij counts only the chosen floors, so unchosen floors neither advance it nor appear
            // in the progress text.
            for(int ij = 0, i = 1; i <= FloorNum; i++) {
                if(plane_001001.ModeFloorName[i - 1].IfChoose == true) {
                    ij += 1;
                    // Any exception in this floor's work lands in the empty catch at the bottom,
                    // so the rest of that floor is skipped without a message and the loop moves on
                    // to the next chosen floor.
                    try {
                        // The percentage is integer arithmetic on ij over FloorNum, not over the
                        // chosen count, clamped to at least 1. With FloorNum 150 and ij 1, 100 /
                        // 150 is 0 and the bar shows 1. The label instead shows ij over
                        // BeChooseFloors.Count.
                        MyWinPro.ProSet(Math.Max(100 * ij / FloorNum, 1), true, "正在补充第" + ij.ToString() + "层平面细节(" + ij.ToString() + "/" + plane_001001.BeChooseFloors.Count.ToString() + ")......");
                        // Lets the WinForms progress window repaint, since this whole loop runs on
                        // the UI thread.
                        Application.DoEvents();
                        // Hole outlines come from two sources: rebuilt from the beam and wall
                        // graph for PKPM, read from flagged plates for YJK. Any other ModelType
                        // adds no outlines, but entries already in PlateHoleList still go through
                        // the corner and drawing steps below.
                        if(modelRela.ModelType == "PKPM") {
                            // Collects distinct node numbers that take part in the plan graph:
                            // every beam end on this floor, plus wall-element ends. Contains keeps
                            // each node once.
                            List< int > blankBeam = new List< int >();
                            for(int k = 1; k <= Floor[i].BeamNum; k++) {
                                if(!blankBeam.Contains(Floor[i].Beam[k].StJdNum)) {
                                    blankBeam.Add(Floor[i].Beam[k].StJdNum);
                                }
                                if(!blankBeam.Contains(Floor[i].Beam[k].EndJdNum)) {
                                    blankBeam.Add(Floor[i].Beam[k].EndJdNum);
                                }
                            }
                            // A wall-element end is added only when its node has BeamNum 0, so
                            // walls bring in only nodes that no beam reaches.
                            for(int k = 1; k <= Floor[i].WallEleNum; k++) {
                                if(Node[Floor[i].WallEle[k].StJdNum].BeamNum == 0) {
                                    if(!blankBeam.Contains(Floor[i].WallEle[k].StJdNum)) {
                                        blankBeam.Add(Floor[i].WallEle[k].StJdNum);
                                    }
                                }
                                if(Node[Floor[i].WallEle[k].EndJdNum].BeamNum == 0) {
                                    if(!blankBeam.Contains(Floor[i].WallEle[k].EndJdNum)) {
                                        blankBeam.Add(Floor[i].WallEle[k].EndJdNum);
                                    }
                                }
                            }
                            // For each graph node, LinkNodeList is filled with CMyExtendNum
                            // entries. Num is the node at the far end of a member, and Ang is the
                            // azimuth of that member seen from this node. Beams count only when
                            // Node.BeamFloor[j] equals the current floor.
                            for(int k = 0; k < blankBeam.Count; k++) {
                                for(int j = 0; j < Node[blankBeam[k]].BeamNum; j++) {
                                    if(Node[blankBeam[k]].BeamFloor[j] == i) {
                                        MyClass.CMyExtendNum tp = new MyClass.CMyExtendNum();
                                        // The azimuth is taken from the node's own point, so every
                                        // entry in one node's list is measured around the same
                                        // centre and the list can be ordered by angle.
                                        tp.Ang = MyMath.MathCal.GetAzimuth(Floor[i].Beam[Node[blankBeam[k]].Beam[j]].GetLine(), Node[blankBeam[k]].GetPoint());
                                        // A member may be stored in either direction, so the
                                        // neighbour is whichever end is not the current node.
                                        if(Floor[i].Beam[Node[blankBeam[k]].Beam[j]].StJdNum == blankBeam[k]) {
                                            tp.Num = Floor[i].Beam[Node[blankBeam[k]].Beam[j]].EndJdNum;
                                        } else {
                                            tp.Num = Floor[i].Beam[Node[blankBeam[k]].Beam[j]].StJdNum;
                                        }
                                        Node[blankBeam[k]].LinkNodeList.Add(tp);
                                    }
                                }
                                // Wall elements at the node add their far end only when that node
                                // is not already a neighbour. A beam and a wall along the same
                                // edge therefore give one link, not two.
                                for(int j = 0; j < Node[blankBeam[k]].WallEleNum; j++) {
                                    MyClass.CMyExtendNum tp = new MyClass.CMyExtendNum();
                                    tp.Ang = MyMath.MathCal.GetAzimuth(Floor[i].WallEle[Node[blankBeam[k]].WallEle[j]].GetLine(), Node[blankBeam[k]].GetPoint());
                                    if(Floor[i].WallEle[Node[blankBeam[k]].WallEle[j]].StJdNum == blankBeam[k]) {
                                        tp.Num = Floor[i].WallEle[Node[blankBeam[k]].WallEle[j]].EndJdNum;
                                    } else {
                                        tp.Num = Floor[i].WallEle[Node[blankBeam[k]].WallEle[j]].StJdNum;
                                    }
                                    bool ifContain = false;
                                    // Linear scan of the links gathered so far; the first match on
                                    // Num is enough to reject the wall link.
                                    foreach(var item in Node[blankBeam[k]].LinkNodeList) {
                                        if(item.Num == tp.Num) {
                                            ifContain = true;
                                            break;
                                        }
                                    }
                                    if(ifContain == false) {
                                        Node[blankBeam[k]].LinkNodeList.Add(tp);
                                    }
                                }
                                // Sorting by Ang puts neighbours in angular order around the node,
                                // which the loop tracer below relies on. Example: links at 0, 90,
                                // 180 and 270 sort in that order, so a walk arriving from the 90
                                // neighbour leaves toward the 0 neighbour.
                                Node[blankBeam[k]].LinkNodeList.Sort((MyClass.CMyExtendNum a, MyClass.CMyExtendNum b) => {
                                    return a.Ang.CompareTo(b.Ang);
                                });
                            }
                            // Receives each closed loop found by walking the graph, as ordered
                            // node numbers in Pts plus their average x, y as CenPt.
                            List< MyClass.CMySimpPlatePts > ptLists = new List< MyClass.CMySimpPlatePts >();
                            for(int k = 0; k < blankBeam.Count; k++) {
                                // A node with one link is a dead end and starts no walk; the else
                                // branch only marks its link used.
                                if(Node[blankBeam[k]].LinkNodeList.Count > 1) {
                                    for(int j = 0; j < Node[blankBeam[k]].LinkNodeList.Count; j++) {
                                        // Each start edge from this node is walked at most once.
                                        // IfUse is also set on every link followed during a walk,
                                        // so a face already traced is not traced again when its
                                        // other nodes come up as start nodes.
                                        if(Node[blankBeam[k]].LinkNodeList[j].IfUse == false) {
                                            Node[blankBeam[k]].LinkNodeList[j].IfUse = true;
                                            MyClass.CMySimpPlatePts tempPts = new MyClass.CMySimpPlatePts();
                                            // The walk starts with the start node and its chosen
                                            // neighbour. Pts grows one node per step after that.
                                            tempPts.Pts.Add(blankBeam[k]);
                                            tempPts.Pts.Add(Node[blankBeam[k]].LinkNodeList[j].Num);
                                            int lastNode = blankBeam[k];
                                            int curNode = Node[blankBeam[k]].LinkNodeList[j].Num;
                                            // ifGo is 1 while walking, 0 once the walk returns to
                                            // the start node (a closed loop kept below), and 2
                                            // when it reaches a node with fewer than two links (an
                                            // open chain that is dropped).
                                            int ifGo = 1;
                                            while(ifGo == 1) {
                                                if(Node[curNode].LinkNodeList.Count > 1) {
                                                    for(int l = 0; l < Node[curNode].LinkNodeList.Count; l++) {
                                                        // Finds where the node we came from sits in
                                                        // curNode's angle-sorted list. The next node is the
                                                        // entry just before it, wrapping from index 0 to the
                                                        // last entry. Always turning to the previous
                                                        // neighbour in angle order makes the walk follow the
                                                        // boundary of one face of the plan graph.
                                                        if(Node[curNode].LinkNodeList[l].Num == lastNode) {
                                                            if(l == 0) {
                                                                // Coming back to blankBeam[k] closes the loop. The
                                                                // start node is not appended again, so Pts holds
                                                                // each loop node once.
                                                                if(Node[curNode].LinkNodeList.Last().Num != blankBeam[k]) {
                                                                    tempPts.Pts.Add(Node[curNode].LinkNodeList.Last().Num);
                                                                    Node[curNode].LinkNodeList.Last().IfUse = true;
                                                                    lastNode = curNode;
                                                                    curNode = Node[curNode].LinkNodeList.Last().Num;
                                                                } else {
                                                                    Node[curNode].LinkNodeList.Last().IfUse = true;
                                                                    ifGo = 0;
                                                                }
                                                            } else {
                                                                // Same rule for l above 0: take the neighbour just
                                                                // before the incoming one, and stop if it is the
                                                                // start node.
                                                                if(Node[curNode].LinkNodeList[l - 1].Num != blankBeam[k]) {
                                                                    tempPts.Pts.Add(Node[curNode].LinkNodeList[l - 1].Num);
                                                                    Node[curNode].LinkNodeList[l - 1].IfUse = true;
                                                                    lastNode = curNode;
                                                                    curNode = Node[curNode].LinkNodeList[l - 1].Num;
                                                                } else {
                                                                    Node[curNode].LinkNodeList[l - 1].IfUse = true;
                                                                    ifGo = 0;
                                                                }
                                                            }
                                                            // Pushing l past Count ends the for loop once the
                                                            // incoming link has been handled. curNode has just
                                                            // changed, so continuing would search the new node's
                                                            // list with an index from the old one.
                                                            l = Node[curNode].LinkNodeList.Count + 2;
                                                        }
                                                    }
                                                } else {
                                                    // Dead end: its only link is marked used and ifGo 2
                                                    // ends the walk. The partial chain in tempPts is
                                                    // discarded.
                                                    Node[curNode].LinkNodeList.First().IfUse = true;
                                                    ifGo = 2;
                                                }
                                            }
                                            // Only closed walks are kept. CenPt is the plain
                                            // average of the loop nodes' x and y with z 0; e.g.
                                            // nodes at (0,0), (4000,0), (4000,3000), (0,3000) give
                                            // (2000,1500).
                                            if(ifGo == 0) {
                                                MyClass.CMyPoint originPt = new MyClass.CMyPoint();
                                                for(int l = 0; l < tempPts.Pts.Count; l++) {
                                                    originPt.x += Node[tempPts.Pts[l]].x;
                                                    originPt.y += Node[tempPts.Pts[l]].y;
                                                }
                                                tempPts.CenPt = new XYZ(originPt.x / tempPts.Pts.Count, originPt.y / tempPts.Pts.Count, 0.0);
                                                ptLists.Add(tempPts);
                                            }
                                        }
                                    }
                                } else {
                                    // Dead-end start node: its single link is marked used. If the
                                    // list is empty, First() throws and the floor ends in the
                                    // outer catch.
                                    Node[blankBeam[k]].LinkNodeList.First().IfUse = true;
                                }
                            }
                            // A traced loop becomes a candidate hole only when its centroid lies
                            // in none of this floor's plate outlines (OriginNodeLocArr). Setting l
                            // past PlateNum stops the search at the first plate that contains it.
                            for(int k = 0; k < ptLists.Count; k++) {
                                bool ifPass = false;
                                for(int l = 0; l < Floor[i].PlateNum; l++) {
                                    if(MyMath.MathCal.IfPtInPolygon(ptLists[k].CenPt, Floor[i].Plate[l].OriginNodeLocArr)) {
                                        ifPass = true;
                                        l = Floor[i].PlateNum + 2;
                                    }
                                }
                                if(ifPass == false) {
                                    try {
                                        // The loop is packed into a CSimPlate_Rev so UpDateFloor
                                        // can process it like a plate. Node coordinates are
                                        // divided by 304.8 (millimetres to feet), and PlateNodeID
                                        // keeps the node numbers in the same order as the points.
                                        CSimPlate_Rev tempPlate = new CSimPlate_Rev();
                                        tempPlate.MdlLocArr = new PlatePoint[ptLists[k].Pts.Count];
                                        tempPlate.PlateNodeID = new int[ptLists[k].Pts.Count];
                                        for(int l = 0; l < ptLists[k].Pts.Count; l++) {
                                            tempPlate.MdlLocArr[l] = new PlatePoint();
                                            // Entry l of PlateNodeID and MdlLocArr describe the
                                            // same loop node; the read-back below depends on the
                                            // two arrays staying paired.
                                            tempPlate.PlateNodeID[l] = ptLists[k].Pts[l];
                                            tempPlate.MdlLocArr[l].x = Node[ptLists[k].Pts[l]].x / 304.8;
                                            tempPlate.MdlLocArr[l].y = Node[ptLists[k].Pts[l]].y / 304.8;
                                            tempPlate.MdlLocArr[l].z = Node[ptLists[k].Pts[l]].z / 304.8;
                                        }
                                        tempPlate.CanbeCreate = true;
                                        // The plate is passed by ref, so UpDateFloor can change or
                                        // replace it. The outline is therefore read back from
                                        // tempPlate afterwards, not from ptLists[k].
                                        UpDateFloor(ref tempPlate, i);
                                        // Points are multiplied by 304.8 to return to millimetres,
                                        // and CenPt is recomputed from them. The stored hole thus
                                        // reflects whatever outline UpDateFloor left.
                                        MyClass.CMySimpPlatePts tempPts = new MyClass.CMySimpPlatePts();
                                        for(int l = 0; l < tempPlate.MdlLocArr.Length; l++) {
                                            tempPts.Points.Add(new MyClass.CMyPoint(tempPlate.MdlLocArr[l].x * 304.8, tempPlate.MdlLocArr[l].y * 304.8, tempPlate.MdlLocArr[l].z * 304.8));
                                            tempPts.Pts.Add(tempPlate.PlateNodeID[l]);
                                        }
                                        MyClass.CMyPoint originPt = new MyClass.CMyPoint();
                                        for(int l = 0; l < tempPts.Pts.Count; l++) {
                                            originPt.x += tempPts.Points[l].x;
                                            originPt.y += tempPts.Points[l].y;
                                        }
                                        tempPts.CenPt = new XYZ(originPt.x / tempPts.Pts.Count, originPt.y / tempPts.Pts.Count, 0.0);
                                        // Only outlines for which GetRotateDir returns true go
                                        // into PlateHoleList; others are dropped without a
                                        // warning.
                                        if(tempPts.GetRotateDir()) {
                                            Floor[i].PlateHoleList.Add(tempPts);
                                        }
                                    } catch {
                                        double xx = ptLists[k].CenPt.X;
                                        double yy = ptLists[k].CenPt.Y;
                                        ErrorOrWarningInfo tempError = new ErrorOrWarningInfo(i, i.ToString() + "层-符号", "未识别的板洞", new XYZ(xx / 304.8, yy / 304.8, Floor_Rev[i].views_Rev[0].GenLevel.Elevation), Doc, 1 / 0.3048);
                                        this.ImportErrorInfo.Add(tempError);
                                    }
                                }
                            }
                        } else if(modelRela.ModelType == "YJK") {
                            // YJK plates qualify when MdlIsRoomHole is 1, or when they are not
                            // flagged but have zero thickness.
                            for(int k = 0; k < Floor[i].PlateNum; k++) {
                                if(Floor[i].Plate[k].MdlIsRoomHole == 1 || (Floor[i].Plate[k].MdlPlateThick == 0 && Floor[i].Plate[k].MdlIsRoomHole == 0)) {
                                    MyClass.CMySimpPlatePts tempPts = new MyClass.CMySimpPlatePts();
                                    // Zero-thickness plates get PlateType 1; the drawing step uses
                                    // it to choose an annotation line instead of an opening symbol
                                    // for mid-sized outlines. Room holes keep the default
                                    // PlateType.
                                    if(Floor[i].Plate[k].MdlIsRoomHole == 0) {
                                        tempPts.PlateType = 1;
                                    }
                                    int ifBreak = 0;
                                    // Points are multiplied by 304.8 (feet to millimetres) and
                                    // paired with their node IDs. A null entry in MdlLocArr
                                    // abandons the whole plate through ifBreak rather than
                                    // truncating its outline.
                                    for(int j = 0; j < Floor[i].Plate[k].MdlLocArr.Length; j++) {
                                        if(Floor[i].Plate[k].MdlLocArr[j] == null) {
                                            ifBreak += 1;
                                            break;
                                        }
                                        tempPts.Points.Add(new MyClass.CMyPoint(Floor[i].Plate[k].MdlLocArr[j].x * 304.8, Floor[i].Plate[k].MdlLocArr[j].y * 304.8, Floor[i].Plate[k].MdlLocArr[j].z * 304.8));
                                        tempPts.Pts.Add(Floor[i].Plate[k].PlateNodeID[j]);
                                    }
                                    // The continue skips the plate entirely, so no partial outline
                                    // is stored.
                                    if(ifBreak > 0) {
                                        continue;
                                    }
                                    MyClass.CMyPoint originPt = new MyClass.CMyPoint();
                                    for(int j = 0; j < tempPts.Pts.Count; j++) {
                                        originPt.x += tempPts.Points[j].x;
                                        originPt.y += tempPts.Points[j].y;
                                    }
                                    // Centroid is the average of the millimetre x and y with z 0,
                                    // the same rule as the PKPM branch.
                                    tempPts.CenPt = new XYZ(originPt.x / tempPts.Pts.Count, originPt.y / tempPts.Pts.Count, 0.0);
                                    // As in the PKPM branch, outlines failing GetRotateDir are not
                                    // stored.
                                    if(tempPts.GetRotateDir()) {
                                        Floor[i].PlateHoleList.Add(tempPts);
                                    }
                                }
                            }
                        }
                        // Corner detection: at each vertex the azimuths of its two edges are
                        // compared, and the vertex is a corner when their difference is more than
                        // 20 away from 180. Example: 90 and 270 give |180 - 180| = 0, not a
                        // corner; 90 and 0 give |90 - 180| = 90, a corner. Points needs at least
                        // two entries, otherwise Points[1] throws and the floor is abandoned.
                        for(int k = 0; k < Floor[i].PlateHoleList.Count; k++) {
                            // Vertex 0 is handled apart because its previous neighbour is the last
                            // point, which closes the ring.
                            double ang1 = MyMath.MathCal.GetAzimuth(new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points.Last(), Floor[i].PlateHoleList[k].Points.First()), Floor[i].PlateHoleList[k].Points.First());
                            double ang2 = MyMath.MathCal.GetAzimuth(new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points.First(), Floor[i].PlateHoleList[k].Points[1]), Floor[i].PlateHoleList[k].Points.First());
                            if((Math.Abs(Math.Abs(ang1 - ang2) - 180)) > 20) {
                                Floor[i].PlateHoleList[k].CorPts.Add(0);
                            }
                            // Interior vertices j use the edge from j-1 to j and the edge from j
                            // to j+1, both measured at j.
                            for(int j = 1; j < Floor[i].PlateHoleList[k].Points.Count - 1; j++) {
                                ang1 = MyMath.MathCal.GetAzimuth(new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points[j - 1], Floor[i].PlateHoleList[k].Points[j]), Floor[i].PlateHoleList[k].Points[j]);
                                ang2 = MyMath.MathCal.GetAzimuth(new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points[j], Floor[i].PlateHoleList[k].Points[j + 1]), Floor[i].PlateHoleList[k].Points[j]);
                                if((Math.Abs(Math.Abs(ang1 - ang2) - 180)) > 20) {
                                    Floor[i].PlateHoleList[k].CorPts.Add(j);
                                }
                            }
                            // The last vertex pairs the closing edge from the first point with the
                            // edge back to the second-to-last point. Its index Count - 1 is
                            // appended last, so CorPts stays in ascending vertex order.
                            ang1 = MyMath.MathCal.GetAzimuth(new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points.First(), Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].Points.Count - 1]), Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].Points.Count - 1]);
                            ang2 = MyMath.MathCal.GetAzimuth(new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].Points.Count - 1], Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].Points.Count - 2]), Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].Points.Count - 1]);
                            if((Math.Abs(Math.Abs(ang1 - ang2) - 180)) > 20) {
                                Floor[i].PlateHoleList[k].CorPts.Add(Floor[i].PlateHoleList[k].Points.Count - 1);
                            }
                        }
                        // Holes with 3 to 6 corners get three reference corners Jd1, Jd2 and Jd3,
                        // taken as node numbers from Pts. Each also gets a point Cor_Pt and two
                        // lines Cor_L1 and Cor_L2 from that point to GetPoint(index, 1) and
                        // GetPoint(index, -1), and IfGo is then set true. Other corner counts are
                        // not touched here and keep the IfGo they already had.
                        for(int k = 0; k < Floor[i].PlateHoleList.Count; k++) {
                            if(Floor[i].PlateHoleList[k].CorPts.Count == 3) {
                                // Three corners: the three corner-to-corner sides are measured.
                                // The ends of the longest side become Jd1 and Jd2 in CorPts order,
                                // and the remaining corner is Jd3. Example: sides of 6000, 4000
                                // and 7200 make side three (corner 2 to corner 0) the longest, so
                                // Jd1 is corner 2, Jd2 corner 0 and Jd3 corner 1.
                                MyClass.CMyLine l1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[0]], Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[1]]);
                                MyClass.CMyLine l2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[1]], Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[2]]);
                                MyClass.CMyLine l3 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[2]], Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[0]]);
                                double size1 = l1.GetLineLong();
                                double size2 = l2.GetLineLong();
                                double size3 = l3.GetLineLong();
                                int indx1 = Floor[i].PlateHoleList[k].CorPts[0];
                                int indx2 = Floor[i].PlateHoleList[k].CorPts[1];
                                int indx3 = Floor[i].PlateHoleList[k].CorPts[2];
                                // Side one (corner 0 to corner 1) is the longest or tied for it,
                                // so the corners keep their order. Ties go to the earliest test.
                                if(size1 >= size2 && size1 >= size3) {
                                    Floor[i].PlateHoleList[k].Jd1 = Floor[i].PlateHoleList[k].Pts[indx1];
                                    Floor[i].PlateHoleList[k].Cor1_Pt = Floor[i].PlateHoleList[k].GetPoint(indx1, 0);
                                    Floor[i].PlateHoleList[k].Cor1_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, 1));
                                    Floor[i].PlateHoleList[k].Cor1_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, -1));
                                    Floor[i].PlateHoleList[k].Jd2 = Floor[i].PlateHoleList[k].Pts[indx2];
                                    Floor[i].PlateHoleList[k].Cor2_Pt = Floor[i].PlateHoleList[k].GetPoint(indx2, 0);
                                    Floor[i].PlateHoleList[k].Cor2_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx2, 1));
                                    Floor[i].PlateHoleList[k].Cor2_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx2, -1));
                                    Floor[i].PlateHoleList[k].Jd3 = Floor[i].PlateHoleList[k].Pts[indx3];
                                    Floor[i].PlateHoleList[k].Cor3_Pt = Floor[i].PlateHoleList[k].GetPoint(indx3, 0);
                                    Floor[i].PlateHoleList[k].Cor3_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx3, 1));
                                    Floor[i].PlateHoleList[k].Cor3_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx3, -1));
                                } else if(size2 >= size1 && size2 >= size3) {
                                    // Side two (corner 1 to corner 2) is the longest: Jd1 is
                                    // corner 1, Jd2 corner 2 and Jd3 corner 0.
                                    Floor[i].PlateHoleList[k].Jd1 = Floor[i].PlateHoleList[k].Pts[indx2];
                                    Floor[i].PlateHoleList[k].Cor1_Pt = Floor[i].PlateHoleList[k].GetPoint(indx2, 0);
                                    Floor[i].PlateHoleList[k].Cor1_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx2, 1));
                                    Floor[i].PlateHoleList[k].Cor1_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx2, -1));
                                    Floor[i].PlateHoleList[k].Jd2 = Floor[i].PlateHoleList[k].Pts[indx3];
                                    Floor[i].PlateHoleList[k].Cor2_Pt = Floor[i].PlateHoleList[k].GetPoint(indx3, 0);
                                    Floor[i].PlateHoleList[k].Cor2_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx3, 1));
                                    Floor[i].PlateHoleList[k].Cor2_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx3, -1));
                                    Floor[i].PlateHoleList[k].Jd3 = Floor[i].PlateHoleList[k].Pts[indx1];
                                    Floor[i].PlateHoleList[k].Cor3_Pt = Floor[i].PlateHoleList[k].GetPoint(indx1, 0);
                                    Floor[i].PlateHoleList[k].Cor3_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, 1));
                                    Floor[i].PlateHoleList[k].Cor3_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, -1));
                                } else {
                                    // Otherwise side three is the longest: Jd1 is corner 2, Jd2
                                    // corner 0 and Jd3 corner 1.
                                    Floor[i].PlateHoleList[k].Jd1 = Floor[i].PlateHoleList[k].Pts[indx3];
                                    Floor[i].PlateHoleList[k].Cor1_Pt = Floor[i].PlateHoleList[k].GetPoint(indx3, 0);
                                    Floor[i].PlateHoleList[k].Cor1_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx3, 1));
                                    Floor[i].PlateHoleList[k].Cor1_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx3, -1));
                                    Floor[i].PlateHoleList[k].Jd2 = Floor[i].PlateHoleList[k].Pts[indx1];
                                    Floor[i].PlateHoleList[k].Cor2_Pt = Floor[i].PlateHoleList[k].GetPoint(indx1, 0);
                                    Floor[i].PlateHoleList[k].Cor2_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, 1));
                                    Floor[i].PlateHoleList[k].Cor2_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, -1));
                                    Floor[i].PlateHoleList[k].Jd3 = Floor[i].PlateHoleList[k].Pts[indx2];
                                    Floor[i].PlateHoleList[k].Cor3_Pt = Floor[i].PlateHoleList[k].GetPoint(indx2, 0);
                                    Floor[i].PlateHoleList[k].Cor3_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx2, 1));
                                    Floor[i].PlateHoleList[k].Cor3_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx2, -1));
                                }
                                Floor[i].PlateHoleList[k].IfGo = true;
                            } else if(Floor[i].PlateHoleList[k].CorPts.Count == 4) {
                                // Four corners: the diagonals from corner 0 to 2 and from corner 1
                                // to 3 are intersected with tolerance 0.01. The azimuth from that
                                // crossing to each corner is then taken.
                                MyClass.CMyLine l1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[0]], Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[2]]);
                                MyClass.CMyLine l2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[1]], Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[3]]);
                                MyClass.CMyPoint crossPt = MyMath.MathCal.GetLineCross(l1, l2, 0.01);
                                MyClass.CMyLine[] l = new MyClass.CMyLine[4];
                                double[] ang = new double[4];
                                for(int j = 0; j < 4; j++) {
                                    l[j] = new MyClass.CMyLine(crossPt, Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[j]]);
                                    ang[j] = MyMath.MathCal.GetAzimuth(l[j], crossPt);
                                }
                                // Jd3 becomes the corner whose azimuth is closest to 135. preAng
                                // starts at 365 so the first corner compared normally sets it.
                                // Example: azimuths of 40, 130, 220 and 310 give differences of
                                // 95, 5, 85 and 175, so corner 1 is chosen.
                                double preAng = 365;
                                int indx1 = 0;
                                int indx2 = 0;
                                int indx3 = 0;
                                for(int j = 0; j < 4; j++) {
                                    if(Math.Abs(ang[j] - 135) < preAng) {
                                        preAng = Math.Abs(ang[j] - 135);
                                        indx3 = j;
                                    }
                                }
                                // Jd1 and Jd2 are the two corners on the diagonal that does not
                                // hold Jd3, ordered so Jd1 has the smaller or equal x. In the
                                // example above, corner 1 lies on the 1–3 diagonal, so corners 0
                                // and 2 are used.
                                if(indx3 == 0 || indx3 == 2) {
                                    if(Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[1]].x <= Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[3]].x) {
                                        indx1 = 1;
                                        indx2 = 3;
                                    } else {
                                        indx1 = 3;
                                        indx2 = 1;
                                    }
                                } else {
                                    // Jd3 lies on the 1–3 diagonal, so the 0–2 diagonal supplies
                                    // Jd1 and Jd2, again leftmost first.
                                    if(Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[0]].x <= Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[2]].x) {
                                        indx1 = 0;
                                        indx2 = 2;
                                    } else {
                                        indx1 = 2;
                                        indx2 = 0;
                                    }
                                }
                                // indx1, indx2 and indx3 so far index into CorPts. Each is mapped
                                // to a vertex index of Points before use, reusing indx1 for all
                                // three.
                                indx1 = Floor[i].PlateHoleList[k].CorPts[indx1];
                                Floor[i].PlateHoleList[k].Jd1 = Floor[i].PlateHoleList[k].Pts[indx1];
                                Floor[i].PlateHoleList[k].Cor1_Pt = Floor[i].PlateHoleList[k].GetPoint(indx1, 0);
                                Floor[i].PlateHoleList[k].Cor1_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, 1));
                                Floor[i].PlateHoleList[k].Cor1_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, -1));
                                // Second reference corner, from the CorPts slot held in indx2.
                                indx1 = Floor[i].PlateHoleList[k].CorPts[indx2];
                                Floor[i].PlateHoleList[k].Jd2 = Floor[i].PlateHoleList[k].Pts[indx1];
                                Floor[i].PlateHoleList[k].Cor2_Pt = Floor[i].PlateHoleList[k].GetPoint(indx1, 0);
                                Floor[i].PlateHoleList[k].Cor2_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, 1));
                                Floor[i].PlateHoleList[k].Cor2_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, -1));
                                // Third reference corner, from the slot chosen by the 135 test.
                                indx1 = Floor[i].PlateHoleList[k].CorPts[indx3];
                                Floor[i].PlateHoleList[k].Jd3 = Floor[i].PlateHoleList[k].Pts[indx1];
                                Floor[i].PlateHoleList[k].Cor3_Pt = Floor[i].PlateHoleList[k].GetPoint(indx1, 0);
                                Floor[i].PlateHoleList[k].Cor3_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, 1));
                                Floor[i].PlateHoleList[k].Cor3_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, -1));
                                Floor[i].PlateHoleList[k].IfGo = true;
                            } else if(Floor[i].PlateHoleList[k].CorPts.Count == 5) {
                                // Five corners: the direction of the first corner-to-corner edge,
                                // from GetAng, picks one of two fixed choices. Angles in [0,45] or
                                // [135,180] take corners 0, 3 and 4 as Jd1, Jd2 and Jd3; any other
                                // angle takes corners 4, 1 and 2. Example: 30 takes the first set,
                                // 90 the second.
                                MyClass.CMyLine line = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[0]], Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[1]]);
                                double ang = MyMath.MathCal.GetAng(line);
                                int indx1 = Floor[i].PlateHoleList[k].CorPts[0];
                                int indx2 = Floor[i].PlateHoleList[k].CorPts[1];
                                int indx3 = Floor[i].PlateHoleList[k].CorPts[2];
                                int indx4 = Floor[i].PlateHoleList[k].CorPts[3];
                                int indx5 = Floor[i].PlateHoleList[k].CorPts[4];
                                if((ang >= 0 && ang <= 45) || (ang >= 135 && ang <= 180)) {
                                    Floor[i].PlateHoleList[k].Jd1 = Floor[i].PlateHoleList[k].Pts[indx1];
                                    Floor[i].PlateHoleList[k].Cor1_Pt = Floor[i].PlateHoleList[k].GetPoint(indx1, 0);
                                    Floor[i].PlateHoleList[k].Cor1_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, 1));
                                    Floor[i].PlateHoleList[k].Cor1_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, -1));
                                    Floor[i].PlateHoleList[k].Jd2 = Floor[i].PlateHoleList[k].Pts[indx4];
                                    Floor[i].PlateHoleList[k].Cor2_Pt = Floor[i].PlateHoleList[k].GetPoint(indx4, 0);
                                    Floor[i].PlateHoleList[k].Cor2_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx4, 1));
                                    Floor[i].PlateHoleList[k].Cor2_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx4, -1));
                                    Floor[i].PlateHoleList[k].Jd3 = Floor[i].PlateHoleList[k].Pts[indx5];
                                    Floor[i].PlateHoleList[k].Cor3_Pt = Floor[i].PlateHoleList[k].GetPoint(indx5, 0);
                                    Floor[i].PlateHoleList[k].Cor3_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx5, 1));
                                    Floor[i].PlateHoleList[k].Cor3_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx5, -1));
                                } else {
                                    // Second choice for five corners: Jd1 is corner 4, Jd2 corner
                                    // 1 and Jd3 corner 2.
                                    Floor[i].PlateHoleList[k].Jd1 = Floor[i].PlateHoleList[k].Pts[indx5];
                                    Floor[i].PlateHoleList[k].Cor1_Pt = Floor[i].PlateHoleList[k].GetPoint(indx5, 0);
                                    Floor[i].PlateHoleList[k].Cor1_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx5, 1));
                                    Floor[i].PlateHoleList[k].Cor1_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx5, -1));
                                    Floor[i].PlateHoleList[k].Jd2 = Floor[i].PlateHoleList[k].Pts[indx2];
                                    Floor[i].PlateHoleList[k].Cor2_Pt = Floor[i].PlateHoleList[k].GetPoint(indx2, 0);
                                    Floor[i].PlateHoleList[k].Cor2_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx2, 1));
                                    Floor[i].PlateHoleList[k].Cor2_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx2, -1));
                                    Floor[i].PlateHoleList[k].Jd3 = Floor[i].PlateHoleList[k].Pts[indx3];
                                    Floor[i].PlateHoleList[k].Cor3_Pt = Floor[i].PlateHoleList[k].GetPoint(indx3, 0);
                                    Floor[i].PlateHoleList[k].Cor3_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx3, 1));
                                    Floor[i].PlateHoleList[k].Cor3_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx3, -1));
                                }
                                Floor[i].PlateHoleList[k].IfGo = true;
                            } else if(Floor[i].PlateHoleList[k].CorPts.Count == 6) {
                                // Six corners use the same angle test on the first edge. [0,45] or
                                // [135,180] give corners 0, 4 and 5 as Jd1, Jd2 and Jd3; any other
                                // angle gives corners 5, 1 and 4.
                                MyClass.CMyLine line = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[0]], Floor[i].PlateHoleList[k].Points[Floor[i].PlateHoleList[k].CorPts[1]]);
                                double ang = MyMath.MathCal.GetAng(line);
                                int indx1 = Floor[i].PlateHoleList[k].CorPts[0];
                                int indx2 = Floor[i].PlateHoleList[k].CorPts[1];
                                int indx3 = Floor[i].PlateHoleList[k].CorPts[2];
                                int indx4 = Floor[i].PlateHoleList[k].CorPts[3];
                                int indx5 = Floor[i].PlateHoleList[k].CorPts[4];
                                int indx6 = Floor[i].PlateHoleList[k].CorPts[5];
                                if((ang >= 0 && ang <= 45) || (ang >= 135 && ang <= 180)) {
                                    Floor[i].PlateHoleList[k].Jd1 = Floor[i].PlateHoleList[k].Pts[indx1];
                                    Floor[i].PlateHoleList[k].Cor1_Pt = Floor[i].PlateHoleList[k].GetPoint(indx1, 0);
                                    Floor[i].PlateHoleList[k].Cor1_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, 1));
                                    Floor[i].PlateHoleList[k].Cor1_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx1, -1));
                                    Floor[i].PlateHoleList[k].Jd2 = Floor[i].PlateHoleList[k].Pts[indx5];
                                    Floor[i].PlateHoleList[k].Cor2_Pt = Floor[i].PlateHoleList[k].GetPoint(indx5, 0);
                                    Floor[i].PlateHoleList[k].Cor2_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx5, 1));
                                    Floor[i].PlateHoleList[k].Cor2_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx5, -1));
                                    Floor[i].PlateHoleList[k].Jd3 = Floor[i].PlateHoleList[k].Pts[indx6];
                                    Floor[i].PlateHoleList[k].Cor3_Pt = Floor[i].PlateHoleList[k].GetPoint(indx6, 0);
                                    Floor[i].PlateHoleList[k].Cor3_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx6, 1));
                                    Floor[i].PlateHoleList[k].Cor3_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx6, -1));
                                } else {
                                    // Second choice for six corners: Jd1 is corner 5, Jd2 corner 1
                                    // and Jd3 corner 4.
                                    Floor[i].PlateHoleList[k].Jd1 = Floor[i].PlateHoleList[k].Pts[indx6];
                                    Floor[i].PlateHoleList[k].Cor1_Pt = Floor[i].PlateHoleList[k].GetPoint(indx6, 0);
                                    Floor[i].PlateHoleList[k].Cor1_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx6, 1));
                                    Floor[i].PlateHoleList[k].Cor1_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor1_Pt, Floor[i].PlateHoleList[k].GetPoint(indx6, -1));
                                    Floor[i].PlateHoleList[k].Jd2 = Floor[i].PlateHoleList[k].Pts[indx2];
                                    Floor[i].PlateHoleList[k].Cor2_Pt = Floor[i].PlateHoleList[k].GetPoint(indx2, 0);
                                    Floor[i].PlateHoleList[k].Cor2_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx2, 1));
                                    Floor[i].PlateHoleList[k].Cor2_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor2_Pt, Floor[i].PlateHoleList[k].GetPoint(indx2, -1));
                                    Floor[i].PlateHoleList[k].Jd3 = Floor[i].PlateHoleList[k].Pts[indx5];
                                    Floor[i].PlateHoleList[k].Cor3_Pt = Floor[i].PlateHoleList[k].GetPoint(indx5, 0);
                                    Floor[i].PlateHoleList[k].Cor3_L1 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx5, 1));
                                    Floor[i].PlateHoleList[k].Cor3_L2 = new MyClass.CMyLine(Floor[i].PlateHoleList[k].Cor3_Pt, Floor[i].PlateHoleList[k].GetPoint(indx5, -1));
                                }
                                Floor[i].PlateHoleList[k].IfGo = true;
                            }
                        }
                        // For every hole with IfGo, each reference corner is turned into a
                        // placement point: HoleSt from Jd1, HoleEnd from Jd2 and HoleMid from Jd3.
                        for(int k = 0; k < Floor[i].PlateHoleList.Count; k++) {
                            if(Floor[i].PlateHoleList[k].IfGo == true) {
                                // midPt is the average of the three corner points with z 0. It is
                                // the reference handed to GetPoint and the point used to choose
                                // among column outline feet.
                                MyClass.CMyPoint midPt = new MyClass.CMyPoint();
                                midPt.x = (Floor[i].PlateHoleList[k].Cor1_Pt.x + Floor[i].PlateHoleList[k].Cor2_Pt.x + Floor[i].PlateHoleList[k].Cor3_Pt.x) / 3.0;
                                midPt.y = (Floor[i].PlateHoleList[k].Cor1_Pt.y + Floor[i].PlateHoleList[k].Cor2_Pt.y + Floor[i].PlateHoleList[k].Cor3_Pt.y) / 3.0;
                                midPt.z = 0;
                                MyClass.CMyLine l1 = new MyClass.CMyLine(), l2 = new MyClass.CMyLine();
                                // size1 and l1 track the best member parallel to the corner's
                                // first line, size2 and l2 the one parallel to its second line. A
                                // width still 0 at the end means no parallel member was found,
                                // which clears IfGo. minDist is shared by both sides.
                                int size1 = 0;
                                int size2 = 0;
                                double minDist = 9999999;
                                // Beams at the node come from Node.Beam, without a floor check.
                                for(int j = 0; j < Node[Floor[i].PlateHoleList[k].Jd1].BeamNum; j++) {
                                    int bIndex = Node[Floor[i].PlateHoleList[k].Jd1].Beam[j];
                                    MyClass.CMyLine curLine = new MyClass.CMyLine();
                                    int curSize = 0;
                                    double ifDistOk = 0;
                                    // For beams of neither steel type, the span from
                                    // BeamComp/BeamSpanList gives the line and width B, and
                                    // ifDistOk is that line's distance to the hole's CenPt. Steel
                                    // beams use their own line and width and keep ifDistOk at 0.
                                    if(Floor[i].Beam[bIndex].BeamType != (int) BeamType_Rev.普通钢梁 && Floor[i].Beam[bIndex].BeamType != (int) BeamType_Rev.异形钢梁) {
                                        curLine = Floor[i].BeamComp[Floor[i].Beam[bIndex].beamSpanIndex.beamCompIndex].BeamSpanList[Floor[i].Beam[bIndex].beamSpanIndex.beamSpanIndex].GetLine();
                                        curSize = Floor[i].BeamComp[Floor[i].Beam[bIndex].beamSpanIndex.beamCompIndex].BeamSpanList[Floor[i].Beam[bIndex].beamSpanIndex.beamSpanIndex].B;
                                        ifDistOk = MyMath.MathCal.CalDist(curLine, new MyClass.CMyPoint(Floor[i].PlateHoleList[k].CenPt.X, Floor[i].PlateHoleList[k].CenPt.Y, 0), 0.001);
                                    } else {
                                        curLine = Floor[i].Beam[bIndex].GetLine();
                                        curSize = Floor[i].Beam[bIndex].B;
                                    }
                                    // A member replaces the current pick when it is parallel to
                                    // the corner line within 10 and is either wider than the pick
                                    // or closer to CenPt than minDist. Steel beams report distance
                                    // 0, so a parallel steel beam beats any pick with a positive
                                    // minDist even when narrower. The else-if means a member
                                    // parallel to both lines counts only for the first.
                                    if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor1_L1, curLine, 10) && (curSize > size1 || ifDistOk < minDist)) {
                                        l1 = curLine;
                                        size1 = curSize;
                                        minDist = ifDistOk;
                                    } else if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor1_L2, curLine, 10) && (curSize > size2 || ifDistOk < minDist)) {
                                        l2 = curLine;
                                        size2 = curSize;
                                        minDist = ifDistOk;
                                    }
                                }
                                // Walls at the node are tested the same way, using the wall behind
                                // each wall element, its width B truncated to int, and its
                                // distance to CenPt.
                                for(int j = 0; j < Node[Floor[i].PlateHoleList[k].Jd1].WallEleNum; j++) {
                                    int wIndex = Node[Floor[i].PlateHoleList[k].Jd1].WallEle[j];
                                    MyClass.CMyLine curLine = Floor[i].Wall[Floor[i].WallEle[wIndex].WallIndex].GetLine();
                                    int curSize = (int) Floor[i].Wall[Floor[i].WallEle[wIndex].WallIndex].B;
                                    double ifDistOk = MyMath.MathCal.CalDist(curLine, new MyClass.CMyPoint(Floor[i].PlateHoleList[k].CenPt.X, Floor[i].PlateHoleList[k].CenPt.Y, 0), 0.001);
                                    if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor1_L1, curLine, 10) && (curSize > size1 || ifDistOk < minDist)) {
                                        l1 = curLine;
                                        size1 = curSize;
                                        minDist = ifDistOk;
                                    } else if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor1_L2, curLine, 10) && (curSize > size2 || ifDistOk < minDist)) {
                                        l2 = curLine;
                                        size2 = curSize;
                                        minDist = ifDistOk;
                                    }
                                }
                                // GetPoint receives the two chosen lines with half their widths,
                                // plus midPt. size / 2 is integer division, so a width of 255 is
                                // passed as 127. When a side found nothing, a default CMyLine and
                                // 0 are passed.
                                Floor[i].PlateHoleList[k].HoleSt = MyMath.MathCal.GetPoint(l1, size1 / 2, l2, size2 / 2, midPt);
                                // When the node carries a column (ZuJd above 0) whose outline
                                // GetOutline can build, HoleSt is replaced by one of the feet of
                                // the perpendiculars from HoleSt onto the column's four outline
                                // lines.
                                if(Node[Floor[i].PlateHoleList[k].Jd1].ZuJd > 0) {
                                    if(Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd1].ZuJd].GetOutline()) {
                                        MyClass.CMyLine l1Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd1].ZuJd].Line1, l2Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd1].ZuJd].Line2, l3Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd1].ZuJd].Line3, l4Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd1].ZuJd].Line4;
                                        List< MyClass.CMyExtendPoint > ptList = new List< MyClass.CMyExtendPoint >();
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l1Copy, Floor[i].PlateHoleList[k].HoleSt, 0.001)));
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l2Copy, Floor[i].PlateHoleList[k].HoleSt, 0.001)));
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l3Copy, Floor[i].PlateHoleList[k].HoleSt, 0.001)));
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l4Copy, Floor[i].PlateHoleList[k].HoleSt, 0.001)));
                                        foreach(var item in ptList) {
                                            item.Dist = MyMath.MathCal.CalDist(item, midPt);
                                        }
                                        // Sorting by distance to midPt makes First() the foot
                                        // nearest the hole's three-corner centre.
                                        ptList.Sort((MyClass.CMyExtendPoint a, MyClass.CMyExtendPoint b) => {
                                            return a.Dist.CompareTo(b.Dist);
                                        });
                                        Floor[i].PlateHoleList[k].HoleSt = ptList.First();
                                    }
                                }
                                // Checked after the column step, so a corner lacking a parallel
                                // member on either side disables the hole even when a column point
                                // was found.
                                if(size1 == 0 || size2 == 0) {
                                    Floor[i].PlateHoleList[k].IfGo = false;
                                }
                                // Resets the search state before the second corner; otherwise
                                // Jd1's picks and minDist would carry over into Jd2's search.
                                size1 = 0;
                                size2 = 0;
                                minDist = 9999999;
                                l1 = new MyClass.CMyLine();
                                l2 = new MyClass.CMyLine();
                                // Same search as for Jd1, now against Cor2_L1 and Cor2_L2 at node
                                // Jd2, giving HoleEnd.
                                for(int j = 0; j < Node[Floor[i].PlateHoleList[k].Jd2].BeamNum; j++) {
                                    int bIndex = Node[Floor[i].PlateHoleList[k].Jd2].Beam[j];
                                    MyClass.CMyLine curLine = new MyClass.CMyLine();
                                    int curSize = 0;
                                    double ifDistOk = 0;
                                    if(Floor[i].Beam[bIndex].BeamType != (int) BeamType_Rev.普通钢梁 && Floor[i].Beam[bIndex].BeamType != (int) BeamType_Rev.异形钢梁) {
                                        curLine = Floor[i].BeamComp[Floor[i].Beam[bIndex].beamSpanIndex.beamCompIndex].BeamSpanList[Floor[i].Beam[bIndex].beamSpanIndex.beamSpanIndex].GetLine();
                                        curSize = Floor[i].BeamComp[Floor[i].Beam[bIndex].beamSpanIndex.beamCompIndex].BeamSpanList[Floor[i].Beam[bIndex].beamSpanIndex.beamSpanIndex].B;
                                        ifDistOk = MyMath.MathCal.CalDist(curLine, new MyClass.CMyPoint(Floor[i].PlateHoleList[k].CenPt.X, Floor[i].PlateHoleList[k].CenPt.Y, 0), 0.001);
                                    } else {
                                        curLine = Floor[i].Beam[bIndex].GetLine();
                                        curSize = Floor[i].Beam[bIndex].B;
                                    }
                                    if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor2_L1, curLine, 10) && (curSize > size1 || ifDistOk < minDist)) {
                                        l1 = curLine;
                                        size1 = curSize;
                                        minDist = ifDistOk;
                                    } else if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor2_L2, curLine, 10) && (curSize > size2 || ifDistOk < minDist)) {
                                        l2 = curLine;
                                        size2 = curSize;
                                        minDist = ifDistOk;
                                    }
                                }
                                for(int j = 0; j < Node[Floor[i].PlateHoleList[k].Jd2].WallEleNum; j++) {
                                    int wIndex = Node[Floor[i].PlateHoleList[k].Jd2].WallEle[j];
                                    MyClass.CMyLine curLine = Floor[i].Wall[Floor[i].WallEle[wIndex].WallIndex].GetLine();
                                    int curSize = (int) Floor[i].Wall[Floor[i].WallEle[wIndex].WallIndex].B;
                                    double ifDistOk = MyMath.MathCal.CalDist(curLine, new MyClass.CMyPoint(Floor[i].PlateHoleList[k].CenPt.X, Floor[i].PlateHoleList[k].CenPt.Y, 0), 0.001);
                                    if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor2_L1, curLine, 10) && (curSize > size1 || ifDistOk < minDist)) {
                                        l1 = curLine;
                                        size1 = curSize;
                                        minDist = ifDistOk;
                                    } else if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor2_L2, curLine, 10) && (curSize > size2 || ifDistOk < minDist)) {
                                        l2 = curLine;
                                        size2 = curSize;
                                        minDist = ifDistOk;
                                    }
                                }
                                // HoleEnd is derived like HoleSt, including the column step below.
                                Floor[i].PlateHoleList[k].HoleEnd = MyMath.MathCal.GetPoint(l1, size1 / 2, l2, size2 / 2, midPt);
                                if(Node[Floor[i].PlateHoleList[k].Jd2].ZuJd > 0) {
                                    if(Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd2].ZuJd].GetOutline()) {
                                        MyClass.CMyLine l1Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd2].ZuJd].Line1, l2Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd2].ZuJd].Line2, l3Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd2].ZuJd].Line3, l4Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd2].ZuJd].Line4;
                                        List< MyClass.CMyExtendPoint > ptList = new List< MyClass.CMyExtendPoint >();
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l1Copy, Floor[i].PlateHoleList[k].HoleEnd, 0.001)));
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l2Copy, Floor[i].PlateHoleList[k].HoleEnd, 0.001)));
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l3Copy, Floor[i].PlateHoleList[k].HoleEnd, 0.001)));
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l4Copy, Floor[i].PlateHoleList[k].HoleEnd, 0.001)));
                                        foreach(var item in ptList) {
                                            item.Dist = MyMath.MathCal.CalDist(item, midPt);
                                        }
                                        ptList.Sort((MyClass.CMyExtendPoint a, MyClass.CMyExtendPoint b) => {
                                            return a.Dist.CompareTo(b.Dist);
                                        });
                                        Floor[i].PlateHoleList[k].HoleEnd = ptList.First();
                                    }
                                }
                                // IfGo is only ever cleared in this step, so a failure at any one
                                // of the three corners disables the hole.
                                if(size1 == 0 || size2 == 0) {
                                    Floor[i].PlateHoleList[k].IfGo = false;
                                }
                                // Reset again before the third corner.
                                size1 = 0;
                                size2 = 0;
                                minDist = 9999999;
                                l1 = new MyClass.CMyLine();
                                l2 = new MyClass.CMyLine();
                                // Same search for Jd3, against Cor3_L1 and Cor3_L2, giving
                                // HoleMid.
                                for(int j = 0; j < Node[Floor[i].PlateHoleList[k].Jd3].BeamNum; j++) {
                                    int bIndex = Node[Floor[i].PlateHoleList[k].Jd3].Beam[j];
                                    MyClass.CMyLine curLine = new MyClass.CMyLine();
                                    int curSize = 0;
                                    double ifDistOk = 0;
                                    if(Floor[i].Beam[bIndex].BeamType != (int) BeamType_Rev.普通钢梁 && Floor[i].Beam[bIndex].BeamType != (int) BeamType_Rev.异形钢梁) {
                                        curLine = Floor[i].BeamComp[Floor[i].Beam[bIndex].beamSpanIndex.beamCompIndex].BeamSpanList[Floor[i].Beam[bIndex].beamSpanIndex.beamSpanIndex].GetLine();
                                        curSize = Floor[i].BeamComp[Floor[i].Beam[bIndex].beamSpanIndex.beamCompIndex].BeamSpanList[Floor[i].Beam[bIndex].beamSpanIndex.beamSpanIndex].B;
                                        ifDistOk = MyMath.MathCal.CalDist(curLine, new MyClass.CMyPoint(Floor[i].PlateHoleList[k].CenPt.X, Floor[i].PlateHoleList[k].CenPt.Y, 0), 0.001);
                                    } else {
                                        curLine = Floor[i].Beam[bIndex].GetLine();
                                        curSize = Floor[i].Beam[bIndex].B;
                                    }
                                    if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor3_L1, curLine, 10) && (curSize > size1 || ifDistOk < minDist)) {
                                        l1 = curLine;
                                        size1 = curSize;
                                        minDist = ifDistOk;
                                    } else if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor3_L2, curLine, 10) && (curSize > size2 || ifDistOk < minDist)) {
                                        l2 = curLine;
                                        size2 = curSize;
                                        minDist = ifDistOk;
                                    }
                                }
                                for(int j = 0; j < Node[Floor[i].PlateHoleList[k].Jd3].WallEleNum; j++) {
                                    int wIndex = Node[Floor[i].PlateHoleList[k].Jd3].WallEle[j];
                                    MyClass.CMyLine curLine = Floor[i].Wall[Floor[i].WallEle[wIndex].WallIndex].GetLine();
                                    int curSize = (int) Floor[i].Wall[Floor[i].WallEle[wIndex].WallIndex].B;
                                    double ifDistOk = MyMath.MathCal.CalDist(curLine, new MyClass.CMyPoint(Floor[i].PlateHoleList[k].CenPt.X, Floor[i].PlateHoleList[k].CenPt.Y, 0), 0.001);
                                    if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor3_L1, curLine, 10) && (curSize > size1 || ifDistOk < minDist)) {
                                        l1 = curLine;
                                        size1 = curSize;
                                        minDist = ifDistOk;
                                    } else if(MyMath.MathCal.IfParallel(Floor[i].PlateHoleList[k].Cor3_L2, curLine, 10) && (curSize > size2 || ifDistOk < minDist)) {
                                        l2 = curLine;
                                        size2 = curSize;
                                        minDist = ifDistOk;
                                    }
                                }
                                Floor[i].PlateHoleList[k].HoleMid = MyMath.MathCal.GetPoint(l1, size1 / 2, l2, size2 / 2, midPt);
                                if(Node[Floor[i].PlateHoleList[k].Jd3].ZuJd > 0) {
                                    if(Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd3].ZuJd].GetOutline()) {
                                        MyClass.CMyLine l1Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd3].ZuJd].Line1, l2Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd3].ZuJd].Line2, l3Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd3].ZuJd].Line3, l4Copy = Floor[i].Column[Node[Floor[i].PlateHoleList[k].Jd3].ZuJd].Line4;
                                        List< MyClass.CMyExtendPoint > ptList = new List< MyClass.CMyExtendPoint >();
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l1Copy, Floor[i].PlateHoleList[k].HoleMid, 0.001)));
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l2Copy, Floor[i].PlateHoleList[k].HoleMid, 0.001)));
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l3Copy, Floor[i].PlateHoleList[k].HoleMid, 0.001)));
                                        ptList.Add(new MyClass.CMyExtendPoint(MyMath.MathCal.Calfoot(l4Copy, Floor[i].PlateHoleList[k].HoleMid, 0.001)));
                                        foreach(var item in ptList) {
                                            item.Dist = MyMath.MathCal.CalDist(item, midPt);
                                        }
                                        ptList.Sort((MyClass.CMyExtendPoint a, MyClass.CMyExtendPoint b) => {
                                            return a.Dist.CompareTo(b.Dist);
                                        });
                                        Floor[i].PlateHoleList[k].HoleMid = ptList.First();
                                    }
                                }
                                // The drawing step reads HoleTir, so it receives the point derived
                                // from Jd3.
                                Floor[i].PlateHoleList[k].HoleTir = Floor[i].PlateHoleList[k].HoleMid;
                                if(size1 == 0 || size2 == 0) {
                                    Floor[i].PlateHoleList[k].IfGo = false;
                                }
                            }
                        }
                        // All symbols for this floor are placed in one transaction, with a
                        // MyFailuresPreProcessor attached and failures cleared after rollback. If
                        // an exception escapes before Commit, the outer catch receives it and the
                        // using block disposes the transaction uncommitted.
                        using(DB.Transaction ts = new DB.Transaction(Doc, "创建洞口符号线")) {
                            DB.FailureHandlingOptions tfo = ts.GetFailureHandlingOptions();
                            MyClass.MyFailuresPreProcessor fp = new MyClass.MyFailuresPreProcessor();
                            tfo.SetFailuresPreprocessor(fp);
                            tfo.SetClearAfterRollback(true);
                            ts.SetFailureHandlingOptions(tfo);
                            ts.Start();
                            //开洞符号
                            DB.ElementId openSymID = null;
                            DB.FamilySymbol openSym = null;
                            DB.ElementId drawSymID = null;
                            DB.FamilySymbol drawSym = null;
                            // Both family types are loaded from the Familys_Rev folder under
                            // SoftPath. A load failure is swallowed, so openSym, drawSym or their
                            // ids may stay null for the placements below.
                            try {
                                openSymID = MyFunction.Function.LoadFamilySym(Doc, SoftPath + "\\Familys_Rev\\通用模块", "开洞符号", "开洞符号").Id;
                                openSym = Doc.GetElement(openSymID) as DB.FamilySymbol;
                                drawSymID = MyFunction.Function.LoadFamilySym(Doc, SoftPath + "\\Familys_Rev\\通用模块", "注释线", "注释线").Id;
                                drawSym = Doc.GetElement(drawSymID) as DB.FamilySymbol;
                            } catch {
                            }
                            // Each hole has its own try, so one failing placement is logged and
                            // the rest of the floor continues.
                            for(int k = 0; k < Floor[i].PlateHoleList.Count; k++) {
                                try {
                                    if(Floor[i].PlateHoleList[k].IfGo == true) {
                                        // Room-hole outlines (PlateType 0), and any outline whose
                                        // St-to-End distance from CalDist with its flag set to
                                        // true is above 26 or below 6, get a computed opening
                                        // symbol. A PlateType 1 outline with a distance from 6 to
                                        // 26 inclusive gets an annotation line instead. Example:
                                        // PlateType 1 at distance 15 takes the annotation branch,
                                        // while distance 30 takes the symbol.
                                        XYZ ptSt = Floor[i].PlateHoleList[k].HoleSt.ToXYZ(), ptEnd = Floor[i].PlateHoleList[k].HoleEnd.ToXYZ(), ptTir = Floor[i].PlateHoleList[k].HoleTir.ToXYZ();
                                        if((Floor[i].PlateHoleList[k].PlateType == 0 || MyMath.MathCal.CalDist(ptSt, ptEnd, true) > 26) || MyMath.MathCal.CalDist(ptSt, ptEnd, true) < 6) {
                                            // CalPlateHole fills the hole's A, B, a and b by ref
                                            // from the three points. CreatPlateHole then places
                                            // openSym with those values in the floor's first view.
                                            MyFunction.Function.CalPlateHole(ptSt, ptEnd, ptTir, ref Floor[i].PlateHoleList[k].A, ref Floor[i].PlateHoleList[k].B, ref Floor[i].PlateHoleList[k].a, ref Floor[i].PlateHoleList[k].b);
                                            MyFunction.Function.CreatPlateHole(Doc, Floor_Rev[i].views_Rev[0], openSym, ptSt, ptEnd, Floor[i].PlateHoleList[k].A, Floor[i].PlateHoleList[k].B, Floor[i].PlateHoleList[k].a, Floor[i].PlateHoleList[k].b);
                                        } else {
                                            // PlateType values other than 0 and 1 that reach this
                                            // branch draw nothing and log nothing.
                                            if(Floor[i].PlateHoleList[k].PlateType == 1) {
                                                // The annotation line runs from HoleSt to HoleEnd at
                                                // the elevation of the first view's level.
                                                DB.FamilyInstance curInst = Doc.Create.NewFamilyInstance(DB.Line.CreateBound(new XYZ(ptSt.X, ptSt.Y, Floor_Rev[i].views_Rev[0].GenLevel.Elevation), new XYZ(ptEnd.X, ptEnd.Y, Floor_Rev[i].views_Rev[0].GenLevel.Elevation)), drawSym, Floor_Rev[i].views_Rev[0]);
                                                // size2 is a fresh local: half the HoleSt-to-HoleEnd
                                                // distance, divided by 304.8 when written to the
                                                // "文字定位" parameter. "注释内容" is set to the fixed text
                                                // "楼梯另详".
                                                double size2 = MyMath.MathCal.CalDist(Floor[i].PlateHoleList[k].HoleSt, Floor[i].PlateHoleList[k].HoleEnd) / 2;
                                                curInst.GetParameters("文字定位").First().Set(size2 / 304.8);
                                                curInst.GetParameters("注释内容").First().Set("楼梯另详");
                                            }
                                        }
                                    } else {
                                        // Holes never resolved (IfGo false) are logged rather than
                                        // drawn, at the average of their outline points divided by
                                        // 304.8.
                                        double xx = 0;
                                        double yy = 0;
                                        for(int j = 0; j < Floor[i].PlateHoleList[k].Points.Count; j++) {
                                            xx += Floor[i].PlateHoleList[k].Points[j].x;
                                            yy += Floor[i].PlateHoleList[k].Points[j].y;
                                        }
                                        xx /= Floor[i].PlateHoleList[k].Points.Count;
                                        yy /= Floor[i].PlateHoleList[k].Points.Count;
                                        ErrorOrWarningInfo error = new ErrorOrWarningInfo(i, i.ToString() + "层-符号", "未识别的板洞", new XYZ(xx / 304.8, yy / 304.8, Floor_Rev[i].views_Rev[0].GenLevel.Elevation), Doc, 3.2808398950131235);
                                        this.ImportErrorInfo.Add(error);
                                    }
                                } catch {
                                    // A failed placement is logged the same way. The warning is
                                    // added only when i is within Floor_Rev, since building it
                                    // reads Floor_Rev[i].
                                    double xx = 0;
                                    double yy = 0;
                                    for(int j = 0; j < Floor[i].PlateHoleList[k].Points.Count; j++) {
                                        xx += Floor[i].PlateHoleList[k].Points[j].x;
                                        yy += Floor[i].PlateHoleList[k].Points[j].y;
                                    }
                                    xx /= Floor[i].PlateHoleList[k].Points.Count;
                                    yy /= Floor[i].PlateHoleList[k].Points.Count;
                                    if(i < Floor_Rev.Length) {
                                        ErrorOrWarningInfo error = new ErrorOrWarningInfo(i, i.ToString() + "层-符号", "未识别的板洞", new XYZ(xx / 304.8, yy / 304.8, Floor_Rev[i].views_Rev[0].GenLevel.Elevation), Doc, 3.2808398950131235);
                                        this.ImportErrorInfo.Add(error);
                                    }
                                }
                            }
                            // Commits once per floor, so all of this floor's symbols are kept
                            // together. Failures raised at commit go to the preprocessor attached
                            // above.
                            ts.Commit();
                        }
                    } catch {
                    }
                }
            }
        }

    }
}
