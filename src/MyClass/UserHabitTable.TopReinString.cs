/*
 * Looks up a top reinforcement text for a beam. It indexes one of eighteen row-indexed members of
 * this class: Type (1, 2 or 3) picks the family, theDia (14, 16, 18, 20, 22 or 25) picks the
 * member, the truncated beamRein picks the row, and the width band picks the field. The first text
 * found is parsed by BeamSingleText4 and kept only if its Area reaches beamRein times 100.
 * Otherwise the next row up is read once and kept without that check. Null, empty or "!!!!!" texts
 * end as a null Str, and a kept text has each "d" replaced by GradeStr. The method reads the table
 * members and GradeStr but assigns none of this class's fields.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using MyProjectInfo;

namespace MyClass
{
    public partial class UserHabitTable : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns a newly built CMyExtendStr, so the returned object itself is never null; only
        /// its Str varies. beam_001001 is not read in this body. Some inputs reach no table read
        /// and leave Str as constructed: a Type other than 1 to 3, a theDia not among the six
        /// listed sizes, a beamWidth outside 150 to 700, or a row index above 40. The final step
        /// still turns a null, empty or "!!!!!" Str into null.
        /// </summary>
        public CMyExtendStr GetUpReinStr(BEAM001001 beam_001001, int beamWidth, double beamRein, int Type, int theDia)
        {
            // Str keeps whatever the CMyExtendStr constructor gives it until a table entry is
            // assigned. Every branch below that matches nothing leaves it untouched, so the check
            // at the end decides between a found text and null.
            CMyExtendStr temp = new CMyExtendStr();
            // The cast truncates toward zero, so 12.9 gives row 12 and 0.6 gives row 0. The
            // fractional part still counts later, because the area test uses the unrounded
            // beamRein: 12.9 needs an Area of at least 1290.
            int num1 = (int)beamRein;
            // The range test admits every value from 14 to 25, but only 14, 16, 18, 20, 22 and 25
            // have a branch. A diameter such as 15 or 24 enters the loop, matches no member and
            // leaves Str as constructed.
            if (theDia >= 14 && theDia <= 25)
            {
                // At most two passes run: the first reads row num1, the second row num1 + 1. The
                // second pass is skipped when the first text passes the area test. num2 is then
                // set to 5, the increment makes it 6, and 6 fails num2 < 2.
                for (int num2 = 0; num2 < 2; num2++)
                {
                    // Adds 0 on the first pass and 1 on the second, so with beamRein 12.5 the rows
                    // read are 12 and then 13. num1 is never reset, so the running sum equals the
                    // pass offset only because there are just two passes (0, then 0 + 1).
                    num1 += num2;
                    // Guards every table read: a row above 40 or a width outside 150 to 700 skips
                    // the lookup for that pass. With beamRein 40.2 the first pass reads row 40. If
                    // that text fails the area test, Str is cleared and num1 becomes 41, so the
                    // second pass reads nothing and the method returns a null Str.
                    if (num1 <= 40 && beamWidth >= 150 && beamWidth <= 700)
                    {
                        // Type picks the table family: 1 reads the beamUpStr1_ members, 2 the
                        // beamUpStr2_ members, 3 the beamUpStr3_ members. Any other value falls
                        // through with no assignment.
                        if (Type == 1)
                        {
                            // Within a family, theDia picks one of six members named by the
                            // diameter. The width chains below are identical in every branch and
                            // differ only in which member they index.
                            if (theDia == 14)
                            {
                                // Each width maps to the lower edge of its band, and that field is
                                // read from the row. 150 to 179 reads BeamW_150, 180 to 199 reads
                                // BeamW_180, then bands of 50 run from 200 up to 650 to 699
                                // reading BeamW_650. Only exactly 700 reads BeamW_700. For
                                // example, width 240 with diameter 14 and row 12 reads
                                // beamUpStr1_14[12].BeamW_200.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr1_14[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr1_14[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr1_14[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr1_14[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr1_14[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr1_14[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr1_14[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr1_14[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr1_14[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr1_14[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr1_14[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr1_14[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr1_14[num1].BeamW_700;
                            }
                            else if (theDia == 16)
                            {
                                // Same band mapping for diameter 16: width 300 falls in 300 to 349
                                // and reads BeamW_300, while 299 still reads BeamW_250, because
                                // each upper bound is exclusive.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr1_16[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr1_16[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr1_16[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr1_16[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr1_16[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr1_16[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr1_16[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr1_16[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr1_16[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr1_16[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr1_16[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr1_16[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr1_16[num1].BeamW_700;
                            }
                            else if (theDia == 18)
                            {
                                // For diameter 18: width 180 is the first value to read BeamW_180,
                                // and 179 still reads BeamW_150. Each lower bound is inclusive and
                                // each upper bound exclusive, so no width matches two bands.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr1_18[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr1_18[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr1_18[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr1_18[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr1_18[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr1_18[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr1_18[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr1_18[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr1_18[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr1_18[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr1_18[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr1_18[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr1_18[num1].BeamW_700;
                            }
                            else if (theDia == 20)
                            {
                                // For diameter 20: width 649 reads BeamW_600 and 650 reads
                                // BeamW_650. The last band has its own equality test because 700
                                // is the top of the range the guard above lets through.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr1_20[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr1_20[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr1_20[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr1_20[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr1_20[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr1_20[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr1_20[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr1_20[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr1_20[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr1_20[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr1_20[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr1_20[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr1_20[num1].BeamW_700;
                            }
                            else if (theDia == 22)
                            {
                                // For diameter 22: with beamWidth 450 and row 18, the value read
                                // is beamUpStr1_22[18].BeamW_450. The row index is the same num1
                                // for every family and diameter.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr1_22[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr1_22[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr1_22[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr1_22[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr1_22[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr1_22[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr1_22[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr1_22[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr1_22[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr1_22[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr1_22[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr1_22[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr1_22[num1].BeamW_700;
                            }
                            else if (theDia == 25)
                            {
                                // For diameter 25, the last of the six handled sizes. A chain here
                                // cannot match nothing: the guard already limits beamWidth to 150
                                // to 700, and the bands cover that range without gaps.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr1_25[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr1_25[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr1_25[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr1_25[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr1_25[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr1_25[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr1_25[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr1_25[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr1_25[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr1_25[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr1_25[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr1_25[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr1_25[num1].BeamW_700;
                            }
                        }
                        else if (Type == 2)
                        {
                            // Type 2 repeats the Type 1 dispatch against the beamUpStr2_ members.
                            // Only the source family changes; the row and width band are worked
                            // out the same way.
                            if (theDia == 14)
                            {
                                // Example for this family: theDia 14, beamWidth 350 and row 8 read
                                // beamUpStr2_14[8].BeamW_350.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr2_14[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr2_14[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr2_14[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr2_14[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr2_14[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr2_14[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr2_14[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr2_14[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr2_14[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr2_14[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr2_14[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr2_14[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr2_14[num1].BeamW_700;
                            }
                            else if (theDia == 16)
                            {
                                // Diameter 16 in family 2: a width of 520 falls in the 500 to 549
                                // band and reads BeamW_500.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr2_16[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr2_16[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr2_16[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr2_16[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr2_16[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr2_16[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr2_16[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr2_16[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr2_16[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr2_16[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr2_16[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr2_16[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr2_16[num1].BeamW_700;
                            }
                            else if (theDia == 18)
                            {
                                // Diameter 18 in family 2: on a second pass with beamRein 9.7 the
                                // row is 10, so width 200 reads beamUpStr2_18[10].BeamW_200.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr2_18[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr2_18[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr2_18[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr2_18[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr2_18[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr2_18[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr2_18[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr2_18[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr2_18[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr2_18[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr2_18[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr2_18[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr2_18[num1].BeamW_700;
                            }
                            else if (theDia == 20)
                            {
                                // Diameter 20 in family 2. On the second pass an assignment here
                                // overwrites whatever the first pass left in Str. If no branch
                                // matches, the earlier value survives into the final check.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr2_20[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr2_20[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr2_20[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr2_20[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr2_20[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr2_20[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr2_20[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr2_20[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr2_20[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr2_20[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr2_20[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr2_20[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr2_20[num1].BeamW_700;
                            }
                            else if (theDia == 22)
                            {
                                // Diameter 22 in family 2: widths 600 to 649 all read BeamW_600,
                                // so 625 and 600 give the same text for the same row.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr2_22[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr2_22[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr2_22[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr2_22[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr2_22[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr2_22[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr2_22[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr2_22[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr2_22[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr2_22[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr2_22[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr2_22[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr2_22[num1].BeamW_700;
                            }
                            else if (theDia == 25)
                            {
                                // Diameter 25 in family 2, the last branch of this family. A
                                // diameter of 24 passes the outer range test but reaches neither
                                // this nor any other branch.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr2_25[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr2_25[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr2_25[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr2_25[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr2_25[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr2_25[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr2_25[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr2_25[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr2_25[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr2_25[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr2_25[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr2_25[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr2_25[num1].BeamW_700;
                            }
                        }
                        else if (Type == 3)
                        {
                            // Type 3 uses the beamUpStr3_ members with the same row and band
                            // rules. A Type of 0 or 4 matches none of the three families and
                            // leaves Str unset.
                            if (theDia == 14)
                            {
                                // Family 3, diameter 14: width 150, the smallest accepted, reads
                                // BeamW_150 from row num1.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr3_14[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr3_14[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr3_14[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr3_14[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr3_14[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr3_14[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr3_14[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr3_14[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr3_14[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr3_14[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr3_14[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr3_14[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr3_14[num1].BeamW_700;
                            }
                            else if (theDia == 16)
                            {
                                // Family 3, diameter 16: widths 400 to 449 read BeamW_400; for
                                // example, 430 at row 20 reads beamUpStr3_16[20].BeamW_400.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr3_16[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr3_16[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr3_16[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr3_16[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr3_16[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr3_16[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr3_16[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr3_16[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr3_16[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr3_16[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr3_16[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr3_16[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr3_16[num1].BeamW_700;
                            }
                            else if (theDia == 18)
                            {
                                // Family 3, diameter 18: widths 550 to 599 read BeamW_550, so 550
                                // and 599 give the same text for a given row.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr3_18[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr3_18[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr3_18[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr3_18[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr3_18[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr3_18[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr3_18[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr3_18[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr3_18[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr3_18[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr3_18[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr3_18[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr3_18[num1].BeamW_700;
                            }
                            else if (theDia == 20)
                            {
                                // Family 3, diameter 20: width exactly 700 reads BeamW_700. Width
                                // 701 never gets here because the guard rejects it first.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr3_20[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr3_20[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr3_20[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr3_20[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr3_20[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr3_20[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr3_20[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr3_20[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr3_20[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr3_20[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr3_20[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr3_20[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr3_20[num1].BeamW_700;
                            }
                            else if (theDia == 22)
                            {
                                // Family 3, diameter 22: widths 250 to 299 read BeamW_250, so 260
                                // at row 5 reads beamUpStr3_22[5].BeamW_250.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr3_22[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr3_22[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr3_22[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr3_22[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr3_22[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr3_22[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr3_22[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr3_22[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr3_22[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr3_22[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr3_22[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr3_22[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr3_22[num1].BeamW_700;
                            }
                            else if (theDia == 25)
                            {
                                // Family 3, diameter 25. The row index can be 0 when beamRein is
                                // below 1: 0.6 truncates to 0, so the first pass reads row 0 and a
                                // second pass would read row 1.
                                if (beamWidth >= 150 && beamWidth < 180) temp.Str = beamUpStr3_25[num1].BeamW_150;
                                else if (beamWidth >= 180 && beamWidth < 200) temp.Str = beamUpStr3_25[num1].BeamW_180;
                                else if (beamWidth >= 200 && beamWidth < 250) temp.Str = beamUpStr3_25[num1].BeamW_200;
                                else if (beamWidth >= 250 && beamWidth < 300) temp.Str = beamUpStr3_25[num1].BeamW_250;
                                else if (beamWidth >= 300 && beamWidth < 350) temp.Str = beamUpStr3_25[num1].BeamW_300;
                                else if (beamWidth >= 350 && beamWidth < 400) temp.Str = beamUpStr3_25[num1].BeamW_350;
                                else if (beamWidth >= 400 && beamWidth < 450) temp.Str = beamUpStr3_25[num1].BeamW_400;
                                else if (beamWidth >= 450 && beamWidth < 500) temp.Str = beamUpStr3_25[num1].BeamW_450;
                                else if (beamWidth >= 500 && beamWidth < 550) temp.Str = beamUpStr3_25[num1].BeamW_500;
                                else if (beamWidth >= 550 && beamWidth < 600) temp.Str = beamUpStr3_25[num1].BeamW_550;
                                else if (beamWidth >= 600 && beamWidth < 650) temp.Str = beamUpStr3_25[num1].BeamW_600;
                                else if (beamWidth >= 650 && beamWidth < 700) temp.Str = beamUpStr3_25[num1].BeamW_650;
                                else if (beamWidth == 700) temp.Str = beamUpStr3_25[num1].BeamW_700;
                            }
                        }
                    }

                    // Only the first pass is validated. A text read on the second pass skips the
                    // area test and goes straight to the final substitution.
                    if (num2 == 0)
                    {
                        // A text counts as usable when it is not null, not empty and not "!!!!!".
                        // An unusable first-pass text stays in Str, and the second pass replaces
                        // it only if that pass reaches a table read.
                        if (temp.Str != "!!!!!" && temp.Str != "" && temp.Str != null)
                        {
                            // BeamSingleText4 parses the text while it still holds any "d"
                            // characters, since GradeStr is substituted only at the end. Its Area
                            // is the value compared with the requested amount.
                            var item = new BeamSingleText4(temp.Str);
                            // Accepts the text when Area is at least beamRein times 100; setting
                            // num2 to 5 ends the loop after the increment. Worked case: beamRein
                            // 12.5 needs an Area of at least 1250. An Area of 1232 clears Str and
                            // sends the second pass to row 13, while an Area of 1257 keeps the
                            // row-12 text.
                            if (item.Area >= beamRein * 100) num2 = 5; else temp.Str = null;
                        }
                    }
                }
            }

            // Normalises the result. A usable text has every lowercase "d" replaced by GradeStr;
            // String.Replace is case-sensitive, replaces all occurrences, and removes each "d" if
            // GradeStr is null. A null, empty or "!!!!!" Str becomes null, so a caller only has to
            // test Str for null.
            if (temp.Str != "!!!!!" && temp.Str != "" && temp.Str != null) temp.Str = temp.Str.Replace("d", GradeStr); else temp.Str = null;
            // Returns the object built at the start; its Str is now either the substituted text or
            // null.
            return temp;
        }
    }
}
