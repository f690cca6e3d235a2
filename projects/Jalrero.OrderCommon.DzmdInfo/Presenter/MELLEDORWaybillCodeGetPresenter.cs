/*
 * Fetches and prints MELLEDOR electronic waybills for groups of orders, and also fetches one extra
 * waybill for a single order or cancels a waybill. MELLEDORWaybillPrint counts the orders and maps
 * each order shop to a print shop. Through GetDelivery and CheckMELLEDORState it checks each print
 * shop's netsite subscription, remaining count and sender address, then stamps print indexes and
 * opens the progress dialog. StartPrint runs GetWaybill as a producer thread that requests
 * numbers, saves records and groups successful orders into numbered batches in _dicWaybill. Unless
 * the job only fetches, it also runs Print as a consumer thread that sends each full batch to the
 * print service and removes it. Both threads share instance fields, coordinate through
 * _lockWaybillCount and report to the view, while StartPrint pumps messages until the static
 * thread counter drops back to zero.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.CaiNiaoPrintInfo.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using JALDATRO.Request;
using JALDATRO.Response;
using Renrafen.ToolBox.Common;
using YTOSDK.Response;
using Renrafen.CommonUtil;
using System.Net;
using ANSDK.Response;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.Common.Extension;
using Renrafen.ToolBox.DbEntity;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.CaiNiaoPrintInfo.IPresenter;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// Per-job state lives in instance fields that MELLEDORWaybillPrint and MELLEDORNewWaybillGet
    /// reset at their start, so an instance runs one job at a time. The thread counter and lock
    /// objects are static and are shared by every instance.
    /// </summary>
    public class MELLEDORWaybillCodeGetPresenter : IDYXDWaybillCodeGetPresenter, IPresenterBase
    {
        #region 字段
        private int _sysId;
        /// <summary>
        /// Order total shown on both progress bars. For a split "GetMore" run with the "SF"
        /// company, each group adds the SplitNums of its first order instead of its size.
        /// </summary>
        private int _orderTotalCount;
        /// <summary>
        /// Number of waybills the print thread expects, set by GetWaybill before it requests any
        /// number. Print uses it to size its batches: for example, 45 waybills at 20 per batch give
        /// batches of 20, 20 and 5.
        /// </summary>
        private int _logisticsTotalCount;
        private int _waybillSuccesslCount;
        private int _printSuccessCount;
        /// <summary>
        /// The two error flags decide at the end of StartPrint whether the dialog closes itself or
        /// stays open with "打印已终止" and a close button.
        /// </summary>
        private bool _isWaybillError;
        private bool _isPrintError;
        /// <summary>
        /// When true, StartPrint starts no print thread, so numbers are only fetched and saved.
        /// </summary>
        private bool _isOnlyGet;
        private bool _isPrint;
        private bool _isSplit;
        private Sys_shipTemplate _sys_shipTemplate;
        private Thread _getWaybillThread;
        private IDYXDPrintSetService _service;
        private IOrderPrintByCaiNiaoDao _caiNiaoDao;
        private IOrderPrintByCaiNiaoService _caiNiaoService;
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;
        private ISplitRecordService _splitRecordService;
        /// <summary>
        /// Largest number of entries in one print batch. It defaults to 20, is overridden by the
        /// DocumentNum config, and is not reset between runs.
        /// </summary>
        private int _documentNum = 20;
        /// <summary>
        /// Logistics code string from MELLEDORLogisticsCompanyGetter. Netsite queries, create-order
        /// requests, template matching and print-data requests all reuse it.
        /// </summary>
        private string _cpCode = string.Empty;
        private string _printer = string.Empty;
        private PrintToolEnum _printTool = PrintToolEnum.Default;
        /// <summary>
        /// Maps an order's shop id to the print shop that requests its numbers. Key 0 is written in
        /// single-shop mode and, when present, overrides the per-order lookup in GetWaybill and
        /// MELLEDORWaybillParameterGet.
        /// </summary>
        private Dictionary<int, int> _orderShopByPrintShop = new Dictionary<int, int>();
        /// <summary>
        /// Print shop id mapped to the sender address and remaining count, filled by
        /// CheckMELLEDORState. MELLEDORWaybillParameterGet indexes it by the mapped print shop, so
        /// a missing key throws inside that method's catch.
        /// </summary>
        private Dictionary<int, MELLEDORWaybillDelivery> _dicDelivery = new Dictionary<int, MELLEDORWaybillDelivery>();
        /// <summary>
        /// Print number mapped to the orders that share one waybill. The first order of each list
        /// supplies the request data.
        /// </summary>
        private Dictionary<string, IList<Bill_orders>> _dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_orders>>();
        /// <summary>
        /// Passed through unchanged to StartPrintManager in Print.
        /// </summary>
        private Dictionary<string, Dictionary<int, Dictionary<string, int>>> _orderItemSplitDic = new Dictionary<string, Dictionary<int, Dictionary<string, int>>>();
        /// <summary>
        /// Batch index mapped to entry key and its orders. GetWaybill adds batches under
        /// _lockWaybillCount, and Print reads index y upward from 0 and removes it under the same
        /// lock, so batch indexes have to be consecutive.
        /// </summary>
        private Dictionary<int, Dictionary<string, IList<Bill_orders>>> _dicWaybill = new Dictionary<int, Dictionary<string, IList<Bill_orders>>>();
        /// <summary>
        /// Worker threads keyed by ManagedThreadId. StopThread and isThreadAlive walk this map; it
        /// is replaced at the start of each batch run.
        /// </summary>
        private Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Count of running workers. StartPrint increments it per started thread and each worker
        /// decrements it in its finally block. StartPrint waits for zero, and because the field is
        /// static, workers of any instance hold that wait.
        /// </summary>
        private static int _threadCount = 0;
        private static readonly object _lockObj = new object();
        /// <summary>
        /// Guards _dicWaybill and the waybill counters that the producer and consumer threads both
        /// touch.
        /// </summary>
        private static readonly object _lockWaybillCount = new object();
        private static readonly object _lockCurrentPrintCount = new object();
        private static readonly object _lockSetProgress = new object();
        #endregion

        #region 公有方法
        #region 属性
        private PrintProgressBarView _printProgressBarView;
        /// <summary>
        /// 打印进度条视图接口
        /// </summary>
        public PrintProgressBarView PrintProgressBarView
        {

            get
            {
                // Created lazily, with Present set to this presenter. Other members use the
                // _printProgressBarView field directly, so this property must have been read
                // first. MELLEDORWaybillPrint does this before the dialog opens, ahead of
                // StartPrint, Print and the progress setters.
                if (_printProgressBarView == null)
                {
                    _printProgressBarView = new PrintProgressBarView();
                    _printProgressBarView.Present = this;
                }
                return _printProgressBarView;
            }
        }

        private IPrintCommonPresenter _printCommonPresenter;
        public IPrintCommonPresenter PrintCommonPresenter
        {
            get
            {
                if (_printCommonPresenter == null)
                {
                    // Resolved once through ObjectGetter. It is then reused for string conversion,
                    // service lists, copying bill data and count records.
                    _printCommonPresenter = ObjectGetter.GetPresenter<IPrintCommonPresenter>();
                }
                return _printCommonPresenter;
            }
        }


        #endregion

        #region 方法
        public MELLEDORWaybillCodeGetPresenter(IDYXDPrintSetService service, IOrderPrintByCaiNiaoDao caiNiaoDao, IOrderPrintByCaiNiaoService caiNiaoService, ICaiNiaoPrintSetService caiNiaoPrintSetService, ISplitRecordService splitRecordService)
        {
            // The constructor only stores the services. Nothing is queried until a print, re-fetch
            // or cancel method runs.
            _service = service;
            _caiNiaoDao = caiNiaoDao;
            _caiNiaoService = caiNiaoService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            _splitRecordService = splitRecordService;
        }

        /// <summary>
        /// 打印抖音电子面单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="sysId"></param>
        /// <param name="printTool"></param>
        /// <param name="isOnlyGet"></param>
        /// <param name="isPrint"></param>
        /// <param name="isSplit"></param>
        public void MELLEDORWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, PrintToolEnum printTool, bool isOnlyGet, bool isPrint, bool isSplit, Dictionary<string, Dictionary<int, Dictionary<string, int>>> orderItemSplitDic)
        {
            // Every per-run field is reset first because the same instance serves each print job.
            // Any exception is only logged, and then the dialog is not shown.
            try
            {
                _printTool = printTool;
                _sysId = sysId;
                _orderTotalCount = 0;
                _waybillSuccesslCount = 0;
                _printSuccessCount = 0;
                _isWaybillError = false;
                _isPrintError = false;
                _isOnlyGet = isOnlyGet;
                _isPrint = isPrint;
                _isSplit = isSplit;
                _cpCode = string.Empty;
                _threadList = new Dictionary<int, Thread>();
                _orderShopByPrintShop = new Dictionary<int, int>();
                _dicDelivery = new Dictionary<int, MELLEDORWaybillDelivery>();
                _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
                _orderItemSplitDic = orderItemSplitDic;
                int logisticsCompanyId = 0;
                string errorMessage = string.Empty;
                bool isMultiShopPrint = false;
                Dictionary<int, int> dicOrderCountByEachShop = new Dictionary<int, int>();
                //planb模式
                string shpoId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORChoiceShop", "MELLEDORChoiceShopid", "");
                //根据订单的商家打单配置
                string setShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetMELLEDORDzmdShop", "IsSetMELLEDORDzmdShopValue", "false");
                // One pass per waybill group. It adds to the order total, takes the printer,
                // logistics code and template from the group's first order, and counts the group
                // under its print shop. Later groups overwrite the printer, code and template, so
                // the last non-empty group decides them.
                foreach (string printNo in _dicPrintNoAndOrderList.Keys)
                {
                    IList<Bill_orders> printOrderList = _dicPrintNoAndOrderList[printNo];
                    string _logisticsCompany = MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyNameToCN(_cpCode);
                    string _printType = ToolServer.ConfigData.GetUserConfig("AppConfig", _logisticsCompany + "Print", _logisticsCompany + "PrintType", "");
                    if (_isSplit && _logisticsCompany == "SF" && _printType == "GetMore")//顺丰拆单时只返回一个运单号 通过PackCount来控制拆单数量
                    {
                        // Example: a group whose first order has SplitNums 3 adds 3 to the total,
                        // whatever the list size.
                        _orderTotalCount += printOrderList[0].SplitNums;
                    }
                    else
                    {
                        _orderTotalCount += printOrderList.Count;
                    }

                    //打印功能相关参数设置
                    if (printOrderList != null && printOrderList.Count > 0)
                    {
                        Bill_orders tempBillOrder = printOrderList[0];
                        if (tempBillOrder != null)
                        {
                            _printer = tempBillOrder.Logisticsprinter;
                            _cpCode = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(tempBillOrder.Logisticscompanyid);//D++快递类型：E=EMS,Z=中通,Y=圆通,S=申通,U=优速,F=汇丰达,T=天天
                            logisticsCompanyId = tempBillOrder.Logisticscompanyid;//设置物流商的id

                            //获取快递模板
                            _sys_shipTemplate = _caiNiaoDao.GetTemplateByName(tempBillOrder.Logisticsprinttmpname);
                            if (_sys_shipTemplate == null)//老的电子面单快递模板信息表里不存在此模板
                            {
                                // Fallback lookup of the local template by the logistics company
                                // id when the name lookup finds nothing.
                                _sys_shipTemplate = _caiNiaoDao.GetTemplateById(tempBillOrder.Logisticscompanyid);
                            }
                        }
                        // Single-shop mode counts every group under one configured shop id, which
                        // is 0 when unset, and points key 0 of _orderShopByPrintShop at it. The
                        // Add on key 0 runs only for the first group, because later groups find
                        // the shop id already counted.
                        if (setShop != "true")
                        {
                            int shopId = string.IsNullOrEmpty(shpoId) ? 0 : DataConvert.ToInt(shpoId);
                            if (dicOrderCountByEachShop.ContainsKey(shopId))
                            {
                                dicOrderCountByEachShop[shopId]++;
                            }
                            else
                            {
                                _orderShopByPrintShop.Add(0, shopId);
                                dicOrderCountByEachShop.Add(shopId, 1);
                            }
                        }
                        else
                        {
                            // Per-shop mode maps each order shop to its own configured print shop.
                            // Several order shops may share one print shop, whose count then
                            // grows: groups from shops 7, 7 and 9 all mapped to 100 give {100: 3}.
                            // Counts are per group, not per order.
                            isMultiShopPrint = true;
                            int shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetMELLEDORDzmdShop", printOrderList[0].Shopid.ToString(), ""));
                            if (!_orderShopByPrintShop.ContainsKey(printOrderList[0].Shopid))
                            {
                                _orderShopByPrintShop.Add(printOrderList[0].Shopid, shopId);
                            }
                            if (dicOrderCountByEachShop.ContainsKey(shopId))
                            {
                                dicOrderCountByEachShop[shopId]++;
                            }
                            else
                            {
                                dicOrderCountByEachShop.Add(shopId, 1);
                            }
                        }
                    }
                }

                // ExcuteUseProgessBar runs the check with GetDelivery as its callback. GetDelivery
                // packs the error text and the delivery map into an object array, which is
                // unpacked here by position.
                object[] returnValues = Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("检查商家和物流商的订购关系", GetDelivery, dicOrderCountByEachShop, logisticsCompanyId, isMultiShopPrint) as object[];
                if (returnValues != null && returnValues.Length > 0)
                {
                    errorMessage = DataConvert.ToString(returnValues[0]);
                    _dicDelivery = returnValues[1] as Dictionary<int, MELLEDORWaybillDelivery>;
                }
                // Only the insufficient-count message is a soft error. OK clears it and the job
                // continues; Cancel turns it into the marker "Ignore", which stops the job without
                // showing a second message box.
                if (errorMessage.Contains("可用电子面单数不足"))
                {
                    if (XtraMessageBox.Show(errorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        errorMessage = string.Empty;
                    }
                    else
                    {
                        errorMessage = "Ignore";
                    }
                }
                if (string.IsNullOrEmpty(errorMessage))
                {
                    //计算打印序号
                    int index = 0;
                    // One timestamp serves the whole job. Each group gets a 1-based page index
                    // (three groups get 1, 2 and 3), and every order in a group is written to the
                    // database with its group's index.
                    DateTime time = DateTime.Now;
                    foreach (string printNo in _dicPrintNoAndOrderList.Keys)
                    {
                        index++;
                        foreach (Bill_orders billOrder in _dicPrintNoAndOrderList[printNo])
                        {
                            billOrder.PrintPageIndex = index;
                            billOrder.PrintBatchTime = time.ToString("yyyy-MM-dd HH:mm:ss");
                            _caiNiaoDao.UpdatePrintIndexAndTime(sysId, billOrder.PrintPageIndex, billOrder.PrintBatchTime, billOrder.Id);
                        }
                    }

                    #region 每张单包含的订单数量
                    // An empty config value leaves _documentNum as it was, including a value set
                    // by an earlier run on this instance.
                    string tempDocumentNum = ToolServer.ConfigData.GetUserConfig("AppConfig", "DocumentNum", "DocumentNumValue", "");
                    if (!string.IsNullOrEmpty(tempDocumentNum))
                    {
                        _documentNum = DataConvert.ToInt(tempDocumentNum);
                    }
                    #endregion

                    // Sizes the view by the order total and the only-get flag, then opens it
                    // modally. The view holds this presenter as Present.
                    PrintProgressBarView.InitalView(_orderTotalCount, _isOnlyGet);
                    PrintProgressBarView.ShowDialog();
                }
                else
                {
                    if (errorMessage != "Ignore")
                    {
                        XtraMessageBox.Show(errorMessage, "提示");
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("打印抖音电子面单报错，原因：" + ex);
            }
        }

        /// <summary>
        /// 获取物流商的订购关系
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        public object[] GetDelivery(params object[] parms)
        {
            // The array is always returned. If CheckMELLEDORState throws before returning, it
            // holds whatever errorMessage had been set and the initial empty map.
            string errorMessage = string.Empty;
            Dictionary<int, MELLEDORWaybillDelivery> dicDelivery = new Dictionary<int, MELLEDORWaybillDelivery>();
            try
            {
                // Parameters are read by position as MELLEDORWaybillPrint passes them: the
                // per-shop counts, the logistics company id and the multi-shop flag.
                Dictionary<int, int> dicOrderCountByEachShop = parms[0] as Dictionary<int, int>;
                int logisticsCompanyId = DataConvert.ToInt(parms[1]);
                bool isMultiShopPrint = DataConvert.ToBoolean(parms[2]);
                dicDelivery = CheckMELLEDORState(dicOrderCountByEachShop, logisticsCompanyId, isMultiShopPrint, ref errorMessage);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("检查商家和物流商的订购关系报错：" + ex);
            }

            return new object[] { errorMessage, dicDelivery };

        }

        /// <summary>
        /// 查询商家和物流商的订购关系以及物流单号
        /// </summary>
        /// <param name="dicOrderCountByEachShop">每个商家订单量集合</param>
        /// <param name="logisticsCompanyId">物流商id</param>
        /// <param name="isMultiShopPrint">是否多商家打单</param>
        /// <returns>物流商打印的发货地址</returns>
        public Dictionary<int, MELLEDORWaybillDelivery> CheckMELLEDORState(Dictionary<int, int> dicOrderCountByEachShop, int logisticsCompanyId, bool isMultiShopPrint, ref string errorMessage)
        {
            // The three flags are passed by ref into GetMELLEDORSendAddress, which resets them on
            // each call. After the loop they therefore hold the result of the last shop checked,
            // and the single-shop messages below rely on that.
            bool isOpen = false;
            bool isEnough = false;
            bool isFindAddress = false;
            string NotOpenShopName = string.Empty;
            string NotEnoughShopName = string.Empty;
            string NotFindAddressShopName = string.Empty;
            Dictionary<int, MELLEDORWaybillDelivery> dicDelivery = new Dictionary<int, MELLEDORWaybillDelivery>();
            try
            {
                foreach (int printShopId in dicOrderCountByEachShop.Keys)
                {
                    int orderCount = 0;
                    MELLEDORWaybillDelivery delivery = new MELLEDORWaybillDelivery();
                    LogisticsListShopNetsiteRequest requestForLogisticsListShopNetsite = new LogisticsListShopNetsiteRequest();
                    requestForLogisticsListShopNetsite.logistics_code = _cpCode;
                    LogisticsListShopNetsiteResponse responseForLogisticsListShopNetsite = null;
                    // Configured sender address for this shop and company, stored as province,
                    // city, district and detail joined together. When it is empty, the first
                    // netsite address is used.
                    string address = ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORSendGoodsAddress", printShopId.ToString() + "_" + logisticsCompanyId.ToString() + "_MELLEDORSaveSendGoodsAddress", "");
                    if (!isMultiShopPrint)
                    {
                        // Print shop 0 means no shop was configured. No query is made, the
                        // response stays null, isOpen comes back false and the fallback over all
                        // shops below runs.
                        if (printShopId != 0)
                        {
                            responseForLogisticsListShopNetsite = ToolServer.MELLEDOR.Order.LogisticsListShopNetsite(requestForLogisticsListShopNetsite, printShopId);
                            if (dicOrderCountByEachShop.ContainsKey(printShopId))
                            {
                                orderCount = dicOrderCountByEachShop[printShopId];
                            }
                        }
                        else
                        {
                            if (dicOrderCountByEachShop.ContainsKey(0))
                            {
                                orderCount = dicOrderCountByEachShop[0];
                            }
                        }

                        delivery = GetMELLEDORSendAddress(responseForLogisticsListShopNetsite, address, orderCount, ref isOpen, ref isEnough, ref isFindAddress);
                        if (isOpen)
                        {
                            dicDelivery.Add(printShopId, delivery);
                        }
                        else
                        {
                            // Fallback: each shop of sysId 50 is queried in turn and added to the
                            // map. The loop stops at the first shop with enough count and a
                            // matched address, and key 0 of _orderShopByPrintShop is pointed at
                            // it. If none qualifies, every tried shop stays in the map and key 0
                            // keeps its earlier value.
                            int[] sysIds = new int[] { 50 };
                            foreach (Sys_shop shop in ToolServer.ShopData.GetShopsBySys(sysIds))
                            {
                                responseForLogisticsListShopNetsite = ToolServer.MELLEDOR.Order.LogisticsListShopNetsite(requestForLogisticsListShopNetsite, shop.Id);
                                address = ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORSendGoodsAddress", shop.Id.ToString() + "_" + logisticsCompanyId.ToString() + "_MELLEDORSaveSendGoodsAddress", "");
                                delivery = GetMELLEDORSendAddress(responseForLogisticsListShopNetsite, address, orderCount, ref isOpen, ref isEnough, ref isFindAddress);
                                dicDelivery.Add(shop.Id, delivery);
                                if (isEnough && isFindAddress)
                                {
                                    _orderShopByPrintShop[0] = shop.Id;
                                    break;
                                }
                            }

                        }
                    }
                    else
                    {
                        // Per-shop mode queries each print shop and always stores its delivery.
                        // Each failing shop's name goes into one comma list per failure kind, so
                        // one message can name all of them.
                        responseForLogisticsListShopNetsite = ToolServer.MELLEDOR.Order.LogisticsListShopNetsite(requestForLogisticsListShopNetsite, printShopId);
                        if (dicOrderCountByEachShop.ContainsKey(printShopId))
                        {
                            orderCount = dicOrderCountByEachShop[printShopId];
                        }

                        delivery = GetMELLEDORSendAddress(responseForLogisticsListShopNetsite, address, orderCount, ref isOpen, ref isEnough, ref isFindAddress);
                        Sys_shop shop = ToolServer.ShopData.GetShopById(printShopId);
                        if (!isOpen)
                        {
                            NotOpenShopName += shop.Name + ",";
                        }

                        if (!isEnough)
                        {
                            NotEnoughShopName += shop.Name + ",";
                        }
                        if (!isFindAddress)
                        {
                            NotFindAddressShopName += shop.Name + ",";
                        }
                        dicDelivery.Add(printShopId, delivery);
                    }
                    Log.WriteLog("查询商家和物流商的订购关系以及物流单号接口返回结果，" + responseForLogisticsListShopNetsite.Body);
                }

                // Messages have a fixed priority: not opened, then no matching address, then not
                // enough count. Only the last is phrased as a question, and callers find it by its
                // text and turn it into an OK/Cancel prompt.
                if (!isMultiShopPrint)
                {
                    if (!isOpen)//无物流商订购关系
                    {
                        errorMessage = "您当前未开通此电子面单，请找网点开通！";
                    }
                    else if (!isFindAddress)//无匹配地址
                    {
                        errorMessage = "匹配不到网点地址。请点击“切换网点”按钮，切换到正确的地址后再打印。";
                    }
                    else if (!isEnough)
                    {
                        errorMessage = "可用电子面单数不足，若后台确认没有单号，请找网点充值！\n若后台确认有充值单号，请点击“切换网点”按钮，切换到已有单号的地址后打印。此次是否选择继续打印？";
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(NotOpenShopName))
                    {
                        // Trim(',') drops the trailing separator, e.g. "A,B," becomes "A,B".
                        errorMessage = "以下店铺：" + NotOpenShopName.Trim(',') + "未开通此电子面单，请找网点开通！";
                    }
                    else if (!string.IsNullOrEmpty(NotFindAddressShopName))
                    {
                        errorMessage = "以下店铺：" + NotFindAddressShopName.Trim(',') + "匹配不到网点地址。请点击“切换网点”按钮，切换到正确的地址后再打印";
                    }
                    else if (!string.IsNullOrEmpty(NotEnoughShopName))
                    {
                        errorMessage = "以下店铺：" + NotEnoughShopName.Trim(',') + "的可用电子面单数不足，若后台确认没有单号，请找网点充值！\n若后台确认有充值单号，请点击“切换网点”按钮，切换到已有单号的地址后打印。此次是否选择继续打印？";
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, the map built so far is returned together with a generic error
                // text.
                errorMessage = "查询商家和物流商的订购关系以及物流单号使用报错";
                Log.WriteLog("查询商家和物流商的订购关系以及物流单号使用报错，原因：" + ex);
            }
            return dicDelivery;
        }
        /// <summary>
        /// 获取抖音发货地址
        /// </summary>
        /// <param name="response">查询商家和物流商的订购关系以及物流单号返回结果</param>
        /// <param name="sendAddress">发货地址字符串</param>
        /// <param name="orderCount">订单量</param>
        /// <returns></returns>
        public MELLEDORWaybillDelivery GetMELLEDORSendAddress(LogisticsListShopNetsiteResponse response, string sendAddress, int orderCount, ref bool isOpen, ref bool isEnough, ref bool isFindAddress)
        {
            // The flags start false on every call, so a shop counts as opened only when this
            // response shows it.
            isOpen = false;
            isEnough = false;
            isFindAddress = false;
            MELLEDORWaybillDelivery delivery = new MELLEDORWaybillDelivery();
            try
            {
                // The shop counts as opened when at least one netsite comes back; with no netsites
                // the returned delivery has count 0.
                if (response != null && response.data != null && response.data.netsites != null && response.data.netsites.Count > 0)
                {
                    isOpen = true;
                    LogisticsListShopNetsiteData data = response.data;
                    foreach (var netsite in data.netsites)
                    {
                        delivery = new MELLEDORWaybillDelivery();
                        // When company_type is 2, the remaining count is read from amount, with
                        // empty read as 0. Any other type gets 100000, so the count check passes
                        // for ordinary batches.
                        if (data.company_type == 2)
                        {
                            delivery.count = string.IsNullOrEmpty(netsite.amount) ? 0 : DataConvert.ToInt(netsite.amount);
                        }
                        else
                        {
                            delivery.count = 100000;
                        }
                        if (!string.IsNullOrEmpty(sendAddress))
                        {
                            foreach (Netsites_SenderAddress sa in netsite.sender_address)
                            {
                                // The address matches on province, city, district and detail
                                // concatenated, without the street name. Province "P", city "C",
                                // district "D" and detail "No.1" match the config value "PCDNo.1".
                                if (sa.province_name + sa.city_name + sa.district_name + sa.detail_address == sendAddress)
                                {
                                    delivery.province = sa.province_name;
                                    delivery.city = sa.city_name;
                                    delivery.district = sa.district_name;
                                    delivery.street = sa.street_name;
                                    delivery.detailAddress = sa.detail_address;
                                    isFindAddress = true;
                                    break;
                                }
                            }
                            if (!isFindAddress)
                            {
                                // No match on this netsite moves on to the next. If none matches,
                                // the delivery of the last netsite is returned with its count but
                                // with no address, and isFindAddress stays false.
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            // With no configured address, the first sender address of the first
                            // netsite is taken and the search stops.
                            delivery.province = netsite.sender_address[0].province_name;
                            delivery.city = netsite.sender_address[0].city_name;
                            delivery.district = netsite.sender_address[0].district_name;
                            delivery.street = netsite.sender_address[0].street_name;
                            delivery.detailAddress = netsite.sender_address[0].detail_address;
                            isFindAddress = true;
                            break;
                        }
                    }
                }
                // The check is strictly greater: an amount of 10 for 10 orders is not enough,
                // while 11 is.
                if (delivery.count > orderCount)
                {
                    isEnough = true;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取抖音取号的发货地址报错，原因：" + ex);
            }
            return delivery;
        }

        public void StartPrint()
        {
            // A fresh batch map for this run; GetWaybill fills it and Print drains it.
            _dicWaybill = new Dictionary<int, Dictionary<string, IList<Bill_orders>>>();
            //取号线程传递的参数集合类
            MELLEDORWaybillEntity entity = new MELLEDORWaybillEntity();
            entity.dicDelivery = _dicDelivery;
            entity.dicPrintNoAndOrderList = _dicPrintNoAndOrderList;
            //开启取号线程
            _getWaybillThread = new Thread(new ParameterizedThreadStart(GetWaybill));
            _getWaybillThread.IsBackground = true;
            _getWaybillThread.Start(entity);
            if (!_threadList.ContainsKey(_getWaybillThread.ManagedThreadId))
            {
                lock (_lockObj)
                {
                    _threadCount += 1;
                }
                _threadList.Add(_getWaybillThread.ManagedThreadId, _getWaybillThread);
            }

            //开始打印线程
            if (!_isOnlyGet)
            {
                // The consumer thread runs in parallel and polls _dicWaybill while GetWaybill is
                // still filling it.
                Thread _printBillThread = new Thread(new ThreadStart(Print));
                _printBillThread.IsBackground = true;
                _printBillThread.Start();
                if (!_threadList.ContainsKey(_printBillThread.ManagedThreadId))
                {
                    lock (_lockObj)
                    {
                        _threadCount += 1;
                    }
                    _threadList.Add(_printBillThread.ManagedThreadId, _printBillThread);
                }
            }
            // Waits on the UI thread, handling pending messages every 50 ms, until every worker
            // has decremented the shared counter.
            while (_threadCount > 0)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // Final counters are pushed to the view before it is closed or left open.
            PrintProgressBarView.SetLastProgress(_orderTotalCount, _waybillSuccesslCount, _printSuccessCount);

            if (!_isPrintError && !_isWaybillError)
            {
                _printProgressBarView.CloseView();
            }
            else
            {
                SetErrorMessage("打印已终止");
                _printProgressBarView.ShowCloseButton();
            }
        }


        //取号线程
        public void GetWaybill(object obj)
        {
            try
            {
                MELLEDORWaybillEntity parms = obj as MELLEDORWaybillEntity;
                Dictionary<string, IList<Bill_orders>> dic = parms.dicPrintNoAndOrderList;
                Dictionary<int, MELLEDORWaybillDelivery> dicDelivery = parms.dicDelivery;
                string _logisticsCompany = MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyNameToCN(_cpCode);
                string _printType = ToolServer.ConfigData.GetUserConfig("AppConfig", _logisticsCompany + "Print", _logisticsCompany + "PrintType", "");
                // For split "GetMore" printing, the expected waybill count is the sum of each
                // group's first SplitNums; otherwise it is one per group. Groups with SplitNums 2
                // and 3 give 5. Unlike the order total, this condition does not check for the "SF"
                // company.
                if (_isSplit && _printType == "GetMore")
                {
                    _logisticsTotalCount = 0;
                    foreach (string printNo in dic.Keys)
                    {
                        _logisticsTotalCount += dic[printNo][0].SplitNums;
                    }
                }
                else
                {
                    _logisticsTotalCount = dic.Count;
                }

                Log.WriteLog("总共需要打印的面单数量:" + _logisticsTotalCount);

                // index is the batch being filled, waybillCount counts processed orders for the
                // progress bar, and isShopOrder makes the template lookup run once per run.
                int index = 0;
                int waybillCount = 0;
                bool isShopOrder = false;
                foreach (string printNo in dic.Keys)
                {
                    string errorMessage = string.Empty;
                    IList<Bill_orders> orderList = dic[printNo];
                    // Sorts each group by Ordercode ascending, so the order that requests the
                    // number is the one with the smallest code. The cast needs each group to be a
                    // List<Bill_orders>.
                    Reverser<Bill_orders> reverser = new Jalrero.OrderCommon.Common.Reverser<Bill_orders>(new Bill_orders().GetType(), "Ordercode", ReverserInfo.Direction.ASC);
                    (orderList as List<Bill_orders>).Sort(reverser);
                    try
                    {
                        if (_printProgressBarView._GetWaybillProgressBar.InvokeRequired)
                        {
                            GetWaybillProgressChanged d = new GetWaybillProgressChanged(SetCurrentWaybillProgressChanged);
                            // The delegate's BeginInvoke/EndInvoke pair runs the setter on a
                            // thread-pool thread and waits for it to finish.
                            IAsyncResult result = d.BeginInvoke(_orderTotalCount, waybillCount + 1, "", null, null);
                            d.EndInvoke(result);
                        }
                        else
                        {
                            _printProgressBarView.SetCurrentWaybillProgress(_orderTotalCount, waybillCount + 1, "");
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("更新取号进度条报错，" + ex);
                    }
                    Bill_orders order = new Bill_orders();
                    if (orderList != null && orderList.Count > 0)
                    {
                        order = orderList[0];
                        // The template is fetched once, only for the MELLEDOR print tool, using
                        // the print shop mapped for the first group. The text that GetTemplate
                        // returns is not checked here.
                        if (_printTool == PrintToolEnum.MELLEDOR && !isShopOrder)
                        {
                            int shopId = 0;
                            if (_orderShopByPrintShop.ContainsKey(0))
                            {
                                shopId = _orderShopByPrintShop[0];
                            }
                            else
                            {
                                shopId = _orderShopByPrintShop[order.Shopid];
                            }
                            //设置快递模板相关参数
                            GetTemplate(shopId, _sys_shipTemplate);
                            isShopOrder = true;
                        }
                    }
                    // A number is requested when the first order is not marked as a package, or
                    // for every group when splitting. Other groups keep an empty error, so they
                    // count as successes and are queued with the number they already hold.
                    if (order.IsPackage == 0 || _isSplit)
                    {
                        //如果订单不是复合打印，取面单。
                        string oldNo = order.Logisticsno;
                        // MELLEDORWaybillGet may append sub-waybill clones to orderList, so the
                        // counts and batches below include them.
                        errorMessage = MELLEDORWaybillGet(order, orderList, dicDelivery, false);
                        if (string.IsNullOrEmpty(errorMessage))
                        {
                            // SaveData gets the number held before this request, so the split
                            // history can keep both the old and the new number.
                            SaveData(orderList, oldNo);
                        }
                    }
                    SetErrorMessage(errorMessage);
                    //读多线程取号问题造成的取号处理
                    lock (_lockWaybillCount)
                    {
                        waybillCount += orderList.Count;
                        if (string.IsNullOrEmpty(errorMessage))
                        {
                            _waybillSuccesslCount += orderList.Count;
                            // In GetMore mode, every order, including appended sub-waybills,
                            // becomes its own entry keyed by printNo plus a 1-based position. A
                            // batch is closed when the group ends or it reaches _documentNum
                            // entries. Group "P" with 3 orders and 20 per batch gives one batch
                            // {P1, P2, P3} at the current index, and index moves up by one.
                            if (_printType == "GetMore" && orderList.Count > 0)
                            {
                                Dictionary<string, IList<Bill_orders>> dicOrders = new Dictionary<string, IList<Bill_orders>>();
                                int num = 0;
                                foreach (var b in orderList)
                                {
                                    num += 1;
                                    IList<Bill_orders> bills = new List<Bill_orders>();
                                    bills.Add(b);
                                    dicOrders.Add(printNo + num.ToString(), bills);
                                    if (num == orderList.Count || dicOrders.Count == _documentNum)
                                    {
                                        _dicWaybill.Add(index, dicOrders);
                                        index++;
                                        dicOrders = new Dictionary<string, IList<Bill_orders>>();
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise whole groups are packed into the batch at index until
                                // it holds _documentNum groups, and then index moves on. With 20
                                // per batch, groups 1 to 20 fill batch 0 and group 21 opens batch
                                // 1.
                                if (!_dicWaybill.ContainsKey(index))
                                {
                                    Dictionary<string, IList<Bill_orders>> dicOrders = new Dictionary<string, IList<Bill_orders>>();
                                    dicOrders.Add(printNo, orderList);
                                    _dicWaybill.Add(index, dicOrders);
                                }
                                else
                                {
                                    _dicWaybill[index].Add(printNo, orderList);
                                    if (_dicWaybill[index].Count == _documentNum)
                                    {
                                        index++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A failed group is not queued for printing, and the run ends with the
                            // error state in the dialog.
                            _isWaybillError = true;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                SetErrorMessage("取号报错，" + ex.Message);
                Log.WriteLog("取号报错，" + ex);
            }
            finally
            {
                // Decrements the shared counter so StartPrint can stop waiting, then ends this
                // thread by aborting it, which raises ThreadAbortException.
                lock (_lockObj)
                {
                    _threadCount -= 1;
                }
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 获取抖音电子面单参数
        /// </summary>
        /// <param name="order"></param>
        /// <param name="billOrderList">复合订单列表</param>
        /// <returns></returns>
        public MELLEDORWaybillPrintEntity MELLEDORWaybillParameterGet(Bill_orders order, IList<Bill_orders> billOrderList, Dictionary<int, MELLEDORWaybillDelivery> dicDelivery)
        {
            // Gathers the request fields into a flat entity. On an exception the error is logged
            // and the partly filled entity is still returned, so later checks see empty fields
            // rather than null.
            MELLEDORWaybillPrintEntity entity = new MELLEDORWaybillPrintEntity();
            try
            {
                int shopId = 0;
                // Key 0 of the shop map wins when present; otherwise the order's own shop is
                // mapped. Either id must exist in dicDelivery or the lookup throws into the catch.
                if (_orderShopByPrintShop.ContainsKey(0))
                {
                    shopId = _orderShopByPrintShop[0];
                }
                else
                {
                    shopId = _orderShopByPrintShop[order.Shopid];
                }
                Sys_shop orderShop = ToolServer.ShopData.GetShopById(order.Shopid);
                MELLEDORWaybillDelivery delivery = dicDelivery[shopId];
                entity.printShopId = shopId;
                entity.logisticsCode = _cpCode;
                // Trim('A') strips 'A' from both ends once the code ends with 'A': "123A" becomes
                // "123" and "A12AA" becomes "12".
                entity.orderCode = order.Ordercode.EndsWith("A") ? order.Ordercode.Trim('A') : order.Ordercode;
                // Channel value depends only on the run's _sysId: "1" for 50, "54" for anything
                // else.
                if (_sysId == 50)
                {
                    entity.orderChannel = "1";
                }
                else
                {
                    entity.orderChannel = "54";
                }
                // Split runs send the order's package id and parcel count; MELLEDORWaybillGet uses
                // the count only for "SF" GetMore.
                if (_isSplit)
                {
                    entity.packId = DataConvert.ToString(order.SplitPackageId);
                    entity.parcelQty = order.SplitNums;
                }
                entity.senderProvinceName = delivery.province;
                entity.senderCityName = delivery.city;
                entity.senderDistrictName = delivery.district;
                entity.senderStreetName = delivery.street;
                entity.senderDetailAddress = delivery.detailAddress;
                Bill_delivery deliveryAddress = null;
                // Without an address id, the system's list is used. A single entry is taken as is;
                // with several, the first one marked default is taken, and if none is, the sender
                // contact fields stay unset.
                if (order.Deliveryaddressid == 0)
                {
                    IList<Bill_delivery> deiveryList = _caiNiaoDao.GetBillDeliveryAddressesList(_sysId);
                    if (deiveryList != null && deiveryList.Count > 0)
                    {
                        if (deiveryList.Count > 1)
                        {
                            foreach (var temp in deiveryList)
                            {
                                if (temp.Isdefault)
                                {
                                    deliveryAddress = temp;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            deliveryAddress = deiveryList[0];
                        }
                    }
                }
                else
                {
                    deliveryAddress = _caiNiaoDao.GetBillDeliveryAddress(_sysId, order.Deliveryaddressid);
                }
                if (deliveryAddress != null)
                {
                    entity.senderName = PrintCommonPresenter.GetConvertStr(deliveryAddress.Contact);
                    entity.senderMobile = deliveryAddress.Mobile;
                    entity.senderPhone = deliveryAddress.Telephone;
                }
                // The receiver district is split on spaces into province, city and district, and
                // extra parts are ignored. "P C D" gives P, C and D. Text without a space leaves
                // all three empty, and MELLEDORWaybillGet then rejects the order.
                if (!string.IsNullOrEmpty(order.Receiverdistrict) && order.Receiverdistrict.Contains(" "))
                {
                    string[] address = order.Receiverdistrict.Split(' ');
                    for (int i = 0; i < address.Length; i++)
                    {
                        if (i == 0)
                        {
                            entity.receiverProvinceName = address[i];
                        }
                        else if (i == 1)
                        {
                            entity.receiverCityName = address[i];
                        }
                        else if (i == 2)
                        {
                            entity.receiverDistrictName = address[i];
                        }
                    }
                }
                string streeName = order.ReceiverStreeName;
                string receiveStreetAddress = PrintCommonPresenter.GetConvertStr(order.Receiverstreetaddress);
                // Drops everything up to and including the first occurrence of the street name.
                // "xxS Road 5" with street "S" becomes " Road 5".
                if (!string.IsNullOrEmpty(streeName) && receiveStreetAddress.Contains(streeName))
                {
                    receiveStreetAddress = receiveStreetAddress.Substring(receiveStreetAddress.IndexOf(streeName) + streeName.Length, receiveStreetAddress.Length - receiveStreetAddress.IndexOf(streeName) - streeName.Length);
                }
                entity.receiverStreetName = streeName;
                // Plain receiver values are used when the run's _sysId is 0 and the order's SysId
                // is not 50. Otherwise the encrypted address, name and phone are preferred
                // whenever they are present.
                if (_sysId == 0 && order.SysId != 50)
                {
                    entity.receiverDetailAddress = receiveStreetAddress;
                }
                else if (string.IsNullOrEmpty(order.EncryptReceiverAddress))
                {
                    entity.receiverDetailAddress = receiveStreetAddress;
                }
                else
                {
                    entity.receiverDetailAddress = order.EncryptReceiverAddress;
                }
                if (_sysId == 0 && order.SysId != 50)
                {
                    entity.receiverName = order.Receivername;
                    entity.receiverMobile = order.Receivermobile;
                }
                else
                {
                    if (string.IsNullOrEmpty(order.EncryptReceiverName))
                    {
                        entity.receiverName = order.Receivername;
                    }
                    else
                    {
                        entity.receiverName = order.EncryptReceiverName;
                    }
                    if (string.IsNullOrEmpty(order.EncryptReceiverPhone))
                    {
                        entity.receiverMobile = order.Receivermobile;
                    }
                    else
                    {
                        entity.receiverMobile = order.EncryptReceiverPhone;
                    }
                }
                entity.receiverPhone = order.Receiverphone;
                string productName = PrintCommonPresenter.GetConvertStr(order.Productname);
                string sellProperty = PrintCommonPresenter.GetConvertStr(order.ProductSellPropertys);
                // Product name and sale properties keep only the text before the first comma, cut
                // to 30 characters, e.g. "Shirt,Hat" becomes "Shirt".
                if (productName.Trim().Contains(","))
                {
                    productName = productName.Substring(0, productName.IndexOf(','));
                }
                if (productName.Length > 30)
                {
                    productName = productName.Substring(0, 30);
                }
                if (sellProperty.Trim().Contains(","))
                {
                    sellProperty = sellProperty.Substring(0, sellProperty.IndexOf(','));
                }
                if (sellProperty.Length > 30)
                {
                    sellProperty = sellProperty.Substring(0, 30);
                }
                //商品规格
                entity.itemName = productName;
                entity.itemSpecs = sellProperty;

                #region 默认值设置
                //顺丰物流特有默认值传默认值
                if (_cpCode == "shunfeng")
                {
                    // Pay method comes from config for "shunfeng", with "1" when unset. For other
                    // codes it stays 0, and MELLEDORWaybillGet then omits it.
                    string payType = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNPayType", "SFKDNPayTypeValue", "");
                    if (string.IsNullOrEmpty(payType))
                    {
                        payType = "1";
                    }
                    entity.payMethod = DataConvert.ToInt(payType);
                }
                #endregion

                // Item count is the number of orders in the group, not their quantities.
                entity.itemCount = billOrderList.Count;
                entity.remark = order.Buyermessage;
                // userId is the order shop's Appkey only for sysId-50 shops that have one; every
                // other case sends -1.
                if (orderShop != null && !string.IsNullOrEmpty(orderShop.Appkey) && orderShop.Sysid ==50)
                {
                    entity.userId = DataConvert.ToInt(orderShop.Appkey);
                }
                else
                {
                    entity.userId = -1;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取抖音面单请求参数时报错，原因：" + ex);
            }
            return entity;
        }

        //获取抖音电子面单
        public string MELLEDORWaybillGet(Bill_orders order, IList<Bill_orders> billOrderList, Dictionary<int, MELLEDORWaybillDelivery> dicDelivery, bool isGetNew)
        {
            // Builds and sends one create-order request for the group's first order, then writes
            // the result onto every order in the group. It returns empty on success and an error
            // text otherwise, including for exceptions.
            string errorMessage = string.Empty;
            try
            {
                string _logisticsCompany = MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyNameToCN(_cpCode);
                string _printType = ToolServer.ConfigData.GetUserConfig("AppConfig", _logisticsCompany + "Print", _logisticsCompany + "PrintType", "");
                MELLEDORWaybillPrintEntity waybillEntity = MELLEDORWaybillParameterGet(order, billOrderList, dicDelivery);
                // Comma-joined order codes, used only in error messages.
                string oIds = string.Empty;
                foreach (var billorder in billOrderList)
                {
                    oIds += billorder.Ordercode + ",";
                }
                oIds = oIds.Trim(',');
                if (waybillEntity == null)
                {
                    errorMessage = "订单编号为：" + oIds + "获取抖音面单请求参数报错";
                    return errorMessage;
                }
                // Missing receiver province, city, district or detail stops the group here, before
                // any remote call.
                if (string.IsNullOrEmpty(waybillEntity.receiverProvinceName) || string.IsNullOrEmpty(waybillEntity.receiverCityName) || string.IsNullOrEmpty(waybillEntity.receiverDistrictName) || string.IsNullOrEmpty(waybillEntity.receiverDetailAddress))
                {
                    errorMessage = "订单编号为：" + oIds + "的订单取号时出错：未获取到收件人地址";
                    return errorMessage;
                }
                LogisticsNewCreateOrderRequest requestForLogisticsNewCreateOrder = new LogisticsNewCreateOrderRequest();
                requestForLogisticsNewCreateOrder.logistics_code = waybillEntity.logisticsCode;
                requestForLogisticsNewCreateOrder.user_id = waybillEntity.userId;
                //发件人地址
                SenderInfo_Address senderInfoAddress = new SenderInfo_Address();
                senderInfoAddress.country_code = "CHN";
                senderInfoAddress.province_name = waybillEntity.senderProvinceName;
                senderInfoAddress.city_name = waybillEntity.senderCityName;
                senderInfoAddress.district_name = waybillEntity.senderDistrictName;
                senderInfoAddress.street_name = waybillEntity.senderStreetName;
                senderInfoAddress.detail_address = waybillEntity.senderDetailAddress;
                //发件人contact
                SenderInfo_Contact senderInfoContact = new SenderInfo_Contact();
                senderInfoContact.name = waybillEntity.senderName;
                // Only one sender contact number is sent: the mobile when present, otherwise the
                // landline.
                if (!string.IsNullOrEmpty(waybillEntity.senderMobile))
                {
                    senderInfoContact.mobile = waybillEntity.senderMobile;
                }
                else
                {
                    senderInfoContact.phone = waybillEntity.senderPhone;
                }
                SenderInfo senderInfo = new SenderInfo();
                senderInfo.address = senderInfoAddress;
                senderInfo.contact = senderInfoContact;

                requestForLogisticsNewCreateOrder.sender_info = senderInfo;

                List<OrderInfos> orderInfos = new List<OrderInfos>();
                OrderInfos orderInfo = new OrderInfos();
                orderInfo.order_id = waybillEntity.orderCode;
                // Split runs send the package id. An "SF" GetMore run with a non-zero parcel count
                // also sends total_pack_count, so one request covers several parcels, which then
                // return as sub-waybill codes.
                if (_isSplit)
                {
                    if (!string.IsNullOrEmpty(waybillEntity.packId))
                    {
                        orderInfo.pack_id = waybillEntity.packId;
                    }
                    if (_logisticsCompany == "SF" && _printType == "GetMore" && waybillEntity.parcelQty != 0)
                    {
                        orderInfo.total_pack_count = DataConvert.ToString(waybillEntity.parcelQty);
                    }
                }

                #region 获取面单增值服务，如果有返回，如果没有不返回
                // Value-added services are attached only when the lookup returns at least one
                // entry.
                Dictionary<string, string> dicDYServices = PrintCommonPresenter.GetDYService(_cpCode, order.Payment, order.Payacounttype, _sysId);
                if (dicDYServices != null)
                {
                    List<OrderInfos_ServiceList> serviceList = new List<OrderInfos_ServiceList>();
                    foreach (var serviceCode in dicDYServices.Keys)
                    {
                        OrderInfos_ServiceList serv = new OrderInfos_ServiceList();
                        serv.service_code = serviceCode;
                        serv.service_value = dicDYServices[serviceCode];
                        serviceList.Add(serv);
                    }
                    if (serviceList != null && serviceList.Count > 0)
                    {
                        orderInfo.service_list = serviceList;
                    }
                }
                #endregion

                //收件人地址
                OrderInfos_ReceiverInfo_Address orderInfoListReceiverAddress = new OrderInfos_ReceiverInfo_Address();
                orderInfoListReceiverAddress.country_code = "CHN";
                orderInfoListReceiverAddress.province_name = waybillEntity.receiverProvinceName;
                orderInfoListReceiverAddress.city_name = waybillEntity.receiverCityName;
                orderInfoListReceiverAddress.district_name = waybillEntity.receiverDistrictName;
                orderInfoListReceiverAddress.street_name = waybillEntity.receiverStreetName;
                orderInfoListReceiverAddress.detail_address = waybillEntity.receiverDetailAddress;
                OrderInfos_ReceiverInfo_contact orderInfoReceiverContact = new OrderInfos_ReceiverInfo_contact();
                orderInfoReceiverContact.name = waybillEntity.receiverName;
                if (!string.IsNullOrEmpty(waybillEntity.receiverMobile))
                {
                    orderInfoReceiverContact.mobile = waybillEntity.receiverMobile;
                }
                else
                {
                    orderInfoReceiverContact.phone = waybillEntity.receiverPhone;
                }
                OrderInfos_ReceiverInfo orderInfoListReceiverInfo = new OrderInfos_ReceiverInfo();
                orderInfoListReceiverInfo.address = orderInfoListReceiverAddress;
                orderInfoListReceiverInfo.contact = orderInfoReceiverContact;
                orderInfo.receiver_info = orderInfoListReceiverInfo;

                //订单详情-面单列表
                List<OrderInfos_Items> orderInfoItems = new List<OrderInfos_Items>();
                foreach (var temp in billOrderList)
                {
                    OrderInfos_Items item = new OrderInfos_Items();
                    // Names longer than 100 characters are cut to their first 99, and the cut name
                    // is written back to the order object. An empty name gets a placeholder, and a
                    // quantity of 0 or less is sent as 1.
                    if (!string.IsNullOrEmpty(temp.Productname) && temp.Productname.Length > 100)
                    {
                        temp.Productname = temp.Productname.Substring(0, 99);
                    }
                    item.item_name = string.IsNullOrEmpty(temp.Productname) ? "Contoso商品" : temp.Productname;
                    item.item_count = temp.Nums <= 0 ? 1 : temp.Nums;
                    orderInfoItems.Add(item);
                }
                orderInfo.items = orderInfoItems;
                // For "SF", product type comes from config with "1" as the default. For "JD", the
                // configured value is mapped by ProductTypeGetter and omitted when unset.
                if (_logisticsCompany == "SF")
                {
                    string productType = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNShipType", _logisticsCompany + "KDNShipTypeValue", "");
                    if (!string.IsNullOrEmpty(productType))
                    {
                        orderInfo.product_type = productType;
                    }
                    else
                    {
                        orderInfo.product_type = "1";
                    }
                }
                else if (_logisticsCompany == "JD")
                {
                    string productType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBService", _logisticsCompany + "TBServiceTransPortTypeValue", "");
                    if (!string.IsNullOrEmpty(productType))
                    {
                        orderInfo.product_type = ProductTypeGetter.GetJDProductTypeToDY(DataConvert.ToInt(productType));
                    }
                }
                //支付类型：寄方付 1， 第三方付（此时需要传 third_id）2
                if (waybillEntity.payMethod != 0)
                {
                    orderInfo.pay_method = waybillEntity.payMethod;
                }
                if (!string.IsNullOrEmpty(waybillEntity.remark))
                {
                    orderInfo.remark = waybillEntity.remark;
                }
                if (!string.IsNullOrEmpty(waybillEntity.orderChannel))
                {
                    requestForLogisticsNewCreateOrder.order_channel = waybillEntity.orderChannel;
                }
                orderInfos.Add(orderInfo);
                requestForLogisticsNewCreateOrder.order_infos = orderInfos;
                // The request is logged as hand-built JSON around the serialized order and sender
                // parts.
                Renrafen.CommonUtil.Log.WriteLog("抖音电子面单取号参数：{\"logistics_code\":\"" + waybillEntity.logisticsCode + "\",\"order_infos\":" + JsonConvert.SerializeObject(orderInfos) + ",\"sender_info\":" + JsonConvert.SerializeObject(senderInfo) + ",\"order_channel\":\"" + waybillEntity.orderChannel + "\",\"user_id\":\"" + waybillEntity.userId + "\"}");
                LogisticsNewCreateOrderResponse responseForLogisticsNewCreateOrder = ToolServer.MELLEDOR.Order.LogisticsNewCreateOrder(requestForLogisticsNewCreateOrder, waybillEntity.printShopId);
                // No ebill_infos means failure. The message appends the response message when it
                // is not "success", plus the first err_msg, and is stored on the first order.
                if (responseForLogisticsNewCreateOrder == null || responseForLogisticsNewCreateOrder.data == null || responseForLogisticsNewCreateOrder.data.ebill_infos == null || responseForLogisticsNewCreateOrder.data.ebill_infos.Count == 0)
                {
                    errorMessage = "订单编号：" + oIds + "获取抖音电子面单号接口错误";
                    if (responseForLogisticsNewCreateOrder != null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("获取抖音电子面单号接口错误,返回结果为：" + responseForLogisticsNewCreateOrder.Body);
                    }
                    if (responseForLogisticsNewCreateOrder != null)
                    {
                        errorMessage += ",错误原因：";
                        if (!string.IsNullOrEmpty(responseForLogisticsNewCreateOrder.message) && responseForLogisticsNewCreateOrder.message != "success")
                        {
                            errorMessage += responseForLogisticsNewCreateOrder.message + ",";
                        }
                        if (responseForLogisticsNewCreateOrder.data != null && responseForLogisticsNewCreateOrder.data.err_infos != null && responseForLogisticsNewCreateOrder.data.err_infos.Count > 0)
                        {
                            errorMessage += responseForLogisticsNewCreateOrder.data.err_infos[0].err_msg + ",";
                        }
                        errorMessage = errorMessage.Trim(',');
                        Renrafen.CommonUtil.Log.WriteLog("获取抖音电子面单号接口错误" + errorMessage);
                    }
                    order.ErrorMsg = errorMessage;
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取抖音电子面单号接口成功,返回结果为：" + responseForLogisticsNewCreateOrder.Body);
                    // Only the first ebill info is used, since the request carries one order.
                    Ebill_Infos info = responseForLogisticsNewCreateOrder.data.ebill_infos[0];
                    string signature = string.Empty;
                    string encryptedData = string.Empty;
                    // isSuccess defaults to true, so other print tools skip fetching print data
                    // and still succeed.
                    bool isSuccess = true;
                    if (_printTool == PrintToolEnum.MELLEDOR || isGetNew)//如果抖音组件打印或者右键新取电子面单号都需要获取其密文和签名
                    {
                        isSuccess = GetPrintData(waybillEntity.printShopId, info.track_no, ref encryptedData, ref signature);
                    }
                    //如果去密失败则代表取号不成功
                    if (!isSuccess)
                    {
                        errorMessage = "运单号" + order.Logisticsno + "获取密文失败";
                        order.ErrorMsg = errorMessage;
                        Renrafen.CommonUtil.Log.WriteLog(errorMessage);
                    }
                    else
                    {
                        // IsSplitPrinted becomes 2 for "SF" GetMore splits, 1 for other splits and
                        // 0 without splitting. SaveData copies this into the split record.
                        if (_isSplit)
                        {
                            if (_logisticsCompany == "SF" && _printType == "GetMore")
                            {
                                order.IsSplitPrinted = 2;
                            }
                            else
                            {
                                order.IsSplitPrinted = 1;
                            }

                        }
                        else
                        {
                            order.IsSplitPrinted = 0;
                        }
                        order.EncryptedData = encryptedData;
                        order.Signature = signature;
                        //获取打印商家，方便批量解密
                        Sys_shop shop = ToolServer.ShopData.GetShopById(waybillEntity.printShopId);
                        // PrintedShopId stores the print shop's Appkey, not its local id.
                        order.PrintedShopId = DataConvert.ToInt(shop.Appkey);

                        order.Logisticsno = info.track_no;
                        order.PackageCenterCode = info.package_center_code;
                        order.PackageCenterName = info.package_center_name;
                        order.KcSaleCheckCode = info.package_center_code + "," + info.package_center_name;
                        order.RouteCode = info.sort_code;
                        order.KcSaleCheckInCode = info.sort_code;
                        order.ShortAddress = info.short_address_code;
                        order.ExtraResp = info.extra_resp;


                        // Numbers fetched through MELLEDORNewWaybillGet (isGetNew) are marked as
                        // package 1; batch fetches reset the mark to 0.
                        if (isGetNew)
                        {
                            order.IsPackage = 1;
                        }
                        else
                        {
                            order.IsPackage = 0;
                        }

                        IList<Bill_orders> orderList = new List<Bill_orders>();
                        orderList.Add(order);
                        // The first order is saved with the new number. Each other order in the
                        // group first gets the first order's waybill data through GetBill, then is
                        // saved on its own.
                        _caiNiaoService.UpdateOrderLogisticNo(_sysId, orderList);
                        if (billOrderList.Count > 1)
                        {
                            for (int i = 1; i < billOrderList.Count; i++)
                            {
                                PrintCommonPresenter.GetBill(billOrderList[i], order, order.PrintedShopId);
                                IList<Bill_orders> orderList1 = new List<Bill_orders>();
                                orderList1.Add(billOrderList[i]);
                                _caiNiaoService.UpdateOrderLogisticNo(_sysId, orderList1);
                            }
                        }

                        #region 副单好获取
                        // Sub-waybill codes arrive comma-separated. Each becomes a clone of the
                        // first order with IsSplitPrinted 3 and its own print data, appended to
                        // billOrderList, which is the caller's list. A print-data failure sets the
                        // returned message.
                        if (!string.IsNullOrEmpty(info.sub_waybill_codes))
                        {
                            var subWaybillCodes = info.sub_waybill_codes.Split(',');
                            if (subWaybillCodes.Length > 0)
                            {
                                foreach (var subWaybillCode in subWaybillCodes)
                                {
                                    if (_printTool == PrintToolEnum.MELLEDOR || isGetNew)//如果抖音组件打印或者右键新取电子面单号都需要获取其密文和签名
                                    {
                                        isSuccess = GetPrintData(waybillEntity.printShopId, subWaybillCode, ref encryptedData, ref signature);
                                    }
                                    //如果解密失败则代表取号不成功
                                    if (!isSuccess)
                                    {
                                        errorMessage = "运单号" + order.Logisticsno + "获取密文失败";
                                        order.ErrorMsg = errorMessage;
                                        Renrafen.CommonUtil.Log.WriteLog(errorMessage);
                                    }

                                    Bill_orders subOrder = order.Clone();
                                    subOrder.IsSplitPrinted = 3;
                                    subOrder.Logisticsno = subWaybillCode;
                                    subOrder.EncryptedData = encryptedData;
                                    subOrder.Signature = signature;
                                    billOrderList.Add(subOrder);
                                }

                            }
                        }
                        #endregion

                    }
                }
                return errorMessage;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("抖音电子面单取号报错，原因：" + ex);
                return "抖音电子面单取号报错，原因：" + ex.Message;
            }
        }

        /// <summary>
        /// 保存相关表
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="oldNo"></param>
        public void SaveData(IList<Bill_orders> billOrderList, string oldNo)
        {
            // For each order it writes a split record, a waybill-number history when splitting,
            // and a count record. An exception stops the rest of the loop and is only logged.
            try
            {
                foreach (var order in billOrderList)
                {
                    // Records are keyed by order code, waybill number and "MELLEDOR". An existing
                    // record is left unchanged.
                    Bill_SplitRecord record = _splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "MELLEDOR");
                    if (record == null)
                    {
                        record = new Bill_SplitRecord();
                        record.OrderCode = order.Ordercode;
                        record.WaybillCode = order.Logisticsno;
                        record.PrintType = "MELLEDOR";
                        // Split runs copy IsSplitPrinted and use SplitPackageId as the print
                        // index; single prints store 0 and mark IsSinglePrinted.
                        if (_isSplit)
                        {
                            record.IsSplitPrinted = order.IsSplitPrinted;
                            record.IsSinglePrinted = 0;
                            record.PrintIndex = order.SplitPackageId;
                        }
                        else
                        {
                            record.IsSplitPrinted = 0;
                            record.IsSinglePrinted = 1;
                            record.PrintIndex = 0;
                        }

                        record.CreateTime = DateTime.Now;
                        _splitRecordService.InsertOrUpdate(record);
                    }

                    if (_isSplit)
                    {
                        Bill_LogisticsNoCounts logistics = _caiNiaoService.GetLogisticsNoCount(order.Ordercode, _sysId);
                        if (logistics != null)
                        {
                            // The new number is appended only when the stored comma list does not
                            // already contain it as a substring.
                            if (logistics.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                            {
                                logistics.LogisticsNo = logistics.LogisticsNo + "," + order.Logisticsno;
                            }
                        }
                        else
                        {
                            logistics = new Bill_LogisticsNoCounts();
                            logistics.ShopId = order.Shopid;
                            logistics.ShopName = order.SellShopName;
                            logistics.OrderCode = order.Ordercode;
                            logistics.ShopName = "抖音";
                            // A new history starts with the old number followed by the new one,
                            // e.g. old "A1" and new "B2" give "A1,B2". When the numbers are equal,
                            // or there was no old number, only one number is stored.
                            if (!string.IsNullOrEmpty(oldNo))
                            {
                                if (order.Logisticsno == oldNo)
                                {
                                    logistics.LogisticsNo = oldNo;
                                }
                                else if (!string.IsNullOrEmpty(oldNo))
                                {
                                    logistics.LogisticsNo = oldNo + "," + order.Logisticsno;
                                }
                                else
                                {
                                    logistics.LogisticsNo = order.Logisticsno;
                                }
                            }
                            else
                            {
                                logistics.LogisticsNo = order.Logisticsno;
                            }

                        }
                        logistics.Modifytime = DateTime.Now;
                        _caiNiaoService.InsertOrUpdateLogisticNoCount(logistics, _sysId);
                    }
                    // One count record per order, sub-waybill clones included.
                    PrintCommonPresenter.SaveWaybillCountRecord(order, _sysId, "抖音电子面单接口", 1);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("保存相关表报错，原因：" + ex);
            }
        }

        /// <summary>
        /// 获取快递模板
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="sys_shipTemplate"></param>
        /// <returns></returns>
        public string GetTemplate(int shopId, Sys_shipTemplate sys_shipTemplate)
        {
            try
            {
                // Finds the print template URL for _cpCode in the shop's template list and stores
                // it in config under the local template id. It returns a failure text when no URL
                // is found, and empty otherwise, also after an exception.
                string templateUrl = string.Empty;
                LogisticsTemplatelistRequest requestForLogisticsTemplatelist = new LogisticsTemplatelistRequest();
                LogisticsTemplatelistResponse responseForLogisticsTemplatelist = ToolServer.MELLEDOR.Order.LogisticsTemplatelist(requestForLogisticsTemplatelist, shopId);

                Renrafen.CommonUtil.Log.WriteLog("获取打印模板返回结果：" + responseForLogisticsTemplatelist.Body);
                if (responseForLogisticsTemplatelist == null || responseForLogisticsTemplatelist.data == null || responseForLogisticsTemplatelist.data.template_data == null || responseForLogisticsTemplatelist.data.template_data.Count == 0)
                {
                    if (responseForLogisticsTemplatelist != null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("获取打印模板失败：" + responseForLogisticsTemplatelist.message);
                    }
                }
                else
                {
                    foreach (var companyTemplate in responseForLogisticsTemplatelist.data.template_data)
                    {
                        if (companyTemplate.logistics_code == _cpCode)
                        {
                            // Page type defaults to "secondPage", which wants template_type "2";
                            // any other setting wants "1". The first matching template wins.
                            string _templateByType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", sys_shipTemplate.Id + "CaiNiaoPrintPageValue", "secondPage");
                            string _templateByStandard = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", sys_shipTemplate.Id + "NotStandardTemplateValue", "false");
                            foreach (var template in companyTemplate.template_infos)
                            {
                                if (_cpCode == "shunfeng")
                                {
                                    // For "shunfeng" set to "FM150", templates whose code lacks
                                    // "150" are skipped entirely, and the first one containing
                                    // "150" is taken.
                                    if (_templateByStandard == "FM150")
                                    {
                                        if (!template.template_code.Contains("150"))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            templateUrl = template.template_url;
                                            break;
                                        }
                                    }
                                }
                                if (_templateByType == "secondPage")
                                {
                                    if (template.template_type == "2")
                                    {
                                        templateUrl = template.template_url;
                                    }
                                }
                                else
                                {
                                    if (template.template_type == "1")
                                    {
                                        templateUrl = template.template_url;
                                    }
                                }
                                if (!string.IsNullOrEmpty(templateUrl))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                if (string.IsNullOrEmpty(templateUrl))
                {
                    return "获取打印模板失败";
                }
                // The URL is saved per local template id and overwrites any earlier value.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "DYPrintTemplate", sys_shipTemplate.Id + "DYPrintTemplateValue", templateUrl);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取打印模板报错，原因：" + ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取抖音物流模板渲染参数，用于给客户端解密
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="logisticsno"></param>
        /// <param name="encryptedData"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        public bool GetPrintData(int shopId, string logisticsno, ref string encryptedData, ref string sign)
        {

            try
            {
                // Outputs are cleared first, so a failed call never hands back values from an
                // earlier waybill.
                sign = string.Empty;
                encryptedData = string.Empty;
                LogisticsWaybillApplyRequest request = new LogisticsWaybillApplyRequest();
                request.waybill_applies = new List<Waybill_Apply>{ 
                    new Waybill_Apply { logistics_code = _cpCode, track_no=logisticsno}
                };
                Renrafen.CommonUtil.Log.WriteLog("获取打印数据请求参数：{\"waybill_applies\":" + JsonConvert.SerializeObject(request.waybill_applies) + "}");
                // The request asks for exactly one waybill; RepeatCallInterface retries it up to
                // three times.
                LogisticsWaybillApplyResponse response = RepeatCallInterface(request, shopId);
                if (response == null || response.data == null || response.data.waybill_infos == null || response.data.waybill_infos.Count == 0)
                {
                    if (response != null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("获取打印数据错误，返回结果：" + response.Body);
                    }
                    return false;
                }
                else
                {
                    Waybill_info info = response.data.waybill_infos[0];
                    // Only accepted when the first returned info has the requested track number.
                    // Otherwise the outputs stay empty and the empty check below returns false.
                    if (info != null && info.track_no == logisticsno)
                    {
                        sign = info.sign;
                        encryptedData = info.print_data;
                    }
                    Renrafen.CommonUtil.Log.WriteLog("获取打印数据成功，返回结果：" + response.Body);
                    if (string.IsNullOrEmpty(encryptedData) || string.IsNullOrEmpty(sign))//如果密文和签名返回为空
                    {
                        return false;//代表解密不成功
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
        /// 重复调用获取打印密文
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public LogisticsWaybillApplyResponse RepeatCallInterface(LogisticsWaybillApplyRequest request, int shopId)
        {
            // Tries up to three times and stops at the first response carrying waybill infos. It
            // pauses 100 ms after each empty attempt and handles pending messages of the calling
            // thread before each try. The last response is returned, which may be null or empty.
            LogisticsWaybillApplyResponse response = new LogisticsWaybillApplyResponse();
            for (int i = 0; i < 3; i++)
            {
                Application.DoEvents();
                response = ToolServer.MELLEDOR.Order.LogisticsWaybillApply(request, shopId);
                if (response != null)
                {
                    if (response.data != null && response.data.waybill_infos != null && response.data.waybill_infos.Count > 0)
                    {
                        Thread.Sleep(50);
                        break;
                    }
                    else
                    {
                        Renrafen.CommonUtil.Log.WriteLog("获取打印数据错误，返回结果：" + response.Body);
                    }

                }
                Thread.Sleep(100);
            }
            return response;
        }

        #region 打印主体
        //打印
        public void Print()
        {
            // Print runs in two passes. The first pass opens the print manager only to apply
            // printer settings and then closes it. The second reopens it and prints batches while
            // GetWaybill is still producing them.
            string errorMessage = string.Empty;
            IntPtr handlerPrintManager = new IntPtr();
            IntPtr handlerPrinter = new IntPtr();
            string strAppID = string.Empty;
            try
            {
                //开始更新打印进度条回调函数
                StartPrintProgressChanged s = new StartPrintProgressChanged(SetStartPrintProgressChanged);
                // BeginInvoke on the delegate starts the progress setter on a thread-pool thread
                // without waiting for it.
                s.BeginInvoke(_orderTotalCount, null, null);
                if (_printTool == PrintToolEnum.MELLEDOR || _printTool == PrintToolEnum.Default)
                {
                    errorMessage = _service.StartPrintManager(_sysId, _cpCode, _printTool, _logisticsTotalCount, _orderItemSplitDic, ref handlerPrintManager, ref handlerPrinter);
                    if (isContinue(errorMessage))
                    {
                        #region 设置打印是否有业务标识
                        // When RequestID is unset, a value from the host name and time is saved to
                        // config for later runs.
                        strAppID = ToolServer.ConfigData.GetUserConfig("AppConfig", "RequestID", "RequestIDValue", "");
                        if (string.IsNullOrEmpty(strAppID))
                        {
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "RequestID", "RequestIDValue", Dns.GetHostName() + DateTime.Now.ToShortTimeString());
                        }
                        #endregion

                        #region 设置打印机相关参数
                        errorMessage = _service.SetPrintConfig(_sys_shipTemplate, strAppID, _printer, handlerPrinter);
                        //因为组件和插件打印参数设置上有冲突，所以这边的报错要做处理
                        if (!string.IsNullOrEmpty(errorMessage) && (_printTool == PrintToolEnum.MELLEDOR))
                        {
                            Renrafen.CommonUtil.Log.WriteLog("抖音组件设置打印机报错:" + errorMessage);
                            errorMessage = string.Empty;
                        }
                        #endregion
                    }
                    string closeMessage = _service.ClosePrintManager(handlerPrintManager);
                    // The close message counts only when no earlier step reported an error.
                    errorMessage = string.IsNullOrEmpty(errorMessage) ? closeMessage : errorMessage;

                }
                else
                {
                    errorMessage = "请选择抖音组件或菜鸟组件打印";
                }

                if (isContinue(errorMessage))
                {
                    errorMessage = _service.StartPrintManager(_sysId, _cpCode, _printTool, _logisticsTotalCount, _orderItemSplitDic, ref handlerPrintManager, ref handlerPrinter);
                    if (isContinue(errorMessage))
                    {
                        strAppID = ToolServer.ConfigData.GetUserConfig("AppConfig", "RequestID", "RequestIDValue", "");
                        if (string.IsNullOrEmpty(strAppID))
                        {
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "RequestID", "RequestIDValue", Dns.GetHostName() + DateTime.Now.ToShortTimeString());
                        }

                        int x = 0;
                        int y = 0;
                        double mod = 0;
                        // Expected size of the first batch and the number of batches. With 45
                        // waybills and 20 per batch, x is 20 and mod is ceil(45 / 20) = 3; with 12
                        // waybills, x is 12 and mod is 1.
                        if (_logisticsTotalCount < _documentNum)
                        {
                            x = _logisticsTotalCount;
                            mod = 1;
                        }
                        else if (_logisticsTotalCount >= _documentNum)
                        {
                            x = _documentNum;
                            mod = Math.Ceiling((_logisticsTotalCount * 1.0) / DataConvert.ToDouble(_documentNum));
                        }

                        // Loops while the producer is alive or batches remain. It does not sleep,
                        // so it polls continuously until batch y reaches its expected size.
                        while (_getWaybillThread.IsAlive || (_dicWaybill != null && _dicWaybill.Count > 0))
                        {
                            if (_dicWaybill != null && _dicWaybill.Count > 0)
                            {
                                // Once the producer has ended and one batch is left, that batch's
                                // actual size is expected, since the last group can be short.
                                if (!_getWaybillThread.IsAlive && _dicWaybill.Count == 1)
                                {
                                    x = _dicWaybill[y].Count;//解决最后一组的数据面单数可能会小于_documentNum
                                }

                                // Only a batch that has reached its expected size is printed; a
                                // partial batch waits for more entries.
                                if (_dicWaybill[y].Count == x)
                                {
                                    try
                                    {
                                        if (_printProgressBarView._PrintProgressBar.InvokeRequired)
                                        {
                                            PrintProgressChanged d = new PrintProgressChanged(SetCurrentPrintProgressChanged);
                                            IAsyncResult result = d.BeginInvoke(_orderTotalCount, _printSuccessCount + 1, "", null, null);
                                            d.EndInvoke(result);
                                        }
                                        else
                                        {
                                            _printProgressBarView.SetCurrentPrintProgress(_orderTotalCount, _printSuccessCount + 1, "", _documentNum);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog("更新打印进度条报错，" + ex);
                                    }
                                    // The print service receives the whole batch. _isPrint is
                                    // passed through as the service's own flag, and any error ends
                                    // the loop through isContinue.
                                    errorMessage = _service.MELLEDORPrintData(_dicWaybill[y], strAppID, _printer, _isPrint, handlerPrinter);
                                    if (!isContinue(errorMessage))
                                    {
                                        break;
                                    }
                                    //打印成功数量
                                    foreach (var waybill in _dicWaybill[y].Keys)
                                    {
                                        // Success counts orders per entry, so a group of 3 orders
                                        // adds 3.
                                        _printSuccessCount += _dicWaybill[y][waybill].Count;
                                    }
                                    lock (_lockWaybillCount)
                                    {
                                        //删除对数据字典，以便条件成立退出循环。
                                        _dicWaybill.Remove(y);
                                        //下次取商家打印对象
                                        y++;
                                        //如果取号完毕并且如果打印完毕退出打印
                                        if (!_getWaybillThread.IsAlive && _dicWaybill.Count == 0)
                                        {
                                            // Leaves the polling loop once the producer is done
                                            // and the last batch has been removed.
                                            break;
                                        }
                                    }


                                    // Recomputes the next batch's expected size. Continuing 45 at
                                    // 20: after batch 0, y is 1 and mod 3 > 2, so x stays 20;
                                    // after batch 1, y is 2 and mod equals 3, so x = 45 − 20 × 2 =
                                    // 5.
                                    if (mod > y + 1)
                                    {
                                        x = _documentNum;
                                    }
                                    else if (mod == y + 1)
                                    {
                                        x = DataConvert.ToInt(_logisticsTotalCount - _documentNum * (mod - 1));
                                    }


                                }
                            }
                        }
                    }
                }
                // The manager opened for printing is closed here, and a close error is reported
                // like any other.
                errorMessage = _service.ClosePrintManager(handlerPrintManager);
                isContinue(errorMessage);
            }
            catch (Exception ex)
            {
                // Any exception marks a print error, shows it, and aborts the registered threads.
                _isPrintError = true;
                Log.WriteLog("打印报错，" + ex);
                SetErrorMessage("打印报错，" + ex.Message);
                StopThread();
            }
            finally
            {
                // Same exit as GetWaybill: decrement the shared counter, then abort the current
                // thread.
                lock (_lockObj)
                {
                    _threadCount -= 1;
                }
                Thread.CurrentThread.Abort();
            }
        }



        //是否继续发货
        public bool isContinue(string message)
        {
            // A non-empty message counts as an error: it is shown, the print error flag is set,
            // and every registered thread is aborted, including the calling worker when Print
            // calls this.
            if (!string.IsNullOrEmpty(message))
            {
                SetErrorMessage(message);
                _isPrintError = true;
                StopThread();
                return false;
            }
            return true;
        }
        #endregion


        public Bill_orders MELLEDORNewWaybillGet(Bill_orders order, int sysId)
        {
            try
            {
                // Fetches one extra waybill for a single order as a new split parcel, outside the
                // threaded batch flow. It sets _isSplit and replaces the shop and delivery maps,
                // and those values stay until the next batch run resets them.
                _sysId = sysId;
                _isSplit = true;
                _cpCode = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
                _orderShopByPrintShop = new Dictionary<int, int>();
                _dicDelivery = new Dictionary<int, MELLEDORWaybillDelivery>();

                int logisticsCompany = 0;
                bool isMultiShopPrint = false;
                string errorMessage = string.Empty;
                Dictionary<int, int> dicOrderCountByEachShop = new Dictionary<int, int>();
                string shopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORChoiceShop", "MELLEDORChoiceShopid", "");

                //根据订单的商家打单配置
                string setShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetMELLEDORDzmdShop", "IsSetMELLEDORDzmdShopValue", "false");

                //planb模式
                if (setShop != "true")
                {
                    // In single-shop mode, the configured shop id is stored in logisticsCompany
                    // and mapped under key 0. Per-shop mode maps the order's shop to its
                    // configured print shop. Either way the print shop is checked for a count of
                    // 1.
                    logisticsCompany = string.IsNullOrEmpty(shopId) ? 0 : DataConvert.ToInt(shopId);
                    _orderShopByPrintShop.Add(0, logisticsCompany);
                }
                else
                {
                    isMultiShopPrint = true;
                    logisticsCompany = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SetMELLEDORDzmdShop", order.Shopid.ToString(), ""));
                    _orderShopByPrintShop.Add(order.Shopid, logisticsCompany);
                }
                dicOrderCountByEachShop.Add(logisticsCompany, 1);
                // The order's own company id selects the sender-address config inside
                // CheckMELLEDORState.
                _dicDelivery = CheckMELLEDORState(dicOrderCountByEachShop, order.Logisticscompanyid, isMultiShopPrint, ref errorMessage);

                // Same soft error as in MELLEDORWaybillPrint: OK goes on, Cancel stops without a
                // second message box.
                if (errorMessage.Contains("可用电子面单数不足"))
                {
                    if (XtraMessageBox.Show(errorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        errorMessage = string.Empty;
                    }
                    else
                    {
                        errorMessage = "Ignore";
                    }
                }
                if (string.IsNullOrEmpty(errorMessage))
                {
                    // The next package id follows earlier parcels. Split records with PrintIndex 1
                    // and 2 give appendNum 3, so SplitPackageId is 4. Without records, a history
                    // "a,b" gives 2 + 5 = 7, so the id is 8.
                    int appendNum = 0;
                    IList<Bill_SplitRecord> _splitRecordList = _splitRecordService.GetSplitRecordList(order.Ordercode, "MELLEDOR");
                    if (_splitRecordList != null && _splitRecordList.Count > 0)
                    {
                        foreach (var splitRecord in _splitRecordList)
                        {
                            appendNum += splitRecord.PrintIndex;
                        }
                    }
                    else
                    {
                        Bill_LogisticsNoCounts logistics = _caiNiaoService.GetLogisticsNoCount(order.Ordercode, _sysId);
                        if (logistics != null && logistics.LogisticsNo.Contains(","))
                        {
                            appendNum = logistics.LogisticsNo.Split(',').Length + 5;
                        }
                    }
                    // Marks the order as a one-parcel split so the request carries its new package
                    // id.
                    order.SplitNums = 1;
                    order.IsSplitPrinted = 1;
                    order.SplitPackageId = appendNum + 1;
                    string oldNo = order.Logisticsno;
                    string errorMsg = string.Empty;
                    IList<Bill_orders> _orderList = new List<Bill_orders>();
                    _orderList.Add(order);
                    // isGetNew = true forces the print data fetch and marks the order as package
                    // 1.
                    errorMsg = MELLEDORWaybillGet(order, _orderList, _dicDelivery, true);
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        SaveData(_orderList, oldNo);
                    }
                    else
                    {
                        // Errors are written to the order's ErrorMsg rather than shown; the order
                        // is always returned.
                        order.ErrorMsg = errorMsg;
                    }
                }
                else
                {
                    if (errorMessage != "Ignore")
                    {
                        XtraMessageBox.Show(errorMessage, "提示");
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("右键获取新的运单号报错，原因：" + ex);
            }
            return order;
        }


        /// <summary>
        /// 取消抖音电子面单
        /// </summary>
        /// <param name="waybillCode"></param>
        /// <param name="logisticsCompanyId"></param>
        /// <param name="shopId"></param>
        /// <param name="printShopId"></param>
        /// <returns></returns>
        public string CancelDYWaybill(string waybillCode, int logisticsCompanyId, int shopId, int printShopId)
        {
            // Resolves the print shop's sysId and token, then asks the service to cancel the
            // waybill. It returns empty on success and an error text otherwise.
            string errorMessage = string.Empty;
            string recoverParms = string.Empty;
            try
            {
                int sysId = 50;
                string token = string.Empty;
                // Token lookup in order: the shop by local id, then a sysId-50 shop whose Appkey
                // equals printShopId, then shared info found by waybill code, then a server token
                // for printShopId.
                Sys_shop printShop = ToolServer.ShopData.GetShopById(printShopId);
                if (printShop == null)
                {
                    printShop = ToolServer.ShopData.GetShopsBySys(new int[] { 50 }).FirstOrDefault(p => p.Appkey == DataConvert.ToString(printShopId));
                    if (printShop == null)
                    {
                        // Only the shared-info path fills recoverParms, which is uploaded after a
                        // successful cancel.
                        DZMDShareInfo shareInfo = GetResponse.GetShareByWaybillCode(waybillCode);
                        if (shareInfo != null)
                        {
                            sysId = shareInfo.SysId;
                            token = shareInfo.Token;
                            string shareId = ToolServer.ConfigData.GetUserConfig("AppConfig", "DYShare", logisticsCompanyId.ToString() + "ShareIdValue", "");
                            recoverParms = "{\"ShareId\":\"" + shareInfo.Id + "\",\"SharePrintList\":[{\"Code\":\"" + waybillCode + "\",\"RecoverTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"}]}";

                        }
                        else
                        {
                            string serverJson = GetResponse.GetServerToken(DataConvert.ToString(printShopId), 50);
                            if (!string.IsNullOrEmpty(serverJson))
                            {
                                JObject jo = (JObject)JsonConvert.DeserializeObject(serverJson);
                                // The server token is used only when all five keys are present;
                                // sysId is then treated as 50.
                                if (jo != null && jo["Id"] != null && jo["Access_token"] != null && jo["Expiretime"] != null && jo["Refresh_token"] != null && jo["Remark1"] != null)
                                {
                                    sysId = 50;
                                    token = jo["Access_token"].ToString().Replace("\"", "");

                                }
                            }
                        }
                    }
                    else
                    {
                        sysId = printShop.Sysid;
                        token = printShop.Authcode;
                    }
                }
                else
                {
                    sysId = printShop.Sysid;
                    token = printShop.Authcode;
                }
                if (string.IsNullOrEmpty(token))
                {
                    errorMessage = "运单号：" + waybillCode + "未获取到取号店铺信息";
                    Log.WriteLog("运单号：" + waybillCode + "未获取到取号店铺信息。printShopId:" + printShopId);
                    return errorMessage;
                }
                // Waybills whose print shop is not sysId 50 are refused before any request.
                if (sysId != 50)
                {
                    errorMessage = "运单号：" + waybillCode + "打印的不是抖音电子面单，不可取消";
                    return errorMessage;
                }

                LogisticsCancelOrderRequest request = new LogisticsCancelOrderRequest();
                request.logistics_code = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(logisticsCompanyId);
                request.track_no = waybillCode;
                // user_id is sent from the order shop's Appkey only when a shop id is given.
                if (shopId != 0)
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    request.user_id = DataConvert.ToInt(shop.Appkey);
                }
                Renrafen.CommonUtil.Log.WriteLog("取消电子面单请求参数：{\"logistics_code\":\"" + request.logistics_code + "\",\"track_no\":\"" + request.track_no + "\",\"user_id\":" + request.user_id + "}");
                LogisticsCancelOrderResponse response = ToolServer.MELLEDOR.Order.LogisticsCancelOrder(request, token);
                // Cancel succeeds only when DetailCancelResult.Success is true; a null response
                // gives a message without a reason.
                if (response == null || response.Data == null || response.Data.DetailCancelResult == null || !response.Data.DetailCancelResult.Success)
                {
                    if (response != null)
                    {
                        errorMessage = "取消电子面单：" + waybillCode + "失败，原因：" + response.message;
                        Renrafen.CommonUtil.Log.WriteLog("取消电子面单失败，返回结果：" + response.Body);
                    }
                    else
                    {
                        errorMessage = "取消电子面单：" + waybillCode + "失败";
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(recoverParms))
                    {
                        GetResponse.RecoverUpload(recoverParms);
                    }
                    Renrafen.CommonUtil.Log.WriteLog("取消电子面单成功，返回结果：" + response.Body);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are returned as their message text rather than logged.
                errorMessage = ex.Message;
            }
            return errorMessage;
        }
        #endregion


        #region 线程安全进度条
        /// <summary>
        /// 设置错误提示信息
        /// </summary>
        /// <param name="message"></param>
        public void SetErrorMessage(string message)
        {
            // The delegate is invoked directly, so the view's SetMessage runs on the caller's
            // thread; empty messages are ignored.
            if (!string.IsNullOrEmpty(message))
            {
                MessageChanged method = new MessageChanged(SetMessageChanged);
                method(message);
            }
        }
        /// <summary>
        /// 设置错误提示信息
        /// </summary>
        /// <param name="message"></param>
        private void SetMessageChanged(string message)
        {
            // Uses the field, so the view must already have been created through the
            // PrintProgressBarView property.
            _printProgressBarView.SetMessage(message);
        }

        /// <summary>
        /// 设置打印进度条
        /// </summary>
        /// <param name="totalValue"></param>
        private void SetStartPrintProgressChanged(int totalValue)
        {
            // Target of the BeginInvoke call at the start of Print; it sets the print bar's total.
            _printProgressBarView.SetStartPrintProgress(totalValue);
        }

        /// <summary>
        /// 设置取号进度条
        /// </summary>
        /// <param name="totalValue"></param>
        /// <param name="currentValue"></param>
        /// <param name="currentProgressInfo"></param>
        private void SetCurrentWaybillProgressChanged(int totalValue, int currentValue, string currentProgressInfo)
        {
            // Target of GetWaybill's delegate call that updates the fetch progress bar.
            _printProgressBarView.SetCurrentWaybillProgress(totalValue, currentValue, currentProgressInfo);
        }

        /// <summary>
        /// 设置打印进度条
        /// </summary>
        /// <param name="totalValue"></param>
        /// <param name="currentValue"></param>
        /// <param name="currentProgressInfo"></param>
        private void SetCurrentPrintProgressChanged(int totalValue, int currentValue, string currentProgressInfo)
        {
            // Passes _documentNum so the view receives the batch size along with the print
            // progress.
            _printProgressBarView.SetCurrentPrintProgress(totalValue, currentValue, currentProgressInfo, _documentNum);
        }
        #endregion

        /// <summary>
        /// 判断是否有线程运行中
        /// </summary>
        /// <returns></returns>
        public bool isThreadAlive()
        {
            try
            {
                // Keys are copied first so the map is not read through a live key collection. The
                // method returns true as soon as one registered thread is alive.
                List<int> keyList = new List<int>(_threadList.Keys);
                for (int i = 0; i < keyList.Count; i++)
                {
                    if (_threadList[keyList[i]].IsAlive)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("终止线程报错" + ex);
                return false;
            }
        }
        /// <summary>
        /// 终止线程
        /// </summary>
        public void StopThread()
        {
            try
            {
                // Aborts the registered threads in turn. Exceptions are logged, and the remaining
                // threads are not tried after one.
                List<int> keyList = new List<int>(_threadList.Keys);
                for (int i = 0; i < keyList.Count; i++)
                {
                    if (_threadList[keyList[i]].IsAlive || _threadList[keyList[i]] != null)
                    {
                        _threadList[keyList[i]].Abort();
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("终止线程报错" + ex);
            }
        }
        #endregion

        /// <summary>
        /// 取号线程参数
        /// </summary>
        public class MELLEDORWaybillEntity
        {
            /// <summary>
            /// Carries the groups and the delivery map to GetWaybill as one object.
            /// </summary>
            public Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList { get; set; }
            public Dictionary<int, MELLEDORWaybillDelivery> dicDelivery { get; set; }
        }

        /// <summary>
        /// Delegate signatures match the view setters that the progress and message calls above
        /// wrap.
        /// </summary>
        public delegate void GetWaybillProgressChanged(int totalValue, int currentValue, string currentProgressInfo);
        public delegate void MessageChanged(string message);
        public delegate void PrintProgressChanged(int totalValue, int currentValue, string currentProgressInfo);
        public delegate void StartPrintProgressChanged(int totalValue);
    }
}
