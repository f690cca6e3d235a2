/*
 * Guards a Taobao delisting request and forwards it, with the shop id, to the shared ToolServer
 * Taobao item client, returning that client's response unchanged.
 */
namespace Renrafen.Tool.ComModule.Upload.Dao
{
    using Renrafen.ApiClient.Core;
    using Renrafen.Tool.ComModule.Upload.IDao;
    using Renrafen.ToolBox.Common;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using Top.Api.Request;
    using Top.Api.Response;

    internal class DelistingTaobaoDao : IDelistingTaobaoDao, IDaoBase
    {
        public ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId)
        {
            // A request with no NumIid is rejected here by throwing, before any remote call is
            // made.
            if (!request.NumIid.HasValue)
            {
                throw new Exception("参数request不能为空");
            }
            return Renrafen.ToolBox.Tool.ToolServer.Taobao.Item.Delisting(request, shopId);
        }
    }
}
