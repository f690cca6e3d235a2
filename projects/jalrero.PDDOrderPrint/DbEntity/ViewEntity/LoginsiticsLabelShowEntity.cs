namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 物流标签显示设置
    /// </summary>
    public class LoginsiticsLabelShowEntity
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public bool ProNameIsShow { get; set; }
        /// <summary>
        /// 商品简称
        /// </summary>
        public bool ProShortNameIsShow { get; set; }
        /// <summary>
        /// 商家编码
        /// </summary>
        public bool ProCodeIsShow { get; set; }
        /// <summary>
        /// 商品属性
        /// </summary>
        public bool ProSellPropertyIsShow { get; set; }
        /// <summary>
        /// 买家数量（是否打印）
        /// </summary>
        public bool Nums { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public bool ProNumsIsShow { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public bool BillNum { get; set; }

        /// <summary>
        /// 买家昵称
        /// </summary>
        public bool BuyerNickname { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public bool ShopName { get; set; }

        /// <summary>
        /// 打印买家留言
        /// </summary>
        public bool BuyerMessage { get; set; }

        /// <summary>
        /// 打印卖家备注
        /// </summary>
        public bool SalerMessage { get; set; }

        /// <summary>
        /// 打印商品价格
        /// </summary>
        public bool ProPriceIsShow { get; set; }

    }
}
