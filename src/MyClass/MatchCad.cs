/*
 * Holds per-element data for matching against CAD lines. MatchCadBW carries one element with a
 * single start/end line, MatchCadC carries two such lines suffixed _b and _h, and MatchCadP
 * carries a floor with its outline segments and paired old and new reference lines. Points are
 * read and written through a bool that picks start (true) or end (false), and the setters change
 * only X and Y. CorPlateOutLine moves floor outline edges lying on an old reference line onto the
 * paired new line and re-joins neighbouring edges at their intersections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

using PubConflict;

namespace MyClass
{
    public class MatchCadBW
    {
        public Element theEle;
        public double Stx;
        public double Sty;
        public double Stz;
        public double Endx;
        public double Endy;
        public double Endz;
        public int B;
        public bool IsCyclic = false;
        public double lineAng;
        public CMyLine GetLine()
        {
            return new CMyLine(new CMyPoint(Stx, Sty, Stz), new CMyPoint(Endx, Endy, Endz));
        }
        public CMyPoint GetPt(bool bl)
        {
            if (bl == true)
            {
                return new CMyPoint(Stx, Sty, Stz);
            }
            else
            {
                return new CMyPoint(Endx, Endy, Endz);
            }
        }
        /// <summary>
        /// The midpoint is in plan: Z is set to 0 whatever the endpoints' Z values are.
        /// </summary>
        public CMyPoint GetMidPt()
        {
            return new CMyPoint((Stx + Endx) / 2, (Sty + Endy) / 2, 0);
        }
        /// <summary>
        /// Only X and Y change. Stz or Endz keep their previous values.
        /// </summary>
        public void SetPt(bool bl, CMyPoint pt)
        {
            if (bl == true)
            {
                Stx = pt.x;
                Sty = pt.y;
            }
            else
            {
                Endx = pt.x;
                Endy = pt.y;
            }
        }
        /// <summary>
        /// A line is added only if CalDist to every stored line is 5 or more. Setting i past Count
        /// ends the scan at the first near-duplicate.
        /// </summary>
        public void AddLine(CMyLine line)
        {
            bool ifexi = false;
            for (int i = 0; i < Lines.Count; i++)
            {
                if (MyMath.MathCal.CalDist(Lines[i], line) < 5)
                {
                    ifexi = true;
                    i = Lines.Count + 2;
                }
            }
            if (ifexi == false)
            {
                Lines.Add(line);
            }
        }
        public bool ifSuc = false;//是否匹配成功
        public bool ifMove = false;//是否已经移动
        public List<CMyLine> Lines = new List<CMyLine>();
    }

    /// <summary>
    /// Holds two independent sets of the same fields and methods as MatchCadBW, one suffixed _b and
    /// one _h. Each set has its own line, duplicate-filtered Lines list, success and move flags,
    /// and left and right edge lines.
    /// </summary>
    public class MatchCadC
    {
        public Element theEle;//柱对象
        public double Stx_b;
        public double Sty_b;
        public double Stz_b;
        public double Endx_b;
        public double Endy_b;
        public double Endz_b;
        public int B_b;
        public double lineAng_b;
        public double Stx_h;
        public double Sty_h;
        public double Stz_h;
        public double Endx_h;
        public double Endy_h;
        public double Endz_h;
        public int B_h;
        public double lineAng_h;
        public CMyLine GetLine_b()
        {
            return new CMyLine(new CMyPoint(Stx_b, Sty_b, Stz_b), new CMyPoint(Endx_b, Endy_b, Endz_b));
        }
        public CMyPoint GetPt_b(bool bl)
        {
            if (bl == true)
            {
                return new CMyPoint(Stx_b,Sty_b,Stz_b);
            }
            else
            {
                return new CMyPoint(Endx_b, Endy_b,Endz_b);
            }
        }
        public CMyPoint GetMidPt_b()
        {
            return new CMyPoint((Stx_b + Endx_b) / 2, (Sty_b + Endy_b) / 2, 0);
        }
        public void SetPt_b(bool bl, CMyPoint pt)
        {
            if (bl == true)
            {
                Stx_b = pt.x;
                Sty_b = pt.y;
            }
            else
            {
                Endx_b = pt.x;
                Endy_b = pt.y;
            }
        }
        /// <summary>
        /// Applies the same 5-unit duplicate rule as MatchCadBW.AddLine, to Lines_b only.
        /// </summary>
        public void AddLine_b(CMyLine line)
        {
            bool ifexi = false;
            for (int i = 0; i < Lines_b.Count; i++)
            {
                if (MyMath.MathCal.CalDist(Lines_b[i], line) < 5)
                {
                    ifexi = true;
                    i = Lines_b.Count + 2;
                }
            }
            if (ifexi == false)
            {
                Lines_b.Add(line);
            }
        }
        public CMyLine GetLine_h()
        {
            return new CMyLine(new CMyPoint(Stx_h, Sty_h, Stz_h), new CMyPoint(Endx_h, Endy_h, Endz_h));
        }
        public CMyPoint GetPt_h(bool bl)
        {
            if (bl == true)
            {
                return new CMyPoint(Stx_h, Sty_h, Stz_h);
            }
            else
            {
                return new CMyPoint(Endx_h, Endy_h,Endz_h);
            }
        }
        public CMyPoint GetMidPt_h()
        {
            return new CMyPoint((Stx_h + Endx_h) / 2, (Sty_h + Endy_h) / 2, 0);
        }
        public void SetPt_h(bool bl, CMyPoint pt)
        {
            if (bl == true)
            {
                Stx_h = pt.x;
                Sty_h = pt.y;
            }
            else
            {
                Endx_h = pt.x;
                Endy_h = pt.y;
            }
        }
        /// <summary>
        /// Applies the same rule, to Lines_h only.
        /// </summary>
        public void AddLine_h(CMyLine line)
        {
            bool ifexi = false;
            for (int i = 0; i < Lines_h.Count; i++)
            {
                if (MyMath.MathCal.CalDist(Lines_h[i], line) < 5)
                {
                    ifexi = true;
                    i = Lines_h.Count + 2;
                }
            }
            if (ifexi == false)
            {
                Lines_h.Add(line);
            }
        }
        public bool ifSuc_b = false;//列表匹配是否成功
        public bool ifMove_b = false;//列表是否移动
        public List<CMyLine> Lines_b = new List<CMyLine>();//已经匹配部分的线
        public CMyLine line_L_b = new CMyLine();//左侧边线
        public CMyLine line_R_b = new CMyLine();//右侧边线
        public bool ifSuc_h = false;//是否匹配成功
        public bool ifMove_h = false;//是否已经移动
        public List<CMyLine> Lines_h = new List<CMyLine>();//已经匹配部分的线
        public CMyLine line_L_h = new CMyLine(); //左侧边线
        public CMyLine line_R_h = new CMyLine();//右侧边线
    }

    /// <summary>
    /// bwLine_olds[i] and bwLine_news[i] form a pair. CorPlateOutLine reads both at the same index,
    /// so the two lists must have the same length and order.
    /// </summary>
    public class MatchCadP
    {
        public Floor floor;//楼板对象
        public ICollection<ElementId> mLineIds = null;
        public List<ModelLine> mLines = new List<ModelLine>();//楼板边线
        public List<CMyLine> OutLine = new List<CMyLine>();//楼板外轮廓线
        public List<CMyLine> bwLine_olds = new List<CMyLine>();
        public List<CMyLine> bwLine_news = new List<CMyLine>();
        /// <summary>
        /// For each old line, the first outline edge that is parallel within maxAng and whose
        /// midpoint lies within 100 of that line is moved onto the paired new line. No further
        /// edges are tried for that old line.
        /// </summary>
        public void CorPlateOutLine(double maxAng)
        {
            for (int i = 0; i < bwLine_olds.Count; i++)
            {
                double angi = MyMath.MathCal.GetAng(bwLine_olds[i]);
                for (int j = 0; j < OutLine.Count; j++)
                {
                    double angj = MyMath.MathCal.GetAng(OutLine[j]);
                    // The second test treats opposite directions as parallel: angles 1 and 179
                    // differ by 178, and 180 − 178 = 2, which passes for maxAng 3. maxAng must use
                    // the same unit as GetAng, in which 180 is a half turn.
                    if (Math.Abs(angi - angj) < maxAng || 180 - Math.Abs(angi - angj) < maxAng)
                    {
                        if (MyMath.MathCal.CalDist(bwLine_olds[i],OutLine[j].GetMidPt()) < 100)
                        {
                            CMyPoint pt1 = OutLine[j].GetPoint(true);
                            CMyPoint pt2 = OutLine[j].GetPoint(false);


                            // Both endpoints are replaced by their feet on the paired new line
                            // (Calfoot), so the edge takes the new line's position.
                            CMyPoint pt1new = MyMath.MathCal.Calfoot(bwLine_news[i], pt1);
                            CMyPoint pt2new = MyMath.MathCal.Calfoot(bwLine_news[i], pt2);

                            OutLine[j].SetPoint(pt1new, true);
                            OutLine[j].SetPoint(pt2new, false);

                            // Neighbours are the other edges with an endpoint within 1 of pt1 or
                            // pt2. Each such pair is re-joined at the intersection of the two
                            // lines, so the corners meet again after the move. Each of pt1 and pt2
                            // joins at most one end of every neighbour.
                            for (int k = 0; k < OutLine.Count; k++)
                            {
                                if (k != j)
                                {
                                    if (MyMath.MathCal.CalDist(pt1, OutLine[k].GetPoint(true)) < 1)
                                    {
                                        CMyPoint pt3 = MyMath.MathCal.GetLineCross(OutLine[j], OutLine[k]);
                                        OutLine[j].SetPoint(pt3, true);
                                        OutLine[k].SetPoint(pt3, true);
                                    }
                                    else if (MyMath.MathCal.CalDist(pt1, OutLine[k].GetPoint(false)) < 1)
                                    {
                                        CMyPoint pt3 = MyMath.MathCal.GetLineCross(OutLine[j], OutLine[k]);
                                        OutLine[j].SetPoint(pt3, true);
                                        OutLine[k].SetPoint(pt3, false);
                                    }


                                    if (MyMath.MathCal.CalDist(pt2, OutLine[k].GetPoint(true)) < 1)
                                    {
                                        CMyPoint pt3 = MyMath.MathCal.GetLineCross(OutLine[j], OutLine[k]);
                                        OutLine[j].SetPoint(pt3, false);
                                        OutLine[k].SetPoint(pt3, true);
                                    }
                                    else if (MyMath.MathCal.CalDist(pt2, OutLine[k].GetPoint(false)) < 1)
                                    {
                                        CMyPoint pt3 = MyMath.MathCal.GetLineCross(OutLine[j], OutLine[k]);
                                        OutLine[j].SetPoint(pt3, false);
                                        OutLine[k].SetPoint(pt3, false);
                                    }
                                }
                            }
                            // Setting j past Count stops the search after the first matched edge
                            // for this old line.
                            j = OutLine.Count + 2;
                        }
                    }
                }
            }
        }
    }
}
