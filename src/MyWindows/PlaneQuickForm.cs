using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using MyClass;

namespace MyWindows
{
    /// <summary>
    /// 快捷平面操作窗体：填写升降高差、选择点选或框选后点按钮，由PlaneQuickEvent在Revit中执行
    /// </summary>
    public class PlaneQuickForm : Form
    {
        private PlaneQuickEvent planeEvent;
        private ExternalEvent exEvent;
        public TextBox PlateUpDownBox = new TextBox();//楼板升降高差(mm)
        public TextBox BeamUpDownBox = new TextBox();//梁升降高差(mm)
        public TextBox BeamandPlateBox = new TextBox();//梁板升降高差(mm)
        public CheckBox SelectTypeBox = new CheckBox();//框选
        public Label Str1Label = new Label();
        public Label Str2Label = new Label();

        public PlaneQuickForm(PlaneQuickEvent PlaneEvent, ExternalEvent ExEvent)
        {
            planeEvent = PlaneEvent;
            exEvent = ExEvent;
            this.Text = "快捷平面操作";
            this.Width = 360;
            this.Height = 330;
            this.TopMost = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            PlateUpDownBox.Text = planeEvent.PlateUpDown.ToString();
            BeamUpDownBox.Text = planeEvent.BeamUpDown.ToString();
            BeamandPlateBox.Text = planeEvent.BeamandPlateDown.ToString();
            SelectTypeBox.Text = "框选";
            SelectTypeBox.Checked = planeEvent.SelectType;
            AddRow(0, "楼板升降(mm)", PlateUpDownBox, "楼板升降", 1);
            AddRow(1, "梁升降(mm)", BeamUpDownBox, "梁升降", 2);
            AddRow(2, "梁板升降(mm)", BeamandPlateBox, "梁板升降", 6);
            AddButton("叠合板/现浇板", 3, 10, 110);
            AddButton("整层转叠合板", 4, 120, 110);
            AddButton("整层转现浇板", 5, 230, 110);
            AddButton("变截面梁", 7, 10, 145);
            SelectTypeBox.SetBounds(130, 148, 100, 24);
            this.Controls.Add(SelectTypeBox);
            Str1Label.SetBounds(10, 185, 330, 24);
            Str2Label.SetBounds(10, 215, 330, 24);
            this.Controls.Add(Str1Label);
            this.Controls.Add(Str2Label);

            Str1Label.Text = "等待用户选择需要进行的操作......";
            planeEvent.textBlockStr.PropertyChanged += TextBlockStr_PropertyChanged;
        }

        private void AddRow(int row, string name, TextBox box, string buttonText, int doType)
        {
            Label label = new Label();
            label.Text = name;
            label.SetBounds(10, 13 + row * 32, 100, 24);
            box.SetBounds(115, 10 + row * 32, 100, 24);
            this.Controls.Add(label);
            this.Controls.Add(box);
            AddButton(buttonText, doType, 230, 8 + row * 32);
        }

        private void AddButton(string text, int doType, int left, int top)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(left, top, 105, 28);
            button.Click += (sender, e) => DoOperation(doType);
            this.Controls.Add(button);
        }

        /// <summary>
        /// 把窗体中的数值和选择方式交给外部事件，并请求Revit执行第doType项操作
        /// </summary>
        public void DoOperation(int doType)
        {
            double plate, beam, beamAndPlate;
            if (!double.TryParse(PlateUpDownBox.Text, out plate) || !double.TryParse(BeamUpDownBox.Text, out beam) || !double.TryParse(BeamandPlateBox.Text, out beamAndPlate))
            {
                Str2Label.Text = "高差应为数字(mm)";
                return;
            }
            planeEvent.PlateUpDown = plate;
            planeEvent.BeamUpDown = beam;
            planeEvent.BeamandPlateDown = beamAndPlate;
            planeEvent.SelectType = SelectTypeBox.Checked;
            planeEvent.doType = doType;
            exEvent.Raise();
        }

        private void TextBlockStr_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Str1Label.Text = planeEvent.textBlockStr.Str1;
            Str2Label.Text = planeEvent.textBlockStr.Str2;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            planeEvent.textBlockStr.PropertyChanged -= TextBlockStr_PropertyChanged;
            exEvent.Dispose();
            base.OnFormClosed(e);
        }
    }
}
