using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:新增拍拍商品
    /// </summary>
    public interface INewItemPaipaiDao : IDaoBase
    {

        #region 拍拍新增商品基础信息
        /// <summary>
        ///新增宝贝修改标题分类介绍
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadAddItemResponse AddItem(UploadAddItemRequest request, int shopId);
        /// <summary>
        /// 新增图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemPicResponse AddPicture(UploadEditItemPicRequest request, int shopId);
        /// <summary>
        ///新增商品属性
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemResponse AddItemCategory(UploadEditItemRequest request, int shopId);
        /// <summary>
        /// 新增SKU图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadItemStockImageResponse AddItemStockImage(UploadItemStockImageRequest request, int shopId);
        #endregion
    }
}
