/*
 * Decides whether the toolbox needs an upgrade and starts the separate UpdateApp.exe process that
 * carries it out. The current version, last version and product code are read from
 * updateConfig.xml, which sits beside UpdateApp.exe in the directory given by the Basic/UpdatePath
 * setting under the application directory. That file is opened lazily, once per service instance.
 * Repare writes the last version back as curVer, so the next upgrade treats the install as older,
 * and then calls Upgrade.
 */
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.Config;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Renrafen.ApiClient.Upgrade;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 工具箱升级：调用UpdateApp.exe进程执行升级
    /// </summary>
    class UpgradeToolBoxService : IService.IUpgradeToolBoxService, IServiceBase
    {
        /// <summary>
        /// 是否需要检查更新
        /// </summary>
        /// <param name="mustUpgrade"></param>
        /// <returns></returns>
        public bool NeedUpgrade(out bool mustUpgrade)
        {
            string curVersion;
            string lastVersion;
            string toolBoxCode = GetToolBoxCode(out curVersion, out lastVersion);

            string msg = "";
            // mustUpgrade and the return value come straight from the remote check, which receives
            // the toolbox code, the current version and the executable path; its message is
            // discarded.
            return Renrafen.ApiClient.Upgrade.UpgradeService.NeedUpdate(toolBoxCode, curVersion, Application.ExecutablePath, out mustUpgrade, out msg);

        }

        /// <summary>
        /// 修复工具箱：升级失败后，可以通过此方法修复，不管你当前是什么状态都可以恢复
        /// </summary>
        public void Repare()
        {
          string updateApp = UpdateAppFile;
            //如果不存在，则给出提示
          if (!File.Exists(updateApp))
          {
              Log.WriteLog("修复失败，未找到升级程序");
              return;
          }

            string curver;
            string lastver;
            GetToolBoxCode(out curver, out lastver);

            //将当前版本设置为上一次的版本（为空时为5.00.00），则可以保证要重新拷贝升级文件
            if (string.IsNullOrEmpty(lastver) || lastver == "0.0")
            {
                lastver = "5.00.00";
            }

            // Only curVer is written; the lastVer entry is left unchanged.
            ConfigUtil.SaveXmlConfig("curVer", lastver);

            this.Upgrade();
    

        }
        /// <summary>
        /// 调用其他进程执行升级,调用后，主进程必须退出
        /// </summary>
        public void Upgrade()
        {
            string updateApp = UpdateAppFile;
            //如果不存在，则给出提示
            if (!File.Exists(updateApp))
            {
                throw new Exception("未找到升级程序");
            }

            string updateConfigFile = UpdateConfigFile;

            System.IO.FileInfo fileinfo = new FileInfo(Application.ExecutablePath);
            string appName = fileinfo.Name.ToLower();//程序全名，包括扩展名，Application.ExecutablePath可能是xxx.Vshost.exe
            string fullAppDir = fileinfo.FullName.Replace(" ", ",");

            Process process = new Process();
            process.StartInfo.FileName = updateApp;
            // UpdateApp.exe receives /c followed by the executable path. The process is started
            // and not waited on, so Upgrade returns as soon as it launches.
            process.StartInfo.Arguments = "/c " + fullAppDir;
            process.StartInfo.UseShellExecute = true;
            process.Start();//启动工具箱升级
        }
        /// <summary>
        /// 获取工具箱编码
        /// 从升级配置文件中获取
        /// </summary>
        /// <returns></returns>
        public string GetToolBoxCode(out string curVersion, out string lastVersion)
        {
            curVersion = ConfigUtil.GetXmlConfig("curVer");
            lastVersion = ConfigUtil.GetXmlConfig("lastVer");
            return ConfigUtil.GetXmlConfig("proCode");
        }

        /// <summary>
        /// 升级配置文件操作类
        /// </summary>
        private XmlConfigUtil _configUtil = null;
        private XmlConfigUtil ConfigUtil
        {
            get
            {
                // Created on first access and reused afterwards, so every config read and write in
                // this instance goes to the same updateConfig.xml.
                if (_configUtil == null)
                {
                    _configUtil = new XmlConfigUtil(UpdateConfigFile);
                }
                return _configUtil;
            }
        }
        /// <summary>
        /// 升级配置文件路径
        /// </summary>
        private string UpdateConfigFile
        {
            get
            {
                return UpdateAppPath + "\\updateConfig.xml";
            }
        }
        /// <summary>
        /// 获取升级进程文件路径
        /// </summary>
        private string UpdateAppFile
        {
            get
            {
                return UpdateAppPath + "\\UpdateApp.exe";
            }
        }

        /// <summary>
        /// 升级进程所在目录的路径
        /// </summary>
        private string UpdateAppPath
        {
            get
            {
                // The UpdatePath setting is appended directly to the application directory, so any
                // path separator has to come from the setting.
                return AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
            }
        }
    }
}
