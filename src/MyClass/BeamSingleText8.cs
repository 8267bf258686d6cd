namespace MyClass
{
    /// <summary>
    /// 附加箍筋文本，如 "6C8(2)"
    /// </summary>
    public class BeamSingleText8
    {
        public string theText = null;
    }
}
