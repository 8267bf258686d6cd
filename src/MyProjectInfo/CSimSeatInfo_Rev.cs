using System.Collections.Generic;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 节点处的一个支座构件（梁、墙或板）：截面尺寸、位置与轮廓线（mm）
    /// </summary>
    public class CSimSeatInfo_Rev
    {
        public int Type = 1;            //1:混凝土梁，矩形截面 2:水平构件（钢梁、板） 3:竖向构件（墙）
        public int Dist = 0;            //距基准点的水平距离
        public int LevOffset = 0;       //标高偏移
        public int B = 0;               //截面宽
        public int H = 0;               //截面高
        public int Thick = 0;           //厚度（类型2、3）
        public int DrawLong = 0;        //绘制长度（类型2、3）
        public int Height = 0;          //支座高度
        public CutLine CenterLine = new CutLine();
        public List<CutLine> CutLines = new List<CutLine>();
        public CutLine Line1 = new CutLine();   //上边
        public CutLine Line2 = new CutLine();   //右边
        public CutLine Line3 = new CutLine();   //下边
        public CutLine Line4 = new CutLine();   //左边
        public CSimRebarSeat_Rev RebarSeat = new CSimRebarSeat_Rev();
        public CSimEleRebarInfo_Rev EleRebar = new CSimEleRebarInfo_Rev();
    }
}
