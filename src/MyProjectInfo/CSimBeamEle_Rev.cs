using Autodesk.Revit.DB;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 梁跨中的一段梁构件（Revit 中的一个结构框架），坐标单位 mm。
    /// </summary>
    public class CSimBeamEle_Rev
    {
        public FamilyInstance BeamEleElement = null;
        public string FamilyName = null;
        public ElementId FamilySymId = null;
        public ElementId ReferLevelId = null;
        public int B = 0, H = 0, U = 0, T = 0, D = 0, F = 0;
        public string StLinkUid = null, EndLinkUid = null;      // 两端相连的梁构件
        public bool IsCyclic = false;
        public XYZ StPt = null, EndPt = null, PtOnArc = null;
        public double HArc = 0;
        public double Stx = 0, Sty = 0, Stz = 0, Endx = 0, Endy = 0, Endz = 0;
        public double StLevOffset = 0, EndLevOffset = 0, ZLevOffset = 0;
        public double SecRotate = 0;
        public int ZAlign = 0;
        public int BeamEleType = -1;            // 0 KL 1 KZL 2 L 3 XL 4 LL 6 WKL
        public int IfPj = 0;
        public bool IfCorPj = false;
        public string UniqueId1 = null, UniqueId2 = null, UniqueId3 = null, UniqueId4 = null, UniqueId5 = null, UniqueId6 = null, UniqueId7 = null;
        public string LinkPlateUid = null;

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
        /// 构件的外框：梁线两侧各偏 B/2。
        /// </summary>
        public CMyRectangle BeamEleRec
        {
            get
            {
                CMyPoint st = GetPt(true), end = GetPt(false);
                double len = GetLine().GetLineLong();
                double nx = len > 0 ? -(end.y - st.y) / len * B / 2 : 0;
                double ny = len > 0 ? (end.x - st.x) / len * B / 2 : 0;
                return new CMyRectangle(new CMyPoint(st.x + nx, st.y + ny, 0), new CMyPoint(end.x + nx, end.y + ny, 0),
                    new CMyPoint(st.x - nx, st.y - ny, 0), new CMyPoint(end.x - nx, end.y - ny, 0));
            }
        }

        /// <summary>
        /// 截面文字，如 "250x500"。
        /// </summary>
        public string GetSecStr()
        {
            return B.ToString() + "x" + H.ToString();
        }

        /// <summary>
        /// 顶标高相对楼层的高差(mm)：两端偏移的平均值加 Z 向偏移。
        /// </summary>
        public double GetLevOff()
        {
            return (StLevOffset + EndLevOffset) / 2 + ZLevOffset;
        }

        /// <summary>
        /// 标高文字：两端偏移相差超过 10 为 "(斜梁)"，否则以米计三位小数，如 "(-0.050)"。
        /// </summary>
        public string GetLevStr()
        {
            if (System.Math.Abs(StLevOffset - EndLevOffset) > 10)
                return "(斜梁)";
            return "(" + (GetLevOff() / 1000).ToString("f3") + ")";
        }
    }
}
