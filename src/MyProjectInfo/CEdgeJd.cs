using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 边缘构件的节点
    /// </summary>
    public class CEdgeJd
    {
        public double x;
        public double y;
        public double z;
        public bool IfNewJd = false;
        public int OldJdNum;//对应的项目节点号
        public int ZuJd;
        public int CommonWallNum;
        public int ShadeMemberNum;
        public int EdgeWallNum;
        public int[] EdgeWall = new int[100];//挂接的墙肢

        public CMyPoint GetPoint()
        {
            return new CMyPoint(x, y, z);
        }
    }
}
