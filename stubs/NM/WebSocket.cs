// Stand-in for NM.WebSocketSharp's WebSocket: the members NMSocketSharpPrinter calls, over the framework's ClientWebSocket.
using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;

namespace NM.WebSocketSharp
{
    public enum WebSocketState
    {
        Connecting,
        Open,
        Closing,
        Closed
    }

    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string data)
        {
            Data = data;
        }

        public string Data { get; private set; }
    }

    /// <summary>
    /// A client connection to one websocket address: Connect opens it (a refused or unreachable address leaves it Closed), Send sends
    /// a text frame, and each text message received raises OnMessage on the receiving thread.
    /// </summary>
    public class WebSocket : IDisposable
    {
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(5);

        private readonly Uri _uri;
        private ClientWebSocket _socket;
        private WebSocketState _state = WebSocketState.Connecting;

        public WebSocket(string url)
        {
            _uri = new Uri(url);
        }

        public event EventHandler<MessageEventArgs> OnMessage;

        public WebSocketState ReadyState
        {
            get { return _state; }
        }

        public void Connect(bool sync)
        {
            _socket = new ClientWebSocket();
            try
            {
                if (!_socket.ConnectAsync(_uri, CancellationToken.None).Wait(ConnectTimeout))
                {
                    _state = WebSocketState.Closed;
                    return;
                }
            }
            catch (AggregateException)
            {
                _state = WebSocketState.Closed;
                return;
            }
            _state = WebSocketState.Open;
            new Thread(Receive) { IsBackground = true }.Start();
        }

        public void Send(string data)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(data ?? string.Empty);
            _socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
        }

        public void Close()
        {
            if (_socket != null && _state == WebSocketState.Open)
            {
                _state = WebSocketState.Closing;
                try
                {
                    _socket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).Wait(ConnectTimeout);
                }
                catch (AggregateException)
                {
                }
            }
            _state = WebSocketState.Closed;
        }

        public void Dispose()
        {
            Close();
            if (_socket != null)
            {
                _socket.Dispose();
            }
        }

        private void Receive()
        {
            byte[] buffer = new byte[8192];
            StringBuilder message = new StringBuilder();
            try
            {
                while (_socket.State == System.Net.WebSockets.WebSocketState.Open)
                {
                    WebSocketReceiveResult result = _socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        break;
                    }
                    message.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    if (result.EndOfMessage)
                    {
                        EventHandler<MessageEventArgs> handler = OnMessage;
                        if (handler != null)
                        {
                            handler(this, new MessageEventArgs(message.ToString()));
                        }
                        message.Clear();
                    }
                }
            }
            catch (AggregateException)
            {
            }
            _state = WebSocketState.Closed;
        }
    }
}
