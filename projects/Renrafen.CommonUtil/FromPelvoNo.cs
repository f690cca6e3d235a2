// Conversion extension of Renrafen.CommonUtil called by the Beike youpin order tool (jalrero.PelvoNo: its download service's page count), written from its caller; same rules as DataConvert.
namespace Renrafen.CommonUtil
{
    public static partial class NumberConvertExtensions
    {
        /// <summary>
        /// 转为小数
        /// </summary>
        public static decimal ToDecimal(this decimal value)
        {
            return DataConvert.ToDecimal(value);
        }
    }
}
