using System;

namespace MyClass
{
    /// <summary>
    /// 平面线段，坐标单位为毫米
    /// </summary>
    public class CMyLine
    {
        public double Stx;
        public double Sty;
        public double Endx;
        public double Endy;
        /// <summary>
        /// 由调用者记录的距离（如到参照线的距离），排序用
        /// </summary>
        public double Dist;

        public CMyLine()
        {
        }

        public CMyLine(CMyPoint stPt, CMyPoint endPt)
        {
            Stx = stPt.x;
            Sty = stPt.y;
            Endx = endPt.x;
            Endy = endPt.y;
        }

        /// <summary>
        /// 取起点（true）或终点（false）
        /// </summary>
        public CMyPoint GetPoint(bool isStart = true)
        {
            return isStart ? new CMyPoint(Stx, Sty, 0) : new CMyPoint(Endx, Endy, 0);
        }

        /// <summary>
        /// 设置起点（true）或终点（false）
        /// </summary>
        public void SetPoint(CMyPoint pt, bool isStart)
        {
            if (isStart)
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

        public CMyPoint GetMidPt()
        {
            return new CMyPoint((Stx + Endx) / 2, (Sty + Endy) / 2, 0);
        }

        public double GetLineLong()
        {
            return Math.Sqrt((Endx - Stx) * (Endx - Stx) + (Endy - Sty) * (Endy - Sty));
        }

        /// <summary>
        /// 线的倾角，度，[0,180)
        /// </summary>
        public double GetLineAng()
        {
            return MyMath.MathCal.GetAng(this);
        }

        /// <summary>
        /// 转为Revit线（毫米转英尺），z为标高（毫米）
        /// </summary>
        public Autodesk.Revit.DB.Line ToLine(double z = 0)
        {
            return Autodesk.Revit.DB.Line.CreateBound(new CMyPoint(Stx, Sty, z).ToXYZ(), new CMyPoint(Endx, Endy, z).ToXYZ());
        }
    }
}
