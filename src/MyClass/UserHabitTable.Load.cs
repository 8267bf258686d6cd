/*
 * Reads saved beam reinforcement settings from a text file or from a caller-supplied reader into
 * this table's boolean flags and its lists of BeamStr rows. LoadData fills six lists (three "up"
 * and three "down"), and SecLoadData fills secbeamUpStr1 and secbeamDownStr1. The path's extension
 * picks the framing: ".set" files start straight with data, while ".csv" and ".beamset" files have
 * a header line before the flags and two extra lines before each block of rows. A field on the
 * flag line then picks between 12-column and 14-column rows. Any parse error stops reading and is
 * swallowed, so the lists may be left partly filled.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace MyClass
{
    public partial class UserHabitTable : INotifyPropertyChanged
    {
        /// <summary>
        /// Builds rows from a comma-separated stream in a fixed order: flag line, count line, then
        /// six blocks of tabCount rows each, added to beamUpStr1, beamUpStr2, beamUpStr3,
        /// beamDownStr1, beamDownStr2 and beamDownStr3 in that order. CommandData is only used to
        /// build the default path when userPath is null. When SimData is given, it is read from its
        /// current position and userPath still decides the framing.
        /// </summary>
        public void LoadData(ExternalCommandData CommandData, string userPath = null, StreamReader SimData = null)
        {
            string _userPath = null;
            // With no explicit path, the method reads the beam.set file in the folder returned by
            // GetBIMIPath, which takes the ".set" framing.
            if (userPath == null)
            {
                _userPath = MyFunction.Function.GetBIMIPath(CommandData) + "\\beam.set";
            }
            else
            {
                _userPath = userPath;
            }

            // The framing is chosen by substring, not by the real extension, and ".set" is tested
            // first. For example, "x.csv" gives 1 and "x.beamset" gives 2, because ".beamset" has
            // no dot right before "set". "x.settings" gives 0, and a path matching none of the
            // three also stays 0.
            int setType = 0;
            if (_userPath.Contains(".set"))
            {
                setType = 0;
            }
            else if (_userPath.Contains(".csv"))
            {
                setType = 1;
            }
            else if (_userPath.Contains(".beamset"))
            {
                setType = 2;
            }

            // state records whether this method opened the reader. Only a reader it opened is
            // closed here; a reader passed in by the caller is left open.
            bool state = false;
            if (SimData == null)
            {
                // The reader is created before the try block, so a missing or unreadable file
                // throws out of this method instead of reaching the catch. Text is decoded with
                // Encoding.Default, so the result depends on the runtime's default encoding.
                SimData = new StreamReader(_userPath, Encoding.Default);
                state = true;
            }

            try
            {
                string str = SimData.ReadLine();
                // In the csv and beamset framing, the first line is a header and is discarded, so
                // the flags come from the second line.
                if (setType == 1 || setType == 2)
                {
                    str = SimData.ReadLine();
                }

                // RemoveEmptyEntries drops empty cells, so an empty field shifts all later fields
                // left. For example, "True,,False" yields two entries, not three.
                string[] splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Convert.ToBoolean accepts "True" or "False" in any letter case. Any other text
                // throws FormatException, and fewer than five fields throws
                // IndexOutOfRangeException; both end in the catch before any rows are read.
                boo_Num1 = Convert.ToBoolean(splitStr[0]);
                boo_Num2 = Convert.ToBoolean(splitStr[1]);
                boo_Num3 = Convert.ToBoolean(splitStr[2]);
                boo_Num4 = Convert.ToBoolean(splitStr[3]);
                boo_Num5 = Convert.ToBoolean(splitStr[4]);

                // An optional sixth field picks the row layout. It defaults to "0" when the line
                // has only five fields, which keeps five-field flag lines readable.
                string boo_Num7 = "0";
                if (splitStr.Length > 5)
                    boo_Num7 = splitStr[5];

                // Layout "0" rows hold ReinData plus eleven width cells, from BeamW_200 to
                // BeamW_700. A selector other than "0" or "1" matches neither branch, so no rows
                // are read.
                if (boo_Num7 == "0")
                {
                    // The count line gives how many rows each of the six blocks holds. Only its
                    // first field is used.
                    str = SimData.ReadLine();
                    splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // The same tabCount is used for all six blocks. With tabCount = 3 in a ".set"
                    // file, the layout is 1 flag line + 1 count line + 6 × 3 rows = 20 lines. In
                    // csv framing it is 1 header + 1 flag line + 1 count line + 6 × (2 + 3) = 33
                    // lines. A negative count runs no loops.
                    int tabCount = Convert.ToInt32(splitStr[0]);

                    // Before each block, csv and beamset framing has two lines that are read and
                    // thrown away. Dropping these reads would make every later block start two
                    // lines early.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // First block goes into beamUpStr1. If the stream ends early, ReadLine returns
                    // null and the Split call throws, which sends control to the catch.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // Column 0 is parsed as the integer ReinData; columns 1 to 11 are stored
                        // as raw strings without parsing. A row needs at least 12 non-empty
                        // fields, and any extra fields are ignored.
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_200 = splitStr[1],
                            BeamW_250 = splitStr[2],
                            BeamW_300 = splitStr[3],
                            BeamW_350 = splitStr[4],
                            BeamW_400 = splitStr[5],
                            BeamW_450 = splitStr[6],
                            BeamW_500 = splitStr[7],
                            BeamW_550 = splitStr[8],
                            BeamW_600 = splitStr[9],
                            BeamW_650 = splitStr[10],
                            BeamW_700 = splitStr[11],
                        };
                        // Rows are appended, and the list is not cleared here. Calling LoadData
                        // twice on the same table doubles each list.
                        beamUpStr1.Add(IdArea);
                    }

                    // Skips the two framing lines before the second block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // Second block goes into beamUpStr2, with the same 12-column row rule.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_200 = splitStr[1],
                            BeamW_250 = splitStr[2],
                            BeamW_300 = splitStr[3],
                            BeamW_350 = splitStr[4],
                            BeamW_400 = splitStr[5],
                            BeamW_450 = splitStr[6],
                            BeamW_500 = splitStr[7],
                            BeamW_550 = splitStr[8],
                            BeamW_600 = splitStr[9],
                            BeamW_650 = splitStr[10],
                            BeamW_700 = splitStr[11],
                        };
                        beamUpStr2.Add(IdArea);
                    }

                    // Skips the two framing lines before the third block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // Third block goes into beamUpStr3.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_200 = splitStr[1],
                            BeamW_250 = splitStr[2],
                            BeamW_300 = splitStr[3],
                            BeamW_350 = splitStr[4],
                            BeamW_400 = splitStr[5],
                            BeamW_450 = splitStr[6],
                            BeamW_500 = splitStr[7],
                            BeamW_550 = splitStr[8],
                            BeamW_600 = splitStr[9],
                            BeamW_650 = splitStr[10],
                            BeamW_700 = splitStr[11],
                        };
                        beamUpStr3.Add(IdArea);
                    }

                    // Skips the two framing lines before the fourth block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // Fourth block goes into the first "down" list, beamDownStr1. The up and down
                    // lists are matched by block order only, so reordering these loops would swap
                    // the data between lists.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_200 = splitStr[1],
                            BeamW_250 = splitStr[2],
                            BeamW_300 = splitStr[3],
                            BeamW_350 = splitStr[4],
                            BeamW_400 = splitStr[5],
                            BeamW_450 = splitStr[6],
                            BeamW_500 = splitStr[7],
                            BeamW_550 = splitStr[8],
                            BeamW_600 = splitStr[9],
                            BeamW_650 = splitStr[10],
                            BeamW_700 = splitStr[11],
                        };
                        beamDownStr1.Add(IdArea);
                    }

                    // Skips the two framing lines before the fifth block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // Fifth block goes into beamDownStr2.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_200 = splitStr[1],
                            BeamW_250 = splitStr[2],
                            BeamW_300 = splitStr[3],
                            BeamW_350 = splitStr[4],
                            BeamW_400 = splitStr[5],
                            BeamW_450 = splitStr[6],
                            BeamW_500 = splitStr[7],
                            BeamW_550 = splitStr[8],
                            BeamW_600 = splitStr[9],
                            BeamW_650 = splitStr[10],
                            BeamW_700 = splitStr[11],
                        };
                        beamDownStr2.Add(IdArea);
                    }

                    // Skips the two framing lines before the sixth block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // Sixth and last block goes into beamDownStr3.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_200 = splitStr[1],
                            BeamW_250 = splitStr[2],
                            BeamW_300 = splitStr[3],
                            BeamW_350 = splitStr[4],
                            BeamW_400 = splitStr[5],
                            BeamW_450 = splitStr[6],
                            BeamW_500 = splitStr[7],
                            BeamW_550 = splitStr[8],
                            BeamW_600 = splitStr[9],
                            BeamW_650 = splitStr[10],
                            BeamW_700 = splitStr[11],
                        };
                        beamDownStr3.Add(IdArea);
                    }

                    // On success, a reader passed in by the caller stays open and sits just after
                    // the last block, so the caller can keep reading from it.
                    if (state == true)
                        SimData.Close();
                }
                else if (boo_Num7 == "1")
                {
                    // Layout "1" keeps the same order of count line, framing lines and six blocks.
                    // Only the rows differ: they are two cells wider.
                    str = SimData.ReadLine();
                    splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // One count again applies to all six blocks of this layout.
                    int tabCount = Convert.ToInt32(splitStr[0]);

                    // Skips the two framing lines before the first 14-column block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }
                    // First block goes into beamUpStr1, with one row per line.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // Column 0 is ReinData, columns 1 and 2 fill BeamW_150 and BeamW_180, and
                        // columns 3 to 13 fill BeamW_200 to BeamW_700. A row therefore needs 14
                        // non-empty fields; a 12-field row from the other layout throws
                        // IndexOutOfRangeException here.
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_150 = splitStr[1],
                            BeamW_180 = splitStr[2],
                            BeamW_200 = splitStr[3],
                            BeamW_250 = splitStr[4],
                            BeamW_300 = splitStr[5],
                            BeamW_350 = splitStr[6],
                            BeamW_400 = splitStr[7],
                            BeamW_450 = splitStr[8],
                            BeamW_500 = splitStr[9],
                            BeamW_550 = splitStr[10],
                            BeamW_600 = splitStr[11],
                            BeamW_650 = splitStr[12],
                            BeamW_700 = splitStr[13],
                        };
                        beamUpStr1.Add(IdArea);
                    }

                    // Skips the two framing lines before the second block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // Second block goes into beamUpStr2.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_150 = splitStr[1],
                            BeamW_180 = splitStr[2],
                            BeamW_200 = splitStr[3],
                            BeamW_250 = splitStr[4],
                            BeamW_300 = splitStr[5],
                            BeamW_350 = splitStr[6],
                            BeamW_400 = splitStr[7],
                            BeamW_450 = splitStr[8],
                            BeamW_500 = splitStr[9],
                            BeamW_550 = splitStr[10],
                            BeamW_600 = splitStr[11],
                            BeamW_650 = splitStr[12],
                            BeamW_700 = splitStr[13],
                        };
                        beamUpStr2.Add(IdArea);
                    }

                    // Skips the two framing lines before the third block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // Third block goes into beamUpStr3.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_150 = splitStr[1],
                            BeamW_180 = splitStr[2],
                            BeamW_200 = splitStr[3],
                            BeamW_250 = splitStr[4],
                            BeamW_300 = splitStr[5],
                            BeamW_350 = splitStr[6],
                            BeamW_400 = splitStr[7],
                            BeamW_450 = splitStr[8],
                            BeamW_500 = splitStr[9],
                            BeamW_550 = splitStr[10],
                            BeamW_600 = splitStr[11],
                            BeamW_650 = splitStr[12],
                            BeamW_700 = splitStr[13],
                        };
                        beamUpStr3.Add(IdArea);
                    }

                    // Skips the two framing lines before the fourth block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // Fourth block goes into beamDownStr1.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_150 = splitStr[1],
                            BeamW_180 = splitStr[2],
                            BeamW_200 = splitStr[3],
                            BeamW_250 = splitStr[4],
                            BeamW_300 = splitStr[5],
                            BeamW_350 = splitStr[6],
                            BeamW_400 = splitStr[7],
                            BeamW_450 = splitStr[8],
                            BeamW_500 = splitStr[9],
                            BeamW_550 = splitStr[10],
                            BeamW_600 = splitStr[11],
                            BeamW_650 = splitStr[12],
                            BeamW_700 = splitStr[13],
                        };
                        beamDownStr1.Add(IdArea);
                    }

                    // Skips the two framing lines before the fifth block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // Fifth block goes into beamDownStr2.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_150 = splitStr[1],
                            BeamW_180 = splitStr[2],
                            BeamW_200 = splitStr[3],
                            BeamW_250 = splitStr[4],
                            BeamW_300 = splitStr[5],
                            BeamW_350 = splitStr[6],
                            BeamW_400 = splitStr[7],
                            BeamW_450 = splitStr[8],
                            BeamW_500 = splitStr[9],
                            BeamW_550 = splitStr[10],
                            BeamW_600 = splitStr[11],
                            BeamW_650 = splitStr[12],
                            BeamW_700 = splitStr[13],
                        };
                        beamDownStr2.Add(IdArea);
                    }

                    // Skips the two framing lines before the sixth block.
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                        str = SimData.ReadLine();
                    }

                    // Sixth block goes into beamDownStr3.
                    for (int i = 0; i < tabCount; i++)
                    {
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        BeamStr IdArea = new BeamStr
                        {
                            ReinData = Convert.ToInt32(splitStr[0]),
                            BeamW_150 = splitStr[1],
                            BeamW_180 = splitStr[2],
                            BeamW_200 = splitStr[3],
                            BeamW_250 = splitStr[4],
                            BeamW_300 = splitStr[5],
                            BeamW_350 = splitStr[6],
                            BeamW_400 = splitStr[7],
                            BeamW_450 = splitStr[8],
                            BeamW_500 = splitStr[9],
                            BeamW_550 = splitStr[10],
                            BeamW_600 = splitStr[11],
                            BeamW_650 = splitStr[12],
                            BeamW_700 = splitStr[13],
                        };
                        beamDownStr3.Add(IdArea);
                    }

                    // Closes only a reader opened by this method, as in the other branch.
                    if (state == true)
                        SimData.Close();
                }
            }
            catch
            {
                // Any format, index or null error ends up here and is not rethrown. Flags and rows
                // already assigned stay as they are. The only cleanup is closing a reader this
                // method opened.
                if (state == true)
                    SimData.Close();

            }
        }
        /// <summary>
        /// Fills secbeamUpStr1 and secbeamDownStr1 by one of two paths. If the path uses the ".set"
        /// framing and no file exists there, it reads the beam.set layout used by LoadData.
        /// Otherwise it reads a shorter layout of one flag line and two blocks. CommandData is only
        /// used to build the default path when userPath is null.
        /// </summary>
        public void SecLoadData(ExternalCommandData CommandData, string userPath = null, StreamReader SimData = null)
        {
            string _userPath = null;
            if (userPath == null)
            {
                // With no explicit path, the method looks for beam4.set in the folder returned by
                // GetBIMIPath.
                _userPath = MyFunction.Function.GetBIMIPath(CommandData) + "\\beam4.set";
            }
            else
            {
                _userPath = userPath;
            }

            // Same substring-based framing rule as LoadData: ".set" gives 0, ".csv" gives 1,
            // ".beamset" gives 2, and no match stays 0.
            int setType = 0;
            if (_userPath.Contains(".set"))
            {
                setType = 0;
            }
            else if (_userPath.Contains(".csv"))
            {
                setType = 1;
            }
            else if (_userPath.Contains(".beamset"))
            {
                setType = 2;
            }

            // The fallback runs only for ".set" framing and only when the file is missing. The
            // existence check uses the path even when a reader was passed in, and in that case the
            // passed reader is the one read.
            if (setType == 0 && !File.Exists(_userPath))
            {
                // Replace changes every "beam4" in the whole path, so "...\beam4.set" becomes
                // "...\beam.set". A folder name containing "beam4" would be rewritten too.
                _userPath = _userPath.Replace("beam4", "beam");
                bool state = false;
                // Same ownership rule as LoadData: only a reader opened here is closed here.
                if (SimData == null)
                {
                    // Opened before the try block, so a missing beam.set throws out of this
                    // method.
                    SimData = new StreamReader(_userPath, Encoding.Default);
                    state = true;
                }

                try
                {
                    // No header line is skipped here, because this branch is only reached with
                    // ".set" framing.
                    string str = SimData.ReadLine();
                    string[] splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // All five flags are read from the LoadData layout, so this path also
                    // overwrites boo_Num1 to boo_Num3.
                    boo_Num1 = Convert.ToBoolean(splitStr[0]);
                    boo_Num2 = Convert.ToBoolean(splitStr[1]);
                    boo_Num3 = Convert.ToBoolean(splitStr[2]);
                    boo_Num4 = Convert.ToBoolean(splitStr[3]);
                    boo_Num5 = Convert.ToBoolean(splitStr[4]);

                    // An optional sixth field picks the row width, defaulting to "0" (12 columns)
                    // when absent. Any other value reads no rows.
                    string boo_Num7 = "0";
                    if (splitStr.Length > 5)
                        boo_Num7 = splitStr[5];

                    if (boo_Num7 == "0")
                    {
                        // The count line sets the row count of each of the six blocks in the
                        // beam.set layout.
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        int tabCount = Convert.ToInt32(splitStr[0]);

                        // First of six blocks goes into secbeamUpStr1, using the same 12-column
                        // mapping as LoadData.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_200 = splitStr[1],
                                BeamW_250 = splitStr[2],
                                BeamW_300 = splitStr[3],
                                BeamW_350 = splitStr[4],
                                BeamW_400 = splitStr[5],
                                BeamW_450 = splitStr[6],
                                BeamW_500 = splitStr[7],
                                BeamW_550 = splitStr[8],
                                BeamW_600 = splitStr[9],
                                BeamW_650 = splitStr[10],
                                BeamW_700 = splitStr[11],
                            };
                            secbeamUpStr1.Add(IdArea);
                        }

                        // The second block is parsed and its rows discarded. Reading it keeps the
                        // stream aligned so the fourth block starts where expected.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_200 = splitStr[1],
                                BeamW_250 = splitStr[2],
                                BeamW_300 = splitStr[3],
                                BeamW_350 = splitStr[4],
                                BeamW_400 = splitStr[5],
                                BeamW_450 = splitStr[6],
                                BeamW_500 = splitStr[7],
                                BeamW_550 = splitStr[8],
                                BeamW_600 = splitStr[9],
                                BeamW_650 = splitStr[10],
                                BeamW_700 = splitStr[11],
                            };
                        }

                        // The third block is consumed the same way to keep the position.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_200 = splitStr[1],
                                BeamW_250 = splitStr[2],
                                BeamW_300 = splitStr[3],
                                BeamW_350 = splitStr[4],
                                BeamW_400 = splitStr[5],
                                BeamW_450 = splitStr[6],
                                BeamW_500 = splitStr[7],
                                BeamW_550 = splitStr[8],
                                BeamW_600 = splitStr[9],
                                BeamW_650 = splitStr[10],
                                BeamW_700 = splitStr[11],
                            };
                        }

                        // The fourth block goes into secbeamDownStr1. It is the first "down" block
                        // of the beam.set layout, matching beamDownStr1 in LoadData.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_200 = splitStr[1],
                                BeamW_250 = splitStr[2],
                                BeamW_300 = splitStr[3],
                                BeamW_350 = splitStr[4],
                                BeamW_400 = splitStr[5],
                                BeamW_450 = splitStr[6],
                                BeamW_500 = splitStr[7],
                                BeamW_550 = splitStr[8],
                                BeamW_600 = splitStr[9],
                                BeamW_650 = splitStr[10],
                                BeamW_700 = splitStr[11],
                            };
                            secbeamDownStr1.Add(IdArea);
                        }

                        // The fifth block is consumed without storing any rows.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_200 = splitStr[1],
                                BeamW_250 = splitStr[2],
                                BeamW_300 = splitStr[3],
                                BeamW_350 = splitStr[4],
                                BeamW_400 = splitStr[5],
                                BeamW_450 = splitStr[6],
                                BeamW_500 = splitStr[7],
                                BeamW_550 = splitStr[8],
                                BeamW_600 = splitStr[9],
                                BeamW_650 = splitStr[10],
                                BeamW_700 = splitStr[11],
                            };
                        }

                        // The sixth block is consumed, which leaves a passed-in reader after the
                        // last block.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_200 = splitStr[1],
                                BeamW_250 = splitStr[2],
                                BeamW_300 = splitStr[3],
                                BeamW_350 = splitStr[4],
                                BeamW_400 = splitStr[5],
                                BeamW_450 = splitStr[6],
                                BeamW_500 = splitStr[7],
                                BeamW_550 = splitStr[8],
                                BeamW_600 = splitStr[9],
                                BeamW_650 = splitStr[10],
                                BeamW_700 = splitStr[11],
                            };
                        }

                        // On success, closes only a reader opened by this method.
                        if (state == true)
                            SimData.Close();
                    }
                    else if (boo_Num7 == "1")
                    {
                        // The 14-column variant of the fallback reads the same six-block order.
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        int tabCount = Convert.ToInt32(splitStr[0]);

                        // First block goes into secbeamUpStr1; columns 1 and 2 fill BeamW_150 and
                        // BeamW_180 before the 200 to 700 widths.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_150 = splitStr[1],
                                BeamW_180 = splitStr[2],
                                BeamW_200 = splitStr[3],
                                BeamW_250 = splitStr[4],
                                BeamW_300 = splitStr[5],
                                BeamW_350 = splitStr[6],
                                BeamW_400 = splitStr[7],
                                BeamW_450 = splitStr[8],
                                BeamW_500 = splitStr[9],
                                BeamW_550 = splitStr[10],
                                BeamW_600 = splitStr[11],
                                BeamW_650 = splitStr[12],
                                BeamW_700 = splitStr[13],
                            };
                            secbeamUpStr1.Add(IdArea);
                        }

                        // The second block is consumed without storing any rows.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_150 = splitStr[1],
                                BeamW_180 = splitStr[2],
                                BeamW_200 = splitStr[3],
                                BeamW_250 = splitStr[4],
                                BeamW_300 = splitStr[5],
                                BeamW_350 = splitStr[6],
                                BeamW_400 = splitStr[7],
                                BeamW_450 = splitStr[8],
                                BeamW_500 = splitStr[9],
                                BeamW_550 = splitStr[10],
                                BeamW_600 = splitStr[11],
                                BeamW_650 = splitStr[12],
                                BeamW_700 = splitStr[13],
                            };
                        }

                        // The third block is consumed without storing any rows.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_150 = splitStr[1],
                                BeamW_180 = splitStr[2],
                                BeamW_200 = splitStr[3],
                                BeamW_250 = splitStr[4],
                                BeamW_300 = splitStr[5],
                                BeamW_350 = splitStr[6],
                                BeamW_400 = splitStr[7],
                                BeamW_450 = splitStr[8],
                                BeamW_500 = splitStr[9],
                                BeamW_550 = splitStr[10],
                                BeamW_600 = splitStr[11],
                                BeamW_650 = splitStr[12],
                                BeamW_700 = splitStr[13],
                            };
                        }

                        // The fourth block, the first "down" block, goes into secbeamDownStr1.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_150 = splitStr[1],
                                BeamW_180 = splitStr[2],
                                BeamW_200 = splitStr[3],
                                BeamW_250 = splitStr[4],
                                BeamW_300 = splitStr[5],
                                BeamW_350 = splitStr[6],
                                BeamW_400 = splitStr[7],
                                BeamW_450 = splitStr[8],
                                BeamW_500 = splitStr[9],
                                BeamW_550 = splitStr[10],
                                BeamW_600 = splitStr[11],
                                BeamW_650 = splitStr[12],
                                BeamW_700 = splitStr[13],
                            };
                            secbeamDownStr1.Add(IdArea);
                        }

                        // The fifth block is consumed without storing any rows.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_150 = splitStr[1],
                                BeamW_180 = splitStr[2],
                                BeamW_200 = splitStr[3],
                                BeamW_250 = splitStr[4],
                                BeamW_300 = splitStr[5],
                                BeamW_350 = splitStr[6],
                                BeamW_400 = splitStr[7],
                                BeamW_450 = splitStr[8],
                                BeamW_500 = splitStr[9],
                                BeamW_550 = splitStr[10],
                                BeamW_600 = splitStr[11],
                                BeamW_650 = splitStr[12],
                                BeamW_700 = splitStr[13],
                            };
                        }

                        // The sixth block is consumed without storing any rows.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_150 = splitStr[1],
                                BeamW_180 = splitStr[2],
                                BeamW_200 = splitStr[3],
                                BeamW_250 = splitStr[4],
                                BeamW_300 = splitStr[5],
                                BeamW_350 = splitStr[6],
                                BeamW_400 = splitStr[7],
                                BeamW_450 = splitStr[8],
                                BeamW_500 = splitStr[9],
                                BeamW_550 = splitStr[10],
                                BeamW_600 = splitStr[11],
                                BeamW_650 = splitStr[12],
                                BeamW_700 = splitStr[13],
                            };
                        }

                        // Closes only a reader this method opened.
                        if (state == true)
                            SimData.Close();
                    }
                }
                catch
                {
                    // Parse and end-of-stream errors in the fallback are swallowed here; rows
                    // already added stay in the lists.
                    if (state == true)
                        SimData.Close();

                }
            }
            else
            {
                // Main path for an existing ".set" file and for every csv or beamset path. For csv
                // and beamset, File.Exists is not checked, so a missing file throws from the
                // StreamReader constructor.
                bool state = false;
                if (SimData == null)
                {
                    SimData = new StreamReader(_userPath, Encoding.Default);
                    state = true;
                }

                try
                {
                    // In csv or beamset framing, the header line is discarded and the flags come
                    // from the second line.
                    string str = SimData.ReadLine();
                    if (setType == 1 || setType == 2)
                    {
                        str = SimData.ReadLine();
                    }
                    string[] splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // This layout carries only two flags, boo_Num4 and boo_Num5; boo_Num1 to
                    // boo_Num3 keep whatever values they already had.
                    boo_Num4 = Convert.ToBoolean(splitStr[0]);
                    boo_Num5 = Convert.ToBoolean(splitStr[1]);


                    // The third field picks the row width, defaulting to "0" (12 columns) when the
                    // line has only two fields.
                    string boo_Num7 = "0";
                    if (splitStr.Length > 2)
                        boo_Num7 = splitStr[2];

                    if (boo_Num7 == "0")
                    {
                        // The count line gives the row count for each of the two blocks.
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // With tabCount = 3 in csv framing, the file is 1 header + 1 flag line + 1
                        // count line + 2 × (2 + 3) = 13 lines. In ".set" framing it is 1 + 1 + 2 ×
                        // 3 = 8 lines.
                        int tabCount = Convert.ToInt32(splitStr[0]);

                        // Skips the two framing lines before the up block.
                        if (setType == 1 || setType == 2)
                        {
                            str = SimData.ReadLine();
                            str = SimData.ReadLine();
                        }
                        // First block goes into secbeamUpStr1, with ReinData plus eleven width
                        // cells.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_200 = splitStr[1],
                                BeamW_250 = splitStr[2],
                                BeamW_300 = splitStr[3],
                                BeamW_350 = splitStr[4],
                                BeamW_400 = splitStr[5],
                                BeamW_450 = splitStr[6],
                                BeamW_500 = splitStr[7],
                                BeamW_550 = splitStr[8],
                                BeamW_600 = splitStr[9],
                                BeamW_650 = splitStr[10],
                                BeamW_700 = splitStr[11],
                            };
                            secbeamUpStr1.Add(IdArea);
                        }

                        // Skips the two framing lines before the down block.
                        if (setType == 1 || setType == 2)
                        {
                            str = SimData.ReadLine();
                            str = SimData.ReadLine();
                        }

                        // Second block goes into secbeamDownStr1. These lists are appended to, not
                        // cleared, so repeat calls add duplicates.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_200 = splitStr[1],
                                BeamW_250 = splitStr[2],
                                BeamW_300 = splitStr[3],
                                BeamW_350 = splitStr[4],
                                BeamW_400 = splitStr[5],
                                BeamW_450 = splitStr[6],
                                BeamW_500 = splitStr[7],
                                BeamW_550 = splitStr[8],
                                BeamW_600 = splitStr[9],
                                BeamW_650 = splitStr[10],
                                BeamW_700 = splitStr[11],
                            };
                            secbeamDownStr1.Add(IdArea);
                        }

                        // On success, closes only a reader opened here; a passed-in reader stays
                        // after the second block.
                        if (state == true)
                            SimData.Close();
                    }
                    else if (boo_Num7 == "1")
                    {
                        // The 14-column variant keeps the same two-block order.
                        str = SimData.ReadLine();
                        splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        int tabCount = Convert.ToInt32(splitStr[0]);

                        // Skips the two framing lines before the up block.
                        if (setType == 1 || setType == 2)
                        {
                            str = SimData.ReadLine();
                            str = SimData.ReadLine();
                        }
                        // First block goes into secbeamUpStr1; each row needs 14 non-empty fields.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_150 = splitStr[1],
                                BeamW_180 = splitStr[2],
                                BeamW_200 = splitStr[3],
                                BeamW_250 = splitStr[4],
                                BeamW_300 = splitStr[5],
                                BeamW_350 = splitStr[6],
                                BeamW_400 = splitStr[7],
                                BeamW_450 = splitStr[8],
                                BeamW_500 = splitStr[9],
                                BeamW_550 = splitStr[10],
                                BeamW_600 = splitStr[11],
                                BeamW_650 = splitStr[12],
                                BeamW_700 = splitStr[13],
                            };
                            secbeamUpStr1.Add(IdArea);
                        }

                        // Skips the two framing lines before the down block.
                        if (setType == 1 || setType == 2)
                        {
                            str = SimData.ReadLine();
                            str = SimData.ReadLine();
                        }

                        // Second block goes into secbeamDownStr1 with the 150-to-700 column
                        // mapping.
                        for (int i = 0; i < tabCount; i++)
                        {
                            str = SimData.ReadLine();
                            splitStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            BeamStr IdArea = new BeamStr
                            {
                                ReinData = Convert.ToInt32(splitStr[0]),
                                BeamW_150 = splitStr[1],
                                BeamW_180 = splitStr[2],
                                BeamW_200 = splitStr[3],
                                BeamW_250 = splitStr[4],
                                BeamW_300 = splitStr[5],
                                BeamW_350 = splitStr[6],
                                BeamW_400 = splitStr[7],
                                BeamW_450 = splitStr[8],
                                BeamW_500 = splitStr[9],
                                BeamW_550 = splitStr[10],
                                BeamW_600 = splitStr[11],
                                BeamW_650 = splitStr[12],
                                BeamW_700 = splitStr[13],
                            };
                            secbeamDownStr1.Add(IdArea);

                        }

                        // Closes only a reader this method opened.
                        if (state == true)
                            SimData.Close();
                    }
                }
                catch
                {
                    // Any parse, index or null-line error stops reading without rethrowing. The
                    // only cleanup is closing a reader this method opened.
                    if (state == true)
                        SimData.Close();

                }
            }
        }
    }
}
