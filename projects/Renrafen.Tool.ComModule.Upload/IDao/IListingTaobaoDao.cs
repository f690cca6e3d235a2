using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 淘宝上架商品接口
    /// </summary>
    public interface IListingTaobaoDao : Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 上架商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId);
    }
}
