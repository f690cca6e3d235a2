/*
 * Mediates the Taobao shop add and edit dialog. EditShop maps a stored shop record into a view
 * entity, decrypting the app secret and authorization code when present, and shows it. OnSave
 * validates through the service, then either reports failure or saves, reports success and
 * re-initialises the API context for that shop. UpdateAutoToService forwards a string dictionary
 * to the service untouched.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service.ToolServer.Taobao;

namespace Renrafen.ToolBox.Presenter
{
    class ShopTaobaoPresenter : Renrafen.ToolBox.IPresenter.IShopTaobaoPresenter
    {
        private IShopTaobaoView _shopTaobaoView = null;
        private IShopTaobaoService _shopTaobaoService = null;

        public ShopTaobaoPresenter(IShopTaobaoView shopTaobaoView, IShopTaobaoService shopTaobaoService)
        {
            this._shopTaobaoView = shopTaobaoView;
            this._shopTaobaoView.Presenter = this;

            this._shopTaobaoService = shopTaobaoService;
        }

        public bool AddShop()
        {
            bool showViewResult = this._shopTaobaoView.ShowViewForAddShop();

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
                // Skipped for null or empty values, so DecryptTo only ever sees stored ciphertext.
                viewEntity.AppSecret = RijndaelCrypt.DecryptTo(viewEntity.AppSecret);
            }
            // Copied as stored, without decryption.
            viewEntity.AwsSecret = shop.Awssecret;
            viewEntity.Remark = shop.Remark;
            viewEntity.ShopId = shop.Id;
            viewEntity.ShopName = shop.Name;
            viewEntity.StateInfo = "";
            viewEntity.SysId = shop.Sysid;
            viewEntity.SysImg = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
            // The name is fixed, while the image is looked up from the record's system id.
            viewEntity.SysName = "淘宝/天猫";
            viewEntity.AuthCode = shop.Authcode;
            if (!string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                // The authorization code is decrypted only when present; an empty code reaches the
                // view as-is.
                viewEntity.AuthCode = RijndaelCrypt.DecryptTo(viewEntity.AuthCode);
            }

            bool showViewResult = this._shopTaobaoView.ShowViewForEditShop(viewEntity);

            return showViewResult;
        }

        public void OnSave(ShopViewEntity viewEntity)
        {
            // A null entity is ignored without any view callback.
            if (viewEntity == null)
                return;

            string result = this._shopTaobaoService.CheckShop(viewEntity);
            // A non-empty CheckShop result means the save is refused and nothing is written.
            if (!string.IsNullOrEmpty(result))
            {
                this._shopTaobaoView.OnSaveFail(viewEntity);
            }
            else
            {
                this._shopTaobaoService.InserOrUpdateShop(viewEntity);
                _shopTaobaoView.OnSaveSuc();

                // The context for the shop is rebuilt only after a successful save, and only when
                // the entity's ShopId is positive at this point; an entity whose id is still zero
                // skips it.
                if (viewEntity.ShopId > 0)
                {
                    TopContexGetter.InitDicContext(viewEntity.ShopId);
                }
            }
        }


        /// <summary>
        /// The dictionary is passed through unchanged; its keys and values are interpreted only by
        /// the service.
        /// </summary>
        public void UpdateAutoToService(IDictionary<string, string> AutoDic)
        {
            _shopTaobaoService.UpdateAutoToService(AutoDic);
        }


    }
}
