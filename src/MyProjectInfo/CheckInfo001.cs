using System.Collections.Generic;

namespace MyProjectInfo
{
    /// <summary>
    /// 校审结果列表的数据：列表窗口显示的条目
    /// </summary>
    public class CheckInfo001
    {
        public List<ErrorOrWarningInfo> Ignor_Info = new List<ErrorOrWarningInfo>();

        /// <summary>
        /// 取得需要列出的条目
        /// </summary>
        public void GetIngor_Info(List<ErrorOrWarningInfo> ErrorInfo)
        {
            Ignor_Info.Clear();
            Ignor_Info.AddRange(ErrorInfo);
        }
    }
}
