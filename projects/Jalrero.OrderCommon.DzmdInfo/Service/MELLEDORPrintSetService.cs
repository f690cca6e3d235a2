/*
 * Drives an external printer-manager native library for electronic waybills: it loads the library,
 * registers a static callback, sends JSON commands (printer setup or a print task), and blocks
 * while polling shared static flags that the callback sets as asynchronous replies arrive. A
 * caller first runs StartPrintManager to get the library handle and the send-function pointer,
 * passes that pointer to SetPrintConfig and MELLEDORPrintData (both go through SubmitPrinting),
 * and finally hands the handle to ClosePrintManager. Print data is built per group of orders by
 * GetCNRequestData or GetDYRequestData, depending on the PrintToolEnum stored at start. Nearly all
 * session state is static because the native callback is static, so only one print session can be
 * in progress at a time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.Extension;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.PrintInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using PrintResultEntity = Jalrero.OrderCommon.Common.DbEntity.PrintResultEntity;
using PrintSubmitResultEntity = Jalrero.OrderCommon.Common.DbEntity.PrintSubmitResultEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    /// <summary>
    /// 电子面单打印设置的实现
    /// </summary>
    public class MELLEDORPrintSetService : IDYXDPrintSetService, IServiceBase
    {
        /// <summary>
        /// 回调接口
        /// </summary>
        /// <param name="str">回调结果</param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);
        /// <summary>
        /// Holding the delegate in a static field keeps it reachable by the garbage collector for
        /// as long as the native library may call it; a delegate referenced only from native code
        /// could be collected, leaving the library with a dangling function pointer.
        /// </summary>
        private static WriteToConsoleCallback callback;
        /// <summary>
        /// 加载动态链接库
        /// </summary>
        /// <param name="lpLibFileName">要加载的库文件名</param>
        /// <returns></returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);
        /// <summary>
        /// 从动态链接库中得到函数指针
        /// </summary>
        /// <param name="hModule">Load patcher得到的句柄</param>
        /// <param name="lpProcName">函数名</param>
        /// <returns></returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);
        /// <summary>
        /// 释放动态链接库
        /// </summary>
        /// <param name="hModule">Load patcher得到的句柄</param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// 用于延迟加载PrintCommonPresenter
        /// </summary>
        public IPrintCommonPresenter PrintCommonPresenter {
            //这里用于解决Service引用Presenter的循环依赖问题
            get {
                // The presenter is fetched on first use rather than injected in the constructor,
                // so building this service does not require the presenter to exist yet.
                if (_printCommonPresenter == null) {
                    _printCommonPresenter = ObjectGetter.GetPresenter<IPrintCommonPresenter>();
                }
                // Later reads return the cached instance; only GetCNRequestData uses it, via
                // GetDYServiceValue.
                return _printCommonPresenter;
            }
        }
        /// <summary>
        /// 当前系统Id
        /// </summary>
        private static int _sysId = 0;
        /// <summary>
        /// 打印机宽度
        /// </summary>
        private static int _width = 0;
        /// <summary>
        /// 打印机高度
        /// </summary>
        private static int _height = 0;
        /// <summary>
        /// 符合条件的物流总数
        /// </summary>
        private static int _logisticsTotalCount = 0;
        /// <summary>
        /// 菜鸟打印任务Id
        /// </summary>
        private static int _taskId = 0;
        /// <summary>
        /// 当前打印的张数
        /// </summary>
        private static int _currentNum = 0;
        /// <summary>
        /// 是否打印出错
        /// </summary>
        private static bool _isErro = false;
        /// <summary>
        /// 是否设置打印机
        /// </summary>
        private static bool _isSetPrint = false;
        /// <summary>
        /// 是否已提交打印
        /// </summary>
        private static bool _isSubmit = false;
        /// <summary>
        /// 判断打印是否成功
        /// </summary>
        private static bool _isSuccess = false;
        /// <summary>
        /// 物流公司编码
        /// </summary>
        private static string _cpCode = string.Empty;
        /// <summary>
        /// 订单编码
        /// </summary>
        private static string _orderCodes = string.Empty;
        /// <summary>
        /// 当前是哪种打印方式
        /// </summary>
        private static PrintToolEnum _printTool = PrintToolEnum.CNDZMD_K4;
        /// <summary>
        /// 订单内容集合
        /// </summary>
        private static IList<Bill_orders> _updateOrderList = new List<Bill_orders>();
        /// <summary>
        /// 订单内容集合
        /// </summary>
        private static IList<PrintInfoSaveEntity> _printSaveList = new List<PrintInfoSaveEntity>();
        /// <summary>
        /// These dependencies are static so the static callbacks onCNMessage and onDYMessage can
        /// reach the DAO; each new instance overwrites them with its constructor arguments.
        /// </summary>
        private static IOrderPrintByCaiNiaoDao _caiNiaoDao;
        private static IOrderPrintByCaiNiaoService _caiNiaoService;          
        private static IPrintInfoDao _printInfodao;

        /// <summary>
        /// Reset to a new dictionary at the start of each MELLEDORPrintData call and handed to
        /// GetzdyValue for every order group in that call.
        /// </summary>
        private Dictionary<string, string> _isPrintOrderAndNoDic = new Dictionary<string, string>();
         /// <summary>
         /// Replaced by the dictionary passed to StartPrintManager; the same reference is then
         /// passed on to GetzdyValue, so changes made there are seen by the caller.
         /// </summary>
         private Dictionary<string, Dictionary<int, Dictionary<string, int>>> _orderItemSplitDic = new Dictionary<string, Dictionary<int, Dictionary<string, int>>>();

        /// <summary>
        /// Backing field for the lazily created PrintCommonPresenter property; null until that
        /// property is first read.
        /// </summary>
        private IPrintCommonPresenter _printCommonPresenter;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="caiNiaoDao">用于提供编写构造函数的条件</param>
        /// <param name="caiNiaoService">用于提供编写构造函数的条件</param>
        public MELLEDORPrintSetService(IOrderPrintByCaiNiaoDao caiNiaoDao, IOrderPrintByCaiNiaoService caiNiaoService, IPrintInfoDao printInfodao)
        {
            // Assigning static fields from an instance constructor means the most recently
            // constructed instance's dependencies are the ones the callbacks use.
            _caiNiaoDao = caiNiaoDao;
            _caiNiaoService = caiNiaoService;
            _printInfodao = printInfodao;
        }
        #region 打印组件调用方法

        /// <summary>
        /// 执行打印组件链接的主体方法
        /// </summary>
        /// <param name="sysId">当前系统Id</param>
        /// <param name="cpCode">物流公司编码</param>
        /// <param name="printTool">打印工具，用于确定登录的url</param>
        /// <param name="logisticsTotalCount">物流每次打印的物流总数</param>
        /// <param name="orderItemSplitDic">拆分订单缓存</param>
        /// <param name="hLib">打印组件动态链接库</param>
        /// <param name="hapi3">打印组件动态链接库</param>
        /// <returns></returns>
        public string StartPrintManager(int sysId, string cpCode, PrintToolEnum printTool, int logisticsTotalCount, Dictionary<string, Dictionary<int, Dictionary<string, int>>> orderItemSplitDic, ref IntPtr hLib, ref IntPtr hapi3)
        {
            string message = string.Empty;
            try
            {
                // Stored statically because the callbacks read them: _printTool selects the
                // callback branch, _sysId is passed to UpdatePrintState.
                _sysId = sysId;
                _cpCode = cpCode;
                _printTool = printTool;
                //每次启动打印组件时，重置部分值
                _taskId = 0;
                // _currentNum is only used in error text; it is overwritten with the page index of
                // the first order of each group while print data is built.
                _currentNum = 0;
                _logisticsTotalCount = logisticsTotalCount;
                _orderItemSplitDic = orderItemSplitDic;            
                //得到打印组件登录页URL
                string url = PrintToolGetter.GetPrintToolUrl(printTool);
                //加载PrinterManager动态链接库
                hLib = LoadLibrary(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\PrinterManager.dll");
                // LoadLibrary returns a zero handle on failure, and SetLastError = true on the
                // import makes GetLastWin32Error report the reason; nothing else has been loaded
                // yet, so returning here needs no cleanup.
                if (hLib == IntPtr.Zero)
                {
                    message = "loadlibrary failed! ErrorNuber:" + Marshal.GetLastWin32Error().ToString();
                    Log.WriteLog(message);
                    return message;
                }
                //加载初始化方法
                IntPtr hapi1 = GetProcAddress(hLib, "initPrinterManager");
                if (hapi1 == IntPtr.Zero)
                {
                    message = "load initPrinterManager failed! ErrorNuber:" + Marshal.GetLastWin32Error().ToString();
                    Log.WriteLog(message);
                    return message;
                }
                // The native initPrinterManager is called through a managed delegate built from
                // the raw function pointer; its argument is the login URL chosen from the print
                // tool, passed as a char array.
                var initPrinterManager = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(hapi1, typeof(InitPrinterManager));
                //执行InitPrinterManager方法
                var initPrinterManagerResult = initPrinterManager(url.ToCharArray());
                // Zero means success; on any other result the library is closed and freed through
                // ClosePrintManager, which also waits about two seconds first.
                if (initPrinterManagerResult != 0)
                {
                    message = "run initPrinterManager failed! \n";
                    Log.WriteLog(message);
                    ClosePrintManager(hLib);
                    return message;
                }
                //加载设置回调方法
                IntPtr hapi2 = GetProcAddress(hLib, "setRecvDataCallback");
                if (hapi2 == IntPtr.Zero)
                {
                    message = "load setRecvDataCallback failed! ErrorNuber:" + Marshal.GetLastWin32Error().ToString();
                    Log.WriteLog(message);
                    return message;
                }
                //执行SetRecvDataCallback方法
                SetRecvDataCallback setRecvDataCallback = (SetRecvDataCallback)Marshal.GetDelegateForFunctionPointer(hapi2, typeof(SetRecvDataCallback));
                // onMessage becomes the single entry point for every asynchronous reply; it must
                // be registered before any command is sent or acknowledgements would be missed.
                callback = new WriteToConsoleCallback(onMessage);
                setRecvDataCallback(callback);
                //加载发送消息方法
                hapi3 = GetProcAddress(hLib, "sendMessage");
                // hapi3 is returned by ref and is the only handle SubmitPrinting needs; when it is
                // zero here, hLib still holds a loaded library that the caller gets back by ref.
                if (hapi3 == IntPtr.Zero)
                {
                    message = "load sendMessage failed! ErrorNuber:" + Marshal.GetLastWin32Error().ToString();
                    Log.WriteLog(message);
                    return message;
                }
                // An empty string signals success to the caller; every failure path returns a
                // non-empty message.
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog("开始执行组件报错，原因：" + ex);
                return "开始执行组件报错，原因：" + ex.Message;
            }
        }
        /// <summary>
        /// 提交打印
        /// </summary>
        /// <param name="printData">打印数据</param>
        /// <param name="hapi3">打印组件动态链接库</param>
        public void SubmitPrinting(string printData, IntPtr hapi3, ref string message)
        {
            try
            {
                // All three flags are shared with the callbacks and must be cleared before
                // sending, otherwise a success or error left from the previous command would end
                // the wait immediately.
                _isErro = false;
                _isSubmit = false;
                _isSuccess = false;
                // time counts 500 ms polls and is not reset inside the loop; it bounds the whole
                // wait for this command.
                int time = 0;
                // The outer loop runs only once in practice: the inner loop leaves only when
                // _isSuccess is set (ending this loop) or when _isErro is set (which breaks it
                // below).
                while (!_isSuccess)
                {            
                    // Control characters are removed before checking for empty data, so a payload
                    // made only of control characters is also rejected as empty.
                    printData = PrintCommonService.DeleteControlChar(printData);
                    Log.WriteLog("用于查看错误："+printData);
                    //如果没有打印数据则提示并返回默认值
                    if (string.IsNullOrEmpty(printData))
                    {
                        message = "当前电子面单打印数据为空！";
                        Log.WriteLog(message);
                        return;
                    }
                    //执行SendMessage方法
                    var sendMessage = (SendMessage)Marshal.GetDelegateForFunctionPointer(hapi3, typeof(SendMessage));
                    // The native sendMessage takes raw bytes, so the JSON is encoded as UTF-8
                    // here; a non-zero return means the message was not accepted, and the method
                    // waits two seconds before reporting it.
                    byte[] str = System.Text.Encoding.UTF8.GetBytes(printData);
                    if (sendMessage(str) != 0)
                    {
                        Thread.Sleep(2000);
                        message = "当前电子面单打印任务，打印失败，原因：sendMessage failed!";
                        Log.WriteLog(message);
                        return;
                    }
                    // The callbacks set _isSuccess or _isErro on the native library's thread while
                    // this loop polls.
                    while (!_isSuccess)
                    {
                        //为了防止出现等待超时，这里设置了一个时间界限
                        if (time > 600)
                        {
                            message = "当前电子面单打印任务等待超时,请确认打印组件已启动或打印组件打印任务状态是非暂停状态！";
                            Log.WriteLog(message);
                            _isErro = true;
                            break;
                        }
                        // Application.DoEvents keeps the UI message pump running while this thread
                        // waits; with the check `time > 600` before each sleep, the wait gives up
                        // after 601 polls, roughly 300 seconds.
                        Thread.Sleep(500);
                        Application.DoEvents();
                        if (_isErro)
                        {
                            break;
                        }
                        time++;
                    }
                    // On success the caller's message is left as it was passed in, so callers that
                    // start with an empty string get an empty string back on success.
                    if (_isErro)
                    {
                        message = "打印失败";
                        break;
                    }
                }


            }
            catch (Exception ex)
            {
                message = "提交打印错误，原因：" + ex.Message;
                Log.WriteLog("提交打印错误，原因：" + ex);
            }

        }
        /// <summary>
        /// 回调事件
        /// </summary>
        /// <param name="str">回调数据</param>
        public static void onMessage(IntPtr str)
        {
            // Replies are routed by the print tool recorded in StartPrintManager; replies for any
            // other tool value are ignored, leaving SubmitPrinting to time out.
            switch (_printTool)
            {
                case PrintToolEnum.CNDZMD_K4:
                    onCNMessage(str);
                    break;
                case PrintToolEnum.DYDZMD_K9:
                    onDYMessage(str);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// 菜鸟回调事件
        /// </summary>
        /// <param name="str">回调数据</param>
        public static void onCNMessage(IntPtr str)
        {
            // PtrToStringAnsi decodes with the system ANSI code page; turning that back into bytes
            // with Encoding.Default and decoding them as UTF-8 recovers text the native side sent
            // as UTF-8.
            string temstr = Marshal.PtrToStringAnsi(str);
            temstr = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Default.GetBytes(temstr));
            Log.WriteLog(@"菜鸟回调结果" + temstr);
            // Messages without "printStatus" are treated as the first reply to a command (an
            // acknowledgement); messages with it are per-document status reports for a submitted
            // print task.
            if (!temstr.Contains("printStatus"))
            {
                try
                {
                    // The acknowledgement counts only when its status is "success" and its TaskId
                    // converts to the current _taskId, so replies to an earlier task cannot
                    // complete the current one.
                    PrintSubmitResultEntity tempResult = temstr.PrintEntityDeserializeObject();
                    if (tempResult != null && tempResult.Status == "success" && tempResult.TaskId.ToInt() == _taskId)
                    {
                        //第一次返回成功才表示结果返回成功
                        try
                        {
                            // When the reply carries previewURL (a preview task), the URL is
                            // opened in the default browser and the command counts as complete; an
                            // empty string is passed on if the key has no value.
                            if (temstr.Contains("previewURL"))
                            {
                                string previewUrl = string.Empty;
                                JObject o = (JObject)JsonConvert.DeserializeObject(temstr);
                                if (o != null)
                                {
                                    JValue j = (JValue)o["previewURL"];
                                    if (j != null)
                                    {
                                        previewUrl = DataConvert.ToString(j.Value);
                                    }
                                }
                                UrlUtil.OpenUrlUseDefaultBrowser(previewUrl);
                                _isSuccess = true;
                            }
                            // After a printer-config command the acknowledgement alone finishes
                            // the wait; after a print task it only sets _isSubmit, which lets the
                            // following printStatus reports be processed.
                            if (_isSetPrint)
                            {
                                _isSuccess = true;
                            }
                            else
                            {
                                _isSubmit = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            _isErro = true;
                            Log.WriteLog("处理回调结果报错，原因：" + ex);
                            Log.WriteLog("打开浏览器预览报错，取消打印，返回字符串:" + temstr);
                        }
                    }
                    else
                    {
                        // Any acknowledgement that is not a matching success is an error; the
                        // wording depends on whether the reply text mentions the setPrinterConfig
                        // command, otherwise it names the page index held in _currentNum.
                        string message = string.Empty;
                        if (temstr.Contains("setPrinterConfig"))
                        {
                            message = "设置打印机时出错";
                        }
                        else
                        {
                            message = "打印第" + _currentNum.ToString() + "张时出错";
                        }
                        // The reason text from the reply gets the same ANSI-to-UTF-8 repair as the
                        // whole message before it is appended.
                        if (tempResult != null && !string.IsNullOrEmpty(tempResult.Msg))
                        {
                            Log.WriteLog(tempResult.Msg);
                            message = message + "，原因：" + System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Default.GetBytes(tempResult.Msg));
                        }
                        _isErro = true;
                        Log.WriteLog(message);
                    }
                }
                catch (Exception ex)
                {
                    _isErro = true;
                    Log.WriteLog("处理第一次回调结果报错，原因：" + ex);
                    Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + temstr);
                }
            }
            else
            {
                // Status reports that arrive before a matching acknowledgement, or after a
                // printer-config command, are dropped because _isSubmit is still false.
                if (_isSubmit)
                {
                    try
                    {
                        // A report without a taskStatus field is treated as "rendered", so it
                        // still passes the state check below.
                        PrintResultEntity tempResult = temstr.PrintResultEntityDeserializeObject();
                        if (!temstr.Contains("taskStatus")) {
                            tempResult.TaskStatus = "rendered";
                        }
                        // Only a non-empty status list for the current _taskId in the rendered
                        // state is acted on; anything else is ignored and SubmitPrinting keeps
                        // waiting.
                        if (tempResult != null && tempResult.PrintStatus != null && tempResult.PrintStatus.Count > 0 && tempResult.TaskID.ToInt() == _taskId && tempResult.TaskStatus == "rendered")
                        {
                            foreach (var data in tempResult.PrintStatus)
                            {
                                if (data != null)
                                {
                                    string msg = data.Msg;
                                    // Statuses other than "success", "canceled" and "failed"
                                    // change nothing for that document.
                                    if (data.Status == "success")
                                    {
                                        //处理需要修改的订单
                                        if (_updateOrderList != null && _updateOrderList.Count > 0)
                                        {
                                            foreach (Bill_orders item in _updateOrderList)
                                            {
                                                // Documents are matched to orders by waybill number;
                                                // every order in _updateOrderList with that number
                                                // gets its print count raised by one and saved
                                                // through UpdatePrintState, along with the printed
                                                // flag set while the data was built.
                                                if (item.Logisticsno == data.DocumentID)
                                                {
                                                    item.PrintCount = item.PrintCount + 1;
                                                    _caiNiaoDao.UpdatePrintState(_sysId, item.Id, item.Islogisticsprinted, item.PrintCount);
                                                    Log.WriteLog("订单编号" + item.Ordercode + "，运单号" + item.Logisticsno + " 打印成功，打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                                }
                                            }
                                        }
                                    }
                                    else if (data.Status == "canceled" || data.Status == "failed")
                                    {
                                        Log.WriteLog("运单号" + data.DocumentID + "打印出错，原因:" + msg);
                                        // The list is walked backwards so RemoveAt does not shift
                                        // an entry that has not been checked yet; every saved
                                        // entry with the failed waybill number is removed, so it
                                        // is not written as printed later.
                                        for (int i = _printSaveList.Count - 1; i >= 0; i--)
                                        {
                                            if (_printSaveList[i].BillOrder.Logisticsno == data.DocumentID)
                                            {
                                                _printSaveList.RemoveAt(i);
                                            }
                                        }
                                        _isErro = true;
                                    }
                                }
                            }
                            // Success is set only when no document in this report failed, and
                            // _isErro from an earlier report also blocks it; one failed or
                            // canceled document makes the whole task fail.
                            if (_isErro)
                            {
                                Log.WriteLog("打印" + _currentNum.ToString() + "张出错");
                            }
                            else
                            {
                                _isSuccess = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _isErro = true;
                        Log.WriteLog("处理第二次回调结果报错，原因：" + ex);
                        Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + temstr);
                    }
                }
            }
        }
        /// <summary>
        /// 抖音回调事件
        /// </summary>
        /// <param name="str">回调数据</param>
        public static void onDYMessage(IntPtr str)
        {
            // Same decoding and acknowledgement handling as onCNMessage, except that a previewURL
            // is looked for in the status reports rather than in the acknowledgement.
            string temstr = Marshal.PtrToStringAnsi(str);
            temstr = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Default.GetBytes(temstr));
            Log.WriteLog(@"抖音回调结果" + temstr);
            // Messages without "printStatus" are acknowledgements; a matching success ends a
            // printer-config command or arms _isSubmit for a print task.
            if (!temstr.Contains("printStatus"))
            {
                try
                {
                    PrintSubmitResultEntity tempResult = temstr.PrintEntityDeserializeObject();
                    if (tempResult != null && tempResult.Status == "success" && tempResult.TaskId.ToInt() == _taskId)
                    {
                        //第一次返回成功才表示结果返回成功
                        try
                        {
                            // The try block here contains only flag assignments.
                            if (_isSetPrint)
                            {
                                _isSuccess = true;
                            }
                            else
                            {
                                _isSubmit = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            _isErro = true;
                            Log.WriteLog("处理回调结果报错，原因：" + ex);
                            Log.WriteLog("处理回调结果报错，取消打印，返回字符串:" + temstr);
                        }
                    }
                    else
                    {
                        string message = string.Empty;
                        if (temstr.Contains("setPrinterConfig"))
                        {
                            message = "设置打印机时出错";
                        }
                        else
                        {
                            message = "打印第" + _currentNum.ToString() + "张时出错";
                        }
                        if (tempResult != null && !string.IsNullOrEmpty(tempResult.Msg))
                        {
                            Log.WriteLog(tempResult.Msg);
                            message = message + "，原因：" + System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Default.GetBytes(tempResult.Msg));
                        }
                        _isErro = true;
                        Log.WriteLog(message);
                    }
                }
                catch (Exception ex)
                {
                    _isErro = true;
                    Log.WriteLog("处理第一次回调结果报错，原因：" + ex);
                    Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + temstr);
                }
            }
            else
            {
                // As in onCNMessage, status reports are processed only after the print task was
                // acknowledged.
                if (_isSubmit)
                {
                    try
                    {
                        PrintResultEntity tempResult = temstr.PrintResultEntityDeserializeObject();
                        // A report carrying previewURL completes the task at once: the URL is
                        // opened in the default browser and the status list is not examined.
                        if (temstr.Contains("previewURL"))
                        {
                            string previewUrl = string.Empty;
                            JObject o = (JObject)JsonConvert.DeserializeObject(temstr);
                            if (o != null)
                            {
                                JValue j = (JValue)o["previewURL"];
                                if (j != null)
                                {
                                    previewUrl = DataConvert.ToString(j.Value);
                                }
                            }
                            UrlUtil.OpenUrlUseDefaultBrowser(previewUrl);
                            _isSuccess = true;
                        }
                        else if (tempResult != null && tempResult.PrintStatus != null && tempResult.PrintStatus.Count > 0 && tempResult.TaskID.ToInt() == _taskId)
                        {
                            // Unlike the CN branch, no taskStatus check applies here; a non-empty
                            // status list for the current _taskId is enough.
                            foreach (var data in tempResult.PrintStatus)
                            {
                                if (data != null)
                                {
                                    string msg = data.Msg;
                                    if (data.Status == "success")
                                    {
                                        //处理需要修改的订单
                                        if (_updateOrderList != null && _updateOrderList.Count > 0)
                                        {
                                            foreach (Bill_orders item in _updateOrderList)
                                            {
                                                if (item.Logisticsno == data.DocumentID)
                                                {
                                                    item.PrintCount = item.PrintCount + 1;
                                                    _caiNiaoDao.UpdatePrintState(_sysId, item.Id, item.Islogisticsprinted, item.PrintCount);
                                                    Log.WriteLog("订单编号" + item.Ordercode + "，运单号" + item.Logisticsno + " 打印成功，打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                                }
                                            }
                                        }
                                    }
                                    else if (data.Status == "canceled" || data.Status == "failed")
                                    {
                                        Log.WriteLog("运单号" + data.DocumentID + "打印出错，原因:" + msg);
                                        // Backward iteration keeps indexes valid while removing
                                        // all saved entries for the failed waybill.
                                        for (int i = _printSaveList.Count - 1; i >= 0; i--)
                                        {
                                            if (_printSaveList[i].BillOrder.Logisticsno == data.DocumentID)
                                            {
                                                _printSaveList.RemoveAt(i);
                                            }
                                        }
                                        _isErro = true;
                                    }
                                }
                            }
                            // The task succeeds only if no status in any processed report was
                            // canceled or failed.
                            if (_isErro)
                            {
                                Log.WriteLog("打印" + _currentNum.ToString() + "张出错");
                            }
                            else
                            {
                                _isSuccess = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _isErro = true;
                        Log.WriteLog("处理第二次回调结果报错，原因：" + ex);
                        Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + temstr);
                    }
                }
            }

        }

        /// <summary>
        /// 关闭打印组件
        /// </summary>
        /// <param name="hLib">打印组件动态链接库</param>
        public string ClosePrintManager(IntPtr hLib)
        {
            // The returned text accumulates every failure reason; an empty string means the
            // library was closed without error.
            string errMsg = string.Empty;
            // The two-second pause before closing lets the native side finish work already in
            // progress.
            Thread.Sleep(2000);
            //执行ClosePrinterManager方法
            try
            {
                // When the symbol lookup fails, the reason is recorded and the code goes on to the
                // call below, so any exception from it is appended by the catch block.
                IntPtr hapi4 = GetProcAddress(hLib, "closePrinterManager");
                if (hapi4 == IntPtr.Zero)
                {
                    errMsg = "load closePrinterManager failed! ErrorNuber:" + Marshal.GetLastWin32Error().ToString();
                }
                // The native close function returns zero on success; on any other result a second
                // two-second pause follows.
                var closePrinterManager = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(hapi4, typeof(ClosePrinterManager));
                var closePrinterManagerResult = closePrinterManager();
                // A failed close is only recorded; the library is still freed in the finally
                // block.
                if (closePrinterManagerResult != 0)
                {
                    errMsg += "closePrinterManager failed! \n";
                    //让打印完全结束
                    Thread.Sleep(2000);
                }
            }
            catch (Exception ex)
            {
                errMsg += "关闭连接组件报错：原因：" + ex.Message;
            }
            finally
            {
                //释放动态链接库
                FreeLibrary(hLib);
                // FreeLibrary runs on every path, so the handle from StartPrintManager must not be
                // used after this call; errMsg is logged even when it is empty.
                Log.WriteLog(errMsg);
            }
            // The same string that was logged is returned, empty on success.
            return errMsg;
        }
        /// <summary>
        /// 执行关闭打印组件方法
        /// </summary>
        /// <returns>零代表成功，其他则不成功</returns>
        public delegate int ClosePrinterManager();

        /// <summary>
        /// 用于执行InitPrinterManager方法
        /// </summary>
        /// <param name="url">Url参数，表示登录的url</param>
        /// <returns>零代表成功，其他则不成功</returns>
        public delegate int InitPrinterManager(char[] url);
        /// <summary>
        /// 用于执行setRecvDataCallback方法
        /// </summary>
        /// <param name="callback">回调函数</param>
        public delegate void SetRecvDataCallback(WriteToConsoleCallback callback);
        /// <summary>
        /// 用于执行SendMessage方法
        /// </summary>
        /// <param name="str">调用方法的字符串</param>
        /// <returns>零代表成功，其他则不成功</returns>
        public delegate int SendMessage(byte[] str);
        #endregion
        #region 设置打印机
        /// <summary>
        /// 设置打印机属性
        /// </summary>
        /// <param name="sys_shipTemplate">电子面单模板</param>
        /// <param name="requestID">请求Id</param>
        /// <param name="printer">打印机名称</param>
        /// <param name="hapi3">打印组件动态链接库</param>
        /// <returns></returns>
        public string SetPrintConfig(Sys_shipTemplate sys_shipTemplate, string requestID, string printer, IntPtr hapi3)
        {
            // message stays empty unless SubmitPrinting or the catch block fills it, so an empty
            // return means the printer accepted the configuration.
            string message = string.Empty;
            try
            {
                // Setting _isSetPrint makes the acknowledgement alone complete the command.
                // MELLEDORPrintData clears it again before a print job.
                _isSetPrint = true;
                #region 设置可打印纸张大小
                // Default paper size sent in paperSize is 76 wide by 130 high; the stored _width
                // and _height are later copied into each saved print record.
                _width = 76;
                _height = 130;
                // The setting key is built from the template id, so each template can choose the
                // larger 100 by 180 page by storing "secondPage".
                if (
                    ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", sys_shipTemplate.Id.ToString() + "CaiNiaoPrintPageValue", "") == "secondPage"
                    )
                {
                    _width = 100;
                    _height = 180;
                }
                #endregion
                //设置是否打印LOGo默认是空
                string needTopLogo = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoPrintLogo", "");
                // needTopLogo is inserted into the JSON unquoted, so it has to be a JSON boolean
                // text; an empty setting becomes "false".
                if (string.IsNullOrEmpty(needTopLogo))
                {
                    needTopLogo = "false";
                }
                //设置偏移量
                string Voffset = "0";   //上下填写000
                // Both offsets default to "0" and are inserted unquoted as JSON numbers; a
                // template offset of exactly 0.0 keeps the default.
                string Hoffset = "0";   //左右填写000

                // Example: TopOffSet 1.5 and LeftOffSet 0 produce verticalOffset 1.5 and
                // horizontalOffset 0 in the config string.
                if (sys_shipTemplate.TopOffSet != 0.0)
                {
                    if (!String.IsNullOrEmpty(sys_shipTemplate.TopOffSet.ToString()))
                    {
                        Voffset = sys_shipTemplate.TopOffSet.ToString();
                    }
                }
                if (sys_shipTemplate.LeftOffSet != 0.0)
                {
                    if (!String.IsNullOrEmpty(sys_shipTemplate.LeftOffSet.ToString()))
                    {
                        Hoffset = sys_shipTemplate.LeftOffSet.ToString();
                    }
                }
                //执行SendMessage方法
                string printerConfigStr = string.Empty;

                // For DYDZMD_K9 the config carries only the printer name and paper size; logo and
                // offsets are sent only for the other tools.
                if (_printTool == PrintToolEnum.DYDZMD_K9)
                {
                    printerConfigStr = @"{""cmd"":""setPrinterConfig"",""requestID"":""" + requestID + @""",""version"":""1.0"",""printer"":{""name"":""" + PrintCommonService.ConvertJsons(printer) + @""",""paperSize"":{""width"":" + _width.ToString() + @",""height"":" + _height.ToString() + "}}}";
                }
                else
                {
                    // The printer name passes through ConvertJsons before being placed between
                    // quotes in the hand-built JSON.
                    printerConfigStr = @"{""cmd"":""setPrinterConfig"",""requestID"":""" + requestID + @""",""verson"":""1.0"",""printer"":{""name"":""" + PrintCommonService.ConvertJsons(printer) + @""",""needTopLogo"":" + needTopLogo + @",""horizontalOffset"":" + Hoffset + @",""verticalOffset"":" + Voffset + @",""paperSize"":{""width"":" + _width.ToString() + @", ""height"":" + _height.ToString() + "}}}";

                }
                    // With _isSetPrint true, the matching acknowledgement alone sets _isSuccess,
                    // so this call returns as soon as the config is accepted or rejected.
                    SubmitPrinting(printerConfigStr, hapi3, ref message);
           
            }
            catch (Exception ex)
            {
                message = "设置打印机配置报错，原因：" + ex.Message;
                Log.WriteLog(message);
            }
            // Returns empty on success, otherwise the message set by SubmitPrinting or by the
            // catch block.
            return message;
        }
        #endregion
        #region 菜鸟打印
        /// <summary>
        /// 准备菜鸟打印数据
        /// </summary>
        /// <param name="dicBillOrderList">打印列表</param>
        /// <param name="requestID">请求Id</param>
        /// <param name="printer">打印机名</param>
        /// <param name="isPrint">是否打印预览</param>
        /// <param name="hapi3">打印组件动态链接库</param>
        /// <returns></returns>
        public string MELLEDORPrintData(Dictionary<string, IList<Bill_orders>> dicBillOrderList, string requestID, string printer, bool isPrint, IntPtr hapi3)
        {
            string message = string.Empty;
            try
            {
                // Clearing _isSetPrint makes the callbacks wait for per-document status reports
                // after the acknowledgement, not just the acknowledgement.
                _isSetPrint = false;
                // Per-call collections are reset before building data: the callbacks match
                // successes against _updateOrderList, and _printSaveList is what gets saved after
                // a successful print.
                _isPrintOrderAndNoDic = new Dictionary<string, string>();
                _updateOrderList.Clear();
                _printSaveList.Clear();
                string requestJson = string.Empty;
                // The preview flag is the inverse of isPrint: isPrint false sends preview true and
                // expects a previewURL reply.
                string preview = isPrint ? "false" : "true";

                Sys_shipTemplate sys_shipTemplate = null;
                foreach (string logisticsPrintTmpName in dicBillOrderList.Keys)
                {
                    // A new task id is drawn for every group, but only the value from the last
                    // group is in _taskId when the task is sent, so that is the id all replies are
                    // matched against.
                    _taskId = PrintCommonService.GetTaskID();
                    IList<Bill_orders> billOrderList = dicBillOrderList[logisticsPrintTmpName];
                    // The template is taken from the first order of the group; if no template has
                    // that name, it is looked up by the first order's logistics company id
                    // instead.
                    sys_shipTemplate = _caiNiaoDao.GetTemplateByName(billOrderList[0].Logisticsprinttmpname);
                    //如果没有获得就用物流公司来获取
                    if (sys_shipTemplate == null)
                    {
                        sys_shipTemplate = _caiNiaoDao.GetTemplateById(billOrderList[0].Logisticscompanyid);
                    }
                    if (billOrderList != null && billOrderList.Count > 0)
                    {
                        string requestData = string.Empty;
                        switch (_printTool)
                        {
                            case PrintToolEnum.CNDZMD_K4:
                                requestData = GetCNRequestData(billOrderList, isPrint, sys_shipTemplate);
                                break;
                            case PrintToolEnum.DYDZMD_K9:
                                // DYDZMD_K9 groups whose first order has no EncryptedData are
                                // logged and skipped, leaving requestData empty so the group adds
                                // nothing to the task.
                                if (string.IsNullOrEmpty(billOrderList[0].EncryptedData))
                                {
                                    Log.WriteLog("运单号：" + billOrderList[0].Logisticsno + "没有密文数据");
                                }
                                else
                                {
                                    requestData = GetDYRequestData(billOrderList, isPrint, sys_shipTemplate);
                                }
                                break;
                            default: break;
                        }

                        // Each non-empty document is followed by a comma; Trim(',') later removes
                        // the trailing one, so documents "{A}," and "{B}," become "{A},{B}".
                        if (!string.IsNullOrEmpty(requestData))
                        {
                            requestJson += requestData + ",";
                        }
                    }
                }
                // When every group was skipped or produced nothing, no task is sent and this
                // message is returned.
                if (string.IsNullOrEmpty(requestJson.Trim(',')))
                {
                    message = "获取不到打印面单数据";
                    return message;
                }
                // One print task carries the documents of all groups, asks only for render
                // notifications, and uses the last group's task id.
                string taskData = @"{""cmd"":""print"",""requestID"":""" + requestID + @""",""verson"":""1.0"",""task"":{""taskID"":""" + _taskId.ToString() + @""",""preview"":" + preview + @",""printer"":""" + PrintCommonService.ConvertJsons(printer) + @""",""notifyType"":[""render""],""documents"":[" + requestJson.Trim(',') + "]}}";
                //执行SendMessage方法
                SubmitPrinting(taskData, hapi3, ref message);
                // Print records are saved only when the callbacks reported success; after a
                // timeout, a send failure or any failed document, nothing is written through
                // _printInfodao.
                if (_isSuccess)
                {
                    _printInfodao.Insert(_sysId, _printSaveList);
                }
            }
            catch (Exception ex)
            {
                message = "打印面单数据报错，原因：" + ex.Message;
                Log.WriteLog(message);
            }
            return message;
        }
        /// <summary>
        /// 获得菜鸟打印json
        /// </summary>
        /// <param name="billOrderList">订单集合</param>
        /// <param name="isPrint">是否打印</param>
        /// <param name="sys_shipTemplate">电子面单模板</param>
        /// <returns></returns>
        private string GetCNRequestData(IList<Bill_orders> billOrderList, bool isPrint, Sys_shipTemplate sys_shipTemplate)
        {
            // billCount is filled by GetzdyValue but not read afterwards in this method.
            string requestData = string.Empty;
            int billCount = 0;
            bool isBatchCountPrint = false;
            bool isPrintZdyProduct = false;
            #region 局部变量值设置
            //订单信息
            Bill_orders billOrder = billOrderList[0];
            //发货地址信息
            Bill_delivery billDelivery = new Bill_delivery();
            //卖家信息
            ReceiverDetailViewEntity receiver = new ReceiverDetailViewEntity();
            //收件人信息
            DeliveryDetailViewEntity delivery = new DeliveryDetailViewEntity();
            //商品信息
            string product = string.Empty;
            //购买数量总计
            string buyerNumInfo = string.Empty;
            //电子面单备注内容
            string remark = string.Empty;
            //电子面单订单批次打印量
            string orderByPrintNum = string.Empty;
            //业务处理
            PrintZdyDataService printZdyDataService = new PrintZdyDataService(_caiNiaoDao);
            ShipAppendService shipAppendService = new ShipAppendService(_caiNiaoService);
            // _currentNum only feeds the page number shown in callback error messages for this
            // task.
            _currentNum = billOrder.PrintPageIndex;
            #endregion
            #region 顺丰添加参数
            // The logistics company name derived from _cpCode decides below whether the SF builder
            // or the general builder produces the document JSON.
            string sfLogisticsCompanyName = MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyNameToCN(_cpCode);
            //获取文件第二张打印设置
            string fieldTwoMark = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", sys_shipTemplate.Id + "CaiNiaoPrintPageValue", "secondPage");
            //打印附言
            string printText = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", sys_shipTemplate.Id + "PrintText", "");
            // printText and printText2 are per-template settings; they are merged further down
            // only when the template defines custom product info.
            string printText2 = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", sys_shipTemplate.Id + "PrintText2", "");
            //设置菜鸟物流服务类型
            string cnServiceType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", sfLogisticsCompanyName + "ServiceType", "");
            //设置非标模板类型
            string isNotStandardTemplate = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", sys_shipTemplate.Id + "NotStandardTemplateValue", "false");
            #endregion
            // The dictionary from the presenter is passed to GetMELLEDORAppendJsonByCN, not to the
            // SF builder.
            Dictionary<string, string> serviceDictionary = new Dictionary<string, string>();
            serviceDictionary = PrintCommonPresenter.GetDYServiceValue(_cpCode, billOrder.Payment, billOrder.Payacounttype, _sysId); ;//获取"抖音物流产品Id"的编码字段
            #region 设置发件人信息
            // The receiver detail is built from the order itself; only the sender side is looked
            // up from stored addresses.
            receiver = PrintCommonService.GetReceiverDetail(billOrder, false);
            //如果快递单上没有信息则取模板中的发件人信息
            if (billOrder.Deliveryaddressid == 0)
            {
                //如果查询到的集合有多个，则取默认
                IList<Bill_delivery> billDeliverylist = _caiNiaoDao.GetBillDeliveryAddressesList(_sysId);
                // With no address id on the order, a single stored address is used as is; among
                // several, the first one flagged as default wins.
                if (billDeliverylist != null && billDeliverylist.Count > 0)
                {
                    // If several addresses exist and none is flagged as default, billDelivery
                    // stays the empty object created above.
                    if (billDeliverylist.Count > 1)
                    {
                        foreach (var item in billDeliverylist)
                        {
                            if (item.Isdefault)
                            {
                                billDelivery = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        billDelivery = billDeliverylist[0];
                    }
                }
            }
            else
            {
                // An order with an address id uses that stored address directly.
                billDelivery = _caiNiaoDao.GetBillDeliveryAddress(_sysId, billOrder.Deliveryaddressid);
            }
            //虎牙如果有服务商设置的发件人地址，则查询一次特殊发货地址
            if (_sysId == 7)//虎牙
            {
                Bill_delivery billDelivery2 = _caiNiaoDao.GetDeliverySpAddress(billOrder.Buyernick, billOrder.Billtype, billOrder.Shopid, _sysId);
                // For system id 7, a special address replaces the sender contact and both phone
                // fields, but only when it has both a mobile number and a name; other address
                // fields are kept.
                if (billDelivery2 != null && (!string.IsNullOrEmpty(billDelivery2.Mobile) && !string.IsNullOrEmpty(billDelivery2.Deliveryname)))
                {
                    billDelivery.Contact = billDelivery2.Deliveryname;
                    billDelivery.Telephone = billDelivery2.Mobile;
                    billDelivery.Mobile = billDelivery2.Mobile;
                }
            }
            #endregion
            #region 设置收件人信息
            // isBatchCountPrint is set by GetDeliveryDetail and later passed to the SF builder.
            delivery = PrintCommonService.GetDeliveryDetail(billOrder, billDelivery, ref isBatchCountPrint);
            #endregion
            #region 设置自定义信息
            // CNPrintPrdInfo takes priority; PrdInfo is the fallback, and when both are empty no
            // product, total, page or time text is produced.
            string dataTemplatesStr = sys_shipTemplate.CNPrintPrdInfo;
            if (string.IsNullOrEmpty(dataTemplatesStr))
            {
                dataTemplatesStr = sys_shipTemplate.PrdInfo;
            }
            if (!string.IsNullOrEmpty(dataTemplatesStr))
            {
                // GetzdyValue fills the product text and, through ref arguments, the item total
                // and whether product details are printed.
                int itemNumSum = 0;
                //获取商品详细集合
                product = printZdyDataService.GetzdyValue(billOrderList, dataTemplatesStr, _sysId, _orderItemSplitDic, _isPrintOrderAndNoDic, ref itemNumSum, ref isPrintZdyProduct, ref billCount);
                // Example: three items with product printing enabled give "总计：3" followed by the
                // configured quantifier; a total of 0 leaves buyerNumInfo empty.
                if (isPrintZdyProduct && itemNumSum > 0)
                {
                    buyerNumInfo = "总计：" + itemNumSum.ToString() + PrintCommonService.GetOrSetZdyQuantifier;
                }
                //获取订单批次打印量
                if (dataTemplatesStr.IndexOf("PrintPage") >= 0)
                {
                    // Shown only when the template contains the PrintPage token; the page index
                    // comes from the first order and the total from StartPrintManager.
                    orderByPrintNum = "当前第" + billOrder.PrintPageIndex.ToString() + "页，总共：" + _logisticsTotalCount.ToString() + "页";
                }
                //发货时间（下单时间最小值）
                if (dataTemplatesStr.Contains("CreateTime"))
                {
                    //如果订单有多笔，则备注下单时间取最小时间,就是日历最早的时间
                    if (billOrderList.Count > 1)
                    {
                        // The earliest trade time is kept as text and parsed back with ToDateTime
                        // for each comparison, so the comparison relies on the yyyy-MM-dd HH:mm:ss
                        // format round-tripping.
                        foreach (var bill in billOrderList)
                        {
                            if (string.IsNullOrEmpty(remark))
                            {
                                remark = bill.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            else
                            {
                                DateTime dateTime = bill.Tradetime;
                                if (dateTime < remark.ToDateTime())
                                {
                                    remark = dateTime.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                            }
                        }
                    }
                    else
                    {
                        remark = billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //如果小于最小值则取空值
                    if (remark.Contains("0001"))
                    {
                        // A year of 0001 means the trade time was DateTime.MinValue, so no time is
                        // printed.
                        remark = "";
                    }
                }
                //打印附言处理
                if (!string.IsNullOrEmpty(printText2))
                {
                    // Both notes set joins them with ";"; only the second set leaves the second
                    // alone, since printText is empty then.
                    if (!string.IsNullOrEmpty(printText))
                    {
                        printText = printText + ";" + printText2;
                    }
                    else
                    {
                        printText = printText + printText2;
                    }
                }
            }
            //修改订单打印标志
            foreach (var bill in billOrderList)
            {
                // Every order in the group is flagged as printed and queued so a later success
                // report can match it by waybill number; flags are set before the print result is
                // known.
                bill.Islogisticsprinted = 1;
                _updateOrderList.Add(bill);
            }
            #endregion
            #region 不同模板处理
            // The SF builder takes the extra service-type and non-standard-template settings;
            // every other carrier uses the general builder with the second-page setting and
            // service dictionary.
            if (sfLogisticsCompanyName == "SF")
            {
                requestData = shipAppendService.GetSFAppendJson(billOrder, receiver, delivery, _sysId, "", printText, isBatchCountPrint,
                buyerNumInfo, product, remark, orderByPrintNum, "", "", cnServiceType, "", isNotStandardTemplate, sfLogisticsCompanyName);
            }
            else
            {
                requestData = shipAppendService.GetMELLEDORAppendJsonByCN(billOrder, receiver, delivery, fieldTwoMark, serviceDictionary,
                buyerNumInfo, product, printText, remark, orderByPrintNum);
            }
            #endregion
            #region 保存将要打印的数据
            // Records are prepared only for real printing, not preview; each order in the group
            // stores the same document JSON and the page size set by SetPrintConfig.
            if (isPrint)
            {
                string printType = string.Empty;
                // The Source setting is read from a different key for system id 1, for system ids
                // 0 and -1, and for all others; only the last has an empty default.
                if (_sysId == 1)//淘宝
                {
                    printType = ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
                }
                else if (_sysId == 0 || _sysId == -1)//自研
                {
                    printType = ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByShop");
                }
                else
                {
                    printType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "");
                }
                foreach (var bill in billOrderList)
                {
                    IList<Bill_product> billOrderProduct = _caiNiaoDao.GetBillOrderProducts(_sysId, bill.Id);
                    PrintInfoSaveEntity printSave = new PrintInfoSaveEntity();
                    printSave.BillOrder = bill;
                    printSave.BillProductList = billOrderProduct;
                    // The tool name is stored as the text of the enum value, here CNDZMD_K4.
                    printSave.PrintTool = DataConvert.ToString(PrintToolEnum.CNDZMD_K4);
                    printSave.Source = printType;
                    printSave.Width = _width;
                    printSave.Height = _height;
                    printSave.PrintData = requestData;
                    _printSaveList.Add(printSave);
                }
            }
            #endregion
            // Returns the single document JSON for the whole group, which MELLEDORPrintData joins
            // with the other groups.
            return requestData;

        }
        #endregion
        #region 抖音打印
        /// <summary>
        /// 获得抖音打印Json
        /// </summary>
        /// <param name="billOrderList">订单集合</param>
        /// <param name="isPrint">是否打印</param>
        /// <param name="sys_shipTemplate">电子面单模板</param>
        /// <returns>可打印数据</returns>
        public string GetDYRequestData(IList<Bill_orders> billOrderList, bool isPrint, Sys_shipTemplate sys_shipTemplate)
        {
            // Builds one document for a group of orders the same way as GetCNRequestData, but
            // without receiver details, notes, service dictionary or the SF branch.
            string requestData = string.Empty;
            int billCount = 0;
            bool isBatchCountPrint = false;
            bool isPrintZdyProduct = false;
            #region 变量值设置
            //订单信息
            Bill_orders billOrder = billOrderList[0];
            //发货地址信息
            Bill_delivery billDelivery = new Bill_delivery();
            //收件人信息
            DeliveryDetailViewEntity delivery = new DeliveryDetailViewEntity();
            //商品信息
            string product = string.Empty;
            //购买数量总计
            string buyerNumInfo = string.Empty;
            //电子面单备注内容
            string remark = string.Empty;
            //电子面单订单批次打印量
            string orderByPrintNum = string.Empty;
            //业务处理
            PrintZdyDataService printZdyDataService = new PrintZdyDataService(_caiNiaoDao);
            ShipAppendService shipAppendService = new ShipAppendService(_caiNiaoService);
            // As in the CN path, the first order's page index only feeds callback error messages.
            _currentNum = billOrder.PrintPageIndex;
            #endregion
            #region 设置发件人信息
            //如果快递单上没有信息则取模板中的发件人信息
            if (billOrder.Deliveryaddressid == 0)
            {
                //如果查询到的集合有多个，则取默认
                IList<Bill_delivery> billDeliverylist = _caiNiaoDao.GetBillDeliveryAddressesList(_sysId);
                // Sender selection matches the CN path: one stored address is used directly,
                // otherwise the default one, otherwise an empty address object.
                if (billDeliverylist != null && billDeliverylist.Count > 0)
                {
                    if (billDeliverylist.Count > 1)
                    {
                        foreach (var item in billDeliverylist)
                        {
                            if (item.Isdefault)
                            {
                                billDelivery = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        billDelivery = billDeliverylist[0];
                    }
                }
            }
            else
            {
                billDelivery = _caiNiaoDao.GetBillDeliveryAddress(_sysId, billOrder.Deliveryaddressid);
            }
            //虎牙如果有服务商设置的发件人地址，则查询一次特殊发货地址
            if (_sysId == 7)//虎牙
            {
                Bill_delivery billDelivery2 = _caiNiaoDao.GetDeliverySpAddress(billOrder.Buyernick, billOrder.Billtype, billOrder.Shopid, _sysId);
                if (billDelivery2 != null && (!string.IsNullOrEmpty(billDelivery2.Mobile) && !string.IsNullOrEmpty(billDelivery2.Deliveryname)))
                {
                    billDelivery.Contact = billDelivery2.Deliveryname;
                    billDelivery.Telephone = billDelivery2.Mobile;
                    billDelivery.Mobile = billDelivery2.Mobile;
                }
            }
            #endregion
            #region 设置收件人信息
            // The sender address chosen above feeds the recipient detail; isBatchCountPrint is
            // filled but not used later in this method.
            delivery = PrintCommonService.GetDeliveryDetail(billOrder, billDelivery, ref isBatchCountPrint);
            #endregion
            #region 设置自定义信息
            // Custom text is produced only when the template defines CNPrintPrdInfo or, failing
            // that, PrdInfo.
            string dataTemplatesStr = sys_shipTemplate.CNPrintPrdInfo;
            if (string.IsNullOrEmpty(dataTemplatesStr))
            {
                dataTemplatesStr = sys_shipTemplate.PrdInfo;
            }
            if (!string.IsNullOrEmpty(dataTemplatesStr))
            {
                int itemNumSum = 0;
                //获取商品详细集合
                product = printZdyDataService.GetzdyValue(billOrderList, dataTemplatesStr, _sysId, _orderItemSplitDic, _isPrintOrderAndNoDic, ref itemNumSum, ref isPrintZdyProduct, ref billCount);
                if (isPrintZdyProduct && itemNumSum > 0)
                {
                    buyerNumInfo = "总计：" + itemNumSum.ToString() + PrintCommonService.GetOrSetZdyQuantifier;
                }
                //获取订单批次打印量
                if (dataTemplatesStr.IndexOf("PrintPage") >= 0)
                {
                    // This tool gets a compact page label: page 2 of 5 becomes "第2/5".
                    orderByPrintNum = "第" + billOrder.PrintPageIndex.ToString() + "/" + _logisticsTotalCount.ToString();
                }
                //发货时间（下单时间最小值）
                if (dataTemplatesStr.Contains("CreateTime"))
                {
                    //如果订单有多笔，则备注下单时间取最小时间,就是日历最早的时间
                    if (billOrderList.Count > 1)
                    {
                        foreach (var bill in billOrderList)
                        {
                            if (string.IsNullOrEmpty(remark))
                            {
                                remark = bill.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            else
                            {
                                DateTime dateTime = bill.Tradetime;
                                // Keeps the earliest trade time across the group by re-parsing the
                                // stored text each time; a year of 0001 is blanked below.
                                if (dateTime < remark.ToDateTime())
                                {
                                    remark = dateTime.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                            }
                        }
                    }
                    else
                    {
                        remark = billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //如果小于最小值则取空值
                    if (remark.Contains("0001"))
                    {
                        remark = "";
                    }
                }
            }
            #endregion
            //修改订单打印标志
            foreach (var bill in billOrderList)
            {
                // Orders are flagged and queued before printing so onDYMessage can raise their
                // print counts when a success status names their waybill number.
                bill.Islogisticsprinted = 1;
                _updateOrderList.Add(bill);
            }
            // The carrier code, template id and the texts built above go to the DY builder; the
            // returned JSON is the document for this group.
            requestData = shipAppendService.GetMELLEDORAppendJsonByDY(_cpCode, billOrder, delivery, sys_shipTemplate.Id, buyerNumInfo, product, remark, orderByPrintNum);
            #region 保存将要打印的数据
            // Print records are built only when isPrint is true, one per order, all holding the
            // same document JSON.
            if (isPrint)
            {
                string printType = string.Empty;
                if (_sysId == 1)//淘宝
                {
                    printType = ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
                }
                else if (_sysId == 0 || _sysId == -1)//自研
                {
                    printType = ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByShop");
                }
                else
                {
                    printType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "");
                }
                foreach (var bill in billOrderList)
                {
                    IList<Bill_product> billOrderProduct = _caiNiaoDao.GetBillOrderProducts(_sysId, bill.Id);
                    PrintInfoSaveEntity printSave = new PrintInfoSaveEntity();
                    printSave.BillOrder = bill;
                    printSave.BillProductList = billOrderProduct;
                    // Records from this path are tagged with DYDZMD_K9 as the print tool text.
                    printSave.PrintTool = DataConvert.ToString(PrintToolEnum.DYDZMD_K9);
                    printSave.Source = printType;
                    printSave.Width = _width;
                    printSave.Height = _height;
                    printSave.PrintData = requestData;
                    _printSaveList.Add(printSave);
                }
            }
            #endregion
            return requestData;
        }
        #endregion
    }
}
