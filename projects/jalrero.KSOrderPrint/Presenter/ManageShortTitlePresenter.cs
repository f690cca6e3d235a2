/*
 * Presenter for the product short-title management dialog. Start loads the shops of the current
 * system into the view and shows it modally. The view then calls back to query products by shop id
 * and code, or to delete or update them, and each request is forwarded to
 * IManageShortTitleService. The view is created on first access and linked back through Present;
 * Dispose breaks that link and drops the view so the next access builds a new one.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using jalrero.KSOrderPrint.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.KSOrderPrint.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter
    {   
        private ManageShortTitleView _manageShortTitleView;
        private IManageShortTitleService _manageShortTitleService;

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
           _manageShortTitleService=manageShortTitleService; 
        }
        public ManageShortTitleView View
        {
            get
            {
                if (_manageShortTitleView == null)
                {
                    _manageShortTitleView=new ManageShortTitleView();
                    _manageShortTitleView.Present = this;
                }
                return _manageShortTitleView;
            }
        }
        /// <summary>
        /// 开启
        /// </summary>
        public void Start()
        {
            var shops = ShopData.GetShopBeanImgsBySys(new[] {SysHelper.CurrSysId});
            View.BindShop(shops);
            View.ShowDialog();
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // Besides the product list, the service fills dicShop through the out parameter, and
            // the caller receives it unchanged.
            return _manageShortTitleService.GetBillOrderProducts(id,code,out dicShop);
        }

        public void DeleteOrder(int id)
        {
            _manageShortTitleService.DeleteOrder(id);
        }

        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleService.Update(product);
        }

        /// <summary>
        /// This overload passes the isDel flag to the service along with the product.
        /// </summary>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleService.Update(product, isDel);
        }

        public void Dispose()
        {
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }
    }
}
