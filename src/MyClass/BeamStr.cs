namespace MyClass
{
    /// <summary>
    /// 纵筋配筋倾向表的一行：计算配筋 ReinData(cm²) 及各梁宽下的配筋字符串（"!!!!!" 表示不配筋）。
    /// </summary>
    public class BeamStr
    {
        public int ReinData { get; set; }
        public string BeamW_150 { get; set; }
        public string BeamW_180 { get; set; }
        public string BeamW_200 { get; set; }
        public string BeamW_250 { get; set; }
        public string BeamW_300 { get; set; }
        public string BeamW_350 { get; set; }
        public string BeamW_400 { get; set; }
        public string BeamW_450 { get; set; }
        public string BeamW_500 { get; set; }
        public string BeamW_550 { get; set; }
        public string BeamW_600 { get; set; }
        public string BeamW_650 { get; set; }
        public string BeamW_700 { get; set; }
        public string BeamW_750 { get; set; }
        public string BeamW_800 { get; set; }
        public string BeamW_850 { get; set; }
        public string BeamW_900 { get; set; }
        public string BeamW_950 { get; set; }
        public string BeamW_1000 { get; set; }
    }
}
