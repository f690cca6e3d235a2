// Object conversion extension of Renrafen.CommonUtil called by the JD order tool's list (a grid cell's value), written from its callers.
namespace Renrafen.CommonUtil
{
    public static partial class ObjectConvertExtensions
    {
        /// <summary>
        /// 转为整数，转换不了时为 0（与 DataConvert 相同的规则）
        /// </summary>
        public static int ToInt(this object value)
        {
            return DataConvert.ToInt(value);
        }
    }
}
