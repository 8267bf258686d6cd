using System.Collections.Generic;
using Autodesk.Revit.DB;
using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 详图中的一个节点：其支座、全部截取线、范围与画出的图元
    /// </summary>
    public class CSimDetailSeat_Rev
    {
        public double LevelValue = 0;                               //节点基准标高 mm
        public List<CSimSeatInfo_Rev> Seats = new List<CSimSeatInfo_Rev>();
        public List<CutLine> TotalCutLines = new List<CutLine>();   //节点的全部截取线
        public double MaxX = 0;
        public double MaxY = 0;
        public double MinX = 0;
        public double MinY = 0;
        public List<ElementId> Ids = new List<ElementId>();         //画出的图元

        /// <summary>
        /// 由全部截取线的端点求节点范围
        /// </summary>
        public void GetMaxMin()
        {
            for (int i = 0; i < TotalCutLines.Count; i++)
            {
                double maxX = System.Math.Max(TotalCutLines[i].Stx, TotalCutLines[i].Endx);
                double maxY = System.Math.Max(TotalCutLines[i].Sty, TotalCutLines[i].Endy);
                double minX = System.Math.Min(TotalCutLines[i].Stx, TotalCutLines[i].Endx);
                double minY = System.Math.Min(TotalCutLines[i].Sty, TotalCutLines[i].Endy);
                if (i == 0)
                {
                    MaxX = maxX;
                    MaxY = maxY;
                    MinX = minX;
                    MinY = minY;
                }
                else
                {
                    MaxX = System.Math.Max(MaxX, maxX);
                    MaxY = System.Math.Max(MaxY, maxY);
                    MinX = System.Math.Min(MinX, minX);
                    MinY = System.Math.Min(MinY, minY);
                }
            }
        }
    }
}
