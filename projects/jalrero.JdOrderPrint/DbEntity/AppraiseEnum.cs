namespace jalrero.JdOrderPrint.DbEntity
{
    /// <summary>
    /// 评价等级
    /// </summary>
    public enum AppraiseLevelEnum
    {
        /// <summary>
        /// Levels run from bad at 1 to good at 3, so a higher value means a better rating.
        /// </summary>
        good = 3,//好评
        neutral = 2,//中评
        bad = 1//差评
    }

    /// <summary>
    /// 评价状态
    /// </summary>
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER = 0,//双方未评
        RATE_BUYER = 1,//买家已评
        RATE_SELLER = 2,//卖家已评
        RATE_BUYER_SELLER = 3//双方已评
    }
}
