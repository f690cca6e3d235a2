/*
 * Cancels waybill numbers already assigned to orders and clears the waybill fields on those
 * orders, for the order-print presenter. CancelMailNo sends each cancellation through a courier
 * SDK or through KdnWaybillCodeGetPresenter, choosing the route from the order's print template
 * name; it gets credentials as the slash-joined string that GetAccount builds from user config.
 * Cancel sends each cancellation through OrderPrintByCaiNiaoPresenter and also removes the number
 * from the stored per-order waybill-number list. Both methods first reduce the input to one order
 * per waybill number, collect failure text into the returned string, and hand the reset orders
 * back through the ref parameter. After each successful cancellation, SaveWaybillCountRecord
 * writes an operation record unless the service reports one already exists.
 */
using System;
using System.Collections.Generic;


using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity;

using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IView;

using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Service.Bll;

using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;

using Jalrero.OrderCommon.SmsTmp.IPresenter;

using jalrero.Common;
using Jalrero.OrderCommon.Common;
using jalrero.AmazonOrderPrint.Common;
using RenrafenCommonUtil;
using Renrafen.ToolBox.Common;


using OBTEVO;

using ZTOSDK;

using ANSDK;

using BSSDK;

using YunDaSDK;

namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    /// 打印主界面表示层
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// 根据快递名称获取快递公司账号信息
        /// </summary>
        public string GetAccount(string kdName)
        {
            // Only the two branches that read a CustomerCode key (prefixes "bs" and "gyl") fill
            // this third value; it stays empty for every other name.
            string kdcompanyCode = string.Empty;
            string kdcompanyPwd = string.Empty;
            string kdcompanyOrgId = string.Empty;

            // Each name branch follows one pattern with its own key prefix:
            // kdDefaultInfo/<prefix>Account holds which stored account is the default, and kdInfo
            // holds the numbered account and password keys.
            if (kdName == "圆通")
            {
                // A default of "1" or "0" selects the unsuffixed keys, so kdInfo/ytAccount and
                // kdInfo/ytPassword are read.
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "1" ||
                     Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "0")
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
                }
                else
                {
                    // Any other default is left-padded to two digits and appended to the key: a
                    // default of "3" reads kdInfo/ytAccount03 and ytPassword03, and "12" reads
                    // ytAccount12. An empty default is neither "1" nor "0", so it reads
                    // ytAccount00.
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                }

            }
            else if (kdName == "中通")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "1" ||
                 Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "0")
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
                }
                else
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "申通")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "1" ||
                 Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "0")
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
                }
                else
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "韵达")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "1" ||
                 Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "0")
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
                }
                else
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "安能")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "1" ||
                 Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "0")
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount", "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword", "");
                }
                else
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世")
            {
                // Unlike the branches above, this test passes "0" as the fallback, while the
                // suffix lookups inside the else block pass "".
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1" ||
                 Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    // This branch returns only code and password below, because the three-part
                    // string is built only for the "gyl" name, so the customer code read here is
                    // not part of the result.
                    kdcompanyOrgId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");

                }
                else
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    kdcompanyOrgId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世供应链")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "1" ||
                 Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "0")
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount", "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword", "");
                    kdcompanyOrgId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode", "");

                }
                else
                {
                    kdcompanyCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    kdcompanyPwd = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    kdcompanyOrgId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                }
            }
            // The result always contains at least one '/': a name that matches no branch returns
            // "/". Account "u1" with password "p1" gives "u1/p1", and with org id "c9" for the gyl
            // name it gives "u1/p1/c9".
            if (kdName == "百世供应链")
                return kdcompanyCode + "/" + kdcompanyPwd + "/" + kdcompanyOrgId;
            else
                return kdcompanyCode + "/" + kdcompanyPwd;

        }


        /// <summary>
        /// 百世快递，直接生成运单号
        /// </summary>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }

        /// <summary>
        /// 物流匹配界面撤销面单
        /// </summary>
        public string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Keeps the first order for each distinct Logisticsno, in input order. Input numbers
            // A, B, A give [A(first), B], so each waybill is cancelled once even when several
            // orders share it. Empty input skips both loops and returns an empty message.
            IList<Bill_order> distinctBillOrderList = new List<Bill_order>();
            bool exitFlag = false;
            foreach (Bill_order item in _billOrderList)
            {
                exitFlag = false;
                if (distinctBillOrderList.Count > 0)
                {
                    foreach (Bill_order updateOrder in distinctBillOrderList)
                    {
                        // exitFlag becomes false and stops the scan on the first match; it is true
                        // only if the scan finished without one.
                        if (updateOrder.Logisticsno == item.Logisticsno)
                        {
                            exitFlag = false;
                            break;
                        }
                        else
                        {
                            exitFlag = true;
                        }
                    }
                }
                else
                {
                    exitFlag = true;
                }

                if (exitFlag)
                {
                    distinctBillOrderList.Add(item);
                }
            }

            // Failure text from every courier is appended here, and the joined text is the return
            // value; an empty result means no failure text was collected.
            string resMsg = string.Empty;
            string kdCompanyName = string.Empty;
            string kdAccount = string.Empty;
            string kdPwd = string.Empty;
            string kdOrgId = string.Empty;//百世供应链机构编码


            string logisticNo = string.Empty;
            string logisticName = string.Empty;
            // Both lists receive the same reset orders. updatedOrder is passed to the database
            // update, and tempOrderList becomes the ref output at the end.
            IList<Bill_order> updatedOrder = new List<Bill_order>();
            IList<Bill_order> tempOrderList = new List<Bill_order>();
            // These variables live outside the loop, so values from one item remain when the next
            // item sets none. An item whose template name matches no courier is skipped.
            foreach (var item in distinctBillOrderList)
            {
                // Matching is a substring test on the template name in this fixed order, so the
                // first name found wins. Logisticsprinttmpname must be non-null, because Contains
                // is called on it directly.
                if (item.Logisticsprinttmpname.Contains("圆通"))
                {
                    kdCompanyName = "圆通";
                }
                else if (item.Logisticsprinttmpname.Contains("中通"))
                {
                    kdCompanyName = "中通";
                }
                else if (item.Logisticsprinttmpname.Contains("韵达"))
                {
                    kdCompanyName = "韵达";
                }
                else if (item.Logisticsprinttmpname.Contains("安能"))
                {
                    kdCompanyName = "安能";
                }
                else if (item.Logisticsprinttmpname.Contains("顺丰"))
                {
                    kdCompanyName = "顺丰";
                }
                else if (item.Logisticsprinttmpname.Contains("百世供应链"))
                {
                    kdCompanyName = "百世供应链";
                }
                else
                {
                    continue;
                }
                // These two names do not use stored account credentials; the cancellation goes
                // through KdnWaybillCodeGetPresenter on a converted order instead.
                if (kdCompanyName == "中通" || kdCompanyName == "顺丰")//网点接口
                {
                    Jalrero.OrderCommon.Common.DbEntity.Bill_orders convertOrder = GetConvertOrder(item);//略转换
                    // resMsg is passed by ref, so the callee can change the accumulated message.
                    // The call's boolean result alone decides whether the orders are reset.
                    bool flag = KdnWaybillCodeGetPresenter.KdWaybillCancel(convertOrder, 5, ref resMsg);
                    if (flag)
                    {
                        //撤销运单号成功，更新数据库
                        foreach (var source in _billOrderList)
                        {
                            if (source.Logisticsno == item.Logisticsno)
                            {
                                logisticNo = source.Logisticsno;//撤销前的运单号运单号
                                logisticName = source.Logisticscompany;//撤销前的物流名称
                                source.Logisticsno = "";
                                source.Logisticscompany = "";
                                source.IsPackage = 0;
                                source.Deliveryprintno = "";
                                updatedOrder.Add(source);

                                tempOrderList.Add(source);
                            }
                        }
                        // updatedOrder is shared across the outer loop, so each update call
                        // receives every order reset so far in this call, not just this waybill's
                        // orders.
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                        // Records the cancelled number with system id 5 and operation type 2;
                        // SaveWaybillCountRecord skips the write if a record for that number
                        // already exists.
                        SaveWaybillCountRecord(item.Ordercode, logisticNo, item.Logisticscompanyid, logisticName, 5, kdCompanyName + "网点接口", 2);
                    }
                }
                else//取账号密码
                {

                    // GetAccount always returns a string containing '/', so Split yields at least
                    // two parts and list[1] exists. kdAccount, kdPwd and kdOrgId persist from
                    // earlier items when they are not set again here.
                    string kdInfo = GetAccount(kdCompanyName);
                    if (!string.IsNullOrEmpty(kdInfo))
                    {
                        string[] list = kdInfo.Split(new char[] { '/' });
                        if (list.Length > 0)
                        {
                            kdAccount = list[0];
                            kdPwd = list[1];
                            // Only the gyl name produces three parts; for other names kdOrgId
                            // keeps whatever value it already had.
                            if (list.Length == 3)//百世供应链
                            {
                                kdOrgId = list[2];
                            }
                        }
                    }
                    // Required fields differ by name: the ANSDK route needs only a password, the
                    // gyl name needs account, password and org id, and every other name needs
                    // account and password.
                    if ((kdCompanyName == "安能" && string.IsNullOrEmpty(kdPwd)) || (kdCompanyName == "百世供应链" && (string.IsNullOrEmpty(kdAccount) || string.IsNullOrEmpty(kdPwd) || string.IsNullOrEmpty(kdOrgId))) || (kdCompanyName != "安能" && kdCompanyName != "百世供应链" && (string.IsNullOrEmpty(kdAccount) || string.IsNullOrEmpty(kdPwd))))
                    {
                        // Calls AddKdInfoPresenter.Start with the name, then reads the config
                        // again and applies the same requirement.
                        AddKdInfoPresenter.Start(kdCompanyName);
                        kdInfo = GetAccount(kdCompanyName);
                        if (!string.IsNullOrEmpty(kdInfo))
                        {
                            string[] list = kdInfo.Split(new char[] { '/' });
                            if (list.Length > 0)
                            {
                                kdAccount = list[0];
                                kdPwd = list[1];
                                if (list.Length == 3)//百世供应链
                                {
                                    kdOrgId = list[2];
                                }
                            }
                        }
                        // If the fields are still missing, the method returns an empty string at
                        // once. Remaining items are not processed, and updatedOrderList is left as
                        // the caller passed it, even if earlier items were already reset.
                        if (kdCompanyName == "安能")
                        {
                            if (!string.IsNullOrEmpty(kdPwd)) { }
                            else
                                return string.Empty;
                        }
                        else if (kdCompanyName == "百世供应链")
                        {
                            if (!string.IsNullOrEmpty(kdAccount) && !string.IsNullOrEmpty(kdPwd) && !string.IsNullOrEmpty(kdOrgId)) { }
                            else
                                return string.Empty;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(kdAccount) || string.IsNullOrEmpty(kdPwd))
                            {
                                return string.Empty;

                            }
                        }
                    }

                    string orderlogisticscode = string.Empty;
                    // For a package (IsPackage == 1) the reference is the order code, then "E000",
                    // then the split record's PrintIndex, or 0 when there is no record. Ordercode
                    // "A100" with PrintIndex 2 gives "A100E0002", and PrintIndex 12 gives
                    // "A100E00012", with no padding. Otherwise the order code is used as is.
                    if (item.IsPackage == 1)
                    {
                        int index = 0;
                        // The lookup uses the waybill number before any reset, with the fixed type
                        // key "WD".
                        var splitRecord = _orderListService.GetSplitRecord(item.Ordercode, item.Logisticsno, "WD");
                        if (splitRecord != null)
                        {
                            index = splitRecord.PrintIndex;
                        }
                        orderlogisticscode = item.Ordercode + "E000" + index;
                    }
                    else
                    {
                        orderlogisticscode = item.Ordercode;
                    }

                    if (kdCompanyName == "圆通")
                    {
                        // Sends account, password, waybill number and the order reference built
                        // above, and gets back XML that Xml2Object maps onto CancelResponse. A
                        // null mapping adds nothing to resMsg and resets nothing.
                        string cancelString = OBTEVO.InterfaceAPI.MailNoCancel(kdAccount, kdPwd, item.Logisticsno, orderlogisticscode);
                        OBTEVO.CancelResponse ytCancelResponse = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.CancelResponse), cancelString) as OBTEVO.CancelResponse;
                        if (ytCancelResponse != null)
                        {
                            // success is compared as the exact, case-sensitive string "true"; any
                            // other value is treated as failure, and the reason is appended with a
                            // ";" separator.
                            if (ytCancelResponse.success == "true")
                            {
                                foreach (var source in _billOrderList)
                                {
                                    if (source.Logisticsno == item.Logisticsno)
                                    {
                                        logisticNo = source.Logisticsno;//撤销前的运单号运单号
                                        logisticName = source.Logisticscompany;//撤销前的物流名称
                                        source.Logisticsno = "";
                                        source.Logisticscompany = "";
                                        source.IsPackage = 0;
                                        source.Deliveryprintno = "";
                                        updatedOrder.Add(source);
                                        tempOrderList.Add(source);
                                    }
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                                SaveWaybillCountRecord(item.Ordercode, logisticNo, item.Logisticscompanyid, logisticName, 5, "圆通网点接口", 2);
                            }
                            else
                            {
                                resMsg = resMsg + ytCancelResponse.reason + ";";
                            }
                        }

                    }
                    else if (kdCompanyName == "中通")
                    {
                        // The cancel request identifies the order only by the built order
                        // reference, with an empty remark, and is posted with the account and
                        // password.
                        ZTOSDK.CancelEntity cancelParam = new ZTOSDK.CancelEntity();
                        cancelParam.id = orderlogisticscode;
                        cancelParam.remark = "";
                        string cancelResultString = ZTOSDK.PostDateFunc.OrderCancel(kdAccount, kdPwd, cancelParam);
                        ZTOSDK.ResponseEntity ztCancelResponse = ZTOSDK.JsonClassDic.JsonStringToEntity(cancelResultString, typeof(ZTOSDK.ResponseEntity)) as ZTOSDK.ResponseEntity;
                        if (ztCancelResponse != null)
                        {
                            // Result must be the exact string "true". On failure, Remark is
                            // appended followed by ";".
                            if (ztCancelResponse.Result == "true")
                            {
                                foreach (var source in _billOrderList)
                                {
                                    if (source.Logisticsno == item.Logisticsno)
                                    {
                                        logisticNo = source.Logisticsno;//撤销前的运单号运单号
                                        logisticName = source.Logisticscompany;//撤销前的物流名称
                                        source.Logisticsno = "";
                                        source.Logisticscompany = "";
                                        source.IsPackage = 0;
                                        source.Deliveryprintno = "";
                                        updatedOrder.Add(source);
                                        tempOrderList.Add(source);
                                    }
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                                SaveWaybillCountRecord(item.Ordercode, logisticNo, item.Logisticscompanyid, logisticName, 5, "中通网点接口", 2);
                            }
                            else
                            {
                                resMsg = resMsg + ztCancelResponse.Remark + ";";
                            }
                        }
                    }
                    else if (kdCompanyName == "安能")
                    {
                        // This request carries only the waybill number as ewbNo; the account and
                        // password checked above are not passed in.
                        ANSDK.CancelRequestVO vo = new ANSDK.CancelRequestVO();
                        vo.ewbNo = item.Logisticsno;
                        string cancelResult = ANSDK.PostDateFunc.CancelSubmit(vo);
                        ANSDK.CancelResponseVO result = ANSDK.PostDateFunc.JsonStringToEntity(cancelResult, typeof(ANSDK.CancelResponseVO)) as ANSDK.CancelResponseVO;
                        if (result != null)
                        {
                            if (result.result == true)
                            {
                                foreach (var source in _billOrderList)
                                {
                                    if (source.Logisticsno == item.Logisticsno)
                                    {
                                        logisticNo = source.Logisticsno;//撤销前的运单号运单号
                                        logisticName = source.Logisticscompany;//撤销前的物流名称
                                        source.Logisticsno = "";
                                        source.Logisticscompany = "";
                                        source.IsPackage = 0;
                                        source.Deliveryprintno = "";
                                        updatedOrder.Add(source);
                                        tempOrderList.Add(source);
                                    }
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                                SaveWaybillCountRecord(item.Ordercode, logisticNo, item.Logisticscompanyid, logisticName, 5, "安能网点接口", 2);
                            }
                            else
                            {
                                // resultInfo is appended without a ";" separator, unlike the
                                // branches above.
                                resMsg += result.resultInfo;
                            }
                        }
                    }
                    else if (kdCompanyName == "百世供应链")
                    {
                        // The order is identified by the same built reference used for the other
                        // couriers.
                        tmsCancelOrder.TmsCancelOrderReq cancelReq = new tmsCancelOrder.TmsCancelOrderReq();
                        // customerCode is the stored customer code, and the client is built with
                        // account and password.
                        cancelReq.customerCode = kdOrgId;
                        cancelReq.orderCode = orderlogisticscode;

                        Base.Client client = new Base.Client("http://183.129.172.49/o2o/api/process", kdAccount, kdPwd);
                        // execute deserialises the reply into TmsCancelOrderRsp. A null reply adds
                        // nothing to resMsg and resets nothing; a false result appends
                        // errorDescription with no separator.
                        tmsCancelOrder.TmsCancelOrderRsp cancelRes = client.execute<tmsCancelOrder.TmsCancelOrderRsp>(cancelReq);
                        if (cancelRes != null)
                        {
                            if (cancelRes.result)
                            {
                                foreach (var source in _billOrderList)
                                {
                                    if (source.Logisticsno == item.Logisticsno)
                                    {
                                        logisticNo = source.Logisticsno;//撤销前的运单号运单号
                                        logisticName = source.Logisticscompany;//撤销前的物流名称
                                        source.Logisticsno = "";
                                        source.Logisticscompany = "";
                                        source.IsPackage = 0;
                                        source.Deliveryprintno = "";
                                        updatedOrder.Add(source);
                                        tempOrderList.Add(source);
                                    }
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                                SaveWaybillCountRecord(item.Ordercode, logisticNo, item.Logisticscompanyid, logisticName, 5, "百世供应链接口", 2);
                            }
                            else
                            {
                                resMsg += cancelRes.errorDescription;
                            }
                        }
                    }
                    else if (kdCompanyName == "韵达")
                    {
                        // Wraps one Order, holding the built reference and the waybill number, in
                        // an Orders object, which is serialised to XML for the request.
                        YunDaSDK.Orders result = new YunDaSDK.Orders();
                        List<YunDaSDK.Order> ordersList = new List<YunDaSDK.Order>();

                        YunDaSDK.Order orderEntity = new YunDaSDK.Order();
                        orderEntity.order_serial_no = orderlogisticscode;//必须传递设置单号时的值
                        orderEntity.mailno = item.Logisticsno;
                        ordersList.Add(orderEntity);
                        result.order = ordersList;
                        // Sends partner id and password from config, together with version "1.0"
                        // and request type "cancel_order".
                        string cancelResult = YunDaSDK.InterfaceAPI.CancelOrder(new YunDaSDK.RequestVO()
                        {
                            partnerid = kdAccount,
                            password = kdPwd,
                            version = "1.0",
                            request = "cancel_order",
                            xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), result),
                        });

                        YunDaSDK.ResponseVO cancelResponse = YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), cancelResult) as YunDaSDK.ResponseVO;
                        // If deserialisation yields null, responseData is null as well, and
                        // neither branch below runs.
                        YunDaSDK.ResponseData responseData = null == cancelResponse ? null : cancelResponse.responseData;

                        // A status of "0" is the only failure case; its msg is appended with ";".
                        // Any other status with a non-null responseData is treated as a successful
                        // cancellation.
                        if (null != responseData && responseData.status == "0")
                        {
                            resMsg = resMsg + responseData.msg + ";";
                        }
                        else if (null != responseData)
                        {
                            foreach (var source in _billOrderList)
                            {
                                if (source.Logisticsno == item.Logisticsno)
                                {
                                    logisticNo = source.Logisticsno;//撤销前的运单号运单号
                                    logisticName = source.Logisticscompany;//撤销前的物流名称
                                    source.Logisticsno = "";
                                    source.Logisticscompany = "";
                                    source.IsPackage = 0;
                                    source.Deliveryprintno = "";
                                    updatedOrder.Add(source);
                                    tempOrderList.Add(source);
                                }
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                            SaveWaybillCountRecord(item.Ordercode, logisticNo, item.Logisticscompanyid, logisticName, 5, "韵达网点接口", 2);
                        }
                    }

                }

            }
            // The ref output is replaced only here, on a normal finish; with no successful
            // cancellations it becomes an empty list.
            updatedOrderList = tempOrderList;

            return resMsg;
        }


        /// <summary>
        /// 保存运单操作记录
        /// </summary>
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType)
        {
            // Writes nothing if the service already reports a record for this waybill number and
            // operation type; the third argument is always "".
            bool flag = _ordersPrintLogisticsSingleService.GetWaybillCount(logisticsno, operationType, "");
            if (!flag)
            {
                Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount waybill = new Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount();
                waybill.OrderCode = ordercode;
                // The stored number carries a "jalrero" prefix, while the existence check above
                // uses the bare number.
                waybill.LogiscticsNo = "jalrero" + logisticsno;
                waybill.ShipCompanyId = logisticscompanyid;
                waybill.ShipCompanyName = logisticscompany;
                waybill.SysId = sysId;
                waybill.OperationType = operationType;
                // Operation, create and modify times are taken from three separate DateTime.Now
                // reads in local time, formatted as "yyyy-MM-dd HH:mm:ss".
                waybill.OperationTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                waybill.SourceFrom = sourceFrom;
                waybill.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                waybill.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                _ordersPrintLogisticsSingleService.SaveWaybillCount(waybill);
            }
        }

        /// <summary>
        /// 菜鸟
        /// </summary>
        public string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Same first-occurrence deduplication by Logisticsno as in CancelMailNo, so each
            // waybill number is cancelled once.
            IList<Bill_order> distinctBillOrderList = new List<Bill_order>();
            bool exitFlag = false;
            foreach (Bill_order item in _billOrderList)
            {
                exitFlag = false;
                if (distinctBillOrderList.Count > 0)
                {
                    foreach (Bill_order updateOrder in distinctBillOrderList)
                    {
                        if (updateOrder.Logisticsno == item.Logisticsno)
                        {
                            exitFlag = false;
                            break;
                        }
                        else
                        {
                            exitFlag = true;
                        }
                    }
                }
                else
                {
                    exitFlag = true;
                }

                if (exitFlag)
                {
                    distinctBillOrderList.Add(item);
                }
            }
            string resMsg = string.Empty;
            string message = string.Empty;
            IList<Bill_order> updatedOrder = new List<Bill_order>();
            foreach (var order in distinctBillOrderList)
            {
                //获取一个运单号对应的所有订单(这里为了过滤掉大订单的情况，其实可以直接用orderId)
                IList<Bill_order> billorderlist = _orderListService.GetOrderByLogisticNo(order.Logisticsno);
                string orders = string.Empty;
                if (billorderlist.Count > 0)
                {
                    // Joins the order codes with commas and no trailing comma: codes A1, A2, A3
                    // give "A1,A2,A3". An empty result leaves orders as "".
                    for (int index = 0; index < billorderlist.Count; index++)
                    {
                        if (index == billorderlist.Count - 1)
                        {
                            orders += billorderlist[index].Ordercode;
                        }
                        else
                        {
                            orders = orders + billorderlist[index].Ordercode + ",";
                        }
                    }
                }
                // Passes the deduplicated order's package flag, code, number, company id and
                // printed shop id, along with all order codes that share the waybill. A null or
                // empty message means success; anything else is failure text.
                message = OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(order.IsPackage, order.Ordercode, order.Logisticsno, order.Logisticscompanyid, orders, order.PrintedShopId);
                if (string.IsNullOrEmpty(message))
                {
                    // Resets the orders fetched from the service for this waybill, not the
                    // caller's list. logisticsno is captured before the reset so that it can be
                    // removed from the stored count record.
                    foreach (var orderTemp in billorderlist)
                    {
                        string logisticsno = orderTemp.Logisticsno;
                        orderTemp.Logisticsno = "";
                        orderTemp.Logisticscompany = "";
                        orderTemp.IsPackage = 0;
                        orderTemp.Deliveryprintno = "";
                        updatedOrder.Add(orderTemp);

                        // A null result means there is no stored waybill-number list for this
                        // order code, so only the order fields are reset.
                        var result = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(orderTemp.Ordercode);
                        if (result != null)
                        {
                            //更新包裹单号和批次号
                            string resultString = string.Empty;
                            //从包裹单号里面，减掉取消单的单号
                            result.LogisticsNo = result.LogisticsNo.Replace(logisticsno, "");
                            // The stored number is removed as text, and then empty pieces are
                            // dropped. "111,222,333" without "222" becomes "111,,333", then
                            // "111,333". "111,222" without "222" becomes "111,", then "111". A
                            // lone "111" becomes "" and skips this block.
                            if (result.LogisticsNo.Contains(","))
                            {
                                string[] results = result.LogisticsNo.Split(new char[] { ',' });
                                foreach (var temp in results)
                                {
                                    if (!string.IsNullOrEmpty(temp))
                                    {
                                        resultString = resultString + temp + ",";
                                    }
                                }
                                result.LogisticsNo = resultString.Trim(new char[] { ',' });
                            }
                            // The modification time is updated even when the stored list did not
                            // contain the cancelled number.
                            result.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(result);
                        }
                    }
                    // As in CancelMailNo, updatedOrder accumulates across waybills, so each update
                    // call resends every order reset so far.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                    // Set only after a success, so if every cancellation fails, the caller's list
                    // is left unchanged.
                    updatedOrderList = updatedOrder;
                    // Records the cancellation with the deduplicated order's own fields, using
                    // system id 5 and operation type 2.
                    SaveWaybillCountRecord(order.Ordercode, order.Logisticsno, order.Logisticscompanyid, order.Logisticscompany, 5, "淘宝菜鸟接口", 2);
                }
                else
                {
                    // Each failure message is appended followed by ";", and later waybills are
                    // still processed.
                    resMsg = resMsg + message + ";";
                }
            }
            return resMsg;

        }
    }
}
