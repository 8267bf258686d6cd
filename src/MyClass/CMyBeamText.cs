/*
 * Holds the text of beam annotations and derives layout geometry and parsed rebar numbers from it.
 * CMyBeamText1 keeps up to five text lines with placement flags, and caches the width, height,
 * start point and helper lines built from them. Its width and height methods have to run before
 * GetStrPt, the line builders and GetFocusPt, which read textW, textH, int1 and strPt. Each
 * BeamSingleText class takes one string through theText and parses it in AnalyText into numbers,
 * reporting the outcome in ifOk: 0 not yet parsed, 1 parsed, 2 failed, 3 null, "0" or empty.
 * Assigning theText again after the first time puts ifOk back to 0 along with most parse results,
 * since AnalyText only parses while ifOk is 0.
 */
namespace MyClass
{
    using System.Collections.Generic;  
    using Autodesk.Revit.DB;
    using MyMath;

    /// <summary>
    /// One beam annotation: its lines, the flags that place it, and geometry cached on first
    /// computation. The cached values (textW, textH, wLine, strPt, FocusNum, IfSimp) are not
    /// refreshed when theStr changes, so fill the lines before any of them is read.
    /// </summary>
    public class CMyBeamText1 
    {
        public bool ifShow = false;

        /// <summary>
        /// Entries may stay null; the width and height methods skip null entries, while FocusNum
        /// reads entry 0 and IfSimp reads entries 0 to 3 directly.
        /// </summary>
        public string[] theStr = new string[5];

        public bool ifGetStr = false;

        /// <summary>
        /// Written only by CalTextHeight1 as the count of non-null lines, and read by GetFocusPt in
        /// the concentrated branch, so the height must be computed first.
        /// </summary>
        public int int1 = 0; // 多少行文字

        /// <summary>
        /// GethLine2 tests this flag before bl2, so the default 1 takes the centred branch even
        /// when bl2 is 1; values 0 and 2 are treated alike there unless bl2 is 1.
        /// </summary>
        public int bl1 = 1;  // 锚入方向 0:向左；1：对中；2：向右

        /// <summary>
        /// In GetFocusPt any nonzero value selects the concentrated branch; GethLine2 reacts only
        /// to the value 1.
        /// </summary>
        public int bl2 = 0;  // 集中标注
        /// <summary>
        /// Nonzero makes GetFocusPt add the sideways offset dou2, with its direction taken from
        /// bl4.
        /// </summary>
        public int bl3 = 0;  // 附加变截面信息  0 : 无变截面信息；1 : 有变截面信息
        /// <summary>
        /// Only 0 shifts the focus point by minus dou2 in x; any other value shifts it by plus
        /// dou2.
        /// </summary>
        public int bl4 = 1;  // 与纵筋相对位置  0:左或下 1:右或上
        public int bl5 = 0;  // 侧腰筋    0:无        1:有
        /// <summary>
        /// Nonzero takes dou3 off the vertical offset in GetFocusPt.
        /// </summary>
        public int bl6 = 0;  // 受扭腰筋  0:构造腰筋  1:受扭腰筋
        /// <summary>
        /// dou1 to dou3 are multiplied by Sc/100 in GetFocusPt, so at scale 100 they are used as
        /// given.
        /// </summary>
        public double dou1 = 15;  // 任意行垂直距离
        public double dou2 = 3;   // 腰筋与对准位置的水平距离
        public double dou3 = 3;   // 受扭腰筋与构造腰筋之间的垂直距离
        public double dou4 = 0.5; // 集中标注向上移动百分比

        /// <summary>
        /// Zero means not computed: the width and height methods recompute only while these are 0,
        /// so they must be reset to 0 after theStr or the scale changes.
        /// </summary>
        public double textW = 0;  // 文本宽度
        public double textH = 0;  // 文本高度
        public CMyRectangle rec = new CMyRectangle(); // 最小文本过滤外框
        /// <summary>
        /// Shared cache of GetwLine1, GetwLine2 and GetwLine3; whichever runs first fixes it,
        /// unless GetwLine3 is called with ifnew.
        /// </summary>
        public CMyLine wLine = null;    // 基本定位水平方向线
        public CMyLine hLine1 = null;   // 基本定位垂直方向线1
        public CMyLine hLine2 = null;   // 基本定位垂直方向线2
        /// <summary>
        /// Origin for every line builder and for GetFocusPt; GetStrPt fills it when it is null or
        /// when ifnew is passed.
        /// </summary>
        public CMyPoint strPt = null;   // 起点
        /// <summary>
        /// Degrees; GetFocusPt converts it with PI/180 before passing it on, while the line
        /// builders pass their Ang argument through unchanged.
        /// </summary>
        public double strAng = 0;  // 字符串角度
        public double lineAng = 0;  // 基线角度
        public double mDist = 0;    // 用于配筋文本的位置比较

        public bool ifPass = false; // 是否已经被处理

        public string UniqueId = "0";	// 唯一Id 标号

        public List<CMyLine> wLines = null;	// 文本轮廓线段

