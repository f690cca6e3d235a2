/*
 * Manages short names for items and SKUs in shops of systems 1 and 2. Start binds those shops to
 * the view and shows it modally. The product search runs under a progress-bar helper: the public
 * overload passes id and code to the private overload as a params array. The private overload
 * stores the shop dictionary in _dicShop, and the public one copies it to its out parameter. All
 * other operations are passed straight to IManageShortTitleService.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace jalrero.OrderPrint.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter
    {
        private ManageShortTitleView _manageShortTitleView;
        private readonly IManageShortTitleService _manageShortTitleService;
        /// <summary>
        /// Carries the shop dictionary from the progress-bar worker back to the public
        /// GetBillOrderProducts.
        /// </summary>
        private Dictionary<string, string> _dicShop = new Dictionary<string, string>();

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }


        /// <summary>
        /// 简称管理界面的实例
        /// </summary>
        public ManageShortTitleView View
        {
            get
            {
                if (_manageShortTitleView == null)
                {
                    // Built on first access with this presenter as its back-reference; Dispose
                    // clears both.
                    _manageShortTitleView = new ManageShortTitleView();
                    _manageShortTitleView.Present = this;
                }
                return _manageShortTitleView;
            }
        }

        /// <summary>
        /// 启动界面
        /// </summary>
        public void Start()
        {
            //获取所有的系统的商店
            int[] sysIds = new int[] { 1, 2 };//淘宝、京东
            // Only shops of systems 1 and 2 are bound.
            var beans = ToolServer.ShopData.GetShopBeanImgsBySys(sysIds);
            View.BindShop(beans);
            View.ShowDialog();
        }


        /// <summary>
        /// 返回对应的订单商品集合
        /// </summary>
        /// <param name="id">店铺标识</param>
        /// <param name="code">商品编码</param>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code,out Dictionary<string,string> dicShop)
        {
      // Excute passes id and code as parms[0] and parms[1] to the private overload. The `as` cast
      // yields null if the result isn't an IList<Bill_orderProduct>.
      var product =     ExcuteUseProgessBar.Excute("查询商品信息", GetBillOrderProducts,id,code) as IList<Bill_orderProduct>;
      // Read only after Excute returns, so it holds the dictionary the worker stored during that
      // run.
      dicShop = _dicShop;
      return product;
           
        }

        private IList<Bill_orderProduct> GetBillOrderProducts(params object[] parms)
        {
            Dictionary<string, string> tmpdicShop = new Dictionary<string, string>();
            // The argument order must match the call above: parms[0] is the shop id and parms[1]
            // the product code.
            IList<Bill_orderProduct> products = _manageShortTitleService.GetBillOrderProducts(DataConvert.ToInt(parms[0]), DataConvert.ToString(parms[1]), out tmpdicShop);
            // The field is replaced, not merged, so only the latest search's shops remain.
            _dicShop = tmpdicShop;
            return products;
        }


        /// <summary>
        /// 删除选中的订单
        /// </summary>
        /// <param name="id">订单的id</param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleService.DeleteOrder(id);
        }

        /// <summary>
        /// 编辑单个订单的简称
        /// </summary>
        /// <param name="product"></param>
        /// <param name="isDel"></param>
        public void Update(Bill_itemShortName product, bool isDel)
        {
            // isDel is passed through unchanged; the service decides what it does.
            _manageShortTitleService.Update(product, isDel);
        }


        public void UpdateBySku(Bill_skuShortName product, bool isDel)
        {
            // The SKU counterpart of Update, forwarded to the service in the same way.
            _manageShortTitleService.UpdateBySku(product, isDel);
        }


        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // The back-reference is cleared before disposing, and the field is nulled so the next
            // View access builds a new view.
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }

        /// <summary>
        /// 批量下载商品简称
        /// </summary>
        /// <param name="shopIds"></param>
        /// <param name="downloadType"></param>
        public void DownloadItemList(IList<int> shopIds, string downloadType)
        {
            _manageShortTitleService.DownloadItemList(shopIds, downloadType);
        }

        /// <summary>
        /// 获取商品简称列表
        /// </summary>
        /// <param name="downloadType"></param>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            // The paging values are forwarded unchanged; the service decides how pageNum and
            // pageSize pick the rows.
            return _manageShortTitleService.GetItemList(downloadType, text, shopId, pageNum, pageSize);
        }

        /// <summary>
        /// 获取商品简称列表
        /// </summary>
        /// <param name="downloadType"></param>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            return _manageShortTitleService.GetSkuList(downloadType, text, shopId, pageNum, pageSize);
        }

        /// <summary>
        /// 编辑商品简称
        /// </summary>
        /// <param name="itemShort"></param>
        public void UpdateItemShort(Bill_itemShortName itemShort)
        {
            _manageShortTitleService.UpdateItemShort(itemShort);
        }

        /// <summary>
        /// 根据商品编码获取简称列表
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemShortByCode(string code)
        {
            return _manageShortTitleService.GetItemShortByCode(code);
        }
        /// <summary>
        /// 获取商品简称列表总数量
        /// </summary>
        /// <param name="downloadType"></param>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            // Both the return value and orderCount come from the service unchanged.
            return _manageShortTitleService.GetItemListCount(downloadType, text, shopId, pageSize, out orderCount);
        }

        /// <summary>
        /// 根据商品条码获取简称列表
        /// </summary>
        /// <param name="downloadType"></param>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            // The SKU counterpart of GetItemListCount, returned the same way.
            return _manageShortTitleService.GetSkuListCount(downloadType, text, shopId, pageSize, out orderCount);
        }
    }
}
