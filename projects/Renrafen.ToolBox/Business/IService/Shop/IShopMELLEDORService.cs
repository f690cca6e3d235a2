/*
 * Shop service contract adding token work on a Sys_shop: fetching a server token, refreshing
 * authorisation, and checking an auth code.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 抖音小店店铺服务业务接口
    /// </summary>
    interface IShopMELLEDORService : IShopService, IServiceBase
    {
        string GetServerToken(Sys_shop shop);
        bool melledorPopAuthTokenRefresh(Sys_shop shop);
        bool CheckAuthCode(string token);
    }
}
