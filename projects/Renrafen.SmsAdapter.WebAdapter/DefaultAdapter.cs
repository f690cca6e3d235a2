/*
 * Builds a signed access URL for a user from a server address and app credentials that are fixed
 * at construction. GetAdapterUrl takes the current time in seconds, and GetSign signs userName,
 * appName and that timestamp through CommonService.SignRequest, with the app key and secret
 * wrapped around them. The result is appended as query parameters.
 */
using System;
using System.Collections.Generic;

namespace Renrafen.SmsAdapter.WebAdapter
{
    public class DefaultAdapter
    {
        private string _serverUrl = "";
        private string _appkey = "";
        private string _appsecrt = "";
        private string _appname = "";
        public DefaultAdapter(string serverUrl, string appkey, string appsecrt, string appname)
        {
            _serverUrl = serverUrl;
            _appkey = appkey;
            _appsecrt = appsecrt;
            _appname = appname;

        }
        public string GetAdapterUrl(string userName)
        {
            string adapterUrl = string.Empty;
            if (!_serverUrl.EndsWith("/"))
            {
                // The slash is stored back into the field, so later calls find it already present.
                _serverUrl += "/";
            }
            string currentTime = CommonService.TimeStampCurrent(DateTime.Now.ToString());
            // In ordinal key order the signed string is secret, appKey, appName, timestamp,
            // userName, then secret again, with the values raw rather than URL-encoded.
            string sign = GetSign( userName, currentTime);

            // Only userName and appName are URL-encoded, and the timestamp is the same string that
            // went into the signature.
            adapterUrl = _serverUrl + "?userName=" + System.Web.HttpUtility.UrlEncode(userName) + "&appName=" + System.Web.HttpUtility.UrlEncode(_appname) + "&appKey=" + _appkey + "&appSecert=" + _appsecrt + "&timestamp=" + currentTime + "&sign=" + sign;
            return adapterUrl;
        }
        private string GetSign(string userName, string timestamp)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("userName", userName);
            parameters.Add("appName", _appname);
            parameters.Add("timestamp", timestamp);
            return CommonService.SignRequest(parameters, _appkey, _appsecrt, true);
        }
    }
   
    public enum  BitType
    {
        Bit32=32,
        Bit16=16
    }
}
