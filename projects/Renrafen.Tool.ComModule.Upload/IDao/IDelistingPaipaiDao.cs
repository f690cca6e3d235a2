using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口：下架商品接口
    /// </summary>
    public interface IDelistingPaipaiDao : IDaoBase
    {
        /// <summary>
        /// 下架商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemStateResponse Delisting(UploadEditItemStateRequest request, int shopId);
    }
}
