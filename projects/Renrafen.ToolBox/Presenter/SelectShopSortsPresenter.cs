/*
 * Runs the shop-category selection dialog. SelectShopSorts loads the shop's category view entities
 * from the service, then hands them and the preselected ids to a modal view whose result becomes
 * the return value. While the dialog is open, the view calls OnRefreshSort to have the service
 * refresh and re-fetch the categories, then shows them. It calls OnOpenCannotFindSort to open a
 * help page in the default browser.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool.LogHelper;
using CommonUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Dbx;
using static Renrafen.ToolBox.Tool.ToolServer;
namespace Renrafen.ToolBox.Presenter
{
    class SelectShopSortsPresenter : Renrafen.ToolBox.IPresenter.ISelectShopSortsPresenter
    {

        private ISelectShopSortsService _service = null;
        private ISelectShopSortsView _view = null;

        public SelectShopSortsPresenter(ISelectShopSortsService service, ISelectShopSortsView view)
        {
            _service = service;
            _view = view;
            this._view.Presenter = this;
        }

        public IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds)
        {
            // A zero or negative shop id returns null without querying or showing anything, so
            // callers must handle null as well as the dialog's list.
            if(shopId <= 0)
                return null;

            IList<ShopSortViewEntity> shopSortViews = this._service.GetShopSortViewEntitys(shopId);

            return _view.InitialAndShowViewUseDialog(shopId, shopSortViews, defaultShopIds);
        }

        public void OnOpenCannotFindSort()
        {
            // The application config value is only the fallback default; a system config entry
            // under the same keys takes precedence.
            string defaultUrl = AppConfig.GetConfig("AppConfig", "Url", "CannotFindCustomCatalog");
            string url = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "FormBrowser", "CannotFindCustomCatalog", @defaultUrl);

            // The current login sequence is appended as the secId query parameter before the
            // browser opens.
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        public void OnRefreshSort(int shopId)
        {
            IList<ShopSortViewEntity> shopSortViews = this._service.RefreshAndGetShopSortViewEntitys(shopId);
            // Unlike SelectShopSorts, this does not guard against a non-positive shop id.
            _view.DisplayRefreshedSort(shopSortViews);
        }
    }
}
