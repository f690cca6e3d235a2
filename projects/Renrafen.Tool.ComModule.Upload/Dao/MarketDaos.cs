// The upload module's marketplace daos that DaoRegister names and no part holds (Paipai listing and price, Taobao price), written from their interfaces and their callers; each hands its request to the shop's marketplace API, as the module's other daos do.
using System;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    /// <summary>
    /// 拍拍商品上架
    /// </summary>
    class ListingPaipaiDao : IListingPaipaiDao, IDaoBase
    {
        public UploadEditItemStateResponse Listing(UploadEditItemStateRequest request, int shopId)
        {
            if (request == null || request.DTO == null || string.IsNullOrEmpty(request.DTO.ItemCode))
            {
                throw new Exception("参数request不能为空");
            }
            request.DTO.ItemState = "IS_FOR_SALE";
            return Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItemState(request, shopId);
        }
    }

    /// <summary>
    /// 拍拍商品改价（改库存的价格）
    /// </summary>
    class UpdatePricePaipaiDao : IUpdatePricePaipaiDao, IDaoBase
    {
        public UploadEditItemStockResponse UpdateItemPrice(UploadEditItemStockRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            return Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItemStock(request, shopId);
        }
    }

    /// <summary>
    /// 淘宝商品改价
    /// </summary>
    class UpdatePriceTaobaoDao : IUpdatePriceTaobaoDao
    {
        public UpdatePriceTaobaoDao()
        {
        }

        public ItemUpdateResponse UpdateItemPrice(ItemUpdateRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            return Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.Update(request, shopId, false, false);
        }
    }
}
