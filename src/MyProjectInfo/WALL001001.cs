using System.Collections.Generic;

namespace MyProjectInfo
{
    /// <summary>
    /// 剪力墙边缘构件的设计规则（用户习惯设置）及其默认值，长度单位mm
    /// </summary>
    public class WALL001001
    {
        /// <summary>
        /// 墙段两端边缘构件之间的最小墙身长度
        /// </summary>
        public int int_Num0 = 200;
        /// <summary>
        /// 中间构件最小长度
        /// </summary>
        public int int_Num1 = 300;
        /// <summary>
        /// 阴影区与核心区长度差不小于此值时才单独划出阴影部分
        /// </summary>
        public int int_Num2 = 100;
        /// <summary>
        /// 一字形暗柱长度的取整模数
        /// </summary>
        public int int_Num3 = 50;
        /// <summary>
        /// 翼缘（L、T形）暗柱长度的取整模数
        /// </summary>
        public int int_Num4 = 50;
        /// <summary>
        /// 纵筋最小间距，小于此值时提示纵筋配筋过大
        /// </summary>
        public int int_Num5 = 100;
        /// <summary>
        /// 每肢纵筋起算排数的上限
        /// </summary>
        public int int_Num6 = 3;
        /// <summary>
        /// 核心区箍筋直径可比外箍小的级数
        /// </summary>
        public int int_Num8 = 1;
        /// <summary>
        /// 平面编号标注的缩放百分比
        /// </summary>
        public int int_Num9 = 100;
        /// <summary>
        /// 计算配筋面积的取整模数（mm²）
        /// </summary>
        public int int_Num13 = 1;
        /// <summary>
        /// 合并后构件总配箍量不超过原构件的倍数（竖向合并）
        /// </summary>
        public double dou_Num2 = 1.1;
        /// <summary>
        /// 合并后构件配箍量不超过原构件的倍数（水平合并）
        /// </summary>
        public double dou_Num3 = 1.2;
        /// <summary>
        /// 墙中节点（7类）暗柱长度取半墙厚加墙厚
        /// </summary>
        public bool boo_Num0 = true;
        /// <summary>
        /// 墙中节点（7类）暗柱长度只取半墙厚，并作为中间边缘构件
        /// </summary>
        public bool boo_Num1 = false;
        /// <summary>
        /// 列表注写：平面图中画边缘构件平面族并编号，配筋另见详图；否则为截面注写（平面图中直接画截面详图族）
        /// </summary>
        public bool boo_Num3 = true;
        /// <summary>
        /// 一字型暗柱可以与另一方向墙合并
        /// </summary>
        public bool boo_Num8 = true;
        /// <summary>
        /// 非智能化布筋（不搜索箍筋，直接配筋）
        /// </summary>
        public bool boo_Num10 = false;
        /// <summary>
        /// 纵筋直径，由小到大
        /// </summary>
        public List<int> list_Num0 = new List<int> { 12, 14, 16, 18, 20, 22, 25, 28, 32 };
        /// <summary>
        /// 箍筋直径，由小到大
        /// </summary>
        public List<int> list_Num1 = new List<int> { 6, 8, 10, 12 };
        /// <summary>
        /// 箍筋间距，由小到大
        /// </summary>
        public List<int> list_Num2 = new List<int> { 100, 150, 200 };
        /// <summary>
        /// 墙身竖向分布筋直径，由小到大
        /// </summary>
        public List<int> list_Num3 = new List<int> { 8, 10, 12, 14, 16 };
        /// <summary>
        /// 墙身竖向分布筋间距，由小到大
        /// </summary>
        public List<int> list_Num4 = new List<int> { 100, 150, 200 };
        /// <summary>
        /// 墙身水平分布筋直径，由小到大
        /// </summary>
        public List<int> list_Num5 = new List<int> { 8, 10, 12, 14, 16 };
        /// <summary>
        /// 墙身水平分布筋间距，由小到大
        /// </summary>
        public List<int> list_Num6 = new List<int> { 100, 150, 200 };
    }
}
