/*
 * Builds and sends the waybill requests used around printing: a print check before printing,
 * cancellation of printed waybills, and lookups of product type, real user ID, subscriptions and
 * the order's print parameters. CheckPrint gets its receiver region, phones, product type and user
 * ID from GetOrderParas, which calls GetProductType and one of the two user-ID getters; those two
 * getters cache their results in user config under the ShipTemplate section. Cancel and
 * CancelMailNo first keep one order per logistics number and load every order stored under that
 * number. They then cancel the waybill remotely and, on success, clear the number from each order
 * and save the orders through ShipTmpAndLogisticNoPresenter. Cancel goes through
 * CancelPrintedOrder, while CancelMailNo calls three courier SDKs directly with stored account
 * pairs.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.DbEntity.Enum;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Top.Api.Domain;
using Top.Api.Response;

#endregion

namespace jalrero.OrderSaleCount.Presenter
{
    /// <summary>
    ///   订单打印的Presenter
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        ///   检查是否能打印
        /// </summary>
        /// <param name = "order"></param>
        /// <param name = "shopID"></param>
        /// <param name = "wayBillCode"></param>
        /// <param name = "isJoin">合单打印</param>
        /// <param name = "isFenxiao"></param>
        /// <returns></returns>
        public string CheckPrint(Bill_order order, int shopID, string wayBillCode, bool isJoin , bool isFenxiao)
        {
            // Stays empty unless the service returns a notice or an error, so an empty result
            // means the check raised nothing for this waybill.
            string noticeMessage = string.Empty;
            // An empty order-code string leaves the Codes field of the result empty; here only the
            // region, phones, product type, user ID and delivery address are read. On an empty
            // cache this can call the service twice, once for the product type and once for the
            // user ID.
            OrderParasViewEntity par = GetOrderParas(order, shopID, "", isFenxiao);

            //收货地/发货地(店铺地址)
            Bill_deliveryAddress bda = par.DeliveryAddress;

            // Sender address parts, taken from the delivery address loaded by GetOrderParas; each
            // part stays empty when that address is missing.
            string SProvere = string.Empty;
            string SCity = string.Empty;
            string SArea = string.Empty;
            string SDetail = string.Empty;
            string SendName = string.Empty;


            if (bda != null)
            {
                SProvere = string.IsNullOrEmpty(bda.Province) ? string.Empty : bda.Province.Trim();
                SCity = string.IsNullOrEmpty(bda.City) ? string.Empty : bda.City.Trim();
                SArea = string.IsNullOrEmpty(bda.District) ? string.Empty : bda.District.Trim();
                // Backslashes are stripped from the street address before escaping, and
                // surrounding spaces are trimmed.
                SDetail = string.IsNullOrEmpty(bda.Streetaddress) ? string.Empty : bda.Streetaddress.Trim().Replace("\\", "");
                SendName = bda.Contact;
            }

            /* 收件人 */
            string RDetail = string.Empty;
            string RName = string.Empty;
            /* 拼单地址 */
            string RJoinProvince = string.Empty;
            string RJoinCity = string.Empty;
            string RJoinArea = string.Empty;
            string RJoinDetail = string.Empty;
            // The short address is passed as stored, not trimmed, in the short_address field.
            string banck = string.Empty;

            // Receiver name and street and the join address all come from the order itself; with a
            // null order they stay empty.
            if (order != null)
            {
                RDetail = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");
                RName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : order.Receivername.Trim().Replace("\\", "");
                RJoinProvince = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : order.JoinProvince.Trim();
                RJoinCity = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : order.JoinCity.Trim();
                RJoinArea = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : order.JoinArea.Trim();
                RJoinDetail = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : order.JoinDetailAddress.Trim().Replace("\\", "");
                banck = string.IsNullOrEmpty(order.ShortAddress) ? string.Empty : order.ShortAddress;
            }

            // 调用接口
            Top.Api.Request.WlbWaybillIPrintRequest request = new Top.Api.Request.WlbWaybillIPrintRequest();
            // The cp_code is looked up from the company ID on the order; province, city and area
            // come from GetOrderParas rather than from the order text.
            string logisticsCompany = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            // The request body is built by hand as JSON text, and every value passes through
            // JsonEscape so that quotes or control characters in names and addresses keep the
            // string well formed. The object is left open after send_phone so that the shipping
            // address and the closing part can be appended.
            request.WaybillApplyPrintCheckRequest = "{\"cp_code\":\"" + JsonEscape(logisticsCompany) + "\",\"print_check_info_cols\":[{\"consignee_address\":{\"address_detail\":\"" +
                                                    JsonEscape(RDetail) + "\",\"area\":\"" + JsonEscape(par.Area.Trim()) + "\",\"city\":\"" +
                                                    JsonEscape(par.City.Trim()) + "\",\"province\":\"" + JsonEscape(par.Province.Trim()) + "\"},\"consignee_name\":\"" + JsonEscape(RName) +
                                                    "\",\"consignee_phone\":\"" + JsonEscape(par.ConsigneePhone.Replace("\\","")) + "\",\"product_type\":\"" + JsonEscape(par.Producttype) +
                                                    "\",\"real_user_id\":\"" + JsonEscape(par.User_id) + "\",\"send_name\":\"" + JsonEscape(SendName) + "\",\"send_phone\":\"" +
                                                    JsonEscape(par.SendPhone) + "\",";


            // For a combined print the shipping address is the order's join address; otherwise it
            // is the shop's delivery address.
            if (isJoin)
            {
                request.WaybillApplyPrintCheckRequest += "\"shipping_address\":{\"province\":\"" +
                                                         JsonEscape(RJoinProvince) + "\",\"city\":\"" + JsonEscape(RJoinCity) + "\",\"area\":\"" +
                                                         JsonEscape(RJoinArea) + "\",\"address_detail\":\"" + JsonEscape(RJoinDetail) + "\"},";
            }
            else
            {
                request.WaybillApplyPrintCheckRequest += "\"shipping_address\":{\"province\":\"" +
                                                         JsonEscape(SProvere) + "\",\"city\":\"" + JsonEscape(SCity) + "\",\"area\":\"" +
                                                         JsonEscape(SArea) + "\",\"address_detail\":\"" + JsonEscape(SDetail) + "\"},";
            }

            // Closes the check-info object, the array and the outer object, so the request holds
            // exactly one print_check_info_cols entry for this waybill code.
            request.WaybillApplyPrintCheckRequest += "\"short_address\":\"" + JsonEscape(banck) + "\",\"waybill_code\":\"" +
                                                     JsonEscape(wayBillCode) + "\"}]}";

            // The call is made on behalf of the given shop. A null response leaves noticeMessage
            // empty, which the caller reads as no notice.
            WlbWaybillIPrintResponse checkPrintResult = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.WlbWaybillIPrint(request, shopID);
            if (null != checkPrintResult)
            {
                if (string.IsNullOrEmpty(checkPrintResult.ErrMsg))
                {
                    IList<WaybillApplyPrintCheckInfo> waybillApplyPrintCheckInfos = checkPrintResult.WaybillApplyPrintCheckInfos;

                    foreach (WaybillApplyPrintCheckInfo waybillApplyPrintCheckInfo in waybillApplyPrintCheckInfos)
                    {
                        // The test reduces to NoticeMessage not being null, so the first entry
                        // with a non-null message ends the loop even when that message is empty,
                        // and later entries are not read.
                        if (!string.IsNullOrEmpty(waybillApplyPrintCheckInfo.NoticeMessage) || (waybillApplyPrintCheckInfo.NoticeMessage != null))
                        {
                            noticeMessage = waybillApplyPrintCheckInfo.NoticeMessage;
                            break;
                        }
                    }

                }
                else
                {
                    // On an error the sub-error text is returned as the notice and logged along
                    // with the cp code and waybill number, so the failing request can be traced.
                    noticeMessage = checkPrintResult.SubErrMsg;
                    Log.WriteLog("打印校验接口错误：" + checkPrintResult.SubErrMsg);
                    Log.WriteLog("打印校验接口返回为空物流公司：" + par.CpCode + "电子面单号:" + wayBillCode);
                }
            }

            return noticeMessage;
        }

        private static string JsonEscape(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 取消面单物流号
        /// </summary>
        /// <param name="_billOrderList">订单列表（一个面单号对应一个集合）</param>
        /// <param name="updatedOrderList">返回已取消面单的订单列表</param>
        /// <returns></returns>
        public String CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Keeps only the first order of each logistics number, so each waybill is cancelled
            // once. For orders whose numbers are A, B, A, only the first A and the B remain.
            IList<jalrero.OrderSaleCount.DbEntity.Bill_order> mailNoOrders = new List<jalrero.OrderSaleCount.DbEntity.Bill_order>();
            foreach (jalrero.OrderSaleCount.DbEntity.Bill_order o in _billOrderList)
            {
                // isExist ends true only if the inner loop passes every kept order without a
                // match; a match sets it false and breaks out.
                bool isExist = false;
                if (mailNoOrders.Count > 0)
                {
                    foreach (jalrero.OrderSaleCount.DbEntity.Bill_order m in mailNoOrders)
                    {
                        if (m.Logisticsno == o.Logisticsno)
                        {
                            isExist = false;
                            break;
                        }
                        else
                        {
                            isExist = true;
                        }
                    }
                }
                else
                {
                    isExist = true;
                }
                if (isExist)
                    mailNoOrders.Add(o);
            }

            //声明返回状态	
            string errorMsg = string.Empty;
            List<jalrero.OrderSaleCount.DbEntity.Bill_order> cancelledOrders = new List<jalrero.OrderSaleCount.DbEntity.Bill_order>();
            string codes = string.Empty;
            // These are declared outside the loop; the ID and password are cleared for each
            // order before its lookup.
            string accInfo;
            string accountId = string.Empty;
            string accountPwd = string.Empty;

            foreach (jalrero.OrderSaleCount.DbEntity.Bill_order _billOrder in mailNoOrders)
            {
                // The courier is picked from the print template name by the first of four keywords
                // found, checked in this fixed order; a name matching none leaves kdName empty.
                string kdName = string.Empty;
                if (_billOrder.Logisticsprinttmpname.Contains("圆通"))
                    kdName = "圆通";
                else if (_billOrder.Logisticsprinttmpname.Contains("中通"))
                    kdName = "中通";
                else if (_billOrder.Logisticsprinttmpname.Contains("申通"))
                    kdName = "申通";
                else if (_billOrder.Logisticsprinttmpname.Contains("韵达"))
                    kdName = "韵达";

                accountId = string.Empty;
                accountPwd = string.Empty;
                // The stored account is one string split on underscores: the first part is the ID
                // and the second is the password, so "u1_p1" gives u1 and p1.
                accInfo = GetAccount(kdName);
                if (!string.IsNullOrEmpty(accInfo))
                {
                    string[] accDatas = accInfo.Split(new char[] {'_'});
                    if (accDatas.Length > 0)
                    {
                        accountId = accDatas[0];
                        accountPwd = accDatas[1];
                    }
                }
                //如果获取不到账户信息，则打开一个弹窗进行添加
                if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(accountPwd))
                {
                    // Opens the dialog for adding the account, then reads the account again; if it
                    // is still missing, the method returns an empty string at once, which drops
                    // any errors gathered so far and skips the remaining waybills.
                    AddKdInfoPresenter.Start(kdName);
                    accInfo = GetAccount(kdName);
                    if (!string.IsNullOrEmpty(accInfo))
                    {
                        string[] accDatas = accInfo.Split(new char[] {'_'});
                        if (accDatas.Length > 0)
                        {
                            accountId = accDatas[0];
                            accountPwd = accDatas[1];
                        }
                    }
                    if (string.IsNullOrEmpty(accountId) || string.IsNullOrEmpty(accountPwd))
                    {
                        return "";
                    }
                }

                // Codes are rebuilt for each waybill from every order stored under its logistics
                // number, not only the orders passed in, and are joined by commas, so orders 101
                // and 102 give "101,102".
                codes = string.Empty;
                //根据物流号获取订单列表
                IList<jalrero.OrderSaleCount.DbEntity.Bill_order> billList = _orderListService.GetOrderByLogisticNo(_billOrder.Logisticsno);
                if (billList.Count > 0)
                {
                    for (int i = 0; i < billList.Count; i++)
                    {
                        if (i == billList.Count - 1)
                            codes += billList[i].Ordercode;
                        else
                            codes += billList[i].Ordercode + ",";
                    }
                }

                //返回消息
                string retStatus = string.Empty;

                IList<jalrero.OrderSaleCount.DbEntity.Bill_order> updatedLogisticsNoList = new List<jalrero.OrderSaleCount.DbEntity.Bill_order>();
                // Only three of the four keywords have a branch. A waybill matched to the fourth
                // keyword, or to none, gets no cancel call and adds neither orders nor an error.
                if (kdName == "圆通")
                {
                    // This SDK takes the account pair, the waybill number and the order codes and
                    // returns XML, which is parsed into a cancel response; a null parse result is
                    // skipped without an error.
                    retStatus = OBTEVO.InterfaceAPI.MailNoCancel(accountId, accountPwd, _billOrder.Logisticsno, codes);
                    OBTEVO.CancelResponse cancelResponse = OBTEVO.InterfaceAPI.Xml2Object(typeof (OBTEVO.CancelResponse), retStatus) as OBTEVO.CancelResponse;
                    if (null != cancelResponse)
                    {
                        if (cancelResponse.success == "true")
                        {
                            // On success the orders on this waybill are cleared and saved, and
                            // added to updatedOrderList.
                            foreach (Bill_order item in billList)
                            {
                                item.Logisticsno = "";
                                item.Logisticscompany = "";
                                item.IsPackage = 0;
                                updatedLogisticsNoList.Add(item);
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedLogisticsNoList);
                            cancelledOrders.AddRange(updatedLogisticsNoList);
                            // updatedOrderList is pointed at the shared cancelledOrders list, so
                            // it grows with each later success; if no waybill succeeds, the
                            // caller's list is left as passed.
                            updatedOrderList = cancelledOrders;
                        }
                        else
                        {
                            // Failure reasons are appended with a trailing semicolon, so two
                            // failures give "r1;r2;".
                            errorMsg = errorMsg + cancelResponse.reason + ";";
                        }
                    }
                }
                else if (kdName == "中通")
                {
                    // This SDK cancels by order codes: the comma-joined codes go into id, and the
                    // waybill number is not part of the request.
                    ZTOSDK.CancelEntity cancelEntity = new ZTOSDK.CancelEntity();
                    cancelEntity.id = codes;
                    cancelEntity.remark = "";
                    retStatus = ZTOSDK.PostDateFunc.OrderCancel(accountId, accountPwd, cancelEntity);
                    // The reply is JSON. A Result equal to the string "true" counts as success,
                    // and any other value appends Remark to the errors.
                    ZTOSDK.ResponseEntity cancelResponse = ZTOSDK.JsonClassDic.JsonStringToEntity(retStatus, typeof(ZTOSDK.ResponseEntity)) as ZTOSDK.ResponseEntity;
                    if (null != cancelResponse)
                    {
                        if (cancelResponse.Result == "true")
                        {
                            foreach (Bill_order item in billList)
                            {
                                item.Logisticsno = "";
                                item.Logisticscompany = "";
                                item.IsPackage = 0;
                                updatedLogisticsNoList.Add(item);
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedLogisticsNoList);
                            cancelledOrders.AddRange(updatedLogisticsNoList);
                            updatedOrderList = cancelledOrders;
                        }
                        else
                        {
                            errorMsg = errorMsg + cancelResponse.Remark + ";";
                        }
                    }
                } 
                else if (kdName == "韵达")
                {
                    // The request wraps one order entry holding the comma-joined codes and the
                    // waybill number, serialized to XML in xmldata and sent with the account pair.
                    YunDaSDK.Orders ords = new YunDaSDK.Orders();
                    List<YunDaSDK.Order> ordls = new List<YunDaSDK.Order>();
                    YunDaSDK.Order ord = new YunDaSDK.Order();
                    ord.order_serial_no = codes;
                    ord.mailno = _billOrder.Logisticsno;
                    ordls.Add(ord);
                    ords.order = ordls;
                    YunDaSDK.RequestVO _request = new YunDaSDK.RequestVO()
                    {
                        partnerid = accountId,
                        password = accountPwd,
                        version = "1.0",
                        request = "cancel_order",
                        xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), ords),
                    };
                    retStatus = YunDaSDK.InterfaceAPI.CancelOrder(_request);
                    // A reply that can't be parsed gives no response data and is skipped.
                    YunDaSDK.ResponseVO cancelStatus = YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), retStatus) as YunDaSDK.ResponseVO;
                    YunDaSDK.ResponseData cancelResponse = null == cancelStatus ? null : cancelStatus.responseData;

                    // Status "0" counts as failure and its msg is appended; any other status
                    // counts as success, and the orders on the waybill are cleared.
                    if (null != cancelResponse && cancelResponse.status == "0")
                    {
                        errorMsg = errorMsg + cancelResponse.msg + ";";
                    } 
                    else if (null != cancelResponse)
                    {
                        foreach (Bill_order item in billList)
                        {
                            item.Logisticsno = "";
                            item.Logisticscompany = "";
                            item.IsPackage = 0;
                            updatedLogisticsNoList.Add(item);
                        }
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedLogisticsNoList);
                        cancelledOrders.AddRange(updatedLogisticsNoList);
                        updatedOrderList = cancelledOrders;
                    }
                }
            }
            // An empty result means no failure was reported for any handled waybill.
            return errorMsg;
        }

        /// <summary>
        /// 取消订单物流号
        /// </summary>
        /// <param name="_billOrderList">订单列表</param>
        /// <param name="updatedOrderList">返回已取消的订单</param>
        /// <returns></returns>
        public String Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            //声明返回状态
            string errorMsg = string.Empty;
            // Reset for each waybill inside the loop; holds the comma-joined order codes of all
            // orders stored under that waybill.
            string codes = string.Empty;
            List<jalrero.OrderSaleCount.DbEntity.Bill_order> cancelledOrders = new List<jalrero.OrderSaleCount.DbEntity.Bill_order>();

            // Same reduction as in CancelMailNo: the first order of each logistics number is kept,
            // so each waybill is cancelled once.
            IList<jalrero.OrderSaleCount.DbEntity.Bill_order> mailNoOrders = new List<jalrero.OrderSaleCount.DbEntity.Bill_order>();

            foreach (jalrero.OrderSaleCount.DbEntity.Bill_order o in _billOrderList)
            {
                bool isExist = false;
                if (mailNoOrders.Count > 0)
                {
                    foreach (jalrero.OrderSaleCount.DbEntity.Bill_order m in mailNoOrders)
                    {
                        if (m.Logisticsno == o.Logisticsno)
                        {
                            isExist = false;
                            break;
                        }
                        else
                        {
                            isExist = true;
                        }
                    }
                }
                else
                {
                    isExist = true;
                }

                if (isExist)
                    mailNoOrders.Add(o);
            }

            foreach (jalrero.OrderSaleCount.DbEntity.Bill_order _billOrder in mailNoOrders)
            {
                codes = string.Empty;
                //根据物流号获取订单列表
                IList<jalrero.OrderSaleCount.DbEntity.Bill_order> billList = _orderListService.GetOrderByLogisticNo(_billOrder.Logisticsno);
                if (billList.Count > 0)
                {
                    for (int i = 0; i < billList.Count; i++)
                    {
                        if (i == billList.Count - 1)
                            codes += billList[i].Ordercode;
                        else
                            codes += billList[i].Ordercode + ",";
                    }
                }

                //取消电子面单
                //返回消息
                string retStatus = CancelPrintedOrder(_billOrder, codes, _billOrder.Logisticsno, _billOrder.PrintedShopId);
                // CancelPrintedOrder signals success with an empty string. Any other text is a
                // failure message, and it is appended here with a semicolon.
                if (string.IsNullOrEmpty(retStatus))
                {
                    IList<jalrero.OrderSaleCount.DbEntity.Bill_order> updatedLogisticsNoList = new List<jalrero.OrderSaleCount.DbEntity.Bill_order>();
                    // The three fields are cleared on the loaded objects before they are saved, so
                    // the same objects returned through updatedOrderList already show no waybill.
                    foreach (Bill_order item in billList)
                    {
                        item.Logisticsno = "";
                        item.Logisticscompany = "";
                        item.IsPackage = 0;
                        updatedLogisticsNoList.Add(item);
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedLogisticsNoList);
                    // Each success adds its orders, so after several waybills updatedOrderList
                    // holds the orders of every successful one.
                    cancelledOrders.AddRange(updatedLogisticsNoList);
                    updatedOrderList = cancelledOrders;
                }
                else
                {
                    errorMsg = errorMsg + retStatus + ";";
                }
            }
            return errorMsg;
        }		

		/// <summary>
		///   取消电子面单号
		/// </summary>
		/// <param name = "order">取消订单的对象</param>
		/// <param name = "orderCodes">取消的订单编号 多个订单用逗号隔开</param>
		/// <param name = "wayBillCodes">取消的电子面单号 多个电子面单用逗号隔开</param>
		/// <param name = "shopId">取消订单的店铺id</param>
		public string CancelPrintedOrder(Bill_order order, string orderCodes, string wayBillCodes, int shopId)
		{
			// Stays empty on success; a missing response or a failure sets a message.
			string retStatus = string.Empty;
			// Stays empty when orderCodes is empty, and the request then sends an empty JSON array
			// for trade_order_list.
			string tradeOrders = string.Empty;

			//组装trade_order_List
			if (order.IsPackage == 1)
			{
				//从配置文件里获取用户ID
				int id = 0;
				// For package orders each code gets the suffix E000 followed by the configured
				// PackageId, so codes "A1,B2" with PackageId 5 give ["A1E0005","B2E0005"]; a
				// missing setting gives 0.
				string configId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Package", "PackageId", "");
				if (!string.IsNullOrEmpty(configId))
				{
					id = DataConvert.ToInt(configId);
				}
				// Split runs before the empty check. On an empty string it yields one empty
				// element, but the check below then skips building the list.
				string[] oCodes = orderCodes.Split(',');
				if (!string.IsNullOrEmpty(orderCodes))
				{
					tradeOrders = "[";
					for (int i = 0; i < oCodes.Length; i++)
					{
						if (i == oCodes.Length - 1)
							tradeOrders += "\"" + oCodes[i] + "E000" + id + "\"";
						else
							tradeOrders += "\"" + oCodes[i] + "E000" + id + "\",";
					}
					tradeOrders += "]";
				}
			}
			else
			{
				// Plain orders send their codes quoted as they are, so "A1,B2" gives ["A1","B2"].
				if (!string.IsNullOrEmpty(orderCodes))
				{
					string[] oCodes = orderCodes.Split(',');
					tradeOrders = "[";
					for (int i = 0; i < oCodes.Length; i++)
					{
						if (i == oCodes.Length - 1)
							tradeOrders += "\"" + oCodes[i] + "\"";
						else
							tradeOrders += "\"" + oCodes[i] + "\",";
					}
					tradeOrders += "]";
				}
			}


			//从配置文件里获取物流公司Code
			string logisticsCompany = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
			string userId = string.Empty;

			//根据店铺ID获取确认订单的人ID
			Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
			// A shop with Sysid 1 uses the seller user lookup, and any other shop uses the
			// distribution login lookup. Both lookups read and write the same user_id_ cache key.
			if (shop.Sysid == 1)
			{
				userId = GetUserId(shopId);
			}
			else
			{
				userId = GetFenxiaoUserId(shopId);
			}

			//调用接口

			Top.Api.Request.WlbWaybillICancelRequest request = new Top.Api.Request.WlbWaybillICancelRequest();
			// tradeOrders is inserted without surrounding quotes because it is already JSON array
			// text; cp_code, real_user_id and waybill_code are quoted strings.
			request.WaybillApplyCancelRequest = "{\"cp_code\":\"" + logisticsCompany + "\",\"real_user_id\":" +
			                                    "\"" + userId + "\",\"trade_order_list\":" +
			                                    (string.IsNullOrEmpty(tradeOrders) ? "[]" : tradeOrders) + ",\"waybill_code\":\"" + wayBillCodes + "\"}";

			Top.Api.Response.WlbWaybillICancelResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.WlbWaybillICancel(request, shopId);

			// Three outcomes are possible. No response, or a false CancelResult, gives a failure
			// message; an ErrMsg gives an error message with the sub-error text and log entries; a
			// true CancelResult with no error leaves retStatus empty.
			if (null != response)
			{
				if (string.IsNullOrEmpty(response.ErrMsg))
				{
					if (!response.CancelResult)
					{
						retStatus = "取消电子面单：" + wayBillCodes + "失败";
					}
				}
				else
				{
					Log.WriteLog("取消电子面单号接口错误：" + response.SubErrMsg);
					Log.WriteLog("取消电子面单号接口返回为空物流公司：" + logisticsCompany + "电子面单号:" + wayBillCodes);
					retStatus = "取消电子面单：" + wayBillCodes + "错误，原因：" + response.SubErrMsg;
				}
			}
			else
			{
				retStatus = "取消电子面单：" + wayBillCodes + "失败";
			}
			return retStatus;
		}

        /// <summary>
        /// 获取订单的信息
        /// </summary>
        /// <param name="bill">订单</param>
        /// <param name="order">电子面单对象</param>
        /// <param name="shopID">店铺ID</param>
        public void GetBill(Bill_order bill, Bill_order order, int shopID)
        {
            // Copies the waybill and print fields from the waybill order onto bill. bill must
            // already hold its own Payment and Nums, which are reused as item price and item
            // count.
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;
            //买家ID
            bill.BuyerShopName = order.Buyernick;
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;
            // Month account and card number come from user config, not from either order; a
            // missing setting gives an empty string.
            bill.MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            bill.CardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
            //打包中心编码
            bill.PackageCenterCode = order.PackageCenterCode;
            //打包中心名称
            bill.PackageCenterName = order.PackageCenterName;
            //打印的店铺Id
            bill.PrintedShopId = shopID;
            //是否组合订单
            bill.IsPackage = order.IsPackage;
            //三方打印权限地址
            bill.PrintConfig = order.PrintConfig;
            //网点名称
            bill.ShippingBranchName = order.ShippingBranchName;
            //网点编码
            bill.ShippingBranchCode = order.ShippingBranchCode;
            //菜鸟合单打印累计区分店铺ID
            bill.CN_ShopID = order.CN_ShopID;
            //菜鸟合单打印累计区分是否是合单打印
            bill.CN_IsJoin = order.CN_IsJoin;
            //菜鸟合单打印累计区分是否是分销打印
            bill.CN_IsFenxiao = order.CN_IsFenxiao;
            //菜鸟合单打印累计区分是否是菜单打印
            bill.IsCaiNiaoPrint = order.IsCaiNiaoPrint;
        }

        /// <summary>
        /// 获取产品类型编码
        /// </summary>
        /// <param name="order">面单对象</param>
        /// <param name="shopID"> </param>
        /// <param name="cpCode">物流公司cpCode</param>
        /// <returns></returns>
        public string GetProductType(Bill_order order , int shopID, string cpCode)
        {
            // The product type is cached in user config with the cp code itself as the key, and
            // the service is asked only on a miss.
            string productType = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", cpCode, "");
            if(string.IsNullOrEmpty(productType))
            {
                Top.Api.Request.WlbWaybillIProductRequest request = new Top.Api.Request.WlbWaybillIProductRequest();
                request.WaybillProductTypeRequest = "{\"cp_code\":\"" + cpCode + "\"}";
                Top.Api.Response.WlbWaybillIProductResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.WlbWaybillIProduct(request, shopID);
                if (null != response)
                {
                    if (!string.IsNullOrEmpty(response.ErrMsg))
                    {
                        Log.WriteLog("获取产品类型编码接口错误：" + response.ErrMsg);
                    }
                    else
                    {
                        IList<WaybillProductType> waybillProductTypes = response.ProductTypes;
                        if(waybillProductTypes.Count > 0)
                        {
                            // The first product type returned is taken and stored, so later calls
                            // for this cp code read the cache. An error or an empty list leaves
                            // the result empty and stores nothing.
                            productType = waybillProductTypes[0].Code;
                            ConfigData.SetUserConfig("AppConfig", "ShipTemplate", cpCode, productType);
                        }
                    }
                }
            }

            return productType;
        }

        /// <summary>
        /// 根据店铺ID获取确认订单的人ID
        /// </summary>
        /// <param name="shopID"></param>
        /// <returns></returns>
        public string GetUserId(int shopID)
        {
            // The seller's user ID is cached per shop under user_id_ plus the shop ID, for example
            // user_id_12 for shop 12; only a miss triggers a call asking for the user_id field.
            string userId = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, "");
            if (string.IsNullOrEmpty(userId))
            {
                //调用接口
                Top.Api.Request.UserSellerGetRequest request = new Top.Api.Request.UserSellerGetRequest();
                request.Fields = "user_id";

                Top.Api.Response.UserSellerGetResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.UserSellerGet(request, shopID);
                if (null != response)
                {
                    if (!string.IsNullOrEmpty(response.ErrMsg))
                    {
                        Log.WriteLog("获取卖家用户信息错误：" + response.ErrMsg);
                    }
                    else
                    {
                        Top.Api.Domain.User user = response.User;
                        // The ID is stored only after a successful reply. On an error or a null
                        // response the empty string is returned, and the next call asks the
                        // service again.
                        userId = user.UserId.ToString();
                        ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, userId);
                    }
                }
            }
            return userId;
        }

        /// <summary>
        /// 根据店铺ID获取确认订单的人ID
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public string GetFenxiaoUserId(int shopId)
        {
            // Uses the same cache key as GetUserId, so once either method has stored an ID for a
            // shop, both return it without calling the service.
            string userId = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, "");
            if (string.IsNullOrEmpty(userId))
            {
                //调用接口
                Top.Api.Request.FenxiaoLoginUserGetRequest request = new Top.Api.Request.FenxiaoLoginUserGetRequest();
                
                Top.Api.Response.FenxiaoLoginUserGetResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.Fenxiao.FenxiaoLoginUserGet(request, shopId);
                if (null != response)
                {
                    if (!string.IsNullOrEmpty(response.ErrMsg))
                    {
                        Log.WriteLog("获取卖家用户信息错误：" + response.ErrMsg);
                    }
                    else
                    {
                        Top.Api.Domain.LoginUser user = response.LoginUser;
                        userId = user.UserId.ToString();
                        ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, userId);
                    }
                }
            }
            return userId;
        }

        /// <summary>
        /// 判断是否购买了物流服务
        /// </summary>
        /// <param name="companyId">物流公司ID</param>
        /// <param name="shopId">店铺ID</param>
        public List<WaybillApplySubscriptionInfo> IsBuyService(int companyId, int shopId)
        {
            // Asks which subscriptions exist for the courier code of companyId under this shop.
            // The list is returned as given, and null means no response was received.
            Top.Api.Request.WlbWaybillISearchRequest request = new Top.Api.Request.WlbWaybillISearchRequest();
            string logisticsCompany = LogisticsCompanyGetter.GetLogisticsCompany(companyId);
            request.WaybillApplyRequest = "{\"cp_code\":\"" + logisticsCompany + "\"}";

            Top.Api.Response.WlbWaybillISearchResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.WlbWaybillISearch(request, shopId);
            if (null == response) return null;

            List<WaybillApplySubscriptionInfo> waybillAplS = response.Subscribtions;

            return waybillAplS;
        }

        /// <summary>
        /// 获取订单打印需要的基本信息
        /// </summary>
        /// <param name="order"></param>
        /// <param name="shopID"></param>
        /// <param name="ordercodes"></param>
        /// <param name="isFenxiao"> </param>
        /// <returns></returns>
        public OrderParasViewEntity GetOrderParas(Bill_order order, int shopID, string ordercodes, bool isFenxiao)
        {
            //城市
            string city = string.Empty;
            //省、自治区
            string province = string.Empty;
            //镇
            string area = string.Empty;
            //物流公司配置的商家代码 固定为：1688
            string sourceFrom = string.Empty;
            //收件人手机号码（固话，如果\\没有手机就传座机）
            string consigneePhone = string.Empty;
            //寄件人手机号码（固话，如果\\没有手机就传座机）
            string sendPhone = string.Empty;
            //面单所含订单的订单编号
            string codes = string.Empty;
            //物品名称
            string itemName = string.Empty;
            //物流公司Code
            string cpCode = string.Empty;
            //产品类型编码
            string producttype = string.Empty;
            //真实确认订单人ID
            string userId = string.Empty;
            //寄件人名称(店铺名称)
            string sellShopName = string.Empty;
            // Shop, district and delivery address are loaded only when order is not null; with a
            // null order they and the fields derived from them stay empty.
            Sys_shop shop = null;
            Sys_sysDistrict district = null;

            //发货地址
            jalrero.OrderSaleCount.DbEntity.Bill_deliveryAddress deliveryAddress = null;
            Sys_sysDistrict parentDistrict = null;

            if (order != null)
            {
                shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                district = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                deliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);
                //判断手机号
                if (string.IsNullOrEmpty(order.Receivermobile))
                {
                    if (!string.IsNullOrEmpty(order.Receiverphone))
                    {
                        // A mobile number wins over a landline. A landline is trimmed and cut to
                        // its first 19 characters, so a 25-character number keeps its first 19.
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

                // The item name is the part of the product name before the first comma, cut to 30
                // characters, with slashes, backslashes and parentheses removed, so "Cup
                // (blue),Plate" gives "Cup blue".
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
                itemName = itemName.Replace("/", "").Replace("\\", "").Replace("(", "").Replace(")", "");
            }

            if (null != shop)
            {
                sellShopName = shop.Name;
            }

            // The receiver's district record decides the split. When its parent has Parentid 0,
            // the district is taken as the city and its Parent name as the province. Otherwise the
            // district is the area, its Parent is the city, and the parent's Parent name is the
            // province. A missing parent record leaves all three empty.
            if (null != district)
            {
                parentDistrict = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(district.Parentid);
                if (null != parentDistrict)
                {
                    if (parentDistrict.Parentid == 0)
                    {
                        city = district.District;
                        province = district.Parent;
                    }
                    else
                    {
                        city = district.Parent;
                        area = district.District;
                        province = parentDistrict.Parent;
                    }
                }
            }
            else if (null != order)
            {
                // Without a district record, the receiver district text is split on single spaces.
                // Three parts give province, city and area, two parts give province and city, and
                // any other count leaves all three empty.
                string[] address = order.Receiverdistrict.Split(' ');
                if (address.Length == 3)
                {
                    //省
                    province = address[0];
                    //城市
                    city = address[1];
                    //镇
                    area = address[2];
                }
                else if (address.Length == 2)
                {
                    //省
                    province = address[0];
                    //城市
                    city = address[1];
                }
            }
            // A fixed value, set the same way for every order.
            sourceFrom = "1688";
            if (deliveryAddress != null)
            {
                //判断手机号
                if (string.IsNullOrEmpty(deliveryAddress.Mobile))
                {
                    if (!string.IsNullOrEmpty(deliveryAddress.Telephone))
                    {
                        // The sender phone follows the same rule as the receiver's: the mobile
                        // number first, otherwise the landline trimmed and cut to 19 characters.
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

            //订单Code
            string tradeOrders = string.Empty;

            // Order codes become JSON array text, so "1,2" gives ["1","2"]; an empty input leaves
            // Codes empty.
            if (!string.IsNullOrEmpty(ordercodes))
            {
                string[] oCodes = ordercodes.Split(',');
                tradeOrders = "[";
                for (int i = 0; i < oCodes.Length; i++)
                {
                    if (i == oCodes.Length - 1)
                        tradeOrders += "\"" + oCodes[i] + "\"";
                    else
                        tradeOrders += "\"" + oCodes[i] + "\",";
                }
                tradeOrders += "]";
            }

            //从配置文件里获取物流公司Code
            cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);

            //从配置文件里获取产日类型Code
            producttype = GetProductType(order, shopID, cpCode);

            //根据店铺ID获取确认订单的人ID
            if (isFenxiao)
            {
                // Here isFenxiao chooses the user ID lookup, while CancelPrintedOrder chooses by
                // the shop's Sysid.
                userId = GetFenxiaoUserId(shopID);
            }
            else
            {
                userId = GetUserId(shopID);
            }
           

            // SellShopName is the shop's name, and DeliveryAddress is the loaded record, which
            // CheckPrint reads for the sender address and contact.
            return new OrderParasViewEntity
                       {
                           City = city,
                           Province = province,
                           Area = area,
                           SourceFrom = sourceFrom,
                           ConsigneePhone = consigneePhone,
                           SendPhone = sendPhone,
                           Codes = tradeOrders,
                           ItemName = itemName,
                           CpCode = cpCode,
                           Producttype = producttype,
                           /* real_user_id */
                           User_id = userId,
                           SellShopName = sellShopName,
                           DeliveryAddress = deliveryAddress
                       };
        }
    }
}
