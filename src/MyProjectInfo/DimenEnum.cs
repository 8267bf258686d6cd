namespace MyProjectInfo
{
    /// <summary>
    /// 梁构件与梁跨的类型（与 BeamComp.Type、BeamSpan_Rev.BeamSpanType 的整数编码比较）
    /// </summary>
    public class DimenEnum
    {
        public static class BeamComponent
        {
            public const int BMemberOne = 1;
            public const int BMemberLeft = 2;
            public const int BMemberRight = 3;
            public const int BMemberMul = 4;
            public const int BMemberT = 5;
            public const int BMemberCantilever = 6;
            public const int BMemberCantileverSlab = 7;
        }

        public static class BeamSpanType
        {
            public const int BeamNor = 0;           // KL
            public const int SeconBeam = 2;         // L
            public const int CantileverBeam = 3;    // XL
            public const int CantileverSeconBeam = 8;
            public const int CantileverBeamEnd = 9;
            public const int CantileverSlab = 10;
        }
    }
}
