namespace MyClass
{
    //注写范围，用于梁图绘制时，避免集中标注和原位标注重叠
    //自/到上柱边不算
    public class FocusCanPlaceArea : CMyLine
    {
        public double strAng;//布置角度
        public int theB;//跨数，维持原梁除添加西侧支座外的宽度

        /// <summary>
        /// Set to false when this area holds no placement data.
        /// </summary>
        public bool AreaPlace = true;//该有效区是否有布置数据
        public double AreaLong = 0.0;//该有效区用于放置梁标注的实际长度
        public int StBeamNum = 0;//起始梁段编号
        public int EndBeamNum = 0;//终止梁段编号
        public int BeamSpanIndex;
    }

}
