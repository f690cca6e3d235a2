/*
 * Backs the dialog for editing short titles of products and SKUs. Start loads the shops for system
 * id 26, binds them and shows the view modally. The view calls back into the other methods, which
 * pass their arguments to the injected service unchanged. Item-level and SKU-level operations come
 * in parallel pairs (list, count, update, lookup by code), and list and count calls take the same
 * download type, text filter and shop. Dispose detaches and releases the view so the next access
 * builds a new one.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using ILog = RenrafenCommonUtil.CommonLogger.ILog;
using LogManager = RenrafenCommonUtil.CommonLogger.LogManager;

namespace jalrero.PDDOrderPrint.Presenter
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
        /// The view is built on first access and linked to this presenter through Present, so it
        /// can call the methods below.
        /// </summary>
        public ManageShortTitleView View
        {
            get
            {
                if (_manageShortTitleView==null)
                {
                    _manageShortTitleView=new ManageShortTitleView();
                    _manageShortTitleView.Present = this;
                }
                return _manageShortTitleView;
            }
        }


        public void Start()
        {

            // The fixed array {26} is the only system id the shop list is filtered by; the
            // returned shops are handed to the view as-is.
            var beanWithImgs = ToolServer.ShopData.GetShopBeanImgsBySys(new[] {26});
            View.BindShop(beanWithImgs);
            View.ShowDialog();
        }

        /// <summary>
        /// dicShop is filled by the service alongside the product list and returned to the view
        /// through the out parameter.
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            return _manageShortTitleService.GetBillOrderProducts(id, code, out dicShop);
        }

        public void DeleteOrder(int id)
        {
            _manageShortTitleService.DeleteOrder(id);
        }

        public void Update(Bill_itemShortName product,bool isDel)
        {
            _manageShortTitleService.Update(product, isDel);
        }
           public void UpdateBySku(Bill_skuShortName product, bool isDel)
        {
            _manageShortTitleService.UpdateBySku(product, isDel);
        }

        /// <summary>
        /// Unlinks Present before disposing, then nulls the field so the View getter creates a
        /// fresh view on its next use.
        /// </summary>
        public void Dispose()
        {
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }

        public void DownloadItemList(IList<int> shopIds, string downloadType)
        {
            _manageShortTitleService.DownloadItemList(shopIds, downloadType);
        }

        /// <summary>
        /// pageNum and pageSize pass straight through, so the service alone decides how pages are
        /// numbered and cut; GetSkuList takes the same paging arguments.
        /// </summary>
        public IList<Bill_itemShortName> GetItemList(string downloadType,string text, int shopId, int pageNum, int pageSize)
        {
            return _manageShortTitleService.GetItemList(downloadType, text, shopId, pageNum, pageSize);
        }

        public IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            return _manageShortTitleService.GetSkuList(downloadType, text, shopId, pageNum, pageSize);
        }

        public void UpdateItemShort(Bill_itemShortName itemShort)
        {
            _manageShortTitleService.UpdateItemShort(itemShort);
        }
           public void UpdateSkuShort(Bill_skuShortName itemShort)
        {
            _manageShortTitleService.UpdateSkuShort(itemShort);
        }

        public IList<Bill_itemShortName> GetItemShortByCode(string code)
        {
            return _manageShortTitleService.GetItemShortByCode(code);
        }
        public IList<Bill_skuShortName> GetSkuShortByCode(string code)
        {
            return _manageShortTitleService.GetSkuShortByCode(code);
        }

        /// <summary>
        /// Takes pageSize but no page number; the service returns an int and sets orderCount, both
        /// of which the view uses for paging.
        /// </summary>
        public int GetItemListCount(string downloadType, string text, int shopId,int pageSize,out int orderCount)
        {
            return _manageShortTitleService.GetItemListCount(downloadType, text, shopId,pageSize,out orderCount);
        }
             public int GetSkuListCount(string downloadType, string text, int shopId,int pageSize,out int orderCount)
        {
            return _manageShortTitleService.GetSkuListCount(downloadType, text, shopId,pageSize,out orderCount);
        }

        /// <summary>
        /// Matches one SKU short name by both code and skuId, whereas GetSkuShortByCode returns
        /// every entry for a code.
        /// </summary>
        public Bill_skuShortName GetOrderSkuShortByCode(string code, string skuId)
        {
            return _manageShortTitleService.GetOrderSkuShortByCode(code, skuId);
        }

    }
}
