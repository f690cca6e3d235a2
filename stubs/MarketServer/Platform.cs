// Stand-in for the marketplaces' and couriers' servers: one platform's handlers, found by method name, and its error answer.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace MarketServer
{
    /// <summary>
    /// One call as the server received it: platform and the rest of the path, the form and query values, the raw body.
    /// </summary>
    public class MarketCall
    {
        public string Platform { get; set; }

        public string Path { get; set; }

        public NameValueCollection Form { get; set; }

        public string Body { get; set; }

        public string Host { get; set; }

        public NameValueCollection Headers { get; set; }
    }

    /// <summary>
    /// A handler's refusal: the platform answers it in its error shape.
    /// </summary>
    public class MarketError : Exception
    {
        public MarketError(string code, string message) : base(message)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }

    public abstract class Platform
    {
        protected Platform(DataStore data)
        {
            Data = data;
        }

        protected DataStore Data { get; private set; }

        /// <summary>
        /// Method name -> handler; a handler answers the body text.
        /// </summary>
        public Dictionary<string, Func<MarketCall, string>> Handlers { get; } = new Dictionary<string, Func<MarketCall, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The method name, as this platform's client sends it (path or a method parameter).
        /// </summary>
        public abstract string MethodOf(MarketCall call);

        public abstract string Error(MarketCall call, string code, string message);
    }
}
