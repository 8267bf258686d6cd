/*
 * Chooses top-bar layouts for adjoining beam segments. Each layout is a bar count and a diameter
 * from beam_001001.list_Num0, written as text with GradeStr between them, and sized so its total
 * bar area (π·d²/4 per bar) reaches a required value that the code multiplies by 100 before
 * comparing. CalMultiUpRein_4 and CalMultiUpRein_5 write their answers through ref CMyExtendStr
 * arguments. They fall back on GetUpRein for one layout shared by several positions, and on
 * SeatReinAdjust1 or SeatReinAdjust2 to derive an outer layout from an inner one. The class fields
 * bool1, bool2 and GradeStr are read along the way.
 */
using MyClass;
using MyProjectInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Forms;


namespace MyClass
{
    public partial class UserHabitTable : INotifyPropertyChanged
    {
        /// <summary>
        /// Sizes the layouts for three segments: left (beamWidth_L), middle (beamWidth_M) and right
        /// (beamWidth_R). theRein_L_R and theRein_R_L are the inner needs, and theRein_L_L and
        /// theRein_R_R the outer ones. Simple cases copy one GetUpRein result into extendStr_M,
        /// extendStr_L_R and extendStr_R_L and return at once, leaving extendStr_L_L and
        /// extendStr_R_R untouched. The remaining cases build inner layouts from a continuous count
        /// of theMaxDia bars plus extra bars, then derive the outer layouts at the end. On those
        /// paths the Str == null tests assume the incoming extendStr_L_R has no Str yet.
        /// </summary>
        public void CalMultiUpRein_4(int beamWidth_L, int beamWidth_M, int beamWidth_R,

            double theRein_L_L, double theRein_L_R, double theRein_R_L, double theRein_R_R,
            int Type_L_L, int Type_L_R, int Type_R_L, int Type_R_R,
            double line_L, double line_M, double line_R,
            BEAM001001 beam_001001, int diaIndex, int Nfb,
            ref CMyExtendStr extendStr_L_L, ref CMyExtendStr extendStr_L_R,
            ref CMyExtendStr extendStr_M,
            ref CMyExtendStr extendStr_R_L, ref CMyExtendStr extendStr_R_R,
            bool ifXL_L = false, bool ifXL_R = false,
            int theMinDia = 12, List<int> DiaList = null)
        {
            // Lowest bar count allowed for the middle width: ceil((width − 48) / spacing) + 1,
            // where the spacing depends on Nfb. Example: width 300 with Nfb 0 gives 252/200 =
            // 1.26, ceil 2, plus 1 = 3.
            int minNumAdjustByDis = 0;

            // Nfb 0–1 uses spacing 200 and Nfb 2–3 uses 250. Any other value, including negatives,
            // uses 300, which gives the smallest floor.
            if (Nfb == 0 || Nfb == 1)
            {
                minNumAdjustByDis = (int)Math.Ceiling((beamWidth_M - 48) / 200d) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                minNumAdjustByDis = (int)Math.Ceiling((beamWidth_M - 48) / 250d) + 1;
            }
            else
            {
                minNumAdjustByDis = (int)Math.Ceiling((beamWidth_M - 48) / 300d) + 1;
            }

            // When bool1 is set, widths in [250, 300) need at least 3 bars. For example, width 260
            // with Nfb 4 would otherwise give ceil(212/300) + 1 = 2.
            if (bool1 && (250 <= beamWidth_M && beamWidth_M < 300))
            {
                minNumAdjustByDis = Math.Max(minNumAdjustByDis, 3);
            }

            if (bool2 && (300 <= beamWidth_M && beamWidth_M < 350))
            {
                minNumAdjustByDis = Math.Max(minNumAdjustByDis, 3);
            }

            // Widths above 320 need at least 4 bars. Width 340 with Nfb 0 gives ceil(292/200) + 1
            // = 3 from the formula, which this raises to 4.
            if (beamWidth_M > 320)
            {
                minNumAdjustByDis = Math.Max(minNumAdjustByDis, 4);
            }

            // diaIndex must be a valid index into list_Num0. That entry is the main diameter used
            // for every continuous bar below.
            int theMaxDia = beam_001001.list_Num0[diaIndex];
            // The larger inner need governs the shared continuous bars. The smaller one is only
            // used to size the lighter side on the long-middle-span path.
            double theMax_LR = Math.Max(theRein_L_R, theRein_R_L);
            double theMin_LR = Math.Min(theRein_L_R, theRein_R_L);

            // Plain bar count for the larger need. Example: theMax_LR 20 with 25 mm bars gives
            // 2000 / 490.87 = 4.07, rounded up to 5. n_Min then becomes max(ceil(5/2) = 3, the
            // width floor), so the continuous bars can carry at least about half the plain count.
            int n_LR = (int)Math.Ceiling(100 * theMax_LR / (Math.PI / 4 * theMaxDia * theMaxDia));
            int n_RL = (int)Math.Ceiling(100 * theMin_LR / (Math.PI / 4 * theMaxDia * theMaxDia));
            int n_Min = Math.Max((int)Math.Ceiling(n_LR / 2d), minNumAdjustByDis);

            // Side allowance subtracted from the middle width for the larger inner type: 60, 78 or
            // 96. Any type other than 1–3 leaves it at 0.
            double theMaxType = 0;
            if (Math.Max(Type_L_R, Type_R_L) == 1) { theMaxType = 60; }
            else if (Math.Max(Type_L_R, Type_R_L) == 2) { theMaxType = 78; }
            else if (Math.Max(Type_L_R, Type_R_L) == 3) { theMaxType = 96; }

            // Most bars of theMaxDia that fit the middle width, as the lower of two spacing
            // estimates, truncated. Example: width 300, type 1, d 25 gives (300 − 60 + 30)/55 =
            // 4.91 and (240 + 37.5)/62.5 = 4.44, so 4 bars.
            int n_MaxByWidth = (int)Math.Min((beamWidth_M - theMaxType + 30) / (theMaxDia + 30), (beamWidth_M - theMaxType + 1.5 * theMaxDia) / (2.5 * theMaxDia));


            // Despite its name, extPercent ends up holding a bar diameter. It is the smallest size
            // the extra bars may use, and the searches below skip any smaller list entry.
            int extPercent = 0;
            double ext_theDia_End = 0;
            bool boo_CalEnd = false;

            // When the left outer need exceeds both inner needs, this estimates the extra-bar
            // diameter needed if the shortfall were spread over as many extra bars as the left
            // width allows. Example: theRein_L_L 30, d 25 and 4 end bars give (3000 − 1963.5)/4 =
            // 259.1 mm² per bar, which is a diameter of about 18.2.
            if (theRein_L_L > theMax_LR)
            {
                double nowType = 0;
                // The outer ends use allowances of 60, 85 and 110, which differ from the 78 and 96
                // used for the middle width.
                if (Type_L_L == 1) { nowType = 60; }
                else if (Type_L_L == 2) { nowType = 85; }
                else if (Type_L_L == 3) { nowType = 110; }
                int n_MaxByWidth_End = (int)Math.Min((beamWidth_L - nowType + 30) / (theMaxDia + 30), (beamWidth_L - nowType + 1.5 * theMaxDia) / (2.5 * theMaxDia));

                // If the width allows no bar, the division by zero yields a non-number or
                // infinity. A non-number fails every >= test in the scan below, so the theMaxDia
                // fallback applies.
                ext_theDia_End = Math.Sqrt((theRein_L_L * 100 - (Math.PI / 4) * (theMaxDia * theMaxDia) * n_MaxByWidth_End) / n_MaxByWidth_End / 0.25 / Math.PI);
            }

            // The right outer need only counts when it also exceeds the left outer need. Math.Max
            // then keeps whichever end asks for the thicker extra bar.
            if (theRein_R_R > theMax_LR && theRein_R_R > theRein_L_L)
            {
                double nowType = 0;
                if (Type_R_R == 1) { nowType = 60; }
                else if (Type_R_R == 2) { nowType = 85; }
                else if (Type_R_R == 3) { nowType = 110; }
                int n_MaxByWidth_End = (int)Math.Min((beamWidth_R - nowType + 30) / (theMaxDia + 30), (beamWidth_R - nowType + 1.5 * theMaxDia) / (2.5 * theMaxDia));

                ext_theDia_End = Math.Max(ext_theDia_End,
                    Math.Sqrt((theRein_R_R * 100 - (Math.PI / 4) * (theMaxDia * theMaxDia) * n_MaxByWidth_End) / n_MaxByWidth_End / 0.25 / Math.PI));
            }

            // Takes the first list entry, in list order, that is at least theMinDia and at least
            // the estimated end diameter. Setting i past Count ends the scan. If no outer need
            // exceeded the inner ones, ext_theDia_End is still 0 and the first entry at or above
            // theMinDia is taken.
            for (int i = 0; i < beam_001001.list_Num0.Count; i++)
            {
                if (beam_001001.list_Num0[i] < theMinDia)
                {
                    continue;
                }
                if (beam_001001.list_Num0[i] >= ext_theDia_End)
                {
                    extPercent = beam_001001.list_Num0[i];
                    i = beam_001001.list_Num0.Count + 2;
                }
            }

            // No qualifying entry was found, so the extra bars may be no smaller than the main
            // diameter.
            if (extPercent == 0)
            {
                extPercent = theMaxDia;
            }



            // boo_CalEnd stays true for short middle spans and selects the first path below. It
            // becomes false when the span is long enough that quarter-lengths from both ends plus
            // int_Num20 still fit inside it.
            boo_CalEnd = true;
            // When boo_Num29 is set, each quarter-length is measured from the longer of the middle
            // span and the neighbour. A neighbour flagged by ifXL_L or ifXL_R is first stretched
            // by 4/3.
            if (beam_001001.boo_Num29)
            {
                double line_L_Get = line_L;
                double line_R_Get = line_R;

                if (ifXL_L)
                {
                    line_L_Get = 4 * line_L / 3;
                }

                if (ifXL_R)
                {
                    line_R_Get = 4 * line_R / 3;
                }

                // Example: line_M 6000 with both neighbours 4000 gives 1500 + 1500 + int_Num20.
                // Below 6000 this marks a long span, since 6000 also exceeds 2400. The second test
                // amounts to line_M > min(int_Num36, 2400).
                if ((Math.Max(line_L_Get, line_M) / 4 + Math.Max(line_R_Get, line_M) / 4 + beam_001001.int_Num20 < line_M)
                    && (line_M > beam_001001.int_Num36 || line_M > 2400))
                {
                    boo_CalEnd = false;
                }
            }
            else
            {
                // Without neighbours the first test reduces to line_M/2 + int_Num20 < line_M, that
                // is line_M > 2·int_Num20.
                if ((line_M / 4 + line_M / 4 + beam_001001.int_Num20 < line_M)
                    && (line_M > beam_001001.int_Num36 || line_M > 2400))
                {
                    boo_CalEnd = false;
                }
            }

            if (boo_CalEnd)
            {
                // Neither outer need exceeds the inner maximum, so one layout serves the middle
                // and both inner sides. The return skips the outer-end adjustment at the bottom.
                if (theMax_LR >= theRein_L_L && theMax_LR >= theRein_R_R)
                {
                    extendStr_M = extendStr_R_L = extendStr_L_R = GetUpRein(beamWidth_M, theMax_LR, Math.Max(Type_L_R, Type_R_L),
                        diaIndex, beam_001001, Nfb, null, theMinDia);
                    return;
                }
                else
                {
                    // At most twice the bars that fit the width are needed. The loop tries
                    // continuous counts i from n_Min upward, each time first alone and then with
                    // extra bars, and stops at the first i that covers theMax_LR.
                    if (n_LR <= 2 * n_MaxByWidth)
                    {
                        for (int i = n_Min; i <= n_MaxByWidth; i++)
                        {
                            // i plain bars are enough. All three strings get the same text, while
                            // dou_num0 and int_Num0 are set only on the inner sides.
                            if (0.25 * Math.PI * theMaxDia * theMaxDia * i >= theMax_LR * 100)
                            {
                                extendStr_M.Str = extendStr_L_R.Str = extendStr_R_L.Str = i.ToString() + (GradeStr) + theMaxDia.ToString();
                                extendStr_L_R.dou_num0 = extendStr_R_L.dou_num0 = 0.25 * Math.PI * theMaxDia * theMaxDia * i;

                                // The cast applies before the division, so the area is cut to
                                // whole hundreds. For example, 2454.37 becomes 24, and minus a
                                // need of 20 leaves a surplus of 4. That surplus is tested against
                                // int_Num12 to pick between int_Num2 and int_Num9.
                                if ((int)extendStr_L_R.dou_num0 / 100 - theRein_L_R < beam_001001.int_Num12)
                                {
                                    extendStr_L_R.int_Num0 = beam_001001.int_Num2;
                                }
                                else
                                {
                                    extendStr_L_R.int_Num0 = beam_001001.int_Num9;
                                }

                                if ((int)extendStr_R_L.dou_num0 / 100 - theRein_R_L < beam_001001.int_Num12)
                                {
                                    extendStr_R_L.int_Num0 = beam_001001.int_Num2;
                                }
                                else
                                {
                                    extendStr_R_L.int_Num0 = beam_001001.int_Num9;
                                }

                                // Pushing i past n_MaxByWidth ends the count loop.
                                i = n_MaxByWidth + 2;
                            }
                            else
                            {
                                // Extra-bar candidates run from int_Num18 entries below diaIndex
                                // up to diaIndex, clamped at index 0. Entries below theMinDia or
                                // below extPercent are skipped.
                                for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)
                                {
                                    if (beam_001001.list_Num0[j] < theMinDia)
                                    {
                                        continue;
                                    }
                                    if (beam_001001.list_Num0[j] < extPercent)
                                    {
                                        continue;
                                    }
                                    // Tries i continuous bars plus exactly two extra bars of
                                    // list_Num0[j].
                                    if (0.25 * Math.PI * theMaxDia * theMaxDia * i + 0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2 >= theMax_LR * 100)
                                    {
                                        // When the extra bars share the main diameter, the text
                                        // gives the total and the split. For example, i = 3 gives
                                        // "5", GradeStr, "25 3/2", and the area counts i + 2 bars.
                                        // int_Num4 marks this form when the surplus is small.
                                        if (j == diaIndex)
                                        {
                                            extendStr_L_R.Str = extendStr_R_L.Str = (i + 2).ToString() + (GradeStr) + theMaxDia.ToString() + " "
                                                + i.ToString() + "/2";
                                            extendStr_L_R.dou_num0 = extendStr_R_L.dou_num0 = 0.25 * Math.PI * theMaxDia * theMaxDia * (i + 2);

                                            if ((int)extendStr_L_R.dou_num0 / 100 - theRein_L_R < beam_001001.int_Num12)
                                            {
                                                extendStr_L_R.int_Num0 = beam_001001.int_Num4;
                                            }
                                            else
                                            {
                                                extendStr_L_R.int_Num0 = beam_001001.int_Num9;
                                            }

                                            if ((int)extendStr_R_L.dou_num0 / 100 - theRein_R_L < beam_001001.int_Num12)
                                            {
                                                extendStr_R_L.int_Num0 = beam_001001.int_Num4;
                                            }
                                            else
                                            {
                                                extendStr_R_L.int_Num0 = beam_001001.int_Num9;
                                            }
                                        }
                                        else
                                        {
                                            // Extra bars of another diameter are written as i main
                                            // bars "/2" followed by the second diameter. int_Num5
                                            // marks this form when the surplus is small.
                                            extendStr_L_R.Str = extendStr_R_L.Str = i.ToString() + (GradeStr) + theMaxDia.ToString() + "/2"
                                                + (GradeStr) + beam_001001.list_Num0[j].ToString();
                                            extendStr_L_R.dou_num0 = extendStr_R_L.dou_num0 =
                                                0.25 * Math.PI * theMaxDia * theMaxDia * i +
                                                0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2;

                                            if ((int)extendStr_L_R.dou_num0 / 100 - theRein_L_R < beam_001001.int_Num12)
                                            {
                                                extendStr_L_R.int_Num0 = beam_001001.int_Num5;
                                            }
                                            else
                                            {
                                                extendStr_L_R.int_Num0 = beam_001001.int_Num9;
                                            }

                                            if ((int)extendStr_R_L.dou_num0 / 100 - theRein_R_L < beam_001001.int_Num12)
                                            {
                                                extendStr_R_L.int_Num0 = beam_001001.int_Num5;
                                            }
                                            else
                                            {
                                                extendStr_R_L.int_Num0 = beam_001001.int_Num9;
                                            }
                                        }
                                        // Ends the j loop at the first diameter that works, so the
                                        // smallest qualifying index in range wins.
                                        j = diaIndex + 2;

                                    }
                                }
                                // Two extra bars were not enough. This retries with k extra bars,
                                // from 3 up to i, so extras never outnumber the continuous bars.
                                // The forms are marked with int_Num6 or int_Num7.
                                if (extendStr_L_R.Str == null)
                                {
                                    for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)
                                    {
                                        if (beam_001001.list_Num0[j] < theMinDia)
                                        {
                                            continue;
                                        }

                                        if (beam_001001.list_Num0[j] < extPercent)
                                        {
                                            continue;
                                        }

                                        for (int k = 3; k <= i; k++)
                                        {
                                            if (0.25 * Math.PI * theMaxDia * theMaxDia * i + 0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k >= theMax_LR * 100)
                                            {
                                                if (j == diaIndex)
                                                {
                                                    extendStr_L_R.Str = extendStr_R_L.Str = (i + k).ToString() + (GradeStr) + theMaxDia.ToString() + " "
                                                        + i.ToString() + "/" + k.ToString();
                                                    extendStr_L_R.dou_num0 = extendStr_R_L.dou_num0 = 0.25 * Math.PI * theMaxDia * theMaxDia * (i + k);

                                                    if ((int)extendStr_L_R.dou_num0 / 100 - theRein_L_R < beam_001001.int_Num12)
                                                    {
                                                        extendStr_L_R.int_Num0 = beam_001001.int_Num6;
                                                    }
                                                    else
                                                    {
                                                        extendStr_L_R.int_Num0 = beam_001001.int_Num9;
                                                    }

                                                    if ((int)extendStr_R_L.dou_num0 / 100 - theRein_R_L < beam_001001.int_Num12)
                                                    {
                                                        extendStr_R_L.int_Num0 = beam_001001.int_Num6;
                                                    }
                                                    else
                                                    {
                                                        extendStr_R_L.int_Num0 = beam_001001.int_Num9;
                                                    }
                                                }
                                                else
                                                {
                                                    extendStr_L_R.Str = extendStr_R_L.Str = i.ToString() + (GradeStr) + theMaxDia.ToString() + "/" + k.ToString()
                                                        + (GradeStr) + beam_001001.list_Num0[j].ToString();
                                                    extendStr_L_R.dou_num0 = extendStr_R_L.dou_num0 =
                                                        0.25 * Math.PI * theMaxDia * theMaxDia * i +
                                                        0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k;
                                                    if ((int)extendStr_L_R.dou_num0 / 100 - theRein_L_R < beam_001001.int_Num12)
                                                    {
                                                        extendStr_L_R.int_Num0 = beam_001001.int_Num7;
                                                    }
                                                    else
                                                    {
                                                        extendStr_L_R.int_Num0 = beam_001001.int_Num9;
                                                    }

                                                    if ((int)extendStr_R_L.dou_num0 / 100 - theRein_R_L < beam_001001.int_Num12)
                                                    {
                                                        extendStr_R_L.int_Num0 = beam_001001.int_Num7;
                                                    }
                                                    else
                                                    {
                                                        extendStr_R_L.int_Num0 = beam_001001.int_Num9;
                                                    }
                                                }
                                                // Both assignments push past their bounds; k ≤ i ≤
                                                // n_MaxByWidth means n_MaxByWidth + 2 always ends
                                                // the k loop.
                                                k = n_MaxByWidth + 2;
                                                j = diaIndex + 2;
                                            }
                                        }
                                    }
                                }

                                // A mixed layout was found before the width limit. The loop stops
                                // and midspan takes the inner layout. The code then checks whether
                                // n2 plain bars of theMaxDia would do as well.
                                if (extendStr_L_R.Str != null && i < n_MaxByWidth)
                                {
                                    i = n_MaxByWidth + 2;
                                    extendStr_M = extendStr_L_R;
                                    // n1 rounded up recomputes the plain count that n_LR holds.
                                    double n1 = theMax_LR * 100 / (Math.PI * theMaxDia * theMaxDia / 4);

                                    int n2 = (int)Math.Ceiling(n1);

                                    // Example: width 300, type 1, d 25 and need 20 give
                                    // n_MaxByWidth 4 and n2 5. The plain layout does not fit, so
                                    // continue ends the loop (i is already past the bound) and the
                                    // mixed "5…25 3/2" layout is kept.
                                    if (n2 > n_MaxByWidth)
                                    {
                                        continue;
                                    }

                                    // Plain bars replace the mixed layout when their area is no
                                    // larger, or equal once both are cut to whole hundreds. The
                                    // second test absorbs rounding, such as 5 bars against 3 + 2
                                    // bars of the same diameter.
                                    if (n2 * 0.25 * Math.PI * theMaxDia * theMaxDia <= extendStr_L_R.dou_num0 || (int)(n2 * 0.25 * Math.PI * theMaxDia * theMaxDia / 100) == (int)(extendStr_L_R.dou_num0 / 100))
                                    {
                                        // When the plain layout is chosen, midspan shares the
                                        // extendStr_L_R object, so it takes the same string and area.
                                        extendStr_M.Str = extendStr_L_R.Str = extendStr_R_L.Str = n2.ToString() + (GradeStr) + theMaxDia.ToString();
                                        extendStr_L_R.dou_num0 = extendStr_R_L.dou_num0 = n2 * 0.25 * Math.PI * theMaxDia * theMaxDia;

                                        if ((int)extendStr_L_R.dou_num0 / 100 - theRein_L_R < beam_001001.int_Num12)
                                        {
                                            extendStr_L_R.int_Num0 = beam_001001.int_Num2;
                                        }
                                        else
                                        {
                                            extendStr_L_R.int_Num0 = beam_001001.int_Num9;
                                        }

                                        if ((int)extendStr_R_L.dou_num0 / 100 - theRein_R_L < beam_001001.int_Num12)
                                        {
                                            extendStr_R_L.int_Num0 = beam_001001.int_Num2;
                                        }
                                        else
                                        {
                                            extendStr_R_L.int_Num0 = beam_001001.int_Num9;
                                        }
                                    }
                                }
                                else if (extendStr_L_R.Str != null)
                                {
                                    extendStr_M = extendStr_L_R;
                                    i = n_MaxByWidth + 2;
                                }

                            }
                        }
                    }
                    else
                    {
                        // Too many bars for even twice the width capacity, so all three positions
                        // take one GetUpRein result and skip the outer adjustment.
                        extendStr_M = extendStr_R_L = extendStr_L_R = GetUpRein(beamWidth_M, theMax_LR, Math.Max(Type_L_R, Type_R_L),
                            diaIndex, beam_001001, Nfb, null, theMinDia);
                        return;
                    }
                }
            }
            else
            {
                // Long middle span. If the plain count fits and no outer need exceeds the inner
                // maximum, one GetUpRein result serves all three positions.
                if (n_LR <= n_MaxByWidth && theMax_LR >= theRein_L_L && theMax_LR >= theRein_R_R)
                {
                    extendStr_M = extendStr_R_L = extendStr_L_R = GetUpRein(beamWidth_M, theMax_LR, Math.Max(Type_L_R, Type_R_L),
                        diaIndex, beam_001001, Nfb, null, theMinDia);
                    return;
                }
                else if (n_LR <= (2 * n_MaxByWidth) && n_LR > 1)
                {
                    // Two layouts are built here: one for the larger inner need and one for the
                    // smaller. They share the same continuous count i, which later becomes the
                    // midspan layout.
                    CMyExtendStr extendStr_L_R_END = new CMyExtendStr();
                    CMyExtendStr extendStr_R_L_END = new CMyExtendStr();
                    for (int i = n_Min; i <= n_MaxByWidth; i++)
                    {
                        // Unlike the short-span path, finding a plain layout here does not end the
                        // loop. Control goes on to size the lighter side with the same i.
                        if (0.25 * Math.PI * theMaxDia * theMaxDia * i >= theMax_LR * 100)
                        {
                            extendStr_L_R_END.Str = i.ToString() + (GradeStr) + theMaxDia.ToString();
                            extendStr_L_R_END.dou_num0 = 0.25 * Math.PI * theMaxDia * theMaxDia * i;


                            // The surplus is measured against theMax_LR rather than a named side,
                            // because either inner side may end up with this layout.
                            if ((int)extendStr_L_R_END.dou_num0 / 100 - theMax_LR < beam_001001.int_Num12)
                            {
                                extendStr_L_R_END.int_Num0 = beam_001001.int_Num2;
                            }
                            else
                            {
                                extendStr_L_R_END.int_Num0 = beam_001001.int_Num9;
                            }
                        }
                        else
                        {
                            // Same extra-bar search as in the short-span path: two extras first,
                            // then k extras. Candidates are again limited to diameters at least
                            // theMinDia and extPercent.
                            for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)
                            {
                                if (beam_001001.list_Num0[j] < theMinDia)
                                {
                                    continue;
                                }

                                if (beam_001001.list_Num0[j] < extPercent)
                                {
                                    continue;
                                }
                                if (0.25 * Math.PI * theMaxDia * theMaxDia * i + 0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2 >= theMax_LR * 100)
                                {
                                    if (j == diaIndex)
                                    {
                                        extendStr_L_R_END.Str = (i + 2).ToString() + (GradeStr) + theMaxDia.ToString() + " "
                                            + i.ToString() + "/2";
                                        extendStr_L_R_END.dou_num0 = 0.25 * Math.PI * theMaxDia * theMaxDia * (i + 2);

                                        if ((int)extendStr_L_R_END.dou_num0 / 100 - theMax_LR < beam_001001.int_Num12)
                                        {
                                            extendStr_L_R_END.int_Num0 = beam_001001.int_Num4;
                                        }
                                        else
                                        {
                                            extendStr_L_R_END.int_Num0 = beam_001001.int_Num9;
                                        }
                                    }
                                    else
                                    {
                                        extendStr_L_R_END.Str = i.ToString() + (GradeStr) + theMaxDia.ToString() + "/2"
                                            + (GradeStr) + beam_001001.list_Num0[j].ToString();
                                        extendStr_L_R_END.dou_num0 =
                                            0.25 * Math.PI * theMaxDia * theMaxDia * i +
                                            0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2;


                                        if ((int)extendStr_L_R_END.dou_num0 / 100 - theMax_LR < beam_001001.int_Num12)
                                        {
                                            extendStr_L_R_END.int_Num0 = beam_001001.int_Num5;
                                        }
                                        else
                                        {
                                            extendStr_L_R_END.int_Num0 = beam_001001.int_Num9;
                                        }
                                    }
                                    j = diaIndex + 2;

                                }
                            }
                            if (extendStr_L_R_END.Str == null)
                            {
                                for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)
                                {
                                    if (beam_001001.list_Num0[j] < theMinDia)
                                    {
                                        continue;
                                    }
                                    if (beam_001001.list_Num0[j] < extPercent)
                                    {
                                        continue;
                                    }

                                    for (int k = 3; k <= i; k++)
                                    {
                                        if (0.25 * Math.PI * theMaxDia * theMaxDia * i + 0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k >= theMax_LR * 100)
                                        {
                                            if (j == diaIndex)
                                            {
                                                extendStr_L_R_END.Str = (i + k).ToString() + (GradeStr) + theMaxDia.ToString() + " "
                                                    + i.ToString() + "/" + k.ToString();
                                                extendStr_L_R_END.dou_num0 = 0.25 * Math.PI * theMaxDia * theMaxDia * (i + k);

                                                if ((int)extendStr_L_R_END.dou_num0 / 100 - theMax_LR < beam_001001.int_Num12)
                                                {
                                                    extendStr_L_R_END.int_Num0 = beam_001001.int_Num6;
                                                }
                                                else
                                                {
                                                    extendStr_L_R_END.int_Num0 = beam_001001.int_Num9;
                                                }
                                            }
                                            else
                                            {
                                                extendStr_L_R_END.Str = i.ToString() + (GradeStr) + theMaxDia.ToString() + "/" + k.ToString()
                                                    + (GradeStr) + beam_001001.list_Num0[j].ToString();
                                                extendStr_L_R_END.dou_num0 =
                                                    0.25 * Math.PI * theMaxDia * theMaxDia * i +
                                                    0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k;

                                                if ((int)extendStr_L_R_END.dou_num0 / 100 - theMax_LR < beam_001001.int_Num12)
                                                {
                                                    extendStr_L_R_END.int_Num0 = beam_001001.int_Num7;
                                                }
                                                else
                                                {
                                                    extendStr_L_R_END.int_Num0 = beam_001001.int_Num9;
                                                }
                                            }
                                            // Ends both the k and j loops once a layout meets the
                                            // larger need.
                                            k = n_MaxByWidth + 2;
                                            j = diaIndex + 2;

                                        }
                                    }
                                }
                            }
                        }

                        // Once the heavier side is covered with i continuous bars, the lighter
                        // side is sized against theMin_LR using the same i. Its plain, two-extra
                        // and k-extra tries are in the same order.
                        if (extendStr_L_R_END.Str != null)
                        {
                            if (0.25 * Math.PI * theMaxDia * theMaxDia * i >= theMin_LR * 100)
                            {
                                extendStr_R_L_END.Str = i.ToString() + (GradeStr) + theMaxDia.ToString();
                                extendStr_R_L_END.dou_num0 = 0.25 * Math.PI * theMaxDia * theMaxDia * i;
                                if ((int)extendStr_R_L_END.dou_num0 / 100 - theMin_LR < beam_001001.int_Num12)
                                {
                                    extendStr_R_L_END.int_Num0 = beam_001001.int_Num2;
                                }
                                else
                                {
                                    extendStr_R_L_END.int_Num0 = beam_001001.int_Num9;
                                }
                            }
                            else
                            {
                                // These candidates and their order match the heavier-side search.
                                // The same i therefore yields a lighter layout with the same or
                                // fewer extras.
                                for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)
                                {
                                    if (beam_001001.list_Num0[j] < theMinDia)
                                    {
                                        continue;
                                    }

                                    if (beam_001001.list_Num0[j] < extPercent)
                                    {
                                        continue;
                                    }
                                    if (0.25 * Math.PI * theMaxDia * theMaxDia * i + 0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2 >= theMin_LR * 100)
                                    {
                                        if (j == diaIndex)
                                        {
                                            extendStr_R_L_END.Str = (i + 2).ToString() + (GradeStr) + theMaxDia.ToString() + " "
                                                + i.ToString() + "/2";
                                            extendStr_R_L_END.dou_num0 = 0.25 * Math.PI * theMaxDia * theMaxDia * (i + 2);

                                            if ((int)extendStr_R_L_END.dou_num0 / 100 - theMin_LR < beam_001001.int_Num12)
                                            {
                                                extendStr_R_L_END.int_Num0 = beam_001001.int_Num4;
                                            }
                                            else
                                            {
                                                extendStr_R_L_END.int_Num0 = beam_001001.int_Num9;
                                            }
                                        }
                                        else
                                        {
                                            extendStr_R_L_END.Str = i.ToString() + (GradeStr) + theMaxDia.ToString() + "/2"
                                                + (GradeStr) + beam_001001.list_Num0[j].ToString();
                                            extendStr_R_L_END.dou_num0 =
                                                0.25 * Math.PI * theMaxDia * theMaxDia * i +
                                                0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * 2;
                                            if ((int)extendStr_R_L_END.dou_num0 / 100 - theMin_LR < beam_001001.int_Num12)
                                            {
                                                extendStr_R_L_END.int_Num0 = beam_001001.int_Num5;
                                            }
                                            else
                                            {
                                                extendStr_R_L_END.int_Num0 = beam_001001.int_Num9;
                                            }
                                        }
                                        j = diaIndex + 2;

                                    }
                                }

                                if (extendStr_R_L_END.Str == null)
                                {
                                    for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)
                                    {
                                        if (beam_001001.list_Num0[j] < theMinDia)
                                        {
                                            continue;
                                        }
                                        if(beam_001001.list_Num0[j]<extPercent)
                                        {
                                            continue;
                                        }

                                        for (int k = 3; k <= i; k++)
                                        {
                                            if (0.25 * Math.PI * theMaxDia * theMaxDia * i + 0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k >= theMin_LR * 100)
                                            {
                                                if (j == diaIndex)
                                                {
                                                    extendStr_R_L_END.Str = (i + k).ToString() + (GradeStr) + theMaxDia.ToString() + " "
                                                        + i.ToString() + "/" + k.ToString();
                                                    extendStr_R_L_END.dou_num0 = 0.25 * Math.PI * theMaxDia * theMaxDia * (i + k);

                                                    if ((int)extendStr_R_L_END.dou_num0 / 100 - theMin_LR < beam_001001.int_Num12)
                                                    {
                                                        extendStr_R_L_END.int_Num0 = beam_001001.int_Num6;
                                                    }
                                                    else
                                                    {
                                                        extendStr_R_L_END.int_Num0 = beam_001001.int_Num9;
                                                    }
                                                }
                                                else
                                                {
                                                    extendStr_R_L_END.Str = i.ToString() + (GradeStr) + theMaxDia.ToString() + "/" + k.ToString()
                                                        + (GradeStr) + beam_001001.list_Num0[j].ToString();
                                                    extendStr_R_L_END.dou_num0 =
                                                        0.25 * Math.PI * theMaxDia * theMaxDia * i +
                                                        0.25 * Math.PI * beam_001001.list_Num0[j] * beam_001001.list_Num0[j] * k;
                                                    if ((int)extendStr_R_L_END.dou_num0 / 100 - theMin_LR < beam_001001.int_Num12)
                                                    {
                                                        extendStr_R_L_END.int_Num0 = beam_001001.int_Num7;
                                                    }
                                                    else
                                                    {
                                                        extendStr_R_L_END.int_Num0 = beam_001001.int_Num9;
                                                    }
                                                }
                                                k = n_MaxByWidth + 2;
                                                j = diaIndex + 2;
                                            }
                                        }
                                    }
                                }
                            }
                            // Midspan gets only the i continuous bars as text. Its dou_num0 and
                            // int_Num0 stay as the caller passed them. Pushing i past the bound
                            // ends the loop.
                            if (extendStr_R_L_END.Str != null)
                            {
                                extendStr_M.Str = i.ToString() + (GradeStr) + theMaxDia.ToString();
                                i = n_MaxByWidth + 2;
                            }
                        }
                    }
                    // The side with the larger inner need takes the layout sized for theMax_LR,
                    // and a tie gives it to the left. These assignments replace both ref values
                    // even if no layout was found.
                    if (theRein_L_R >= theRein_R_L)
                    {
                        extendStr_L_R = extendStr_L_R_END;
                        extendStr_R_L = extendStr_R_L_END;
                    }
                    else
                    {
                        extendStr_R_L = extendStr_L_R_END;
                        extendStr_L_R = extendStr_R_L_END;
                    }
                }
                else
                {
                    // Falls back to one GetUpRein result for midspan and both inner sides,
                    // skipping the outer adjustment.
                    extendStr_M = extendStr_R_L = extendStr_L_R = GetUpRein(beamWidth_M, theMax_LR, Math.Max(Type_L_R, Type_R_L),
                        diaIndex, beam_001001, Nfb, null, theMinDia);
                    return;
                }
            }


            // Reached only from the two paths above that did not return. An outer need at or above
            // its inner neighbour goes to SeatReinAdjust2 with theMinDia, and a smaller one to
            // SeatReinAdjust1 without it.
            if (theRein_L_L > theRein_L_R)
            {
                extendStr_L_L = SeatReinAdjust2(extendStr_L_R, beamWidth_L, theRein_L_L, Type_L_L, beam_001001, Nfb, theMinDia);
            }
            else if (theRein_L_L == theRein_L_R)
            {
                extendStr_L_L = SeatReinAdjust2(extendStr_L_R, beamWidth_L, theRein_L_L, Type_L_L, beam_001001, Nfb, theMinDia);
            }
            else
            {
                extendStr_L_L = SeatReinAdjust1(extendStr_L_R, beamWidth_L, theRein_L_L, Type_L_L, beam_001001, Nfb);
            }

            // The right end follows the same rule, based on extendStr_R_L.
            if (theRein_R_R > theRein_R_L)
            {
                extendStr_R_R = SeatReinAdjust2(extendStr_R_L, beamWidth_R, theRein_R_R, Type_R_R, beam_001001, Nfb, theMinDia);
            }
            else if (theRein_R_R == theRein_R_L)
            {
                extendStr_R_R = SeatReinAdjust2(extendStr_R_L, beamWidth_R, theRein_R_R, Type_R_R, beam_001001, Nfb, theMinDia);
            }
            else
            {
                extendStr_R_R = SeatReinAdjust1(extendStr_R_L, beamWidth_R, theRein_R_R, Type_R_R, beam_001001, Nfb);
            }

        }

        /// <summary>
        /// Handles one width with three needs (left, middle, right) and five output positions. The
        /// position with the largest need, with ties going to left and then middle, gets a
        /// GetUpRein layout that is shared with the middle positions. The other ends are derived
        /// from it with SeatReinAdjust1.
        /// </summary>
        public void CalMultiUpRein_5(int beamWidth, double theRein_L, double theRein_M, double theRein_R,
            int Type_L, int Type_M, int Type_R, double line_L, double line_M_L, double line_M_R, double line_R,
            BEAM001001 beam_001001, int diaIndex, int Nfb,

            ref CMyExtendStr extendStr_L, ref CMyExtendStr extendStr_M_L, ref CMyExtendStr extendStr_M, ref CMyExtendStr extendStr_M_R,
            ref CMyExtendStr extendStr_R,
            int theMinDia = 12, List<int> DiaList = null)
        {
            // Same width floor as the three-segment method, computed from the single beamWidth.
            int minNumAdjustByDis = 0;

            if (Nfb == 0 || Nfb == 1)
            {
                minNumAdjustByDis = (int)Math.Ceiling((beamWidth - 48) / 200d) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                minNumAdjustByDis = (int)Math.Ceiling((beamWidth - 48) / 250d) + 1;
            }
            else
            {
                minNumAdjustByDis = (int)Math.Ceiling((beamWidth - 48) / 300d) + 1;
            }

            if (bool1 && (250 <= beamWidth && beamWidth < 300))
            {
                minNumAdjustByDis = Math.Max(minNumAdjustByDis, 3);
            }

            if (bool2 && (300 <= beamWidth && beamWidth < 350))
            {
                minNumAdjustByDis = Math.Max(minNumAdjustByDis, 3);
            }

            if (beamWidth > 320)
            {
                minNumAdjustByDis = Math.Max(minNumAdjustByDis, 4);
            }

            // theMax_LR and theMin_LR here span all three needs, not just two sides.
            int theMaxDia = beam_001001.list_Num0[diaIndex];
            double theMax_LR = Math.Max(theRein_L, theRein_R);
            theMax_LR = Math.Max(theMax_LR, theRein_M);
            double theMin_LR = Math.Min(theRein_L, theRein_R);
            theMin_LR = Math.Min(theMin_LR, theRein_M);
            int n_LR = (int)Math.Ceiling(100 * theMax_LR / (Math.PI / 4 * theMaxDia * theMaxDia));
            int n_RL = (int)Math.Ceiling(100 * theMin_LR / (Math.PI / 4 * theMaxDia * theMaxDia));
            int n_Min = Math.Max((int)Math.Ceiling(n_LR / 2d), minNumAdjustByDis);

            double theMaxType = 0;

            // The largest raw type, 1 to 3, is what gets passed to GetUpRein. Its mapped allowance
            // of 60, 78 or 96 only feeds the width capacity.
            int theMaxType2 = Math.Max(Type_L, Type_M);
            theMaxType2 = Math.Max(theMaxType2, Type_R);
            if (theMaxType2 == 1) { theMaxType = 60; }
            else if (theMaxType2 == 2) { theMaxType = 78; }
            else if (theMaxType2 == 3) { theMaxType = 96; }

            int n_MaxByWidth = (int)Math.Min((beamWidth - theMaxType + 30) / (theMaxDia + 30), (beamWidth - theMaxType + 1.5 * theMaxDia) / (2.5 * theMaxDia));

            int extPercent = 0;





            if (extPercent == 0)
            {
                // Left holds the largest need. Left and all three middle positions take the
                // GetUpRein result, and right is derived from left.
                if (theRein_L >= theRein_M && theRein_L >= theRein_R)
                {
                    extendStr_M_R = extendStr_M = extendStr_M_L = extendStr_L = GetUpRein(beamWidth, theMax_LR, theMaxType2,
                        diaIndex, beam_001001, Nfb, null, theMinDia);
                    extendStr_R = SeatReinAdjust1(extendStr_L, beamWidth, theRein_R, Type_R, beam_001001, Nfb);

                }
                else if (theRein_M >= theRein_L && theRein_M >= theRein_R)
                {
                    // Middle holds the largest need and left is below it. The three middle
                    // positions share the layout, and both ends are derived from extendStr_M.
                    extendStr_M_R = extendStr_M = extendStr_M_L = GetUpRein(beamWidth, theMax_LR, theMaxType2,
                        diaIndex, beam_001001, Nfb, null, theMinDia);
                    extendStr_L = SeatReinAdjust1(extendStr_M, beamWidth, theRein_L, Type_L, beam_001001, Nfb);
                    extendStr_R = SeatReinAdjust1(extendStr_M, beamWidth, theRein_R, Type_R, beam_001001, Nfb);

                }
                else
                {
                    // Right holds the strictly largest need. Right and the middle positions share
                    // the layout, and left is derived from right.
                    extendStr_M_R = extendStr_M_L = extendStr_M = extendStr_R = GetUpRein(beamWidth, theMax_LR, theMaxType2,
                        diaIndex, beam_001001, Nfb, null, theMinDia);

                    extendStr_L = SeatReinAdjust1(extendStr_R, beamWidth, theRein_L, Type_L, beam_001001, Nfb);

                }
            }
        }

        public void CalMultiUpRein_6(int beamWidth_L, int beamWidth_M1, int beamWidth_M2, int beamWidth_R,

            double theRein_L_L, double theRein_L_R, double theRein_M_L, double theRein_M_R, double theRein_R_L, double theRein_R_R,
            int Type_L_L, int Type_L_R, int Type_M_L, int Type_M_R, int Type_R_L, int Type_R_R,
            double line_L, double line_M1, double line_M2, double line_R, BEAM001001 beam_001001, 
            int diaIndex, int Nfb,

            ref CMyExtendStr extendStr_L_L, ref CMyExtendStr extendStr_L_R,
            ref CMyExtendStr extendStr_Top_L, ref CMyExtendStr extendStr_M_L, ref CMyExtendStr extendStr_M_R, ref CMyExtendStr extendStr_Top_R,
            ref CMyExtendStr extendStr_R_L, ref CMyExtendStr extendStr_R_R,
            int theMinDia = 12, List<int> DiaList = null)
        {
        }
    }
}
