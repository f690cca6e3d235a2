/*
 * Forwards Paipai item requests for one shop to ToolServer.Paipai.Item: adding an item, editing
 * its picture, editing the item, and uploading a stock image. The methods are independent of each
 * other. Each first throws a plain Exception for a null request, so no call reaches the API
 * without one, and the API response is returned unchanged.
 */
using System;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.API;
using Renrafen.Tool.ComModule.Upload.IDao;


namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class NewItemPaipaiDao : INewItemPaipaiDao
    {
        public UploadAddItemResponse AddItem(UploadAddItemRequest request, int shopId)
        {

            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            return ToolServer.Paipai.Item.UploadAddItem(request, shopId);
        }

        public UploadEditItemPicResponse AddPicture(UploadEditItemPicRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            return ToolServer.Paipai.Item.UploadEditItemPic(request, shopId);
        }

        /// <summary>
        /// Despite the method name, this sends a general item edit request through UploadEditItem.
        /// </summary>
        public UploadEditItemResponse AddItemCategory(UploadEditItemRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            return ToolServer.Paipai.Item.UploadEditItem(request, shopId);
        }

        public UploadItemStockImageResponse AddItemStockImage(UploadItemStockImageRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            return ToolServer.Paipai.Item.UploadItemStockImage(request,shopId);
        }
    }
}
