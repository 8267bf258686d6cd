namespace MyProjectInfo
{
    /// <summary>
    /// 一类视图的子规程命名：前缀、名称、后缀
    /// </summary>
    public class CSimSeedRegulation
    {
        public string SeedRegulation_F;     //前缀
        public string SeedRegulation;       //名称
        public string SeedRegulation_B;     //后缀

        public string GetName()
        {
            return SeedRegulation_F + SeedRegulation + SeedRegulation_B;
        }
    }
}
