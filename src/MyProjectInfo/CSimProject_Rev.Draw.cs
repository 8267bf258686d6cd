/*
 * Places Revit annotation family instances for the beam reinforcement on every floor, then writes
 * cross-reference data back onto the beam elements, all inside one transaction. A first pass over
 * each beam component creates span labels, stirrup-segment labels, splice marks, seat angle
 * symbols, added-stirrup symbols and the component's main leader text. Each new instance's
 * UniqueId is stored on the in-memory span or component object. A second pass per floor runs only
 * after every component on that floor exists. It reads those stored ids to link shared seat labels
 * and to stamp each beam element with its label ids and the view id. Progress text goes through
 * MyWinPro.ProSet, with DoEvents between steps so the window keeps repainting during the long
 * loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using MyClass;
using MyMath;



namespace MyProjectInfo
{
	// 项目
	public partial class CSimProject_Rev
	{
		/// <summary>
		/// 绘制梁配筋文字-参数化族
		/// </summary>
		/// <param name="Doc"></param>
		/// <param name="beam_001001"></param>
		public void DrawBeamReinText(Document Doc,BEAM001001 beam_001001,string PlotStr="")
		{
			// Every instance created below belongs to this single transaction. Commit is reached
			// only after all floors are processed. If an exception is thrown anywhere, the
			// transaction is still uncommitted when the using block disposes it, so Revit discards
			// the whole batch instead of keeping a partial drawing.
			using (Transaction tran = new Transaction(Doc, "绘制梁平法配筋文字"))
			{
				tran.Start();

				// Floors and components are indexed from 1, so index 0 of Floor_Rev and BeamComp
				// is never read here. FloorNum_Rev and BeamCompNum are inclusive upper bounds.
				for (int k = 1; k <= FloorNum_Rev; k++)
				{
					for (int i = 1; i <= Floor_Rev[k].BeamCompNum; i++)
					{

						// Integer division gives the percent of this floor's components handled so
						// far, clamped to at least 1. With 300 components, i = 1 gives 100/300 =
						// 0, which is raised to 1, while i = 150 gives 50. The counter restarts on
						// each floor, and PlotStr is prefixed to the message.
						MyWinPro.ProSet(Math.Max(100 * i / Floor_Rev[k].BeamCompNum, 1), true, PlotStr + "正在进行平法配筋绘制(" + i.ToString() + "/" + Floor_Rev[k].BeamCompNum.ToString() + ")......");
						// Pumps pending window messages so the progress display repaints while the
						// transaction is still open.
						Application.DoEvents();
						// Both variables are reused by every placement below, and each placement
						// assigns them before reading them.
						FamilyInstance gussetElement;
						LocationPoint pt;
						// 一个构件
						if (Floor_Rev[k].BeamComp[i].IfDraw && Floor_Rev[k].BeamComp[i].MergeTo == 0)
						{

							// Span labels, segment labels and splice marks are drawn only for
							// components flagged IfDraw that are not merged into another component
							// (MergeTo 0).
							for (int j = 0; j < Floor_Rev[k].BeamComp[i].BeamSpanIndexList.Count; j++)
							{
								// num indexes the floor's BeamSpan_Rev array, and every label,
								// segment label and splice mark placed in this iteration belongs
								// to that span.
								int num = Floor_Rev[k].BeamComp[i].BeamSpanIndexList[j];
								gussetElement = null;

								pt = null;

								// //// 12个参数标签绘制
								{
									// 上面跨中(第一行)
									// 参数化——part1和part2
									if (Floor_Rev[k].BeamSpan_Rev[num].beamText1.ifShow)
									{
										// The two branches are mutually exclusive. A span that is
										// not cyclic, and is either single-section or
										// multi-section with ifBend 0, is rotated by the span's
										// strAng. The else branch rotates by the label's own
										// strAng. A multi-section span whose ifBend is neither 0
										// nor 1 matches neither condition, so no label is placed
										// and beamText1.UniqueId keeps its earlier value.
										if (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == false && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == false || Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 0 && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == false)
										{

											// The label is placed in the floor's view at its
											// stored start point with symbol Fs2. Its UniqueId is
											// recorded so the second pass can put it into the
											// beam's association string.
											gussetElement = Doc.Create.NewFamilyInstance(Floor_Rev[k].BeamSpan_Rev[num].beamText1.strPt.ToXYZ(), Fs2, Floor_Rev[k].view_Rev);
											Floor_Rev[k].BeamSpan_Rev[num].beamText1.UniqueId = gussetElement.UniqueId;

											pt = gussetElement.Location as LocationPoint;
											// A vertical axis through the insertion point lets
											// Rotate turn the instance in plan. strAng is in
											// degrees and is converted to radians, so 90 becomes
											// π/2.
											Line axis = Line.CreateBound(Floor_Rev[k].BeamSpan_Rev[num].beamText1.strPt.ToXYZ(), Floor_Rev[k].BeamSpan_Rev[num].beamText1.strPt.ToXYZ() + new XYZ(0, 0, 1));
											pt.Rotate(axis, Math.PI * Floor_Rev[k].BeamSpan_Rev[num].strAng / 180);

											// Parameters are matched by display name, so a family
											// lacking one of these names keeps its default for
											// that parameter. The four text lines come from
											// theStr[0] to theStr[3], which therefore needs at
											// least four entries.
											foreach (Parameter p in gussetElement.Parameters)
											{
												if (p.Definition.Name == "第一行")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.theStr[0]);
												}
												if (p.Definition.Name == "第二行")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.theStr[1]);
												}
												if (p.Definition.Name == "第三行")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.theStr[2]);
												}
												if (p.Definition.Name == "第四行")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.theStr[3]);
												}
												// The three alignment flags are copied
												// independently, and nothing here forces exactly one
												// of them to be set.
												if (p.Definition.Name == "文字中心对齐")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.bl1);
												}
												if (p.Definition.Name == "文字左对齐")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.bl2);
												}
												if (p.Definition.Name == "文字右对齐")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.bl3);
												}
											}

										}
										else
										{
											// Cyclic spans, and multi-section spans with ifBend 1,
											// take the label's own angle instead of the span's.
											// That is the only difference from the branch above.
											if ((Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == false && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == true) || (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 0 && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == true) || (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 1))
											{

												gussetElement = Doc.Create.NewFamilyInstance(Floor_Rev[k].BeamSpan_Rev[num].beamText1.strPt.ToXYZ(), Fs2, Floor_Rev[k].view_Rev);
												Floor_Rev[k].BeamSpan_Rev[num].beamText1.UniqueId = gussetElement.UniqueId;

												pt = gussetElement.Location as LocationPoint;
												Line axis = Line.CreateBound(Floor_Rev[k].BeamSpan_Rev[num].beamText1.strPt.ToXYZ(), Floor_Rev[k].BeamSpan_Rev[num].beamText1.strPt.ToXYZ() + new XYZ(0, 0, 1));
												pt.Rotate(axis, Math.PI * Floor_Rev[k].BeamSpan_Rev[num].beamText1.strAng / 180);

												foreach (Parameter p in gussetElement.Parameters)
												{
													if (p.Definition.Name == "第一行")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.theStr[0]);
													}
													if (p.Definition.Name == "第二行")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.theStr[1]);
													}
													if (p.Definition.Name == "第三行")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.theStr[2]);
													}
													if (p.Definition.Name == "第四行")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.theStr[3]);
													}
													if (p.Definition.Name == "文字中心对齐")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.bl1);
													}
													if (p.Definition.Name == "文字左对齐")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.bl2);
													}
													if (p.Definition.Name == "文字右对齐")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText1.bl3);
													}
												}

											}



										}
									}

									// 下面跨中(第二行)
									// 参数化——part3和part4
									if (Floor_Rev[k].BeamSpan_Rev[num].beamText2.ifShow)
									{
										// Same split of cases as the first label. This label uses
										// symbol Fs1 and fills only the bar text from theStr[0]
										// and the underline switch from bl1.
										if (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == false && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == false || Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 0 && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == false)
										{

											// Insertion, rotation and id bookkeeping match the
											// first label; only the symbol and the parameter set
											// differ.
											gussetElement = Doc.Create.NewFamilyInstance(Floor_Rev[k].BeamSpan_Rev[num].beamText2.strPt.ToXYZ(), Fs1, Floor_Rev[k].view_Rev);
											Floor_Rev[k].BeamSpan_Rev[num].beamText2.UniqueId = gussetElement.UniqueId;

											pt = gussetElement.Location as LocationPoint;
											Line axis = Line.CreateBound(Floor_Rev[k].BeamSpan_Rev[num].beamText2.strPt.ToXYZ(), Floor_Rev[k].BeamSpan_Rev[num].beamText2.strPt.ToXYZ() + new XYZ(0, 0, 1));
											pt.Rotate(axis, Math.PI * Floor_Rev[k].BeamSpan_Rev[num].strAng / 180);

											foreach (Parameter p in gussetElement.Parameters)
											{
												if (p.Definition.Name == "梁上部钢筋")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText2.theStr[0]);
												}
												if (p.Definition.Name == "下划线开")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText2.bl1);
												}
											}



										}
										else
										{
											if ((Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == false && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == true) || (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 0 && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == true) || (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 1))
											{

												gussetElement = Doc.Create.NewFamilyInstance(Floor_Rev[k].BeamSpan_Rev[num].beamText2.strPt.ToXYZ(), Fs1, Floor_Rev[k].view_Rev);
												Floor_Rev[k].BeamSpan_Rev[num].beamText2.UniqueId = gussetElement.UniqueId;

												pt = gussetElement.Location as LocationPoint;
												Line axis = Line.CreateBound(Floor_Rev[k].BeamSpan_Rev[num].beamText2.strPt.ToXYZ(), Floor_Rev[k].BeamSpan_Rev[num].beamText2.strPt.ToXYZ() + new XYZ(0, 0, 1));
												pt.Rotate(axis, Math.PI * Floor_Rev[k].BeamSpan_Rev[num].beamText2.strAng / 180);

												foreach (Parameter p in gussetElement.Parameters)
												{
													if (p.Definition.Name == "梁上部钢筋")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText2.theStr[0]);
													}
													if (p.Definition.Name == "下划线开")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText2.bl1);
													}
												}
											}
										}
									}

									// 左侧上部(第三行)
									// 参数化——part5和part6
									if (Floor_Rev[k].BeamSpan_Rev[num].beamText3.ifShow)
									{
										// The left and right top labels use symbol Fs1 like the
										// second label, but their underline parameter is always
										// written as 0 instead of copied from a flag.
										if (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == false && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == false || Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 0 && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == false)
										{

											gussetElement = Doc.Create.NewFamilyInstance(Floor_Rev[k].BeamSpan_Rev[num].beamText3.strPt.ToXYZ(), Fs1, Floor_Rev[k].view_Rev);
											Floor_Rev[k].BeamSpan_Rev[num].beamText3.UniqueId = gussetElement.UniqueId;

											pt = gussetElement.Location as LocationPoint;
											Line axis = Line.CreateBound(Floor_Rev[k].BeamSpan_Rev[num].beamText3.strPt.ToXYZ(), Floor_Rev[k].BeamSpan_Rev[num].beamText3.strPt.ToXYZ() + new XYZ(0, 0, 1));
											pt.Rotate(axis, Math.PI * Floor_Rev[k].BeamSpan_Rev[num].strAng / 180);

											foreach (Parameter p in gussetElement.Parameters)
											{
												if (p.Definition.Name == "梁上部钢筋")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText3.theStr[0]);
												}
												if (p.Definition.Name == "下划线开")
												{
													p.Set(0);
												}
											}



										}
										else
										{
											if ((Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == false && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == true) || (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 0 && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == true) || (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 1))
											{

												gussetElement = Doc.Create.NewFamilyInstance(Floor_Rev[k].BeamSpan_Rev[num].beamText3.strPt.ToXYZ(), Fs1, Floor_Rev[k].view_Rev);
												Floor_Rev[k].BeamSpan_Rev[num].beamText3.UniqueId = gussetElement.UniqueId;

												pt = gussetElement.Location as LocationPoint;
												Line axis = Line.CreateBound(Floor_Rev[k].BeamSpan_Rev[num].beamText3.strPt.ToXYZ(), Floor_Rev[k].BeamSpan_Rev[num].beamText3.strPt.ToXYZ() + new XYZ(0, 0, 1));
												pt.Rotate(axis, Math.PI * Floor_Rev[k].BeamSpan_Rev[num].beamText3.strAng / 180);

												foreach (Parameter p in gussetElement.Parameters)
												{
													if (p.Definition.Name == "梁上部钢筋")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText3.theStr[0]);
													}
													if (p.Definition.Name == "下划线开")
													{
														p.Set(0);
													}
												}
											}
										}
									}


									// 右侧上部(第四行)
									// 参数化——part7和part8
									if (Floor_Rev[k].BeamSpan_Rev[num].beamText4.ifShow)
									{
										// Mirrors the left-side label exactly, reading beamText4
										// instead of beamText3.
										if (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == false && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == false || Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 0 && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == false)
										{

											gussetElement = Doc.Create.NewFamilyInstance(Floor_Rev[k].BeamSpan_Rev[num].beamText4.strPt.ToXYZ(), Fs1, Floor_Rev[k].view_Rev);
											Floor_Rev[k].BeamSpan_Rev[num].beamText4.UniqueId = gussetElement.UniqueId;

											pt = gussetElement.Location as LocationPoint;
											Line axis = Line.CreateBound(Floor_Rev[k].BeamSpan_Rev[num].beamText4.strPt.ToXYZ(), Floor_Rev[k].BeamSpan_Rev[num].beamText4.strPt.ToXYZ() + new XYZ(0, 0, 1));
											pt.Rotate(axis, Math.PI * Floor_Rev[k].BeamSpan_Rev[num].strAng / 180);

											foreach (Parameter p in gussetElement.Parameters)
											{
												if (p.Definition.Name == "梁上部钢筋")
												{
													p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText4.theStr[0]);
												}
												if (p.Definition.Name == "下划线开")
												{
													p.Set(0);
												}
											}



										}
										else
										{
											if ((Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == false && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == true) || (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 0 && Floor_Rev[k].BeamSpan_Rev[num].IsCyclic == true) || (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == true && Floor_Rev[k].BeamSpan_Rev[num].ifBend == 1))
											{

												gussetElement = Doc.Create.NewFamilyInstance(Floor_Rev[k].BeamSpan_Rev[num].beamText4.strPt.ToXYZ(), Fs1, Floor_Rev[k].view_Rev);
												Floor_Rev[k].BeamSpan_Rev[num].beamText4.UniqueId = gussetElement.UniqueId;

												pt = gussetElement.Location as LocationPoint;
												Line axis = Line.CreateBound(Floor_Rev[k].BeamSpan_Rev[num].beamText4.strPt.ToXYZ(), Floor_Rev[k].BeamSpan_Rev[num].beamText4.strPt.ToXYZ() + new XYZ(0, 0, 1));
												pt.Rotate(axis, Math.PI * Floor_Rev[k].BeamSpan_Rev[num].beamText4.strAng / 180);

												foreach (Parameter p in gussetElement.Parameters)
												{
													if (p.Definition.Name == "梁上部钢筋")
													{
														p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamText4.theStr[0]);
													}
													if (p.Definition.Name == "下划线开")
													{
														p.Set(0);
													}
												}
											}
										}
									}

									// 附加箍筋(第五行)
									if (Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList.Count > 1)
									{
										// Segment labels are produced only when a span has more
										// than one stirrup segment. A span with one or zero
										// segments gets none, and its SubStriiUniqueId is not
										// touched here. strCount counts every segment with
										// IfGetPt, including one that gets no instance because it
										// had no text, so the count can exceed the number of ids
										// collected.
										int strCount = 0;
										string strUniqueId = null;
										for (int l = 0; l < Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList.Count; l++)
										{
											if (Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].IfGetPt)
											{
												strCount++;
												// Up to three text lines are packed from the front,
												// with ii as the next free slot, so skipped parts
												// leave no gap. With boo_Num55 set, the section text
												// is left out, the level text lands in str[0], the
												// stirrup text in str[1], and str[2] stays null.
												string[] str = new string[3] { null, null, null };
												int ii = 0;
												// boo_Num55 and boo_Num56 act as suppress switches:
												// the section and level texts are added only while
												// they are false.
												if (beam_001001.boo_Num55 == false)
												{
													if (Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubSec.theText != null)
													{
														str[ii] = Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubSec.theText;
														ii++;
													}
												}
												if (beam_001001.boo_Num56 == false)
												{
													if (Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubLev.theText != null)
													{
														str[ii] = Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubLev.theText;
														ii++;
													}
												}
												// The stirrup text needs both a non-null text and
												// ifShowStirr to be true.
												if (Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubStirr.theText != null && Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].ifShowStirr == true)
												{
													str[ii] = Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubStirr.theText;
													ii++;
												}
												// A negative SubLongL marks lengths not yet
												// computed. The segment line length is divided by
												// the view scale, halved for each side, then
												// converted from millimetres to feet. A 6000 mm
												// segment at scale 100 gives 6000/100/2 = 30 mm,
												// about 0.098 ft, on each side, and the height is
												// fixed at 3 mm. The values are stored back on the
												// segment, even when the segment ends up with no
												// text.
												if (Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubLongL < 0)
												{
													double len = Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].GetLine().GetLineLong() / Floor_Rev[k].view_Rev.Scale / 2 / 304.8;
													Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubLongL = len;
													Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubLongR = len;
													Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubH = 3 / 304.8;
												}
												// An instance is created only when at least one text
												// line was collected.
												if (ii > 0)
												{
													// A missing label point defaults to the segment's
													// midpoint, which is saved on the segment so later
													// reads find it.
													if (Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].thePt == null)
													{
														Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].thePt = Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].GetMidPt();
													}
													XYZ pos = Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].thePt.ToXYZ();
													// Segment labels use symbol Fs4 and the span's
													// strAng. Unlike the four span labels, their ids are
													// only gathered into one list per span.
													gussetElement = Doc.Create.NewFamilyInstance(pos, Fs4, Floor_Rev[k].view_Rev);
													// Ids accumulate as "/id1/id2". The list starts from
													// null, which concatenates as an empty string.
													strUniqueId = strUniqueId + "/" + gussetElement.UniqueId;
													pt = gussetElement.Location as LocationPoint;
													Line axis = Line.CreateBound(pos, pos + new XYZ(0, 0, 1));
													pt.Rotate(axis, Math.PI * Floor_Rev[k].BeamSpan_Rev[num].strAng / 180);

													foreach (Parameter p in gussetElement.Parameters)
													{
														// An else-if chain is used here, so each parameter
														// is assigned at most once per instance.
														if (p.Definition.Name == "第一行")
														{
															p.Set(str[0]);
														}
														else if (p.Definition.Name == "第二行")
														{
															p.Set(str[1]);
														}
														else if (p.Definition.Name == "第三行")
														{
															p.Set(str[2]);
														}
														else if (p.Definition.Name == "分段左侧长")
														{
															p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubLongL);
														}
														else if (p.Definition.Name == "分段右侧长")
														{
															p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubLongR);
														}
														else if (p.Definition.Name == "分段标注高")
														{
															p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanStirrSubList[l].SubH);
														}
													}
												}

											}
										}
										// Stored as "[count/id…]". Two labelled segments give
										// "[2/idA/idB]", and a span with no qualifying segment
										// gives "[0]".
										Floor_Rev[k].BeamSpan_Rev[num].SubStriiUniqueId = "[" + strCount.ToString() + strUniqueId + "]";
									}

								}
								// 纵筋搭接
								if (beam_001001.boo_Num52)
								{
									// Lap splice marks are drawn only while boo_Num52 is set. A
									// StSplice or EndSplice value of 1 places an Fs7 instance at a
									// point GetPointOnLine derives from CutLine, with true for the
									// start splice and false for the end splice. These marks are
									// not rotated, and their ids are not recorded anywhere.
									if (Floor_Rev[k].BeamSpan_Rev[num].StSplice == 1)
									{
										var pi = MathCal.GetPointOnLine(Floor_Rev[k].BeamSpan_Rev[num].CutLine, true, 100);
										Doc.Create.NewFamilyInstance(pi.ToXYZ(), Fs7, Floor_Rev[k].view_Rev);
									}
									if (Floor_Rev[k].BeamSpan_Rev[num].EndSplice == 1)
									{
										var pi = MathCal.GetPointOnLine(Floor_Rev[k].BeamSpan_Rev[num].CutLine, false, 100);
										Doc.Create.NewFamilyInstance(pi.ToXYZ(), Fs7, Floor_Rev[k].view_Rev);
									}
								}

							}

							// 附加钢筋(钢筋及文字)
							if (beam_001001.boo_Num42)
							{
								// With boo_Num42 set, each seat flagged IfAng gets an Fs6 symbol
								// at SeatPt. These symbols are neither rotated nor added to any
								// association string.
								for (int l = 0; l < Floor_Rev[k].BeamComp[i].BeamSeatList.Count; l++)
								{
									// 绘制
									if (Floor_Rev[k].BeamComp[i].BeamSeatList[l].IfAng)
									{
										FamilyInstance angSymbol = Doc.Create.NewFamilyInstance(Floor_Rev[k].BeamComp[i].BeamSeatList[l].SeatPt.ToXYZ(), Fs6, Floor_Rev[k].view_Rev);
										foreach (Parameter p in angSymbol.Parameters)
										{
											if (p.Definition.Name == "角度1")
											{
												// Seat angles are held in degrees, so 45 is written
												// as π/4, about 0.785 rad.
												p.Set(Math.PI * Floor_Rev[k].BeamComp[i].BeamSeatList[l].Ang_L / 180);
											}
											else if (p.Definition.Name == "角度2")
											{
												p.Set(Math.PI * Floor_Rev[k].BeamComp[i].BeamSeatList[l].Ang_R / 180);
											}

										}
									}

								}
							}
						}

						// 绘制附加箍筋
						gussetElement = null;
						pt = null;
						// Added-stirrup symbols are drawn for every component, outside the IfDraw
						// and MergeTo check above, so merged or undrawn components still get them.
						for (int j = 0; j < Floor_Rev[k].BeamComp[i].BeamSpanIndexList.Count; j++)
						{


							int num = Floor_Rev[k].BeamComp[i].BeamSpanIndexList[j];
							// Counters are reset for each span, so every span builds its own
							// AddStirrUniqueId.
							int strCount = 0;
							string strUniqueId = null;
							for (int l = 0; l < Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList.Count; l++)
							{
								if (Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].IfDraw)
								{
									strCount++;
									XYZ pos = Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].Pt.ToXYZ();
									// Added-stirrup symbols use Fs5 at the stored point and are
									// rotated by the span's strAng.
									gussetElement = Doc.Create.NewFamilyInstance(pos, Fs5, Floor_Rev[k].view_Rev);
									strUniqueId = strUniqueId + "/" + gussetElement.UniqueId;
									pt = gussetElement.Location as LocationPoint;
									Line axis = Line.CreateBound(pos, pos + new XYZ(0, 0, 1));
									pt.Rotate(axis, Math.PI * Floor_Rev[k].BeamSpan_Rev[num].strAng / 180);

									// Width and height are stored in millimetres and converted to
									// feet, so 300 mm becomes about 0.984 ft. The text offsets X1,
									// Y1, X2 and Y2 are written without conversion.
									foreach (Parameter p in gussetElement.Parameters)
									{
										if (p.Definition.Name == "吊筋")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].Str1.theText);
										}
										else if (p.Definition.Name == "附加箍筋")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].Str2.theText);
										}
										else if (p.Definition.Name == "宽度")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].Width / 304.8);
										}
										else if (p.Definition.Name == "高度")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].Height / 304.8);
										}
										else if (p.Definition.Name == "吊筋显示")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].ifShow1);
										}
										else if (p.Definition.Name == "附加箍筋显示")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].ifShow2);
										}
										else if (p.Definition.Name == "箍筋文字显示")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].ifShow3);
										}
										else if (p.Definition.Name == "吊筋文字显示")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].ifShow4);
										}
										else if (p.Definition.Name == "箍筋文字偏移X")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].X1);
										}
										else if (p.Definition.Name == "箍筋文字偏移Y")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].Y1);
										}
										else if (p.Definition.Name == "吊筋文字偏移X")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].X2);
										}
										else if (p.Definition.Name == "吊筋文字偏移Y")
										{
											p.Set(Floor_Rev[k].BeamSpan_Rev[num].beamSpanAddStirrList[l].Y2);
										}
									}
								}
							}
							// The id list is written only when at least one symbol was placed, so
							// a span without added stirrups keeps whatever AddStirrUniqueId it
							// already had. The format is the same "[count/id…]" as for segment
							// labels.
							if (strCount > 0)
							{
								Floor_Rev[k].BeamSpan_Rev[num].AddStirrUniqueId = "[" + strCount.ToString() + strUniqueId + "]";
							}
						}

						// 梁截面
						if (Floor_Rev[k].BeamComp[i].IfDraw)
						{

							// 梁截面
							// 开始绘制

							int num1 = Floor_Rev[k].BeamComp[i].BeamSeatList.First().BeamNum_R;
							// The main leader text is drawn for every IfDraw component, merged or
							// not. Its association string ReleId begins with two distances: one
							// from the span right of the first seat and one from the span left of
							// the last seat. Each distance is the gap between the span point and
							// its CutLine point on the linked end, plus 150, written by "f0" as a
							// whole number, so a gap of 412.6 becomes "563;". First() and Last()
							// require a non-empty BeamSeatList.
							bool b1 = Floor_Rev[k].BeamComp[i].BeamSeatList.First().LinkLoc_R;
							double len1 = MathCal.CalDist(Floor_Rev[k].BeamSpan_Rev[num1].GetPt(b1), Floor_Rev[k].BeamSpan_Rev[num1].CutLine.GetPoint(b1)) + 150;
							// ReleId is appended with +=, so any text it already holds stays in
							// front of these values.
							Floor_Rev[k].BeamComp[i].BeamText.ReleId += len1.ToString("f0") + ";";

							int num2 = Floor_Rev[k].BeamComp[i].BeamSeatList.Last().BeamNum_L;
							bool b2 = Floor_Rev[k].BeamComp[i].BeamSeatList.Last().LinkLoc_L;
							double len2 = MathCal.CalDist(Floor_Rev[k].BeamSpan_Rev[num2].GetPt(b2), Floor_Rev[k].BeamSpan_Rev[num2].CutLine.GetPoint(b2)) + 150;
							Floor_Rev[k].BeamComp[i].BeamText.ReleId += len2.ToString("f0") + ";";

							// The beam element ids of each span follow, in list order. A
							// single-section span contributes its BeamSpanElement id, and a
							// multi-section span contributes the ids of all its beamEles.
							for (int j = 0; j < Floor_Rev[k].BeamComp[i].BeamSpanIndexList.Count; j++)
							{
								int num = Floor_Rev[k].BeamComp[i].BeamSpanIndexList[j];
								if (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == false)
								{
									Floor_Rev[k].BeamComp[i].BeamText.ReleId += Floor_Rev[k].BeamSpan_Rev[num].BeamSpanElement.UniqueId + ";";
								}
								else
								{
									// For a multi-section span inside a multi-span component, the
									// order of its pieces follows how the neighbouring seat links.
									// The first span reads seat 1's LinkLoc_L and lists its pieces
									// in reverse when it is true. Later spans read seat j's
									// LinkLoc_R and list forward when it is true, reverse
									// otherwise. A component with only one span lists its pieces
									// in stored order.
									if (Floor_Rev[k].BeamComp[i].BeamSpanIndexList.Count > 1)
									{
										// 左到右
										if (j == 0)
										{
											// 左侧跨坐标右
											if (Floor_Rev[k].BeamComp[i].BeamSeatList[j + 1].LinkLoc_L == true)
											{
												for (int l = Floor_Rev[k].BeamSpan_Rev[num].beamEles.Count - 1; l >= 0; l--)
												{
													Floor_Rev[k].BeamComp[i].BeamText.ReleId += Floor_Rev[k].BeamSpan_Rev[num].beamEles[l].BeamEleElement.UniqueId + ";";
												}

											}
											else
											{
												for (int l = 0; l < Floor_Rev[k].BeamSpan_Rev[num].beamEles.Count; l++)
												{
													Floor_Rev[k].BeamComp[i].BeamText.ReleId += Floor_Rev[k].BeamSpan_Rev[num].beamEles[l].BeamEleElement.UniqueId + ";";
												}
											}
										}
										else
										{
											// 左侧跨坐标右
											if (Floor_Rev[k].BeamComp[i].BeamSeatList[j].LinkLoc_R == true)
											{
												for (int l = 0; l < Floor_Rev[k].BeamSpan_Rev[num].beamEles.Count; l++)
												{
													Floor_Rev[k].BeamComp[i].BeamText.ReleId += Floor_Rev[k].BeamSpan_Rev[num].beamEles[l].BeamEleElement.UniqueId + ";";
												}

											}
											else
											{
												for (int l = Floor_Rev[k].BeamSpan_Rev[num].beamEles.Count - 1; l >= 0; l--)
												{
													Floor_Rev[k].BeamComp[i].BeamText.ReleId += Floor_Rev[k].BeamSpan_Rev[num].beamEles[l].BeamEleElement.UniqueId + ";";
												}
											}

										}



									}
									else
									{
										for (int l = 0; l < Floor_Rev[k].BeamSpan_Rev[num].beamEles.Count; l++)
										{
											Floor_Rev[k].BeamComp[i].BeamText.ReleId += Floor_Rev[k].BeamSpan_Rev[num].beamEles[l].BeamEleElement.UniqueId + ";";
										}
									}

								}

							}

							// 去掉最后一个分号
							if (Floor_Rev[k].BeamComp[i].BeamText.ReleId != null)
							{
								// After the two distance entries ReleId cannot be null and holds
								// at least one semicolon. Removing the last one turns
								// "563;410;idA;" into "563;410;idA".
								int index = Floor_Rev[k].BeamComp[i].BeamText.ReleId.LastIndexOf(";");
								Floor_Rev[k].BeamComp[i].BeamText.ReleId = Floor_Rev[k].BeamComp[i].BeamText.ReleId.Remove(index, 1);
							}

							// The main text uses symbol Fs3 at BeamText.strPt and is rotated by
							// the component's strAng, not a span's. Its UniqueId is stored for the
							// second pass.
							gussetElement = Doc.Create.NewFamilyInstance(Floor_Rev[k].BeamComp[i].BeamText.strPt.ToXYZ(), Fs3, Floor_Rev[k].view_Rev);
							Floor_Rev[k].BeamComp[i].BeamText.UniqueId = gussetElement.UniqueId;

							pt = gussetElement.Location as LocationPoint;
							Line axis1 = Line.CreateBound(Floor_Rev[k].BeamComp[i].BeamText.strPt.ToXYZ(), Floor_Rev[k].BeamComp[i].BeamText.strPt.ToXYZ() + new XYZ(0, 0, 1));
							pt.Rotate(axis1, Math.PI * Floor_Rev[k].BeamComp[i].strAng / 180);

							foreach (Parameter p in gussetElement.Parameters)
							{
								// Five text lines come from theStr[0] to theStr[4], which
								// therefore needs at least five entries. The finished ReleId
								// string is written to the parameter named 关联.
								if (p.Definition.Name == "第一行")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.theStr[0]);
								}
								else if (p.Definition.Name == "第二行")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.theStr[1]);
								}
								else if (p.Definition.Name == "第三行")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.theStr[2]);
								}
								else if (p.Definition.Name == "第四行")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.theStr[3]);
								}
								else if (p.Definition.Name == "第五行")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.theStr[4]);
								}
								else if (p.Definition.Name == "左右反向")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.bl1);
								}
								else if (p.Definition.Name == "上下反向")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.bl2);
								}
								else if (p.Definition.Name == "引线总长")
								{
									// Leader lengths dou1 to dou3 are millimetres converted to
									// feet.
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.dou1 / 304.8);
								}
								else if (p.Definition.Name == "引线弯折平段长")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.dou2 / 304.8);
								}
								else if (p.Definition.Name == "引线弯折下段长")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.dou3 / 304.8);
								}
								else if (p.Definition.Name == "引线弯折")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.bl3);
								}
								else if (p.Definition.Name == "弯折反向")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.bl4);
								}
								else if (p.Definition.Name == "同向弯折")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.bl6);
								}
								else if (p.Definition.Name == "文字行数")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.int1);
								}
								else if (p.Definition.Name == "显示圆点")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.bl5);
								}
								else if (p.Definition.Name == "圆点直径")
								{
									// Unlike the leader lengths, the dot diameter is multiplied by
									// the view scale, so doubling the scale doubles the written
									// value.
									p.Set(Floor_Rev[k].view_Rev.Scale * Floor_Rev[k].BeamComp[i].BeamText.dou4 / 30479.99995367);
								}
								else if (p.Definition.Name == "关联")
								{
									p.Set(Floor_Rev[k].BeamComp[i].BeamText.ReleId);
								}
							}

						}

					}

					// 信息追加(关联数据及配筋视图)
					MyWinPro.ProSet(100, true, PlotStr + "正在同步关联数据......");
					Application.DoEvents();
					// This pass runs only after every component on the floor has been placed,
					// because it reads UniqueIds that labels of other components received in the
					// first pass.
					for (int i =1;i<=Floor_Rev[k].BeamCompNum;i++)
					{
						if (Floor_Rev[k].BeamComp[i].IfDraw)
						{
							//支座负筋尺寸线
							for (int l = 0; l < Floor_Rev[k].BeamComp[i].BeamSeatList.Count; l++)
							{
								int BeamSpan_L = Floor_Rev[k].BeamComp[i].BeamSeatList[l].BeamNum_L;
								int BeamSpan_R = Floor_Rev[k].BeamComp[i].BeamSeatList[l].BeamNum_R;
								// A span number of 0 on either side means there is no neighbouring
								// span, so only seats between two spans are handled.
								if (BeamSpan_L > 0 && BeamSpan_R > 0)
								{
									bool b1 = Floor_Rev[k].BeamComp[i].BeamSeatList[l].LinkLoc_L;
									bool b2 = Floor_Rev[k].BeamComp[i].BeamSeatList[l].LinkLoc_R;
									// When exactly one of the two spans meeting at the seat shows
									// its label on the linked end, the hidden side is given the
									// shown label's UniqueId, so both spans refer to one instance.
									// If both or neither show, nothing changes. b1 and b2 choose
									// which end of each span GetIfShow34, GetBeamText34 and
									// SetUniqueId34 address.
									if (Floor_Rev[k].BeamSpan_Rev[BeamSpan_L].GetIfShow34(b1) && !Floor_Rev[k].BeamSpan_Rev[BeamSpan_R].GetIfShow34(b2))
									{
										Floor_Rev[k].BeamSpan_Rev[BeamSpan_R].SetUniqueId34(b2, Floor_Rev[k].BeamSpan_Rev[BeamSpan_L].GetBeamText34(b1).UniqueId);
									}
									else if (!Floor_Rev[k].BeamSpan_Rev[BeamSpan_L].GetIfShow34(b1) && Floor_Rev[k].BeamSpan_Rev[BeamSpan_R].GetIfShow34(b2))
									{
										Floor_Rev[k].BeamSpan_Rev[BeamSpan_L].SetUniqueId34(b1, Floor_Rev[k].BeamSpan_Rev[BeamSpan_R].GetBeamText34(b2).UniqueId);
									}
								}
							}

							// 跨关联数据
							for (int j = 0; j < Floor_Rev[k].BeamComp[i].BeamSpanIndexList.Count; j++)
							{
								int num = Floor_Rev[k].BeamComp[i].BeamSpanIndexList[j];
								// The association string joins seven ids with commas in a fixed
								// order: the four span labels, the component's main text, the
								// segment-label list, and the added-stirrup list. A missing id
								// concatenates as empty, so there are always six separating
								// commas. A span with only labels 1 and 2 and no stirrup lists
								// gives "a,b,,,m,,".
								string str = null;
								str += Floor_Rev[k].BeamSpan_Rev[num].beamText1.UniqueId + ",";
								str += Floor_Rev[k].BeamSpan_Rev[num].beamText2.UniqueId + ",";
								str += Floor_Rev[k].BeamSpan_Rev[num].beamText3.UniqueId + ",";
								str += Floor_Rev[k].BeamSpan_Rev[num].beamText4.UniqueId + ",";
								// The main text id is the same for every span of the component, so
								// each span's beam elements lead back to it.
								str += Floor_Rev[k].BeamComp[i].BeamText.UniqueId + ",";
								str += Floor_Rev[k].BeamSpan_Rev[num].SubStriiUniqueId + ",";
								str += Floor_Rev[k].BeamSpan_Rev[num].AddStirrUniqueId;
								// A single-section span writes to its one element. A multi-section
								// span writes the same string and view id to every piece, so any
								// piece leads back to all the labels.
								if (Floor_Rev[k].BeamSpan_Rev[num].ifMultSec == false)
								{
									// First() throws if the element lacks the shared parameter, so
									// beam elements must carry both _TORBELOR parameters.
									Floor_Rev[k].BeamSpan_Rev[num].BeamSpanElement.GetParameters("关联数据_TORBELOR").First().Set(str);
									// The floor view's UniqueId is stored alongside, tying the
									// element to the view in which its labels were placed.
									Floor_Rev[k].BeamSpan_Rev[num].BeamSpanElement.GetParameters("配筋视图_TORBELOR").First().Set(Floor_Rev[k].view_Rev.UniqueId);
								}
								else
								{
									for (int l = 0; l < Floor_Rev[k].BeamSpan_Rev[num].beamEles.Count; l++)
									{
										Floor_Rev[k].BeamSpan_Rev[num].beamEles[l].BeamEleElement.GetParameters("关联数据_TORBELOR").First().Set(str);
										Floor_Rev[k].BeamSpan_Rev[num].beamEles[l].BeamEleElement.GetParameters("配筋视图_TORBELOR").First().Set(Floor_Rev[k].view_Rev.UniqueId);
									}
								}
							}

						}
						
					}



				}

				// Shown once after all floors, just before the commit that makes every placed
				// instance and parameter write permanent together.
				MyWinPro.ProSet(100, true, PlotStr + "正在优化图面......");
				Application.DoEvents();

				tran.Commit();
			}

		}			

		

	}

}
