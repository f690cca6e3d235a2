namespace Renrafen.Tool.ComModule.RefreshItemList.ViewEntity
{
    /// <summary>
    /// 商品上下架状态枚举
    /// </summary>
    public enum ItemStateEnum
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 淘宝在售
        /// </summary>
        Onsale,
        /// <summary>
        /// 淘宝下架
        /// </summary>
        Instock,
        /// <summary>
        /// 规则上架
        /// </summary>
        RegularShelved,
        /// <summary>
        /// 未上架
        /// </summary>
        NeverOnShelf,
        /// <summary>
        /// 已售完
        /// </summary>
        SoldOut,
        /// <summary>
        /// 已下架
        /// </summary>
        OffShelf,
        /// <summary>
        /// 仓库中
        /// </summary>
        ForShelved,
        /// <summary>
        /// 违规下架
        /// </summary>
        ViolationOffShelf
    }
}
