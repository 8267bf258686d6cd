using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    /// <summary>
    /// 校审或绘制时发现的错误、警告：所在视图、中心点、云线边框和说明
    /// </summary>
    public class ErrorOrWarningInfo
    {
        public string ErrorName;//类别，如“梁校审”、“3层-梁”
        public string Description;//说明
        public XYZ CenterP;//中心点（英尺）
        public View TheEleView;//标记所在视图
        public Curve[] CloudL;//云线边框
        public ElementId CouldId;//创建的云线
        public int FloorNum;//所在楼层号，0为未指定
        public bool IsHasEleId;//是否已指定所在视图（否则按楼层号取该层的视图）

        /// <summary>
        /// 指定视图的错误信息，CloudDist为云线边框的半宽（英尺）
        /// </summary>
        public ErrorOrWarningInfo(string Name, string Descri, XYZ Pt, View TheView, double CloudDist = 0.5)
        {
            ErrorName = Name;
            Description = Descri;
            CenterP = Pt;
            TheEleView = TheView;
            CloudL = GetCloudLines(Pt, CloudDist);
            FloorNum = 0;
            IsHasEleId = false;
        }

        /// <summary>
        /// 按楼层号的错误信息：视图先取当前视图，绘制前由楼层号换为该层的平面视图
        /// </summary>
        public ErrorOrWarningInfo(int Floor, string Name, string Descri, XYZ Pt, Document Doc, double CloudDist)
            : this(Name, Descri, Pt, Doc.ActiveView, CloudDist)
        {
            FloorNum = Floor;
        }

        //以中心点为中心、半宽为Dist的正方形
        private static Curve[] GetCloudLines(XYZ Pt, double Dist)
        {
            XYZ p1 = new XYZ(Pt.X - Dist, Pt.Y + Dist, Pt.Z);
            XYZ p2 = new XYZ(Pt.X + Dist, Pt.Y + Dist, Pt.Z);
            XYZ p3 = new XYZ(Pt.X + Dist, Pt.Y - Dist, Pt.Z);
            XYZ p4 = new XYZ(Pt.X - Dist, Pt.Y - Dist, Pt.Z);
            return new Curve[] { Line.CreateBound(p1, p2), Line.CreateBound(p2, p3), Line.CreateBound(p3, p4), Line.CreateBound(p4, p1) };
        }
    }
}
