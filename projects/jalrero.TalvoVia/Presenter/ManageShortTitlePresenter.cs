/*
 * Opens a modal dialog that lists order products per shop of the current system and passes edits
 * and deletions to the service. Start binds the shop list and shows the dialog. Every data method
 * here forwards its arguments to the same-named service method unchanged.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using jalrero.TalvoVia.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter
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
                if (_manageShortTitleView == null)
                {
                    _manageShortTitleView = new ManageShortTitleView();
                    // The view's reference back to the presenter is the property Present; Dispose
                    // sets it to null again.
                    _manageShortTitleView.Present = this;
                }
                return _manageShortTitleView;
            }
        }

        public void Start()
        {
            //绑定店铺
            IList<BeanWithImg> listShops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            View.BindShop(listShops);
            View.ShowDialog();
        }



        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code,out Dictionary<string, string> dicShop)
        {
            // dicShop is filled by the service together with the product list for the given id and
            // code.
            return _manageShortTitleService.GetBillOrderProducts(id, code,out dicShop);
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
            // This overload passes isDel through. The one-argument Update calls the service's
            // one-argument form.
            _manageShortTitleService.Update(product,isDel);
        }

        public void Dispose()
        {
            // Clears the back reference, disposes the view, then nulls the field so the next View
            // access creates a new dialog.
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }
    }
}
