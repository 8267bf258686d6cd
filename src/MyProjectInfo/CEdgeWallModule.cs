using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 边缘构件的墙肢（线图元）
    /// </summary>
    public class CEdgeWallModule
    {
        public double Stx;
        public double Sty;
        public double Stz;
        public double Endx;
        public double Endy;
        public double Endz;
        public int StJdNum;//构件内节点号
        public int EndJdNum;
        public int OldWallNum;
        public int Width;
        public double WallLong;
        public double StAs;
        public double EndAs;
        public double StShade;
        public double EndShade;
        public double Ash;
        public int ShortOrN;
        public double Uc;
        public int Nfw;
        public double ToUc;
        public int ToNfw;
        public int YOrG;
        public int Rcw;
        public int Fy;
        public int Fyv;
        public int Fyw;
        public int YorNYz;
        public bool IfSec2 = true;
        public bool IfSec4 = true;
        public bool IsCyclic = false;
        public XYZ PtOnArc;
        public CMyLine StSeatL = null;
        public CMyLine EndSeatL = null;
        public List<int> EdgeList1 = new List<int>();
        public List<int> EdgeList2 = new List<int>();
        public List<int> EdgeList3 = new List<int>();
        public List<int> EdgeList4 = new List<int>();

        public CMyLine GetLine()
        {
            return new CMyLine(new CMyPoint(Stx, Sty, Stz), new CMyPoint(Endx, Endy, Endz));
        }

        public CMyPoint GetPt(bool InNative = true)
        {
            return InNative ? new CMyPoint(Stx, Sty, Stz) : new CMyPoint(Endx, Endy, Endz);
        }

        public double GetWallLong()
        {
            return Math.Sqrt((Endx - Stx) * (Endx - Stx) + (Endy - Sty) * (Endy - Sty));
        }
    }
}
