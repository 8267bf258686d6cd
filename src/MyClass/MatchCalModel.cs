/*
 * Three data holders pair a Revit Element and a related ElementId with a floor number and an ifNew
 * flag that starts true. The line-type holder turns its stored start and end coordinates into
 * CMyLine and CMyPoint values. The polygon holder keeps an ordered ring of boundary lines and,
 * through GetOutPt, derives one corner point per line. GetOutPt must run after outLines is filled,
 * and it appends to OutPtList without clearing it, so a second call repeats every corner.
 */
using MyMath;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace MyClass
{
    public class MatchCalModelBW
    {
        public Element theEle;//元素
        public ElementId fsyId;//附属原始构件id
        public double Stx, Sty, Stz;//构件起点
        public double Endx, Endy, Endz;//构件终点
        public int B;//层号
        public XYZ PtOnArc = new XYZ();
        public bool IsCyclic = false;
        public CMyLine GetLine()//为几何空间线
        {
            CMyLine aline = new CMyLine(new CMyPoint(Stx, Sty, Stz), new CMyPoint(Endx, Endy, Endz));
            return aline;
        }
        /// <summary>
        /// True gives the start point and false gives the end point.
        /// </summary>
        public CMyPoint GetPt(bool bl)//为几何空间点
        {
            if (bl)
            {
                CMyPoint stPt = new CMyPoint(Stx, Sty, Stz);
                return stPt;
            }
            else
            {
                CMyPoint endPt = new CMyPoint(Endx, Endy, Endz);
                return endPt;
            }
        }
        /// <summary>
        /// The height is dropped, so a start of (0,0,5) and an end of (4,2,9) give (2,1,0).
        /// </summary>
        public CMyPoint GetMidPt()//平面中点，z为0
        {
            return new CMyPoint((Stx + Endx) / 2, (Sty + Endy) / 2, 0);
        }

        public bool ifNew = true;
    }
    public class MatchCalModelC
    {
        public Element theEle;//元素
        public ElementId fsyId;//附属原始构件id
        public double Stx, Sty, Stz;//构件起点
        public double Endx, Endy, Endz;//构件终点
        public double ZuAngle;//转轴参数
        public int B;//层号
        public int H;//梁柱高度
        /// <summary>
        /// Stays -1 until a caller assigns it.
        /// </summary>
        public int IfBrace = -1;//判断梁柱/支撑

        public bool ifNew = true;
    }
    public class MatchCalModelP
    {
        public Element theEle;//元素
        public ElementId fsyId;//附属原始构件id

        public int B;//层号
        public List<CMyLine> outLines = new List<CMyLine>();
        public List<CMyPoint> OutPtList = new List<CMyPoint>();

        public double LevOffset;

        public bool ifNew = true;

        public void GetOutPt()
        {
            // For each neighbouring pair, the corner is the next line's start if that start lies
            // within 0.01 of either end of the current line; otherwise it is the next line's end.
            // For example, (0,0)->(1,0) followed by (1,1)->(1,0) fails both checks, so the end
            // (1,0) is added.
            for (int i = 0; i < outLines.Count - 1; i++)
            {
                //计算点线关系
                CMyPoint st11 = outLines[i].GetPoint(true);
                CMyPoint ed11 = outLines[i].GetPoint(false);

                CMyPoint st12 = outLines[i + 1].GetPoint(true);
                CMyPoint ed12 = outLines[i + 1].GetPoint(false);
                if (MathCal.CalDist(st11, st12) < 0.01 || MathCal.CalDist(ed11, st12) < 0.01)
                {
                    OutPtList.Add(st12);
                }
                else OutPtList.Add(ed12);
            }
            // Pairs the last line with the first to close the ring, so n lines give n corners and
            // an empty list gives none; a single line is compared with itself and yields its own
            // start.
            if (outLines.Count > 0)
            {
                CMyPoint st11 = outLines.Last().GetPoint(true);
                CMyPoint ed11 = outLines.Last().GetPoint(false);

                CMyPoint st12 = outLines.First().GetPoint(true);
                CMyPoint ed12 = outLines.First().GetPoint(false);
                if (MathCal.CalDist(st11, st12) < 0.01 || MathCal.CalDist(ed11, st12) < 0.01)
                {
                    OutPtList.Add(st12);
                }
                else OutPtList.Add(ed12);
            }
        }
    }

}
