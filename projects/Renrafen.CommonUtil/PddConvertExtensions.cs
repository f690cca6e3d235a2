// StringConvertExtensions.ToBoolean and ToInt(object): the conversions that the Pinduoduo order tool's download dialog calls on its saved
// settings ("true"/"false") and on a combo box's selected value, with DataConvert's rules like the other conversions of this class.
namespace Renrafen.CommonUtil
{
    public static partial class StringConvertExtensions
    {
        /// <summary>
        /// 转为布尔值，转换不了时为 false
        /// </summary>
        public static bool ToBoolean(this string value)
        {
            return DataConvert.ToBoolean(value);
        }

        /// <summary>
        /// 转为整数，转换不了（或为null）时为 0
        /// </summary>
        public static int ToInt(this object value)
        {
            return DataConvert.ToInt(value);
        }
    }
}
