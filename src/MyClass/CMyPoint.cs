using Autodesk.Revit.DB;

namespace MyClass
{
    /// <summary>
    /// 平面点，坐标单位为毫米
    /// </summary>
    public class CMyPoint
    {
        public double x;
        public double y;
        public double z;

        public CMyPoint()
        {
        }

        public CMyPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public CMyPoint(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// 转为Revit点（毫米转英尺）
        /// </summary>
        public XYZ ToXYZ()
        {
            return new XYZ(x / 304.8, y / 304.8, z / 304.8);
        }
    }
}
