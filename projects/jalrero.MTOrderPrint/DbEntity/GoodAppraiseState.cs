// GoodAppraiseState: the rating state BatchTradeRateService gives an order after a successful rating; no part holds it (as for the
// Kuaishou tool). Its values are this tool's AppraiseStateEnum bits (seller rated = partial, buyer and seller rated = done).
namespace jalrero.MTOrderPrint.DbEntity
{
    public enum GoodAppraiseState
    {
        NotAppraisedState = AppraiseStateEnum.RATE_UNBUYER_UNSELLER,
        PartialAppraisedState = AppraiseStateEnum.RATE_SELLER,
        AlreadyAppraisedState = AppraiseStateEnum.RATE_BUYER_SELLER
    }
}
