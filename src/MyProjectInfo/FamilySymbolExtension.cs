using System;
using Autodesk.Revit.DB;

namespace MyProjectInfo
{
    /// <summary>
    /// 判断族类型的尺寸参数是否与截面相同（参数为英尺，截面为毫米，按整毫米比较；族类型没有的参数不比较）
    /// </summary>
    public static class FamilySymbolExtension
    {
        public static bool IfMatch(this FamilySymbol symbol, CSimSection_Rev sec)
        {
            return SameSize(symbol, "B", sec.B) && SameSize(symbol, "H", sec.H) && SameSize(symbol, "U", sec.U)
                && SameSize(symbol, "T", sec.T) && SameSize(symbol, "D", sec.D) && SameSize(symbol, "F", sec.F)
                && SameSize(symbol, "L", sec.L) && SameSize(symbol, "P", sec.P) && SameSize(symbol, "N", sec.N)
                && SameSize(symbol, "Q", sec.Q);
        }

        public static bool IfMatch(this FamilySymbol symbol, CSimNotStanSec_Rev sec)
        {
            return SameSize(symbol, "B", sec.B) && SameSize(symbol, "H", sec.H) && SameSize(symbol, "T", sec.T)
                && SameSize(symbol, "H1", sec.H1) && SameSize(symbol, "H2", sec.H2);
        }

        private static bool SameSize(FamilySymbol symbol, string name, int size)
        {
            foreach (Parameter p in symbol.Parameters)
            {
                if (p.Definition.Name == name)
                {
                    return Convert.ToInt32(p.AsDouble() * 304.8) == size;
                }
            }
            return true;
        }
    }
}
