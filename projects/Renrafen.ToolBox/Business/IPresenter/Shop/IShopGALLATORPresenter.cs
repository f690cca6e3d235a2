/*
 * Shop-management presenter contract with token operations: fetching a server token, refreshing
 * authorisation, checking an auth code, creating a token, and asking whether a poi id is
 * automatic.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 美团闪购店铺管理界面业务接口
    /// </summary>
    interface IShopGALLATORPresenter : IShopPresenter, IPresenterBase
    {
        string GetServerToken(Sys_shop shop);
        bool gallatorPopAuthTokenRefresh(Sys_shop shop);
        /// <summary>
        /// Unlike the other shop contracts, the auth-code check needs a poi_id alongside the token.
        /// </summary>
        bool CheckAuthCode(string token, string poi_id);
        /// <summary>
        /// The shop is passed by ref so its instance can be replaced, and error carries failure
        /// text.
        /// </summary>
        bool CreateToken(ref ShopViewEntity shop, out string error);
        bool IsAuto(string poiid);
    }
}
