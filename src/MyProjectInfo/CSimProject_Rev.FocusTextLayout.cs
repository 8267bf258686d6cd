/*
 * Places the concentrated annotation text of each drawn beam component on Floor_Rev[1], and
 * carries earlier structural and added stirrup data over to the current beam spans. For a
 * component with no saved text point, CalFocusBeamReinTextLoc cuts each matching span into free
 * stretches between crossing beams and takes the longest one. It then offsets that stretch to both
 * sides and keeps the candidate point on the side that its angle rules choose. Components that
 * already have a text point only get their angle refreshed from a span. RetrieveSubStriiPlaceInfor
 * matches current stirrups to the old lists by position and copies the old geometry onto them.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyMath;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MyClass;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Writes BeamText.strPt, BeamText.dou1, BeamText.bl1 and strAng on every drawn component
        /// of Floor_Rev[1], and reports progress for each one. PlotStr is placed in front of the
        /// progress text. Components are numbered from 1 up to BeamCompNum inclusive, so index 0 of
        /// BeamComp is never read.
        /// </summary>
        public void CalFocusBeamReinTextLoc(string PlotStr = "")
        {
            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
            {
                if (Floor_Rev[1].BeamComp[i].IfDraw)
                {
                    // The percentage uses integer division and is raised to at least 1. For
                    // example, i = 1 and BeamCompNum = 250 gives 100 / 250 = 0, which is shown as
                    // 1.
                    MyWinPro.ProSet(Math.Max(100 * i / Floor_Rev[1].BeamCompNum, 1), true, PlotStr + "正在计算梁集中标注文字定位信息(" + i.ToString() + "/" + Floor_Rev[1].BeamCompNum.ToString() + ")......");
                    // Lets the Windows Forms message loop handle pending messages, so the progress
                    // bar repaints while this long loop runs on the UI thread.
                    Application.DoEvents();
                    // A null strPt means this component has no stored text position, so the full
                    // placement is computed. Otherwise the else branch keeps the stored point and
                    // only sets the angle.
                    if (Floor_Rev[1].BeamComp[i].BeamText.strPt == null)
                    {
                        // Collects the free stretches, along every matching span of this
                        // component, where the annotation could sit between crossing beams.
                        List<FocusCanPlaceArea> areaList = new List<FocusCanPlaceArea>();
                        for (int n = 0; n < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; n++)
                        {
                            int BeamSpanIndex = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[n];
                            //判断梁类别是否匹配，对于变截面梁而言，比相连梁的类别多一个变截面，比此梁多一个变截面，还有一个弧形
                            if (MathCal.IfMatch(Floor_Rev[1].BeamComp[i].Type, Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].BeamSpanType))
                            {
                                // Crossing beams are kept only if their own line intersects this
                                // span's top reinforcement line. The member `place` is read but
                                // plays no part in the result.
                                CMyLine util1 = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].TopReinLine;
                                List<CMyExtendNum> util2 = new List<CMyExtendNum>();
                                //此梁超过半个梁宽的相交梁
                                for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].BeamSpanCrossList.Count; j++)
                                {
                                    int crossBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].BeamSpanCrossList[j].Num;
                                    int place = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].BeamSpanCrossList[j].Place;
                                    CMyLine util3 = Floor_Rev[1].BeamSpan_Rev[crossBeamSpanIndex].GetLine();
                                    if (MathCal.IfCross(util1, util3))
                                    {
                                        util2.Add(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].BeamSpanCrossList[j]);
                                    }
                                }
                                // A span with n kept crossings yields n + 1 areas: start to first
                                // crossing, between each pair of neighbours, and last crossing to
                                // the end. The kept list follows BeamSpanCrossList order, and the
                                // lengths assume Dist grows along that order.
                                FocusCanPlaceArea area = null;
                                if (util2.Count > 0)
                                {
                                    #region 此梁跨有相交梁
                                    area = new FocusCanPlaceArea();
                                    area.AreaPlace = true;
                                    //第一个区段
                                    area.AreaLong = util2.First().Dist - Floor_Rev[1].BeamSpan_Rev[util2.First().Num].B / 2;
                                    area.Stx = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine.Stx;
                                    area.Sty = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine.Sty;
                                    area.Endx = util2.First().Pt.x;
                                    area.Endy = util2.First().Pt.y;
                                    area.EndBeamNum = util2.First().Num;
                                    area.strAng = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].strAng;
                                    area.theB = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].B;
                                    area.BeamSpanIndex = BeamSpanIndex;
                                    areaList.Add(area);
                                    //中间区段
                                    for (int j = 1; j < util2.Count; j++)
                                    {
                                        area = new FocusCanPlaceArea();
                                        area.AreaPlace = true;
                                        // A middle area's length is the gap between two
                                        // neighbouring crossings, minus half of each crossing
                                        // beam's width. For example, Dist 2500 and 5000 with B 300
                                        // and 200 give 2500 - 150 - 100 = 2250.
                                        area.AreaLong = util2[j].Dist - util2[j - 1].Dist - Floor_Rev[1].BeamSpan_Rev[util2[j].Num].B / 2 - Floor_Rev[1].BeamSpan_Rev[util2[j - 1].Num].B / 2;
                                        area.Stx = util2[j - 1].Pt.x;
                                        area.Sty = util2[j - 1].Pt.y;
                                        area.Endx = util2[j].Pt.x;
                                        area.Endy = util2[j].Pt.y;
                                        area.StBeamNum = util2[j - 1].Num;
                                        area.EndBeamNum = util2[j].Num;
                                        area.strAng = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].strAng;
                                        area.theB = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].B;
                                        area.BeamSpanIndex = BeamSpanIndex;
                                        areaList.Add(area);
                                    }
                                    //最后一个区段
                                    area = new FocusCanPlaceArea();
                                    area.AreaPlace = true;
                                    area.AreaLong = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine.GetLineLong() - util2.Last().Dist - Floor_Rev[1].BeamSpan_Rev[util2.Last().Num].B / 2;
                                    area.Stx = util2.Last().Pt.x;
                                    area.Sty = util2.Last().Pt.y;
                                    area.Endx = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine.Endx;
                                    area.Endy = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine.Endy;
                                    area.StBeamNum = util2.Last().Num;
                                    area.strAng = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].strAng;
                                    area.theB = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].B;
                                    area.BeamSpanIndex = BeamSpanIndex;
                                    areaList.Add(area);
                                    #endregion
                                }
                                else
                                {
                                    #region 此梁跨无相交梁
                                    area = new FocusCanPlaceArea();
                                    area.AreaPlace = true;
                                    // With no kept crossings, the whole cut line is one area, and
                                    // no bounding beam numbers are set on it.
                                    area.AreaLong = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine.GetLineLong();
                                    area.Stx = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine.Stx;
                                    area.Sty = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine.Sty;
                                    area.Endx = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine.Endx;
                                    area.Endy = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine.Endy;
                                    area.strAng = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].strAng;
                                    area.theB = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].B;
                                    area.BeamSpanIndex = BeamSpanIndex;
                                    areaList.Add(area);
                                    #endregion
                                }
                            }
                        }
                        // Sorts the areas by length, longest first, so that First() from here on
                        // is the longest free stretch on any matching span. At least one span has
                        // to match the component type; with an empty list, First() throws
                        // InvalidOperationException.
                        areaList.Sort((FocusCanPlaceArea a, FocusCanPlaceArea b) =>
                        {
                            //从大到小
                            return b.AreaLong.CompareTo(a.AreaLong);
                        });
                        // The longest area's angle decides the component's text angle. Angles from
                        // 0 up to 90.1 are kept as they are, and any other angle has 180
                        // subtracted. For example, 120 becomes -60. The side rules below still
                        // test the unadjusted ang.
                        double ang = MathCal.GetAng(areaList.First());
                        if (ang >= 0 && ang <= 90.1)
                        {
                            Floor_Rev[1].BeamComp[i].strAng = ang;
                        }
                        else
                        {
                            Floor_Rev[1].BeamComp[i].strAng = ang - 180;
                        }
                        // Text height and width are measured at the view scale, and the int casts
                        // drop any fraction. The width int4 is used only when a long straight area
                        // moves the point along the beam.
                        int int3 = (int)Floor_Rev[1].BeamComp[i].BeamText.CalTextHeight1(1, Floor_Rev[1].view_Rev.Scale);
                        int int4 = (int)Floor_Rev[1].BeamComp[i].BeamText.CalTextWidth1(1, Floor_Rev[1].view_Rev.Scale, 121, 192, 80);
                        // dou1 is the text's distance from the beam axis divided by 100. For
                        // example, with Scale 100, a height of 300 and theB 300, it is (300 + 350
                        // + 150) / 100 = 8.
                        Floor_Rev[1].BeamComp[i].BeamText.dou1 = ((double)((100 * int3) / Floor_Rev[1].view_Rev.Scale) + (350 + areaList.First().theB / 2)) / 100;
                        Floor_Rev[1].BeamComp[i].BeamText.bl1 = 0;
                        // d4 is how far the text sits from the chosen line: the text height, plus
                        // 350 scaled by Scale/100, plus half the beam width. For example, Scale
                        // 100, height 300 and theB 300 give 800.
                        double d4 = int3 + 350 * Floor_Rev[1].view_Rev.Scale / 100 + areaList.First().theB / 2;

                        // This test reduces to "not multi-section, or multi-section with ifBend
                        // equal to 0". Such spans are placed from the longest area itself. Bent
                        // multi-section spans go to the outer else branch, which works from their
                        // first element.
                        if (!Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].ifMultSec 
                            || (Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].ifMultSec && Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].ifBend == 0))
                        {
                            if (!Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].IsCyclic)
                            {
                                #region 此时首选区段为直线
                                // Two lines are built parallel to the area at distance d4, one on
                                // each side (option 0 and option 1). Their midpoints pt6 and pt7
                                // are the two candidate text points.
                                CMyLine util5 = areaList.First();
                                CMyLine util6 = MathCal.GetTheLine(util5, util5.GetPoint(true), d4, 0);
                                CMyLine util7 = MathCal.GetTheLine(util5, util5.GetPoint(true), d4, 1);
                                CMyPoint pt6 = util6.GetMidPt();
                                CMyPoint pt7 = util7.GetMidPt();

                                // Picks a side by angle band. From 0 to 45 it takes the higher
                                // point. Above 45 up to 90.1 it takes the smaller x. Above 90.1 up
                                // to 135 it takes the larger x. Any other angle takes the higher
                                // y. For example, ang 30 with pt6.y 100 and pt7.y 900 selects pt7.
                                if (ang >= 0 && ang <= 45)
                                {
                                    if (pt6.y < pt7.y)
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                    }
                                }
                                else if (ang > 45 && ang <= 90.1)
                                {
                                    if (pt6.x > pt7.x)
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                    }
                                }
                                else if (ang > 90.1 && ang <= 135)
                                {
                                    if (pt6.x < pt7.x)
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                    }
                                }
                                else
                                {
                                    if (pt6.y < pt7.y)
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                    }
                                }
                                // Only areas longer than 500 are handled here. The chosen point is
                                // moved by the smaller of half the text width and half the area
                                // minus 200, measured from the line that joins the area midpoint
                                // to the point. For example, int4 2000 and AreaLong 1500 give
                                // min(1000, 550) = 550.
                                if (areaList.First().AreaLong > 500)
                                {
                                    CMyLine util8 = new CMyLine(util5.GetMidPt(), Floor_Rev[1].BeamComp[i].BeamText.strPt);
                                    // int4 / 2 is integer division, so an odd width loses its
                                    // half. For example, 2001 gives 1000.
                                    CMyLine util9 = MathCal.GetTheLine(util8, util8.GetPoint(true), Math.Min((double)(int4 / 2), (areaList.First().AreaLong / 2) - 200), 0);
                                    Floor_Rev[1].BeamComp[i].BeamText.strPt = util9.GetPoint(false);
                                }
                                #endregion
                            }
                            else
                            {
                                #region 此时首选区段不是直线
                                // For a curved span, d5 is the distance from the cut line chord to
                                // PtOnArc. The chord is offset by d5 on both sides, and the copy
                                // that passes within 0.1 of PtOnArc is the one on the arc's side.
                                // The d4 offsets are then taken from that copy, so the text clears
                                // the bulge of the arc.
                                CMyLine util6 = Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].CutLine;
                                XYZ theptOnArc = Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].PtOnArc;
                                CMyPoint thePtOnArc = new CMyPoint(theptOnArc.X, theptOnArc.Y, 0);
                                double d5 = MathCal.CalDist(util6, thePtOnArc);
                                CMyLine util7Up = MathCal.GetTheLine(util6, util6.GetPoint(true), d5, 0);
                                CMyLine util7Down = MathCal.GetTheLine(util6, util6.GetPoint(true), d5, 1);
                                CMyLine tarLineUp = new CMyLine();
                                CMyLine tarLineDown = new CMyLine();
                                // The 0.1 tolerance decides between the two d5 copies. If the
                                // upper copy misses PtOnArc, the lower copy is used without a
                                // further check.
                                if (MathCal.CalDist(util7Up, thePtOnArc) < 0.1)
                                {
                                    tarLineUp = MathCal.GetTheLine(util7Up, util7Up.GetPoint(true), d4, 0);
                                    tarLineDown = MathCal.GetTheLine(util7Up, util7Up.GetPoint(true), d4, 1);
                                }
                                else
                                {
                                    tarLineUp = MathCal.GetTheLine(util7Down, util7Down.GetPoint(true), d4, 0);
                                    tarLineDown = MathCal.GetTheLine(util7Down, util7Down.GetPoint(true), d4, 1);
                                }
                                CMyPoint pt6 = tarLineUp.GetMidPt();
                                CMyPoint pt7 = tarLineDown.GetMidPt();

                                // The same angle bands as in the straight case pick between the
                                // two offset midpoints. No shift along the beam is applied to
                                // curved spans.
                                if (ang >= 0 && ang <= 45)
                                {
                                    if (pt6.y < pt7.y)
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                    }
                                }
                                else if (ang > 45 && ang <= 90.1)
                                {
                                    if (pt6.x > pt7.x)
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                    }
                                }
                                else if (ang > 90.1 && ang <= 135)
                                {
                                    if (pt6.x < pt7.x)
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                    }
                                }
                                else
                                {
                                    if (pt6.y < pt7.y)
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                    }
                                }
                                #endregion
                            }
                        }
                        else//对于分段弯曲的梁而言
                        {
                            // Bent multi-section spans are placed from their first element in
                            // beamEles rather than from the longest area. Only the area's
                            // BeamSpanIndex and theB (through d4) are used here.
                            CMyPoint pt6 = new CMyPoint();
                            CMyPoint pt7 = new CMyPoint();
                            //对于分段弯曲的梁而言
                            if (!Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].beamEles.First().IsCyclic)
                            {
                                #region 此时首选区段为直线
                                // For a straight first element, both ang and strAng are recomputed
                                // from that element's line and replace the values from the longest
                                // area. The same 0 to 90.1 rule applies, with 180 subtracted
                                // outside it.
                                ang = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].beamEles.First().GetLine());
                                if (ang >= 0 && ang <= 90.1)
                                {
                                    Floor_Rev[1].BeamComp[i].strAng = ang;
                                }
                                else
                                {
                                    Floor_Rev[1].BeamComp[i].strAng = ang - 180;
                                }

                                // The first element's line is offset by d4 on both sides, and the
                                // two midpoints become the candidate text points.
                                CMyLine util6 = Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].beamEles.First().GetLine();
                                CMyLine util7Up = MathCal.GetTheLine(util6, util6.GetPoint(true), d4, 0);
                                CMyLine util7Down = MathCal.GetTheLine(util6, util6.GetPoint(true), d4, 1);
                                pt6 = util7Up.GetMidPt();
                                pt7 = util7Down.GetMidPt();
                                #endregion
                            }
                            else
                            {
                                #region 此时首选区段不是直线
                                // For a curved first element, the span's cut line is offset toward
                                // that element's PtOnArc in the same way as the curved case above.
                                // ang stays as computed from the longest area.
                                CMyLine util6 = Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].CutLine;
                                XYZ theptOnArc = Floor_Rev[1].BeamSpan_Rev[areaList.First().BeamSpanIndex].beamEles.First().PtOnArc;
                                CMyPoint thePtOnArc = new CMyPoint(theptOnArc.X, theptOnArc.Y, 0);
                                double d5 = MathCal.CalDist(util6, thePtOnArc);
                                CMyLine util7Up = MathCal.GetTheLine(util6, util6.GetPoint(true), d5, 0);
                                CMyLine util7Down = MathCal.GetTheLine(util6, util6.GetPoint(true), d5, 1);
                                CMyLine tarLineUp = new CMyLine();
                                CMyLine tarLineDown = new CMyLine();
                                if (MathCal.CalDist(util7Up, thePtOnArc) < 0.1)
                                {
                                    tarLineUp = MathCal.GetTheLine(util7Up, util7Up.GetPoint(true), d4, 0);
                                    tarLineDown = MathCal.GetTheLine(util7Up, util7Up.GetPoint(true), d4, 1);
                                }
                                else
                                {
                                    tarLineUp = MathCal.GetTheLine(util7Down, util7Down.GetPoint(true), d4, 0);
                                    tarLineDown = MathCal.GetTheLine(util7Down, util7Down.GetPoint(true), d4, 1);
                                }
                                pt6 = tarLineUp.GetMidPt();
                                pt7 = tarLineDown.GetMidPt();
                                #endregion
                            }
                            // The side is chosen with the same bands as above, using whichever ang
                            // this branch ended with.
                            if (ang >= 0 && ang <= 45)
                            {
                                #region
                                if (pt6.y < pt7.y)
                                {
                                    Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                }
                                else
                                {
                                    Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                }
                                #endregion
                            }
                            else if (ang > 45 && ang <= 90.1)
                            {
                                #region
                                if (pt6.x > pt7.x)
                                {
                                    Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                }
                                else
                                {
                                    Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                }
                                #endregion
                            }
                            else if (ang > 90.1 && ang <= 135)
                            {
                                #region
                                if (pt6.x < pt7.x)
                                {
                                    Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                }
                                else
                                {
                                    Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                }
                                #endregion
                            }
                            else
                            {
                                #region
                                if (pt6.y < pt7.y)
                                {
                                    Floor_Rev[1].BeamComp[i].BeamText.strPt = pt7;
                                }
                                else
                                {
                                    Floor_Rev[1].BeamComp[i].BeamText.strPt = pt6;
                                }
                                #endregion
                            }
                        }
                    }
                    else//如果存在输出direction.csv文件记录的数据时
                    {
                        // When a text point already exists, it is kept. strAng is taken from the
                        // span stored in the component's BeamSpanIndex, not from the area search
                        // above.
                        int TarBeamSpanIndex = Floor_Rev[1].BeamComp[i].BeamText.int1;
                        // The text height is truncated to an int here in the same way as in the
                        // computed branch.
                        int int3 = (int)Floor_Rev[1].BeamComp[i].BeamText.CalTextHeight1(1, Floor_Rev[1].view_Rev.Scale);
                        //如果和原来记录的为同一个位置，则
                        if (TarBeamSpanIndex == Floor_Rev[1].BeamComp[i].BeamText.int1)
                        {
                            Floor_Rev[1].BeamComp[i].strAng = Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndex].strAng;
                        }
                        else//如果不是同一个
                        {
                            CMyPoint midPt = MathCal.Calfoot(Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndex].CutLine, Floor_Rev[1].BeamComp[i].BeamText.strPt);
                            CMyLine TheStrp = new CMyLine(Floor_Rev[1].BeamComp[i].BeamText.strPt, midPt);
                            if (Floor_Rev[1].BeamComp[i].BeamText.int1 > TarBeamSpanIndex)
                            {
                                // The point is pushed away from its foot on the cut line by 300 ×
                                // Scale / 100 for each index step between int1 and
                                // TarBeamSpanIndex. For example, 2 steps at Scale 100 give 600.
                                // dou1 grows by that distance divided by 100.
                                double dist = (Floor_Rev[1].BeamComp[i].BeamText.int1 - TarBeamSpanIndex) * 300 * Floor_Rev[1].view_Rev.Scale / 100;
                                Floor_Rev[1].BeamComp[i].BeamText.strPt = MathCal.GetPointOutLine(TheStrp, true, dist);
                                Floor_Rev[1].BeamComp[i].BeamText.dou1 += dist / 100;
                            }
                            else
                            {
                                // In the opposite direction, the point moves toward the cut line
                                // by the same per-step distance, and dou1 shrinks by it divided by
                                // 100.
                                double dist = (TarBeamSpanIndex - Floor_Rev[1].BeamComp[i].BeamText.int1) * 300 * Floor_Rev[1].view_Rev.Scale / 100;
                                Floor_Rev[1].BeamComp[i].BeamText.strPt = MathCal.GetPointOnLine(TheStrp, true, dist);
                                Floor_Rev[1].BeamComp[i].BeamText.dou1 -= dist / 100;
                            }
                            Floor_Rev[1].BeamComp[i].strAng = Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[i].BeamSpanIndex].strAng;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// 获取构造筋箍筋信息
        /// </summary>
        public void RetrieveSubStriiPlaceInfor()
        {
            // Walks every drawn component's spans and copies stored values from the old stirrup
            // lists onto the matching current stirrups. Only entries that match are changed, and
            // each span is compared only with its own SubStirr_Old and AddStirr_Old lists.
            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
            {
                if (Floor_Rev[1].BeamComp[i].IfDraw)
                {
                    for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; j++)
                    {
                        int BeamSpanIndex = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                        for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList.Count; k++)
                        {
                            // Only structural stirrups flagged IfGetPt are matched. pt is the foot
                            // of the stirrup's midpoint on the cut line, and d1 is the stirrup's
                            // own length.
                            if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].IfGetPt)
                            {
                                CMyPoint pt = MathCal.Calfoot(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine, Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].GetMidPt());
                                double d1 = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].GetLine().GetLineLong();
                                //如果之前是构造箍筋，则更新它的位置。
                                if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStirr_Old != null)
                                {
                                    //不可能出现两个构造筋同时匹配的情况，此时说明可能之前的构造筋是箱子内侧箍筋所计算出来的
                                    for (int mOld = 0; mOld < Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStirr_Old.Count; mOld++)
                                    {
                                        CMyPoint pt1 = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStirr_Old[mOld].GetMidPt();
                                        // The old length is longL plus longR, each multiplied by
                                        // the same constant factor so it can be compared with d1.
                                        double d2 = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStirr_Old[mOld].longL * 30479.99995367 + Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStirr_Old[mOld].longR * 30479.99995367;
                                        // A match needs the old midpoint within 10 of pt and the
                                        // lengths within 10 of each other. When they match, the
                                        // old SubH, longL, longR and thePt replace the current
                                        // values. The old midpoint is compared as stored, without
                                        // being projected onto the cut line.
                                        if (MathCal.CalDist(pt, pt1) < 10 && Math.Abs(d1 - d2) < 10)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubH = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStirr_Old[mOld].subH;
                                            Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubLongL = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStirr_Old[mOld].longL;
                                            Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].SubLongR = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStirr_Old[mOld].longR;
                                            Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanStirrSubList[k].thePt = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].SubStirr_Old[mOld].thePt;
                                            mOld = 100;
                                        }
                                    }
                                }
                            }
                        }
                        //如果之前是异形的箍筋，则查找之前的箍筋在此梁的位置并更新(此时异形箍筋的个数无法修改）
                        for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList.Count; k++)
                        {
                            // Only added (irregular) stirrups flagged IfDraw are matched. Both the
                            // current point and each old point are projected onto the cut line
                            // before they are compared.
                            if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].IfDraw)
                            {
                                CMyPoint pt = MathCal.Calfoot(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine, Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Pt);
                                if (Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AddStirr_Old != null)
                                {
                                    for (int mOld = 0; mOld < Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AddStirr_Old.Count; mOld++)
                                    {
                                        CMyPoint pt1 = MathCal.Calfoot(Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].CutLine, Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AddStirr_Old[mOld].Pt);
                                        // Old and current positions match when their feet lie
                                        // within 50 of each other along the beam. On a match, the
                                        // old X1, Y1, X2 and Y2 are copied. The number of added
                                        // stirrups comes from the current list and is not changed
                                        // here.
                                        if (MathCal.CalDist(pt, pt1) < 50)
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].X1 = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AddStirr_Old[mOld].X1;
                                            Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Y1 = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AddStirr_Old[mOld].Y1;
                                            Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].X2 = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AddStirr_Old[mOld].X2;
                                            Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].beamSpanAddStirrList[k].Y2 = Floor_Rev[1].BeamSpan_Rev[BeamSpanIndex].AddStirr_Old[mOld].Y2;
                                            mOld = 100;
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
