/*
 * Drives electronic waybill printing and cancellation for the order print window, linking its
 * order lists to the shared waybill presenter, services and templates. PrintedDYDzmd saves the
 * orders and decrypts them unless the 菜鸟电子面单工具 tool is chosen. It can let the user review orders
 * flagged by the smart check, groups the orders through SaveLogisticCompany behind a progress bar,
 * converts each group to the shared order type and hands everything, with the template offsets, to
 * MELLEDORWaybillPrint. MELLEDORNewWaybillGet reprints existing packages with one group per
 * logistics number. CancelDYWaybill cancels numbers remotely and clears them from the orders and
 * from each order's logistics number record, and both report changed orders through a ref list.
 */
using jalrero.BRINERENOrderPrint.View;
using jalrero.BRINERENOrderPrint.Common;
using System;
using System.Collections.Generic;
using System.Collections;
using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IService;
using System.Linq;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Top.Api;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;
using Jalrero.OrderCommon.DzmdInfo.Model;
using Jalrero.OrderCommon.DzmdInfo.Util;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using DevExpress.XtraPrinting;
using Jalrero.OrderCommon.Common.ObjectExtension;
using Jalrero.OrderCommon.Common.Extension;
using Top.Api.Response;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.CommonUtil;
using Top.Api.Domain;
using Jalrero.OrderCommon.DzmdInfo.Enums;

