/*
 * Shop service contract adding token work: fetching a server token, refreshing authorisation,
 * checking an auth code with a poi id, and creating a token.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 美团闪购店铺服务业务接口
    /// </summary>
    interface IShopGALLATORService : IShopService, IServiceBase
    {
        string GetServerToken(Sys_shop shop);
        bool gallatorPopAuthTokenRefresh(Sys_shop shop);
        /// <summary>
        /// The auth-code check needs the poi_id together with the token.
        /// </summary>
        bool CheckAuthCode(string token, string poi_id);
        bool CreateToken(ref ShopViewEntity shop, out string error);
    }
}
