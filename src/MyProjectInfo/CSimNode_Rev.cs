using System.Collections.Generic;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 节点
    /// </summary>
    public class CSimNode_Rev
    {
        public double x;
        public double y;
        public double z;
        public int JdStyle;//节点类型
        public int MidWidth;
        public int RigidZu;//刚域所属柱
        public bool IfNewJd = false;//拆分墙时新增的节点
        //挂接构件（读入时按数量逐个写入，数组须预先开辟）
        public int BeamNum;
        public int[] Beam = new int[100];
        public int[] BeamFloor = new int[100];//梁所在楼层
        public int WallBeamNum;
        public int[] WallBeam = new int[100];
        public int ColumnNum;
        public int ColumnNum_d;
        public int BraceNum;
        public int[] Brace = new int[100];
        public int WallNum;
        public int[] Wall = new int[100];
        public int WallEleNum;//节点上方的墙单元
        public int[] WallEle = new int[100];
        public int WallEleNum_d;//节点下方的墙单元
        public int[] WallEle_d = new int[100];
        public int ZuJd;//以此节点为起点的柱
        public int ZuFloor;
        public int ZuJd_d;//以此节点为终点的柱
        public int ZuFloor_d;
        public int PlateNum;
        public int[] PlateIndex;//挂接的板
        public int[] FloorIndex;//挂接板所在楼层
        public int ShadeMemberNum;
        public int CommonWallNum;
        public List<MyClass.BeamSpanIndex> BeamSpan = new List<MyClass.BeamSpanIndex>();//节点上的梁跨
        public List<int> BeamSpanFloor = new List<int>();
        public List<CMyExtendNum> LinkNodeList = new List<CMyExtendNum>();//相连节点（Num）及其方位角（Ang）

        public CMyPoint GetPoint()
        {
            return new CMyPoint(x, y, z);
        }
    }
}
