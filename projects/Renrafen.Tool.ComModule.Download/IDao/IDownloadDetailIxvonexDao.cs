/*
 * Declares the storage calls an Ixvonex download relies on: reading, updating and replacing a
 * shop's waiting queue, and saving a fetched product.
 */
using System.Collections;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.Tool.ComModule.Download.IDao
{
    /// <summary>
    /// Storage contract for products fetched from the Ixvonex marketplace and for each shop's queue
    /// of products waiting to be fetched.
    /// </summary>
    public interface IDownloadDetailIxvonexDao : ICommonDaoBase
    {
        /// <summary>
        /// Returns the queued items for the given shop.
        /// </summary>
        IList<Sp_waitDownloadItem> GetSpWaitDownloadItemList(Sys_shop sysShop);
        //更新spWaitDownloadItem
        void UpdateSpWaitDownloadItem(Sp_waitDownloadItem spWaitDownloadItem);
        //保存待下货品
        void SaveSpWaitDownloadItem(IList<Sp_waitDownloadItem> spWaitDownloadItemList);
        /// <summary>
        /// In DownloadDetailIxvonexDao this saves the product and its children in one transaction
        /// and rethrows any failure.
        /// </summary>
        void SaveDownloadResult(Sp_item spItem, Sp_sysSort spSysSort, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, IList<Sp_property> lstSourceSpProperty, IList<Sp_sellProperty> lstSourceSpSellProperty);
        /// <summary>
        /// Adds a link row that is written only after the six-argument save returns, outside its
        /// transaction.
        /// </summary>
        void SaveDownloadResult(Sp_item spItem, Sp_sysSort spSysSort, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, IList<Sp_property> lstSourceSpProperty, IList<Sp_sellProperty> lstSourceSpSellProperty, Sp_ixvonexItem spIxvonexItem);
        /// <summary>
        /// Combines both extras: the food-security row goes inside the transaction and the link row
        /// after it.
        /// </summary>
        void SaveDownloadResult(Sp_item spItem, Sp_sysSort spSysSort, Sp_itemContent spItemContent, IList<Sp_pictures> lstSpPictures, IList<Sp_property> lstSourceSpProperty, IList<Sp_sellProperty> lstSourceSpSellProperty, Sp_ixvonexItem spIxvonexItem, Sp_foodSecurity spFoodSecurity);
    }
}
