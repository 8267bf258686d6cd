using System.Windows.Forms;

namespace MyWindows
{
    /// <summary>
    /// 进度窗体：放在Revit窗口的区域内，显示进度条和当前步骤的文字
    /// </summary>
    public class TheWindows : Form
    {
        private ProgressBar proBar = new ProgressBar();
        private Label proLabel = new Label();

        public TheWindows(Autodesk.Revit.DB.Rectangle Rec)
        {
            this.Text = "进度";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Width = 400;
            this.Height = 90;
            // 居于Revit窗口中央
            if (Rec != null)
            {
                this.Left = (Rec.Left + Rec.Right - this.Width) / 2;
                this.Top = (Rec.Top + Rec.Bottom - this.Height) / 2;
            }
            proLabel.Dock = DockStyle.Top;
            proLabel.Height = 24;
            proBar.Dock = DockStyle.Bottom;
            proBar.Minimum = 0;
            proBar.Maximum = 100;
            this.Controls.Add(proBar);
            this.Controls.Add(proLabel);
        }

        /// <summary>
        /// 以Revit主窗口为父窗口显示；取不到主窗口句柄时（句柄为0）不设父窗口
        /// </summary>
        public new void Show(IWin32Window Owner)
        {
            if (Owner == null || Owner.Handle == System.IntPtr.Zero)
                base.Show();
            else
                base.Show(Owner);
        }

        /// <summary>
        /// 设置进度：Value为百分数（0~100），IfShow为是否显示进度条，Str为当前步骤的文字
        /// </summary>
        public void ProSet(int Value, bool IfShow, string Str)
        {
            proBar.Value = System.Math.Max(proBar.Minimum, System.Math.Min(proBar.Maximum, Value));
            proBar.Visible = IfShow;
            proLabel.Text = Str;
            this.Refresh();
        }
    }
}