        public ElementId eleId = null;			// Revit标注对象Id
        public AnnotationSymbol AnSym = null;	// Revit标注对象
        /// <summary>
        /// Cache behind FocusNum, filled on first read.
        /// </summary>
        private string focusNum = null;
        /// <summary>
        /// -1 marks IfSimp as not yet evaluated; afterwards it holds 0, 1 or 2.
        /// </summary>
        private int ifSimp = -1;   // 是否是简支梁 

        public bool IfLose = false;     // 是否被标记为失效原梁文本
        public bool IfOpposite = false;     // 是否相反方向配筋
        public List<int> BeamSpanIndexs = null;     // 所在跨索引
        public string ReleId ;

        public string FocusNum
        {
            get
            {
                if (focusNum == null)
                {
                    string pp = theStr[0];
                    int rr = pp.IndexOf(" ");

                    if (rr > 0)
                    {
                        focusNum = pp.Substring(0, rr);
                    }
                    else
                    {
                        focusNum = pp;
                    }

                    return focusNum;
                }
                else
                {
                    return focusNum;
                }
            }
        }
 
        public int IfSimp
        {
            get
            {
                if (ifSimp == -1)
                {
                    if (theStr[0] != "" && theStr[1] != "" || theStr[1] != "" &&
                            theStr[2] != "" || theStr[2] != "" && theStr[3] != "" ||
                            theStr[0] != "" && theStr[2] != "")    //  二排至多排
                    {
                        ifSimp = 1;
                    }
                    else if (theStr[0] == "")     // 下部通长筋
                    {
                        ifSimp = 2;
                    }
                    else
                    {
                        ifSimp = 0;
                    }

                    return ifSimp;
                }
                else
                {
                    return ifSimp;
                }
            }
        }
 
        /// <summary>
        /// Estimates the width of the longest line and caches it in textW. The width per character
        /// is SingW1*Sc/100; each '$', '#', '&amp;' or apostrophe adds SingW2-SingW1, and each '('
        /// takes away 2*(SingW1-SingW3). These two adjustments are not scaled by Sc.
        /// </summary>
        public double CalTextWidth1(int textTypeId, double Sc, int SingW1 = 121, int SingW2 = 192, int SingW3 = 80)
        {
            if (textW == 0)  // 计算文本宽度
            {
                int mm = 0;
                int ll = 0;
                for (int i = 0; i < theStr.Length; i++)
                {
                    // Strict > keeps the first of equally long lines.
                    if (theStr[i] != null && theStr[i].Length > mm)
                    {
                        mm = theStr[i].Length;
                        ll = i;
                    }
                }
                if (mm > 0)
                {
                    // Split yields one more piece than there are separators, so Length-1 counts
                    // the marked characters.
                    int qq = theStr[ll].Split(new char[] { '$', '#', '&', '\'' }).Length - 1;
                    // The count of '(' is doubled, so each one is taken twice in the narrowing
                    // term.
                    int pp = (theStr[ll].Split(new char[] { '(' }).Length - 1) * 2;
                    double rr1 = 0;
                    // Type ids 1 and 2 give the same width; any other id leaves rr1 at 0, so only
                    // the adjustment terms remain.
                    if (textTypeId == 1)
                    {
                        rr1 = SingW1 * Sc / 100;
                    }
                    else if (textTypeId == 2)
                    {
                        rr1 = SingW1 * Sc / 100;
                    }

                    // Example with the defaults and Sc 100 on "ab$c(d)": rr1 is 121, qq 1 and pp
                    // 2, so 7*121 + 1*71 - 2*41 = 836.
                    textW = mm * rr1 + qq * (SingW2 - SingW1) - pp * (SingW1 - SingW3);   // 最大字符长度
                    return textW;
                }
                else
                {
                    // Nothing is cached here, so a later call retries once text is present.
                    return 0;
                }
            }
            else
            {
                return textW;
            }
        }

