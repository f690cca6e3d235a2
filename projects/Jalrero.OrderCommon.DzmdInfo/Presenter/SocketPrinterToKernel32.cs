/*
 * Drives a print component through the native PrinterManager.dll from the app's Tool\ORDERCOMMON
 * folder. The library is loaded at run time with LoadLibrary, and its exports are called through
 * delegates made from GetProcAddress pointers. OpenPrintManager loads the library, calls
 * initPrinterManager with the tool's URL, registers a receive callback and builds submitPrintMsg;
 * ClosePrintManager calls closePrinterManager and frees the library. IsConnecting guards both, so
 * repeated opens or closes do nothing. The native callback fills CallbackMsg and sets the
 * _isSubmit and IsTry flags that SubmitData and the retry loop poll. CheckIsExit loads, inits and
 * closes the library on its own to probe it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using Renrafen.CommonUtil;
using System.Diagnostics;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 打印组件WEBSOCKET连接器
    /// C语言Socket封装组件
    /// </summary>
    internal class SocketPrinterToKernel32 : ISocketPrinter
    {
        #region  C调用C#方法
        /// <summary>
        /// Declared StdCall, so the function pointer handed to setRecvDataCallback uses that
        /// convention; the native side calls it with a pointer to the received text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);//回调函数
        /// <summary>
        /// A delegate passed to native code must stay reachable while the library may call it, and
        /// this field keeps it so. Because the field is static it is shared across instances:
        /// opening another instance replaces it, and replies then reach that instance's handler.
        /// </summary>
        private static WriteToConsoleCallback _callback;
        #endregion

        #region C#调用C语言（Socket库）
        /// <summary>
        /// Delegate shapes for the library's exports, turned into callable delegates with
        /// Marshal.GetDelegateForFunctionPointer.
        /// </summary>
        private delegate void SetRecvDataCallback(WriteToConsoleCallback callback);

        private delegate int SendMessage(byte[] str);

        /// <summary>
        /// Takes the URL as a char array; every caller treats a return of 0 as success.
        /// </summary>
        private delegate int InitPrinterManager(char[] url);

        private delegate int ClosePrinterManager();
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report the reason after a failed load or
        /// lookup.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hModule);
        #endregion

        #region 核心属性
        /// <summary>
        /// 消息返回回调方法
        /// </summary>
        public CallbackMessage callbackMessage { get;set;}

        /// <summary>
        /// 重试回调方法
        /// </summary>
        public TryPrint tryPrint { get;set;}

        /// <summary>
        /// 重试次数
        /// </summary>
        public int TryCount { get;set;}

        /// <summary>
        /// 是否重试状态
        /// </summary>
        public bool IsTry { get;private set;}

        /// <summary>
        /// 具体实现方法
        /// </summary>
        public SubmitPrintMsg submitPrintMsg { get;set;}

        /// <summary>
        /// 提交打印成功标识
        /// </summary>
        private bool _isSubmit;

        /// <summary>
        /// 打印组件类型
        /// </summary>
        public PrintToolEnum printToolEnum { get;private set;}

        /// <summary>
        /// 连接方式
        /// </summary>
        public SocketEnum socketenum { get { return SocketEnum.Kernel32; } }

        /// <summary>
        /// 回调信息
        /// </summary>
        public string CallbackMsg { get; private set; }

        /// <summary>
        /// 等待回调超时时间(秒)
        /// </summary>
        public int waitCallbackSecondTimeOut { get;set;}
        #endregion

        #region 全局变量
        /// <summary>
        /// Module handle from LoadLibrary, released by ClosePrintManager.
        /// </summary>
        private IntPtr hLib;
        /// <summary>
        /// Pointer to sendMessage, looked up once on open and turned into a delegate on each send.
        /// </summary>
        private IntPtr hapi3;
        /// <summary>
        /// True between a successful OpenPrintManager and the next ClosePrintManager; both methods
        /// check it first.
        /// </summary>
        private bool IsConnecting;
        #endregion
        /// <summary>
        /// Sets no timeout, so waitCallbackSecondTimeOut stays 0 until a caller sets it.
        /// </summary>
        public SocketPrinterToKernel32(PrintToolEnum printToolEnum)
        {
            this.printToolEnum = printToolEnum;
        }

        public SocketPrinterToKernel32(PrintToolEnum printToolEnum,CallbackMessage callbackMessage,int waitCallbackSecondTimeOut) : this(printToolEnum) {
            this.callbackMessage = callbackMessage;
            this.waitCallbackSecondTimeOut = waitCallbackSecondTimeOut;
        }

        public void SetCallbackMessage(CallbackMessage callbackMessage)
        {
            this.callbackMessage = callbackMessage;
        }
        public void SetWaitCallbackSecondTimeOut(int WaitCallbackSecondTimeOut)
        {
            waitCallbackSecondTimeOut = WaitCallbackSecondTimeOut;
        }

        public bool OpenPrintManager()
        {
            // When the manager is already open, returns true without reloading anything.
            if (!IsConnecting) {
                try
                {
                    string printToolUrl = Jalrero.OrderCommon.Common.DbEntity.Enum.PrintToolGetter.GetPrintToolUrl(printToolEnum);
                    // A zero handle means the load failed, and the Win32 error code is logged.
                    hLib = LoadLibrary(AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll");
                    if (hLib == IntPtr.Zero)
                    {
                        Log.WriteLog("loadlibrary failed! ErrorNuber:" + Marshal.GetLastWin32Error());
                        return false;
                    }
                    IntPtr hapi1 = GetProcAddress(hLib, "initPrinterManager");
                    if (hapi1 == IntPtr.Zero)
                    {
                        Log.WriteLog("load initPrinterManager failed! ErrorNuber:" + Marshal.GetLastWin32Error());
                        return false;
                    }
                    InitPrinterManager initPrinterManager = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(hapi1, typeof(InitPrinterManager));
                    // A non-zero result from initPrinterManager means the component could not be
                    // reached at the URL.
                    if (initPrinterManager(printToolUrl.ToCharArray()) != 0)
                    {
                        Log.WriteLog("run initPrinterManager failed! \n");
                        ClosePrintManager();
                        return false;
                    }
                    IntPtr hapi2 = GetProcAddress(hLib, "setRecvDataCallback");
                    if (hapi2 == IntPtr.Zero)
                    {
                        Log.WriteLog("load setRecvDataCallback failed! ErrorNuber:" + Marshal.GetLastWin32Error());
                        return false;
                    }
                    SetRecvDataCallback setRecvDataCallback = (SetRecvDataCallback)Marshal.GetDelegateForFunctionPointer(hapi2, typeof(SetRecvDataCallback));
                    // Runs when the library delivers data. The text is read as ANSI, turned back
                    // into bytes with the default code page and decoded as UTF-8. If that throws,
                    // an empty message is passed on.
                    _callback = (obj) =>
                    {
                        string msg = string.Empty;
                        try
                        {
                            msg = Encoding.UTF8.GetString(Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(obj)));
                        }
                        catch (Exception e) {
                            Log.WriteLog($"回调解析数据出错!错误原因:{e.Message} 组件:{printToolEnum.ToString()}");
                        }
                        CallbackMsg = msg;
                        //判断是否需要重试
                        if (tryPrint != null && tryPrint(CallbackMsg))
                        {
                            // Setting _isSubmit here too ends SubmitData's wait, so the retry loop
                            // in submitPrintMsg can resend.
                            IsTry = true;
                            _isSubmit = true;
                            return;
                        }
                        else
                        {
                            // callbackMessage's answer becomes the success flag that SubmitData
                            // waits for.
                            _isSubmit = callbackMessage(CallbackMsg);
                        }
                        
                    };
                    // The callback is registered before sendMessage is looked up, so replies are
                    // routed from the first send.
                    setRecvDataCallback(_callback);

                    hapi3 = GetProcAddress(hLib, "sendMessage");
                    if (hapi3 == IntPtr.Zero)
                    {
                        Log.WriteLog("load sendMessage failed! ErrorNuber:" + Marshal.GetLastWin32Error());
                        return false;
                    }
                    // Built only when none is set, so a delegate assigned by the caller is kept
                    // across opens.
                    if (submitPrintMsg == null)
                    {
                        submitPrintMsg = (printData) =>
                        {
                            IsTry = false;
                            _isSubmit = false;
                            printData = printData.DeleteControlChar();
                            bool bl = SubmitData(printData);
                            if (IsTry)
                            {
                                // Same retry rule as the WebSocket connector: up to TryCount
                                // resends, one second apart, while each reply asks for another.
                                // For example, TryCount 3 with every reply asking to retry gives
                                // three resends.
                                for (int i = 1; i <= TryCount && IsTry; i++)
                                {
                                    //进行重试
                                    IsTry = false;
                                    _isSubmit = false;
                                    System.Threading.Thread.Sleep(1000);
                                    bl = SubmitData(printData);
                                    Log.WriteLog("重试打印第" + i.ToString() + "次 结果:" + CallbackMsg.ToString());
                                }
                            }
                            return bl;
                        };
                    }
                    // Set only after every export was found and init succeeded; an exception
                    // returns false with the flag cleared.
                    IsConnecting = true;
                    return true;
                }
                catch (Exception ex)
                {
                    IsConnecting = false;
                    Log.WriteLog("组件初始化失败!" + ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 与组件建立socket连接
        /// </summary>
        /// <returns></returns>
        private bool SubmitData(string printData)
        {
            // Returns true only when a send succeeds and a reply sets _isSubmit before the
            // timeout.
            bool reqError = false;
            int i = 0;
            Stopwatch sw = new Stopwatch();
            try
            {
                //连接前发送数据
                for (; i < 3; i++)
                {
                    // Each attempt rebuilds the delegate from hapi3 and sends the text as UTF-8
                    // bytes. A non-zero return waits two seconds and tries again, for at most
                    // three attempts.
                    reqError = false;
                    SendMessage sendMessage = (SendMessage)Marshal.GetDelegateForFunctionPointer(hapi3, typeof(SendMessage));
                    byte[] byteArray = Encoding.UTF8.GetBytes(printData);

                    if (sendMessage(byteArray) != 0)
                    {
                        Thread.Sleep(2000);
                        Log.WriteLog("当前电子面单打印任务，打印失败，原因：sendMessage failed!");
                        reqError = true;
                        continue;
                    }
                    break;
                }

                //建立与组件的连接
                //建立连接后，监听组件反映的状态
                sw.Start();
                // Polls every 500 ms for the callback, pumping Windows Forms messages between
                // checks; after a failed send it leaves after one pass.
                while (!_isSubmit)
                {
                    // A timeout of 0, as left by the one-argument constructor, ends the wait on
                    // the first check unless the reply has already come in.
                    if (sw.Elapsed.TotalSeconds > waitCallbackSecondTimeOut)
                    {
                        Log.WriteLog("当前电子面单打印任务等待超时,请确认打印组件已启动或打印组件打印任务状态是非暂停状态！");
                        reqError = true;
                        break;
                    }
                    Thread.Sleep(500);
                    System.Windows.Forms.Application.DoEvents();
                    if (reqError)
                    {
                        break;
                    }
                }
                return !reqError;
            }
            catch (Exception e)
            {
                Log.WriteLog("提交打印错误，原因：" + e.Message);
                return false;
            }
            finally
            {
                sw.Stop();
            }
        }
        /// <summary>
        /// 关闭打印组件连接
        /// </summary>
        /// <returns></returns>
        public bool ClosePrintManager()
        {
            // re collects the failure text and is logged when an exception ends the close.
            string re = string.Empty;
            if (IsConnecting)
            {
                // Waits two seconds before closing the native manager, so a close while connected
                // always takes at least that long.
                Thread.Sleep(2000);
                try
                {
                    // A missing export leaves hapi1 zero; GetDelegateForFunctionPointer then
                    // throws, and the catch logs both messages and returns false.
                    IntPtr hapi1 = GetProcAddress(hLib, "closePrinterManager");
                    if (hapi1 == IntPtr.Zero)
                    {
                        re = "load closePrinterManager failed! ErrorNuber:" + Marshal.GetLastWin32Error();
                    }
                    ClosePrinterManager closePrinterManager = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(hapi1, typeof(ClosePrinterManager));
                    if (closePrinterManager() != 0)
                    {
                        re += "closePrinterManager failed! \n";
                        Thread.Sleep(2000);
                    }
                }
                catch (Exception e)
                {
                    re += "关闭连接组件报错：原因：" + e.Message;
                    Log.WriteLog(re);
                    return false;
                }
                finally {
                    // Runs on every path, so after any close attempt the instance counts as closed
                    // and its module handle is released.
                    IsConnecting = false;
                    FreeLibrary(hLib);
                }
            }
            // Also returns true when nothing was open.
            return true;
        }

        /// <summary>
        /// 重启Socket连接
        /// </summary>
        public void RestartConnecting() {
            //重启组件
            ClosePrintManager();
            // Close clears IsConnecting even when it fails, so this open always reloads the
            // library and calls initPrinterManager again.
            OpenPrintManager();
            Thread.Sleep(800);
        }

        /// <summary>
        /// 判断指定的组件是否已安装
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExit() 
        {
            // Starts true, and any failed step turns it false; only a library that both inits and
            // closes with 0 gives true.
            bool reBl = true;

            #region 初始化
            int result = -1;
            // A local handle, separate from the field. LoadLibrary on a module that is already
            // loaded returns the same handle with its reference count raised, so the FreeLibrary
            // below leaves an open connection's module loaded.
            IntPtr hLib;
            try
            {
                hLib = LoadLibrary(AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll");
            }
            catch (Exception ex)
            {
                // A system without the Windows loader (Mono off Windows) has no print component either: answered as when it is missing.
                if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    return false;
                }
                throw;
            }
            if (hLib == IntPtr.Zero)
            {
                return false;
            }
            // Without initPrinterManager, the library is freed and the tool is reported as
            // missing.
            IntPtr hapi1 = GetProcAddress(hLib, "initPrinterManager");
            if (hapi1 == IntPtr.Zero)
            {
                FreeLibrary(hLib);
                return false;
            }
            InitPrinterManager initPrinterManager = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(hapi1, typeof(InitPrinterManager));
            string printToolUrl = Jalrero.OrderCommon.Common.DbEntity.Enum.PrintToolGetter.GetPrintToolUrl(printToolEnum);
            // Connects to the tool's URL; a non-zero result means no component answered.
            result = initPrinterManager(printToolUrl.ToCharArray());
            if (result != 0)
            {
                reBl = false;
            }
            #endregion

            // closePrinterManager is called even after a failed init, so the probe does not leave
            // a connection open.
            IntPtr hapi = GetProcAddress(hLib, "closePrinterManager");
            if (hapi == IntPtr.Zero)
            {
                reBl = false;
            }
            ClosePrinterManager closePrinterManager = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(hapi, typeof(ClosePrinterManager));
            try
            {
                result = closePrinterManager();
            }
            catch (Exception)
            {
                reBl = false;
            }
            // A non-zero result from the close also counts as not available.
            if (result != 0)
            {
                reBl = false;
            }

            // Drops this probe's reference to the module.
            FreeLibrary(hLib);

            return reBl;
        }
    }
}
