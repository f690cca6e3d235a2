/*
 * Storage contract for Paipai downloads. It persists one fetched product's details together with a
 * map from Paipai category ids to system category ids, and reads, updates and replaces a shop's
 * queue of items awaiting download.
 */
using System.Collections;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Download.ViewEntity;
namespace Renrafen.Tool.ComModule.Download.IDao
{
    public interface IDownloadDetailPaipaiDao : ICommonDaoBase
    {
        /// <summary>
        /// 将下载的拍拍平台的产品详细信息保存起来
        /// </summary>
        /// <param name="itemDetailPaipaiViewEntity">商品在拍拍的详细列表</param>
        /// <param name="dic">拍拍商品类目ID和系统对应的类目ID</param>
        void SaveItemDetail(ItemDetailPaipaiViewEntity itemDetailPaipaiViewEntity, Dictionary<string, string> dic);
        //获取待下的货品
        IList<Sp_waitDownloadItem> GetSpWaitDownloadItemList(Sys_shop sysShop);
        //更新spWaitDownloadItem
        void UpdateSpWaitDownloadItem(Sp_waitDownloadItem spWaitDownloadItem);
        //保存待下载货品
        void SaveSpWaitDownloadItem(IList<Sp_waitDownloadItem> spWaitDownloadItemList);
    }
}
