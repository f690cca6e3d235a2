/*
 * Obtains waybill tracking numbers and label data for groups of orders through ToolServer.XP.Order
 * and writes them back onto the orders. A public XPWaybillPrint call stores the Site field and
 * runs the private worker behind a progress bar. The worker wraps each order group in an
 * XPWaybillPrintEntity and hands the whole list, together with one ManualResetEvent, to a single
 * background thread; it then blocks in WaitAllThreadListClose until that event is set. On the
 * thread, XPWaybillPrint(object) reads Site to choose the plain or site-aware overload, which
 * calls GetWaybillInfo once per group and swallows its exceptions. GetWaybillInfo asks which init
 * parameters the order needs, fills an InitRequest, and calls Init for the tracking number. It
 * then fetches logistics details, copies them onto every order in the group and saves them through
 * the injected service.
 */
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Tools;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using ShopeeSDK;
using ShopeeSDK.Request;
using ShopeeSDK.Response;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// Per-run state lives in fields (_waits, Site, ordercodeAndNumDic), not in parameters. A run
    /// started before the previous one finishes therefore replaces values that the earlier thread
    /// still reads.
    /// </summary>
    public class XPWaybillGetPresenter : Jalrero.OrderCommon.DzmdInfo.IPresenter.IXPWaybillGetPresenter, IPresenterBase
    {
        /// <summary>
        /// Events the worker waits on. The list is recreated on each worker call and receives one
        /// event per started thread, which is at most one.
        /// </summary>
        private List<System.Threading.EventWaitHandle> _waits;

        /// <summary>
        /// Country site for the current run, read from the background thread. An empty value
        /// selects the shop-only GetWaybillInfo; any other value selects the site-aware overload.
        /// </summary>
        string Site = string.Empty;

        /// <summary>
        /// Replaced with an empty dictionary at the start of any run whose isSplit is true.
        /// </summary>
        Dictionary<string, int> ordercodeAndNumDic = new Dictionary<string, int>();

        public void reSetordercodeAndNumDic()
        {
            ordercodeAndNumDic = new Dictionary<string, int>();
        }

        /// <summary>
        /// Receives the saved tracking and label fields through UpdateOrderLogisticNo at the end of
        /// each GetWaybillInfo.
        /// </summary>
        Jalrero.OrderCommon.DzmdInfo.IService.IOrderPrintByCaiNiaoService _service = null;
        public XPWaybillGetPresenter(Jalrero.OrderCommon.DzmdInfo.IService.IOrderPrintByCaiNiaoService service)
        {
            _service = service;
        }

        Jalrero.OrderCommon.DzmdInfo.IPresenter.IPrintCommonPresenter _printCommonPresenter = null;
        /// <summary>
        /// Resolved from ObjectGetter on first read and cached in _printCommonPresenter, so later
        /// reads return the same instance.
        /// </summary>
        public Jalrero.OrderCommon.DzmdInfo.IPresenter.IPrintCommonPresenter PrintCommonPresenter
        {
            get
            {
                if (_printCommonPresenter == null)
                {
                    _printCommonPresenter = ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.IPrintCommonPresenter>();
                }
                return _printCommonPresenter;
            }
        }
        /// <summary>
        /// 获取单号
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">物流单号与订单列表</param>
        /// <param name="isSplit">是否拆分</param>
        /// <param name="isPrintDic">订单是否打印</param>
        public void XPWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            // Runs the private worker overload behind a progress bar titled "获取单号". Site is
            // cleared here, so a value left by the Site overload does not route this call to the
            // sub-shop path.
            this.Site = string.Empty;
            ExcuteUseProgessBar.Excute("获取单号", new ExcuteDelegate(XPWaybillPrint), dicPrintNoAndOrderList, isSplit, isPrintDic);
        }

        public void XPWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isSplit, Dictionary<string, bool> isPrintDic, string Site)
        {
            this.Site = Site;
            // Keeps Site for the background thread. A null or empty value behaves like the
            // overload without a site, because the thread tests it with IsNullOrEmpty.
            ExcuteUseProgessBar.Excute("获取单号", new ExcuteDelegate(XPWaybillPrint), dicPrintNoAndOrderList, isSplit, isPrintDic);
        }

        /// <summary>
        /// Runs under the progress bar with parms holding the order dictionary, isSplit and
        /// isPrintDic, in that order. Returns an empty string once the background thread has
        /// signalled.
        /// </summary>
        private string XPWaybillPrint(params object[] parms)
        {
            Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList = parms[0] as Dictionary<string, IList<Bill_orders>>;
            bool isSplit = DataConvert.ToBoolean(parms[1]);
            Dictionary<string, bool> isPrintDic = parms[2] as Dictionary<string, bool>;
            _waits = new List<EventWaitHandle>();
            IList<XPWaybillPrintEntity> XPPrintEntityList = new List<XPWaybillPrintEntity>();
            XPWaybillPrintEntity XPPrintEntity = null;

            // Keys are copied to a list so that index i maps to the dictionary key at the same
            // enumeration position.
            List<string> keys = new List<string>(dicPrintNoAndOrderList.Keys);

            for (int i = 0; i < dicPrintNoAndOrderList.Keys.Count; i++)
            {
                string key = string.Empty;
                if (keys.Count > 0)
                {
                    key = keys[i];
                }

                IList<Bill_orders> orderList = new List<Bill_orders>();

                if (!string.IsNullOrEmpty(key))
                {
                    orderList = dicPrintNoAndOrderList[key];
                }



                // Every entity carries the same isSplit and isPrintDic, so the thread can read
                // them from the first entity alone.
                XPPrintEntity = new XPWaybillPrintEntity();
                XPPrintEntity.OrderList = orderList;
                XPPrintEntity.IsSplit = isSplit;
                XPPrintEntity.isPrintDic = isPrintDic;
                XPPrintEntityList.Add(XPPrintEntity);
            }
            // All groups share one event and one thread. With an empty dictionary no thread
            // starts, _waits stays empty, and the method returns at once.
            if (XPPrintEntityList.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<XPWaybillPrintEntity>> dicParams = new Dictionary<EventWaitHandle, IList<XPWaybillPrintEntity>>();
                ManualResetEvent mrEvent2 = new ManualResetEvent(false);
                _waits.Add(mrEvent2);
                dicParams.Add(mrEvent2, XPPrintEntityList);
                // IsBackground lets the process exit without waiting for this thread. Passing the
                // dictionary as the start argument binds the object overload as the thread entry
                // point.
                new Thread(XPWaybillPrint) { IsBackground = true }.Start(dicParams);
            }
            if (_waits.Count > 0)
            {
                // Blocks the progress-bar worker until the thread has set mrEvent2, which happens
                // after every group has been tried.
                WaitAllThreadListClose(_waits);
            }
            return "";
        }


        /// <summary>
        /// Thread entry point. It chooses the overload from the Site field, takes isSplit and
        /// isPrintDic from the first entity, and passes the whole dictionary on unchanged.
        /// </summary>
        public void XPWaybillPrint(object item)
        {
            Dictionary<EventWaitHandle, IList<XPWaybillPrintEntity>> dicParams = item as Dictionary<EventWaitHandle, IList<XPWaybillPrintEntity>>;
            if (!(item is Dictionary<EventWaitHandle, IList<XPWaybillPrintEntity>>))
            {
                if (string.IsNullOrEmpty(Site))
                {
                    XPWaybillPrint(item, false, null);
                }
                else
                {
                    XPWaybillPrint(item, false, null, Site);
                }
            }
            // The called overload handles the first entry's groups, sets its event and aborts the
            // current thread, so this loop does not get past its first pass.
            foreach (KeyValuePair<EventWaitHandle, IList<XPWaybillPrintEntity>> kp in dicParams)
            {
                IList<XPWaybillPrintEntity> printEntityList = kp.Value;
                if (string.IsNullOrEmpty(Site))
                {
                    if (printEntityList != null && printEntityList.Count > 0)
                    {
                        XPWaybillPrint(item, printEntityList[0].IsSplit, printEntityList[0].isPrintDic);
                    }
                    else
                    {
                        XPWaybillPrint(item, false, null);
                    }
                }
                else
                {
                    if (printEntityList != null && printEntityList.Count > 0)
                    {
                        XPWaybillPrint(item, printEntityList[0].IsSplit, printEntityList[0].isPrintDic, Site);
                    }
                    else
                    {
                        XPWaybillPrint(item, false, null, Site);
                    }
                }
            }
        }

        /// <summary>
        /// Processes every group of the first dictionary entry on the current thread. A failure in
        /// one group is caught and ignored, so the remaining groups still run and the event is
        /// still set.
        /// </summary>
        public void XPWaybillPrint(object item, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            if (isSplit)
            {
                // With isSplit set, the order-code counts start empty for this run.
                reSetordercodeAndNumDic();
            }
            Dictionary<EventWaitHandle, IList<XPWaybillPrintEntity>> dicParams = item as Dictionary<EventWaitHandle, IList<XPWaybillPrintEntity>>;
            foreach (KeyValuePair<EventWaitHandle, IList<XPWaybillPrintEntity>> kp in dicParams)
            {
                EventWaitHandle mrEvent = kp.Key;
                IList<XPWaybillPrintEntity> printEntityList = kp.Value;
                foreach (XPWaybillPrintEntity printEntity in printEntityList)
                {
                    IList<Bill_orders> orderList = printEntity.OrderList;
                    try
                    {
                        GetWaybillInfo(orderList);
                    }
                    catch
                    { }
                }
                // Setting the event releases WaitAllThreadListClose. Abort then ends this thread
                // at once, so only the first entry's event is ever set.
                mrEvent.Set();
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Fills one order group using the shop-only endpoints. Only the first order is sent to the
        /// API, and its results are copied to every order in the group. An empty list throws at
        /// orderList[0], which the caller catches.
        /// </summary>
        public void GetWaybillInfo(IList<Bill_orders> orderList)
        {
            Bill_orders order = orderList[0];
            string tracking_number = string.Empty;
            string first_mile = string.Empty;
            string last_mile = string.Empty;
            string goods_to_declare = string.Empty;
            string lane_code = string.Empty;
            string service_code = string.Empty;
            string warehouse_address = string.Empty;
            string warehouse_id = string.Empty;


            GetParameterForInitRequest r1 = new GetParameterForInitRequest();
            r1.ordersn = order.Ordercode;
            GetParameterForInitResponse prResp = ToolServer.XP.Order.GetParameterForInit(r1, order.Shopid);
            // A null response is retried immediately, with no delay and no attempt limit; the loop
            // ends only on a non-null response. result counts attempts but does not bound the
            // loop.
            if (prResp == null)
            {
                int result = 0;
                while (true)
                {
                    prResp = ToolServer.XP.Order.GetParameterForInit(r1, order.Shopid);
                    if (prResp != null)
                    {
                        break;
                    }
                    result++;
                }
            }
            // Each array names the fields its shipping mode needs. A null array means the mode is
            // not offered; an empty array still counts as offered wherever the code tests only for
            // null.
            string[] PickupP = prResp.Pickup;
            string[] DropoffP = prResp.Dropoff;
            string[] NonIntegratedP = prResp.NonIntegrated;

            bool IsPickUp = false;
            bool IsDropOff = false;
            bool IsNonIntegrated = false;

            InitRequest request = new InitRequest();
            request.OrderSn = order.Ordercode;
            if (PickupP != null)
            {
                IsPickUp = true;
                // The address lookup must run before the time-slot lookup below, because the
                // time-slot request sends request.AddressId. The first address returned is used;
                // on a null or empty list, AddressId keeps its previous value.
                foreach (string item in PickupP)
                {
                    if (item == "address_id")
                    {
                        GetAddressRequest r = new GetAddressRequest();
                        GetAddressResponse resp = ToolServer.XP.Order.GetAddress(r, order.Shopid);
                        if (resp == null || resp.Address_List == null || resp.Address_List.Count <= 0)
                        {
                            break;
                        }
                        else
                        {
                            request.AddressId = DataConvert.ToInt(resp.Address_List[0].Address_Id);
                        }
                        break;
                    }
                }

                // Runs only when Pickup lists pickup_time_id, and takes the first slot offered for
                // the chosen address.
                foreach (string item in PickupP)
                {
                    if (item == "pickup_time_id")
                    {
                        GetTimeSlotRequest r = new GetTimeSlotRequest();
                        r.AddressId = request.AddressId.ToString();
                        r.Ordersn = order.Ordercode;
                        GetTimeSlotResponse resp = ToolServer.XP.Order.GetTimeSlot(r, order.Shopid);
                        if (resp == null || resp.Pickup_Time == null || resp.Pickup_Time.Count <= 0)
                        {
                            break;
                        }
                        else
                        {
                            request.PickupTimeId = resp.Pickup_Time[0].Pickup_Time_Id;
                        }
                        break;
                    }
                }
            }
            if (DropoffP != null)
            {
                // Drop-off is chosen when Dropoff lists fields, or when it is empty and neither
                // Pickup nor NonIntegrated lists any. Example: Pickup null, Dropoff [] and
                // NonIntegrated null sets IsDropOff, while Pickup ["address_id"] with Dropoff []
                // does not.
                if (DropoffP.Length != 0 || ((PickupP == null || PickupP.Length == 0) && (NonIntegratedP == null || NonIntegratedP.Length == 0)))
                {
                    IsDropOff = true;
                    request.BranchId = 0;
                }
                foreach (string item in DropoffP)
                {
                    if (item == "sender_real_name")
                    {
                        // The sender name comes from user config. If it is empty, a modal
                        // XPInitInfoSetView opens on this background thread and the config is read
                        // again; the value can still be empty if nothing was saved.
                        string _sendRealName = ToolServer.ConfigData.GetUserConfig("AppConfig", "XPPrint", "SendRealName", "");
                        if (string.IsNullOrEmpty(_sendRealName))
                        {
                            XPInitInfoSetView XPSetView = new XPInitInfoSetView();
                            XPSetView.ShowDialog();
                            _sendRealName = ToolServer.ConfigData.GetUserConfig("AppConfig", "XPPrint", "SendRealName", "");
                        }
                        request.SenderRealName = _sendRealName;
                    }
                }
                // The existing logistics number is sent as TrackingNo for drop-off, and again
                // below for the non-integrated mode.
                request.TrackingNo = order.Logisticsno;
            }
            if (NonIntegratedP != null)
            {
                // A non-null array, even an empty one, marks the non-integrated mode.
                IsNonIntegrated = true;
                request.TrackingNo = order.Logisticsno;
            }

            request.IsPickUp = IsPickUp;
            request.IsDropOff = IsDropOff;
            request.IsNonIntegrated = IsNonIntegrated;
            InitResponse resp1 = ToolServer.XP.Order.Init(request, order.Shopid);
            if (resp1 != null)
            {
                tracking_number = resp1.tracking_number;
            }
            // Init is called up to 200 more times while no tracking number has come back, so 201
            // calls at most. A null response waits one second before the next try; a non-null
            // response with an empty number retries at once.
            int num = 0;
            while (string.IsNullOrEmpty(tracking_number) && num < 200)
            {
                num++;
                resp1 = ToolServer.XP.Order.Init(request, order.Shopid);
                if (resp1 != null)
                {
                    tracking_number = resp1.tracking_number;
                }
                else
                {
                    Thread.Sleep(1000);
                }
            }
            // An empty tracking number keeps the order's existing logistics number.
            if (string.IsNullOrEmpty(tracking_number))
            {
                tracking_number = order.Logisticsno;
            }

            //面单数据
            GetOrderLogisticsRequest r2 = new GetOrderLogisticsRequest();
            r2.ordersn = order.Ordercode;
            GetOrderLogisticsResponse resp2 = ToolServer.XP.Order.GetOrderLogistics(r2, order.Shopid);
            // Up to 100 more calls, with a one-second pause after each failure, so roughly 100
            // seconds at most.
            if (resp2 == null || resp2.logistics == null)
            {
                for (int i = 0; i < 100; i++)
                {
                    resp2 = ToolServer.XP.Order.GetOrderLogistics(r2, order.Shopid);
                    if (resp2 != null && resp2.logistics != null)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
            // Without logistics data the method returns before anything is written, so a tracking
            // number obtained from Init is not saved.
            if (resp2 == null || resp2.logistics == null)
            {
                return;
            }
            first_mile = resp2.logistics.first_mile_name;
            last_mile = resp2.logistics.last_mile_name;
            goods_to_declare = resp2.logistics.goods_to_declare;
            lane_code = resp2.logistics.lane_code;
            service_code = resp2.logistics.service_code;
            warehouse_address = resp2.logistics.warehouse_address;
            warehouse_id = resp2.logistics.warehouse_id;
            IList<Bill_orders> _logisticNo2Waybills = new List<Bill_orders>();
            // Label contact fields start from the order's own data, with mobile preferred over
            // phone.
            if (!string.IsNullOrEmpty(order.Receivermobile))
            {
                order.XPPhone = order.Receivermobile;
            }
            else
            {
                order.XPPhone = order.Receiverphone;
            }
            order.XPName = order.Receivername;
            order.XPFullAddress = order.Receiverstreetaddress;
            // Where the stored receiver value contains the mask character "*" and the API's
            // recipient value does not, the API value is used for the label field. Example: a
            // stored mobile with asterisks and an API phone without them makes the API phone the
            // XPPhone.
            if (!string.IsNullOrEmpty(order.Receivermobile) && order.Receivermobile.Contains("*") && resp2.logistics.recipient_address!=null && !resp2.logistics.recipient_address.phone.Contains("*"))
            {
                order.XPPhone = resp2.logistics.recipient_address.phone;
            }
            if (order.Receivername.Contains("*") && resp2.logistics.recipient_address != null && !resp2.logistics.recipient_address.name.Contains("*"))
            {
                order.XPName = resp2.logistics.recipient_address.name;
            }
            if (order.Receiverstreetaddress.Contains("*") && resp2.logistics.recipient_address != null && !resp2.logistics.recipient_address.full_address.Contains("*"))
            {
                order.XPFullAddress = resp2.logistics.recipient_address.full_address;
            }

            // Every order in the group gets the same tracking number and label data. ShortAddress,
            // Signature, KcSaleCheckCode, KcSaleCheckInCode, PackageCenterName and EncryptedData
            // hold first mile, last mile, lane code, service code, warehouse address and warehouse
            // id.
            foreach (Bill_orders order1 in orderList)
            {
                order1.Logisticsno = tracking_number;
                order1.ShortAddress = first_mile;
                order1.Signature = last_mile;
                // Only the exact string "False" gives "P"; "false", an empty string or null all
                // give "T".
                if (goods_to_declare == "False")
                {
                    order1.PackageCenterCode = "P";
                }
                else
                {
                    order1.PackageCenterCode = "T";
                }
                order1.KcSaleCheckCode = lane_code;
                order1.KcSaleCheckInCode = service_code;
                order1.PackageCenterName = warehouse_address;
                order1.EncryptedData = warehouse_id;
                _logisticNo2Waybills.Add(order1);
            }
            // The whole group is saved in one call, with 45 passed as the first argument.
            _service.UpdateOrderLogisticNo(45, _logisticNo2Waybills);
        }


        /// <summary>
        /// Same loop as the plain overload, but it calls the site-aware GetWaybillInfo. Failures
        /// per group are swallowed, and the thread aborts after setting the first entry's event.
        /// </summary>
        public void XPWaybillPrint(object item, bool isSplit, Dictionary<string, bool> isPrintDic, string Site)
        {
            if (isSplit)
            {
                reSetordercodeAndNumDic();
            }
            Dictionary<EventWaitHandle, IList<XPWaybillPrintEntity>> dicParams = item as Dictionary<EventWaitHandle, IList<XPWaybillPrintEntity>>;
            foreach (KeyValuePair<EventWaitHandle, IList<XPWaybillPrintEntity>> kp in dicParams)
            {
                EventWaitHandle mrEvent = kp.Key;
                IList<XPWaybillPrintEntity> printEntityList = kp.Value;
                foreach (XPWaybillPrintEntity printEntity in printEntityList)
                {
                    IList<Bill_orders> orderList = printEntity.OrderList;
                    try
                    {
                        GetWaybillInfo(orderList, Site);
                    }
                    catch
                    { }
                }
                mrEvent.Set();
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Site-aware variant that resolves a sub-shop id for the site when needed and routes the
        /// API calls through it. Each call is made only once, and any null response returns without
        /// saving. It skips the address and time-slot lookups and the recipient unmasking done by
        /// the plain variant.
        /// </summary>
        public void GetWaybillInfo(IList<Bill_orders> orderList, string Site)
        {
            Bill_orders order = orderList[0];
            string tracking_number = string.Empty;
            string first_mile = string.Empty;
            string last_mile = string.Empty;
            string goods_to_declare = string.Empty;
            string lane_code = string.Empty;
            string service_code = string.Empty;
            string warehouse_address = string.Empty;
            string warehouse_id = string.Empty;
            string aShopId = string.Empty;

            Sys_shop s = ToolServer.ShopData.GetShopById(order.Shopid);

            GetParameterForInitRequest r1 = new GetParameterForInitRequest();
            r1.ordersn = order.Ordercode;
            GetParameterForInitResponse prResp = null;

            // A sub-shop is looked up only for sites other than TW, on shops whose Processid is 1.
            // The loop has no break, so when several entries match the site the last one's AShopId
            // wins. With no match, aShopId stays empty and is still passed to GetParameterForInit.
            if (Site != "TW" && s.Processid == 1)
            {
                GetShopInfoRequest Sr = new GetShopInfoRequest();
                ShopInfoResponse SirResp = ToolServer.XP.Order.ShopInfo(Sr, order.Shopid);
                foreach (SipAShops item in SirResp.SipAShop)
                {
                    if (item.Country == Site)
                    {
                        aShopId = item.AShopId;
                    }
                }
                prResp = ToolServer.XP.Order.GetParameterForInit(r1, order.Shopid, aShopId);
            }
            else
            {
               prResp = ToolServer.XP.Order.GetParameterForInit(r1, order.Shopid);
            }

            if (prResp == null)
            {
                return;
            }
            string[] PickupP = prResp.Pickup;
            string[] DropoffP = prResp.Dropoff;
            string[] NonIntegratedP = prResp.NonIntegrated;

            bool IsPickUp = false;
            bool IsDropOff = false;
            bool IsNonIntegrated = false;

            InitRequest request = new InitRequest();
            request.OrderSn = order.Ordercode;
            if (PickupP != null)
            {
                IsPickUp = true;
                // Pickup sends address 0 and an empty time slot instead of looking them up.
                request.AddressId = 0;
                request.PickupTimeId = "";
            }
            if (DropoffP != null)
            {
                // Unlike the plain variant, any non-null Dropoff array, even an empty one, selects
                // drop-off.
                IsDropOff = true;
                request.BranchId = 0;
                foreach (string item in DropoffP)
                {
                    if (item == "sender_real_name")
                    {
                        string _sendRealName = ToolServer.ConfigData.GetUserConfig("AppConfig", "XPPrint", "SendRealName", "");
                        if (string.IsNullOrEmpty(_sendRealName))
                        {
                            XPInitInfoSetView XPSetView = new XPInitInfoSetView();
                            XPSetView.ShowDialog();
                            _sendRealName = ToolServer.ConfigData.GetUserConfig("AppConfig", "XPPrint", "SendRealName", "");
                        }
                        request.SenderRealName = _sendRealName;
                    }
                }
                request.TrackingNo = order.Logisticsno;
            }
            if (NonIntegratedP != null)
            {
                IsNonIntegrated = true;
                request.TrackingNo = order.Logisticsno;
            }

            request.IsPickUp = IsPickUp;
            request.IsDropOff = IsDropOff;
            request.IsNonIntegrated = IsNonIntegrated;
            InitResponse resp1 = null;
            // With an empty aShopId, the shop-only overloads are used for Init and for the
            // logistics request.
            if (!string.IsNullOrEmpty(aShopId))
            {
                resp1 = ToolServer.XP.Order.Init(request, order.Shopid, aShopId);
            }
            else
            {
                resp1 = ToolServer.XP.Order.Init(request, order.Shopid);
            }
            if (resp1 == null)
            {
                return;
            }
            // An empty tracking number keeps the order's existing logistics number.
            tracking_number = string.IsNullOrEmpty(resp1.tracking_number) ? order.Logisticsno : resp1.tracking_number;

            //面单数据
            GetOrderLogisticsRequest r2 = new GetOrderLogisticsRequest();
            r2.ordersn = order.Ordercode;
            GetOrderLogisticsResponse resp2 = null;
            if (!string.IsNullOrEmpty(aShopId))
            {
                resp2 = ToolServer.XP.Order.GetOrderLogistics(r2, order.Shopid,aShopId);
            }
            else
            {
                resp2 = ToolServer.XP.Order.GetOrderLogistics(r2, order.Shopid);
            }
            // No retries here: a null response, or one without logistics, leaves the orders
            // unchanged.
            if (resp2 == null || resp2.logistics == null)
            {
                return;
            }
            first_mile = resp2.logistics.first_mile_name;
            last_mile = resp2.logistics.last_mile_name;
            goods_to_declare = resp2.logistics.goods_to_declare;
            lane_code = resp2.logistics.lane_code;
            service_code = resp2.logistics.service_code;
            warehouse_address = resp2.logistics.warehouse_address;
            warehouse_id = resp2.logistics.warehouse_id;
            IList<Bill_orders> _logisticNo2Waybills = new List<Bill_orders>();
            // Label fields are copied straight from the logistics response; the receiver masking
            // check of the plain variant is not done here.
            foreach (Bill_orders order1 in orderList)
            {
                order1.Logisticsno = tracking_number;
                order1.ShortAddress = first_mile;
                order1.Signature = last_mile;
                if (goods_to_declare == "False")
                {
                    order1.PackageCenterCode = "P";
                }
                else
                {
                    order1.PackageCenterCode = "T";
                }
                order1.KcSaleCheckCode = lane_code;
                order1.KcSaleCheckInCode = service_code;
                order1.PackageCenterName = warehouse_address;
                order1.EncryptedData = warehouse_id;
                _logisticNo2Waybills.Add(order1);
            }
            _service.UpdateOrderLogisticNo(45, _logisticNo2Waybills);
        }

        #region 等待所有关闭线程


        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so the list is waited on in chunks of 64,
        /// one chunk after another. Example: 130 handles give count1 = 2 chunks (0-63 and 64-127)
        /// and count2 = 2 left over (128-129), stored under key count1 + 1 = 3. Fewer than 64
        /// handles go to a single WaitAll.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dicThreadTask = new Dictionary<int, List<EventWaitHandle>>();
            // Exactly 64 handles give one full chunk and no remainder.
            if (waits.Count / 64 > 0)
            {
                int count1 = waits.Count / 64;
                int count2 = 0;
                for (int i = 0; i < count1; i++)
                {
                    List<EventWaitHandle> waitList2 = new List<EventWaitHandle>();
                    int count = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        waitList2.Add(waits[j]);
                        count++;
                    }
                    dicThreadTask.Add(i, waitList2);
                }
                if (waits.Count % 64 > 0)
                {
                    count2 = waits.Count - count1 * 64;
                }
                if (count2 > 0)
                {
                    List<EventWaitHandle> waitList2 = new List<EventWaitHandle>();
                    int count = 0;
                    for (int n = 0; n < count2; n++)
                    {
                        waitList2.Add(waits[count1 * 64 + n]);
                        count++;
                    }
                    // The remainder key skips count1. This has no effect, because the dictionary
                    // is only enumerated.
                    dicThreadTask.Add(count1 + 1, waitList2);
                }

                // Chunks are waited on in turn, so the method returns only after every handle in
                // every chunk is signalled.
                foreach (KeyValuePair<int, List<EventWaitHandle>> kp in dicThreadTask)
                {
                    if (kp.Value.Count > 0)
                    {
                        WaitHandle[] waitHandles = kp.Value.ToArray();
                        WaitHandle.WaitAll(waitHandles);
                    }
                }
            }
            else
            {
                WaitHandle[] waitHandles = waits.ToArray();
                WaitHandle.WaitAll(waitHandles);
            }
        }



        #endregion
    }
}