        public double CalTextWidth2(int textTypeId, double Sc, int SingW1 = 121, int SingW2 = 192, int SingW3 = 80)
        {
            if (textW == 0)  // 计算文本宽度
            {
                int mm = 0;  // 集中标注长度
                if (theStr[0] != null)
                {
                    mm = System.Math.Max(mm, theStr[0].Length);
                }
                
                if (mm > 0)
                {
                    int qq = theStr[0].Split(new char[] { '$', '#', '&', '\'' }).Length - 1;
                    int pp = (theStr[0].Split(new char[] { '(' }).Length - 1) * 2;
                    double rr1 = 0;
                    if (textTypeId == 1)
                    {
                        // The fixed 122 replaces SingW1 only in the per-character term; the
                        // adjustments below still use SingW1.
                        rr1 = 122 * Sc / 100;
                    }
                    else if (textTypeId == 2)
                    {
                        rr1 = 122 * Sc / 100;
                    }

                    // Example at Sc 100 on "ab#": 3*122 + 1*(192-121) - 0 = 437.
                    textW = mm * rr1 + qq * (SingW2 - SingW1) - pp * (SingW1 - SingW3);   // 最大字符长度

                    return textW;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return textW;
            }
        }

        /// <summary>  计算文本高度
        /// </summary>
        /// <param name="textTypeId">  1 特种 ； 2 梁注</param>
        /// <param name="Sc">  输出比例尺</param>
        /// <returns>  返回文本高度 </returns>
        public double CalTextHeight1(int textTypeId, double Sc)
        {
            // The height is summed from zero, adding one 300*Sc/100 step per non-null line. int1
            // is recounted only on this path, so it keeps its last value once textH is cached.
            if (textH == 0)  // 计算文本高度
            {
                int1 = 0;
                double rr1 = 0;
                // With a textTypeId other than 1 or 2 the step is 0; textH stays 0 and the next
                // call recomputes.
                if (textTypeId == 1)
                {
                    rr1 = 300 * Sc / 100;
                }
                else if (textTypeId == 2)
                {
                    rr1 = 300 * Sc / 100;
                }

                // Empty strings are non-null and still count as lines. Example: three non-null
                // lines at Sc 100 give textH 900 and int1 3.
                for (int i = 0; i < theStr.Length; i++)
                {
                    if (theStr[i] != null)
                    {
                        textH += rr1;
                        int1++;
                    }
                }

                return textH;
            }
            else
            {
                return textH;
            }
        }  

        /// <summary>
        /// Builds, once, a segment of length textW centred on strPt.x at strPt.y-150 in the
        /// unrotated frame, then passes both ends with strPt and Ang through MathCal.Getpoint. The
        /// result is cached in wLine, which is shared with GetwLine2 and GetwLine3.
        /// </summary>
        public CMyLine GetwLine1(double Ang)  // 计算最小过滤轮廓线  基线往上
        {
            if (wLine == null)
            {
                CMyPoint q1 = new CMyPoint(strPt.x - textW / 2, strPt.y - 150, 0);
                CMyPoint q2 = new CMyPoint(strPt.x + textW / 2, strPt.y - 150, 0);

                wLine = new CMyLine(MathCal.Getpoint(strPt, q1, Ang), MathCal.Getpoint(strPt, q2, Ang));
                return wLine;
            }
            else
            {
                return wLine;
            }
        }

        /// <summary>
        /// Mirror of GetwLine1 at strPt.y+150. It uses the same wLine cache, so it returns
        /// GetwLine1's line if that ran first.
        /// </summary>
        public CMyLine GetwLine2(double Ang)  // 计算最小过滤轮廓线  基线往下
        {
            if (wLine == null)
            {
                CMyPoint q1 = new CMyPoint(strPt.x - textW / 2, strPt.y + 150, 0);
                CMyPoint q2 = new CMyPoint(strPt.x + textW / 2, strPt.y + 150, 0);

                wLine = new CMyLine(MathCal.Getpoint(strPt, q1, Ang), MathCal.Getpoint(strPt, q2, Ang));
                return wLine;
            }
            else
            {
                return wLine;
            }
        }

        /// <summary>
        /// The offset scales with Sc: at Sc 100 the segment lies at strPt.y+300 before
        /// MathCal.Getpoint. ifnew forces a rebuild and overwrites the shared wLine.
        /// </summary>
        public CMyLine GetwLine3(double Ang, double Sc, bool ifnew = false)  // 计算最小过滤轮廓线  中心
        {
            if (wLine == null | ifnew)
            {
                CMyPoint q1 = new CMyPoint(strPt.x - textW / 2, strPt.y + Sc * 3.0, 0);
                CMyPoint q2 = new CMyPoint(strPt.x + textW / 2, strPt.y + Sc * 3.0, 0);

                wLine = new CMyLine(MathCal.Getpoint(strPt, q1, Ang), MathCal.Getpoint(strPt, q2, Ang));
                return wLine;
            }
            else
            {
                return wLine;
            }
        }

        /// <summary>
        /// Built fresh on each call at strPt.y+50 and never stored in wLine.
        /// </summary>
        public CMyLine GetwLine4(double Ang)  // 计算最小过滤轮廓线  基线往下50mm
        {
            CMyPoint q1 = new CMyPoint(strPt.x - textW / 2, strPt.y + 50, 0);
            CMyPoint q2 = new CMyPoint(strPt.x + textW / 2, strPt.y + 50, 0);

            return new CMyLine(MathCal.Getpoint(strPt, q1, Ang), MathCal.Getpoint(strPt, q2, Ang));
        }
        
        /// <summary>
        /// Sets hLine1 and hLine2 at the text edges strPt.x-textW/2 and strPt.x+textW/2, each
        /// running from strPt.y to strPt.y+textH+add before MathCal.Getpoint. Example: textW 836,
        /// textH 900 and add 0 give x-418 and x+418, each from y to y+900.
        /// </summary>
        public void GethLine1(double Ang, double add = 0)  // 构造垂直线 基部指定实际参考点
        {
            CMyPoint q1 = new CMyPoint(strPt.x - textW / 2, strPt.y, 0);
            CMyPoint q2 = new CMyPoint(strPt.x - textW / 2, strPt.y + textH + add, 0);

            hLine1 = new CMyLine(MathCal.Getpoint(strPt, q1, Ang), MathCal.Getpoint(strPt, q2, Ang));


            CMyPoint q3 = new CMyPoint(strPt.x + textW / 2, strPt.y, 0);
            CMyPoint q4 = new CMyPoint(strPt.x + textW / 2, strPt.y + textH + add, 0);
            hLine2 = new CMyLine(MathCal.Getpoint(strPt, q3, Ang), MathCal.Getpoint(strPt, q4, Ang));
        }

        /// <summary>
        /// Sets the two edge lines from strPt.y to strPt.y-textH, placing the text block around
        /// strPt according to bl1 and then bl2.
        /// </summary>
        public void GethLine2(double Ang)  // 构造垂直线
        {
            // bl1 1 centres the block on strPt, with edges at x-textW/2 and x+textW/2.
            if (bl1 == 1)
            {
                CMyPoint q1 = new CMyPoint(strPt.x - textW / 2, strPt.y, 0);
                CMyPoint q2 = new CMyPoint(strPt.x - textW / 2, strPt.y - textH, 0);

                hLine1 = new CMyLine(MathCal.Getpoint(strPt, q1, Ang), MathCal.Getpoint(strPt, q2, Ang));


                CMyPoint q3 = new CMyPoint(strPt.x + textW / 2, strPt.y, 0);
                CMyPoint q4 = new CMyPoint(strPt.x + textW / 2, strPt.y - textH, 0);

                hLine2 = new CMyLine(MathCal.Getpoint(strPt, q3, Ang), MathCal.Getpoint(strPt, q4, Ang));
            }
            else if (bl2 == 1)
            {
                // bl2 1 with bl1 not 1: strPt is the left edge and x+textW the right edge.
                CMyPoint q1 = new CMyPoint(strPt.x, strPt.y, 0);
                CMyPoint q2 = new CMyPoint(strPt.x, strPt.y - textH, 0);

                hLine1 = new CMyLine(MathCal.Getpoint(strPt, q1, Ang), MathCal.Getpoint(strPt, q2, Ang));


                CMyPoint q3 = new CMyPoint(strPt.x + textW, strPt.y, 0);
                CMyPoint q4 = new CMyPoint(strPt.x + textW, strPt.y - textH, 0);

                hLine2 = new CMyLine(MathCal.Getpoint(strPt, q3, Ang), MathCal.Getpoint(strPt, q4, Ang));
            }
            else
            {
                // Otherwise strPt is the right edge and x-textW the left edge.
                CMyPoint q1 = new CMyPoint(strPt.x - textW, strPt.y, 0);
                CMyPoint q2 = new CMyPoint(strPt.x - textW, strPt.y - textH, 0);

                hLine1 = new CMyLine(MathCal.Getpoint(strPt, q1, Ang), MathCal.Getpoint(strPt, q2, Ang));


                CMyPoint q3 = new CMyPoint(strPt.x, strPt.y, 0);
                CMyPoint q4 = new CMyPoint(strPt.x, strPt.y - textH, 0);

                hLine2 = new CMyLine(MathCal.Getpoint(strPt, q3, Ang), MathCal.Getpoint(strPt, q4, Ang));
            }
        }

        /// <summary>
        /// hLine1 runs from strPt to MathCal.Calfoot of strPt on baseLine. hLine2 does the same
        /// from a point textW along x, taken through MathCal.Getpoint with Ang, so both lines end
        /// on baseLine.
        /// </summary>
        public void GethLine3(double Ang, CMyLine baseLine)   // 构造垂直线
        { 
            CMyPoint q2 = MathCal.Calfoot(baseLine, strPt, 0.001);

            hLine1 = new CMyLine(strPt, q2);

            CMyPoint q11 = new CMyPoint(strPt.x + textW, strPt.y, 0);
            q11 = MathCal.Getpoint(strPt, q11, Ang);
            CMyPoint q22 = MathCal.Calfoot(baseLine, q11, 0.001);

            hLine2 = new CMyLine(q11, q22);
        }
 
        /// <summary>
        /// Places strPt with MathCal.GetPointOnLine on baseLine, passing stOrend and half the text
        /// width plus addOff. An existing strPt is kept unless ifnew is set, and textW must be
        /// computed first.
        /// </summary>
        public void GetStrPt(CMyLine baseLine, bool stOrend, int addOff, bool ifnew = false)
        {
            if (strPt == null | ifnew)
            {
                // The cast truncates: textW 836.6 with addOff 20 passes 418+20 = 438.
                strPt = MathCal.GetPointOnLine(baseLine, stOrend, (int)(textW / 2) + addOff);
            }
        }

        /// <summary>  获取需标识的位置,以原点向右向下
        /// </summary>
        /// <param name="Sc">  图纸比例</param>
        /// <returns></returns>
        public CMyPoint GetFocusPt(int Sc)
        {
            // Builds the offset point in the unrotated frame from strPt, then hands it to
            // MathCal.Getpoint with strAng turned from degrees to radians. dou1*Sc is already a
            // double, so the division by 100 does not truncate.
            CMyPoint nP = new CMyPoint();

            // With bl2 0 the point drops dou1*Sc/100 from strPt; a nonzero bl3 adds dou2 to either
            // side according to bl4, and a nonzero bl6 shortens the drop by dou3.
            if (bl2 == 0)
            {
                if (bl3 == 0)
                {
                    nP.x = strPt.x ;
                    // With the defaults at Sc 100, nP is (strPt.x, strPt.y-15) before the angle is
                    // applied.
                    nP.y = strPt.y - dou1 * Sc / 100;

                    nP = MathCal.Getpoint(strPt, nP, System.Math.PI * strAng / 180);
                }
                else
                {
                    if (bl6 == 0)
                    {
                        if (bl4 == 0)
                        {
                            nP.x = strPt.x - dou2 * Sc / 100 ;
                            nP.y = strPt.y - dou1 * Sc / 100 ;

                            nP = MathCal.Getpoint(strPt, nP, System.Math.PI * strAng / 180);
                        }
                        else
                        {
                            nP.x = strPt.x + dou2 * Sc / 100;
                            nP.y = strPt.y - dou1 * Sc / 100;

                            nP = MathCal.Getpoint(strPt, nP, System.Math.PI * strAng / 180);
                        }
                    }
                    else
                    {
                        if (bl4 == 0)
                        {
                            nP.x = strPt.x - dou2 * Sc / 100;
                            // With bl6 set the drop is dou1-dou3: the defaults give 15-3 = 12 at
                            // Sc 100.
                            nP.y = strPt.y - (dou1 - dou3) * Sc / 100;

                            nP = MathCal.Getpoint(strPt, nP, System.Math.PI * strAng / 180);
                        }
                        else
                        {
                            nP.x = strPt.x + dou2 * Sc / 100;
                            nP.y = strPt.y - (dou1 - dou3) * Sc / 100;

                            nP = MathCal.Getpoint(strPt, nP, System.Math.PI * strAng / 180);
                        }
                    }
                }
            }
            else
            {
                if (bl3 == 0)
                {
                    nP.x = strPt.x ;
                    // The concentrated case moves y by dou1 minus 300 per counted line, so int1
                    // must already be set by CalTextHeight1. Example: int1 3 at Sc 100 gives
                    // strPt.y + 15 - 900 = strPt.y - 885.
                    nP.y = strPt.y + (dou1 - int1 * 300) * Sc / 100;

                    nP = MathCal.Getpoint(strPt, nP, System.Math.PI * strAng / 180);
                }
                else
                {
                    if (bl6 == 0)
                    {
                        if (bl4 == 0)
                        {
                            nP.x = strPt.x - dou2 * Sc / 100;
                            nP.y = strPt.y + (dou1 - int1 * 300) * Sc / 100;

                            nP = MathCal.Getpoint(strPt, nP, System.Math.PI * strAng / 180);
                        }
                        else
                        {
                            nP.x = strPt.x + dou2 * Sc / 100;
                            nP.y = strPt.y + (dou1 - int1 * 300) * Sc / 100;

                            nP = MathCal.Getpoint(strPt, nP, System.Math.PI * strAng / 180);
                        }
                    }
                    else
                    {
                        if (bl4 == 0)
                        {
                            nP.x = strPt.x - dou2 * Sc / 100;
                            // Both dou3 and the line term are taken off: the defaults with int1 2
                            // at Sc 100 give 15 - 3 - 600 = -588.
                            nP.y = strPt.y + (dou1 - dou3 - int1 * 300) * Sc / 100;

                            nP = MathCal.Getpoint(strPt, nP, System.Math.PI * strAng / 180);
                        }
                        else
                        {
                            nP.x = strPt.x + dou2 * Sc / 100;
                            nP.y = strPt.y + (dou1 - dou3 - int1 * 300) * Sc / 100;

                            nP = MathCal.Getpoint(strPt, nP, System.Math.PI * strAng / 180);
                        }
                    }
                }
            }

            return nP;
        }
    }

