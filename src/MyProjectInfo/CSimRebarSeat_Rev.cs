using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 构件在支座处的钢筋锚固信息：基准线、延伸线与各段长度（mm）
    /// </summary>
    public class CSimRebarSeat_Rev
    {
        public CMyLine BaseLine = new CMyLine();      //钢筋基准线，由支座内端指向自由端
        public CMyLine ExtendLine = new CMyLine();    //与支座上下平时钢筋的延伸线
        public bool IfExtend = false;                 //是否延伸
        public int StraightL = 0;                     //支座内直段长度
        public int TopToUpL = 0;                      //板面到支座上边的距离
        public int TopToDownL = 0;                    //板面到支座下边的距离
        public int LeftToLeftL = 0;                   //墙左侧到支座左边的距离
        public int LeftToRightL = 0;                  //墙左侧到支座右边的距离
        public int RightToLeftL = 0;                  //墙右侧到支座左边的距离
        public int RightToRightL = 0;                 //墙右侧到支座右边的距离
    }
}
