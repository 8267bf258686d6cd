/*
 * Links the columns, walls and beam spans of Floor_Rev[1] to each other by geometry, writing index
 * references on both sides of each link. BuildReleBCW makes three passes in a fixed order. First,
 * columns collect the walls and beams whose endpoints or lines fall in their outline. Second, each
 * wall finds its neighbouring walls, gets a rebuilt footprint, and records the beams that touch
 * it. Third, each beam end left without a column or wall is matched against the other beams. The
 * third pass reads the StZuNum, EndZuNum, StWallNum and EndWallNum fields written by the first
 * two, so the passes cannot be reordered.
 */
using System;
using MyClass;
using MyMath;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;
using System.Windows.Media.Media3D;
using System.Windows;
using System.Windows.Controls;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;


namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        //设置楼层及构件的相互链接
        public void BuildReleBCW(bool ifColandWall = true, int AllowAng = 30)
        {
            //设置墙、梁对柱的关系
            for (int i = 1; i <= Floor_Rev[1].ColumnNum_Rev; i++)
            {
                //获得柱的轮廓信息
                CMyPoint tmpPoints = Floor_Rev[1].Column_Rev[i].GetPt();
                // GetOutline runs before any of this column's ColumnRec, ColumnCircle, Line1 or
                // Line2 are read in the tests below, so it must stay ahead of them.
                Floor_Rev[1].Column_Rev[i].GetOutline();
                //根据柱的截面获得所连接的墙
                if (ifColandWall)
                {
                    // Rectangular columns test each wall in a fixed order: start point inside the
                    // rectangle, then end point, then the wall line crossing one of the column's
                    // two lines. Only the first of these that holds is recorded for that wall.
                    if (!Floor_Rev[1].Column_Rev[i].IfCircle)
                    {
                        for (int t = 1; t <= Floor_Rev[1].WallNum_Rev; t++)
                        {
                            // A wall whose start lies in the column is recorded as a start link
                            // even if its end is also inside, because the end test sits in the
                            // else branch.
                            if(MathCal.IfIn(Floor_Rev[1].Column_Rev[i].ColumnRec, Floor_Rev[1].Wall_Rev[t].GetPt(true), 30))
                            {
                                Floor_Rev[1].Column_Rev[i].WallList.Add(t);
                                // WallLinkPl runs parallel to WallList, entry for entry: -1 marks
                                // a wall whose start lies in the column, 1 one whose end lies in
                                // it, and 0 a wall passing through.
                                Floor_Rev[1].Column_Rev[i].WallLinkPl.Add(-1);
                                // StZuNum is overwritten, so if a wall start lies in several
                                // columns, the last column in index order is kept.
                                Floor_Rev[1].Wall_Rev[t].StZuNum = i;
                            }
                            else if (MathCal.IfIn(Floor_Rev[1].Column_Rev[i].ColumnRec, Floor_Rev[1].Wall_Rev[t].GetPt(false), 30))
                            {
                                Floor_Rev[1].Column_Rev[i].WallList.Add(t);
                                Floor_Rev[1].Column_Rev[i].WallLinkPl.Add(1);
                                Floor_Rev[1].Wall_Rev[t].EndZuNum = i;
                            }
                            else if(MathCal.IfCross(Floor_Rev[1].Wall_Rev[t].GetLine(),Floor_Rev[1].Column_Rev[i].Line1)||
                                    MathCal.IfCross(Floor_Rev[1].Wall_Rev[t].GetLine(), Floor_Rev[1].Column_Rev[i].Line2))
                            {
                                // A through-wall keeps every column it crosses in its MidZuNum
                                // list, unlike the single StZuNum and EndZuNum fields.
                                Floor_Rev[1].Column_Rev[i].WallList.Add(t);
                                Floor_Rev[1].Column_Rev[i].WallLinkPl.Add(0);
                                Floor_Rev[1].Wall_Rev[t].MidZuNum.Add(i);

                            }
                        }
                    }
                    else
                    {
                        // Circular columns use the same start and end tests against ColumnCircle,
                        // but replace the line-crossing test with a distance test from the circle
                        // centre to the wall line.
                        for (int t = 1; t <= Floor_Rev[1].WallNum_Rev; t++)
                        {
                            CMyCircleBC circle=Floor_Rev[1].Column_Rev[i].ColumnCircle;
                            CMyLine wallLine = Floor_Rev[1].Wall_Rev[t].GetLine();

                            if (MathCal.IfIn(Floor_Rev[1].Column_Rev[i].ColumnCircle, Floor_Rev[1].Wall_Rev[t].GetPt(true), 30))
                            {
                                Floor_Rev[1].Column_Rev[i].WallList.Add(t);
                                Floor_Rev[1].Column_Rev[i].WallLinkPl.Add(-1);
                                Floor_Rev[1].Wall_Rev[t].StZuNum = i;
                            }
                            else if (MathCal.IfIn(Floor_Rev[1].Column_Rev[i].ColumnCircle, Floor_Rev[1].Wall_Rev[t].GetPt(false), 30))
                            {
                                Floor_Rev[1].Column_Rev[i].WallList.Add(t);
                                Floor_Rev[1].Column_Rev[i].WallLinkPl.Add(1);
                                Floor_Rev[1].Wall_Rev[t].EndZuNum = i;
                            }
                            else
                            {
                                // The foot of the perpendicular from the centre onto the wall line
                                // gives the shortest distance. For example, with radius 300 and
                                // wall width B 200 the limit is 300 + 100 = 400, so a foot 350
                                // away links the wall and one 450 away does not.
                                CMyPoint footPt = MathCal.Calfoot(wallLine, circle.CenPt);
                                double dis=MathCal.CalDist(footPt, circle.CenPt);
                                if(dis<=circle.Radius+Floor_Rev[1].Wall_Rev[t].B/2)
                                {
                                    // IfOnLine keeps only walls whose foot lies on the wall
                                    // itself, so a wall whose extension alone passes near the
                                    // column is not linked.
                                    if(MathCal.IfOnLine(wallLine,footPt))
                                    {
                                        Floor_Rev[1].Column_Rev[i].WallList.Add(t);
                                        Floor_Rev[1].Column_Rev[i].WallLinkPl.Add(0);
                                        Floor_Rev[1].Wall_Rev[t].MidZuNum.Add(i);
                                    }
                                }
                            }
                        }
                    }
                }
                //根据柱的截面获得所连接的梁
                if (!Floor_Rev[1].Column_Rev[i].IfCircle)
                {
                    // Beam linking is not governed by ifColandWall and runs for every column on
                    // every call.
                    for (int j = 1; j <= Floor_Rev[1].BeamSpanNum_Rev; j++)
                    {
                        // The condition reads as (StZuNum > 0 and IfBrace == 0) or StZuNum == 0.
                        // An unlinked start is always tested, and a start already holding a
                        // positive column index is tested again only when this column's IfBrace is
                        // 0. A negative StZuNum is never tested.
                        if (!(Floor_Rev[1].BeamSpan_Rev[j].StZuNum <= 0 || Floor_Rev[1].Column_Rev[i].IfBrace != 0) || Floor_Rev[1].BeamSpan_Rev[j].StZuNum == 0)
                        {
                            if (MathCal.IfIn(Floor_Rev[1].Column_Rev[i].ColumnRec, Floor_Rev[1].BeamSpan_Rev[j].GetPt(true), 30))
                            {
                                Floor_Rev[1].Column_Rev[i].BeamList.Add(j);
                                // BeamLinkPl runs parallel to BeamList: true means the beam's
                                // start lies in this column, false its end.
                                Floor_Rev[1].Column_Rev[i].BeamLinkPl.Add(true);
                                // Because a positive StZuNum still passes the gate for a column
                                // whose IfBrace is 0, a later matching column replaces an earlier
                                // one here.
                                Floor_Rev[1].BeamSpan_Rev[j].StZuNum = i;
                            }
                        }
                        // The end check is separate from the start check, not an else branch. A
                        // short beam with both ends in the same column is therefore added to
                        // BeamList twice, once with true and once with false.
                        if (!(Floor_Rev[1].BeamSpan_Rev[j].EndZuNum <= 0 || Floor_Rev[1].Column_Rev[i].IfBrace != 0) || Floor_Rev[1].BeamSpan_Rev[j].EndZuNum == 0)
                        {
                            if (MathCal.IfIn(Floor_Rev[1].Column_Rev[i].ColumnRec, Floor_Rev[1].BeamSpan_Rev[j].GetPt(false), 30))
                            {
                                Floor_Rev[1].Column_Rev[i].BeamList.Add(j);
                                Floor_Rev[1].Column_Rev[i].BeamLinkPl.Add(false);
                                Floor_Rev[1].BeamSpan_Rev[j].EndZuNum = i;
                            }
                        }
                    }
                }
                else
                {
                    // Circular columns apply the same gating and record-keeping as rectangular
                    // ones, testing beam endpoints against ColumnCircle instead of ColumnRec.
                    for (int j = 1; j <= Floor_Rev[1].BeamSpanNum_Rev; j++)
                    {
                        if (!(Floor_Rev[1].BeamSpan_Rev[j].StZuNum <= 0 || Floor_Rev[1].Column_Rev[i].IfBrace != 0) || Floor_Rev[1].BeamSpan_Rev[j].StZuNum == 0)
                        {
                            
                            if (MathCal.IfIn(Floor_Rev[1].Column_Rev[i].ColumnCircle, Floor_Rev[1].BeamSpan_Rev[j].GetPt(true), 30))
                            {
                                Floor_Rev[1].Column_Rev[i].BeamList.Add(j);
                                Floor_Rev[1].Column_Rev[i].BeamLinkPl.Add(true);
                                Floor_Rev[1].BeamSpan_Rev[j].StZuNum = i;
                            }
                        }
                        if (!(Floor_Rev[1].BeamSpan_Rev[j].EndZuNum <= 0 || Floor_Rev[1].Column_Rev[i].IfBrace != 0) || Floor_Rev[1].BeamSpan_Rev[j].EndZuNum == 0)
                        {
                            if (MathCal.IfIn(Floor_Rev[1].Column_Rev[i].ColumnCircle, Floor_Rev[1].BeamSpan_Rev[j].GetPt(false), 30))
                            {
                                Floor_Rev[1].Column_Rev[i].BeamList.Add(j);
                                Floor_Rev[1].Column_Rev[i].BeamLinkPl.Add(false);
                                Floor_Rev[1].BeamSpan_Rev[j].EndZuNum = i;
                            }
                        }
                    }
                }
            }
            //最后进行墙、梁关系设置
            //设置墙的连接关系
            for (int i = 1; i <= Floor_Rev[1].WallNum_Rev; i++)
            {
                // stPt and endPt stay null unless a non-parallel neighbour wall is found at that
                // end. A null value makes the footprint below fall back to the wall's own
                // endpoint.
                CMyPoint stPt = null, endPt = null;
                CMyLine line1 = Floor_Rev[1].Wall_Rev[i].GetLine();
                for (int j = 1; j <= Floor_Rev[1].WallNum_Rev; j++)
                {
                    if (j != i)
                    {
                        // The StWallNum == 0 guard means the first wall j in index order that
                        // contains this wall's start wins. Because of the else-if, the same
                        // neighbour j cannot also be taken as the end neighbour in the same
                        // iteration.
                        if (Floor_Rev[1].Wall_Rev[i].StWallNum == 0 && MathCal.IfIn(Floor_Rev[1].Wall_Rev[j].WallRec, Floor_Rev[1].Wall_Rev[i].GetPt(true), 30))
                        {
                            Floor_Rev[1].Wall_Rev[i].StWallNum = j;
                            //可能是平行的墙，不是彼此附着
                            if (!MathCal.IfParallel(line1, Floor_Rev[1].Wall_Rev[j].GetLine(), 15)){
                                // GetCross receives this wall's far endpoint and the neighbour's
                                // half-width. The cast binds to B before the division, so B = 250
                                // gives 125, and B = 205.5 gives 205 / 2 = 102 by integer
                                // division.
                                stPt = MathCal.GetCross(Floor_Rev[1].Wall_Rev[i].GetLine(), Floor_Rev[1].Wall_Rev[j].GetLine(), Floor_Rev[1].Wall_Rev[i].GetPt(false), (int)Floor_Rev[1].Wall_Rev[j].B / 2, true);
                            }
                        }
                        else if (Floor_Rev[1].Wall_Rev[i].EndWallNum == 0 && MathCal.IfIn(Floor_Rev[1].Wall_Rev[j].WallRec, Floor_Rev[1].Wall_Rev[i].GetPt(false), 30))
                        {
                            // The end neighbour is found the same way as the start neighbour, with
                            // this wall's start point passed to GetCross.
                            Floor_Rev[1].Wall_Rev[i].EndWallNum = j;
                            //可能是平行的墙，不是彼此附着
                            if (!MathCal.IfParallel(line1, Floor_Rev[1].Wall_Rev[j].GetLine(), 15))
                            {
                                endPt = MathCal.GetCross(Floor_Rev[1].Wall_Rev[i].GetLine(), Floor_Rev[1].Wall_Rev[j].GetLine(), Floor_Rev[1].Wall_Rev[i].GetPt(true), (int)Floor_Rev[1].Wall_Rev[j].B / 2, true);
                            }
                        }
                    }
                }
                //设置墙的范围
                CMyLine lineCen = new CMyLine();
                // lineCen spans from the corrected start to the corrected end. When a neighbour
                // was parallel, or no neighbour was found, that end keeps the wall's own point.
                if (stPt != null)
                {
                    lineCen.SetPoint(stPt, true);
                }
                else
                {
                    lineCen.SetPoint(Floor_Rev[1].Wall_Rev[i].GetPt(true), true);
                }
                if (endPt != null)
                {
                    lineCen.SetPoint(endPt, false);
                }
                else
                {
                    lineCen.SetPoint(Floor_Rev[1].Wall_Rev[i].GetPt(false), false);
                }
                //确定墙的四个端点
                CMyLine line_T= MathCal.GetTheLine(lineCen, lineCen.GetPoint(), Floor_Rev[1].Wall_Rev[i].B / 2, 0);
                // line_T and line_B are both built from lineCen with half the wall width B / 2,
                // differing only in the final 0 or 1 argument. Their endpoints become the four
                // corners of the footprint.
                CMyLine line_B = MathCal.GetTheLine(lineCen, lineCen.GetPoint(), Floor_Rev[1].Wall_Rev[i].B / 2,1);
                // FullRec is rewritten here for wall i before the beam loop below tests beam ends
                // against it, so this step must stay ahead of that loop.
                Floor_Rev[1].Wall_Rev[i].FullRec.topPt_L = line_T.GetPoint();
                Floor_Rev[1].Wall_Rev[i].FullRec.topPt_R = line_T.GetPoint(false);
                Floor_Rev[1].Wall_Rev[i].FullRec.bottomPt_L = line_B.GetPoint();
                Floor_Rev[1].Wall_Rev[i].FullRec.bottomPt_R = line_B.GetPoint(false);

                // Each beam's start and end are matched against wall i. A straight wall uses
                // FullRec with 20 as the IfIn argument; a curved wall uses IfOnArc.
                for (int j = 1; j <= Floor_Rev[1].BeamSpanNum_Rev; j++)
                {
                    // The start is tested while the beam is not yet linked along a wall
                    // (StWallLink false) or has no crossing wall yet (StTWallNum 0). Once both are
                    // set, later walls skip it.
                    if (Floor_Rev[1].BeamSpan_Rev[j].StWallLink == false || Floor_Rev[1].BeamSpan_Rev[j].StTWallNum==0)
                    {
                        if (!Floor_Rev[1].Wall_Rev[i].IsCyclic)
                        {
                            //梁起点在墙范围内
                            if (MathCal.IfIn(Floor_Rev[1].Wall_Rev[i].FullRec, Floor_Rev[1].BeamSpan_Rev[j].GetPt(true), 20))
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[j].StWallLink == false)
                                {
                                    // StWallNum tracks the latest wall containing the start only
                                    // until the beam becomes linked along a wall; after that it is
                                    // frozen.
                                    Floor_Rev[1].BeamSpan_Rev[j].StWallNum = i;
                                }
                                double ang1 = MathCal.GetAng(Floor_Rev[1].Wall_Rev[i].GetLine());
                                double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].GetLine());
                                bool ifConnect = false;
                                // Two lines count as parallel when their angles differ by under 15
                                // either directly or across 180. For example, 178 and 2 give a
                                // difference of 176, and 180 - 176 = 4 < 15, so they are parallel.
                                if (Math.Abs(ang1 - ang2) < 15 || 180 - Math.Abs(ang1 - ang2) < 15)
                                {
                                    // ifConnect becomes true only for the first parallel wall. A
                                    // beam whose StWallLink is already true records nothing
                                    // further at this end.
                                    if (Floor_Rev[1].BeamSpan_Rev[j].StWallLink == false)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].StWallLink = true;
                                        ifConnect = true;
                                    }
                                }
                                else
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].StWallLink == false)
                                    {
                                        // This assignment leaves StWallLink as it was, so a beam
                                        // already linked along an earlier wall stays linked when
                                        // it also meets a crossing wall.
                                        Floor_Rev[1].BeamSpan_Rev[j].StWallLink = false;
                                    }
                                    //梁的起点与墙上一点相连
                                    Floor_Rev[1].BeamSpan_Rev[j].StTWallNum = i;
                                    // The wall's BeamLinkPl runs parallel to its BeamList: true
                                    // means the beam's start meets this wall, false its end.
                                    Floor_Rev[1].Wall_Rev[i].BeamList.Add(j);
                                    Floor_Rev[1].Wall_Rev[i].BeamLinkPl.Add(true);
                                    ifConnect = false;
                                }
                                //梁连接关系是横跨
                                if (ifConnect)
                                {
                                    //贯穿的梁需要检查是否是到头
                                    if (MathCal.CalDist(Floor_Rev[1].Wall_Rev[i].GetPt(false), Floor_Rev[1].BeamSpan_Rev[j].GetPt(true)) < MathCal.CalDist(Floor_Rev[1].Wall_Rev[i].GetPt(), Floor_Rev[1].BeamSpan_Rev[j].GetPt(true)))
                                    {
                                        // The wall end nearer the beam start takes the link. For
                                        // example, a beam start 100 from the GetPt(false) end and
                                        // 2900 from the GetPt() end sets the End fields, and the
                                        // beam's StWallLinkPl becomes false.
                                        Floor_Rev[1].Wall_Rev[i].EndBeamNum = j;
                                        Floor_Rev[1].Wall_Rev[i].EndBeamLink = ifConnect;
                                        Floor_Rev[1].Wall_Rev[i].EndBeamLinkPl = true;
                                        Floor_Rev[1].BeamSpan_Rev[j].StWallLinkPl = false;
                                    }
                                    else
                                    {
                                        // Otherwise, including a tie in distance, the link goes to
                                        // the wall's St fields, and StWallLinkPl true on the beam
                                        // points at that end.
                                        Floor_Rev[1].Wall_Rev[i].StBeamNum = j;
                                        Floor_Rev[1].Wall_Rev[i].StBeamLink = ifConnect;
                                        Floor_Rev[1].Wall_Rev[i].StBeamLinkPl = true;
                                        Floor_Rev[1].BeamSpan_Rev[j].StWallLinkPl = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The arc's start, end and intermediate point are copied with z set to
                            // 0, so IfOnArc compares in plan only.
                            CMyPoint cirSt = new CMyPoint(Floor_Rev[1].Wall_Rev[i].StPt.X,Floor_Rev[1].Wall_Rev[i].StPt.Y, 0);
                            CMyPoint cirEnd = new CMyPoint(Floor_Rev[1].Wall_Rev[i].EndPt.X, Floor_Rev[1].Wall_Rev[i].EndPt.Y, 0);
                            CMyPoint cirPt = new CMyPoint(Floor_Rev[1].Wall_Rev[i].PtOnArc.X, Floor_Rev[1].Wall_Rev[i].PtOnArc.Y, 0);
                            // The tolerance for a curved wall grows with its width. For example, B
                            // = 200 gives 200 / 2 + 30 = 130 for the beam start.
                            if (MathCal.IfOnArc(cirSt, cirEnd, cirPt, Floor_Rev[1].BeamSpan_Rev[j].GetPt(true), Floor_Rev[1].Wall_Rev[i].B / 2 + 30))
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[j].StWallLink == false)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[j].StWallNum = i;
                                }
                                double ang1 = MathCal.GetAng(Floor_Rev[1].Wall_Rev[i].GetLine());
                                double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].GetLine());
                                bool ifConnect = false;
                                // The angle test uses the wall's GetLine even though the wall is
                                // curved, so the parallel decision follows that line rather than
                                // the arc's local direction.
                                if (Math.Abs(ang1 - ang2) < 15 || 180 - Math.Abs(ang1 - ang2) < 15)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].StWallLink == false)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].StWallLink = true;
                                        ifConnect = true;
                                    }
                                }
                                else
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].StWallLink == false)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].StWallLink = false;
                                    }
                                    //梁的起点与墙上一点相连
                                    Floor_Rev[1].BeamSpan_Rev[j].StTWallNum = i;
                                    // The same parallel lists are filled for curved walls, with
                                    // true marking a beam start.
                                    Floor_Rev[1].Wall_Rev[i].BeamList.Add(j);
                                    Floor_Rev[1].Wall_Rev[i].BeamLinkPl.Add(true);
                                    ifConnect = false;
                                }
                                //梁连接关系是横跨
                                if (ifConnect)
                                {
                                    //贯穿的梁需要检查是否是到头
                                    if (MathCal.CalDist(Floor_Rev[1].Wall_Rev[i].GetPt(false), Floor_Rev[1].BeamSpan_Rev[j].GetPt(true)) < MathCal.CalDist(Floor_Rev[1].Wall_Rev[i].GetPt(), Floor_Rev[1].BeamSpan_Rev[j].GetPt(true)))
                                    {
                                        // As in the straight-wall case, the nearer wall end
                                        // decides between the End and St fields.
                                        Floor_Rev[1].Wall_Rev[i].EndBeamNum = j;
                                        Floor_Rev[1].Wall_Rev[i].EndBeamLink = ifConnect;
                                        Floor_Rev[1].Wall_Rev[i].EndBeamLinkPl = true;
                                        Floor_Rev[1].BeamSpan_Rev[j].StWallLinkPl = false;
                                    }
                                    else
                                    {
                                        // A tie in distance falls here, giving the link to the
                                        // wall's St fields.
                                        Floor_Rev[1].Wall_Rev[i].StBeamNum = j;
                                        Floor_Rev[1].Wall_Rev[i].StBeamLink = ifConnect;
                                        Floor_Rev[1].Wall_Rev[i].StBeamLinkPl = true;
                                        Floor_Rev[1].BeamSpan_Rev[j].StWallLinkPl = true;
                                    }
                                }
                            }
                        }
                       

                    }
                    // The end gate mirrors the start gate, using EndWallLink and EndTWallNum, and
                    // runs independently of it. One wall can therefore record both ends of a beam.
                    if (Floor_Rev[1].BeamSpan_Rev[j].EndWallLink == false || Floor_Rev[1].BeamSpan_Rev[j].EndTWallNum == 0)
                    {
                        if (!Floor_Rev[1].Wall_Rev[i].IsCyclic)
                        {
                            //梁终点在墙范围内
                            if (MathCal.IfIn(Floor_Rev[1].Wall_Rev[i].FullRec, Floor_Rev[1].BeamSpan_Rev[j].GetPt(false), 20))
                            {
                                // EndWallNum follows the latest containing wall only until
                                // EndWallLink turns true.
                                if (Floor_Rev[1].BeamSpan_Rev[j].EndWallLink == false)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[j].EndWallNum = i;
                                }
                                double ang1 = MathCal.GetAng(Floor_Rev[1].Wall_Rev[i].GetLine());
                                double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].GetLine());
                                bool ifConnect = false;
                                if (Math.Abs(ang1 - ang2) < 15 || 180 - Math.Abs(ang1 - ang2) < 15)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].EndWallLink == false)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].EndWallLink = true;
                                        ifConnect = true;
                                    }
                                }
                                else
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].EndWallLink == false)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].EndWallLink = false;
                                    }
                                    // For a crossing wall, EndTWallNum is set and false is stored
                                    // in the wall's BeamLinkPl, marking the beam's end.
                                    Floor_Rev[1].BeamSpan_Rev[j].EndTWallNum = i;
                                    Floor_Rev[1].Wall_Rev[i].BeamList.Add(j);
                                    Floor_Rev[1].Wall_Rev[i].BeamLinkPl.Add(false);
                                    ifConnect = false;
                                }
                                //梁连接关系是横跨
                                if (ifConnect)
                                {
                                    // Here the beam end is compared with the wall start first. If
                                    // it is nearer the wall start, the wall's St fields are set
                                    // and EndWallLinkPl is true. Beam-side true therefore pairs
                                    // with the wall's St fields at both beam ends.
                                    if (MathCal.CalDist(Floor_Rev[1].Wall_Rev[i].GetPt(true), Floor_Rev[1].BeamSpan_Rev[j].GetPt(false)) < MathCal.CalDist(Floor_Rev[1].Wall_Rev[i].GetPt(false), Floor_Rev[1].BeamSpan_Rev[j].GetPt(false)))
                                    {
                                        // StBeamLinkPl false records that the beam's end, not its
                                        // start, reached this wall end.
                                        Floor_Rev[1].Wall_Rev[i].StBeamNum = j;
                                        Floor_Rev[1].Wall_Rev[i].StBeamLink = ifConnect;
                                        Floor_Rev[1].Wall_Rev[i].StBeamLinkPl = false;
                                        Floor_Rev[1].BeamSpan_Rev[j].EndWallLinkPl = true;
                                    }
                                    else
                                    {
                                        // A tie, or a beam end nearer the wall's GetPt(false) end,
                                        // sets the End fields with EndWallLinkPl false.
                                        Floor_Rev[1].Wall_Rev[i].EndBeamNum = j;
                                        Floor_Rev[1].Wall_Rev[i].EndBeamLink = ifConnect;
                                        Floor_Rev[1].Wall_Rev[i].EndBeamLinkPl = false;
                                        Floor_Rev[1].BeamSpan_Rev[j].EndWallLinkPl = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The arc points are again flattened to z = 0 before IfOnArc tests the
                            // beam end.
                            CMyPoint cirSt = new CMyPoint(Floor_Rev[1].Wall_Rev[i].StPt.X, Floor_Rev[1].Wall_Rev[i].StPt.Y, 0);
                            CMyPoint cirEnd = new CMyPoint(Floor_Rev[1].Wall_Rev[i].EndPt.X, Floor_Rev[1].Wall_Rev[i].EndPt.Y, 0);
                            CMyPoint cirPt = new CMyPoint(Floor_Rev[1].Wall_Rev[i].PtOnArc.X, Floor_Rev[1].Wall_Rev[i].PtOnArc.Y, 0);
                            // The tolerance is B / 2 + 30, the same as for the beam start on a
                            // curved wall.
                            if (MathCal.IfOnArc(cirSt, cirEnd, cirPt, Floor_Rev[1].BeamSpan_Rev[j].GetPt(false), Floor_Rev[1].Wall_Rev[i].B / 2 + 30))
                            {
                                if (Floor_Rev[1].BeamSpan_Rev[j].EndWallLink == false)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[j].EndWallNum = i;
                                }
                                double ang1 = MathCal.GetAng(Floor_Rev[1].Wall_Rev[i].GetLine());
                                double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].GetLine());
                                bool ifConnect = false;
                                if (Math.Abs(ang1 - ang2) < 15 || 180 - Math.Abs(ang1 - ang2) < 15)
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].EndWallLink == false)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].EndWallLink = true;
                                        ifConnect = true;
                                    }
                                }
                                else
                                {
                                    if (Floor_Rev[1].BeamSpan_Rev[j].EndWallLink == false)
                                    {
                                        Floor_Rev[1].BeamSpan_Rev[j].EndWallLink = false;
                                    }
                                    // For curved walls, a crossing beam end is recorded the same
                                    // way as on straight walls.
                                    Floor_Rev[1].BeamSpan_Rev[j].EndTWallNum = i;
                                    Floor_Rev[1].Wall_Rev[i].BeamList.Add(j);
                                    Floor_Rev[1].Wall_Rev[i].BeamLinkPl.Add(false);
                                    ifConnect = false;
                                }
                                //梁连接关系是横跨
                                if (ifConnect)
                                {
                                    // The nearer wall end is chosen with the same comparison as on
                                    // straight walls, so the meaning of EndWallLinkPl does not
                                    // depend on wall shape.
                                    if (MathCal.CalDist(Floor_Rev[1].Wall_Rev[i].GetPt(true), Floor_Rev[1].BeamSpan_Rev[j].GetPt(false)) < MathCal.CalDist(Floor_Rev[1].Wall_Rev[i].GetPt(false), Floor_Rev[1].BeamSpan_Rev[j].GetPt(false)))
                                    {
                                        Floor_Rev[1].Wall_Rev[i].StBeamNum = j;
                                        Floor_Rev[1].Wall_Rev[i].StBeamLink = ifConnect;
                                        Floor_Rev[1].Wall_Rev[i].StBeamLinkPl = false;
                                        Floor_Rev[1].BeamSpan_Rev[j].EndWallLinkPl = true;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].Wall_Rev[i].EndBeamNum = j;
                                        Floor_Rev[1].Wall_Rev[i].EndBeamLink = ifConnect;
                                        Floor_Rev[1].Wall_Rev[i].EndBeamLinkPl = false;
                                        Floor_Rev[1].BeamSpan_Rev[j].EndWallLinkPl = false;
                                    }
                                }
                            }
                        }


                    }

                }
            }
            //设置梁的连接关系
            for (int i = 1; i <= Floor_Rev[1].BeamSpanNum_Rev; i++)
            {
                // line1 and ang1 belong to beam i and are computed once, then reused for every
                // candidate beam j at both ends.
                CMyLine line1 = Floor_Rev[1].BeamSpan_Rev[i].GetLine();
                double ang1 = MathCal.GetAng(line1);
                //梁的起点非墙非柱
                if (Floor_Rev[1].BeamSpan_Rev[i].StZuNum == 0 && Floor_Rev[1].BeamSpan_Rev[i].StWallNum == 0)
                {
                    // Only a start with StZuNum and StWallNum both 0 reaches this loop. A negative
                    // StZuNum, or any column or wall link, skips beam-to-beam matching for that
                    // end.
                    for (int j = 1; j <= Floor_Rev[1].BeamSpanNum_Rev; j++)
                    {
                        if (j != i)
                        {
                            // Candidate beam j is handled in one of three ways: straight span,
                            // per-element for a bent multi-section span, or whole arc for a curved
                            // span.
                            if (!Floor_Rev[1].BeamSpan_Rev[j].IsCyclic)
                            {
                                // A span that is single-section, or multi-section with ifBend 0,
                                // is tested as one rectangle, BeamSpanRec.
                                if (!Floor_Rev[1].BeamSpan_Rev[j].ifMultSec || Floor_Rev[1].BeamSpan_Rev[j].ifBend == 0)
                                {
                                    // IfIn is called with 30 as its third argument, the same value
                                    // used in the column tests.
                                    if (MathCal.IfIn(Floor_Rev[1].BeamSpan_Rev[j].BeamSpanRec, Floor_Rev[1].BeamSpan_Rev[i].GetPt(true), 30))
                                    {
                                        //如果不是重合的，是端点触及一段梁的中间
                                        if (MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].GetPt(true), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30) && MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].GetPt(false), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30))
                                        {
                                            // When both ends of j lie farther than B / 2 + 30 from
                                            // beam i's line, i meets j mid-span. For example, with
                                            // B = 200 both must exceed 130. This branch overwrites
                                            // StBeamNum, so the last such j wins.
                                            Floor_Rev[1].BeamSpan_Rev[i].StBeamNum = j;
                                            Floor_Rev[1].BeamSpan_Rev[i].ifStLinkMid = true;
                                            Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                            Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(true);
                                        }
                                        else
                                        {
                                            //如果是搭接
                                            double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].GetLine());
                                            // The lap case links only clearly non-parallel beams.
                                            // With AllowAng 30, angles 0 and 90 link (90 > 30 and
                                            // 90 > 30), while 0 and 170 do not (180 - 170 = 10).
                                            if (Math.Abs(ang1 - ang2) > AllowAng && 180 - Math.Abs(ang1 - ang2) > AllowAng)
                                            {
                                                // A lap link fills StBeamNum only if it is still
                                                // empty. Every lapping j still adds i to its own
                                                // LinkBeamList.
                                                if (Floor_Rev[1].BeamSpan_Rev[i].StBeamNum == 0)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[i].StBeamNum = j;
                                                }
                                                Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                                Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(true);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // beamEles is indexed from 0, unlike the span arrays, and
                                    // StMultNum stores that 0-based element index.
                                    for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[j].beamEles.Count; k++)
                                    {
                                        if (!Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].IsCyclic)
                                        {
                                            // A straight element is tested with its own
                                            // BeamEleRec, not the rectangle of the whole span.
                                            if (MathCal.IfIn(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].BeamEleRec, Floor_Rev[1].BeamSpan_Rev[i].GetPt(true), 30))
                                            {
                                                //如果不是重合的，是端点触及一段梁的中间
                                                if (MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetPt(true), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30) && MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetPt(false), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30))
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[i].StBeamNum = j;
                                                    // StMultNum records which element of span j the
                                                    // start landed on, alongside StBeamNum.
                                                    Floor_Rev[1].BeamSpan_Rev[i].StMultNum = k;
                                                    Floor_Rev[1].BeamSpan_Rev[i].ifStLinkMid = true;
                                                    Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                                    Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(true);
                                                    // Setting k to 10000 ends the element loop, so only
                                                    // the first matching element of this span is
                                                    // recorded.
                                                    k = 10000;
                                                }
                                                else
                                                {
                                                    //如果是搭接
                                                    double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetLine());
                                                    // The lap angle is taken from the element's own
                                                    // line, so each segment of a bent span is judged by
                                                    // its own direction.
                                                    if (Math.Abs(ang1 - ang2) > AllowAng && 180 - Math.Abs(ang1 - ang2) > AllowAng)
                                                    {
                                                        if (Floor_Rev[1].BeamSpan_Rev[i].StBeamNum == 0)
                                                        {
                                                            Floor_Rev[1].BeamSpan_Rev[i].StBeamNum = j;
                                                            Floor_Rev[1].BeamSpan_Rev[i].StMultNum = k;
                                                        }
                                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(true);
                                                        // The loop exits only when a lap is recorded. A
                                                        // near-parallel element lets the search go on to
                                                        // later elements of the same span.
                                                        k = 10000;
                                                    }
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // The curved element's arc points are flattened to z =
                                            // 0, as for curved walls.
                                            CMyPoint cirSt = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].StPt.X, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].StPt.Y, 0);
                                            CMyPoint cirEnd = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].EndPt.X, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].EndPt.Y, 0);
                                            CMyPoint cirPt = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].PtOnArc.X, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].PtOnArc.Y, 0);
                                            // The element width is cast to int before halving. For
                                            // example, B = 255 gives 127 + 30 = 157.
                                            if (MathCal.IfOnArc(cirSt, cirEnd, cirPt, Floor_Rev[1].BeamSpan_Rev[i].GetPt(true), (int)Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].B / 2 + 30))
                                            {
                                                //如果不是重合的，是端点触及一段梁的中间
                                                if (MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetPt(true), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30) && MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetPt(false), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30))
                                                {
                                                    // Mid-span links on curved elements also store the
                                                    // element index and stop the element loop.
                                                    Floor_Rev[1].BeamSpan_Rev[i].StBeamNum = j;
                                                    Floor_Rev[1].BeamSpan_Rev[i].StMultNum = k;
                                                    Floor_Rev[1].BeamSpan_Rev[i].ifStLinkMid = true;
                                                    Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                                    Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(true);
                                                    k = 10000;
                                                }
                                                else
                                                {
                                                    //如果是搭接
                                                    double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetLine());
                                                    if (Math.Abs(ang1 - ang2) > AllowAng && 180 - Math.Abs(ang1 - ang2) > AllowAng)
                                                    {
                                                        if (Floor_Rev[1].BeamSpan_Rev[i].StBeamNum == 0)
                                                        {
                                                            Floor_Rev[1].BeamSpan_Rev[i].StBeamNum = j;
                                                            Floor_Rev[1].BeamSpan_Rev[i].StMultNum = k;
                                                        }
                                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(true);
                                                        k = 10000;
                                                    }
                                                }
                                            }
                                        }
                                      
                                    }
                                }
                            }
                            else
                            {
                                // A curved span j is tested as one arc built from its own start,
                                // end and intermediate point.
                                CMyPoint cirSt = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].StPt.X, Floor_Rev[1].BeamSpan_Rev[j].StPt.Y, 0);
                                CMyPoint cirEnd = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].EndPt.X, Floor_Rev[1].BeamSpan_Rev[j].EndPt.Y, 0);
                                CMyPoint cirPt = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].PtOnArc.X, Floor_Rev[1].BeamSpan_Rev[j].PtOnArc.Y, 0);
                                // The tolerance uses span j's width. The mid-span test below still
                                // measures j's endpoints against beam i's line.
                                if (MathCal.IfOnArc(cirSt, cirEnd, cirPt, Floor_Rev[1].BeamSpan_Rev[i].GetPt(true), (int)Floor_Rev[1].BeamSpan_Rev[j].B / 2 + 30))
                                {
                                    //如果不是重合的，是端点触及一段梁的中间
                                    if (MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].GetPt(true), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30) && MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].GetPt(false), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30))
                                    {
                                        // No StMultNum is set for a whole-arc match.
                                        Floor_Rev[1].BeamSpan_Rev[i].StBeamNum = j;
                                        Floor_Rev[1].BeamSpan_Rev[i].ifStLinkMid = true;
                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(true);
                                    }
                                    else
                                    {
                                        //如果是搭接
                                        double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].GetLine());
                                        // The lap angle for a curved span comes from j's GetLine,
                                        // not from the arc's direction at the contact point.
                                        if (Math.Abs(ang1 - ang2) > AllowAng && 180 - Math.Abs(ang1 - ang2) > AllowAng)
                                        {
                                            if (Floor_Rev[1].BeamSpan_Rev[i].StBeamNum == 0)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[i].StBeamNum = j;
                                            }
                                            Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                            Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(true);
                                        }
                                    }
                                }
                            }
                            
                        }
                    }
                }
                //梁终点处没有柱没有墙
                if (Floor_Rev[1].BeamSpan_Rev[i].EndZuNum == 0 && Floor_Rev[1].BeamSpan_Rev[i].EndWallNum == 0)
                {
                    // The end pass mirrors the start pass, running only when EndZuNum and
                    // EndWallNum are both 0. It writes EndBeamNum, EndMultNum and ifEndLinkMid,
                    // and stores false in LinkBeamPl.
                    for (int j = 1; j <= Floor_Rev[1].BeamSpanNum_Rev; j++)
                    {
                        if (j != i)
                        {
                            if (!Floor_Rev[1].BeamSpan_Rev[j].IsCyclic)
                            {
                                // The same straight-or-unbent test as at the start picks the
                                // whole-span rectangle.
                                if (!Floor_Rev[1].BeamSpan_Rev[j].ifMultSec||Floor_Rev[1].BeamSpan_Rev[j].ifBend==0)
                                {
                                    // It is beam i's end point that is tested against span j's
                                    // rectangle here.
                                    if (MathCal.IfIn(Floor_Rev[1].BeamSpan_Rev[j].BeamSpanRec, Floor_Rev[1].BeamSpan_Rev[i].GetPt(false), 30))
                                    {
                                        //如果不是重合的，是端点触及一段梁的中间
                                        if (MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].GetPt(true), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30) && MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].GetPt(false), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30))
                                        {
                                            // Like the start case, a mid-span end link overwrites
                                            // EndBeamNum, so the last matching j is kept.
                                            Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum = j;
                                            Floor_Rev[1].BeamSpan_Rev[i].ifEndLinkMid = true;
                                            Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                            // LinkBeamPl false in j's list tells that beam i's
                                            // end, not its start, rests on j.
                                            Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(false);
                                        }
                                        else
                                        {
                                            //如果是搭接
                                            double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].GetLine());
                                            // The same AllowAng rule as at the start applies,
                                            // comparing beam i's angle with span j's.
                                            if (Math.Abs(ang1 - ang2) > AllowAng && 180 - Math.Abs(ang1 - ang2) > AllowAng)
                                            {
                                                if (Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum == 0)
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum = j;
                                                }
                                                Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                                Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(false);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The per-element search for bent multi-section spans repeats
                                    // the start logic for beam i's end.
                                    for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[j].beamEles.Count; k++)
                                    {
                                        if (!Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].IsCyclic)
                                        {
                                            if (MathCal.IfIn(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].BeamEleRec, Floor_Rev[1].BeamSpan_Rev[i].GetPt(false), 30))
                                            {
                                                //如果不是重合的，是端点触及一段梁的中间
                                                if (MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetPt(true), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30) && MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetPt(false), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30))
                                                {
                                                    // EndMultNum stores the 0-based element index,
                                                    // matching beamEles.
                                                    Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum = j;
                                                    Floor_Rev[1].BeamSpan_Rev[i].EndMultNum = k;
                                                    Floor_Rev[1].BeamSpan_Rev[i].ifEndLinkMid = true;
                                                    Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                                    Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(false);
                                                    // The loop exit keeps only the first matching
                                                    // element of span j.
                                                    k = 10000;
                                                }
                                                else
                                                {
                                                    //如果是搭接
                                                    double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetLine());
                                                    if (Math.Abs(ang1 - ang2) > AllowAng && 180 - Math.Abs(ang1 - ang2) > AllowAng)
                                                    {
                                                        if (Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum == 0)
                                                        {
                                                            // EndBeamNum and EndMultNum are set together only
                                                            // when no beam link exists yet, so the first lap
                                                            // keeps both.
                                                            Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum = j;
                                                            Floor_Rev[1].BeamSpan_Rev[i].EndMultNum = k;
                                                        }
                                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(false);
                                                        k = 10000;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The arc of a curved element is flattened to z = 0
                                            // before testing beam i's end.
                                            CMyPoint cirSt = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].StPt.X, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].StPt.Y, 0);
                                            CMyPoint cirEnd = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].EndPt.X, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].EndPt.Y, 0);
                                            CMyPoint cirPt = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].PtOnArc.X, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].PtOnArc.Y, 0);
                                            // The tolerance is the element's int-cast half-width
                                            // plus 30, as at the start.
                                            if (MathCal.IfOnArc(cirSt, cirEnd, cirPt, Floor_Rev[1].BeamSpan_Rev[i].GetPt(false), (int)Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].B / 2 + 30))
                                            {
                                                //如果不是重合的，是端点触及一段梁的中间
                                                if (MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetPt(true), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30) && MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetPt(false), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30))
                                                {
                                                    // A mid-span end link on a curved element records
                                                    // the element and stops the search in this span.
                                                    Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum = j;
                                                    Floor_Rev[1].BeamSpan_Rev[i].EndMultNum = k;
                                                    Floor_Rev[1].BeamSpan_Rev[i].ifEndLinkMid = true;
                                                    Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                                    Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(false);
                                                    k = 10000;
                                                }
                                                else
                                                {
                                                    //如果是搭接
                                                    double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].beamEles[k].GetLine());
                                                    if (Math.Abs(ang1 - ang2) > AllowAng && 180 - Math.Abs(ang1 - ang2) > AllowAng)
                                                    {
                                                        if (Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum == 0)
                                                        {
                                                            Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum = j;
                                                            Floor_Rev[1].BeamSpan_Rev[i].EndMultNum = k;
                                                        }
                                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(false);
                                                        k = 10000;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A curved span j is tested as a whole arc against beam i's end.
                                CMyPoint cirSt = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].StPt.X, Floor_Rev[1].BeamSpan_Rev[j].StPt.Y, 0);
                                CMyPoint cirEnd = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].EndPt.X, Floor_Rev[1].BeamSpan_Rev[j].EndPt.Y, 0);
                                CMyPoint cirPt = new CMyPoint(Floor_Rev[1].BeamSpan_Rev[j].PtOnArc.X, Floor_Rev[1].BeamSpan_Rev[j].PtOnArc.Y, 0);
                                // The tolerance is (int)B / 2 + 30 from span j. For example, B =
                                // 300 gives 180.
                                if (MathCal.IfOnArc(cirSt, cirEnd, cirPt, Floor_Rev[1].BeamSpan_Rev[i].GetPt(false), (int)Floor_Rev[1].BeamSpan_Rev[j].B / 2 + 30))
                                {
                                    //如果不是重合的，是端点触及一段梁的中间
                                    if (MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].GetPt(true), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30) && MathCal.CalDist(line1, Floor_Rev[1].BeamSpan_Rev[j].GetPt(false), 0.001) > (Floor_Rev[1].BeamSpan_Rev[i].B / 2 + 30))
                                    {
                                        // As in the straight case, the mid-span branch replaces
                                        // any earlier EndBeamNum.
                                        Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum = j;
                                        Floor_Rev[1].BeamSpan_Rev[i].ifEndLinkMid = true;
                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                        Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(false);
                                    }
                                    else
                                    {
                                        //如果是搭接
                                        double ang2 = MathCal.GetAng(Floor_Rev[1].BeamSpan_Rev[j].GetLine());
                                        // A near-parallel curved span within AllowAng is not
                                        // linked at beam i's end.
                                        if (Math.Abs(ang1 - ang2) > AllowAng && 180 - Math.Abs(ang1 - ang2) > AllowAng)
                                        {
                                            if (Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum == 0)
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[i].EndBeamNum = j;
                                            }
                                            Floor_Rev[1].BeamSpan_Rev[j].LinkBeamList.Add(i);
                                            // Every qualifying lapping span records i with false,
                                            // even when EndBeamNum already holds an earlier span.
                                            Floor_Rev[1].BeamSpan_Rev[j].LinkBeamPl.Add(false);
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
