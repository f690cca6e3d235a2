using System;

namespace Galrinia.Sdk.Context
{
    /// <summary>
    /// 调用上下文：调用开放平台时所用的应用 Key、密钥、授权令牌与网关地址。
    /// </summary>
    public interface InvocationContext
    {
        void SetAppKey(string appKey);

        string GetAppKey();

        void SetAppSecret(string appSecret);

        string GetAppSecret();

        void SetAccessToken(string accessToken);

        string GetAccessToken();

        void SetAppURL(string appUrl);

        string GetAppURL();
    }

    /// <summary>
    /// 调用上下文的实现，每个线程一个实例。
    /// </summary>
    public class InvocationContextImpl : InvocationContext
    {
        [ThreadStatic]
        private static InvocationContextImpl instance;

        private string appKey;
        private string appSecret;
        private string accessToken;
        private string appUrl;

        /// <summary>
        /// 当前线程的上下文，未创建时为 null。
        /// </summary>
        public static InvocationContext GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 为当前线程创建新的上下文并返回。
        /// </summary>
        public static InvocationContext NewInstance()
        {
            instance = new InvocationContextImpl();
            return instance;
        }

        public void SetAppKey(string appKey)
        {
            this.appKey = appKey;
        }

        public string GetAppKey()
        {
            return appKey;
        }

        public void SetAppSecret(string appSecret)
        {
            this.appSecret = appSecret;
        }

        public string GetAppSecret()
        {
            return appSecret;
        }

        public void SetAccessToken(string accessToken)
        {
            this.accessToken = accessToken;
        }

        public string GetAccessToken()
        {
            return accessToken;
        }

        public void SetAppURL(string appUrl)
        {
            this.appUrl = appUrl;
        }

        public string GetAppURL()
        {
            return appUrl;
        }
    }
}

namespace Galrinia.Sdk.Exception
{
    /// <summary>
    /// 调用开放平台服务时的异常（返回码与说明）。
    /// </summary>
    [Serializable]
    public class GalriniaException : System.Exception
    {
        public GalriniaException(string returnCode, string returnMessage)
            : base(returnMessage)
        {
            ReturnCode = returnCode;
            ReturnMessage = returnMessage;
        }

        public GalriniaException(string returnMessage)
            : this(null, returnMessage)
        {
        }

        public string ReturnCode { get; private set; }

        public string ReturnMessage { get; private set; }
    }
}
