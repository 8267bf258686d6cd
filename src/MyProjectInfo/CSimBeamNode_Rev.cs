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
    }
}
