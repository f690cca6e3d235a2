using System.Collections.Generic;
using System.Threading;
using Renrafen.ApiClient.Upgrade;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service.Upgrade;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 工具的下载和升级：是否需要由升级服务器给出的文件列表判断；下载安装由 DownOrUpgradeTool 在后台线程完成，
    /// 其进度和结束以事件通知
    /// </summary>
    class DownOrUpgradeToolService : IDownOrUpgradeToolService
    {
        private readonly IDownOrUpgradeToolDao _dao;

        public DownOrUpgradeToolService(IDownOrUpgradeToolDao dao)
        {
            _dao = dao;
        }

        public event DownOrUpgradeFinishEventHandler DownOrUpgradeFinish;

        public event DownOrUpgradeProgressChangedEventHandler DownOrUpgradeProgressChanged;

        public Tool_version GetToolVer(string toolCode)
        {
            return _dao.GetToolVer(toolCode);
        }

        public Tool_productsInfo GetToolByCode(string toolCode)
        {
            return _dao.GetToolByCode(toolCode);
        }

        /// <summary>
        /// 按本机版本向升级服务器取文件列表：服务器说需要更新且有文件时为 true；取不到列表时按不需要处理
        /// </summary>
        public bool NeedDownloadOrUpdate(string toolCode, out IList<FileBean> files, out string startFile)
        {
            files = new List<FileBean>();
            startFile = string.Empty;
            Tool_version toolVer = _dao.GetToolVer(toolCode);
            GetUpradeFileListResponse response = UpgradeService.GetUpradeFileList(toolCode, toolVer == null ? "0.00.00" : toolVer.Curver);
            if (response == null || response.IsError || !response.NeedUpdate || response.FileList == null)
            {
                return false;
            }
            foreach (FileBean file in response.FileList)
            {
                files.Add(file);
            }
            return files.Count > 0;
        }

        /// <summary>
        /// 在后台下载安装，下载期间报告进度，结束时通知结果
        /// </summary>
        public void StartDownOrUpdate(string toolCode, string toolName, IList<FileBean> files)
        {
            DownOrUpgradeTool worker = new DownOrUpgradeTool(_dao);
            worker.Start(toolCode, toolName, files);
            Thread watcher = new Thread(() =>
            {
                while (worker.InExc)
                {
                    DownOrUpgradeProgressChanged?.Invoke(toolCode, worker.MaxValue, worker.CurValue, worker.CurTask, worker.CurProgress);
                    Thread.Sleep(300);
                }
                DownOrUpgradeFinish?.Invoke(worker.Suc, toolCode, toolName);
            });
            watcher.IsBackground = true;
            watcher.Start();
        }
    }
}
