using System.Collections.Generic;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 梁构件上的一个支座：其左、右两侧的梁跨，支座类型与序号，以及支座负筋的计算数据和候选配筋。
    /// 支座类型 SeatType：1 柱 2 墙 3 梁 4 支承梁；_L/_R 为复杂支座两侧各自的类型与序号。
    /// </summary>
    public class CSimBeamSeat_Rev
    {
        public int SeatType = 0;
        public int SeatIndex = 0;
        public bool ifComplex = false;          // 两侧支座不同
        public int SeatType_L = 0, SeatType_R = 0;
        public int SeatIndex_L = 0, SeatIndex_R = 0;
        public int BeamNum_L = 0, BeamNum_R = 0;          // 左、右侧梁跨（0 为无）
        public bool LinkLoc_L = false, LinkLoc_R = false; // 梁跨以起点(true)或终点与支座相连
        public bool IfAng = false;              // 两侧梁跨成角度
        public CMyPoint SeatPt = null;
        public double Ang_L = 0, Ang_R = 0;

        // 支座负筋
        public bool IfMerge = false;            // 两侧合并配筋
        public bool IfGet = false;              // 已取得配筋
        public bool ifLSeat = false;
        public int B = 0, B_L = 0, B_R = 0;
        public double Rein = 0, Rein_L = 0, Rein_R = 0;
        public int Type = 0, Type_L = 0, Type_R = 0;
        public int Nfb = 0, Nfb_L = 0, Nfb_R = 0;
        public List<CMyExtendStr> ReinStr = new List<CMyExtendStr>();     // 各候选直径的配筋
        public List<CMyExtendStr> ReinStr_L = new List<CMyExtendStr>();
        public List<CMyExtendStr> ReinStr_R = new List<CMyExtendStr>();
    }
}
