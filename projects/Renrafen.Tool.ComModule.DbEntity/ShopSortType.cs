// Renrafen.Tool.ComModule.DbEntity.ShopSortType: how a shop's default upload values set the items' shop category (sp_defaultValue.shopsorttype), written from its callers (the upload steps' default-value check).
namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 店铺分类方式
    /// </summary>
    public enum ShopSortType
    {
        /// <summary>
        /// 指定的店铺分类（sp_defaultValue.shopsortid）
        /// </summary>
        CustomizeSort = 1
    }
}
