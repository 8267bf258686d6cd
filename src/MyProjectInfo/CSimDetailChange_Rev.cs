namespace MyProjectInfo
{
    /// <summary>
    /// 对一种详图的修改：构件类型 1:悬挑板 2:翻边 3:吊板，0为无
    /// </summary>
    public class CSimDetailChange_Rev
    {
        public int DetailId;                    //被修改的详图
        public bool BeDelete = false;           //删除整个节点
        public int IfAdd = 0;                   //新加构件的类型
        public int IfChange = 0;                //修改构件的类型
        public int ChangeId = 0;                //被修改构件的编号
        public int Ifdelete = 0;                //删除构件的类型
        public int DeleteId = 0;                //被删除构件的编号
        public CSimDetailPlate_Rev NewOverhangPlate = null;
        public CSimDetailWall_Rev NewConcTurnup = null;
        public CSimDetailWall_Rev NewConcHanger = null;
    }
}
