/*
 * Maps an integer logistics type to its display label, with a label for each value from 0 to 3.
 */
using Newtonsoft.Json;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class LogisticsTypeGetter
    {
        #region 业务方法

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
                // Any other value falls back to the same label as 0, never an empty string.
                default:
                    return "自己联系物流";
            }
        }

        #endregion
    }

}
