/*
 * Requests shipping-label (waybill) numbers for batches of orders through the TMSSDK client and
 * writes each number and its print data back onto the orders and into storage. The public TMSPrint
 * entry takes the logistics company from the first non-empty order list and validates the account
 * and sender address with tmsPrintCheck. Under a progress bar it then starts one background thread
 * that walks the orders in groups of up to ten. Each group goes either to tmsWaybillGet or to
 * tmsWaybillGetBySplit, which build the request JSON from tmsParasGet and tmsTemplateUrlGet, parse
 * the returned print data and persist the result. tmsNewWaybillGet adds a further label to an
 * order that already has one. The instance shares _waits between the caller and the worker thread,
 * and shares ordercodeAndNumDic across split batches.
 */
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TMSSDK.request;
using TMSSDK.response;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.Common;
using Newtonsoft.Json;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// Presenter that drives label retrieval and persistence; the waiting caller and its worker
    /// thread share one instance, so the fields below are read and replaced from both threads
    /// during a run.
    /// </summary>
    public class TmsWaybillCodeGetPresenter : ITmsWaybillCodeGetPresenter, IPresenterBase
    {
        /// <summary>
        /// Wait handles for the current run's worker thread. The private TMSPrint replaces this
        /// list on every call, so a second run on the same instance drops the handles of the first.
        /// </summary>
        List<EventWaitHandle> _waits;
        /// <summary>
        /// Data service for delivery addresses, logistics-number updates, logistics-number count
        /// records and encrypted print data.
        /// </summary>
        IOrderPrintByCaiNiaoService _service;
        /// <summary>
        /// Reads and writes split-print records; only tmsNewWaybillGet uses it, to number extra
        /// labels per order.
        /// </summary>
        ISplitRecordService _splitRecordService;
        /// <summary>
        /// Cached settings dialog; see the TMSAccountSetView property.
        /// </summary>
        TMSAccountSetView _tmsAccountSetView;
        /// <summary>
        /// Cached shared print helper; see the PrintCommonPresenter property.
        /// </summary>
        IPrintCommonPresenter _printCommonPresenter;
        /// <summary>
        /// Order codes seen in split batches, each added once with value 0. Split runs start by
        /// replacing the whole map through reSetordercodeAndNumDic, so entries never carry over
        /// between split runs.
        /// </summary>
        Dictionary<string, int> ordercodeAndNumDic = new Dictionary<string, int>();
        /// <summary>
        /// Only the two services arrive by injection; the dialog and the print helper are created
        /// lazily on first use.
        /// </summary>
        public TmsWaybillCodeGetPresenter(IOrderPrintByCaiNiaoService orderPrintByCaiNiaoService, ISplitRecordService splitRecordService)
        {
            // Stored for the address, order-update and count-record calls made while labels are
            // fetched.
            _service = orderPrintByCaiNiaoService;
            // Kept for tmsNewWaybillGet, which sums and writes split records.
            _splitRecordService = splitRecordService;
        }
        /// <summary>
        /// Created on first access and then reused, so tmsPrintCheck and showSetView open the same
        /// dialog instance each time.
        /// </summary>
        public TMSAccountSetView TMSAccountSetView
        {
            get
            {
                // Lazy creation with no lock; a first access from two threads at once could build
                // two dialogs.
                if (_tmsAccountSetView == null)
                {
                    _tmsAccountSetView = new TMSAccountSetView();
                }
                return _tmsAccountSetView;
            }
        }

        /// <summary>
        /// Resolved on first access through ObjectGetter and reused for every later helper call in
        /// this class.
        /// </summary>
        public IPrintCommonPresenter PrintCommonPresenter
        {
            get
            {
                if (_printCommonPresenter == null)
                {
                    // The helper supplies code mappings, string conversion, the service fragment
                    // for requests and record keeping used throughout the label calls.
                    _printCommonPresenter = ObjectGetter.GetPresenter<IPrintCommonPresenter>();
                }
                return _printCommonPresenter;
            }
        }

        /// <summary>
        /// Entry point for a print run. dicPrintNoAndOrderList maps a key to one list of orders;
        /// isPrintDic travels unchanged down to the split path.
        /// </summary>
        public void TMSPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            // Stays 0 if no list has a non-null first order; tmsPrintCheck is then asked about
            // company id 0.
            int logisticscompanyid = 0;
            string errorMessage = string.Empty;
            // Stops at the first key whose list has a non-null first order, so that order's
            // company stands for the whole run. Example: key A maps to an empty list and key B
            // starts with an order of company 7, so 7 is checked.
            foreach (var item in dicPrintNoAndOrderList.Keys)//以物流公司来分拣
            {
                var orderList = dicPrintNoAndOrderList[item];
                if (orderList != null && orderList.Count > 0)
                {
                    var bill_orders = orderList[0];
                    if (bill_orders != null)
                    {
                        logisticscompanyid = bill_orders.Logisticscompanyid;
                        break;
                    }
                }
            }
            // tmsPrintCheck shows its own message boxes and returns null on failure, so nothing is
            // reported here; errorMessage is only filled for the ref contract.
            TMSDelivery tmsDelivery = tmsPrintCheck(logisticscompanyid, ref errorMessage);
            // A null delivery ends the run before any request is sent.
            if (tmsDelivery != null)
            {
                // The arguments after the delegate are passed in this exact order and the private
                // TMSPrint reads them back by position 0 to 5, so adding or reordering one here
                // needs the same change there.
                ExcuteUseProgessBar.Excute("获取单号", new ExcuteDelegate(TMSPrint), dicPrintNoAndOrderList, isCaiNiaoTool, sysId, isSplit, isPrintDic, tmsDelivery);
            }
        }

        /// <summary>
        /// Runs under the progress bar. It wraps every order list in a TMSPrintEntity, hands all of
        /// them to a single background thread and blocks until that thread signals. It returns an
        /// empty string in every case.
        /// </summary>
        private string TMSPrint(params object[] parms)
        {
            // Position 0 must be the dictionary; a wrong type gives null here and the dic.Keys
            // below then throws.
            var dic = parms[0] as Dictionary<string, IList<Bill_orders>>;
            var isCaiNiaoTool = DataConvert.ToBoolean(parms[1]);
            var sysId = DataConvert.ToInt(parms[2]);
            var isSplit = DataConvert.ToBoolean(parms[3]);
            Dictionary<string, bool> isPrintDic = parms[4] as Dictionary<string, bool>;
            var tmsDelivery = parms[5] as TMSDelivery;
            // Fresh list per run; the worker thread signals the handle added below when it
            // finishes.
            _waits = new List<EventWaitHandle>();
            IList<TMSPrintEntity> printEntities = new List<TMSPrintEntity>();
            TMSPrintEntity printEntity = null;

            // The key copy lets the loop index keys by position. An empty key gives an entity with
            // an empty order list rather than a lookup.
            List<string> list = new List<string>(dic.Keys);
            for (int i = 0; i < dic.Keys.Count; i++)
            {
                string key = string.Empty;
                if (list.Count > 0)
                {
                    key = list[i];
                }
                IList<Bill_orders> ordrList = new List<Bill_orders>();
                if (!string.IsNullOrEmpty(key))
                {
                    ordrList = dic[key];
                }
                // Every entity carries the same flags, delivery and print map, so the worker can
                // take IsSplit and isPrintDic from the first one.
                printEntity = new TMSPrintEntity();
                printEntity.isCaiNiaoTool = isCaiNiaoTool;
                printEntity.OrderList = ordrList;
                printEntity.SysId = sysId;
                printEntity.IsSplit = isSplit;
                printEntity.isPrintDic = isPrintDic;
                printEntity.tmsDelivery = tmsDelivery;
                printEntities.Add(printEntity);
            }
            // With an empty dictionary no thread is started and _waits stays empty, so the wait
            // below is skipped.
            if (printEntities.Count > 0)
            {
                // One handle maps to the full entity list, so exactly one worker handles the whole
                // run in sequence.
                Dictionary<EventWaitHandle, IList<TMSPrintEntity>> dicThread = new Dictionary<EventWaitHandle, IList<TMSPrintEntity>>();
                // Created unsignalled; the worker sets it after its last entity, which is what
                // ends the wait below.
                ManualResetEvent _wait = new ManualResetEvent(false);
                _waits.Add(_wait);
                dicThread.Add(_wait, printEntities);

                // Starts the single-argument TMSPrint overload, which receives dicThread as its
                // object argument.
                Thread thread = new Thread(new ParameterizedThreadStart(TMSPrint));
                // Background thread, so it does not keep the process alive if the application
                // exits while labels are pending.
                thread.IsBackground = true;
                thread.Start(dicThread);
            }
            if (_waits.Count > 0)
            {
                // Hands the handles to the shared helper. The worker's dic.Key.Set() is the signal
                // this wait relies on.
                PrintCommonPresenter.WaitAllThreadListClose(_waits);
            }
            return "";
        }
        /// <summary>
        /// Thread entry point. It reads IsSplit and isPrintDic from the first entity of each entry
        /// and passes the whole dictionary on. Because the private TMSPrint builds one entry, the
        /// loop runs once.
        /// </summary>
        public void TMSPrint(object item)
        {
            var dicThread = item as Dictionary<EventWaitHandle, IList<TMSPrintEntity>>;
            // Anything other than the expected dictionary is passed on with split off and no print
            // map.
            if (!(item is Dictionary<EventWaitHandle, IList<TMSPrintEntity>>))
            {
                TMSPrint(item, false, null);
            }
            foreach (KeyValuePair<EventWaitHandle, IList<TMSPrintEntity>> dic in dicThread)
            {
                var entities = dic.Value;
                if (entities != null && entities.Count > 0)
                {
                    // Split mode and the print map come from the first entity only; this is
                    // correct because all entities in a run share them.
                    TMSPrint(item, entities[0].IsSplit, entities[0].isPrintDic);
                }
                else
                {
                    // An entry with no entities still goes through the worker, which then just
                    // signals the handle.
                    TMSPrint(item, false, null);
                }
            }
        }

        /// <summary>
        /// Turns a value into a quoted, escaped JSON string literal, with null sent as an empty
        /// string. Example: a"b becomes "a\"b" including the outer quotes. Every value that the
        /// request builders splice into their hand-built JSON passes through here.
        /// </summary>
        private static string ToJsonString(string value)
        {
            return JsonConvert.ToString(value ?? string.Empty);
        }

        /// <summary>
        /// Replaces the map instead of clearing it, so any caller still holding the old dictionary
        /// keeps its entries.
        /// </summary>
        public void reSetordercodeAndNumDic()
        {
            ordercodeAndNumDic = new Dictionary<string, int>();
        }
        /// <summary>
        /// Worker body. It walks the entities, queues each eligible order list and sends queued
        /// lists in groups of ten, or fewer at the end. Split mode goes to tmsWaybillGetBySplit and
        /// normal mode to tmsWaybillGet. Afterwards it signals the caller's handle.
        /// </summary>
        public void TMSPrint(object item, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            // A split run starts with an empty order-code map before any group is sent.
            if (isSplit)
            {
                reSetordercodeAndNumDic();
            }
            var dicThread = item as Dictionary<EventWaitHandle, IList<TMSPrintEntity>>;
            foreach (KeyValuePair<EventWaitHandle, IList<TMSPrintEntity>> dic in dicThread)
            {
                // index counts entities seen and i counts entities queued; the batching below
                // compares both.
                int index = 0;
                int i = 0;
                // Collects whole order lists, one per queued entity; it is cleared after each full
                // group of ten.
                IList<IList<Bill_orders>> orderList = new List<IList<Bill_orders>>();
                var entities = dic.Value;
                foreach (TMSPrintEntity entity in entities)
                {
                    index++;
                    var list = entity.OrderList;
                    // Placeholder so IsPackage can be read even when an entity's list is empty.
                    Bill_orders bills_Order = new Bill_orders();
                    if (list != null && list.Count > 0)
                    {
                        bills_Order = list[0];
                    }

                    // Fixed print-template addresses; each is written to the IsvUrl section of the
                    // user config under its own key.
                    string shortAddressUrl = "http://cloudprint.cainiao.com/template/standard/60185/66";
                    string shortAddressUrlMiddleFont = "http://cloudprint.cainiao.com/template/standard/215024/21";//菜鸟物流云分拣码
                    string shortAddressUrlBigFont = "http://cloudprint.cainiao.com/template/standard/215524/16";
                    string shortAddressUrlSmallDisc = "http://cloudprint.cainiao.com/template/standard/257174/1";//圆通小盘
                    string shortAddressUrlMiddleDisc = "http://cloudprint.cainiao.com/template/standard/256967/1";//圆通中盘
                    string shortAddressUrlBigDisc = "http://cloudprint.cainiao.com/template/standard/256968/1";//圆通大盘
                    string shortAddressUrlMiddleFontYL = "http://cloudprint.cainiao.com/template/standard/289203/17";//圆通中楷体分拣码
                    string shortAddressUrlMiddleYLUrl = "http://cloudprint.cainiao.com/template/standard/300079/5";//圆通中宋体
                    string shortAddressUrlBigYLUrl = "http://cloudprint.cainiao.com/template/standard/300679/6";//圆通大宋体
                    if (!string.IsNullOrEmpty(shortAddressUrl))
                    {
                        // These writes repeat for every entity, storing the same values each time,
                        // before the entity is batched.
                        ConfigData.SetUserConfig("AppConfig", "IsvUrl", "NewIsvUrl", shortAddressUrl);
                    }
                    if (!string.IsNullOrEmpty(shortAddressUrlMiddleFont))
                    {
                        ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvMiddleFontUrl", shortAddressUrlMiddleFont);
                    }
                    if (!string.IsNullOrEmpty(shortAddressUrlBigFont))
                    {
                        ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvBigFontUrl", shortAddressUrlBigFont);
                    }
                    if (!string.IsNullOrEmpty(shortAddressUrlSmallDisc))
                    {
                        ConfigData.SetUserConfig("AppConfig", "IsvUrl", "smallDiscUrl", shortAddressUrlSmallDisc);
                    }
                    if (!string.IsNullOrEmpty(shortAddressUrlMiddleDisc))
                    {
                        ConfigData.SetUserConfig("AppConfig", "IsvUrl", "middleDiscUrl", shortAddressUrlMiddleDisc);
                    }
                    if (!string.IsNullOrEmpty(shortAddressUrlBigDisc))
                    {
                        ConfigData.SetUserConfig("AppConfig", "IsvUrl", "bigDiscUrl", shortAddressUrlBigDisc);
                    }
                    if (!string.IsNullOrEmpty(shortAddressUrlMiddleFontYL))
                    {
                        ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvYlUrl", shortAddressUrlMiddleFontYL);
                    }
                    if (!string.IsNullOrEmpty(shortAddressUrlMiddleYLUrl))
                    {
                        ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvMiddleYLUrl", shortAddressUrlMiddleYLUrl);
                    }
                    if (!string.IsNullOrEmpty(shortAddressUrlBigYLUrl))
                    {
                        ConfigData.SetUserConfig("AppConfig", "IsvUrl", "IsvBigYLUrl", shortAddressUrlBigYLUrl);
                    }

                    // Normal mode queues only orders whose IsPackage is 0, while split mode queues
                    // every entity. The single | evaluates both sides but gives the same result as
                    // ||.
                    if (bills_Order.IsPackage == 0 | isSplit)
                    {
                        // Example: 23 queued entities are sent as 10, then 10, then the last 3
                        // when index reaches the entity count.
                        i++;
                        orderList.Add(list);
                        // A full group of ten is sent at once and then cleared. If the tenth
                        // queued entity is also the last one, this branch sends it and the else-if
                        // below is skipped.
                        if (i % 10 == 0)
                        {
                            if (orderList.Count > 0)
                            {
                                if (isSplit)
                                {
                                    // Split mode sends the group with this entity's delivery,
                                    // sysId and print map; all entities share these values.
                                    tmsWaybillGetBySplit(orderList, entity.tmsDelivery, entity.SysId, entity.isPrintDic);
                                }
                                else
                                {
                                    tmsWaybillGet(orderList, entity.tmsDelivery, entity.SysId);
                                }
                                // Cleared only after a full group; after the final partial group
                                // the loop ends anyway.
                                orderList.Clear();
                            }
                        }
                        else if (index == entities.Count)
                        {
                            if (orderList.Count > 0)
                            {
                                if (isSplit)
                                {
                                    tmsWaybillGetBySplit(orderList, entity.tmsDelivery, entity.SysId, entity.isPrintDic);
                                }
                                else
                                {
                                    tmsWaybillGet(orderList, entity.tmsDelivery, entity.SysId);
                                }
                            }
                        }
                    }
                    else if (index == entities.Count && orderList.Count > 0)
                    {
                        tmsWaybillGet(orderList, entity.tmsDelivery, entity.SysId);
                    }
                }
                // Set must run before the abort, since nothing after the abort runs and the
                // waiting caller is released only by this signal.
                dic.Key.Set();
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// Modal message dialog; Start receives the text before ShowDialog blocks until it closes.
        /// </summary>
        public void showMessage(string msg)
        {
            ShowMessage show = new ShowMessage();
            show.Start(msg);
            show.ShowDialog();
        }
        /// <summary>
        /// Opens the shared settings dialog modally, the same instance tmsPrintCheck opens when no
        /// token is stored.
        /// </summary>
        public void showSetView()
        {
            TMSAccountSetView.ShowDialog();
        }
        /// <summary>
        /// Checks that the configured account can issue labels for the company and resolves the
        /// sender address. It returns null after showing a message box on any failure. If no token
        /// exists even after the settings dialog, it skips all checks and returns the new
        /// TMSDelivery with no address set.
        /// </summary>
        public TMSDelivery tmsPrintCheck(int logisticscompanyid, ref string errorMessage)
        {
            int cpType = 0;
            int printTotal = 0;
            string errorMsg = string.Empty;
            // The company id is first mapped to a company value, then to the carrier code sent to
            // the service.
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);
            cpCode = PrintCommonPresenter.GetCPCode(cpCode);

            // Token sent as the logistic provider id on every request.
            string providerId = ConfigData.GetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", "");

            // Saved sender address, stored as one string of province, city, district and detail;
            // empty means take the first address of the first account.
            var deliveryID = ConfigData.GetUserConfig("AppConfig", "TMSBranchAddress", "TMSBranchAddressValue", "");
            var useDeliveryAddress = false;
            TMSDelivery delivery = new TMSDelivery();
            WaybillBranchAccount selectAccount = new WaybillBranchAccount();
            // With no token the settings dialog opens modally, and the token is read again
            // afterwards to pick up what the user saved.
            if (string.IsNullOrEmpty(providerId))
            {
                TMSAccountSetView.ShowDialog();
            }
            providerId = ConfigData.GetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", "");
            if (!string.IsNullOrEmpty(providerId))
            {
                // Returns the branch accounts of the first subscription entry and sets cpType; a
                // service error comes back in errorMsg.
                List<WaybillBranchAccount> accountList = tmsWaybillSubscriptionQuery(cpCode, providerId, ref errorMsg, ref cpType);
                // A service error is shown and stops the check before any account is chosen.
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    errorMessage = errorMsg;
                    MessageBox.Show(errorMessage);
                    return null;
                }
                // With a saved address, accounts are searched in order and the first account
                // holding a matching address wins. Without one, the first account and its first
                // address are used.
                foreach (WaybillBranchAccount account in accountList)
                {
                    if (!string.IsNullOrEmpty(deliveryID))
                    {
                        IList<AddressDto> listAddress = account.ShippAddressCols;
                        if (listAddress.Count > 0)
                        {
                            foreach (AddressDto addr in listAddress)
                            {
                                // Parts are joined with no separator and compared exactly.
                                // Example: A, B, C and D give ABCD, which must equal the saved
                                // value.
                                string add = addr.Province + addr.City + addr.District + addr.Detail;
                                if (deliveryID == add)
                                {
                                    useDeliveryAddress = true;
                                    selectAccount = account;
                                    delivery.province = addr.Province;
                                    delivery.city = addr.City;
                                    delivery.district = addr.District;
                                    delivery.streetaddress = addr.Detail;
                                    break;
                                }
                            }
                        }
                        // Leaves the account loop once an address matched; otherwise the next
                        // account is searched.
                        if (useDeliveryAddress)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // The else branch runs on the first pass, so it always picks
                        // accountList[0] and breaks at once.
                        useDeliveryAddress = true;
                        selectAccount = accountList[0];
                        IList<AddressDto> listAddress = selectAccount.ShippAddressCols;
                        // An account without addresses still counts as selected, but the delivery
                        // is returned with empty address parts.
                        if (listAddress != null && listAddress.Count > 0)
                        {
                            delivery.province = listAddress[0].Province;
                            delivery.city = listAddress[0].City;
                            delivery.district = listAddress[0].District;
                            delivery.streetaddress = listAddress[0].Detail;
                        }
                        break;
                    }

                }
                // The balance is read only when an account was selected; if no account matched,
                // the not-opened message is set instead.
                if (useDeliveryAddress)
                {
                    // For cpType 1 or 4 the count is fixed at 1000000, so the zero-balance check
                    // below cannot fail for them.
                    if (cpType == 1 || cpType == 4)
                    {
                        printTotal = 1000000;
                    }
                    else
                    {
                        // Other types use the account's Quantity converted to int; a missing or
                        // unparsable value gives 0, as far as DataConvert yields 0, and is
                        // rejected below.
                        printTotal = DataConvert.ToInt(selectAccount.Quantity);
                    }
                }
                else
                {
                    errorMessage = "您暂未开通当前快递公司的电子面单，请开通后再行打印！";
                }
                // Shows the not-opened message set just above and stops.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    MessageBox.Show(errorMessage);
                    return null;
                }
                // A zero or negative remaining count is shown as an error and stops the print.
                if (printTotal <= 0)
                {
                    errorMessage = "当前所选快递的电子面单数为0，请充值单号后再行打印！";
                    MessageBox.Show(errorMessage);
                    return null;
                }
            }
            // The returned delivery holds only the four sender address parts, which the request
            // builders copy into the sender block.
            return delivery;
        }
        /// <summary>
        /// Collects the request fields for one order: receiver region, both phone numbers, the
        /// channel code, the JSON order-code array, item name, sender address record and carrier
        /// code. Everything runs in one try, so an exception logs a fixed message and leaves the
        /// remaining fields empty. The entity is still returned.
        /// </summary>
        public TMSParasEntity tmsParasGet(Bill_orders order, string ordercodes, int sysId)
        {
            string city = string.Empty;
            string province = string.Empty;
            string area = string.Empty;
            string sourceFrom = string.Empty;
            string consigneePhone = string.Empty;
            string sendPhone = string.Empty;
            string codes = string.Empty;
            string itemName = string.Empty;
            string cpCode = string.Empty;
            Sys_sysDistrict receiverDistrictById = null;
            Bill_delivery deliveryAddress = null;
            Sys_sysDistrict parentDistrict = null;

            try
            {
                if (order != null)
                {
                    ShopData.GetShopById(order.Shopid);
                    // District record looked up by id; it is used further down only when the
                    // district text cannot be split into three parts.
                    receiverDistrictById = BaseData.GetDistrictById(order.Receiverdistrictid);
                    // Deliveryaddressid 0 means no address is set on the order. The sysId's
                    // address list is used then: a lone entry is taken, otherwise the first
                    // default one, and none stays null. A non-zero id is looked up directly.
                    if ((order.Deliveryaddressid == 0))
                    {
                        IList<Bill_delivery> deliveryAddresses = _service.GetBillDeliveryAddressesList(sysId);
                        if (deliveryAddresses != null && deliveryAddresses.Count > 0)
                        {
                            if (deliveryAddresses.Count > 1)
                            {
                                foreach (var item in deliveryAddresses)
                                {
                                    if (item.Isdefault)
                                    {
                                        deliveryAddress = item;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                deliveryAddress = deliveryAddresses[0];
                            }

                        }
                    }
                    else
                    {
                        deliveryAddress = _service.GetBillDeliveryAddress(sysId, order.Deliveryaddressid);
                    }
                    // The mobile number is preferred. Otherwise the landline is used, cut to 19
                    // characters when the trimmed number is longer than 19.
                    if (string.IsNullOrEmpty(order.Receivermobile))
                    {
                        if (!string.IsNullOrEmpty(order.Receiverphone))
                        {
                            if (order.Receiverphone.Trim().Length > 19)
                            {
                                consigneePhone = PrintCommonPresenter.GetConvertStr(order.Receiverphone).Substring(0, 19);
                            }
                            else
                            {
                                consigneePhone = PrintCommonPresenter.GetConvertStr(order.Receiverphone);
                            }
                        }
                    }
                    else
                    {
                        consigneePhone = PrintCommonPresenter.GetConvertStr(order.Receivermobile);
                    }
                    // Only the text before the first comma is kept, then capped at 30 characters.
                    // Example: Cup,Plate gives Cup.
                    if (order.Productname.Trim().Contains(","))
                    {
                        itemName = PrintCommonPresenter.GetConvertStr(order.Productname).Substring(0, PrintCommonPresenter.GetConvertStr(order.Productname).IndexOf(','));
                        if (itemName.Length > 30)
                        {
                            itemName = itemName.Substring(0, 30);
                        }
                    }
                    else
                    {
                        itemName = PrintCommonPresenter.GetConvertStr(order.Productname);
                        if (itemName.Length > 30)
                        {
                            itemName = itemName.Substring(0, 30);
                        }
                    }
                }
                // Maps sysId to the channel code sent as orderChannelsType; any id not listed
                // gives OTHERS.
                if (sysId == 1)//淘宝订单
                {
                    sourceFrom = "TB";
                }
                else if (sysId == 9)//京东订单
                {
                    sourceFrom = "JD";
                }
                else if (sysId == (int)OrderSys.DDLD)
                {
                    sourceFrom = "DD";
                }
                else if (sysId == (int)OrderSys.Amazon)
                {
                    sourceFrom = "AMAZON";
                }
                else if (sysId == (int)OrderSys.SN)
                {
                    sourceFrom = "SN";
                }
                else if (sysId == (int)OrderSys.WPH)
                {
                    sourceFrom = "WPH";
                }
                else if (sysId == (int)OrderSys.PELBETEC)
                {
                    sourceFrom = "PELBETEC";
                }
                else if (sysId == (int)OrderSys.YHD)
                {
                    sourceFrom = "YHD";
                }
                else if (sysId == (int)OrderSys.Ixvonex)
                {
                    sourceFrom = "1688";
                }
                else
                {
                    sourceFrom = "OTHERS";
                }
                // sysId 0, or district text of exactly three space-separated parts, is split as
                // province, city and area without conversion. Example: P C A. With sysId 0 and no
                // space the three fields stay empty.
                if ((sysId == 0) || (order.Receiverdistrict.Contains(" ") && order.Receiverdistrict.Split(' ').Length == 3))
                {
                    string districts = order.Receiverdistrict;
                    if (districts.Contains(" "))
                    {
                        string[] array = districts.Split(' ');
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (i == 0)
                            {
                                province = array[i];
                            }
                            else if (i == 1)
                            {
                                city = array[i];
                            }
                            else if (i == 2)
                            {
                                area = array[i];
                            }
                        }
                    }
                }
                else if (receiverDistrictById != null)
                {
                    // The parent of the receiver district decides the level. If the parent's own
                    // Parentid is 0 the parent is top level, so the district is a city; otherwise
                    // it is an area below a city.
                    parentDistrict = BaseData.GetDistrictById(receiverDistrictById.Parentid);
                    if (parentDistrict != null)
                    {
                        if (parentDistrict.Parentid == 0)
                        {
                            city = PrintCommonPresenter.GetConvertStr(receiverDistrictById.District);
                            province = PrintCommonPresenter.GetConvertStr(receiverDistrictById.Parent);
                        }
                        else
                        {
                            city = PrintCommonPresenter.GetConvertStr(receiverDistrictById.Parent);
                            area = PrintCommonPresenter.GetConvertStr(receiverDistrictById.District);
                            province = PrintCommonPresenter.GetConvertStr(parentDistrict.Parent);
                        }
                    }
                }
                else if (order != null)
                {
                    // Last fallback when no district record was found: the text is split on
                    // spaces, two parts giving province and city only.
                    string[] districts = order.Receiverdistrict.Split(' ');
                    if (districts.Length == 3)
                    {
                        province = PrintCommonPresenter.GetConvertStr(districts[0]);
                        city = PrintCommonPresenter.GetConvertStr(districts[1]);
                        area = PrintCommonPresenter.GetConvertStr(districts[2]);
                    }
                    else if (districts.Length == 2)
                    {
                        province = PrintCommonPresenter.GetConvertStr(districts[0]);
                        city = PrintCommonPresenter.GetConvertStr(districts[1]);
                    }
                }
                // Sender phone follows the same rule as the consignee phone: mobile first, then
                // the landline cut to 19 characters.
                if (deliveryAddress != null)
                {
                    if (string.IsNullOrEmpty(deliveryAddress.Mobile))
                    {
                        if (!string.IsNullOrEmpty(deliveryAddress.Telephone))
                        {
                            if (deliveryAddress.Telephone.Trim().Length > 19)
                            {
                                sendPhone = PrintCommonPresenter.GetConvertStr(deliveryAddress.Telephone).Substring(0, 19);
                            }
                            else
                            {
                                sendPhone = PrintCommonPresenter.GetConvertStr(deliveryAddress.Telephone);
                            }
                        }
                    }
                    else
                    {
                        sendPhone = PrintCommonPresenter.GetConvertStr(deliveryAddress.Mobile);
                    }
                }
                // Builds a JSON array by hand without escaping. Example: A,B becomes ["A","B"]. An
                // empty input leaves codes empty.
                if (!string.IsNullOrEmpty(ordercodes))
                {
                    string[] orders = ordercodes.Split(',');
                    codes = "[";
                    for (int i = 0; i < orders.Length; i++)
                    {
                        if (i == (orders.Length - 1))
                        {
                            codes += "\"" + orders[i] + "\"";
                        }
                        else
                        {
                            codes += "\"" + orders[i] + "\"" + ",";
                        }
                    }
                    codes += "]";
                }
                // Carrier code taken from the order's own company; this is the value
                // tmsTemplateUrlGet and the request builders use.
                string logisticsCompany = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
                cpCode = PrintCommonPresenter.GetCPCode(logisticsCompany);
            }
            catch
            {
                Log.WriteLog("错误错误错误");
            }
            // Built after the try, so a partial failure still returns an entity with the fields
            // reached so far.
            TMSParasEntity entity = new TMSParasEntity()
            {
                City = city,
                Province = province,
                Area = area,
                SourceFrom = sourceFrom,
                ConsigneePhone = consigneePhone,
                SendPhone = sendPhone,
                Codes = codes,
                ItemName = itemName,
                DeliveryAddress = deliveryAddress,
                CpCode = cpCode
            };

            return entity;
        }

        /// <summary>
        /// Maps a carrier code to its standard print-template address. The checks are independent
        /// ifs with distinct codes, so at most one matches, and an unknown code gives an empty
        /// string. Example: ZTO selects its own template entry.
        /// </summary>
        public string tmsTemplateUrlGet(string cpCode)
        {
            string templateUrl = string.Empty;
            if (cpCode == "YUNDA")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/401/152";
            }
            if (cpCode == "ZJS")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/901/110";
            }
            if (cpCode == "GTO")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1101/98";
            }
            if (cpCode == "5000000007756")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/82710/15";
            }
            if (cpCode == "BESTQJT")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/83910/69";
            }
            if (cpCode == "DBKD")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1301/92";
            }
            if (cpCode == "EMS")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/701/114";
            }
            if (cpCode == "QFKD")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1401/110";
            }
            if (cpCode == "POSTB")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/801/120";
            }
            if (cpCode == "UC")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1001/102";
            }
            if (cpCode == "STO")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/201/160";
            }
            if (cpCode == "EYB")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1601/110";
            }
            if (cpCode == "CN7000001003751")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/181603";
            }
            if (cpCode == "SF")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1501/62";
            }
            if (cpCode == "ZTO")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/301/176";
            }
            if (cpCode == "YTO")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/101/572";
            }
            if (cpCode == "TTKDEX")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/601/136";
            }
            if (cpCode == "2608021499_235")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/183119";
            }
            if (cpCode == "HTKY")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/501/130";
            }
            if (cpCode == "FAST")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/1201/98";
            }
            if (cpCode == "100004928")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/34725/40";
            }
            if (cpCode == "CN7000001000869")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/251315/6";
            }
            if (cpCode == "CN7000001021040")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/256622/10";
            }
            if (cpCode == "SURE")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/281280/3";
            }
            if (cpCode == "3108002701_1011")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/256771/9";
            }
            if (cpCode == "CN7000001009020")
            {
                templateUrl = "http://cloudprint.cainiao.com/template/standard/250621/4";
            }
            return templateUrl;
        }

        /// <summary>
        /// Asks the service which subscriptions the token holds for one carrier code. Example:
        /// cpcode YTO sends {"cpCode":"YTO"}. Exceptions are swallowed, and an empty or unparsable
        /// reply returns an empty list without an error, which tmsPrintCheck reports as not opened.
        /// </summary>
        public List<WaybillBranchAccount> tmsWaybillSubscriptionQuery(string cpcode, string providerId, ref string errorMsg, ref int cpType)
        {
            List<WaybillBranchAccount> accountList = new List<WaybillBranchAccount>();
            WaybillSubscriptionQueryRequest request = new WaybillSubscriptionQueryRequest();
            request.LogisticProviderId = providerId;
            request.Content = "{\"cpCode\":" + ToJsonString(cpcode) + "}";
            try
            {
                string responseJson = TMSSDK.TMSClient.QuerySubmit(request);
                if (!string.IsNullOrEmpty(responseJson))
                {
                    WaybillSubscriptionQueryResponse response = TMSSDK.TMSClient.JsonStringToEntity(responseJson, typeof(WaybillSubscriptionQueryResponse)) as WaybillSubscriptionQueryResponse;
                    if (response != null)
                    {
                        if (response.Success)
                        {
                            // Only the first subscription entry is used, for both the accounts and
                            // cpType.
                            IList<WaybillApplySubscriptionInfo> infos = response.WaybillApplySubscriptionCols;
                            if (infos != null && infos.Count > 0)
                            {
                                accountList = infos[0].BranchAccountCols;
                                cpType = infos[0].CpType;
                            }
                        }
                        else
                        {
                            // A refused query sets errorMsg and keeps the empty list;
                            // tmsPrintCheck shows the message and stops.
                            errorMsg = response.ErrorMsg;
                        }
                    }
                }
            }
            catch
            {

            }
            return accountList;
        }

        /// <summary>
        /// Normal path for a batch. Each inner list is one group whose order codes are joined and
        /// sent in a single request built from the group's first order. On success every order in
        /// the group takes that result and the whole group is stored.
        /// </summary>
        public void tmsWaybillGet(IList<IList<Bill_orders>> orderList, TMSDelivery tmsDelivery, int sysId)
        {
            string originShopUserNick = string.Empty;
            string originBuyerNick = string.Empty;
            string originReceiverName = string.Empty;
            string originReceiverAddress = string.Empty;
            string refundId = string.Empty;
            string providerId = ConfigData.GetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", "");

            // Groups are handled one at a time; a failed group keeps its error and the loop moves
            // on to the next.
            foreach (IList<Bill_orders> itemList in orderList)
            {
                string codes = string.Empty;
                // Example: codes X1 and X2 join to X1,X2; a single order sends just its own code.
                if (itemList.Count > 1)
                {
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        if (i == (itemList.Count - 1))
                        {
                            codes += itemList[i].Ordercode;
                        }
                        else
                        {
                            codes += itemList[i].Ordercode + ",";
                        }
                    }
                }
                else
                {
                    codes = itemList[0].Ordercode;
                }

                //过机物流取号
                Bill_orders bill_Orders = tmsWaybillGet(itemList[0], tmsDelivery, codes, sysId, false);
                // An empty ErrorMsg is treated as success. The returned object is itemList[0]
                // itself, already updated by the single-order call.
                if (string.IsNullOrEmpty(bill_Orders.ErrorMsg))
                {
                    PrintCommonPresenter.GetBill(itemList[0], bill_Orders, 0);

                    // The other orders in the group receive the label result through GetBill, so
                    // they share the first order's label.
                    if (itemList.Count > 1)
                    {
                        for (int i = 1; i < itemList.Count; i++)
                        {
                            PrintCommonPresenter.GetBill(itemList[i], bill_Orders, 0);
                        }
                    }

                    // Copies the group so the whole group is stored with one UpdateOrderLogisticNo
                    // call.
                    IList<Bill_orders> ordersList = new List<Bill_orders>();
                    foreach (Bill_orders item in itemList)
                    {
                        ordersList.Add(item);
                    }
                    _service.UpdateOrderLogisticNo(sysId, ordersList);
                    // Records one label use for the group under a fixed source label.
                    PrintCommonPresenter.SaveWaybillCountRecord(bill_Orders, sysId, "菜鸟物流云接口", 1);
                }
            }
        }

        /// <summary>
        /// Requests one label for an order and writes the result onto that same order object, which
        /// is returned. When the service answers with Success false, returns an empty or unparsable
        /// response, or the call throws, ErrorMsg is set and the failure is logged.
        /// </summary>
        public Bill_orders tmsWaybillGet(Bill_orders order, TMSDelivery tmsDelivery, string ordercode, int sysId, bool isGetNew)
        {
            string refundId = string.Empty;
            var receiverAddress = string.Empty;
            var receiverName = string.Empty;
            string[] ordercodeList = ordercode.Split(',');
            var waybillQty = string.Empty;
            // Encryption is off when the user setting is false. Otherwise it is on only if sysId
            // appears in the comma-separated system setting. Example: a setting of 1,9 turns it on
            // for sysId 9 and off for 26.
            var encrypt = ConfigData.GetUserConfig("AppConfig", "CNEncypt", "CNEncyptValue", "true");
            var providerId = ConfigData.GetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", "");
            var needEncrypt = string.Empty;
            string templateUrl = string.Empty;
            if (encrypt == "false")
            {
                needEncrypt = "false";
            }
            else
            {
                var isTure = false;
                string cndata = ConfigData.GetSysConfig("AppConfig", "CNEncrypt", "CNEncryptValue", "");
                if (!string.IsNullOrEmpty(cndata))
                {
                    var ndata = cndata.Split(',');
                    if (ndata != null)
                    {
                        foreach (var item in ndata)
                        {
                            if (item == sysId.ToString())
                            {
                                isTure = true;
                                break;
                            }
                        }
                    }
                }
                if (isTure)
                {
                    needEncrypt = "true";
                }
                else
                {
                    needEncrypt = "false";
                }
            }
            // Unlike tmsParasGet, each code here is escaped. Example: A,B gives ["A","B"], and the
            // count field below becomes 2.
            if (!string.IsNullOrEmpty(ordercode))
            {
                waybillQty = "[";
                for (int i = 0; i < ordercodeList.Length; i++)
                {
                    if (i == (ordercodeList.Length - 1))
                    {
                        waybillQty += ToJsonString(ordercodeList[i]);
                    }
                    else
                    {
                        waybillQty += ToJsonString(ordercodeList[i]) + ",";
                    }
                }
                waybillQty += "]";
            }
            // Receiver address and name pass through GetConvertStr; missing values are sent as
            // empty strings.
            if (order != null)
            {
                receiverAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                receiverName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receivername);
            }
            Log.WriteLog("菜鸟账号请求code：" + waybillQty);

            TMSParasEntity entity = new TMSParasEntity();
            // A failure here keeps the default entity, whose empty fields then go into the request
            // as empty strings.
            try
            {
                entity = tmsParasGet(order, ordercode, sysId);
                templateUrl = tmsTemplateUrlGet(entity.CpCode);
                // The request always carries an item name; a fixed fallback is used when the order
                // gives none.
                if (string.IsNullOrEmpty(entity.ItemName))
                {
                    entity.ItemName = "易掌柜商品";
                }
            }
            catch
            {
                Log.WriteLog("菜鸟账号Paras错误：" + waybillQty);
            }
            // The request JSON is built by string concatenation. Values go through ToJsonString,
            // while the GetService fragment and needEncrypt are inserted raw, so they must already
            // be valid JSON; needEncrypt must be exactly true or false.
            WaybillGetRequest request = new WaybillGetRequest();
            request.Content = "{\"cpCode\":" + ToJsonString(entity.CpCode) + ",";
            request.Content += "\"sender\":{\"address\":{\"city\":" + ToJsonString(tmsDelivery.city) + ",\"detail\":" + ToJsonString(tmsDelivery.streetaddress) + ",\"district\":" + ToJsonString(tmsDelivery.district) + ",\"province\":" + ToJsonString(tmsDelivery.province) + "},\"mobile\":" + ToJsonString(entity.SendPhone) + ",\"name\":" + ToJsonString(entity.DeliveryAddress == null ? string.Empty : PrintCommonPresenter.GetConvertStr(entity.DeliveryAddress.Contact)) + "},";
            string parameters = "\"tradeOrderInfoDtos\":[";
            // objectId is the order's own code, tradeOrderList holds every code of the group, and
            // count is the number of codes as a quoted string.
            parameters += "{" + PrintCommonPresenter.GetService(entity.CpCode, order.Payment, order.Payacounttype, sysId) + ",\"objectId\":" + ToJsonString(order.Ordercode) + ",\"orderInfo\":{\"orderChannelsType\":" + ToJsonString(entity.SourceFrom) + ",\"tradeOrderList\":" + waybillQty + "},\"packageInfo\":{\"items\":[{\"count\":\"" + ordercodeList.Length + "\",\"name\":" + ToJsonString(entity.ItemName) + "}]},\"recipient\":{\"address\":{\"city\":" + ToJsonString(entity.City) + ",\"detail\":" + ToJsonString(receiverAddress) + ",\"district\":" + ToJsonString(entity.Area) + ",\"province\":" + ToJsonString(entity.Province) + "},\"mobile\":" + ToJsonString(entity.ConsigneePhone) + ",\"name\":" + ToJsonString(receiverName) + "},\"templateUrl\":" + ToJsonString(templateUrl) + ",\"userId\":\"\"}],\"needEncrypt\":" + needEncrypt;
            request.Content += parameters;
            request.Content += "}";
            request.LogisticProviderId = providerId;
            try
            {
                // Any exception from sending or parsing, including the print-data parsing below,
                // ends in the catch at the end, which sets ErrorMsg.
                string responseJson = TMSSDK.TMSClient.GetSubmit(request);
                if (!string.IsNullOrEmpty(responseJson))
                {
                    WaybillGetResponse response = TMSSDK.TMSClient.JsonStringToEntity(responseJson, typeof(WaybillGetResponse)) as WaybillGetResponse;
                    if (response != null)
                    {
                        // Success with an empty label list sets no ErrorMsg, so callers treat it
                        // as success with the order unchanged.
                        if (response.Success)
                        {
                            IList<WaybillCloudPrintResponse> waybillCloudPrintResponses = response.WaybillCloudPrintResponseList;
                            if (waybillCloudPrintResponses != null && waybillCloudPrintResponses.Count > 0)
                            {

                                // Every returned label writes to the same order and is stored, so
                                // with several labels the order ends up holding the last.
                                foreach (WaybillCloudPrintResponse waybill in waybillCloudPrintResponses)
                                {
                                    string shippingTitle = string.Empty;
                                    string routingSort = string.Empty;
                                    string consolidationAreaName = string.Empty;
                                    string consolidationAreaCode = string.Empty;
                                    string deliveryCode = string.Empty;
                                    string branchAreaName = string.Empty;
                                    string templateURL = string.Empty;
                                    string branchAreaCode = string.Empty;
                                    string logisticsName = string.Empty;
                                    string propType = string.Empty;
                                    string encryptedData = string.Empty;
                                    string signature = string.Empty;
                                    string ver = string.Empty;
                                    string waybillCode = waybill.WaybillCode;
                                    string printData = waybill.PrintData;
                                    // printData must be a JSON object; anything else fails the
                                    // cast and lands in the outer catch.
                                    var json = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(printData);

                                    // Encrypted print data has its fields at the top level; plain
                                    // print data has routing and shipping fields under data.
                                    if (printData.Contains("encryptedData"))
                                    {
                                        if (json != null)
                                        {
                                            Newtonsoft.Json.Linq.JValue encryptedDataToken = (Newtonsoft.Json.Linq.JValue)json["encryptedData"];
                                            if (encryptedDataToken != null)
                                            {
                                                encryptedData = DataConvert.ToString(encryptedDataToken.Value);
                                            }
                                            Newtonsoft.Json.Linq.JValue signatureToken = (Newtonsoft.Json.Linq.JValue)json["signature"];
                                            if (signatureToken != null)
                                            {
                                                signature = DataConvert.ToString(signatureToken.Value);
                                            }
                                            Newtonsoft.Json.Linq.JValue templateToken = (Newtonsoft.Json.Linq.JValue)json["templateURL"];
                                            if (templateToken != null)
                                            {
                                                templateURL = DataConvert.ToString(templateToken.Value);
                                            }
                                            Newtonsoft.Json.Linq.JValue verToken = (Newtonsoft.Json.Linq.JValue)json["ver"];
                                            if (verToken != null)
                                            {
                                                ver = DataConvert.ToString(verToken.Value);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A missing key along these paths returns null and
                                        // indexing on it throws, which fails the whole response
                                        // through the outer catch. Only the promise-type lookup
                                        // has its own try.
                                        if (json != null)
                                        {
                                            // consolidationAreaName=routingInfo-consolidation-name
                                            Newtonsoft.Json.Linq.JValue ca = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["consolidation"][("name")];
                                            if (ca != null)
                                            {
                                                consolidationAreaName = DataConvert.ToString(ca.Value);
                                            }
                                            //consolidationAreaCode = routingInfo-consolidation-code
                                            Newtonsoft.Json.Linq.JValue cc = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["consolidation"][("code")];
                                            if (cc != null)
                                            {
                                                consolidationAreaCode = DataConvert.ToString(cc.Value);
                                            }

                                            //branchAreaName = routingInfo-origin-name
                                            Newtonsoft.Json.Linq.JValue ba = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["origin"][("name")];
                                            if (ba != null)
                                            {
                                                branchAreaName = DataConvert.ToString(ba.Value);
                                            }

                                            //branchAreaCode = routingInfo-origin-code                                 
                                            Newtonsoft.Json.Linq.JValue bc = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["origin"][("code")];
                                            if (bc != null)
                                            {
                                                branchAreaCode = DataConvert.ToString(bc.Value);
                                            }

                                            //routingSort = routingInfo-sortation-name                                     
                                            Newtonsoft.Json.Linq.JValue sc = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["sortation"][("name")];
                                            if (sc != null)
                                            {
                                                routingSort = DataConvert.ToString(sc.Value);
                                            }
                                            //propType = routingInfo-routeCode                                               
                                            Newtonsoft.Json.Linq.JValue st = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"][("routeCode")];
                                            if (st != null)
                                            {
                                                propType = DataConvert.ToString(st.Value);
                                            }
                                            //logisticsName = shippingOption-code
                                            Newtonsoft.Json.Linq.JValue ln = (Newtonsoft.Json.Linq.JValue)json["data"]["shippingOption"][("code")];
                                            if (ln != null)
                                            {
                                                logisticsName = DataConvert.ToString(ln.Value);
                                            }
                                            // A missing services or promise-type entry just leaves
                                            // deliveryCode empty.
                                            try
                                            {
                                                //deliveryCode = shippingOption-services-SVC-PROMISE-DELIVERY-promise-type
                                                Newtonsoft.Json.Linq.JValue dc = (Newtonsoft.Json.Linq.JValue)json["data"]["shippingOption"][("services")]["SVC-PROMISE-DELIVERY"]["promise-type"];
                                                if (dc != null)
                                                {
                                                    deliveryCode = DataConvert.ToString(dc.Value);
                                                }
                                            }
                                            catch (Exception)
                                            {

                                            }

                                            //shippingTitle = shippingOption-title
                                            Newtonsoft.Json.Linq.JValue bn = (Newtonsoft.Json.Linq.JValue)json["data"]["shippingOption"][("title")];
                                            if (bn != null)
                                            {
                                                shippingTitle = DataConvert.ToString(bn.Value);
                                            }

                                        }
                                    }
                                    // RouteCode and KcSaleCheckInCode both take the route code.
                                    order.Logisticsno = waybillCode;
                                    order.EncryptedData = encryptedData;
                                    order.Signature = signature;
                                    order.TemplateUrl = templateURL;
                                    order.Ver = ver;
                                    order.ShortAddress = routingSort;
                                    order.RouteCode = propType;
                                    order.KcSaleCheckInCode = propType;
                                    order.PackageCenterCode = consolidationAreaCode;
                                    order.PackageCenterName = consolidationAreaName;
                                    // Stored as code,name. Example: code X1 and name Hub give
                                    // X1,Hub.
                                    order.KcSaleCheckCode = consolidationAreaCode + "," + consolidationAreaName;
                                    // tmsNewWaybillGet passes isGetNew true, so an extra label
                                    // marks the order with IsPackage 1. TMSPrint's normal batching
                                    // skips such orders.
                                    if (isGetNew)
                                    {
                                        order.IsPackage = 1;
                                    }
                                    else
                                    {
                                        order.IsPackage = 0;
                                    }
                                    order.ShippingBranchName = branchAreaName;
                                    order.ShippingBranchCode = branchAreaCode;
                                    order.ShippingCode = logisticsName;
                                    order.ShippingService = deliveryCode;
                                    order.ShippingTitle = shippingTitle;
                                    IList<Bill_orders> lists = new List<Bill_orders>();
                                    lists.Add(order);
                                    // Persisted per label, independent of the group update
                                    // tmsWaybillGet makes afterwards.
                                    _service.UpdateOrderLogisticNo(sysId, lists);
                                    PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "菜鸟物流云接口", 1);
                                    // The encrypted fields are stored under the label number; for
                                    // plain print data they are empty strings.
                                    Bill_SplitEncryptedDatas bill_SplitEncryptedDatas = new Bill_SplitEncryptedDatas();
                                    bill_SplitEncryptedDatas.LogisticsNo = order.Logisticsno;
                                    bill_SplitEncryptedDatas.EncryptedData = encryptedData;
                                    bill_SplitEncryptedDatas.Signature = signature;
                                    bill_SplitEncryptedDatas.Ver = ver;
                                    _service.InsertSplitEncryptedData(bill_SplitEncryptedDatas);
                                    // For these two sysIds the full sender and receiver details
                                    // are also saved with the label number.
                                    if (sysId == 26 || sysId == 50)
                                    {
                                        PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, entity.DeliveryAddress == null ? string.Empty : PrintCommonPresenter.GetConvertStr(entity.DeliveryAddress.Contact), entity.SendPhone, tmsDelivery.province, tmsDelivery.city, tmsDelivery.district, tmsDelivery.streetaddress, receiverName, entity.ConsigneePhone, entity.Province, entity.City, entity.Area, receiverAddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                                    }
                                }
                                Renrafen.CommonUtil.Log.WriteLog("获取面单号接口正确,请求参数为：" + request.Content);
                                Renrafen.CommonUtil.Log.WriteLog("获取面单号接口正确,返回结果为：" + responseJson);
                            }
                        }
                        else
                        {
                            // The service's own reason is added to the message; the extra hint is
                            // appended when that reason contains the listed phrase.
                            order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单获取电子面单失败，原因：" + response.ErrorMsg;
                            if (order.ErrorMsg.Contains("fail to apply new waybillCode"))
                            {
                                order.ErrorMsg += "(请检查收件人姓名或地址是否含有特殊字符或非主流文字)";
                            }
                            Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误,请求参数为：" + request.Content);
                            Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误1：" + response.ErrorMsg);
                        }
                    }
                    else
                    {
                        Renrafen.CommonUtil.Log.WriteLog("获取TMS面单号接口错误,请求参数为：" + request.Content);
                        order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单获取电子面单失败";
                        Renrafen.CommonUtil.Log.WriteLog("获取TMS面单号接口错误,错误原因2：" + responseJson);
                    }
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取TMS面单号接口错误,请求参数为：" + request.Content);
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单获取电子面单失败";
                    Renrafen.CommonUtil.Log.WriteLog("获取TMS面单号接口错误,错误原因3：" + responseJson);
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e.Message);
                // Exceptions, including print-data parsing errors, turn into the order's ErrorMsg,
                // so callers see them as a failed label.
                order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单获取电子面单失败，原因：" + e.Message;
                Renrafen.CommonUtil.Log.WriteLog("菜鸟账号测试错误1" + request.Content);
            }
            return order;
        }
        /// <summary>
        /// Split path for a batch. It first registers every group's first order code in
        /// ordercodeAndNumDic, then requests one label per group. The request uses the first
        /// order's own OrderCodes, not the codes of the other orders in the group.
        /// </summary>
        public void tmsWaybillGetBySplit(IList<IList<Bill_orders>> orders, TMSDelivery tmsDelivery, int sysId, Dictionary<string, bool> isPrintedDic)
        {
            foreach (IList<Bill_orders> item in orders)
            {
                Bill_orders order = new Bill_orders();
                if (item != null && item.Count > 0)
                {
                    order = item[0];
                }
                if (order != null)
                {
                    // ContainsKey keeps a code met again in this batch or an earlier one from
                    // making Add throw.
                    if (!ordercodeAndNumDic.ContainsKey(order.Ordercode))
                    {
                        ordercodeAndNumDic.Add(order.Ordercode, 0);
                    }
                }
            }

            // Runs only after all codes are registered, so each per-order call sees the complete
            // map for the batch.
            foreach (IList<Bill_orders> item in orders)
            {
                Bill_orders order = new Bill_orders();
                if (item != null && item.Count > 0)
                {
                    order = item[0];
                }
                tmsWaybillGetBySplit(order, tmsDelivery, order.OrderCodes, sysId, isPrintedDic, ordercodeAndNumDic);
            }
        }
        /// <summary>
        /// Requests a label for one split order and writes the result onto it. Encryption is always
        /// requested. tradeOrderList holds only the SplitOrderCode, while count comes from the
        /// comma-separated ordercodes. A parse failure is caught and logged, and the order is
        /// returned in any case.
        /// </summary>
        public Bill_orders tmsWaybillGetBySplit(Bill_orders order, TMSDelivery tmsDelivery, string ordercodes, int sysId, Dictionary<string, bool> isPrintedDic, Dictionary<string, int> ordercodeAndNumDic)
        {
            // Saved before the response overwrites Logisticsno, so the count record can keep the
            // earlier number.
            string oldWayBillCode = order.Logisticsno;
            string[] ordercodeList = ordercodes.Split(',');
            var receiverAddress = string.Empty;
            var receiverName = string.Empty;
            var encrypt = string.Empty;
            var providerId = ConfigData.GetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", "");
            string templateUrl = string.Empty;
            // Called outside the try, but tmsParasGet catches its own exceptions.
            TMSParasEntity entity = tmsParasGet(order, ordercodes, sysId);
            if (order != null)
            {
                receiverAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                receiverName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : PrintCommonPresenter.GetConvertStr(order.Receivername);
            }
            if (string.IsNullOrEmpty(entity.ItemName))
            {
                entity.ItemName = "易掌柜商品";
            }
            encrypt = "true";
            templateUrl = tmsTemplateUrlGet(entity.CpCode);
            WaybillGetRequest request = new WaybillGetRequest();
            request.Content = "{\"cpCode\":" + ToJsonString(entity.CpCode) + ",";
            request.Content += "\"sender\":{\"address\":{\"city\":" + ToJsonString(tmsDelivery.city) + ",\"detail\":" + ToJsonString(tmsDelivery.streetaddress) + ",\"district\":" + ToJsonString(tmsDelivery.district) + ",\"province\":" + ToJsonString(tmsDelivery.province) + "},\"mobile\":" + ToJsonString(entity.SendPhone) + ",\"name\":" + ToJsonString(entity.DeliveryAddress == null ? string.Empty : PrintCommonPresenter.GetConvertStr(entity.DeliveryAddress.Contact)) + "},";
            // Same layout as the normal request, except tradeOrderList, which carries one escaped
            // split code. needEncrypt is the literal true.
            request.Content += "\"tradeOrderInfoDtos\":[{" + PrintCommonPresenter.GetService(entity.CpCode, order.Payment, order.Payacounttype, sysId) + ",\"objectId\":" + ToJsonString(order.Ordercode) + ",\"orderInfo\":{\"orderChannelsType\":" + ToJsonString(entity.SourceFrom) + ",\"tradeOrderList\":[" + ToJsonString(order.SplitOrderCode) + "]},\"packageInfo\":{\"items\":[{\"count\":\"" + ordercodeList.Length + "\",\"name\":" + ToJsonString(entity.ItemName) + "}]},\"recipient\":{\"address\":{\"city\":" + ToJsonString(entity.City) + ",\"detail\":" + ToJsonString(receiverAddress) + ",\"district\":" + ToJsonString(entity.Area) + ",\"province\":" + ToJsonString(entity.Province) + "},\"mobile\":" + ToJsonString(entity.ConsigneePhone) + ",\"name\":" + ToJsonString(receiverName) + "},\"templateUrl\":" + ToJsonString(templateUrl) + ",\"userId\":\"\"}],\"needEncrypt\":" + encrypt;
            request.Content += "}";
            request.LogisticProviderId = providerId;
            try
            {
                string responseJson = TMSSDK.TMSClient.GetSubmit(request);
                if (!string.IsNullOrEmpty(responseJson))
                {
                    WaybillGetResponse response = TMSSDK.TMSClient.JsonStringToEntity(responseJson, typeof(WaybillGetResponse)) as WaybillGetResponse;
                    if (response != null)
                    {
                        if (response.Success)
                        {
                            IList<WaybillCloudPrintResponse> waybillCloudPrintResponses = response.WaybillCloudPrintResponseList;
                            if (waybillCloudPrintResponses != null && waybillCloudPrintResponses.Count > 0)
                            {
                                foreach (WaybillCloudPrintResponse waybill in waybillCloudPrintResponses)
                                {
                                    string shippingTitle = string.Empty;
                                    string routingSort = string.Empty;
                                    string consolidationAreaName = string.Empty;
                                    string consolidationAreaCode = string.Empty;
                                    string deliveryCode = string.Empty;
                                    string branchAreaName = string.Empty;
                                    string templateURL = string.Empty;
                                    string branchAreaCode = string.Empty;
                                    string logisticsName = string.Empty;
                                    string propType = string.Empty;
                                    string encryptedData = string.Empty;
                                    string signature = string.Empty;
                                    string ver = string.Empty;
                                    string waybillCode = waybill.WaybillCode;
                                    string printData = waybill.PrintData;
                                    Newtonsoft.Json.Linq.JObject json = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(printData);

                                    if (printData.Contains("encryptedData"))
                                    {
                                        if (json != null)
                                        {
                                            Newtonsoft.Json.Linq.JValue encryptedDataToken = (Newtonsoft.Json.Linq.JValue)json["encryptedData"];
                                            if (encryptedDataToken != null)
                                            {
                                                encryptedData = DataConvert.ToString(encryptedDataToken.Value);
                                            }
                                            Newtonsoft.Json.Linq.JValue signatureToken = (Newtonsoft.Json.Linq.JValue)json["signature"];
                                            if (signatureToken != null)
                                            {
                                                signature = DataConvert.ToString(signatureToken.Value);
                                            }
                                            Newtonsoft.Json.Linq.JValue templateToken = (Newtonsoft.Json.Linq.JValue)json["templateURL"];
                                            if (templateToken != null)
                                            {
                                                templateURL = DataConvert.ToString(templateToken.Value);
                                            }
                                            Newtonsoft.Json.Linq.JValue verToken = (Newtonsoft.Json.Linq.JValue)json["ver"];
                                            if (verToken != null)
                                            {
                                                ver = DataConvert.ToString(verToken.Value);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (json != null)
                                        {
                                            // consolidationAreaName=routingInfo-consolidation-name
                                            Newtonsoft.Json.Linq.JValue ca = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["consolidation"][("name")];
                                            if (ca != null)
                                            {
                                                consolidationAreaName = DataConvert.ToString(ca.Value);
                                            }
                                            //consolidationAreaCode = routingInfo-consolidation-code
                                            Newtonsoft.Json.Linq.JValue cc = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["consolidation"][("code")];
                                            if (cc != null)
                                            {
                                                consolidationAreaCode = DataConvert.ToString(cc.Value);
                                            }

                                            //branchAreaName = routingInfo-origin-name
                                            Newtonsoft.Json.Linq.JValue ba = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["origin"][("name")];
                                            if (ba != null)
                                            {
                                                branchAreaName = DataConvert.ToString(ba.Value);
                                            }

                                            //branchAreaCode = routingInfo-origin-code                                 
                                            Newtonsoft.Json.Linq.JValue bc = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["origin"][("code")];
                                            if (bc != null)
                                            {
                                                branchAreaCode = DataConvert.ToString(bc.Value);
                                            }

                                            //routingSort = routingInfo-sortation-name                                     
                                            Newtonsoft.Json.Linq.JValue sc = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"]["sortation"][("name")];
                                            if (sc != null)
                                            {
                                                routingSort = DataConvert.ToString(sc.Value);
                                            }
                                            //propType = routingInfo-routeCode                                               
                                            Newtonsoft.Json.Linq.JValue st = (Newtonsoft.Json.Linq.JValue)json["data"]["routingInfo"][("routeCode")];
                                            if (st != null)
                                            {
                                                propType = DataConvert.ToString(st.Value);
                                            }
                                            //logisticsName = shippingOption-code
                                            Newtonsoft.Json.Linq.JValue ln = (Newtonsoft.Json.Linq.JValue)json["data"]["shippingOption"][("code")];
                                            if (ln != null)
                                            {
                                                logisticsName = DataConvert.ToString(ln.Value);
                                            }
                                            try
                                            {
                                                //deliveryCode = shippingOption-services-SVC-PROMISE-DELIVERY-promise-type
                                                Newtonsoft.Json.Linq.JValue dc = (Newtonsoft.Json.Linq.JValue)json["data"]["shippingOption"][("services")]["SVC-PROMISE-DELIVERY"]["promise-type"];
                                                if (dc != null)
                                                {
                                                    deliveryCode = DataConvert.ToString(dc.Value);
                                                }
                                            }
                                            catch (Exception)
                                            {

                                            }

                                            //shippingTitle = shippingOption-title
                                            Newtonsoft.Json.Linq.JValue bn = (Newtonsoft.Json.Linq.JValue)json["data"]["shippingOption"][("title")];
                                            if (bn != null)
                                            {
                                                shippingTitle = DataConvert.ToString(bn.Value);
                                            }

                                        }
                                    }
                                    // Besides the fields the normal path sets, this path fills
                                    // both destination fields with province plus city and clears
                                    // ErrorMsg.
                                    order.Logisticsno = waybillCode;
                                    order.EncryptedData = encryptedData;
                                    order.Signature = signature;
                                    order.TemplateUrl = templateURL;
                                    order.Ver = ver;
                                    order.ShortAddress = routingSort;
                                    order.RouteCode = propType;
                                    order.KcSaleCheckInCode = propType;
                                    order.HTKYDestAddress = entity.Province + entity.City;
                                    order.STODesteAddress = entity.Province + entity.City;
                                    order.PackageCenterCode = consolidationAreaCode;
                                    order.PackageCenterName = consolidationAreaName;
                                    order.IsPackage = 0;
                                    order.ShippingBranchName = branchAreaName;
                                    order.ShippingBranchCode = branchAreaCode;
                                    order.ErrorMsg = "";
                                    order.ShippingCode = logisticsName;
                                    order.ShippingService = deliveryCode;
                                    order.ShippingTitle = shippingTitle;
                                    // Orders not marked IsCaiNiaoPrint are also flagged as
                                    // logistics-printed.
                                    if (order.IsCaiNiaoPrint == false)
                                    {
                                        order.Islogisticsprinted = 1;
                                    }
                                    IList<Bill_orders> ordersList = new List<Bill_orders>();
                                    ordersList.Add(order);
                                    _service.UpdateOrderLogisticNo(sysId, ordersList);
                                    PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "菜鸟物流云接口", 1);

                                    if (sysId == 26 || sysId == 50)
                                    {
                                        PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, entity.DeliveryAddress == null ? string.Empty : PrintCommonPresenter.GetConvertStr(entity.DeliveryAddress.Contact), entity.SendPhone, tmsDelivery.province, tmsDelivery.city, tmsDelivery.district, tmsDelivery.streetaddress, receiverName, entity.ConsigneePhone, entity.Province, entity.City, entity.Area, receiverAddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                                    }
                                    // Keeps a comma-separated history of every label number for
                                    // the order. The new number is appended only when the text
                                    // does not already contain it. Example: A1,B2 with new C3
                                    // becomes A1,B2,C3.
                                    Bill_LogisticsNoCounts bill_LogisticsNoCounts = _service.GetLogisticsNoCount(order.Ordercode, sysId);
                                    if (bill_LogisticsNoCounts != null)
                                    {
                                        if (bill_LogisticsNoCounts.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                                        {
                                            bill_LogisticsNoCounts.LogisticsNo = bill_LogisticsNoCounts.LogisticsNo + "," + order.Logisticsno;
                                        }
                                    }
                                    else
                                    {
                                        bill_LogisticsNoCounts = new Bill_LogisticsNoCounts();
                                        bill_LogisticsNoCounts.ShopId = order.Shopid;
                                        bill_LogisticsNoCounts.ShopName = order.SellShopName;
                                        bill_LogisticsNoCounts.OrderCode = order.Ordercode;
                                        if (!string.IsNullOrEmpty(oldWayBillCode))
                                        {
                                            if (bill_LogisticsNoCounts.LogisticsNo.IndexOf(oldWayBillCode) < 0)
                                            {
                                                bill_LogisticsNoCounts.LogisticsNo = oldWayBillCode + "," + order.Logisticsno;
                                            }
                                        }
                                        else
                                        {
                                            bill_LogisticsNoCounts.LogisticsNo = order.Logisticsno;
                                        }
                                        bill_LogisticsNoCounts.Modifytime = DateTime.Now;
                                    }
                                    // The count record is written for every returned label,
                                    // whether new or updated.
                                    _service.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCounts, sysId);
                                    Bill_SplitEncryptedDatas bill_SplitEncryptedDatas = new Bill_SplitEncryptedDatas();
                                    bill_SplitEncryptedDatas.LogisticsNo = order.Logisticsno;
                                    bill_SplitEncryptedDatas.EncryptedData = encryptedData;
                                    bill_SplitEncryptedDatas.Signature = signature;
                                    bill_SplitEncryptedDatas.Ver = ver;
                                    _service.InsertSplitEncryptedData(bill_SplitEncryptedDatas);
                                }
                                Renrafen.CommonUtil.Log.WriteLog("获取面单号接口正确,请求参数为：" + request.Content);
                                Renrafen.CommonUtil.Log.WriteLog("获取面单号接口正确,返回结果为：" + responseJson);
                            }
                            else
                            {
                                order.ErrorMsg = "失败";
                                Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误,请求参数为：" + request.Content);
                                Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误：" + response.ErrorMsg);
                            }
                        }
                        else
                        {
                            order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单获取电子面单失败，原因：" + response.ErrorMsg;
                            Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误,请求参数为：" + request.Content);
                            Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误：" + response.ErrorMsg);
                        }
                    }
                    else
                    {
                        Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误,请求参数为：" + request.Content);
                        Renrafen.CommonUtil.Log.WriteLog("获取面单号接口错误：" + responseJson);
                    }
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e.Message);
            }
            return order;
        }

        /// <summary>
        /// Asks the service to cancel a label number. It returns an empty string on success, on an
        /// empty reply and on any caught exception, and a message with the service's reason only
        /// when the reply says it failed.
        /// </summary>
        public string tmsWaybillDiscard(string cpCode, string waybillCode)
        {
            string discard = string.Empty;
            WaybillDiscardRequest request = new WaybillDiscardRequest();
            request.Content = "{\"cpCode\":" + ToJsonString(cpCode) + ",\"waybillCode\":" + ToJsonString(waybillCode) + "}";
            string providerId = ConfigData.GetUserConfig("AppConfig", "TMSTOKEN", "TMSTOKENVALUE", "");
            request.LogisticProviderId = providerId;
            try
            {
                string responseJson = TMSSDK.TMSClient.DiscardSubmit(request);
                if (!string.IsNullOrEmpty(responseJson))
                {
                    // A reply that cannot be mapped gives null, and reading Success then throws
                    // into the catch, so the result stays empty.
                    WaybillDiscardResponse response = TMSSDK.TMSClient.JsonStringToEntity(responseJson, typeof(WaybillDiscardResponse)) as WaybillDiscardResponse;
                    if (!response.Success)
                    {
                        discard = "取消电子面单：" + waybillCode + "失败，原因：" + response.ErrorMsg;
                    }
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e.Message);
            }
            return discard;
        }

        /// <summary>
        /// Requests one more label for an order that already has one and records it. The request
        /// uses the order code plus a running suffix, so each extra label goes out under its own
        /// trade code. The order is returned with the new number, or with ErrorMsg set.
        /// </summary>
        public Bill_orders tmsNewWaybillGet(Bill_orders order, int sysId)
        {
            int i = 0;
            // Saved before tmsWaybillGet overwrites Logisticsno, so the history below can start
            // with the original number.
            string originWaybillCode = order.Logisticsno;
            string ordercodes = string.Empty;
            string errorMessage = string.Empty;
            string logisticscompanyname = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            logisticscompanyname = PrintCommonPresenter.GetCPCode(logisticscompanyname);
            string account = ConfigData.GetUserConfig("AppConfig", "TMSACCOUNT", "TMSACCOUNTVALUE", "");
            string deliveryID = ConfigData.GetUserConfig("AppConfig", "TMSBranchAddress", "TMSBranchAddressValue", "");

            // The suffix base is the sum of PrintIndex over this order's split records. Example:
            // indexes 1 and 2 give 3, so the code ends in T0004.
            IList<Bill_SplitRecord> _splitRecords = _splitRecordService.GetSplitRecordList(order.Ordercode, "CN");
            if (_splitRecords != null && _splitRecords.Count > 0)
            {
                foreach (Bill_SplitRecord bill in _splitRecords)
                {
                    i += bill.PrintIndex;
                }
            }
            else
            {
                // With no split records, a count history holding a comma gives its part count plus
                // 5 as the base. Example: A,B gives 7 and the suffix T0008; a single number leaves
                // 0.
                Bill_LogisticsNoCounts bill_LogisticsNoCount = _service.GetLogisticsNoCount(order.Ordercode, sysId);
                if (bill_LogisticsNoCount != null)
                {
                    if (bill_LogisticsNoCount.LogisticsNo.Contains(","))
                    {
                        i = bill_LogisticsNoCount.LogisticsNo.Split(',').Length + 5;
                    }
                }
            }
            ordercodes = order.Ordercode + "T000" + (i + 1);
            WaybillBranchAccount account1 = new WaybillBranchAccount();
            TMSDelivery tmsDelivery = null;
            try
            {
                // Runs the full account check again, including its dialogs and message boxes; a
                // null result stops before any request is sent.
                tmsDelivery = this.tmsPrintCheck(order.Logisticscompanyid, ref errorMessage);
            }
            catch
            {
                Log.WriteLog("菜鸟账号检测错误");
            }
            if (tmsDelivery == null)
            {
                order.ErrorMsg = string.IsNullOrEmpty(errorMessage) ? "菜鸟账号检测错误" : errorMessage;
                return order;
            }
            Bill_orders waybill = null;
            try
            {
                // isGetNew true marks the order with IsPackage 1; the call stores the order and
                // the encrypted data itself.
                waybill = tmsWaybillGet(order, tmsDelivery, ordercodes, sysId, true);
            }
            catch
            {
                Log.WriteLog("菜鸟账号获取错误");
            }
            // Messages from the check are appended to the request's error text, which decides
            // success below.
            waybill.ErrorMsg += errorMessage;
            PrintCommonPresenter.GetBill(order, waybill, 0);
            if (string.IsNullOrEmpty(waybill.ErrorMsg))
            {
                // The new label's PrintIndex is the base plus one, matching the suffix just sent.
                i = i + 1;
                // order.Logisticsno is already the new number here, because tmsWaybillGet wrote to
                // this same object.
                Bill_SplitRecord bill_SplitRecord = _splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "CN");
                // A split record is inserted only when none exists for this order and new number.
                if (bill_SplitRecord == null)
                {
                    bill_SplitRecord = new Bill_SplitRecord();
                    bill_SplitRecord.OrderCode = order.Ordercode;
                    bill_SplitRecord.WaybillCode = order.Logisticsno;
                    bill_SplitRecord.PrintType = "CN";
                    bill_SplitRecord.IsSplitPrinted = 1;
                    bill_SplitRecord.PrintIndex = i;
                    bill_SplitRecord.CreateTime = DateTime.Now;
                    _splitRecordService.InsertOrUpdate(bill_SplitRecord);
                }
                PrintCommonPresenter.SaveWaybillCountRecord(waybill, sysId, "菜鸟物流云接口", 1);

                Bill_LogisticsNoCounts bill_LogisticsNoCounts = _service.GetLogisticsNoCount(order.Ordercode, sysId);
                if (bill_LogisticsNoCounts != null)
                {
                    // An empty history is started with the original number; otherwise the new
                    // number is appended.
                    if (string.IsNullOrEmpty(bill_LogisticsNoCounts.LogisticsNo))
                    {
                        bill_LogisticsNoCounts.LogisticsNo = (originWaybillCode + ",") + order.Logisticsno;
                        bill_LogisticsNoCounts.Modifytime = DateTime.Now;
                    }
                    else
                    {
                        bill_LogisticsNoCounts.LogisticsNo = bill_LogisticsNoCounts.LogisticsNo + "," + order.Logisticsno;
                        bill_LogisticsNoCounts.Modifytime = DateTime.Now;
                    }
                }
                else
                {
                    // With no history yet, the record starts with the original and the new number.
                    // Example: X1 and X2 give X1,X2.
                    bill_LogisticsNoCounts = new Bill_LogisticsNoCounts();
                    bill_LogisticsNoCounts.ShopId = order.Shopid;
                    bill_LogisticsNoCounts.OrderCode = order.Ordercode;
                    bill_LogisticsNoCounts.LogisticsNo = (originWaybillCode + ",") + order.Logisticsno;
                    bill_LogisticsNoCounts.Modifytime = DateTime.Now;
                }
                _service.InsertOrUpdateLogisticNoCount(bill_LogisticsNoCounts, sysId);

                // The encrypted fields come from the order as tmsWaybillGet left it and are stored
                // under the new number.
                Bill_SplitEncryptedDatas bill_SplitEncryptedDatas = new Bill_SplitEncryptedDatas();
                bill_SplitEncryptedDatas.LogisticsNo = order.Logisticsno;
                bill_SplitEncryptedDatas.EncryptedData = order.EncryptedData;
                bill_SplitEncryptedDatas.Signature = order.Signature;
                bill_SplitEncryptedDatas.Ver = order.Ver;
                _service.InsertSplitEncryptedData(bill_SplitEncryptedDatas);
            }
            return order;
        }
    }
}
