/*
 * Shop-management presenter contract that adds token work: fetching a server token, refreshing
 * authorisation, checking an auth code, creating a token, and asking whether a shop id is
 * automatic.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 饿了么店铺管理界面业务接口
    /// </summary>
    interface IShopELMPresenter : IShopPresenter, IPresenterBase
    {
        string GetServerToken(Sys_shop shop);
        bool elmPopAuthTokenRefresh(Sys_shop shop);
        bool CheckAuthCode(string token);
        /// <summary>
        /// The shop is passed by ref, so the implementation may replace the caller's ShopViewEntity
        /// instance, and failure text comes back through error.
        /// </summary>
        bool CreateToken(ref ShopViewEntity shop, out string error);
        bool IsAuto(string shopId);
    }
}
