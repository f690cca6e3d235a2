// AppraiseLevelEnum: this tool's copy of the same class of another order tool (157_jalreroDDDDOrderPrintDbEntity); no part holds this tool's.
using Renrafen.CommonUtil;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.DbEntity
{
    /// <summary>
    /// Bits: 1 means the buyer has rated and 2 means the seller has; 3 means both.
    /// </summary>
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER = 2,
        RATE_BUYER_SELLER = 3

    }

    /// <summary>
    /// Each member's number equals its level.
    /// </summary>
    public enum AppraiseLevelEnum
    {
        five = 5,
        four = 4,
        three = 3,
        two = 2,
        one = 1,
        // the names the trade-rate view uses
        ONE = one, TWO = two, THREE = three, FOUR = four, FIVE = five
    }
}
