namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 格子口视图实体
    /// </summary>
    class LatticePointViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 物流公司编码
        /// </summary>
        public string CpCode { set; get; }
        /// <summary>
        /// 格子口名称
        /// </summary>
        public string PointName { get; set; }
        /// <summary>
        /// 发货人
        /// </summary>
        public string SenderName { set; get; }
        /// <summary>
        /// 发货人手机号
        /// </summary>
        public string SenderMobile { set; get; }
    }
}
