// GetDzmdApiInfo: the e-waybill module's helper for the vendor's e-waybill handlers, with the members the Pinduoduo order tool's OrderListService calls
// (doGet, GetSszgpassword); nowhere in the first commit. Partial, so that the members other callers need can stand beside these.
using System;
using System.IO;
using System.Net;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.Common
{
    public static partial class GetDzmdApiInfo
    {
        /// <summary>
        /// GET请求，返回应答内容；失败时记日志并返回空字符串
        /// </summary>
        public static string doGet(string url)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "GET";
                req.Timeout = 15000;
                using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
                using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("请求失败：" + url + "，" + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 接口密码（由外壳程序的基础数据给出）
        /// </summary>
        public static string GetSszgpassword()
        {
            return ToolServer.BaseData.GetSszgpassword();
        }
    }
}
