/*
 * Reissues waybills and prepares orders for express printing. MELLEDORNewWaybillGet decrypts
 * orders when needed, collects every stored order that shares a waybill number, and hands those
 * groups to the waybill print call. AutoSaveLogisticCompany gives orders delivery print numbers,
 * either one per order or one per merged group, from a counter kept in user config. It then stamps
 * the chosen shipping template, company and printer onto each order through
 * SaveLogisticCompanyDzmd, and saves them when printing is shown. Both public methods catch
 * exceptions and log them instead of passing them on.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Top.Api.Domain;
using Jalrero.OrderCommon.SmsTmp.IService;
using Jalrero.OrderCommon.SmsTmp.Presenter;

using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.DbEntity.JDEntity;
using jalrero.DOUYINOrderPrint.DbEntity.JDEntity.ver2;
using jalrero.DOUYINOrderPrint.DbEntity.Request;
using jalrero.DOUYINOrderPrint.Common.Helper;
using jalrero.DOUYINOrderPrint.DbEntity.ReponseEntity;
using jalrero.DOUYINOrderPrint.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.Interface.Logistics.Impl;
using Jalrero.OrderCommon.Common.Interface.Logistics;
using Jalrero.OrderCommon.Common.Service.ShippingTemplate;
using Jalrero.OrderCommon.Common.Service.BuyerMessage;
using Jalrero.OrderCommon.Common.Model;
using Jalrero.OrderCommon.Common.Model.SF;
using Jalrero.OrderCommon.DzmdInfo.Service.Impl;
using Jalrero.OrderCommon.SmsTmp.Service.Impl;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using jalrero.DOUYINOrderPrint.DbEntity.WordExportInfo;
using global::Renrafen.ToolBox.Tool;
using System.Collections;
using System.Security.Policy;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.DzmdInfo;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.Extension;
using jalrero.DOUYINOrderPrint.IPresenter.MelledorTipsIPresenter;
using static jalrero.DOUYINOrderPrint.Presenter.OrdersPrintPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.SF;
using Newtonsoft.Json;
using Jalrero.OrderCommon.DzmdInfo.DbEntity.be1688;
using Jalrero.OrderCommon.DzmdInfo.DbEntity.ccb;
using Jalrero.OrderCommon.DzmdInfo.DbEntity.ccc;
using Jalrero.OrderCommon.DzmdInfo.DbEntity.jlclthe;
using Jalrero.OrderCommon.Common.Interface.Logistics.Impl.jlclthe;
using Jalrero.OrderCommon.DzmdInfo.DbEntity.vipshop;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 重新获取新的运单号
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        public void MELLEDORNewWaybillGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string errors = string.Empty;
            try
            {
                var printTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "dyTool", "dyToolValue", "").GetPrintTool();
                // The configured print tool decides whether orders are decrypted first; with
                // CaiNiaoPrinterGuard the orders go on as given.
                if (printTool != PrintToolEnum.CaiNiaoPrinterGuard)
                {
                    // Rebinds only the local parameter, so the caller's reference is unchanged and
                    // all later steps work on the returned list.
                    billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(billOrderList);
                }

                // Set before any grouping, so a failure after this point hands the caller an empty
                // list, while a failure during decryption leaves the caller's list as it was.
                updatedOrderList = new List<Bill_order>();

                List<Bill_order> orderByLogisticsno = new List<Bill_order>();
                foreach (var ord in billOrderList)
                {
                    // Keeps the first order seen for each waybill number, e.g. orders A(123),
                    // B(123) and C(456) reduce to A and C, so each waybill is reissued once.
                    if (orderByLogisticsno.Find(p => p.Logisticsno == ord.Logisticsno) == null)
                    {
                        orderByLogisticsno.Add(ord);
                    }
                }

                Dictionary<string, IList<Bill_orders>> dicNoAndOrders = new Dictionary<string, IList<Bill_orders>>();

                foreach (var item in orderByLogisticsno)
                {
                    // Reloads every stored order with that waybill number, so orders that share
                    // the number but are not in the input are reissued too.
                    IList<Bill_order> listOrder = _orderListService.GetOrderByLogisticNo(item.Logisticsno);
                    IList<Bill_orders> listOrderA = new List<Bill_orders>();

                    foreach (var order in listOrder)
                    {
                        Bill_orders cOrder = GetConvertOrder(order);
                        listOrderA.Add(cOrder);
                    }
                    // Keys are fresh GUIDs, so each group is told apart only by its dictionary
                    // entry, not by its waybill number.
                    dicNoAndOrders.Add(Guid.NewGuid().ToString(), listOrderA);
                }

                var marginTop = 0;
                var marginLeft = 0;
                // The template and its offsets come from the first order only, so every group
                // prints with one template; an empty input makes this index throw, and the catch
                // below logs it.
                var shipTemplate = CaiNiaoDao.GetTemplateById(orderByLogisticsno[0].Logisticscompanyid);
                // A zero offset leaves the margin at 0; any other value is converted with ToInt.
                if (shipTemplate.TopOffSet != 0 && !string.IsNullOrEmpty(shipTemplate.TopOffSet.ToString()))
                {
                    marginTop = shipTemplate.TopOffSet.ToInt();
                }
                if (shipTemplate.LeftOffSet != 0 && !string.IsNullOrEmpty(shipTemplate.LeftOffSet.ToString()))
                {
                    marginLeft = shipTemplate.LeftOffSet.ToInt();
                }

                // Prints and sends in one step for the current system id; note that the left
                // margin comes before the top margin in this argument list.
                NewMelledorWaybillCodeGetPresenter.MELLEDORWaybillPrint(dicNoAndOrders, SysHelper.CurrSysId, DZMDEnum.PrintAndSend, printTool, shipTemplate, "", marginLeft, marginTop, true, true, true, true);
                // Flattens every group after the print call and converts it back to Bill_order, so
                // the result holds all the reloaded orders, not only the inputs.
                updatedOrderList = dicNoAndOrders.GetAllValues().ListModelTrans<Bill_orders, Bill_order>();
            }
            catch (Exception e)
            {
                // Failures are only logged; the caller sees them only as an empty or unchanged
                // updatedOrderList.
                Log.WriteLog("获取新的运单号报错，原因：" + e.ToString());
            }

        }
        /// <summary>
        /// 检查打印服务是否已经安装
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExit(string toolName)
        {
            return CommonHelper.CheckIsExit(toolName);
        }

        /// <summary>
        /// 检查打印服务
        /// </summary>
        /// <returns></returns>
        public bool CheckPrintTool(PrintToolEnum printToolEnum, out SocketEnum socketenum)
        {
            return SocketPrinterHelper.CheckPrintTool(printToolEnum, out socketenum);
        }
        #region 抖音助手弹窗
        /// <summary>
        /// 展示抖音助手弹窗
        /// </summary>
        public void ShowMelledorTips()
        {
            MelledorTipsView.ShowDialog();
        }
        #endregion
        #region 自动绑定物流公司和面单及保存打印编号

        /// <summary>
        /// 保存物流和模板信息，并返回按打印编号分组的数据
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="IsShowPrinter"></param>
        /// <param name="isUnite"></param>
        /// <param name="printSettingsEntity"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool IsShowPrinter, bool isUnite, PrintSettingsEntity printSettingsEntity, ref string errors)
        {
            // Cleared on entry, so a message from an earlier call never survives a successful run.
            errors = string.Empty;
            Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();

            try
            {
                //快递单绑定的打印机
                var printer = printSettingsEntity.Printer;

                if (IsShowPrinter)
                {
                    // Indexes the input by Id; a duplicate Id throws ArgumentException, which the
                    // catch turns into an error message and an empty result.
                    Dictionary<int, Bill_order> dicListOrder = new Dictionary<int, Bill_order>();
                    foreach (var order in listOrder)
                    {
                        dicListOrder.Add(order.Id, order);
                    }

                    // Merged mode gives one delivery print number to each group of orders;
                    // separate mode gives one to each order, unless the order already has a
                    // printed number.
                    if (isUnite)
                    {
                        dicDeliverPrintNoAndOrders = UniteOrderLogisticNo(listOrder, printSettingsEntity.AutoCreate);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders = SeperateOrderLogisticNo(listOrder, printSettingsEntity.AutoCreate);
                    }

                    foreach (var key in dicDeliverPrintNoAndOrders.Keys)
                    {
                        foreach (var order in dicDeliverPrintNoAndOrders[key])
                        {
                            // Copies each assigned print number onto the indexed order with the
                            // same Id, ignoring any returned order that was not in the input.
                            if (dicListOrder.ContainsKey(order.Id))
                            {
                                dicListOrder[order.Id].Deliveryprintno = order.Deliveryprintno;
                            }
                        }
                    }

                    foreach (var order in listOrder)
                    {
                        if (dicListOrder.ContainsKey(order.Id))
                        {
                            dicListOrder[order.Id].Logisticsno = order.Logisticsno;
                        }
                    }

                    // The helper's grouping is thrown away and rebuilt from the stored
                    // Deliveryprintno values, so every key becomes the nine-digit padded number;
                    // the helpers key newly numbered groups by the unpadded value, e.g. 42 instead
                    // of 000000042.
                    dicDeliverPrintNoAndOrders.Clear();

                    foreach (var key in dicListOrder.Keys)
                    {
                        var order = dicListOrder[key];

                        if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                        {
                            dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }

                    // Returns null and puts a message in errors when no shipping template is set.
                    dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, printSettingsEntity, IsShowPrinter, ref errors);

                    // The saved print set records which printers have been used for express slips
                    // and which template is the default.
                    var printSetEntity = ShipTmpAndLogisticNoPresenter.GetPrintSet();

                    if (printSetEntity != null)
                    {
                        // With multiple printers, the printer name is appended once with ';' as
                        // separator, e.g. 'P1' plus 'P2' gives 'P1;P2'; otherwise the list is
                        // replaced by the single printer.
                        if (printSetEntity.Usemultiprinter)
                        {
                            if (printSetEntity.Logisticsprinters == null || !printSetEntity.Logisticsprinters.Contains(printer))
                            {
                                if (string.IsNullOrEmpty(printSetEntity.Logisticsprinters))
                                {
                                    printSetEntity.Logisticsprinters = printer;
                                }
                                else
                                {
                                    printSetEntity.Logisticsprinters = printSetEntity.Logisticsprinters + ";" + printer;
                                }
                            }
                        }
                        else
                        {
                            printSetEntity.Logisticsprinters = printer;
                        }
                        // Stores the chosen template id as the default for the next print.
                        printSetEntity.Defaultlogisticsid = printSettingsEntity.Sys_shipTemplate.Id.ToInt();
                        ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(printSetEntity);
                    }
                }
                else
                {
                    // Without the printer step, each order forms its own group keyed by Ordercode;
                    // a repeated Ordercode keeps only the later order.
                    foreach (var order in listOrder)
                    {
                        dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };
                    }

                    // On this path the helper changes only company fields in memory, and the
                    // template id is kept in user config instead of in the print set.
                    dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, printSettingsEntity, IsShowPrinter, ref errors);
                    ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", printSettingsEntity.Sys_shipTemplate.Id.ToString());
                }
            }
            catch (Exception e)
            {
                errors = e.Message;
                Log.WriteLog("获取按打印编号分组的订单并保存物流信息报错，" + e.ToString());
            }

            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 非合并订单
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="AutoCreate"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder, bool AutoCreate)
        {
            List<Bill_order> notHaveDeliverNoOrders = new List<Bill_order>();
            Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();

            //需要生成发货单号的
            foreach (var order in listOrder)
            {
                //修改逻辑：不自动分配物流单号，需要手动填写
                if (AutoCreate)
                {
                    // With AutoCreate, the waybill number of every order is cleared before
                    // numbering.
                    order.Logisticsno = string.Empty;
                }

                //分配了发货单号并且已打印的
                if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                {
                    // Only orders that have a number and are already printed keep it, grouped with
                    // others that share that number; every other order loses its number and is
                    // renumbered below.
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    order.Deliveryprintno = string.Empty;
                    notHaveDeliverNoOrders.Add(order);
                }
            }

            //生成发货单号
            Int64 printDeliverNo = 0;
            // The counter lives in user config under Basic/DeliverPrintNo, defaults to zero, and
            // holds the last number handed out.
            printDeliverNo = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000").ToLong();

            // Each unnumbered order gets the next number, padded to nine digits, e.g. a stored
            // 000000041 and two orders give 000000042 and 000000043, keyed 42 and 43.
            foreach (var order in notHaveDeliverNoOrders)
            {
                printDeliverNo = printDeliverNo + 1;
                order.Deliveryprintno = string.Format("{0:d9}", printDeliverNo);
                dicDeliverPrintNoAndOrders[printDeliverNo.ToString()] = new List<Bill_order>() { order };
            }

            // Written back even when no order was numbered, which leaves the value unchanged;
            // without this save the next run would hand out the same numbers again.
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", string.Format("{0:d9}", printDeliverNo));

            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 合并订单
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="AutoCreate"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> listOrder, bool AutoCreate)
        {
            #region 合并相同物流订单号的订单，分配一个发货编号

            List<Bill_order> notHaveDeliverOrders = new List<Bill_order>();
            Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();

            // With AutoCreate this matches SeperateOrderLogisticNo: waybill numbers are cleared,
            // and only printed orders that have a number keep it.
            if (AutoCreate)
            {
                foreach (var order in listOrder)
                {
                    order.Logisticsno = string.Empty;
                    if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                    {
                        if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                        {
                            dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        order.Deliveryprintno = string.Empty;
                        notHaveDeliverOrders.Add(order);
                    }
                }
            }
            else
            {
                // Without AutoCreate, any existing print number is kept whether printed or not,
                // and waybill numbers are left as they are.
                foreach (var order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                        {
                            dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        notHaveDeliverOrders.Add(order);
                    }
                }
            }

            // UniteOrder merges the orders that still lack a number, and each resulting group
            // counts as one shipment.
            Dictionary<string, List<Bill_order>> dicLogisticsDetail = ShipTmpAndLogisticNoPresenter.UniteOrder(notHaveDeliverOrders);

            Int64 printDeliverNo = 0;

            printDeliverNo = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000").ToLong();

            // Each merged group gets one new number that all its orders share, e.g. counter
            // 000000041 with groups of 3 orders and 1 order gives 000000042 to the three and
            // 000000043 to the one.
            foreach (var key in dicLogisticsDetail.Keys)
            {
                printDeliverNo = printDeliverNo + 1;

                var listOrderLogis = dicLogisticsDetail[key];
                foreach (var order in listOrderLogis)
                {
                    order.Deliveryprintno = string.Format("{0:d9}", printDeliverNo);
                }
                dicDeliverPrintNoAndOrders[printDeliverNo.ToString()] = listOrderLogis;
            }

            // Saving the last number keeps the next call from handing it out again.
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", string.Format("{0:d9}", printDeliverNo));

            #endregion

            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 保存物流信息
        /// </summary>
        /// <param name="dicDeliverPrintNoAndOrders"></param>
        /// <param name="printSettingsEntity"></param>
        /// <param name="IsShowPrinter"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> SaveLogisticCompanyDzmd(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, PrintSettingsEntity printSettingsEntity, bool IsShowPrinter, ref string errors)
        {
            //1分配物流公司模板
            var shiptemplate = printSettingsEntity.Sys_shipTemplate;

            // A missing template returns null instead of the input, so callers must check errors
            // before using the result.
            if (shiptemplate == null)
            {
                errors = "快递单模板未获取到信息，请重新设置";
                return null;
            }

            foreach (var key in dicDeliverPrintNoAndOrders.Keys)
            {
                var listOrder = dicDeliverPrintNoAndOrders[key];

                #region 保存物流公司信息

                foreach (var order in listOrder)
                {
                    // Saves the order's previous company, company id, template name and template
                    // id in PPCod as one ';'-joined string before they are overwritten.
                    order.PPCod = order.Logisticscompany + ";" + order.Logisticscompanyid.ToString() + ";" + order.Logisticsprinttmpname + ";" + order.Logisticsprinttmpid.ToString();
                    //ep 分配物流公司
                    order.Logisticscompany = shiptemplate.Shipcompanyname;
                    order.Logisticscompanyid = shiptemplate.Shipcompanyid;

                    // Template, printer and print status are set only when printing is shown;
                    // otherwise only the company changes.
                    if (IsShowPrinter)
                    {
                        order.Logisticsprinttmpname = shiptemplate.ShipTemplateName;
                        order.Logisticsprinttmpid = shiptemplate.Id;
                        order.Logisticsprinter = printSettingsEntity.Printer;
                        //EP 仅标签面单记为已打印
                        if (!order.Logisticsprinttmpname.Contains("电子面单"))
                        {
                            // Orders whose template name contains 电子面单 are not marked as printed
                            // here, while any other template marks them as printed at once.
                            order.Islogisticsprinted = 1;
                        }
                        order.Logisticsprinttime = DateTime.Now;
                    }
                }

                #endregion
            }

            #region 保存与模板和订单相关物流信息

            // Nothing is written to storage unless printing is shown; the other path leaves the
            // changes on the order objects only.
            if (IsShowPrinter)
            {
                //3保存打印机模板的信息
                Bill_logisticsNo entity = new Bill_logisticsNo();
                entity.Logisticstmpid = shiptemplate.Id;
                entity.Logisticstmpname = shiptemplate.ShipTemplateName;
                entity.Printers = printSettingsEntity.Printer;
                entity.Modifytime = DateTime.Now;
                entity.Autoadd = printSettingsEntity.AddNum;

                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(entity);

                // All groups are flattened so that the order updates are written in one call.
                IList<Bill_order> listOrderL = new List<Bill_order>();

                foreach (var key in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (var order in dicDeliverPrintNoAndOrders[key])
                    {
                        listOrderL.Add(order);
                    }
                }

                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrderL);

                //4保存物流模板
                shiptemplate.Modifytime = DateTime.Now;
                // The template is saved with a new modify time after the orders are updated.
                ShipTmpAndLogisticNoPresenter.SaveShipTemplate(shiptemplate);
            }

            #endregion

            return dicDeliverPrintNoAndOrders;
        }

        #endregion

        /// <summary>
        /// Delegate signatures for a printer manager; InitPrinterManager takes its url as a char
        /// array.
        /// </summary>
        public delegate int ClosePrinterManager();

        public delegate int InitPrinterManager(char[] url);

        /// <summary>
        /// StdCall tells the marshaller how native code calls this delegate; the argument is a raw
        /// pointer to a string, which the receiver must marshal itself.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);
    }
}
