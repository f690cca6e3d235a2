/*
 * Maps each member of AppraiseStateEnum to a short label saying which side, if either, has left a
 * rating.
 */
namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 双方评价状态
    /// </summary>
    public class AppraiseStateGetter
    {
        #region 根据评价状态枚举获取评价状态 GetAppraiseStateByEnum
        /// <summary>
        /// 根据评价状态枚举获取评价状态
        /// </summary>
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
                // This is reached only by an enum value none of the four cases name, for example
                // an integer cast to AppraiseStateEnum, and it gives an empty label.
                default :
                    return "";
            }
        }
        #endregion
    }
}
