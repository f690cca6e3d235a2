/*
 * Turns an AppraiseStateEnum value into its display label, one label for each shown member,
 * matching the member comments.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public class AppraiseStateGetter
    {
        public static string  GetAppraiseStateByEnum(AppraiseStateEnum state)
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
                // Any integer cast outside 0–3 lands here and yields an empty string instead of an
                // exception.
                default :
                    return "";
            }
        }
    }
}
