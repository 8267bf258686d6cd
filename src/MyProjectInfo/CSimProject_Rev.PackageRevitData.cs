/*
 * Groups each floor's edge-wall segments into wall members, where segments belong together when
 * their end nodes coincide. It then enriches those members in fixed stages: it copies in columns
 * standing on member nodes, turns modules so their direction is below 180°, links common walls to
 * the members at their ends, flags short members and assigns each member a name. All stages read
 * and write the partial class's shared Floor_Rev, Node_Rev and FloorNum_Rev data in place. Each
 * later stage relies on node and module numbers set by the grouping stage, so the stages must run
 * in this order and only once.
 */
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using System.Windows;
using System.Windows.Forms;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// YBZPtList is read only in the last stage, where each point is scaled from Revit's
        /// internal feet and compared with member nodes. Every array this method grows is 1-based.
        /// Slot 0 of WallMember_Rev, EWallModule, EJd and Column is never written, so each
        /// Array.Resize asks for count + 1 elements.
        /// </summary>
        public void PackageRevitData_Rev(List<XYZ> YBZPtList)
        {
            // Each stage opens with a ProSet call carrying its stage text and closes with
            // DoEvents, so the window processes pending messages between stages.
            MyWinPro.ProSet(100, true, "封装边缘构件数据......");
            //重新建立双肢剪力墙的信息
            for (int ifn = 1; ifn <= FloorNum_Rev; ifn++)
            {
                // Pool of this floor's edge-wall indices not yet given to a member. An index
                // leaves the pool either through Get, when it seeds a new member, or through
                // DataDecrease, when it is found to touch the member being built.
                MyClass.CDataContainer edgewalllist = new MyClass.CDataContainer();

                // Work queue for the member being built. Every index put here becomes a module of
                // member k, and its touching neighbours are queued while it is processed, so the
                // inner loop spreads through every segment reachable by shared end nodes.
                MyClass.CDataContainer ewalllist = new MyClass.CDataContainer();


                // 对边缘构件段遍历一次，形成新墙
                int ii;
                int jj, kk, ll2;

                // k is the member currently being filled. It restarts at 1 on each floor and
                // advances once per group, so it addresses the member just created only while
                // Floor_Rev[ifn].WallMemberNum_Rev starts the floor at 0.
                int k = 1;
                // The pool is filled from 1 up to the floor's edge-wall count, matching the
                // 1-based EdgeWall_Rev indices read below.
                edgewalllist.SetContainer(1, Floor_Rev[ifn].EdgeWallNum_Rev);
                ewalllist.SetContainer(0);
                // Each pass seeds a new member from one unassigned segment. The pass ends when the
                // queue is empty, meaning no remaining segment shares a node with any segment
                // already in the member.
                while (edgewalllist.Content > 0)
                {
                    ii = edgewalllist.Get();
                    ewalllist.Add(ii);
                    // wnum is the next free EJd slot and munum the module being linked. Both
                    // restart at 1 for each member.
                    int wnum = 1, munum = 1;

                    // The member count and the array length grow together, one member per group,
                    // keeping Length equal to count + 1.
                    Floor_Rev[ifn].WallMemberNum_Rev++;

                    Array.Resize(ref Floor_Rev[ifn].WallMember_Rev, Floor_Rev[ifn].WallMemberNum_Rev + 1);


                    Floor_Rev[ifn].WallMember_Rev[Floor_Rev[ifn].WallMemberNum_Rev] = new CSimWallMember_Rev() { FloorNum = ifn, MemberNum = Floor_Rev[ifn].WallMemberNum_Rev };
                    // Breadth-first walk over the connected segments. The seed index queued above
                    // guarantees that every member gets at least EWallModule[1].
                    while (ewalllist.Content > 0)
                    {
                        ii = ewalllist.Get();

                        // Each processed segment becomes one module. Its end coordinates are
                        // looked up in Node_Rev through the segment's start and end node numbers,
                        // and its remaining properties are copied from the segment.
                        Floor_Rev[ifn].WallMember_Rev[k].TotalWallModule++;
                        Array.Resize(ref Floor_Rev[ifn].WallMember_Rev[k].EWallModule, Floor_Rev[ifn].WallMember_Rev[k].TotalWallModule + 1);
                        Floor_Rev[ifn].WallMember_Rev[k].EWallModule[Floor_Rev[ifn].WallMember_Rev[k].TotalWallModule] = new CEdgeWallModule()
                        {
                            Stx = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].x,
                            Sty = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].y,
                            Stz = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].z,
                            Endx = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].x,
                            Endy = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].y,
                            Endz = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].z,
                            StAs = Floor_Rev[ifn].EdgeWall_Rev[ii].StAs,
                            EndAs = Floor_Rev[ifn].EdgeWall_Rev[ii].EndAs,
                            StShade = Floor_Rev[ifn].EdgeWall_Rev[ii].StShade,
                            EndShade = Floor_Rev[ifn].EdgeWall_Rev[ii].EndShade,
                            Ash = Floor_Rev[ifn].EdgeWall_Rev[ii].Ash,
                            Width = Convert.ToInt32(Floor_Rev[ifn].EdgeWall_Rev[ii].B),
                            ShortOrN = Floor_Rev[ifn].EdgeWall_Rev[ii].ShortOrN,
                            WallLong = Floor_Rev[ifn].EdgeWall_Rev[ii].WallLong,
                            Uc = Floor_Rev[ifn].EdgeWall_Rev[ii].Uc,
                            Nfw = Floor_Rev[ifn].EdgeWall_Rev[ii].Nfw,
                            ToUc = Floor_Rev[ifn].EdgeWall_Rev[ii].ToUc,
                            ToNfw = Floor_Rev[ifn].EdgeWall_Rev[ii].ToNfw,
                            YOrG = Floor_Rev[ifn].EdgeWall_Rev[ii].YorG,
                            Rcw = Floor_Rev[ifn].EdgeWall_Rev[ii].Rcw,
                            Fy = Floor_Rev[ifn].EdgeWall_Rev[ii].Fy,
                            Fyv = Floor_Rev[ifn].EdgeWall_Rev[ii].Fyv,
                            Fyw = Floor_Rev[ifn].EdgeWall_Rev[ii].Fyw,
                            YorNYz = Floor_Rev[ifn].EdgeWall_Rev[ii].YorNYz,
                            OldWallNum = Floor_Rev[ifn].EdgeWall_Rev[ii].OldWallNum
                        };

                        // Back-reference from the source wall to member k. Unlike the member
                        // arrays, this list is 0-based: the slot at the current count is written
                        // and then the count is raised. The list is not resized here, so the
                        // wall's array must already have room.
                        Floor_Rev[ifn].Wall_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].OldWallNum].WallMember[Floor_Rev[ifn].Wall_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].OldWallNum].WallMemberNum] = k;
                        Floor_Rev[ifn].Wall_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].OldWallNum].WallMemberNum++;


                        // 将原起点信息加入
                        if (Floor_Rev[ifn].WallMember_Rev[k].TotalEdgeJd == 0)
                        {
                            // First module of a member: TotalEdgeJd goes from 0 to 2 and EJd gets
                            // length 3. The start node becomes EJd[1] and the end node EJd[2], and
                            // module 1 gets StJdNum 1 and EndJdNum 2. Afterwards wnum is 3 and
                            // munum is 2.
                            Floor_Rev[ifn].WallMember_Rev[k].TotalEdgeJd = Floor_Rev[ifn].WallMember_Rev[k].TotalEdgeJd + 2;
                            Array.Resize(ref Floor_Rev[ifn].WallMember_Rev[k].EJd, Floor_Rev[ifn].WallMember_Rev[k].TotalEdgeJd + 1);
                            Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum] = new CEdgeJd()
                            {
                                x = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].x,
                                y = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].y,
                                z = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].z,
                                IfNewJd = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].IfNewJd,
                                OldJdNum = Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum,
                                ZuJd = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].ZuJd,
                                CommonWallNum = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].CommonWallNum,
                                ShadeMemberNum = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].ShadeMemberNum,
                            };
                            // The module refers to its nodes by member-local EJd numbers, and
                            // OldJdNum keeps the Node_Rev number for later lookups.
                            Floor_Rev[ifn].WallMember_Rev[k].EWallModule[munum].StJdNum = wnum;
                            Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWallNum++;
                            // A node's EdgeWall list is 0-based and holds the numbers of the
                            // modules meeting at the node. It is not resized here, so its capacity
                            // has to come with the CEdgeJd object.
                            Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWall[Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWallNum - 1] = munum;
                            wnum++;

                            Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum] = new CEdgeJd()
                            {
                                x = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].x,
                                y = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].y,
                                z = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].z,
                                IfNewJd = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].IfNewJd,
                                OldJdNum = Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum,
                                ZuJd = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].ZuJd,
                                CommonWallNum = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].CommonWallNum,
                                ShadeMemberNum = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].ShadeMemberNum,
                            };
                            Floor_Rev[ifn].WallMember_Rev[k].EWallModule[munum].EndJdNum = wnum;
                            Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWallNum++;
                            Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWall[Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWallNum - 1] = munum;
                            wnum++;
                            munum++;
                        }
                        else
                        {
                            // Later modules: find which existing member nodes coincide with this
                            // segment's ends. A flag of 1 means a match was found, and wst/wend
                            // hold the matched EJd numbers.
                            int wst = 0, wend = 0, fst = 0, fend = 0;

                            // Every node is scanned with no early exit. If several nodes match the
                            // same end, the last one wins.
                            for (int wnh = 1; wnh <= Floor_Rev[ifn].WallMember_Rev[k].TotalEdgeJd; wnh++)
                            {
                                bool bl1 = MyMath.MathCal.IfMatch(Floor_Rev[ifn].WallMember_Rev[k].EJd[wnh], Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum]);
                                bool bl2 = MyMath.MathCal.IfMatch(Floor_Rev[ifn].WallMember_Rev[k].EJd[wnh], Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum]);
                                if (bl1 == true)
                                {
                                    fst = 1;
                                    wst = wnh;
                                    // 如果起点为柱，赋值
                                    if (Floor_Rev[ifn].WallMember_Rev[k].EJd[wnh].ZuJd == 0)
                                    {
                                        // A shared node that has no column yet takes the column
                                        // number seen through this segment. Once a node holds a
                                        // non-zero column number, later segments do not replace
                                        // it.
                                        Floor_Rev[ifn].WallMember_Rev[k].EJd[wnh].ZuJd = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].ZuJd;
                                    }
                                }
                                if (bl2 == true)
                                {
                                    fend = 1;
                                    wend = wnh;
                                    // 如果终点为柱，赋值
                                    if (Floor_Rev[ifn].WallMember_Rev[k].EJd[wnh].ZuJd == 0)
                                    {
                                        Floor_Rev[ifn].WallMember_Rev[k].EJd[wnh].ZuJd = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].ZuJd;
                                    }
                                }
                            }
                            // Neither end coincides with a known node: the module stays recorded,
                            // but none of its nodes is linked and munum does not advance.
                            if (fst == 0 && fend == 0)
                            {
                                // 墙体不与之前的墙体相连
                            }
                            else if (fst == 1 && fend == 0)
                            {
                                // Only the start is known, so just the end node is new. Example:
                                // with EJd[1]=(0,0) and EJd[2]=(1000,0), a segment from (1000,0)
                                // to (1000,800) gives wst=2. It adds EJd[3]=(1000,800), and module
                                // 2 gets StJdNum 2 and EndJdNum 3.
                                Floor_Rev[ifn].WallMember_Rev[k].TotalEdgeJd++;
                                Array.Resize(ref Floor_Rev[ifn].WallMember_Rev[k].EJd, Floor_Rev[ifn].WallMember_Rev[k].TotalEdgeJd + 1);
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum] = new CEdgeJd()
                                {
                                    x = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].x,
                                    y = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].y,
                                    z = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].z,
                                    IfNewJd = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].IfNewJd,
                                    OldJdNum = Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum,
                                    ZuJd = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].ZuJd,
                                    CommonWallNum = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].CommonWallNum,
                                    ShadeMemberNum = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum].ShadeMemberNum,
                                };
                                Floor_Rev[ifn].WallMember_Rev[k].EWallModule[munum].EndJdNum = wnum;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWallNum++;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWall[Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWallNum - 1] = munum;
                                wnum++;
                                // The matched start node also gains this module in its EdgeWall
                                // list, so a node shared by two modules lists both.
                                Floor_Rev[ifn].WallMember_Rev[k].EWallModule[munum].StJdNum = wst;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wst].EdgeWallNum++;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wst].EdgeWall[Floor_Rev[ifn].WallMember_Rev[k].EJd[wst].EdgeWallNum - 1] = munum;
                                munum++;
                            }
                            else if (fst == 0 && fend == 1)
                            {
                                // Mirror case: only the end is known, so the start node is
                                // appended as the new EJd and the end links to wend.
                                Floor_Rev[ifn].WallMember_Rev[k].TotalEdgeJd++;
                                Array.Resize(ref Floor_Rev[ifn].WallMember_Rev[k].EJd, Floor_Rev[ifn].WallMember_Rev[k].TotalEdgeJd + 1);
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum] = new CEdgeJd()
                                {
                                    x = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].x,
                                    y = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].y,
                                    z = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].z,
                                    IfNewJd = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].IfNewJd,
                                    OldJdNum = Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum,
                                    ZuJd = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].ZuJd,
                                    CommonWallNum = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].CommonWallNum,
                                    ShadeMemberNum = Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum].ShadeMemberNum,
                                };
                                Floor_Rev[ifn].WallMember_Rev[k].EWallModule[munum].StJdNum = wnum;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWallNum++;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWall[Floor_Rev[ifn].WallMember_Rev[k].EJd[wnum].EdgeWallNum - 1] = munum;
                                wnum++;

                                Floor_Rev[ifn].WallMember_Rev[k].EWallModule[munum].EndJdNum = wend;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wend].EdgeWallNum += 1;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wend].EdgeWall[Floor_Rev[ifn].WallMember_Rev[k].EJd[wend].EdgeWallNum - 1] = munum;
                                munum++;
                            }
                            else
                            {
                                // Both ends are already member nodes, so the segment closes a loop
                                // or joins two branches. No node is added, and both existing nodes
                                // gain this module in their lists.
                                Floor_Rev[ifn].WallMember_Rev[k].EWallModule[munum].StJdNum = wst;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wst].EdgeWallNum++;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wst].EdgeWall[Floor_Rev[ifn].WallMember_Rev[k].EJd[wst].EdgeWallNum - 1] = munum;

                                Floor_Rev[ifn].WallMember_Rev[k].EWallModule[munum].EndJdNum = wend;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wend].EdgeWallNum += 1;
                                Floor_Rev[ifn].WallMember_Rev[k].EJd[wend].EdgeWall[Floor_Rev[ifn].WallMember_Rev[k].EJd[wend].EdgeWallNum - 1] = munum;
                                munum++;
                            }
                        }


                        // The pool size is captured before the scan because matching entries are
                        // removed from the pool while it is being read.
                        ll2 = edgewalllist.Content;
                        for (kk = 0; kk < ll2; kk++)
                        {
                            // ShowData reads a pool entry without taking it. Only entries that
                            // touch segment ii are removed.
                            jj = edgewalllist.ShowData();
                            // The four checks cover every pairing of ii's ends with jj's ends, so
                            // segments drawn in either direction are joined.
                            if (MyMath.MathCal.IfMatch(Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum], Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[jj].StJdNum]))
                            {
                                // A touching segment moves from the unassigned pool to the queue,
                                // which makes it a module of member k when the queue reaches it.
                                edgewalllist.DataDecrease(jj);
                                ewalllist.Add(jj);
                            }
                            if (MyMath.MathCal.IfMatch(Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].StJdNum], Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[jj].EndJdNum]))
                            {
                                edgewalllist.DataDecrease(jj);
                                ewalllist.Add(jj);
                            }
                            if (MyMath.MathCal.IfMatch(Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum], Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[jj].StJdNum]))
                            {
                                edgewalllist.DataDecrease(jj);
                                ewalllist.Add(jj);
                            }
                            if (MyMath.MathCal.IfMatch(Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[ii].EndJdNum], Node_Rev[Floor_Rev[ifn].EdgeWall_Rev[jj].EndJdNum]))
                            {
                                edgewalllist.DataDecrease(jj);
                                ewalllist.Add(jj);

                            }
                        }

                    }
                    // The group is complete, and the next seed will start the next member number.
                    k++;
                }
            }
            System.Windows.Forms.Application.DoEvents();

            //节点上是否有柱
            MyWinPro.ProSet(100, true, "加入节点上柱信息......");

            // Column stage. Here ZuJd still holds a floor-level Column_Rev number taken from
            // Node_Rev during grouping.
            for (int ifn = 1; ifn <= FloorNum_Rev; ifn++)
            {
                for (int km = 1; km <= Floor_Rev[ifn].WallMemberNum_Rev; km++)
                {
                    for (int i = 1; i <= Floor_Rev[ifn].WallMember_Rev[km].TotalEdgeJd; i++)
                    {
                        if (Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd != 0)
                        {
                            // The floor column is flagged with WallZuOrNo 0 once any member node
                            // refers to it. A column referred to by nodes of two members is copied
                            // into each of them.
                            Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].WallZuOrNo = 0;
                            Floor_Rev[ifn].WallMember_Rev[km].TotalColumn++;
                            Array.Resize(ref Floor_Rev[ifn].WallMember_Rev[km].Column, Floor_Rev[ifn].WallMember_Rev[km].TotalColumn + 1);
                            // A field-by-field copy goes into the member's own 1-based Column
                            // list, so the member carries its columns' section, material and
                            // reinforcement data.
                            Floor_Rev[ifn].WallMember_Rev[km].Column[Floor_Rev[ifn].WallMember_Rev[km].TotalColumn] = new CSimColumn_Rev()
                            {
                                Stx = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Stx,
                                Sty = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Sty,
                                Stz = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Stz,
                                B = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].B,
                                H = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].H,
                                Nfc = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Nfc,
                                Rcc = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Rcc,
                                Fy = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Fy,
                                Fyv = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Fyv,
                                Uc = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Uc,
                                Rs = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Rs,
                                Rsv = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Rsv,
                                Asc = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Asc,
                                Asx = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Asx,
                                Asy = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Asy,
                                ex = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].ex,
                                ey = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].ey,
                                Angle = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].Angle,
                                ZuAngle = Floor_Rev[ifn].Column_Rev[Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd].ZuAngle
                            };
                            // ZuJd is rewritten from the floor column number to the member-local
                            // one. For example, a node holding 17 becomes 1 when that column is
                            // the member's first. A second run of this stage would read these
                            // local numbers as floor numbers.
                            Floor_Rev[ifn].WallMember_Rev[km].EJd[i].ZuJd = Floor_Rev[ifn].WallMember_Rev[km].TotalColumn;

                        }
                    }
                }
            }
            System.Windows.Forms.Application.DoEvents();


            //需要对原墙元的方向角进行重置！不进行重置会导致方向关系错误


            MyWinPro.ProSet(100, true, "重置边缘构件墙元方位角......");

            // Direction stage. It depends on the StJdNum values set during grouping to pick the
            // node the azimuth is measured from.
            for (int ifn = 1; ifn <= FloorNum_Rev; ifn++)
            {
                for (int i = 1; i <= Floor_Rev[ifn].WallMemberNum_Rev; i++)
                {
                    for (int j = 1; j <= Floor_Rev[ifn].WallMember_Rev[i].TotalWallModule; j++)
                    {
                        // The azimuth runs from the module's start node along the module. The
                        // comparison below treats it as degrees.
                        double az = MyMath.MathCal.GetAzimuth(Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j], Floor_Rev[ifn].WallMember_Rev[i].EJd[Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].StJdNum]);


                        // Segments pointing at 180° or more, within 0.1° of 180, are reversed so
                        // that every module points into the half-plane below 180°. For example, a
                        // segment at 270° becomes one at 90°. Node indices, coordinates, As
                        // values and shade lengths are swapped together so that start and end stay
                        // consistent with each other.
                        if ((az > 180 || Math.Abs(az - 180) < 0.1))
                        {
                            // Only the node numbers are swapped. The EdgeWall lists on the nodes
                            // hold module numbers without direction, so they stay valid.
                            int temp = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].StJdNum;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].StJdNum = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].EndJdNum;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].EndJdNum = temp;

                            // Coordinates are swapped axis by axis, while properties that are not
                            // tied to one end, such as Width and Ash, are left as they are.
                            double temp2 = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Stx;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Stx = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Endx;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Endx = temp2;
                            temp2 = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Sty;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Sty = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Endy;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Endy = temp2;
                            temp2 = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Stz;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Stz = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Endz;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].Endz = temp2;

                            // The swap variable is a double despite its name, matching the As
                            // values it holds.
                            double tempint = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].StAs;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].StAs = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].EndAs;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].EndAs = tempint;

                            var tempShade = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].StShade;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].StShade = Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].EndShade;
                            Floor_Rev[ifn].WallMember_Rev[i].EWallModule[j].EndShade = tempShade;



                        }
                    }
                }
            }
            System.Windows.Forms.Application.DoEvents();

            // 建立与普通墙的联系

            MyWinPro.ProSet(100, true, "建立边缘构件与普通墙体的联系......");
            // Link stage: each common wall learns which member sits at its start and which at its
            // end.
            for (int ifn = 1; ifn <= FloorNum_Rev; ifn++)
            {
                for (int iedge = 1; iedge <= Floor_Rev[ifn].WallMemberNum_Rev; iedge++)
                {
                    for (int iwallmodule = 1; iwallmodule <= Floor_Rev[ifn].WallMember_Rev[iedge].TotalWallModule; iwallmodule++)
                    {
                        // CommonWallNum was copied from Node_Rev during grouping, and 0 means no
                        // common wall meets the node.
                        int iwall = Floor_Rev[ifn].WallMember_Rev[iedge].EJd[Floor_Rev[ifn].WallMember_Rev[iedge].EWallModule[iwallmodule].StJdNum].CommonWallNum;
                        if (iwall != 0)
                        {
                            MyClass.CMyPoint p1 = new MyClass.CMyPoint();
                            MyClass.CMyPoint p2 = new MyClass.CMyPoint();
                            p1.x = Floor_Rev[ifn].CommonWall_Rev[iwall].Stx;
                            p1.y = Floor_Rev[ifn].CommonWall_Rev[iwall].Sty;
                            p2.x = Floor_Rev[ifn].CommonWall_Rev[iwall].Endx;
                            p2.y = Floor_Rev[ifn].CommonWall_Rev[iwall].Endy;

                            // Only the common wall's start point is tested, and any other position
                            // is taken as its end. Example: for a common wall from (0,0) to
                            // (3000,0), a node at (0,0) sets StEdgeMemberNum, and a node at
                            // (3000,0) sets EndEdgeMemberNum.
                            if (MyMath.MathCal.IfMatch(Floor_Rev[ifn].WallMember_Rev[iedge].EJd[Floor_Rev[ifn].WallMember_Rev[iedge].EWallModule[iwallmodule].StJdNum], p1))
                            {
                                Floor_Rev[ifn].CommonWall_Rev[iwall].StEdgeMemberNum = iedge;
                            }
                            else
                            {
                                Floor_Rev[ifn].CommonWall_Rev[iwall].EndEdgeMemberNum = iedge;
                            }
                        }
                        // The same test is applied at the module's end node. A node shared by
                        // several modules of one member is visited more than once but writes the
                        // same member number. When two members meet one end, the later member in
                        // loop order is kept.
                        iwall = Floor_Rev[ifn].WallMember_Rev[iedge].EJd[Floor_Rev[ifn].WallMember_Rev[iedge].EWallModule[iwallmodule].EndJdNum].CommonWallNum;
                        if (iwall != 0)
                        {
                            MyClass.CMyPoint p1 = new MyClass.CMyPoint();
                            MyClass.CMyPoint p2 = new MyClass.CMyPoint();
                            p1.x = Floor_Rev[ifn].CommonWall_Rev[iwall].Stx;
                            p1.y = Floor_Rev[ifn].CommonWall_Rev[iwall].Sty;
                            p2.x = Floor_Rev[ifn].CommonWall_Rev[iwall].Endx;
                            p2.y = Floor_Rev[ifn].CommonWall_Rev[iwall].Endy;

                            if (MyMath.MathCal.IfMatch(Floor_Rev[ifn].WallMember_Rev[iedge].EJd[Floor_Rev[ifn].WallMember_Rev[iedge].EWallModule[iwallmodule].EndJdNum], p1))
                            {
                                Floor_Rev[ifn].CommonWall_Rev[iwall].StEdgeMemberNum = iedge;
                            }
                            else
                            {
                                Floor_Rev[ifn].CommonWall_Rev[iwall].EndEdgeMemberNum = iedge;
                            }
                        }
                    }
                }
            }
            System.Windows.Forms.Application.DoEvents();


            MyWinPro.ProSet(100, true, "加入边缘构件短肢剪力墙信息......");
            // A member is marked short as soon as any of its modules has ShortOrN equal to 1.
            // Otherwise the member's value is left as it was.
            for (int ifn = 1; ifn <= FloorNum_Rev; ifn++)
            {
                for (int iedge = 1; iedge <= Floor_Rev[ifn].WallMemberNum_Rev; iedge++)
                {
                    for (int i = 1; i <= Floor_Rev[ifn].WallMember_Rev[iedge].TotalWallModule; i++)
                    {
                        if (Floor_Rev[ifn].WallMember_Rev[iedge].EWallModule[i].ShortOrN == 1)
                        {
                            // Moving i past TotalWallModule ends the module loop at the first
                            // short module.
                            Floor_Rev[ifn].WallMember_Rev[iedge].ShortOrN = 1; i = Floor_Rev[ifn].WallMember_Rev[iedge].TotalWallModule + 1;
                        }
                    }
                }
            }
            System.Windows.Forms.Application.DoEvents();

            // 通过边缘构件类型及约束边缘构件点位判断构件名称是否为约束边缘构件

            for (int ifn = 1; ifn <= FloorNum_Rev; ifn++)
            {
                // Distance tolerance for matching a member node to a listed point. The points are
                // scaled by 304.8, feet to millimetres, so node coordinates are compared in that
                // unit.
                int telab = 300;

                for (int im = 1; im <= Floor_Rev[ifn].WallMemberNum_Rev; im++)
                {
                    // Only the first module's YOrG decides this branch. EWallModule[1] exists for
                    // every member because each group holds at least its seed segment.
                    if (Floor_Rev[ifn].WallMember_Rev[im].EWallModule[1].YOrG == 1)
                    {
                        Floor_Rev[ifn].WallMember_Rev[im].MemberName = "YBZxx";
                    }
                    else
                    {
                        // Default name, which is upgraded below if any node of the member lies
                        // near a point in YBZPtList.
                        Floor_Rev[ifn].WallMember_Rev[im].MemberName = "GBZxx";
                        for (int i = 1; i <= Floor_Rev[ifn].WallMember_Rev[im].TotalEdgeJd; i++)
                        {
                            // After an earlier node has upgraded the name, i jumps past
                            // TotalEdgeJd and the node loop ends. The point loop for the node that
                            // caused the upgrade still runs to its end.
                            if (Floor_Rev[ifn].WallMember_Rev[im].MemberName == "YBZxx")
                            {
                                i = Floor_Rev[ifn].WallMember_Rev[im].TotalEdgeJd + 2;
                            }
                            else
                            {
                                foreach (XYZ p1 in YBZPtList)
                                {
                                    // Each Revit point is put into millimetres with z set to 0.
                                    // Example: X = 10 ft becomes 3048, so a node at x = 3300 on
                                    // the same y lies 252 away and, being within 300, makes the
                                    // member YBZxx. A distance of exactly 300 also counts as a
                                    // match.
                                    MyClass.CMyPoint pd = new MyClass.CMyPoint(p1.X * 304.8, p1.Y * 304.8, 0);
                                    if (MyMath.MathCal.CalDist(pd, Floor_Rev[ifn].WallMember_Rev[im].EJd[i].GetPoint()) <= telab)
                                    {
                                        Floor_Rev[ifn].WallMember_Rev[im].MemberName = "YBZxx";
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
