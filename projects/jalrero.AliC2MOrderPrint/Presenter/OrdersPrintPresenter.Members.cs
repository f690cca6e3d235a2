// OrdersPrintPresenter (the members this tool's print dialogs and order list call that its three halves lack): no part holds them; written after
// the Taobao order tool's halves of this class (part 164), the e-waybill (TMS) ones after the JD (142) and Kuaishou (222) tools', each marked with its source.
using BeltaRel2.Utils;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using LogisticsCompanyGetter = Jalrero.OrderCommon.Common.DbEntity.Enum.LogisticsCompanyGetter;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Service;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.PrintInfo;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Jalrero.OrderCommon.SmsTmp;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using SDK.SDK.ANSDK;
using SDK.SDK.BSSDK;
using SDK.SDK.FQSDK;
using SDK.SDK.YTOSDK;
using SDK.SDK.YunDaSDK;
using SDK.SDK.ZTOSDK;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using TopSdk.Request;
using TopSdk;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using jalrero.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter
    {
        private ITmsWaybillCodeGetPresenter _tmsWaybillCodeGetPresenter;
    
        // Cancel: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.WaybillCancel.cs

        public string Cancel(IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> _billOrderList, ref IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> updatedOrderList)
        {
            #region 去掉重复运单的行
            // Keeps only the first order for each waybill number, so each waybill is cancelled
            // once. The inner scan makes this quadratic in the list size, which is acceptable for
            // a manual selection.
            IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> duplicateRemoval = new List<jalrero.AliC2MOrderPrint.DbEntity.Bill_order>();
            foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order order in _billOrderList)
            {
                bool isContine = false;
                if (duplicateRemoval.Count > 0)
                {
                    foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order item in duplicateRemoval)
                    {
                        if (item.Logisticsno == order.Logisticsno)
                        {
                            isContine = false;
                            break;
                        }
                        else
                        {
                            isContine = true;
                        }
                    }
                }
                else
                {
                    isContine = true;
                }
                if (isContine)
                {
                    duplicateRemoval.Add(order);
                }
            }
            #endregion

            string errorStr = string.Empty;
            string ordercodes = string.Empty;
            IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> removedOrderLogisticsNoUpdateList = new List<jalrero.AliC2MOrderPrint.DbEntity.Bill_order>();
            foreach (var orderByConfirmLogisticsNo in duplicateRemoval)
            {
                //因为多个订单可能有相同的运单号，所以根据运单号，拉出所有这些订单
                IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> orderList = _orderListService.GetOrderByLogisticNo(orderByConfirmLogisticsNo.Logisticsno); 

                #region 获取订单号
                // Comma-joined codes of every order holding this waybill, for example "A1,A2,A3".
                // The string is empty when the lookup finds nothing.
                ordercodes = string.Empty;
                if (orderList.Count > 0)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if ((i == orderList.Count - 1))
                        {
                            ordercodes += orderList[i].Ordercode;
                        }
                        else
                        {
                            ordercodes = ordercodes + orderList[i].Ordercode + ",";
                        }
                    }
                }
                #endregion

				// The switch is stored as text. Any casing of "true" routes the cancel through the
				// shared waybill service, and anything else uses the 菜鸟 print interface with
				// package and shop details.
				string IsCaiNiaoPrintValue = ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
				string messageStr = string.Empty;

				if (IsCaiNiaoPrintValue.ToLower() == "true")
				{
					messageStr = CNWaybillCodeGetPresenter.CancelPrintedOrder(orderByConfirmLogisticsNo.Logisticsno, orderByConfirmLogisticsNo.Logisticscompanyid);
				} 
				else
				{
					messageStr = OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(orderByConfirmLogisticsNo.IsPackage, orderByConfirmLogisticsNo.Ordercode, orderByConfirmLogisticsNo.Logisticsno, orderByConfirmLogisticsNo.Logisticscompanyid, ordercodes, orderByConfirmLogisticsNo.PrintedShopId);					
				}


                // An empty message means the cancel succeeded. Any other text is collected into
                // the returned string, separated by ';'.
                if (string.IsNullOrEmpty(messageStr))
                {
                    foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order order in orderList)
                    {
                        // The old number must be kept before clearing, because it is needed below
                        // to remove it from the stored waybill list.
                        string orderLogisticsNo = order.Logisticsno;
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;
                        order.Deliveryprintno = "";
                        removedOrderLogisticsNoUpdateList.Add(order);

                        Bill_LogisticsNoCount logisticsNoCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(order.Ordercode);
                        if (logisticsNoCount != null)
                        {
                            string sLogisticcNo = string.Empty;
                            // Removes the cancelled number, then rebuilds the list without empty
                            // segments. Example: "N1,N2,N3" with N2 removed becomes "N1,,N3" and
                            // is rebuilt as "N1,N3". A single stored number contains no comma and
                            // is left as "".
                            logisticsNoCount.LogisticsNo = logisticsNoCount.LogisticsNo.Replace(orderLogisticsNo, "");
                            if (logisticsNoCount.LogisticsNo.Contains(","))
                            {
                                string[] strArray = logisticsNoCount.LogisticsNo.Split(',');
                                foreach (string str in strArray)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        sLogisticcNo += str + ",";
                                    }
                                }
                                logisticsNoCount.LogisticsNo = sLogisticcNo.Trim(',');
                            }
                            // The count row is saved even when its list ends up empty.
                            logisticsNoCount.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logisticsNoCount);
                        }
                    }

                    //store shiptemplate and logisticno history record
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(removedOrderLogisticsNoUpdateList);
                    // Assigned after each successful waybill. Because the list accumulates, it
                    // ends up holding every order cleared so far.
                    updatedOrderList = removedOrderLogisticsNoUpdateList;
                    // One record is written per waybill, using the first selected order and its
                    // pre-cleared waybill number as the representative.
                    SaveWaybillCountRecord(orderByConfirmLogisticsNo.Ordercode, orderByConfirmLogisticsNo.Logisticsno, orderByConfirmLogisticsNo.Logisticscompanyid, orderByConfirmLogisticsNo.Logisticscompany, (int)SysType.jalrero, "淘宝菜鸟接口", (int)OperationType.AlreadySendMail);
                }
                else
                {
                    // Messages from the shared service are joined with ';' so several failures can
                    // be shown together.
                    errorStr = errorStr + messageStr + ";";
                }
            }
            return errorStr;
        }

        // CancelMailNo: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.WaybillCancel.cs

        public string CancelMailNo(IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> _billOrderList, ref IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> updatedOrderList)
        {
            #region 去掉重复运单的行
            IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> duplicateRemoval = new List<jalrero.AliC2MOrderPrint.DbEntity.Bill_order>();
            foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order order in _billOrderList)
            {
                bool isContine = false;
                if (duplicateRemoval.Count > 0)
                {
                    foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order item in duplicateRemoval)
                    {
                        if (item.Logisticsno == order.Logisticsno)
                        {
                            isContine = false;
                            break;
                        }
                        else
                        {
                            isContine = true;
                        }
                    }
                }
                else
                {
                    isContine = true;
                }
                if (isContine)
                {
                    duplicateRemoval.Add(order);
                }
            }
            #endregion

            string companyName = string.Empty;
            string errorStr = string.Empty;
            string userName = string.Empty;
            string psd = string.Empty;
            string customerCode = string.Empty;
            string updateStr = string.Empty;
            string logisticsNo = string.Empty;
            string logisticsCompanyName = string.Empty;
            IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> updateList = new List<jalrero.AliC2MOrderPrint.DbEntity.Bill_order>();
            IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> updateList2 = new List<jalrero.AliC2MOrderPrint.DbEntity.Bill_order>();
            foreach (var item in duplicateRemoval)
            {
                #region 获取快递公司名称
                // The carrier is taken from the print template name. companyName is not reset per
                // item, so a name matching none of these keeps the carrier of the previous item.
                if (item.Logisticsprinttmpname.Contains("圆通"))
                {
                    companyName = "圆通";
                }
                else if (item.Logisticsprinttmpname.Contains("中通"))
                {
                    companyName = "中通";
                }
                else if (item.Logisticsprinttmpname.Contains("韵达"))
                {
                    companyName = "韵达";
                }
                else if (item.Logisticsprinttmpname.Contains("安能"))
                {
                    companyName = "安能";
                }
                else if (item.Logisticsprinttmpname.Contains("顺丰"))
                {
                    companyName = "顺丰";
                }
                #endregion
                // 中通 and 顺丰 are cancelled through the shared branch interface, whatever the
                // account settings are.
                if ((companyName == "中通") || (companyName == "顺丰"))
                {
                    Bill_orders order = GetConvertOrder(item);

                    //中通无论是否第三方，以下网点接口统一写法
                    if (KdnWaybillCodeGetPresenter.KdWaybillCancel(order, 1, ref errorStr) == true)
                    {
                        // Walks the full selected list, not the de-duplicated one, so every
                        // selected order sharing the cancelled waybill is cleared. Only the
                        // order's fields are cleared here; persisting them is left to the history
                        // update and the caller.
                        foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order item2 in _billOrderList)
                        {
                            if (item2.Logisticsno == item.Logisticsno)
                            {
                                logisticsNo = item2.Logisticsno;
                                logisticsCompanyName = item2.Logisticscompany;
                                item2.Logisticsno = "";
                                item2.Logisticscompany = "";
                                item2.IsPackage = 0;
                                item2.Deliveryprintno = "";
                                updateList.Add(item2);
                                updateList2.Add(item2);
                            }
                        }
                        //store logisticno history record
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateList);
                        SaveWaybillCountRecord(item.Ordercode, logisticsNo, item.Logisticscompanyid, logisticsCompanyName, (int)SysType.jalrero, (companyName + "网点接口"), (int)OperationType.AlreadySendMail);
                    }
                }
                else
                {
                    #region 账户
                    // Each call re-reads the settings, and the '/' separated result is split by
                    // position. The third field is only present for 百世供应链.
                    userName = GetAccount(companyName).Split('/')[0];
                    psd = GetAccount(companyName).Split('/')[1];
                    if (GetAccount(companyName).Split('/').Length == 3)
                    {
                        customerCode = GetAccount(companyName).Split('/')[2];
                    }
                    // 安能 only needs a password. 百世供应链 needs account, password and customer code.
                    // Every other carrier needs account and password.
                    if ((companyName == "安能" && string.IsNullOrEmpty(psd))
                        || (companyName == "百世供应链" && (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(psd) || string.IsNullOrEmpty(customerCode)))
                        || (companyName != "安能" && companyName != "百世供应链" && (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(psd))))
                    {
                        // Opens the account entry for this carrier, then reads the settings again.
                        // If the required fields are still empty, the whole method returns an
                        // empty string. The remaining waybills are skipped and updatedOrderList is
                        // left as it was, but waybills already cancelled earlier in this loop stay
                        // cleared and recorded.
                        this.AddKdInfoPresenter.Start(companyName);
                        userName = GetAccount(companyName).Split('/')[0];
                        psd = GetAccount(companyName).Split('/')[1];
                        if (GetAccount(companyName).Split('/').Length == 3)
                        {
                            customerCode = GetAccount(companyName).Split('/')[2];
                        }
                        if (companyName == "安能")
                        {
                            if (string.IsNullOrEmpty(psd))
                            {
                                return ("");
                            }
                        }
                        else if (companyName == "百世供应链")
                        {
                            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(psd) || string.IsNullOrEmpty(customerCode))
                            {
                                return ("");
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(psd))
                            {
                                return ("");
                            }
                        }
                    }
                    #endregion
                    #region 接口取消运单
                    updateStr = string.Empty;
                    // For a package waybill the branch interface expects a derived serial instead
                    // of the plain order code. For an ordinary order the order code itself is
                    // sent.
                    if (item.IsPackage == 1)//如果是包裹单取消，订单编号则以99头，其后为物流单号的编码方式
                    {
                        // Stays 0 when no "WD" split record exists for this order and waybill, so
                        // the serial ends in index 0.
                        int printIndex = 0;
                        Bill_SplitRecord splitRecord = _orderListService.GetSplitRecord(item.Ordercode, item.Logisticsno, "WD");
                        if (splitRecord != null)
                        {
                            printIndex = (int)(splitRecord.PrintIndex);
                        }
                        //电子面单熏止类模板
                        if (item.Logisticsprinttmpname.ToLower().Contains("generic") && 
                            item.Logisticscompanyid == 200000421)
                        {
                            // Generic template for company id 200000421: first 6 characters of the
                            // waybill, then the last 4 of the order code, then the print index
                            // padded to 3 digits. Example: waybill "123456789", order
                            // "ABC20001234", index 7 gives "1234561234007". Substring throws if
                            // the waybill is shorter than 6 or the order code shorter than 4.
                            updateStr = item.Logisticsno.Substring(0,6) + 
                                item.Ordercode.Substring(item.Ordercode.Length-4, 4) + 
                                printIndex.ToString("D3");
                        }
                        else
                        {
                            // The index is not padded here. Order "A100" with index 2 gives
                            // "A100E0002", and index 12 gives "A100E00012".
                            updateStr = item.Ordercode + "E000" + printIndex.ToString();
                        }
                    }
                    else
                    {
                        updateStr = item.Ordercode;
                    }
                    string result = string.Empty;
                    if (companyName == "圆通")
                    {
                        result = OBTEVO.InterfaceAPI.MailNoCancel(userName, psd, item.Logisticsno, updateStr);
                        OBTEVO.CancelResponse resultStatus = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.CancelResponse), result) as OBTEVO.CancelResponse;
                        // If the reply cannot be parsed into a response, no error text is added
                        // and the orders are left untouched.
                        if (resultStatus != null)
                        {
                            if (resultStatus.success == "true")
                            {
                                foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order item2 in _billOrderList)
                                {
                                    if (item2.Logisticsno == item.Logisticsno)
                                    {
                                        logisticsNo = item2.Logisticsno;
                                        logisticsCompanyName = item2.Logisticscompany;
                                        item2.Logisticsno = "";
                                        item2.Logisticscompany = "";
                                        item2.IsPackage = 0;
                                        item2.Deliveryprintno = "";
                                        updateList.Add(item2);
                                        updateList2.Add(item2);
                                    }
                                }
                                //store logisticno history record
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateList);
                                SaveWaybillCountRecord(item.Ordercode, logisticsNo, item.Logisticscompanyid, logisticsCompanyName, (int)(SysType.jalrero), "圆通网点接口", (int)OperationType.AlreadySendMail);
                            }
                            else
                            {
                                errorStr += resultStatus.reason + ";";
                            }
                        }
                    }
                    else if (companyName == "中通")
                    {
                        ZTOSDK.CancelEntity cancel = new ZTOSDK.CancelEntity();
                        cancel.id = updateStr;
                        cancel.remark = "";
                        result = ZTOSDK.PostDateFunc.OrderCancel(userName, psd, cancel);
                        ZTOSDK.ResponseEntity resultStatus = ZTOSDK.JsonClassDic.JsonStringToEntity(result, typeof(ZTOSDK.ResponseEntity)) as ZTOSDK.ResponseEntity;
                        if (resultStatus != null)
                        {
                            if (resultStatus.Result == "true")
                            {
                                foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order item2 in _billOrderList)
                                {
                                    if (item2.Logisticsno == item.Logisticsno)
                                    {
                                        logisticsNo = item2.Logisticsno;
                                        logisticsCompanyName = item2.Logisticscompany;
                                        item2.Logisticsno = "";
                                        item2.Logisticscompany = "";
                                        item2.IsPackage = 0;
                                        item2.Deliveryprintno = "";
                                        updateList.Add(item2);
                                        updateList2.Add(item2);
                                    }
                                }
                                //store logisticno history record
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateList);
                                SaveWaybillCountRecord(item.Ordercode, logisticsNo, item.Logisticscompanyid, logisticsCompanyName, (int)SysType.jalrero, "中通网点接口", (int)OperationType.AlreadySendMail);
                            }
                            else
                            {
                                errorStr += resultStatus.Remark + ";";
                            }
                        }
                    }
                    else if (companyName == "安能")
                    {
                        ANSDK.CancelRequestVO cancelRequestVO1 = new ANSDK.CancelRequestVO();
                        cancelRequestVO1.ewbNo = item.Logisticsno;
                        // The 安能 cancel is sent with only the waybill number, so the account read
                        // above is used only for the presence check.
                        string resultSubmit = ANSDK.PostDateFunc.CancelSubmit(cancelRequestVO1);
                        ANSDK.CancelResponseVO resultStatus = ANSDK.PostDateFunc.JsonStringToEntity(resultSubmit, typeof(ANSDK.CancelResponseVO)) as ANSDK.CancelResponseVO;
                        if (resultStatus != null)
                        {
                            if (resultStatus.result == true)
                            {
                                foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order item2 in _billOrderList)
                                {
                                    if (item2.Logisticsno == item.Logisticsno)
                                    {
                                        logisticsNo = item2.Logisticsno;
                                        logisticsCompanyName = item2.Logisticscompany;
                                        item2.Logisticsno = "";
                                        item2.Logisticscompany = "";
                                        item2.IsPackage = 0;
                                        item2.Deliveryprintno = "";
                                        updateList.Add(item2);
                                        updateList2.Add(item2);
                                    }
                                }
                                //store logisticno history record
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateList);
                                SaveWaybillCountRecord(item.Ordercode, logisticsNo, item.Logisticscompanyid, logisticsCompanyName, (int)SysType.jalrero, "安能网点接口", (int)OperationType.AlreadySendMail);
                            }
                            else
                            {
                                // Unlike the other carriers, this reason is appended without a ';'
                                // separator.
                                errorStr += resultStatus.resultInfo;
                            }
                        }
                    }
                    else if (companyName == "百世供应链")
                    {
                        tmsCancelOrder.TmsCancelOrderReq sreq = new tmsCancelOrder.TmsCancelOrderReq();
                        sreq.customerCode = customerCode;
                        sreq.orderCode = updateStr;
                        Base.Client client = new Base.Client("http://183.129.172.49/o2o/api/process", userName, customerCode);
                        tmsCancelOrder.TmsCancelOrderRsp tmsCancelOrderRsp = client.execute<tmsCancelOrder.TmsCancelOrderRsp>(sreq);
                        if (tmsCancelOrderRsp != null)
                        {
                            if (tmsCancelOrderRsp.result == true)
                            {
                                foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order item2 in _billOrderList)
                                {
                                    if (item2.Logisticsno == item.Logisticsno)
                                    {
                                        logisticsNo = item2.Logisticsno;
                                        logisticsCompanyName = item2.Logisticscompany;
                                        item2.Logisticsno = "";
                                        item2.Logisticscompany = "";
                                        item2.IsPackage = 0;
                                        item2.Deliveryprintno = "";
                                        updateList.Add(item2);
                                        updateList2.Add(item2);
                                    }
                                }
                                //store logisticno history record
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateList);
                                SaveWaybillCountRecord(item.Ordercode, logisticsNo, item.Logisticscompanyid, logisticsCompanyName, (int)SysType.jalrero, "百世供应链接口", (int)OperationType.AlreadySendMail);
                            }
                            else
                            {
                                // This description is also appended without a ';' separator.
                                errorStr += tmsCancelOrderRsp.errorDescription;
                            }
                        }
                    }
                    else if (companyName == "韵达")
                    {
                        YunDaSDK.Orders oData = new YunDaSDK.Orders();
                        List<YunDaSDK.Order> order = new List<YunDaSDK.Order>();
                        YunDaSDK.Order item1 = new YunDaSDK.Order();
                        item1.order_serial_no = updateStr;
                        item1.mailno = item.Logisticsno;
                        order.Add(item1);
                        oData.order = order;
                        YunDaSDK.RequestVO vo = new YunDaSDK.RequestVO();
                        vo.partnerid = userName;
                        vo.password = psd;
                        vo.version = "1.0";
                        vo.request = "cancel_order";
                        vo.xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), oData);
                        result = YunDaSDK.InterfaceAPI.CancelOrder(vo);
                        // The reply is deserialized and cast directly. A reply that does not parse
                        // throws here instead of being collected in errorStr.
                        YunDaSDK.ResponseData data = (YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), result) as YunDaSDK.ResponseVO).responseData as YunDaSDK.ResponseData;

                        // Status "0" is the only failure value checked; any other status is
                        // treated as success.
                        if (data.status == "0")//失败则提示
                        {
                            errorStr += data.msg + ";";
                        }
                        else//成功则使运单失效，保留订单
                        {
                            foreach (jalrero.AliC2MOrderPrint.DbEntity.Bill_order item2 in _billOrderList)
                            {
                                if (item2.Logisticsno == item.Logisticsno)
                                {
                                    logisticsNo = item2.Logisticsno;
                                    logisticsCompanyName = item2.Logisticscompany;
                                    item2.Logisticsno = "";
                                    item2.Logisticscompany = "";
                                    item2.IsPackage = 0;
                                    item2.Deliveryprintno = "";
                                    updateList.Add(item2);
                                    updateList2.Add(item2);
                                }
                            }
                            //store logisticno history record
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateList);
                            SaveWaybillCountRecord(item.Ordercode, logisticsNo, item.Logisticscompanyid, logisticsCompanyName, (int)SysType.jalrero, "韵达网点接口", (int)OperationType.AlreadySendMail);
                        }
                    }
                    #endregion
                }
            }
            // Returned to the caller only when the loop finishes. It holds every order cleared
            // across all carriers.
            updatedOrderList = updateList2;
            return errorStr;
        }

        // CheckIsExit(): from projects/jalrero.JdOrderPrint/Presenter/OrdersPrintPresenter.JdPrintClient.cs
        /// <summary>
        /// Returns true only if PrinterManager.dll under Tool\ORDERCOMMON loads, exports both
        /// initPrinterManager and closePrinterManager, and both calls return 0. The library is
        /// freed on every path after a successful load.
        /// </summary>
        public bool CheckIsExit()
        {
            bool isExit = true;
            int iRet = -1;
            IntPtr hModule;
            try
            {
                hModule = LoadLibrary(AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll");
            }
            catch (Exception ex)
            {
                // A system without the Windows loader (Mono off Windows) has no print component either: answered as when it is missing.
                if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    return false;
                }
                throw;
            }
            if (hModule == IntPtr.Zero)
            {
                isExit = false;
                return isExit;
            }
            IntPtr intPtr = GetProcAddress(hModule, "initPrinterManager");
            if (intPtr == IntPtr.Zero)
            {
                isExit = false;
                FreeLibrary(hModule);
                return isExit;
            }
            InitPrinterManager _InitPrinterManager = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(InitPrinterManager));
            String url = "ws://127.0.0.1:13528";
            // The init call takes the local websocket address as a char array; any nonzero return
            // marks the component as absent, but close is still attempted so the session is
            // released.
            iRet = _InitPrinterManager(url.ToCharArray());
            if (iRet != 0)
            {
                isExit = false;
            }

            IntPtr intPtr1 = GetProcAddress(hModule, "closePrinterManager");
            if (intPtr1 == IntPtr.Zero)
            {
                isExit = false;
                FreeLibrary(hModule);
                return isExit;
            }
            ClosePrinterManager _ClosePrinterManager = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(intPtr1, typeof(ClosePrinterManager));
            try
            {
                // A throw from the native close is treated as "not installed" rather than
                // propagated, so a broken component never aborts the caller.
                iRet = _ClosePrinterManager();
            }
            catch (Exception)
            {
                isExit = false;
            }
            if (iRet != 0)
            {
                isExit = false;
            }

            FreeLibrary(hModule);
            return isExit;
        }

        // CheckIsExit: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        /// <summary>
        /// Loads the cloud print library, initialises it against the local endpoint and closes it
        /// again. Returns true only when the library loads, both entry points are found and both
        /// calls return 0. The library is freed before returning.
        /// </summary>
        public bool CheckIsExit(string toolName)
        {
            bool flag = true;
            int iRetValue = -1;
            //加载PrinterManager.dll
            IntPtr Pointer;
            try
            {
                Pointer = LoadLibrary(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll");
            }
            catch (Exception ex)
            {
                // A system without the Windows loader (Mono off Windows) has no print component either: answered as when it is missing.
                if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    return false;
                }
                throw;
            }
            if (Pointer == IntPtr.Zero)
            {
                flag = false;
                return flag;
            }
            //取得指向函数的入口指针
            IntPtr ProcAddress = GetProcAddress(Pointer, "initPrinterManager");
            if (ProcAddress == IntPtr.Zero)
            {
                flag = false;
                FreeLibrary(Pointer);
                return flag;
            }
            //声明一个测试的委托，这个委托将调用DLL中的方法
            InitPrinterManager fun1;
            //将函数入口指针传递给委托
            fun1 = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(
                    ProcAddress, typeof(InitPrinterManager));
            string name = string.Empty;
            //调用dll方法
            name = "ws://127.0.0.1:13528"; 
            // The address is passed as a char array. A return value other than 0 counts as
            // failure.
            iRetValue = fun1(name.ToCharArray());
            if (iRetValue != 0)
            {
                flag = false;
            }

            //取得指向函数的入口指针
            IntPtr ccProcAddress = GetProcAddress(Pointer, "closePrinterManager");
            if (ccProcAddress == IntPtr.Zero)
            {
                flag = false;
                FreeLibrary(Pointer);
                return flag;
            }
            //声明一个测试的委托，这个委托将调用DLL中的方法
            ClosePrinterManager ccfun1;
            //将函数入口指针传递给委托
            ccfun1 = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(
                    ccProcAddress, typeof(ClosePrinterManager));
            // An exception raised while closing counts as failure, but it does not prevent the
            // library from being freed.
            try
            {
                iRetValue = ccfun1();
            }
            catch (Exception)
            {
                flag = false;
            }
            
            if (iRetValue != 0)
            {
                flag = false;
            }

            // Freeing the library after every probe means each call loads a fresh copy.
            FreeLibrary(Pointer);

            return flag;
        }

        // CheckPrinterAndTmp: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 校验模板，打印机是否正常使用
        /// </summary>
        /// <returns></returns>
        public string CheckPrinterAndTmp()
        {
            return _ChoosePrinterAndTmpPresenter.Check();
        }

        // CheckSaler: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 校验物流公司与销售朋友匹配
        /// </summary>
        /// <returns></returns>
        public string CheckSaler()
        {
            return _ChooseSalerPresenter.Check();
        }

        // CheckShipTmpAndLogisticNo: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 校验快递模板和快递单号是否正常使用
        /// </summary>
        /// <returns></returns>
        public string CheckShipTmpAndLogisticNo()
        {
            return this.ShipTmpAndLogisticNoPresenter.Check();
        }

        // CreateBSOrder: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.WaybillCancel.cs

        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }

        // DeliveryPrinted: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 订单打印的订单配送已打印修改页面
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            IList<Bill_order> _billOrderList = new List<Bill_order>();
            foreach (Bill_order _order in billOrderList)
            {
                // Each order is reloaded from the store. Only orders whose delivery slip had not
                // been printed before this call are collected for the status report, so reprints
                // send nothing.
                Bill_order order = _orderListService.GetOrder(_order.Id);
                if (order.Isdeliveryprinted == 0)
                {
                    _billOrderList.Add(order);
                }
            }

            //根据物流公司上次选择的销售朋友打印保存信息
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);

            //根据物流公司有多少个模板将集合分组如果是合并打印则将同物流公司分成一组
            Dictionary<string, IList<Bill_order>> dicPrintInfoAndOrder = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);
            //订单打印，传入订单相关信息，打印机信息
            _ordersPrintDeliveryService.DeliveryPrinted(dicPrintInfoAndOrder, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            //统计配送单打印数量
            UploadPrintedNums(billOrderList.Count, false);

                // The status report runs on a background thread so the UI is not held up by
                // network calls. It gets the list of first-time prints built above.
                thread = new Thread(deliveryPrintedResponse);
                thread.IsBackground = true;
                thread.Start(_billOrderList);
           
        }

        // DeliveryPrintedView: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 订单打印中配送预览方法
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            string qrcodeurl = string.Empty;
            string shopIdStr = string.Empty;
            // Builds a comma list of distinct shop ids. The Contains check works on the whole
            // string, so an id that is a substring of one already listed is skipped.
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (i == 0)
                {
                    shopIdStr = billOrderList[i].Shopid.ToString();
                }
                else
                {
                    if (!shopIdStr.Contains(billOrderList[i].Shopid.ToString()))
                    {
                        shopIdStr = shopIdStr + "," + billOrderList[i].Shopid.ToString();
                    }
                }
            }
            string[] shopIdArray = shopIdStr.Split(',');
            for (int i = 0; i < shopIdArray.Length; i++)
            {
                string _shopId = shopIdArray[i];
                // Only shops with Sysid 1 and no cached qrcodeurl are filled in. The value is
                // requested with the first order's shop id and cached under each such shop's key.
                if (ToolServer.ShopData.GetShopById(Convert.ToInt32(_shopId)).Sysid == 1 && string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", _shopId, "")))
                {
                    qrcodeurl = GetQrcodeUrl(billOrderList[0].Shopid);
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "qrcodeurl", _shopId, qrcodeurl);
                }
            }
            //根据物流公司上次选择的销售朋友打印保存信息
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);

            //根据物流公司有多少个模板将集合分组如果是合并打印则将同物流公司分成一组
            Dictionary<string, IList<Bill_order>> dicPrintInfoAndOrder = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);
            //订单打印，传入订单相关信息，打印机信息
            _ordersPrintDeliveryService.DeliveryPrintedView(dicPrintInfoAndOrder, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        // GetNewDzmdCodeLogic: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 品质商家获取单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string ordercodes = string.Empty;
            string msg = string.Empty;
            IList<Bill_order> orderlist = new List<Bill_order>();
            // Keeps only the first order for each Logisticsno. Merged orders share one waybill, so
            // one request per number is enough. Without this, every merged order would fetch its
            // own new number.
            foreach (Bill_order order in _billOrderList)
            {
                bool bIsContain = false;
                if (orderlist.Count > 0)
                {
                    foreach (Bill_order _sdOrder in orderlist)
                    {
                        // A match ends the scan with bIsContain false. The order is then dropped
                        // even if earlier kept orders had different numbers.
                        if (_sdOrder.Logisticsno == order.Logisticsno)
                        {
                            bIsContain = false;
                            break;
                        }
                        else
                        {
                            bIsContain = true;
                        }
                    }
                }
                else
                {
                    bIsContain = true;
                }
                if(bIsContain)
                {
                    orderlist.Add(order);
                }
        
            }

            //获取淘宝获取菜鸟面单方式配置
            string getShanMenType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "");
            if (string.IsNullOrEmpty(getShanMenType))
            {
                getShanMenType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "");
                if (!string.IsNullOrEmpty(getShanMenType))
                {
                    if (getShanMenType == "ByKdn" || getShanMenType == "ByShop")
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", getShanMenType);
                    }
                    else
                    {
                        getShanMenType = "ByShop";
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
                    }
                }
                else
                {
                    getShanMenType = "ByShop";
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
                }
            }

            foreach (Bill_order orderList in orderlist)
            {
                string wdFlag = string.Empty;
                // A template whose name contains "网点", or the "ByKdn" setting, sends the order
                // down the branch route. Otherwise it goes down the marketplace waybill route in
                // the else block.
                if (orderList.Logisticsprinttmpname.Contains("网点")||getShanMenType == "ByKdn")
                {
                    if (orderList.Logisticsprinttmpname.Contains("圆通"))
                    {
                        wdFlag = "圆通";
                    }
                    else if (orderList.Logisticsprinttmpname.Contains("中通"))
                    {
                        wdFlag = "中通";
                    }
                    else if (orderList.Logisticsprinttmpname.Contains("韵达"))
                    {
                        wdFlag = "韵达";
                    }
                    else if (orderList.Logisticsprinttmpname.Contains("安能"))
                    {
                        wdFlag = "安能";
                    }
                    else if (orderList.Logisticsprinttmpname.Contains("顺丰"))
                    {
                        wdFlag = "顺丰";
                    }
                    Bill_orders _singleOrder = GetConvertOrder(orderList);
                    Bill_orders _bill_orders = new Bill_orders();
                    // ZTO and SF numbers are requested through the Kdn presenter and every other
                    // carrier through the WD presenter. A template name that matches none of the
                    // carriers above reaches the WD presenter with an empty wdFlag.
                    if (wdFlag == "中通" || wdFlag == "顺丰")
                    {
                        _bill_orders = KdnWaybillCodeGetPresenter.GetNewDzmdCodeByKdn(_singleOrder, 1);
                    }
                    else
                    {
                        _bill_orders = WdWaybillCodeGetPresenter.GetNewDzmdCodeByWD(wdFlag, _singleOrder, 1);
                    }

                    if (string.IsNullOrEmpty(_bill_orders.ErrorMsg))
                    {
                        GetBill(orderList, _bill_orders, orderList.PrintedShopId);
                        updatedOrderList.Add(orderList);
                    }
                    else
                    {
                        msg = msg + _bill_orders.ErrorMsg + "；";
                    }
                }
                else
                {
                    ordercodes = string.Empty;
                    // Gathers the codes of every order already bound to this waybill number into
                    // one comma list, e.g. three orders give "A,B,C". The list goes with the
                    // request so that one number covers the whole merged group.
                    IList<Bill_order> _billList = _orderListService.GetOrderByLogisticNo(orderList.Logisticsno);
                    if (_billList != null && _billList.Count > 0)
                    {
                        for (int i = 0; i < _billList.Count; i++)
                        {
                            if (i == _billList.Count - 1)
                            {
                                ordercodes = ordercodes + _billList[i].Ordercode;
                            }
                            else
                            {
                                ordercodes = ordercodes + _billList[i].Ordercode + ",";
                            }
                        }

                    }

                    // With sharing switched on, the branch and subscription lookup below is
                    // skipped entirely. The number is then requested through the shared CN
                    // presenter.
                    string UseShar = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
                    bool isByCaiNiao = false;
                    bool isHasDzmdAddress = false;
                    bool orderNumEnough = true;
                    if (UseShar.ToLower() != "true")
                    {
                        //获取阿里原配置 网点加号
                        string SaveSendGoodsAddress = string.Empty;
                        CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain branchAccountCols = null; //网点
                        List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> WaybillApplyList = null;
                        WaybillApplyList = GetDzmdApiInfo.IsBuyService(orderList.Logisticscompanyid, orderList.PrintedShopId);
                        // The sender address is stored per shop under
                        // "<shopId>SaveSendGoodsAddress".
                        SaveSendGoodsAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", orderList.PrintedShopId.ToString() + "SaveSendGoodsAddress", "");
                        if (string.IsNullOrEmpty(SaveSendGoodsAddress))
                        {
                            // The older shop-independent key holds "<shopId>_<address>". It is
                            // copied to this shop's own key only when its shop id matches, so
                            // another shop's address is never used.
                            string useSendGoods = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
                            if (!string.IsNullOrEmpty(useSendGoods))
                            {
                                string[] SendGoodsStr = useSendGoods.Split('_');
                                if (SendGoodsStr.Length > 0)
                                {
                                    if (Renrafen.CommonUtil.DataConvert.ToInt(SendGoodsStr[0]) == orderList.PrintedShopId)
                                    {
                                        SaveSendGoodsAddress = SendGoodsStr[1];
                                        ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", orderList.PrintedShopId.ToString() + "SaveSendGoodsAddress", SaveSendGoodsAddress);
                                    }
                                }
                            }
                        }
                        // Only the first subscription returned for the carrier is used.
                        if (WaybillApplyList != null && WaybillApplyList.Count > 0 && WaybillApplyList[0].BranchAccountCols != null && WaybillApplyList[0].BranchAccountCols.Count > 0)
                        {
                            // For CpType 1 or 4, a branch is chosen by matching the sender address
                            // alone, and its quantity is not checked. Every other type also needs
                            // a positive quantity further down.
                            if (WaybillApplyList[0].CpType == (long)1 || WaybillApplyList[0].CpType == (long)4)
                            {
                                foreach (var branchAccount in WaybillApplyList[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(SaveSendGoodsAddress))
                                    {
                                        IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> shipperAddressList = branchAccount.ShippAddressCols;
                                        if (shipperAddressList.Count > 0)
                                        {
                                            foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain address in shipperAddressList)
                                            {
                                                string addressStr = address.Province + address.City + address.District + address.Detail;
                                                // A Contains test is used, so the saved address only
                                                // has to include the branch address joined as
                                                // province+city+district+detail.
                                                if (SaveSendGoodsAddress.Contains(addressStr))
                                                {
                                                    isHasDzmdAddress = true;
                                                    branchAccountCols = branchAccount;
                                                    // This break leaves only the address loop. Later
                                                    // branches are still scanned and can replace
                                                    // branchAccountCols with their own match.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isHasDzmdAddress = false;
                                    }
                                }
                            }
                            else
                            {
                                foreach (var branchAccount in WaybillApplyList[0].BranchAccountCols)
                                {
                                    // orderNumEnough stays true only when no branch has any
                                    // quantity left.
                                    if (branchAccount.Quantity > 0)
                                    {
                                        orderNumEnough = false;
                                        break;
                                    }
                                }
                                if (orderNumEnough)
                                {
                                    // Returning here stops the whole batch. Orders not yet
                                    // processed get no number, while earlier successes remain in
                                    // updatedOrderList.
                                    return orderList.Logisticscompany + "的可用单数是：0，需要找网点帮加单号。";
                                }
                                isByCaiNiao = true;
                                foreach (var branchAccount in WaybillApplyList[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(SaveSendGoodsAddress))
                                    {
                                        IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> shipperAddressList = branchAccount.ShippAddressCols;
                                        if (shipperAddressList.Count > 0)
                                        {
                                            foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain address in shipperAddressList)
                                            {
                                                string addressStr = address.Province + address.City + address.District + address.Detail;
                                                if (SaveSendGoodsAddress.Contains(addressStr))
                                                {
                                                    isHasDzmdAddress = true;
                                                    // A branch whose address matches but has no stock
                                                    // still sets isHasDzmdAddress. branchAccountCols
                                                    // stays null, so the fallback to the first branch
                                                    // below is skipped and the first-branch path further
                                                    // down is taken.
                                                    if (branchAccount.Quantity <= 0)
                                                    {
                                                        break;
                                                    }
                                                    branchAccountCols = branchAccount;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isHasDzmdAddress = false;
                                    }
                                }
                            }

                            //未匹配到发货地址时默认使用第一个网点
                            if (!isHasDzmdAddress)
                            {
                                if (WaybillApplyList[0].CpType == (long)1 || WaybillApplyList[0].CpType == (long)4)
                                {
                                    branchAccountCols = WaybillApplyList[0].BranchAccountCols[0];
                                }
                                else if (WaybillApplyList[0].BranchAccountCols[0].Quantity > 0)
                                {
                                    branchAccountCols = WaybillApplyList[0].BranchAccountCols[0];
                                }
                            }

                            if (branchAccountCols != null)
                            {
                                IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> accountAddressList = branchAccountCols.ShippAddressCols;
                                // CpType 1, or CpType 4 with no shipping addresses, turns off the
                                // CaiNiao flag. Any other type keeps isByCaiNiao true and copies a
                                // shipping address into the order's Join fields.
                                if (WaybillApplyList[0].CpType == (long)1 || (WaybillApplyList[0].CpType == (long)4 && (accountAddressList == null || accountAddressList.Count <= 0)))
                                {
                                    isByCaiNiao = false;
                                }
                                else if (accountAddressList.Count > 0)
                                {
                                    if (!string.IsNullOrEmpty(SaveSendGoodsAddress))
                                    {
                                        bool useFirstAddress = true;
                                        // The loop does not break, so the last matching address
                                        // wins. The first address is used only when none match.
                                        foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain accountAddress in accountAddressList)
                                        {
                                            string accountAddressStr = accountAddress.Province + accountAddress.City + accountAddress.District + accountAddress.Detail;
                                            if (SaveSendGoodsAddress.Contains(accountAddressStr))
                                            {
                                                useFirstAddress = false;
                                                orderList.JoinProvince = accountAddress.Province;
                                                orderList.JoinCity = accountAddress.City;
                                                orderList.JoinArea = accountAddress.District;
                                                orderList.JoinDetailAddress = accountAddress.Detail;
                                            }
                                        }
                                        if (useFirstAddress)
                                        {
                                            orderList.JoinProvince = accountAddressList[0].Province;
                                            orderList.JoinCity = accountAddressList[0].City;
                                            orderList.JoinArea = accountAddressList[0].District;
                                            orderList.JoinDetailAddress = accountAddressList[0].Detail;
                                        }
                                    }
                                    else
                                    {
                                        orderList.JoinProvince = accountAddressList[0].Province;
                                        orderList.JoinCity = accountAddressList[0].City;
                                        orderList.JoinArea = accountAddressList[0].District;
                                        orderList.JoinDetailAddress = accountAddressList[0].Detail;
                                    }
                                }
                            }
                            else if (WaybillApplyList[0].BranchAccountCols.Count > 0)
                            {
                                IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> firstAddressList = WaybillApplyList[0].BranchAccountCols[0].ShippAddressCols;
                                if (WaybillApplyList[0].CpType == (long)1 || (WaybillApplyList[0].CpType == (long)4 && (firstAddressList == null || firstAddressList.Count <= 0)))
                                {
                                    isByCaiNiao = false;
                                }
                                else if (firstAddressList.Count > 0)
                                {
                                    orderList.JoinProvince = firstAddressList[0].Province;
                                    orderList.JoinCity = firstAddressList[0].City;
                                    orderList.JoinArea = firstAddressList[0].District;
                                    orderList.JoinDetailAddress = firstAddressList[0].Detail;
                                }
                            }
                        }
                        else
                        {
                            // No subscription for this carrier opens the purchase flow and ends
                            // the batch with "未订购". Orders after this one are not requested.
                            this.AddDzmdInfoPresenter.BuyDzOrderPrint();
                            return "未订购";
                        }
                    }

                    // The conversion happens after the Join address fields are set, so the request
                    // carries the chosen sender address.
                    Bill_orders _singleOrder = GetConvertOrder(orderList);
                    Bill_orders _bill_orders = new Bill_orders();
                    if (UseShar.ToLower() == "true")
                    {
                        _bill_orders = CNWaybillCodeGetPresenter.GetNewDzmdCode(_singleOrder, ordercodes, 1);
                    }
                    else
                    {
                        _bill_orders = OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(_singleOrder, ordercodes, orderList.PrintedShopId, isByCaiNiao, 1);
                    }

                    if (!string.IsNullOrEmpty(_bill_orders.ErrorMsg))
                    {
                        msg = msg + _bill_orders.ErrorMsg + "；";
                    }
                    else
                    {
                        // On success the new number is written back into the order and saved right
                        // away. Failures only add their message, joined with "；", and the loop
                        // goes on to the next order.
                        GetBill(orderList, _bill_orders, orderList.PrintedShopId);
                        IList<Bill_order> _updateList = new List<Bill_order>();
                        _updateList.Add(orderList);
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(_updateList);
                        updatedOrderList.Add(orderList);
                    }
                }

            }
            return msg;
        }

        // GetOrderListByOrderCodes: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        /// <summary>
        /// 根据订单编号获取订单集
        /// </summary>
        /// <param name="ordercodes">订单编号列表</param>
        /// <returns>订单集</returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            return this.OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
        }

        // GetSelectShipId: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Decryption.cs

        /// <summary>
        /// 获取选中的物流模板对象
        /// </summary>
        /// <returns></returns>
        public Sys_shipTemplate GetSelectShipId()
        {
            return ShipTmpAndLogisticNoPresenter.ShipTemplate;
        }

        // GetShopById: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 根据店铺Id获取当前选择的店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }

        // GetSysImg: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 根据平台Id获取平台Logo
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return _ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }

        // GetTotalPrintCount: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 获取打印总数量
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        // LogisticsChangeView: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 菜鸟打印器修改响应方法
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            // The print settings screen runs first, so Usemultiprinter is read after the user may
            // have changed it.
            PrintSetPresenter.Start();
            Bill_printSet printset = _printSetService.GetPrintSet();
            if (printset != null)
            {
                // The view being switched to is hidden and set to null so the Start method builds
                // it again with the new order list. The other view is only hidden and kept.
                if (printset.Usemultiprinter)
                {
                    if (_logisticsSinglePrintView != null)
                    {
                        _logisticsSinglePrintView.Hide();
                    }
                    if (_logisticsPluralityPrintView != null)
                    {
                        _logisticsPluralityPrintView.Hide();
                        _logisticsPluralityPrintView = null;
                    }
                    StartLogisticsPluralityView(billOrderList);
                }
                else
                {
                    if (_logisticsPluralityPrintView != null)
                    {
                        _logisticsPluralityPrintView.Hide();
                    }
                    if (_logisticsSinglePrintView != null)
                    {
                        _logisticsSinglePrintView.Hide();
                        _logisticsSinglePrintView = null;
                    }
                    StartLogisticsSingleView(billOrderList);
                }
            }
        }

        // LogisticsPluralityPrinted: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 订单打印中物流修改，根据不同物流公司不同网点不同打印机打印信息业务处理层
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            string msg = string.Empty;
            //根据物流公司上次选择的销售朋友打印保存信息
            printNameAndSinglePrintInfo = _ChooseSalerPresenter.SaveOrder(printNameAndSinglePrintInfo);
            // The printing service reports problems through msg instead of throwing, and the
            // orders are marked printed below whatever msg holds.
            _ordersPrintLogisticsPluralityService.LogisticsPrinted(printNameAndSinglePrintInfo, ref msg);
            foreach (string printName in printNameAndSinglePrintInfo.Keys)
            {
                foreach (string logisticsNo in printNameAndSinglePrintInfo[printName].Keys)
                {
                    foreach (Bill_order order in printNameAndSinglePrintInfo[printName][logisticsNo])
                    {
                        // Reloads each order and changes only Islogisticsprinted, so other fields
                        // edited elsewhere are not overwritten by the in-memory copies.
                        Bill_order _order = _orderListService.GetOrder(order.Id);
                        _order.Islogisticsprinted = 1;
                        _orderListService.SaveOrder(_order);
                    }
                }
            }
            if (!string.IsNullOrEmpty(msg))
            {
                // A message naming order numbers opens the record dialog. Any other message is
                // shown in the print view.
                if (msg.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(msg);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(msg);
                }
            }
        }

        // LogisticsPluralityPrintedView: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 菜鸟打印预览方法处理方法
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            //根据物流公司上次选择的销售朋友打印保存信息
            dicPrintNoAndOrderList = _ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);
            string msg = string.Empty;
            _ordersPrintLogisticsPluralityService.LogisticsPrintedView(dicPrintNoAndOrderList, ref msg);
            if (!string.IsNullOrEmpty(msg))
            {
                // Uses the same routing as printing: order-number messages go to the record
                // dialog, anything else to the print view.
                if (msg.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(msg);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(msg);
                }
            }
        }

        // LogisticsPrintedViewJD: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Cainaio.cs

        /// <summary>
        /// 京东快递面单打印
        /// </summary>
        public void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode = false)
        {
            int[] jdSysIds = new int[] { 9 };
            IList<Sys_shop> jdShops = ToolServer.ShopData.GetShopsBySys(jdSysIds);
            // The courier calls need a shop of system id 9. The user is offered the chance to
            // configure one. The method stops if the user cancels or if the shop is still missing
            // afterwards.
            if (jdShops == null || jdShops.Count <= 0)
            {
                DialogResult result = MessageBox.Show("拼多多打印京东快递需先配置京东店铺，是否配置？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (result == DialogResult.OK)
                {
                    LogisticsSinglePrintView.ShowJDShopTip();
                    jdShops = ToolServer.ShopData.GetShopsBySys(jdSysIds);
                    if (jdShops == null || jdShops.Count <= 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            string saveMessage = string.Empty;
            // The orders are saved before any courier call is made. The list returned by the save
            // replaces the caller's list.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            string errorMessage = string.Empty;
            string jdShopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "TB-JDShopId", "");
            string merchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopId + "-TB-JDMerchantCode", "");
            string promiseType = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopId + "-TB-JDMerchantPromiseType", "");
            // When no merchant code is configured, the editor is opened once and the value is read
            // again. If it is still empty, the range check and the waybill calls go ahead with an
            // empty code, and WaybillSend then returns its own error text.
            if (string.IsNullOrEmpty(merchantCode))
            {
                EditMerchantCodePresenter.Start();
                merchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopId + "-TB-JDMerchantCode", "");
            }

            // Orders that the range check marks as not deliverable are removed from _billOrderList
            // here. That happens before groups are built, so no waybill number is ever requested
            // for them.
            CheckJD(_billOrderList, merchantCode, jdShopId, promiseType);
            // Groups orders by shipping. When isUnite is true, orders in the same group share one
            // waybill number, as set in GetLogisticsJD.
            Dictionary<string, IList<Bill_order>> orderGroups = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out saveMessage);
            // Receiver data is decrypted after the range check and the logistics-company save.
            // Everything from this point on, including the waybill send and printing, uses the
            // decrypted values.
            _billOrderList = GetOrderListDecryptData(_billOrderList, "1004");

            Dictionary<string, IList<Bill_order>> packageGroups = new Dictionary<string, IList<Bill_order>>();
            Dictionary<string, IList<Bill_order>> newGroups = new Dictionary<string, IList<Bill_order>>();
            List<IList<Bill_order>> failedGroups = new List<IList<Bill_order>>();
            foreach (string key in orderGroups.Keys)
            {
                IList<Bill_order> packageOrders = new List<Bill_order>();
                IList<Bill_order> groupOrders = orderGroups[key];
                // errorMessage is overwritten for every group. Groups that report an error are
                // left out of printing further down.
                groupOrders = GetLogisticsJD(groupOrders, DataConvert.ToInt(jdShopId), merchantCode, out errorMessage, isPrint, isGetNewCode);
                // A group gets its number saved and its shipment registered only when a number was
                // obtained without error. Otherwise the error is shown, but the group still goes
                // through the parcel split and stays in the grid.
                if (groupOrders.Count > 0 && string.IsNullOrEmpty(errorMessage))
                {
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(groupOrders);
                    foreach (Bill_order order in groupOrders)
                    {
                        string sendError = WaybillSend(order, merchantCode, DataConvert.ToInt(jdShopId), promiseType);
                        // A reply saying the waybill number is already in use is not reported.
                        // Re-registering a number that was sent before is expected when printing
                        // is repeated.
                        if (!string.IsNullOrEmpty(sendError) && !sendError.Contains("运单号已使用"))
                        {
                            string msg = "订单编号" + order.Ordercode + "调用青龙发货接口失败,原因：" + sendError;
                            Log.WriteLog(msg);
                            _logisticsSinglePrintView.ShowMsg(msg);
                        }
                    }
                }
                else
                {
                    _logisticsSinglePrintView.ShowMsg(errorMessage);
                    failedGroups.Add(orderGroups[key]);
                }

                //多包裹拆分为每个包裹一张面单
                foreach (Bill_order order in groupOrders)
                {
                    if (order.PackageNum > 1)
                    {
                        string jdLogisticsNo = order.Logisticsno;
                        // The number may already carry a parcel suffix from an earlier split. Only
                        // the text before the first dash is kept as the base waybill number.
                        if (jdLogisticsNo.Contains("-"))
                        {
                            jdLogisticsNo = jdLogisticsNo.Substring(0, jdLogisticsNo.IndexOf("-"));
                        }
                        order.JdLogisticsNo = jdLogisticsNo;
                        for (int packageIndex = 1; packageIndex <= order.PackageNum; packageIndex++)
                        {
                            if (packageIndex > 1)
                            {
                                Bill_order packageOrder = order.Clone();
                                // Each extra parcel is a clone whose number takes the form
                                // base-index-total-, so a base of ABC with 3 parcels gives
                                // ABC-2-3- and ABC-3-3- for the clones. The base is the part of
                                // Logisticsno before its first dash.
                                packageOrder.Logisticsno = jdLogisticsNo + "-" + packageIndex.ToString() + "-" + order.PackageNum.ToString() + "-";
                                packageOrder.JDPackgeNum = packageIndex.ToString() + "/" + order.PackageNum.ToString();
                                // Shifts the clone's Id so that it does not equal the source
                                // order's Id. For Id 500 and packageIndex 2 the clone gets 2502.
                                // The clones are added to the grid and the print groups as their
                                // own rows.
                                packageOrder.Id = packageOrder.Id + packageIndex + 2000;
                                packageOrders.Add(packageOrder);
                            }
                            else
                            {
                                // The first parcel keeps the original order object and is renamed
                                // in place. For a base of ABC with 3 parcels it becomes ABC-1-3-.
                                order.Logisticsno = jdLogisticsNo + "-" + packageIndex.ToString() + "-" + order.PackageNum.ToString() + "-";
                                order.JDPackgeNum = packageIndex.ToString() + "/" + order.PackageNum.ToString();
                            }
                        }
                    }
                    else
                    {
                        order.PackageNum = 1;
                        // An order that already carries "-1-" has been suffixed on an earlier
                        // pass. It keeps its number, and only JdLogisticsNo is recovered as the
                        // part before the first dash. This keeps the suffix from being added
                        // twice.
                        if (!order.Logisticsno.Contains("-1-"))
                        {
                            order.JdLogisticsNo = order.Logisticsno;
                            // A single-parcel number ABC becomes ABC-1-1- and shows as 1/1, which
                            // matches the multi-parcel label format.
                            order.Logisticsno = order.Logisticsno + "-1-" + order.PackageNum.ToString() + "-";
                            order.JDPackgeNum = "1/" + order.PackageNum.ToString();
                        }
                        else
                        {
                            order.JdLogisticsNo = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf("-"));
                        }
                    }
                }
                if (packageOrders != null && packageOrders.Count > 0)
                {
                    packageGroups.Add(key, packageOrders);
                }
            }

            // This rebuilds the group dictionary so that each extra parcel clone becomes its own
            // single-order group. The new group is placed right after the group of its source
            // order. Keys are nine-digit, zero-padded numbers. When a key is taken, the index
            // moves up until it finds a free one. For example, if group 000000003 has two clones,
            // those clones take 000000004 and 000000005. Later groups are then pushed further up
            // as needed.
            if (packageGroups != null && packageGroups.Count > 0)
            {
                long freeIndex = 0L;
                foreach (string key in orderGroups.Keys)
                {
                    long keyIndex = DataConvert.ToLong(key);
                    // packageGroups uses the original keys. The lookup works only when the
                    // original key is already in {0:d9} form, so that it matches after the key is
                    // parsed and reformatted.
                    if (packageGroups.ContainsKey(string.Format("{0:d9}", keyIndex)))
                    {
                        while (newGroups.ContainsKey(string.Format("{0:d9}", keyIndex)))
                        {
                            keyIndex++;
                        }
                        newGroups.Add(string.Format("{0:d9}", keyIndex), orderGroups[key]);
                        // The indexer uses the raw key, not the reformatted one. The ContainsKey
                        // check above only guards the reformatted form.
                        if (packageGroups[key].Count > 0)
                        {
                            foreach (Bill_order packageOrder in packageGroups[key])
                            {
                                IList<Bill_order> packageList = new List<Bill_order>();
                                packageList.Add(packageOrder);
                                while (newGroups.ContainsKey(string.Format("{0:d9}", keyIndex)))
                                {
                                    keyIndex++;
                                }
                                newGroups.Add(string.Format("{0:d9}", keyIndex), packageList);
                            }
                        }
                    }
                    else
                    {
                        while (newGroups.ContainsKey(string.Format("{0:d9}", keyIndex)))
                        {
                            keyIndex++;
                        }
                        newGroups.Add(string.Format("{0:d9}", keyIndex), orderGroups[key]);
                    }
                }
                // This sweeps up any original group whose key is not present in newGroups. Such a
                // group is placed at the lowest free index, counting up from zero.
                foreach (string key in orderGroups.Keys)
                {
                    if (!newGroups.ContainsKey(key))
                    {
                        while (newGroups.ContainsKey(string.Format("{0:d9}", freeIndex)))
                        {
                            freeIndex++;
                        }
                        newGroups.Add(string.Format("{0:d9}", freeIndex), orderGroups[key]);
                    }
                }
                // From here on, the grid, the address suffix and printing all use the regrouped
                // dictionary, which includes the parcel clones.
                orderGroups.Clear();
                orderGroups = newGroups;
            }

            Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> convertGroups = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();
            foreach (string key in orderGroups.Keys)
            {
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> convertOrders = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                foreach (Bill_order order in orderGroups[key])
                {
                    Jalrero.OrderCommon.Common.DbEntity.Bill_orders convertOrder = GetConvertOrder(order);
                    convertOrders.Add(convertOrder);
                }
                if (convertOrders.Count > 0)
                {
                    convertGroups.Add(key, convertOrders);
                }
            }

            if (isLogisticsAndDelivery)
            {
                DeliveryAndLogisticsSinglePrintView.RefDataGrid(orderGroups);
            }
            else
            {
                LogisticsSinglePrintView.RefDataGrid(orderGroups);
            }

            // Groups that reported an error are not printed or logged. The grid above has already
            // been refreshed, though.
            foreach (string key in new List<string>(orderGroups.Keys))
            {
                if (failedGroups.Contains(orderGroups[key]))
                {
                    orderGroups.Remove(key);
                    convertGroups.Remove(key);
                }
            }
            if (orderGroups.Count > 0)
            {
                string printMessage = string.Empty;
                if (orderGroups != null && orderGroups.Count > 0)
                {
                    foreach (KeyValuePair<string, IList<Bill_order>> group in orderGroups)
                    {
                        (group.Value as List<Bill_order>).ForEach(obj =>
                        {
                            //虚拟号码在地址后追加拨打提示
                            if (IsVirtualNumber(obj.Receivermobile))
                            {
                                string extNumber = GetExtNumber(obj.Receivermobile);
                                string hostNumber = GetHostNumber(obj.Receivermobile);
                                obj.Receiverstreetaddress = obj.Receiverstreetaddress + "[配送请拨打" + hostNumber + "转" + extNumber + "]";
                            }
                            else if (IsVirtualNumber(obj.Receiverphone))
                            {
                                string extNumber = GetExtNumber(obj.Receiverphone);
                                string hostNumber = GetHostNumber(obj.Receiverphone);
                                obj.Receiverstreetaddress = obj.Receiverstreetaddress + "[配送请拨打" + hostNumber + "转" + extNumber + "]";
                            }
                        });
                    }
                    string apiNames = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                    // When isPrint is false, the labels are only previewed. In both cases the call
                    // is logged with the two API names.
                    if (!isPrint)
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(orderGroups, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, convertGroups, ref printMessage);
                    }
                    else
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(orderGroups, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, convertGroups, ref printMessage);
                    }
                    SaveLog(orderGroups, apiNames);
                }
            }
        }

        // ShowTMSSetView: from projects/jalrero.JdOrderPrint/Presenter/OrdersPrintPresenter.MailNoCancel.cs

        /// <summary>
        /// 测试-菜鸟云平台电子面单查看设置
        /// </summary>
        public void ShowTMSSetView()
        {
            OrderPrintByCaiNiaoPresenter.showSetView();
        }

        // StartInvoiceTemplateManageView: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 打开发货单模板管理界面
        /// </summary>
        public void StartInvoiceTemplateManageView()
        {
            InvoiceTemplateManagePresenter.Start();
        }

        /// <summary>
        /// 打开发货单模板管理界面
        /// </summary>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            InvoiceTemplateManagePresenter.Start(shipTemplateName);
        }

        // StartSplitLogisticsSingleView: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        /// <summary>
        /// 开启物流单拆单窗口
        /// </summary>
        /// <param name="selectedOrders">选择拆分的订单</param>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            // Each selected order is converted before the split-shipment view opens, because that
            // view works on the converted order type.
            IList<Bill_orders> convertOrders = new List<Bill_orders>();
            foreach (Bill_order order in selectedOrders)
            {
                convertOrders.Add(GetConvertOrder(order));
            }
            LogisticsSplitSinglePrintPresenter.InitView(convertOrders);
        }

        // TMSDisCard: from projects/jalrero.JdOrderPrint/Presenter/OrdersPrintPresenter.MailNoCancel.cs

        /// <summary>
        /// 物流云菜鸟作废
        /// </summary>
        public string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {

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
                // The courier code from the company id is mapped through GetCPCode before the
                // discard call. Codes not listed there pass through unchanged.
                string logisticsCompany = LogisticsCompanyGetter.GetLogisticsCompany(bill.Logisticscompanyid);
                logisticsCompany = GetCPCode(logisticsCompany);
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

        // TMSNewWaybillCodeGet: from projects/jalrero.KSOrderPrint/Presenter/OrdersPrintPresenter.TmsAndPddWaybill.cs

        /// <summary>
        /// TMS新增快递面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // 解密数据
            _billOrderList = GetOrderListDecryptData(_billOrderList, GetDecryptScene(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyname));
            var strMsg = string.Empty;

            // Same de-duplication as in the discard method. Orders that share a waybill number
            // cause only one request; orders without a number each get their own request.
            IList<Bill_order> tempBill = new List<Bill_order>();
            foreach (Bill_order billOrder in _billOrderList)
            {
                bool bo = false;
                if (tempBill.Count > 0 && !string.IsNullOrEmpty(billOrder.Logisticsno))
                {
                    foreach (Bill_order tBill in tempBill)
                    {
                        if (tBill.Logisticsno == billOrder.Logisticsno)
                        {
                            bo = false;
                            break;
                        }
                        else
                        {
                            bo = true;
                        }
                    }
                }
                else
                {
                    bo = true;
                }

                if (bo)
                {
                    tempBill.Add(billOrder);
                }
            }


            foreach (Bill_order billOrder in tempBill)
            {
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders newOrder = GetConvertOrder(billOrder);
                // The service returns a converted order. A non-empty ErrorMsg on it means no new
                // waybill was issued for this order.
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders newOrderSon = TmsWaybillCodeGetPresenter.tmsNewWaybillGet(newOrder, SysHelper.CurrSysId);
                if (!string.IsNullOrEmpty(newOrderSon.ErrorMsg))
                {
                    strMsg = strMsg + newOrderSon.ErrorMsg + "；";
                }
                else
                {
                    // Copies the service result back onto the local order before it is saved and
                    // added to the caller's list.
                    GetBill(billOrder, newOrderSon, 0);

                    IList<Bill_order> updatedOrders = new List<Bill_order>();
                    updatedOrders.Add(billOrder);
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(updatedOrders);
                    // Adds to the caller's list instead of replacing it, so the caller must pass a
                    // non-null list.
                    updatedOrderList.Add(billOrder);
                }
            }

            return strMsg;
        }

        // TMSPrint: from projects/jalrero.KSOrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        /// <summary>
        /// 淘宝物流面单获取Presenter
        /// </summary>
        /// <param name="_billOrderList">订单列表</param>
        /// <param name="isUnite">是否合并</param>
        /// <param name="isSF">是否顺丰单号</param>
        /// <param name="isCaiNiaoPrint">是否菜鸟打印</param>
        /// <param name="isView">是否预览</param>
        /// <param name="isSingle">是否单打</param>
        /// <param name="isLogisticsAndDelivery">单打是不是配货单打</param>
        public void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            string IsCaiNiaoPrint = String.Empty;
            if (isCaiNiaoPrint)
            {
                IsCaiNiaoPrint = "true";
            }
            else
            {
                IsCaiNiaoPrint = "false";
            }
            // The Cainiao print choice is saved as the text "true" or "false", so the next run
            // starts with the same setting.
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", IsCaiNiaoPrint);
            // Orders are saved first and then decrypted. The reachability checks and the waybill
            // request below need the plain receiver address.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            _billOrderList = GetOrderListDecryptData(_billOrderList, GetDecryptScene(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyname));
            #region 智能分派判断物流公司（省份）
            // The reachability check runs unless the user config NotCheckProvince/CheckProvince is
            // set to true.
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                Dictionary<Bill_order, Boolean> dicList = null;//订单分派状态
                IList<Bill_order> billOrderList = null;//传入的未改变前订单列表
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicInfo = null;//订单分派可到达网点
                Dictionary<Bill_order, string> dicReason = null;  // 订单智能分派到不可到达网点的原因
                int count = 0;
                Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> dicInfoOrigin = null;
                Dictionary<Bill_orders, Boolean> DicListOrigin = null;
                Dictionary<Bill_orders, string> dicReasonOrigin = null;  // 订单智能分派到不可到达网点的原因
                Boolean IsExpire = false;
                // The QFKD courier is checked with this presenter's own
                // SmartCheckProvinceWithBill. Every other courier goes through
                // LogisticsAddressReachablePresenter, which works on Bill_orders.
                if (_billOrderList != null && _billOrderList.Count >= 0 && this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "QFKD")
                {
                    IsExpire = true;
                }
                if (IsExpire)
                {
                    // Result layout: [0] reasons, [1] partners, [2] reachable flags, [3] the
                    // original order list, [4] the number of orders that need the user's
                    // attention.
                    object[] resObj = SmartCheckProvinceWithBill(_billOrderList);
                    dicReason = resObj[0] as Dictionary<Bill_order, string>;
                    dicInfo = resObj[1] as Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>;
                    dicList = resObj[2] as Dictionary<Bill_order, Boolean>;
                    billOrderList = resObj[3] as IList<Bill_order>;
                    count = DataConvert.ToInt(resObj[4]);
                }
                else
                {
                    object[] resObj = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(this.GetConvertOrder(_billOrderList), this.ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    dicReasonOrigin = resObj[0] as Dictionary<Bill_orders, string>;
                    dicInfoOrigin = resObj[1] as Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner>;//订单分派可到达网点
                    DicListOrigin = resObj[2] as Dictionary<Bill_orders, Boolean>;//订单分派状态
                    billOrderList = resObj[3] as IList<Bill_order>;
                    count = DataConvert.ToInt(resObj[4]);
                    // The Bill_orders keyed results are mapped back to Bill_order keys. The
                    // reasons are converted first, because the other two conversions are given the
                    // converted reasons.
                    dicReason = ConvertDic(dicReasonOrigin);
                    dicInfo = ConvertDic(dicReason, dicInfoOrigin);
                    dicList = ConvertDic(dicReason, DicListOrigin);
                }

                // The review dialog only appears when some order has a problem. PRINTALL keeps
                // every order, PRINTRIGHT drops the orders the user left unchecked, and any other
                // answer cancels printing.
                if (count > 0)
                {
                    ProvincesOrderListView.showView(dicList, dicInfo, dicReason, true);
                    string str = ProvincesOrderListView.ReturnValue;
                    if (str == "PRINTALL")
                    {
                    }
                    else if (str == "PRINTRIGHT")
                    {
                        Dictionary<Bill_order, Boolean> resDic = ProvincesOrderListView.ReturnDic;
                        foreach (var item in resDic.Keys)
                        {
                            if (!resDic[item])
                            {
                                // Orders are matched by Id, because the dialog's keys are
                                // different objects from those in _billOrderList. The break after
                                // Remove keeps the foreach from going on over a list that has just
                                // been changed.
                                foreach (var subItem in _billOrderList)
                                {
                                    if (subItem.Id == item.Id)
                                    {
                                        if (resDic[item])
                                            break;
                                        else
                                        {
                                            _billOrderList.Remove(subItem);
                                            break;
                                        }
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
                // If no orders are left after filtering, nothing is printed and the user is asked
                // to change the orders or the template's reachable areas.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = billOrderList;
                    return;
                }
            }
            #endregion
            #region 物流公司存储
            Dictionary<string, IList<Bill_order>> checkBox = new Dictionary<string, IList<Bill_order>>();
            string packageCenterCode = String.Empty;
            // Orders are grouped by the key returned from AutoSaveLogisticCompany, which also
            // saves the courier on each order.
            checkBox = this.ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out packageCenterCode);
            // A preview only uses the first group, so only one group's waybills are requested and
            // shown.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> resAqul = new Dictionary<string, IList<Bill_order>>();
                foreach (var i in checkBox.Keys)
                {
                    resAqul.Add(i, checkBox[i]);
                    break;
                }
                checkBox = resAqul;
            }
            #endregion
            #region 获取订单详情转换集合
            Dictionary<string, IList<Bill_orders>> dicPluralityLogisticNOGroup = new Dictionary<string, IList<Bill_orders>>();
            foreach (var item in checkBox.Keys)
            {
                IList<Bill_orders> subDic = new List<Bill_orders>();
                foreach (var subitem in checkBox[item])
                {
                    subitem.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders model = GetConvertOrder(subitem);
                    subDic.Add(model);
                }
                // Empty groups are left out, so they are never sent for waybill numbers.
                if (subDic.Count > 0)
                    dicPluralityLogisticNOGroup.Add(item, subDic);
            }
            #endregion
            #region magic验证（顺丰）
            // A waybill for SF needs a monthly account and a card number. If either is missing,
            // the electronic waybill info form is opened first.
            if (isSF)
            {
                string monthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                string cardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                if (String.IsNullOrEmpty(monthAccount) || String.IsNullOrEmpty(cardNumber))
                {
                    this.AddDzmdInfoPresenter.Start();
                }
            }
            #endregion

            // Waybill numbers and the related fields are filled into the Bill_orders copies. They
            // are copied back onto the Bill_order objects further down.
            TmsWaybillCodeGetPresenter.TMSPrint(dicPluralityLogisticNOGroup, isCaiNiaoPrint, sysId, false, null);

            // A comma-separated history of print times is kept. When it already holds more than 5
            // entries, or adding a 19-character timestamp would reach 200, the oldest entry is
            // dropped before the new one is appended. For example, "t1,t2,t3,t4,t5,t6" becomes
            // "t2,t3,t4,t5,t6,now".
            string lastPrintTime = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string[] lastPrintTimeSet = lastPrintTime.Split(',');
            if (lastPrintTimeSet.Length > 5 || (lastPrintTimeSet.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
            {
                bool isFirst = true;
                lastPrintTime = "";
                foreach (var item in lastPrintTimeSet)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        lastPrintTime += item + ",";
                    }
                }
                lastPrintTime = lastPrintTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            }
            else
            {
                lastPrintTime = lastPrintTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            lastPrintTime = lastPrintTime.Trim();

            // Final length guard: if the text is still 200 characters or longer, everything up to
            // the first comma is cut off, which removes the oldest entry.
            if (lastPrintTime.Length >= 200)
            {
                lastPrintTime = lastPrintTime.Substring(lastPrintTime.IndexOf(',')).Trim(',');
            }
            ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", lastPrintTime);

            // Results are copied back by Ordercode. An order code that appears twice in a group
            // receives the values of the last match.
            foreach (var item in checkBox.Keys)
            {
                if (checkBox[item].Count > 0)
                {
                    foreach (var i in dicPluralityLogisticNOGroup.Keys)
                    {
                        if (i == item)
                        {
                            IList<Bill_orders> billLogisticsList = dicPluralityLogisticNOGroup[i];
                            IList<Bill_order> _billLogisticsList = checkBox[item];
                            foreach (var subitem1 in billLogisticsList)
                            {
                                foreach (var subitem2 in _billLogisticsList)
                                {
                                    if (subitem2.Ordercode == subitem1.Ordercode)
                                    {
                                        subitem2.Logisticsno = subitem1.Logisticsno;
                                        subitem2.ShortAddress = subitem1.ShortAddress;
                                        subitem2.SellShopName = subitem1.SellShopName;
                                        subitem2.PackageCenterCode = subitem1.PackageCenterCode;
                                        subitem2.PackageCenterName = subitem1.PackageCenterName;
                                        subitem2.IsPackage = subitem1.IsPackage;
                                        subitem2.ShippingBranchName = subitem1.ShippingBranchName;
                                        subitem2.ShippingBranchCode = subitem1.ShippingBranchCode;
                                        subitem2.MonthAccount = subitem1.MonthAccount;
                                        subitem2.CardNumber = subitem1.CardNumber;
                                        subitem2.PrintBatchTime = subitem1.PrintBatchTime;
                                        subitem2.PrintPageIndex = subitem1.PrintPageIndex;
                                        subitem2.Buyernick = subitem1.Buyernick;
                                        subitem2.Buyermessage = subitem1.Buyermessage;
                                        subitem2.Orderremark = subitem1.Orderremark;
                                        subitem2.RouteCode = subitem1.RouteCode;
                                        subitem2.ErrorMsg = subitem1.ErrorMsg;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            string Errors = String.Empty;
            foreach (var item in checkBox.Keys)
            {
                IList<Bill_order> bill = checkBox[item];
                if (bill.Count > 0)
                    foreach (var ib in bill)
                    {
                        // An order whose waybill request failed with no number has its courier
                        // cleared and is saved, so it can be chosen again later. If a number did
                        // come back, the courier and template are restored from PPCod when it has
                        // the form "company;companyId;templateName;templateId".
                        if (!String.IsNullOrEmpty(ib.ErrorMsg))
                        {
                            // Error texts are joined with the full-width "；".
                            Errors += ib.ErrorMsg + "；";
                            if (String.IsNullOrEmpty(ib.Logisticsno))
                            {
                                ib.Logisticscompany = "";
                                ib.Logisticscompanyid = 0;
                                this._orderListService.SaveOrderDetail(ib);
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(ib.PPCod) && ib.PPCod.Contains(";"))
                                {
                                    string[] res = ib.PPCod.Split(';');
                                    if (res.Length == 4)
                                    { 
                                        ib.Logisticscompany = res[0];
                                        ib.Logisticscompanyid = DataConvert.ToInt(res[1]);
                                        ib.Logisticsprinttmpname = res[2];
                                        ib.Logisticsprinttmpid = DataConvert.ToInt(res[3]);
                                    }
                                }
                                this._orderListService.SaveOrderDetail(ib);
                            }
                        }
                        else
                        {
                            string IsCNSinglePrinted = ConfigData.GetUserConfig("AppConfig", "CNSinglePrint", ib.Ordercode + "IsCNSinglePrinted", "true");
                        }
                    }
            }
            if (!String.IsNullOrEmpty(Errors))
            {
                Errors = Errors.Trim(',');
                string resErrors = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + Errors;
                ShowLogisticsNoRecordView.Start(resErrors);
                ((Form)ShowLogisticsNoRecordView).ShowDialog();
            }
            string strProTipMessage = "";
            if (isSingle)
            {
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(checkBox);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(checkBox);
                    }
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(checkBox, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicPluralityLogisticNOGroup, ref strProTipMessage);
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(checkBox, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicPluralityLogisticNOGroup, ref strProTipMessage);
                }
                if (!String.IsNullOrEmpty(strProTipMessage))
                {
                    // A tip that names order numbers is shown in the record dialog. Any other tip
                    // is shown as a message in the single print view.
                    if (strProTipMessage.Contains("订单编号"))
                    {
                        ShowLogisticsNoRecordView.Start(strProTipMessage);
                        ((Form)ShowLogisticsNoRecordView).ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(strProTipMessage);
                    }
                }
            }
            else
            {
                // Batch mode: a preview refreshes the settings view, and a real print closes the
                // settings form before it fills the batch print view.
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(checkBox);
                }
                else
                {
                    ((Form)LogisticsPrintSetView).Close();
                    LogisticsPluralityPrintView.RefDataGrid(checkBox);
                }
            }

            // The count includes every order left after filtering, even orders whose waybill
            // request failed.
            this.UploadPrintedNums(_billOrderList.Count, true);
        }

        // UploadPrintedNums: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 打印或打印预览完打印信息时，统计打印单数
        /// </summary>
        /// <param name="nums">单数</param>
        /// <param name="isLogistics">true快递单，false配送单</param>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            string ManageUrl = string.Empty;
            // Only express-slip counts are uploaded, with nums used for both count arguments.
            if (isLogistics)
            {
                ManageUrl = "打印快递单数量";
                ToolServer.RenrafenData.UploadFunDataNum("OrderPrint", ManageUrl, nums, nums, 0, DateTime.Now);
            }
        }
    
        // SaveWaybillCountRecord: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.WaybillCancel.cs

        /// <summary>
        /// 菜鸟物流接口运单申请成功或者快递公司网点驿站接口运单获取成功时，将跟踪信息保存到数据库中
        /// </summary>
        /// <param name="ordercode">父单号，如果是包裹单，则存子单号，否则存父单号</param>
        /// <param name="logisticsno">物流单号，如果物流公司存在第三方平台的话，则该参数值存第三方平台物流单号，需要加前缀 "jalrero"</param>
        /// <param name="logisticscompanyid">快递公司ID</param>
        /// <param name="logisticscompany">快递公司名称</param>
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType)
        {
            //生成快递单号成功则向日志表中记录相关数据
            if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoCount", ((int)PrintDataType.CaiNiao).ToString() + "IsOpenCount", "true") == "true")
            {
                //如果存在运单号的话并且跟踪类型是已经申请运单的话则不重复记录了
                if (!_ordersPrintLogisticsSingleService.GetWaybillCount("jalrero" + logisticsno, operationType, ""))
                {

                    // The waybill number is stored with the "jalrero" prefix, matching the
                    // duplicate check above. A prefix added in one place must be added in the
                    // other, or records will repeat.
                    Bill_waybillCount waybillCount = new Bill_waybillCount();
                    waybillCount.OrderCode = ordercode;
                    waybillCount.LogiscticsNo = "jalrero" + logisticsno;
                    waybillCount.ShipCompanyId = logisticscompanyid;
                    waybillCount.ShipCompanyName = logisticscompany;
                    waybillCount.SysId = sysId;
                    waybillCount.OperationType = operationType;
                    // Times are stored as text in "yyyy-MM-dd HH:mm:ss", for example "2000-01-02
                    // 03:04:05". DateTime.Now is read three times, so the values can differ by a
                    // tick across a second boundary.
                    waybillCount.OperationTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    waybillCount.SourceFrom = sourceFrom;
                    waybillCount.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    waybillCount.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    _ordersPrintLogisticsSingleService.SaveWaybillCount(waybillCount);
                }
            }
        }

        // GetAccount: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.WaybillCancel.cs

        public string GetAccount(string kdName)
        {
            #region 快递通用平台信息
            string userName = string.Empty;
            string password = string.Empty;
            string customerCode=string.Empty;
            if (kdName == "圆通")
            {
                // A default index of "1" or "0" reads the unsuffixed keys. Any other value is used
                // as a two-digit suffix: "3" reads "ytAccount03" and "ytPassword03", while "12"
                // reads "ytAccount12".
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "0")
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
                }
                else
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "中通")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "0")
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
                }
                else
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "申通")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "0")
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
                }
                else
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "韵达")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "0")
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
                }
                else
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "安能")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "0")
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount", "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword", "");
                }
                else
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世")
            {
                // The fallback here is "0", so a missing default setting reads the unsuffixed
                // keys. For the carriers above the fallback is "", which pads to "00" and reads
                // the "...00" keys.
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    customerCode= ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");
                }
                else
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    customerCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsCustomerCode", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世供应链")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "0")
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount", "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword", "");
                    customerCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode", "");
                }
                else
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    customerCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                }
            }
            #endregion
            // Format is "account/password", plus "/customerCode" only for 百世供应链. Callers split on
            // '/', so a '/' inside a stored value would shift the fields.
            if (kdName == "百世供应链")
            {
                return userName + "/" + password + "/" + customerCode;
            }
            else
            {
                return userName + "/" + password;
            }
        }

        // deliveryPrintedResponse: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// 回传交易时间回传逻辑处理
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void deliveryPrintedResponse(Object _billOrderList)
        {
            try
            {
                foreach (Bill_order _order in _billOrderList as IList<Bill_order>)
                {

                    Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(_order.Shopid);
                    Top.Api.Request.TmcMessageProduceRequest request = new Top.Api.Request.TmcMessageProduceRequest();
                    request.Topic = "taobao_jds_TradeTrace";
                    // The tid is written as a bare JSON number. The action time comes from the
                    // marketplace clock, not the local clock.
                    request.Content = "{\"tid\":" + _order.Ordercode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_SEND_PRINTED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";

                    Top.Api.Response.TmcMessageProduceResponse response = ToolServer.Taobao.Tmc.MessageProduce(request, _order.Shopid);
                    // A failed response is retried once. A null response is only logged and not
                    // retried.
                    if (response != null && !response.IsSuccess)
                    {
                        response = ToolServer.Taobao.Tmc.MessageProduce(request, _order.Shopid);
                        if (response != null && !response.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + response.ErrMsg);
                        }
                    }
                    else if (response == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            finally
            {
                thread.Abort();
            }
        }

        // GetQrcodeUrl: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        public string GetQrcodeUrl(int shopid)
        {
            return string.Empty;
        }

        // GetBill: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.WaybillCancel.cs

        /// <summary>
        /// Copies the print-time details from the printed order onto the order row. The shop that
        /// printed the waybill is taken from shopID rather than from the order.
        /// </summary>
        public void GetBill(jalrero.AliC2MOrderPrint.DbEntity.Bill_order bill, Bill_orders order, int shopID)
        {
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;

            bill.HTKYDestAddress = order.HTKYDestAddress;                           //汇通专面模板使用
            bill.STODesteAddress = order.STODesteAddress;                           //申通模板使用

            bill.BuyerShopName = order.Buyernick;                                   //菜鸟通用面单模板使用
            // Price and quantity come from the bill's own Payment and Nums, not from the printed
            // order.
            bill.ItemPrice = bill.Payment;                                          //菜鸟通用面单模板使用
            bill.ItemNums = bill.Nums;                                              //菜鸟通用面单模板使用
            // The monthly account and card number are taken from user settings, so every bill gets
            // the same values.
            bill.MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");         //菜鸟通用面单模板使用
            bill.CardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");             //菜鸟通用面单模板使用

            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            bill.PrintedShopId = shopID;
            // IsPackage is copied so a later cancel can tell a package waybill from an ordinary
            // one.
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
            // The encrypted receiver data, signature and version are copied together and should
            // stay consistent with each other.
            bill.EncryptedData = order.EncryptedData;
            bill.Signature = order.Signature;
            bill.Ver = order.Ver;
        }

        // CheckJD: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Cainaio.cs

        /// <summary>
        /// 京东匹配
        /// </summary>
        /// <param name="orderlist"></param>
        private void CheckJD(IList<Bill_order> orderlist, string customercode, string selectedJdShopId, string promieseType)
        {
            #region 京东快递匹配
            Dictionary<Bill_order, string> jdProvinceNoDeleveryList = new Dictionary<Bill_order, string>();

            // One request object is shared by all orders. Its sender province and city ids are
            // cleared before each order is checked.
            BeltaRel.request.delivery.EtmsRangeCheckRequest aopwlRangeCheck = new BeltaRel.request.delivery.EtmsRangeCheckRequest();
            aopwlRangeCheck.SalePlat = "0010001";
            aopwlRangeCheck.GoodsType = "1";
            aopwlRangeCheck.CustomerCode = customercode;
            aopwlRangeCheck.SendTime = ToolServer.Taobao.TaobaoTime;

            ExcuteUseProgessBar.Excute("京东快递匹配", new ExcuteDelegate(CheckJD), new object[] { aopwlRangeCheck, orderlist, jdProvinceNoDeleveryList, selectedJdShopId, promieseType });


            foreach (KeyValuePair<Bill_order, string> jdPrivinceDelivery in jdProvinceNoDeleveryList)
            {
                // Removal happens after the check loop has finished. Removing orders while the
                // loop enumerates orderlist would break the enumeration.
                orderlist.Remove(jdPrivinceDelivery.Key);
            }
            if (jdProvinceNoDeleveryList != null && jdProvinceNoDeleveryList.Count > 0)
            {
                JdProvinceNoDeleveryView.initView(jdProvinceNoDeleveryList);
            }



            #endregion
            return;
        }

        /// <summary>
        /// The worker for the progress bar. The parameter order must match the array built above:
        /// request, orders, the not-deliverable map, shop id, promise type.
        /// </summary>
        private object CheckJD(params object[] parms)
        {

            IList<Bill_order> orderlist = parms[1] as IList<Bill_order>;
            BeltaRel.request.delivery.EtmsRangeCheckRequest aopwlRangeCheck = parms[0] as BeltaRel.request.delivery.EtmsRangeCheckRequest;
            Dictionary<Bill_order, string> jdProvinceNoDeleveryList = parms[2] as Dictionary<Bill_order, string>;
            string selectedJdShopId = parms[3] as string;
            string promieseType = parms[4] as string;




            foreach (Bill_order order in orderlist)
            {

                string senderProvice = string.Empty;
                string senderCity = string.Empty;
                string senderArea = string.Empty;
                aopwlRangeCheck.SenderProvinceId = null;
                aopwlRangeCheck.SenderCityId = null;


                Bill_deliveryAddress deliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);
                if (deliveryAddress != null)
                {
                    senderProvice = string.IsNullOrEmpty(deliveryAddress.Province) ? string.Empty : deliveryAddress.Province.Trim();
                    senderCity = string.IsNullOrEmpty(deliveryAddress.City) ? string.Empty : deliveryAddress.City.Trim();
                    senderArea = string.IsNullOrEmpty(deliveryAddress.District) ? string.Empty : deliveryAddress.District.Trim();

                }

                // Province and city ids come from the courier's area lists. A province matches
                // when the sender's province contains its name. A city must match exactly.
                BeltaRel.Response.Address.AreaListBeanVO[] provinceResult = GetProvinceData();

                if (provinceResult != null && provinceResult.Length > 0)
                {
                    foreach (BeltaRel.Response.Address.AreaListBeanVO province in provinceResult)
                    {
                        if (senderProvice.Contains(province.Name))
                        {
                            aopwlRangeCheck.SenderProvinceId = province.Id.ToString();
                            break;
                        }
                    }

                }

                BeltaRel.Response.Address.AreaListBeanVO[] cityResult = GetCityData(DataConvert.ToLong(aopwlRangeCheck.SenderProvinceId));

                if (cityResult != null && cityResult.Length > 0)
                {
                    foreach (BeltaRel.Response.Address.AreaListBeanVO city in cityResult)
                    {
                        if (city.Name == senderCity)
                        {

                            aopwlRangeCheck.SenderCityId = city.Id.ToString();
                            break;
                        }
                    }
                }
                // When no city matches by name, the sender district is tried against the same city
                // list.
                if (cityResult != null && string.IsNullOrEmpty(aopwlRangeCheck.SenderCityId))
                {
                    foreach (BeltaRel.Response.Address.AreaListBeanVO city in cityResult)
                    {
                        if (city.Name == senderArea)
                        {

                            aopwlRangeCheck.SenderCityId = city.Id.ToString();
                            break;
                        }
                    }
                }
                aopwlRangeCheck.OrderId = order.Ordercode;
                aopwlRangeCheck.PromiseTimeType = promieseType;
                aopwlRangeCheck.ReceiveAddress = order.Receiverdistrict.Replace(" ", "") + order.Receiverstreetaddress;


                BeltaRel.response.delivery.EtmsRangeCheckResponse rsp = ToolServer.JD.Wuliu.EtmsRangeCheck(aopwlRangeCheck, DataConvert.ToInt(selectedJdShopId));

                if (rsp != null)
                {
                    if (rsp.ResultInfo != null)
                    {
                        // Codes 200 and 150 are the ones treated as not deliverable. For 150, the
                        // message is replaced with advice to retry later under the same waybill
                        // number.
                        if (rsp.ResultInfo.Rcode == "200" || rsp.ResultInfo.Rcode == "150")
                        {
                            string rmessage = rsp.ResultInfo.Rmessage;
                            if (rsp.ResultInfo.Rcode == "150")
                            {
                                rmessage = "人工预分拣中（建议隔一段时间再次打印此订单（建议15分钟），注意不可换单号调用，直到获取到最终结果可以京配为止）";
                            }
                            jdProvinceNoDeleveryList.Add(order, rmessage);
                        }
                        else
                        {

                            // Any other reply fills in the sort centres, site, road, cross and
                            // table-trolley codes, and the promise and transport types that the
                            // label prints.
                            order.StartStation = rsp.ResultInfo.SourcetSortCenterName;
                            order.EndStation = rsp.ResultInfo.TargetSortCenterName;
                            order.ShortAddress = rsp.ResultInfo.SiteName;
                            order.Road = rsp.ResultInfo.Road;
                            order.originalCrossCodeAndTabletrolleyCode = rsp.ResultInfo.OriginalCrossCode + "-" + rsp.ResultInfo.OriginalTabletrolleyCode;
                            order.destinationCrossCodeAndTabletrolleyCode = rsp.ResultInfo.DestinationCrossCode + "-" + rsp.ResultInfo.DestinationTabletrolleyCode;

                            order.JDPromiseType = rsp.ResultInfo.PromiseTimeType;
                            order.SiteName = rsp.ResultInfo.SiteName;

                            order.JDTransType = rsp.ResultInfo.TransType;
                        }
                    }
                    else
                    {
                        // A failed request only writes a log entry. The order stays in the list,
                        // without routing details.
                        Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                    }

                }
                else
                {
                    Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                }

            }

            return true;
        }

        // GetLogisticsJD: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Cainaio.cs

        /// <summary>
        /// 京东获取物流商家编码
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="merchantCode"></param>
        public IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, Int32 shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode)
        {
            // Returns only the orders that received a waybill number. It returns an empty list
            // when a newly requested number could not be obtained.
            IList<Bill_order> newOrderList = new List<Bill_order>();
            bool isExsit = false;
            errorMessage = string.Empty;

            foreach (Bill_order bill in orderList)
            {

                // Fills in the shop name and the destination province and city on each order
                // before any number is requested. The sender fields read below are not used
                // afterwards.
                var orderParr = GetOrderParas(bill, shopID, bill.Ordercode, false);

                var deliveryAddress = orderParr.DeliveryAddress;

                string sendProvice = string.Empty;
                string sendCity = string.Empty;
                string sendArea = string.Empty;
                string sendAddress = string.Empty;
                string sendName = string.Empty;
                if (deliveryAddress != null)
                {
                    if (!string.IsNullOrEmpty(deliveryAddress.Province))
                    {
                        sendProvice = deliveryAddress.Province.Trim();
                    }
                    if (!string.IsNullOrEmpty(deliveryAddress.City))
                    {
                        sendCity = deliveryAddress.City.Trim();
                    }
                    if (!string.IsNullOrEmpty(deliveryAddress.District))
                    {
                        sendArea = deliveryAddress.District.Trim();
                    }
                    if (!string.IsNullOrEmpty(deliveryAddress.Streetaddress))
                    {
                        sendAddress = deliveryAddress.Streetaddress.Trim().Replace("\\", "");
                    }
                    // Contact is read only when present, like the other address fields.
                    sendName = string.IsNullOrEmpty(deliveryAddress.Contact) ? string.Empty : deliveryAddress.Contact.Replace("\\", "");
                }


                bill.SellShopName = orderParr.SellShopName;
                bill.HTKYDestAddress = orderParr.Province + orderParr.City;
                bill.STODesteAddress = orderParr.Province + orderParr.City;
            }

            #region 获取物流商单号
            // Exactly one number is requested (PreNum "1"), and that one number is given to every
            // order in the group.
            if (isGetNewCode)
            {
                BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest aopwlcodeget = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                aopwlcodeget.PreNum = "1";
                aopwlcodeget.CustomerCode = merchantCode;
                errorMessage = string.Empty;
                BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse rsp = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(aopwlcodeget, shopID);

                if (rsp != null && rsp.ResultInfo != null)
                {

                    List<string> logisticsnos = rsp.ResultInfo.DeliveryIdList;
                    if (logisticsnos != null && logisticsnos.Count > 0)
                    {
                        foreach (Bill_order bill_ord in orderList)
                        {
                            bill_ord.IsPackage = 0;//淘宝系统打印发货的包裹标识都置为0，京东快递多个包裹打印分开处理
                            bill_ord.CN_ShopID = shopID;
                            bill_ord.Logisticsno = logisticsnos[0];

                            if (isPrint)
                            {
                                bill_ord.Islogisticsprinted = 1;
                            }
                            newOrderList.Add(bill_ord);
                        }
                    }
                    else
                    {
                        errorMessage = "获取电子面单号失败，原因：" + rsp.ResultInfo.Message;
                        Log.WriteLog("获取电子面单号错误:" + rsp.ResultInfo.Message);
                    }
                }
                else
                {
                    errorMessage = "获取电子面单号失败";
                    Log.WriteLog("获取电子面单号错误");
                }
            }
            else
            {
                // When isGetNewCode is false, a number that any order in the group already has is
                // reused. Orders in the group that have no number get that one. A new number is
                // requested only when no order in the group has one.
                Bill_order ifExsitOrderLogisticsNoOrder = (orderList as List<Bill_order>).Find(p => (p.Logisticsno != null && p.Logisticsno != ""));
                if (ifExsitOrderLogisticsNoOrder != null)
                {
                    foreach (Bill_order bill_ord in orderList)
                    {
                        if (string.IsNullOrEmpty(bill_ord.Logisticsno))
                        {
                            bill_ord.Logisticsno = ifExsitOrderLogisticsNoOrder.Logisticsno;//获取同物流下其他拆分包裹的订单的物流单号
                        }
                        if (isPrint)
                        {
                            bill_ord.Islogisticsprinted = 1;
                        }
                    }
                    isExsit = true;
                    newOrderList = orderList;

                }
                if (isExsit == false)//查询相同物流不存在物流单号，调用接口获取新单号
                {
                    BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest aopwlcodeget = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                    aopwlcodeget.PreNum = "1";
                    aopwlcodeget.CustomerCode = merchantCode;
                    errorMessage = string.Empty;
                    BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse rsp = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(aopwlcodeget, shopID);

                    if (rsp != null && rsp.ResultInfo != null)
                    {

                        List<string> logisticsnos = rsp.ResultInfo.DeliveryIdList;
                        if (logisticsnos != null && logisticsnos.Count > 0)
                        {
                            foreach (Bill_order bill_ord in orderList)
                            {
                                bill_ord.IsPackage = 0;//淘宝系统打印发货的包裹标识都置为0，京东快递多个包裹打印分开处理
                                bill_ord.CN_ShopID = shopID;
                                bill_ord.Logisticsno = logisticsnos[0];

                                if (isPrint)
                                {
                                    bill_ord.Islogisticsprinted = 1;
                                }
                                newOrderList.Add(bill_ord);
                            }
                        }
                        else
                        {
                            errorMessage = "获取电子面单号失败，原因：" + rsp.ResultInfo.Message;
                            Log.WriteLog("获取电子面单号错误:" + rsp.ResultInfo.Message);
                        }
                    }
                    else
                    {
                        errorMessage = "获取电子面单号失败";
                        Log.WriteLog("获取电子面单号错误");
                    }
                }

            }



            #endregion
            return newOrderList;

        }

        // WaybillSend: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Cainaio.cs

        /// <summary>
        /// Registers one shipment with the courier under the order's base waybill number. Returns
        /// an empty string on success, otherwise the error text. The reply counts as success only
        /// when its Message contains the success word.
        /// </summary>
        private string WaybillSend(Bill_order order, string merchantCode, int jdId, string promieseType)
        {
            int packageNum = order.PackageNum;
            string productName = string.Empty;
            //京东电子面单对象
            BeltaRel.Request.Delivery.EtmsWaybillSendRequest aopwaybillsend = new BeltaRel.Request.Delivery.EtmsWaybillSendRequest();
            //查询订单
            OrderAndProductDetailEntity orderParas = _orderListService.GetOrderDetailInfoByOrderId(order.Id);
            Bill_order billOrder = orderParas.billOrder;
            IList<Bill_orderProduct> bop = orderParas.billOrderProductList;
            if (!string.IsNullOrEmpty(merchantCode))
            {
                #region 封装京东电子面单对象为请求的XML格式
                //发货人从寄件地址获取
                Bill_deliveryAddress deliveryAddress = GetDeliveryAddress(billOrder);


                // Any parcel suffix is removed, so a value like ABC-1-3- is sent as ABC.
                if (billOrder.Logisticsno.Contains("-"))
                {
                    aopwaybillsend.DeliveryId = billOrder.Logisticsno.Substring(0, billOrder.Logisticsno.IndexOf('-'));
                }
                else
                {
                    aopwaybillsend.DeliveryId = billOrder.Logisticsno;
                }
                aopwaybillsend.SalePlat = "0030001";
                aopwaybillsend.CustomerCode = merchantCode;
                //发件人信息
                if (deliveryAddress != null)
                {
                    aopwaybillsend.SenderName = deliveryAddress.Deliveryname;
                    aopwaybillsend.SenderTel = deliveryAddress.Telephone;
                    aopwaybillsend.SenderMobile = deliveryAddress.Mobile;
                }
                if (billOrder != null)
                {
                    aopwaybillsend.OrderId = billOrder.Ordercode;
                    aopwaybillsend.SenderAddress = billOrder.Deliveryaddress;
                    aopwaybillsend.ReceiveName = billOrder.Receivername;
                    // The district has its spaces removed and is placed in front of the street
                    // address. The same address form is used in the range check.
                    aopwaybillsend.ReceiveAddress = billOrder.Receiverdistrict.Replace(" ", "") + billOrder.Receiverstreetaddress;
                    int packageCount = 0;
                    // Any value of 1 or less is sent as one parcel.
                    if (packageNum > 1)
                    {

                        packageCount = packageNum;
                    }
                    else
                    {
                        packageCount = 1;
                    }
                    aopwaybillsend.PackageCount = packageCount;
                    aopwaybillsend.ReceiveTel = billOrder.Receiverphone;
                    aopwaybillsend.ReceiveMobile = billOrder.Receivermobile;
                    aopwaybillsend.CollectionValue = 0;
                    aopwaybillsend.CollectionMoney = 0.00;
                    aopwaybillsend.GoodsCount = billOrder.Nums;
                }
                if (bop != null && bop.Count > 0)
                {
                    foreach (Bill_orderProduct bp in bop)
                    {
                        productName += bp.Productname + ",";
                    }
                }
                if (!string.IsNullOrEmpty(productName))
                {
                    // Drops the trailing comma left by the loop above. For example, "A,B," becomes
                    // "A,B".
                    productName = productName.Trim(new char[] { ',' });
                }
                aopwaybillsend.Goods = productName;
                aopwaybillsend.Weight = 0.00;
                aopwaybillsend.Vloumn = 0.00;
                aopwaybillsend.PromiseTimeType = DataConvert.ToInt(promieseType);
                #endregion
                BeltaRel.Response.Delivery.EtmsWaybillSendResponse rsp = ToolServer.JD.Wuliu.EtmsWaybillSend(aopwaybillsend, jdId);
                if (rsp != null)
                {
                    BeltaRel.Domain.Delivery.OrderInfoJosService.SendResultInfoDTO responseObj = rsp.ResultInfo;
                    if (responseObj != null)
                    {
                        #region 获取创建运单结果

                        if (responseObj.Message.Contains("成功"))
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return responseObj.Message;
                        }
                        #endregion
                    }
                    else
                    {
                        return rsp.ErrMsg;
                    }

                }
                else
                {
                    return "青龙发货接口无返回";
                }

            }
            else
            {
                return "商家编码不能为空，请先设置好每个店铺对应的商家编码";
            }

        }

        // IsVirtualNumber: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Decryption.cs

        /// <summary>
        /// 判断号码是否为虚拟号
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private bool IsVirtualNumber(string number)
        {
            // A virtual number here is longer than 11 characters and not masked with '*'.
            return (!string.IsNullOrEmpty(number) && number.Length > 11 && !number.Contains("*"));
        }

        // GetExtNumber: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Decryption.cs

        /// <summary>
        /// 获取分机号
        /// </summary>
        /// <param name="Phone"></param>
        /// <returns></returns>
        private string GetExtNumber(string Phone)
        {
            StringBuilder sb = new StringBuilder();
            // Text up to 11 characters has no extension, so this returns an empty string.
            if (string.IsNullOrEmpty(Phone) || Phone.Length <= 11)
            {
                return string.Empty;
            }
            // Only characters after the first 11 are examined; each is kept only when
            // it is a digit from 0 to 9.
            var extstr = Phone.Substring(11, Phone.Length - 11);
            for (int i = 0; i < extstr.Length; i++)
            {
                char t = extstr[i];
                if (t >= '0' && t <= '9')
                {
                    sb.Append(t);
                }
            }
            return sb.ToString();
        }

        // GetHostNumber: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Decryption.cs

        /// <summary>
        /// 获取虚拟号主机号
        /// </summary>
        /// <param name="Phone"></param>
        /// <returns></returns>
        private string GetHostNumber(string Phone)
        {
            if (string.IsNullOrEmpty(Phone) || Phone.Length <= 11)
            {
                return string.Empty;
            }
            // The host number is the first 11 characters; shorter or empty input gives an empty
            // string.
            return Phone.Substring(0,11);
        }

        // GetCPCode: from projects/jalrero.JdOrderPrint/Presenter/OrdersPrintPresenter.MailNoCancel.cs

        /// <summary>
        /// 对接不同菜鸟物流云用的changeid
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetCPCode(string cpCode)
        {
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

        // TmsWaybillCodeGetPresenter: from projects/jalrero.KSOrderPrint/Presenter/OrdersPrintPresenter.cs

        /// <summary>
        /// 获取Tms物流获取电子面单号抽象
        /// </summary>
        public ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter
        {
            get
            {
                if (_tmsWaybillCodeGetPresenter == null)
                {
                    _tmsWaybillCodeGetPresenter = ObjectGetter.GetPresenter<ITmsWaybillCodeGetPresenter>();
                }
                return _tmsWaybillCodeGetPresenter;
            }
        }

        // GetShipCompanyCode: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        private string GetShipCompanyCode(int id)
        {
            var shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            return shipCompany != null ? shipCompany.Value : string.Empty;
        }

        // SmartCheckProvinceWithBill: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        private object[] SmartCheckProvinceWithBill(IList<Bill_order> _billOrderList)
        {
            // Runs the check under a progress bar titled with the given caption. Its result is the
            // object array built by SmartCheckProvince.
            return ExcuteUseProgessBar.Excute("智能检测", SmartCheckProvince, _billOrderList) as object[];
        }
    
        // GetProvinceData: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Decryption.cs

        /// <summary>
        /// 获取省份集合
        /// </summary>
        /// <returns></returns>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetProvinceData()
        {
            // Stays null when the JD call returns no response, so callers must handle a null array
            // as well as an empty one.
            BeltaRel.Response.Address.AreaListBeanVO[] cityAreas = null;
            BeltaRel.Request.Address.AreaProvinceGetRequest req = new BeltaRel.Request.Address.AreaProvinceGetRequest();
            var response = ToolServer.JD.Wuliu.AreaProvinceGet(req);
            if (response != null)
            {
                cityAreas = response.ProvinceAreas;
            }
            return cityAreas;
        }

        // GetCityData: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Decryption.cs

        /// <summary>
        /// 获取市集合
        /// </summary>
        /// <param name="parentID"></param>
        /// <returns></returns>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetCityData(long parentID)
        {
            // Stays null when the JD call returns no response; the parent province id goes in
            // ParentId.
            BeltaRel.Response.Address.AreaListBeanVO[] cityAreas = null;
            BeltaRel.Request.Address.AreaCityGetRequest req = new BeltaRel.Request.Address.AreaCityGetRequest();
            req.ParentId = parentID;
            var response = ToolServer.JD.Wuliu.AreaCityGet(req);
            if (response != null)
            {
                cityAreas = response.CityAreas;
            }
            return cityAreas;
        }

        // SmartCheckProvince: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        private object[] SmartCheckProvince(params object[] parms)
        {
            // The wait list is rebuilt on every run, so handles from an earlier run are never
            // waited on again.
            _waits = new List<EventWaitHandle>();
            IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
            IList<Bill_order> _newBillOrderList = new List<Bill_order>();
            _newBillOrderList.Clear();
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                // Clones are taken before any checking, so the returned list holds copies. The
                // result dictionaries are keyed by the original order objects, not by these
                // clones.
                _newBillOrderList.Add(_billOrderList[i].Clone());
            }

            Dictionary<Bill_order, bool> DicList = new Dictionary<Bill_order, bool>();
            Dictionary<Bill_order, LogisticsPartner> DicInfo = new Dictionary<Bill_order, LogisticsPartner>();
            Dictionary<Bill_order, string> DicReason = new Dictionary<Bill_order, string>();
            int wrongNums = 0;

            SmartCheckEntity OneCheck = new SmartCheckEntity();
            SmartCheckEntity TwoCheck = new SmartCheckEntity();
            SmartCheckEntity ThreeCheck = new SmartCheckEntity();

            IList<Bill_order> billOrderList1 = new List<Bill_order>();
            IList<Bill_order> billOrderList2 = new List<jalrero.AliC2MOrderPrint.DbEntity.Bill_order>();
            IList<Bill_order> billOrderList3 = new List<jalrero.AliC2MOrderPrint.DbEntity.Bill_order>();
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                // Orders are dealt round-robin into three lists, one per worker thread. Indices 0,
                // 3, 6… go to the first list, 1, 4, 7… to the second and 2, 5, 8… to the third.
                // Each list therefore differs in size by at most one.
                if (i % 3 == 0)
                {
                    billOrderList1.Add(_billOrderList[i]);
                }
                else if (i % 3 == 1)
                {
                    billOrderList2.Add(_billOrderList[i]);
                }
                else if (i % 3 == 2)
                {
                    billOrderList3.Add(_billOrderList[i]);
                }
            }
            if (billOrderList1.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> Dic1 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent mre1 = new ManualResetEvent(false);
                _waits.Add(mre1);
                OneCheck.billOrderList = billOrderList1;
                OneCheck.DicList = DicList;
                OneCheck.DicInfo = DicInfo;
                OneCheck.DicReason = DicReason;
                OneCheck.wrongNums = wrongNums;
                Dic1.Add(mre1, OneCheck);
                Thread ThreadsCheckOne = new Thread(SmartCheck) { IsBackground = true };
                ThreadsCheckOne.Start(Dic1); //添加到线程中
            }
            if (billOrderList2.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> Dic2 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent mre2 = new ManualResetEvent(false);
                _waits.Add(mre2);
                TwoCheck.billOrderList = billOrderList2;
                TwoCheck.DicList = DicList;
                TwoCheck.DicInfo = DicInfo;
                TwoCheck.DicReason = DicReason;
                TwoCheck.wrongNums = wrongNums;
                Dic2.Add(mre2, TwoCheck);
                Thread ThreadsCheckTwo = new Thread(SmartCheck) { IsBackground = true };
                ThreadsCheckTwo.Start(Dic2); //添加到线程中
            }

            if (billOrderList3.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> Dic3 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent mre3 = new ManualResetEvent(false);
                _waits.Add(mre3);
                ThreeCheck.billOrderList = billOrderList3;
                ThreeCheck.DicList = DicList;
                ThreeCheck.DicInfo = DicInfo;
                ThreeCheck.DicReason = DicReason;
                ThreeCheck.wrongNums = wrongNums;
                Dic3.Add(mre3, ThreeCheck);
                Thread ThreadsCheckThree = new Thread(SmartCheck) { IsBackground = true };
                ThreadsCheckThree.Start(Dic3); //添加到线程中
            }

            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            // The result layout is [0] reasons per flagged order, [1] matched courier partner per
            // order, [2] pass/fail flag per order, [3] cloned orders and [4] number of orders that
            // have at least one reason. Callers index into this array by position.
            return new object[] { DicReason, DicInfo, DicList, _newBillOrderList, DicReason.Count };
        }

        // GetConvertOrder: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        /// <summary>
        /// Copies the listed fields one by one from a Bill_orders into a new Bill_order. Fields
        /// that are not listed keep their default values. Some fields are assigned twice with the
        /// same value.
        /// </summary>
        public Bill_order GetConvertOrder(Bill_orders bill_order)
        {
            Bill_order newOrder = new Bill_order();
            newOrder.Id = bill_order.Id;
            newOrder.Shopid = bill_order.Shopid;
            newOrder.Receiverdistrictid = bill_order.Receiverdistrictid;
            newOrder.Deliveryaddressid = bill_order.Deliveryaddressid;
            newOrder.Receivermobile = bill_order.Receivermobile;
            newOrder.Receiverphone = bill_order.Receiverphone;
            newOrder.Logisticscompanyid = bill_order.Logisticscompanyid;
            newOrder.Logisticsno = bill_order.Logisticsno;
            newOrder.Receiverstreetaddress = bill_order.Receiverstreetaddress;

            newOrder.Receivername = bill_order.Receivername;
            newOrder.Buyernick = bill_order.Buyernick;
            newOrder.Buyername = bill_order.Buyername;
            newOrder.Logisticscompany = bill_order.Logisticscompany;
            newOrder.JoinProvince = bill_order.JoinProvince;
            newOrder.JoinCity = bill_order.JoinCity;
            newOrder.JoinArea = bill_order.JoinArea;
            newOrder.JoinDetailAddress = bill_order.JoinDetailAddress;
            newOrder.Ordercode = bill_order.Ordercode;
            newOrder.TemplateUrl = bill_order.TemplateUrl;
            newOrder.DealType = bill_order.DealType;
            newOrder.Islogisticsprinted = bill_order.Islogisticsprinted;
            newOrder.Productname = bill_order.Productname;
            newOrder.Logisticsprinter = bill_order.Logisticsprinter;
            newOrder.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            newOrder.TemplateUrl = bill_order.TemplateUrl;
            newOrder.Nums = bill_order.Nums;
            newOrder.Buyermessage = bill_order.Buyermessage;
            newOrder.Orderremark = bill_order.Orderremark;
            newOrder.Receiverdistrict = bill_order.Receiverdistrict;
            newOrder.IsPackage = bill_order.IsPackage;
            newOrder.PrintedShopId = bill_order.PrintedShopId;
            newOrder.ShortAddress = bill_order.ShortAddress;
            newOrder.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            newOrder.Buyernick = bill_order.Buyernick;
            newOrder.Buyermessage = bill_order.Buyermessage;
            newOrder.Orderremark = bill_order.Orderremark;
            newOrder.Deliveryprintno = bill_order.Deliveryprintno;
            newOrder.PrintCount = bill_order.PrintCount;
            newOrder.EncryptedData = bill_order.EncryptedData;
            newOrder.Signature = bill_order.Signature;
            newOrder.Ver = bill_order.Ver;
            return newOrder;
        }

        /// <summary>
        /// Converts in the opposite direction, one new Bill_orders per input order, keeping the
        /// input order. Besides the common fields, it also carries the print time, payment and site
        /// fields.
        /// </summary>
        public IList<Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist)
        {
            IList<Bill_orders> convertlist = new List<Bill_orders>();
            foreach (Bill_order bill_order in bill_orderlist)
            {
                Bill_orders newOrder = new Bill_orders();
                newOrder.Id = bill_order.Id;
                newOrder.Shopid = bill_order.Shopid;
                newOrder.Receiverdistrictid = bill_order.Receiverdistrictid;
                newOrder.Deliveryaddressid = bill_order.Deliveryaddressid;
                newOrder.Receivermobile = bill_order.Receivermobile;
                newOrder.Receiverphone = bill_order.Receiverphone;
                newOrder.Logisticscompanyid = bill_order.Logisticscompanyid;
                newOrder.Logisticsno = bill_order.Logisticsno;
                newOrder.Receiverstreetaddress = bill_order.Receiverstreetaddress;

                newOrder.Receivername = bill_order.Receivername;
                newOrder.Buyernick = bill_order.Buyernick;
                newOrder.Buyername = bill_order.Buyername;
                newOrder.Logisticscompany = bill_order.Logisticscompany;
                newOrder.JoinProvince = bill_order.JoinProvince;
                newOrder.JoinCity = bill_order.JoinCity;
                newOrder.JoinArea = bill_order.JoinArea;
                newOrder.JoinDetailAddress = bill_order.JoinDetailAddress;
                newOrder.Ordercode = bill_order.Ordercode;
                newOrder.TemplateUrl = bill_order.TemplateUrl;
                newOrder.DealType = bill_order.DealType;
                newOrder.Islogisticsprinted = bill_order.Islogisticsprinted;
                newOrder.Productname = bill_order.Productname;
                newOrder.Logisticsprinter = bill_order.Logisticsprinter;
                newOrder.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
                newOrder.Logisticsprinttime = bill_order.Logisticsprinttime;
                newOrder.TemplateUrl = bill_order.TemplateUrl;
                newOrder.Nums = bill_order.Nums;
                newOrder.Buyermessage = bill_order.Buyermessage;
                newOrder.Orderremark = bill_order.Orderremark;
                newOrder.Receiverdistrict = bill_order.Receiverdistrict;
                newOrder.IsPackage = bill_order.IsPackage;
                newOrder.PrintedShopId = bill_order.PrintedShopId;
                newOrder.ShortAddress = bill_order.ShortAddress;
                newOrder.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
                newOrder.Buyernick = bill_order.Buyernick;
                newOrder.Buyermessage = bill_order.Buyermessage;
                newOrder.Orderremark = bill_order.Orderremark;
                newOrder.Deliveryprintno = bill_order.Deliveryprintno;
                newOrder.PrintCount = bill_order.PrintCount;
                newOrder.EncryptedData = bill_order.EncryptedData;
                newOrder.Signature = bill_order.Signature;
                newOrder.Ver = bill_order.Ver;
                // The account type is stored as its string form on the converted record.
                newOrder.Payacounttype = bill_order.Payacounttype.ToString();
                newOrder.Payment = bill_order.Payment;
                newOrder.JdPromiseType = bill_order.JDPromiseType;
                newOrder.SiteName = bill_order.SiteName;
                newOrder.JDTransType = bill_order.JDTransType;
                newOrder.OAID = bill_order.OAID;
                convertlist.Add(newOrder);
            }
            return convertlist;
        }
    
        // SmartCheck: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        private void SmartCheck(object item)
        {
            // Each worker receives a dictionary with a single entry that pairs its wait handle
            // with its share of the work.
            foreach (KeyValuePair<EventWaitHandle, SmartCheckEntity> kvp in item as Dictionary<EventWaitHandle, SmartCheckEntity>)
            {
                SmartCheckEntity smartCheck = kvp.Value;
                IList<Bill_order> billOrderList = smartCheck.billOrderList;
                Dictionary<Bill_order, bool> DicList = smartCheck.DicList;
                Dictionary<Bill_order, LogisticsPartner> DicInfo = smartCheck.DicInfo;
                Dictionary<Bill_order, string> DicReason = smartCheck.DicReason;
                try
                {
                for (int i = 0; i < billOrderList.Count; i++)
                {
                    //处理卖家备注
                    IList<string> shipNameList = CheckRemark(billOrderList[i].Orderremark);
                    lock (DicList)
                    if (shipNameList != null && shipNameList.Count > 0)
                    {
                        // An order is flagged only when the text names at least one known courier
                        // and none of the named couriers is the courier of the current template.
                        // Text that names no courier at all leaves the order unflagged.
                        if (!shipNameList.Contains(GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {
                            // The first failing check adds the order with false. Later checks
                            // overwrite it with false. Reasons from several checks are joined with
                            // ", ".
                            if (!DicList.ContainsKey(billOrderList[i]))
                            {
                                DicList.Add(billOrderList[i], false);
                                if (!DicReason.ContainsKey(billOrderList[i]))
                                {
                                    DicReason.Add(billOrderList[i], "来自卖家备注");
                                }
                                else
                                {
                                    DicReason[billOrderList[i]] += ", 来自卖家备注";
                                }
                            }
                            else
                            {
                                DicList[billOrderList[i]] = false;
                                if (!DicReason.ContainsKey(billOrderList[i]))
                                {
                                    DicReason.Add(billOrderList[i], "来自卖家备注");
                                }
                                else
                                {
                                    DicReason[billOrderList[i]] += ", 来自卖家备注";
                                }
                            }
                        }
                    }
                    //处理买家留言
                    IList<string> shipNameList2 = CheckRemark(billOrderList[i].Buyermessage);
                    lock (DicList)
                    if (shipNameList2 != null && shipNameList2.Count > 0)
                    {
                        if (!shipNameList2.Contains(GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {
                            if (!DicList.ContainsKey(billOrderList[i]))
                            {
                                DicList.Add(billOrderList[i], false);
                                if (!DicReason.ContainsKey(billOrderList[i]))
                                {
                                    DicReason.Add(billOrderList[i], "来自买家留言");
                                }
                                else
                                {
                                    DicReason[billOrderList[i]] += ", 来自买家留言";
                                }
                            }
                            else
                            {
                                DicList[billOrderList[i]] = false;
                                if (!DicReason.ContainsKey(billOrderList[i]))
                                {
                                    DicReason.Add(billOrderList[i], "来自买家留言");
                                }
                                else
                                {
                                    DicReason[billOrderList[i]] += ", 来自买家留言";
                                }
                            }
                        }
                    }


                    //验证省份
                    bool CheckProvinceFlag = CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, billOrderList[i].Receiverdistrict);
                    lock (DicList)
                    if (!CheckProvinceFlag)
                    {
                        if (!DicList.ContainsKey(billOrderList[i]))
                        {
                            DicList.Add(billOrderList[i], false);
                            if (!DicReason.ContainsKey(billOrderList[i]))
                            {
                                DicReason.Add(billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                DicReason[billOrderList[i]] += ", 来自省份默认快递";
                            }
                        }
                        else
                        {
                            DicList[billOrderList[i]] = false;
                            if (!DicReason.ContainsKey(billOrderList[i]))
                            {
                                DicReason.Add(billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                DicReason[billOrderList[i]] += ", 来自省份默认快递";
                            }
                        }
                    }
                    else
                    {
                        // A passing province check records true only when no earlier check has
                        // already recorded the order. This keeps a false from the remark or
                        // message checks intact.
                        if (!DicList.ContainsKey(billOrderList[i]))
                        {
                            DicList.Add(billOrderList[i], true);
                        }
                    }

                    //验证网点
                    if (billOrderList[i].Receiverdistrictid != 0)
                    {
                        string CompanyCode = GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                        // The coverage query runs only for these courier codes. For any other
                        // courier, the province result stands on its own.
                        if (CompanyCode == "EMS" || CompanyCode == "GTO" || CompanyCode == "HTKY" || CompanyCode == "FAST" || CompanyCode == "QFKD" || CompanyCode == "UC" || CompanyCode == "EYB" || CompanyCode == "YTO" || CompanyCode == "ZJS" || CompanyCode == "ZTO" || CompanyCode == "SF" || CompanyCode == "TTKDEX" || CompanyCode == "YUNDA")
                        {
                            LogisticsPartner logi = CheckLogistics(billOrderList[i]);
                            lock (DicList)
                            if (logi != null)
                            {
                                DicInfo.Add(billOrderList[i], logi);
                                // The uncovered-area remark is examined only when the province
                                // check passed. When it failed, the partner is still stored in
                                // DicInfo, but the order stays flagged.
                                if (CheckProvinceFlag)
                                {
                                    if (string.IsNullOrEmpty(logi.UncoverRemark))
                                    {
                                        if (!DicList.ContainsKey(billOrderList[i]))
                                        {
                                            DicList.Add(billOrderList[i], true);
                                        }
                                        // An empty uncovered-area remark means full coverage, so
                                        // the order is kept as passing and the loop moves to the
                                        // next order.
                                        continue;
                                    }
                                    else
                                    {
                                        // A remark that contains an ASCII, full-width or
                                        // enumeration comma after its first character is split
                                        // into entries. Each
                                        // entry is then searched for in the street address.
                                        if ((logi.UncoverRemark.IndexOf(",") > 0 || logi.UncoverRemark.IndexOf("，") > 0 || logi.UncoverRemark.IndexOf("、") > 0))
                                        {
                                            string[] UncoverRemarks = logi.UncoverRemark.Replace("，", ",").Replace("、", ",").Split(',');

                                            foreach (string UncoverRemarkRow in UncoverRemarks)
                                            {
                                                if (!string.IsNullOrEmpty(UncoverRemarkRow) && billOrderList[i].Receiverstreetaddress.IndexOf(UncoverRemarkRow) >= 0)
                                                {
                                                    if (!DicList.ContainsKey(billOrderList[i]))
                                                    {
                                                        DicList.Add(billOrderList[i], false);
                                                        if (!DicReason.ContainsKey(billOrderList[i]))
                                                        {
                                                            DicReason.Add(billOrderList[i], "来自网点查询");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DicList[billOrderList[i]] = false;
                                                        if (!DicReason.ContainsKey(billOrderList[i]))
                                                        {
                                                            DicReason.Add(billOrderList[i], "来自网点查询");
                                                        }
                                                        else
                                                        {
                                                            DicReason[billOrderList[i]] += ", 来自网点查询";
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A remark without such a comma is matched as a whole.
                                            // The value "无" is excluded from matching.
                                            if (billOrderList[i].Receiverstreetaddress.IndexOf(logi.UncoverRemark) >= 0 && logi.UncoverRemark != "无")
                                            {
                                                if (!DicList.ContainsKey(billOrderList[i]))
                                                {
                                                    DicList.Add(billOrderList[i], false);
                                                    if (!DicReason.ContainsKey(billOrderList[i]))
                                                    {
                                                        DicReason.Add(billOrderList[i], "来自网点查询");
                                                    }
                                                    else
                                                    {
                                                        DicReason[billOrderList[i]] += ", 来自网点查询";
                                                    }
                                                }
                                                else
                                                {
                                                    DicList[billOrderList[i]] = false;
                                                    if (!DicReason.ContainsKey(billOrderList[i]))
                                                    {
                                                        DicReason.Add(billOrderList[i], "来自网点查询");
                                                    }
                                                    else
                                                    {
                                                        DicReason[billOrderList[i]] += ", 来自网点查询";
                                                    }
                                                }
                                                continue;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // No matching partner in the coverage response flags the order as
                                // failing the outlet check.
                                if (!DicList.ContainsKey(billOrderList[i]))
                                {
                                    DicList.Add(billOrderList[i], false);
                                    if (!DicReason.ContainsKey(billOrderList[i]))
                                    {
                                        DicReason.Add(billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        DicReason[billOrderList[i]] += ", 来自网点查询";
                                    }
                                }
                                else
                                {
                                    DicList[billOrderList[i]] = false;
                                    if (!DicReason.ContainsKey(billOrderList[i]))
                                    {
                                        DicReason.Add(billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        DicReason[billOrderList[i]] += ", 来自网点查询";
                                    }
                                }
                            }
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("智能检测订单出错，" + ex);
                }
                // The handle must be set before the thread ends, because SmartCheckProvince blocks
                // in WaitAll until every worker has signalled.
                kvp.Key.Set();
                //处理完毕
                Thread.CurrentThread.Abort();
            }
        }

        // WaitAllThreadListClose: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            // WaitHandle.WaitAll accepts at most 64 handles per call, so larger lists are waited
            // on in batches of 64. For example, 150 handles give count 2 and surplus 22, so the
            // waits happen in three groups: 64, 64 and 22.
            if (waits.Count / 64 > 0)
            {
                int count = waits.Count / 64;
                int surplus = 0;
                for (int i = 0; i < count; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int number = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        list.Add(waits[j]);
                        number++;
                    }
                    dic.Add(i, list);
                }
                if (waits.Count % 64 > 0)
                {
                    surplus = waits.Count - count * 64;
                }
                if (surplus > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int number2 = 0;
                    for (int j = 0; j < surplus; j++)
                    {
                        list.Add(waits[count * 64 + j]);
                        number2++;
                    }
                    dic.Add(count + 1, list);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> kvp in dic)
                {
                    if (kvp.Value.Count > 0)
                    {
                        EventWaitHandle[] tempWaits = kvp.Value.ToArray();
                        WaitHandle.WaitAll(tempWaits);
                    }
                }
            }
            else
            {
                EventWaitHandle[] tempWaits = waits.ToArray();
                WaitHandle.WaitAll(tempWaits);
            }
        }
    
        // GetOrderParas: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Cainaio.cs

        /// <summary>
        /// Gathers the print parameters for one order: receiver province, city and area, phone
        /// numbers, a short item name, a quoted code list, the courier code and the sender address.
        /// </summary>
        public OrderParasViewEntity GetOrderParas(Bill_order order, int shopID, string ordercodes, bool isFenxiao)
        {

            string receiverCity = string.Empty;
            string receiverProvice = string.Empty;
            string receiverArea = string.Empty;
            string sourceFrom = string.Empty;
            string consigneePhone = string.Empty;
            string sendPhone = string.Empty;
            string codes = string.Empty;
            string itemName = string.Empty;
            string sellShopName = string.Empty;
            Sys_shop shop = null;
            Sys_sysDistrict district = null;
            Bill_deliveryAddress deliveryAddress = null;
            Sys_sysDistrict subDistrict = null;
            if (order != null)
            {
                shop = ToolServer.ShopData.GetShopById(order.Shopid);
                district = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                deliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);

                // The mobile number is preferred. The phone number is used only when there is no
                // mobile, and it is cut to 19 characters.
                if (string.IsNullOrEmpty(order.Receivermobile))
                {
                    if (!string.IsNullOrEmpty(order.Receiverphone))
                    {
                        if (order.Receiverphone.Trim().Length > 19)
                        {
                            consigneePhone = order.Receiverphone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            consigneePhone = order.Receiverphone.Trim();
                        }
                    }
                }
                else
                {
                    consigneePhone = order.Receivermobile.Trim();
                }


                // Only the first product before a comma is used, cut to 30 characters.
                if (order.Productname.Trim().Contains(","))
                {
                    itemName = order.Productname.Trim().Substring(0, order.Productname.Trim().IndexOf(','));
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0, 30);
                    }
                }
                else
                {
                    itemName = order.Productname.Trim();
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0, 30);
                    }
                }

            }

            if (shop != null)
            {
                sellShopName = shop.Name;
            }



            // The district tree decides the levels. If the parent's parent is the root (Parentid
            // 0), the district is a city under a province. Otherwise it is an area, and the city
            // and province are taken one level further up.
            if (district != null)
            {
                subDistrict = ToolServer.BaseData.GetDistrictById(district.Parentid);
                if (subDistrict != null)
                {
                    if (subDistrict.Parentid == 0)
                    {
                        receiverCity = district.District;
                        receiverProvice = district.Parent;
                    }
                    else
                    {
                        receiverCity = district.Parent;
                        receiverArea = district.District;
                        receiverProvice = subDistrict.Parent;
                    }
                }


            }
            else if (order != null)
            {
                // Used when the district id gives no match. A space-separated "province city
                // [area]" text is split instead. Any other number of parts leaves all three fields
                // empty.
                string[] areas = order.Receiverdistrict.Split(' ');

                if (areas.Length == 2 || areas.Length == 3)
                {

                    receiverProvice = areas[0];
                    receiverCity = areas[1];
                    if (areas.Length == 3)
                    {

                        receiverArea = areas[2];
                    }
                }

            }
            sourceFrom = "JD";//物流网站
            if (deliveryAddress != null)
            {
                if (string.IsNullOrEmpty(deliveryAddress.Mobile))
                {
                    if (!string.IsNullOrEmpty(deliveryAddress.Telephone))
                    {
                        if (deliveryAddress.Telephone.Trim().Length > 19)
                        {
                            sendPhone = deliveryAddress.Telephone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            sendPhone = deliveryAddress.Telephone.Trim();
                        }
                    }
                }
                else
                {
                    sendPhone = deliveryAddress.Mobile.Trim();
                }
            }


            string ordercs = string.Empty;
            if (!string.IsNullOrEmpty(ordercodes))
            {
                // Turns "a,b" into ["a","b"] in JSON-array form. An empty input gives an empty
                // string.
                string[] ordrcodes = ordercodes.Split(',');
                ordercs = "[";
                for (int i = 0; i < ordrcodes.Length; i++)
                {
                    if (i == ordrcodes.Length - 1)
                    {
                        ordercs += "\"" + ordrcodes[i] + "\"";
                    }
                    else
                    {
                        ordercs += "\"" + ordrcodes[i] + "\",";
                    }
                }
                ordercs += "]";
            }
            // order is used here without a null check. The earlier checks only guard the other
            // fields.
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);

            string user_id = string.Empty;
            return new OrderParasViewEntity() { City = receiverCity, Province = receiverProvice, Area = receiverArea, SourceFrom = sourceFrom, ConsigneePhone = consigneePhone, SendPhone = sendPhone, Codes = ordercs, ItemName = itemName, CpCode = cpCode, User_id = user_id, SellShopName = sellShopName, DeliveryAddress = ToBillDelivery(deliveryAddress) };
        }

        /// <summary>
        /// 发货人地址：面单模块（OrderParasViewEntity）以它的 Bill_delivery 读取本工具的 bill_deliveryAddress 行
        /// </summary>
        private static Jalrero.OrderCommon.Common.DbEntity.Bill_delivery ToBillDelivery(Bill_deliveryAddress address)
        {
            if (address == null)
            {
                return null;
            }
            return new Jalrero.OrderCommon.Common.DbEntity.Bill_delivery
            {
                Id = address.Id,
                Shopid = address.Shopid,
                Contact = address.Contact,
                Deliveryname = address.Deliveryname,
                Province = address.Province,
                City = address.City,
                District = address.District,
                Streetaddress = address.Streetaddress,
                Telephone = address.Telephone,
                Mobile = address.Mobile,
                Isdefault = address.Isdefault
            };
        }

        // GetDeliveryAddress: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.Cainaio.cs

        /// <summary>
        /// 获取发件地址
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {
            Bill_deliveryAddress deliveryAddress = new Bill_deliveryAddress();


            // Builds an Id lookup over every delivery address. Two addresses with the same Id
            // would make Add throw. An Id that is not in the list gives a null address.
            Dictionary<Int32, Bill_deliveryAddress> dadList = new Dictionary<Int32, Bill_deliveryAddress>();
            foreach (Bill_deliveryAddress dad in _manageDeleveryService.GetBillDeliveryAddressesList())
            {
                dadList.Add(dad.Id, dad);
            }
            // Orders without a delivery address id fall back to the shop's default sender address.
            if (billOrder.Deliveryaddressid > 0)
            {
                dadList.TryGetValue(billOrder.Deliveryaddressid, out deliveryAddress);
            }
            else
            {
                deliveryAddress = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
            }
            return deliveryAddress;
        }
    
        // CheckRemark: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        private IList<string> CheckRemark(string remark)
        {
            IList<string> shipNameList = new List<string>();
            foreach (Sys_shipCompany ship in ToolServer.BaseData.GetShipCompanyList())
            {
                string shipName = "";
                // Only the first two characters of a courier name are used for matching. Names of
                // two characters or fewer are used whole.
                if (ship.Name.Length > 2)
                {
                    shipName= ship.Name.Substring(0, 2);
                }
                else
                {
                    shipName = ship.Name;
                }
                // string.IndexOf(string) uses a culture-sensitive comparison. Any occurrence of
                // the two-character key anywhere in the text counts as a match.
                if (remark.IndexOf(shipName)>=0)
                {
                    Sys_sysShipCompany sysShip = ToolServer.BaseData.ConvertShipCompanyBySysId(ship.Id, 1);
                    if (sysShip != null)
                    {
                        // The mapped value is collected, not the display name, so it can be
                        // compared with the template courier's mapped value.
                        shipNameList.Add(sysShip.Value);
                    }
                }
            }
            return shipNameList;
        }

        // CheckProvinces: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.DeliveryPrinting.cs

        /// <summary>
        /// Returns true when no province list is set for the template, which means every address is
        /// allowed.
        /// </summary>
        private bool CheckProvinces( int tempId, string Address)
        {
            string getProvinces = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(getProvinces))
            {
                return true;
            }
            else
            {
                // The list is separated by ';'. One province appearing anywhere in the address as
                // a substring is enough to return true.
                string[] _provinces = getProvinces.Split(';');
                foreach (string _p in _provinces)
                {
                    if (Address.IndexOf(_p) >= 0)
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        // CheckLogistics: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        private LogisticsPartner CheckLogistics(Bill_order order)
        {
            //查询单个物流模版
            LogisticsPartnersGetRequest request = new LogisticsPartnersGetRequest();
            // Only partners for the online service type are requested.
            request.ServiceType = "online";
            //发货地区编码
            if (order.Deliveryaddressid != 0)
            {
                Bill_deliveryAddress deliveryAddress = _ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                string City = string.Empty;
                string District = string.Empty;
                if (deliveryAddress != null)
                {
                    if (!string.IsNullOrEmpty(deliveryAddress.City))
                    {
                        City = deliveryAddress.City.Trim();
                    }
                    if (!string.IsNullOrEmpty(deliveryAddress.District))
                    {
                        District = deliveryAddress.District.Trim();
                    }
                }
                // Returns an empty string when either the city or the district cannot be matched,
                // and the request then carries an empty SourceId.
                string DistrictCode = GetDistrictidByCityAndDistrict(City, District);
                request.SourceId = DistrictCode;
              
            }
            //收件地区编码
            string TargetId = string.Empty;
            // TargetId is set only when the receiver district exists and has a non-empty code.
            if ( ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid)!=null)
            {
                TargetId = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            }
            if (!string.IsNullOrEmpty(TargetId))
            {
                request.TargetId = TargetId;
            }
                
            LogisticsPartnersGetResponse response = ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(request, order.Shopid);

            //匹配物流公司
            string CompanyCode = GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
            // The first partner whose company code equals the template courier's code is returned.
            // A null result means that courier is not offered for this route.
            foreach (LogisticsPartner logi in response.LogisticsPartners)
            {
                if (logi.Partner.CompanyCode == CompanyCode)
                {
                    return logi;
                }
            }

            //买家模版没找到
            return null;
        }
    
        // GetDistrictidByCityAndDistrict: from projects/jalrero.OrderPrint/Presenter/OrdersPrintPresenter.SmartCheck.cs

        private string GetDistrictidByCityAndDistrict(string City, string District)
        {
            // The district is looked up among the children of the named city. An empty string is
            // returned when the city has no districts or the district name is not found.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName(1, City);
            if (districtList != null && districtList.Count > 0)
            {
                // Find requires the concrete List type. The match is an exact comparison of the
                // district name.
                Sys_sysDistrict district = (districtList as List<Sys_sysDistrict>).Find(p=>p.District== District);
                if (district != null)
                {
                    return district.Districtcode;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
    }
}
