namespace MyProjectInfo
{
    /// <summary>
    /// 梁支座类型
    /// </summary>
    public enum SeatTypeEnum
    {
        No,
        TowSideFixed,
        WallEdge,
        InDoorSectionUp,
        InDoorSectionDown,
        InDoorCantilever,
        OutDoorCantilever
    }
}
