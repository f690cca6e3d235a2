/*
 * Backs the short-title management dialog. Start loads the shops of systems 1 and 2, with their
 * images, into the view and shows it modally. The view then queries, updates and deletes order
 * products through the service-backed methods here. The view is created on first access with
 * Present pointing back at this presenter. Dispose removes that link, disposes the view and clears
 * the field, so a later access creates a new one.
 */
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Collections.Generic;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class ManageShortTitlePresenter:IManageShortTitlePresenter
    {
        private ManageShortTitleView _manageShortTitleView;
        private IManageShortTitleService _manageShortTitleService;

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }

        #region IManageShortTitlePresenter 成员

        public ManageShortTitleView View
        {
            get
            {
                if(_manageShortTitleView==null)
                {
                    _manageShortTitleView = new ManageShortTitleView();
                    _manageShortTitleView.Present = this;
                }
                return _manageShortTitleView;
            }
        }

        public void Start()
        {
            // Only shops that belong to system ids 1 and 2 are listed.
            int[] sysIds = { 1, 2 };
            var shops = ShopData.GetShopBeanImgsBySys(sysIds);
            this.View.BindShop(shops);
            this.View.ShowDialog();

        }

        /// <summary>
        /// Forwards to the service, which also fills dicShop through the out parameter.
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code,out Dictionary<string,string> dicShop)
        {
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

        /// <summary>
        /// The isDel flag is forwarded unchanged; the single-argument Update goes to a separate
        /// service overload.
        /// </summary>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleService.Update(product,isDel);
        }

        #endregion

        #region IPresenterBase 成员

        public void Dispose()
        {
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }

        #endregion

    }
}
