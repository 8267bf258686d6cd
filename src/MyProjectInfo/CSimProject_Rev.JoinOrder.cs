/*
 * Adjusts geometry joins in a Revit document so that, on each floor chosen in the plane settings,
 * one structural member cuts the other in a fixed way: columns cut walls, beams and plates; walls
 * cut beams and plates; and where two beam spans meet, the one with the larger H cuts.
 * Exchange_Rev walks the selected floors in order and gives each floor its own transaction. Inside
 * it, only the member-pair passes whose flags are set on plane_001001 run. Each pass reads the
 * shared Floor and Node tables of this partial class to find which members meet at a node, joins
 * them if they are not joined yet, and switches the join order when the wrong member is cutting.
 * The beam pass also writes to each span's HaveExChangeList, so that a span pair already handled
 * from one side is skipped from the other. Progress is reported per floor, and pending UI messages
 * are processed before and after each floor's work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Walks floors 1 to FloorNum and, for each floor whose ModeFloorName entry is chosen, runs
        /// up to six passes inside one transaction: wall-column, column-beam, wall-beam,
        /// column-plate, wall-plate and beam-beam. Each pass runs only if both of its
        /// IfWall/IfColumn/IfBeam/IfPlate flags are true; the beam-beam pass needs only IfBeam.
        /// Every pass follows the same recipe: look up the two elements, join them if needed, then
        /// switch the join order if the member meant to be cut is the cutter. Nothing is returned;
        /// the effects land on Doc and on the HaveExChangeList entries.
        /// </summary>
        public void Exchange_Rev(Document Doc, PLANE001001 plane_001001)
        {
            // Counts chosen floors only, so the progress ratio uses the position among chosen
            // floors rather than the floor number i.
            int counter = 0;
            // Floor indices are 1-based here (Floor[i] for i up to FloorNum), while ModeFloorName
            // is read at i - 1, so entry 0 of ModeFloorName belongs to Floor[1].
            for (int i = 1; i <= FloorNum; i++)
            {
                // Unchosen floors are skipped entirely: they get no transaction, no progress step
                // and no counter increment.
                if (plane_001001.ModeFloorName[i - 1].IfChoose)
                {
                    counter++;
                    // Each chosen floor gets its own transaction, so a floor that was committed
                    // stays in the model even if a later floor fails. An exception that escapes
                    // this using block disposes a started transaction, and Revit rolls it back.
                    using (Transaction tran = new Transaction(Doc, "图形裁剪"))
                    {
                        // The failure options are set on the transaction before any change is
                        // made, so warnings and errors that Revit posts while the joins are
                        // committed are first passed to MyFailuresPreProcessor.
                        FailureHandlingOptions options = tran.GetFailureHandlingOptions();
                        MyClass.MyFailuresPreProcessor pp = new MyClass.MyFailuresPreProcessor();
                        options.SetFailuresPreprocessor(pp);
                        // With this set, failures posted during the transaction are cleared if it
                        // rolls back instead of being kept.
                        options.SetClearAfterRollback(true);
                        tran.SetFailureHandlingOptions(options);

                        // Every JoinGeometryUtils call below modifies Doc, which Revit allows only
                        // while a transaction is started, so Start must come before all passes.
                        tran.Start();
                        // Gives the percentage of chosen floors reached, using integer division
                        // with a floor of 1. With 3 chosen floors, counter 1 gives 100*1/3 = 33
                        // and counter 3 gives 100; with 200 chosen floors, counter 1 gives 0,
                        // which is raised to 1. The message shows counter both as the ordinal and
                        // as counter/total. A BeChooseFloors.Count of zero would throw here,
                        // outside any try.
                        MyWinPro.ProSet(Math.Max(100 * counter / plane_001001.BeChooseFloors.Count, 1), true, "正在优化第"
                            + counter.ToString() + "层平面(" + counter.ToString() + "/" + plane_001001.BeChooseFloors.Count.ToString() + ")......");
                        // Lets Windows Forms process pending messages, so the progress update can
                        // repaint before the long join passes hold the thread.
                        Application.DoEvents();

                        //调整碰撞关系
                        if (plane_001001.IfWall == true && plane_001001.IfColumn == true)//墙柱
                        {
                            // Wall-column pass. Walls Wall[1] to Wall[WallNum] are visited. Types
                            // 0 and 3 are joined through their own WallElement, type 4 through
                            // each of its SimpWalls, and any other type is skipped.
                            for (int j = 1; j <= Floor[i].WallNum; j++)
                            {
                                // For types 0 and 3 the same recipe runs for the start node, the
                                // end node and each mid node of the wall, always against
                                // Wall[j].WallElement.
                                if (Floor[i].Wall[j].WallType == 0 || Floor[i].Wall[j].WallType == 3)//剪力墙构件
                                {
                                    //墙构件两端节点
                                    if (Node[Floor[i].Wall[j].StJdNum].ZuJd != 0 || Node[Floor[i].Wall[j].StJdNum].RigidZu != 0)
                                    {
                                        // Any exception inside this try is swallowed, so one bad
                                        // pair does not stop the floor. Examples are a column
                                        // number past the Column array, a null element, or Revit
                                        // refusing the join. The node lookup in the if condition
                                        // above sits outside the try, so a bad node number there
                                        // ends the whole method.
                                        try
                                        {
                                            // A node ties the wall to a column through ZuJd or
                                            // RigidZu. Taking the larger picks whichever is set
                                            // when the other is 0: ZuJd 0 and RigidZu 5 gives
                                            // Column[5]. If both are set, the larger number wins.
                                            int zuNum = Math.Max(Node[Floor[i].Wall[j].StJdNum].ZuJd, Node[Floor[i].Wall[j].StJdNum].RigidZu);
                                            Element WallStColumn = Floor[i].Column[zuNum].ColumnElement;
                                            Element WallStWall = Floor[i].Wall[j].WallElement;
                                            // The aim of this block is for the column to cut the
                                            // wall. IsCuttingElementInJoin(doc, a, b) is true when
                                            // a cuts b, so when the wall is found cutting the
                                            // column, SwitchJoinOrder reverses the pair. An
                                            // already joined pair is only checked, because
                                            // JoinGeometry on a joined pair throws.
                                            if (JoinGeometryUtils.AreElementsJoined(Doc, WallStColumn, WallStWall))
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallStWall, WallStColumn))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, WallStWall, WallStColumn);
                                                }
                                            }
                                            else
                                            {
                                                // The cutting check is repeated after joining, so
                                                // whichever way Revit orders the new join, the
                                                // column ends up as the cutter.
                                                JoinGeometryUtils.JoinGeometry(Doc, WallStColumn, WallStWall);
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallStWall, WallStColumn))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, WallStWall, WallStColumn);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    // The end node uses the same column lookup and join recipe as
                                    // the start node. A node with both ZuJd and RigidZu at 0 has
                                    // no column and is skipped.
                                    if (Node[Floor[i].Wall[j].EndJdNum].ZuJd != 0 || Node[Floor[i].Wall[j].EndJdNum].RigidZu != 0)
                                    {
                                        try
                                        {
                                            int zuNum = Math.Max(Node[Floor[i].Wall[j].EndJdNum].ZuJd, Node[Floor[i].Wall[j].EndJdNum].RigidZu);
                                            Element WallEndColumn = Floor[i].Column[zuNum].ColumnElement;
                                            Element WallEndWall = Floor[i].Wall[j].WallElement;
                                            if (JoinGeometryUtils.AreElementsJoined(Doc, WallEndColumn, WallEndWall))
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallEndWall, WallEndColumn))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, WallEndWall, WallEndColumn);
                                                }
                                            }
                                            else
                                            {
                                                JoinGeometryUtils.JoinGeometry(Doc, WallEndColumn, WallEndWall);
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallEndWall, WallEndColumn))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, WallEndWall, WallEndColumn);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    // Mid nodes along the wall are handled one by one; a wall with
                                    // an empty MidJdNums list does only its two end nodes. If two
                                    // nodes point to the same column, the second visit finds the
                                    // pair already joined and at most switches it.
                                    for (int k = 0; k < Floor[i].Wall[j].MidJdNums.Count; k++)
                                    {
                                        if (Node[Floor[i].Wall[j].MidJdNums[k]].ZuJd != 0 || Node[Floor[i].Wall[j].MidJdNums[k]].RigidZu != 0)
                                        {
                                            try
                                            {
                                                // Uses the same Math.Max choice of column as at the
                                                // two ends.
                                                int zuNum = Math.Max(Node[Floor[i].Wall[j].MidJdNums[k]].ZuJd, Node[Floor[i].Wall[j].MidJdNums[k]].RigidZu);
                                                Element WallMidColumn = Floor[i].Column[zuNum].ColumnElement;
                                                Element WallMidWall = Floor[i].Wall[j].WallElement;
                                                if (JoinGeometryUtils.AreElementsJoined(Doc, WallMidColumn, WallMidWall))
                                                {
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallMidWall, WallMidColumn))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(Doc, WallMidWall, WallMidColumn);
                                                    }
                                                }
                                                else
                                                {
                                                    JoinGeometryUtils.JoinGeometry(Doc, WallMidColumn, WallMidWall);
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallMidWall, WallMidColumn))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(Doc, WallMidWall, WallMidColumn);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                else if (Floor[i].Wall[j].WallType == 4)//分离剪力墙构件
                                {
                                    // A type 4 wall is joined through each simplified wall in
                                    // SimpWalls. The column lookups still use the parent wall's
                                    // StJdNum, EndJdNum and MidJdNums, so every simplified wall is
                                    // tried against every column found at any node of the parent.
                                    for (int k = 0; k < Floor[i].Wall[j].SimpWalls.Count; k++)
                                    {
                                        // Reset to null for each simplified wall and then
                                        // overwritten per node, so it holds only the column of the
                                        // node being processed.
                                        Element SimpZuColumn = null;
                                        Element SimpZuWall = Floor[i].Wall[j].SimpWalls[k].WallElement;
                                        //简化墙两端节点
                                        if (Node[Floor[i].Wall[j].StJdNum].ZuJd != 0 || Node[Floor[i].Wall[j].StJdNum].RigidZu != 0)
                                        {
                                            try
                                            {
                                                int zuNum = Math.Max(Node[Floor[i].Wall[j].StJdNum].ZuJd, Node[Floor[i].Wall[j].StJdNum].RigidZu);
                                                SimpZuColumn = Floor[i].Column[zuNum].ColumnElement;
                                                if (JoinGeometryUtils.AreElementsJoined(Doc, SimpZuColumn, SimpZuWall))
                                                {
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, SimpZuWall, SimpZuColumn))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(Doc, SimpZuWall, SimpZuColumn);
                                                    }
                                                }
                                                else
                                                {
                                                    // Uses the same join-then-check recipe as for type 0
                                                    // and 3 walls, with the simplified wall as the
                                                    // member to be cut.
                                                    JoinGeometryUtils.JoinGeometry(Doc, SimpZuColumn, SimpZuWall);
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, SimpZuWall, SimpZuColumn))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(Doc, SimpZuWall, SimpZuColumn);
                                                    }
                                                }

                                            }
                                            catch
                                            {
                                            }
                                        }

                                        // The parent wall's end node, joined the same way to the
                                        // current simplified wall.
                                        if (Node[Floor[i].Wall[j].EndJdNum].ZuJd != 0 || Node[Floor[i].Wall[j].EndJdNum].RigidZu != 0)
                                        {
                                            try
                                            {
                                                int zuNum = Math.Max(Node[Floor[i].Wall[j].EndJdNum].ZuJd, Node[Floor[i].Wall[j].EndJdNum].RigidZu);
                                                SimpZuColumn = Floor[i].Column[zuNum].ColumnElement;
                                                if (JoinGeometryUtils.AreElementsJoined(Doc, SimpZuColumn, SimpZuWall))
                                                {
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, SimpZuWall, SimpZuColumn))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(Doc, SimpZuWall, SimpZuColumn);
                                                    }
                                                }
                                                else
                                                {
                                                    JoinGeometryUtils.JoinGeometry(Doc, SimpZuColumn, SimpZuWall);
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, SimpZuWall, SimpZuColumn))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(Doc, SimpZuWall, SimpZuColumn);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        // The parent wall's mid nodes. kk is the node index here
                                        // because k already indexes SimpWalls.
                                        for (int kk = 0; kk < Floor[i].Wall[j].MidJdNums.Count; kk++)
                                        {
                                            if (Node[Floor[i].Wall[j].MidJdNums[kk]].ZuJd != 0 || Node[Floor[i].Wall[j].MidJdNums[kk]].RigidZu != 0)
                                            {
                                                try
                                                {
                                                    int zuNum = Math.Max(Node[Floor[i].Wall[j].MidJdNums[kk]].ZuJd, Node[Floor[i].Wall[j].MidJdNums[kk]].RigidZu);
                                                    SimpZuColumn = Floor[i].Column[zuNum].ColumnElement;
                                                    if (JoinGeometryUtils.AreElementsJoined(Doc, SimpZuColumn, SimpZuWall))
                                                    {
                                                        if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, SimpZuWall, SimpZuColumn))
                                                        {
                                                            JoinGeometryUtils.SwitchJoinOrder(Doc, SimpZuWall, SimpZuColumn);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        JoinGeometryUtils.JoinGeometry(Doc, SimpZuColumn, SimpZuWall);
                                                        if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, SimpZuWall, SimpZuColumn))
                                                        {
                                                            JoinGeometryUtils.SwitchJoinOrder(Doc, SimpZuWall, SimpZuColumn);
                                                        }
                                                    }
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

                        // Column-beam pass, where the column must cut the beam span. Spans come
                        // from two places: the BeamSpan list of the column's start node, and the
                        // beams in the column's rigid zone list.
                        if (plane_001001.IfColumn == true && plane_001001.IfBeam == true)//柱梁
                        {
                            for (int j = 1; j <= Floor[i].ColumnNum; j++)
                            {
                                //柱的两端节点
                                Element ColumnElement = Floor[i].Column[j].ColumnElement;
                                // A node's BeamSpan entries pair a beamCompIndex with a
                                // beamSpanIndex, and BeamSpanFloor[k] holds the floor of entry k.
                                // The two lists are read in step, so they must share the same
                                // order and length.
                                for (int k = 0; k < Node[Floor[i].Column[j].StJdNum].BeamSpan.Count; k++)
                                {
                                    // A node can carry spans of other floors. Those are skipped
                                    // because the span is looked up in Floor[i].BeamComp.
                                    if (Node[Floor[i].Column[j].StJdNum].BeamSpanFloor[k] == i)
                                    {
                                        try
                                        {
                                            // The span element is found in two steps: BeamComp by
                                            // beamCompIndex, then the 0-based BeamSpanList by
                                            // beamSpanIndex. An index out of range throws and is
                                            // caught below.
                                            Element BeamElement = Floor[i].BeamComp[Node[Floor[i].Column[j].StJdNum].BeamSpan[k].beamCompIndex].
                                                                 BeamSpanList[Node[Floor[i].Column[j].StJdNum].BeamSpan[k].beamSpanIndex].BeamSpanElement;
                                            if (JoinGeometryUtils.AreElementsJoined(Doc, ColumnElement, BeamElement))
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamElement, ColumnElement))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, BeamElement, ColumnElement);
                                                }
                                            }
                                            else
                                            {
                                                JoinGeometryUtils.JoinGeometry(Doc, ColumnElement, BeamElement);
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamElement, ColumnElement))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, BeamElement, ColumnElement);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }

                                //刚域
                                for (int k = 0; k < Floor[i].Column[j].RigidBeamNum; k++)
                                {
                                    // RigidBeam holds the first RigidBeamNum beam numbers of this
                                    // column's rigid zone. They index Floor[i].Beam, not BeamComp.
                                    int num = Floor[i].Column[j].RigidBeam[k];
                                    // Beams of type 0 or 3 are left out of this step. Every other
                                    // type is mapped to its span and cut by the column.
                                    if (Floor[i].Beam[num].BeamType != 0 && Floor[i].Beam[num].BeamType != 3)
                                    {

                                        try
                                        {
                                            // A beam with a null beamSpanIndex makes the next line
                                            // throw, and the catch turns that into a skip.
                                            MyClass.BeamSpanIndex spanIndex = Floor[i].Beam[num].beamSpanIndex;
                                            Element RigidBeamElement = Floor[i].BeamComp[spanIndex.beamCompIndex].BeamSpanList[spanIndex.beamSpanIndex].BeamSpanElement;

                                            // Same recipe as the first column-beam block. A span
                                            // reached both from the start node and from the rigid
                                            // zone is joined once and only checked the second
                                            // time.
                                            if (JoinGeometryUtils.AreElementsJoined(Doc, ColumnElement, RigidBeamElement))
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, RigidBeamElement, ColumnElement))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, RigidBeamElement, ColumnElement);
                                                }
                                            }
                                            else
                                            {
                                                JoinGeometryUtils.JoinGeometry(Doc, ColumnElement, RigidBeamElement);
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, RigidBeamElement, ColumnElement))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, RigidBeamElement, ColumnElement);
                                                }

                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }

                        // Wall-beam pass, where the wall is the cutter. The argument roles are
                        // reversed from the column passes: the beam is tested as cutter, and if it
                        // is, the order is switched so the wall cuts it. Every wall type is joined
                        // through Wall[j].WallElement; SimpWalls are not used here.
                        if (plane_001001.IfWall == true && plane_001001.IfBeam == true)//墙梁
                        {
                            // Only wall nodes whose ZuJd is 0 are used, so where a column is
                            // recorded at the node through ZuJd, the beam is left to the
                            // column-beam pass. RigidZu is not tested in this pass, unlike in the
                            // wall-column pass.
                            for (int j = 1; j <= Floor[i].WallNum; j++)
                            {
                                //墙构件两端节点
                                if (Node[Floor[i].Wall[j].StJdNum].ZuJd == 0)
                                {
                                    // As in the column-to-beam step, only spans on the current
                                    // floor are used, since the BeamComp lookup is per floor.
                                    for (int k = 0; k < Node[Floor[i].Wall[j].StJdNum].BeamSpan.Count; k++)
                                    {
                                        if (Node[Floor[i].Wall[j].StJdNum].BeamSpanFloor[k] != i) continue;
                                        try
                                        {
                                            Element WallStWall = Floor[i].Wall[j].WallElement;
                                            Element WallStBeam = Floor[i].BeamComp[Node[Floor[i].Wall[j].StJdNum].BeamSpan[k].beamCompIndex].
                                                                BeamSpanList[Node[Floor[i].Wall[j].StJdNum].BeamSpan[k].beamSpanIndex].BeamSpanElement;
                                            if (JoinGeometryUtils.AreElementsJoined(Doc, WallStWall, WallStBeam))
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallStBeam, WallStWall))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, WallStBeam, WallStWall);
                                                }
                                            }
                                            else
                                            {
                                                JoinGeometryUtils.JoinGeometry(Doc, WallStWall, WallStBeam);
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallStBeam, WallStWall))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, WallStBeam, WallStWall);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }

                                }
                                // The end node uses the same ZuJd filter, floor filter and recipe
                                // as the start node.
                                if (Node[Floor[i].Wall[j].EndJdNum].ZuJd == 0)
                                {
                                    for (int k = 0; k < Node[Floor[i].Wall[j].EndJdNum].BeamSpan.Count; k++)
                                    {
                                        if (Node[Floor[i].Wall[j].EndJdNum].BeamSpanFloor[k] != i) continue;
                                        try
                                        {
                                            Element WallEndWall = Floor[i].Wall[j].WallElement;
                                            Element WallEndBeam = Floor[i].BeamComp[Node[Floor[i].Wall[j].EndJdNum].BeamSpan[k].beamCompIndex].
                                                                 BeamSpanList[Node[Floor[i].Wall[j].EndJdNum].BeamSpan[k].beamSpanIndex].BeamSpanElement;
                                            if (JoinGeometryUtils.AreElementsJoined(Doc, WallEndWall, WallEndBeam))
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallEndBeam, WallEndWall))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, WallEndBeam, WallEndWall);
                                                }
                                            }
                                            else
                                            {
                                                JoinGeometryUtils.JoinGeometry(Doc, WallEndWall, WallEndBeam);
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallEndBeam, WallEndWall))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, WallEndBeam, WallEndWall);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }

                                // Each mid node with ZuJd 0 adds its current-floor spans. kk
                                // indexes the node's spans because k indexes MidJdNums.
                                for (int k = 0; k < Floor[i].Wall[j].MidJdNums.Count; k++)
                                {
                                    if (Node[Floor[i].Wall[j].MidJdNums[k]].ZuJd == 0)
                                    {
                                        for (int kk = 0; kk < Node[Floor[i].Wall[j].MidJdNums[k]].BeamSpan.Count; kk++)
                                        {
                                            if (Node[Floor[i].Wall[j].MidJdNums[k]].BeamSpanFloor[kk] != i) continue;
                                            try
                                            {
                                                Element WallMidWall = Floor[i].Wall[j].WallElement;
                                                Element WallMidBeam = Floor[i].BeamComp[Node[Floor[i].Wall[j].MidJdNums[k]].BeamSpan[kk].beamCompIndex].
                                                                     BeamSpanList[Node[Floor[i].Wall[j].MidJdNums[k]].BeamSpan[kk].beamSpanIndex].BeamSpanElement;
                                                if (JoinGeometryUtils.AreElementsJoined(Doc, WallMidWall, WallMidBeam))
                                                {
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallMidBeam, WallMidWall))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(Doc, WallMidBeam, WallMidWall);
                                                    }
                                                }
                                                else
                                                {
                                                    JoinGeometryUtils.JoinGeometry(Doc, WallMidWall, WallMidBeam);
                                                    if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, WallMidBeam, WallMidWall))
                                                    {
                                                        JoinGeometryUtils.SwitchJoinOrder(Doc, WallMidBeam, WallMidWall);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Column-plate pass. The column cuts each plate found at its start node
                        // and at each of its rigid zone nodes.
                        if (plane_001001.IfColumn == true && plane_001001.IfPlate == true)//柱板
                        {
                            for (int j = 1; j <= Floor[i].ColumnNum; j++)
                            {
                                //柱的两端节点
                                Element ColumnElement = Floor[i].Column[j].ColumnElement;
                                // Plates come from PlateIndex[0] to PlateIndex[PlateNum - 1] of
                                // the start node. Each value is an index into the Floor[i].Plate
                                // array.
                                for (int k = 0; k < Node[Floor[i].Column[j].StJdNum].PlateNum; k++)
                                {
                                    // Indices at or past Plate.Length are dropped before the
                                    // lookup: with 10 plates, index 10 is skipped. A negative
                                    // index is not filtered and throws inside the try.
                                    if (Node[Floor[i].Column[j].StJdNum].PlateIndex[k] < Floor[i].Plate.Length)//防止带门带窗问题中开洞柱没有板构件
                                    {
                                        try
                                        {
                                            // The plate is taken from Floor[i].Plate, the same
                                            // floor as the column.
                                            Element PlateElement = Floor[i].Plate[Node[Floor[i].Column[j].StJdNum].PlateIndex[k]].PlateElement;
                                            if (JoinGeometryUtils.AreElementsJoined(Doc, ColumnElement, PlateElement))
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, PlateElement, ColumnElement))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, PlateElement, ColumnElement);
                                                }
                                            }
                                            else
                                            {
                                                JoinGeometryUtils.JoinGeometry(Doc, ColumnElement, PlateElement);
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, PlateElement, ColumnElement))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, PlateElement, ColumnElement);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }

                                //刚域
                                for (int k = 0; k < Floor[i].Column[j].RigidJdNum; k++)
                                {
                                    // Rigid zone nodes RigidJd[0] to RigidJd[RigidJdNum - 1] are
                                    // scanned for plates without the Plate.Length filter. An index
                                    // past the array throws here and is skipped by the catch
                                    // instead.
                                    for (int kk = 0; kk < Node[Floor[i].Column[j].RigidJd[k]].PlateNum; kk++)
                                    {
                                        try
                                        {
                                            Element RigidPlateElement = Floor[i].Plate[Node[Floor[i].Column[j].RigidJd[k]].PlateIndex[kk]].PlateElement;
                                            if (JoinGeometryUtils.AreElementsJoined(Doc, ColumnElement, RigidPlateElement))
                                            {
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, RigidPlateElement, ColumnElement))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, RigidPlateElement, ColumnElement);
                                                }
                                            }
                                            else
                                            {
                                                JoinGeometryUtils.JoinGeometry(Doc, ColumnElement, RigidPlateElement);
                                                if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, RigidPlateElement, ColumnElement))
                                                {
                                                    JoinGeometryUtils.SwitchJoinOrder(Doc, RigidPlateElement, ColumnElement);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }

                        // Wall-plate pass. The wall cuts every plate found at any of its nodes,
                        // and each plate is handled once per wall.
                        if (plane_001001.IfWall == true && plane_001001.IfPlate == true)//墙板
                        {
                            for (int j = 1; j <= Floor[i].WallNum; j++)
                            {

                                // Plate indices from the start node, the end node and all mid
                                // nodes are merged here without duplicates, in first-seen order.
                                // For example, start [2, 5] and end [5, 7] give [2, 5, 7], so
                                // plate 5 is joined once though both ends touch it. A new list per
                                // wall keeps the walls independent.
                                List<int> plateNumsList = new List<int>();
                                //墙构件两端节点
                                for (int k = 0; k < Node[Floor[i].Wall[j].StJdNum].PlateNum; k++)
                                {
                                    if (!plateNumsList.Contains(Node[Floor[i].Wall[j].StJdNum].PlateIndex[k]))
                                    {
                                        plateNumsList.Add(Node[Floor[i].Wall[j].StJdNum].PlateIndex[k]);
                                    }
                                }

                                for (int k = 0; k < Node[Floor[i].Wall[j].EndJdNum].PlateNum; k++)
                                {
                                    if (!plateNumsList.Contains(Node[Floor[i].Wall[j].EndJdNum].PlateIndex[k]))
                                    {
                                        plateNumsList.Add(Node[Floor[i].Wall[j].EndJdNum].PlateIndex[k]);
                                    }
                                }

                                for (int k = 0; k < Floor[i].Wall[j].MidJdNums.Count; k++)
                                {
                                    for (int kk = 0; kk < Node[Floor[i].Wall[j].MidJdNums[k]].PlateNum; kk++)
                                    {
                                        if (!plateNumsList.Contains(Node[Floor[i].Wall[j].MidJdNums[k]].PlateIndex[kk]))
                                        {
                                            plateNumsList.Add(Node[Floor[i].Wall[j].MidJdNums[k]].PlateIndex[kk]);
                                        }
                                    }
                                }

                                // No Plate.Length filter is applied here. An out-of-range index
                                // throws and is swallowed for that plate only.
                                for (int k = 0; k < plateNumsList.Count; k++)
                                {
                                    try
                                    {
                                        // Both elements are read again for each plate; only the
                                        // plate changes between iterations.
                                        Element WallElement = Floor[i].Wall[j].WallElement;
                                        Element PlateElement = Floor[i].Plate[plateNumsList[k]].PlateElement;

                                        if (JoinGeometryUtils.AreElementsJoined(Doc, WallElement, PlateElement))
                                        {
                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, PlateElement, WallElement))
                                            {
                                                JoinGeometryUtils.SwitchJoinOrder(Doc, PlateElement, WallElement);
                                            }
                                        }
                                        else
                                        {
                                            JoinGeometryUtils.JoinGeometry(Doc, WallElement, PlateElement);
                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, PlateElement, WallElement))
                                            {
                                                JoinGeometryUtils.SwitchJoinOrder(Doc, PlateElement, WallElement);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }

                        // Beam-beam pass. Where two beam spans meet at a node on this floor, the
                        // span with the larger H cuts the other. Spans are reached through
                        // BeamComp[1] to BeamComp[BeamCompNum] and their 0-based BeamSpanList. The
                        // partner span is found through the node's Beam list and that beam's
                        // beamSpanIndex.
                        if (plane_001001.IfBeam == true)//梁梁
                        {
                            for (int j = 1; j <= Floor[i].BeamCompNum; j++)
                            {
                                //梁构件两端节点
                                for (int k = 0; k < Floor[i].BeamComp[j].BeamSpanList.Count; k++)
                                {
                                    // Names the current span as the pair (component j, span k). It
                                    // is compared with the partner's index and stored in the
                                    // partner's HaveExChangeList.
                                    MyClass.BeamSpanIndex beamSpanIndex1 = new MyClass.BeamSpanIndex(j, k);

                                    // The start node is used only when ZuJd is 0, so beams meeting
                                    // where a column is recorded are not joined to each other
                                    // here.
                                    if (Node[Floor[i].BeamComp[j].BeamSpanList[k].StJdNum].ZuJd == 0)
                                    {
                                        for (int kk = 0; kk < Node[Floor[i].BeamComp[j].BeamSpanList[k].StJdNum].BeamNum; kk++)
                                        {
                                            // BeamFloor[kk] holds the floor of the node's beam kk.
                                            // Only beams on this floor are looked up in
                                            // Floor[i].Beam.
                                            if (Node[Floor[i].BeamComp[j].BeamSpanList[k].StJdNum].BeamFloor[kk] == i)
                                            {
                                                int beamNumTemp = Node[Floor[i].BeamComp[j].BeamSpanList[k].StJdNum].Beam[kk];
                                                // A beam with a null beamSpanIndex maps to no span
                                                // and is passed over.
                                                if (Floor[i].Beam[beamNumTemp].beamSpanIndex != null)
                                                {
                                                    MyClass.BeamSpanIndex beamSpanIndex2 = Floor[i].Beam[beamNumTemp].beamSpanIndex;
                                                    // The node's beam list can include a beam of the
                                                    // current span itself. Comparing both indices skips
                                                    // that self pair.
                                                    if (beamSpanIndex1.beamCompIndex != beamSpanIndex2.beamCompIndex || beamSpanIndex1.beamSpanIndex != beamSpanIndex2.beamSpanIndex)
                                                    {
                                                        //是否执行过Exchange映射
                                                        bool exist = false;
                                                        // The current span's HaveExChangeList is searched
                                                        // for the partner. A hit means the partner already
                                                        // handled this pair, through the Add below when the
                                                        // loop was on the partner.
                                                        foreach (MyClass.BeamSpanIndex bsi in Floor[i].BeamComp[j].BeamSpanList[k].HaveExChangeList)
                                                        {
                                                            if (bsi.beamCompIndex == beamSpanIndex2.beamCompIndex && bsi.beamSpanIndex == beamSpanIndex2.beamSpanIndex)
                                                            {
                                                                exist = true;
                                                                break;
                                                            }
                                                        }
                                                        //如果没有执行过互映
                                                        if (exist == false)
                                                        {
                                                            // The current span is recorded on the partner's
                                                            // list, not on its own. When the outer loop later
                                                            // reaches the partner and finds this span at a
                                                            // shared node, the check above skips it. The record
                                                            // is made before the BeamType test, so a pair that
                                                            // fails that test is still marked. This method never
                                                            // removes entries, so they remain for later calls.
                                                            Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].HaveExChangeList.Add(beamSpanIndex1);
                                                            Element BeamSpanElement1 = Floor[i].BeamComp[j].BeamSpanList[k].BeamSpanElement;
                                                            Element BeamSpanElement2 = Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].BeamSpanElement;
                                                            // Joins are made only when both spans have BeamType
                                                            // 1. Any other combination is marked above but left
                                                            // unchanged.
                                                            if (Floor[i].BeamComp[j].BeamSpanList[k].BeamType == 1 && Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].BeamType == 1) //当前为普通梁
                                                            {
                                                                // The current span is deeper, so it must cut. If the
                                                                // partner is found cutting it, the order is
                                                                // switched: H 600 against 400 leaves the current
                                                                // span as the cutter.
                                                                if (Floor[i].BeamComp[j].BeamSpanList[k].H > Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].H)
                                                                {
                                                                    try
                                                                    {
                                                                        if (JoinGeometryUtils.AreElementsJoined(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                        {
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement2, BeamSpanElement1))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            JoinGeometryUtils.JoinGeometry(Doc, BeamSpanElement1, BeamSpanElement2);
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement2, BeamSpanElement1))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                else if (Floor[i].BeamComp[j].BeamSpanList[k].H < Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].H)
                                                                {
                                                                    // The current span is shallower. The test asks
                                                                    // whether it cuts the partner and switches if so,
                                                                    // leaving the deeper partner as the cutter: 400
                                                                    // against 600.
                                                                    try
                                                                    {
                                                                        if (JoinGeometryUtils.AreElementsJoined(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                        {
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            JoinGeometryUtils.JoinGeometry(Doc, BeamSpanElement1, BeamSpanElement2);
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Equal H at the start node is treated like the
                                                                    // smaller case, so the partner ends up cutting the
                                                                    // current span: 500 against 500 leaves the span
                                                                    // found at the node as the cutter.
                                                                    try
                                                                    {
                                                                        if (JoinGeometryUtils.AreElementsJoined(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                        {
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            JoinGeometryUtils.JoinGeometry(Doc, BeamSpanElement1, BeamSpanElement2);
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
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

                                    // The end node applies the same ZuJd filter, floor filter,
                                    // self-pair check, HaveExChangeList check and H rules as the
                                    // start node.
                                    if (Node[Floor[i].BeamComp[j].BeamSpanList[k].EndJdNum].ZuJd == 0)
                                    {
                                        for (int kk = 0; kk < Node[Floor[i].BeamComp[j].BeamSpanList[k].EndJdNum].BeamNum; kk++)
                                        {
                                            if (Node[Floor[i].BeamComp[j].BeamSpanList[k].EndJdNum].BeamFloor[kk] == i)
                                            {
                                                int beamNumTemp = Node[Floor[i].BeamComp[j].BeamSpanList[k].EndJdNum].Beam[kk];
                                                if (Floor[i].Beam[beamNumTemp].beamSpanIndex != null)
                                                {
                                                    MyClass.BeamSpanIndex beamSpanIndex2 = Floor[i].Beam[beamNumTemp].beamSpanIndex;
                                                    if (beamSpanIndex1.beamCompIndex != beamSpanIndex2.beamCompIndex || beamSpanIndex1.beamSpanIndex != beamSpanIndex2.beamSpanIndex)
                                                    {
                                                        //是否执行过Exchange映射
                                                        bool exist = false;
                                                        foreach (MyClass.BeamSpanIndex bsi in Floor[i].BeamComp[j].BeamSpanList[k].HaveExChangeList)
                                                        {
                                                            if (bsi.beamCompIndex == beamSpanIndex2.beamCompIndex && bsi.beamSpanIndex == beamSpanIndex2.beamSpanIndex)
                                                            {
                                                                exist = true;
                                                                break;
                                                            }
                                                        }
                                                        //如果没有执行过互映
                                                        if (exist == false)
                                                        {
                                                            // As at the start node, the current span is marked
                                                            // on the partner's list before any join is tried.
                                                            Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].HaveExChangeList.Add(beamSpanIndex1);
                                                            Element BeamSpanElement1 = Floor[i].BeamComp[j].BeamSpanList[k].BeamSpanElement;
                                                            Element BeamSpanElement2 = Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].BeamSpanElement;
                                                            if (Floor[i].BeamComp[j].BeamSpanList[k].BeamType == 1 && Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].BeamType == 1) //当前为普通梁
                                                            {

                                                                if (Floor[i].BeamComp[j].BeamSpanList[k].H > Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].H)
                                                                {
                                                                    // Greater H: the current span ends up as the cutter.
                                                                    try
                                                                    {
                                                                        if (JoinGeometryUtils.AreElementsJoined(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                        {
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement2, BeamSpanElement1))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            JoinGeometryUtils.JoinGeometry(Doc, BeamSpanElement1, BeamSpanElement2);
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement2, BeamSpanElement1))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                else if (Floor[i].BeamComp[j].BeamSpanList[k].H < Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].H)
                                                                {
                                                                    // Smaller H: the deeper partner ends up as the
                                                                    // cutter.
                                                                    try
                                                                    {
                                                                        if (JoinGeometryUtils.AreElementsJoined(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                        {
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            JoinGeometryUtils.JoinGeometry(Doc, BeamSpanElement1, BeamSpanElement2);
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Equal H at the end node: the partner cuts the
                                                                    // current span, as at the start node.
                                                                    try
                                                                    {
                                                                        if (JoinGeometryUtils.AreElementsJoined(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                        {
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            JoinGeometryUtils.JoinGeometry(Doc, BeamSpanElement1, BeamSpanElement2);
                                                                            if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                            {
                                                                                JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                            }
                                                                        }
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

                                    // Mid nodes have fewer filters than the span ends: there is no
                                    // ZuJd test and no BeamType test. Beams meeting at a node with
                                    // a column, or of any BeamType, are still joined here.
                                    for (int kk = 0; kk < Floor[i].BeamComp[j].BeamSpanList[k].MidJdNums.Count; kk++)
                                    {
                                        // This loop declares two variables: kkk is fixed to the
                                        // mid node number for the whole inner loop, while t runs
                                        // over that node's beams.
                                        for (int kkk = Floor[i].BeamComp[j].BeamSpanList[k].MidJdNums[kk], t = 0; t < Node[kkk].BeamNum; t++)
                                        {
                                            if (Node[kkk].BeamFloor[t] == i)
                                            {
                                                int beamNumTemp = Node[kkk].Beam[t];
                                                if (Floor[i].Beam[beamNumTemp].beamSpanIndex != null)
                                                {
                                                    MyClass.BeamSpanIndex beamSpanIndex2 = Floor[i].Beam[beamNumTemp].beamSpanIndex;
                                                    if (beamSpanIndex1.beamCompIndex != beamSpanIndex2.beamCompIndex || beamSpanIndex1.beamSpanIndex != beamSpanIndex2.beamSpanIndex)
                                                    {
                                                        //是否执行过Exchange映射
                                                        bool exist = false;
                                                        foreach (MyClass.BeamSpanIndex bsi in Floor[i].BeamComp[j].BeamSpanList[k].HaveExChangeList)
                                                        {
                                                            if (bsi.beamCompIndex == beamSpanIndex2.beamCompIndex && bsi.beamSpanIndex == beamSpanIndex2.beamSpanIndex)
                                                            {
                                                                exist = true;
                                                                break;
                                                            }
                                                        }
                                                        //如果没有执行过互映
                                                        if (exist == false)
                                                        {
                                                            Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].HaveExChangeList.Add(beamSpanIndex1);
                                                            Element BeamSpanElement1 = Floor[i].BeamComp[j].BeamSpanList[k].BeamSpanElement;
                                                            Element BeamSpanElement2 = Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].BeamSpanElement;

                                                            // Greater H: the current span cuts, as at the end
                                                            // nodes.
                                                            if (Floor[i].BeamComp[j].BeamSpanList[k].H > Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].H)
                                                            {
                                                                try
                                                                {
                                                                    if (JoinGeometryUtils.AreElementsJoined(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                    {
                                                                        if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement2, BeamSpanElement1))
                                                                        {
                                                                            JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        JoinGeometryUtils.JoinGeometry(Doc, BeamSpanElement1, BeamSpanElement2);
                                                                        if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement2, BeamSpanElement1))
                                                                        {
                                                                            JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                        }
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                            else if (Floor[i].BeamComp[j].BeamSpanList[k].H < Floor[i].BeamComp[beamSpanIndex2.beamCompIndex].BeamSpanList[beamSpanIndex2.beamSpanIndex].H)
                                                            {
                                                                // Smaller H: the test is whether the current span
                                                                // cuts, and a switch leaves the deeper partner as
                                                                // the cutter.
                                                                try
                                                                {
                                                                    if (JoinGeometryUtils.AreElementsJoined(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                    {
                                                                        if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                        {
                                                                            JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        JoinGeometryUtils.JoinGeometry(Doc, BeamSpanElement1, BeamSpanElement2);
                                                                        if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                        {
                                                                            JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                        }
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // On equal H this block checks whether the partner
                                                                // cuts the current span and switches if so. The
                                                                // current span therefore ends up as the cutter, the
                                                                // opposite of the end-node tie rule: 500 against 500
                                                                // leaves the span being iterated as the cutter.
                                                                try
                                                                {
                                                                    if (JoinGeometryUtils.AreElementsJoined(Doc, BeamSpanElement1, BeamSpanElement2))
                                                                    {
                                                                        if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement2, BeamSpanElement1))
                                                                        {
                                                                            JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        JoinGeometryUtils.JoinGeometry(Doc, BeamSpanElement1, BeamSpanElement2);
                                                                        if (JoinGeometryUtils.IsCuttingElementInJoin(Doc, BeamSpanElement2, BeamSpanElement1))
                                                                        {
                                                                            JoinGeometryUtils.SwitchJoinOrder(Doc, BeamSpanElement2, BeamSpanElement1);
                                                                        }
                                                                    }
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
                            }
                        }

                        // Applies all joins made for this floor; failures that Revit reports at
                        // this point go through the preprocessor set above. Exceptions caught
                        // inside the passes do not reach this line, so the commit runs even when
                        // some joins were skipped.
                        tran.Commit();
                        // Processes pending messages once the floor's changes are committed, so
                        // the window can update between floors.
                        Application.DoEvents();
                    }
                }
            }
        }

    }
}
