namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// The values line up so that buyer (1) plus seller (2) equals both (3).
    /// </summary>
    public enum AppraiseStateEnum
    {
        /// <summary>
        /// 双方未评
        /// 0
        /// </summary>
        RATE_UNBUYER_UNSELLER = 0,
        /// <summary>
        /// 买家已评
        /// 1
        /// </summary>
        RATE_BUYER = 1,
        /// <summary>
        /// 卖家已评
        /// 2
        ///
        /// </summary>
        RATE_SELLER = 2,

        /// <summary>
        /// 双方已评
        /// 3
        /// </summary>
        RATE_BUYER_SELLER = 3
    }
}
