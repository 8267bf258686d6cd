/*
 * Places a family symbol at the midpoint of each beam span on every floor chosen in the plane
 * settings, sizes it to the span and rotates it to the span's direction. For each chosen floor,
 * one Revit transaction loads the family symbol and walks the floor's beam components and their
 * spans. Where a span end sits at a column node, that end is moved to where the span line crosses
 * the column. Floors, components, columns and nodes come from shared class state, with floors and
 * components counted from 1.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Markup;

namespace MyProjectInfo
{
	public partial class CSimProject_Rev
	{
		public void DrBeamSeatSign(Document Doc, PLANE001001 plane_001001)
		{
			for (int i = 1; i <= FloorNum; i++)
			{
				// ModeFloorName is zero-based, so floor i reads entry i - 1; floors not chosen get
				// no transaction.
				if (plane_001001.ModeFloorName[i - 1].IfChoose)
				{
					using(Transaction transaction = new Transaction(Doc, "创建洞口符号线"))
					{
						FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
						MyClass.MyFailuresPreProcessor preProcessor = new MyClass.MyFailuresPreProcessor();
						// Failures raised while placing symbols go through this preprocessor, and
						// SetClearAfterRollback(true) clears them if the transaction rolls back.
						failureHandlingOptions.SetFailuresPreprocessor(preProcessor);
						failureHandlingOptions.SetClearAfterRollback(true);
						transaction.SetFailureHandlingOptions(failureHandlingOptions);
						transaction.Start();
						// The family is loaded inside the transaction, once for each chosen floor.
						ElementId elementId = MyFunction.Function.LoadFamilySym(Doc, SoftPath + "\\Familys_Rev\\梁配筋模块", "梁段简洁显示", "梁段简洁显示").Id;
						FamilySymbol fs = Doc.GetElement(elementId) as FamilySymbol;
						for (int j = 1; j <= Floor[i].BeamCompNum; j++)
						{
							for (int k = 0; k < Floor[i].BeamComp[j].BeamSpanList.Count; k++)
							{
								// Only spans whose HArc magnitude is below 0.1 get a symbol; all
								// others are skipped.
								if (Math.Abs(Floor[i].BeamComp[j].BeamSpanList[k].HArc) < 0.1)
								{
									MyClass.CMyLine lineL = Floor[i].BeamComp[j].BeamSpanList[k].GetLine();
									MyClass.CMyPoint pt1 = new MyClass.CMyPoint();
									MyClass.CMyPoint pt2 = new MyClass.CMyPoint();
									int num = Floor[i].BeamComp[j].BeamSpanList[k].StJdNum;
									// At a column node (ZuJd > 0) the start becomes the span
									// line's crossing with that column; the wall, multi-beam and
									// fallback branches all give GetPt(InNative: true).
									if (Node[num].ZuJd > 0)
									{
										Floor[i].Column[Node[num].ZuJd].GetOutline();
										pt1 = MyMath.MathCal.GetCross(lineL, Floor[i].Column[Node[num].ZuJd], Floor[i].BeamComp[j].BeamSpanList[k].GetPt(InNative: false), bl: false);
									}
									else if (Node[num].WallNum > 0)
									{
										pt1 = Floor[i].BeamComp[j].BeamSpanList[k].GetPt(InNative: true);
									}
									else if (Node[num].BeamNum > 1)
									{
										pt1 = Floor[i].BeamComp[j].BeamSpanList[k].GetPt(InNative: true);
									}
									else
									{
										pt1 = Floor[i].BeamComp[j].BeamSpanList[k].GetPt(InNative: true);
									}
									num = Floor[i].BeamComp[j].BeamSpanList[k].EndJdNum;
									// The end point mirrors the start: the column crossing takes
									// the InNative: true point as reference, and every other
									// branch uses GetPt(InNative: false).
									if (Node[num].ZuJd > 0)
									{
										Floor[i].Column[Node[num].ZuJd].GetOutline();
										pt2 = MyMath.MathCal.GetCross(lineL, Floor[i].Column[Node[num].ZuJd], Floor[i].BeamComp[j].BeamSpanList[k].GetPt(InNative: true), bl: false);
									}
									else if (Node[num].WallNum > 0)
									{
										pt2 = Floor[i].BeamComp[j].BeamSpanList[k].GetPt(InNative: false);
									}
									else if (Node[num].BeamNum > 1)
									{
										pt2 = Floor[i].BeamComp[j].BeamSpanList[k].GetPt(InNative: false);
									}
									else
									{
										pt2 = Floor[i].BeamComp[j].BeamSpanList[k].GetPt(InNative: false);
									}
									MyClass.CMyLine cMyLine = new MyClass.CMyLine(pt1, pt2);
									XYZ xYZ = cMyLine.GetMidPt().ToXYZ();
									// Each symbol is placed in the first view of this floor's
									// views_Rev list.
									Element element = Doc.Create.NewFamilyInstance(xYZ, fs, Floor_Rev[i].views_Rev[0]);
									Parameter parameter = element.GetParameters("长度").First();
									// The length is divided by 304.8 (millimetres per foot) and
									// then by 100, so a 6096 length gives 20 and then 0.2.
									parameter.Set(cMyLine.GetLineLong() / 304.8 / 100.0);
									double ang = MyMath.MathCal.GetAng(cMyLine);
									LocationPoint location = element.Location as LocationPoint;
									Line axis = Line.CreateBound(xYZ, new XYZ(xYZ.X, xYZ.Y, xYZ.Z + 1.0));
									// GetAng returns degrees, so an angle of 90 becomes π/2
									// radians, turning the symbol about a vertical axis through
									// its midpoint.
									location.Rotate(axis, Math.PI * ang / 180.0);
								}
							}
						}
						// One commit covers every span on this floor.
						transaction.Commit();
					}
				}
			}
		}
	}
}
