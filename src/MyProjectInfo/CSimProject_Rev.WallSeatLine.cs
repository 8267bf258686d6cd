/*
 * Finds, for each end of a wall of type Wall or RcWall, the stretch of its centerline that lies
 * inside whatever sits at that end node, and stores it as the wall's start or end seat line. If
 * the node carries a column, the column outline is used. Otherwise the first straight wall at the
 * node that meets this wall steeply enough supplies two lines offset by half its width. Node data
 * comes from this project's Node array; column and wall data come from Floor[floor].
 */
using System;
using MyClass;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
		//处理构造柱
		public void GetWallSeatL(CSimWall_Rev wall, int floor)
		{
			if(wall.WallType == (int)EnumWall.Wall || wall.WallType == (int)EnumWall.RcWall)
			{
				CMyLine aline = wall.GetLine();
				//A:判断是否需要处理
				for(int i = 0;i < 2; i++)
				{
					// Index into this project's Node array, taken from the start node on the first
					// pass and the end node on the second.
					int seat = 0; //存得是项目节点
					if(i == 0)
					{
						seat = wall.StJdNum;
					}
					else
					{
						seat = wall.EndJdNum;
					}
					//次节点连有构造柱的情况。
					if(this.Node[seat].ZuJd > 0)
					{
						//先获取端部的边界线
						this.Floor[floor].Column[Node[seat].ZuJd].GetOutline();
						//然后根据算法来。
						int k = 0;
						CMyPoint[] crosspoint = new CMyPoint[4];
						// Sides are tested in the order 1, 3, 2, 4, so crosspoint[0] and
						// crosspoint[1] are the first two sides hit in that order.
						if(MyMath.MathCal.IfCross(aline, this.Floor[floor].Column[Node[seat].ZuJd].Line1, true))
						{
							crosspoint[k] = MyMath.MathCal.GetLineCross(aline, this.Floor[floor].Column[Node[seat].ZuJd].Line1, 0.01);
							k++;
						}
						if (MyMath.MathCal.IfCross(aline, this.Floor[floor].Column[Node[seat].ZuJd].Line3, true))
						{
							crosspoint[k] = MyMath.MathCal.GetLineCross(aline, this.Floor[floor].Column[Node[seat].ZuJd].Line3, 0.01);
							k++;
						}
						if (MyMath.MathCal.IfCross(aline, this.Floor[floor].Column[Node[seat].ZuJd].Line2, true))
						{
							crosspoint[k] = MyMath.MathCal.GetLineCross(aline, this.Floor[floor].Column[Node[seat].ZuJd].Line2, 0.01);
							k++;
						}
						if (MyMath.MathCal.IfCross(aline, this.Floor[floor].Column[Node[seat].ZuJd].Line4, true))
						{
							crosspoint[k] = MyMath.MathCal.GetLineCross(aline, this.Floor[floor].Column[Node[seat].ZuJd].Line4, 0.01);
							k++;
						}
						// Only an exact pair of crossings sets the seat line. With zero, one,
						// three or four crossings, that end keeps its previous seat line.
						if(k == 2)
						{
							if(i == 0)
							{
								wall.StSeatL = new CMyLine(crosspoint[0], crosspoint[1]);
							}
							else
							{
								wall.EndSeatL = new CMyLine(crosspoint[0], crosspoint[1]);
							}
						}
					}
					//次节点连有墙的情况。
					else if(this.Node[seat].WallNum>0)
					{
						//进入算法
						for(int j =0;j<this.Node[seat].WallNum;j++)
						{	
							//判断是否为直线墙
							if(Math.Abs(this.Floor[floor].Wall[Node[seat].Wall[j]].HArc)<0.1)
							{
								CMyLine bb = this.Floor[floor].Wall[Node[seat].Wall[j]].GetLine();
								//计算两线夹角
								double ang1 = MyMath.MathCal.GetAng(aline);
								double ang2 = MyMath.MathCal.GetAng(bb);
								// With angles of 0 and 90, the difference is 90 and the wall
								// passes. With 10 and 170, the difference is 160 and 180−160 is
								// 20, which is below 45, so near-parallel walls are skipped.
								if(Math.Abs(ang1 - ang2) >= 45 && 180 - Math.Abs(ang1 - ang2) >= 45 )
								{
									//算法
									CMyLine co = MyMath.MathCal.GetTheLine(bb, bb.GetPoint(true), this.Floor[floor].Wall[Node[seat].Wall[j]].B / 2, 0);
									CMyLine cn = MyMath.MathCal.GetTheLine(bb, bb.GetPoint(true), this.Floor[floor].Wall[Node[seat].Wall[j]].B / 2, 1);
									// co and cn come from bb shifted by half of B with side flags
									// 0 and 1. Crossing aline with both gives the seat segment.
									var crossp1 = MyMath.MathCal.GetLineCross(aline, co, 0.01);
									var crossp2 = MyMath.MathCal.GetLineCross(aline, cn, 0.01);
									if(i == 0)
									{
										wall.StSeatL = new CMyLine(crossp1, crossp2);
									}
									else
									{
										wall.EndSeatL = new CMyLine(crossp1, crossp2);
									}
					
									// Pushing j past any wall count ends the loop, so only the
									// first qualifying wall sets the seat line.
									j = 1000;
								}
							}
						}
					}
				}
				
			}
		}

    }
}
