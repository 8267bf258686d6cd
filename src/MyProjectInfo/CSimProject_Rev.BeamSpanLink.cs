/*
 * Groups linked beam spans on every floor into beam components, then, for floor 1 only, works out
 * how span ends sit on their supports, which spans cross each span, how each span splits into
 * stirrup segments, and where extra stirrups go. GetBeamSpanLink must run first. It fills
 * Floor_Rev[I].BeamComp and writes each span's BeamCompNum back. GetBeamSpanCross compares those
 * numbers, and the later methods walk components through BeamSpanIndexList and BeamSeatList.
 * GetBeamSpanCross fills a sorted BeamSpanCrossList, BeamSpanPartition turns it into
 * beamSpanStirrSubList, and GetBeamSpanAddStirr reads those segments. Floors, spans and components
 * are read from index 1 upward.
 */
using MyClass;
using MyMath;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static MyMath.MathCal;
using TH = MyMath.MathCal;
using TMA = MyMath.MathCal;
using System.Windows;
using System.Diagnostics.Eventing.Reader;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Builds beam components on each floor by chaining linked spans. Each pass takes one span
        /// still in the pool as a seed. It follows links with SearchLinkBeamSpan first to the left,
        /// then to the right, and stores the chain as a new CSimBeamComp_Rev. AllowAng,
        /// AllowBearWidth and beam_001001 are only handed on to SearchLinkBeamSpan. PlotStr
        /// prefixes the progress text.
        /// </summary>
        public void GetBeamSpanLink(int AllowAng, int AllowBearWidth, BEAM001001 beam_001001, string PlotStr = "")//根据AllowAng及允许偏差值进行连接
        {
            // Floors are read from index 1 up to FloorNum_Rev inclusive.
            for (int I = 1; I <= FloorNum_Rev; I++)
            {
                // DoEvents pumps the Windows message queue so the progress display can update
                // while this loop runs on the UI thread.
                MyWinPro.ProSet(100, true, PlotStr + "正在建立梁段联系......"); System.Windows.Forms.Application.DoEvents();
                // Pool of span numbers still waiting to join a component on this floor. Spans are
                // taken out as the walks pass them, and the component loop below runs until the
                // pool is empty. A new pool is made for each floor.
                MyClass.CDataContainer MyPickOutData = new MyClass.CDataContainer();
                for (int J = 1; J <= Floor_Rev[I].BeamSpanNum_Rev; J++)
                {
                    // Only spans with BeamType 1 and IfPj 0 enter the pool. Other spans get no
                    // component here, and their BeamCompNum is not written by this method.
                    if ((Floor_Rev[I].BeamSpan_Rev[J].BeamType == 1) && (Floor_Rev[I].BeamSpan_Rev[J].IfPj == 0))
                    {
                        MyPickOutData.Add(J);
                    }
                }
                // Each pass creates exactly one new component from one seed.
                while (MyPickOutData.Content > 0)
                {
                    // BeamCompNum is increased before use, so the new component's number is the
                    // previous count plus one.
                    Floor_Rev[I].BeamCompNum++;
                    // BeamComp is indexed by component number, so it is grown to BeamCompNum + 1
                    // slots. Example: when the count goes from 2 to 3, the array becomes length 4
                    // and index 3 is filled next.
                    Array.Resize(ref Floor_Rev[I].BeamComp, Floor_Rev[I].BeamCompNum + 1);
                    Floor_Rev[I].BeamComp[Floor_Rev[I].BeamCompNum] = new CSimBeamComp_Rev();
                    //首先找一根梁
                    int ThisBeamSpanNum = MyPickOutData.ShowFirstData();//随便找一根梁

                    //向左进行搜索
                    List<int> LLinkbeam = new List<int>();
                    // Seats met on the left walk. Every step adds one seat, including the final
                    // step that finds no further span, so this list ends one longer than
                    // LLinkbeam.
                    List<CSimBeamSeat_Rev> LLinkSeat = new List<CSimBeamSeat_Rev>();
                    int SearchBeamSpanNum_L = ThisBeamSpanNum;
                    // The seed is searched with IfSearchSt_L true. After each link, this takes the
                    // IfSearchStPt_L value reported for the span just found.
                    bool IfSearchSt_L = true;
                    int LineNum_L = 0;
                    bool IfSearchStPt_L = false;
                    CSimBeamSeat_Rev MySeatInfo_L = new CSimBeamSeat_Rev();
                    bool iftest = true;
                    while (iftest)
                    {
                        // The true argument marks the left walk. The call reports the next linked
                        // span in LineNum_L (0 when there is none), along with IfSearchStPt_L and
                        // the seat data in MySeatInfo_L.
                        SearchLinkBeamSpan(beam_001001, MyPickOutData, AllowAng, AllowBearWidth, I, SearchBeamSpanNum_L, true, IfSearchSt_L, ref LineNum_L, ref IfSearchStPt_L, ref MySeatInfo_L);
                        // No further span was found. The current span still leaves the pool, and
                        // the seat where the chain stops is still recorded as the left end of the
                        // component.
                        if (LineNum_L == 0)
                        {
                            MyPickOutData.DataDecrease(SearchBeamSpanNum_L);
                            // Copied field by field into a new object, so the list entry is not
                            // the same object as MySeatInfo_L, which is passed by ref to every
                            // later search call.
                            CSimBeamSeat_Rev MyNoLinkSeatInfo = new CSimBeamSeat_Rev()   //看它是否有连梁段
                            {
                                SeatType = MySeatInfo_L.SeatType,
                                SeatIndex = MySeatInfo_L.SeatIndex,
                                BeamNum_L = MySeatInfo_L.BeamNum_L,
                                LinkLoc_L = MySeatInfo_L.LinkLoc_L,
                                BeamNum_R = MySeatInfo_L.BeamNum_R,
                                LinkLoc_R = MySeatInfo_L.LinkLoc_R,
                                ifComplex = MySeatInfo_L.ifComplex,
                                SeatType_L = MySeatInfo_L.SeatType_L,
                                SeatIndex_L = MySeatInfo_L.SeatIndex_L,
                                SeatType_R = MySeatInfo_L.SeatType_R,
                                SeatIndex_R = MySeatInfo_L.SeatIndex_R,
                                IfAng = MySeatInfo_L.IfAng,
                                SeatPt = MySeatInfo_L.SeatPt,
                                Ang_L = MySeatInfo_L.Ang_L,
                                Ang_R = MySeatInfo_L.Ang_R
                            };
                            LLinkSeat.Add(MyNoLinkSeatInfo);
                            iftest = false;
                        }
                        else
                        {
                            // Removes the span being searched from, not the one just found. The
                            // found span stays in the pool until it becomes the search span on the
                            // next step. The first step removes the seed itself.
                            MyPickOutData.DataDecrease(SearchBeamSpanNum_L);//抛掉
                            // LLinkbeam holds spans in the order they were found, nearest the seed
                            // first. It is reversed when the component is assembled.
                            LLinkbeam.Add(LineNum_L);//记录下来（从左向右）
                            CSimBeamSeat_Rev MyLinkSeatInfo = new CSimBeamSeat_Rev()
                            {
                                SeatType = MySeatInfo_L.SeatType,
                                SeatIndex = MySeatInfo_L.SeatIndex,
                                BeamNum_L = MySeatInfo_L.BeamNum_L,
                                LinkLoc_L = MySeatInfo_L.LinkLoc_L,
                                BeamNum_R = MySeatInfo_L.BeamNum_R,
                                LinkLoc_R = MySeatInfo_L.LinkLoc_R,
                                ifComplex = MySeatInfo_L.ifComplex,
                                SeatType_L = MySeatInfo_L.SeatType_L,
                                SeatIndex_L = MySeatInfo_L.SeatIndex_L,
                                SeatType_R = MySeatInfo_L.SeatType_R,
                                SeatIndex_R = MySeatInfo_L.SeatIndex_R,
                                IfAng = MySeatInfo_L.IfAng,
                                SeatPt = MySeatInfo_L.SeatPt,
                                Ang_L = MySeatInfo_L.Ang_L,
                                Ang_R = MySeatInfo_L.Ang_R
                            };
                            LLinkSeat.Add(MyLinkSeatInfo);
                            // Moves on to the span just found, so the next call searches outward
                            // from it.
                            SearchBeamSpanNum_L = LineNum_L;
                            // Carries over the end that SearchLinkBeamSpan reported for the found
                            // span, so the next call searches from that end.
                            IfSearchSt_L = IfSearchStPt_L;
                        }
                    }
                    //向右搜索
                    List<int> RLinkbeam = new List<int>();
                    List<CSimBeamSeat_Rev> RLinkSeat = new List<CSimBeamSeat_Rev>();
                    // The right walk starts again from the seed, which the left walk has already
                    // taken out of the pool. This time IfSearchSt_R is false instead of true.
                    int SearchBeamSpanNum_R = ThisBeamSpanNum;
                    bool IfSearchSt_R = false;
                    int LineNum_R = 0;
                    bool IfSearchStPt_R = false;
                    CSimBeamSeat_Rev MySeatInfo_R = new CSimBeamSeat_Rev();
                    bool iftest_R = true;
                    while (iftest_R)
                    {
                        // The false argument marks the right walk. Results come back in LineNum_R,
                        // IfSearchStPt_R and MySeatInfo_R, as for the left walk.
                        SearchLinkBeamSpan(beam_001001, MyPickOutData, AllowAng, AllowBearWidth, I, SearchBeamSpanNum_R, false, IfSearchSt_R, ref LineNum_R, ref IfSearchStPt_R, ref MySeatInfo_R);
                        if (LineNum_R == 0)
                        {
                            // The right end of the chain is reached. The final seat is recorded
                            // just as on the left side.
                            MyPickOutData.DataDecrease(SearchBeamSpanNum_R);
                            CSimBeamSeat_Rev MyNoLinkSeatInfo = new CSimBeamSeat_Rev()   //看它是否有连梁段
                            {
                                SeatType = MySeatInfo_R.SeatType,
                                SeatIndex = MySeatInfo_R.SeatIndex,
                                BeamNum_L = MySeatInfo_R.BeamNum_L,
                                LinkLoc_L = MySeatInfo_R.LinkLoc_L,
                                BeamNum_R = MySeatInfo_R.BeamNum_R,
                                LinkLoc_R = MySeatInfo_R.LinkLoc_R,
                                ifComplex = MySeatInfo_R.ifComplex,
                                SeatType_L = MySeatInfo_R.SeatType_L,
                                SeatIndex_L = MySeatInfo_R.SeatIndex_L,
                                SeatType_R = MySeatInfo_R.SeatType_R,
                                SeatIndex_R = MySeatInfo_R.SeatIndex_R,
                                IfAng = MySeatInfo_R.IfAng,
                                SeatPt = MySeatInfo_R.SeatPt,
                                Ang_L = MySeatInfo_R.Ang_L,
                                Ang_R = MySeatInfo_R.Ang_R
                            };
                            RLinkSeat.Add(MyNoLinkSeatInfo);
                            iftest_R = false;
                        }
                        else
                        {
                            MyPickOutData.DataDecrease(SearchBeamSpanNum_R);//抛掉
                            // RLinkbeam is already in outward order, so it is appended later
                            // without reversing.
                            RLinkbeam.Add(LineNum_R);//记录下来（从左向右）
                            CSimBeamSeat_Rev MyLinkSeatInfo = new CSimBeamSeat_Rev()
                            {
                                SeatType = MySeatInfo_R.SeatType,
                                SeatIndex = MySeatInfo_R.SeatIndex,
                                BeamNum_L = MySeatInfo_R.BeamNum_L,
                                LinkLoc_L = MySeatInfo_R.LinkLoc_L,
                                BeamNum_R = MySeatInfo_R.BeamNum_R,
                                LinkLoc_R = MySeatInfo_R.LinkLoc_R,
                                ifComplex = MySeatInfo_R.ifComplex,
                                SeatType_L = MySeatInfo_R.SeatType_L,
                                SeatIndex_L = MySeatInfo_R.SeatIndex_L,
                                SeatType_R = MySeatInfo_R.SeatType_R,
                                SeatIndex_R = MySeatInfo_R.SeatIndex_R,
                                IfAng = MySeatInfo_R.IfAng,
                                SeatPt = MySeatInfo_R.SeatPt,
                                Ang_L = MySeatInfo_R.Ang_L,
                                Ang_R = MySeatInfo_R.Ang_R
                            };
                            RLinkSeat.Add(MyLinkSeatInfo);
                            SearchBeamSpanNum_R = LineNum_R;
                            IfSearchSt_R = IfSearchStPt_R;
                        }
                    }
                    // Assembly runs from the far left end to the far right end: left spans
                    // reversed, then the seed, then right spans. Example: if the left walk finds 5
                    // then 8 and the right walk finds 12, BeamSpanIndexList becomes 8, 5, seed,
                    // 12.
                    for (int K = LLinkbeam.Count - 1; K >= 0; K--)
                    {
                        Floor_Rev[I].BeamComp[Floor_Rev[I].BeamCompNum].BeamSpanIndexList.Add(LLinkbeam[K]);
                        // The span's BeamCompNum is the back-reference that GetBeamSpanCross
                        // compares.
                        Floor_Rev[I].BeamSpan_Rev[LLinkbeam[K]].BeamCompNum = Floor_Rev[I].BeamCompNum;
                    }
                    // Seats are assembled in the same left-to-right order. With L left and R right
                    // spans, the list holds (L + 1) + (R + 1) seats against L + R + 1 spans, one
                    // more seat than spans.
                    for (int K = LLinkSeat.Count - 1; K >= 0; K--)
                    {
                        Floor_Rev[I].BeamComp[Floor_Rev[I].BeamCompNum].BeamSeatList.Add(LLinkSeat[K]);
                    }
                    Floor_Rev[I].BeamComp[Floor_Rev[I].BeamCompNum].BeamSpanIndexList.Add(ThisBeamSpanNum);
                    // The seed joins the component between the two walks.
                    Floor_Rev[I].BeamSpan_Rev[ThisBeamSpanNum].BeamCompNum = Floor_Rev[I].BeamCompNum;
                    for (int K = 0; K < RLinkbeam.Count; K++)
                    {
                        Floor_Rev[I].BeamComp[Floor_Rev[I].BeamCompNum].BeamSpanIndexList.Add(RLinkbeam[K]);
                        Floor_Rev[I].BeamSpan_Rev[RLinkbeam[K]].BeamCompNum = Floor_Rev[I].BeamCompNum;
                    }
                    for (int K = 0; K < RLinkSeat.Count; K++)
                    {
                        // Right seats follow in the order they were found.
                        Floor_Rev[I].BeamComp[Floor_Rev[I].BeamCompNum].BeamSeatList.Add(RLinkSeat[K]);
                    }
                }
            }
        }

        /// <summary>
        /// Sets StAline or EndAline on the span ends of each drawn component on floor 1, based on
        /// the support each end rests on. Every seat has two sides: BeamNum_L with LinkLoc_L, and
        /// BeamNum_R with LinkLoc_R. LinkLoc true writes StAline and false writes EndAline. Seats
        /// matching no branch leave both fields unchanged.
        /// </summary>
        public void GetBeamSpanAlineType()//确定梁落座
        {
            // Only floor 1 is processed here, whatever FloorNum_Rev is.
            for (int I = 1; I <= Floor_Rev[1].BeamCompNum; I++)
            {
                if (Floor_Rev[1].BeamComp[I].IfDraw)
                {
                    for (int K = 0; (K != Floor_Rev[1].BeamComp[I].BeamSeatList.Count); K++)
                    {
                        // Branch order matters. SeatType 1 and 2 land in their branches only when
                        // ifComplex is false. SeatType 3 lands in its branch whether or not
                        // ifComplex is set. Only the remaining complex seats reach the last
                        // branch.
                        if ((Floor_Rev[1].BeamComp[I].BeamSeatList[K].SeatType == 1) && (!Floor_Rev[1].BeamComp[I].BeamSeatList[K].ifComplex))
                        {
                            // For a column seat, SeatIndex is the column's index in Column_Rev.
                            int myColID = Floor_Rev[1].BeamComp[I].BeamSeatList[K].SeatIndex;
                            int[] myBeamspanNum = new int[2];
                            bool[] myBeamLoc = new bool[2];
                            myBeamspanNum[0] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].BeamNum_L;
                            myBeamspanNum[1] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].BeamNum_R;
                            myBeamLoc[0] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].LinkLoc_L;
                            myBeamLoc[1] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].LinkLoc_R;
                            for (int M = 0; M < 2; M++)
                            {
                                // A span number of 0 means there is no span on that side of the
                                // seat.
                                if (myBeamspanNum[M] > 0)
                                {
                                    CMyLine MyBeamSpanLine;
                                    MyBeamSpanLine = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].GetLine();
                                    // The beam line is first tested against Line1 with tolerance
                                    // argument 2; if parallel, the Line1/Line3 pair is measured.
                                    // Otherwise Line2 is tried with Line4. A beam parallel to
                                    // neither gets 0.
                                    if (MyMath.MathCal.IfParallel(Floor_Rev[1].Column_Rev[myColID].Line1, MyBeamSpanLine, 2))
                                    {
                                        double myDist1 = MyMath.MathCal.CalDist(Floor_Rev[1].Column_Rev[myColID].Line1, MyBeamSpanLine, 0.001);
                                        double myDist2 = MyMath.MathCal.CalDist(Floor_Rev[1].Column_Rev[myColID].Line3, MyBeamSpanLine, 0.001);
                                        // A column line counts as in line with the beam when its
                                        // distance from the beam line is at most half the beam
                                        // width plus 10. Example: B = 200 gives 110. Distances 100
                                        // and 400 give 1, 400 and 100 give 2, 100 and 100 give 3,
                                        // and 400 and 400 leave 0.
                                        double myDist = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].B / 2 + 10;
                                        int asline = 0;
                                        if (myDist1 <= myDist && myDist2 > myDist)
                                        {
                                            asline = 1;
                                        }
                                        else if (myDist1 > myDist && myDist2 <= myDist)
                                        {
                                            asline = 2;
                                        }
                                        else if (myDist1 <= myDist && myDist2 <= myDist)
                                        {
                                            asline = 3;
                                        }
                                        // LinkLoc true selects the span's StAline, false its
                                        // EndAline.
                                        if (myBeamLoc[M])
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = asline;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = asline;
                                        }
                                    }
                                    else if (MyMath.MathCal.IfParallel(Floor_Rev[1].Column_Rev[myColID].Line2, MyBeamSpanLine, 2))
                                    {
                                        double myDist1 = MyMath.MathCal.CalDist(Floor_Rev[1].Column_Rev[myColID].Line2, MyBeamSpanLine, 0.001);
                                        double myDist2 = MyMath.MathCal.CalDist(Floor_Rev[1].Column_Rev[myColID].Line4, MyBeamSpanLine, 0.001);
                                        // Same rule as the Line1/Line3 case, measured against
                                        // Line2 and Line4.
                                        double myDist = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].B / 2 + 10;
                                        int asline = 0;
                                        if (myDist1 <= myDist && myDist2 > myDist)
                                        {
                                            asline = 1;
                                        }
                                        else if (myDist1 > myDist && myDist2 <= myDist)
                                        {
                                            asline = 2;
                                        }
                                        else if (myDist1 <= myDist && myDist2 <= myDist)
                                        {
                                            asline = 3;
                                        }
                                        if (myBeamLoc[M])
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = asline;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = asline;
                                        }
                                    }
                                    else
                                    {
                                        if (myBeamLoc[M])
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = 0;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = 0;
                                        }
                                    }
                                }
                            }
                        }
                        else if ((Floor_Rev[1].BeamComp[I].BeamSeatList[K].SeatType == 2) && (!Floor_Rev[1].BeamComp[I].BeamSeatList[K].ifComplex))
                        {
                            // For a wall seat, SeatIndex is the wall's index in Wall_Rev.
                            int myWallID = Floor_Rev[1].BeamComp[I].BeamSeatList[K].SeatIndex;
                            int[] myBeamspanNum = new int[2];
                            bool[] myBeamLoc = new bool[2];
                            myBeamspanNum[0] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].BeamNum_L;
                            myBeamspanNum[1] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].BeamNum_R;
                            myBeamLoc[0] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].LinkLoc_L;
                            myBeamLoc[1] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].LinkLoc_R;
                            for (int M = 0; M < 2; M++)
                            {
                                if (myBeamspanNum[M] > 0)
                                {
                                    // A wall no wider than the beam gives 3 without any distance
                                    // test.
                                    if (Floor_Rev[1].Wall_Rev[myWallID].B <= Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].B)
                                    {
                                        if (myBeamLoc[M])
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = 3;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = 3;
                                        }
                                    }
                                    else
                                    {
                                        CMyLine MyBeamSpanLine, MyWallLine;
                                        MyBeamSpanLine = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].GetLine();
                                        MyWallLine = Floor_Rev[1].Wall_Rev[myWallID].GetLine();
                                        // The end gets 1 when the centre distance plus half the
                                        // beam width plus 10 reaches at least half the wall width,
                                        // and 0 otherwise. Example: wall B = 300 and beam B = 200
                                        // give a limit of 110. Centre distance 0 leaves 150 > 110,
                                        // giving 0. Centre distance 50 leaves 100, giving 1.
                                        double myCentreDist = MyMath.MathCal.CalDist(MyBeamSpanLine, MyWallLine, 0.001);
                                        double myLine2 = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].B / 2 + 10;
                                        if ((Floor_Rev[1].Wall_Rev[myWallID].B / 2 - myCentreDist) > myLine2)
                                        {
                                            if (myBeamLoc[M])
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = 0;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = 0;
                                            }
                                        }
                                        else
                                        {
                                            if (myBeamLoc[M])
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = 1;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (Floor_Rev[1].BeamComp[I].BeamSeatList[K].SeatType == 3)
                        {
                            // SeatType 3 looks only at the wall's two end points. If either lies
                            // within half the beam width plus 10 of the beam line, the end gets 1;
                            // otherwise 0. This branch never gives 2 or 3.
                            int myWallID = Floor_Rev[1].BeamComp[I].BeamSeatList[K].SeatIndex;
                            int[] myBeamspanNum = new int[2];
                            bool[] myBeamLoc = new bool[2];
                            myBeamspanNum[0] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].BeamNum_L;
                            myBeamspanNum[1] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].BeamNum_R;
                            myBeamLoc[0] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].LinkLoc_L;
                            myBeamLoc[1] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].LinkLoc_R;
                            for (int M = 0; M < 2; M++)
                            {
                                if (myBeamspanNum[M] > 0)
                                {
                                    CMyLine MyBeamSpanLine;
                                    CMyPoint MyWallPt1, MyWallPt2;
                                    MyBeamSpanLine = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].GetLine();
                                    MyWallPt1 = Floor_Rev[1].Wall_Rev[myWallID].GetPt(true);
                                    MyWallPt2 = Floor_Rev[1].Wall_Rev[myWallID].GetPt(false);
                                    double myDistM = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].B / 2 + 10;
                                    if (MyMath.MathCal.CalDist(MyBeamSpanLine, MyWallPt1, 0.001) <= myDistM ||
                                        MyMath.MathCal.CalDist(MyBeamSpanLine, MyWallPt2, 0.001) <= myDistM)
                                    {
                                        if (myBeamLoc[M])
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = 1;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = 1;
                                        }
                                    }
                                    else
                                    {
                                        if (myBeamLoc[M])
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = 0;
                                        }
                                        else
                                        {
                                            Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = 0;
                                        }
                                    }
                                }
                            }
                        }
                        else if (Floor_Rev[1].BeamComp[I].BeamSeatList[K].ifComplex)
                        {
                            // A complex seat carries its own support type and index for each side
                            // (SeatType_L/SeatIndex_L and SeatType_R/SeatIndex_R), so the two
                            // spans can be judged against different supports.
                            int[] SeatType = new int[2];
                            int[] SeatInfo = new int[2];
                            int[] myBeamspanNum = new int[2];
                            bool[] myBeamLoc = new bool[2];
                            SeatType[0] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].SeatType_L;
                            SeatType[1] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].SeatType_R;
                            SeatInfo[0] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].SeatIndex_L;
                            SeatInfo[1] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].SeatIndex_R;
                            myBeamspanNum[0] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].BeamNum_L;
                            myBeamspanNum[1] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].BeamNum_R;
                            myBeamLoc[0] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].LinkLoc_L;
                            myBeamLoc[1] = Floor_Rev[1].BeamComp[I].BeamSeatList[K].LinkLoc_R;
                            for (int M = 0; M < 2; M++)
                            {
                                if (myBeamspanNum[M] > 0)
                                {
                                    // Type 1 uses the same column rules as the SeatType 1 branch,
                                    // with SeatInfo[M] as the column index.
                                    if (SeatType[M] == 1)      //R柱
                                    {
                                        CMyLine MyBeamSpanLine;
                                        MyBeamSpanLine = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].GetLine();
                                        if (MyMath.MathCal.IfParallel(Floor_Rev[1].Column_Rev[SeatInfo[M]].Line1, MyBeamSpanLine, 2))
                                        {
                                            double myDist1 = MyMath.MathCal.CalDist(Floor_Rev[1].Column_Rev[SeatInfo[M]].Line1, MyBeamSpanLine, 0.001);
                                            double myDist2 = MyMath.MathCal.CalDist(Floor_Rev[1].Column_Rev[SeatInfo[M]].Line3, MyBeamSpanLine, 0.001);
                                            double myDist = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].B / 2 + 10;
                                            int asline = 0;
                                            if (myDist1 <= myDist && myDist2 > myDist)
                                            {
                                                asline = 1;
                                            }
                                            else if (myDist1 > myDist && myDist2 <= myDist)
                                            {
                                                asline = 2;
                                            }
                                            else if (myDist1 <= myDist && myDist2 <= myDist)
                                            {
                                                asline = 3;
                                            }
                                            if (myBeamLoc[M])
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = asline;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = asline;
                                            }
                                        }
                                        else if (MyMath.MathCal.IfParallel(Floor_Rev[1].Column_Rev[SeatInfo[M]].Line2, MyBeamSpanLine, 2))
                                        {
                                            double myDist1 = MyMath.MathCal.CalDist(Floor_Rev[1].Column_Rev[SeatInfo[M]].Line2, MyBeamSpanLine, 0.001);
                                            double myDist2 = MyMath.MathCal.CalDist(Floor_Rev[1].Column_Rev[SeatInfo[M]].Line4, MyBeamSpanLine, 0.001);
                                            double myDist = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].B / 2 + 10;
                                            int asline = 0;
                                            if (myDist1 <= myDist && myDist2 > myDist)
                                            {
                                                asline = 1;
                                            }
                                            else if (myDist1 > myDist && myDist2 <= myDist)
                                            {
                                                asline = 2;
                                            }
                                            else if (myDist1 <= myDist && myDist2 <= myDist)
                                            {
                                                asline = 3;
                                            }
                                            if (myBeamLoc[M])
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = asline;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = asline;
                                            }
                                        }
                                        else
                                        {
                                            if (myBeamLoc[M])
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = 0;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = 0;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any side type other than 1 follows the wall-width rules
                                        // of the SeatType 2 branch, with SeatInfo[M] indexing
                                        // Wall_Rev.
                                        if (Floor_Rev[1].Wall_Rev[SeatInfo[M]].B <= Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].B)
                                        {
                                            if (myBeamLoc[M])
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = 3;
                                            }
                                            else
                                            {
                                                Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = 3;
                                            }
                                        }
                                        else
                                        {
                                            CMyLine MyBeamSpanLine, MyWallLine;
                                            MyBeamSpanLine = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].GetLine();
                                            MyWallLine = Floor_Rev[1].Wall_Rev[SeatInfo[M]].GetLine();
                                            double myCentreDist = MyMath.MathCal.CalDist(MyBeamSpanLine, MyWallLine, 0.001);
                                            double myLine2 = Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].B / 2 + 10;
                                            if ((Floor_Rev[1].Wall_Rev[SeatInfo[M]].B / 2 - myCentreDist) > myLine2)
                                            {
                                                if (myBeamLoc[M])
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = 0;
                                                }
                                                else
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = 0;
                                                }
                                            }
                                            else
                                            {
                                                if (myBeamLoc[M])
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].StAline = 1;
                                                }
                                                else
                                                {
                                                    Floor_Rev[1].BeamSpan_Rev[myBeamspanNum[M]].EndAline = 1;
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

        /// <summary>
        /// On every floor, fills BeamSpanCrossList for spans with IfCorPj set and IfPj 0. The list
        /// names the other spans that meet the span's cut line, sorted by distance from the cut
        /// line's start point. It relies on the BeamCompNum values written by GetBeamSpanLink.
        /// </summary>
        public void GetBeamSpanCross(int AllowAng, string PlotStr = "")
        {
            for (int I = 1; I <= FloorNum_Rev; I++)
            {
                // DoEvents lets the progress text repaint between floors.
                MyWinPro.ProSet(100, true, PlotStr + "正在建立关联......"); System.Windows.Forms.Application.DoEvents();
                for (int J = 1; J <= Floor_Rev[I].BeamSpanNum_Rev; J++)
                {
                    if ((Floor_Rev[I].BeamSpan_Rev[J].IfCorPj) && (Floor_Rev[I].BeamSpan_Rev[J].IfPj == 0))
                    {
                        CMyRectangle MyRec;
                        CMyLine MyLine;
                        CMyPoint MyPoint;
                        // CutLineRec is the area searched for span end points. CutLine is the line
                        // on which crossing points and distances are taken.
                        MyRec = Floor_Rev[I].BeamSpan_Rev[J].CutLineRec;
                        MyLine = Floor_Rev[I].BeamSpan_Rev[J].CutLine;
                        // All distances stored below are measured from this start point of the cut
                        // line.
                        MyPoint = MyLine.GetPoint(true);
                        for (int K = 1; K <= Floor_Rev[I].BeamSpanNum_Rev; K++)
                        {
                            // Spans of the same component are skipped. The exception is when both
                            // carry component 0: then the pair is still compared, so spans outside
                            // every component are checked against each other.
                            if ((K != J) && ((Floor_Rev[I].BeamSpan_Rev[J].BeamCompNum != Floor_Rev[I].BeamSpan_Rev[K].BeamCompNum)
                                || ((Floor_Rev[I].BeamSpan_Rev[J].BeamCompNum == 0) && (Floor_Rev[I].BeamSpan_Rev[K].BeamCompNum == 0))))
                            {
                                CMyLine MyLine1;
                                MyLine1 = Floor_Rev[I].BeamSpan_Rev[K].GetLine();
                                // The last CMyExtendNum argument records how the match was made: 0
                                // when span K's start point lies in CutLineRec, 1 when its end
                                // point does, 2 when the two lines cross. The tests run in that
                                // order, so each K is added at most once per span.
                                if (MyMath.MathCal.IfIn(MyRec, Floor_Rev[I].BeamSpan_Rev[K].GetPt(true), 0.01))
                                {
                                    CMyPoint MyPt;
                                    // Even when only an end point is inside the rectangle, the
                                    // stored point is the intersection of the cut line with span
                                    // K's line, not the end point itself.
                                    MyPt = MyMath.MathCal.GetLineCross(MyLine, MyLine1, 0.01);
                                    Floor_Rev[I].BeamSpan_Rev[J].BeamSpanCrossList.Add(new CMyExtendNum(K, MyMath.MathCal.CalDist(MyPoint, MyPt), MyPt, 0));
                                }
                                else if (MyMath.MathCal.IfIn(MyRec, Floor_Rev[I].BeamSpan_Rev[K].GetPt(false), 0.01))
                                {
                                    CMyPoint MyPt;
                                    MyPt = MyMath.MathCal.GetLineCross(MyLine, MyLine1, 0.01);
                                    Floor_Rev[I].BeamSpan_Rev[J].BeamSpanCrossList.Add(new CMyExtendNum(K, MyMath.MathCal.CalDist(MyPoint, MyPt), MyPt, 1));
                                }
                                else if (MyMath.MathCal.IfCross(MyLine, MyLine1))
                                {
                                    CMyPoint MyPt;
                                    MyPt = MyMath.MathCal.GetLineCross(MyLine, MyLine1, 0.01);
                                    Floor_Rev[I].BeamSpan_Rev[J].BeamSpanCrossList.Add(new CMyExtendNum(K, MyMath.MathCal.CalDist(MyPoint, MyPt), MyPt, 2));
                                }
                            }

                        }
                        // BeamSpanPartition relies on this ascending Dist order when it measures
                        // the gap between neighbouring entries.
                        Floor_Rev[I].BeamSpan_Rev[J].BeamSpanCrossList.Sort((a, b) => a.Dist.CompareTo(b.Dist));

                    }
                }
            }
        }

        /// <summary>
        /// Splits each span of the drawn components on floor 1 into stirrup segments at the
        /// crossings in BeamSpanCrossList, appending them to beamSpanStirrSubList. Each segment
        /// records the crossing span numbers at its ends (0 at a cut line end), its points and
        /// length, and an IfIn code. The code places the segment against the BgZone-long zones at
        /// both ends of the cut line.
        /// </summary>
        public void BeamSpanPartition(string PlotStr = "")
        {
            MyWinPro.ProSet(100, true, PlotStr + "正在进行箍筋分段......"); System.Windows.Forms.Application.DoEvents();
            for (int I = 1; I <= Floor_Rev[1].BeamCompNum; I++)
            {
                if (Floor_Rev[1].BeamComp[I].IfDraw)
                {
                    for (int k = 0; k < Floor_Rev[1].BeamComp[I].BeamSpanIndexList.Count; k++)
                    {
                        int mySpan = Floor_Rev[1].BeamComp[I].BeamSpanIndexList[k];
                        double BgZone;

                        // Zone length is twice H for Nfb 0 or 1, and 1.5 times H otherwise, but
                        // never under 500. Example: H = 600 gives 1200 or 900. H = 300 with Nfb 2
                        // gives max(500, 450) = 500.
                        if (Floor_Rev[1].BeamSpan_Rev[mySpan].Nfb == 0
                            || Floor_Rev[1].BeamSpan_Rev[mySpan].Nfb == 1)
                        {
                            BgZone = Math.Max(500, Floor_Rev[1].BeamSpan_Rev[mySpan].H * 2);
                        }
                        else
                        {
                            BgZone = Math.Max(500, Floor_Rev[1].BeamSpan_Rev[mySpan].H * 1.5);
                        }

                        // Lengths and zone limits are measured along CutLine, the same line the
                        // cross distances were taken on.
                        double mylen1 = Floor_Rev[1].BeamSpan_Rev[mySpan].CutLine.GetLineLong();
                        double BgL = BgZone;
                        // BgL is where the start zone ends and BgR is where the end zone begins,
                        // both measured from the cut line start. On a short span BgR can fall
                        // below BgL, e.g. length 800 with BgZone 500 gives BgR 300.
                        double BgR = mylen1 - BgZone;
                        List<int> ilist = new List<int>();
                        double mydist0 = 0;
                        // A crossing is kept only when it lies more than 40 past the previous
                        // entry, or past the cut line start for the first entry, and more than 40
                        // before the cut line end. mydist0 is updated for every entry, kept or
                        // not. Example: Dist 30, 60, 1000 on a 3000 line gives gaps 30, 30 and
                        // 940, so ilist = [2].
                        for (int j = 0; j < Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList.Count; j++)
                        {
                            if ((Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[j].Dist - mydist0 > 40) && (mylen1 - Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[j].Dist > 40))
                            {
                                ilist.Add(j);//当前剩余长度小于40，则无法分割
                            }
                            mydist0 = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[j].Dist;
                        }
                        if (ilist.Count > 0)
                        {
                            // With n kept crossings, n + 1 segments are made: the first, n - 1
                            // middle ones, and the last. With n = 1, the first and last segments
                            // share that one crossing and the middle loop does nothing.
                            int mydist1 = 0;
                            mydist1 = ilist.First();
                            //第一个区间
                            var aspan = new MyClass.CMyBeamSpanStirrSubInfo(Floor_Rev[1].BeamSpan_Rev[mySpan].Grade_Fyv);
                            // StBeamSpanIndex 0 marks that the segment begins at the cut line
                            // start rather than at a crossing span.
                            aspan.StBeamSpanIndex = 0;
                            aspan.EndBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist1].Num;
                            aspan.StPt = Floor_Rev[1].BeamSpan_Rev[mySpan].CutLine.GetPoint(true);
                            aspan.EndPt = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist1].Pt;
                            aspan.Long = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist1].Dist;
                            // The first segment gets 0 when it ends within the start zone, and 1
                            // otherwise.
                            if (Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist1].Dist <= BgL)
                            {
                                aspan.IfIn = 0;
                            }
                            else
                            {
                                aspan.IfIn = 1;
                            }

                            Floor_Rev[1].BeamSpan_Rev[mySpan].beamSpanStirrSubList.Add(aspan);

                            for (int j = 1; j < ilist.Count; j++)
                            {
                                int mydist2 = ilist[j];
                                int mydist3 = ilist[j - 1];

                                aspan = new MyClass.CMyBeamSpanStirrSubInfo(Floor_Rev[1].BeamSpan_Rev[mySpan].Grade_Fyv);
                                aspan.StBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist3].Num;
                                aspan.EndBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist2].Num;

                                aspan.StPt = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist3].Pt;
                                aspan.EndPt = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist2].Pt;
                                // Long is the distance along the cut line between the two kept
                                // crossings.
                                aspan.Long = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist2].Dist - Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist3].Dist;
                                // Middle segments get 0 when they end by BgL or start at or after
                                // BgR. Otherwise they get 2 when they start at or after BgL or end
                                // by BgR. Otherwise 1, meaning they start before BgL and end after
                                // BgR. Example with length 6000 and BgZone 1200: 1000 to 1100
                                // gives 0, 2000 to 3000 gives 2, and 1000 to 5000 gives 1.
                                if ((Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist2].Dist <= BgL) || (Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist3].Dist >= BgR))
                                {
                                    aspan.IfIn = 0;
                                }
                                else if ((Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist3].Dist >= BgL) || (Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist2].Dist <= BgR))
                                {
                                    aspan.IfIn = 2;
                                }
                                else
                                {
                                    aspan.IfIn = 1;
                                }

                                Floor_Rev[1].BeamSpan_Rev[mySpan].beamSpanStirrSubList.Add(aspan);
                            }
                            //最后一个区间
                            mydist1 = ilist.Last();
                            // The last segment runs from the last kept crossing to the cut line
                            // end, with EndBeamSpanIndex 0.
                            aspan = new MyClass.CMyBeamSpanStirrSubInfo(Floor_Rev[1].BeamSpan_Rev[mySpan].Grade_Fyv);
                            aspan.StBeamSpanIndex = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist1].Num;
                            aspan.EndBeamSpanIndex = 0;
                            aspan.StPt = Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist1].Pt;
                            aspan.EndPt = Floor_Rev[1].BeamSpan_Rev[mySpan].CutLine.GetPoint(false);
                            aspan.Long = mylen1 - Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist1].Dist;
                            // The last segment gets 0 when it starts within the end zone, and 1
                            // otherwise.
                            if (Floor_Rev[1].BeamSpan_Rev[mySpan].BeamSpanCrossList[mydist1].Dist >= BgR)
                            {
                                aspan.IfIn = 0;
                            }
                            else
                            {
                                aspan.IfIn = 1;
                            }
                            Floor_Rev[1].BeamSpan_Rev[mySpan].beamSpanStirrSubList.Add(aspan);
                        }
                        else
                        {
                            // With no kept crossing, one segment covers the whole cut line and
                            // both span indices are 0.
                            var aspan = new MyClass.CMyBeamSpanStirrSubInfo(Floor_Rev[1].BeamSpan_Rev[mySpan].Grade_Fyv);
                            aspan.StBeamSpanIndex = 0;
                            aspan.EndBeamSpanIndex = 0;
                            aspan.StPt = Floor_Rev[1].BeamSpan_Rev[mySpan].CutLine.GetPoint(true);
                            aspan.EndPt = Floor_Rev[1].BeamSpan_Rev[mySpan].CutLine.GetPoint(false);
                            aspan.Long = mylen1;
                            // Code 0 when the two end zones plus a further 500 cover the whole
                            // length. Example: BgZone 1200 and length 2800 gives 2400 >= 2300, so
                            // 0. Length 4000 gives 2400 < 3500, so 1.
                            if (BgZone * 2.0 >= mylen1 - 500.0)
                            {
                                aspan.IfIn = 0;
                            }
                            else
                            {
                                aspan.IfIn = 1;
                            }

                            Floor_Rev[1].BeamSpan_Rev[mySpan].beamSpanStirrSubList.Add(aspan);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each span of the drawn components on floor 1, adds one CMyBeamSpanAddStirrInfo at
        /// every boundary between consecutive stirrup segments, so it reads what BeamSpanPartition
        /// produced. A span with n + 1 segments receives n entries, and a single-segment span
        /// receives none.
        /// </summary>
        public void GetBeamSpanAddStirr(string PlotStr = "")
        {
            MyWinPro.ProSet(100, true, PlotStr + "正在进行箍筋配筋......"); System.Windows.Forms.Application.DoEvents();
            for (int I = 1; I <= Floor_Rev[1].BeamCompNum; I++)
            {
                if (Floor_Rev[1].BeamComp[I].IfDraw)
                {
                    for (int k = 0; k < Floor_Rev[1].BeamComp[I].BeamSpanIndexList.Count; k++)
                    {
                        int mySpan = Floor_Rev[1].BeamComp[I].BeamSpanIndexList[k];
                        // The loop stops one short of the last segment, because only the ends of
                        // earlier segments are boundaries with a following segment.
                        for (int z = 0; z < Floor_Rev[1].BeamSpan_Rev[mySpan].beamSpanStirrSubList.Count - 1; z++)
                        {
                            CMyBeamSpanAddStirrInfo MyAddStirInfo = new CMyBeamSpanAddStirrInfo();
                            // Pt is the crossing point where segment z ends.
                            MyAddStirInfo.Pt = Floor_Rev[1].BeamSpan_Rev[mySpan].beamSpanStirrSubList[z].EndPt;
                            // Height takes this span's B. Width below takes the B of the span
                            // whose number is the segment's EndBeamSpanIndex, and is not assigned
                            // when that index is 0.
                            MyAddStirInfo.Height = Floor_Rev[1].BeamSpan_Rev[mySpan].B;
                            if (Floor_Rev[1].BeamSpan_Rev[mySpan].beamSpanStirrSubList[z].EndBeamSpanIndex != 0)
                            {
                                MyAddStirInfo.Width = Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamSpan_Rev[mySpan].beamSpanStirrSubList[z].EndBeamSpanIndex].B;
                            }
                            Floor_Rev[1].BeamSpan_Rev[mySpan].beamSpanAddStirrList.Add(MyAddStirInfo);
                        }
                    }
                }
            }
        }

    }

}
