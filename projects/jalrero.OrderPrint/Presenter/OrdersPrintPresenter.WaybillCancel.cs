/*
 * Cancels waybill numbers that were already issued for selected orders, then strips those numbers
 * from the orders. Cancel sends each unique waybill through one of two shared cancel presenters,
 * picked by a config flag. CancelMailNo works out the courier from the print template name and
 * calls that courier's SDK, using credentials that GetAccount reads from user config. Both methods
 * first drop rows with a repeated Logisticsno. On success they blank the logistics fields on every
 * order that shares the number, send the cleared orders to
 * ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel and log the event through
 * SaveWaybillCountRecord. Failure messages are joined into the returned string, so an empty result
 * means nothing failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jalrero.DbEntity;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool.ToolUtil;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.Common;
using Jalrero.OrderCommon.Common.Common.Client;
using Jalrero.OrderCommon.Common.Common.model;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.PrintInfo;
using Jalrero.OrderCommon.SmsTmp;
using System.Collections;

namespace jalrero.OrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Returns the stored credentials for a courier name as one "/"-joined string:
        /// "user/password", or "user/password/customerCode" for the name tested again at the end.
        /// Callers split the result on '/' to get the parts back. A kdName that matches no branch
        /// returns "/", which splits into two empty strings.
        /// </summary>
        public string GetAccount(string kdName)
        {
            #region 快递通用平台信息
            // All three start empty, so a branch that sets only some of them still returns empty
            // parts for the rest.
            string userName = string.Empty;
            string password = string.Empty;
            string customerCode=string.Empty;
            // Every branch follows one pattern. A selector under kdDefaultInfo picks which
            // credential set under kdInfo to read. When the selector is "1" or "0", the keys
            // without a suffix are used. Otherwise the selector is padded to two digits and
            // appended. For example, selector "3" gives "03" and the key ytAccount03, while
            // selector "12" stays "12". In these branches a missing selector reads as "", which is
            // neither "1" nor "0", so it pads to "00" and the keys with suffix 00 are read.
            if (kdName == "圆通")
            {
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "0")
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
                }
                else
                {
                    // The selector is read again here for each key, so the account and the
                    // password always come from the same numbered set.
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
                // Here the selector defaults to "0" in the test, so a missing setting picks the
                // keys without a suffix. This differs from the earlier branches, where a missing
                // selector ends up reading the keys with suffix 00.
                if (ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1" || ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    // Only the last two branches read a customer code, and only the final branch
                    // adds it to the returned string.
                    customerCode= ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");
                }
                else
                {
                    // The else path reads the selector with a "" default, but it is reached only
                    // when a real selector other than "0" or "1" is stored.
                    userName = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    password = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    customerCode = ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode" + ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世供应链")
            {
                // Same rule as the branch above: the test defaults the selector to "0", and the
                // customer code is read next to the user name and password.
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
            // Only this name returns three parts. Callers check whether the split has three parts
            // before reading the customer code.
            if (kdName == "百世供应链")
            {
                return userName + "/" + password + "/" + customerCode;
            }
            else
            {
                return userName + "/" + password;
            }
        }

        /// <summary>
        /// Cancels each distinct waybill through a shared cancel presenter and clears the number
        /// from every stored order that carries it. The method returns the joined failure messages,
        /// or "" when all cancellations succeed. updatedOrderList is assigned only after at least
        /// one success; otherwise it keeps the value the caller passed in.
        /// </summary>
        public string Cancel(IList<jalrero.OrderPrint.DbEntity.Bill_order> _billOrderList, ref IList<jalrero.OrderPrint.DbEntity.Bill_order> updatedOrderList)
        {
            #region 去掉重复运单的行
            // Keeps the first order seen for each Logisticsno and preserves input order. For
            // example, numbers A, B, A reduce to A, B. The check is a linear scan over the kept
            // list for each input row.
            IList<jalrero.OrderPrint.DbEntity.Bill_order> duplicateRemoval = new List<jalrero.OrderPrint.DbEntity.Bill_order>();
            foreach (jalrero.OrderPrint.DbEntity.Bill_order order in _billOrderList)
            {
                // When the kept list is empty, the order is taken directly. Otherwise isContine
                // ends true only if the scan finishes without a match, because a match sets false
                // and breaks out.
                bool isContine = false;
                if (duplicateRemoval.Count > 0)
                {
                    foreach (jalrero.OrderPrint.DbEntity.Bill_order item in duplicateRemoval)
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

            // errorStr collects one message per failed waybill. ordercodes is reset and rebuilt
            // for each waybill inside the loop.
            string errorStr = string.Empty;
            string ordercodes = string.Empty;
            // Created once outside the loop, so it builds up the cleared orders of every
            // successful waybill in this call.
            IList<jalrero.OrderPrint.DbEntity.Bill_order> removedOrderLogisticsNoUpdateList = new List<jalrero.OrderPrint.DbEntity.Bill_order>();
            // Each representative order stands for one waybill number. The service is queried by
            // that number so that stored orders sharing it are included, even ones the caller did
            // not pass in.
            foreach (var orderByConfirmLogisticsNo in duplicateRemoval)
            {
                //因为多个订单可能有相同的运单号，所以根据运单号，拉出所有这些订单
                IList<jalrero.OrderPrint.DbEntity.Bill_order> orderList = _orderListService.GetOrderByLogisticNo(orderByConfirmLogisticsNo.Logisticsno); 

                #region 获取订单号
                // Joins the fetched order codes with commas and no trailing comma. Three orders
                // 1001, 1002 and 1003 give "1001,1002,1003", and an empty fetch leaves "". Only
                // the non-shared cancel path uses this string.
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

				// The shared flag is compared case-insensitively to "true". A missing key falls
				// back to "false" and takes the second path.
				string IsCaiNiaoPrintValue = ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
				string messageStr = string.Empty;

				// The shared path needs only the waybill number and company id. The other path
				// also takes the package flag, the representative's order code, the joined codes
				// and the shop id recorded at print time. Both paths report success with an empty
				// or null message.
				if (IsCaiNiaoPrintValue.ToLower() == "true")
				{
					messageStr = CNWaybillCodeGetPresenter.CancelPrintedOrder(orderByConfirmLogisticsNo.Logisticsno, orderByConfirmLogisticsNo.Logisticscompanyid);
				} 
				else
				{
					messageStr = OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(orderByConfirmLogisticsNo.IsPackage, orderByConfirmLogisticsNo.Ordercode, orderByConfirmLogisticsNo.Logisticsno, orderByConfirmLogisticsNo.Logisticscompanyid, ordercodes, orderByConfirmLogisticsNo.PrintedShopId);					
				}


                // Only a successful cancel changes order data. A failure leaves every order
                // holding this number untouched and only adds its message.
                if (string.IsNullOrEmpty(messageStr))
                {
                    // Each fetched order loses its number, company, package flag and print number.
                    // The old number is kept first because the per-order number record below has
                    // to remove it.
                    foreach (jalrero.OrderPrint.DbEntity.Bill_order order in orderList)
                    {
                        string orderLogisticsNo = order.Logisticsno;
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;
                        order.Deliveryprintno = "";
                        removedOrderLogisticsNoUpdateList.Add(order);

                        // The per-order record may hold several numbers as a comma list. A null
                        // record means there is no list to update.
                        Bill_LogisticsNoCount logisticsNoCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(order.Ordercode);
                        if (logisticsNoCount != null)
                        {
                            string sLogisticcNo = string.Empty;
                            // Plain substring removal leaves empty slots, which the split below
                            // drops. For example, "A,B,C" minus B becomes "A,,C" and then "A,C".
                            // "A,B" minus A becomes ",B" and then "B". A lone "B" becomes "",
                            // which has no comma and is saved as "".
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
                                // Only non-empty pieces were appended, each followed by a comma,
                                // so trimming removes the trailing comma.
                                logisticsNoCount.LogisticsNo = sLogisticcNo.Trim(',');
                            }
                            logisticsNoCount.Modifytime = DateTime.Now;
                            // The modified time is refreshed and the record is written back
                            // through the insert-or-update call, whether or not the list changed.
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logisticsNoCount);
                        }
                    }

                    //store shiptemplate and logisticno history record
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(removedOrderLogisticsNoUpdateList);
                    // Assigned on every success, so after the loop the ref list holds all orders
                    // cleared during this call, not only those of the last waybill.
                    updatedOrderList = removedOrderLogisticsNoUpdateList;
                    // The log entry uses the representative's order code and number, not each
                    // fetched order's. The operation type is AlreadySendMail and the system type
                    // is jalrero.
                    SaveWaybillCountRecord(orderByConfirmLogisticsNo.Ordercode, orderByConfirmLogisticsNo.Logisticsno, orderByConfirmLogisticsNo.Logisticscompanyid, orderByConfirmLogisticsNo.Logisticscompany, (int)SysType.jalrero, "淘宝菜鸟接口", (int)OperationType.AlreadySendMail);
                }
                else
                {
                    // Messages are separated by ";", so the caller gets one segment per failed
                    // waybill.
                    errorStr = errorStr + messageStr + ";";
                }
            }
            return errorStr;
        }

        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }

        /// <summary>
        /// Cancels waybills directly through each courier's own interface. The courier is found
        /// from the print template name. Returns the joined failure messages, or "" when
        /// credentials stay missing after the entry prompt. updatedOrderList is always assigned at
        /// the end unless the method returns early.
        /// </summary>
        public string CancelMailNo(IList<jalrero.OrderPrint.DbEntity.Bill_order> _billOrderList, ref IList<jalrero.OrderPrint.DbEntity.Bill_order> updatedOrderList)
        {
            #region 去掉重复运单的行
            // Same first-seen deduplication by Logisticsno as in Cancel. Later steps still scan
            // the full input list to clear every row that shares a number.
            IList<jalrero.OrderPrint.DbEntity.Bill_order> duplicateRemoval = new List<jalrero.OrderPrint.DbEntity.Bill_order>();
            foreach (jalrero.OrderPrint.DbEntity.Bill_order order in _billOrderList)
            {
                bool isContine = false;
                if (duplicateRemoval.Count > 0)
                {
                    foreach (jalrero.OrderPrint.DbEntity.Bill_order item in duplicateRemoval)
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

            // Declared once for the whole loop, so each variable keeps the previous item's value
            // until it is reassigned. This applies to companyName when a template name matches no
            // courier, and to customerCode when the credentials have only two parts.
            string companyName = string.Empty;
            string errorStr = string.Empty;
            string userName = string.Empty;
            string psd = string.Empty;
            string customerCode = string.Empty;
            string updateStr = string.Empty;
            string logisticsNo = string.Empty;
            string logisticsCompanyName = string.Empty;
            // Both lists collect every order cleared during the call. updateList is passed to the
            // history update after each success, and updateList2 is handed back through the ref
            // parameter at the end.
            IList<jalrero.OrderPrint.DbEntity.Bill_order> updateList = new List<jalrero.OrderPrint.DbEntity.Bill_order>();
            IList<jalrero.OrderPrint.DbEntity.Bill_order> updateList2 = new List<jalrero.OrderPrint.DbEntity.Bill_order>();
            foreach (var item in duplicateRemoval)
            {
                #region 获取快递公司名称
                // A substring match on the template name, tried in a fixed order, where the first
                // match wins. Logisticsprinttmpname must not be null, or Contains throws.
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
                // These two couriers cancel through KdnWaybillCodeGetPresenter using a Bill_orders
                // built by GetConvertOrder. That call writes any failure text into errorStr by
                // reference instead of returning it.
                if ((companyName == "中通") || (companyName == "顺丰"))
                {
                    Bill_orders order = GetConvertOrder(item);

                    //中通无论是否第三方，以下网点接口统一写法
                    if (KdnWaybillCodeGetPresenter.KdWaybillCancel(order, 1, ref errorStr) == true)
                    {
                        // Scans the full input list, not the deduplicated one, so every selected
                        // row with this number is cleared. logisticsNo and logisticsCompanyName
                        // end up holding the last matching row's values, which are used for the
                        // log entry.
                        foreach (jalrero.OrderPrint.DbEntity.Bill_order sameWaybillOrder in _billOrderList)
                        {
                            if (sameWaybillOrder.Logisticsno == item.Logisticsno)
                            {
                                logisticsNo = sameWaybillOrder.Logisticsno;
                                logisticsCompanyName = sameWaybillOrder.Logisticscompany;
                                sameWaybillOrder.Logisticsno = "";
                                sameWaybillOrder.Logisticscompany = "";
                                sameWaybillOrder.IsPackage = 0;
                                sameWaybillOrder.Deliveryprintno = "";
                                updateList.Add(sameWaybillOrder);
                                updateList2.Add(sameWaybillOrder);
                            }
                        }
                        //store logisticno history record
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateList);
                        // The source text is the company name plus a fixed suffix, so the log
                        // records which courier handled the cancel.
                        SaveWaybillCountRecord(item.Ordercode, logisticsNo, item.Logisticscompanyid, logisticsCompanyName, (int)SysType.jalrero, (companyName + "网点接口"), (int)OperationType.AlreadySendMail);
                    }
                }
                else
                {
                    #region 账户
                    // GetAccount is called again for each part. Splitting "user/pw" gives two
                    // pieces; the third piece is read only when the stored set includes a customer
                    // code.
                    userName = GetAccount(companyName).Split('/')[0];
                    psd = GetAccount(companyName).Split('/')[1];
                    if (GetAccount(companyName).Split('/').Length == 3)
                    {
                        customerCode = GetAccount(companyName).Split('/')[2];
                    }
                    // Required fields differ by courier: one name needs only a password, one needs
                    // user, password and customer code, and all others need user and password.
                    // When any required field is missing, AddKdInfoPresenter is started with the
                    // company name and the credentials are read again.
                    if ((companyName == "安能" && string.IsNullOrEmpty(psd))
                        || (companyName == "百世供应链" && (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(psd) || string.IsNullOrEmpty(customerCode)))
                        || (companyName != "安能" && companyName != "百世供应链" && (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(psd))))
                    {
                        this.AddKdInfoPresenter.Start(companyName);
                        userName = GetAccount(companyName).Split('/')[0];
                        psd = GetAccount(companyName).Split('/')[1];
                        if (GetAccount(companyName).Split('/').Length == 3)
                        {
                            customerCode = GetAccount(companyName).Split('/')[2];
                        }
                        // If the re-read still misses a required field, the method returns "" at
                        // once. Later items are not processed, the errors gathered so far are
                        // dropped and updatedOrderList is not assigned.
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
                    // updateStr is the order id sent to the courier. For a non-package order it is
                    // the plain Ordercode. For a package, the split record stored under "WD"
                    // supplies the print index, or 0 if there is none.
                    updateStr = string.Empty;
                    if (item.IsPackage == 1)//如果是包裹单取消，订单编号则以99头，其后为物流单号的编码方式
                    {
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
                            // Builds the id from the first 6 characters of the waybill, the last 4
                            // of the order code and the index padded to 3 digits. For example,
                            // waybill 123456789, order A1234567 and index 7 give 1234560001007
                            // with "4567" in the middle, that is 123456 + 4567 + 007. The waybill
                            // must have at least 6 characters and the order code at least 4, or
                            // Substring throws.
                            updateStr = item.Logisticsno.Substring(0,6) + 
                                item.Ordercode.Substring(item.Ordercode.Length-4, 4) + 
                                printIndex.ToString("D3");
                        }
                        else
                        {
                            // Appends "E000" and the unpadded index. Order A1234567 with index 2
                            // gives A1234567E0002, and with index 12 gives A1234567E00012.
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
                        // Sends the credentials, the waybill number and updateStr, then parses the
                        // XML reply. A null parse adds no error text and clears nothing.
                        result = OBTEVO.InterfaceAPI.MailNoCancel(userName, psd, item.Logisticsno, updateStr);
                        OBTEVO.CancelResponse resultStatus = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.CancelResponse), result) as OBTEVO.CancelResponse;
                        if (resultStatus != null)
                        {
                            // Success is the string "true" in the reply. Any other value appends
                            // the reply's reason and a ";".
                            if (resultStatus.success == "true")
                            {
                                foreach (jalrero.OrderPrint.DbEntity.Bill_order sameWaybillOrder in _billOrderList)
                                {
                                    if (sameWaybillOrder.Logisticsno == item.Logisticsno)
                                    {
                                        logisticsNo = sameWaybillOrder.Logisticsno;
                                        logisticsCompanyName = sameWaybillOrder.Logisticscompany;
                                        sameWaybillOrder.Logisticsno = "";
                                        sameWaybillOrder.Logisticscompany = "";
                                        sameWaybillOrder.IsPackage = 0;
                                        sameWaybillOrder.Deliveryprintno = "";
                                        updateList.Add(sameWaybillOrder);
                                        updateList2.Add(sameWaybillOrder);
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
                        // The cancel entity carries only the id built above and an empty remark.
                        // The JSON reply counts as success only when Result is the string "true".
                        ZTOSDK.CancelEntity cancel = new ZTOSDK.CancelEntity();
                        cancel.id = updateStr;
                        cancel.remark = "";
                        result = ZTOSDK.PostDateFunc.OrderCancel(userName, psd, cancel);
                        ZTOSDK.ResponseEntity resultStatus = ZTOSDK.JsonClassDic.JsonStringToEntity(result, typeof(ZTOSDK.ResponseEntity)) as ZTOSDK.ResponseEntity;
                        if (resultStatus != null)
                        {
                            if (resultStatus.Result == "true")
                            {
                                foreach (jalrero.OrderPrint.DbEntity.Bill_order sameWaybillOrder in _billOrderList)
                                {
                                    if (sameWaybillOrder.Logisticsno == item.Logisticsno)
                                    {
                                        logisticsNo = sameWaybillOrder.Logisticsno;
                                        logisticsCompanyName = sameWaybillOrder.Logisticscompany;
                                        sameWaybillOrder.Logisticsno = "";
                                        sameWaybillOrder.Logisticscompany = "";
                                        sameWaybillOrder.IsPackage = 0;
                                        sameWaybillOrder.Deliveryprintno = "";
                                        updateList.Add(sameWaybillOrder);
                                        updateList2.Add(sameWaybillOrder);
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
                        // Only the waybill number goes in the request. The credentials read above
                        // are checked but not passed to this call.
                        ANSDK.CancelRequestVO cancelRequestVO1 = new ANSDK.CancelRequestVO();
                        cancelRequestVO1.ewbNo = item.Logisticsno;
                        string resultSubmit = ANSDK.PostDateFunc.CancelSubmit(cancelRequestVO1);
                        ANSDK.CancelResponseVO resultStatus = ANSDK.PostDateFunc.JsonStringToEntity(resultSubmit, typeof(ANSDK.CancelResponseVO)) as ANSDK.CancelResponseVO;
                        if (resultStatus != null)
                        {
                            // result is a bool here. On failure resultInfo is appended without a
                            // ";" separator.
                            if (resultStatus.result == true)
                            {
                                foreach (jalrero.OrderPrint.DbEntity.Bill_order sameWaybillOrder in _billOrderList)
                                {
                                    if (sameWaybillOrder.Logisticsno == item.Logisticsno)
                                    {
                                        logisticsNo = sameWaybillOrder.Logisticsno;
                                        logisticsCompanyName = sameWaybillOrder.Logisticscompany;
                                        sameWaybillOrder.Logisticsno = "";
                                        sameWaybillOrder.Logisticscompany = "";
                                        sameWaybillOrder.IsPackage = 0;
                                        sameWaybillOrder.Deliveryprintno = "";
                                        updateList.Add(sameWaybillOrder);
                                        updateList2.Add(sameWaybillOrder);
                                    }
                                }
                                //store logisticno history record
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateList);
                                SaveWaybillCountRecord(item.Ordercode, logisticsNo, item.Logisticscompanyid, logisticsCompanyName, (int)SysType.jalrero, "安能网点接口", (int)OperationType.AlreadySendMail);
                            }
                            else
                            {
                                errorStr += resultStatus.resultInfo;
                            }
                        }
                    }
                    else if (companyName == "百世供应链")
                    {
                        // The request carries the customer code and the built order id. The client
                        // is constructed with the user name and customer code, and the password is
                        // not passed.
                        tmsCancelOrder.TmsCancelOrderReq sreq = new tmsCancelOrder.TmsCancelOrderReq();
                        sreq.customerCode = customerCode;
                        sreq.orderCode = updateStr;
                        Base.Client client = new Base.Client("http://183.129.172.49/o2o/api/process", userName, customerCode);
                        tmsCancelOrder.TmsCancelOrderRsp tmsCancelOrderRsp = client.execute<tmsCancelOrder.TmsCancelOrderRsp>(sreq);
                        if (tmsCancelOrderRsp != null)
                        {
                            // On failure errorDescription is appended without a separator, and a
                            // null reply adds nothing.
                            if (tmsCancelOrderRsp.result == true)
                            {
                                foreach (jalrero.OrderPrint.DbEntity.Bill_order sameWaybillOrder in _billOrderList)
                                {
                                    if (sameWaybillOrder.Logisticsno == item.Logisticsno)
                                    {
                                        logisticsNo = sameWaybillOrder.Logisticsno;
                                        logisticsCompanyName = sameWaybillOrder.Logisticscompany;
                                        sameWaybillOrder.Logisticsno = "";
                                        sameWaybillOrder.Logisticscompany = "";
                                        sameWaybillOrder.IsPackage = 0;
                                        sameWaybillOrder.Deliveryprintno = "";
                                        updateList.Add(sameWaybillOrder);
                                        updateList2.Add(sameWaybillOrder);
                                    }
                                }
                                //store logisticno history record
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateList);
                                SaveWaybillCountRecord(item.Ordercode, logisticsNo, item.Logisticscompanyid, logisticsCompanyName, (int)SysType.jalrero, "百世供应链接口", (int)OperationType.AlreadySendMail);
                            }
                            else
                            {
                                errorStr += tmsCancelOrderRsp.errorDescription;
                            }
                        }
                    }
                    else if (companyName == "韵达")
                    {
                        // Wraps a single order, holding the built serial number and the waybill
                        // number, into an Orders object. It is serialized to XML and sent inside a
                        // RequestVO with version "1.0" and request "cancel_order".
                        YunDaSDK.Orders oData = new YunDaSDK.Orders();
                        List<YunDaSDK.Order> order = new List<YunDaSDK.Order>();
                        YunDaSDK.Order yundaOrder = new YunDaSDK.Order();
                        yundaOrder.order_serial_no = updateStr;
                        yundaOrder.mailno = item.Logisticsno;
                        order.Add(yundaOrder);
                        oData.order = order;
                        YunDaSDK.RequestVO vo = new YunDaSDK.RequestVO();
                        vo.partnerid = userName;
                        vo.password = psd;
                        vo.version = "1.0";
                        vo.request = "cancel_order";
                        vo.xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), oData);
                        result = YunDaSDK.InterfaceAPI.CancelOrder(vo);
                        // The reply is deserialized to a ResponseVO, and its responseData is cast
                        // to ResponseData to read the status.
                        YunDaSDK.ResponseData data = (YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), result) as YunDaSDK.ResponseVO).responseData as YunDaSDK.ResponseData;

                        // Status "0" is a failure, and its msg is appended with ";". Any other
                        // status counts as success, and the waybill's orders are cleared.
                        if (data.status == "0")//失败则提示
                        {
                            errorStr += data.msg + ";";
                        }
                        else//成功则使运单失效，保留订单
                        {
                            foreach (jalrero.OrderPrint.DbEntity.Bill_order sameWaybillOrder in _billOrderList)
                            {
                                if (sameWaybillOrder.Logisticsno == item.Logisticsno)
                                {
                                    logisticsNo = sameWaybillOrder.Logisticsno;
                                    logisticsCompanyName = sameWaybillOrder.Logisticscompany;
                                    sameWaybillOrder.Logisticsno = "";
                                    sameWaybillOrder.Logisticscompany = "";
                                    sameWaybillOrder.IsPackage = 0;
                                    sameWaybillOrder.Deliveryprintno = "";
                                    updateList.Add(sameWaybillOrder);
                                    updateList2.Add(sameWaybillOrder);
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
            // Always assigned when the loop finishes, even if it is empty, so the caller's list is
            // replaced by the orders cleared in this call.
            updatedOrderList = updateList2;
            return errorStr;
        }

        #region 订单物流物流信息跟踪记录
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
                    // Reached only when the CaiNiaoCount setting equals lowercase "true" (a
                    // missing key counts as enabled) and GetWaybillCount found no record for this
                    // prefixed number and operation type.
                    waybillCount.OrderCode = ordercode;
                    waybillCount.LogiscticsNo = "jalrero" + logisticsno;
                    waybillCount.ShipCompanyId = logisticscompanyid;
                    waybillCount.ShipCompanyName = logisticscompany;
                    waybillCount.SysId = sysId;
                    waybillCount.OperationType = operationType;
                    // Each of the three timestamps uses its own DateTime.Now and is stored as a
                    // "yyyy-MM-dd HH:mm:ss" string, so they can differ by a second if a boundary
                    // passes between calls.
                    waybillCount.OperationTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    waybillCount.SourceFrom = sourceFrom;
                    waybillCount.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    waybillCount.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // Saved once per new prefixed number and operation type. A repeat call with
                    // the same pair is skipped by the check above.
                    _ordersPrintLogisticsSingleService.SaveWaybillCount(waybillCount);
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies print-related fields from an order onto bill in place, overwriting whatever bill
        /// held. shopID becomes PrintedShopId, which Cancel later passes to the cancel call.
        /// </summary>
        public void GetBill(jalrero.OrderPrint.DbEntity.Bill_order bill, Bill_orders order, int shopID)
        {
            // The waybill number and routing details come from the order, so bill takes on the
            // order's current number even when it is empty.
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;

            bill.HTKYDestAddress = order.HTKYDestAddress;                           //汇通专面模板使用
            bill.STODesteAddress = order.STODesteAddress;                           //申通模板使用

            bill.BuyerShopName = order.Buyernick;                                   //菜鸟通用面单模板使用
            // Price and item count are copied from bill's own Payment and Nums, not from order, so
            // those must already be set on bill.
            bill.ItemPrice = bill.Payment;                                          //菜鸟通用面单模板使用
            bill.ItemNums = bill.Nums;                                              //菜鸟通用面单模板使用
            // Both values come from the ShipTemplate section of user config and default to "", the
            // same for every bill.
            bill.MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");         //菜鸟通用面单模板使用
            bill.CardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");             //菜鸟通用面单模板使用

            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            bill.PrintedShopId = shopID;
            // The package flag is copied so that a later cancel can tell whether to build a
            // package-style order id.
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
            // The encrypted data, signature and version travel together from the order unchanged.
            bill.EncryptedData = order.EncryptedData;
            bill.Signature = order.Signature;
            bill.Ver = order.Ver;
        }
    }
}
