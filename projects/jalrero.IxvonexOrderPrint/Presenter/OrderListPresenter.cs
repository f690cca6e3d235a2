// OrderListPresenter: the order list presenter that StartOrderPrintPresenter starts (no part of this tool holds it), written after the Kuaishou
// and Taobao tools' (parts 222, 164) with the members this tool's OrderListView calls: it shows the list in the tool's tab, fills its boxes,
// searches, loads and saves an order's detail, and hands each button's job to its presenter or service.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity.Enum;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IPresenter;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.Presenter
{
    public class OrderListPresenter : IOrderListPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IPrintSetService _printSetService;
        private OrderListView _orderListView;

        public OrderListPresenter(IOrderListService orderListService, IPrintSetService printSetService)
        {
            _orderListService = orderListService;
            _printSetService = printSetService;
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

        private IPrintSetPresenter PrintSetPresenter
        {
            get { return ObjectGetter.GetPresenter<IPrintSetPresenter>(); }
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
            View.InitcmbEvolateImage(GetAllRemarkColors());
            View.SearchData();
        }

        private object DeleteOrder(params object[] parms)
        {
            _orderListService.DelOrder();
            return true;
        }

        public IList<Sys_shop> GetAllShop()
        {
            return _orderListService.GetAllShop();
        }

        /// <summary>
        /// 加载订单详情
        /// </summary>
        public void LoadOrderDetails(int orderId)
        {
            View.LoadOrderAndProductDetails(_orderListService.GetOrderDetailInfoByOrderId(orderId));
        }

        /// <summary>
        /// 保存订单详情（备注、旗帜、收货信息、运单号），备注只存在本地
        /// </summary>
        public bool SaveOrderDetail(Bill_order billOrder)
        {
            return _orderListService.SaveOrderDetail(billOrder) != null;
        }

        /// <summary>
        /// 查询订单列表：待发货订单中收货人相同的订单记为可合并
        /// </summary>
        public void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity)
        {
            OrderGridColumnAndDataEntity entity = ExcuteUseProgessBar.Excute("查询", SearchColumnsAndData, searchEntity) as OrderGridColumnAndDataEntity;
            OrderGridColumnAndDataEntity unite = ExcuteUseProgessBar.Excute("分拣合并订单", SearchUniteBillOrderList, searchEntity.shopId) as OrderGridColumnAndDataEntity;
            View.SetUniteView(GetUniteBillorderList(unite == null ? null : unite.billOrderList), false);
            View.LoadOrderListGridColumns(entity.billGridColumnList, entity.billColumnList);
            View.LoadOrderListGridData(entity.billOrderList);
        }

        private object SearchColumnsAndData(params object[] parms)
        {
            return _orderListService.GetOrderListColumnAndData(parms[0] as OrderListSearchConditionEntity);
        }

        private object SearchUniteBillOrderList(params object[] parms)
        {
            return _orderListService.GetUniteBillorderList(DataConvert.ToInt(parms[0]));
        }

        /// <summary>
        /// 收货人、手机、地址都相同的订单：键 "收货人;手机;地址"，值为以 ; 连接的订单编号
        /// </summary>
        private Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList)
        {
            Dictionary<string, string> uniteGroup = new Dictionary<string, string>();
            if (orderList != null)
            {
                foreach (Bill_order item in orderList)
                {
                    string key = item.Receivername + ";" + item.Receivermobile + ";" + item.Buyeraddress;
                    if (uniteGroup.ContainsKey(key))
                    {
                        uniteGroup[key] = uniteGroup[key] + ";" + item.Ordercode;
                    }
                    else
                    {
                        uniteGroup.Add(key, item.Ordercode);
                    }
                }
            }
            return uniteGroup;
        }

        public int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount)
        {
            return _orderListService.GetTotalPageCount(searchEntity, out orderCount);
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _orderListService.GetOrderListByOrderCodes(orderCodes);
        }

        public Bill_order GetBillOrder(string orderCode)
        {
            IList<Bill_order> orders = _orderListService.GetOrderListByOrderCodes(new List<string> { orderCode });
            return orders != null && orders.Count > 0 ? orders[0] : null;
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _orderListService.GetOrderProductListByOrderCode(orderCode);
        }

        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, bool isCheckRefund, string scenes, ref IList<Bill_order> sendList)
        {
            return _orderListService.GetAfterSaleOrders(orderList, isCheckRefund, scenes, ref sendList);
        }

        /// <summary>
        /// 询问是否合并打印
        /// </summary>
        public DialogResult ShowUniteMessage(string message, bool unite)
        {
            return XtraMessageBox.Show(message, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK ? DialogResult.OK : DialogResult.No;
        }

        /// <summary>
        /// 打印前提示：所选订单有买家留言或卖家备注
        /// </summary>
        public void showBuyerMessage()
        {
            new BuyerMessageView { Presenter = this }.ShowDialog();
        }

        public void SetBuyerMessage(bool showMessage)
        {
            ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", showMessage.ToString().ToLower());
        }

        public void PrintDelivery(IList<Bill_order> selectedOrders)
        {
            OrdersPrintPresenter.StartDeliveryView(selectedOrders);
        }

        /// <summary>
        /// 打印快递单：没有打印设置时先打开打印设置
        /// </summary>
        public void PrintLogistics(IList<Bill_order> selectedOrders)
        {
            if (_printSetService.GetPrintSet() == null)
            {
                PrintSetPresenter.Start();
            }
            if (_printSetService.GetPrintSet() != null)
            {
                OrdersPrintPresenter.StartLogisticsSingleView(selectedOrders);
            }
        }

        public void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders)
        {
            if (_printSetService.GetPrintSet() == null)
            {
                PrintSetPresenter.Start();
            }
            if (_printSetService.GetPrintSet() != null)
            {
                OrdersPrintPresenter.StartDeliveryAndLogisticsSingleView(selectedOrders);
            }
        }

        /// <summary>
        /// 电子面单：为所选订单取新的电子面单号
        /// </summary>
        public void GetNewDzmdCode(IList<Bill_order> billOrderList)
        {
            IList<Bill_order> updated = new List<Bill_order>();
            string message = OrdersPrintPresenter.GetNewDzmdCodeLogic(billOrderList, ref updated);
            if (updated.Count > 0)
            {
                List<string> codes = new List<string>();
                foreach (Bill_order order in updated)
                {
                    codes.Add(order.Ordercode);
                }
                View.BatchEditRefresh(_orderListService.GetOrderListByOrderCodes(codes));
            }
            XtraMessageBox.Show(string.IsNullOrEmpty(message) ? "获取电子面单号成功" + updated.Count + "个" : message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void OnDownloadOrder()
        {
            ObjectGetter.GetPresenter<IDownloadOfOrderDetailPresenter>().Start();
            View.SearchData();
        }

        public void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList)
        {
            ObjectGetter.GetPresenter<IBatchSendItemPresenter>().Start(cannotSendCount, orderList);
            View.SearchData();
        }

        public void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList)
        {
            ObjectGetter.GetPresenter<IBatchTradeRatePresenter>().Start(cannotTradeRateCount, orderIdList);
            View.SearchData();
        }

        public void ShowExportView(IList<int> exportOrderIdList)
        {
            ObjectGetter.GetPresenter<IExportOrderPresenter>().Start(exportOrderIdList);
        }

        /// <summary>
        /// 删除所选订单（连同其商品）
        /// </summary>
        public void OnBatchDeleteOrder(IList<int> codeList)
        {
            if (XtraMessageBox.Show("确定删除选中的" + codeList.Count + "个订单吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            ObjectGetter.GetDao<IBatchDeleteOrderDao>().Delete(codeList);
            View.BatchDeleteRefresh(codeList);
        }

        public void OnPrintSet()
        {
            PrintSetPresenter.Start();
        }

        public void OnManageDelevery()
        {
            ObjectGetter.GetPresenter<IManageDeleveryPresenter>().Start();
        }

        public void OnInvoiceTmpManage()
        {
            ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>().Start();
        }

        public void OnManageShortTitle()
        {
            ObjectGetter.GetPresenter<IManageShortTitlePresenter>().Start();
        }

        public void OnColumnShowSetting()
        {
            if (ObjectGetter.GetPresenter<IColumnShowsSetPresenter>().Start())
            {
                View.SearchData();
            }
        }

        /// <summary>
        /// 电子面单设置（开通电子面单的快递公司与网点）
        /// </summary>
        public void CanDzmdManage()
        {
            ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>().Start(0);
        }

        /// <summary>
        /// 快递账号（快递鸟电子面单所用的快递公司账号）
        /// </summary>
        public void ModifyKdInfo()
        {
            ObjectGetter.GetPresenter<IModifyKdInfoPresenter>().Start();
        }

        private static IList<Bean> GetOrderStates()
        {
            return new List<Bean>
            {
                new Bean("所有订单", "-1"),
                new Bean("待发货订单", "0"),
                new Bean("待付款订单", "1"),
                new Bean("已发货订单", "2"),
                new Bean("退款中订单", "3"),
                new Bean("待评价订单", "4"),
                new Bean("已作废订单", "5")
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
                new Bean("所有付款时间", "-2"),
                new Bean("   近1天付款", "2"),
                new Bean("   近3天付款", "6"),
                new Bean("   近7天付款", "14"),
                new Bean("   近15天付款", "30")
            };
        }

        /// <summary>
        /// 备注旗帜（RemarkColorEnum 的颜色）
        /// </summary>
        private static IList<Bean> GetAllRemarkColors()
        {
            return new List<Bean>
            {
                new Bean("灰色", ((int)RemarkColorEnum.灰色).ToString()),
                new Bean("红色", ((int)RemarkColorEnum.红色).ToString()),
                new Bean("黄色", ((int)RemarkColorEnum.黄色).ToString()),
                new Bean("绿色", ((int)RemarkColorEnum.绿色).ToString()),
                new Bean("蓝色", ((int)RemarkColorEnum.蓝色).ToString()),
                new Bean("紫色", ((int)RemarkColorEnum.紫色).ToString())
            };
        }
    }
}
