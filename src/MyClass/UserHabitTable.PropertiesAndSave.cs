/*
 * Holds beam reinforcement settings for a Revit add-in and writes them to comma-separated settings
 * files. The eleven boo_Num properties wrap private flags and raise PropertyChanged on every set,
 * so a bound view can follow them. The ObservableCollection<BeamStr> fields hold tables of rows,
 * each keyed by beam width. SaveData and SecSaveData share one layout: an optional instruction
 * line, a header line of flags ending with a version, one row count, then each table's rows of
 * ReinData followed by thirteen width columns. Both either open and close their own file in the
 * folder from Function.GetBIMIPath, or append to a StreamWriter the caller supplies and must
 * close.
 */
using System.Text;
using System.IO;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Collections.ObjectModel;
using System.ComponentModel;
using MyFunction;
namespace MyClass
{
    public partial class UserHabitTable:INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by each boo_Num setter with the property's name as a literal string. If a
        /// property is renamed, that string must change too, or bound views stop refreshing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Backing flags for boo_Num1 to boo_Num11; only 1, 4 and 6 start true. Writing these
        /// fields directly skips PropertyChanged, so any change a bound view should see must go
        /// through the properties.
        /// </summary>
        private bool boo_num1 = true;
        private bool boo_num2 = false;
        private bool boo_num3 = false;
        private bool boo_num4 = true;
        private bool boo_num5 = false;
        private bool boo_num6 = true;
        private bool boo_num7 = false;
        private bool boo_num8 = false;
        private bool boo_num9 = false;
        private bool boo_num10 = false;
        private bool boo_num11 = false;

