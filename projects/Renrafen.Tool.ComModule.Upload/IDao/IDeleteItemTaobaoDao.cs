using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 淘宝删除商品接口接口
    /// </summary>
    public interface IDeleteItemTaobaoDao : Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        ItemDeleteResponse DeleteItem(ItemDeleteRequest request, int shopId);
    }
}
