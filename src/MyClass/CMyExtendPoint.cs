namespace MyClass
{
    /// <summary>
    /// 带排序距离和编号的点
    /// </summary>
    public class CMyExtendPoint : CMyPoint
    {
        /// <summary>
        /// 到基准点的距离（排序用）
        /// </summary>
        public double Dist;
        /// <summary>
        /// 来源构件编号
        /// </summary>
        public int Num;
        public bool Bl;

        public CMyExtendPoint(double x, double y, double z) : base(x, y, z)
        {
        }

        public CMyExtendPoint(CMyPoint pt) : base(pt.x, pt.y, pt.z)
        {
        }

        public CMyExtendPoint(CMyPoint pt, double dist, int num, bool bl = false) : base(pt.x, pt.y, pt.z)
        {
            Dist = dist;
            Num = num;
            Bl = bl;
        }
    }
}
