namespace MyClass
{
    /// <summary>
    /// 箍筋最小直径表的一行：梁高在 [MinHight, MaxHight] 内时箍筋直径不小于 MinDia。
    /// </summary>
    public class BeamStirrStr
    {
        public int Index { get; set; }
        public int MinDia { get; set; }
        public int MinHight { get; set; }
        public int MaxHight { get; set; }
    }
}
