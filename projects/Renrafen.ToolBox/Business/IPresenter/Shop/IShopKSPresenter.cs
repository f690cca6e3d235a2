/*
 * Shop-management presenter contract with token operations on a Sys_shop, plus merchant lookup and
 * token creation for a ShopViewEntity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 快手店铺管理界面业务接口
    /// </summary>
    interface IShopKSPresenter : IShopPresenter, IPresenterBase
    {
        string GetServerToken(Sys_shop shop);
        bool ksPopAuthTokenRefresh(Sys_shop shop);
        bool CheckAuthCode(string token);

        /// <summary>
        /// Returns success as a bool and gives the merchant name, seller id and open id for the
        /// token as out strings.
        /// </summary>
        bool GetMerchantMessage(string token, out string name, out string sellerId,
            out string openId);
        /// <summary>
        /// The shop is passed by ref so its instance can be replaced, and error holds failure text.
        /// </summary>
        bool CreateToken(ref ShopViewEntity shop, out string error);
    }
}
