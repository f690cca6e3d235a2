// OrdersPrintPresenter: the print presenter of this tool (no part of this tool holds it; the order list calls it), written after the
// Vipshop tool's written one (itself after the Kuaishou tool's, part 222) and the Pinduoduo tool's reprint (part 202), with the members their callers use here: the delivery-note,
// express-slip and combined print dialogs, the sender and printer choice, the waybill numbers of the chosen express-slip template, the print
// through this tool's print services (grproLib), e-waybill numbers from kdniao (the order module's KdnWaybillCodeGetPresenter) with their
// cancel and renewal, the Cainiao cancel, and the order module's split print and delivery-note template manager.
using System;
using System.Collections.Generic;
using System.Drawing;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.Presenter
{
    public class OrdersPrintPresenter : IOrdersPrintPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private IChoosePrinterAndTmpPresenter _choosePrinterAndTmpPresenter;

        public OrdersPrintPresenter(IOrderListService orderListService, IOrdersPrintDeliveryService ordersPrintDeliveryService, IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService)
        {
            _orderListService = orderListService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
        }

        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get { return _shipTmpAndLogisticNoPresenter ?? (_shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>()); }
        }

        public IChooseSalerPresenter ChooseSalerPresenter
        {
            get { return _chooseSalerPresenter ?? (_chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>()); }
        }

        public IChoosePrinterAndTmpPresenter ChoosePrinterAndTmpPresenter
        {
            get { return _choosePrinterAndTmpPresenter ?? (_choosePrinterAndTmpPresenter = ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>()); }
        }

        private static IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter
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
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            ObjectGetter.GetPresenter<ILogisticsSplitSinglePrintPresenter>().InitView(GetConvertOrder(selectedOrders));
        }

        /// <summary>
        /// 发货单（提货单）模板管理：订单模块的发货单模板窗体
        /// </summary>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>().Start();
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
        #endregion

        #region 发货单与快递单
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
            return PrintLogistics(ChooseSalerPresenter.SaveOrder(billOrderList, true), isUnite, false);
        }

        /// <summary>
        /// 快递单预览：同打印，但运单号与打印状态不保存
        /// </summary>
        public string LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            return PrintLogistics(ChooseSalerPresenter.SaveOrder(billOrderList, false), isUnite, true);
        }

        private string PrintLogistics(IList<Bill_order> billOrderList, bool isUnite, bool isView)
        {
            string err;
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, !isView, out err);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }
            string message = string.Empty;
            if (isView)
            {
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref message);
            }
            else
            {
                _ordersPrintLogisticsSingleService.LogisticsPrinted(dicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref message);
            }
            return message;
        }

        /// <summary>
        /// 电子面单模板的快递单：记下发货人与快递公司、模板，由快递鸟电子面单接口取运单号，取到的运单号写回订单；取号失败的订单
        /// 不打印（其原因返回）。其余订单交菜鸟打印组件打出（订单模块的 ICaiNiaoPrintSetService），非预览时记为已打印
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
                converted[pair.Key] = GetConvertOrder(pair.Value);
            }
            KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, false, converted, SysHelper.CurrSysId, isView, false, null);
            string errors = string.Empty;
            Dictionary<string, IList<Bill_orders>> toPrint = new Dictionary<string, IList<Bill_orders>>();
            List<int> printedIds = new List<int>();
            List<Bill_order> numbered = new List<Bill_order>();
            foreach (KeyValuePair<string, IList<Bill_order>> pair in dicPrintNoAndOrderList)
            {
                List<Bill_orders> okOrders = new List<Bill_orders>();
                foreach (Bill_order order in pair.Value)
                {
                    Bill_orders printed = null;
                    foreach (Bill_orders result in converted[pair.Key])
                    {
                        if (result.Ordercode == order.Ordercode)
                        {
                            printed = result;
                        }
                    }
                    if (printed == null || !string.IsNullOrEmpty(printed.ErrorMsg) || string.IsNullOrEmpty(printed.Logisticsno))
                    {
                        errors += (printed == null || string.IsNullOrEmpty(printed.ErrorMsg) ? "订单" + order.Ordercode + "没有取到电子面单号" : printed.ErrorMsg) + "\r\n";
                        continue;
                    }
                    order.Logisticsno = printed.Logisticsno;
                    order.ShortAddress = printed.ShortAddress;
                    order.PackageCenterName = printed.PackageCenterName;
                    order.PackageCenterCode = printed.PackageCenterCode;
                    if (printed.CN_ShopID == 0 && printed.PrintedShopId == 0)
                    {
                        printed.CN_ShopID = order.Shopid;
                    }
                    okOrders.Add(printed);
                    numbered.Add(order);
                    if (!isView)
                    {
                        printedIds.Add(order.Id);
                    }
                }
                if (okOrders.Count > 0)
                {
                    toPrint[pair.Key] = okOrders;
                }
            }
            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(numbered);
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
        #endregion

        #region 电子面单号的回收与更换
        /// <summary>
        /// 所选订单中每个运单号取一单
        /// </summary>
        private static IList<Bill_order> DistinctLogisticsNo(IList<Bill_order> billOrderList)
        {
            List<Bill_order> result = new List<Bill_order>();
            List<string> logisticsNos = new List<string>();
            foreach (Bill_order order in billOrderList)
            {
                if (!string.IsNullOrEmpty(order.Logisticsno) && !logisticsNos.Contains(order.Logisticsno))
                {
                    logisticsNos.Add(order.Logisticsno);
                    result.Add(order);
                }
            }
            return result;
        }

        /// <summary>
        /// 回收后：与之同运单号的订单去掉运单号与快递公司
        /// </summary>
        private void ClearLogisticsNo(string logisticsNo, IList<Bill_order> updatedOrderList)
        {
            IList<Bill_order> orders = _orderListService.GetOrderByLogisticNo(logisticsNo);
            foreach (Bill_order order in orders)
            {
                order.Logisticsno = string.Empty;
                order.Logisticscompany = string.Empty;
                order.IsPackage = 0;
                order.Deliveryprintno = string.Empty;
                updatedOrderList.Add(order);
            }
            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(orders);
        }

        /// <summary>
        /// 回收运单号：菜鸟电子面单号（订单模块的菜鸟打印）；返回失败的原因
        /// </summary>
        public string Cancel(IList<Bill_order> billOrderList, out IList<Bill_order> updatedOrderList)
        {
            updatedOrderList = new List<Bill_order>();
            string strCancelResult = string.Empty;
            foreach (Bill_order bill in DistinctLogisticsNo(billOrderList))
            {
                List<string> orderCodes = new List<string>();
                foreach (Bill_order order in _orderListService.GetOrderByLogisticNo(bill.Logisticsno))
                {
                    orderCodes.Add(order.Ordercode);
                }
                string strResult = ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>().CancelPrintedOrder(bill.IsPackage, bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, string.Join(",", orderCodes.ToArray()), bill.PrintedShopId);
                if (string.IsNullOrEmpty(strResult))
                {
                    ClearLogisticsNo(bill.Logisticsno, updatedOrderList);
                }
                else
                {
                    strCancelResult += strResult + ";";
                }
            }
            return strCancelResult;
        }

        /// <summary>
        /// 回收网点运单号：电子面单模板取的运单号向快递鸟接口回收；返回失败的原因
        /// </summary>
        public string CancelMailNo(IList<Bill_order> billOrderList, out IList<Bill_order> updatedOrderList)
        {
            updatedOrderList = new List<Bill_order>();
            string strCancelResult = string.Empty;
            foreach (Bill_order bill in DistinctLogisticsNo(billOrderList))
            {
                string error = string.Empty;
                if (KdnWaybillCodeGetPresenter.KdWaybillCancel(GetConvertOrder(bill), SysHelper.CurrSysId, ref error))
                {
                    ClearLogisticsNo(bill.Logisticsno, updatedOrderList);
                }
                else
                {
                    strCancelResult += error + ";";
                }
            }
            return strCancelResult;
        }

        /// <summary>
        /// 获取新的电子面单号：每个运单号（同一运单号的订单只取一次）向快递鸟电子面单接口取新号，存入订单；返回失败的原因
        /// </summary>
        public string GetNewDzmdCodeLogic(IList<Bill_order> billOrderList, out IList<Bill_order> updatedOrderList)
        {
            updatedOrderList = new List<Bill_order>();
            string result = string.Empty;
            foreach (Bill_order bill in DistinctLogisticsNo(billOrderList))
            {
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
        /// 创建百世供应链订单（各订单工具的这一步不向外调用，只返回空，即成功）
        /// </summary>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }
        #endregion

        public IOrderListPresenter OrderListPresenter
        {
            get { return ObjectGetter.GetPresenter<IOrderListPresenter>(); }
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            return OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
        }

        /// <summary>
        /// 多台打印机（打印设置）：快递单模板各带其打印机，同单台打印机的窗体
        /// </summary>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            StartLogisticsSingleView(billOrderList);
        }

        public void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            StartDeliveryAndLogisticsSingleView(billOrderList);
        }

        /// <summary>
        /// 菜鸟电子面单设置：订单模块的菜鸟打印窗体
        /// </summary>
        public void ShowTMSSetView()
        {
            ObjectGetter.GetPresenter<IOrderPrintByCaiNiaoPresenter>().showSetView();
        }

        /// <summary>
        /// 取消菜鸟电子面单号：同回收运单号
        /// </summary>
        public string TMSDisCard(IList<Bill_order> _billOrderList, out IList<Bill_order> updatedOrderList)
        {
            return Cancel(_billOrderList, out updatedOrderList);
        }

        /// <summary>
        /// 又一电子面单号（菜鸟、拼多多电子面单）：同获取新的电子面单号
        /// </summary>
        public string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, out IList<Bill_order> updatedOrderList)
        {
            return GetNewDzmdCodeLogic(_billOrderList, out updatedOrderList);
        }

        public string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, out IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            return GetNewDzmdCodeLogic(_billOrderList, out updatedOrderList);
        }

        /// <summary>
        /// 订单补打：此单的快递单按其记下的模板再打（预览）一次，如拼多多工具（part 202）
        /// </summary>
        public void RepeatPrint(Bill_order order)
        {
            RepeatPrint(order, false);
        }

        public void RepeatView(Bill_order order)
        {
            RepeatPrint(order, true);
        }

        private void RepeatPrint(Bill_order order, bool isView)
        {
            string msg = string.Empty;
            Dictionary<string, IList<Bill_order>> billOrderListDictionary = new Dictionary<string, IList<Bill_order>> { { "1", new List<Bill_order> { order } } };
            Dictionary<string, IList<Bill_orders>> convertOrderDictionary = new Dictionary<string, IList<Bill_orders>> { { "1", new List<Bill_orders> { GetConvertOrder(order) } } };
            // 打印快递底单 prints again on the template the order was printed with
            Sys_shipTemplate shipTemp = ObjectGetter.GetService<IShipTemplateService>().GetShipTemplateById(order.Logisticsprinttmpid);
            if (isView)
            {
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(billOrderListDictionary, shipTemp, false, convertOrderDictionary, ref msg);
            }
            else
            {
                _ordersPrintLogisticsSingleService.LogisticsPrinted(billOrderListDictionary, shipTemp, false, convertOrderDictionary, ref msg);
            }
        }

        /// <summary>
        /// 订单模块（电子面单、拆单、菜鸟打印）所用的订单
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
            orderFilter.Receiverzip = bill_order.Receiverzip;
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
            orderFilter.Payment = bill_order.Payment;
            orderFilter.Buyermessage = bill_order.Buyermessage;
            orderFilter.Orderremark = bill_order.Orderremark;
            orderFilter.IsPackage = bill_order.IsPackage;
            orderFilter.PrintedShopId = bill_order.PrintedShopId;
            orderFilter.ShortAddress = bill_order.ShortAddress;
            orderFilter.Tradetime = bill_order.Tradetime;
            orderFilter.PrintCount = bill_order.PrintCount;
            return orderFilter;
        }
    }
}
