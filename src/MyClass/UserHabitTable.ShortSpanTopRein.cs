/*
 * Picks top longitudinal bar notations for one beam span (left support, midspan and right support)
 * and writes them into the three ref outputs. It works from the two support requirements, the beam
 * width, the class's bar diameter list and the grade code Nfb. It first derives a minimum bar
 * count per row and the most bars one row can hold, then uses the span lengths to decide how the
 * span is treated. If the span test keeps the support result running through, or the larger
 * requirement fits in one row, GetUpRein designs the larger side and SeatReinAdjust1 may reduce
 * the other side. Otherwise it searches row counts for a two-layer layout that shares a first
 * layer, and falls back to GetUpRein plus SeatReinAdjust1 when that cannot fit. The class fields
 * bool1, bool2 and GradeStr are read here.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MyClass
{
    public partial class UserHabitTable : INotifyPropertyChanged
    {
        /// <summary>
        /// Results leave only through extendStr_L, extendStr_M and extendStr_R. On the two-layer
        /// path, if no row count succeeds, all three keep whatever the caller passed in. diaIndex
        /// indexes beam_001001.list_Num0, and theMinDia bounds which second-layer diameters may be
        /// tried.
        /// </summary>
        public void CalMultiUpRein_3(int beamWidth, double theRein_L, double theRein_R, int Type_L, int Type_R, double line_L, double line_M, double line_R, MyProjectInfo.BEAM001001 beam_001001, int diaIndex, int Nfb,
                    ref CMyExtendStr extendStr_L, ref CMyExtendStr extendStr_M, ref CMyExtendStr extendStr_R, bool ifXL_L = false, bool ifXL_R = false,
                        int theMinDia = 12, List<int> DiaList = null)
        {
            //// **1、计算最小排筋根数**
            int minRow = 0;
            // The minimum count is ceil((beamWidth − 48) / spacing) + 1, with spacing 200, 250 or
            // 300 chosen by Nfb. For width 300: Nfb 0 gives 252/200 = 1.26 → 2 → 3, and Nfb 4
            // gives 252/300 = 0.84 → 1 → 2.
            if (Nfb == 0 || Nfb == 1)//三级抗震（一级、二级抗震）
            {
                minRow = (int)Math.Ceiling((double)(beamWidth - 48) / 200.0) + 1;
            }
            else if (Nfb == 2 || Nfb == 3)//三级抗震（三级）
            {
                minRow = (int)Math.Ceiling((double)(beamWidth - 48) / 250.0) + 1;
            }
            else//四级抗震（四级）
            {
                minRow = (int)Math.Ceiling((double)(beamWidth - 48) / 300.0) + 1;
            }

            //增加的判断，如果宽度在【250， 300】范围内跨厚比例超过 24，则最少排布数量为 3
            if (bool1 && beamWidth >= 250 && beamWidth < 300)
            {
                // Math.Max only ever raises the count, so a larger value from the spacing formula
                // is kept.
                minRow = Math.Max(minRow, 3);
            }

            //增加的判断，如果宽度在【300， 350】范围内跨厚比例超过 32，则最少排布数量为 3
            if (bool2 && beamWidth >= 300 && beamWidth < 350)
            {
                minRow = Math.Max(minRow, 3);
            }

            //增加的判断，如果宽度大于320，则最少排布数量为 4
            if (beamWidth > 320)
            {
                // This check runs after the two range checks, so any width above 320 ends with at
                // least 4, whatever bool1 and bool2 hold.
                minRow = Math.Max(minRow, 4);
            }
            // ** 2、初始化计算变量 **
            int diaindexUsing = beam_001001.list_Num0[diaIndex];

            // From here on the larger requirement drives bar counts and row capacity; the side it
            // came from is restored only when the outputs are assigned.
            double maxRein = Math.Max(theRein_L, theRein_R);
            double minRein = Math.Min(theRein_L, theRein_R);

            // QuarterPi * d * d is the area of one bar of diameter d.
            const double QuarterPi = Math.PI / 4;  // 圆面积系数

            // Both counts are required area divided by one bar's area, rounded up. The ×100 brings
            // theRein into the units of d squared. Example: maxRein 10, d 20 → 1000 / 314.16 =
            // 3.18 → 4 bars.
            int maxRowUsing = (int)Math.Ceiling((maxRein * 100) / (QuarterPi * diaindexUsing * diaindexUsing));
            int minRowUsing = (int)Math.Ceiling((minRein * 100) / (QuarterPi * diaindexUsing * diaindexUsing));

            // minRow is raised to at least half of the bars the larger side needs, rounded up; for
            // maxRowUsing 7 it becomes at least 4.
            if (minRow < Math.Ceiling((double)maxRowUsing / 2))
            {
                minRow = (int)Math.Ceiling((double)maxRowUsing / 2);
            }

            int maxType = Math.Max(Type_L, Type_R);
            double ReinWidth = 0;
            // A maxType other than 1, 2 or 3 leaves ReinWidth at 0, so the whole width counts
            // toward row capacity below.
            if (maxType == 1)
            {
                ReinWidth = 60;  // 钢筋宽度表
            }
            else if (maxType == 2)
            {
                ReinWidth = 78;
            }
            else if (maxType == 3)
            {
                ReinWidth = 96;
            }

            // Row capacity is the smaller of two limits, truncated to int: one uses clear spacing
            // 30, the other uses 1.5 d. Example: width 300, ReinWidth 60, d 20 → 270/50 = 5.4 and
            // 270/50 = 5.4 → 5 bars.
            int maxRowUsing1 = (int)Math.Min(((beamWidth - ReinWidth + 30) / (diaindexUsing + 30)), ((beamWidth - ReinWidth + 1.5 * diaindexUsing) / (2.5 * diaindexUsing)));
            // ifSurRein starts true and only the span-length test below can clear it. Only a false
            // value reaches the row-capacity branches.
            bool ifSurRein = true;

            if (beam_001001.boo_Num29)
            {
                double lineLeft = line_L, lineRight = line_R;
                // A flagged neighbouring span is scaled by 4/3 before the quarter-span comparison;
                // 3000 becomes 4000.
                if (ifXL_L) lineLeft = 4 * line_L / 3;
                if (ifXL_R) lineRight = 4 * line_R / 3;
                // The flag is cleared when a quarter of each side's larger span plus int_Num20
                // still falls short of line_M, and line_M also exceeds int_Num36 or 2400. Example:
                // line_L 4000, line_M 6000, line_R 3000 → 1500 + 1500 + int_Num20 < 6000 holds
                // when int_Num20 < 3000.
                if ((Math.Max(lineLeft, line_M) / 4.0 + Math.Max(lineRight, line_M) / 4.0 + beam_001001.int_Num20) < line_M && (line_M > beam_001001.int_Num36 || line_M > 2400))
                {
                    ifSurRein = false;
                }

            }
            else
            {
                // Without boo_Num29 the neighbouring spans play no part, so the test reduces to
                // int_Num20 < line_M / 2, plus the same length condition.
                if (((line_M / 4.0) + (line_M / 4.0) + beam_001001.int_Num20) < line_M && (line_M > beam_001001.int_Num36 || line_M > 2400))
                {
                    ifSurRein = false;
                }

            }
            // ** 3、主配筋判断逻辑：根据最小排数和不同限制，配置支座筋 **
            if (ifSurRein)
            {
                // The larger support is designed with the larger of the two types, and midspan
                // takes that same result. The smaller side is then adjusted from it using its own
                // type.
                if (theRein_L > theRein_R)
                {
                    extendStr_M = extendStr_L = GetUpRein(beamWidth, maxRein, Math.Max(Type_L, Type_R), diaIndex, beam_001001, Nfb, null, theMinDia);
                    extendStr_R = SeatReinAdjust1(extendStr_L, beamWidth, theRein_R, Type_R, beam_001001, Nfb);
                }
                else if (theRein_L == theRein_R)
                {
                    // With equal requirements one design serves all three positions and no side is
                    // adjusted.
                    extendStr_R = extendStr_M = extendStr_L = GetUpRein(beamWidth, maxRein, Math.Max(Type_L, Type_R), diaIndex, beam_001001, Nfb, null, theMinDia);


                }
                else
                {
                    extendStr_M = extendStr_R = GetUpRein(beamWidth, maxRein, Math.Max(Type_L, Type_R), diaIndex, beam_001001, Nfb, null, theMinDia);
                    extendStr_L = SeatReinAdjust1(extendStr_R, beamWidth, theRein_L, Type_L, beam_001001, Nfb);
                }

            }
            else
            {
                // ** 4、增加配筋方式逻辑 **
                if (maxRowUsing <= maxRowUsing1)  // 单排筋
                {
                    // Everything fits in one row, so all three positions take one GetUpRein result
                    // and neither side is reduced.
                    extendStr_L = extendStr_M = extendStr_R = GetUpRein(beamWidth, maxRein, Math.Max(Type_L, Type_R), diaIndex, beam_001001, Nfb, null, theMinDia);
                }
                else if (maxRowUsing > maxRowUsing1 && maxRowUsing <= 2 * maxRowUsing1 && minRow <= maxRowUsing1)  // 上下双排
                {
                    // These objects are created once, before the row loop, so a field set while
                    // trying one row count stays set into the next row unless it is overwritten.
                    // str_L always serves maxRein and str_R always serves minRein, whichever side
                    // each came from.
                    CMyExtendStr str_L = new CMyExtendStr();
                    CMyExtendStr str_R = new CMyExtendStr();

                    // Row counts are tried upward from minRow, so the first count that works for
                    // both requirements wins. That gives the fewest first-layer bars. The loop is
                    // ended by pushing row past its bound once a pair is found.
                    for (int row = minRow; row <= maxRowUsing1; row++)
                    {
                        // 1. 计算满足单排配置的钢筋
                        if ((QuarterPi * diaindexUsing * diaindexUsing * row) >= maxRein * 100)
                        {
                            // 左侧直径相同的单排钢筋
                            str_L.Str = $"{row}{GradeStr}{diaindexUsing}";
                            // dou_num0 keeps the provided area in the units of QuarterPi * d * d,
                            // which is 100 times the units of theRein.
                            str_L.dou_num0 = QuarterPi * diaindexUsing * diaindexUsing * row;

                            // The surplus (provided area / 100, truncated, minus the requirement)
                            // is compared with int_Num12. Below it selects int_Num2, otherwise
                            // int_Num9. Example: 4 bars of 20 → 1256.6 → 12, and maxRein 10.5
                            // gives a surplus of 1.5.
                            if ((int)(str_L.dou_num0 / 100) - maxRein < beam_001001.int_Num12)
                            {
                                str_L.int_Num0 = beam_001001.int_Num2;

                            }
                            else
                            {
                                str_L.int_Num0 = beam_001001.int_Num9;
                            }
                        }
                        else
                        {
                            // 左侧直径不同的单排钢筋
                            for (int theDiaIndex = (diaIndex - beam_001001.int_Num18 < 0) ? 0 : (diaIndex - beam_001001.int_Num18); theDiaIndex <= diaIndex; theDiaIndex++)
                            {
                                // Second-layer candidates run from index diaIndex − int_Num18
                                // (clamped at 0) up to diaIndex, skipping diameters under
                                // theMinDia. The loop stops at the lowest index whose two extra
                                // bars cover the requirement.
                                if (beam_001001.list_Num0[theDiaIndex] >= theMinDia)
                                {
                                    if (QuarterPi * diaindexUsing * diaindexUsing * row + QuarterPi * beam_001001.list_Num0[theDiaIndex] * beam_001001.list_Num0[theDiaIndex] * 2 >= maxRein * 100)
                                    {
                                        if (theDiaIndex == diaIndex)
                                        {
                                            // Extra bars of the main diameter give the total count
                                            // with a row/2 split. A different diameter is written
                                            // as a separate term instead. Flags int_Num4 and
                                            // int_Num5 tell these cases apart.
                                            str_L.Str = $"{row+2}{GradeStr}{diaindexUsing} {row}/2";
                                            str_L.dou_num0 = QuarterPi * diaindexUsing * diaindexUsing * (row + 2);
                                            // Here the cast comes before the division. For
                                            // positive areas this yields the same whole number as
                                            // the single-row check.
                                            if (((int)str_L.dou_num0 / 100) - maxRein < beam_001001.int_Num12)
                                            {
                                                str_L.int_Num0 = beam_001001.int_Num4;

                                            }
                                            else
                                            {
                                                str_L.int_Num0 = beam_001001.int_Num9;
                                            }
                                        }
                                        else
                                        {
                                            // This case counts area as row bars of the main
                                            // diameter plus two of the candidate diameter.
                                            str_L.Str = $"{row }{GradeStr}{diaindexUsing}/2{GradeStr}{beam_001001.list_Num0[theDiaIndex]}";
                                            str_L.dou_num0 = QuarterPi * diaindexUsing * diaindexUsing * row + QuarterPi * beam_001001.list_Num0[theDiaIndex] * beam_001001.list_Num0[theDiaIndex] * 2;
                                            if (((int)str_L.dou_num0 / 100) - maxRein < beam_001001.int_Num12)
                                            {
                                                str_L.int_Num0 = beam_001001.int_Num5;

                                            }
                                            else
                                            {
                                                str_L.int_Num0 = beam_001001.int_Num9;
                                            }
                                        }
                                        // The break leaves the diameter loop, so the wider
                                        // fallback below is skipped for this row.
                                        break;
                                    }
                                }
                                // The fallback is reached only on the last candidate index, when
                                // no two-bar option has covered the requirement and Str is still
                                // empty. It widens the second layer from 3 bars upward, diameter
                                // by diameter in index order.
                                if (theDiaIndex == diaIndex && str_L.Str == null)
                                {
                                    for (int i = (diaIndex - beam_001001.int_Num18 < 0) ? 0 : (diaIndex - beam_001001.int_Num18); i <= diaIndex; i++)
                                    {
                                        if (beam_001001.list_Num0[i] >= theMinDia)
                                        {
                                            // j stops at row, so the second layer never holds more
                                            // bars than the first. With row below 3 this loop does
                                            // nothing and the larger side gets no layout from it.
                                            for (int j = 3; j <= row; j++)
                                            {
                                                if (QuarterPi * diaindexUsing * diaindexUsing * row + QuarterPi * beam_001001.list_Num0[i] * beam_001001.list_Num0[i] * j >= maxRein * 100)
                                                {
                                                    if (i == diaIndex)
                                                    {
                                                        // Same notation rules as the two-bar case, now with
                                                        // j extra bars and flags int_Num6 and int_Num7.
                                                        str_L.Str = $"{row + j}{GradeStr}{diaindexUsing} {row}/{j}";
                                                        str_L.dou_num0 = QuarterPi * diaindexUsing * diaindexUsing * (row + j);
                                                        if (((int)str_L.dou_num0 / 100) - maxRein < beam_001001.int_Num12)
                                                        {
                                                            str_L.int_Num0 = beam_001001.int_Num6;


                                                        }
                                                        else
                                                        {
                                                            str_L.int_Num0 = beam_001001.int_Num9;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        str_L.Str = $"{row }{GradeStr}{diaindexUsing}/{j}{GradeStr}{beam_001001.list_Num0[i]}";
                                                        str_L.dou_num0 = QuarterPi * diaindexUsing * diaindexUsing * row + QuarterPi * beam_001001.list_Num0[i] * beam_001001.list_Num0[i] * j;
                                                        if (((int)str_L.dou_num0 / 100) - maxRein < beam_001001.int_Num12)
                                                        {
                                                            str_L.int_Num0 = beam_001001.int_Num7;


                                                        }
                                                        else
                                                        {
                                                            str_L.int_Num0 = beam_001001.int_Num9;
                                                        }

                                                    }
                                                    // Pushing j and i past their bounds, together with
                                                    // the break, ends both fallback loops at once. The
                                                    // enclosing diameter loop also ends, because it is
                                                    // already on its last index.
                                                    j = maxRowUsing1 + 2;
                                                    i = diaIndex + 2;
                                                    break;
                                                }

                                            }

                                        }
                                    }

                                }
                            }
                        }

                        // The smaller requirement is tried only after the larger one has a layout
                        // at this row count. It uses the same first layer of row bars of the main
                        // diameter.
                        if (str_L.Str != null)
                        {
                            // 2. 计算满足单排配置的钢筋
                            if ((QuarterPi * diaindexUsing * diaindexUsing * row) >= minRein * 100)
                            {
                                // 右侧直径相同的单排钢筋
                                str_R.Str = $"{row}{GradeStr}{diaindexUsing}";
                                // Same single-diameter notation and area as the larger side, now
                                // measured against minRein.
                                str_R.dou_num0 = QuarterPi * diaindexUsing * diaindexUsing * row;

                                // Same surplus rule as the larger side, with minRein in place of
                                // maxRein.
                                if ((int)(str_R.dou_num0 / 100) - minRein < beam_001001.int_Num12)
                                {
                                    str_R.int_Num0 = beam_001001.int_Num2;


                                }
                                else
                                {
                                    str_R.int_Num0 = beam_001001.int_Num9;
                                }
                            }
                            else
                            {
                                // 右侧直径不同的单排钢筋
                                for (int theDiaIndex = (diaIndex - beam_001001.int_Num18 < 0) ? 0 : (diaIndex - beam_001001.int_Num18); theDiaIndex <= diaIndex; theDiaIndex++)
                                {
                                    if (beam_001001.list_Num0[theDiaIndex] >= theMinDia)
                                    {
                                        // Same two-extra-bar test and index range as for the
                                        // larger side.
                                        if ((QuarterPi * diaindexUsing * diaindexUsing * row) + (QuarterPi * beam_001001.list_Num0[theDiaIndex] * beam_001001.list_Num0[theDiaIndex] * 2) >= minRein * 100)
                                        {
                                            if (theDiaIndex == diaIndex)
                                            {
                                                str_R.Str = $"{row+2}{GradeStr}{diaindexUsing} {row}/2";
                                                str_R.dou_num0 = QuarterPi * diaindexUsing * diaindexUsing * (row + 2);
                                                if (((int)str_R.dou_num0 / 100) - minRein < beam_001001.int_Num12)
                                                {
                                                    str_R.int_Num0 = beam_001001.int_Num4;

                                                }
                                                else
                                                {
                                                    str_R.int_Num0 = beam_001001.int_Num9;
                                                }
                                            }
                                            else
                                            {
                                                str_R.Str = $"{row }{GradeStr}{diaindexUsing}/2{GradeStr}{beam_001001.list_Num0[theDiaIndex]}";
                                                str_R.dou_num0 = QuarterPi * diaindexUsing * diaindexUsing * row + QuarterPi * beam_001001.list_Num0[theDiaIndex] * beam_001001.list_Num0[theDiaIndex] * 2;
                                                if (((int)str_R.dou_num0 / 100) - minRein < beam_001001.int_Num12)
                                                {
                                                    str_R.int_Num0 = beam_001001.int_Num5;

                                                }
                                                else
                                                {
                                                    str_R.int_Num0 = beam_001001.int_Num9;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    // Same fallback of 3 to row extra bars, entered only on the
                                    // last candidate index with str_R still empty.
                                    if (theDiaIndex == diaIndex && str_R.Str == null)
                                    {
                                        for (int i = (diaIndex - beam_001001.int_Num18 < 0) ? 0 : (diaIndex - beam_001001.int_Num18); i <= diaIndex; i++)
                                        {
                                            if (beam_001001.list_Num0[i] >= theMinDia)
                                            {
                                                for (int j = 3; j <= row; j++)
                                                {
                                                    if ((QuarterPi * diaindexUsing * diaindexUsing * row + QuarterPi * beam_001001.list_Num0[i] * beam_001001.list_Num0[i] * j) >= minRein * 100)
                                                    {
                                                        if (i == diaIndex)
                                                        {
                                                            str_R.Str = $"{row + j}{GradeStr}{diaindexUsing} {row}/{j}";
                                                            str_R.dou_num0 = QuarterPi * diaindexUsing * diaindexUsing * (row + j);
                                                            if (((int)str_R.dou_num0 / 100) - minRein < beam_001001.int_Num12)
                                                            {
                                                                str_R.int_Num0 = beam_001001.int_Num6;

                                                            }
                                                            else
                                                            {
                                                                str_R.int_Num0 = beam_001001.int_Num9;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            str_R.Str = $"{row }{GradeStr}{diaindexUsing}/{j}{GradeStr}{beam_001001.list_Num0[i]}";
                                                            str_R.dou_num0 = QuarterPi * diaindexUsing * diaindexUsing * row + QuarterPi * beam_001001.list_Num0[i] * beam_001001.list_Num0[i] * j;
                                                            if (((int)str_R.dou_num0 / 100) - minRein < beam_001001.int_Num12)
                                                            {
                                                                str_R.int_Num0 = beam_001001.int_Num7;

                                                            }
                                                            else
                                                            {
                                                                str_R.int_Num0 = beam_001001.int_Num9;
                                                            }

                                                        }
                                                        // Ends both fallback loops for the smaller side, as
                                                        // on the larger side.
                                                        j = maxRowUsing1 + 2;
                                                        i = diaIndex + 2;
                                                        break;
                                                    }
                                                }
                                            }

                                        }

                                    }
                                }
                            }

                            // 3. 跨中钢筋配置
                            if (str_R.Str != null)
                            {
                                // Midspan gets only the shared first layer. Only its Str is
                                // written, so the other fields of extendStr_M keep their previous
                                // values.
                                extendStr_M.Str = $"{row}{GradeStr}{diaindexUsing}";
                                // Maps the results back to the sides: the larger requirement's
                                // layout goes to the side that needed it, and ties go to the left.
                                if (theRein_L >= theRein_R)
                                {
                                    extendStr_L = str_L;
                                    extendStr_R = str_R;
                                }
                                else
                                {
                                    extendStr_L = str_R;
                                    extendStr_R = str_L;

                                }
                                // Ends the row search after the first success. If no row count
                                // produces both layouts, the outputs remain as passed in.
                                row = maxRowUsing1 + 2;
                            }
                        }
                    }
                }
                else
                {
                    // ** 5、超出断面限制的情况 **
                    if (theRein_L >= theRein_R)
                    {
                        // More than two rows would be needed, or the minimum count does not fit in
                        // one row, so the stronger support is designed alone.
                        extendStr_L = GetUpRein(beamWidth, maxRein, Math.Max(Type_L, Type_R), diaIndex, beam_001001, Nfb, null, theMinDia);
                        // Reached when more than two layers would be needed or minRow exceeds row
                        // capacity. For Nfb 0, 1 or 2 the smaller side is held to at least
                        // dou_num0 / 400, a quarter of the larger side's provided area converted
                        // back by /100. Example: 1256.6 / 400 = 3.14.
                        if (Nfb == 0 || Nfb == 1 || Nfb == 2)
                        {
                            minRein = Math.Max(minRein, extendStr_L.dou_num0 / 400);
                        }
                        // Midspan and the smaller side share one adjusted result, computed with
                        // the larger of the two types rather than that side's own type.
                        extendStr_M = extendStr_R = SeatReinAdjust1(extendStr_L, beamWidth, minRein, Math.Max(Type_L, Type_R), beam_001001, Nfb);
                    }
                    else
                    {
                        // Mirror of the branch above, with the right side carrying the larger
                        // requirement.
                        extendStr_R = GetUpRein(beamWidth, maxRein, Math.Max(Type_L, Type_R), diaIndex, beam_001001, Nfb, null, theMinDia);
                        if (Nfb == 0 || Nfb == 1 || Nfb == 2)
                        {
                            minRein = Math.Max(minRein, extendStr_R.dou_num0 / 400);
                        }
                        // As above, the left side and midspan share the adjusted result built from
                        // the right side's design.
                        extendStr_M = extendStr_L = SeatReinAdjust1(extendStr_R, beamWidth, minRein, Math.Max(Type_L, Type_R), beam_001001, Nfb);
                    }
                }
            }
        }
    }
}
