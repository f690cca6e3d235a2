/*
 * Turns an AppraiseStateEnum value into a label saying which side has rated. An enum value outside
 * the four handled cases returns an empty string.
 */
namespace jalrero.DOUYINOrderPrint.DbEntity
{
    public class AppraiseStateGetter
    {
        public static string GetAppraiseStateByEnum(AppraiseStateEnum state)
        {
            switch (state)
            {
                case AppraiseStateEnum.RATE_UNBUYER_UNSELLER: return "双方未评";
                case AppraiseStateEnum.RATE_BUYER: return "买家已评";
                case AppraiseStateEnum.RATE_SELLER: return "卖家已评";
                case AppraiseStateEnum.RATE_BUYER_SELLER: return "双方已评";
            }
            return "";
        }
    }
}
