/*
 * Gets courier waybill numbers for groups of orders from carrier branch-account interfaces and
 * writes them back onto the orders. LogisticsPrintedViewDzmd reads the stored account for a
 * carrier name and asks the user for one when required parts are missing. It then runs
 * GetInfoWDView under a progress bar, which wraps each order group in a PrintWDEntity, hands the
 * batch to a background PrintWDView thread and waits on a ManualResetEvent. PrintWDView builds a
 * request code per group, calls the per-carrier helpers and copies the returned number to every
 * order of the group. For kdName "安能" the worker only stores raw replies in three shared
 * dictionaries under a lock, and the caller parses and saves them after the wait.
 * GetNewDzmdCodeByWD and GetSFResponse request further numbers under an "E000"-suffixed code and
 * record each in a "WD" split record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Facade;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using tmsCreateOrder;
using tmsWaybillApply;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ANSDK;
using billPrintRequest;
using billPrintRequestReq;
using billPrintRequestRsp;
using System.Net;
using System.Collections.Specialized;
using System.IO;
using Jalrero.OrderCommon.Common.DbEntity;
using FQSDK;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// Keeps per-run state in its fields (_sysId, _waits and the three order-code dictionaries). A
    /// second call to LogisticsPrintedViewDzmd clears and overwrites what the previous call stored,
    /// so one instance serves one run at a time.
    /// </summary>
    public class WdWaybillCodeGetPresenter : IWdWaybillCodeGetPresenter, IPresenterBase
    {
        /// <summary>
        /// System id of the current run. LogisticsPrintedViewDzmd sets it and GetInfoWDView sets it
        /// again from its parameters. The 安能 post-processing reads it when it saves the stored
        /// replies.
        /// </summary>
        private int _sysId;
        /// <summary>
        /// 物流单号对象锁
        /// </summary>
        private readonly object _lockobj = new object();
        /// <summary>
        /// Wait handles of the worker threads started by GetInfoWDView. A new list is created on
        /// each run and passed to WaitAllThreadListClose. Each worker sets its own handle once it
        /// has handled its whole batch.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Order data service. It supplies product lines and logistics-number counts, and it saves
        /// numbers through UpdateOrderLogisticNo. Worker threads call it too.
        /// </summary>
        private IOrderPrintByCaiNiaoService _service;
        /// <summary>
        /// Split-record store queried with PrintType "WD". The sum of PrintIndex over an order's
        /// records gives the suffix number used in request codes for further packages.
        /// </summary>
        private ISplitRecordService _splitRecordService;
        /// <summary>
        /// 原单号对象
        /// </summary>
        private Dictionary<string, string> _dicOrderCodeTOLogisticsNo = new Dictionary<string, string>();
        /// <summary>
        /// 原订单编号到订单对应关系
        /// </summary>
        private Dictionary<string, Bill_orders> _dicOrderCodeToOrder = new Dictionary<string, Bill_orders>();
        /// <summary>
        /// 原订单编号到订单列表对应关系
        /// </summary>
        private Dictionary<string, IList<Bill_orders>> _dicOrderCodeToOrderList = new Dictionary<string, IList<Bill_orders>>();

        /// <summary>
        /// Both services come in through the constructor. The three presenters below are fetched on
        /// first use instead.
        /// </summary>
        public WdWaybillCodeGetPresenter(IOrderPrintByCaiNiaoService orderPrintByCaiNiaoService, ISplitRecordService splitRecordService)
        {
            _service = orderPrintByCaiNiaoService;
            _splitRecordService = splitRecordService;
        }

        private IShowMessagePresenter _showMessagePresenter;

        /// <summary>
        /// Fetched through ObjectGetter on first read and cached. CallDirectPrintService uses it to
        /// ask the user to start the local print service.
        /// </summary>
        public IShowMessagePresenter showMessagePresenter
        {
            get
            {
                if (_showMessagePresenter == null)
                {
                    _showMessagePresenter = ObjectGetter.GetPresenter<IShowMessagePresenter>();
                }
                return _showMessagePresenter;
            }
        }

        private IAddKdInfoPresenter _addKdInfoPresenter;

        /// <summary>
        /// Fetched on first read and cached. LogisticsPrintedViewDzmd calls its Start to open
        /// account entry for a carrier whose stored account is incomplete.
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

        private IPrintCommonPresenter _printCommonPresenter;

        /// <summary>
        /// Fetched on first read and cached. It is the shared print helper for account lookup,
        /// sender and receiver details, waybill count records and waiting on worker threads. Both
        /// the calling thread and the workers use it.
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
        /// 打印时连接网点接口打印快递单
        /// </summary>
        /// <param name="kdName">快递名称</param>
        /// <param name="isUnite">是否使用合并接口</param>
        /// <param name="isLogisticsAndDelivery">是否是物流和配送</param>
        /// <param name="dicPrintNoAndOrderList">订单详情</param>
        public void LogisticsPrintedViewDzmd(string kdName, bool isUnite, bool isLogisticsAndDelivery, Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, bool isView, bool isSplit)
        {
            // Set first so that the 安能 replies handled at the end of this method are saved under
            // this run's system id.
            this._sysId = sysId;

            // The dictionaries hold only this run's 安能 replies. Clearing them first stops an
            // earlier call's replies from being parsed and saved again by the loop below.
            this._dicOrderCodeTOLogisticsNo.Clear();
            this._dicOrderCodeToOrder.Clear();
            this._dicOrderCodeToOrderList.Clear();
            string kdAccount = string.Empty;
            string kdPassword = string.Empty;
            string kdCustomercode = string.Empty;
            // The account is stored as slash-separated parts: account/password, or
            // account/password/customercode. For "abc/def/ghi" this gives kdAccount "abc",
            // kdPassword "def" and kdCustomercode "ghi". With two parts the customer code stays
            // empty.
            string LogisticsAccount = this.PrintCommonPresenter.GetAccount(kdName);
            if (!string.IsNullOrEmpty(LogisticsAccount))
            {
                string[] list = LogisticsAccount.Split('/');
                if (list.Length > 0)
                {
                    kdAccount = list[0];
                    kdPassword = list[1];
                    if (list.Length == 3)
                    {
                        kdCustomercode = list[2];
                    }
                }
            }
            // kdName "万象" needs no account. For it the check and the prompt are skipped, and the
            // empty account values go on to GetInfoFromWDView.
            if (kdName != "万象")
            {
                //如果没有设置网点打印帐号，则弹出添加网点打印账号
                if (kdName == "安能" && string.IsNullOrEmpty(kdPassword) ||
                        (kdName == "百世供应链" && (string.IsNullOrEmpty(kdAccount) || string.IsNullOrEmpty(kdPassword) || string.IsNullOrEmpty(kdCustomercode)))
                        || ((kdName != "安能" && kdName != "百世供应链") && (string.IsNullOrEmpty(kdAccount) || string.IsNullOrEmpty(kdPassword))))
                {
                    // Opens account entry for this carrier, then reads and splits the stored
                    // account again so values the user just saved are used. The same per-carrier
                    // rule is checked once more below.
                    this.AddKdInfoPresenter.Start(kdName);
                    LogisticsAccount = this.PrintCommonPresenter.GetAccount(kdName);
                    if (!string.IsNullOrEmpty(LogisticsAccount))
                    {
                        string[] list = LogisticsAccount.Split('/');
                        if (list.Length > 0)
                        {
                            kdAccount = list[0];
                            kdPassword = list[1];
                            if (list.Length == 3)
                            {
                                kdCustomercode = list[2];
                            }
                        }
                    }
                    // If required parts are still missing after the prompt, the method returns
                    // before any request and no order changes. kdName "安能" needs only the password
                    // part, "百世供应链" needs all three parts, and every other carrier needs account
                    // and password.
                    if (kdName == "安能")
                    {
                        if (string.IsNullOrEmpty(kdPassword))
                        {
                            return;
                        }
                    }
                    else if (kdName == "百世供应链")
                    {
                        if (string.IsNullOrEmpty(kdAccount) || string.IsNullOrEmpty(kdPassword) || string.IsNullOrEmpty(kdCustomercode))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(kdAccount) || string.IsNullOrEmpty(kdPassword))
                        {
                            return;
                        }
                    }
                }
            }
            // Fetches numbers for every group. For most carriers the worker updates and saves the
            // orders itself. For "安能" the worker only stores the raw replies, which the loop below
            // then handles.
            GetInfoFromWDView(kdAccount, kdPassword, dicPrintNoAndOrderList, isUnite, isLogisticsAndDelivery, kdName, sysId, isView, kdCustomercode, isSplit);
            // Runs on the calling thread after GetInfoWDView has waited on its worker handles, so
            // the dictionaries that PrintWDView filled can be read here. Keys are order codes, or
            // split order codes when printing split orders.
            if (kdName == "安能")
            {
                foreach (string orderCode in this._dicOrderCodeTOLogisticsNo.Keys)
                {
                    // PrintWDView writes all three dictionaries together under _lockobj with the
                    // same key, so each key found here exists in all three. order is the first
                    // order of its group.
                    Bill_orders order = this._dicOrderCodeToOrder[orderCode];
                    string resultInfo = this._dicOrderCodeTOLogisticsNo[orderCode];
                    IList<Bill_orders> orders = this._dicOrderCodeToOrderList[orderCode];

                    string errorMsg = string.Empty;
                    string logisticsNo = string.Empty;
                    string PackageCenterName = string.Empty;
                    string PackageCenterCode = string.Empty;
                    string ShortAddress = string.Empty;
                    string DestProvinceName = string.Empty;
                    string DestSiteName = string.Empty;
                    string FourSegmentCode = string.Empty;
                    // The stored text is the reply kept by PrintWDView: the success data from
                    // GetANResponse or GetANMustResponse, the whole reply on rejection, or a small
                    // object with a "resultInfo" key after an exception. A "resultInfo" key in the
                    // parsed object is taken as the failure text. If parsing yields null, every
                    // field and errorMsg stay empty.
                    JObject jObject = (JObject)JsonConvert.DeserializeObject(resultInfo);
                    if (jObject != null)
                    {
                        JValue errorJObject = (JValue)jObject["resultInfo"];
                        if (errorJObject != null)
                        {
                            errorMsg = "订单编号为：" + order.Ordercode + "的订单获取安能电子面单失败，原因：" + DataConvert.ToString(errorJObject.Value);
                        }
                        JValue ewbNoJObject = (JValue)jObject["ewbNo"];
                        if (ewbNoJObject != null)
                        {
                            logisticsNo = DataConvert.ToString(ewbNoJObject.Value);
                        }
                        JValue PackageCenterNameJObject = (JValue)jObject["destAllocateName"];
                        if (PackageCenterNameJObject != null)
                        {
                            PackageCenterName = DataConvert.ToString(PackageCenterNameJObject.Value);
                        }
                        JValue destAllocateIdJObject = (JValue)jObject["destAllocateId"];
                        if (destAllocateIdJObject != null)
                        {
                            PackageCenterCode = DataConvert.ToString(destAllocateIdJObject.Value);
                        }
                        JValue destProvinceNameJObject = (JValue)jObject["destProvinceName"];
                        if (destProvinceNameJObject != null)
                        {
                            DestProvinceName = DataConvert.ToString(destProvinceNameJObject.Value);
                        }
                        JValue destSiteNameJObject = (JValue)jObject["destSiteName"];
                        if (destSiteNameJObject != null)
                        {
                            DestSiteName = DataConvert.ToString(destSiteNameJObject.Value);
                        }
                        JValue fourSegmentCodeJObject = (JValue)jObject["fourSegmentCode"];
                        if (fourSegmentCodeJObject != null)
                        {
                            FourSegmentCode = DataConvert.ToString(fourSegmentCodeJObject.Value);
                        }
                        // The short address is destination province plus destination site, so
                        // province "P" and site "S" give "PS". The package-center name is not part
                        // of it in this method.
                        ShortAddress = DestProvinceName + DestSiteName;
                    }
                    // No failure text means success. The first order takes the number and the
                    // destination fields, and the rest of the group takes them in the loop below.
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        order.Logisticsno = logisticsNo;
                        order.PackageCenterName = PackageCenterName;
                        order.PackageCenterCode = PackageCenterCode;
                        // When the reply has no destination names, the order falls back to
                        // ZdyShortAddress, which is receiver province, city and area passed back
                        // from GetANResponse. The order is also flagged IsMust with TransferDesc
                        // "需转单".
                        if (string.IsNullOrEmpty(ShortAddress))
                        {
                            order.ShortAddress = order.ZdyShortAddress;
                            order.IsMust = true;
                            order.TransferDesc = "需转单";
                        }
                        else
                        {
                            order.ShortAddress = ShortAddress;
                        }
                        // The center id and name are joined with a comma, so id "12" and name
                        // "Hub" give "12,Hub". FourSegmentCode goes to KcSaleCheckInCode.
                        order.KcSaleCheckCode = order.PackageCenterCode + "," + order.PackageCenterName;
                        order.KcSaleCheckInCode = FourSegmentCode;
                        order.ErrorMsg = errorMsg;
                        // order is orders[0], so the copy starts at index 1. The other orders
                        // receive ShortAddress as it came from the reply, without the
                        // ZdyShortAddress fallback or the IsMust flag.
                        if (orders.Count > 1)
                        {
                            for (int i = 1; i < orders.Count; i++)
                            {
                                orders[i].Logisticsno = logisticsNo;
                                orders[i].PackageCenterName = PackageCenterName;
                                orders[i].PackageCenterCode = PackageCenterCode;
                                orders[i].ShortAddress = ShortAddress;
                                orders[i].KcSaleCheckCode = orders[i].PackageCenterCode + "," + orders[i].PackageCenterName;
                                orders[i].KcSaleCheckInCode = FourSegmentCode;
                                orders[i].ErrorMsg = errorMsg;
                            }
                        }

                        // Saves the whole group, first order included, and then records one used
                        // waybill under the 安能网点接口 label.
                        this._service.UpdateOrderLogisticNo(this._sysId, orders);

                        this.PrintCommonPresenter.SaveWaybillCountRecord(order, this._sysId, "安能网点接口", 1);
                    }
                    else
                    {
                        // On failure, an order with no number yet loses its carrier and print
                        // template and the group is saved with the message. An order that already
                        // had a number keeps it, and only the error text is set on the group in
                        // memory.
                        if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.Logisticscompany = "";
                            order.Logisticscompanyid = 0;
                            order.Logisticsprinttmpname = "";
                            order.Logisticsprinttmpid = 0;
                            order.ErrorMsg = errorMsg;
                            this._service.UpdateOrderLogisticNo(this._sysId, orders);
                        }
                        else
                        {
                            // Here the message goes onto every order of the group, the first
                            // included, but nothing is passed to the service.
                            if (orders.Count > 0)
                            {
                                for (int i = 0; i < orders.Count; i++)
                                {
                                    orders[i].ErrorMsg = errorMsg;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 从网点界面获取网点单号
        /// </summary>
        /// <param name="kdAccount"></param>
        /// <param name="kdPassword"></param>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        private void GetInfoFromWDView(string kdAccount, string kdPassword, Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isUnite, bool isLogisticsAndDelivery, string kdName, int sysId, bool isView, string kdCustomercode, bool isSplit)
        {
            // Runs GetInfoWDView with a progress bar titled 获取网点单号. The positional arguments must
            // stay in the order that GetInfoWDView reads by index: the customer code is at index 9
            // and the split flag at index 10.
            ExcuteUseProgessBar.Excute("获取网点单号", new ExcuteDelegate(this.GetInfoWDView), kdAccount, kdPassword, dicPrintNoAndOrderList, isUnite, isLogisticsAndDelivery, kdName, sysId, isView, false, kdCustomercode, isSplit);
        }

        /// <summary>
        /// 从网点界面获取网点单号
        /// </summary>
        private string GetInfoWDView(params object[] parms)
        {
            // Called through ExcuteUseProgessBar with parms in the order set by GetInfoFromWDView,
            // so changing either side breaks the casts. It builds one PrintWDEntity per dictionary
            // key, starts a background worker for the batch and blocks until the worker handles
            // are set. It returns an empty string in every case.
            string codes = string.Empty;
            string kdAccount = parms[0] as string;
            string kdPassword = parms[1] as string;
            Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList = parms[2] as Dictionary<string, IList<Bill_orders>>;
            bool isUnite = DataConvert.ToBoolean(parms[3]);
            bool isLogisticsAndDelivery = DataConvert.ToBoolean(parms[4]);
            string kdName = parms[5] as string;
            int sysId = DataConvert.ToInt(parms[6]);
            this._sysId = sysId;
            bool isView = DataConvert.ToBoolean(parms[7]);
            // The split flag and the customer code are read from indexes 10 and 9, out of sequence
            // with the others.
            bool isSplit = DataConvert.ToBoolean(parms[10]);
            string kdCustomercode = parms[9] as string;
            // A fresh list per run. Each handle is added before its thread starts, so the wait at
            // the end of this method sees every handle it must wait for.
            this._waits = new List<EventWaitHandle>();
            IList<PrintWDEntity> lists = new List<PrintWDEntity>();
            IList<PrintWDEntity> listsYt = new List<PrintWDEntity>();
            IList<PrintWDEntity> listsZt = new List<PrintWDEntity>();
            IList<PrintWDEntity> listsSf = new List<PrintWDEntity>();
            IList<PrintWDEntity> listsYzSf = new List<PrintWDEntity>();
            PrintWDEntity printWd = null;
            PrintWDEntity printWdYt = null;
            PrintWDEntity printWdZt = null;
            PrintWDEntity printWdSf = null;
            PrintWDEntity printWdYzSf = null;
            // The keys are copied to a list so that groups can be addressed by loop index. Each
            // key maps to a group of orders that is sent under one waybill.
            List<string> keys = new List<string>(dicPrintNoAndOrderList.Keys);
            for (int i = 0; i < dicPrintNoAndOrderList.Keys.Count; i++)
            {
                string key = string.Empty;
                if (keys.Count > 0)
                {
                    key = keys[i];
                }
                // An empty key leaves an empty group. PrintWDView then works on a blank
                // Bill_orders for that entity.
                IList<Bill_orders> orders = new List<Bill_orders>();
                if (!string.IsNullOrEmpty(key))
                {
                    orders = dicPrintNoAndOrderList[key];
                }

                if (kdName == "安能")
                {
                    if (i % 5 == 0)
                    {
                        printWd = new PrintWDEntity();
                        printWd.KdName = kdName;
                        printWd.KdAccount = kdAccount;
                        printWd.KdPassword = kdPassword;
                        printWd.BillOrderList = orders;
                        printWd.IsUnite = isUnite;
                        printWd.IsLogisticsAndDelivery = isLogisticsAndDelivery;
                        printWd.SysId = sysId;
                        printWd.IsView = isView;
                        printWd.isSplit = isSplit;
                        printWd.KdCustomercode = kdCustomercode;
                        lists.Add(printWd);
                    }
                    else if (i % 5 == 1)
                    {
                        printWdYt = new PrintWDEntity();
                        printWdYt.KdName = kdName;
                        printWdYt.KdAccount = kdAccount;
                        printWdYt.KdPassword = kdPassword;
                        printWdYt.BillOrderList = orders;
                        printWdYt.IsUnite = isUnite;
                        printWdYt.IsLogisticsAndDelivery = isLogisticsAndDelivery;
                        printWdYt.SysId = sysId;
                        printWdYt.IsView = isView;
                        printWdYt.isSplit = isSplit;
                        printWdYt.KdCustomercode = kdCustomercode;
                        lists.Add(printWdYt);
                    }
                    else if (i % 5 == 2)
                    {
                        printWdZt = new PrintWDEntity();
                        printWdZt.KdName = kdName;
                        printWdZt.KdAccount = kdAccount;
                        printWdZt.KdPassword = kdPassword;
                        printWdZt.BillOrderList = orders;
                        printWdZt.IsUnite = isUnite;
                        printWdZt.IsLogisticsAndDelivery = isLogisticsAndDelivery;
                        printWdZt.SysId = sysId;
                        printWdZt.IsView = isView;
                        printWdZt.isSplit = isSplit;
                        printWdZt.KdCustomercode = kdCustomercode;
                        lists.Add(printWdZt);
                    }
                    else if (i % 5 == 3)
                    {
                        printWdSf = new PrintWDEntity();
                        printWdSf.KdName = kdName;
                        printWdSf.KdAccount = kdAccount;
                        printWdSf.KdPassword = kdPassword;
                        printWdSf.BillOrderList = orders;
                        printWdSf.IsUnite = isUnite;
                        printWdSf.IsLogisticsAndDelivery = isLogisticsAndDelivery;
                        printWdSf.SysId = sysId;
                        printWdSf.IsView = isView;
                        printWdSf.isSplit = isSplit;
                        printWdSf.KdCustomercode = kdCustomercode;
                        lists.Add(printWdSf);
                    }
                    else
                    {
                        printWdYzSf = new PrintWDEntity();
                        printWdYzSf.KdName = kdName;
                        printWdYzSf.KdAccount = kdAccount;
                        printWdYzSf.KdPassword = kdPassword;
                        printWdYzSf.BillOrderList = orders;
                        printWdYzSf.IsUnite = isUnite;
                        printWdYzSf.IsLogisticsAndDelivery = isLogisticsAndDelivery;
                        printWdYzSf.SysId = sysId;
                        printWdYzSf.IsView = isView;
                        printWdYzSf.isSplit = isSplit;
                        printWdYzSf.KdCustomercode = kdCustomercode;
                        lists.Add(printWdYzSf);
                    }
                }
                else
                {
                    // Each key becomes one entity that carries the account parts, the flags and
                    // its order group. Every entity goes into the same list, so one worker thread
                    // handles them one after another in key order.
                    printWd = new PrintWDEntity();
                    printWd.KdName = kdName;
                    printWd.KdAccount = kdAccount;
                    printWd.KdPassword = kdPassword;
                    printWd.BillOrderList = orders;
                    printWd.IsUnite = isUnite;
                    printWd.IsLogisticsAndDelivery = isLogisticsAndDelivery;
                    printWd.SysId = sysId;
                    printWd.IsView = isView;
                    printWd.isSplit = isSplit;
                    printWd.KdCustomercode = kdCustomercode;
                    lists.Add(printWd);
                }
            }

            if (kdName == "安能")
            {
                if (lists.Count > 0)
                {
                    // The worker gets a one-entry dictionary from its wait handle to its batch. It
                    // sets that handle after the batch, and that signal is what
                    // WaitAllThreadListClose waits on.
                    Dictionary<EventWaitHandle, IList<PrintWDEntity>> paramD = new Dictionary<EventWaitHandle, IList<PrintWDEntity>>();
                    ManualResetEvent wait1 = new ManualResetEvent(false);
                    this._waits.Add(wait1);
                    //定义个工作线程
                    paramD.Add(wait1, lists);
                    // The thread is started with the dictionary as its argument. As a background
                    // thread it does not keep the process alive on exit.
                    Thread trd = new Thread(new ParameterizedThreadStart(this.PrintWDView));
                    //设置为后台线程
                    trd.IsBackground = true;
                    trd.Start(paramD);
                }
                if (listsYt.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<PrintWDEntity>> paramD = new Dictionary<EventWaitHandle, IList<PrintWDEntity>>();
                    ManualResetEvent wait2 = new ManualResetEvent(false);
                    this._waits.Add(wait2);
                    //定义个工作线程
                    paramD.Add(wait2, lists);
                    Thread trd = new Thread(new ParameterizedThreadStart(this.PrintWDView));
                    //设置为后台线程
                    trd.IsBackground = true;
                    trd.Start(paramD);
                }
                if (listsZt.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<PrintWDEntity>> paramD = new Dictionary<EventWaitHandle, IList<PrintWDEntity>>();
                    ManualResetEvent wait3 = new ManualResetEvent(false);
                    this._waits.Add(wait3);
                    //定义个工作线程
                    paramD.Add(wait3, lists);
                    Thread trd = new Thread(new ParameterizedThreadStart(this.PrintWDView));
                    //设置为后台线程
                    trd.IsBackground = true;
                    trd.Start(paramD);
                }

                if (listsSf.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<PrintWDEntity>> paramD = new Dictionary<EventWaitHandle, IList<PrintWDEntity>>();
                    ManualResetEvent wait4 = new ManualResetEvent(false);
                    this._waits.Add(wait4);
                    //定义个工作线程
                    paramD.Add(wait4, lists);
                    Thread trd = new Thread(new ParameterizedThreadStart(this.PrintWDView));
                    //设置为后台线程
                    trd.IsBackground = true;
                    trd.Start(paramD);
                }

                if (listsYzSf.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<PrintWDEntity>> paramD = new Dictionary<EventWaitHandle, IList<PrintWDEntity>>();
                    ManualResetEvent wait5 = new ManualResetEvent(false);
                    this._waits.Add(wait5);
                    //定义个工作线程
                    paramD.Add(wait5, lists);
                    Thread trd = new Thread(new ParameterizedThreadStart(this.PrintWDView));
                    //设置为后台线程
                    trd.IsBackground = true;
                    trd.Start(paramD);
                }
            }
            else
            {
                if (lists.Count > 0)
                {
                    // For every carrier except 安能, the whole batch runs on a single worker paired
                    // with wait1.
                    Dictionary<EventWaitHandle, IList<PrintWDEntity>> paramD = new Dictionary<EventWaitHandle, IList<PrintWDEntity>>();
                    ManualResetEvent wait1 = new ManualResetEvent(false);
                    this._waits.Add(wait1);
                    //定义个工作线程
                    paramD.Add(wait1, lists);
                    Thread trd = new Thread(new ParameterizedThreadStart(this.PrintWDView));
                    //设置为后台线程
                    trd.IsBackground = true;
                    trd.Start(paramD);
                }
            }
            // Blocks the progress-bar call until the worker handles are set. When no group was
            // given, no thread starts and nothing is waited for.
            if (this._waits.Count > 0)
            {
                this.PrintCommonPresenter.WaitAllThreadListClose(this._waits);
            }
            return "";
        }

        /// <summary>
        /// 打印网点快递
        /// </summary>
        /// <param name="item"></param>
        public void PrintWDView(object item)
        {
            // Worker body. item must be the Dictionary<EventWaitHandle, IList<PrintWDEntity>>
            // built by GetInfoWDView. Groups are handled one after another, and an exception in
            // one group is caught so that the rest still run.
            Dictionary<EventWaitHandle, IList<PrintWDEntity>> wdDic = item as Dictionary<EventWaitHandle, IList<PrintWDEntity>>;

            // Read once per worker. The value "true" turns on the must-accept retry for 安能
            // rejections that mention 盲区 or 无效地址.
            string IsKdbRequest = ConfigData.GetUserConfig("AppConfig", "ExpressTransfer", "ExpressTransferSet", "");

            foreach (KeyValuePair<EventWaitHandle, IList<PrintWDEntity>> d in wdDic)
            {
                IList<PrintWDEntity> wds = d.Value;
                foreach (PrintWDEntity wd in wds)
                {
                    try
                    {
                        #region 获取网点

                        string kdName = wd.KdName;
                        string kdAccount = wd.KdAccount;
                        string kdPassword = wd.KdPassword;
                        string kdCustomercode = wd.KdCustomercode;
                        IList<Bill_orders> orders = wd.BillOrderList;
                        bool isUnite = wd.IsUnite;
                        bool isLogisticsAndDelivery = wd.IsLogisticsAndDelivery;
                        bool isView = wd.IsView;

                        // The first order stands for the whole group: its addresses, product name
                        // and remarks build the request, and the returned number is then copied to
                        // the others. An empty group uses a new blank order.
                        Bill_orders order = null;
                        if (orders.Count > 0)
                        {
                            order = orders[0];
                        }
                        else
                        {
                            order = new Bill_orders();
                        }

                        string codes = string.Empty;
                        // The request code sent to the carrier. It is the split order code for
                        // split printing. Otherwise it is the order code, with a suffix when the
                        // order is already marked as a package.
                        if (!wd.isSplit)
                        {
                            if (order.IsPackage == 1)
                            {
                                int subIndex = 0;
                                IList<Bill_SplitRecord> splitRecordList = _splitRecordService.GetSplitRecordList(order.Ordercode, "WD");
                                if (splitRecordList != null)
                                {
                                    foreach (Bill_SplitRecord splitRecord in splitRecordList)
                                    {
                                        subIndex += splitRecord.PrintIndex;
                                    }
                                }
                                // The suffix is the sum of PrintIndex over the order's "WD" split
                                // records. Order code "A1" with records 1 and 2 gives "A1E0003",
                                // and with no records it gives "A1E0000".
                                codes = order.Ordercode + "E000" + subIndex;
                            }
                            else
                            {
                                codes = order.Ordercode;
                            }
                        }
                        else
                        {
                            codes = order.SplitOrderCode;
                        }
                        #endregion

                        #region 韵达
                        // The 韵达 request runs only when not previewing. The carriers further down
                        // are called in preview too and only skip the printed flag. This block
                        // stands apart from the else-if chain that follows, which has no 韵达
                        // branch, so a 韵达 group goes through the chain without a match.
                        if (!isView && kdName == "韵达")
                        {
                            YunDaSDK.Orders request_orders = new YunDaSDK.Orders();
                            List<YunDaSDK.Order> order_list = new List<YunDaSDK.Order>();
                            YunDaSDK.Order order_ = new YunDaSDK.Order();
                            // The same request code is sent as both order_serial_no and khddh.
                            order_.order_serial_no = codes;//交易单号
                            order_.khddh = codes;

                            DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(wd.SysId, order.Deliveryaddressid);

                            YunDaSDK.Sender sender = new YunDaSDK.Sender();
                            sender.name = deliveryDetail.DeliveryContact;
                            // The sender city is province, city and district, each trimmed and
                            // separated by spaces. The address joins them without separators and
                            // appends the street.
                            sender.city = deliveryDetail.DeliveryProvince.Trim() + " " + deliveryDetail.DeliveryCity.Trim() + " " + deliveryDetail.DeliveryDistrict.Trim();
                            sender.address = deliveryDetail.DeliveryProvince.Trim() + deliveryDetail.DeliveryCity.Trim() + deliveryDetail.DeliveryDistrict.Trim() + deliveryDetail.DeliveryStreetaddress;
                            sender.mobile = deliveryDetail.DeleveryPhone;
                            sender.phone = deliveryDetail.DeleveryPhone;
                            order_.sender = sender;

                            ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, wd.SysId);
                            YunDaSDK.Receiver receiver = new YunDaSDK.Receiver();
                            receiver.name = receiverDetail.OrderReceivername;
                            receiver.city = receiverDetail.Province + receiverDetail.City + receiverDetail.Area;
                            receiver.address = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;
                            receiver.mobile = receiverDetail.ConsigneePhone;
                            receiver.phone = receiverDetail.ConsigneePhone;
                            order_.receiver = receiver;

                            List<YunDaSDK.Item> items_ = new List<YunDaSDK.Item>();
                            YunDaSDK.Items items = new YunDaSDK.Items();
                            YunDaSDK.Item item_ = new YunDaSDK.Item();
                            // An empty product name is sent as 商品 so that the item always has a
                            // name.
                            if (string.IsNullOrEmpty(order.Productname))
                            {
                                item_.name = "商品";
                            }
                            else
                            {
                                item_.name = order.Productname;
                            }
                            item_.number = order.Nums;
                            item_.remark = order.Buyermessage;

                            items_.Add(item_);
                            items.item = items_;
                            order_.items = items;

                            string productAll = string.Empty;

                            string ydCusArea1Config = string.Empty;

                            // Chooses which saved 韵达 print settings to read. "0" and "1" map to
                            // ydInfo01, and other values are zero-padded to two digits: "3" gives
                            // ydInfo03, and an empty value gives ydInfo00.
                            string ydDefaultIndex = ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "");
                            if (ydDefaultIndex == "1" || ydDefaultIndex == "0")
                            {
                                ydCusArea1Config = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydInfo01", "");
                            }
                            else
                            {
                                ydCusArea1Config = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydInfo" + ydDefaultIndex.PadLeft(2, '0'), "");
                            }

                            int orderProductNums = 0;

                            // cus_area1 lists the products of every order in the group, not only
                            // the first. The settings string decides which product fields appear,
                            // by containing the tokens Shorttitle, ProductName, Outercode,
                            // Productsellproperty, ProNum and OrderNum.
                            foreach (Bill_orders drOrder in orders)
                            {
                                IList<Bill_product> productsList = this._service.GetOrderProductList(drOrder.Id, wd.SysId);

                                foreach (Bill_product product in productsList)
                                {
                                    // A product line is listed and counted only when Refundstate
                                    // is below zero or equal to 5, and it has a positive price or
                                    // quantity.
                                    if (product.Refundstate < 0 || product.Refundstate == 5)
                                    {
                                        if (product.Price > 0 || product.Nums > 0)
                                        {
                                            if (!string.IsNullOrEmpty(product.Shorttitle) && ydCusArea1Config.IndexOf("Shorttitle") >= 0)
                                            {
                                                productAll += product.Shorttitle + "-";
                                            }

                                            if (!string.IsNullOrEmpty(product.Productname) && ydCusArea1Config.IndexOf("ProductName") >= 0)
                                            {
                                                productAll += product.Productname + "-";
                                            }

                                            if (!string.IsNullOrEmpty(product.Outercode) && ydCusArea1Config.IndexOf("Outercode") >= 0)
                                            {
                                                productAll += product.Outercode + "-";
                                            }

                                            if (!string.IsNullOrEmpty(product.Productsellproperty) && ydCusArea1Config.IndexOf("Productsellproperty") >= 0)
                                            {
                                                productAll += product.Productsellproperty + "-";
                                            }

                                            // Example: with settings that contain ProductName,
                                            // ProNum and OrderNum, one product "Tea" with quantity
                                            // 2 gives "Tea-2\n". After the total is added below,
                                            // the text is "Tea-2\n共2件".
                                            if (product.Nums != 0 && ydCusArea1Config.IndexOf("ProNum") >= 0)
                                            {
                                                productAll += product.Nums.ToString();
                                            }
                                            productAll += "\n";
                                            orderProductNums += product.Nums;
                                        }
                                    }
                                }
                            }

                            if (ydCusArea1Config.IndexOf("OrderNum") >= 0)
                            {
                                productAll = productAll + "共" + orderProductNums.ToString() + "件";
                            }
                            order_.cus_area1 = productAll;

                            string ydCusArea2 = string.Empty;
                            // The buyer message and the seller remark are joined by a full-width
                            // semicolon placed in front of the remark part.
                            if (!string.IsNullOrEmpty(order.Buyermessage))
                            {
                                ydCusArea2 = ydCusArea2 + "买家留言：" + order.Buyermessage;
                            }
                            if (!string.IsNullOrEmpty(order.Orderremark))
                            {
                                ydCusArea2 = ydCusArea2 + "；卖家备注：" + order.Orderremark;
                            }
                            if (!string.IsNullOrEmpty(ydCusArea2))
                            {
                                // Strips the separator when only the remark exists, so "；卖家备注：R"
                                // becomes "卖家备注：R".
                                ydCusArea2 = ydCusArea2.Trim('；');
                            }
                            order_.cus_area2 = ydCusArea2;

                            order_list.Add(order_);
                            request_orders.order = order_list;
                            // The order list is serialized to XML and sent with the account as
                            // partnerid and the password part as password.
                            string requestData = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), request_orders);
                            YunDaSDK.RequestVO requestvo = new YunDaSDK.RequestVO
                            {
                                partnerid = kdAccount,
                                password = kdPassword,
                                version = "1.0",
                                request = "data",
                                xmldata = requestData
                            };

                            string responseText = YunDaSDK.InterfaceAPI.CreateOrder(requestvo);
                            YunDaSDK.ResponseVO vo = YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), responseText) as YunDaSDK.ResponseVO;

                            YunDaSDK.ResponseData responderVO = vo.responseData;

                            string errorMsg = string.Empty;
                            // A status of "0" is the failure reply. The message goes onto every
                            // order of the group and the raw reply is logged. Nothing is saved.
                            if (responderVO.status == "0")
                            {
                                errorMsg = "订单编号：" + order.Ordercode + "打印韵达网点快递失败，错误原因：" + responderVO.msg;
                                order.ErrorMsg = errorMsg;
                                if (orders.Count > 1)
                                {
                                    for (int i = 1; i < orders.Count; i++)
                                    {
                                        orders[i].ErrorMsg = errorMsg;
                                    }
                                }
                                Log.WriteLog(responseText);
                            }
                            else
                            {
                                // Any other status is taken as success. mail_no goes onto every
                                // order, the printed flag is set when the number is non-empty, the
                                // group is saved and one waybill is counted.
                                IList<Bill_orders> orderList = new List<Bill_orders>();
                                foreach (Bill_orders tempOrder in orders)
                                {
                                    tempOrder.Logisticsno = responderVO.mail_no;
                                    if (!string.IsNullOrEmpty(tempOrder.Logisticsno))
                                    {
                                        tempOrder.Islogisticsprinted = 1;
                                    }
                                    orderList.Add(tempOrder);
                                }
                                this._service.UpdateOrderLogisticNo(wd.SysId, orders);

                                this.PrintCommonPresenter.SaveWaybillCountRecord(orders[0], wd.SysId, "韵达网点接口", 1);

                                // Sends pdf_info from the reply to the local print service, which
                                // prints the label.
                                CallDirectPrintService(responderVO.pdf_info);
                                // For sysId 26 or 50, the number is also saved with sender and
                                // receiver details through SaveLogisticsNos.
                                if (wd.SysId == 26 || wd.SysId == 50)
                                {
                                    this.PrintCommonPresenter.SaveLogisticsNos(wd.SysId, order.Logisticsno, order.Logisticscompanyid, deliveryDetail.DeliveryContact, deliveryDetail.DeleveryPhone, deliveryDetail.DeliveryProvince, deliveryDetail.DeliveryCity, deliveryDetail.DeliveryDistrict, deliveryDetail.DeliveryStreetaddress, receiverDetail.OrderReceivername, receiverDetail.ConsigneePhone, receiverDetail.Province, receiverDetail.City, receiverDetail.Area, receiverDetail.OrderReceiverstreetaddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                                }
                            }
                        }
                        #endregion

                        #region 中通
                        if (kdName == "中通")
                        {
                            // On success the reply is "number_mark". A failure returns the
                            // carrier's remark or an empty string. Only a value that contains "_"
                            // is treated as a number, and any other value leaves the group
                            // unchanged with no error text.
                            string zt_res = GetZTOResponse(order, kdAccount, kdPassword, codes, wd.SysId);
                            if (!string.IsNullOrEmpty(zt_res) && zt_res.Contains("_"))
                            {
                                string ztWaybillCode = string.Empty;
                                string ztShortAddress = string.Empty;
                                // Example: "7701_ABC" gives number "7701" and short address "ABC".
                                string[] zt_reses = zt_res.Split('_');
                                if (zt_reses.Length > 0)
                                {
                                    ztWaybillCode = zt_reses[0];
                                    ztShortAddress = zt_reses[1];
                                }
                                order.Logisticsno = ztWaybillCode;
                                order.ShortAddress = ztShortAddress;
                                // The first order takes the number and short address, and the loop
                                // from index 1 gives the same values to the others.
                                if (orders.Count > 1)
                                {
                                    for (int i = 1; i < orders.Count; i++)
                                    {
                                        orders[i].Logisticsno = ztWaybillCode;
                                        orders[i].ShortAddress = ztShortAddress;
                                    }
                                }
                                // The number is set again on every order, and each is marked
                                // printed unless previewing. The group is then saved and one
                                // waybill counted.
                                IList<Bill_orders> orderList = new List<Bill_orders>();
                                foreach (Bill_orders tempOrder in orders)
                                {
                                    tempOrder.Logisticsno = ztWaybillCode;
                                    if (!isView && !string.IsNullOrEmpty(tempOrder.Logisticsno))
                                    {
                                        tempOrder.Islogisticsprinted = 1;
                                    }
                                    orderList.Add(tempOrder);
                                }

                                this._service.UpdateOrderLogisticNo(wd.SysId, orders);
                                this.PrintCommonPresenter.SaveWaybillCountRecord(order, wd.SysId, "中通网点接口", 1);
                            }
                        }
                        #endregion

                        #region 圆通
                        else if (kdName == "圆通")
                        {
                            // The reply format is "number_shortAddress_centerCode". A success
                            // without distribution info comes back as "number_", which gives an
                            // empty short address and an empty center code.
                            string yt_res = GetYTOResponse(order, kdAccount, kdPassword, codes, wd.SysId);
                            if (!string.IsNullOrEmpty(yt_res) && yt_res.Contains("_"))
                            {
                                string ytWaybillCode = string.Empty;
                                string ytShortAddress = string.Empty;
                                string centerCode = string.Empty;
                                string[] yt_reses = yt_res.Split('_');
                                if (yt_reses.Length > 0)
                                {
                                    ytWaybillCode = yt_reses[0];
                                    ytShortAddress = yt_reses[1];
                                    // The third part is optional. When present it is stored as
                                    // both PackageCenterName and PackageCenterCode.
                                    centerCode = yt_reses.Length > 2 ? yt_reses[2] : string.Empty;
                                }

                                order.Logisticsno = ytWaybillCode;
                                order.ShortAddress = ytShortAddress;
                                order.PackageCenterName = centerCode;
                                order.PackageCenterCode = centerCode;
                                if (orders.Count > 1)
                                {
                                    for (int i = 1; i < orders.Count; i++)
                                    {
                                        orders[i].Logisticsno = ytWaybillCode;
                                        orders[i].ShortAddress = ytShortAddress;
                                        orders[i].PackageCenterName = centerCode;
                                        orders[i].PackageCenterCode = centerCode;
                                    }
                                }
                                IList<Bill_orders> orderList = new List<Bill_orders>();
                                foreach (Bill_orders tempOrder in orders)
                                {
                                    tempOrder.Logisticsno = ytWaybillCode;
                                    if (!isView && !string.IsNullOrEmpty(tempOrder.Logisticsno))
                                    {
                                        tempOrder.Islogisticsprinted = 1;
                                    }
                                    orderList.Add(tempOrder);
                                }

                                this._service.UpdateOrderLogisticNo(wd.SysId, orders);
                                this.PrintCommonPresenter.SaveWaybillCountRecord(order, wd.SysId, "圆通网点接口", 1);
                            }
                        }
                        #endregion

                        #region 圆通海外G
                        else if (kdName == "圆通海外G")
                        {
                            // Overseas variant with the same reply handling, but through
                            // GetYTOGResponse, whose third part is the package-center name. It is
                            // counted under the same 圆通网点接口 label.
                            string yt_res = GetYTOGResponse(order, kdAccount, kdPassword, codes, wd.SysId);
                            if (!string.IsNullOrEmpty(yt_res) && yt_res.Contains("_"))
                            {
                                string ytWaybillCode = string.Empty;
                                string ytShortAddress = string.Empty;
                                string centerCode = string.Empty;
                                string[] yt_reses = yt_res.Split('_');
                                if (yt_reses.Length > 0)
                                {
                                    ytWaybillCode = yt_reses[0];
                                    ytShortAddress = yt_reses[1];
                                    centerCode = yt_reses.Length > 2 ? yt_reses[2] : string.Empty;
                                }

                                order.Logisticsno = ytWaybillCode;
                                order.ShortAddress = ytShortAddress;
                                order.PackageCenterName = centerCode;
                                order.PackageCenterCode = centerCode;
                                if (orders.Count > 1)
                                {
                                    for (int i = 1; i < orders.Count; i++)
                                    {
                                        orders[i].Logisticsno = ytWaybillCode;
                                        orders[i].ShortAddress = ytShortAddress;
                                        orders[i].PackageCenterName = centerCode;
                                        orders[i].PackageCenterCode = centerCode;
                                    }
                                }
                                IList<Bill_orders> orderList = new List<Bill_orders>();
                                foreach (Bill_orders tempOrder in orders)
                                {
                                    tempOrder.Logisticsno = ytWaybillCode;
                                    if (!isView && !string.IsNullOrEmpty(tempOrder.Logisticsno))
                                    {
                                        tempOrder.Islogisticsprinted = 1;
                                    }
                                    orderList.Add(tempOrder);
                                }

                                this._service.UpdateOrderLogisticNo(wd.SysId, orders);
                                this.PrintCommonPresenter.SaveWaybillCountRecord(order, wd.SysId, "圆通网点接口", 1);
                            }
                        }
                        #endregion

                        #region 万象
                        else if (kdName == "万象")
                        {
                            string wanxiang_res = string.Empty;
                            // No account is used. GetWXLogisticsNo returns the raw reply, and its
                            // returnValue becomes the number. A missing key leaves an empty
                            // number, which is still saved but does not set the printed flag.
                            JObject jObject = (JObject)JsonConvert.DeserializeObject(GetWXLogisticsNo());
                            if (jObject != null)
                            {
                                JValue errorJObject = (JValue)jObject["returnValue"];
                                if (errorJObject != null)
                                {
                                    wanxiang_res = DataConvert.ToString(errorJObject.Value);
                                }
                            }

                            // The short address is receiver province, city and area joined
                            // together. A null receiver detail leaves it empty.
                            Common.ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, wd.SysId);

                            string shortAddress = string.Empty;
                            if (receiverDetail != null)
                            {
                                shortAddress = receiverDetail.Province + receiverDetail.City + receiverDetail.Area;
                            }

                            order.Logisticsno = wanxiang_res;
                            order.ShortAddress = shortAddress;
                            if (orders.Count > 1)
                            {
                                for (int i = 1; i < orders.Count; i++)
                                {
                                    orders[i].Logisticsno = wanxiang_res;
                                    orders[i].ShortAddress = shortAddress;
                                }
                            }
                            IList<Bill_orders> orderList = new List<Bill_orders>();
                            foreach (Bill_orders tempOrder in orders)
                            {
                                tempOrder.Logisticsno = wanxiang_res;
                                if (!isView && !string.IsNullOrEmpty(tempOrder.Logisticsno))
                                {
                                    tempOrder.Islogisticsprinted = 1;
                                }
                                orderList.Add(tempOrder);
                            }

                            this._service.UpdateOrderLogisticNo(wd.SysId, orders);
                            this.PrintCommonPresenter.SaveWaybillCountRecord(order, wd.SysId, "万象网点接口", 1);
                            // For sysId 26 or 50, only the number and carrier id are saved here.
                            // The address arguments are empty and the fee is "".
                            if (wd.SysId == 26 || wd.SysId == 50)
                            {
                                this.PrintCommonPresenter.SaveLogisticsNos(wd.SysId, order.Logisticsno, order.Logisticscompanyid, "", "", "", "", "", "", "", "", "", "", "", "", "", 0, "");
                            }
                        }
                        #endregion

                        else if (kdName == "安能")
                        {
                            // Unlike the other carriers, no order is updated on this path. The
                            // reply is only stored for LogisticsPrintedViewDzmd.
                            string errorMsg = string.Empty;
                            string zdyShortAddress = string.Empty;

                            // kdPassword is passed as the customer code. The ref argument brings
                            // back receiver province, city and area, which is kept on the order as
                            // ZdyShortAddress for the fallback in LogisticsPrintedViewDzmd.
                            string anResultInfo = GetANResponse(order, kdPassword, wd.SysId, codes, ref zdyShortAddress);

                            order.ZdyShortAddress = zdyShortAddress;

                            JObject jObject = (JObject)JsonConvert.DeserializeObject(anResultInfo);
                            if (jObject != null)
                            {
                                JValue errorJObject = (JValue)jObject["resultInfo"];
                                if (errorJObject != null)
                                {
                                    errorMsg = DataConvert.ToString(errorJObject.Value);
                                }
                            }

                            // A rejection that mentions 盲区 or 无效地址 is retried through the
                            // must-accept interface when IsKdbRequest is "true". The retry's reply
                            // then replaces the first one.
                            if (!string.IsNullOrEmpty(errorMsg))
                            {
                                if (errorMsg.Contains("盲区") || errorMsg.Contains("无效地址"))
                                {
                                    if (IsKdbRequest == "true")
                                    {
                                        anResultInfo = GetANMustResponse(order, kdPassword, wd.SysId, codes);
                                    }
                                }
                            }
                            // The reply, the first order and the group are stored under _lockobj
                            // because the dictionaries are shared with the calling thread. A
                            // repeated key overwrites the earlier entry instead of adding a second
                            // one.
                            lock (this._lockobj)
                            {
                                if (!wd.isSplit)
                                {
                                    if (this._dicOrderCodeTOLogisticsNo.ContainsKey(order.Ordercode))
                                    {
                                        this._dicOrderCodeTOLogisticsNo[order.Ordercode] = anResultInfo;
                                        this._dicOrderCodeToOrder[order.Ordercode] = order;
                                        this._dicOrderCodeToOrderList[order.Ordercode] = orders;
                                    }
                                    else
                                    {
                                        this._dicOrderCodeTOLogisticsNo.Add(order.Ordercode, anResultInfo);
                                        this._dicOrderCodeToOrder.Add(order.Ordercode, order);
                                        this._dicOrderCodeToOrderList.Add(order.Ordercode, orders);
                                    }
                                }
                                else//如果是拆分订单
                                {
                                    // When printing split orders, the entries are stored under
                                    // SplitOrderCode instead of the order code.
                                    if (this._dicOrderCodeTOLogisticsNo.ContainsKey(order.Ordercode))
                                    {
                                        this._dicOrderCodeTOLogisticsNo[order.SplitOrderCode] = anResultInfo;
                                        this._dicOrderCodeToOrder[order.SplitOrderCode] = order;
                                        this._dicOrderCodeToOrderList[order.SplitOrderCode] = orders;
                                    }
                                    else
                                    {
                                        this._dicOrderCodeTOLogisticsNo.Add(order.SplitOrderCode, anResultInfo);
                                        this._dicOrderCodeToOrder.Add(order.SplitOrderCode, order);
                                        this._dicOrderCodeToOrderList.Add(order.SplitOrderCode, orders);
                                    }
                                }
                            }
                        }

                        else if (kdName == "百世供应链")
                        {
                            // Orders that already carry a number are skipped, so running again
                            // does not request a second 百世供应链 number.
                            if (string.IsNullOrEmpty(order.Logisticsno))
                            {
                                string errorMsg = string.Empty;
                                string shortAddress = string.Empty;
                                string shopCode = string.Empty;
                                string centerCode = string.Empty;
                                string bsLogisticsDesc = string.Empty;

                                // Passes the customer code, and the account and password parts as
                                // partner id and key. Inside GetBSResponse the order code, not the
                                // request code, is sent as customerOrderCode.
                                tmsWaybillApply.TmsWaybillApplyRsp rsp = GetBSResponse(order, kdCustomercode, wd.SysId, codes, kdAccount, kdPassword);
                                if (rsp != null)
                                {
                                    if (rsp.result)
                                    {
                                        tmsWaybillApply.Waybills logistics = rsp.waybills;
                                        if (logistics != null)
                                        {
                                            List<tmsWaybillApply.Waybill> lcs = logistics.waybill;
                                            if (lcs != null && lcs.Count > 0)
                                            {
                                                bsLogisticsDesc = lcs[0].mailNo; // 如果返回的单号为空,或者返回失败则需要在包裹上划去原单号之后手写
                                                shortAddress = lcs[0].markDestination; // 如果返回的单字简码为空，则需要在包裹上划去原单字简码之后手写
                                                shopCode = lcs[0].pkgCode; // 如果返回的网点编码为空，则需要在包裹上划去原网点编码之后手写
                                                centerCode = lcs[0].sortingCode;// 如果返回的集包地信息为空，则需要在包裹上划去原集包地信息之后手写
                                                order.Logisticsno = bsLogisticsDesc;
                                                order.ShortAddress = shortAddress;
                                                // pkgCode is stored as PackageCenterName and
                                                // sortingCode as PackageCenterCode. Only the first
                                                // order gets KcSaleCheckCode, as code then name with
                                                // a comma between.
                                                order.PackageCenterName = shopCode;
                                                order.PackageCenterCode = centerCode;
                                                order.KcSaleCheckCode = order.PackageCenterCode + "," + order.PackageCenterName;
                                                if (orders.Count > 1)
                                                {
                                                    for (int i = 1; i < orders.Count; i++)
                                                    {
                                                        orders[i].Logisticsno = bsLogisticsDesc;
                                                        orders[i].ShortAddress = shortAddress;
                                                        orders[i].PackageCenterName = shopCode;
                                                        orders[i].PackageCenterCode = centerCode;
                                                    }
                                                }
                                                IList<Bill_orders> orderList = new List<Bill_orders>();
                                                foreach (Bill_orders tempOrder in orders)
                                                {
                                                    tempOrder.Logisticsno = bsLogisticsDesc;
                                                    if (!isView && !string.IsNullOrEmpty(tempOrder.Logisticsno))
                                                    {
                                                        tempOrder.Islogisticsprinted = 1;
                                                    }
                                                    orderList.Add(tempOrder);
                                                }
                                                this._service.UpdateOrderLogisticNo(wd.SysId, orders);
                                                this.PrintCommonPresenter.SaveWaybillCountRecord(order, wd.SysId, "百世供应链接口", 1);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // On failure the first error's description becomes the
                                        // message on every order of the group, and nothing is
                                        // saved.
                                        tmsWaybillApply.Errors errors = rsp.errors;
                                        if (errors != null)
                                        {
                                            List<tmsWaybillApply.Error> errList = errors.error;
                                            if (errList != null && errList.Count > 0)
                                            {
                                                errorMsg = "订单编号：" + order.Ordercode + "打印百世供应链快递失败，错误原因：" + errList[0].errorDescription;
                                                order.ErrorMsg = errorMsg;
                                                if (orders.Count > 1)
                                                {
                                                    for (int i = 1; i < orders.Count; i++)
                                                    {
                                                        orders[i].ErrorMsg = errorMsg;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A null reply is only logged. The orders get no error text.
                                    Log.WriteLog("申请百世供应链运单号出错");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception inside a group puts the message on every order of that
                        // group. Handling then moves on to the next group of the batch.
                        Log.WriteLog("获取网点单号出错：" + ex.Message);
                        if (wd.BillOrderList != null)
                        {
                            foreach (Bill_orders errOrder in wd.BillOrderList)
                            {
                                errOrder.ErrorMsg = "订单编号：" + errOrder.Ordercode + "获取网点单号失败，错误原因：" + ex.Message;
                            }
                        }
                    }
                }

                // Signals the wait in GetInfoWDView once every group of this batch has been
                // handled.
                d.Key.Set();
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Requests one more waybill for an order that already has one, from the carrier named
        /// kdName, using the order code plus an "E000" suffix as request code. On success the order
        /// gets the new number and IsPackage 1. A "WD" split record with the next PrintIndex is
        /// then inserted if none exists for the order and its number. The same order object is
        /// returned.
        /// </summary>
        public Bill_orders GetNewDzmdCodeByWD(string kdName, Bill_orders order, int sysId)
        {
            // Kept so that UpdateLogisticsNoCount can link the new number to the one the order
            // carried before.
            string oldLogisticsNo = order.Logisticsno;
            string accountLogistics = string.Empty;
            string partnerKey = string.Empty;
            string kdCustomercode = string.Empty;
            string LogisticsAccount = this.PrintCommonPresenter.GetAccount(kdName);
            if (!string.IsNullOrEmpty(LogisticsAccount))
            {
                string[] list = LogisticsAccount.Split('/');
                if (list.Length > 0)
                {
                    accountLogistics = list[0];
                    partnerKey = list[1];
                    if (list.Length == 3)
                    {
                        kdCustomercode = list[2];
                    }
                }
            }
            int index = 0;
            int index1 = 0;
            // The suffix base is the sum of PrintIndex over the order's existing "WD" split
            // records. Without split records it falls back to the stored list of numbers for the
            // order.
            IList<Bill_SplitRecord> splitRecords = this._splitRecordService.GetSplitRecordList(order.Ordercode, "WD");
            if (splitRecords != null && splitRecords.Count > 0)
            {
                foreach (Bill_SplitRecord splitRecord1 in splitRecords)
                {
                    index += splitRecord1.PrintIndex;
                }
            }
            else
            {
                Bill_LogisticsNoCounts logisticsNoCount = this._service.GetLogisticsNoCount(order.Ordercode, sysId);
                if (logisticsNoCount != null)
                {
                    if (logisticsNoCount.LogisticsNo.Contains(","))
                    {
                        // Example: stored numbers "N1,N2" give 2 + 5 = 7. A single stored number
                        // without a comma, or no stored entry, leaves index at 0.
                        index = logisticsNoCount.LogisticsNo.Split(',').Length + 5;
                    }
                }
            }
            string tempOrderCode = string.Empty;
            // The request code is the order code, then "E000", then index+1. "A1" with index 7
            // gives "A1E0008", and with index 0 it gives "A1E0001".
            tempOrderCode = order.Ordercode + "E000" + (index + 1);
            if (kdName == "圆通")
            {
                // The reply is split on "_" as in PrintWDView. Only the number and the short
                // address are taken, and the center code is ignored here.
                string yt_res = GetYTOResponse(order, accountLogistics, partnerKey, tempOrderCode, sysId);
                if (!string.IsNullOrEmpty(yt_res) && yt_res.Contains("_"))
                {
                    string ytWaybillCode = string.Empty;
                    string ytShortAddress = string.Empty;
                    string[] yt_reses = yt_res.Split('_');
                    if (yt_reses.Length > 0)
                    {
                        ytWaybillCode = yt_reses[0];
                        ytShortAddress = yt_reses[1];
                    }

                    order.Logisticsno = ytWaybillCode;
                    order.ShortAddress = ytShortAddress;
                    // IsPackage 1 marks the order as carrying an extra package number. Only this
                    // order is saved, not a whole group.
                    order.IsPackage = 1;
                    IList<Bill_orders> orderList = new List<Bill_orders>();
                    orderList.Add(order);
                    this._service.UpdateOrderLogisticNo(sysId, orderList);

                    this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "圆通网点接口", 1);
                    this.PrintCommonPresenter.UpdateLogisticsNoCount(oldLogisticsNo, order, sysId, kdName);
                }
            }
            else if (kdName == "中通")
            {
                // Same handling as the 圆通 branch above: split "number_mark", set the number, save
                // this order alone, count it and update the number list.
                string zt_res = GetZTOResponse(order, accountLogistics, partnerKey, tempOrderCode, sysId);
                if (!string.IsNullOrEmpty(zt_res) && zt_res.Contains("_"))
                {
                    string ztWaybillCode = string.Empty;
                    string ztShortAddress = string.Empty;
                    string[] zt_reses = zt_res.Split('_');
                    if (zt_reses.Length > 0)
                    {
                        ztWaybillCode = zt_reses[0];
                        ztShortAddress = zt_reses[1];
                    }

                    order.Logisticsno = ztWaybillCode;
                    order.ShortAddress = ztShortAddress;
                    order.IsPackage = 1;
                    IList<Bill_orders> orderList = new List<Bill_orders>();
                    orderList.Add(order);
                    this._service.UpdateOrderLogisticNo(sysId, orderList);

                    this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "中通网点接口", 1);
                    this.PrintCommonPresenter.UpdateLogisticsNoCount(oldLogisticsNo, order, sysId, kdName);
                }
            }
            else if (kdName == "韵达")
            {
                #region 申请韵达网点代打印面单

                // Same 韵达 request as in PrintWDView, but for this order only and with the suffixed
                // code. Sender parts are joined without spaces or trimming here, and an empty
                // product name is sent as it is.
                YunDaSDK.Orders request_orders = new YunDaSDK.Orders();
                List<YunDaSDK.Order> order_list = new List<YunDaSDK.Order>();
                YunDaSDK.Order order_ = new YunDaSDK.Order();
                order_.order_serial_no = tempOrderCode;//交易单号
                order_.khddh = tempOrderCode;

                DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);

                YunDaSDK.Sender sender = new YunDaSDK.Sender();
                sender.name = deliveryDetail.DeliveryContact;
                sender.city = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict;
                sender.address = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict + deliveryDetail.DeliveryStreetaddress;
                sender.mobile = deliveryDetail.DeleveryPhone;
                sender.phone = deliveryDetail.DeleveryPhone;
                order_.sender = sender;

                ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, sysId);
                YunDaSDK.Receiver receiver = new YunDaSDK.Receiver();
                receiver.name = receiverDetail.OrderReceivername;
                receiver.city = receiverDetail.Province + receiverDetail.City + receiverDetail.Area;
                receiver.address = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;
                receiver.mobile = receiverDetail.ConsigneePhone;
                receiver.phone = receiverDetail.ConsigneePhone;
                order_.receiver = receiver;

                List<YunDaSDK.Item> items_ = new List<YunDaSDK.Item>();
                YunDaSDK.Items items = new YunDaSDK.Items();
                YunDaSDK.Item item_ = new YunDaSDK.Item();
                item_.name = order.Productname;
                item_.number = order.Nums;
                item_.remark = order.Buyermessage;

                items_.Add(item_);
                items.item = items_;
                order_.items = items;

                string productAll = string.Empty;

                string ydCusArea1Config = string.Empty;

                string ydDefaultIndex = ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "");
                // Only the index values "0" to "3" select print settings. Any other value leaves
                // the settings empty, so cus_area1 stays empty.
                if (ydDefaultIndex == "1" || ydDefaultIndex == "0")
                {
                    ydCusArea1Config = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydInfo01", "");
                }
                else if (ydDefaultIndex == "2")
                {
                    ydCusArea1Config = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydInfo02", "");
                }
                else if (ydDefaultIndex == "3")
                {
                    ydCusArea1Config = ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydInfo03", "");
                }

                int orderProductsNum = 0;
                IList<Bill_product> productsList = this._service.GetOrderProductList(order.Id, sysId);

                // Products come from this order alone. Lines with a zero price are left out even
                // when a quantity is set.
                foreach (Bill_product product in productsList)
                {
                    if (product.Refundstate < 0 || product.Refundstate == 5)
                    {
                        //排除价格为0的商品
                        if (product.Price != decimal.Zero)
                        {
                            if (!string.IsNullOrEmpty(product.Shorttitle) && ydCusArea1Config.IndexOf("Shorttitle") >= 0)
                            {
                                productAll += product.Shorttitle + "-";
                            }

                            if (!string.IsNullOrEmpty(product.Productname) && ydCusArea1Config.IndexOf("ProductName") >= 0)
                            {
                                productAll += product.Productname + "-";
                            }

                            if (!string.IsNullOrEmpty(product.Outercode) && ydCusArea1Config.IndexOf("Outercode") >= 0)
                            {
                                productAll += product.Outercode + "-";
                            }

                            if (!string.IsNullOrEmpty(product.Productsellproperty) && ydCusArea1Config.IndexOf("Productsellproperty") >= 0)
                            {
                                productAll += product.Productsellproperty + "-";
                            }

                            if (product.Nums != 0 && ydCusArea1Config.IndexOf("ProNum") >= 0)
                            {
                                productAll += product.Nums.ToString();
                            }
                            productAll += "\n";
                            orderProductsNum += product.Nums;
                        }
                    }
                }

                if (ydCusArea1Config.IndexOf("OrderNum") >= 0)
                {
                    productAll = productAll + "共" + orderProductsNum.ToString() + "件";
                }
                order_.cus_area1 = productAll;

                string ydCusArea2 = string.Empty;
                if (!string.IsNullOrEmpty(order.Buyermessage))
                {
                    ydCusArea2 = ydCusArea2 + "买家留言：" + order.Buyermessage;
                }
                if (!string.IsNullOrEmpty(order.Orderremark))
                {
                    ydCusArea2 = ydCusArea2 + "；卖家备注：" + order.Orderremark;
                }
                if (!string.IsNullOrEmpty(ydCusArea2))
                {
                    ydCusArea2 = ydCusArea2.Trim('；');
                }
                order_.cus_area2 = ydCusArea2;

                order_list.Add(order_);
                request_orders.order = order_list;
                string requestData = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), request_orders);
                YunDaSDK.RequestVO requestvo = new YunDaSDK.RequestVO
                {
                    partnerid = accountLogistics,
                    password = partnerKey,
                    version = "1.0",
                    request = "data",
                    xmldata = requestData
                };

                string responseText = YunDaSDK.InterfaceAPI.CreateOrder(requestvo);
                YunDaSDK.ResponseVO vo = YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), responseText) as YunDaSDK.ResponseVO;

                YunDaSDK.ResponseData responderVO = vo.responseData;

                // Failure only logs the reply. The order keeps its previous number and gets no
                // error text.
                if (responderVO.status == "0")
                {
                    Log.WriteLog(responseText);
                }
                else
                {
                    IList<Bill_orders> orderList = new List<Bill_orders>();

                    order.Logisticsno = responderVO.mail_no;
                    // On success the printed and package flags are set, the order is saved, the
                    // waybill is counted and linked to the old number, and pdf_info goes to the
                    // local print service.
                    order.Islogisticsprinted = 1;
                    order.IsPackage = 1;
                    orderList.Add(order);
                    this._service.UpdateOrderLogisticNo(sysId, orderList);

                    this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "韵达网点接口", 1);
                    this.PrintCommonPresenter.UpdateLogisticsNoCount(oldLogisticsNo, order, sysId, kdName);

                    CallDirectPrintService(responderVO.pdf_info);
                }
                #endregion
            }
            else if (kdName == "安能")
            {
                // Read here because this method does not run inside PrintWDView, where the same
                // setting is read once per worker.
                string isKdbRequest = ConfigData.GetUserConfig("AppConfig", "ExpressTransfer", "ExpressTransferSet", "");
                string errorMsg = string.Empty;
                string logisticsNo = string.Empty;
                string PackageCenterName = string.Empty;
                string PackageCenterCode = string.Empty;
                string ShortAddress = string.Empty;
                string DestProvinceName = string.Empty;
                string DestSiteName = string.Empty;
                string antxt = string.Empty;

                // partnerKey, the second account part, is the customer code. The receiver-based
                // short address comes back in antxt.
                string resultStr = GetANResponse(order, partnerKey, sysId, tempOrderCode, ref antxt);
                JObject jObject = (JObject)JsonConvert.DeserializeObject(resultStr);
                if (jObject != null)
                {
                    JValue errorJObject = (JValue)jObject["resultInfo"];
                    if (errorJObject != null)
                    {
                        errorMsg = "订单编号为：" + order.Ordercode + "的订单获取安能电子面单失败，原因：" + DataConvert.ToString(errorJObject.Value);
                    }
                    // A rejection that mentions 盲区 or 无效地址 is retried through GetANMustResponse
                    // when the setting is "true". errorMsg is cleared so that the retry's reply
                    // decides the outcome.
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        if (errorMsg.Contains("盲区") || errorMsg.Contains("无效地址"))
                        {
                            if (isKdbRequest == "true")
                            {
                                resultStr = GetANMustResponse(order, partnerKey, sysId, tempOrderCode);
                                errorMsg = "";
                            }
                        }
                    }
                }

                // The final reply, first or retried, is parsed again. A failure text in it sets
                // errorMsg anew, and the other keys supply the number and destination.
                jObject = (JObject)JsonConvert.DeserializeObject(resultStr);
                if (jObject != null)
                {
                    JValue errorJObject = (JValue)jObject["resultInfo"];
                    if (errorJObject != null)
                    {
                        errorMsg = "订单编号为：" + order.Ordercode + "的订单获取安能电子面单失败，原因：" + DataConvert.ToString(errorJObject.Value);
                    }
                    JValue ewbNoJObject = (JValue)jObject["ewbNo"];
                    if (ewbNoJObject != null)
                    {
                        logisticsNo = DataConvert.ToString(ewbNoJObject.Value);
                    }
                    JValue PackageCenterNameJObject = (JValue)jObject["destAllocateName"];
                    if (PackageCenterNameJObject != null)
                    {
                        PackageCenterName = DataConvert.ToString(PackageCenterNameJObject.Value);
                    }
                    JValue destAllocateIdJObject = (JValue)jObject["destAllocateId"];
                    if (destAllocateIdJObject != null)
                    {
                        PackageCenterCode = DataConvert.ToString(destAllocateIdJObject.Value);
                    }
                    JValue destProvinceNameJObject = (JValue)jObject["destProvinceName"];
                    if (destProvinceNameJObject != null)
                    {
                        DestProvinceName = DataConvert.ToString(destProvinceNameJObject.Value);
                    }
                    JValue destSiteNameJObject = (JValue)jObject["destSiteName"];
                    if (destSiteNameJObject != null)
                    {
                        DestSiteName = DataConvert.ToString(destSiteNameJObject.Value);
                    }
                    // Here the short address also includes the package-center name: province "P",
                    // center "C" and site "S" give "PCS".
                    ShortAddress = DestProvinceName + PackageCenterName + DestSiteName;
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        order.Logisticsno = logisticsNo;
                        order.PackageCenterName = PackageCenterName;
                        order.PackageCenterCode = PackageCenterCode;
                        // The fallback uses whatever ZdyShortAddress the order already carries,
                        // because this method does not set it.
                        if (string.IsNullOrEmpty(ShortAddress))
                        {
                            order.ShortAddress = order.ZdyShortAddress;
                            order.IsMust = true;
                            order.TransferDesc = "需转单";
                        }
                        else
                        {
                            order.ShortAddress = ShortAddress;
                        }
                        order.ErrorMsg = errorMsg;
                        order.IsPackage = 1;
                        this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "安能网点接口", 1);
                        this.PrintCommonPresenter.UpdateLogisticsNoCount(oldLogisticsNo, order, sysId, kdName);
                    }
                    else
                    {
                        // On failure an order without a number loses its carrier and print
                        // template. The message is set in either case.
                        if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.Logisticscompany = "";
                            order.Logisticscompanyid = 0;
                            order.Logisticsprinttmpname = "";
                            order.Logisticsprinttmpid = 0;
                        }
                        order.ErrorMsg = errorMsg;
                    }
                }
            }

            // The new split record stores index+1, so the next call starts from a larger sum.
            // Example: records 1 and 2 give index 3, request suffix 4, and a new record with
            // PrintIndex 4, so the next sum is 7.
            index1 = index + 1;
            // Looked up by order code and the order's current number. A record is inserted only
            // when none exists, so the same number never gets a second record.
            Bill_SplitRecord splitRecord = this._splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "WD");
            if (splitRecord == null)
            {
                splitRecord = new Bill_SplitRecord();
                splitRecord.OrderCode = order.Ordercode;
                splitRecord.WaybillCode = order.Logisticsno;
                splitRecord.PrintType = "WD";
                splitRecord.IsSplitPrinted = 1;
                splitRecord.PrintIndex = index1;
                splitRecord.CreateTime = DateTime.Now;
                this._splitRecordService.InsertOrUpdate(splitRecord);
            }
            return order;
        }

        /// <summary>
        /// Requests a waybill through FQClient using settings read from user config under the "SF"
        /// prefix. It writes the number, routing labels and flags onto order and onto the other
        /// entries of orders. When isGetNew is true, codes is used as request id and the package is
        /// recorded in a split record at index+1; otherwise the order code is used. The same order
        /// is returned, with problems reported in order.ErrorMsg.
        /// </summary>
        public Bill_orders GetSFResponse(Bill_orders order, int sysId, IList<Bill_orders> orders, bool isView, int index, bool isGetNew, string codes)
        {
            string LogisticsSelect = "SF";
            // Each settings key is the "SF" prefix plus a fixed suffix, such as
            // SFKDNShipTypeValue. An empty ship type and an empty pay type both default to "1".
            string ShipType = ConfigData.GetUserConfig("AppConfig", "KDNShipType", LogisticsSelect + "KDNShipTypeValue", "");
            if (string.IsNullOrEmpty(ShipType))
            {
                ShipType = "1";//1：标准快递
            }
            string PayType = ConfigData.GetUserConfig("AppConfig", "KDNPayType", LogisticsSelect + "KDNPayTypeValue", "");
            if (string.IsNullOrEmpty(PayType))
            {
                PayType = "1";//1：寄方付
            }
            string MonthCode = string.Empty;
            // A month code is sent only for pay types "1" and "3". For any other pay type Custid
            // stays empty.
            if (PayType == "1" || PayType == "3")
            {
                MonthCode = ConfigData.GetUserConfig("AppConfig", "KDNMonthCode", LogisticsSelect + "KDNMonthCodeValue", "");
            }
            string OrderGoodsPrice = string.Empty;
            string GoodPriceCUR = string.Empty;
            string ClientCode = ConfigData.GetUserConfig("AppConfig", "KDNClientCode", LogisticsSelect + "KDNClientCodeValue", "");
            string CheckWord = ConfigData.GetUserConfig("AppConfig", "KDNCheckWord", LogisticsSelect + "KDNCheckWordValue", "");
            string AddService = ConfigData.GetUserConfig("AppConfig", "KDNService", LogisticsSelect + "KDNServiceValue", "");
            string AddServices = string.Empty;
            if (!string.IsNullOrEmpty(AddService))
            {
                // The service list is "_"-separated, for example "COD_MSG". Unknown names are
                // ignored. Each service adds to the text built so far.
                string[] AddServi = AddService.Split('_');
                if (AddServi.Length > 0)
                {
                    foreach (string str in AddServi)
                    {

                        if (str == "INSURE")//保价
                        {
                            string KDNInsure = ConfigData.GetUserConfig("AppConfig", "KDNInsure", LogisticsSelect + "KDNInsureValue", "");
                            AddServices += "<AddedService name=\"INSURE\" value=\"" + KDNInsure + "\"></AddedService> ";
                        }
                        else if (str == "COD")//代收货款
                        {
                            string KDNCardNo = ConfigData.GetUserConfig("AppConfig", "KDNCardNo", LogisticsSelect + "KDNCardNoValue", "");
                            // For COD, a zero payment sends the configured card number as the
                            // value. Otherwise the order payment amount is sent.
                            if (order.Payment == 0)
                            {
                                AddServices += " <AddedService name=\"COD\" value=\"" + KDNCardNo + "\" value1=\"\"></AddedService> ";
                            }
                            else
                            {
                                AddServices += " <AddedService name=\"COD\" value=\"" + order.Payment.ToString() + "\" value1=\"\"></AddedService> ";
                            }

                        }
                        else if (str == "MSG")//短信通知
                        {
                            string KDNPhone = ConfigData.GetUserConfig("AppConfig", "KDNPhone", LogisticsSelect + "KDNPhoneValue", "");
                            AddServices += " <AddedService name=\"MSG\" value=\"" + KDNPhone + "\"></AddedService> ";
                        }
                        else if (str == "PKFEE")//包装服务
                        {
                            string KDNPkfee = ConfigData.GetUserConfig("AppConfig", "KDNPkfee", LogisticsSelect + "KDNPkfeeValue", "");
                            AddServices += " <AddedService name=\"PKFEE\" value=\"" + KDNPkfee + "\"></AddedService> ";
                        }
                        else if (str == "TDELIVERY")//指定派送
                        {
                            string KDNDelivery = ConfigData.GetUserConfig("AppConfig", "KDNDelivery", LogisticsSelect + "KDNDeliveryValue", "");
                            string KDNDeliveryRange = ConfigData.GetUserConfig("AppConfig", "KDNDeliveryRange", LogisticsSelect + "KDNDeliveryRangeValue", "");
                            AddServices += " <AddedService name=\"TDELIVERY\" value=\"" + KDNDelivery + "\" value1=\"" + KDNDeliveryRange + "\"></AddedService> ";
                        }
                        else if (str == "FRESH")//生鲜服务
                        {
                            AddServices += " <AddedService name=\"FRESH\"></AddedService> ";
                        }
                        else if (str == "IN98")//指定收货
                        {
                            AddServices += " <AddedService name=\"IN98\"></AddedService> ";
                        }
                        else if (str == "IN99")//货到付款
                        {
                            AddServices += " <AddedService name=\"IN99\"></AddedService> ";
                        }
                        else if (str == "IN59")//签单返还
                        {
                            AddServices += " <AddedService name=\"IN59\"></AddedService> ";
                        }
                    }
                }
            }

            // The sender block below is filled only when a delivery detail exists, and the
            // receiver block only when a receiver detail exists.
            DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);
            ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, sysId);

            WayBillGetRequest request = new WayBillGetRequest();

            // When isGetNew is true the caller's suffixed code is sent as order id, so that a
            // further waybill can be issued for the same order.
            if (isGetNew)
            {
                request.Orderid = codes;
            }
            else
            {
                request.Orderid = order.Ordercode;
            }

            // Asks the service to generate the waybill number in this same request.
            request.Is_Gen_Bill_No = 1;

            if (deliveryDetail != null)
            {
                request.J_Company = deliveryDetail.DeliveryContact;
                request.J_Contact = deliveryDetail.DeliveryContact;
                request.J_Tel = deliveryDetail.DeleveryPhone;
                request.J_Province = deliveryDetail.DeliveryProvince;
                request.J_City = deliveryDetail.DeliveryCity;
                request.J_County = deliveryDetail.DeliveryDistrict;
                request.J_Address = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict + deliveryDetail.DeliveryStreetaddress;
            }

            if (receiverDetail != null)
            {
                request.D_Company = receiverDetail.OrderReceivername;
                request.D_Contact = receiverDetail.OrderReceivername;
                request.D_Tel = receiverDetail.ConsigneePhone;
                request.D_Province = receiverDetail.Province;
                request.D_City = receiverDetail.City;
                request.D_County = receiverDetail.Area;
                request.D_Address = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;
                // Receiver data containing *, $ or # is refused with an error, and the method
                // returns before any request. The one exception is sysId 26 when the last 17
                // address characters, after removing "*****", "[" and "]", parse to a number above
                // zero; then the request goes ahead.
                if (request.D_Contact.Contains("*") || request.D_Tel.Contains("*") || request.D_Address.Contains("*") || request.D_Tel.Contains("$") || request.D_Tel.Contains("#"))
                {
                    string errorMsg = string.Empty;
                    if (sysId == 26 && request.D_Address.Length > 17 && DataConvert.ToLong(request.D_Address.Substring(request.D_Address.Length - 17, 17).Replace("*****", "").Replace("[", "").Replace("]", "")) > 0)
                    {
                    }
                    else
                    {
                        order.ErrorMsg = errorMsg + "收货人信息中带有特殊字符,无法取号!";
                        return order;
                    }
                }
            }

            //如果收件省区为港澳台，修改申报价值和币种
            if (request.D_Province.Contains("香港") || request.D_Province.Contains("台湾") || request.D_Province.Contains("澳门"))
            {
                OrderGoodsPrice = ConfigData.GetUserConfig("AppConfig", "KDNDeclared", LogisticsSelect + "KDNDeclaredValue", "");
                GoodPriceCUR = ConfigData.GetUserConfig("AppConfig", "KDNDeclaredCurrency", LogisticsSelect + "KDNDeclaredCurrencyValue", "");
                // When no declared value is configured, or it is "0", the order payment is
                // declared in CNY.
                if (string.IsNullOrEmpty(OrderGoodsPrice) || OrderGoodsPrice == "0")
                {
                    OrderGoodsPrice = order.Payment.ToString();
                    GoodPriceCUR = "CNY";
                }
            }

            // For receivers outside those three regions, both declared fields stay empty.
            request.Declared_Value = OrderGoodsPrice;
            request.Declared_Value_Currency = GoodPriceCUR;

            request.Custid = MonthCode;
            request.Pay_Method = PayType;//付款方式
            request.Express_Type = ShipType;
            request.Parcel_Quantity = "1";//所要生成的运单号个数
            request.Order_Source = sysId.ToString();
            request.Is_Unified_Waybill_No = 1;
            Cargo cargo = new Cargo();
            cargo.Name = this.PrintCommonPresenter.GetKdnConvertStr(order.Productname);
            request.Cargo = cargo;
            request.AddedService = AddServices;

            // One call returns the XML reply. Its head is read first, and then the same text is
            // parsed again as either the body or the error reply.
            string cancelresult = FQClient.GetWaybillCode(request, ClientCode, CheckWord);
            WayBillGetResponseReulst result = FQClient.Xml2Object(typeof(WayBillGetResponseReulst), cancelresult) as WayBillGetResponseReulst;

            if (result != null)
            {
                if (result.Head == "OK")//Ok,EEROR
                {
                    WayBillGetResponseBody body = FQClient.Xml2Object(typeof(WayBillGetResponseBody), cancelresult) as WayBillGetResponseBody;
                    WayBillGetResponse WayBillGetResponse = null;
                    if (body != null)
                    {
                        WayBillGetResponse = body.Body;
                    }

                    if (WayBillGetResponse != null)
                    {
                        //# 获取到下单丰桥运单号返回日志
                        Log.WriteLog("获取丰桥接口正确，返回数据：" + cancelresult);
                        if (WayBillGetResponse.OrderResponse != null)
                        {
                            // An empty MailNo means the order was filtered. Filter_Result "1" asks
                            // for manual confirmation, and "3" with remark "1", "2" or "3" gives
                            // the reason. The method then returns without saving.
                            order.Logisticsno = WayBillGetResponse.OrderResponse.MailNo;
                            if (string.IsNullOrEmpty(order.Logisticsno))
                            {
                                string result_status = WayBillGetResponse.OrderResponse.Filter_Result;
                                string remark = WayBillGetResponse.OrderResponse.Remark;
                                if (result_status == "1")
                                {
                                    order.ErrorMsg = "需人工确定";

                                }
                                else if (result_status == "3")
                                {
                                    if (remark == "1")
                                    {
                                        order.ErrorMsg = "不可以收派，原因：收方超范围";

                                    }
                                    else if (remark == "2")
                                    {
                                        order.ErrorMsg = "不可以收派，原因：派方超范围";

                                    }
                                    else if (remark == "3")
                                    {
                                        order.ErrorMsg = "不可以收派，原因：其他原因";

                                    }
                                }
                                return order;
                            }
                            else
                            {
                                // With routing info, the short address is DestRouteLabel, or
                                // DestCityCode when the label is empty. The other routing fields
                                // are copied onto the order for label printing.
                                if (WayBillGetResponse.OrderResponse.RlsInfo != null)
                                {
                                    if (WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail != null)
                                    {
                                        if (!string.IsNullOrEmpty(WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.DestRouteLabel))
                                        {
                                            order.ShortAddress = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.DestRouteLabel;
                                        }
                                        else
                                        {
                                            order.ShortAddress = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.DestCityCode;
                                        }

                                        order.ProCode = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.ProCode;
                                        order.CodingMapping = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.CodingMapping;
                                        order.CodingMappingOut = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.CodingMappingOut;
                                        order.SourceTransferCode = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.SourceTransferCode;
                                        order.TwoDimensionCode = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.TwoDimensionCode;
                                        order.ProCodeUrl = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.DestCityCode;
                                        order.LimitTypeCode = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.CheckCode;
                                        order.ProName = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.ProName;
                                        order.abFlag = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.AbFlag;
                                        order.printIcon = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.PrintIcon;
                                        order.xbFlag = WayBillGetResponse.OrderResponse.RlsInfo.RlsDetail.XbFlag;
                                    }
                                }
                                else
                                {
                                    // Without routing info DestCode is used, falling back to
                                    // receiver city and area joined by a space.
                                    order.ShortAddress = WayBillGetResponse.OrderResponse.DestCode;
                                    if (string.IsNullOrEmpty(order.ShortAddress))
                                    {
                                        order.ShortAddress = receiverDetail.City + " " + receiverDetail.Area;
                                    }
                                }
                                // IsPackage is 1 for a further package and 0 for the main waybill,
                                // on this order and on the rest of the group.
                                if (isGetNew)
                                {
                                    order.IsPackage = 1;
                                }
                                else
                                {
                                    order.IsPackage = 0;
                                }
                                if (!isView && !string.IsNullOrEmpty(order.Logisticsno))
                                {
                                    order.Islogisticsprinted = 1;
                                }
                                // The other orders of the group get MailNo and DestCode, with the
                                // same city fallback, but not the routing label. Their printed
                                // flag depends on the first order's number.
                                if (orders.Count > 1)
                                {
                                    for (int i = 1; i < orders.Count; i++)
                                    {
                                        orders[i].Logisticsno = WayBillGetResponse.OrderResponse.MailNo;
                                        orders[i].ShortAddress = WayBillGetResponse.OrderResponse.DestCode;
                                        if (string.IsNullOrEmpty(orders[i].ShortAddress))
                                        {
                                            orders[i].ShortAddress = receiverDetail.City + " " + receiverDetail.Area;
                                        }
                                        if (isGetNew)
                                        {
                                            orders[i].IsPackage = 1;
                                        }
                                        else
                                        {
                                            orders[i].IsPackage = 0;
                                        }
                                        if (!isView && !string.IsNullOrEmpty(order.Logisticsno))
                                        {
                                            orders[i].Islogisticsprinted = 1;
                                        }
                                    }
                                }
                                // Saves the whole group and counts one waybill under the 丰桥接口
                                // label.
                                this._service.UpdateOrderLogisticNo(sysId, orders);

                                this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "丰桥接口", 1);

                                // For a further package the split record gets PrintIndex index+1.
                                // It is inserted only if none exists for this order and number.
                                if (isGetNew)
                                {
                                    int index1 = index + 1;
                                    Bill_SplitRecord splitRecord = _splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "WD");

                                    if (splitRecord == null)
                                    {
                                        splitRecord = new Bill_SplitRecord();
                                        splitRecord.OrderCode = order.Ordercode;
                                        splitRecord.WaybillCode = order.Logisticsno;
                                        splitRecord.PrintType = "WD";
                                        splitRecord.IsSplitPrinted = 1;
                                        splitRecord.PrintIndex = index1;
                                        splitRecord.CreateTime = DateTime.Now;
                                        _splitRecordService.InsertOrUpdate(splitRecord);
                                    }
                                }

                                // For sysId 26 or 50 the number is also saved, with the full
                                // sender and receiver addresses that were sent in the request.
                                if (sysId == 50 || sysId == 26)
                                {
                                    this.PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, "true", deliveryDetail.DeleveryPhone, deliveryDetail.DeliveryProvince, deliveryDetail.DeliveryCity, deliveryDetail.DeliveryDistrict, request.J_Address, receiverDetail.OrderReceivername, receiverDetail.ConsigneePhone, receiverDetail.Province, receiverDetail.City, receiverDetail.Area, request.D_Address, order.Ordercode, order.Shopid, order.Postfee.ToString());
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A reply whose head is not OK is parsed as an error reply, and its text goes
                    // onto the order. The order keeps its previous number.
                    ErrorResponse result1 = FQClient.Xml2Object(typeof(ErrorResponse), cancelresult) as ErrorResponse;
                    if (result1 != null)
                    {
                        Log.WriteLog("获取丰桥取号接口报错，错误原因：" + result1.Error);
                        order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单获取丰桥电子面单失败，原因：" + result1.Error;
                    }
                }
            }
            return order;
        }

        /// <summary>
        /// Requests splitNums child waybill numbers for an order that already has a main number,
        /// and records them. The comma-separated child numbers are counted one by one, stored whole
        /// in ZDLogisticsno, and appended to the order's list of numbers in the logistics-number
        /// count. The order is saved with IsPackage 0 and an empty error.
        /// </summary>
        public void GetSFZDResponse(Bill_orders order, int splitNums, string clientCode, string checkWord, int sysId)
        {
            string logisticsNo = order.Logisticsno;
            string sfZDLogisticsno = string.Empty;

            WaybillGetZDRequest request = new WaybillGetZDRequest();
            request.Orderid = order.Ordercode;
            // Parcel_Quantity is the number of child numbers requested, and the order code names
            // the main waybill.
            request.Parcel_Quantity = splitNums.ToString();

            string cancelresult = FQClient.GetZDWaybillCode(request, clientCode, checkWord);
            WaybillGetZDResponseReulst result = FQClient.Xml2Object(typeof(WaybillGetZDResponseReulst), cancelresult) as WaybillGetZDResponseReulst;
            if (result != null)
            {
                if (result.Head == "OK")//Ok,EEROR
                {
                    WaybillGetZDResponseBody body = FQClient.Xml2Object(typeof(WaybillGetZDResponseBody), cancelresult) as WaybillGetZDResponseBody;
                    WaybillGetZDResponse WayBillGetResponse = null;
                    if (body != null)
                    {
                        WayBillGetResponse = body.Body;
                    }
                    WaybillGetZDResponseChild data = null;
                    if (WayBillGetResponse != null)
                    {
                        data = WayBillGetResponse.OrderZDResponse;
                    }
                    if (data != null)
                    {
                        OrderZDResponse resposeBody = data.OrderZDResponse;
                        if (resposeBody != null)
                        {
                            string temp = resposeBody.Mailno_Zd;
                            if (!string.IsNullOrEmpty(temp))
                            {
                                if (temp.Contains(","))
                                {
                                    string[] str = temp.Split(',');
                                    // Each child number is counted once. After the loop
                                    // order.Logisticsno holds the last one, so "B,C" leaves "C".
                                    foreach (string s in str)
                                    {
                                        order.Logisticsno = s;
                                        this.PrintCommonPresenter.SaveWaybillCountRecord(order, sysId, "丰桥接口", 1);
                                    }

                                }
                                else
                                {
                                    order.Logisticsno = temp;
                                }
                                // The full child list, trimmed of leading and trailing commas, is
                                // what gets appended to the number list below.
                                sfZDLogisticsno = temp;
                                order.ZDLogisticsno = temp;
                            }
                            if (!string.IsNullOrEmpty(sfZDLogisticsno))
                            {
                                sfZDLogisticsno = sfZDLogisticsno.Trim(',');
                            }
                            order.IsPackage = 0;
                            order.ErrorMsg = "";
                            // The printed flag is set unless IsCaiNiaoPrint is set on the order.
                            if (!order.IsCaiNiaoPrint)
                            {
                                order.Islogisticsprinted = 1;
                            }
                            IList<Bill_orders> orderList = new List<Bill_orders>();
                            orderList.Add(order);
                            this._service.UpdateOrderLogisticNo(sysId, orderList);

                            Bill_LogisticsNoCounts logisticsNoCounts = _service.GetLogisticsNoCount(order.Ordercode, sysId);
                            if (logisticsNoCounts != null)
                            {
                                // For an existing list, the child list is appended when the
                                // order's current number, the last child, is not yet in it. "A"
                                // with children "B,C" becomes "A,B,C".
                                if (logisticsNoCounts.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                                {
                                    logisticsNoCounts.LogisticsNo = logisticsNoCounts.LogisticsNo + "," + sfZDLogisticsno;
                                }
                            }
                            else
                            {
                                // A new list starts with the number the order had before this
                                // call, followed by the children. With no earlier number it holds
                                // just the children.
                                logisticsNoCounts = new Bill_LogisticsNoCounts();
                                logisticsNoCounts.ShopId = order.Shopid;
                                logisticsNoCounts.ShopName = order.SellShopName;
                                logisticsNoCounts.OrderCode = order.Ordercode;
                                if (!string.IsNullOrEmpty(logisticsNo))
                                {
                                    if (logisticsNoCounts.LogisticsNo.IndexOf(logisticsNo) < 0)
                                    {
                                        logisticsNoCounts.LogisticsNo = logisticsNo + "," + sfZDLogisticsno;
                                    }
                                }
                                else
                                {
                                    logisticsNoCounts.LogisticsNo = sfZDLogisticsno;
                                }
                                logisticsNoCounts.Modifytime = DateTime.Now;
                            }
                            // Saves the new or extended number list for the order under this
                            // sysId.
                            _service.InsertOrUpdateLogisticNoCount(logisticsNoCounts, sysId);
                        }
                    }
                }
                else
                {
                    // When the head is not OK, the error text is logged and set on the order, and
                    // nothing is saved.
                    ZDErrorResponse result1 = FQClient.Xml2Object(typeof(ZDErrorResponse), cancelresult) as ZDErrorResponse;
                    Log.WriteLog("获取丰桥子单接口报错，错误原因：" + result1.Error);
                    order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单获取丰桥子单失败，原因：" + result1.Error;
                }
            }
        }

        public void GetSFMoreResponse(Bill_orders order, int sysId, IList<Bill_orders> orders, bool isView, int splitNums)
        {
        }

        /// <summary>
        /// Cancels the order for order.Ordercode with DealType 2 and an empty confirm option. It
        /// returns false only when the reply head is not OK, so a reply that cannot be parsed
        /// leaves the result true.
        /// </summary>
        public bool CancelSFResponse(Bill_orders order, string clientCode, string checkWord)
        {
            bool result = true;

            CancelWaybillRequest request = new CancelWaybillRequest();
            request.Orderid = order.Ordercode;
            request.DealType = 2;

            OrderConfirmOption orderConfirmOption = new OrderConfirmOption();
            request.OrderConfirmOption = orderConfirmOption;

            string cancelresult = FQClient.CancelWaybillCode(request, clientCode, checkWord);
            CancelWaybillResponseResult resResult = FQClient.Xml2Object(typeof(CancelWaybillResponseResult), cancelresult) as CancelWaybillResponseResult;

            if (resResult != null)
            {
                if (resResult.Head != "OK")//Ok,EEROR
                {
                    result = false;
                    CancelErrorResponse result1 = FQClient.Xml2Object(typeof(CancelErrorResponse), cancelresult) as CancelErrorResponse;
                    if (result1 != null)
                    {
                        Log.WriteLog("取消丰桥单号报错，错误原因：" + result1.Error);
                        order.ErrorMsg = "订单编号为：" + order.Ordercode + "的订单取消丰桥单号失败，原因：" + result1.Error;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Must-accept version of GetANResponse, used for addresses the normal interface rejects.
        /// On success it returns the resultInfo JSON. On rejection it returns the full reply, on
        /// no reply an empty string, and on an exception a JSON object whose "resultInfo" holds
        /// the error text.
        /// </summary>
        public string GetANMustResponse(Bill_orders order, string customerCode, int sysId, string ordercode)
        {
            GetRequestVO vo = new GetRequestVO();
            // The order number sent is "YYZG", then the customer code, then the request code.
            // Customer code "C1" and request code "A1E0003" give "YYZGC1A1E0003". The fixed ids
            // and the goods placeholder match GetANResponse.
            vo.orderNo = "YYZG" + customerCode + ordercode;
            vo.paySideId = 107;
            vo.payModeId = 232;
            vo.packageDesc = "淘宝包装";

            DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);
            vo.sendLinkMan = deliveryDetail.DeliveryContact;
            vo.sendPhoneSms = deliveryDetail.DeleveryPhone;
            vo.sendAddress = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict + deliveryDetail.DeliveryStreetaddress;

            ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, sysId);
            vo.dispatchLinkMan = receiverDetail.OrderReceivername;
            vo.dispatchPhoneSms = receiverDetail.ConsigneePhone;
            vo.dispatchAddress = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;

            vo.customerCode = customerCode;

            List<OrderVO> orderItemList = new List<OrderVO>();
            OrderVO order1 = new OrderVO();
            order1.orderId = "0";
            order1.goodsOrder = "1";
            order1.goodsType = "1";
            order1.goodsName = "EZG_ProductName";
            order1.piece = order.ItemNums.ToString();
            order1.remark = order.Buyermessage;

            orderItemList.Add(order1);

            vo.orderItemList = orderItemList;

            string resultJson = string.Empty;
            string resultInfo = string.Empty;

            try
            {
                // MustSubmit goes to the must-accept interface. Apart from that, the reply
                // handling and the sysId 26 or 50 record match GetANResponse.
                resultJson = PostDateFunc.MustSubmit(vo);
                GetResponseVO result = PostDateFunc.JsonStringToEntity(resultJson, typeof(GetResponseVO)) as GetResponseVO;
                if (result != null)
                {
                    if (result.result)
                    {

                        resultInfo = result.resultInfo;

                        Log.WriteLog("订单编号：" + order.Ordercode + "获取安能必接单正确：" + resultInfo);
                        if (sysId == 26 || sysId == 50)
                        {
                            this.PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, deliveryDetail.DeliveryContact, deliveryDetail.DeleveryPhone, deliveryDetail.DeliveryProvince, deliveryDetail.DeliveryCity, deliveryDetail.DeliveryDistrict, deliveryDetail.DeliveryStreetaddress, receiverDetail.OrderReceivername, receiverDetail.ConsigneePhone, receiverDetail.Province, receiverDetail.City, receiverDetail.Area, receiverDetail.OrderReceiverstreetaddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                        }
                    }
                    else
                    {
                        resultInfo = resultJson;
                        Log.WriteLog("订单编号：" + order.Ordercode + "获取安能必接单错误：" + resultJson);
                    }
                }
                else
                {
                    Log.WriteLog("订单编号：" + order.Ordercode + "获取安能必接单错误：" + resultJson);
                }
            }
            catch (Exception)
            {
                Log.WriteLog("获取安能时出现系统错误，连接服务器超时或其他原因");
                resultInfo = JsonConvert.SerializeObject(new { resultInfo = "连接服务器超时或其他原因" });
            }
            return resultInfo;
        }

        /// <summary>
        /// Requests an 安能 waybill for one order through ANSDK, where customerCode is the password
        /// part of the stored account. It returns the reply's resultInfo on success, the whole
        /// reply on rejection, an empty string when the reply cannot be read, and an object with a
        /// "resultInfo" key on any exception. zdyShortAddress receives receiver province, city and
        /// area.
        /// </summary>
        public string GetANResponse(Bill_orders order, string customerCode, int sysId, string ordercode, ref string zdyShortAddress)
        {
            GetRequestVO vo = new GetRequestVO();
            // Same order-number scheme as GetANMustResponse: "YYZG", then the customer code, then
            // the request code.
            vo.orderNo = "YYZG" + customerCode + ordercode;
            vo.paySideId = 107;
            vo.payModeId = 232;
            vo.packageDesc = "淘宝包装";

            DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);
            vo.sendLinkMan = deliveryDetail.DeliveryContact;
            vo.sendPhoneSms = deliveryDetail.DeleveryPhone;
            vo.sendAddress = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict + deliveryDetail.DeliveryStreetaddress;

            ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, sysId);
            vo.dispatchLinkMan = receiverDetail.OrderReceivername;
            vo.dispatchPhoneSms = receiverDetail.ConsigneePhone;
            vo.dispatchAddress = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;
            // Set before the request, so the caller gets it even when the call fails.
            zdyShortAddress = receiverDetail.Province + receiverDetail.City + receiverDetail.Area;
            vo.customerCode = customerCode;

            List<OrderVO> orderItemList = new List<OrderVO>();
            OrderVO order1 = new OrderVO();
            order1.orderId = "0";
            order1.goodsOrder = "1";
            order1.goodsType = "1";
            order1.goodsName = "EZG_ProductName";
            order1.piece = order.ItemNums.ToString();
            order1.remark = order.Buyermessage;

            orderItemList.Add(order1);

            vo.orderItemList = orderItemList;

            string resultJson = string.Empty;
            string resultInfo = string.Empty;

            try
            {
                resultJson = PostDateFunc.Submit(vo);
                GetResponseVO result = PostDateFunc.JsonStringToEntity(resultJson, typeof(GetResponseVO)) as GetResponseVO;
                if (result != null)
                {
                    if (result.result)
                    {

                        // On success the inner resultInfo string is returned instead of the
                        // wrapper. The callers parse ewbNo and the destination keys from it.
                        resultInfo = result.resultInfo;

                        Log.WriteLog("订单编号：" + order.Ordercode + "获取安能网店账号正确：" + resultInfo);
                        if (sysId == 26 || sysId == 50)
                        {
                            this.PrintCommonPresenter.SaveLogisticsNos(sysId, order.Logisticsno, order.Logisticscompanyid, deliveryDetail.DeliveryContact, deliveryDetail.DeleveryPhone, deliveryDetail.DeliveryProvince, deliveryDetail.DeliveryCity, deliveryDetail.DeliveryDistrict, deliveryDetail.DeliveryStreetaddress, receiverDetail.OrderReceivername, receiverDetail.ConsigneePhone, receiverDetail.Province, receiverDetail.City, receiverDetail.Area, receiverDetail.OrderReceiverstreetaddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                        }
                    }
                    else
                    {
                        // On rejection the whole reply is returned. Its "resultInfo" key is what
                        // the callers read as the failure text.
                        resultInfo = resultJson;
                        Log.WriteLog("订单编号：" + order.Ordercode + "获取安能网店账号错误：" + resultJson);
                    }
                }
                else
                {
                    Log.WriteLog("订单编号：" + order.Ordercode + "获取安能网店账号错误：" + resultJson);
                }
            }
            catch (Exception)
            {
                Log.WriteLog("获取安能时出现系统错误，连接服务器超时或其他原因");
                // An exception becomes an object with the same resultInfo key that the callers
                // treat as failure text.
                resultInfo = JsonConvert.SerializeObject(new { resultInfo = "连接服务器超时或其他原因" });
            }
            return resultInfo;
        }

        /// <summary>
        /// Requests a ZTOSDK waybill number for one order, using orderCodes as the order id. It
        /// returns "Mailno_Mark" on success, the reply's Remark on rejection, and an empty string
        /// when the reply cannot be parsed.
        /// </summary>
        public string GetZTOResponse(Bill_orders order, string kdAccount, string kdPassword, string orderCodes, int sysId)
        {
            ZTOSDK.OrderEntity orderEntity = new ZTOSDK.OrderEntity();
            orderEntity.ID = orderCodes;
            DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);

            ZTOSDK.Sender sender = new ZTOSDK.Sender();
            sender.Name = deliveryDetail.DeliveryContact;
            // City is province, city and district joined with commas, and the street goes
            // separately in Address. The receiver is built the same way.
            sender.City = deliveryDetail.DeliveryProvince + "," + deliveryDetail.DeliveryCity + "," + deliveryDetail.DeliveryDistrict;
            sender.Address = deliveryDetail.DeliveryStreetaddress;
            sender.Mobile = deliveryDetail.DeleveryPhone;
            sender.Phone = deliveryDetail.DeleveryPhone;

            orderEntity.Sender = sender;

            ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, sysId);
            ZTOSDK.Receiver receiver = new ZTOSDK.Receiver();
            receiver.Name = receiverDetail.OrderReceivername;
            receiver.City = receiverDetail.Province + "," + receiverDetail.City + "," + receiverDetail.Area;
            receiver.Address = receiverDetail.OrderReceiverstreetaddress;
            receiver.Mobile = receiverDetail.ConsigneePhone;
            receiver.Phone = receiverDetail.ConsigneePhone;

            orderEntity.Receiver = receiver;

            List<ZTOSDK.Item> shopItems = new List<ZTOSDK.Item>();
            ZTOSDK.Item shopItem = new ZTOSDK.Item();
            if (string.IsNullOrEmpty(order.Productname))
            {
                shopItem.Name = "商品";
            }
            else
            {
                shopItem.Name = order.Productname;
            }
            // Quantity comes from ItemNums, while the 圆通 requests send Nums.
            shopItem.Quantity = order.ItemNums.ToString();
            shopItem.Remark = order.Buyermessage;
            shopItems.Add(shopItem);

            orderEntity.ItemList = shopItems;

            string resultJson = string.Empty;
            string resultInfo = string.Empty;
            resultJson = ZTOSDK.PostDateFunc.GetMailNo(kdAccount, kdPassword, orderEntity);
            ZTOSDK.ResponseEntity result = ZTOSDK.JsonClassDic.JsonStringToEntity(resultJson, typeof(ZTOSDK.ResponseEntity)) as ZTOSDK.ResponseEntity;
            if (result != null)
            {
                if (result.Result == "true")
                {
                    ZTOSDK.ResponseKeysEntity result1 = ZTOSDK.JsonClassDic.JsonStringToEntity(resultJson, typeof(ZTOSDK.ResponseKeysEntity)) as ZTOSDK.ResponseKeysEntity;
                    if (result1 != null)
                    {
                        ZTOSDK.ResponseKeys data = result1.Keys;
                        // Mailno "7701" and Mark "ABC" give "7701_ABC", the form the callers split
                        // on "_".
                        if (data != null)
                        {
                            //# 记录中通热敏物流单号
                            resultInfo = data.Mailno + "_" + data.Mark;
                        }
                    }
                }
                else
                {
                    Log.WriteLog(resultJson);
                    resultInfo = result.Remark;
                }
            }
            return resultInfo;
        }

        /// <summary>
        /// Requests a 圆通 number through OBTEVO.InterfaceAPI.MailNoGet, with kdAccount as ClientId
        /// and kdPassword as ParternId. It returns "mailNo_shortAddress_packageCenterCode", or
        /// "mailNo_" without distribution info, the failure reason on rejection, or an empty
        /// string.
        /// </summary>
        public string GetYTOResponse(Bill_orders order, string kdAccount, string kdPassword, string orderCodes, int sysId)
        {
            OBTEVO.RequestOrder request = new OBTEVO.RequestOrder();
            //圆通用户编号
            request.ClientId = kdAccount;
            //圆通合作密码
            request.ParternId = kdPassword;
            //圆通合作标识
            request.TxLogisticID = orderCodes;

            //圆通备注
            request.Remark = order.Buyermessage;

            DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);

            OBTEVO.Sender sender = new OBTEVO.Sender();
            // GetKdnConvertStr is applied to contact names and street addresses before they are
            // sent.
            sender.Name = this.PrintCommonPresenter.GetKdnConvertStr(deliveryDetail.DeliveryContact);
            sender.Phone = deliveryDetail.DeleveryPhone;
            sender.Mobile = deliveryDetail.DeleveryPhone;
            sender.Prov = deliveryDetail.DeliveryProvince;
            sender.City = deliveryDetail.DeliveryCity + "," + deliveryDetail.DeliveryDistrict;
            sender.Address = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict + this.PrintCommonPresenter.GetKdnConvertStr(deliveryDetail.DeliveryStreetaddress);
            request.Sender = sender;

            ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, sysId);
            OBTEVO.Receiver receiver = new OBTEVO.Receiver();
            receiver.Name = this.PrintCommonPresenter.GetKdnConvertStr(receiverDetail.OrderReceivername);
            receiver.Phone = receiverDetail.ConsigneePhone;
            receiver.Mobile = receiverDetail.ConsigneePhone;
            receiver.Prov = receiverDetail.Province;
            receiver.City = receiverDetail.City + "," + receiverDetail.Area;
            receiver.Address = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + this.PrintCommonPresenter.GetKdnConvertStr(receiverDetail.OrderReceiverstreetaddress);
            request.Receiver = receiver;

            List<OBTEVO.Item> items = new List<OBTEVO.Item>();
            OBTEVO.Item item = new OBTEVO.Item();
            if (string.IsNullOrEmpty(order.Productname))
            {
                item.ItemName = "商品";
            }
            else
            {
                // Product names longer than 128 characters are cut to the first 128. Then 》, 《, <,
                // > and & are removed, so "A<B>&C" becomes "ABC".
                if (order.Productname.Length > 128)
                {
                    item.ItemName = order.Productname.Substring(0, 128);
                }
                else
                {
                    item.ItemName = order.Productname;
                }
            }
            if (item.ItemName.Contains("》"))
            {
                item.ItemName = item.ItemName.Replace("》", "");
            }
            if (item.ItemName.Contains("《"))
            {
                item.ItemName = item.ItemName.Replace("《", "");
            }
            if (item.ItemName.Contains("<"))
            {
                item.ItemName = item.ItemName.Replace("<", "");
            }
            if (item.ItemName.Contains(">"))
            {
                item.ItemName = item.ItemName.Replace(">", "");
            }
            if (item.ItemName.Contains("&"))
            {
                item.ItemName = item.ItemName.Replace("&", "");
            }

            item.Number = order.Nums.ToString();

            item.ItemValue = order.ItemPrice.ToString();
            items.Add(item);

            request.ItemList = items;

            string result = string.Empty;
            // MailNoGet returns XML text. It is parsed first for the success flag, and then again
            // for the message body.
            string resulttext = OBTEVO.InterfaceAPI.MailNoGet(request);

            OBTEVO.ResponseOrder data = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.ResponseOrder), resulttext) as OBTEVO.ResponseOrder;
            if (data != null)
            {
                if (data.success == "true")
                {
                    OBTEVO.ResponseOrderMessage resmessage = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.ResponseOrderMessage), resulttext) as OBTEVO.ResponseOrderMessage;
                    if (resmessage != null)
                    {
                        //# 记录圆通热敏物流单号
                        result = resmessage.mailNo + "_";
                        OBTEVO.DistributeInfo pictureData = resmessage.distributeInfo;
                        if (pictureData != null)
                        {
                            // With distribution info, "7701_" becomes "7701_SA_PC" for short
                            // address "SA" and center code "PC".
                            result = result + pictureData.shortAddress + "_" + pictureData.packageCenterCode;
                        }
                    }
                }
                else
                {
                    Log.WriteLog("获取圆通网点单号失败，原因：" + resulttext);
                    // On rejection the reason is returned. It normally has no "_", so callers
                    // ignore it.
                    result = data.reason;
                }
            }
            return result;
        }

        /// <summary>
        /// Overseas variant sent through OverseaGet. Names are not converted, the product name is
        /// cut at 150 characters, &amp; is kept, and the third reply part is the package-center
        /// name.
        /// </summary>
        public string GetYTOGResponse(Bill_orders order, string kdAccount, string kdPassword, string orderCodes, int sysId)
        {
            OBTEVO.RequestOrder request = new OBTEVO.RequestOrder();
            //圆通用户编号
            request.ClientId = kdAccount;
            //圆通合作密码
            request.ParternId = kdPassword;
            //圆通合作标识
            request.TxLogisticID = orderCodes;

            //圆通备注
            request.Remark = order.Buyermessage;

            DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);

            OBTEVO.Sender sender = new OBTEVO.Sender();
            sender.Name = deliveryDetail.DeliveryContact;
            sender.Phone = deliveryDetail.DeleveryPhone;
            sender.Mobile = deliveryDetail.DeleveryPhone;
            sender.Prov = deliveryDetail.DeliveryProvince;
            sender.City = deliveryDetail.DeliveryCity + "," + deliveryDetail.DeliveryDistrict;
            sender.Address = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict + deliveryDetail.DeliveryStreetaddress;
            request.Sender = sender;

            ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, sysId);
            OBTEVO.Receiver receiver = new OBTEVO.Receiver();
            receiver.Name = receiverDetail.OrderReceivername;
            receiver.Phone = receiverDetail.ConsigneePhone;
            receiver.Mobile = receiverDetail.ConsigneePhone;
            receiver.Prov = receiverDetail.Province;
            receiver.City = receiverDetail.City + "," + receiverDetail.Area;
            receiver.Address = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;
            request.Receiver = receiver;

            List<OBTEVO.Item> items = new List<OBTEVO.Item>();
            OBTEVO.Item item = new OBTEVO.Item();
            if (string.IsNullOrEmpty(order.Productname))
            {
                item.ItemName = "商品";
            }
            else
            {
                if (order.Productname.Length > 150)
                {
                    item.ItemName = order.Productname.Substring(0, 150);
                }
                else
                {
                    item.ItemName = order.Productname;
                }
            }

            if (item.ItemName.Contains("》"))
            {
                item.ItemName = item.ItemName.Replace("》", "");
            }
            if (item.ItemName.Contains("《"))
            {
                item.ItemName = item.ItemName.Replace("《", "");
            }
            if (item.ItemName.Contains("<"))
            {
                item.ItemName = item.ItemName.Replace("<", "");
            }
            if (item.ItemName.Contains(">"))
            {
                item.ItemName = item.ItemName.Replace(">", "");
            }

            item.Number = order.Nums.ToString();

            item.ItemValue = order.ItemPrice.ToString();
            items.Add(item);

            request.ItemList = items;

            string result = string.Empty;
            string resulttext = OBTEVO.InterfaceAPI.OverseaGet(request);

            OBTEVO.ResponseOrder data = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.ResponseOrder), resulttext) as OBTEVO.ResponseOrder;
            if (data != null)
            {
                if (data.success == "true")
                {
                    OBTEVO.ResponseOrderMessage resmessage = OBTEVO.InterfaceAPI.Xml2Object(typeof(OBTEVO.ResponseOrderMessage), resulttext) as OBTEVO.ResponseOrderMessage;
                    if (resmessage != null)
                    {
                        //# 记录圆通热敏物流单号
                        result = resmessage.mailNo + "_";
                        OBTEVO.DistributeInfo pictureData = resmessage.distributeInfo;
                        if (pictureData != null)
                        {
                            result = result + pictureData.shortAddress + "_" + pictureData.packageCenterName;
                        }
                    }
                }
                else
                {
                    Log.WriteLog(resulttext);
                    result = data.reason;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds and sends a create-order request for one order, with its current Logisticsno as
        /// shippingOrderNo, transport mode EXP and one item per product line. The client's typed
        /// reply is returned unchanged.
        /// </summary>
        public tmsCreateOrder.TmsCreateOrderRsp CreateBSOrder(Bill_orders order, string customerCode, int sysId, string partnerid, string partnerkey)
        {
            tmsCreateOrder.TmsCreateOrderReq request = new tmsCreateOrder.TmsCreateOrderReq();
            request.customerCode = customerCode;
            request.projectCode = "YOUR_PROJECT_CODE";
            request.transportMode = "EXP";

            request.shippingOrderNo = order.Logisticsno;
            request.orderCode = order.Ordercode;

            DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);

            tmsCreateOrder.Sender sender = new tmsCreateOrder.Sender();
            sender.name = deliveryDetail.DeliveryContact;
            sender.province = deliveryDetail.DeliveryProvince;
            sender.city = deliveryDetail.DeliveryCity;
            sender.district = deliveryDetail.DeliveryDistrict;
            sender.address = deliveryDetail.DeliveryStreetaddress;
            sender.contactName = deliveryDetail.DeliveryContact;
            sender.phone = deliveryDetail.DeleveryPhone;
            // The pickup window runs from now to the same time tomorrow, and the delivery window
            // from three to four days ahead, both formatted yyyy-MM-dd HH:mm.
            sender.earlyPickupTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            sender.latePickupTime = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm");
            request.sender = sender;

            ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, sysId);
            tmsCreateOrder.Receiver receiver = new tmsCreateOrder.Receiver();
            receiver.name = receiverDetail.OrderReceivername;
            receiver.province = receiverDetail.Province;
            receiver.city = receiverDetail.City;
            receiver.district = receiverDetail.Area;
            receiver.address = receiverDetail.OrderReceiverstreetaddress;
            receiver.contactName = receiverDetail.OrderReceivername;
            receiver.phone = receiverDetail.ConsigneePhone;
            receiver.earlyDeliveryTime = DateTime.Now.AddDays(3).ToString("yyyy-MM-dd HH:mm");
            receiver.lateDeliveryTime = DateTime.Now.AddDays(4).ToString("yyyy-MM-dd HH:mm");
            request.receiver = receiver;

            tmsCreateOrder.Items items = new tmsCreateOrder.Items();
            List<tmsCreateOrder.Item> itemList = new List<tmsCreateOrder.Item>();
            IList<Bill_product> orderProductList = new List<Bill_product>();

            orderProductList = _service.GetOrderProductList(order.Id, sysId);

            if (orderProductList != null && orderProductList.Count > 0)
            {
                foreach (Bill_product orderProduct in orderProductList)
                {
                    tmsCreateOrder.Item itemOne = new tmsCreateOrder.Item();
                    // For sysId 26 and 32 the item code is the product outer code. Otherwise it is
                    // the SKU outer code, falling back to the product outer code when that is
                    // empty.
                    if (sysId == 26 || sysId == 32)
                    {
                        itemOne.itemCode = orderProduct.Outercode;
                    }
                    else
                    {
                        itemOne.itemCode = orderProduct.Skuoutercode;
                        if (string.IsNullOrEmpty(orderProduct.Skuoutercode))
                        {
                            itemOne.itemCode = orderProduct.Outercode;
                        }
                    }
                    itemOne.itemName = orderProduct.Productname;
                    itemOne.packageCount = orderProduct.Nums.ToString();
                    itemOne.packageUomCode = "纸箱"; //可使用中文,建议使用:纸箱、箱子、条、包、卷、片、桶、补、轮、条

                    // Volume and weight are sent as 0.0 for every item.
                    itemOne.volume = 0.0;

                    itemOne.weight = 0.0;
                    itemList.Add(itemOne);
                }
            }
            items.item = itemList;
            request.items = items;


            // partnerid and partnerkey go to Base.Client, which sends the request and parses the
            // typed reply.
            Base.Client client = new Base.Client("http://edi-gateway.800best.com/o2o/api/process", partnerid, partnerkey);
            return client.execute<tmsCreateOrder.TmsCreateOrderRsp>(request);
        }

        /// <summary>
        /// Applies for one waybill with the order code as customerOrderCode and returns the raw
        /// reply. When the reply succeeds with at least one waybill and sysId is 26 or 50, the
        /// first mailNo is also saved through SaveLogisticsNos.
        /// </summary>
        public tmsWaybillApply.TmsWaybillApplyRsp GetBSResponse(Bill_orders order, string customerCode, int sysId, string ordercode, string partnerid, string partnerkey)
        {
            tmsWaybillApply.TmsWaybillApplyReq tmsWaybillApplyReq = new tmsWaybillApply.TmsWaybillApplyReq();

            tmsWaybillApplyReq.customerCode = customerCode;
            List<tmsWaybillApply.Order> order1List = new List<tmsWaybillApply.Order>();
            tmsWaybillApply.Order orderOne = new tmsWaybillApply.Order();

            orderOne.customerOrderCode = order.Ordercode;
            DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);
            tmsWaybillApply.Sender senderOne = new tmsWaybillApply.Sender();
            senderOne.name = deliveryDetail.DeliveryContact;
            senderOne.phone = deliveryDetail.DeleveryPhone;
            senderOne.province = deliveryDetail.DeliveryProvince;
            senderOne.city = deliveryDetail.DeliveryCity;
            senderOne.district = deliveryDetail.DeliveryDistrict;
            senderOne.address = deliveryDetail.DeliveryStreetaddress;
            orderOne.sender = senderOne;

            ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, sysId);
            tmsWaybillApply.Receiver receiverOne = new tmsWaybillApply.Receiver();
            receiverOne.name = receiverDetail.OrderReceivername;
            receiverOne.phone = receiverDetail.ConsigneePhone;
            receiverOne.province = receiverDetail.Province;
            receiverOne.city = receiverDetail.City;
            receiverOne.district = receiverDetail.Area;
            receiverOne.address = receiverDetail.OrderReceiverstreetaddress;
            orderOne.receiver = receiverOne;
            order1List.Add(orderOne);

            tmsWaybillApply.Orders orders = new tmsWaybillApply.Orders();
            orders.order = order1List;
            tmsWaybillApplyReq.orders = orders;

            Base.Client client = new Base.Client("http://edi-gateway.800best.com/o2o/api/process", partnerid, partnerkey);

            tmsWaybillApply.TmsWaybillApplyRsp tmsWaybillApplyRsp = client.execute<tmsWaybillApply.TmsWaybillApplyRsp>(tmsWaybillApplyReq);
            if (tmsWaybillApplyRsp != null && tmsWaybillApplyRsp.result && tmsWaybillApplyRsp.waybills != null && tmsWaybillApplyRsp.waybills.waybill != null && tmsWaybillApplyRsp.waybills.waybill.Count > 0)
            {
                //# 记录百世供应链物流单号
                if (sysId == 26 || sysId == 50)
                {
                    this.PrintCommonPresenter.SaveLogisticsNos(sysId, tmsWaybillApplyRsp.waybills.waybill[0].mailNo, order.Logisticscompanyid, deliveryDetail.DeliveryContact, deliveryDetail.DeleveryPhone, deliveryDetail.DeliveryProvince, deliveryDetail.DeliveryCity, deliveryDetail.DeliveryDistrict, deliveryDetail.DeliveryStreetaddress, receiverDetail.OrderReceivername, receiverDetail.ConsigneePhone, receiverDetail.Province, receiverDetail.City, receiverDetail.Area, receiverDetail.OrderReceiverstreetaddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                }
            }

            return tmsWaybillApplyRsp;
        }

        /// <summary>
        /// Sends a print request for one order, with the order code as txLogisticID, and returns
        /// the typed reply. When the result is "SUCCESS" with details and sysId is 26 or 50, the
        /// first mailNo is also saved.
        /// </summary>
        public billPrintRequestRsp.BillPrintRequestRsp BillPrint(Bill_orders order, string partnerid, string partnerkey, int sysId)
        {
            billPrintRequestReq.BillPrintRequestReq tmsWaybillApplyReq = new billPrintRequestReq.BillPrintRequestReq();
            List<billPrintRequest.PrintDetailReq> printDetailReqList = new List<billPrintRequest.PrintDetailReq>();
            billPrintRequest.PrintDetailReq senderOne = new billPrintRequest.PrintDetailReq();
            DeliveryDetail deliveryDetail = this.PrintCommonPresenter.GetDeleveryDetail(sysId, order.Deliveryaddressid);
            senderOne.sendMan = deliveryDetail.DeliveryContact;
            senderOne.sendManPhone = deliveryDetail.DeleveryPhone;
            senderOne.sendManAddress = deliveryDetail.DeliveryStreetaddress;
            senderOne.sendProvince = deliveryDetail.DeliveryProvince;
            senderOne.sendCity = deliveryDetail.DeliveryCity;
            senderOne.sendCounty = deliveryDetail.DeliveryDistrict;

            ReceiverDetail receiverDetail = this.PrintCommonPresenter.GetReceiverDetail(order, sysId);
            senderOne.receiveMan = receiverDetail.OrderReceivername;
            senderOne.receiveManPhone = receiverDetail.ConsigneePhone;
            senderOne.receiveManAddress = receiverDetail.OrderReceiverstreetaddress;
            senderOne.receiveProvince = receiverDetail.Province;
            senderOne.receiveCity = receiverDetail.City;
            senderOne.receiveCounty = receiverDetail.Area;
            senderOne.txLogisticID = order.Ordercode;

            printDetailReqList.Add(senderOne);
            tmsWaybillApplyReq.EDIPrintDetailList = printDetailReqList;

            // Base.TClient also receives the order code along with the partner id and key.
            Base.TClient client = new Base.TClient("http://203.0.113.49/ems/api/process", partnerid, partnerkey, order.Ordercode);
            billPrintRequestRsp.BillPrintRequestRsp tmsWaybillApplyRsp = client.execute<billPrintRequestRsp.BillPrintRequestRsp>(tmsWaybillApplyReq);
            if (tmsWaybillApplyRsp != null && tmsWaybillApplyRsp.result == "SUCCESS")
            {
                List<billPrintRequest.PrintDetailRes> datas = tmsWaybillApplyRsp.EDIPrintDetailList;
                if (datas != null && datas.Count > 0)
                {
                    if (sysId == 26 || sysId == 50)
                    {
                        this.PrintCommonPresenter.SaveLogisticsNos(sysId, datas[0].mailNo, order.Logisticscompanyid, deliveryDetail.DeliveryContact, deliveryDetail.DeleveryPhone, deliveryDetail.DeliveryProvince, deliveryDetail.DeliveryCity, deliveryDetail.DeliveryDistrict, deliveryDetail.DeliveryStreetaddress, receiverDetail.OrderReceivername, receiverDetail.ConsigneePhone, receiverDetail.Province, receiverDetail.City, receiverDetail.Area, receiverDetail.OrderReceiverstreetaddress, order.Ordercode, order.Shopid, order.Postfee.ToString());
                    }
                }
            }

            return tmsWaybillApplyRsp;
        }

        /// <summary>
        /// 调用韵达服务台打印接口
        /// </summary>
        public void CallDirectPrintService(string pdfInfo)
        {
            WebClient wc = new WebClient();
            // Posts the form fields tname, docname and value to the print service on the local
            // machine, where value is the pdf_info from the reply.
            NameValueCollection param = new NameValueCollection();
            param.Add("tname", "mailtmp_s2");
            param.Add("docname", "mailpdfm1");
            param.Add("value", pdfInfo);

            try
            {
                Log.WriteLog("测试服务台启动");
                wc.UploadValues("http://localhost:9090" + "/ydecx/service/mailpx/printDirect.pdf", "POST", param);
            }
            catch (Exception ex)
            {
                // Only a failure whose message is 无法连接到远程服务器 shows the prompt to start the
                // service. Every failure is logged, and none is rethrown to the caller.
                if (ex.Message == "无法连接到远程服务器")
                {
                    showMessagePresenter.Start("请先启动韵达服务软件");
                }
                Log.WriteLog("打印韵达网点出错：" + ex.Message);
            }
        }
        //接口获取
        public string GetWXLogisticsNo()
        {
            // Posts the configured user id as a form field and returns the response body read as
            // UTF-8 text. The caller parses returnValue from it.
            string _idstr = "YOUR_WX_USER_ID";
            string siteUrl = "http://c1.peitianxia.com/C1_PLAT/BuildNoInteCtrl/buildNO.do";
            IDictionary<string, string> thePara = new Dictionary<string, string>();
            thePara.Add("USER_ ID", _idstr);
            HttpWebResponse res = YunDaSDK.HttpClient.post(siteUrl, thePara);
            StreamReader stemReader = new StreamReader(res.GetResponseStream(), Encoding.UTF8);
            string webReturn = stemReader.ReadToEnd();
            stemReader.Close();
            return webReturn;
        }
    }
}
