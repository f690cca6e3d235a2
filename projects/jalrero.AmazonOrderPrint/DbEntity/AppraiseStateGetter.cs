/*
 * Converts an appraisal-state enum value into its Chinese label, telling whether neither side, the
 * buyer, the seller or both have rated.
 */
namespace jalrero.AmazonOrderPrint.DbEntity
{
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
                // Any value outside the four listed states gives an empty string rather than an
                // exception.
                default:
                    return "";
            }
        }
    }
}
