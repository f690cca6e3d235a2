/*
 * Cancels an electronic waybill number for an order and undoes the local bookkeeping that went
 * with it. Cancel reads the order's logistics-count record and uses its ShopName as the name of
 * the issuing interface. CancelPrintedOrder uses that name and the user's print-type setting to
 * pick a platform or courier cancel call. Every cancel helper returns an empty string on success
 * and error text otherwise, and local changes are made only after an empty result: the number is
 * removed from the count record, cleared from every order that carries it, and a cancel record is
 * saved. The views and helper presenters are created lazily on first use; the services come in
 * through the constructor. Reprint, preview and order or split-data lookups are also offered for
 * the view.
 */
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.DzmdInfo.View;
using OBLALIA.Request.dzmd;
using OBLALIA.Response;
using OBLALIA.Response.dzmd;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class CancelLogiscticsNoPresenter : ICancelLogiscticsNoPresenter, IPresenterBase
    {
        /// <summary>
        /// Backing field for CancelLogiscticsNoView; it is public, so assigning it directly skips
        /// the lazy creation and the Presenter wiring done in the getter.
        /// </summary>
        public CancelLogiscticsNoView _cancelLogiscticsNoView;
        
        /// <summary>
        /// Backing field for LogisticsNoCountView; like the one above, it can be replaced from
        /// outside.
        /// </summary>
        public LogisticsNoCountView _logisticsNoCountView;
        private readonly ILogisticsNoCountService _logisticsNoCountService;
        private IWaybillCountService _waybillCountService;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        private ISplitRecordService _splitRecordService;
        private IOrderPrintByCaiNiaoService _orderPrintByCaiNiaoService;
        private ICNWaybillCodeGetPresenter _cnWaybillCodeGetPresenter;
        private NewMELLEDORWaybillCodeGetPresenter _newMelledorWaybillCodeGetPresenter;
        private IWjWaybillCodeGetPresenter _wjWaybillCodeGetPresenter;
        

        /// <summary>
        /// Stores the five services: the count service serves the lookups and order updates, the
        /// waybill-count service the cancel records, the print-set service reprint and preview, the
        /// split-record service split-order ids, and the CaiNiao print service split-data lookups.
        /// </summary>
        public CancelLogiscticsNoPresenter(ILogisticsNoCountService logisticsNoCountService, IWaybillCountService waybillCountService, ICaiNiaoPrintSetService caiNiaoPrintSetService, ISplitRecordService splitRecordService, IOrderPrintByCaiNiaoService orderPrintByCaiNiaoService)
        {
            this._logisticsNoCountService = logisticsNoCountService;
            this._waybillCountService = waybillCountService;
            this._caiNiaoPrintSetService = caiNiaoPrintSetService;
            this._splitRecordService = splitRecordService;
            this._orderPrintByCaiNiaoService = orderPrintByCaiNiaoService;
        }

        /// <summary>
        /// Creates the view on first access and links its Presenter back to this instance, so the
        /// dialog can call CancelLogiscticsNo; a view supplied through the setter does not get that
        /// link here.
        /// </summary>
        public CancelLogiscticsNoView CancelLogiscticsNoView
        {
            get
            {
                if (this._cancelLogiscticsNoView == null)
                {
                    this._cancelLogiscticsNoView = new CancelLogiscticsNoView();
                    this._cancelLogiscticsNoView.Presenter = this;
                }
                return this._cancelLogiscticsNoView;
            }
            set { this._cancelLogiscticsNoView = value; }
        }

        /// <summary>
        /// Created on first access without a presenter link.
        /// </summary>
        public LogisticsNoCountView LogisticsNoCountView
        {
            get
            {
                if (this._logisticsNoCountView == null)
                {
                    this._logisticsNoCountView = new LogisticsNoCountView();
                }
                return this._logisticsNoCountView;
            }
            set { this._logisticsNoCountView = value; }
        }

        /// <summary>
        /// Resolved once through ObjectGetter and cached; this presenter handles the shared-account
        /// cancel in CancelPrintedOrder.
        /// </summary>
        public ICNWaybillCodeGetPresenter CNWaybillCodeGetPresenter
        {
            get
            {
                if (_cnWaybillCodeGetPresenter == null)
                {
                    _cnWaybillCodeGetPresenter =
                        ObjectGetter.GetPresenter<ICNWaybillCodeGetPresenter>();
                }
                return _cnWaybillCodeGetPresenter;
            }
        }

        /// <summary>
        /// Built with new rather than resolved through ObjectGetter, then cached for later cancels.
        /// </summary>
        public NewMELLEDORWaybillCodeGetPresenter NewMelledorWaybillCodeGetPresenter
        {
            get
            {
                if (_newMelledorWaybillCodeGetPresenter == null)
                {
                    _newMelledorWaybillCodeGetPresenter = new NewMELLEDORWaybillCodeGetPresenter();
                }
                return _newMelledorWaybillCodeGetPresenter;
            }
        }

        /// <summary>
        /// 订单打印无界用
        /// </summary>
        public IWjWaybillCodeGetPresenter WjWaybillCodeGetPresenter
        {
            // Resolved through ObjectGetter on first use; CancelPrintedOrder uses it for the
            // unbind branch.
            get
            {
                if (_wjWaybillCodeGetPresenter == null)
                {
                    _wjWaybillCodeGetPresenter =
                        ObjectGetter.GetPresenter<IWjWaybillCodeGetPresenter>();
                }
                return _wjWaybillCodeGetPresenter;
            }
        }

        /// <summary>
        /// Loads the count record and system id into the dialog before showing it; ShowDialog is
        /// modal, so Start returns only after the dialog closes.
        /// </summary>
        public void Start(int sysId,Bill_LogisticsNoCounts count)
        {
            CancelLogiscticsNoView.InitialData(count, sysId);
            CancelLogiscticsNoView.ShowDialog();
        }

        /// <summary>
        /// 取消物流单号
        /// </summary>
        /// <param name="order"></param>
        /// <param name="logisticsNo"></param>
        /// <param name="sysId"></param>
        public void CancelLogiscticsNo(Bill_orders order,string logisticsNo,int sysId)
        {
            // An empty result means the remote cancel and the local cleanup both ran; the success
            // text also goes through ShowErrorMsg, and only on success is the dialog closed, so a
            // failure leaves it open for another try.
            string errorMsg = Cancel(order, logisticsNo, sysId);
            if (string.IsNullOrEmpty(errorMsg))
            {
                CancelLogiscticsNoView.ShowErrorMsg("取消电子面单号成功");

                CancelLogiscticsNoView.CloseView();
            }
            else
            {
                CancelLogiscticsNoView.ShowErrorMsg(errorMsg);
            }
        }
        /// <summary>
        /// Adds one cancel or operation record per waybill number, and only when counting is on for
        /// the system id.
        /// </summary>
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType)
        {
            // The key is built from the system id, e.g. sysId 3 gives "3IsOpenCount"; a missing
            // setting counts as "true", and unlike other flags here the comparison is
            // case-sensitive.
            string strSaveCount = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoCount", string.Concat(sysId, "IsOpenCount"), "true");
            if (strSaveCount == "true")
            {
                // The stored number carries a fixed prefix, so the existence check must use the
                // same prefixed value; a second call for the same number and operation type adds
                // nothing.
                bool isExist = _waybillCountService.GetWaybillCount("jalrero" + logisticsno, operationType, "");
                if (!isExist)
                {
                    Bill_waybillCount waybillcount=new Bill_waybillCount();
                    waybillcount.OrderCode = ordercode;
                    waybillcount.LogiscticsNo ="jalrero"+ logisticsno;
                    waybillcount.ShipCompanyId = logisticscompanyid;
                    waybillcount.ShipCompanyName = logisticscompany;
                    waybillcount.SysId = sysId;
                    waybillcount.OperationType = operationType;
                    // The three time fields are stored as formatted strings, not DateTime values.
                    waybillcount.OperationTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    waybillcount.SourceFrom = sourceFrom;
                    waybillcount.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    waybillcount.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    _waybillCountService.SaveWaybillCount(waybillcount);
                }
            }
        }
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="logisticsNo"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public string Cancel(Bill_orders order, string logisticsNo, int sysId)
        {
            string errorMsg = string.Empty;
            string kdName = string.Empty;
            // The record's ShopName is used as the interface name; with no record, or an empty
            // ShopName, kdName stays empty and the default platform routes are taken.
            Bill_LogisticsNoCounts logisticCount =
                        _logisticsNoCountService.GetLogisticsNoCountByOrderCode(sysId,order.Ordercode);
            if (logisticCount != null)
            {
                kdName = logisticCount.ShopName;
            }
            // The remote cancel runs first; if it returns any text, the count record, the orders
            // and the cancel statistics are all left unchanged.
            string cancelErrorMsg = CancelPrintedOrder(order, logisticsNo, kdName);
            if (string.IsNullOrEmpty(cancelErrorMsg))
            {
                if (logisticCount != null)
                {
                    string logiNo = string.Empty;
                    // Removes the cancelled number's text, e.g. "A1,B2,C3" without "B2" becomes
                    // "A1,,C3".
                    logisticCount.LogisticsNo = logisticCount.LogisticsNo.Replace(logisticsNo, "");
                    // With a comma left, the list is rebuilt without empty pieces, so "A1,,C3"
                    // becomes "A1,C3" and ",B2" becomes "B2"; with no comma the value is kept as
                    // is, e.g. "A1" minus "A1" is "".
                    if (logisticCount.LogisticsNo.Contains(","))
                    {
                        string[] nos = logisticCount.LogisticsNo.Split(',');
                        foreach (string no in nos)
                        {
                            if (!string.IsNullOrEmpty(no))
                            {
                                logiNo += no + ",";
                            }
                        }
                        // The loop adds a comma after each piece, and Trim drops the trailing one.
                        logisticCount.LogisticsNo = logiNo.Trim(',');
                    }

                    logisticCount.Modifytime = DateTime.Now;
                    
                    // Saved with the updated modify time, whether or not the list was rebuilt.
                    _logisticsNoCountService.InsertOrUpdateLogisticNoCount(sysId, logisticCount);
                }
                // Every order holding this number is cleared, not only the order passed in, since
                // orders that shared one waybill all refer to it.
                IList<Bill_orders> orders = GetOrdersByNo(logisticsNo, sysId);
                if (orders != null && orders.Count > 0)
                {
                    IList<Bill_orders> clearLogOrders = new List<Bill_orders>();
                    foreach (Bill_orders odr in orders)
                    {
                        // The number, the company, the package flag and the printed flag are reset
                        // so the orders can be given and printed with a new number.
                        odr.Logisticsno = "";
                        odr.Logisticscompany = "";
                        odr.IsPackage = 0;
                        odr.Islogisticsprinted = 0;
                        clearLogOrders.Add(odr);
                    }
                    _logisticsNoCountService.UpdateOrderLogisticNoByCancel(clearLogOrders,sysId);
                }
                string orderSource = string.Empty;
                
                // An empty interface name is recorded under the default Taobao CaiNiao interface
                // label; any other name is recorded as that name plus the interface suffix.
                if (string.IsNullOrEmpty(kdName))
                {
                    orderSource = "淘宝菜鸟接口";
                }
                else
                {
                    orderSource = kdName + "接口";
                }
                // Uses the passed order's company id and name; the cancel record is written only
                // on this success branch.
                SaveWaybillCountRecord(order.Ordercode, logisticsNo,order.Logisticscompanyid,order.Logisticscompany, sysId, orderSource, (int)WaybillCountOperationType.Cancel);
                return errorMsg;
            }
            else
            {
                // The remote reason gets a trailing semicolon, and the non-empty result makes
                // CancelLogiscticsNo show it instead of closing.
                errorMsg += cancelErrorMsg + ";";
            }
            return errorMsg;
        }

        /// <summary>
        /// Picks the cancel call from the interface name and the print-type setting; the result of
        /// the chosen helper is returned unchanged.
        /// </summary>
        public string CancelPrintedOrder(Bill_orders order, string wayBillCodes,string kdName)
        {
            string errorMsg=string.Empty;
            // A missing setting means "ByShop".
            string cainiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType",
                "CaiNiaoPrintTypeValue", "ByShop");
            // An empty name means the number came from the Taobao CaiNiao side: in ByShop mode the
            // shared-account presenter is used when the "1_ShareOpenValue" flag is true, otherwise
            // the shop-based cancel; ByAccount goes through the TMS discard.
            if (string.IsNullOrEmpty(kdName))
            {

                if (cainiaoPrintType == "ByShop")
                {
                    string strPrintShare = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share",
                        "1_ShareOpenValue", "false");
                    // ToLower makes the flag case-insensitive, so "True" also turns sharing on.
                    if (strPrintShare.ToLower() == "true")
                    {
                        errorMsg=CNWaybillCodeGetPresenter.CancelPrintedOrder(wayBillCodes,
                            order.Logisticscompanyid);
                    }
                    else
                    {
                        errorMsg = CancelTBLogisticsNo(order, wayBillCodes);
                    }
                }
                else if (cainiaoPrintType == "ByAccount")
                {
                    errorMsg = tmsWaybillDiscard(order, wayBillCodes);
                }
            }
            else
            {
                // A name containing one of the listed courier keywords is cut down to that
                // keyword; the checks run in order, so the first keyword found wins, and names
                // without any keyword are compared below as they stand.
                if (kdName.Contains("韵达"))
                {
                    kdName = "韵达";
                }
                else if (kdName.Contains("中通"))
                {
                    kdName = "中通";
                }
                else if (kdName.Contains("圆通"))
                {
                    kdName = "圆通";
                }
                else if (kdName.Contains("安能"))
                {
                    kdName = "安能";
                }
                else if (kdName.Contains("顺丰"))
                {
                    kdName = "顺丰";
                }
                // After that cut, two courier names go to KdWaybillCancel, the PDD name goes to
                // one of the two PDD cancels, and every name not matched by a branch ends in
                // CancelWDLogisticsNo.
                if (kdName == "中通" || kdName == "顺丰")
                {
                    errorMsg = KdWaybillCancel(order, wayBillCodes);
                }
                else if (kdName == "拼多多")
                {
                    // "ByPDD" cancels through PDD shop authorisation; any other print type uses
                    // the configured PDD account tokens instead.
                    if (cainiaoPrintType == "ByPDD")
                    {
                        errorMsg = CancelPddLogisticsNo(order, wayBillCodes);
                    }
                    else
                    {
                        errorMsg = CancelNotPddLogisticsNo(order, wayBillCodes);
                    }
                }
                else if (kdName == "抖音")
                {
                    if (cainiaoPrintType == "ByMELLEDOR")
                    {
                        // Passes the order's shop and printed shop, so that presenter can choose
                        // which authorisation cancels the number.
                        errorMsg = NewMelledorWaybillCodeGetPresenter.CancelDYWaybill(wayBillCodes, order.Logisticscompanyid,order.Shopid,order.PrintedShopId);
                    }
                }
                else if (kdName == "无界")
                {
                    // This branch hands over the whole order instead of the waybill string.
                    errorMsg = WjWaybillCodeGetPresenter.JdAlphaWaybillUnbind(order);
                }     
                else
                {
                    errorMsg = CancelWDLogisticsNo(order, wayBillCodes, kdName);
                }
            }
            return errorMsg;
        }

        /// <summary>
        /// tmsWaybillDiscard
        /// </summary>
        /// <param name="order"></param>
        /// <param name="waybillCode"></param>
        /// <returns></returns>
        public string tmsWaybillDiscard(Bill_orders order, string waybillCode)
        {
            string errorMsg = string.Empty;
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            TMSSDK.request.WaybillDiscardRequest  waybillDiscardRequest = new TMSSDK.request.WaybillDiscardRequest();
            
            // The JSON body is built by string concatenation, so cpCode and waybillCode go in
            // exactly as given.
            waybillDiscardRequest.Content =
                "{\"cpCode\":\"" + cpCode + "\",\"waybillCode\":\""+waybillCode+"\"}";
            string tmsToken = ToolServer.ConfigData.GetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", "");
            waybillDiscardRequest.LogisticProviderId = tmsToken;
            try
            {
                string orderResult = TMSSDK.TMSClient.DiscardSubmit(waybillDiscardRequest);
                if (!string.IsNullOrEmpty(orderResult))
                {
                    TMSSDK.response.WaybillDiscardResponse waybillTraceResponse =
                        TMSSDK.TMSClient.JsonStringToEntity(orderResult, typeof(TMSSDK.response.WaybillDiscardResponse)) as TMSSDK.response.WaybillDiscardResponse;
                    // A reply without Success produces an error text that includes the remote
                    // ErrorMsg.
                    if (!waybillTraceResponse.Success)
                    {
                        errorMsg = "取消电子面单："+waybillCode +"失败，原因："+waybillTraceResponse.ErrorMsg;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex.Message);
                errorMsg = "取消电子面单：" + waybillCode + "失败，原因：" + ex.Message;
            }
            return errorMsg;
        }

        /// <summary>
        /// 拼多多取消订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="wayBillCodes"></param>
        /// <returns></returns>
        public string CancelPddLogisticsNo(Bill_orders order, string wayBillCodes)
        {
            string errorMsg = string.Empty;
            // The courier code comes from the PDD mapping of the company id.
            string kdCode = PddLogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            int[] sysIds = new int[] {(int)SysId.PDD};
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(sysIds);
            PddWaybillCancelRequest cancelRequest = new PddWaybillCancelRequest();
            cancelRequest.WpCode = kdCode;
            cancelRequest.WaybillCode = wayBillCodes;
            PddWaybillCancelResponse cancelResponse = null;
            // The "26_ShareOpenValue" flag turns share mode on; the per-company key is the company
            // id plus "ShareIdValue", e.g. company 12 reads "12ShareIdValue".
            string strShareOpen = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "26_ShareOpenValue", "false");
            int ShareId = 0;
            DZMDShareInfo share = new DZMDShareInfo();
            if (strShareOpen.ToLower() == "true")
            {
                // Only a non-empty share id loads the share entry; otherwise share keeps its empty
                // default, and the later calls fall back to shop authorisation because they test
                // the same key again.
                if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString() +"ShareIdValue","")))
                {
                    ShareId =
                        Renrafen.CommonUtil.DataConvert.ToInt(
                            ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString()+ "ShareIdValue", ""));
                    share = GetResponse.GetShareById(Renrafen.CommonUtil.DataConvert.ToInt(ShareId), 0);
                }
            }
            // A PrintedShopId of 0 means no printing shop was recorded, so the configured choice
            // shop is tried first and the PDD shops after it; a non-zero id is used alone.
            if (order.PrintedShopId == 0)
            {
                string strChoice = ToolServer.ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", "");
                // "0" and empty both mean no choice shop is configured, which sends control
                // straight to the loop over all PDD shops.
                if (!string.IsNullOrEmpty(strChoice) && strChoice != "0")
                {
                    if (strShareOpen.ToLower() == "true")
                    {
                        if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString()+"ShareIdValue", "")))
                        {
                            cancelResponse = ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, share.Token, share.ReflushToken, true);                          
                        }
                        else
                        {
                            cancelResponse =
                                ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, Renrafen.CommonUtil.DataConvert.ToInt(strChoice));                           
                        }
                    }
                    else
                    {
                        cancelResponse =
                            ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, Renrafen.CommonUtil.DataConvert.ToInt(strChoice));
                    }
                   
                    // The fallback loop runs only when the choice shop returned an error response;
                    // a null response skips it and is reported as a failure below.
                    if (cancelResponse!=null&&
                        cancelResponse.errorResponse != null)
                    {
                     
                        // In share mode with a share id, each pass repeats the same token call,
                        // since the shop is not part of that call.
                        foreach (Sys_shop shop in shops)
                        {
                            if (strShareOpen.ToLower() == "true")
                            {
                                if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString() + "ShareIdValue", "")))
                                {
                                    cancelResponse = ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, share.Token, share.ReflushToken, true);                          
                                }
                                else
                                {
                                    cancelResponse =
                                        ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, shop.Id);
                                   
                                }
                            }
                            else
                            {
                                cancelResponse =
                                    ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, shop.Id);
                            }
                           
                            // The loop stops at the first response without an error; otherwise the
                            // last shop's response is the one judged below.
                            if (cancelResponse != null && cancelResponse.errorResponse == null)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (shops != null && shops.Count > 0)
                    {
                        foreach (Sys_shop shop in shops)
                        {
                            if (strShareOpen.ToLower() == "true")
                            {
                                if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString() + "ShareIdValue", "")))
                                {
                                    cancelResponse = ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, share.Token, share.ReflushToken,true);     
                                }
                                else
                                {
                                    cancelResponse =
                                        ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, shop.Id);
                                }
                            }
                            else
                            {
                                cancelResponse =
                                    ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, shop.Id);
                            }
                           
                            if (cancelResponse != null && cancelResponse.errorResponse == null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                if (strShareOpen.ToLower() == "true")
                {
                    if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString() + "ShareIdValue", "")))
                    {
                        cancelResponse = ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, share.Token, share.ReflushToken ,true);                     
                    }
                    else
                    {
                        cancelResponse =
                          ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, order.PrintedShopId);
                      
                    }
                }
                else
                {
                    cancelResponse =
                        ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, order.PrintedShopId);
                }               
            }
            // A null response gives the generic failure text; an error response adds the remote
            // error_msg.
            if (cancelResponse != null)
            {
                if (cancelResponse.errorResponse != null)
                {
                    errorMsg = "取消电子面单：" + wayBillCodes + "失败，原因：" +
                                               cancelResponse.errorResponse.error_msg;

                }
                else
                {
                     Log.WriteLog("取消拼多多电子面单号成功! cpCode:" +
                                               kdCode + "wayBillCodes:" + wayBillCodes);
                }
            }
            else
            {
                errorMsg = "取消电子面单：" + wayBillCodes + "失败";
            }
            // After a successful cancel in share mode, the share id, the waybill code and the
            // current time are uploaded as one recovery item in a concatenated JSON string.
            if (strShareOpen.ToLower() == "true" && string.IsNullOrEmpty(errorMsg))
            {
                if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", order.Logisticscompanyid.ToString()+"ShareIdValue", "")))
                {
                    // ShareId stays 0 when no share id was configured, but this block only runs
                    // when that key is non-empty.
                    string text = "{\"ShareId\":\"" + ShareId.ToString() +
                                  "\",\"SharePrintList\":[{\"Code\":\"" + wayBillCodes +
                                  "\",\"RecoverTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                  "\"}]}";
                    GetResponse.RecoverUpload(text);
                }
            }
            return errorMsg;

        }

        /// <summary>
        /// 非拼多多取消订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="wayBillCodes"></param>
        /// <returns></returns>
        public string CancelNotPddLogisticsNo(Bill_orders order, string wayBillCodes)
        {
            string errorMsg = string.Empty;
            string kdCode = PddLogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);

            string pddAccountToken = ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "");
            string pddAccountRefreshToken = ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "refreshToken", "");
            PddWaybillCancelRequest cancelRequest = new PddWaybillCancelRequest();
            cancelRequest.WpCode = kdCode;
            cancelRequest.WaybillCode = wayBillCodes;
            PddWaybillCancelResponse cancelResponse = null;
            // Both tokens default to empty strings when they are not configured and are passed on
            // as they are.
            cancelResponse =ToolServer.PDD.NewOrder.PddWaybillCancel(cancelRequest, pddAccountToken,pddAccountRefreshToken);
         
            if (cancelResponse != null)
            {
                if (cancelResponse.errorResponse != null)
                {
                    errorMsg = "取消电子面单：" + wayBillCodes + "失败，原因：" +
                                               cancelResponse.errorResponse.error_msg;

                }
                else
                {
                     Log.WriteLog("取消非拼电子面单号成功! cpCode:" +
                                               kdCode + "wayBillCodes:" + wayBillCodes);
                }
            }
            else
            {
                errorMsg = "取消电子面单：" + wayBillCodes + "失败";
            }
            return errorMsg;

        }

        /// <summary>
        /// 取消淘宝订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="wayBillCodes"></param>
        /// <returns></returns>
        public string CancelTBLogisticsNo(Bill_orders order, string wayBillCodes)
        {
            string errorMsg = string.Empty;
            string kdCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            // The company's courier code is converted again by GetCPCode before it goes into the
            // request.
            kdCode = PrintCommonService.GetCPCode(kdCode);
            bool success = false;
            int[] sysIds = new int[] { (int)SysId.TaoBao };
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(sysIds);
            CainiaoWaybillIiCancelRequest request = new CainiaoWaybillIiCancelRequest();
            request.CpCode = kdCode;
            request.WaybillCode = wayBillCodes;
            CainiaoWaybillIiCancelResponse response = null;
            if (order.PrintedShopId ==0)
            {
                
                string strChoice = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
                if (!string.IsNullOrEmpty(strChoice) && strChoice != "0")
                {
                    response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiCancel(request, Renrafen.CommonUtil.DataConvert.ToInt(strChoice));
                    // The loop starts only when the choice shop answered with CancelResult false;
                    // a null response skips it.
                    if (response != null && !response.CancelResult)
                    {
                        foreach (Sys_shop shop in shops)
                        {
                            response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiCancel(request, shop.Id);
                            if (response != null && response.CancelResult)
                            {
                                success = true;
                            }
                            // success is set on the first response with CancelResult true and
                            // stops the loop; if no shop succeeds, the last shop's response is
                            // judged below.
                            if (success)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (shops != null && shops.Count > 0)
                    {
                        foreach (Sys_shop shop in shops)
                        {
                            response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiCancel(request, shop.Id);
                            if (response != null && response.CancelResult)
                            {
                                success = true;
                            }
                            if (success)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiCancel(request, order.PrintedShopId);      
            }
            if (response != null)
            {
                // CancelResult false gives the remote SubErrMsg; a null response gives the generic
                // failure text.
                if (!response.CancelResult)
                {
                    errorMsg = "取消电子面单：" + wayBillCodes + "失败，原因：" +
                                               response.SubErrMsg;

                }
                else
                {
                    Log.WriteLog("取消淘宝电子面单号成功! cpCode:" +
                                               kdCode + "wayBillCodes:" + wayBillCodes);
                }
            }
            else
            {
                errorMsg = "取消电子面单：" + wayBillCodes + "失败";
            }
            return errorMsg;

        }

        /// <summary>
        /// 取消韵达,圆通，中通，安能，百世供应链电子面单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="wayBillCodes"></param>
        /// <param name="kdName"></param>
        /// <returns></returns>
        public string CancelWDLogisticsNo(Bill_orders order, string wayBillCodes, string kdName)
        {
            string errorMsg = string.Empty;
            string strReturn;
            string accountName = string.Empty;
            string password = string.Empty;
            string accountCode = string.Empty;
            // GetAccount returns "name/password", or "name/password/code" for one courier, e.g.
            // "acc/pwd/C01" gives accountCode "C01"; an unknown name gives "/", which splits into
            // two empty strings.
            string account = GetAccount(kdName);
            if (!string.IsNullOrEmpty(account))
            {
                string[] accounts = account.Split('/');
                if (accounts.Length > 0)
                {
                    accountName = accounts[0];
                    password = accounts[1];
                    if (accounts.Length == 3)
                    {
                        accountCode = accounts[2];
                    }
                }
            }
            string orderId = string.Empty;
            // IsPackage 1 marks a split order, whose remote order id is the order code plus "E000"
            // plus the print index, e.g. "A100" with index 2 gives "A100E0002"; with no split
            // record the index is 0.
            if (order.IsPackage == 1)
            {
                int printIndex = 0;
                Bill_SplitRecord splitRecord = _splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "WD");
                if (splitRecord != null)
                {
                    printIndex = splitRecord.PrintIndex;
                }
                orderId = order.Ordercode + "E000" + printIndex;
            }
            else
            {
                orderId = order.Ordercode;
            }
            strReturn = string.Empty;
            // Each branch sends the cancel and appends the remote reason only when the reply
            // parses and reports failure; a reply that parses to null leaves errorMsg empty.
            if (kdName == "圆通")
            {
                strReturn = OBTEVO.InterfaceAPI.MailNoCancel(accountName,password , wayBillCodes, orderId);
                OBTEVO.CancelResponse cancel =
                        OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.CancelResponse), strReturn) as
                        OBTEVO.CancelResponse;
                if (cancel != null && cancel.success == "false")
                {
                    errorMsg += cancel.reason;
                }
            }
            else if (kdName == "中通")
            {
                ZTOSDK.CancelEntity cancelEntity=new ZTOSDK.CancelEntity();
                cancelEntity.id = orderId;
                cancelEntity.remark = "";
                // This cancel is keyed by the order id alone; the waybill number is not sent.
                strReturn = ZTOSDK.PostDateFunc.OrderCancel(accountName, password, cancelEntity);
                ZTOSDK.ResponseEntity response = ZTOSDK.JsonClassDic.JsonStringToEntity(strReturn,typeof(ZTOSDK.ResponseEntity)) as
                        ZTOSDK.ResponseEntity;
                if (response != null && response.Result =="false")
                {
                    errorMsg += response.Remark;
                }
            }
            else if (kdName == "安能")
            {
                ANSDK.CancelRequestVO request = new ANSDK.CancelRequestVO();
                request.ewbNo = wayBillCodes;
                // This cancel sends only the waybill number, without account or order id.
                string strData = ANSDK.PostDateFunc.CancelSubmit(request);
                ANSDK.CancelResponseVO respomse = ANSDK.PostDateFunc.JsonStringToEntity(strData, typeof (ANSDK.CancelResponseVO)) as ANSDK.CancelResponseVO;
                if (respomse != null && respomse.result==false)
                {
                    errorMsg = respomse.resultInfo;
                }
            }
            else if (kdName == "百世供应链")
            {
                tmsCancelOrder.TmsCancelOrderReq request = new tmsCancelOrder.TmsCancelOrderReq();
                Base.Client client = new Base.Client("http://183.129.172.49/o2o/api/process", accountName, password);
                // This is the only branch that needs the third account part, taken from the
                // customer code setting.
                request.customerCode = accountCode;
                request.orderCode = orderId;
                tmsCancelOrder.TmsCancelOrderRsp response = client.execute<tmsCancelOrder.TmsCancelOrderRsp>(request);
                if (response != null && response.result == false)
                {
                    errorMsg += response.errorDescription;
                }
            }
            else if (kdName == "韵达")
            {
                YunDaSDK.Orders jk = new YunDaSDK.Orders();
                List<YunDaSDK.Order> list = new List<YunDaSDK.Order>();
                YunDaSDK.Order item = new YunDaSDK.Order();
                item.order_serial_no = orderId;
                item.mailno = wayBillCodes;
                list.Add(item);
                jk.order = list;
                // A one-item order list is serialized to XML and sent with the account as partner
                // id.
                strReturn = YunDaSDK.InterfaceAPI.CancelOrder(new YunDaSDK.RequestVO() { partnerid = accountName, password = password, version = "1.0", request = "cancel_order", xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), jk) });

                YunDaSDK.ResponseData respomseData = (YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), strReturn) as YunDaSDK.ResponseVO).responseData;
                // A status of "0" counts as failure and appends the remote msg.
                if (respomseData.status=="0")
                {  
                    errorMsg += respomseData.msg;
                }
            }
            return errorMsg;
        }

        #region  取消快递鸟订单

        /// <summary>
        /// 面单取消
        /// </summary>
        /// <returns></returns>
        public string KdWaybillCancel(Bill_orders bill_order,string wayBillCodes)
        {
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(bill_order.Logisticscompanyid);
            // shipCode keeps the full courier code for the request, while cpCode is shortened only
            // to look up the account, e.g. "ZTO" is sent as ShipperCode and "zt" selects the
            // "ztAccount" keys.
            string shipCode = cpCode;
            cpCode = GetKdCode(cpCode);
            KdAccountEntity kdAccount = GetKdnAccount(cpCode);
            string orderId = string.Empty;
            string errorMsg = string.Empty;
            // Builds the order id the same way as CancelWDLogisticsNo, so split orders use the
            // code plus "E000" plus the print index.
            if (bill_order.IsPackage == 1)
            {
                int printIndex = 0;
                Bill_SplitRecord splitRecord = _splitRecordService.GetSplitRecord(bill_order.Ordercode, bill_order.Logisticsno, "WD");
                if (splitRecord != null)
                {
                    printIndex = splitRecord.PrintIndex;
                }
                orderId = bill_order.Ordercode + "E000" + printIndex;
            }
            else
            {
                orderId = bill_order.Ordercode;
            }

            KdSDK.request.KdWaybillCancelRequest request=new KdSDK.request.KdWaybillCancelRequest();
            // The request JSON is concatenated and carries the account name and password.
            request.Data = "{\"ShipperCode\":\"" + shipCode + "\",\"OrderCode\":\"" + orderId +
                           "\",\"ExpNo\":\"" + wayBillCodes + "\",\"CustomerName\":\"" +
                           kdAccount.Name + "\",\"CustomerPwd\":\"" +
                           kdAccount.Pwd + "\"}";
            // A copy without the credentials, used only in the failure log lines.
            string logData = "{\"ShipperCode\":\"" + shipCode + "\",\"OrderCode\":\"" + orderId +
                             "\",\"ExpNo\":\"" + wayBillCodes + "\"}";
            KD.Api.KdClient client =
                new KD.Api.KdClient(
                    "http://api.kdniao.cc/api/eorderservice",
                    "json");                                    
            KdSDK.response.KdWaybillCancelResponse response = client.Execute(request);
            if (response != null)
            {
                // On failure both the parameters and the remote Reason are logged, and the Reason
                // becomes the error text; a null response logs only the parameters.
                if (!response.Success)
                {
                    Log.WriteLog("取消快递鸟接口报错，参数：" + logData);
                    Log.WriteLog("取消快递鸟接口报错，错误原因：" + response.Reason);
                    errorMsg = response.Reason;
                }
            }
            else
            {
                Log.WriteLog("取消快递鸟接口报错，参数：" + logData);
                errorMsg = "取消电子面单：" + wayBillCodes + "失败";
            }
            return errorMsg;
        }

        /// <summary>
        /// 取用户查询需要物流名称缩写。
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetKdCode(string cpCode)
        {
            if (cpCode== "YTO")
            {
                cpCode = "yt";
            }
            else if (cpCode== "ZTO")
            {
                cpCode = "zt";
            }
            else if (cpCode== "YUNDA")
            {
                cpCode = "yd";
            }
            else if (cpCode == "AN")
            {
                cpCode = "an";
            }
            
            return cpCode;
        }


        /// <summary>
        /// 获取快递鸟打印账号
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public KdAccountEntity GetKdnAccount(string cpCode)
        {
            string name = string.Empty;
            string password = string.Empty;
            string sendSite = string.Empty;
            string monthCode = string.Empty;
            // The missing-value default here is "0", so an unset slot falls into the first branch.
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", cpCode+"Account", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", cpCode + "Account", "0") == "0")
            {
                name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Account", "");
                password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Password", "");
                sendSite = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "SendSite", "");
                monthCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "MonthCode", "");
            }
            else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", cpCode + "Account", "") == "2")
            {
                name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Account02", "");
                password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Password02", "");
                sendSite = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "SendSite02", "");
                monthCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "MonthCode02", "");
            }
            else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", cpCode + "Account", "") == "3")
            {
                name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Account03", "");
                password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Password03", "");
                sendSite = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "SendSite03", "");
                monthCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "MonthCode03", "");
            }
            KdAccountEntity kdAccount = new KdAccountEntity();
            kdAccount.Name = name;
            kdAccount.Pwd = password;
            kdAccount.SendSite = sendSite;
            kdAccount.MonthCode = monthCode;
            return kdAccount;
        }

        #endregion

        /// <summary>
        /// 获取取消物流单号账号
        /// </summary>
        /// <param name="kdName"></param>
        /// <returns></returns>
        public string GetAccount(string kdName)
        {
            string appKey = string.Empty;
            string password = string.Empty;
            string accountCode = string.Empty;
            if (kdName == "圆通")
            {
                // "0" or "1" read the base keys; any other slot is left-padded to two digits, e.g.
                // "2" reads "ytAccount02", and an unset slot (default "") pads to "00".
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "0")
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
                }
                else
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "中通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "0")
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
                }
                else
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "申通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "0")
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
                }
                else
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "韵达")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "0")
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
                }
                else
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "安能")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "0")
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword", "");
                }
                else
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世")
            {
                // For this name and the next, the missing-value default is "0", so an unset slot
                // reads the base keys rather than the "00" ones.
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    accountCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");
                }
                else
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    accountCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世供应链")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "0")
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount", "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword", "");
                    accountCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode", "");
                }
                else
                {
                    appKey = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    password = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    accountCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                }
            }
           
            // Only this name gets the customer code as a third part, which CancelWDLogisticsNo
            // reads as accounts[2].
            if (kdName== "百世供应链")
            {
                return appKey + "/" + password + "/" + accountCode;
            }
            return appKey + "/" + password;
        }

        /// <summary>
        /// Returns the seller user id for a shop, cached in config under "user_id_" plus the shop
        /// id.
        /// </summary>
        public string GetUserId(int shopID)
        {
            string accountCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "user_id_"+shopID, "");
            // On an empty cache the Taobao seller API is asked for user_id, and the answer is
            // stored so later calls read config instead; an API error is logged and an empty id is
            // returned.
            if (string.IsNullOrEmpty(accountCode))
            {
                UserSellerGetRequest req=new UserSellerGetRequest();
                req.Fields = "user_id";
                UserSellerGetResponse response = ToolServer.Taobao.UserSellerGet(req, shopID);
                if (response != null)
                {
                    if (!string.IsNullOrEmpty(response.ErrMsg))
                    {
                        Log.WriteLog("获取卖家用户信息错误：" + response.ErrMsg);
                    }
                    else
                    {
                        accountCode = response.User.UserId.ToString();
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, accountCode);
                    }
                }
            }
            return accountCode;
        }

        public Bill_orders GetOrder(string orderCode,int sysId)
        {
            return _logisticsNoCountService.GetOrderByOrderCode(sysId, orderCode);
        }

        public IList<Bill_orders> GetOrdersByNo(string logisticsNo, int sysId)
        {
            return _logisticsNoCountService.GetOrderByLogisticNo(sysId, logisticsNo);
        }

        /// <summary>
        /// Reprints one order by wrapping it in a one-entry dictionary under the key "1" and
        /// calling the print-set service with true.
        /// </summary>
        public void RepeatPrint(Bill_orders order, int sysId)
        {
            string errorMsg = string.Empty;
            Dictionary<string, IList<Bill_orders>> accountList = new Dictionary<string, IList<Bill_orders>>();
            IList<Bill_orders> orders = new List<Bill_orders>();
            orders.Add(order);
            accountList.Add("1",orders);
            // errorMsg is passed by ref but not read afterwards, so print errors do not reach the
            // caller here.
            _caiNiaoPrintSetService.CaiNiaoPrintNew(accountList, true,order.Logisticsprinter,sysId,ref errorMsg);
        }

        /// <summary>
        /// Same wrapping as RepeatPrint, but calls the service with false for preview instead of
        /// print.
        /// </summary>
        public void RepeatView(Bill_orders order, int sysId)
        {
            string errorMsg = string.Empty;
            Dictionary<string, IList<Bill_orders>> accountList = new Dictionary<string, IList<Bill_orders>>();
            IList<Bill_orders> orders = new List<Bill_orders>();
            orders.Add(order);
            accountList.Add("1", orders);
            _caiNiaoPrintSetService.CaiNiaoPrintNew(accountList, false,order.Logisticsprinter,sysId,ref errorMsg);
        }

        /// <summary>
        /// Passes the number straight to the CaiNiao print service and returns its split-data
        /// record.
        /// </summary>
        public Bill_SplitEncryptedDatas GetSplitEncryptedData(string logiscticsNo)
        {
            return _orderPrintByCaiNiaoService.GetSplitEncryptedData(logiscticsNo);
        }
    }
}
