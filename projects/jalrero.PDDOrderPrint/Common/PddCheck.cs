/*
 * Gates order printing for the shops returned for system id 26, using a remote blacklist lookup by
 * shop user names and two checks of configured comma-separated values. Web calls run from doGet to
 * GetWebRequest to GetResponseAsString. Every failure becomes an empty body or a false result
 * rather than an exception. The query key sent with the lookup is built by GetSszgpassword from
 * the current TaobaoTime.
 */
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace jalrero.PDDOrderPrint.Common
{
    public class PddCheck
    {

        /// <summary>
        /// Always returns true; nothing is checked.
        /// </summary>
        public static bool GetPddShow()
        {
            bool isShowPdd = true;
            return isShowPdd;
        }

        /// <summary>
        /// Collects the distinct shop ids of the orders, looks up each shop's user name and sends
        /// all the names as one comma-separated list. For example, orders from shops 3, 3 and 7
        /// give two lookups. Ids with no shop record are skipped, and if none resolve, BlackListGet
        /// returns false without sending a request.
        /// </summary>
        public static bool BlackListCheck(IList<Bill_order> billOrderList)
        {
            string names = string.Empty;

            IList<int> shopidlist = new List<int>();
            foreach (Bill_order item in billOrderList)
            {
                if (!shopidlist.Contains(item.Shopid))
                {
                    shopidlist.Add(item.Shopid);
                }
            }

            foreach (var id in shopidlist)
            {
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(id);
                if (shop != null)
                {
                    names = names + shop.Username + ",";
                }
            }

            if (!string.IsNullOrEmpty(names))
            {
                names = names.Trim(new char[] { ',' });
            }


            return PddCheck.BlackListGet(names);
        }

        /// <summary>
        /// True only when names is non-empty and the response body equals "true" ignoring case; an
        /// empty body from a failed request, or any exception, gives false.
        /// </summary>
        public static bool BlackListGet(string names)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(names) && doGet("http://pdd.orderservice.example/api/PDDDzmdBlackHandler.ashx?renrafenPassword=" + Uri.EscapeDataString(GetSszgpassword()) + "&method=SEARCH&PddLoginName=" + Uri.EscapeDataString(names)).ToLower() == "true")
                {
                    result = true;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Five mall-id config values are joined with commas, and Trim drops the separators that
        /// empty values leave at either end. The result is true as soon as any entry equals the
        /// UserId text, Name or Username of a system-26 shop, and both loops stop at the first
        /// match.
        /// </summary>
        public static bool GetPddConfigValue()
        {
            bool result = false;
            string pddconfig = string.Empty;
            string pddconfig1 = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PddDZMDMallId", "");
            string pddconfig2 = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PddDZMDMallId2", "");
            string pddconfig3 = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PddDZMDMallId3", "");
            string pddconfig4 = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PddDZMDMallId4", "");
            string pddconfig5 = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PddDZMDMallId5", "");
            pddconfig = pddconfig1 + "," + pddconfig2 + "," + pddconfig3 + "," + pddconfig4 + "," + pddconfig5;
            if (!string.IsNullOrEmpty(pddconfig))
            {
                pddconfig = pddconfig.Trim(new char[] { ',' });
                IList<Sys_shop> listShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
                string[] pddconfigs = pddconfig.Split(new char[] { ',' });
                foreach (var shop in listShop)
                {
                    foreach (var cs in pddconfigs)
                    {
                        if (cs == shop.UserId.ToString() || cs == shop.Name || cs == shop.Username)
                        {
                            result = true;
                            break;
                        }
                    }
                    if (result == true)
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Appends the minutes elapsed since midnight of TaobaoTime to a fixed prefix, so the value
        /// changes through the day. For example, at 08:30:15 TotalMinutes is 510.25, which is
        /// appended using the current culture's decimal separator.
        /// </summary>
        public static string GetSszgpassword()
        {
            string text = "YOUR_SERVICE_PASSWORD_PREFIX";
            DateTime dateTime = DateTime.Parse(Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan timeSpan = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(dateTime);
            return text + timeSpan.TotalMinutes.ToString();
        }

        /// <summary>
        /// Sends a GET with a 5 second timeout and decodes the body with the response charset, or
        /// with UTF-8 when none is given. A network error, an error status or an unknown charset
        /// name all return an empty string.
        /// </summary>
        public static string doGet(string url)
        {
            try
            {
                HttpWebRequest httpWebRequest = GetWebRequest(url, "GET");
                httpWebRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                httpWebRequest.Timeout = 5000;
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                string text = httpWebResponse.CharacterSet;
                if (string.IsNullOrEmpty(text))
                {
                    text = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(text);
                return GetResponseAsString(httpWebResponse, encoding);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Builds a keep-alive request with a fixed user agent and a 5000 ms timeout, which doGet
        /// sets again.
        /// </summary>
        public static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = method;
            httpWebRequest.KeepAlive = true;
            httpWebRequest.UserAgent = "Top4Net";
            httpWebRequest.Timeout = 5000;
            return httpWebRequest;
        }

        /// <summary>
        /// Reads the whole body, then closes the reader, the stream and the response in the finally
        /// block, so the caller cannot read the response again even after a failed read.
        /// </summary>
        public static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader streamReader = null;
            try
            {
                stream = rsp.GetResponseStream();
                streamReader = new StreamReader(stream, encoding);
                return streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                    streamReader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (rsp != null)
                {
                    rsp.Close();
                }
            }
        }

        /// <summary>
        /// 是否使用Pdd服务,配置中的特殊账号不使用
        /// </summary>
        /// <returns></returns>
        public static bool isCheck()
        {
            bool result = true;
            IList<Sys_shop> shopList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
            string pddcheckvalue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "pddCheck", "pddCheckValue", "");
            // Returns false when any system-26 shop's Name or Username appears in the
            // comma-separated pddCheckValue setting, for example "shopA,shopB" with a shop named
            // shopB. With no setting or no shop list it returns true.
            if (!string.IsNullOrEmpty(pddcheckvalue) && shopList != null)
            {
                foreach (Sys_shop _shop in shopList)
                {
                    string[] pddValues = pddcheckvalue.Split(',');
                    if (pddValues != null && pddValues.Length > 0)
                    {
                        foreach (var check in pddValues)
                        {
                            if (_shop.Name == check || _shop.Username == check)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                    if (!result)
                    {
                        break;
                    }
                }
            }
            return result;
        }
    }
}
