namespace MyProjectInfo
{
    /// <summary>
    /// 一类文字的样式：用于哪类文字、字体、大小(mm)与宽度系数
    /// </summary>
    public class CSimTextType
    {
        public string UseObject;        //类型名称中含此文字的文字类型使用本样式
        public string TextType;         //字体
        public double theSize;          //文字大小 mm
        public double theScal;          //宽度系数
    }
}
