/*
 * Fits rebar lines against a rectangular outline given by four edge lines, where Line1 faces Line3
 * and Line2 faces Line4. TheLineCut trims a cut line at the point where it crosses an outline and
 * marks it with IfReplace = 2 when both of its endpoints fall inside. GetRebarSeat crosses a
 * plate's center line with a seat outline and writes the seat rebar base line, lengths and
 * free-end type into the plate, returning whether a case matched. Both methods use the same inside
 * test: a point lies inside when its distances to two facing edges add up to the gap between those
 * edges, within 0.01. The two methods share no state and do not call each other.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using MyProjectInfo;
using Autodesk.Revit.Attributes;
using MyMath;
using MyClass;
using System.Windows.Controls.Primitives;
using System.Xml.Serialization;
using System.Windows;
using ProjectPub_Rev;
using System.Linq.Expressions;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using static System.Net.Mime.MediaTypeNames;

namespace MyFunction
{
	public static partial class Function
	{
		//获取一条cutline与抽筋板相交后端点遮挡情况
		public static void TheLineCut(CSimSeatInfo_Rev detailEle, ref CutLine cutLine)
		{
			// Crossings are collected in edge order Line1 to Line4, so Pt[0] is the crossing on
			// the lowest-numbered edge hit; the two-crossing branch below relies on this order.
			List<CMyPoint> Pt = new List<CMyPoint>();
			if (MathCal.IfCross(detailEle.Line1, cutLine))
				Pt.Add(MathCal.GetLineCross(detailEle.Line1, cutLine, 0.01));
			if (MathCal.IfCross(detailEle.Line2, cutLine))
				Pt.Add(MathCal.GetLineCross(detailEle.Line2, cutLine, 0.01));
			if (MathCal.IfCross(detailEle.Line3, cutLine))
				Pt.Add(MathCal.GetLineCross(detailEle.Line3, cutLine, 0.01));
			if (MathCal.IfCross(detailEle.Line4, cutLine))
				Pt.Add(MathCal.GetLineCross(detailEle.Line4, cutLine, 0.01));
			// One crossing means one endpoint of the cut line is inside the outline and the other
			// is outside.
			if (Pt.Count == 1) // 判断相交点是否为端点
			{
				CutPoint PtSt = new CutPoint();
				PtSt.x = cutLine.Stx;
				PtSt.y = cutLine.Sty;
				double d1 = MathCal.CalDist(detailEle.Line1, PtSt, 0.001); // 点到各线距离
				double D1 = MathCal.CalDist(detailEle.Line3, PtSt, 0.001);
				double D = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);
				double d2 = MathCal.CalDist(detailEle.Line2, PtSt, 0.001);
				double D2 = MathCal.CalDist(detailEle.Line4, PtSt, 0.001);
				double d = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
				// Inside test, for example: with Line1 and Line3 300 apart, a point 100 from Line1
				// and 200 from Line3 gives 100+200-300 = 0 and passes. A point 400 and 100 away
				// gives 200 and fails. The same check is then made on the Line2/Line4 pair.
				if (Math.Abs(d1 + D1 - D) < 0.01 && Math.Abs(d2 + D2 - d) < 0.01) // 上一个点是端点
				{
					// The start is inside, so the start is moved onto the crossing. The end is
					// then tested at its own unchanged coordinates.
					cutLine.Stx = Pt[0].x;
					cutLine.Sty = Pt[0].y;
					// 下一个点
					CutPoint PtEnd = new CutPoint();
					PtEnd.x = cutLine.Endx;
					PtEnd.y = cutLine.Endy;
					d1 = MathCal.CalDist(detailEle.Line1, PtEnd, 0.001); // 点到各线距离
					D1 = MathCal.CalDist(detailEle.Line3, PtEnd, 0.001);
					D = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);
					d2 = MathCal.CalDist(detailEle.Line2, PtEnd, 0.001);
					D2 = MathCal.CalDist(detailEle.Line4, PtEnd, 0.001);
					d = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
					// The end also passes the test even though there is only one crossing, so the
					// whole cut line is treated as lying within the outline.
					if (Math.Abs(d1 + D1 - D) < 0.01 && Math.Abs(d2 + D2 - d) < 0.01) // 下一个点也是端点
						cutLine.IfReplace = 2; // 说明这条钢筋应该在抽筋板的范围里面
				}
				else
				{
					// The start failed the test, so the end is taken as the inside point and is
					// trimmed to the crossing. The end itself is not tested here.
					cutLine.Endx = Pt[0].x;
					cutLine.Endy = Pt[0].y;
				}
			}
			else if (Pt.Count == 2)
			{
				// 上一个点是否为端点
				int a = 0;
				// a counts how many of the two endpoints pass the inside test. The value 2 sets
				// the flag at the end of this branch.
				CutPoint PtSt = new CutPoint();
				PtSt.x = cutLine.Stx;
				PtSt.y = cutLine.Sty;
				double d1 = MathCal.CalDist(detailEle.Line1, PtSt, 0.001); // 点到各线距离
				double D1 = MathCal.CalDist(detailEle.Line3, PtSt, 0.001);
				double D = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);
				double d2 = MathCal.CalDist(detailEle.Line2, PtSt, 0.001);
				double D2 = MathCal.CalDist(detailEle.Line4, PtSt, 0.001);
				double d = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
				if (Math.Abs(d1 + D1 - D) < 0.01 && Math.Abs(d2 + D2 - d) < 0.01)
				{
					a++;
					if (MathCal.IfMatch(PtSt, Pt[0])) // 如果相交的点与端点重合，那么这个点就只能是Pt[0]，否则无法运行，因为Pt[1]可能与端点不重合但距离比Pt[0]更近
					{
						cutLine.Stx = Pt[1].x;
						cutLine.Sty = Pt[1].y;
					}
					else
					{
						cutLine.Stx = Pt[0].x;
						cutLine.Sty = Pt[0].y;
					}
				}
				// 下一个点是否为端点
				CutPoint PtEnd = new CutPoint();
				// The end is tested at its original position, so trimming the start above does not
				// affect this test.
				PtEnd.x = cutLine.Endx;
				PtEnd.y = cutLine.Endy;
				d1 = MathCal.CalDist(detailEle.Line1, PtEnd, 0.001); // 点到各线距离
				D1 = MathCal.CalDist(detailEle.Line3, PtEnd, 0.001);
				D = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);
				d2 = MathCal.CalDist(detailEle.Line2, PtEnd, 0.001);
				D2 = MathCal.CalDist(detailEle.Line4, PtEnd, 0.001);
				d = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
				if (Math.Abs(d1 + D1 - D) < 0.01 && Math.Abs(d2 + D2 - d) < 0.01)
				{
					a++;
					if (MathCal.IfMatch(PtEnd, Pt[0])) // 如果相交的点与端点重合，那么这个点就只能是Pt[0]，否则无法运行，因为Pt[1]可能与端点不重合但距离比Pt[0]更近
					{
						cutLine.Endx = Pt[1].x;
						cutLine.Endy = Pt[1].y;
					}
					else
					{
						cutLine.Endx = Pt[0].x;
						cutLine.Endy = Pt[0].y;
					}
				}
				// Both endpoints were inside, so after trimming the line is still flagged as lying
				// within the outline.
				if (a == 2)
					cutLine.IfReplace = 2; // 说明这条钢筋应该在抽筋板的范围里面
			}
			else
			{
				// Zero crossings, or three or more, lead to no trimming. The line is only flagged
				// when both endpoints pass the inside test, for example a cut line that lies
				// wholly within the outline and touches no edge.
				int a = 0;
				CutPoint PtSt = new CutPoint();
				PtSt.x = cutLine.Stx;
				PtSt.y = cutLine.Sty;
				double d1 = MathCal.CalDist(detailEle.Line1, PtSt, 0.001); // 点到各线距离
				double D1 = MathCal.CalDist(detailEle.Line3, PtSt, 0.001);
				double D = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);
				double d2 = MathCal.CalDist(detailEle.Line2, PtSt, 0.001);
				double D2 = MathCal.CalDist(detailEle.Line4, PtSt, 0.001);
				double d = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
				if (Math.Abs(d1 + D1 - D) < 0.01 && Math.Abs(d2 + D2 - d) < 0.01)
				{
					a++;
				}
				CutPoint PtEnd = new CutPoint();
				PtEnd.x = cutLine.Endx;
				PtEnd.y = cutLine.Endy;
				d1 = MathCal.CalDist(detailEle.Line1, PtEnd, 0.001); // 点到各线距离
				D1 = MathCal.CalDist(detailEle.Line3, PtEnd, 0.001);
				D = MathCal.CalDist(detailEle.Line1, detailEle.Line3, 0.001);
				d2 = MathCal.CalDist(detailEle.Line2, PtEnd, 0.001);
				D2 = MathCal.CalDist(detailEle.Line4, PtEnd, 0.001);
				d = MathCal.CalDist(detailEle.Line2, detailEle.Line4, 0.001);
				if (Math.Abs(d1 + D1 - D) < 0.01 && Math.Abs(d2 + D2 - d) < 0.01)
				{
					a++;
				}
				if (a == 2)
					cutLine.IfReplace = 2; // 说明这条钢筋应该在抽筋板的范围里面
			}
		}

		#region 获取设计抽筋板所需要的配筋信息

		/// <summary>
		/// 简易算法获取抽筋板支座处的配筋信息
		/// </summary>
		/// <param name="SeatEle"></param>
		/// <param name="DetailPlate"></param>
		/// <param name="RebarSet"></param>
		public static bool GetRebarSeat(ref CSimSeatInfo_Rev SeatEle, ref CSimDetailPlate_Rev DetailPlate, CSimRebarSet_Rev RebarSet)
		{
			List<CMyPoint> Pt = new List<CMyPoint>();
			// Fg keeps the number of the last edge crossed. With a single crossing it identifies
			// that edge. With one crossing on Line1 or Line3, no branch matches and the method
			// returns false.
			int Fg = 0;
			if (MathCal.IfCross(SeatEle.Line1, DetailPlate.CenterLine))
			{
				Pt.Add(MathCal.GetLineCross(SeatEle.Line1, DetailPlate.CenterLine, 0.01));
				Fg = 1;
			}
			if (MathCal.IfCross(SeatEle.Line2, DetailPlate.CenterLine))
			{
				Pt.Add(MathCal.GetLineCross(SeatEle.Line2, DetailPlate.CenterLine, 0.01));
				Fg = 2;
			}
			if (MathCal.IfCross(SeatEle.Line3, DetailPlate.CenterLine))
			{
				Pt.Add(MathCal.GetLineCross(SeatEle.Line3, DetailPlate.CenterLine, 0.01));
				Fg = 3;
			}
			if (MathCal.IfCross(SeatEle.Line4, DetailPlate.CenterLine))
			{
				Pt.Add(MathCal.GetLineCross(SeatEle.Line4, DetailPlate.CenterLine, 0.01));
				Fg = 4;
			}
			// Only Line2 is crossed. The base line runs from the center line's meeting point with
			// Line4 back to the center line start.
			if (Pt.Count == 1 && Fg == 2) // 内侧端点遮挡上边
			{
				CMyPoint PtTemp = MathCal.GetLineCross(SeatEle.Line4, DetailPlate.CenterLine, 0.01);
				DetailPlate.RebarSeat.BaseLine.Stx = PtTemp.x;
				DetailPlate.RebarSeat.BaseLine.Sty = PtTemp.y;
				DetailPlate.RebarSeat.BaseLine.Endx = DetailPlate.CenterLine.Stx;
				DetailPlate.RebarSeat.BaseLine.Endy = DetailPlate.CenterLine.Sty;
				// Long is the part of the center line from its start to the Line2 crossing.
				// Convert.ToInt32 rounds halves to even, so 1234.5 becomes 1234 and 1235.5 becomes
				// 1236.
				DetailPlate.Long = Convert.ToInt32(MathCal.CalDist(new CMyPoint(DetailPlate.CenterLine.Stx, DetailPlate.CenterLine.Sty, 0), Pt[0]));
				DetailPlate.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(PtTemp, Pt[0]));
				// These are face offsets from the plate's center line. For example, with Line1 500
				// away and Thick 200 the result is 400, and with Line3 300 away the result is also
				// 400.
				DetailPlate.RebarSeat.TopToUpL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line1, DetailPlate.CenterLine, 0.001) - DetailPlate.Thick / 2);
				DetailPlate.RebarSeat.TopToDownL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line3, DetailPlate.CenterLine, 0.001) + DetailPlate.Thick / 2);
				// The rules are checked in order. A short plate with two rows of vertical bars
				// gets type 3. Otherwise a thick enough single-row plate gets type 4, and only
				// when MinThick is positive. Any other case falls back to the rebar set's default.
				if (DetailPlate.Long <= RebarSet.MaxLong_P && DetailPlate.EleRebar.VerRebarRows == 2)
					DetailPlate.EleRebar.FreeEndType_P = 3;
				else if (DetailPlate.Thick >= RebarSet.MinThick && DetailPlate.EleRebar.VerRebarRows == 1 && RebarSet.MinThick > 0)
					DetailPlate.EleRebar.FreeEndType_P = 4;
				else
					DetailPlate.EleRebar.FreeEndType_P = RebarSet.FreeEndType_P;
				// Returning true tells the caller that RebarSeat, Long and FreeEndType_P have all
				// been written.
				return true;
			}
			else if (Pt.Count == 1 && Fg == 4) // 内侧端点遮挡下边
			{
				// This is the mirror of the Line2 case: only Line4 is crossed, the Line2 meeting
				// point is used, and the base line ends at the center line end.
				CMyPoint PtTemp = MathCal.GetLineCross(SeatEle.Line2, DetailPlate.CenterLine, 0.01);
				DetailPlate.RebarSeat.BaseLine.Stx = PtTemp.x;
				DetailPlate.RebarSeat.BaseLine.Sty = PtTemp.y;
				DetailPlate.RebarSeat.BaseLine.Endx = DetailPlate.CenterLine.Endx;
				DetailPlate.RebarSeat.BaseLine.Endy = DetailPlate.CenterLine.Endy;
				// Long is measured here from the center line end, not from its start.
				DetailPlate.Long = Convert.ToInt32(MathCal.CalDist(new CMyPoint(DetailPlate.CenterLine.Endx, DetailPlate.CenterLine.Endy, 0), Pt[0]));
				DetailPlate.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(PtTemp, Pt[0]));
				DetailPlate.RebarSeat.TopToUpL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line1, DetailPlate.CenterLine, 0.001) - DetailPlate.Thick / 2);
				DetailPlate.RebarSeat.TopToDownL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line3, DetailPlate.CenterLine, 0.001) + DetailPlate.Thick / 2);
				if (DetailPlate.Long <= RebarSet.MaxLong_P && DetailPlate.EleRebar.VerRebarRows == 2)
					DetailPlate.EleRebar.FreeEndType_P = 3;
				else if (DetailPlate.Thick >= RebarSet.MinThick && DetailPlate.EleRebar.VerRebarRows == 1 && RebarSet.MinThick > 0)
					DetailPlate.EleRebar.FreeEndType_P = 4;
				else
					DetailPlate.EleRebar.FreeEndType_P = RebarSet.FreeEndType_P;
				return true;
			}
			else if (Pt.Count == 2)
			{
				// With two crossings, the inside test decides which end of the center line lies
				// within the seat. If neither end does, the method returns false and nothing is
				// written.
				CutPoint PtSt = new CutPoint();
				PtSt.x = DetailPlate.CenterLine.Stx;
				PtSt.y = DetailPlate.CenterLine.Sty;
				double d1 = MathCal.CalDist(SeatEle.Line1, PtSt, 0.001); // 点到各线距离
				double D1 = MathCal.CalDist(SeatEle.Line3, PtSt, 0.001);
				double D = MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);
				double d2 = MathCal.CalDist(SeatEle.Line2, PtSt, 0.001);
				double D2 = MathCal.CalDist(SeatEle.Line4, PtSt, 0.001);
				double d = MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
				CutPoint PtEnd = new CutPoint();
				PtEnd.x = DetailPlate.CenterLine.Endx;
				PtEnd.y = DetailPlate.CenterLine.Endy;
				// This repeats the test for the center line end. D22 and d222 hold the same edge
				// gaps as D and d.
				double d11 = MathCal.CalDist(SeatEle.Line1, PtEnd, 0.001); // 点到各线距离
				double D11 = MathCal.CalDist(SeatEle.Line3, PtEnd, 0.001);
				double D22 = MathCal.CalDist(SeatEle.Line1, SeatEle.Line3, 0.001);
				double d22 = MathCal.CalDist(SeatEle.Line2, PtEnd, 0.001);
				double D222 = MathCal.CalDist(SeatEle.Line4, PtEnd, 0.001);
				double d222 = MathCal.CalDist(SeatEle.Line2, SeatEle.Line4, 0.001);
				if (Math.Abs(d1 + D1 - D) < 0.01 && Math.Abs(d2 + D2 - d) < 0.01) // 上边遮挡
				{
					// The start is inside, so the base line keeps the center line's direction and
					// begins at the covered end.
					DetailPlate.RebarSeat.BaseLine.Stx = DetailPlate.CenterLine.Stx;
					DetailPlate.RebarSeat.BaseLine.Sty = DetailPlate.CenterLine.Sty;
					DetailPlate.RebarSeat.BaseLine.Endx = DetailPlate.CenterLine.Endx;
					DetailPlate.RebarSeat.BaseLine.Endy = DetailPlate.CenterLine.Endy;
					// StraightL is the span between the two crossings, and Long is the remaining
					// length. For example, a 3000 center line with a 450 span gives Long = 2550.
					DetailPlate.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(Pt[0], Pt[1]));
					DetailPlate.RebarSeat.TopToUpL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line1, DetailPlate.CenterLine, 0.001) - DetailPlate.Thick / 2);
					DetailPlate.RebarSeat.TopToDownL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line3, DetailPlate.CenterLine, 0.001) + DetailPlate.Thick / 2);
					DetailPlate.Long = Convert.ToInt32(DetailPlate.CenterLine.GetLineLong() - DetailPlate.RebarSeat.StraightL);
					if (DetailPlate.Long <= RebarSet.MaxLong_P && DetailPlate.EleRebar.VerRebarRows == 2)
						DetailPlate.EleRebar.FreeEndType_P = 3;
					else if (DetailPlate.Thick >= RebarSet.MinThick && DetailPlate.EleRebar.VerRebarRows == 1 && RebarSet.MinThick > 0)
						DetailPlate.EleRebar.FreeEndType_P = 4;
					else
						DetailPlate.EleRebar.FreeEndType_P = RebarSet.FreeEndType_P;
					return true;
				}
				else if (Math.Abs(d11 + D11 - D22) < 0.01 && Math.Abs(d22 + D222 - d222) < 0.01) // 下边遮挡
				{
					// The end is inside, so the base line is reversed so that it still begins at
					// the covered end.
					DetailPlate.RebarSeat.BaseLine.Stx = DetailPlate.CenterLine.Endx;
					DetailPlate.RebarSeat.BaseLine.Sty = DetailPlate.CenterLine.Endy;
					DetailPlate.RebarSeat.BaseLine.Endx = DetailPlate.CenterLine.Stx;
					DetailPlate.RebarSeat.BaseLine.Endy = DetailPlate.CenterLine.Sty;
					DetailPlate.RebarSeat.StraightL = Convert.ToInt32(MathCal.CalDist(Pt[0], Pt[1]));
					DetailPlate.RebarSeat.TopToUpL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line1, DetailPlate.CenterLine, 0.001) - DetailPlate.Thick / 2);
					DetailPlate.RebarSeat.TopToDownL = Convert.ToInt32(MathCal.CalDist(SeatEle.Line3, DetailPlate.CenterLine, 0.001) + DetailPlate.Thick / 2);
					// Long is found the same way as in the start case, from the rounded StraightL,
					// so both ends of the branch give matching lengths.
					DetailPlate.Long = Convert.ToInt32(DetailPlate.CenterLine.GetLineLong() - DetailPlate.RebarSeat.StraightL);
					if (DetailPlate.Long <= RebarSet.MaxLong_P && DetailPlate.EleRebar.VerRebarRows == 2)
						DetailPlate.EleRebar.FreeEndType_P = 3;
					else if (DetailPlate.Thick >= RebarSet.MinThick && DetailPlate.EleRebar.VerRebarRows == 1 && RebarSet.MinThick > 0)
						DetailPlate.EleRebar.FreeEndType_P = 4;
					else
						DetailPlate.EleRebar.FreeEndType_P = RebarSet.FreeEndType_P;
					return true;
				}
				else
					return false;
			}
			else
				return false;
		}

		#endregion
	}

}
