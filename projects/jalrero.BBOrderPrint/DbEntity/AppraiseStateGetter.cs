/*
 * Maps each of the four AppraiseStateEnum values to a fixed Chinese label for display; any other
 * value, such as an undefined integer cast to the enum, falls to the default and yields an empty
 * string.
 */
namespace jalrero.BBOrderPrint.DbEntity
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
                case AppraiseStateEnum.RATE_BUYER_SELLER :
                    return "双方已评";
                default:
                    return "";
            }
        }
    }
}
