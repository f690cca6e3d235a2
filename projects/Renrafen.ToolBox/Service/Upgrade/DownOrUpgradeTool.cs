/*
 * Runs one tool's download-or-install job on a background thread and exposes its progress as
 * properties that another thread can poll. Start stores the tool code, name and extra files, marks
 * the job as running and launches DownOrUpgrade. DownOrUpgrade reads the locally recorded version
 * from the DAO and asks UpgradeService for the files needed beyond it. It appends the extra files,
 * downloads each file through a DownloadFile and then installs them all through an UpgradeFile.
 * While those helpers run, their instances sit in fields so CurProgress can report on them. InExc
 * and Suc tell a caller whether the job is still running and how it ended.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Renrafen.ToolBox.DbEntity;

using Renrafen.ToolBox.IDao;

using Renrafen.CommonUtil;
using Renrafen.ApiClient.Upgrade;

namespace Renrafen.ToolBox.Service.Upgrade
{
    class DownOrUpgradeTool : BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// Backing fields for InExc and Suc; the worker thread writes them and other threads read
        /// them.
        /// </summary>
        private bool _exc = false;
        private bool _suc = false;
        private IDownOrUpgradeToolDao _dao = null;
        /// <summary>
        /// Non-null only while DownloadFiles runs; CurProgress reads it to show byte counts.
        /// </summary>
        private DownloadFile _downloadFile = null;
        /// <summary>
        /// Non-null only while UpgradeTool runs; CurProgress reads it to show the install file
        /// count.
        /// </summary>
        private UpgradeFile _upgradeFile = null;
        /// <summary>
        /// Text of the current step, set at each stage and used as the start of CurProgress.
        /// </summary>
        private string _curOpe = null;

        public DownOrUpgradeTool(IDownOrUpgradeToolDao dao)
        {
            _exc = false;
            _suc = false;
            _dao = dao;
        }

        /// <summary>
        /// Extra files passed to Start; they are downloaded and installed in the same batch, after
        /// the server's files.
        /// </summary>
        public IList<FileBean> OtherFiles
        {
            get;
            private set;
        }

        public string ToolCode
        {
            get;
            private set;
        }

        public string ToolName
        {
            get;
            private set;
        }
        
        /// <summary>
        /// 最大值
        /// </summary>
        public int MaxValue
        {
            get;
            private set;
        }
        
        /// <summary>
        /// 最小值
        /// </summary>
        public int MinValue
        {
            get;
            private set;
        }

        /// <summary>
        /// 当前值
        /// </summary>
        public int CurValue
        {
            get;
            private set;
        }

        /// <summary>
        /// 当前任务
        /// </summary>
        public string CurTask
        {
            get;
            private set;
        }
        
        /// <summary>
        /// 当前操作进度
        /// </summary>
        public string CurProgress
        {
            get
            {
                // The fields are copied into locals first because the worker thread sets them to
                // null when a stage ends. Testing a field and then reading it again could hit null
                // between the two reads.
                DownloadFile downloadFile = _downloadFile;
                UpgradeFile upgradeFile = _upgradeFile;
                if (downloadFile != null)
                {
                    // During a download the text is the step followed by total and current bytes
                    // of the file being fetched, e.g. step(500000/204800).
                    return _curOpe + "(" + downloadFile.TotalSize.ToString() + "/" + downloadFile.CurSize.ToString() + ")";
                }
                else if (upgradeFile != null)
                {
                    return _curOpe + "/" + upgradeFile.UpgradeFileList.Count.ToString() + ")";
                }
                else
                {
                    return _curOpe;
                }
            }
        }
        
        /// <summary>
        /// 标记是否正在执行
        /// </summary>
        public bool InExc
        {
            get { return _exc; }
            private set { _exc = value; }
        }

        /// <summary>
        /// 标记是否成功
        /// </summary>
        public bool Suc
        {
            get { return _suc; }
            private set { _suc = value; }
        }

        /// <summary>
        /// 开启一个线程下载升级
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <param name="files"></param>
        public void Start(string toolCode, string toolName, IList<FileBean> files)
        {
            // Without a tool code nothing starts, and InExc stays false.
            if (string.IsNullOrEmpty(toolCode)) return;
            ToolCode = toolCode;
            ToolName = toolName;
            OtherFiles = files;

            // Set before the thread starts so a poller that checks InExc right after Start already
            // sees the job as running; the finally in DownOrUpgrade clears it.
            InExc = true;

            Thread newThread = new Thread(new ThreadStart(this.DownOrUpgrade));
            // A background thread does not keep the process alive when the application exits.
            newThread.IsBackground = true;
            newThread.Start();
        }

        /// <summary>
        /// 执行下载并升级的主方法
        /// </summary>
        private void DownOrUpgrade()
        {
            try
            {
                // Sent as the current version when the DAO has no record for the tool; the missing
                // record also picks the download label instead of upgrade.
                string curVer = "0.00.00";
                string ope = null;
                Tool_version toolVer = _dao.GetToolVer(ToolCode);
                if (toolVer != null)
                {
                    curVer = toolVer.Curver;
                    ope = "升级";
                }
                else
                {
                    ope = "下载";
                }

                CurTask = "正在" + ope + "并安装[" + ToolName + "],请稍候......";

                _curOpe = "正在获取" + ope + "文件列表";
                //获取升级文件列表
                GetUpradeFileListResponse upResponse = UpgradeService.GetUpradeFileList(ToolCode, curVer);
                // Any error other than code 003 ends the job as failed. With 003 the job carries
                // on with whatever file list came back and only skips recording the new version
                // further down.
                if (upResponse.IsError && upResponse.ErrorCode != "003")
                {
                    Suc = false;
                    Log.WriteLog(ope + "工具[" + ToolName + "]失败，" + upResponse.ErrorMessage);
                    return;
                }
                // Server files come first and the caller's extra files follow, so download order
                // and the progress count follow that order too.
                IList<FileBean> allFiles = new List<FileBean>();
                if (upResponse.FileList != null)
                {
                    foreach (FileBean file in upResponse.FileList)
                    {
                        allFiles.Add(file);
                    }
                }
                if (OtherFiles != null)
                {
                    for (int i = 0; i < OtherFiles.Count; i++)
                    {
                        allFiles.Add(OtherFiles[i]);
                    }
                }
                if (allFiles.Count > 0)
                {
                    // Copies the merged list into an array, the form DownloadFiles and UpgradeTool
                    // take.
                    FileBean[] files = new FileBean[allFiles.Count];
                    for (int i = 0; i < allFiles.Count; i++)
                    {
                        files[i] = allFiles[i];
                    }

                    if (files != null && files.Length > 0)
                    {
                        // Progress range for a caller: MaxValue is the file count, and
                        // DownloadFiles raises CurValue to the 1-based index of each handled file,
                        // so 3 files run from 0 to 3.
                        MaxValue = files.Length;
                        MinValue = 0;
                        CurValue = 0;
                        //下载文件
                        DownloadFiles(ToolCode, files);
                        //升级文件
                        UpgradeTool(ToolCode, ope, files);
                    }
                    // The latest version is written only when the server reported no error and
                    // after every file was downloaded and installed. An exception in either step
                    // jumps to the catch and skips this.
                    if (!upResponse.IsError)
                    {
                        //下载和升级的过程中，判断当没有异常发生过的时候
                        _dao.InsertOrUpdateToolVersion(ToolCode, upResponse.LatestVer);
                    }
                }
                // Also reached when there were no files at all; then no version is written.
                Suc = true;
            }
            catch (Exception ex)
            {
                // Clears both helper references so CurProgress falls back to the plain step text
                // after a failure.
                CurTask = "[" + ToolName + "]下载或升级失败!";
                _curOpe = "";
                _downloadFile = null;
                _upgradeFile = null;
                Suc = false;
                Log.WriteLog("下载或升级[" + ToolName + "]时出现异常", ex);
            }
            finally
            {
                // Runs on every exit path, including the early return after a server error.
                InExc = false;
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        //判断指定的文件是否需要下载
        private bool NeedDownload(string toolCode, FileBean file)
        {
            // A file is skipped when its installed copy or its stored copy exists and matches the
            // MD5 from the file list. An empty path from either lookup also means no download.
            string installFullName = GetInstallFullName(file, toolCode);
            if (string.IsNullOrEmpty(installFullName)) return false;
            if (File.Exists(installFullName))
            {//文件已经存在
                // An empty or unreadable file gives no hash to compare and falls through to the
                // next check.
                byte[] buffer = Renrafen.CommonUtil.FileUtil.GetFileToByteArray(installFullName);
                if (buffer != null && buffer.Length > 0)
                {//计算文件md5
                    string md5 = MD5Crypt.Encrypt(buffer);
                    if (file.Md5 == md5) return false;//md5校验正确，不需要下载
                }
            }
            
            //已经存储的文件
            string storedFullName = GetStoredFileFullName(file, toolCode);
            if (string.IsNullOrEmpty(storedFullName)) return false;
            if (File.Exists(storedFullName))
            {//文件已经存在
                byte[] buffer = Renrafen.CommonUtil.FileUtil.GetFileToByteArray(storedFullName);
                if (buffer != null && buffer.Length > 0)
                {//计算文件md5
                    string md5 = MD5Crypt.Encrypt(buffer);
                    if (file.Md5 == md5) return false;//md5校验正确，不需要下载
                }
            }
            return true;
        }

        //下载所有文件
        private void DownloadFiles(string toolCode, FileBean[] files)
        {
            // One DownloadFile serves every file of this run; its DownLoad resets the byte
            // counters for each file.
            _downloadFile = new DownloadFile(toolCode);
            int index = 0;
            
            for (int i = 0; i < files.Length; i++)
            {
                index = i + 1;
                _curOpe = "共有" + files.Length.ToString() + "个文件需要下载，当前正在下载第" + index.ToString() + "文件:" + files[i].Name;
                // CurValue advances even when a file is skipped, so the bar counts checked files,
                // not fetched ones.
                if (NeedDownload(toolCode, files[i]))
                {
                    _downloadFile.DownLoad(files[i], _dao.UpgradeDomain);
                }
                CurValue = index;
            }
            _curOpe = "共有" + files.Length.ToString() + "个文件需要下载，已下载" + files.Length.ToString() + "个文件";
            _downloadFile = null;
        }

        //升级工具
        private void UpgradeTool(string toolCode, string ope, FileBean[] files)
        {
            if (files == null || files.Length <= 0) return;
            _curOpe = "正在安装" + ope + "文件(" + files.Length.ToString();
            _upgradeFile = new UpgradeFile(toolCode);
            // Installing starts only after every file has been downloaded, as one batch over the
            // whole array.
            _upgradeFile.UpgradeFiles(files);
            _upgradeFile = null;
            // Reached only if UpgradeFiles returns without throwing; an exception goes to the
            // catch in DownOrUpgrade.
            CurTask = "[" + ToolName + "]安装成功!";
            _curOpe = "";
        }
    }
}