        //表一
        public bool boo_Num1
        {
            get { return boo_num1; }
            // The setter stores the value, then raises PropertyChanged even when the value did not
            // change. The null check skips the event when nothing has subscribed. All eleven
            // properties follow this same pattern.
            set { boo_num1 = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("boo_Num1"));
                }
            }
        }
        //表二
        public bool boo_Num2
        {
            get { return boo_num2; }
            set { boo_num2 = value;
                if (PropertyChanged != null) {
                    this.PropertyChanged(this,new PropertyChangedEventArgs("boo_Num2"));
                }
            }
        }
        //表三
        public bool boo_Num3
        {
            get { return boo_num3; }
            set { boo_num3 = value;
                if (PropertyChanged != null) {
                    this.PropertyChanged(this,new PropertyChangedEventArgs("boo_Num3"));
                }
            }
        }
        //表四
        public bool boo_Num4
        {
            get { return boo_num4; }
            set { boo_num4 = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("boo_Num4"));
                }
            }
        }
        //表五
        public bool boo_Num5
        {
            get { return boo_num5; }
            set { boo_num5 = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("boo_Num5"));
                }
            }
        }
        //表六
        public bool boo_Num6
        {
            // Only boo_Num1 to boo_Num5 reach SaveData, and only boo_Num4 and boo_Num5 reach
            // SecSaveData. boo_Num6 to boo_Num11 are not written by either method here.
            get { return boo_num6; }
            set { boo_num6 = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("boo_Num6"));
                }
            }
        }
        //表七
        public bool boo_Num7
        {
            get { return boo_num7; }
            set { boo_num7 = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("boo_Num7"));
                }
            }
        }
        //表八
        public bool boo_Num8 { 
            get { return boo_num8; }
            set {
                boo_num8 = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("boo_Num8"));
                }
            }
        }
        //表九
        public bool boo_Num9
        {
            get { return boo_num9; }
            set
            {
                boo_num9 = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("boo_Num9"));
                }
            }
        }
        //表十
        public bool boo_Num10
        {
            get { return boo_num10; }
            set
            {
                boo_num10 = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("boo_Num10"));
                }
            }
        }
        //表十一
        public bool boo_Num11
        {
            get { return boo_num11; }
            set
            {
                boo_num11 = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("boo_Num11"));
                }
            }
        }

        /// <summary>
        /// 梁钢筋布置参数
        /// </summary>
        public bool bool1 = true;
        /// <summary>
        /// bool1 to bool4 are plain public fields with no change notification, and neither save
        /// method writes them.
        /// </summary>
        public bool bool2 = true;
        public bool bool3 = false;
        public bool bool4 = true;
    
        /// <summary>
        /// 梁上部钢筋根数拆分个数
        /// </summary>
        public ObservableCollection<BeamStr> beamUpStr1 = new ObservableCollection<BeamStr>();
        /// <summary>
        /// Each collection is one table of BeamStr rows. beamUpStr1 to beamDownStr3 are serialized
        /// by SaveData, and secbeamUpStr1 and secbeamDownStr1 by SecSaveData. An empty collection
        /// just produces no rows.
        /// </summary>
        public ObservableCollection<BeamStr> beamUpStr2 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr3 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamDownStr1 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamDownStr2 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamDownStr3 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> secbeamUpStr1 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> secbeamDownStr1 = new ObservableCollection<BeamStr>();
        /// <summary>
        /// The per-diameter upper tables from here on are not written by either save method in this
        /// file.
        /// </summary>
        public ObservableCollection<BeamStr> beamUpStr1_14 = new ObservableCollection<BeamStr>();//钢筋直径14
        public ObservableCollection<BeamStr> beamUpStr2_14 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr3_14 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr1_16 = new ObservableCollection<BeamStr>();//钢筋直径16
        public ObservableCollection<BeamStr> beamUpStr2_16 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr3_16 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr1_18 = new ObservableCollection<BeamStr>();//钢筋直径18
        public ObservableCollection<BeamStr> beamUpStr2_18 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr3_18 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr1_20 = new ObservableCollection<BeamStr>();//钢筋直径20
        public ObservableCollection<BeamStr> beamUpStr2_20 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr3_20 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr1_22 = new ObservableCollection<BeamStr>();//钢筋直径22
        public ObservableCollection<BeamStr> beamUpStr2_22 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr3_22 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr1_25 = new ObservableCollection<BeamStr>();//钢筋直径25
        public ObservableCollection<BeamStr> beamUpStr2_25 = new ObservableCollection<BeamStr>();
        public ObservableCollection<BeamStr> beamUpStr3_25 = new ObservableCollection<BeamStr>();

        /// <summary>
        /// 等级字符
        /// </summary>
        public string GradeStr = null;
        /// <summary>
        /// GradeStr defaults to "$" when no argument is given. It is only stored here; neither save
        /// method reads it.
        /// </summary>
        public UserHabitTable(string gradeStr="$")
        {
            GradeStr = gradeStr;
        }
        /// <summary>
        /// Writes the main settings file. With userPath null, the target is beam.set in the folder
        /// from Function.GetBIMIPath. Otherwise userPath is the full file name, and the output also
        /// gets instruction and caption rows. With sw supplied, the target name is computed but not
        /// used: everything is appended to sw, which stays open, so SaveData and SecSaveData can be
        /// written into one stream.
        /// </summary>
        public void SaveData(ExternalCommandData CommandData,string userPath=null,StreamWriter sw=null)
        {
            // Written as the last field of the header line, after the flags.
            string version = "1";
            string beamSetFileName = null;
            bool isClose = false;
            // When userPath is null, GetBIMIPath is called with CommandData even if sw is supplied
            // and the name goes unused.
            if (userPath == null)
            {
                beamSetFileName = Function.GetBIMIPath(CommandData) + "\\beam.set";
            }
            else
            {
                beamSetFileName = userPath;
            }
            FileStream fs = null;
            // File.Create replaces any existing file of that name, so earlier settings are
            // overwritten, not merged. isClose records that this method owns the writer and must
            // close it at the end. The text uses Encoding.Default, so a reader must decode with
            // the same encoding to read the Chinese rows.
            if (sw == null)
            {
                fs = File.Create(beamSetFileName);
                sw = new StreamWriter(fs, Encoding.Default);
                isClose = true;
            }
            // The instruction row is only emitted when userPath is given. A default beam.set and a
            // user export therefore have different line layouts, and a reader must know which kind
            // it is opening.
            if (userPath != null)
            {
                sw.Write("该表格格,式请勿做,任何修改,钢筋等级,均采用“d”,表示,不配筋采用,!!!!!表示\r\n");
            }
            sw.Write(boo_Num1.ToString() + "," + boo_Num2.ToString() + "," + boo_Num3.ToString() + "," + boo_Num4.ToString() + "," + boo_Num5.ToString() + "," + version);//后续需要改版本时可以找到insert处，即sw.Write这一行
            // bool.ToString gives "True" or "False". With the default flags the header line reads
            // True,False,False,True,False,1. Lines end with an explicit \r\n rather than
            // WriteLine.
            sw.Write("\r\n");

            //梁上部钢筋配筋表
            sw.Write(beamUpStr1.Count.ToString());
            // Only beamUpStr1's row count is written. The other five tables follow with no count
            // of their own, so this file records a single count for all six.
            sw.Write("\r\n");
            // In a userPath export, each table is preceded by a caption row and a heading row
            // naming the thirteen width columns, 150 to 700.
            if (userPath != null)
            {
                sw.Write("梁上部钢,筋配筋倾,向表——,两端均不,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int x = 0; x < beamUpStr1.Count; x++)
            {
                // One row per BeamStr: ReinData followed by BeamW_150 through BeamW_700, 14
                // comma-separated fields in all. For example, a row has 13 commas and then \r\n.
                sw.Write(beamUpStr1[x].ReinData.ToString() + "," +
                    beamUpStr1[x].BeamW_150 + "," +
                    beamUpStr1[x].BeamW_180 + "," +
                    beamUpStr1[x].BeamW_200 + "," +
                    beamUpStr1[x].BeamW_250 + "," +
                    beamUpStr1[x].BeamW_300 + "," +
                    beamUpStr1[x].BeamW_350 + "," +
                    beamUpStr1[x].BeamW_400 + "," +
                    beamUpStr1[x].BeamW_450 + "," +
                    beamUpStr1[x].BeamW_500 + "," +
                    beamUpStr1[x].BeamW_550 + "," +
                    beamUpStr1[x].BeamW_600 + "," +
                    beamUpStr1[x].BeamW_650 + "," +
                    beamUpStr1[x].BeamW_700
                     );
                sw.Write("\r\n");
            }
            if (userPath != null)
            {
                sw.Write("梁上部钢,筋配筋倾,向表——,一侧需要,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            // Same row format for beamUpStr2. In a default-path file its rows follow straight
            // after beamUpStr1's, with no separator line.
            for (int x = 0; x < beamUpStr2.Count; x++)
            {
                sw.Write(beamUpStr2[x].ReinData.ToString() + "," +
                   beamUpStr2[x].BeamW_150 + "," +
                   beamUpStr2[x].BeamW_180 + "," +
                   beamUpStr2[x].BeamW_200 + "," +
                   beamUpStr2[x].BeamW_250 + "," +
                   beamUpStr2[x].BeamW_300 + "," +
                   beamUpStr2[x].BeamW_350 + "," +
                   beamUpStr2[x].BeamW_400 + "," +
                   beamUpStr2[x].BeamW_450 + "," +
                   beamUpStr2[x].BeamW_500 + "," +
                   beamUpStr2[x].BeamW_550 + "," +
                   beamUpStr2[x].BeamW_600 + "," +
                   beamUpStr2[x].BeamW_650 + "," +
                   beamUpStr2[x].BeamW_700
                    );
                sw.Write("\r\n");
            }
            if (userPath != null)
            {
                sw.Write("梁上部钢,筋配筋倾,向表——,两侧均需,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            // Third upper table, in the same 14-field rows.
            for (int x = 0; x < beamUpStr3.Count; x++)
            {
                sw.Write(beamUpStr3[x].ReinData.ToString() + "," +
                   beamUpStr3[x].BeamW_150 + "," +
                   beamUpStr3[x].BeamW_180 + "," +
                   beamUpStr3[x].BeamW_200 + "," +
                   beamUpStr3[x].BeamW_250 + "," +
                   beamUpStr3[x].BeamW_300 + "," +
                   beamUpStr3[x].BeamW_350 + "," +
                   beamUpStr3[x].BeamW_400 + "," +
                   beamUpStr3[x].BeamW_450 + "," +
                   beamUpStr3[x].BeamW_500 + "," +
                   beamUpStr3[x].BeamW_550 + "," +
                   beamUpStr3[x].BeamW_600 + "," +
                   beamUpStr3[x].BeamW_650 + "," +
                   beamUpStr3[x].BeamW_700
                    );
                sw.Write("\r\n");
            }

            //梁下部钢筋配筋表
            if (userPath != null)
            {
                sw.Write("梁下部钢,筋配筋倾,向表——,两端均不,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            // The three lower tables follow in the same order and format as the upper ones, and
            // their row counts are not written either.
            for (int x = 0; x < beamDownStr1.Count; x++)
            {
                sw.Write(beamDownStr1[x].ReinData.ToString() + "," +
                    beamDownStr1[x].BeamW_150 + "," +
                    beamDownStr1[x].BeamW_180 + "," +
                    beamDownStr1[x].BeamW_200 + "," +
                    beamDownStr1[x].BeamW_250 + "," +
                    beamDownStr1[x].BeamW_300 + "," +
                    beamDownStr1[x].BeamW_350 + "," +
                    beamDownStr1[x].BeamW_400 + "," +
                    beamDownStr1[x].BeamW_450 + "," +
                    beamDownStr1[x].BeamW_500 + "," +
                    beamDownStr1[x].BeamW_550 + "," +
                    beamDownStr1[x].BeamW_600 + "," +
                    beamDownStr1[x].BeamW_650 + "," +
                    beamDownStr1[x].BeamW_700
                    );
                sw.Write("\r\n");
            }
            if (userPath != null)
            {
                sw.Write("梁下部钢,筋配筋倾,向表——,一侧需要,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int x = 0; x < beamDownStr2.Count; x++)
            {
                sw.Write(beamDownStr2[x].ReinData.ToString() + "," +
                    beamDownStr2[x].BeamW_150 + "," +
                    beamDownStr2[x].BeamW_180 + "," +
                    beamDownStr2[x].BeamW_200 + "," +
                    beamDownStr2[x].BeamW_250 + "," +
                    beamDownStr2[x].BeamW_300 + "," +
                    beamDownStr2[x].BeamW_350 + "," +
                    beamDownStr2[x].BeamW_400 + "," +
                    beamDownStr2[x].BeamW_450 + "," +
                    beamDownStr2[x].BeamW_500 + "," +
                    beamDownStr2[x].BeamW_550 + "," +
                    beamDownStr2[x].BeamW_600 + "," +
                    beamDownStr2[x].BeamW_650 + "," +
                    beamDownStr2[x].BeamW_700
                    );
                sw.Write("\r\n");
            }
            if (userPath != null)
            {
                sw.Write("梁下部钢,筋配筋倾,向表——,两侧均需,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            for (int x = 0; x < beamDownStr3.Count; x++)
            {
                sw.Write(beamDownStr3[x].ReinData.ToString() + "," +
                    beamDownStr3[x].BeamW_150 + "," +
                    beamDownStr3[x].BeamW_180 + "," +
                    beamDownStr3[x].BeamW_200 + "," +
                    beamDownStr3[x].BeamW_250 + "," +
                    beamDownStr3[x].BeamW_300 + "," +
                    beamDownStr3[x].BeamW_350 + "," +
                    beamDownStr3[x].BeamW_400 + "," +
                    beamDownStr3[x].BeamW_450 + "," +
                    beamDownStr3[x].BeamW_500 + "," +
                    beamDownStr3[x].BeamW_550 + "," +
                    beamDownStr3[x].BeamW_600 + "," +
                    beamDownStr3[x].BeamW_650 + "," +
                    beamDownStr3[x].BeamW_700
                    );
                sw.Write("\r\n");
            }
          
            // Closes only what this method opened. A writer supplied by the caller is neither
            // flushed nor closed here, so the caller must do that.
            if (isClose)
            {
                sw.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Follows the same steps as SaveData for a second file, beam4.set, with two tables:
        /// secbeamUpStr1, then secbeamDownStr1. The userPath and sw parameters have the same
        /// meaning as in SaveData.
        /// </summary>
        public void SecSaveData(ExternalCommandData CommandData, string userPath = null, StreamWriter sw = null)
        {
            string version = "1";
            string beamSetFileName = null;
            bool isClose = false;
            if (userPath == null)
            {
                // A null userPath again calls GetBIMIPath, even when sw is supplied.
                beamSetFileName = Function.GetBIMIPath(CommandData) + "\\beam4.set";
            }
            else
            {
                beamSetFileName = userPath;
            }
            FileStream fs = null;
            if (sw == null)
            {
                fs = File.Create(beamSetFileName);
                sw = new StreamWriter(fs, Encoding.Default);
                isClose = true;
            }
            if (userPath != null)
            {
                sw.Write("该表格格,式请勿做,任何修改,钢筋等级,均采用“d”,表示,不配筋采用,!!!!!表示\r\n");
            }
            // The header carries only boo_Num4 and boo_Num5 before the version. With the default
            // flags it reads True,False,1.
            sw.Write(boo_Num4.ToString() + "," + boo_Num5.ToString() + "," + version);//后续需要改版本时可以找到insert处，即sw.Write这一行
            sw.Write("\r\n");

            //梁上部钢筋配筋表
            sw.Write(secbeamUpStr1.Count.ToString());
            // As in SaveData, only the upper table's row count is recorded. The lower table's rows
            // follow without one.
            sw.Write("\r\n");
            if (userPath != null)
            {
                sw.Write("梁上部钢,筋配筋倾,向表——,两端均不,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            // Each upper row has ReinData and the thirteen width values, 14 fields.
            for (int x = 0; x < secbeamUpStr1.Count; x++)
            {
                sw.Write(secbeamUpStr1[x].ReinData.ToString() + "," +
                    secbeamUpStr1[x].BeamW_150 + "," +
                    secbeamUpStr1[x].BeamW_180 + "," +
                    secbeamUpStr1[x].BeamW_200 + "," +
                    secbeamUpStr1[x].BeamW_250 + "," +
                    secbeamUpStr1[x].BeamW_300 + "," +
                    secbeamUpStr1[x].BeamW_350 + "," +
                    secbeamUpStr1[x].BeamW_400 + "," +
                    secbeamUpStr1[x].BeamW_450 + "," +
                    secbeamUpStr1[x].BeamW_500 + "," +
                    secbeamUpStr1[x].BeamW_550 + "," +
                    secbeamUpStr1[x].BeamW_600 + "," +
                    secbeamUpStr1[x].BeamW_650 + "," +
                    secbeamUpStr1[x].BeamW_700
                     );
                sw.Write("\r\n");
            }
            if (userPath != null)
            {
                sw.Write("梁下部钢,筋配筋倾,向表——,两端均不,避让墙柱,钢筋\r\n");
                sw.Write("配筋/梁宽,150,180,200,250,300,350,400,450,500,550,600,650,700\r\n");
            }
            // Lower table rows, in the same 14-field format.
            for (int x = 0; x < secbeamDownStr1.Count; x++)
            {
                sw.Write(secbeamDownStr1[x].ReinData.ToString() + "," +
                    secbeamDownStr1[x].BeamW_150 + "," +
                    secbeamDownStr1[x].BeamW_180 + "," +
                    secbeamDownStr1[x].BeamW_200 + "," +
                    secbeamDownStr1[x].BeamW_250 + "," +
                    secbeamDownStr1[x].BeamW_300 + "," +
                    secbeamDownStr1[x].BeamW_350 + "," +
                    secbeamDownStr1[x].BeamW_400 + "," +
                    secbeamDownStr1[x].BeamW_450 + "," +
                    secbeamDownStr1[x].BeamW_500 + "," +
                    secbeamDownStr1[x].BeamW_550 + "," +
                    secbeamDownStr1[x].BeamW_600 + "," +
                    secbeamDownStr1[x].BeamW_650 + "," +
                    secbeamDownStr1[x].BeamW_700
                     );
                sw.Write("\r\n");
            }
            // Same ownership rule as SaveData: only a writer created in this method is closed
            // here.
            if (isClose)
            {
                sw.Close();
                fs.Close();
            }
        }
    }
}
