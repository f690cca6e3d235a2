namespace Jalrero.OrderCommon.LogisticsTmp.DbEntity
{
    /// <summary>
    /// One on/off switch per item a logistics label may print. Every flag is a plain bool, so a new
    /// instance shows nothing until each switch is set to true.
    /// </summary>
    public class LoginsiticsLabelShowEntity
    {
        /// <summary>
        /// 货品名称
        /// </summary>
        public bool ProNameIsShow { get; set; }
        /// <summary>
        /// 货品简称
        /// </summary>
        public bool ProShortNameIsShow { get; set; }
        /// <summary>
        /// 货品编码
        /// </summary>
        public bool ProCodeIsShow { get; set; }
        /// <summary>
        /// 货品销售属性
        /// </summary>
        public bool ProSellPropertyIsShow { get; set; }
        /// <summary>
        /// 货品数量
        /// </summary>
        public bool Nums { get; set; }
        /// <summary>
        /// 货品总数
        /// </summary>
        public bool ProNumsIsShow { get; set; }
        /// <summary>
        /// 单据编码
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
        /// 备注
        /// </summary>
        public bool SalerMessage { get; set; } 
    }
}
