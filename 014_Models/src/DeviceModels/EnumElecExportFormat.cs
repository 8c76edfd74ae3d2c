using System;
using System.ComponentModel;
using System.Reflection;

namespace Models.DeviceModels
{
    /// <summary>
    /// 电子秤导出格式（Description 为格式名称）
    /// </summary>
    public enum EnumElecExportFormat
    {
        [Description("托特2")]
        托特2,
        [Description("托特XLS")]
        托特XLS,
        [Description("托特3")]
        托特3,
        [Description("大华XLS")]
        大华XLS,
        [Description("CSV")]
        CSV,
        [Description("托特XLSX")]
        托特XLSX,
        [Description("权重智云")]
        权重智云,
        [Description("torvavia")]
        torvavia,
        [Description("托特优化")]
        托特优化
    }

    /// <summary>
    /// 价格单位（Description 写入秤的配置文件）
    /// </summary>
    public enum UnitEnum
    {
        [Description("两位小数")]
        两位小数,
        [Description("元角分")]
        元角分,
        [Description("公斤")]
        公斤,
        [Description("元分")]
        元分
    }

    /// <summary>
    /// 取枚举值上的 Description，没有时取枚举名
    /// </summary>
    public static class EnumDescriptionExtensions
    {
        public static string GetEnumDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field != null)
            {
                DescriptionAttribute attr = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attr != null)
                {
                    return attr.Description;
                }
            }
            return value.ToString();
        }

        public static string GetDescription(this Enum value)
        {
            return GetEnumDescription(value);
        }
    }
}
