// The shell's calls on the upgrade service that the Upgrade part does not have: NeedUpdate without
// the file list (UpgradeToolBoxService), the file list of one tool (DownOrUpgradeTool) and the use
// counter of a tool (MainDao). They go to the same upgrade server (AppConfig Basic/UpgradeDomain).
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Upgrade
{
    public static partial class UpgradeService
    {
        /// <summary>
        /// 判断工具是否需要更新（不取文件列表）
        /// </summary>
        public static bool NeedUpdate(string toolCode, string curVer, string installPath, out bool mustAdmin, out string errMsg)
        {
            IList<FileBean> files;
            return NeedUpdate(toolCode, curVer, installPath, out mustAdmin, out errMsg, out files);
        }

        /// <summary>
        /// 取工具的升级（或下载）文件列表；服务器上没有更新的版本时 ErrorCode 为 "003"
        /// </summary>
        public static GetUpradeFileListResponse GetUpradeFileList(string toolCode, string curVer)
        {
            GetUpradeFileListResponse response;
            try
            {
                string url = GetUpgradeDomain().TrimEnd('/') + "/upgrade/filelist?toolCode=" + Uri.EscapeDataString(toolCode ?? string.Empty)
                    + "&curVer=" + Uri.EscapeDataString(curVer ?? string.Empty);
                response = JsonConvert.DeserializeObject<GetUpradeFileListResponse>(Get(url));
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取[" + toolCode + "]的升级文件列表失败", ex);
                return new GetUpradeFileListResponse { IsError = true, ErrorCode = "001", ErrorMessage = ex.Message };
            }
            if (response == null)
            {
                return new GetUpradeFileListResponse { IsError = true, ErrorCode = "001", ErrorMessage = "升级服务器没有返回数据" };
            }
            if (!string.IsNullOrEmpty(response.ErrorMessage))
            {
                response.IsError = true;
                response.ErrorCode = "001";
                return response;
            }
            if (response.FileList == null)
            {
                response.FileList = new List<FileBean>();
            }
            // 下载（没有本机版本）要全部文件；升级时服务器上没有更新的版本为 "003"
            if (!string.IsNullOrEmpty(curVer) && !response.NeedUpdate)
            {
                response.IsError = true;
                response.ErrorCode = "003";
                response.ErrorMessage = "已是最新版本";
            }
            return response;
        }

        /// <summary>
        /// 记一次工具使用，返回服务器上的使用次数
        /// </summary>
        public static UpdateProductUseCountResponse UpdateProductUseCount(string sequence, string toolCode)
        {
            try
            {
                string url = GetUpgradeDomain().TrimEnd('/') + "/upgrade/usecount?toolCode=" + Uri.EscapeDataString(toolCode ?? string.Empty)
                    + "&sequence=" + Uri.EscapeDataString(sequence ?? string.Empty);
                UpdateProductUseCountResponse response = JsonConvert.DeserializeObject<UpdateProductUseCountResponse>(Get(url));
                if (response == null)
                {
                    return new UpdateProductUseCountResponse { IsError = true, ErrorMessage = "升级服务器没有返回数据" };
                }
                return response;
            }
            catch (Exception ex)
            {
                return new UpdateProductUseCountResponse { IsError = true, ErrorMessage = ex.Message };
            }
        }
    }

    /// <summary>工具文件列表应答</summary>
    public class GetUpradeFileListResponse
    {
        public bool IsError { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool NeedUpdate { get; set; }
        public bool MustAdmin { get; set; }
        public string LatestVer { get; set; }

        [JsonProperty("Files")]
        public IList<FileBean> FileList { get; set; }
    }

    /// <summary>工具使用次数应答</summary>
    public class UpdateProductUseCountResponse
    {
        public bool IsError { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string UseCount { get; set; }
    }
}
