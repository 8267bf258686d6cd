using Autodesk.Revit.DB;

namespace MyFunction
{
    /// <summary>
    /// 载入族的选项：项目中已有同名族时覆盖族及其参数值
    /// </summary>
    public class MyFamilyLoadOption : IFamilyLoadOptions
    {
        public bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues)
        {
            overwriteParameterValues = true;
            return true;
        }

        public bool OnSharedFamilyFound(Family sharedFamily, bool familyInUse, out FamilySource source, out bool overwriteParameterValues)
        {
            source = FamilySource.Family;
            overwriteParameterValues = true;
            return true;
        }
    }
}
