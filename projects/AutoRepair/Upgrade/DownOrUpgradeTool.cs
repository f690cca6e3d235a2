/*
 * Downloads and installs a set of tool files on its own background thread while exposing its
 * progress through properties that another thread polls. Start records the tool identity, file
 * list, domain and version, sets InExc and launches DownOrUpgrade. That worker first downloads
 * each file that neither the installed copy nor a stored copy already matches by MD5, then hands
 * all files to UpgradeFile for installation. CurValue, MaxValue, CurTask and CurProgress change as
 * it goes, and the finally block clears InExc so pollers know the run has ended and can read Suc.
 */
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Upgrade;
using System.Threading;
using Renrafen.CommonUtil;
using System.IO;

namespace jalrero.AutoRepair.Upgrade
{
    internal class DownOrUpgradeTool : BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// Backs InExc; set true by Start and cleared only in the worker's finally.
        /// </summary>
        private bool _exc;
        private bool _suc;

        private DownloadFile _downloadFile;
        private UpgradeFile _upgradeFile;

        /// <summary>
        /// Current step text, rewritten by each phase and read by CurProgress from another thread.
        /// </summary>
        private string _curOpe;

        /// <summary>
        /// Defaults used when Start receives an empty domain or version.
        /// </summary>
        private string _upgradeDomainName = "http://upgrade.example";
        private string _curVersion = "5.00.00";

        /// <summary>
        /// 构造方法
        /// </summary>
        public DownOrUpgradeTool()
        {
            _exc = false;
            _suc = false;
        }

