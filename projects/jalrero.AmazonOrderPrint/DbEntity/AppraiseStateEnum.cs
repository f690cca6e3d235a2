/*
 * Rating states, numbered 0 to 3 by their order here.
 */
namespace jalrero.AmazonOrderPrint.DbEntity
{
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER,
        RATE_BUYER,
        RATE_SELLER,
        RATE_BUYER_SELLER
    }
}
