/*
 * Turns an AppraiseStateEnum value into a short Chinese label for an order's review status:
 * neither side, only the buyer, only the seller, or both have rated.
 */
namespace jalrero.OrderPrint.DbEntity
{
    /// <summary>
    /// 说明：接收用户评论的状态，0：没有评价，1：买家已评价，2：卖家已评价，3：买家和卖家已评价
    /// </summary>
    public class AppraiseStateGetter
    {
        public static string GetAppraiseStateByEnum(AppraiseStateEnum state)
        {
            switch (state)
            {
                case AppraiseStateEnum.RATE_UNBUYER_UNSELLER:
                    return "双方未评";
                    
                case AppraiseStateEnum.RATE_BUYER:
                    return "买家已评";
                    
                case AppraiseStateEnum.RATE_SELLER:
                    return "卖家已评";
                    
                case AppraiseStateEnum.RATE_BUYER_SELLER:
                    return "双方已评";
                    
                // Any value outside the four named states yields an empty string, so callers get a
                // blank cell rather than an exception.
                default:
                    return "";
                    
            }

        }
    }
}
