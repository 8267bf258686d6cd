/*
 * Post-processes the beam annotation data held in Floor_Rev[1]. All three methods read and write
 * the shared BeamComp and BeamSpan_Rev arrays and take their switches from a BEAM001001 object.
 * SetShowBeamText34 first makes the end texts of qualifying spans agree, then decides support by
 * support which side shows its end text. BotReinCut reports progress and, depending on span type
 * and option flags, calls ReinCut on each drawn span's botText1 with that span's As1.
 * CalBeamFocusLabel orders components by position, can merge look-alike components, numbers them
 * per type group, and builds multi-line label text in BeamText.theStr from tallies of span texts.
 * It reads beamText2.theStr[0], which SetShowBeamText34 can rewrite, so calling that method first
 * changes the resulting top-bar text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MyClass;

using MyMath;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;



namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {




        /// <summary>
        /// 设置梁34筋参数
        /// </summary>
        public void SetShowBeamText34(BEAM001001 beam_001001)
        {
            // Only Floor_Rev[1] is touched, and components are walked from 1 through BeamCompNum
            // inclusive, so the BeamComp array is 1-based here. Components with IfDraw false are
            // left as they are. For each drawn component the first loop rewrites span texts and
            // the second loop then compares those rewritten values, so the two loops must stay in
            // this order.
            for (int i = 1; i <= Floor_Rev[1].BeamCompNum; i++)
            {
                if (Floor_Rev[1].BeamComp[i].IfDraw)
                {
                    for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSpanIndexList.Count; j++)
                    {
                        // BeamSpanIndexList holds indices into BeamSpan_Rev rather than positions,
                        // and the same index is used for every read and write below.
                        int beamSpanNum = Floor_Rev[1].BeamComp[i].BeamSpanIndexList[j];
                        double beamSpanLength = Floor_Rev[1].BeamSpan_Rev[beamSpanNum].CutLine.GetLineLong();
                        // A span qualifies if any one of five tests holds: type 3, a cut-line
                        // length of at most 2400, IsCyclic, ifBend equal to 1, or a length of at
                        // most int_Num36. Because the length is tested against both 2400 and
                        // int_Num36, the larger of the two decides the length test. Example:
                        // length 3000 qualifies with int_Num36 = 3600 but not with int_Num36 =
                        // 2000, unless another test holds.
                        if ((Floor_Rev[1].BeamSpan_Rev[beamSpanNum].BeamSpanType == 3) ||
                            beamSpanLength <= 2400f || Floor_Rev[1].BeamSpan_Rev[beamSpanNum].IsCyclic || Floor_Rev[1].BeamSpan_Rev[beamSpanNum].ifBend == 1 ||
                                beamSpanLength <= beam_001001.int_Num36)
                        {
                            // The text with the larger Area supplies the string. Equal areas fall
                            // to the else branch, so the beamText4 side wins ties. Example: areas
                            // 120 and 80 copy beamText3's string, while 80 and 80 copy
                            // beamText4's.
                            if (Floor_Rev[1].BeamSpan_Rev[beamSpanNum].topText3.Area > Floor_Rev[1].BeamSpan_Rev[beamSpanNum].topText4.Area)
                            {
                                // The winning string goes into both the other beamText slots and
                                // the matching topText entries, and AnalyText is called on each
                                // topText right after its theText is replaced. After this branch
                                // beamText2, beamText3 and beamText4 all hold the same theStr[0].
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText2.theStr[0] =
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText3.theStr[0];
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].topText2.theText =
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText3.theStr[0];
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].topText2.AnalyText();
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText4.theStr[0] =
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText3.theStr[0];
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].topText4.theText =
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText3.theStr[0];
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].topText4.AnalyText();
                            }
                            else
                            {
                                // Mirror of the branch above with beamText4 as the source. Here
                                // beamText4 and topText4 are read but not rewritten.
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText2.theStr[0] =
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText4.theStr[0];
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].topText2.theText =
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText4.theStr[0];
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].topText2.AnalyText();
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText3.theStr[0] =
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText4.theStr[0];
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].topText3.theText =
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].beamText4.theStr[0];
                                Floor_Rev[1].BeamSpan_Rev[beamSpanNum].topText3.AnalyText();
                            }
                        }
                    }

                    // The second pass walks the component's support seats. BeamNum_L and BeamNum_R
                    // are span indices, where 0 means there is no span on that side. A seat whose
                    // indices are both 0 matches none of the branches and changes nothing.
                    for (int j = 0; j < Floor_Rev[1].BeamComp[i].BeamSeatList.Count; j++)
                    {
                        int index1 = Floor_Rev[1].BeamComp[i].BeamSeatList[j].BeamNum_L;
                        int index2 = Floor_Rev[1].BeamComp[i].BeamSeatList[j].BeamNum_R;
                        bool loc1 = Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_L;
                        bool loc2 = Floor_Rev[1].BeamComp[i].BeamSeatList[j].LinkLoc_R;
                        if (index1 > 0 && index2 > 0) //两端均有梁
                        {
                            //定义1
                            double dist1 = Floor_Rev[1].BeamSpan_Rev[index1].CutLine.GetLineLong();
                            double dist2 = Floor_Rev[1].BeamSpan_Rev[index2].CutLine.GetLineLong();
                            //定义2
                            CMyBeamText1 text1 = Floor_Rev[1].BeamSpan_Rev[index1].GetBeamText34(loc1);
                            // Each span is queried with its own LinkLoc flag, and the same flag is
                            // passed to SetIfShow34 below, so the read and the visibility write
                            // refer to the same end of that span.
                            CMyBeamText1 text2 = Floor_Rev[1].BeamSpan_Rev[index2].GetBeamText34(loc2);
                            //处理
                            if (text1.theStr[0] == text2.theStr[0])
                            {
                                // When both sides carry the same string, only one side shows it.
                                // The right span wins if it is at least 4200 long or not shorter
                                // than the left span; otherwise the left span wins. Example: left
                                // 5000 and right 4500 shows the right (4500 >= 4200); left 5000
                                // and right 3000 shows the left; equal lengths of 3000 show the
                                // right. Strings are compared by value, so two null strings also
                                // count as equal.
                                if (dist2 >= 4200f || dist2 >= dist1)
                                {
                                    Floor_Rev[1].BeamSpan_Rev[index1].SetIfShow34(loc1, false);
                                    Floor_Rev[1].BeamSpan_Rev[index2].SetIfShow34(loc2, true);
                                }
                                else
                                {
                                    Floor_Rev[1].BeamSpan_Rev[index1].SetIfShow34(loc1, true);
                                    Floor_Rev[1].BeamSpan_Rev[index2].SetIfShow34(loc2, false);
                                }
                            }
                            else
                            {
                                // Different strings on the two sides of a seat are both shown.
                                Floor_Rev[1].BeamSpan_Rev[index1].SetIfShow34(loc1, true);
                                Floor_Rev[1].BeamSpan_Rev[index2].SetIfShow34(loc2, true);
                            }
                        }
                        else if (index1 > 0 && index2 == 0) //单侧有梁
                        {
                            //定义1
                            double dist = Floor_Rev[1].BeamSpan_Rev[index1].CutLine.GetLineLong();
                            //定义2
                            CMyBeamText1 text1 = Floor_Rev[1].BeamSpan_Rev[index1].GetBeamText34(loc1);
                            // With no span across the seat, the end text is compared with the same
                            // span's beamText2 instead. It is hidden only when both conditions
                            // hold: the span is type 3 or at most 2400 long, and the strings
                            // match. Neither condition alone hides it. The IsCyclic, ifBend and
                            // int_Num36 tests from the first loop are not applied here.
                            CMyBeamText1 text2 = Floor_Rev[1].BeamSpan_Rev[index1].beamText2;
                            //处理
                            if ((Floor_Rev[1].BeamSpan_Rev[index1].BeamSpanType == 3 || dist <= 2400f) &&
                                text1.theStr[0] == text2.theStr[0])
                            {
                                Floor_Rev[1].BeamSpan_Rev[index1].SetIfShow34(loc1, false);
                            }
                            else
                            {
                                Floor_Rev[1].BeamSpan_Rev[index1].SetIfShow34(loc1, true);
                            }
                        }
                        else if (index1 == 0 && index2 > 0) //单侧有梁
                        {
                            //定义1
                            double dist = Floor_Rev[1].BeamSpan_Rev[index2].CutLine.GetLineLong();
                            //定义2
                            CMyBeamText1 text1 = Floor_Rev[1].BeamSpan_Rev[index2].GetBeamText34(loc2);
                            // Same rule as the left-only case, applied to the right-hand span with
                            // its LinkLoc_R flag.
                            CMyBeamText1 text2 = Floor_Rev[1].BeamSpan_Rev[index2].beamText2;
                            //处理
                            if ((Floor_Rev[1].BeamSpan_Rev[index2].BeamSpanType == 3 || dist <= 2400f) &&
                                text1.theStr[0] == text2.theStr[0])
                            {
                                Floor_Rev[1].BeamSpan_Rev[index2].SetIfShow34(loc2, false);
                            }
                            else
                            {
                                Floor_Rev[1].BeamSpan_Rev[index2].SetIfShow34(loc2, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 梁下部钢筋截断设置
        /// </summary>
        /// <param name="PlotStr"></param>
        public void BotReinCut(BEAM001001 beam_001001, string PlotStr = "")
        {
            // The progress message is PlotStr, which is empty by default, followed by the fixed
            // text. The progress call and the DoEvents call run even when the option test below
            // skips all the work.
            MyWinPro.ProSet(100, true, PlotStr + "正在进行下部钢筋截断设置......");
            System.Windows.Forms.Application.DoEvents();   //本行语句使上一条语句的设置有效。

            // The work is skipped only when boo_Num17 and boo_Num20 are both true. If either one
            // is false, every drawn component is visited, and the flags tested inside choose what
            // happens to each span type.
            if (!beam_001001.boo_Num17 || !beam_001001.boo_Num20)
            {
                for (int j = 1; j <= Floor_Rev[1].BeamCompNum; j++)
                {
                    if (Floor_Rev[1].BeamComp[j].IfDraw)
                    {
                        for (int k = 0; k < Floor_Rev[1].BeamComp[j].BeamSpanIndexList.Count; k++)
                        {
                            int index1 = Floor_Rev[1].BeamComp[j].BeamSpanIndexList[k];
                            // Spans of type 0, 5, 6 or 7 are governed by boo_Num18 and then
                            // boo_Num19/boo_Num60. Type 2 spans are governed by boo_Num21 and then
                            // boo_Num22/boo_Num59. Any other span type, or a span whose flags are
                            // all false, gets no ReinCut call and keeps its current botText1.
                            if (Floor_Rev[1].BeamSpan_Rev[index1].BeamSpanType == 0 ||
                                    Floor_Rev[1].BeamSpan_Rev[index1].BeamSpanType == 5 ||
                                    Floor_Rev[1].BeamSpan_Rev[index1].BeamSpanType == 6 ||
                                    Floor_Rev[1].BeamSpan_Rev[index1].BeamSpanType == 7)
                            {
                                // This flag is tested first, so when boo_Num18 is true, boo_Num19
                                // and boo_Num60 are never consulted.
                                if (beam_001001.boo_Num18) //充分利用钢筋抗拉强度
                                {
                                    // ReinCut always receives the same span's As1. Only the second
                                    // argument differs: 1 in this branch and 0 in the else-if
                                    // branch.
                                    Floor_Rev[1].BeamSpan_Rev[index1].botText1.ReinCut(
                                        Floor_Rev[1].BeamSpan_Rev[index1].As1, 1);
                                }
                                else if (beam_001001.boo_Num19 || beam_001001.boo_Num60)
                                //梁两端边跨下部按本跨最大弯矩的二分之一配筋（框＋梁）筋串时
                                //主次梁下部钢筋按充分利用抗拉强度计算（主次梁上下钢筋均按1/2配筋）时
                                {
                                    Floor_Rev[1].BeamSpan_Rev[index1].botText1.ReinCut(
                                        Floor_Rev[1].BeamSpan_Rev[index1].As1, 0);
                                }
                            }
                            else if (Floor_Rev[1].BeamSpan_Rev[index1].BeamSpanType == 2)
                            {
                                // The same precedence applies to type 2 spans: boo_Num21 overrides
                                // boo_Num22 and boo_Num59.
                                if (beam_001001.boo_Num21) //充分利用钢筋抗拉强度
                                {
                                    //边跨下部充分利用钢筋抗拉强度
                                    Floor_Rev[1].BeamSpan_Rev[index1].botText1.ReinCut(
                                            Floor_Rev[1].BeamSpan_Rev[index1].As1, 1);
                                }
                                else if (beam_001001.boo_Num22 || beam_001001.boo_Num59)
                                //梁两端边跨下部按本跨最大弯矩的二分之一配筋（框＋梁）
                                //边跨悬挑梁下部钢筋按1/2配筋（框＋梁）时
                                {
                                    Floor_Rev[1].BeamSpan_Rev[index1].botText1.ReinCut(
                                            Floor_Rev[1].BeamSpan_Rev[index1].As1, 0);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds each component's label in four phases over one ordered list: sort by position,
        /// merge look-alikes, number per type group, then assemble the label lines. It writes StPt,
        /// EndPt, MergeTo, IfMirr, TypeIndex, the various *Str texts and BeamText.theStr. For a
        /// single-span component it can also hide that span's top texts.
        /// </summary>
        public void CalBeamFocusLabel(BEAM001001 beam_001001)
        {
            //1、找图内中心轴线位置
            List<CMyExtendNum> beamNumlist1 = new List<CMyExtendNum>();     //横梁
            List<CMyExtendNum> beamNumlist2 = new List<CMyExtendNum>();     //竖梁
            List<CMyExtendNum> extendNum1 = new List<CMyExtendNum>();   //总排序

            // This loop covers every component regardless of IfDraw, so each one needs a non-empty
            // BeamSeatList. First() and Last() throw InvalidOperationException on an empty list.
            for (int j = 1; j <= Floor_Rev[1].BeamCompNum; j++)
            {
                // StPt comes from the right-hand span of the first seat, at its LinkLoc_R end.
                // EndPt comes from the left-hand span of the last seat, at its LinkLoc_L end.
                Floor_Rev[1].BeamComp[j].StPt = Floor_Rev[1].BeamSpan_Rev[
                    Floor_Rev[1].BeamComp[j].BeamSeatList.First().BeamNum_R].CutLine.GetPoint(
                        Floor_Rev[1].BeamComp[j].BeamSeatList.First().LinkLoc_R);
                Floor_Rev[1].BeamComp[j].EndPt = Floor_Rev[1].BeamSpan_Rev[
                    Floor_Rev[1].BeamComp[j].BeamSeatList.Last().BeamNum_L].CutLine.GetPoint(
                        Floor_Rev[1].BeamComp[j].BeamSeatList.Last().LinkLoc_L);

                // When PlotType1 is 1, the sort key is the midpoint's y; any other value uses the
                // midpoint's x. Example: StPt.x 1000 and EndPt.x 9000 give the key 5000.
                if (Floor_Rev[1].BeamComp[j].PlotType1 == 1)
                {
                    beamNumlist1.Add(new CMyExtendNum(j,
                        (Floor_Rev[1].BeamComp[j].StPt.y + Floor_Rev[1].BeamComp[j].EndPt.y) / 2f));
                }
                else
                {
                    beamNumlist2.Add(new CMyExtendNum(j,
                        (Floor_Rev[1].BeamComp[j].StPt.x + Floor_Rev[1].BeamComp[j].EndPt.x) / 2f));
                }
            }

            //横梁离标题近的优先，降序;
            beamNumlist1.Sort((a, b) => (b.Dist.CompareTo(a.Dist)));
            //竖梁离标题近的优先，升序；
            beamNumlist2.Sort((a, b) => (a.Dist.CompareTo(b.Dist)));
            // All horizontal entries come first, with larger y first, followed by the vertical
            // entries with smaller x first. This single order decides which component becomes the
            // master when merging and the sequence of TypeIndex numbers. Example: horizontals at y
            // 9000, 3000 and 6000 are ordered 9000, 6000, 3000. List.Sort is not stable, so
            // components with equal keys may come out in either order.
            extendNum1.AddRange(beamNumlist1);
            extendNum1.AddRange(beamNumlist2);

            //2、合并同类梁
            if (beam_001001.boo_Num44)
            {
                // This method never resets MergeTo or IfMirr. When boo_Num44 is false, each
                // component keeps whatever values it held on entry.
                for (int j = 0; j < extendNum1.Count; j++)
                {
                    int index1 = extendNum1[j].Num;
                    // MergeTo equal to 0 marks an unmerged component; 0 is free for this because
                    // component indices start at 1. A component that has already been merged is
                    // skipped as a master, and the inner test prevents it from being claimed a
                    // second time.
                    if (Floor_Rev[1].BeamComp[index1].IfDraw && Floor_Rev[1].BeamComp[index1].MergeTo == 0)
                    {
                        for (int k = 0; k < extendNum1.Count; k++)
                        {
                            int index2 = extendNum1[k].Num;
                            if (index2 != index1 && Floor_Rev[1].BeamComp[index2].IfDraw &&
                                Floor_Rev[1].BeamComp[index2].MergeTo == 0)
                            {
                                // A result of 1 merges index2 into index1. A result of 2 merges
                                // only when boo_Num45 is set, and it also sets IfMirr, which later
                                // appends str_Num12 to the copied number. Any other result leaves
                                // index2 untouched.
                                int ifSame = IfBeamCompSame(Floor_Rev[1].BeamComp[index1], Floor_Rev[1].BeamComp[index2]);
                                if (ifSame == 1)
                                {
                                    Floor_Rev[1].BeamComp[index2].MergeTo = index1;
                                }
                                else if (beam_001001.boo_Num45 && ifSame == 2)
                                {
                                    Floor_Rev[1].BeamComp[index2].MergeTo = index1;
                                    Floor_Rev[1].BeamComp[index2].IfMirr = true;
                                }
                            }
                        }
                    }
                }
            }

            //3、定义梁各类型的类型位置
            int[] BeamTypeNum = new int[6];
            // Only drawn, unmerged components get numbers and full labels. Merged components only
            // copy their master's number, in the final branch.
            for (int j = 0; j < extendNum1.Count; j++)
            {
                int index1 = extendNum1[j].Num;
                if (Floor_Rev[1].BeamComp[index1].IfDraw && Floor_Rev[1].BeamComp[index1].MergeTo == 0)
                {
                    // Types 1 and 2 share counter slot 0, and types 3 to 7 use slots 1 to 5.
                    // Numbering therefore restarts for each group and follows extendNum1 order.
                    // Example: unmerged components of types 1, 3, 2, 1 in that order get TypeIndex
                    // 1, 1, 2, 3. A component of any other type keeps its existing TypeIndex.
                    if (Floor_Rev[1].BeamComp[index1].Type == 1 || Floor_Rev[1].BeamComp[index1].Type == 2)
                    {
                        BeamTypeNum[0] += 1;
                        Floor_Rev[1].BeamComp[index1].TypeIndex = BeamTypeNum[0];
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 3)
                    {
                        BeamTypeNum[1] += 1;
                        Floor_Rev[1].BeamComp[index1].TypeIndex = BeamTypeNum[1];
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 4)
                    {
                        BeamTypeNum[2] += 1;
                        Floor_Rev[1].BeamComp[index1].TypeIndex = BeamTypeNum[2];
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 5)
                    {
                        BeamTypeNum[3] += 1;
                        Floor_Rev[1].BeamComp[index1].TypeIndex = BeamTypeNum[3];
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 6)
                    {
                        BeamTypeNum[4] += 1;
                        Floor_Rev[1].BeamComp[index1].TypeIndex = BeamTypeNum[4];
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 7)
                    {
                        BeamTypeNum[5] += 1;
                        Floor_Rev[1].BeamComp[index1].TypeIndex = BeamTypeNum[5];
                    }

                    //4、梁截面
                    List<CMyExtendStr> comp2List1 = new List<CMyExtendStr>(); //截面标注
                    // A span counts toward the section text only when MathCal.IfMatch accepts the
                    // component's Type together with the span's type. Spans with a null botText2
                    // are skipped. Each distinct botText2.theText gets one entry, and int_Num0
                    // holds its tally.
                    for (int k = 0; k < Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count; k++)
                    {
                        //0、梁编号
                        int BeamNum = Floor_Rev[1].BeamComp[index1].BeamSpanIndexList[k];
                        if (MathCal.IfMatch(
                            Floor_Rev[1].BeamComp[index1].Type, Floor_Rev[1].BeamSpan_Rev[BeamNum].BeamSpanType))
                        {
                            CMyExtendStr comp3 = new CMyExtendStr();
                            if (Floor_Rev[1].BeamSpan_Rev[BeamNum].botText2 != null)
                            {
                                comp3.Str = Floor_Rev[1].BeamSpan_Rev[BeamNum].botText2.theText;
                                bool if1 = false;
                                foreach (CMyExtendStr jj in comp2List1)
                                {
                                    if (jj.Str == comp3.Str)
                                    {
                                        if1 = true;
                                        jj.int_Num0 += 1;
                                        break;
                                    }
                                }
                                if (!if1)
                                {
                                    comp3.int_Num0 = 1;
                                    comp2List1.Add(comp3);
                                }
                            }
                        }
                    }

                    //选择截面
                    if (comp2List1.Count > 0)
                    {
                        // Sorting the tallies in descending order makes the most frequent string
                        // win. Example: sections X, Y, X give X:2 and Y:1, so SecStr becomes X.
                        // Ties are broken by the unstable sort, not by span order. If no span was
                        // counted, SecStr keeps its earlier text.
                        comp2List1.Sort((a, b) => (b.int_Num0.CompareTo(a.int_Num0)));
                        Floor_Rev[1].BeamComp[index1].SecStr.theText = comp2List1.First().Str;
                    }

                    // Uses the same tally pattern on botText4.theText. compList3 is shared with
                    // the single-span block below, so both sources compete in one count.
                    List<CMyExtendStr> compList3 = new List<CMyExtendStr>(); //腰筋标注
                    for (int k = 0; k < Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count; k++)
                    {
                        //0、梁编号
                        int BeamNum = Floor_Rev[1].BeamComp[index1].BeamSpanIndexList[k];
                        if (MathCal.IfMatch(
                            Floor_Rev[1].BeamComp[index1].Type, Floor_Rev[1].BeamSpan_Rev[BeamNum].BeamSpanType))
                        {
                            CMyExtendStr comp3 = new CMyExtendStr();
                            if (Floor_Rev[1].BeamSpan_Rev[BeamNum].botText4 != null)
                            {
                                comp3.Str = Floor_Rev[1].BeamSpan_Rev[BeamNum].botText4.theText;
                                bool if1 = false;
                                foreach (CMyExtendStr jj in compList3)
                                {
                                    if (jj.Str == comp3.Str)
                                    {
                                        if1 = true;
                                        jj.int_Num0 += 1;
                                        break;
                                    }
                                }
                                if (!if1)
                                {
                                    comp3.int_Num0 = 1;
                                    compList3.Add(comp3);
                                }
                            }
                        }
                    }

                    //是否为单跨梁
                    if (Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count == 1)
                    {
                        // Only a one-span component flagged IfChangeLev or IfChangeSec adds its
                        // sub-texts. Each non-null SubStirr text from beamSpanStirrSubList is
                        // added to the tally, and an empty sub-list adds nothing.
                        int BeamNum = Floor_Rev[1].BeamComp[index1].BeamSpanIndexList[0];
                        if (Floor_Rev[1].BeamSpan_Rev[BeamNum].IfChangeLev || Floor_Rev[1].BeamSpan_Rev[BeamNum].IfChangeSec)
                        {
                            for (int k = 0; k < Floor_Rev[1].BeamSpan_Rev[BeamNum].beamSpanStirrSubList.Count; k++)
                            {
                                CMyExtendStr comp3 = new CMyExtendStr();
                                if (Floor_Rev[1].BeamSpan_Rev[BeamNum].beamSpanStirrSubList[k].SubStirr != null)
                                {
                                    comp3.Str =
                                        Floor_Rev[1].BeamSpan_Rev[BeamNum].beamSpanStirrSubList[k].SubStirr.theText;
                                    bool if1 = false;
                                    foreach (CMyExtendStr jj in compList3)
                                    {
                                        if (jj.Str == comp3.Str)
                                        {
                                            if1 = true;
                                            jj.int_Num0 += 1;
                                            break;
                                        }
                                    }
                                    if (!if1)
                                    {
                                        comp3.int_Num0 = 1;
                                        compList3.Add(comp3);
                                    }
                                }
                            }
                        }
                    }
                    if (compList3.Count > 0)
                    {
                        compList3.Sort((a, b) => (b.int_Num0.CompareTo(a.int_Num0)));
                        // The most frequent entry across the botText4 and SubStirr texts becomes
                        // StrrStr. With no entries at all, StrrStr keeps its earlier text.
                        Floor_Rev[1].BeamComp[index1].StrrStr.theText = compList3.First().Str;
                    }

                    // BotVerStr is filled only for one-span components; otherwise it keeps its
                    // prior value. The label step below treats a null BotVerStr as having no
                    // bottom part.
                    if (Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count == 1)
                    {
                        Floor_Rev[1].BeamComp[index1].BotVerStr.theText =
                            Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[index1].BeamSpanIndexList[0]].
                                botText1.theText;
                    }

                    //=梁顶部上下筋相同时只标注为上部贯通筋的处理========================
                    List<CMyExtendStr> StNumL0 = new List<CMyExtendStr>();
                    // StNumL0 tallies botText3 texts whose ifN is true, and StNumL1 tallies those
                    // whose ifN is false. ij1 counts the ifN spans, and ij2 counts the spans with
                    // a non-null botText3.
                    List<CMyExtendStr> StNumL1 = new List<CMyExtendStr>();
                    int ij1 = 0;
                    int ij2 = 0;
                    for (int k = 0; k < Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count; k++)
                    {
                        CMyExtendStr str1 = new CMyExtendStr();
                        //0、梁编号
                        int BeamNum = Floor_Rev[1].BeamComp[index1].BeamSpanIndexList[k];
                        if (Floor_Rev[1].BeamSpan_Rev[BeamNum].botText3 != null)
                        {
                            str1.Str = Floor_Rev[1].BeamSpan_Rev[BeamNum].botText3.theText;
                            if (Floor_Rev[1].BeamSpan_Rev[BeamNum].botText3.ifN)
                            {
                                // An ifN span is tallied only while ij1 equals k, which holds only
                                // while every earlier span was also ifN. ij1 is still incremented
                                // for every ifN span, so ifN spans that come after a non-ifN span
                                // are counted but not tallied.
                                if (ij1 == k)
                                {
                                    bool if1 = false;
                                    foreach (CMyExtendStr jj in StNumL0)
                                    {
                                        if (jj.Str == str1.Str)
                                        {
                                            if1 = true;
                                            jj.int_Num0 += 1;
                                            break;
                                        }
                                    }
                                    if (!if1)
                                    {
                                        str1.int_Num0 = 1;
                                        StNumL0.Add(str1);
                                    }
                                }
                                ij1 += 1;
                            }
                            else
                            {
                                bool if1 = false;
                                foreach (CMyExtendStr jj in StNumL1)
                                {
                                    if (jj.Str == str1.Str)
                                    {
                                        if1 = true;
                                        jj.int_Num0 += 1;
                                        break;
                                    }
                                }
                                if (!if1)
                                {
                                    str1.int_Num0 = 1;
                                    StNumL1.Add(str1);
                                }
                            }
                            ij2 += 1;
                        }
                        else
                        {
                            // A span without botText3 ends the loop by pushing k past the end. ij2
                            // then stays below the span count, so neither branch below sets
                            // LumVerStr.
                            k = Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count + 2;
                        }
                    }

                    // LumVerStr comes from StNumL0 only when every span is ifN. Otherwise it comes
                    // from StNumL1 when every span had a botText3. Example: spans that are ifN,
                    // not ifN, ifN give ij1 = 2 and ij2 = 3, so LumVerStr takes the middle span's
                    // text, the only entry in StNumL1. If neither count matches the span count,
                    // LumVerStr is left unchanged.
                    if (ij1 == Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count)
                    {
                        if (StNumL0.Count > 0)
                        {
                            StNumL0.Sort((a, b) => (b.int_Num0.CompareTo(a.int_Num0)));
                            Floor_Rev[1].BeamComp[index1].LumVerStr.theText = StNumL0.First().Str;
                        }
                    }
                    else if (ij2 == Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count)
                    {
                        if (StNumL1.Count > 0)
                        {
                            StNumL1.Sort((a, b) => (b.int_Num0.CompareTo(a.int_Num0)));
                            Floor_Rev[1].BeamComp[index1].LumVerStr.theText = StNumL1.First().Str;
                        }
                    }

                    //梁支座标高
                    string str21 = Floor_Rev[1].BeamSpan_Rev[Floor_Rev[1].BeamComp[index1].BeamSpanIndexList[0]].botText5.theText;
                    // str21 is read from index 0 of BeamSpanIndexList, so the component needs at
                    // least one span. LevStr is set only when the first span's botText5 text is
                    // not exactly "(0.000)" and every later span has the same text. Example: texts
                    // (1.200), (1.200), (0.900) stop at the third span and leave LevStr as it was.
                    bool if2 = true;
                    if (str21 != "(0.000)")
                    {
                        for (int k = 1; k < Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count; k++)
                        {
                            int index2 = Floor_Rev[1].BeamComp[index1].BeamSpanIndexList[k];
                            if (str21 != Floor_Rev[1].BeamSpan_Rev[index2].botText5.theText)
                            {
                                if2 = false;
                                // Pushing k past Count makes the loop exit right after the first
                                // mismatch.
                                k = Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count + 2;
                            }
                        }
                        if (if2)
                        {
                            Floor_Rev[1].BeamComp[index1].LevStr.theText = str21;
                        }
                    }

                    //5、梁编号和截面标注合并：梁编号(跨数及是否有悬挑)截面；
                    string str2 = null;
                    // The prefix is picked from beam_001001 by Type. For a Type outside 1 to 7,
                    // str2 stays null, and appending to null still yields just the TypeIndex
                    // digits.
                    if (Floor_Rev[1].BeamComp[index1].Type == 1)
                    {
                        str2 = beam_001001.str_Num0;
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 2)
                    {
                        str2 = beam_001001.str_Num1;
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 3)
                    {
                        str2 = beam_001001.str_Num2;
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 4)
                    {
                        str2 = beam_001001.str_Num11;
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 5)
                    {
                        str2 = beam_001001.str_Num3;
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 6) //天沟梁
                    {
                        str2 = beam_001001.str_Num4;
                    }
                    else if (Floor_Rev[1].BeamComp[index1].Type == 7)
                    {
                        str2 = beam_001001.str_Num14;
                    }
                    str2 += Floor_Rev[1].BeamComp[index1].TypeIndex.ToString();
                    // Types 5 and 6 get no span-count suffix. Other types append "(", then the
                    // span count minus XLNum, then "A" for XLNum 1 or "B" for XLNum 2, then ")".
                    // Example: Type 1 with TypeIndex 3, four spans and XLNum 1 gives prefix +
                    // "3(3A)", while XLNum 0 gives prefix + "3(4)". Any other XLNum value adds no
                    // letter.
                    if (Floor_Rev[1].BeamComp[index1].Type != 5 && Floor_Rev[1].BeamComp[index1].Type != 6)
                    {
                        str2 += "(" + (Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count -
                                        Floor_Rev[1].BeamComp[index1].XLNum).ToString();

                        if (Floor_Rev[1].BeamComp[index1].XLNum == 1)
                        {
                            str2 += "A";
                        }
                        else if (Floor_Rev[1].BeamComp[index1].XLNum == 2)
                        {
                            str2 += "B";
                        }
                        str2 += ")";
                    }

                    Floor_Rev[1].BeamComp[index1].NumStr.theText = str2;

                    //6、梁架立筋钢筋信息
                    if (Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count >= 2)
                    {
                        // For two or more spans, TopVerStr is the most frequent non-null
                        // beamText2.theStr[0] among IfMatch spans that are not type 3. bol_num0
                        // records the IfGZ2 value of the first span that introduced each string.
                        List<CMyExtendStr> xlList = new List<CMyExtendStr>();
                        for (int k = 0; k < Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count; k++)
                        {
                            int index2 = Floor_Rev[1].BeamComp[index1].BeamSpanIndexList[k];
                            if (MathCal.IfMatch(Floor_Rev[1].BeamComp[index1].Type, Floor_Rev[1].BeamSpan_Rev[index2].BeamSpanType))
                            {
                                CMyExtendStr comp3 = new CMyExtendStr();
                                if (Floor_Rev[1].BeamSpan_Rev[index2].beamText2.theStr[0] != null &&
                                    Floor_Rev[1].BeamSpan_Rev[index2].BeamSpanType != 3)
                                {
                                    comp3.Str = Floor_Rev[1].BeamSpan_Rev[index2].beamText2.theStr[0];
                                    bool if1 = false;
                                    foreach (CMyExtendStr jj in xlList)
                                    {
                                        if (jj.Str == comp3.Str)
                                        {
                                            if1 = true;
                                            jj.int_Num0 += 1;
                                            break;
                                        }
                                    }
                                    if (!if1)
                                    {
                                        comp3.int_Num0 = 1;
                                        comp3.bol_num0 = Floor_Rev[1].BeamSpan_Rev[index2].IfGZ2;
                                        xlList.Add(comp3);
                                    }
                                }
                            }
                        }
                        if (xlList.Count > 0)
                        {
                            xlList.Sort((a, b) => (b.int_Num0.CompareTo(a.int_Num0)));
                            if (xlList.Count >= 2)
                            {
                                // When the top two tallies tie, an entry with bol_num0 true is
                                // preferred, checking the first entry first. If neither is
                                // flagged, the first entry is used. Only the first two entries are
                                // compared, so a third string with the same tally is never chosen.
                                // If no span qualifies, TopVerStr keeps its earlier text.
                                if (xlList[0].int_Num0 == xlList[1].int_Num0)
                                {
                                    if (xlList[0].bol_num0)
                                    {
                                        Floor_Rev[1].BeamComp[index1].TopVerStr.theText = xlList[0].Str;
                                    }
                                    else if (xlList[1].bol_num0)
                                    {
                                        Floor_Rev[1].BeamComp[index1].TopVerStr.theText = xlList[1].Str;
                                    }
                                    else
                                    {
                                        Floor_Rev[1].BeamComp[index1].TopVerStr.theText = xlList[0].Str;
                                    }
                                }
                                else
                                {
                                    Floor_Rev[1].BeamComp[index1].TopVerStr.theText = xlList.First().Str;
                                }
                            }
                            else
                            {
                                Floor_Rev[1].BeamComp[index1].TopVerStr.theText = xlList.First().Str;
                            }
                        }
                    }
                    else if (Floor_Rev[1].BeamComp[index1].BeamSpanIndexList.Count == 1)
                    {
                        // With a single span, TopVerStr is taken from beamText2.theStr[0]
                        // directly, without the type and IfMatch filters used above.
                        int index2 = Floor_Rev[1].BeamComp[index1].BeamSpanIndexList[0];
                        Floor_Rev[1].BeamComp[index1].TopVerStr.theText = Floor_Rev[1].BeamSpan_Rev[index2].beamText2.theStr[0];
                        if (Floor_Rev[1].BeamComp[index1].TopVerStr.theText != null)
                        {
                            // Parentheses are removed before the comparison. If the remaining text
                            // equals both the beamText3 and the beamText4 strings, the stripped
                            // text replaces both beamText2's string and TopVerStr, and all three
                            // span texts are hidden. Example: "(X)" with beamText3 and beamText4
                            // both "X" becomes "X".
                            string text1 = Floor_Rev[1].BeamComp[index1].TopVerStr.theText.Replace("(", "");
                            text1 = text1.Replace(")", "");
                            if (text1 == Floor_Rev[1].BeamSpan_Rev[index2].beamText3.theStr[0] &&
                                text1 == Floor_Rev[1].BeamSpan_Rev[index2].beamText4.theStr[0])
                            {
                                Floor_Rev[1].BeamSpan_Rev[index2].beamText2.theStr[0] = text1;
                                Floor_Rev[1].BeamComp[index1].TopVerStr.theText = text1;
                                Floor_Rev[1].BeamSpan_Rev[index2].beamText2.ifShow = false;
                                Floor_Rev[1].BeamSpan_Rev[index2].beamText3.ifShow = false;
                                Floor_Rev[1].BeamSpan_Rev[index2].beamText4.ifShow = false;
                            }
                        }
                    }

                    //进行梁焦点标注组合===============================================
                    int ij = 1;
                    // When boo_Num55 is true, theStr[0] holds the number alone. Otherwise it holds
                    // the number, a space and SecStr, which leaves a trailing space if SecStr is
                    // null.
                    if (beam_001001.boo_Num55)
                    {
                        Floor_Rev[1].BeamComp[index1].BeamText.theStr[0] =
                            Floor_Rev[1].BeamComp[index1].NumStr.theText;
                    }
                    else
                    {
                        Floor_Rev[1].BeamComp[index1].BeamText.theStr[0] =
                            Floor_Rev[1].BeamComp[index1].NumStr.theText + " " + Floor_Rev[1].BeamComp[index1].SecStr.theText;
                    }
                    // ij is the next free line. Each optional part takes the next slot, so later
                    // parts move up when one is missing. At most four more lines are written, so
                    // theStr is indexed up to 4.
                    if (Floor_Rev[1].BeamComp[index1].StrrStr.theText != null)
                    {
                        Floor_Rev[1].BeamComp[index1].BeamText.theStr[ij] = Floor_Rev[1].BeamComp[index1].StrrStr.theText;
                        ij += 1;
                    }

                    // This line is always written, even when TopVerStr is null. A non-null
                    // BotVerStr is joined after a semicolon. Example: top "T" and bottom "B" give
                    // "T;B".
                    if (Floor_Rev[1].BeamComp[index1].BotVerStr.theText == null)
                    {
                        Floor_Rev[1].BeamComp[index1].BeamText.theStr[ij] = Floor_Rev[1].BeamComp[index1].TopVerStr.theText;
                        ij += 1;
                    }
                    else
                    {
                        Floor_Rev[1].BeamComp[index1].BeamText.theStr[ij] = Floor_Rev[1].BeamComp[index1].TopVerStr.theText +
                                ";" + Floor_Rev[1].BeamComp[index1].BotVerStr.theText;
                        ij += 1;
                    }

                    if (Floor_Rev[1].BeamComp[index1].LumVerStr.theText != null)
                    {
                        // When boo_Num5 is true, LumVerStr is shown only if it contains the letter
                        // N. When it is false, any non-null LumVerStr is shown.
                        if (beam_001001.boo_Num5)
                        {
                            if (Floor_Rev[1].BeamComp[index1].LumVerStr.theText != null &&
                                Floor_Rev[1].BeamComp[index1].LumVerStr.theText.Contains("N"))
                            {
                                Floor_Rev[1].BeamComp[index1].BeamText.theStr[ij] = Floor_Rev[1].BeamComp[index1].LumVerStr.theText;
                                ij += 1;
                            }
                        }
                        else
                        {
                            Floor_Rev[1].BeamComp[index1].BeamText.theStr[ij] = Floor_Rev[1].BeamComp[index1].LumVerStr.theText;
                            ij += 1;
                        }
                    }

                    // The elevation line is added only when boo_Num56 is false and LevStr has been
                    // set.
                    if (!beam_001001.boo_Num56)
                    {
                        if (Floor_Rev[1].BeamComp[index1].LevStr.theText != null)
                        {
                            Floor_Rev[1].BeamComp[index1].BeamText.theStr[ij] = Floor_Rev[1].BeamComp[index1].LevStr.theText;
                            ij += 1;
                        }
                    }
                }
                else if (Floor_Rev[1].BeamComp[index1].IfDraw && Floor_Rev[1].BeamComp[index1].MergeTo > 0)
                {
                    //0、编号
                    if (!Floor_Rev[1].BeamComp[index1].IfMirr)
                    {
                        // A merged component writes only theStr[0], copying its master's NumStr as
                        // it stands when this component is reached in extendNum1 order. Its other
                        // lines keep their previous contents. Mirrored copies get str_Num12
                        // appended to the number.
                        Floor_Rev[1].BeamComp[index1].BeamText.theStr[0] =
                            Floor_Rev[1].BeamComp[Floor_Rev[1].BeamComp[index1].MergeTo].NumStr.theText;
                    }
                    else
                    {
                        Floor_Rev[1].BeamComp[index1].BeamText.theStr[0] =
                            Floor_Rev[1].BeamComp[Floor_Rev[1].BeamComp[index1].MergeTo].NumStr.theText +
                            beam_001001.str_Num12;
                    }
                }
            }
        }
    }
}
