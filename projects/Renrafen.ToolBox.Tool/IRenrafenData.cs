/*
 * Declares the tool host's data contract: checking, installing and opening tools by code, checking
 * paid-version access per function, uploading a category mapping, saving and reading picture-move
 * upload records with Ali counterparts, and reporting function usage, processed counts and fault
 * reasons.
 */
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.SortMapping;
using Renrafen.ApiClient.TopPicMove;
using System;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 工具数据存取接口
    /// </summary>
    public interface IRenrafenData
    {
        /// <summary>
        /// Returns true when the tool still needs setup; startupFile comes back as an out value, in
        /// the form OpenTool takes as its second argument.
        /// </summary>
        bool NeedSetupTool(string toolCode, out string startupFile);
        void SetupTool(string toolCode);
        void OpenTool(string toolCode, string startupFile);

        bool NeedOrderHighVer(string funCode, string funName, bool showOrderWindow);
        void OpenOrderServicePage(int shopId);
        void OpenLinkToRenrafen();

        /// <summary>
        /// 预售类目上传
        /// </summary>
        UserSortRelUploadResponse UploadUserSortRel(int ordinarySortId, int destinationSortId);

        SavePicUploadInfoResponse SavePicUploadInfo(int shopId, string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr);
        SavePicUploadInfoResponse SaveAliPicUploadInfo(int shopId, string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr);

        GetPicUploadInfoResponse GetPicUploadInfo(int picUploadId);
        GetPicUploadInfoResponse GetAliPicUploadInfo(int picUploadId);

        void UploadFunUse(string funCode, string funName, int useType, bool isOk, DateTime useTime);

        /// <summary>
        /// Counts are passed as given; the signature does not tie totalCount to sucCount plus
        /// failCount.
        /// </summary>
        void UploadFunDataNum(string funCode, string funName, int totalCount, int sucCount, int failCount, DateTime useTime);

        void UploadFaultReason(string funCode, string funName, string shopAccount, string shopName, string webCode, string webName, string faultReason);
    }
}
