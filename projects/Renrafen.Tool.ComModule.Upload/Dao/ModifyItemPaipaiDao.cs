/*
 * Wraps the Paipai item upload calls for item data, description content, pictures, category and
 * stock images. Each method rejects a null request, then forwards it with the shop ID to the
 * shared Paipai item service and returns that service's response unchanged. No state is kept
 * between calls, so the class itself imposes no order on them.
 */
using Open.Paipai.Response;
using Open.Paipai.Request;
using Renrafen.Tool.ComModule.Upload.IDao;
using System;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    /// <summary>
    /// 修改拍拍商品Dao
    /// </summary>
    class ModifyItemPaipaiDao : IModifyItemPaipaiDao
    {
        /// <summary>
        /// 上架商品
        /// </summary>
        /// <param name="request">商品基本数据</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>拍拍切换商业API的实体</returns>
        public UploadEditItemResponse AddItem(UploadEditItemRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }

            // AddItemCategory uses this same service call, so what changes depends only on what
            // the caller puts in the request.
            return Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItem(request, shopId);
        }

        /// <summary>
        /// 商品描述上架
        /// </summary>
        /// <param name="request">商品描述</param>
        /// <param name="shopId">商店Id</param>
        /// <returns>拍拍切换商业API的实体</returns>
        public UploadEditItemContentResponse AddItemContent(UploadEditItemContentRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            // Description content goes through its own service call, not the item record upload.
            return Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItemContent(request, shopId);
        }

        /// <summary>
        /// 增加图片
        /// </summary>
        /// <param name="request">图片实体</param>
        /// <param name="shopId">商店Id</param>
        /// <returns>拍拍切换商业API的实体</returns>
        public UploadEditItemPicResponse AddPicture(UploadEditItemPicRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            // Only a null request raises here, so callers must read the returned response to learn
            // whether the upload worked.
            return Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItemPic(request, shopId);
        }

        /// <summary>
        /// 上架商品类目
        /// </summary>
        /// <param name="request">上架实体</param>
        /// <param name="shopId">商店Id</param>
        /// <returns>拍拍切换商业API的实体</returns>
        public UploadEditItemResponse AddItemCategory(UploadEditItemRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            // This is the same service call as AddItem, so the category change comes from whatever
            // fields the request carries.
            return Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadEditItem(request, shopId);
        }

        /// <summary>
        /// 扩展属性中的库存上传
        /// </summary>
        /// <param name="request">实体request</param>
        /// <param name="shopId">商店Id</param>
        /// <returns>拍拍切换商业API的实体</returns>
        public UploadItemStockImageResponse AddItemStockImage(UploadItemStockImageRequest request, int shopId)
        {
            if (request == null)
            {
                throw new Exception("参数request不能为空");
            }
            // The response is passed back unchecked, so the caller must handle any failure the
            // service reports.
            return Renrafen.ToolBox.Tool.ToolServer.Paipai.Item.UploadItemStockImage(request, shopId);
        }
    }
}
