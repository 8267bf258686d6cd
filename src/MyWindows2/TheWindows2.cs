using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using MyClass;
using MyProjectInfo;

namespace MyWindows2
{
    /// <summary>
    /// 检查结果窗体：逐条列出检查结果，点选一条时由ExecuteEvent缩放到该处并画云线
    /// </summary>
    public class TheWindows2 : Form
    {
        private ListBox resList = new ListBox();
        private List<CSimCheckRes> checkRes = new List<CSimCheckRes>();
        private ExecuteEvent exeEvent = new ExecuteEvent();
        private ExternalEvent exEvent;

        public TheWindows2()
        {
            this.Width = 420;
            this.Height = 360;
            this.TopMost = true;
            this.ShowInTaskbar = false;
            resList.Dock = DockStyle.Fill;
            resList.Click += ResList_Click;
            this.Controls.Add(resList);
            exEvent = ExternalEvent.Create(exeEvent);
        }

        /// <summary>
        /// 加入一条检查结果；第一条到达时显示窗体
        /// </summary>
        public void GetCheckRes(CSimCheckRes TheRes)
        {
            checkRes.Add(TheRes);
            resList.Items.Add(TheRes.CheckName);
            if (!this.Visible)
                this.Show();
        }

        private void ResList_Click(object sender, System.EventArgs e)
        {
            if (resList.SelectedIndex == -1)
                return;
            ShowCheck(resList.SelectedIndex);
        }

        /// <summary>
        /// 把第index条检查结果交给ExecuteEvent，请求Revit缩放到该处并画云线
        /// </summary>
        public void ShowCheck(int index)
        {
            exeEvent.TheCheck = checkRes[index];
            exEvent.Raise();
        }
    }
}
