/*
 * Runs one job that fetches waybill numbers and prints them, driven from the UI thread with two
 * worker threads. Start checks a static registry so that only one job runs per SysId, print tool
 * or printer name. It then chains Build, the start hooks, Run, the finished hooks and End, and
 * each step is skipped once IsRun turns false. During Run the fetch thread puts each fetched order
 * list into a sorted cache under a lock. The print thread takes that cache in batches of
 * DocumentCount, sends each batch over the socket printer and removes the printed entries. The UI
 * thread polls both running flags and calls Application.DoEvents so the progress form stays
 * responsive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class BaseWaybilliiGetAndPrint : IDisposable
    {
        #region 字段 属性
        /// <summary>
        /// 串行流程
        /// </summary>
        private static object _lockcacheorder = new object();
        /// <summary>
        /// Each flag is set true before its thread starts and set false in that thread's finally
        /// block. Run polls both flags, and the print thread reads the fetch flag to know whether
        /// more orders may still arrive.
        /// </summary>
        private bool IsRunWaybilliiGet;
        private bool IsRunPrint;
        /// <summary>
        /// Counter that gives each cached order list a new key, 1, 2, 3 and so on. Keys are never
        /// reused within one job, so keys that are removed cannot collide with keys that are added
        /// later.
        /// </summary>
        private int _printCount;
        private Thread _waybilliiGet;
        private Thread _print;
        public IWaybilliiGetAndPrint _waybilliiGetAndPrint;
        private ISocketPrinter SocketPrinter { get; set; }
        /// <summary>
        /// Fetched orders waiting to be printed, keyed by _printCount. The first start hook
        /// replaces it with a SortedDictionary, so it is read in ascending key order, which is the
        /// order in which lists were fetched.
        /// </summary>
        private IDictionary<int, List<Bill_orders>> CacheOrders { get; set; }
        public virtual IWin32Window SetFormOwner
        {
            get { return _waybilliiGetAndPrint.PrintProgressBarView.Owner; }
            set { _waybilliiGetAndPrint.PrintProgressBarView.Owner = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 当前运行流程
        /// </summary>
        private static List<PrintFlow> CurrentRunningFlow = new List<PrintFlow>();

        /// <summary>
        /// sw times the whole job from Build to End. The other two stopwatches time only the fetch
        /// thread and the print thread, and End logs all three.
        /// </summary>
        private Stopwatch sw = new Stopwatch();
        private Stopwatch WayBilligetsw = new Stopwatch();
        private Stopwatch printsw = new Stopwatch();
        #endregion

        #region 事件集合
        public List<OnStartExecuting> StartExecuting = new List<OnStartExecuting>();
        public List<OnStartExecuted> StartExecuted = new List<OnStartExecuted>();
        public List<OnWaybilliiGetExecuting> WaybilliiGetExecuting = new List<OnWaybilliiGetExecuting>();
        public List<OnWaybilliiGetExecuted> WaybilliiGetExecuted = new List<OnWaybilliiGetExecuted>();
        public List<OnPrintDataExecuting> PrintDataExecuting = new List<OnPrintDataExecuting>();
        public List<OnPrintDataExecuted> PrintDataExecuted = new List<OnPrintDataExecuted>();
        #endregion

        #region 构造方法
        /// <summary>
        /// IsRun is set true before Init so that the hooks and threads built in Init start from a
        /// running state.
        /// </summary>
        public BaseWaybilliiGetAndPrint(IWaybilliiGetAndPrint waybilliiGetAndPrint)
        {
            _waybilliiGetAndPrint = waybilliiGetAndPrint;
            _waybilliiGetAndPrint.IsRun = true;
            Init();
        }
        #endregion

        #region 普通方法
        public virtual void Start()
        {
            List<PrintFlow> flow;
            // Returns true only when no registered job conflicts, so a true result means the job
            // may start.
            var ifrun = IsSysIdCurrentRunning(_waybilliiGetAndPrint, out flow);

            if (!ifrun)
            {
                XtraMessageBox.Show("检测到当前平台有正在打印的任务,请等待当前任务执行完成再打印!", "提示");
                return;
            }

            // Every step in the chain checks or sets IsRun, so End is always reached. End then
            // removes the registry entry that Build added, even when a step failed.
            Build()
                .OnStartExecuting()
                .Run()
                .OnStartExecuted()
                .End();
        }
        public virtual BaseWaybilliiGetAndPrint Build()
        {
            try
            {
                Renrafen.CommonUtil.Log.WriteLog("开始打印流程!");

                sw.Start();

                // Registers the job before any thread starts so that a second Start on the same
                // SysId, tool or printer is refused.
                AddCurrentRunningFlow(_waybilliiGetAndPrint);

                IsRunWaybilliiGet = false;
                IsRunPrint = false;

                // Closing the progress form, including the automatic close in End, disposes this
                // instance, which also aborts both threads.
                _waybilliiGetAndPrint.PrintProgressBarView.ThisForm.FormClosed += (sender, e) =>
                {
                    this.Dispose();
                };

                _waybilliiGetAndPrint.PrintProgressBarView.InitalView(_waybilliiGetAndPrint.OrderTotalCount, _waybilliiGetAndPrint.IsOnlyGet);
                _waybilliiGetAndPrint.PrintProgressBarView.ShowForms();
                // Pumps messages so the form paints before the blocking steps that follow.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                _waybilliiGetAndPrint.IsRun = false;
                Renrafen.CommonUtil.Log.WriteLog("流程失败! Build:" + ex.Message);
            }
            return this;
        }
        public virtual BaseWaybilliiGetAndPrint Run()
        {
            try
            {
                if (!_waybilliiGetAndPrint.IsRun)
                {
                    return this;
                }

                // Both flags are set before their threads start. Without that, the wait loop below
                // could see both flags false and return at once.
                if (_waybilliiGetAndPrint.IsWayByIIGet)
                {
                    IsRunWaybilliiGet = true;
                    _waybilliiGet.Start();
                }
                if (_waybilliiGetAndPrint.IsPrint)
                {
                    IsRunPrint = true;
                    _print.Start();
                }
                Thread.Sleep(500);
                // Blocks the UI thread until both workers have finished, pumping messages every
                // 500 ms so the progress bar updates.
                while (IsRunWaybilliiGet || IsRunPrint)
                {
                    Application.DoEvents();
                    Thread.Sleep(500);
                }

                //关闭socket
                if (_waybilliiGetAndPrint.IsPrint)
                {
                    // Closed only after both threads are done, because the print thread uses the
                    // socket until its loop exits.
                    SocketPrinter.ClosePrintManager();
                }
            }
            catch (Exception ex)
            {
                _waybilliiGetAndPrint.IsRun = false;
                Renrafen.CommonUtil.Log.WriteLog("流程失败! Run:" + ex.Message);
            }
            return this;
        }
        private BaseWaybilliiGetAndPrint OnStartExecuting()
        {
            if (!_waybilliiGetAndPrint.IsRun)
            {
                return this;
            }
            foreach (OnStartExecuting item in StartExecuting)
            {
                try
                {
                    // The hook's result, cast to bool, becomes IsRun. A false result or an
                    // exception stops the remaining hooks and, through IsRun, the rest of the
                    // flow.
                    _waybilliiGetAndPrint.IsRun = (bool)item.ExecuteAttributeDynamicInvoke(new Type[] { typeof(OnActionExecuting) }, new Type[] { typeof(OnResultExecuted) },
                     new object[] { _waybilliiGetAndPrint, _waybilliiGetAndPrint.DicPrintNoAndOrderList },
                     new object[] { _waybilliiGetAndPrint },
                     new object[] { _waybilliiGetAndPrint });
                    if (!_waybilliiGetAndPrint.IsRun)
                    {
                        return this;
                    }
                }
                catch (Exception ex)
                {
                    _waybilliiGetAndPrint.IsRun = false;
                    Renrafen.CommonUtil.Log.WriteLog("OnStartExecuting 错误:" + ex.Message);
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                    return this;
                }
            }
            return this;
        }
        private BaseWaybilliiGetAndPrint OnStartExecuted()
        {
            if (!_waybilliiGetAndPrint.IsRun)
            {
                return this;
            }
            foreach (OnStartExecuted item in StartExecuted)
            {
                try
                {
                    // Unlike the start hooks, a false result here only stops the remaining hooks.
                    // It leaves IsRun unchanged.
                    var res = item(_waybilliiGetAndPrint, _waybilliiGetAndPrint.DicPrintNoAndOrderList);
                    if (!res) { break; }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("OnStartExecuted 错误:" + ex.Message);
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                }
            }
            return this;
        }
        public virtual BaseWaybilliiGetAndPrint End()
        {
            sw.Stop();

            Renrafen.CommonUtil.Log.WriteLog(string.Format("本次打印订单数{0} 总耗时:{1}秒,取号耗时:{2}秒,打印耗时:{3}秒;Socket:{4}",
            _waybilliiGetAndPrint.DicPrintNoAndOrderList.Count, sw.Elapsed.TotalSeconds.Round(),
            WayBilligetsw.Elapsed.TotalSeconds.Round(), printsw.Elapsed.TotalSeconds.Round(),
            _waybilliiGetAndPrint.socketenum.ToString()));

            SetFormCompleteMsg();

            // The form closes by itself only when every order got a waybill number, every order
            // printed (when printing was on) and the job was never stopped. In any other case the
            // close button is shown so the user can read the result. For example, with 10 orders
            // and 9 waybills the form stays open.
            if ((_waybilliiGetAndPrint.waybillSuccesslCount < _waybilliiGetAndPrint.OrderTotalCount) ||
                (_waybilliiGetAndPrint.IsPrint && _waybilliiGetAndPrint.printSuccessCount < _waybilliiGetAndPrint.OrderTotalCount) ||
                !_waybilliiGetAndPrint.IsRun)
            {
                ShowFormCloseBtn();
            }
            else
            {
                _waybilliiGetAndPrint.PrintProgressBarView.ThisForm.Close();
            }

            // Unregisters with the same SysId, printer and tool values that Build registered.
            RemoveCurrentRunningFlow(_waybilliiGetAndPrint);

            return this;
        }
        #endregion

        #region 初始化
        /// <summary>
        /// Order matters: Build and the hooks use the view, and the second start hook uses the
        /// socket printer, so both must exist before the hooks are added.
        /// </summary>
        public virtual void Init()
        {
            _waybilliiGetAndPrint.PrintProgressBarView = new PrintProgressBarView()
            {
                isSelfStarting = false,
                Present = null
            };
            InitDocketPrinter(300);
            InitWaybyIIGetThread();
            InitPrintThread();
            InitAddStartExecuting();
        }

        public virtual void InitDocketPrinter(int TimeOut)
        {
            // The socket printer is chosen by PrintToolEnum and socketenum. Its retry callback is
            // the virtual SocketTryPrint, so a subclass can supply it.
            SocketPrinter = SocketPrinterHelper.SocketPrinterFactory(_waybilliiGetAndPrint.PrintToolEnum, _waybilliiGetAndPrint.socketenum);
            SocketPrinter.callbackMessage = obj => _waybilliiGetAndPrint.CallbackOnMessage(obj);
            SocketPrinter.waitCallbackSecondTimeOut = TimeOut;
            SocketPrinter.tryPrint = SocketTryPrint;
            SocketPrinter.TryCount = 0;
        }
        public virtual void InitWaybyIIGetThread()
        {
            // The thread is created here but started only by Run, and only when IsWayByIIGet is
            // set.
            _waybilliiGet = new Thread(delegate()
                {
                    WayBilligetsw.Start();
                    try
                    {
                        //先分下组 分组后保存打印时间和页码
                        //按每个分组的页码时间设置
                        var dicorders = GroupOrderValue(_waybilliiGetAndPrint.DicPrintNoAndOrderList);
                        var saveorders = SavePrintTimeAndPage(dicorders);

                        int i = 0;
                        foreach (var dicorder in saveorders)
                        {
                            _waybilliiGetAndPrint.WaybyIIGetParameter = new object();
                            // Checked once per group. A stop from the print thread or a hook takes
                            // effect before the next group is fetched.
                            if (!_waybilliiGetAndPrint.IsRun)
                            {
                                return;
                            }
                            bool fetchWaybills = true;
                            foreach (OnWaybilliiGetExecuting item in WaybilliiGetExecuting)
                            {
                                try
                                {
                                    // A hook that returns false skips fetching for this group
                                    // only. The loop goes on to the next group.
                                    if (!item(_waybilliiGetAndPrint, dicorder))
                                    {
                                        fetchWaybills = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("OnWaybilliiGetExecuting 错误:" + ex.Message);
                                    Renrafen.CommonUtil.Log.WriteLog(ex);
                                }
                            }
                            // i counts groups that were reached, whether or not they were fetched,
                            // and is passed to the progress bar as the group number.
                            i++;
                            //打印中断或者无单号执行不发起取号
                            if (fetchWaybills)
                            {
                                var dicWayBillOrders = _waybilliiGetAndPrint.GetWaybillNumber(dicorder);
                                //显示进度条
                                _waybilliiGetAndPrint.SetFormtWaybillProgressBar(_waybilliiGetAndPrint, dicWayBillOrders == null ? 0 : dicWayBillOrders.Count, dicorder, _waybilliiGetAndPrint.BatchWaybyiiget, i);
                                //更新计数
                                _waybilliiGetAndPrint.waybillSuccesslCount += dicWayBillOrders == null ? 0 : dicWayBillOrders.Count;
                                if (dicWayBillOrders != null && dicWayBillOrders.Count > 0)
                                {
                                    foreach (OnWaybilliiGetExecuted item in WaybilliiGetExecuted)
                                    {
                                        try
                                        {
                                            var res = item(_waybilliiGetAndPrint, dicWayBillOrders);
                                            if (!res) { break; }
                                        }
                                        catch (Exception ex)
                                        {
                                            Renrafen.CommonUtil.Log.WriteLog("OnWaybilliiGetExecuted 错误:" + ex.Message);
                                            Renrafen.CommonUtil.Log.WriteLog(ex);
                                        }
                                    }
                                    //缓存取号成功的订单 供打印线程使用
                                    SetChacheOrder(dicWayBillOrders);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("取号失败!" + ex.Message);
                        Renrafen.CommonUtil.Log.WriteLog(ex);
                        // A failure stops the whole job, and the print thread leaves its loop at
                        // its next check of IsRun.
                        _waybilliiGetAndPrint.IsRun = false;
                    }
                    finally
                    {
                        // Cleared in finally so that Run and the print thread see the end of
                        // fetching even after an early return or an exception.
                        IsRunWaybilliiGet = false;
                        WayBilligetsw.Stop();
                    }
                });
        }
        public virtual void InitPrintThread()
        {
            // Consumer loop: every 300 ms it takes a batch from the cache, runs the hooks, sends
            // the batch with up to three tries and removes what was printed.
            _print = new Thread(delegate()
            {
                printsw.Start();
                try
                {
                    int i = 0;
                    while (true)
                    {
                        if (!_waybilliiGetAndPrint.IsRun)
                        {
                            break;
                        }
                        Thread.Sleep(300);
                        IDictionary<int, List<Bill_orders>> printSource = new SortedDictionary<int, List<Bill_orders>>();
                        // Ends the loop once fetching is over and nothing remains in the cache.
                        if (!IsRunWaybilliiGet && !CheckChacheOrderCount())
                        {
                            //取号结束
                            break;
                        }
                        if (CheckChacheOrderCount())
                        {
                            //首先批次执行
                            printSource = GetChacheOrder(_waybilliiGetAndPrint.DocumentCount);
                            if (printSource.Count <= 0)
                            {
                                //取号未结束时等待凑满一批 否则全部获取
                                if (IsRunWaybilliiGet)
                                {
                                    continue;
                                }
                                printSource = GetAllChacheOrder();
                            }
                        }
                        if (printSource.Count <= 0)
                        {
                            // The cache was empty but fetching is still running. IsRunPrint is
                            // still true here, so the loop waits.
                            if (IsRunPrint)
                            {
                                continue;
                            }
                            break;
                        }
                        _waybilliiGetAndPrint.PrintDataParameter = new object();
                        if (printSource.Count > 0)
                        {
                            foreach (OnPrintDataExecuting item in PrintDataExecuting)
                            {
                                try
                                {
                                    // The hook's result is stored directly in IsRunPrint. A false
                                    // result or an exception ends the print loop after the hooks.
                                    IsRunPrint = item(_waybilliiGetAndPrint, printSource);
                                    if (!IsRunPrint)
                                    {
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    IsRunPrint = false;
                                    Renrafen.CommonUtil.Log.WriteLog("PrintDataExecuting 错误:" + ex.Message);
                                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                                }
                            }
                        }
                        if (!IsRunPrint)
                        {
                            break;
                        }
                        //添加重试次数
                        int trycount = 1;
                        string message = _waybilliiGetAndPrint.AppendPrintData(printSource);
                        // At most three tries. A try succeeds only when submitPrintMsg returns
                        // true and the printer does not report IsTry. When IsTry is reported, the
                        // connection is reset before the next try.
                        do
                        {
                            IsRunPrint = SocketPrinter.submitPrintMsg(message);
                            IsRunPrint = IsRunPrint ? (!SocketPrinter.IsTry) : IsRunPrint;
                            if (!IsRunPrint && SocketPrinter.IsTry)
                            {
                                SocketPrinter.RestartConnecting();
                                Renrafen.CommonUtil.Log.WriteLog(string.Format("重置组件连接!  次数{0} ", trycount));
                            }
                            trycount++;
                        } while (trycount <= 3 && !IsRunPrint);

                        i++;
                        if (!IsRunPrint || !_waybilliiGetAndPrint.IsRun)
                        {
                            Renrafen.CommonUtil.Log.WriteLog("打印第" + i.ToString() + "批订单错误 打印已终止!");
                            // A failed batch stops the whole job, so the fetch thread also stops
                            // at its next group. The batch stays in the cache because it is not
                            // removed.
                            _waybilliiGetAndPrint.IsRun = false;
                            break;
                        }
                        else
                        {
                            //添加打印成功的数量
                            _waybilliiGetAndPrint.printSuccessCount += printSource.Count;
                            _waybilliiGetAndPrint.SetFormtPrintProgressBar(_waybilliiGetAndPrint, IsRunPrint, printSource, _waybilliiGetAndPrint.DocumentCount, i);
                            Renrafen.CommonUtil.Log.WriteLog("打印第" + i.ToString() + "批订单成功!");

                            //移除打印成功的数据
                            RemoverChacheOrder(printSource);

                            foreach (OnPrintDataExecuted item in PrintDataExecuted)
                            {
                                try
                                {
                                    var res = item(_waybilliiGetAndPrint, printSource);
                                    if (!res) { break; }
                                }
                                catch (Exception ex)
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("第" + i.ToString() + "批打印完成, OnPrintDataExecuted错误:" + ex.Message);
                                    Renrafen.CommonUtil.Log.WriteLog(ex);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("打印失败!");
                    Renrafen.CommonUtil.Log.WriteLog(ex);
                    _waybilliiGetAndPrint.IsRun = false;
                }
                finally
                {
                    // Cleared in finally so that Run's wait loop always ends, even after an
                    // exception.
                    IsRunPrint = false;
                    printsw.Stop();
                }
            });
        }
        public virtual void InitAddStartExecuting()
        {
            #region 初始化StartExecuting
            //验证单据类型 初始化设置 开启组件
            OnStartExecuting startExecuting = null;
            // The two lambdas below are combined into one delegate and added as a single
            // StartExecuting entry.
            startExecuting += (W, d) =>
            {
                // A fresh cache for each run of the start hooks, so nothing from an earlier job
                // can be printed again.
                CacheOrders = new SortedDictionary<int, List<Bill_orders>>();
                //过滤没有订单的单据
                Dictionary<string, List<Bill_orders>> handlerOrders = new Dictionary<string, List<Bill_orders>>();
                foreach (var item in W.DicPrintNoAndOrderList)
                {
                    if (item.Value.Count > 0)
                    {
                        handlerOrders.Add(item.Key, item.Value);
                    }
                }
                if (handlerOrders.Count <= 0)
                {
                    XtraMessageBox.Show("未获取到打印数据!", "提示");
                    return false;
                }

                // Lists with no orders are dropped here. GroupOrderValue reads Value[0] of every
                // list, so it depends on this filter.
                W.DicPrintNoAndOrderList = handlerOrders; //改变数据源 跳过某些非物流单号单据

                // Both batch sizes are raised to at least 1. Grouping and GetChacheOrder compare
                // counts against these values, and a size of 0 would never form a batch.
                if (_waybilliiGetAndPrint.BatchWaybyiiget <= 0)
                {
                    _waybilliiGetAndPrint.BatchWaybyiiget = 1;
                }
                if (_waybilliiGetAndPrint.DocumentCount <= 0)
                {
                    _waybilliiGetAndPrint.DocumentCount = 1;
                }
                return true;
            };
            startExecuting += (W, d) =>
            {
                //检测
                if (W.IsPrint)
                {
                    //端口占用检测
                    if (!CommonHelper.CheckPortOccupy(W.PrintToolEnum))
                    {
                        return false;
                    }
                    //检测
                    if (!SocketPrinter.CheckIsExit())
                    {
                        // A missing component only produces this message. The job still goes on to
                        // try OpenPrintManager.
                        XtraMessageBox.Show("未检测到组件,请先开启组件!", "提示");
                    }
                    if (!SocketPrinter.OpenPrintManager())
                    {
                        XtraMessageBox.Show("无法连接打印组件,打印组件初始化失败!", "提示");
                        return false;
                    }
                    // An empty result means no printer-setup message is sent.
                    var msg = _waybilliiGetAndPrint.Setprinter();
                    if (!string.IsNullOrEmpty(msg))
                    {
                        if (!SocketPrinter.submitPrintMsg(msg) || !_waybilliiGetAndPrint.IsRun)
                        {
                            XtraMessageBox.Show("设置打印机失败,打印已终止!", "提示");
                            return false;
                        }
                    }
                }
                return true;
            };
            StartExecuting.Add(startExecuting);
            #endregion
        }
        #endregion

        #region 打印源处理
        /// <summary>
        /// 按批次拼装
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public virtual List<Dictionary<string, List<Bill_orders>>> GroupOrderValue(Dictionary<string, List<Bill_orders>> source)
        {
            // Splits the orders into groups of at most BatchWaybyiiget lists, and starts a new
            // group whenever the shop id of the first order changes. For example, with a batch
            // size of 2 and lists A, B, C from shop 1 and D from shop 2, the result is [A, B],
            // [C], [D].
            List<Dictionary<string, List<Bill_orders>>> dics = new List<Dictionary<string, List<Bill_orders>>>();
            Dictionary<string, List<Bill_orders>> dic = new Dictionary<string, List<Bill_orders>>();
            int beforeShopId = 0;
            foreach (var item in source)
            {
                if (dic.Count > 0)
                {
                    if (dic.Count == _waybilliiGetAndPrint.BatchWaybyiiget || item.Value[0].Shopid != beforeShopId)
                    {
                        dics.Add(dic);
                        dic = new Dictionary<string, List<Bill_orders>>();
                    }
                }
                dic.Add(item.Key, item.Value);
                beforeShopId = item.Value[0].Shopid;
            }
            if (dic.Count > 0)
            {
                dics.Add(dic);
            }
            return dics;
        }
        /// <summary>
        /// 保存打印时间
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public virtual List<Dictionary<string, List<Bill_orders>>> SavePrintTimeAndPage(List<Dictionary<string, List<Bill_orders>>> source)
        {
            // Page numbers run across all groups and count order lists, starting at 1. Every order
            // in a list gets the same page number, and the whole job shares one batch time.
            int PrintPageIndex = 0;
            DateTime PrintBatchTime = DateTime.Now;
            IOrderPrintByCaiNiaoDao daoBill_orders = new OrderPrintByCaiNiaoDao();
            foreach (var dics in source)
            {
                foreach (var orders in dics.Values)
                {
                    PrintPageIndex++;
                    foreach (var item in orders)
                    {
                        //取号时 先保存取号时间 仅仅保存批次时间
                        item.PrintPageIndex = PrintPageIndex;
                        item.PrintBatchTime = PrintBatchTime.ToString("yyyy-MM-dd HH:mm:ss");
                        // Each order is written to the database one at a time, keyed by SysId and
                        // the order Id.
                        daoBill_orders.UpdatePrintIndexAndTime(_waybilliiGetAndPrint.SysId, item.PrintPageIndex, item.PrintBatchTime, item.Id);
                    }
                }
            }
            return source;
        }
        #endregion

        #region 线程安全缓存订单 读写锁
        private bool CheckChacheOrderCount()
        {
            lock (_lockcacheorder)
            {
                return CacheOrders.Count > 0;
            }
        }
        private Dictionary<int, List<Bill_orders>> GetChacheOrder(int PageSize)
        {
            lock (_lockcacheorder)
            {
                Dictionary<int, List<Bill_orders>> dic = new Dictionary<int, List<Bill_orders>>();
                // Returns an empty result unless a full batch is cached, so partial batches are
                // left for GetAllChacheOrder once fetching ends.
                if (CacheOrders.Count < PageSize)//数量不够连续执行
                {
                    return dic;
                }
                int i = 0;
                foreach (var item in CacheOrders)
                {
                    // Takes the first PageSize entries in ascending key order, which is the oldest
                    // fetched first. The entries stay in the cache until RemoverChacheOrder runs
                    // after a successful print.
                    dic.Add(item.Key, item.Value);
                    i++;
                    if (PageSize == i)
                    {
                        break;
                    }
                }
                return dic;
            }
        }
        private Dictionary<int, List<Bill_orders>> GetAllChacheOrder()
        {
            lock (_lockcacheorder)
            {
                Dictionary<int, List<Bill_orders>> dic = new Dictionary<int, List<Bill_orders>>();
                foreach (var item in CacheOrders)
                {
                    dic.Add(item.Key, item.Value);
                }
                return dic;
            }
        }

        private void SetChacheOrder(Dictionary<string, List<Bill_orders>> dicorders)
        {
            lock (_lockcacheorder)
            {
                foreach (var item in dicorders)
                {
                    _printCount += 1;
                    CacheOrders.Add(_printCount, item.Value);
                }
            }
        }

        /// <summary>
        /// Adds a single list with a new key, the same way as the dictionary overload.
        /// </summary>
        private void SetChacheOrder(List<Bill_orders> orders)
        {
            lock (_lockcacheorder)
            {
                _printCount += 1;
                CacheOrders.Add(_printCount, orders);
            }
        }

        private void RemoverChacheOrder(int[] indexs)
        {
            lock (_lockcacheorder)
            {
                // Each inner call takes the same lock again. This is allowed because a Monitor
                // lock can be re-entered by the thread that already holds it.
                foreach (var item in indexs)
                {
                    RemoverChacheOrder(item);
                }
            }
        }

        private void RemoverChacheOrder(int index)
        {
            lock (_lockcacheorder)
            {
                CacheOrders.Remove(index);
            }
        }

        private void RemoverChacheOrder(IDictionary<int, List<Bill_orders>> RemoveSource)
        {
            lock (_lockcacheorder)
            {
                // The keys are copied into an array first, so removal does not depend on
                // RemoveSource while the cache changes.
                int[] indexs = new int[RemoveSource.Keys.Count];
                RemoveSource.Keys.CopyTo(indexs, 0);
                RemoverChacheOrder(indexs);
            }
        }
        #endregion

        #region 处理方法
        /// <summary>
        /// 分批方法 循环累加
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static IList<Dictionary<string, List<T>>> SplitList<T>(Dictionary<string, List<T>> list, int num)
        {
            // Deals the entries round-robin into num dictionaries. For example, with num 2 and
            // keys A, B, C the result is [A, C], [B]. With num 0 or less, the source comes back as
            // the only element.
            if (num <= 0)
            {
                return new List<Dictionary<string, List<T>>> { list };
            }
            // When num is larger than the entry count, only as many dictionaries as entries are
            // made, each holding one entry. For example, num 5 with 3 entries gives 3
            // dictionaries.
            int NewListCount = num;
            if (num > list.Count)
            {
                NewListCount = list.Count;
            }
            IList<Dictionary<string, List<T>>> dicsplit = new List<Dictionary<string, List<T>>>();

            for (int j = 0; j < NewListCount; j++)
            {
                dicsplit.Add(new Dictionary<string, List<T>>());
            }
            int i = 0;
            foreach (var item in list)
            {
                dicsplit[i].Add(item.Key, item.Value);
                i++;
                if (i >= num) { i = 0; }
            }
            return dicsplit;
        }
        /// <summary>
        /// 分批方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="blockSize"></param>
        /// <returns></returns>
        public static IList<Dictionary<string, List<T>>> GetBlockList<T>(Dictionary<string, List<T>> list, int blockSize)
        {
            // Cuts the entries into consecutive blocks, with a size below 1 raised to 1. For
            // example, with size 2 and keys A, B, C the result is [A, B], [C]. The last, partial
            // block is added when the final entry is reached.
            blockSize = blockSize < 1 ? 1 : blockSize;
            if (blockSize <= 0)
            {
                return new List<Dictionary<string, List<T>>> { list };
            }
            IList<Dictionary<string, List<T>>> dicsplit = new List<Dictionary<string, List<T>>>();
            Dictionary<string, List<T>> Ndicsplit = new Dictionary<string, List<T>>();
            int i = 0;
            foreach (var item in list)
            {
                Ndicsplit.Add(item.Key, item.Value);
                if (((i + 1) % blockSize == 0) && Ndicsplit.Count > 0)
                {
                    dicsplit.Add(Ndicsplit);
                    Ndicsplit = new Dictionary<string, List<T>>();
                }
                if (i == list.Count - 1 && Ndicsplit.Count > 0)
                {
                    dicsplit.Add(Ndicsplit);
                }
                i++;
            }
            return dicsplit;
        }
        /// <summary>
        /// 设置完成提示信息
        /// </summary>
        public virtual void SetFormCompleteMsg()
        {
            // End may run off the UI thread, so the call is marshalled onto the form's thread when
            // needed. The three counts are passed as Invoke arguments.
            if (_waybilliiGetAndPrint.PrintProgressBarView.ThisForm.InvokeRequired)
            {
                _waybilliiGetAndPrint.PrintProgressBarView.ThisForm.Invoke(
                  new SetCompleteMsg((totalValue, waybillSuccesslCount, printSuccessCount) =>
                  {
                      _waybilliiGetAndPrint.PrintProgressBarView.SetLastProgress(totalValue, waybillSuccesslCount, printSuccessCount);
                  }),
                  new object[]{
                    _waybilliiGetAndPrint.OrderTotalCount,
                    _waybilliiGetAndPrint.waybillSuccesslCount,
                    _waybilliiGetAndPrint.printSuccessCount});
            }
            else
            {
                _waybilliiGetAndPrint.PrintProgressBarView.SetLastProgress(
                     _waybilliiGetAndPrint.OrderTotalCount,
                     _waybilliiGetAndPrint.waybillSuccesslCount,
                     _waybilliiGetAndPrint.printSuccessCount);
            }
        }
        public virtual void ShowFormCloseBtn()
        {
            if (_waybilliiGetAndPrint.PrintProgressBarView.ThisForm.InvokeRequired)
            {
                _waybilliiGetAndPrint.PrintProgressBarView.ThisForm.Invoke(
                   new ShowControl(() =>
                   {
                       _waybilliiGetAndPrint.PrintProgressBarView.ShowCloseButton();
                   }));
            }
            else
            {
                _waybilliiGetAndPrint.PrintProgressBarView.ShowCloseButton();
            }
        }
        /// <summary>
        /// Used as the socket printer's tryPrint callback. Here it always reports failure, and
        /// subclasses can override it.
        /// </summary>
        public virtual bool SocketTryPrint(string message)
        {
            return false;
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Each step has its own try block so that a failure in one step still lets the next
            // run. This also covers being called again from the FormClosed handler while the form
            // is closing.
            try
            {
                _waybilliiGetAndPrint.PrintProgressBarView.ThisForm.Close();
            }
            catch { }
            try
            {
                _waybilliiGetAndPrint.PrintProgressBarView.ThisForm.Dispose();
            }
            catch { }
            try
            {
                _waybilliiGet.Abort();
            }
            catch { }
            try
            {
                _print.Abort();
            }
            catch { }
            GC.Collect();
        }
        #endregion

        #region 全局方法
        /// <summary>
        ///  跟sys判断流程是否已经启动
        /// </summary>
        /// <param name="waybilliiGetAndPrint"></param>
        /// <param name="printFlows"></param>
        /// <returns></returns>
        public static bool IsSysIdCurrentRunning(IWaybilliiGetAndPrint waybilliiGetAndPrint, out List<PrintFlow> printFlows)
        {
            // Returns true when no running job shares this job's SysId, print tool or printer
            // name. The conflicting jobs are returned through printFlows.
            printFlows = new List<PrintFlow>();
            lock (_lockcacheorder)
            {
                foreach (var item in CurrentRunningFlow)
                { //sys相同 或者 打印机组件相同 或者 打印机相同都算第二个流程
                    if (item.SysId == waybilliiGetAndPrint.SysId || item.toolEnum == waybilliiGetAndPrint.PrintToolEnum || item.PrintName == waybilliiGetAndPrint.Printer)
                    {
                        printFlows.Add(item);
                    }
                }
                return printFlows.Count <= 0;
            }
        }
        private static void AddCurrentRunningFlow(IWaybilliiGetAndPrint waybilliiGetAndPrint)
        {
            lock (_lockcacheorder)
            {
                // A new PrintFlow is built from the three values, so Contains and Remove match
                // entries through PrintFlow's own equality.
                PrintFlow print = new PrintFlow()
                {
                    PrintName = waybilliiGetAndPrint.Printer,
                    SysId = waybilliiGetAndPrint.SysId,
                    toolEnum = waybilliiGetAndPrint.PrintToolEnum
                };
                // Contains stops the same job from being added twice.
                if (!CurrentRunningFlow.Contains(print))
                {
                    CurrentRunningFlow.Add(print);
                }
            }
        }
        private static void RemoveCurrentRunningFlow(IWaybilliiGetAndPrint waybilliiGetAndPrint)
        {
            lock (_lockcacheorder)
            {
                PrintFlow print = new PrintFlow()
                {
                    PrintName = waybilliiGetAndPrint.Printer,
                    SysId = waybilliiGetAndPrint.SysId,
                    toolEnum = waybilliiGetAndPrint.PrintToolEnum
                };
                if (CurrentRunningFlow.Contains(print))
                {
                    CurrentRunningFlow.Remove(print);
                }
            }
        }
        #endregion
    }
}
