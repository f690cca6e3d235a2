using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 淘宝修改商品价格的接口
    /// </summary>
    public interface IUpdatePriceTaobaoDao : Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 修改商品价格
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        ItemUpdateResponse UpdateItemPrice(ItemUpdateRequest request, int shopId);
    }
}
