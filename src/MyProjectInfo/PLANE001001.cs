using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace MyProjectInfo
{
    /// <summary>
    /// 模型关联设置：Revit项目路径、与计算模型的关联、参与的构件与楼层。
    /// 保存在"&lt;RevitModelPath&gt;\&lt;RevitProName&gt;[ProData]\PLANE001001.dat"：
    /// ModelRelateNum[n]，n行(ModelId,ModelType,IfActiv,Off_X,Off_Y,Off_Z)；
    /// ModeFloorNum[m]，m行(楼层名,IfChoose)；Member(IfWall,IfColumn,IfBeam,IfPlate)
    /// </summary>
    public class PLANE001001
    {
        public string RevitModelPath = null;
        public string RevitProName = null;
        public List<CSimModelRelateInfo> ModelRelate = new List<CSimModelRelateInfo>();
        public List<ModeFloorNameInfo> ModeFloorName = new List<ModeFloorNameInfo>();
        public bool IfWall = true;
        public bool IfColumn = true;
        public bool IfBeam = true;
        public bool IfPlate = true;

        /// <summary>
        /// 被选中的楼层（从1开始的层号）
        /// </summary>
        public List<int> BeChooseFloors
        {
            get
            {
                List<int> floors = new List<int>();
                for (int i = 0; i < ModeFloorName.Count; i++)
                {
                    if (ModeFloorName[i].IfChoose)
                    {
                        floors.Add(i + 1);
                    }
                }
                return floors;
            }
        }

        /// <summary>
        /// 由项目文件取路径与项目名；项目未保存时返回false
        /// </summary>
        public bool GetRevitModelPath(Document Doc, ExternalCommandData commandData, bool InSeed)
        {
            if (string.IsNullOrEmpty(Doc.PathName))
            {
                return false;
            }
            RevitModelPath = Path.GetDirectoryName(Doc.PathName);
            RevitProName = Path.GetFileNameWithoutExtension(Doc.PathName);
            return true;
        }

        /// <summary>
        /// 读入模型关联设置，文件不存在时保持原值
        /// </summary>
        public void LoadModelRelateData()
        {
            string path = RevitModelPath + "\\" + RevitProName + "[ProData]" + "\\PLANE001001.dat";
            if (!File.Exists(path))
            {
                return;
            }
            ModelRelate = new List<CSimModelRelateInfo>();
            ModeFloorName = new List<ModeFloorNameInfo>();
            StreamReader f = new StreamReader(path, System.Text.Encoding.Default);
            string[] arr = f.ReadLine().Split(new char[] { '\t', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
            int num = Convert.ToInt32(arr[1]);
            for (int i = 0; i < num; i++)
            {
                arr = f.ReadLine().Split(new char[] { '\t', '(', ')', ',' }, StringSplitOptions.RemoveEmptyEntries);
                CSimModelRelateInfo relate = new CSimModelRelateInfo();
                relate.ModelId = Convert.ToInt32(arr[0]);
                relate.ModelType = arr[1];
                relate.IfActiv = Convert.ToBoolean(arr[2]);
                relate.Off_X = Convert.ToDouble(arr[3]);
                relate.Off_Y = Convert.ToDouble(arr[4]);
                relate.Off_Z = Convert.ToDouble(arr[5]);
                ModelRelate.Add(relate);
            }
            arr = f.ReadLine().Split(new char[] { '\t', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
            num = Convert.ToInt32(arr[1]);
            for (int i = 0; i < num; i++)
            {
                arr = f.ReadLine().Split(new char[] { '\t', '(', ')', ',' }, StringSplitOptions.RemoveEmptyEntries);
                ModeFloorName.Add(new ModeFloorNameInfo() { Name = arr[0], IfChoose = Convert.ToBoolean(arr[1]) });
            }
            arr = f.ReadLine().Split(new char[] { '\t', '(', ')', ',' }, StringSplitOptions.RemoveEmptyEntries);
            IfWall = Convert.ToBoolean(arr[1]);
            IfColumn = Convert.ToBoolean(arr[2]);
            IfBeam = Convert.ToBoolean(arr[3]);
            IfPlate = Convert.ToBoolean(arr[4]);
            f.Close();
        }

        /// <summary>
        /// 取编号为ModelId的模型关联，没有时为null
        /// </summary>
        public CSimModelRelateInfo GetModelRelate(int ModelId)
        {
            return ModelRelate.Find(m => m.ModelId == ModelId);
        }
    }
}
