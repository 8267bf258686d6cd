namespace MyProjectInfo
{
    /// <summary>
    /// 计算模型与Revit模型的关联
    /// </summary>
    public class CSimModelRelateInfo
    {
        public bool IfActiv;
        public int ModelId;
        public string ModelType = "PKPM";//"PKPM"或"YJK"
        public double Off_X;
        public double Off_Y;
        public double Off_Z;
        /// <summary>
        /// 不可放置构件的区域
        /// </summary>
        public System.Collections.Generic.List<MyClass.CMyNotUseBound> NotUseBoundList = new System.Collections.Generic.List<MyClass.CMyNotUseBound>();
    }
}
