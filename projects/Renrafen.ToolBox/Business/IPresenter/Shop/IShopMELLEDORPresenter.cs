/*
 * Shop-management presenter contract adding token work on a Sys_shop: fetching a server token,
 * refreshing authorisation, and checking an auth code string.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 抖音小店店铺管理界面业务接口
    /// </summary>
    interface IShopMELLEDORPresenter : IShopPresenter, IPresenterBase
    {
        string GetServerToken(Sys_shop shop);
        bool melledorPopAuthTokenRefresh(Sys_shop shop);
        bool CheckAuthCode(string token);
    }
}
