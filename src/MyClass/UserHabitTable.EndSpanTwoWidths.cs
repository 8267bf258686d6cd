/*
 * Works out the top bar arrangement for a beam whose span zones have two widths, filling four ref
 * results for the end (tip), the top, the left middle and the right middle with a text, an area
 * and a code. Bar counts are bounded below by a minimum taken from the width and Nfb, and above by
 * how many bars of the list_Num0[diaIndex] diameter fit in one row. The left side is settled
 * first, either by a local search over counts and mixed diameters or by GetUpRein followed by
 * SeatReinAdjust1. The right middle is then derived from the left middle through SeatReinAdjust1
 * or SeatReinAdjust2. The search branches test Str for null to tell whether an earlier step
 * already found an arrangement, so they only run when the results arrive with Str unset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;



namespace MyClass
{
    /// <summary>
    /// 设计些表格需要的数据，大多是构造函数，不再添加类注释
    /// </summary>
    public partial class UserHabitTable : INotifyPropertyChanged
    {
        #region CalMultiUpRein_2
        /// <summary>
        /// Every area check has the same form: pi/4 times the diameter squared times a count,
        /// compared with the required value times 100. The scale of 100 is applied on the
        /// required-value side when comparing and on the area side when finding the surplus.
        /// Diameters come from beam_001001.list_Num0, so diaIndex must be a valid index into that
        /// list. ifXL_tip and ifXL_mid only matter when beam_001001.boo_Num31 is true. The tip, top
        /// and left-middle results are written on the left-width path, and extendStr_mid_R is
        /// written only when the left middle ends up with a Str.
        /// </summary>
        public void CalMultiUpRein_2(int beamWidth_L, int beamWidth_R, double theRein_tip, double theRein_mid_L, double theRein_mid_R, int Type_L, int Type_R, double line_tip, double line_mid, MyProjectInfo.BEAM001001 beam_001001, int diaIndex, int Nfb, ref CMyExtendStr extendStr_tip, ref CMyExtendStr extendStr_top, ref CMyExtendStr extendStr_mid_L, ref CMyExtendStr extendStr_mid_R, bool ifXL_tip = false, bool ifXL_mid = false, int theMinDia = 12, List<int> DiaList = null)//计算多排情况的配筋
        {
            // Lower bound on the bar count, used as the first count tried by the search loops.
            // Example with Nfb 0 and beamWidth_L 300: (300 - 48) / 200.0 = 1.26, the ceiling is 2,
            // and adding 1 gives 3 bars. The subtraction is done in int before the division by a
            // double literal, so the fraction is kept.
            int theMinCount = 0;//最小根数
            // Nfb 0 or 1 divides by 200, Nfb 2 or 3 by 250, and any other value, negative ones
            // included, falls through to 300, which gives the smallest count for the same width.
            if (Nfb == 0 || Nfb == 1)
            {
                theMinCount = (int)Math.Ceiling((beamWidth_L - 48) / 200.0) + 1;//根据抗震等级输入最小根数
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                theMinCount = (int)Math.Ceiling((beamWidth_L - 48) / 250.0) + 1;//根据抗震等级输入最小根数
            }
            else
            {
                theMinCount = (int)Math.Ceiling((beamWidth_L - 48) / 300.0) + 1;//根据抗震等级输入最小根数
            }
            // bool1 and bool2 are class-level flags. Each one raises the count to at least 3 only
            // inside its own width band, and Math.Max means a larger count from the formula above
            // is kept.
            if (bool1)
            {
                if (beamWidth_L >= 250 && beamWidth_L < 300)
                {
                    theMinCount = Math.Max(theMinCount, 3);
                }
            }
            // The band here is 300 up to but not including 350, which overlaps the rule below for
            // widths 321 to 349. There the later rule wins with 4.
            if (bool2)
            {
                if (beamWidth_L >= 300 && beamWidth_L < 350)
                {
                    theMinCount = Math.Max(theMinCount, 3);
                }
            }
            // This rule applies whatever the flags are, so every width over 320 gets at least 4
            // bars.
            if (beamWidth_L > 320)
            {
                theMinCount = Math.Max(theMinCount, 4);
            }
            // theMinValue and the N_mid count built from it are not read anywhere in the rest of
            // the method.
            double theMaxValue = Math.Max(theRein_tip, theRein_mid_L);//跨中下部最大值
            double theMinValue = Math.Min(theRein_tip, theRein_mid_L);//跨中下部最小值
            // N_tip is the count for the larger of the tip and left-middle values. Example:
            // theMaxValue 20 and a 20 diameter give 2000 / 314.16 = 6.37, so the ceiling is 7
            // bars. A zero required value gives 0 bars.
            int N_tip = (int)Math.Ceiling(100 * theMaxValue / (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex]));//实际配筋两个梁端的最大根数
            int N_mid = (int)Math.Ceiling(100 * theMinValue / (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex]));//实际配筋跨中的最小根数
            // Half of N_tip rounded up, but never below theMinCount. With N_tip 7 and theMinCount
            // 3, the ceiling of 3.5 is 4, so the loops start at 4 bars.
            int N_mid_midReal = Math.Max((int)Math.Ceiling(N_tip / 2.0), theMinCount);//实际配筋跨中的实际根数
            double cl_Real1 = 0;//实计净距
            // The edge allowance depends on Type_L. A Type_L other than 1, 2 or 3 leaves it at 0,
            // which lets more bars fit in a row.
            if (Type_L == 1)
            {
                cl_Real1 = 60;
            }
            else if (Type_L == 2)
            {
                cl_Real1 = 78;
            }
            else if (Type_L == 3)
            {
                cl_Real1 = 96;
            }
            // The smaller of two limits for bars per row: one from a clear gap of 30 between bars,
            // one from a pitch of 2.5 diameters. Example with width 250, Type_L 1 and a 20
            // diameter: (250 - 60 + 30) / 50 = 4.4 and (250 - 60 + 30) / 50 = 4.4, so both
            // truncate to 4.
            int theMaxCount_L = Math.Min((int)((beamWidth_L - cl_Real1 + 30) / (beam_001001.list_Num0[diaIndex] + 30)), (int)((beamWidth_L - cl_Real1 + 1.5 * beam_001001.list_Num0[diaIndex]) / (2.5 * beam_001001.list_Num0[diaIndex])));//一排放置根数
            // mg is the smallest diameter the companion bars in the mixed searches may use. It
            // stays 0, meaning no limit beyond theMinDia, unless the right middle needs more steel
            // than the left middle.
            int mg = 0;
            // Only when the right middle needs more than the left is a companion diameter sized
            // for the right-width zone.
            if (theRein_mid_R > theRein_mid_L)
            {
                double cl_Real2 = 0;
                // The right side uses its own allowance table, which differs from the left one for
                // types 2 and 3. An unknown Type_R also leaves 0 here.
                if (Type_R == 1)
                {
                    cl_Real2 = 60;
                }
                else if (Type_R == 2)
                {
                    cl_Real2 = 85;
                }
                else if (Type_R == 3)
                {
                    cl_Real2 = 110;
                }
                int theMaxCount_R = Math.Min((int)((beamWidth_R - cl_Real2 + 30) / (beam_001001.list_Num0[diaIndex] + 30)), (int)((beamWidth_R - cl_Real2 + 1.5 * beam_001001.list_Num0[diaIndex]) / (2.5 * beam_001001.list_Num0[diaIndex])));//一排放置根数
                // Despite its name, this value is a diameter. Take the right-middle demand times
                // 100, subtract the area of theMaxCount_R main bars, split the rest over
                // theMaxCount_R companion bars, and convert that area back to a diameter. If the
                // main bars already cover the demand, the root of a negative number is NaN, no
                // comparison below succeeds, and the fallback after the loop applies.
                double theMaxArea = Math.Sqrt((theRein_mid_R * 100 - 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * theMaxCount_R) / theMaxCount_R / 0.25 / Math.PI);//附加筋的直径
                // Takes the first diameter, in list order, that is at least theMinDia and at least
                // the needed size. Setting i past Count ends the loop at once.
                for (int i = 0; i < beam_001001.list_Num0.Count; i++)
                {
                    if (beam_001001.list_Num0[i] >= theMinDia)
                    {
                        if (beam_001001.list_Num0[i] >= theMaxArea)
                        {
                            mg = beam_001001.list_Num0[i];
                            i = beam_001001.list_Num0.Count + 2;
                        }
                    }
                }
                // If nothing in the list qualified, the main diameter becomes the lower bound for
                // companions.
                if (mg == 0)
                {
                    mg = beam_001001.list_Num0[diaIndex];
                }

            }
            // Case where the left middle needs at least as much as the tip. jdhy picks between two
            // strategies, based on the spacing values and beam_001001 limits.
            if (theRein_mid_L >= theRein_tip)
            {
                // jdhy starts as true and is recomputed in both branches below. Only the spacing
                // test can set it to false.
                bool jdhy = true;
                if (beam_001001.boo_Num31 == true)
                {
                    double line_tip_Temp = line_tip;//宽高比成立时配筋调整到跨中的间距
                    double line_mid_Temp = line_mid;//宽高比成立时配筋调整到梁端的间距
                    // With boo_Num31 set, each spacing flagged by its ifXL parameter is scaled by
                    // 4/3 before the quarter-spacing test, but line_tip itself stays unscaled on
                    // the right-hand side of the comparison.
                    if (ifXL_tip == true)
                    {
                        line_tip_Temp = line_tip * 4.0 / 3;
                    }
                    if (ifXL_mid == true)
                    {
                        line_mid_Temp = line_mid * 4.0 / 3;
                    }
                    // jdhy becomes false only when both quarters plus int_Num20 fall below
                    // line_tip and line_tip also exceeds int_Num36 or 2400. Example without the
                    // 4/3 scaling: line_tip 6000, line_mid 6000, int_Num20 500 gives 1500 + 1500 +
                    // 500 = 3500 < 6000, and 6000 > 2400, so jdhy is false.
                    if (((line_tip_Temp / 4) + (line_mid_Temp / 4) + beam_001001.int_Num20 < line_tip) && (line_tip > beam_001001.int_Num36 || line_tip > 2400))
                    {
                        jdhy = false;
                    }
                    else
                    {
                        jdhy = true;
                    }
                }
                else
                {
                    // Without boo_Num31 the test uses line_tip for both quarters. It then comes
                    // down to int_Num20 < line_tip / 2 together with the same length condition.
                    if ((line_tip / 4) + (line_tip / 4) + beam_001001.int_Num20 < line_tip && (line_tip > beam_001001.int_Num36 || line_tip > 2400))
                    {
                        jdhy = false;
                    }
                    else
                    {
                        jdhy = true;
                    }
                }
                // Strategy in which the left middle is searched on its own and the tip and top are
                // then derived from it.
                if (jdhy == true)
                {
                    // When the left middle governs both sides, a single GetUpRein result is given
                    // to tip, top and left middle alike.
                    if (theRein_mid_L >= theRein_mid_R)
                    {
                        extendStr_top = extendStr_tip = extendStr_mid_L = GetUpRein(beamWidth_L, theRein_mid_L, Type_L, diaIndex, beam_001001, Nfb, null, theMinDia);
                    }
                    else
                    {
                        // The local search only runs when N_tip fits within two rows. Wider
                        // demands go to GetUpRein in the else branch.
                        if (N_tip <= 2 * theMaxCount_L)
                        {
                            // Tries counts from N_mid_midReal upward. If N_mid_midReal already
                            // exceeds theMaxCount_L, the loop body never runs and extendStr_mid_L
                            // keeps whatever it came in with.
                            for (int i = N_mid_midReal; i <= theMaxCount_L; i++)//跨中取得配筋
                            {
                                // First choice: i bars of the main diameter alone, accepted as
                                // soon as their area reaches the demand.
                                if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i >= theRein_mid_L * 100)
                                {
                                    extendStr_mid_L.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString();
                                    extendStr_mid_L.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i;
                                    // The area is cast to int and then integer-divided by 100
                                    // before the required value is subtracted. For example,
                                    // 1256.64 becomes 1256 and then 12. A surplus below int_Num12
                                    // gets code int_Num2; otherwise it gets int_Num9.
                                    if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                    {
                                        extendStr_mid_L.int_Num0 = beam_001001.int_Num2;
                                    }
                                    else
                                    {
                                        extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                    }
                                    // Setting i beyond theMaxCount_L ends the count loop once a
                                    // plain arrangement is found.
                                    i = theMaxCount_L + 2;
                                }
                                else//判断第一种情况  18 + 16/2
                                {
                                    // Companion diameters are tried from int_Num18 steps below
                                    // diaIndex up to diaIndex itself, clamped at index 0. For
                                    // example, diaIndex 5 and int_Num18 2 try indices 3, 4 and 5,
                                    // smallest first if the list is ascending.
                                    for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)//限制范围
                                    {
                                        if (beam_001001.list_Num0[j] >= theMinDia)//判断是否合格
                                        {
                                            if (beam_001001.list_Num0[j] >= mg)
                                            {
                                                // Second choice: i main bars plus 2 companion bars
                                                // of diameter j.
                                                if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2 >= theRein_mid_L * 100)
                                                {
                                                    if (j == diaIndex)
                                                    {
                                                        // When the companion has the main diameter, the text
                                                        // gives the total count followed by the split. For
                                                        // example, i = 4 with a 20 diameter gives "6",
                                                        // GradeStr, "20 4/2". The area uses i + 2 bars, and
                                                        // the code is int_Num4.
                                                        extendStr_mid_L.Str = (i + 2).ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + " " + i.ToString() + "/2";
                                                        extendStr_mid_L.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * (i + 2);
                                                        if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                                        {
                                                            extendStr_mid_L.int_Num0 = beam_001001.int_Num4;
                                                        }
                                                        else
                                                        {
                                                            extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // With a different companion diameter, the text
                                                        // lists the main bars, then "/2" and the companion
                                                        // diameter. The area adds both groups, and the code
                                                        // is int_Num5.
                                                        extendStr_mid_L.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + "/2" + GradeStr + beam_001001.list_Num0[j].ToString();
                                                        extendStr_mid_L.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2;
                                                        if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                                        {
                                                            extendStr_mid_L.int_Num0 = beam_001001.int_Num5;
                                                        }
                                                        else
                                                        {
                                                            extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                                        }
                                                    }
                                                    // Ends the j loop after the first companion diameter
                                                    // that works.
                                                    j = diaIndex + 2;
                                                }
                                            }
                                        }
                                    }
                                    // Third choice, tried only if the 2-companion search found
                                    // nothing: i main bars plus k companions, with k from 3 up to
                                    // i. When i is below 3, this search does nothing.
                                    if (extendStr_mid_L.Str == null)//判断第二种情况  18 + 16/2 + 4
                                    {
                                        for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)//限制范围
                                        {
                                            if (beam_001001.list_Num0[j] >= theMinDia)
                                            {
                                                if (beam_001001.list_Num0[j] >= mg)
                                                {
                                                    // k never exceeds i, so the companion group is never
                                                    // larger than the main group.
                                                    for (int k = 3; k <= i; k++)
                                                    {
                                                        if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k >= theRein_mid_L * 100)
                                                        {
                                                            if (j == diaIndex)
                                                            {
                                                                // Same text layout as the 2-companion form, but with
                                                                // k in place of 2. The codes are int_Num6 for a
                                                                // same-diameter companion and int_Num7 for a
                                                                // different one.
                                                                extendStr_mid_L.Str = (i + k).ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + " " + i.ToString() + "/" + k.ToString();
                                                                extendStr_mid_L.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * (i + k);
                                                                if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                                                {
                                                                    extendStr_mid_L.int_Num0 = beam_001001.int_Num6;
                                                                }
                                                                else
                                                                {
                                                                    extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                extendStr_mid_L.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + "/" + k.ToString() + GradeStr + beam_001001.list_Num0[j].ToString();
                                                                extendStr_mid_L.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k;
                                                                if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                                                {
                                                                    extendStr_mid_L.int_Num0 = beam_001001.int_Num7;
                                                                }
                                                                else
                                                                {
                                                                    extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                                                }
                                                            }
                                                            // Both assignments push past their loop bounds. k is
                                                            // limited by i, which is at most theMaxCount_L, so
                                                            // theMaxCount_L + 2 ends it.
                                                            k = theMaxCount_L + 2;
                                                            j = diaIndex + 2;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // If a mixed arrangement was found with room to spare in the
                                    // row, the loop stops here and the plain arrangement with the
                                    // fewest main bars that covers the demand is considered in its
                                    // place.
                                    if (extendStr_mid_L.Str != null && i < theMaxCount_L)//当两位数加时，根数增加
                                    {
                                        i = theMaxCount_L + 2;
                                        // Example: demand 13 with a 20 diameter gives 1300 /
                                        // 314.16 = 4.14, so intNum is 5, an area of 1570.80.
                                        double num = theRein_mid_L * 100 / (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex]);
                                        int intNum = (int)Math.Ceiling(num);
                                        if (intNum <= theMaxCount_L)
                                        {
                                            // The plain arrangement replaces the mixed one if its
                                            // area is no larger, or if both areas truncate to the
                                            // same whole hundred. A plain arrangement always gets
                                            // code int_Num2 or int_Num9.
                                            if (intNum * 0.25 * Math.PI * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] <= extendStr_mid_L.dou_num0 || (int)(intNum * 0.25 * Math.PI * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] / 100.0) == (int)(extendStr_mid_L.dou_num0 / 100.0))//取根数大，不出现当两位数加时，根数增加
                                            {
                                                extendStr_mid_L.Str = intNum.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString();
                                                extendStr_mid_L.dou_num0 = intNum * 0.25 * Math.PI * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex];
                                                if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                                {
                                                    extendStr_mid_L.int_Num0 = beam_001001.int_Num2;
                                                }
                                                else
                                                {
                                                    extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                                }
                                            }
                                        }
                                    }
                                    else if (extendStr_tip.Str != null)//满足跨中非加强区的两位数加时，根数增加
                                    {
                                        // This stops the count loop once the tip result holds a
                                        // Str, even if no left-middle arrangement was found at
                                        // this count.
                                        i = theMaxCount_L + 2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Demands beyond two rows are handed to GetUpRein for the left middle.
                            extendStr_mid_L = GetUpRein(beamWidth_L, theRein_mid_L, Type_L, diaIndex, beam_001001, Nfb, null, theMinDia);
                        }
                        // Tip and top are derived from the left-middle result by SeatReinAdjust1,
                        // using the left-middle demand rather than theRein_tip. This call runs
                        // even when the local search left Str unset.
                        extendStr_top = extendStr_tip = SeatReinAdjust1(extendStr_mid_L, beamWidth_L, theRein_mid_L, Type_L, beam_001001, Nfb);
                    }
                }
                else
                {
                    // Strategy for jdhy false. If N_tip fits in one row and the left middle
                    // governs, one GetUpRein result is used for all three.
                    if (N_tip <= theMaxCount_L && theRein_mid_L >= theRein_mid_R)
                    {
                        extendStr_top = extendStr_tip = extendStr_mid_L = GetUpRein(beamWidth_L, theRein_mid_L, Type_L, diaIndex, beam_001001, Nfb, null, theMinDia);
                    }
                    else if (N_tip <= 2 * theMaxCount_L && N_tip > 1)
                    {
                        // Runs only when N_tip fits in two rows and is more than 1. Unlike the
                        // jdhy branch, finding a plain left-middle arrangement does not stop this
                        // loop. It ends only once the tip also finds a match at the same count.
                        for (int i = N_mid_midReal; i <= theMaxCount_L; i++)//跨中取得配筋
                        {
                            // Within this loop, the plain choice is reassigned at every count that
                            // satisfies it, so the left middle always reflects the count of the
                            // current iteration.
                            if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i >= theRein_mid_L * 100)
                            {
                                extendStr_mid_L.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString();
                                extendStr_mid_L.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i;
                                if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                {
                                    extendStr_mid_L.int_Num0 = beam_001001.int_Num2;
                                }
                                else
                                {
                                    extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                }
                            }
                            else//判断第一种情况  18 + 16/2
                            {
                                for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)//限制范围
                                {
                                    if (beam_001001.list_Num0[j] >= theMinDia)//判断是否合格
                                    {
                                        if (beam_001001.list_Num0[j] >= mg)
                                        {
                                            if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2 >= theRein_mid_L * 100)
                                            {
                                                if (j == diaIndex)
                                                {
                                                    extendStr_mid_L.Str = (i + 2).ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + " " + i.ToString() + "/2";
                                                    extendStr_mid_L.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * (i + 2);
                                                    if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                                    {
                                                        extendStr_mid_L.int_Num0 = beam_001001.int_Num4;
                                                    }
                                                    else
                                                    {
                                                        extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                                    }
                                                }
                                                else
                                                {
                                                    extendStr_mid_L.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + "/2" + GradeStr + beam_001001.list_Num0[j].ToString();
                                                    extendStr_mid_L.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2;
                                                    if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                                    {
                                                        extendStr_mid_L.int_Num0 = beam_001001.int_Num5;
                                                    }
                                                    else
                                                    {
                                                        extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                                    }
                                                }
                                                j = diaIndex + 2;
                                            }
                                        }
                                    }
                                }
                                if (extendStr_mid_L.Str == null)//判断第二种情况  18 + 16/2 + 4
                                {
                                    for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)//限制范围
                                    {
                                        if (beam_001001.list_Num0[j] >= theMinDia)
                                        {
                                            if (beam_001001.list_Num0[j] >= mg)
                                            {
                                                for (int k = 3; k <= i; k++)
                                                {
                                                    if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k >= theRein_mid_L * 100)
                                                    {
                                                        if (j == diaIndex)
                                                        {
                                                            extendStr_mid_L.Str = (i + k).ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + " " + i.ToString() + "/" + k.ToString();
                                                            extendStr_mid_L.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * (i + k);
                                                            if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                                            {
                                                                extendStr_mid_L.int_Num0 = beam_001001.int_Num6;
                                                            }
                                                            else
                                                            {
                                                                extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            extendStr_mid_L.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + "/" + k.ToString() + GradeStr + beam_001001.list_Num0[j].ToString();
                                                            extendStr_mid_L.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k;
                                                            if ((int)extendStr_mid_L.dou_num0 / 100 - theRein_mid_L < beam_001001.int_Num12)
                                                            {
                                                                extendStr_mid_L.int_Num0 = beam_001001.int_Num7;
                                                            }
                                                            else
                                                            {
                                                                extendStr_mid_L.int_Num0 = beam_001001.int_Num9;
                                                            }
                                                        }
                                                        k = theMaxCount_L + 2;
                                                        j = diaIndex + 2;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Once the left middle has an arrangement, the tip is searched with
                            // the same count i, using the same three choices as above but checked
                            // against theRein_tip.
                            if (extendStr_mid_L.Str != null)//跨中满足
                            {
                                // The code is assigned by the same rule as for the left middle,
                                // but here the surplus is measured against theRein_tip.
                                if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i >= theRein_tip * 100)
                                {
                                    extendStr_tip.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString();
                                    extendStr_tip.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i;
                                    if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                    {
                                        extendStr_tip.int_Num0 = beam_001001.int_Num2;
                                    }
                                    else
                                    {
                                        extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                    }
                                }
                                else//判断第一种情况  18 + 16/2
                                {
                                    for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)//限制范围
                                    {
                                        if (beam_001001.list_Num0[j] >= theMinDia)//判断是否合格
                                        {
                                            if (beam_001001.list_Num0[j] >= mg)
                                            {
                                                if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2 >= theRein_tip * 100)
                                                {
                                                    if (j == diaIndex)
                                                    {
                                                        extendStr_tip.Str = (i + 2).ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + " " + i.ToString() + "/2";
                                                        extendStr_tip.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * (i + 2);
                                                        if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                                        {
                                                            extendStr_tip.int_Num0 = beam_001001.int_Num4;
                                                        }
                                                        else
                                                        {
                                                            extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        extendStr_tip.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + "/2" + GradeStr + beam_001001.list_Num0[j].ToString();
                                                        extendStr_tip.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2;
                                                        if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                                        {
                                                            extendStr_tip.int_Num0 = beam_001001.int_Num5;
                                                        }
                                                        else
                                                        {
                                                            extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                                        }
                                                    }
                                                    j = diaIndex + 2;
                                                }
                                            }
                                        }
                                    }
                                    // The fallback searches for either result run only while its
                                    // Str is still null. A result found at an earlier count is
                                    // therefore not searched again, although the plain and
                                    // 2-companion checks can still overwrite it.
                                    if (extendStr_tip.Str == null)//判断第二种情况  18 + 16/2 + 4
                                    {
                                        for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)//限制范围
                                        {
                                            if (beam_001001.list_Num0[j] >= theMinDia)
                                            {
                                                if (beam_001001.list_Num0[j] >= mg)
                                                {
                                                    for (int k = 3; k <= i; k++)
                                                    {
                                                        if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k >= theRein_tip * 100)
                                                        {
                                                            if (j == diaIndex)
                                                            {
                                                                extendStr_tip.Str = (i + k).ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + " " + i.ToString() + "/" + k.ToString();
                                                                extendStr_tip.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * (i + k);
                                                                if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                                                {
                                                                    extendStr_tip.int_Num0 = beam_001001.int_Num6;
                                                                }
                                                                else
                                                                {
                                                                    extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                extendStr_tip.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + "/" + k.ToString() + GradeStr + beam_001001.list_Num0[j].ToString();
                                                                extendStr_tip.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k;
                                                                if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                                                {
                                                                    extendStr_tip.int_Num0 = beam_001001.int_Num7;
                                                                }
                                                                else
                                                                {
                                                                    extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                                                }
                                                            }
                                                            k = theMaxCount_L + 2;
                                                            j = diaIndex + 2;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // When the tip is settled, the top gets only a text of i plain
                                // main bars. Its area and code are left as they were, and the loop
                                // ends.
                                if (extendStr_tip.Str != null)//满足
                                {
                                    extendStr_top.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString();
                                    i = theMaxCount_L + 2;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Demands that do not fit the conditions above go to GetUpRein for the
                        // left middle. Tip and top then come from SeatReinAdjust1, this time with
                        // theRein_tip.
                        extendStr_mid_L = GetUpRein(beamWidth_L, theRein_mid_L, Type_L, diaIndex, beam_001001, Nfb, null, theMinDia);
                        extendStr_top = extendStr_tip = SeatReinAdjust1(extendStr_mid_L, beamWidth_L, theRein_tip, Type_L, beam_001001, Nfb);
                    }
                }
            }
            else
            {
                // Case where the tip needs more than the left middle. If the tip also covers the
                // right middle, it is found first by GetUpRein and the others are derived from it.
                if (theRein_tip >= theRein_mid_R)
                {
                    extendStr_tip = GetUpRein(beamWidth_L, theRein_tip, Type_L, diaIndex, beam_001001, Nfb, null, theMinDia);
                    if (extendStr_tip.Str != null)
                    {
                        // The derivation is skipped when GetUpRein leaves Str null, so top and
                        // left middle then keep their incoming values.
                        extendStr_top = extendStr_mid_L = SeatReinAdjust1(extendStr_tip, beamWidth_L, theRein_mid_L, Type_L, beam_001001, Nfb);
                    }
                }
                else
                {
                    // The right middle needs more than the tip, so the tip is searched locally
                    // within two rows, using the same three choices as the left-middle loop in the
                    // jdhy branch.
                    if (N_tip <= 2 * theMaxCount_L)
                    {
                        // If N_mid_midReal exceeds theMaxCount_L, the tip keeps its incoming
                        // value. The derivation below still runs on that value.
                        for (int i = N_mid_midReal; i <= theMaxCount_L; i++)//跨中取得配筋
                        {
                            if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i >= theRein_tip * 100)
                            {
                                extendStr_tip.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString();
                                extendStr_tip.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i;
                                if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                {
                                    extendStr_tip.int_Num0 = beam_001001.int_Num2;
                                }
                                else
                                {
                                    extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                }
                                // A plain tip arrangement ends the loop straight away.
                                i = theMaxCount_L + 2;
                            }
                            else//判断第一种情况  18 + 16/2
                            {
                                for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)//限制范围
                                {
                                    if (beam_001001.list_Num0[j] >= theMinDia)//判断是否合格
                                    {
                                        if (beam_001001.list_Num0[j] >= mg)
                                        {
                                            if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2 >= theRein_tip * 100)
                                            {
                                                if (j == diaIndex)
                                                {
                                                    extendStr_tip.Str = (i + 2).ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + " " + i.ToString() + "/2";
                                                    extendStr_tip.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * (i + 2);
                                                    if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                                    {
                                                        extendStr_tip.int_Num0 = beam_001001.int_Num4;
                                                    }
                                                    else
                                                    {
                                                        extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                                    }
                                                }
                                                else
                                                {
                                                    extendStr_tip.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + "/2" + GradeStr + beam_001001.list_Num0[j].ToString();
                                                    extendStr_tip.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2;
                                                    if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                                    {
                                                        extendStr_tip.int_Num0 = beam_001001.int_Num5;
                                                    }
                                                    else
                                                    {
                                                        extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                                    }
                                                }
                                                j = diaIndex + 2;
                                            }
                                        }
                                    }
                                }
                                if (extendStr_tip.Str == null)//判断第二种情况  18 + 16/2 + 4
                                {
                                    for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)//限制范围
                                    {
                                        if (beam_001001.list_Num0[j] >= theMinDia)
                                        {
                                            if (beam_001001.list_Num0[j] >= mg)
                                            {
                                                for (int k = 3; k <= i; k++)
                                                {
                                                    if (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k >= theRein_tip * 100)
                                                    {
                                                        if (j == diaIndex)
                                                        {
                                                            extendStr_tip.Str = (i + k).ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + " " + i.ToString() + "/" + k.ToString();
                                                            extendStr_tip.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * (i + k);
                                                            if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                                            {
                                                                extendStr_tip.int_Num0 = beam_001001.int_Num6;
                                                            }
                                                            else
                                                            {
                                                                extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            extendStr_tip.Str = i.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString() + "/" + k.ToString() + GradeStr + beam_001001.list_Num0[j].ToString();
                                                            extendStr_tip.dou_num0 = 0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] * i + 0.7853981633974483 * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k;
                                                            if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                                            {
                                                                extendStr_tip.int_Num0 = beam_001001.int_Num7;
                                                            }
                                                            else
                                                            {
                                                                extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                                            }
                                                        }
                                                        k = theMaxCount_L + 2;
                                                        j = diaIndex + 2;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Same preference for a plain arrangement as in the left-middle
                                // loop. It is applied only when a mixed tip arrangement was found
                                // below the row limit.
                                if (extendStr_tip.Str != null && i < theMaxCount_L)//当两位数加时，根数增加
                                {
                                    i = theMaxCount_L + 2;
                                    double num = theRein_tip * 100 / (0.7853981633974483 * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex]);
                                    int intNum = (int)Math.Ceiling(num);
                                    if (intNum <= theMaxCount_L)
                                    {
                                        if (intNum * 0.25 * Math.PI * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] <= extendStr_tip.dou_num0 || (int)(intNum * 0.25 * Math.PI * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex] / 100.0) == (int)(extendStr_tip.dou_num0 / 100.0))//取根数大，不出现当两位数加时，根数增加
                                        {
                                            extendStr_tip.Str = intNum.ToString() + GradeStr + beam_001001.list_Num0[diaIndex].ToString();
                                            extendStr_tip.dou_num0 = intNum * 0.25 * Math.PI * beam_001001.list_Num0[diaIndex] * beam_001001.list_Num0[diaIndex];
                                            if ((int)extendStr_tip.dou_num0 / 100 - theRein_tip < beam_001001.int_Num12)
                                            {
                                                extendStr_tip.int_Num0 = beam_001001.int_Num2;
                                            }
                                            else
                                            {
                                                extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                            }
                                        }
                                    }
                                }
                                else if (extendStr_tip.Str != null)//满足跨中非加强区的
                                {
                                    // A tip found at the row limit also ends the loop.
                                    i = theMaxCount_L + 2;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Beyond two rows, GetUpRein gives the tip, which is then passed through
                        // SeatReinAdjust1 with the tip demand.
                        extendStr_tip = GetUpRein(beamWidth_L, theRein_tip, Type_L, diaIndex, beam_001001, Nfb, null, theMinDia);
                        extendStr_top = extendStr_tip = SeatReinAdjust1(extendStr_tip, beamWidth_L, theRein_tip, Type_L, beam_001001, Nfb);
                    }
                    // This runs after both sub-branches. It derives the top and left middle from
                    // the tip using the left-middle demand, so in the GetUpRein path it replaces
                    // the top assigned just above.
                    extendStr_top = extendStr_mid_L = SeatReinAdjust1(extendStr_tip, beamWidth_L, theRein_mid_L, Type_L, beam_001001, Nfb);
                }
            }
            #region 右侧配筋
            // The right middle is always derived from the left-middle result, and only if that
            // result has a Str. Otherwise extendStr_mid_R keeps the value the caller passed in.
            if (theRein_mid_R > theRein_mid_L)
            {
                if (extendStr_mid_L.Str != null)
                {
                    // A right middle needing more than the left goes through SeatReinAdjust2,
                    // which also receives theMinDia.
                    extendStr_mid_R = SeatReinAdjust2(extendStr_mid_L, beamWidth_R, theRein_mid_R, Type_R, beam_001001, Nfb, theMinDia);

                }
            }
            else if (theRein_mid_R == theRein_mid_L)
            {
                if (extendStr_mid_L.Str != null)
                {
                    // Equal demands take the same SeatReinAdjust2 call as the larger-demand case.
                    extendStr_mid_R = SeatReinAdjust2(extendStr_mid_L, beamWidth_R, theRein_mid_R, Type_R, beam_001001, Nfb, theMinDia);
                }
            }
            else
            {
                if (extendStr_mid_L.Str != null)
                {
                    // A right middle needing less than the left uses SeatReinAdjust1 instead,
                    // which receives no theMinDia.
                    extendStr_mid_R = SeatReinAdjust1(extendStr_mid_L, beamWidth_R, theRein_mid_R, Type_R, beam_001001, Nfb);
                }
            }
            #endregion



        }
        #endregion
    }
}
