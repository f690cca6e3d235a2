using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 拍拍修改商品价格的接口
    /// </summary>
    public interface IUpdatePricePaipaiDao : IDaoBase
    {
        /// <summary>
        /// 修改商品价格
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        UploadEditItemStockResponse UpdateItemPrice(UploadEditItemStockRequest request, int shopId);
    }
}
