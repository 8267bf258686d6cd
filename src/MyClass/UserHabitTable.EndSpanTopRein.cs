/*
 * Chooses top bar layouts for a beam's end (tip) and middle (mid) zones and writes them into three
 * ref outputs: tip, mid and top. It first derives a minimum bar count from the width and Nfb, and
 * a per-row bar capacity from the width, Type and main diameter. When mid needs at least as much
 * steel as tip, all three outputs either get one shared GetUpRein result or come from a search
 * over two-row layouts. Otherwise the zone with the larger requirement is sized first and
 * SeatReinAdjust1 derives the rest. Each result carries label text in Str, total bar area in
 * dou_num0 and a code from beam_001001 in int_Num0.
 */
using MyClass;
using MyProjectInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MyClass
{
    public partial class UserHabitTable : INotifyPropertyChanged
    {

        /// <summary>
        /// Requirements are compared with bar areas after multiplying them by 100, so theRein_tip
        /// and theRein_mid must use that scale. The two-row search writes through Str, dou_num0 and
        /// int_Num0 on the ref outputs. A null Str on them is read as "no layout found yet", so
        /// each must be non-null on entry. diaIndex must be a valid index into DiaList, or into
        /// beam_001001.list_Num0 when DiaList is null.
        /// </summary>
        public void CalMultiUpRein_1(int beamWidth, double theRein_tip, double theRein_mid, int Type, double line_tip, double line_mid, BEAM001001 beam_001001, int diaIndex, int Nfb, ref CMyExtendStr extendStr_tip, ref CMyExtendStr extendStr_top, ref CMyExtendStr extendStr_mid, bool ifXL_tip = false, bool ifXL_mid = false, int theMinDia = 12, List<int> DiaList = null)
        {
            int minBars = 0;
            // The divisor widens as Nfb grows: 200 for Nfb 0 or 1, 250 for 2 or 3, and 300 for any
            // other value, including negatives.
            if (Nfb == 0 || Nfb == 1)
            {
                // Example: beamWidth 300 gives ceil(252 / 200) + 1 = 2 + 1 = 3 bars.
                minBars = (int)Math.Ceiling((beamWidth - 48) / 200d) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)
            {
                minBars = (int)Math.Ceiling((beamWidth - 48) / 250d) + 1;
            }
            else
            {
                minBars = (int)Math.Ceiling((beamWidth - 48) / 300d) + 1;
            }
            // The two instance flags can only raise minBars to 3, and only inside their own width
            // bands.
            if (bool1 && beamWidth >= 250 && beamWidth < 300)
            {
                minBars = Math.Max(minBars, 3);
            }
            if (bool2 && beamWidth >= 300 && beamWidth < 350)
            {
                minBars = Math.Max(minBars, 3);
            }
            // Widths above 320 need at least 4 bars, whatever Nfb gave.
            if (beamWidth > 320)
            {
                minBars = Math.Max(minBars, 4);
            }
            // Only the local parameter is replaced, so the caller's list reference is unchanged.
            if (DiaList == null)
            {
                DiaList = beam_001001.list_Num0;
            }
            // The main diameter sets both the per-row capacity and the area of one bar.
            // 0.7853981633974483 is π/4, so π/4·d² below is one bar's cross-section area.
            int mainDia = DiaList[diaIndex];
            // Only the larger requirement decides how many bars are needed and whether they fit in
            // one row.
            double maxRein = Math.Max(theRein_tip, theRein_mid);
            double theRein = Math.Min(theRein_tip, theRein_mid);
            // Example: maxRein 20 and mainDia 20 give 2000 / 314.16 = 6.37, rounded up to 7 bars.
            int barsForMax = (int)Math.Ceiling(100d * maxRein / (0.7853981633974483 * mainDia * mainDia));
            int barsForMin = (int)Math.Ceiling(100d * theRein / (0.7853981633974483 * mainDia * mainDia));
            // The two-row search starts at half the bars needed for the larger requirement,
            // rounded up, but never below minBars. Example: 7 bars gives ceil(3.5) = 4.
            int startCount = Math.Max((int)Math.Ceiling(barsForMax / 2d), minBars);
            // A Type other than 1, 2 or 3 leaves sideCover at 0, which gives the widest rows.
            double sideCover = 0.0;
            if (Type == 1)
            {
                sideCover = 60.0;
            }
            else if (Type == 2)
            {
                sideCover = 78.0;
            }
            else if (Type == 3)
            {
                sideCover = 96.0;
            }

            // Capacity is the smaller of two spacing formulas. Example: beamWidth 300, Type 1 and
            // mainDia 20 give (300 - 60 + 30) / 50 = 5.4 from both, so maxPerRow is 5.
            int maxPerRow = Math.Min((int)((beamWidth - sideCover + 30.0) / (mainDia + 30)), (int)((beamWidth - sideCover + 1.5 * mainDia) / (2.5 * mainDia)));
            // When mid needs at least as much as tip, mid governs and tip is fitted from the same
            // main bars. Otherwise the else branch at the end handles the mirror case.
            if (theRein_mid >= theRein_tip)
            {
                // sameForAll stays true unless the length test below finds room between the zones.
                // A true value gives all three outputs one layout.
                bool sameForAll = true;
                double tipLength;
                double midLength;
                // With boo_Num29 set, the test uses both lengths, each scaled by 4/3 when its ifXL
                // flag is set.
                if (beam_001001.boo_Num29)

                {
                    tipLength = line_tip;
                    midLength = line_mid;
                    if (ifXL_tip)
                    {
                        tipLength = 4d * line_tip / 3d;
                    }
                    if (ifXL_mid)
                    {
                        midLength = 4d * line_mid / 3d;
                    }
                    // The zones are treated separately only if a quarter of each length plus
                    // int_Num20 still fits in line_tip, and line_tip is also over int_Num36 or
                    // over 2400.
                    if (tipLength / 4.0 + midLength / 4.0 + beam_001001.int_Num20 < line_tip && (line_tip > beam_001001.int_Num36 || line_tip > 2400.0))
                    {
                        sameForAll = false;
                    }
                }
                else
                {
                    // Without boo_Num29, only line_tip enters the test. The ifXL flags and
                    // line_mid have no effect here.
                    if (line_tip / 4.0 + line_tip / 4.0 + beam_001001.int_Num20 < line_tip && (line_tip > beam_001001.int_Num36 || line_tip > 2400.0))
                    {
                        sameForAll = false;
                    }
                }

                // All three outputs get the result sized for theRein_mid, which is the larger
                // requirement on this branch.
                if (sameForAll)
                {
                    extendStr_mid = (extendStr_tip = (extendStr_top = GetUpRein(beamWidth, theRein_mid, Type, diaIndex, beam_001001, Nfb, null, theMinDia)));
                }
                else if (barsForMax <= maxPerRow)
                {
                    // If every bar needed for the larger requirement fits in one row, one shared
                    // layout is kept even though the zones could differ.
                    extendStr_mid = (extendStr_tip = (extendStr_top = GetUpRein(beamWidth, theRein_mid, Type, diaIndex, beam_001001, Nfb, null, theMinDia)));
                }
                else if (barsForMax > maxPerRow && barsForMax <= maxPerRow * 2)
                {
                    // This branch covers layouts that need more than one row but at most two. Each
                    // i is a candidate count of continuous main bars, tried in rising order until
                    // both mid and tip find a layout.
                    for (int i = startCount; i <= maxPerRow; i++)
                    {
                        // The first choice is i main bars alone. After it come two bars of another
                        // diameter, then three or more.
                        if ((double)i * (0.7853981633974483 * (double)(mainDia * mainDia)) >= theRein_mid * 100.0)
                        {
                            extendStr_mid.Str = i.ToString() + GradeStr + mainDia;
                            extendStr_mid.dou_num0 = (double)i * (0.7853981633974483 * (double)(mainDia * mainDia));
                            // (int) then integer division by 100 truncates the excess check.
                            // Example: area 2199.1 becomes 2199 / 100 = 21, so a requirement of 20
                            // gives an excess of 1. int_Num9 is used whenever the excess reaches
                            // int_Num12.
                            if (((int)extendStr_mid.dou_num0) / 100 - theRein_mid < (double)beam_001001.int_Num12)
                            {
                                extendStr_mid.int_Num0 = beam_001001.int_Num2;
                            }
                            else
                            {
                                extendStr_mid.int_Num0 = beam_001001.int_Num9;
                            }
                        }
                        else
                        {
                            // The candidates for added bars are the diameters from int_Num18
                            // places below diaIndex up to diaIndex, clamped at index 0. Any
                            // candidate below theMinDia is skipped.
                            for (int j = Math.Max(diaIndex - beam_001001.int_Num18, 0); j <= diaIndex; j++)
                            {
                                if (DiaList[j] >= theMinDia)
                                {
                                    if ((double)i * (0.7853981633974483 * (double)(mainDia * mainDia)) + 0.7853981633974483 * (double)(DiaList[j] * DiaList[j]) * 2.0 >= theRein_mid * 100.0)
                                    {
                                        // If the added bars share the main diameter, the label
                                        // gives the total count first, then the split. Example: i
                                        // 4 with 2 added 20s reads "6" + GradeStr + "20 4/2".
                                        if (j == diaIndex)
                                        {
                                            extendStr_mid.Str = (i + 2).ToString() + GradeStr + mainDia + " " + i + "/2";
                                            extendStr_mid.dou_num0 = (double)(i + 2) * (0.7853981633974483 * (double)(mainDia * mainDia));
                                            if (((int)extendStr_mid.dou_num0) / 100 - theRein_mid < (double)beam_001001.int_Num12)
                                            {
                                                extendStr_mid.int_Num0 = beam_001001.int_Num4;
                                            }
                                            else
                                            {
                                                extendStr_mid.int_Num0 = beam_001001.int_Num9;
                                            }
                                        }
                                        else
                                        {
                                            // If the diameters differ, the label lists both
                                            // groups, for example "4" + GradeStr + "20/2" +
                                            // GradeStr + "16", and dou_num0 adds both areas.
                                            extendStr_mid.Str = i.ToString() + GradeStr + mainDia + "/2" + GradeStr + DiaList[j];
                                            extendStr_mid.dou_num0 = (double)i * (0.7853981633974483 * (double)(mainDia * mainDia)) + 0.7853981633974483 * (double)(DiaList[j] * DiaList[j]) * 2.0;
                                            if (((int)extendStr_mid.dou_num0) / 100 - theRein_mid < (double)beam_001001.int_Num12)
                                            {
                                                extendStr_mid.int_Num0 = beam_001001.int_Num5;
                                            }
                                            else
                                            {
                                                extendStr_mid.int_Num0 = beam_001001.int_Num9;
                                            }
                                        }
                                        // Setting j past diaIndex ends the scan, so the lowest
                                        // matching index wins.
                                        j = diaIndex + 2;
                                    }
                                }
                            }
                            // A null Str here means two added bars of every allowed diameter fell
                            // short for this i.
                            if (extendStr_mid.Str == null)
                            {
                                for (int k = Math.Max(diaIndex - beam_001001.int_Num18, 0); k <= diaIndex; k++)
                                {
                                    if (DiaList[k] >= theMinDia)
                                    {
                                        // The added count runs from 3 up to i, so the second row
                                        // never holds more bars than the first. Worked case:
                                        // mainDia 20, i 4, a single candidate diameter of 20 and
                                        // theRein_mid 20. Two added bars give 1884.96, below 2000.
                                        // Three give 1256.6 + 942.5 = 2199.1, so Str becomes "7" +
                                        // GradeStr + "20 4/3".
                                        for (int l = 3; l <= i; l++)
                                        {
                                            if ((double)i * (0.7853981633974483 * (double)(mainDia * mainDia)) + 0.7853981633974483 * (double)(DiaList[k] * DiaList[k]) * (double)l >= theRein_mid * 100.0)
                                            {
                                                if (k == diaIndex)
                                                {
                                                    extendStr_mid.Str = (i + l).ToString() + GradeStr + mainDia + " " + i + "/" + l;
                                                    extendStr_mid.dou_num0 = (double)(i + l) * (0.7853981633974483 * (double)(mainDia * mainDia));
                                                    if (((int)extendStr_mid.dou_num0) / 100 - theRein_mid < (double)beam_001001.int_Num12)
                                                    {
                                                        extendStr_mid.int_Num0 = beam_001001.int_Num6;
                                                    }
                                                    else
                                                    {
                                                        extendStr_mid.int_Num0 = beam_001001.int_Num9;
                                                    }
                                                }
                                                else
                                                {
                                                    extendStr_mid.Str = i.ToString() + GradeStr + mainDia + "/" + l + GradeStr + DiaList[k];
                                                    extendStr_mid.dou_num0 = (double)i * (0.7853981633974483 * (double)(mainDia * mainDia)) + 0.7853981633974483 * (double)(DiaList[k] * DiaList[k]) * (double)l;
                                                    if (((int)extendStr_mid.dou_num0) / 100 - theRein_mid < (double)beam_001001.int_Num12)
                                                    {
                                                        extendStr_mid.int_Num0 = beam_001001.int_Num7;
                                                    }
                                                    else
                                                    {
                                                        extendStr_mid.int_Num0 = beam_001001.int_Num9;
                                                    }
                                                }
                                                // Since l ≤ i ≤ maxPerRow, maxPerRow + 2 ends the l
                                                // loop, and diaIndex + 2 ends the k loop.
                                                l = maxPerRow + 2;
                                                k = diaIndex + 2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Tip is fitted only once mid has a layout, and it reuses the same i main
                        // bars so the continuous bars match across zones.
                        if (extendStr_mid.Str != null)
                        {
                            // In the worked case, theRein_tip 10 is met by 4 bars alone (1256.6 ≥
                            // 1000), so tip gets "4" + GradeStr + "20".
                            if ((double)i * (0.7853981633974483 * (double)(mainDia * mainDia)) >= theRein_tip * 100.0)
                            {
                                extendStr_tip.Str = i.ToString() + GradeStr + mainDia;
                                extendStr_tip.dou_num0 = (double)i * (0.7853981633974483 * (double)(mainDia * mainDia));
                                if (((int)extendStr_tip.dou_num0) / 100 - theRein_tip < (double)beam_001001.int_Num12)
                                {
                                    extendStr_tip.int_Num0 = beam_001001.int_Num2;
                                }
                                else
                                {
                                    extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                }
                            }
                            else
                            {
                                // Tip goes through the same two searches as mid, writes the same
                                // label formats and takes int_Num4 to int_Num7 under the same
                                // rules.
                                for (int m = Math.Max(diaIndex - beam_001001.int_Num18, 0); m <= diaIndex; m++)
                                {
                                    if (DiaList[m] >= theMinDia)
                                    {
                                        if ((double)i * (0.7853981633974483 * (double)(mainDia * mainDia)) + 0.7853981633974483 * (double)(DiaList[m] * DiaList[m]) * 2.0 >= theRein_tip * 100.0)
                                        {
                                            if (m == diaIndex)
                                            {
                                                extendStr_tip.Str = (i + 2).ToString() + GradeStr + mainDia + " " + i + "/2";
                                                extendStr_tip.dou_num0 = (double)(i + 2) * (0.7853981633974483 * (double)(mainDia * mainDia));
                                                if (((int)extendStr_tip.dou_num0) / 100 - theRein_tip < (double)beam_001001.int_Num12)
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
                                                extendStr_tip.Str = i.ToString() + GradeStr + mainDia + "/2" + GradeStr + DiaList[m];
                                                extendStr_tip.dou_num0 = (double)i * (0.7853981633974483 * (double)(mainDia * mainDia)) + 0.7853981633974483 * (double)(DiaList[m] * DiaList[m]) * 2.0;
                                                if (((int)extendStr_tip.dou_num0) / 100 - theRein_tip < (double)beam_001001.int_Num12)
                                                {
                                                    extendStr_tip.int_Num0 = beam_001001.int_Num5;
                                                }
                                                else
                                                {
                                                    extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                                }
                                            }
                                            m = diaIndex + 2;
                                        }
                                    }
                                }
                                // As with mid, three or more added bars are tried only when no
                                // two-bar layout fits.
                                if (extendStr_tip.Str == null)
                                {
                                    for (int n = Math.Max(diaIndex - beam_001001.int_Num18, 0); n <= diaIndex; n++)
                                    {
                                        if (DiaList[n] >= theMinDia)
                                        {
                                            for (int extraCount = 3; extraCount <= i; extraCount++)
                                            {
                                                if ((double)i * (0.7853981633974483 * (double)(mainDia * mainDia)) + 0.7853981633974483 * (double)(DiaList[n] * DiaList[n]) * (double)extraCount >= theRein_tip * 100.0)
                                                {
                                                    if (n == diaIndex)
                                                    {
                                                        extendStr_tip.Str = (i + extraCount).ToString() + GradeStr + mainDia + " " + i + "/" + extraCount;
                                                        extendStr_tip.dou_num0 = (double)(i + extraCount) * (0.7853981633974483 * (double)(mainDia * mainDia));
                                                        if (((int)extendStr_tip.dou_num0) / 100 - theRein_tip < (double)beam_001001.int_Num12)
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
                                                        extendStr_tip.Str = i.ToString() + GradeStr + mainDia + "/" + extraCount + GradeStr + DiaList[n];
                                                        extendStr_tip.dou_num0 = (double)i * (0.7853981633974483 * (double)(mainDia * mainDia)) + 0.7853981633974483 * (double)(DiaList[n] * DiaList[n]) * (double)extraCount;
                                                        if (((int)extendStr_tip.dou_num0) / 100 - theRein_tip < (double)beam_001001.int_Num12)
                                                        {
                                                            extendStr_tip.int_Num0 = beam_001001.int_Num7;
                                                        }
                                                        else
                                                        {
                                                            extendStr_tip.int_Num0 = beam_001001.int_Num9;
                                                        }
                                                    }
                                                    extraCount = maxPerRow + 2;
                                                    n = diaIndex + 2;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // When both zones have layouts, top records only the continuous main
                            // bars. Its dou_num0 and int_Num0 are not set here.
                            if (extendStr_tip.Str != null)
                            {
                                extendStr_top.Str = i.ToString() + GradeStr + mainDia;
                                // Jumping past maxPerRow ends the i loop, so the smallest i that
                                // serves both zones is kept. If no i works, the outputs keep
                                // whatever the failed attempts wrote.
                                i = maxPerRow + 2;
                            }
                        }
                    }
                }
                else
                {
                    // More than two rows' worth of bars: mid is sized on its own, and tip is
                    // derived from it.
                    extendStr_mid = GetUpRein(beamWidth, theRein_mid, Type, diaIndex, beam_001001, Nfb, null, theMinDia);
                    switch (Nfb)
                    {
                        case 0:
                        case 1:
                        case 2:
                            // For Nfb 0, 1 or 2, tip must carry at least a quarter of mid's
                            // provided area: dou_num0 / 400 is (dou_num0 / 100) / 4 in requirement
                            // units. Example: 2400 raises tip to at least 6.
                            theRein_tip = Math.Max(theRein_tip, extendStr_mid.dou_num0 / 400.0);
                            break;
                    }
                    // Tip and top both receive the adjusted result built from mid's layout.
                    extendStr_top = (extendStr_tip = SeatReinAdjust1(extendStr_mid, beamWidth, theRein_tip, Type, beam_001001, Nfb));
                }
            }
            else
            {
                // Tip governs here because it needs more than mid, so the roles are swapped
                // relative to the branch above.
                extendStr_tip = GetUpRein(beamWidth, theRein_tip, Type, diaIndex, beam_001001, Nfb, null, theMinDia);
                switch (Nfb)
                {
                    case 0:
                    case 1:
                    case 2:
                        // Same quarter rule in reverse. For Nfb 0, 1 or 2, mid is raised to at
                        // least a quarter of tip's provided area.
                        theRein_mid = Math.Max(theRein_mid, extendStr_tip.dou_num0 / 400.0);
                        break;
                }
                // Mid and top both receive the result SeatReinAdjust1 builds from tip's layout, so
                // top follows the smaller-requirement zone on this path.
                extendStr_mid = (extendStr_top = SeatReinAdjust1(extendStr_tip, beamWidth, theRein_mid, Type, beam_001001, Nfb));
            }
        }

    }
}
