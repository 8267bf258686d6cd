using MyClass;

namespace MyProjectInfo
{
    /// <summary>
    /// 截取点，CutCode为所交线的构件编码
    /// </summary>
    public class CutPoint : CMyPoint
    {
        public string CutCode = "";
    }
}
