using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.DbEntity.ViewEntity;

namespace jalrero.BatchEdit.IDao
{
    /// <summary>
    /// 下载的拍拍商品详情写入工具数据库（实现：DownLoadItemDetailPaipaiDao）
    /// </summary>
    public interface IDownLoadItemDetailPaipaiDao : IDaoBase
    {
        void SaveItemDetail(ItemDetailPaipaiViewEntity viewEntity, Dictionary<string, string> dic);
        void UpdateSpWaitDownloadItem(Sp_waitDownloadItem spWaitDownloadItem);
    }
}
