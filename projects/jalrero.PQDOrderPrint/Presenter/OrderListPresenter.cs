// OrderListPresenter: the presenter of the Pinquduo tool's main view (no part of this tool holds it), written after the Kuaishou tool's
// (part 222) with the members this tool's OrderListView calls: it shows the list in the tool's tab, fills its boxes, searches, loads and
// saves an order's detail, and hands each button's job to its dialog's presenter, its service or the order modules' presenters.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.SmsTmp.IService;
using jalrero.PQDOrderPrint.Common;
using jalrero.PQDOrderPrint.Dao;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using jalrero.PQDOrderPrint.IDao;
using jalrero.PQDOrderPrint.IPresenter;
using jalrero.PQDOrderPrint.IService;
using jalrero.PQDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IPrintSetDao _printSetDao;
        private OrderListView _orderListView;

        public OrderListPresenter(IOrderListService orderListService, IPrintSetDao printSetDao)
        {
            _orderListService = orderListService;
            _printSetDao = printSetDao;
        }

        /// <summary>
        /// 订单列表视图（第一次读取时创建）
        /// </summary>
        private OrderListView View
        {
            get
            {
                if (_orderListView == null)
                {
                    _orderListView = new OrderListView();
                    _orderListView.OrderListPresenter = this;
                }
                return _orderListView;
            }
        }

        private IOrdersPrintPresenter OrdersPrintPresenter
        {
            get { return ObjectGetter.GetPresenter<IOrdersPrintPresenter>(); }
        }

        /// <summary>
        /// 显示订单列表：初始化条件框，查询待发货订单
        /// </summary>
        public void Start()
        {
            if (CommonData.ToolView != null)
            {
                CommonData.ToolView.DisplayView(View);
            }
            View.InitcmbShop(_orderListService.GetShop());
            View.InitcmbOrderState(GetOrderStates());
            View.InitcmbPrintState(GetAllPrintState());
            View.InitcmbOrderTime(GetAllOrderDayList());
            View.InitcmbSorting();
            View.InitcmbSearchCondition();
            View.InitcmbUnite();
            View.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            View.SearchData();
        }

        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }

        public int GetPageSize()
        {
            return OrderListDao.PageSize;
        }

        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            return _orderListService.GetTotalPageCount(searchEntity, out orderCount);
        }

        /// <summary>
        /// 查询订单列表：列表的列与当前页的订单；待发货订单中收货人相同的订单记为可合并
        /// </summary>
        public void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity)
        {
            OrderGridColumnAndDataEntity entity = ExcuteUseProgessBar.Excute("查询", parms => _orderListService.GetOrderListColumnAndData(searchEntity), null) as OrderGridColumnAndDataEntity;
            if (entity == null)
            {
                return;
            }
            Dictionary<string, string> unite = new Dictionary<string, string>();
            foreach (string code in _orderListService.GetUniteOrderCodes(searchEntity.shopId))
            {
                unite[code] = code;
            }
            View.SetUniteView(unite);
            View.LoadOrderListGridColumns(entity.billGridColumnList, entity.billColumnList);
            View.LoadOrderListGridData(entity.billOrderList);
        }

        public void LoadOrderDetails(int orderId)
        {
            View.LoadOrderAndProductDetails(_orderListService.GetOrderDetailInfoByOrderId(orderId));
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _orderListService.SaveOrderDetail(billOrder);
        }

        public void SaveProductShortName(Bill_itemShortName shortName)
        {
            _orderListService.SaveProductShortName(shortName);
        }

        public void UpdateBillColumn(string columnCode, int width)
        {
            _orderListService.UpdateBillColumn(columnCode, width);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }

        #region 查询
        /// <summary>
        /// 高级查询：条件窗口确定后列出符合的订单
        /// </summary>
        public void ShowHighSearchView()
        {
            HighSearchView highSearchView = new HighSearchView();
            highSearchView.InitcmbShop(_orderListService.GetShop());
            highSearchView.InitcmbOrderState(GetOrderStates());
            IList<Bean> printStates = new List<Bean> { new Bean("全部", "-1"), new Bean("未打印", "0"), new Bean("已打印", "1") };
            highSearchView.InitcmbPrintStates(printStates);
            highSearchView.InitcmbTimes(GetAllDayList());
            if (highSearchView.ShowDialog() == DialogResult.OK)
            {
                View.ShowSearchResult(_orderListService.GetOrderListByHighCondition(highSearchView.GetAllCondition()));
            }
        }

        /// <summary>
        /// 漏单查询：某打印批次中的订单（序号 "1,3" 或 "2-5"）
        /// </summary>
        public void MissedOrderSearchView()
        {
            MissedOrderView missedOrderView = new MissedOrderView();
            missedOrderView.InitalView(_orderListService.GetPrintBatchTimes());
            if (missedOrderView.ShowDialog() == DialogResult.OK)
            {
                OrderListSearchConditionEntity condition = missedOrderView.GetAllCondition();
                if (condition.printIndex.Contains(",") && condition.printIndex.Contains("-"))
                {
                    return;
                }
                View.ShowSearchResult(_orderListService.GetOrdersByPageCondition(condition.printTime, condition.printIndex));
            }
        }

        /// <summary>
        /// 排序设置（part 072 的 BillOrderSortSettingService 保存所选列与升降序）
        /// </summary>
        public void SetBillOrderSort()
        {
            IBillOrderSortSettingPresenter presenter = ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>();
            presenter.Start();
            presenter.Dispose();
        }

        public DialogResult OnStartPageSizeView()
        {
            BatchPageSizeSetView pageSizeView = new BatchPageSizeSetView();
            pageSizeView.InitView();
            return pageSizeView.ShowDialog();
        }

        /// <summary>
        /// 收货地区设置：省、市、区（地区库的省市区）
        /// </summary>
        public void SettingLocationCity()
        {
            DistinctSettingView distinctSettingView = new DistinctSettingView();
            if (distinctSettingView.ShowDialog() == DialogResult.OK)
            {
                View.SettingDistinct(distinctSettingView.LocationCity, distinctSettingView.DistinctId);
            }
        }
        #endregion

        #region 下载
        public void OnDownloadOrder()
        {
            ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>().Start();
            View.InitcmbShop(_orderListService.GetShop());
            View.SearchData();
        }

        /// <summary>
        /// 按订单编号重新下载（覆盖本地订单），并刷新列表中的该订单
        /// </summary>
        public void DownloadOrder(string orderCodes, int shopId)
        {
            OrderConditionEntity condition = new OrderConditionEntity { ShopId = shopId, IsSearchByCode = true, OrderCodes = orderCodes, IsCoverProperty = true };
            DownloadMessage message = ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>().DownLoadOfOrderDetail(condition);
            if (message != null && message.IsOk && message.SuceesTotal > 0)
            {
                View.BatchEditRefresh(_orderListService.GetOrderListByOrderCodes(new List<string>(orderCodes.Split(';'))));
            }
            else
            {
                View.ShowErrorMsg("订单" + orderCodes + "重新下载失败" + (message == null || string.IsNullOrEmpty(message.ErrorMessage) ? string.Empty : "：" + message.ErrorMessage));
            }
        }
        #endregion

        #region 批量修改
        private IBatchEditPresenter BatchEditPresenter
        {
            get { return ObjectGetter.GetPresenter<IBatchEditPresenter>(); }
        }

        public void OnBatchEditPrintInfo(IList<Bill_order> orders)
        {
            BatchEditPresenter.StartPrintInfo(orders);
        }

        public void OnBatchEditSellerNote(IList<Bill_order> orders)
        {
            BatchEditPresenter.StartSellerNote(orders);
        }

        public void OnBatchEditSalerInfo(IList<Bill_order> orders)
        {
            BatchEditPresenter.StartSalerInfo(orders);
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }
        #endregion

        #region 打印
        /// <summary>
        /// 打印前提示：所选订单有买家留言或卖家备注（可选择不再提示）
        /// </summary>
        public void showBuyerMessage()
        {
            new BuyerMessageView().ShowDialog();
        }

        /// <summary>
        /// 没有打印设置时先打开打印设置；仍没有时不打印
        /// </summary>
        private bool HasPrintSet()
        {
            if (_printSetDao.GetPrintSet() == null)
            {
                OnPrintSet();
            }
            return _printSetDao.GetPrintSet() != null;
        }

        public void PrintLogistics(IList<Bill_order> orders)
        {
            if (HasPrintSet())
            {
                OrdersPrintPresenter.StartLogisticsView(orders, false);
            }
        }

        public void PrintDelivery(IList<Bill_order> orders)
        {
            OrdersPrintPresenter.StartDeliveryView(orders);
        }

        public void PrintDeliveryAndLogistics(IList<Bill_order> orders)
        {
            if (HasPrintSet())
            {
                OrdersPrintPresenter.StartDeliveryAndLogisticsView(orders);
            }
        }

        public void BillOfLoading(IList<Bill_order> orders)
        {
            OrdersPrintPresenter.StartBillOfLoadingView(orders);
        }

        public void PrintSplitLogistics(IList<Bill_order> orders)
        {
            if (HasPrintSet())
            {
                OrdersPrintPresenter.StartLogisticsView(orders, true);
            }
        }

        /// <summary>
        /// 该名称的快递单模板是否为电子面单模板
        /// </summary>
        public bool IsDzmdTemplate(string templateName)
        {
            foreach (Sys_shipTemplate template in OrdersPrintPresenter.GetShipTemplates())
            {
                if (template.ShipTemplateName == templateName)
                {
                    return template.IsDzmd;
                }
            }
            return false;
        }

        /// <summary>
        /// 回收电子面单号
        /// </summary>
        public void Cancel(IList<Bill_order> orders)
        {
            IList<Bill_order> updated = new List<Bill_order>();
            string error = OrdersPrintPresenter.Cancel(orders, ref updated);
            View.ShowErrorMsg(string.IsNullOrEmpty(error) ? "取消电子面单号成功" : error);
        }

        /// <summary>
        /// 获取新的电子面单号（换货单）
        /// </summary>
        public void GetNewDzmdCode(IList<Bill_order> orders)
        {
            IList<Bill_order> updated = new List<Bill_order>();
            string error = OrdersPrintPresenter.GetNewDzmdCode(orders, ref updated);
            if (string.IsNullOrEmpty(error))
            {
                View.ShowErrorMsg("获取当前订单的又一电子面单号成功");
            }
            else
            {
                ShowLogisticsNoRecordView recordView = new ShowLogisticsNoRecordView();
                recordView.Start(error);
                recordView.ShowDialog();
            }
        }
        #endregion

        #region 发货、评价、短信、导出
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orders)
        {
            ObjectGetter.GetPresenter<IBatchSendItemPresenter>().Start(cannotSendCount, orders);
        }

        /// <summary>
        /// 批量评价：壳程序的拼趣多接口（IAPIPQDOrder）只有发货与取订单，没有评价
        /// </summary>
        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIds)
        {
            View.ShowErrorMsg("拼趣多平台暂不支持评价，选中的" + orderIds.Count + "个交易成功订单未评价");
        }

        /// <summary>
        /// 发货提醒短信（订单模块的短信服务）
        /// </summary>
        public void SendSmsMessage(IList<Bill_order> orders, int templateType)
        {
            IList<Bill_orders> smsOrders = new List<Bill_orders>();
            foreach (Bill_order order in orders)
            {
                Bill_orders m = new Bill_orders();
                m.Ordercode = order.Ordercode;
                m.Receivermobile = order.Receivermobile;
                m.Buyernick = order.Buyernick;
                m.Logisticscompany = order.Logisticscompany;
                m.Logisticsno = order.Logisticsno;
                m.Shopid = order.Shopid;
                m.Deliverytime = order.Deliverytime;
                m.Receivername = order.Receivername;
                smsOrders.Add(m);
            }
            string message = DataConvert.ToString(ExcuteUseProgessBar.Excute("发送发货提醒短信", parms => ObjectGetter.GetService<ISmsSendMessageService>().SendSmsMessage(smsOrders, templateType), null));
            if (string.IsNullOrEmpty(message))
            {
                View.ShowErrorMsg("批量发送发货提醒短信成功!");
            }
            else if (!message.Contains("未开通短信营销"))
            {
                View.ShowErrorMsg(message);
            }
        }

        public void ShowExportView(IList<int> exportOrderIdList)
        {
            ObjectGetter.GetPresenter<IExportOrderPresenter>().Start(exportOrderIdList);
        }
        #endregion

        #region 删除、作废
        public void CloseTooltipView()
        {
            ObjectGetter.GetPresenter<ITooltipTextPresenter>().CloseView();
        }

        public void OnBatchDeleteOrder(IList<int> ids)
        {
            _orderListService.DeleteOrders(ids);
        }

        /// <summary>
        /// 删除历史订单：网店与时间（之前下单的订单）确定后删除；删除了订单时为 true
        /// </summary>
        public bool OnBatchDeleteOrderList(int shopId)
        {
            BatchDeleteOrderView view = new BatchDeleteOrderView();
            view.InitView(_orderListService.GetShop(), shopId);
            if (view.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            int count = _orderListService.DeleteOrdersBefore(view.ShopId, view.Before);
            View.ShowErrorMsg("共删除" + count + "个订单");
            return count > 0;
        }

        public void AbandonOrder(IList<int> ids, bool abandon)
        {
            _orderListService.AbandonOrder(ids, abandon);
        }
        #endregion

        #region 系统设置
        public void OnPrintSet()
        {
            ObjectGetter.GetPresenter<jalrero.PQDOrderPrint.IPresenter.IPrintSetPresenter>().Start();
        }

        public void OnShipTemplateManage()
        {
            ObjectGetter.GetPresenter<IShipTemplateManagePresenter>().Start();
        }

        public void OnInvoiceTmpManage()
        {
            ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>().Start();
        }

        /// <summary>
        /// 可用面单数管理（电子面单模板的网点与面单）
        /// </summary>
        public void CanDzmdManage()
        {
            ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>().Start(0);
        }

        public void OnManageDelevery()
        {
            ObjectGetter.GetPresenter<IManageDeleveryPresenter>().Start();
        }

        public void OnManageShortTitle()
        {
            ObjectGetter.GetPresenter<IManageShortTitlePresenter>().Start();
        }

        public void ShowDefaultProvince()
        {
            ObjectGetter.GetPresenter<IDefaultProvincePresenter>().ShowView();
        }

        public bool OnColumnShowSetting()
        {
            return ObjectGetter.GetPresenter<IColumnShowsSetPresenter>().Start();
        }

        /// <summary>
        /// 已拆单面单号查询（本平台订单取过的电子面单号）
        /// </summary>
        public void ShowLogisticsNoCount()
        {
            ObjectGetter.GetPresenter<ILogisticsNoCountPresenter>().Start(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 电子面单网点账号设置（快递鸟电子面单所用的快递公司账号）
        /// </summary>
        public void ModifyKdInfo()
        {
            ObjectGetter.GetPresenter<IModifyKdInfoPresenter>().Start();
        }

        public bool SetDGVBackColor()
        {
            SetDGVBackColorView view = new SetDGVBackColorView();
            view.SetRdb();
            return view.ShowDialog() == DialogResult.OK;
        }

        public void SetBillOrderUnite()
        {
            SetBillOrderUnitView view = new SetBillOrderUnitView();
            view.InitView();
            view.ShowDialog();
        }
        #endregion

        #region 条件框的选项
        private static IList<Bean> GetOrderStates()
        {
            return new List<Bean>
            {
                new Bean("所有订单", "-1"),
                new Bean("待发货订单", ((int)OrderStateEnum.等待发货).ToString()),
                new Bean("待付款订单", ((int)OrderStateEnum.等待付款).ToString()),
                new Bean("已发货订单", ((int)OrderStateEnum.等待确认收货).ToString()),
                new Bean("交易成功订单", ((int)OrderStateEnum.交易成功).ToString()),
                new Bean("交易关闭订单", ((int)OrderStateEnum.交易关闭).ToString()),
                new Bean("退款中订单", ((int)OrderStateEnum.InRefund).ToString()),
                new Bean("已作废订单", OrderStateGetter.AbandonState.ToString())
            };
        }

        private static IList<Bean> GetAllPrintState()
        {
            return new List<Bean>
            {
                new Bean("全部打印状态", "-1"),
                new Bean("快递/发货单都未打印", "0"),
                new Bean("仅快递单已打印", "1"),
                new Bean("仅发货单已打印", "2"),
                new Bean("都已打印", "3")
            };
        }

        private static IList<Bean> GetAllOrderDayList()
        {
            return new List<Bean>
            {
                new Bean("所有下单时间", "-1"),
                new Bean("   近1天下单", "1"),
                new Bean("   近3天下单", "3"),
                new Bean("   近7天下单", "7"),
                new Bean("   近15天下单", "15"),
                new Bean("   近1天付款", "2"),
                new Bean("   近3天付款", "6"),
                new Bean("   近7天付款", "14"),
                new Bean("   近15天付款", "30")
            };
        }

        private static IList<Bean> GetAllDayList()
        {
            return new List<Bean> { new Bean("不限", "-1"), new Bean("近1天", "1"), new Bean("近3天", "3"), new Bean("近7天", "7"), new Bean("近15天", "15"), new Bean("近30天", "30") };
        }
        #endregion
    }
}
