/*
 * Requests waybill numbers from the Alpha waybill service for batches of orders, adds routing or
 * encrypted print data to them, and saves the results; it also reissues and cancels single
 * waybills. The public JdAlphaPrint entry resolves account settings through AlphaCheck: one
 * account, or a per-shop dictionary when the IsMultiStore setting is "true". It then runs the
 * params overload under a progress bar, which wraps batches in AlphaPrintEntity objects and starts
 * background threads tied to ManualResetEvent handles. Each worker runs the three-argument
 * JdAlphaPrint. That method builds sender and receiver details and calls JdAlphaWayBillReceive or
 * JdAlphaSplitWayBillReceive. It then calls VendorBigshotQuery, or GetTemplate plus GetPullData,
 * depending on a tool setting, and saves through the service. The _sysId and ordercodeAndNumDic
 * fields are set by the entry and reset methods and read by the workers.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using DevExpress.XtraEditors;
using BeltaRel.domain.alpha;
using BeltaRel.domain.print;
using BeltaRel.response.alpha;
using BeltaRel.Request.Address;
using BeltaRel.request.alpha;
using BeltaRel.request.delivery;
using BeltaRel.request.print;
using BeltaRel.Response.Address;
using BeltaRel.response.delivery;
using BeltaRel.response.print;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 无界电子面单类
    /// </summary>
    public class WjWaybillCodeGetPresenter : IWjWaybillCodeGetPresenter, IPresenterBase
    {
        #region 变量
        /// <summary>
        /// System id taken from the shop of the first order whose shop is found. It is reset to 0
        /// by each JdAlphaPrint entry call, and JdAlphaNewWaybillGet fills it when it is still 0.
        /// Workers pass it as the system id when saving order numbers, and the value 9 makes
        /// non-split workers read the jdTool setting.
        /// </summary>
        private int _sysId = 0;
        /// <summary>
        /// Per-order counter handed to JdAlphaSplitWayBillReceive, which adds each order code with
        /// 0 the first time it sees it. It is replaced by an empty dictionary at the start of every
        /// split run, so all workers of this instance share it.
        /// </summary>
        private Dictionary<string, int> ordercodeAndNumDic = new Dictionary<string, int>(); //记录订单集合中普通订单及其打印次数
        /// <summary>
        /// Static, so every instance shares one DAO, and each constructor call overwrites it with
        /// its own argument.
        /// </summary>
        private static IOrderPrintByCaiNiaoDao _dao;
        private IOrderPrintByCaiNiaoService _service;
        private ISplitRecordService _splitRecordService;
        private ISetAlphaInfoPresenter _setAlphaInfoPresenter;
        private IPrintCommonPresenter _printCommonPresenter;
        /// <summary>
        /// ManualResetEvent handles of the worker threads started by the params JdAlphaPrint; the
        /// list is rebuilt on each such call.
        /// </summary>
        private List<EventWaitHandle> _waits;
        #endregion

        #region 设置私有成员_config(无需序列化)
        /// <summary>
        /// Receives the service, split-record service and DAO; the two presenters below are not
        /// injected but resolved on first use.
        /// </summary>
        public WjWaybillCodeGetPresenter(IOrderPrintByCaiNiaoService orderPrintByCaiNiaoService, ISplitRecordService splitRecordService, IOrderPrintByCaiNiaoDao dao)
        {
            _service = orderPrintByCaiNiaoService;
            _splitRecordService = splitRecordService;
            _dao = dao;
        }

        /// <summary>
        /// Resolved through ObjectGetter on first access and then cached; both AlphaCheck overloads
        /// use it to open the account settings dialog.
        /// </summary>
        public ISetAlphaInfoPresenter SetAlphaInfoPresenter
        {
            get
            {
                if (_setAlphaInfoPresenter == null)
                {
                    _setAlphaInfoPresenter = ObjectGetter.GetPresenter<ISetAlphaInfoPresenter>();
                }
                return _setAlphaInfoPresenter;
            }
        }

        /// <summary>
        /// Resolved through ObjectGetter on first access and then cached; it supplies text
        /// conversion, the thread wait helper and waybill count recording.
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

        #endregion 设置私有成员_config(无需序列化)---Start
        /// <summary>
        /// 获取京东无界电子面单号[多线程]
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <returns></returns>
        public void JdAlphaPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, 
            bool isCaiNiaoTool, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            // Entry point. It resets _sysId, picks the order used for account checks, resolves
            // account data, then passes everything to the params overload through
            // ExcuteUseProgessBar.Excute. The arguments go in the order dictionary, isCaiNiaoTool,
            // isSplit, isPrintDic, alphaInfo, dicInfo, which the params overload reads by
            // position. Whenever an AlphaCheck call returns null, which means a failed stock check
            // already reported in a message box, it returns without starting any work.
            _sysId = 0;//这个系统Id需要重新赋值
            // order ends up as the first order of the last non-empty batch the loop examined and
            // is the order passed to the AlphaCheck calls after the loop; if every batch is empty
            // it stays a blank Bill_orders.
            IList<Bill_orders> printList = new List<Bill_orders>();Bill_orders order = new Bill_orders();IList<int> shopIdList = new List<int>();AlphaAccountInfo alphaInfo = null;Dictionary<int, AlphaAccountInfo> dicInfo = new Dictionary<int, AlphaAccountInfo>();
            // The setting is compared with the exact string "true"; any other value, including the
            // default "false", means single-store.
            string isMultiStore = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");//是否启用多店铺
            // Each key is one print package and its value holds the orders that share it.
            foreach (var key in dicPrintNoAndOrderList.Keys)
            {
                printList = dicPrintNoAndOrderList[key];//获得一个打印包裹单中的订单集合
                if (printList.Count > 0)
                {
                    order = printList[0];//任意获取该集合第一个订单
                    // Only the first order whose shop is found sets _sysId; later batches don't
                    // change it.
                    if (_sysId == 0)
                    {
                        Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                        if (shop != null)
                        {
                            _sysId = shop.Sysid;
                        }
                    }

                    // In single-store mode one non-empty batch is enough to choose the order for
                    // AlphaCheck, so the loop stops at the first one.
                    if (isMultiStore != "true")
                    {
                        break;
                    }
                    else
                    {
                        if (!shopIdList.Contains(order.Shopid))
                        {
                            shopIdList.Add(order.Shopid);
                        }
                        //判断物流公司是否开通
                        int firstShopId = 0;
                        AlphaAccountInfo itemInfo = null;
                        // shopIdList grows by each new shop and the whole list is passed on every
                        // pass, so the settings dialog or stock check inside AlphaCheck can run
                        // again for later batches.
                        Dictionary<int, AlphaAccountInfo> alphaInfoList = AlphaCheck(shopIdList, order);
                        // A null dictionary means a failed stock check, so the run stops before
                        // any request is made.
                        if (alphaInfoList == null)
                        {
                            return;
                        }
                        // Only the last entry of the returned dictionary survives this loop.
                        foreach(var item in alphaInfoList)
                        {
                            firstShopId = item.Key;
                            itemInfo = item.Value;
                        }
                        // That entry is added to dicInfo unless its shop id is already a key, so
                        // duplicate shops across batches keep the first account found.
                        if(firstShopId > 0 && itemInfo != null && !dicInfo.ContainsKey(firstShopId))
                        {
                            dicInfo.Add(firstShopId, itemInfo);
                        }
                    }
                }
            }
            // Multi-store with a known system id but no account collected in the loop runs
            // AlphaCheck once more over all collected shop ids. Single-store, or no shop found,
            // uses the single-account AlphaCheck with the chosen order. In multi-store mode with
            // dicInfo already filled, neither call runs, alphaInfo stays null, and workers read
            // DicAccount instead, because the same two conditions select it there.
            if (isMultiStore == "true" && _sysId != 0 && dicInfo.Count == 0)//多店铺同时登陆的情况下
            {
                dicInfo = AlphaCheck(shopIdList, order);
                if (dicInfo == null)
                {
                    return;
                }
            }
            else if (isMultiStore != "true" || _sysId == 0)
            {
                // A null account stops the run before the progress bar starts.
                alphaInfo = AlphaCheck(order);
                if (alphaInfo == null)
                {
                    return;
                }
            }
            //进度条开始
            ExcuteUseProgessBar.Excute("获取单号", JdAlphaPrint, new object[] { dicPrintNoAndOrderList,isCaiNiaoTool,isSplit,isPrintDic, alphaInfo, dicInfo });
        }

        /// <summary>
        /// 获取京东无界电子面单号[多线程]
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private string JdAlphaPrint(params object[] parms)
        {
            // Runs under the progress bar. It unpacks the six arguments in the order the entry
            // method packed them, wraps each batch in an AlphaPrintEntity carrying the shared
            // flags and accounts, starts worker threads, and then hands their handles to
            // PrintCommonPresenter.WaitAllThreadListClose. The two flags go through
            // DataConvert.ToBoolean; the other arguments are cast with as and become null if the
            // types don't match.
            Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList = parms[0] as Dictionary<string, IList<Bill_orders>>;
            bool isCaiNiaoTool = DataConvert.ToBoolean(parms[1]);
            bool isSplit = DataConvert.ToBoolean(parms[2]);
            Dictionary<string, bool> isPrintDic = parms[3] as Dictionary<string, bool>;
            AlphaAccountInfo alphaInfo = parms[4] as AlphaAccountInfo;
            Dictionary<int, AlphaAccountInfo> dicInfo = parms[5] as Dictionary<int, AlphaAccountInfo>;
            // A fresh list per run, so handles from an earlier run are not waited on again.
            _waits = new List<EventWaitHandle>();
            #region
            IList<AlphaPrintEntity> lstInfoOne = new List<AlphaPrintEntity>();
            IList<AlphaPrintEntity> lstInfoTwo = new List<AlphaPrintEntity>();
            IList<AlphaPrintEntity> lstInfoThree = new List<AlphaPrintEntity>();
            IList<AlphaPrintEntity> lstInfoFour = new List<AlphaPrintEntity>();
            IList<AlphaPrintEntity> lstInfoFive = new List<AlphaPrintEntity>();
            AlphaPrintEntity modelOne = null;
            AlphaPrintEntity modelTwo = null;
            AlphaPrintEntity modelThree = null;
            AlphaPrintEntity modelFour = null;
            AlphaPrintEntity modelFive = null;
            // The keys are copied once so the loop can index them; index i maps to the i-th key,
            // e.g. keys P1, P2 give the batch for P1 and then the one for P2.
            List<string> isPrintingList = new List<string>(dicPrintNoAndOrderList.Keys);
            for (int i = 0; i < dicPrintNoAndOrderList.Keys.Count; i++)
            {
                string isPrinting = string.Empty;
                if (isPrintingList.Count > 0)
                {
                    isPrinting = isPrintingList[i];
                }
                IList<Bill_orders> lstOrders = new List<Bill_orders>();
                // An empty key leaves lstOrders as a new empty list, so an entity is still created
                // for it with no orders.
                if (!string.IsNullOrEmpty(isPrinting))
                {
                    lstOrders = dicPrintNoAndOrderList[isPrinting];
                }
                // In split mode every batch goes to lstInfoOne, and continue skips the modulo
                // selection below.
                if (isSplit)//拆分
                {
                    modelOne = new AlphaPrintEntity();
                    modelOne.isCaiNiaoTool = isCaiNiaoTool;
                    modelOne.OrderList = lstOrders;
                    modelOne.IsSplit = isSplit;
                    modelOne.isPrintDic = isPrintDic;
                    modelOne.Info = alphaInfo;
                    modelOne.DicAccount = dicInfo;
                    lstInfoOne.Add(modelOne);
                    continue;
                }
                // Outside split mode the batch index modulo 5 picks which model variable is
                // filled, and each branch appends its entity to lstInfoOne; e.g. index 7 takes the
                // i % 5 == 2 branch and still lands in lstInfoOne.
                if (i % 5 == 0)
                {
                    modelOne = new AlphaPrintEntity();
                    modelOne.isCaiNiaoTool = isCaiNiaoTool;
                    modelOne.OrderList = lstOrders;
                    modelOne.IsSplit = isSplit;
                    modelOne.isPrintDic = isPrintDic;
                    modelOne.Info = alphaInfo;
                    modelOne.DicAccount = dicInfo;
                    lstInfoOne.Add(modelOne);
                }
                else if (i % 5 == 1)
                {
                    modelTwo = new AlphaPrintEntity();
                    modelTwo.isCaiNiaoTool = isCaiNiaoTool;
                    modelTwo.OrderList = lstOrders;
                    modelTwo.IsSplit = isSplit;
                    modelTwo.isPrintDic = isPrintDic;
                    modelTwo.Info = alphaInfo;
                    modelTwo.DicAccount = dicInfo;
                    lstInfoOne.Add(modelTwo);
                }
                else if (i % 5 == 2)
                {
                    modelThree = new AlphaPrintEntity();
                    modelThree.isCaiNiaoTool = isCaiNiaoTool;
                    modelThree.OrderList = lstOrders;
                    modelThree.IsSplit = isSplit;
                    modelThree.isPrintDic = isPrintDic;
                    modelThree.Info = alphaInfo;
                    modelThree.DicAccount = dicInfo;
                    lstInfoOne.Add(modelThree);
                }
                else if (i % 5 == 3)
                {
                    modelFour = new AlphaPrintEntity();
                    modelFour.isCaiNiaoTool = isCaiNiaoTool;
                    modelFour.OrderList = lstOrders;
                    modelFour.IsSplit = isSplit;
                    modelFour.isPrintDic = isPrintDic;
                    modelFour.Info = alphaInfo;
                    modelFour.DicAccount = dicInfo;
                    lstInfoOne.Add(modelFour);
                }
                else
                {
                    modelFive = new AlphaPrintEntity();
                    modelFive.isCaiNiaoTool = isCaiNiaoTool;
                    modelFive.OrderList = lstOrders;
                    modelFive.IsSplit = isSplit;
                    modelFive.isPrintDic = isPrintDic;
                    modelFive.Info = alphaInfo;
                    modelFive.DicAccount = dicInfo;
                    lstInfoOne.Add(modelFive);
                }
            }
            // One handle and one background thread serve the whole lstInfoOne list; the worker
            // handles its entities one after another and sets the handle when it is done.
            if (isSplit)
            {
                //拆分，一个订单一个线程，设置唯一的等待时间
                if (lstInfoOne.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AlphaPrintEntity>> dicPrintInfoOne = new Dictionary<EventWaitHandle, IList<AlphaPrintEntity>>();
                    ManualResetEvent currentEventOne = new ManualResetEvent(false);
                    _waits.Add(currentEventOne);
                    dicPrintInfoOne.Add(currentEventOne, lstInfoOne);
                    // IsBackground lets the process exit while the worker still runs; the thread
                    // entry is the object overload of JdAlphaPrint, which receives the single-pair
                    // dictionary.
                    Thread tOne = new Thread(JdAlphaPrint) { IsBackground = true };
                    tOne.Start(dicPrintInfoOne);
                }
            }
            else
            {
                // Each non-empty list gets its own event, its own single-pair dictionary and its
                // own background thread, set up the same way as in the split case.
                if (lstInfoOne.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AlphaPrintEntity>> dicPrintInfoOne = new Dictionary<EventWaitHandle, IList<AlphaPrintEntity>>();
                    ManualResetEvent currentEventOne = new ManualResetEvent(false);
                    _waits.Add(currentEventOne);
                    dicPrintInfoOne.Add(currentEventOne, lstInfoOne);
                    Thread tOne = new Thread(JdAlphaPrint) { IsBackground = true };
                    tOne.Start(dicPrintInfoOne);
                }
                // The same setup repeats for lstInfoTwo through lstInfoFive; each block runs only
                // when its list has entries.
                if (lstInfoTwo.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AlphaPrintEntity>> dicPrintInfoTwo = new Dictionary<EventWaitHandle, IList<AlphaPrintEntity>>();
                    ManualResetEvent currentEventTwo = new ManualResetEvent(false);
                    _waits.Add(currentEventTwo);
                    dicPrintInfoTwo.Add(currentEventTwo, lstInfoTwo);
                    Thread tTwo = new Thread(JdAlphaPrint) { IsBackground = true };
                    tTwo.Start(dicPrintInfoTwo);
                }
                if (lstInfoThree.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AlphaPrintEntity>> dicPrintInfoThree = new Dictionary<EventWaitHandle, IList<AlphaPrintEntity>>();
                    ManualResetEvent currentEventThree = new ManualResetEvent(false);
                    _waits.Add(currentEventThree);
                    dicPrintInfoThree.Add(currentEventThree, lstInfoThree);
                    Thread tThree = new Thread(JdAlphaPrint) { IsBackground = true };
                    tThree.Start(dicPrintInfoThree);
                }
                if (lstInfoFour.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AlphaPrintEntity>> dicPrintInfoFour = new Dictionary<EventWaitHandle, IList<AlphaPrintEntity>>();
                    ManualResetEvent currentEventFour = new ManualResetEvent(false);
                    _waits.Add(currentEventFour);
                    dicPrintInfoFour.Add(currentEventFour, lstInfoFour);
                    Thread tFour = new Thread(JdAlphaPrint) { IsBackground = true };
                    tFour.Start(dicPrintInfoFour);
                }
                if (lstInfoFive.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<AlphaPrintEntity>> dicPrintInfoFive = new Dictionary<EventWaitHandle, IList<AlphaPrintEntity>>();
                    ManualResetEvent currentEventFive = new ManualResetEvent(false);
                    _waits.Add(currentEventFive);
                    dicPrintInfoFive.Add(currentEventFive, lstInfoFive);
                    Thread tFive = new Thread(JdAlphaPrint) { IsBackground = true };
                    tFive.Start(dicPrintInfoFive);
                }
            }

            #endregion ---END
            // The handles are passed on only when at least one worker was started; each worker
            // sets its handle before it ends.
            if (_waits.Count > 0)
            {
                PrintCommonPresenter.WaitAllThreadListClose(_waits);
            }
            // The empty string is the result handed back to ExcuteUseProgessBar.
            return "";
        }

        /// <summary>
        /// 获取京东无界电子面单号[多线程]
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public void JdAlphaPrint(object item)
        {
            // Thread entry. It reads IsSplit and isPrintDic from the first entity of each pair and
            // forwards the whole item to the three-argument overload; a null or empty entity list
            // forwards isSplit false and no print dictionary.
            Dictionary<EventWaitHandle, IList<AlphaPrintEntity>> tagForface = item as Dictionary<EventWaitHandle, IList<AlphaPrintEntity>>;
            if (!(item is Dictionary<EventWaitHandle, IList<AlphaPrintEntity>>))
            {
                JdAlphaPrint(item, false, null);
            }
            foreach (KeyValuePair<EventWaitHandle, IList<AlphaPrintEntity>> pairItems in tagForface)
            {
                IList<AlphaPrintEntity> listPrintEntities = pairItems.Value;
                if (listPrintEntities != null && listPrintEntities.Count > 0)
                {
                    // The original item, not just this pair, is forwarded. The callee ends the
                    // thread after its first pair, and a dictionary built by the params overload
                    // holds one pair, so it is processed once.
                    JdAlphaPrint(item, listPrintEntities[0].IsSplit, listPrintEntities[0].isPrintDic);
                }
                else
                {
                    JdAlphaPrint(item, false, null);
                }
            }
        }

        /// <summary>
        /// Replaces the counter with a new empty dictionary; code still holding the old instance
        /// keeps using the old one.
        /// </summary>
        public void reSetordercodeAndNumDic()
        {
            ordercodeAndNumDic = new Dictionary<string, int>();
        }

        /// <summary>
        /// 获取京东无界电子面单号[多线程]
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public void JdAlphaPrint(object item, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            // A split run starts with an empty per-order counter.
            if(isSplit)
            {
                reSetordercodeAndNumDic();
            }

            // The item must be the single-pair dictionary built by the params overload; each pair
            // is one worker's share of batches and one wait handle.
            Dictionary<EventWaitHandle, IList<AlphaPrintEntity>> tagForface = item as Dictionary<EventWaitHandle, IList<AlphaPrintEntity>>;
            foreach (KeyValuePair<EventWaitHandle, IList<AlphaPrintEntity>> pairItems in tagForface)
            {
                int shopId = 0;
                string bigShotError = string.Empty;
                string error = string.Empty;
                string waybillcode = string.Empty;
                // providerCode starts empty for each pair, so the template lookup in the jdtool
                // branch runs only for the first entity of the pair and later entities reuse the
                // code.
                string providerCode = string.Empty;//快递编码                                 
                IList<Bill_orders> printList = new List<Bill_orders>();                
                Bill_orders order = new Bill_orders();
                AlphaDeliveryDetail delivery = new AlphaDeliveryDetail();
                AlphaReceiverDetail receiver = new AlphaReceiverDetail();
                AlphaAccountInfo alphaInfo = new AlphaAccountInfo();
                List<string> storeBranchViewMsgList = new List<string>();
                // The setting is read on the worker thread for each pair; the same "true" test as
                // in the entry method decides which account source is used below.
                string isMultiStore = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");//是否启用多店铺
                IList<AlphaPrintEntity> lstInfo = pairItems.Value;
                string pddTool = string.Empty;
                // pddTool selects what follows the waybill request: the value "jdtool" uses
                // GetTemplate and GetPullData, and any other value uses the routing query. Split
                // runs read the pddTool setting, non-split runs read jdTool only when _sysId is 9,
                // and otherwise the value stays empty.
                if(isSplit)
                {
                    pddTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                }
                else if(this._sysId == 9)
                {
                    pddTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "jdTool", "jdToolValue", "");
                }
                // Entities of one pair run in sequence on this thread and share pddTool and
                // providerCode.
                foreach (AlphaPrintEntity info in lstInfo)
                {
                    // ordercodes joins the batch's order codes with commas, e.g. orders A1 and A2
                    // give "A1,A2"; non-split requests send it as the order code.
                    string ordercodes = string.Empty;
                    printList = info.OrderList;
                    // The first order of a batch stands for the whole batch. With an empty list,
                    // order keeps the value from the previous entity, or the blank one created
                    // above.
                    if(printList.Count>0)
                    {
                        order = printList[0];
                    }
                    foreach (Bill_orders o in printList)
                    {
                        ordercodes += o.Ordercode + ",";
                    }
                    if (!string.IsNullOrEmpty(ordercodes))
                    {
                        ordercodes = ordercodes.Trim(',');
                    }
                    // Sender and receiver details and the shop choice all come from the batch's
                    // first order.
                    if (order != null)
                    {
                        delivery = JdAlphaDeleveryGet(order, false);
                        receiver = JdAlphaReceiverGet(order);
                        // In multi-store mode the shop id comes from the SetWJMultiShop setting
                        // keyed by the order's shop and is also the key into DicAccount. Otherwise
                        // a non-empty WJChoiceShop setting replaces the order's own shop.
                        if (isMultiStore == "true" && this._sysId != 0)
                        {
                            shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetWJMultiShop", order.Shopid.ToString(), ""));//多线程情况下，每次都是根据当前的首推店铺ID来选择对应设置的信息
                        }
                        else
                        {
                            string shopIdVALUE = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
                            if (string.IsNullOrEmpty(shopIdVALUE))//没设置使用主单店铺id
                            {
                                shopId = order.Shopid;
                            }
                            else//取设定的店铺id
                            {
                                shopId = ToolServer.ShopData.GetShopById(DataConvert.ToInt(shopIdVALUE)).Id;
                            }
                        }

                        // The old Logisticsno is kept before it is overwritten, so the split
                        // bookkeeping can record old and new numbers together.
                        waybillcode = order.Logisticsno;
                    }
                    // The shop id must be a key in DicAccount; AlphaCheck builds its keys from the
                    // same SetWJMultiShop setting.
                    if (isMultiStore == "true" && this._sysId != 0)
                    {
                        alphaInfo = info.DicAccount[shopId];
                    }
                    else
                    {
                        alphaInfo = info.Info;
                    }

                    //是否已打印
                    if (order.IsPackage == 0 | isSplit)//云打印进程发现已有京东物流单号的订单会跳过
                    {
                        //获得无界电子面单物流单号
                        if (isSplit)
                        {
                            // Split orders request a new waybill here whatever their IsPackage
                            // value, while non-split orders reach this point only when IsPackage
                            // is 0. The split request uses order.SplitOrderCode and flags the
                            // order in isPrintDic.
                            storeBranchViewMsgList = JdAlphaSplitWayBillReceive(order, shopId, alphaInfo, delivery, receiver, isPrintDic, ordercodeAndNumDic, ref error);
                        }
                        else
                        {
                            // Non-split requests send the joined order codes, so one waybill
                            // covers the whole batch.
                            storeBranchViewMsgList = JdAlphaWayBillReceive(order, shopId, alphaInfo, delivery, receiver, ordercodes, ref error);
                        }
                        // A null or empty list means no waybill; error then holds the reason, and
                        // it is stored on the first order below.
                        if (storeBranchViewMsgList != null && storeBranchViewMsgList.Count > 0)
                        {
                            bool waybillDataOk = true;
                            // Only storeBranchViewMsgList[0] is used, matching the waybillCount of
                            // 1 in the request.
                            if(pddTool != "jdtool")
                            {
                                // The routing query uses the account's providerId and the resolved
                                // shop id; bigShotError receives the service message when the
                                // status is 1 or -1.
                                BigShotDTO dto = VendorBigshotQuery(storeBranchViewMsgList[0], alphaInfo.providerId, shopId, ref bigShotError);//得到CodeMsg信息(大头笔)
                                // VendorBigshotQuery returns an empty DTO instead of null when the
                                // lookup fails, so an empty WaybillCode is what marks a failed
                                // lookup here.
                                if (dto != null && !string.IsNullOrEmpty(dto.WaybillCode))
                                {
                                    foreach (Bill_orders orderItem in printList)
                                    {
                                        // Every order of the batch gets the same waybill number
                                        // and routing fields, because they ship in one package.
                                        orderItem.Logisticsno = dto.WaybillCode;//更改商家物流单号
                                        // When isSF is set the short address is branch name and
                                        // branch code; otherwise it is big-shot name, second
                                        // section code and third section code, joined by spaces.
                                        if (alphaInfo.isSF)
                                        {
                                            orderItem.ShortAddress = dto.BranchName + " " + dto.BranchCode;
                                        }
                                        else
                                        {
                                            orderItem.ShortAddress = dto.BigShotName + " " + dto.SecondSectionCode + " " + dto.ThirdSectionCode;
                                        }
                                        //订单对象，集货仓编号
                                        orderItem.PackageCenterName = dto.GatherCenterName;
                                        orderItem.PackageCenterCode = dto.GatherCenterCode;
                                        // KcSaleCheckCode holds the gather-center code and name as
                                        // "code,name".
                                        orderItem.KcSaleCheckCode = dto.GatherCenterCode + "," + dto.GatherCenterName;//集货仓的代码和名称
                                        orderItem.StartStation = dto.FromBranchName;
                                        orderItem.originalCrossCodeAndTabletrolleyCode = dto.FromCrossCode + dto.FromTabletrolleyCode;//始发
                                        orderItem.EndStation = dto.ToBranchName;
                                        orderItem.destinationCrossCodeAndTabletrolleyCode = dto.ToCrossCode + dto.ToTabletrolleyCode;//到达
                                        orderItem.SiteName = dto.BranchName;//网点
                                        orderItem.Road = dto.Road;//路由
                                        orderItem.OrderSign = dto.OrderSign;//订单标识
                                        orderItem.JdLogisticsNo = dto.PackageNo;//京东物流单号
                                    }
                                }
                                else
                                {
                                    // On a failed lookup the orders keep their previous
                                    // Logisticsno, and the message is copied to them only if the
                                    // service returned one.
                                    if (!string.IsNullOrEmpty(bigShotError))
                                    {
                                        foreach (Bill_orders orderItem in printList)
                                        {
                                            orderItem.ErrorMsg = bigShotError;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The company id is converted to a provider code, and the shipping
                                // template is looked up by print template name, falling back to
                                // the company id. GetTemplate then stores the template URL; its
                                // returned error text is not checked here.
                                if(string.IsNullOrEmpty(providerCode))
                                {
                                    providerCode = Jalrero.OrderCommon.Common.DbEntity.Enum.LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
                                    providerCode = JdAlphaProviderGetter.ConvertCode(providerCode);
                                    Sys_shipTemplate template = _dao.GetTemplateByName(order.Logisticsprinttmpname);
                                    if (template == null)
                                    {
                                        template = _dao.GetTemplateById(order.Logisticscompanyid);
                                    }
                                    GetTemplate(providerCode, order.Shopid, template);
                                }
                                
                                string encryptedData = string.Empty;
                                // Encrypted print data is requested with the order's shop as the
                                // merchant-code key and the resolved shop id for the call itself.
                                waybillDataOk = GetPullData(providerCode, order.Shopid, shopId, storeBranchViewMsgList[0], ref encryptedData);
                                string orderCodeStr = string.Empty;
                                foreach(var o in printList)
                                {
                                    // On failure every order of the batch gets an error message
                                    // and keeps its old Logisticsno; on success they all get the
                                    // new waybill number and the same encrypted data.
                                    if(!waybillDataOk)
                                    {
                                        orderCodeStr += o.Ordercode + ",";
                                        o.ErrorMsg = o.Ordercode + "获取密文失败";
                                    }
                                    else
                                    {
                                        o.Logisticsno = storeBranchViewMsgList[0];//更改商家物流单号
                                        o.EncryptedData = encryptedData;
                                    }
                                }
                                // Failed order codes are logged together with the waybill number
                                // that was issued.
                                if(!waybillDataOk)
                                {
                                    Log.WriteLog("以下订单：" + orderCodeStr.Trim(',') + "获取密文失败，运单号为：" + storeBranchViewMsgList[0]);
                                }
                            }

                            // Persistence happens only when routing or encrypted data succeeded.
                            // When the routing lookup only failed, waybillDataOk stays true.
                            if (waybillDataOk)
                            {
                                // The whole batch is written with _sysId as the system id, and the
                                // count record is saved once per batch, for its first order.
                                _service.UpdateOrderLogisticNo(_sysId, printList);//更新物流单号
                                PrintCommonPresenter.SaveWaybillCountRecord(order, _sysId, "京东Alpha接口", 1);

                                // Split runs also keep each order's list of issued numbers in the
                                // LogisticsNoCounts record fetched with code 9.
                                if (isSplit)
                                {
                                    
                                    Bill_LogisticsNoCounts logistics = _service.GetLogisticsNoCount(order.Ordercode, 9);
                                    if (logistics != null)
                                    {
                                        // IndexOf is a substring test, so a number already
                                        // contained in the list is not added again; e.g. "W1" plus
                                        // a new "W2" gives "W1,W2".
                                        if (logistics.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                                        {
                                            logistics.LogisticsNo = logistics.LogisticsNo + "," + order.Logisticsno;
                                        }
                                    }
                                    else
                                    {
                                        // A new record lists the previous number first, when there
                                        // was one, e.g. previous W1 and new W2 give "W1,W2". A
                                        // fresh record has no LogisticsNo yet, so the inner check
                                        // always passes, and ShopName is set from the order and
                                        // then replaced by "无界".
                                        logistics = new Bill_LogisticsNoCounts();
                                        logistics.ShopId = order.Shopid;
                                        logistics.ShopName = order.SellShopName;
                                        logistics.OrderCode = order.Ordercode;
                                        logistics.ShopName = "无界";
                                        if (!string.IsNullOrEmpty(waybillcode))
                                        {
                                            if (logistics.LogisticsNo == null || logistics.LogisticsNo.IndexOf(waybillcode) < 0)
                                            {
                                                logistics.LogisticsNo = waybillcode + "," + order.Logisticsno;
                                            }
                                        }
                                        else
                                        {
                                            logistics.LogisticsNo = order.Logisticsno;
                                        }
                                        logistics.Modifytime = DateTime.Now;
                                    }
                                    _service.InsertOrUpdateLogisticNoCount(logistics, _sysId);
                                }
                            }
                        }
                        else
                        {
                            // Only the batch's first order carries the request error.
                            order.ErrorMsg = error;
                        }

                    }
                }
                // Setting the handle marks this worker as finished for the list passed to
                // WaitAllThreadListClose. The thread then ends through Abort, so no further pair
                // and no code in the calling overload runs afterwards.
                pairItems.Key.Set();
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取京东无界电子面单号[京东账号校验，账号信息获取]
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public AlphaAccountInfo AlphaCheck(Bill_orders order)
        {
            // Builds the single-store account from settings keyed by the order's logistics company
            // id; e.g. company 12 reads keys such as "12_PackageCode" and "12_MonthAccount".
            // operationType, derived from the provider code, decides which settings are required,
            // and missing ones open the settings dialog and are read again. It returns null only
            // when the operationType 2 stock check fails.
            int logisticsCompanyId = 0;
            int shopId = 0;
            int stock = 0;
            bool isSFCompany = false;//是否顺丰快递
            string payType = string.Empty;//付款方式
            string productType = string.Empty;//产品类型
            string freightType = string.Empty;
            string orderCode = string.Empty;//订单编码
            string branchCode = string.Empty;
            string vendorCode = string.Empty;
            string vendorName = string.Empty;
            string settlementCode = string.Empty;//标识账号类型（京东月结账号CODE，客户订单号）
            IList<Bill_orders> printList = new List<Bill_orders>();            
            Sys_shop shop = new Sys_shop();
            // A null order leaves the company and shop ids at 0 and shop as a blank Sys_shop.
            if (order != null)
            {
                logisticsCompanyId = order.Logisticscompanyid;
                shopId = order.Shopid;
                shop = ToolServer.ShopData.GetShopById(shopId);
                if (order.Logisticsprinttmpname.Contains("顺丰"))
                {
                    isSFCompany = true;
                }
            }
            string providerCode = JdAlphaProviderGetter.ConvertCode(Jalrero.OrderCommon.DzmdInfo.Common.Enum.LogisticsCompanyGetter.GetLogisticsCompany(logisticsCompanyId));
            int providerId = JdAlphaProviderGetter.GetProviderId(providerCode);//获取配送商物流公司编码
            int operationType = JdAlphaProviderGetter.GetOperationType(providerCode);//操作类型
            // Pay and product types are read only when the template name contains 顺丰; otherwise
            // they stay empty unless the operationType 1 dialog path reads them again.
            if(isSFCompany)
            {
                payType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_PayType", "");
                productType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_ProductType", "");
            }
            
            // The branch code comes from the _CountCode setting for operationType 1 and from
            // _PackageCode otherwise.
            if (operationType == 1)
            {
                branchCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_CountCode", "");//始发营业部
            }
            else
            {
                branchCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_PackageCode", "");//始发营业部
            }
            // When WJChoiceShop is set, that shop replaces the order's shop for vendor code and
            // name; vendorCode is the shop's UserId as text.
            string value = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
            if(string.IsNullOrEmpty(value))
            {
                vendorCode = shop == null ? string.Empty : shop.UserId.ToString();//商家编码，必须为纯数字（对应无界账号）
            }
            else
            {
                shop = ToolServer.ShopData.GetShopById(DataConvert.ToInt(value));
                vendorCode = shop.UserId.ToString();//商家编码，必须为纯数字（对应无界账号）
            }          
            vendorName = shop == null ? string.Empty : shop.Username;//商家名称
            //月结账号设置            
            settlementCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_MonthAccount", "");
            // value1, the _CountCode setting, is what ends up in info.settlementCode; the
            // _MonthAccount value only decides whether the operationType 1 dialog opens.
            string value1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_CountCode", "");
            if(operationType == 2)
            {
                // For operationType 2 an empty branch code opens the dialog and is read again.
                if (string.IsNullOrEmpty(branchCode))//判断是否有效。无效继续获取； 有效，检查商家对应配送商的揽件网点是否有库存量
                {
                    SetAlphaInfoPresenter.Start(logisticsCompanyId);//弹出页面让用户设置商家账号信息
                    branchCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_PackageCode", "");//始发营业部
                }
                // The stock check must succeed with a positive amount; otherwise a message box is
                // shown and null is returned.
                if (!CheckVendorStock(providerCode, vendorCode, branchCode, logisticsCompanyId, shop.Id, ref stock) || stock <= 0)//无效或者验证库存量无效
                {
                    MessageBox.Show("未申请开通此快递或单号剩余库存量为0，请检查！");
                    return null;
                }
            }
            else if(operationType == 1)
            {
                // For operationType 1, a missing count code or monthly account opens the dialog
                // and all four settings are read again, with no stock check. Other operationType
                // values are not checked at all.
                if (string.IsNullOrEmpty(value1) || string.IsNullOrEmpty(settlementCode))
                {
                    SetAlphaInfoPresenter.Start(logisticsCompanyId);//弹出页面让用户设置商家账号信息
                    settlementCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_MonthAccount", "");
                    value1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_CountCode", "");//始发营业部
                    payType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_PayType", "");
                    productType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", logisticsCompanyId + "_ProductType", "");
                }
            }
            
            // The returned info carries provider, branch, vendor and payment settings; orderCode
            // is left for callers such as JdAlphaNewWaybillGet to fill.
            AlphaAccountInfo info = new AlphaAccountInfo();
            info.providerId = providerId;
            info.providerCode = providerCode;
            info.branchCode = branchCode;
            info.vendorCode = vendorCode;
            info.vendorName = vendorName;
            info.settlementCode = value1;
            info.expressPayMethod = payType;
            info.expressType = productType;
            info.isSF = isSFCompany;
            return info;
        }

        /// <summary>
        /// 获取京东无界电子面单号[京东账号验证]
        /// </summary>
        /// <param name="shopIds"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public Dictionary<int, AlphaAccountInfo> AlphaCheck(IList<int> shopIds, Bill_orders order)
        {
            // Multi-store variant that maps shop id to account, using settings keyed by shop id
            // and company id; e.g. shop 5 and company 12 read "5_12_PackageCode". It returns null
            // only when a stock check fails. Shops that can't be found are logged and skipped, so
            // the dictionary may be empty.
            int logisticsCompanyId = 0;
            int shopId = 0;
            int stock = 0;
            bool isSFCompany = false;//是否顺丰快递
            string payType = string.Empty;//付款方式
            string productType = string.Empty;//产品类型
            string freightType = string.Empty;
            string orderCode = string.Empty;//订单编码
            string branchCode = string.Empty;
            string vendorCode = string.Empty;
            string vendorName = string.Empty;
            string settlementCode = string.Empty;//标识账号类型（京东月结账号CODE，客户订单号）
            IList<Bill_orders> printList = new List<Bill_orders>();
            Sys_shop shop = new Sys_shop();
            if (order != null)
            {
                logisticsCompanyId = order.Logisticscompanyid;
                shopId = order.Shopid;
                shop = ToolServer.ShopData.GetShopById(shopId);
                if (order.Logisticsprinttmpname.Contains("顺丰"))
                {
                    isSFCompany = true;
                }
            }
            string providerCode = JdAlphaProviderGetter.ConvertCode(Jalrero.OrderCommon.DzmdInfo.Common.Enum.LogisticsCompanyGetter.GetLogisticsCompany(logisticsCompanyId));
            int providerId = JdAlphaProviderGetter.GetProviderId(providerCode);//获取配送商物流公司编码
            int operationType = JdAlphaProviderGetter.GetOperationType(providerCode);//操作类型
            // Provider code, provider id and operationType are the same for every entry because
            // they depend only on the order's company.
            Dictionary<int, AlphaAccountInfo> dic = new Dictionary<int, AlphaAccountInfo>();
            
            foreach(int id in shopIds)//多店铺，获取每个店铺信息
            {
                // The key sId is read from the SetWJMultiShop setting for the passed order's shop;
                // the ContainsKey guard builds each key at most once.
                int sId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetWJMultiShop", order.Shopid.ToString(), ""));//多线程情况下，每次都是根据当前的首推店铺ID来选择对应设置的信息
                if (!dic.ContainsKey(sId))
                {
                    if (isSFCompany)
                    {          
                        payType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", sId + "_" + logisticsCompanyId + "_PayType", "");
                        productType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", sId + "_" + logisticsCompanyId + "_ProductType", "");
                    }
                    // Unlike the single-store overload, the branch code here is always read from
                    // _PackageCode.
                    branchCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", sId + "_" + logisticsCompanyId + "_PackageCode", "");//始发营业部

                    // The account's vendor code and name come from the sId shop, not from the
                    // order's shop.
                    shop = ToolServer.ShopData.GetShopById(sId);
                    if(shop == null)
                    {
                        Log.WriteLog("店铺为空");
                        continue;
                    }
                    vendorCode = shop.UserId.ToString();//商家编码，必须为纯数字（对应无界账号）
                    vendorName = shop == null ? string.Empty : shop.Username;//商家名称
                    //月结账号设置
                    settlementCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", sId + "_" + logisticsCompanyId + "_MonthAccount", "");
                    string value1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", sId + "_" + logisticsCompanyId + "_CountCode", "");
                    // operationType 2 and 1 follow the same rules as the single-store overload,
                    // but the dialog is the per-shop ShowMultiView.
                    if (operationType == 2)
                    {
                        if (string.IsNullOrEmpty(branchCode))//判断是否有效。无效继续获取； 有效，检查商家对应配送商的揽件网点是否有库存量
                        {
                            SetAlphaInfoPresenter.ShowMultiView(sId, logisticsCompanyId);//弹出页面让用户设置商家账号信息
                            branchCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", sId + "_" + logisticsCompanyId + "_PackageCode", "");//始发营业部
                        }
                        // One failing shop ends the whole check with a message box and null, even
                        // when other shops have passed.
                        if (!CheckVendorStock(providerCode, vendorCode, branchCode, logisticsCompanyId, shop.Id, ref stock) || stock <= 0)//无效或者验证库存量无效
                        {
                            MessageBox.Show("多店铺设置中有未申请开通此快递的店铺或单号剩余库存量为0的店铺，请检查！");
                            return null;
                        }
                    }
                    else if(operationType == 1)
                    {
                        if (string.IsNullOrEmpty(value1) || string.IsNullOrEmpty(settlementCode))
                        {
                            SetAlphaInfoPresenter.ShowMultiView(sId, logisticsCompanyId);//弹出页面让用户设置商家账号信息
                            settlementCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", sId + "_" + logisticsCompanyId + "_MonthAccount", "");
                            value1 = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", sId + "_" + logisticsCompanyId + "_CountCode", "");//始发营业部
                            payType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", sId + "_" + logisticsCompanyId + "_PayType", "");
                            productType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDAlpha", sId + "_" + logisticsCompanyId + "_ProductType", "");
                        }
                    }
                    AlphaAccountInfo info = new AlphaAccountInfo();
                    info.providerId = providerId;
                    info.providerCode = providerCode;
                    info.branchCode = branchCode;
                    info.vendorCode = vendorCode;
                    info.vendorName = vendorName;
                    // As in the single-store overload, settlementCode is filled from the
                    // _CountCode setting.
                    info.settlementCode = value1;
                    info.expressPayMethod = payType;
                    info.expressType = productType;
                    info.isSF = isSFCompany;
                    dic.Add(sId, info);
                }

            }
            return dic;
        }

        /// <summary>
        /// 获取京东无界电子面单物流单号
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public List<string> JdAlphaWayBillReceive(Bill_orders order, int shopId, AlphaAccountInfo dto, AlphaDeliveryDetail delivery, AlphaReceiverDetail receiver, string orderCode, ref string errorMsg)
        {
            // Requests one waybill for a batch. orderCode, which holds the joined order codes or
            // the reissue code, becomes the platform and vendor order code, the JSON body is built
            // by hand, and the response's waybill list is returned. On failure the list is empty
            // or null, and errorMsg names the first order and the reason.
            Sys_shop shopTemp = ToolServer.ShopData.GetShopById(order.Shopid);
            int sysid = 0;
            if (shopTemp != null)
            {
                sysid = shopTemp.Sysid;
            }
            decimal payment = 0;//订单金额
            // shouldPayMoney is 0 for the listed pay types, for orders without a shop, for sysid
            // 50 unless Payacounttype is "0", and for sysid 59; otherwise it is the order payment,
            // e.g. another pay type with Payment 58.5 sends 58.5. && binds tighter than ||, so the
            // sysid 59 test stands on its own.
            if (order.Payacounttype == "在线支付" || order.Payacounttype == "公司转账" || order.Payacounttype == "公司转帐" || order.Shopid <= 0 || (sysid == 50 && order.Payacounttype != "0" || sysid == 59))
            {
                payment = 0;
            }
            else
            {
                payment = order.Payment;
            }
            List<string> lstResult = new List<string>();
            // platformOrderNo is taken before the MD5 step below, so it keeps the plain codes even
            // when vendorOrderCode is hashed.
            string platformOrderNo = orderCode;
            string mobile = receiver.mobile;
            string phone = receiver.phone;
            string pddTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "jdTool", "jdToolValue", "");
            // With the jdTool setting "jdtool" and desensitized numbers on the order, those
            // numbers replace the receiver's phone and mobile, and a batch without a comma,
            // meaning one order, sends its own Ordercode as the platform order number.
            if (pddTool == "jdtool")
            {
                if (!string.IsNullOrEmpty(order.DesenMobile) || !string.IsNullOrEmpty(order.DesenTelephone))
                {
                    //降级返回订单
                    mobile = order.DesenMobile;
                    phone = order.DesenTelephone;//实现联系人，然后使用这里手机号和座机返回联系方式
                    if (!orderCode.Contains(","))//这个变量数订单号不一定大于32，一个订单号对应打印20次以上的订单亦会产生问题；vendorCode是商家代码，不用设置
                    {
                        platformOrderNo = order.Ordercode;//降级返回订单
                    }
                }
            }
            // Codes longer than 32 characters are replaced by their ToMD5 value, which happens for
            // example when a batch joins many order codes; shorter codes are sent as they are.
            if(orderCode.Length>32)//打印几次订单后该值会大于32位，需要MD5
            {
                orderCode = orderCode.ToMD5();
            }
            // String values pass through JsonConvert.ToString, which quotes and escapes them,
            // while ids, weight and money are inserted raw. The address ids built by
            // JdAlphaDeleveryGet and JdAlphaReceiverGet are "0", and waybillCount is 1.
            string content = "{\"waybillType\":1,\"waybillCount\":1,\"providerCode\":" + JsonConvert.ToString(dto.providerCode) + ",\"branchCode\":" + JsonConvert.ToString(dto.branchCode) +
                 ",\"settlementCode\":" + JsonConvert.ToString(dto.settlementCode) + ",\"salePlatform\":\"0010001\",\"platformOrderNo\":" + JsonConvert.ToString(platformOrderNo) +
                 ",\"vendorCode\":" + JsonConvert.ToString(dto.vendorCode) + ",\"vendorName\":" + JsonConvert.ToString(dto.vendorName) + ",\"vendorOrderCode\":" + JsonConvert.ToString(orderCode) +
                 ",\"fromAddress\":{\"provinceId\":" + delivery.provinceId + ",\"provinceName\":" + JsonConvert.ToString(delivery.provinceName) +
                 ",\"cityId\":" + delivery.cityId + ",\"cityName\":" + JsonConvert.ToString(delivery.cityName) + ",\"countryId\":" + delivery.countryId +
                 ",\"countryName\":" + JsonConvert.ToString(delivery.countryName) + ",\"address\":" + JsonConvert.ToString(delivery.address) + ",\"contact\":" + JsonConvert.ToString(delivery.contact) +
                 ",\"phone\":" + JsonConvert.ToString(delivery.phone) + ",\"mobile\":" + JsonConvert.ToString(delivery.mobile) + "},\"toAddress\":{\"provinceId\":" + receiver.provinceId +
                 ",\"provinceName\":" + JsonConvert.ToString(receiver.provinceName) + ",\"cityId\":" + receiver.cityId + ",\"cityName\":" + JsonConvert.ToString(receiver.cityName) + ",\"countryId\":" +
                 receiver.countryId + ",\"countryName\":" + JsonConvert.ToString(receiver.countryName) + ",\"address\":" + JsonConvert.ToString(receiver.address) + ",\"contact\":" + JsonConvert.ToString(receiver.contact) +
                 ",\"phone\":" + JsonConvert.ToString(phone) + ",\"mobile\":" + JsonConvert.ToString(mobile) + "},\"weight\":0," +
                 "\"volume\":0,\"promiseTimeType\":0,\"payType\":0,\"goodsMoney\":" + order.Payment.ToString() + ",\"shouldPayMoney\":" + payment.ToString() +
                 ",\"needGuarantee\":false,\"guaranteeMoney\":0.0,\"receiveTimeType\":0,\"expressPayMethod\":" + JsonConvert.ToString(dto.expressPayMethod) + ",\"expressType\":" + JsonConvert.ToString(dto.expressType) + "}";

            WaybillReceiveRequest request = new WaybillReceiveRequest();
            request.Content = content;
            Log.WriteLog("获取京东平台电子面单号，请求参数为："+ content);
            // The call is made for whichever shop id the caller passes; the two callers resolve it
            // differently.
            WaybillReceiveResponse response = ToolServer.JD.Alpha.WaybillReceive(request, shopId);
            if (response != null)
            {
                // Success is detected by the body containing the text "data", not by parsing it; a
                // null WaybillCodeList then counts as failure and the response's ErrMsg becomes
                // the reason.
                if (response.Body.Contains("data"))
                {
                    lstResult = response.WaybillCodeList;
                    if (lstResult == null)
                    {
                        Log.WriteLog("调用接单接口失败，返回结果：" + response.Body);
                        errorMsg = "订单编号为：" + order.Ordercode + "的订单获取无界电子面单失败，原因：" + response.ErrMsg;
                    }
                    else
                    {
                        Log.WriteLog("获取京东平台电子面单号,返回结果为：" + response.Body);
                    }
                }
                else
                {
                    // Other bodies are parsed as JSON, and statusMessage, when present, becomes
                    // the reason; the returned list stays empty.
                    JObject jObj = (JObject)JsonConvert.DeserializeObject(response.Body);
                    if (jObj != null)
                    {
                        JValue msg = (JValue)jObj["statusMessage"];
                        if (msg != null)
                        {
                            errorMsg = DataConvert.ToString(msg.Value);
                        }
                    }
                    Log.WriteLog("获取京东平台电子面单号错误，原因：" + errorMsg);
                    errorMsg = "订单编号为：" + order.Ordercode + "的订单获取无界电子面单失败，原因：" + errorMsg;
                }
            }
            else
            {
                // A null response gives an empty list and a fixed no-response message.
                errorMsg = "订单编号为：" + order.Ordercode + "的订单获取无界电子面单失败，原因：接口无返回";
            }
            return lstResult;
        }

        /// <summary>
        /// 获取京东无界电子面单物流单号(拆分的情况)
        /// </summary>
        /// <param name="order">订单信息</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        public List<string> JdAlphaSplitWayBillReceive(Bill_orders order, int shopId, AlphaAccountInfo dto, AlphaDeliveryDetail delivery, AlphaReceiverDetail receiver, Dictionary<string, bool> isPrintedDic, Dictionary<string, int> ordercodeAndNumDic, ref string errorMsg)
        {
            // Split variant for one order. It registers the order in the counter with 0, uses
            // SplitOrderCode as the order code, flags the order in isPrintedDic and returns the
            // waybill list. Unlike the batch variant, an empty or null list from a "data" body
            // leaves errorMsg unchanged, and a null response sets no message.
            if (order != null && !ordercodeAndNumDic.ContainsKey(order.Ordercode))
            {
                ordercodeAndNumDic.Add(order.Ordercode, 0);
            }
            List<string> lstResult = new List<string>();
            string content = string.Empty;
            decimal payment = 0;
            Sys_shop shopTemp = ToolServer.ShopData.GetShopById(order.Shopid);
            int sysid = 0;
            if (shopTemp != null)
            {
                sysid = shopTemp.Sysid;
            }
            // Same shouldPayMoney rule as the batch variant, except that there is no test on the
            // shop id.
            if (order.Payacounttype == "在线支付" || order.Payacounttype == "公司转账" || order.Payacounttype == "公司转帐" || (sysid == 50 && order.Payacounttype != "0" || sysid == 59))
            {
                payment = 0;
            }
            else
            {
                payment = order.Payment;
            }
            string platformOrderNo = order.SplitOrderCode;
            string mobile = receiver.mobile;
            string phone = receiver.phone;
            // Here the pddTool setting, not jdTool, enables the desensitized numbers, and the
            // platform order number then falls back to the plain Ordercode whatever the batch
            // size.
            string pddTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            if (pddTool == "jdtool")
            {
                if (!string.IsNullOrEmpty(order.DesenMobile) || !string.IsNullOrEmpty(order.DesenTelephone))
                {
                    mobile = order.DesenMobile;
                    phone = order.DesenTelephone;//实现联系人，然后使用这里手机号和座机返回联系方式
                    platformOrderNo = order.Ordercode;//降级返回订单
                }
            }
            // Hashing writes back into order.SplitOrderCode, so the order object keeps the hashed
            // code, while platformOrderNo was read before and stays unhashed.
            if(order.SplitOrderCode.Length > 32)//打印几次订单后该值会大于32位，需要MD5
            {
                order.SplitOrderCode = order.SplitOrderCode.ToMD5();
            }            
            content = "{\"waybillType\":1,\"waybillCount\":1,\"providerCode\":" + JsonConvert.ToString(dto.providerCode) + ",\"branchCode\":" + JsonConvert.ToString(dto.branchCode) +
                 ",\"settlementCode\":" + JsonConvert.ToString(dto.settlementCode) + ",\"salePlatform\":\"0010001\",\"platformOrderNo\":" + JsonConvert.ToString(platformOrderNo) +
                 ",\"vendorCode\":" + JsonConvert.ToString(dto.vendorCode) + ",\"vendorName\":" + JsonConvert.ToString(dto.vendorName) + ",\"vendorOrderCode\":" + JsonConvert.ToString(order.SplitOrderCode) +
                 ",\"fromAddress\":{\"provinceId\":" + delivery.provinceId + ",\"provinceName\":" + JsonConvert.ToString(delivery.provinceName) +
                 ",\"cityId\":" + delivery.cityId + ",\"cityName\":" + JsonConvert.ToString(delivery.cityName) + ",\"countryId\":" + delivery.countryId +
                 ",\"countryName\":" + JsonConvert.ToString(delivery.countryName) + ",\"address\":" + JsonConvert.ToString(delivery.address) + ",\"contact\":" + JsonConvert.ToString(delivery.contact) +
                 ",\"phone\":" + JsonConvert.ToString(delivery.phone) + ",\"mobile\":" + JsonConvert.ToString(delivery.mobile) + "},\"toAddress\":{\"provinceId\":" + receiver.provinceId +
                 ",\"provinceName\":" + JsonConvert.ToString(receiver.provinceName) + ",\"cityId\":" + receiver.cityId + ",\"cityName\":" + JsonConvert.ToString(receiver.cityName) + ",\"countryId\":" +
                 receiver.countryId + ",\"countryName\":" + JsonConvert.ToString(receiver.countryName) + ",\"address\":" + JsonConvert.ToString(receiver.address) + ",\"contact\":" + JsonConvert.ToString(receiver.contact) +
                 ",\"phone\":" + JsonConvert.ToString(phone) + ",\"mobile\":" + JsonConvert.ToString(mobile) + "},\"weight\":0," +
                 "\"volume\":0,\"promiseTimeType\":0,\"payType\":0,\"goodsMoney\":" + order.Payment.ToString() + ",\"shouldPayMoney\":" + payment.ToString() +
                 ",\"needGuarantee\":false,\"guaranteeMoney\":0.0,\"receiveTimeType\":0,\"expressPayMethod\":" + JsonConvert.ToString(dto.expressPayMethod) + ",\"expressType\":" + JsonConvert.ToString(dto.expressType) + "}";

            // The order is flagged before the request is sent, whatever the outcome.
            isPrintedDic[order.Ordercode] = true;

            WaybillReceiveRequest request = new WaybillReceiveRequest();
            request.Content = content;
            Log.WriteLog("获取京东平台电子面单号，请求参数为：" + content);
            WaybillReceiveResponse response = ToolServer.JD.Alpha.WaybillReceive(request, shopId);
            if (response != null)
            {
                // An empty list from a "data" body is only logged as a failure; errorMsg is set
                // only for bodies without "data".
                if (response.Body.Contains("data"))
                {
                    lstResult = response.WaybillCodeList;
                    if (lstResult != null)
                    {
                        if (lstResult.Count <= 0)
                        {                            
                            Log.WriteLog("调用接单接口失败，返回结果：" + response.Body);
                        }
                        else
                        {
                            Log.WriteLog("获取京东平台电子面单号,返回结果为：" + response.Body);
                        }
                    }
                    else
                    {
                        Log.WriteLog("调用接单接口失败，返回结果：" + response.Body);                        
                    }
                }
                else
                {
                    // statusMessage, when present, becomes the reason, in the same way as in the
                    // batch variant.
                    JObject jObj = (JObject)JsonConvert.DeserializeObject(response.Body);
                    if (jObj != null)
                    {
                        JValue msg = (JValue)jObj["statusMessage"];
                        if (msg != null)
                        {
                            errorMsg = DataConvert.ToString(msg.Value);
                        }
                    }
                    Log.WriteLog("获取京东平台电子面单号错误，原因：" + errorMsg);
                    errorMsg = "订单编号为：" + order.Ordercode + "的订单获取无界电子面单失败，原因：" + errorMsg;
                }                
            }
            return lstResult;
        }

        /// <summary>
        /// Queries routing data for one waybill. It starts from a new empty BigShotDTO, so callers
        /// get that empty object, not null, when the response is null or the status is not 0;
        /// status 0 returns BigShotDTOList as it comes.
        /// </summary>
        public BigShotDTO VendorBigshotQuery(string waybillCode, int providerId, int shopId, ref string errorMsg)
        {
            BigShotDTO dto = new BigShotDTO();
            VendorBigshotQueryRequest request = new VendorBigshotQueryRequest();
            request.WaybillCode = waybillCode;
            request.ProviderId = providerId;
            VendorBigshotQueryResponse response = ToolServer.JD.Alpha.VendorBigshotQuery(request, shopId);//配置
            if (response != null)
            {
                Log.WriteLog("查询京东大头笔信息返回结果:" + response.Body);
                VendorBigshotQueryResponseChild result = response.ResultInfo;
                if (result != null)
                {
                    // Status 1 or -1 also fills errorMsg and logs it; other non-zero statuses
                    // leave errorMsg untouched.
                    if (result.StatusCode == 0)
                    {
                        //打印规则-拼接三段码内容
                        dto = result.BigShotDTOList;
                    }
                    else if (result.StatusCode == 1 || result.StatusCode == -1)
                    {
                        errorMsg = result.StatusMessage;
                        Log.WriteLog("大头笔信息查询失败，电子面单号：" + waybillCode + "；原因：" + result.StatusMessage);
                    }
                }
            }
            else
            {
                Log.WriteLog("查询大头笔信息数据失败!结果为空");
            }
            return dto;
        }

        /// <summary>
        /// 获取收件人详情
        /// </summary>
        /// <returns></returns>
        public AlphaReceiverDetail JdAlphaReceiverGet(Bill_orders order)
        {
            // Builds the receiver part of the request. Province, city and county names come either
            // from the space-separated Receiverdistrict text or from the district table, text goes
            // through PrintCommonPresenter.GetConvertStr, and every id stays "0".
            string provinceId = "0";
            string provinceName = string.Empty;
            string cityId = "0";
            string cityName = string.Empty;
            string countryId = "0";
            string countryName = string.Empty;
            string address = string.Empty;
            string contact = string.Empty;
            string phone = string.Empty;
            string mobile = string.Empty;
            //（1）消费者行政区划
            Sys_sysDistrict district = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            Sys_sysDistrict districtTemp = null;
            // The text is parsed when the order has no shop or when Receiverdistrict splits into
            // exactly three parts; e.g. "P C D" gives province P, city C and county D. The
            // two-part case below is reached only for orders without a shop.
            if (order.Shopid <= 0 || (!string.IsNullOrEmpty(order.Receiverdistrict) && order.Receiverdistrict.Split(' ').Length == 3))
            {
                if (order != null)
                {
                    string[] strArr = order.Receiverdistrict.Split(' ');
                    if (strArr.Length == 3)//省+地级市+区县
                    {
                        provinceName = this.PrintCommonPresenter.GetConvertStr(strArr[0]);//省
                        cityName = this.PrintCommonPresenter.GetConvertStr(strArr[1]);//市
                        countryName = this.PrintCommonPresenter.GetConvertStr(strArr[2]);//区或县                        
                    }
                    else if(strArr.Length == 2)
                    {
                        provinceName = this.PrintCommonPresenter.GetConvertStr(strArr[0]);//省
                        cityName = this.PrintCommonPresenter.GetConvertStr(strArr[1]);//市
                    }
                }
            }
            else
            {
                // Otherwise the district id is looked up. If its parent's Parentid is 0, the
                // district is a city under a province; otherwise it is a county, its Parent gives
                // the city and the parent record's Parent gives the province.
                if (district != null)
                {
                    districtTemp = ToolServer.BaseData.GetDistrictById(district.Parentid);
                    if (districtTemp != null)
                    {
                        if (districtTemp.Parentid == 0)
                        {
                            cityName = this.PrintCommonPresenter.GetConvertStr(district.District);
                            provinceName = this.PrintCommonPresenter.GetConvertStr(district.Parent);
                        }
                        else
                        {
                            cityName = this.PrintCommonPresenter.GetConvertStr(district.Parent);
                            countryName = this.PrintCommonPresenter.GetConvertStr(district.District);
                            provinceName = this.PrintCommonPresenter.GetConvertStr(districtTemp.Parent);
                        }
                    }
                }
                else if (order != null)
                {
                    // Without a district record the text form is used again and accepts three or
                    // two parts; any other shape leaves the names empty.
                    string[] strArr = order.Receiverdistrict.Split(' ');
                    if (strArr.Length == 3)//省+地级市+区县
                    {
                        provinceName = this.PrintCommonPresenter.GetConvertStr(strArr[0]);//省
                        cityName = this.PrintCommonPresenter.GetConvertStr(strArr[1]);//市
                        countryName = this.PrintCommonPresenter.GetConvertStr(strArr[2]);//区或县                        
                    }
                    else if(strArr.Length == 2)
                    {
                        provinceName = this.PrintCommonPresenter.GetConvertStr(strArr[0]);//省
                        cityName = this.PrintCommonPresenter.GetConvertStr(strArr[1]);//市
                    }
                }
            }
            // An empty street address or receiver name stays empty; other values go through
            // GetConvertStr.
            address = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
            //（2）联系人详情
            contact = string.IsNullOrEmpty(order.Receivername) ? string.Empty : this.PrintCommonPresenter.GetConvertStr(order.Receivername);
            // Phone and mobile each fall back to the other, e.g. an empty phone and mobile M give
            // M for both.
            phone = string.IsNullOrEmpty(order.Receiverphone) ? order.Receivermobile : order.Receiverphone;//平台真实座机优先
            mobile = string.IsNullOrEmpty(order.Receivermobile) ? order.Receiverphone : order.Receivermobile;//平台真实手机优先
            AlphaReceiverDetail receiver = new AlphaReceiverDetail();
            receiver.provinceId = provinceId;
            receiver.provinceName = provinceName;
            receiver.cityId = cityId;
            receiver.cityName = cityName;
            receiver.countryId = countryId;
            receiver.countryName = countryName;
            receiver.address = address;
            receiver.contact = contact;
            receiver.phone = phone;
            receiver.mobile = mobile;
            return receiver;
        }

        /// <summary>
        /// 获取发件人详情
        /// </summary>
        /// <returns></returns>
        public AlphaDeliveryDetail JdAlphaDeleveryGet(Bill_orders order, bool iszy)
        {
            // Builds the sender part. It picks a Bill_delivery record for the order's system id
            // and copies trimmed province, city, district, street, contact and numbers, leaving
            // the ids "0". sysid is 0 for orders with Shopid 0, the shop's Sysid when the shop is
            // found, and -1 otherwise.
            string provinceId = "0";
            string provinceName = string.Empty;
            string cityId = "0";
            string cityName = string.Empty;
            string countryId = "0";
            string countryName = string.Empty;
            string address = string.Empty;
            string contact = string.Empty;
            string phone = string.Empty;
            string mobile = string.Empty;
            //（1）发件人行政区划
            Bill_delivery delivery = new Bill_delivery();
            int sysid = -1;
            if (order.Shopid == 0)
                sysid = 0;
            else
            {
                Sys_shop shopTemp = ToolServer.ShopData.GetShopById(order.Shopid);
                if (shopTemp != null)
                {
                    sysid = shopTemp.Sysid;
                }
            }
            
            // Orders without a delivery address id use the system's list: its only entry, or the
            // first default entry when there are several. With several entries and no default, the
            // blank record leaves every field empty.
            if (order.Deliveryaddressid == 0)
            {
                IList<Bill_delivery> deliveryList = _service.GetBillDeliveryAddressesList(sysid);
                if (deliveryList != null && deliveryList.Count > 0)
                {
                    if (deliveryList.Count > 1)
                    {
                        foreach (Bill_delivery d in deliveryList)
                        {
                            if (d.Isdefault)
                            {
                                delivery = d;
                                break;
                            }
                        }
                    }
                    else
                    {
                        delivery = deliveryList[0];
                    }
                }
            }
            else
            {
                // iszy looks up the address with system id 0 instead of the shop's system id.
                if(iszy)
                {
                    delivery = _service.GetBillDeliveryAddress(0, order.Deliveryaddressid);
                }
                else
                {
                    delivery = _service.GetBillDeliveryAddress(sysid, order.Deliveryaddressid);
                }
            }
            // A null record from the service leaves all fields empty.
            if (delivery != null)
            {
                //（1）发件人行政区划
                provinceName = string.IsNullOrEmpty(delivery.Province) ? string.Empty : delivery.Province.Trim();
                cityName = string.IsNullOrEmpty(delivery.City) ? string.Empty : delivery.City.Trim();
                countryName = string.IsNullOrEmpty(delivery.District) ? string.Empty : delivery.District.Trim();
                address = string.IsNullOrEmpty(delivery.Streetaddress) ? string.Empty : delivery.Streetaddress.Trim();
                //（2）联系人详情
                contact = string.IsNullOrEmpty(delivery.Contact) ? string.Empty : delivery.Contact.Trim();
                // Telephone and mobile fall back to each other, treating null as empty before
                // trimming.
                phone = string.IsNullOrEmpty(delivery.Telephone) ? (delivery.Mobile ?? string.Empty).Trim() : delivery.Telephone.Trim();
                mobile = string.IsNullOrEmpty(delivery.Mobile) ? (delivery.Telephone ?? string.Empty).Trim() : delivery.Mobile.Trim();
            }
            AlphaDeliveryDetail sender = new AlphaDeliveryDetail();
            sender.provinceId = provinceId;
            sender.provinceName = provinceName;
            sender.cityId = cityId;
            sender.cityName = cityName;
            sender.countryId = countryId;
            sender.countryName = countryName;
            sender.address = address;
            sender.contact = contact;
            sender.phone = phone;
            sender.mobile = mobile;
            return sender;
        }

        /// <summary>
        /// 获得省数据
        /// </summary>
        /// <returns>所有省列表</returns>
        private AreaListBeanVO[] GetProvinceData()
        {
            // Returns the province list from the Wuliu area service, or null when the response is
            // null.
            AreaListBeanVO[] listPro = null;
            AreaProvinceGetRequest request = new AreaProvinceGetRequest();
            AreaProvinceGetResponse resp = ToolServer.JD.Wuliu.AreaProvinceGet(request);
            if (resp != null)
            {
                listPro = resp.ProvinceAreas;
            }
            return listPro;
        }

        /// <summary>
        /// 查询市数据
        /// </summary>
        /// <returns>指定所属城市列表</returns>
        private AreaListBeanVO[] GetCityData(long parentID)
        {
            // Returns the city list under the given province id, or null when the response is
            // null.
            AreaListBeanVO[] listCity = null;
            AreaCityGetRequest request = new AreaCityGetRequest();
            request.ParentId = parentID;
            AreaCityGetResponse resp = ToolServer.JD.Wuliu.AreaCityGet(request);
            if (resp != null)
            {
                listCity = resp.CityAreas;
            }
            return listCity;
        }

        /// <summary>
        /// 获区县数据
        /// </summary>
        /// <returns>城市下所有的区/县列表</returns>
        private AreaListBeanVO[] GetAreaData(long parentID)
        {
            // Returns the county list under the given city id, or null when the response is null.
            AreaListBeanVO[] listArea = null;
            AreaCountyGetRequest request = new AreaCountyGetRequest();
            request.ParentId = parentID;
            AreaCountyGetResponse resp = ToolServer.JD.Wuliu.AreaCountyGet(request);
            if (resp != null)
            {
                listArea = resp.CountyAreas;
            }
            return listArea;
        }

        /// <summary>
        /// Asks the stock service how many waybill numbers the vendor has at the branch. Only
        /// status 0 with a non-empty list counts: stock is set from the first entry's Amount, and
        /// the result is true when that amount is positive; otherwise stock keeps its incoming
        /// value.
        /// </summary>
        public bool CheckVendorStock(string providerCode, string vendorCode, string branchCode, int companyId, int shopId, ref int stock)
        {
            bool isSuret = false;
            VendorStockQueryRequest request = new VendorStockQueryRequest();
            request.VendorCode = vendorCode;
            request.ProviderCode = providerCode;
            request.BranchCode = branchCode;
            VendorStockQueryResponse response = ToolServer.JD.Alpha.VendorStockQuery(request, shopId);
            List<WaybillStockDTO> lstStockList = new List<WaybillStockDTO>();
            if (response != null)
            {
                VendorStockQueryResponseChild result = response.ResultInfo;
                if (result != null)
                {
                    if (result.StatusCode == 0)
                    {                        
                        lstStockList = result.WaybillStockDTOList;
                        // Only the first stock entry is read.
                        if (lstStockList.Count > 0)
                        {
                            stock = lstStockList[0].Amount;
                            if (stock > 0)
                            {
                                isSuret = true;
                            }
                        }
                    }
                    else if (result.StatusCode == 1 || result.StatusCode == -1)
                    {                        
                        Log.WriteLog("商家单号库存查询失败，原因：" + result.StatusMessage);
                    }
                }
            }
            return isSuret;
        }

        /// <summary>
        /// 为已打印的订单重新获取一个无界电子面单号
        /// </summary>
        /// <param name="order">订单信息</param>
        /// <returns>订单信息</returns>
        public Bill_orders JdAlphaNewWaybillGet(Bill_orders order)
        {
            // Issues an extra waybill for an order that was already printed. It derives a new
            // vendor order code from the print count, resolves the account, requests the waybill,
            // adds routing or encrypted data, and saves the order, the split record and the number
            // history. Errors go to order.ErrorMsg, which is empty after full success, and the
            // same order object is returned.
            if (_sysId == 0)
            {
                Sys_shop shopTemp = ToolServer.ShopData.GetShopById(order.Shopid);
                if (shopTemp != null)
                {
                    _sysId = shopTemp.Sysid;
                }
            }
            int shopId = 0;
            bool iszy = false;
            // Orders without a shop are handled as iszy: their Shopid is overwritten with the
            // WJChoiceShop setting, and the sender address is read with system id 0.
            if (order.Shopid <= 0)
            {
                iszy = true;
                order.Shopid = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", ""));
            }
            int printIndex = 0;
            string error = string.Empty;
            string receiveError = string.Empty;
            string bigShotError = string.Empty;
            string oldLogisticsNo = order.Logisticsno;
            // printIndex is the sum of PrintIndex over the order's WJ split records. Without any
            // records, a number history containing a comma counts its entries plus 5, e.g. "W1,W2"
            // gives 7; otherwise printIndex stays 0.
            IList<Bill_SplitRecord> splitRecordList = _splitRecordService.GetSplitRecordList(order.Ordercode, "WJ");
            if (splitRecordList != null && splitRecordList.Count > 0)
            {
                foreach (Bill_SplitRecord record in splitRecordList)
                {
                    printIndex += record.PrintIndex;
                }
            }
            else
            {
                Bill_LogisticsNoCounts logisticsCount = _service.GetLogisticsNoCount(order.Ordercode, 9);
                if (logisticsCount != null && logisticsCount.LogisticsNo.Contains(","))
                {
                    printIndex = logisticsCount.LogisticsNo.Split(',').Length + 5;
                }
            }
            // The new code is Ordercode, then "0000", then printIndex + 1; e.g. order A with
            // printIndex 7 gives "A00008".
            string vendorOrderCode = order.Ordercode + "0000" + (printIndex + 1).ToString();
            AlphaDeliveryDetail delivery = JdAlphaDeleveryGet(order, iszy);
            AlphaReceiverDetail receiver = JdAlphaReceiverGet(order);
            AlphaAccountInfo alphaInfo = new AlphaAccountInfo();
            // In multi-store mode the account comes from AlphaCheck's dictionary under the
            // SetWJMultiShop id; if AlphaCheck returns null, the blank account created above is
            // used and the method does not return.
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false") == "true")//是否启用多店铺
            {
                Dictionary<int, AlphaAccountInfo> dicInfo = new Dictionary<int, AlphaAccountInfo>();
                IList<int> shopIdList = new List<int>();
                shopIdList.Add(order.Shopid);
                int multiShopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetWJMultiShop", order.Shopid.ToString(), ""));
                dicInfo = AlphaCheck(shopIdList, order);
                if (dicInfo != null)
                {
                    alphaInfo = dicInfo[multiShopId];
                }
                shopId = multiShopId;
            }
            else
            {
                // In single-store mode a null account returns the order unchanged, and the shop id
                // follows the same WJChoiceShop rule as the print workers.
                alphaInfo = AlphaCheck(order);
                if (alphaInfo == null)
                {
                    return order;
                }
                string shopIdValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
                if (string.IsNullOrEmpty(shopIdValue))//没设置使用主单店铺id
                {
                    shopId = order.Shopid;
                }
                else//取设定的店铺id
                {
                    shopId = ToolServer.ShopData.GetShopById(DataConvert.ToInt(shopIdValue)).Id;
                }
            }
            alphaInfo.orderCode = vendorOrderCode;
            // The request is made for order.Shopid and sends vendorOrderCode as the order code.
            List<string> waybillCodeList = JdAlphaWayBillReceive(order, order.Shopid, alphaInfo, delivery, receiver, vendorOrderCode, ref receiveError);
            if (waybillCodeList != null && waybillCodeList.Count > 0)
            {
                bool bigShotOk = true;
                bool pullDataOk = true;
                string jdTool = string.Empty;
                // Only _sysId 9 reads the jdTool setting; any other system goes through the
                // routing query.
                if (_sysId == 9)
                {
                    jdTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "jdTool", "jdToolValue", "");
                }
                if (jdTool != "jdtool")
                {
                    BigShotDTO dto = VendorBigshotQuery(waybillCodeList[0], alphaInfo.providerId, order.Shopid, ref bigShotError);//得到CodeMsg信息(大头笔)
                    // Here ShortAddress is joined without separators, unlike the batch path.
                    if (dto != null)
                    {
                        if (alphaInfo.isSF)
                        {
                            order.ShortAddress = dto.BranchName + dto.BranchCode;
                        }
                        else
                        {
                            order.ShortAddress = dto.BigShotName + dto.SecondSectionCode + dto.ThirdSectionCode;
                        }
                        //订单对象，集货仓编号
                        order.PackageCenterName = dto.GatherCenterName;
                        order.PackageCenterCode = dto.GatherCenterCode;
                        order.KcSaleCheckCode = dto.GatherCenterCode + "," + dto.GatherCenterName;//集货仓的代码和名称
                        order.StartStation = dto.FromBranchName;
                        order.originalCrossCodeAndTabletrolleyCode = dto.FromCrossCode + dto.FromTabletrolleyCode;//始发
                        order.EndStation = dto.ToBranchName;
                        order.destinationCrossCodeAndTabletrolleyCode = dto.ToCrossCode + dto.ToTabletrolleyCode;//到达
                        order.SiteName = dto.BranchName;//网点
                        order.Road = dto.Road;//路由
                        order.OrderSign = dto.OrderSign;//订单标识
                        order.JdLogisticsNo = dto.PackageNo;//京东物流单号
                    }
                    else
                    {
                        // bigShotOk becomes false only when the DTO is null.
                        bigShotOk = false;
                        if (!string.IsNullOrEmpty(bigShotError))
                        {
                            error += bigShotError;
                        }
                    }
                }
                else
                {
                    string providerCode = Jalrero.OrderCommon.Common.DbEntity.Enum.LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
                    providerCode = JdAlphaProviderGetter.ConvertCode(providerCode);
                    Sys_shipTemplate template = _dao.GetTemplateByName(order.Logisticsprinttmpname);
                    if (template == null)
                    {
                        template = _dao.GetTemplateById(order.Logisticscompanyid);
                    }
                    // The template lookup here uses the resolved shopId, not order.Shopid.
                    GetTemplate(providerCode, shopId, template);
                    string encryptedData = string.Empty;
                    pullDataOk = GetPullData(providerCode, order.Shopid, shopId, waybillCodeList[0], ref encryptedData);
                    if (!pullDataOk)
                    {
                        error = order.Ordercode + "获取密文数据失败，已过滤打印";
                    }
                    else
                    {
                        order.EncryptedData = encryptedData;
                    }
                }
                // & evaluates both flags, and saving happens only when both are true.
                if (bigShotOk & pullDataOk)
                {
                    order.Logisticsno = waybillCodeList[0];
                    order.IsPackage = 1;
                    IList<Bill_orders> updateList = new List<Bill_orders>();
                    updateList.Add(order);
                    // The order is saved with system id 9 and marked IsPackage 1.
                    _service.UpdateOrderLogisticNo(9, updateList);//更新物流单号
                    int newPrintIndex = printIndex + 1;
                    // A split record is added only if none exists for this order and waybill. Its
                    // PrintIndex is printIndex + 1, the same number used in the vendor code, and
                    // JdAlphaWaybillUnbind rebuilds its codes from it.
                    Bill_SplitRecord splitRecord = _splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "WJ");
                    if (splitRecord == null)
                    {
                        splitRecord = new Bill_SplitRecord();
                        splitRecord.OrderCode = order.Ordercode;
                        splitRecord.WaybillCode = order.Logisticsno;
                        splitRecord.PrintType = "WJ";
                        splitRecord.IsSplitPrinted = 1;
                        splitRecord.PrintIndex = newPrintIndex;
                        splitRecord.CreateTime = DateTime.Now;
                        _splitRecordService.InsertOrUpdate(splitRecord);
                    }
                    // The new number is appended to the order's history, and an empty or new
                    // history starts with the old number; e.g. old W1 and new W2 give "W1,W2".
                    Bill_LogisticsNoCounts logistics = _service.GetLogisticsNoCount(order.Ordercode, 9);
                    if (logistics != null)
                    {
                        if (string.IsNullOrEmpty(logistics.LogisticsNo))
                        {
                            logistics.LogisticsNo = oldLogisticsNo + "," + order.Logisticsno;
                            logistics.Modifytime = DateTime.Now;
                        }
                        else
                        {
                            logistics.LogisticsNo = logistics.LogisticsNo + "," + order.Logisticsno;
                            logistics.Modifytime = DateTime.Now;
                        }
                    }
                    else
                    {
                        logistics = new Bill_LogisticsNoCounts();
                        logistics.ShopId = order.Shopid;
                        logistics.OrderCode = order.Ordercode;
                        logistics.LogisticsNo = oldLogisticsNo + "," + order.Logisticsno;
                        logistics.Modifytime = DateTime.Now;
                        logistics.ShopName = "无界";
                    }
                    _service.InsertOrUpdateLogisticNoCount(logistics, 9);
                }
            }
            else
            {
                error = receiveError;
            }
            // The error is written even when empty, which clears any earlier message on success.
            order.ErrorMsg = error;
            return order;
        }

        /// <summary>
        /// 取消京东无界电子面单
        /// </summary>
        /// <param name="order">订单信息</param>
        /// <returns>错误信息</returns>
        public string JdAlphaWaybillUnbind(Bill_orders order)
        {
            // Cancels an Alpha waybill. For an order with IsPackage 1, the platform order number
            // is Ordercode, then "C000", then the split record's PrintIndex, or 0 when there is no
            // record; e.g. order A with index 8 gives "AC0008". Other orders send the plain order
            // code.
            string unbindOrderCode=string.Empty;
            if (order.IsPackage == 1)
            {
                int printIndex = 0;
                Bill_SplitRecord splitRecord = _splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "WJ");
                if (splitRecord != null)
                {
                    printIndex = splitRecord.PrintIndex;
                }
                unbindOrderCode = order.Ordercode + "C000" + printIndex.ToString();
            }
            else
            {
                unbindOrderCode = order.Ordercode;
            }
            #region 取消电子面单
            string error = string.Empty;
            List<string> lstWaybillCode = new List<string>();
            lstWaybillCode.Add(order.Logisticsno);
            string providerCode = JdAlphaProviderGetter.ConvertCode(Jalrero.OrderCommon.DzmdInfo.Common.Enum.LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid));//获取配送商物流公司编码
            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
            string vendorName = string.Empty;
            if (shop != null)
            {
                vendorName = shop.Username;
            }
            int sId = 0;
            // The cancel call goes to the SetWJMultiShop shop in multi-store mode and to the
            // order's own shop otherwise.
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false") == "true")//是否启用多店铺
            {
                sId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetWJMultiShop", order.Shopid.ToString(), ""));//多线程情况下，每次都是根据当前的首推店铺ID来选择对应设置的信息
            }
            else
            {
                sId = order.Shopid;
            }
            WaybillUnbindRequest request = new WaybillUnbindRequest();
            request.WaybillCodeList = lstWaybillCode;
            request.PlatformOrderNo = unbindOrderCode;
            request.ProviderCode = providerCode;
            request.OperatorTime = System.DateTime.Now;
            request.OperatorName = vendorName;
            error = WaybillUnbind(request, sId);

            // On failure it retries once with "0000" in place of "C000", e.g. "A00008", which
            // matches the vendor code JdAlphaNewWaybillGet built for the same index; the error
            // from the last attempt is returned.
            if (!string.IsNullOrEmpty(error))//当前配置的平台订单号不一样导致不能取消接单
            {
                Log.WriteLog("取消京东无界电子面单失败，" + error);
                int printIndex = 0;
                Bill_SplitRecord splitRecord = _splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "WJ");
                if (splitRecord != null)
                {
                    printIndex = splitRecord.PrintIndex;
                }
                request.PlatformOrderNo = order.Ordercode + "0000" + printIndex.ToString();
                error = WaybillUnbind(request, sId);
            }
            #endregion
            return error;
        }

        /// <summary>
        /// 调用取消接单接口--取消结果
        /// </summary>
        /// <param name="request">请求信息</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns>结果</returns>
        public string WaybillUnbind(WaybillUnbindRequest request, int shopId)
        {
            // Returns an empty string on success and also when the response or its ResultInfo is
            // null; a non-zero status returns its StatusMessage.
            string error = string.Empty;
            WaybillUnbindResponse response = ToolServer.JD.Alpha.WaybillUnbind(request, shopId);
            if (response != null)
            {
                WaybillUnbindResponseChild result = response.ResultInfo;
                if (result != null)
                {
                    if (result.StatusCode != 0)
                    {
                        error = result.StatusMessage;
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// Cancels a waybill through the order service rather than the Alpha service. Anything from
        /// the first '-' on is cut off, e.g. "W1-1-2" becomes "W1", and the customer code comes
        /// from the MerchantCode setting of the order's shop. Any exception is returned as its
        /// message, and an empty string means success or no usable response.
        /// </summary>
        public string JdWaybillUnbind(Bill_orders order)
        {
            try
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                string waybillCode = order.Logisticsno;
                if (order.Logisticsno.Contains("-"))
                {
                    waybillCode = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf('-'));
                }
                DeliveryProviderCancelWayBillRequest request = new DeliveryProviderCancelWayBillRequest();
                request.WaybillCode = waybillCode;
                request.CustomerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", order.Shopid.ToString(), "");
                request.Source = "JOS";
                request.CancelReason = "商家取消";
                request.OperatorName = shop.Name;
                DeliveryProviderCancelWayBillResponse response = ToolServer.JD.Order.DeliveryProviderCancelWayBill(request, order.Shopid);
                if (response != null && response.responseDTO != null)
                {
                    if (response.responseDTO.statusCode == "0")
                    {
                        Log.WriteLog("取消京东快递电子面单成功");
                    }
                    else
                    {
                        return response.responseDTO.statusMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取配送商的标准打印模板并保存模板地址
        /// </summary>
        /// <param name="cpCode">配送商编码</param>
        /// <param name="shopId">店铺ID</param>
        /// <param name="sys_shipTemplate">快递模板</param>
        /// <returns>错误信息</returns>
        public string GetTemplate(string cpCode, int shopId, Sys_shipTemplate sys_shipTemplate)
        {
            // Finds the standard print template URL for the provider and stores it in the
            // JDPrintTemplate setting under the ship template id. The wanted waybill type is "6"
            // when that template's CaiNiaoPrintPage setting is "firstPage" and "1" otherwise. It
            // returns the service error, or a failure text when nothing matched; exceptions,
            // including one from a null template, are only logged and give an empty string.
            string error = string.Empty;
            try
            {
                string standardTemplateUrl = string.Empty;
                string standardWaybillType = string.Empty;
                // The default "secondPage" makes the wanted type "1".
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", sys_shipTemplate.Id.ToString() + "CaiNiaoPrintPageValue", "secondPage") == "firstPage")
                {
                    standardWaybillType = "6";
                }
                else
                {
                    standardWaybillType = "1";
                }
                GetTemplateListRequest request = new GetTemplateListRequest();
                GetTemplateListReqDTO getTemplateListReqDTO = new GetTemplateListReqDTO();
                getTemplateListReqDTO.cpCode = cpCode;
                request.getTemplateListReqDTO = getTemplateListReqDTO;
                GetTemplateListResponse response = ToolServer.JD.Order.GetTemplateList(request, shopId);
                // A null response returns the empty error text, and an error response returns its
                // ErrMsg; neither stores anything.
                if (response == null || response.IsError)
                {
                    if (response != null)
                    {
                        error = response.ErrMsg;
                    }
                    return error;
                }
                else
                {
                    Log.WriteLog("获取打印模板返回结果：" + response.Body);
                    List<StandardTemplate> standardTemplateList = response.datas.sDatas;
                    if (standardTemplateList != null && standardTemplateList.Count > 0)
                    {
                        // Names containing 自定义 or 废弃, and 双条码 except for FENGWANG, are skipped,
                        // and the first remaining template of the wanted type is taken within each
                        // entry for this provider code. A later entry with the same code can
                        // replace it.
                        foreach (StandardTemplate standardTempalte in standardTemplateList)
                        {
                            if (standardTempalte.cpCode == cpCode)
                            {
                                List<StandardTemplateDTO> standardTempalteList = standardTempalte.standardTemplates;
                                if (standardTempalteList != null && standardTempalteList.Count > 0)
                                {
                                    foreach (StandardTemplateDTO item in standardTempalteList)
                                    {
                                        if (item.standardTemplateName.Contains("自定义"))
                                        {
                                            continue;
                                        }
                                        else if (cpCode != "FENGWANG" && item.standardTemplateName.Contains("双条码"))
                                        {
                                            continue;
                                        }
                                        else if(item.standardTemplateName.Contains("废弃"))
                                        {
                                            continue;
                                        }
                                        else if (item.standardWaybillType == standardWaybillType)
                                        {
                                            standardTemplateUrl = item.standardTemplateUrl;
                                            break;
                                        }                                        
                                    }
                                }
                            }
                        }
                    }
                    // Without a match the stored URL is left unchanged.
                    if (string.IsNullOrEmpty(standardTemplateUrl))
                    {
                        return "获取打印模板失败";
                    }
                    // The URL is saved under the ship template id plus "JDPrintTemplateValue".
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "JDPrintTemplate", sys_shipTemplate.Id.ToString() + "JDPrintTemplateValue", standardTemplateUrl);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取打印模板报错，原因：" + ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取运单的打印密文数据
        /// </summary>
        /// <param name="cpCode">配送商编码</param>
        /// <param name="firstShopId">订单店铺ID</param>
        /// <param name="shopId">店铺ID</param>
        /// <param name="logisticsno">物流单号</param>
        /// <param name="encryptedData">密文数据</param>
        /// <returns>是否成功</returns>
        public bool GetPullData(string cpCode, int firstShopId, int shopId, string logisticsno, ref string encryptedData)
        {
            // Fetches encrypted print data for one waybill. Provider code "JD", in any case, sends
            // the number as jdWayBillCode with the MerchantCode setting of firstShopId; other
            // providers send wayBillCode with the UserId of the shopId shop. It returns true only
            // when a non-empty perPrintData came back, and every error path, including exceptions,
            // returns false.
            try
            {
                encryptedData = string.Empty;
                List<WayBillInfo> wayBillInfoList = new List<WayBillInfo>();
                WayBillInfo wayBillInfo = new WayBillInfo();
                if (logisticsno.Contains("-"))
                {
                    logisticsno = logisticsno.Substring(0, logisticsno.IndexOf('-'));
                }
                if (cpCode.ToUpper() == "JD")
                {
                    wayBillInfo.jdWayBillCode = logisticsno;
                }
                else
                {
                    wayBillInfo.wayBillCode = logisticsno;
                }
                wayBillInfoList.Add(wayBillInfo);
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // For other providers, a shop that can't be found sends no customer code at all.
                if (cpCode.ToUpper() == "JD")
                {
                    string merchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", firstShopId.ToString(), "");
                    parameters.Add("ewCustomerCode", merchantCode);
                }
                else
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    if (shop != null)
                    {
                        parameters.Add("eCustomerCode", shop.UserId.ToString());
                    }
                }
                PullDataRequest request = new PullDataRequest();
                PullDataReqDTO pullDataReqDTO = new PullDataReqDTO();
                pullDataReqDTO.cpCode = cpCode;
                // objectId is a fresh GUID for each request.
                pullDataReqDTO.objectId = System.Guid.NewGuid().ToString();
                pullDataReqDTO.parameters = parameters;
                pullDataReqDTO.wayBillInfos = wayBillInfoList;
                request.pullDataReqDTO = pullDataReqDTO;
                Renrafen.CommonUtil.Log.WriteLog("获取打印数据请求参数：" +
                    "{\"cpCode\":\"" + pullDataReqDTO.cpCode + "\"," +
                    "\"objectId\":\"" + pullDataReqDTO.objectId + "\"," +
                    "\"parameters\":" + JsonConvert.SerializeObject(pullDataReqDTO.parameters) + "," +
                    "\"wayBillInfos\":\"" + JsonConvert.SerializeObject(pullDataReqDTO.wayBillInfos) + "\"}");

                // Up to three attempts are made, so this call can take a few hundred milliseconds.
                PullDataResponse response = RepeatCallInterface(request, shopId);
                if (response == null || response.IsError)
                {
                    if(response != null)
                    {
                        Log.WriteLog("获取打印数据为空，原因：" + response.ErrMsg);
                        Log.WriteLog("获取打印数据错误，返回结果：" + response.Body);
                    }
                    return false;
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取打印数据成功，返回结果：" + response.Body);
                    List<PrePrintDataInfo> prePrintDatas = response.prePrintDatas;
                    if (prePrintDatas != null && prePrintDatas.Count > 0)
                    {
                        // Only non-empty perPrintData values are taken, and a later one replaces
                        // an earlier one.
                        foreach (PrePrintDataInfo prePrintDataInfo in prePrintDatas)
                        {
                            if (!string.IsNullOrEmpty(prePrintDataInfo.perPrintData))
                            {
                                encryptedData = prePrintDataInfo.perPrintData;
                            }
                        }
                    }
                    if(string.IsNullOrEmpty(encryptedData))
                    {
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("获取打印数据报错，原因：" + ex);
                return false;
            }
            return true;
        }        

        /// <summary>
        /// Calls PullData up to three times and stops at the first response that is not an error,
        /// after a 50 ms pause. A failed or null attempt waits 100 ms. The last response is
        /// returned and may be null or an error, so callers check both.
        /// </summary>
        public PullDataResponse RepeatCallInterface(PullDataRequest request, int shopId)
        {
            PullDataResponse response = new PullDataResponse(); ;
            for (int i = 0; i < 3; i++)
            {
                // DoEvents processes pending window messages before each attempt.
                Application.DoEvents();
                response = ToolServer.JD.Order.PullData(request, shopId);//进来的shopId
                if (response != null)
                {
                    if (!response.IsError)
                    {
                        System.Threading.Thread.Sleep(50);
                        break;
                    }
                    else
                    {
                        Log.WriteLog("获取打印数据错误，返回结果：" + response.Body);
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return response;
        }
    }
}
