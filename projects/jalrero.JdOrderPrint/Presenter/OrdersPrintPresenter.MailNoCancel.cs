/*
 * 业务逻辑层，订单面单打印页面PRESENTER
 * 
 * 
 * 
 * */

using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Ilogistics;
using Jalrero.OrderCommon.Logistics;
using Jalrero.OrderCommon.Yitong;
using Jalrero.OrderCommon.Yunda;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity.Enum;
using jalrero.JdOrderPrint.DbEntity.POCO;
using Jalrero.OrderCommon.SmsTmp;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TopSdk;
using XmlResultCls;
using fqsdkapi;
using jalrero.JdOrderPrint.DbEntity.model;

namespace jalrero.JdOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印单面单PRESENTER
    /// </summary>
    public partial class OrdersPrintPresenter:CommonBasePresenter,IOrdersPrintPresenter
    {

        /// <summary>
        /// 设置打印信息
        /// </summary>
        public string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite)
        {
            // Asks ShipTmpAndLogisticNoPresenter to create waybill numbers for the selected
            // orders, writes the returned logistics fields back into the stored orders, and closes
            // the settings view and refreshes the batch-print grid only when no error text came
            // back. The error text is returned to the caller either way.
            Dictionary<string, IList<Bill_order>> updatedOrderList = new Dictionary<string, IList<Bill_order>>();
            string res = string.Empty;
            // AutoCreateLogisticNo groups the updated orders in a dictionary and puts any error
            // text into res. The orders it did return are still saved below, even when res is not
            // empty.
            updatedOrderList = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out res);
            foreach (string key in updatedOrderList.Keys)
            {
                foreach (Bill_order updateOrder in updatedOrderList[key])
                {
                    // The stored order is reloaded by Id, and only the six logistics and print
                    // fields are copied onto it. The other stored fields are never taken from the
                    // returned copy.
                    Bill_order oriOrder = _orderListService.GetOrder(updateOrder.Id);
                    oriOrder.Logisticsno = updateOrder.Logisticsno;
                    oriOrder.Logisticscompany = updateOrder.Logisticscompany;
                    oriOrder.Deliveryprintno = updateOrder.Deliveryprintno;
                    oriOrder.Logisticsprinter = updateOrder.Logisticsprinter;
                    oriOrder.Logisticsprinttmpname = updateOrder.Logisticsprinttmpname;
                    oriOrder.Logisticsprinttmpid = updateOrder.Logisticsprinttmpid;
                    _orderListService.SaveOrder(oriOrder);
                }
            }
            // An empty res is the success signal. On failure the views stay as they are, but the
            // orders saved above keep their new numbers.
            if (string.IsNullOrEmpty(res))
            {
                LogisticsPrintSetView.Close();
                LogisticsPluralityPrintView.RefDataGrid(updatedOrderList, isUnite, false);
            }

            return res;
        }

        #region 单面单,线上下单接口

        /// <summary>
        /// 作废运单号
        /// </summary>
        public string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Keeps the first bill for each distinct Logisticsno, so every waybill is cancelled
            // once even when several orders share it. For example, bills with numbers A, A, B
            // leave A and B.
            IList<Bill_order> orderList = new List<Bill_order>();
            foreach (Bill_order bill in _billOrderList)
            {
                bool _isExist = false;
                if (orderList.Count > 0)
                {
                    // _isExist ends true only when no kept bill has the same number, because a
                    // match sets it false and stops the scan.
                    foreach (Bill_order order in orderList)
                    {
                        if (order.Logisticsno == bill.Logisticsno)
                        {
                            _isExist = false;
                            break;
                        }
                        else
                        {
                            _isExist = true;
                        }
                    }
                }
                else
                {
                    _isExist = true;
                }
                if (_isExist)
                {
                    orderList.Add(bill);
                }
            }
            // These values are reused by every pass of the loop below. msg collects failure text
            // from all couriers, and updateOrderList collects every order that was cleared.
            string orderCode = string.Empty;
            string msg = string.Empty;
            string logisticscompany = string.Empty;
            string appKey = string.Empty;
            string appSecrect = string.Empty;
            string appKey1 = string.Empty;
            IList<Bill_order> updateOrderList = new List<Bill_order>();
            // Each pass picks a courier, loads its account, builds the courier's order code and
            // calls that courier's cancel API. A success clears the matching orders and records
            // the cancellation.
            foreach (Bill_order bill in orderList)
            {
                // The courier is chosen by a substring of the print-template name, and the first
                // match wins. If the name matches none of these, logisticscompany keeps the
                // previous bill's value, which is empty for the first bill.
                if (bill.Logisticsprinttmpname.Contains("圆通"))
                {
                    logisticscompany = "圆通";
                }
                else if (bill.Logisticsprinttmpname.Contains("中通"))
                {
                    logisticscompany = "中通";
                }
                else if (bill.Logisticsprinttmpname.Contains("申通"))
                {
                    logisticscompany = "申通";
                }
                else if (bill.Logisticsprinttmpname.Contains("韵达"))
                {
                    logisticscompany = "韵达";
                }
                else if (bill.Logisticsprinttmpname.Contains("安能"))
                {
                    logisticscompany = "安能";
                }
                else if (bill.Logisticsprinttmpname.Contains("百世"))
                {
                    logisticscompany = "百世";
                }
                else if (bill.Logisticsprinttmpname.Contains("供应链"))
                {
                    logisticscompany = "百世供应链";
                }
                // The account is stored as "key/secret" or "key/secret/key1", split on '/'. The
                // three fields are reset on each pass, so a bill for a courier without a
                // stored account does not reuse the previous bill's values.
                appKey = string.Empty;
                appSecrect = string.Empty;
                appKey1 = string.Empty;
                // GetAccount returns the stored account string for this courier name. An empty
                // result leaves all three credential fields empty, which sends the bill into the
                // prompt below.
                string account = GetAccount(logisticscompany);
                if (!string.IsNullOrEmpty(account))
                {
                    // For example, "k/s" gives appKey "k", appSecrect "s" and an empty appKey1,
                    // while "k/s/x" also sets appKey1 to "x". With any other count of parts,
                    // appKey1 stays empty.
                    string[] array = account.Split('/');
                    if (array.Length > 0)
                    {
                        appKey = array[0];
                        appSecrect = array[1];
                        if (array.Length == 3)
                        {
                            appKey1 = array[2];
                        }
                    }
                }

                // The credentials a courier needs differ. 安能 needs only the secret, 百世供应链 needs
                // all three parts, and every other courier needs key and secret.
                if ((logisticscompany == "安能" && string.IsNullOrEmpty(appSecrect)) ||
                    (logisticscompany == "百世供应链" && (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecrect) || string.IsNullOrEmpty(appKey1))) ||
                    ((logisticscompany != "安能" && logisticscompany != "百世供应链") && (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecrect))))
                {
                    // AddKdInfoPresenter.Start is given the courier name before the account is
                    // read a second time. The same three-way credential test is then applied again
                    // to what comes back.
                    AddKdInfoPresenter.Start(logisticscompany);
                    account = GetAccount(logisticscompany);
                    if (!string.IsNullOrEmpty(account))
                    {
                        string[] array = account.Split('/');
                        if (array.Length > 0)
                        {
                            appKey = array[0];
                            appSecrect = array[1];
                            if (array.Length == 3)
                            {
                                appKey1 = array[2];
                            }
                        }
                    }
                    // The loop stops as soon as one courier still lacks credentials after the
                    // dialog. Orders already cancelled earlier in this loop stay cleared in memory
                    // and in storage, and are returned to the caller with the messages so far.
                    if (logisticscompany == "安能")
                    {
                        if (string.IsNullOrEmpty(appSecrect))
                        {
                            break;
                        }
                    }
                    else if (logisticscompany == "百世供应链")
                    {
                        if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecrect) || string.IsNullOrEmpty(appKey1))
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecrect))
                        {
                            break;
                        }
                    }
                }
                // orderCode is what the 圆通, 中通, 韵达 and 百世供应链 requests send as the client order id.
                // The 安能 request sends only the waybill number.
                orderCode = string.Empty;
                if (bill.IsPackage == 1)
                {
                    int printIndex = 0;
                    // For a package order (IsPackage == 1), the split record for this order and
                    // waybill under "WD" supplies the print index. Without a record the index
                    // stays 0.
                    var splitInfo = _orderListService.GetSplitRecord(bill.Ordercode, bill.Logisticsno, "WD");
                    if (splitInfo != null)
                    {
                        printIndex = splitInfo.PrintIndex;
                    }
                    // For example, Ordercode "123" with PrintIndex 2 gives "123E0002", and with no
                    // split record it gives "123E0000".
                    orderCode = bill.Ordercode + "E000" + printIndex;
                }
                else
                {
                    orderCode = bill.Ordercode;
                }
                string logisticsno = string.Empty;
                string logisticsCompany = string.Empty;
                string resultCode = string.Empty;
                // waybillList holds only this bill's cleared orders and is what gets persisted.
                // updateOrderList keeps the cleared orders from every pass for the caller.
                IList<Bill_order> waybillList = new List<Bill_order>();
                if (logisticscompany == "圆通")
                {
                    // Sends key, secret, waybill number and order code, then parses the XML reply.
                    // A reply that does not parse to CancelResponse gives null, and the bill is
                    // skipped with no message.
                    resultCode = OBTEVO.InterfaceAPI.MailNoCancel(appKey, appSecrect, bill.Logisticsno, orderCode);
                    OBTEVO.CancelResponse resCancel = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.CancelResponse), resultCode) as OBTEVO.CancelResponse;
                    if (resCancel != null)
                    {
                        // Only the literal string "true" counts as success. Any other value adds
                        // the reason to msg.
                        if (resCancel.success == "true")
                        {
                            // Every bill in the caller's full list with this waybill number is
                            // cleared, including duplicates that the first loop dropped. The
                            // number and company are saved first because clearing them would lose
                            // them for the record below.
                            foreach (var tmpBill in _billOrderList)
                            {
                                if (tmpBill.Logisticsno == bill.Logisticsno)
                                {
                                    logisticsno = tmpBill.Logisticsno;
                                    logisticsCompany = tmpBill.Logisticscompany;
                                    tmpBill.Logisticsno = "";
                                    tmpBill.Logisticscompany = "";
                                    tmpBill.IsPackage = 0;
                                    tmpBill.Deliveryprintno = "";
                                    tmpBill.Islogisticsprinted = 0;
                                    waybillList.Add(tmpBill);
                                    updateOrderList.Add(tmpBill);
                                }
                            }
                            // Persists the cleared orders. Only this bill's waybillList is passed,
                            // so orders from earlier passes are not written again here.
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(waybillList);
                            // Records the cancellation against the original order code, using the
                            // waybill number and company captured before the clear, the current
                            // system id and an interface label.
                            SaveWaybillCountRecord(bill.Ordercode, logisticsno, bill.Logisticscompanyid, logisticsCompany, SysHelper.CurrSysId, "圆通网点接口", 2);
                        }
                        else
                        {
                            // Failure reasons are joined with ";" so that several bills can report
                            // in one string.
                            msg += resCancel.reason + ";";
                        }
                    }
                }
                else if (logisticscompany == "中通")
                {
                    // The 中通 cancel identifies the order only by orderCode, with an empty remark.
                    // The waybill number itself is not sent.
                    ZTOSDK.CancelEntity ctModel = new ZTOSDK.CancelEntity();
                    ctModel.id = orderCode;
                    ctModel.remark = "";
                    resultCode = ZTOSDK.PostDateFunc.OrderCancel(appKey, appSecrect, ctModel);
                    ZTOSDK.ResponseEntity response = ZTOSDK.JsonClassDic.JsonStringToEntity(resultCode, typeof(ZTOSDK.ResponseEntity)) as ZTOSDK.ResponseEntity;
                    if (response != null)
                    {
                        // The JSON reply counts as success only when Result is the string "true".
                        // Otherwise its Remark is added to msg.
                        if (response.Result == "true")
                        {
                            foreach (var tmpBill in _billOrderList)
                            {
                                if (tmpBill.Logisticsno == bill.Logisticsno)
                                {
                                    logisticsno = tmpBill.Logisticsno;
                                    logisticsCompany = tmpBill.Logisticscompany;
                                    tmpBill.Logisticsno = "";
                                    tmpBill.Logisticscompany = "";
                                    tmpBill.IsPackage = 0;
                                    tmpBill.Deliveryprintno = "";
                                    tmpBill.Islogisticsprinted = 0;
                                    waybillList.Add(tmpBill);
                                    updateOrderList.Add(tmpBill);
                                }
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(waybillList);
                            SaveWaybillCountRecord(bill.Ordercode, logisticsno, bill.Logisticscompanyid, logisticsCompany, SysHelper.CurrSysId, "中通网点接口", 2);
                        }
                        else
                        {
                            msg += response.Remark + ";";
                        }
                    }
                }
                else if (logisticscompany == "安能")
                {
                    // The 安能 request carries only the waybill number. The key and secret checked
                    // above are not passed to CancelSubmit.
                    ANSDK.CancelRequestVO model = new ANSDK.CancelRequestVO { ewbNo = bill.Logisticsno };
                    resultCode = ANSDK.PostDateFunc.CancelSubmit(model);
                    object objCancel = ANSDK.PostDateFunc.JsonStringToEntity(resultCode, typeof(ANSDK.CancelResponseVO));
                    if (objCancel != null)
                    {
                        ANSDK.CancelResponseVO cancelResponse = objCancel as ANSDK.CancelResponseVO;
                        // A result of true clears the orders. Otherwise resultInfo is appended
                        // with no ";" separator, unlike the 圆通, 中通 and 韵达 branches.
                        if (cancelResponse.result == true)
                        {
                            foreach (var tmpBill in _billOrderList)
                            {
                                if (tmpBill.Logisticsno == bill.Logisticsno)
                                {
                                    logisticsno = tmpBill.Logisticsno;
                                    logisticsCompany = tmpBill.Logisticscompany;
                                    tmpBill.Logisticsno = "";
                                    tmpBill.Logisticscompany = "";
                                    tmpBill.IsPackage = 0;
                                    tmpBill.Deliveryprintno = "";
                                    tmpBill.Islogisticsprinted = 0;
                                    waybillList.Add(tmpBill);
                                    updateOrderList.Add(tmpBill);
                                }
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(waybillList);
                            SaveWaybillCountRecord(bill.Ordercode, logisticsno, bill.Logisticscompanyid, logisticsCompany, SysHelper.CurrSysId, "安能网点接口", 2);

                        }
                        else
                        {
                            msg += cancelResponse.resultInfo;
                        }
                    }
                }
                else if (logisticscompany == "百世供应链")
                {
                    // customerCode is filled from appSecrect, the second part of the account, and
                    // the client is built with appKey and appSecrect. The third part, appKey1, is
                    // only checked for presence.
                    tmsCancelOrder.TmsCancelOrderReq orderReq = new tmsCancelOrder.TmsCancelOrderReq();
                    orderReq.customerCode = appSecrect;
                    orderReq.orderCode = orderCode;
                    var client = new Base.Client("http://183.129.172.49/o2o/api/process", appKey, appSecrect);
                    tmsCancelOrder.TmsCancelOrderRsp tmsCancelOrder = client.execute<tmsCancelOrder.TmsCancelOrderRsp>(orderReq);
                    // A null reply skips the bill silently. A false result appends
                    // errorDescription with no separator.
                    if (tmsCancelOrder != null)
                    {
                        if (tmsCancelOrder.result == true)
                        {
                            foreach (var tmpBill in _billOrderList)
                            {
                                if (tmpBill.Logisticsno == bill.Logisticsno)
                                {
                                    logisticsno = tmpBill.Logisticsno;
                                    logisticsCompany = tmpBill.Logisticscompany;
                                    tmpBill.Logisticsno = "";
                                    tmpBill.Logisticscompany = "";
                                    tmpBill.IsPackage = 0;
                                    tmpBill.Deliveryprintno = "";
                                    tmpBill.Islogisticsprinted = 0;
                                    waybillList.Add(tmpBill);
                                    updateOrderList.Add(tmpBill);
                                }
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(waybillList);
                            SaveWaybillCountRecord(bill.Ordercode, logisticsno, bill.Logisticscompanyid, logisticsCompany, SysHelper.CurrSysId, "百世供应链接口", 2);
                        }
                        else
                        {
                            msg += tmsCancelOrder.errorDescription;
                        }
                    }
                }
                else if (logisticscompany == "韵达")
                {
                    // 韵达 takes an XML body holding one order, made of the order code and the
                    // waybill number, inside a RequestVO with the partner id, password and the
                    // cancel_order request name.
                    YunDaSDK.Orders orders = new YunDaSDK.Orders();
                    List<YunDaSDK.Order> orderList1 = new List<YunDaSDK.Order>();
                    YunDaSDK.Order order = new YunDaSDK.Order();
                    order.order_serial_no = orderCode; //此订单号为客户端自定义订单号
                    order.mailno = bill.Logisticsno;
                    orderList1.Add(order);
                    orders.order = orderList1;
                    YunDaSDK.RequestVO rv = new YunDaSDK.RequestVO();
                    rv.partnerid = appKey;
                    rv.password = appSecrect;
                    rv.version = "1.0";
                    rv.request = "cancel_order";
                    rv.xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), orders);
                    resultCode = YunDaSDK.InterfaceAPI.CancelOrder(rv);
                    // An unparseable reply leaves responData null, and the bill is skipped like
                    // the other couriers do.
                    YunDaSDK.ResponseVO responseVO = YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), resultCode) as YunDaSDK.ResponseVO;
                    YunDaSDK.ResponseData responData = responseVO == null ? null : responseVO.responseData;
                    // Here status "0" means failure, and its msg is added. Any other status from a
                    // parsed reply is taken as success.
                    if (responData != null && responData.status == "0")
                    {
                        msg += responData.msg + ";";
                    }
                    else if (responData != null)
                    {
                        foreach (var tmpBill in _billOrderList)
                        {
                            if (tmpBill.Logisticsno == bill.Logisticsno)
                            {
                                logisticsno = tmpBill.Logisticsno;
                                logisticsCompany = tmpBill.Logisticscompany;
                                tmpBill.Logisticsno = "";
                                tmpBill.Logisticscompany = "";
                                tmpBill.IsPackage = 0;
                                tmpBill.Deliveryprintno = "";
                                tmpBill.Islogisticsprinted = 0;
                                updateOrderList.Add(tmpBill);
                                waybillList.Add(tmpBill);
                            }
                        }
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(waybillList);
                        SaveWaybillCountRecord(bill.Ordercode, logisticsno, bill.Logisticscompanyid, logisticsCompany, SysHelper.CurrSysId, "韵达网点接口", 2);

                    }
                }
            }
            // The ref parameter is always replaced, even when the loop stopped early for missing
            // credentials. It then holds only the orders cleared before that point.
            updatedOrderList = updateOrderList;
            return msg;
        }

        /// <summary>
        /// 取消菜鸟云平台电子面单
        /// </summary>
        public string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Cancels Cainiao cloud-platform waybills. Each distinct waybill is cancelled once,
            // and then every stored order carrying that number is cleared and removed from its
            // number-count record.
            IList<Bill_order> orderList = new List<Bill_order>();
            foreach (Bill_order bill in _billOrderList)
            {
                bool _isExist = false;
                if (orderList.Count > 0)
                {
                    foreach (Bill_order order in orderList)
                    {
                        if (order.Logisticsno == bill.Logisticsno)
                        {
                            _isExist = false;
                            break;
                        }
                        else
                        {
                            _isExist = true;
                        }
                    }
                }
                else
                {
                    _isExist = true;
                }
                if (_isExist)
                {
                    orderList.Add(bill);
                }
            }
            string delOrderCode = string.Empty;
            string msg = string.Empty;
            IList<Bill_order> refreshOrderList = new List<Bill_order>();
            // Each pass gets its own delOrderCode. Only failures add to msg, and only successes
            // add to refreshOrderList.
            foreach (Bill_order bill in orderList)
            {
                delOrderCode = string.Empty;
                // The orders are reloaded from storage by waybill number, not taken from the
                // caller's list. The orders cleared below are these reloaded objects.
                IList<Bill_order> billOrderList = _orderListService.GetOrderByLogisticNo(bill.Logisticsno);
                if (billOrderList.Count > 0)
                {
                    // Joins the order codes of every order sharing the waybill with commas. For
                    // example, orders A1 and A2 give "A1,A2", and a single order gives just its
                    // code.
                    for (int i = 0; i < billOrderList.Count; i++)
                    {
                        if (i == billOrderList.Count - 1)
                        {
                            delOrderCode += billOrderList[i].Ordercode;
                        }
                        else
                        {
                            delOrderCode += billOrderList[i].Ordercode + ",";
                        }

                    }
                }
                // CancelPrintedOrder receives the package flag, the order code, the waybill
                // number, the company id, the joined codes and the shop that printed the waybill.
                // An empty return means the cancel succeeded.
                string errMsg = OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(bill.IsPackage, bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, delOrderCode, bill.PrintedShopId);

                if (string.IsNullOrEmpty(errMsg))
                {
                    foreach (Bill_order billOrder in billOrderList)
                    {
                        // The number is captured before it is cleared, because it is needed to
                        // strip this waybill from the count record.
                        string oriLogisticNo = billOrder.Logisticsno;
                        billOrder.Logisticsno = "";
                        billOrder.Logisticscompany = "";
                        billOrder.IsPackage = 0;
                        billOrder.Deliveryprintno = "";
                        billOrder.Islogisticsprinted = 0;
                        refreshOrderList.Add(billOrder);
                        // Each order may have a Bill_LogisticsNoCount whose LogisticsNo is a
                        // comma-separated list of the waybills it has held. Orders without one are
                        // only cleared.
                        Bill_LogisticsNoCount countModel = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(billOrder.Ordercode);
                        if (countModel != null)
                        {
                            string newLogisticNo = string.Empty;
                            // Replace removes every occurrence of the number as a substring. For
                            // example, "111,222,333" minus "222" becomes "111,,333", and the split
                            // below turns that into "111,333".
                            countModel.LogisticsNo = countModel.LogisticsNo.Replace(oriLogisticNo, "");
                            // The list is rebuilt only when a comma remains. A lone number such as
                            // "222" becomes "" and is saved as is.
                            if (countModel.LogisticsNo.Contains(","))
                            {
                                foreach (string tmpStr in countModel.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(tmpStr))
                                    {
                                        newLogisticNo += tmpStr + ",";
                                    }
                                }
                                countModel.LogisticsNo = newLogisticNo.Trim(',');
                            }
                            countModel.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(countModel);
                        }
                    }
                    // Persists the cleared orders, then hands the same list to the caller.
                    // updatedOrderList is only assigned after a success, so if every cancel fails
                    // the caller's list is left untouched.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(refreshOrderList);
                    updatedOrderList = refreshOrderList;
                    // The record uses bill's own number and company, which come from the
                    // deduplicated caller bill and are not cleared by the loop above.
                    SaveWaybillCountRecord(bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, bill.Logisticscompany, SysHelper.CurrSysId, "淘宝菜鸟接口", 2);
                }
                else
                {
                    msg += errMsg + ";";
                }
            }
            return msg;
        }

        /// <summary>
        /// 物流云菜鸟作废
        /// </summary>
        public string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {

            // Same flow as Cancel but through the Cainiao logistics-cloud discard call. The
            // courier code is looked up from the company id and may be remapped by GetCPCode.
            IList<Bill_order> orderList = new List<Bill_order>();
            foreach (Bill_order bill in _billOrderList)
            {
                bool _isExist = false;
                if (orderList.Count > 0)
                {
                    foreach (Bill_order order in orderList)
                    {
                        if (order.Logisticsno == bill.Logisticsno)
                        {
                            _isExist = false;
                            break;
                        }
                        else
                        {
                            _isExist = true;
                        }
                    }
                }
                else
                {
                    _isExist = true;
                }
                if (_isExist)
                {
                    orderList.Add(bill);
                }
            }
            string delOrderCode = string.Empty;
            string msg = string.Empty;
            IList<Bill_order> updateOrderList = new List<Bill_order>();
            foreach (Bill_order bill in orderList)
            {
                IList<Bill_order> billOrderList = _orderListService.GetOrderByLogisticNo(bill.Logisticsno);
                // The company id is turned into a courier code, and GetCPCode may replace it with
                // the identifier the discard call expects.
                string logisticsCompany = LogisticsCompanyGetter.GetLogisticsCompany(bill.Logisticscompanyid);
                logisticsCompany = GetCPCode(logisticsCompany);
                // An empty return from tmsWaybillDiscard is the success signal, and a non-empty
                // one becomes this bill's entry in msg.
                string errMsg = TmsWaybillCodeGetPresenter.tmsWaybillDiscard(logisticsCompany, bill.Logisticsno);
                if (string.IsNullOrEmpty(errMsg))
                {
                    foreach (Bill_order billOrder in billOrderList)
                    {
                        string oriLogisticNo = billOrder.Logisticsno;
                        billOrder.Logisticsno = "";
                        billOrder.Logisticscompany = "";
                        billOrder.IsPackage = 0;
                        billOrder.Deliveryprintno = "";
                        billOrder.Islogisticsprinted = 0;
                        updateOrderList.Add(billOrder);
                        Bill_LogisticsNoCount countModel = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(billOrder.Ordercode);
                        if (countModel != null)
                        {
                            string newLogisticNo = string.Empty;
                            // Strips the discarded number from the order's stored waybill list.
                            // For example, "111,222" minus "111" gives ",222", which becomes
                            // "222".
                            countModel.LogisticsNo = countModel.LogisticsNo.Replace(oriLogisticNo, "");
                            if (countModel.LogisticsNo.Contains(","))
                            {
                                foreach (string tmpStr in countModel.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(tmpStr))
                                    {
                                        newLogisticNo += tmpStr + ",";
                                    }
                                }
                                countModel.LogisticsNo = newLogisticNo.Trim(',');
                            }
                            countModel.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(countModel);
                        }
                    }

                    // updateOrderList grows across passes and is passed in full each time.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateOrderList);
                    updatedOrderList = updateOrderList;
                    SaveWaybillCountRecord(bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, bill.Logisticscompany, SysHelper.CurrSysId, "菜鸟物流云接口", 2);
                }
                else
                {
                    msg += errMsg + ";";
                }
            }
            return msg;
        }

        /// <summary>
        /// 对接不同菜鸟物流云用的changeid
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetCPCode(string cpCode)
        {
            // Maps four courier codes to fixed identifiers. Any other code, including null, is
            // returned unchanged.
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
                cpCode = "CN7000001003751";
            }
            return cpCode;
        }

        /// <summary>
        /// 取消Alpha电子面单
        /// </summary>
        public string JdAlphaWaybillUnbind(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Unbinds JD Alpha waybills, following the same dedupe, cancel, clear and count-record
            // steps as the Cainiao methods, with the bill converted to Bill_orders for the Alpha
            // presenter.
            IList<Bill_order> orderList = new List<Bill_order>();
            foreach (Bill_order bill in _billOrderList)
            {
                bool _isExist = false;
                if (orderList.Count > 0)
                {
                    foreach (Bill_order order in orderList)
                    {
                        if (order.Logisticsno == bill.Logisticsno)
                        {
                            _isExist = false;
                            break;
                        }
                        else
                        {
                            _isExist = true;
                        }
                    }
                }
                else
                {
                    _isExist = true;
                }
                if (_isExist)
                {
                    orderList.Add(bill);
                }
            }
            string delOrderCode = string.Empty;
            string msg = string.Empty;
            IList<Bill_order> updateOrderList = new List<Bill_order>();
            foreach (Bill_order bill in orderList)
            {
                IList<Bill_order> billOrderList = _orderListService.GetOrderByLogisticNo(bill.Logisticsno);
                // GetConvertOrder builds the Bill_orders form that WjWaybillCodeGetPresenter
                // takes, from the deduplicated bill.
                Bill_orders convertOrder = GetConvertOrder(bill);
                // An empty reply means the unbind succeeded. Otherwise the text is added to msg
                // and the stored orders stay as they are.
                string errMsg = WjWaybillCodeGetPresenter.JdAlphaWaybillUnbind(convertOrder);
                if (string.IsNullOrEmpty(errMsg))
                {
                    foreach (Bill_order billOrder in billOrderList)
                    {
                        string oriLogisticNo = billOrder.Logisticsno;

                        billOrder.Logisticsno = "";
                        billOrder.Logisticscompany = "";
                        billOrder.IsPackage = 0;
                        billOrder.Deliveryprintno = "";
                        billOrder.Islogisticsprinted = 0;
                        updateOrderList.Add(billOrder);
                        Bill_LogisticsNoCount countModel = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(billOrder.Ordercode);
                        if (countModel != null)
                        {
                            string newLogisticNo = string.Empty;
                            countModel.LogisticsNo = countModel.LogisticsNo.Replace(oriLogisticNo, "");
                            if (countModel.LogisticsNo.Contains(","))
                            {
                                foreach (string tmpStr in countModel.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(tmpStr))
                                    {
                                        newLogisticNo += tmpStr + ",";
                                    }
                                }
                                countModel.LogisticsNo = newLogisticNo.Trim(',');
                            }
                            countModel.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(countModel);
                        }
                    }
                    // Persists the cleared orders and exposes the same list to the caller. On
                    // total failure the ref parameter keeps whatever the caller passed in.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateOrderList);
                    updatedOrderList = updateOrderList;
                    SaveWaybillCountRecord(bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, bill.Logisticscompany, SysHelper.CurrSysId, "京东Alpha接口", 2);
                }
                else
                {
                    msg += errMsg + ";";
                }
            }
            return msg;
        }

        /// <summary>
        /// 取消集成商电子面单
        /// </summary>
        public string JdWaybillUnbind(IList<Bill_order> _billOrderList, ref IList<Bill_order> updateOrderList)
        {
            // The result list is replaced at the start, so the caller always gets a fresh list,
            // which stays empty when every unbind fails.
            updateOrderList = new List<Bill_order>();
            List<Bill_order> orderList = new List<Bill_order>();
            foreach (Bill_order bill in _billOrderList)
            {
                // List.Find keeps the first bill for each waybill number, with the same effect as
                // the nested loops in the other cancel methods.
                if (orderList.Find(p => p.Logisticsno == bill.Logisticsno) == null)
                {
                    orderList.Add(bill);
                }
            }
            string delOrderCode = string.Empty;
            string msg = string.Empty;
            foreach (Bill_order bill in orderList)
            {
                string logisticsno = bill.Logisticsno;
                // Stored orders are looked up by the part before the first '-'. For example,
                // "JD001-1-1" is looked up as "JD001", while the unbind call still gets the full
                // bill.
                if (bill.Logisticsno.Contains("-"))
                {
                    logisticsno = bill.Logisticsno.Substring(0, bill.Logisticsno.IndexOf('-'));
                }
                IList<Bill_order> billOrderList = _orderListService.GetOrderByLogisticNo(logisticsno);
                Bill_orders convertOrder = GetConvertOrder(bill);
                // The integrator unbind gets the converted bill, and an empty result means it
                // succeeded.
                string errMsg = WjWaybillCodeGetPresenter.JdWaybillUnbind(convertOrder);
                if (string.IsNullOrEmpty(errMsg))
                {
                    foreach (Bill_order billOrder in billOrderList)
                    {
                        string oriLogisticNo = billOrder.Logisticsno;
                        billOrder.Logisticsno = "";
                        billOrder.Logisticscompany = "";
                        billOrder.IsPackage = 0;
                        billOrder.Deliveryprintno = "";
                        billOrder.Islogisticsprinted = 0;
                        updateOrderList.Add(billOrder);
                        Bill_LogisticsNoCount countModel = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(billOrder.Ordercode);
                        if (countModel != null)
                        {
                            string newLogisticNo = string.Empty;
                            // Removes the cleared number from the order's count record. Any empty
                            // entries left by the removal are dropped only when a comma remains.
                            countModel.LogisticsNo = countModel.LogisticsNo.Replace(oriLogisticNo, "");
                            if (countModel.LogisticsNo.Contains(","))
                            {
                                foreach (string tmpStr in countModel.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(tmpStr))
                                    {
                                        newLogisticNo += tmpStr + ",";
                                    }
                                }
                                countModel.LogisticsNo = newLogisticNo.Trim(',');
                            }
                            countModel.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(countModel);
                        }
                    }
                    // Persists every order cleared so far and records the cancellation under the
                    // bill's full, unsplit waybill number.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateOrderList);
                    SaveWaybillCountRecord(bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, bill.Logisticscompany, SysHelper.CurrSysId, "京东快递接口", 2);
                }
                else
                {
                    msg += errMsg + ";";
                }
            }

            // The returned text joins each failed bill's message with ";", and an empty string
            // means every unbind succeeded.
            return msg;
        }

        #region 获取物流单号

        /// <summary>
        /// 测试-菜鸟云平台电子面单查看设置
        /// </summary>
        public void ShowTMSSetView()
        {
            // Delegates straight to the Cainiao presenter's settings view.
            OrderPrintByCaiNiaoPresenter.showSetView();
        }

        /// <summary>
        /// 显示Alpha平台电子面单
        /// </summary>
        public void ShowAlphaSetView()
        {
            // Opens the Alpha settings through SetAlphaInfoPresenter.Start with the argument 1.
            SetAlphaInfoPresenter.Start(1);
        }
        /// <summary>
        /// 显示Alpha平台电子面单
        /// </summary>
        public void ShowMuiltStoreView()
        {
            // The shop id stays 0 when the current system has no shops or the lookup returns null.
            int tmpShopId = 0;
            int[] sysList = new int[] { SysHelper.CurrSysId };
            // Only shops of the current system are fetched, and the first one in the returned
            // order is used.
            IList<Sys_shop> tmpStoreList = ToolServer.ShopData.GetShopsBySys(sysList);
            if (tmpStoreList != null && tmpStoreList.Count > 0)
            {
                tmpShopId = tmpStoreList[0].Id;
            }
            // Opens the multi-store Alpha view for that shop id, with the same argument 1 used by
            // ShowAlphaSetView.
            SetAlphaInfoPresenter.ShowMultiView(tmpShopId, 1);
        }


        #endregion
        #endregion

    }
}
