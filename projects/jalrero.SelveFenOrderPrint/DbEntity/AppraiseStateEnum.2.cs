/*
 * Rating states where 3 equals RATE_BUYER plus RATE_SELLER, and 0 is neither.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// 淘宝评价状态
    /// </summary>
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER=0,
        RATE_BUYER=1,
        RATE_SELLER=2,
        RATE_BUYER_SELLER=3
    }
}
