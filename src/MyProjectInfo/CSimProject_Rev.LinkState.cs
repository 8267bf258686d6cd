/*
 * Decides, for a wall segment or beam on one floor, which other members on that floor continue it
 * in line through a shared node. Each method reads the member's start and end node numbers from
 * Floor[FloorNum] and walks the members hung on a node through Node[...].WallEle or
 * Node[...].Beam. It compares directions with MyMath.MathCal.GetAzimuth taken at that node;
 * azimuths about 180 degrees apart mean the two members run on in line. The Get...LinkState
 * methods check both ends and report how many ends continue. GetLinkWallNum0, GetLinkWallNum and
 * GetLinkBeamNum check only the end that is not NotUseJd and return the next member and the node
 * used, so a caller can follow a chain one node at a time. All of them share a caller-owned
 * CDataContainer: a candidate counts only while IsIn reports it, and members that exactly overlap
 * the current wall, or beams of BeamType 0 or 3, are handed to DataDecrease as they are met.
 */
using System;
using System.Windows;
using MyClass;
namespace MyProjectInfo
{
    // 原构造类
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// 得到墙肢相互连接状态（改）
        /// wallNumBox的作用是不将之前已经连接的节点重复计算，LinkState、JoNum均为输出
        /// </summary>
        /// <paramref name="FloorNum">楼层号</paramref>
        /// <paramref name="WallNum">执行判断的墙号</paramref>
        /// <paramref name="LinkState">
        /// 墙与借点处相连接状态，为0则表示无连接，为1则表示执行判断的墙旁有一墙连接，
        /// 为2表明有两墙连接，此时JdNum无意义
        /// </paramref>
        /// <paramref name="JdNum">若LinkState=1时，与当前墙连接的另一墙的节点号（两墙一端的节点号）</paramref>
        /// <paramref name="wallNumBox">储存上次连接过的节点号（数据容器）</paramref>
        public void GetWallLinkState0(int FloorNum, int WallNum, ref int LinkState, ref int JdNum, ref CDataContainer wallNumBox)
        {
            // The length tiers below overwrite this before each use; the starting 20 equals the
            // tier for two long walls.
            double ang_judge = 20;
            // Only walls with |HArc| below 0.1 are examined here. Any other wall drops to the
            // final branch, which reports no link and leaves wallNumBox untouched.
            if (Math.Abs(Floor[FloorNum].WallEle[WallNum].HArc) < 0.1) //直墙段中心线
            {
                int StJdNum = Floor[FloorNum].WallEle[WallNum].StJdNum;
                int EndJdNum = Floor[FloorNum].WallEle[WallNum].EndJdNum;
                int num = 0;
                int lianjieNum = 0;
                // Scans every wall hung on the start node. A wall that shares both end nodes with
                // this one, in either order, is an overlapping copy: it is passed to DataDecrease
                // instead of being tested.
                for (int i = 0; i < Node[StJdNum].WallEleNum; i++)
                {
                    int Now_StJdNum = Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].StJdNum;
                    int Now_EndJdNum = Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].EndJdNum;

                    if (((StJdNum == Now_StJdNum && EndJdNum == Now_EndJdNum) || (StJdNum == Now_EndJdNum && EndJdNum == Now_StJdNum)) && Node[StJdNum].WallEle[i] != WallNum)
                    {
                        wallNumBox.DataDecrease(Node[StJdNum].WallEle[i]);
                    }
                    else
                    {
                        if (Node[StJdNum].WallEle[i] != WallNum)
                        {
                            // This variant has no HArc check on the neighbour, so curved
                            // neighbours are judged by the same length-based angle window.
                            CMyLine line1 = Floor[FloorNum].WallEle[WallNum].GetLine();
                            CMyLine line2 = Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].GetLine();
                            double dist1 = line1.GetLineLong();
                            double dist2 = line2.GetLineLong();
                            // The allowed deviation from a straight continuation widens as either
                            // wall gets shorter. Two walls longer than 700 give 20 degrees;
                            // otherwise the first tier the shorter wall falls into wins. For
                            // example, lengths 800 and 350 fail the 317 test, pass the 361 test
                            // and give 70 degrees.
                            if ((dist1 > 700.0) && (dist2 > 700.0)) { ang_judge = 20.0; }
                            else
                            {
                                if (dist1 <= 317.0 || dist2 <= 317.0) { ang_judge = 86.0; }
                                else
                            if (dist1 <= 361.0 || dist2 <= 361) { ang_judge = 70.0; }
                                else if (dist1 <= 391.0 || dist2 <= 391) { ang_judge = 55.0; }
                                else if (dist1 <= 501.0 || dist2 <= 501) { ang_judge = 50.0; }
                                else { ang_judge = 45.0; }
                            }
                            // Both azimuths are measured at the same node, so two walls that
                            // continue in line point away from it in opposite directions.
                            double Ang1 = MyMath.MathCal.GetAzimuth(line1, Node[StJdNum].GetPoint());
                            double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[StJdNum].GetPoint());
                            // Deviation from a straight line: azimuths 90 and 272 give |182 - 180|
                            // = 2, inside every tier, while 90 and 180 give 90, outside every
                            // tier.
                            if (Math.Abs(Math.Abs(Ang1 - Ang2) - 180.0) < ang_judge)
                            {
                                // Only a neighbour that wallNumBox still reports through IsIn is
                                // counted.
                                if (wallNumBox.IsIn(Node[StJdNum].WallEle[i]) == true)
                                {
                                    num++;
                                    // A match at the start node reports the wall's opposite end,
                                    // EndJdNum, not the node where the link was found.
                                    lianjieNum = EndJdNum;
                                    // Pushing i past the bound ends the scan. Each end therefore
                                    // adds at most one to num, so num ends as 0, 1 or 2, and
                                    // entries after the match are not visited at this node.
                                    i = Node[StJdNum].WallEleNum + 2;
                                }

                            }
                        }
                    }
                }

                // Same test at the end node; a match here sets lianjieNum to StJdNum, the far end
                // from this node.
                for (int i = 0; i < Node[EndJdNum].WallEleNum; i++)
                {
                    int Now_StJdNum = Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].StJdNum;
                    int Now_EndJdNum = Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].EndJdNum;

                    if (((StJdNum == Now_StJdNum && EndJdNum == Now_EndJdNum) || (StJdNum == Now_EndJdNum && EndJdNum == Now_StJdNum)) && Node[EndJdNum].WallEle[i] != WallNum)
                    {
                        wallNumBox.DataDecrease(Node[EndJdNum].WallEle[i]);
                    }
                    else
                    {
                        if (Node[EndJdNum].WallEle[i] != WallNum)
                        {
                            CMyLine line1 = Floor[FloorNum].WallEle[WallNum].GetLine();
                            CMyLine line2 = Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].GetLine();
                            double dist1 = line1.GetLineLong();
                            double dist2 = line2.GetLineLong();
                            if ((dist1 > 700.0) && (dist2 > 700.0)) { ang_judge = 20.0; }
                            else
                            {
                                if (dist1 <= 317.0 || dist2 <= 317.0) { ang_judge = 86.0; }
                                else
                            if (dist1 <= 361.0 || dist2 <= 361) { ang_judge = 70.0; }
                                else if (dist1 <= 391.0 || dist2 <= 391) { ang_judge = 55.0; }
                                else if (dist1 <= 501.0 || dist2 <= 501) { ang_judge = 50.0; }
                                else { ang_judge = 45.0; }
                            }

                            double Ang1 = MyMath.MathCal.GetAzimuth(line1, Node[EndJdNum].GetPoint());
                            double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[EndJdNum].GetPoint());
                            if (Math.Abs(Math.Abs(Ang1 - Ang2) - 180.0) < ang_judge)
                            {
                                if (wallNumBox.IsIn(Node[EndJdNum].WallEle[i]) == true)
                                {
                                    num++;
                                    lianjieNum = StJdNum;
                                    i = Node[EndJdNum].WallEleNum + 2;
                                }
                            }
                        }
                    }
                }
                // num 0 gives LinkState 0. num 1 puts the far end from the linked node into JdNum.
                // num 2 means links at both ends and leaves JdNum 0.
                if (num == 0) { LinkState = 0; JdNum = 0; }
                else if (num == 1) { LinkState = num; JdNum = lianjieNum; }
                else { LinkState = num; JdNum = 0; }
            }
            else
            {
                // Curved walls always come back unlinked from this variant.
                LinkState = 0;
                JdNum = 0;
            }
        }
        /// <summary>
        /// 得到墙肢相互连接状态（改）
        /// wallNumBox的作用是不将之前已经连接的节点重复计算，LinkState、JoNum均为输出
        /// </summary>
        /// <paramref name="FloorNum">楼层号</paramref>
        /// <paramref name="WallNum">执行判断的墙号</paramref>
        /// <paramref name="LinkState">
        /// 墙与借点处相连接状态，为0则表示无连接，为1则表示执行判断的墙旁有一墙连接，
        /// 为2表明有两墙连接，此时JdNum无意义
        /// </paramref>
        /// <paramref name="JdNum">若LinkState=1时，与当前墙连接的另一墙的节点号（两墙一端的节点号）</paramref>
        /// <paramref name="wallNumBox">储存上次连接过的节点号（数据容器）</paramref>
        public void GetWallLinkState(int FloorNum, int WallNum, ref int LinkState, ref int JdNum, ref CDataContainer wallNumBox)
        {
            // Straight walls are matched only against straight neighbours and curved walls only
            // against curved ones, each pair type with its own test.
            if (Math.Abs(Floor[FloorNum].WallEle[WallNum].HArc) < 0.1) //直墙段中心线
            {
                int StJdNum = Floor[FloorNum].WallEle[WallNum].StJdNum;
                int EndJdNum = Floor[FloorNum].WallEle[WallNum].EndJdNum;
                int num = 0;
                int lianjieNum = 0;
                for (int i = 0; i < Node[StJdNum].WallEleNum; i++)//起始点节点编号
                {
                    int Now_StJdNum = Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].StJdNum;
                    int Now_EndJdNum = Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].EndJdNum;

                    if (((StJdNum == Now_StJdNum && EndJdNum == Now_EndJdNum) || (StJdNum == Now_EndJdNum && EndJdNum == Now_StJdNum)) && Node[StJdNum].WallEle[i] != WallNum)
                    {
                        //StJdNum是目前墙的起始节点，EndJdNum为目前墙的终止节点
                        //Node[StJdNum].WallEleNum为目前的墙挂接的墙数量
                        //Node[StJdNum].WallEle[i]为当前WallNum挂接的第i道墙的编号
                        //Now_StJd指Node[StJdNum].WallEle[i]的墙的起始节点
                        //Now_EndJd指Node[StJdNum].WallEle[i]的墙的终止节点
                        //考虑地下室，基础顶位置和上部结构都有墙，就会从墙长数组中删去
                        wallNumBox.DataDecrease(Node[StJdNum].WallEle[i]);
                        //所以Now_StJd与Now_EndJd之间的数与目前的墙重叠，不需要算进去
                        //所以不仅要连接，还要要求两段墙不能重叠
                    }
                    else if(Node[StJdNum].WallEle[i] != WallNum
                        && Math.Abs(Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].HArc) < 0.1)
                    {
                        //如果上述情况不成立，进入判断是否斜连的情况
                        CMyLine line1 = Floor[FloorNum].WallEle[WallNum].GetLine();
                        CMyLine line2 = Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].GetLine();

                        // Unlike GetWallLinkState0, the angle window is a fixed 1 degree whatever
                        // the wall lengths, and the distance and thickness checks must pass as
                        // well.
                        double Ang1 = MyMath.MathCal.GetAzimuth(line1, Node[StJdNum].GetPoint());
                        double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[StJdNum].GetPoint());
                        double dist = MyMath.MathCal.CalDist(line1, line2, 0.001);
                        //计算两线段的距离
                        if (dist < 10.0 && Math.Abs(Math.Abs(Ang1 - Ang2) - 180.0) < 1.0
                             && MyMath.MathCal.IsNumAlmostEqual(Floor[FloorNum].WallEle[WallNum].B, Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].B, 1.0))
                        {
                            //距离10 夹角正负1 墙厚相同
                            //剪力墙有可能发生斜交，此处为判定墙之间斜交的方法
                            if (wallNumBox.IsIn(Node[StJdNum].WallEle[i]) == true)
                            {
                                num++;
                                lianjieNum = EndJdNum;
                                // Leaves the scan after the first counted wall, so the start node
                                // contributes at most one link.
                                i = Node[StJdNum].WallEleNum + 2;
                            }

                        }
                    }
                }//起始节点挂接的所有墙的连接关系的查找

                // Same checks at the end node; a counted wall here sets lianjieNum to StJdNum, the
                // far end from this node.
                for (int i = 0; i < Node[EndJdNum].WallEleNum; i++)//终止节点编号
                {
                    int Now_StJdNum = Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].StJdNum;
                    int Now_EndJdNum = Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].EndJdNum;

                    if (((StJdNum == Now_StJdNum && EndJdNum == Now_EndJdNum) || (StJdNum == Now_EndJdNum && EndJdNum == Now_StJdNum)) && Node[EndJdNum].WallEle[i] != WallNum)
                    {
                        wallNumBox.DataDecrease(Node[EndJdNum].WallEle[i]);
                    }
                    else if (Node[EndJdNum].WallEle[i] != WallNum
                        && Math.Abs(Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].HArc) < 0.1)
                    {
                        CMyLine line1 = Floor[FloorNum].WallEle[WallNum].GetLine();
                        CMyLine line2 = Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].GetLine();

                        double Ang1 = MyMath.MathCal.GetAzimuth(line1, Node[EndJdNum].GetPoint());
                        double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[EndJdNum].GetPoint());
                        double dist = MyMath.MathCal.CalDist(line1, line2, 0.001);

                        if (dist < 10.0 && Math.Abs(Math.Abs(Ang1 - Ang2) - 180.0) <= 1.0
                        && MyMath.MathCal.IsNumAlmostEqual(Floor[FloorNum].WallEle[WallNum].B, Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].B, 1.0))
                        {
                            if (wallNumBox.IsIn(Node[EndJdNum].WallEle[i]) == true)
                            {
                                num++;
                                lianjieNum = StJdNum;
                                i = Node[EndJdNum].WallEleNum + 2;
                            }
                        }
                    }
                }
                //则没有连接关系num=0
                //只有一个连接关系，num=1
                //有两个起始节点和终止节点都挂接一个墙，形成墙长发展变化，
                //lianjieNum无意义
                if (num == 0)
                {
                    LinkState = 0;
                    JdNum = 0;
                }
                else if (num == 1)
                {
                    LinkState = num;
                    JdNum = lianjieNum;
                }
                else
                {
                    LinkState = num;
                    JdNum = 0;
                }
            }
            else//弧段墙连接情况 
            {
                // Curved-wall branch: the neighbour must also be curved and have B within 1.0 of
                // this wall. There is no distance test, and the window is 60 degrees. For example,
                // azimuths 30 and 250 differ by 220, giving 40, which passes.
                int StJdNum = Floor[FloorNum].WallEle[WallNum].StJdNum;
                int EndJdNum = Floor[FloorNum].WallEle[WallNum].EndJdNum;
                int num = 0;
                int lianjieNum = 0;
                for (int i = 0; i < Node[StJdNum].WallEleNum; i++)
                {
                    int Now_StJdNum = Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].StJdNum;
                    int Now_EndJdNum = Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].EndJdNum;

                    if (((StJdNum == Now_StJdNum && EndJdNum == Now_EndJdNum) || (StJdNum == Now_EndJdNum && EndJdNum == Now_StJdNum)) && Node[StJdNum].WallEle[i] != WallNum)
                    {
                        // Overlapping copies are still passed to DataDecrease in this branch, just
                        // as in the straight branch.
                        wallNumBox.DataDecrease(Node[StJdNum].WallEle[i]);
                    }
                    else if (Node[StJdNum].WallEle[i] != WallNum && Math.Abs(Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].HArc) >= 0.1)
                    {
                        CMyLine line1 = Floor[FloorNum].WallEle[WallNum].GetLine();
                        CMyLine line2 = Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].GetLine();

                        double Ang1 = MyMath.MathCal.GetAzimuth(line1, Node[StJdNum].GetPoint());
                        double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[StJdNum].GetPoint());

                        if (Math.Abs(Math.Abs(Ang1 - Ang2) - 180.0) < 60.0 && MyMath.MathCal.IsNumAlmostEqual(Floor[FloorNum].WallEle[WallNum].B, Floor[FloorNum].WallEle[Node[StJdNum].WallEle[i]].B, 1.0))
                        {
                            if (wallNumBox.IsIn(Node[StJdNum].WallEle[i]) == true)
                            {
                                num++;
                                lianjieNum = EndJdNum;
                                // The forced loop exit again limits each end to one counted link.
                                i = Node[StJdNum].WallEleNum + 2;
                            }
                        }
                    }
                }
                for (int i = 0; i < Node[EndJdNum].WallEleNum; i++)
                {
                    int Now_StJdNum = Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].StJdNum;
                    int Now_EndJdNum = Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].EndJdNum;

                    if (((StJdNum == Now_StJdNum && EndJdNum == Now_EndJdNum) || (StJdNum == Now_EndJdNum && EndJdNum == Now_StJdNum)) && Node[EndJdNum].WallEle[i] != WallNum)
                    {
                        wallNumBox.DataDecrease(Node[EndJdNum].WallEle[i]);
                    }
                    else if (Node[EndJdNum].WallEle[i] != WallNum && Math.Abs(Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].HArc) >= 0.1)
                    {
                        CMyLine line1 = Floor[FloorNum].WallEle[WallNum].GetLine();
                        CMyLine line2 = Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].GetLine();

                        double Ang1 = MyMath.MathCal.GetAzimuth(line1, Node[EndJdNum].GetPoint());
                        double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[EndJdNum].GetPoint());

                        if (Math.Abs(Math.Abs(Ang1 - Ang2) - 180.0) <= 60.0 && MyMath.MathCal.IsNumAlmostEqual(Floor[FloorNum].WallEle[WallNum].B, Floor[FloorNum].WallEle[Node[EndJdNum].WallEle[i]].B, 1.0))
                        {
                            if (wallNumBox.IsIn(Node[EndJdNum].WallEle[i]) == true)
                            {
                                num++;
                                lianjieNum = StJdNum;
                                i = Node[EndJdNum].WallEleNum + 2;
                            }
                        }

                    }
                }
                // Same mapping from num to LinkState and JdNum as the straight branch.
                if (num == 0) { LinkState = 0; JdNum = 0; }
                else if (num == 1) { LinkState = num; JdNum = lianjieNum; }
                else { LinkState = num; JdNum = 0; }
            }
        }
        /// <summary>
        /// 得到梁相连的状态（改）
        /// </summary>
        public void GetBeamLinkState(int FloorNum, int BeamNum, ref CDataContainer BeamBox, ref int LinkState, ref int JdNum)
        {
            // Unlike the wall methods, straight and curved beams share one loop, and no pass stops
            // at the first match.
            int StJdNum = Floor[FloorNum].Beam[BeamNum].StJdNum;//当前Beam[BeamNum]的起点号
            int EndJdNum = Floor[FloorNum].Beam[BeamNum].EndJdNum;//当前Beam[BeamNum]的终点号
            int numSt = 0;//开始
            int numEnd = 0;
            int temp = 0;
            for (int i = 0; i < Node[StJdNum].BeamNum; i++)//搜寻当前Beam[BeamNum]起点所有节点挂接的梁
            {
                // Node.Beam lists beams from every floor. BeamFloor[i] keeps the scan to FloorNum,
                // and Beam[i] is then used as an index into that floor's Beam array.
                if (Node[StJdNum].BeamFloor[i] == FloorNum)
                {
                    // Beams of BeamType 0 or 3 never count as links and are handed to
                    // BeamBox.DataDecrease whenever met, including when the entry is BeamNum
                    // itself.
                    if (Floor[FloorNum].Beam[Node[StJdNum].Beam[i]].BeamType == 0
                        || Floor[FloorNum].Beam[Node[StJdNum].Beam[i]].BeamType == 3)
                        BeamBox.DataDecrease(Node[StJdNum].Beam[i]);
                    else if (Node[StJdNum].Beam[i] != BeamNum && BeamBox.IsIn(Node[StJdNum].Beam[i]) == true)
                    {
                        CMyLine line1 = Floor[FloorNum].Beam[BeamNum].GetLine();
                        CMyLine line2 = Floor[FloorNum].Beam[Node[StJdNum].Beam[i]].GetLine();
                        double Ang = MyMath.MathCal.GetAzimuth(line1, Node[StJdNum].GetPoint());
                        double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[StJdNum].GetPoint());
                        double Ang_Dif = Math.Abs(Math.Abs(Ang - Ang2) - 180.0);

                        // A beam counts if its deviation is within TotalInfo.MaxBeamAng, or if the
                        // neighbour is curved and the deviation is at most 40 degrees. If
                        // MaxBeamAng were 10, a curved neighbour 25 degrees off would still count,
                        // while a straight one would not.
                        if (Ang_Dif <= TotalInfo.MaxBeamAng
                        || (Math.Abs(Floor[FloorNum].Beam[Node[StJdNum].Beam[i]].HArc) >= 0.1 &&
                                Ang_Dif <= 40))
                        {
                            // numSt counts every matching beam at the start node, so it can exceed
                            // 1. temp holds the far end of this beam from the node that matched.
                            numSt++;
                            temp = EndJdNum;
                        }
                    }
                }
            }

            for (int i = 0; i < Node[EndJdNum].BeamNum; i++)//搜寻当前Beam[BeamNum]终点所有节点挂接的梁
            {
                if (Node[EndJdNum].BeamFloor[i] == FloorNum)
                {
                    if (Floor[FloorNum].Beam[Node[EndJdNum].Beam[i]].BeamType == 0
                        || Floor[FloorNum].Beam[Node[EndJdNum].Beam[i]].BeamType == 3)
                        BeamBox.DataDecrease(Node[EndJdNum].Beam[i]);
                    else if (Node[EndJdNum].Beam[i] != BeamNum && BeamBox.IsIn(Node[EndJdNum].Beam[i]) == true)
                    {
                        CMyLine line1 = Floor[FloorNum].Beam[BeamNum].GetLine();
                        CMyLine line2 = Floor[FloorNum].Beam[Node[EndJdNum].Beam[i]].GetLine();
                        double Ang = MyMath.MathCal.GetAzimuth(line1, Node[EndJdNum].GetPoint());
                        double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[EndJdNum].GetPoint());
                        double Ang_Dif = Math.Abs(Math.Abs(Ang - Ang2) - 180.0);
                        if (Ang_Dif <= TotalInfo.MaxBeamAng
                        || (Math.Abs(Floor[FloorNum].Beam[Node[EndJdNum].Beam[i]].HArc) >= 0.1
                        && Ang_Dif <= 40))
                        {
                            numEnd++;
                            temp = StJdNum;
                        }
                    }
                }
            }
            // Only whether each end has any match matters. No matches give 0. Matches at both ends
            // give 2 with JdNum 0. Matches at one end give 1, with JdNum set to the opposite end;
            // for example, matches only at the start node report EndJdNum.
            if (numSt == 0 && numEnd == 0)
            {
                LinkState = 0;
                JdNum = 0;
            }
            else if (numSt > 0 && numEnd > 0)
            {
                LinkState = 2;
                JdNum = 0;
            }
            else
            {
                LinkState = 1;
                JdNum = temp;
            }
        }
        //====================================================================
        /// <summary>
        /// //////////挂接墙的判断
        /// </summary>
        /// <param name="NotUseJd">初始节点。回溯与记录：判定的开始与结束</param>
        /// <param name="IfLink">墙外支出的墙数量，一般为0</param>
        /// <param name="LinkWallNum">与该墙连接的墙号</param>
        /// <param name="HaveUseJd">当前查找的那堵墙的终止节点</param>
        public void GetLinkWallNum0(int FloorNum, int WallNum, int NotUseJd, ref int IfLink, ref int LinkWallNum, ref int HaveUseJd, ref CDataContainer wallNumBox)
        {
            // The length tiers below reset this for each neighbour before it is read.
            double ang_judge = 20;
            //直墙段中心线
            int StJdNum = Floor[FloorNum].WallEle[WallNum].StJdNum;
            int EndJdNum = Floor[FloorNum].WallEle[WallNum].EndJdNum;

            //只判断一端，根据节点挂接的墙数量及墙支数自适应判断
            int NewStJdNum = 0;

            // Only the end that is not NotUseJd is scanned. When NotUseJd equals neither end, the
            // start node is used.
            if (StJdNum == NotUseJd)
            {
                NewStJdNum = EndJdNum;
            }
            else
            {
                NewStJdNum = StJdNum;
            }

            // Outputs are cleared first, so a call that finds nothing returns all three as 0.
            IfLink = 0;
            LinkWallNum = 0;
            HaveUseJd = 0;

            for (int i = 0; i < Node[NewStJdNum].WallEleNum; i++)
            {
                int Now_StJdNum = Floor[FloorNum].WallEle[Node[NewStJdNum].WallEle[i]].StJdNum;
                int Now_EndJdNum = Floor[FloorNum].WallEle[Node[NewStJdNum].WallEle[i]].EndJdNum;
                //如果这墙的两端节点都和当前墙重叠，Node[EndJdNum].WallEle[i]表示节点NewStJd所挂接的第i个墙的编号
                //如果这墙的两端节点都和当前墙重叠 且墙不等于自己 （重复计数）
                if (((StJdNum == Now_StJdNum && EndJdNum == Now_EndJdNum) || (StJdNum == Now_EndJdNum && EndJdNum == Now_StJdNum)) && Node[NewStJdNum].WallEle[i] != WallNum)
                {
                    //重叠了把重复的去掉，因为不是同一个节点(同一个墙内部)通过类似的方法去除重复计数
                    wallNumBox.DataDecrease(Node[NewStJdNum].WallEle[i]);
                }

                else if (Node[NewStJdNum].WallEle[i] != WallNum)
                {
                    // No HArc check is made here, so straight and curved walls are compared with
                    // the same length-based angle tiers as in GetWallLinkState0.
                    CMyLine line1 = Floor[FloorNum].WallEle[WallNum].GetLine();
                    CMyLine line2 = Floor[FloorNum].WallEle[Node[NewStJdNum].WallEle[i]].GetLine();
                    //1<->2
                    double dist1 = line1.GetLineLong();
                    double dist2 = line2.GetLineLong();
                    if ((dist1 > 700.0) && (dist2 > 700.0)) { ang_judge = 20.0; }
                    else
                    {
                        if (dist1 <= 317.0 || dist2 <= 317.0) { ang_judge = 86.0; }
                        else
                    if (dist1 <= 361.0 || dist2 <= 361) { ang_judge = 70.0; }
                        else if (dist1 <= 391.0 || dist2 <= 391) { ang_judge = 55.0; }
                        else if (dist1 <= 501.0 || dist2 <= 501) { ang_judge = 50.0; }
                        else { ang_judge = 45.0; }
                    }
                    // Azimuths are taken at the scanned node, so an in-line continuation shows as
                    // a difference near 180 degrees.
                    double Ang1 = MyMath.MathCal.GetAzimuth(line1, Node[NewStJdNum].GetPoint());
                    double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[NewStJdNum].GetPoint());
                    //斜交判断
                    if (Math.Abs(Math.Abs(Ang1 - Ang2) - 180.0) < ang_judge)
                    {
                        if (wallNumBox.IsIn(Node[NewStJdNum].WallEle[i]) == true)
                        {
                            // The loop exits right after, so IfLink is 0 or 1. HaveUseJd names the
                            // node where the link was found, which is the node to skip when
                            // continuing from LinkWallNum.
                            IfLink++;
                            LinkWallNum = Node[NewStJdNum].WallEle[i];
                            HaveUseJd = NewStJdNum;//NewStJdNum为节点
                            i = Node[NewStJdNum].WallEleNum + 2;
                            //条件符合，进入判断，直接赋值，结束本次判断
                        }
                    }
                }
            }
        }
        /// <summary>
        /// //////////挂接墙的判断
        /// </summary>
        /// <param name="NotUseJd">初始节点。回溯与记录：判定的开始与结束</param>
        /// <param name="IfLink">墙外支出的墙数量，一般为0</param>
        /// <param name="LinkWallNum">与该墙连接的墙号</param>
        /// <param name="HaveUseJd">当前查找的那堵墙的终止节点</param>
        public void GetLinkWallNum(int FloorNum, int WallNum, int NotUseJd, ref int IfLink, ref int LinkWallNum, ref int HaveUseJd, ref CDataContainer wallNumBox)
        {
            //直墙段中心线
            int StJdNum = Floor[FloorNum].WallEle[WallNum].StJdNum;
            int EndJdNum = Floor[FloorNum].WallEle[WallNum].EndJdNum;

            //只判断一端，根据节点挂接的墙数量及墙支数自适应判断
            int NewStJdNum = 0;

            if (StJdNum == NotUseJd)
            {
                NewStJdNum = EndJdNum;
            }
            else
            {
                NewStJdNum = StJdNum;
            }

            IfLink = 0;
            LinkWallNum = 0;
            HaveUseJd = 0;

            for (int i = 0; i < Node[NewStJdNum].WallEleNum; i++)
            {
                int Now_StJdNum = Floor[FloorNum].WallEle[Node[NewStJdNum].WallEle[i]].StJdNum;
                int Now_EndJdNum = Floor[FloorNum].WallEle[Node[NewStJdNum].WallEle[i]].EndJdNum;
                //如果这墙的两端节点都和当前墙重叠，Node[EndJdNum].WallEle[i]表示节点NewStJd所挂接的第i个墙的编号
                if (((StJdNum == Now_StJdNum && EndJdNum == Now_EndJdNum) || (StJdNum == Now_EndJdNum && EndJdNum == Now_StJdNum)) && Node[NewStJdNum].WallEle[i] != WallNum)
                {
                    //如果这墙的两端节点都和当前墙重叠 且墙不等于自己 （重复计数）
                    //重叠了把重复的去掉，因为不是同一个节点(同一个墙内部)通过类似的方法去除重复计数
                    wallNumBox.DataDecrease(Node[NewStJdNum].WallEle[i]);
                }

                // Restates the overlap condition in negated form. Only walls other than WallNum
                // that do not share both end nodes reach the geometry tests; overlapping walls
                // were passed to DataDecrease just above.
                if (Node[NewStJdNum].WallEle[i] != WallNum
                    && (StJdNum != Now_StJdNum || EndJdNum != Now_EndJdNum)//两段墙不重合
                    && (StJdNum != Now_EndJdNum || EndJdNum != Now_StJdNum))
                {
                    CMyLine line1 = Floor[FloorNum].WallEle[WallNum].GetLine();
                    CMyLine line2 = Floor[FloorNum].WallEle[Node[NewStJdNum].WallEle[i]].GetLine();
                    //1<->2
                    double Ang1 = MyMath.MathCal.GetAzimuth(line1, Node[NewStJdNum].GetPoint());
                    double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[NewStJdNum].GetPoint());
                    //斜交判断
                    double dist = MyMath.MathCal.CalDist(line1, line2, 0.001);
                    //直线段
                    if (dist < 10.0 && Math.Abs(Math.Abs(Ang1 - Ang2) - 180.0) <= 1.0
                            && MyMath.MathCal.IsNumAlmostEqual(Floor[FloorNum].WallEle[WallNum].B, Floor[FloorNum].WallEle[Node[NewStJdNum].WallEle[i]].B, 1.0))
                    {
                        // First rule, applied whatever the wall shapes: CalDist under 10, within 1
                        // degree of a straight continuation, and B values equal within 1.0.
                        if (wallNumBox.IsIn(Node[NewStJdNum].WallEle[i]) == true)
                        {
                            IfLink++;
                            LinkWallNum = Node[NewStJdNum].WallEle[i];
                            HaveUseJd = NewStJdNum;//NewStJdNum为节点
                            // Exits the scan, so at most one wall is reported and IfLink ends as 0
                            // or 1.
                            i = Node[NewStJdNum].WallEleNum + 2;
                            //条件符合，进入判断，直接赋值，结束本次判断
                        }
                    }
                    else if (Math.Abs(Floor[FloorNum].WallEle[Node[NewStJdNum].WallEle[i]].HArc) >= 0.1
                        && Math.Abs(Floor[FloorNum].WallEle[WallNum].HArc) >= 0.1
                        && MyMath.MathCal.IsNumAlmostEqual(Floor[FloorNum].WallEle[WallNum].B, Floor[FloorNum].WallEle[Node[NewStJdNum].WallEle[i]].B, 1.0)
                        && Math.Abs(Math.Abs(Ang1 - Ang2) - 180.0) <= 60.0)
                    {
                        // Second rule, reached only when the first fails: both walls curved, B
                        // equal within 1.0, and a deviation of at most 60 degrees. For example,
                        // arcs meeting at azimuths 100 and 330 differ by 230, giving 50, and link.
                        if (wallNumBox.IsIn(Node[NewStJdNum].WallEle[i]) == true)
                        {
                            IfLink++;
                            LinkWallNum = Node[NewStJdNum].WallEle[i];
                            HaveUseJd = NewStJdNum;//NewStJdNum为节点
                            i = Node[NewStJdNum].WallEleNum + 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 得到与另一个梁相连的梁的编号
        /// </summary>
        /// <param name="NotUseJd">什么节点不进行判断</param>
        /// <param name="IfLink">梁向外挂接的数量</param>
        /// <param name="HaveUseJd">从这次节点开始进行判断</param>
        public void GetLinkBeamNum(int FloorNum, int BeamNum,
            ref CDataContainer BeamBox, int NotUseJd, ref int IfLink, ref int HaveUseJd)
        {
            int StJdNum = Floor[FloorNum].Beam[BeamNum].StJdNum;
            int EndJdNum = Floor[FloorNum].Beam[BeamNum].EndJdNum;

            //只判断一端，根据节点挂接的梁数量及梁支数自适应判断
            int NewStJdNum = 0;

            // Same choice of end as the wall versions: the end other than NotUseJd, or the start
            // node when NotUseJd matches neither end.
            if (StJdNum == NotUseJd)
            {
                NewStJdNum = EndJdNum;
            }
            else
            {
                NewStJdNum = StJdNum;
            }

            // IfLink is later set to a beam number, not a count. HaveUseJd is set to the scanned
            // node on every path, even when no beam is found.
            IfLink = 0;
            HaveUseJd = 0;

            // Both running minima start at 500, above any possible deviation (at most 180), so the
            // first qualifying beam always replaces them. A minNum or minNumHArc of 0 is read as
            // no candidate.
            double minAng_judge = 500; int minNum = 0;
            double minAngHArc_judge = 500; int minNumHArc = 0;

            for (int i = 0; i < Node[NewStJdNum].BeamNum; i++)
            {
                //梁的本层界限控制
                if (Node[NewStJdNum].BeamFloor[i] == FloorNum)
                {
                    // Beams of BeamType 0 or 3 go to DataDecrease and never become candidates.
                    if (Floor[FloorNum].Beam[Node[NewStJdNum].Beam[i]].BeamType == 0
                        || Floor[FloorNum].Beam[Node[NewStJdNum].Beam[i]].BeamType == 3)
                        BeamBox.DataDecrease(Node[NewStJdNum].Beam[i]);
                    else if (Node[NewStJdNum].Beam[i] != BeamNum
                    && BeamBox.IsIn(Node[NewStJdNum].Beam[i]) == true)
                    {
                        CMyLine line1 = Floor[FloorNum].Beam[BeamNum].GetLine();
                        CMyLine line2 = Floor[FloorNum].Beam[Node[NewStJdNum].Beam[i]].GetLine();


                        // Azimuths of this beam and the candidate are both taken at the scanned
                        // node.
                        double Ang = MyMath.MathCal.GetAzimuth(line1, Node[NewStJdNum].GetPoint());
                        double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[NewStJdNum].GetPoint());
                        double Ang_Dif = Math.Abs(Math.Abs(Ang - Ang2) - 180.0);//发生非常微小的差异

                        //梁如果属于直线型梁
                        if (Ang_Dif < minAng_judge && Ang_Dif <= TotalInfo.MaxBeamAng)
                        {
                            // Straight candidate: the beam nearest to a straight continuation
                            // among those within TotalInfo.MaxBeamAng. On a tie the earlier beam
                            // is kept, because the comparison is strict.
                            minAng_judge = Ang_Dif;
                            minNum = Node[NewStJdNum].Beam[i];
                        }
                        // Curved candidate, tracked separately. Both beams must have |HArc| of at
                        // least 0.1, and the deviation may reach 80 degrees. The same beam can be
                        // best in both lists.
                        if (Ang_Dif < minAngHArc_judge
                             && Ang_Dif <= 80.0
                             && Math.Abs(Floor[FloorNum].Beam[Node[NewStJdNum].Beam[i]].HArc) >= 0.1
                             && Math.Abs(Floor[FloorNum].Beam[BeamNum].HArc) >= 0.1
                            )
                        {
                            minAngHArc_judge = Ang_Dif;
                            minNumHArc = Node[NewStJdNum].Beam[i];
                        }
                    }
                }
            }
            //梁的材料换向处理
            if (minNum != 0 && minAng_judge >= 10.0 && Node[NewStJdNum].BeamNum > 2)
            {
                // Runs only when the best straight match is 10 degrees or more off line and the
                // node has more than two beam entries, counted across all floors. If another beam
                // on this floor, still in BeamBox, lines up with minNum better than this beam
                // does, minNum is dropped. Example: this beam meets A 15 degrees off line, but A
                // meets B only 5 degrees off; 5 < 15 clears minNum.
                bool JudgeCd = true;
                for (int i = 0; i < Node[NewStJdNum].BeamNum; i++)
                {
                    if (Node[NewStJdNum].BeamFloor[i] == FloorNum
                        && Node[NewStJdNum].Beam[i] != BeamNum
                        && Node[NewStJdNum].Beam[i] != minNum
                        && BeamBox.IsIn(Node[NewStJdNum].Beam[i]) == true)
                    {
                        CMyLine line1 = Floor[FloorNum].Beam[minNum].GetLine();
                        CMyLine line2 = Floor[FloorNum].Beam[Node[NewStJdNum].Beam[i]].GetLine();
                        double Ang = MyMath.MathCal.GetAzimuth(line1, Node[NewStJdNum].GetPoint());
                        double Ang2 = MyMath.MathCal.GetAzimuth(line2, Node[NewStJdNum].GetPoint());
                        double Ang_Dif = Math.Abs(Math.Abs(Ang - Ang2) - 180.0);//发生非常微小的差异

                        // The comparison is against minNum's deviation from this beam, so only a
                        // strictly better alignment with minNum counts.
                        if (Ang_Dif < minAng_judge)
                        {
                            JudgeCd = false;
                            // One better-aligned beam is enough, so the loop exits at once.
                            i = Node[NewStJdNum].BeamNum + 2;
                        }
                    }
                }
                // With minNum cleared, the result falls back to the curved candidate, which may
                // itself be 0.
                if (JudgeCd == false) { minNum = 0; }


            }
            // A straight match takes precedence over a curved one. With neither, IfLink is 0 while
            // HaveUseJd still names the scanned node.
            if (minNum != 0)
            {
                IfLink = minNum;
                HaveUseJd = NewStJdNum;
            }
            else
            {
                IfLink = minNumHArc;
                HaveUseJd = NewStJdNum;
            }
        }
    }
}