        /// <summary>
        /// 工具的其他文件列表
        /// </summary>
        public IList<FileBean> OtherFiles { get; private set; }

        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; private set; }

        /// <summary>
        /// 工具名称
        /// </summary>
        public string ToolName { get; private set; }

        /// <summary>
        /// 最大值
        /// </summary>
        public int MaxValue { get; private set; }

        /// <summary>
        /// 最小值
        /// </summary>
        public int MinValue { get; private set; }

        /// <summary>
        /// 当前值
        /// </summary>
        public int CurValue { get; private set; }

        /// <summary>
        /// 当前任务
        /// </summary>
        public string CurTask { get; private set; }

        /// <summary>
        /// 当前进度信息
        /// </summary>
        public string CurProgress
        {
            get
            {
                // The fields are copied first because the worker can set them to null between the
                // check and the use.
                DownloadFile downloadFile = _downloadFile;
                UpgradeFile upgradeFile = _upgradeFile;
                if (downloadFile != null)
                {
                    // During download, for example, it appends (TotalSize/CurSize) with the sizes
                    // DownloadFile reports.
                    return _curOpe + "(" + downloadFile.TotalSize + "/" + downloadFile.CurSize + ")";
                }
                else if (upgradeFile != null)
                {
                    // During installation the text is followed by the UpgradeFileList count.
                    return _curOpe + "/" + upgradeFile.UpgradeFileList.Count + ")";
                }
                return _curOpe;
            }
        }

        /// <summary>
        /// 是否正在执行
        /// </summary>
        public bool InExc
        {
            get
            {
                return _exc;
            }
            private set
            {
                _exc = value;
            }
        }

        /// <summary>
        /// 是否执行成功
        /// </summary>
        public bool Suc
        {
            get
            {
                return _suc;
            }
            private set
            {
                _suc = value;
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <param name="files"></param>
        /// <param name="domainName"></param>
        /// <param name="curVersion"></param>
        public void Start(string toolCode, string toolName, IList<FileBean> files, string domainName, string curVersion)
        {
            // An empty code returns without setting InExc, so a poller exits at once and Suc stays
            // false.
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }

            ToolCode = toolCode;
            ToolName = toolName;
            OtherFiles = files;
            // Empty domain or version keeps the defaults rather than overwriting them.
            if (!string.IsNullOrEmpty(domainName))
            {
                _upgradeDomainName = domainName;
            }
            if (!string.IsNullOrEmpty(curVersion))
            {
                _curVersion = curVersion;
            }

            // Set before the thread starts so a poller checking immediately after Start sees the
            // run as active.
            InExc = true;

            Thread downOrUpgradeThread = new Thread(new ThreadStart(DownOrUpgrade));
            downOrUpgradeThread.IsBackground = true;
            downOrUpgradeThread.Start();
        }

        /// <summary>
        /// 下载或更新
        /// </summary>
        private void DownOrUpgrade()
        {
            try
            {
                string ope = "修复";

                CurTask = "正在" + ope + "并安装[" + ToolName + "],请稍候......";

                _curOpe = "正在获取" + ope + "文件列表";

                //准备的下载文件
                IList<FileBean> files = new List<FileBean>();

                // The list is copied, so later changes to the caller's list do not affect this
                // run.
                if (OtherFiles != null)
                {
                    for (int i = 0; i < OtherFiles.Count; i++)
                    {
                        files.Add(OtherFiles[i]);
                    }
                }

                if (files.Count > 0)
                {
                    FileBean[] fileBeans = new FileBean[files.Count];
                    for (int i = 0; i < files.Count; i++)
                    {
                        fileBeans[i] = files[i];
                    }

                    if (fileBeans != null && fileBeans.Length > 0)
                    {
                        // MaxValue is the file count and CurValue advances per file; three files
                        // give values 1, 2 and 3 regardless of how many were skipped.
                        MaxValue = fileBeans.Length;
                        MinValue = 0;
                        CurValue = 0;

                        //先下载
                        DownloadFiles(fileBeans);

                        //再安装
                        UpgradeTool(ope, fileBeans);
                    }
                }

                // Success is also reported when there were no files to process.
                Suc = true;
            }
            catch (Exception ex)
            {
                // Resetting the step text and clearing both helpers makes CurProgress fall back to
                // the empty step text after a failure.
                CurTask = "[" + ToolName + "]下载或修复失败!";
                _curOpe = "";
                _downloadFile = null;
                _upgradeFile = null;

                Suc = false;

                Log.WriteLog("下载或修复[" + ToolName + "]时出现异常", ex);
            }
            finally
            {
                // Clearing the flag here, on every path, is what ends the poller's loop.
                InExc = false;
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 判断是否需要下载
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private bool NeedDownload(FileBean file)
        {
            //获取文件安装的完整路径
            string fileFullName = GetInstallFullName(file);
            // An unresolvable install path means the file is not downloaded.
            if (string.IsNullOrEmpty(fileFullName))
            {
                return false;
            }

            //判断安装好的文件是否存在
            if (File.Exists(fileFullName))
            {
                byte[] fileByte = FileUtil.GetFileToByteArray(fileFullName);

                // A zero-length or unreadable installed file is treated as a mismatch and falls
                // through to the stored-copy check.
                if (fileByte != null && fileByte.Length > 0)
                {
                    string md5CodeInPC = MD5Crypt.Encrypt(fileByte);
                    if (file.Md5 == md5CodeInPC)
                    {
                        return false;
                    }
                }
            }

            // A copy already downloaded but not yet installed also counts if its MD5 matches, so
            // an interrupted run does not fetch it again.
            string storedFileFullName = GetStoredFileFullName(file);
            if (string.IsNullOrEmpty(storedFileFullName))
            {
                return false;
            }
            //判断下载好的文件是否存在
            if (File.Exists(storedFileFullName))
            {
                byte[] fileByte = FileUtil.GetFileToByteArray(storedFileFullName);

                if (fileByte != null && fileByte.Length > 0)
                {
                    string md5CodeInPC = MD5Crypt.Encrypt(fileByte);
                    if (file.Md5 == md5CodeInPC)
                    {
                        return false;
                    }
                }
            }

            // Reached only when neither copy exists with the expected MD5.
            return true;
        }

        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="files"></param>
        private void DownloadFiles(FileBean[] files)
        {
            // Assigned for the whole loop so CurProgress can report byte counts while it is set.
            _downloadFile = new DownloadFile();

            int curFile = 0;
            for (int i = 0; i < files.Length; i++)
            {
                curFile = i + 1;
                _curOpe = "共有" + files.Length + "个文件需要下载，当前正在下载第" + curFile + "文件:" + files[i].Name;

                // Files that need no download still advance CurValue, so progress reaches MaxValue
                // either way.
                if (NeedDownload(files[i]))
                {
                    _downloadFile.DownLoad(files[i], _upgradeDomainName);
                }

                CurValue = curFile;
            }

            _curOpe = "共有" + files.Length + "个文件需要下载，已下载" + files.Length + "个文件";

            // Cleared so CurProgress stops showing download sizes before installation begins.
            _downloadFile = null;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="ope"></param>
        /// <param name="files"></param>
        private void UpgradeTool(string ope, FileBean[] files)
        {
            if (files == null || files.Length <= 0)
            {
                return;
            }

            _curOpe = "正在安装" + ope + "文件(" + files.Length + ")";

            _upgradeFile = new UpgradeFile();
            // UpgradeFiles receives all files, including those skipped during download, and the
            // helper is visible to CurProgress only while it runs.
            _upgradeFile.UpgradeFiles(files);
            _upgradeFile = null;

            CurTask = "[" + ToolName + "]安装修复成功!";
            _curOpe = "";
        }
    }
}
