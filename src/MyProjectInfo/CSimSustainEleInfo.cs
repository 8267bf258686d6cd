namespace MyProjectInfo
{
    /// <summary>
    /// 支承构件的信息（挑板、翻边、吊板所搁置的构件）
    /// </summary>
    public class CSimSustainEleInfo
    {
    }
}
