namespace MyClass
{
    /// <summary>
    /// 梁跨的索引：所在梁构件 BeamComp 的序号及其中 BeamSpanList 的序号。
    /// </summary>
    public class BeamSpanIndex
    {
        public int beamCompIndex = 0;
        public int beamSpanIndex = 0;

        public BeamSpanIndex(int beamCompIndex, int beamSpanIndex)
        {
            this.beamCompIndex = beamCompIndex;
            this.beamSpanIndex = beamSpanIndex;
        }
    }
}
