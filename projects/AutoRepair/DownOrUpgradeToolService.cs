/*
 * Decides which files of the configured tool need repairing, then runs the repair on a background
 * thread while raising progress and finish events on the UI thread. The constructor loads the tool
 * code, name, version and upgrade domain from AppConfig into static fields that every instance
 * shares. NeedDownloadOrUpdate runs the check under a progress bar: UpgradeService.NeedUpdate
 * supplies a file list, and GetFilesNotExist narrows it to files that are missing or whose DLL
 * hash differs. StartDownOrUpdate stores that list and a Label, then DownOrUpdate hands the list
 * to a DownOrUpgradeTool and polls it every 300 ms. Events are raised through the Label's Invoke,
 * so handlers run on the thread that owns its handle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using jalrero.AutoRepair.Upgrade;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;

namespace jalrero.AutoRepair
{
    internal class DownOrUpgradeToolService : BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// 下载并修复的工具的文件列表
        /// </summary>
        private static IList<FileBean> _waitDownOrUpdateToolFiles = null;

        /// <summary>
        /// 工具编码
        /// </summary>
        private static string _toolCode = string.Empty;

        /// <summary>
        /// 工具名称
        /// </summary>
        private static string _toolName = string.Empty;
        /// <summary>
        /// 工具当前版本
        /// </summary>
        private static string _toolVer = string.Empty;

        /// <summary>
        /// 下载或修复域名
        /// </summary>
        private static string _domainName = string.Empty;

        /// <summary>
        /// Used only as the Invoke target that marshals event raising onto the thread owning its
        /// handle; StartDownOrUpdate must set it before any event is fired.
        /// </summary>
        private Label _lable;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DownOrUpgradeToolService()
        {
            // These fields are static, so each new instance overwrites the values seen by every
            // other instance with whatever AppConfig holds now.
            _toolCode = AppConfig.GetConfig("AppConfig", "Basic", "ToolCode");
            _toolName = AppConfig.GetConfig("AppConfig", "Basic", "ToolName");
            _toolVer = AppConfig.GetConfig("AppConfig", "Basic", "CurVer");
            _domainName = AppConfig.GetConfig("AppConfig", "Basic", "UpgradeDomain");
        }

        private DownOrUpgradeFinishEventHandler m_DownOrUpgradeFinishEventHandler;
        public event DownOrUpgradeFinishEventHandler DownOrUpgradeFinish
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler in the delegate combine.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_DownOrUpgradeFinishEventHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_DownOrUpgradeFinishEventHandler -= value; }
        }

        private DownOrUpgradeProgressChangedEventHandler m_DownOrUpgradeProgressChangedEventHandler;
        public event DownOrUpgradeProgressChangedEventHandler DownOrUpgradeProgressChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_DownOrUpgradeProgressChangedEventHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_DownOrUpgradeProgressChangedEventHandler -= value; }
        }

        #region 检测需要下载或更新的文件
        /// <summary>
        /// 检测需要下载或更新的文件
        /// </summary>
        /// <param name="parms">共1个参数，下载的文件列表</param>
        /// <returns></returns>
        private object NeedDownloadOrUpdateInternal(params object[] parms)
        {
            // With no arguments, overload resolution picks the parameterless overload below, not
            // this one, so there is no recursion; this overload only gives
            // ExcuteUseProgessBar.Excute a params-object signature and ignores its arguments.
            return NeedDownloadOrUpdateInternal();
        }

        public class NeedDownloadOrUpdateResult
        {
            public bool NeedUpdate;
            public IList<FileBean> Files;
            public string StartFile;
        }

        /// <summary>
        /// 检测需要下载或更新的文件
        /// </summary>
        /// <returns></returns>
        public NeedDownloadOrUpdateResult NeedDownloadOrUpdateInternal()
        {
            string startFile = string.Empty;
            IList<FileBean> files = new List<FileBean>();

            string toolCode = _toolCode;
            string toolVer = _toolVer;
            // The local is named domainName but receives the tool start path; that value is what
            // gets passed to UpgradeService.NeedUpdate.
            string domainName = GetToolStartPath();
            bool MustAdmin = false;
            string ErrMsg = string.Empty;
            //判断当前工具是否需要更新
            bool needUpdate = UpgradeService.NeedUpdate(
                    toolCode
                   , toolVer
                    , domainName
                    , out MustAdmin
                    , out ErrMsg
                    , out files);

            // The server list is replaced by only those entries that are missing on disk or are
            // DLLs whose MD5 differs; paths under Tool or Repair folders are dropped here.
            files = GetFilesNotExist(files, toolCode);
            // A non-empty filtered list forces an update; an empty one leaves needUpdate as the
            // server returned it, so the result can be true with no files.
            if (files != null && files.Count > 0)
            {
                needUpdate = true;
            }

            NeedDownloadOrUpdateResult result = new NeedDownloadOrUpdateResult();
            result.NeedUpdate = needUpdate;
            result.Files = files;
            // Nothing in this method assigns startFile, so StartFile is returned as an empty
            // string.
            result.StartFile = startFile;

            return result;
        }

        /// <summary>
        /// 是否存在需要自动修复的文件
        /// </summary>
        /// <param name="files">需要下载或检测的文件</param>
        /// <param name="startFile">工具起始文件</param>
        /// <returns></returns>
        public bool NeedDownloadOrUpdate(out IList<FileBean> files, out string startFile)
        {
            startFile = string.Empty;
            files = new List<FileBean>();

            // The check runs inside the progress-bar helper; its return comes back as object and
            // is cast below.
            object ret = ExcuteUseProgessBar.Excute("检测修复文件", NeedDownloadOrUpdateInternal, new object[0]);

            NeedDownloadOrUpdateResult result = ret as NeedDownloadOrUpdateResult;
            // Any result that is not a NeedDownloadOrUpdateResult, including null, means no update
            // and leaves files as an empty list.
            if (result == null)
            {
                return false;
            }

            files = result.Files;
            startFile = result.StartFile;

            return result.NeedUpdate;
        }

        /// <summary>
        /// 获取本地没有的文件
        /// </summary>
        /// <param name="files"></param>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        private IList<FileBean> GetFilesNotExist(IList<FileBean> files, string toolCode)
        {
            IList<FileBean> fs = new List<FileBean>();

            // Null or empty input yields a new empty list, never null, so callers can read Count
            // directly.
            if (files == null || files.Count <= 0)
            {
                return fs;
            }

            string fileFullName = string.Empty;

            // hasLoad is shared across the whole loop and never reset, so once one DLL fails to
            // read, every later DLL in this call skips the hash comparison.
            bool hasLoad = false;
            for (int i = 0; i < files.Count; i++)
            {
                fileFullName = GetInstallFullName(files[i], toolCode);
                if (!string.IsNullOrEmpty(fileFullName))
                {
                    // Slashes are normalised first, so both C:/App/Tool/a.dll and
                    // C:\App\Tool\a.dll match and are skipped regardless of case.
                    if (fileFullName.Replace('/', '\\').IndexOf(@"\Tool\", StringComparison.OrdinalIgnoreCase) >= 0
                        || fileFullName.Replace('/', '\\').IndexOf(@"\Repair\", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        continue;
                    }

                    // A missing file is always queued; an existing non-DLL file is never
                    // hash-checked and so is not queued.
                    if (!File.Exists(fileFullName))
                    {
                        fs.Add(files[i]);
                    }
                    else
                    {
                        if (fileFullName.EndsWith(@".dll", StringComparison.OrdinalIgnoreCase))
                        {
                            byte[] dllBuffer = GetImageToByteArray(fileFullName, ref hasLoad);
                            // The hash is compared only when the read succeeded; a locked or
                            // unreadable DLL is left out rather than queued.
                            if (dllBuffer != null && !hasLoad)
                            {
                                string md5 = MD5Crypt.Encrypt(dllBuffer);
                                if (files[i].Md5 != md5)
                                {
                                    fs.Add(files[i]);
                                }
                            }
                        }
                    }
                }
            }
            return fs;
        }

        /// <summary>
        /// 获取文件byte
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="hasLoad"></param>
        /// <returns></returns>
        private byte[] GetImageToByteArray(string fileName, ref bool hasLoad)
        {
            FileStream fs = null;
            byte[] ImageData = null;
            try
            {
                // FileMode.Open with the default access and sharing, so a file already opened
                // elsewhere can throw here and set hasLoad.
                fs = new FileStream(fileName, FileMode.Open);
                // The length is cast to int, and a single Read call fills the buffer.
                int iImageSize = (int)fs.Length;
                ImageData = new byte[iImageSize];
                fs.Read(ImageData, 0, iImageSize);
            }
            catch
            {
                // Any failure sets the flag; the buffer may already be allocated, which is why the
                // caller checks hasLoad as well as null.
                hasLoad = true;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }

            return ImageData;
        }

        /// <summary>
        /// 获取更新文件的完整安装路径
        /// </summary>
        /// <param name="updateFile"></param>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        private string GetInstallFullName(FileBean updateFile, string toolCode)
        {
            try
            {
                // A null Path makes ToLower throw, which the catch turns into an empty string, so
                // the caller skips that file.
                string fullName = null;
                //如果是写入系统目录
                if (updateFile.Path.ToLower() == @"@system")
                {
                    // Files marked @system go straight into the system directory; the
                    // inside-folder test rejects names such as ..\x that would climb out of it.
                    fullName = Environment.SystemDirectory + @"\" + updateFile.Name;
                    if (!IsInsideFolder(fullName, Environment.SystemDirectory))
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    string basePath = GetToolStartPath();
                    //如果是写入到指定目录
                    string path = string.Empty;
                    if (!string.IsNullOrEmpty(updateFile.Path))
                    {
                        // Path is appended to the start path as is, then checked below; for
                        // example a start path of C:\App\ and a Path of plugins give
                        // C:\App\plugins\.
                        path = basePath + updateFile.Path;

                        if (!path.EndsWith(@"\"))
                            path += @"\";

                        // A Path like ..\..\Windows resolves outside the start path, so the file
                        // gets an empty name and is never checked or installed.
                        if (!IsInsideFolder(path, basePath))
                        {
                            return string.Empty;
                        }

                        // The directory is created during the check itself, so merely working out
                        // which files are missing can add folders on disk.
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        fullName = path + updateFile.Name;
                    }
                    else
                    {
                        //如果是安装在工具起始目录
                        fullName = basePath + updateFile.Name;
                    }

                    // The name is checked again, since the file name itself can contain separators
                    // or .. even when Path is safe.
                    if (!IsInsideFolder(fullName, basePath))
                    {
                        return string.Empty;
                    }
                }
                return fullName;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and fall through to the empty-string return, which callers
                // treat as skip.
                Log.WriteLog("获取安装路径出现异常", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 判断路径是否位于指定目录内
        /// </summary>
        /// <param name="fullName"></param>
        /// <param name="baseFolder"></param>
        /// <returns></returns>
        private static bool IsInsideFolder(string fullName, string baseFolder)
        {
            // An empty base resolves to the current directory; GetFullPath also collapses ..
            // segments before the comparison.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator prevents a sibling folder from matching by prefix: C:\App2\x
            // is not inside C:\App because C:\App\ is not its prefix.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            // The comparison ignores case, since Windows paths are case-insensitive.
            return Path.GetFullPath(fullName).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region 开始下载更新文件
        /// <summary>
        /// 开始下载更新文件
        /// </summary>
        /// <param name="files"></param>
        /// <param name="lable"></param>
        public void StartDownOrUpdate(IList<FileBean> files, Label lable)
        {
            // A null list becomes empty; the worker then finishes at once and reports success.
            if (files == null)
            {
                files = new List<FileBean>();
            }
            if (lable == null)
            {
                lable = new Label();
                // Reading Handle forces the control to create its window, which InvokeRequired and
                // Invoke need when called from the worker thread.
                IntPtr h = lable.Handle; //必须在创建Label控件的创建句柄,否则无法在多线程中使用
            }
            _lable = lable;
            // Stored in a static field, so a second call before the worker reads it replaces the
            // list for both.
            _waitDownOrUpdateToolFiles = files;

            Thread downOrUpdateThread = new Thread(new ThreadStart(DownOrUpdate));
            // A background thread does not keep the process alive if the application exits
            // mid-repair.
            downOrUpdateThread.IsBackground = true;
            downOrUpdateThread.Start();
        }

        private void DownOrUpdate()
        {
            try
            {
                //开始下载
                DownOrUpgradeTool downOrUpdate = new DownOrUpgradeTool();
                IList<FileBean> files = _waitDownOrUpdateToolFiles;
                downOrUpdate.Start(_toolCode, _toolName, files, _domainName, _toolVer);

                // Polls the tool's public state every 300 ms and forwards it as a progress event;
                // the loop ends when the tool clears InExc in its own finally.
                while (downOrUpdate.InExc)
                {
                    FireDownOrUpgradeProgressChangedSafe(downOrUpdate.ToolCode, downOrUpdate.MaxValue, downOrUpdate.CurValue, downOrUpdate.CurTask, downOrUpdate.CurProgress);
                    Thread.Sleep(300);
                }

                // Finish is raised once on the normal path and once from the catch, so subscribers
                // receive exactly one finish per run unless raising itself throws.
                FireDownOrUpgradeFinishSafe(downOrUpdate.Suc, downOrUpdate.ToolCode, downOrUpdate.ToolName);
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载并修复" + _toolName + "时出现异常", ex);
                FireDownOrUpgradeFinishSafe(false, _toolCode, _toolName);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }


        /// <summary>
        /// 线程安全事件触发
        /// </summary>
        /// <param name="suc"></param>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        private void FireDownOrUpgradeFinishSafe(bool suc, string toolCode, string toolName)
        {
            // When called off the UI thread, Invoke blocks this worker until the handler has run
            // on the Label's thread.
            if (this._lable.InvokeRequired)
            {
                this._lable.Invoke(new FireDownOrUpgradeFinishDel(this.FireDownOrUpgradeFinish), suc, toolCode, toolName);
            }
            else
            {
                this.FireDownOrUpgradeFinish(suc, toolCode, toolName);
            }
        }
        private delegate void FireDownOrUpgradeFinishDel(bool suc, string toolCode, string toolName);
        /// <summary>
        /// 触发下载或更新完成事件
        /// </summary>
        /// <param name="suc"></param>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        private void FireDownOrUpgradeFinish(bool suc, string toolCode, string toolName)
        {
            try
            {
                // Handler exceptions are caught and logged, so a failing subscriber cannot stop
                // the polling worker.
                if (m_DownOrUpgradeFinishEventHandler != null)
                {
                    m_DownOrUpgradeFinishEventHandler(suc, toolCode, toolName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("执行[" + toolName + "]下载修复完成事件时出现异常", ex);
            }
        }

        /// <summary>
        /// 线程安全的下载或更新过程事件
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="maxValue"></param>
        /// <param name="curValue"></param>
        /// <param name="curTaskValue"></param>
        /// <param name="curProgressInfo"></param>
        private void FireDownOrUpgradeProgressChangedSafe(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo)
        {
            // Same marshalling as for finish: each 300 ms poll waits for the UI thread to process
            // the progress handler.
            if (this._lable.InvokeRequired)
            {
                this._lable.Invoke(new FireDownOrUpgradeProgressChangedDel(this.FireDownOrUpgradeProgressChanged), toolCode, maxValue, curValue, curTaskValue, curProgressInfo);
            }
            else
            {
                this.FireDownOrUpgradeProgressChanged(toolCode, maxValue, curValue, curTaskValue, curProgressInfo);
            }
        }
        private delegate void FireDownOrUpgradeProgressChangedDel(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo);
        /// <summary>
        /// 触发下载或更新过程事件
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="maxValue"></param>
        /// <param name="curValue"></param>
        /// <param name="curTaskValue"></param>
        /// <param name="curProgressInfo"></param>
        private void FireDownOrUpgradeProgressChanged(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo)
        {
            try
            {
                if (m_DownOrUpgradeProgressChangedEventHandler != null)
                {
                    // Arguments are passed straight through from the tool's properties; handlers
                    // get no copy of the file list.
                    m_DownOrUpgradeProgressChangedEventHandler(toolCode, maxValue, curValue, curTaskValue, curProgressInfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新工具[" + toolCode + "]下载修复进度时出现异常", ex);
            }
        }
        #endregion
    }
}
