/*
 * Runs a modal dialog for changing seller and shipping-address data on a batch of orders. Start
 * loads the orders together with shop names and delivery addresses, binds them to the view, and
 * gives each distinct shop id to the seller-choosing presenter on the view's embedded panel. It
 * then shows the form. The form calls OnUpdateAddredd to save, which records the orders that Start
 * returns, and it calls Check to validate. Both saving and validation go through the
 * seller-choosing presenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AmazonOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.IService;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    /// 批量修改店铺销售人员及店铺地址
    /// </summary>
    public class BatchEditSalerInfoPresenter : IBatchEditSalerInfoPresenter, IPresenterBase
    {
        private BatchEditSalerInfoView _batchEditSalerInfoView;
        private IBatchEditSalerInfoService _batchEditSalerInfoService;
        private IChooseSalerPresenter _chooseSalerPresenter;
        /// <summary>
        /// Set only by OnUpdateAddredd and not reset by Start, so after a dialog closed without
        /// saving Start returns whatever was last stored, or null if nothing was.
        /// </summary>
        private IList<Bill_order> _outOrders;

        public BatchEditSalerInfoPresenter(IBatchEditSalerInfoService batchEditSalerInfoService,
                                           IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _batchEditSalerInfoService = batchEditSalerInfoService;
        }

        public BatchEditSalerInfoView View
        {
            get
            {
                // The view is created on first use and given this presenter, so its events can
                // reach OnUpdateAddredd and Check.
                if (_batchEditSalerInfoView == null)
                {
                    _batchEditSalerInfoView = new BatchEditSalerInfoView();
                    _batchEditSalerInfoView.Presenter = this;
                }
                return _batchEditSalerInfoView;
            }
        }

        public IChooseSalerPresenter Presenter
        {
            get
            {
                // Resolved through ObjectGetter on first access and cached; the same instance also
                // does the saving and checking below.
                if (_chooseSalerPresenter == null)
                {
                    _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }

                return _chooseSalerPresenter;
            }
        }

        /// <summary>
        /// 打开窗体并传入订单
        /// </summary>
        /// <param name="orderCodeId"></param>
        /// <param name="billOrders">修改后的订单</param>
        /// <returns></returns>
        public DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> dicShop = null;
            Dictionary<int, Bill_deliveryAddress> dicAddress = null;
            IList<Bill_order> billOrderList = _batchEditSalerInfoService.GetBillOrders(orderCodeId, out dicShop, out dicAddress);
            // A null or empty result shows the error and cancels without opening the form.
            if (billOrderList == null || billOrderList.Count < 1)
            {
                View.ShowErrors();
                billOrders = null;
                return DialogResult.Cancel;
            }
            // The orders, shop names and addresses are bound before the seller panel is started.
            View.BindView(billOrderList, dicShop, dicAddress);
            // Collects each shop id once in first-seen order, so orders from shops 2, 2 and 7 give
            // [2, 7].
            IList<int> shopId = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopId.Contains(billOrderList[i].Shopid))
                {
                    shopId.Add(billOrderList[i].Shopid);
                }
            }
            Presenter.Start(View.chooseSalerView, shopId);

            // Blocks until the user closes the form; any saving happens through OnUpdateAddredd in
            // the meantime.
            DialogResult dr = ((Form)View).ShowDialog();
            billOrders = _outOrders;
            return dr;
        }


        /// <summary>
        /// 根据店铺ID获取店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取系统图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 修改发货地址信息
        /// </summary>
        /// <param name="orderList"></param>
        public void OnUpdateAddredd(IList<Bill_order> orderList)
        {
            // The list is recorded before SaveOrder runs, so Start returns it even if the save
            // fails.
            _outOrders = orderList;
            Presenter.SaveOrder(orderList, true);
        }

        /// <summary>
        /// 校验发货地址有效性
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            return Presenter.Check();
        }

        public void Dispose()
        {
            // The Presenter link is cleared before the form is disposed, then the field is set to
            // null so a later View access builds a new form.
            _batchEditSalerInfoView.Presenter = null;
            _batchEditSalerInfoView.Dispose();
            _batchEditSalerInfoView = null;
        }
    }
}
