/*
 * Defines four rating states, 0 to 3, each tagged with a StringValue code. AppraiseStateGetter
 * turns a state into its Chinese display label.
 */
using Renrafen.CommonUtil;

namespace jalrero.WMOrderPrint.DbEntity
{
    //评价状态
    public enum AppraiseStateEnum
    {
        /// <summary>
        /// 双方未评
        /// </summary>
        [StringValue("RATE_UNBUYER_UNSELLER")]
        RATE_UNBUYER_UNSELLER = 0,
        /// <summary>
        /// 买家已评
        /// </summary>
        [StringValue("RATE_BUYER")]
        RATE_BUYER = 1,
        /// <summary>
        /// 卖家已评
        /// </summary>
        [StringValue("RATE_SELLER")]
        RATE_SELLER = 2,
        /// <summary>
        /// 双方已评
        /// </summary>
        [StringValue("RATE_BUYER_SELLER")]
        RATE_BUYER_SELLER = 3
    }
    public class AppraiseStateGetter
    {
        public static string GetAppraiseStateByEnum(AppraiseStateEnum state)
        {
            // The switch works on the numeric value, so any int cast to AppraiseStateEnum is
            // accepted here.
            switch (state)
            {
                case AppraiseStateEnum.RATE_BUYER: return "买家已评";
                case AppraiseStateEnum.RATE_BUYER_SELLER: return "双方已评";
                case AppraiseStateEnum.RATE_SELLER: return "卖家已评";
                case AppraiseStateEnum.RATE_UNBUYER_UNSELLER: return "双方未评";
                // A value outside 0 to 3, such as a cast 7, gives an empty string rather than
                // null.
                default: return "";
            }
        }
    }
}
