using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 柱（长度单位毫米）
    /// </summary>
    public class CSimColumn_Rev
    {
        public int StJdNum;//起点节点号
        public int EndJdNum;
        public int ZuSec;//截面序号
        public double Angle;//角度（度）
        public int IfBrace;//0为柱，否则为斜撑
        public double Stx;
        public double Sty;
        public double Stz;
        public double Endx;
        public double Endy;
        public double Endz;
        public int Nfc;//抗震等级
        public int ZuMaterial;//截面材料
        public int ZuStyle;//截面类型
        public int B;
        public int H;
        public int U;
        public int T;
        public int D;
        public int F;
        public int B1;
        public int Tf;
        public int Tw;
        //配筋结果
        public int ZuStrType;
        public int Fy;
        public int Fyv;
        public int Rcc;//砼等级
        public double Uc;//轴压比
        public double UcMax;
        public int Asc;
        public int Asx;
        public int Asy;
        public double Rs;
        public double Rsv;
        public int Asv;
        public int Asv0;
        public int Asvj;
        public double v;
        public double ex;
        public double ey;
        public int ColumnFloorType;//楼层位置
        //Revit
        public double ZuAngle;//转角（弧度）
        public Element ColumnElement;
        public ElementId FamilySymId;
        public ElementId fsyId;
        public string FamilyName;
        public ElementId TopLevelId;
        public ElementId BaseLevelId;
        public double TopOffset;
        public double BaseOffset;
        public bool IfCircle = false;
        public int ZuNumInRev;
        public int WallZuOrNo;
        /// <summary>
        /// 匹配状态
        /// </summary>
        public int ifMatch = -1;
        /// <summary>
        /// 构件是否被更新过
        /// </summary>
        public bool ifNew = true;
        //刚域
        public int RigidJdNum;
        public int[] RigidJd = new int[100];
        public int RigidBeamNum;
        public int[] RigidBeam = new int[100];
        public int RigidWallEleNum;
        public int[] RigidWallEle = new int[100];
        //相连构件
        public List<int> BeamList = new List<int>();
        public List<bool> BeamLinkPl = new List<bool>();
        public List<int> WallList = new List<int>();
        public List<int> WallLinkPl = new List<int>();
        //外轮廓，由GetOutline求得
        public CMyLine Line1;
        public CMyLine Line2;
        public CMyLine Line3;
        public CMyLine Line4;

        public CMyPoint GetPt(bool InNative = true)
        {
            return InNative ? new CMyPoint(Stx, Sty, Stz) : new CMyPoint(Endx, Endy, Endz);
        }

        /// <summary>
        /// 柱截面的四个角点：以柱中心为原点，B沿局部x、H沿局部y，按ZuAngle转动，逆时针自左下角起
        /// </summary>
        private CMyPoint[] GetCorners()
        {
            double c = Math.Cos(ZuAngle);
            double s = Math.Sin(ZuAngle);
            CMyPoint[] pts = new CMyPoint[4];
            double[,] loc = { { -B / 2.0, -H / 2.0 }, { B / 2.0, -H / 2.0 }, { B / 2.0, H / 2.0 }, { -B / 2.0, H / 2.0 } };
            for (int i = 0; i < 4; i++)
            {
                pts[i] = new CMyPoint(Stx + loc[i, 0] * c - loc[i, 1] * s, Sty + loc[i, 0] * s + loc[i, 1] * c, Stz);
            }
            return pts;
        }

        /// <summary>
        /// 柱截面矩形
        /// </summary>
        public CMyRectangle ColumnRec
        {
            get
            {
                CMyPoint[] pts = GetCorners();
                return new CMyRectangle(pts[3], pts[2], pts[0], pts[1]);
            }
        }

        /// <summary>
        /// 圆柱截面（直径B）
        /// </summary>
        public CMyCircleBC ColumnCircle
        {
            get
            {
                return new CMyCircleBC(new CMyPoint(Stx, Sty, Stz), B / 2.0);
            }
        }

        /// <summary>
        /// 求柱截面外轮廓：Line1下边、Line2右边、Line3上边、Line4左边，首尾相接（逆时针）；
        /// 圆柱（IfCircle）没有矩形轮廓，返回false
        /// </summary>
        public bool GetOutline()
        {
            CMyPoint[] pts = GetCorners();
            Line1 = new CMyLine(pts[0], pts[1]);
            Line2 = new CMyLine(pts[1], pts[2]);
            Line3 = new CMyLine(pts[2], pts[3]);
            Line4 = new CMyLine(pts[3], pts[0]);
            return !IfCircle;
        }
    }
}
