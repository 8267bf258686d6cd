/*
 * Assigns every edge member on every floor a shape code, then fills that shape's dimensions from
 * the member's edge nodes (EJd), wall segments (EWallModule) and node columns. Each member is
 * handled in two stages. First, a cascade of tests sets TypeCode from the node count, wall count,
 * branches per node, columns at nodes, and azimuths or angles between walls. Second, a block
 * chosen by TypeCode sets the location point, the orientation angle TheAng, widths and lengths and
 * link flags, and appends codes to the walls' EdgeList1 to EdgeList4. Collections are walked from
 * index 1, except each node's EdgeWall list, which starts at 0. The member's walls are changed in
 * place, the type object is stored on the member at the end of each pass, and wall_001001.boo_Num3
 * picks between two sets of list codes wherever codes are appended.
 */
using System;
using Microsoft.Win32;
using MyClass;
using MyMath;
using Forms = System.Windows.Forms;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// 从空间墙类计算平面构件的组合形状
        /// </summary>
        public void GetWallMemberType_Rev(Autodesk.Revit.DB.Document Doc, WALL001001 wall_001001)
        {
            // Called once before the scan starts. Nothing inside the floor and member loops calls
            // MyWinPro again, and the only other interface-related call is the single DoEvents
            // after both loops.
            MyWinPro.ProSet(100, true, "提取边缘构件的形状属性......");

            // Floors run from 1 to FloorNum_Rev inclusive, so index 0 of Floor_Rev is never read.
            // If FloorNum_Rev is 0 the body never runs and only the final DoEvents happens.
            // Members, edge nodes and wall segments below use the same 1-based, inclusive
            // convention.
            for (int i1 = 1; i1 <= FloorNum_Rev ; i1++) 
            {
                // WallMemberNum_Rev is used as the last valid index into WallMember_Rev, so the
                // collection must reach that index. A floor with 0 members is skipped without any
                // type being stored.
                for (int j1 = 1; j1 <= Floor_Rev[i1].WallMemberNum_Rev ; j1++) 
                {
                    // The as cast gives null for an element of another type, and the property
                    // reads that follow would then throw, so every member in range must be a
                    // CSimWallMember_Rev. The cast and Floor_Rev[i1].WallMember_Rev[j1] refer to
                    // one object. Geometry is read through theWallMem_Rev, while the EdgeList
                    // appends below go through the indexed path.
                    CSimWallMember_Rev theWallMem_Rev = Floor_Rev[i1].WallMember_Rev[j1] as CSimWallMember_Rev;//边缘构件
                    // A new type object is made for every member. The tests below treat TypeCode
                    // == 0 as no shape found yet, which relies on a new object starting at 0. Any
                    // field that the chosen dimension block does not set keeps its constructor
                    // value.
                    CSimWallMemberType_Rev WallMemberType_Rev = new CSimWallMemberType_Rev();//边缘构件类型
                    // The dimension blocks write LocPt.x and LocPt.y field by field, so the point
                    // must exist before they run. Codes 4 and 5 later replace LocPt outright with
                    // the point Calfoot returns.
                    WallMemberType_Rev.LocPt = new CMyPoint();
                    //【971L型】
                    if (theWallMem_Rev.TotalEdgeJd == 3 && theWallMem_Rev.TotalWallModule == 2) //971L型的墙肢数量正好是2，边节点数量正好是3
                    {
                        // Code 1 needs exactly three nodes and two walls: an L with two free ends
                        // and one corner. iZhu0 counts nodes whose ZuJd is 0, meaning no column is
                        // attached, and all three nodes must be free of columns. An L with a
                        // column only at the corner is picked up as code 7. Any other column
                        // placement leaves the L unmatched.
                        int iZhu0 = 0;
                        for (int l1 = 1 ; l1 <= theWallMem_Rev.TotalEdgeJd ; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].ZuJd == 0)   iZhu0 += 1;
                        }
                        // With TotalEdgeJd equal to 3, the count reaches 3 only when no node has a
                        // column. This first test runs while TypeCode still has its initial value,
                        // so it carries no guard.
                        if (iZhu0 == 3) //3个边节点无柱子
                        {
                            WallMemberType_Rev.TypeCode = 1;
                        }
                    }
                    //【971一字型】
                    if (theWallMem_Rev.TotalEdgeJd == 2 && theWallMem_Rev.TotalWallModule == 1 && WallMemberType_Rev.TypeCode == 0)
                    {
                        // Code 2 is a single straight wall between two nodes, with no column at
                        // either end. The TypeCode == 0 guard here cannot be false after code 1,
                        // whose node and wall counts differ. The guards matter for codes 4 and 5,
                        // which share these counts.
                        int iZhu0 = 0;
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].ZuJd == 0) iZhu0 += 1;
                        }
                        // Both nodes must be free of columns. A wall with one column goes on to
                        // codes 4 and 5. A wall with columns at both ends fails codes 2, 4 and 5
                        // and keeps TypeCode 0.
                        if (iZhu0 == 2) //2个边节点无柱子
                        {
                            WallMemberType_Rev.TypeCode = 2;
                        }
                    }

                    //【971T字型】
                    if (theWallMem_Rev.TotalEdgeJd == 4 && theWallMem_Rev.TotalWallModule == 3 && WallMemberType_Rev.TypeCode == 0)
                    {
                        // Code 3 needs four nodes and three walls, all without columns, and a
                        // three-branch junction where two of the walls continue one line. Four
                        // nodes and three walls also fit a chain of three walls. A chain has no
                        // three-branch node, so iTmp stays 0 and the member is left for code 9.
                        int iZhu0 = 0;
                        int iTmp = 0;
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].ZuJd == 0) iZhu0 += 1;
                            // Only the junction, the node with three branches, runs the azimuth
                            // checks. EdgeWall[0], [1] and [2] are then the three walls meeting
                            // there.
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 3)
                            {
                                double tmpAzi0, tmpAzi1;
                                // GetAzimuth gives the direction of a wall as seen from the
                                // junction. Two walls continue one straight line when their
                                // azimuths differ by 180 within 2 degrees: 10 and 191 give |181 -
                                // 180| = 1 and are accepted, while 10 and 100 give 90 and are
                                // rejected. The inner Math.Abs makes the order of the pair
                                // irrelevant, so 191 and 10 give the same result.
                                tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[0]], theWallMem_Rev.EJd[l1]); //方位角
                                tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[1]], theWallMem_Rev.EJd[l1]); //方位角

                                if (Math.Abs(Math.Abs(tmpAzi1 - tmpAzi0) - 180) < 2)
                                {
                                    iTmp += 1;
                                }
                                // The second pair is branches 0 and 2. Together with (0,1) above
                                // and (1,2) below, every pair at the junction is tested once. A T
                                // with one straight pair adds exactly 1 to iTmp, and a junction
                                // with no straight pair adds nothing.
                                tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[0]], theWallMem_Rev.EJd[l1]); //方位角
                                tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[2]], theWallMem_Rev.EJd[l1]); //方位角

                                if (Math.Abs(Math.Abs(tmpAzi1 - tmpAzi0) - 180) < 2)
                                {
                                    iTmp += 1;
                                }
                                // The last pair is branches 1 and 2. tmpAzi0 and tmpAzi1 are
                                // reassigned for every pair, so nothing carries over between the
                                // three checks.
                                tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[1]], theWallMem_Rev.EJd[l1]); //方位角
                                tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[2]], theWallMem_Rev.EJd[l1]); //方位角

                                if (Math.Abs(Math.Abs(tmpAzi1 - tmpAzi0) - 180) < 2)
                                {
                                    iTmp += 1;
                                }
                            }
                        }
                        // The member is accepted as code 3 when all four nodes lack columns and at
                        // least one straight pair was found at the junction. A T whose only column
                        // sits on the junction fails here and is tested again as code 6.
                        if (iZhu0 == 4 && iTmp > 0) //4个边节点无柱子，且3枝汇交点至少存在2个墙段成180°角
                        {
                            WallMemberType_Rev.TypeCode = 3;
                        }
                    }
                    //【971折线一字型】
                    if (theWallMem_Rev.TotalEdgeJd == 2 && theWallMem_Rev.TotalWallModule == 1 && WallMemberType_Rev.TypeCode == 0)
                    {
                        // Code 4 is a straight wall with a column at exactly one end, where one
                        // side of the column is flush with a face of the wall. It is reached only
                        // when code 2 failed, so at least one end carries a column. Here iZhu0
                        // counts nodes that have a column, the reverse of its meaning in codes 1
                        // to 3.
                        int iZhu0 = 0;
                        int iTmp = 0;
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            // A non-zero ZuJd is the index of the node's column in
                            // theWallMem_Rev.Column.
                            if (theWallMem_Rev.EJd[l1].ZuJd != 0) //柱子存在
                            {
                                iZhu0 += 1;//存在一个柱子
                                // GetOutline is called before the column's Line1 to Line4 are
                                // read. Every column block in this method follows that order, and
                                // codes 4 and 5 call it again on the same column during
                                // dimensioning.
                                theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].GetOutline();
                                // tmpLine copies wall 1's end points into a CMyLine so it can be
                                // passed to IfParallel and GetDist. Code 4 is only reached with
                                // one wall, so wall 1 is the whole member.
                                CMyLine tmpLine = new CMyLine();
                                tmpLine.Stx = theWallMem_Rev.EWallModule[1].Stx;
                                tmpLine.Endx = theWallMem_Rev.EWallModule[1].Endx;
                                tmpLine.Sty = theWallMem_Rev.EWallModule[1].Sty;
                                tmpLine.Endy = theWallMem_Rev.EWallModule[1].Endy;
                                // Only a column side parallel to the wall is measured (IfParallel
                                // with 0.1). dist0 is the distance from the column's start point
                                // (Stx, Sty) to that side. dist1 is the same point's distance to
                                // the wall line plus half the wall width. Agreement within 5
                                // counts as flush: dist0 of 400 against 300 + 200 / 2 = 400
                                // passes, while 400 against 350 does not.
                                if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, tmpLine, 0.1))
                                {
                                    double dist0, dist1;
                                    CMyPoint tmpPt = new CMyPoint();
                                    tmpPt.x = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Stx;
                                    tmpPt.y = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Sty;

                                    dist0 = MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, tmpPt);
                                    dist1 = MathCal.GetDist(tmpLine, tmpPt) + theWallMem_Rev.EWallModule[1].Width / 2;

                                    if (Math.Abs(dist0 - dist1) <= 5)
                                    {
                                        iTmp += 1;
                                    }
                                }
                                // Line2 gets the same test. If Line1 and Line2 both passed, iTmp
                                // would reach 2 and the iTmp == 1 condition below would reject the
                                // member.
                                if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, tmpLine, 0.1))
                                {
                                    double dist0, dist1;
                                    CMyPoint tmpPt = new CMyPoint();
                                    tmpPt.x = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Stx;
                                    tmpPt.y = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Sty;

                                    dist0 = MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, tmpPt);
                                    dist1 = MathCal.GetDist(tmpLine, tmpPt) + theWallMem_Rev.EWallModule[1].Width / 2;

                                    if (Math.Abs(dist0 - dist1) <= 5)
                                    {
                                        iTmp += 1;
                                    }
                                }

                            }
                        }
                        // Code 4 needs one end with a column and exactly one parallel side that is
                        // flush.
                        if (iZhu0 == 1 && iTmp == 1) //1个边节点有柱子，且墙和一侧平齐
                        {
                            WallMemberType_Rev.TypeCode = 4;
                        }
                    }
                    //【971折线一字型/墙柱和一侧错开】
                    if (theWallMem_Rev.TotalEdgeJd == 2 && theWallMem_Rev.TotalWallModule == 1 && WallMemberType_Rev.TypeCode == 0)
                    {
                        // Code 5 repeats the code 4 measurement with the test reversed: here a
                        // parallel side counts when it is more than 5 away from the wall-face
                        // distance. Members that code 4 claimed are skipped by the guard. A member
                        // whose column has no side parallel to the wall fails both codes and stays
                        // at 0.
                        int iZhu0 = 0;
                        int iTmp = 0;
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].ZuJd != 0) //柱子存在
                            {
                                iZhu0 += 1;//存在一个柱子
                                theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].GetOutline();
                                CMyLine tmpLine = new CMyLine();
                                tmpLine.Stx = theWallMem_Rev.EWallModule[1].Stx;
                                tmpLine.Endx = theWallMem_Rev.EWallModule[1].Endx;
                                tmpLine.Sty = theWallMem_Rev.EWallModule[1].Sty;
                                tmpLine.Endy = theWallMem_Rev.EWallModule[1].Endy;
                                if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, tmpLine, 0.1))
                                {
                                    double dist0, dist1;
                                    CMyPoint tmpPt = new CMyPoint();
                                    tmpPt.x = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Stx;
                                    tmpPt.y = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Sty;

                                    dist0 = MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, tmpPt);
                                    dist1 = MathCal.GetDist(tmpLine, tmpPt) + theWallMem_Rev.EWallModule[1].Width / 2;

                                    // This is the reversed comparison: dist0 of 400 against a
                                    // dist1 of 350 differs by 50 and counts here, while 400
                                    // against 400 does not.
                                    if (Math.Abs(dist0 - dist1) > 5)
                                    {
                                        iTmp += 1;
                                    }
                                }
                                if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, tmpLine, 0.1))
                                {
                                    double dist0, dist1;
                                    CMyPoint tmpPt = new CMyPoint();
                                    tmpPt.x = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Stx;
                                    tmpPt.y = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Sty;

                                    dist0 = MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, tmpPt);
                                    dist1 = MathCal.GetDist(tmpLine, tmpPt) + theWallMem_Rev.EWallModule[1].Width / 2;

                                    if (Math.Abs(dist0 - dist1) > 5)
                                    {
                                        iTmp += 1;
                                    }
                                }

                            }
                        }
                        // Code 5 needs one end with a column and exactly one parallel side offset
                        // from the wall face.
                        if (iZhu0 == 1 && iTmp == 1) //1个边节点有柱子，且墙柱和一侧错开
                        {
                            WallMemberType_Rev.TypeCode = 5;
                        }
                    }
                    //【971T型墙】
                    if (theWallMem_Rev.TotalEdgeJd == 4 && theWallMem_Rev.TotalWallModule == 3 && WallMemberType_Rev.TypeCode == 0)
                    {
                        // Code 6 is the T of code 3 with one column, and that column must sit on
                        // the junction. iZhu0 counts every node with a column, but iTmp grows only
                        // at a three-branch node whose ZuJd is non-zero. A T whose only column is
                        // on a free end gets iTmp 0 and stays unmatched.
                        int iZhu0 = 0;
                        int iTmp = 0;
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].ZuJd != 0) iZhu0 += 1;
                            // Both conditions are needed: the node must have three branches and
                            // carry the column before its straight pairs are counted.
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 3 && theWallMem_Rev.EJd[l1].ZuJd != 0)
                            {
                                double tmpAzi0, tmpAzi1;
                                tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[0]], theWallMem_Rev.EJd[l1]); //方位角
                                tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[1]], theWallMem_Rev.EJd[l1]); //方位角

                                if (Math.Abs(Math.Abs(tmpAzi1 - tmpAzi0) - 180) < 2)
                                {
                                    iTmp += 1;
                                }
                                tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[0]], theWallMem_Rev.EJd[l1]); //方位角
                                tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[2]], theWallMem_Rev.EJd[l1]); //方位角

                                if (Math.Abs(Math.Abs(tmpAzi1 - tmpAzi0) - 180) < 2)
                                {
                                    iTmp += 1;
                                }
                                tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[1]], theWallMem_Rev.EJd[l1]); //方位角
                                tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[l1].EdgeWall[2]], theWallMem_Rev.EJd[l1]); //方位角

                                if (Math.Abs(Math.Abs(tmpAzi1 - tmpAzi0) - 180) < 2)
                                {
                                    iTmp += 1;
                                }
                            }
                        }
                        // The member needs one column in total and at least one straight pair at
                        // the junction that carries it. Code 3 was tried first and requires no
                        // columns at all, so the two codes cannot both match.
                        if (iZhu0 == 1 && iTmp > 0) //1个边节点有柱子，且3枝汇交点至少存在2个墙段成180°角
                        {
                            WallMemberType_Rev.TypeCode = 6;
                        }
                    }
                    //【Z型墙】
                    if (theWallMem_Rev.TotalEdgeJd == 3 && theWallMem_Rev.TotalWallModule == 2 && WallMemberType_Rev.TypeCode == 0)
                    {
                        // Code 7 is an L (three nodes, two walls) that code 1 rejected. iDan
                        // counts the corner, the only two-branch node, when it has a column. iZhu0
                        // counts the nodes without a column.
                        int iDan = 0;
                        int iZhu0 = 0;
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            // A node counts toward iDan only when it has two branches and a
                            // column, so in an L it can only be the corner.
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 2 && theWallMem_Rev.EJd[l1].ZuJd != 0) iDan += 1;
                            if (theWallMem_Rev.EJd[l1].ZuJd == 0) iZhu0 += 1;
                        }
                        // The column must be at the corner and at neither free end. An L with
                        // columns at both the corner and an end gives iZhu0 1 and fails.
                        if (iDan == 1 && iZhu0 == 2) //单枝边节点有柱子，两枝边节点均无柱子，即墙长肢有柱子
                        {
                            WallMemberType_Rev.TypeCode = 7;
                        }
                    }
                    //【744型】
                    if (theWallMem_Rev.TotalEdgeJd == 5 && theWallMem_Rev.TotalWallModule == 4)
                    {
                        // Code 8 applies to five nodes and four walls. This test has no TypeCode
                        // guard, but no earlier test accepts these counts, so nothing is
                        // overwritten. Columns are not examined.
                        int i_DanWall = 0;
                        int i_YouWall = 0;
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            // EdgeWallNum is read as the number of walls meeting at the node: 1
                            // for a free end, 4 for the hub.
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 1) i_DanWall += 1; //单枝边节点
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 4) i_YouWall += 1; //4枝边节点
                        }
                        // The shape needs four one-branch ends and one four-branch hub, which is
                        // four walls radiating from a single node. Branch counts must sum to 8,
                        // twice the wall count, so these two counts fix the whole pattern.
                        if (i_DanWall == 4 && i_YouWall == 1) //共4个墙体，有1个4枝边节点（十字交叉点）
                        {
                            WallMemberType_Rev.TypeCode = 8;
                        }
                    }
                    //【744长L型】
                    if (theWallMem_Rev.TotalEdgeJd == 4 && theWallMem_Rev.TotalWallModule == 3)
                    {
                        // Code 9 applies to four nodes and three walls, again without a TypeCode
                        // guard. It needs two one-branch ends and two two-branch nodes, which is a
                        // chain of three walls. Since 1 + 1 + 2 + 2 already equals 6, twice the
                        // wall count, no three-branch junction can exist, so a member taken as
                        // code 3 or 6 cannot match here. Columns are not examined.
                        int i_DanWall = 0;
                        int i_YouWall = 0;
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 1) i_DanWall += 1; //单枝边节点
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 2) i_YouWall += 1; //2枝边节点
                        }
                        if (i_DanWall == 2 && i_YouWall == 2)
                        {
                            WallMemberType_Rev.TypeCode = 9;
                        }
                    }
                    //【622上翼型/下翼型/上下翼型】
                    if (theWallMem_Rev.TotalEdgeJd == 5 && theWallMem_Rev.TotalWallModule == 4)
                    {
                        // Code 10 scans the same five-node, four-wall members as code 8 for a
                        // different pattern. It looks for a two-branch corner and a three-branch
                        // junction joined by one wall, plus three free ends (2 + 3 + 1 + 1 + 1 =
                        // 8). A four-branch hub cannot appear in that pattern, so a code 8 member
                        // never gets code 10.
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalWallModule ; l1++)
                        {
                            // Wall l1 qualifies when its start node has two branches and its end
                            // node three. The else-if below handles the reverse orientation, so
                            // the linking wall is found whichever way it was drawn.
                            if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum == 2 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum == 3)
                            {
                                // tmpAng1 and tmpAng2 start at 0, and tmpAng1 == 0 stands for
                                // "first other junction wall not seen yet". If GetAngle returned
                                // exactly 0 for that first wall, the second wall would also land
                                // in tmpAng1, tmpAng2 would stay 0, and the shape test at the end
                                // would fail.
                                double tmpAng0=0, tmpAng1=0, tmpAng2=0;
                                int index0=0, index1=0;
                                // tmpAng0 is the angle between the two walls at the corner, one of
                                // which is l1. It must be about 90 for the shape to pass.
                                tmpAng0 = MathCal.GetAngle(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0]], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[1]]);//角度
                                // index0 is the corner's other wall: EdgeWall[0] unless that is
                                // l1, in which case EdgeWall[1]. This relies on the corner listing
                                // exactly its two walls in slots 0 and 1.
                                if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0] != l1)
                                {
                                    index0 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0];
                                }
                                else
                                {
                                    index0 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[1];
                                }
                                // The junction's two walls other than l1 are visited in EdgeWall
                                // order. The first fills tmpAng1 and the second tmpAng2. index1
                                // keeps whichever of them is about 90 degrees to l1, and if both
                                // are, the later one wins.
                                for (int l2 = 0; l2 < theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum; l2++)
                                {
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2] != l1)
                                    {
                                        if (tmpAng1 == 0)
                                        {
                                            tmpAng1 = MathCal.GetAngle(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2]]);//角度
                                            if (MathCal.IsNumAlmostEqual(tmpAng1, 90, 2))
                                            {
                                                index1 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2];
                                            }
                                        }
                                        else
                                        {
                                            tmpAng2 = MathCal.GetAngle(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2]]);//角度
                                            if (MathCal.IsNumAlmostEqual(tmpAng2, 90, 2))
                                            {
                                                index1 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2];
                                            }
                                        }
                                    }
                                }
                                // The shape passes when the corner is square and, at the junction,
                                // one other wall is about 180 to l1 (continuing it) and the other
                                // about 90, in either order. Every IsNumAlmostEqual call here
                                // receives 2 as its tolerance argument.
                                if (MathCal.IsNumAlmostEqual(tmpAng0, 90, 2) && ((MathCal.IsNumAlmostEqual(tmpAng1, 180, 2) && MathCal.IsNumAlmostEqual(tmpAng2, 90, 2)) || (MathCal.IsNumAlmostEqual(tmpAng1, 90, 2) && MathCal.IsNumAlmostEqual(tmpAng2, 180, 2))))//三墙体构成工字型形状
                                {
                                    // tmpAzi0 is the corner's other wall seen from the corner, and
                                    // tmpAzi1 is the junction's square wall seen from the
                                    // junction. Code 10 wants them pointing opposite ways, a
                                    // difference of 180 within 5. Azimuths of 90 and 270 give |180
                                    // - 180| = 0 and pass. Azimuths of 90 and 92 fail here and are
                                    // left for code 11.
                                    double tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[index0], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum]);
                                    double tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[index1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum]);
                                    if (Math.Abs(Math.Abs(tmpAzi0 - tmpAzi1)-180)<5)
                                    {
                                        WallMemberType_Rev.TypeCode = 10;
                                    }
                                }
                            }
                            else if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum == 3 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum == 2)
                            {
                                // This is the reverse orientation of the linking wall: the
                                // junction is its start node and the corner its end node. The body
                                // mirrors the block above, with StJdNum and EndJdNum exchanged
                                // throughout.
                                double tmpAng0 = 0, tmpAng1 = 0, tmpAng2 = 0;
                                int index0 = 0, index1 = 0;
                                tmpAng0 = MathCal.GetAngle(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0]], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[1]]);//角度
                                if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0] != l1)
                                {
                                    index0 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0];
                                }
                                else
                                {
                                    index0 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[1];
                                }
                                // The junction walls other than l1 again fill tmpAng1 and then
                                // tmpAng2 in EdgeWall order, now read at the start node.
                                for (int l2 = 0; l2 < theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum; l2++)
                                {
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2] != l1)
                                    {
                                        if (tmpAng1 == 0)
                                        {
                                            tmpAng1 = MathCal.GetAngle(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2]]);//角度

                                            if (MathCal.IsNumAlmostEqual(tmpAng1, 90, 2))
                                            {
                                                index1 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2];
                                            }
                                        }
                                        else
                                        {
                                            tmpAng2 = MathCal.GetAngle(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2]]);//角度

                                            if (MathCal.IsNumAlmostEqual(tmpAng2, 90, 2))
                                            {
                                                index1 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2];
                                            }
                                        }
                                    }
                                }
                                if (MathCal.IsNumAlmostEqual(tmpAng0, 90, 2) && ((MathCal.IsNumAlmostEqual(tmpAng1, 180, 2) && MathCal.IsNumAlmostEqual(tmpAng2, 90, 2)) || (MathCal.IsNumAlmostEqual(tmpAng1, 90, 2) && MathCal.IsNumAlmostEqual(tmpAng2, 180, 2))))//三墙体构成工字型形状
                                {
                                    // Azimuths are again taken from the node each wall belongs to:
                                    // index0 from the corner (the end node here) and index1 from
                                    // the junction (the start node).
                                    double tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[index0], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum]);
                                    double tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[index1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum]);
                                    if (Math.Abs(Math.Abs(tmpAzi0 - tmpAzi1) - 180) < 5)
                                    {
                                        WallMemberType_Rev.TypeCode = 10;
                                    }
                                }
                            }
                        }

                    }
                    // Code 11 repeats the code 10 search on the same members and accepts the
                    // opposite outcome: the two outer walls pointing the same way. There is no
                    // guard, so this block runs even after code 10. For one linking wall the two
                    // azimuth conditions cannot both hold, since a difference within 5 of 0 or 360
                    // is far from 180, so at most one of the two codes is set.
                    if (theWallMem_Rev.TotalEdgeJd == 5 && theWallMem_Rev.TotalWallModule == 4)
                    {
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalWallModule; l1++)
                        {
                            if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum == 2 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum == 3)
                            {
                                double tmpAng0 = 0, tmpAng1 = 0, tmpAng2 = 0;
                                int index0 = 0, index1 = 0;
                                tmpAng0 = MathCal.GetAngle(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0]], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[1]]);//角度
                                if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0] != l1)
                                {
                                    index0 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0];
                                }
                                else
                                {
                                    index0 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[1];
                                }
                                for (int l2 = 0; l2 < theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum; l2++)
                                {
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2] != l1)
                                    {
                                        if (tmpAng1 == 0)
                                        {
                                            tmpAng1 = MathCal.GetAngle(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2]]);//角度
                                            if (MathCal.IsNumAlmostEqual(tmpAng1, 90, 2))
                                            {
                                                index1 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2];
                                            }
                                        }
                                        else
                                        {
                                            tmpAng2 = MathCal.GetAngle(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2]]);//角度
                                            if (MathCal.IsNumAlmostEqual(tmpAng2, 90, 2))
                                            {
                                                index1 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2];
                                            }
                                        }
                                    }
                                }
                                if (MathCal.IsNumAlmostEqual(tmpAng0, 90, 2) && ((MathCal.IsNumAlmostEqual(tmpAng1, 180, 2) && MathCal.IsNumAlmostEqual(tmpAng2, 90, 2)) || (MathCal.IsNumAlmostEqual(tmpAng1, 90, 2) && MathCal.IsNumAlmostEqual(tmpAng2, 180, 2))))//三墙体构成工字型形状
                                {
                                    double tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[index0], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum]);
                                    double tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[index1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum]);
                                    // The test accepts the same direction within 5 degrees,
                                    // allowing for the wrap at 0/360. Azimuths 358 and 2 differ by
                                    // 356, which is over 355 and passes. 90 and 94 differ by 4 and
                                    // pass. 90 and 270 fail here; that is code 10's case.
                                    if (Math.Abs(tmpAzi0 - tmpAzi1) < 5 || Math.Abs(tmpAzi0 - tmpAzi1) > 355)//边缘构件与相应边节点两枝在一条直线上
                                    {
                                        WallMemberType_Rev.TypeCode = 11;
                                    }
                                }
                            }
                            else if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum == 3 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum == 2)
                            {
                                double tmpAng0 = 0, tmpAng1 = 0, tmpAng2 = 0;
                                int index0 = 0, index1 = 0;
                                tmpAng0 = MathCal.GetAngle(theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0]], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[1]]);//角度
                                if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0] != l1)
                                {
                                    index0 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0];
                                }
                                else
                                {
                                    index0 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[1];
                                }
                                for (int l2 = 0; l2 < theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum; l2++)
                                {
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2] != l1)
                                    {
                                        if (tmpAng1 == 0)
                                        {
                                            tmpAng1 = MathCal.GetAngle(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2]]);//角度

                                            if (MathCal.IsNumAlmostEqual(tmpAng1, 90, 2))
                                            {
                                                index1 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2];
                                            }
                                        }
                                        else
                                        {
                                            tmpAng2 = MathCal.GetAngle(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EWallModule[theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2]]);//角度

                                            if (MathCal.IsNumAlmostEqual(tmpAng2, 90, 2))
                                            {
                                                index1 = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2];
                                            }
                                        }
                                    }
                                }
                                if (MathCal.IsNumAlmostEqual(tmpAng0, 90, 2) && ((MathCal.IsNumAlmostEqual(tmpAng1, 180, 2) && MathCal.IsNumAlmostEqual(tmpAng2, 90, 2)) || (MathCal.IsNumAlmostEqual(tmpAng1, 90, 2) && MathCal.IsNumAlmostEqual(tmpAng2, 180, 2))))//三墙体构成工字型形状
                                {
                                    double tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[index0], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum]);
                                    double tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[index1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum]);
                                    // The reverse-orientation case applies the same same-direction
                                    // test, with index0 taken from the corner at the end node and
                                    // index1 from the junction at the start node.
                                    if (Math.Abs(tmpAzi0 - tmpAzi1) < 5 || Math.Abs(tmpAzi0 - tmpAzi1) > 355)//边缘构件与相应边节点两枝在一条直线上
                                    {
                                        WallMemberType_Rev.TypeCode = 11;
                                    }
                                }
                            }
                        }
                    }
                    //柱类型
                    //【622柱一字型】
                    if (WallMemberType_Rev.TypeCode == 1) //无汇交柱子
                    {
                        // From here TypeCode chooses how dimensions are taken. Codes 1 to 5 form
                        // one if/else-if chain and codes 6 to 11 are separate ifs; a member
                        // carries one code, so at most one block runs, and TypeCode 0 runs none.
                        // For code 1, BlockEdge is indexed by wall number 1 or 2, slot 0 unused,
                        // and is filled from the free ends.
                        int[] BlockEdge = new int[3];
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 1)
                            {
                                // A free end gets flag 0 only when it has neither a common wall
                                // nor a shade member attached; any attachment gives 1. The flag is
                                // stored under that end's only wall, EdgeWall[0].
                                if (theWallMem_Rev.EJd[l1].CommonWallNum == 0 && theWallMem_Rev.EJd[l1].ShadeMemberNum == 0)
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 0;
                                }
                                else
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 1;
                                }
                            }
                        }
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            // The corner is the only two-branch node of an L, so this body runs
                            // once and sets LocPt to the corner.
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 2)
                            {
                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[l1].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[l1].y;
                                CMyPoint tmpPt1 = new CMyPoint();
                                CMyPoint tmpPt2 = new CMyPoint();
                                CMyPoint mpPt = new CMyPoint();
                                // GetPoint gives, for each wall, a point at distance 50 from the
                                // corner. Their midpoint lies on the bisector of the L, so tmpLine
                                // from the corner to that midpoint carries the bisector direction.
                                tmpPt1 = MathCal.GetPoint(theWallMem_Rev.EWallModule[1], theWallMem_Rev.EJd[l1], 50);
                                tmpPt2 = MathCal.GetPoint(theWallMem_Rev.EWallModule[2], theWallMem_Rev.EJd[l1], 50);
                                mpPt.x = (tmpPt1.x + tmpPt2.x) / 2;
                                mpPt.y = (tmpPt1.y + tmpPt2.y) / 2;
                                CMyLine tmpLine = new CMyLine();
                                tmpLine.Stx = WallMemberType_Rev.LocPt.x;
                                tmpLine.Sty = WallMemberType_Rev.LocPt.y;
                                tmpLine.Endx = mpPt.x;
                                tmpLine.Endy = mpPt.y;
                                // TheAng is the bisector azimuth minus 315. After the normalising
                                // below, tmpAzim1 equals the bisector plus 45 modulo 360. A
                                // bisector of 45 gives TheAng -270 and tmpAzim1 90; a bisector of
                                // 330 gives TheAng 15 and tmpAzim1 15. TheAng itself is stored
                                // without normalising.
                                double tmpAzim = MathCal.GetAzimuth(tmpLine, WallMemberType_Rev.LocPt);
                                double tmpAzim1 = 225 + 90;
                                WallMemberType_Rev.TheAng = tmpAzim - tmpAzim1;
                                // tmpAzim is reused here for wall 1's azimuth from the corner,
                                // which is the value compared with tmpAzim1.
                                tmpAzim = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[1], theWallMem_Rev.EJd[l1]);
                                // Values down to -0.1 are kept as they are rather than raised by
                                // 360, so a result a hair below 0 from rounding stays near 0
                                // instead of becoming about 360.
                                if (WallMemberType_Rev.TheAng >= -0.1)
                                {
                                    tmpAzim1 = WallMemberType_Rev.TheAng;
                                }
                                else
                                {
                                    tmpAzim1 = 360 + WallMemberType_Rev.TheAng;
                                }

                                // For a square L the arms lie at bisector - 45 and bisector + 45,
                                // so this test finds which wall sits at bisector + 45, within 2.
                                // If it is wall 1, wall 1's length gives H2 and wall 2's length
                                // gives B2; otherwise the two walls swap roles.
                                if (Math.Abs(tmpAzim - tmpAzim1) <= 2)
                                {
                                    // H2 runs from wall 1's free end to the face of wall 2: a
                                    // length of 1000 with wall 2 width 200 gives 1000 - 100 = 900.
                                    // Convert.ToInt32 rounds the length to the nearest integer,
                                    // ties to even, before half the width is subtracted.
                                    WallMemberType_Rev.H1 = theWallMem_Rev.EWallModule[2].Width;
                                    WallMemberType_Rev.H2 = Convert.ToInt32(theWallMem_Rev.EWallModule[1].GetWallLong()) - theWallMem_Rev.EWallModule[2].Width / 2;
                                    // ifLink_R and ifLink_D take the flags of the walls whose
                                    // lengths feed H2 and B2 respectively.
                                    WallMemberType_Rev.ifLink_R = BlockEdge[1];
                                    WallMemberType_Rev.B1 = theWallMem_Rev.EWallModule[1].Width;
                                    WallMemberType_Rev.B2 = Convert.ToInt32(theWallMem_Rev.EWallModule[2].GetWallLong()) - theWallMem_Rev.EWallModule[1].Width / 2;
                                    WallMemberType_Rev.ifLink_D = BlockEdge[2];
                                    // boo_Num3 selects one of two code sets, and the codes are
                                    // appended as given. Nothing in this method clears EdgeList1
                                    // to EdgeList4, so running it again on the same members
                                    // appends the codes a second time. The trailing comments label
                                    // each code.
                                    if (wall_001001.boo_Num3 == false)
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(12);//草顺18
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(16);//草顺26
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList2.Add(13);//草倒8
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList3.Add(10);//草顶34
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList3.Add(11);//草倒10
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(10);//草顺8
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(17);//草顺25
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList2.Add(11);//草倒10
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(12);//草顶18
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(13);//草顶8
                                    }
                                    else
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(17);//横顺3
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(22);//横顺3
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList2.Add(19);//横倒1
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList3.Add(20);//横顶8
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList3.Add(21);//横倒6
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(20);//横顺8
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(18);//横顺6
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList2.Add(21);//横倒6
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(17);//横顶3
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(19);//横顶1

                                    }

                                }
                                else
                                {
                                    // This mirrors the branch above. Wall 2 now sits at bisector +
                                    // 45, so its length feeds H2 and its flag feeds ifLink_R, wall
                                    // 1's length feeds B2, and the same codes go to the opposite
                                    // walls.
                                    WallMemberType_Rev.H1 = theWallMem_Rev.EWallModule[1].Width;
                                    WallMemberType_Rev.H2 = Convert.ToInt32(theWallMem_Rev.EWallModule[2].GetWallLong()) - theWallMem_Rev.EWallModule[1].Width / 2;
                                    WallMemberType_Rev.ifLink_R = BlockEdge[2];
                                    WallMemberType_Rev.B1 = theWallMem_Rev.EWallModule[2].Width;
                                    WallMemberType_Rev.B2 = Convert.ToInt32(theWallMem_Rev.EWallModule[1].GetWallLong()) - theWallMem_Rev.EWallModule[2].Width / 2;
                                    WallMemberType_Rev.ifLink_D = BlockEdge[1];
                                    if (wall_001001.boo_Num3 == false)
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(12);//草顺18
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(16);//草顺26
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList2.Add(13);//草倒8
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(10);//草顶34
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(11);//草倒10
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(10);//草顺8
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(17);//草顺25
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList2.Add(11);//草倒10
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList3.Add(12);//草顶18
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList3.Add(13);//草顶8
                                    }
                                    else
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(17);//横顺3
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(22);//横顺3
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList2.Add(19);//横倒1
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(20);//横顶8
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(21);//横倒6
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(20);//横顺8
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(18);//横顺6
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList2.Add(21);//横倒6
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList3.Add(17);//横顶3
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList3.Add(19);//横顶1
                                    }
                                }
                            }
                        }
                    }
                    //【622柱一字墙类型】
                    else if (WallMemberType_Rev.TypeCode == 2)
                    {
                        // Code 2 orients the straight wall by wall 1's azimuth from its own start
                        // node, with no offset since tmpAzim1 is 0. LocPt goes on that start node,
                        // B is the width and H the rounded length.
                        double tmpAzim = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].StJdNum]);
                        double tmpAzim1 = 0;
                        // TheAng equals the raw azimuth; this type has no normalising step.
                        WallMemberType_Rev.TheAng = tmpAzim - tmpAzim1;
                        WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].StJdNum].x;
                        WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].StJdNum].y;
                        WallMemberType_Rev.B = theWallMem_Rev.EWallModule[1].Width;
                        WallMemberType_Rev.H = Convert.ToInt32(theWallMem_Rev.EWallModule[1].GetWallLong());
                        // This type uses only EdgeList1 and EdgeList3. Codes 1 and 16 go to
                        // EdgeList1 under either setting of boo_Num3; only the EdgeList3 pair
                        // differs.
                        if (wall_001001.boo_Num3 == false)
                        {
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(1);//草顺2
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(16);//草顺26
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(14);//草顶2
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(15);//草顶3
                        }
                        else
                        {
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(1);//横顺2
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(16);//横顺26
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(15);//横顶2
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(17);//横顶17
                        }

                        // ifLink_L is 0 only when neither end has a common wall or a shade member;
                        // anything attached at either end gives 1. EJd[1] and EJd[2] cover both
                        // ends because a code 2 member has exactly two nodes.
                        if (theWallMem_Rev.EJd[1].CommonWallNum == 0 && theWallMem_Rev.EJd[1].ShadeMemberNum == 0 && theWallMem_Rev.EJd[2].CommonWallNum == 0 && theWallMem_Rev.EJd[2].ShadeMemberNum == 0)
                        { WallMemberType_Rev.ifLink_L = 0; }
                        else
                        {WallMemberType_Rev.ifLink_L = 1; }


                    }
                    //【622柱T字型】
                    else if (WallMemberType_Rev.TypeCode == 3) //T字型
                    {
                        // For code 3, DJd becomes the junction and Dwall the stem, the wall with
                        // no straight partner. TWall2 and TWall1 are the straight pair, in the
                        // order found. BlockEdge is indexed by wall number 1 to 3.
                        int DJd = 0, Dwall = 0, TWall1 = 0, TWall2 = 0;
                        int[] BlockEdge = new int[4];
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 3)
                            {
                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[l1].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[l1].y;
                                DJd = l1;
                                // Setting l1 beyond TotalEdgeJd works as a break: after the
                                // increment, l1 <= TotalEdgeJd is false, so DJd is the first
                                // three-branch node.
                                l1 = theWallMem_Rev.TotalEdgeJd + 2;//当前break;
                            }
                        }
                        // Each wall is compared with every other wall at the junction. Take wall 1
                        // at 0, wall 2 at 180 and wall 3 at 90. Wall 1 finds wall 2 and becomes
                        // TWall2. Wall 2 finds wall 1 and, since TWall2 is set, becomes TWall1.
                        // Wall 3 finds no straight partner, keeps count 0 and becomes Dwall.
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalWallModule; l1++)
                        {
                            int count = 0;
                            for (int l2 = 1; l2 <= theWallMem_Rev.TotalWallModule; l2++)
                            {
                                if (l1 != l2)
                                {
                                    // Both azimuths are taken from the junction node, so opposite
                                    // directions differ by about 180 regardless of how each wall
                                    // was drawn.
                                    double tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[DJd]);
                                    double tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l2], theWallMem_Rev.EJd[DJd]);
                                    if (Math.Abs(Math.Abs(tmpAzi1 - tmpAzi0) - 180) < 2)
                                    {
                                        if (TWall2 == 0)
                                        {
                                            TWall2 = l1;
                                            // A wall's flag is 1 when either of its end nodes has
                                            // a common wall or a shade member, and 0 when neither
                                            // has. The same rule is applied to the stem below.
                                            if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].ShadeMemberNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].ShadeMemberNum == 0)
                                            {
                                                BlockEdge[l1] = 0;
                                            }
                                            else
                                            {
                                                BlockEdge[l1] = 1;
                                            }
                                        }
                                        else
                                        {
                                            TWall1 = l1;
                                            if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].ShadeMemberNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].ShadeMemberNum == 0)
                                            {
                                                BlockEdge[l1] = 0;
                                            }
                                            else
                                            {
                                                BlockEdge[l1] = 1;
                                            }
                                        }
                                        // count records how many straight partners wall l1 has;
                                        // only the stem ends at 0.
                                        count += 1;
                                    }
                                }
                            }
                            if (count == 0)
                            {
                                Dwall = l1;
                                if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].ShadeMemberNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].ShadeMemberNum == 0)
                                {
                                    BlockEdge[l1] = 0;
                                }
                                else
                                {
                                    BlockEdge[l1] = 1;
                                }
                            }
                        }
                        // TheAng is the stem's azimuth from the junction minus 270; normalised
                        // below, it becomes the stem azimuth plus 90 modulo 360. A stem at 180
                        // gives TheAng -90 and tmpAzim1 270. A stem at 300 gives TheAng 30 and
                        // tmpAzim1 30.
                        double tmpAzi00 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[Dwall], theWallMem_Rev.EJd[DJd]);
                        double tmpAzim1 = 270;
                        WallMemberType_Rev.TheAng = tmpAzi00 - tmpAzim1;
                        // H2 is the stem width, and B1 is the arm width. B2 is the stem length
                        // less half the arm width, rounded after the subtraction: stem 900 with
                        // arm width 200 gives 800. ifLink_D takes the stem's flag.
                        WallMemberType_Rev.H2 = theWallMem_Rev.EWallModule[Dwall].Width;
                        WallMemberType_Rev.B2 = Convert.ToInt32(theWallMem_Rev.EWallModule[Dwall].GetWallLong() - theWallMem_Rev.EWallModule[TWall2].Width / 2);//顶
                        WallMemberType_Rev.B1 = theWallMem_Rev.EWallModule[TWall2].Width;//底
                        WallMemberType_Rev.ifLink_D = BlockEdge[Dwall];
                        // tmpAzi00 is reused for TWall2's azimuth from the junction, which is
                        // compared with the stem azimuth plus 90.
                        tmpAzi00 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[TWall2], theWallMem_Rev.EJd[DJd]);
                        if (WallMemberType_Rev.TheAng >= -0.1)
                        {
                            tmpAzim1 = WallMemberType_Rev.TheAng;
                        }
                        else
                        {
                            tmpAzim1 = 360 + WallMemberType_Rev.TheAng;
                        }
                        // If TWall2 points at stem + 90 within 2, TWall2's length goes to H3 and
                        // TWall1's to H1; otherwise the two arms swap. Each arm loses half the
                        // stem width: an arm of 800 with stem width 200 gives 700.
                        if (Math.Abs(tmpAzi00 - tmpAzim1) <= 2)
                        {
                            WallMemberType_Rev.H3 = Convert.ToInt32(theWallMem_Rev.EWallModule[TWall2].GetWallLong() - theWallMem_Rev.EWallModule[Dwall].Width / 2);//左
                            WallMemberType_Rev.H1 = Convert.ToInt32(theWallMem_Rev.EWallModule[TWall1].GetWallLong() - theWallMem_Rev.EWallModule[Dwall].Width / 2);//右
                            WallMemberType_Rev.ifLink_R = BlockEdge[TWall2];
                            WallMemberType_Rev.ifLink_L = BlockEdge[TWall1];
                            if (wall_001001.boo_Num3 == false)
                            {
                                // An arm's first code is added only when its length past the stem
                                // face exceeds 10, so a stub of 10 or less gets no EdgeList1 code.
                                // The EdgeList2 codes and the stem's codes are added in every
                                // case.
                                if (WallMemberType_Rev.H3 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(19);//草顺21
                                }
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList2.Add(11);//草倒10
                                if (WallMemberType_Rev.H1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(18);//草顺28
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList2.Add(10);//草倒12
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(12);//草顺18
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(17);//草顺25
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList2.Add(13);//草倒8
                            }
                            else 
                            {
                                if (WallMemberType_Rev.H3 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(20);//横顺18
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList2.Add(23);//横倒21
                                if (WallMemberType_Rev.H1 > 10) 
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(25);//横顺21
                                }
                                
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList2.Add(22);//横倒25
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(19);//横顺1
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(24);//横顺24
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList2.Add(21);//横倒4
                            }
                        }
                        else
                        {
                            // This is the swapped assignment: TWall1 is the arm at stem + 90 here,
                            // so it supplies H3 and ifLink_R, and TWall2 supplies H1 and ifLink_L.
                            WallMemberType_Rev.H3 = Convert.ToInt32(theWallMem_Rev.EWallModule[TWall1].GetWallLong() - theWallMem_Rev.EWallModule[Dwall].Width / 2);
                            WallMemberType_Rev.H1 = Convert.ToInt32(theWallMem_Rev.EWallModule[TWall2].GetWallLong() - theWallMem_Rev.EWallModule[Dwall].Width / 2);
                            WallMemberType_Rev.ifLink_R = BlockEdge[TWall1];
                            WallMemberType_Rev.ifLink_L = BlockEdge[TWall2];
                            if (wall_001001.boo_Num3 == false)
                            {
                                if (WallMemberType_Rev.H3 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(19);//草顺21
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList2.Add(11);//草倒10
                                if (WallMemberType_Rev.H1 > 10) 
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(18);//草顺28
                                }
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList2.Add(10);//草倒12
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(12);//草顺18
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(17);//草顺25
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList2.Add(13);//草倒8
                            }
                            else 
                            {
                                
                                if (WallMemberType_Rev.H3 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(20);//横顺18
                                }
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList2.Add(23);//横倒21
                                if (WallMemberType_Rev.H1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(25);//横顺21
                                }
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList2.Add(22);//横倒25
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(19);//横顺1
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(24);//横顺24
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList2.Add(21);//横倒4
                            }
                        }
                    }

                    //【622柱折线一字型墙柱平齐】
                    else if (WallMemberType_Rev.TypeCode == 4)
                    {
                        // For code 4, only the end with a column does any work. Dwall, iZu and
                        // iZuJd are declared inside the loop, so their values belong to that node
                        // alone.
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            int Dwall = 0;
                            int iZu = 0;
                            int iZuJd = 0;
                            if (theWallMem_Rev.EJd[l1].ZuJd != 0)
                            {
                                // LocPt starts on the column node and is moved onto the column's
                                // cross line below.
                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[l1].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[l1].y;
                                CMyPoint tmpPt1 = new CMyPoint();
                                CMyPoint tmpPt2 = new CMyPoint();
                                CMyPoint mpPt = new CMyPoint();
                                theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].GetOutline();
                                // tmpSeg starts as a copy of wall 1, and its end at the column
                                // node is later moved to the adjusted LocPt. tmpLine2 is built
                                // twice: first as the column's cross line, then as a segment from
                                // LocPt to one column side.
                                CMyLine tmpSeg = new CMyLine();
                                CMyLine tmpLine2 = new CMyLine();
                                tmpSeg.Stx = theWallMem_Rev.EWallModule[1].Stx;
                                tmpSeg.Sty = theWallMem_Rev.EWallModule[1].Sty;
                                tmpSeg.Endx = theWallMem_Rev.EWallModule[1].Endx;
                                tmpSeg.Endy = theWallMem_Rev.EWallModule[1].Endy;

                                // Line1 with Line3 and Line2 with Line4 are used as pairs of
                                // opposite sides. When Line1 runs along the wall, tmpLine2 joins
                                // the midpoints of Line1 and Line3, giving a line across the wall
                                // through the middle of the column. iZu and iZuJd then take the
                                // column's B and H; the Line2 case below takes H and B instead.
                                if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, tmpSeg, 0.1))
                                {
                                    tmpLine2.Stx = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1.Stx + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1.Endx) / 2;
                                    tmpLine2.Sty = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1.Sty + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1.Endy) / 2;
                                    tmpLine2.Endx = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3.Stx + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3.Endx) / 2;
                                    tmpLine2.Endy = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3.Sty + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3.Endy) / 2;

                                    iZu = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].B;
                                    iZuJd = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].H;
                                    // LocPt is replaced by the point Calfoot returns for it on the
                                    // cross line, with 0.001 as the tolerance argument, so the
                                    // location sits on the column's middle line.
                                    WallMemberType_Rev.LocPt = MathCal.Calfoot(tmpLine2, WallMemberType_Rev.LocPt, 0.001);
                                    // Dwall is the larger of the node's distances to Line2 and
                                    // Line4, counting only a side that the wall segment crosses.
                                    // It is later subtracted from the wall length to give H2 or
                                    // B2.
                                    if (MathCal.IfCross(tmpSeg, theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2))
                                    {
                                        CMyPoint tmpPt = new CMyPoint();
                                        tmpPt.x = theWallMem_Rev.EJd[l1].x;
                                        tmpPt.y = theWallMem_Rev.EJd[l1].y;
                                        // Convert.ToInt32 rounds the distance to the nearest
                                        // integer, ties to even, before Math.Max is applied: 349.5
                                        // becomes 350, and 350.5 also becomes 350.
                                        Dwall = Math.Max(Dwall, Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, tmpPt)));
                                    }
                                    if (MathCal.IfCross(tmpSeg, theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4))
                                    {
                                        CMyPoint tmpPt = new CMyPoint();
                                        tmpPt.x = theWallMem_Rev.EJd[l1].x;
                                        tmpPt.y = theWallMem_Rev.EJd[l1].y;
                                        Dwall = Math.Max(Dwall, Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4, tmpPt)));//顶墙长
                                    }
                                    CMyPoint tmpPt1_1 = new CMyPoint();
                                    CMyPoint tmpPt2_2 = new CMyPoint();
                                    tmpPt1_1.x = tmpSeg.Stx;
                                    tmpPt1_1.y = tmpSeg.Sty;
                                    tmpPt2_2.x = theWallMem_Rev.EJd[l1].x;
                                    tmpPt2_2.y = theWallMem_Rev.EJd[l1].y;
                                    // IfMatch checks whether the wall's start point is the column
                                    // node. If it is, the start moves to LocPt; otherwise the end
                                    // does. Either way, tmpSeg now touches the adjusted location.
                                    if (MathCal.IfMatch(tmpPt1_1, tmpPt2_2))
                                    {
                                        tmpSeg.Stx = WallMemberType_Rev.LocPt.x;
                                        tmpSeg.Sty = WallMemberType_Rev.LocPt.y;
                                    }
                                    else
                                    {
                                        tmpSeg.Endx = WallMemberType_Rev.LocPt.x;
                                        tmpSeg.Endy = WallMemberType_Rev.LocPt.y;
                                    }
                                    // The column side (Line1 or Line3) farther from LocPt is
                                    // chosen, with equal distances going to Line1. tmpLine2
                                    // becomes the segment from LocPt to Calfoot's point on that
                                    // side.
                                    double distt1 = MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, WallMemberType_Rev.LocPt);
                                    double distt2 = MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3, WallMemberType_Rev.LocPt);
                                    if (distt1 >= distt2)
                                    {
                                        CMyPoint segPt1 = MathCal.Calfoot(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, WallMemberType_Rev.LocPt, 0.001); ;
                                        tmpLine2.Stx = WallMemberType_Rev.LocPt.x;
                                        tmpLine2.Sty = WallMemberType_Rev.LocPt.y;
                                        tmpLine2.Endx = segPt1.x;
                                        tmpLine2.Endy = segPt1.y;    //偏移曲线ZL01
                                    }
                                    else
                                    {
                                        CMyPoint segPt1 = MathCal.Calfoot(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3, WallMemberType_Rev.LocPt, 0.001);
                                        tmpLine2.Stx = WallMemberType_Rev.LocPt.x;
                                        tmpLine2.Sty = WallMemberType_Rev.LocPt.y;
                                        tmpLine2.Endx = segPt1.x;
                                        tmpLine2.Endy = segPt1.y;    //偏移曲线ZL01

                                    }
                                }
                                // When Line2 is parallel to the wall, the same steps run with the
                                // pairs exchanged. The cross line joins the Line2 and Line4
                                // midpoints, iZu and iZuJd swap to H and B, Dwall uses the crossed
                                // sides among Line1 and Line3, and the farther of Line2 and Line4
                                // ends tmpLine2.
                                if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, tmpSeg, 0.1))
                                {
                                    tmpLine2.Stx = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2.Stx + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2.Endx) / 2;
                                    tmpLine2.Sty = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2.Sty + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2.Endy) / 2;
                                    tmpLine2.Endx = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4.Stx + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4.Endx) / 2;
                                    tmpLine2.Endy = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4.Sty + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4.Endy) / 2;

                                    iZu = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].H;
                                    iZuJd = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].B;
                                    WallMemberType_Rev.LocPt = MathCal.Calfoot(tmpLine2, WallMemberType_Rev.LocPt, 0.001);
                                    if (MathCal.IfCross(tmpSeg, theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1))
                                    {
                                        CMyPoint tmpPt = new CMyPoint();
                                        tmpPt.x = theWallMem_Rev.EJd[l1].x;
                                        tmpPt.y = theWallMem_Rev.EJd[l1].y;
                                        Dwall = Math.Max(Dwall, Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, tmpPt)));
                                    }
                                    if (MathCal.IfCross(tmpSeg, theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3))
                                    {
                                        CMyPoint tmpPt = new CMyPoint();
                                        tmpPt.x = theWallMem_Rev.EJd[l1].x;
                                        tmpPt.y = theWallMem_Rev.EJd[l1].y;
                                        Dwall = Math.Max(Dwall, Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3, tmpPt)));
                                    }
                                    CMyPoint tmpPt1_1 = new CMyPoint();
                                    CMyPoint tmpPt2_2 = new CMyPoint();
                                    tmpPt1_1.x = tmpSeg.Stx;
                                    tmpPt1_1.y = tmpSeg.Sty;
                                    tmpPt2_2.x = theWallMem_Rev.EJd[l1].x;
                                    tmpPt2_2.y = theWallMem_Rev.EJd[l1].y;
                                    if (MathCal.IfMatch(tmpPt1_1, tmpPt2_2))
                                    {
                                        tmpSeg.Stx = WallMemberType_Rev.LocPt.x;
                                        tmpSeg.Sty = WallMemberType_Rev.LocPt.y;
                                    }
                                    else
                                    {
                                        tmpSeg.Endx = WallMemberType_Rev.LocPt.x;
                                        tmpSeg.Endy = WallMemberType_Rev.LocPt.y;
                                    }
                                    double distt1 = MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, WallMemberType_Rev.LocPt);
                                    double distt2 = MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4, WallMemberType_Rev.LocPt);
                                    if (distt1 >= distt2)
                                    {
                                        CMyPoint segPt1 = MathCal.Calfoot(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, WallMemberType_Rev.LocPt, 0.001); ;
                                        tmpLine2.Stx = WallMemberType_Rev.LocPt.x;
                                        tmpLine2.Sty = WallMemberType_Rev.LocPt.y;
                                        tmpLine2.Endx = segPt1.x;
                                        tmpLine2.Endy = segPt1.y;    //偏移曲线ZL01
                                    }
                                    else
                                    {
                                        CMyPoint segPt1 = MathCal.Calfoot(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4, WallMemberType_Rev.LocPt, 0.001);
                                        tmpLine2.Stx = WallMemberType_Rev.LocPt.x;
                                        tmpLine2.Sty = WallMemberType_Rev.LocPt.y;
                                        tmpLine2.Endx = segPt1.x;
                                        tmpLine2.Endy = segPt1.y;    //偏移曲线ZL01
                                    }
                                }
                                // Points at distance 50 from LocPt along tmpSeg and tmpLine2 are
                                // averaged as in code 1. This gives a bisector between the wall
                                // and the segment toward the column's farther side, and TheAng is
                                // again that bisector's azimuth minus 315.
                                CMyPoint TmpPt1 = MathCal.GetPoint(tmpSeg, WallMemberType_Rev.LocPt, 50d);
                                CMyPoint TmpPt2 = MathCal.GetPoint(tmpLine2, WallMemberType_Rev.LocPt, 50d);
                                CMyPoint TmpPt3 = new CMyPoint();
                                TmpPt3.x = (TmpPt1.x + TmpPt2.x) / 2;
                                TmpPt3.y = (TmpPt1.y + TmpPt2.y) / 2;

                                CMyLine tmpLine1 = new CMyLine();
                                tmpLine1.Stx = WallMemberType_Rev.LocPt.x;
                                tmpLine1.Sty = WallMemberType_Rev.LocPt.y;
                                tmpLine1.Endx = TmpPt3.x;
                                tmpLine1.Endy = TmpPt3.y;
                                double tmpAzim = MathCal.GetAzimuth(tmpLine1, WallMemberType_Rev.LocPt);
                                double tmpAzim1 = 225 + 90;
                                WallMemberType_Rev.TheAng = tmpAzim - tmpAzim1;
                                // Wall 1's azimuth here is taken from the column node, not from
                                // the adjusted LocPt.
                                tmpAzim = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[1], theWallMem_Rev.EJd[l1]);
                                if (WallMemberType_Rev.TheAng >= -0.1)
                                {
                                    tmpAzim1 = WallMemberType_Rev.TheAng;
                                }
                                else
                                {
                                    tmpAzim1 = 360 + WallMemberType_Rev.TheAng;
                                }

                                // Wall 1 at bisector + 45, within 2, selects the IfZu2 layout:
                                // column dimension iZu in H1, wall length less Dwall in H2, wall
                                // width in B1 and the column's excess over the wall in B2. The
                                // else branch sets IfZu1 and exchanges the H and B roles.
                                if (Math.Abs(tmpAzim - tmpAzim1) <= 2)//墙右侧施工为第一枝墙 
                                {
                                    WallMemberType_Rev.IfZu2 = 1;
                                    //墙体参数
                                    WallMemberType_Rev.H1 = iZu;
                                    WallMemberType_Rev.H2 = Convert.ToInt32(theWallMem_Rev.EWallModule[1].GetWallLong()) - Dwall;
                                    WallMemberType_Rev.B1 = (theWallMem_Rev.EWallModule[1].Width);
                                    // B2 is how far iZuJd exceeds the wall width: 600 and 200 give
                                    // 400. A column no wider than the wall gives 0 or less, which
                                    // also suppresses the B2-dependent code below.
                                    WallMemberType_Rev.B2 = (iZuJd - theWallMem_Rev.EWallModule[1].Width);

                                    // ifLink_R is 1 when either end of wall 1 has a common wall or
                                    // a shade member, and ifLink_D is 0 in both cases. The else
                                    // branch below sets the opposite pair.
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].StJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].StJdNum].ShadeMemberNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].EndJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].EndJdNum].ShadeMemberNum == 0)
                                    {
                                        WallMemberType_Rev.ifLink_R = 0;
                                        WallMemberType_Rev.ifLink_D = 0;
                                    }
                                    else
                                    {
                                        WallMemberType_Rev.ifLink_R = 1;
                                        WallMemberType_Rev.ifLink_D = 0;
                                    }
                                    if (wall_001001.boo_Num3 == false)
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(10);//草顺8
                                        // The second EdgeList1 code is added only when H2, the
                                        // wall past the column, exceeds 10. The second EdgeList3
                                        // code is added only when B2 exceeds 10. The other
                                        // entries, including the single EdgeList4 code, are added
                                        // every time.
                                        if (WallMemberType_Rev.H2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(14);
                                        }

                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList2.Add(11);
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(12);
                                        if (WallMemberType_Rev.B2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(16);
                                        }

                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList4.Add(13);

                                    }
                                    else
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(20);
                                        if (WallMemberType_Rev.H2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(18);//横顺10
                                        }

                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList2.Add(21);//横倒6
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(17);//横顶3
                                        if (WallMemberType_Rev.B2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(22);//横顶1
                                        }

                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList4.Add(19);

                                    }

                                }
                                else
                                {
                                    // In the IfZu1 layout, the wall width and the column's excess
                                    // over it go to H1 and H2. The column dimension iZu goes to
                                    // B1, and the wall length less Dwall to B2.
                                    WallMemberType_Rev.IfZu1 = 1;
                                    WallMemberType_Rev.H1 = (theWallMem_Rev.EWallModule[1].Width);
                                    WallMemberType_Rev.H2 = (iZuJd - theWallMem_Rev.EWallModule[1].Width);
                                    WallMemberType_Rev.B1 = iZu;
                                    WallMemberType_Rev.B2 = Convert.ToInt32(theWallMem_Rev.EWallModule[1].GetWallLong()) - Dwall;

                                    // Here the attachment flag goes to ifLink_D and ifLink_R is 0,
                                    // the reverse of the branch above.
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].StJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].StJdNum].ShadeMemberNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].EndJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].EndJdNum].ShadeMemberNum == 0)
                                    {
                                        WallMemberType_Rev.ifLink_D = 0;
                                        WallMemberType_Rev.ifLink_R = 0;
                                    }
                                    else
                                    {
                                        WallMemberType_Rev.ifLink_D = 1;
                                        WallMemberType_Rev.ifLink_R = 0;
                                    }
                                    // The optional-code rule matches the branch above with the
                                    // roles exchanged: B2 gates the second EdgeList1 code and H2
                                    // the second EdgeList3 code.
                                    if (wall_001001.boo_Num3 == false)
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(12);//草顺18
                                        if (WallMemberType_Rev.B2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(16);//草顺7
                                        }

                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList2.Add(13);//草倒8
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(10);//草顶19
                                        if (WallMemberType_Rev.H2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(14);//草倒10
                                        }
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList4.Add(11);//草顶10
                                    }
                                    else
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(17);//横顺3
                                        if (WallMemberType_Rev.B2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(22);//横顺1
                                        }

                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList2.Add(19);//横倒1
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(20);//横顶8
                                        if (WallMemberType_Rev.H2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(18);//横倒10
                                        }

                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList4.Add(21);//横顶10
                                    }

                                }
                            }
                        }
                    }
                    //【622柱折线一字型墙柱不平齐】
                    else if (WallMemberType_Rev.TypeCode == 5)
                    {

                        // Code 5 keeps its state outside the node loop. DIndex records the column
                        // node, and tmpLine, iDist, iZu, iZuJd and Dwall are read after the loop,
                        // so they hold what the column end set.
                        int DIndex = 0;
                        int Dwall = 0;
                        int iZu = 0;
                        int iZuJd = 0;
                        int iDist = 0;
                        CMyLine tmpLine = new CMyLine();
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].ZuJd != 0)
                            {
                                // As in code 4, LocPt starts on the column node before being moved
                                // onto the column's cross line.
                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[l1].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[l1].y;
                                DIndex = l1;
                                theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].GetOutline();
                                CMyLine tmpSeg = new CMyLine();
                                CMyLine tmpLine2 = new CMyLine();
                                tmpSeg.Stx = theWallMem_Rev.EWallModule[1].Stx;
                                tmpSeg.Sty = theWallMem_Rev.EWallModule[1].Sty;
                                tmpSeg.Endx = theWallMem_Rev.EWallModule[1].Endx;
                                tmpSeg.Endy = theWallMem_Rev.EWallModule[1].Endy;

                                // The cross line, the iZu/iZuJd choice and Dwall are found as in
                                // code 4. The difference is that iDist and tmpLine are measured to
                                // Line1 itself, rather than to the farther of Line1 and Line3.
                                if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, tmpSeg, 0.1))
                                {
                                    tmpLine2.Stx = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1.Stx + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1.Endx) / 2;
                                    tmpLine2.Sty = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1.Sty + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1.Endy) / 2;
                                    tmpLine2.Endx = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3.Stx + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3.Endx) / 2;
                                    tmpLine2.Endy = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3.Sty + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3.Endy) / 2;
                                    iZu = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].B;
                                    iZuJd = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].H;
                                    WallMemberType_Rev.LocPt = MathCal.Calfoot(tmpLine2, WallMemberType_Rev.LocPt, 0.001);

                                    CMyPoint tmpPt;
                                    if (MathCal.IfCross(tmpSeg, theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2))
                                    {
                                        tmpPt = new CMyPoint();
                                        tmpPt.x = theWallMem_Rev.EJd[l1].x;
                                        tmpPt.y = theWallMem_Rev.EJd[l1].y;
                                        // Dwall is measured to the column side that the wall
                                        // crosses.
                                        Dwall = Math.Max(Dwall, Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, tmpPt)));//顶墙长
                                    }
                                    // Both crossed sides can contribute; Math.Max keeps the larger
                                    // rounded distance.
                                    if (MathCal.IfCross(tmpSeg, theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4))
                                    {
                                        tmpPt = new CMyPoint();
                                        tmpPt.x = theWallMem_Rev.EJd[l1].x;
                                        tmpPt.y = theWallMem_Rev.EJd[l1].y;
                                        Dwall = Math.Max(Dwall, Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4, tmpPt)));//顶墙长
                                    }
                                    CMyPoint segPt1 = MathCal.Calfoot(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, WallMemberType_Rev.LocPt, 0.001); ;
                                    // iDist is the rounded distance between the adjusted location
                                    // and Calfoot's point on Line1. tmpLine runs between the same
                                    // two points and gives the direction tested after the loop.
                                    iDist = Convert.ToInt32(MathCal.CalDist(segPt1, WallMemberType_Rev.LocPt));
                                    tmpLine.Stx = WallMemberType_Rev.LocPt.x;
                                    tmpLine.Sty = WallMemberType_Rev.LocPt.y;
                                    tmpLine.Endx = segPt1.x;
                                    tmpLine.Endy = segPt1.y;    //偏移曲线ZL01
                                }

                                // In the Line2 case, the cross line joins the Line2 and Line4
                                // midpoints and iZu and iZuJd are exchanged. Dwall comes from the
                                // crossed sides among Line1 and Line3, and iDist and tmpLine are
                                // measured to Line2.
                                if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, tmpSeg, 0.1))
                                {
                                    tmpLine2.Stx = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2.Stx + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2.Endx) / 2;
                                    tmpLine2.Sty = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2.Sty + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2.Endy) / 2;
                                    tmpLine2.Endx = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4.Stx + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4.Endx) / 2;
                                    tmpLine2.Endy = (theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4.Sty + theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line4.Endy) / 2;
                                    iZu = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].H;
                                    iZuJd = theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].B;
                                    WallMemberType_Rev.LocPt = MathCal.Calfoot(tmpLine2, WallMemberType_Rev.LocPt, 0.001);
                                    CMyPoint tmpPt;
                                    if (MathCal.IfCross(tmpSeg, theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1))
                                    {
                                        tmpPt = new CMyPoint();
                                        tmpPt.x = theWallMem_Rev.EJd[l1].x;
                                        tmpPt.y = theWallMem_Rev.EJd[l1].y;
                                        Dwall = Math.Max(Dwall, Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line1, tmpPt)));//顶墙长
                                    }
                                    if (MathCal.IfCross(tmpSeg, theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3))
                                    {
                                        tmpPt = new CMyPoint();
                                        tmpPt.x = theWallMem_Rev.EJd[l1].x;
                                        tmpPt.y = theWallMem_Rev.EJd[l1].y;
                                        Dwall = Math.Max(Dwall, Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line3, tmpPt)));//顶墙长
                                    }
                                    CMyPoint segPt1 = MathCal.Calfoot(theWallMem_Rev.Column[theWallMem_Rev.EJd[l1].ZuJd].Line2, WallMemberType_Rev.LocPt, 0.001); ;
                                    iDist = Convert.ToInt32(MathCal.CalDist(segPt1, WallMemberType_Rev.LocPt));
                                    tmpLine.Stx = WallMemberType_Rev.LocPt.x;
                                    tmpLine.Sty = WallMemberType_Rev.LocPt.y;
                                    tmpLine.Endx = segPt1.x;
                                    tmpLine.Endy = segPt1.y;    //偏移曲线ZL01

                                }
                            }
                        }
                        // Orientation comes from wall 1's azimuth seen from the column node, minus
                        // 270. Normalised below, this is that azimuth plus 90 modulo 360, and
                        // tmpLine's azimuth from LocPt is compared with it.
                        double tmpAzim = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[1], theWallMem_Rev.EJd[DIndex]);
                        double tmpAzim1 = 270;
                        WallMemberType_Rev.TheAng = tmpAzim - tmpAzim1;
                        // H2 is the wall width, B2 the wall length less Dwall (rounded after the
                        // subtraction), and B1 the column dimension iZu.
                        WallMemberType_Rev.H2 = theWallMem_Rev.EWallModule[1].Width;//右
                        WallMemberType_Rev.B2 = Convert.ToInt32(theWallMem_Rev.EWallModule[1].GetWallLong() - Dwall); //底
                        WallMemberType_Rev.B1 = iZu;//顶
                        // Only ifLink_D can become 1 in this type: it does so when either end of
                        // wall 1 has a common wall or a shade member. ifLink_L and ifLink_R are 0
                        // either way.
                        if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].StJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].StJdNum].ShadeMemberNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].EndJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[1].EndJdNum].ShadeMemberNum == 0)
                        {
                            WallMemberType_Rev.ifLink_D = 0;
                            WallMemberType_Rev.ifLink_L = 0;
                            WallMemberType_Rev.ifLink_R = 0;
                        }
                        else
                        {
                            WallMemberType_Rev.ifLink_D = 1;
                            WallMemberType_Rev.ifLink_L = 0;
                            WallMemberType_Rev.ifLink_R = 0;
                        }
                        // tmpLine's azimuth points from the location toward the measured column
                        // side.
                        double tmpAzi0 = MathCal.GetAzimuth(tmpLine, WallMemberType_Rev.LocPt);
                        if (WallMemberType_Rev.TheAng >= -0.1)
                        {
                            tmpAzim1 = WallMemberType_Rev.TheAng;
                        }
                        else
                        {
                            tmpAzim1 = 360 + WallMemberType_Rev.TheAng;
                        }
                        // If that side lies at wall + 90, within 2, H1 = iZuJd - iDist - width / 2
                        // and H3 = iDist - width / 2; otherwise the two formulas swap. With iZuJd
                        // 600, iDist 200 and width 200 these give 300 and 100, and H1 + width + H3
                        // adds back to 600.
                        if (Math.Abs(tmpAzi0 - tmpAzim1) <= 2)
                        {
                            WallMemberType_Rev.H1 = iZuJd - iDist - theWallMem_Rev.EWallModule[1].Width / 2;//左
                            WallMemberType_Rev.H3 = iDist - theWallMem_Rev.EWallModule[1].Width / 2;//右
                        }
                        else
                        {
                            WallMemberType_Rev.H1 = iDist - theWallMem_Rev.EWallModule[1].Width / 2;
                            WallMemberType_Rev.H3 = iZuJd - iDist - theWallMem_Rev.EWallModule[1].Width / 2;
                        }
                        // Only the second EdgeList1 code depends on a length (B2 > 10). This type
                        // also fills EdgeList4 with two codes.
                        if (wall_001001.boo_Num3 == false)
                        {
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(12);
                            if (WallMemberType_Rev.B2 > 10)
                            {
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(17);
                            }

                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList2.Add(13);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(19);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(18);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList4.Add(10);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList4.Add(11);
                        }
                        else
                        {
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(19);
                            if (WallMemberType_Rev.B2 > 10)
                            {
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(24);
                            }

                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList2.Add(21);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(20);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList3.Add(25);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList4.Add(22);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList4.Add(23);

                        }
                        // IfZu1 is set in every code 5 case, unlike code 4, which sets IfZu1 or
                        // IfZu2 depending on direction.
                        WallMemberType_Rev.IfZu1 = 1;

                    }
                    //柱一字形汇合成T字
                    if (WallMemberType_Rev.TypeCode == 6)
                    {
                        // Code 6 finds the junction, stem and straight pair exactly as code 3 does
                        // and uses the same BlockEdge rule. The column at the junction then
                        // decides how the lengths are split.
                        int DJd = 0, Dwall = 0, TWall1 = 0, TWall2 = 0;
                        int[] BlockEdge = new int[4];
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 3)
                            {
                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[l1].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[l1].y;
                                DJd = l1;
                                l1 = theWallMem_Rev.TotalEdgeJd + 2;//当前break;
                            }
                        }
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalWallModule; l1++)
                        {
                            int count = 0;
                            for (int l2 = 1; l2 <= theWallMem_Rev.TotalWallModule; l2++)
                            {
                                if (l1 != l2)
                                {
                                    double tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[DJd]);
                                    double tmpAzi1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l2], theWallMem_Rev.EJd[DJd]);
                                    if (Math.Abs(Math.Abs(tmpAzi1 - tmpAzi0) - 180) < 2)
                                    {
                                        if (TWall2 == 0)
                                        {
                                            TWall2 = l1;
                                            if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].ShadeMemberNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].ShadeMemberNum == 0)
                                            {
                                                BlockEdge[l1] = 0;
                                            }
                                            else
                                            {
                                                BlockEdge[l1] = 1;
                                            }
                                        }
                                        else
                                        {
                                            TWall1 = l1;
                                            if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].ShadeMemberNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].ShadeMemberNum == 0)
                                            {
                                                BlockEdge[l1] = 0;
                                            }
                                            else
                                            {
                                                BlockEdge[l1] = 1;
                                            }
                                        }
                                        count += 1;
                                    }
                                }
                            }
                            if (count == 0)
                            {
                                Dwall = l1;
                                if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].ShadeMemberNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].CommonWallNum == 0 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].ShadeMemberNum == 0)
                                {
                                    BlockEdge[l1] = 0;
                                }
                                else
                                {
                                    BlockEdge[l1] = 1;
                                }
                            }
                        }
                        // Orientation follows code 3: the stem's azimuth from the junction minus
                        // 270.
                        double tmpAzi00 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[Dwall], theWallMem_Rev.EJd[DJd]);
                        double tmpAzim1 = 270;
                        WallMemberType_Rev.TheAng = tmpAzi00 - tmpAzim1;
                        // Code 6 detection counted a straight pair only at a three-branch node
                        // with a column, and DJd is that node, so EJd[DJd].ZuJd refers to an
                        // existing column here.
                        theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].GetOutline();
                        CMyLine tmpLine = new CMyLine();
                        tmpLine.Stx = theWallMem_Rev.EWallModule[Dwall].Stx;
                        tmpLine.Sty = theWallMem_Rev.EWallModule[Dwall].Sty;
                        tmpLine.Endx = theWallMem_Rev.EWallModule[Dwall].Endx;
                        tmpLine.Endy = theWallMem_Rev.EWallModule[Dwall].Endy;

                        // Which pair of column sides is parallel to the stem, and which of the
                        // other two sides the stem crosses, decide which side distance goes to
                        // which field. B1 and B3 are distances less half the arm width; H2 and H4
                        // are distances less half the stem width.
                        if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpLine, 0.1))
                        {
                            if (MathCal.IfCross(tmpLine, theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3))//tmpLine
                            {
                                CMyPoint tmpPt = new CMyPoint();
                                tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                // dist is rounded to an integer before half the arm width is
                                // subtracted.
                                int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[TWall2].Width / 2;//底部左侧长
                                // Each value is clamped to at least 1: a side 80 from the junction
                                // with a 200-wide wall gives 80 - 100 = -20, which is stored as 1.
                                WallMemberType_Rev.B1 = Math.Max(1, WallMemberType_Rev.B1);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[TWall2].Width / 2;//底部右侧长
                                WallMemberType_Rev.B3 = Math.Max(1, WallMemberType_Rev.B3);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[Dwall].Width / 2;//左
                                WallMemberType_Rev.H2 = Math.Max(1, WallMemberType_Rev.H2);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[Dwall].Width / 2;//右
                                WallMemberType_Rev.H4 = Math.Max(1, WallMemberType_Rev.H4);
                            }
                            // When the stem crosses Line1 instead of Line3, Line1 and Line3 trade
                            // places in B1 and B3, and Line2 and Line4 trade places in H2 and H4.
                            if (MathCal.IfCross(tmpLine, theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1))
                            {
                                CMyPoint tmpPt = new CMyPoint();
                                tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[TWall2].Width / 2;//底部左侧长
                                WallMemberType_Rev.B1 = Math.Max(1, WallMemberType_Rev.B1);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[TWall2].Width / 2;//底部右侧长
                                WallMemberType_Rev.B3 = Math.Max(1, WallMemberType_Rev.B3);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[Dwall].Width / 2;//左
                                WallMemberType_Rev.H2 = Math.Max(1, WallMemberType_Rev.H2);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[Dwall].Width / 2;//右
                                WallMemberType_Rev.H4 = Math.Max(1, WallMemberType_Rev.H4);
                            }
                        }
                        // When Line1 is parallel to the stem, the side pairs are exchanged, and
                        // whether the stem crosses Line2 or Line4 again sets the order.
                        if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpLine, 0.1))
                        {
                            if (MathCal.IfCross(tmpLine, theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2))//tmpLine
                            {
                                CMyPoint tmpPt = new CMyPoint();
                                tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[TWall2].Width / 2;//底部左侧长
                                WallMemberType_Rev.B1 = Math.Max(1, WallMemberType_Rev.B1);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[TWall2].Width / 2;//底部右侧长
                                WallMemberType_Rev.B3 = Math.Max(1, WallMemberType_Rev.B3);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[Dwall].Width / 2;//左
                                WallMemberType_Rev.H2 = Math.Max(1, WallMemberType_Rev.H2);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[Dwall].Width / 2;//右
                                WallMemberType_Rev.H4 = Math.Max(1, WallMemberType_Rev.H4);
                            }
                            if (MathCal.IfCross(tmpLine, theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4))
                            {
                                CMyPoint tmpPt = new CMyPoint();
                                tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[TWall2].Width / 2;//底部左侧长
                                WallMemberType_Rev.B1 = Math.Max(1, WallMemberType_Rev.B1);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[TWall2].Width / 2;//底部右侧长
                                WallMemberType_Rev.B3 = Math.Max(1, WallMemberType_Rev.B3);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[Dwall].Width / 2;//左
                                WallMemberType_Rev.H2 = Math.Max(1, WallMemberType_Rev.H2);
                                dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[Dwall].Width / 2;//右
                                WallMemberType_Rev.H4 = Math.Max(1, WallMemberType_Rev.H4);
                            }
                        }

                        // H3 is the stem width and B2 the arm width. B4 is the stem length less
                        // half the arm width and less B3, the part of the stem beyond the column:
                        // 1500 - 100 - 300 = 1100. B4 is not clamped.
                        WallMemberType_Rev.H3 = theWallMem_Rev.EWallModule[Dwall].Width;
                        WallMemberType_Rev.B4 = Convert.ToInt32(theWallMem_Rev.EWallModule[Dwall].GetWallLong() - theWallMem_Rev.EWallModule[TWall2].Width / 2) - WallMemberType_Rev.B3;
                        WallMemberType_Rev.B2 = theWallMem_Rev.EWallModule[TWall2].Width;
                        WallMemberType_Rev.ifLink_D = BlockEdge[Dwall];

                        tmpAzi00 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[TWall2], theWallMem_Rev.EJd[DJd]);
                        if (WallMemberType_Rev.TheAng >= -0.1)
                        {
                            tmpAzim1 = WallMemberType_Rev.TheAng;
                        }
                        else
                        {
                            tmpAzim1 = 360 + WallMemberType_Rev.TheAng;
                        }
                        // As in code 3, TWall2 at stem + 90 decides the sides. H5 and H1 are arm
                        // lengths less the column part on that side (H4 or H2) and less half the
                        // stem width, clamped to 1. An arm of 1000 with H4 300 and stem width 200
                        // gives 600.
                        if (Math.Abs(tmpAzi00 - tmpAzim1) <= 2)
                        {
                            WallMemberType_Rev.H5 = Convert.ToInt32(theWallMem_Rev.EWallModule[TWall2].GetWallLong()) - WallMemberType_Rev.H4 - WallMemberType_Rev.H3 / 2;//左侧墙长
                            WallMemberType_Rev.H5 = Math.Max(1, WallMemberType_Rev.H5);
                            WallMemberType_Rev.H1 = Convert.ToInt32(theWallMem_Rev.EWallModule[TWall1].GetWallLong()) - WallMemberType_Rev.H2 - WallMemberType_Rev.H3 / 2;//左侧墙长
                            WallMemberType_Rev.H1 = Math.Max(1, WallMemberType_Rev.H1);

                            WallMemberType_Rev.ifLink_R = BlockEdge[TWall2];
                            WallMemberType_Rev.ifLink_L = BlockEdge[TWall1];
                            // Codes for the parts H5, H4, H1, H2, B4, B3 and B1 are added only
                            // when that part exceeds 10. Four entries are added in every case: one
                            // EdgeList1 code on TWall1, one EdgeList2 code on TWall2, and the
                            // stem's EdgeList1/EdgeList2 pair.
                            if (wall_001001.boo_Num3 == false)
                            {
                                if (WallMemberType_Rev.H5 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(55);
                                }

                                if (WallMemberType_Rev.H4 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(27);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(20);
                                if (WallMemberType_Rev.H1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(54);
                                }

                                if (WallMemberType_Rev.H2 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(26);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList2.Add(19);
                                if (WallMemberType_Rev.B4 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(56);
                                }

                                if (WallMemberType_Rev.B3 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(29);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(22);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList2.Add(21);
                                if (WallMemberType_Rev.B1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(28);
                                }


                            }
                            else
                            {

                                if (WallMemberType_Rev.H5 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(28);
                                }

                                if (WallMemberType_Rev.H4 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(33);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(31);
                                if (WallMemberType_Rev.H1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(37);
                                }

                                if (WallMemberType_Rev.H2 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(34);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList2.Add(30);
                                if (WallMemberType_Rev.B4 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(32);
                                }

                                if (WallMemberType_Rev.B3 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(35);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(29);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList2.Add(27);
                                if (WallMemberType_Rev.B1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(36);
                                }


                            }
                        }
                        else
                        {
                            // In the swapped branch, TWall1 sits at stem + 90, so it takes H5,
                            // ifLink_R and the codes that TWall2 took above.
                            WallMemberType_Rev.H5 = Convert.ToInt32(theWallMem_Rev.EWallModule[TWall1].GetWallLong()) - WallMemberType_Rev.H4 - WallMemberType_Rev.H3 / 2;//左侧墙长
                            WallMemberType_Rev.H5 = Math.Max(1, WallMemberType_Rev.H5);
                            WallMemberType_Rev.H1 = Convert.ToInt32(theWallMem_Rev.EWallModule[TWall2].GetWallLong()) - WallMemberType_Rev.H2 - WallMemberType_Rev.H3 / 2;//左侧墙长
                            WallMemberType_Rev.H1 = Math.Max(1, WallMemberType_Rev.H1);
                            WallMemberType_Rev.ifLink_R = BlockEdge[TWall1];
                            WallMemberType_Rev.ifLink_L = BlockEdge[TWall2];
                            if (wall_001001.boo_Num3 == false)
                            {

                                if (WallMemberType_Rev.H5 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(55);
                                }

                                if (WallMemberType_Rev.H4 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(27);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(20);
                                if (WallMemberType_Rev.H1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(54);
                                }

                                if (WallMemberType_Rev.H2 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(26);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList2.Add(19);
                                if (WallMemberType_Rev.B4 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(56);
                                }

                                if (WallMemberType_Rev.B3 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(29);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(22);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList2.Add(21);
                                if (WallMemberType_Rev.B1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(28);
                                }


                            }
                            else
                            {
                                if (WallMemberType_Rev.H5 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(28);
                                }

                                if (WallMemberType_Rev.H4 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(33);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(31);
                                if (WallMemberType_Rev.H1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(37);
                                }

                                if (WallMemberType_Rev.H2 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList1.Add(34);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall2].EdgeList2.Add(30);
                                if (WallMemberType_Rev.B4 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(32);
                                }

                                if (WallMemberType_Rev.B3 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(35);
                                }

                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(29);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList2.Add(27);
                                if (WallMemberType_Rev.B1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[Dwall].EdgeList1.Add(36);
                                }


                            }

                        }
                    }
                    //【柱Z字墙类型】
                    if (WallMemberType_Rev.TypeCode == 7)//970一字墙类型
                    {

                        // For code 7, BlockEdge holds the free-end flags of walls 1 and 2 as in
                        // code 1. DJd records the corner, which carries the column.
                        int DJd = 0;
                        int[] BlockEdge = new int[3];
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            // Only free ends (one branch each) set flags. The corner leaves
                            // BlockEdge untouched, so slot 0 stays at its initial 0.
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 1)
                            {
                                if (theWallMem_Rev.EJd[l1].CommonWallNum == 0 && theWallMem_Rev.EJd[l1].ShadeMemberNum == 0)
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 0;
                                }
                                else
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 1;
                                }
                            }
                        }
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 2)
                            {
                                DJd = l1;
                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[l1].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[l1].y;
                                CMyPoint tmpPt1 = new CMyPoint();
                                CMyPoint tmpPt2 = new CMyPoint();
                                CMyPoint mpPt = new CMyPoint();
                                // Points at distance 50 from the corner along walls 1 and 2 are
                                // averaged to give the bisector, the same construction as code 1.
                                tmpPt1 = MathCal.GetPoint(theWallMem_Rev.EWallModule[1], theWallMem_Rev.EJd[l1], 50);
                                tmpPt2 = MathCal.GetPoint(theWallMem_Rev.EWallModule[2], theWallMem_Rev.EJd[l1], 50);
                                mpPt.x = (tmpPt1.x + tmpPt2.x) / 2;
                                mpPt.y = (tmpPt1.y + tmpPt2.y) / 2;
                                CMyLine tmpLine = new CMyLine();
                                tmpLine.Stx = WallMemberType_Rev.LocPt.x;
                                tmpLine.Sty = WallMemberType_Rev.LocPt.y;
                                tmpLine.Endx = mpPt.x;
                                tmpLine.Endy = mpPt.y;
                                // Bisector and TheAng work as in code 1: tmpAzim1 ends up as the
                                // bisector plus 45 modulo 360, and wall 1's azimuth from the
                                // corner is compared with it.
                                double tmpAzim = MathCal.GetAzimuth(tmpLine, WallMemberType_Rev.LocPt);
                                double tmpAzim1 = 225 + 90;
                                WallMemberType_Rev.TheAng = tmpAzim - tmpAzim1;
                                tmpAzim = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[1], theWallMem_Rev.EJd[l1]);
                                if (WallMemberType_Rev.TheAng >= -0.1)
                                {
                                    tmpAzim1 = WallMemberType_Rev.TheAng;
                                }
                                else
                                {
                                    tmpAzim1 = 360 + WallMemberType_Rev.TheAng;
                                }

                                // Wall 1 at bisector + 45 means wall 1's line is checked against
                                // the column. In that case wall 1's width feeds B1 and B3 and wall
                                // 2's width feeds H2 and H4. The else branch checks wall 2 and
                                // swaps those widths.
                                if (Math.Abs(tmpAzim - tmpAzim1) <= 2)
                                {
                                    // This layout fixes H1 at 1 and ifLink_L at 0; the column
                                    // supplies the remaining sizes.
                                    WallMemberType_Rev.H1 = 1;
                                    WallMemberType_Rev.ifLink_L = 0;
                                    theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].GetOutline();
                                    CMyLine tmpLine2 = new CMyLine();
                                    tmpLine2.Stx = theWallMem_Rev.EWallModule[1].Stx;
                                    tmpLine2.Sty = theWallMem_Rev.EWallModule[1].Sty;
                                    tmpLine2.Endx = theWallMem_Rev.EWallModule[1].Endx;
                                    tmpLine2.Endy = theWallMem_Rev.EWallModule[1].Endy;
                                    // With Line1 along the wall, whether the wall crosses Line4
                                    // decides which of Line2/Line4 gives H2 and which gives H4. It
                                    // likewise decides which of Line1/Line3 gives B1 and which
                                    // gives B3, since parallelism alone does not tell the two
                                    // directions apart.
                                    if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpLine2, 0.1))//柱和墙断面平行
                                    {
                                        if (MathCal.IfCross(tmpLine2, theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4))//线性无法判断两个线段处于不同方向
                                        {
                                            CMyPoint tmpPt = new CMyPoint();
                                            tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                            tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                            int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                            WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            // Every size derived from the column is clamped to at
                                            // least 1, so a side closer to the corner than half
                                            // the wall width yields 1, never 0 or a negative
                                            // value.
                                            WallMemberType_Rev.H2 = Math.Max(WallMemberType_Rev.H2, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                            WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H4 = Math.Max(WallMemberType_Rev.H4, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                            WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B1 = Math.Max(WallMemberType_Rev.B1, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                            WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B3 = Math.Max(WallMemberType_Rev.B3, 1);
                                        }
                                        else
                                        {
                                            CMyPoint tmpPt = new CMyPoint();
                                            tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                            tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                            int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                            WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H2 = Math.Max(WallMemberType_Rev.H2, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                            WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H4 = Math.Max(WallMemberType_Rev.H4, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                            WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B1 = Math.Max(WallMemberType_Rev.B1, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                            WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B3 = Math.Max(WallMemberType_Rev.B3, 1);
                                        }
                                    }
                                    // With Line2 along the wall, the same four measurements run
                                    // with the side pairs exchanged, and the crossing of Line3
                                    // sets the order.
                                    if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpLine2, 0.1))//柱和墙断面平行
                                    {
                                        if (MathCal.IfCross(tmpLine2, theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3))//线性无法判断两个线段处于不同方向
                                        {
                                            CMyPoint tmpPt = new CMyPoint();
                                            tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                            tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                            int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                            WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H2 = Math.Max(WallMemberType_Rev.H2, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                            WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H4 = Math.Max(WallMemberType_Rev.H4, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                            WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B1 = Math.Max(WallMemberType_Rev.B1, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                            WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B3 = Math.Max(WallMemberType_Rev.B3, 1);
                                        }
                                        else
                                        {
                                            CMyPoint tmpPt = new CMyPoint();
                                            tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                            tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                            int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                            WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H2 = Math.Max(WallMemberType_Rev.H2, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                            WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H4 = Math.Max(WallMemberType_Rev.H4, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                            WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B1 = Math.Max(WallMemberType_Rev.B1, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                            WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B3 = Math.Max(WallMemberType_Rev.B3, 1);


                                        }
                                    }

                                    // H3 and B2 are the two wall widths. H5 is wall 1's length
                                    // less half of wall 2's width and less H4: 1200 - 100 - 300 =
                                    // 800. B4 does the same for wall 2 with B3. All four are
                                    // clamped to at least 1.
                                    WallMemberType_Rev.H3 = theWallMem_Rev.EWallModule[2].Width;
                                    WallMemberType_Rev.H3 = Math.Max(WallMemberType_Rev.H3, 1);
                                    WallMemberType_Rev.H5 = Convert.ToInt32(theWallMem_Rev.EWallModule[1].GetWallLong()) - theWallMem_Rev.EWallModule[2].Width / 2 - WallMemberType_Rev.H4;//左侧墙长
                                    WallMemberType_Rev.H5 = Math.Max(WallMemberType_Rev.H5, 1);
                                    WallMemberType_Rev.ifLink_R = BlockEdge[1];
                                    WallMemberType_Rev.B2 = theWallMem_Rev.EWallModule[1].Width;
                                    WallMemberType_Rev.B2 = Math.Max(WallMemberType_Rev.B2, 1);
                                    WallMemberType_Rev.B4 = Convert.ToInt32(theWallMem_Rev.EWallModule[2].GetWallLong()) - theWallMem_Rev.EWallModule[1].Width / 2 - WallMemberType_Rev.B3;//左侧墙长
                                    WallMemberType_Rev.B4 = Math.Max(WallMemberType_Rev.B4, 1);
                                    WallMemberType_Rev.ifLink_D = BlockEdge[2];
                                    // Each wall gets a fixed first code, then one of two codes for
                                    // each side measurement. Wall 1 gets 55, then 27 if H4 > 10
                                    // else 20, then 26 if H2 > 10 else 19, and 19 once more when
                                    // both exceed 10. So both above 10 give 55, 27, 26, 19, and
                                    // both at most 10 give 55, 20, 19.
                                    if (wall_001001.boo_Num3 == false)
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(55);
                                        if (WallMemberType_Rev.H4 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(27);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(20);
                                        }

                                        if (WallMemberType_Rev.H2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(26);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(19);
                                        }

                                        if (WallMemberType_Rev.H2 > 10 && WallMemberType_Rev.H4 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(19);
                                        }

                                        // Wall 2 follows the same pattern using B3 and B1: 56,
                                        // then 29 or 22, then 28 or 21, and 21 again when both
                                        // exceed 10.
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(56);
                                        if (WallMemberType_Rev.B3 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(29);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(22);
                                        }

                                        if (WallMemberType_Rev.B1 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(28);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(21);
                                        }

                                        if (WallMemberType_Rev.B1 > 10 && WallMemberType_Rev.B3 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(21);
                                        }


                                    }
                                    else
                                    {
                                        // The boo_Num3 set follows the same pattern with its own
                                        // numbers: 28, then 33 or 31 by H4, then 34 or 30 by H2,
                                        // and 30 again when both exceed 10.
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(28);
                                        if (WallMemberType_Rev.H4 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(33);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(31);
                                        }

                                        if (WallMemberType_Rev.H2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(34);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(30);
                                        }

                                        if (WallMemberType_Rev.H2 > 10 && WallMemberType_Rev.H4 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(30);
                                        }

                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(32);
                                        if (WallMemberType_Rev.B3 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(35);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(29);
                                        }

                                        if (WallMemberType_Rev.B1 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(36);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(27);
                                        }

                                        if (WallMemberType_Rev.B1 > 10 && WallMemberType_Rev.B3 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(27);
                                        }

                                    }

                                }
                                else
                                {
                                    // In the else layout, wall 2's line is checked against the
                                    // column. Wall 1's width feeds H2 and H4, wall 2's feeds B1
                                    // and B3, and H1 is again fixed at 1.
                                    WallMemberType_Rev.H1 = 1;
                                    theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].GetOutline();
                                    CMyLine tmpLine2 = new CMyLine();
                                    tmpLine2.Stx = theWallMem_Rev.EWallModule[2].Stx;
                                    tmpLine2.Sty = theWallMem_Rev.EWallModule[2].Sty;
                                    tmpLine2.Endx = theWallMem_Rev.EWallModule[2].Endx;
                                    tmpLine2.Endy = theWallMem_Rev.EWallModule[2].Endy;
                                    if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpLine2, 0.1))//柱和墙断面平行
                                    {
                                        if (MathCal.IfCross(tmpLine2, theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4))//线性无法判断两个线段处于不同方向
                                        {
                                            CMyPoint tmpPt = new CMyPoint();
                                            tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                            tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                            int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                            WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H2 = Math.Max(WallMemberType_Rev.H2, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                            WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H4 = Math.Max(WallMemberType_Rev.H4, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                            WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B1 = Math.Max(WallMemberType_Rev.B1, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                            WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B3 = Math.Max(WallMemberType_Rev.B3, 1);
                                        }
                                        else
                                        {
                                            CMyPoint tmpPt = new CMyPoint();
                                            tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                            tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                            int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                            WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H2 = Math.Max(WallMemberType_Rev.H2, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                            WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H4 = Math.Max(WallMemberType_Rev.H4, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                            WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B1 = Math.Max(WallMemberType_Rev.B1, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                            WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B3 = Math.Max(WallMemberType_Rev.B3, 1);
                                        }
                                    }
                                    if (MathCal.IfParallel(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpLine2, 0.1))//柱和墙断面平行
                                    {
                                        if (MathCal.IfCross(tmpLine2, theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3))//线性无法判断两个线段处于不同方向
                                        {
                                            CMyPoint tmpPt = new CMyPoint();
                                            tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                            tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                            int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                            WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H2 = Math.Max(WallMemberType_Rev.H2, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                            WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H4 = Math.Max(WallMemberType_Rev.H4, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                            WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B1 = Math.Max(WallMemberType_Rev.B1, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                            WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B3 = Math.Max(WallMemberType_Rev.B3, 1);
                                        }
                                        else
                                        {
                                            CMyPoint tmpPt = new CMyPoint();
                                            tmpPt.x = theWallMem_Rev.EJd[DJd].x;
                                            tmpPt.y = theWallMem_Rev.EJd[DJd].y;
                                            int dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line3, tmpPt));
                                            WallMemberType_Rev.H2 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H2 = Math.Max(WallMemberType_Rev.H2, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line1, tmpPt));
                                            WallMemberType_Rev.H4 = dist - theWallMem_Rev.EWallModule[1].Width / 2;//左侧墙长
                                            WallMemberType_Rev.H4 = Math.Max(WallMemberType_Rev.H4, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line2, tmpPt));
                                            WallMemberType_Rev.B1 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B1 = Math.Max(WallMemberType_Rev.B1, 1);

                                            dist = Convert.ToInt32(MathCal.GetDist(theWallMem_Rev.Column[theWallMem_Rev.EJd[DJd].ZuJd].Line4, tmpPt));
                                            WallMemberType_Rev.B3 = dist - theWallMem_Rev.EWallModule[2].Width / 2;//左侧墙长
                                            WallMemberType_Rev.B3 = Math.Max(WallMemberType_Rev.B3, 1);


                                        }
                                    }

                                    // These sizes mirror the layout above. H3 is wall 1's width,
                                    // and H5 is wall 2's length less half of wall 1's width and
                                    // less H4. B2 is wall 2's width, and B4 is wall 1's length
                                    // less half of wall 2's width and less B3. The flags swap
                                    // walls too.
                                    WallMemberType_Rev.H3 = theWallMem_Rev.EWallModule[1].Width;
                                    WallMemberType_Rev.H3 = Math.Max(WallMemberType_Rev.H3, 1);
                                    WallMemberType_Rev.H5 = Convert.ToInt32(theWallMem_Rev.EWallModule[2].GetWallLong()) - theWallMem_Rev.EWallModule[1].Width / 2 - WallMemberType_Rev.H4;//左侧墙长
                                    WallMemberType_Rev.H5 = Math.Max(WallMemberType_Rev.H5, 1);
                                    WallMemberType_Rev.ifLink_R = BlockEdge[2];
                                    WallMemberType_Rev.B2 = theWallMem_Rev.EWallModule[2].Width;
                                    WallMemberType_Rev.B2 = Math.Max(WallMemberType_Rev.B2, 1);
                                    WallMemberType_Rev.B4 = Convert.ToInt32(theWallMem_Rev.EWallModule[1].GetWallLong()) - theWallMem_Rev.EWallModule[2].Width / 2 - WallMemberType_Rev.B3;//左侧墙长
                                    WallMemberType_Rev.B4 = Math.Max(WallMemberType_Rev.B4, 1);
                                    WallMemberType_Rev.ifLink_D = BlockEdge[1];
                                    // The conditional code pattern matches the other layout, now
                                    // with wall 2 receiving the H-based codes and wall 1 the
                                    // B-based ones.
                                    if (wall_001001.boo_Num3 == false)
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(55);
                                        if (WallMemberType_Rev.H4 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(27);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(20);
                                        }

                                        if (WallMemberType_Rev.H2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(26);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(19);
                                        }

                                        if (WallMemberType_Rev.H2 > 10 && WallMemberType_Rev.H4 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(19);
                                        }

                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(56);
                                        if (WallMemberType_Rev.B3 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(29);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(22);
                                        }

                                        if (WallMemberType_Rev.B1 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(28);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(21);
                                        }

                                        if (WallMemberType_Rev.B1 > 10 && WallMemberType_Rev.B3 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(21);
                                        }


                                    }
                                    else
                                    {
                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(28);
                                        if (WallMemberType_Rev.H4 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(33);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(31);
                                        }

                                        if (WallMemberType_Rev.H2 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(34);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(30);
                                        }

                                        if (WallMemberType_Rev.H2 > 10 && WallMemberType_Rev.H4 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[2].EdgeList1.Add(30);
                                        }

                                        Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(32);
                                        if (WallMemberType_Rev.B3 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(35);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(29);
                                        }

                                        if (WallMemberType_Rev.B1 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(36);
                                        }
                                        else
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(27);
                                        }

                                        if (WallMemberType_Rev.B1 > 10 && WallMemberType_Rev.B3 > 10)
                                        {
                                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[1].EdgeList1.Add(27);
                                        }

                                    }

                                }

                            }
                        }
                    }
                    //【柱井字形类型】
                    if (WallMemberType_Rev.TypeCode == 8)
                    {

                        // For code 8, DJd will be the four-branch hub, TWall1 the wall nearest
                        // azimuth 90, RWall1 its opposite, and LIfConnect and RIfConnect the two
                        // square walls. BlockEdge covers walls 1 to 4 and is filled from each
                        // wall's free end.
                        int DJd = 0, TWall1 = 0, RWall1 = 0, LIfConnect = 0, RIfConnect = 0;
                        int[] BlockEdge = new int[5];
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 1)
                            {
                                if (theWallMem_Rev.EJd[l1].CommonWallNum == 0 && theWallMem_Rev.EJd[l1].ShadeMemberNum == 0)
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 0;
                                }
                                else
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 1;
                                }
                            }
                        }
                        // The hub is the only four-branch node, and the loop stops at the first
                        // one found.
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 4)
                            {
                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[l1].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[l1].y;
                                DJd = l1;
                                l1 = theWallMem_Rev.TotalEdgeJd + 2;//当前break;
                            }
                        }
                        // TWall1 is the wall whose azimuth from the hub is nearest 90 by plain
                        // difference, and TheAng is that azimuth minus 90. Walls at 80, 170, 260
                        // and 350 give differences of 10, 80, 170 and 260, so the wall at 80 wins
                        // and TheAng is -10.
                        double tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[1], theWallMem_Rev.EJd[DJd]);
                        TWall1 = 1;
                        double tmpAzim1 = 90;
                        WallMemberType_Rev.TheAng = tmpAzi0 - tmpAzim1;//朝向暂用底部墙方位角定义
                        // dist holds the best difference from 90 found so far. Walls 2 to 4
                        // replace TWall1 only when strictly closer, so ties keep the lower wall
                        // number.
                        double dist = Math.Abs(tmpAzi0 - tmpAzim1);
                        for (int l1 = 2; l1 <= theWallMem_Rev.TotalWallModule; l1++)
                        {
                            tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[DJd]);
                            double distT = Math.Abs(tmpAzi0 - tmpAzim1);
                            if (distT < dist)
                            {
                                TWall1 = l1;
                                dist = distT;
                                WallMemberType_Rev.TheAng = tmpAzi0 - tmpAzim1;
                            }
                        }
                        // tmpAzi0 is recomputed for the chosen TWall1, because the loop left it
                        // holding the last wall's azimuth.
                        tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[TWall1], theWallMem_Rev.EJd[DJd]);
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalWallModule; l1++)
                        {
                            if (l1 != TWall1)
                            {
                                tmpAzim1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[DJd]);
                                // A wall within 5 degrees of opposite to TWall1 becomes RWall1.
                                // The two remaining walls are told apart by the quadrant test.
                                if (Math.Abs(Math.Abs(tmpAzim1 - tmpAzi0) - 180) < 5)//墙多枝交汇
                                {
                                    RWall1 = l1;
                                }
                                else//墙垂直
                                {
                                    // For TWall1 in [0, 90), a wall between 85 and 185 is
                                    // LIfConnect. Each later quarter shifts that window by 90, and
                                    // the last two windows allow for the wrap past 360. With
                                    // TWall1 at 90, the wall at 180 falls in (175, 275) and
                                    // becomes LIfConnect, the wall at 0 becomes RIfConnect, and
                                    // the wall at 270 is already RWall1.
                                    if (tmpAzi0 >= 0 && tmpAzi0 < 90 && tmpAzim1 < 185 && tmpAzim1 > 85 || tmpAzi0 >= 90 && tmpAzi0 < 180 && tmpAzim1 < 275 && tmpAzim1 > 175 || tmpAzi0 >= 180 && tmpAzi0 < 270 && (tmpAzim1 < 360 && tmpAzim1 > 260 || tmpAzim1 < 5) || tmpAzi0 >= 270 && tmpAzi0 < 360 && (tmpAzim1 < 95 && tmpAzim1 > 0 || tmpAzim1 > 355))//相交墙
                                    {
                                        LIfConnect = l1;
                                    }
                                    else
                                    {
                                        RIfConnect = l1;//垂直墙
                                    }
                                }
                            }
                        }
                        // B1 and B3 are TWall1's and RWall1's lengths less half of LIfConnect's
                        // width, and B2 is that width. H1 and H3 are LIfConnect's and RIfConnect's
                        // lengths less half of TWall1's width, and H2 is that width. Each ifLink
                        // flag is the free-end flag of its wall.
                        WallMemberType_Rev.B1 = Convert.ToInt32(theWallMem_Rev.EWallModule[TWall1].GetWallLong() - theWallMem_Rev.EWallModule[LIfConnect].Width / 2);
                        WallMemberType_Rev.B2 = theWallMem_Rev.EWallModule[LIfConnect].Width;
                        WallMemberType_Rev.B3 = Convert.ToInt32(theWallMem_Rev.EWallModule[RWall1].GetWallLong() - theWallMem_Rev.EWallModule[LIfConnect].Width / 2);
                        WallMemberType_Rev.H1 = Convert.ToInt32(theWallMem_Rev.EWallModule[LIfConnect].GetWallLong() - theWallMem_Rev.EWallModule[TWall1].Width / 2);
                        WallMemberType_Rev.H2 = theWallMem_Rev.EWallModule[TWall1].Width;
                        WallMemberType_Rev.H3 = Convert.ToInt32(theWallMem_Rev.EWallModule[RIfConnect].GetWallLong() - theWallMem_Rev.EWallModule[TWall1].Width / 2);
                        WallMemberType_Rev.ifLink_U = BlockEdge[TWall1];
                        WallMemberType_Rev.ifLink_D = BlockEdge[RWall1];
                        WallMemberType_Rev.ifLink_L = BlockEdge[LIfConnect];
                        WallMemberType_Rev.ifLink_R = BlockEdge[RIfConnect];
                        // Each of the four walls gets exactly one EdgeList1 code and one EdgeList2
                        // code; no length condition applies in this type.
                        if (wall_001001.boo_Num3 == false)
                        {
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(18);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList2.Add(12);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall1].EdgeList1.Add(19);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall1].EdgeList2.Add(13);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LIfConnect].EdgeList1.Add(20);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LIfConnect].EdgeList2.Add(10);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RIfConnect].EdgeList1.Add(21);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RIfConnect].EdgeList2.Add(11);
                        }
                        else
                        {
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList1.Add(30);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[TWall1].EdgeList2.Add(23);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall1].EdgeList1.Add(28);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall1].EdgeList2.Add(25);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LIfConnect].EdgeList1.Add(29);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LIfConnect].EdgeList2.Add(26);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RIfConnect].EdgeList1.Add(24);
                            Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RIfConnect].EdgeList2.Add(27);
                        }
                    }
                    //【柱墙十字形汇交】
                    if (WallMemberType_Rev.TypeCode == 9)
                    {
                        // Code 9 works on a chain of three walls. DWall will be the middle wall,
                        // and FJd and OJd its two ends, with FJd also giving the location. RWall
                        // is the outer wall at FJd and LWall the one at OJd. BlockEdge covers
                        // walls 1 to 3.
                        int FJd = 0, OJd = 0, DWall = 0, LWall = 0, RWall = 0;
                        int[] BlockEdge = new int[4];
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 1)
                            {
                                if (theWallMem_Rev.EJd[l1].CommonWallNum == 0 && theWallMem_Rev.EJd[l1].ShadeMemberNum == 0)
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 0;
                                }
                                else
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 1;
                                }
                            }
                        }
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalWallModule; l1++) //墙的个数
                        {
                            // The middle wall is the one whose two end nodes both have two
                            // branches; a three-wall chain has one such wall.
                            if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum == 2 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum == 2)
                            {
                                DWall = l1;
                                double tmpAzim0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum]);
                                double tmpAzim1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum]);
                                // The end from which DWall's azimuth is nearer 270 becomes FJd. If
                                // DWall reads 260 from its start and 80 from its end, |260 - 270|
                                // = 10 beats |80 - 270| = 190, so the start node is used and
                                // TheAng is -10.
                                if (Math.Abs(tmpAzim0 - 270) < Math.Abs(tmpAzim1 - 270))
                                {
                                    WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].x;
                                    WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].y;
                                    FJd = theWallMem_Rev.EWallModule[l1].StJdNum;
                                    OJd = theWallMem_Rev.EWallModule[l1].EndJdNum;
                                    WallMemberType_Rev.TheAng = tmpAzim0 - 270;
                                    // RWall is the wall at FJd other than DWall, and LWall the
                                    // wall at OJd other than DWall. Each is taken from slot 0 or 1
                                    // of that node's EdgeWall list.
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0] != l1)
                                    {
                                        RWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0];
                                    }
                                    else
                                    {
                                        RWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[1];
                                    }
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0] != l1)
                                    {
                                        LWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0];
                                    }
                                    else
                                    {
                                        LWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[1];
                                    }
                                }
                                else
                                {
                                    WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].x;
                                    WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].y;
                                    FJd = theWallMem_Rev.EWallModule[l1].EndJdNum;
                                    OJd = theWallMem_Rev.EWallModule[l1].StJdNum;
                                    // When the end node is chosen instead, TheAng is measured from
                                    // that end, and RWall and LWall are read from the swapped
                                    // nodes.
                                    WallMemberType_Rev.TheAng = tmpAzim1 - 270;
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0] != l1)
                                    {
                                        RWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0];
                                    }
                                    else
                                    {
                                        RWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[1];
                                    }
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0] != l1)
                                    {
                                        LWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0];
                                    }
                                    else
                                    {
                                        LWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[1];
                                    }
                                }
                            }
                        }
                        // The member is not mirrored when RWall, seen from FJd, points along
                        // TheAng within 5, allowing for a 360 wrap. With TheAng -10 and RWall at
                        // 350, |350 + 10| = 360 and |360 - 360| = 0 passes, so IfMirror is false.
                        // RWall at 170 gives 180, so IfMirror is true.
                        double tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[RWall], theWallMem_Rev.EJd[FJd]);
                        if (Math.Abs(tmpAzi0 - WallMemberType_Rev.TheAng) < 5 || Math.Abs(Math.Abs(tmpAzi0 - WallMemberType_Rev.TheAng) - 360) < 5)
                        {
                            WallMemberType_Rev.IfMirror = false;
                        }
                        else
                        {
                            WallMemberType_Rev.IfMirror = true;
                        }
                        // B1 and B3 are the outer walls' widths. B2 is DWall's length less half of
                        // each, the clear span between them: 2000 - 100 - 100 = 1800 with two
                        // 200-wide walls. H1 and H3 are the outer lengths less half of DWall's
                        // width, and H2 is that width.
                        WallMemberType_Rev.B1 = theWallMem_Rev.EWallModule[RWall].Width;
                        WallMemberType_Rev.B2 = Convert.ToInt32(theWallMem_Rev.EWallModule[DWall].GetWallLong() - theWallMem_Rev.EWallModule[LWall].Width / 2 - theWallMem_Rev.EWallModule[RWall].Width / 2);
                        WallMemberType_Rev.B3 = theWallMem_Rev.EWallModule[LWall].Width;
                        WallMemberType_Rev.H1 = Convert.ToInt32(theWallMem_Rev.EWallModule[LWall].GetWallLong() - theWallMem_Rev.EWallModule[DWall].Width / 2);
                        WallMemberType_Rev.H2 = theWallMem_Rev.EWallModule[DWall].Width;
                        WallMemberType_Rev.H3 = Convert.ToInt32(theWallMem_Rev.EWallModule[RWall].GetWallLong() - theWallMem_Rev.EWallModule[DWall].Width / 2);
                        // Only ifLink_L and ifLink_R are set. DWall has no free end, so its flag
                        // is not used.
                        WallMemberType_Rev.ifLink_L = BlockEdge[LWall];
                        WallMemberType_Rev.ifLink_R = BlockEdge[RWall];
                        // IfMirror and boo_Num3 together choose one of four code sets. For a given
                        // boo_Num3, DWall's codes are the same in the mirrored and plain sets,
                        // while LWall and RWall exchange theirs.
                        if (WallMemberType_Rev.IfMirror == true)
                        {
                            if (wall_001001.boo_Num3 == false)
                            {
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList1.Add(14);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList1.Add(12);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList2.Add(17);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList2.Add(13);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(10);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(16);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList2.Add(11);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(15);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(11);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(10);
                            }
                            else
                            {
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList1.Add(24);//横顺24
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList1.Add(19);//横顺19
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList2.Add(26);//横倒26
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList2.Add(21);//横倒21
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(22);//横顶22
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(20);//横顶20
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList2.Add(23);//横倒23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(25);//横顶25
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(23);//横顶23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(22);//横倒22
                            }
                            
                        }
                        else
                        {
                            if (wall_001001.boo_Num3 == false)
                            {
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList1.Add(14);//横顺24
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList1.Add(12);//横顺19
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList2.Add(17);//横倒26
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList2.Add(13);//横倒21
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(15);//横顶22
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(11);//横顶20
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList2.Add(10);//横倒23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(10);//横顶25
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(16);//横顶23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(11);//横倒22
                            }
                            else
                            {
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList1.Add(24);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList1.Add(19);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList2.Add(26);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[DWall].EdgeList2.Add(21);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(25);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(23);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList2.Add(22);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(22);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(20);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(23);
                            }
                            
                        }
                    }
                    //【柱L差1】
                    if (WallMemberType_Rev.TypeCode == 10)
                    {
                        // For code 10, SWall will be the wall linking the junction FJd to the
                        // corner OJd, and MWall the corner's other wall. LWall is the junction
                        // wall that continues SWall and RWall the junction wall square to it.
                        // BlockEdge covers walls 1 to 4.
                        int FJd = 0, OJd = 0, LWall = 0, RWall = 0, MWall = 0;
                        int[] BlockEdge = new int[5];
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 1)
                            {
                                if (theWallMem_Rev.EJd[l1].CommonWallNum == 0 && theWallMem_Rev.EJd[l1].ShadeMemberNum == 0)
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 0;
                                }
                                else
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 1;
                                }
                            }
                        }
                        int SWall = 0;
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalWallModule; l1++) //墙的个数
                        {
                            // The link is found in either orientation. The junction (three
                            // branches) becomes FJd and the location; the corner (two branches)
                            // becomes OJd.
                            if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum == 3 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum == 2)
                            {
                                SWall = l1;
                                OJd = theWallMem_Rev.EWallModule[l1].EndJdNum;
                                FJd = theWallMem_Rev.EWallModule[l1].StJdNum;

                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].y;
                                // TheAng is SWall's azimuth seen from the corner, minus 180.
                                double tmpAzim0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum]);
                                WallMemberType_Rev.TheAng = tmpAzim0 - 180;
                                if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0] != l1)
                                {
                                    MWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0];
                                }
                                else
                                {
                                    MWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[1];
                                }
                                // At the junction, the wall opposite SWall within 5 degrees
                                // becomes LWall, and the other becomes RWall.
                                for (int l2 = 0; l2 < theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum; l2++)
                                {
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2] != l1)
                                    {
                                        // tmpAzim1 is SWall's azimuth from the junction, so a wall
                                        // opposite it continues SWall's line through the junction.
                                        int tmpWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2];
                                        double tmpAzim1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[FJd]);
                                        double tmpAzim2 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[tmpWall], theWallMem_Rev.EJd[FJd]);
                                        if (Math.Abs(Math.Abs(tmpAzim2 - tmpAzim1) - 180) < 5)
                                        {
                                            LWall = tmpWall;
                                        }
                                        else
                                        {
                                            RWall = tmpWall;//垂直墙为右墙
                                        }
                                    }
                                }
                            }
                            else if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum == 2 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum == 3)
                            {
                                SWall = l1;
                                OJd = theWallMem_Rev.EWallModule[l1].StJdNum;
                                FJd = theWallMem_Rev.EWallModule[l1].EndJdNum;
                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].y;
                                double tmpAzim0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum]);
                                WallMemberType_Rev.TheAng = tmpAzim0 - 180;
                                if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0] != l1)
                                {
                                    MWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0];
                                }
                                else
                                {
                                    MWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[1];
                                }
                                for (int l2 = 0; l2 < theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum; l2++)
                                {
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2] != l1)
                                    {
                                        int tmpWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2];
                                        double tmpAzim1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[FJd]);
                                        double tmpAzim2 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[tmpWall], theWallMem_Rev.EJd[FJd]);
                                        if (Math.Abs(Math.Abs(tmpAzim2 - tmpAzim1) - 180) < 5)
                                        {
                                            LWall = tmpWall;
                                        }
                                        else
                                        {
                                            RWall = tmpWall;//垂直墙为右墙
                                        }
                                    }
                                }
                            }
                        }
                        // The member is not mirrored when MWall, seen from the corner, points at
                        // TheAng - 90 within 5; the 270 test covers the wrap. With SWall at 180
                        // from the corner, TheAng is 0. MWall at 270 gives |270 - 270| = 0, so it
                        // is not mirrored. MWall at 90 gives 180 on both tests, so it is mirrored.
                        double tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[MWall], theWallMem_Rev.EJd[OJd]);
                        if (Math.Abs(tmpAzi0 - WallMemberType_Rev.TheAng + 90) < 5 || Math.Abs(Math.Abs(tmpAzi0 - WallMemberType_Rev.TheAng) - 270) < 5)
                        {
                            WallMemberType_Rev.IfMirror = false;
                        }
                        else
                        {
                            WallMemberType_Rev.IfMirror = true;
                        }
                        // B1 and B3 are RWall's and MWall's lengths less half of LWall's width,
                        // and B2 is that width. H1 is LWall's length less half of RWall's width,
                        // and H2 is that width. H3 is SWall's length less half of RWall's and
                        // MWall's widths, and H4 is MWall's width.
                        WallMemberType_Rev.B1 = Convert.ToInt32(theWallMem_Rev.EWallModule[RWall].GetWallLong() - theWallMem_Rev.EWallModule[LWall].Width / 2);//右墙体延伸
                        WallMemberType_Rev.B2 = theWallMem_Rev.EWallModule[LWall].Width;
                        WallMemberType_Rev.B3 = Convert.ToInt32(theWallMem_Rev.EWallModule[MWall].GetWallLong() - theWallMem_Rev.EWallModule[LWall].Width / 2);
                        WallMemberType_Rev.H1 = Convert.ToInt32(theWallMem_Rev.EWallModule[LWall].GetWallLong() - theWallMem_Rev.EWallModule[RWall].Width / 2);
                        WallMemberType_Rev.H2 = theWallMem_Rev.EWallModule[RWall].Width;
                        WallMemberType_Rev.H3 = Convert.ToInt32(theWallMem_Rev.EWallModule[SWall].GetWallLong() - theWallMem_Rev.EWallModule[RWall].Width / 2 - theWallMem_Rev.EWallModule[MWall].Width / 2);
                        WallMemberType_Rev.H4 = theWallMem_Rev.EWallModule[MWall].Width;
                        // ifLink_L, ifLink_MU and ifLink_RD take the free-end flags of LWall,
                        // RWall and MWall. SWall has no free end, and its slot is not read.
                        WallMemberType_Rev.ifLink_L = BlockEdge[LWall];
                        WallMemberType_Rev.ifLink_MU = BlockEdge[RWall];
                        WallMemberType_Rev.ifLink_RD = BlockEdge[MWall];
                        // There are four code sets, chosen by IfMirror and boo_Num3, and every
                        // entry in this type is unconditional.
                        if (WallMemberType_Rev.IfMirror == true)
                        {
                            if (wall_001001.boo_Num3 == false)
                            {
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(19);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(10);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList1.Add(16);//横顶23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(11);//横倒24
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(17);//横倒21
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(14);//横顶22
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(12);//横顶18
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(13);//横倒23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(13);//横顶21
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(18);//横顶25
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList2.Add(12);//横倒22
                            }
                            else
                            {
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(21);//横顶20
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(22);//横顶18
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList1.Add(25);//横顶23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(23);//横倒24
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(24);//横倒21
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(29);//横顶22
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(27);//横顶18
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(28);//横倒23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(28);//横顶21
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(26);//横顶25
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList2.Add(27);//横倒22    
                            }
                        }
                        else
                        {
                            if (wall_001001.boo_Num3 == false)
                            {
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(20);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(10);//横顶18
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList1.Add(16);//横顶23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(11);//横倒24
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(18);//横倒21
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(19);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(13);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(12);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(14);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(12);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList2.Add(13);
                            }
                            else
                            {
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(21);//横顶20
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(22);//横顶18
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList1.Add(25);//横顶23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(23);//横倒24
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(24);//横倒21
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(26);//横顶22
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(28);//横顶18
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(27);//横倒23
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(29);//横顶21
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(27);//横顶25
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList2.Add(28);//横倒22    
                            }
                        }
                    }
                    //【柱L差2墙】
                    if (WallMemberType_Rev.TypeCode == 11)
                    {
                        // Code 11 finds SWall, FJd, OJd, MWall, LWall and RWall exactly as code 10
                        // does and uses the same mirror test. Only the size formulas, the flag
                        // names and the codes differ.
                        int FJd = 0, OJd = 0, LWall = 0, RWall = 0, MWall = 0;
                        int[] BlockEdge = new int[5];
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalEdgeJd; l1++)
                        {
                            if (theWallMem_Rev.EJd[l1].EdgeWallNum == 1)
                            {
                                if (theWallMem_Rev.EJd[l1].CommonWallNum == 0 && theWallMem_Rev.EJd[l1].ShadeMemberNum == 0)
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 0;
                                }
                                else
                                {
                                    BlockEdge[theWallMem_Rev.EJd[l1].EdgeWall[0]] = 1;
                                }
                            }
                        }
                        int SWall = 0;
                        for (int l1 = 1; l1 <= theWallMem_Rev.TotalWallModule; l1++) //墙的个数
                        {
                            // The linking wall is detected exactly as in code 10, in either
                            // orientation.
                            if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum == 3 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum == 2)
                            {
                                SWall = l1;
                                OJd = theWallMem_Rev.EWallModule[l1].EndJdNum;
                                FJd = theWallMem_Rev.EWallModule[l1].StJdNum;

                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].y;
                                double tmpAzim0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum]);
                                WallMemberType_Rev.TheAng = tmpAzim0 - 180;
                                if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0] != l1)
                                {
                                    MWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[0];
                                }
                                else
                                {
                                    MWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[1];
                                }
                                for (int l2 = 0; l2 < theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum; l2++)
                                {
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2] != l1)
                                    {
                                        int tmpWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[l2];
                                        double tmpAzim1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[FJd]);
                                        double tmpAzim2 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[tmpWall], theWallMem_Rev.EJd[FJd]);
                                        if (Math.Abs(Math.Abs(tmpAzim2 - tmpAzim1) - 180) < 5)
                                        {
                                            LWall = tmpWall;
                                        }
                                        else
                                        {
                                            RWall = tmpWall;//垂直墙为右墙
                                        }
                                    }
                                }
                            }
                            else if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWallNum == 2 && theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum == 3)
                            {
                                SWall = l1;
                                OJd = theWallMem_Rev.EWallModule[l1].StJdNum;
                                FJd = theWallMem_Rev.EWallModule[l1].EndJdNum;
                                WallMemberType_Rev.LocPt.x = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].x;
                                WallMemberType_Rev.LocPt.y = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].y;
                                double tmpAzim0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum]);
                                WallMemberType_Rev.TheAng = tmpAzim0 - 180;
                                if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0] != l1)
                                {
                                    MWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[0];
                                }
                                else
                                {
                                    MWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].StJdNum].EdgeWall[1];
                                }
                                for (int l2 = 0; l2 < theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWallNum; l2++)
                                {
                                    if (theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2] != l1)
                                    {
                                        int tmpWall = theWallMem_Rev.EJd[theWallMem_Rev.EWallModule[l1].EndJdNum].EdgeWall[l2];
                                        double tmpAzim1 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[l1], theWallMem_Rev.EJd[FJd]);
                                        double tmpAzim2 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[tmpWall], theWallMem_Rev.EJd[FJd]);
                                        if (Math.Abs(Math.Abs(tmpAzim2 - tmpAzim1) - 180) < 5)
                                        {
                                            LWall = tmpWall;
                                        }
                                        else
                                        {
                                            RWall = tmpWall;//垂直墙为右墙
                                        }
                                    }
                                }
                            }
                        }
                        double tmpAzi0 = MathCal.GetAzimuth(theWallMem_Rev.EWallModule[MWall], theWallMem_Rev.EJd[OJd]);
                        if (Math.Abs(tmpAzi0 - WallMemberType_Rev.TheAng + 90) < 5 || Math.Abs(Math.Abs(tmpAzi0 - WallMemberType_Rev.TheAng) - 270) < 5)
                        {
                            WallMemberType_Rev.IfMirror = false;
                        }
                        else
                        {
                            WallMemberType_Rev.IfMirror = true;
                        }
                        // B1 is LWall's width and B2 is RWall's length less half of it, the
                        // reverse of code 10's B1 and B2. B3 and H1 to H4 follow code 10.
                        WallMemberType_Rev.B1 = theWallMem_Rev.EWallModule[LWall].Width;
                        WallMemberType_Rev.B2 = Convert.ToInt32(theWallMem_Rev.EWallModule[RWall].GetWallLong() - theWallMem_Rev.EWallModule[LWall].Width / 2);
                        WallMemberType_Rev.B3 = Convert.ToInt32(theWallMem_Rev.EWallModule[MWall].GetWallLong() - theWallMem_Rev.EWallModule[LWall].Width / 2);
                        WallMemberType_Rev.H1 = Convert.ToInt32(theWallMem_Rev.EWallModule[LWall].GetWallLong() - theWallMem_Rev.EWallModule[RWall].Width / 2);
                        WallMemberType_Rev.H2 = theWallMem_Rev.EWallModule[RWall].Width;
                        // H3 is again the clear length of SWall between RWall and MWall.
                        WallMemberType_Rev.H3 = Convert.ToInt32(theWallMem_Rev.EWallModule[SWall].GetWallLong() - theWallMem_Rev.EWallModule[RWall].Width / 2 - theWallMem_Rev.EWallModule[MWall].Width / 2);
                        WallMemberType_Rev.H4 = theWallMem_Rev.EWallModule[MWall].Width;
                        WallMemberType_Rev.ifLink_L = BlockEdge[LWall];
                        // In this type, RWall's flag goes to ifLink_MD rather than ifLink_MU.
                        WallMemberType_Rev.ifLink_MD = BlockEdge[RWall];
                        WallMemberType_Rev.ifLink_RD = BlockEdge[MWall];
                        // Only LWall's EdgeList1 code depends on a length (H1 > 10); all other
                        // entries are unconditional.
                        if (WallMemberType_Rev.IfMirror == true)
                        {
                            if (wall_001001.boo_Num3 == false)
                            {
                                if (WallMemberType_Rev.H1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(19);
                                }
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList2.Add(10);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList1.Add(16);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(11);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(18);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(13);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(14);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(12);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(17);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(13);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList2.Add(12);
                            }
                            else
                            {
                                if (WallMemberType_Rev.H1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(25);
                                }
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList2.Add(26);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList1.Add(29);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(27);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(28);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(22);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(23);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(21);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(24);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(22);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList2.Add(21);
                            }
                        }
                        else
                        {
                            if (wall_001001.boo_Num3 == false)
                            {
                                if (WallMemberType_Rev.H1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(19);
                                }
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList2.Add(10);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList1.Add(16);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(11);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(18);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(14);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(12);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(13);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(17);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(12);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList2.Add(13);
                            }
                            else
                            {
                                if (WallMemberType_Rev.H1 > 10)
                                {
                                    Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList1.Add(25);
                                }
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[LWall].EdgeList2.Add(26);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList1.Add(29);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(27);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[SWall].EdgeList2.Add(28);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(23);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList1.Add(21);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[RWall].EdgeList2.Add(22);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(24);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList1.Add(21);
                                Floor_Rev[i1].WallMember_Rev[j1].EWallModule[MWall].EdgeList2.Add(22);
                            }
                        }

                    }
                    // The type object is stored on every member, including those left at TypeCode
                    // 0, replacing whatever the member held before.
                    Floor_Rev[i1].WallMember_Rev[j1].WallMemberType = WallMemberType_Rev;
                }
            }
            // Runs once after all floors, so queued Windows Forms messages are handled only after
            // the whole scan has finished.
            Forms.Application.DoEvents();     
        }
    }
}
