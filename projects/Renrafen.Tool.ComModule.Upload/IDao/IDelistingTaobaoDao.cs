using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 天猫下架商品接口
    /// </summary>
    public interface IDelistingTaobaoDao : Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 下架商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId);
    }
}
