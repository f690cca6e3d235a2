// Stand-in for the Sina Weibo client SDK (NetDimension.Weibo): sign-in and the short-URL API that the picture jobs call. Weibo's sign-in is not rebuilt: no account can sign in, so the callers keep their long URLs.
using System;
using System.Collections.Generic;
using NetDimension.Weibo.Entities.shortUrl;

namespace NetDimension.Weibo
{
    /// <summary>The application's Weibo credentials and the signed-in user's token.</summary>
    public class OAuth
    {
        public OAuth(string appKey, string appSecret, string callbackUrl)
        {
            AppKey = appKey;
            AppSecret = appSecret;
            CallbackUrl = callbackUrl;
        }

        public string AppKey { get; private set; }
        public string AppSecret { get; private set; }
        public string CallbackUrl { get; private set; }
        public string AccessToken { get; private set; }

        /// <summary>Signs the user in; Weibo's sign-in service is not part of this program, so no user is signed in.</summary>
        public bool ClientLogin(string userName, string password)
        {
            AccessToken = null;
            return false;
        }

        /// <summary>Signs the user in with an access token; as ClientLogin, no user is signed in.</summary>
        public bool ClientLoginTopassport(string userName, string accessToken, string proxy)
        {
            return ClientLogin(userName, accessToken);
        }
    }

    /// <summary>The API client of a signed-in user.</summary>
    public class Client
    {
        public Client(OAuth oAuth)
        {
            OAuth = oAuth;
            API = new WeiboApi(this);
        }

        public OAuth OAuth { get; private set; }
        public WeiboApi API { get; private set; }
    }

    public class WeiboApi
    {
        internal WeiboApi(Client client)
        {
            ShortUrl = new ShortUrlApi(client);
        }

        public ShortUrlApi ShortUrl { get; private set; }
    }

    public class ShortUrlApi
    {
        private readonly Client _client;

        internal ShortUrlApi(Client client)
        {
            _client = client;
        }

        /// <summary>Shortens the long URLs; needs a signed-in user.</summary>
        public IEnumerable<Url> Shorten(params string[] longUrls)
        {
            if (string.IsNullOrEmpty(_client.OAuth.AccessToken))
            {
                throw new InvalidOperationException("Weibo: no signed-in user");
            }
            throw new NotSupportedException("Weibo: the short-URL service is not reachable");
        }
    }
}

namespace NetDimension.Weibo.Entities.shortUrl
{
    public class Url
    {
        public string ShortUrl { get; set; }
        public string LongUrl { get; set; }
        public bool Result { get; set; }
    }
}
