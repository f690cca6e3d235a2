// OrdersPrintPresenter: the print presenter of this tool (no part of this tool holds it; the order list calls it), written after the Kuaishou
// tool's (part 222) and the 1688 tool's written one with the members their callers use here: the delivery-note, express-slip and combined
// print dialogs, the sender and printer choice, the waybill numbers of the chosen express-slip template and the express-slip print through
// this tool's OrdersPrintLogisticsSingleService (part 252), the delivery notes through its OrdersPrintDeliveryService (grproLib), e-waybill
// numbers from kdniao through the e-waybill module (counted in its waybill count as the Pinduoduo tool does), the module's split print, and
// the recycling of e-waybill numbers.
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.DDOrderPrint.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IPresenter;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDOrderPrint.Presenter
{
    public class OrdersPrintPresenter : IOrdersPrintPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;

        public OrdersPrintPresenter(IOrderListService orderListService, IOrdersPrintDeliveryService ordersPrintDeliveryService, IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService)
        {
            _orderListService = orderListService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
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

        private IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
        {
            get { return ObjectGetter.GetPresenter<IKdnWaybillCodeGetPresenter>(); }
        }

        #region 打印窗体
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

        /// <summary>
        /// 打印多个运单号（拆单）：订单模块的拆单打印窗体
        /// </summary>
        public void StartSplitLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            ObjectGetter.GetPresenter<ILogisticsSplitSinglePrintPresenter>().InitView(billOrderList.Select(ConvertOrder).ToList());
        }

        private static IList<int> GetShopIds(IList<Bill_order> billOrderList)
        {
            return billOrderList.Select(o => o.Shopid).Distinct().ToList();
        }
        #endregion

        #region 发货单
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
        #endregion

        #region 快递单
        /// <summary>
        /// 打印快递单：记下发货人，分配运单号（按模板自动生成或沿用订单的），记下打印批次与序号，打印，订单记为已打印；返回错误
        /// </summary>
        public string LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            billOrderList = ChooseSalerPresenter.SaveOrder(billOrderList, true);
            string err;
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, true, out err);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }
            SavePrintBatch(dicPrintNoAndOrderList);
            string message = string.Empty;
            _ordersPrintLogisticsSingleService.LogisticsPrinted(dicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref message);
            return message;
        }

        /// <summary>
        /// 快递单预览：同打印，但运单号与打印状态不保存
        /// </summary>
        public string LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            billOrderList = ChooseSalerPresenter.SaveOrder(billOrderList, false);
            string err;
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out err);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }
            string message = string.Empty;
            _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref message);
            return message;
        }

        /// <summary>
        /// 打印批次（打印时间）与每组的序号（漏单查询按它们找订单）
        /// </summary>
        private void SavePrintBatch(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            string batch = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            int index = 0;
            List<Bill_order> orders = new List<Bill_order>();
            foreach (IList<Bill_order> group in dicPrintNoAndOrderList.Values)
            {
                index++;
                foreach (Bill_order order in group)
                {
                    order.PrintBatchTime = batch;
                    order.PrintPageIndex = index;
                    orders.Add(order);
                }
            }
            _orderListService.UpdateOrders(orders);
        }

        /// <summary>
        /// 电子面单模板的快递单：记下发货人与快递公司、模板，由快递鸟电子面单接口取运单号，取到的写回订单并计入单号使用统计；
        /// 取号失败的订单不打印（其原因返回）。其余订单交菜鸟打印组件打出，非预览时记为已打印。
        /// </summary>
        public string LogisticsPrintedDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView)
        {
            billOrderList = ChooseSalerPresenter.SaveOrder(billOrderList, true);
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
                    converted[pair.Key] = pair.Value.Select(ConvertOrder).ToList();
                }
            }
            KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, false, converted, SysHelper.CurrSysId, isView, false, null);
            string errors = string.Empty;
            Dictionary<string, IList<Bill_orders>> toPrint = new Dictionary<string, IList<Bill_orders>>();
            List<Bill_order> printed = new List<Bill_order>();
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
                    Bill_orders result = results.FirstOrDefault(r => r.Ordercode == order.Ordercode);
                    if (result == null || !string.IsNullOrEmpty(result.ErrorMsg) || string.IsNullOrEmpty(result.Logisticsno))
                    {
                        errors += (result == null || string.IsNullOrEmpty(result.ErrorMsg) ? "订单" + order.Ordercode + "没有取到电子面单号" : result.ErrorMsg) + "\r\n";
                        continue;
                    }
                    order.Logisticsno = result.Logisticsno;
                    order.ShortAddress = result.ShortAddress;
                    order.PackageCenterName = result.PackageCenterName;
                    order.PackageCenterCode = result.PackageCenterCode;
                    if (result.CN_ShopID == 0 && result.PrintedShopId == 0)
                    {
                        result.CN_ShopID = order.Shopid;
                    }
                    okOrders.Add(result);
                    printed.Add(order);
                }
                if (okOrders.Count > 0)
                {
                    toPrint[pair.Key] = okOrders;
                }
            }
            if (toPrint.Count == 0)
            {
                return errors;
            }
            string message = string.Empty;
            ObjectGetter.GetService<ICaiNiaoPrintSetService>().CaiNiaoPrintNew(toPrint, !isView, ShipTmpAndLogisticNoPresenter.Printer, SysHelper.CurrSysId, ref message);
            if (!string.IsNullOrEmpty(message))
            {
                return errors + message;
            }
            if (!isView)
            {
                foreach (Bill_order order in printed)
                {
                    order.Islogisticsprinted = 1;
                    order.Logisticsprinttime = DateTime.Now;
                    SaveWaybillCountRecord(order, 1);
                }
                _orderListService.UpdateOrders(printed);
            }
            return errors;
        }

        /// <summary>
        /// 电子面单号的使用统计（单号使用统计）：每个单号每种操作记一次（1 取号打印，2 回收）
        /// </summary>
        private void SaveWaybillCountRecord(Bill_order order, int operationType)
        {
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoCount", "13IsOpenCount", "true") != "true"
                || _ordersPrintLogisticsSingleService.GetWaybillCount("jalrero" + order.Logisticsno, operationType, ""))
            {
                return;
            }
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _ordersPrintLogisticsSingleService.SaveWaybillCount(new Bill_waybillCount
            {
                OrderCode = order.Ordercode,
                LogiscticsNo = "jalrero" + order.Logisticsno,
                ShipCompanyId = order.Logisticscompanyid,
                ShipCompanyName = order.Logisticscompany,
                SysId = SysHelper.CurrSysId,
                OperationType = operationType,
                OperationTime = now,
                SourceFrom = "当当订单",
                CreateTime = now,
                ModifyTime = now
            });
        }
        #endregion

        #region 电子面单号
        /// <summary>
        /// 获取新的电子面单号：每个运单号（同一运单号的订单只取一次）向快递鸟电子面单接口取新号，存入订单；返回失败的原因
        /// </summary>
        public string GetNewDzmdCodeLogic(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string result = string.Empty;
            List<string> logisticsNos = new List<string>();
            foreach (Bill_order bill in billOrderList)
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
                Bill_orders fBill = KdnWaybillCodeGetPresenter.GetNewDzmdCodeByKdn(ConvertOrder(bill), SysHelper.CurrSysId);
                if (string.IsNullOrEmpty(fBill.ErrorMsg) && !string.IsNullOrEmpty(fBill.Logisticsno))
                {
                    bill.Logisticsno = fBill.Logisticsno;
                    bill.ShortAddress = fBill.ShortAddress;
                    bill.PackageCenterCode = fBill.PackageCenterCode;
                    bill.PackageCenterName = fBill.PackageCenterName;
                    _orderListService.UpdateOrders(new List<Bill_order> { bill });
                    SaveWaybillCountRecord(bill, 1);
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
        /// 回收电子面单号：PDD 为无拼多多店的拼多多电子面单，CN 为菜鸟，KDN 为快递鸟（网点）；回收成功的订单清空运单号并记为快递单未打印
        /// </summary>
        public string CancelWaybill(IList<Bill_order> billOrderList, string kind, ref IList<Bill_order> updatedOrderList)
        {
            string result = string.Empty;
            foreach (Bill_order bill in billOrderList)
            {
                string error = string.Empty;
                switch (kind)
                {
                    case "PDD":
                        error = ObjectGetter.GetPresenter<IPddWaybillCodeGetPresenter>().NotPddWaybillDiscard(bill.Logisticsno, bill.Logisticscompanyid);
                        break;
                    case "CN":
                        error = ObjectGetter.GetPresenter<ICNWaybillCodeGetPresenter>().CancelPrintedOrder(bill.Logisticsno, bill.Logisticscompanyid);
                        break;
                    default:
                        if (!KdnWaybillCodeGetPresenter.KdWaybillCancel(ConvertOrder(bill), SysHelper.CurrSysId, ref error) && string.IsNullOrEmpty(error))
                        {
                            error = "运单号" + bill.Logisticsno + "回收失败";
                        }
                        break;
                }
                if (!string.IsNullOrEmpty(error))
                {
                    result += "订单" + bill.Ordercode + "：" + error + "；";
                    continue;
                }
                SaveWaybillCountRecord(bill, 2);
                bill.Logisticsno = string.Empty;
                bill.Islogisticsprinted = 0;
                _orderListService.UpdateOrders(new List<Bill_order> { bill });
                updatedOrderList.Add(bill);
            }
            return result;
        }

        /// <summary>
        /// 生成百世订单号（同其他订单工具的：不生成，返回空）
        /// </summary>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// 订单模块（电子面单、短信、拆单）所用的订单：取号、打印所需的字段
        /// </summary>
        public Bill_orders ConvertOrder(Bill_order bill_order)
        {
            Bill_orders order = new Bill_orders();
            order.Id = bill_order.Id;
            order.Shopid = bill_order.Shopid;
            order.Ordercode = bill_order.Ordercode;
            order.Buyernick = bill_order.Buyernick;
            order.Buyername = bill_order.Buyername;
            order.Receivername = bill_order.Receivername;
            order.Receivermobile = bill_order.Receivermobile;
            order.Receiverphone = bill_order.Receiverphone;
            order.Receiverdistrict = bill_order.Receiverdistrict;
            order.Receiverdistrictid = bill_order.Receiverdistrictid;
            order.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            order.Receiverzip = bill_order.Receiverzip;
            order.Deliveryaddressid = bill_order.Deliveryaddressid;
            order.Logisticscompanyid = bill_order.Logisticscompanyid;
            order.Logisticscompany = bill_order.Logisticscompany;
            order.Logisticsno = bill_order.Logisticsno;
            order.Logisticsprinter = bill_order.Logisticsprinter;
            order.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            order.Logisticsprinttime = bill_order.Logisticsprinttime;
            order.Islogisticsprinted = bill_order.Islogisticsprinted;
            order.Productname = bill_order.Productname;
            order.Nums = bill_order.Nums;
            order.Payment = bill_order.Payment;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.IsPackage = bill_order.IsPackage;
            order.PrintedShopId = bill_order.PrintedShopId;
            order.ShortAddress = bill_order.ShortAddress;
            order.Tradetime = bill_order.Tradetime;
            order.PrintCount = bill_order.PrintCount;
            return order;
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
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }
    }
}