namespace jalrero.BRINERENOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印器时，对应的是多物流单/单个物流单打印窗体
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Returns without printing when the user aborts the check dialog, when no orders remain
        /// after it, or when grouping fails; otherwise it ends in a single MELLEDORWaybillPrint
        /// call.
        /// </summary>
        public void PrintedDYDzmd(IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> billOrderList, bool isUnite, bool isView, bool isOnlyGet, Jalrero.OrderCommon.Common.DbEntity.Enum.PrintToolEnum printTool)
        {
            // SaveOrder runs first, so the smart check, grouping and printing all work on the list
            // it returns rather than on the one passed in.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);

            // Orders are decrypted for every tool except 菜鸟电子面单工具, which gets them as SaveOrder
            // returned them.
            if (printTool != PrintToolEnum.菜鸟电子面单工具)
            {
                billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(billOrderList);
            }

            //检测是否开启【智能校验物流到达地】
            if (Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.
                ConfigData.GetUserConfig("AppConfig", 
                "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true")))
            {
                //获取特殊订单集合
                object[] result = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(
                    this.GetConvertOrder(billOrderList)
                    , this.ShipTmpAndLogisticNoPresenter.ShipTemplate);
                // The check returns a positional array: reasons, logistics partners, per-order
                // flags, the converted list and the count of problem orders, keyed by the shared
                // Bill_orders type; each as cast yields null if an entry has another type.
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string> Dicreason = result[0] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string>;
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner> Dicinfo = result[1] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner>;
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool> DicList = result[2] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool>;
                IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> ConvertBillOrderList = result[3] as IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order>;
                int wrongNums = Renrafen.CommonUtil.DataConvert.ToInt(result[4]);

                // ConvertDic rekeys the results by this project's Bill_order; the partner and flag
                // dictionaries are converted together with the already converted reason
                // dictionary.
                Dictionary<Bill_order, string> DicReason = this.ConvertDic(Dicreason);
                Dictionary<Bill_order, LogisticsPartner> DicInfo = this.ConvertDic(DicReason, Dicinfo);
                Dictionary<Bill_order, bool> DicList1 = this.ConvertDic(DicReason, DicList);
                // The dialog appears only when the check counted at least one problem order; with
                // a count of zero printing goes on with the full list.
                if (wrongNums > 0)
                {
                    //显示存在问题订单的物流信息
                    ProvincesOrderListView.showView(DicList1, DicInfo, DicReason, true);
                    string choice = ProvincesOrderListView.ReturnValue;
                    // PRINTALL keeps every order, PRINTRIGHT drops the orders ticked in the
                    // dialog, and ABORD or any other return value stops without printing.
                    switch (choice)
                    {
                        case "PRINTALL":
                            break;
                        case "PRINTRIGHT":
                            //剔除错误的订单和物流公司
                            //编辑过的订单
                            foreach (var tickOrder in ProvincesOrderListView.ReturnDic.Keys)
                            {
                                // Removing inside the foreach works only because break leaves the
                                // loop right after the removal, before the enumerator moves on;
                                // orders are matched by Id, so a ticked order need not be the same
                                // object.
                                foreach (Bill_order edittedOrder in billOrderList)
                                {
                                    if (edittedOrder.Id == tickOrder.Id)
                                    {
                                        billOrderList.Remove(edittedOrder);
                                        break;
                                    }
                                }
                            }
                            break;
                        case "ABORD":
                        default:
                            return;
                    }
                }
                // Reached whether or not the dialog was shown; if PRINTRIGHT removed every order,
                // the user is told and nothing is printed.
                if (null == billOrderList || billOrderList.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = ConvertBillOrderList;
                    return;
                }
            }
            // SaveLogisticCompany runs through ExcuteUseProgessBar with isContainEmpty fixed to
            // true; index 0 of its result holds the groups keyed by a string and index 1 the error
            // text.
            object[] saveResult =
                ExcuteUseProgessBar.Excute("处理订单信息", new ExcuteDelegate(SaveLogisticCompany), new object[] { billOrderList, isUnite, true }) as object[];
            var waybillGroup = saveResult[0] as Dictionary<string, IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order>>;
            // errmsg is shown to the user only when the save gave no groups.
            var errmsg = DataConvert.ToString(saveResult[1]);
            // A null dictionary means AutoSaveLogisticCompany threw or returned null; in both
            // cases errmsg carries the reason shown to the user.
            if (waybillGroup == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("处理订单信息失败：" + errmsg);
                return;
            }

            //单个物流单调用接口时
            if (isView)
            {
                // In view mode only the first group the dictionary enumerates is kept, so a
                // preview prints one waybill group however many were built.
                Dictionary<string, IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order>> dicWaybillGroup = new Dictionary<string, IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order>>();
                foreach (var item in waybillGroup.Keys)
                {
                    dicWaybillGroup.Add(item, waybillGroup[item]);
                    break;
                }
                waybillGroup = dicWaybillGroup;
            }

            Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> shopIdOrdersList = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();
            // Each group is converted order by order to the shared Bill_orders type under the same
            // key, and groups that come out empty are left out of what is printed.
            foreach (var item in waybillGroup.Keys)
            {
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> tempList = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                foreach (jalrero.BRINERENOrderPrint.DbEntity.Bill_order order in waybillGroup[item])
                {
                    Jalrero.OrderCommon.Common.DbEntity.Bill_orders convertedOrder = this.GetConvertOrder(order);
                    tempList.Add(convertedOrder);
                }
                if (tempList.Count > 0)
                {
                    shopIdOrdersList.Add(item, tempList);
                }
            }
            // Offsets stay 0 unless the template sets a nonzero value. TopOffSet feeds
            // PrintXoffset and LeftOffSet feeds PrintYoffset, and the call below takes
            // PrintYoffset before PrintXoffset: TopOffSet 5 with LeftOffSet 0 sends 0 and then 5.
            int PrintXoffset = 0;
            int PrintYoffset = 0;
            //获取店铺绑定模板是否偏移位置
            Sys_shipTemplate sysTem = ShipTmpAndLogisticNoPresenter.ShipTemplate;
            if (sysTem.TopOffSet != 0)
            {
                if (!string.IsNullOrEmpty(sysTem.TopOffSet.ToString()))
                {
                    PrintXoffset = DataConvert.ToInt(sysTem.TopOffSet);
                }
            }
            if (sysTem.LeftOffSet != 0)
            {
                if (!string.IsNullOrEmpty(sysTem.LeftOffSet.ToString()))
                {
                    PrintYoffset = DataConvert.ToInt(sysTem.LeftOffSet);
                }
            }
            // Template and printer both come from ShipTmpAndLogisticNoPresenter; isOnlyGet is
            // passed through, and the flag after it is true for a normal print and false for a
            // view.
            NewMelledorWaybillCodeGetPresenter.MELLEDORWaybillPrint(shopIdOrdersList, SysHelper.CurrSysId
                , DZMDEnum.单据内容, printTool, sysTem, ShipTmpAndLogisticNoPresenter.Printer, PrintYoffset, PrintXoffset, isOnlyGet, !isView, false, false,null);
        }
        /// <summary>
        /// Returns an empty string when every cancellation succeeded, otherwise each failure
        /// message followed by a semicolon; updatedOrderList is replaced by a new list of the
        /// orders cleared in this call.
        /// </summary>
        public string CancelDYWaybill(IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> _billOrderList, ref IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> updatedOrderList)
        {
            updatedOrderList = new List<jalrero.BRINERENOrderPrint.DbEntity.Bill_order>();
            List<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> newOrderList = new List<jalrero.BRINERENOrderPrint.DbEntity.Bill_order>();
            // Only the first order of each logistics number is kept because one cancellation
            // covers every order on that number: for orders A and B both on number 123, only A is
            // sent.
            foreach (jalrero.BRINERENOrderPrint.DbEntity.Bill_order bill in _billOrderList)
            {
                if (newOrderList.Find(p => p.Logisticsno == bill.Logisticsno) == null)
                {
                    newOrderList.Add(bill);
                }
            }
            string temp = string.Empty;
            string result = string.Empty;
            foreach (jalrero.BRINERENOrderPrint.DbEntity.Bill_order entity in newOrderList)
            {
                // The orders sharing the number are read before the remote cancel, and on success
                // these, not the ones passed in, are cleared.
                IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> orderList = _orderListService.GetOrderByLogisticNo(entity.Logisticsno);
                result = NewMelledorWaybillCodeGetPresenter.CancelDYWaybill(entity.Logisticsno, entity.Logisticscompanyid, entity.Shopid, entity.PrintedShopId);
                // An empty result from CancelDYWaybill counts as success; any other text is taken
                // as the failure reason.
                if (string.IsNullOrEmpty(result))
                {
                    foreach (jalrero.BRINERENOrderPrint.DbEntity.Bill_order order in orderList)
                    {
                        // The number is saved before the fields are cleared because it is needed
                        // below to strip it from the order's count record.
                        string logisticNo = order.Logisticsno;
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;
                        order.Deliveryprintno = "";
                        order.Islogisticsprinted = 0;
                        updatedOrderList.Add(order);
                        //获取物流单号计数
                        jalrero.BRINERENOrderPrint.DbEntity.Bill_LogisticsNoCount logisticsNoCount = this._ordersPrintLogisticsSingleService.GetLogisticsNoCount(order.Ordercode);
                        if (logisticsNoCount != null)
                        {
                            string tempLogisticsno = string.Empty;
                            // The number is removed as a substring and leftover commas are then
                            // collapsed: "A,B,C" without B becomes "A,,C" and then "A,C", and
                            // "A,B" without A becomes ",B" and then "B". A value with no comma
                            // left is stored as is, so "A" without A becomes an empty string.
                            logisticsNoCount.LogisticsNo = logisticsNoCount.LogisticsNo.Replace(logisticNo, "");
                            if (logisticsNoCount.LogisticsNo.Contains(","))
                            {
                                foreach (string item in logisticsNoCount.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(item))
                                    {
                                        tempLogisticsno = tempLogisticsno + item + ",";
                                    }
                                }
                                logisticsNoCount.LogisticsNo = tempLogisticsno.Trim(',');
                            }
                            logisticsNoCount.Modifytime = System.DateTime.Now;
                            this._ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logisticsNoCount);
                        }
                    }
                    //更新数据库记录
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrderList);
                    //更新数据库记录
                    SaveWaybillCountRecord(entity.Ordercode, entity.Logisticsno, entity.Logisticscompanyid,
                        entity.Logisticscompany, 0, "抖音电子面单接口", 2);
                }
                else
                {
                    //记录取消失败的数据
                    temp += result + ";";
                }


            }


            return temp;
        }


        /// <summary>
        /// 保存打印订单的快递公司
        /// </summary>
        public object[] SaveLogisticCompany(params object[] parms)
        {
            string errmsg = string.Empty;
            Dictionary<string, IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order>> waybillGroup = null;

            try
            {
                // Called through ExcuteDelegate, so the arguments arrive by position: order list,
                // unite flag and the flag for including empty entries, with both flags read by
                // DataConvert.ToBoolean.
                IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> newBillOrderList = parms[0] as IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order>;
                bool isUnite = DataConvert.ToBoolean(parms[1]);
                bool isContainEmpty = DataConvert.ToBoolean(parms[2]);
                #region 保存快递公司
                //保存快递公司
                waybillGroup = this.ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(newBillOrderList, isUnite, isContainEmpty, out errmsg); 
                #endregion
                // Both paths return a two-element array; when an exception is caught the groups
                // entry stays null because the assignment never completed, and the caller reads
                // that as failure.
                return new object[] { waybillGroup, errmsg };
            }
            catch (Exception e)
            {
                Log.WriteLog(e.Message);
                errmsg = e.Message;
                return new object[] { waybillGroup, errmsg };
            }
        }
        /// <summary> 获取新的运单号 </summary>
        public void MELLEDORNewWaybillGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string result = string.Empty;
            try
            {
                // The print tool comes from the user config entry pddTool / pddToolValue, with an
                // empty default, and decides whether the orders are decrypted.
                PrintToolEnum printTool = PrintToolGetter.GetPrintTool(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig",
                    "pddTool", "pddToolValue", ""));
                if (printTool != PrintToolEnum.菜鸟电子面单工具)
                {
                    billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(billOrderList);
                }

                // Set only after the tool lookup and decryption, so an exception there leaves the
                // caller's list as it was, while a later exception leaves this empty list.
                updatedOrderList = new List<Bill_order>();
                //去除订单索引重复包裹单
                List<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> newOrderList = new List<jalrero.BRINERENOrderPrint.DbEntity.Bill_order>();
                // One order per logistics number is kept, as in CancelDYWaybill.
                foreach (jalrero.BRINERENOrderPrint.DbEntity.Bill_order ord in billOrderList)
                {
                    if (newOrderList.Find(p => p.Logisticsno == ord.Logisticsno) == null)
                    {
                        newOrderList.Add(ord);
                    }
                }
                Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> shopIdOrdersList = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();
                foreach (jalrero.BRINERENOrderPrint.DbEntity.Bill_order ord in newOrderList)
                {
                    IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> orderList = _orderListService.GetOrderByLogisticNo(ord.Logisticsno);
                    IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> tempList = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                    foreach (jalrero.BRINERENOrderPrint.DbEntity.Bill_order groupOrder in orderList)
                    {
                        Jalrero.OrderCommon.Common.DbEntity.Bill_orders convertedOrder = this.GetConvertOrder(groupOrder);
                        tempList.Add(convertedOrder);
                    }
                    // Each package gets its own group under a fresh GUID key, so packages never
                    // merge, and a number that finds no orders still adds an empty group.
                    shopIdOrdersList.Add(Guid.NewGuid().ToString(), tempList);
                }
                int PrintXoffset = 0;
                int PrintYoffset = 0;
                //获取店铺绑定模板是否偏移位置
                Sys_shipTemplate sysTem = CaiNiaoDao.GetTemplateById(newOrderList[0].Logisticscompanyid);
                if (sysTem.TopOffSet != 0)
                {
                    if (!string.IsNullOrEmpty(sysTem.TopOffSet.ToString()))
                    {
                        PrintXoffset = DataConvert.ToInt(sysTem.TopOffSet);
                    }
                }
                if (sysTem.LeftOffSet != 0)
                {
                    if (!string.IsNullOrEmpty(sysTem.LeftOffSet.ToString()))
                    {
                        PrintYoffset = DataConvert.ToInt(sysTem.LeftOffSet);
                    }
                }
                // Prints with an empty printer name and the four trailing flags set to true,
                // unlike PrintedDYDzmd.
                NewMelledorWaybillCodeGetPresenter.MELLEDORWaybillPrint(shopIdOrdersList, SysHelper.CurrSysId, DZMDEnum.单据内容, printTool,
                     sysTem, string.Empty, PrintYoffset
                    , PrintXoffset, true, true, true, true,null);

                // Built from the same converted orders handed to the print call, flattened across
                // all groups and turned back into this project's Bill_order.
                updatedOrderList = shopIdOrdersList.GetAllValues().ListModelTrans<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, jalrero.BRINERENOrderPrint.DbEntity.Bill_order>();

            }
            catch (Exception e)
            {
                // The log gets the full exception, while the user sees only its message.
                Log.WriteLog("获取新的运单号报错，原因：" + e);
                DevExpress.XtraEditors.XtraMessageBox.Show("获取新的运单号报错，原因：" + e.Message);
            }
        }
        /// <summary>
        /// Delegate signatures for native printer manager functions: one takes the url as a char
        /// array and returns an int, and the other takes no arguments and returns an int.
        /// </summary>
        public delegate int InitPrinterManager(char[] url);
        public delegate int ClosePrinterManager();
        /// <summary>
        /// StdCall makes a delegate marshalled as a native function pointer use the stdcall
        /// convention; the callback receives a native string pointer, not a managed string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);

    }

    //错误类型
    public class SmartCheckEntity
    {
        /// <summary>
        /// Holds as typed properties the list, the flag, partner and reason dictionaries and the
        /// count that PrintedDYDzmd otherwise reads by index from an object array.
        /// </summary>
        public IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> billOrderList { get; set; }
        public Dictionary<Bill_order, bool> DicList { get; set; }
        public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; }
        public Dictionary<Bill_order, string> DicReason { get; set; }
        public int wrongNums { get; set; }//提示数量
    }
}
