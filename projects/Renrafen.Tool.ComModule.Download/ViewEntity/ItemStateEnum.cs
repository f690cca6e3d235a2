namespace Renrafen.Tool.ComModule.Download.ViewEntity
{
    /// <summary>
    /// Listing state of a product on the marketplace; None is zero so an unset value maps to it,
    /// and the others follow in declaration order.
    /// </summary>
    public enum ItemStateEnum
    {
        None=0,
        /// <summary>
        /// 出售中
        /// </summary>
        Onsale,
        /// <summary>
        /// 仓库中
        /// </summary>
        Instock,
        /// <summary>
        /// 定时上架
        /// </summary>
        RegularShelved,
        /// <summary>
        /// 从未上架
        /// </summary>
        NeverOnShelf,
        /// <summary>
        /// 已售完
        /// </summary>
        SoldOut,
        /// <summary>
        /// 主动下架
        /// </summary>
        OffShelf,
        /// <summary>
        /// 待上架
        /// </summary>
        ForShelved,
        /// <summary>
        /// 违规下架
        /// </summary>
        ViolationOffShelf
    }
}
