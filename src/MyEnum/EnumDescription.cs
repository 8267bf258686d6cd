using System;
using System.ComponentModel;
using System.Reflection;

namespace MyEnum
{
    /// <summary>
    /// 枚举值的中文描述
    /// </summary>
    public static class EnumDescription
    {
        /// <summary>
        /// 返回枚举值上 Description 特性的文字；没有该特性时返回枚举值名
        /// </summary>
        public static string Description(this Enum value)
        {
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            DescriptionAttribute attribute = field == null ? null : field.GetCustomAttribute<DescriptionAttribute>();
            return attribute == null ? name : attribute.Description;
        }
    }
}
