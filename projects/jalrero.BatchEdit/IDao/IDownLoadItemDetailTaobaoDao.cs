using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.DbEntity;

namespace jalrero.BatchEdit.IDao
{
    /// <summary>
    /// 下载的淘宝商品详情写入工具数据库（实现：DownLoadItemDetailTaobaoDao）
    /// </summary>
    public interface IDownLoadItemDetailTaobaoDao : IDaoBase
    {
        void SaveItemDetail(ItemDetailTaobaoViewEntity viewEntity);
        void UpdateSpWaitDownloadItem(Sp_waitDownloadItem spWaitDownloadItem);
    }
}
