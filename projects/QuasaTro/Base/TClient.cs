/*
 * Posts a request to a remote service as a signed form and turns the reply into a typed response.
 * execute serializes the request to JSON through MakeBizData, signs that JSON plus the partner
 * key, sends id, service type, digest, JSON and msgId, and passes the raw reply to the request's
 * makeResponse.
 */
using System;
using System.Collections.Generic;

using Utils;

namespace Base
{
    public class TClient
    {
        /// <summary>
        /// Never reassigned, so makeResponse always gets an empty format string.
        /// </summary>
        private static String format = "";
        private string url;
        private string id;
        private string key;
        private string msgId;

        public TClient() { }

        public TClient(string URL, string ID, string KEY, string MSGID)
        {
            this.url = URL;
            this.id = ID;
            this.key = KEY;
            this.msgId = MSGID;
        }

        /// <summary>
        /// Leaves msgId null, which execute still adds as a parameter.
        /// </summary>
        public TClient(string URL, string ID, string KEY)
        {
            this.url = URL;
            this.id = ID;
            this.key = KEY;
        }

        public T execute<T>(BaseRequest baseRequest) where T : BaseResponse
        {
            String bizdata = String.Empty;
            SignParams sp = new SignParams();
            sp.parternID = this.id;
            sp.serviceType = baseRequest.obtainServiceType();
            sp.partnerKey = this.key;
            sp.bizData = MakeBizData(baseRequest);
            sp.msgId = this.msgId;

            // The signature input is the JSON with the key appended; the key itself is never
            // posted.
            string str = sp.bizData + sp.partnerKey;
            string digest = SignUtil.MakeSign(str);

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("parternID", sp.parternID);
            parameters.Add("serviceType", sp.serviceType);
            parameters.Add("digest", digest);
            parameters.Add("bizData", sp.bizData);
            parameters.Add("msgId", sp.msgId);

            bizdata = HttpPostUtil.DoPost(SdkSupport.MarketUrl.Of("best", this.url), parameters);
            return (T)baseRequest.makeResponse(bizdata, format);
        }

        public static string MakeBizData(BaseRequest basequest)
        {
            return JsonUtil.EntityToJsonString(basequest);
        }
    }
}
