using System.Collections.Generic;

namespace MyProjectInfo
{
    /// <summary>
    /// 边缘构件详图的绘图楼层分组
    /// </summary>
    public class WALL001002
    {
        /// <summary>
        /// 各绘图楼层组，每组出一张详图
        /// </summary>
        public List<WallPlotFloorInfo> PlotFloorList = new List<WallPlotFloorInfo>();
    }
}
