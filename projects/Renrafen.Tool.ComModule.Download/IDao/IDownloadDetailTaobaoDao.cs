/*
 * Storage contract for Taobao downloads. It saves one fetched product's details, with no category
 * map unlike the Paipai contract, and reads, updates and replaces a shop's queue of items awaiting
 * download.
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
    public interface IDownloadDetailTaobaoDao : ICommonDaoBase
    {
        /// <summary>
        /// 将下载的淘宝平台的产品详细信息保存起来
        /// </summary>
        /// <param name="itemDetailTaobaoViewEntity">商品在淘宝的详细信息</param>
        void SaveItemDetail(ItemDetailTaobaoViewEntity itemDetailTaobaoViewEntity);
        //获取待下的货品
        IList<Sp_waitDownloadItem> GetSpWaitDownloadItemList(Sys_shop sysShop);
        //更新spWaitDownloadItem
        void UpdateSpWaitDownloadItem(Sp_waitDownloadItem spWaitDownloadItem);
        //保存待下载货品
        void SaveSpWaitDownloadItem(IList<Sp_waitDownloadItem> spWaitDownloadItemList);
    }
}