    /// <summary>
    /// Parses a beam number text such as "K1(3A)" into beamType, beamNum and xlNum.
    /// </summary>
    public class BeamSingleText1      // 简单梁编号文本
    {
        private string thetext = null;
        public string theText
        {
            get 
            {
                return thetext;
            }
            set 
            {
                // The first assignment only stores the text; later ones also clear the parse
                // results and reset ifOk to 0 so AnalyText runs again.
                if (thetext == null)
                {
                    thetext = value;
                }
                else
                {
                    thetext = value;
                    thePt = null;

                    strLines = -1;
                    beamType = 0;
                    beamNum = 0;
                    xlNum = 0;
                    ifOk = 0;
                }
            }
        }
        public CMyPoint thePt = null;
        public int strLines = -1;
        public int beamType = 0;
        public int beamNum = 0;
        public int xlNum = 0;
        public int ifOk = 0;

        /// <summary>   分解字符序号文本
        /// </summary>
        /// <param name="beam_001001"></param>
        public void AnalyText(MyProjectInfo.BEAM001001 beam_001001)
        {
            try
            {
                // Null, empty and "0" are all treated as no text, giving ifOk 3.
                if (theText == null || theText == "0" || theText == "")
                {
                    ifOk = 3;
                    return;
                }

                if (ifOk == 0)
                {
                    // Splits on ASCII and full-width parentheses and drops empty pieces; "K1(3A)"
                    // gives "K1" and "3A", and any pieces after the second are ignored.
                    string[] ss = theText.Split(new char[] { '(', ')', '（', '）' },
                        System.StringSplitOptions.RemoveEmptyEntries);
                    if (ss.Length >= 2)
                    {
                        ifOk = 1;
                        // The str_Num fields of beam_001001 are tested in this order and the first
                        // one contained wins, so the order decides overlaps. The codes run 1, 2,
                        // 3, 5, 6, then 4 for str_Num11.
                        if (ss[0].Contains(beam_001001.str_Num0))
                        {
                            beamType = 1;
                        }
                        else if (ss[0].Contains(beam_001001.str_Num1))
                        {
                            beamType = 2;
                        }
                        else if (ss[0].Contains(beam_001001.str_Num2))
                        {
                            beamType = 3;
                        }
                        else if (ss[0].Contains(beam_001001.str_Num3))
                        {
                            beamType = 5;
                        }
                        else if (ss[0].Contains(beam_001001.str_Num4))
                        {
                            beamType = 6;
                        }
                        else if (ss[0].Contains(beam_001001.str_Num11))
                        {
                            beamType = 4;
                        }
                        else
                        {
                            // An unknown type marks failure, but the number part below is still
                            // parsed.
                            ifOk = 2;
                        }

                        // A is checked before B. "3A" gives xlNum 1 and beamNum 3; "3" gives xlNum
                        // 0 and beamNum 3; a remainder that is not an integer throws and is caught
                        // as ifOk 2.
                        if (ss[1].Contains("A"))
                        {
                            xlNum = 1;
                            string p1 = ss[1].Replace("A", "");
                            beamNum = System.Convert.ToInt32(p1);
                        }
                        else if (ss[1].Contains("B"))
                        {
                            xlNum = 2;
                            string p1 = ss[1].Replace("B", "");
                            beamNum = System.Convert.ToInt32(p1);
                        }
                        else
                        {
                            xlNum = 0;
                            beamNum = System.Convert.ToInt32(ss[1]);
                        }
                    }
                    else if (ss.Length == 1)
                    {
                        // A text with no bracketed part is accepted only for the str_Num3 and
                        // str_Num4 types, with beamNum left at 0.
                        ifOk = 1;
                        if (ss[0].Contains(beam_001001.str_Num3))
                        {
                            beamType = 5;
                        }
                        else if (ss[0].Contains(beam_001001.str_Num4))
                        {
                            beamType = 6;
                        }
                        else
                        {
                            ifOk = 2;
                        }
                    }
                    else
                    {
                        ifOk = 2;
                    }
                }
            }
            catch
            {
                // Any parse exception, such as Convert.ToInt32 on text that is not an integer, is
                // reported as ifOk 2 instead of being thrown.
                ifOk = 2;
                return;
            }

        }
    }

