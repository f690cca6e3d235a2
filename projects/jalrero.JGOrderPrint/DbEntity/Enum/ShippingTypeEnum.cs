namespace jalrero.JGOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Explicit values from 0; DoNotTransport is the default zero value. EMS here is 4, unlike the
    /// carrier enum's EMS.
    /// </summary>
    public enum ShippingTypeEnum
    {
        /// <summary>
        /// 不需物流
        /// </summary>
        DoNotTransport = 0,
        /// <summary>
        /// 卖家承担运费
        /// </summary>
        SellerBear = 1,
        /// <summary>
        /// 平邮
        /// </summary>
        Surface = 2,
        /// <summary>
        /// 快递
        /// </summary>
        Express = 3,
        /// <summary>
        /// EMS
        /// </summary>
        EMS = 4
    }
}
