namespace MyProjectInfo
{
    /// <summary>
    /// 梁构件与梁跨的类型
    /// </summary>
    public class DimenEnum
    {
        public enum BeamComponent
        {
            BMemberOne,
            BMemberLeft,
            BMemberRight,
            BMemberMul,
            BMemberT,
            BMemberCantilever,
            BMemberCantileverSlab
        }

        public enum BeamSpanType
        {
            BeamNor,
            SeconBeam,
            CantileverBeam,
            CantileverSeconBeam,
            CantileverBeamEnd,
            CantileverSlab
        }
    }
}
