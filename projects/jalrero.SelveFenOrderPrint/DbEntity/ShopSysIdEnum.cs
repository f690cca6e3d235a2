namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// 店铺平台id枚举
    /// </summary>
    public enum ShopSysIdEnum
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        Taobao=1,

        /// <summary>
        ///  拍拍
        /// </summary>
        Paipai=2,

        /// <summary>
        ///  京东
        /// </summary>
        Jingdong=9
    }
}
