/*
 * Deletes a Taobao item for a shop through ToolServer.Taobao.Item.Delete, first throwing a plain
 * Exception when the request carries no NumIid.
 */
using System;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class DeleteItemTaobaoDao : IDeleteItemTaobaoDao
    {
        public ItemDeleteResponse DeleteItem(ItemDeleteRequest request,int shopId)
        {           
            if (request.NumIid == null)
            {
                throw new Exception("参数request不能为空");
            }
            return ToolServer.Taobao.Item.Delete(request,shopId);
        }
    }
}
