using System.Collections.Generic;

namespace MyProjectInfo
{
    /// <summary>
    /// 边缘构件详图的一个绘图楼层组（一张详图）
    /// </summary>
    public class WallPlotFloorInfo
    {
        /// <summary>
        /// 图名所用的标高文字（如"-0.050~5.950"），详图视图名为其后加"标高边缘构件详图"
        /// </summary>
        public string PlotFloorLevel;
        /// <summary>
        /// 绘图楼层名（楼层平面视图名）
        /// </summary>
        public string PlotName;
        /// <summary>
        /// 该组各层的标高（m），由低到高；层数为 LevelList.Count - 1
        /// </summary>
        public List<double> LevelList = new List<double>();
        /// <summary>
        /// 该组所含计算模型的模型ID
        /// </summary>
        public List<int> ModeIdList = new List<int>();
    }
}
