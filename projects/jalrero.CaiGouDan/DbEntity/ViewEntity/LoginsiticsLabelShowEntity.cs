namespace jalrero.CaiGouDan.DbEntity.ViewEntity
{
    /// <summary>
    /// Show flags for label fields. All start false, so a new instance shows nothing until they are
    /// set. Nums and ProNumsIsShow are separate flags, and neither is kept in step with the other
    /// here.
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
        /// 商品编号
        /// </summary>
        public bool ProCodeIsShow { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public bool ProSellPropertyIsShow { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public bool Nums { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public bool ProNumsIsShow { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public bool BillNum { get; set; }

        /// <summary>
        /// 买家账号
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
