namespace MyProjectInfo
{
    /// <summary>
    /// 连梁（墙梁），长度单位毫米
    /// </summary>
    public class CSimWallBeam_Rev
    {
        public int StJdNum;
        public int EndJdNum;
        public int B;
        public int H;
        public double Stx;
        public double Sty;
        public double Stz;
        public double Endx;
        public double Endy;
        public double Endz;
        public int StSplice;
        public int EndSplice;
        public int Nfb;
        public int BeamType;
        public int Fy;
        public int Fyv;
        //配筋结果，每梁9个截面
        public double[] TM = new double[9];
        public double[] TAst = new double[9];
        public double[] BM = new double[9];
        public double[] BAst = new double[9];
        public double[] V = new double[9];
        public double[] Asv = new double[9];
        public double ToAsv;
        public double ToAsvm;
        public double ToAstt;
        public double ToAst1;
    }
}
