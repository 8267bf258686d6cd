/*
 * Transfers reinforcement design results from per-model result files onto the walls and columns of
 * a Revit document. ReinMappedToRev goes through the model ids gathered from the wall plot floors.
 * For each id it asks DATAInterface for a status and loads the wall file into a fresh
 * CSimProject_Rev behind a progress window. It then builds a per-floor table of levels, heights
 * and most common concrete grades and reads the matching floors, walls and columns back from
 * Revit. Result floors and Revit floors are paired by exact level, elements are paired through
 * MathCal.IfCanMapp and distance, and each chosen element gets a delimited string in its
 * "计算配筋_TORBELOR" parameter inside one transaction. ColumnReinMappedToRev repeats the column part
 * for one model on a caller-supplied project, skipping braces.
 */
using System.Collections.Generic;
using System.Linq;
using MyWindows;
using MyProjectInfo;
using MyMath;
using MyClass;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using MyDataInterface;
using System;


namespace MyFunction
{
    public static partial class Function
    {
        /// <summary>
        /// Returns one CSimTotalFloorHeight for each model whose load and Revit writes finished
        /// without an exception. A status of zero or less, 404 or above 10000 ends the whole loop
        /// and returns the models finished so far. Intensity is overwritten by each model that
        /// loads, so after several models it holds the last one's value.
        /// </summary>
        public static List<CSimTotalFloorHeight> ReinMappedToRev(Document doc, ExternalCommandData commandData, PLANE001001 plane_001001, PLANE002001 plane_002001, CSimModelRelateInfo ModelRelate, WALL001002 wall_001002, ref double Intensity)
        {
            List<CSimTotalFloorHeight> TotalFloorHeightList = new List<CSimTotalFloorHeight>();

            // Gathers the model ids of every plot floor. The loop below runs container.Content
            // times and draws one id per pass from ShowData.
            CDataContainer container = new CDataContainer();
            for (int i = 0; i < wall_001002.PlotFloorList.Count; i++)
            {
                for (int j = 0; j < wall_001002.PlotFloorList[i].ModeIdList.Count; j++)
                {
                    container.Add(wall_001002.PlotFloorList[i].ModeIdList[j]);
                }
            }

            for (int i = 0; i < container.Content; i++)
            {
                int ModeId = container.ShowData();

                CSimModelRelateInfo modelRelate = plane_001001.GetModelRelate(ModeId);
                // The path has the form RevitModelPath\RevitProName[ProData]\ID<ModeId>.wall, so
                // model 3 uses "...[ProData]\ID3.wall". The same path is handed to
                // LoadingWallInfo_Rev further down, after this status check.
                int state = DATAInterface.GetWallInfo(modelRelate, plane_001001.RevitModelPath + @"\" + plane_001001.RevitProName + @"[ProData]\" + @"ID" + ModeId.ToString() + ".wall", GetTORBELORPath(commandData));
                // The checks run in this order. Zero or less ends silently, 404 shows a network
                // message, and above 10000 shows a license dialog. Any other positive value goes
                // on to loading. Every early return hands back only the summaries of earlier ids,
                // and the ids after it are never processed.
                if (state <= 0)
                {
                    return TotalFloorHeightList;
                }
                else if (state == 404)
                {
                    System.Windows.Forms.MessageBox.Show("网络连接异常，请检查网络连接后重试！");
                    return TotalFloorHeightList;
                }
                else if (state > 10000)
                {
                    Info_Wpf info = new Info_Wpf("请登录示例软件官网购买新的授权！","授权文件无效或已过期！");
                    info.ShowDialog();
                    return TotalFloorHeightList;
                }

                // 载入剪力墙数据，进度条开始
                CSimProject_Rev MidPro = new CSimProject_Rev(commandData);
                // The progress window is sized by GetWindowRectangle and owned by the Revit main
                // window handle. It is closed on both the success path and the catch path, so any
                // new exit from the try block must also close it.
                Rectangle rectangle = GetWindowRectangle(commandData);
                MidPro.MyWinPro = new TheWindows(rectangle);
                IntPtr mainWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
                WindowWrapper revitMainWindow = new WindowWrapper(mainWindowHandle);
                MidPro.MyWinPro.Show(revitMainWindow);
                try
                {
                    // Everything below reads MidPro.Floor, FloorNum and TotalInfo after this call,
                    // so it relies on the load to fill them.
                    MidPro.LoadingWallInfo_Rev(plane_001001.RevitModelPath + @"\" + plane_001001.RevitProName + @"[ProData]\" + @"ID" + ModeId.ToString() + ".wall", ModelRelate);

                    Intensity = MidPro.TotalInfo.Intensity;

                    CSimTotalFloorHeight TFH = new CSimTotalFloorHeight();
                    TFH.ModeId = ModeId;
                    // Produces FloorNum + 1 rows. Each row up to FloorNum takes its level from
                    // Floor[m-1] and its height and grades from Floor[m]. The last row only
                    // records the top level.
                    for (int m = 1; m <= MidPro.FloorNum + 1; m++)
                    {
                        CSimFloorHeightInfo FloorHeight = new CSimFloorHeightInfo();
                        if (m <= MidPro.FloorNum)
                        {
                            if (m == 1)
                            {
                                FloorHeight.FloorIndex = "基础顶";
                            }
                            else
                            {
                                FloorHeight.FloorIndex = (m - 1).ToString();
                            }
                            // FloorLev is divided by 1000 and printed with three decimals, so 3600
                            // becomes "3.600". Floor is read at indexes 0 through FloorNum, so it
                            // must hold FloorNum + 1 entries.
                            FloorHeight.FloorLevel = (MidPro.Floor[m - 1].FloorLev / 1000.0).ToString("f3");
                            FloorHeight.FloorHeigh = MidPro.Floor[m].FloorHigh.ToString();

                            #region 统计墙体混凝土
                            // Finds the most frequent wall concrete grade Rcw on this floor.
                            // WallConcCount holds the distinct values in first-seen order, and
                            // WallConcPZ holds the matching tallies. For Rcw values 30, 35, 30 the
                            // lists become [30, 35] and [2, 1], giving "C30".
                            List<int> WallConcCount = new List<int>();
                            List<int> WallConcPZ = new List<int>();
                            for (int n = 1; n <= MidPro.Floor[m].WallNum; n++)
                            {
                                int Num = -1;
                                for (int j = 0; j < WallConcCount.Count; j++)
                                {
                                    if (MidPro.Floor[m].Wall[n].Rcw == WallConcCount[j])
                                    {
                                        Num = j;
                                        // Pushing j past the end stops the scan at the first equal
                                        // value. Values in the list are distinct, so at most one
                                        // can match.
                                        j = WallConcCount.Count + 2;
                                    }
                                }
                                if (Num >= 0)
                                {
                                    WallConcPZ[Num]++;
                                    continue;
                                }
                                WallConcCount.Add(MidPro.Floor[m].Wall[n].Rcw);
                                WallConcPZ.Add(1);
                            }
                            int MaxNum = 0;
                            int NumMax = 0;
                            for (int n = 0; n < WallConcPZ.Count; n++)
                            {
                                // The strict greater-than keeps the earliest-seen value on a tie.
                                // Grades 35 and 30 with one wall each give "C35".
                                if (WallConcPZ[n] > MaxNum)
                                {
                                    MaxNum = WallConcPZ[n];
                                    NumMax = n;
                                }
                            }
                            // A floor with no walls leaves both lists empty. It gets "-" instead
                            // of indexing into an empty list.
                            if (WallConcCount.Count > 0)
                            {
                                FloorHeight.WallConcGrade = "C" + WallConcCount[NumMax].ToString();
                            }
                            else
                            {
                                FloorHeight.WallConcGrade = "-";
                            }
                            #endregion

                            #region 统计柱子混凝土
                            // Same tally as for walls, applied to the column grade Rcc.
                            List<int> ColumnConcCount = new List<int>();
                            List<int> ColumnConcPZ = new List<int>();
                            for (int n = 1; n <= MidPro.Floor[m].ColumnNum; n++)
                            {
                                int Num = -1;
                                for (int j = 0; j < ColumnConcCount.Count; j++)
                                {
                                    if (MidPro.Floor[m].Column[n].Rcc == ColumnConcCount[j])
                                    {
                                        Num = j;
                                        j = ColumnConcCount.Count + 2;
                                    }
                                }
                                if (Num >= 0)
                                {
                                    ColumnConcPZ[Num]++;
                                    continue;
                                }
                                ColumnConcCount.Add(MidPro.Floor[m].Column[n].Rcc);
                                ColumnConcPZ.Add(1);
                            }
                            // MaxNum and NumMax are reset here. Without the reset, the wall winner
                            // could carry over into the column choice.
                            MaxNum = 0;
                            NumMax = 0;
                            for (int n = 0; n < ColumnConcPZ.Count; n++)
                            {
                                if (ColumnConcPZ[n] > MaxNum)
                                {
                                    MaxNum = ColumnConcPZ[n];
                                    NumMax = n;
                                }
                            }
                            if (ColumnConcCount.Count > 0)
                            {
                                FloorHeight.ColumnConcGrade = "C" + ColumnConcCount[NumMax].ToString();
                            }
                            else
                            {
                                FloorHeight.ColumnConcGrade = "-";
                            }
                            #endregion
                        }
                        else
                        {
                            FloorHeight.FloorIndex = m.ToString();
                            // The extra top row has no floor of its own. Its level is the top of
                            // the last floor, FloorLev plus FloorHigh, so 30000 + 3000 gives
                            // "33.000". The other fields are "-".
                            FloorHeight.FloorLevel = ((MidPro.Floor[m - 1].FloorLev + MidPro.Floor[m - 1].FloorHigh) / 1000.0).ToString("f3");
                            FloorHeight.FloorHeigh = "-";
                            FloorHeight.WallConcGrade = "-";
                            FloorHeight.ColumnConcGrade = "-";
                        }
                        TFH.FloorHeightList.Add(FloorHeight);
                        TFH.IfWall = 1;
                        TFH.IfColumn = 1;
                    }
                    // The summary is added before anything is written to Revit. If the Revit part
                    // throws, the catch removes it again by ModeId.
                    TotalFloorHeightList.Add(TFH);

                    // These three calls come before the matching below, which reads Floor_Rev and
                    // FloorNum_Rev.
                    MidPro.GetFloorInfo_Rev(doc);

                    List<int> ModeList = new List<int>();
                    ModeList.Add(ModeId);

                    MidPro.GetWallInfo_Rev(doc, ModeList, 1, true, "");

                    MidPro.GetColumnInfo_Rev(doc, ModeList, "");

                    // floorMatch maps each result floor index to the first Revit floor with
                    // exactly equal FloorLev. An unmatched floor keeps the array default 0, so its
                    // columns are matched against Revit floor 0.
                    int[] floorMatch = new int[MidPro.FloorNum + 1];
                    for (int i1 = 0; i1 <= MidPro.FloorNum; i1++)
                    {
                        for (int j1 = 0; j1 <= MidPro.FloorNum_Rev; j1++)
                        {
                            if (MidPro.Floor[i1].FloorLev == MidPro.Floor_Rev[j1].FloorLev)
                            {
                                floorMatch[i1] = j1;
                                j1 = MidPro.FloorNum_Rev + 2;
                            }
                        }
                    }

                    // floorMatch2 maps the other way, from Revit floor to result floor. There is
                    // no break, so the last equal result floor wins. An unmatched Revit floor
                    // falls back to result floor 0.
                    int[] floorMatch2 = new int[MidPro.FloorNum_Rev + 1];
                    for (int i1 = 0; i1 <= MidPro.FloorNum_Rev; i1++)
                    {
                        for (int j1 = 0; j1 <= MidPro.FloorNum; j1++)
                        {
                            if (MidPro.Floor[j1].FloorLev == MidPro.Floor_Rev[i1].FloorLev)
                            {
                                floorMatch2[i1] = j1;
                            }
                        }
                    }

                    // Every parameter write for this model shares this transaction. If an
                    // exception leaves the using block before Commit, disposing the started
                    // transaction rolls back all of this model's changes.
                    using (Transaction trans = new Transaction(doc, "配筋映射"))
                    {
                        trans.Start();

                        // Walls are driven from the Revit side. Each Revit wall on each Revit
                        // floor, starting at floor 0, looks for result walls on its paired result
                        // floor.
                        for (int i1 = 0; i1 <= MidPro.FloorNum_Rev; i1++)
                        {
                            for (int j1 = 1; j1 <= MidPro.Floor_Rev[i1].WallNum_Rev; j1++)
                            {
                                List<int> Ln = new List<int>();
                                List<double> DI = new List<double>();
                                for (int k1 = 1; k1 <= MidPro.Floor[floorMatch2[i1]].WallNum; k1++)
                                {
                                    // Candidates are the result walls that MathCal.IfCanMapp
                                    // accepts. DI stores the distance from the Revit wall's line
                                    // to the candidate's midpoint, computed with 0.001 as the
                                    // third argument.
                                    if (MathCal.IfCanMapp(MidPro.Floor[floorMatch2[i1]].Wall[k1], MidPro.Floor_Rev[i1].Wall_Rev[j1], true))
                                    {
                                        Ln.Add(k1);
                                        DI.Add(MathCal.CalDist(MidPro.Floor_Rev[i1].Wall_Rev[j1].GetLine(), MidPro.Floor[floorMatch2[i1]].Wall[k1].GetLine().GetMidPt(),0.001d));
                                    }
                                }
                                // A single candidate is used as is. Among several, the smallest
                                // distance wins.
                                if (Ln.Count == 1)
                                {
                                    int floor = floorMatch2[i1];
                                    int Nfw = Ln[0];
                                    // The value is a comma-joined positional record of eleven
                                    // fields, and field order alone identifies each value. Rsh,
                                    // Rwv and Ash are multiplied by 100 and printed with two
                                    // decimals, so 0.0025 becomes "0.25". Uc and UcMax are printed
                                    // with two decimals.
                                    string Str = MidPro.Floor[floor].Wall[Nfw].Nfw.ToString() + "," + MidPro.Floor[floor].Wall[Nfw].Rcw.ToString() + "," + MidPro.Floor[floor].Wall[Nfw].Fy.ToString() + "," + MidPro.Floor[floor].Wall[Nfw].Fyv.ToString() + "," + MidPro.Floor[floor].Wall[Nfw].Fyw.ToString() + "," + (MidPro.Floor[floor].Wall[Nfw].Rsh * 100.0).ToString("f2") + "," + (MidPro.Floor[floor].Wall[Nfw].Rwv * 100.0).ToString("f2") + "," + MidPro.Floor[floor].Wall[Nfw].Uc.ToString("f2") + "," + MidPro.Floor[floor].Wall[Nfw].UcMax.ToString("f2") + "," + MidPro.Floor[floor].Wall[Nfw].As.ToString() + "," + (MidPro.Floor[floor].Wall[Nfw].Ash * 100.0).ToString("f2");
                                    // First throws when the element has no parameter with this
                                    // name. The outer catch then drops this model and its
                                    // uncommitted writes.
                                    MidPro.Floor_Rev[i1].Wall_Rev[j1].WallElement.GetParameters("计算配筋_TORBELOR").First().Set(Str);
                                }
                                else if (Ln.Count > 1)
                                {
                                    int floor = floorMatch2[i1];
                                    int Nfw = Ln[0];
                                    double Dist = DI[0];
                                    // Starts from candidate 0 and switches only on a strictly
                                    // smaller distance, so a tie keeps the earlier candidate.
                                    for (int k1 = 1; k1 < Ln.Count; k1++)
                                    {
                                        if (DI[k1] < Dist)
                                        {
                                            Dist = DI[k1];
                                            Nfw = Ln[k1];
                                        }
                                    }
                                    string Str = MidPro.Floor[floor].Wall[Nfw].Nfw.ToString() + "," + MidPro.Floor[floor].Wall[Nfw].Rcw.ToString() + "," + MidPro.Floor[floor].Wall[Nfw].Fy.ToString() + "," + MidPro.Floor[floor].Wall[Nfw].Fyv.ToString() + "," + MidPro.Floor[floor].Wall[Nfw].Fyw.ToString() + "," + (MidPro.Floor[floor].Wall[Nfw].Rsh * 100.0).ToString("f2") + "," + (MidPro.Floor[floor].Wall[Nfw].Rwv * 100.0).ToString("f2") + "," + MidPro.Floor[floor].Wall[Nfw].Uc.ToString("f2") + "," + MidPro.Floor[floor].Wall[Nfw].UcMax.ToString("f2") + "," + MidPro.Floor[floor].Wall[Nfw].As.ToString() + "," + (MidPro.Floor[floor].Wall[Nfw].Ash * 100.0).ToString("f2");
                                    MidPro.Floor_Rev[i1].Wall_Rev[j1].WallElement.GetParameters("计算配筋_TORBELOR").First().Set(Str);
                                }
                                else
                                {
                                    // With no candidate, the record of wall 1 on result floor 1 is
                                    // written. Every Revit wall this loop visits receives some
                                    // value.
                                    string Str = MidPro.Floor[1].Wall[1].Nfw.ToString() + "," + MidPro.Floor[1].Wall[1].Rcw.ToString() + "," + MidPro.Floor[1].Wall[1].Fy.ToString() + "," + MidPro.Floor[1].Wall[1].Fyv.ToString() + "," + MidPro.Floor[1].Wall[1].Fyw.ToString() + "," + (MidPro.Floor[1].Wall[1].Rsh * 100.0).ToString("f2") + "," + (MidPro.Floor[1].Wall[1].Rwv * 100.0).ToString("f2") + "," + MidPro.Floor[1].Wall[1].Uc.ToString("f2") + "," + MidPro.Floor[1].Wall[1].UcMax.ToString("f2") + "," + MidPro.Floor[1].Wall[1].As.ToString() + "," + (MidPro.Floor[1].Wall[1].Ash * 100.0).ToString("f2");
                                    MidPro.Floor_Rev[i1].Wall_Rev[j1].WallElement.GetParameters("计算配筋_TORBELOR").First().Set(Str);
                                }
                            }
                        }

                        // Columns run the other way: each result column on result floors 1 to
                        // FloorNum looks for Revit columns on its paired Revit floor. Distance is
                        // measured point to point.
                        for (int i1 = 1; i1 <= MidPro.FloorNum; i1++)
                        {
                            for (int j1 = 1; j1 <= MidPro.Floor[i1].ColumnNum; j1++)
                            {
                                List<int> Cn = new List<int>();
                                List<double> DI = new List<double>();
                                for (int k1 = 1; k1 <= MidPro.Floor_Rev[floorMatch[i1]].ColumnNum_Rev; k1++)
                                {
                                    if (MathCal.IfCanMapp(MidPro.Floor[i1].Column[j1], MidPro.Floor_Rev[floorMatch[i1]].Column_Rev[k1], true))
                                    {
                                        Cn.Add(k1);
                                        DI.Add(MathCal.CalDist(MidPro.Floor_Rev[floorMatch[i1]].Column_Rev[k1].GetPt(), MidPro.Floor[i1].Column[j1].GetPt()));
                                    }
                                }
                                // A result column with no candidate writes nothing. If two result
                                // columns choose the same Revit column, the later one overwrites
                                // the earlier value.
                                if (Cn.Count == 1)
                                {
                                    // Comma-joined record of fourteen fields. Only Rsv is scaled
                                    // by 100 and printed with two decimals, and Uc and UcMax use
                                    // two decimals.
                                    string Str = MidPro.Floor[i1].Column[j1].Nfc.ToString() + "," + MidPro.Floor[i1].Column[j1].Rcc.ToString() + "," + MidPro.Floor[i1].Column[j1].Fy.ToString() + "," + MidPro.Floor[i1].Column[j1].Fyv.ToString() + "," + MidPro.Floor[i1].Column[j1].Rs.ToString() + "," + (MidPro.Floor[i1].Column[j1].Rsv * 100.0).ToString("f2") + "," + MidPro.Floor[i1].Column[j1].Asc.ToString() + "," + MidPro.Floor[i1].Column[j1].Uc.ToString("f2") + "," + MidPro.Floor[i1].Column[j1].UcMax.ToString("f2") + "," + MidPro.Floor[i1].Column[j1].Asx.ToString() + "," + MidPro.Floor[i1].Column[j1].Asy.ToString() + "," + MidPro.Floor[i1].Column[j1].Asv.ToString() + "," + MidPro.Floor[i1].Column[j1].Asv0.ToString() + "," + MidPro.Floor[i1].Column[j1].Asvj.ToString();
                                    MidPro.Floor_Rev[floorMatch[i1]].Column_Rev[Cn[0]].ColumnElement.GetParameters("计算配筋_TORBELOR").First().Set(Str);
                                }
                                else if (Cn.Count > 1)
                                {
                                    // CN indexes into Cn and DI, not into the Revit column list.
                                    // The element written is Column_Rev[Cn[CN]].
                                    int CN = 0;
                                    double Dist = DI[0];
                                    for (int k1 = 1; k1 < Cn.Count; k1++)
                                    {
                                        if (DI[k1] < Dist)
                                        {
                                            Dist = DI[k1];
                                            CN = k1;
                                        }
                                    }
                                    string Str = MidPro.Floor[i1].Column[j1].Nfc.ToString() + "," + MidPro.Floor[i1].Column[j1].Rcc.ToString() + "," + MidPro.Floor[i1].Column[j1].Fy.ToString() + "," + MidPro.Floor[i1].Column[j1].Fyv.ToString() + "," + MidPro.Floor[i1].Column[j1].Rs.ToString() + "," + (MidPro.Floor[i1].Column[j1].Rsv * 100.0).ToString("f2") + "," + MidPro.Floor[i1].Column[j1].Asc.ToString() + "," + MidPro.Floor[i1].Column[j1].Uc.ToString("f2") + "," + MidPro.Floor[i1].Column[j1].UcMax.ToString("f2") + "," + MidPro.Floor[i1].Column[j1].Asx.ToString() + "," + MidPro.Floor[i1].Column[j1].Asy.ToString() + "," + MidPro.Floor[i1].Column[j1].Asv.ToString() + "," + MidPro.Floor[i1].Column[j1].Asv0.ToString() + "," + MidPro.Floor[i1].Column[j1].Asvj.ToString();
                                    MidPro.Floor_Rev[floorMatch[i1]].Column_Rev[Cn[CN]].ColumnElement.GetParameters("计算配筋_TORBELOR").First().Set(Str);
                                }
                            }
                        }

                        // Commit comes after both loops. A failing column write therefore also
                        // discards this model's wall writes.
                        trans.Commit();
                    }

                    MidPro.MyWinPro.Close();
                }
                catch
                {
                    // Any exception in loading, reading Revit or writing lands here. The window is
                    // closed, the using block has already rolled back the transaction, and the
                    // loop moves on to the next id.
                    MidPro.MyWinPro.Close();
                    // Removes every summary with this id. If the container yielded the same id
                    // twice, an earlier successful summary for it is dropped as well.
                    TotalFloorHeightList.RemoveAll(o => o.ModeId == ModeId);
                }
            }
            // Reached when every id has been handled. The list holds summaries only for models
            // that completed.
            return TotalFloorHeightList;
        }

        /// <summary>
        /// Maps column results for a single model into the given MidPro and returns the data query
        /// status. A value from 1 to 99 means the columns were mapped; a failure while loading or
        /// mapping them returns 0. 404 is a network error and above 10000 a license error. Zero or
        /// less returns without any message.
        /// </summary>
        public static int ColumnReinMappedToRev(Document doc, ExternalCommandData commandData, ref CSimProject_Rev MidPro, PLANE001001 plane_001001, CSimModelRelateInfo ModelRelate,int ModeId)
        {
            int i = 0;
            
            int Model = ModeId;
            CSimModelRelateInfo modelRelate = plane_001001.GetModelRelate(Model);
            // Reads the status for the ".Col" file of this model. The third argument is
            // MidPro.SoftPath, so the caller's MidPro must already carry it.
            i=DATAInterface.GetColumnInfo(modelRelate, plane_001001.RevitModelPath + @"\" + plane_001001.RevitProName + @"[ProData]\" + @"ID" + Model.ToString() + ".Col", MidPro.SoftPath);
            
            // Only statuses 1 to 99 load and map. Any other value from 100 to 10000 except 404 is
            // returned unchanged with nothing done.
            if (i > 0 && i < 100)
            {
                // The new progress window replaces whatever window MidPro held. MidPro is passed
                // by ref, so the loaded floors and columns stay on the caller's object after
                // return.
                Rectangle rectangle = GetWindowRectangle(commandData);
                MidPro.MyWinPro = new TheWindows(rectangle);
                IntPtr mainWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
                WindowWrapper revitMainWindow = new WindowWrapper(mainWindowHandle);
                MidPro.MyWinPro.Show(revitMainWindow);
                try
                {
                    // Loads with the ModelRelate argument. The relate info fetched above is used
                    // only for the status query.
                    MidPro.LoadingColumnInfo_Rev(plane_001001.RevitModelPath + @"\" + plane_001001.RevitProName + @"[ProData]\" + @"ID" + Model.ToString() + ".Col", ModelRelate);

                    MidPro.GetFloorInfo_Rev(doc);
                    List<int> ModeList = new List<int>();
                    ModeList.Add(Model);
                    MidPro.GetColumnInfo_Rev(doc, ModeList, "");

                    // Same first-match level pairing as in ReinMappedToRev. A result floor without
                    // an equal Revit level falls back to Revit floor 0.
                    int[] floorMatch = new int[MidPro.FloorNum + 1];
                    for (int i1 = 0; i1 <= MidPro.FloorNum; i1++)
                    {
                        for (int j1 = 0; j1 <= MidPro.FloorNum_Rev; j1++)
                        {
                            if (MidPro.Floor[i1].FloorLev == MidPro.Floor_Rev[j1].FloorLev)
                            {
                                floorMatch[i1] = j1;
                                j1 = MidPro.FloorNum_Rev + 2;
                            }
                        }
                    }

                    using (Transaction trans = new Transaction(doc, "配筋映射"))
                    {
                        trans.Start();

                        for (int i1 = 1; i1 <= MidPro.FloorNum; i1++)
                        {
                            for (int j1 = 1; j1 <= MidPro.Floor[i1].ColumnNum; j1++)//实际模型
                            {
                                List<int> Cn = new List<int>();
                                List<double> DI = new List<double>();
                                for (int k1 = 1; k1 <= MidPro.Floor_Rev[floorMatch[i1]].ColumnNum_Rev; k1++)//算量模型
                                {
                                    // Revit columns with IfBrace other than 0 are never
                                    // candidates, so their parameter is left as it was.
                                    if (MidPro.Floor_Rev[floorMatch[i1]].Column_Rev[k1].IfBrace == 0)
                                    {
                                        if (MathCal.IfCanMapp(MidPro.Floor[i1].Column[j1], MidPro.Floor_Rev[floorMatch[i1]].Column_Rev[k1], true))
                                        {
                                            Cn.Add(k1);//算量模型Id
                                            DI.Add(MathCal.CalDist(MidPro.Floor_Rev[floorMatch[i1]].Column_Rev[k1].GetPt(), MidPro.Floor[i1].Column[j1].GetPt()));
                                        }
                                    }
                                    
                                }
                                if (Cn.Count == 1)
                                {
                                    // Semicolon-joined record of seventeen fields. Uc and UcMax
                                    // are printed with two decimals and the rest with plain
                                    // ToString. Unlike ReinMappedToRev, it carries ZuMaterial,
                                    // ZuStrType, v and ColumnFloorType and has no Rsv.
                                    string Str = MidPro.Floor[i1].Column[j1].Nfc.ToString() + ";" + MidPro.Floor[i1].Column[j1].ZuMaterial.ToString() + ";" + MidPro.Floor[i1].Column[j1].ZuStrType.ToString() + ";" + MidPro.Floor[i1].Column[j1].Fy.ToString() + ";" + MidPro.Floor[i1].Column[j1].Fyv.ToString() + ";" + MidPro.Floor[i1].Column[j1].Rcc.ToString() + ";" + MidPro.Floor[i1].Column[j1].Uc.ToString("f2") + ";" + MidPro.Floor[i1].Column[j1].UcMax.ToString("f2") + ";" + MidPro.Floor[i1].Column[j1].Asc.ToString() + ";" + MidPro.Floor[i1].Column[j1].Asx.ToString() + ";" + MidPro.Floor[i1].Column[j1].Asy.ToString() + ";" + MidPro.Floor[i1].Column[j1].Rs.ToString() + ";" + MidPro.Floor[i1].Column[j1].Asv.ToString() + ";" + MidPro.Floor[i1].Column[j1].Asv0.ToString() + ";" + MidPro.Floor[i1].Column[j1].Asvj.ToString()+";"+MidPro.Floor[i1].Column[j1].v.ToString()+";"+ MidPro.Floor[i1].Column[j1].ColumnFloorType.ToString();
                                    // A failure here has no local catch. It reaches the outer
                                    // catch, which returns 0, and the uncommitted transaction
                                    // drops every column written in this call.
                                    MidPro.Floor_Rev[floorMatch[i1]].Column_Rev[Cn[0]].ColumnElement.GetParameters("计算配筋_TORBELOR").First().Set(Str);
                                }
                                else if (Cn.Count > 1)
                                {
                                    int CN = 0;
                                    double Dist = DI[0];
                                    for (int k1 = 1; k1 < Cn.Count; k1++)
                                    {
                                        if (DI[k1] < Dist)
                                        {
                                            Dist = DI[k1];
                                            CN = k1;
                                        }
                                    }
                                    // In the several-candidate case a failed write is swallowed
                                    // and the loop goes on. The commit below can still save the
                                    // other columns.
                                    try
                                    {
                                        string Str = MidPro.Floor[i1].Column[j1].Nfc.ToString() + ";" + MidPro.Floor[i1].Column[j1].ZuMaterial.ToString() + ";" + MidPro.Floor[i1].Column[j1].ZuStrType.ToString() + ";" + MidPro.Floor[i1].Column[j1].Fy.ToString() + ";" + MidPro.Floor[i1].Column[j1].Fyv.ToString() + ";" + MidPro.Floor[i1].Column[j1].Rcc.ToString() + ";" + MidPro.Floor[i1].Column[j1].Uc.ToString("f2") + ";" + MidPro.Floor[i1].Column[j1].UcMax.ToString("f2") + ";" + MidPro.Floor[i1].Column[j1].Asc.ToString() + ";" + MidPro.Floor[i1].Column[j1].Asx.ToString() + ";" + MidPro.Floor[i1].Column[j1].Asy.ToString() + ";" + MidPro.Floor[i1].Column[j1].Rs.ToString() + ";" + MidPro.Floor[i1].Column[j1].Asv.ToString() + ";" + MidPro.Floor[i1].Column[j1].Asv0.ToString() + ";" + MidPro.Floor[i1].Column[j1].Asvj.ToString() + ";" + MidPro.Floor[i1].Column[j1].v.ToString() + ";" + MidPro.Floor[i1].Column[j1].ColumnFloorType.ToString();
                                        MidPro.Floor_Rev[floorMatch[i1]].Column_Rev[Cn[CN]].ColumnElement.GetParameters("计算配筋_TORBELOR").First().Set(Str);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                        }

                        trans.Commit();
                    }
               
                    MidPro.MyWinPro.Close();
                }
                catch
                {
                    MidPro.MyWinPro.Close();
                    // Forcing 0 lets the caller tell a load or mapping failure apart from the 1 to
                    // 99 success range.
                    i = 0;
                }
            }
            else if (i == 404)
            {
                // This branch closes the window already on MidPro, since none was created here.
                // The caller must have set MidPro.MyWinPro, or Close on a null window throws.
                MidPro.MyWinPro.Close();
                System.Windows.Forms.MessageBox.Show("网络连接异常，请检查网络连接后重试！");
            }
            else if (i > 10000)
            {
                MidPro.MyWinPro.Close();
                Info_Wpf info = new Info_Wpf("请登录示例软件官网购买新的授权！", "授权文件无效或已过期！");
                info.ShowDialog();
            }
            // Returns 1 to 99 on success and 0 when loading or mapping threw. Otherwise it returns
            // the raw status, including 404, values above 10000 and values of zero or less.
            return i;
        }
    }
}
