/*
 * Cancels previously issued shipping waybill numbers for a batch of orders and then clears the
 * waybill data from those orders. CancelMailNo reads the carrier from each order's print template
 * name and calls that carrier's own cancel API. Cancel goes through one of two print presenters
 * instead, picked by a user config switch. Both methods first reduce the batch to one order per
 * waybill number. After each cancel that succeeds, they clear every order sharing that number,
 * persist the change through ShipTmpAndLogisticNoPresenter and log the event with
 * SaveWaybillCountRecord. Failure texts are joined into the returned string. GetBill and
 * GetConvertOrder copy fields between the Bill_order and Bill_orders shapes.
 */
namespace jalrero.KSOrderPrint.Presenter
{
    #region Using Directives

    #region System Assembly

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    #endregion

    #region Own Project Assembly

    using jalrero.KSOrderPrint.DbEntity;
    using jalrero.KSOrderPrint.Common;
    using jalrero.KSOrderPrint.IPresenter;
    using jalrero.KSOrderPrint.IView;
    using jalrero.KSOrderPrint.IService;
    #endregion

    using Renrafen.CommonUtil;
    using Jalrero.OrderCommon.SmsTmp;
    using Jalrero.OrderCommon.Common.DbEntity;
    using Renrafen.ToolBox.Common;
    using Jalrero.OrderCommon.DzmdInfo.IPresenter;

    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Tool;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using Jalrero.OrderCommon.LogisticsTmp;
    using jalrero.Tool.syn;
	using System.Web;

    #endregion

    #region OrdersPrintPresenter

    /// <summary>
    /// OrdersPrintPresenter
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region Implementation of ICancelLogistics

        /// <summary>
        /// ICancelLogistics
        /// </summary>
        public string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Keeps only the first order for each Logisticsno, so each waybill is cancelled once
            // even when several orders share it. For example, input A(X), B(X), C(Y) gives
            // tempList [A, C]; B is dropped because A already holds X.
            IList<Bill_order> tempList = new List<Bill_order>();
            foreach (Bill_order bill_order in _billOrderList)
            {
                bool falgIsAdd = false;
                if (tempList.Count > 0)
                {
                    // The flag ends true only if no order kept so far has the same number, because
                    // the first match sets it false and breaks out of the loop. An empty tempList
                    // skips this loop and takes the else branch, so the first order is always
                    // kept.
                    foreach (Bill_order bill_order1 in tempList)
                    {
                        if (bill_order1.Logisticsno == bill_order.Logisticsno)
                        {
                            falgIsAdd = false;
                            break;
                        }
                        else
                        {
                            falgIsAdd = true;
                        }
                    }
                }
                else
                {
                    falgIsAdd = true;
                }

                if (falgIsAdd)
                {
                    tempList.Add(bill_order);
                }
            }

            // Set from the last order cleared, just before it is blanked. This lets
            // SaveWaybillCountRecord still log the old number and company after the order's own
            // fields are emptied.
            string strLogisticNo = string.Empty;
            string strLogisticCompany = string.Empty;

            // Despite its name, this holds the carrier name matched for the current order,
            // whichever carrier that is. Every later branch compares against it.
            string strYTOAccount = string.Empty;

            // Hold the account, password and optional third code that GetAccount returns for the
            // current carrier.
            string strSTOAccount = string.Empty;
            string strSTOPassword = string.Empty;
            string strSTOCode = string.Empty;

            // strCancelResult collects the failure messages from all carriers. strCode holds the
            // raw reply text of the last carrier call.
            string strCancelResult = string.Empty
                , strCode = string.Empty;

