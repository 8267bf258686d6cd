using System.Collections.Generic;
using Autodesk.Revit.DB;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// Revit模型的板（长度单位毫米）
    /// </summary>
    public class CSimPlate2_Rev
    {
        public Element PlateElement;
        public ElementId FamilySymId;
        public double LevOffset;//相对标高
        public int Thick;//板厚
        public double PlateS;//面积
        public List<CMyLine> OutLineList = new List<CMyLine>();//外轮廓
        public List<CMyPoint> PlatePoint = new List<CMyPoint>();//角点
        public List<CMyPoint> OutPtList = new List<CMyPoint>();
        public List<ModelLine> mLines = new List<ModelLine>();//板的边线

        /// <summary>
        /// 由板的边线得外轮廓
        /// </summary>
        public void GetOutline()
        {
            OutLineList = new List<CMyLine>();
            foreach (ModelLine ml in mLines)
            {
                XYZ p1 = ml.GeometryCurve.GetEndPoint(0);
                XYZ p2 = ml.GeometryCurve.GetEndPoint(1);
                OutLineList.Add(new CMyLine(new CMyPoint(p1.X * 304.8, p1.Y * 304.8), new CMyPoint(p2.X * 304.8, p2.Y * 304.8)));
            }
        }

        /// <summary>
        /// 外轮廓转为Revit线（英尺，标高0）
        /// </summary>
        public CurveArray GetCurveArray()
        {
            CurveArray curves = new CurveArray();
            foreach (CMyLine line in OutLineList)
            {
                curves.Append(line.ToLine());
            }
            return curves;
        }

        /// <summary>
        /// 由外轮廓取角点（各边的起点）
        /// </summary>
        public void GetPlatePoint()
        {
            PlatePoint = new List<CMyPoint>();
            foreach (CMyLine line in OutLineList)
            {
                PlatePoint.Add(line.GetPoint(true));
            }
        }

        /// <summary>
        /// 由外轮廓取角点，并作为判断点在板内的多边形
        /// </summary>
        public void GetOutPt()
        {
            GetPlatePoint();
            OutPtList = new List<CMyPoint>(PlatePoint);
        }

        /// <summary>
        /// 角点的平均点
        /// </summary>
        public CMyPoint GetCenterPt()
        {
            return CenterOf(PlatePoint);
        }

        /// <summary>
        /// 外轮廓各边起点的平均点
        /// </summary>
        public CMyPoint GetCenterPt1()
        {
            List<CMyPoint> pts = new List<CMyPoint>();
            foreach (CMyLine line in OutLineList)
            {
                pts.Add(line.GetPoint(true));
            }
            return CenterOf(pts);
        }

        /// <summary>
        /// 外轮廓包围盒的中点
        /// </summary>
        public CMyPoint GetCenterPt2()
        {
            if (OutLineList.Count == 0)
            {
                return new CMyPoint();
            }
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (CMyLine line in OutLineList)
            {
                minX = System.Math.Min(minX, System.Math.Min(line.Stx, line.Endx));
                minY = System.Math.Min(minY, System.Math.Min(line.Sty, line.Endy));
                maxX = System.Math.Max(maxX, System.Math.Max(line.Stx, line.Endx));
                maxY = System.Math.Max(maxY, System.Math.Max(line.Sty, line.Endy));
            }
            return new CMyPoint((minX + maxX) / 2, (minY + maxY) / 2, 0);
        }

        /// <summary>
        /// 角点围成的面积
        /// </summary>
        public double GetPlateS()
        {
            double s = 0;
            for (int i = 0; i < PlatePoint.Count; i++)
            {
                CMyPoint p1 = PlatePoint[i];
                CMyPoint p2 = PlatePoint[(i + 1) % PlatePoint.Count];
                s += p1.x * p2.y - p2.x * p1.y;
            }
            return System.Math.Abs(s) / 2;
        }

        private static CMyPoint CenterOf(List<CMyPoint> pts)
        {
            CMyPoint c = new CMyPoint();
            if (pts.Count == 0)
            {
                return c;
            }
            foreach (CMyPoint p in pts)
            {
                c.x += p.x;
                c.y += p.y;
            }
            c.x /= pts.Count;
            c.y /= pts.Count;
            return c;
        }
    }
}
