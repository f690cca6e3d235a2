namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 收费标识
    /// </summary>
    class ChargeViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 功能标识
        /// </summary>
        public string FunCode { get; set; }
        /// <summary>
        /// 是否收费
        /// </summary>
        public bool NeedPay { get; set; }
        /// <summary>
        /// 收费网店ID
        /// </summary>
        public int ShopId { get; set; }
        /// <summary>
        /// 收费信息
        /// </summary>
        public string ChargeInfo { get; set; }
        /// <summary>
        /// 弹出窗口标题
        /// </summary>
        public string Title { get; set; }
        
    }
}
