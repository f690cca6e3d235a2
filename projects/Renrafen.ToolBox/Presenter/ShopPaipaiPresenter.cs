/*
 * Mediates the Paipai shop add and edit dialog with the same flow as the other shop presenters.
 * AddShop shows an empty dialog, and EditShop maps a stored shop record into a view entity and
 * shows it. The view calls OnSave, which validates through the service and then either reports
 * failure or inserts or updates the shop and reports success. Here only the app secret and
 * authorization code are decrypted.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter
{
    class ShopPaipaiPresenter : Renrafen.ToolBox.IPresenter.IShopPaipaiPresenter
    {
        private IShopPaipaiView _shopPaipaiView = null;
        private IShopPaipaiService _shopPaipaiService = null;

        public ShopPaipaiPresenter(IShopPaipaiView shopPaipaiView, IShopPaipaiService shopPaipaiService)
        {
            this._shopPaipaiView = shopPaipaiView;
            this._shopPaipaiView.Presenter = this;

            this._shopPaipaiService = shopPaipaiService;
        }

        public bool AddShop()
        {
            bool showViewResult = this._shopPaipaiView.ShowViewForAddShop();

            return showViewResult;
        }

        public bool EditShop(Sys_shop shop)
        {
            ShopViewEntity viewEntity = new ShopViewEntity();
            viewEntity.Acount = shop.Username;
            viewEntity.AppKey = shop.Appkey;
            viewEntity.AppSecret = shop.Appsecret;
            if (!string.IsNullOrEmpty(viewEntity.AppSecret))
            {
                // Decrypted only when non-empty, so null or empty values reach the view as they
                // are.
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }
            // Copied without decryption, unlike the Amazon presenter, which decrypts this field.
            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            // The name is fixed for this presenter, while the image still depends on the record's
            // system id.
            viewEntity.SysName = "拍拍/QQ网购";
            viewEntity.AuthCode = shop.Authcode;
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                // The authorization code is stored encrypted and is decrypted only when present.
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            bool showViewResult = this._shopPaipaiView.ShowViewForEditShop(viewEntity);

            return showViewResult;
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            // A null entity returns without calling either view callback.
            if (viewEntity == null)
                return;

            string result = this._shopPaipaiService.CheckShop(viewEntity);
            // Any non-empty CheckShop result blocks the save; the view receives the entity but not
            // the message.
            if (!string.IsNullOrEmpty(result))
            {
                this._shopPaipaiView.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopPaipaiService.InserOrUpdateShop(viewEntity);
                _shopPaipaiView.OnSaveSuc();
            }
        }

    }
}
