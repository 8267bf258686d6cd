/*
 * Holds six boolean flags and six tables that map a beam width to a range of integer values, one
 * table per diameter from 14 to 25, and persists them as comma-separated text. SaveData writes the
 * flags line, one row count and then the rows of every table in fixed order. LoadData reads them
 * back in that same order, or fills built-in defaults when the default .set file is absent.
 * GetTheDia queries the loaded tables, so they must be filled before it can return anything other
 * than its fallback of 25. Both file methods can share a caller's open stream, so this table can
 * be one section of a larger file.
 */
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO;
using MyMath;
using MyFunction;
using System.Collections.ObjectModel;

namespace MyClass
{
    public class UserHabitTable4: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each flag setter raises PropertyChanged on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool boo_Num1{ get { return boo_num1; } set { boo_num1 = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("boo_Num1")); } }
        public bool boo_Num2{ get { return boo_num2; } set{ boo_num2 = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("boo_Num2"));} }
        public bool boo_Num3 { get { return boo_num3; } set { boo_num3 = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("boo_Num3")); } }
        public bool boo_Num4 { get { return boo_num4; } set { boo_num4 = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("boo_Num4")); } }
        public bool boo_Num5 { get { return boo_num5; } set { boo_num5 = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("boo_Num5")); } }
        public bool boo_Num6 { get { return boo_num6; } set { boo_num6 = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("boo_Num6")); } }
        /// <summary>
        /// Each collection holds rows of BeamW, MinGJ and MaxGJ. GetTheDia returns the number in a
        /// collection's name when that collection has a row for the beam width whose range covers
        /// the rounded value. The file stores the six collections in this order, 14 through 25.
        /// </summary>
        public ObservableCollection<LongGJInfo> LongGJ_14 = new ObservableCollection<LongGJInfo>();
        public ObservableCollection<LongGJInfo> LongGJ_16 = new ObservableCollection<LongGJInfo>();
        public ObservableCollection<LongGJInfo> LongGJ_18 = new ObservableCollection<LongGJInfo>();
        public ObservableCollection<LongGJInfo> LongGJ_20 = new ObservableCollection<LongGJInfo>();
        public ObservableCollection<LongGJInfo> LongGJ_22 = new ObservableCollection<LongGJInfo>();
        public ObservableCollection<LongGJInfo> LongGJ_25 = new ObservableCollection<LongGJInfo>();

        /// <summary>
        /// Only the first flag starts true, so a fresh instance has flag 1 set and the other five
        /// cleared.
        /// </summary>
        private bool boo_num1 = true;
        private bool boo_num2 = false;
        private bool boo_num3 = false;
        private bool boo_num4 = false;
        private bool boo_num5 = false;
        private bool boo_num6 = false;

        /// <summary>
        /// When sw is null, the method creates or overwrites the file at userPath, or beam6.set
        /// under the folder from Function.GetBIMIPath, and closes it at the end. When sw is passed
        /// in, it writes at the stream's current position and leaves closing to the caller.
        /// </summary>
        public void SaveData(ExternalCommandData CommandData, string userPath = null, StreamWriter sw = null)
        {
            // This format marker is written as the seventh field of the first line. LoadData reads
            // table rows only when this field is "0" or absent.
            string str_1 = "0";

            string path = null;
            bool saveSwitch = false;
            if (userPath == null) path = Function.GetBIMIPath(CommandData) + "\\beam6.set";
            else path = userPath;
            FileStream simData_fs = null;

            if (sw == null)
            {
                simData_fs = File.Create(path);
                // LoadData reads with the same Encoding.Default, so both sides agree on the code
                // page.
                sw = new StreamWriter(simData_fs, System.Text.Encoding.Default);

                saveSwitch = true;
            }


            // For a fresh instance the first line is "True,False,False,False,False,False,0".
            // bool.ToString gives "True" and "False", which Convert.ToBoolean parses back.
            sw.Write(boo_Num1.ToString() + "," + boo_Num2.ToString() + "," + boo_Num3.ToString() + "," + boo_Num4.ToString() + "," + boo_Num5.ToString() +  "," + boo_Num6.ToString()+ "," + str_1);
            sw.Write("\r\n");

            // Only LongGJ_14's count is written, and LoadData reads exactly that many rows for
            // each of the six tables. A file therefore reads back correctly only when all six
            // collections hold the same number of rows; the defaults hold 11 each.
            sw.Write(LongGJ_14.Count.ToString());
            sw.Write("\r\n");
            for (int i = 0; i < LongGJ_14.Count; i++)
            {
                // Each row is "BeamW,MinGJ,MaxGJ", for example "300,7,9". The next table's rows
                // follow immediately, with no separator or count of their own.
                sw.Write(LongGJ_14[i].BeamW.ToString() + "," + LongGJ_14[i].MinGJ.ToString() + "," + LongGJ_14[i].MaxGJ.ToString());
                sw.Write("\r\n");
            }

            for (int i = 0; i < LongGJ_16.Count; i++)
            {
                sw.Write(LongGJ_16[i].BeamW.ToString() + "," + LongGJ_16[i].MinGJ.ToString() + "," + LongGJ_16[i].MaxGJ.ToString());
                sw.Write("\r\n");
            }

            for (int i = 0; i < LongGJ_18.Count; i++)
            {
                sw.Write(LongGJ_18[i].BeamW.ToString() + "," + LongGJ_18[i].MinGJ.ToString() + "," + LongGJ_18[i].MaxGJ.ToString());
                sw.Write("\r\n");
            }

            for (int i = 0; i < LongGJ_20.Count; i++)
            {
                sw.Write(LongGJ_20[i].BeamW.ToString() + "," + LongGJ_20[i].MinGJ.ToString() + "," + LongGJ_20[i].MaxGJ.ToString());
                sw.Write("\r\n");
            }

            for (int i = 0; i < LongGJ_22.Count; i++)
            {
                sw.Write(LongGJ_22[i].BeamW.ToString() + "," + LongGJ_22[i].MinGJ.ToString() + "," + LongGJ_22[i].MaxGJ.ToString());
                sw.Write("\r\n");
            }

            for (int i = 0; i < LongGJ_25.Count; i++)
            {
                sw.Write(LongGJ_25[i].BeamW.ToString() + "," + LongGJ_25[i].MinGJ.ToString() + "," + LongGJ_25[i].MaxGJ.ToString());
                sw.Write("\r\n");
            }

            // Only what this method opened is closed here; a caller-supplied writer stays open so
            // further sections can follow.
            if (saveSwitch)
            {
                sw.Close();
                simData_fs.Close();
            }

        }

        /// <summary>
        /// Rows are added to the existing collections rather than replacing them, so calling
        /// LoadData twice on one instance doubles every table. Any reader passed in must be
        /// positioned at this section's first line.
        /// </summary>
        public void LoadData(ExternalCommandData CommandData, string userPath = null, StreamReader SimData = null)
        {
            string path = null;
            if (userPath == null) path = Function.GetBIMIPath(CommandData) + "\\beam6.set";
            else path = userPath;

            // Contains matches anywhere in the path, not just at its end. Only type 0 is treated
            // specially: a .csv or .beamset path, or one matching none of the three, always goes
            // to the read branch.
            int type = 0;
            if (path.Contains(".set")) type = 0;
            else if (path.Contains(".csv")) type = 1;
            else if (path.Contains(".beamset")) type = 2;

            // Defaults apply only to a .set path whose file is missing: eleven rows per table for
            // widths 200 to 700 in steps of 50. The three numbers are given in the same order as a
            // file row's fields.
            if (type == 0 && !File.Exists(path))
            {
                LongGJInfo lgj = new LongGJInfo(200, 0, 6);
                LongGJ_14.Add(lgj);
                lgj = new LongGJInfo(250, 0, 6);
                LongGJ_14.Add(lgj);
                lgj = new LongGJInfo(300, 0, 6);
                LongGJ_14.Add(lgj);
                lgj = new LongGJInfo(350, 0, 6);
                LongGJ_14.Add(lgj);
                lgj = new LongGJInfo(400, 0, 6);
                LongGJ_14.Add(lgj);
                lgj = new LongGJInfo(450, 0, 6);
                LongGJ_14.Add(lgj);
                lgj = new LongGJInfo(500, 0, 6);
                LongGJ_14.Add(lgj);
                lgj = new LongGJInfo(550, 0, 6);
                LongGJ_14.Add(lgj);
                lgj = new LongGJInfo(600, 0, 6);
                LongGJ_14.Add(lgj);
                lgj = new LongGJInfo(650, 0, 6);
                LongGJ_14.Add(lgj);
                lgj = new LongGJInfo(700, 0, 6);
                LongGJ_14.Add(lgj);

                lgj = new LongGJInfo(200, 7, 9); LongGJ_16.Add(lgj);
                lgj = new LongGJInfo(250, 7, 9); LongGJ_16.Add(lgj);
                lgj = new LongGJInfo(300, 7, 9); LongGJ_16.Add(lgj);
                lgj = new LongGJInfo(350, 7, 9); LongGJ_16.Add(lgj);
                lgj = new LongGJInfo(400, 7, 9); LongGJ_16.Add(lgj);
                lgj = new LongGJInfo(450, 7, 9); LongGJ_16.Add(lgj);
                lgj = new LongGJInfo(500, 7, 9); LongGJ_16.Add(lgj);
                lgj = new LongGJInfo(550, 7, 9); LongGJ_16.Add(lgj);
                lgj = new LongGJInfo(600, 7, 9); LongGJ_16.Add(lgj);
                lgj = new LongGJInfo(650, 7, 9); LongGJ_16.Add(lgj);
                lgj = new LongGJInfo(700, 7, 9); LongGJ_16.Add(lgj);

                lgj = new LongGJInfo(200, 10, 11); LongGJ_18.Add(lgj);
                lgj = new LongGJInfo(250, 10, 11); LongGJ_18.Add(lgj);
                lgj = new LongGJInfo(300, 10, 11); LongGJ_18.Add(lgj);
                lgj = new LongGJInfo(350, 10, 11); LongGJ_18.Add(lgj);
                lgj = new LongGJInfo(400, 10, 11); LongGJ_18.Add(lgj);
                lgj = new LongGJInfo(450, 10, 11); LongGJ_18.Add(lgj);
                lgj = new LongGJInfo(500, 10, 11); LongGJ_18.Add(lgj);
                lgj = new LongGJInfo(550, 10, 11); LongGJ_18.Add(lgj);
                lgj = new LongGJInfo(600, 10, 11); LongGJ_18.Add(lgj);
                lgj = new LongGJInfo(650, 10, 11); LongGJ_18.Add(lgj);
                lgj = new LongGJInfo(700, 10, 11); LongGJ_18.Add(lgj);

                // The width-200 rows of the 20, 22 and 25 tables differ from the wider rows
                // (12–12, 13–15 and 16–1000, against 12–15, 16–19 and 20–1000). As a result, a
                // rounded value of 16 gives 25 at width 200 but 22 at width 250.
                lgj = new LongGJInfo(200, 12, 12); LongGJ_20.Add(lgj);
                lgj = new LongGJInfo(250, 12, 15); LongGJ_20.Add(lgj);
                lgj = new LongGJInfo(300, 12, 15); LongGJ_20.Add(lgj);
                lgj = new LongGJInfo(350, 12, 15); LongGJ_20.Add(lgj);
                lgj = new LongGJInfo(400, 12, 15); LongGJ_20.Add(lgj);
                lgj = new LongGJInfo(450, 12, 15); LongGJ_20.Add(lgj);
                lgj = new LongGJInfo(500, 12, 15); LongGJ_20.Add(lgj);
                lgj = new LongGJInfo(550, 12, 15); LongGJ_20.Add(lgj);
                lgj = new LongGJInfo(600, 12, 15); LongGJ_20.Add(lgj);
                lgj = new LongGJInfo(650, 12, 15); LongGJ_20.Add(lgj);
                lgj = new LongGJInfo(700, 12, 15); LongGJ_20.Add(lgj);

                lgj = new LongGJInfo(200, 13, 15); LongGJ_22.Add(lgj);
                lgj = new LongGJInfo(250, 16, 19); LongGJ_22.Add(lgj);
                lgj = new LongGJInfo(300, 16, 19); LongGJ_22.Add(lgj);
                lgj = new LongGJInfo(350, 16, 19); LongGJ_22.Add(lgj);
                lgj = new LongGJInfo(400, 16, 19); LongGJ_22.Add(lgj);
                lgj = new LongGJInfo(450, 16, 19); LongGJ_22.Add(lgj);
                lgj = new LongGJInfo(500, 16, 19); LongGJ_22.Add(lgj);
                lgj = new LongGJInfo(550, 16, 19); LongGJ_22.Add(lgj);
                lgj = new LongGJInfo(600, 16, 19); LongGJ_22.Add(lgj);
                lgj = new LongGJInfo(650, 16, 19); LongGJ_22.Add(lgj);
                lgj = new LongGJInfo(700, 16, 19); LongGJ_22.Add(lgj);

                // An upper bound of 1000 lets the 25 table cover every larger value.
                lgj = new LongGJInfo(200, 16, 1000); LongGJ_25.Add(lgj);
                lgj = new LongGJInfo(250, 20, 1000); LongGJ_25.Add(lgj);
                lgj = new LongGJInfo(300, 20, 1000); LongGJ_25.Add(lgj);
                lgj = new LongGJInfo(350, 20, 1000); LongGJ_25.Add(lgj);
                lgj = new LongGJInfo(400, 20, 1000); LongGJ_25.Add(lgj);
                lgj = new LongGJInfo(450, 20, 1000); LongGJ_25.Add(lgj);
                lgj = new LongGJInfo(500, 20, 1000); LongGJ_25.Add(lgj);
                lgj = new LongGJInfo(550, 20, 1000); LongGJ_25.Add(lgj);
                lgj = new LongGJInfo(600, 20, 1000); LongGJ_25.Add(lgj);
                lgj = new LongGJInfo(650, 20, 1000); LongGJ_25.Add(lgj);
                lgj = new LongGJInfo(700, 20, 1000); LongGJ_25.Add(lgj);

            }
            else
            {
                bool readSwitch = false;
                if (SimData == null)
                {
                    // A reader is opened here only when none was supplied; readSwitch records this
                    // so the method closes just its own reader.
                    SimData = new StreamReader(path, System.Text.Encoding.Default);
                    readSwitch = true;
                }
                string strv = SimData.ReadLine();
                // RemoveEmptyEntries drops blank fields, so "True,,False" shifts the later flags
                // left. A line with fewer than six fields throws IndexOutOfRangeException.
                string[] strline = strv.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                boo_Num1 = Convert.ToBoolean(strline[0]);
                boo_Num2 = Convert.ToBoolean(strline[1]);
                boo_Num3 = Convert.ToBoolean(strline[2]);
                boo_Num4 = Convert.ToBoolean(strline[3]);
                boo_Num5 = Convert.ToBoolean(strline[4]);
                boo_Num6 = Convert.ToBoolean(strline[5]);

                // A first line with only six fields has no marker and is read as format "0".
                string str_1 = "0";
                if (strline.Length > 6) str_1 = strline[6];


                if (str_1 == "0")
                {
                    strv = SimData.ReadLine();
                    // One count is shared by all six tables, as SaveData writes it. A non-numeric
                    // line throws FormatException. At end of stream ReadLine gives null, which
                    // Convert.ToInt32 turns into 0 rows per table.
                    int theNumber = Convert.ToInt32(strv);

                    // j selects the target table in file order, from 0 for LongGJ_14 to 5 for
                    // LongGJ_25.
                    for (int j = 0; j < 6; j++)
                    {
                        for (int i = 0; i < theNumber; i++)
                        {
                            strv = SimData.ReadLine();
                            strline = strv.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                            // Fields are parsed with Convert.ToInt32, so a decimal value in a row
                            // throws FormatException.
                            LongGJInfo lgj = new LongGJInfo(Convert.ToInt32(strline[0]), Convert.ToInt32(strline[1]), Convert.ToInt32(strline[2]));

                            if (j == 0) LongGJ_14.Add(lgj);
                            else if (j == 1) LongGJ_16.Add(lgj);
                            else if (j == 2) LongGJ_18.Add(lgj);
                            else if (j == 3) LongGJ_20.Add(lgj);
                            else if (j == 4) LongGJ_22.Add(lgj);
                            else if (j == 5) LongGJ_25.Add(lgj);
                        }
                    }

                    if (readSwitch)
                    {
                        SimData.Close();
                    }
                }



            }
        }

        /// <summary>
        /// Rounds theRein to an integer and snaps beamWidth into the 200–700 range. It then scans
        /// the tables from 14 upward and returns the first diameter whose row for that width
        /// contains the rounded value, or 25 when none match.
        /// </summary>
        public int GetTheDia(int beamWidth, double theRein)
        {
            int d = 0;
            d = (int)theRein;
            // Rounding is half down: 9.5 gives 9 and 9.6 gives 10. The cast truncates toward zero,
            // so -0.7 becomes 0, because its fraction of -0.7 is not above 0.5.
            if (theRein - d > 0.5) d++;
            // The clamped width must equal a row's BeamW exactly, or that table is passed over.
            // Widths outside 200–700 use the end rows.
            int bw = MathCal.GetModule(beamWidth, 50);
            if (bw < 200) bw = 200;
            else if (bw > 700) bw = 700;

            // With the default tables, bw 300 and theRein 9.7 give d 10. The 14 row covers 0–6 and
            // the 16 row covers 7–9, so the scan reaches the 18 row covering 10–11 and returns 18.
            // Where ranges overlap, the smaller diameter wins because it is checked first.
            for(int i=0;i<LongGJ_14.Count;++i)
            {
                if (LongGJ_14[i].BeamW == bw)
                {
                    if (d >= LongGJ_14[i].MinGJ && d <= LongGJ_14[i].MaxGJ)
                        return 14;
                }
            }
            for (int i = 0; i < LongGJ_16.Count; ++i)
            {
                if (LongGJ_16[i].BeamW == bw)
                {
                    if (d >= LongGJ_16[i].MinGJ && d <= LongGJ_16[i].MaxGJ)
                        return 16;
                }
            }
            for (int i = 0; i < LongGJ_18.Count; ++i)
            {
                if (LongGJ_18[i].BeamW == bw)
                {
                    if (d >= LongGJ_18[i].MinGJ && d <= LongGJ_18[i].MaxGJ)
                        return 18;
                }
            }
            for (int i = 0; i < LongGJ_20.Count; ++i)
            {
                if (LongGJ_20[i].BeamW == bw)
                {
                    if (d >= LongGJ_20[i].MinGJ && d <= LongGJ_20[i].MaxGJ)
                        return 20;
                }
            }
            for (int i = 0; i < LongGJ_22.Count; ++i)
            {
                if (LongGJ_22[i].BeamW == bw)
                {
                    if (d >= LongGJ_22[i].MinGJ && d <= LongGJ_22[i].MaxGJ)
                        return 22;
                }
            }
            for (int i = 0; i < LongGJ_25.Count; ++i)
            {
                if (LongGJ_25[i].BeamW == bw)
                {
                    if (d >= LongGJ_25[i].MinGJ && d <= LongGJ_25[i].MaxGJ)
                        return 25;
                }
            }

            // This line is reached when no row matches: the tables are empty, no row has the
            // width, or d falls in a gap between ranges or above the highest bound.
            return 25;

            
        }

    }
}
