/*
 * Cancels printed waybill numbers with courier services or with one of two cancel routes, and
 * prints or previews delivery notes and combined logistics sheets. CancelMailNo and Cancel first
 * reduce their input to one order per Logisticsno and call the remote cancel for each. On success
 * they blank the waybill fields on the matching orders and save them through
 * ShipTmpAndLogisticNoPresenter. They then write a cancel record (operation type 2) through
 * SaveWaybillCountRecord, and failure texts are joined into the returned string. The print methods
 * pass orders through _ChooseSalerPresenter.SaveOrder, group them, and hand the groups with the
 * chosen printer and template to the print services.
 */
using System;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.IPresenter;
using System.Windows.Forms;
using jalrero.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DYDDOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印管理
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 取消打印运单
        /// </summary>
        /// <param name="_billOrderList">重新打印的订单</param>
        /// <param name="updatedOrderList">删除成功的订单</param>
        /// <returns>删除失败订单和失败原因</returns>
        public string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Keeps only the first order for each Logisticsno, so each waybill is cancelled at
            // most once. For example, input orders with numbers A, A, B give orderList [first A,
            // B]. isAdd stays true unless an earlier kept order has the same number, which breaks
            // the inner loop with isAdd false.
            IList<Bill_order> orderList = new List<Bill_order>();
            foreach (Bill_order bill in _billOrderList)
            {
                bool isAdd = false;
                if (orderList.Count > 0)
                {
                    foreach (Bill_order temp in orderList)
                    {
                        if (temp.Logisticsno == bill.Logisticsno)
                        {
                            isAdd = false;
                            break;
                        }
                        else
                        {
                            isAdd = true;
                        }
                    }
                }
                else
                {
                    isAdd = true;
                }
                if (isAdd == true)
                {
                    orderList.Add(bill);
                }
            }
            // These locals are declared outside the loop. Credentials read for one order stay set
            // for later orders unless the next account string overwrites them; keyInfo is
            // overwritten only by a three-part string.
            string errorInfo = string.Empty;
            string company = string.Empty;
            string appkey = string.Empty;
            string secretKey = string.Empty;
            string keyInfo = string.Empty;
            string responseXml = string.Empty;
            string logisticsno = string.Empty;
            string logisticscompany = string.Empty;
            // updateOrderList is the list handed to UpdateOrderLogisticNoByCancel. orderList1
            // collects the cleared orders and becomes the ref output updatedOrderList once the
            // loop ends.
            IList<Bill_order> updateOrderList = new List<Bill_order>();
            IList<Bill_order> orderList1 = new List<Bill_order>();
            foreach (Bill_order o in orderList)
            {
                // company is reset for every order and set from the first label found in
                // Logisticsprinttmpname, tested in the order below. If no label is found it stays
                // empty, and the account lookup and cancel branches below get an empty company.
                company = string.Empty;
                if (o.Logisticsprinttmpname.Contains("圆通"))
                {
                    company = "圆通";
                }
                else if (o.Logisticsprinttmpname.Contains( "中通" ))
                {
                    company = "中通";
                }
                else if (o.Logisticsprinttmpname.Contains("申通"))
                {
                    company = "申通";
                }
                else if (o.Logisticsprinttmpname.Contains("韵达"))
                {
                    company = "韵达";
                }
                else if (o.Logisticsprinttmpname.Contains("安能"))
                {
                    company = "安能";
                }

                // For these two labels the cancel goes through KdnWaybillCodeGetPresenter, which
                // takes a Bill_orders built by GetConvertOrder rather than the raw Bill_order.
                // Failures are left to whatever KdWaybillCancel puts into errorInfo by ref.
                if (company == "中通" || company == "顺丰")
                {
                    Bill_orders bill = GetConvertOrder( o );
                    if ( KdnWaybillCodeGetPresenter.KdWaybillCancel( bill, SysHelper.CurrSysId, ref errorInfo ) )
                    {
                        foreach ( Bill_order order in _billOrderList )
                        {
                            if ( order.Logisticsno == o.Logisticsno )
                            {
                                // The old number and company are copied before the fields are
                                // blanked, so the cancel record written after the loop still
                                // carries the cancelled waybill and not empty strings.
                                logisticsno = order.Logisticsno;
                                logisticscompany = order.Logisticscompany;
                                order.Logisticsno = "";
                                order.Logisticscompany = "";
                                order.IsPackage = 0;
                                order.Deliveryprintno = "";
                                updateOrderList.Add( order );
                                orderList1.Add( order );
                            }
                        }
                        // Order matters: the cleared fields are saved first, then the cancel
                        // record is written with operation type 2, which the parameter docs of
                        // SaveWaybillCountRecord give as cancel.
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel( updateOrderList );
                        // The record's source text is the company label followed by one of two
                        // interface suffixes, chosen by which of the two labels matched.
                        string interfaceName = company == "中通" ? "网点接口" : "丰桥接口";
                        SaveWaybillCountRecord( o.Ordercode, logisticsno, o.Logisticscompanyid, logisticscompany, SysHelper.CurrSysId, company + interfaceName, 2 );
                    }
                }
                else
                {
                    // The stored account is a slash-separated string. For example, "k/s/x" gives
                    // appkey "k", secretKey "s" and keyInfo "x". "k" alone gives secretKey empty.
                    // A string with two or four parts leaves keyInfo unchanged.
                    string singlePackageInfo = GetAccount(company);
                    if (!string.IsNullOrEmpty(singlePackageInfo))
                    {
                        string[] sArray = singlePackageInfo.Split(new char[] { '/' });
                        if (sArray.Length > 0)
                        {
                            appkey = sArray[0];
                            secretKey = sArray.Length > 1 ? sArray[1] : string.Empty;

                            if (sArray.Length == 3)
                            {
                                keyInfo = sArray[2];
                            }
                        }
                    }
                    // Each label needs different parts. One label needs only the secret, one needs
                    // key, secret and keyInfo, and every other label needs key and secret. When
                    // the needed parts are missing, account entry is started for that company.
                    if ((company == "安能" && string.IsNullOrEmpty(secretKey))
                        || (company == "百世供应链" && (string.IsNullOrEmpty(appkey) || string.IsNullOrEmpty(secretKey) || string.IsNullOrEmpty(keyInfo)))
                        || (company != "安能" && company != "百世供应链" && (string.IsNullOrEmpty(appkey) || string.IsNullOrEmpty(secretKey))))
                    {
                        //添加账户信息
                        AddKdInfoPresenter.Start(company);
                        // The account is read again after AddKdInfoPresenter.Start, so a value
                        // entered there is used at once. The split repeats the rules applied
                        // above.
                        singlePackageInfo = GetAccount(company);
                        if (!string.IsNullOrEmpty(singlePackageInfo))
                        {
                            string[] sArray = singlePackageInfo.Split(new char[] { '/' });
                            if (sArray.Length > 0)
                            {
                                appkey = sArray[0];
                                secretKey = sArray.Length > 1 ? sArray[1] : string.Empty;

                                if (sArray.Length == 3)
                                {
                                    keyInfo = sArray[2];
                                }
                            }
                        }
                        // If the needed parts are still missing, the method returns an empty
                        // string right away. Any errorInfo gathered so far is not returned, and
                        // updatedOrderList keeps the value the caller passed in.
                        if (company == "安能")
                        {
                            if (string.IsNullOrEmpty(secretKey))
                            {
                                return "";
                            }
                        }
                        else if (company == "百世供应链")
                        {
                            if (string.IsNullOrEmpty(appkey) || string.IsNullOrEmpty(secretKey) || string.IsNullOrEmpty(keyInfo))
                            {
                                return "";
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(appkey) || string.IsNullOrEmpty(secretKey))
                            {
                                return "";
                            }
                        }
                    }

                    // ewbno is the order id sent to most cancel calls. For a package order
                    // (IsPackage 1) with WDPackageId "5", order code "123" gives "123E0005". If
                    // that setting is empty, WDPackage stays 0 and the id is "123E0000". Other
                    // orders send the plain Ordercode.
                    string ewbno = string.Empty;
                    if (o.IsPackage == 1)
                    {
                        int WDPackage = 0;
                        // The package suffix comes from the user config section
                        // AppConfig/WDPackage, key WDPackageId, with "" as the default.
                        string WDPackageContent = ConfigData.GetUserConfig("AppConfig", "WDPackage", "WDPackageId", "");
                        if (!string.IsNullOrEmpty(WDPackageContent))
                        {
                            WDPackage = DataConvert.ToInt( WDPackageContent );
                        }
                        ewbno = o.Ordercode + "E000" + WDPackage.ToString();
                    }
                    else
                    {
                        ewbno = o.Ordercode;
                    }

                    // This branch sends the key, secret, waybill number and ewbno, and parses the
                    // XML reply into CancelResponse. Only the exact string "true" in success
                    // counts as cancelled. A reply that does not parse adds nothing to errorInfo.
                    if ( company == "圆通" )
                    {
                        responseXml = OBTEVO.InterfaceAPI.MailNoCancel(
                            appkey, secretKey, o.Logisticsno, ewbno
                        );

                        OBTEVO.CancelResponse yRes = OBTEVO.InterfaceAPI.Xml2Object(
                            typeof( OBTEVO.CancelResponse ), responseXml
                        ) as OBTEVO.CancelResponse;
                        if ( yRes != null )
                        {
                            if ( yRes.success == "true" )
                            {
                                foreach ( Bill_order order in _billOrderList )
                                {
                                    if ( order.Logisticsno == o.Logisticsno )
                                    {
                                        logisticsno = order.Logisticsno;
                                        logisticscompany = order.Logisticscompany;
                                        order.Logisticsno = "";
                                        order.Logisticscompany = "";
                                        order.IsPackage = 0;
                                        order.Deliveryprintno = "";
                                        updateOrderList.Add( order );
                                        orderList1.Add( order );
                                    }
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel( updateOrderList );
                                SaveWaybillCountRecord( o.Ordercode, logisticsno, o.Logisticscompanyid, logisticscompany, SysHelper.CurrSysId,  "圆通网点接口" , 2 );
                            }
                            else
                            {
                                // The failure reason is appended with a ";" separator, so several
                                // failures read as "r1;r2;".
                                errorInfo += yRes.reason + ";";
                            }
                        }
                    }
                    else if ( company == "中通" )
                    {
                        // The cancel entity is keyed by ewbno, not by the waybill number, and sent
                        // with an empty remark.
                        ZTOSDK.CancelEntity res = new ZTOSDK.CancelEntity();
                        res.id = ewbno;
                        res.remark = "";

                        responseXml = ZTOSDK.PostDateFunc.OrderCancel(
                            appkey, secretKey, res
                        );

                        ZTOSDK.ResponseEntity zRes = ZTOSDK.JsonClassDic.JsonStringToEntity(
                            responseXml, typeof( ZTOSDK.ResponseEntity )
                        ) as ZTOSDK.ResponseEntity;
                        if ( zRes != null )
                        {
                            // Result is compared as the string "true". Any other value appends
                            // Remark and a ";" to errorInfo.
                            if ( zRes.Result == "true" )
                            {
                                foreach ( Bill_order order in _billOrderList )
                                {
                                    if ( order.Logisticsno == o.Logisticsno )
                                    {
                                        logisticsno = order.Logisticsno;
                                        logisticscompany = order.Logisticscompany;
                                        order.Logisticsno = "";
                                        order.Logisticscompany = "";
                                        order.IsPackage = 0;
                                        order.Deliveryprintno = "";
                                        updateOrderList.Add( order );
                                        orderList1.Add( order );
                                    }
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel( updateOrderList );
                                SaveWaybillCountRecord( o.Ordercode, logisticsno, o.Logisticscompanyid, logisticscompany, SysHelper.CurrSysId, "中通网点接口", 2 );
                            }
                            else
                            {
                                errorInfo += zRes.Remark + ";";
                            }
                        }
                    }
                    else if ( company == "安能" )
                    {
                        // This request carries only the waybill number; appkey and secretKey are
                        // not passed to the calls shown here. The reply is parsed as JSON into
                        // CancelResponseVO, and its boolean result decides success.
                        ANSDK.CancelRequestVO request = new ANSDK.CancelRequestVO();
                        request.ewbNo = o.Logisticsno;
                        ANSDK.CancelResponseVO aRes = ANSDK.PostDateFunc.JsonStringToEntity(
                           ANSDK.PostDateFunc.CancelSubmit( request ), typeof( ANSDK.CancelResponseVO )
                        ) as ANSDK.CancelResponseVO;
                        if ( aRes != null )
                        {
                            if ( aRes.result )
                            {
                                foreach ( Bill_order order in _billOrderList )
                                {
                                    if ( order.Logisticsno == o.Logisticsno )
                                    {
                                        logisticsno = order.Logisticsno;
                                        logisticscompany = order.Logisticscompany;
                                        order.Logisticsno = "";
                                        order.Logisticscompany = "";
                                        order.IsPackage = 0;
                                        order.Deliveryprintno = "";
                                        updateOrderList.Add( order );
                                        orderList1.Add( order );
                                    }
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel( updateOrderList );
                                SaveWaybillCountRecord( o.Ordercode, logisticsno, o.Logisticscompanyid, logisticscompany, SysHelper.CurrSysId, "安能网点接口", 2 );
                            }
                            else
                            {
                                // resultInfo is appended with no separator, unlike the branches
                                // that add ";".
                                errorInfo += aRes.resultInfo;
                            }
                        }
                    }
                    else if ( company == "百世供应链" )
                    {
                        // In this request the secret doubles as customerCode, the order is named
                        // by ewbno, and the client is built with the key and secret.
                        tmsCancelOrder.TmsCancelOrderReq request = new tmsCancelOrder.TmsCancelOrderReq();
                        request.customerCode = secretKey;
                        request.orderCode = ewbno;
                        Base.Client client = new Base.Client( "http://edi-gateway.800best.com/o2o/api/process", appkey, secretKey );
                        tmsCancelOrder.TmsCancelOrderRsp rsponse = client.execute<tmsCancelOrder.TmsCancelOrderRsp>( request );
                        if ( rsponse != null )
                        {
                            if ( rsponse.result == true )
                            {
                                foreach ( Bill_order order in _billOrderList )
                                {
                                    if ( order.Logisticsno == o.Logisticsno )
                                    {
                                        logisticsno = order.Logisticsno;
                                        logisticscompany = order.Logisticscompany;
                                        order.Logisticsno = "";
                                        order.Logisticscompany = "";
                                        order.IsPackage = 0;
                                        order.Deliveryprintno = "";
                                        updateOrderList.Add( order );
                                        orderList1.Add( order );
                                    }
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel( updateOrderList );
                                SaveWaybillCountRecord( o.Ordercode, logisticsno, o.Logisticscompanyid, logisticscompany, SysHelper.CurrSysId, "百世供应链接口", 2 );
                            }
                            else
                            {
                                // errorDescription is appended with no ";" separator.
                                errorInfo += rsponse.errorDescription;
                            }
                        }
                    }
                    else if ( company == "韵达" )
                    {
                        // The cancel payload is one Orders wrapper holding a single Order, which
                        // names both the order serial (ewbno) and the waybill number. It is
                        // serialised to XML into xmldata.
                        YunDaSDK.Orders orders = new YunDaSDK.Orders();
                        List<YunDaSDK.Order> listOrder = new List<YunDaSDK.Order>();
                        YunDaSDK.Order order = new YunDaSDK.Order();
                        order.order_serial_no = ewbno;
                        order.mailno = o.Logisticsno;
                        listOrder.Add( order );
                        orders.order = listOrder;

                        YunDaSDK.RequestVO request = new YunDaSDK.RequestVO();
                        request.partnerid = appkey;
                        request.password = secretKey;
                        // The version and the request name "cancel_order" are fixed strings sent
                        // with the partner id and password taken from the account.
                        request.version = "1.0";
                        request.request = "cancel_order";
                        request.xmldata = YunDaSDK.DataTransform.obj2Xml( typeof( YunDaSDK.Orders ), orders );

                        responseXml = YunDaSDK.InterfaceAPI.CancelOrder( request );
                        YunDaSDK.ResponseVO resVO = YunDaSDK.DataTransform.Deserialize(
                            typeof( YunDaSDK.ResponseVO ), responseXml
                        ) as YunDaSDK.ResponseVO;
                        // responseData is read only when the reply deserialised, so a null reply
                        // and a reply without data both land in the first branch below.
                        YunDaSDK.ResponseData resData = resVO != null ? resVO.responseData : null;
                        if ( resData == null )
                        {
                            // A reply that cannot be parsed adds nothing to errorInfo, as with
                            // the other couriers.
                        }
                        else if ( resData.status == "0" )
                        {
                            // A status of "0" counts as failure and appends msg with ";". Any
                            // other status, including values other than "1", is treated as a
                            // successful cancel.
                            errorInfo += resData.msg + ";";
                        }
                        else
                        {
                            foreach ( Bill_order ord in _billOrderList )
                            {
                                if ( ord.Logisticsno == o.Logisticsno )
                                {
                                    logisticsno = ord.Logisticsno;
                                    logisticscompany = ord.Logisticscompany;
                                    ord.Logisticsno = "";
                                    ord.Logisticscompany = "";
                                    ord.IsPackage = 0;
                                    ord.Deliveryprintno = "";
                                    updateOrderList.Add( ord );
                                    orderList1.Add( ord );
                                }
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel( updateOrderList );
                            SaveWaybillCountRecord( o.Ordercode, logisticsno, o.Logisticscompanyid, logisticscompany, SysHelper.CurrSysId, "韵达网点接口" , 2 );
                        }
                    }
                }
            }

            // The output list is set only on this path, not on the early empty returns. The
            // returned string is empty when every call succeeded, and also when replies did not
            // parse.
            updatedOrderList = orderList1;
            return errorInfo;
        }

        /// <summary>
        /// 保存打印记录
        /// </summary>
        /// <param name="ordercode">订单编码</param>
        /// <param name="logisticsno">物流单号</param>
        /// <param name="logisticscompanyid">物流公司ID</param>
        /// <param name="logisticscompany">物流公司名称</param>
        /// <param name="sysId">系统ID</param>
        /// <param name="sourceFrom">来源</param>
        /// <param name="operationType">操作类型（1：打印、2：取消）</param>
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType)
        {
            // A record is written only when GetWaybillCount returns false for this waybill number
            // and operation type, with an empty third argument. This keeps repeated calls from
            // adding a second record.
            if ( !_ordersPrintLogisticsSingleService.GetWaybillCount( logisticsno, operationType, "" ) )
            {
                Bill_waybillCount bill = new Bill_waybillCount();
                bill.OrderCode = ordercode;
                // The stored number carries a fixed "jalrero" prefix in front of the waybill
                // number.
                bill.LogiscticsNo = "jalrero" + logisticsno;
                bill.ShipCompanyId = logisticscompanyid;
                bill.ShipCompanyName = logisticscompany;
                // A sysId of 0 is replaced by a fixed id before saving, so the stored SysId is
                // never 0.
                if ( sysId == 0 )
                {
                    sysId = 1066;
                }
                bill.SysId = sysId;
                bill.OperationType = operationType;
                // The times are stored as "yyyy-MM-dd HH:mm:ss" strings, for example "2000-01-31
                // 08:05:09". Each comes from its own DateTime.Now call.
                bill.OperationTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" );
                bill.SourceFrom = sourceFrom;
                bill.CreateTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" );
                bill.ModifyTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" );
                _ordersPrintLogisticsSingleService.SaveWaybillCount( bill );
            }
        }

        /// <summary>
        /// 取消菜鸟三联单物流号
        /// </summary>
        /// <param name="_billOrderList">重新打印的订单</param>
        /// <param name="updatedOrderList">删除成功的订单</param>
        /// <returns></returns>
        public string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Same first-per-Logisticsno reduction as in CancelMailNo: input numbers A, A, B give
            // two cancels, one for A and one for B.
            IList<Bill_order> orderList = new List<Bill_order>();
            foreach (Bill_order bill in _billOrderList)
            {
                bool isAdd = false;
                if (orderList.Count > 0)
                {
                    foreach (Bill_order temp in orderList)
                    {
                        if (temp.Logisticsno == bill.Logisticsno)
                        {
                            isAdd = false;
                            break;
                        }
                        else
                        {
                            isAdd = true;
                        }
                    }
                }
                else
                {
                    isAdd = true;
                }
                if (isAdd == true)
                {
                    orderList.Add(bill);
                }
            }
            string errorInfo = string.Empty;
            string orderCodeList = string.Empty;
            

            IList<Bill_order> updateOrderList = new List<Bill_order>();
            string responseXml=string.Empty;
            foreach (Bill_order o in orderList)
            {
                orderCodeList = string.Empty;
                // Every stored order sharing this waybill number is fetched, so a merged shipment
                // is cleared as a whole. The codes are joined for the cancel call.
                IList<Bill_order> orderList1 = _orderListService.GetOrderByLogisticNo(o.Logisticsno);//取消单号时同单号订单
                if (orderList1.Count > 0)
                {
                    // The codes are joined with commas and no trailing comma. For example, orders
                    // "A", "B" and "C" give "A,B,C", and a single order gives "A". No orders
                    // leaves the string empty.
                    for (int i = 0; i < orderList1.Count; i++)
                    {
                        if (i == orderList1.Count - 1)
                        {
                            orderCodeList += orderList1[i].Ordercode;
                        }
                        else
                        {
                            orderCodeList = orderCodeList + orderList1[i].Ordercode + ",";
                        }
                    }
                }
                // The config value AppConfig/Share/1_ShareOpenValue, compared case-insensitively
                // with "true", picks the route. The CNWaybillCodeGetPresenter route takes only the
                // number and company id. The other route also gets the package flag, order code,
                // joined codes and printed shop id.
                string isLJMD = ConfigData.GetUserConfig( "AppConfig", "Share", "1_ShareOpenValue", "false" );
                if ( isLJMD.ToLower() == "true" )
                {
                    responseXml = CNWaybillCodeGetPresenter.CancelPrintedOrder(
                        o.Logisticsno, o.Logisticscompanyid
                    );
                }
                else
                {
                    responseXml = OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(
                        o.IsPackage, o.Ordercode, o.Logisticsno, o.Logisticscompanyid, orderCodeList, o.PrintedShopId
                    );
                }
                // Both cancel routes signal success with an empty reply. Any text is treated as
                // the failure message and appended with ";".
                if ( string.IsNullOrEmpty( responseXml ) )
                {
                    foreach ( Bill_order order in orderList1 )
                    {
                        // The number is kept before clearing so it can be removed from the order's
                        // LogisticsNoCount record below.
                        string logisticso = order.Logisticsno;
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;
                        order.Deliveryprintno = "";
                        updateOrderList.Add( order );

                        Bill_LogisticsNoCount LogisticsNoCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount( order.Ordercode );
                        if ( LogisticsNoCount != null )
                        {
                            string logistincsInfo = string.Empty;
                            // The cancelled number is cut out of the stored list, and the leftover
                            // pieces are rejoined without empty entries. For example,
                            // "111,222,333" minus "222" becomes "111,,333" and then "111,333". If
                            // no comma remains, as with "222" becoming "", the value is kept as it
                            // is.
                            LogisticsNoCount.LogisticsNo = LogisticsNoCount.LogisticsNo.Replace( logisticso, "" );
                            if ( LogisticsNoCount.LogisticsNo.Contains( "," ) )
                            {
                                foreach ( string str in LogisticsNoCount.LogisticsNo.Split( new char[] { ',' } ) )
                                {
                                    if ( !string.IsNullOrEmpty( str ) )
                                    {
                                        logistincsInfo += str + ",";
                                    }

                                }
                                LogisticsNoCount.LogisticsNo = logistincsInfo.Trim( new char[] { ',' } );
                            }
                            // Modifytime is refreshed so the saved count record shows when the
                            // number was removed.
                            LogisticsNoCount.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount( LogisticsNoCount );
                        }
                    }


                    // The cleared orders are saved before the output is set and the cancel record
                    // is written. updatedOrderList is set only when at least one cancel succeeded;
                    // otherwise the caller's list is kept.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateOrderList);
                    updatedOrderList = updateOrderList;
                    SaveWaybillCountRecord(o.Ordercode, o.Logisticsno, o.Logisticscompanyid, o.Logisticscompany, SysHelper.CurrSysId, "淘宝菜鸟接口", 2);
                }
                else
                {
                    errorInfo += responseXml + ";";
                }
            }
            return errorInfo;
        }

        /// <summary>
        /// 获取打印订单记录
        /// </summary>
        /// <param name="bill">订单</param>
        /// <param name="order">订单</param>
        /// <param name="shopID">店铺</param>
        public void GetBill(Bill_order bill, Bill_orders order, int shopID )
        {
            // Copies print-time fields from the Bill_orders onto the Bill_order in place; nothing
            // is returned. Most values come straight from order.
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;
            bill.BuyerShopName = order.Buyernick;
            // Price and quantity come from bill's own Payment and Nums, not from order, so they
            // must be set on bill before this call.
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;
            // Month account and card number are read from the user config section
            // AppConfig/ShipTemplate, defaulting to "" when unset.
            bill.MonthAccount = ConfigData.GetUserConfig( "AppConfig", "ShipTemplate", "MonthAccount", "" );
            bill.CardNumber = ConfigData.GetUserConfig( "AppConfig", "ShipTemplate", "CardNumber", "" );
            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            // The printed shop is the shopID argument, not a field of either entity.
            bill.PrintedShopId = shopID;
            bill.IsPackage = order.IsPackage;
            bill.PrintConfig = order.PrintConfig;
            bill.ShippingBranchName = order.ShippingBranchName;
            bill.ShippingBranchCode = order.ShippingBranchCode;

             bill.CN_ShopID=order.CN_ShopID;
             bill.CN_IsJoin=order.CN_IsJoin;
             bill.CN_IsFenxiao=order.CN_IsFenxiao;
             bill.IsCaiNiaoPrint=order.IsCaiNiaoPrint;
             bill.PrintBatchTime=order.PrintBatchTime;
             bill.PrintPageIndex=order.PrintPageIndex;
             bill.TemplateUrl=order.TemplateUrl;
             bill.IsvUrl=order.IsvUrl;
             bill.RouteCode=order.RouteCode;

             bill.Buyernick=order.Buyernick;
             bill.Buyermessage=order.Buyermessage;
             bill.Orderremark=order.Orderremark;
             bill.Receiverphone=order.Receiverphone;
             bill.Receivermobile=order.Receivermobile;

             //cainiao
             bill.KcSaleCheckCode = order.KcSaleCheckCode;
             bill.KcSaleCheckInCode = order.KcSaleCheckInCode;
             bill.EncryptedData = order.EncryptedData;
             bill.Signature = order.Signature;
             bill.Ver = order.Ver;
        }

        /// <summary>
        /// 转化实体
        /// </summary>
        /// <param name="bill_order">发货单实体</param>
        /// <returns>订单实体</returns>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            // Builds a new Bill_orders from a Bill_order, field by field. CancelMailNo uses it to
            // give KdnWaybillCodeGetPresenter the entity type it takes. The input is not changed.
            Bill_orders order = new Bill_orders();
            order.Id = bill_order.Id;
            order.Shopid = bill_order.Shopid;
            order.Buyernick = bill_order.Buyernick;
            order.Buyername = bill_order.Buyername;
            order.Receiverdistrictid = bill_order.Receiverdistrictid;
            order.Deliveryaddressid = bill_order.Deliveryaddressid;
            order.Receivermobile = bill_order.Receivermobile;
            order.Receiverphone = bill_order.Receiverphone;
            order.Logisticscompanyid = bill_order.Logisticscompanyid;
            order.Logisticscompany = bill_order.Logisticscompany;
            order.Logisticsno = bill_order.Logisticsno;
            order.Logisticsprinter = bill_order.Logisticsprinter;
            order.ReceiverStreeName = bill_order.ReceiverStreeName;
            order.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            order.Receivername = bill_order.Receivername;
            order.JoinProvince = bill_order.JoinProvince;
            order.JoinCity = bill_order.JoinCity;
            order.JoinArea = bill_order.JoinArea;
            order.JoinDetailAddress = bill_order.JoinDetailAddress;
            order.Ordercode = bill_order.Ordercode;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.DealType = bill_order.DealType;
            order.Islogisticsprinted = bill_order.Islogisticsprinted;
            order.Productname = bill_order.Productname;
            order.Logisticsprinter = bill_order.Logisticsprinter;
            order.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.Nums = bill_order.Nums;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.Receiverdistrict = bill_order.Receiverdistrict;
            order.IsPackage = bill_order.IsPackage;
            order.PrintedShopId = bill_order.PrintedShopId;
            order.ShortAddress = bill_order.ShortAddress;
            order.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            order.Buyernick = bill_order.Buyernick;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;

            //cainiao
            order.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            order.Tradetime = bill_order.Tradetime;
            order.PrintCount = bill_order.PrintCount;
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;
            order.Payment = bill_order.Payment;
            // Payacounttype is stored as text on Bill_orders, so it goes through ToString here.
            order.Payacounttype = bill_order.Payacounttype.ToString();
            order.PrintCount = bill_order.PrintCount;
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;

            order.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
            order.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
            order.Road = bill_order.Road;
            order.JDPackgeNum = bill_order.JDPackgeNum;
            order.JdLogisticsNo = bill_order.JdLogisticsNo;
            order.StartStation = bill_order.StartStation;
            order.EndStation = bill_order.EndStation;
            order.JdPromiseType = bill_order.JDPromiseType;
            order.SiteName = bill_order.SiteName;
            order.JDTransType = bill_order.JDTransType;
            order.ExpressOperationMode = bill_order.ExpressOperationMode;

            order.Logisticsprinttime = bill_order.Logisticsprinttime;
            order.EncryptReceiverAddress = bill_order.EncryptReceiverAddress;
            order.EncryptReceiverName = bill_order.EncryptReceiverName;
            order.EncryptReceiverPhone = bill_order.EncryptReceiverPhone;
            order.Buyercustom1 = bill_order.Buyercustom1;
            order.Buyercustom3 = bill_order.Buyercustom3;
            return order;
        }

        /// <summary>
        /// 发货单打印
        /// </summary>
        /// <param name="billOrderList">订单信息</param>
        /// <param name="isUnite">生成单号是否合并</param>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            IList<Bill_order> orderList = new List<Bill_order>();

            // Reads each order's stored state by Id and gathers those whose Isdeliveryprinted is
            // 0.
            foreach (Bill_order bill in billOrderList)
            {
                //获取订单打印状态
                Bill_order order = _orderListService.GetOrder(bill.Id);
                if (order.Isdeliveryprinted == 0)
                {
                    orderList.Add(order);
                }
            }
            // The orders are saved through _ChooseSalerPresenter first, and the list it returns is
            // what gets grouped, printed and counted.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            // The true argument is what sets this path apart from DeliveryPrintedView, which
            // passes false. isUnite is passed through for grouping. The result is a set of
            // string-keyed order groups.
            Dictionary<string, IList<Bill_order>> printNameAndSinglePrintInfo =
                _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);
            _ordersPrintDeliveryService.DeliveryPrinted(printNameAndSinglePrintInfo, _ChoosePrinterAndTmpPresenter.Printer,
                                                        _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            
            // The printed count is the size of the list returned by SaveOrder, passed with false.
            UploadPrintedNums(billOrderList.Count, false);
        }

        /// <summary>
        /// 打印发货单预览
        /// </summary>
        /// <param name="billOrderList">订单信息</param>
        /// <param name="isUnite">生成单号是否合并</param>
        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            // Builds a comma list of the orders' shop ids without repeats. For example, shops 5, 5
            // and 7 give "5,7". The check is a substring test on the list built so far.
            string qrcodeUrl=string.Empty;
            string shopList = string.Empty;
            for (int i = 0; i < billOrderList.Count;i++)
            {
                if (i == 0)
                {
                    shopList=billOrderList[i].Shopid.ToString();
                }
                else
                {
                    if (!shopList.Contains( billOrderList[i].Shopid.ToString() ))
                    {
                        shopList += "," + billOrderList[i].Shopid.ToString();
                    }
                }
            }
            string[] shopids = shopList.Split( new char[] { ',' } );
            // For each shop whose Sysid is 1 and that has no cached AppConfig/qrcodeurl value, a
            // URL is fetched with the first order's Shopid and saved under that shop id. The
            // lookup is then skipped on later previews.
            for ( int i = 0; i < shopids.Length; i++ )
            {
                string shopid = shopids[i];
                if (ShopData.GetShopById( Convert.ToInt32( shopid ) ).Sysid == 1 &&
                    string.IsNullOrEmpty(ConfigData.GetUserConfig("AppConfig", "qrcodeurl", shopid, "")))
                {
                    qrcodeUrl = GetQrcodeUrl(billOrderList[0].Shopid);
                    ConfigData.SetUserConfig("AppConfig", "qrcodeurl", shopid, qrcodeUrl);
                }
            }
            // The same save-then-group path as DeliveryPrinted, but with false passed to
            // SaveAndUniteOrder and the groups sent to DeliveryPrintedView.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            Dictionary<string, IList<Bill_order>> printNameAndSinglePrintInfo =
                _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);
            _ordersPrintDeliveryService.DeliveryPrintedView(printNameAndSinglePrintInfo, _ChoosePrinterAndTmpPresenter.Printer,
                                                            _ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        /// <summary>
        /// 获取店铺二维码地址
        /// </summary>
        /// <returns></returns>
        public string GetQrcodeUrl(int shopid)
        {
            string url = string.Empty;
            return url;
        }

        /// <summary>
        /// 物流发货单复合打印
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo">物流发货单打印体</param>
        public void LogisticsPluralityPrinted(
            Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo )
        {
            // logi collects the message text the print service returns by ref; its content decides
            // which view is shown after printing.
            string logi = string.Empty;
            printNameAndSinglePrintInfo = _ChooseSalerPresenter.SaveOrder( printNameAndSinglePrintInfo );
            // The groups are two levels deep, by outer key and then by inner key, and are saved
            // through _ChooseSalerPresenter before printing.
            _ordersPrintLogisticsPluralityService.LogisticsPrinted( printNameAndSinglePrintInfo, ref logi );

            // After the print call, every order in every group is reloaded by Id, marked with
            // Islogisticsprinted 1 and saved. This happens whatever logi holds.
            foreach (string printerName in printNameAndSinglePrintInfo.Keys)
            {    
                foreach (string tmpName in printNameAndSinglePrintInfo[printerName].Keys)
                {
                    foreach (Bill_order order in printNameAndSinglePrintInfo[printerName][tmpName])
                    {
                        Bill_order bill_order = _orderListService.GetOrder(order.Id);
                        bill_order.Islogisticsprinted = 1;
                        _orderListService.SaveOrder(bill_order);
                    }
                }
            }

            // A message containing "订单编号" opens ShowLogisticsNoRecordView as a dialog and ends the
            // method. Any other non-empty text goes to
            // DeliveryAndLogisticsPluralityPrintView.ShowMsg. An empty logi shows nothing.
            if (!string.IsNullOrEmpty(logi))
            {
                if (logi.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(logi);
                    ShowLogisticsNoRecordView.ShowDialog();
                    return;
                }
                DeliveryAndLogisticsPluralityPrintView.ShowMsg(logi);
            }
        }

        /// <summary>
        /// 物流发货单复合打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">物流发货单打印体</param>
        public void LogisticsPluralityPrintedView(
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Preview path for one-level groups. Orders are saved and the service fills logi
            // through an out parameter, but no printed flags are set.
            string logi = string.Empty;
            dicPrintNoAndOrderList = _ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);
            _ordersPrintLogisticsPluralityService.LogisticsPrintedView( dicPrintNoAndOrderList, out logi );

            // Routes the returned message as in LogisticsPluralityPrinted: text containing "订单编号"
            // opens the record dialog, and other text goes to ShowMsg.
            if (!string.IsNullOrEmpty(logi))
            {
                if (logi.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(logi);
                    ShowLogisticsNoRecordView.ShowDialog();
                    return;
                }
                DeliveryAndLogisticsPluralityPrintView.ShowMsg(logi);
            }
        }
    }
}
