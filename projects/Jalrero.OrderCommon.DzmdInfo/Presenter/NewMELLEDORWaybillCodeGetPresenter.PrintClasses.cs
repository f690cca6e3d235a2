/*
 * Supplies the MELLEDOR-specific steps that the shared get-and-print base classes call.
 * MELLEDORPrint holds the batch, which maps each print-group key to its orders, along with its
 * default settings and the overrides the base drives. GetWaybillNumber sends the prepared
 * create-order request and returns the groups to print. Setprinter and AppendPrintData produce the
 * JSON commands for the print component. CallbackOnMessage passes each component reply to the
 * presenter's onCNMessage or onDYMessage. MELLEDORWaybilliiGetAndPrint wraps a MELLEDORPrint and
 * changes only how a socket reply is recognised. Request, response and print data move between
 * these overrides and the presenter's hooks through WaybyIIGetParameter and PrintDataParameter.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using CommonUtil = Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class NewMELLEDORWaybillCodeGetPresenter
    {
        /// <summary>
        /// Takes the configured MELLEDORPrint and hands it to the base class. It inherits the hook
        /// lists that MELLEDORWaybillPrint fills before calling Start.
        /// </summary>
        public class MELLEDORWaybilliiGetAndPrint : BaseWaybilliiGetAndPrint
        {
            public MELLEDORWaybilliiGetAndPrint(IWaybilliiGetAndPrint waybilliiGetAndPrint) : base(waybilliiGetAndPrint) { }

            /// <summary>
            /// Start and SavePrintTimeAndPage add nothing to the base behaviour. They only call
            /// through to the base.
            /// </summary>
            public override void Start()
            {
                base.Start();
            }
            public override List<Dictionary<string, List<Bill_orders>>> SavePrintTimeAndPage(List<Dictionary<string, List<Bill_orders>>> source)
            {
                return base.SavePrintTimeAndPage(source);
            }

            /// <summary>
            /// A null or empty reply counts as no match. Otherwise the result is true only when the
            /// reply contains this exact literal: an object with empty cmd and requestID and the
            /// status unsupported. A reply with different spacing between the JSON tokens does not
            /// match.
            /// </summary>
            public override bool SocketTryPrint(string message)
            {
                if (string.IsNullOrEmpty(message))
                {
                    return false;
                }
                return message.Contains("{\"cmd\":\"\",\"requestID\":\"\",\"status\":\"unsupported\"}");
            }
        }

        /// <summary>
        /// 抖音电子面单请求处理
        /// </summary>
        public class MELLEDORPrint : BaseIWaybilliiGetAndPrint
        {
            /// <summary>
            /// 初始化取号打印参数
            /// </summary>
            /// <returns></returns>
            public void Init()
            {
                // DYZJ is only a default. MELLEDORWaybillPrint assigns the tool the user chose after
                // Init.
                PrintToolEnum = PrintToolEnum.DYZJ;
                // BatchWaybyiiget and DocumentCount both start at 20, and only DocumentCount can
                // be changed by the setting read below. IsRun starts true; CallbackOnMessage later
                // sets it from the reply handlers. Socket7 is the socket channel value passed to
                // the base.
                BatchWaybyiiget = 20;
                DocumentCount = 20;
                IsRun = true;
                IsWayByIIGet = true;
                socketenum = SocketEnum.Socket7;
                // A non-empty DocumentNum user setting replaces the default of 20. For example, a
                // stored value of 50 gives DocumentCount 50, and an empty setting keeps 20.
                string DocumentNum = ConfigData.GetUserConfig("AppConfig", "DocumentNum", "DocumentNumValue", "");
                if (!string.IsNullOrEmpty(DocumentNum))
                {
                    DocumentCount = DataConvert.ToInt(DocumentNum);
                }
            }
            /// <summary>
            /// 设置需要打印的订单数据
            /// </summary>
            /// <returns></returns>
            public MELLEDORPrint(Dictionary<string, IList<Bill_orders>> dicBillorders)
            {
                // Copies the caller's groups into a dictionary of List values with the same keys.
                // The as cast yields null for a group whose IList is not a List<Bill_orders>, so
                // such a group is stored as null.
                Dictionary<string, List<Bill_orders>> dicPrintNoAndOrderList = new Dictionary<string, List<Bill_orders>>();
                foreach (KeyValuePair<string, IList<Bill_orders>> item in dicBillorders)
                {
                    dicPrintNoAndOrderList.Add(item.Key, item.Value as List<Bill_orders>);
                }
                // VerifyNodeAddress, GetSenderAndRecipient and the share check read this batch
                // later, through the presenter's hooks.
                DicPrintNoAndOrderList = dicPrintNoAndOrderList;
            }

            /// <summary>
            /// 获取快递的运单号
            /// </summary>
            /// <returns></returns>
            public override Dictionary<string, List<Bill_orders>> GetWaybillNumber(Dictionary<string, List<Bill_orders>> keyValuePairs)
            {
                // Maps print-group keys to the groups that go on to printing. The map starts
                // empty, so a failed call still returns the previously numbered main orders that
                // are added near the end.
                Dictionary<string, List<Bill_orders>> waybillNumbers = new Dictionary<string, List<Bill_orders>>();
                try
                {
                    string error = string.Empty;
                    // AppendAPIJson has already stored a GetParameterBeforeWaybill holding the
                    // built request. If every group was skipped while the request was built,
                    // order_infos is empty and no API call is made.
                    GetParameterBeforeWaybill waybyIIGetParameter = (WaybyIIGetParameter as GetParameterBeforeWaybill);
                    JALDATRO.Request.LogisticsNewCreateOrderRequest request = waybyIIGetParameter.Request;
                    if (request != null && request.order_infos != null && request.order_infos.Count > 0)
                    {
                        // The picking shop's settings come from OrderRelationship, looked up by
                        // the shop of the first order in the first group. VerifyNodeAddress filled
                        // that map, so the whole batch is numbered under one delivery's
                        // credentials.
                        DZMDWaybillDelivery dzmdDelivery = OrderRelationship[keyValuePairs.GetFirstValue()[0].Shopid];

                        JALDATRO.Response.LogisticsNewCreateOrderResponse response = null;
                        // Share mode and the shop checks put an authorisation token in Token. When
                        // Token is empty, the overload that takes the shop id is used instead.
                        if (!string.IsNullOrEmpty(dzmdDelivery.Token))
                        {
                            response = ToolServer.MELLEDOR.Order.LogisticsNewCreateOrder(request, dzmdDelivery.Token);
                        }
                        else
                        {
                            response = ToolServer.MELLEDOR.Order.LogisticsNewCreateOrder(request, dzmdDelivery.ShopId);
                        }

                        if (response == null || response.data == null)
                        {
                            // With no response or no data the call counts as failed. Every order
                            // code in the batch is joined for the message; for example, orders A
                            // and B give A,B once the trailing comma is trimmed.
                            string orderCodeInfo = string.Empty;
                            foreach (var item in keyValuePairs.Values)
                            {
                                foreach (var itemOrder in item)
                                {
                                    orderCodeInfo += itemOrder.Ordercode + ",";
                                }
                            }
                            error = "订单编号：" + orderCodeInfo.Trim(',') + "获取抖音电子面单号接口错误";
                            //获取不到取号信息的记录
                            if (response != null)
                            {
                                CommonUtil.Log.WriteLog("获取抖音电子面单号接口错误,返回结果为：" + response.Body);
                                // The API's own message is appended only when it says something
                                // other than success.
                                if (!string.IsNullOrEmpty(response.message) && response.message != "success")
                                {
                                    error = error + ",错误原因：" + response.message + ",";
                                }
                            }
                            // A failed call is reported to the form and does not throw, so the
                            // main-order loop below still runs.
                            SetFormTips(error);
                        }
                        else
                        {
                            //记录失败的记录
                            if (response.data.err_infos != null && response.data.err_infos.Count > 0)
                            {
                                // Per-order rejections are reported one by one. They do not stop
                                // the groups that did receive numbers.
                                foreach (JALDATRO.Response.Err_Infos item in response.data.err_infos)
                                {
                                    SetFormTips("订单编号：" + item.order_id + item.err_msg);
                                }
                            }
                            // A group is kept when any returned ebill info names one of its order
                            // codes.
                            if (response.data.ebill_infos != null && response.data.ebill_infos.Count > 0)
                            {
                                foreach (var key in keyValuePairs.Keys)
                                {
                                    List<Bill_orders> billorders = keyValuePairs[key];
                                    //取的物理单号就会有多个，去除多余信息
                                    foreach (JALDATRO.Response.Ebill_Infos info in response.data.ebill_infos)
                                    {
                                        if (billorders.Find(p => p.Ordercode == info.order_id) != null)
                                        {
                                            // The break adds each group once. Without it, a group
                                            // matched by several returned numbers would hit a
                                            // duplicate-key exception in Add.
                                            waybillNumbers.Add(key, billorders);
                                            break;
                                        }
                                    }

                                }
                                // Storing the response back on WaybyIIGetParameter is what lets
                                // SaveResponseToCache read the returned numbers afterwards.
                                waybyIIGetParameter.Response = response;
                                WaybyIIGetParameter = waybyIIGetParameter;
                                CommonUtil.Log.WriteLog("获取抖音电子面单号接口成功,返回结果为：" + response.Body);
                            }
                            else
                            {
                                // A response with data but no ebill infos is only logged, so no
                                // group is added from it.
                                CommonUtil.Log.WriteLog("获取抖音电子面单号接口失败,返回结果为：" + response.Body);
                            }
                        }
                    }
                    //需要打印主单的才返回
                    foreach (var key in keyValuePairs.Keys)
                    {
                        // Orders with IsPackage 1 are returned for printing whenever IsPrint is
                        // set, even when no call was made. GetLogisticsNewCreateOrderRequest skips
                        // such groups unless isGetNew is set, so this is how they still reach the
                        // printer with their existing number.
                        foreach (Bill_orders item in keyValuePairs[key])
                        {
                            if (item.IsPackage != 1 || !IsPrint)
                            {
                                continue;
                            }
                            if (waybillNumbers.ContainsKey(key))
                            {
                                // The Contains check keeps an order from being added twice when
                                // its group was already taken in by the response matching above.
                                if (!waybillNumbers[key].Contains(item))
                                {
                                    waybillNumbers[key].Add(item);
                                }
                            }
                            else
                            {
                                List<Bill_orders> billorders = new List<Bill_orders>();
                                billorders.Add(item);
                                waybillNumbers.Add(key, billorders);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the groups collected so far are still returned, after the
                    // error is logged and shown as a tip.
                    CommonUtil.Log.WriteLog("取号失败，" + ex.ToString());
                    SetFormTips("取号失败，" + ex.Message.ToString());
                }
                return waybillNumbers;
            }

            /// <summary>
            /// 组件打印方法
            /// </summary>
            /// <returns></returns>
            public override string Setprinter()
            {
                // Builds the setPrinterConfig command that is sent to the print component. On an
                // exception the error is logged and an empty string is returned.
                string printData = string.Empty;

                try
                {
                    // Paper width and height come from the PageSize chosen in
                    // MELLEDORWaybillPrint. uid is a fresh GUID that is written as the requestID.
                    int width = PageSize.GetWidth();
                    int height = PageSize.GetHeight();
                    string uid = GetGuid();

                    //菜鸟的顶部商家logo，调试时特意设置为false，否则无法想起单号
                    string cainiaoOldStatus = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoPrintLogo", "");

                    // An unset logo setting becomes the literal false, because the value is
                    // inserted unquoted as the needTopLogo JSON boolean.
                    if (string.IsNullOrEmpty(cainiaoOldStatus))
                    {
                        cainiaoOldStatus = "false";
                    }

                    // The DYZJ layout puts the offsets inside paperSize and has no needTopLogo.
                    // The other layout puts needTopLogo and both offsets directly under printer.
                    // Both pass the printer name through ConvertJsons first.
                    if (PrintToolEnum == PrintToolEnum.DYZJ)
                    {
                        printData = "{\"cmd\":\"setPrinterConfig\",\"requestID\":\"" + uid + "\",\"version\":\"1.0\",\"printer\":{\"name\":\"" + PrintCommonService.ConvertJsons(Printer) + "\",\"paperSize\":{\"width\":" + width + ",\"height\":" + height + ",\"horizontalOffset\":" + LeftOffSet + ",\"verticalOffset\":" + TopOffSet + "}}}";
                    }
                    else
                    {
                        printData = "{\"cmd\":\"setPrinterConfig\",\"requestID\":\"" + uid + "\",\"verson\":\"1.0\",\"printer\":{\"name\":\"" + PrintCommonService.ConvertJsons(Printer) + "\",\"needTopLogo\":" + cainiaoOldStatus + ",\"horizontalOffset\":" + LeftOffSet + ",\"verticalOffset\":" + TopOffSet + ",\"paperSize\":{\"width\":" + width + ", \"height\":" + height + "}}}";
                    }
                    CommonUtil.Log.WriteLog("设置打印机，用于查看错误：" + printData);
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog("设置打印机报错，" + ex.ToString());
                    SetFormTips("设置打印机报错，" + ex.Message.ToString());
                }
                return printData;
            }

            /// <summary>
            /// 组件打印方法
            /// </summary>
            /// <returns></returns>
            public override string AppendPrintData(IDictionary<int, List<Bill_orders>> keyValuePairs)
            {
                // Returns the complete print command that AppendPrintJson assembled and stored in
                // PrintDataParameter.
                GetParameterBeforePrint parameterBeforePrint = PrintDataParameter as GetParameterBeforePrint;
                return parameterBeforePrint.PrintData;
            }

            /// <summary>
            /// 组件回调方法
            /// </summary>
            /// <returns></returns>
            public override bool CallbackOnMessage(string message)
            {
                // ison stays true for tools other than CNZJ and DYZJ, because neither handler
                // runs. isrun starts true, and the handlers set it false through ref on errors and
                // failed documents.
                bool isrun = true;
                bool ison = true;
                try
                {
                    GetParameterBeforePrint parameterBeforePrint = PrintDataParameter as GetParameterBeforePrint;
                    switch (PrintToolEnum)
                    {
                        case PrintToolEnum.CNZJ:
                            ison = NewMELLEDORWaybillCodeGetPresenter.onCNMessage(message, parameterBeforePrint, SysId, ref isrun);
                            break;
                        case PrintToolEnum.DYZJ:
                            ison = NewMELLEDORWaybillCodeGetPresenter.onDYMessage(message, parameterBeforePrint, SysId, ref isrun);
                            break;
                    }
                    // The print records left in PrintSaveList are inserted only when the handler
                    // returned true and records remain. The handlers have already removed the
                    // records of documents reported as canceled or failed.
                    if (ison && parameterBeforePrint != null && parameterBeforePrint.PrintSaveList != null && parameterBeforePrint.PrintSaveList.Count > 0)
                    {
                        NewMELLEDORWaybillCodeGetPresenter.PrintInfodao.Insert(SysId, parameterBeforePrint.PrintSaveList);
                    }
                    // IsRun takes the handler's verdict after the save. An exception skips this
                    // line, so IsRun keeps its earlier value.
                    IsRun = isrun;
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog("组件回调报错，" + ex.ToString());
                    SetFormTips("组件回调报错，" + ex.Message.ToString());
                }
                return ison;
            }
        }
    }
}
