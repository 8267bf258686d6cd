namespace MyFunction
{
    /// <summary>
    /// 把修改后的族重新载入项目时的选项：与 MyFamilyLoadOption 相同，覆盖项目中的同名族及其参数值
    /// </summary>
    public class Opt : MyFamilyLoadOption
    {
    }
}
