using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口：PAIPAI API
    /// </summary>
    public interface IPaipaiApiDao : IDaoBase
    {
        /// <summary>
        /// 上架商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemStateResponse Listing(UploadEditItemStateRequest request, int shopId);

        /// <summary>
        /// 下架商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemStateResponse Delisting(UploadEditItemStateRequest request, int shopId);
        /// <summary>
        /// 更新商品名称
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemResponse UpdateItemName(UploadEditItemRequest request, int shopId);
    }
}
