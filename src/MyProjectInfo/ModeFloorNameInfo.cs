namespace MyProjectInfo
{
    /// <summary>
    /// 计算模型的一个楼层及其是否被选中（PLANE001001.ModeFloorName，从0开始对应第1层）
    /// </summary>
    public class ModeFloorNameInfo
    {
        public string Name;
        public bool IfChoose = true;
    }
}
