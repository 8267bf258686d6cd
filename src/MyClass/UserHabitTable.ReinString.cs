/*
 * Chooses a bar layout that covers a required reinforcement area and formats it as a text note
 * plus a per-row bar count. GetReinStr first filters candidate diameters from one of two lists on
 * a BEAM001001 object. It then branches on the Type family (1 to 3, or anything else) and on beam
 * width (under 200, over 700, or in between). Each width case looks for a bar count and diameter
 * whose total bar area covers theRein × 100 and splits the count into rows. It writes the count,
 * GradeStr, the diameter, then the row counts joined by slashes, and returns this in a
 * CMyExtendStr through its Str and int_Num0 fields.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using MyProjectInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace MyClass
{
    public partial class UserHabitTable : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns a new CMyExtendStr. Str holds the layout text, and int_Num0 holds the bar count
        /// of a full row (2 in the narrow case, or the whole count when everything fits in one
        /// row). When nothing qualifies, Str either keeps the value set by the CMyExtendStr
        /// constructor or, in the middle-width searches, ends as null. The two Type families differ
        /// in their row-capacity formulas and in whether the partial row is written last or first.
        /// </summary>
        public CMyExtendStr GetReinStr(BEAM001001 beam_001001, int beamWidth, double theRein, int Type, bool IfSec, int minDia)
        {
            CMyExtendStr myExtendStr = new CMyExtendStr();

            // Candidate diameters keep the order of the source list, and every search below takes
            // the first one that works, so that order sets the preference. minDia is an inclusive
            // lower bound; an empty list leaves the diameter searches with nothing to pick.
            List<int> diaList = new List<int>();
            // IfSec selects list_Num3 instead of list_Num0 as the source of diameters.
            if (!IfSec)
            {
                foreach (var item in beam_001001.list_Num0)
                {
                    if (item >= minDia)
                    {
                        diaList.Add(item);
                    }
                }
            }
            else
            {
                foreach (var item in beam_001001.list_Num3)
                {
                    if (item >= minDia)
                    {
                        diaList.Add(item);
                    }
                }
            }

            // Types 1, 2 and 3 use row capacities in steps of 62.5 and list full rows first with
            // the remainder last; any other Type value falls to the else branch further down.
            if (Type == 1 || Type == 2 || Type == 3)
            {
                // Narrow beams hold bars in pairs: up to three layers of two bars each are tried
                // before giving up.
                if (beamWidth < 200.0)
                {
                    // i is the number of two-bar layers. Because layers form the outer loop, two
                    // bars of any listed diameter are preferred over four bars of any diameter.
                    for (int i = 1; i <= 3; i++)
                    {
                        for (int j = 0; j < diaList.Count; j++)
                        {
                            // Area of 2·i bars of diameter d, compared against theRein × 100.
                            // Example: theRein 6 needs 600; two 20 bars give 2 × 314.16 = 628.3,
                            // which passes, while two 14 bars give 307.9, which does not.
                            double thisRein = i * 0.25 * Math.PI * diaList[j] * diaList[j] * 2;
                            if (thisRein >= theRein * 100)
                            {
                                if (i == 1)
                                {
                                    // The text is the bar count, GradeStr and the diameter. With
                                    // more than one layer, the per-layer counts follow, such as
                                    // 2/2 for four bars.
                                    myExtendStr.Str = "2" + GradeStr + diaList[j];
                                }
                                else if (i == 2)
                                {
                                    myExtendStr.Str = "4" + GradeStr + diaList[j] + " 2/2";
                                }
                                else
                                {
                                    myExtendStr.Str = "6" + GradeStr + diaList[j] + " 2/2/2";
                                }
                                // Each layer holds two bars, so the row count is 2 whichever layer
                                // count was chosen.
                                myExtendStr.int_Num0 = 2;
                                // Setting both counters past their limits ends the inner loop and
                                // then the outer one, so the first qualifying layer count and
                                // diameter win.
                                j = 1000000;
                                i = 1000000;
                            }
                        }
                    }
                }
                else if (beamWidth > 700.0)
                {
                    // maxRow is the number of bars one row can hold, and the subtracted offset
                    // grows with Type. Example at width 800: Type 1 gives 777.5 / 62.5 = 12.44,
                    // truncated to 12; Type 3 gives 737.5 / 62.5 = 11.8, truncated to 11.
                    int maxRow = 0;
                    if (Type == 1)
                    {
                        maxRow = (int)((beamWidth - 22.5) / 62.5);
                    }
                    else if (Type == 2)
                    {
                        maxRow = (int)((beamWidth - 42.5) / 62.5);
                    }
                    else
                    {
                        maxRow = (int)((beamWidth - 62.5) / 62.5);
                    }
                    int bestDia = 0;
                    // Tries totals from 6 bars up to just under three full rows, with diameters
                    // from the third list entry onward. The first diameter whose i bars strictly
                    // exceed theRein × 100 becomes bestDia. If nothing qualifies, bestDia stays 0
                    // and Str is not set.
                    for (int i = 6; i < maxRow * 3; i++)
                    {
                        for (int j = 2; j < diaList.Count; j++)
                        {
                            double thisRein = i * 0.25 * Math.PI * diaList[j] * diaList[j];
                            if (i * 0.25 * Math.PI * diaList[j] * diaList[j] > theRein * 100)
                            {
                                bestDia = diaList[j];
                                j = 1000000;
                                i = 1000000;
                            }
                        }
                    }
                    // The layout is built only when the search above found a diameter.
                    if (bestDia > 0)
                    {
                        // The bar count for bestDia is the quotient rounded up, computed afresh
                        // rather than taken from the loop counter i. The 0.00001 tolerance stops a
                        // quotient that is an integer up to floating noise from gaining an extra
                        // bar. Example: bestDia 25 has area 490.87, so 2500 / 490.87 = 5.09 gives
                        // 6 bars.
                        int _bestNum = (int)(theRein * 100 / (Math.PI * 0.25 * bestDia * bestDia));
                        if (theRein * 100 / (Math.PI * 0.25 * bestDia * bestDia) - _bestNum > 0.00001)
                        {
                            _bestNum += 1;
                        }
                        // _mc is the number of bars left for a partial row after filling rows of
                        // maxRow. Row counts follow the diameter after a space, separated by
                        // slashes.
                        int _mc = _bestNum % maxRow;
                        // A remainder of one would leave a lone bar, so one bar moves from the
                        // last full row to make a final row of two. Example: 25 bars with maxRow
                        // 12 gives _k 2 and the text 25, GradeStr, the diameter, then " 12/11/2".
                        if (_mc == 1)
                        {
                            int _k = _bestNum / maxRow;
                            myExtendStr.Str = _bestNum + GradeStr + bestDia + " ";
                            for (int j = 0; j < _k; j++)
                            {
                                if (j == _k - 1)
                                {
                                    myExtendStr.Str += maxRow - 1 + "/";
                                }
                                else
                                {
                                    myExtendStr.Str += maxRow + "/";
                                }
                            }
                            myExtendStr.Str += "2";
                            myExtendStr.int_Num0 = maxRow;
                        }
                        else if (_mc == 0)
                        {
                            // For an exact multiple of maxRow, a single full row is written with
                            // no row breakdown; otherwise maxRow is repeated _k times, for example
                            // 24 bars with maxRow 12 as " 12/12".
                            int _k = _bestNum / maxRow;
                            if (_k == 1)
                            {
                                myExtendStr.Str = _bestNum + GradeStr + bestDia;
                            }
                            else
                            {
                                myExtendStr.Str = _bestNum + GradeStr + bestDia + " " + maxRow;
                                for (int j = 1; j < _k; j++)
                                {
                                    myExtendStr.Str += "/" + maxRow;
                                }
                            }
                            myExtendStr.int_Num0 = maxRow;
                        }
                        else
                        {
                            // Any other remainder is written after the full rows, for example 27
                            // bars with maxRow 12 as " 12/12/3". When fewer bars than maxRow are
                            // needed (_k is 0), the count is written alone and int_Num0 takes that
                            // count.
                            int _k = _bestNum / maxRow;
                            if (_k > 0)
                            {
                                myExtendStr.Str = _bestNum + GradeStr + bestDia + " ";
                                for (int j = 0; j < _k; j++)
                                {
                                    myExtendStr.Str += maxRow + "/";
                                }
                                myExtendStr.Str += _mc;
                                myExtendStr.int_Num0 = maxRow;
                            }
                            else
                            {
                                myExtendStr.Str = _bestNum + GradeStr + bestDia;
                                myExtendStr.int_Num0 = _bestNum;
                            }
                        }
                    }
                }
                else
                {
                    // Between 200 and 700, a requirement over 40 fixes the diameter at 25 and
                    // ignores diaList; otherwise the listed diameters are tried one by one.
                    if (theRein > 40.0)
                    {
                        // Count of 25 bars, rounded up. Example: theRein 50 needs 5000, and 5000 /
                        // 490.87 = 10.19, so 11 bars.
                        int _num4 = (int)(theRein * 100 / (Math.PI * 0.25 * 25.0 * 25.0));
                        if (theRein * 100 / (Math.PI * 0.25 * 25.0 * 25.0) - _num4 > 0.00001)
                        {
                            _num4 += 1;
                        }
                        // Row capacity uses the same formulas as the wide case. At width 300, Type
                        // 1 gives 277.5 / 62.5 = 4.44, truncated to 4; at width 200 or more, every
                        // Type here gives at least 2.
                        int _maxRow = 0;
                        if (Type == 1)
                        {
                            _maxRow = (int)((beamWidth - 22.5) / 62.5);
                        }
                        else if (Type == 2)
                        {
                            _maxRow = (int)((beamWidth - 42.5) / 62.5);
                        }
                        else
                        {
                            _maxRow = (int)((beamWidth - 62.5) / 62.5);
                        }
                        // _row is the number of rows, rounded up with the same tolerance; 11 bars
                        // at 4 per row need 3 rows.
                        int _row = _num4 / _maxRow;
                        if ((double)_num4 / (double)_maxRow - (double)_row > 0.00001) { _row += 1; }
                        // At most four rows are accepted. With the numbers above, 11 % 4 = 3 and
                        // _k = 2, giving " 4/4/3" and int_Num0 4.
                        if (_row <= 4)
                        {
                            int _mc = _num4 % _maxRow;
                            if (_mc == 1)
                            {
                                int _k = _num4 / _maxRow;
                                myExtendStr.Str = _num4 + GradeStr + "25" + " ";
                                for (int j = 0; j < _k; j++)
                                {
                                    if (j == _k - 1)
                                    {
                                        myExtendStr.Str += _maxRow - 1 + "/";
                                    }
                                    else
                                    {
                                        myExtendStr.Str += _maxRow + "/";
                                    }
                                }
                                myExtendStr.Str += "2";
                                myExtendStr.int_Num0 = _maxRow;
                            }
                            else if (_mc == 0)
                            {
                                int _k = _num4 / _maxRow;
                                if (_k == 1)
                                {
                                    myExtendStr.Str = _num4 + GradeStr + "25";
                                }
                                else
                                {
                                    myExtendStr.Str = _num4 + GradeStr + "25" + " " + _maxRow;
                                    for (int j = 1; j < _k; j++)
                                    {
                                        myExtendStr.Str += "/" + _maxRow;
                                    }
                                }
                                myExtendStr.int_Num0 = _maxRow;
                            }
                            else
                            {
                                int _k = _num4 / _maxRow;
                                if (_k > 0)
                                {
                                    myExtendStr.Str = _num4 + GradeStr + "25" + " ";
                                    for (int j = 0; j < _k; j++)
                                    {
                                        myExtendStr.Str += _maxRow + "/";
                                    }
                                    myExtendStr.Str += _mc;
                                    myExtendStr.int_Num0 = _maxRow;
                                }
                                else
                                {
                                    myExtendStr.Str = _num4 + GradeStr + "25";
                                    myExtendStr.int_Num0 = _num4;
                                }
                            }
                        }
                        else
                        {
                            // More than four rows of 25 bars gives no layout, signalled by null.
                            myExtendStr.Str = null;
                        }
                    }
                    else
                    {
                        // Tries each listed diameter in order and stops at the first that fits in
                        // at most four rows.
                        for (int i = 0; i < diaList.Count; i++)
                        {
                            int _dia = diaList[i];
                            // Bars needed for this diameter, rounded up with the same tolerance
                            // used elsewhere.
                            int _num = (int)(theRein * 100 / (Math.PI * 0.25 * _dia * _dia));
                            if (theRein * 100 / (Math.PI * 0.25 * _dia * _dia) - _num > 0.00001)
                            {
                                _num += 1;
                            }
                            // A single bar is raised to two so a row never holds a lone bar.
                            if (_num == 1) { _num = 2; }

                            // _min is how many bars fit across one row. n bars plus n − 1 gaps of
                            // s = max(30, 1.5d) must fit in beamWidth minus 60, 80 or 100 by Type,
                            // so n = (beamWidth + s − offset) / (d + s), truncated. Example: Type
                            // 1, width 300, d 16 gives s 30 and 270 / 46 = 5.87, so 5.
                            int _min = 0;
                            if (Type == 1)
                            {
                                _min = (int)((beamWidth + Math.Max(30.0, 1.5 * _dia) - 60.0) / (_dia + Math.Max(30.0, 1.5 * _dia)));
                            }
                            else if (Type == 2)
                            {
                                _min = (int)((beamWidth + Math.Max(30.0, 1.5 * _dia) - 80.0) / (_dia + Math.Max(30.0, 1.5 * _dia)));
                            }
                            else
                            {
                                _min = (int)((beamWidth + Math.Max(30.0, 1.5 * _dia) - 100.0) / (_dia + Math.Max(30.0, 1.5 * _dia)));
                            }

                            // Rows needed, rounded up. Continuing the example, theRein 10 needs
                            // 1000, and 1000 / 201.06 = 4.97 gives 5 bars: one row of 5, written
                            // as 5, GradeStr, 16, with int_Num0 5.
                            int _row = _num / _min;
                            if ((double)_num / (double)_min - _row > 0.00001) { _row += 1; }

                            // The text below follows the same remainder rules as the wide case,
                            // with _min in place of maxRow.
                            if (_row <= 4)
                            {
                                int _mc = _num % _min;
                                if (_mc == 1)
                                {
                                    int _k = _num / _min;
                                    myExtendStr.Str = _num + GradeStr + _dia + " ";
                                    for (int j = 0; j < _k; j++)
                                    {
                                        if (j == _k - 1)
                                        {
                                            myExtendStr.Str += (_min - 1) + "/";
                                        }
                                        else
                                        {
                                            myExtendStr.Str += _min + "/";
                                        }
                                    }
                                    myExtendStr.Str += "2";
                                    myExtendStr.int_Num0 = _min;
                                }
                                else if (_mc == 0)
                                {
                                    int _k = _num / _min;
                                    if (_k == 1)
                                    {
                                        myExtendStr.Str = _num + GradeStr + _dia;
                                    }
                                    else
                                    {
                                        myExtendStr.Str = _num + GradeStr + _dia + " " + _min;
                                        for (int j = 1; j < _k; j++)
                                        {
                                            myExtendStr.Str += "/" + _min;
                                        }
                                    }
                                    myExtendStr.int_Num0 = _min;
                                }
                                else
                                {
                                    int _k = _num / _min;
                                    if (_k > 0)
                                    {
                                        myExtendStr.Str = _num + GradeStr + _dia + " ";
                                        for (int j = 0; j < _k; j++)
                                        {
                                            myExtendStr.Str += _min + "/";
                                        }

                                        myExtendStr.Str += _mc;
                                        myExtendStr.int_Num0 = _min;
                                    }
                                    else
                                    {
                                        myExtendStr.Str = _num + GradeStr + _dia;
                                        myExtendStr.int_Num0 = _num;
                                    }
                                }
                            }
                            else
                            {
                                // With too many rows for this diameter, Str is cleared so the loop
                                // goes on to the next diameter; if the last diameter also fails,
                                // Str stays null.
                                myExtendStr.Str = null;
                            }

                            // Moving i past the list length ends the loop at the first diameter
                            // that produced text.
                            if (myExtendStr.Str != null)
                            {
                                i = 10000;
                            }
                        }
                    }
                }
            }
            else
            {
                // For the other Type values, narrow beams are handled the same way as for Types 1
                // to 3.
                if (beamWidth < 200.0)
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        for (int j = 0; j < diaList.Count; j++)
                        {
                            double thisRein = i * 0.25 * Math.PI * diaList[j] * diaList[j] * 2;
                            if (thisRein >= theRein * 100)
                            {
                                if (i == 1)
                                {
                                    myExtendStr.Str = "2" + GradeStr + diaList[j];
                                }
                                else if (i == 2)
                                {
                                    myExtendStr.Str = "4" + GradeStr + diaList[j] + " 2/2";
                                }
                                else
                                {
                                    myExtendStr.Str = "6" + GradeStr + diaList[j] + " 2/2/2";
                                }
                                myExtendStr.int_Num0 = 2;
                                j = 1000000;
                                i = 1000000;
                            }
                        }
                    }
                }
                else if (beamWidth > 700.0)
                {
                    // Here maxRow uses integer arithmetic in steps of 50, with offsets 35, 55 or
                    // 75 for Type 4, Type 5 and any other Type. Example: width 800 with Type 4
                    // gives 765 / 50 = 15.
                    int maxRow = 0;
                    if (Type == 4)
                    {
                        maxRow = (beamWidth - 35) / 50;
                    }
                    else if (Type == 5)
                    {
                        maxRow = (beamWidth - 55) / 50;
                    }
                    else
                    {
                        maxRow = (beamWidth - 75) / 50;
                    }
                    int bestDia = 0;
                    // The bestDia search works as in the Type 1 to 3 wide case, bounded by this
                    // maxRow.
                    for (int i = 6; i < maxRow * 3; i++)
                    {
                        for (int j = 2; j < diaList.Count; j++)
                        {
                            double thisRein = i * 0.25 * Math.PI * diaList[j] * diaList[j];
                            if (i * 0.25 * Math.PI * diaList[j] * diaList[j] > theRein * 100)
                            {
                                bestDia = diaList[j];
                                j = 1000000;
                                i = 1000000;
                            }
                        }
                    }
                    if (bestDia > 0)
                    {
                        int _bestNum = (int)(theRein * 100 / (Math.PI * 0.25 * bestDia * bestDia));
                        if (theRein * 100 / (Math.PI * 0.25 * bestDia * bestDia) - _bestNum > 0.00001)
                        {
                            _bestNum += 1;
                        }
                        // In this Type family the partial row is written before the full rows
                        // rather than after them.
                        int _mc = _bestNum % maxRow;
                        if (_mc == 1)
                        {
                            int _k = _bestNum / maxRow;
                            // A remainder of one starts the text with a row of 2, then maxRow − 1,
                            // then the full rows. Example: 31 bars with maxRow 15 gives _k 2 and "
                            // 2/14/15".
                            myExtendStr.Str = _bestNum + GradeStr + bestDia + " 2";
                            for (int j = 0; j < _k; j++)
                            {
                                if (j == 0)
                                {
                                    myExtendStr.Str += "/" + (maxRow - 1);
                                }
                                else
                                {
                                    myExtendStr.Str += "/" + maxRow;
                                }
                            }

                            myExtendStr.int_Num0 = maxRow;
                        }
                        else if (_mc == 0)
                        {
                            int _k = _bestNum / maxRow;
                            if (_k == 1)
                            {
                                myExtendStr.Str = _bestNum + GradeStr + bestDia;
                            }
                            else
                            {
                                myExtendStr.Str = _bestNum + GradeStr + bestDia + " " + maxRow;
                                for (int j = 1; j < _k; j++)
                                {
                                    myExtendStr.Str += "/" + maxRow;
                                }
                            }
                            myExtendStr.int_Num0 = maxRow;
                        }
                        else
                        {
                            // Other remainders come first, followed by _k full rows; 33 bars with
                            // maxRow 15 give " 3/15/15".
                            int _k = _bestNum / maxRow;
                            if (_k > 0)
                            {
                                myExtendStr.Str = _bestNum + GradeStr + bestDia + " " + _mc;
                                for (int j = 0; j < _k; j++)
                                {
                                    myExtendStr.Str += "/" + maxRow;
                                }
                                myExtendStr.int_Num0 = maxRow;
                            }
                            else
                            {
                                myExtendStr.Str = _bestNum + GradeStr + bestDia;
                                myExtendStr.int_Num0 = _bestNum;
                            }
                        }
                    }
                }
                else
                {
                    // The middle-width case for these Types keeps the 25-diameter rule above 40
                    // and the four-row limit, but takes row capacity from the 50-step formulas.
                    if (theRein > 40.0)
                    {
                        int _num4 = (int)(theRein * 100 / (Math.PI * 0.25 * 25.0 * 25.0));
                        if (theRein * 100 / (Math.PI * 0.25 * 25.0 * 25.0) - _num4 > 0.00001)
                        {
                            _num4 += 1;
                        }
                        int _maxRow = 0;
                        if (Type == 4)
                        {
                            // Integer division: width 300 with Type 4 gives 265 / 50 = 5.
                            _maxRow = (beamWidth - 35) / 50;
                        }
                        else if (Type == 5)
                        {
                            _maxRow = (beamWidth - 55) / 50;
                        }
                        else
                        {
                            _maxRow = (beamWidth - 75) / 50;
                        }
                        int _row = _num4 / _maxRow;
                        if ((double)_num4 / (double)_maxRow - (double)_row > 0.00001) { _row += 1; }
                        if (_row <= 4)
                        {
                            int _mc = _num4 % _maxRow;
                            if (_mc == 1)
                            {
                                int _k = _num4 / _maxRow;
                                // The partial row comes first: 11 bars with _maxRow 5 give 11 % 5
                                // = 1 and _k 2, so " 2/4/5".
                                myExtendStr.Str = _num4 + GradeStr + "25" + " 2";
                                for (int j = 0; j < _k; j++)
                                {
                                    if (j == 0)
                                    {
                                        myExtendStr.Str += "/" + (_maxRow - 1);
                                    }
                                    else
                                    {
                                        myExtendStr.Str += "/" + _maxRow;
                                    }
                                }
                                myExtendStr.int_Num0 = _maxRow;
                            }
                            else if (_mc == 0)
                            {
                                int _k = _num4 / _maxRow;
                                if (_k == 1)
                                {
                                    myExtendStr.Str = _num4 + GradeStr + "25";
                                }
                                else
                                {
                                    myExtendStr.Str = _num4 + GradeStr + "25" + " " + _maxRow;
                                    for (int j = 1; j < _k; j++)
                                    {
                                        myExtendStr.Str += "/" + _maxRow;
                                    }
                                }
                                myExtendStr.int_Num0 = _maxRow;
                            }
                            else
                            {
                                int _k = _num4 / _maxRow;
                                if (_k > 0)
                                {
                                    myExtendStr.Str = _num4 + GradeStr + "25" + " " + _mc;
                                    for (int j = 0; j < _k; j++)
                                    {
                                        myExtendStr.Str += "/" + _maxRow;
                                    }
                                    myExtendStr.int_Num0 = _maxRow;
                                }
                                else
                                {
                                    myExtendStr.Str = _num4 + GradeStr + "25";
                                    myExtendStr.int_Num0 = _num4;
                                }
                            }
                        }
                        else
                        {
                            // More than four rows of 25 bars gives no layout, signalled by null.
                            myExtendStr.Str = null;
                        }
                    }
                    else
                    {
                        // Per-diameter search as for Types 1 to 3, but the gap here is s = max(25,
                        // d) and all arithmetic is integer, so the division truncates.
                        for (int i = 0; i < diaList.Count; i++)
                        {
                            int _dia = diaList[i];
                            int _num = (int)(theRein * 100 / (Math.PI * 0.25 * _dia * _dia));
                            if (theRein * 100 / (Math.PI * 0.25 * _dia * _dia) - _num > 0.00001)
                            {
                                _num += 1;
                            }
                            if (_num == 1) { _num = 2; }

                            int _min = 0;
                            if (Type == 4)
                            {
                                // Example: Type 4, width 300, d 20 gives s 25 and (300 + 25 − 60)
                                // / 45 = 265 / 45 = 5 bars per row.
                                _min = (beamWidth + Math.Max(25, _dia) - 60) / (_dia + Math.Max(25, _dia));
                            }
                            else if (Type == 5)
                            {
                                _min = (beamWidth + Math.Max(25, _dia) - 80) / (_dia + Math.Max(25, _dia));
                            }
                            else
                            {
                                _min = (beamWidth + Math.Max(25, _dia) - 100) / (_dia + Math.Max(25, _dia));
                            }

                            int _row = _num / _min;
                            if ((double)_num / (double)_min - _row > 0.00001) { _row += 1; }

                            if (_row <= 4)
                            {
                                int _mc = _num % _min;
                                if (_mc == 1)
                                {
                                    int _k = _num / _min;
                                    // A remainder of one is written as a leading row of 2, then
                                    // _min − 1, then the full rows, matching the wide case of this
                                    // Type family.
                                    myExtendStr.Str = _num + GradeStr + _dia + " 2";
                                    for (int j = 0; j < _k; j++)
                                    {
                                        if (j == 0)
                                        {
                                            myExtendStr.Str += "/" + (_min - 1);
                                        }
                                        else
                                        {
                                            myExtendStr.Str += "/" + _min;
                                        }
                                    }
                                    myExtendStr.int_Num0 = _min;
                                }
                                else if (_mc == 0)
                                {
                                    int _k = _num / _min;
                                    if (_k == 1)
                                    {
                                        myExtendStr.Str = _num + GradeStr + _dia;
                                    }
                                    else
                                    {
                                        myExtendStr.Str = _num + GradeStr + _dia + " " + _min;
                                        for (int j = 1; j < _k; j++)
                                        {
                                            myExtendStr.Str += "/" + _min;
                                        }
                                    }
                                    myExtendStr.int_Num0 = _min;
                                }
                                else
                                {
                                    int _k = _num / _min;
                                    if (_k > 0)
                                    {
                                        myExtendStr.Str = _num + GradeStr + _dia + " " + _mc;
                                        for (int j = 0; j < _k; j++)
                                        {
                                            myExtendStr.Str += "/" + _min;
                                        }
                                        myExtendStr.int_Num0 = _min;
                                    }
                                    else
                                    {
                                        myExtendStr.Str = _num + GradeStr + _dia;
                                        myExtendStr.int_Num0 = _num;
                                    }
                                }
                            }
                            else
                            {
                                // With more than four rows, Str is cleared so the next diameter is
                                // tried.
                                myExtendStr.Str = null;
                            }
                            // The first diameter that yields a layout ends the loop.
                            if (myExtendStr.Str != null)
                            {
                                i = 10000;
                            }
                        }
                    }
                }
            }
            // Str comes back null when the middle-width diameter search ends on a failing
            // diameter, and keeps its initial value when a search finds nothing to set.
            return myExtendStr;
        }
    }
}
