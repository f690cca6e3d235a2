/*
 * Requests electronic waybill numbers from the Kdniao e-order service and writes the returned
 * codes back onto the orders, reissues a number for a single order, and hands SF cancellation to
 * another presenter. A batch run starts in LogisticsPrintKdn, which takes the first order it finds
 * to resolve the courier code and account, asking for missing account details if needed.
 * GetInfoFromKdn then passes everything through ExcuteUseProgessBar.Excute to GetInfoKdn, which
 * wraps each print-number group in a PrintWDEntity. GetInfoKdn starts one background thread on
 * PrintKdn and passes its wait handle to PrintCommonPresenter.WaitAllThreadListClose. PrintKdn
 * sends SF orders to WdWaybillCodeGetPresenter and all other courier codes to GetKdnWaybill, which
 * builds the request JSON, calls the service and saves the result. The Bill_orders objects are
 * changed in place, so callers see the new waybill fields and ErrorMsg on the same instances they
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.Delivery.Service;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using KD.Api;
using KD.Api.Request;
using KD.Api.Response;
using KD.Api.Util;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Log;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// Shared fields are reused across calls: _waits is rebuilt on each GetInfoKdn run, and the two
    /// lazily resolved presenters are also used from the worker thread that GetInfoKdn starts.
    /// </summary>
    public class KdnWaybillCodeGetPresenter : IKdnWaybillCodeGetPresenter, IPresenterBase
    {
        /// <summary>
        /// Set from the sysId argument each time GetInfoKdn runs; the methods here otherwise take
        /// sysId as a parameter.
        /// </summary>
        private int _sysId;
        /// <summary>
        /// Handles for the worker threads of the current batch, recreated by GetInfoKdn; each
        /// worker sets its handle when its list has been processed.
        /// </summary>
        private List<EventWaitHandle> _waits;
        private IOrderPrintByCaiNiaoService _service;
        private ISplitRecordService _splitRecordService;
        private IAddKdInfoPresenter _addKdInfoPresenter;
        private IPrintCommonPresenter _printCommonPresenter;
        /// <summary>
        /// Replaced by a new empty dictionary through reSetordercodeAndNumDic, which PrintKdn calls
        /// at the start of every split run.
        /// </summary>
        private Dictionary<string, int> ordercodeAndNumDic = new Dictionary<string, int>();
        /// <summary>
        /// Both services are kept and also passed to every WdWaybillCodeGetPresenter that this
        /// class creates for SF orders.
        /// </summary>
        public KdnWaybillCodeGetPresenter(IOrderPrintByCaiNiaoService orderPrintByCaiNiaoService,ISplitRecordService splitRecordService)
        {
            _service = orderPrintByCaiNiaoService;
            _splitRecordService = splitRecordService;
        }

        /// <summary>
        /// Resolved through ObjectGetter on first access and cached, so every later call reuses the
        /// same presenter instance.
        /// </summary>
        public IAddKdInfoPresenter AddKdInfoPresenter
        {
            get
            {
                if (_addKdInfoPresenter == null)
                {
                    _addKdInfoPresenter = ObjectGetter.GetPresenter<IAddKdInfoPresenter>();
                }
                return _addKdInfoPresenter;
            }
        }

        /// <summary>
        /// Resolved on first access and cached; PrintKdn and GetKdnWaybill also use it on the
        /// worker thread.
        /// </summary>
        public IPrintCommonPresenter PrintCommonPresenter
        {
            get
            {
                if (_printCommonPresenter == null)
                {
                    _printCommonPresenter = ObjectGetter.GetPresenter<IPrintCommonPresenter>();
                }
                return _printCommonPresenter;
            }
        }

        /// <summary>
        /// Maps four courier codes to the short lower-case forms used for Kdniao account and config
        /// lookups, for example "YTO" becomes "yt" and "AN" becomes "an"; every other code, such as
        /// "SF" or "STO", comes back unchanged.
        /// </summary>
        public string GetKdCode(string cpCode)
        {
            if (cpCode == "YTO")
            {
                cpCode = "yt";
            }
            else if (cpCode == "ZTO")
            {
                cpCode = "zt";
            }
            else if (cpCode == "YUNDA")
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
        /// Decides from the courier code which account fields are required and calls
        /// AddKdInfoPresenter.Start with that code when one of them is empty; it returns nothing,
        /// so callers must read the account again afterwards.
        /// </summary>
        public void KdAccountTip(string cpCode, KdAccountEntity entity)
        {
            // These codes never trigger the account prompt, whatever the entity holds.
            if (cpCode == "SF" || cpCode == "FAST" || cpCode == "YZBK"|| cpCode=="POSTB" || cpCode == "ZJS")
            {
                return;
            }
            else if (cpCode == "STO" || cpCode == "TTKDEX" || cpCode == "GTO")
            {
                // For these three codes the user name, password and send site are all required.
                if (string.IsNullOrEmpty(entity.Name) || string.IsNullOrEmpty(entity.Pwd) || string.IsNullOrEmpty(entity.SendSite))
                {
                    AddKdInfoPresenter.Start(cpCode);
                    return;
                }
            }
            else if (cpCode == "an")
            {
                // The code is compared after GetKdCode, so "AN" arrives here as "an"; this group
                // needs a user name and send site, but no password.
                if (string.IsNullOrEmpty(entity.Name) || string.IsNullOrEmpty(entity.SendSite))
                {
                    AddKdInfoPresenter.Start(cpCode);
                    return;
                }
            }
            else
            {
                // Every code not matched above, including the mapped "yt", "zt" and "yd", needs a
                // user name and password.
                if (string.IsNullOrEmpty(entity.Name) || string.IsNullOrEmpty(entity.Pwd))
                {
                    AddKdInfoPresenter.Start(cpCode);
                }
            }
        }

        /// <summary>
        /// Batch entry point without a split count; it behaves like the overload below but always
        /// passes 1 as splitNums to GetInfoFromKdn.
        /// </summary>
        public void LogisticsPrintKdn(bool isUnite, bool isLogisticsAndDelivery, Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, bool isView,bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            Bill_orders order = new Bill_orders();
            // Takes the first order of the first non-empty group in dictionary enumeration order;
            // the courier and template checks below assume every group uses that same courier.
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                if (dicPrintNoAndOrderList[key] != null && dicPrintNoAndOrderList[key].Count > 0)
                {
                    order = dicPrintNoAndOrderList[key][0];
                    break;
                }
            }
            // The company id is turned into a courier code and then mapped by GetKdCode, so the
            // account lookup uses, for example, "zt" rather than "ZTO".
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            cpCode = GetKdCode(cpCode);
            KdAccountEntity entity = PrintCommonPresenter.GetKdnAccount(cpCode);
            // An empty user name means no account is stored, so KdAccountTip may prompt for one;
            // the account is read again so any details just entered are used for this batch.
            if (string.IsNullOrEmpty(entity.Name))
            {
                KdAccountTip(cpCode, entity);
                entity = PrintCommonPresenter.GetKdnAccount(cpCode);
            }
            // This block only adjusts a per-template user setting and does not change the orders
            // or the request.
            if (order.Logisticsprinttmpname.Contains("顺丰"))
            {
                // The template is first looked up by the print template name; if that fails, it is
                // looked up by the logistics company id.
                Sys_shipTemplate template = _service.GetTemplateByName(order.Logisticsprinttmpname);
                if (template == null)
                {
                    template = _service.GetTemplateById(order.Logisticscompanyid);
                }
                string notStandart = string.Empty;
                // The setting is keyed by template id, for example "12NotStandardTemplateValue"
                // for template 12, and reads as "false" when it is absent.
                string notStandartValue = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", template.Id.ToString() + "NotStandardTemplateValue", "false");
                // A stored value of "150" is rewritten as "FM150" under the same key; any other
                // value, including the default, is left unchanged.
                if (notStandartValue == "150")
                {
                    notStandart = "FM150";
                }
                if (!string.IsNullOrEmpty(notStandart))
                {
                    ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", template.Id.ToString() + "NotStandardTemplateValue", notStandart);
                }
            }
            GetInfoFromKdn(entity, dicPrintNoAndOrderList, isUnite, isLogisticsAndDelivery, sysId, isView,isSplit,isPrintDic,1);
        }

        /// <summary>
        /// Same flow as the overload above, except that the caller supplies splitNums, which
        /// reaches the SF split requests through PrintWDEntity.SplitNums.
        /// </summary>
        public void LogisticsPrintKdn(bool isUnite, bool isLogisticsAndDelivery, Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, bool isView, bool isSplit, Dictionary<string, bool> isPrintDic, int splitNums)
        {
            Bill_orders order = new Bill_orders();
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                if (dicPrintNoAndOrderList[key] != null && dicPrintNoAndOrderList[key].Count > 0)
                {
                    order = dicPrintNoAndOrderList[key][0];
                    break;
                }
            }
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            cpCode = GetKdCode(cpCode);
            KdAccountEntity entity = PrintCommonPresenter.GetKdnAccount(cpCode);
            if (string.IsNullOrEmpty(entity.Name))
            {
                KdAccountTip(cpCode, entity);
                entity = PrintCommonPresenter.GetKdnAccount(cpCode);
            }
            if (order.Logisticsprinttmpname.Contains("顺丰"))
            {
                Sys_shipTemplate template = _service.GetTemplateByName(order.Logisticsprinttmpname);
                if (template == null)
                {
                    template = _service.GetTemplateById(order.Logisticscompanyid);
                }
                string notStandart = string.Empty;
                string notStandartValue = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", template.Id.ToString() + "NotStandardTemplateValue", "false");
                if (notStandartValue == "150")
                {
                    notStandart = "FM150";
                }
                if (!string.IsNullOrEmpty(notStandart))
                {
                    ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", template.Id.ToString() + "NotStandardTemplateValue", notStandart);
                }
            }
            GetInfoFromKdn(entity, dicPrintNoAndOrderList, isUnite, isLogisticsAndDelivery, sysId, isView, isSplit, isPrintDic, splitNums);
        }
        /// <summary>
        /// Passes GetInfoKdn and its arguments to ExcuteUseProgessBar.Excute under the title text
        /// shown; GetInfoKdn reads them back by position.
        /// </summary>
        private void GetInfoFromKdn(KdAccountEntity entity, Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isUnite, bool isLogisticsAndDelivery, int sysId, bool isView, bool isSplit, Dictionary<string, bool> isPrintDic, int splitNums)
        {
            // The literal false takes position 6, so isSplit, isPrintDic and splitNums land at
            // positions 7, 8 and 9 where GetInfoKdn reads them; reordering these arguments
            // requires the same change there.
            ExcuteUseProgessBar.Excute("获取网点单号", GetInfoKdn, entity, dicPrintNoAndOrderList, isUnite, isLogisticsAndDelivery, sysId, isView, false, isSplit, isPrintDic, splitNums);
        }

        /// <summary>
        /// Builds one PrintWDEntity per print-number group, runs them all on a single background
        /// thread and then waits on that thread's handle; it always returns an empty string.
        /// </summary>
        private string GetInfoKdn(params object[] parms)
        {
            string cpCode = string.Empty;
            // The casts and conversions depend on the argument order used in GetInfoFromKdn.
            KdAccountEntity entity = parms[0] as KdAccountEntity;
            Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList = parms[1] as Dictionary<string, IList<Bill_orders>>;
            bool isUnite = DataConvert.ToBoolean(parms[2]);
            bool isLogisticsAndDelivery = DataConvert.ToBoolean(parms[3]);
            int sysId = DataConvert.ToInt(parms[4]);
            _sysId = sysId;
            bool isView = DataConvert.ToBoolean(parms[5]);
            bool isSplit = DataConvert.ToBoolean(parms[7]);
            Dictionary<string, bool> isPrintDic = parms[8] as Dictionary<string, bool>;
            int splitNums = DataConvert.ToInt(parms[9]);
            // A new list is created for every run, so handles from an earlier batch are not waited
            // on again.
            _waits = new List<EventWaitHandle>();
            IList<PrintWDEntity> allWDPrint = new List<PrintWDEntity>();
            // Only allWDPrint is filled; the per-courier lists below stay empty in this method.
            IList<PrintWDEntity> ytWDPrint = new List<PrintWDEntity>();
            IList<PrintWDEntity> YundaWDPrint = new List<PrintWDEntity>();
            IList<PrintWDEntity> anWDPrint = new List<PrintWDEntity>();
            IList<PrintWDEntity> ztWDPrint = new List<PrintWDEntity>();
            PrintWDEntity wdEntity = null;
            List<string> keyList = new List<string>(dicPrintNoAndOrderList.Keys);
            // keyList is a copy of the keys taken above, so keyList[i] follows the same order as
            // the dictionary and the loop reads each group once.
            for (int i = 0; i < dicPrintNoAndOrderList.Keys.Count; i++)
            {
                string key = string.Empty;
                if (keyList.Count > 0)
                {
                    key = keyList[i];
                }

                // A group whose key is empty gets an empty order list, and PrintKdn then works
                // with a new Bill_orders for it.
                IList<Bill_orders> templist = new List<Bill_orders>();
                if (!string.IsNullOrEmpty(key))
                {
                    templist = dicPrintNoAndOrderList[key];
                }
                // Each entity carries the same account, flags, print dictionary and split count;
                // only BillOrderList differs between groups.
                wdEntity = new PrintWDEntity();
                wdEntity.KdEntity = entity;
                wdEntity.BillOrderList = templist;
                wdEntity.IsUnite = isUnite;
                wdEntity.IsLogisticsAndDelivery = isLogisticsAndDelivery;
                wdEntity.SysId = sysId;
                wdEntity.IsView = isView;
                wdEntity.isSplit = isSplit;
                wdEntity.PrintDic = isPrintDic;
                wdEntity.SplitNums = splitNums;
                allWDPrint.Add(wdEntity);
            }
            // All groups go to one thread under one ManualResetEvent, so the dictionary passed to
            // PrintKdn holds exactly one entry.
            if (allWDPrint.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<PrintWDEntity>> antimes = new Dictionary<EventWaitHandle, IList<PrintWDEntity>>();
                EventWaitHandle _ewh = new ManualResetEvent(false);
                _waits.Add(_ewh);
                antimes.Add(_ewh, allWDPrint);
                Thread thAn = new Thread(new ParameterizedThreadStart(PrintKdn));
                // Marked as a background thread so it does not keep the process running if the
                // application closes first.
                thAn.IsBackground = true;
                thAn.Start(antimes);
            }
            // The handle list holds one handle after a non-empty batch and is empty when there
            // were no groups, in which case nothing is waited on.
            if (_waits.Count > 0)
            {
                PrintCommonPresenter.WaitAllThreadListClose(_waits);
            }
            return "";
        }


        /// <summary>
        /// Thread entry point: reads isSplit and the print dictionary from the first PrintWDEntity
        /// of the list and passes the whole dictionary on to the three-argument overload.
        /// </summary>
        public void PrintKdn(object item)
        {
            Dictionary<EventWaitHandle, IList<Common.PrintWDEntity>> threadList = item as Dictionary<EventWaitHandle, IList<Common.PrintWDEntity>>;
            if (!(item is Dictionary<EventWaitHandle, IList<Common.PrintWDEntity>>))
            {
                PrintKdn(item, false,null);
            }
            // The three-argument overload processes every entry of the dictionary and then aborts
            // the current thread, so control does not return to this loop for another entry.
            foreach (KeyValuePair<EventWaitHandle, IList<Common.PrintWDEntity>> ewt in threadList)
            {
                IList<Common.PrintWDEntity> printList = ewt.Value;
                if (printList != null && printList.Count > 0)
                {
                    // An empty or null list is treated as a non-split run with no print
                    // dictionary.
                    PrintKdn(item,printList[0].isSplit,printList[0].PrintDic);
                }
                else
                {
                    PrintKdn(item, false, null);
                }
            }

        }

        /// <summary>
        /// Discards all counts gathered so far by replacing the dictionary rather than clearing it.
        /// </summary>
        public void reSetordercodeAndNumDic()
        {
            ordercodeAndNumDic = new Dictionary<string, int>();
        }

        /// <summary>
        /// Requests waybills for every PrintWDEntity in each list, then sets that entry's wait
        /// handle so the thread waiting in GetInfoKdn can continue.
        /// </summary>
        public void PrintKdn(object item,bool isSplit,Dictionary<string,bool> isPrintDic)
        {
            // A split run starts from an empty ordercodeAndNumDic.
            if (isSplit)
            {
                reSetordercodeAndNumDic();
            }
            Dictionary<EventWaitHandle, IList<Common.PrintWDEntity>> threadList = item as Dictionary<EventWaitHandle, IList<Common.PrintWDEntity>>;
            foreach (KeyValuePair<EventWaitHandle, IList<Common.PrintWDEntity>> ewt in threadList)
            {
                IList<Common.PrintWDEntity> printList = ewt.Value;
                try
                {
                    // Every entity is handled on its own; the courier of each group is read from
                    // that group's first order.
                    foreach (Common.PrintWDEntity print in printList)
                    {
                        string cpCode = string.Empty;
                        KdAccountEntity entity = print.KdEntity;
                        IList<Bill_orders> orderList = print.BillOrderList;
                        bool isUnite = print.IsUnite;
                        bool isLogisticsAndDelivery = print.IsLogisticsAndDelivery;
                        bool isView = print.IsView;
                        // The first order of the group stands for all of them: its courier,
                        // addresses and codes drive the single request made for the group.
                        Bill_orders order = null;
                        if (orderList.Count > 0)
                        {
                            order = orderList[0];
                        }
                        else
                        {
                            order = new Bill_orders();
                        }
                        // The code is not passed through GetKdCode here, so the config keys below
                        // are built from the unmapped code, for example "YTOKDNShipTypeValue".
                        cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
                        // SF orders do not go through GetKdnWaybill; they are handled by
                        // WdWaybillCodeGetPresenter with the same services.
                        if (cpCode == "SF")
                        {
                            WdWaybillCodeGetPresenter _wdwaybill = new WdWaybillCodeGetPresenter(_service,_splitRecordService);
                            // A waybill is requested when IsPackage is 0 or the run is a split; an
                            // order with IsPackage 1 is only reset below, and any other IsPackage
                            // value leaves the order untouched.
                            if (order.IsPackage == 0 || isSplit)
                            {
                                if (isSplit)
                                {
                                    // The client code and check word are stored per courier code,
                                    // here "SFKDNClientCodeValue" and "SFKDNCheckWordValue", and
                                    // are empty when not configured.
                                    string kdnClientCode = ConfigData.GetUserConfig("AppConfig", "KDNClientCode", cpCode + "KDNClientCodeValue", "");
                                    string kdnCheckWord = ConfigData.GetUserConfig("AppConfig", "KDNCheckWord", cpCode + "KDNCheckWordValue", "");
                                    // With SF print type "GetMore", a normal SF request comes
                                    // first and its returned order is then used for the split
                                    // request with SplitNums.
                                    if (ConfigData.GetUserConfig("AppConfig", "SFPrint", "SFPrintType", "") == "GetMore")
                                    {
                                        Bill_orders sfOrder = _wdwaybill.GetSFResponse(order, print.SysId, orderList, print.IsView, 0, false, string.Empty);
                                        _wdwaybill.GetSFZDResponse(sfOrder, print.SplitNums, kdnClientCode, kdnCheckWord, print.SysId);
                                    }
                                    else
                                    {
                                        // Otherwise the SF ship type setting picks the call: "242"
                                        // sends GetSFResponse with the order's SplitOrderCode, and
                                        // any other value sends GetSFZDResponse.
                                        if (ConfigData.GetUserConfig("AppConfig", "KDNShipType", cpCode + "KDNShipTypeValue", "") == "242")
                                        {
                                            _wdwaybill.GetSFResponse(order, print.SysId, orderList, print.IsView, 0, true, order.SplitOrderCode);
                                        }
                                        else
                                        {
                                            _wdwaybill.GetSFZDResponse(order, print.SplitNums, kdnClientCode, kdnCheckWord, print.SysId);
                                        }
                                    }
                                    // Leaves the loop over this list after the first entity, so in
                                    // a split SF run only the first group's order is requested.
                                    break;
                                }
                                else
                                {
                                    _wdwaybill.GetSFResponse(order, print.SysId, orderList, print.IsView, 0, false, string.Empty);
                                }
                            }
                            else if (order.IsPackage == 1)
                            {
                                // An order already marked with IsPackage 1 is switched back to 0
                                // and saved along with its group, without any new request.
                                order.IsPackage = 0;
                                _service.UpdateOrderLogisticNo(print.SysId, orderList);
                            }
                        }
                        else
                        {
                            // Receiver and sender details are read from the first order and its
                            // delivery address id; they go into the request and into
                            // SaveLogisticsNos.
                            ReceiverDetail receiverEntity = PrintCommonPresenter.GetReceiverDetail(order, print.SysId);
                            DeliveryDetail deliver = PrintCommonPresenter.GetDeleveryDetail(print.SysId, order.Deliveryaddressid);
                            // The ship type and pay type fall back to "1" when not configured; pay
                            // type is later written into the JSON without quotes, so it must be
                            // numeric text.
                            string expType = ConfigData.GetUserConfig("AppConfig", "KDNShipType", cpCode + "KDNShipTypeValue", "");
                            if (string.IsNullOrEmpty(expType))
                            {
                                expType = "1";
                            }
                            string payType = ConfigData.GetUserConfig("AppConfig", "KDNPayType", cpCode + "KDNPayTypeValue", "");
                            if (string.IsNullOrEmpty(payType))
                            {
                                payType = "1";
                            }
                            // Month code and the service list have no fallback and are sent empty
                            // when not configured.
                            string monthCode = ConfigData.GetUserConfig("AppConfig", "KDNMonthCode", cpCode + "KDNMonthCodeValue", "");
                            string service = ConfigData.GetUserConfig("AppConfig", "KDNService", cpCode + "KDNServiceValue", "");
                            string serviceAppend = string.Empty;
                            // The service setting is an underscore-separated list such as
                            // "INSURE_COD". INSURE resets the list, so INSURE must come first or
                            // the earlier entries are discarded. Every later entry is prefixed
                            // with a comma, and a leading comma is trimmed afterwards.
                            if (!string.IsNullOrEmpty(service))
                            {
                                string[] services = service.Split('_');
                                if (services.Length > 0)
                                {
                                    foreach (string s in services)
                                    {
                                        if (s == "INSURE")
                                        {
                                            string insureValue = ConfigData.GetUserConfig("AppConfig", "KDNInsure", cpCode + "KDNInsureValue", "");
                                            serviceAppend = "{\"Name\":\"INSURE\",\"Value\":\"" + insureValue + "\"}";
                                        }
                                        else if (s == "COD")
                                        {
                                            serviceAppend = serviceAppend + ",{\"Name\":\"COD\",\"Value\":\"" + order.Payment + "\"}";
                                        }
                                        else if (s == "CODBACK")
                                        {
                                            serviceAppend = serviceAppend + ",{\"Name\":\"CODBACK\",\"Value\":\"" + order.Payment + "\"}";
                                        }
                                        else if (s == "CODPAY")
                                        {
                                            serviceAppend = serviceAppend + ",{\"Name\":\"CODPAY\",\"Value\":\"" + order.Payment + "\"}";
                                        }
                                        else if (s == "SafeMail")
                                        {
                                            serviceAppend = serviceAppend + ",{\"Name\":\"CODPAY\",\"Value\":\"1\"}";
                                        }
                                    }
                                }
                            }

                            // For example, "COD_CODBACK" with Payment 58 gives ",{COD 58},{CODBACK
                            // 58}" before the trim and a list starting with the COD entry after
                            // it; entries that are not recognised add nothing.
                            serviceAppend = serviceAppend.TrimStart(',');
                            string orderCode = string.Empty;
                            // A split run sends the order's SplitOrderCode as the Kdniao
                            // OrderCode; otherwise the plain Ordercode is sent.
                            if (isSplit)
                            {
                                orderCode = order.SplitOrderCode;
                            }
                            else
                            {
                                orderCode = order.Ordercode;
                            }
                            // Orders with IsPackage set to a non-zero value are skipped in a
                            // normal run, so only a split run requests a new number for them.
                            if (order.IsPackage == 0 || isSplit)
                            {
                                GetKdnWaybill(order, entity, receiverEntity, deliver, orderCode, cpCode, monthCode, expType, payType, serviceAppend, isView, orderList, print.SysId);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                // Any exception in the try block stops the rest of this list, yet the handle is
                // still set here, so the caller waiting in GetInfoKdn is released either way.
                ewt.Key.Set();
                // Thread.Abort raises ThreadAbortException on this worker, ending it right after
                // the first dictionary entry has been handled.
                Thread.CurrentThread.Abort();
            }
            
        }

        /// <summary>
        /// Masks the password before request data is logged; it returns the data unchanged when
        /// either argument is null or empty.
        /// </summary>
        private static string HideSecret(string data, string secret)
        {
            if (string.IsNullOrEmpty(data) || string.IsNullOrEmpty(secret))
            {
                return data;
            }
            // Only an exact "CustomerPwd":"<secret>" pair is masked, so the secret must be in the
            // same converted form that was written into the data; with a different form the
            // password stays in the log.
            return data.Replace("\"CustomerPwd\":\"" + secret + "\"", "\"CustomerPwd\":\"***\"");
        }

        /// <summary>
        /// Builds the Kdniao request for one group from its first order, sends it and, on success,
        /// copies the returned waybill and sorting codes to every order in the list before saving
        /// them together.
        /// </summary>
        public void GetKdnWaybill(Bill_orders order, KdAccountEntity kdEntity, ReceiverDetail receiverDetail, DeliveryDetail deliveryDetail, string orderCode, string cpcode, string monthCode, string expType, string payType, string serviceAppend, bool isView, IList<Bill_orders> orders, int sysId)
        {
            string productname = string.Empty;
            // An empty product name is replaced by the fixed goods name shown, so the Commodity
            // entry is never empty.
            if (string.IsNullOrEmpty(order.Productname))
            {
                productname = "易掌柜打印商品";
            }
            else
            {
                productname = order.Productname;
            }
            #region 区域处理

            // The sender area is the delivery district when one is set; otherwise it is only
            // derived for the city and address literals tested below, and stays empty in all other
            // cases.
            string _area = string.Empty;
            if (string.IsNullOrEmpty(deliveryDetail.DeliveryDistrict))
            {
                if (deliveryDetail.DeliveryCity.Contains("东莞") && deliveryDetail.DeliveryStreetaddress.Contains("镇"))
                {
                    // For example, a street address "AB镇CD路5号" gives "AB镇", because Substring
                    // takes everything up to and including the first 镇.
                    int index = deliveryDetail.DeliveryStreetaddress.IndexOf("镇");
                    _area = deliveryDetail.DeliveryStreetaddress.Substring(0, index + 1);
                }
            }
            else
            {
                _area = deliveryDetail.DeliveryDistrict;
            }
            #endregion

            // These credentials are read from the shared "EBusinessID" and "AppKey" keys, not per
            // account as in GetNewDzmdCodeByKdn.
            string eBusinessCode = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "EBusinessID", "");
            string appKey = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", "AppKey", "");
            KdWaybillGetRequest kdRequest = new KdWaybillGetRequest();
            // The fixed values replace both settings only when both are empty; if just one is
            // empty, that empty value is sent as it is.
            if (string.IsNullOrEmpty(eBusinessCode) && string.IsNullOrEmpty(appKey))
            {
                eBusinessCode = "YOUR_KDN_EBUSINESS_ID";
                appKey = "YOUR_KDN_APP_KEY";
            }
            kdRequest.EBusinessID = eBusinessCode;
            kdRequest.AppKey = appKey;
            // The JSON is built by concatenation: the account and address fields pass through
            // GetKdnConvertStr, while the courier code, order code, month code and exp type are
            // inserted as they are, and PayType and AddService are inserted unquoted.
            kdRequest.Data = "{\"CustomerName\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(kdEntity.Name) + "\",\"CustomerPwd\":\""
                             + this.PrintCommonPresenter.GetKdnConvertStr(kdEntity.Pwd) + "\",\"SendSite\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(kdEntity.SendSite) + "\",\"ShipperCode\":\""
                             + cpcode + "\",\"OrderCode\":\"" + orderCode + "\",\"PayType\":" + payType + ",\"MonthCode\":\"" + monthCode + "\",\"ExpType\":\"" + expType
                             + "\",\"Receiver\":{\"Name\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(receiverDetail.OrderReceivername) + "\",\"Tel\":\"" +
                             this.PrintCommonPresenter.GetKdnConvertStr(receiverDetail.ConsigneePhone) + "\",\"Mobile\":\""
                             + this.PrintCommonPresenter.GetKdnConvertStr(receiverDetail.ConsigneePhone) + "\",\"ProvinceName\":\"" +
                             this.PrintCommonPresenter.GetKdnConvertStr(receiverDetail.Province) + "\",\"CityName\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(receiverDetail.City) + "\",\"ExpAreaName\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(receiverDetail.Area) + "\",\"Address\":\""
                             + this.PrintCommonPresenter.GetKdnConvertStr(receiverDetail.OrderReceiverstreetaddress) + "\"},\"Sender\":{\"Name\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(deliveryDetail.DeliveryContact) + "\",\"Tel\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(deliveryDetail.DeleveryPhone) + "\",\"Mobile\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(deliveryDetail.DeleveryPhone) + "\",\"ProvinceName\":\""
                             + this.PrintCommonPresenter.GetKdnConvertStr(deliveryDetail.DeliveryProvince) + "\",\"CityName\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(deliveryDetail.DeliveryCity) + "\",\"ExpAreaName\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(_area) + "\",\"Address\":\""
                             + this.PrintCommonPresenter.GetKdnConvertStr(deliveryDetail.DeliveryStreetaddress) + "\"},\"Commodity\":[{\"GoodsName\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(productname) + "\"}],\"AddService\":[" + serviceAppend + "]}";
            // The request goes to the Kdniao e-order endpoint through the KD.Api client with the
            // json format.
            KdClient client = new KdClient("https://api.kdniao.com/api/eorderservice", "json");
            KdWaybillGetResponse response = client.Execute<KdWaybillGetResponse>(kdRequest);
            // A null response is treated as a failed network call: the request is logged with the
            // password masked and the order's ErrorMsg is set.
            if (response != null)
            {
                // A failed response leaves the order's waybill fields unchanged and records the
                // service's Reason in the log and in ErrorMsg.
                if (!response.Success)
                {
                    Log.WriteLog("获取快递鸟接口报错，参数：" + HideSecret(kdRequest.Data, this.PrintCommonPresenter.GetKdnConvertStr(kdEntity.Pwd)));
                    Log.WriteLog("获取快递鸟接口报错，错误原因：" + response.Reason);
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单获取快递鸟电子面单失败，原因：" + response.Reason;
                }
                else
                {
                    Log.WriteLog("获取快递鸟接口正确，请求数据：" + HideSecret(kdRequest.Data, this.PrintCommonPresenter.GetKdnConvertStr(kdEntity.Pwd)));
                    Log.WriteLog("获取快递鸟接口正确，返回数据：" + response.body);
                    Order kdnOrder = response.Order;
                    // A successful response without an Order object changes nothing and sets no
                    // ErrorMsg.
                    if (kdnOrder != null)
                    {
                        // When called from PrintKdn, cpcode is never "SF", since that path sends
                        // SF elsewhere; the SF branches here only apply to direct calls.
                        order.Logisticsno = kdnOrder.LogisticCode;
                        if (cpcode == "SF")
                        {
                            order.ShortAddress = kdnOrder.DestinatioCode;
                        }
                        else
                        {
                            order.ShortAddress = kdnOrder.MarkDestination;
                        }

                        // When the service returns no destination mark, the short address becomes
                        // receiver city and area separated by a space, for example "CityX AreaY".
                        if (string.IsNullOrEmpty(order.ShortAddress))
                        {
                            order.ShortAddress = receiverDetail.City + " " + receiverDetail.Area;
                        }
                        // For non-SF codes the check code is "PackageCode,PackageName", for
                        // example "P01,Hub" when the service returns P01 and Hub.
                        order.PackageCenterCode = kdnOrder.PackageCode;
                        order.PackageCenterName = kdnOrder.PackageName;
                        if (cpcode == "SF")
                        {
                            order.KcSaleCheckCode = kdnOrder.DestinatioCode+","+kdnOrder.DestinatioName;
                        }
                        else
                        {
                            order.KcSaleCheckCode = order.PackageCenterCode + "," + order.PackageCenterName;
                        }
                        // A successful request always leaves IsPackage at 0 and clears
                        // KcSaleCheckInCode.
                        order.IsPackage = 0;
                        order.KcSaleCheckInCode = "";
                        // Preview runs never mark the order as printed, and neither does an empty
                        // returned waybill number.
                        if (!isView && !string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.Islogisticsprinted = 1;
                        }
                        // Orders after the first share the first order's waybill number, so a
                        // merged group prints under one waybill.
                        if (orders.Count > 1)
                        {
                            for (int i = 1; i < orders.Count; i++)
                            {
                                orders[i].Logisticsno = kdnOrder.LogisticCode;
                                if (cpcode == "SF")
                                {
                                    orders[i].ShortAddress = kdnOrder.DestinatioCode;
                                }
                                else
                                {
                                    orders[i].ShortAddress = kdnOrder.MarkDestination;
                                }

                                if (string.IsNullOrEmpty(orders[i].ShortAddress))
                                {
                                    orders[i].ShortAddress = receiverDetail.City + " " + receiverDetail.Area;
                                }
                                orders[i].PackageCenterCode = kdnOrder.PackageCode;
                                orders[i].PackageCenterName = kdnOrder.PackageName;
                                if (cpcode == "SF")
                                {
                                    orders[i].KcSaleCheckCode = kdnOrder.DestinatioCode + "," + kdnOrder.DestinatioName;
                                }
                                else
                                {
                                    orders[i].KcSaleCheckCode = order.PackageCenterCode + "," + order.PackageCenterName;
                                }
                                orders[i].IsPackage = 0;
                                // The printed flag for the other orders is decided from the first
                                // order's waybill number, which is the same value they just
                                // received.
                                if (!isView && !string.IsNullOrEmpty(order.Logisticsno))
                                {
                                    orders[i].Islogisticsprinted = 1;
                                }
                            }
                        }
                        // The whole list, the first order included, is saved in one call.
                        _service.UpdateOrderLogisticNo(sysId, orders);
                        // One waybill is counted for the group, recorded against its first order.
                        PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "快递鸟接口", 1);
                        // Only these two system sources also store the full sender and receiver
                        // details with the new number.
                        if (sysId == (int)ExpSysSource.SHAOYANG || sysId == (int)ExpSysSource.STONE)
                        {
                            PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, PrintCommonPresenter.GetConvertStr(deliveryDetail.DeliveryContact), deliveryDetail.DeleveryPhone,
                                             deliveryDetail.DeliveryProvince, deliveryDetail.DeliveryCity, deliveryDetail.DeliveryDistrict, deliveryDetail.DeliveryStreetaddress,
                                             receiverDetail.OrderReceivername, receiverDetail.ConsigneePhone, receiverDetail.Province, receiverDetail.City,
                                             receiverDetail.Area, receiverDetail.OrderReceiverstreetaddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                        }
                    }
                }
            }
            else
            {
                Log.WriteLog("获取快递鸟接口报错，参数：" + HideSecret(kdRequest.Data, this.PrintCommonPresenter.GetKdnConvertStr(kdEntity.Pwd)));
                order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单获取快递鸟电子面单失败，原因：联网请求失败";
            }
        }

        /// <summary>
        /// Requests a replacement waybill for one order under a new Kdniao order code and returns
        /// the same order instance with its fields updated, or with ErrorMsg set on failure.
        /// </summary>
        public Bill_orders GetNewDzmdCodeByKdn(Bill_orders order, int sysId)
        {
            WdWaybillCodeGetPresenter _wdwaybill = new WdWaybillCodeGetPresenter(_service,_splitRecordService);
            // The previous number is kept so that UpdateLogisticsNoCount can replace it after a
            // successful request.
            string oldWaybill = order.Logisticsno;
            string cpcode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            // cpName keeps the unmapped courier code for ShipperCode, while cpcode holds the
            // GetKdCode result used for the account and config lookups.
            string cpName = cpcode;
            cpcode = GetKdCode(cpcode);
            KdAccountEntity kdEntity = PrintCommonPresenter.GetKdnAccount(cpcode);
            int waybillIndex = 0;
            int printIndex = 0;
            // waybillIndex is the sum of PrintIndex over the order's "WD" split records; for
            // example, records with PrintIndex 1 and 2 give 3.
            IList<Bill_SplitRecord> splitRecords = _splitRecordService.GetSplitRecordList(order.Ordercode, "WD");
            if (splitRecords != null && splitRecords.Count > 0)
            {
                foreach (Bill_SplitRecord record in splitRecords)
                {
                    waybillIndex += record.PrintIndex;
                }
            }
            else
            {
                // Without split records, a stored number list containing a comma gives its entry
                // count plus 5, for example "A,B" gives 7; otherwise the index stays 0.
                Bill_LogisticsNoCounts ordercodecount = _service.GetLogisticsNoCount(order.Ordercode, sysId);
                if (ordercodecount != null && ordercodecount.LogisticsNo.Contains(","))
                {
                    string[] logisticNos = ordercodecount.LogisticsNo.Split(',');
                    waybillIndex = logisticNos.Length + 5;
                }
            }

            string ordercode = string.Empty;
            // The new order code is Ordercode + "E000" + (waybillIndex + 10); an index of 3 gives
            // a suffix of "E00013", and an index of 0 gives "E00010".
            ordercode = order.Ordercode + "E000" + (waybillIndex + 10).ToString();
            if (cpcode == "SF")
            {
                // For SF, an order with IsPackage 1 gets no new request and is returned unchanged.
                if (order.IsPackage != 1)
                {
                    string kdnClientCode = ConfigData.GetUserConfig("AppConfig", "KDNClientCode", cpcode + "KDNClientCodeValue", "");
                    string kdnCheckWord = ConfigData.GetUserConfig("AppConfig", "KDNCheckWord", cpcode + "KDNCheckWordValue", "");
                    IList<Bill_orders> orderList = new List<Bill_orders>();
                    orderList.Add(order);
                    // The SF request receives the computed index and the new order code, with
                    // isView fixed to false.
                    _wdwaybill.GetSFResponse(order, sysId, orderList, false, waybillIndex, true, ordercode);
                }
            }
            else
            {
                // Apart from the per-account credentials and the new order code, the request below
                // is built as in GetKdnWaybill, with fewer fields passed through GetKdnConvertStr.
                ReceiverDetail receiverEntity = PrintCommonPresenter.GetReceiverDetail(order, sysId);
                DeliveryDetail deliver = PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);
                // Config keys use the mapped code here, for example "ytKDNShipTypeValue" for a YTO
                // order.
                string expType = ConfigData.GetUserConfig("AppConfig", "KDNShipType", cpcode + "KDNShipTypeValue", "");
                if (string.IsNullOrEmpty(expType))
                {
                    expType = "1";
                }
                string payType = ConfigData.GetUserConfig("AppConfig", "KDNPayType", cpcode + "KDNPayTypeValue", "");
                if (string.IsNullOrEmpty(payType))
                {
                    payType = "1";
                }
                string monthCode = ConfigData.GetUserConfig("AppConfig", "KDNMonthCode", cpcode + "KDNMonthCodeValue", "");
                string service = ConfigData.GetUserConfig("AppConfig", "KDNService", cpcode + "KDNServiceValue", "");
                string serviceAppend = string.Empty;
                if (!string.IsNullOrEmpty(service))
                {
                    string[] services = service.Split('_');
                    if (services.Length > 0)
                    {
                        foreach (string s in services)
                        {
                            if (s == "INSURE")
                            {
                                string insureValue = ConfigData.GetUserConfig("AppConfig", "KDNInsure", cpcode + "KDNInsureValue", "");
                                serviceAppend = "{\"Name\":\"INSURE\",\"Value\":\"" + insureValue + "\"}";
                            }
                            else if (s == "COD")
                            {
                                serviceAppend = serviceAppend + ",{\"Name\":\"COD\",\"Value\":\"" + order.Payment + "\"}";
                            }
                            else if (s == "CODBACK")
                            {
                                serviceAppend = serviceAppend + ",{\"Name\":\"CODBACK\",\"Value\":\"" + order.Payment + "\"}";
                            }
                            else if (s == "CODPAY")
                            {
                                serviceAppend = serviceAppend + ",{\"Name\":\"CODPAY\",\"Value\":\"" + order.Payment + "\"}";
                            }
                            else if (s == "SafeMail")
                            {
                                serviceAppend = serviceAppend + ",{\"Name\":\"CODPAY\",\"Value\":\"1\"}";
                            }
                        }
                    }
                }
                serviceAppend = serviceAppend.TrimStart(',');
                string productname = string.Empty;
                if (string.IsNullOrEmpty(order.Productname))
                {
                    productname = "易掌柜打印商品";
                }
                else
                {
                    productname = order.Productname;
                }
                #region 区域处理

                string _area = string.Empty;
                if (string.IsNullOrEmpty(deliver.DeliveryDistrict))
                {
                    if (deliver.DeliveryCity.Contains("东莞") && deliver.DeliveryStreetaddress.Contains("镇"))
                    {
                        int index = deliver.DeliveryStreetaddress.IndexOf("镇");
                        _area = deliver.DeliveryStreetaddress.Substring(0, index + 1);
                    }
                }
                else
                {
                    _area = deliver.DeliveryDistrict;
                }
                #endregion
                // Credentials are keyed by account name, for example "<name>_EBusinessID", so each
                // Kdniao account can have its own pair.
                string eBusinessCode = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", kdEntity.Name + "_EBusinessID", "");
                string appKey = ConfigData.GetUserConfig("AppConfig", "KdnAccounts", kdEntity.Name + "_AppKey", "");
                if (string.IsNullOrEmpty(eBusinessCode) && string.IsNullOrEmpty(appKey))
                {
                    eBusinessCode = "YOUR_KDN_EBUSINESS_ID";
                    appKey = "YOUR_KDN_APP_KEY";
                }
                KdWaybillGetRequest kdRequest = new KdWaybillGetRequest();
                kdRequest.EBusinessID = eBusinessCode;
                kdRequest.AppKey = appKey;
                // The new order code goes into OrderCode, so Kdniao sees a different order from
                // any earlier request for this order.
                kdRequest.Data = "{\"CustomerName\":\"" + kdEntity.Name + "\",\"CustomerPwd\":\"" + kdEntity.Pwd + "\",\"SendSite\":\"" + kdEntity.SendSite + "\",\"ShipperCode\":\"" + cpName + "\",\"OrderCode\":\"" + ordercode + "\",\"PayType\":" + payType + ",\"MonthCode\":\"" + monthCode + "\",\"ExpType\":\"" + expType + "\",\"Receiver\":{\"Name\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(receiverEntity.OrderReceivername) + "\",\"Tel\":\"" + receiverEntity.ConsigneePhone + "\",\"Mobile\":\"" + receiverEntity.ConsigneePhone + "\",\"ProvinceName\":\"" + receiverEntity.Province + "\",\"CityName\":\"" + receiverEntity.City + "\",\"ExpAreaName\":\"" + receiverEntity.Area + "\",\"Address\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(receiverEntity.OrderReceiverstreetaddress) + "\"},\"Sender\":{\"Name\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(deliver.DeliveryContact) + "\",\"Tel\":\"" + deliver.DeleveryPhone + "\",\"Mobile\":\"" + deliver.DeleveryPhone + "\",\"ProvinceName\":\"" + deliver.DeliveryProvince + "\",\"CityName\":\"" + deliver.DeliveryCity + "\",\"ExpAreaName\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(_area) + "\",\"Address\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(deliver.DeliveryStreetaddress) + "\"},\"Commodity\":[{\"GoodsName\":\"" + this.PrintCommonPresenter.GetKdnConvertStr(productname) + "\"}],\"AddService\":[" + serviceAppend + "]}";
                KdClient client = new KdClient("https://api.kdniao.com/api/eorderservice", "json");
                KdWaybillGetResponse response = client.Execute<KdWaybillGetResponse>(kdRequest);
                if (response != null)
                {
                    if (!response.Success)
                    {
                        Log.WriteLog("右键重新获取快递鸟接口报错，参数：" + HideSecret(kdRequest.Data, kdEntity.Pwd));
                        Log.WriteLog("右键重新获取快递鸟接口报错，错误原因：" + response.Reason);
                        order.ErrorMsg = "获取网点新电子面单号失败，原因：" + response.Reason;
                    }
                    else
                    {
                        Log.WriteLog("右键重新获取快递鸟接口正确，请求数据：" + HideSecret(kdRequest.Data, kdEntity.Pwd));
                        Log.WriteLog("右键重新获取快递鸟接口正确，返回数据：" + response.body);
                        Order kdnOrder = response.Order;
                        if (kdnOrder != null)
                        {
                            order.Logisticsno = kdnOrder.LogisticCode;
                            order.ShortAddress = kdnOrder.MarkDestination;
                            order.PackageCenterCode = kdnOrder.PackageCode;
                            order.PackageCenterName = kdnOrder.PackageName;
                            order.KcSaleCheckCode = order.PackageCenterCode + "," + order.PackageCenterName;
                            // A reissued waybill sets IsPackage to 1; in PrintKdn such an order
                            // gets no new request in a normal run.
                            order.IsPackage = 1;
                            // The branch fields are filled from the destination code and name, and
                            // KcSaleCheckInCode then joins that branch value with OriginName,
                            // separated by a comma.
                            order.ShippingBranchName = kdnOrder.DestinatioCode;
                            order.ShippingBranchCode = kdnOrder.DestinatioName;
                            order.OriginName = kdnOrder.OriginName;
                            order.OriginCode = kdnOrder.OriginCode;
                            order.KcSaleCheckInCode = order.ShippingBranchName + "," + order.OriginName;
                            IList<Bill_orders> orderList = new List<Bill_orders>();
                            orderList.Add(order);
                            _service.UpdateOrderLogisticNo(sysId, orderList);
                            PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "快递鸟接口", 1);
                            string logisticsCompanyName = string.Empty;
                            if (cpcode == "SF")
                            {
                                logisticsCompanyName = "顺丰";
                            }
                            else if (cpcode == "ZTO")
                            {
                                logisticsCompanyName = "中通";
                            }
                            // The company name passed is set only when cpcode equals one of the
                            // two codes tested above; otherwise an empty name is passed with the
                            // old number.
                            PrintCommonPresenter.UpdateLogisticsNoCount(oldWaybill, order, sysId, logisticsCompanyName);
                            // The new record's PrintIndex is waybillIndex + 1, so the next
                            // reissue's sum includes it; with records 1 and 2 this record gets 4,
                            // and the next call sums to 7 and uses "E00017".
                            printIndex = waybillIndex + 1;
                            // A record already stored for this order, waybill and "WD" type is
                            // left unchanged rather than written again.
                            Bill_SplitRecord split =_splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "WD");
                            if (split == null)
                            {
                                split = new Bill_SplitRecord();
                                split.OrderCode = order.Ordercode;
                                split.WaybillCode = order.Logisticsno;
                                split.PrintType = "WD";
                                split.IsSplitPrinted = 1;
                                split.PrintIndex = printIndex;
                                split.CreateTime = DateTime.Now;
                                _splitRecordService.InsertOrUpdate(split);
                            }
                            if (sysId == (int)ExpSysSource.SHAOYANG || sysId == (int)ExpSysSource.STONE)
                            {
                                PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, PrintCommonPresenter.GetConvertStr(deliver.DeliveryContact), deliver.DeleveryPhone,
                                                 deliver.DeliveryProvince, deliver.DeliveryCity, deliver.DeliveryDistrict, deliver.DeliveryStreetaddress,
                                                 receiverEntity.OrderReceivername, receiverEntity.ConsigneePhone, receiverEntity.Province, receiverEntity.City,
                                                 receiverEntity.Area, receiverEntity.OrderReceiverstreetaddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                            }
                        }
                    }
                }
                else
                {
                    Log.WriteLog("右键重新获取快递鸟接口报错，参数：" + HideSecret(kdRequest.Data, kdEntity.Pwd));
                    order.ErrorMsg = "获取网点新电子面单号失败，原因：联网请求失败";
                }
            }
            // On success or failure the same instance comes back, so the caller checks ErrorMsg
            // and Logisticsno on it.
            return order;
        }

        /// <summary>
        /// 快递鸟接口电子面单号回收
        /// </summary>
        public bool KdWaybillCancel(Bill_orders bill_order, int sysId,ref string errorMsg)
        {
             // Only SF waybills can be cancelled here; the client code and check word are read
             // under the mapped courier code, for SF the keys "SFKDNClientCodeValue" and
             // "SFKDNCheckWordValue".
             WdWaybillCodeGetPresenter _wdwaybill = new WdWaybillCodeGetPresenter(_service,_splitRecordService);
            bool isCancel = false;
            string cpcode = LogisticsCompanyGetter.GetLogisticsCompany(bill_order.Logisticscompanyid);
            string cpName = cpcode;
            cpcode = GetKdCode(cpcode);
           string kdnClientCode = ConfigData.GetUserConfig("AppConfig", "KDNClientCode", cpcode + "KDNClientCodeValue", "");
           string kdnCheckWord = ConfigData.GetUserConfig("AppConfig", "KDNCheckWord", cpcode + "KDNCheckWordValue", "");
            if (cpcode == "SF")
            {
                return _wdwaybill.CancelSFResponse(bill_order, kdnClientCode, kdnCheckWord);
            }
            else
            {
                // Every other courier code shows this message and returns false, leaving errorMsg
                // unchanged.
                MessageBox.Show("中通网点暂不支持回收单号操作！");
            }
            return isCancel;
        }             
    }
}
