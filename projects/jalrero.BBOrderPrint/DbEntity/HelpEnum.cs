// AppraiseLevelEnum: the rating levels, this tool's copy of the Kuaishou tool's enum (part 210), with the names BatchTradeRateView uses.
namespace jalrero.BBOrderPrint.DbEntity
{

    /// <summary>
    /// 评价分数
    /// </summary>
    public enum AppraiseLevelEnum
    {
        /// <summary>
        /// 超级满意
        /// </summary>
        five = 5,
        /// <summary>
        /// 满意
        /// </summary>
        four = 4,
        /// <summary>
        /// 一般
        /// </summary>
        three = 3,
        /// <summary>
        /// 不满意
        /// </summary>
        two = 2,
        /// <summary>
        /// 很不满意
        /// </summary>
        one = 1,
        // the names the batch-rating view uses (1星 .. 5星)
        VeryBad = one, Bad = two, General = three, Good = four, VeryGood = five
    }
}
