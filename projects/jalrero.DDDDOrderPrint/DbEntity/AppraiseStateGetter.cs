/*
 * Maps an order's appraisal state enum to a display label, one label per handled member; no state
 * is kept, so the static method can be called directly.
 */
using Newtonsoft.Json;

namespace jalrero.DDDDOrderPrint.DbEntity {
    public class AppraiseStateGetter {
        #region 业务方法
        /// <summary>
        /// 根据枚举获取订单评价状态
        /// </summary>
        /// <param name="state">评价状态枚举</param>
        /// <returns>订单评价状态</returns>
        public static string GetAppraiseStateByEnum(AppraiseStateEnum state) {
            switch (state) {
                //未评
                case AppraiseStateEnum.RATE_UNBUYER_UNSELLER:
                    return "双方未评";
                //买家已评
                case AppraiseStateEnum.RATE_BUYER:
                    return "买家已评";
                //卖家已评
                case AppraiseStateEnum.RATE_SELLER:
                    return "卖家已评";
                //双方已评
                case AppraiseStateEnum.RATE_BUYER_SELLER:
                    return "双方已评";
                // Any value outside the four handled members, including an integer cast to the
                // enum, gives an empty string rather than an exception.
                default:
                    return "";
            }
        }

        #endregion
    }
}
