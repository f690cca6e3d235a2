namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    ///  铺商品设置视图实体
    /// </summary>
    class PqdSetViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 铺商品设置标志
        /// </summary>
        public string PdqSetFlag { get; set; }
    }
}
