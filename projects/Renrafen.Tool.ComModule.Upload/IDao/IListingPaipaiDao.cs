using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口：上架商品接口
    /// </summary>
    public interface IListingPaipaiDao : IDaoBase
    {
        /// <summary>
        /// 上架商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemStateResponse Listing(UploadEditItemStateRequest request, int shopId);
    }
}
