// OrderListPresenter: the presenter of the tool's order list (no part of this tool holds it), after the Mengtui tool's OrderListPresenter
// (part 245) in its plainest form: it shows the order list view (part 103 with its written half) in the tool's tab and serves it: the
// GALLATOR shops and 添加网店, the list by its conditions (OrderListDao), the download (DownloadOfOrderDetailService), the order's note and
// flag, the receiver decryption, delete and restore, export (ExportOrderPresenter) and ship (BatchSendItemService, with its dialog).
using System;
using System.Collections.Generic;
using jalrero.PelvaRix.Common;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using jalrero.PelvaRix.IPresenter;
using jalrero.PelvaRix.IService;
using jalrero.PelvaRix.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PelvaRix.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        private readonly IBatchSendItemService _batchSendItemService;
        private OrderListView _orderListView;

        public OrderListPresenter(IOrderListService orderListService, IDownloadOfOrderDetailService downloadOfOrderDetailService, IBatchSendItemService batchSendItemService)
        {
            _orderListService = orderListService;
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
            _batchSendItemService = batchSendItemService;
        }

        /// <summary>
        /// 显示订单列表：网店、查询条件，并查询第一页
        /// </summary>
        public void Start()
        {
            if (_orderListView == null)
            {
                _orderListView = new OrderListView();
                _orderListView.OrderListPresenter = this;
            }
            CommonData.ToolView.DisplayView(_orderListView);
            _orderListView.InitView();
        }

        public IList<BeanWithImg> GetShop()
        {
            return _orderListService.GetShop();
        }

        /// <summary>
        /// 添加美团团好货网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 按条件查询一页订单，并给出总页数、总订单数
        /// </summary>
        public OrderGridColumnAndDataEntity SearchColumnsAndData(OrderListSearchConditionEntity orderListSearchCondition, out int pageCount, out int orderCount)
        {
            pageCount = _orderListService.GetTotalPageCount(orderListSearchCondition, out orderCount);
            return _orderListService.GetOrderListColumnAndData(orderListSearchCondition);
        }

        public DownloadMessage DownloadOrder(OrderConditionEntity orderConditionEntity)
        {
            return _downloadOfOrderDetailService.DownloadOrderDetail(orderConditionEntity);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 保存订单（备注、旗帜）
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            try
            {
                _orderListService.SaveOrderDetail(billOrder);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 对订单的个人信息进行解密
        /// </summary>
        public bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg)
        {
            return _orderListService.GetOrderListDecrypt(order, ref ErrorMsg);
        }

        public void AbandonOrder(IList<int> codeList)
        {
            _orderListService.AbandonOrder(codeList);
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            _orderListService.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 导出订单
        /// </summary>
        public void ShowExportView(IList<int> exportOrderIdList)
        {
            IExportOrderPresenter exportOrderPresenter = ObjectGetter.GetPresenter<IExportOrderPresenter>();
            exportOrderPresenter.ExportOrderIdList = exportOrderIdList;
            exportOrderPresenter.Start();
        }

        /// <summary>
        /// 批量发货：发货窗口列出选中的订单
        /// </summary>
        public void OnBatchSendItem(IList<int> orderIdList)
        {
            using (BatchSendItemView view = new BatchSendItemView())
            {
                view.OrderListPresenter = this;
                view.LoadOrders(_orderListService.GetOrderListByIds(orderIdList));
                view.ShowDialog();
            }
        }

        public IList<Bean> GetAllExpressCompany()
        {
            return _orderListService.GetAllExpressCompany();
        }

        public List<SendItemStateEntity> SendItem(IList<Bill_order> orderList)
        {
            return _batchSendItemService.SendItem(orderList);
        }
    }
}
