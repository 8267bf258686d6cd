/*
 * Adjusts a beam's bar layout, parsed from a string by CMyBeamStrInfo, so that three things hold:
 * its area reaches targetRein * 100, row 0 holds a width-based minimum number of bars, and row 0
 * plus a reserved space fits targetWidth. SeatReinAdjust1 rebuilds the layout by copying source
 * bars one at a time into an empty layout. SeatReinAdjust2 edits the parsed source instead: it
 * trims row 0 to fit, pads it, then adds bars to row 0, row 1 and row 2 in that order, taking
 * candidate diameters from beam_001001.list_Num0. Both read GradeStr, bool1 and bool2 from the
 * class and turn the result into a string through GetExtendStr; "!!!!!" in Str marks a layout that
 * could not be made.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyProjectInfo;
using MyFunction;
using ProjectPub_Rev;

namespace MyClass
{
    public partial class UserHabitTable : INotifyPropertyChanged
    {
        /// <summary>
        /// Builds a new layout by copying the source's bars singly, row by row, and stops at the
        /// first point where the copy is adequate. Adequate means area at least targetRein * 100,
        /// row 0 holding at least minRows bars, and at least two bars placed in the current row.
        /// Only that outcome yields a string from GetExtendStr; a null or "!!!!!" source, or one
        /// whose bars run out first, returns the CMyExtendStr created at the start, untouched.
        /// </summary>
        public CMyExtendStr SeatReinAdjust1(CMyExtendStr sourceStr, int targetWidth, double targetRein, int targetType, BEAM001001 beam_001001,  int Nfb)
        {
            CMyExtendStr reStr = new CMyExtendStr();
            if (sourceStr.Str!=null&& sourceStr.Str != "!!!!!")
            {
                // Minimum bar count for row 0 is one bar per spacing step across targetWidth less
                // 48, plus one; Nfb picks a step of 200, 250 or 300. Example: width 300 and Nfb 0
                // give ceil(252 / 200) + 1 = 3, while Nfb 4 gives ceil(252 / 300) + 1 = 2.
                int minRows = 0;
                if (Nfb==0 || Nfb == 1)
                {
                    minRows = (int)Math.Ceiling((targetWidth - 48) / 200.00) + 1;
                }
                else if(Nfb == 2 || Nfb == 3)
                {
                    minRows = (int)Math.Ceiling((targetWidth - 48) / 250.00) + 1;
                }
                else
                {
                    minRows = (int)Math.Ceiling((targetWidth - 48) / 300.00) + 1;
                }
                // The class fields bool1 and bool2 each raise the minimum to 3 in their own width
                // band, and any width over 320 raises it to 4; Math.Max keeps a larger computed
                // value.
                if (bool1 && targetWidth >= 250 && targetWidth < 300)
                {
                    minRows = Math.Max(minRows, 3);
                }
                if (bool2 && targetWidth >= 300 && targetWidth < 350)
                {
                    minRows = Math.Max(minRows, 3);
                }
                if (targetWidth>320)
                {
                    minRows = Math.Max(minRows, 4);
                }
                // Width kept out of row 0 before bars are fitted; it stays 0 for any targetType
                // other than 1, 2 or 3.
                double reservedSpace = 0;
                if (targetType == 1)
                {
                    reservedSpace = 60;
                }
                else if (targetType == 2)
                {
                    reservedSpace = 78;
                }
                else if (targetType == 3)
                {
                    reservedSpace = 96;
                }

                // Progress is judged by reading the target's Area, RowNum and UpNeedSpace after
                // each AddreinPart call.
                CMyBeamStrInfo source_BeamStrInfo = new CMyBeamStrInfo(sourceStr.Str, GradeStr, true);


                CMyBeamStrInfo target_BeamStrInfo = new CMyBeamStrInfo();


                // flag codes: 0 means still copying, 1 means the target is adequate, 2 means the
                // current row can take no more. It is reset for each row, so a 2 ends only that
                // row and copying moves on to the next; only a 1 ends the outer loop.
                int flag = 0;
                for (int row = 0; row < source_BeamStrInfo.theRows; row++)
                {
                   
                    int nn = 0;
                    flag = 0;
                    for (int i = 0; i < source_BeamStrInfo.RowReinStr[row].Count; i++)
                    {

                        // Each part's Num bars are copied one at a time so the checks run after
                        // every bar and copying can stop mid-part; assigning j, i or row past its
                        // bound is how each loop is left early.
                        for (int j = 1; j <= source_BeamStrInfo.RowReinStr[row][i].Num; j++)
                        {
                            if (row == 0)
                            {
                                // Row 0 fit test: reserved space plus what row 0 already needs,
                                // plus a gap of max(30, 1.5 × diameter), plus the new bar, must
                                // not exceed targetWidth. Example: reserved 60, current need 200
                                // and diameter 25 give 60 + 200 + 37.5 + 25 = 322.5, which fits a
                                // width of 350 but not 300.
                                if (reservedSpace + target_BeamStrInfo.UpNeedSpace[0] + Math.Max(30, 1.5 * source_BeamStrInfo.RowReinStr[row][i].Dia) + source_BeamStrInfo.RowReinStr[row][i].Dia <= targetWidth)
                                {
                                    target_BeamStrInfo.AddreinPart(row, new BeamStrPart(1, source_BeamStrInfo.RowReinStr[row][i].Dia, GradeStr), GradeStr);
                                    nn++;

                                    if (target_BeamStrInfo.Area >= targetRein * 100 && target_BeamStrInfo.RowNum[0] >= minRows &&  nn>=2)
                                    {
                                        flag = 1;
                                        j = source_BeamStrInfo.RowReinStr[row][i].Num+2;
                                    }
                                }
                                else
                                {
                                    // Row 0 is full, so the rest of row 0's parts are skipped too
                                    // and copying resumes with source row 1.
                                    flag = 2;
                                    j = source_BeamStrInfo.RowReinStr[row][i].Num + 2;
                                }
                            }
                            else
                            {

                                // Later rows take at most as many bars as the target's row 0
                                // holds, counted by nn within this row.
                                if (nn < target_BeamStrInfo.RowNum[0])
                                {
                                    target_BeamStrInfo.AddreinPart(row, new BeamStrPart(1, source_BeamStrInfo.RowReinStr[row][i].Dia, GradeStr), GradeStr);
                                    nn++;

                                    if (target_BeamStrInfo.Area >= targetRein * 100 && target_BeamStrInfo.RowNum[0] >= minRows && nn >= 2)
                                    {
                                        flag = 1;
                                        j = source_BeamStrInfo.RowReinStr[row][i].Num + 2;
                                    }
                                }
                                else
                                {
                                    flag = 2;
                                    j = source_BeamStrInfo.RowReinStr[row][i].Num + 2;
                                }
                            }
                        }
                        if(flag!=0)
                            i=source_BeamStrInfo.RowReinStr[row].Count+2;
                    }
                    if(flag==1)
                        row = source_BeamStrInfo.theRows + 2;
                }

                if(flag==1)
                    reStr = target_BeamStrInfo.GetExtendStr(GradeStr, targetRein, beam_001001);

            }
            return reStr;
        }

        /// <summary>
        /// Edits the parsed source rather than rebuilding it. If the source already has enough area
        /// and enough bars in row 0, and fits the width, sourceStr itself is returned. Otherwise
        /// row 0 is trimmed to fit and topped up to minRows, and area is then added to row 0, then
        /// row 1, then row 2. The method ends with GetExtendStr on success (flag 2), or with
        /// "!!!!!" in Str when every stage runs out of room. theMinDia is the smallest diameter a
        /// newly built row may use.
        /// </summary>
        public CMyExtendStr SeatReinAdjust2(CMyExtendStr sourceStr, int targetWidth, double targetRein, int targetType, BEAM001001 beam_001001, int Nfb, int theMinDia = 12)
        {
            CMyExtendStr reStr = new CMyExtendStr();

            if (sourceStr.Str!=null && sourceStr.Str != "!!!!!")
            {
                CMyBeamStrInfo source_BeamStrInfo = new CMyBeamStrInfo(sourceStr.Str, GradeStr, true);



                // Same minimum-count and reserved-space rules as SeatReinAdjust1.
                int minRows = 0;
                if (Nfb == 0 || Nfb == 1)
                {
                    minRows = (int)Math.Ceiling((targetWidth - 48) / 200.00) + 1;
                }
                else if (Nfb == 2 || Nfb == 3)
                {
                    minRows = (int)Math.Ceiling((targetWidth - 48) / 250.00) + 1;
                }
                else
                {
                    minRows = (int)Math.Ceiling((targetWidth - 48) / 300.00) + 1;
                }
                if (bool1 && targetWidth >= 250 && targetWidth < 300)
                {
                    minRows = Math.Max(minRows, 3);
                }
                if (bool2 && targetWidth >= 300 && targetWidth < 350)
                {
                    minRows = Math.Max(minRows, 3);
                }
                if (targetWidth > 320)
                {
                    minRows = Math.Max(minRows, 4);
                }

                double reservedSpace = 0;
                if (targetType == 1)
                {
                    reservedSpace = 60; //保留角筋也一道箍筋
                }
                else if (targetType == 2)
                {
                    reservedSpace = 78; //保留角筋有二道箍筋
                }
                else if (targetType == 3)
                {
                    reservedSpace = 96; //保留角筋有三道箍筋
                }



                // Work is needed when the area or the row 0 count falls short, or when row 0 plus
                // the reserved space is wider than targetWidth; otherwise the else branch passes
                // the source string back unchanged.
                if (!(source_BeamStrInfo.Area >= targetRein * 100 && source_BeamStrInfo.RowNum[0] >= minRows) || reservedSpace + source_BeamStrInfo.UpNeedSpace[0] > targetWidth)
                {
                    int flag = 0;

                    if (reservedSpace + source_BeamStrInfo.UpNeedSpace[0] > targetWidth)

                    {
                        // Bars come off row 0 one at a time until reserved space plus row 0's need
                        // is strictly below targetWidth. i moves only when that happens, so
                        // otherwise the loop runs while RowNum[0] stays above 0.
                        int nn = 0;
                        for (int i = 0; i < source_BeamStrInfo.RowNum[0]; )
                        {
                            nn++;
                            source_BeamStrInfo.DecreaseOne(0, GradeStr);
                            if (reservedSpace + source_BeamStrInfo.UpNeedSpace[0] < targetWidth)
                            {
                                i = source_BeamStrInfo.RowNum[0] + 2;
                            }
                        }

                        // Rows 1 to 3 are then cut back to row 0's count. The inner loop has no
                        // increment and ends once RowNum[i] minus RowNum[0] reaches zero, so it
                        // relies on each DecreaseOne lowering RowNum[i].
                        for (int i = 1; i < 4; i++)
                        {
                            if (source_BeamStrInfo.RowNum[i] > source_BeamStrInfo.RowNum[0])
                            {
                                for (int j = 0; j < source_BeamStrInfo.RowNum[i] - source_BeamStrInfo.RowNum[0]; )
                                {
                                    source_BeamStrInfo.DecreaseOne(i, GradeStr);
                                }
                            }

                        }
                    }

                    // Row 0 is padded to minRows with bars of its first part's diameter; if that
                    // alone reaches the area, the result is returned at once.
                    if (source_BeamStrInfo.RowNum[0] < minRows)
                    {
                        int ReinDia = source_BeamStrInfo.RowReinStr[0][0].Dia;
                        int NN = minRows - source_BeamStrInfo.RowNum[0];
                        source_BeamStrInfo.AddreinPart(0, new BeamStrPart(NN, ReinDia, GradeStr), GradeStr);


                        if (source_BeamStrInfo.Area >= targetRein * 100)
                        {
                            reStr = source_BeamStrInfo.GetExtendStr(GradeStr, targetRein, beam_001001);
                            return reStr;
                        }
                    }

                    // Taken when there is no second row yet and a copy of row 0 (RowNum[0] bars of
                    // row 0's first diameter) would cover the area; a row 1 is then built from
                    // fewer or smaller bars.
                    if (source_BeamStrInfo.RowNum[1] == 0 && source_BeamStrInfo.RowNum[0] * 0.25 * Math.PI * source_BeamStrInfo.RowReinStr[0][0].Dia * source_BeamStrInfo.RowReinStr[0][0].Dia + source_BeamStrInfo.Area >= targetRein * 100)
                    {
                        int midDia = source_BeamStrInfo.RowReinStr[0][0].Dia;
                        // midCount is where row 0's diameter sits in list_Num0. Candidates run
                        // from int_Num18 places before it up to it, clamped at 0; if the diameter
                        // is absent, FindIndex gives -1 and no candidate is tried.
                        int midCount = beam_001001.list_Num0.FindIndex(o => o == midDia);

                        flag = 0;


                        // Two bars of each candidate are tried first, in list order, and the first
                        // that covers the shortfall is used. Example: area 1500 and targetRein 20
                        // need 2000; two bars of 20 add 2 × 314.16 = 628.3 for 2128.3, so two bars
                        // of 20 go into row 1.
                        for (int i = Math.Max(0, midCount - beam_001001.int_Num18); i <= midCount; i++)
                        {
                            if (beam_001001.list_Num0[i] >= theMinDia)
                            {
                                if (source_BeamStrInfo.Area + Math.PI * 0.25 * beam_001001.list_Num0[i] * beam_001001.list_Num0[i] * 2 >= targetRein * 100)
                                {
                                    source_BeamStrInfo.AddreinPart(1, new BeamStrPart(2, beam_001001.list_Num0[i], GradeStr), GradeStr);
                                    flag = 2;
                                    i = midCount + 2;
                                }
                            }
                        }
                        if (flag == 0)
                        {
                            // Then, for each candidate in the same order, counts from 3 up to
                            // RowNum[0] are tried, so the first diameter with any working count
                            // wins at its smallest count. If nothing works, flag stays 1 and the
                            // result is "!!!!!".
                            flag = 1;

                            for (int i = Math.Max(0, midCount - beam_001001.int_Num18); i <= midCount; i++)
                            {
                                if (beam_001001.list_Num0[i] >= theMinDia)
                                {
                                    for (int j = 3; j <= source_BeamStrInfo.RowNum[0]; j++)
                                    {
                                        if (source_BeamStrInfo.Area + Math.PI * 0.25 * beam_001001.list_Num0[i] * beam_001001.list_Num0[i] * j >= targetRein * 100)
                                        {

                                            source_BeamStrInfo.AddreinPart(1, new BeamStrPart(j, beam_001001.list_Num0[i], GradeStr), GradeStr);
                                            flag = 2;
                                            j = source_BeamStrInfo.RowNum[0] + 2;
                                            i = midCount + 2;
                                        }
                                    }
                                }

                            }

                        }

                    }

                    else
                    {
                        // Bars of row 0's first diameter are added to row 0 one at a time, with
                        // the same fit test as SeatReinAdjust1, until the area is met (flag 2) or
                        // no further bar fits (flag 1).
                        int ReinDia = source_BeamStrInfo.RowReinStr[0][0].Dia;
                        flag = 0;
                        while (flag == 0)
                        {
                            if (source_BeamStrInfo.Area < targetRein * 100)
                            {
                                if (reservedSpace + source_BeamStrInfo.UpNeedSpace[0] + Math.Max(30, 1.5 * ReinDia) + ReinDia <= targetWidth)
                                {
                                    source_BeamStrInfo.AddreinPart(0, new BeamStrPart(1, ReinDia, GradeStr), GradeStr);
                                }
                                else
                                {
                                    flag = 1;
                                }
                            }
                            else
                            {
                                flag = 2;
                            }
                        }
                        //填补第二排
                        if (flag == 1)
                        {
                            // An existing row 1 is filled with its own first diameter, one bar at
                            // a time, until the area is met or it has as many bars as row 0.
                            if (source_BeamStrInfo.theRows > 1)
                            {
                                int Diar1 = source_BeamStrInfo.RowReinStr[1][0].Dia;
                                flag = 0;
                                while (flag == 0)
                                {
                                    if (source_BeamStrInfo.Area < targetRein * 100)
                                    {
                                        if (source_BeamStrInfo.RowNum[1] < source_BeamStrInfo.RowNum[0])
                                        {
                                            source_BeamStrInfo.AddreinPart(1, new BeamStrPart(1, Diar1, GradeStr), GradeStr);
                                        }
                                        else
                                        {
                                            flag = 1;
                                        }
                                    }
                                    else
                                    {
                                        flag = 2;
                                    }
                                }
                            }
                            else
                            {
                                // With only one row, a new row 1 is sought by the same two-bar
                                // search, then the 3-to-RowNum[0] search. If both fail, row 1 is
                                // filled with RowNum[0] bars of row 0's diameter, theRows is set
                                // to 2 and flag stays 1, so work carries on into row 2.
                                int midDia = source_BeamStrInfo.RowReinStr[0][0].Dia;
                                int midCount = beam_001001.list_Num0.FindIndex(o => o == midDia);

                                flag = 0;


                                for (int i = Math.Max(0, midCount - beam_001001.int_Num18); i <= midCount; i++)
                                {
                                    if (beam_001001.list_Num0[i] >= theMinDia)
                                    {
                                        if (source_BeamStrInfo.Area + Math.PI * 0.25 * beam_001001.list_Num0[i] * beam_001001.list_Num0[i] * 2 >= targetRein * 100)
                                        {
                                            source_BeamStrInfo.AddreinPart(1, new BeamStrPart(2, beam_001001.list_Num0[i], GradeStr), GradeStr);
                                            flag = 2;
                                            i = midCount + 2;
                                        }
                                    }
                                }
                                if (flag == 0)
                                {
                                    flag = 1;

                                    for (int i = Math.Max(0, midCount - beam_001001.int_Num18); i <= midCount; i++)
                                    {
                                        if (beam_001001.list_Num0[i] >= theMinDia)
                                        {
                                            for (int j = 3; j <= source_BeamStrInfo.RowNum[0]; j++)
                                            {
                                                if (source_BeamStrInfo.Area + Math.PI * 0.25 * beam_001001.list_Num0[i] * beam_001001.list_Num0[i] * j >= targetRein * 100)
                                                {
                                                    source_BeamStrInfo.AddreinPart(1, new BeamStrPart(j, beam_001001.list_Num0[i], GradeStr), GradeStr);
                                                    flag = 2;
                                                    j = source_BeamStrInfo.RowNum[0] + 2;
                                                    i = midCount + 2;
                                                }
                                            }
                                        }

                                    }

                                }
                                if (flag == 1)
                                {

                                    source_BeamStrInfo.AddreinPart(1, new BeamStrPart(source_BeamStrInfo.RowNum[0], midDia, GradeStr), GradeStr);
                                    source_BeamStrInfo.theRows = 2;
                                }
                            }

                        }


                        // Third stage, reached while flag is still 1: an existing row 2 is filled
                        // up to row 0's count. Otherwise a new row 2 is sought, with candidates
                        // around row 1's first diameter when row 1 exists and row 0's when it does
                        // not.
                        if (flag == 1)
                        {

                            if (source_BeamStrInfo.theRows > 2)
                            {
                                int Diar2 = source_BeamStrInfo.RowReinStr[2][0].Dia;
                                flag = 0;
                                while (flag == 0)
                                {
                                    if (source_BeamStrInfo.Area < targetRein * 100)
                                    {
                                        if (source_BeamStrInfo.RowNum[2] < source_BeamStrInfo.RowNum[0])
                                        {
                                            source_BeamStrInfo.AddreinPart(2, new BeamStrPart(1, Diar2, GradeStr), GradeStr);
                                        }
                                        else
                                        {
                                            flag = 1;
                                        }
                                    }
                                    else
                                    {
                                        flag = 2;
                                    }
                                }
                            }
                            else
                            {
                                int midDia = 0;
                                if (source_BeamStrInfo.theRows > 1)
                                {
                                    midDia = source_BeamStrInfo.RowReinStr[1][0].Dia;
                                }
                                else
                                {
                                    midDia = source_BeamStrInfo.RowReinStr[0][0].Dia;
                                }
                                int midCount = beam_001001.list_Num0.FindIndex(o => o == midDia);

                                flag = 0;


                                for (int i = Math.Max(0, midCount - beam_001001.int_Num18); i <= midCount; i++)
                                {
                                    if (beam_001001.list_Num0[i] >= theMinDia)
                                    {
                                        if (source_BeamStrInfo.Area + Math.PI * 0.25 * beam_001001.list_Num0[i] * beam_001001.list_Num0[i] * 2 >= targetRein * 100)
                                        {
                                            source_BeamStrInfo.AddreinPart(2, new BeamStrPart(2, beam_001001.list_Num0[i], GradeStr), GradeStr);
                                            i = midCount + 2;
                                            flag = 2;
                                        }
                                    }

                                }
                                // Here flag is not set to 1 before the search; if nothing is found
                                // it stays 0, which also ends in "!!!!!".
                                if (flag == 0)
                                {
                                    for (int i = Math.Max(0, midCount - beam_001001.int_Num18); i <= midCount; i++)
                                    {
                                        if (beam_001001.list_Num0[i] >= theMinDia)
                                        {

                                            for (int j = 3; j <= source_BeamStrInfo.RowNum[0]; j++)
                                            {
                                                if (source_BeamStrInfo.Area + Math.PI * 0.25 * beam_001001.list_Num0[i] * beam_001001.list_Num0[i] * j >= targetRein * 100)
                                                {
                                                    source_BeamStrInfo.AddreinPart(2, new BeamStrPart(j, beam_001001.list_Num0[i], GradeStr), GradeStr);
                                                    flag = 2;
                                                    j = source_BeamStrInfo.RowNum[0] + 2;
                                                    i = midCount + 2;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }

                    // Only flag 2 means the area was reached; any other value gives the failure
                    // string.
                    if (flag == 2)
                    {
                        reStr = source_BeamStrInfo.GetExtendStr(GradeStr, targetRein, beam_001001);
                    }
                    else
                    {
                        reStr.Str = "!!!!!";
                    }
                }
                else
                {
                    reStr = sourceStr;
                }

            }

 
            return reStr;
        }
    }

}
