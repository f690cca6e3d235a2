/*
 * Maintains short titles for order products. Start binds the shop list and shows the dialog. The
 * view then loads a shop's products with GetBillOrderProducts, which also returns a shop
 * dictionary, and updates products or deletes orders through the service. Short names are saved
 * through the order list presenter, which is fetched once and cached.
 */
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.View;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
namespace jalrero.ZZPTOrderPrint.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter
    {
        private ManageShortTitleView _manageShortTitleView;
        private IManageShortTitleService _manageShortTitleService;
        private IOrderListPresenter _orderListPresenter;
        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            this._manageShortTitleService = manageShortTitleService;
        }

        /// <summary>
        /// Obtained from ObjectGetter on first use and reused afterwards.
        /// </summary>
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }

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
        public void Start()
        {

            // Shops are read with the system id array passed to GetShopBeanImgsBySys, then bound
            // before the dialog opens.
            IList<BeanWithImg> listImg = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 46 });
            this.View.BindShop(listImg);
            this.View.ShowDialog();

        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            return this._manageShortTitleService.GetBillOrderProducts(id, code, out dicShop);
        }
        public void DeleteOrder(int id)
        {
            this._manageShortTitleService.DeleteOrder(id);

        }
        public void Update(Bill_orderProduct product)
        {
            this._manageShortTitleService.Update(product);
        }
        /// <summary>
        /// Uses the field without a null check, so the view must have been created before Dispose;
        /// the presenter link is cleared before disposal.
        /// </summary>
        public void Dispose()
        {
            this._manageShortTitleView.Present = null;
            this._manageShortTitleView.Dispose();
            this._manageShortTitleView = null;
        }

        /// <summary>
        /// Delegates to the order list presenter with true as the second argument and returns its
        /// result unchanged.
        /// </summary>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return OrderListPresenter.SaveProductShortName(orderProductShrtName, true);
        }        
    }
}
