/*
 * Declares item upload and item query calls. Six Upload methods cover adding an item and then
 * editing its fields, stock, description, images and state through separate calls.
 * UploadItemStockImage adds SKU images in bulk. The upload calls and the seller item list take a
 * shopId, while GetItem and GetBuyerSearchItemList take only the request.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    /// <summary>
    /// The interface name spells Api in mixed case, unlike the IAPI prefix of its sibling
    /// interfaces. A search for IAPIPaipai will not find it.
    /// </summary>
    interface IApiPaipaiItemService : IServiceBase
    {
        /// <summary>
        /// 拍拍商品上传_添加
        /// </summary>
        UploadAddItemResponse UploadAddItem(UploadAddItemRequest request, int shopId);
        /// <summary>
        /// 拍拍商品上传_修改
        /// </summary>
        UploadEditItemResponse UploadEditItem(UploadEditItemRequest request, int shopId);

        /// <summary>
        /// 拍拍商品上传_库存
        /// </summary>
        UploadEditItemStockResponse UploadEditItemStock(UploadEditItemStockRequest request, int shopId);

        /// <summary>
        /// 拍拍商品上传_更新商品描述
        /// </summary>
        UploadEditItemContentResponse UploadEditItemContent(UploadEditItemContentRequest request, int shopId);

        /// <summary>
        /// 拍拍商品上传_更新商品图片
        /// </summary>
        UploadEditItemPicResponse UploadEditItemPic(UploadEditItemPicRequest request, int shopId);

        /// <summary>
        /// 拍拍商品上传_更新商品状态
        /// </summary>
        UploadEditItemStateResponse UploadEditItemState(UploadEditItemStateRequest request, int shopId);
        /// <summary>
        /// 获取卖家所有商品列表
        /// </summary>
        SellerSearchItemListResponse GetSellerSearchItemList(SellerSearchItemListRequest request, int shopId);
        /// <summary>
        /// 获取商品（包括删除和未上架商品）详细信息
        /// </summary>
        GetItemResponse GetItem(GetItemRequest request);
        /// <summary>
        /// 买家获取普通商品列表
        /// </summary>
        BuyerSearchItemListResponse GetBuyerSearchItemList(BuyerSearchItemListRequest request);
        /// <summary>
        /// 批量添加商品SKU图片
        /// </summary>
        UploadItemStockImageResponse UploadItemStockImage(UploadItemStockImageRequest request, int shopId);
    }
}
