// Number conversion extension of Renrafen.CommonUtil called by the shell's shop services (timestamp seconds to long), written from its callers.
namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 数值转换（与 DataConvert 相同的规则：转换不了时为 0）
    /// </summary>
    public static partial class NumberConvertExtensions
    {
        /// <summary>
        /// 转为长整数，小数部分舍去（如 1.9 为 1）；超出范围时为 0
        /// </summary>
        public static long ToLong(this double value)
        {
            return DataConvert.ToLong(value);
        }
    }
}
