/*
 * Shows the short-title management form and forwards its product and order edits to the service.
 * The form is created on first access with a back reference. Start fills the form's shop list
 * before showing it modally, and Dispose clears the back reference and disposes the form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IService;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class ManageShortTitlePresenter:IManageShortTitlePresenter
    {
        private ManageShortTitleView _manageShortTitleView;

        private IManageShortTitleService _manageShortTitleService;

        /// <summary>
        /// view
        /// </summary>
        public ManageShortTitleView View 
        {
            get
            {
                if (_manageShortTitleView == null)
                {
                    _manageShortTitleView = new ManageShortTitleView();
                    _manageShortTitleView.Present = this;
                }
                return _manageShortTitleView;
            }
        }

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }
        public void Start()
        {
            // Only shops returned for the system id list {15} are bound to the form.
            View.BindShop( ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 15 }));

            View.ShowDialog();
        }

        /// <summary>
        /// 根据订单的id或者ordercode找商品
        /// 如果id = null，则 code 不为 null
        /// 如果id != null 则 code = null
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code,out Dictionary<string,string> dicShop)
        {
            // The service fills dicShop, a string-to-string map returned alongside the product
            // list.
            return _manageShortTitleService.GetBillOrderProducts(id, code, out dicShop);
        }

        public void DeleteOrder(int id)
        {
            _manageShortTitleService.DeleteOrder(id);
        }

        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleService.Update( product);
        }

        public void Update(Bill_orderProduct product, bool isDel)
        {
            // The isDel flag is passed to the service unchanged; the one-argument overload leaves
            // that choice to the service.
            _manageShortTitleService.Update(product, isDel);
        }
        public void Dispose()
        {
            // The back reference is cleared before disposing, so the disposed form holds no link
            // to this presenter.
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }

    }
    
}
