/*
 * Takes a Paipai item off sale: checks that the seller and item code are set, forces the in-store
 * state, then passes the request and shop ID to the shared Paipai item service.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Upload.IDao;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    /// <summary>
    /// 拍拍商品下架Dao
    /// </summary>
    class DelistingPaipaiDao : IDelistingPaipaiDao, IDaoBase
    {
        /// <summary>
        /// 拍拍商品下架
        /// </summary>
        /// <param name="request">下架基本数据</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>返回Response</returns>
        public UploadEditItemStateResponse Delisting(UploadEditItemStateRequest request,int shopId)
        {
            if (request.DTO.SellerUin == null || string.IsNullOrEmpty(request.DTO.ItemCode))
            {
                throw new Exception("参数request不能为空");
            }
            // Set here so callers need not set it; any state they supplied is replaced.
            request.DTO.ItemState = "IS_IN_STORE";
            return Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItemState(request, shopId);
        }
    }
}