    /// <summary>
    /// Parses a section size text into width B, height H and an optional H1.
    /// </summary>
    public class BeamSingleText2              // 梁截面信息文本
    {
        private string thetext = null;
        public string theText
        {
            get
            {
                return thetext;
            }
            set
            {
                if (thetext == null)
                {
                    thetext = value;
                }
                else
                {
                    thetext = value;
                    thePt = null;

                    strLines = -1;
                    B = 0;
                    H = 0;
                    H1 = 0;
                    ifOk = 0;
                }
            }
        }
        public CMyPoint thePt = null;
        public int strLines = -1;
        public int B = 0;
        public int H = 0;
        public int H1 = 0;
        public int ifOk = 0;

        /// <summary>   分解梁截面信息
        /// </summary>
        public void AnalyText()
        {
            try
            {
                if (theText == null || theText == "0" || theText == "")
                {
                    ifOk = 3;
                    return;
                }

                if (ifOk == 0)
                {
                    // Splits on 'x', 'X' and '/': "300x600" gives B 300 and H 600, and
                    // "300x600/500" also sets H1 500. Any other piece count fails with ifOk 2, and
                    // a piece that is not an integer throws into the catch.
                    string[] ss = theText.Split(new char[] { 'x', 'X', '/' },
                        System.StringSplitOptions.RemoveEmptyEntries);

                    if (ss.Length == 2)
                    {
                        B = System.Convert.ToInt32(ss[0]);
                        H = System.Convert.ToInt32(ss[1]) ;
                        ifOk = 1;
                    }
                    else if (ss.Length == 3)
                    {
                        B = System.Convert.ToInt32(ss[0]);
                        H = System.Convert.ToInt32(ss[1]);
                        H1 = System.Convert.ToInt32(ss[2]);
                        ifOk = 1;
                    }
                    else
                    {
                        ifOk = 2;
                    }
                }
            }
            catch
            {
                ifOk = 2;
                return;
            }

        }
    }

