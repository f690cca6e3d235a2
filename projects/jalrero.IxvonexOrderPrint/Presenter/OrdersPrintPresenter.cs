// OrdersPrintPresenter: the print presenter of this tool (no part of this tool holds it; ShipTmpAndLogisticNoPresenter and the order list call it),
// written after the Kuaishou and C2M tools' (parts 222, 230) with the members their callers use here: the delivery-note, express-slip and
// combined print dialogs, the sender and printer choice, the waybill numbers of the chosen express-slip template, and the print through this
// tool's print services (grproLib).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using grproLib;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IPresenter;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : IOrdersPrintPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IPrintLogisticsBaseService _printLogisticsBaseService;
        private readonly IEncryptAndDecryptDataService _encryptAndDecryptDataService;

        public OrdersPrintPresenter(IOrderListService orderListService, IOrdersPrintDeliveryService ordersPrintDeliveryService,
            IPrintLogisticsBaseService printLogisticsBaseService, IEncryptAndDecryptDataService encryptAndDecryptDataService)
        {
            _orderListService = orderListService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _printLogisticsBaseService = printLogisticsBaseService;
            _encryptAndDecryptDataService = encryptAndDecryptDataService;
        }

        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get { return _shipTmpAndLogisticNoPresenter ?? (_shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>()); }
        }

        private IChooseSalerPresenter _chooseSalerPresenter;
        public IChooseSalerPresenter ChooseSalerPresenter
        {
            get { return _chooseSalerPresenter ?? (_chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>()); }
        }

        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;
        public IChoosePrinterAndTmpPresenter ChoosePrinterAndTmpPresenter
        {
            get { return _choosePrinterAndTmpPresenter ?? (_choosePrinterAndTmpPresenter = ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>()); }
        }

        /// <summary>
        /// 发货单打印窗体：选择发货人、打印机与发货单模板
        /// </summary>
        public void StartDeliveryView(IList<Bill_order> billOrderList)
        {
            DeliveryPrintView view = new DeliveryPrintView { Presenter = this };
            view.InitView(billOrderList);
            ChooseSalerPresenter.Start(view.ChooseSalerView1, GetShopIds(billOrderList));
            ChoosePrinterAndTmpPresenter.Start(view.ChoosePrinterAndTmpView1);
            view.ShowDialog();
        }

        /// <summary>
        /// 快递单打印窗体：选择发货人、快递单模板、打印机与运单号
        /// </summary>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            LogisticsSinglePrintView view = new LogisticsSinglePrintView { Presenter = this };
            view.InitView(billOrderList);
            ChooseSalerPresenter.Start(view.ChooseSalerView1, GetShopIds(billOrderList));
            ShipTmpAndLogisticNoPresenter.Start(view.ShipTmpAndLogisticNoView, true, false, false);
            view.ShowDialog();
        }

        /// <summary>
        /// 快递单+发货单打印窗体
        /// </summary>
        public void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            DeliveryAndLogisticsSinglePrintView view = new DeliveryAndLogisticsSinglePrintView { Presenter = this };
            view.InitView(billOrderList);
            ChooseSalerPresenter.Start(view.ChooseSalerView1, GetShopIds(billOrderList));
            ShipTmpAndLogisticNoPresenter.Start(view.ShipTmpAndLogisticNoView, true, false, false);
            ChoosePrinterAndTmpPresenter.Start(view.ChoosePrinterAndTmpView1);
            view.ShowDialog();
        }

        private static IList<int> GetShopIds(IList<Bill_order> billOrderList)
        {
            IList<int> shopIds = new List<int>();
            foreach (Bill_order order in billOrderList)
            {
                if (!shopIds.Contains(order.Shopid))
                {
                    shopIds.Add(order.Shopid);
                }
            }
            return shopIds;
        }

        /// <summary>
        /// 打印发货单：记下发货人，按打印单号分组（合并时收货人相同的订单一组），打印并记为已打印
        /// </summary>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            billOrderList = ChooseSalerPresenter.SaveOrder(billOrderList, false);
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);
            _ordersPrintDeliveryService.DeliveryPrinted(dicPrintNoAndOrderList, ChoosePrinterAndTmpPresenter.Printer, ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            billOrderList = ChooseSalerPresenter.SaveOrder(billOrderList, false);
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);
            _ordersPrintDeliveryService.DeliveryPrintedView(dicPrintNoAndOrderList, ChoosePrinterAndTmpPresenter.Printer, ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        /// <summary>
        /// 打印快递单：记下发货人，分配运单号（按模板自动生成或沿用订单的），打印，订单记为已打印；返回分配运单号的错误
        /// </summary>
        public string LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            billOrderList = ChooseSalerPresenter.SaveOrder(billOrderList, true);
            billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(billOrderList, false);
            string err;
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, true, out err);
            if (string.IsNullOrEmpty(err))
            {
                PrintLogistics(dicPrintNoAndOrderList, false);
            }
            return err;
        }

        /// <summary>
        /// 快递单预览：同打印，但运单号与打印状态不保存
        /// </summary>
        public string LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            billOrderList = ChooseSalerPresenter.SaveOrder(billOrderList, false);
            billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(billOrderList, false);
            string err;
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out err);
            if (string.IsNullOrEmpty(err))
            {
                PrintLogistics(dicPrintNoAndOrderList, true);
            }
            return err;
        }

        private void PrintLogistics(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, bool isView)
        {
            Sys_shipTemplate shipTemplate = ShipTmpAndLogisticNoPresenter.ShipTemplate;
            GridppReport report = new GridppReport();
            report.FetchRecord += () => _printLogisticsBaseService.ReportFetchRecord(report, dicPrintNoAndOrderList, shipTemplate);
            if (isView)
            {
                _printLogisticsBaseService.PrintView(report, ShipTmpAndLogisticNoPresenter.Printer, shipTemplate);
            }
            else
            {
                _printLogisticsBaseService.Print(report, ShipTmpAndLogisticNoPresenter.Printer, shipTemplate);
            }
        }

        private IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
        {
            get { return ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>(); }
        }

        /// <summary>
        /// 电子面单模板的快递单（同淘宝、C2M 工具）：记下发货人与快递公司、模板，由快递鸟电子面单接口取运单号，
        /// 取到的运单号写回订单并记一条 WD 分单记录；取号失败的订单不打印（其原因返回）。其余订单如淘宝工具的默认设置
        /// （云打印、非网点账号模板）交菜鸟打印组件打出（订单模块的 ICaiNiaoPrintSetService），非预览时记为已打印。
        /// </summary>
        public string LogisticsPrintedDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView)
        {
            billOrderList = ChooseSalerPresenter.SaveOrder(billOrderList, true);
            billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(billOrderList, true);
            string err;
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out err);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }
            Dictionary<string, IList<Bill_orders>> converted = new Dictionary<string, IList<Bill_orders>>();
            foreach (KeyValuePair<string, IList<Bill_order>> pair in dicPrintNoAndOrderList)
            {
                if (pair.Value.Count > 0)
                {
                    converted[pair.Key] = GetConvertOrder(pair.Value);
                }
            }
            KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, false, converted, SysHelper.CurrSysId, isView, false, null);
            string errors = string.Empty;
            Dictionary<string, IList<Bill_orders>> toPrint = new Dictionary<string, IList<Bill_orders>>();
            List<int> printedIds = new List<int>();
            foreach (KeyValuePair<string, IList<Bill_order>> pair in dicPrintNoAndOrderList)
            {
                IList<Bill_orders> results;
                if (!converted.TryGetValue(pair.Key, out results))
                {
                    continue;
                }
                List<Bill_orders> okOrders = new List<Bill_orders>();
                foreach (Bill_order order in pair.Value)
                {
                    Bill_orders printed = null;
                    foreach (Bill_orders result in results)
                    {
                        if (result.Ordercode == order.Ordercode)
                        {
                            order.Logisticsno = result.Logisticsno;
                            order.ShortAddress = result.ShortAddress;
                            order.PackageCenterName = result.PackageCenterName;
                            order.PackageCenterCode = result.PackageCenterCode;
                            order.ErrorMsg = result.ErrorMsg;
                            printed = result;
                        }
                    }
                    if (printed == null || !string.IsNullOrEmpty(order.ErrorMsg) || string.IsNullOrEmpty(order.Logisticsno))
                    {
                        errors += (string.IsNullOrEmpty(order.ErrorMsg) ? "订单" + order.Ordercode + "没有取到电子面单号" : order.ErrorMsg) + "\r\n";
                        continue;
                    }
                    // the print component takes the seller of the shop the order is printed for
                    if (printed.CN_ShopID == 0 && printed.PrintedShopId == 0)
                    {
                        printed.CN_ShopID = order.Shopid;
                    }
                    okOrders.Add(printed);
                    if (!isView)
                    {
                        if (_orderListService.GetSplitRecord(order.Ordercode, order.Logisticsno, "WD") == null)
                        {
                            _orderListService.InsertOrUpdate(new Bill_SplitRecord { OrderCode = order.Ordercode, WaybillCode = order.Logisticsno, PrintType = "WD", IsSinglePrinted = 1, CreateTime = DateTime.Now });
                        }
                        printedIds.Add(order.Id);
                    }
                }
                if (okOrders.Count > 0)
                {
                    toPrint[pair.Key] = okOrders;
                }
            }
            if (toPrint.Count > 0)
            {
                string message = string.Empty;
                ObjectGetter.GetService<ICaiNiaoPrintSetService>().CaiNiaoPrintNew(toPrint, !isView, ShipTmpAndLogisticNoPresenter.Printer, SysHelper.CurrSysId, ref message);
                if (!string.IsNullOrEmpty(message))
                {
                    return errors + message;
                }
                if (printedIds.Count > 0)
                {
                    _orderListService.SetLogistiscOrDeliveryPrintState(printedIds, true, true);
                }
            }
            return errors;
        }

        /// <summary>
        /// 获取新的电子面单号：每个运单号（同一运单号的订单只取一次）向快递鸟电子面单接口取新号，存入订单；返回失败的原因
        /// </summary>
        public string GetNewDzmdCodeLogic(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string result = string.Empty;
            List<string> logisticsNos = new List<string>();
            foreach (Bill_order bill in _encryptAndDecryptDataService.GetOrderListDecryptData(billOrderList, false))
            {
                if (!string.IsNullOrEmpty(bill.Logisticsno) && logisticsNos.Contains(bill.Logisticsno))
                {
                    continue;
                }
                logisticsNos.Add(bill.Logisticsno);
                if (string.IsNullOrEmpty(bill.Logisticsprinttmpname) || !ShipTmpAndLogisticNoPresenter.IsDzmd(bill.Logisticsprinttmpname))
                {
                    result += "订单" + bill.Ordercode + "没有使用电子面单模板打印过快递单；";
                    continue;
                }
                Bill_orders fBill = KdnWaybillCodeGetPresenter.GetNewDzmdCodeByKdn(GetConvertOrder(bill), SysHelper.CurrSysId);
                if (string.IsNullOrEmpty(fBill.ErrorMsg) && !string.IsNullOrEmpty(fBill.Logisticsno))
                {
                    bill.Logisticsno = fBill.Logisticsno;
                    bill.ShortAddress = fBill.ShortAddress;
                    bill.PackageCenterCode = fBill.PackageCenterCode;
                    bill.PackageCenterName = fBill.PackageCenterName;
                    bill.IsPackage = fBill.IsPackage;
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(new List<Bill_order> { bill });
                    updatedOrderList.Add(bill);
                }
                else
                {
                    result += fBill.ErrorMsg + "；";
                }
            }
            return result;
        }

        /// <summary>
        /// 订单模块（电子面单）所用的订单：取号、打印所需的字段
        /// </summary>
        private static IList<Bill_orders> GetConvertOrder(IList<Bill_order> billOrderList)
        {
            IList<Bill_orders> orders = new List<Bill_orders>();
            foreach (Bill_order bill_order in billOrderList)
            {
                orders.Add(GetConvertOrder(bill_order));
            }
            return orders;
        }

        private static Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            Bill_orders orderFilter = new Bill_orders();
            orderFilter.Id = bill_order.Id;
            orderFilter.Shopid = bill_order.Shopid;
            orderFilter.Ordercode = bill_order.Ordercode;
            orderFilter.Buyernick = bill_order.Buyernick;
            orderFilter.Buyername = bill_order.Buyername;
            orderFilter.Receivername = bill_order.Receivername;
            orderFilter.Receivermobile = bill_order.Receivermobile;
            orderFilter.Receiverphone = bill_order.Receiverphone;
            orderFilter.Receiverdistrict = bill_order.Receiverdistrict;
            orderFilter.Receiverdistrictid = bill_order.Receiverdistrictid;
            orderFilter.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            orderFilter.Deliveryaddressid = bill_order.Deliveryaddressid;
            orderFilter.Logisticscompanyid = bill_order.Logisticscompanyid;
            orderFilter.Logisticscompany = bill_order.Logisticscompany;
            orderFilter.Logisticsno = bill_order.Logisticsno;
            orderFilter.Logisticsprinter = bill_order.Logisticsprinter;
            orderFilter.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            orderFilter.Logisticsprinttime = bill_order.Logisticsprinttime;
            orderFilter.Islogisticsprinted = bill_order.Islogisticsprinted;
            orderFilter.Productname = bill_order.Productname;
            orderFilter.Nums = bill_order.Nums;
            orderFilter.Buyermessage = bill_order.Buyermessage;
            orderFilter.Orderremark = bill_order.Orderremark;
            orderFilter.IsPackage = bill_order.IsPackage;
            orderFilter.PrintedShopId = bill_order.PrintedShopId;
            orderFilter.ShortAddress = bill_order.ShortAddress;
            orderFilter.Tradetime = bill_order.Tradetime;
            orderFilter.PrintCount = bill_order.PrintCount;
            return orderFilter;
        }

        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        public string CheckSaler()
        {
            return ChooseSalerPresenter.Check();
        }

        public string CheckShipTmpAndLogisticNo()
        {
            return ShipTmpAndLogisticNoPresenter.Check();
        }

        public string CheckPrinterAndTmp()
        {
            return ChoosePrinterAndTmpPresenter.Check();
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        /// <summary>
        /// 检测打印组件（Tool/ORDERCOMMON/PrinterManager.dll）是否存在并可调用
        /// </summary>
        public bool CheckIsExit()
        {
            string file = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll";
            if (!File.Exists(file.Replace('\\', Path.DirectorySeparatorChar)))
            {
                return false;
            }
            try
            {
                IntPtr module = LoadLibrary(file);
                return module != IntPtr.Zero && GetProcAddress(module, "initPrinterManager") != IntPtr.Zero;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }
        }
    }
}
