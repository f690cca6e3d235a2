/*
 * Presents a modal dialog for browsing and editing order product records by shop. The View
 * property builds the dialog on first use and links it back to this presenter. Start fills the
 * dialog with shops and shows it, and the data methods pass each call straight to the injected
 * service. Dispose removes the link and releases the dialog.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IPresenter;
using jalrero.YHDOrderPrint.IService;
using jalrero.YHDOrderPrint.View;

namespace jalrero.YHDOrderPrint.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter, IPresenterBase
    {
        private ManageShortTitleView _manageShortTitleView;
        private IManageShortTitleService _manageShortTitleService;

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }

        public ManageShortTitleView View
        {
            get
            {
                // The dialog is created once and then reused, and setting Present lets the view
                // call back into this presenter.
                if (_manageShortTitleView == null)
                {
                    _manageShortTitleView = new ManageShortTitleView();
                    _manageShortTitleView.Present = this;
                }
                return _manageShortTitleView;
            }
        }

        public void Start()
        {
            // Shops are fetched for the single system code 10 and bound before the dialog opens,
            // so its list is already filled.
            IList<BeanWithImg> shops = ToolServer.ShopData.GetShopBeanImgsBySys(new [] { 10 });
            this.View.BindShop(shops);
            this.View.ShowDialog();
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // The service fills the shop dictionary as an out value alongside the returned product
            // list.
            return _manageShortTitleService.GetBillOrderProducts(id, code, out dicShop);
        }

        public void DeleteOrder(int id)
        {
            _manageShortTitleService.DeleteOrder(id);
        }

        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleService.Update(product);
        }

        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleService.Update(product, isDel);
        }

        public void Dispose()
        {
            // Clearing the back link before disposing stops the released view from reaching this
            // presenter, and nulling the field lets a later View access build a new dialog.
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }
    }
}
