/*
 * Shop-management presenter contract that reads shop access info and user details as SDK
 * responses, generates a random token, and checks a callback code.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using ObdeBex.Response.Shop;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 有赞店铺管理界面业务接口
    /// </summary>
    interface IShopYouZPresenter : IShopPresenter, IPresenterBase
    {
        ShopAccessInfoGetResponse ShopAccessInfoGet(string kdtId, string buyerPhone);
        /// <summary>
        /// Takes both an existing token and a new user token.
        /// </summary>
        AppstoreOpenUserGetResponse GetShopMessage(string token,
            string NewUserToken);
        string RandomToken();
        /// <summary>
        /// Reports only whether the callback code was accepted.
        /// </summary>
        bool CallBackCode(string code);
    }
}
