// OrdersPrintPresenter: the half of the print presenter that part 162 does not hold (its JD express half stands there); no part of this tool
// holds this one. Written after the Kuaishou tool's (part 222) with the members its JD half and this tool's list call: the express-slip print
// dialog (single printer, with the delivery note when asked), the express-slip print and preview, the delivery-note print, and the views and
// presenters the JD half uses.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter
    {
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IOrderListService _orderListService;
        private readonly IInvoiceTemService _invoiceTemService;
        private readonly IPrintSetService _printSetService;

        private LogisticsSinglePrintView _logisticsSinglePrintView;
        private DeliveryAndLogisticsSinglePrintView _deliveryAndLogisticsSinglePrintView;
        private JDProvinceNoDeleveryView _jdProvinceNoDeleveryView;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IEditMerchantCodePresenter _editMerchantCodePresenter;

        public OrdersPrintPresenter(IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService, IOrdersPrintDeliveryService ordersPrintDeliveryService,
            IManageDeleveryService manageDeleveryService, IOrderListService orderListService, IInvoiceTemService invoiceTemService, IPrintSetService printSetService)
        {
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _manageDeleveryService = manageDeleveryService;
            _orderListService = orderListService;
            _invoiceTemService = invoiceTemService;
            _printSetService = printSetService;
        }

        public LogisticsSinglePrintView LogisticsSinglePrintView
        {
            get
            {
                if (_logisticsSinglePrintView == null)
                {
                    _logisticsSinglePrintView = new LogisticsSinglePrintView();
                    _logisticsSinglePrintView.Presenter = this;
                }
                return _logisticsSinglePrintView;
            }
        }

        public DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView
        {
            get
            {
                if (_deliveryAndLogisticsSinglePrintView == null)
                {
                    _deliveryAndLogisticsSinglePrintView = new DeliveryAndLogisticsSinglePrintView();
                    _deliveryAndLogisticsSinglePrintView.Presenter = this;
                }
                return _deliveryAndLogisticsSinglePrintView;
            }
        }

        public JDProvinceNoDeleveryView JdProvinceNoDeleveryView
        {
            get { return _jdProvinceNoDeleveryView ?? (_jdProvinceNoDeleveryView = new JDProvinceNoDeleveryView()); }
        }

        public IChooseSalerPresenter _ChooseSalerPresenter
        {
            get { return _chooseSalerPresenter ?? (_chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>()); }
        }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get { return _shipTmpAndLogisticNoPresenter ?? (_shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>()); }
        }

        public IEditMerchantCodePresenter EditMerchantCodePresenter
        {
            get { return _editMerchantCodePresenter ?? (_editMerchantCodePresenter = ObjectGetter.GetPresenter<IEditMerchantCodePresenter>()); }
        }

        /// <summary>
        /// 打印快递单：发货人、快递单模板和运单号、打印机
        /// </summary>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            LogisticsSinglePrintView.InitView(billOrderList);
            _ChooseSalerPresenter.Start(LogisticsSinglePrintView.ChooseSalerView1, ShopIds(billOrderList));
            ShipTmpAndLogisticNoPresenter.Start(LogisticsSinglePrintView.ShipTmpAndLogisticNoView);
            LogisticsSinglePrintView.ShowDialog();
        }

        /// <summary>
        /// 打印快递单和发货单：另选发货单模板
        /// </summary>
        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsSinglePrintView.InitView(billOrderList);
            _ChooseSalerPresenter.Start(DeliveryAndLogisticsSinglePrintView.ChooseSalerView1, ShopIds(billOrderList));
            ShipTmpAndLogisticNoPresenter.Start(DeliveryAndLogisticsSinglePrintView.ShipTmpAndLogisticNoView);
            DeliveryAndLogisticsSinglePrintView.ShowDialog();
        }

        private static IList<int> ShopIds(IList<Bill_order> billOrderList)
        {
            IList<int> shopidlist = new List<int>();
            foreach (Bill_order order in billOrderList)
            {
                if (!shopidlist.Contains(order.Shopid))
                {
                    shopidlist.Add(order.Shopid);
                }
            }
            return shopidlist;
        }

        /// <summary>
        /// 打印快递单：保存发货人，分配运单号并保存，再打印；分配失败时提示
        /// </summary>
        public void LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);
            string err;
            Dictionary<string, IList<Bill_order>> shopLogisticNoList = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, true, out err);
            if (string.IsNullOrEmpty(err))
            {
                string shipRequest = string.Empty;
                _ordersPrintLogisticsSingleService.LogisticsPrinted(shopLogisticNoList, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref shipRequest);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(err);
            }
        }

        /// <summary>
        /// 预览快递单：运单号只显示、不保存
        /// </summary>
        public void LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            string msg;
            Dictionary<string, IList<Bill_order>> dataSource = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out msg);
            if (string.IsNullOrEmpty(msg))
            {
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(dataSource);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(dataSource);
                }
                string strErrorMsg = string.Empty;
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dataSource, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref strErrorMsg);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(msg);
            }
        }

        /// <summary>
        /// 打印发货单：按发货单号分组（合并时同一收货人一张，已打印的保留其单号），打印（或预览）后记为已打印发货单
        /// </summary>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite, string printer, string invoiceTmpName, bool isView)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.GroupByPrintNo(billOrderList, isUnite);
            if (isView)
            {
                _ordersPrintDeliveryService.DeliveryPrintedView(dicPrintNoAndOrderList, printer, invoiceTmpName);
                return;
            }
            _ordersPrintDeliveryService.DeliveryPrinted(dicPrintNoAndOrderList, printer, invoiceTmpName);
            foreach (Bill_order order in billOrderList)
            {
                order.Isdeliveryprinted = 1;
                order.Deliveryprinttime = System.DateTime.Now;
                _orderListService.SaveOrder(order);
            }
        }

        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _invoiceTemService.GetAllInvoiceTem();
        }

        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 订单转为电子面单打印的订单
        /// </summary>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            Bill_orders bill_orders = new Bill_orders();
            bill_orders.Id = bill_order.Id;
            bill_orders.Shopid = bill_order.Shopid;
            bill_orders.Buyernick = bill_order.Buyernick;
            bill_orders.Buyername = bill_order.Buyername;
            bill_orders.Receiverdistrictid = bill_order.Receiverdistrictid;
            bill_orders.Deliveryaddressid = bill_order.Deliveryaddressid;
            bill_orders.Receivermobile = bill_order.Receivermobile;
            bill_orders.Receiverphone = bill_order.Receiverphone;
            bill_orders.Logisticscompanyid = bill_order.Logisticscompanyid;
            bill_orders.Logisticscompany = bill_order.Logisticscompany;
            bill_orders.Logisticsno = bill_order.Logisticsno;
            bill_orders.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            bill_orders.Receivername = bill_order.Receivername;
            bill_orders.Ordercode = bill_order.Ordercode;
            bill_orders.Islogisticsprinted = bill_order.Islogisticsprinted;
            bill_orders.Productname = bill_order.Productname;
            bill_orders.Logisticsprinter = bill_order.Logisticsprinter;
            bill_orders.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            bill_orders.Nums = bill_order.Nums;
            bill_orders.Buyermessage = bill_order.Buyermessage;
            bill_orders.Orderremark = bill_order.Orderremark;
            bill_orders.Receiverdistrict = bill_order.Receiverdistrict;
            bill_orders.IsPackage = bill_order.IsPackage;
            bill_orders.PrintedShopId = bill_order.PrintedShopId;
            bill_orders.ShortAddress = bill_order.ShortAddress;
            bill_orders.Tradetime = bill_order.Tradetime;
            bill_orders.PrintCount = bill_order.PrintCount;
            bill_orders.Payment = bill_order.Payment;
            return bill_orders;
        }

        public void Dispose()
        {
        }
    }
}
