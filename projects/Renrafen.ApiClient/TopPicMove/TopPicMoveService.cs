// Client of the vendor's picture-transfer server (moves the pictures of an item description into the shop's picture space), written from the shell's callers; the server itself is not rebuilt.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.TopPicMove
{
    /// <summary>
    /// 图片搬家服务：提交宝贝描述，由服务器把其中的图片搬到网店的图片空间，再按任务标识查询结果。
    /// 服务地址为 AppConfig/Domain/TopTrans；表单 POST，应答为 JSON。
    /// 服务器没有应答、答出错（"error:"）或应答无法解析时返回 null（调用方按出错处理）。
    /// </summary>
    public static class TopPicMoveService
    {
        /// <summary>
        /// 创建淘宝网店的图片搬家任务
        /// </summary>
        /// <param name="oldDesc">旧宝贝描述</param>
        /// <param name="picCategoryId">目标图片类目</param>
        /// <param name="autoClearFailPic">是否自动清除失效图片</param>
        /// <param name="isMoveweiboPicStr">是否去除新浪微博收费图片</param>
        /// <param name="session">网店授权码</param>
        public static SavePicUploadInfoResponse SavePicUploadInfo(string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr, string session)
        {
            return Invoke<SavePicUploadInfoResponse>("TopPicMove/SavePicUploadInfo", GetSaveParms(oldDesc, picCategoryId, autoClearFailPic, isMoveweiboPicStr, session));
        }

        /// <summary>
        /// 创建阿里巴巴网店的图片搬家任务
        /// </summary>
        public static SavePicUploadInfoResponse SaveAliPicUploadInfo(string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr, string session)
        {
            return Invoke<SavePicUploadInfoResponse>("TopPicMove/SaveAliPicUploadInfo", GetSaveParms(oldDesc, picCategoryId, autoClearFailPic, isMoveweiboPicStr, session));
        }

        /// <summary>
        /// 查询淘宝网店图片搬家任务的结果
        /// </summary>
        /// <param name="picUploadId">图片搬家任务标识</param>
        public static GetPicUploadInfoResponse GetPicUploadInfo(int picUploadId)
        {
            return Invoke<GetPicUploadInfoResponse>("TopPicMove/GetPicUploadInfo", GetQueryParms(picUploadId));
        }

        /// <summary>
        /// 查询阿里巴巴网店图片搬家任务的结果
        /// </summary>
        public static GetPicUploadInfoResponse GetAliPicUploadInfo(int picUploadId)
        {
            return Invoke<GetPicUploadInfoResponse>("TopPicMove/GetAliPicUploadInfo", GetQueryParms(picUploadId));
        }

        private static IDictionary<string, string> GetSaveParms(string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr, string session)
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["OldDesc"] = oldDesc;
            parms["PicCategoryId"] = picCategoryId.ToString();
            parms["AutoClearFailPic"] = autoClearFailPic ? "1" : "0";
            parms["IsMoveweiboPic"] = isMoveweiboPicStr ? "1" : "0";
            parms["Session"] = session;
            return parms;
        }

        private static IDictionary<string, string> GetQueryParms(int picUploadId)
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["PicUploadId"] = picUploadId.ToString();
            return parms;
        }

        private static T Invoke<T>(string path, IDictionary<string, string> parms) where T : class
        {
            try
            {
                string domain = AppConfig.GetConfig("AppConfig", "Domain", "TopTrans");
                string text = ApiInvoker.Post(ApiInvoker.GetUrl(domain, path), parms);
                if (text.StartsWith(ApiInvoker.ErrorPrefix))
                {
                    Log.WriteLog("图片搬家接口出错(" + path + ")：" + text.Substring(ApiInvoker.ErrorPrefix.Length));
                    return null;
                }
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (Exception ex)
            {
                Log.WriteLog("访问图片搬家接口失败(" + path + ")", ex);
                return null;
            }
        }
    }
}
