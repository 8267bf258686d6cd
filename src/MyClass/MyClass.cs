/*
 * Plain data classes for a Revit-based structural tool, with a few helpers. A point-based plate
 * walks its Points list cyclically (GetPoint) and decides its winding from azimuths measured
 * around CenPt (GetRotateDir). CMyBeamCalText copies reinforcement areas from a CSimBeam_Rev,
 * choosing which section values to use by the model type. Its GetStr then turns those numbers and
 * the beam's direction into display strings and an angle, so GetStr must run before StiStr,
 * TopStr, BotStr, NStr or strAng are read. Wall, invented-span, no-placement-region and
 * slash-string records hold public mutable fields with simple accessors.
 */
using Autodesk.Revit.DB;
using MyMath;
using MyProjectInfo;
using System.Collections.Generic;
using System.Linq;

namespace MyClass
{
    /// <summary>
    /// 由点表示的均布板模型
    /// </summary>
    public class CMySimpPlatePts
    {
        /// <summary>
        /// 0：顶点；1：起始；2：终止；3：墙
        /// </summary>
        public int PlateType = 0;
        public double S;

        public bool IfGo = false;
        /// <summary>
        /// 板的id号
        /// 但是不会作为id，不用再输入
        /// </summary>
        public List<int> Pts = new List<int>();

        /// <summary>
        /// 板的坐标
        /// 存储板的坐标
        /// </summary>
        public List<CMyPoint> Points = new List<CMyPoint>();
        /// <summary>
        /// 板的中心点
        /// </summary>
        public XYZ CenPt = new XYZ();

        /// <summary>
        /// 板的角部点号
        /// </summary>
        public List<int> CorPts = new List<int>();
        public int Jd1;

        /// <summary>
        /// 板角部点1的侧边线
        /// </summary>
        public CMyLine Cor1_L1;
        public CMyLine Cor1_L2;
        public CMyPoint Cor1_Pt = new CMyPoint();

        public int Jd2;
        public CMyLine Cor2_L1;
        public CMyLine Cor2_L2;
        public CMyPoint Cor2_Pt = new CMyPoint();

        public int Jd3;
        public CMyLine Cor3_L1;
        public CMyLine Cor3_L2;
        public CMyPoint Cor3_Pt = new CMyPoint();

        /// <summary>
        /// 板算出来的洞口起始
        /// </summary>
        public CMyPoint HoleSt;
        /// <summary>
        /// 板算出来的洞口中点
        /// </summary>
        public CMyPoint HoleMid;
        /// <summary>
        /// 板算出来的洞口终点
        /// </summary>
        public CMyPoint HoleEnd;
        /// <summary>
        /// 板算出来的洞口最后放置点
        /// 该变量指代可忽略的方向
        /// </summary>
        public CMyPoint HoleTir;

        /// <summary>
        /// 板内部的本构关系长宽系数
        /// </summary>
        public double a = 0;

        public double b = 0;
        public double A = 0;
        public double B = 0;

