using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    /// <summary>
    /// 墙身配筋表的一行
    /// </summary>
    public class CSimComWallReinInfo
    {
        public string Level;
        public string Width;
        public string HorRein;
        public string VerRein;
        public string LacRein;
        public int Num = 1;
        public List<FamilyInstance> familyInsList = new List<FamilyInstance>();
    }
}
