using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 梁跨：支座之间的一段梁（可由多段梁构件 beamEles 组成），其几何、支座、计算配筋及平法标注文本。
    /// 坐标与长度单位为 mm；起点为 St，终点为 End。
    /// </summary>
    public class CSimBeamSpan_Rev
    {
        // 截面与族信息
        public int B = 0, H = 0, U = 0, T = 0, D = 0, F = 0;
        public int H1 = 0, H2 = 0, h1 = 0, h2 = 0, L = 0, L1 = 0, L2 = 0;
        public int AL = 0, AR = 0, AC = 0, AH = 0, AV = 0;
        public string FamilyName = null;
        public ElementId FamilySymId = null;
        public ElementId ReferLevelId = null;
        public int BeamSec = 0;                 // 截面序号（从1开始）
        public int IfStanSec = 0;               // 0 标准截面 1 非标准截面
        public int BeamType = 1;                // 1 混凝土梁（参与配筋），0 不配筋
        public double SecRotate = 0;
        public int ZAlign = 0;
        public double StLevOffset = 0, EndLevOffset = 0, ZLevOffset = 0;

        // 几何
        public double Stx = 0, Sty = 0, Stz = 0, Endx = 0, Endy = 0, Endz = 0;
        public XYZ StPt = null, EndPt = null;
        public bool IsCyclic = false;
        public XYZ PtOnArc = new XYZ();         // 弧梁中点
        public XYZ pointOnArc = null;
        public double HArc = 0;                 // 弧高
        /// <summary>梁跨的方位角（度），起点指向终点，[0,360)</summary>
        public double Ang
        {
            get
            {
                double ang = Math.Atan2(Endy - Sty, Endx - Stx) * 180.0 / Math.PI;
                return ang < 0 ? ang + 360.0 : ang;
            }
        }
        public double strAng = 0;               // 标注文字角度（度）
        public int StJdNum = 0, EndJdNum = 0;
        public int TheAxisNum = 0;
        public List<int> BeamList = new List<int>();                 // 组成梁跨的计算梁
        public List<int> MidJdNums = new List<int>();                // 梁跨中间的节点
        public List<CMyExtendNum>[] BeamListArr = null;              // 各计算楼层对应的梁
        public Element BeamSpanElement = null;
        public List<CSimBeamEle_Rev> beamEles = new List<CSimBeamEle_Rev>();
        public bool ifMultSec = false;          // 由多段梁构件组成
        public int ifBend = 0;                  // 0 各段共线 1 折梁
        public CMyLine CutLine = new CMyLine(); // 支座间净跨线
        public CMyLine TopReinLine = null;      // 上部筋标注基线
        public CMyLine BotReinLine = null;      // 下部筋标注基线
        public CMyLine StirrSubLine = null;     // 箍筋分段基线
        public CMyLine StSeatL = null, EndSeatL = null;   // 两端支座边线

        // 支座
        public int StZuNum = 0, EndZuNum = 0;           // 柱
        public int StWallNum = 0, EndWallNum = 0;       // 墙
        public int StTWallNum = 0, EndTWallNum = 0;     // 端部的垂直墙
        public int StBeamNum = 0, EndBeamNum = 0;       // 支承梁跨
        public bool StWallLink = false, EndWallLink = false;
        public bool StWallLinkPl = false, EndWallLinkPl = false;
        public bool ifStLinkMid = false, ifEndLinkMid = false;
        public int StMultNum = 0, EndMultNum = 0;       // 支承梁跨上的构件段序号
        public bool StLinkPlate = false, EndLinkPlate = false;   // 端部与楼板相连
        public string LinkPlateUid = null;
        /// <summary>
        /// 与计算模型的匹配状态（-1未匹配）
        /// </summary>
        public int ifMatch = -1;
        /// <summary>
        /// 构件是否被更新过
        /// </summary>
        public bool ifNew = true;
        public bool ifTwoSide = false;   // 两侧都有楼板
        public List<MyClass.BeamSpanIndex> HaveExChangeList = new List<MyClass.BeamSpanIndex>();   // 已与之交换过剪切关系的梁跨
        public List<int> LinkBeamList = new List<int>();     // 支承于本跨的梁跨
        public List<bool> LinkBeamPl = new List<bool>();     // 对应梁跨以起点(true)或终点相连
        public List<CMyExtendNum> BeamSpanCrossList = new List<CMyExtendNum>();
        public int BeamCompNum = 0;
        public int BeamSpanType = -1;           // 0 KL 1 KZL 2 L 3 XL 4 LL 6 WKL 7 LLK
        public bool XLPtPl = false;             // 悬挑端在起点
        public int StAline = 0, EndAline = 0, AlineType = 0;   // 节点类型
        public int StSplice = 0, EndSplice = 0;

        // 计算配筋
        public int Nfb = 5;                     // 抗震等级
        public int Rcb = 100;                   // 混凝土等级（取所映射计算梁中的最小值，初值取上限）
        public int Fy = 0, Fyv = 0;
        public string Grade_Fyv = null;
        public double fc = 0, ft = 0;
        public double As1 = 0, Ast1 = 0, AntiVerRebar = 0;
        public double TopVerRebar = 0, BotVerRebar = 0;
        public double StVerRebar = 0, EndVerRebar = 0, StBotVerReBar = 0, EndBotVerReBar = 0;
        public double BotVerRebar_old = 0, StVerRebar_old = 0, EndVerRebar_old = 0, StBotVerReBar_old = 0, EndBotVerReBar_old = 0;
        public double StNeedMinAs = 0, EndNeedMinAs = 0;
        public int BotReinDiaLimit = 0, BotReinNumLimit = 0;
        public int addStirrDia = 0, addStirrLimb = 0;
        public bool ifStirrSuc = true;
        public bool KTReinDJ = false;
        public bool IfGZ2 = false;
        public bool IfGetBT2 = false;
        public bool IfChangeSec = false, IfChangeLev = false;
        public bool ifStCalPt = false, ifEndCalPt = false;
        public bool IfCorPj = false;            // 配筋视图为当前视图
        public int IfPj = 0;                    // 配筋关闭

        // 标注文本
        public CMyBeamText1 beamText1 = new CMyBeamText1();   // 集中标注
        public CMyBeamText1 beamText2 = new CMyBeamText1();   // 上部通长筋
        public CMyBeamText1 beamText3 = new CMyBeamText1();   // 起点支座负筋
        public CMyBeamText1 beamText4 = new CMyBeamText1();   // 终点支座负筋
        public List<string> beamText2_List = new List<string>();   // 各候选直径的通长筋
        public BeamSingleText5 botText1 = new BeamSingleText5();   // 下部纵筋
        public BeamSingleText2 botText2 = new BeamSingleText2();   // 截面
        public BeamSingleText6 botText3 = new BeamSingleText6();   // 腰筋
        public BeamSingleText3 botText4 = new BeamSingleText3();   // 箍筋
        public BeamSingleText7 botText5 = new BeamSingleText7();   // 标高
        public BeamSingleText4 topText2 = new BeamSingleText4();   // 上部通长筋
        public BeamSingleText4 topText3 = new BeamSingleText4();   // 起点支座负筋
        public BeamSingleText4 topText4 = new BeamSingleText4();   // 终点支座负筋
        public List<CMyBeamSpanStirrSubInfo> beamSpanSubList = new List<CMyBeamSpanStirrSubInfo>();
        public List<CMyBeamSpanStirrSubInfo> beamSpanStirrSubList = new List<CMyBeamSpanStirrSubInfo>();
        public List<CMyBeamSpanAddStirrInfo> beamSpanAddStirrList = new List<CMyBeamSpanAddStirrInfo>();
        public List<CMyBeamSpanSubInfo> SubStirr_Old = null;
        public List<CMyBeamSpanAddStirrInfo> AddStirr_Old = null;
        public string SubStriiStr = null, AddStriiStr = null;
        public string SubStriiUniqueId = null, AddStirrUniqueId = null, FocusUniqueId = null;
        private bool ifGetOld3 = false, ifGetOld4 = false;    // 支座负筋标注取自原有图面

        public CMyPoint GetPt(bool InNative = true)
        {
            return InNative ? new CMyPoint(Stx, Sty, Stz) : new CMyPoint(Endx, Endy, Endz);
        }

        public CMyLine GetLine()
        {
            return new CMyLine(GetPt(true), GetPt(false));
        }

        public CMyPoint GetMidPt()
        {
            if (IsCyclic && PtOnArc != null)
                return new CMyPoint(PtOnArc.X, PtOnArc.Y, PtOnArc.Z);
            return GetLine().GetMidPt();
        }

        /// <summary>
        /// 梁跨的外框：梁线两侧各偏 B/2。
        /// </summary>
        public CMyRectangle BeamSpanRec
        {
            get { return GetRec(GetLine()); }
        }

        /// <summary>
        /// 净跨线的外框：净跨线两侧各偏 B/2。
        /// </summary>
        public CMyRectangle CutLineRec
        {
            get { return GetRec(CutLine ?? GetLine()); }
        }

        private CMyRectangle GetRec(CMyLine line)
        {
            CMyPoint st = line.GetPoint(true), end = line.GetPoint(false);
            double len = line.GetLineLong();
            double nx = len > 0 ? -(end.y - st.y) / len * B / 2 : 0;
            double ny = len > 0 ? (end.x - st.x) / len * B / 2 : 0;
            return new CMyRectangle(new CMyPoint(st.x + nx, st.y + ny, 0), new CMyPoint(end.x + nx, end.y + ny, 0),
                new CMyPoint(st.x - nx, st.y - ny, 0), new CMyPoint(end.x - nx, end.y - ny, 0));
        }

        public double GetLevOffset(bool InNative)
        {
            return InNative ? StLevOffset : EndLevOffset;
        }

        public double GetVerRebar(bool InNative)
        {
            return InNative ? StVerRebar : EndVerRebar;
        }

        public int GetAlineType(bool InNative)
        {
            return InNative ? StAline : EndAline;
        }

        public bool GetLinkPlate(bool InNative)
        {
            return InNative ? StLinkPlate : EndLinkPlate;
        }

        public CMyBeamText1 GetBeamText34(bool InNative)
        {
            return InNative ? beamText3 : beamText4;
        }

        public BeamSingleText4 GetTopText34(bool InNative)
        {
            return InNative ? topText3 : topText4;
        }

        public bool GetIfShow34(bool InNative)
        {
            return GetBeamText34(InNative).ifShow;
        }

        public void SetIfShow34(bool InNative, bool ifShow)
        {
            GetBeamText34(InNative).ifShow = ifShow;
        }

        public string GetUniqueId34(bool InNative)
        {
            return GetBeamText34(InNative).UniqueId;
        }

        public void SetUniqueId34(bool InNative, string uniqueId)
        {
            GetBeamText34(InNative).UniqueId = uniqueId;
        }

        public bool GetIfGetOld34(bool InNative)
        {
            return InNative ? ifGetOld3 : ifGetOld4;
        }

        public void SetIfGetOld34(bool InNative, bool ifGetOld)
        {
            if (InNative) ifGetOld3 = ifGetOld;
            else ifGetOld4 = ifGetOld;
        }

        /// <summary>
        /// 写入一端的支座负筋。标注取自原有图面的一端只有 forceToWrite 时才改写。
        /// </summary>
        public void SetBeamText34(CMyExtendStr reinStr, bool InNative, bool forceToWrite = false)
        {
            if (GetIfGetOld34(InNative) && !forceToWrite)
                return;
            GetBeamText34(InNative).theStr[0] = reinStr.Str;
            GetTopText34(InNative).theText = reinStr.Str;
            GetTopText34(InNative).AnalyText();
        }

        /// <summary>
        /// 按直径序号 diaIndex 生成上部通长筋（两根角筋，直径 list_Num0[diaIndex]）。
        /// ifAdd 为 true 时加为新的候选，否则替换第一个候选。
        /// </summary>
        public void GetbeamText2(BEAM001001 beam_001001, int diaIndex, string GradeStr, bool ifAdd)
        {
            string str = "2" + GradeStr + beam_001001.list_Num0[diaIndex].ToString();
            if (ifAdd || beamText2_List.Count == 0)
                beamText2_List.Add(str);
            else
                beamText2_List[0] = str;
            IfGetBT2 = true;
        }

        /// <summary>
        /// 悬挑端梁跨：上部筋全长由支座负筋标注，不另注通长筋，候选为空。
        /// </summary>
        public void GetbeamText2_1(BEAM001001 beam_001001, string GradeStr)
        {
            beamText2_List.Add(null);
            IfGetBT2 = true;
        }

        /// <summary>
        /// 由已按顺序串好的梁构件段 beamEles 得到梁跨的端点、是否多段及是否折梁。
        /// </summary>
        public void GetSecBeamSpanInfo()
        {
            if (beamEles.Count == 0)
                return;
            StPt = beamEles.First().StPt;
            EndPt = beamEles.Last().EndPt;
            Stx = StPt.X; Sty = StPt.Y; Stz = StPt.Z;
            Endx = EndPt.X; Endy = EndPt.Y; Endz = EndPt.Z;
            ifMultSec = beamEles.Count > 1;
            ifBend = 0;
            for (int i = 1; i < beamEles.Count; i++)
            {
                if (beamEles[i].IsCyclic || beamEles[i - 1].IsCyclic)
                    continue;
                double ang1 = beamEles[i - 1].GetLine().GetLineAng();
                double ang2 = beamEles[i].GetLine().GetLineAng();
                double dAng = Math.Abs(ang1 - ang2);
                if (Math.Min(dAng, 180 - dAng) > 1)
                    ifBend = 1;
            }
        }
    }
}
