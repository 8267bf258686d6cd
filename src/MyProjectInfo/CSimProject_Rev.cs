/*
 * Holds the project-wide state of a Revit shear-wall and beam drawing model (floors, nodes, axes,
 * sections and categories) and fills the ElementId and FamilySymbol fields that drawing code uses
 * to place family instances. Family symbols are found either by scanning the open document for
 * exact names or by loading family files from the Familys_Rev folder under SoftPath. SoftPath is
 * resolved once from the ExternalCommandData given to the constructor and then cached. The
 * wall-member loaders walk Floor_Rev and each floor's WallMember_Rev, pick one family per member
 * type, and load each distinct family once per call inside a single transaction. The beam loader
 * keeps its seven symbols in a caller-owned list so later calls can reuse them, and MyWinPro must
 * be assigned before FamilyLoading_Rev, FamilyLoaing_Member_Detail or a first FamilyLoaing_Beam
 * call, since they report progress through it.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using System.Collections.Generic;
using Autodesk.Revit.UI.Selection;
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Windows.Controls;
using Forms = System.Windows.Forms;
using Xaml = System.Windows.Markup.XamlReader;

namespace MyProjectInfo
{
    public partial class CSimProject_Rev
    {
        /// <summary>
        /// Set only by the constructor that takes it, and passed to GetBIMIPath on the first read
        /// of SoftPath. FamilyLoaing_Beam has a parameter with the same name that hides this field
        /// inside that method.
        /// </summary>
        private ExternalCommandData CommandData;
        public CSimTotalInfo_Rev TotalInfo;
        public CSimNode_Rev[] Node;//节点
        public int NodeNum;
        public CSimFloor_Rev[] Floor;//楼层
        public int FloorNum;
        public CSimPlateType_Rev[] PlateType;//板厚
        public int ModelId_Rev;
        /// <summary>
        /// The wall loaders read this array from index 1 to FloorNum_Rev inclusive, so it needs at
        /// least FloorNum_Rev + 1 slots, and those loops never visit slot 0.
        /// </summary>
        public CSimFloor_Rev[] Floor_Rev;//楼层
        /// <summary>
        /// Inclusive upper bound of the floor loops. At zero or below, the wall loaders skip
        /// straight to loading their fixed families.
        /// </summary>
        public int FloorNum_Rev;
        public CSimNode_Rev[] Node_Rev;//节点
        public int NodeNum_Rev;
        public CSimAxis_Rev[] Axis_Rev; // 轴线数组
        public int AxisNum_Rev;
        public string SoftPath
        {
            get
            {
                // The value is cached after the first successful read, so GetBIMIPath runs once
                // per instance; if it returns null, softPath stays null and the next read calls it
                // again.
                if (softPath == null)
                {
                    softPath = MyFunction.Function.GetBIMIPath(CommandData);
                    return softPath;
                }
                else
                {
                    return softPath;
                }  
            }
        }
        private string softPath = null;
        /// <summary>
        /// Single-symbol ids, each set by FamilyLoading_Rev's name scan or by one of the loaders
        /// below, whichever ran last; FZ and TEXT are set only by FamilyLoaing_Member_Detail.
        /// </summary>
        public ElementId FamilySymId_FZ;
        public ElementId FamilySymId_TK;
        public ElementId FamilySymId_SHADE;
        public ElementId FamilySymId_COMWALL;
        public ElementId FamilySymId_TEXT;
        public ElementId FamilySymId_MEMBERTAG;
        public ElementId FamilySymId_COMWALLTAG;
        /// <summary>
        /// Indexed by shape slot: 0 L字形, 1 一字形, 2 T字形, 3 T字形+端柱, 4 类F字形, 5 F字形, 6 Z字形, 7 十字形. Only
        /// slots 0 to 7 are written. FamilySymId_P_Mi holds the (镜像) variants and is filled only at
        /// slots 4, 5 and 6.
        /// </summary>
        public ElementId[] FamilySymId_P;
        public ElementId[] FamilySymId_P_Mi;
        public ElementId[] FamilySymId_DB;
        public ElementId[] FamilySymId_DF;
        /// <summary>
        /// Beam symbols in the order FamilyLoaing_Beam loads them; Fs1 to Fs7 match indexes 0 to 6
        /// of the caller's cached list.
        /// </summary>
        public FamilySymbol Fs1;
        public FamilySymbol Fs2;
        public FamilySymbol Fs3;
        public FamilySymbol Fs4;
        public FamilySymbol Fs5;
        public FamilySymbol Fs6;
        public FamilySymbol Fs7;
        public List<CSimSection_Rev> BeamSection = new List<CSimSection_Rev>();
        public List<CSimNotStanSec_Rev> BeamNotStanSec = new List<CSimNotStanSec_Rev>();

        public List<CSimSection_Rev> ZuSection = new List<CSimSection_Rev>();
        public List<CSimSection_Rev> WallSection = new List<CSimSection_Rev>();
        public List<CSimEleCategory_Rev> ZuCategory = new List<CSimEleCategory_Rev>();
        public List<CSimEleCategory_Rev> BeamCategory = new List<CSimEleCategory_Rev>();
        public List<CSimEleCategory_Rev> WallCategory = new List<CSimEleCategory_Rev>();
        public MyWindows.TheWindows MyWinPro;
        public MyWindows2.TheWindows2 MyWinPro2;
        public int PlotWay = 0;//原位和平法截面注写
        public int count_i = 0;// 钢筋ID计数

        //************** 钢筋信息管理 ***************
        public List<ErrorOrWarningInfo> ImportErrorInfo = new List<ErrorOrWarningInfo>();// 记录绘制钢筋时出现的错误或警告信息（如：钢筋间距出现问题）

        //************** 生成构件 ***************
        public CSimProject_Rev()
        { }

        public CSimProject_Rev(ExternalCommandData commandData)
        {
            // Twenty slots cover the eight shape slots the loaders use. The parameterless
            // constructor leaves all four arrays null, so the methods that write into them need an
            // instance built with this constructor.
            FamilySymId_P = new ElementId[20];
            FamilySymId_P_Mi = new ElementId[20];
            FamilySymId_DB = new ElementId[20];
            FamilySymId_DF = new ElementId[20];
            CommandData = commandData;
        }
        // ================
        // 装载边缘构件平面图相关族
        // ================
        public void FamilyLoading_Rev(Document Doc)
        {
            // Shows the progress window at 100 percent for the whole scan. The scan only reads the
            // document, so no transaction is opened.
            MyWinPro.ProSet(100, true, "装载需要的Revit族......");
            // Every FamilySymbol in the document is compared by exact name. When two symbols share
            // a name, the one the collector returns later wins. A name that is not found leaves
            // its slot unchanged, which is null on a fresh instance.
            FilteredElementCollector collector = new FilteredElementCollector(Doc);
            collector = collector.OfClass(typeof(FamilySymbol));
            foreach (Element element in collector)
            {
                if (element.Name == "L字形_平面")
                {
                    FamilySymId_P[0] = element.Id;
                }

                if (element.Name == "L字形_详图_边缘构件")
                {
                    FamilySymId_DB[0] = element.Id;
                }

                if (element.Name == "L字形_详图_放样")
                {
                    FamilySymId_DF[0] = element.Id;
                }

                if (element.Name == "一字形_平面")
                {
                    FamilySymId_P[1] = element.Id;
                }

                if (element.Name == "一字形_详图_边缘构件")
                {
                    FamilySymId_DB[1] = element.Id;
                }

                if (element.Name == "一字形_详图_放样")
                {
                    FamilySymId_DF[1] = element.Id;
                }

                if (element.Name == "T字形_平面")
                {
                    FamilySymId_P[2] = element.Id;
                }

                if (element.Name == "T字形_详图_边缘构件")
                {
                    FamilySymId_DB[2] = element.Id;
                }

                if (element.Name == "T字形_详图_放样")
                {
                    FamilySymId_DF[2] = element.Id;
                }

                if (element.Name == "T字形+端柱_平面")
                {
                    FamilySymId_P[3] = element.Id;
                }

                if (element.Name == "T字形+端柱_详图_边缘构件")
                {
                    FamilySymId_DB[3] = element.Id;
                }

                if (element.Name == "T字形+端柱_详图_放样")
                {
                    FamilySymId_DF[3] = element.Id;
                }

                if (element.Name == "类F字形_平面")
                {
                    FamilySymId_P[4] = element.Id;
                }

                // Only the 类F字形, F字形 and Z字形 plane families have mirrored variants, and each is
                // stored at the same slot index in FamilySymId_P_Mi.
                if (element.Name == "类F字形_平面(镜像)")
                {
                    FamilySymId_P_Mi[4] = element.Id;
                }

                if (element.Name == "类F字形_详图_边缘构件")
                {
                    FamilySymId_DB[4] = element.Id;
                }

                if (element.Name == "类F字形_详图_放样")
                {
                    FamilySymId_DF[4] = element.Id;
                }

                if (element.Name == "F字形_平面")
                {
                    FamilySymId_P[5] = element.Id;
                }

                if (element.Name == "F字形_平面(镜像)")
                {
                    FamilySymId_P_Mi[5] = element.Id;
                }

                if (element.Name == "F字形_详图_边缘构件")
                {
                    FamilySymId_DB[5] = element.Id;
                }

                if (element.Name == "F字形_详图_放样")
                {
                    FamilySymId_DF[5] = element.Id;
                }

                if (element.Name == "Z字形_平面")
                {
                    FamilySymId_P[6] = element.Id;
                }

                if (element.Name == "Z字形_平面(镜像)")
                {
                    FamilySymId_P_Mi[6] = element.Id;
                }

                if (element.Name == "Z字形_详图_边缘构件")
                {
                    FamilySymId_DB[6] = element.Id;
                }

                if (element.Name == "Z字形_详图_放样")
                {
                    FamilySymId_DF[6] = element.Id;
                }

                if (element.Name == "十字形_平面")
                {
                    FamilySymId_P[7] = element.Id;
                }

                if (element.Name == "十字形_详图_边缘构件")
                {
                    FamilySymId_DB[7] = element.Id;
                }

                if (element.Name == "十字形_详图_放样")
                {
                    FamilySymId_DF[7] = element.Id;
                }

                if (element.Name == "详图_图框")
                {
                    FamilySymId_TK = element.Id;
                }

                if (element.Name == "非阴影区_平面")
                {
                    FamilySymId_SHADE = element.Id;
                }

                if (element.Name == "普通墙身_平面")
                {
                    FamilySymId_COMWALL = element.Id;
                }

                if (element.Name == "普通墙身编号_平面")
                {
                    FamilySymId_COMWALLTAG = element.Id;
                }

                if (element.Name == "边缘构件编号_列表注写")
                {
                    FamilySymId_MEMBERTAG = element.Id;
                }
            }
            // Pumps pending window messages so the progress window can repaint after the scan.
            Forms.Application.DoEvents();
        }
        public void FamilyLoaing_Member_Plane(Document Doc, WALL001001 wall_001001)
        {
            // All families for this run are loaded in one transaction. If an exception leaves it
            // uncommitted, disposing it rolls back every load made here.
            using (Transaction transaction = new Transaction(Doc, "装载边缘构件平面族"))
            {
                FailureHandlingOptions failOpt = transaction.GetFailureHandlingOptions();
                // The custom preprocessor is attached to deal with failures raised while loading,
                // and SetClearAfterRollback(true) discards those failures if the transaction is
                // rolled back.
                MyClass.MyFailuresPreProcessor preproccessor = new MyClass.MyFailuresPreProcessor();
                failOpt.SetFailuresPreprocessor(preproccessor);
                failOpt.SetClearAfterRollback(true);
                transaction.SetFailureHandlingOptions(failOpt);
                transaction.Start();
                // boo_Num3 selects the family set. True loads the *_平面 families with the
                // 边缘构件编号_列表注写 tag; false loads the *_详图_边缘构件 families with the 边缘构件编号_截面注写 tag.
                if (wall_001001.boo_Num3)
                {
                    // 如果边缘构件表不带编号，那么所有编号相同构件只需要调用一次族文件
                    List<string> stNames = new List<string>();
                    // Floors and members are 1-based here and run up to FloorNum_Rev and
                    // WallMemberNum_Rev inclusive.
                    for (int Fl = 1; Fl <= FloorNum_Rev; Fl++)
                    {
                        for (int MemberNum = 1; MemberNum <= Floor_Rev[Fl].WallMemberNum_Rev; MemberNum++)
                        {
                            int nn = 0;
                            bool boo0 = false;
                            string stName = null;

                            // TypeCode picks both the family name and the shape slot nn. Several
                            // codes share a family: 1 and 4 use L字形, 3 and 5 use T字形, 6 and 7 use
                            // T字形+端柱. Any code outside 1 to 11 leaves stName null.
                            if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 1 || Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 4)
                            {
                                stName = "L字形_平面";
                                nn = 0;
                                boo0 = false;
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 2)
                            {
                                stName = "一字形_平面";
                                nn = 1;
                                boo0 = false;
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 3 || Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 5)
                            {
                                stName = "T字形_平面";
                                nn = 2;
                                boo0 = false;
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 6 || Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 7)
                            {
                                stName = "T字形+端柱_平面";
                                nn = 3;
                                boo0 = false;
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 8)
                            {
                                stName = "十字形_平面";
                                nn = 7;
                                boo0 = false;
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 9)
                            {
                                // For codes 9, 10 and 11, IfMirror selects the (镜像) family and
                                // sets boo0, which sends the id to FamilySymId_P_Mi instead of
                                // FamilySymId_P.
                                if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.IfMirror)
                                {
                                    stName = "Z字形_平面(镜像)";
                                    nn = 6;
                                    boo0 = true;
                                }
                                else
                                {
                                    stName = "Z字形_平面";
                                    nn = 6;
                                    boo0 = false;
                                }
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 10)
                            {
                                if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.IfMirror)
                                {
                                    stName = "类F字形_平面(镜像)";
                                    nn = 4;
                                    boo0 = true;
                                }
                                else
                                {
                                    stName = "类F字形_平面";
                                    nn = 4;
                                    boo0 = false;
                                }
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 11)
                            {
                                if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.IfMirror)
                                {
                                    stName = "F字形_平面(镜像)";
                                    nn = 5;
                                    boo0 = true;
                                }
                                else
                                {
                                    stName = "F字形_平面";
                                    nn = 5;
                                    boo0 = false;
                                }
                            }
                            // Linear search through the names already loaded in this call; setting
                            // ij past Count stops it at the first match, so mnn is 0 or 1.
                            // Example: members with TypeCode 1, 4 and a mirrored 9 load L字形_平面
                            // into P[0], skip the second because it has the same name, then load
                            // Z字形_平面(镜像) into P_Mi[6]. A later unmirrored 9 still loads Z字形_平面
                            // into P[6], because the names differ.
                            int mnn = 0;
                            for (int ij = 0; ij < stNames.Count; ij++)
                            {
                                if (stNames[ij] == stName)
                                {
                                    mnn++;
                                    ij = stNames.Count + 2;
                                }
                            }
                            if (mnn == 0)
                            {
                                // A null name is never added to stNames, so members with unknown
                                // codes load nothing.
                                if (stName != null)
                                {
                                    if (boo0)
                                    {
                                        FamilySymId_P_Mi[nn] = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", stName, stName).Id;
                                    }
                                    else
                                    {
                                        FamilySymId_P[nn] = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", stName, stName).Id;
                                    }
                                    stNames.Add(stName);
                                }

                            }
                        }
                    }

                    // These four fixed families are loaded once per call whatever members exist,
                    // even when there are no floors or members.
                    FamilySymId_SHADE = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "非阴影区_平面", "非阴影区_平面").Id;// 实际就是一个矩形
                    FamilySymId_COMWALL = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "普通墙身_平面", "普通墙身_平面").Id;
                    FamilySymId_MEMBERTAG = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "边缘构件编号_列表注写", "边缘构件编号_列表注写").Id;
                    FamilySymId_COMWALLTAG = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "普通墙身编号_平面", "普通墙身编号_平面").Id;
                }
                else
                {
                    // Same floor walk, TypeCode mapping and de-duplication as the branch above,
                    // but with the detail member family names. The ids go to FamilySymId_P and
                    // FamilySymId_P_Mi, the same slots the plane branch fills, so whichever branch
                    // ran last decides what those slots hold.
                    List<string> stNames = new List<string>();
                    for (int Fl = 1; Fl <= FloorNum_Rev; Fl++)
                    {
                        for (int MemberNum = 1; MemberNum <= Floor_Rev[Fl].WallMemberNum_Rev; MemberNum++)
                        {
                            int nn = 0;
                            bool boo0 = false;
                            string stName = null;

                            if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 1 || Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 4)
                            {
                                stName = "L字形_详图_边缘构件";
                                nn = 0;
                                boo0 = false;
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 2)
                            {
                                stName = "一字形_详图_边缘构件";
                                nn = 1;
                                boo0 = false;
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 3 || Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 5)
                            {
                                stName = "T字形_详图_边缘构件";
                                nn = 2;
                                boo0 = false;
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 6 || Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 7)
                            {
                                stName = "T字形+端柱_详图_边缘构件";
                                nn = 3;
                                boo0 = false;
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 8)
                            {
                                stName = "十字形_详图_边缘构件";
                                nn = 7;
                                boo0 = false;
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 9)
                            {
                                if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.IfMirror)
                                {
                                    stName = "Z字形_详图_边缘构件(镜像)";
                                    nn = 6;
                                    boo0 = true;
                                }
                                else
                                {
                                    stName = "Z字形_详图_边缘构件";
                                    nn = 6;
                                    boo0 = false;
                                }
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 10)
                            {
                                if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.IfMirror)
                                {
                                    stName = "类F字形_详图_边缘构件(镜像)";
                                    nn = 4;
                                    boo0 = true;
                                }
                                else
                                {
                                    stName = "类F字形_详图_边缘构件";
                                    nn = 4;
                                    boo0 = false;
                                }
                            }
                            else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeCode == 11)
                            {
                                if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.IfMirror)
                                {
                                    stName = "F字形_详图_边缘构件(镜像)";
                                    nn = 5;
                                    boo0 = true;
                                }
                                else
                                {
                                    stName = "F字形_详图_边缘构件";
                                    nn = 5;
                                    boo0 = false;
                                }
                            }
                            int mnn = 0;
                            for (int ij = 0; ij < stNames.Count; ij++)
                            {
                                if (stNames[ij] == stName)
                                {
                                    mnn++;
                                    ij = stNames.Count + 2;
                                }
                            }
                            if (mnn == 0)
                            {
                                if (stName != null)
                                {
                                    if (boo0)
                                    {
                                        FamilySymId_P_Mi[nn] = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", stName, stName).Id;
                                    }
                                    else
                                    {
                                        FamilySymId_P[nn] = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", stName, stName).Id;
                                    }
                                    stNames.Add(stName);
                                }
                            }
                        }
                    }

                    FamilySymId_SHADE = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "非阴影区_平面", "非阴影区_平面").Id;// 实际就是一个矩形
                    FamilySymId_COMWALL = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "普通墙身_平面", "普通墙身_平面").Id;
                    // This tag family is the only fixed load that differs from the other branch.
                    FamilySymId_MEMBERTAG = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "边缘构件编号_截面注写", "边缘构件编号_截面注写").Id;
                    FamilySymId_COMWALLTAG = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "普通墙身编号_平面", "普通墙身编号_平面").Id;
                }
                transaction.Commit();
            }
        }

        // -----------------------------------
        // 装载边缘构件相关族（需要在创建边缘构件详图前装载）
        // -----------------------------------
        public void FamilyLoaing_Member_Detail(Document Doc)
        {
            // No failures preprocessor is attached here, unlike the plane loader, so failures
            // raised by these loads get Revit's default handling.
            using (Transaction transaction = new Transaction(Doc, "装载边缘构件详图族"))
            {
                transaction.Start();
                // Keyed by the detail family name, so mirrored and unmirrored members of one shape
                // share a single load.
                List<string> stNames = new List<string>();
                for (int Fl = 1; Fl <= FloorNum_Rev; Fl++)
                {
                    for (int MemberNum = 1; MemberNum <= Floor_Rev[Fl].WallMemberNum_Rev; MemberNum++)
                    {
                        int nn = 0;
                        string stName = null;
                        string stName2 = null;
                        // 不含镜像
                        if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "L字形_平面")
                        {
                            stName = "L字形_详图_边缘构件";
                            stName2 = "L字形_详图_放样";
                            nn = 0;
                        }
                        else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "一字形_平面")
                        {
                            stName = "一字形_详图_边缘构件";
                            stName2 = "一字形_详图_放样";
                            nn = 1;
                        }
                        else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "T字形_平面")
                        {
                            stName = "T字形_详图_边缘构件";
                            stName2 = "T字形_详图_放样";
                            nn = 2;
                        }
                        else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "T字形+端柱_平面")
                        {
                            stName = "T字形+端柱_详图_边缘构件";
                            stName2 = "T字形+端柱_详图_放样";
                            nn = 3;
                        }
                        else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "十字形_平面")
                        {
                            stName = "十字形_详图_边缘构件";
                            stName2 = "十字形_详图_放样";
                            nn = 7;
                        }
                        // 含镜像
                        else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "Z字形_平面" || Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "Z字形_平面(镜像)")
                        {
                            stName = "Z字形_详图_边缘构件";
                            stName2 = "Z字形_详图_放样";
                            nn = 6;
                        }
                        else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "类F字形_平面" || Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "类F字形_平面(镜像)")
                        {
                            stName = "类F字形_详图_边缘构件";
                            stName2 = "类F字形_详图_放样";
                            nn = 4;
                        }
                        else if (Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "F字形_平面" || Floor_Rev[Fl].WallMember_Rev[MemberNum].WallMemberType.TypeName == "F字形_平面(镜像)")
                        {
                            stName = "F字形_详图_边缘构件";
                            stName2 = "F字形_详图_放样";
                            nn = 5;
                        }
                        // Same first-match search as in the plane loader; only the first member of
                        // each detail family in floor-then-member order triggers a load.
                        int mnn = 0;
                        for (int ij = 0; ij < stNames.Count; ij++)
                        {
                            if (stNames[ij] == stName)
                            {
                                mnn++;
                                ij = stNames.Count + 2;
                            }
                        }
                        if (mnn == 0)
                        {
                            // Progress is the integer percentage through the current floor's
                            // members, clamped to at least 1; it restarts on each floor and only
                            // updates when a new family is loaded. Example: member 3 of 7 gives
                            // 300 / 7 = 42, and member 1 of 200 gives 0, which is shown as 1.
                            MyWinPro.ProSet(Math.Max(100 * MemberNum / Floor_Rev[Fl].WallMemberNum_Rev, 1), true, "正在装载边缘构件相关族......");
                            // The member detail family and its 放样 family go into the same slot nn
                            // of their two arrays, so later code can pair them by slot.
                            FamilySymId_DB[nn] = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", stName, stName).Id;
                            FamilySymId_DF[nn] = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", stName2, stName2).Id;
                            stNames.Add(stName);
                            // Lets the progress window repaint between loads.
                            Forms.Application.DoEvents();
                        }

                    }
                }
                // The 详图_图框, 详图_附注信息 and 配筋文字_详图 families are loaded once per call, after the
                // member loop and whatever members exist.
                FamilySymId_TK = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "详图_图框", "详图_图框").Id;
                FamilySymId_FZ = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "详图_附注信息", "详图_附注信息").Id;
                FamilySymId_TEXT = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\剪力墙模块", "配筋文字_详图", "配筋文字_详图").Id;

                transaction.Commit();
            }
        }

        // ----------------------
        // 装载梁平法施工图相关族
        // ----------------------
        public void FamilyLoaing_Beam(Document Doc, ExternalCommandData CommandData, ref List<FamilySymbol> faSyms, string PlotStr = "")
        {
            // faSyms is a cache held by the caller. Null means load the symbols and fill it;
            // otherwise the seven symbols are taken from it by position, so a reused list needs at
            // least seven entries in load order.
            if (faSyms == null)
            {
                // The new list is assigned through ref, so the caller's variable holds the loaded
                // symbols for the next call.
                faSyms = new List<FamilySymbol>();

                using (Transaction transaction = new Transaction(Doc, "装载梁平法施工图相关族"))
				{
					transaction.Start();
					// Each symbol is added to the list right after loading, so its index matches
					// its field: Fs1 at 0 through Fs7 at 6.
					Fs1 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\梁配筋模块", "梁原位上部钢筋(3mm)", "梁原位上部钢筋(3mm)");
					faSyms.Add(Fs1);
					// Progress steps by roughly 100/6 over the first six loads (16, 33, 50, 66,
					// 83, 100), and the seventh repeats 100. PlotStr is prefixed to every message.
					MyWinPro.ProSet(16, true, PlotStr + "正在装载需要的族(1/7)......");
					// DoEvents after each step lets the progress window repaint while the loads
					// run.
					Forms.Application.DoEvents();
					Fs2 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\梁配筋模块", "梁原位下部钢筋(3mm)", "梁原位下部钢筋(3mm)");
					faSyms.Add(Fs2);
					MyWinPro.ProSet(33, true, PlotStr + "正在装载需要的族(2/7)......");
					Forms.Application.DoEvents();
					Fs3 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\梁配筋模块", "梁集中标注(3mm)", "梁集中标注(3mm)");
					faSyms.Add(Fs3);
					MyWinPro.ProSet(50, true, PlotStr + "正在装载需要的族(3/7)......");
					Forms.Application.DoEvents();
					Fs4 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\梁配筋模块", "梁原位分段标注(3mm)", "梁原位分段标注(3mm)");
					faSyms.Add(Fs4);
					MyWinPro.ProSet(66, true, PlotStr + "正在装载需要的族(4/7)......");
					Forms.Application.DoEvents();
					Fs5 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\梁配筋模块", "吊筋+附加箍筋", "吊筋+附加箍筋");
					faSyms.Add(Fs5);
					MyWinPro.ProSet(83, true, PlotStr + "正在装载需要的族(5/7)......");
					Forms.Application.DoEvents();
					Fs6 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\梁配筋模块", "钢筋弯折标识", "钢筋弯折标识");
					faSyms.Add(Fs6);
					MyWinPro.ProSet(100, true, PlotStr + "正在装载需要的族(6/7)......");
					Forms.Application.DoEvents();
					Fs7 = MyFunction.Function.LoadFamilySym(Doc, SoftPath + @"\Familys_Rev\梁配筋模块", "模型点铰标识", "模型点铰标识");
                    faSyms.Add(Fs7);
					MyWinPro.ProSet(100, true, PlotStr + "正在装载需要的族(7/7)......");
					Forms.Application.DoEvents();
					transaction.Commit();
				}

				// Runs after Commit, outside the transaction above. PLANE009001 loads its data
				// from the CommandData parameter, not the field, and that object is passed to
				// ChangFontType2 for Fs1 to Fs6; Fs7 is not passed.
				PLANE009001 plane009001 = new PLANE009001();
				plane009001.LoadData(CommandData);
				MyFunction.Function.ChangFontType2(Doc, Fs1, plane009001);
				MyFunction.Function.ChangFontType2(Doc, Fs2, plane009001);
				MyFunction.Function.ChangFontType2(Doc, Fs3, plane009001);
				MyFunction.Function.ChangFontType2(Doc, Fs4, plane009001);
				MyFunction.Function.ChangFontType2(Doc, Fs5, plane009001);
				MyFunction.Function.ChangFontType2(Doc, Fs6, plane009001);
			}
			else
			{
			    // Reuse path: no transaction is opened and ChangFontType2 is not called again.
			    // Only the Fs fields are refreshed from the cached list.
			    Fs1 = faSyms[0];
			    Fs2 = faSyms[1];
			    Fs3 = faSyms[2];
			    Fs4 = faSyms[3];
			    Fs5 = faSyms[4];
			    Fs6 = faSyms[5];              
                Fs7 = faSyms[6];
			}
        }
    }
}
