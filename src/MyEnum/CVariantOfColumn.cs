using System.ComponentModel;

namespace MyEnum
{
    /// <summary>
    /// 柱族类型的截面尺寸参数名
    /// </summary>
    public enum CVariantOfColumn
    {
        /// <summary>
        /// 截面宽度
        /// </summary>
        [Description("B")]
        B,
        /// <summary>
        /// 截面高度
        /// </summary>
        [Description("H")]
        H,
    }
}
