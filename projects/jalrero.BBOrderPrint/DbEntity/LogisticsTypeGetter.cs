/*
 * Turns an integer delivery-method code from 0 to 3 into a fixed Chinese label with a switch.
 */
namespace jalrero.BBOrderPrint.DbEntity
{
    /// <summary>
    /// 订单的物流配送方式类
    /// </summary>
    public class LogisticsTypeGetter
    {
        /// <summary>
        /// 根据物流方式Code获取物流方式描述
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetLogisticsType(int type)
        {
            switch (type)
            {
                case 0:
                    return "自己联系物流";
                case 1:
                    return "无需物流";
                case 2:
                    return "在线发货";
                case 3:
                    return "限时物流";
                default:
                    // Out-of-range codes such as 4 or -1 get the same label as code 0, not an
                    // empty string as the enum-based getters return.
                    return "自己联系物流";
            }
        }
    }


}
