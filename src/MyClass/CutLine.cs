using System.Collections.Generic;
using MyProjectInfo;

namespace MyClass
{
    /// <summary>
    /// 大样截取线
    /// </summary>
    public class CutLine : CMyLine
    {
        /// <summary>
        /// 构件编码：类型数字加序号
        /// </summary>
        public string CutCode = "";
        public int IfRefer;
        public int IfReplace;
        public int SetType;
        public int Tab;
        /// <summary>
        /// 与其他构件线的交点
        /// </summary>
        public List<CutPoint> CutPts = new List<CutPoint>();

        /// <summary>
        /// 交点按到起点的距离由近到远排序
        /// </summary>
        public void OrderCutPts()
        {
            CutPts.Sort((a, b) => Dist2(a).CompareTo(Dist2(b)));
        }

        private double Dist2(CutPoint pt)
        {
            return (pt.x - Stx) * (pt.x - Stx) + (pt.y - Sty) * (pt.y - Sty);
        }
    }
}
