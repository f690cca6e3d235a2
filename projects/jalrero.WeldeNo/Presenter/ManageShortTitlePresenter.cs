/*
 * Runs the short-title management dialog. Start binds the shops returned for a fixed system id
 * list and shows the view modally. The view then reads order products, deletes orders and saves
 * product changes through the service passed to the constructor. The view is built lazily and
 * wired back to this presenter through its Present property, and Dispose releases it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.Presenter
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
                    _manageShortTitleView.Present =this;

                }
                return _manageShortTitleView;
            }
        }

        public void Start()
        {
            IList<BeanWithImg> beanWithImgs=ToolServer.ShopData.GetShopBeanImgsBySys(new int[] {15});
            View.BindShop(beanWithImgs);
            View.ShowDialog();
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // dicShop is filled by the service and handed back to the caller unchanged.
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
            // The isDel flag is passed through as given; this overload and the one above differ
            // only by that flag.
            _manageShortTitleService.Update(product,isDel);
        }

        public void Dispose()
        {
            // Clearing Present and the field lets the next View access build a new dialog. View
            // must have been read before this runs.
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }

    }
}
