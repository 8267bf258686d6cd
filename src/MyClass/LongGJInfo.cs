namespace MyClass
{
    /// <summary>
    /// 通长筋根数表的一行：梁宽 BeamW 时通长筋根数在 MinGJ 与 MaxGJ 之间。
    /// </summary>
    public class LongGJInfo
    {
        public int BeamW { get; set; }
        public int MinGJ { get; set; }
        public int MaxGJ { get; set; }

        public LongGJInfo(int beamW, int minGJ, int maxGJ)
        {
            BeamW = beamW;
            MinGJ = minGJ;
            MaxGJ = maxGJ;
        }
    }
}
