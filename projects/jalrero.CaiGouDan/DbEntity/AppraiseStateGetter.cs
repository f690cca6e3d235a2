/*
 * Turns an AppraiseStateEnum value into its Chinese label through one static switch and keeps no
 * state, so callers use AppraiseStateGetter.GetAppraiseStateByEnum directly.
 */
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.ViewEntity;

namespace jalrero.CaiGouDan.DbEntity
{
    public class AppraiseStateGetter
    {
        /// <summary>
        /// 获取卖家评论状态  按枚举值转换获取名称
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetAppraiseStateByEnum(AppraiseStateEnum state)
        {
            switch (state)
            {
                case  AppraiseStateEnum.RATE_UNBUYER_UNSELLER:
                    return "双方未评";
                case AppraiseStateEnum.RATE_BUYER:
                    return "买家已评";
                case AppraiseStateEnum.RATE_SELLER:
                    return "卖家已评";
                case AppraiseStateEnum.RATE_BUYER_SELLER:
                    return "双方已评";
                // A value outside the four listed members, for example an int cast to the enum,
                // lands here and gets an empty label instead of an exception.
                default:
                    return "";

            }
        }
    }
}
