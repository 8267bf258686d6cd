/*
 * Synchronises a Revit structural model with in-memory calculation data, one storey at a time. For
 * each chosen floor it pairs calculation beams, walls, columns and slabs with the Revit elements
 * tagged with this model's ID, first by exact comparison and then with a widening tolerance.
 * CreatOrTag selects the mode: either the model is edited (elements created, deleted, moved or
 * retyped), or each difference becomes an ErrorOrWarningInfo entry in ImportErrorInfo, often with
 * a marker instance. Floor_Rev is rebuilt from the tagged levels sorted by elevation, so Floor[k]
 * and Floor_Rev[k] describe the same storey. Beam and wall position changes collect slab indexes
 * that the later slab pass rebuilds, so that pass must run last.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MyProjectInfo
{
	public partial class CSimProject_Rev
	{
		/// <summary>
		/// Runs the whole synchronisation in one call. When CreatOrTag is true the Revit model is
		/// edited to follow the calculation data. When false, model elements are left as they are
		/// and differences are recorded as report entries, most also with a marker instance. A null
		/// partRec processes the whole plan; otherwise only members with a point inside partRec are
		/// considered. In both cases ModelRelate supplies the not-use bounds that exclude members.
		/// </summary>
		public void MemberMerge1(global::Autodesk.Revit.UI.ExternalCommandData CommandData, global::Autodesk.Revit.DB.Document Doc, global::Autodesk.Revit.UI.UIDocument uiDoc, PLANE001001 Plane001001, CSimModelRelateInfo ModelRelate, MyClass.CMyRectangle partRec, bool CreatOrTag = true)
		{
			// num is the upper limit of the tolerance passed to IfRelated in the relaxed matching
			// loops, and num2 is the step. Passes run at 80, 160, …, 560 and then one last pass
			// capped at 600, eight passes in all.
			double num = 600.0;
			double num2 = 80.0;
			// Collects the levels that carry this model's ID. Once they are sorted by elevation,
			// their list index serves as the floor index.
			List<global::Autodesk.Revit.DB.Level> list = new List<global::Autodesk.Revit.DB.Level>();
			global::Autodesk.Revit.DB.FilteredElementCollector elements = new global::Autodesk.Revit.DB.FilteredElementCollector(Doc);
			IList<global::Autodesk.Revit.DB.Element> list2 = elements.OfClass(typeof(global::Autodesk.Revit.DB.Level)).ToElements();
			foreach (global::Autodesk.Revit.DB.Element item in list2)
			{
				global::Autodesk.Revit.DB.Level level = item as global::Autodesk.Revit.DB.Level;
				foreach (global::Autodesk.Revit.DB.Parameter parameter in level.Parameters)
				{
					// Only levels whose ID-set parameter holds ModelId_Rev as a whole item of
					// its comma list belong to this model, so ID 12 does not match a set that
					// holds only 123.
					if (parameter.Definition.Name == "模型ID集_TORBELOR" && parameter.AsString() != null && parameter.AsString().Split(',').Contains(ModelId_Rev.ToString()))
					{
						list.Add(item as global::Autodesk.Revit.DB.Level);
						// Stops at the first parameter that passes, so each level is added at most
						// once.
						break;
					}
				}
			}
			// Sorting by elevation makes index 0 the lowest level. The floor loop below starts at
			// 1, so that level is never processed by it.
			list.Sort(delegate(global::Autodesk.Revit.DB.Level a, global::Autodesk.Revit.DB.Level b)
			{
				return a.Elevation.CompareTo(b.Elevation);
			});
			// FloorNum_Rev is the highest valid index, one less than the level count. With no
			// matching level it becomes -1, the array gets length 0, and the floor loop does not
			// run.
			FloorNum_Rev = list.Count() - 1;
			Floor_Rev = new CSimFloor_Rev[FloorNum_Rev + 1];
			// Each floor record stores only its level's ElementId here; plan views are attached in
			// the next step.
			for (int i = 0; i < list.Count; i++)
			{
				Floor_Rev[i] = new CSimFloor_Rev();
				Floor_Rev[i].levelId_Rev = (list[i] as global::Autodesk.Revit.DB.Element).Id;
			}
			// In this method pLANE is used only to read the name of SeedRegulationList[4], which
			// selects the plan views attached to report entries.
			PLANE002001 pLANE = new PLANE002001();
			pLANE.GetRevitModelPath(Doc, CommandData, InSeed: false);
			pLANE.LoadData();
			global::Autodesk.Revit.DB.FilteredElementCollector elements2 = new global::Autodesk.Revit.DB.FilteredElementCollector(Doc);
			IList<global::Autodesk.Revit.DB.Element> list3 = elements2.OfClass(typeof(global::Autodesk.Revit.DB.ViewPlan)).ToElements();
			foreach (global::Autodesk.Revit.DB.Element item2 in list3)
			{
				// Keeps plan views whose '子规程' parameter equals that name. Each kept view is filed
				// under the floor whose level generated it; views on other levels are ignored.
				if (item2.GetParameters("子规程").First().AsString() == pLANE.SeedRegulationList[4].GetName())
				{
					for (int j = 0; j <= FloorNum_Rev; j++)
					{
						if ((item2 as global::Autodesk.Revit.DB.View).GenLevel.Id == Floor_Rev[j].levelId_Rev)
						{
							Floor_Rev[j].views_Rev.Add(item2 as global::Autodesk.Revit.DB.View);
							break;
						}
					}
				}
			}
			// num3 counts only floors that are actually chosen, so the progress text reads "3/8"
			// even when unchosen floors lie in between.
			int num3 = 0;
			global::Autodesk.Revit.DB.FamilySymbol familySym_ = null;
			global::Autodesk.Revit.DB.FamilySymbol familySym_2 = null;
			global::Autodesk.Revit.DB.FamilySymbol familySym_3 = null;
			// The marker families are loaded inside their own transaction because loading changes
			// the document. familySym_ is later used for beam and wall markers and familySym_2 for
			// column markers.
			using (global::Autodesk.Revit.DB.Transaction transaction = new global::Autodesk.Revit.DB.Transaction(Doc, "装载需要的族"))
			{
				transaction.Start();
				familySym_ = MyFunction.Function.LoadFamilySym(Doc, SoftPath + "\\Familys_Rev\\通用模块", "差异标记_直线", "差异标记_直线");
				familySym_2 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + "\\Familys_Rev\\通用模块", "差异标记_矩形", "差异标记_矩形");
				familySym_3 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + "\\Familys_Rev\\通用模块", "差异标记_圆形", "差异标记_圆形");
				transaction.Commit();
			}
			// ModeFloorName is zero-based, so floor k is chosen by entry k-1. Each chosen floor
			// runs beams, walls, columns and slabs in that order, each under its own transaction.
			for (int k = 1; k <= FloorNum_Rev; k++)
			{
				if (!Plane001001.ModeFloorName[k - 1].IfChoose)
				{
					continue;
				}
				num3++;
				// list4 gathers, for this floor, the calculation plate indexes touched by beams or
				// walls whose position differs. The slab pass at the end rebuilds those plates,
				// which is why it must run after the beam and wall passes.
				List<int> list4 = new List<int>();
				if (Plane001001.IfBeam)
				{
					// Progress is 100 * num3 / chosen count with integer division, floored at 1;
					// the 3rd of 8 chosen floors gives 300 / 8 = 37. DoEvents then processes
					// pending window messages so the progress window can repaint.
					MyWinPro.ProSet(Math.Max(100 * num3 / Plane001001.BeChooseFloors.Count, 1), true, "正在同步第" + num3 + "层梁(" + num3 + "/" + Plane001001.BeChooseFloors.Count + ")......");
					Application.DoEvents();
					// list5 holds the model beams on this floor's level for this model ID, limited
					// by partRec. Matched entries are removed from it, so whatever remains after
					// matching has no calculation counterpart.
					List<MyClass.MatchCalModelBW> list5 = MyFunction.Function.GetMatchCalModelB(Doc, Floor_Rev[k].levelId_Rev, ModelId_Rev, partRec);
					ICollection<ElementId> collection = CheckBeamLimit(Doc, list5);
					// list6 collects the calculation spans to compare. These are the spans of
					// every beam component (component indexes are one-based) plus plain beams
					// converted into spans below.
					List<CSimBeamSpan_Rev> list6 = new List<CSimBeamSpan_Rev>();
					for (int l = 1; l <= Floor[k].BeamCompNum; l++)
					{
						for (int m = 0; m < Floor[k].BeamComp[l].BeamSpanList.Count; m++)
						{
							// Without partRec, a span is kept unless it lies in a not-use bound.
							// With partRec it must also have at least one of its two GetPt points
							// inside the rectangle, so a span crossing the rectangle's edge still
							// counts.
							if (partRec == null)
							{
								if (!MyFunction.Function.CheckBeamInNotUseBound(ModelRelate, Floor[k].BeamComp[l].BeamSpanList[m]))
								{
									list6.Add(Floor[k].BeamComp[l].BeamSpanList[m]);
								}
							}
							else if ((MyMath.MathCal.IfIn(partRec, Floor[k].BeamComp[l].BeamSpanList[m].GetPt(InNative: true)) || MyMath.MathCal.IfIn(partRec, Floor[k].BeamComp[l].BeamSpanList[m].GetPt(InNative: false))) && !MyFunction.Function.CheckBeamInNotUseBound(ModelRelate, Floor[k].BeamComp[l].BeamSpanList[m]))
							{
								list6.Add(Floor[k].BeamComp[l].BeamSpanList[m]);
							}
						}
					}
					for (int n = 1; n <= Floor[k].BeamNum; n++)
					{
						// Only Beam entries with BeamType 0 are turned into spans; every other
						// type is skipped here.
						if (Floor[k].Beam[n].BeamType != 0 || Floor[k].Beam[n].BeamType == 3)
						{
							continue;
						}
						// Copies geometry, section, end node numbers and arc data into a fresh
						// span, so plain beams go through the same matching and update code as
						// component spans.
						CSimBeamSpan_Rev cSimBeamSpan_Rev = new CSimBeamSpan_Rev();
						cSimBeamSpan_Rev.Stx = Floor[k].Beam[n].Stx;
						cSimBeamSpan_Rev.Sty = Floor[k].Beam[n].Sty;
						cSimBeamSpan_Rev.Stz = Floor[k].Beam[n].Stz;
						cSimBeamSpan_Rev.Endx = Floor[k].Beam[n].Endx;
						cSimBeamSpan_Rev.Endy = Floor[k].Beam[n].Endy;
						cSimBeamSpan_Rev.Endz = Floor[k].Beam[n].Endz;
						cSimBeamSpan_Rev.BeamSec = Floor[k].Beam[n].BeamSec;
						cSimBeamSpan_Rev.StJdNum = Floor[k].Beam[n].StJdNum;
						cSimBeamSpan_Rev.EndJdNum = Floor[k].Beam[n].EndJdNum;
						cSimBeamSpan_Rev.HArc = Floor[k].Beam[n].HArc;
						cSimBeamSpan_Rev.pointOnArc = Floor[k].Beam[n].pointOnArc;
						if (partRec == null)
						{
							if (!MyFunction.Function.CheckBeamInNotUseBound(ModelRelate, cSimBeamSpan_Rev))
							{
								list6.Add(cSimBeamSpan_Rev);
							}
						}
						else if ((MyMath.MathCal.IfIn(partRec, cSimBeamSpan_Rev.GetPt(InNative: true)) || MyMath.MathCal.IfIn(partRec, cSimBeamSpan_Rev.GetPt(InNative: false))) && !MyFunction.Function.CheckBeamInNotUseBound(ModelRelate, cSimBeamSpan_Rev))
						{
							list6.Add(cSimBeamSpan_Rev);
						}
					}
					// GetBeamSpanSeatL is applied to every kept span before any comparison begins.
					for (int num4 = 0; num4 < list6.Count; num4++)
					{
						GetBeamSpanSeatL(list6[num4], k);
					}
					// Exact pass: each span takes the first model beam that IfTheSame accepts,
					// using the span's section from BeamSection (BeamSec is one-based). ifMatch 0
					// marks an exact match. The model beam is removed from list5 so no other span
					// can claim it.
					for (int num5 = 0; num5 < list6.Count; num5++)
					{
						for (int num6 = 0; num6 < list5.Count; num6++)
						{
							if (MyMath.MathCal.IfTheSame(list5[num6], list6[num5], BeamSection[list6[num5].BeamSec - 1]))
							{
								list6[num5].BeamSpanElement = list5[num6].theEle;
								list6[num5].ifMatch = 0;
								list6[num5].ifNew = list5[num6].ifNew;
								list5.RemoveAt(num6);
								// Pushing the index past the end ends the inner loop right after
								// RemoveAt, acting as a break, so each span is matched at most
								// once.
								num6 = list5.Count + 2;
							}
						}
					}
					// Relaxed passes: the tolerance grows by num2 each round up to num, and only
					// spans still at ifMatch -1 are tried. A pairing found at a smaller tolerance
					// is therefore fixed before larger tolerances are tried.
					bool flag = true;
					double num7 = 0.0;
					while (flag)
					{
						num7 += num2;
						if (num7 > num)
						{
							num7 = num;
							flag = false;
						}
						// Once every model beam has been claimed, the loop stops instead of
						// running the remaining tolerance steps.
						if (list5.Count <= 0)
						{
							flag = false;
							continue;
						}
						for (int num8 = 0; num8 < list6.Count; num8++)
						{
							if (list6[num8].ifMatch != -1)
							{
								continue;
							}
							for (int num9 = 0; num9 < list5.Count; num9++)
							{
								// IfRelated compares one model beam with the span at tolerance
								// num7 and returns -1 for no relation. Any other value is stored
								// in ifMatch as a difference code whose decimal digits are decoded
								// when changes are applied.
								int num10 = MyMath.MathCal.IfRelated(list5[num9], list6[num8], BeamSection[list6[num8].BeamSec - 1], num7);
								if (num10 != -1)
								{
									list6[num8].BeamSpanElement = list5[num9].theEle;
									list6[num8].ifMatch = num10;
									list6[num8].ifNew = list5[num9].ifNew;
									list5.RemoveAt(num9);
									num9 = list5.Count + 2;
								}
							}
						}
					}
					// All beam edits and reports for this floor share one transaction. The custom
					// failures preprocessor is attached to process failures raised by these edits,
					// and clear-after-rollback discards failures if the transaction rolls back.
					using (global::Autodesk.Revit.DB.Transaction transaction2 = new global::Autodesk.Revit.DB.Transaction(Doc, "结构梁同步"))
					{
						global::Autodesk.Revit.DB.FailureHandlingOptions failureHandlingOptions = transaction2.GetFailureHandlingOptions();
						MyClass.MyFailuresPreProcessor iFailuresPreprocessor = new MyClass.MyFailuresPreProcessor();
						failureHandlingOptions.SetFailuresPreprocessor(iFailuresPreprocessor);
						failureHandlingOptions.SetClearAfterRollback(true);
						transaction2.SetFailureHandlingOptions(failureHandlingOptions);
						transaction2.Start();
						// Model beams left in list5 have no calculation counterpart. In create
						// mode only those flagged ifNew are deleted, so other leftovers stay. In
						// tag mode every leftover is reported at its arc point or midpoint,
						// flattened to Z 0.
						if (list5.Count > 0)
						{
							foreach (MyClass.MatchCalModelBW item3 in list5)
							{
								if (CreatOrTag)
								{
									if (item3.ifNew)
									{
										Doc.Delete(item3.theEle.Id);
									}
								}
								else
								{
									XYZ xYZ = null;
									xYZ = (item3.IsCyclic ? item3.PtOnArc : item3.GetMidPt().ToXYZ());
									// Every report entry is attached to the first plan view
									// collected for floor k, so each processed floor is expected
									// to have at least one such view.
									ErrorOrWarningInfo item = new ErrorOrWarningInfo(k + "层-梁", "电算已删除", new XYZ(xYZ.X, xYZ.Y, 0.0), Floor_Rev[k].views_Rev[0]);
									ImportErrorInfo.Add(item);
								}
							}
						}
						// Applies each span's outcome: -1 means no model beam was found, 0 means
						// an exact match needing nothing, and any other value is a difference
						// code.
						for (int num11 = 0; num11 < list6.Count; num11++)
						{
							if (list6[num11].ifMatch == -1)
							{
								// Spans whose GetLineLong is 10 or less are neither created nor
								// reported.
								if (!(list6[num11].GetLine().GetLineLong() > 10.0))
								{
									continue;
								}
								if (CreatOrTag)
								{
									// Create mode builds the missing beam. Tag mode reports it and
									// draws a marker with the line marker family.
									CreateBeam_Rev(Doc, list6[num11], k);
									continue;
								}
								XYZ xYZ2 = null;
								// An |HArc| below 0.1 is treated as straight and reported at the
								// midpoint; otherwise the stored pointOnArc is used.
								xYZ2 = ((!(Math.Abs(list6[num11].HArc) < 0.1)) ? list6[num11].pointOnArc : list6[num11].GetMidPt().ToXYZ());
								ErrorOrWarningInfo item2 = new ErrorOrWarningInfo(k + "层-梁", "电算新增梁", new XYZ(xYZ2.X, xYZ2.Y, 0.0), Floor_Rev[k].views_Rev[0]);
								ImportErrorInfo.Add(item2);
								CreateBeamSimp(Doc, list6[num11], familySym_, k);
							}
							else
							{
								if (list6[num11].ifMatch == 0)
								{
									continue;
								}
								string text = null;
								// Splits ifMatch into decimal digits: num12 is the hundreds digit,
								// num13 the tens and num14 the units. For ifMatch 1021: 1021/100 -
								// 1021/1000*10 = 10 - 10 = 0, tens 102 - 100 = 2, units 1021 -
								// 1020 = 1. Only the hundreds digit is 0, so the geometry branch
								// runs.
								int num12 = list6[num11].ifMatch / 100 - list6[num11].ifMatch / 1000 * 10;
								int num13 = list6[num11].ifMatch / 10 - list6[num11].ifMatch / 100 * 10;
								int num14 = list6[num11].ifMatch - list6[num11].ifMatch / 10 * 10;
								// A hundreds digit of 0 or 2, or a units digit of 0, enters the
								// geometry branch. text starts null and gets a label only for
								// differences that are reported rather than fixed.
								if (num12 == 0 || num12 == 2 || num14 == 0)
								{
									// Coordinates are held in millimetres and Revit works in feet,
									// hence the division by 304.8 (4572 mm becomes 15 ft). Both
									// end heights then pass through GetModule with the floor level
									// in feet and 0.01 before use.
									double num15 = list6[num11].Stx / 304.8;
									double num16 = list6[num11].Sty / 304.8;
									double num17 = list6[num11].Stz / 304.8;
									num17 = MyMath.MathCal.GetModule(num17, (double)Floor[k].FloorLev / 304.8, 0.01);
									double num18 = list6[num11].Endx / 304.8;
									double num19 = list6[num11].Endy / 304.8;
									double num20 = list6[num11].Endz / 304.8;
									num20 = MyMath.MathCal.GetModule(num20, (double)Floor[k].FloorLev / 304.8, 0.01);
									double num21 = list6[num11].PtOnArc.X / 304.8;
									double num22 = list6[num11].PtOnArc.Y / 304.8;
									double arcMidZ = list6[num11].PtOnArc.Z / 304.8;
									// In create mode only model beams flagged ifNew are moved. A
									// matched beam without that flag takes the else branch and is
									// reported, even in create mode.
									if (CreatOrTag && list6[num11].ifNew)
									{
										// A beam counts as curved when |HArc| exceeds 0.1 and gets
										// an arc through start, end and PtOnArc; otherwise it gets
										// a straight bound line.
										if (Math.Abs(list6[num11].HArc) > 0.1)
										{
											if (list6[num11].GetLine().GetLineLong() > 10.0)
											{
												global::Autodesk.Revit.DB.FamilyInstance familyInstance = list6[num11].BeamSpanElement as global::Autodesk.Revit.DB.FamilyInstance;
												// Every element joined to the beam is remembered and
												// unjoined before the location curve changes, then
												// rejoined afterwards. Each pair has its own try, so
												// one failing join or unjoin does not stop the rest.
												ICollection<ElementId> joinedElements = global::Autodesk.Revit.DB.JoinGeometryUtils.GetJoinedElements(Doc, familyInstance);
												List<global::Autodesk.Revit.DB.Element> list7 = new List<global::Autodesk.Revit.DB.Element>();
												foreach (ElementId item4 in joinedElements)
												{
													try
													{
														global::Autodesk.Revit.DB.Element element = Doc.GetElement(item4);
														list7.Add(element);
														if (global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, familyInstance, element))
														{
															global::Autodesk.Revit.DB.JoinGeometryUtils.UnjoinGeometry(Doc, familyInstance, element);
														}
													}
													catch
													{
													}
												}
												// The current end elevation offsets are read and
												// raised by 0.3 while the curve is replaced. They
												// are then set back to the values read, so the beam
												// keeps its original offsets after the move.
												double num23 = familyInstance.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).AsDouble();
												double num24 = familyInstance.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).AsDouble();
												familyInstance.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).Set(num23 + 0.3);
												familyInstance.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).Set(num24 + 0.3);
												// Arc.Create takes the two ends and a point on the
												// arc. That point's Z is PtOnArc.Z converted to feet
												// without the GetModule adjustment applied to the
												// ends.
												global::Autodesk.Revit.DB.Arc arc = global::Autodesk.Revit.DB.Arc.Create(new XYZ(num15, num16, num17), new XYZ(num18, num19, num20), new XYZ(num21, num22, arcMidZ));
												global::Autodesk.Revit.DB.LocationCurve locationCurve = familyInstance.Location as global::Autodesk.Revit.DB.LocationCurve;
												locationCurve.Curve = arc;
												familyInstance.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).Set(num23);
												familyInstance.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).Set(num24);
												foreach (global::Autodesk.Revit.DB.Element item5 in list7)
												{
													try
													{
														if (!global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, familyInstance, item5))
														{
															global::Autodesk.Revit.DB.JoinGeometryUtils.JoinGeometry(Doc, familyInstance, item5);
														}
													}
													catch
													{
													}
												}
											}
										}
										else if (list6[num11].GetLine().GetLineLong() > 10.0)
										{
											// Straight case: the same unjoin, raise, replace,
											// restore and rejoin sequence as the arc case, using
											// Line.CreateBound between the adjusted end points.
											global::Autodesk.Revit.DB.FamilyInstance familyInstance2 = list6[num11].BeamSpanElement as global::Autodesk.Revit.DB.FamilyInstance;
											ICollection<ElementId> joinedElements2 = global::Autodesk.Revit.DB.JoinGeometryUtils.GetJoinedElements(Doc, familyInstance2);
											List<global::Autodesk.Revit.DB.Element> list8 = new List<global::Autodesk.Revit.DB.Element>();
											foreach (ElementId item6 in joinedElements2)
											{
												try
												{
													global::Autodesk.Revit.DB.Element element2 = Doc.GetElement(item6);
													list8.Add(element2);
													if (global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, familyInstance2, element2))
													{
														global::Autodesk.Revit.DB.JoinGeometryUtils.UnjoinGeometry(Doc, familyInstance2, element2);
													}
												}
												catch
												{
												}
											}
											double num25 = familyInstance2.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).AsDouble();
											double num26 = familyInstance2.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).AsDouble();
											familyInstance2.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).Set(num25 + 0.3);
											familyInstance2.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).Set(num26 + 0.3);
											Line line = Line.CreateBound(new XYZ(num15, num16, num17), new XYZ(num18, num19, num20));
											global::Autodesk.Revit.DB.LocationCurve locationCurve2 = familyInstance2.Location as global::Autodesk.Revit.DB.LocationCurve;
											locationCurve2.Curve = line;
											familyInstance2.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END0_ELEVATION).Set(num25);
											familyInstance2.get_Parameter(BuiltInParameter.STRUCTURAL_BEAM_END1_ELEVATION).Set(num26);
											foreach (global::Autodesk.Revit.DB.Element item7 in list8)
											{
												try
												{
													if (!global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, familyInstance2, item7))
													{
														global::Autodesk.Revit.DB.JoinGeometryUtils.JoinGeometry(Doc, familyInstance2, item7);
													}
												}
												catch
												{
												}
											}
										}
									}
									else
									{
										// Labels are added only when the beam was not moved: "
										// 位置偏移" for a hundreds digit of 0 or 2, and " 标高变化" for a
										// units digit of 0. Each label starts with a space and
										// they accumulate in text.
										if (num12 == 0 || num12 == 2)
										{
											text += " 位置偏移";
										}
										if (num14 == 0)
										{
											text += " 标高变化";
										}
									}
									// Slab collection runs only when slabs are synchronised and
									// the hundreds digit is 0. Plates are taken from the start
									// node, the end node and every middle node of the span,
									// skipping any already in list4.
									if (Plane001001.IfPlate)
									{
										if (num12 == 0)
										{
											for (int num27 = 0; num27 < Node[list6[num11].StJdNum].PlateNum; num27++)
											{
												if (list4.Contains(Node[list6[num11].StJdNum].PlateIndex[num27]))
												{
													continue;
												}
												// For a straight span, a node's plate is added only
												// if one of its edge midpoints lies within half the
												// beam width of the span line and its foot on the
												// line passes IfOnLine with tolerance 1.0. B/2 is
												// integer division, so a B of 255 gives 127. Curved
												// spans add every plate at the node without this
												// test.
												if (!list6[num11].IsCyclic)
												{
													int num28 = Node[list6[num11].StJdNum].PlateIndex[num27];
													int b = list6[num11].B;
													MyClass.CMyLine line2 = list6[num11].GetLine();
													for (int num29 = 0; num29 < Floor[k].Plate[num28].MdlPlateLineArr.Length; num29++)
													{
														if (Floor[k].Plate[num28].MdlPlateLineArr[num29] != null)
														{
															PlatePoint midP = Floor[k].Plate[num28].MdlPlateLineArr[num29].MidP;
															// Plate edge midpoints are in feet, so they are
															// scaled by 304.8 to millimetres to compare with the
															// span line.
															MyClass.CMyPoint point = new MyClass.CMyPoint(midP.x * 304.8, midP.y * 304.8, 0.0);
															if (MyMath.MathCal.CalDist(line2, point) < (double)(b / 2))
															{
																MyClass.CMyPoint cMyPoint = MyMath.MathCal.Calfoot(line2, point);
																if (MyMath.MathCal.IfOnLine(line2, cMyPoint, 1.0))
																{
																	list4.Add(Node[list6[num11].StJdNum].PlateIndex[num27]);
																	// Setting the index to 10000 ends the edge loop once
																	// the plate has been added.
																	num29 = 10000;
																}
															}
														}
													}
												}
												else
												{
													list4.Add(Node[list6[num11].StJdNum].PlateIndex[num27]);
												}
											}
											// Same distance test for the plates around the end
											// node.
											for (int num30 = 0; num30 < Node[list6[num11].EndJdNum].PlateNum; num30++)
											{
												if (list4.Contains(Node[list6[num11].EndJdNum].PlateIndex[num30]))
												{
													continue;
												}
												if (!list6[num11].IsCyclic)
												{
													int num31 = Node[list6[num11].EndJdNum].PlateIndex[num30];
													int b2 = list6[num11].B;
													MyClass.CMyLine line3 = list6[num11].GetLine();
													for (int num32 = 0; num32 < Floor[k].Plate[num31].MdlPlateLineArr.Length; num32++)
													{
														if (Floor[k].Plate[num31].MdlPlateLineArr[num32] != null)
														{
															PlatePoint midP2 = Floor[k].Plate[num31].MdlPlateLineArr[num32].MidP;
															MyClass.CMyPoint point2 = new MyClass.CMyPoint(midP2.x * 304.8, midP2.y * 304.8, 0.0);
															if (MyMath.MathCal.CalDist(line3, point2) < (double)(b2 / 2))
															{
																MyClass.CMyPoint cMyPoint2 = MyMath.MathCal.Calfoot(line3, point2);
																if (MyMath.MathCal.IfOnLine(line3, cMyPoint2, 1.0))
																{
																	list4.Add(Node[list6[num11].EndJdNum].PlateIndex[num30]);
																	num32 = 10000;
																}
															}
														}
													}
												}
												else
												{
													list4.Add(Node[list6[num11].EndJdNum].PlateIndex[num30]);
												}
											}
											// And again for the plates around each node between
											// the ends.
											for (int num33 = 0; num33 < list6[num11].MidJdNums.Count; num33++)
											{
												for (int num34 = 0; num34 < Node[list6[num11].MidJdNums[num33]].PlateNum; num34++)
												{
													if (list4.Contains(Node[list6[num11].MidJdNums[num33]].PlateIndex[num34]))
													{
														continue;
													}
													if (!list6[num11].IsCyclic)
													{
														int num35 = Node[list6[num11].MidJdNums[num33]].PlateIndex[num34];
														int b3 = list6[num11].B;
														MyClass.CMyLine line4 = list6[num11].GetLine();
														for (int num36 = 0; num36 < Floor[k].Plate[num35].MdlPlateLineArr.Length; num36++)
														{
															if (Floor[k].Plate[num35].MdlPlateLineArr[num36] != null)
															{
																PlatePoint midP3 = Floor[k].Plate[num35].MdlPlateLineArr[num36].MidP;
																MyClass.CMyPoint point3 = new MyClass.CMyPoint(midP3.x * 304.8, midP3.y * 304.8, 0.0);
																if (MyMath.MathCal.CalDist(line4, point3) < (double)(b3 / 2))
																{
																	MyClass.CMyPoint cMyPoint3 = MyMath.MathCal.Calfoot(line4, point3);
																	if (MyMath.MathCal.IfOnLine(line4, cMyPoint3, 1.0))
																	{
																		list4.Add(Node[list6[num11].MidJdNums[num33]].PlateIndex[num34]);
																		num36 = 10000;
																	}
																}
															}
														}
														continue;
													}
													list4.Add(Node[list6[num11].MidJdNums[num33]].PlateIndex[num34]);
												}
											}
										}
									}
								}
								// A tens digit of 0 signals a section difference. In create mode a
								// new model beam gets its symbol from BeamSection, or from
								// BeamNotStanSec when IfStanSec is non-zero, both indexed by
								// BeamSec - 1. Otherwise a label is added.
								if (num13 == 0)
								{
									if (CreatOrTag && list6[num11].ifNew)
									{
										global::Autodesk.Revit.DB.FamilyInstance familyInstance3 = list6[num11].BeamSpanElement as global::Autodesk.Revit.DB.FamilyInstance;
										if (list6[num11].IfStanSec == 0)
										{
											familyInstance3.Symbol = Doc.GetElement(BeamSection[list6[num11].BeamSec - 1].BeamId) as global::Autodesk.Revit.DB.FamilySymbol;
										}
										else
										{
											familyInstance3.Symbol = Doc.GetElement(BeamNotStanSec[list6[num11].BeamSec - 1].BeamId) as global::Autodesk.Revit.DB.FamilySymbol;
										}
									}
									else
									{
										text += " 截面变化";
									}
								}
								// A report is made only when some label was added and the span is
								// longer than 10. A marker is drawn only for a position (hundreds
								// 0) or section (tens 0) difference, so an elevation-only or
								// hundreds-2 difference is reported without a marker.
								if (text != null && list6[num11].GetLine().GetLineLong() > 10.0)
								{
									XYZ xYZ3 = null;
									xYZ3 = ((!(Math.Abs(list6[num11].HArc) < 0.1)) ? list6[num11].pointOnArc : list6[num11].GetMidPt().ToXYZ());
									ErrorOrWarningInfo item8 = new ErrorOrWarningInfo(k + "层-梁", text, new XYZ(xYZ3.X, xYZ3.Y, 0.0), Floor_Rev[k].views_Rev[0]);
									ImportErrorInfo.Add(item8);
									if (num12 == 0 || num13 == 0)
									{
										CreateBeamSimp(Doc, list6[num11], familySym_, k);
									}
								}
							}
						}
						transaction2.Commit();
						Application.DoEvents();
					}
				}
				// The wall pass mirrors the beam pass, except that its transaction is opened
				// before the model walls are collected.
				if (Plane001001.IfWall)
				{
					MyWinPro.ProSet(Math.Max(100 * num3 / Plane001001.BeChooseFloors.Count, 1), true, "正在同步第" + num3 + "层墙(" + num3 + "/" + Plane001001.BeChooseFloors.Count + ")......");
					Application.DoEvents();
					using (global::Autodesk.Revit.DB.Transaction transaction3 = new global::Autodesk.Revit.DB.Transaction(Doc, "结构墙同步"))
					{
						global::Autodesk.Revit.DB.FailureHandlingOptions failureHandlingOptions = transaction3.GetFailureHandlingOptions();
						MyClass.MyFailuresPreProcessor iFailuresPreprocessor = new MyClass.MyFailuresPreProcessor();
						failureHandlingOptions.SetFailuresPreprocessor(iFailuresPreprocessor);
						failureHandlingOptions.SetClearAfterRollback(true);
						transaction3.SetFailureHandlingOptions(failureHandlingOptions);
						transaction3.Start();
						// list9 holds the model walls on this level. list10 holds the calculation
						// walls kept by the same partRec and not-use bound filter used for beams.
						List<MyClass.MatchCalModelBW> list9 = MyFunction.Function.GetMatchCalModelW(Doc, Floor_Rev[k].levelId_Rev, ModelId_Rev, partRec);
						List<CSimWall_Rev> list10 = new List<CSimWall_Rev>();
						for (int num37 = 1; num37 <= Floor[k].WallNum; num37++)
						{
							if (partRec == null)
							{
								if (!MyFunction.Function.CheckWallInNotUseBound(ModelRelate, Floor[k].Wall[num37]))
								{
									list10.Add(Floor[k].Wall[num37]);
								}
							}
							else if ((MyMath.MathCal.IfIn(partRec, Floor[k].Wall[num37].GetPt(InNative: true)) || MyMath.MathCal.IfIn(partRec, Floor[k].Wall[num37].GetPt(InNative: false))) && !MyFunction.Function.CheckWallInNotUseBound(ModelRelate, Floor[k].Wall[num37]))
							{
								list10.Add(Floor[k].Wall[num37]);
							}
						}
						// GetWallSeatL is applied to every kept wall before matching.
						for (int num38 = 0; num38 < list10.Count; num38++)
						{
							GetWallSeatL(list10[num38], k);
						}
						for (int num39 = 0; num39 < list10.Count; num39++)
						{
							// WallType 0 and 3 walls are matched as a whole. WallType 4 walls are
							// matched through their SimpWalls pieces, skipping pieces inside a
							// not-use bound. Other wall types are never matched and are also
							// skipped when changes are applied.
							if (list10[num39].WallType == 0 || list10[num39].WallType == 3)
							{
								for (int num40 = 0; num40 < list9.Count; num40++)
								{
									if (MyMath.MathCal.IfTheSame(list9[num40], list10[num39]))
									{
										list10[num39].WallElement = list9[num40].theEle;
										list10[num39].ifMatch = 0;
										list10[num39].ifNew = list9[num40].ifNew;
										list9.RemoveAt(num40);
										num40 = list9.Count + 2;
									}
								}
								continue;
							}
							if (list10[num39].WallType != 4)
							{
								continue;
							}
							for (int num41 = 0; num41 < list10[num39].SimpWalls.Count; num41++)
							{
								if (list10[num39].SimpWalls[num41].ifInNotUseBound)
								{
									continue;
								}
								for (int num42 = 0; num42 < list9.Count; num42++)
								{
									if (MyMath.MathCal.IfTheSame(list9[num42], list10[num39].SimpWalls[num41]))
									{
										list10[num39].SimpWalls[num41].WallElement = list9[num42].theEle;
										list10[num39].SimpWalls[num41].ifMatch = 0;
										list10[num39].SimpWalls[num41].ifNew = list9[num42].ifNew;
										list9.RemoveAt(num42);
										num42 = list9.Count + 2;
									}
								}
							}
						}
						// Relaxed wall passes use the same tolerance steps as beams, and an empty
						// list9 breaks out at once. Whole walls and pieces are tried only while
						// still at ifMatch -1.
						bool flag3 = true;
						double num43 = 0.0;
						while (flag3)
						{
							num43 += num2;
							if (num43 > num)
							{
								num43 = num;
								flag3 = false;
							}
							if (list9.Count <= 0)
							{
								break;
							}
							for (int num44 = 0; num44 < list10.Count; num44++)
							{
								if (list10[num44].WallType == 0 || list10[num44].WallType == 3)
								{
									if (list10[num44].ifMatch != -1)
									{
										continue;
									}
									for (int num45 = 0; num45 < list9.Count; num45++)
									{
										int num46 = MyMath.MathCal.IfRelated(list9[num45], list10[num44], num43);
										if (num46 != -1)
										{
											list10[num44].WallElement = list9[num45].theEle;
											list10[num44].ifMatch = num46;
											list10[num44].ifNew = list9[num45].ifNew;
											list9.RemoveAt(num45);
											num45 = list9.Count + 2;
										}
									}
									continue;
								}
								if (list10[num44].WallType != 4)
								{
									continue;
								}
								for (int num47 = 0; num47 < list10[num44].SimpWalls.Count; num47++)
								{
									if (list10[num44].SimpWalls[num47].ifInNotUseBound || list10[num44].SimpWalls[num47].ifMatch != -1)
									{
										continue;
									}
									for (int num48 = 0; num48 < list9.Count; num48++)
									{
										int num49 = MyMath.MathCal.IfRelated(list9[num48], list10[num44].SimpWalls[num47], num43);
										if (num49 != -1)
										{
											list10[num44].SimpWalls[num47].WallElement = list9[num48].theEle;
											list10[num44].SimpWalls[num47].ifMatch = num49;
											list10[num44].SimpWalls[num47].ifNew = list9[num48].ifNew;
											list9.RemoveAt(num48);
											num48 = list9.Count + 2;
										}
									}
								}
							}
						}
						// Leftover model walls are handled as for beams: deleted in create mode
						// when ifNew, and reported in tag mode.
						if (list9.Count > 0)
						{
							foreach (MyClass.MatchCalModelBW item9 in list9)
							{
								if (CreatOrTag)
								{
									if (item9.ifNew)
									{
										Doc.Delete(item9.theEle.Id);
									}
								}
								else
								{
									XYZ xYZ4 = null;
									xYZ4 = (item9.IsCyclic ? item9.PtOnArc : item9.GetMidPt().ToXYZ());
									ErrorOrWarningInfo item10 = new ErrorOrWarningInfo(k + "层-墙", "电算已删除", new XYZ(xYZ4.X, xYZ4.Y, 0.0), Floor_Rev[k].views_Rev[0]);
									ImportErrorInfo.Add(item10);
								}
							}
						}
						for (int num50 = 0; num50 < list10.Count; num50++)
						{
							// Whole walls follow the beam rules with the same digit layout. Pieces
							// of WallType 4 walls are handled in the else branch.
							if (list10[num50].WallType == 0 || list10[num50].WallType == 3)
							{
								if (list10[num50].ifMatch == -1)
								{
									if (!(list10[num50].GetLine().GetLineLong() > 10.0))
									{
										continue;
									}
									if (CreatOrTag)
									{
										CreateWall_Rev(Doc, list10[num50], k);
										continue;
									}
									XYZ xYZ5 = null;
									xYZ5 = ((!(Math.Abs(list10[num50].HArc) < 0.1)) ? list10[num50].PtOnArc : list10[num50].GetMidPt().ToXYZ());
									ErrorOrWarningInfo item11 = new ErrorOrWarningInfo(k + "层-墙", "电算新增墙", new XYZ(xYZ5.X, xYZ5.Y, 0.0), Floor_Rev[k].views_Rev[0]);
									ImportErrorInfo.Add(item11);
									CreateWallSimp(Doc, list10[num50], familySym_, k);
								}
								else
								{
									if (list10[num50].ifMatch == 0)
									{
										continue;
									}
									string text2 = null;
									// Same digit split as beams: num51 is the hundreds digit
									// (position), num52 the tens (section) and num53 the units
									// (elevation).
									int num51 = list10[num50].ifMatch / 100 - list10[num50].ifMatch / 1000 * 10;
									int num52 = list10[num50].ifMatch / 10 - list10[num50].ifMatch / 100 * 10;
									int num53 = list10[num50].ifMatch - list10[num50].ifMatch / 10 * 10;
									if (num51 == 0 || num51 == 2 || num53 == 0)
									{
										double num54 = list10[num50].Stx / 304.8;
										double num55 = list10[num50].Sty / 304.8;
										double num56 = list10[num50].Endx / 304.8;
										double num57 = list10[num50].Endy / 304.8;
										double num58 = list10[num50].PtOnArc.X / 304.8;
										double num59 = list10[num50].PtOnArc.Y / 304.8;
										// Unlike beams, wall geometry is updated in create mode
										// without checking ifNew.
										if (CreatOrTag)
										{
											if (Math.Abs(list10[num50].HArc) > 0.1)
											{
												if (list10[num50].GetLine().GetLineLong() > 10.0)
												{
													global::Autodesk.Revit.DB.Wall wall = list10[num50].WallElement as global::Autodesk.Revit.DB.Wall;
													ICollection<ElementId> joinedElements3 = global::Autodesk.Revit.DB.JoinGeometryUtils.GetJoinedElements(Doc, wall);
													List<global::Autodesk.Revit.DB.Element> list11 = new List<global::Autodesk.Revit.DB.Element>();
													foreach (ElementId item12 in joinedElements3)
													{
														try
														{
															global::Autodesk.Revit.DB.Element element3 = Doc.GetElement(item12);
															list11.Add(element3);
															if (global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, wall, element3))
															{
																global::Autodesk.Revit.DB.JoinGeometryUtils.UnjoinGeometry(Doc, wall, element3);
															}
														}
														catch
														{
														}
													}
													global::Autodesk.Revit.DB.LocationCurve locationCurve3 = wall.Location as global::Autodesk.Revit.DB.LocationCurve;
													// The new arc keeps the Z of the current curve's
													// ends and of its normalised midpoint, so only the
													// plan position changes. Evaluate(0.5, true) reads
													// the parameter as normalised.
													locationCurve3.Curve = global::Autodesk.Revit.DB.Arc.Create(new XYZ(num54, num55, locationCurve3.Curve.GetEndPoint(0).Z), new XYZ(num56, num57, locationCurve3.Curve.GetEndPoint(1).Z), new XYZ(num58, num59, locationCurve3.Curve.Evaluate(0.5, true).Z));
													foreach (global::Autodesk.Revit.DB.Element item13 in list11)
													{
														try
														{
															if (!global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, wall, item13))
															{
																global::Autodesk.Revit.DB.JoinGeometryUtils.JoinGeometry(Doc, wall, item13);
															}
														}
														catch
														{
														}
													}
												}
											}
											else if (list10[num50].GetLine().GetLineLong() > 10.0)
											{
												global::Autodesk.Revit.DB.Wall wall2 = list10[num50].WallElement as global::Autodesk.Revit.DB.Wall;
												ICollection<ElementId> joinedElements4 = global::Autodesk.Revit.DB.JoinGeometryUtils.GetJoinedElements(Doc, wall2);
												List<global::Autodesk.Revit.DB.Element> list12 = new List<global::Autodesk.Revit.DB.Element>();
												foreach (ElementId item14 in joinedElements4)
												{
													try
													{
														global::Autodesk.Revit.DB.Element element4 = Doc.GetElement(item14);
														list12.Add(element4);
														if (global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, wall2, element4))
														{
															global::Autodesk.Revit.DB.JoinGeometryUtils.UnjoinGeometry(Doc, wall2, element4);
														}
													}
													catch
													{
													}
												}
												global::Autodesk.Revit.DB.LocationCurve locationCurve4 = wall2.Location as global::Autodesk.Revit.DB.LocationCurve;
												// The straight replacement also keeps each end's
												// current Z.
												Line line5 = Line.CreateBound(new XYZ(num54, num55, locationCurve4.Curve.GetEndPoint(0).Z), new XYZ(num56, num57, locationCurve4.Curve.GetEndPoint(1).Z));
												locationCurve4.Curve = line5;
												foreach (global::Autodesk.Revit.DB.Element item15 in list12)
												{
													try
													{
														if (!global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, wall2, item15))
														{
															global::Autodesk.Revit.DB.JoinGeometryUtils.JoinGeometry(Doc, wall2, item15);
														}
													}
													catch
													{
													}
												}
											}
										}
										else
										{
											if (num51 == 0 || num51 == 2)
											{
												text2 += " 位置偏移";
											}
											if (num53 == 0)
											{
												text2 += " 标高变化";
											}
										}
										// For walls whose position differs, every plate at the
										// start, end and middle nodes is added to list4 without
										// any distance test, still skipping duplicates.
										if (Plane001001.IfPlate && num51 == 0)
										{
											for (int num60 = 0; num60 < Node[list10[num50].StJdNum].PlateNum; num60++)
											{
												if (!list4.Contains(Node[list10[num50].StJdNum].PlateIndex[num60]))
												{
													list4.Add(Node[list10[num50].StJdNum].PlateIndex[num60]);
												}
											}
											for (int num61 = 0; num61 < Node[list10[num50].EndJdNum].PlateNum; num61++)
											{
												if (!list4.Contains(Node[list10[num50].EndJdNum].PlateIndex[num61]))
												{
													list4.Add(Node[list10[num50].EndJdNum].PlateIndex[num61]);
												}
											}
											for (int num62 = 0; num62 < list10[num50].MidJdNums.Count; num62++)
											{
												for (int num63 = 0; num63 < Node[list10[num50].MidJdNums[num62]].PlateNum; num63++)
												{
													if (!list4.Contains(Node[list10[num50].MidJdNums[num62]].PlateIndex[num63]))
													{
														list4.Add(Node[list10[num50].MidJdNums[num62]].PlateIndex[num63]);
													}
												}
											}
										}
									}
									// Section difference: create mode sets the wall type from
									// WallSection[WallSec - 1], and tag mode adds a label.
									if (num52 == 0)
									{
										if (CreatOrTag)
										{
											global::Autodesk.Revit.DB.Wall wall3 = list10[num50].WallElement as global::Autodesk.Revit.DB.Wall;
											wall3.WallType = Doc.GetElement(WallSection[list10[num50].WallSec - 1].WallId) as global::Autodesk.Revit.DB.WallType;
										}
										else
										{
											text2 += " 截面变化";
										}
									}
									if (text2 != null && list10[num50].GetLine().GetLineLong() > 10.0)
									{
										XYZ xYZ6 = null;
										xYZ6 = ((!(Math.Abs(list10[num50].HArc) < 0.1)) ? list10[num50].PtOnArc : list10[num50].GetMidPt().ToXYZ());
										ErrorOrWarningInfo item16 = new ErrorOrWarningInfo(k + "层-墙", text2, new XYZ(xYZ6.X, xYZ6.Y, 0.0), Floor_Rev[k].views_Rev[0]);
										ImportErrorInfo.Add(item16);
										// Line markers are drawn only for position or section
										// differences.
										if (num51 == 0 || num52 == 0)
										{
											CreateWallSimp(Doc, list10[num50], familySym_, k);
										}
									}
								}
							}
							else
							{
								if (list10[num50].WallType != 4)
								{
									continue;
								}
								// Each piece of a WallType 4 wall is applied on its own. Pieces in
								// a not-use bound are skipped, unmatched ones are created or
								// reported, and matched ones are decoded like whole walls.
								for (int num64 = 0; num64 < list10[num50].SimpWalls.Count; num64++)
								{
									if (list10[num50].SimpWalls[num64].ifInNotUseBound)
									{
										continue;
									}
									if (list10[num50].SimpWalls[num64].ifMatch == -1)
									{
										if (!(list10[num50].SimpWalls[num64].GetLine().GetLineLong() > 10.0))
										{
											continue;
										}
										if (CreatOrTag)
										{
											CreateWall_Rev(Doc, list10[num50].SimpWalls[num64], k);
											continue;
										}
										XYZ xYZ7 = null;
										xYZ7 = ((!(Math.Abs(list10[num50].SimpWalls[num64].HArc) < 0.1)) ? list10[num50].SimpWalls[num64].PtOnArc : list10[num50].SimpWalls[num64].GetMidPt().ToXYZ());
										ErrorOrWarningInfo item17 = new ErrorOrWarningInfo(k + "层-墙", "电算新增墙", new XYZ(xYZ7.X, xYZ7.Y, 0.0), Floor_Rev[k].views_Rev[0]);
										ImportErrorInfo.Add(item17);
										CreateWallSimp(Doc, list10[num50].SimpWalls[num64], familySym_, k);
									}
									else
									{
										if (list10[num50].SimpWalls[num64].ifMatch == 0)
										{
											continue;
										}
										string text3 = null;
										int num65 = list10[num50].SimpWalls[num64].ifMatch / 100 - list10[num50].SimpWalls[num64].ifMatch / 1000 * 10;
										int num66 = list10[num50].SimpWalls[num64].ifMatch / 10 - list10[num50].SimpWalls[num64].ifMatch / 100 * 10;
										int num67 = list10[num50].SimpWalls[num64].ifMatch - list10[num50].SimpWalls[num64].ifMatch / 10 * 10;
										if (num65 == 0 || num65 == 2 || num67 == 0)
										{
											// Piece coordinates come from stPt and endPt rather
											// than the parent's Stx/Sty fields, converted from
											// millimetres to feet.
											double num68 = list10[num50].SimpWalls[num64].stPt.x / 304.8;
											double num69 = list10[num50].SimpWalls[num64].stPt.y / 304.8;
											double num70 = list10[num50].SimpWalls[num64].endPt.x / 304.8;
											double num71 = list10[num50].SimpWalls[num64].endPt.y / 304.8;
											double num72 = list10[num50].SimpWalls[num64].PtOnArc.X / 304.8;
											double num73 = list10[num50].SimpWalls[num64].PtOnArc.Y / 304.8;
											if (CreatOrTag)
											{
												if (Math.Abs(list10[num50].SimpWalls[num64].HArc) > 0.1)
												{
													if (list10[num50].SimpWalls[num64].GetLine().GetLineLong() > 10.0)
													{
														global::Autodesk.Revit.DB.Wall wall4 = list10[num50].SimpWalls[num64].WallElement as global::Autodesk.Revit.DB.Wall;
														ICollection<ElementId> joinedElements5 = global::Autodesk.Revit.DB.JoinGeometryUtils.GetJoinedElements(Doc, wall4);
														List<global::Autodesk.Revit.DB.Element> list13 = new List<global::Autodesk.Revit.DB.Element>();
														foreach (ElementId item18 in joinedElements5)
														{
															try
															{
																global::Autodesk.Revit.DB.Element element5 = Doc.GetElement(item18);
																list13.Add(element5);
																if (global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, wall4, element5))
																{
																	global::Autodesk.Revit.DB.JoinGeometryUtils.UnjoinGeometry(Doc, wall4, element5);
																}
															}
															catch
															{
															}
														}
														global::Autodesk.Revit.DB.LocationCurve locationCurve5 = wall4.Location as global::Autodesk.Revit.DB.LocationCurve;
														locationCurve5.Curve = global::Autodesk.Revit.DB.Arc.Create(new XYZ(num68, num69, locationCurve5.Curve.GetEndPoint(0).Z), new XYZ(num70, num71, locationCurve5.Curve.GetEndPoint(1).Z), new XYZ(num72, num73, locationCurve5.Curve.Evaluate(0.5, true).Z));
														foreach (global::Autodesk.Revit.DB.Element item19 in list13)
														{
															try
															{
																if (!global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, wall4, item19))
																{
																	global::Autodesk.Revit.DB.JoinGeometryUtils.JoinGeometry(Doc, wall4, item19);
																}
															}
															catch
															{
															}
														}
													}
												}
												else if (list10[num50].SimpWalls[num64].GetLine().GetLineLong() > 10.0)
												{
													global::Autodesk.Revit.DB.Wall wall5 = list10[num50].SimpWalls[num64].WallElement as global::Autodesk.Revit.DB.Wall;
													ICollection<ElementId> joinedElements6 = global::Autodesk.Revit.DB.JoinGeometryUtils.GetJoinedElements(Doc, wall5);
													List<global::Autodesk.Revit.DB.Element> list14 = new List<global::Autodesk.Revit.DB.Element>();
													foreach (ElementId item20 in joinedElements6)
													{
														try
														{
															global::Autodesk.Revit.DB.Element element6 = Doc.GetElement(item20);
															list14.Add(element6);
															if (global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, wall5, element6))
															{
																global::Autodesk.Revit.DB.JoinGeometryUtils.UnjoinGeometry(Doc, wall5, element6);
															}
														}
														catch
														{
														}
													}
													global::Autodesk.Revit.DB.LocationCurve locationCurve6 = wall5.Location as global::Autodesk.Revit.DB.LocationCurve;
													Line line6 = Line.CreateBound(new XYZ(num68, num69, locationCurve6.Curve.GetEndPoint(0).Z), new XYZ(num70, num71, locationCurve6.Curve.GetEndPoint(0).Z));
													locationCurve6.Curve = line6;
													foreach (global::Autodesk.Revit.DB.Element item21 in list14)
													{
														try
														{
															if (!global::Autodesk.Revit.DB.JoinGeometryUtils.AreElementsJoined(Doc, wall5, item21))
															{
																global::Autodesk.Revit.DB.JoinGeometryUtils.JoinGeometry(Doc, wall5, item21);
															}
														}
														catch
														{
														}
													}
												}
											}
											else
											{
												if (num65 == 0 || num65 == 2)
												{
													text3 += " 位置偏移";
												}
												if (num67 == 0)
												{
													text3 += " 标高变化";
												}
											}
											// Plate collection here, and the wall type set below,
											// use the parent wall's nodes and WallSec rather than
											// values of the piece.
											if (Plane001001.IfPlate && num65 == 0)
											{
												for (int num74 = 0; num74 < Node[list10[num50].StJdNum].PlateNum; num74++)
												{
													if (!list4.Contains(Node[list10[num50].StJdNum].PlateIndex[num74]))
													{
														list4.Add(Node[list10[num50].StJdNum].PlateIndex[num74]);
													}
												}
												for (int num75 = 0; num75 < Node[list10[num50].EndJdNum].PlateNum; num75++)
												{
													if (!list4.Contains(Node[list10[num50].EndJdNum].PlateIndex[num75]))
													{
														list4.Add(Node[list10[num50].EndJdNum].PlateIndex[num75]);
													}
												}
												for (int num76 = 0; num76 < list10[num50].MidJdNums.Count; num76++)
												{
													for (int num77 = 0; num77 < Node[list10[num50].MidJdNums[num76]].PlateNum; num77++)
													{
														if (!list4.Contains(Node[list10[num50].MidJdNums[num76]].PlateIndex[num77]))
														{
															list4.Add(Node[list10[num50].MidJdNums[num76]].PlateIndex[num77]);
														}
													}
												}
											}
										}
										if (num66 == 0)
										{
											if (CreatOrTag)
											{
												global::Autodesk.Revit.DB.Wall wall6 = list10[num50].SimpWalls[num64].WallElement as global::Autodesk.Revit.DB.Wall;
												wall6.WallType = Doc.GetElement(WallSection[list10[num50].WallSec - 1].WallId) as global::Autodesk.Revit.DB.WallType;
											}
											else
											{
												text3 += " 截面变化";
											}
										}
										if (text3 != null && list10[num50].SimpWalls[num64].GetLine().GetLineLong() > 10.0)
										{
											XYZ xYZ8 = null;
											xYZ8 = ((!(Math.Abs(list10[num50].SimpWalls[num64].HArc) < 0.1)) ? list10[num50].SimpWalls[num64].PtOnArc : list10[num50].SimpWalls[num64].GetMidPt().ToXYZ());
											ErrorOrWarningInfo item22 = new ErrorOrWarningInfo(k + "层-墙", text3, new XYZ(xYZ8.X, xYZ8.Y, 0.0), Floor_Rev[k].views_Rev[0]);
											ImportErrorInfo.Add(item22);
											if (num65 == 0 || num66 == 0)
											{
												CreateWallSimp(Doc, list10[num50].SimpWalls[num64], familySym_, k);
											}
										}
									}
								}
							}
						}
						transaction3.Commit();
						Application.DoEvents();
					}
				}
				// Column pass: a candidate needs its single GetPt point inside partRec, and
				// matching uses ZuSection[ZuSec - 1].
				if (Plane001001.IfColumn)
				{
					MyWinPro.ProSet(Math.Max(100 * num3 / Plane001001.BeChooseFloors.Count, 1), true, "正在同步第" + num3 + "层柱(" + num3 + "/" + Plane001001.BeChooseFloors.Count + ")......");
					Application.DoEvents();
					using (global::Autodesk.Revit.DB.Transaction transaction4 = new global::Autodesk.Revit.DB.Transaction(Doc, "结构柱同步"))
					{
						global::Autodesk.Revit.DB.FailureHandlingOptions failureHandlingOptions = transaction4.GetFailureHandlingOptions();
						MyClass.MyFailuresPreProcessor iFailuresPreprocessor = new MyClass.MyFailuresPreProcessor();
						failureHandlingOptions.SetFailuresPreprocessor(iFailuresPreprocessor);
						failureHandlingOptions.SetClearAfterRollback(true);
						transaction4.SetFailureHandlingOptions(failureHandlingOptions);
						transaction4.Start();
						// list15 holds the model columns on this level; it shrinks as columns are
						// matched.
						List<MyClass.MatchCalModelC> list15 = MyFunction.Function.GetMatchCalModelC(Doc, Floor_Rev[k].levelId_Rev, ModelId_Rev, partRec);
						List<CSimColumn_Rev> list16 = new List<CSimColumn_Rev>();
						for (int num78 = 1; num78 <= Floor[k].ColumnNum; num78++)
						{
							if (partRec == null)
							{
								if (!MyFunction.Function.CheckColumnInNotUseBound(ModelRelate, Floor[k].Column[num78]))
								{
									list16.Add(Floor[k].Column[num78]);
								}
							}
							else if (MyMath.MathCal.IfIn(partRec, Floor[k].Column[num78].GetPt()) && !MyFunction.Function.CheckColumnInNotUseBound(ModelRelate, Floor[k].Column[num78]))
							{
								list16.Add(Floor[k].Column[num78]);
							}
						}
						for (int num79 = 0; num79 < list16.Count; num79++)
						{
							for (int num80 = 0; num80 < list15.Count; num80++)
							{
								if (MyMath.MathCal.IfTheSame(list15[num80], list16[num79], ZuSection[list16[num79].ZuSec - 1]))
								{
									list16[num79].ColumnElement = list15[num80].theEle;
									list16[num79].ifMatch = 0;
									list16[num79].ifNew = list15[num80].ifNew;
									list15.RemoveAt(num80);
									num80 = list15.Count + 2;
								}
							}
						}
						// Relaxed column passes use the same tolerance steps as beams, and the
						// else branch stops the loop once list15 is empty.
						bool flag4 = true;
						double num81 = 0.0;
						while (flag4)
						{
							num81 += num2;
							if (num81 > num)
							{
								num81 = num;
								flag4 = false;
							}
							if (list15.Count > 0)
							{
								for (int num82 = 0; num82 < list16.Count; num82++)
								{
									if (list16[num82].ifMatch != -1)
									{
										continue;
									}
									for (int num83 = 0; num83 < list15.Count; num83++)
									{
										int num84 = MyMath.MathCal.IfRelated(list15[num83], list16[num82], ZuSection[list16[num82].ZuSec - 1], num81);
										if (num84 != -1)
										{
											list16[num82].ColumnElement = list15[num83].theEle;
											list16[num82].ifMatch = num84;
											list16[num82].ifNew = list15[num83].ifNew;
											list15.RemoveAt(num83);
											num83 = list15.Count + 2;
										}
									}
								}
							}
							else
							{
								flag4 = false;
							}
						}
						// Leftover model columns are deleted in create mode when ifNew. In tag
						// mode they are reported at Stx/Sty converted to feet.
						if (list15.Count > 0)
						{
							foreach (MyClass.MatchCalModelC item23 in list15)
							{
								if (CreatOrTag)
								{
									if (item23.ifNew)
									{
										Doc.Delete(item23.theEle.Id);
									}
								}
								else
								{
									ErrorOrWarningInfo item24 = new ErrorOrWarningInfo(k + "层-柱", "电算已删除", new XYZ(item23.Stx / 304.8, item23.Sty / 304.8, 0.0), Floor_Rev[k].views_Rev[0]);
									ImportErrorInfo.Add(item24);
								}
							}
						}
						// Unmatched columns are created in create mode. In tag mode they are
						// reported and marked with the rectangle marker family. Matched columns
						// with ifMatch 0 need nothing.
						for (int num85 = 0; num85 < list16.Count; num85++)
						{
							if (list16[num85].ifMatch == -1)
							{
								if (CreatOrTag)
								{
									CreateColumn_Rev(Doc, list16[num85], k);
									continue;
								}
								ErrorOrWarningInfo item25 = new ErrorOrWarningInfo(k + "层-柱", "电算新增柱", new XYZ(list16[num85].Stx / 304.8, list16[num85].Sty / 304.8, 0.0), Floor_Rev[k].views_Rev[0]);
								ImportErrorInfo.Add(item25);
								CreateColumnSimp(Doc, list16[num85], familySym_2, k);
							}
							else
							{
								if (list16[num85].ifMatch == 0)
								{
									continue;
								}
								string text4 = null;
								// Columns use four digits: num86 thousands (position), num87
								// hundreds (section), num88 tens (rotation) and num89 units
								// (offset). For ifMatch 1101 only the tens digit is 0, so only the
								// rotation is handled.
								int num86 = list16[num85].ifMatch / 1000 - list16[num85].ifMatch / 10000 * 10;
								int num87 = list16[num85].ifMatch / 100 - list16[num85].ifMatch / 1000 * 10;
								int num88 = list16[num85].ifMatch / 10 - list16[num85].ifMatch / 100 * 10;
								int num89 = list16[num85].ifMatch - list16[num85].ifMatch / 10 * 10;
								// Position fix: a column with IfBrace 0 is point-based, and its
								// LocationPoint moves to the start point. Otherwise its
								// LocationCurve becomes a line from the end point to the start
								// point. Unlike beams, there is no ifNew check.
								if (num86 == 0)
								{
									if (CreatOrTag)
									{
										if (list16[num85].IfBrace == 0)
										{
											double num90 = list16[num85].Stx / 304.8;
											double num91 = list16[num85].Sty / 304.8;
											double num92 = list16[num85].Stz / 304.8;
											XYZ point4 = new XYZ(num90, num91, num92);
											global::Autodesk.Revit.DB.FamilyInstance familyInstance4 = list16[num85].ColumnElement as global::Autodesk.Revit.DB.FamilyInstance;
											global::Autodesk.Revit.DB.LocationPoint locationPoint = familyInstance4.Location as global::Autodesk.Revit.DB.LocationPoint;
											locationPoint.Point = point4;
										}
										else
										{
											double num93 = list16[num85].Stx / 304.8;
											double num94 = list16[num85].Sty / 304.8;
											double num95 = list16[num85].Stz / 304.8;
											double num96 = list16[num85].Endx / 304.8;
											double num97 = list16[num85].Endy / 304.8;
											double num98 = list16[num85].Endz / 304.8;
											XYZ pt = new XYZ(num93, num94, num95);
											XYZ pt2 = new XYZ(num96, num97, num98);
											Line line7 = Line.CreateBound(pt2, pt);
											global::Autodesk.Revit.DB.FamilyInstance familyInstance5 = list16[num85].ColumnElement as global::Autodesk.Revit.DB.FamilyInstance;
											global::Autodesk.Revit.DB.LocationCurve locationCurve7 = familyInstance5.Location as global::Autodesk.Revit.DB.LocationCurve;
											locationCurve7.Curve = line7;
										}
									}
									else
									{
										text4 += "位置偏移 ";
									}
								}
								// Section fix: the ZuSection symbol is activated when inactive and
								// then assigned to the instance.
								if (num87 == 0)
								{
									if (CreatOrTag)
									{
										global::Autodesk.Revit.DB.FamilyInstance familyInstance6 = list16[num85].ColumnElement as global::Autodesk.Revit.DB.FamilyInstance;
										global::Autodesk.Revit.DB.FamilySymbol familySymbol = Doc.GetElement(ZuSection[list16[num85].ZuSec - 1].ColumnId) as global::Autodesk.Revit.DB.FamilySymbol;
										if (!familySymbol.IsActive)
										{
											familySymbol.Activate();
										}
										familyInstance6.Symbol = familySymbol;
									}
									else
									{
										text4 += "截面变化 ";
									}
								}
								// Rotation fix: the column turns about a vertical axis through the
								// start point by ZuAngle minus its current Rotation, so it ends at
								// ZuAngle. For example, a current 0.5 and a target 1.2 rotate it
								// by 0.7.
								if (num88 == 0)
								{
									if (CreatOrTag)
									{
										double num99 = list16[num85].Stx / 304.8;
										double num100 = list16[num85].Sty / 304.8;
										double num101 = list16[num85].Stz / 304.8;
										XYZ xYZ9 = new XYZ(num99, num100, num101);
										global::Autodesk.Revit.DB.FamilyInstance familyInstance7 = list16[num85].ColumnElement as global::Autodesk.Revit.DB.FamilyInstance;
										global::Autodesk.Revit.DB.LocationPoint locationPoint2 = familyInstance7.Location as global::Autodesk.Revit.DB.LocationPoint;
										Line axis = Line.CreateBound(xYZ9, new XYZ(xYZ9.X, xYZ9.Y, xYZ9.Z + 1.0));
										locationPoint2.Rotate(axis, list16[num85].ZuAngle - locationPoint2.Rotation);
									}
									else
									{
										text4 += "转角变化 ";
									}
								}
								// Offset differences are only reported in tag mode. In create mode
								// no label is ever added, so no column report follows.
								if (num89 == 0 && !CreatOrTag)
								{
									text4 += "上下偏移变化 ";
								}
								if (text4 != null)
								{
									ErrorOrWarningInfo item26 = new ErrorOrWarningInfo(k + "层-柱", text4, new XYZ(list16[num85].Stx / 304.8, list16[num85].Sty / 304.8, 0.0), Floor_Rev[k].views_Rev[0]);
									ImportErrorInfo.Add(item26);
									// Rectangle markers are drawn for position, section or
									// rotation differences, not for offset-only ones.
									if (num86 == 0 || num87 == 0 || num88 == 0)
									{
										CreateColumnSimp(Doc, list16[num85], familySym_2, k);
									}
								}
							}
						}
						transaction4.Commit();
						Application.DoEvents();
					}
				}
				// Slab pass: GetPlateInfo_Rev reads the model slabs into Floor_Rev[k].Plate_Rev,
				// and they are then paired with calculation plates by containment.
				if (!Plane001001.IfPlate)
				{
					continue;
				}
				MyWinPro.ProSet(Math.Max(100 * num3 / Plane001001.BeChooseFloors.Count, 1), true, "正在同步第" + num3 + "层板(" + num3 + "/" + Plane001001.BeChooseFloors.Count + ")......");
				Application.DoEvents();
				GetPlateInfo_Rev(Doc, Floor_Rev[k].levelId_Rev, k, ModelId_Rev, partRec);
				// list17 will hold model slabs with no calculation plate (to delete), list18
				// calculation plates with no model slab (to create), and list19 matched plates
				// whose thickness differs. cDataContainer, built from PlateNum_Rev, holds the
				// model slab indexes not yet claimed.
				List<int> list17 = new List<int>();
				List<int> list18 = new List<int>();
				List<int> list19 = new List<int>();
				MyClass.CDataContainer cDataContainer = new MyClass.CDataContainer(1, Floor_Rev[k].PlateNum_Rev);
				for (int num102 = 0; num102 < Floor[k].PlateNum; num102++)
				{
					// Plates that cannot be created, or that have zero thickness, are left out of
					// the sync entirely.
					if (!Floor[k].Plate[num102].CanbeCreate || Floor[k].Plate[num102].MdlPlateThick == 0)
					{
						continue;
					}
					bool flag5 = true;
					// flag5 decides whether the plate takes part, and each not-use bound updates
					// it in turn. A Type 1 bound clears it when any location point lies inside.
					// Any other bound resets it to true only when some point lies outside, so the
					// order of the bounds matters.
					if (partRec == null)
					{
						for (int num103 = 0; num103 < ModelRelate.NotUseBoundList.Count; num103++)
						{
							if (ModelRelate.NotUseBoundList[num103].Type == 1)
							{
								for (int num104 = 0; num104 < Floor[k].Plate[num102].MdlLocArr.Length; num104++)
								{
									if (ModelRelate.NotUseBoundList[num103].IfIn(new XYZ(Floor[k].Plate[num102].MdlLocArr[num104].x, Floor[k].Plate[num102].MdlLocArr[num104].y, 0.0)))
									{
										flag5 = false;
										num104 = Floor[k].Plate[num102].MdlLocArr.Length + 2;
									}
								}
								continue;
							}
							flag5 = false;
							for (int num105 = 0; num105 < Floor[k].Plate[num102].MdlLocArr.Length; num105++)
							{
								if (!ModelRelate.NotUseBoundList[num103].IfIn(new XYZ(Floor[k].Plate[num102].MdlLocArr[num105].x, Floor[k].Plate[num102].MdlLocArr[num105].y, 0.0)))
								{
									flag5 = true;
									num105 = Floor[k].Plate[num102].MdlLocArr.Length + 2;
								}
							}
						}
					}
					else
					{
						// With partRec, the plate must first have a location point inside the
						// rectangle. Points are in feet: they are scaled by 304.8 for this test
						// but passed unscaled to the bounds' IfIn.
						flag5 = false;
						for (int num106 = 0; num106 < Floor[k].Plate[num102].MdlLocArr.Length; num106++)
						{
							if (MyMath.MathCal.IfIn(partRec, new MyClass.CMyPoint(Floor[k].Plate[num102].MdlLocArr[num106].x * 304.8, Floor[k].Plate[num102].MdlLocArr[num106].y * 304.8, 0.0)))
							{
								flag5 = true;
								num106 = Floor[k].Plate[num102].MdlLocArr.Length + 2;
							}
						}
						if (!flag5)
						{
							continue;
						}
						for (int num107 = 0; num107 < ModelRelate.NotUseBoundList.Count; num107++)
						{
							if (ModelRelate.NotUseBoundList[num107].Type == 1)
							{
								for (int num108 = 0; num108 < Floor[k].Plate[num102].MdlLocArr.Length; num108++)
								{
									if (ModelRelate.NotUseBoundList[num107].IfIn(new XYZ(Floor[k].Plate[num102].MdlLocArr[num108].x, Floor[k].Plate[num102].MdlLocArr[num108].y, 0.0)))
									{
										flag5 = false;
										num108 = Floor[k].Plate[num102].MdlLocArr.Length + 2;
									}
								}
								continue;
							}
							flag5 = false;
							for (int num109 = 0; num109 < Floor[k].Plate[num102].MdlLocArr.Length; num109++)
							{
								if (!ModelRelate.NotUseBoundList[num107].IfIn(new XYZ(Floor[k].Plate[num102].MdlLocArr[num109].x, Floor[k].Plate[num102].MdlLocArr[num109].y, 0.0)))
								{
									flag5 = true;
									num109 = Floor[k].Plate[num102].MdlLocArr.Length + 2;
								}
							}
						}
					}
					if (!flag5)
					{
						continue;
					}
					// A calculation plate matches the first unclaimed model slab whose outline
					// contains its GetCenterP2 centre. The slab element is copied onto the plate,
					// and the slab is removed from cDataContainer so it can match only once.
					bool flag6 = false;
					MyClass.CMyPoint centerP = Floor[k].Plate[num102].GetCenterP2();
					for (int num110 = 0; num110 < cDataContainer.Content; num110++)
					{
						if (MyMath.MathCal.IfPtInPolygon(centerP, Floor_Rev[k].Plate_Rev[cDataContainer.Data[num110]].OutPtList))
						{
							Floor[k].Plate[num102].PlateElement = Floor_Rev[k].Plate_Rev[cDataContainer.Data[num110]].PlateElement;
							// Thicknesses are compared as stored; any inequality puts the plate in
							// list19 while it stays matched.
							if (Floor[k].Plate[num102].MdlPlateThick != Floor_Rev[k].Plate_Rev[cDataContainer.Data[num110]].Thick)
							{
								list19.Add(num102);
							}
							cDataContainer.DataDecrease(cDataContainer.Data[num110]);
							flag6 = true;
							num110 = cDataContainer.Content + 2;
						}
					}
					if (!flag6)
					{
						list18.Add(num102);
					}
				}
				// Model slabs never claimed become list17.
				for (int num111 = 0; num111 < cDataContainer.Content; num111++)
				{
					list17.Add(cDataContainer.Data[num111]);
				}
				// All slab edits and reports for the floor run in one transaction, with the same
				// failure handling as the other passes.
				using (global::Autodesk.Revit.DB.Transaction transaction5 = new global::Autodesk.Revit.DB.Transaction(Doc, "结构板同步"))
				{
					global::Autodesk.Revit.DB.FailureHandlingOptions failureHandlingOptions = transaction5.GetFailureHandlingOptions();
					MyClass.MyFailuresPreProcessor iFailuresPreprocessor = new MyClass.MyFailuresPreProcessor();
					failureHandlingOptions.SetFailuresPreprocessor(iFailuresPreprocessor);
					failureHandlingOptions.SetClearAfterRollback(true);
					transaction5.SetFailureHandlingOptions(failureHandlingOptions);
					transaction5.Start();
					// Unclaimed model slabs are deleted in create mode and reported at their
					// centre in tag mode.
					for (int num112 = 0; num112 < list17.Count; num112++)
					{
						if (CreatOrTag)
						{
							Doc.Delete(Floor_Rev[k].Plate_Rev[list17[num112]].PlateElement.Id);
							continue;
						}
						MyClass.CMyPoint cMyPoint4 = Floor_Rev[k].Plate_Rev[list17[num112]].GetCenterPt1();
						ErrorOrWarningInfo item27 = new ErrorOrWarningInfo(k + "层-板", "电算已删除", new XYZ(cMyPoint4.x / 304.8, cMyPoint4.y / 304.8, 0.0), Floor_Rev[k].views_Rev[0]);
						ImportErrorInfo.Add(item27);
					}
					// New plates are created unless listed in list4, which rebuilds them below
					// anyway, so no plate is created twice.
					for (int num113 = 0; num113 < list18.Count; num113++)
					{
						if (CreatOrTag)
						{
							if (!list4.Contains(list18[num113]))
							{
								CreatePlate_Rev(Doc, k, list18[num113]);
							}
							continue;
						}
						MyClass.CMyPoint centerP2 = Floor[k].Plate[list18[num113]].GetCenterP2();
						ErrorOrWarningInfo item28 = new ErrorOrWarningInfo(k + "层-板", "电算新增板", new XYZ(centerP2.x / 304.8, centerP2.y / 304.8, 0.0), Floor_Rev[k].views_Rev[0]);
						ImportErrorInfo.Add(item28);
					}
					// Thickness change: the slab's FloorType comes from PlateType at
					// MdlPlateTypeIndex minus PlateTypeIndexOffset(). When that entry has no
					// PlateEleID, the slab is left as it is. Plates in list4 are skipped because
					// they are rebuilt.
					for (int num114 = 0; num114 < list19.Count; num114++)
					{
						if (CreatOrTag)
						{
							if (!list4.Contains(list19[num114]))
							{
								int mdlPlateTypeIndex = Floor[k].Plate[list19[num114]].MdlPlateTypeIndex - PlateTypeIndexOffset();
								if (PlateType[mdlPlateTypeIndex].PlateEleID != null)
								{
									global::Autodesk.Revit.DB.FloorType floorType = Doc.GetElement(PlateType[mdlPlateTypeIndex].PlateEleID) as global::Autodesk.Revit.DB.FloorType;
									global::Autodesk.Revit.DB.Floor floor = Floor[k].Plate[list19[num114]].PlateElement as global::Autodesk.Revit.DB.Floor;
									floor.FloorType = floorType;
								}
							}
							continue;
						}
						MyClass.CMyPoint centerP3 = Floor[k].Plate[list19[num114]].GetCenterP2();
						ErrorOrWarningInfo item29 = new ErrorOrWarningInfo(k + "层-板", "板厚修改", new XYZ(centerP3.x / 304.8, centerP3.y / 304.8, 0.0), Floor_Rev[k].views_Rev[0]);
						ImportErrorInfo.Add(item29);
					}
					// Plates collected by changed beams and walls are deleted and rebuilt from
					// calculation data. A failing delete is ignored and CreatePlate_Rev still
					// runs. In tag mode these plates are reported instead.
					for (int num115 = 0; num115 < list4.Count; num115++)
					{
						if (CreatOrTag)
						{
							try
							{
								Doc.Delete(Floor[k].Plate[list4[num115]].PlateElement.Id);
							}
							catch
							{
							}
							CreatePlate_Rev(Doc, k, list4[num115]);
							continue;
						}
						MyClass.CMyPoint centerP4 = Floor[k].Plate[list4[num115]].GetCenterP2();
						ErrorOrWarningInfo item30 = new ErrorOrWarningInfo(k + "层-板", "楼板修改", new XYZ(centerP4.x / 304.8, centerP4.y / 304.8, 0.0), Floor_Rev[k].views_Rev[0]);
						ImportErrorInfo.Add(item30);
					}
					transaction5.Commit();
				}
			}
		}
	}
}
