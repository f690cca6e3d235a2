/*
 * Renames an item on Paipai. It checks that the request carries both an item name and an item
 * code, then passes the request and the shop id to the shared Paipai item client and returns its
 * response.
 */
using System;
using Renrafen.Tool.ComModule.Upload.IDao;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class UpdateNamePaipaiDao :IUpdateNamePaipaiDao
    {
        public UploadEditItemResponse UpdateItemName(UploadEditItemRequest request, int shopId)
        {
            // Both the new name and the item code must be non-empty. Otherwise an exception is
            // thrown before any remote call.
            if (string.IsNullOrEmpty(request.DTO.ItemName) || string.IsNullOrEmpty(request.DTO.ItemCode))
            {
                throw new Exception("参数request不能为空");
            }

            return Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItem(request, shopId);
        }
    }
}
