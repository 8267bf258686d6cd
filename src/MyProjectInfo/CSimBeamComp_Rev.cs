using System.Collections.Generic;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 梁构件：连成一线的若干梁跨（一个编号的梁），其支座、类型、编号及集中标注。
    /// </summary>
    public class CSimBeamComp_Rev
    {
        public List<int> BeamList = new List<int>();                          // 计算梁
        public List<CSimBeamNode_Rev> BeamNodeList = new List<CSimBeamNode_Rev>();
        public List<CSimBeamNode_Rev> BeamSpanNodeList = new List<CSimBeamNode_Rev>();
        public List<CSimBeamSpan_Rev> BeamSpanList = new List<CSimBeamSpan_Rev>();
        public List<int> BeamSpanIndexList = new List<int>();                 // Floor_Rev 中的梁跨序号
        public List<CSimBeamSeat_Rev> BeamSeatList = new List<CSimBeamSeat_Rev>();
        public int BeamSpanIndex = 0;
        public bool IfDraw = true;
        public int Type = 0;                    // 1 KL 2 WKL 3 KZL 4 L 5 LL 6 XL 7 LLK
        public int TypeIndex = 0;               // 同类型的编号
        public int XLNum = 0;                   // 悬挑跨数
        public int PlotType1 = 0, PlotType2 = 0;
        public int MergeTo = 0;                 // 合并到的同类梁（0 为不合并）
        public bool IfMirr = false;             // 与合并到的梁方向相反
        public int Nfb = 0;
        public List<int> DiaList = new List<int>();                           // 候选直径序号
        public int TheUseDiaIndex = 0;
        public CMyPoint StPt = null, EndPt = null;
        public double strAng = 0;
        public CMyBeamText1 BeamText = new CMyBeamText1();                    // 集中标注
        public BeamSingleText1 NumStr = new BeamSingleText1();                // 编号
        public BeamSingleText2 SecStr = new BeamSingleText2();                // 截面
        public BeamSingleText3 StrrStr = new BeamSingleText3();               // 箍筋
        public BeamSingleText4 TopVerStr = new BeamSingleText4();             // 上部通长筋
        public BeamSingleText5 BotVerStr = new BeamSingleText5();             // 下部纵筋
        public BeamSingleText6 LumVerStr = new BeamSingleText6();             // 腰筋
        public BeamSingleText7 LevStr = new BeamSingleText7();                // 标高
    }
}
