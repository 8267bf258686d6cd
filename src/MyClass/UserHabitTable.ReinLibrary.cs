/*
 * Picks a bar layout string for a beam from row tables held on UserHabitTable, checks it, and when
 * that fails builds one or hands the request on. GetReinStr turns the required area into a table
 * row and the beam width into a column. It tries that row and the next one, and keeps the first
 * string whose area reaches the requirement and whose minDia is not below the minDia argument.
 * With topNum of -1, a failed lookup goes to the six-argument GetReinStr overload. Otherwise the
 * table layout must also fit the width, and if it does not, a layout is computed from the
 * diameters in beam_001001.list_Num0 using up to three rows. The method reads the tables and
 * GradeStr, assigns no field of the class, and returns its result in a CMyExtendStr.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using MyClass;
using Microsoft.Win32;
using System.Xml.Serialization;
using MyFunction;
using static MyFunction.Function;
using MyProjectInfo;

namespace MyClass
{
    public partial class UserHabitTable : INotifyPropertyChanged
    {
        #region 获得梁配筋字符串（库）
        /// <summary>
        /// Finds or builds a bar layout string for the required area beamRein at width beamWidth.
        /// Type picks the table. Types 1, 2 and 3 read beamUpStr1, beamUpStr2 and beamUpStr3, and
        /// Types 4, 5 and 6 read beamDownStr1, beamDownStr2 and beamDownStr3. With ifSec true,
        /// Types 1 to 3 share secbeamUpStr1 and Types 4 to 6 share secbeamDownStr1. Any other Type
        /// assigns nothing from the tables. topNum is only compared with -1. minDia is the lower
        /// bound checked against a layout's minDia.
        /// </summary>
        public CMyExtendStr GetReinStr(BEAM001001 beam_001001, int beamWidth, double beamRein,int Type,bool ifSec,int topNum=-1,int minDia=12)
        {
            // This is the object returned on every path except the overload fallback, which
            // replaces it with the overload's own result.
            CMyExtendStr extendStr = new CMyExtendStr();
            // Truncation picks the table row, so a required 12.6 reads row 12 first and row 13 on
            // the second pass. Rows are indexed directly by this value.
            int int_Rein = (int)beamRein;
            //topNum为-1，说明是主梁结果，其他为次梁
            if (topNum==-1)
            {
                // There are at most two passes: the truncated row, and then the next row up if the
                // first layout falls short of the area. A layout with enough area ends the loop at
                // once, whether it is kept or rejected for its diameter.
                for (int ii = 0; ii < 2; ii++)
                {
                    // This adds 0 on the first pass and 1 on the second, so the second pass reads
                    // the row right after the truncated one.
                    int_Rein += ii;
                    // Rows above 40 and widths outside 150 to 700 are not looked up, and such a
                    // pass does nothing further. A width out of range therefore always leaves both
                    // passes empty and reaches the fallback below.
                    if (int_Rein <= 40 && beamWidth >= 150 && beamWidth <= 700)
                    {
                        // With ifSec false, each of the six Types has its own table. With ifSec
                        // true, the else block reads one of two shared tables.
                        if (ifSec == false)
                        {
                            #region 获得配筋
                            // Each Type block maps the width to a column in the same way and
                            // differs only in the table it reads.
                            if (Type == 1)
                            {
                                // Each width falls to the nearest column at or below it: 150, 180,
                                // 200, then steps of 50 up to 650. A width of 275 reads BeamW_250,
                                // and 199 reads BeamW_180.
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    // The cell read here may be null or the failure marker string.
                                    // Both cases are handled after the chain, not here.
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    // Only a width of exactly 700 reaches this column. Because the
                                    // outer check already excluded anything wider, the chain
                                    // assigns a cell for every width in range.
                                    extendStr.Str = this.beamUpStr1[int_Rein].BeamW_700;
                                }
                            }
                            else if (Type == 2)
                            {
                                // Type 2 uses the same width steps against beamUpStr2. The steps
                                // are repeated in every Type block of both branches, so any new
                                // column must be added to each of them.
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.beamUpStr2[int_Rein].BeamW_700;
                                }
                            }
                            else if (Type == 3)
                            {
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.beamUpStr3[int_Rein].BeamW_700;
                                }
                            }
                            else if (Type == 4)
                            {
                                // Type 4 starts the down tables. These Types are later checked
                                // with BeamSingleText5 instead of BeamSingleText4.
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_700;
                                }
                            }
                            else if (Type == 5)
                            {
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_700;
                                }
                            }
                            else if (Type == 6)
                            {
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_700;
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            #region 获得次梁配筋
                            // With ifSec set, the three up Types fall onto one table and the three
                            // down Types onto another. Type then decides only which group is read
                            // and which area check runs.
                            if (Type == 1 || Type == 2 || Type == 3)
                            {
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.secbeamUpStr1[int_Rein].BeamW_700;
                                }
                            }
                            else if (Type == 4 || Type == 5 || Type == 6)
                            {
                                // This block reads secbeamDownStr1 with the same width steps, and
                                // the same table serves Types 4, 5 and 6.
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_700;
                                }
                            }
                            #endregion
                        }
                        // A cell equal to the marker this method writes on failure in its other
                        // branch counts as empty. The next row, or the fallback, is then tried.
                        if (extendStr.Str != null && extendStr.Str != "!!!!!")//说明是找到的，进一步验证是否满足要求
                        {
                            // Every lowercase d in the cell is replaced, so table cells must use
                            // that letter only as the grade placeholder. The checks below are
                            // built from the replaced text.
                            extendStr.Str = extendStr.Str.Replace("d", GradeStr);//钢筋等级字符串替换

                            #region 优先验证是否符合要求
                            // Up Types are checked with BeamSingleText4 and also get int_Num0 from
                            // StringToNum. Every other Type is checked with BeamSingleText5 and
                            // leaves int_Num0 untouched.
                            if (Type == 1 || Type == 2 || Type == 3)
                            {
                                // int_Num0 is written before the checks, so it stays set even when
                                // Str is cleared below. In that case the fallback replaces the
                                // whole object anyway.
                                extendStr.int_Num0 = StringToNum(extendStr.Str, GradeStr);
                                // The Area and minDia tested below come from this object, built
                                // over the replaced string.
                                BeamSingleText4 new_text = new BeamSingleText4(extendStr.Str);
                                // beamRein is scaled by 100 to the units of Area. For beamRein
                                // 12.6, the layout needs an Area of at least 1260.
                                if(new_text.Area >= beamRein * 100)
                                {
                                    // A layout with enough area but a minDia below the argument is
                                    // dropped. The break still ends the loop, so the next row is
                                    // not tried and the fallback takes over.
                                    if (new_text.minDia < minDia)
                                    {
                                        extendStr.Str = null;
                                    }
                                    // The loop ends on any layout with enough area. The next row
                                    // is only needed when this one falls short.
                                    break;
                                }
                                else
                                {
                                    // With too little area, Str is cleared so the second pass
                                    // tries the next row. If this was already the second pass, the
                                    // fallback takes over.
                                    extendStr.Str = null;
                                }
                            }
                            else
                            {
                                // Down Types, and any Type outside 1 to 3, are checked with
                                // BeamSingleText5 against the same area and minDia rules.
                                BeamSingleText5 new_text = new BeamSingleText5(extendStr.Str);
                                if (new_text.Area >= beamRein * 100)
                                {
                                    if (new_text.minDia < minDia)
                                    {
                                        extendStr.Str = null;
                                    }
                                    // The loop ends whether the layout was kept or just cleared
                                    // for its diameter.
                                    break;
                                }
                                else
                                {
                                    // A short layout is cleared so the next row, or the fallback,
                                    // is tried.
                                    extendStr.Str = null;
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            // This covers both a missing cell and the failure marker, so Str is
                            // null when the next pass or the fallback check starts.
                            extendStr.Str = null;
                        }
                    }
                }

                if (extendStr.Str == null)
                {
                    // With six arguments this call binds to the overload whose sixth parameter
                    // is minDia (it needs no default), not to this method: the layout is computed
                    // from the diameters of at least minDia, and Str stays null when none fits.
                    extendStr = GetReinStr(beam_001001,beamWidth,beamRein,Type,ifSec, minDia);
                }

                // This returns the table layout that was kept, or whatever the overload produced.
                // This branch itself never writes the failure marker.
                return extendStr;

            }
            else
            {
                #region 有指定最小钢筋直径

                // This is the same two-pass row lookup, but a table layout must also pass a
                // row-width check before it is returned. A layout that fails goes to the diameter
                // search below.
                for (int ii = 0; ii < 2; ii++)
                {
                    int_Rein += ii;
                    // Rows above 40 or widths out of range skip the table, so the diameter search
                    // below produces the layout on its own.
                    if (int_Rein <= 40 && beamWidth >= 150 && beamWidth <= 700)
                    {
                        //4=主梁下排，5=次梁下排，6=次梁次次梁下排
                        if (ifSec == false)
                        {
                            #region 获得配筋
                            // With ifSec false, only Types 4, 5 and 6 are looked up here. Types 1
                            // to 3 get no table string and go straight to the computed layout.
                            if (Type == 4)
                            {
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.beamDownStr1[int_Rein].BeamW_700;
                                }
                            }
                            else if (Type == 5)
                            {
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.beamDownStr2[int_Rein].BeamW_700;
                                }
                            }
                            else if (Type == 6)
                            {
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.beamDownStr3[int_Rein].BeamW_700;
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            #region 获得次梁配筋
                            // The shared down table serves all three down Types. Types 1 to 3
                            // again get no table string.
                            if (Type == 4 || Type == 5 || Type == 6)
                            {
                                if (beamWidth >= 150 && beamWidth < 180)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_150;
                                }
                                else if (beamWidth >= 180 && beamWidth < 200)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_180;
                                }
                                else if (beamWidth >= 200 && beamWidth < 250)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_200;
                                }
                                else if (beamWidth >= 250 && beamWidth < 300)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_250;
                                }
                                else if (beamWidth >= 300 && beamWidth < 350)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_300;
                                }
                                else if (beamWidth >= 350 && beamWidth < 400)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_350;
                                }
                                else if (beamWidth >= 400 && beamWidth < 450)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_400;
                                }
                                else if (beamWidth >= 450 && beamWidth < 500)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_450;
                                }
                                else if (beamWidth >= 500 && beamWidth < 550)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_500;
                                }
                                else if (beamWidth >= 550 && beamWidth < 600)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_550;
                                }
                                else if (beamWidth >= 600 && beamWidth < 650)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_600;
                                }
                                else if (beamWidth >= 650 && beamWidth < 700)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_650;
                                }
                                else if (beamWidth == 700)
                                {
                                    extendStr.Str = this.secbeamDownStr1[int_Rein].BeamW_700;
                                }
                            }
                            #endregion
                        }
                        // A marker cell counts as no layout, as in the first branch.
                        if (extendStr.Str != null && extendStr.Str != "!!!!!")//说明是找到的，进一步验证是否满足要求
                        {
                            extendStr.Str = extendStr.Str.Replace("d", GradeStr);//钢筋等级字符串替换

                            #region 优先验证是否符合要求
                            // Only down tables are read in this branch, so every layout found is
                            // checked with BeamSingleText5.
                            BeamSingleText5 new_text = new BeamSingleText5(extendStr.Str);
                            // The area must reach 100 times beamRein. A short layout is cleared so
                            // the second pass can try the next row.
                            if (new_text.Area >= beamRein * 100)
                            {
                                // A layout whose minDia is below the argument is dropped, and the
                                // loop ends without raising minDia. The search below then keeps
                                // the caller's minDia for multi-row layouts.
                                if (new_text.minDia < minDia)
                                {
                                    extendStr.Str = null;
                                    break;
                                }
                                //验证第一排钢筋是否布置得下
                                int int_meterDia = new_text.maxDia;
                                // The layout's maxDia serves as the bar diameter d in the fit
                                // formula below.
                                int int_theMaxNum = 0;
                                if (Type == 4)
                                {
                                    // Bars of diameter d with a clear gap s = max(25, d) fit n to
                                    // a row when n*d + (n-1)*s stays within the width less 60,
                                    // which gives n = (width - 60 + s) / (d + s) with integer
                                    // division. For width 300 and d 20: (300 - 60 + 25) / 45 = 265
                                    // / 45 = 5.
                                    int_theMaxNum = (beamWidth - 60 + Math.Max(25, int_meterDia)) / ((int_meterDia)+Math.Max(25, int_meterDia));
                                }
                                else if (Type == 5)
                                {
                                    // Type 5 reserves 80 instead of 60. Width 300 and d 20 give
                                    // (300 - 80 + 25) / 45 = 245 / 45 = 5.
                                    int_theMaxNum = (beamWidth - 80 + Math.Max(25, int_meterDia)) / ((int_meterDia) + Math.Max(25, int_meterDia));
                                }
                                else
                                {
                                    // Type 6, and any other Type that gets here, reserves 100.
                                    // Width 300 and d 20 give (300 - 100 + 25) / 45 = 225 / 45 =
                                    // 5.
                                    int_theMaxNum = (beamWidth - 100 + Math.Max(25, int_meterDia)) / ((int_meterDia) + Math.Max(25, int_meterDia));
                                }
                                // theNum1[0] may be at most one less than the computed fit. In the
                                // width 300, Type 4 example, a value of 4 passes and 5 does not.
                                if (new_text.theNum1[0] <= int_theMaxNum - 1)
                                {
                                    // A table layout that passes the area, minDia and width checks
                                    // is returned at once, and the diameter search is skipped.
                                    return extendStr;
                                }
                                else
                                {
                                    // When the table layout is too wide, it is dropped, and the
                                    // smallest diameter the fallback may use in multiple rows is
                                    // raised to the largest bar in that layout. This stops the
                                    // fallback from choosing thinner bars than the table did.
                                    extendStr.Str = null;
                                    minDia = new_text.maxDia;
                                }

                                // After a layout that is too wide, the loop ends without trying
                                // the next row. The search below then runs with the raised minDia.
                                break;
                            }
                            else
                            {
                                // With too little area, Str is cleared so the second pass tries
                                // the next row up.
                                extendStr.Str = null;
                            }
                            #endregion
                        }
                        else
                        {
                            // For a missing cell or the marker, Str is cleared and the next pass
                            // or the search below takes over.
                            extendStr.Str = null;
                        }
                    }
                }

                // ii is the most rows a layout may use. The round with ii 2 tries every diameter
                // in list order. The round with ii 3 tries only the last entry. The first
                // acceptable diameter ends both loops.
                for (int ii = 2; ii <= 3; ii++)
                {
                    // An empty list_Num0 runs neither round, which leaves Str null and leads to
                    // the failure marker.
                    for (int jj = 0; jj < beam_001001.list_Num0.Count; jj++)
                    {
                        if (ii == 3)
                        {
                            // Jumping to the last index makes the three-row round test one
                            // diameter only. The loop increment then moves jj past the end, so
                            // that round's body runs once.
                            jj = beam_001001.list_Num0.Count - 1;
                        }
                        int int_meterDia = beam_001001.list_Num0[jj];//每种筋算一遍
                        // The per-row fit for this diameter uses the same width reserves as the
                        // table check: 60 for Type 4, 80 for Type 5, and 100 for every other Type,
                        // including Types 1 to 3.
                        int int_theMaxNum = 0;
                        if (Type == 4)
                        {
                            int_theMaxNum = (beamWidth - 60 + Math.Max(25, int_meterDia)) / ((int_meterDia) + Math.Max(25, int_meterDia));
                        }
                        else if (Type == 5)
                        {
                            int_theMaxNum = (beamWidth - 80 + Math.Max(25, int_meterDia)) / ((int_meterDia) + Math.Max(25, int_meterDia));
                        }
                        else
                        {
                            int_theMaxNum = (beamWidth - 100 + Math.Max(25, int_meterDia)) / ((int_meterDia) + Math.Max(25, int_meterDia));
                        }
                        // One bar fewer than the geometric fit is used per row, matching the check
                        // on the first row above. A narrow width with a large diameter can leave
                        // no bar a row, and that diameter is then skipped.
                        int_theMaxNum--;
                        if (int_theMaxNum < 1)
                        {
                            continue;
                        }
                        // The bar count is the required area divided by one bar's area πd²/4,
                        // rounded up. For beamRein 15 and d 20: 1500 / 314.16 = 4.77, truncated to
                        // 4 here and raised to 5 below.
                        int int_int = (int)(100 * beamRein / (Math.PI / 4 * int_meterDia * int_meterDia));
                        // The 0.00001 tolerance stops a quotient that is whole apart from
                        // floating-point error from gaining an extra bar.
                        if (100 * beamRein / (Math.PI / 4 * int_meterDia * int_meterDia) - int_int > 0.00001)
                        {
                            int_int++;
                        }
                        // No computed layout has fewer than four bars, however small the
                        // requirement. beamRein 3 with d 20 needs 1 bar by area but gets 4.
                        if (int_int < 4)
                        {
                            int_int = 4;
                        }
                        // This gives the rows needed, rounded up. 5 bars at 3 per row give 5 / 3 =
                        // 1, and the leftover 0.667 raises it to 2.
                        int int_row = int_int / int_theMaxNum;
                        // Any fraction above 0.02 adds a row, while an exact multiple keeps the
                        // quotient.
                        if ((double)int_int / (double)int_theMaxNum - int_row > 0.02)
                        {
                            int_row++;
                        }
                        // A diameter is taken when its layout needs no more rows than this round
                        // allows and either fits in one row or uses a bar of at least minDia. A
                        // thin bar is only chosen for a single row, so with minDia 20 a two-row
                        // layout of d 18 is skipped.
                        if (int_row <= ii && (int_row == 1 || int_meterDia >= minDia))
                        {
                            // The string gives the total count, GradeStr and the diameter, then a
                            // space and the row counts joined by slashes. The remainder decides
                            // how bars are spread across the rows.
                            int int_mod = int_int % int_theMaxNum;
                            // A remainder of one would leave a single bar in a row, so one bar
                            // moves into it from a full row. 7 bars at 3 per row become rows of 2,
                            // 2 and 3, and the string ends in " 2/2/3".
                            if (int_mod == 1)
                            {
                                int int_remain = int_int / int_theMaxNum;
                                extendStr.Str = int_int.ToString() + GradeStr + int_meterDia.ToString() + " 2";
                                // Each full row adds one entry, and the first is one bar short to
                                // fill the row of 2. The entries still add up to int_int, since it
                                // equals remain times the fit plus one.
                                for (int kk = 0; kk < int_remain; kk++)
                                {
                                    if (kk == 0)
                                    {
                                        extendStr.Str = extendStr.Str + "/" + (int_theMaxNum - 1).ToString();
                                    }
                                    else
                                    {
                                        extendStr.Str = extendStr.Str + "/" + int_theMaxNum.ToString();
                                    }
                                }

                            }
                            else if (int_mod == 0)
                            {
                                // Every row is full, and remain is the number of rows.
                                int int_remain = int_int / int_theMaxNum;
                                // A single full row is written without a row list. 3 bars at 3 per
                                // row give only the count, GradeStr and the diameter.
                                if (int_remain == 1)
                                {
                                    extendStr.Str = int_int.ToString() + GradeStr + int_meterDia.ToString();
                                }
                                else
                                {
                                    // Several full rows list each row's count. 6 bars at 3 per row
                                    // end in " 3/3".
                                    extendStr.Str = int_int.ToString() + GradeStr + int_meterDia.ToString() + " " + int_theMaxNum.ToString();
                                    for (int kk = 1; kk < int_remain; kk++)
                                    {
                                        extendStr.Str = extendStr.Str + "/" + int_theMaxNum.ToString();
                                    }
                                }
                            }
                            else
                            {
                                // With a remainder of two or more, the partial row is written
                                // first and then each full row.
                                int int_remain = int_int / int_theMaxNum;
                                // remain is 0 when all the bars fit in one partial row, which is
                                // written without a row list. Otherwise, as with 5 bars at 3 per
                                // row, the string ends in " 2/3".
                                if (int_remain > 0)
                                {
                                    extendStr.Str = int_int.ToString() + GradeStr + int_meterDia.ToString() + " " + int_mod.ToString();
                                    for (int kk = 0; kk < int_remain; kk++)
                                    {
                                        extendStr.Str = extendStr.Str + "/" + int_theMaxNum.ToString();
                                    }
                                }
                                else
                                {
                                    extendStr.Str = int_int.ToString() + GradeStr + int_meterDia.ToString();
                                }
                            }

                            // Both counters are pushed past their limits so the first acceptable
                            // diameter ends the whole search. ii at 5 exceeds the outer limit of 3
                            // after its increment.
                            jj = beam_001001.list_Num0.Count + 2;
                            ii = 5;
                        }
                    }

                }


                // Str is still null when no diameter gave an acceptable layout, for example when
                // every diameter was too wide or list_Num0 was empty.
                if(extendStr.Str == null)
                {
                    extendStr.Str = "!!!!!";//判定为不可能成功
                }
                // This returns the computed layout or the marker, so this branch never returns a
                // null Str. A table layout that passed every check has already been returned
                // above.
                return extendStr;
                #endregion
            }
        }


        #endregion
    }
}
