using System;
using System.IO;
using System.Text;
using Autodesk.Revit.UI;

namespace MyProjectInfo
{
    /// <summary>
    /// 平面校审设置：各项检查是否进行。保存在安装目录的PLANE006001.set中，一行五项(True/False，逗号分隔)；
    /// 文件不存在时全部检查
    /// </summary>
    public class PLANE006001
    {
        public bool Bl1 = true;//梁与柱、墙的宽度和对齐
        public bool Bl2 = true;//墙与柱的宽度和对齐
        public bool Bl3 = true;//梁是否兜住板
        public bool Bl4 = true;//次梁是否高于主梁
        public bool Bl5 = true;//上下层柱、墙是否对齐

        public void LoadData(ExternalCommandData CommandData)
        {
            string path = MyFunction.Function.GetBIMIPath(CommandData) + "\\PLANE006001.set";
            if (!File.Exists(path))
                return;
            using (StreamReader sr = new StreamReader(path, Encoding.Default))
            {
                string[] arr = sr.ReadLine().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                Bl1 = Convert.ToBoolean(arr[0]);
                Bl2 = Convert.ToBoolean(arr[1]);
                Bl3 = Convert.ToBoolean(arr[2]);
                Bl4 = Convert.ToBoolean(arr[3]);
                Bl5 = Convert.ToBoolean(arr[4]);
            }
        }
    }
}
