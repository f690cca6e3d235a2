/*
 * Puts a Taobao item on sale by checking the request's quantity and item ID, then passing it
 * unchanged with the shop ID to the shared Taobao item service.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Upload.IDao;
using Top.Api.Response;
using Top.Api.Request;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    /// <summary>
    /// 上架淘宝商品Dao
    /// </summary>
    class ListingTaobaoDao : IListingTaobaoDao, IDaoBase
    {
        /// <summary>
        /// 商品上架
        /// </summary>
        /// <param name="request">上架基本数据</param>
        /// <param name="shopId">At_ShopID</param>
        /// <returns>是否成功</returns>
        public ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId)
        {
            // Both fields must be set; a missing one throws before any service call is made.
            if (request.Num == null || request.NumIid == null)
            {
                throw new Exception("参数request不能为空");
            }
            return Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.Listing(request, shopId);
        }
    }
}
