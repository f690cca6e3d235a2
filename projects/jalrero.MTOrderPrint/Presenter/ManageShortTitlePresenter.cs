/*
 * Drives the dialog that manages product short titles. Start loads the shops with their images for
 * system id 49 and binds them before showing the dialog modally. Every other member except Dispose
 * forwards a single request, covering product lookup, delete, update, item download, paging and
 * counts, straight to the service with no checks of its own. The view is created lazily with a
 * back reference to this presenter, and Dispose clears that link.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.MTOrderPrint.Presenter
{
    /// <summary>
    /// 管理商品简称页面操作
    /// </summary>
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
                    // Present links the view back to this presenter; Dispose sets it to null
                    // before disposing the view.
                    _manageShortTitleView = new ManageShortTitleView
                        {
                            Present = this
                        };
                }
                return _manageShortTitleView;
            }
        }

        public void Start()
        {
            // The array limits the shop list to one system id, so shops of any other system are
            // not offered in the dialog.
            IList<BeanWithImg> list = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 49 });
            View.BindShop(list);
            View.ShowDialog();
        }

        /// <summary>
        /// 获取方法
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="dicShop"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code,out Dictionary<string,string>dicShop)
        {
            // The service fills dicShop alongside the returned products.
            return _manageShortTitleService.GetBillOrderProducts(id, code, out dicShop);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleService.DeleteOrder(id);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="product"></param>
        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleService.Update(product);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="product"></param>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleService.Update(product, isDel);
        }


        public void Dispose()
        {
            // Requires that View has been read and that Dispose has not already run, because the
            // field is used directly and set to null at the end.
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }

        public void DownloadItemList(IList<int> shopIds, string downloadType)
        {
            _manageShortTitleService.DownloadItemList(shopIds,downloadType);
        }
        /// <summary>
        /// pageNum and pageSize pass through unchanged; page numbering is decided by the service.
        /// </summary>
        public IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId,int pageNum,int pageSize )
        {
           return  _manageShortTitleService.GetItemList(downloadType, text, shopId,pageNum,pageSize);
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
        /// Returns the service's count as is, and passes the service's second count back through
        /// orderCount.
        /// </summary>
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            return _manageShortTitleService.GetItemListCount(downloadType, text, shopId, pageSize, out orderCount);
        }
    }
}
