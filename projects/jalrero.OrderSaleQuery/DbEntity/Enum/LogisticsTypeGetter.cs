// LogisticsTypeGetter of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/LogisticsTypeGetter.cs (the same class of the Taobao order tool) and fitted to this tool.
namespace jalrero.OrderSaleQuery.DbEntity
{
    public class LogisticsTypeGetter
    {
        /// <summary>
        /// Codes 0 to 3 each have their own text. Any other code falls back to the same text as 0.
        /// </summary>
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
                    return "自己联系物流";
            }
        }
    }
}