        /// <summary>
        /// Returns a neighbour on the closed outline: dir 0 gives Points[index], dir 1 the next
        /// point, and any other dir the previous one, wrapping at both ends. With four points,
        /// index 3 and dir 1 give Points[0], and index 0 and dir 2 give Points[3]. An empty Points
        /// list throws.
        /// </summary>
        public CMyPoint GetPoint(int index, int dir)
        {
            CMyPoint pt = new CMyPoint();
            if (dir == 0)
            {
                pt = Points[index];
            }
            else if (dir == 1)
            {
                if (index < Points.Count - 1)
                {
                    pt = Points[index + 1];
                }
                else
                {
                    pt = Points.First();
                }
            }
            else
            {
                if (index > 0)
                {
                    pt = Points[index - 1];
                }
                else
                {
                    pt = Points.Last();
                }
            }
            return pt;
        }
        /// <summary>
        /// 获取板内边的旋转方向
        /// </summary>
        /// <returns></returns>
        public bool GetRotateDir()
        {
            // Azimuths are taken from CenPt flattened to z = 0 to each outline point, so the
            // winding is judged in plan only.
            List<double> ang = new List<double>();
            for (int i = 0; i < Points.Count; i++)
            {
                double thetaa = MathCal.GetAzimuth(new CMyLine(new CMyPoint(CenPt.X, CenPt.Y, 0), Points[i]), new CMyPoint(CenPt.X, CenPt.Y, 0));
                ang.Add(thetaa);
            }
            //找出最小值
            double minang = 500;
            int minIndex = 0;
            // Finds the point with the smallest azimuth; the 500 start value is replaced by any
            // smaller azimuth, and on ties the first occurrence is kept.
            for (int i = 0; i < ang.Count; i++)
            {
                if (ang[i] < minang)
                {
                    minang = ang[i];
                    minIndex = i;
                }
            }
            // Each consecutive pair votes +1 when the azimuth grows and -1 when it does not; the
            // sign of the total gives the result.
            int dir = 0;
            //逆时针为正，非长度顺序
            for (int i = minIndex; i < ang.Count - 1; i++)
            {
                if (ang[i + 1] > ang[i])
                {
                    dir += 1;
                }
                else
                {
                    dir -= 1;
                }
            }
            // The wrap-around pair from the last point to the first point votes here.
            if (ang.First() > ang.Last())
            {
                dir += 1;
            }
            else
            {
                dir -= 1;
            }
            //minIndex之前
            if (minIndex > 0)
            {
                // The loop stops before the pair from minIndex-1 to minIndex, so that step is not
                // counted. With azimuths 190, 280, 10, 100 (minIndex 2), the votes are 10→100 +1,
                // 100→190 +1 and 190→280 +1, while the 280→10 step is skipped, giving 3 and true.
                for (int i = 0; i < minIndex - 1; i++)
                {
                    if (ang[i + 1] > ang[i])
                    {
                        dir += 1;
                    }
                    else
                    {
                        dir -= 1;
                    }
                }
            }
            // A total of zero counts as not counterclockwise and returns false.
            if (dir > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
    }
    public class CMyExtendStr
    {
        public string Str = null;
        public int int_Num0 = 0;
        public int int_Num1 = 0;
        public double dou_num0 = 0;
        public bool bol_num0 = false;
        public CMyExtendStr()
        {
        }
        public CMyExtendStr(int num0)
        {
            int_Num0 = num0;
        }
        /// <summary>
        /// Counts the '/'-separated parts of Str, with empty parts dropped: "a/b/c" gives 3, "a//b"
        /// gives 2, and "" or "///" gives 1. A null Str gives -1.
        /// </summary>
        public int ReinRows
        {
            get
            {
                if (Str != null)
                {
                    string[] aa = Str.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (aa.Length == 0)
                    {
                        return 1;
                    }
                    else if (aa.Length > 0)
                    {
                        return aa.Length;
                    }
                    else //行数读取失败
                    {
                        return -1;
                    }
                }
                else //读取失败,Str为null
                {
                    return -1;
                }
            }
        }
    }
    public class CMySimpWall
    {
        public ElementId WallTypeId;
        public Element WallElement;
        public double B;
        public double TopOffset;
        public double BaseOffset;
        /// <summary>
        /// 构件是否被更新过
        /// </summary>
        public bool ifNew = true;
        /// <summary>
        /// Stz and Endz are read live from the endpoint objects, so changing stPt or endPt changes
        /// them too.
        /// </summary>
        public double Stz
        {
            get
            {
                return stPt.z;
            }
        }
        public double Endz
        {
            get
            {
                return endPt.z;
            }
        }
        public int WallType = 0;
        public CMyPoint stPt = new CMyPoint();
        public CMyPoint endPt = new CMyPoint();
        public double HArc = 0;
        public XYZ PtOnArc = new XYZ();
        /// <summary>
        /// 有CMirror时需要，正方向斜梁的外侧指引线
        /// </summary>
        public CMyLine StSeatL = null;
        /// <summary>
        /// 有CMirror时需要，反方向斜梁的外侧指引线
        /// </summary>
        public CMyLine EndSeatL = null;
        public int ifMatch = -1;
        public bool ifInNotUseBound = false;
        /// <summary>
        /// 返回两端点构成的直线
        /// </summary>
        /// <returns></returns>
        public CMyLine GetLine()
        {
            return new CMyLine(stPt, endPt);
        }
        /// <summary>
        /// true selects the start point and false the end point; the stored objects themselves are
        /// returned.
        /// </summary>
        public CMyPoint GetPt(bool bl)
        {
            if (bl)
            {
                return stPt;
            }
            else
            {
                return endPt;
            }
        }
        /// <summary>
        /// Only x and y are averaged; z keeps whatever value a new CMyPoint starts with.
        /// </summary>
        public CMyPoint GetMidPt()
        {
            CMyPoint pt1 = new CMyPoint();
            pt1.x = (this.stPt.x + this.endPt.x) / 2;
            pt1.y = (this.stPt.y + this.endPt.y) / 2;
            return pt1;
        }
    }
    /// <summary>
    /// The information of inventing a beam between two supports.
    /// 需要额外制造的梁
    /// </summary>
    public class CMyInventBeamSpan
    {
        /// <summary>
        /// To control the beam size if it is changed.
        /// 梁效的宽高配筋信息
        /// </summary>
        public int B, H;
        public int theSpan;
        public int StSeatType;
        public int EndSeatType;
        public int IfChangeSec = 0;
        public bool ifLonely = false;
        public int PriorityNum = 0;  
    }
    /// <summary>
    /// 定义一个不可放置构件的区域
    /// </summary>
    public class CMyNotUseBound
    {
        /// <summary>
        /// Point-in-polygon test against the NotUseBound vertex list; BoundCurve and Type play no
        /// part in it.
        /// </summary>
        public bool IfIn(XYZ pt)
        {
            return MathCal.IfPtInPolygon(pt, NotUseBound);
        }
        public List<XYZ> NotUseBound = new List<XYZ>();
        public List<DetailCurve> BoundCurve = new List<DetailCurve>();
        /// <summary>
        /// 0:过渡区，构件遇到必须折弯,1:guanbi
        /// </summary>
        public int Type = 1;
    }
    /// <summary>
    /// 存储用于梁计算的单个文本
    /// </summary>
    public class CMyBeamCalText
    {
        /// <summary>
        /// 此梁正方向与X方向的夹角
        /// </summary>
        public double strAng;

        /// <summary>
        /// 箍筋配筋面积mm2
        /// </summary>
        public double Stirr;
        /// <summary>
        /// 箍筋配筋面积mm2（加密区）
        /// </summary>
        public double Stirrm;
        /// <summary>
        /// 上筋配筋面积mm2（根据ModelType顺序读取）
        /// </summary>
        public double topReinSt;
        public double topReinMid;
        public double topReinEnd;
        /// <summary>
        /// 下筋配筋面积mm2（根据ModelType顺序读取）
        /// </summary>
        public double botReinSt;
        public double botReinMid;
        public double botReinEnd;
        /// <summary>
        /// 侧面构造筋配筋面积mm2
        /// </summary>
        public double ReinN;
        /// <summary>
        /// 侧面贯通筋配筋面积mm2（给非加劲钢梁用）
        /// </summary>
        public double ReinG;
        public CMyPoint stPt = new CMyPoint();
        public CMyPoint endPt = new CMyPoint();
        /// <summary>
        /// Reads TAst indices 0, 4 and 8 and BAst indices 0 to 8, so both arrays need at least nine
        /// entries. The top bars take the start, middle and end values directly; the bottom bars
        /// depend on ModelType.
        /// </summary>
        public CMyBeamCalText(CSimModelRelateInfo ModelRelate, CSimBeam_Rev beam)
        {
            topReinSt = beam.TAst[0];
            topReinMid = beam.TAst[4];
            topReinEnd = beam.TAst[8];
            // For PKPM, the middle is the largest of BAst[2..6]. With no splice, each end is the
            // larger of its two outer values; with a splice, the end keeps only the outermost
            // value and the inner one joins the middle. For example, BAst = 5,6,4,7,3,3,4,8,2 with
            // StSplice 0 and EndSplice 1 gives start max(5,6) = 6, end 2, and middle max(7,8) = 8.
            if (ModelRelate.ModelType == "PKPM")
            {
                botReinMid = beam.BAst[2];
                for (int i = 3; i < 7; i++)
                {
                    if (beam.BAst[i] > botReinMid)
                    {
                        botReinMid = beam.BAst[i];
                    }
                }
                //botReinSt取两端取大值(3,2)
                if (beam.StSplice == 0)
                {
                    botReinSt = System.Math.Max(beam.BAst[0], beam.BAst[1]);
                }
                else
                {
                    botReinSt = beam.BAst[0];
                    botReinMid = System.Math.Max(botReinMid, beam.BAst[1]);
                }
                if (beam.EndSplice == 0)
                {
                    botReinEnd = System.Math.Max(beam.BAst[7], beam.BAst[8]);
                }
                else
                {
                    botReinEnd = beam.BAst[8];
                    botReinMid = System.Math.Max(botReinMid, beam.BAst[7]);
                }
            }
            else if (ModelRelate.ModelType == "YJK")
            {
                //板钢跨中不放筋，直接按底筋选芯筋应该不会有什么问题
                botReinMid = beam.BAst[1];
                // For YJK, the middle is the largest of BAst[1..7] and the ends take BAst[0] and
                // BAst[8]. Any other ModelType leaves all three bottom values at 0.
                for (int i = 2; i < 8; i++)
                {
                    if (beam.BAst[i] > botReinMid)
                    {
                        botReinMid = beam.BAst[i];
                    }
                }
                botReinSt = beam.BAst[0];
                botReinEnd = beam.BAst[8];
            }

            // The four beam totals are divided by 100 before they are stored; for example, 250
            // becomes 2.5.
            Stirr = beam.ToAsv / 100;
            Stirrm = beam.ToAsvm / 100;
            ReinN = beam.ToAstt / 100;
            ReinG = beam.ToAst1 / 100;
            //计算两端点
            stPt = beam.GetPt(true);
            endPt = beam.GetPt(false);
        }
        /// <summary>
        /// 默认参数f0/f0/f0/f0/f0/f0
        /// </summary>
        /// <param name="num1">0~5</param>
        /// <param name="num2">0~5</param>
        public void GetStr(int num1 = 0, int num2 = 1, string ModelType = "PKPM")
        {
            string[] str = { "f0", "f1", "f2", "f3", "f4", "f5" };
            // num1 and num2 are clamped to 0..5 and pick a fixed-point format with that many
            // decimals. num1 formats the top and bottom bars; num2 formats the stirrups and, in
            // the ModelType branches, ReinG.
            if (num1 < 0)
            {
                num1 = 0;
            }
            else if (num1 > 5)
            {
                num1 = 5;
            }
            if (num2 < 0)
            {
                num2 = 0;
            }
            else if (num2 > 5)
            {
                num2 = 5;
            }
            //获取梁轴线信息
            CMyLine l = new CMyLine(stPt, endPt);
            double ang = MathCal.GetAng(l);//角斜率
            // Angles from 0 to 90.1 are kept as they are; any other angle is shifted by -180, so
            // 135 becomes -45.
            if (ang >= 0d && ang <= 90.1)
            {
                strAng = ang;
            }
            else
            {
                strAng = ang - 180;
            }
            //文本属性设置
            StiStr = "G" + Stirr.ToString(str[num2]) + "-" + Stirrm.ToString(str[num2]);
            // With num1 0, top values 12.4, 8 and 15.6 become "12-8-16". Stirrups 1.5 and 2 with
            // num2 1 give "G1.5-2.0".
            TopStr = topReinSt.ToString(str[num1]) + "-" + topReinMid.ToString(str[num1]) + "-" + topReinEnd.ToString(str[num1]);
            BotStr = botReinSt.ToString(str[num1]) + "-" + botReinMid.ToString(str[num1]) + "-" + botReinEnd.ToString(str[num1]);
            if (ModelType == "PKPM")
            {
                // NStr is only assigned when ReinN is at least 0.05; otherwise it keeps its
                // earlier value, which is null until set.
                if (ReinN >= 0.05)
                {
                    NStr = "[VT]" + ReinN.ToString(str[num1]) + "-" + ReinG.ToString(str[num2]);
                }
            }
            else if (ModelType == "YJK")
            {
                // The YJK branch formats ReinN with num2, where PKPM uses num1. This ModelType
                // parameter works apart from the one given to the constructor.
                if (ReinN >= 0.05)
                {
                    NStr = "[VT]" + ReinN.ToString(str[num2]) + "-" + ReinG.ToString(str[num2]);
                }
            }

        }
        /// <summary>
        /// These strings stay null until GetStr has run.
        /// </summary>
        public string StiStr = null;
        public string TopStr = null;
        public string BotStr = null;
        public string NStr = null;
        /// <summary>
        /// 求梁注释居中位置
        /// </summary>
        /// <returns></returns>
        public CMyPoint GetMidPt()
        {
            // The label anchor is the plan midpoint of the two ends, with z fixed at 0.
            return new CMyPoint((stPt.x + endPt.x) / 2, (stPt.y + endPt.y) / 2, 0);
        }
    }
}
