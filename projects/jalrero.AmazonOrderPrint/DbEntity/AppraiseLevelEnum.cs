namespace jalrero.AmazonOrderPrint.DbEntity
{
    /// <summary>
    /// Higher numbers mean better ratings, so good=3 sorts above bad=1.
    /// </summary>
    public enum AppraiseLevelEnum:int
    {
        /// <summary>
        /// 好评
        /// </summary>
        good=3,
        /// <summary>
        /// 中评
        /// </summary>
        neutral=2,
        /// <summary>
        /// 差评
        /// </summary>
        bad=1
    }
}
