/*
 * Rating state as two flags: buyer is 1, seller 2, both 3.
 */
namespace jalrero.PelvaRix.DbEntity
{
    /// <summary>
    /// 评价状态枚举
    /// </summary>
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER = 2,
        RATE_BUYER_SELLER = 3
    }
}
