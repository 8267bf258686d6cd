using System.Windows.Forms;
using Autodesk.Revit.UI;
using MyClass;

namespace MyWindows
{
    /// <summary>
    /// 构件更新锁定窗体：勾选可选的构件类别和选择方式，锁定/解锁所选构件或清除颜色
    /// </summary>
    public class MemReNewForm : Form
    {
        private MemReNewEvent memEvent;
        private ExternalEvent exEvent;
        public CheckBox BeamBox = new CheckBox();
        public CheckBox ColumnBox = new CheckBox();
        public CheckBox PlateBox = new CheckBox();
        public CheckBox WallBox = new CheckBox();
        public CheckBox SelectTypeBox = new CheckBox();//框选

        public MemReNewForm(MemReNewEvent MemEvent, ExternalEvent ExEvent)
        {
            memEvent = MemEvent;
            exEvent = ExEvent;
            this.Text = "构件更新锁定";
            this.Width = 300;
            this.Height = 170;
            this.TopMost = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            AddBox(BeamBox, "梁", 10, 10, memEvent.ifbeam);
            AddBox(ColumnBox, "柱", 75, 10, memEvent.ifcolumn);
            AddBox(PlateBox, "板", 140, 10, memEvent.ifplate);
            AddBox(WallBox, "墙", 205, 10, memEvent.ifwall);
            AddBox(SelectTypeBox, "框选", 10, 45, memEvent.SelectType);
            AddButton("锁定/解锁", 1, 10);
            AddButton("清除颜色", 2, 140);
        }

        private void AddBox(CheckBox box, string text, int left, int top, bool value)
        {
            box.Text = text;
            box.Checked = value;
            box.SetBounds(left, top, 60, 24);
            this.Controls.Add(box);
        }

        private void AddButton(string text, int operaType, int left)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(left, 85, 120, 28);
            button.Click += (sender, e) => DoOperation(operaType);
            this.Controls.Add(button);
        }

        /// <summary>
        /// 把勾选的类别和选择方式交给外部事件，并请求Revit执行：1锁定/解锁，2清除颜色
        /// </summary>
        public void DoOperation(int operaType)
        {
            memEvent.ifbeam = BeamBox.Checked;
            memEvent.ifcolumn = ColumnBox.Checked;
            memEvent.ifplate = PlateBox.Checked;
            memEvent.ifwall = WallBox.Checked;
            memEvent.SelectType = SelectTypeBox.Checked;
            memEvent.OperaType = operaType;
            exEvent.Raise();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            exEvent.Dispose();
            base.OnFormClosed(e);
        }
    }
}
