using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// Unlike the other contracts here, this one is internal and declares no base interface, so it
    /// inherits none of the members of IDaoBase or ICommonDaoBase.
    /// </summary>
    internal interface IModifyItemPaipaiDao
    {
        /// <summary>
        ///增加宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemResponse AddItem(UploadEditItemRequest request, int shopId);

        /// <summary>
        ///增加宝贝详细描述
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemContentResponse AddItemContent(UploadEditItemContentRequest request, int shopId);

        /// <summary>
        /// 增加图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemPicResponse AddPicture(UploadEditItemPicRequest request, int shopId);

        /// <summary>
        ///增加商品属性
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemResponse AddItemCategory(UploadEditItemRequest request, int shopId);

        /// <summary>
        /// 增加SKU图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadItemStockImageResponse AddItemStockImage(UploadItemStockImageRequest request, int shopId);
    }
}
