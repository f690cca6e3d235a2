/*
 * Declares two integer enums: AppraiseStateEnum runs 0 to 3, where RATE_BUYER_SELLER (3) equals
 * RATE_BUYER (1) plus RATE_SELLER (2), and AppraiseLevelEnum maps five to one onto 5 to 1.
 */
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER = 2,
        RATE_BUYER_SELLER = 3

    }

    public enum AppraiseLevelEnum
    {
        five = 5,
        four = 4,
        three = 3,
        two = 2,
        one = 1      
    }
}
