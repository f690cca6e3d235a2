/*
 * Drives the short-title management dialog for product items and passes each data request from the
 * view to the injected service. Start binds the shop list to the view and shows it modally. The
 * remaining methods return the service's results unchanged. The view is created lazily with a
 * back-reference, and Dispose breaks that link and drops the view, so a later View access builds a
 * new one.
 */
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.View;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter
    {
        private ManageShortTitleView _manageShortTitleView;
        private IManageShortTitleService _manageShortTitleService;

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }

        /// <summary>
        /// The view uses its Present property to call back into this presenter for every data
        /// operation.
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
        public void Start()
        {
            // Shops are fetched for a fixed system id before the view is shown, so the dialog
            // opens with its shop list already bound. ShowDialog blocks until the dialog closes.
            var shopList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopBeanImgsBySys(57);//全部商家(拼多多)
            View.BindShop(shopList);//绑定店铺
            View.ShowDialog();
        }
        /// <summary>
        /// dicShop is filled by the service; this method adds nothing of its own.
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            return _manageShortTitleService.GetBillOrderProducts(id, code, out dicShop);
        }
        #region 删除订单
        public void DeleteOrder(int id)
        {
            _manageShortTitleService.DeleteOrder(id);
        }
        #endregion
        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleService.Update(product);
        }
        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleService.Update(product, isDel);
        }
        /// <summary>
        /// Dispose works on the field rather than on View, so the view must already exist, as it
        /// does after Start. The back-reference is cleared before the view is disposed.
        /// </summary>
        public void Dispose()
        {
            _manageShortTitleView.Present=null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }
        public void DownloadItemList(IList<int> shopIds, string downloadType)
        {
            _manageShortTitleService.DownloadItemList(shopIds, downloadType);
        }
        public IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            return _manageShortTitleService.GetItemList(downloadType, text, shopId, pageNum, pageSize);
        }
        public void UpdateItemShort(Bill_itemShortName itemShort)
        {
            _manageShortTitleService.UpdateItemShort(itemShort);
        }
        public IList<Bill_itemShortName> GetItemShortByCode(string code)
        {
            return _manageShortTitleService.GetItemShortByCode(code);
        }
        /// <summary>
        /// Returns the service's count together with the out orderCount unchanged; any paging
        /// arithmetic is left to the service.
        /// </summary>
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            return _manageShortTitleService.GetItemListCount(downloadType, text, shopId, pageSize, out orderCount);
        }
    }
}
