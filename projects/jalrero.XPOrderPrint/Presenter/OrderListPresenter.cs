// OrderListPresenter: the presenter of the tool's order list (no part of this tool holds it, nor the list), written after the Pinduoduo and
// Kuaishou tools' with the members the list calls: the Shopee shops (sysId 45) with 添加网店, the orders of the tool's OrderListService, the
// download (the download service its registers name "Pinduoduo"), and the jobs of the presenters its registers name: 修改备注
// (BatchEditSellerNotePresenter), 打印信息 (BatchEditPrintInfoPresenter), 发货人 (ChooseSalerPresenter), 排序设置
// (BillOrderSortSettingPresenter), 发货 (BatchSendItemPresenter) and 打印面单 (OrdersPrintPresenter, the single print dialog).
using System.Collections.Generic;
using jalrero.XPOrderPrint.Common;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.DbEntity.Enum;
using jalrero.XPOrderPrint.DbEntity.ViewEntity;
using jalrero.XPOrderPrint.IPresenter;
using jalrero.XPOrderPrint.IService;
using jalrero.XPOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.Presenter
{
    public class OrderListPresenter : IOrderListPresenter
    {
        /// <summary>虾皮的平台编号（sys_sysInfo 45）</summary>
        private const int XPSysId = 45;

        private readonly IOrderListService _orderListService;
        private OrderListView _orderListView;

        public OrderListPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        public OrderListView View
        {
            get
            {
                if (_orderListView == null)
                {
                    _orderListView = new OrderListView();
                    _orderListView.Presenter = this;
                }
                return _orderListView;
            }
        }

        /// <summary>
        /// 显示订单列表
        /// </summary>
        public void Start()
        {
            CommonData.ToolView.DisplayView(View);
            View.InitView();
        }

        public void Dispose()
        {
            if (_orderListView != null)
            {
                _orderListView.Dispose();
                _orderListView = null;
            }
        }

        /// <summary>
        /// 虾皮网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShops()
        {
            IList<BeanWithImg> shops = ToolServer.ShopData.GetShopBeanImgsBySys(XPSysId);
            shops.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shops;
        }

        /// <summary>
        /// 添加虾皮网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(XPSysId);
        }

        public IList<Bill_order> GetOrderList(int shopId, int state)
        {
            return _orderListService.GetOrderList(shopId, state);
        }

        /// <summary>
        /// 下载订单（按订单编号、待发货、下单时间内的状态或修改时间）
        /// </summary>
        public DownloadMessage DownloadOrder(OrderConditionEntity orderConditionEntity)
        {
            IDownloadBaseService service = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.Pinduoduo.ToString());
            service.ToolCode = CommonData.ToolCode;
            return service.GetOrderTotalResults(orderConditionEntity);
        }

        public bool EditSellerNote(IList<int> orderIds)
        {
            IList<Bill_order> orders;
            return ObjectGetter.GetPresenter<IBatchEditSellerNotePresenter>().Start(orderIds, out orders) == System.Windows.Forms.DialogResult.OK;
        }

        public bool EditPrintInfo(IList<int> orderIds)
        {
            IList<Bill_order> orders;
            return ObjectGetter.GetPresenter<IBatchEditPrintInfoPresenter>().Start(orderIds, out orders) == System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 把默认发货人设到所选订单上（返回提示）
        /// </summary>
        public string SetSaler(IList<int> orderIds)
        {
            IChooseSalerPresenter presenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>();
            Bill_deliveryAddress address = presenter.GetDefaultAddress();
            if (address == null)
            {
                return "没有默认发货人，请先设置默认发货人！";
            }
            presenter.SaveOrder(_orderListService.GetOrders(orderIds), true);
            return "已将发货人（" + address.Contact + "）设置到" + orderIds.Count + "个订单";
        }

        public bool SortSetting()
        {
            return ObjectGetter.GetPresenter<IBillOrderSortSettingPresenter>().Start() == System.Windows.Forms.DialogResult.OK;
        }

        public string SendItem(IList<int> orderIds)
        {
            return ObjectGetter.GetPresenter<IBatchSendItemPresenter>().SendItem(_orderListService.GetOrders(orderIds));
        }

        public void PrintWaybill(IList<int> orderIds)
        {
            ObjectGetter.GetPresenter<IOrdersPrintPresenter>().Start(_orderListService.GetOrders(orderIds));
        }
    }
}
