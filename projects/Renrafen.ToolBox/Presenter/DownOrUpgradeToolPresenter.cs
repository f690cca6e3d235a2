/*
 * Tracks tool downloads and upgrades while they run and passes the service's progress and
 * completion events on to a view. A tool code enters the in-progress dictionary when its download
 * starts and leaves it when the service raises DownOrUpgradeFinish; the presenter's own
 * DownloadOrUpgradeFinish event is raised after that removal. A start request for a code that is
 * already in progress is ignored. The constructor links the view to this presenter and subscribes
 * to both service events, so progress is only shown for services passed in here.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.ToolBox.Presenter
{
    class DownOrUpgradeToolPresenter : IDownOrUpgradeToolPresenter
    {
        IDownOrUpgradeToolService _downloadOrUpdateService = null;
        IDownOrUpgradeToolView _downOrUpgradeToolView = null;
        /// <summary>
        /// Maps tool code to tool name for the work now running. Its keys decide whether a new
        /// start is accepted and what the count reports.
        /// </summary>
        Dictionary<string,string> _inDownOrUpdateTools = null;

        public DownOrUpgradeToolPresenter(IDownOrUpgradeToolService downloadOrUpdateService, 
            IDownOrUpgradeToolView downOrUpgradeToolView)
        {
            _inDownOrUpdateTools = new Dictionary<string,string>();
            _downOrUpgradeToolView = downOrUpgradeToolView;
            _downOrUpgradeToolView.Presenter = this;
            _downloadOrUpdateService=downloadOrUpdateService;
            _downloadOrUpdateService.DownOrUpgradeFinish += new DownOrUpgradeFinishEventHandler(downloadOrUpdateService_DownOrUpgradeFinish);
            _downloadOrUpdateService.DownOrUpgradeProgressChanged += new DownOrUpgradeProgressChangedEventHandler(downloadOrUpdateService_DownOrUpgradeProgressChanged);
        }

        /// <summary>
        /// The view method takes the progress text before the task text, so the two strings go out
        /// in the reverse order of this handler's parameters.
        /// </summary>
        private void downloadOrUpdateService_DownOrUpgradeProgressChanged(string toolCode, int maxValue, int curValue, string taskInfo, string curProgressInfo)
        {
            _downOrUpgradeToolView.SetDownOrUpgradeProgress(toolCode, maxValue, curValue, curProgressInfo,taskInfo);
        }

        /// <summary>
        /// The entry is removed before the event is raised, so handlers already see
        /// InDownloadOrUpgrade as false and a lower count.
        /// </summary>
        private void downloadOrUpdateService_DownOrUpgradeFinish(bool suc, string toolCode,string toolName)
        {
            if (_inDownOrUpdateTools.ContainsKey(toolCode))
            {
                _inDownOrUpdateTools.Remove(toolCode);
            }

            if (DownloadOrUpgradeFinish != null)
            {
                DownloadOrUpgradeFinish (suc,toolCode,toolName );
            }
        }

        public UserControl DownOrUpgradeToolView
        {
            get {
                return _downOrUpgradeToolView as UserControl;
            }
        }

        /// <summary>
        /// Any exception from the service is logged and reported as false, which means "no download
        /// needed".
        /// </summary>
        public bool NeedDownloadOrUpgrade(string toolCode, out IList<FileBean> files, out string startFile)
        {
            files = null;
            startFile = string.Empty;
            try
            {
                files = new List<FileBean>();
                return _downloadOrUpdateService.NeedDownloadOrUpdate(toolCode, out files, out startFile);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取当前工具是否需要升级时出现错误", ex);
                return false ;
            }
        }

        /// <summary>
        /// Duplicate requests for a running tool code are dropped. The entry is recorded and the
        /// progress bar is added before the service starts, so progress events always find a bar
        /// for that code.
        /// </summary>
        public void DownloadOrUpgradeTool(string toolCode, string toolName, IList<FileBean> files)
        {
            if (!_inDownOrUpdateTools.ContainsKey(toolCode))
            {
                _inDownOrUpdateTools[toolCode] = toolName;
                string taskInfo = GetTaskInfo(toolCode,toolName);
                _downOrUpgradeToolView.AddDownOrUpgradeProgressBar(toolCode, toolName,taskInfo);
                _downloadOrUpdateService.StartDownOrUpdate(toolCode, toolName, files);
            }
        }

        public bool InDownloadOrUpgrade(string toolCode)
        {
            return _inDownOrUpdateTools.ContainsKey(toolCode);
        }

        public int DownloadOrUpgradeCount()
        {
            return _inDownOrUpdateTools.Count;
        }

        public event DownloadOrUpgradeFinishEventHandler DownloadOrUpgradeFinish;


        /// <summary>
        /// An empty tool name means the shared module. A stored version for the code means files
        /// already exist, which gives an upgrade message; no stored version means a fresh download.
        /// Example: name "X" with a stored version gives the upgrade-files message for [X].
        /// </summary>
        private string GetTaskInfo(string toolCode,string toolName)
        {
            string taskInfo = null;
            Tool_version toolVer = _downloadOrUpdateService.GetToolVer(toolCode);
            if (string.IsNullOrEmpty(toolName) && toolVer == null)
            {
                taskInfo = "正在下载公共模块的相关文件，请稍候";
            }
            else if (string.IsNullOrEmpty(toolName) && toolVer != null)
            {
                taskInfo = "正在升级公共模块的相关文件，请稍候";
            }
            else if (!string.IsNullOrEmpty(toolName) && toolVer == null)
            {
                taskInfo = "正在下载[" + toolName + "]的安装文件，请稍候";
            }
            else
            {
                taskInfo = "正在下载[" + toolName + "]的升级文件，请稍候";
            }
            return taskInfo;
        }
    }
}
