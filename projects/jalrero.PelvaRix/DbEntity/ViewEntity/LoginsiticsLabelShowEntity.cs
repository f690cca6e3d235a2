namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    /// <summary>
    /// 物流信息显示类
    /// </summary>
    public class LoginsiticsLabelShowEntity
    {
        /// <summary>
        /// 商品名
        /// </summary>
        public bool ProNameIsShow { get; set; }


        /// <summary>
        /// 产品短标题
        /// </summary>
        public bool ProShortNameIsShow { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public bool ProCodeIsShow { get; set; }

        /// <summary>
        /// 产品规格
        /// </summary>
        public bool ProSellPropertyIsShow { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public bool Nums { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public bool ProNumsIsShow { get; set; }

        /// <summary>
        /// 交易号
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
        /// 买家留言
        /// </summary>
        public bool BuyerMessage { get; set; }

        /// <summary>
        /// 卖家留言
        /// </summary>
        public bool SalerMessage { get; set; }


    
    }
}
