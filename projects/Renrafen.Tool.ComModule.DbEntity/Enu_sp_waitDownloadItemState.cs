// Renrafen.Tool.ComModule.DbEntity.Enu_sp_waitDownloadItemState: states of sp_waitDownloadItem.downloadState, written from its callers.
namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 待下载商品的下载状态（0:未下载 1:成功 2:失败，已删除的商品不再下载）
    /// </summary>
    public enum Enu_sp_waitDownloadItemState
    {
        /// <summary>
        /// 已删除
        /// </summary>
        Deleted = 3
    }
}
