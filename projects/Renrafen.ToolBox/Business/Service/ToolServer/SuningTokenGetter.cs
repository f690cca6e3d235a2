using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Suning
{
    /// <summary>
    /// 苏宁网店的授权码：保存时加密存放在网店的 Authcode 中；失效时重新打开网店设置取得
    /// The Suning shop's token, kept encrypted in the shop's Authcode when the shop is saved; when
    /// it no longer works the shop's set-up dialog is opened again to get a new one.
    /// </summary>
    static class SuningTokenGetter
    {
        internal static string GetSuningToken(Sys_shop shop)
        {
            if (shop == null || string.IsNullOrEmpty(shop.Authcode))
            {
                return string.Empty;
            }
            return RijndaelCrypt.DecryptTo(shop.Authcode);
        }

        /// <summary>
        /// 重新取授权码；取到新的授权码时返回 true
        /// </summary>
        internal static bool ReGetToken(Sys_shop shop)
        {
            if (shop == null)
            {
                return false;
            }
            string oldToken = GetSuningToken(shop);
            ObjectGetter.GetPresenter<IShopSuningPresenter>().EditShop(shop);
            string newToken = GetSuningToken(ObjectGetter.GetDao<IShopSetDao>().GetShopById(shop.Id));
            return !string.IsNullOrEmpty(newToken) && newToken != oldToken;
        }
    }
}
