/*
 * Holds a user table of bar entries, one row per depth step and one column per width band, and
 * stores it as comma-separated text. It also turns a looked-up entry into a bar string for a
 * required area As. SaveData and LoadData either open the file themselves or use a stream passed
 * in by the caller. Rows must be loaded before GetReinStr is called, since it indexes rows 0 to
 * 31. GetReinStr picks a row from H and a column from B, parses the entry's count and diameter,
 * and rebuilds them with GradeStr into a "G" or "N" string.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyProjectInfo;
using MyFunction;
using ProjectPub_Rev;

namespace MyClass
{
    public class UserHabitTable2
    {
        /// <summary>
        /// GetReinStr reads rows 0 to 31, so a loaded table needs at least 32 rows; each BeamW_
        /// property holds the entry for one width band.
        /// </summary>
        public ObservableCollection<BeamStr> beamStr = new ObservableCollection<BeamStr>();
        /// <summary>
        /// Grade text placed between count and diameter in the strings GetReinStr builds; the
        /// constructor default is "$".
        /// </summary>
        public string GradeStr = null;
        public UserHabitTable2(string gradeStr = "$")
        {
            GradeStr = gradeStr;
        }

        /// <summary>
        /// Writes a header "count,1", then one line per row holding ReinData and the nineteen
        /// BeamW_ columns from 150 to 1000, each line ended by CRLF. Without userPath the file is
        /// beam2.set under Function.GetBIMIPath. When the caller passes sw, this method neither
        /// opens nor closes anything, so several tables can share one stream.
        /// </summary>
        public void SaveData(ExternalCommandData CommandData, string userPath = null, StreamWriter sw = null)
        {
            // Version written into the header; LoadData reads version "1" as the layout that
            // includes the 180 column.
            string verStr = "1";
            string filePath = null;
            bool flagg = false;
            if (userPath == null)
            {
                filePath = Function.GetBIMIPath(CommandData) + "\\beam2.set";
            }
            else
            {
                filePath = userPath;
            }
            FileStream fs = null;
            if (sw==null)
            {
                fs = File.Create(filePath);
                sw = new StreamWriter(fs, Encoding.Default);
                flagg = true;
            }

            sw.Write(beamStr.Count.ToString() + "," + verStr);
            sw.Write("\r\n");
            for (int i = 0; i < beamStr.Count; i++)
            {
                sw.Write(beamStr[i].ReinData.ToString() + "," + beamStr[i].BeamW_150 + "," + beamStr[i].BeamW_180 + "," + beamStr[i].BeamW_200 + "," + beamStr[i].BeamW_250 + "," +
                         beamStr[i].BeamW_300 + "," + beamStr[i].BeamW_350 + "," + beamStr[i].BeamW_400 + "," + beamStr[i].BeamW_450 + "," +
                         beamStr[i].BeamW_500 + "," + beamStr[i].BeamW_550 + "," + beamStr[i].BeamW_600 + "," + beamStr[i].BeamW_650 + "," +
                         beamStr[i].BeamW_700 + "," + beamStr[i].BeamW_750 + "," + beamStr[i].BeamW_800 + "," + beamStr[i].BeamW_850 + "," +
                         beamStr[i].BeamW_900 + "," + beamStr[i].BeamW_950 + "," + beamStr[i].BeamW_1000);
                sw.Write("\r\n");
            }
            if (flagg)
            {
                sw.Close();
                fs.Close();
            }

        }

        /// <summary>
        /// Appends rows to beamStr without clearing it. The header gives the row count and an
        /// optional version; a missing version means "0", whose rows lack the 180 column, so every
        /// later column sits one place earlier than in version "1". Any exception, such as a short
        /// or unparsable line, is caught: rows read before it stay in beamStr, and a reader opened
        /// here is closed.
        /// </summary>
        public void LoadData(ExternalCommandData CommandData, string userPath = null, StreamReader SimData = null)
        {
            string filePath = null;
            if (userPath == null)
            {
                filePath = Function.GetBIMIPath(CommandData) + "\\beam2.set";
            }
            else
            {
                filePath = userPath;
            }
            bool flagg = false;
            if (SimData==null)
            {
                SimData = new StreamReader(filePath, Encoding.Default);
                flagg = true;
            }

            try
            {
                string str = SimData.ReadLine();
                // RemoveEmptyEntries drops empty fields, so every column must be non-empty for the
                // positions to line up.
                string[] strArr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                int num = Convert.ToInt32(strArr[0]);
                string verS = "0";
                if (strArr.Length==2)
                {
                    verS = strArr[1];
                }

                // A version other than "0" or "1" reads no rows.
                if(verS=="0")
                {
                    for (int i = 0; i < num; i++)
                    {
                        str = SimData.ReadLine();
                        strArr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr a = new BeamStr()
                        {
                            ReinData = Convert.ToInt32(strArr[0]),
                            BeamW_150 = strArr[1],
                            BeamW_200 = strArr[2],
                            BeamW_250 = strArr[3],
                            BeamW_300 = strArr[4],
                            BeamW_350 = strArr[5],
                            BeamW_400 = strArr[6],
                            BeamW_450 = strArr[7],
                            BeamW_500 = strArr[8],
                            BeamW_550 = strArr[9],
                            BeamW_600 = strArr[10],
                            BeamW_650 = strArr[11],
                            BeamW_700 = strArr[12],
                            BeamW_750 = strArr[13],
                            BeamW_800 = strArr[14],
                            BeamW_850 = strArr[15],
                            BeamW_900 = strArr[16],
                            BeamW_950 = strArr[17],
                            BeamW_1000 = strArr[18]
                        };
                        beamStr.Add(a);
                    }
                    if(flagg)
                        SimData.Close();
                }
                else if(verS == "1")
                {
                    for (int i = 0; i < num; i++)
                    {
                        str = SimData.ReadLine();
                        strArr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr a = new BeamStr()
                        {
                            ReinData = Convert.ToInt32(strArr[0]),
                            BeamW_150 = strArr[1],
                            BeamW_180 = strArr[2],
                            BeamW_200 = strArr[3],
                            BeamW_250 = strArr[4],
                            BeamW_300 = strArr[5],
                            BeamW_350 = strArr[6],
                            BeamW_400 = strArr[7],
                            BeamW_450 = strArr[8],
                            BeamW_500 = strArr[9],
                            BeamW_550 = strArr[10],
                            BeamW_600 = strArr[11],
                            BeamW_650 = strArr[12],
                            BeamW_700 = strArr[13],
                            BeamW_750 = strArr[14],
                            BeamW_800 = strArr[15],
                            BeamW_850 = strArr[16],
                            BeamW_900 = strArr[17],
                            BeamW_950 = strArr[18],
                            BeamW_1000 = strArr[19]
                        };
                        beamStr.Add(a);
                    }
                    if (flagg)
                        SimData.Close();
                }


            }
            catch
            {
                if (flagg)
                    SimData.Close();
            }


        }

        /// <summary>
        /// Looks up the entry for depth H and width B, reads it as count, "d", diameter, and builds
        /// the result from As: a "G" string when As is below 10, otherwise an "N" string with a
        /// diameter large enough for As. A null or "!!!!!" entry is returned as found.
        /// </summary>
        public CMyExtendStr GetReinStr(BEAM001001 beam_001001, int B, int H, int As)
        {
            CMyExtendStr reStr = new CMyExtendStr();
            // Rows follow H - 100 in steps of 50 from 450 to 2000, with num = (H - 100) / 50 - 9
            // in integer division. Example: H 700 gives 600 / 50 - 9 = 3. Anything deeper than
            // 2000 uses row 31, the row for exactly 2000, and anything shallower than 450 uses row
            // 0.
            int ChangeBeamH = H - 100;
            if (ChangeBeamH >= 450 && ChangeBeamH <= 2000)
            {
                int num = Math.Max(ChangeBeamH / 50 - 9, 0);
                // Width bands include their upper bound: B 180 takes BeamW_180 and 181 takes
                // BeamW_200. Widths over 950, including those over 1000, take BeamW_1000.
                if (B <= 150)
                {
                    reStr.Str = beamStr[num].BeamW_150;
                }
                else if (B > 150 && B <= 180)
                {
                    reStr.Str = beamStr[num].BeamW_180;
                }
                else if (B > 180 && B <= 200)
                {
                    reStr.Str = beamStr[num].BeamW_200;
                }
                else if (B > 200 && B <= 250)
                {
                    reStr.Str = beamStr[num].BeamW_250;
                }
                else if (B > 250 && B <= 300)
                {
                    reStr.Str = beamStr[num].BeamW_300;
                }
                else if (B > 300 && B <= 350)
                {
                    reStr.Str = beamStr[num].BeamW_350;
                }
                else if (B > 350 && B <= 400)
                {
                    reStr.Str = beamStr[num].BeamW_400;
                }
                else if (B > 400 && B <= 450)
                {
                    reStr.Str = beamStr[num].BeamW_450;
                }
                else if (B > 450 && B <= 500)
                {
                    reStr.Str = beamStr[num].BeamW_500;
                }
                else if (B > 500 && B <= 550)
                {
                    reStr.Str = beamStr[num].BeamW_550;
                }
                else if (B > 550 && B <= 600)
                {
                    reStr.Str = beamStr[num].BeamW_600;
                }
                else if (B > 600 && B <= 650)
                {
                    reStr.Str = beamStr[num].BeamW_650;
                }
                else if (B > 650 && B <= 700)
                {
                    reStr.Str = beamStr[num].BeamW_700;
                }
                else if (B > 700 && B <= 750)
                {
                    reStr.Str = beamStr[num].BeamW_750;
                }
                else if (B > 750 && B <= 800)
                {
                    reStr.Str = beamStr[num].BeamW_800;
                }
                else if (B > 800 && B <= 850)
                {
                    reStr.Str = beamStr[num].BeamW_850;
                }
                else if (B > 850 && B <= 900)
                {
                    reStr.Str = beamStr[num].BeamW_900;
                }
                else if (B > 900 && B <= 950)
                {
                    reStr.Str = beamStr[num].BeamW_950;
                }
                else if (B > 950 && B <= 1000)
                {
                    reStr.Str = beamStr[num].BeamW_1000;
                }
                else
                {
                    reStr.Str = beamStr[num].BeamW_1000;
                }
            }
            else if (ChangeBeamH < 450)
            {
                if (B <= 150)
                {
                    reStr.Str = beamStr[0].BeamW_150;
                }
                else if (B > 150 && B <= 180)
                {
                    reStr.Str = beamStr[0].BeamW_180;
                }
                else if (B > 180 && B <= 200)
                {
                    reStr.Str = beamStr[0].BeamW_200;
                }
                else if (B > 200 && B <= 250)
                {
                    reStr.Str = beamStr[0].BeamW_250;
                }
                else if (B > 250 && B <= 300)
                {
                    reStr.Str = beamStr[0].BeamW_300;
                }
                else if (B > 300 && B <= 350)
                {
                    reStr.Str = beamStr[0].BeamW_350;
                }
                else if (B > 350 && B <= 400)
                {
                    reStr.Str = beamStr[0].BeamW_400;
                }
                else if (B > 400 && B <= 450)
                {
                    reStr.Str = beamStr[0].BeamW_450;
                }
                else if (B > 450 && B <= 500)
                {
                    reStr.Str = beamStr[0].BeamW_500;
                }
                else if (B > 500 && B <= 550)
                {
                    reStr.Str = beamStr[0].BeamW_550;
                }
                else if (B > 550 && B <= 600)
                {
                    reStr.Str = beamStr[0].BeamW_600;
                }
                else if (B > 600 && B <= 650)
                {
                    reStr.Str = beamStr[0].BeamW_650;
                }
                else if (B > 650 && B <= 700)
                {
                    reStr.Str = beamStr[0].BeamW_700;
                }
                else if (B > 700 && B <= 750)
                {
                    reStr.Str = beamStr[0].BeamW_750;
                }
                else if (B > 750 && B <= 800)
                {
                    reStr.Str = beamStr[0].BeamW_800;
                }
                else if (B > 800 && B <= 850)
                {
                    reStr.Str = beamStr[0].BeamW_850;
                }
                else if (B > 850 && B <= 900)
                {
                    reStr.Str = beamStr[0].BeamW_900;
                }
                else if (B > 900 && B <= 950)
                {
                    reStr.Str = beamStr[0].BeamW_950;
                }
                else if (B > 950 && B <= 1000)
                {
                    reStr.Str = beamStr[0].BeamW_1000;
                }
                else
                {
                    reStr.Str = beamStr[0].BeamW_1000;
                }
            }
            else
            {
                if (B <= 150)
                {
                    reStr.Str = beamStr[31].BeamW_150;
                }
                else if (B > 150 && B <= 180)
                {
                    reStr.Str = beamStr[31].BeamW_180;
                }
                else if (B > 180 && B <= 200)
                {
                    reStr.Str = beamStr[31].BeamW_200;
                }
                else if (B > 200 && B <= 250)
                {
                    reStr.Str = beamStr[31].BeamW_250;
                }
                else if (B > 250 && B <= 300)
                {
                    reStr.Str = beamStr[31].BeamW_300;
                }
                else if (B > 300 && B <= 350)
                {
                    reStr.Str = beamStr[31].BeamW_350;
                }
                else if (B > 350 && B <= 400)
                {
                    reStr.Str = beamStr[31].BeamW_400;
                }
                else if (B > 400 && B <= 450)
                {
                    reStr.Str = beamStr[31].BeamW_450;
                }
                else if (B > 450 && B <= 500)
                {
                    reStr.Str = beamStr[31].BeamW_500;
                }
                else if (B > 500 && B <= 550)
                {
                    reStr.Str = beamStr[31].BeamW_550;
                }
                else if (B > 550 && B <= 600)
                {
                    reStr.Str = beamStr[31].BeamW_600;
                }
                else if (B > 600 && B <= 650)
                {
                    reStr.Str = beamStr[31].BeamW_650;
                }
                else if (B > 650 && B <= 700)
                {
                    reStr.Str = beamStr[31].BeamW_700;
                }
                else if (B > 700 && B <= 750)
                {
                    reStr.Str = beamStr[31].BeamW_750;
                }
                else if (B > 750 && B <= 800)
                {
                    reStr.Str = beamStr[31].BeamW_800;
                }
                else if (B > 800 && B <= 850)
                {
                    reStr.Str = beamStr[31].BeamW_850;
                }
                else if (B > 850 && B <= 900)
                {
                    reStr.Str = beamStr[31].BeamW_900;
                }
                else if (B > 900 && B <= 950)
                {
                    reStr.Str = beamStr[31].BeamW_950;
                }
                else if (B > 950 && B <= 1000)
                {
                    reStr.Str = beamStr[31].BeamW_1000;
                }
                else
                {
                    reStr.Str = beamStr[31].BeamW_1000;
                }
            }
            if (reStr.Str!=null && reStr.Str != "!!!!!")
            {
                // The entry must hold a "d" with an integer on each side; for "2d12", numr1 is 2
                // and dia0 is 12.
                int index = reStr.Str.IndexOf("d");
                string str1 = reStr.Str.Substring(0, index);
                int numr1 = Convert.ToInt32(str1);

                string str2 = reStr.Str.Substring(index + 1);
                int dia0 = Convert.ToInt32(str2);

                // When As is below 10, the count becomes one per 200 of H - 100, less one when the
                // quotient is within 0.05 above a whole number; the larger of that and the table
                // count is then doubled, and the diameter is kept. Example: H 900 gives 800 / 200
                // = 4, exactly whole so 3, and max(2, 3) × 2 = 6, giving "G6$12" with the default
                // grade. Depths under 450 give a null string.
                if (As < 10)
                {
                    if (ChangeBeamH >= 450)
                    {
                        int i = ChangeBeamH / 200;
                        if (ChangeBeamH / 200.00 - i <= 0.05)
                        {
                            i = i - 1;
                        }
                        numr1 = Math.Max(numr1, i) * 2;
                        reStr.Str = "G" + numr1.ToString() + GradeStr + dia0.ToString();
                        reStr.bol_num0 = false;
                    }
                    else
                    {
                        reStr.Str = null;
                    }
                }
                else
                {
                    // For larger As the step is taken from H - 72. Example: H 1000 gives 928 / 200
                    // = 4, with 4.64 - 4 above 0.05, so the count is max(numr1, 4) × 2. Below 450
                    // the table count is ignored: H 500 gives 428 / 200 = 2, doubled to 4.
                    if (ChangeBeamH >= 450)
                    {
                        int i = (H - 72) / 200;
                        if ((H - 72) / 200.00 - i <= 0.05)
                        {
                            i = i - 1;
                        }
                        numr1 = Math.Max(numr1, i) * 2;

                    }
                    else
                    {
                        numr1 = (H - 72) / 200;
                        if ((H - 72) / 200.00 - numr1 <= 0.05)
                        {
                            numr1 = numr1 - 1;
                        }
                        numr1 = numr1 * 2;
                    }
                    // Takes the first diameter in list_Num3, in list order and not below the table
                    // diameter, whose numr1 bars give at least As. Example: 4 bars of 16 give 4 ×
                    // 201.06 = 804.2. If none qualifies, the result is "N!!!!!".
                    bool flag = false;
                    for (int i = 0; i < beam_001001.list_Num3.Count; i++)
                    {
                        if (beam_001001.list_Num3[i] >= dia0)
                        {
                            if(0.25*Math.PI* beam_001001.list_Num3[i]* beam_001001.list_Num3[i] * numr1>=As)
                            {
                                dia0 = beam_001001.list_Num3[i];
                                flag = true;
                                i = beam_001001.list_Num3.Count + 2;
                            }
                        }
                    }
                    if (flag)
                    {
                        reStr.Str = "N"+ numr1.ToString() + GradeStr + dia0.ToString();
                    }
                    else
                    {
                        reStr.Str = "N!!!!!";
                    }
                    // bol_num0 is true for every "N" result and false for the "G" one.
                    reStr.bol_num0 = true;
                }
            }
            return reStr;
        }

    }
}
