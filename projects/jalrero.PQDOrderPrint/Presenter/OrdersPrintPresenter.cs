// OrdersPrintPresenter: the print presenter of this tool (no part of this tool holds it; the order list calls it), written after the Kuaishou
// and 1688 tools' (part 222, projects/jalrero.IxvonexOrderPrint) with the members its dialogs and the list use: the delivery-note, express-slip,
// combined and bill-of-loading dialogs, the sender, printer and template choice, the waybill numbering of a plain template (from its last
// number) and the e-waybill numbers of an e-waybill template (the e-waybill module's kdniao presenter), the print through OrdersPrintService
// (grproLib; e-waybills through the module's cainiao print), and the printed marks, print batch and split-waybill records kept on the orders.
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using jalrero.PQDOrderPrint.Common;
using jalrero.PQDOrderPrint.DbEntity;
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
    public class OrdersPrintPresenter : IOrdersPrintPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IOrdersPrintService _ordersPrintService;
        private readonly IManageDeleveryDao _manageDeleveryDao;
        private readonly IPrintSetDao _printSetDao;

        public OrdersPrintPresenter(IOrderListService orderListService, IOrdersPrintService ordersPrintService, IManageDeleveryDao manageDeleveryDao, IPrintSetDao printSetDao)
        {
            _orderListService = orderListService;
            _ordersPrintService = ordersPrintService;
            _manageDeleveryDao = manageDeleveryDao;
            _printSetDao = printSetDao;
        }

        private static Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService ShipTemplateService
        {
            get { return ObjectGetter.GetService<Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService>(); }
        }

        #region 打印窗体
        public void StartDeliveryView(IList<Bill_order> orders)
        {
            new OrdersPrintView(this, orders, OrdersPrintView.PrintKind.Delivery).ShowDialog();
        }

        public void StartLogisticsView(IList<Bill_order> orders, bool split)
        {
            new OrdersPrintView(this, orders, split ? OrdersPrintView.PrintKind.SplitLogistics : OrdersPrintView.PrintKind.Logistics).ShowDialog();
        }

        public void StartDeliveryAndLogisticsView(IList<Bill_order> orders)
        {
            new OrdersPrintView(this, orders, OrdersPrintView.PrintKind.DeliveryAndLogistics).ShowDialog();
        }

        public void StartBillOfLoadingView(IList<Bill_order> orders)
        {
            new OrdersPrintView(this, orders, OrdersPrintView.PrintKind.BillOfLoading).ShowDialog();
        }

        public IList<string> GetPrinters()
        {
            return _ordersPrintService.GetCurrentPrinters();
        }

        public IList<Sys_invoiceTmp> GetInvoiceTemplates()
        {
            return ObjectGetter.GetService<IInvoiceTemService>().GetAllInvoiceTem();
        }

        public IList<Sys_shipTemplate> GetShipTemplates()
        {
            return ShipTemplateService.GetAllShipTemplate(true);
        }

        public IList<Bill_deliveryAddress> GetDeliveryAddresses()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        public Bill_printSet GetPrintSet()
        {
            return _printSetDao.GetPrintSet();
        }

        /// <summary>
        /// 模板在该打印机上的下一个运单号（模板记下的最后一个运单号加一），没有记录时为空
        /// </summary>
        public string GetNextLogisticsNo(Sys_shipTemplate template, string printer)
        {
            Bill_logisticsNo last = ShipTemplateService.GetLogisticsNoByTemplateId(template.Id, printer);
            return last == null || string.IsNullOrEmpty(last.Curlogisticsno) ? string.Empty : LogisticsNoHelper.Next(last.Curlogisticsno, 1);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }
        #endregion

        #region 发货单、提货单
        /// <summary>
        /// 打印发货单：合并打印时收货人（姓名、手机、地址）相同的订单一个打印单号，否则每单一个；
        /// 打印后订单记下打印单号并记为发货单已打印（预览不记）
        /// </summary>
        public string DeliveryPrinted(IList<Bill_order> orders, string printer, string templateName, bool isUnite, bool isView)
        {
            Dictionary<string, IList<Bill_order>> groups = new Dictionary<string, IList<Bill_order>>();
            Dictionary<string, string> receiverNo = new Dictionary<string, string>();
            string printNo = ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
            foreach (Bill_order order in orders)
            {
                string receiver = order.Receivername + ";" + order.Receivermobile + ";" + order.Receiverstreetaddress;
                string no;
                if (!isUnite || !receiverNo.TryGetValue(receiver, out no))
                {
                    printNo = LogisticsNoHelper.Next(printNo, 1);
                    no = printNo;
                    receiverNo[receiver] = no;
                    groups[no] = new List<Bill_order>();
                }
                order.Deliveryprintno = no;
                groups[no].Add(order);
            }
            string error = _ordersPrintService.PrintDelivery(_ordersPrintService.GetDeliveryPrintData(groups), printer, templateName, isView);
            if (string.IsNullOrEmpty(error) && !isView)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", printNo);
                foreach (Bill_order order in orders)
                {
                    order.Isdeliveryprinted = 1;
                    order.Deliveryprinttime = DateTime.Now;
                }
                _orderListService.UpdateOrders(orders);
            }
            return error;
        }

        /// <summary>
        /// 打印提货单：所选订单的商品合计，打印后订单记为提货单已打印（预览不记）
        /// </summary>
        public string BillOfLoadingPrinted(IList<Bill_order> orders, string printer, string templateName, bool isView)
        {
            string error = _ordersPrintService.PrintDelivery(_ordersPrintService.GetBillOfLoadingPrintData(orders), printer, templateName, isView);
            if (string.IsNullOrEmpty(error) && !isView)
            {
                foreach (Bill_order order in orders)
                {
                    order.IsBillOfLoadingPrinted = 1;
                }
                _orderListService.UpdateOrders(orders);
            }
            return error;
        }
        #endregion

        #region 快递单
        /// <summary>
        /// 订单记下发货人、模板的快递公司、模板与打印机
        /// </summary>
        private void SetPrintInfo(IList<Bill_order> orders, Sys_shipTemplate template, string printer, int senderId)
        {
            foreach (Bill_order order in orders)
            {
                if (senderId > 0)
                {
                    order.Deliveryaddressid = senderId;
                }
                order.Logisticscompanyid = template.Shipcompanyid;
                order.Logisticscompany = template.Shipcompanyname;
                order.Logisticsprinttmpid = template.Id;
                order.Logisticsprinttmpname = template.ShipTemplateName;
                order.Logisticsprinter = printer;
            }
        }

        /// <summary>
        /// 打印快递单（普通模板）：给了起始运单号时依次编号（每单 copies 张，每张一个运单号，订单记第一个），否则用订单已有的运单号；
        /// 打印后订单记为快递单已打印并记下打印批次与序号，一单多张时记下这些运单号（已拆单面单号），模板记下最后一个运单号（预览都不记）
        /// </summary>
        public string LogisticsPrinted(IList<Bill_order> orders, Sys_shipTemplate template, string printer, int senderId, string firstLogisticsNo, int copies, bool isView)
        {
            copies = Math.Max(copies, 1);
            SetPrintInfo(orders, template, printer, senderId);
            string next = firstLogisticsNo;
            Dictionary<Bill_order, List<string>> numbers = new Dictionary<Bill_order, List<string>>();
            List<Bill_order> slips = new List<Bill_order>();
            foreach (Bill_order order in orders)
            {
                List<string> orderNumbers = new List<string>();
                for (int i = 0; i < copies; i++)
                {
                    if (!string.IsNullOrEmpty(firstLogisticsNo))
                    {
                        orderNumbers.Add(next);
                        next = LogisticsNoHelper.Next(next, 1);
                    }
                    else if (i == 0 && !string.IsNullOrEmpty(order.Logisticsno))
                    {
                        orderNumbers.Add(order.Logisticsno);
                    }
                    else
                    {
                        return "订单" + order.Ordercode + "没有运单号，请填写起始运单号";
                    }
                }
                numbers[order] = orderNumbers;
                order.Logisticsno = orderNumbers[0];
                foreach (string number in orderNumbers)
                {
                    Bill_order slip = (Bill_order)order.Clone();
                    slip.Logisticsno = number;
                    slips.Add(slip);
                }
            }
            Bill_deliveryAddress sender = senderId > 0 ? _manageDeleveryDao.GetDeliveryAddress(senderId) : null;
            string error = _ordersPrintService.PrintLogistics(_ordersPrintService.GetLogisticsPrintData(slips, sender), printer, template, isView);
            if (!string.IsNullOrEmpty(error) || isView)
            {
                return error;
            }
            string batch = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            int index = 0;
            foreach (Bill_order order in orders)
            {
                order.Islogisticsprinted = 1;
                order.Logisticsprinttime = DateTime.Now;
                order.PrintBatchTime = batch;
                order.PrintPageIndex = ++index;
                if (numbers[order].Count > 1)
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                    _orderListService.SaveLogisticsNoCount(new Bill_LogisticsNoCounts { OrderCode = order.Ordercode, LogisticsNo = string.Join(",", numbers[order].ToArray()), ShopId = order.Shopid, ShopName = shop == null ? string.Empty : shop.Name, Modifytime = DateTime.Now });
                }
            }
            _orderListService.UpdateOrders(orders);
            if (!string.IsNullOrEmpty(firstLogisticsNo))
            {
                Bill_logisticsNo last = ShipTemplateService.GetLogisticsNoByTemplateId(template.Id, printer) ?? new Bill_logisticsNo { Logisticstmpid = template.Id, Logisticstmpname = template.ShipTemplateName, Printers = printer, Autoadd = 1 };
                List<string> lastNumbers = numbers[orders[orders.Count - 1]];
                last.Curlogisticsno = lastNumbers[lastNumbers.Count - 1];
                last.Modifytime = DateTime.Now;
                ShipTemplateService.SaveShipTmpLogisticNo(last);
            }
            return string.Empty;
        }

        private IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
        {
            get { return ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>(); }
        }

        /// <summary>
        /// 打印快递单（电子面单模板，同阿里巴巴工具）：订单记下发货人与模板，由快递鸟电子面单接口取运单号（订单模块写回订单），取号失败的订单
        /// 不打印（返回其原因）；其余订单交订单模块的菜鸟打印组件打出，非预览时记为快递单已打印
        /// </summary>
        public string LogisticsPrintedDzmd(IList<Bill_order> orders, Sys_shipTemplate template, string printer, int senderId, bool isView)
        {
            SetPrintInfo(orders, template, printer, senderId);
            _orderListService.UpdateOrders(orders);
            Dictionary<string, IList<Bill_orders>> converted = new Dictionary<string, IList<Bill_orders>>();
            foreach (Bill_order order in orders)
            {
                converted[order.Ordercode] = new List<Bill_orders> { GetConvertOrder(order) };
            }
            KdnWaybillCodeGetPresenter.LogisticsPrintKdn(false, false, converted, SysHelper.CurrSysId, isView, false, null);
            string errors = string.Empty;
            Dictionary<string, IList<Bill_orders>> toPrint = new Dictionary<string, IList<Bill_orders>>();
            List<int> printedIds = new List<int>();
            foreach (Bill_order order in orders)
            {
                Bill_orders result = converted[order.Ordercode][0];
                if (!string.IsNullOrEmpty(result.ErrorMsg) || string.IsNullOrEmpty(result.Logisticsno))
                {
                    errors += (string.IsNullOrEmpty(result.ErrorMsg) ? "订单" + order.Ordercode + "没有取到电子面单号" : result.ErrorMsg) + "\r\n";
                    continue;
                }
                order.Logisticsno = result.Logisticsno;
                if (result.CN_ShopID == 0 && result.PrintedShopId == 0)
                {
                    result.CN_ShopID = order.Shopid;
                }
                toPrint[order.Ordercode] = new List<Bill_orders> { result };
                printedIds.Add(order.Id);
            }
            if (toPrint.Count > 0)
            {
                string message = string.Empty;
                ObjectGetter.GetService<ICaiNiaoPrintSetService>().CaiNiaoPrintNew(toPrint, !isView, printer, SysHelper.CurrSysId, ref message);
                if (!string.IsNullOrEmpty(message))
                {
                    return errors + message;
                }
                if (!isView)
                {
                    _orderListService.SetLogistiscOrDeliveryPrintState(printedIds, true, true);
                }
            }
            return errors;
        }

        /// <summary>
        /// 获取新的电子面单号：每单向快递鸟电子面单接口取新号并存入订单；返回失败的原因
        /// </summary>
        public string GetNewDzmdCode(IList<Bill_order> orders, ref IList<Bill_order> updatedOrders)
        {
            string result = string.Empty;
            foreach (Bill_order order in orders)
            {
                Bill_orders fresh = KdnWaybillCodeGetPresenter.GetNewDzmdCodeByKdn(GetConvertOrder(order), SysHelper.CurrSysId);
                if (string.IsNullOrEmpty(fresh.ErrorMsg) && !string.IsNullOrEmpty(fresh.Logisticsno))
                {
                    order.Logisticsno = fresh.Logisticsno;
                    order.ShortAddress = fresh.ShortAddress;
                    order.PackageCenterCode = fresh.PackageCenterCode;
                    order.PackageCenterName = fresh.PackageCenterName;
                    _orderListService.UpdateOrders(new List<Bill_order> { order });
                    updatedOrders.Add(order);
                }
                else
                {
                    result += (string.IsNullOrEmpty(fresh.ErrorMsg) ? "订单" + order.Ordercode + "没有取到电子面单号" : fresh.ErrorMsg) + "；";
                }
            }
            return result;
        }

        /// <summary>
        /// 回收电子面单号（快递鸟）：回收成功的订单清除运单号并记为快递单未打印；返回失败的原因
        /// </summary>
        public string Cancel(IList<Bill_order> orders, ref IList<Bill_order> updatedOrders)
        {
            string result = string.Empty;
            foreach (Bill_order order in orders)
            {
                string error = string.Empty;
                if (KdnWaybillCodeGetPresenter.KdWaybillCancel(GetConvertOrder(order), SysHelper.CurrSysId, ref error))
                {
                    order.Logisticsno = string.Empty;
                    order.Islogisticsprinted = 0;
                    _orderListService.UpdateOrders(new List<Bill_order> { order });
                    updatedOrders.Add(order);
                }
                else
                {
                    result += "订单" + order.Ordercode + "回收运单号失败" + (string.IsNullOrEmpty(error) ? string.Empty : "：" + error) + "；";
                }
            }
            return result;
        }

        /// <summary>
        /// 订单模块（电子面单）所用的订单：取号、打印所需的字段
        /// </summary>
        private static Bill_orders GetConvertOrder(Bill_order order)
        {
            Bill_orders converted = new Bill_orders();
            converted.Id = order.Id;
            converted.Shopid = order.Shopid;
            converted.Ordercode = order.Ordercode;
            converted.Buyernick = order.Buyernick;
            converted.Buyername = order.Buyername;
            converted.Receivername = order.Receivername;
            converted.Receivermobile = order.Receivermobile;
            converted.Receiverphone = order.Receiverphone;
            converted.Receiverdistrict = order.Receiverdistrict;
            converted.Receiverdistrictid = order.Receiverdistrictid;
            converted.Receiverstreetaddress = order.Receiverstreetaddress;
            converted.Deliveryaddressid = order.Deliveryaddressid;
            converted.Logisticscompanyid = order.Logisticscompanyid;
            converted.Logisticscompany = order.Logisticscompany;
            converted.Logisticsno = order.Logisticsno;
            converted.Logisticsprinter = order.Logisticsprinter;
            converted.Logisticsprinttmpname = order.Logisticsprinttmpname;
            converted.Islogisticsprinted = order.Islogisticsprinted;
            converted.Productname = order.Productname;
            converted.Nums = order.Nums;
            converted.Buyermessage = order.Buyermessage;
            converted.Orderremark = order.Orderremark;
            converted.PrintedShopId = order.PrintedShopId;
            converted.Tradetime = order.Tradetime;
            return converted;
        }
        #endregion
    }
}
