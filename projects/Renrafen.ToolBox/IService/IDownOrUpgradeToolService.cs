/*
 * Declares the tool download and upgrade service. It reads a tool's version and product info,
 * decides from a tool code whether files must be fetched, and starts the job with those files. It
 * reports progress and completion through two events.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using Renrafen.ApiClient.Upgrade;
namespace Renrafen.ToolBox.IService
{
    public delegate void DownOrUpgradeFinishEventHandler(bool suc, string toolCode, string toolName);

    /// <summary>
    /// Progress is a current value against a maximum, plus task and step text, each tagged with the
    /// tool code.
    /// </summary>
    public delegate void DownOrUpgradeProgressChangedEventHandler(string toolCode, int maxValue, int curValue,string taskInfo,string curProgressInfo);

    internal interface IDownOrUpgradeToolService : IServiceBase
    {
        Tool_version GetToolVer(string toolCode);

        Tool_productsInfo GetToolByCode(string toolCode);

        /// <summary>
        ///获取最新工具和附属文件——判断是否需要更新
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="files">返回工具和附属文件列表</param>
        /// <param name="startFile"></param>
        /// <returns>true,表示需要更新</returns>
        bool NeedDownloadOrUpdate(string toolCode, out IList<FileBean> files,out string startFile);

        /// <summary>
        /// 开始下载工具
        /// </summary>
        void StartDownOrUpdate(string toolCode, string toolName, IList<FileBean> files);

        event DownOrUpgradeFinishEventHandler DownOrUpgradeFinish;

        event DownOrUpgradeProgressChangedEventHandler DownOrUpgradeProgressChanged;
    }
}
