/*
 * Sends print data to a local print component over a WebSocket and waits for the component's
 * reply. The socket URL comes from PrintToolGetter for the chosen print tool. OpenPrintManager
 * creates the socket, wires its OnMessage handler and builds the submitPrintMsg delegate, so it
 * must run before any print is submitted. A submit sends the data, then blocks in a polling loop
 * until the message handler sets the shared _isSubmit flag or the wait times out. Replies that
 * tryPrint marks for retry set IsTry, and submitPrintMsg then resends up to TryCount times.
 * CheckIsExit probes the same URL with a separate, short-lived socket.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using System;
using System.Diagnostics;
using System.Threading;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using NM;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 打印组件WEBSOCKET连接器
    /// </summary>
    internal class NMSocketSharpPrinter : ISocketPrinter
    {
        #region 核心属性
        /// <summary>
        /// Created anew by every OpenPrintManager call; ClosePrintManager and SubmitData use
        /// whichever instance was opened last.
        /// </summary>
        private NM.WebSocketSharp.WebSocket webSocket;

        /// <summary>
        /// 提交打印成功标识
        /// </summary>
        private bool _isSubmit;

        /// <summary>
        /// 连接方式
        /// </summary>
        public SocketEnum socketenum { get { return SocketEnum.WebSocketNM; } }

        /// <summary>
        /// 具体实现方法
        /// </summary>
        public SubmitPrintMsg submitPrintMsg { get;set;}
        /// <summary>
        /// 消息返回回调方法
        /// </summary>
        public CallbackMessage callbackMessage { get;set;}

        /// <summary>
        /// 重试回调方法
        /// </summary>
        public TryPrint tryPrint { get;set;}

        /// <summary>
        /// 等待回调超时时间(秒)
        /// </summary>
        public int waitCallbackSecondTimeOut { get;set;}

        /// <summary>
        /// 打印组件类型
        /// </summary>
        public PrintToolEnum printToolEnum { get;private set;}

        /// <summary>
        /// 是否重试状态
        /// </summary>
        public bool IsTry { get;set;}

        /// <summary>
        /// 重试次数
        /// </summary>
        public int TryCount { get;set;}

        /// <summary>
        /// 回调信息
        /// </summary>
        public string CallbackMsg { get; set; }
        #endregion

        /// <summary>
        /// Sets only the tool type and the 300-second default wait; callbackMessage, tryPrint and
        /// TryCount stay unset until a caller assigns them.
        /// </summary>
        public NMSocketSharpPrinter(PrintToolEnum printToolEnum)
        {
            this.printToolEnum = printToolEnum;
            //默认300秒
            this.waitCallbackSecondTimeOut = 300;
        }
        /// <summary>
        /// Runs the one-argument constructor first, so the timeout passed here replaces the
        /// 300-second default.
        /// </summary>
        public NMSocketSharpPrinter(PrintToolEnum printToolEnum, CallbackMessage callbackMessage, int waitCallbackSecondTimeOut) : this(printToolEnum)
        {
            this.callbackMessage = callbackMessage;
            this.waitCallbackSecondTimeOut = waitCallbackSecondTimeOut;
        }

        /// <summary>
        /// Any exception from closing is logged and turned into false, including the one thrown
        /// when no socket has been opened yet.
        /// </summary>
        public bool ClosePrintManager()
        {
            try
            {
                webSocket.Close();
            }
            catch (Exception e) {
                Renrafen.CommonUtil.Log.WriteLog("关闭Socket连接失败!" + e.Message);
                return false;
            }
            return true;
        }

        public bool OpenPrintManager()
        {
            try
            {
                // The URL depends only on printToolEnum, so reopening connects to the same
                // component.
                webSocket = new NM.WebSocketSharp.WebSocket(Jalrero.OrderCommon.Common.DbEntity.Enum.PrintToolGetter.GetPrintToolUrl(printToolEnum));

                // Every reply arrives here and is stored in CallbackMsg. The reply then either
                // marks a retry or goes to callbackMessage, whose bool becomes the success flag
                // that SubmitData is polling.
                webSocket.OnMessage += new EventHandler<NM.WebSocketSharp.MessageEventArgs>((s, e) =>
                {
                    CallbackMsg = e.Data;
                    //判断是否需要重试
                    if (tryPrint != null && tryPrint(e.Data))
                    {
                        // Setting _isSubmit here too ends SubmitData's wait at once;
                        // submitPrintMsg does the actual resend once it sees IsTry.
                        IsTry = true;
                        _isSubmit = true;
                        return;
                    }
                    _isSubmit = callbackMessage(e.Data);
                });

                // Replaced on every open, so a delegate a caller assigned earlier does not survive
                // OpenPrintManager.
                submitPrintMsg = (printData) =>
                {
                    // Both flags are cleared before sending, so a reply left over from an earlier
                    // job cannot end this job's wait.
                    IsTry = false;
                    _isSubmit = false;
                    printData = printData.DeleteControlChar();
                    bool bl = SubmitData(printData);
                    //TryPrint发生重试
                    if (IsTry)
                    {
                        // Example: TryCount is 2 and the first reply asks for a retry. Pass 1
                        // waits one second and resends; if that reply goes to callbackMessage,
                        // IsTry stays false and the loop stops with bl from the resend. With
                        // TryCount 0, nothing is resent.
                        for (int i = 1; i <= TryCount && IsTry; i++)
                        {
                            //进行重试
                            IsTry = false;
                            _isSubmit = false;
                            System.Threading.Thread.Sleep(1000);
                            bl = SubmitData(printData);
                            Renrafen.CommonUtil.Log.WriteLog("重试打印第" + i.ToString() + "次 结果:" + CallbackMsg.ToString());
                        }
                    }
                    // If every reply asked for a retry, bl is still true, because the handler's
                    // retry branch also sets _isSubmit.
                    return bl;
                };
                webSocket.Connect(true);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("组件初始化失败!" + ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 与组件建立socket连接
        /// </summary>
        /// <returns></returns>
        private bool SubmitData(string printData) 
        {
            // reqError ends up true when all three sends throw or the wait times out; the method
            // returns its negation.
            bool reqError = false;
            int i = 0;
            Stopwatch sw = new Stopwatch();
            try
            {
                //连接前发送数据
                for (; i < 3; i++)
                {
                    try
                    {
                        // Up to three attempts with no pause between them; the first send that
                        // does not throw stops the loop.
                        webSocket.Send(printData);
                        reqError = false;
                        break;
                    }
                    catch (Exception e)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("发送数据失败!" + e.Message);
                        reqError = true;
                    }
                }

                //建立与组件的连接
                //建立连接后，监听组件反映的状态
                sw.Start();
                // Polls every half second for the handler to set _isSubmit. If all sends failed,
                // the loop still runs one pass and then leaves on the reqError check, unless a
                // reply had already arrived.
                while (!_isSubmit)
                {
                    // waitCallbackSecondTimeOut is in seconds; with the default of 300, the wait
                    // gives up after five minutes and counts as a failure.
                    if (sw.Elapsed.TotalSeconds > waitCallbackSecondTimeOut)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("当前电子面单打印任务等待超时,请确认打印组件已启动或打印组件打印任务状态是非暂停状态！");
                        reqError = true;
                        break;
                    }
                    Thread.Sleep(500);
                    // Pumps the Windows Forms message queue, so a UI thread that calls this stays
                    // responsive while it waits.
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
                Renrafen.CommonUtil.Log.WriteLog("提交打印错误，原因：" + e.Message);
                return false;
            }
            finally
            {
                sw.Stop();
            }
        }

        /// <summary>
        /// 重启Socket连接
        /// </summary>
        public void RestartConnecting()
        {
            // A failed close is only logged, so reopening goes ahead anyway; the 800 ms pause
            // follows the new connection attempt.
            ClosePrintManager();
            OpenPrintManager();
            Thread.Sleep(800);
        }

        /// <summary>
        /// 判断指定的组件是否已安装
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExit()
        {
            try
            {
                // Uses its own socket, not the field, so probing does not disturb an open print
                // connection; the using block disposes it after the state is read.
                using (NM.WebSocketSharp.WebSocket webSocket = new NM.WebSocketSharp.WebSocket(PrintToolGetter.GetPrintToolUrl(printToolEnum)))
                {
                    webSocket.Connect(true);
                    // Any state other than Closed or Closing counts as available.
                    return webSocket.ReadyState != NM.WebSocketSharp.WebSocketState.Closed && webSocket.ReadyState != NM.WebSocketSharp.WebSocketState.Closing;
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("连接WebSocket失败!" + e.Message);
                return false;
            }
        }
    }
}
