// The print-component connector of SocketEnum.Socket7 (a case of SocketPrinterHelper.SocketPrinterFactory; no part holds it), written after
// NMSocketSharpPrinter: the same exchange with the component at its address (PrintToolGetter.GetPrintToolUrl) over the framework's own
// websocket client (System.Net.WebSockets.ClientWebSocket) instead of NM's.
using System;
using System.Diagnostics;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 打印组件Socket连接器
    /// </summary>
    internal class Socket7Printer : ISocketPrinter
    {
        private ClientWebSocket _socket;

        /// <summary>
        /// 提交打印成功标识
        /// </summary>
        private bool _isSubmit;

        public SocketEnum socketenum { get { return SocketEnum.Socket7; } }

        public SubmitPrintMsg submitPrintMsg { get; set; }

        public CallbackMessage callbackMessage { get; set; }

        public TryPrint tryPrint { get; set; }

        public int waitCallbackSecondTimeOut { get; set; }

        public PrintToolEnum printToolEnum { get; private set; }

        public bool IsTry { get; private set; }

        public int TryCount { get; set; }

        public string CallbackMsg { get; private set; }

        public Socket7Printer(PrintToolEnum printToolEnum)
        {
            this.printToolEnum = printToolEnum;
            //默认300秒
            this.waitCallbackSecondTimeOut = 300;
        }

        public bool OpenPrintManager()
        {
            _socket = Connect();
            if (_socket == null)
            {
                return false;
            }
            ClientWebSocket socket = _socket;
            new Thread(() => Receive(socket)) { IsBackground = true }.Start();
            submitPrintMsg = (printData) =>
            {
                IsTry = false;
                _isSubmit = false;
                printData = printData.DeleteControlChar();
                bool bl = SubmitData(printData);
                for (int i = 1; i <= TryCount && IsTry; i++)
                {
                    //进行重试
                    IsTry = false;
                    _isSubmit = false;
                    Thread.Sleep(1000);
                    bl = SubmitData(printData);
                    Renrafen.CommonUtil.Log.WriteLog("重试打印第" + i + "次 结果:" + CallbackMsg);
                }
                return bl;
            };
            return true;
        }

        public bool ClosePrintManager()
        {
            try
            {
                _socket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).Wait(5000);
                _socket.Dispose();
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("关闭Socket连接失败!" + e.Message);
                return false;
            }
            return true;
        }

        public void RestartConnecting()
        {
            ClosePrintManager();
            OpenPrintManager();
            Thread.Sleep(800);
        }

        /// <summary>
        /// 判断指定的组件是否已启动（能否连上）
        /// </summary>
        public bool CheckIsExit()
        {
            ClientWebSocket probe = Connect();
            if (probe == null)
            {
                return false;
            }
            probe.Dispose();
            return true;
        }

        private ClientWebSocket Connect()
        {
            ClientWebSocket socket = new ClientWebSocket();
            try
            {
                if (socket.ConnectAsync(new Uri(PrintToolGetter.GetPrintToolUrl(printToolEnum)), CancellationToken.None).Wait(5000))
                {
                    return socket;
                }
            }
            catch (AggregateException e)
            {
                Renrafen.CommonUtil.Log.WriteLog("连接打印组件失败!" + e.InnerException.Message);
            }
            socket.Dispose();
            return null;
        }

        /// <summary>
        /// 组件的每条消息：需要重试时记下，否则交给回调判断提交是否完成
        /// </summary>
        private void Receive(ClientWebSocket socket)
        {
            byte[] buffer = new byte[8192];
            StringBuilder message = new StringBuilder();
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult result = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        break;
                    }
                    message.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    if (result.EndOfMessage)
                    {
                        CallbackMsg = message.ToString();
                        message.Clear();
                        if (tryPrint != null && tryPrint(CallbackMsg))
                        {
                            IsTry = true;
                            _isSubmit = true;
                        }
                        else
                        {
                            _isSubmit = callbackMessage(CallbackMsg);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("接收组件消息失败!" + e.Message);
            }
        }

        /// <summary>
        /// 发送数据后等待组件回调完成，超时为失败
        /// </summary>
        private bool SubmitData(string printData)
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(printData);
                _socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog("发送数据失败!" + e.Message);
                return false;
            }
            Stopwatch sw = Stopwatch.StartNew();
            while (!_isSubmit)
            {
                if (sw.Elapsed.TotalSeconds > waitCallbackSecondTimeOut)
                {
                    Renrafen.CommonUtil.Log.WriteLog("当前电子面单打印任务等待超时,请确认打印组件已启动或打印组件打印任务状态是非暂停状态！");
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }
    }
}
