namespace MyProjectInfo
{
    /// <summary>
    /// 钢梁类型，接在CSimBeam_Rev.BeamType的0（不创建）、1（有配筋结果）、2（只有剪力）、3（连梁或斜撑）之后
    /// </summary>
    public enum BeamType_Rev
    {
        普通钢梁 = 4,
        异形钢梁 = 5
    }
}
