/*
 * Runs a modal dialog for changing the recipient and logistics details of several orders at once.
 * Start loads the orders with their logistics-company and delivery-address lookups and binds them
 * to the view. It then hands the view's embedded sender-selection control and the distinct shop
 * ids to a lazily obtained choose-saler presenter, and shows the dialog. While the dialog is open,
 * the view can call OnUpdateAddredd, which records the edited orders and saves them through the
 * choose-saler presenter. Start returns those recorded orders as its out value once the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Presenter
{
    /// <summary>
    /// 批量修改收件人信息
    /// </summary>
    public class BatchEditSalerInfoPresenter :IBatchEditSalerInfoPresenter, IPresenterBase
    {
        /// <summary>
        /// 批量修改收件人信息操作界面
        /// </summary>
        private BatchEditSalerInfoView _batchEditSalerInfoView;
        private IBatchEditSalerInfoService _batchEditSalerInfoService;
        private IChooseSalerPresenter _chooseSalerPresenter;
        /// <summary>
        /// Holds the orders handed over by OnUpdateAddredd and returned by Start. Only that method
        /// sets it, so it stays null until it runs on this instance, and after that it keeps the
        /// last list.
        /// </summary>
        private IList<Bill_order> _outOrders;

        /// <summary>
        /// 构造方法，load对象
        /// </summary>
        /// <param name="batchEditSalerInfoService">批量修改收件人信息service</param>
        /// <param name="manageDeleveryPresenter">订单列表Presenter</param>
        public BatchEditSalerInfoPresenter(IBatchEditSalerInfoService batchEditSalerInfoService,
            IManageDeleveryPresenter manageDeleveryPresenter)
        {
            _batchEditSalerInfoService = batchEditSalerInfoService;
        }

        /// <summary>
        /// 订单批量修改收件人信息界面
        /// </summary>
        public BatchEditSalerInfoView View
        {
            get
            {
                if (_batchEditSalerInfoView == null)
                {
                    _batchEditSalerInfoView = new BatchEditSalerInfoView();
                    _batchEditSalerInfoView.Presenter = this;
                }
                return _batchEditSalerInfoView;
            }
        }

        /// <summary>
        /// 设置收件人
        /// </summary>
        public IChooseSalerPresenter Presenter
        {
            get
            {
                if (_chooseSalerPresenter == null)
                {
                    // Obtained once from ObjectGetter and cached, so Start, OnUpdateAddredd and
                    // Check all talk to the same instance.
                    _chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>(); 
                }
                return _chooseSalerPresenter;
            }
        }

        /// <summary>    
        /// 加载数据源
        /// </summary>
        /// <param name="orderCodeId">订单Id</param>
        /// <returns>对话框结果</returns>
        public DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders)
        {
            Dictionary<int, String> logisticsCompanys;
            Dictionary<int, Bill_deliveryAddress> deliveryAddresss;

            IList<Bill_order> billOrderList = _batchEditSalerInfoService.GetBillOrders(orderCodeId,
                out logisticsCompanys, out deliveryAddresss);

            // With no orders, the error is shown, billOrders is null and the dialog never opens.
            if (null == billOrderList || billOrderList.Count< 1)
            {
                View.ShowErrors();
                billOrders = null;
                return DialogResult.Cancel;
            }
            View.BindView(billOrderList, logisticsCompanys, deliveryAddresss);
            // Collects each shop id once, in the order first seen; for example, shops 3, 5, 3 give
            // [3, 5].
            IList<int> shopIds = new List<int>();
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (!shopIds.Contains(billOrderList[i].Shopid))
                {
                    shopIds.Add(billOrderList[i].Shopid);
                }
            }
            Presenter.Start(View.chooseSalerView, shopIds);
            // Blocks until the dialog closes, by which time OnUpdateAddredd may have run.
            DialogResult isOk = View.ShowDialog();
            billOrders = _outOrders;

            return isOk;
        }

        /// <summary>
        /// 获取指定编号的店铺
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <returns></returns>
        public Sys_shop GetSysShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取系统图片
        /// </summary>
        /// <param name="sysId">系统编号</param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 当选择物流公司修改调整到不同模板时 需要修改物流单号
        /// </summary>
        /// <param name="orderList"></param>
        public void OnUpdateAddredd(IList<Bill_order> orderList)
        {
            _outOrders = orderList;
            // The list is recorded before saving so that Start can return it after the dialog
            // closes.
            Presenter.SaveOrder(orderList, true);
        }

        /// <summary>
        /// 检查发件人设置
        /// </summary>
        public string Check()
        {
            return this.Presenter.Check();
        }

        public void Dispose()
        {
            // Unlinks and disposes the view; View builds a new one on its next access.
            _batchEditSalerInfoView.Presenter = null;
            _batchEditSalerInfoView.Dispose();
            _batchEditSalerInfoView = null;
        }
    }
}
