using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 墙（长度单位毫米）
    /// </summary>
    public class CSimWall_Rev
    {
        public int StJdNum;//上部起点节点号
        public int EndJdNum;
        public int StJdNum_d;//下部起点节点号
        public int EndJdNum_d;
        public int WallSec;//截面序号
        public double HArc;//弓高
        public double H;
        public double Lwc;
        public double Stx;
        public double Sty;
        public double Stz;
        public double Endx;
        public double Endy;
        public double Endz;
        public double B;//墙厚
        public double WallLong;
        public int WallType;//0普通墙，3中间墙
        public double MaxZ;
        //洞口（读入的为沿墙距起点距离与距墙底高度）
        public int HoleNum;
        public double HoleStSc_X;
        public double HoleEndSc_X;
        public double HoleStSc_Z;
        public double HoleEndSc_Z;
        public CMyRectWallHole WallHole;
        public List<CMyRectWallHole> WallHoleList = new List<CMyRectWallHole>();
        //配筋结果
        public int Nfw;//抗震等级
        public int Rcw;//砼等级
        public int Fy;
        public int Fyv;
        public int Fyw;
        public int As;
        public double Ash;
        public double Rsh;
        public double Rwv;
        public double aa;
        public double Uc;//轴压比
        public double UcMax;
        public double StAs;
        public double EndAs;
        public int YorG;
        public int StYorG;
        public int EndYorG;
        public int YorNYz;
        public int ShortOrN;
        public int ToNfw;
        public double ToUc;
        public int OverNfw;
        public double OverUc;
        public double StShade;
        public double EndShade;
        //Revit
        public Element WallElement;
        public ElementId midWallTypeId;
        public ElementId FamilySymId;
        public string FamilyName;
        public ElementId BaseLevelId;
        public ElementId TopLevelId;
        public double BaseOffset;
        public double TopOffset;
        public bool IfRect = false;//矩形边界墙
        public List<Curve> CurveRect = new List<Curve>();
        public XYZ Normal;
        public XYZ PtOnArc = new XYZ();
        public bool IsCyclic = false;
        public XYZ StPt;
        public XYZ EndPt;
        public int ModelId;
        public string LinkPlateUid = "";
        public int WallIndex;//墙单元所在的墙
        /// <summary>
        /// 匹配状态
        /// </summary>
        public int ifMatch = -1;
        /// <summary>
        /// 构件是否被更新过
        /// </summary>
        public bool ifNew = true;
        //拆分与相交
        public int OldWallNum;
        public int TotalAddJd;
        public int[] AddJdNum = new int[100];
        public List<int> MidJdNums = new List<int>();
        public List<int> MidZuNum = new List<int>();
        public int CrossWallNum;
        public int StWidth;
        public int EndWidth;
        public int StZuNum;
        public int EndZuNum;
        public int StWallNum;
        public int EndWallNum;
        public int StBeamNum;
        public int EndBeamNum;
        public int StRigidZu;
        public int EndRigidZu;
        public bool StBeamLink;
        public bool EndBeamLink;
        public bool StBeamLinkPl;
        public bool EndBeamLinkPl;
        public List<int> BeamList = new List<int>();
        public List<bool> BeamLinkPl = new List<bool>();
        public bool ifStCor = false;
        public bool ifEndCor = false;
        public bool ifStCorL = false;
        public bool ifEndCorL = false;
        public double CorStx;
        public double CorSty;
        public double CorEndx;
        public double CorEndy;
        public CMyLine StSeatL = null;
        public CMyLine EndSeatL = null;
        public List<CMyExtendPoint> ShadowPts = new List<CMyExtendPoint>();//上层墙在本墙上的投影点
        public List<CMySimpWall> SimpWalls = new List<CMySimpWall>();//按投影拆分的墙段（WallType为4时）
        public int WallMemberNum;
        public int[] WallMember = new int[100];//所属边缘构件
        //尺寸标注
        public CMyLine[] DimLine = new CMyLine[2];
        public int DimLineIndex;
        public CMyRectangle FullRec = new CMyRectangle();

        public CMyLine GetLine()
        {
            return new CMyLine(new CMyPoint(Stx, Sty, Stz), new CMyPoint(Endx, Endy, Endz));
        }

        public CMyPoint GetPt(bool InNative = true)
        {
            return InNative ? new CMyPoint(Stx, Sty, Stz) : new CMyPoint(Endx, Endy, Endz);
        }

        public CMyPoint GetMidPt()
        {
            return new CMyPoint((Stx + Endx) / 2, (Sty + Endy) / 2, (Stz + Endz) / 2);
        }

        public double GetWallLong()
        {
            return Math.Sqrt((Endx - Stx) * (Endx - Stx) + (Endy - Sty) * (Endy - Sty));
        }

        /// <summary>
        /// 墙身矩形（轴线两侧各B/2）
        /// </summary>
        public CMyRectangle WallRec
        {
            get
            {
                return GetRec(B / 2);
            }
        }

        /// <summary>
        /// 尺寸线对应的矩形：墙身两侧各外扩 B/2 + scale
        /// </summary>
        public CMyRectangle GetDimRec(double scale)
        {
            return GetRec(B / 2 + scale);
        }

        private CMyRectangle GetRec(double half)
        {
            double len = GetWallLong();
            double nx = len == 0 ? 0 : -(Endy - Sty) / len * half;
            double ny = len == 0 ? 0 : (Endx - Stx) / len * half;
            return new CMyRectangle(new CMyPoint(Stx + nx, Sty + ny, 0), new CMyPoint(Endx + nx, Endy + ny, 0),
                new CMyPoint(Stx - nx, Sty - ny, 0), new CMyPoint(Endx - nx, Endy - ny, 0));
        }

        /// <summary>
        /// 由读入的洞口数据求洞口：沿墙距起点HoleStSc_X至HoleEndSc_X，距墙底HoleStSc_Z至HoleEndSc_Z；
        /// BotZ、TopZ为墙底、墙顶标高
        /// </summary>
        public void GetWallHole(double BotZ, double TopZ)
        {
            if (HoleNum <= 0)
            {
                return;
            }
            double len = GetWallLong();
            double dx = len == 0 ? 0 : (Endx - Stx) / len;
            double dy = len == 0 ? 0 : (Endy - Sty) / len;
            WallHole = new CMyRectWallHole();
            WallHole.stPt = new CMyPoint(Stx + dx * HoleStSc_X, Sty + dy * HoleStSc_X, BotZ + HoleStSc_Z);
            WallHole.endPt = new CMyPoint(Stx + dx * HoleEndSc_X, Sty + dy * HoleEndSc_X, BotZ + HoleEndSc_Z);
            WallHole.BASE_OFFSET = Convert.ToInt32(HoleStSc_Z);
            WallHole.TOP_OFFSET = Convert.ToInt32(HoleEndSc_Z - (TopZ - BotZ));
        }
    }
}
