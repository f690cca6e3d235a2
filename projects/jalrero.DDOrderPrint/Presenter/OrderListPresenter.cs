// OrderListPresenter: the order list presenter that the tool's start opens (no part of this tool holds it), written after the Youzan tool's
// (part 193, whose view this tool's follows) and the 1688 tool's written one, with the members this tool's OrderListView calls: it shows the
// list in the tool's tab, fills its boxes, searches, loads and saves an order's detail, and hands each button's job to its dialog presenter,
// to the print presenter, to this tool's services or to the order modules' presenters (templates, e-waybill accounts and counts, SMS).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.DDOrderPrint.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.Enum;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.IPresenter;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDOrderPrint.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IPrintSetService _printSetService;
        private readonly IDownloadOfOrderDetailService _downloadOfOrderDetailService;
        private OrderListView _orderListView;

        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService, IDownloadOfOrderDetailService downloadOfOrderDetailService)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
            _downloadOfOrderDetailService = downloadOfOrderDetailService;
        }

        /// <summary>
        /// 订单列表视图（第一次读取时创建）
        /// </summary>
        public OrderListView View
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
        /// 显示订单列表：删除已删除网店的订单，初始化条件框，查询待发货订单
        /// </summary>
        public void Start()
        {
            ExcuteUseProgessBar.Excute("删除已删除网店订单", DeleteOrder, null);
            if (null != CommonData.ToolView)
            {
                CommonData.ToolView.DisplayView(View);
            }
            View.InitcmbShop(_orderListService.GetShop());
            View.InitcmbOrderState(GetOrderStates());
            View.InitcmbPrintState(GetAllPrintState());
            View.InitcmbOrderTime(GetAllOrderDayList());
            View.InitcmbExpressCompany(_orderListService.GetAllExpressCompany());
            View.InitcmbUnite(new List<Bean> { new Bean("全部订单", "-1"), new Bean("可合并订单", "1"), new Bean("不可合并订单", "0") });
            View.InitcmbSorting(new List<Bean> { new Bean("列表排序", ""), new Bean("按下单时间排序", "TradeTime"), new Bean("按付款时间排序", "payTime"),
                new Bean("按收货人所在地区排序", "receiverDistrict"), new Bean("按商品名称排序", "productName"), new Bean("按收货人排序", "receiverName") });
            View.InitcmbEvolateImage(GetAllRemarkColors());
            View.SearchData();
        }

        private object DeleteOrder(params object[] parms)
        {
            _orderListService.DelOrder();
            return true;
        }

        public void Dispose()
        {
            _orderListView = null;
        }

        #region 列表与详情
        /// <summary>
        /// 查询订单列表：列表布局的列与符合条件的订单，已打印的行按列表背景色设置着色
        /// </summary>
        public void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity)
        {
            OrderGridColumnAndDataEntity entity = ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, searchEntity) as OrderGridColumnAndDataEntity;
            if (entity == null)
            {
                return;
            }
            View.LoadOrderListGridColumns(entity.billGridColumnList, entity.billColumnList, _orderListService.GetAllShop().ToDictionary(s => s.Id, s => s.Name));
            View.LoadOrderListGridData(entity.billOrderList);
            View.ColorPrintedRows(ToolServer.ConfigData.GetUserConfig("AppConfig", "DDDGVBackColor", "DGVBackColor", "ALL"));
        }

        private object SearchColumnsAndData(params object[] parms)
        {
            return _orderListService.GetOrderListColumnAndData(parms[0] as OrderListSearchConditionEntity);
        }

        public void LoadOrderDetails(int orderId)
        {
            View.LoadOrderAndProductDetails(_orderListService.GetOrderDetailInfoByOrderId(orderId));
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _orderListService.GetOrder(orderId);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _orderListService.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 保存订单详情（备注、旗帜、收货信息、运单号），备注只存在本地
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            return _orderListService.SaveOrderDetail(billOrder);
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            _orderListService.SaveProductDetail(product);
        }

        public void UpdateBillColumnWidth(string columnName, int width)
        {
            _orderListService.UpdateBillColumnWidth(columnName, width);
        }

        /// <summary>
        /// 高级查询：网店、状态、下单时间段、收货人、买家、地区、关键字
        /// </summary>
        public void ShowHighSearchView()
        {
            using (HighSearchView view = new HighSearchView())
            {
                view.InitView(_orderListService.GetShop(), GetOrderStates(), GetAllPrintState());
                if (view.ShowDialog() == DialogResult.OK)
                {
                    View.SetHighSearchCondition(view.GetAllCondition());
                }
            }
        }

        /// <summary>
        /// 多条件排序设置
        /// </summary>
        public void SetBillOrderSort(string combinationSort)
        {
            using (BillOrderSortSettingView view = new BillOrderSortSettingView(combinationSort))
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    View.SetCombinationSort(view.CombinationSort);
                }
            }
        }

        /// <summary>
        /// 漏单查询：某次打印的订单中给出序号的那些（没有序号时为整批）
        /// </summary>
        public void MissedOrderSearchView()
        {
            using (MissedOrderView view = new MissedOrderView())
            {
                view.InitalView(_orderListService.GetPrintBatchTimes());
                if (view.ShowDialog() == DialogResult.OK)
                {
                    View.LoadOrderListGridData(_orderListService.GetOrdersByPrintBatch(view.PrintTime, view.PrintIndex));
                }
            }
        }

        /// <summary>
        /// 设置收货人所在城市：省、市、区
        /// </summary>
        public void SettingLocationCity()
        {
            using (DistinctSettingView view = new DistinctSettingView())
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    View.SettingDistinct(view.LocationCity, view.DistinctId);
                }
            }
        }

        /// <summary>
        /// 网点查询（快递100的网点页）
        /// </summary>
        public void ShowOutletsSearchPage(string address, int companyId)
        {
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp") + "?searchText=" + HttpUtility.UrlEncode(address);
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(companyId);
            if (company != null)
            {
                url += "&company=" + company.Kd100CompanyId;
            }
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 去快递公司官网查询（外壳程序的物流跟踪页）
        /// </summary>
        public void FollowLogistisc(int companyId)
        {
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "LogisticsFollowing", "");
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(companyId);
            if (company != null && company.Kd100CompanyId > 0)
            {
                url = "http://www.kuaidi100.com/?com=" + company.Kd100CompanyId;
            }
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
        #endregion

        #region 下载
        public void OnDownloadOrder()
        {
            ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>().Start();
            View.SearchData();
        }

        /// <summary>
        /// 重新下载这些订单（覆盖本地的），刷新它们的行
        /// </summary>
        public void DownloadOrder(IList<string> orderCodes, int shopId)
        {
            OrderConditionEntity condition = new OrderConditionEntity { ShopId = shopId, IsSearchByCode = true, OrderCodes = string.Join(";", orderCodes.ToArray()), IsCoverProperty = true };
            DownloadMessage message = ExcuteUseProgessBar.Excute("重新下载订单", parms => _downloadOfOrderDetailService.DownloadOrderDetail(condition), null) as DownloadMessage;
            if (message != null && !message.IsOk && !string.IsNullOrEmpty(message.ErrorMessage))
            {
                XtraMessageBox.Show(message.ErrorMessage, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            View.BatchEditRefresh(_orderListService.GetOrderListByOrderCodes(orderCodes));
        }
        #endregion

        #region 批量修改与打印状态
        public void OnBatchEditPrintInfo(IList<Bill_order> orders)
        {
            ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>().Start(orders.Select(o => o.Id).ToList());
            RefreshOrders(orders);
        }

        public void OnBatchEditSellerNote(IList<Bill_order> orders)
        {
            ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>().Start(orders.Select(o => o.Id).ToList());
            RefreshOrders(orders);
        }

        public void OnBatchEditSalerInfo(IList<Bill_order> orders)
        {
            ObjectGetter.GetPresenter<IBatchEditSalerInfoPresenter>().Start(orders);
            RefreshOrders(orders);
        }

        private void RefreshOrders(IList<Bill_order> orders)
        {
            View.BatchEditRefresh(_orderListService.GetOrderListByIds(orders.Select(o => o.Id).ToList()));
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _orderListService.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        public void AbandonOrder(IList<int> codeList)
        {
            _orderListService.AbandonOrder(codeList);
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            _orderListService.RecoveryOrder(codeList);
        }
        #endregion

        #region 打印
        /// <summary>
        /// 没有打印设置时先打开打印设置；返回是否有打印设置
        /// </summary>
        private bool EnsurePrintSet()
        {
            if (_printSetService.GetPrintSet() == null)
            {
                OnPrintSet();
            }
            return _printSetService.GetPrintSet() != null;
        }

        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            if (EnsurePrintSet())
            {
                OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
                RefreshOrders(selectedOrders);
            }
        }

        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
            RefreshOrders(selectedOrders);
        }

        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            if (EnsurePrintSet())
            {
                OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
                RefreshOrders(selectedOrders);
            }
        }

        /// <summary>
        /// 打印提货单（运单装车单）
        /// </summary>
        public void BillOfLoading(IList<Bill_order> selectedOrders)
        {
            ObjectGetter.GetPresenter<IBillOfLoadingPresenter>().Start(selectedOrders);
            RefreshOrders(selectedOrders);
        }

        /// <summary>
        /// 打印多个运单号（拆单）：订单模块的拆单打印
        /// </summary>
        public void PrintSplitLogistics(IList<Bill_order> selectedOrders)
        {
            if (EnsurePrintSet())
            {
                OrdersPrintPresenter.StartSplitLogisticsSingleView(selectedOrders);
                RefreshOrders(selectedOrders);
            }
        }

        /// <summary>
        /// 电子面单：为所选订单取新的电子面单号
        /// </summary>
        public void GetNewDzmdCode(IList<Bill_order> billOrderList)
        {
            IList<Bill_order> updated = new List<Bill_order>();
            string message = OrdersPrintPresenter.GetNewDzmdCodeLogic(billOrderList, ref updated);
            View.BatchEditRefresh(updated);
            XtraMessageBox.Show(string.IsNullOrEmpty(message) ? "获取当前订单的又一电子面单号成功" : message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 回收运单号（拼多多、菜鸟、网点：快递鸟）
        /// </summary>
        public void CancelWaybill(IList<Bill_order> billOrderList, string kind)
        {
            IList<Bill_order> updated = new List<Bill_order>();
            string message = OrdersPrintPresenter.CancelWaybill(billOrderList, kind, ref updated);
            View.BatchEditRefresh(updated);
            XtraMessageBox.Show(string.IsNullOrEmpty(message) ? "取消电子面单号成功" : message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 创建百世供应链订单（空的结果为成功）
        /// </summary>
        public void CreateBSOrder(IList<Bill_order> billOrderList)
        {
            string result = OrdersPrintPresenter.CreateBSOrder(billOrderList.Select(o => o.Id).ToList());
            XtraMessageBox.Show(string.IsNullOrEmpty(result) ? "创建百世供应链订单成功" : result, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region 发货、短信、导出、删除
        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            ObjectGetter.GetPresenter<IBatchSendItemPresenter>().Start(cannotSendCount, _orderListService.GetOrderListByIds(orderList.Select(o => o.Id).ToList()));
            View.SearchData();
        }

        /// <summary>
        /// 批量发货提醒：订单模块的短信服务按发货提醒模板（2）发给收货人
        /// </summary>
        public void SendSmsMessage(IList<Bill_order> orderList)
        {
            string result = DataConvert.ToString(ExcuteUseProgessBar.Excute("发送发货提醒短信", parms =>
                ObjectGetter.GetService<Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService>().SendSmsMessage(orderList.Select(OrdersPrintPresenter.ConvertOrder).ToList(), 2), null));
            XtraMessageBox.Show(string.IsNullOrEmpty(result) ? "批量发送发货提醒短信成功!" : result, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowExportView(IList<int> exportOrderIdList)
        {
            ObjectGetter.GetPresenter<IExportOrderPresenter>().Start(exportOrderIdList);
        }

        /// <summary>
        /// 删除订单（连同其商品）
        /// </summary>
        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            _orderListService.DeleteOrders(codeList);
            View.BatchDeleteRefresh(codeList);
        }

        /// <summary>
        /// 删除历史订单
        /// </summary>
        public void OnBatchDeleteOrderList()
        {
            if (ObjectGetter.GetPresenter<IBatchDeleteOrderListPresenter>().Start())
            {
                View.SearchData();
            }
        }
        #endregion

        #region 系统设置
        public void OnPrintSet()
        {
            ObjectGetter.GetPresenter<IPrintSetPresenter>().Start();
        }

        /// <summary>
        /// 快递单模板管理（订单模块）
        /// </summary>
        public void OnShipTemplateManage()
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter>().Start();
        }

        /// <summary>
        /// 发/提货单模板管理（订单模块）
        /// </summary>
        public void OnInvoiceTmpManage()
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter>().Start();
        }

        /// <summary>
        /// 可用面单数管理（电子面单模板）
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

        /// <summary>
        /// 按省份默认快递（订单模块）
        /// </summary>
        public void ShowDefaultProvince()
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDefaultProvincePresenter>().ShowView();
        }

        public void OnColumnShowSetting()
        {
            if (ObjectGetter.GetPresenter<IColumnShowsSetPresenter>().Start())
            {
                View.SearchData();
            }
        }

        /// <summary>
        /// 电子面单网点账号设置（快递公司账号）
        /// </summary>
        public void ModifyKdInfo()
        {
            ObjectGetter.GetPresenter<IModifyKdInfoPresenter>().Start();
        }

        /// <summary>
        /// 已拆单面单号查询
        /// </summary>
        public void ShowLogisticsNoCount()
        {
            ObjectGetter.GetPresenter<ILogisticsNoCountPresenter>().Start(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 列表背景色标识设置：已打印订单的着色方式
        /// </summary>
        public void SetDGVBackColor()
        {
            using (SetDGVBackColorView view = new SetDGVBackColorView())
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    View.ColorPrintedRows(ToolServer.ConfigData.GetUserConfig("AppConfig", "DDDGVBackColor", "DGVBackColor", "ALL"));
                }
            }
        }

        /// <summary>
        /// 合并功能设置
        /// </summary>
        public void SetBillOrderUnite()
        {
            using (SetBillOrderUnitView view = new SetBillOrderUnitView())
            {
                view.ShowDialog();
            }
        }

        public void ShowExperessTransferSet()
        {
            ObjectGetter.GetPresenter<IExpressTransferSetPresenter>().Start();
        }

        /// <summary>
        /// 顺丰月结账号设置
        /// </summary>
        public void ShowSFSet()
        {
            ObjectGetter.GetPresenter<IAddKdInfoPresenter>().Start("SF");
        }

        /// <summary>
        /// 单号使用统计
        /// </summary>
        public void ShowWaybillCount()
        {
            ObjectGetter.GetPresenter<IWaybillCountPresenter>().Start(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 菜鸟物流云信息设置
        /// </summary>
        public void ShowTMSSetView()
        {
            ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>().showSetView();
        }

        /// <summary>
        /// 无拼多多店电子面单账号设置
        /// </summary>
        public void ShowNotPddSetView()
        {
            ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>().showNotPddSetView();
        }
        #endregion

        #region 选项
        /// <summary>
        /// 订单列表的状态框（OrderListStateEnum）
        /// </summary>
        public static IList<Bean> GetOrderStates()
        {
            return new List<Bean>
            {
                new Bean("所有订单", ((int)OrderListStateEnum.All).ToString()),
                new Bean("待发货订单", ((int)OrderListStateEnum.WaitSend).ToString()),
                new Bean("待付款订单", ((int)OrderListStateEnum.WaitPay).ToString()),
                new Bean("已发货订单", ((int)OrderListStateEnum.Sent).ToString()),
                new Bean("交易成功订单", ((int)OrderListStateEnum.Success).ToString()),
                new Bean("已取消订单", ((int)OrderListStateEnum.Cancel).ToString()),
                new Bean("已作废订单", ((int)OrderListStateEnum.Abandon).ToString())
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

        /// <summary>
        /// 下单时间（近n天）与付款时间（100+n）
        /// </summary>
        private static IList<Bean> GetAllOrderDayList()
        {
            return new List<Bean>
            {
                new Bean("所有下单时间", "-1"),
                new Bean("   近1天下单", "1"),
                new Bean("   近3天下单", "3"),
                new Bean("   近7天下单", "7"),
                new Bean("   近15天下单", "15"),
                new Bean("   近1天付款", "101"),
                new Bean("   近3天付款", "103"),
                new Bean("   近7天付款", "107"),
                new Bean("   近15天付款", "115")
            };
        }

        private static IList<Bean> GetAllRemarkColors()
        {
            List<Bean> colors = new List<Bean>();
            foreach (RemarkColorEnum color in Enum.GetValues(typeof(RemarkColorEnum)))
            {
                colors.Add(new Bean(color.ToString(), ((int)color).ToString()));
            }
            return colors;
        }
        #endregion
    }
}
