namespace jalrero.AmazonOrderPrint.DbEntity
{
    /// <summary>
    /// Numbering starts at 1, so a zero value matches no defined platform.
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
        Paipai=2
    }
}
