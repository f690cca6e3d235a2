namespace Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity
{
    /// <summary>
    /// 产品实体
    /// </summary>
    public class CheckRepeatSpitemViewEntity
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 产品展示图片
        /// </summary>
        public string Photo { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 线上产品名称
        /// </summary>
        public string OnlineItemName { get; set; }

        /// <summary>
        /// 线上产品编码
        /// </summary>
        public string OnlineItemCode { get; set; }

        /// <summary>
        /// 线上产品展示图片
        /// </summary>
        public string OnlinePhoto { get; set; }

        /// <summary>
        /// 线上产品URL
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 产品关键字,(ItemShopKey)(编码&店铺Id作为key)
        /// </summary>
        public string OnlineKey { get; set; }
    }
}
