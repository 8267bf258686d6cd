namespace MyProjectInfo
{
    /// <summary>
    /// 墙类型（CSimWall_Rev.WallType）
    /// </summary>
    public enum EnumWall
    {
        Wall = 0,//剪力墙
        RcWall = 3//混凝土墙
    }
}
