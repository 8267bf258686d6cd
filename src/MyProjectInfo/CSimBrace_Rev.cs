namespace MyProjectInfo
{
    /// <summary>
    /// 支撑
    /// </summary>
    public class CSimBrace_Rev
    {
    }
}
