// Conversion extensions of Renrafen.CommonUtil called by the item module (Renrafen.Tool.ComModule.Item: the JingDong base-info page), written from its callers; same rules as DataConvert.
namespace Renrafen.CommonUtil
{
    public static partial class StringConvertExtensions
    {
        /// <summary>
        /// 转为小数，转换不了时为 0
        /// </summary>
        public static decimal ToDecimal(this string value)
        {
            return DataConvert.ToDecimal(value);
        }
    }

    public static partial class NumberConvertExtensions
    {
        /// <summary>
        /// 转为整数（小数部分按 DataConvert 的规则）；超出范围时为 0
        /// </summary>
        public static int ToInt(this decimal value)
        {
            return DataConvert.ToInt(value);
        }
    }
}
