using System.Collections.Generic;
using Autodesk.Revit.DB;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 计算模型的板
    /// </summary>
    public class CSimPlate_Rev
    {
        public int PlatePointNum;//角点数
        public int Rcp;//砼等级
        public int MdlIsRoomHole;
        public int MdlPlateTypeIndex;//板厚序号（从1开始）
        public int MdlPlateThick;
        public int[] PlateNodeID;//角点对应的节点号
        public bool[] IsBeamNode;
        public bool[] IsWallNode;
        public List<int>[] Beamindex;
        public List<int>[] Wallindex;
        /// <summary>
        /// 角点节点号为0或-1时不可创建
        /// </summary>
        public bool CanbeCreate = true;
        public XYZ[] OriginNodeLocArr;//角点（毫米）
        public CurveArray PlateCurveArr;//边界（英尺）
        public PlatePoint[] MdlLocArr;//角点（英尺）
        public PlateLine[] MdlPlateLineArr;//直线边
        public PlateArc[] MdlPlateArcArr;//弧线边
        /// <summary>
        /// 边界的组成：{起始序号, 终止序号, 0直线/1弧线}
        /// </summary>
        public List<int[]> CurveInfoList = new List<int[]>();
        public Element PlateElement;
        public ElementId FamilySymId;

        /// <summary>
        /// 角点（毫米），由MdlLocArr换算
        /// </summary>
        public List<PlatePoint> PlatePoint
        {
            get
            {
                List<PlatePoint> pts = new List<PlatePoint>();
                if (MdlLocArr != null)
                {
                    foreach (PlatePoint p in MdlLocArr)
                    {
                        if (p != null)
                        {
                            pts.Add(new PlatePoint(p.x * 304.8, p.y * 304.8, p.z * 304.8));
                        }
                    }
                }
                return pts;
            }
        }

        /// <summary>
        /// 角点的平均点（毫米）
        /// </summary>
        public CMyPoint GetCenterPt()
        {
            List<PlatePoint> pts = PlatePoint;
            CMyPoint c = new CMyPoint();
            foreach (PlatePoint p in pts)
            {
                c.x += p.x / pts.Count;
                c.y += p.y / pts.Count;
            }
            return c;
        }

        /// <summary>
        /// 角点围成多边形的形心（毫米），凹形板也多落在板内
        /// </summary>
        public CMyPoint GetCenterP2()
        {
            List<PlatePoint> pts = PlatePoint;
            double a = 0, cx = 0, cy = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                PlatePoint p1 = pts[i];
                PlatePoint p2 = pts[(i + 1) % pts.Count];
                double cross = p1.x * p2.y - p2.x * p1.y;
                a += cross;
                cx += (p1.x + p2.x) * cross;
                cy += (p1.y + p2.y) * cross;
            }
            if (System.Math.Abs(a) < 1e-9)
            {
                return GetCenterPt();
            }
            return new CMyPoint(cx / (3 * a), cy / (3 * a), 0);
        }

        /// <summary>
        /// 角点围成的面积（平方毫米）
        /// </summary>
        public double GetPlateS()
        {
            List<PlatePoint> pts = PlatePoint;
            double s = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                PlatePoint p1 = pts[i];
                PlatePoint p2 = pts[(i + 1) % pts.Count];
                s += p1.x * p2.y - p2.x * p1.y;
            }
            return System.Math.Abs(s) / 2;
        }
    }
}
