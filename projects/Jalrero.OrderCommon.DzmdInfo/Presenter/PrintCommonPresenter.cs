/*
 * Prepares data for electronic waybill printing and the uploads that follow it. It cleans text for
 * printing, copies order fields onto print records, resolves sender and receiver addresses, and
 * maps courier codes between their forms. It also turns per-courier user settings into value-added
 * service fragments for the print request. Nearly every setting is read through
 * ToolServer.ConfigData, with keys built as courier code plus a fixed suffix, and a missing key
 * yields an empty string. The two service fields and the _isContinue flag are static, so all
 * instances share them and each new instance replaces the services the others use.
 * SaveLogisticsNos queues waybill numbers, a single background thread started by UpLogisticsNos
 * drains them, and PDD order calls go through ToolServer.PDD, logging failures rather than
 * throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using OBLALIA.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.Extension;
using Newtonsoft.Json;
using System.Diagnostics;
using Trace = System.Diagnostics.Trace;


namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 电子面单打印
    /// </summary>
    public class PrintCommonPresenter : IPrintCommonPresenter, IPresenterBase
    {
        /// <summary>
        /// Static, so every new instance's constructor overwrites it for all instances.
        /// SaveWaybillCountRecord uses it both to check for an existing record and to save a new
        /// one.
        /// </summary>
        private static IWaybillCountService _waybillCountService;
        /// <summary>
        /// Static like the field above and replaced on each constructor call. It backs the express
        /// upload queue (insert, read, delete), sender addresses, waybill number counts and ship
        /// templates, including the calls made from the background upload thread.
        /// </summary>
        private static IOrderPrintByCaiNiaoService _service;
        /// <summary>
        /// Held per instance, unlike the two static services above; the constructor stores it
        /// alongside them.
        /// </summary>
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        private IKdnServiceSetPresenter _ikdnServiceSetPresenter;

        /// <summary>
        /// Resolved from ObjectGetter on first read and kept afterwards, so the setup presenter is
        /// created only when CNCheckKYMustService finds a required service missing.
        /// </summary>
        private IKdnServiceSetPresenter ikdnServiceSetPresenter
        {
            get
            {
                if (_ikdnServiceSetPresenter == null)
                {
                    _ikdnServiceSetPresenter = ObjectGetter.GetPresenter<IKdnServiceSetPresenter>();
                }
                return _ikdnServiceSetPresenter;
            }
        }

        /// <summary>
        /// Static gate for the upload thread: true means no upload thread is running.
        /// UpLogisticsNos sets it to false before starting one, and StartUpLogisticsNos sets it
        /// back in its finally block. A call made while a thread is draining therefore starts no
        /// second thread.
        /// </summary>
        private static bool _isContinue = true;

        

        /// <summary>
        /// The caller supplies the dependencies; two of them land in static fields shared by every
        /// instance.
        /// </summary>
        public PrintCommonPresenter(IWaybillCountService waybillCountService, IOrderPrintByCaiNiaoService orderPrintByCaiNiaoService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _waybillCountService = waybillCountService;
            _service = orderPrintByCaiNiaoService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
        }

        /// <summary>
        /// 订单名称转换为常用的字符
        /// </summary>
        /// <param name="strContent"></param>
        /// <returns></returns>
        public string GetConvertStr(string strContent)
        {
            // Strips characters that break printed text: double quotes, backslashes, one emoji and
            // tabs are removed, and each line feed becomes a carriage return. Example: say
            // "hi"<tab>now<LF>ok becomes say hinow<CR>ok. The input must not be null, since
            // Contains is called on it at once; most callers test IsNullOrEmpty first.
            if (strContent.Contains("\""))
            {
                strContent = strContent.Replace("\"", "");
            }
            if (strContent.Contains("\\"))
            {
                strContent = strContent.Replace("\\", "");
            }
            if (strContent.Contains("\\/"))
            {
                strContent = strContent.Replace("\\/", "");
            }
            if (strContent.Contains("\n"))
            {
                // Line feeds are replaced rather than removed, so the break is kept as a single
                // carriage return instead of joining the two lines.
                strContent = strContent.Replace("\n", "\r");
            }

            if (strContent.Contains("🙄"))
            {
                strContent = strContent.Replace("🙄", "");
            }
            if (strContent.Contains("\t"))
            {
                strContent = strContent.Replace("\t", "");
            }
            return strContent;
        }

        /// <summary>
        /// 组织订单参数(聚合)
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="order"></param>
        /// <param name="shopID"></param>
        public void GetBill(Bill_orders bill, Bill_orders order, int shopID)
        {
            // Fills the print record bill from the source order. Most fields are copied one to one
            // from order. ItemPrice and ItemNums come from bill's own Payment and Nums,
            // PrintedShopId from shopID, and MonthAccount and CardNumber from the ShipTemplate
            // user settings. Nothing is written back to order.
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;

            bill.SellShopName = order.SellShopName;

            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;

            bill.BuyerShopName = order.Buyernick; //买家

            // Taken from bill itself, not from order, so bill must already carry its own Payment
            // and Nums before this call.
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;


            // Read fresh on every call; an unset setting gives an empty string, never a value from
            // the order.
            bill.MonthAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            bill.CardNumber = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");

            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;

            bill.PrintedShopId = shopID;

            bill.IsPackage = order.IsPackage;

            bill.PrintConfig = order.PrintConfig;

            bill.ShippingBranchName = order.ShippingBranchName;
            bill.ShippingBranchCode = order.ShippingBranchCode;
            bill.CN_ShopID = order.CN_ShopID;
            bill.CN_IsJoin = order.CN_IsJoin;
            bill.CN_IsFenxiao = order.CN_IsFenxiao;
            bill.IsCaiNiaoPrint = order.IsCaiNiaoPrint;
            bill.Receiverphone = order.Receiverphone;

            bill.Receivermobile = order.Receivermobile;
            bill.EncryptedData = order.EncryptedData;
            bill.Signature = order.Signature;
            bill.ErrorMsg = order.ErrorMsg;
        }

        /// <summary>
        /// 记录打印日志
        /// </summary>
        /// <param name="order"></param>
        /// <param name="sysId"></param>
        /// <param name="sourceFrom">flag:标记打印，print:实际打印</param>
        /// <param name="operationType">0:丢失(重新打印)，1:标记打印，2:填充打印，3:打印</param>
        public void SaveWaybillCountRecord(Bill_orders order, int sysId, string sourceFrom, int operationType)
        {
            // A count row is written only when counting is on for this sysId and GetWaybillCount
            // returns false for this waybill number and operation type; otherwise the call does
            // nothing. The switch key is sysId followed by IsOpenCount, for example 12IsOpenCount
            // for sysId 12. It defaults to "true", so counting stays on until the setting holds
            // other text. Because of the &&, the service query runs only when counting is on.
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoCount", sysId + "IsOpenCount", "true") == "true"
                && !_waybillCountService.GetWaybillCount(order.Logisticsno, operationType, ""))
            {
                // The new count row carries order, courier, system and operation data for this one
                // waybill number.
                var area = new Bill_waybillCount();

                area.OrderCode = order.Ordercode;
                area.LogiscticsNo = order.Logisticsno;

                area.ShipCompanyId = order.Logisticscompanyid;
                area.ShipCompanyName = order.Logisticscompany;
                area.SysId = sysId;

                area.OperationType = operationType; //0:丢失，1:标记打印，2:填充打印，3:打印

                // Timestamps are stored as yyyy-MM-dd HH:mm:ss strings. Each comes from its own
                // DateTime.Now call, so they can differ by a second.
                area.OperationTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                area.SourceFrom = sourceFrom; //flag:标记打印，print:实际打印

                area.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                area.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                _waybillCountService.SaveWaybillCount(area);
            }
        }

        /// <summary>
        /// Queues one waybill for later upload by the background thread. Nothing is queued unless
        /// logisticCode is non-empty, the company id is positive and sysId is 26, 50 or 63. sysId
        /// 26 also marks the row as new and first triggers OrderSync. The row is then dropped if it
        /// is new and SendName is "true" in any letter case, or if the receiver phone contains '*'
        /// or is not exactly 11 characters. Every exception is logged and not rethrown, including
        /// one from a null phone or name.
        /// </summary>
        public void SaveLogisticsNos(int sysId, string logisticCode, int logisticscompanyid,
            string sendName,
            string sendPhone,
            string sendPronvice,
            string sendCity,
            string sendArea,
            string sendAddess,
            string receiveName,
            string receivePhone,
            string receivePronvice,
            string receiveCity,
            string receiveArea,
            string receiveAddess,
            string orderCode, int shopId, string postFee)
        {
            try
            {
               
                if (!string.IsNullOrEmpty(logisticCode) && logisticscompanyid > 0)
                {
                    // IsNew is decided here, before the switch, and copied onto the row below;
                    // only sysId 26 yields true.
                    bool isNew = sysId == 26;
                    // Any other sysId returns without queuing or syncing anything.
                    switch (sysId)
                    {
                        case 26:
                        case 50:
                        case 63:
                            break;
                        default:
                            return;
                    }
                    var bill_Express = new Bill_Express();
                    bill_Express.LogisticCode = logisticCode;
                    bill_Express.LogisticsCompanyId = logisticscompanyid;
                    bill_Express.SendName = sendName;
                    bill_Express.SendPhone = sendPhone;
                    bill_Express.SendProvince = sendPronvice;
                    bill_Express.SendCity = sendCity;
                    bill_Express.SendArea = sendArea;
                    bill_Express.SendAddress = sendAddess;
                    bill_Express.ReceiveName = receiveName;
                    bill_Express.ReceivePhone = receivePhone;
                    bill_Express.ReceiveProvince = receivePronvice;
                    bill_Express.ReceiveCity = receiveCity;
                    bill_Express.ReceiveArea = receiveArea;
                    bill_Express.ReceiveAddress = receiveAddess;
                    bill_Express.IsNew = isNew;
                    bill_Express.OrderCode = orderCode;
                    bill_Express.ShopId = shopId;
                    bill_Express.PostFee = postFee;
                    // The sync runs before the filters below, so a sysId 26 waybill is reported
                    // through OrderSync even when it is then not queued.
                    if (sysId == 26)
                    {
                        isNew = true;
                        OrderSync(bill_Express);
                    }
                    //升级会员不上传单号至系统
                    if (bill_Express.IsNew && bill_Express.SendName.ToLower() == "true")
                    {
                        return;
                    }
                    //过滤掉虚拟的电话号码
                    if (bill_Express.ReceivePhone.Contains("*") || bill_Express.ReceivePhone.Length != 11)
                    {
                        // Examples: a value such as 123****8901 is dropped for the asterisk, and
                        // 1234567890 is dropped for having 10 characters.
                        return;
                    }
                    // Reached only after every filter above passes; StartUpLogisticsNos later
                    // reads the stored row.
                    _service.InsertBillExpress(bill_Express);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the exception does not reach the caller.
                Log.WriteLog("保存待上传单号失败，原因：" + ex.Message);
            }
        }

        /// <summary>
        /// A thread starts only when _isContinue is true; otherwise the call returns at once. Rows
        /// inserted in the meantime are still picked up, because the running thread keeps reading
        /// batches until the queue is empty. The thread is marked as a background thread, so it
        /// does not keep the process alive.
        /// </summary>
        public void UpLogisticsNos(IDictionary<int, IDictionary<int, IList<string>>> dicLogistiCodes)
        {
            if (_isContinue)
            {
                // Cleared before the thread starts, so a later call made while this thread runs
                // finds the gate closed.
                _isContinue = false;
                var thread = new Thread(StartUpLogisticsNos);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Drains the queue in batches. Each pass reads rows with GetBillExpress, pushes each
        /// waybill through KdSDK, then deletes the ids of every non-null row it saw, whether or not
        /// the push worked. The loop ends when GetBillExpress returns null or an empty list. An
        /// error on one row is logged and the batch goes on; an error outside the row loop is
        /// logged and ends the whole run.
        /// </summary>
        private void StartUpLogisticsNos()
        {
            try
            {
               
                while (true)
                {
                    IList<Bill_Express> expressList = _service.GetBillExpress();
                    // Ids are collected before the row is handled. Rows that are skipped, fail
                    // twice or throw are therefore still deleted at the end of the batch and are
                    // not tried again.
                    IList<int> idList = new List<int>();
                    if (expressList == null || expressList.Count <= 0)
                    {
                        break;
                    }
                    foreach (var express in expressList)
                    {
                        // A null entry has no id and is left out of the delete list.
                        if (express == null) continue;
                        try
                        {
                            idList.Add(express.Id);
                            if (express.IsNew)
                            {
                                var shop = ToolServer.ShopData.GetShopById(express.ShopId);
                            }
                            //升级会员不上传单号至系统
                            if (express.IsNew && express.SendName.ToLower() == "true")
                            {
                                continue;
                            }
                            // The company id is turned into a courier name. An empty name means no
                            // push, but the row is still deleted.
                            var kdName = PddLogisticsCompanyGetter.GetLogisticsCompany(express.LogisticsCompanyId);
                            if (!string.IsNullOrEmpty(kdName))
                            {
                                // A null result counts as failure and gets exactly one more
                                // attempt; the outcome of that second attempt is not checked.
                                var kdExpressMessage = KdSDK.GetKdExpressMessage.LogisticsNoPush(kdName, express.LogisticCode, express.SendName, express.SendPhone, express.SendProvince,
                                            express.SendCity, express.SendArea, express.SendAddress, express.ReceiveName, express.ReceivePhone, express.ReceiveProvince, express.ReceiveCity, express.ReceiveArea, express.ReceiveAddress, express.IsNew);
                                //重试
                                if (kdExpressMessage == null)
                                {
                                    KdSDK.GetKdExpressMessage.LogisticsNoPush(kdName, express.LogisticCode, express.SendName, express.SendPhone, express.SendProvince,
                                            express.SendCity, express.SendArea, express.SendAddress, express.ReceiveName, express.ReceivePhone, express.ReceiveProvince, express.ReceiveCity, express.ReceiveArea, express.ReceiveAddress, express.IsNew);
                                }
                            }

                            // Runs after each row, pushed or not, so consecutive pushes are at
                            // least 50 ms apart.
                            Application.DoEvents();
                            Thread.Sleep(50);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("上传运单号失败,原因：" + ex);
                        }
                    }

                    // Deletes the batch's ids in one call before the loop reads the next batch.
                    _service.DeleteBillExpress(idList);
                }
                _isContinue = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("上传运单号出错,原因：" + ex);
            }
            finally
            {
                // The flag is reset before the thread is aborted, which lets the next
                // UpLogisticsNos call start a new thread.
                _isContinue = true;
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 拼多多快递单号同步 20180508
        /// </summary>
        /// <param name="order"></param>
        private void OrderSync(Bill_Express order)
        {
            // Reports a waybill number for an order through the PDD OrderSync call. A null row or
            // ShopId 0 ends the call at once. The courier id is converted for sysId 26; with no
            // conversion, the request goes out with an empty LogisticsId. Error responses are
            // logged and exceptions are caught and logged, so SaveLogisticsNos carries on either
            // way.
            if (order == null) return;
            if (order.ShopId == 0) return;
            OBLALIA.Request.OrderSyncRequest request = new OBLALIA.Request.OrderSyncRequest();
            var ssCode = ToolServer.BaseData.ConvertShipCompanyBySysId(order.LogisticsCompanyId, 26);

            OrderSyncResponse responese = null;
            var shippingId = string.Empty;
            if (ssCode != null)
            {
                shippingId = ssCode.Value;
            }
            try
            {
                request.LogisticsId = shippingId;
                request.WaybillNo = order.LogisticCode;
                // Every sync sends the same fixed order state; callers cannot choose it.
                request.OrderState = "1";
                request.OrderSn = order.OrderCode;
                responese = ToolServer.PDD.NewOrder.OrderSync(request, order.ShopId);
                if (responese != null && responese.OrderSyncErrorResponse != null)
                {
                    Log.WriteLog("订单编码:" + order.OrderCode + ",运单号:" + order.LogisticCode + "，同步失败,原因:" + responese.errorResponse.error_msg + ",同步时间:" + DateTime.Now);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("同步失败拼多多打印信息失败，" + ex);
            }
        }

        /// <summary>
        /// 拼多多快递在线下单20180508
        /// </summary>
        private void OnlineCreate(Bill_Express express)
        {
            // Places an online order for a waybill through the PDD API. The refund address id
            // comes from the per-shop setting, for example 8_PddRefundAddressValue for shop 8.
            // When it is empty, RefundAddressGet fills it and the setting is read again.
            // GetPddDeliveryId builds the delivery id from the sender's province, city and area. A
            // null response, or any error other than the agreement message, gets one retry;
            // exceptions inside the try block are ignored.
            if (express == null) return;
            if (express.ShopId == 0) return;
            var refundAddressId = ToolServer.ConfigData.GetUserConfig("AppConfig", "PddRefundAddress", express.ShopId + "_PddRefundAddressValue", "");
            if (string.IsNullOrEmpty(refundAddressId))
            {
                // Stores the address under the same key, which is why the setting is read again
                // right after this call.
                RefundAddressGet(express.ShopId);
                refundAddressId = ToolServer.ConfigData.GetUserConfig("AppConfig", "PddRefundAddress", express.ShopId + "_PddRefundAddressValue", "");
            }
            OBLALIA.Request.OnlineCreateRequest request = new OBLALIA.Request.OnlineCreateRequest();
            var ssCode = ToolServer.BaseData.ConvertShipCompanyBySysId(express.LogisticsCompanyId, 26);
           
            OnlineCreateResponse responese = null;
            var shippingId = string.Empty;
            if (ssCode != null)
            {
                shippingId = ssCode.Value;
            }
            // Called before the try block, so an exception from the address lookup leaves this
            // method instead of being ignored below.
            var pddDelveryId = GetPddDeliveryId(express.SendProvince, express.SendCity, express.SendArea);
            try
            {
                request.TrackingNumber = express.LogisticCode;
                request.ShippingId = shippingId;
                request.ReturnId = refundAddressId;
                request.DeliveryName = express.SendName;
                request.DeliveryPhone = express.SendPhone;
                request.DeliveryAddress = express.SendAddress;
                request.DeliveryId = pddDelveryId;
                request.OrderSn = express.OrderCode;
                responese = ToolServer.PDD.NewOrder.OnlineCreate(request, express.ShopId);
                if (responese != null)
                {
                    if (!responese.Success && responese.errorResponse != null)
                    {
                        // The error saying the online-order service agreement must be signed is
                        // not retried; instead the PddOnlineCreateValue setting is set to false.
                        if (responese.errorResponse.error_msg.Contains("需签署在线下单服务协议"))
                        {
                            Log.WriteLog("在线下单失败：需签署在线下单服务协议");
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "PddOnlineCreate", "PddOnlineCreateValue", "false");
                        }
                        else
                        {
                            // Any other error gets one more call with the same request; a second
                            // failure is only logged.
                            responese = ToolServer.PDD.NewOrder.OnlineCreate(request, express.ShopId);
                            if (responese == null || !responese.Success)
                            {
                                Log.WriteLog("订单编码:" + express.OrderCode + ",运单号:" + express.LogisticCode + "，在线下单失败,原因：" + responese.errorResponse.error_msg + ",下单时间:" + DateTime.Now);
                            }
                        }
                    }
                }
                else
                {
                    // A null first response is also retried once with the same request.
                    responese = ToolServer.PDD.NewOrder.OnlineCreate(request, express.ShopId);
                    if (responese == null || !responese.Success)
                    {
                        Log.WriteLog("订单编码:" + express.OrderCode + ",运单号:" + express.LogisticCode + "，在线下单失败,原因：" + responese.errorResponse.error_msg + ",下单时间:" + DateTime.Now);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 拼多多为确定订单售后状态判断是否能丢弃订单
        /// </summary>
        /// <param name="ordercode"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private bool AfterSaleOrderCheck(string ordercode, int shopId)
        {
            // Asks the PDD API for the status of one order and returns true when any returned
            // status equals "1". The flag is never reset, so one match among several entries is
            // enough. A null response, a missing or empty list, or an error response all give
            // false; only an error that carries a message is logged.
            var returnFlag = false;
            var request = new OBLALIA.Request.GetOrderStatusRequest();
            request.orderSNs = ordercode;
            var responese = ToolServer.PDD.NewOrder.GetOrderStatus(request, shopId);
            if (responese != null && responese.Response != null && responese.Response.OrderStatusList != null
                && responese.Response.OrderStatusList.Count > 0)
            {
                foreach (var item in responese.Response.OrderStatusList)
                {
                    if (item.Order_Status == "1")
                    {
                        returnFlag = true;
                    }
                }
            }
            else if (responese != null && responese.errorResponse != null && !string.IsNullOrEmpty(responese.errorResponse.error_msg))
            {
                Log.WriteLog("获取售后状态出错，原因：" + responese.errorResponse.error_msg);
            }
            return returnFlag;
        }
        /// <summary>
        /// 拼多多区域地址配置
        /// </summary>
        /// <param name="province"></param>
        /// <param name="city"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public string GetPddDeliveryId(string province, string city, string area)
        {
            // Turns province, city and area names into a delivery id of district codes joined by
            // underscores. It has three parts when the record found has a grandparent and two when
            // its parent is top level; an empty string means nothing matched. Names are first
            // normalized, then the city is found in district table 26, then the area is matched
            // among the city's children with ever looser rules. Finally the chosen record's code
            // and parent codes are joined. All three names must be non-null, because IndexOf and
            // Contains run on them before any emptiness check.
            int districtcode = 0;
            string deliveryId = string.Empty;//3级
            string parentId = string.Empty;//2级
            string parentId1 = string.Empty;//1级
            string deliveryCode = string.Empty;
            //直辖市的情况，特殊处理
            if (province.IndexOf("重庆") >= 0 && city.IndexOf("县") >= 0)
            {
                // A city name containing 县 under a province containing 重庆 is replaced by 重庆, so
                // the lookups below search under that city.
                city = "重庆";
            }
            if (area.IndexOf("其他区") >= 0)
            {
                // Normalizes one spelling of the catch-all area name to the spelling the lookups
                // below expect.
                area = "其它区";
            }
            //区不一致的情况
            #region 区不一致的情况
            if (city.Contains("深圳") && area.Contains("坪山"))
                area = "坪山新区";
            // These four rules, the first just above, rewrite area names under a city containing
            // 深圳 to their 新区 form so they match stored names. For example, 坪山区 becomes 坪山新区.
            if (city.Contains("深圳") && area.Contains("大鹏"))
                area = "大鹏新区";
            if (city.Contains("深圳") && area.Contains("龙华"))
                area = "龙华新区";
            if (city.Contains("深圳") && area.Contains("光明"))
                area = "光明新区";
            #endregion
            // With all three names present, the area is resolved. With only province and city, the
            // second branch below is used. Otherwise districtcode stays 0 for the final lookup.
            if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(area))
            {
                Sys_sysDistrict cityDis = null;
                // Several matches are narrowed to the first record with Levels equal to 2. If none
                // has that level, cityDis stays null and the fallback below runs.
                var newdistrict = ToolServer.BaseData.GetDistrictListByName(26, city);
                if (newdistrict != null)
                {
                    if (newdistrict.Count == 1)
                    {
                        cityDis = newdistrict[0];
                    }
                    else
                    {
                        foreach (var temp in newdistrict)
                        {
                            //市级
                            if (temp.Levels == 2)
                            {
                                cityDis = temp;
                                break;
                            }
                        }
                    }
                }
                IList<Sys_sysDistrict> districtList = null;
                if (cityDis == null)
                {
                    // Falls back to the name without "盟". This lookup may also find no city.
                    cityDis = ToolServer.BaseData.GetDistrictByName(26, city.Replace("盟", ""));
                }

                // The city's children are found by its Districtcode converted to an int. With no
                // city, districtList is null and the province branch further down runs.
                districtList = cityDis == null ? null : ToolServer.BaseData.GetDistrictByParentId(26, DataConvert.ToInt(cityDis.Districtcode));
                if (districtList != null && districtList.Count > 0)
                {
                    // Each Find relies on the service returning a List<Sys_sysDistrict>, since the
                    // as-cast gives null for any other IList. Matching goes from strict to loose:
                    // exact name, then a stored name containing area, then the same after trimming
                    // a final 区, 县 or 市, then the rename table below.
                    Sys_sysDistrict areaDis = (districtList as List<Sys_sysDistrict>).Find(p => p.District == area);
                    if (areaDis == null && area != null)
                    {
                        areaDis = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(area));
                    }
                    if (areaDis == null)
                    {
                        if (!string.IsNullOrEmpty(area))
                        {
                            // Trim example: 龙岗区 is not found, so it becomes 龙岗 and is searched as
                            // a substring. A two-character name such as 东区 is kept whole, because
                            // the length must exceed 2.
                            if (area.Substring(area.Length - 1, 1) == "区" || area.Substring(area.Length - 1, 1) == "县" || area.Substring(area.Length - 1, 1) == "市")
                            {
                                if (area.Length > 2)
                                {
                                    area = area.Substring(0, area.Length - 1);
                                }
                            }
                        }
                        if (area != null)
                        {
                            areaDis = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(area));
                        }
                    }

                    #region 新地区不一致的问题修改
                    // Last try for the area: GetNewNameDistrictDic maps city names to pairs of
                    // names. A city key matching the city by substring in either direction selects
                    // its pairs. A pair key then matches the area by substring, either directly or
                    // after 区, 县 and 市 are removed from both. On a match, the search looks for a
                    // child whose name contains that pair's value.
                    if (areaDis == null)
                    {
                        Dictionary<string, Dictionary<string, string>> newNameDic = GetNewNameDistrictDic();
                        foreach (string preCity in newNameDic.Keys)
                        {
                            if (preCity.IndexOf(city) >= 0 || city.IndexOf(preCity) >= 0)
                            {
                                Dictionary<string, string> oldAndNewNameDic = newNameDic[preCity];
                                foreach (string newName in oldAndNewNameDic.Keys)
                                {
                                    if (area.IndexOf(newName) >= 0 || newName.IndexOf(area) >= 0)
                                    {
                                        areaDis = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        // Stops at the first pair key that matches, even when Find
                                        // returns null; the outer loop then moves on to the next
                                        // city key.
                                        break;
                                    }
                                    else if (area.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(area.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                    {
                                        areaDis = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                }
                            }
                            if (areaDis != null)
                            {
                                break;
                            }
                        }
                    }
                    #endregion

                    //直辖市
                    if (areaDis != null)
                    {
                        // districtcode now holds the record's Id, not its Districtcode, which is
                        // why GetDistrictById is used at the end.
                        districtcode = areaDis.Id;
                    }
                    else
                    {
                        // With the area still unknown, the first child whose Parent contains the
                        // province name is used. The exception is a province containing 北京, 天津, 上海
                        // or 重庆; for those, the city record is looked up by name and its Id is
                        // used.
                        Sys_sysDistrict tmepDic = (districtList as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(province));
                        if (tmepDic != null && province.IndexOf("北京") < 0 &&
                            province.IndexOf("天津") < 0 &&
                            province.IndexOf("上海") < 0 &&
                            province.IndexOf("重庆") < 0)
                        {
                            districtcode = tmepDic.Id;
                        }
                        else
                        {
                            cityDis = ToolServer.BaseData.GetDistrictByName(26, city);
                            if (cityDis != null)
                            {
                                districtcode = cityDis.Id;
                            }
                        }
                    }
                }
                else
                {
                    // Reached when no city children were found. The city name is then sought among
                    // the province's children, and the first child whose name contains it is used.
                    Sys_sysDistrict proDis = ToolServer.BaseData.GetDistrictByName(26, province);
                    if (proDis != null)
                    {
                        districtList = ToolServer.BaseData.GetDistrictByParentId(26, DataConvert.ToInt(proDis.Districtcode));
                    }
                    if (districtList != null && districtList.Count > 0)
                    {
                        Sys_sysDistrict areaDis = (districtList as List<Sys_sysDistrict>).Find(p => p.District.Contains(city));
                        if (areaDis != null)
                        {
                            districtcode = areaDis.Id;
                        }
                    }
                }
            }
            else if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city))
            {
                // Province and city only: the first child of the province is taken without
                // comparing its name to the city. If the province has no children, the province's
                // own Id is used.
                Sys_sysDistrict pro = ToolServer.BaseData.GetDistrictByName(26, province);
                if (pro != null)
                {
                    IList<Sys_sysDistrict> list = ToolServer.BaseData.GetDistrictByParentId(26, DataConvert.ToInt(pro.Districtcode));
                    if (list != null && list.Count > 0)
                    {
                        pro = list[0];
                    }
                    if (pro != null)
                    {
                        districtcode = pro.Id;
                    }
                }
            }
            // Composes the result from the chosen record. Its Parentid is looked up as a district
            // code, so Parentid holds the parent's code. If the parent's Parentid is 0, the record
            // supplies the last of two parts; otherwise it supplies the last of three. Example:
            // code 311 with Parentid 310, whose Parentid is 300, gives 300_310_311. Code 310 with
            // Parentid 300, whose parent has Parentid 0, gives 300_310.
            Sys_sysDistrict dis = ToolServer.BaseData.GetDistrictById(districtcode);
            Sys_sysDistrict parentDis = null;
            if (dis != null)
            {
                parentDis = ToolServer.BaseData.GetDistrictByCode(26, dis.Parentid.ToString());
                if (parentDis != null)
                {
                    if (parentDis.Parentid == 0)
                    {
                        parentId = dis.Districtcode;
                        parentId1 = dis.Parentid.ToString();
                    }
                    else
                    {
                        deliveryId = dis.Districtcode;
                        parentId = dis.Parentid.ToString();
                        parentId1 = parentDis.Parentid.ToString();
                    }
                }
            }
            // When dis or parentDis is null, both leading parts stay empty and the method returns
            // an empty string.
            if (!string.IsNullOrEmpty(parentId1) && !string.IsNullOrEmpty(parentId) && !string.IsNullOrEmpty(deliveryId))
            {
                deliveryCode = parentId1 + "_" + parentId + "_" + deliveryId;
            }
            else if (!string.IsNullOrEmpty(parentId1) && !string.IsNullOrEmpty(parentId))
            {
                deliveryCode = parentId1 + "_" + parentId;
            }
            return deliveryCode;
        }
        /// <summary>
        /// 获取新名字的地区对应关系
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // Parses the system setting NewNameDistrict into maps from city names to name-to-name
            // pairs, used by GetPddDeliveryId. Entries are split on ';' and each must be exactly
            // key|pairs. Pairs are split on ',' and each must be exactly a:b; anything else is
            // skipped, and a repeated key keeps its last value. Example: A|x:y,p:q;B|m:n gives A →
            // {x: y, p: q} and B → {m: n}. An empty setting returns an empty dictionary.
            string newName = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> newNameDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(newName))
            {
                string[] cityNameAry = newName.Split(';');
                foreach (string temp in cityNameAry)
                {
                    string[] tempAry = temp.Split('|');
                    if (tempAry.Length == 2)
                    {
                        Dictionary<string, string> oldAndNewNameDic = new Dictionary<string, string>();
                        string[] OldandNewAry = tempAry[1].Split(',');
                        foreach (string temp1 in OldandNewAry)
                        {
                            string[] tempOldandNewAry = temp1.Split(':');
                            if (tempOldandNewAry.Length == 2)
                            {
                                oldAndNewNameDic[tempOldandNewAry[0]] = tempOldandNewAry[1];
                            }
                        }
                        newNameDic[tempAry[0]] = oldAndNewNameDic;
                    }
                }
                return newNameDic;
            }
            return newNameDic;
        }

        /// <summary>
        /// 获取拼多多地址
        /// </summary>
        private void RefundAddressGet(int shopId)
        {
            // Picks the shop's refund address and stores its id in the per-shop setting that
            // OnlineCreate reads. It takes the first entry marked IsDefault Y, or else the first
            // entry in the list. Nothing is written when the response or its list is null. An
            // empty list makes the [0] access throw, and the exception leaves this method.
            var IsDefault = false;
            var returnId = string.Empty;
            var request = new OBLALIA.Request.RefundAddressListGetRequest();
            var responese = ToolServer.PDD.NewOrder.RefundAddressListGet(request, shopId);
            if (responese != null && responese.Response != null && responese.Response.RefundAddressList != null)
            {
                foreach (var item in responese.Response.RefundAddressList)
                {
                    if (item.IsDefault == "Y")
                    {
                        IsDefault = true;
                        returnId = item.RefundAddressId;
                        break;
                    }
                }
                if (!IsDefault)
                {
                    returnId = responese.Response.RefundAddressList[0].RefundAddressId;
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddRefundAddress", shopId + "_PddRefundAddressValue", returnId);
            }

        }

        /// <summary>
        /// 快递鸟需有的快递公司预处理字符
        /// </summary>
        /// <param name="strContent"></param>
        /// <returns></returns>
        public string GetKdnConvertStr(string strContent)
        {
            // Trims the text, then removes # & + < > / % and double quotes; inner spaces are kept.
            // Example: " Rm #3/4 & 5% " becomes "Rm 34  5". Null input throws at Trim.
            strContent = strContent.Trim();
            if (strContent.Contains("#"))
            {
                strContent = strContent.Replace("#", "");
            }
            if (strContent.Contains("&"))
            {
                strContent = strContent.Replace("&", "");
            }
            if (strContent.Contains("+"))
            {
                strContent = strContent.Replace("+", "");
            }
            if (strContent.Contains("<"))
            {
                strContent = strContent.Replace("<", "");
            }
            if (strContent.Contains(">"))
            {
                strContent = strContent.Replace(">", "");
            }
            if (strContent.Contains("/"))
            {
                strContent = strContent.Replace("/", "");
            }
            if (strContent.Contains("%"))
            {
                strContent = strContent.Replace("%", "");
            }
            if (strContent.Contains("\""))
            {
                strContent = strContent.Replace("\"", "");
            }
            return strContent;
        }

        /// <summary>
        /// 获取快递鸟账号密码
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public KdAccountEntity GetKdnAccount(string cpCode)
        {
            // Reads one of three stored account sets for cpCode. The selector
            // kdDefaultInfo/cpCode+Account picks the set: missing, 0 or 1 uses the unsuffixed
            // keys, 2 uses keys ending in 02, and 3 uses keys ending in 03. Any other value leaves
            // all four fields empty. Example: cpCode ZTO with selector 2 reads ZTOAccount02,
            // ZTOPassword02, ZTOSendSite02 and ZTOMonthCode02 from kdInfo.
            string kdnAccount = string.Empty;
            string kdnPassword = string.Empty;
            string kdnSendSite = string.Empty;
            string kdnMonthCode = string.Empty;
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", cpCode + "Account", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", cpCode + "Account", "0") == "0")
            {
                kdnAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Account", "");
                kdnPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Password", "");
                kdnSendSite = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "SendSite", "");
                kdnMonthCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "MonthCode", "");
            }
            else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", cpCode + "Account", "") == "2")
            {
                kdnAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Account02", "");
                kdnPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Password02", "");
                kdnSendSite = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "SendSite02", "");
                kdnMonthCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "MonthCode02", "");
            }
            else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", cpCode + "Account", "") == "3")
            {
                kdnAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Account03", "");
                kdnPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "Password03", "");
                kdnSendSite = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "SendSite03", "");
                kdnMonthCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", cpCode + "MonthCode03", "");
            }
            return new KdAccountEntity() { Name = kdnAccount, Pwd = kdnPassword, SendSite = kdnSendSite, MonthCode = kdnMonthCode };
        }

        /// <summary>
        /// 获取快递鸟获取快递公司
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetKdnLogisticsCompany(string cpCode)
        {
            // Maps the listed codes to the codes this service expects, for example YUNDA to YD.
            // Any other code, null included, is returned unchanged.
            switch (cpCode)
            {
                case "YUNDA":
                    return "YD";
                case "POSTB":
                    return "YZPY";
                case "TTKDEX":
                    return "HHTT";
                case "DBKD":
                    return "DBL";
                case "AN":
                    return "ANE";
                case "BESTQJT":
                    return "BTWL";
                case "KY":
                    return "KYSY";
                case "ZTKY":
                    return "ZTOKY";
                default:
                    return cpCode;
            }
        }

        /// <summary>
        /// 获取本机IP
        /// </summary>
        /// <returns></returns>
        public string GetLocalIP()
        {
            Match match = new Regex(@"0.0.0.0\s+0.0.0.0\s+(\d+.\d+.\d+.\d+)\s+(\d+.\d+.\d+.\d+)").Match(RunApp("route", "print", true));
            if (match.Success) return match.Groups[2].Value;

            try
            {
                // The connection is made only to read the local endpoint and is closed straight
                // away; no data is sent.
                TcpClient tcp = new TcpClient();
                tcp.Connect("www.baidu.com", 80);
                string IP = ((IPEndPoint)tcp.Client.LocalEndPoint).Address.ToString();
                tcp.Close();
                return IP;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 启动程序
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="arguments"></param>
        /// <param name="recordLog"></param>
        /// <returns></returns>
        public string RunApp(string filename, string arguments, bool recordLog)
        {
            // Starts filename with arguments without a window and waits 100 ms, killing the
            // process if it is still running. It returns whatever the process had written to
            // standard output, decoded with Encoding.Default. On any exception it returns the
            // exception's message in place of output, so callers get text either way. With
            // recordLog, the command line and output are written to Trace.
            try
            {
                if (recordLog) Trace.WriteLine(filename + " " + arguments);
                Process proc = new Process();
                proc.StartInfo.FileName = filename;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.Arguments = arguments;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.UseShellExecute = false;
                proc.Start();
                using (StreamReader sr = new StreamReader(proc.StandardOutput.BaseStream, Encoding.Default))
                {
                    // Fixed wait: output produced after it is not captured, because a slower
                    // command is killed first.
                    Thread.Sleep(100);
                    if (!proc.HasExited)
                    {
                        proc.Kill();
                    }
                    string txt = sr.ReadToEnd();
                    sr.Close();
                    if (recordLog) Trace.WriteLine(txt);
                    return txt;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 批量处理
        /// </summary>
        /// <param name="waits"></param>
        public void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so longer lists are cut into groups
            // of 64 plus a remainder. Each group is waited on in turn, and the method returns once
            // every handle is signalled. Example: 150 handles make groups of 64, 64 and 22.
            // Exactly 64 handles form one full group with no remainder, and shorter lists are
            // waited on in a single call.
            Dictionary<int, List<EventWaitHandle>> threadDic = new Dictionary<int, List<EventWaitHandle>>();
            if ((waits.Count / 64) > 0)
            {
                //分成一个字典
                int dicIndex = waits.Count / 64;
                int mod = 0;
                for (int i = 0; i < dicIndex; i++)
                {
                    List<EventWaitHandle> tempWaits = new List<EventWaitHandle>();
                    int tempCount = 0;
                    for (int j = (i * 64); j < (i + 1) * 64; j++)
                    {
                        tempWaits.Add(waits[j]);
                        tempCount++;
                    }
                    threadDic.Add(i, tempWaits);
                }
                // mod is the size of the remainder group: 22 in the 150-handle example.
                if (waits.Count % 64 > 0)
                {
                    mod = waits.Count - dicIndex * 64;
                }
                if (mod > 0)
                {
                    List<EventWaitHandle> tempWaits = new List<EventWaitHandle>();
                    int tempCount = 0;
                    for (int j = 0; j < mod; j++)
                    {
                        tempWaits.Add(waits[dicIndex * 64 + j]);
                        tempCount++;
                    }
                    threadDic.Add(dicIndex + 1, tempWaits);
                }

                foreach (var item in threadDic)
                {
                    if (item.Value.Count > 0)
                    {
                        var collections = item.Value.ToArray();
                        EventWaitHandle.WaitAll(collections);
                    }
                }
            }
            else
            {
                var collections = waits.ToArray();
                EventWaitHandle.WaitAll(collections);
            }
        }


        public DeliveryDetail GetDeleveryDetail(int sysId, int deliveryaddressid)
        {
            // Builds the sender block for the print request from the stored delivery address; with
            // no address, every field is empty. Each text field is cleaned with GetConvertStr, and
            // empty fields stay empty. Mobile wins over telephone. A telephone whose trimmed
            // length exceeds 19 is cleaned and cut to its first 19 characters, so a 25-character
            // number keeps 19. Contact is cleaned without an emptiness check, so a null Contact
            // throws.
            Bill_delivery deliveryAddressEntity = _service.GetBillDeliveryAddress(sysId, deliveryaddressid);
            var delProvince = string.Empty;
            var delCity = string.Empty;
            var delDistrict = string.Empty;
            var delStreetaddress = string.Empty;
            var delContact = string.Empty;
            var DelLeveryPhone = string.Empty;

            if (deliveryAddressEntity != null)
            {
                delProvince = string.IsNullOrEmpty(deliveryAddressEntity.Province) ? string.Empty : GetConvertStr(deliveryAddressEntity.Province);
                delCity = string.IsNullOrEmpty(deliveryAddressEntity.City) ? string.Empty : GetConvertStr(deliveryAddressEntity.City);
                delDistrict = string.IsNullOrEmpty(deliveryAddressEntity.District) ? string.Empty : GetConvertStr(deliveryAddressEntity.District);
                delStreetaddress = string.IsNullOrEmpty(deliveryAddressEntity.Streetaddress) ? string.Empty : GetConvertStr(deliveryAddressEntity.Streetaddress);
                delContact = GetConvertStr(deliveryAddressEntity.Contact);
                if (string.IsNullOrEmpty(deliveryAddressEntity.Mobile))
                {
                    if (!string.IsNullOrEmpty(deliveryAddressEntity.Telephone))
                    {
                        if (deliveryAddressEntity.Telephone.Trim().Length > 19)
                        {
                            DelLeveryPhone = GetConvertStr(deliveryAddressEntity.Telephone).Substring(0, 19);
                        }
                        else
                        {
                            DelLeveryPhone = GetConvertStr(deliveryAddressEntity.Telephone);
                        }
                    }
                }
                else
                {
                    DelLeveryPhone = GetConvertStr(deliveryAddressEntity.Mobile);
                }
            }

            return new DeliveryDetail()
            {
                DeliveryProvince = delProvince,
                DeliveryCity = delCity,
                DeliveryDistrict = delDistrict,
                DeliveryStreetaddress = delStreetaddress,
                DeliveryContact = delContact,
                DeleveryPhone = DelLeveryPhone
            };
        }

        /// <summary>
        /// 获取订单收件人信息
        /// </summary>
        /// <param name="order"></param>
        public ReceiverDetail GetReceiverDetail(Bill_orders order, int sysId)
        {
            var orderReceiverstreetaddress = string.Empty;
            var orderReceivername = string.Empty;
            var province = string.Empty;
            var city = string.Empty;
            var area = string.Empty;
            var consigneePhone = string.Empty;
            Sys_sysDistrict parentDis = null;
            // Builds the receiver block. For sysId 59 or 0, the region comes from Receiverdistrict
            // split on spaces. For other sysIds, the district record from Receiverdistrictid is
            // used when found, and the same split otherwise. Phone rules match GetDeleveryDetail:
            // mobile first, else the telephone capped at 19 characters.
            Sys_sysDistrict dis = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (sysId == 59 || sysId == 0)
            {
                if (order != null)
                {
                    // Example: "P C A" gives province P, city C and area A, and "P C" gives only
                    // province and city. Any other part count, such as one caused by a double
                    // space, leaves all three empty.
                    String[] orderAreaAry = order.Receiverdistrict.Split(' ');
                    if (orderAreaAry.Length == 3)
                    {
                        province = GetConvertStr(orderAreaAry[0]);
                        city = GetConvertStr(orderAreaAry[1]);
                        area = GetConvertStr(orderAreaAry[2]);
                    }
                    else if (orderAreaAry.Length == 2)
                    {
                        province = GetConvertStr(orderAreaAry[0]);
                        city = GetConvertStr(orderAreaAry[1]);
                    }
                }
            }
            else
            {
                if (dis != null)
                {
                    parentDis = ToolServer.BaseData.GetDistrictById(dis.Parentid);

                    if (parentDis != null)
                    {

                        // A top-level parent (Parentid 0) means the record is a city, so its
                        // Parent is the province. Otherwise the record is an area: its Parent is
                        // the city and the parent's Parent is the province. Unlike
                        // GetPddDeliveryId, the parent is fetched by Id here.
                        if (parentDis.Parentid == 0)
                        {
                            city = GetConvertStr(dis.District);
                            province = GetConvertStr(dis.Parent);
                        }
                        else
                        {
                            city = GetConvertStr(dis.Parent);
                            area = GetConvertStr(dis.District);
                            province = GetConvertStr(parentDis.Parent);
                        }
                    }
                }
                else
                {
                    if (order != null)
                    {
                        String[] orderAreaAry = order.Receiverdistrict.Split(' ');
                        if (orderAreaAry.Length == 3)
                        {
                            province = GetConvertStr(orderAreaAry[0]);
                            city = GetConvertStr(orderAreaAry[1]);
                            area = GetConvertStr(orderAreaAry[2]);
                        }
                        else if (orderAreaAry.Length == 2)
                        {
                            province = GetConvertStr(orderAreaAry[0]);
                            city = GetConvertStr(orderAreaAry[1]);
                        }
                    }
                }
            }
            // Street and name get the same cleaning as the sender fields; empty values stay empty.
            orderReceiverstreetaddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : GetConvertStr(order.Receiverstreetaddress);
            orderReceivername = string.IsNullOrEmpty(order.Receivername) ? string.Empty : GetConvertStr(order.Receivername);
            if (string.IsNullOrEmpty(order.Receivermobile))
            {
                if (!string.IsNullOrEmpty(order.Receiverphone))
                {

                    if (order.Receiverphone.Trim().Length > 19)
                    {
                        consigneePhone = GetConvertStr(order.Receiverphone).Substring(0, 19);
                    }
                    else
                    {
                        consigneePhone = GetConvertStr(order.Receiverphone);
                    }

                }
            }
            else
            {
                consigneePhone = GetConvertStr(order.Receivermobile);
            }
            return new ReceiverDetail()
            {
                OrderReceiverstreetaddress = orderReceiverstreetaddress,
                OrderReceivername = orderReceivername,
                Province = province,
                City = city,
                Area = area,
                ConsigneePhone = consigneePhone
            };
        }

        /// <summary>
        /// 修改快递公司物流单号统计数据
        /// </summary>
        /// <param name="oldNo"></param>
        /// <param name="order"></param>
        /// <param name="sysId"></param>
        /// <param name="kdName"></param>
        public void UpdateLogisticsNoCount(string oldNo, Bill_orders order, int sysId, string kdName)
        {
            // Keeps a comma-joined history of waybill numbers per order. An existing row with an
            // empty list starts with oldNo, then the new number. A non-empty list just gets the
            // new number appended, and oldNo is ignored. A new row starts the same way, taking its
            // shop from the order and its shop name from kdName plus 网点. Example: oldNo A1 and new
            // B2 give A1,B2; a later call with new C3 gives A1,B2,C3.
            var logisticsNoCountEntity = _service.GetLogisticsNoCount(order.Ordercode, sysId);
            if (logisticsNoCountEntity != null)
            {
                if (string.IsNullOrEmpty(logisticsNoCountEntity.LogisticsNo))
                {
                    logisticsNoCountEntity.LogisticsNo = oldNo + ',' + order.Logisticsno;
                    logisticsNoCountEntity.Modifytime = DateTime.Now;
                }
                else
                {
                    logisticsNoCountEntity.LogisticsNo = logisticsNoCountEntity.LogisticsNo + ',' + order.Logisticsno;
                    logisticsNoCountEntity.Modifytime = DateTime.Now;
                }
            }
            else
            {
                logisticsNoCountEntity = new Bill_LogisticsNoCounts();
                logisticsNoCountEntity.ShopId = order.Shopid;
                logisticsNoCountEntity.ShopName = kdName + "网点";
                logisticsNoCountEntity.OrderCode = order.Ordercode;
                logisticsNoCountEntity.LogisticsNo = oldNo + ',' + order.Logisticsno;
                logisticsNoCountEntity.Modifytime = DateTime.Now;
            }
            // The same call is used for both the updated row and the newly built one.
            _service.InsertOrUpdateLogisticNoCount(logisticsNoCountEntity, sysId);
        }

        /// <summary>
        /// 国际版物流公司编码替换
        /// </summary>
        /// <param name="cpCode"></param>
        public string GetCPCode(string cpCode)
        {
            // Converts short courier codes to the longer codes used elsewhere; any other code
            // passes through unchanged. GetSSCPCode below is its exact inverse for every listed
            // code. ZTIEKY becomes ZTKY while ZTKY becomes a long code, so both directions must be
            // edited together.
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
            else if (cpCode == "ZTKY")
            {
                cpCode = "3108002701_1011";
            }
            else if (cpCode == "YC")
            {
                cpCode = "2460304407_385";
            }
            else if (cpCode == "YDKY")
            {
                cpCode = "CN7000001021040";
            }
            else if (cpCode == "YTOCND")
            {
                cpCode = "CP468398";
            }
            else if (cpCode == "ANKY")
            {
                cpCode = "CN7000001000869";
            }
            else if (cpCode == "DBKY")
            {
                cpCode = "CN7000001009020";
            }
            else if (cpCode == "YMDD")
            {
                cpCode = "2744832184_543";
            }
            else if (cpCode == "SXJD")
            {
                cpCode = "CP471906";
            }
            else if (cpCode == "ZTIEKY")
            {
                cpCode = "ZTKY";
            }
            return cpCode;
        }

        /// <summary>
        /// 获取快递公司编码根据品牌编码
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetCPCodeByBrandCode(string cpCode)
        {
            // Folds SFKY and FW into SF; every other code passes through unchanged.
            if (cpCode == "SF")
            {
                cpCode = "SF";
            }
            else if (cpCode == "SFKY")
            {
                cpCode = "SF";
            }
            else if (cpCode == "FW")
            {
                cpCode = "SF";
            }
            return cpCode;
        }
        /// <summary>
        /// 国际版物流公司编码还原
        /// </summary>
        /// <param name="cpCode"></param>
        public string GetSSCPCode(string cpCode)
        {
            // Inverse of GetCPCode. Because ZTKY maps to ZTIEKY here, a short code ZTKY passed in
            // comes back as ZTIEKY. GetService relies on this when choosing its branch.
            if (cpCode == "100004928")
            {
                cpCode = "RFD";
            }
            else if (cpCode == "5000000007756")
            {
                cpCode = "YZBK";
            }
            else if (cpCode == "2608021499_235")
            {
                cpCode = "AN";
            }
            else if (cpCode == "CN7000001003751")
            {
                cpCode = "KY";
            }
            else if (cpCode == "3108002701_1011")
            {
                cpCode = "ZTKY";
            }
            else if (cpCode == "2460304407_385")
            {
                cpCode = "YC";
            }
            else if (cpCode == "CN7000001021040")
            {
                cpCode = "YDKY";
            }
            else if (cpCode == "CP468398")
            {
                cpCode = "YTOCND";
            }
            else if (cpCode == "CN7000001000869")
            {
                cpCode = "ANKY";
            }
            else if (cpCode == "CN7000001009020")
            {
                cpCode = "DBKY";
            }
            else if (cpCode == "2744832184_543")
            {
                cpCode = "YMDD";
            }
            else if (cpCode == "CP471906")
            {
                cpCode = "SXJD";
            }
            else if (cpCode == "ZTKY")
            {
                cpCode = "ZTIEKY";
            }
            return cpCode;
        }

        /// <summary>
        /// 通过物流公司编码返回不同的模版链接
        /// </summary>
        /// <param name="cpCode"></param>
        public string GetUrl(string cpCode)
        {
            // Returns the standard template link for a courier code, or an empty string for
            // unlisted codes. Every test runs, but the codes are distinct, so at most one assigns.
            // For codes that GetCPCode converts, the table mostly holds the converted form, so
            // callers must pass that form.
            var bzUrl = string.Empty;
            if (cpCode == "YUNDA")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/401/152";
            }
            if (cpCode == "ZJS")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/901/110";
            }
            if (cpCode == "GTO")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/1101/98";
            }
            if (cpCode == "5000000007756")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/82710/15";
            }
            if (cpCode == "BESTQJT")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/84010/27";
            }
            if (cpCode == "DBKD")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/1301/92";
            }
            if (cpCode == "EMS")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/701/114";
            }
            if (cpCode == "QFKD")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/1401/110";
            }
            if (cpCode == "POSTB")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/801/120";
            }
            if (cpCode == "UC")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/1001/102";
            }
            if (cpCode == "STO")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/201/160";
            }
            if (cpCode == "EYB")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/1601/110";
            }
            if (cpCode == "CN7000001003751")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/181603";
            }
            if (cpCode == "SF")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/1501/62";
            }
            if (cpCode == "ZTO")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/301/176";
            }
            if (cpCode == "YTO")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/101/572";
            }
            if (cpCode == "TTKDEX")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/601/136";
            }
            if (cpCode == "2608021499_235")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/183119";
            }
            if (cpCode == "HTKY")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/501/130";
            }
            if (cpCode == "FAST")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/1201/98";
            }
            if (cpCode == "100004928")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/34725/40";
            }
            if (cpCode == "CP468398")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/272141/4";
            }
            if (cpCode == "CN7000001000869")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/251315/6";
            }
            if (cpCode == "CN7000001021040")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/256622/10";
            }
            if (cpCode == "SURE")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/281280/3";
            }
            if (cpCode == "3108002701_1011")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/256771/9";
            }
            if (cpCode == "CN7000001009020")
            {
                bzUrl = "http://cloudprint.cainiao.com/template/standard/250621/4";
            }
            return bzUrl;
        }

        /// <summary>
        /// 获取安装模版安装
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetbzUrl(int shopId, string cpCode)
        {
            // shopId plays no part. The link is the user's TemplateUrl setting for cpCode plus
            // NewTemplateUrl, or an empty string when unset.
            var bzUrl = string.Empty;
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "TemplateUrl", cpCode + "NewTemplateUrl", "");
        }

        /// <summary>
        /// 获取不同快递公司账号
        /// </summary>
        /// <param name="kdName"></param>
        public string GetAccount(string kdName)
        {
            // Returns account/password for the listed courier names, and
            // account/password/customerCode for the last name in the chain. Each name reads its
            // own selector the way GetKdnAccount does: missing, 0 or 1 uses the unsuffixed keys, 2
            // the 02 keys and 3 the 03 keys. An unlisted name, or a selector with any other value,
            // gives just "/". Example: the first name with selector 3 returns the ytAccount03 and
            // ytPassword03 values joined by "/".
            var companyAccount = string.Empty;
            var companyPassword = string.Empty;
            var customerCode = string.Empty;
            if (kdName == "圆通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "0") == "0")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "2")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount02", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword02", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "3")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount03", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword03", "");
                }
            }
            else if (kdName == "圆通海外G")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytgAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytgAccount", "0") == "0")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytgAccount", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytgPassword", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytgAccount", "") == "2")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytgAccount02", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytgPassword02", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytgAccount", "") == "3")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytgAccount03", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytgPassword03", "");
                }
            }
            else if (kdName == "中通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "0") == "0")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "2")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount02", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword02", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "3")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount03", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword03", "");
                }
            }
            else if (kdName == "申通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "0") == "0")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "2")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount02", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword02", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "3")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount03", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword03", "");
                }
            }
            else if (kdName == "韵达")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "0") == "0")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "2")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount02", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword02", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "3")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount03", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword03", "");
                }
            }
            else if (kdName == "安能")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "0") == "0")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "2")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount02", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword02", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "3")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount03", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword03", "");
                }
            }
            else if (kdName == "百世")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    customerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "") == "2")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount02", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword02", "");
                    customerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode02", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "") == "3")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount03", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword03", "");
                    customerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode03", "");
                }
            }
            else if (kdName == "百世供应链")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "0")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword", "");
                    customerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "") == "2")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount02", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword02", "");
                    customerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode02", "");
                }
                else if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "") == "3")
                {
                    companyAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount03", "");
                    companyPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword03", "");
                    customerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode03", "");
                }
            }
            // Only this name yields three parts, in the form a/b/c.
            if (kdName == "百世供应链")
            {
                return companyAccount + '/' + companyPassword + '/' + customerCode;
            }
            else
            {
                return companyAccount + '/' + companyPassword;
            }
        }


        /// <summary>
        /// true:一联单方式
        /// </summary>
        /// <param name="tempName"></param>
        /// <returns></returns>
        public bool CheckKY(string tempName)
        {
            // Same as the two-argument form with IsSpilt false, so the split-print setting is
            // never consulted.
            return CheckKY(tempName, false);
        }

        /// <summary>
        /// true:一联单方式
        /// </summary>
        /// <param name="tempName"></param>
        /// <returns></returns>
        public bool CheckKY(string tempName, bool IsSpilt)
        {
            // Matches by substring anywhere in the template name, so any name containing one of
            // the listed names returns true. The second test applies only when IsSpilt is set, and
            // it also needs the SFPrint/SFPrintType setting to equal GetMore. A null name throws.
            if (tempName.Contains("韵达快运") || tempName.Contains("速尔") || tempName.Contains("壹米滴答") ||
                tempName.Contains("顺心捷达") || tempName.Contains("德邦快运") || tempName.Contains("安能快运") ||
                tempName.Contains("百世快运") || tempName.Contains("中通快运") || tempName.Contains("天地华宇") ||
                tempName.Contains("中铁快运") || tempName.Contains("安能物流"))
            {
                return true;
            }

            if (IsSpilt && tempName.Contains("顺丰") && ToolServer.ConfigData.GetUserConfig("AppConfig", "SFPrint", "SFPrintType", "") == "GetMore")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 拼多多物流面单模板限制
        /// </summary>
        /// <param name="tempName"></param>
        /// <returns></returns>
        public bool CheckPddKY(string tempName)
        {
            // Same as the two-argument form with IsSpilt false.
            return CheckPddKY(tempName, false);
        }

        /// <summary>
        /// 拼多多物流面单模板限制
        /// </summary>
        /// <param name="tempName"></param>
        /// <returns></returns>
        public bool CheckPddKY(string tempName, bool IsSpilt)
        {
            // Same rules as CheckKY, but with the list used for PDD templates. The two lists
            // differ, so a name can pass one check and fail the other.
            if (tempName.Contains("百世快运") || tempName.Contains("顺丰快运") || tempName.Contains("韵达快运") ||
                tempName.Contains("天地华宇") || tempName.Contains("安能快运") || tempName.Contains("中通快运") ||
                tempName.Contains("顺心捷达") || tempName.Contains("德邦物流") || tempName.Contains("安能物流"))
            {
                return true;
            }

            if (IsSpilt && tempName.Contains("顺丰") && ToolServer.ConfigData.GetUserConfig("AppConfig", "SFPrint", "SFPrintType", "") == "GetMore")
            {
                return true;
            }
            return false;
        }

        #region

        /// <summary>
        /// 设置平台面单增值服务确认选择
        /// </summary>
        /// <param name="cpCode"></param>
        public string GetService(string cpCode, decimal price, string payAccountType, int sysId)
        {
            // Builds the logistics_services JSON fragment for a platform waybill request.
            // GetSSCPCode first turns the code back into its short form, so every settings key
            // below uses the short code. Input ZTKY therefore becomes ZTIEKY and reaches that
            // branch, while the long form reaches the ZTKY branch. All TBService settings are read
            // up front for every courier, though each branch uses only a few.
            cpCode = GetSSCPCode(cpCode);
            // Keys are the short code plus a fixed suffix in section TBService, for example
            // ZTOTBServiceSInsureValue; unset keys give empty strings.
            var cpDeliveryType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryTypeValue", "");
            var cpPayInType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServicePaymentTypeValue", "");
            var cpInsureVal = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureValue", "");
            var cpInsure = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureCheckedValue", "");
            var cpTransPortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTransPortTypeValue", "");
            var cpReceiptType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryReceiptValue", "");
            var cpProductType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceProductTypeValue", "");
            var cpHWType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceHWTypeValue", "");
            var cpBSType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceBUSINESSTypeValue", "");
            var cpCargoType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCARGOTypeValue", "");
            var cpCod = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryValue", "");
            var cpSCodVal = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSCodValue", "");
            var cpSCod = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSCodCheckedValue", "");
            var cpSVip = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSVIPCheckedValue", "");
            var cpSDelivery = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSDeliveryCheckedValue", "");
            var cpSStar = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSStarCheckedValue", "");
            var cpCod1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCodCheckedValue", "");
            var cpQj = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceZZServiceValue", "");
            var cpFs = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceReceiptValue", "");
            var cpSrv = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSReceiverPayValue", "");
            var cpSrvCk = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSReceiverPayCheckedValue", "");
            var cpCod2 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCodValue", "");
            var cpTimeDelivery = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTimeDeliveryValue", "");
            var cpCodPrice = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryPriceValue", "");
            var cpCodName = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryNameValue", "");
            var cpCodAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryAccountValue", "");
            var cpCodType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryRefundTypeValue", "");
            var cpReceiveType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceReceiverTypeValue", "");
            var wlType = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNService", cpCode + "KDNServiceValue", "");

            // Map from service name to value. AddService returns the map, so calls chain, and its
            // three-argument form is called repeatedly with the same service name and different
            // field names.
            Dictionary<string, object> dics = new Dictionary<string, object>();
            switch (cpCode)
            {
                case "SF":
                    dics.Clear();
                    // The SF options are one string of tokens joined by '_'. Only COD, IN59,
                    // TDELIVERY and INSURE add services; other tokens are ignored. For INSURE, the
                    // KDNInsure setting wins and the order price is the fallback.
                    if (!string.IsNullOrEmpty(wlType))
                    {
                        string[] serviceStr = wlType.Split('_');
                        if (serviceStr.Length > 0)
                        {
                            foreach (string str1 in serviceStr)
                            {
                                if (str1 == "COD")
                                {
                                    var POD = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNCardNo", cpCode + "KDNCardNoValue", "");
                                    dics.AddService("COD", POD);
                                }
                                else if (str1 == "IN59")
                                {
                                    dics.AddService("IN59", "");
                                }
                                else if (str1 == "TDELIVERY")
                                {
                                    var TDeliveryValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNDelivery", cpCode + "KDNDeliveryValue", "");
                                    var TDeliveryRange = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNDeliveryRange", cpCode + "KDNDeliveryRangeValue", "");
                                    dics.AddService("TDELIVERY", "value1", TDeliveryRange).AddService("TDELIVERY", "value", TDeliveryValue);
                                }
                                else if (str1 == "INSURE")
                                {
                                    var cpKDNInsureValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNInsure", cpCode + "KDNInsureValue", "");
                                    if (!string.IsNullOrEmpty(cpKDNInsureValue))
                                    {
                                        dics.AddService("INSURE", cpKDNInsureValue);
                                    }
                                    else
                                    {
                                        dics.AddService("INSURE", price);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case "SFKY":
                    dics.Clear();
                    // These three switches add a service only when their setting is exactly
                    // "true".
                    var cpTB = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceInstall", "");
                    var cpPkFee = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServicePkfee", "");
                    var cpCargoStorage = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCargoStorage", "");
                    if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                    {
                        // The insured value is the configured amount when set, else the order
                        // price, both as double. For example, an empty setting with price 120.50
                        // gives 120.5.
                        var cpKYInsureVal = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                        dics.AddService("INSURE", cpKYInsureVal);
                    }
                    if (cpTB == "true")
                    {
                        dics.AddService("IN103", "");
                    }
                    if (cpPkFee == "true")
                    {
                        dics.AddService("IN31", "");
                    }
                    if (cpCargoStorage == "true")
                    {
                        dics.AddService("CARGOSAFEKEEPING", "");
                    }
                    break;

                case "SURE":
                    #region
                    dics.Clear();
                    if (!string.IsNullOrEmpty(cpDeliveryType))
                        dics.AddService("SVC-DELIVERY-TYPE", cpDeliveryType);
                    if (!string.IsNullOrEmpty(cpPayInType))
                        dics.AddService("PAYMENT-TYPE", cpPayInType);
                    if (!string.IsNullOrEmpty(cpTransPortType))
                        dics.AddService("SVC-TRANSPORT-TYPE", cpTransPortType);
                    if (!string.IsNullOrEmpty(cpReceiptType))
                        dics.AddService("SVC-DELIVERY-RECEIPT", cpReceiptType);
                    if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                    {
                        var cpSureInsuranceVal = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                        dics.AddService("SVC-INSURE", cpSureInsuranceVal);
                    }
                    #endregion
                    break;

                // Unlike the other freight branches, ECOMMERCE is always added. The receipt
                // service is sent as SIGNED whenever the HW setting has any value at all.
                case "YDKY":
                    dics.Clear();
                    if (!string.IsNullOrEmpty(cpDeliveryType))
                        dics.AddService("SVC-YDKY-DELIVERY-TYPE", cpDeliveryType);
                    if (!string.IsNullOrEmpty(cpPayInType))
                        dics.AddService("SVC-YDKY-PAYMENT-TYPE", cpPayInType);
                    if (!string.IsNullOrEmpty(cpProductType))
                        dics.AddService("SVC-YDKY-PRODUCT-TYPE", cpProductType);
                    if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                    {
                        var cpInsureValStr = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                        dics.AddService("SVC-INSURE", cpInsureValStr);
                    }
                    if (!string.IsNullOrEmpty(cpHWType))
                        dics.AddService("SVC-YDKY-DELIVERY-RECEIPT", "SIGNED");
                    dics.AddService("SVC-YDKY-BIZ-TYPE", "ECOMMERCE");
                    break;

                case "DBKY":
                    dics.Clear();
                    if (!string.IsNullOrEmpty(cpDeliveryType))
                        dics.AddService("DELIVERY-TYPE", cpDeliveryType);
                    if (!string.IsNullOrEmpty(cpPayInType))
                        dics.AddService("PAYMENT-TYPE", cpPayInType);
                    if (!string.IsNullOrEmpty(cpTransPortType))
                        dics.AddService("TRANSPORT-TYPE", cpTransPortType);
                    if (!string.IsNullOrEmpty(cpReceiptType))
                        dics.AddService("SVC-DELIVERY-RECEIPT", cpReceiptType);
                    if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                    {
                        var cpPrice = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                        dics.AddService("SVC-INSURE", cpPrice);
                    }
                    if (!string.IsNullOrEmpty(cpCod) && cpCod == "true")
                    {
                        // Cash on delivery is sent as four fields under one service name: amount,
                        // name, account and refund type, all taken straight from settings.
                        dics.AddService("SVC-COD", "value", cpCodPrice)
                            .AddService("SVC-COD", "name", cpCodName)
                            .AddService("SVC-COD", "account", cpCodAccount)
                            .AddService("SVC-COD", "refunds", cpCodType);
                    }
                    break;

                case "ANKY":
                    dics.Clear();
                    if (!string.IsNullOrEmpty(cpDeliveryType))
                        dics.AddService("SVC-ANE56-DELIVERY-TYPE", cpDeliveryType);
                    if (!string.IsNullOrEmpty(cpPayInType))
                        dics.AddService("SVC-ANE56-PAYMENT-TYPE", cpPayInType);
                    if (!string.IsNullOrEmpty(cpProductType))
                        dics.AddService("SVC-ANE56-PRODUCT-TYPE", cpProductType);
                    if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                    {
                        var cpPrice = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                        dics.AddService("SVC-INSURE", cpPrice);
                    }
                    break;

                case "ZTO":
                    {
                        if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                        {
                            var cpZTInsureVal = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                            dics.AddService("SVC-INSURE", cpZTInsureVal);
                        }
                        // COD needs the switch on and a cash-on-delivery order: payment type "3",
                        // the text 货到付款, or sysId 50 with no payment type. The amount is the
                        // configured one, else the price.
                        if (!string.IsNullOrEmpty(cpSCod) && cpSCod == "true" && (payAccountType == "3" || payAccountType == "货到付款" || (sysId == 50 && string.IsNullOrEmpty(payAccountType))))
                        {
                            var cpZTCodVal = !string.IsNullOrEmpty(cpSCodVal) ? DataConvert.ToDouble(cpSCodVal) : DataConvert.ToDouble(price);
                            dics.AddService("SVC-COD", cpZTCodVal);
                        }
                        if (!string.IsNullOrEmpty(cpSVip) && cpSVip == "true")
                            dics.AddService("SVC-VIP", null);
                        if (!string.IsNullOrEmpty(cpSDelivery) && cpSDelivery == "true")
                            dics.AddService("SVC-PRIOR-DELIVERY", null);
                        // These optional services carry no value, and each is keyed off its own
                        // setting, read only for ZTO.
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceZTOCold", "") == "true")
                        {
                            dics.AddService("STAR-COLD", null);
                        }
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceZTOCity", "") == "true")
                        {
                            dics.AddService("STAR-CITY", null);
                        }
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceZTOFile", "") == "true")
                        {
                            dics.AddService("STAR-FILE", null);
                        }
                        // Unlike its neighbours, this switch goes through DataConvert.ToBoolean
                        // instead of comparing the text with "true".
                        if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceZTOTiming", "")))
                        {
                            dics.AddService("SVC-TIMING-STANDARD", null);
                        }
                        break;
                    }
                // Reached only when the caller passed the long form that GetSSCPCode maps back to
                // ZTKY.
                case "ZTKY":
                    dics.Clear();
                    if (!string.IsNullOrEmpty(cpDeliveryType))
                        dics.AddService("SVC-ZTOKY-DELIVERY-TYPE", cpDeliveryType);
                    if (!string.IsNullOrEmpty(cpPayInType))
                        dics.AddService("SVC-ZTOKY-PAYMENT-TYPE", cpPayInType);
                    if (!string.IsNullOrEmpty(cpTransPortType))
                        dics.AddService("SVC-ZTOKY-TRANSPORT-TYPE", cpTransPortType);
                    if (!string.IsNullOrEmpty(cpReceiptType))
                        dics.AddService("SVC-ZTOKY-DELIVERY-RECEIPT", cpReceiptType);
                    if (!string.IsNullOrEmpty(cpCod1) && cpCod1 == "true")
                        dics.AddService("SVC-ZTOKY-COD", "value", cpCodPrice)
                            .AddService("SVC-ZTOKY-COD", "name", cpCodName)
                            .AddService("SVC-ZTOKY-COD", "account", cpCodAccount)
                            .AddService("SVC-ZTOKY-COD", "refunds", cpCodType);
                    if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                    {
                        var cpZTKYInsureVal = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                        dics.AddService("SVC-INSURE", cpZTKYInsureVal);
                    }
                    break;

                case "BESTQJT":
                    dics.Clear();
                    if (!string.IsNullOrEmpty(cpQj))
                        dics.AddService("SVC-BESTQJT-DELIVERY-SERVICE", cpQj);
                    if (!string.IsNullOrEmpty(cpTransPortType))
                        dics.AddService("SVC-BESTQJT-TRANSPORT-TYPE", cpTransPortType);
                    if (!string.IsNullOrEmpty(cpDeliveryType))
                        dics.AddService("SVC-BESTQJT-DELIVERY-TYPE", cpDeliveryType);
                    if (!string.IsNullOrEmpty(cpFs))
                        dics.AddService("SVC-BESTQJT-DELIVERY-RECEIPT", cpFs);
                    if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                    {
                        var cpQjtInsureVal = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                        dics.AddService("SVC-BESTQJT-INSURE", cpQjtInsureVal);
                    }
                    // Receiver-pay has its own checked flag and amount setting, with the price
                    // again as fallback.
                    if (!string.IsNullOrEmpty(cpSrvCk) && cpSrvCk == "true")
                    {
                        var cpQjtReceiverPayVal = !string.IsNullOrEmpty(cpSrv) ? DataConvert.ToDouble(cpSrv) : DataConvert.ToDouble(price);
                        dics.AddService("SVC-BESTQJT-RECEIVER-PAY", cpQjtReceiverPayVal);
                    }
                    if (!string.IsNullOrEmpty(cpCod2) && cpCod2 == "true")
                        dics.AddService("SVC-BESTQJT-COD", "value", cpCodPrice)
                            .AddService("SVC-BESTQJT-COD", "name", cpCodName)
                            .AddService("SVC-BESTQJT-COD", "account", cpCodAccount)
                            .AddService("SVC-BESTQJT-COD", "refunds", cpCodType);
                    break;
                case "YMDD":
                    dics.Clear();
                    if (!string.IsNullOrEmpty(cpDeliveryType))
                        dics.AddService("SVC-YMDD-DELIVERY-TYPE", cpDeliveryType);
                    if (!string.IsNullOrEmpty(cpPayInType))
                        dics.AddService("SVC-YMDD-PAYMENT-TYPE", cpPayInType);
                    if (!string.IsNullOrEmpty(cpTimeDelivery))
                        dics.AddService("SVC-YMDD-TIMED-DELIVERY", cpTimeDelivery);
                    break;
                case "SXJD":
                    dics.Clear();
                    if (!string.IsNullOrEmpty(cpReceiveType))
                        dics.AddService("SVC-RECEIVE-TYPE", cpReceiveType);
                    if (!string.IsNullOrEmpty(cpDeliveryType))
                        dics.AddService("SVC-DELIVERY-TYPE", cpDeliveryType);
                    if (!string.IsNullOrEmpty(cpPayInType))
                        dics.AddService("SVC-PAYMENT-TYPE", cpPayInType);
                    if (!string.IsNullOrEmpty(cpReceiptType))
                        dics.AddService("SVC-SIGN-TYPE", cpReceiptType);
                    if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                    {
                        var cpSxjdInsureVal = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                        dics.AddService("SVC-INSURE", cpSxjdInsureVal);
                    }
                    if (!string.IsNullOrEmpty(cpSCod) && cpSCod == "true")
                    {
                        var cpCodVal = !string.IsNullOrEmpty(cpSCodVal) ? DataConvert.ToDouble(cpSCodVal) : DataConvert.ToDouble(price);
                        dics.AddService("SVC-COD", cpCodVal);
                    }
                    break;
                // COD here is switched by the CodChecked setting, but its amount comes from
                // SCodValue, falling back to the price.
                case "HOAU":
                    dics.Clear();
                    if (!string.IsNullOrEmpty(cpReceiptType))
                        dics.AddService("SVC-HOAU-DELIVERY-RECEIPT", cpReceiptType);
                    if (!string.IsNullOrEmpty(cpTransPortType))
                        dics.AddService("SVC-HOAU-TRANSPORT-TYPE", cpTransPortType);
                    if (!string.IsNullOrEmpty(cpPayInType))
                        dics.AddService("SVC-HOAU-PAYMENT-TYPE", cpPayInType);
                    if (!string.IsNullOrEmpty(cpDeliveryType))
                        dics.AddService("SVC-HOAU-DELIVERY-TYPE", cpDeliveryType);
                    if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                    {
                        if (string.IsNullOrEmpty(cpInsureVal))
                        {
                            cpInsureVal = price.ToString();
                        }
                        var cpInsureValStr = DataConvert.ToDouble(cpInsureVal);
                        dics.AddService("SVC-HOAU-INSURE", cpInsureValStr);
                    }
                    if (!string.IsNullOrEmpty(cpCod1) && cpCod1 == "true")
                    {
                        if (string.IsNullOrEmpty(cpSCodVal))
                        {
                            cpSCodVal = price.ToString();
                        }
                        var cpCodValStr = DataConvert.ToDouble(cpSCodVal);
                        dics.AddService("SVC-HOAU-COD", cpCodValStr);
                    }
                    break;
                // Reached for input ZTIEKY or ZTKY, since both arrive here as ZTIEKY. The single
                // service value comes from the ZTIEKY-SERVICE setting.
                case "ZTIEKY":
                    dics.Clear();
                    string ztService = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "-SERVICE", "");

                    if (!string.IsNullOrEmpty(ztService))
                    {
                        dics.AddService("ZTKY-SERVICE", ztService);
                    }
                    break;
                case "CN7000001028572":
                    dics.Clear();
                    string cN7000001028572Service = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSignTypeValue", "");
                    if (!string.IsNullOrEmpty(cN7000001028572Service))
                    {
                        dics.AddService("SVC-SIGN-TYPE", cN7000001028572Service);
                    }
                    if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                    {
                        var cN7000001028572InsureVal = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                        dics.AddService("SVC-INSURE", cN7000001028572InsureVal);
                    }
                    break;
                // Every other courier reads CaiNiaoPrint/<code>ServiceType, a list of label:value
                // entries joined by '_'. Each entry is tested against the labels known for its
                // courier, and the first label that matches decides the one service it adds.
                // Couriers missing from the inner switch add nothing from this list.
                default:
                    dics.Clear();
                    string cpServicesStr = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cpCode + "ServiceType", "");
                    string[] cpServices = null;
                    if (!string.IsNullOrEmpty(cpServicesStr))
                    {
                        cpServices = cpServicesStr.Split('_');
                    }
                    if (cpServices != null && cpServices.Length > 0)
                    {
                        foreach (var temp in cpServices)
                        {
                            // The value is the text after the first colon, so 保价金额:200 gives 200.
                            // An entry without a colon has IndexOf -1, so the whole entry becomes
                            // the value.
                            var tempValue = temp.Substring(temp.IndexOf(":") + 1, temp.Length - (temp.IndexOf(":") + 1));
                            switch (cpCode)
                            {
                                case "YTO":
                                    {
                                        // COD entries count only for cash-on-delivery orders,
                                        // marked by payment type "3" or 货到付款; the same test recurs
                                        // in later branches.
                                        if (temp.Contains("代收货款") && (payAccountType == "3" || payAccountType == "货到付款"))
                                        {
                                            dics.AddService("SVC-COD", DataConvert.ToDouble(tempValue));
                                        }
                                        else if (temp.Contains("特色经济"))
                                        {
                                            dics.AddService("SVC-YTTS", null);
                                        }
                                        else if (temp.Contains("海外直送"))
                                        {
                                            dics.AddService("SVC-INTERNATIONAL", null);
                                        }
                                        break;
                                    }
                                case "DBKD":
                                    {
                                        if (temp.Contains("大件快递3.60"))
                                        {
                                            dics.AddService("DELIVERY-HEAVY", null);
                                        }
                                        break;
                                    }
                                case "STO":
                                    {
                                        // A zero amount adds no insurance. The test compares text,
                                        // so an entry valued 0.0 still adds insurance.
                                        if (temp.Contains("保价金额") && tempValue != "0")
                                        {
                                            dics.AddService("SVC-INSURE", DataConvert.ToDouble(tempValue));
                                        }
                                        else if (temp.Contains("到付金额") && (payAccountType == "3" || payAccountType == "货到付款"))
                                        {
                                            dics.AddService("SVC-RECEIVER-PAY", DataConvert.ToDouble(tempValue));
                                        }
                                        else if (temp.Contains("生鲜件"))
                                        {
                                            dics.AddService("SVC-FRESH", null);
                                        }
                                        else if (temp.Contains("代收货款"))
                                        {
                                            dics.AddService("SVC-COD", DataConvert.ToDouble(tempValue));
                                        }
                                        break;
                                    }
                                case "HTKY":
                                    {
                                        if (temp.Contains("保价金额") && tempValue != "0")
                                        {
                                            dics.AddService("SVC-INSURE", DataConvert.ToDouble(tempValue));
                                        }
                                        else if (temp.Contains("到付金额"))
                                        {
                                            dics.AddService("SVC-RECEIVER-PAY", DataConvert.ToDouble(tempValue));
                                        }
                                        else if (temp.Contains("代收金额") && (payAccountType == "3" || payAccountType == "货到付款"))
                                        {
                                            dics.AddService("SVC-COD", DataConvert.ToDouble(tempValue));
                                        }
                                        break;
                                    }
                                case "YUNDA":
                                    {
                                        if (temp.Contains("代收货款") && (payAccountType == "3" || payAccountType == "货到付款"))
                                        {
                                            // An empty value falls back to the order price.
                                            var cpVal = string.IsNullOrEmpty(tempValue) ? DataConvert.ToDouble(price) : DataConvert.ToDouble(tempValue);
                                            dics.AddService("SVC-COD", cpVal);
                                        }
                                        else if (temp.Contains("保价金额") && tempValue != "0")
                                        {
                                            dics.AddService("SVC-INSURE", DataConvert.ToDouble(tempValue));
                                        }
                                        else if (temp.Contains("韵鲜达") && tempValue != "0")
                                        {
                                            dics.AddService("SVC-FRESH", DataConvert.ToDouble(tempValue));
                                        }
                                        break;
                                    }
                                case "EMS":
                                    {
                                        if (temp.Contains("到付金额") && tempValue != "0")
                                        {
                                            dics.AddService("SVC-RECEIVER-PAY", DataConvert.ToDouble(tempValue));
                                        }
                                        else if (temp.Contains("代收金额") && (payAccountType == "3" || payAccountType == "货到付款"))
                                        {
                                            dics.AddService("SVC-COD", DataConvert.ToDouble(tempValue));
                                        }
                                        break;
                                    }
                                case "UC":
                                    {
                                        if (temp.Contains("保价金额") && tempValue != "0")
                                        {
                                            dics.AddService("SVC-INSURE", DataConvert.ToDouble(tempValue));
                                        }
                                        else if (temp.Contains("到付金额") && tempValue != "0")
                                        {
                                            dics.AddService("SVC-RECEIVER-PAY", DataConvert.ToDouble(tempValue));
                                        }
                                        else if (temp.Contains("代收金额") && (payAccountType == "3" || payAccountType == "货到付款"))
                                        {
                                            dics.AddService("SVC-COD", DataConvert.ToDouble(tempValue));
                                        }
                                        break;
                                    }
                                case "ZJS":
                                    {
                                        if (temp.Contains("代收货款") && tempValue != "0")
                                        {
                                            dics.AddService("SVC-COD", DataConvert.ToDouble(tempValue));
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    // A second setting holds a JSON array of objects with key and value. Each
                    // entry whose key equals the text tested below adds a service named by its
                    // value, with no amount. The setting must parse to an array, because the
                    // result is cast to JArray.
                    string serviceTypeCmb = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cpCode + "ServiceTypeCmb", "");

                    //特殊处理
                    if (!string.IsNullOrEmpty(serviceTypeCmb))
                    {
                        var deSerialize = JsonConvert.DeserializeObject(serviceTypeCmb);
                        var deSerializeObject = (JArray)deSerialize;
                        if (deSerializeObject != null && deSerializeObject.Count > 0)
                        {
                            for (int i = 0; i < deSerializeObject.Count; i++)
                            {
                                if (deSerializeObject[i]["key"].ToString().Replace("\"", "") == "圆准达")
                                {
                                    dics.AddService(deSerializeObject[i]["value"].ToString().Replace("\"", ""), null);
                                }
                            }
                        }
                    }
                    break;
            }
            // Serializes {"logistics_services": {...}} and drops the outer braces so the caller
            // can embed the result in a larger object. Example: an empty map yields
            // "logistics_services":{}.
            string serviceJson = JsonConvert.SerializeObject(new Dictionary<string, Dictionary<string, object>>() { { "logistics_services", dics } });
            return serviceJson.Substring(1, serviceJson.Length - 2);
        }

        /// <summary>
        /// 设置平台面单增值服务确认选择(拼多多)
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetPddService(string cpCode, decimal price)
        {
            // Most branches build the fragment by hand. Later entries start with ',', and a
            // leading comma is trimmed when the list is closed.
            string serviceString = string.Empty;
            // Entries collect here. The SF, YDKY, ZTOKY, JD, SFKY and ZTO branches write this text
            // by hand, while BESTQJT, HOAU, ANKY, SXJD and DEBANGWULIU return a serialized map
            // directly.
            string strIdsStr = string.Empty;
            serviceString += "\"logistics_services\":{";
            // The ship type comes from KDNShipType, not TBService, and only the SF branch uses it.
            var wlType = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNShipType", cpCode + "KDNShipTypeValue", "");
            var kdnService = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNService", cpCode + "KDNServiceValue", "");
            var cpDeliveryType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryTypeValue", "");
            var cpPayInType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServicePaymentTypeValue", "");
            var cpProductType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceProductTypeValue", "");
            var cpInsureVal = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureValue", "");
            var cpInsure = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureCheckedValue", "");
            var cpReceiveType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceReceiverTypeValue", "");

            switch (cpCode)
            {
                case "SF":
                    if (!string.IsNullOrEmpty(wlType))
                    {
                        // Written as a bare string value, unlike the nested {"value": ...} objects
                        // the other entries use.
                        strIdsStr += "\"TIMED-DELIVERY\":\"" + wlType + "\"";
                    }
                    if (!string.IsNullOrEmpty(kdnService))
                    {
                        string[] serviceStr = kdnService.Split('_');
                        if (serviceStr.Length > 0)
                        {
                            foreach (var str in serviceStr)
                            {
                                if (str == "INSURE")
                                {
                                    var cpKDNInsureValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNInsure", cpCode + "KDNInsureValue", "");
                                    if (!string.IsNullOrEmpty(cpKDNInsureValue))
                                    {
                                        // Example: with no ship type and price 99, the final text
                                        // is "logistics_services":{"SVC-INSURE":{"value": "99"}}.
                                        strIdsStr += ",\"SVC-INSURE\":{\"value\": \"" + cpKDNInsureValue + "\"}";
                                    }
                                    else
                                    {
                                        strIdsStr += ",\"SVC-INSURE\":{\"value\": \"" + price.ToString() + "\"}";
                                    }
                                }
                            }
                        }
                    }
                    break;
                default:
                    #region 拼多多面单选项
                    // Builds a map as GetService does but passes insured amounts as strings, and
                    // returns the serialized fragment directly.
                    if (cpCode == "BESTQJT")
                    {
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        var cpCod1Service = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceZZServiceValue", "");
                        var cpCod1TransPortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTransPortTypeValue", "");
                        var cpCod1DeliveryType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryTypeValue", "");
                        var cpCod1Receipt = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceReceiptValue", "");
                        var cpCod1Insure = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureValue", "");
                        var cpCod1InsureChecked = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureCheckedValue", "");
                        var cpCod1ReceiverPay = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSReceiverPayValue", "");
                        var cpCod1ReceiverPayChecked = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSReceiverPayCheckedValue", "");

                        if (!string.IsNullOrEmpty(cpCod1Service))
                            dic.AddService("SVC-BESTQJT-DELIVERY-SERVICE", cpCod1Service);
                        if (!string.IsNullOrEmpty(cpCod1TransPortType))
                            dic.AddService("SVC-BESTQJT-TRANSPORT-TYPE", cpCod1TransPortType);
                        if (!string.IsNullOrEmpty(cpCod1DeliveryType))
                            dic.AddService("SVC-BESTQJT-DELIVERY-TYPE", cpCod1DeliveryType);
                        if (!string.IsNullOrEmpty(cpCod1Receipt))
                            dic.AddService("SVC-BESTQJT-DELIVERY-RECEIPT", cpCod1Receipt);
                        if (!string.IsNullOrEmpty(cpCod1InsureChecked) && cpCod1InsureChecked == "true")
                        {
                            if (!string.IsNullOrEmpty(cpCod1Insure))
                            {
                                dic.AddService("SVC-BESTQJT-INSURE", cpCod1Insure.ToString());
                            }
                            else
                            {
                                dic.AddService("SVC-BESTQJT-INSURE", price.ToString());
                            }
                        }
                        if (!string.IsNullOrEmpty(cpCod1ReceiverPayChecked) && cpCod1ReceiverPayChecked == "true")
                        {
                            if (!string.IsNullOrEmpty(cpCod1ReceiverPay))
                            {
                                dic.AddService("SVC-BESTQJT-RECEIVER-PAY", cpCod1ReceiverPay);
                            }
                            else
                            {
                                dic.AddService("SVC-BESTQJT-RECEIVER-PAY", price);
                            }
                        }
                        // Outer braces are dropped as in GetService, leaving
                        // "logistics_services":{...}.
                        string cod1Json = JsonConvert.SerializeObject(new Dictionary<string, Dictionary<string, object>>() { { "logistics_services", dic } });
                        return cod1Json.Substring(1, cod1Json.Length - 2);

                    }
                    else if (cpCode == "YDKY")
                    {
                        // The converters below translate settings into numeric codes. A value they
                        // do not know becomes empty, and its entry is left out.
                        cpDeliveryType = ConvertYDDeliveryType(cpDeliveryType);
                        cpProductType = ConvertYDProductType(cpProductType);
                        var cpHWType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceHWTypeValue", "");
                        var cpReceiptType = ConvertYDReceiptType(cpHWType);
                        var cpBSType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceBUSINESSTypeValue", "");
                        var cpCargoType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCARGOTypeValue", "");
                        if (!string.IsNullOrEmpty(cpDeliveryType))
                        {
                            strIdsStr += "\"DELIVERY-TYPE\":{\"value\": \"" + cpDeliveryType + "\"}";
                        }
                        if (!string.IsNullOrEmpty(cpProductType))
                        {
                            strIdsStr += ",\"PRODUCT-TYPE\":{\"value\": \"" + cpProductType + "\"}";
                        }
                        if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                        {
                            if (!string.IsNullOrEmpty(cpInsureVal))
                            {
                                strIdsStr += ",\"INSURE\":{\"value\": \"" + cpInsureVal + "\"}";
                            }
                            else
                            {
                                strIdsStr += ",\"INSURE\":{\"value\": \"" + price.ToString() + "\"}";
                            }
                        }
                        if (!string.IsNullOrEmpty(cpReceiptType))
                        {
                            strIdsStr += ",\"RECEIPT-TYPE\":{\"value\": \"" + cpReceiptType + "\"}";
                        }
                        if (!string.IsNullOrEmpty(cpBSType))
                        {
                            strIdsStr += ",\"BUSINESS-TYPE\":{\"value\": \"" + cpBSType + "\"}";
                        }
                        if (!string.IsNullOrEmpty(cpCargoType))
                        {
                            strIdsStr += ",\"CARGO-TYPE\":{\"value\": \"" + cpCargoType + "\"}";
                        }
                    }
                    else if (cpCode == "ZTOKY")
                    {
                        // The code is renamed so the settings below are read under ZTKY keys. The
                        // settings read before the switch used ZTOKY keys and play no part in this
                        // branch.
                        cpCode = "ZTKY";
                        string cpDeliveryType1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryTypeValue", "");
                        cpDeliveryType1 = ConvertZTKYDeliveryType(cpDeliveryType1);
                        string cpPayInType1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServicePaymentTypeValue", "");
                        string cpTransPortType1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTransPortTypeValue", "");
                        cpTransPortType1 = ConvertZTKYTransportType(cpTransPortType1);
                        string cpReceiptType1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryReceiptValue", "");
                        if (!string.IsNullOrEmpty(cpDeliveryType1))
                        {
                            strIdsStr += "\"SVC-DELIVERY-TYPE\":{\"value\": \"" + cpDeliveryType1 + "\"}";
                        }
                        if (!string.IsNullOrEmpty(cpTransPortType1))
                        {
                            strIdsStr += ",\"SVC-TRANSPORT-TYPE\":{\"value\": \"" + cpTransPortType1 + "\"}";
                        }
                        if (!string.IsNullOrEmpty(cpPayInType1))
                        {
                            strIdsStr += ",\"SVC-PAYMENT-TYPE\":{\"value\": \"" + cpPayInType1 + "\"}";
                        }
                        if (!string.IsNullOrEmpty(cpReceiptType1))
                        {
                            strIdsStr += ",\"SVC-RETURNBILL-TYPE\":{\"value\": \"" + cpReceiptType1 + "\"}";
                        }
                    }
                    else if (cpCode == "JD")
                    {
                        var cpDelvTransPortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTransPortTypeValue", "");
                        // Always written, even when the setting is empty.
                        strIdsStr += "\"PRODUCT_TYPE\":{\"value\": \"" + cpDelvTransPortType + "\"}";
                    }
                    else if (cpCode == "SFKY")
                    {
                        var cpTimeDelivery = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTimeDeliveryValue", "");
                        var cpInsureVal1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureValue", "");
                        var cpInsure1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureCheckedValue", "");
                        // Written unconditionally, so an unset setting sends an empty value.
                        strIdsStr += "\"TIMED-DELIVERY\":{\"value\": \"" + cpTimeDelivery + "\"}";
                        if (!string.IsNullOrEmpty(cpInsure1) && cpInsure1 == "true")
                        {
                            if (!string.IsNullOrEmpty(cpInsureVal1))
                            {
                                strIdsStr += ",\"INSURE\":{\"value\": \"" + cpInsureVal1 + "\"}";
                            }
                            else
                            {
                                strIdsStr += ",\"INSURE\":{\"value\": \"" + price.ToString() + "\"}";
                            }
                        }
                    }
                    else if (cpCode == "ZTO")
                    {
                        var cpInsure1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureCheckedValue", "");
                        if (cpInsure1 == "true")
                        {
                            var cpInsureVal1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureValue", "");
                            if (string.IsNullOrEmpty(cpInsureVal1))
                            {
                                cpInsureVal1 = price.ToString();
                            }
                            // ZTO puts a comma after each entry and trims the trailing one, so
                            // SVC-INSURE followed by SVC-VIP gives two entries joined by a single
                            // comma.
                            strIdsStr += "\"SVC-INSURE\":{\"value\":\"" + cpInsureVal1 + "\"},";
                        }
                        var cpVipChecked = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSVIPCheckedValue", "");
                        if (cpVipChecked == "true")
                        {
                            strIdsStr += "\"SVC-VIP\":{\"value\":\"尊享\"},";
                        }
                        strIdsStr = strIdsStr.TrimEnd(',');
                    }
                    else if (cpCode == "HOAU")
                    {
                        // The receipt setting is read from DeliveryReceiptValue and sent as
                        // returnbillType; the map is serialized and returned at once.
                        Dictionary<string, object> dicHoau = new Dictionary<string, object>();
                        string cpDelivTransPortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryReceiptValue", "");
                        var cpHoauTransPortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTransPortTypeValue", "");
                        if (!string.IsNullOrEmpty(cpDelivTransPortType))
                        {
                            dicHoau.AddService("returnbillType", cpDelivTransPortType);
                        }
                        if (!string.IsNullOrEmpty(cpHoauTransPortType))
                        {
                            dicHoau.AddService("SVC-TRANSPORT-TYPE", cpHoauTransPortType);
                        }
                        if (!string.IsNullOrEmpty(cpPayInType))
                        {
                            dicHoau.AddService("PAYMENT-TYPE", cpPayInType);
                        }
                        if (!string.IsNullOrEmpty(cpDeliveryType))
                        {
                            dicHoau.AddService("SVC-DELIVERY-TYPE", cpDeliveryType);
                        }
                        if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                        {
                            if (string.IsNullOrEmpty(cpInsureVal))
                            {
                                cpInsureVal = price.ToString();
                            }
                            dicHoau.AddService("SVC-INSURE", cpInsureVal);
                        }
                        string dicHoaujsonStr = JsonConvert.SerializeObject(new Dictionary<string, Dictionary<string, object>>() { { "logistics_services", dicHoau } });
                        return dicHoaujsonStr.Substring(1, dicHoaujsonStr.Length - 2);
                    }
                    else if (cpCode == "ANKY")
                    {
                        // Same services and rules as the ANKY branch of GetService, returned
                        // directly.
                        System.Collections.Generic.Dictionary<string, object> dicKy = new System.Collections.Generic.Dictionary<string, object>();
                        dicKy.Clear();
                        if (!string.IsNullOrEmpty(cpDeliveryType))
                            dicKy.AddService("SVC-ANE56-DELIVERY-TYPE", cpDeliveryType);
                        if (!string.IsNullOrEmpty(cpPayInType))
                            dicKy.AddService("SVC-ANE56-PAYMENT-TYPE", cpPayInType);
                        if (!string.IsNullOrEmpty(cpProductType))
                            dicKy.AddService("SVC-ANE56-PRODUCT-TYPE", cpProductType);
                        if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                        {
                            var cpPrice = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                            dicKy.AddService("SVC-INSURE", cpPrice);
                        }
                        string anKyJson = JsonConvert.SerializeObject(new Dictionary<string, Dictionary<string, object>>()
                        {
                            {"logistics_services", dicKy}
                        });
                        return anKyJson.Substring(1, (anKyJson.Length) - 2);
                    }
                    else if (cpCode == "SXJD")
                    {
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        dic.Clear();
                        if (!string.IsNullOrEmpty(cpReceiveType))
                            dic.AddService("SVC-RECEIVE-TYPE", cpReceiveType);
                        if (!string.IsNullOrEmpty(cpDeliveryType))
                            dic.AddService("SVC-DELIVERY-TYPE", cpDeliveryType);
                        if (!string.IsNullOrEmpty(cpPayInType))
                            dic.AddService("SVC-PAYMENT-TYPE", cpPayInType);
                        if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                        {
                            var cpPrice = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                            dic.AddService("SVC-INSURE", cpPrice);
                        }
                        string jsonStr = JsonConvert.SerializeObject(new Dictionary<string, Dictionary<string, object>>()
                        {
                            {"logistics_services", dic}
                        });
                        return jsonStr.Substring(1, (jsonStr.Length) - 2);
                    }
                    else if (cpCode == "DEBANGWULIU")
                    {
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        dic.Clear();
                        // This courier's transport type has its own key, the code plus
                        // SVC_TRANSPORTTYPE, and its service names use underscores.
                        var cpTranspoerType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "SVC_TRANSPORTTYPE", "");
                        if (!string.IsNullOrEmpty(cpTranspoerType))
                            dic.AddService("SVC_TRANSPORTTYPE", cpTranspoerType);
                        if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                        {
                            if (string.IsNullOrEmpty(cpInsureVal))
                            {
                                cpInsureVal = price.ToString();
                            }
                            dic.AddService("SVC_INSURE", cpInsureVal);
                        }
                        string jsonStr = JsonConvert.SerializeObject(new Dictionary<string, Dictionary<string, object>>()
                        {
                            {"logistics_services", dic}
                        });
                        return jsonStr.Substring(1, (jsonStr.Length) - 2);
                    }
                    #endregion
                    break;
            }
            // Branches that do not return early end here. A code with no branch gives
            // "logistics_services":{}.
            serviceString += strIdsStr.TrimStart(',') + "}";
            return serviceString;
        }

        /// <summary>
        /// 获取默认打印服务(丰网)
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Dictionary<string, string>> GetDYServiceBySF()
        {
            // Builds the default service map for SF from fixed SF keys. Tokens in the '_'-joined
            // KDNService setting pick the services. COD carries card number and month code, INSURE
            // the stored amount, and TDELIVERY a value and range. PKFEE and FRESH become code-only
            // entries with null values. A token repeated in the setting makes Dictionary.Add
            // throw.
            var wlOptions = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNService", "SFKDNServiceValue", "");
            Dictionary<string, Dictionary<string, string>> dic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(wlOptions))
            {
                string[] serviceStr = wlOptions.Split('_');
                if (serviceStr.Length > 0)
                {
                    foreach (var str in serviceStr)
                    {
                        if (str == "COD")
                        {
                            string POD = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNCardNo", "SFKDNCardNoValue", "");
                            string MonthCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNMonthCode", "SFKDNMonthCodeValue", "");
                            Dictionary<string, string> value = new Dictionary<string, string>();
                            value.Add("value", POD);
                            value.Add("value1", MonthCode);
                            dic.Add("COD", value);
                        }
                        if (str == "INSURE")
                        {
                            string InsureValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNInsure", "SFKDNInsureValue", "");
                            Dictionary<string, string> value = new Dictionary<string, string>();
                            value.Add("value", InsureValue);
                            dic.Add("INSURE", value);

                        }
                        if (str == "PKFEE")
                        {
                            dic.Add("IN67", null);
                        }
                        if (str == "TDELIVERY")
                        {
                            var TDeliveryValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNDelivery", "SFKDNDeliveryValue", "");
                            var TDeliveryRange = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNDeliveryRange", "SFKDNDeliveryRangeValue", "");
                            Dictionary<string, string> value = new Dictionary<string, string>();
                            value.Add("value", TDeliveryValue);
                            value.Add("value1", TDeliveryRange);
                            dic.Add("TDELIVERY", value);
                        }
                        if (str == "FRESH")
                        {
                            dic.Add("IN41", null);
                        }
                    }

                }
            }
            return dic;
        }

        /// <summary>
        /// 获取默认打印服务(订单宝)
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetDYService(string cpCode, decimal price, string payAccountType, int sysId)
        {
            // Wraps each value from GetDYServiceValue in a small JSON object with two empty extra
            // fields. Example: SVC-INSURE with 200 becomes {"value":"200",
            // "value1":"","value2":""}.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            Dictionary<string, string> serviceDic = GetDYServiceValue(cpCode, price, payAccountType, sysId);
            if (serviceDic != null && serviceDic.Count > 0)
            {
                foreach (var temp in serviceDic.Keys)
                {
                    dic.Add(temp, "{\"value\":\"" + serviceDic[temp] + "\", \"value1\":\"\",\"value2\":\"\"}");
                }
            }
            return dic;
        }

        /// <summary>
        /// 获取默认打印服务值(订单宝)
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetDYServiceValue(string cpCode, decimal price, string payAccountType, int sysId)
        {
            // The code is converted by the MELLEDOR getter before the settings keys are built, so the
            // keys use the converted name.
            cpCode = Jalrero.OrderCommon.Common.DbEntity.Enum.MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyNameToCN(cpCode);
            // Returns plain service values keyed by service name. ZTO uses its insure and COD
            // switches, and JD adds SVC-TEM only for two transport types. Other codes parse the
            // same label:value ServiceType list as GetService. Values go in with Dictionary.Add,
            // so two entries mapping to the same service name throw.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            var cpInsureVal = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureValue", "");
            var cpInsure = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureCheckedValue", "");
            var cpCod = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSCodValue", "");
            var cpSCod = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSCodCheckedValue", "");
            if (cpCode == "ZTO")
            {
                if (!string.IsNullOrEmpty(cpInsure) && cpInsure == "true")
                {
                    var cpZTInsureVal = !string.IsNullOrEmpty(cpInsureVal) ? DataConvert.ToDouble(cpInsureVal) : DataConvert.ToDouble(price);
                    dic.Add("SVC-INSURE", DataConvert.ToString(cpZTInsureVal));
                }
                if (!string.IsNullOrEmpty(cpSCod) && cpSCod == "true" && (payAccountType == "3" || payAccountType == "货到付款" || (sysId == 50 && string.IsNullOrEmpty(payAccountType))))
                {
                    // The ZTO COD amount here comes from SCodValue, held in cpCod, with the price
                    // as fallback.
                    var cpZTCodVal = !string.IsNullOrEmpty(cpCod) ? DataConvert.ToDouble(cpCod) : DataConvert.ToDouble(price);
                    dic.Add("SVC-COD", DataConvert.ToString(cpZTCodVal));
                }
            }
            else if (cpCode == "JD")
            {
                var cpTransPortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTransPortTypeValue", "");
                var cpTemValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TEMTypeValue", "");
                // The template value is added only for these two transport type settings; any
                // other leaves the map empty.
                if (cpTransPortType == "16" || cpTransPortType == "17")
                {
                    dic.Add("SVC-TEM", cpTemValue);
                }
            }
            else
            {
                var cpServicesStr = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", cpCode + "ServiceType", "");
                string[] cpServices = null;
                if (!string.IsNullOrEmpty(cpServicesStr))
                {
                    cpServices = cpServicesStr.Split('_');
                }
                if (cpServices != null && cpServices.Length > 0)
                {
                    foreach (var temp in cpServices)
                    {
                        // Same value extraction as in GetService: the text after the first colon,
                        // or the whole entry if there is none.
                        var tempValue = temp.Substring(temp.IndexOf(":") + 1, temp.Length - (temp.IndexOf(":") + 1));
                        switch (cpCode)
                        {
                            case "HTKY":
                                if (temp.Contains("保价金额") && tempValue != "0")
                                {
                                    dic.Add("SVC-INSURE", tempValue);
                                }
                                else if (temp.Contains("代收金额") && (payAccountType == "3" || payAccountType == "货到付款" || (sysId == 50 && string.IsNullOrEmpty(payAccountType))))
                                {
                                    var htkyCodVal = string.IsNullOrEmpty(tempValue) ? DataConvert.ToDouble(price) : DataConvert.ToDouble(tempValue);
                                    dic.Add("SVC-COD", DataConvert.ToString(htkyCodVal));
                                }
                                break;
                            case "YUNDA":
                                if (temp.Contains("代收货款") && (payAccountType == "3" || payAccountType == "货到付款" || (sysId == 50 && string.IsNullOrEmpty(payAccountType))))
                                {
                                    var yundaCodVal = string.IsNullOrEmpty(tempValue) ? DataConvert.ToDouble(price) : DataConvert.ToDouble(tempValue);
                                    dic.Add("SVC-COD", DataConvert.ToString(yundaCodVal));
                                }
                                else if (temp.Contains("保价金额") && tempValue != "0")
                                {
                                    dic.Add("SVC-INSURE", tempValue);
                                }
                                break;
                            case "STO":
                                // STO adds COD only for cash-on-delivery orders and falls back to
                                // the price when the value is empty.
                                if (temp.Contains("代收货款"))
                                {
                                    if (payAccountType == "3" || payAccountType == "货到付款" || (sysId == 50 && string.IsNullOrEmpty(payAccountType)))
                                    {
                                        var stoCodVal = string.IsNullOrEmpty(tempValue) ? DataConvert.ToDouble(price) : DataConvert.ToDouble(tempValue);
                                        dic.Add("SVC-COD", DataConvert.ToString(stoCodVal));
                                    }
                                }
                                break;
                            case "POSTB":
                                if (temp.Contains("保价金额") && tempValue != "0")
                                {
                                    dic.Add("SVC-INSURE", tempValue);
                                }
                                break;
                        }
                    }

                }
            }
            return dic;
        }

        /// <summary>
        /// 转换韵达的寄送方式
        /// </summary>
        /// <param name="deliveryType"></param>
        /// <returns></returns>
        private string ConvertYDDeliveryType(string deliveryType)
        {
            // Maps SEND, SELF and FLOOR to 100, 101 and 102. Anything else returns an empty
            // string, which makes GetPddService leave the entry out.
            var cpDeliveryVal = string.Empty;
            if (deliveryType == "SEND")
            {
                cpDeliveryVal = "100";
            }
            else if (deliveryType == "SELF")
            {
                cpDeliveryVal = "101";
            }
            else if (deliveryType == "FLOOR")
            {
                cpDeliveryVal = "102";
            }
            return cpDeliveryVal;
        }

        /// <summary>
        /// 转换韵达的业务类型(快递通增值服务配置)
        /// </summary>
        /// <param name="productType"></param>
        /// <returns></returns>
        private string ConvertYDProductType(string productType)
        {
            // Maps the four product settings to 4, 1, 2 and 3; unknown input gives an empty
            // string.
            var cpProductVal = string.Empty;
            if (productType == "YDKY-168")
            {
                cpProductVal = "4";
            }
            else if (productType == "STANDARD_EXPRESS")
            {
                cpProductVal = "1";
            }
            else if (productType == "YDKY-PROMISED-DELIVERY")
            {
                cpProductVal = "2";
            }
            else if (productType == "YDKY-YUE-PROMISED-DELIVERY")
            {
                cpProductVal = "3";
            }
            return cpProductVal;
        }

        private string ConvertYDReceiptType(string receiptType)
        {
            // SIGNED is the only value recognized; it becomes 401.
            var cpReceiptVal = string.Empty;
            if (receiptType == "SIGNED")
            {
                cpReceiptVal = "401";
            }
            return cpReceiptVal;
        }

        /// <summary>
        /// 转换中通快运的运输方式
        /// </summary>
        /// <param name="receiptType"></param>
        /// <returns></returns>
        private string ConvertZTKYTransportType(string receiptType)
        {
            // STANDARD is the only value recognized; it becomes 202.
            var cpReceiptVal = string.Empty;
            if (receiptType == "STANDARD")
            {
                cpReceiptVal = "202";
            }
            return cpReceiptVal;
        }

        /// <summary>
        /// 转换中通快运的物流类型
        /// </summary>
        /// <param name="receiptType"></param>
        /// <returns></returns>
        private string ConvertZTKYDeliveryType(string receiptType)
        {
            // SEND becomes 101 and SELF 102, so the same words map to different numbers than in
            // ConvertYDDeliveryType.
            var cpReceiptVal = string.Empty;
            if (receiptType == "SEND")
            {
                cpReceiptVal = "101";
            }
            else if (receiptType == "SELF")
            {
                cpReceiptVal = "102";
            }
            return cpReceiptVal;
        }
        #endregion

        /// <summary>
        /// 上传运单号
        /// </summary>
        /// <param name="order"></param>
        public void UpLoadOrderInfo(Bill_orders order, int sysId, string toolName)
        {
        }

        private OrderInfo GetOrderInfo(Bill_orders order)
        {
            // Copies an order into the upload shape. Each time field is sent as milliseconds since
            // 1970-01-01 as passed through TimeZone.CurrentTimeZone.ToLocalTime. Times not after
            // that point are sent as 0, so an unset DateTime becomes 0.
            OrderInfo orderInfo = new OrderInfo()
            {
                id = order.Id,
                billType = order.Billtype,
                shopId = order.Shopid,
                SplitOrderCode = order.SplitOrderCode,
                orderCode = order.Ordercode,
                state = order.State,
                productName = order.Productname,
                TradeTime = (long)((order.Tradetime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds > 0 ? (order.Tradetime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds : 0),
                buyerAccount = order.Buyeraccount,
                buyerNick = order.Buyernick,
                buyerName = order.Buyername,
                buyerAddress = order.Buyeraddress,
                buyerPhone = order.Buyerphone,
                buyerIMAccount = order.Buyerimaccount,
                buyerMessage = order.Buyermessage,
                shippingType = order.Shippingtype,
                postFee = order.Postfee,
                totalFee = order.Totalfee,
                payment = order.Payment,
                payAcountType = order.Payacounttype,
                payAcount = order.Payacount,
                tradeCode = order.Tradecode,
                payTime = (long)((order.Paytime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds > 0 ? (order.Paytime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds : 0),
                receiverName = order.Receivername,
                receiverDistrict = order.Receiverdistrict,
                receiverDistrictID = order.Receiverdistrictid,
                receiverStreetAddress = order.Receiverstreetaddress,
                receiverZip = order.Receiverzip,
                receiverPhone = order.Receiverphone,
                receiverMobile = order.Receivermobile,
                logisticsType = order.Logisticstype,
                logisticsCompany = order.Logisticscompany,
                logisticsCompanyId = order.Logisticscompanyid,
                logisticsNo = order.Logisticsno,
                deliveryAddress = order.Deliveryaddress,
                deliveryAddressId = order.Deliveryaddressid,
                logisticsPickupAddress = order.Logisticspickupaddress,
                logisticsPickupAddressId = order.Logisticspickupaddressid,
                deliveryTime = (long)((order.Deliverytime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds > 0 ? (order.Deliverytime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds : 0),
                expectedArriveTime = (long)((order.Expectedarrivetime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds > 0 ? (order.Expectedarrivetime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds : 0),
                receiptTime = (long)((order.Receipttime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds > 0 ? (order.Receipttime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds : 0),
                appraiseState = order.Appraisestate,
                complainState = order.Complainstate,
                modifyTime = (long)((order.Modifytime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds > 0 ? (order.Modifytime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds : 0),
                orderRemarkFlag = order.Orderremarkflag,
                orderRemark = order.Orderremark,
                isDelete = order.Isdelete,
                detailUrl = order.Detailurl,
                buyerCustom1 = order.Buyercustom1,
                buyerCustom2 = order.Buyercustom2,
                buyerCustom3 = order.Buyercustom3,
                salerCustom1 = order.Salercustom1,
                salerCustom2 = order.Salercustom2,
                salerCustom3 = order.Salercustom3,
                isDeliveryPrinted = order.Isdeliveryprinted,
                sellerCompany = order.Sellercompany,
                deliveryPrintNo = order.Deliveryprintno,
                servicePayment = order.Servicepayment,
                discountFee = order.Discountfee,
                invoiceName = order.Invoicename,
                isLogisticsPrinted = order.Islogisticsprinted,
                logisticsPrintTime = (long)((order.Logisticsprinttime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds > 0 ? (order.Logisticsprinttime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds : 0),
                deliveryPrintTime = (long)((order.Deliveryprinttime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds > 0 ? (order.Deliveryprinttime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds : 0),
                invoiceRequirement = order.Invoicerequirement,
                buyerSelectedInvoiceCategory = order.Buyerselectedinvoicecategory,
                invoiceInformation = order.Invoiceinformation,
                refundState = order.Refundstate,
                refundTime = (long)((order.Refundtime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds > 0 ? (order.Refundtime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds : 0),
                refundRemark = order.Refundremark,
                downloadTime = (long)((order.Downloadtime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds > 0 ? (order.Downloadtime - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds : 0),
                logisticsPrinter = order.Logisticsprinter,
                logisticsPrintTmpId = order.Logisticsprinttmpid,
                logisticsPrintTmpName = order.Logisticsprinttmpname,
                arriveDays = order.ArriveDays,
                nums = order.Nums,
                outerCode = order.Outercode,
                kcSaleCheckCode = order.KcSaleCheckCode,
                kcSaleCheckInCode = order.KcSaleCheckInCode,
                dealType = order.DealType,
                qrCodeUrl = order.QrCodeUrl,
                ppCod = order.PPCod,
                isBillOfLoadingPrinted = order.IsBillOfLoadingPrinted,
                isTmcMessageProduceOk = order.IsTmcMessageProduceOk,
                shortAddress = order.ShortAddress,
                printedShopId = order.PrintedShopId,
                isPackage = order.IsPackage,

                productSellPropertys = order.ProductSellPropertys,
                printPageIndex = order.PrintPageIndex,
                printBatchTime = order.PrintBatchTime,
                weight = order.Weight
            };
            return orderInfo;
        }

        private IList<ProductInfo> GetProductInfo(IList<Bill_product> ProductList)
        {
            // Copies nine fields from each product, keeping list order; a null list throws at the
            // foreach.
            IList<ProductInfo> productInfo = new List<ProductInfo>();
            foreach (Bill_product product in ProductList)
            {
                ProductInfo _ProductInfo = new ProductInfo();
                _ProductInfo.Nums = product.Nums;
                _ProductInfo.Photo = product.Photo;
                _ProductInfo.OuterCode = product.Outercode;
                _ProductInfo.Price = product.Price;
                _ProductInfo.ProductSellProperty = product.Productsellproperty;
                _ProductInfo.ShortTitle = product.Shorttitle;
                _ProductInfo.TotalPrice = product.Totalprice;
                _ProductInfo.Weight = product.Weight;
                _ProductInfo.ProductName = product.Productname;
                productInfo.Add(_ProductInfo);
            }
            return productInfo;
        }

        /// <summary>
        /// 验证快运必填的增值服务
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void CNCheckKYMustService(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList)
        {
            // Checks, before printing, that the services a courier requires are configured.
            // Courier and template come from the first non-empty order list; with none, companyId
            // stays 0. Each listed code names the settings it needs, and several need an insure
            // switch of exactly "true", while ANKY accepts any non-empty insure setting. When one
            // is missing, a message box names the company and the service setup presenter opens
            // for that company id; nothing is returned.
            var companyId = 0;
            var tempName = string.Empty;

            foreach (var temp in dicPrintNoAndOrderList)
            {
                if (temp.Value != null && temp.Value.Count > 0)
                {
                    companyId = temp.Value[0].Logisticscompanyid;
                    tempName = temp.Value[0].Logisticsprinttmpname;
                    break;
                }
            }
            // The company id is mapped to a code with LogisticsCompanyGetter, not the PDD getter
            // the upload thread uses.
            var cpCode = LogisticsCompanyGetter.GetLogisticsCompany(companyId);
            var cpDeliveryType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryTypeValue", "");
            var cpPayInType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServicePaymentTypeValue", "");
            var cpInsureVal = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureValue", "");
            var cpInsure = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSInsureCheckedValue", "");
            var cpTransPortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTransPortTypeValue", "");
            var cpReceiptType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceDeliveryReceiptValue", "");
            var cpProductType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceProductTypeValue", "");
            var cpHWType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceHWTypeValue", "");
            var cpBSType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceBUSINESSTypeValue", "");
            var cpCargoType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCARGOTypeValue", "");
            var cpCod = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryValue", "");
            var cpSCodVal = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSCodValue", "");
            var cpSCod = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSCodCheckedValue", "");
            var cpSVip = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSVIPCheckedValue", "");
            var cpSDelivery = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSDeliveryCheckedValue", "");
            var cpSStar = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSStarCheckedValue", "");
            var cpCod1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCodCheckedValue", "");
            var cpQj = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceZZServiceValue", "");
            var cpFs = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceReceiptValue", "");
            var cpSrv = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSReceiverPayValue", "");
            var cpSrvCk = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceSReceiverPayCheckedValue", "");
            var cpCod2 = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCodValue", "");
            var cpTimeDelivery = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceTimeDeliveryValue", "");
            var cpCodPrice = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryPriceValue", "");
            var cpCodName = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryNameValue", "");
            var cpCodAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryAccountValue", "");
            var cpCodType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceCashOnDeliveryRefundTypeValue", "");
            var cpReceiveType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "TBServiceReceiverTypeValue", "");
            bool serviceMissing = false;
            switch (cpCode)
            {
                case "SURE":
                    if (string.IsNullOrEmpty(cpTransPortType) || string.IsNullOrEmpty(cpPayInType))
                        serviceMissing = true;
                    break;
                case "YDKY":
                    if (string.IsNullOrEmpty(cpProductType) || string.IsNullOrEmpty(cpInsure) || cpInsure != "true")
                        serviceMissing = true;
                    break;
                case "DBKY":
                    if (string.IsNullOrEmpty(cpTransPortType) || string.IsNullOrEmpty(cpInsure) || cpInsure != "true"
                        || string.IsNullOrEmpty(cpPayInType) || string.IsNullOrEmpty(cpDeliveryType))
                        serviceMissing = true;
                    break;
                case "ANKY":
                    if (string.IsNullOrEmpty(cpInsure) || string.IsNullOrEmpty(cpPayInType) || string.IsNullOrEmpty(cpDeliveryType)
                        || string.IsNullOrEmpty(cpProductType))
                        serviceMissing = true;
                    break;
                case "ZTKY":
                    if (string.IsNullOrEmpty(cpTransPortType) || string.IsNullOrEmpty(cpInsure) || cpInsure != "true"
                        || string.IsNullOrEmpty(cpPayInType) || string.IsNullOrEmpty(cpDeliveryType))
                        serviceMissing = true;
                    break;
                case "BESTQJT":
                    if (string.IsNullOrEmpty(cpTransPortType) || string.IsNullOrEmpty(cpInsure) || cpInsure != "true"
                         || string.IsNullOrEmpty(cpDeliveryType))
                        serviceMissing = true;
                    break;
                case "YMDD":
                    if (string.IsNullOrEmpty(cpDeliveryType) || string.IsNullOrEmpty(cpPayInType) || string.IsNullOrEmpty(cpTimeDelivery))
                        serviceMissing = true;
                    break;
                case "HOAU":
                    if (string.IsNullOrEmpty(cpReceiptType) || string.IsNullOrEmpty(cpTransPortType) || string.IsNullOrEmpty(cpInsure) || cpInsure != "true"
                        || string.IsNullOrEmpty(cpPayInType) || string.IsNullOrEmpty(cpDeliveryType))
                        serviceMissing = true;
                    break;
                case "ZTIEKY":
                    if (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", cpCode + "-SERVICE", "")))
                        serviceMissing = true;
                    break;
            }

            if (serviceMissing)
            {
                string companyNameString = LogisticsCompanyGetter.GetLogisticsCompanyName(cpCode);
                XtraMessageBox.Show(string.Format("快递公司:\"{0}\"有必填的增值服务,请先设置对应的增值服务!", companyNameString), "提示");
                // First use of the lazy property creates the setup presenter here.
                ikdnServiceSetPresenter.Start(companyId.ToString());
            }
        }

        /// <summary>
        /// 拼多多验证快运必填的增值服务
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void PDDCheckKYMustService(Dictionary<string, System.Collections.Generic.IList<Bill_orders>> dicPrintNoAndOrderList)
        {
           
        }

        /// <summary>
        /// 单订单不拆分运单时上传订单运单关联信息(现只支持拼多多)
        /// </summary>
        public void UploadRelationLogistics(int sysid,int shopid, string order_sn, int Logisticscompanyid, string _tracking_number)
        {
            try
            {
                // Attaches an extra tracking number to an order through the PDD API, for sysid 26
                // only. The courier id must convert to a positive shipping id; otherwise the call
                // returns with no request and no log line. Exceptions are logged and not rethrown.
                if (sysid != 26) return;
                int shipping_id = 0;
                var shipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(Logisticscompanyid, 26); //api物流公司编码
                string shippingId = string.Empty;
                if (shipCompany == null) return;
                shipping_id = DataConvert.ToInt(shipCompany.Value);
                if (shipping_id <= 0) return;
                Log.WriteLog(string.Format("订单关联运单信息上传:{0},{1},{2}",order_sn, shipping_id, _tracking_number));
                OBLALIA.Request.PddOrderUploadextralogisticsRequest cq = new OBLALIA.Request.PddOrderUploadextralogisticsRequest();
                cq.order_sn = order_sn;
                // A one-entry list, so each call sends a single tracking number.
                cq.extratracklist = new System.Collections.Generic.List<OBLALIA.Request.PddOrderUploadextralogisticsRequest.extra_track_list>(){new OBLALIA.Request.PddOrderUploadextralogisticsRequest.extra_track_list(){
                    shipping_id=shipping_id,tracking_number=_tracking_number
                } };
                ToolServer.PDD.NewOrder.PddOrderUploadextralogistics(cq, shopid);
            }
            catch (Exception ex)
            {
                Log.WriteLog("订单关联运单信息上传失败!" + ex.Message);
            }

        }

        public Sys_shipTemplate GetTemplateByShipTemplateId(int shipTemplateId)
        {
            // Delegates to the shared static order service.
            return _service.GetTemplateByShipTemplateId(shipTemplateId);
        }
    }
}