    /// <summary>
    /// Parses a stirrup text into a grade letter, a diameter, spacings and limb counts, keeping
    /// separate values for the second spacing zone.
    /// </summary>
    public class BeamSingleText3                  // 梁箍筋信息文本
    {
        private string thetext = null;
        public string theText
        {
            get
            {
                return thetext;
            }
            set
            {
                if (thetext == null)
                {
                    thetext = value;
                }
                else
                {
                    thetext = value;
                    thePt = null;

                    strLines = -1;
                    theDia = 0;
                    ifSpe = false;
                    theDist = 0;
                    theLimb = 0;
                    theDistm = 0;
                    theLimbm = 0;
                    gradeStr = null;
                    ifOk = 0;
                }
            }
        }

        public CMyPoint thePt = null;
        public int strLines = -1;
        public int theDia = 0;
        public bool ifSpe = false;
        public int theDist = 0;
        public int theLimb = 0;
        public int theDistm = 0;
        public int theLimbm = 0;
        public string gradeStr = null;

        public int ifOk = 0;

        /// <summary>   分解箍筋信息
        /// </summary>
        public void AnalyText()
        {
            try
            {
                if (theText == null || theText == "0" || theText == "")
                {
                    ifOk = 3;
                    return;
                }

                if (ifOk == 0)
                {
                    // Splits on '@', '/' and both kinds of parentheses and drops empty pieces; the
                    // piece count selects the layout below.
                    string[] ss = theText.Split(new char[] { '@', '/', '(', ')', '（', '）' },
                        System.StringSplitOptions.RemoveEmptyEntries);

                    // Taken before the count is checked: an empty split throws here and ends in
                    // the catch as ifOk 2.
                    gradeStr = ss[0].Substring(0, 1);

                    int i;
                    string str;
                    // Three pieces, as in "A8@100(2)": gradeStr "A", theDia 8, theDist and
                    // theDistm 100, theLimb and theLimbm 2.
                    if (ss.Length == 3)
                    {
                        str = ss[0].Substring(1);
                        // Only the literal "6.5" is accepted as a fraction, stored as 6 with ifSpe
                        // set; any other decimal makes Convert.ToInt32 throw.
                        if (str == "6.5")
                        {
                            theDia = 6;
                            ifSpe = true;
                        }
                        else
                        {
                            theDia = System.Convert.ToInt32(str);
                        }

                        // The chained assignment gives both zones the same value; i only carries
                        // the value through.
                        theDist = theDistm = i = System.Convert.ToInt32(ss[1]);
                        theLimb = theLimbm = i = System.Convert.ToInt32(ss[2]);
                        ifOk = 1;
                    }
                    else if (ss.Length == 4)
                    {
                        str = ss[0].Substring(1);
                        if (str == "6.5")
                        {
                            theDia = 6;
                            ifSpe = true;
                        }
                        else
                        {
                            theDia = System.Convert.ToInt32(str);
                        }

                        // Four pieces, as in "A8@100/200(2)": spacings 100 and 200 with one limb
                        // count of 2 for both zones.
                        theDist = System.Convert.ToInt32(ss[1]);
                        theDistm = System.Convert.ToInt32(ss[2]);
                        theLimb = theLimbm = i = System.Convert.ToInt32(ss[3]);

                        ifOk = 1;
                    }
                    else if (ss.Length == 5)
                    {
                        str = ss[0].Substring(1);
                        if (str == "6.5")
                        {
                            theDia = 6;
                            ifSpe = true;
                        }
                        else
                        {
                            theDia = System.Convert.ToInt32(str);
                        }

                        // Five pieces, as in "A10@100(4)/200(2)": theDist 100 with theLimb 4, then
                        // theDistm 200 with theLimbm 2.
                        theDist = System.Convert.ToInt32(ss[1]);
                        theLimb = System.Convert.ToInt32(ss[2]);
                        theDistm = System.Convert.ToInt32(ss[3]);
                        theLimbm = System.Convert.ToInt32(ss[4]);

                        ifOk = 1;
                    }
                    else
                    {
                        ifOk = 2;
                    }
                }
            }
            catch
            {
                ifOk = 2;
                return;
            }

        }
    }

