using System.ComponentModel;

namespace MyEnum
{
    /// <summary>
    /// 墙、柱及边缘构件的名称（族名、类型名中的文字）
    /// </summary>
    public enum CWallName
    {
        /// <summary>
        /// 剪力墙（墙类型名所含文字）
        /// </summary>
        [Description("剪力墙")]
        SHEARWALL,
        /// <summary>
        /// 矩形柱（柱族名所含文字）
        /// </summary>
        [Description("混凝土柱-矩形")]
        RECTEOLUMN,
        /// <summary>
        /// T字形边缘构件
        /// </summary>
        [Description("T字形_平面")]
        TSHAPEK,
        /// <summary>
        /// T字形带端柱边缘构件
        /// </summary>
        [Description("T字形+端柱_平面")]
        TSHAPEMotan,
        /// <summary>
        /// L字形边缘构件（翘出侧壁）
        /// </summary>
        [Description("L字形_平面")]
        LSHAPEQiaochucebi,
        /// <summary>
        /// L字形边缘构件（凹角），与翘出侧壁同一族类型
        /// </summary>
        [Description("L字形_平面")]
        LSHAPEAoJiao,
    }
}
