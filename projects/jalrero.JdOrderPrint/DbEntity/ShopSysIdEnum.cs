namespace jalrero.JdOrderPrint.DbEntity
{
    /// <summary>
    /// The values are 1, 2 and 9, not contiguous, so don't loop over a numeric range.
    /// </summary>
    public enum ShopSysIdEnum
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        Taobao=1,
        /// <summary>
        /// 拍拍
        /// </summary>
        Paipai=2,
        /// <summary>
        /// 京东
        /// </summary>
        Jingdong=9
    }
 

}
