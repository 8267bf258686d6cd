/*
 * Decides, for one end of one beam on one floor, which other beam continues it across a support,
 * and fills a seat record that describes that support. SearchLinkBeamSpan reads that end's support
 * numbers and takes the first non-zero of CaoBan (an index into Column_Rev), BiQiang (into
 * Wall_Rev) or OppoBeam (into BeamSpan_Rev). A type-4 beam only gets its seat kind and no search.
 * Each branch gathers candidate beams from its support, keeps those other than this beam that are
 * in BeamSpanBox, prefers a near-collinear one and otherwise takes the smallest angular offset
 * below AllowAng. The pick is dropped if type, width or level tests fail, and the result goes to
 * the left or right side of the seat according to StorEnd.
 */
using System;
using System.Collections.Generic;
using static MyMath.MathCal;
using Autodesk.Revit.DB;
using MyClass;
using MyMath;

namespace MyProjectInfo
{
    /// <summary>
    /// 项目信息 - 用于修正后数据
    /// </summary>
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// 沿着指定方向搜索梁对象是否存在连梁
        /// </summary>
        /// <param name="beam_001001">建模参数</param>
        /// <param name="BeamSpanBox">有效梁标号记录器</param>
        /// <param name="AllowAng">允许偏转的角度值</param>
        /// <param name="AllowBearWidth">允许搭载的尺寸大小</param>
        /// <param name="FloorNum">楼层编号</param>
        /// <param name="BeamSpanNum">梁编号</param>
        /// <param name="StorEnd">按照始末端放置的，放置器方向</param>
        /// <param name="UseJd">佩戴节点数据：true-使用始端数据；false-使用末端数据</param>
        /// <param name="LinkBeamSpan">返回结果：是否存在连梁</param>
        /// <param name="NotUseJd">返回结果：是否使用反效的节点置否</param>
        /// <param name="beamSeat">梁座对象</param>
        public void SearchLinkBeamSpan(BEAM001001 beam_001001, CDataContainer BeamSpanBox,
            int AllowAng, int AllowBearWidth, int FloorNum, int BeamSpanNum, bool StorEnd, bool UseJd, 
            ref int LinkBeamSpan, ref bool NotUseJd, ref CSimBeamSeat_Rev beamSeat)
        {
            // All three outputs are reset first. Every path, including a support with no
            // candidates, therefore returns 0, false and a fresh seat, not whatever the caller
            // passed in.
            LinkBeamSpan = 0;
            NotUseJd = false;
            beamSeat = new CSimBeamSeat_Rev();
            //计算晖准点及晖准方位角
            CMyPoint pt = Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].GetPt(UseJd);
            // AngDir1 is the azimuth of this beam's line taken at the chosen end pt. Every angle
            // test below compares a candidate's azimuth against it.
            CMyLine l1 = Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].GetLine();
            double AngDir1 = GetAzimuth(l1, pt);
            //搭载方向的方位角
            double AngDir2 = 0;
            //寻找梁是否与其他梁搭接
            int CaoBan = UseJd ? Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].StZuNum : Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].EndZuNum;
            // UseJd picks the start-side or end-side field of this beam for each support kind, so
            // CaoBan, BiQiang, link_1 and OppoBeam all describe the same end. The else-if chain
            // below tries them in that order.
            int BiQiang = UseJd ? Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].StWallNum : Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].EndWallNum;
            bool link_1 = UseJd ? Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].StWallLink : Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].EndWallLink;
            int OppoBeam = UseJd ? Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].StBeamNum : Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].EndBeamNum;
            // Type-4 beams skip the link search and keep LinkBeamSpan at 0. Only the seat kind is
            // set: 1 for a column, otherwise 2 or 3 for a wall depending on link_1. With CaoBan
            // and BiQiang both 0 the seat keeps its defaults.
            if (Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].BeamSpanType == 4)
            {//兜梁，则不存在连梁
                LinkBeamSpan = 0;
                if (CaoBan > 0)
                {
                    beamSeat.SeatType = 1;
                    beamSeat.SeatIndex = CaoBan;
                }
                else if (BiQiang > 0)
                {
                    if (link_1)
                    {
                        beamSeat.SeatType = 2;
                        beamSeat.SeatIndex = BiQiang;
                    }
                    else
                    {
                        beamSeat.SeatType = 3;
                        beamSeat.SeatIndex = BiQiang;
                    }
                }
            }
            else if (CaoBan != 0) //存在槽板
            {
                // GetBeamNum and GetLinkLoc record a beam found through one of the column's walls.
                // WallNum is declared outside the loop, so after the loop stops it still names the
                // wall that matched.
                int GetBeamNum = 0;
                bool GetLinkLoc = false;
                int WallNum = 0;
                for (int j = 0; j < Floor_Rev[FloorNum].Column_Rev[CaoBan].WallList.Count; j++)
                {//搜寻柱构件的所有墙构件
                    WallNum = Floor_Rev[FloorNum].Column_Rev[CaoBan].WallList[j];
                    // WallLinkPl says which end of the wall meets the column: -1 uses the wall's
                    // end (GetPt(false)), 1 its start (GetPt(true)), and 0 lets the code choose
                    // below.
                    int WallLocPl = Floor_Rev[FloorNum].Column_Rev[CaoBan].WallLinkPl[j];
                    //获取用于判断连梁连接距离的点
                    int testBeamNum = 0;
                    bool testBeamLink = false;
                    bool testBeamPl = false;
                    double distLink = 0;
                    if (WallLocPl == -1)
                    {
                        testBeamNum = Floor_Rev[FloorNum].Wall_Rev[WallNum].EndBeamNum;
                        testBeamLink = Floor_Rev[FloorNum].Wall_Rev[WallNum].EndBeamLink;
                        testBeamPl = Floor_Rev[FloorNum].Wall_Rev[WallNum].EndBeamLinkPl;
                        CMyPoint pt1 = GetCross(Floor_Rev[FloorNum].Wall_Rev[WallNum].GetLine(),
                            Floor_Rev[FloorNum].Column_Rev[CaoBan], Floor_Rev[FloorNum].Wall_Rev[WallNum].GetPt(false), true);
                        // distLink is the gap between that wall end point and the point GetCross
                        // returns for the wall line and the column. It must stay below
                        // AllowBearWidth for the wall's beam to count.
                        distLink = CalDist(pt1, Floor_Rev[FloorNum].Wall_Rev[WallNum].GetPt(false));
                    }
                    else if (WallLocPl == 1)
                    {
                        testBeamNum = Floor_Rev[FloorNum].Wall_Rev[WallNum].StBeamNum;
                        testBeamLink = Floor_Rev[FloorNum].Wall_Rev[WallNum].StBeamLink;
                        testBeamPl = Floor_Rev[FloorNum].Wall_Rev[WallNum].StBeamLinkPl;
                        CMyPoint pt1 = GetCross(Floor_Rev[FloorNum].Wall_Rev[WallNum].GetLine(),
                            Floor_Rev[FloorNum].Column_Rev[CaoBan], Floor_Rev[FloorNum].Wall_Rev[WallNum].GetPt(true), true);
                        distLink = CalDist(pt1, Floor_Rev[FloorNum].Wall_Rev[WallNum].GetPt(true));
                    }
                    else if (WallLocPl == 0)
                    {
                        // With WallLinkPl 0, the code uses the wall end whose recorded beam is not
                        // this beam, trying the end first. If both ends record this beam,
                        // testBeamNum stays 0 and the check below skips the wall.
                        if (Floor_Rev[FloorNum].Wall_Rev[WallNum].EndBeamNum != BeamSpanNum)
                        {
                            testBeamNum = Floor_Rev[FloorNum].Wall_Rev[WallNum].EndBeamNum;
                            testBeamLink = Floor_Rev[FloorNum].Wall_Rev[WallNum].EndBeamLink;
                            testBeamPl = Floor_Rev[FloorNum].Wall_Rev[WallNum].EndBeamLinkPl;
                            CMyPoint pt1 = GetCross(Floor_Rev[FloorNum].Wall_Rev[WallNum].GetLine(),
                                Floor_Rev[FloorNum].Column_Rev[CaoBan], Floor_Rev[FloorNum].Wall_Rev[WallNum].GetPt(false), true);
                            distLink = CalDist(pt1, Floor_Rev[FloorNum].Wall_Rev[WallNum].GetPt(false));
                        }
                        else if (Floor_Rev[FloorNum].Wall_Rev[WallNum].StBeamNum != BeamSpanNum)
                        {
                            testBeamNum = Floor_Rev[FloorNum].Wall_Rev[WallNum].StBeamNum;
                            testBeamLink = Floor_Rev[FloorNum].Wall_Rev[WallNum].StBeamLink;
                            testBeamPl = Floor_Rev[FloorNum].Wall_Rev[WallNum].StBeamLinkPl;
                            CMyPoint pt1 = GetCross(Floor_Rev[FloorNum].Wall_Rev[WallNum].GetLine(),
                                Floor_Rev[FloorNum].Column_Rev[CaoBan], Floor_Rev[FloorNum].Wall_Rev[WallNum].GetPt(true), true);
                            distLink = CalDist(pt1, Floor_Rev[FloorNum].Wall_Rev[WallNum].GetPt(true));
                        }
                    }
                    // A wall-side beam qualifies only if the wall marks it as linked at that end,
                    // it is non-zero and not this beam, the wall end is within AllowBearWidth of
                    // the column, and it is in BeamSpanBox.
                    if (testBeamLink && testBeamNum != 0 && testBeamNum != BeamSpanNum && distLink < AllowBearWidth && BeamSpanBox.IsIn(testBeamNum))
                    {//找到有效的连梁
                        CMyLine wallLine = Floor_Rev[FloorNum].Wall_Rev[WallNum].GetLine();
                        CMyLine testBeamLine = Floor_Rev[FloorNum].BeamSpan_Rev[testBeamNum].GetLine();
                        // The candidate and the current beam must both be parallel to the wall
                        // line within 0.1 before their distances are measured.
                        if (IfParallel(testBeamLine, wallLine, 0.1) && IfParallel(l1, wallLine, 0.1))
                        {
                            double L = CalDist(wallLine, testBeamLine, 0.001);
                            double L1 = CalDist(l1, testBeamLine, 0.001);
                            // The candidate must sit inside the wall thickness with 10 to spare
                            // and lie close beside this beam. Example: wall B 300, L 40, candidate
                            // B 200 gives 150 − 40 = 110 ≥ 100 − 10 = 90, a pass; with current B
                            // 160, L1 may be at most (200 + 160) / 6 = 60.
                            if (Floor_Rev[FloorNum].Wall_Rev[WallNum].B / 2.0 - L >= Floor_Rev[FloorNum].BeamSpan_Rev[testBeamNum].B / 2 - 10 &&
                                L1 <= (Floor_Rev[FloorNum].BeamSpan_Rev[testBeamNum].B + Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].B) / 6)
                            {//连梁判读成功
                                GetBeamNum = testBeamNum;
                                GetLinkLoc = testBeamPl;
                                // Setting j past the end stops the wall scan at the first accepted
                                // beam, which also keeps WallNum on that wall.
                                j = Floor_Rev[FloorNum].Column_Rev[CaoBan].WallList.Count + 2;
                            }
                        }
                    }
                }
                if (GetBeamNum != 0)
                {//成功与墙构件搭接，得到连梁数据
                    //赋值
                    beamSeat.SeatType = 1;
                    beamSeat.SeatIndex = CaoBan;
                    // A wall match makes the seat complex, with a column part and a wall part. At
                    // the start end the wall is on the left; at the end end it is on the right.
                    beamSeat.ifComplex = true;
                    if (UseJd)
                    {
                        beamSeat.SeatType_L = 2;
                        beamSeat.SeatIndex_L = WallNum;
                        beamSeat.SeatType_R = 1;
                        beamSeat.SeatIndex_R = CaoBan;
                    }
                    else
                    {
                        beamSeat.SeatType_L = 1;
                        beamSeat.SeatIndex_L = CaoBan;
                        beamSeat.SeatType_R = 2;
                        beamSeat.SeatIndex_R = WallNum;
                    }
                    LinkBeamSpan = GetBeamNum;
                    // NotUseJd holds the inverse of the candidate's link-end flag. Later code
                    // recovers that flag as !NotUseJd for GetLevOffset and for LinkLoc.
                    NotUseJd = !GetLinkLoc;
                }
                else
                {//未得到与墙构件搭接的连梁数据，尝试搜寻与柱连接的梁
                    //赋值
                    beamSeat.SeatType = 1;
                    beamSeat.SeatIndex = CaoBan;
                    // With no wall match, the candidates are the column's own beams, minus this
                    // beam and any not in BeamSpanBox. pl stays index-aligned, so pl[j] is the
                    // BeamLinkPl entry for BeamList[j].
                    List<int> BeamList = new List<int>();
                    List<bool> pl = new List<bool>();
                    for (int j = 0; j < Floor_Rev[FloorNum].Column_Rev[CaoBan].BeamList.Count; j++)
                    {
                        if (Floor_Rev[FloorNum].Column_Rev[CaoBan].BeamList[j] != BeamSpanNum &&
                            BeamSpanBox.IsIn(Floor_Rev[FloorNum].Column_Rev[CaoBan].BeamList[j]))
                        {
                            BeamList.Add(Floor_Rev[FloorNum].Column_Rev[CaoBan].BeamList[j]);
                            pl.Add(Floor_Rev[FloorNum].Column_Rev[CaoBan].BeamLinkPl[j]);
                        }
                    }

                    // Two results are tracked: OppoBeam1 and LinkLoc1 for a collinear candidate,
                    // and OppoBeam2 and LinkLoc2 for an angled one.
                    int OppoBeam1 = 0;
                    bool LinkLoc1 = false;

                    int OppoBeam2 = 0;
                    bool LinkLoc2 = false;
                    // In this branch minAng2 holds the smallest accepted line distance for
                    // collinear candidates. miniDist2 holds the smallest accepted angle offset and
                    // starts at AllowAng, so only offsets below AllowAng are taken.
                    double minAng2 = 99999;
                    double miniDist2 = AllowAng;

                    for (int j = 0; j < BeamList.Count; j++)
                    {
                        CMyLine l2 = Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[j]].GetLine();
                        // Ang1 is the candidate's azimuth measured at its linked end pl[j].
                        double Ang1 = GetAzimuth(l2, l2.GetPoint(pl[j]));
                        //夹角
                        double jjAng = Math.Abs(180 - Math.Abs(Ang1 - AngDir1));
                        if (jjAng < 2)
                        {
                            //搭载端点距离梁的距离
                            double dist = CalDist(l1, l2, 0.001);
                            // A near-collinear candidate is accepted when the distance between the
                            // two lines is at most a quarter of their summed widths; two 200-wide
                            // beams allow 100. Setting j to 1000 leaves the loop and keeps this
                            // first collinear match.
                            if (dist < minAng2 && dist <= (Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[j]].B + Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].B) / 4)
                            {
                                minAng2 = dist;
                                OppoBeam1 = BeamList[j];
                                LinkLoc1 = pl[j];
                                miniDist2 = 0;
                                j = 1000;
                            }
                        }
                        else
                        {//非平行且无法通过直接搭接的方式连接，尝试偏移搭载
                            // An angled candidate must beat the best offset so far, which starts
                            // at AllowAng.
                            if (jjAng < miniDist2)
                            {//偏移值满足要求
                                //判断是否是最小的偏移值数据
                                bool flag = true;
                                // commonAng3 equals Ang1 here because it uses the same line and
                                // end. The candidate is rejected if any other listed beam,
                                // measured against this azimuth, has an offset wc smaller than
                                // jjAng.
                                double commonAng3 = GetAzimuth(l2, l2.GetPoint(pl[j]));
                                for (int k = 0; k < BeamList.Count; k++)
                                {
                                    if (BeamList[j] != BeamList[k])
                                    {
                                        CMyLine l3 = Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[k]].GetLine();
                                        // wc compares beam k's azimuth at its own linked end with
                                        // the candidate's. The first wc below jjAng clears flag
                                        // and ends the inner scan.
                                        double Ang3 = GetAzimuth(l3, l3.GetPoint(pl[k]));
                                        double wc = Math.Abs(180 - Math.Abs(Ang3 - commonAng3));
                                        if (wc < jjAng)
                                        {
                                            flag = false;
                                            k = 1000;
                                        }
                                    }
                                }
                                if (flag)
                                {
                                    // The offset link is accepted only if the crossing of the two
                                    // beam lines falls inside the column rectangle, with tolerance
                                    // 0.01. SeatIndex equals CaoBan at this point.
                                    CMyPoint spt = GetLineCross(l1, l2, 0);
                                    //直线交点在柱内的判断
                                    if (IfIn(Floor_Rev[FloorNum].Column_Rev[beamSeat.SeatIndex].ColumnRec, spt, 0.01))
                                    {
                                        //赋值
                                        miniDist2 = jjAng;
                                        OppoBeam2 = BeamList[j];
                                        LinkLoc2 = pl[j];
                                        // An offset above 5 also marks the seat as angled, stores
                                        // the crossing as SeatPt and keeps the candidate azimuth
                                        // in AngDir2. A smaller offset is linked without those
                                        // marks.
                                        if (jjAng > 5)
                                        {
                                            beamSeat.IfAng = true;
                                            beamSeat.SeatPt = spt;
                                            AngDir2 = Ang1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A collinear match wins over an angled one, whichever was found first.
                    if (OppoBeam1 != 0)
                    {
                        LinkBeamSpan = OppoBeam1;
                        NotUseJd = !LinkLoc1;
                    }
                    else if (OppoBeam2 != 0)
                    {
                        LinkBeamSpan = OppoBeam2;
                        NotUseJd = !LinkLoc2;
                    }
                }
                // The filters run in order, and any failure clears both outputs while the seat
                // fields already set stay as they are. They reject an unsuitable link type, two
                // type-3 beams, a width difference of at least int_Num40, and a level gap of at
                // least int_Num35. The level gap compares the linked beam at its joined end
                // (!NotUseJd) with this beam at its UseJd end.
                if (LinkBeamSpan > 0)
                {
                    // By operator precedence this rejects a type-4 link, or a type-7 link when
                    // boo_Num62 is set.
                    if (Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].BeamSpanType == 4 ||
                        Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].BeamSpanType == 7 && beam_001001.boo_Num62)
                    {
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
                    else if (Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].BeamSpanType == 3 &&
                        Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].BeamSpanType == 3)
                    {//矩形梁与次梁不放梁座
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
                    else if (Math.Abs(Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].B -
                         Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].B) >= beam_001001.int_Num40)
                    {//两梁宽度差过大不放梁座
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
                    else if (Math.Abs(Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].GetLevOffset(!NotUseJd) -
                        Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].GetLevOffset(UseJd)) >= beam_001001.int_Num35)
                    {//两梁水平-高层不放梁座
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
                }
            }
            else if (BiQiang != 0)
            {
                // When link_1 is true, the seat is kind 2 and the search starts from the wall's
                // far end. When it is false, the seat is kind 3 and the search runs among the
                // beams recorded on the wall.
                if (link_1)
                {//采用壁龛
                    bool link_1_L = UseJd ? Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].StWallLinkPl : Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].EndWallLinkPl;
                    // link_1_L picks the wall end: true takes the wall's EndZuNum column and its
                    // end point, false takes its start.
                    int CaoBan1 = link_1_L ? Floor_Rev[FloorNum].Wall_Rev[BiQiang].EndZuNum : Floor_Rev[FloorNum].Wall_Rev[BiQiang].StZuNum;
                    //赋值
                    beamSeat.SeatType = 2;
                    beamSeat.SeatIndex = BiQiang;
                    // Without a column at that wall end, the direct wall-end beam path below is
                    // used instead.
                    if (CaoBan1 != 0)
                    {//端点存在槽板
                        //寻找连梁：目的在于确认端点连梁与其延伸梁对象搭接尺寸X,先假定其最大值为墙厚的一半
                        CMyPoint wallPt = GetCross(Floor_Rev[FloorNum].Wall_Rev[BiQiang].GetLine(),
                            Floor_Rev[FloorNum].Column_Rev[CaoBan1], Floor_Rev[FloorNum].Wall_Rev[BiQiang].GetPt(link_1_L), true);
                        // The wall end must lie within AllowBearWidth of the column crossing
                        // before that column's beams are scanned.
                        double wallDist = CalDist(wallPt, Floor_Rev[FloorNum].Wall_Rev[BiQiang].GetPt(link_1_L));
                        if (wallDist < AllowBearWidth)
                        {
                            List<int> BeamList = new List<int>();
                            List<bool> pl = new List<bool>();
                            for (int j = 0; j < Floor_Rev[FloorNum].Column_Rev[CaoBan1].BeamList.Count; j++)
                            {
                                if (Floor_Rev[FloorNum].Column_Rev[CaoBan1].BeamList[j] != BeamSpanNum &&
                                    BeamSpanBox.IsIn(Floor_Rev[FloorNum].Column_Rev[CaoBan1].BeamList[j]))
                                {
                                    BeamList.Add(Floor_Rev[FloorNum].Column_Rev[CaoBan1].BeamList[j]);
                                    pl.Add(Floor_Rev[FloorNum].Column_Rev[CaoBan1].BeamLinkPl[j]);
                                }
                            }
                            // Only one qualifying beam is taken, and its end flag comes from the
                            // column's BeamLinkPl.
                            for (int j = 0; j < BeamList.Count; j++)
                            {
                                CMyLine l2 = Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[j]].GetLine();
                                CMyLine l3 = Floor_Rev[FloorNum].Wall_Rev[BiQiang].GetLine();
                                // The candidate, the wall and the current beam must all be
                                // parallel within 0.1. The fit test then uses this beam's width
                                // with 10 to spare and the same one-sixth summed-width lateral
                                // limit as the column case.
                                if (IfParallel(l1, l2, 0.1) && IfParallel(l1, l3, 0.1))
                                {
                                    double L = CalDist(l3, l2, 0.001);
                                    double L1 = CalDist(l1, l2, 0.001);
                                    if (Floor_Rev[FloorNum].Wall_Rev[BiQiang].B / 2.0 - L >= Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].B / 2 - 10 &&
                                        L1 <= (Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[j]].B + Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].B) / 6)
                                    {//连梁判读成功
                                        beamSeat.ifComplex = true;
                                        // The left/right order here mirrors the column case: the
                                        // column is on the left at the start end, and the wall is
                                        // on the left at the end end.
                                        if (UseJd)
                                        {
                                            beamSeat.SeatType_L = 1;
                                            beamSeat.SeatIndex_L = CaoBan1;
                                            beamSeat.SeatType_R = 2;
                                            beamSeat.SeatIndex_R = BiQiang;
                                        }
                                        else
                                        {
                                            beamSeat.SeatType_L = 2;
                                            beamSeat.SeatIndex_L = BiQiang;
                                            beamSeat.SeatType_R = 1;
                                            beamSeat.SeatIndex_R = CaoBan1;
                                        }
                                        LinkBeamSpan = BeamList[j];
                                        NotUseJd = !pl[j];
                                        j = BeamList.Count + 2;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {//与壁龛直接搭接的对象
                        // The only candidate is the beam the wall records at that end. It must be
                        // non-zero, marked as linked and in BeamSpanBox.
                        int beamNum1 = link_1_L ? Floor_Rev[FloorNum].Wall_Rev[BiQiang].EndBeamNum : Floor_Rev[FloorNum].Wall_Rev[BiQiang].StBeamNum;
                        bool beamLink1 = link_1_L ? Floor_Rev[FloorNum].Wall_Rev[BiQiang].EndBeamLink : Floor_Rev[FloorNum].Wall_Rev[BiQiang].StBeamLink;
                        bool beamPl1 = link_1_L ? Floor_Rev[FloorNum].Wall_Rev[BiQiang].EndBeamLinkPl : Floor_Rev[FloorNum].Wall_Rev[BiQiang].StBeamLinkPl;

                        if (beamNum1 != 0 & beamLink1 && BeamSpanBox.IsIn(beamNum1))
                        {
                            int WallStNum = Floor_Rev[FloorNum].Wall_Rev[BiQiang].StWallNum;
                            int WallEndNum = Floor_Rev[FloorNum].Wall_Rev[BiQiang].EndWallNum;
                            CMyLine l1_1 = Floor_Rev[FloorNum].Wall_Rev[BiQiang].GetLine();
                            // L becomes the wall length plus half the width of each wall joined at
                            // its ends. Example: length 100 with 200-wide walls at both ends gives
                            // 300, which must be below AllowBearWidth.
                            double L = l1_1.GetLineLong();
                            double L1 = CalDist(l1_1, l1, 0.001);
                            CMyLine l2 = Floor_Rev[FloorNum].BeamSpan_Rev[beamNum1].GetLine();
                            double L2 = CalDist(l1_1, l2, 0.001);
                            if (WallStNum != 0)
                            {
                                L += Floor_Rev[FloorNum].Wall_Rev[WallStNum].B / 2.0;
                            }
                            if (WallEndNum != 0)
                            {
                                L += Floor_Rev[FloorNum].Wall_Rev[WallEndNum].B / 2.0;
                            }
                            // Both beams must lie within the wall thickness with 50 to spare. For
                            // each beam, half the wall B minus that beam's distance to the wall
                            // line must reach half that beam's B minus 50.
                            if (L < AllowBearWidth && Floor_Rev[FloorNum].Wall_Rev[BiQiang].B / 2.0 - L1 >= Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].B / 2 - 50 &&
                                Floor_Rev[FloorNum].Wall_Rev[BiQiang].B / 2.0 - L2 >= Floor_Rev[FloorNum].BeamSpan_Rev[beamNum1].B / 2 - 50)
                            {//连梁判读成功
                                LinkBeamSpan = beamNum1;
                                NotUseJd = !beamPl1;
                            }
                        }
                    }
                }
                else
                {//不采用壁龛
                    // For seat kind 3, the candidates are the wall's own beams, filtered and
                    // index-aligned with pl as in the column case.
                    beamSeat.SeatType = 3;
                    beamSeat.SeatIndex = BiQiang;
                    List<int> BeamList = new List<int>();
                    List<bool> pl = new List<bool>();
                    for (int j = 0; j < Floor_Rev[FloorNum].Wall_Rev[BiQiang].BeamList.Count; j++)
                    {
                        if (Floor_Rev[FloorNum].Wall_Rev[BiQiang].BeamList[j] != BeamSpanNum &&
                            BeamSpanBox.IsIn(Floor_Rev[FloorNum].Wall_Rev[BiQiang].BeamList[j]))
                        {
                            BeamList.Add(Floor_Rev[FloorNum].Wall_Rev[BiQiang].BeamList[j]);
                            pl.Add(Floor_Rev[FloorNum].Wall_Rev[BiQiang].BeamLinkPl[j]);
                        }
                    }
                    int OppoBeam1 = 0;
                    bool LinkLoc1 = false;
                    int OppoBeam2 = 0;
                    bool LinkLoc2 = false;
                    // Here minAng2 is the best angle offset so far, starting at AllowAng.
                    double minAng2 = AllowAng;
                    //墙线
                    CMyLine wallLine = Floor_Rev[FloorNum].Wall_Rev[BiQiang].GetLine();
                    //梁与墙线相交的交点
                    CMyPoint JjPoint = GetLineCross(wallLine, l1, 0);
                    // Candidates are compared by where their lines cross the wall line. The
                    // crossing must lie within a quarter of the two widths from this beam's
                    // crossing JjPoint; two 200-wide beams allow 100.
                    for (int j = 0; j < BeamList.Count; j++)
                    {
                        //梁线
                        CMyLine l2 = Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[j]].GetLine();
                        //计算梁线与墙线的交点
                        CMyPoint jp = GetLineCross(wallLine, l2, 0);
                        if (CalDist(JjPoint, jp) < (Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].B + Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[j]].B) / 4)
                        {//两梁距离满足设计要求
                            // Here the candidate azimuth is measured at its crossing with the wall
                            // rather than at an endpoint.
                            double Ang1 = GetAzimuth(l2, jp);
                            //夹角
                            double jjAng = Math.Abs(180 - Math.Abs(Ang1 - AngDir1));
                            // An offset under 2 counts as collinear, is taken at once and ends the
                            // scan, as in the column case.
                            if (jjAng < 2)
                            {
                                OppoBeam1 = BeamList[j];
                                LinkLoc1 = pl[j];
                                minAng2 = 0;
                                j = 1000;
                            }
                            else
                            {//非平行且无法通过直接搭接的方式连接，尝试偏移搭载
                                if (jjAng < minAng2)
                                {//偏移值满足要求
                                    //判断是否是最小的偏移值数据
                                    bool flag = true;
                                    // Unlike Ang1, commonAng3 is taken at the candidate's linked
                                    // end, and the other beams are judged against it.
                                    double commonAng3 = GetAzimuth(l2, l2.GetPoint(pl[j]));
                                    for (int k = 0; k < BeamList.Count; k++)
                                    {
                                        if (BeamList[j] != BeamList[k])
                                        {
                                            CMyLine l3 = Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[k]].GetLine();
                                            double Ang3 = GetAzimuth(l3, l3.GetPoint(pl[k]));
                                            double wc = Math.Abs(180 - Math.Abs(Ang3 - commonAng3));
                                            if (wc < jjAng)
                                            {
                                                flag = false;
                                                k = 1000;
                                            }
                                        }
                                    }
                                    if (flag)
                                    {
                                        //赋值
                                        minAng2 = jjAng;
                                        OppoBeam2 = BeamList[j];
                                        LinkLoc2 = pl[j];
                                        if (jjAng > 5)
                                        {
                                            beamSeat.IfAng = true;
                                            // SeatPt is the midpoint of the two crossings on the
                                            // wall line.
                                            beamSeat.SeatPt = new CMyPoint((JjPoint.x + jp.x) / 2.0, (JjPoint.y + jp.y) / 2.0, 0);
                                            AngDir2 = Ang1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A collinear match is preferred over an angled one.
                    if (OppoBeam1 != 0)
                    {
                        LinkBeamSpan = OppoBeam1;
                        NotUseJd = !LinkLoc1;
                    }
                    else if (OppoBeam2 != 0)
                    {
                        LinkBeamSpan = OppoBeam2;
                        NotUseJd = !LinkLoc2;
                    }
                }
                // The same four-step filter chain as the column branch, with outputs cleared on
                // failure.
                if (LinkBeamSpan > 0)
                {
                    if (Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].BeamSpanType == 4 ||
                        Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].BeamSpanType == 7 && beam_001001.boo_Num62)
                    {
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
                    else if (Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].BeamSpanType == 3 &&
                        Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].BeamSpanType == 3)
                    {//矩形梁与次梁不放梁座
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
                    else if (Math.Abs(Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].B -
                         Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].B) >= beam_001001.int_Num40)
                    {//两梁宽度差过大不放梁座
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
                    else if (Math.Abs(Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].GetLevOffset(!NotUseJd) -
                        Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].GetLevOffset(UseJd)) >= beam_001001.int_Num35)
                    {//两梁水平-高层不放梁座
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
                }
            }
            else if (OppoBeam != 0)
            {
                //赋值
                beamSeat.SeatType = 4;
                // For seat kind 4 the support is another beam. Candidates are the beams in its
                // LinkBeamList, filtered as elsewhere, with LinkBeamPl as their end flags.
                beamSeat.SeatIndex = OppoBeam;
                List<int> BeamList = new List<int>();
                List<bool> pl = new List<bool>();
                for (int j = 0; j < Floor_Rev[FloorNum].BeamSpan_Rev[OppoBeam].LinkBeamList.Count; j++)
                {
                    if (Floor_Rev[FloorNum].BeamSpan_Rev[OppoBeam].LinkBeamList[j] != BeamSpanNum &&
                        BeamSpanBox.IsIn(Floor_Rev[FloorNum].BeamSpan_Rev[OppoBeam].LinkBeamList[j]))
                    {
                        BeamList.Add(Floor_Rev[FloorNum].BeamSpan_Rev[OppoBeam].LinkBeamList[j]);
                        pl.Add(Floor_Rev[FloorNum].BeamSpan_Rev[OppoBeam].LinkBeamPl[j]);
                    }
                }
                int OppoBeam1 = 0;
                bool LinkLoc1 = false;
                int OppoBeam2 = 0;
                bool LinkLoc2 = false;
                double minAng2 = AllowAng;
                //梁线
                CMyLine l2 = Floor_Rev[FloorNum].BeamSpan_Rev[OppoBeam].GetLine();
                //两梁线相交的交点
                CMyPoint JjPoint = GetLineCross(l2, l1, 0);
                // Each candidate's crossing with the supporting beam's line must lie within a
                // quarter of the two widths from the point where this beam's line crosses it.
                for (int j = 0; j < BeamList.Count; j++)
                {
                    //计算两梁线相交交点
                    CMyPoint jds = GetLineCross(l2, Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[j]].GetLine(), 0);

                    if (CalDist(JjPoint, jds) < (Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].B + Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[j]].B) / 4)
                    {//两梁距离满足设计要求
                        CMyLine l3 = Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[j]].GetLine();
                        // The azimuth is taken at the crossing jds, and the offset under 2 counts
                        // as collinear and ends the scan.
                        double Ang1 = GetAzimuth(l3, jds);
                        //夹角
                        double jjAng = Math.Abs(180 - Math.Abs(Ang1 - AngDir1));
                        if (jjAng < 2)
                        {
                            OppoBeam1 = BeamList[j];
                            LinkLoc1 = pl[j];
                            minAng2 = 0;
                            j = 1000;
                        }
                        else
                        {//非平行且无法通过直接搭接的方式连接，尝试偏移搭载
                            if (jjAng < minAng2)
                            {//偏移值满足要求
                                //判断是否是最小的偏移值数据
                                bool flag = true;
                                // commonAng3 is measured at the candidate's linked end, and every
                                // other beam is compared against it.
                                double commonAng3 = GetAzimuth(l3, l3.GetPoint(pl[j]));
                                for (int k = 0; k < BeamList.Count; k++)
                                {
                                    if (BeamList[j] != BeamList[k])
                                    {
                                        CMyLine l4 = Floor_Rev[FloorNum].BeamSpan_Rev[BeamList[k]].GetLine();
                                        double Ang3 = GetAzimuth(l4, l4.GetPoint(pl[k]));
                                        double wc = Math.Abs(180 - Math.Abs(Ang3 - commonAng3));
                                        if (wc < jjAng)
                                        {
                                            flag = false;
                                            k = 1000;
                                        }
                                    }
                                }
                                if (flag)
                                {
                                    //赋值
                                    minAng2 = jjAng;
                                    OppoBeam2 = BeamList[j];
                                    LinkLoc2 = pl[j];
                                    if (jjAng > 5)
                                    {
                                        beamSeat.IfAng = true;
                                        // SeatPt is the midpoint of the two crossings on the
                                        // supporting beam's line.
                                        beamSeat.SeatPt = new CMyPoint((JjPoint.x + jds.x) / 2.0, (JjPoint.y + jds.y) / 2.0, 0);
                                        AngDir2 = Ang1;
                                    }
                                }
                            }
                        }
                    }
                }
                // A collinear match is preferred over an angled one.
                if (OppoBeam1 != 0)
                {
                    LinkBeamSpan = OppoBeam1;
                    NotUseJd = !LinkLoc1;
                }
                else if (OppoBeam2 != 0)
                {
                    LinkBeamSpan = OppoBeam2;
                    NotUseJd = !LinkLoc2;
                }
                // The else-if chain binds to the inner if, so its checks run only when a link was
                // found. This branch has three checks: two type-3 beams, the width difference
                // against int_Num40, and the level gap against int_Num35.
                if (LinkBeamSpan > 0)
                    if (Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].BeamSpanType == 3 &&
                    Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].BeamSpanType == 3)
                    {//矩形梁与次梁不放梁座
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
                    else if (Math.Abs(Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].B -
                         Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].B) >= beam_001001.int_Num40)
                    {//两梁宽度差过大不放梁座
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
                    else if (Math.Abs(Floor_Rev[FloorNum].BeamSpan_Rev[LinkBeamSpan].GetLevOffset(!NotUseJd) -
                        Floor_Rev[FloorNum].BeamSpan_Rev[BeamSpanNum].GetLevOffset(UseJd)) >= beam_001001.int_Num35)
                    {//两梁水平-高层不放梁座
                        LinkBeamSpan = 0;
                        NotUseJd = false;
                    }
            }
            //赋值
            if (StorEnd)
            {
                // StorEnd decides which side of the seat holds the linked beam: true puts it on
                // the left and this beam on the right. The linked beam's LinkLoc is !NotUseJd. Its
                // angle AngDir2 stays 0 unless a candidate with an offset above 5 was recorded.
                beamSeat.BeamNum_L = LinkBeamSpan;
                beamSeat.LinkLoc_L = !NotUseJd;
                beamSeat.Ang_L = AngDir2;
                beamSeat.BeamNum_R = BeamSpanNum;
                beamSeat.LinkLoc_R = UseJd;
                beamSeat.Ang_R = AngDir1;
            }
            else
            {
                // The mirrored layout: the linked beam goes on the right and this beam, at end
                // UseJd with angle AngDir1, on the left.
                beamSeat.BeamNum_R = LinkBeamSpan;
                beamSeat.LinkLoc_R = !NotUseJd;
                beamSeat.Ang_R = AngDir2;
                beamSeat.BeamNum_L = BeamSpanNum;
                beamSeat.LinkLoc_L = UseJd;
                beamSeat.Ang_L = AngDir1;
            }
        }
    }
}
