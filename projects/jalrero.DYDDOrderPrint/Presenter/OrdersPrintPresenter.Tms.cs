/*
 * Prints shipping labels for a batch of orders and cancels waybill numbers already issued.
 * TMSPrint records the print mode and saves the salesperson. It can filter out orders whose
 * delivery province the template cannot reach, then groups the orders by template and converts
 * each group to Bill_orders. It requests waybill numbers through TmsWaybillCodeGetPresenter,
 * copies the results back onto the original Bill_order objects, reports failures and passes the
 * groups to the single or batch print views. TMSDisCard removes repeated waybill numbers, discards
 * each number through the same presenter and clears it from every linked order and from its stored
 * count record.
 */
using System;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity.Enum;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.IService;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.CommonUtil;
using System.Collections;
using Renrafen.ToolBox.Common;
using Top.Api.Domain;
using System.Web;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using RenrafenCommonUtil;
using System.Windows.Forms;
using jalrero.Tool;
using jalrero.Common;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Util;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// isView keeps only the first template group and refreshes grids instead of printing.
        /// isSingle picks the single-print service path over the batch view. isLogisticsAndDelivery
        /// picks which single-print grid is refreshed.
        /// </summary>
        public void TMSPrint(IList<Bill_order> billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            //淘宝菜鸟接口
            string billOrderCheckCainiao = string.Empty;
            // The flag is stored as the text "true" or "false" under IsCaiNiaoPrint, so later
            // reads of that setting see this run's choice.
            if (isCaiNiaoPrint)
            {
                billOrderCheckCainiao = "true";
            }
            else
            {
                billOrderCheckCainiao = "false";
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", billOrderCheckCainiao);
            // SaveOrder's return value replaces the list, so every later step works on the list it
            // returns.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);//保存销售员

            //筛选订单前，先检测一遍普通电子面单省份是否与订单的收件地址匹配。
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true")))
            {
                Dictionary<Bill_order, string> resultListShipTmeplates = null;
                IList<Bill_order> billOrderListBefore = null;
                Dictionary<Bill_order, bool> dicProOrderList = null;
                int iProNum = 0;
                Dictionary<Bill_order, LogisticsPartner> template = null;
                bool checkProvince = false;
                // Only when the current template's company code is "QFKD" does the check use this
                // class's own SmartCheckProvinceWithBill. Every other code goes through
                // LogisticsAddressReachablePresenter, which works on Bill_orders.
                if (billOrderList != null && billOrderList.Count >= 0 && GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "QFKD")
                {
                    checkProvince = true;
                }
               //校验前管理电子面单到达省份和订单地址
                if (checkProvince)
                {
                    // Both checks return a five-slot array: a per-order text map, a per-order
                    // partner map, a per-order bool map, the list before filtering, and a count
                    // that opens the province dialog when above zero. The slots are read by
                    // position, so their order matters.
                    object[] obj = SmartCheckProvinceWithBill(billOrderList);
                    resultListShipTmeplates = obj[0] as Dictionary<Bill_order, string>;
                    template = obj[1] as Dictionary<Bill_order, LogisticsPartner>;
                    dicProOrderList = obj[2] as Dictionary<Bill_order, bool>;
                    billOrderListBefore = obj[3] as IList<Bill_order>;
                    iProNum = DataConvert.ToInt(obj[4]);
                }
                else
                {
                    object[] obj = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(billOrderList),
                        ShipTmpAndLogisticNoPresenter.ShipTemplate);
             
                    Dictionary<Bill_orders, string> resultListShipTmeplatesbl = obj[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, LogisticsPartner> templateb = obj[1] as Dictionary<Bill_orders, LogisticsPartner>;
                    Dictionary<Bill_orders, bool> dicProOrderListbl = obj[2] as Dictionary<Bill_orders, bool>;
                    billOrderListBefore = obj[3] as IList<Bill_order>;
                    iProNum = DataConvert.ToInt(obj[4]);

                    // The Bill_orders keys are turned back into Bill_order keys. The text map is
                    // converted first because the other two conversions take it as an argument.
                    resultListShipTmeplates = ConvertDic(resultListShipTmeplatesbl);
                    template = ConvertDic(resultListShipTmeplates, templateb);
                    dicProOrderList = ConvertDic(resultListShipTmeplates, dicProOrderListbl);
                }


                if (iProNum > 0)
                {
                    // The dialog result decides the flow. "PRINTALL" keeps every order,
                    // "PRINTRIGHT" drops the orders marked false in the returned map, and any
                    // other result ends the whole print.
                    ProvincesOrderListView.showView(dicProOrderList, template, resultListShipTmeplates, true);

                    var returnValue = ProvincesOrderListView.ReturnValue;
                    if (returnValue == "PRINTALL")
                    {
                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        var dicProOrderListTemp = ProvincesOrderListView.ReturnDic;
                        // Removal matches by Id, not by reference, against the dialog's map keys.
                        // The break right after Remove stops the inner foreach, so it never goes
                        // on enumerating the list it just changed.
                        foreach (Bill_order billorder in dicProOrderListTemp.Keys)
                        {
                            if (!dicProOrderListTemp[billorder])
                            {
                                foreach (Bill_order billorderToRemove in billOrderList)
                                {
                                    if (billorderToRemove.Id == billorder.Id)
                                    {
                                        if (dicProOrderListTemp[billorder])
                                            break;
                                        billOrderList.Remove(billorderToRemove);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // Reached when filtering left no orders. A message is shown and nothing is
                // printed.
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = billOrderListBefore;
                    return;
                }
            }
         
            Dictionary<string, IList<Bill_order>> dicShiptmpOrders = new Dictionary<string, IList<Bill_order>>();
            string OrderCodesToUpdateShip = string.Empty;
            // The orders come back grouped under string keys, and everything after this works per
            // group.
            dicShiptmpOrders = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out OrderCodesToUpdateShip);

            // For a preview only the first group in enumeration order is kept, so a preview with
            // several templates shows a single group.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> dicShiptmpOrdersTemp = new Dictionary<string, IList<Bill_order>>();
                foreach(string key in dicShiptmpOrders.Keys)
                {
                    dicShiptmpOrdersTemp.Add(key, dicShiptmpOrders[key]);
                    break;
                }
                dicShiptmpOrders = dicShiptmpOrdersTemp;
            }

            //把Bill_order转化为Bill_orders
            Dictionary<string, IList<Bill_orders>> dicShiptmpOrderData = new Dictionary<string, IList<Bill_orders>>();
            // IsCaiNiaoPrint is set on each order before GetConvertOrder reads it. Empty groups
            // are not added, so dicShiptmpOrderData can hold fewer keys than dicShiptmpOrders.
            foreach (string key in dicShiptmpOrders.Keys)
            {
                IList<Bill_orders> paraBill_OrdersList = new List<Bill_orders>();
                foreach (Bill_order orderBasic in dicShiptmpOrders[key])
                {
                    orderBasic.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders order = GetConvertOrder(orderBasic);
                    paraBill_OrdersList.Add(order);
                }
                if (paraBill_OrdersList.Count > 0)
                {
                    dicShiptmpOrderData.Add(key, paraBill_OrdersList);
                }
            }
            string msg;

            // On the isSF path, if the MonthAccount or CardNumber setting is empty, the entry
            // dialog is started before any waybill request.
            if (isSF)
            {
                string username = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                string pass = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(pass))
                {
                    AddDzmdInfoPresenter.Start();
                }
            }
            // Waybill numbers are requested for every group in dicShiptmpOrderData. The results
            // are read back from those Bill_orders objects in the copy loop below.
            TmsWaybillCodeGetPresenter.TMSPrint(dicShiptmpOrderData, isCaiNiaoPrint, sysId, false, null);//批量获取菜鸟电子面单订单号：包括电子面单和物流单
            // MLSPrintTime keeps a comma-separated history of print times in user config. If it
            // already holds more than five entries, the first (oldest) entry is dropped before the
            // new time is added, e.g. "t1,t2,t3,t4,t5,t6" becomes "t2,t3,t4,t5,t6,now". Otherwise
            // the new time is added after a comma, so an empty setting becomes ",now".
            string MLSPrintTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string[] timesArray = MLSPrintTime.Split(',');
            if ((timesArray.Length > 5) || (timesArray.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200))
            {
                bool isFirst = true;
                MLSPrintTime = "";
                foreach (string time in timesArray)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        MLSPrintTime += time + ",";
                    }
                }
                MLSPrintTime = MLSPrintTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                MLSPrintTime = MLSPrintTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            MLSPrintTime = MLSPrintTime.Trim();
            // A last length cap. If the history still reaches 200 characters, everything before
            // the first comma is cut and commas left at either end are trimmed.
            if (MLSPrintTime.Length >= 200)
            {
                MLSPrintTime = MLSPrintTime.Substring(MLSPrintTime.IndexOf(',')).Trim(',');
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLSPrintTime);
            //重新将电子面单赋值给最初的订单，解决其他接口中由于电子面单固定，导致的第二次获取电子面单可能会出错（主要是韵达、中通）
            foreach (string key1 in dicShiptmpOrders.Keys)
            {
                foreach (string key2 in dicShiptmpOrderData.Keys)
                {
                    if (key2 == key1)
                    {
                        IList<Bill_orders> billOrdersList = dicShiptmpOrderData[key2];
                        IList<Bill_order> billOrderList1 = dicShiptmpOrders[key1];
                        foreach (Bill_orders billOrders in billOrdersList)
                        {
                            foreach (Bill_order billOrder in billOrderList1)
                            {
                                
                                if (billOrder.Ordercode == billOrders.Ordercode)
                                {
                                    billOrder.Logisticsno = billOrders.Logisticsno;
                                    billOrder.ShortAddress = billOrders.ShortAddress;
                                    billOrder.SellShopName = billOrders.SellShopName;
                                    billOrder.PackageCenterCode = billOrders.PackageCenterCode;
                                    billOrder.PackageCenterName = billOrders.PackageCenterName;
                                    billOrder.IsPackage = billOrders.IsPackage;
                                    billOrder.ShippingBranchName = billOrders.ShippingBranchName;
                                    billOrder.ShippingBranchCode = billOrders.ShippingBranchCode;
                                    billOrder.MonthAccount = billOrders.MonthAccount;
                                    billOrder.CardNumber = billOrders.CardNumber;
                                    billOrder.PrintBatchTime = billOrders.PrintBatchTime;
                                    billOrder.PrintPageIndex = billOrders.PrintPageIndex;
                                    billOrder.Buyernick = billOrders.Buyernick;
                                    billOrder.Buyermessage = billOrders.Buyermessage;
                                    billOrder.Orderremark = billOrders.Orderremark;
                                    billOrder.RouteCode = billOrders.RouteCode;
                                    billOrder.ErrorMsg = billOrders.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            //添加了订单失败的原因由各种接口回填到订单中（例如顺丰接口打印失败），最后的物流运单打印界面显示获取物流运单失败的原因，用户可根据原因修改订单信息重新获取电子面单并打印。但菜鸟接口异常原因在菜鸟获取电子面单时已经提示
            string msgToPrint = string.Empty;
            // Each order with an ErrorMsg is added to the failure text and saved right away. With
            // no waybill number, its company is cleared before saving. With one, a PPCod of the
            // form "company;companyId;templateName;templateId" restores the company and template,
            // and any other count of parts leaves them as they are.
            foreach (string key1 in dicShiptmpOrders.Keys)
            {
                IList<Bill_order> billorders = dicShiptmpOrders[key1];
                if (billorders.Count > 0)
                {
                    foreach (Bill_order bill in billorders)
                    {
                        if (!string.IsNullOrEmpty(bill.ErrorMsg))
                        {
                            // Entries are separated by the full-width "；", not by a comma.
                            msgToPrint += bill.ErrorMsg + "；";//将错误原因根据不同物流公司返回的原因已经存到错误错误信息列ErrorMsg中
                            //此处如果获取到物流单号，则还要注意将上次的物流公司id和物流公司名称保存在Logisticscompanyid和Logisticscompany中
                            //在普通电子面单、京东电子面单、苏宁电子面单获取失败时，想要保留订单选择的快递单模板中的快递公司时，要单独强行保存一次快递公司，不然会被清空
                            if (string.IsNullOrEmpty(bill.Logisticsno))
                            {
                                bill.Logisticscompany = "";
                                bill.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(bill);
                            }
                            else
                            {
                                if(!string.IsNullOrEmpty(bill.PPCod) && bill.PPCod.Contains(";"))
                                {
                                    string[] logisticsInfo = bill.PPCod.Split(';');
                                    if(logisticsInfo.Length== 4)
                                    {
                                        bill.Logisticscompany = logisticsInfo[0];
                                        bill.Logisticscompanyid = DataConvert.ToInt(logisticsInfo[1]);
                                        bill.Logisticsprinttmpname = logisticsInfo[2];
                                        bill.Logisticsprinttmpid = DataConvert.ToInt(logisticsInfo[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(bill);
                            }
                        }
                        else
                        {
                            string test = ToolServer.ConfigData.GetUserConfig("AppConfig", "CNSinglePrint", bill.Ordercode+"IsCNSinglePrinted", "true");
                        }
                    }
                }
            }
            // The failure text is shown in a modal dialog before any print view is refreshed.
            if (!string.IsNullOrEmpty(msgToPrint))
            {
                msgToPrint = msgToPrint.Trim(',');
                string preMsg = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine;
                msg = preMsg + msgToPrint;//加上“以下订单获取电子面单失败，请查看订单信息是否有误”
                ShowLogisticsNoRecordView.Start(msg);
                ShowLogisticsNoRecordView.ShowDialog();//显示获取物流单失败原因
            }
            msg = string.Empty;
            // In single-print mode a preview refreshes one of two grids and calls
            // LogisticsPrintedView, and otherwise LogisticsPrinted prints. Both can return text
            // through msg, which was reset just above so the earlier failure text is not shown
            // twice.
            if (isSingle)
            {
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicShiptmpOrders);
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicShiptmpOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicShiptmpOrderData, ref msg);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(dicShiptmpOrders);
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicShiptmpOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicShiptmpOrderData, ref msg);
                    }
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(dicShiptmpOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicShiptmpOrderData, ref msg);
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    // A message that contains order numbers goes to the record dialog. Any other
                    // message is shown on the single-print view.
                    if (msg.Contains("订单编号"))//异常订单中包含订单编号，则提示指定订单编号打印失败，其他则是快递模板统计失败原因
                    {
                        ShowLogisticsNoRecordView.Start(msg);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(msg);
                    }
                }
            }
            else
            {
                // In batch mode a preview only refreshes the settings grid. Otherwise the settings
                // view is closed and the batch print grid is loaded.
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(dicShiptmpOrders);
                }
                else
                {
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(dicShiptmpOrders);
                }
            }
            // The count reported is the size of the filtered billOrderList, not the number of
            // waybills obtained.
            UploadPrintedNums(billOrderList.Count, true);

        }
        public string TMSDisCard(IList<Bill_order> _billOrderList,ref IList<Bill_order> updatedOrderList)
        {
            // An order is kept only if no kept order has the same Logisticsno, e.g. A(n1), B(n1),
            // C(n2) keeps A and C. isSame ends true only when none of the kept orders matched.
            IList<Bill_order> tempBill_Orders = new List<Bill_order>();//购物车中物流公司已分好，可能存在一张，即一个运单，多张订单的情况
            foreach (Bill_order bo in _billOrderList)//去除物流单号重复的订单
            {
                bool isSame = false;
                if (tempBill_Orders.Count > 0)
                {
                    foreach (Bill_order minsBo in tempBill_Orders)
                    {
                        if (minsBo.Logisticsno == bo.Logisticsno)
                        {
                            isSame = false;
                            break;
                        }
                        else
                        {
                            isSame = true;
                        }
                    }
                }
                else
                {
                    isSame = true;
                }
                if (isSame)
                {
                    tempBill_Orders.Add(bo);
                }
            }
            string logisticsStrings = string.Empty;
            string msg = string.Empty;
            IList<Bill_order> updatedOrders = new List<Bill_order>();
            foreach (Bill_order bo in tempBill_Orders)
            {
                // Linked orders are looked up before the discard call, so every order that shares
                // this number can be cleared once the discard succeeds.
                IList<Bill_order> relateOrders = _orderListService.GetOrderByLogisticNo(bo.Logisticsno);//根据物流单号查询关联的订单
                string logisticsCompany = LogisticsCompanyGetter.GetLogisticsCompany(bo.Logisticscompanyid);
                logisticsCompany = GetCPCode(logisticsCompany);
                string msgTemp = TmsWaybillCodeGetPresenter.tmsWaybillDiscard(logisticsCompany, bo.Logisticsno);
                // An empty reply counts as success. Any other text is collected, followed by ";",
                // into the return value, so an empty return means every discard succeeded.
                if (string.IsNullOrEmpty(msgTemp))
                {
                    foreach (Bill_order ordersRelateLogisticsNo in relateOrders)
                    {
                        // The old number is kept before clearing because the count record is
                        // searched for it below.
                        string logisticsNoDiscarded = ordersRelateLogisticsNo.Logisticsno;
                        ordersRelateLogisticsNo.Logisticsno = "";
                        ordersRelateLogisticsNo.Logisticscompany = "";
                        ordersRelateLogisticsNo.IsPackage = 0;
                        ordersRelateLogisticsNo.Deliveryprintno = "";
                        updatedOrders.Add(ordersRelateLogisticsNo);
                        //顺便将原来已经打印面单清空，使为分配过面单的订单显示打印按钮
                        Bill_LogisticsNoCount billLogisticsNoCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(ordersRelateLogisticsNo.Ordercode);
                        if (billLogisticsNoCount != null)
                        {
                            string tempMsg = string.Empty;
                            // The discarded number is removed from the record's comma-separated
                            // list and empty slots are dropped. For example, "n1,n2,n3" without n2
                            // becomes "n1,,n3" and then "n1,n3". If no comma remains, the replaced
                            // text is stored as it is.
                            billLogisticsNoCount.LogisticsNo = billLogisticsNoCount.LogisticsNo.Replace(logisticsNoDiscarded, "");
                            if (billLogisticsNoCount.LogisticsNo.Contains(","))
                            {
                                string[] logisticsNos = billLogisticsNoCount.LogisticsNo.Split(',');
                                foreach (string logisticsNo in logisticsNos)
                                {
                                    if (!string.IsNullOrEmpty(logisticsNo))
                                    {
                                        tempMsg += logisticsNo + ",";
                                    }
                                }
                                billLogisticsNoCount.LogisticsNo = tempMsg.Trim(',');
                            }

                            billLogisticsNoCount.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(billLogisticsNoCount);

                        }
                    }
                    // updatedOrders builds up across all successful numbers. Each call here passes
                    // every order cleared so far, and the ref parameter ends up holding that same
                    // full list.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrders);
                    updatedOrderList = updatedOrders;
                    // One record is saved per discarded number, using the kept order that carried
                    // it.
                    SaveWaybillCountRecord(bo.Ordercode, bo.Logisticsno, bo.Logisticscompanyid, bo.Logisticscompany, SysHelper.CurrSysId, "淘宝菜鸟接口", 2);
                }
                else
                {
                    logisticsStrings = logisticsStrings + msgTemp + ";";
                }
            }
            return logisticsStrings;
        }

        public void ShowTMSSetView()
        {
            // Opening the settings view is handed off to OrderPrintByCaiNiaoPresenter.
            OrderPrintByCaiNiaoPresenter.showSetView();
        }

        //对特殊物流公司进行处理
        public string GetCPCode(string cpCode)
        {
            // Codes not listed here are returned unchanged. TMSDisCard passes the company found
            // from the order's company id through this method before the discard request.
            if (cpCode == "RFD")
            {
                cpCode = "100004928";
            }
            else if (cpCode == "YZBK")
            {
                cpCode = "5000000007756";
            }
            else if (cpCode == "AN")
            {
                cpCode = "2608021499_235";
            }
            else if (cpCode == "KY")
            {
                cpCode = "CN7000001003751";//菜鸟文档中快运的编码为CHINA_EXPRESS，但是当选择菜鸟库存时，申通基础码为CN7000001003751
            }
            return cpCode;
        }
    }
}
