namespace MyClass
{
    /// <summary>
    /// 圆柱截面圆
    /// </summary>
    public class CMyCircleBC : CMyCircle
    {
        public CMyCircleBC() : base(new CMyPoint(), 0)
        {
        }

        public CMyCircleBC(CMyPoint cenPt, double r) : base(cenPt, r)
        {
        }
    }
}
