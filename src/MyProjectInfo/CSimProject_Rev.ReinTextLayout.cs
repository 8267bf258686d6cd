/*
 * Works out where, and at what angle, each reinforcement annotation text of the beam spans on
 * Floor_Rev[1] is placed. The work runs in four passes over the beam components that are drawn and
 * not merged into another (IfDraw true, MergeTo 0). The first pass sizes beamText3 and beamText4
 * and uses ifStCalPt and ifEndCalPt to record which of them had no point yet. The second pass
 * reads those flags to recompute end angles and points for arc spans and bent multi-segment spans,
 * so the two passes must keep this order. The third pass walks each component's seats and leaves
 * only one of the two meeting end texts shown. The fourth pass places beamText2 and beamText1 in
 * the same way and adds an error entry for each span whose ifStirrSuc is false.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using MyClass;
using MyMath;
namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// PlotStr is only prepended to the progress text shown in passes two to four. Components
        /// are read from index 1 up to BeamCompNum inclusive, so BeamComp is used 1-based and slot
        /// 0 is never visited. When BeamCompNum is 0, no loop body runs, so the percentage division
        /// below never sees a zero divisor.
        /// </summary>
        public void CalBeamReinTextLoc(string PlotStr = "")
        {
            // Pass one has no progress update. It only prepares size, start point and leader data
            // for the two end texts of every span, which the later passes build on.
            for (int j1 = 1; j1 <= Floor_Rev[1].BeamCompNum; j1++)
            {
                //判断是否绘制钢筋
                if (Floor_Rev[1].BeamComp[j1].IfDraw == true && Floor_Rev[1].BeamComp[j1].MergeTo == 0)
                {
                    // BeamSpanIndexList holds indices into BeamSpan_Rev, so j6 below addresses the
                    // span object itself. The same span object is shared with every later pass.
                    for (int j4 = 0; j4 < Floor_Rev[1].BeamComp[j1].BeamSpanIndexList.Count; j4++)
                    {
                        int j6 = Floor_Rev[1].BeamComp[j1].BeamSpanIndexList[j4];
                        // The stirrup sub-points are gathered per span before any text of that
                        // span is sized or placed.
                        GetBeamSpanStirrSubPt(Floor_Rev[1].BeamSpan_Rev[j6]);  //获取多波筋抽筋点
                        // The null tests come before GetStrPt below, so the flags record whether a
                        // point was missing on entry to this method rather than after pass one
                        // filled it. The flags are only ever set true here and never cleared, so a
                        // flag left true by earlier code stays true.
                        if (Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt == null)
                            Floor_Rev[1].BeamSpan_Rev[j6].ifStCalPt = true;
                        if (Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt == null)
                            Floor_Rev[1].BeamSpan_Rev[j6].ifEndCalPt= true;
                        // Text3 is sized (width, then height) with the view scale before its point
                        // and leader are computed, because GetStrPt and GetwLine3 follow on the
                        // same object. The literal arguments are passed through unchanged.
                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.CalTextWidth2(1,Floor_Rev[1].view_Rev.Scale,121,192,80);
                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.CalTextHeight1(1,Floor_Rev[1].view_Rev.Scale);
                        // Text3 is anchored against TopReinLine with the boolean true; text4 below
                        // repeats the same four calls with false, giving the opposite end.
                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.GetStrPt(Floor_Rev[1].BeamSpan_Rev[j6].TopReinLine,true,100,false);
                        // The span's strAng is in degrees and is converted to radians here, so a
                        // strAng of 30 is passed as about 0.5236. It is the span's angle, not the
                        // text's own strAng, that is used.
                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.GetwLine3(Math.PI * Floor_Rev[1].BeamSpan_Rev[j6].strAng / 180,Floor_Rev[1].view_Rev.Scale,false);
                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.CalTextWidth2(1,Floor_Rev[1].view_Rev.Scale,121,192,80);
                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.CalTextHeight1(1,Floor_Rev[1].view_Rev.Scale);
                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.GetStrPt(Floor_Rev[1].BeamSpan_Rev[j6].TopReinLine,false,100,false);
                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.GetwLine3(Math.PI * Floor_Rev[1].BeamSpan_Rev[j6].strAng / 180,Floor_Rev[1].view_Rev.Scale,false);                    
                    }
                }
            }
            
            //直接上筋与悬挑第一跨左右筋由端部判断
            for (int j1 = 1; j1 <= Floor_Rev[1].BeamCompNum; j1++)
            {
                // The percentage uses integer division and is floored at 1. With 250 components,
                // j1 = 1 gives 100/250 = 0, which is raised to 1, and j1 = 125 gives 50.
                MyWinPro.ProSet(Math.Max(100 * j1 / Floor_Rev[1].BeamCompNum, 1), true, PlotStr + "正在计算配筋文字定位点(" + j1.ToString() + "/" + Floor_Rev[1].BeamCompNum.ToString() + ")......");
                // Pumping the Windows Forms message queue lets the progress window repaint during
                // this long, single-threaded loop.
                Application.DoEvents();
                //判断是否绘制钢筋
                if (Floor_Rev[1].BeamComp[j1].IfDraw == true && Floor_Rev[1].BeamComp[j1].MergeTo == 0)
                {
                    for (int j4 = 0; j4 < Floor_Rev[1].BeamComp[j1].BeamSpanIndexList.Count; j4++)
                    {
                        int j6 = Floor_Rev[1].BeamComp[j1].BeamSpanIndexList[j4];
                        // The flags from pass one are handed in so that GetTopReinPlacePt can tell
                        // which end texts had no point on entry.
                        GetTopReinPlacePt(Floor_Rev[1].BeamSpan_Rev[j6], j6, Floor_Rev[1].view_Rev, Floor_Rev[1].BeamSpan_Rev[j6].ifStCalPt,Floor_Rev[1].BeamSpan_Rev[j6].ifEndCalPt);
                        //计算本梁上筋两个标注点所在直线的位置
                        if ((!Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].IsCyclic) || ((Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].ifBend == 0) && (Floor_Rev[1].BeamSpan_Rev[j6].IsCyclic)))
                        {
                            // This branch runs when the span is cyclic and either single-section
                            // or multi-section with ifBend 0. For example, ifMultSec true, ifBend
                            // 0 and IsCyclic true enters here. A span that is neither
                            // multi-section nor cyclic matches neither branch and keeps what the
                            // earlier calls set. The arc centre is fitted through the span's start
                            // point, end point and PtOnArc.
                            CMyPoint ptArcCenter = MyMath.MathCal.GetArcCenter(Floor_Rev[1].BeamSpan_Rev[j6].StPt, Floor_Rev[1].BeamSpan_Rev[j6].EndPt, Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc);
                            CMyLine CutLine = Floor_Rev[1].BeamSpan_Rev[j6].CutLine;
                            // For the left text, the radial line runs from the cut line's start
                            // end toward the arc centre, and the cut line's other end is passed to
                            // GetTheLine as the second argument.
                            CMyPoint ptnew = CutLine.GetPoint(true);
                            CMyLine line11 = MyMath.MathCal.GetTheLine(new CMyLine(ptnew, ptArcCenter), CutLine.GetPoint(false), true);

                            // GetAng gives the direction of the radial line in degrees, and the
                            // side tests below are keyed on this raw value.
                            double ang = MyMath.MathCal.GetAng(line11);
                            // Angles from 0 to 90.1 are kept and any other angle has 180
                            // subtracted, so 150 becomes -30 and the text keeps a readable
                            // orientation. The 0.1 margin keeps a direction a hair past vertical
                            // from being flipped.
                            if(ang>=0.0&&ang<=90.1)
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strAng = ang;
                            else
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strAng = ang-180;

                            // The angle above is always refreshed, but the point is only
                            // recomputed when the start text had no point on entry, so an existing
                            // position keeps its place and is only rotated.
                            if (Floor_Rev[1].BeamSpan_Rev[j6].ifStCalPt == true)
                            {
                                // Two candidate lines are built from line11 at its start point
                                // with half the beam width B/2, differing only in the side flag 0
                                // or 1. One candidate point is then taken on each.
                                CMyLine line12 = MyMath.MathCal.GetTheLine(line11,line11.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 0);
                                CMyLine line13 = MyMath.MathCal.GetTheLine(line11,line11.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 1);
                                // The cast binds before the division, so the offset is integer. A
                                // textW of 351.8 becomes 351 and then 175.
                                CMyPoint pt1 = MyMath.MathCal.GetPointOnLine(line12, true, (int)Floor_Rev[1].BeamSpan_Rev[j6].beamText3.textW / 2);
                                CMyPoint pt2 = MyMath.MathCal.GetPointOnLine(line13, true, (int)Floor_Rev[1].BeamSpan_Rev[j6].beamText3.textW / 2); ;
                                // The ranges test the raw ang, not the normalised strAng. Values
                                // above 135, or negative ones, fall through to the last branch.
                                if (ang >= 0.0 && ang <= 45.0)
                                {
                                    // For a flat direction, the higher of the two candidates
                                    // (larger y) is taken. On a tie, pt1 is kept.
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt1;
                                }
                                else if (ang > 45.0 && ang <= 90.1)
                                {
                                    // For a steep direction, the candidate with the smaller x is
                                    // taken. On a tie, pt1 is kept.
                                    if (pt1.x > pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt1;
                                }
                                else if (ang > 90.1 && ang <= 135.0)
                                {
                                    // Between 90.1 and 135 degrees, the candidate with the larger
                                    // x is taken, mirroring the previous range.
                                    if (pt1.x < pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt1;
                                }
                                else
                                {
                                    // Every remaining angle again takes the higher candidate, so
                                    // the top texts sit on the upper side wherever the choice is
                                    // made by y.
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt1;
                                }
                            }
                            //右
                            ptArcCenter = MyMath.MathCal.GetArcCenter(Floor_Rev[1].BeamSpan_Rev[j6].StPt, Floor_Rev[1].BeamSpan_Rev[j6].EndPt, Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc);
                            // The right end mirrors the left: the radial line starts at the cut
                            // line's end point and the start point is the reference. The angle and
                            // point go to beamText4 and are gated by ifEndCalPt.
                            CutLine = Floor_Rev[1].BeamSpan_Rev[j6].CutLine;
                            ptnew = CutLine.GetPoint(false);
                            line11 = MyMath.MathCal.GetTheLine(new CMyLine(ptnew, ptArcCenter), CutLine.GetPoint(true), true);
                            ang = MyMath.MathCal.GetAng(line11);
                            // The same normalisation applies, so a right-end direction of 200 is
                            // stored as 20.
                            if (ang >= 0.0 && ang <= 90.1)
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strAng = ang;
                            else
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strAng = ang - 180;
                            if (Floor_Rev[1].BeamSpan_Rev[j6].ifEndCalPt == true)
                            { 
                                CMyLine line12 = MyMath.MathCal.GetTheLine(line11,line11.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 0);
                                CMyLine line13 = MyMath.MathCal.GetTheLine(line11,line11.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 1);
                                // As on the left, the textW offset is truncated to an integer
                                // before halving.
                                CMyPoint pt1 = MyMath.MathCal.GetPointOnLine(line12, true, (int)Floor_Rev[1].BeamSpan_Rev[j6].beamText4.textW / 2);
                                CMyPoint pt2 = MyMath.MathCal.GetPointOnLine(line13, true, (int)Floor_Rev[1].BeamSpan_Rev[j6].beamText4.textW / 2); ;
                                // The side rules match the left end exactly, so both end texts of
                                // an arc span land on the same side.
                                if (ang >= 0.0 && ang <= 45.0)
                                {
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt1;
                                }
                                else if (ang > 45.0 && ang <= 90.1)
                                {
                                    if (pt1.x > pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt1;
                                }
                                else if (ang > 90.1 && ang <= 135.0)
                                {
                                    if (pt1.x < pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt1;
                                }
                                else
                                {
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt1;
                                }
                            }
                        }
                        else if (Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].ifBend == 1)
                        {
                            // For a bent multi-segment span, the left text follows the first
                            // element's line and the right text follows the last element's line.
                            CMyLine line21 = Floor_Rev[1].BeamSpan_Rev[j6].beamEles.First().GetLine();
                            double ang = MyMath.MathCal.GetAng(line21);
                            // The normalisation is the same as for arcs, so only the direction of
                            // the end segment decides the text angle.
                            if (ang >= 0.0 && ang <= 90.1)
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strAng = ang;
                            else
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strAng = ang - 180;
                            // As with arcs, the angle is always refreshed, while the point is
                            // recomputed only when the text had no point on entry.
                            if (Floor_Rev[1].BeamSpan_Rev[j6].ifStCalPt == true)
                            {
                                CMyLine line22 = MyMath.MathCal.GetTheLine(line21,line21.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 0);
                                CMyLine line23 = MyMath.MathCal.GetTheLine(line21,line21.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 1);
                                // Unlike the arc case, the candidates are the feet of the text's
                                // current strPt on the two half-width offset lines. This depends
                                // on strPt already holding a point from the earlier calls.
                                CMyPoint pt1 = MyMath.MathCal.Calfoot(line22, Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt, 0.001);
                                CMyPoint pt2 = MyMath.MathCal.Calfoot(line23, Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt, 0.001);
                                // The side rules are the same as for arcs: higher y for flat
                                // directions, smaller x up to 90.1 degrees, larger x up to 135
                                // degrees, and higher y otherwise.
                                if (ang >= 0.0 && ang <= 45.0)
                                {
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt1;
                                }
                                else if (ang > 45.0 && ang <= 90.1)
                                {
                                    if (pt1.x > pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt1;
                                }
                                else if (ang > 90.1 && ang <= 135.0)
                                {
                                    if (pt1.x < pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt1;
                                }
                                else
                                {
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText3.strPt = pt1;
                                }
                            }

                            //右
                            line21 = Floor_Rev[1].BeamSpan_Rev[j6].beamEles.Last().GetLine();
                            // ang is overwritten with the direction of the last segment, so the
                            // right-end tests below no longer see the left-end angle.
                            ang = MyMath.MathCal.GetAng(line21);
                            if (ang >= 0.0 && ang <= 90.1)
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strAng = ang;
                            else
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strAng = ang - 180;

                            // The point for the right end is recomputed only when beamText4 had no
                            // point on entry.
                            if (Floor_Rev[1].BeamSpan_Rev[j6].ifEndCalPt == true)
                            {
                                CMyLine line22 = MyMath.MathCal.GetTheLine(line21,line21.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 0);
                                CMyLine line23 = MyMath.MathCal.GetTheLine(line21,line21.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 1);
                                // The feet of beamText4's existing point on the two offset lines
                                // of the last segment serve as the candidates.
                                CMyPoint pt1 = MyMath.MathCal.Calfoot(line22, Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt, 0.001);
                                CMyPoint pt2 = MyMath.MathCal.Calfoot(line23, Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt, 0.001);
                                if (ang >= 0.0 && ang <= 45.0)
                                {
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt1;
                                }
                                else if (ang > 45.0 && ang <= 90.1)
                                {
                                    if (pt1.x > pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt1;
                                }
                                else if (ang > 90.1 && ang <= 135.0)
                                {
                                    if (pt1.x < pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt1;
                                }
                                else
                                {
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt2;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText4.strPt = pt1;
                                }
                            }
                        }
                    }
                }
            }
            
            //上筋闭合标注点判断
            for (int j1 = 1; j1 <= Floor_Rev[1].BeamCompNum; j1++)
            {
                // Pass three restarts the progress bar from about 1 percent with the same message
                // text.
                MyWinPro.ProSet(Math.Max(100 * j1 / Floor_Rev[1].BeamCompNum, 1), true, PlotStr + "正在计算配筋文字定位点(" + j1.ToString() + "/" + Floor_Rev[1].BeamCompNum.ToString() + ")......");
                Application.DoEvents();
                
                //判断是否绘制钢筋
                if (Floor_Rev[1].BeamComp[j1].IfDraw == true && Floor_Rev[1].BeamComp[j1].MergeTo == 0)
                {
                    // Each seat pairs the span on its left (BeamNum_L) with the span on its right
                    // (BeamNum_R) at the point where they meet.
                    for (int j4 = 0; j4 < Floor_Rev[1].BeamComp[j1].BeamSeatList.Count; j4++)
                    {
                        int indexBeam1 = Floor_Rev[1].BeamComp[j1].BeamSeatList[j4].BeamNum_L;
                        int indexBeam2 = Floor_Rev[1].BeamComp[j1].BeamSeatList[j4].BeamNum_R;
                        // Only seats with a positive span index on both sides are considered. A
                        // seat with a 0 on either side is skipped, so only seats between two spans
                        // are arbitrated.
                        if (indexBeam1 > 0 && indexBeam2 > 0)
                        {
                            // LinkLoc_L and LinkLoc_R pick which end text (3 or 4) of each span
                            // touches this seat. They are passed to every Get/Set call below so
                            // the same end text is read and written.
                            bool ifStLoc = Floor_Rev[1].BeamComp[j1].BeamSeatList[j4].LinkLoc_L;
                            bool ifEndLoc = Floor_Rev[1].BeamComp[j1].BeamSeatList[j4].LinkLoc_R;
                            // Nothing changes when both end texts are shown or both are hidden;
                            // only a seat with exactly one visible text is rearranged.
                            if (Floor_Rev[1].BeamSpan_Rev[indexBeam1].GetIfShow34(ifStLoc) == true && Floor_Rev[1].BeamSpan_Rev[indexBeam2].GetIfShow34(ifEndLoc) == false)
                            {
                                // The GetIfGetOld34 state of the two ends is checked first. If
                                // only the hidden right text has it, visibility moves to the
                                // right; if only the visible left text has it, the seat is left as
                                // is.
                                if (Floor_Rev[1].BeamSpan_Rev[indexBeam1].GetIfGetOld34(ifStLoc) == false && Floor_Rev[1].BeamSpan_Rev[indexBeam2].GetIfGetOld34(ifEndLoc) == true)
                                {//左边非生成合并钢筋，右边为生成合并钢筋  
                                    Floor_Rev[1].BeamSpan_Rev[indexBeam1].SetIfShow34(ifStLoc, false);
                                    Floor_Rev[1].BeamSpan_Rev[indexBeam2].SetIfShow34(ifEndLoc, true);
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[indexBeam1].GetIfGetOld34(ifStLoc) == true && Floor_Rev[1].BeamSpan_Rev[indexBeam2].GetIfGetOld34(ifEndLoc) == false)
                                {//左边为生成合并钢筋，右边非生成合并钢筋  
                                    // continue skips the distance test, so the left text stays
                                    // visible even if the right one is closer.
                                    continue;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[indexBeam2].GetBeamText34(ifEndLoc).mDist < Floor_Rev[1].BeamSpan_Rev[indexBeam1].GetBeamText34(ifStLoc).mDist)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[indexBeam2].CutLine.GetLineLong() > 4500)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[indexBeam1].SetIfShow34(ifStLoc, false);
                                        Floor_Rev[1].BeamSpan_Rev[indexBeam2].SetIfShow34(ifEndLoc, true);
                                    }

                                }
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[indexBeam1].GetIfShow34(ifStLoc) == false && Floor_Rev[1].BeamSpan_Rev[indexBeam2].GetIfShow34(ifEndLoc) == true)
                            {
                                // This is the mirror case, where the right text is visible. There
                                // is no else here, so the distance test below runs whether or not
                                // this first test matched.
                                if (Floor_Rev[1].BeamSpan_Rev[indexBeam1].GetIfGetOld34(ifStLoc) == true && Floor_Rev[1].BeamSpan_Rev[indexBeam2].GetIfGetOld34(ifEndLoc) == false)
                                {//左边为生成合并钢筋，右边非生成合并钢筋  
                                    Floor_Rev[1].BeamSpan_Rev[indexBeam1].SetIfShow34(ifStLoc, true);
                                    Floor_Rev[1].BeamSpan_Rev[indexBeam2].SetIfShow34(ifEndLoc, false);
                                }
                                // The left text is made visible when its mDist is smaller and the
                                // left span's cut line exceeds 4500. Ties keep the current state.
                                if (Floor_Rev[1].BeamSpan_Rev[indexBeam1].GetBeamText34(ifStLoc).mDist < Floor_Rev[1].BeamSpan_Rev[indexBeam2].GetBeamText34(ifEndLoc).mDist)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[indexBeam1].CutLine.GetLineLong() > 4500)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[indexBeam1].SetIfShow34(ifStLoc, true);
                                        Floor_Rev[1].BeamSpan_Rev[indexBeam2].SetIfShow34(ifEndLoc, false);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            //判断底筋是否需要绘制标注点，并计算底筋标注点定位
            for (int j1 = 1; j1 <= Floor_Rev[1].BeamCompNum; j1++)
            {
                // Pass four handles the two middle texts and restarts the progress bar in the same
                // way.
                MyWinPro.ProSet(Math.Max(100 * j1 / Floor_Rev[1].BeamCompNum, 1), true, PlotStr + "正在计算配筋文字定位点(" + j1.ToString() + "/" + Floor_Rev[1].BeamCompNum.ToString() + ")......");
                Application.DoEvents();
                //判断是否绘制钢筋
                if (Floor_Rev[1].BeamComp[j1].IfDraw == true && Floor_Rev[1].BeamComp[j1].MergeTo == 0)
                {
                    for (int j4 = 0; j4 < Floor_Rev[1].BeamComp[j1].BeamSpanIndexList.Count; j4++)
                    {
                        int j6 = Floor_Rev[1].BeamComp[j1].BeamSpanIndexList[j4];                        
                        // beamText2 is only placed when it is marked to show, while beamText1
                        // further down is handled for every span.
                        if (Floor_Rev[1].BeamSpan_Rev[j6].beamText2.ifShow==true)
                        {
                            // A missing point gets a full placement (point, angle and side), while
                            // an existing point below only has its angle refreshed.
                            if (Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt == null)
                            {
                                // The bottom point is placed with the flag false, and the top
                                // placement is then corrected for this span. This happens before
                                // any side choice, so the candidates below are built on the
                                // corrected data.
                                GetBotReinPlacePt(Floor_Rev[1].BeamSpan_Rev[j6], Floor_Rev[1].view_Rev, false);
                                CorTopReinPlacePt(Floor_Rev[1].BeamSpan_Rev[j6], Floor_Rev[1].view_Rev);
                                if ((!Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].IsCyclic) || ((Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].ifBend == 0) && (Floor_Rev[1].BeamSpan_Rev[j6].IsCyclic)))
                                {
                                    // The same arc condition as in pass two selects cyclic
                                    // single-section spans and cyclic multi-section spans with
                                    // ifBend 0.
                                    CMyPoint ptArcCenter = MyMath.MathCal.GetArcCenter(Floor_Rev[1].BeamSpan_Rev[j6].StPt, Floor_Rev[1].BeamSpan_Rev[j6].EndPt, Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc);
                                    // PtOnArc is copied with z forced to 0, so the radial line
                                    // lies in the plan plane whatever height the point carries.
                                    CMyPoint ptnew = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc.X, Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc.Y, 0);
                                    // Here the radial line runs through the arc's middle point
                                    // rather than a cut-line end, with the cut line's end point as
                                    // the reference.
                                    CMyLine line11 = MyMath.MathCal.GetTheLine(new CMyLine(ptnew, ptArcCenter), Floor_Rev[1].BeamSpan_Rev[j6].CutLine.GetPoint(false), true);
                                    double ang = MyMath.MathCal.GetAng(line11);
                                    // The normalisation is the same as for the end texts; for
                                    // example, 120 is stored as -60.
                                    if (ang >= 0.0 && ang <= 90.1)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strAng = ang;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strAng = ang - 180;
                                    // The two half-width offset lines are built as before, but
                                    // their start points are used directly, with no textW shift
                                    // along the line.
                                    CMyLine line12 = MyMath.MathCal.GetTheLine(line11,line11.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 0);
                                    CMyLine line13 = MyMath.MathCal.GetTheLine(line11,line11.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 1);
                                    CMyPoint pt1 = line12.GetPoint(true);
                                    CMyPoint pt2 = line13.GetPoint(true);
                                    // beamText2 takes the same side as the top texts: higher y for
                                    // flat directions, smaller x up to 90.1 degrees, larger x up
                                    // to 135 degrees.
                                    if (ang >= 0.0 && ang <= 45.0)
                                    {
                                        if (pt1.y < pt2.y)
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt2;
                                        else
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt1;
                                    }
                                    else if (ang > 45.0 && ang <= 90.1)
                                    {
                                        if (pt1.x > pt2.x)
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt2;
                                        else
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt1;
                                    }
                                    else if (ang > 90.1 && ang <= 135.0)
                                    {
                                        if (pt1.x < pt2.x)
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt2;
                                        else
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt1;
                                    }
                                    else
                                    {
                                        if (pt1.y < pt2.y)
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt2;
                                        else
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt1;
                                    }
                                    // bl1, bl2 and bl3 are set to 1, 0, 0 only in the arc branch;
                                    // the bent branch leaves them as they were.
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText2.bl1 = 1;
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText2.bl2 = 0;
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText2.bl3 = 0;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].ifBend == 1)
                                {
                                    // This finds which segment of a bent span the text point lies
                                    // beside. If no segment matches, indexLine stays 0 and the
                                    // first segment is used.
                                    int indexLine = 0;
                                    for (int i1 = 0; i1 < Floor_Rev[1].BeamSpan_Rev[j6].beamEles.Count; i1++)
                                    {
                                        CMyLine line21 = Floor_Rev[1].BeamSpan_Rev[j6].beamEles[i1].GetLine();
                                        // The text point here is the one GetBotReinPlacePt has
                                        // just produced, and its foot on each segment line is
                                        // tested.
                                        CMyPoint pt0 = MyMath.MathCal.Calfoot(line21, Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt, 0.001);
                                        // A foot within a tolerance of 10 of the segment counts as
                                        // on it, so the first segment passing that test is taken.
                                        if (MyMath.MathCal.IfOnLine(line21, pt0, 10) == true)
                                        {
                                            indexLine = i1;
                                            // Jumping i1 to 1000 ends the scan for lists of up to
                                            // 1001 segments, keeping the first match.
                                            i1 = 1000;
                                        }

                                    }
                                    CMyLine line22 = Floor_Rev[1].BeamSpan_Rev[j6].beamEles[indexLine].GetLine();
                                    // The text angle follows the matched segment, not the first or
                                    // last one as for the end texts.
                                    double ang = MyMath.MathCal.GetAng(line22);
                                    if (ang >= 0.0 && ang <= 90.1)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strAng = ang;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strAng = ang - 180;
                                    CMyLine line23 = MyMath.MathCal.GetTheLine(line22,line22.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 0);
                                    CMyLine line24 = MyMath.MathCal.GetTheLine(line22,line22.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 1);
                                    // The candidates are the feet of the current text point on the
                                    // two half-width offset lines of the matched segment.
                                    CMyPoint pt1 = MyMath.MathCal.Calfoot(line23, Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt, 0.001);
                                    CMyPoint pt2 = MyMath.MathCal.Calfoot(line24, Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt, 0.001);
                                    // The same upper-side rules as for the top texts choose
                                    // between pt1 and pt2.
                                    if (ang >= 0.0 && ang <= 45.0)
                                    {
                                        if (pt1.y < pt2.y)
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt2;
                                        else
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt1;
                                    }
                                    else if (ang > 45.0 && ang <= 90.1)
                                    {
                                        if (pt1.x > pt2.x)
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt2;
                                        else
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt1;
                                    }
                                    else if (ang > 90.1 && ang <= 135.0)
                                    {
                                        if (pt1.x < pt2.x)
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt2;
                                        else
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt1;
                                    }
                                    else
                                    {
                                        if (pt1.y < pt2.y)
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt2;
                                        else
                                            Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt = pt1;
                                    }

                                }
                            }
                            else
                            {
                                // An existing beamText2 point is kept as is; only its angle is
                                // recomputed from the arc or from the matched segment.
                                if ((!Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].IsCyclic) || ((Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].ifBend == 0) && (Floor_Rev[1].BeamSpan_Rev[j6].IsCyclic)))
                                {
                                    CMyPoint ptArcCenter = MyMath.MathCal.GetArcCenter(Floor_Rev[1].BeamSpan_Rev[j6].StPt, Floor_Rev[1].BeamSpan_Rev[j6].EndPt, Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc);
                                    CMyPoint ptnew = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc.X, Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc.Y, 0);
                                    CMyLine line11 = MyMath.MathCal.GetTheLine(new CMyLine(ptnew, ptArcCenter), Floor_Rev[1].BeamSpan_Rev[j6].CutLine.GetPoint(false), true);
                                    double ang = MyMath.MathCal.GetAng(line11);
                                    if (ang >= 0.0 && ang <= 90.1)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strAng = ang;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strAng = ang - 180;
                                }
                                else if (Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].ifBend == 1)
                                {
                                    // The same segment search as above is run against the existing
                                    // point, with tolerance 10 and index 0 as the fallback.
                                    int indexLine = 0;
                                    for (int i1 = 0; i1 < Floor_Rev[1].BeamSpan_Rev[j6].beamEles.Count; i1++)
                                    {
                                        CMyLine line21 = Floor_Rev[1].BeamSpan_Rev[j6].beamEles[i1].GetLine();
                                        CMyPoint pt0 = MyMath.MathCal.Calfoot(line21, Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strPt, 0.001);
                                        if (MyMath.MathCal.IfOnLine(line21, pt0, 10) == true)
                                        {
                                            indexLine = i1;
                                            i1 = 1000;
                                        }

                                    }
                                    CMyLine line22 = Floor_Rev[1].BeamSpan_Rev[j6].beamEles[indexLine].GetLine();
                                    double ang = MyMath.MathCal.GetAng(line22);
                                    if (ang >= 0.0 && ang <= 90.1)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strAng = ang;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText2.strAng = ang - 180;
                                }
                            }
                        }
                        // beamText1 is not gated by ifShow, so every drawn span gets its point and
                        // angle checked.
                        if (Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt == null)
                        {
                            // The bottom point is placed with the flag true. Unlike beamText2, no
                            // top-placement correction follows.
                            GetBotReinPlacePt(Floor_Rev[1].BeamSpan_Rev[j6], Floor_Rev[1].view_Rev, true);
                            // The same arc condition applies: for arcs the radial line passes
                            // through PtOnArc with z set to 0.
                            if ((!Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].IsCyclic) || ((Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].ifBend == 0) && (Floor_Rev[1].BeamSpan_Rev[j6].IsCyclic)))
                            {//直线墙或单弧形墙
                                CMyPoint ptArcCenter = MyMath.MathCal.GetArcCenter(Floor_Rev[1].BeamSpan_Rev[j6].StPt, Floor_Rev[1].BeamSpan_Rev[j6].EndPt, Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc);
                                CMyPoint ptnew = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc.X, Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc.Y, 0);
                                CMyLine line11 = MyMath.MathCal.GetTheLine(new CMyLine(ptnew, ptArcCenter), Floor_Rev[1].BeamSpan_Rev[j6].CutLine.GetPoint(false), true);
                                double ang = MyMath.MathCal.GetAng(line11);
                                // The normalisation is unchanged, so -10 from GetAng falls outside
                                // 0 to 90.1 and is stored as -190.
                                if (ang >= 0.0 && ang <= 90.1)
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strAng = ang;
                                else
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strAng = ang - 180;
                                // The candidates are again the start points of the two half-width
                                // offset lines, with no textW shift.
                                CMyLine line12 = MyMath.MathCal.GetTheLine(line11,line11.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 0);
                                CMyLine line13 = MyMath.MathCal.GetTheLine(line11,line11.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 1);
                                CMyPoint pt1 = line12.GetPoint(true);
                                CMyPoint pt2 = line13.GetPoint(true);
                                // beamText1 takes the opposite side to the other texts. In this
                                // range the lower candidate (smaller y) is chosen, and a tie gives
                                // pt2.
                                if (ang >= 0.0 && ang <= 45.0)
                                {
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt1;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt2;
                                }
                                else if (ang > 45.0 && ang <= 90.1)
                                {
                                    // Between 45 and 90.1 degrees, the candidate with the larger x
                                    // is taken, the opposite of beamText2.
                                    if (pt1.x > pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt1;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt2;
                                }
                                else if (ang > 90.1 && ang <= 135.0)
                                {
                                    // Between 90.1 and 135 degrees, the candidate with the smaller
                                    // x is taken.
                                    if (pt1.x < pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt1;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt2;
                                }
                                else
                                {
                                    // All other angles take the lower candidate, so beamText1 and
                                    // beamText2 end up on opposite sides of the beam.
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt1;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt2;
                                }
                                // As for beamText2, bl1, bl2 and bl3 are set to 1, 0, 0 only for
                                // arc spans.
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText1.bl1 = 1;
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText1.bl2 = 0;
                                Floor_Rev[1].BeamSpan_Rev[j6].beamText1.bl3 = 0;
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].ifBend == 1)
                            {
                                // For bent spans, the segment nearest the new bottom point is
                                // found with the same first-match search, falling back to index 0.
                                int indexLine = 0;
                                for (int i1 = 0; i1 < Floor_Rev[1].BeamSpan_Rev[j6].beamEles.Count; i1++)
                                {
                                    CMyLine line21 = Floor_Rev[1].BeamSpan_Rev[j6].beamEles[i1].GetLine();
                                    CMyPoint pt0 = MyMath.MathCal.Calfoot(line21, Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt, 0.001);
                                    if (MyMath.MathCal.IfOnLine(line21, pt0, 10) == true)
                                    {
                                        indexLine = i1;
                                        i1 = 1000;
                                    }

                                }
                                CMyLine line22 = Floor_Rev[1].BeamSpan_Rev[j6].beamEles[indexLine].GetLine();
                                double ang = MyMath.MathCal.GetAng(line22);
                                if (ang >= 0.0 && ang <= 90.1)
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strAng = ang;
                                else
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strAng = ang - 180;
                                CMyLine line23 = MyMath.MathCal.GetTheLine(line22,line22.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 0);
                                CMyLine line24 = MyMath.MathCal.GetTheLine(line22,line22.GetPoint(true), Floor_Rev[1].BeamSpan_Rev[j6].B / 2, 1);
                                // The feet of the new point on the two offset lines of that
                                // segment are the candidates.
                                CMyPoint pt1 = MyMath.MathCal.Calfoot(line23, Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt, 0.001);
                                CMyPoint pt2 = MyMath.MathCal.Calfoot(line24, Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt, 0.001);
                                // The lower-side rules of the arc branch are repeated here.
                                if (ang >= 0.0 && ang <= 45.0)
                                {
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt1;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt2;
                                }
                                else if (ang > 45.0 && ang <= 90.1)
                                {
                                    if (pt1.x > pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt1;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt2;
                                }
                                else if (ang > 90.1 && ang <= 135.0)
                                {
                                    if (pt1.x < pt2.x)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt1;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt2;
                                }
                                else
                                {
                                    if (pt1.y < pt2.y)
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt1;
                                    else
                                        Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt = pt2;
                                }

                            }
                        }
                        else
                        {
                            // An existing beamText1 point is kept, and only its angle is refreshed
                            // from the arc or the matched segment.
                            if ((!Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].IsCyclic) || ((Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].ifBend == 0) && (Floor_Rev[1].BeamSpan_Rev[j6].IsCyclic)))
                            {//直线墙或单弧形墙
                                CMyPoint ptArcCenter = MyMath.MathCal.GetArcCenter(Floor_Rev[1].BeamSpan_Rev[j6].StPt, Floor_Rev[1].BeamSpan_Rev[j6].EndPt, Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc);
                                CMyPoint ptnew = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc.X, Floor_Rev[1].BeamSpan_Rev[j6].PtOnArc.Y, 0);
                                CMyLine line11 = MyMath.MathCal.GetTheLine(new CMyLine(ptnew, ptArcCenter), Floor_Rev[1].BeamSpan_Rev[j6].CutLine.GetPoint(false), true);
                                double ang = MyMath.MathCal.GetAng(line11);
                                if (ang >= 0.0 && ang <= 90.1)
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strAng = ang;
                                else
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strAng = ang - 180;                            
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[j6].ifMultSec && Floor_Rev[1].BeamSpan_Rev[j6].ifBend == 1)
                            {
                                // The segment search works on the existing point in the same way
                                // as for beamText2.
                                int indexLine = 0;
                                for (int i1 = 0; i1 < Floor_Rev[1].BeamSpan_Rev[j6].beamEles.Count; i1++)
                                {
                                    CMyLine line21 = Floor_Rev[1].BeamSpan_Rev[j6].beamEles[i1].GetLine();
                                    CMyPoint pt0 = MyMath.MathCal.Calfoot(line21, Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strPt, 0.001);
                                    if (MyMath.MathCal.IfOnLine(line21, pt0, 10) == true)
                                    {
                                        indexLine = i1;
                                        i1 = 1000;
                                    }

                                }
                                CMyLine line22 = Floor_Rev[1].BeamSpan_Rev[j6].beamEles[indexLine].GetLine();
                                double ang = MyMath.MathCal.GetAng(line22);
                                if (ang >= 0.0 && ang <= 90.1)
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strAng = ang;
                                else
                                    Floor_Rev[1].BeamSpan_Rev[j6].beamText1.strAng = ang - 180;
                            }
                        }
                        // Once the texts are placed, each span still flagged ifStirrSuc false is
                        // reported.
                        if (Floor_Rev[1].BeamSpan_Rev[j6].ifStirrSuc==false)
                        {
                            // The entry is located at the midpoint of the span's BotReinLine,
                            // converted with ToXYZ and tied to the floor's view. The 0.5 is passed
                            // through unchanged.
                            ErrorOrWarningInfo errorInfo = new ErrorOrWarningInfo("异常", "箍筋配筋失败", Floor_Rev[1].BeamSpan_Rev[j6].BotReinLine.GetMidPt().ToXYZ(), Floor_Rev[1].view_Rev, 0.5);
                            // Entries accumulate in ImportErrorInfo, so each call of this method
                            // adds one entry per failing span.
                            ImportErrorInfo.Add(errorInfo);
                        }
                    }
                }
            }
        }
    }
}
