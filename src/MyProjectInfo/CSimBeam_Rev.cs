using System;
using Autodesk.Revit.DB;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 梁（长度单位毫米）
    /// </summary>
    public class CSimBeam_Rev
    {
        public int StJdNum;
        public int EndJdNum;
        public int BeamSec;//截面序号
        public MyClass.BeamSpanIndex beamSpanIndex;//所在梁跨
        public double HArc;//弓高
        public double Stx;
        public double Sty;
        public double Stz;
        public double Endx;
        public double Endy;
        public double Endz;
        public int StSplice;//起点约束
        public int EndSplice;
        public int Nfb;//抗震等级
        public int BeamType;//1有配筋结果，2只有剪力，0不创建
        public int B;
        public int H;
        public int U;
        public int T;
        public int D;
        public int F;
        public int H1;
        public int H2;
        public int L;
        public int L1;
        public int L2;
        public int h1;
        public int h2;
        public int AL;
        public int AC;
        public int AR;
        public int AV;
        public int AH;
        public int Rcb;//砼等级
        public int Fy;
        public int Fyv;
        //配筋结果，每梁9个截面
        public double[] TM = new double[9];
        public double[] BM = new double[9];
        public double[] TAst = new double[9];
        public double[] BAst = new double[9];
        public double[] V = new double[9];
        public double[] Asv = new double[9];
        public double[] TRatio = new double[9];
        public double[] BRatio = new double[9];
        public double[] DLM = new double[9];
        public double[] DLV = new double[9];
        public double[] LLM = new double[9];
        public double[] LLV = new double[9];
        public double ToAsv;
        public double ToAsvm;
        public double ToAstt;
        public double ToAst1;
        public XYZ pointOnArc;//弧梁上的点（英尺）
        public XYZ PtOnArc;
        public bool IsCyclic = false;
        public XYZ StPt;
        public XYZ EndPt;
        public CMyLine StSeatL = null;
        public CMyLine EndSeatL = null;
        //Revit
        public FamilyInstance BeamElement;
        public ElementId FamilySymId;
        public ElementId fsyId;
        public string FamilyName;
        public ElementId ReferLevelId;
        public double StLevOffset;
        public double EndLevOffset;
        public double SecRotate;
        public int ZAlign;
        public int StZuNum;
        public int EndZuNum;
        public int StRigidZu;
        public int EndRigidZu;
        public int beamCompIndex;

        /// <summary>
        /// 梁的方位角（度），起点指向终点，[0,360)
        /// </summary>
        public double Ang
        {
            get
            {
                double ang = Math.Atan2(Endy - Sty, Endx - Stx) * 180.0 / Math.PI;
                return ang < 0 ? ang + 360.0 : ang;
            }
        }

        /// <summary>
        /// 梁宽，取自截面表
        /// </summary>
        public int GetWidth(System.Collections.Generic.List<CSimSection_Rev> SecList)
        {
            return SecList[BeamSec - 1].B;
        }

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
    }
}
