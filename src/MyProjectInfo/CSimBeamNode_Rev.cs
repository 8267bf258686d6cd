namespace MyProjectInfo
{
    /// <summary>
    /// 梁上的节点（坐标取自模型节点）
    /// </summary>
    public class CSimBeamNode_Rev
    {
        public int NodeNum;
        public double x;
        public double y;
        public double z;
        public int NumL;//节点左侧的梁（0为无）
        public int NumR;//节点右侧的梁（0为无）
        public int SeatType;//支座类型（0为非支座）

        public MyClass.CMyPoint GetPoint()
        {
            return new MyClass.CMyPoint(x, y, z);
        }
    }
}
