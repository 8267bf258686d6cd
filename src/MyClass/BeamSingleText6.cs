namespace MyClass
{
    /// <summary>
    /// 腰筋（侧面纵筋）文本，如 "G4C12"；ifN 表示受扭腰筋 "N4C12"
    /// </summary>
    public class BeamSingleText6
    {
        public string theText = null;
        public bool ifN = false;
    }
}
