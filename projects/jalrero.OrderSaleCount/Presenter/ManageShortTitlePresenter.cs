/*
 * Drives the dialog that edits product full names and short names. Start binds the shop list with
 * images and opens the view modally. While it is open, the view calls the query, delete and update
 * methods, each of which passes straight to the injected service. Dispose releases the form and
 * breaks its link back to this presenter.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleCount.IService;
using Jalrero.OrderCommon.Common;
using jalrero.Tool;

namespace jalrero.OrderSaleCount.Presenter
{
    public class ManageShortTitlePresenter : IManageShortTitlePresenter, IPresenterBase
    {
        private ManageShortTitleView _manageShortTitleView;
        private IManageShortTitleService _manageShortTitleService;//修改商品管理简称service

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }

        #region 属性
        public ManageShortTitleView View
        {
            get
            {
                if (_manageShortTitleView == null)
                {
                    _manageShortTitleView = new ManageShortTitleView();
                    // The view refers back through its Present property, which Dispose clears.
                    _manageShortTitleView.Present = this;
                }
                return _manageShortTitleView;
            }
        }
        #endregion

        #region IManageShortTitlePresenter 成员

        #region 打开修改编辑全称/简称页面    
        /// <summary>
        /// 打开修改编辑全称/简称页面
        /// </summary>
        public void Start()
        {
            //加载店铺集合
            var billShops = ToolServer.ShopData.GetShopBeanImgs();
            View.BindShop(billShops);
            View.ShowDialog();
        }
        #endregion

        /// <summary>
        /// 获取订单商品
        /// </summary>
        /// <param name="id">订单编号</param>
        /// <param name="code">商品编号</param>
        /// <returns>订单商品信息</returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string,string> dicShop)
        {
            // The service fills the dictionary of shop data beside the product list it returns.
            return _manageShortTitleService.GetBillOrderProducts(id, code, out dicShop);
        }

        /// <summary>
        /// 删除订单信息
        /// </summary>
        /// <param name="id">订单编号</param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleService.DeleteOrder(id);
        }

        /// <summary>
        /// 修改全称简称
        /// </summary>
        /// <param name="dicProductCode">商家编码与简称映射</param>
        /// <param name="dicProductName">商品名称与简称映射</param>
        public void Update(Dictionary<string, Bill_itemShortName> dicProductCode,Dictionary<string,string> dicProductName)
        {
            // The first dictionary maps merchant codes to short-name records, the second maps
            // product names to short names; both go to the service in one call.
            _manageShortTitleService.Update(dicProductCode, dicProductName);
        }
        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="product">商品</param>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            // isDel is passed through to the service with the product, so one method serves both
            // edits and deletions.
            _manageShortTitleService.Update(product, isDel);
        }
        /// <summary>
        /// 页面关闭的时候，释放页面的资源
        /// </summary>
        public void Dispose()
        {
            // This expects the view to have been created through View; clearing Present first
            // means the disposed form holds no path back to this presenter.
            _manageShortTitleView.Present = null;
            _manageShortTitleView.Dispose();
            _manageShortTitleView = null;
        }
        #endregion
    }
}
