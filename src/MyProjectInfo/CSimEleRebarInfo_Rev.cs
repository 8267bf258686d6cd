namespace MyProjectInfo
{
    /// <summary>
    /// 构件的配筋结果：纵筋、横筋与端部做法
    /// </summary>
    public class CSimEleRebarInfo_Rev
    {
        public int VerRebarRows = 1;      //纵筋排数
        public int VerGrade = 0;          //纵筋等级 1:HPB300 2:HRB335 3:HRB400 4:HRB500
        public double VerStrength = 0;    //纵筋强度设计值 N/mm2
        public int VerDir = 0;            //纵筋直径 mm
        public double VerSpace = 0;       //纵筋间距 mm
        public int VerAnchorL = 0;        //纵筋锚固长度 mm
        public int HorGrade = 0;          //横筋等级
        public double HorStrength = 0;    //横筋强度设计值 N/mm2
        public int HorDir = 0;            //横筋直径 mm
        public double HorSpace = 0;       //横筋间距 mm
        public int FreeEndType_P = 0;     //板自由端做法
        public int FreeEndType_W = 0;     //墙自由端做法
        public int StiffEndType_P = 0;    //板支座端做法
        public int StiffEndType_W = 0;    //墙支座端做法
    }
}
