// Number conversion extensions of Renrafen.CommonUtil called by the upload module (Renrafen.Tool.ComModule.Upload), written from its callers.
namespace Renrafen.CommonUtil
{
    public static partial class NumberConvertExtensions
    {
        /// <summary>
        /// 转为整数；超出范围时为 0
        /// </summary>
        public static int ToInt(this long value)
        {
            return DataConvert.ToInt(value);
        }

        /// <summary>
        /// 转为长整数
        /// </summary>
        public static long ToLong(this int value)
        {
            return value;
        }
    }
}

namespace Renrafen.CommonUtil
{
    public static partial class StringConvertExtensions
    {
        /// <summary>
        /// 转为长整数；转换不了时为 0
        /// </summary>
        public static long ToLong(this string value)
        {
            return DataConvert.ToLong(value);
        }
    }
}
