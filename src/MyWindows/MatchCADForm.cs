using System.Windows.Forms;
using Autodesk.Revit.UI;
using MyClass;

namespace MyWindows
{
    /// <summary>
    /// CAD匹配窗体：选择DWG文件并链接，拾取梁、柱、墙所在图层，把Revit构件移到CAD线上
    /// </summary>
    public class MatchCADForm : Form
    {
        private MatchCADEvent cadEvent;
        private ExternalEvent exEvent;
        public TextBox PathBox = new TextBox();//CAD文件路径
        public TextBox BeamLayerBox = new TextBox();//梁图层，逗号分隔
        public TextBox ColumnLayerBox = new TextBox();//柱图层
        public TextBox WallLayerBox = new TextBox();//墙图层
        public TextBox MaxDistBox = new TextBox();//最大移动距离(mm)
        public TextBox MaxAngBox = new TextBox();//最大角度偏差(度)

        public MatchCADForm(MatchCADEvent CadEvent, ExternalEvent ExEvent)
        {
            cadEvent = CadEvent;
            exEvent = ExEvent;
            this.Text = "CAD匹配";
            this.Width = 460;
            this.Height = 320;
            this.TopMost = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            MaxDistBox.Text = "300";
            MaxAngBox.Text = "5";
            AddRow(0, "CAD文件", PathBox, "浏览...", 0);
            AddRow(1, "梁图层", BeamLayerBox, "拾取梁图层", 3);
            AddRow(2, "柱图层", ColumnLayerBox, "拾取柱图层", 4);
            AddRow(3, "墙图层", WallLayerBox, "拾取墙图层", 5);
            AddRow(4, "最大距离(mm)", MaxDistBox, null, 0);
            AddRow(5, "最大角度(°)", MaxAngBox, null, 0);
            AddButton("链接CAD", 1, 10, 205);
            AddButton("移除CAD", 2, 120, 205);
            AddButton("显示/隐藏CAD", 6, 230, 205);
            AddButton("匹配构件", 7, 340, 205);

            cadEvent.boxStr.PropertyChanged += BoxStr_PropertyChanged;
        }

        private void AddRow(int row, string name, TextBox box, string buttonText, int operaType)
        {
            Label label = new Label();
            label.Text = name;
            label.SetBounds(10, 13 + row * 32, 90, 24);
            box.SetBounds(100, 10 + row * 32, 225, 24);
            this.Controls.Add(label);
            this.Controls.Add(box);
            if (buttonText == null)
                return;
            Button button = new Button();
            button.Text = buttonText;
            button.SetBounds(335, 8 + row * 32, 105, 28);
            if (operaType == 0)
                button.Click += (sender, e) => BrowseCAD();
            else
                button.Click += (sender, e) => DoOperation(operaType);
            this.Controls.Add(button);
        }

        private void AddButton(string text, int operaType, int left, int top)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(left, top, 105, 28);
            button.Click += (sender, e) => DoOperation(operaType);
            this.Controls.Add(button);
        }

        private void BrowseCAD()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "CAD文件(*.dwg)|*.dwg";
            if (dialog.ShowDialog() == DialogResult.OK)
                PathBox.Text = dialog.FileName;
        }

        /// <summary>
        /// 把路径、图层和容差交给外部事件，并请求Revit执行第operaType项操作
        /// </summary>
        public void DoOperation(int operaType)
        {
            double maxDist, maxAng;
            if (!double.TryParse(MaxDistBox.Text, out maxDist) || !double.TryParse(MaxAngBox.Text, out maxAng))
            {
                MessageBox.Show("最大距离和最大角度应为数字！");
                return;
            }
            cadEvent.maxDist = maxDist;
            cadEvent.maxAng = maxAng;
            cadEvent.boxStr.Str1 = BeamLayerBox.Text;
            cadEvent.boxStr.Str2 = ColumnLayerBox.Text;
            cadEvent.boxStr.Str3 = WallLayerBox.Text;
            cadEvent.boxStr.Str4 = PathBox.Text;
            cadEvent.OperaType = operaType;
            exEvent.Raise();
        }

        //拾取图层后，外部事件写入的图层名显示到对应的文本框
        private void BoxStr_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Str1") BeamLayerBox.Text = cadEvent.boxStr.Str1;
            else if (e.PropertyName == "Str2") ColumnLayerBox.Text = cadEvent.boxStr.Str2;
            else if (e.PropertyName == "Str3") WallLayerBox.Text = cadEvent.boxStr.Str3;
            else if (e.PropertyName == "Str4") PathBox.Text = cadEvent.boxStr.Str4;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            cadEvent.boxStr.PropertyChanged -= BoxStr_PropertyChanged;
            exEvent.Dispose();
            base.OnFormClosed(e);
        }
    }
}
