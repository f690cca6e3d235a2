/*
 * Shop service contract with token operations on a Sys_shop, plus merchant lookup and token
 * creation for a ShopViewEntity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 快手店铺服务业务接口
    /// </summary>
    interface IShopKSService : IShopService, IServiceBase
    {
        string GetServerToken(Sys_shop shop);
        bool ksPopAuthTokenRefresh(Sys_shop shop);
        bool CheckAuthCode(string token);

        /// <summary>
        /// Returns success as a bool and gives the merchant name, seller id and open id as out
        /// strings.
        /// </summary>
        bool GetMerchantMessage(string token, out string name, out string sellerId,
           out string openId);
        /// <summary>
        /// The shop goes by ref and error carries failure text.
        /// </summary>
        bool CreateToken(ref ShopViewEntity shop, out string error);
    }
}
