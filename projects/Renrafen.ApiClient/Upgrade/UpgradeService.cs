using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 升级服务：向升级服务器（AppConfig 中 Basic/UpgradeDomain）查询工具的最新版本和文件列表。
    /// 请求：GET {UpgradeDomain}/upgrade/filelist?toolCode=..&amp;curVer=..，应答为 JSON（见 FileListResponse）；
    /// 文件按 FileBean.FilePath（相对 UpgradeDomain）下载。
    /// </summary>
    public static partial class UpgradeService
    {
        /// <summary>
        /// 判断工具是否需要更新，并取回工具的全部文件
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="curVer">本机当前版本</param>
        /// <param name="installPath">本机安装路径</param>
        /// <param name="mustAdmin">更新是否需要管理员权限</param>
        /// <param name="errMsg">失败时的信息</param>
        /// <param name="files">工具的全部文件</param>
        /// <returns>true,表示服务器上有更新的版本</returns>
        public static bool NeedUpdate(string toolCode, string curVer, string installPath, out bool mustAdmin, out string errMsg, out IList<FileBean> files)
        {
            mustAdmin = false;
            errMsg = string.Empty;
            files = new List<FileBean>();
            try
            {
                string url = GetUpgradeDomain().TrimEnd('/') + "/upgrade/filelist?toolCode=" + Uri.EscapeDataString(toolCode ?? string.Empty)
                    + "&curVer=" + Uri.EscapeDataString(curVer ?? string.Empty);
                FileListResponse response = JsonConvert.DeserializeObject<FileListResponse>(Get(url));
                if (response == null)
                {
                    errMsg = "升级服务器没有返回数据";
                    return false;
                }
                if (!string.IsNullOrEmpty(response.ErrorMessage))
                {
                    errMsg = response.ErrorMessage;
                    return false;
                }
                mustAdmin = response.MustAdmin;
                if (response.Files != null)
                {
                    files = response.Files;
                }
                return response.NeedUpdate;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog("获取[" + toolCode + "]的升级文件列表失败", ex);
                return false;
            }
        }

        /// <summary>
        /// 升级服务器地址
        /// </summary>
        private static string GetUpgradeDomain()
        {
            string domain = AppConfig.GetConfig("AppConfig", "Basic", "UpgradeDomain");
            if (string.IsNullOrEmpty(domain))
            {
                throw new InvalidOperationException("未配置升级服务器地址(UpgradeDomain)");
            }
            return domain;
        }

        private static string Get(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = 20000;
            request.KeepAlive = false;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 文件列表应答
        /// </summary>
        private class FileListResponse
        {
            public bool NeedUpdate { get; set; }
            public bool MustAdmin { get; set; }
            public string ErrorMessage { get; set; }
            public List<FileBean> Files { get; set; }
        }
    }
}
