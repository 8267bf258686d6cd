using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using MyFunction;

namespace MyProjectInfo
{
    /// <summary>
    /// 出图设置（PLANE002001.dat）：各类视图的子规程命名。第一行为条数，其后每行为 前缀,名称,后缀。
    /// 文件在工程的[ProData]文件夹中，InSeed时取安装文件夹中的种子设置；都没有时用默认命名。
    /// </summary>
    public class PLANE002001
    {
        public string RevitModelPath;
        public string RevitProName;
        private string DataPath;      //设置文件
        public List<CSimSeedRegulation> SeedRegulationList = new List<CSimSeedRegulation>();
        //默认的子规程名称
        private static readonly string[] DefaultNames = { "结构说明", "提资平面", "建模平面", "模板平面", "梁配筋平面", "板配筋平面", "柱配筋平面", "墙柱详图", "楼梯详图", "节点详图" };

        public void GetRevitModelPath(Document Doc, ExternalCommandData CommandData, bool InSeed = false)
        {
            RevitModelPath = Path.GetDirectoryName(Doc.PathName);
            RevitProName = Path.GetFileNameWithoutExtension(Doc.PathName);
            if (InSeed)
            {
                DataPath = Function.GetBIMIPath(CommandData) + "\\PLANE002001.dat";
            }
            else
            {
                DataPath = RevitModelPath + "\\" + RevitProName + "[ProData]\\PLANE002001.dat";
            }
        }

        public void LoadData()
        {
            SeedRegulationList.Clear();
            if (DataPath != null && File.Exists(DataPath))
            {
                StreamReader SR = new StreamReader(DataPath, Encoding.Default);
                int num = Convert.ToInt32(SR.ReadLine().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0]);
                for (int i = 0; i < num; i++)
                {
                    string[] strArr = SR.ReadLine().Split(',');
                    CSimSeedRegulation seed = new CSimSeedRegulation();
                    seed.SeedRegulation_F = strArr[0] == "" ? null : strArr[0];
                    seed.SeedRegulation = strArr[1] == "" ? null : strArr[1];
                    seed.SeedRegulation_B = strArr[2] == "" ? null : strArr[2];
                    SeedRegulationList.Add(seed);
                }
                SR.Close();
            }
            else
            {
                for (int i = 0; i < DefaultNames.Length; i++)
                {
                    CSimSeedRegulation seed = new CSimSeedRegulation();
                    seed.SeedRegulation_F = "S" + (i + 1).ToString("00") + "_";
                    seed.SeedRegulation = DefaultNames[i];
                    SeedRegulationList.Add(seed);
                }
            }
        }
    }
}
