namespace MyProjectInfo
{
    /// <summary>
    /// 梁支座类型，与CSimBeamNode_Rev.SeatType等整数编码比较（0为非支座）
    /// </summary>
    public static class SeatTypeEnum
    {
        public const int No = 0;
        public const int TowSideFixed = 1;
        public const int WallEdge = 2;
        public const int InDoorSectionUp = 3;
        public const int InDoorSectionDown = 4;
        public const int InDoorCantilever = 5;
        public const int OutDoorCantilever = 6;
    }
}
