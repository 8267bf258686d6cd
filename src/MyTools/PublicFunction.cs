using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace MyTools
{
    /// <summary>
    /// 公用函数
    /// </summary>
    public static class PublicFunction
    {
        /// <summary>
        /// 按名称查得的参数中的第一个（元素须有该参数）
        /// </summary>
        public static Parameter First(IList<Parameter> parameters)
        {
            return parameters.First();
        }
    }
}
