namespace MyClass
{
    /// <summary>
    /// 分段标高文本
    /// </summary>
    public class BeamSingleText7
    {
        public string theText = null;
    }
}
