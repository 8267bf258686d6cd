using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    /// <summary>
    /// 模型中一处详图布置的构件编号（PLANE002001_1.dat 的一行）
    /// </summary>
    public class CSimDetailIds_Rev
    {
        public int DetailId;
        public List<CSimDetailId_Rev> OverhangPlateIdList = new List<CSimDetailId_Rev>();  //悬挑板
        public List<CSimDetailId_Rev> ConcTurnupIdList = new List<CSimDetailId_Rev>();     //翻边
        public List<CSimDetailId_Rev> ConcHangerIdList = new List<CSimDetailId_Rev>();     //吊板
        public Line theLine = null;     //布置线
        public Level level = null;      //布置标高
    }
}