    /// <summary>
    /// Parses a longitudinal bar text into bar counts per row, diameters, total area and first-row
    /// width; the string constructor assigns and parses in one step.
    /// </summary>
    public class BeamSingleText4               // 纵筋文本
    {
        public BeamSingleText4()
        {
        }

        public BeamSingleText4(string text)
        {
            theText = text;
            AnalyText();
        }

        private string thetext = null;
        public string theText
        {
            get 
            {
                return thetext;
            }
            set 
            {
                if (thetext == null)
                {
                    thetext = value;
                }
                else
                {
                    thetext = value;
                    thePt = null;

                    strLines = -1;
                    rowNum = 0;
                    // A fresh array, so the counts added with += in AnalyText start from zero.
                    theNum = new int[4];
                    maxDia = 0;
                    // Seeded high so that the first Math.Min takes a real diameter; with no rows
                    // parsed it stays 100.
                    minDia = 100;
                    firWdith = 0;
                    Area = 0;
                    ifOk = 0;
                }
            }
        }

        public CMyPoint thePt = null;
        public int strLines = -1;
        public int rowNum = 0;
        public int[] theNum = new int[4];
        public int maxDia = 0;
        public int minDia = 100;
        public double firWdith = 0;
        public int firCorDia = 0;
        public double Area = 0;
        public int ifOk = 0;

        /// <summary>
        /// Derived from maxDia and rowNum as 30 + rowNum*maxDia/2 + (rowNum-1)*max(maxDia,25)/2.
        /// Example: maxDia 25 with two rows gives 30 + 25 + 12.5 = 67.5 and one row gives 42.5;
        /// maxDia 20 with two rows gives 30 + 20 + 12.5 = 62.5.
        /// </summary>
        public double a
        { get 
            {
                double dii = maxDia;
                int num = rowNum;
                double dii2 = System.Math.Max(dii, 25);

                return 7.5 * 4 + num * dii / 2 + (num - 1) * dii2 / 2;
            }
        }

