using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 淘宝修改商品标题的接口
    /// </summary>
    public interface IUpdateNameTaobaoDao : Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 修改商品标题
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        ItemUpdateResponse UpdateItemName(ItemUpdateRequest request, int shopId);
    }
}
