/*
 * Builds the per-floor calculation model of walls and their edge members from the wall and column
 * lists already held in Floor_Rev. Results go into the shared Node_Rev array and into each floor's
 * split-wall, edge-wall, shade-member and common-wall arrays. AnalyseRevit_Rev runs fixed passes
 * in order: merge wall endpoints into shared nodes and tie them to columns; estimate each wall's
 * WallLong; read parameters of matching Revit walls; set a YorG flag per wall; classify junctions
 * and split walls where others meet them; cut each split piece into members. Each pass reads what
 * earlier passes wrote (node numbers, JdStyle, widths, YorG), so the order cannot change. Arrays
 * are 1-based, grown one slot at a time with Array.Resize and slot 0 left unused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyClass;
using MyMath;
using Microsoft.Win32;
using System.Collections;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using System.Management;

namespace MyProjectInfo
{
	/// <summary>
	/// 程序算法类，主要建立工程计算模型和计算工程数据
	/// </summary>
	public partial class CSimProject_Rev
	{
		/// <summary>
		/// 根据结构的建筑模型信息，建立工程计算模型，补充工程信息
		/// </summary>
		/// <param name="wall_001001">墙前端信息类</param>
		/// <param name="plotFloor">墙后端信息类</param>
		/// <param name="IfYBZ">是否有SATWE墙信息</param>
		/// <param name="IfFloor">SATWE墙信息对应楼层层高是否一致</param>
		/// <param name="YBZPtList">SATWE剪力墙的起点集合，用于判定边缘构件起点是否有SATWE集合</param>
		/// <param name="Intensity">烈度</param>
		public void AnalyseRevit_Rev(Autodesk.Revit.DB.Document Doc, WALL001001 wall_001001, WallPlotFloorInfo plotFloor,bool IfYBZ,bool IfFloor, List<Autodesk.Revit.DB.XYZ> YBZPtList,double Intensity)
		{
			// Each pass starts by pushing its own progress text through MyWinPro.ProSet, so the
			// long run shows which stage it has reached.
			MyWinPro.ProSet(100, true, "构建墙、柱节点体系......");
			// Floors are numbered from 1. Each floor builds its own endpoint table, but merged
			// nodes are appended to the one Node_Rev array and NodeNum_Rev keeps counting across
			// floors, so node numbers of earlier floors stay valid.
			for (int i = 1; i <= FloorNum_Rev; i++)
			{
				int JdNum;
				// Every wall gives exactly two endpoints, so j is the endpoint count. Jd gets j +
				// 1 slots so that index 0 stays unused, matching the 1-based numbering used
				// everywhere in this method.
				int j = 2 * Floor_Rev[i].WallNum_Rev;
				CSimNode_Rev[] Jd = new CSimNode_Rev[j + 1];
				JdNum = 1;
				for (int k = 1; k <= Floor_Rev[i].WallNum_Rev; k++)
				{
					// Wall k's endpoints land in slots 2k-1 and 2k. Wall[0] stores the owning wall
					// index and Wall[1] stores 0 for its start or 1 for its end; the merge below
					// uses that pair to write the global node number back to the right end.
					Jd[JdNum] = new CSimNode_Rev();
					Jd[JdNum].x = Floor_Rev[i].Wall_Rev[k].Stx;
					Jd[JdNum].y = Floor_Rev[i].Wall_Rev[k].Sty;
					Jd[JdNum].Wall[0] = k;
					Jd[JdNum].Wall[1] = 0;
					// StJdNum and EndJdNum hold these local slot numbers only for now; the merge
					// loop overwrites both with global Node_Rev numbers before anything reads them
					// as nodes.
					Floor_Rev[i].Wall_Rev[k].StJdNum = JdNum;
					JdNum += 1;
					Jd[JdNum] = new CSimNode_Rev();
					Jd[JdNum].x = Floor_Rev[i].Wall_Rev[k].Endx;
					Jd[JdNum].y = Floor_Rev[i].Wall_Rev[k].Endy;
					Jd[JdNum].Wall[0] = k;
					Jd[JdNum].Wall[1] = 1;
					Floor_Rev[i].Wall_Rev[k].EndJdNum = JdNum;
					JdNum += 1;
				}
				// SetContainer(1, j) loads the endpoint slots still waiting for a node. Each outer
				// pass takes one slot, opens a new global node for it, then removes from Busy
				// every remaining slot that IfMatch reports as the same point. Coincident
				// endpoints of several walls therefore collapse into one node. Example: walls 1
				// and 2 meet at a corner, so slots 2 and 3 coincide; slot 3 is removed while slot
				// 2 is handled, and both walls end up pointing at the same node.
				CDataContainer Busy = new CDataContainer();
				Busy.SetContainer(1, j);
				while (Busy.Content > 0)
				{
					int Temp = Busy.Get();
					// The node starts with the wall of the taken endpoint; WallNum counts how many
					// walls have been written into its Wall list and is also the next free index
					// there.
					NodeNum_Rev++;
					Array.Resize(ref Node_Rev, NodeNum_Rev + 1);
					Node_Rev[NodeNum_Rev] = new CSimNode_Rev();
					Node_Rev[NodeNum_Rev].x = Jd[Temp].x;
					Node_Rev[NodeNum_Rev].y = Jd[Temp].y;
					Node_Rev[NodeNum_Rev].Wall[Node_Rev[NodeNum_Rev].WallNum] = Jd[Temp].Wall[0];
					Node_Rev[NodeNum_Rev].WallNum++;
					// Wall[1] tells which end of the owning wall this endpoint was, so only that
					// end's node number is replaced with the global one.
					if (Jd[Temp].Wall[1] == 0)
					{
						Floor_Rev[i].Wall_Rev[Jd[Temp].Wall[0]].StJdNum = NodeNum_Rev;
					}
					if (Jd[Temp].Wall[1] == 1)
					{
						Floor_Rev[i].Wall_Rev[Jd[Temp].Wall[0]].EndJdNum = NodeNum_Rev;
					}
					// The count is read once before the scan because DataDecrease shrinks Busy
					// inside the loop; a fixed bound keeps the scan from depending on removals
					// made during it.
					int busyCount = Busy.Content;
					for (int m = 1; m <= busyCount; m++)
					{
						int k1 = Busy.ShowData();
						// Each coincident endpoint adds its wall to the node's list and has its
						// own wall end renumbered, so every wall meeting at the point refers to
						// this single node.
						if (MyMath.MathCal.IfMatch(Jd[Temp], Jd[k1]))
						{
							Busy.DataDecrease(k1);
							Node_Rev[NodeNum_Rev].Wall[Node_Rev[NodeNum_Rev].WallNum] = Jd[k1].Wall[0];
							Node_Rev[NodeNum_Rev].WallNum++;
							if (Jd[k1].Wall[1] == 0)
							{
								Floor_Rev[i].Wall_Rev[Jd[k1].Wall[0]].StJdNum = NodeNum_Rev;
							}
							if (Jd[k1].Wall[1] == 1)
							{
								Floor_Rev[i].Wall_Rev[Jd[k1].Wall[0]].EndJdNum = NodeNum_Rev;
							}
						}
					}
				}
				// Ties columns to nodes. For each column, walls are scanned in order and the first
				// wall start or end node that IfIn places inside the column gets ZuJd set to the
				// column number, and the column's StJdNum points at that node. Later passes test
				// ZuJd != 0 to find nodes lying in a column, which works because column numbers
				// start at 1.
				for (int k = 1; k <= Floor_Rev[i].ColumnNum_Rev; k++)
				{
					for (int j1 = 1; j1 <= Floor_Rev[i].WallNum_Rev; j1++)
					{
						MyClass.CMyPoint point1 = new MyClass.CMyPoint();
						point1.x = Node_Rev[Floor_Rev[i].Wall_Rev[j1].StJdNum].x;
						point1.y = Node_Rev[Floor_Rev[i].Wall_Rev[j1].StJdNum].y;
						// The node's point is copied into a CMyPoint because IfIn takes the column
						// and a plain point, not a node.
						if (MyMath.MathCal.IfIn(Floor_Rev[i].Column_Rev[k], point1))
						{
							Node_Rev[Floor_Rev[i].Wall_Rev[j1].StJdNum].ZuJd = k;
							Floor_Rev[i].Column_Rev[k].StJdNum = Floor_Rev[i].Wall_Rev[j1].StJdNum;
							// Pushing j1 past WallNum_Rev ends the wall scan for this column after
							// the first hit; the check below then skips the end-point test for the
							// same wall.
							j1 = Floor_Rev[i].WallNum_Rev + 2;
						}
						if (j1 <= Floor_Rev[i].WallNum_Rev)
						{
							point1.x = Node_Rev[Floor_Rev[i].Wall_Rev[j1].EndJdNum].x;
							point1.y = Node_Rev[Floor_Rev[i].Wall_Rev[j1].EndJdNum].y;
							if (MyMath.MathCal.IfIn(Floor_Rev[i].Column_Rev[k], point1))
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j1].EndJdNum].ZuJd = k;
								// An end-point hit is also stored in the column's StJdNum, so the
								// column keeps one node whichever wall end matched.
								Floor_Rev[i].Column_Rev[k].StJdNum = Floor_Rev[i].Wall_Rev[j1].EndJdNum;
								j1 = Floor_Rev[i].WallNum_Rev + 2;
							}
						}
					}
				}
			}

			// DoEvents lets the Windows Forms message loop process pending messages, such as
			// repainting the progress display, between the long passes.
			System.Windows.Forms.Application.DoEvents();
			MyWinPro.ProSet(100, true, "计算墙肢直线长度......");
			//计算墙肢直线长度
			for (int i = 1; i <= FloorNum_Rev; i++)
			{
				// WallLong is built here for every wall: H plus half the sum of the largest B
				// among walls meeting each end, then raised if a column at an end reaches further
				// along the wall. The edge-member rules of the last pass multiply this WallLong by
				// their ratios.
				for (int j = 1; j <= Floor_Rev[i].WallNum_Rev; j++)
				{
					int temp1 = 0, temp2 = 0;
					for (int k = 1; k <= Floor_Rev[i].WallNum_Rev; k++)
					{
						// k runs over all walls on the floor; the PointStyle that GetCross returns
						// for the pair (j, k) decides which end of wall j the crossing counts for.
						if (MyMath.MathCal.IfCross(Floor_Rev[i].Wall_Rev[j], Floor_Rev[i].Wall_Rev[k]))
						{
							switch (MyMath.MathCal.GetCross(Floor_Rev[i].Wall_Rev[j], Floor_Rev[i].Wall_Rev[k]).PointStyle)
							{
								// These codes are the ones that later mark wall j's start node in
								// the junction pass, so temp1 ends as the largest B, converted to
								// int, among walls crossing j at its start.
								case 11:
								case 12:
								case 31:
								case 111:
								case 112:
								case 331:
									temp1 = Math.Max(System.Convert.ToInt32(Floor_Rev[i].Wall_Rev[k].B), temp1);
									break;
							}
							switch (MyMath.MathCal.GetCross(Floor_Rev[i].Wall_Rev[j], Floor_Rev[i].Wall_Rev[k]).PointStyle)
							{
								// These codes later mark wall j's end node, so temp2 ends as the
								// largest B among walls crossing j at its end.
								case 21:
								case 22:
								case 32:
								case 221:
								case 222:
								case 332:
									temp2 = Math.Max(System.Convert.ToInt32(Floor_Rev[i].Wall_Rev[k].B), temp2);
									break;
							}
						}
					}
					// The sum is halved with integer division. Example: H 2000, B 200 at the start
					// and B 300 at the end give WallLong = 2000 + 500 / 2 = 2250.
					Floor_Rev[i].Wall_Rev[j].WallLong = Floor_Rev[i].Wall_Rev[j].H + (temp1 + temp2) / 2; //先初始化计算长度，为截面高+截面影响区长度之和

					//下面圆形柱到墙端部 --- 计算墙的长度为墙该方向的截面边长 + 影响区左右边长之和
					MyClass.CMyLine WallLine = new MyClass.CMyLine();
					MyClass.CMyPoint CrossPt = new MyClass.CMyPoint(), NewPt = new MyClass.CMyPoint();
					// Both influence lengths are reset so the column-based estimate starts from
					// zero at each end without a column.
					temp1 = 0;//左边影响区
					temp2 = 0;//右边影响区
					WallLine.Stx = Floor_Rev[i].Wall_Rev[j].Stx;
					WallLine.Sty = Floor_Rev[i].Wall_Rev[j].Sty;
					WallLine.Endx = Floor_Rev[i].Wall_Rev[j].Endx;
					WallLine.Endy = Floor_Rev[i].Wall_Rev[j].Endy;

					// StJdNum is a global node number at this point, so the node's ZuJd tells
					// whether the wall start was found inside a column.
					int tempStartZhu = Floor_Rev[i].Wall_Rev[j].StJdNum;
					if (Node_Rev[tempStartZhu].ZuJd != 0)//左侧影响区长度
					{
						// GetOutline is called on the column before GetCross uses that column as a
						// boundary.
						Floor_Rev[i].Column_Rev[Node_Rev[tempStartZhu].ZuJd].GetOutline();

						NewPt.x = Floor_Rev[i].Wall_Rev[j].Endx;
						NewPt.y = Floor_Rev[i].Wall_Rev[j].Endy;
						// The distance is measured from the far end (the wall end point), so
						// subtracting the wall length leaves how far the column crossing lies past
						// the start along the wall line. Example: wall 3000 long, crossing 3350
						// from the end point, temp1 = 350.
						CrossPt = MyMath.MathCal.GetCross(WallLine, Floor_Rev[i].Column_Rev[Node_Rev[tempStartZhu].ZuJd], NewPt, true); //得到交点，从而顾及方向
						temp1 = System.Convert.ToInt32(MyMath.MathCal.CalDist(CrossPt, NewPt) - WallLine.GetLineLong());
					}
					int tempEndZhu = Floor_Rev[i].Wall_Rev[j].EndJdNum;
					if (Node_Rev[tempEndZhu].ZuJd != 0)
					{
						Floor_Rev[i].Column_Rev[Node_Rev[tempEndZhu].ZuJd].GetOutline();
						// Mirror of the start case: measuring from the wall start makes temp2 the
						// distance the column crossing reaches past the end point.
						NewPt.x = Floor_Rev[i].Wall_Rev[j].Stx;
						NewPt.y = Floor_Rev[i].Wall_Rev[j].Sty;
						CrossPt = MyMath.MathCal.GetCross(WallLine, Floor_Rev[i].Column_Rev[Node_Rev[tempEndZhu].ZuJd], NewPt, true);
						temp2 = System.Convert.ToInt32(MyMath.MathCal.CalDist(CrossPt, NewPt) - WallLine.GetLineLong());
					}
					// The column-based estimate replaces WallLong only when larger, so WallLong is
					// the maximum of both estimates. Example: H 2000, temp1 350 and temp2 0 give
					// 2350, which beats a B-based 2250.
					double WallLongTemp = Floor_Rev[i].Wall_Rev[j].H + temp1 + temp2;
					if (WallLongTemp > Floor_Rev[i].Wall_Rev[j].WallLong)
					{
						Floor_Rev[i].Wall_Rev[j].WallLong = WallLongTemp;
					}
				}
			}

			// Progress is refreshed before the Revit parameter pass, which can be slow because it
			// scans every wall element of the document for each model wall.
			System.Windows.Forms.Application.DoEvents();
			MyWinPro.ProSet(100, true, "补充附加信息......");
            //补充超限构件信息,多塔情况不考虑，仅考虑地下室以上部分的墙
            if (plotFloor.LevelList.Count > 2)
            {
                // Revit wall elements are collected once and rescanned for each wall of
                // Floor_Rev[1]; only the first floor's walls receive OverUc and OverNfw values
                // here.
                Autodesk.Revit.DB.FilteredElementCollector ele = new Autodesk.Revit.DB.FilteredElementCollector(Doc);
                IList<Autodesk.Revit.DB.Element> wallList = ele.OfClass(typeof(Autodesk.Revit.DB.Wall)).ToElements();
                // For each wall of Floor_Rev[1], OverUc is raised to the largest and OverNfw
                // lowered to the smallest value read from overlapping Revit walls at matched
                // levels, and then the wall's own Uc and Nfw are folded in.
                for (int i = 1; i <= Floor_Rev[1].WallNum_Rev;i++)//第一塔楼墙个数
                {
                    // overlapCount counts Revit walls at a matched level whose centreline overlaps
                    // this model wall; reaching LevelList.Count - 2 stops the search for this
                    // wall.
                    int overlapCount = 0;
                    foreach (var element in wallList)
                    {
                        // First() throws if a wall has no "模型ID_TORBELOR" parameter, so every Revit
                        // wall must carry it.
                        if (element.GetParameters("模型ID_TORBELOR").First().AsInteger() == Floor_Rev[1].Wall_Rev[i].ModelId)
                        {
							// Only elements whose name contains the literal 剪力墙 are used; others
							// are skipped even when their model id matches.
							if (element.Name.Contains("剪力墙"))
							{
								// The WALL_HEIGHT_TYPE parameter holds the id of the wall's top
								// constraint level; lt is null when that id does not resolve to a
								// Level, and then no level can match below.
								Autodesk.Revit.DB.Parameter para = element.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE);
								Autodesk.Revit.DB.Level lt = Doc.GetElement(para.AsElementId()) as Autodesk.Revit.DB.Level;

								int k;
								// Levels 1 to Count-2 are tried. Elevation is in feet, so ×304.8
								// gives millimetres, and LevelList values ×1000 are compared with
								// it, passing 100 as the tolerance argument. Example: Elevation
								// 9.8425 ft is about 3000 mm and matches a LevelList entry of 3.0.
								for (k = 1; k < plotFloor.LevelList.Count - 1; k++)//多塔中第一塔墙的层数个数，实际层数为plotFloor.LevelList.Count-1
								{
									if (lt != null && MathCal.IsNumAlmostEqual(lt.Elevation * 304.8, plotFloor.LevelList[k] * 1000, 100))//根据构件标高匹配层号
									{
										// On a match k is set to Count + 2; the loop's own k++
										// then makes it Count + 3, which ends the loop and is the
										// value tested below.
										k = plotFloor.LevelList.Count + 2;//保证线信息与某层端点线上端点信息匹配
									}
								}
								// k equals Count + 3 only after a level match; without a match the
								// loop stops at Count - 1. So this branch runs for walls whose top
								// level matched.
								if(k== plotFloor.LevelList.Count+3)//不匹配下一个构件
								{
									Autodesk.Revit.DB.Wall tempWall = element as Autodesk.Revit.DB.Wall;	//将构件制成墙体信息
									// Location is read as a LocationCurve; its two curve end
									// points, in feet, are scaled to millimetres so they compare
									// with Wall_Rev coordinates.
									LocationCurve curve = tempWall.Location as LocationCurve;	//获取墙体起点终点定位线
									MyClass.CMyLine wallLine = new MyClass.CMyLine();	//墙体定位线
									//中心线信息-单位从feet转mm
									wallLine.Stx = curve.Curve.GetEndPoint(0).X * 304.8;
									wallLine.Sty = curve.Curve.GetEndPoint(0).Y * 304.8;
									wallLine.Endx = curve.Curve.GetEndPoint(1).X * 304.8;
									wallLine.Endy = curve.Curve.GetEndPoint(1).Y * 304.8;
									// IfOverlap compares the Revit centreline with the model
									// wall's line; only a positive result counts as an overlapping
									// wall.
									if (MathCal.IfOverlap(wallLine, Floor_Rev[1].Wall_Rev[i].GetLine()) > 0)	//起始侧长度大于0
									{
										overlapCount++;
										// The 计算配筋_TORBELOR text is read. A null string skips the
										// update, while a non-null one must hold at least eight
										// comma-separated values, because token 7 is parsed as a
										// double and token 0 as an int. A shorter list makes the
										// indexing throw.
										string str1 = element.GetParameters("计算配筋_TORBELOR").First().AsString();//从已有计算控制参数中获取计算配筋
										if (str1 != null)
										{
											//通过转换从参数值中获取编辑的数组内容
											string[] tokens1 = str1.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
											//控制参数数组—若超限则以更大的轴压比与最小的墙肢号标识，显示对应状态
											Floor_Rev[1].Wall_Rev[i].OverUc = Math.Max(Floor_Rev[1].Wall_Rev[i].OverUc, Convert.ToDouble(tokens1[7]));
											// Max on the double and Min on the int keep the
											// largest OverUc and smallest OverNfw seen over all
											// overlapping Revit walls so far.
											Floor_Rev[1].Wall_Rev[i].OverNfw = Math.Min(Floor_Rev[1].Wall_Rev[i].OverNfw, Convert.ToInt32(tokens1[0]));
										}
									}
								}
								// The test sits inside the name check and runs after every
								// matching shear wall, overlapping or not. Once overlapCount
								// reaches LevelList.Count - 2, the wall's own Uc and Nfw are
								// merged and the foreach stops. Example: with 5 levels, the search
								// stops after 3 overlapping walls.
								if(overlapCount== plotFloor.LevelList.Count - 2)//墙体已经计算过最底层，即该墙体与上方塔楼连接或与上方地下车库连接，为最低层墙体
								{
									Floor_Rev[1].Wall_Rev[i].OverUc = Math.Max(Floor_Rev[1].Wall_Rev[i].OverUc, Floor_Rev[1].Wall_Rev[i].Uc);
									Floor_Rev[1].Wall_Rev[i].OverNfw = Math.Min(Floor_Rev[1].Wall_Rev[i].OverNfw, Floor_Rev[1].Wall_Rev[i].Nfw);
									break;
								}
							}
                        }
                    }
                }
            }
			// YorG is decided by three exclusive cases. With YBZ data and consistent storey
			// heights, connected walls are grouped. With YBZ data but mismatched heights, every
			// wall is set to 1. Without YBZ data, every wall is set to 0.
			if (IfYBZ && IfFloor)
			{
				//获取相连墙肢组，按组统一轴压比、层号和边缘构件类型
				for (int i = 1; i <= FloorNum_Rev; i++)
				{
					// Connected groups are found by flooding. Busy holds walls not yet grouped and
					// Busy1 holds walls of the current group still to expand. Every wall in Busy
					// that IfCross reports crossing the expanded wall moves to Busy1. A chain
					// A-B-C where only neighbours cross therefore ends up in one group.
					MyClass.CDataContainer Busy = new MyClass.CDataContainer(1, Floor_Rev[i].WallNum_Rev);
					while (Busy.Content > 0)
					{
						List<CSimWall_Rev> TempWall = new List<CSimWall_Rev>();
						MyClass.CDataContainer Busy1 = new MyClass.CDataContainer();
						Busy1.Add(Busy.Get());
						while (Busy1.Content > 0)
						{
							int i1 = Busy1.Get();
							TempWall.Add(Floor_Rev[i].Wall_Rev[i1]);
							int busyCount = Busy.Content;
							for (int j1 = 0; j1 < busyCount; j1++)
							{
								int k1 = Busy.ShowData(); //返回所需数据
								if (MyMath.MathCal.IfCross(Floor_Rev[i].Wall_Rev[i1], Floor_Rev[i].Wall_Rev[k1]))
								{
									Busy.DataDecrease(k1); //删除数组中的数据
									Busy1.Add(k1);
								}
							}
						}
						// The group takes the largest OverUc and the smallest OverNfw, with 10 as
						// the starting ceiling for the latter; YorG starts at 1 and drops to 0
						// only in the cases below.
						double dblToUC = 0;//计算轴压比
						int intToNfw = 10;
						int intYorG = 1;
						foreach (CSimWall_Rev csw in TempWall)
						{
							dblToUC = Math.Max(dblToUC, csw.OverUc);
							intToNfw = Math.Min(intToNfw, csw.OverNfw);
						}
						// Intensity is compared exactly with 9, 6, 7, 7.5, 8 and 8.5. Example:
						// group OverNfw 1, Intensity 8 and OverUc 0.15 gives YorG 0. OverNfw 1,
						// Intensity 9 and 0.15 fails the first two tests and keeps 1. OverNfw 2
						// with 0.25 gives 0.
						if (intToNfw == 1 && Intensity == 9 && dblToUC < 0.1)
						{
							intYorG = 0;
						}else if (intToNfw == 1 && (Intensity == 6 || Intensity == 7 || Intensity == 7.5 || Intensity == 8 || Intensity == 8.5) && dblToUC < 0.2)
						{
							intYorG = 0;
						} else if ((intToNfw == 2 || intToNfw == 3) && dblToUC < 0.3)
						{
							intYorG = 0;
						}
						// Every wall in the group receives the same ToUc, ToNfw and YorG, so
						// connected walls get the same edge-member treatment in the last pass.
						foreach (CSimWall_Rev csw in TempWall)
						{
							csw.ToUc = dblToUC;
							csw.ToNfw = intToNfw;
							csw.YorG = intYorG;
						}
					}
				}
			}
			else if (IfYBZ && !IfFloor)
			{
				// No grouping is done here and ToUc and ToNfw are not set; the ratio choice in the
				// last pass reads each wall's own Nfw instead in this case.
				for (int i = 1; i <= FloorNum_Rev; i++)
				{
					for (int j = 1; j <= Floor_Rev[i].WallNum_Rev; j++)
					{
						Floor_Rev[i].Wall_Rev[j].YorG = 1;
					}
				}
			}
			else if (!IfYBZ)
			{
				// Every wall is marked 0; its ends then get the reduced member sizes unless a
				// YBZPtList point lies near a split end.
				for (int i = 1; i <= FloorNum_Rev; i++)
				{
					for (int j = 1; j <= Floor_Rev[i].WallNum_Rev; j++)
					{
						Floor_Rev[i].Wall_Rev[j].YorG = 0;
					}
				}
			}

			System.Windows.Forms.Application.DoEvents();
			MyWinPro.ProSet(100, true, "正在补充节点信息......");
			//补充节点信息
			for (int i = 1; i <= FloorNum_Rev; i++)
			{
				// Classifies every node by its junction and splits walls where others meet them
				// part way; the JdStyle values written here drive the length rules of the last
				// pass. temp2 is the next free slot of this floor's M_SplitWall_Rev and advances
				// with M_SplitWallNum_Rev, which assumes that count starts at 0 for the floor.
				int temp2 = 1;
				for (int j = 1; j <= Floor_Rev[i].WallNum_Rev; j++)
				{
					// temp1 counts split nodes added to wall j and is the next free index in its
					// AddJdNum.
					int temp1 = 0;
					for (int k = 1; k <= Floor_Rev[i].WallNum_Rev; k++)
					{
						// k == j is excluded here. Every crossing with another wall raises
						// CrossWallNum, and a wall left at 0 gets JdStyle 1 on both ends below.
						if (MyMath.MathCal.IfCross(Floor_Rev[i].Wall_Rev[j], Floor_Rev[i].Wall_Rev[k]) && k != j)
						{
							Floor_Rev[i].Wall_Rev[j].CrossWallNum++;
							//此处的交点均是按墙开洞来判断的
							//截面影响区是指墙和柱的交叉影响
							int temp21 = MyMath.MathCal.GetCross(Floor_Rev[i].Wall_Rev[j], Floor_Rev[i].Wall_Rev[k]).PointStyle;
							// Codes 31 and 331 mark wall j's start node as JdStyle 4 or 8, and 32
							// and 332 do the same for its end node. Only wall j's width on that
							// side is set, to half of k's B rounded to int; for example B 200
							// gives 100.
							if (temp21 == 31)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].StJdNum].JdStyle = 4;
								Floor_Rev[i].Wall_Rev[j].StWidth = System.Convert.ToInt32(Floor_Rev[i].Wall_Rev[k].B / 2.0);
							}
							if (temp21 == 331)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].StJdNum].JdStyle = 8;
								Floor_Rev[i].Wall_Rev[j].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
							}
							if (temp21 == 32)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].EndJdNum].JdStyle = 4;
								Floor_Rev[i].Wall_Rev[j].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
							}
							if (temp21 == 332)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].EndJdNum].JdStyle = 8;
								Floor_Rev[i].Wall_Rev[j].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
							}
							// Codes 33 and 333 add a node at the crossing inside wall j. It gets
							// JdStyle 3 or 7, MidWidth of half k's B, and the ZuJd of k's start
							// node, and it is appended to j's AddJdNum. Wall k's start node and
							// start point move onto the crossing and are marked JdStyle 4 or 8,
							// with StWidth half of j's B.
							if (temp21 == 33)
							{
								NodeNum_Rev++;
								Array.Resize(ref Node_Rev, NodeNum_Rev + 1);
								Node_Rev[NodeNum_Rev] = new CSimNode_Rev();
								MyClass.CrossPoint cp1 = MyMath.MathCal.GetCross(Floor_Rev[i].Wall_Rev[j], Floor_Rev[i].Wall_Rev[k]);
								Node_Rev[NodeNum_Rev].x = cp1.x;
								Node_Rev[NodeNum_Rev].y = cp1.y;
								Node_Rev[NodeNum_Rev].z = cp1.z;
								// ZuJd is copied from k's start node before that node is moved, so
								// the new node inherits the column k's start touched.
								Node_Rev[NodeNum_Rev].ZuJd = Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].ZuJd;
								Node_Rev[NodeNum_Rev].JdStyle = 3;
								Node_Rev[NodeNum_Rev].MidWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].JdStyle = 4;
								Floor_Rev[i].Wall_Rev[k].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
								Floor_Rev[i].Wall_Rev[j].TotalAddJd++;
								Floor_Rev[i].Wall_Rev[j].AddJdNum[temp1] = NodeNum_Rev;
								temp1++;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].x = cp1.x;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].y = cp1.y;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].z = cp1.z;
								Floor_Rev[i].Wall_Rev[k].Stx = cp1.x;
								Floor_Rev[i].Wall_Rev[k].Sty = cp1.y;
								Floor_Rev[i].Wall_Rev[k].Stz = cp1.z;
							}
							if (temp21 == 333)
							{
								NodeNum_Rev++;
								Array.Resize(ref Node_Rev, NodeNum_Rev + 1);
								Node_Rev[NodeNum_Rev] = new CSimNode_Rev();
								MyClass.CrossPoint cp1 = MyMath.MathCal.GetCross(Floor_Rev[i].Wall_Rev[j], Floor_Rev[i].Wall_Rev[k]);
								Node_Rev[NodeNum_Rev].x = cp1.x;
								Node_Rev[NodeNum_Rev].y = cp1.y;
								Node_Rev[NodeNum_Rev].z = cp1.z;
								Node_Rev[NodeNum_Rev].ZuJd = Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].ZuJd;
								Node_Rev[NodeNum_Rev].JdStyle = 7;
								Node_Rev[NodeNum_Rev].MidWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].JdStyle = 8;
								Floor_Rev[i].Wall_Rev[k].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
								Floor_Rev[i].Wall_Rev[j].TotalAddJd++;
								Floor_Rev[i].Wall_Rev[j].AddJdNum[temp1] = NodeNum_Rev;
								temp1++;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].x = cp1.x;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].y = cp1.y;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].z = cp1.z;
								Floor_Rev[i].Wall_Rev[k].Stx = cp1.x;
								Floor_Rev[i].Wall_Rev[k].Sty = cp1.y;
								Floor_Rev[i].Wall_Rev[k].Stz = cp1.z;
							}
							// Codes 34 and 334 repeat the 33 and 333 steps for wall k's end: k's
							// end node and end point move to the crossing, and EndWidth takes half
							// of j's B.
							if (temp21 == 34)
							{
								NodeNum_Rev++;
								Array.Resize(ref Node_Rev, NodeNum_Rev + 1);
								Node_Rev[NodeNum_Rev] = new CSimNode_Rev();
								MyClass.CrossPoint cp1 = MyMath.MathCal.GetCross(Floor_Rev[i].Wall_Rev[j], Floor_Rev[i].Wall_Rev[k]);
								Node_Rev[NodeNum_Rev].x = cp1.x;
								Node_Rev[NodeNum_Rev].y = cp1.y;
								Node_Rev[NodeNum_Rev].z = cp1.z;
								Node_Rev[NodeNum_Rev].ZuJd = Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].ZuJd;
								Node_Rev[NodeNum_Rev].JdStyle = 3;
								Node_Rev[NodeNum_Rev].MidWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].JdStyle = 4;
								Floor_Rev[i].Wall_Rev[k].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
								Floor_Rev[i].Wall_Rev[j].TotalAddJd++;
								Floor_Rev[i].Wall_Rev[j].AddJdNum[temp1] = NodeNum_Rev;
								temp1++;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].x = cp1.x;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].y = cp1.y;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].z = cp1.z;
								Floor_Rev[i].Wall_Rev[k].Endx = cp1.x;
								Floor_Rev[i].Wall_Rev[k].Endy = cp1.y;
								Floor_Rev[i].Wall_Rev[k].Endz = cp1.z;
							}
							if (temp21 == 334)
							{
								NodeNum_Rev++;
								Array.Resize(ref Node_Rev, NodeNum_Rev + 1);
								Node_Rev[NodeNum_Rev] = new CSimNode_Rev();
								MyClass.CrossPoint cp1 = MyMath.MathCal.GetCross(Floor_Rev[i].Wall_Rev[j], Floor_Rev[i].Wall_Rev[k]);
								Node_Rev[NodeNum_Rev].x = cp1.x;
								Node_Rev[NodeNum_Rev].y = cp1.y;
								Node_Rev[NodeNum_Rev].z = cp1.z;
								Node_Rev[NodeNum_Rev].ZuJd = Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].ZuJd;
								Node_Rev[NodeNum_Rev].JdStyle = 7;
								Node_Rev[NodeNum_Rev].MidWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].JdStyle = 8;
								Floor_Rev[i].Wall_Rev[k].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
								Floor_Rev[i].Wall_Rev[j].TotalAddJd++;
								Floor_Rev[i].Wall_Rev[j].AddJdNum[temp1] = NodeNum_Rev;
								temp1++;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].x = cp1.x;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].y = cp1.y;
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].z = cp1.z;
								Floor_Rev[i].Wall_Rev[k].Endx = cp1.x;
								Floor_Rev[i].Wall_Rev[k].Endy = cp1.y;
								Floor_Rev[i].Wall_Rev[k].Endz = cp1.z;
							}
							// Code 4 adds a JdStyle 5 node at the crossing for wall j only; wall k
							// is left unchanged and no ZuJd is copied.
							if (temp21 == 4)
							{
								NodeNum_Rev++;
								Array.Resize(ref Node_Rev, NodeNum_Rev + 1);
								Node_Rev[NodeNum_Rev] = new CSimNode_Rev();
								MyClass.CrossPoint cp1 = MyMath.MathCal.GetCross(Floor_Rev[i].Wall_Rev[j], Floor_Rev[i].Wall_Rev[k]);
								Node_Rev[NodeNum_Rev].x = cp1.x;
								Node_Rev[NodeNum_Rev].y = cp1.y;
								Node_Rev[NodeNum_Rev].z = cp1.z;
								Node_Rev[NodeNum_Rev].JdStyle = 5;
								Node_Rev[NodeNum_Rev].MidWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Floor_Rev[i].Wall_Rev[j].TotalAddJd++;
								Floor_Rev[i].Wall_Rev[j].AddJdNum[temp1] = NodeNum_Rev;
								temp1++;
							}
							//End

							//边缘构件的类型是指加墙肢
							if (temp21 == 11)
							{
								// Codes 11, 111, 12, 112, 21, 221, 22 and 222 join wall ends.
								// Their last two digits pick wall j's start (1) or end (2), then
								// wall k's start or end; three-digit codes set JdStyle 6 instead
								// of 2. Each side's width becomes half the other wall's B.
								Node_Rev[Floor_Rev[i].Wall_Rev[j].StJdNum].JdStyle = 2;
								Floor_Rev[i].Wall_Rev[j].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].JdStyle = 2;
								Floor_Rev[i].Wall_Rev[k].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
							}
							if (temp21 == 111)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].StJdNum].JdStyle = 6;
								Floor_Rev[i].Wall_Rev[j].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].JdStyle = 6;
								Floor_Rev[i].Wall_Rev[k].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
							}
							if (temp21 == 12)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].StJdNum].JdStyle = 2;
								Floor_Rev[i].Wall_Rev[j].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].JdStyle = 2;
								Floor_Rev[i].Wall_Rev[k].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
							}
							if (temp21 == 112)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].StJdNum].JdStyle = 6;
								Floor_Rev[i].Wall_Rev[j].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].JdStyle = 6;
								Floor_Rev[i].Wall_Rev[k].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
							}
							if (temp21 == 21)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].EndJdNum].JdStyle = 2;
								Floor_Rev[i].Wall_Rev[j].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].JdStyle = 2;
								Floor_Rev[i].Wall_Rev[k].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
							}
							if (temp21 == 221)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].EndJdNum].JdStyle = 6;
								Floor_Rev[i].Wall_Rev[j].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].StJdNum].JdStyle = 6;
								Floor_Rev[i].Wall_Rev[k].StWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
							}
							if (temp21 == 22)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].EndJdNum].JdStyle = 2;
								Floor_Rev[i].Wall_Rev[j].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].JdStyle = 2;
								Floor_Rev[i].Wall_Rev[k].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
							}
							if (temp21 == 222)
							{
								Node_Rev[Floor_Rev[i].Wall_Rev[j].EndJdNum].JdStyle = 6;
								Floor_Rev[i].Wall_Rev[j].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[k].B) / 2.0);
								Node_Rev[Floor_Rev[i].Wall_Rev[k].EndJdNum].JdStyle = 6;
								Floor_Rev[i].Wall_Rev[k].EndWidth = System.Convert.ToInt32((Floor_Rev[i].Wall_Rev[j].B) / 2.0);
							}
							//End
						}
					}
					//这里开始往下是将八节点合成四节点
					if (Floor_Rev[i].Wall_Rev[j].CrossWallNum == 0)
					{
						// A wall that crosses nothing gets JdStyle 1 on both end nodes, the style
						// the last pass sizes with rectRatio.
						Node_Rev[Floor_Rev[i].Wall_Rev[j].StJdNum].JdStyle = 1;
						Node_Rev[Floor_Rev[i].Wall_Rev[j].EndJdNum].JdStyle = 1;
					}
					// An unsplit wall is copied whole into the split list; it keeps StWidth,
					// EndWidth, StAs and EndAs from the original wall, and OldWallNum points back
					// to j.
					if (Floor_Rev[i].Wall_Rev[j].TotalAddJd == 0)//如果这段墙没有被分割记录 均按形成一片墙汇总
					{
						Floor_Rev[i].M_SplitWallNum_Rev++;
						Array.Resize(ref Floor_Rev[i].M_SplitWall_Rev, Floor_Rev[i].M_SplitWallNum_Rev + 1);
						Floor_Rev[i].M_SplitWall_Rev[temp2] = new CSimWall_Rev();
						Floor_Rev[i].M_SplitWall_Rev[temp2].Stx = Floor_Rev[i].Wall_Rev[j].Stx;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Sty = Floor_Rev[i].Wall_Rev[j].Sty;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Stz = Floor_Rev[i].Wall_Rev[j].Stz;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Endx = Floor_Rev[i].Wall_Rev[j].Endx;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Endy = Floor_Rev[i].Wall_Rev[j].Endy;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Endz = Floor_Rev[i].Wall_Rev[j].Endz;
						Floor_Rev[i].M_SplitWall_Rev[temp2].StJdNum = Floor_Rev[i].Wall_Rev[j].StJdNum;
						Floor_Rev[i].M_SplitWall_Rev[temp2].EndJdNum = Floor_Rev[i].Wall_Rev[j].EndJdNum;
						Floor_Rev[i].M_SplitWall_Rev[temp2].WallLong = Floor_Rev[i].Wall_Rev[j].WallLong;
						Floor_Rev[i].M_SplitWall_Rev[temp2].StWidth = Floor_Rev[i].Wall_Rev[j].StWidth;
						Floor_Rev[i].M_SplitWall_Rev[temp2].EndWidth = Floor_Rev[i].Wall_Rev[j].EndWidth;
						Floor_Rev[i].M_SplitWall_Rev[temp2].StAs = Floor_Rev[i].Wall_Rev[j].StAs;
						Floor_Rev[i].M_SplitWall_Rev[temp2].EndAs = Floor_Rev[i].Wall_Rev[j].EndAs;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Ash = Floor_Rev[i].Wall_Rev[j].Ash;
						Floor_Rev[i].M_SplitWall_Rev[temp2].OldWallNum = j;
						Floor_Rev[i].M_SplitWall_Rev[temp2].B = Floor_Rev[i].Wall_Rev[j].B;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Uc = Floor_Rev[i].Wall_Rev[j].Uc;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Nfw = Floor_Rev[i].Wall_Rev[j].Nfw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].ToUc = Floor_Rev[i].Wall_Rev[j].ToUc;
						Floor_Rev[i].M_SplitWall_Rev[temp2].ToNfw = Floor_Rev[i].Wall_Rev[j].ToNfw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].YorG = Floor_Rev[i].Wall_Rev[j].YorG;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Rcw = Floor_Rev[i].Wall_Rev[j].Rcw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Fy = Floor_Rev[i].Wall_Rev[j].Fy;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Fyv = Floor_Rev[i].Wall_Rev[j].Fyv;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Fyw = Floor_Rev[i].Wall_Rev[j].Fyw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].WallLong = Floor_Rev[i].Wall_Rev[j].WallLong;
						temp2++;
					}
					else //如果该段墙被分割了，按分割的截面建立新的数组(先排序后形成大小的顺序)
					{
						// One distance slot is available for each split node of the wall.
						double[] NewArr = new double[Floor_Rev[i].Wall_Rev[j].TotalAddJd];
						// Split nodes are sorted by distance from the wall's start node with a
						// selection sort that swaps distances and node numbers together, so
						// AddJdNum ends ordered along the wall. Example: nodes found at 3000 and
						// 1200 from the start become 1200 then 3000.
						int n = Floor_Rev[i].Wall_Rev[j].TotalAddJd;
						for (int k = 0; k < n; k++)
						{
							NewArr[k] = MathCal.CalDist(Node_Rev[Floor_Rev[i].Wall_Rev[j].StJdNum], Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[k]]);
						}
						for (int k = 0; k < n; k++)
						{
							double temp = NewArr[k];
							for (int j1 = k + 1; j1 < n; j1++)
							{
								if (NewArr[j1] < temp)
								{
									temp = NewArr[j1];
									double swapDist = NewArr[k];
									NewArr[k] = NewArr[j1];
									NewArr[j1] = swapDist;
									int swapJd = Floor_Rev[i].Wall_Rev[j].AddJdNum[k];
									Floor_Rev[i].Wall_Rev[j].AddJdNum[k] = Floor_Rev[i].Wall_Rev[j].AddJdNum[j1];
									Floor_Rev[i].Wall_Rev[j].AddJdNum[j1] = swapJd;
								}
							}
						}
						// n split nodes cut the wall into n + 1 pieces, so the list grows by that
						// many slots at once and temp2 advances once per piece. With nodes at 1200
						// and 3000, the pieces run start-1200, 1200-3000 and 3000-end.
						Floor_Rev[i].M_SplitWallNum_Rev += (Floor_Rev[i].Wall_Rev[j].TotalAddJd + 1);
						Array.Resize(ref Floor_Rev[i].M_SplitWall_Rev, Floor_Rev[i].M_SplitWallNum_Rev + 1);
						//起点到第一个分割点
						Floor_Rev[i].M_SplitWall_Rev[temp2] = new CSimWall_Rev();
						Floor_Rev[i].M_SplitWall_Rev[temp2].Stx = Floor_Rev[i].Wall_Rev[j].Stx;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Sty = Floor_Rev[i].Wall_Rev[j].Sty;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Stz = Floor_Rev[i].Wall_Rev[j].Stz;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Endx = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[0]].x;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Endy = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[0]].y;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Endz = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[0]].z;
						Floor_Rev[i].M_SplitWall_Rev[temp2].StJdNum = Floor_Rev[i].Wall_Rev[j].StJdNum;
						Floor_Rev[i].M_SplitWall_Rev[temp2].EndJdNum = Floor_Rev[i].Wall_Rev[j].AddJdNum[0];
						Floor_Rev[i].M_SplitWall_Rev[temp2].WallLong = Floor_Rev[i].Wall_Rev[j].WallLong;
						Floor_Rev[i].M_SplitWall_Rev[temp2].StWidth = Floor_Rev[i].Wall_Rev[j].StWidth;
						// Only the first piece keeps the wall's StWidth and StAs. Every piece
						// keeps the whole wall's WallLong, so ratio-based member lengths later
						// come from the full wall, not the piece.
						Floor_Rev[i].M_SplitWall_Rev[temp2].StAs = Floor_Rev[i].Wall_Rev[j].StAs;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Ash = Floor_Rev[i].Wall_Rev[j].Ash;
						Floor_Rev[i].M_SplitWall_Rev[temp2].OldWallNum = j;
						Floor_Rev[i].M_SplitWall_Rev[temp2].B = Floor_Rev[i].Wall_Rev[j].B;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Uc = Floor_Rev[i].Wall_Rev[j].Uc;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Nfw = Floor_Rev[i].Wall_Rev[j].Nfw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].ToUc = Floor_Rev[i].Wall_Rev[j].ToUc;
						Floor_Rev[i].M_SplitWall_Rev[temp2].ToNfw = Floor_Rev[i].Wall_Rev[j].ToNfw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].YorG = Floor_Rev[i].Wall_Rev[j].YorG;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Rcw = Floor_Rev[i].Wall_Rev[j].Rcw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Fy = Floor_Rev[i].Wall_Rev[j].Fy;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Fyv = Floor_Rev[i].Wall_Rev[j].Fyv;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Fyw = Floor_Rev[i].Wall_Rev[j].Fyw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].WallLong = Floor_Rev[i].Wall_Rev[j].WallLong;
						temp2++;
						// Middle pieces join consecutive sorted split nodes and carry no StWidth,
						// EndWidth, StAs or EndAs.
						for (int k = 1; k < n; k++)
						{
							Floor_Rev[i].M_SplitWall_Rev[temp2] = new CSimWall_Rev();
							Floor_Rev[i].M_SplitWall_Rev[temp2].Stx = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[k - 1]].x;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Sty = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[k - 1]].y;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Stz = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[k - 1]].z;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Endx = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[k]].x;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Endy = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[k]].y;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Endz = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[k]].z;
							Floor_Rev[i].M_SplitWall_Rev[temp2].StJdNum = Floor_Rev[i].Wall_Rev[j].AddJdNum[k - 1];
							Floor_Rev[i].M_SplitWall_Rev[temp2].EndJdNum = Floor_Rev[i].Wall_Rev[j].AddJdNum[k];
							Floor_Rev[i].M_SplitWall_Rev[temp2].WallLong = Floor_Rev[i].Wall_Rev[j].WallLong;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Ash = Floor_Rev[i].Wall_Rev[j].Ash;
							Floor_Rev[i].M_SplitWall_Rev[temp2].OldWallNum = j;
							Floor_Rev[i].M_SplitWall_Rev[temp2].B = Floor_Rev[i].Wall_Rev[j].B;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Uc = Floor_Rev[i].Wall_Rev[j].Uc;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Nfw = Floor_Rev[i].Wall_Rev[j].Nfw;
							Floor_Rev[i].M_SplitWall_Rev[temp2].ToUc = Floor_Rev[i].Wall_Rev[j].ToUc;
							Floor_Rev[i].M_SplitWall_Rev[temp2].ToNfw = Floor_Rev[i].Wall_Rev[j].ToNfw;
							Floor_Rev[i].M_SplitWall_Rev[temp2].YorG = Floor_Rev[i].Wall_Rev[j].YorG;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Rcw = Floor_Rev[i].Wall_Rev[j].Rcw;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Fy = Floor_Rev[i].Wall_Rev[j].Fy;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Fyv = Floor_Rev[i].Wall_Rev[j].Fyv;
							Floor_Rev[i].M_SplitWall_Rev[temp2].Fyw = Floor_Rev[i].Wall_Rev[j].Fyw;
							Floor_Rev[i].M_SplitWall_Rev[temp2].WallLong = Floor_Rev[i].Wall_Rev[j].WallLong;
							temp2++;
						}
						//最后一个分割点到终点
						Floor_Rev[i].M_SplitWall_Rev[temp2] = new CSimWall_Rev();
						Floor_Rev[i].M_SplitWall_Rev[temp2].Stx = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[n - 1]].x;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Sty = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[n - 1]].y;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Stz = Node_Rev[Floor_Rev[i].Wall_Rev[j].AddJdNum[n - 1]].z;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Endx = Floor_Rev[i].Wall_Rev[j].Endx;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Endy = Floor_Rev[i].Wall_Rev[j].Endy;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Endz = Floor_Rev[i].Wall_Rev[j].Endz;
						Floor_Rev[i].M_SplitWall_Rev[temp2].StJdNum = Floor_Rev[i].Wall_Rev[j].AddJdNum[n - 1];
						Floor_Rev[i].M_SplitWall_Rev[temp2].EndJdNum = Floor_Rev[i].Wall_Rev[j].EndJdNum;
						Floor_Rev[i].M_SplitWall_Rev[temp2].WallLong = Floor_Rev[i].Wall_Rev[j].WallLong;
						// Only the last piece keeps the wall's EndWidth and EndAs.
						Floor_Rev[i].M_SplitWall_Rev[temp2].EndWidth = Floor_Rev[i].Wall_Rev[j].EndWidth;
						Floor_Rev[i].M_SplitWall_Rev[temp2].EndAs = Floor_Rev[i].Wall_Rev[j].EndAs;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Ash = Floor_Rev[i].Wall_Rev[j].Ash;
						Floor_Rev[i].M_SplitWall_Rev[temp2].OldWallNum = j;
						Floor_Rev[i].M_SplitWall_Rev[temp2].B = Floor_Rev[i].Wall_Rev[j].B;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Uc = Floor_Rev[i].Wall_Rev[j].Uc;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Nfw = Floor_Rev[i].Wall_Rev[j].Nfw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].ToUc = Floor_Rev[i].Wall_Rev[j].ToUc;
						Floor_Rev[i].M_SplitWall_Rev[temp2].ToNfw = Floor_Rev[i].Wall_Rev[j].ToNfw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].YorG = Floor_Rev[i].Wall_Rev[j].YorG;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Rcw = Floor_Rev[i].Wall_Rev[j].Rcw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Fy = Floor_Rev[i].Wall_Rev[j].Fy;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Fyv = Floor_Rev[i].Wall_Rev[j].Fyv;
						Floor_Rev[i].M_SplitWall_Rev[temp2].Fyw = Floor_Rev[i].Wall_Rev[j].Fyw;
						Floor_Rev[i].M_SplitWall_Rev[temp2].WallLong = Floor_Rev[i].Wall_Rev[j].WallLong;
						temp2++;
					}
				}
			}
			System.Windows.Forms.Application.DoEvents();

			int length1 = 300; //SATWE边缘构件判定点到分割墙端点距离不大于300时，判定该端点为SATWE边缘构件端点
							   //重新识别哪些分割后的墙构件为边缘构件
			for (int i = 1; i <= FloorNum_Rev; i++)
			{
				for (int j = 1; j <= Floor_Rev[i].M_SplitWallNum_Rev; j++)
				{
					// Flags are only ever set to 1 here. StYorG and EndYorG let one end of a piece
					// get full-size members even when the piece's YorG is 0.
					foreach (Autodesk.Revit.DB.XYZ ptYbz in YBZPtList)
					{
						// YBZPtList points are in feet and are scaled by 304.8 to millimetres,
						// with z set to 0 before the distance is taken.
						MyClass.CMyPoint myPt = new MyClass.CMyPoint(ptYbz.X * 304.8, ptYbz.Y * 304.8, 0);
						//若分割墙的起点在SATWE边缘构件点上，判定起点为SATWE边缘构件端点
						if (MyMath.MathCal.CalDist(myPt, Floor_Rev[i].M_SplitWall_Rev[j].GetPt(true)) <= length1)
						{
							Floor_Rev[i].M_SplitWall_Rev[j].StYorG = 1;
						}
						//若分割墙的终点在SATWE边缘构件点上，判定终点为SATWE边缘构件端点
						if (MyMath.MathCal.CalDist(myPt, Floor_Rev[i].M_SplitWall_Rev[j].GetPt(false)) <= length1)
						{
							Floor_Rev[i].M_SplitWall_Rev[j].EndYorG = 1;
						}
					}
				}
			}

			//开始补充形成连续的边缘构件计算模型
			MyWinPro.ProSet(100, true, "正在进行墙体拆分......");
			// Last pass: each split piece is cut into edge walls at its ends, optional shade
			// members next to them and a middle common wall. Which layout is used depends on how
			// the piece length compares with the lengths computed for both ends.
			for (int iField = 1; iField <= FloorNum_Rev; iField++) //对Floor循环
			{
				//每层赋值
				TotalInfo = new CSimTotalInfo_Rev();
				// temp3, temp4 and shadeNum are the next free slots in EdgeWall_Rev,
				// CommonWall_Rev and ShadeMember_Rev and advance with those counts, which assumes
				// each count starts at 0 for the floor.
				int temp3 = 1;//边缘构件计数
				int temp4 = 1;
				int shadeNum = 1;
				for (int iWall = 1; iWall <= Floor_Rev[iField].M_SplitWallNum_Rev; iWall++) //对每个分割的墙体含有起始点的墙
				{
					// tempNum and endLen are the full member extents measured from the start and
					// the end; stMinLen and endMinLen are the parts kept as edge walls. The rest,
					// up to tempNum or endLen, becomes a shade member when long enough.
					int tempNum, stMinLen, endLen, endMinLen, minLen;
					// Without YBZ data the defaults stay. Otherwise ToNfw (grouped case) or Nfw
					// picks the ratios: 0 gives 0.35 and 0.3, 1 with Intensity 9 gives 0.25 and
					// 0.2, and all other cases give 0.2 and 0.15. rectRatio serves JdStyle 1 and
					// boo_Num8 branches; flangeRatio serves the rest.
					double ratio = 0.2, rectRatio = 0.2, flangeRatio = 0.15;
					int centerstatus1 = 0, centerstatus2 = 0;
					if (IfYBZ && IfFloor)
					{
						if (Floor_Rev[iField].M_SplitWall_Rev[iWall].ToNfw == 0)
						{
							rectRatio = 0.35;
							flangeRatio = 0.3;
						}
						else if (Floor_Rev[iField].M_SplitWall_Rev[iWall].ToNfw == 1 && Intensity == 9)//九度底部1层墙
						{
							rectRatio = 0.25;
							flangeRatio = 0.2;
						}
						else if (Floor_Rev[iField].M_SplitWall_Rev[iWall].ToNfw == 1 && (Intensity == 6 || Intensity == 7 || Intensity == 7.5 || Intensity == 8 || Intensity == 8.5))//6-8度底部1层墙
						{
							rectRatio = 0.2;
							flangeRatio = 0.15;
						}
						else
						{
							rectRatio = 0.2;
							flangeRatio = 0.15;
						}
					}
					else if (IfYBZ && !IfFloor)
					{
						if (Floor_Rev[iField].M_SplitWall_Rev[iWall].Nfw == 0)
						{
							rectRatio = 0.35;
							flangeRatio = 0.3;
						}
						else if (Floor_Rev[iField].M_SplitWall_Rev[iWall].Nfw == 1 && Intensity == 9)//九度底部1层墙
						{
							rectRatio = 0.25;
							flangeRatio = 0.2;
						}
						else if (Floor_Rev[iField].M_SplitWall_Rev[iWall].Nfw == 1 && (Intensity == 6 || Intensity == 7 || Intensity == 7.5 || Intensity == 8 || Intensity == 8.5))
						{
							rectRatio = 0.2;
							flangeRatio = 0.15;
						}
						else
						{
							rectRatio = 0.2;
							flangeRatio = 0.15;
						}
					}

					//判断墙的起点是否有边缘构件
					int hc;
					// Full-size sizing applies at the start when the piece's YorG is 1 or its
					// start matched a YBZ point; otherwise the reduced rules further down apply.
					// hc holds the start node's JdStyle from the junction pass.
					if (Floor_Rev[iField].M_SplitWall_Rev[iWall].YorG == 1 || Floor_Rev[iField].M_SplitWall_Rev[iWall].StYorG == 1)
					{
						int startNode = Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum;
						hc = Node_Rev[startNode].JdStyle;
						if (hc == 1)//没有交叉墙的边缘构件
						{
							//暗柱长度取截面宽度和墙长×比例中的较大值
							ratio = rectRatio;
							// Example for JdStyle 1 with WallLong 3000, ratio 0.2 and B 200:
							// tempNum = max(400, 600, 200) = 600 and stMinLen = max(400, 300, 200)
							// = 400, each then passed through GetModule with int_Num3.
							tempNum = Math.Max(400, Convert.ToInt32(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong));
							tempNum = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B), tempNum);
							tempNum = MathCal.GetModule((double)tempNum, wall_001001.int_Num3);//向上取整
							stMinLen = Math.Max(400, Convert.ToInt32(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong / 2.0));
							stMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B), stMinLen);
							stMinLen = MathCal.GetModule((double)stMinLen, wall_001001.int_Num3);//向上取整
						}
						else if (hc == 2)//只有墙和墙相连
						{
							ratio = flangeRatio;
							// Lengths count from the wall node, so StWidth is added after
							// GetModule acts on the part beyond it. Example: StWidth 100, WallLong
							// 4000, ratio 0.15, B 200: candidates are 400, GetModule(400) + 100,
							// and 300. stMinLen = max(300, 400) = 400 before GetModule with
							// int_Num4.
							tempNum = Math.Max(Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth + 300, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num4) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
							tempNum = Math.Max(tempNum, Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth));
							stMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, 300 + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
							stMinLen = MathCal.GetModule((double)stMinLen, wall_001001.int_Num4);//向上取整
						}
						else if (hc == 3)//Tslj
						{
							ratio = flangeRatio;
							// JdStyle 3 and 5 nodes sit inside a wall, so MidWidth replaces
							// StWidth and no GetModule is applied. Example: MidWidth 100 and B 200
							// give tempNum = max(400, 500) = 500 and stMinLen = max(300, 400) =
							// 400.
							tempNum = Math.Max(Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth + 300, Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth + Convert.ToInt32(2.0 * Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
							stMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth, 300 + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth);
						}
						else if (hc == 4) //4与6可合并
						{
							ratio = flangeRatio;
							// JdStyle 4 uses the JdStyle 2 rule; the operands of the last Max are
							// only swapped, so the value is the same.
							tempNum = Math.Max(Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth + 300, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num4) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
							tempNum = Math.Max(tempNum, Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth + Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
							stMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, 300 + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
							stMinLen = MathCal.GetModule((double)stMinLen, wall_001001.int_Num4);
						}
						else if (hc == 5)//TslA
						{
							ratio = flangeRatio;
							tempNum = Math.Max(Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth + 300, Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth + Convert.ToInt32(2.0 * Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
							stMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth, 300 + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth);
						}
						else if (hc == 6)
						{
							// boo_Num8 switches JdStyle 6 between the rectRatio rule, rounded with
							// int_Num3 after removing 2·StWidth, and the flangeRatio JdStyle 2
							// rule rounded with int_Num4. Example with boo_Num8, StWidth 100,
							// WallLong 3000 and B 200: tempNum is the largest of GetModule(200),
							// GetModule(400) and GetModule(0), plus 100.
							if (wall_001001.boo_Num8) //一字型暗柱可以与另一方向墙合并
							{
								ratio = rectRatio;
								tempNum = Math.Max(MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);//向上取整
								tempNum = Math.Max(MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, tempNum);
								stMinLen = Math.Max(MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong / 2.0 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
								stMinLen = Math.Max(MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, stMinLen);
								stMinLen = MathCal.GetModule((double)stMinLen, wall_001001.int_Num3);//向上取整
							}
							else
							{
								ratio = flangeRatio;
								tempNum = Math.Max(Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth + 300, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num4) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
								tempNum = Math.Max(tempNum, Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth));
								stMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, 300 + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
								stMinLen = MathCal.GetModule((double)stMinLen, wall_001001.int_Num4);//向上取整
							}
						}
						else if (hc == 7)
						{
							ratio = flangeRatio;
							// For JdStyle 7, boo_Num0 takes priority and gives MidWidth + B.
							// boo_Num1 gives MidWidth alone and sets centerstatus1. With neither
							// set, the JdStyle 3 rule applies.
							if (wall_001001.boo_Num0)
							{
								tempNum = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth + Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B);
								stMinLen = tempNum;
							}
							else if (wall_001001.boo_Num1)
							{
								centerstatus1 = 1;
								tempNum = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth;
								stMinLen = tempNum;
							}
							else
							{
								tempNum = Math.Max(Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth + 300, Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth + Convert.ToInt32(2.0 * Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
								stMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth, 300 + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth);
							}
						}
						else
						{
							// Any JdStyle other than 1 to 7, 8 included, uses the JdStyle 6 rule.
							if (wall_001001.boo_Num8)
							{
								ratio = rectRatio;
								tempNum = Math.Max(MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
								tempNum = Math.Max(MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, tempNum);
								stMinLen = Math.Max(MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong / 2.0 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
								stMinLen = Math.Max(MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, stMinLen);
								stMinLen = MathCal.GetModule((double)stMinLen, wall_001001.int_Num3);
							}
							else
							{
								ratio = flangeRatio;
								tempNum = Math.Max(Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth + 300, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num4) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
								tempNum = Math.Max(tempNum, Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth + Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
								stMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, 300 + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
								stMinLen = MathCal.GetModule((double)stMinLen, wall_001001.int_Num4);
							}
						}
						//墙起点与柱相连时，按柱截面内的墙段长度修正暗柱长度
						MyClass.CMyLine wallLine = new MyClass.CMyLine();
						MyClass.CMyPoint CrossPt1 = new MyClass.CMyPoint(), CrossPt2 = new MyClass.CMyPoint(), NewPt2 = new MyClass.CMyPoint();
						wallLine.Stx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx;
						wallLine.Sty = Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty;
						wallLine.Endx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx;
						wallLine.Endy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy;
						NewPt2.x = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].x;
						NewPt2.y = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].y;
						// A column at the start overrides the junction-based lengths. CrossPt1 and
						// CrossPt2 are the two GetCross results of the piece line against the
						// column, taken towards NewPt2, the end node, and columnLen is their
						// distance.
						int tempStartZhu = Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum;
						if (Node_Rev[tempStartZhu].ZuJd != 0)
						{
							// Columns whose shorter side is under twice the wall's B use rectRatio
							// and int_Num3 when boo_Num8 is set; every other column end uses
							// flangeRatio, a 300 minimum past CrossPt1, and int_Num4.
							int columnMin = Math.Min(Floor_Rev[iField].Column_Rev[Node_Rev[tempStartZhu].ZuJd].B, Floor_Rev[iField].Column_Rev[Node_Rev[tempStartZhu].ZuJd].H);
							if (columnMin < 2.0 * Floor_Rev[iField].M_SplitWall_Rev[iWall].B && wall_001001.boo_Num8)
							{
								ratio = rectRatio;
								CrossPt1 = MyMath.MathCal.GetCross(wallLine, Floor_Rev[iField].Column_Rev[Node_Rev[tempStartZhu].ZuJd], NewPt2, false);
								CrossPt2 = MyMath.MathCal.GetCross(wallLine, Floor_Rev[iField].Column_Rev[Node_Rev[tempStartZhu].ZuJd], NewPt2, true);
								double columnLen = MyMath.MathCal.CalDist(CrossPt1, CrossPt2);
								double needLen = Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong * ratio;
								// If the column already covers needLen, the member runs from the
								// piece start to CrossPt1; otherwise the missing length, rounded
								// with int_Num3, is added. Example: WallLong 4000 and ratio 0.2
								// give needLen 800; columnLen 500 adds GetModule(300).
								if (columnLen >= needLen)
								{
									tempNum = Convert.ToInt32(MyMath.MathCal.CalDist(Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx, Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty, 0, CrossPt1.x, CrossPt1.y, 0));
								}
								else
								{
									tempNum = Convert.ToInt32(MyMath.MathCal.CalDist(Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx, Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty, 0, CrossPt1.x, CrossPt1.y, 0) + MathCal.GetModule(needLen - columnLen, wall_001001.int_Num3));
								}
								tempNum = MathCal.GetModule((double)tempNum, wall_001001.int_Num3);
								// stMinLen equals tempNum, so tempNum - stMinLen is 0 and a start
								// shade member can appear only if int_Num2 is not positive.
								stMinLen = tempNum;
							}
							else
							{
								ratio = flangeRatio;
								CrossPt1 = MyMath.MathCal.GetCross(wallLine, Floor_Rev[iField].Column_Rev[Node_Rev[tempStartZhu].ZuJd], NewPt2, false);
								CrossPt2 = MyMath.MathCal.GetCross(wallLine, Floor_Rev[iField].Column_Rev[Node_Rev[tempStartZhu].ZuJd], NewPt2, true);
								double columnLen = MyMath.MathCal.CalDist(CrossPt1, CrossPt2);
								double needLen = Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong * ratio;
								// Example with ratio 0.15 and WallLong 5000, so needLen is 750.
								// columnLen 400 gives 750 > 700, so tempNum is GetModule(350) plus
								// the start-to-CrossPt1 distance. columnLen 500 gives 300 plus
								// that distance.
								if (needLen > columnLen + 300)
								{
									tempNum = Convert.ToInt32(needLen - columnLen);
									tempNum = MathCal.GetModule((double)tempNum, wall_001001.int_Num4);
									tempNum += Convert.ToInt32(MyMath.MathCal.CalDist(Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx, Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty, 0, CrossPt1.x, CrossPt1.y, 0));
								}
								else
								{
									tempNum = 300 + Convert.ToInt32(MyMath.MathCal.CalDist(Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx, Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty, 0, CrossPt1.x, CrossPt1.y, 0));
								}
								tempNum = MathCal.GetModule((double)tempNum, wall_001001.int_Num4);
								stMinLen = tempNum;
							}
						}
					}
					else//墙的起点无边缘构件，则生成一空点设为边缘构件（单向悬挑墙等）
					{
						// Reduced rules for an end that needs no full member: lengths ignore
						// WallLong and stMinLen always equals tempNum. Ends inside a wall or at a
						// column set centerstatus1, which later marks the start edge wall with
						// YorNYz = 1.
						hc = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].JdStyle;
						if (hc == 1)
						{
							tempNum = Math.Max(400, Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B)); //简化规范考虑，只按墙肢宽度考虑判定暗柱长度
							tempNum = MathCal.GetModule((double)tempNum, wall_001001.int_Num3);//向上取整
							stMinLen = tempNum;
						}
						else if (hc == 2)
						{
							// A wall-to-wall junction keeps StWidth + 300 with no GetModule;
							// StWidth 100 gives 400.
							tempNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth + 300;
							stMinLen = tempNum;
						}
						else if (hc == 3)
						{
							// At a JdStyle 3 node the member is only MidWidth long, half the B of
							// the crossing wall, and centerstatus1 flags it.
							centerstatus1 = 1;
							tempNum = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth;
							stMinLen = tempNum;
						}
						else if (hc == 4)
						{
							tempNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth + 300;
							stMinLen = tempNum;
						}
						else if (hc == 5)
						{
							tempNum = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth + 300;
							stMinLen = tempNum;
						}
						else if (hc == 6)
						{
							if (wall_001001.boo_Num8) //一字型暗柱可以与另一方向墙合并
							{
								// Example with StWidth 100 and B 200: GetModule(200) + 100 is
								// compared with GetModule(0) + 100, both with int_Num3, and the
								// larger is kept.
								tempNum = MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth;
								tempNum = Math.Max(tempNum, MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
								stMinLen = tempNum;
							}
							else
							{
								tempNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth + 300;
								stMinLen = tempNum;
							}
						}
						else if (hc == 7)
						{
							if (wall_001001.boo_Num0)
							{
								tempNum = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth + Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B);
								stMinLen = tempNum;
							}
							else if (wall_001001.boo_Num1)
							{
								centerstatus1 = 1;
								tempNum = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth;
								stMinLen = tempNum;
							}
							else
							{
								// Without boo_Num0, both remaining JdStyle 7 cases give MidWidth
								// and set centerstatus1.
								centerstatus1 = 1;
								tempNum = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].MidWidth;
								stMinLen = tempNum;
							}
						}
						else
						{
							if (wall_001001.boo_Num8)
							{
								tempNum = MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth;
								tempNum = Math.Max(tempNum, MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth);
								stMinLen = tempNum;
							}
							else
							{
								tempNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].StWidth + 300;
								stMinLen = tempNum;
							}
						}
						//墙起点与柱相连时，取柱边到墙起点的距离
						MyClass.CMyLine wallLine = new MyClass.CMyLine();
						MyClass.CMyPoint CrossPt1 = new MyClass.CMyPoint(), NewPt2 = new MyClass.CMyPoint();
						wallLine.Stx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx;
						wallLine.Sty = Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty;
						wallLine.Endx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx;
						wallLine.Endy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy;
						NewPt2.x = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].x;
						NewPt2.y = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].y;
						int tempStartZhu = Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum;
						// At a column the member is just the distance from the piece start to
						// CrossPt1, replacing the junction value and setting centerstatus1.
						if (Node_Rev[tempStartZhu].ZuJd != 0)
						{
							CrossPt1 = MyMath.MathCal.GetCross(wallLine, Floor_Rev[iField].Column_Rev[Node_Rev[tempStartZhu].ZuJd], NewPt2, false);
							double jll = MyMath.MathCal.CalDist(CrossPt1.x, CrossPt1.y, 0, Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx, Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty, 0);
							tempNum = Convert.ToInt32(jll);
							centerstatus1 = 1;
							stMinLen = tempNum;
						}
					}
					//判断墙体的终点是否有边缘构件，若有，判断端点类型是否为边缘构件
					//若分割墙的终点位置与SATWE的边缘构件端点重合则也需要识别
					if (Floor_Rev[iField].M_SplitWall_Rev[iWall].YorG == 1 || Floor_Rev[iField].M_SplitWall_Rev[iWall].EndYorG == 1)
					{
						// The end mirrors the start: the same rules use EndWidth, the end node's
						// MidWidth and EndYorG, yield endLen and endMinLen, and centerstatus2
						// marks the end edge wall.
						hc = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].JdStyle;
						if (hc == 1)
						{
							ratio = rectRatio;
							endLen = Math.Max(400, Convert.ToInt32(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong));
							endLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B), endLen);
							endLen = MathCal.GetModule((double)endLen, wall_001001.int_Num3);//向上取整
							endMinLen = Math.Max(400, Convert.ToInt32(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong / 2.0));
							endMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B), endMinLen);
							endMinLen = MathCal.GetModule((double)endMinLen, wall_001001.int_Num3);//向上取整
						}
						else if (hc == 2)//只有墙和墙相连
						{
							ratio = flangeRatio;
							endLen = Math.Max(Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth + 300, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num4) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
							endLen = Math.Max(endLen, Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth));
							endMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, 300 + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
							endMinLen = MathCal.GetModule((double)endMinLen, wall_001001.int_Num4);//向上取整
						}
						else if (hc == 3)
						{
							ratio = flangeRatio;
							endLen = Math.Max(Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth + 300, Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth + Convert.ToInt32(2.0 * Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
							endMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth, 300 + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth);
						}
						else if (hc == 4)
						{
							ratio = flangeRatio;
							endLen = Math.Max(Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth + 300, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num4) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
							endLen = Math.Max(endLen, Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth + Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
							endMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, 300 + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
							endMinLen = MathCal.GetModule((double)endMinLen, wall_001001.int_Num4);//向上取整
						}
						else if (hc == 5)
						{
							ratio = flangeRatio;
							endLen = Math.Max(Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth + 300, Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth + Convert.ToInt32(2.0 * Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
							endMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth, 300 + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth);

						}
						else if (hc == 6)
						{
							if (wall_001001.boo_Num8) //一字型暗柱可以与另一方向墙合并
							{
								ratio = rectRatio;
								endLen = Math.Max(MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
								endLen = Math.Max(MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, endLen);
								endMinLen = Math.Max(MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong / 2.0 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
								endMinLen = Math.Max(MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, endMinLen);
								endMinLen = MathCal.GetModule((double)endMinLen, wall_001001.int_Num3);//向上取整
							}
							else
							{
								ratio = flangeRatio;
								endLen = Math.Max(Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth + 300, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num4) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
								endLen = Math.Max(endLen, Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth));
								endMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, 300 + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
								endMinLen = MathCal.GetModule((double)endMinLen, wall_001001.int_Num4);//向上取整
							}
						}
						else if (hc == 7)
						{
							ratio = flangeRatio;
							if (wall_001001.boo_Num0)
							{
								endLen = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth + Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B);
								endMinLen = endLen;
							}
							else if (wall_001001.boo_Num1)
							{
								centerstatus2 = 1;
								endLen = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth;
								endMinLen = endLen;
							}
							else
							{
								endLen = Math.Max(Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth + 300, Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth + Convert.ToInt32(2.0 * Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
								endMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth, 300 + Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth);
							}
						}
						else
						{
							if (wall_001001.boo_Num8)
							{
								ratio = rectRatio;
								endLen = Math.Max(MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
								endLen = Math.Max(MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, endLen);
								endMinLen = Math.Max(MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong / 2.0 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
								endMinLen = Math.Max(MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, endMinLen);
								endMinLen = MathCal.GetModule((double)endMinLen, wall_001001.int_Num3);
							}
							else
							{
								ratio = flangeRatio;
								endLen = Math.Max(Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth + 300, MathCal.GetModule(ratio * Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num4) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
								endLen = Math.Max(endLen, Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth + Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
								endMinLen = Math.Max(Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, 300 + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
								endMinLen = MathCal.GetModule((double)endMinLen, wall_001001.int_Num4);
							}
						}
						//墙终点与柱相连时，按柱截面内的墙段长度修正暗柱长度
						MyClass.CMyLine wallLine = new MyClass.CMyLine();
						MyClass.CMyPoint CrossPt1 = new MyClass.CMyPoint(), CrossPt2 = new MyClass.CMyPoint(), NewPt1 = new MyClass.CMyPoint();
						// ratio is reset to flangeRatio so the column correction below uses it
						// unless the thin-column case switches to rectRatio.
						ratio = flangeRatio;
						wallLine.Stx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx;
						wallLine.Sty = Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty;
						wallLine.Endx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx;
						wallLine.Endy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy;
						NewPt1.x = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].x;
						NewPt1.y = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].y;
						int tempEndZhu = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum;
						// Same column correction as at the start, measured from the piece end
						// point towards NewPt1, the start node.
						if (Node_Rev[tempEndZhu].ZuJd != 0)
						{
							int columnMin = Math.Min(Floor_Rev[iField].Column_Rev[Node_Rev[tempEndZhu].ZuJd].B, Floor_Rev[iField].Column_Rev[Node_Rev[tempEndZhu].ZuJd].H);
							if (columnMin < 2.0 * Floor_Rev[iField].M_SplitWall_Rev[iWall].B && wall_001001.boo_Num8)
							{
								ratio = rectRatio;
								CrossPt1 = MyMath.MathCal.GetCross(wallLine, Floor_Rev[iField].Column_Rev[Node_Rev[tempEndZhu].ZuJd], NewPt1, false);
								CrossPt2 = MyMath.MathCal.GetCross(wallLine, Floor_Rev[iField].Column_Rev[Node_Rev[tempEndZhu].ZuJd], NewPt1, true);
								double columnLen = MyMath.MathCal.CalDist(CrossPt1, CrossPt2);
								double needLen = Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong * ratio;
								if (columnLen >= needLen)
								{
									endLen = Convert.ToInt32(MyMath.MathCal.CalDist(Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx, Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy, 0, CrossPt1.x, CrossPt1.y, 0));
								}
								else
								{
									endLen = Convert.ToInt32(MyMath.MathCal.CalDist(Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx, Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy, 0, CrossPt1.x, CrossPt1.y, 0) + MathCal.GetModule(needLen - columnLen, wall_001001.int_Num3));
								}
								endLen = MathCal.GetModule((double)endLen, wall_001001.int_Num3);
								endMinLen = endLen;
							}
							else
							{
								CrossPt1 = MyMath.MathCal.GetCross(wallLine, Floor_Rev[iField].Column_Rev[Node_Rev[tempEndZhu].ZuJd], NewPt1, false);
								CrossPt2 = MyMath.MathCal.GetCross(wallLine, Floor_Rev[iField].Column_Rev[Node_Rev[tempEndZhu].ZuJd], NewPt1, true);
								double columnLen = MyMath.MathCal.CalDist(CrossPt1, CrossPt2);
								double needLen = Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong * ratio;
								if (needLen > columnLen + 300)
								{
									endLen = Convert.ToInt32(needLen - columnLen);
									endLen = MathCal.GetModule((double)endLen, wall_001001.int_Num4);
									endLen += Convert.ToInt32(MyMath.MathCal.CalDist(Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx, Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy, 0, CrossPt1.x, CrossPt1.y, 0));
								}
								else
								{
									endLen = Convert.ToInt32(300 + MyMath.MathCal.CalDist(Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx, Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy, 0, CrossPt1.x, CrossPt1.y, 0));
								}
								endLen = MathCal.GetModule((double)endLen, wall_001001.int_Num4);
								endMinLen = endLen;
							}
						}
					}
					else
					{
						// Reduced end rules mirror the start ones, and endMinLen always equals
						// endLen.
						hc = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].JdStyle;
						if (hc == 1)//没有交叉墙的边缘构件
						{
							endLen = Math.Max(400, Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B));
							endLen = MathCal.GetModule((double)endLen, wall_001001.int_Num3);//向上取整
							endMinLen = endLen;
						}
						else if (hc == 2)//只有墙和墙相连
						{
							endLen = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth + 300;
							endMinLen = endLen;
						}
						else if (hc == 3)//Tslj
						{
							centerstatus2 = 1;
							endLen = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth;
							endMinLen = endLen;
						}
						else if (hc == 4) //4与6可合并
						{
							endLen = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth + 300;
							endMinLen = endLen;
						}
						else if (hc == 5)//TslA
						{
							endLen = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth + 300;
							endMinLen = endLen;
						}
						else if (hc == 6)
						{
							if (wall_001001.boo_Num8) //一字型暗柱可以与另一方向墙合并
							{
								endLen = MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth;
								endLen = Math.Max(endLen, MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
								endMinLen = endLen;
							}
							else
							{
								endLen = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth + 300;
								endMinLen = endLen;
							}
						}
						else if (hc == 7)
						{
							if (wall_001001.boo_Num0)
							{
								endLen = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth + Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B);
								endMinLen = endLen;
							}
							else if (wall_001001.boo_Num1)
							{
								centerstatus2 = 1;
								endLen = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth;
								endMinLen = endLen;
							}
							else
							{
								centerstatus2 = 1;
								endLen = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].MidWidth;
								endMinLen = endLen;
							}
						}
						else
						{
							if (wall_001001.boo_Num8)
							{
								endLen = MathCal.GetModule(400 - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth;
								endLen = Math.Max(endLen, MathCal.GetModule(Floor_Rev[iField].M_SplitWall_Rev[iWall].B - 2 * Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth, wall_001001.int_Num3) + Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth);
								endMinLen = endLen;
							}
							else
							{
								endLen = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndWidth + 300;
								endMinLen = endLen;
							}
						}

						//墙终点与柱相连时，取柱边到墙终点的距离
						MyClass.CMyLine wallLine = new MyClass.CMyLine();
						MyClass.CMyPoint CrossPt2 = new MyClass.CMyPoint(), NewPt1 = new MyClass.CMyPoint();
						wallLine.Stx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx;
						wallLine.Sty = Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty;
						wallLine.Endx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx;
						wallLine.Endy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy;
						NewPt1.x = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].x;
						NewPt1.y = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].y;
						int tempEndZhu = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum;
						if (Node_Rev[tempEndZhu].ZuJd != 0)
						{
							// The distance from the piece end to the GetCross result replaces
							// endLen and endMinLen.
							CrossPt2 = MyMath.MathCal.GetCross(wallLine, Floor_Rev[iField].Column_Rev[Node_Rev[tempEndZhu].ZuJd], NewPt1, false);
							double jll = MyMath.MathCal.CalDist(CrossPt2.x, CrossPt2.y, 0, Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx, Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy, 0);
							endLen = Convert.ToInt32(jll);
							centerstatus2 = 1;//此步意味着暗柱被削去了准备出中间边缘构件
							endMinLen = endLen;
						}
					}

					// minLen is the smallest piece that can hold both end edge walls plus
					// int_Num0. Example: stMinLen 400, endMinLen 400 and int_Num0 200 give 1000.
					minLen = stMinLen + endMinLen + wall_001001.int_Num0;

					// hc is reused for the piece length between its start and end nodes, rounded
					// to int by Convert.ToInt32.
					hc = Convert.ToInt32(MathCal.CalDist(Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].x, Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].y, 0, Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].x, Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].y, 0));

					//暗柱长度小于最小暗柱长度
					if (hc < minLen)
					{
						// A piece shorter than minLen becomes one edge wall copied from the split
						// piece, with no new nodes; StWidth and EndWidth are not copied. Example:
						// 900 < 1000 keeps the whole piece as one edge wall.
						Floor_Rev[iField].EdgeWallNum_Rev++;
						Array.Resize(ref Floor_Rev[iField].EdgeWall_Rev, Floor_Rev[iField].EdgeWallNum_Rev + 1);
						Floor_Rev[iField].EdgeWall_Rev[temp3] = new CSimWall_Rev();
						Floor_Rev[iField].EdgeWall_Rev[temp3].StJdNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum;
						Floor_Rev[iField].EdgeWall_Rev[temp3].EndJdNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Stx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Sty = Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Stz = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stz;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Endx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Endy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Endz = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endz;
						Floor_Rev[iField].EdgeWall_Rev[temp3].StAs = Floor_Rev[iField].M_SplitWall_Rev[iWall].StAs;
						Floor_Rev[iField].EdgeWall_Rev[temp3].EndAs = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndAs;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Ash = Floor_Rev[iField].M_SplitWall_Rev[iWall].Ash;
						Floor_Rev[iField].EdgeWall_Rev[temp3].ShortOrN = Floor_Rev[iField].M_SplitWall_Rev[iWall].ShortOrN;
						Floor_Rev[iField].EdgeWall_Rev[temp3].B = Floor_Rev[iField].M_SplitWall_Rev[iWall].B;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Uc = Floor_Rev[iField].M_SplitWall_Rev[iWall].Uc;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Nfw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Nfw;
						Floor_Rev[iField].EdgeWall_Rev[temp3].ToUc = Floor_Rev[iField].M_SplitWall_Rev[iWall].ToUc;
						Floor_Rev[iField].EdgeWall_Rev[temp3].ToNfw = Floor_Rev[iField].M_SplitWall_Rev[iWall].ToNfw;
						Floor_Rev[iField].EdgeWall_Rev[temp3].YorG = Floor_Rev[iField].M_SplitWall_Rev[iWall].YorG;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Rcw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Rcw;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Fy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fy;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Fyv = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyv;
						Floor_Rev[iField].EdgeWall_Rev[temp3].Fyw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyw;
						Floor_Rev[iField].EdgeWall_Rev[temp3].WallLong = Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong;
						Floor_Rev[iField].EdgeWall_Rev[temp3].OldWallNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].OldWallNum;//确定计算的构件来自于哪一段构件
						temp3++;
					}
					else
					{
						//首先分成对应暗柱长度的两段<判定SATWE边缘构件的时候使用
						MyClass.CrossPoint cp1, cp2, cp3, cp4, cp;
						// A piece that fits both minimum parts but not both full lengths plus
						// int_Num1 gets two edge walls and one shade member between them. Example:
						// length 1500, stMinLen and endMinLen 400, tempNum and endLen 600,
						// int_Num1 400: 1500 < 1600, so edges 0-400 and 1100-1500, shade 400-1100.
						if (hc < tempNum + endLen + wall_001001.int_Num1)//中间构件最小长度
						{
							Floor_Rev[iField].EdgeWallNum_Rev++;
							Array.Resize(ref Floor_Rev[iField].EdgeWall_Rev, Floor_Rev[iField].EdgeWallNum_Rev + 1);
							Floor_Rev[iField].EdgeWall_Rev[temp3] = new CSimWall_Rev();
							//墙段起始构件加暗柱时，形成加暗柱的墙段 --- 后半段直线为空边缘构件，要单独考虑空边缘构件形成
							cp = MathCal.GetPoint(Floor_Rev[iField].M_SplitWall_Rev[iWall], Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum], stMinLen);//在已有直线上截取某长度
							cp3 = cp;
							// The cut point becomes a new global node tagged with shadeNum, the
							// shade member created below, which starts at this point.
							NodeNum_Rev++;
							Array.Resize(ref Node_Rev, NodeNum_Rev + 1);
							Node_Rev[NodeNum_Rev] = new CSimNode_Rev();
							Node_Rev[NodeNum_Rev].x = cp.x;
							Node_Rev[NodeNum_Rev].y = cp.y;
							Node_Rev[NodeNum_Rev].z = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stz;
							Node_Rev[NodeNum_Rev].ShadeMemberNum = shadeNum;
							Floor_Rev[iField].EdgeWall_Rev[temp3].StJdNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum;
							Floor_Rev[iField].EdgeWall_Rev[temp3].EndJdNum = NodeNum_Rev;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Stx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Sty = Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Stz = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stz;
							Floor_Rev[iField].EdgeWall_Rev[temp3].StAs = Floor_Rev[iField].M_SplitWall_Rev[iWall].StAs;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Ash = Floor_Rev[iField].M_SplitWall_Rev[iWall].Ash;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ShortOrN = Floor_Rev[iField].M_SplitWall_Rev[iWall].ShortOrN;
							Floor_Rev[iField].EdgeWall_Rev[temp3].B = Floor_Rev[iField].M_SplitWall_Rev[iWall].B;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Uc = Floor_Rev[iField].M_SplitWall_Rev[iWall].Uc;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Nfw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Nfw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ToUc = Floor_Rev[iField].M_SplitWall_Rev[iWall].ToUc;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ToNfw = Floor_Rev[iField].M_SplitWall_Rev[iWall].ToNfw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].YorG = Floor_Rev[iField].M_SplitWall_Rev[iWall].YorG;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Rcw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Rcw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fy;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fyv = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyv;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fyw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].WallLong = Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong;
							Floor_Rev[iField].EdgeWall_Rev[temp3].OldWallNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].OldWallNum;
							// centerstatus1 from the sizing step is carried to the edge wall as
							// YorNYz = 1.
							if (centerstatus1 == 1)
							{
								Floor_Rev[iField].EdgeWall_Rev[temp3].YorNYz = 1;
							}
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endx = Node_Rev[NodeNum_Rev].x;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endy = Node_Rev[NodeNum_Rev].y;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endz = Node_Rev[NodeNum_Rev].z;
							temp3++;
							//墙段末端构件加暗柱时，形成加暗柱的墙段 --- 前半段直线为空边缘构件，要单独考虑空边缘构件形成
							Floor_Rev[iField].EdgeWallNum_Rev++;
							Array.Resize(ref Floor_Rev[iField].EdgeWall_Rev, Floor_Rev[iField].EdgeWallNum_Rev + 1);
							Floor_Rev[iField].EdgeWall_Rev[temp3] = new CSimWall_Rev();
							// GetPoint measures endMinLen back from the end node, so this cut lies
							// endMinLen before the piece end.
							cp = MathCal.GetPoint(Floor_Rev[iField].M_SplitWall_Rev[iWall], Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum], endMinLen);
							cp4 = cp;
							NodeNum_Rev++;
							Array.Resize(ref Node_Rev, NodeNum_Rev + 1);
							Node_Rev[NodeNum_Rev] = new CSimNode_Rev();
							Node_Rev[NodeNum_Rev].x = cp.x;
							Node_Rev[NodeNum_Rev].y = cp.y;
							Node_Rev[NodeNum_Rev].z = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stz;
							Node_Rev[NodeNum_Rev].ShadeMemberNum = shadeNum;
							Floor_Rev[iField].EdgeWall_Rev[temp3].StJdNum = NodeNum_Rev;
							Floor_Rev[iField].EdgeWall_Rev[temp3].EndJdNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Stx = Node_Rev[NodeNum_Rev].x;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Sty = Node_Rev[NodeNum_Rev].y;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Stz = Node_Rev[NodeNum_Rev].z;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endz = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endz;
							Floor_Rev[iField].EdgeWall_Rev[temp3].EndAs = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndAs;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Ash = Floor_Rev[iField].M_SplitWall_Rev[iWall].Ash;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ShortOrN = Floor_Rev[iField].M_SplitWall_Rev[iWall].ShortOrN;
							Floor_Rev[iField].EdgeWall_Rev[temp3].B = Floor_Rev[iField].M_SplitWall_Rev[iWall].B;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Uc = Floor_Rev[iField].M_SplitWall_Rev[iWall].Uc;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Nfw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Nfw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ToUc = Floor_Rev[iField].M_SplitWall_Rev[iWall].ToUc;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ToNfw = Floor_Rev[iField].M_SplitWall_Rev[iWall].ToNfw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].YorG = Floor_Rev[iField].M_SplitWall_Rev[iWall].YorG;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Rcw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Rcw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fy;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fyv = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyv;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fyw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].WallLong = Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong;
							Floor_Rev[iField].EdgeWall_Rev[temp3].OldWallNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].OldWallNum;
							if (centerstatus2 == 1)
							{
								Floor_Rev[iField].EdgeWall_Rev[temp3].YorNYz = 1;
							}
							temp3++;
							//在两区块之间产生一柱边缘构件 --- 并将空边缘构件修正为无空边缘构件的竖向构件
							Floor_Rev[iField].ShadeMemberNum_Rev++;
							Array.Resize(ref Floor_Rev[iField].ShadeMember_Rev, Floor_Rev[iField].ShadeMemberNum_Rev + 1);
							Floor_Rev[iField].ShadeMember_Rev[shadeNum] = new CSimShadeMember_Rev();
							Floor_Rev[iField].ShadeMember_Rev[shadeNum].Stx = cp3.x;
							Floor_Rev[iField].ShadeMember_Rev[shadeNum].Sty = cp3.y;
							// NodeNum_Rev - 1 is the start-side node added above and NodeNum_Rev
							// the end-side one; the shade spans cp3 to cp4, and both IfSt and
							// IfEnd are true since it borders an edge wall on each side.
							Floor_Rev[iField].ShadeMember_Rev[shadeNum].Stz = Node_Rev[NodeNum_Rev - 1].z;
							Floor_Rev[iField].ShadeMember_Rev[shadeNum].IfSt = true;
							Floor_Rev[iField].ShadeMember_Rev[shadeNum].Endx = cp4.x;
							Floor_Rev[iField].ShadeMember_Rev[shadeNum].Endy = cp4.y;
							Floor_Rev[iField].ShadeMember_Rev[shadeNum].Endz = Node_Rev[NodeNum_Rev].z;
							Floor_Rev[iField].ShadeMember_Rev[shadeNum].IfEnd = true;
							Floor_Rev[iField].ShadeMember_Rev[shadeNum].Width = Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B);
							shadeNum++;
						}
						else
						{
							//分段段墙(起始点)
							Floor_Rev[iField].EdgeWallNum_Rev++;
							Array.Resize(ref Floor_Rev[iField].EdgeWall_Rev, Floor_Rev[iField].EdgeWallNum_Rev + 1);
							Floor_Rev[iField].EdgeWall_Rev[temp3] = new CSimWall_Rev();
							// Here the piece is laid out as edge wall, optional shade, common
							// wall, optional shade, edge wall. When tempNum exceeds stMinLen by at
							// least int_Num2, the edge wall stops at stMinLen and a shade covers
							// stMinLen to tempNum. Otherwise the edge wall runs to tempNum.
							// Example: tempNum 800, stMinLen 400, int_Num2 100: edge 0-400, shade
							// 400-800, EndShade 400.
							if (tempNum - stMinLen >= wall_001001.int_Num2)
							{
								cp = MathCal.GetPoint(Floor_Rev[iField].M_SplitWall_Rev[iWall], Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum], stMinLen);
								cp1 = MathCal.GetPoint(Floor_Rev[iField].M_SplitWall_Rev[iWall], Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum], tempNum);
								Floor_Rev[iField].EdgeWall_Rev[temp3].EndShade = tempNum - stMinLen;
								Floor_Rev[iField].ShadeMemberNum_Rev++;
								Array.Resize(ref Floor_Rev[iField].ShadeMember_Rev, Floor_Rev[iField].ShadeMemberNum_Rev + 1);
								Floor_Rev[iField].ShadeMember_Rev[shadeNum] = new CSimShadeMember_Rev();
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Stx = cp.x;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Sty = cp.y;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Stz = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].z;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].IfSt = true;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Endx = cp1.x;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Endy = cp1.y;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Endz = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum].z;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].IfEnd = false;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Width = Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B);
								shadeNum++;
							}
							else
							{
								cp = MathCal.GetPoint(Floor_Rev[iField].M_SplitWall_Rev[iWall], Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum], tempNum);
								cp1 = MathCal.GetPoint(Floor_Rev[iField].M_SplitWall_Rev[iWall], Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum], tempNum);
							}

							// The cut node gets CommonWallNum temp4, the number the middle common
							// wall receives below. It lies at cp, the edge wall end, while the
							// common wall starts at cp1.
							NodeNum_Rev++;
							Array.Resize(ref Node_Rev, NodeNum_Rev + 1);
							Node_Rev[NodeNum_Rev] = new CSimNode_Rev();
							Node_Rev[NodeNum_Rev].x = cp.x;
							Node_Rev[NodeNum_Rev].y = cp.y;
							Node_Rev[NodeNum_Rev].z = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stz;
							Node_Rev[NodeNum_Rev].CommonWallNum = temp4;
							Floor_Rev[iField].EdgeWall_Rev[temp3].StJdNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].StJdNum;
							Floor_Rev[iField].EdgeWall_Rev[temp3].EndJdNum = NodeNum_Rev;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Stx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stx;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Sty = Floor_Rev[iField].M_SplitWall_Rev[iWall].Sty;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Stz = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stz;
							Floor_Rev[iField].EdgeWall_Rev[temp3].StAs = Floor_Rev[iField].M_SplitWall_Rev[iWall].StAs;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Ash = Floor_Rev[iField].M_SplitWall_Rev[iWall].Ash;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ShortOrN = Floor_Rev[iField].M_SplitWall_Rev[iWall].ShortOrN;
							Floor_Rev[iField].EdgeWall_Rev[temp3].B = Floor_Rev[iField].M_SplitWall_Rev[iWall].B;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Uc = Floor_Rev[iField].M_SplitWall_Rev[iWall].Uc;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Nfw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Nfw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ToUc = Floor_Rev[iField].M_SplitWall_Rev[iWall].ToUc;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ToNfw = Floor_Rev[iField].M_SplitWall_Rev[iWall].ToNfw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].YorG = Floor_Rev[iField].M_SplitWall_Rev[iWall].YorG;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Rcw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Rcw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fy;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fyv = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyv;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fyw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].WallLong = Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong;
							Floor_Rev[iField].EdgeWall_Rev[temp3].OldWallNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].OldWallNum;
							if (centerstatus1 == 1)
							{
								Floor_Rev[iField].EdgeWall_Rev[temp3].YorNYz = 1;
							}
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endx = Node_Rev[NodeNum_Rev].x;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endy = Node_Rev[NodeNum_Rev].y;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endz = Node_Rev[NodeNum_Rev].z;
							temp3++;
							//分段段墙(终止点)
							Floor_Rev[iField].EdgeWallNum_Rev++;
							Array.Resize(ref Floor_Rev[iField].EdgeWall_Rev, Floor_Rev[iField].EdgeWallNum_Rev + 1);
							Floor_Rev[iField].EdgeWall_Rev[temp3] = new CSimWall_Rev();
							// Mirror of the start: a shade from endLen back to endMinLen gets IfSt
							// false and IfEnd true, and StShade records its length.
							if (endLen - endMinLen >= wall_001001.int_Num2)
							{
								cp = MathCal.GetPoint(Floor_Rev[iField].M_SplitWall_Rev[iWall], Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum], endMinLen);
								cp2 = MathCal.GetPoint(Floor_Rev[iField].M_SplitWall_Rev[iWall], Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum], endLen);
								Floor_Rev[iField].EdgeWall_Rev[temp3].StShade = endLen - endMinLen;
								Floor_Rev[iField].ShadeMemberNum_Rev++;
								Array.Resize(ref Floor_Rev[iField].ShadeMember_Rev, Floor_Rev[iField].ShadeMemberNum_Rev + 1);
								Floor_Rev[iField].ShadeMember_Rev[shadeNum] = new CSimShadeMember_Rev();
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Stx = cp2.x;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Sty = cp2.y;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Stz = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].z;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].IfSt = false;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Endx = cp.x;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Endy = cp.y;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Endz = Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum].z;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].IfEnd = true;
								Floor_Rev[iField].ShadeMember_Rev[shadeNum].Width = Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B);
								shadeNum++;
							}
							else
							{
								cp = MathCal.GetPoint(Floor_Rev[iField].M_SplitWall_Rev[iWall], Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum], endLen);
								cp2 = MathCal.GetPoint(Floor_Rev[iField].M_SplitWall_Rev[iWall], Node_Rev[Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum], endLen);
							}
							NodeNum_Rev++;
							Array.Resize(ref Node_Rev, NodeNum_Rev + 1);
							Node_Rev[NodeNum_Rev] = new CSimNode_Rev();
							Node_Rev[NodeNum_Rev].x = cp.x;
							Node_Rev[NodeNum_Rev].y = cp.y;
							Node_Rev[NodeNum_Rev].z = Floor_Rev[iField].M_SplitWall_Rev[iWall].Stz;
							Node_Rev[NodeNum_Rev].CommonWallNum = temp4;
							Floor_Rev[iField].EdgeWall_Rev[temp3].StJdNum = NodeNum_Rev;
							Floor_Rev[iField].EdgeWall_Rev[temp3].EndJdNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndJdNum;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Stx = Node_Rev[NodeNum_Rev].x;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Sty = Node_Rev[NodeNum_Rev].y;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Stz = Node_Rev[NodeNum_Rev].z;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endx = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endx;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endy;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Endz = Floor_Rev[iField].M_SplitWall_Rev[iWall].Endz;
							Floor_Rev[iField].EdgeWall_Rev[temp3].EndAs = Floor_Rev[iField].M_SplitWall_Rev[iWall].EndAs;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Ash = Floor_Rev[iField].M_SplitWall_Rev[iWall].Ash;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ShortOrN = Floor_Rev[iField].M_SplitWall_Rev[iWall].ShortOrN;
							Floor_Rev[iField].EdgeWall_Rev[temp3].B = Floor_Rev[iField].M_SplitWall_Rev[iWall].B;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Uc = Floor_Rev[iField].M_SplitWall_Rev[iWall].Uc;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Nfw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Nfw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ToUc = Floor_Rev[iField].M_SplitWall_Rev[iWall].ToUc;
							Floor_Rev[iField].EdgeWall_Rev[temp3].ToNfw = Floor_Rev[iField].M_SplitWall_Rev[iWall].ToNfw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].YorG = Floor_Rev[iField].M_SplitWall_Rev[iWall].YorG;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Rcw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Rcw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fy = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fy;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fyv = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyv;
							Floor_Rev[iField].EdgeWall_Rev[temp3].Fyw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyw;
							Floor_Rev[iField].EdgeWall_Rev[temp3].WallLong = Floor_Rev[iField].M_SplitWall_Rev[iWall].WallLong;
							Floor_Rev[iField].EdgeWall_Rev[temp3].OldWallNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].OldWallNum;
							if (centerstatus2 == 1)
							{
								Floor_Rev[iField].EdgeWall_Rev[temp3].YorNYz = 1;
							}
							temp3++;
							//连墙(该墙分成了3段，中间加了一段)
							Floor_Rev[iField].CommonWallNum_Rev++;
							// The common wall spans cp1 to cp2, the far sides of any shades, and
							// takes its z values from the two cut nodes just added. It carries
							// OldWallNum, FloorNum and its own number but no end widths.
							Array.Resize(ref Floor_Rev[iField].CommonWall_Rev, Floor_Rev[iField].CommonWallNum_Rev + 1);
							Floor_Rev[iField].CommonWall_Rev[temp4] = new CSimCommonMember_Rev();
							Floor_Rev[iField].CommonWall_Rev[temp4].Stx = cp1.x;
							Floor_Rev[iField].CommonWall_Rev[temp4].Sty = cp1.y;
							Floor_Rev[iField].CommonWall_Rev[temp4].Stz = Node_Rev[NodeNum_Rev - 1].z;
							Floor_Rev[iField].CommonWall_Rev[temp4].Endx = cp2.x;
							Floor_Rev[iField].CommonWall_Rev[temp4].Endy = cp2.y;
							Floor_Rev[iField].CommonWall_Rev[temp4].Endz = Node_Rev[NodeNum_Rev].z;
							Floor_Rev[iField].CommonWall_Rev[temp4].Ash = Floor_Rev[iField].M_SplitWall_Rev[iWall].Ash;
							Floor_Rev[iField].CommonWall_Rev[temp4].Width = Convert.ToInt32(Floor_Rev[iField].M_SplitWall_Rev[iWall].B);
							Floor_Rev[iField].CommonWall_Rev[temp4].OldWallNum = Floor_Rev[iField].M_SplitWall_Rev[iWall].OldWallNum;
							Floor_Rev[iField].CommonWall_Rev[temp4].Fyv = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyv;
							Floor_Rev[iField].CommonWall_Rev[temp4].Fyw = Floor_Rev[iField].M_SplitWall_Rev[iWall].Fyw;
							Floor_Rev[iField].CommonWall_Rev[temp4].FloorNum = iField;
							Floor_Rev[iField].CommonWall_Rev[temp4].MemberNum = temp4;
							temp4++;
						}
					}
				}
			}
			// A final DoEvents returns control to the message loop; all results stay in Node_Rev
			// and the Floor_Rev arrays.
			System.Windows.Forms.Application.DoEvents();
		}
	}
}
