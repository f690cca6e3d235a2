/*
 * Drives the dialog that changes sender details across a batch of orders. Start loads the orders
 * by id together with trade numbers and delivery addresses, binds them, starts the seller-chooser
 * presenter on a control in the view for the distinct shops involved, and then blocks in
 * ShowDialog. Saving goes through OnUpdateAddredd, which records the orders and has the
 * seller-chooser presenter save them. Start returns those recorded orders through its out
 * parameter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.DbEntity;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;

namespace jalrero.OrderPrint.Presenter
{
    /// <summary>
    /// 批量修改卖家信息问题
    /// </summary>
    public class BatchEditSalerInfoPresenter : IBatchEditSalerInfoPresenter
    {
        #region
        private BatchEditSalerInfoView _batchEditSalerInfoView;
        private IBatchEditSalerInfoService _batchEditSalerInfoService;
        IChooseSalerPresenter _chooseSalerPresenter;
        #endregion

        #region 字段
        /// <summary>
        /// Filled only by OnUpdateAddredd, so it stays null until the first save.
        /// </summary>
        private IList<Bill_order> _outOrders;
        #endregion

        #region 构造函数
        /// <summary>
        /// Only the edit service is kept. The seller-chooser presenter is fetched lazily through
        /// the Presenter property.
        /// </summary>
        public BatchEditSalerInfoPresenter(IBatchEditSalerInfoService batchEditSalerInfoService,  IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _batchEditSalerInfoService = batchEditSalerInfoService;
        }
        #endregion

        #region 界面属性
        public BatchEditSalerInfoView View
        {
            get
            {
                if (_batchEditSalerInfoView == null)
                {
                    _batchEditSalerInfoView = new BatchEditSalerInfoView();
                    // The back-reference lets the form call OnUpdateAddredd, Check and the shop
                    // lookups.
                    _batchEditSalerInfoView.Presenter = this;
                }
                return _batchEditSalerInfoView;
            }
        }

        /// <summary>
        /// Returns the seller-chooser presenter, created once from ObjectGetter and reused for
        /// Start, Check and saving.
        /// </summary>
        public IChooseSalerPresenter Presenter
        {
            get
            {
                if (_chooseSalerPresenter == null)
                {
                    _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
                }
                return _chooseSalerPresenter;
            }
        }
        #endregion
        #region 方法


        /// <summary>
        /// 界面开始显示
        /// </summary>
        /// <param name="billOrders"></param>
        public DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> aliTradeNos;
            Dictionary<int, Bill_deliveryAddress> deliveryAddress;
            IList<Bill_order> orderList = _batchEditSalerInfoService.GetBillOrders(orderCodeId, out aliTradeNos, out deliveryAddress);
            // A null or empty result shows the error prompt and returns Cancel without opening the
            // dialog.
            if (orderList == null || orderList.Count < 1)
            {
                View.ShowErrors();
                billOrders = null;
                return DialogResult.Cancel;
            }

            View.BindView(orderList, aliTradeNos, deliveryAddress);

            // Builds the distinct shop ids in first-seen order. For example, orders from shops 2,
            // 2, 7 give [2, 7].
            IList<int> shopidlist = new List<int>();
            for (int i = 0; i < orderList.Count; i++)
            {
                if (!shopidlist.Contains(orderList[i].Shopid))
                {
                    shopidlist.Add(orderList[i].Shopid );
                }
            }
            // The chooser is started before ShowDialog, because ShowDialog blocks until the form
            // closes.
            Presenter.Start(View.chooseSalerView,shopidlist);

            DialogResult dgResult = View.ShowDialog();
            billOrders = _outOrders;
            return dgResult;
        }

        /// <summary>
        /// 通过SysshopId获取该店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer .ShopData.GetShopById(shopId);
        }

        //获取物流图片
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public void OnUpdateAddredd(IList<Bill_order> orderList)
        {
            _outOrders = orderList;
            // The orders are recorded before saving, so Start returns them. SaveOrder receives
            // true as its second argument.
            Presenter.SaveOrder(orderList, true);
        }

        /// <summary>
        /// 检查输入内容是否正常
        /// </summary>
        public string Check()
        {
            // Validation is delegated entirely to the seller chooser; the returned string is its
            // result unchanged.
            return Presenter.Check();
        }
        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Uses the field rather than the View property. The back-reference is cleared before
            // the form is disposed, and the field is nulled so a later View read creates a new
            // form.
            _batchEditSalerInfoView.Presenter = null;
            _batchEditSalerInfoView.Dispose();
            _batchEditSalerInfoView = null;
        }
        #endregion
    }
}
