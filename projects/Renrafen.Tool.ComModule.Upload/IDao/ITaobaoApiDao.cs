using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 淘宝API接口
    /// </summary>
    public interface ITaobaoApiDao : Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 上架商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId);

        /// <summary>
        /// 下架商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId);

        /// <summary>
        /// 修改商品标题
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        ItemUpdateResponse UpdateItemName(ItemUpdateRequest request, int shopId);

        /// <summary>
        /// 修改商品价格
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        ItemUpdateResponse UpdateItemPrice(ItemUpdateRequest request, int shopId);
    }
}
