namespace MyClass
{
    /// <summary>
    /// 虚拟轴线
    /// </summary>
    public class InvAxisLine : CMyLine
    {
        /// <summary>
        /// 轴线角度，度
        /// </summary>
        public double LineAng;
        public int Num1;
        public int Num2;
        public int Num3;
        public int Num4;
        public double AngSum;
    }
}
