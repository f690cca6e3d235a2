/*
 * Keeps a flat name-to-string map that is filled through the internal AddParameter and
 * AddParameters methods and read through a string indexer and typed properties. Each property
 * looks up one fixed key, such as client_id, access_token or uid. When that key is absent, a
 * string property returns string.Empty while the indexer returns null. UserId instead parses its
 * key into a long and falls back to 0. Adding a name that is already present throws, so each key
 * can be set only once per context.
 */
namespace Ixvonex.Api.Util{
    using System.Collections.Generic;

    /// <summary>
    /// 存储通用全局参数和通用业务参数的上下文对象。
    /// </summary>
    public class IxvonexContext
    {
        /// <summary>
        /// Backing store for every value. Keys use the dictionary's default ordinal, case-sensitive
        /// comparison, and no shown member removes or replaces an entry.
        /// </summary>
        private IDictionary<string, string> parameters = new Dictionary<string, string>();

        /// <summary>
        /// 返回通用参数集合中的应用Key。
        /// </summary>
        public string AppKey
        {
            get
            {
                // The ContainsKey check turns an absent key into an empty string rather than the
                // indexer's null. A key that is present but was stored with a null value still
                // comes back as null.
                if (parameters.ContainsKey("client_id"))
                {
                    return this["client_id"];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 返回通用参数集合中的应用密钥。
        /// </summary>
        public string AppKeySecret
        {
            get
            {
                if (parameters.ContainsKey("client_secret"))
                {
                    return this["client_secret"];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 返回通用参数集合中的Token。
        /// </summary>
        public string Token
        {
            get
            {
                if (parameters.ContainsKey("access_token"))
                {
                    return this["access_token"];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string RefreshToken
        {
            get
            {
                if (parameters.ContainsKey("refresh_token"))
                {
                    return this["refresh_token"];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 返回通用参数集合中的用户Id。
        /// </summary>
        public long UserId
        {
            get
            {
                // Starting at 0 makes a missing or empty uid yield 0. TryParse also writes 0 when
                // it fails, so "12a" or a number beyond the long range gives 0, while "12345"
                // gives 12345.
                long userId = 0;
                if (parameters.ContainsKey("uid"))
                {
                    string s = this["uid"];
                    if (!string.IsNullOrEmpty(s))
                    {
                        long.TryParse(s, out userId);
                    }
                }
                return userId;
            }
        }

        /// <summary>
        /// 返回通用参数集合中的用户nick。
        /// </summary>
        public string UserNick
        {
            get
            {
                if (parameters.ContainsKey("resource_owner"))
                {
                    return this["resource_owner"];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 返回通用参数集合中的会员Id。
        /// </summary>
        public string MemberId
        {
            get
            {
                if (parameters.ContainsKey("memberId"))
                {
                    return this["memberId"];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// AccessToken的有效期，单位为秒
        /// </summary>
        public string Expires_in
        {
            // The lifetime is handed back as the raw string, so callers must parse the seconds
            // themselves.
            get
            {
                if (parameters.ContainsKey("expires_in"))
                {
                    return this["expires_in"];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// RefreshToken的有效期，单位为秒
        /// </summary>
        public string Refresh_token_timeout
        {
            // Like Expires_in, this is returned unparsed, and an absent key gives an empty string
            // rather than a number.
            get
            {
                if (parameters.ContainsKey("refresh_token_timeout"))
                {
                    return this["refresh_token_timeout"];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 依据名称获取上下文里的值。
        /// </summary>
        /// <param name="name">参数名称。</param>
        public string this[string name]
        {
            get
            {
                // TryGetValue leaves value as null for an unknown name, so a lookup of a missing
                // key returns null instead of throwing KeyNotFoundException.
                string value = null;
                parameters.TryGetValue(name, out value);
                return value;
            }
        }

        /// <summary>
        /// 添加一个Key-Value到上下文。
        /// </summary>
        /// <param name="name">参数名称。</param>
        /// <param name="value">参数值。</param>
        internal void AddParameter(string name, string value)
        {
            // Dictionary.Add throws ArgumentException when the name is already stored and
            // ArgumentNullException for a null name, so an existing value can never be overwritten
            // this way.
            parameters.Add(name, value);
        }

        /// <summary>
        /// 批量添加Key-Value到上下文。
        /// </summary>
        /// <param name="parameters">参数字典。</param>
        internal void AddParameters(IDictionary<string, string> parameters)
        {
            // A null or empty dictionary is ignored. Otherwise entries are added one at a time, so
            // a duplicate name throws partway through and the entries added before it stay in the
            // context.
            if (parameters != null && parameters.Count > 0)
            {
                var enumerator = parameters.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    AddParameter(enumerator.Current.Key, enumerator.Current.Value);
                }
            }
        }
    }
}
