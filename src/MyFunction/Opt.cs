using Autodesk.Revit.DB;

namespace MyFunction
{
    /// <summary>
    /// 把修改后的族重新载入项目时的选项：覆盖项目中的同名族及其参数值
    /// </summary>
    public class Opt : IFamilyLoadOptions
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
