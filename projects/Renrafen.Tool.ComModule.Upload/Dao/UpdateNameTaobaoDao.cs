/*
 * Renames an item on Taobao. It checks the request for a title and a numeric item id, then passes
 * the request and the shop id to the shared Taobao item client's Update call.
 */
using System;
using Renrafen.Tool.ComModule.Upload.IDao;
using TopSdk.Top;
using static Renrafen.ToolBox.Tool.ToolServer;
using Top.Api.Response;
using Top.Api.Request;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class UpdateNameTaobaoDao : IUpdateNameTaobaoDao
    {
        public ItemUpdateResponse UpdateItemName(ItemUpdateRequest request, int shopId)
        {
            // A missing title or an unset NumIid throws before anything is sent. No other field of
            // the request is checked here.
            if (string.IsNullOrEmpty(request.Title) || !request.NumIid.HasValue)
            {
                throw new Exception("参数request不能为空");
            }

            return Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.Update(request, shopId, false, false);
        }
    }
}