        /// <summary>   分解纵筋信息
        /// </summary>
        public void AnalyText()
        {
            try
            {
                if (theText == null || theText == "0" || theText == "")
                {
                    ifOk = 3;
                    return;
                }

                if (ifOk == 0)
                {
                    // Parentheses of both widths are removed first, so their contents join the
                    // rest of the text.
                    string str = theText.Replace("(", "");
                         str = str.Replace(")", "");
                         str = str.Replace("（", "");
                         str = str.Replace("）", "");
                    string str1 = null ;
                    // Finds the first character from index 1 on that is neither '/', a space nor a
                    // digit; it becomes str1, the symbol between count and diameter. Setting i
                    // past the end stops the loop at that first hit.
                    for (int i = 1; i < str.Length ; i++)
                    {
                        string ss = str.Substring(i, 1);
                        if (ss != "/" && ss != " ")
                        {
                            try
                            {
                                // Convert.ToInt32 of a one-character string succeeds only for a
                                // digit, so the exception is what detects the symbol.
                                int y = System.Convert.ToInt32(ss);
                            }
                            catch
                            {
                                str1 = ss;
                                i = str.Length + 2;
                            }
                        }
                    }

                    // Text made only of digits, spaces and slashes has no symbol and fails.
                    if (str1 == null)
                    {
                        ifOk = 2;
                        return;
                    }

                    // A space means the form total, symbol, diameter, space, row counts, handled
                    // in the first branch; without a space each row is parsed group by group in
                    // the second.
                    int num2 = str.IndexOf(" ");

                    if (num2 > 0)
                    {
                        int num1 = str.IndexOf(str1);
                        // Example "6C25 4/2": str1 is "C" at index 1 and the space is at 4, so
                        // strDia is "25", strNum "4/2" and strAns "6".
                        string strDia = str.Substring(num1 + 1, num2 - num1 - 1);     // 纵筋直径
                        string strNum = str.Substring(num2 + 1);            // 纵筋信息
                        string strAns = str.Substring(0, num1);             // 总根数
                        int totNum = 0;

                        string[] ss1 = strNum.Split(new char[] { '/' },
                                                System.StringSplitOptions.RemoveEmptyEntries);

                        // At most four rows are kept, matching theNum's length; extra rows are
                        // ignored, which can also make the total check below fail.
                        rowNum = System.Math.Min(ss1.Length, 4);
                        for (int i = 0; i < rowNum; i++)
                        {

                            // Every row in this form shares the one diameter, so maxDia and minDia
                            // end equal.
                            int ss1Num = System.Convert.ToInt32(strDia);
                            maxDia = System.Math.Max(maxDia, ss1Num);
                            minDia = System.Math.Min(minDia, ss1Num);

                            int num4 = System.Convert.ToInt32(ss1[i]);
                            // Area adds PI/4*d*d per bar: in the example 4 bars of 25 give about
                            // 1963.5 and 2 more about 981.7, about 2945.2 in all, with firWdith
                            // 100 and firCorDia 25.
                            Area = Area + System.Math.PI / 4 * ss1Num * ss1Num * num4;
                            theNum[i] = num4;
                            totNum += num4;

                            if (i == 0)
                            {
                                firWdith = num4 * ss1Num;
                                firCorDia = ss1Num;
                            }
                        }

                        // The leading total must equal the summed row counts: 4+2 = 6 gives ifOk
                        // 1, anything else ifOk 2.
                        int totNum1 = System.Convert.ToInt32(strAns);

                        if (totNum1 != totNum)
                        {
                            ifOk = 2;
                        }
                        else
                        {
                            ifOk = 1;
                        }
                    }
                    else
                    {
                        // Without a space, '/' separates rows and '+' separates bar groups within
                        // a row; each group is parsed by BeamStrPart with the symbol str1, and its
                        // Num, Dia and Area are added to the row and the totals.
                        string[] ss1 = str.Split(new char[] { '/' },
                                                 System.StringSplitOptions.RemoveEmptyEntries);
                        rowNum = System.Math.Min(ss1.Length, 4);
                        for (int i = 0; i < rowNum; i++)
                        {
                            string wer = ss1[i];
                            string[] ss2 = wer.Split(new char[] {'+' },
                                                 System.StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < ss2.Length; j++)
                            {
                                BeamStrPart bs1 = new BeamStrPart(ss2[j], str1);
                                maxDia = System.Math.Max(maxDia, bs1.Dia);
                                minDia = System.Math.Min(minDia, bs1.Dia);
                                Area += bs1.Area;
                                theNum[i] += bs1.Num;
                                if (i == 0)
                                {
                                    // The first-row width sums Dia*Num over all its groups, while
                                    // firCorDia comes from the first group only.
                                    firWdith += bs1.Dia * bs1.Num;
                                    if (j == 0)
                                    {
                                        firCorDia = bs1.Dia;
                                    }
                                }
                            }
                        }

                        // This form has no declared total to check against, so it succeeds unless
                        // an exception reaches the catch.
                        ifOk = 1;
                    }
                }
            }
            catch
            {
                // Any exception during parsing, including one raised from BeamStrPart, ends here
                // as ifOk 2.
                ifOk = 2;
                return;
            }
        }
    }
}
