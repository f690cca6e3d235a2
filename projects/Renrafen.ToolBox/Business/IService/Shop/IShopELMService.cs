/*
 * Shop service contract adding token work: fetching a server token, refreshing authorisation,
 * checking an auth code, and creating a token for a view entity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 饿了么店铺服务业务接口
    /// </summary>
    interface IShopELMService : IShopService, IServiceBase
    {
        string GetServerToken(Sys_shop shop);
        bool elmPopAuthTokenRefresh(Sys_shop shop);
        /// <summary>
        /// The parameter here is named shopId, while the presenter's matching method takes a token.
        /// </summary>
        bool CheckAuthCode(string shopId);
        /// <summary>
        /// The shop is passed by ref so its instance can be replaced.
        /// </summary>
        bool CreateToken(ref ShopViewEntity shop, out string error);
    }
}
