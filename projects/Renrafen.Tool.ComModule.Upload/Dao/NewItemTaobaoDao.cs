/*
 * Passes Taobao item requests for one shop to ToolServer.Taobao.Item: adding an item, uploading an
 * item image or a property image, and updating an item. Each method hands the request and shop id
 * on unchanged and returns the platform's response as is. AddItem, AddPicture and UpdateItem first
 * throw a plain Exception when the request is null.
 */
using System;
using Renrafen.Tool.ComModule.Upload.IDao;
using Top.Api.Request;
using Top.Api.Response;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class NewItemTaobaoDao : INewItemTaobaoDao
    {
        #region INewItemTaobaoDao 成员

        public ItemAddResponse AddItem(ItemAddRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            return ToolServer.Taobao.Item.Add(request, shopId);
        }
        #endregion

        #region IUpload2TaobaoDao 成员

        public ItemImgUploadResponse AddPicture(ItemImgUploadRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            return ToolServer.Taobao.Item.UploadImg(request, shopId);
        }
        #endregion

        #region IUpload2TaobaoDao 成员


        public ItemPropimgUploadResponse AddPropImg(Top.Api.Request.ItemPropimgUploadRequest request, int shopId)
        {
            return ToolServer.Taobao.Item.UploadPropImg(request, shopId);
        }

        #endregion

        #region IUpload2TaobaoDao 成员


        public ItemUpdateResponse UpdateItem(ItemUpdateRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            // Two more arguments go in after the request and shop, both as false, and the response
            // goes back to the caller unchanged.
            return ToolServer.Taobao.Item.Update(request, shopId, false, false);
        }

        #endregion
    }
}
