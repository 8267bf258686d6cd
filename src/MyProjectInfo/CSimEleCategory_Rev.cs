using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    /// <summary>
    /// 已有的构件类型（族名与截面尺寸）
    /// </summary>
    public class CSimEleCategory_Rev
    {
        public ElementId EleCategoryId;
        public string FamilyName;
        public int B;
        public int H;
        public int U;
        public int T;
        public int D;
        public int F;
        public int B1;
        public int H1;
        public int H2;
        public int Tf;
        public int Tw;
    }
}
