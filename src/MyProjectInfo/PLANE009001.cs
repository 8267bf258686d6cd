using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Autodesk.Revit.UI;
using MyFunction;

namespace MyProjectInfo
{
    /// <summary>
    /// 文字样式设置（PLANE009001.dat）。第一行为样式数，其后每行为 用于,字体,大小,宽度系数；
    /// 第6个样式（序号5）用于尺寸标注。
    /// </summary>
    public class PLANE009001
    {
        public List<CSimTextType> TextTypeList = new List<CSimTextType>();

        public void LoadData(ExternalCommandData CommandData)
        {
            string filePath = Function.GetBIMIPath(CommandData) + "\\PLANE009001.dat";
            TextTypeList.Clear();
            if (File.Exists(filePath))
            {
                StreamReader SR = new StreamReader(filePath, Encoding.Default);
                string str = SR.ReadLine();
                int num = Convert.ToInt32(str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0]);
                for (int i = 0; i < num; i++)
                {
                    string[] strArr = SR.ReadLine().Split(',');
                    CSimTextType textType = new CSimTextType();
                    textType.UseObject = strArr[0];
                    textType.TextType = strArr[1];
                    textType.theSize = Convert.ToDouble(strArr[2]);
                    textType.theScal = Convert.ToDouble(strArr[3]);
                    TextTypeList.Add(textType);
                }
                SR.Close();
            }
        }
    }
}