            // Both lists receive the same cleared orders. TempORDER is handed back through
            // updatedOrderList. TempORDER2 is passed to UpdateOrderLogisticNoByCancel after each
            // success, and since it is never emptied, each call receives every order cleared so
            // far in this run.
            IList<Bill_order> TempORDER = new List<Bill_order>();
            IList<Bill_order> TempORDER2 = new List<Bill_order>();
            foreach (Bill_order bill_order in tempList)
            {
                // The checks run in this order, so a template name containing more than one
                // carrier name takes the first one matched.
                if (bill_order.Logisticsprinttmpname.Contains("圆通"))
                {
                    strYTOAccount = "圆通";
                }
                else if (bill_order.Logisticsprinttmpname.Contains("中通"))
                {
                    strYTOAccount = "中通";
                }
				else if (bill_order.Logisticsprinttmpname.Contains("申通"))
                {
                    strYTOAccount = "申通";
                }
                else if (bill_order.Logisticsprinttmpname.Contains("韵达"))
                {
                    strYTOAccount = "韵达";
                }
                else if (bill_order.Logisticsprinttmpname.Contains("安能"))
                {
                    strYTOAccount = "安能";
                }
                else
                {
                    // An order whose template names none of the five carriers is left untouched,
                    // and nothing is added to the result string for it.
                    continue;
                }

                // 中通 orders go through KdnWaybillCancelPresenter with a converted Bill_orders
                // copy, not through the per-carrier credential path below.
                if (strYTOAccount == "中通" || strYTOAccount == "顺丰")
                {
                    Bill_orders bills_order = GetConvertOrder(bill_order);

                    // strCancelResult is passed by ref, so this call can change the accumulated
                    // message text, whatever its return value.
                    if (KdnWaybillCodeGetPresenter.KdWaybillCancel(bills_order, SysHelper.CurrSysId, ref strCancelResult))
                    {
                        // Clears waybill number, company, package flag and delivery print number
                        // on every input order that carries the cancelled number, not only the
                        // representative kept in tempList.
                        foreach (Bill_order order in _billOrderList)
                        {
                            if (order.Logisticsno == bill_order.Logisticsno)
                            {
                                strLogisticNo = order.Logisticsno;
                                strLogisticCompany = order.Logisticscompany;
                                order.Logisticsno = "";
                                order.Logisticscompany = "";
                                order.IsPackage = 0;
                                order.Deliveryprintno = "";
                                TempORDER2.Add(order);
                                TempORDER.Add(order);
                            }
                        }
                        // Persists the cleared fields for all orders gathered in TempORDER2 so
                        // far.
                        this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(TempORDER2);

                        string sourceFrom = string.Empty;
                        if (strYTOAccount == "中通")
                        {
                            sourceFrom = "网点接口";
                        }
                        else
                        {
                            sourceFrom = "丰桥接口";
                        }

                        // Logged with system id 26 and a source made from the carrier name plus
                        // the interface label; 中通 gives "中通网点接口". Operation type 2 is passed by
                        // every caller in this file.
                        SaveWaybillCountRecord(bill_order.Ordercode, strLogisticNo, bill_order.Logisticscompanyid, strLogisticCompany,
                                                26, strYTOAccount + sourceFrom, 2);
                    }
                }
                else
                {
					// Reset for each order so credentials read for an earlier order's carrier
					// cannot satisfy the checks for this one.
					strSTOAccount = string.Empty;
					strSTOPassword = string.Empty;
					strSTOCode = string.Empty;
					// The stored account is one slash-separated string: "acc/pwd" gives account
					// acc and password pwd, and "acc/pwd/C1" also sets the code to C1.
					string account = GetAccount(strYTOAccount);
					if (!string.IsNullOrEmpty(account))
					{
						string[] accountsplits = account.Split('/');
						if (accountsplits.Length != 0)
						{
							strSTOAccount = accountsplits[0];
							strSTOPassword = accountsplits[1];
                            if (accountsplits.Length == 3)
                            {
                                strSTOCode = accountsplits[2];
                            }
						}
					}
					// Required parts differ by carrier: 安能 needs only the password, 百世供应链 needs
					// account, password and code, and any other carrier needs account and
					// password.
					if ((strYTOAccount == "安能" && string.IsNullOrEmpty(strSTOPassword))
                        || (strYTOAccount == "百世供应链" && (string.IsNullOrEmpty(strSTOAccount) || string.IsNullOrEmpty(strSTOPassword) || string.IsNullOrEmpty(strSTOCode)))
                        || (strYTOAccount != "安能" && strYTOAccount != "百世供应链" && (string.IsNullOrEmpty(strSTOAccount) || string.IsNullOrEmpty(strSTOPassword))))
                    {
                        // Starts AddKdInfoPresenter for this carrier, then reads the account again
                        // and splits it the same way as above.
                        AddKdInfoPresenter.Start(strYTOAccount);
						account = GetAccount(strYTOAccount);
						if (!string.IsNullOrEmpty(account))
						{
							string[] accountsplits = account.Split('/');

							if (accountsplits.Length != 0)
							{
								strSTOAccount = accountsplits[0];
								strSTOPassword = accountsplits[1];
                                if(accountsplits.Length==3)
                                {
                                    strSTOCode = accountsplits[2];
                                }
							}
						}
						if (strYTOAccount == "安能")
						{
							if (string.IsNullOrEmpty(strSTOPassword))
							{
								// Returning here stops the whole batch with an empty string.
								// Messages collected from earlier orders are dropped, and
								// updatedOrderList keeps the caller's value because it is only
								// assigned at the end.
								return "";
							}
						}
                        else if (strYTOAccount == "百世供应链")
                        {
                            if (string.IsNullOrEmpty(strSTOAccount) || string.IsNullOrEmpty(strSTOPassword) || string.IsNullOrEmpty(strSTOCode))
                            {
                                return "";
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(strSTOAccount) || string.IsNullOrEmpty(strSTOPassword))
                            {
                                return "";
                            }
                        }                        
                    }

                    // printcode is the order reference sent to carriers that cancel by order id,
                    // not by waybill number.
                    string printcode = string.Empty;
                    if (bill_order.IsPackage == 1)
                    {
                        int nNumberWidth = 0;
                        string strNumberWidth = ConfigData.GetUserConfig("AppConfig", "WDPackage", "WDPackageId", "");
                        if (!string.IsNullOrEmpty(strNumberWidth))
                        {
                            nNumberWidth = DataConvert.ToInt(strNumberWidth);
                        }
                        // For package orders the configured WDPackageId is appended after "E000".
                        // Order "A100" with config "3" gives "A100E0003". An empty config leaves
                        // the number at 0, giving "A100E0000".
                        printcode = bill_order.Ordercode + "E000" + nNumberWidth.ToString();
                    }
                    else
                    {
                        printcode = bill_order.Ordercode;
                    }

                    if (strYTOAccount == "圆通")
                    {
                        // 圆通 cancels by account, password, waybill number and printcode. The reply
                        // is XML and is read into a CancelResponse.
                        strCode = OBTEVO.InterfaceAPI.MailNoCancel(strSTOAccount, strSTOPassword, bill_order.Logisticsno, printcode);
                        OBTEVO.CancelResponse response = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.CancelResponse), strCode) as OBTEVO.CancelResponse;

                        // A reply that cannot be parsed yields null and is skipped, with no
                        // message and no clearing.
                        if (response != null)
                        {
                            // success is compared as the text "true", not as a boolean.
                            if (response.success == "true")
                            {
                                foreach (Bill_order order in _billOrderList)
                                {
                                    if (order.Logisticsno == bill_order.Logisticsno)
                                    {
                                        strLogisticNo = order.Logisticsno;
                                        strLogisticCompany = order.Logisticscompany;
                                        order.Logisticsno = "";
                                        order.Logisticscompany = "";
                                        order.IsPackage = 0;
                                        order.Deliveryprintno = "";
                                        TempORDER2.Add(order);
                                        TempORDER.Add(order);
                                    }
                                }
                                this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(TempORDER2);

                                SaveWaybillCountRecord(bill_order.Ordercode, strLogisticNo, bill_order.Logisticscompanyid, strLogisticCompany,
                                                        SysHelper.CurrSysId, "圆通网点接口", 2);
                            }
                            else
                            {
                                // Each failure reason is appended with a trailing ";", so two
                                // failures give "r1;r2;".
                                strCancelResult = strCancelResult + response.reason + ";";
                            }
                        }
                    }
					else if (strYTOAccount == "中通")
                    {
                        // 中通 on this path cancels by printcode as the id, with an empty remark;
                        // the reply is JSON.
                        ZTOSDK.CancelEntity cancel = new ZTOSDK.CancelEntity();
                        cancel.id = printcode;
                        cancel.remark = "";
                        strCode = ZTOSDK.PostDateFunc.OrderCancel(strSTOAccount, strSTOPassword, cancel);
                        ZTOSDK.ResponseEntity response = ZTOSDK.JsonClassDic.JsonStringToEntity(strCode, typeof(ZTOSDK.ResponseEntity)) as ZTOSDK.ResponseEntity;

                        if (response != null)
                        {
                            if (response.Result == "true")
                            {
                                foreach (Bill_order order in _billOrderList)
                                {
                                    if (order.Logisticsno == bill_order.Logisticsno)
                                    {
                                        strLogisticNo = order.Logisticsno;
                                        strLogisticCompany = order.Logisticscompany;
                                        order.Logisticsno = "";
                                        order.Logisticscompany = "";
                                        order.IsPackage = 0;
                                        order.Deliveryprintno = "";
                                        TempORDER2.Add(order);
                                        TempORDER.Add(order);
                                    }
                                }
                                this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(TempORDER2);

                                SaveWaybillCountRecord(bill_order.Ordercode, strLogisticNo, bill_order.Logisticscompanyid, strLogisticCompany,
                                                        SysHelper.CurrSysId, "中通网点接口", 2);
                            }
                            else
                            {
                                strCancelResult = strCancelResult + response.Remark + ";";
                            }
                        }
                    }
					else if (strYTOAccount == "安能")
                    {
                        // 安能 cancels by waybill number alone, and no account or password goes into
                        // the request built here.
                        ANSDK.CancelRequestVO cancelRequestVO = new ANSDK.CancelRequestVO();
                        cancelRequestVO.ewbNo = bill_order.Logisticsno;
                        strCode = ANSDK.PostDateFunc.CancelSubmit(cancelRequestVO);
                        ANSDK.CancelResponseVO response = ANSDK.PostDateFunc.JsonStringToEntity(strCode, typeof(ANSDK.CancelResponseVO)) as ANSDK.CancelResponseVO;
                        if (response != null)
                        {
                            if (response.result)
                            {
                                foreach (Bill_order order in _billOrderList)
                                {
                                    if (order.Logisticsno == bill_order.Logisticsno)
                                    {
                                        strLogisticNo = order.Logisticsno;
                                        strLogisticCompany = order.Logisticscompany;
                                        order.Logisticsno = "";
                                        order.Logisticscompany = "";
                                        order.IsPackage = 0;
                                        order.Deliveryprintno = "";
                                        TempORDER2.Add(order);
                                        TempORDER.Add(order);
                                    }
                                }
                                this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(TempORDER2);

                                SaveWaybillCountRecord(bill_order.Ordercode, strLogisticNo, bill_order.Logisticscompanyid, strLogisticCompany,
                                                        SysHelper.CurrSysId, "安能网点接口", 2);
                            }
                            else
                            {
                                // Appended with no separator, unlike the 圆通 and 中通 branches.
                                strCancelResult += response.resultInfo;
                            }
                        }
                    }
                    else if (strYTOAccount == "百世供应链")
                    {
                        // The password part of the stored account is sent as customerCode, while
                        // the client itself gets both account and password.
                        tmsCancelOrder.TmsCancelOrderReq req = new tmsCancelOrder.TmsCancelOrderReq();
                        req.customerCode = strSTOPassword;
                        req.orderCode = printcode;
                        Base.Client cli = new Base.Client("http://edi-gateway.800best.com/o2o/api/process", strSTOAccount, strSTOPassword);
                        // The typed execute call returns the response object directly, so no
                        // separate parse step is needed here.
                        tmsCancelOrder.TmsCancelOrderRsp rsp = cli.execute<tmsCancelOrder.TmsCancelOrderRsp>(req);

                        if (rsp != null)
                        {
                            if (rsp.result)
                            {
                                foreach (Bill_order order in _billOrderList)
                                {
                                    if (order.Logisticsno == bill_order.Logisticsno)
                                    {
                                        strLogisticNo = order.Logisticsno;
                                        strLogisticCompany = order.Logisticscompany;
                                        order.Logisticsno = "";
                                        order.Logisticscompany = "";
                                        order.IsPackage = 0;
                                        order.Deliveryprintno = "";
                                        TempORDER2.Add(order);
                                        TempORDER.Add(order);
                                    }
                                }
                                this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(TempORDER2);

                                SaveWaybillCountRecord(bill_order.Ordercode, strLogisticNo, bill_order.Logisticscompanyid, strLogisticCompany,
                                                        SysHelper.CurrSysId, "百世供应链接口", 2);
                            }
                            else
                            {
                                strCancelResult += rsp.errorDescription;
                            }
                        }
                    }                    
                    else if (strYTOAccount == "韵达")
                    {
                        // 韵达 takes a list of orders, so the single cancel is wrapped in a one-item
                        // list carrying printcode and the waybill number.
                        YunDaSDK.Orders orders = new YunDaSDK.Orders();
                        List<YunDaSDK.Order> orderlist = new List<YunDaSDK.Order>();
                        YunDaSDK.Order order = new YunDaSDK.Order();
                        order.order_serial_no = printcode;
                        order.mailno = bill_order.Logisticsno;
                        orderlist.Add(order);

                        orders.order = orderlist;

                        YunDaSDK.RequestVO reqVO = new YunDaSDK.RequestVO();
                        reqVO.partnerid = strSTOAccount;
                        reqVO.password = strSTOPassword;
                        reqVO.version = "1.0";
                        reqVO.request = "cancel_order";
                        // The order list is serialized to XML and embedded in the request
                        // alongside partner id, password, version and the request name.
                        reqVO.xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), orders);

                        strCode = YunDaSDK.InterfaceAPI.CancelOrder(reqVO);
                        YunDaSDK.ResponseVO resVO = YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), strCode) as YunDaSDK.ResponseVO;
                        // A reply that can't be parsed gives no response data and is skipped.
                        YunDaSDK.ResponseData resData = null == resVO ? null : resVO.responseData;

                        // Status "0" is treated as failure and its msg is appended with ";". Any
                        // other status with parsed data counts as success, and a null reply does
                        // neither.
                        if (null != resData && resData.status == "0")
                        {
                            strCancelResult = strCancelResult + resData.msg + ";";
                        }
                        else if (null != resData)
                        {
                            foreach (Bill_order order1 in _billOrderList)
                            {
                                if (order1.Logisticsno == bill_order.Logisticsno)
                                {
                                    strLogisticNo = order1.Logisticsno;
                                    strLogisticCompany = order1.Logisticscompany;
                                    order1.Logisticsno = "";
                                    order1.Logisticscompany = "";
                                    order1.IsPackage = 0;
                                    order1.Deliveryprintno = "";
                                    TempORDER2.Add(order1);
                                    TempORDER.Add(order1);
                                }
                            }
                            this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(TempORDER2);
                            SaveWaybillCountRecord(bill_order.Ordercode, strLogisticNo, bill_order.Logisticscompanyid, strLogisticCompany,
                                                        SysHelper.CurrSysId, "韵达网点接口", 2);
                        }
                    }
                }
            }

            // Hands back every order cleared in this run. The early returns above skip this
            // assignment.
            updatedOrderList = TempORDER;

            // An empty string means no failure text came back; this also holds when no order
            // matched a carrier or no cancel was attempted.
            return strCancelResult;
        }

        /// <summary>
        /// ICancelLogistics
        /// </summary>
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany,
                                            int sysId, string sourceFrom, int operationType)
        {
            // Writes a record only when the service's GetWaybillCount check for this number and
            // operation type returns false.
            if (!_ordersPrintLogisticsSingleService.GetWaybillCount(logisticsno, operationType, ""))
            {
                Bill_waybillCount waybillCount = new Bill_waybillCount();
                waybillCount.OrderCode = ordercode;
                // The stored number carries the prefix "jalrero", so waybill "W1" is saved as
                // "jalreroW1".
                waybillCount.LogiscticsNo = "jalrero" + logisticsno;
                waybillCount.ShipCompanyId = logisticscompanyid;
                waybillCount.ShipCompanyName = logisticscompany;
                waybillCount.SysId = sysId;
                waybillCount.OperationType = operationType;
                // All three timestamps are local time rendered as text in "yyyy-MM-dd HH:mm:ss"
                // form, read separately from DateTime.Now.
                waybillCount.OperationTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                waybillCount.SourceFrom = sourceFrom;
                waybillCount.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                waybillCount.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                _ordersPrintLogisticsSingleService.SaveWaybillCount(waybillCount);
            }
        }

        /// <summary>
        /// ICancelLogistics
        /// </summary>
        public string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Same first-order-per-waybill reduction as in CancelMailNo, so each waybill number is
            // cancelled once.
            IList<Bill_order> tempList = new List<Bill_order>();
            foreach (Bill_order bill_order in _billOrderList)
            {
                bool falgIsAdd = false;
                if (tempList.Count > 0)
                {
                    foreach (Bill_order bill_order1 in tempList)
                    {
                        if (bill_order1.Logisticsno == bill_order.Logisticsno)
                        {
                            falgIsAdd = false;
                            break;
                        }
                        else
                        {
                            falgIsAdd = true;
                        }
                    }
                }
                else
                {
                    falgIsAdd = true;
                }

                if (falgIsAdd)
                {
                    tempList.Add(bill_order);
                }
            }

            string OrderCodeList = string.Empty;
            string strResult = string.Empty;

            string strCancelResult = string.Empty;

            IList<Bill_order> TempORDER2 = new List<Bill_order>();
            foreach (Bill_order bill_order in tempList)
            {
                // Rebuilt for each waybill so order codes from the previous number do not carry
                // over.
                OrderCodeList = string.Empty;
                // Looks up every stored order using this waybill number; these looked-up orders,
                // not the input list, are the ones cleared below.
                IList<Bill_order> bill_orders = _orderListService.GetOrderByLogisticNo(bill_order.Logisticsno);
                if (bill_orders.Count > 0)
                {
                    // Joins the order codes with commas and no trailing comma: codes A1, A2, A3
                    // give "A1,A2,A3".
                    for (int i = 0; i < bill_orders.Count; i++)
                    {
                        if (i == bill_orders.Count - 1)
                        {
                            OrderCodeList = OrderCodeList + bill_orders[i].Ordercode;
                        }
                        else
                        {
                            OrderCodeList = OrderCodeList + bill_orders[i].Ordercode + ",";
                        }
                    }
                }

                // When the config value equals "true" in any letter case, the cancel goes by
                // waybill number and company id alone. Otherwise the call also passes the package
                // flag, order code, joined order codes and printed shop id.
                string strTempYD = ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
                if (strTempYD.ToLower() == "true")
                {
                    strResult = CNWaybillCodeGetPresenter.CancelPrintedOrder(bill_order.Logisticsno, bill_order.Logisticscompanyid);
                }
                else
                {
                    strResult = OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(bill_order.IsPackage, bill_order.Ordercode, bill_order.Logisticsno, bill_order.Logisticscompanyid, OrderCodeList, bill_order.PrintedShopId);
                }

                //淘宝接口
                if (string.IsNullOrEmpty(strResult))
                {
                    // An empty result from either presenter is taken as success.
                    foreach (Bill_order order in bill_orders)
                    {
                        string strLogisticsNo = order.Logisticsno;
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;
                        order.Deliveryprintno = "";
                        TempORDER2.Add(order);
                        // A per-order record may keep a comma-joined list of waybill numbers; when
                        // one exists, the cancelled number is removed from it.
                        Bill_LogisticsNoCount logisticsNoCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(order.Ordercode);
                        if (logisticsNoCount != null)
                        {
                            string tempLogisticsNo = string.Empty;
                            // Removing "W2" from "W1,W2,W3" leaves "W1,,W3". Splitting and
                            // skipping empty parts rebuilds it as "W1,W3", and removing "W1" from
                            // "W1,W2" gives ",W2", then "W2".
                            logisticsNoCount.LogisticsNo = logisticsNoCount.LogisticsNo.Replace(strLogisticsNo, "");
                            // When no comma is left, the remainder is kept as it is, so removing
                            // "W1" from "W1" stores an empty string.
                            if (logisticsNoCount.LogisticsNo.Contains(","))
                            {
                                foreach (string str in logisticsNoCount.LogisticsNo.Split(new char[] { ',' }))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        tempLogisticsNo = tempLogisticsNo + str + ",";
                                    }
                                }
                                logisticsNoCount.LogisticsNo = tempLogisticsNo.Trim(new char[] { ',' });
                            }
                            // The modify time is set before the record is written back through
                            // InsertOrUpdateLogisticNoCount.
                            logisticsNoCount.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logisticsNoCount);
                        }
                    }
                    // TempORDER2 is never emptied, so each call and each assignment to
                    // updatedOrderList covers every order cleared so far. If no cancel succeeds,
                    // updatedOrderList keeps the caller's value.
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(TempORDER2);
                    updatedOrderList = TempORDER2;

                    // Logged from the representative input order with source "淘宝菜鸟接口" and
                    // operation type 2.
                    SaveWaybillCountRecord(bill_order.Ordercode, bill_order.Logisticsno, bill_order.Logisticscompanyid, bill_order.Logisticscompany,
                                            SysHelper.CurrSysId, "淘宝菜鸟接口", 2);
                }
                else
                {
                    // Each presenter's error text is appended with a trailing ";".
                    strCancelResult = strCancelResult + strResult + ";";
                }
            }

            // Empty when every waybill cancelled without an error text, or when the input was
            // empty.
            return strCancelResult;
        }

        #region GetBill
        /// <summary>
        /// GetBill
        /// </summary>
        public void GetBill(Bill_order bill, Bill_orders order, int shopID)
        {
            // Copies waybill, routing, printing and buyer fields from the Bill_orders result onto
            // the bill.
            bill.Logisticsno = order.Logisticsno;//物流单号
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;

            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;

            bill.BuyerShopName = order.Buyernick;
            // These two come from the bill's own Payment and Nums, not from order.
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;

            // Month account and card number come from user config and default to empty strings
            // when not set.
            bill.MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");//月结账号
            bill.CardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");//卡号

            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            // The printed shop id comes from the shopID argument, not from order.
            bill.PrintedShopId = shopID;
            bill.IsPackage = order.IsPackage;
            bill.PrintConfig = order.PrintConfig;
            bill.ShippingBranchName = order.ShippingBranchName;
            bill.ShippingBranchCode = order.ShippingBranchCode;
            bill.CN_ShopID = order.CN_ShopID;
            bill.CN_IsJoin = order.CN_IsJoin;
            bill.CN_IsFenxiao = order.CN_IsFenxiao;
            bill.IsCaiNiaoPrint = order.IsCaiNiaoPrint;
            bill.PrintBatchTime = order.PrintBatchTime;
            bill.PrintPageIndex = order.PrintPageIndex;
            bill.TemplateUrl = order.TemplateUrl;
            bill.IsvUrl = order.IsvUrl;
            bill.RouteCode = order.RouteCode;
            bill.Buyernick = order.Buyernick;
            bill.Buyermessage = order.Buyermessage;
            bill.Orderremark = order.Orderremark;
            bill.Receiverphone = order.Receiverphone;
            bill.Receivermobile = order.Receivermobile;
            bill.KcSaleCheckCode = order.KcSaleCheckCode;
            bill.KcSaleCheckInCode = order.KcSaleCheckInCode;
            bill.EncryptedData = order.EncryptedData;
            bill.Signature = order.Signature;
            bill.Ver = order.Ver;
        }

        #endregion

        #region GetConvertOrder
        /// <summary>
        /// GetConvertOrder
        /// </summary>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            // Builds a new Bill_orders from the order's fields; CancelMailNo passes this copy to
            // KdnWaybillCancelPresenter.KdWaybillCancel.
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
            bill_orders.JoinProvince = bill_order.JoinProvince;
            bill_orders.JoinCity = bill_order.JoinCity;
            bill_orders.JoinArea = bill_order.JoinArea;
            bill_orders.JoinDetailAddress = bill_order.JoinDetailAddress;
            bill_orders.Ordercode = bill_order.Ordercode;
            bill_orders.TemplateUrl = bill_order.TemplateUrl;
            bill_orders.DealType = bill_order.DealType;
            bill_orders.Islogisticsprinted = bill_order.Islogisticsprinted;
            bill_orders.Productname = bill_order.Productname;
            bill_orders.Logisticsprinter = bill_order.Logisticsprinter;
            bill_orders.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            bill_orders.TemplateUrl = bill_order.TemplateUrl;
            bill_orders.Nums = bill_order.Nums;
            bill_orders.Buyermessage = bill_order.Buyermessage;
            bill_orders.Orderremark = bill_order.Orderremark;
            bill_orders.Receiverdistrict = bill_order.Receiverdistrict;
            bill_orders.IsPackage = bill_order.IsPackage;
            bill_orders.PrintedShopId = bill_order.PrintedShopId;
            bill_orders.ShortAddress = bill_order.ShortAddress;
            bill_orders.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            bill_orders.Buyernick = bill_order.Buyernick;
            bill_orders.Buyermessage = bill_order.Buyermessage;
            bill_orders.Orderremark = bill_order.Orderremark;
            bill_orders.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            bill_orders.Tradetime = bill_order.Tradetime;
            bill_orders.PrintCount = bill_order.PrintCount;
            bill_orders.EncryptedData = bill_order.EncryptedData;
            bill_orders.Signature = bill_order.Signature;
            bill_orders.Ver = bill_order.Ver;
            bill_orders.Payment = bill_order.Payment;
            // The only field converted in type, taken as its ToString text.
            bill_orders.Payacounttype = bill_order.Payacounttype.ToString();
            
            return bill_orders;
        }
        #endregion
        #endregion //Implementation of ICancelLogistics
    }

    #endregion //OrdersPrintPresenter
}
