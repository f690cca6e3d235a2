/*
 * Drives electronic waybill printing through a native PrinterManager.dll. PrintAgain walks groups
 * of Bill_printInfo records. For each group it loads the library and starts the print component
 * for the group's tool, optionally sends a printer setup command, sends the documents in batches,
 * then shuts the component down. Each send goes through SubmitPrinting, which hands UTF-8 JSON to
 * the native sendMessage export and polls static flags until a native callback, routed by
 * onMessage to a per-tool handler, settles the task or a timeout hits. The sending code and the
 * handlers share state only through static fields, so _printTool, _taskId and _isSetPrint must be
 * set before a send for its replies to be judged correctly; for 抖店组件, signed and encrypted data is
 * fetched per waybill before sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Net;

using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.PrintInfo.IService;
using Jalrero.OrderCommon.PrintInfo.IDao;
using Jalrero.OrderCommon.PrintInfo.View;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;

using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using JALDATRO.Request;
using JALDATRO.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.PrintInfo.Common;

namespace Jalrero.OrderCommon.PrintInfo.Service
{
    /// <summary>
    /// All run state below is static, so every instance of the service, and the one native
    /// callback, reads and writes the same flags, counters and lists; only the DAO reference
    /// belongs to an instance.
    /// </summary>
    public class PrintInfoService : IPrintInfoService, IServiceBase
    {
        /// <summary>
        /// Shape of the callback the native library invokes with each reply; its argument points to
        /// a null-terminated ANSI string that the handlers read with Marshal.PtrToStringAnsi.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);
        /// <summary>
        /// Win32 loader entry points used to bind PrinterManager.dll at run time; SetLastError lets
        /// a failed load or lookup be reported through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);
        /// <summary>
        /// Called from ClosePrintManager's finally block, so the library handle is released even
        /// when shutting the component down throws.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Managed signatures for the library's exports, bound with
        /// Marshal.GetDelegateForFunctionPointer; for the int-returning ones the code treats 0 as
        /// success and any other value as failure.
        /// </summary>
        public delegate int InitPrinterManager(char[] url);
        public delegate void SetRecvDataCallback(WriteToConsoleCallback callback);
        public delegate int SendMessage(byte[] str);
        public delegate int ClosePrinterManager();
        /// <summary>
        /// Holds the delegate passed to setRecvDataCallback so it stays reachable for the garbage
        /// collector while native code may still call it; it is replaced on every StartPrintManager
        /// call.
        /// </summary>
        static WriteToConsoleCallback callback;
        /// <summary>
        /// Set from PrintCommonMethods.GetTaskID before each batch; handlers compare a reply's task
        /// id to it, treating a mismatched acknowledgement as a failure and ignoring a mismatched
        /// status report.
        /// </summary>
        private static int _taskId = 0;         //本次任务的打印编号
        /// <summary>
        /// Reset by PrintAgain and increased by each batch's size before that batch is sent, so
        /// error texts report a running count: batches of 20 and 5 give 20 during the first send
        /// and 25 during the second.
        /// </summary>
        private static int _totalCount = 0;     //打印总数
        /// <summary>
        /// Cleared at the start of each SubmitPrinting and set by any handler that sees a failed
        /// reply or a parse error, and by the wait timeout. PrintAgain reads it after each group to
        /// decide whether to stop.
        /// </summary>
        private static bool _isErro = false;     //是否出错
        /// <summary>
        /// Set by a handler when the current send is finished; SubmitPrinting polls it to end its
        /// wait.
        /// </summary>
        private static bool _isSuccess = false;  //是否成功
        private static bool _isPrint = false;    //是否开始执行打印
        /// <summary>
        /// True while a setPrinterConfig command is outstanding and false during document batches;
        /// it decides whether a successful acknowledgement ends the wait or only opens the status
        /// phase.
        /// </summary>
        private static bool _isSetPrint = false; //是否设置打印参数
        /// <summary>
        /// Set by a successful acknowledgement during a print send; the 菜鸟组件, 拼多多组件 and 抖店组件
        /// handlers ignore printStatus reports until it is true.
        /// </summary>
        private static bool _isSubmit = false;   //是否提交打印返回
        /// <summary>
        /// Failure text PrintAgain shows; filled from the start, setup or print result of a group,
        /// and directly by onJDMessage.
        /// </summary>
        private static string _message = string.Empty;           //打印返回结果
        /// <summary>
        /// Comma-joined codes of every record added to a batch during this run; PrintAgain trims
        /// the trailing comma and appends them to the failure message.
        /// </summary>
        private static string _orderCodes = string.Empty;        //打印订单编号
        private static string _viewContent = string.Empty;       //预览内容base64加密后的字符串
        /// <summary>
        /// Chosen per group from its first record; it selects the component URL, the JSON layout of
        /// each command and which handler onMessage calls, so it must be set before
        /// StartPrintManager.
        /// </summary>
        private static PrintToolEnum _printTool = PrintToolEnum.菜鸟组件;   //当前打印工具
        private IPrintInfoDao _dao = null;
        /// <summary>
        /// Filled only for 聚水潭组件 batches, cleared at the start of each PrintData call, and read by
        /// onJDMessage to log each order's outcome.
        /// </summary>
        private static IList<Bill_printInfo> _updateOrderList = new List<Bill_printInfo>();    //打印订单

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="dao"></param>
        public PrintInfoService(IPrintInfoDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 获取打印信息总数
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="printInfoEntity">打印实体对象</param>
        /// <returns></returns>
        public int GetPrintInfoListCount(int sysId, PrintInfoEntity printInfoEntity)
        {
            // Returns the DAO's count for the same arguments unchanged; the list and lookup
            // methods below pass through the same way.
            return this._dao.GetPrintInfoListCount(sysId, printInfoEntity);
        }

        /// <summary>
        /// 获取打印信息
        /// </summary>
        /// <param name="sysId">平台ID，如果为0则查询全部平台</param>
        /// <param name="printInfoEntity">打印实体对象</param>
        /// <param name="pageNum">页码</param>
        /// <param name="pageSize">显示条数</param>
        /// <returns></returns>
        public IList<Bill_printInfo> GetPrintInfoList(int sysId, PrintInfoEntity printInfoEntity, int pageNum, int pageSize)
        {
            return this._dao.GetPrintInfoList(sysId, printInfoEntity, pageNum, pageSize);
        }

        /// <summary>
        /// 根据订单编码获取打印实体类
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="orderCode">订单编码</param>
        /// <returns></returns>
        public Bill_printInfo GetPrintInfoByOrderCode(int sysId, string orderCode)
        {
            return _dao.GetPrintInfoByOrderCode(sysId, orderCode);
        }

        #region 再次打印打印
        /// <summary>
        /// 再次打印
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <param name="isPrint">是否打印</param>
        /// <param name="printer">打印机名称</param>
        /// <param name="diPrintInfo">打印数据字典（根据不同电子面单规格不同分组）</param>
        /// <returns>打印结果提示信息</returns>
        public string PrintAgain(int sysId,bool isPrint,string printer,
            Dictionary<string, IList<Bill_printInfo>> diPrintInfo)
        {
            // Stays empty after a successful preview and after a failure that left no _message, so
            // callers get an empty string in both cases.
            string result = "";
            // Runs the object[] overload below through ExcuteUseProgessBar.Excute with a caption
            // and the four arguments in the order that overload unpacks them, then converts the
            // boxed result to a boolean.
            if(Renrafen.CommonUtil.DataConvert.ToBoolean(
                ExcuteUseProgessBar.Excute("打印订单",PrintAgain, sysId,isPrint,printer,diPrintInfo)))
            {
                if (isPrint)
                    result = "打印成功！";
                else if (!string.IsNullOrEmpty(_viewContent))
                {
                    // Reached when previewing and _viewContent was filled, which only
                    // onJDMessage's preview branch does; the other handlers open a preview URL in
                    // the browser themselves.
                    ShowImageView showImageView = new ShowImageView();
                    showImageView.InitalView(_viewContent);
                    showImageView.ShowDialog();
                }                    
            }
            else
            {
                if (!string.IsNullOrEmpty(_message))
                    result = "打印出错，打印任务取消。打印失败原因：" + _message;
            }
            return result;
        }
        #endregion

        #region 再次打印

        /// <summary>
        /// 再次打印
        /// </summary>
        public object PrintAgain(params object[] parms)
        {
            try
            {
                // Arguments arrive boxed in the order the string-returning PrintAgain passes them:
                // sysId, isPrint, printer, then the dictionary of record lists keyed by waybill
                // spec.
                int sysId = DataConvert.ToInt(parms[0]);                //平台类型
                bool isPrint = DataConvert.ToBoolean(parms[1]);         //是否打印
                string printer = DataConvert.ToString(parms[2]);        //打印机名称
                // The as cast yields null for any other type, the foreach below then throws, and
                // the catch turns that into a false result.
                Dictionary<string, IList<Bill_printInfo>> diPrintInfo = parms[3] as Dictionary<string, IList<Bill_printInfo>>;//打印数据

                // Per-run totals and texts are reset here; _isErro is cleared by SubmitPrinting
                // before each send instead.
                _totalCount = 0;
                _isPrint = isPrint;
                _message = string.Empty;
                _orderCodes = string.Empty;
                // Groups are handled one after another, each with its own load, start, optional
                // setup, print and close of the native library.
                foreach (string diKey in diPrintInfo.Keys)
                {
                    IList<Bill_printInfo> printInfoList = diPrintInfo[diKey];
                    // A null or empty group skips the native work entirely but still passes
                    // through the error check below.
                    if (printInfoList != null && printInfoList.Count > 0)
                    {
                        #region 设置电子面单打印参数
                        // The first record's PrintTool picks the tool for the whole group, so
                        // every record in a group is expected to use the same component.
                        _printTool = PrintToolGetter.GetPrintTool(printInfoList[0].PrintTool);
                        // Zero handles go in and StartPrintManager fills them by ref, so hLib is
                        // available for closing even when a later start step fails.
                        IntPtr hLib = new IntPtr(0);
                        IntPtr hapi3 = new IntPtr(0);
                        // An empty string means every start step succeeded; anything else is the
                        // error text to report for this group.
                        string startResult = StartPrintManager(ref hLib, ref hapi3);
                        if (string.IsNullOrEmpty(startResult))
                        {

                            // Reads the stored request id used in the command JSON; when none is
                            // stored, one built from the host name and the current short time is
                            // saved to the user config.
                            string requestID = ConfigData.GetUserConfig("AppConfig", "RequestID", "RequestIDValue", string.Empty);
                            if (string.IsNullOrEmpty(requestID))
                                ConfigData.SetUserConfig("AppConfig", "RequestID", "RequestIDValue", Dns.GetHostName() + DateTime.Now.ToShortTimeString());

                            // 聚水潭组件 takes no printer setup command, so startResult stays empty and
                            // printing goes ahead directly.
                            if (_printTool != PrintToolEnum.聚水潭组件)
                                startResult = SetPrintConfig(printInfoList, requestID, printer, hapi3);

                            // For 抖店组件 the documents are sent even when the setup command reported
                            // an error; for other tools a non-empty setup result skips printing
                            // for this group. PrintData's return, empty on success, becomes
                            // _message.
                            if ((string.IsNullOrEmpty(startResult) && _printTool != PrintToolEnum.抖店组件) || _printTool == PrintToolEnum.抖店组件)
                                _message = PrintData(printInfoList, requestID, printer, isPrint, hapi3);
                        }
                        else
                        {
                            // The component did not start: the group fails with the start message.
                            _message = startResult;
                            _isErro = true;
                        }
                        // Runs for every non-empty group whatever happened above, costing at least
                        // two seconds, and releases the library before the next group loads it
                        // again.
                        ClosePrintManager(hLib);
                        #endregion
                    }
                   
                    // The first group whose last send left _isErro set ends the run with false, so
                    // later groups are not printed at all.
                    if (_isErro)
                    {
                        if(!string.IsNullOrEmpty(_orderCodes))
                            _message = _message + " 打印失败的订单编号有：" + _orderCodes.Trim(',');
                        return false;                        
                    }
                }

                if (_isErro)
                    return false;

                return true;
            }
            catch (Exception exp)
            {
                // Any exception, such as a null dictionary, is logged with its full detail and
                // reported as failure.
                Log.WriteLog("打印出错，原因是：" + exp);
                GC.Collect();
                return false;
            }
        }
        #endregion

        #region 开始执行打印组件
        /// <summary>
        /// 开始执行打印组件
        /// </summary>
        /// <returns></returns>
        public string StartPrintManager(ref IntPtr hLib, ref IntPtr hapi3)
        {
            // Returns an empty string on success; each failing step returns its own text so
            // PrintAgain can show it.
            string message = string.Empty;
            try
            {
                // The URL depends on _printTool, which the caller must have set first.
                string printToolUrl = PrintToolGetter.GetPrintToolUrl(_printTool);

                //加载Dll
                hLib = LoadLibrary(AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\PrinterManager.dll");
                if (hLib == IntPtr.Zero)
                {
                    // GetLastWin32Error is read right after the failing call so the loader's own
                    // error code is the one reported.
                    message = "loadlibrary failed! ErrorNuber:" + Marshal.GetLastWin32Error();
                    Log.WriteLog(message);
                    return message;
                }

                //加载DLL内方法
                IntPtr initPrinterManagerAddress = GetProcAddress(hLib, "initPrinterManager");
                if (initPrinterManagerAddress == IntPtr.Zero)
                {
                    message = "load initPrinterManager failed! ErrorNuber:" + Marshal.GetLastWin32Error();
                    Log.WriteLog(message);
                    return message;
                }
                // Binds initPrinterManager and calls it with the tool URL as a char array; a
                // nonzero return shuts the component down and returns the failure text.
                if (((InitPrinterManager)Marshal.GetDelegateForFunctionPointer(
                    initPrinterManagerAddress, typeof(InitPrinterManager)))(printToolUrl.ToCharArray()) != 0)
                {
                    message = "run initPrinterManager failed! \n";
                    Log.WriteLog(message);
                    ClosePrintManager(hLib);
                    return message;
                }

                //设置回调函数
                IntPtr ptr3 = GetProcAddress(hLib, "setRecvDataCallback");
                if (ptr3 == IntPtr.Zero)
                {
                    message = "load setRecvDataCallback failed! ErrorNuber:" + Marshal.GetLastWin32Error();
                    Log.WriteLog(message);
                    return message;
                }
                SetRecvDataCallback fun3 = (SetRecvDataCallback)Marshal.GetDelegateForFunctionPointer(ptr3, typeof(SetRecvDataCallback));
                // onMessage is static and dispatches on _printTool, so one registered callback
                // serves every tool.
                callback = new WriteToConsoleCallback(onMessage);
                fun3(callback);


                //获取提交打印任务方法
                hapi3 = GetProcAddress(hLib, "sendMessage");
                if (hapi3 == IntPtr.Zero)
                {
                    message = "load sendMessage failed! ErrorNuber:" + Marshal.GetLastWin32Error();
                    Log.WriteLog(message);
                    return message;
                }

            }
            catch (Exception e)
            {
                // Exceptions from any step are logged with full detail, but only the message text
                // goes back to the caller.
                Log.WriteLog("开始执行组件报错，原因：" + e);
                return "开始执行组件报错，原因：" + e.Message;
            }

            return string.Empty;
        }

        #endregion

        #region 提交打印任务
        /// <summary>
        /// 提交打印任务
        /// </summary>
        public void SubmitPrinting(string printData, IntPtr hapi3, ref string message)
        {
            try
            {
                // Flags are cleared before sending so a reply to an earlier command cannot end
                // this wait; the caller must set _isSetPrint and, for print commands, _taskId
                // beforehand.
                _isErro = false;
                _isSubmit = false;
                _isSuccess = false;

                // Counts half-second waits for this command; more than 600 of them is treated as a
                // timeout.
                int count = 0;
                while (!_isSuccess)
                {
                    // PrintCommonMethods.DeleteControlChar runs before the empty check, so the
                    // check applies to the cleaned text that is actually sent.
                    printData = PrintCommonMethods.DeleteControlChar(printData);
                    Log.WriteLog("用于查看错误：" + printData);
                    // Empty data sends nothing and leaves _isErro false; the failure shows only in
                    // the returned message.
                    if (string.IsNullOrEmpty(printData))
                    {
                        message = "当前电子面单打印数据为空！";
                        Log.WriteLog(message);
                        break;
                    }

                    //提交打印任务
                    SendMessage sendMessage = (SendMessage)Marshal.GetDelegateForFunctionPointer(hapi3, typeof(SendMessage));
                    byte[] utf8Data = Encoding.UTF8.GetBytes(printData);
                    int messageResult = sendMessage(utf8Data);
                    // A nonzero return from sendMessage means the command was not accepted; after
                    // a two-second pause the wait is abandoned without setting _isErro.
                    if (messageResult != 0)
                    {
                        Thread.Sleep(2000);
                        message = "当前电子面单打印任务，打印失败，原因：sendMessage failed!";
                        Log.WriteLog(message);
                        break;
                    }

                    // Polls the flags the handlers set: success ends both loops, an error breaks
                    // out, otherwise it sleeps 500 ms and pumps the Windows message queue with
                    // Application.DoEvents before checking again.
                    while (!_isSuccess)
                    {
                        // Worked example: count climbs from 0 to 601 over 601 sleeps of 500 ms,
                        // about 300 seconds, before this check fails the task and sets _isErro.
                        if (count > 600)
                        {
                            message = "当前电子面单打印任务等待超时,请确认打印组件已启动或打印组件打印任务状态是非暂停状态！";
                            Log.WriteLog(message);
                            _isErro = true;
                            break;
                        }


                        Thread.Sleep(500);
                        Application.DoEvents();
                        if (_isErro)
                            break;

                        count++;
                    }

                    // Stops the outer loop on failure so the command is not sent again.
                    if (_isErro)
                        break;
                }
            }
            catch (Exception exp)
            {
                // Exceptions become the returned message without touching _isErro.
                message = "提交打印错误，原因：" + exp.Message;
                Log.WriteLog("提交打印错误，原因：" + exp);
            }
        }
        #endregion

        #region 关闭连接组件
        /// <summary>
        /// 关闭连接组件
        /// </summary>
        private void ClosePrintManager(IntPtr hLib)
        {
            // Every close costs at least two seconds, plus two more when closePrinterManager
            // reports a nonzero result.
            System.Threading.Thread.Sleep(2000);
            try
            {
                // Looks up closePrinterManager on the same handle; not finding it is only logged.
                IntPtr closePrintManagerAddress = GetProcAddress(hLib, "closePrinterManager");
                if (closePrintManagerAddress == IntPtr.Zero)
                {
                    Log.WriteLog("load closePrinterManager failed! ErrorNuber:" + Marshal.GetLastWin32Error());
                }

                ClosePrinterManager ClosePrintManager = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(
                                    closePrintManagerAddress, typeof(ClosePrinterManager));
                if (ClosePrintManager() != 0)
                {
                    Log.WriteLog("closePrinterManager failed! \n");
                    System.Threading.Thread.Sleep(2000);
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog("关闭连接组件报错：" + exp);
            }
            finally
            {
                // FreeLibrary runs in finally, so the handle is released whether closing succeeds,
                // fails or throws.
                FreeLibrary(hLib);
            }
        }
        #endregion

        #region 设置打印机配置
        /// <summary>
        /// 设置打印机配置
        /// </summary>
        public string SetPrintConfig(IList<Bill_printInfo> printInfoList, string requestID, string printer, IntPtr hapi3)
        {
            string message = string.Empty;
            try
            {
                // Marks this send as a setup command, so the first successful acknowledgement ends
                // SubmitPrinting's wait.
                _isSetPrint = true;

                // Paper size comes from the first record only; the group is expected to share one
                // waybill spec, since PrintAgain's dictionary is grouped by spec.
                int width = printInfoList[0].Width;
                int height = printInfoList[0].Height;
                // The logo setting is inserted unquoted, so it must be a JSON literal; an empty
                // setting becomes false.
                string needLogo = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoPrintLogo", "");
                if (string.IsNullOrEmpty(needLogo))
                    needLogo = "false";

                string sendData = string.Empty;
                // Each tool gets its own setPrinterConfig layout: 抖店组件 sends the printer name and
                // paper size only, 拼多多组件 adds top and bottom logo flags, 菜鸟组件 adds needTopLogo.
                // For any other tool value sendData stays empty. Width 100 and height 180 give
                // paperSize width 100, height 180.
                if (_printTool == PrintToolEnum.抖店组件)
                {
                    sendData = "{\"cmd\":\"setPrinterConfig\",\"requestID\":\"" + requestID + "\",\"version\":\"1.0\",\"printer\":{\"name\":\"" +
                        printer + "\",\"paperSize\":{\"width\":" + width + ",\"height\":" + height + "}}}";
                }
                else if (_printTool == PrintToolEnum.拼多多组件)
                {
                    sendData = "{\"cmd\":\"setPrinterConfig\",\"requestID\":\"" + requestID + "\",\"verson\":\"1.0\",\"printer\":{\"name\":\"" +
                        printer + "\",\"PrintTopLogo\":" + needLogo + ",\"PrintBottomLogo\":" + needLogo + ",\"paperSize\":{\"width\":" + width + ", \"height\":" + height + "}}}";
                }
                else if (_printTool == PrintToolEnum.菜鸟组件)
                {
                    sendData = "{\"cmd\":\"setPrinterConfig\",\"requestID\":\"" + requestID + "\",\"verson\":\"1.0\",\"printer\":{\"name\":\"" +
                        printer + "\",\"needTopLogo\":" + needLogo + ",\"paperSize\":{\"width\":" + width + ", \"height\":" + height + "}}}";
                }
                // The send's result text is this method's return; an empty string means the setup
                // was accepted.
                SubmitPrinting(sendData, hapi3, ref message);
            }
            catch (Exception e)
            {
                message = "设置打印机配置报错，原因：" + e.Message;
                Log.WriteLog(message);
            }
            return message;
        }
        #endregion

        #region 打印数据
        /// <summary>
        /// 打印数据
        /// </summary>
        /// <param name="printInfoList">打印数据列表</param>
        /// <param name="isPrint">是否打印</param>
        public string PrintData(IList<Bill_printInfo> printInfoList, string requestID, string printer, bool isPrint, IntPtr hapi3)
        {
            string message = string.Empty;
            try
            {
                // Switches the handlers to two-phase handling: a successful acknowledgement only
                // sets _isSubmit, and a later status report decides the outcome.
                _isSetPrint = false;
                _updateOrderList.Clear();

                #region 批次打印参数
                // preview is the inverse of isPrint and goes unquoted into the JSON as a boolean.
                string viewURL = isPrint ? "false" : "true";

                // Documents per batch: 20 by default, overridden by the DocumentNum user setting,
                // and forced to 1 for 聚水潭组件, whose command carries a single record.
                int DocumentNum = 20;
                string userConfig = ConfigData.GetUserConfig("AppConfig", "DocumentNum", "DocumentNumValue", "");
                if (!string.IsNullOrEmpty(userConfig))
                {
                    DocumentNum = DataConvert.ToInt(userConfig);
                }

                if (_printTool == PrintToolEnum.聚水潭组件)
                {
                    DocumentNum = 1;
                }

                #region 根据批次打印数量分批
                Dictionary<int, IList<Bill_printInfo>> diPrintInfo = new Dictionary<int, IList<Bill_printInfo>>();
                // A list no larger than the batch size becomes the single batch 0. Worked example
                // with 45 records and a batch size of 20: keys 0, 20 and 40 hold 20, 20 and 5
                // records.
                if (printInfoList.Count <= DocumentNum)
                    diPrintInfo.Add(0, printInfoList);
                else
                {
                    int pageNum = 0;
                    int currNum = 0;
                    foreach (Bill_printInfo printInfo in printInfoList)
                    {
                        // pageNum counts records; each multiple of the batch size starts a new
                        // batch keyed by that index, and currNum remembers the key of the batch
                        // being filled.
                        if (pageNum % DocumentNum == 0)
                        {
                            IList<Bill_printInfo> ddPrintInfoList = new List<Bill_printInfo>();
                            ddPrintInfoList.Add(printInfo);
                            diPrintInfo.Add(pageNum, ddPrintInfoList);

                            currNum = pageNum;
                        }
                        else
                        {
                            diPrintInfo[currNum].Add(printInfo);
                        }

                        pageNum++;
                    }
                }
                #endregion

                foreach (int dd in diPrintInfo.Keys)
                {
                    // Each batch is one print command with a fresh task id; clearing _viewContent
                    // means a preview only shows content from this batch's reply.
                    _viewContent = string.Empty;
                    _taskId = PrintCommonMethods.GetTaskID();
                    IList<Bill_printInfo> ddPrintInfoList = diPrintInfo[dd];

                    // Counted before any record is skipped, so the total includes records whose
                    // 抖店组件 data could not be fetched.
                    _totalCount += ddPrintInfoList.Count;

                    string printDataString = string.Empty;
                    string ddPrintDataString = string.Empty;
                    foreach (Bill_printInfo printInfo in ddPrintInfoList)
                    {
                        string tempPrintData = printInfo.PrintData;

                        #region 获取抖音签名密文
                        // For 抖店组件 each record's stored JSON is patched: the first contents entry
                        // gets the params, signature and encrypted data fetched for its waybill. A
                        // record whose fetch fails is logged and left out of the batch and of
                        // _orderCodes.
                        if (_printTool == PrintToolEnum.抖店组件)
                        {
                            string dyParams = string.Empty;
                            string signature = string.Empty;
                            string encryptedData = string.Empty;

                            if (GetPrintParamsByDY(printInfo, ref dyParams, ref signature, ref encryptedData))
                            {
                                // When the stored JSON has no contents array, the record goes out
                                // unchanged.
                                JObject jObject = (JObject)JsonConvert.DeserializeObject(DataConvert.ToString(tempPrintData));
                                if (jObject != null && jObject["contents"] != null)
                                {
                                    jObject["contents"][0]["params"] = dyParams; //设置略struct参数
                                    jObject["contents"][0]["signature"] = signature; //设置签名密文
                                    jObject["contents"][0]["encryptedData"] = encryptedData; //打印数据密文（打印数据+水印）
                                    tempPrintData = JsonConvert.SerializeObject(jObject);
                                }
                            }
                            else
                            {
                                Log.WriteLog("订单编号：" + printInfo.OrderCode + "获取签名密文失败");
                                continue;
                            }
                        }
                        #endregion

                        // 聚水潭组件 records are remembered so onJDMessage can log each order's result.
                        if (_printTool == PrintToolEnum.聚水潭组件)
                        {
                            _updateOrderList.Add(printInfo);
                        }

                        // Documents are joined with commas; the trailing comma is trimmed when the
                        // envelope is built.
                        ddPrintDataString = ddPrintDataString + tempPrintData + ",";
                        _orderCodes = _orderCodes + printInfo.OrderCode + ",";
                    }

                    // If every record in a batch was skipped, the remaining batches are not sent
                    // either and the method returns without a message.
                    if (string.IsNullOrEmpty(ddPrintDataString))
                    {
                        Log.WriteLog("当前电子面单打印数据为空！");
                        break;
                    }

                    // Wraps the batch in the tool's print command: 抖店组件 and the default layout ask
                    // for render notifications, 拼多多组件 adds ISVName and ERPId fields, and 聚水潭组件
                    // uses its own orderType, key and parameters shape.
                    if (_printTool == PrintToolEnum.抖店组件)
                    {
                        printDataString = "{\"cmd\": \"print\",\"requestID\": \""
                               + requestID + "\",\"verson\": \"1.0\",\"task\": {\"taskID\": \""
                               + _taskId + "\",\"preview\": "
                               + viewURL + ",\"printer\": \""
                               + printer + "\",\"notifyType\": [\"render\"],\"documents\": ["
                               + ddPrintDataString.Trim(',') + "]}}";
                    }
                    else if (_printTool == PrintToolEnum.聚水潭组件)
                    {
                        // The record text is spliced inside the parameters object after printName,
                        // so each 聚水潭组件 record's PrintData must be JSON members rather than a
                        // whole object; with one record per batch only one set is inserted.
                        string key = "PRINT";
                        if (!isPrint)
                            key = "PRE_View";

                        printDataString = "{\"orderType\": \"" + key + "\",\"key\": \""
                            + _taskId + "\",\"parameters\": {\"printName\": \"" + printer + "\","
                             + ddPrintDataString.Trim(',') + "}}";
                    }
                    else if (_printTool == PrintToolEnum.拼多多组件)
                    {
                        printDataString = "{\"ISVName\":\"示例软件\",\"ERPId\":\"YOUR_ERP_ID\",\"cmd\":\"print\",\"requestID\":\"" + requestID + "\",\"verson\":\"1.0\",\"task\":{\"taskID\":\""
                                    + _taskId + "\",\"preview\":" + viewURL + ",\"printer\":\""
                                    + printer + "\",\"documents\":[" + ddPrintDataString.Trim(',') + "]}}";
                    }
                    else
                    {
                        printDataString = "{\"cmd\":\"print\",\"requestID\":\"" + requestID + "\",\"verson\":\"1.0\",\"task\":{\"taskID\":\""
                                    + _taskId + "\",\"preview\":" + viewURL + ",\"printer\":\""
                                    + printer + "\",\"notifyType\":[\"render\"],\"documents\":["
                                    + ddPrintDataString.Trim(',') + "]}}";
                    }

                    // Each batch blocks until its replies arrive or time out; message holds the
                    // result of the most recent batch.
                    SubmitPrinting(printDataString, hapi3, ref message);
                }
                #endregion

                // Reports the total only when the final batch ended in success.
                if (_isSuccess && !_isErro)
                    Log.WriteLog("当前电子面单打印完毕，总共打印电子面单" + _totalCount + "条");
            }
            catch (Exception exp)
            {
                message = "打印面单数据报错，原因：" + exp.Message;
                Log.WriteLog(message);
            }
            return message;
        }
        #endregion

        #region 通过抖音获取打印数据密文方式
        /// <summary>
        /// 通过抖音获取打印数据密文方式
        /// </summary>
        public bool GetPrintParamsByDY(Bill_printInfo printInfo, ref string dyParams,
            ref string signature, ref string encryptedData)
        {
            bool result = true;
            string token = string.Empty;
            // Fetches the shop token JSON for the record's user and platform; a token is taken
            // only when Id, Access_token, Expiretime, Refresh_token and Remark1 are all present,
            // with double quotes stripped from Access_token.
            string tokenJson = GetResponse.GetServerToken(DataConvert.ToString(printInfo.UserId), printInfo.PrintSysId);
            if (!string.IsNullOrEmpty(tokenJson))
            {
                JObject jObject = (JObject)JsonConvert.DeserializeObject(tokenJson);
                if (jObject != null && jObject["Id"] != null && jObject["Access_token"] != null
                    && jObject["Expiretime"] != null && jObject["Refresh_token"] != null
                    && jObject["Remark1"] != null)
                {
                    token = jObject["Access_token"].ToString().Replace("\"", "");
                }
            }

            // Without a usable token no signature can be requested, so PrintData skips the record.
            if (string.IsNullOrEmpty(token))
            {
                Log.WriteLog("运单号：" + printInfo.LogisticsNo + "未获取到取号店铺信息。");
                return false;
            }

            //获取打印参数
            dyParams = CommonHelper.GetParams("YOUR_APP_ID", "YOUR_APP_SECRET",
                RijndaelCrypt.DecryptTo(token), CommonHelper.Timestamp);

            // dyParams comes from CommonHelper.GetParams with the decrypted token and a timestamp;
            // an empty result fails the record before any waybill call, otherwise the outcome
            // rests on GetPrintData filling the signature and encrypted data.
            if (string.IsNullOrEmpty(dyParams))
                result = false;
            else
            {
                //获取打印数据
                result = GetPrintData(token, printInfo.LogisticsNo, printInfo.LogisticsCompanyId,
                    ref signature, ref encryptedData);
            }
            return result;
        }

        /// <summary>
        /// 获取打印数据
        /// </summary>
        public bool GetPrintData(string token, string logisticsno, int logisticsCompanyId,
            ref string signature, ref string encryptedData)
        {
            try
            {
                // Outputs are cleared first, so a failed lookup never leaves values from an
                // earlier record.
                signature = string.Empty;
                encryptedData = string.Empty;
                // The numeric company id is mapped to the code the waybill apply call expects.
                string logisticsCompany = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(logisticsCompanyId);

                // Requests exactly one waybill, identified by company code and tracking number.
                var request = new LogisticsWaybillApplyRequest()
                {
                    waybill_applies = new List<Waybill_Apply> { new Waybill_Apply 
                    { 
                        logistics_code = logisticsCompany, 
                        track_no = logisticsno } 
                    }
                };

                Log.WriteLog("获取打印数据请求参数：{\"waybill_applies\":" + JsonConvert.SerializeObject(request.waybill_applies) + "}");

                // Up to three attempts; a null or empty response fails the record, logging the
                // body when a response exists.
                LogisticsWaybillApplyResponse applyResponse = RepeatCallInterface(request, token);
                if (applyResponse == null || applyResponse.data == null
                    || applyResponse.data.waybill_infos == null
                    || applyResponse.data.waybill_infos.Count == 0)
                {
                    if (applyResponse != null)
                        Log.WriteLog("获取打印数据错误，返回结果：" + applyResponse.Body);
                    return false;
                }


                // Only the first returned waybill is used, and only when its track_no equals the
                // requested number; otherwise the outputs stay empty and the check below returns
                // false.
                Waybill_info waybill_info = applyResponse.data.waybill_infos[0];
                if (waybill_info != null && waybill_info.track_no == logisticsno)
                {
                    signature = waybill_info.sign;
                    encryptedData = waybill_info.print_data;
                }

                Log.WriteLog("获取打印数据成功，返回结果：" + applyResponse.Body);

                // Both sign and print_data are required; either one missing fails the record.
                if (string.IsNullOrEmpty(encryptedData) || string.IsNullOrEmpty(signature))
                    return false;
            }
            catch (Exception e)
            {
                Log.WriteLog("获取打印数据报错，原因：" + e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 重复调用抖音接口
        /// </summary>
        public LogisticsWaybillApplyResponse RepeatCallInterface(LogisticsWaybillApplyRequest request, string token)
        {
            // Starts from an empty response object; each attempt replaces it, so the caller gets
            // the last attempt's result, which may be null.
            LogisticsWaybillApplyResponse applyResponse = new LogisticsWaybillApplyResponse();
            // At most three calls: a response with at least one waybill stops early after a 50 ms
            // pause; any other result is logged when non-null and followed by 100 ms, so three
            // failures add about 300 ms of sleep.
            for (int i = 0; i < 3; i++)
            {
                // Lets the UI process pending messages between network calls.
                Application.DoEvents();
                applyResponse = MELLEDOR.Order.LogisticsWaybillApply(request, token);

                if (applyResponse != null)
                {
                    if (applyResponse.data != null
                    && applyResponse.data.waybill_infos != null
                    && applyResponse.data.waybill_infos.Count > 0)
                    {
                        Thread.Sleep(50);
                        break;
                    }
                    else
                    {
                        Log.WriteLog("获取打印数据错误，返回结果：" + applyResponse.Body);
                    }
                }

                Thread.Sleep(100);
            }
            return applyResponse;
        }
        #endregion

        /// <summary>
        /// 处理回调结果
        /// </summary>
        public static void onMessage(IntPtr str)
        {
            // Called from native code with each reply; the active _printTool picks the handler,
            // and replies arriving under any other tool value are dropped.
            switch (_printTool)
            {
                //菜鸟
                case PrintToolEnum.菜鸟组件:
                    onCNMessage(str);
                    break;
                //拼多多
                case PrintToolEnum.拼多多组件:
                    onPddMessage(str);
                    break;
                //抖音
                case PrintToolEnum.抖店组件:
                    onDYMessage(str);
                    break;
                //京东  聚水潭
                case PrintToolEnum.聚水潭组件:
                    onJDMessage(str);
                    break;
            }
        }

        #region 菜鸟回调方法
        /// <summary>
        /// 有新回调消息
        /// </summary>
        public static void onCNMessage(IntPtr str)
        {
            // Reads the ANSI string, turns it back into bytes with the system default encoding and
            // decodes those bytes as UTF-8 to recover the text; the other handlers do the same.
            string c_message = Encoding.UTF8.GetString(Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(str)));

            Log.WriteLog("菜鸟回调结果" + c_message);
            // Replies without printStatus are acknowledgements of a sent command; replies with it
            // are per-document status reports for a print task.
            if (!c_message.Contains("printStatus"))
            {
                try
                {
                    PrintSubmitResultEntity cainiaoMessage = c_message.PrintEntityDeserializeObject();
                    // Success needs status success and the current task id; any other
                    // acknowledgement, including one for another task, is treated as a failure.
                    if (cainiaoMessage != null
                        && cainiaoMessage.Status == "success"
                        && DataConvert.ToInt(cainiaoMessage.TaskId) == _taskId)
                    {
                        try
                        {
                            //如果带有预览地址参数，则打开预览地址
                            if (c_message.Contains("previewURL"))
                            {
                                // A previewURL in the acknowledgement is opened in the default
                                // browser and ends the wait; because _isSetPrint is false for
                                // print commands, _isSubmit is also set just after.
                                string url = string.Empty;
                                JObject jObject = (JObject)JsonConvert.DeserializeObject(c_message);
                                if (jObject != null)
                                {
                                    JValue jValue = (JValue)jObject["previewURL"];
                                    if (jValue != null)
                                    {
                                        url = DataConvert.ToString(jValue.Value);
                                    }
                                }

                                UrlUtil.OpenUrlUseDefaultBrowser(url);
                                _isSuccess = true;
                            }

                            // During setup the acknowledgement finishes the send; during printing
                            // it only opens the status phase.
                            if (_isSetPrint)
                            {
                                _isSuccess = true;
                            }
                            else
                            {
                                _isSubmit = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            _isErro = true;
                            Log.WriteLog("处理回调结果报错，原因：" + exp);
                            Log.WriteLog("打开浏览器预览报错，取消打印，返回字符串:" + c_message);
                        }
                    }
                    else
                    {
                        string erroMsg = string.Empty;
                        // The error names setup when the reply mentions setPrinterConfig and
                        // otherwise the running count, so a failure during the second batch of 20
                        // and 5 reads as sheet 25.
                        if (c_message.Contains("setPrinterConfig"))
                        {
                            erroMsg = "设置打印机时出错";
                        }
                        else
                        {
                            erroMsg = "打印第" + _totalCount + "张时出错";
                        }

                        if (cainiaoMessage != null && !string.IsNullOrEmpty(cainiaoMessage.Msg))
                        {
                            // A Msg mentioning invalid encrypted data gets a fixed reason; any
                            // other Msg is re-decoded the same way as the reply text.
                            if (cainiaoMessage.Msg.Contains("无效的加密数"))
                            {
                                erroMsg = erroMsg + "，原因：无效的加密数据";
                            }
                            else
                            {
                                erroMsg = erroMsg + "，原因：" + Encoding.UTF8.GetString(
                                    Encoding.Default.GetBytes(cainiaoMessage.Msg));
                            }
                        }

                        _isErro = true;
                        Log.WriteLog(erroMsg);
                    }
                }
                catch (Exception exp)
                {
                    _isErro = true;
                    Log.WriteLog("处理第一次回调结果报错，原因：" + exp);
                    Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + c_message);
                }
            }
            else
            {
                // Status reports are ignored until a successful acknowledgement has set _isSubmit.
                if (_isSubmit)
                {
                    try
                    {
                        PrintResultEntity cainiaoMessage = c_message.PrintResultEntityDeserializeObject();
                        // A report without taskStatus is treated as rendered and evaluated like
                        // one.
                        if (!c_message.Contains("taskStatus"))
                        {
                            cainiaoMessage.TaskStatus = "rendered";
                        }

                        // Only reports for the current task with taskStatus rendered and a
                        // non-empty printStatus list are evaluated; any other report leaves the
                        // flags alone and the wait continues.
                        if (cainiaoMessage != null
                            && cainiaoMessage.PrintStatus != null
                            & cainiaoMessage.PrintStatus.Count > 0
                            && DataConvert.ToInt(cainiaoMessage.TaskID) == _taskId
                            && cainiaoMessage.TaskStatus == "rendered")
                        {
                            // Each canceled or failed document sets _isErro; statuses other than
                            // success, canceled and failed are neither logged nor errors. Success
                            // is set only when no document failed.
                            foreach (PrintStatus printStatu in cainiaoMessage.PrintStatus)
                            {
                                if (printStatu != null)
                                {
                                    string erroMsg = printStatu.Msg;
                                    if (printStatu.Status == "success")
                                    {
                                        Log.WriteLog("运单号" + printStatu.DocumentID + "打印成功");
                                    }
                                    else if (printStatu.Status == "canceled" || printStatu.Status == "failed")
                                    {
                                        Log.WriteLog("运单号" + printStatu.DocumentID + "打印出错，原因:" + erroMsg);
                                        _isErro = true;
                                    }
                                }
                            }

                            if (_isErro)
                            {
                                Log.WriteLog("打印" + _totalCount + "张出错");
                            }
                            else
                            {
                                _isSuccess = true;
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        _isErro = true;
                        Log.WriteLog("处理第二次回调结果报错，原因：" + exp);
                        Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + c_message);
                    }
                }
            }
        }
        #endregion

        #region 拼多多回调方法

        //拼多多返回结果
        public static void onPddMessage(IntPtr str)
        {
            string c_message = Encoding.UTF8.GetString(
                Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(str)));

            Log.WriteLog("拼多多回调结果" + c_message);

            // Same two-phase handling as onCNMessage, except the acknowledgement never opens a
            // preview.
            if (!c_message.Contains("printStatus"))
            {
                try
                {
                    PrintSubmitResultEntity cainiaoMessage = c_message.PrintEntityDeserializeObject();
                    if (cainiaoMessage != null
                       && cainiaoMessage.Status == "success"
                       && DataConvert.ToInt(cainiaoMessage.TaskId) == _taskId)
                    {
                        try
                        {
                            if (_isSetPrint)
                            {
                                _isSuccess = true;
                            }
                            else
                            {
                                _isSubmit = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            _isErro = true;
                            Log.WriteLog("处理回调结果报错，原因：" + exp);
                            Log.WriteLog("处理回调结果报错，取消打印，返回字符串:" + c_message);
                        }
                    }
                    else
                    {
                        string erroMsg = string.Empty;
                        if (c_message.Contains("setPrinterConfig"))
                        {
                            erroMsg = "设置打印机时出错";
                        }
                        else
                        {
                            erroMsg = "打印第" + _totalCount + "张时出错";
                        }

                        if (cainiaoMessage != null && !string.IsNullOrEmpty(cainiaoMessage.Msg))
                        {
                            Log.WriteLog(cainiaoMessage.Msg);
                            erroMsg = erroMsg + "，原因：" + Encoding.UTF8.GetString(
                                Encoding.Default.GetBytes(cainiaoMessage.Msg));
                        }

                        _isErro = true;
                        Log.WriteLog(erroMsg);
                    }
                }
                catch (Exception exp)
                {
                    _isErro = true;
                    Log.WriteLog("处理第一次回调结果报错，原因：" + exp);
                    Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + c_message);
                }
            }
            else
            {
                if (_isSubmit)
                {
                    try
                    {
                        PrintResultEntity cainiaoMessage = c_message.PrintResultEntityDeserializeObject();
                        // In the status phase a previewURL is opened in the browser and ends the
                        // wait without checking document statuses.
                        if (c_message.Contains("previewURL"))
                        {
                            string url = string.Empty;
                            JObject jObject = (JObject)JsonConvert.DeserializeObject(c_message);
                            if (jObject != null)
                            {
                                JValue jValue = (JValue)jObject["previewURL"];
                                if (jValue != null)
                                {
                                    url = DataConvert.ToString(jValue.Value);
                                }
                            }

                            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);

                            _isSuccess = true;
                        }
                        else
                        {
                            // A missing taskStatus defaults to printed here, and only printed or
                            // failed reports are evaluated; other task states leave the wait
                            // running.
                            if (!c_message.Contains("taskStatus"))
                            {
                                cainiaoMessage.TaskStatus = "printed";
                            }

                            if (cainiaoMessage != null
                                && cainiaoMessage.PrintStatus != null
                                & cainiaoMessage.PrintStatus.Count > 0
                                && DataConvert.ToInt(cainiaoMessage.TaskID) == _taskId)
                            {
                                if (cainiaoMessage.TaskStatus == "printed" || cainiaoMessage.TaskStatus == "failed")
                                {
                                    foreach (PrintStatus printStatu in cainiaoMessage.PrintStatus)
                                    {
                                        if (printStatu != null)
                                        {
                                            string erroMsg = printStatu.Msg;
                                            if (printStatu.Status == "success")
                                            {
                                                Log.WriteLog("运单号" + printStatu.DocumentID + "打印成功");
                                            }
                                            else if (printStatu.Status == "canceled" || printStatu.Status == "failed")
                                            {
                                                Log.WriteLog("运单号" + printStatu.DocumentID + "打印出错，原因:" + erroMsg);
                                                _isErro = true;
                                            }
                                        }
                                    }

                                    if (_isErro)
                                    {
                                        Log.WriteLog("打印" + _totalCount + "张出错");
                                    }
                                    else
                                    {
                                        _isSuccess = true;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        _isErro = true;
                        Log.WriteLog("处理第二次回调结果报错，原因：" + exp);
                        Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + c_message);
                    }
                }
            }
        }
        #endregion

        #region 抖音回调方法

        //抖音返回结果
        public static void onDYMessage(IntPtr str)
        {
            string c_message = Encoding.UTF8.GetString(
                Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(str)));

            Log.WriteLog("抖音回调结果" + c_message);

            // Acknowledgement handling matches onPddMessage.
            if (!c_message.Contains("printStatus"))
            {
                try
                {
                    PrintSubmitResultEntity cainiaoMessage = c_message.PrintEntityDeserializeObject();
                    if (cainiaoMessage != null
                        && cainiaoMessage.Status == "success"
                        && DataConvert.ToInt(cainiaoMessage.TaskId) == _taskId)
                    {
                        try
                        {
                            if (_isSetPrint)
                            {
                                _isSuccess = true;
                            }
                            else
                            {
                                _isSubmit = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            _isErro = true;
                            Log.WriteLog("处理回调结果报错，原因：" + exp);
                            Log.WriteLog("处理回调结果报错，取消打印，返回字符串:" + c_message);
                        }
                    }
                    else
                    {
                        string erroMsg = string.Empty;
                        if (c_message.Contains("setPrinterConfig"))
                        {
                            erroMsg = "设置打印机时出错";
                        }
                        else
                        {
                            erroMsg = "打印第" + _totalCount + "张时出错";
                        }

                        if (cainiaoMessage != null && !string.IsNullOrEmpty(cainiaoMessage.Msg))
                        {
                            Log.WriteLog(cainiaoMessage.Msg);
                            erroMsg = erroMsg + "，原因：" + Encoding.UTF8.GetString(
                                Encoding.Default.GetBytes(cainiaoMessage.Msg));
                        }

                        _isErro = true;
                        Log.WriteLog(erroMsg);
                    }
                }
                catch (Exception exp)
                {
                    _isErro = true;
                    Log.WriteLog("处理第一次回调结果报错，原因：" + exp);
                    Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + c_message);
                }
            }
            else
            {
                if (_isSubmit)
                {
                    try
                    {
                        PrintResultEntity cainiaoMessage = c_message.PrintResultEntityDeserializeObject();
                        // Status reports for the current task are evaluated whatever their
                        // taskStatus, unlike the other two handlers; a previewURL again opens the
                        // browser and ends the wait.
                        if (c_message.Contains("previewURL"))
                        {
                            string url = string.Empty;
                            JObject jObject = (JObject)JsonConvert.DeserializeObject(c_message);
                            if (jObject != null)
                            {
                                JValue jValue = (JValue)jObject["previewURL"];
                                if (jValue != null)
                                {
                                    url = DataConvert.ToString(jValue.Value);
                                }
                            }

                            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                            _isSuccess = true;
                        }
                        else if (cainiaoMessage != null && cainiaoMessage.PrintStatus != null & cainiaoMessage.PrintStatus.Count > 0
                            && DataConvert.ToInt(cainiaoMessage.TaskID) == _taskId)
                        {
                            foreach (PrintStatus printStatu in cainiaoMessage.PrintStatus)
                            {
                                if (printStatu != null)
                                {
                                    string erroMsg = printStatu.Msg;
                                    if (printStatu.Status == "success")
                                    {
                                        Log.WriteLog("运单号" + printStatu.DocumentID + "打印成功");
                                    }
                                    else if (printStatu.Status == "canceled" || printStatu.Status == "failed")
                                    {
                                        Log.WriteLog("运单号" + printStatu.DocumentID + "打印出错，原因:" + erroMsg);
                                        _isErro = true;
                                    }
                                }
                            }

                            if (_isErro)
                            {
                                Log.WriteLog("打印" + _totalCount + "张出错");
                            }
                            else
                            {
                                _isSuccess = true;
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        _isErro = true;
                        Log.WriteLog("处理第二次回调结果报错，原因：" + exp);
                        Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + c_message);
                    }
                }
            }
        }
        #endregion

        #region 京东（聚水潭）回调方法

        //京东（聚水潭）返回结果
        public static void onJDMessage(IntPtr str)
        {
            // This tool answers each command with a single reply, so there is no acknowledgement
            // phase and _isSubmit plays no part.
            string c_message = Encoding.UTF8.GetString(Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(str)));

            JDPrintSubmitResultEntity cainiaoMessage = null;
            try
            {
                // A parse failure sets _isErro and _message, and the null result skips the checks
                // below.
                cainiaoMessage = Newtonsoft.Json.JsonConvert.DeserializeObject<JDPrintSubmitResultEntity>(c_message);
            }
            catch (Exception exp)
            {
                _isErro = true;
                _message = "字符串解析出错" + exp.Message.ToString();
                Log.WriteLog("返回字符串解析出错，取消打印，原因：" + exp);
                Log.WriteLog("返回字符串:" + c_message);
            }


            try
            {
                if (cainiaoMessage != null)
                {
                    // Preview succeeds only with success true in any letter case, status 500 and
                    // non-empty content; the content is kept in _viewContent for PrintAgain to
                    // show in ShowImageView.
                    if (cainiaoMessage.code == "8")   //预览
                    {
                        if (cainiaoMessage.success.ToLower() == "true"
                            && cainiaoMessage.status == "500"
                            && !string.IsNullOrEmpty(cainiaoMessage.content))
                        {
                            _viewContent = cainiaoMessage.content;
                            _isSuccess = true;
                        }
                        else
                        {
                            _message = "预览出错，错误状态码:" + cainiaoMessage.status;
                            Log.WriteLog("预览出错，错误状态码:" + cainiaoMessage.status);
                            _isErro = true;
                        }
                    }
                    else
                    {
                        // Any other code is a print reply: success true with status 500 logs each
                        // remembered order as printed and ends the wait; anything else logs them
                        // as failed and sets _message with the status.
                        if (cainiaoMessage.success.ToLower() == "true"
                            && cainiaoMessage.status == "500")//打印
                        {
                            if (_updateOrderList != null && _updateOrderList.Count > 0)
                            {
                                foreach (var order in _updateOrderList)
                                {
                                    Log.WriteLog("订单编号" + order.OrderCode + "，运单号" + order.LogisticsNo + " 打印成功，打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                }
                            }

                            _isSuccess = true;
                        }
                        else
                        {
                            _message = "打印出错，错误状态码:" + cainiaoMessage.status;
                            Log.WriteLog("打印出错，错误状态码:" + cainiaoMessage.status);
                            foreach (var order in _updateOrderList)
                            {
                                Log.WriteLog("订单编号" + order.OrderCode + "，运单号" + order.LogisticsNo + " 打印失败，打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            _isErro = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception while checking the reply, such as a null success field hitting
                // ToLower, marks the task failed with the exception text in _message.
                _isErro = true;
                _message = "处理打印返回信息报错，" + exp.ToString();
                Log.WriteLog("处理打印返回信息报错，" + exp);

                Log.WriteLog("返回字符串:" + c_message);
            }
        }
        #endregion

        #region 检查数据库环境
        /// <summary>
        /// 检查数据库环境
        /// </summary>
        /// <param name="sysId">平台ID</param>
        /// <returns></returns>
        public bool CheckSqliteEnvironment(int sysId)
        {
            return this._dao.CheckSqliteEnvironment(sysId);
        }
        #endregion

        #region 根据订单号获取信息
        /// <summary>
        /// 根据订单号获取信息
        /// </summary>
        /// <returns>订单信息列表</returns>
        public IList<Bill_printInfo> GetListEntityByOrderCode(int sysId, string orderocde)
        {
            return this._dao.GetListEntityByOrderCode(sysId, orderocde);
        }
        #endregion
    }
}
