/*
 * Installs process-wide handlers for unhandled UI-thread and non-UI exceptions. Each exception is
 * logged and then either sent through the exception service, shown in a dialog, answered by
 * repairing database schemas, or answered by starting a new instance of the application for the
 * affected tool. Start also builds the SQL Server CE connection string, taking the password from a
 * native library or, if that call fails, from a fixed fallback. Repair and restart both find the
 * tool involved by searching the error text for known tool codes; restart uses the most recently
 * used tool when none is found. If a handler fails while handling an exception, the process is
 * killed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using System.Diagnostics;
using Renrafen.ToolBox.Engine;
using System.Data.SqlServerCe;
using System.Text;
using Renrafen.ToolBox.DbEntity;
using System.Collections;
using System.Threading;
namespace Renrafen.ToolBox.Presenter
{
    class ExceptionPresenter : IExceptionPresenter
    {
        /// <summary>
        /// Native export that returns a pointer to an ANSI string. The managed side copies it with
        /// PtrToStringAnsi and does not free it.
        /// </summary>
        [DllImport("DynamicServer.dll", EntryPoint = "GetServerPwd")]

        public static extern nint GetServerPwd(char[] text);

        IExceptionService _exceptionService = null;

        IExceptionView _exceptionView = null;
        public ExceptionPresenter(IExceptionService exceptionService, IExceptionView exceptionView)
        {
            _exceptionService = exceptionService;
            _exceptionView = exceptionView;
            _exceptionView.Presenter = this;
        }


        /// <summary>
        /// Each call adds another subscription to both events, so calling it more than once would
        /// handle every exception more than once. It also sets the shared connection string that
        /// later database code reads from AppConfig.
        /// </summary>
        public void Start()
        {
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
           AppConfig.SqlServerCe_Conn = Getdata();

        }

        /// <summary>
        /// Both branches build the same connection string with size limits of 2048. If the native
        /// call throws, for example because the DLL cannot be loaded, the catch uses a fixed
        /// password decoded from Base64 as UTF-8.
        /// </summary>
        private static string Getdata()
        {
            string pwd = string.Empty;
            try
            {
                nint pwdPtr = GetServerPwd("jalrero".ToCharArray());
                pwd = Marshal.PtrToStringAnsi(pwdPtr);

                string conn = @"Temp File Max Size = 2048;
                                    Data source=" + AppConfig.SqlServerCeDataSource + ";Password = " + pwd + ";Max Database Size = 2048; Max Buffer Size = 2048";

                return conn;
            }
            catch
            {
                string se = "UExBQ0VIT0xERVI=";
                byte[] sexy = Convert.FromBase64String(se);
                return @"Temp File Max Size = 2048;
                                    Data source=" + AppConfig.SqlServerCeDataSource + ";Password = " + Encoding.UTF8.GetString(sexy) + ";Max Database Size = 2048; Max Buffer Size = 2048";
            }
        }

        /// <summary>
        /// The error is sent only when the user agreed to send it in the dialog.
        /// </summary>
        public void OnConfirm(bool sendErrMsg, Exception ex, string userFeedBack)
        {
            if (sendErrMsg)
            {
                _exceptionService.SendErrorInfo(ex, userFeedBack);
            }
        }

        /// <summary>
        /// Handles exceptions from non-UI threads without showing a general error dialog. Objects
        /// that are not exceptions are reported through ToString. Engine exceptions report their
        /// inner exception when there is one. A thread abort is ignored. A failure to load the
        /// SQLite native library prompts the user and then restarts. Out-of-memory errors, or
        /// messages containing the storage-space text, trigger a restart. Everything else is sent.
        /// The matching relies on the localized Chinese message text.
        /// </summary>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {

            try
            {
                Exception excepion = e.ExceptionObject as Exception;
                if (excepion == null)
                {
                    if (e.ExceptionObject != null)
                    {
                        Log.WriteLog("未处理非UI异常，" + e.ExceptionObject.ToString());
                        _exceptionService.SendErrorInfo(null, "未处理非UI异常，" + e.ExceptionObject.ToString());
                    }
                    else
                    {
                        Log.WriteLog("出现未知未处理非UI异常");
                    }
                }
                else
                {
                    if (excepion is BaseEngineException)
                    {
                        if (excepion.InnerException == null)
                        {
                            Log.ErrorHandler("未处理非UI自定义异常:", excepion);
                            _exceptionService.SendErrorInfo(excepion, "未处理非UI异常");
                        }
                        else
                        {
                            Log.ErrorHandler("未处理非UI自定义异常:", excepion.InnerException);
                            _exceptionService.SendErrorInfo(excepion.InnerException, "未处理非UI自定义异常");
                        }
                    }
                    else
                    {
                        // Returns quietly because thread aborts are expected when threads are
                        // stopped.
                        if (excepion is System.Threading.ThreadAbortException)
                        {
                            return;
                        }
                        else if(excepion.Message.IndexOf("无法加载 DLL“SQLite.Interop.dll")>=0)
                        {
                            if (XtraMessageBox.Show("检测到当前电脑缺少Visual c++运行环境，需要安装", "提示", MessageBoxButtons.OK) == DialogResult.OK)
                            {
                                _exceptionService.SqliteErrorInfo();
                                // The restart uses the message text to find the tool, so the new
                                // instance opens that tool or the last one used.
                                StartProcess(excepion.Message);
                            }
                        }
                        else
                        {
                            Log.ErrorHandler("未处理非UI异常:", excepion);
                            if (excepion is OutOfMemoryException)
                            {
                                StartProcess(excepion.StackTrace + excepion.Message);
                            }
                            else if (!string.IsNullOrEmpty(excepion.Message))
                            {
                                if (excepion.Message.IndexOf("存储空间不足，无法处理此命令") >= 0)
                                {
                                    StartProcess(excepion.StackTrace + excepion.Message);
                                }
                                else
                                {
                                    _exceptionService.SendErrorInfo(excepion, "未处理非UI异常");
                                }
                            }
                            else
                            {
                                _exceptionService.SendErrorInfo(excepion, "未处理非UI异常");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If handling itself fails, the process is killed. The kill sits in finally so it
                // still happens when logging throws.
                try
                {
                    Log.ErrorHandler("系统出现致命未处理的非UI异常,需要立即退出", ex);
                }
                catch { }
                finally
                {
                    Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// Handles exceptions on the UI thread. An exception is skipped when one with the same
        /// message and stack trace was already handled during this run, which keeps repeated errors
        /// from producing repeated dialogs. A null exception skips the cache and falls through to
        /// the non-engine branch, where only logging happens.
        /// </summary>
        void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                if (e.Exception != null)
                {
                    // A linear scan over every distinct exception seen so far; the list is never
                    // cleared.
                    foreach (Exception olderEx in exCacheList)
                    {
                        if (olderEx.Message == e.Exception.Message && olderEx.StackTrace == e.Exception.StackTrace)
                        {
                            return;
                        }
                    }

                    exCacheList.Add(e.Exception);
                }

                if (e.Exception is BaseEngineException)
                {
                    if (e.Exception.InnerException == null)
                    {
                        Log.ErrorHandler("未处理的UI自定义异常", e.Exception);
                    }
                    else
                    {
                        Log.ErrorHandler("未处理的UI自定义异常", e.Exception.InnerException);
                    }
                    // Engine exceptions show only their message, with no feedback dialog and no
                    // report sent.
                    XtraMessageBox.Show(e.Exception.Message);

                }
                else
                {
                    Log.ErrorHandler("未处理的UI异常", e.Exception);

                    if (e.Exception != null)
                    {
                        if (e.Exception is OutOfMemoryException)
                        {
                            XtraMessageBox.Show("程序运行时出现内存不足，将会立即重启。请在重启后，继续您未完成的工作。" + Environment.NewLine + "同时，建议关闭其他内存占用大的程序");
                            // The restart does not close this instance; it starts another one for
                            // the tool found in the stack trace or the last tool used.
                            StartProcess(e.Exception.StackTrace);
                        }
                        else if (!string.IsNullOrEmpty(e.Exception.Message))
                        {
                            if (e.Exception.Message.IndexOf("存储空间不足，无法处理此命令") >= 0 || e.Exception.Message.IndexOf("内存不足") >= 0)
                            {
                                XtraMessageBox.Show("程序运行时出现内存不足，将会立即重启。请在重启后，继续您未完成的工作。" + Environment.NewLine + "同时，建议关闭其他内存占用大的程序");
                                StartProcess(e.Exception.StackTrace+e.Exception.Message);
                            }
                            else if (DBNeedRepair(e.Exception.StackTrace+e.Exception.Message))
                            {
                                RepairDB(e.Exception.StackTrace + e.Exception.Message);
                                XtraMessageBox.Show("数据库结构不正确，系统已自动完成对数据库结构进行修复。" + Environment.NewLine + "如果现在仍然不能正常使用，建议重装对应工具或重装易掌柜");
                            }
                            else if (e.Exception.Message.IndexOf("无法加载 DLL“SQLite.Interop.dll") >= 0)
                            {
                                if (XtraMessageBox.Show("检测到当前电脑缺少Visual c++运行环境，需要安装", "提示", MessageBoxButtons.OK) == DialogResult.OK)
                                {
                                    _exceptionService.SqliteErrorInfo();
                                    StartProcess(e.Exception.Message);
                                }
                            }
                            else if (e.Exception.Message.IndexOf("系统找不到指定的文件") == -1 &&
                                e.Exception.Message.IndexOf("creating window handle", StringComparison.OrdinalIgnoreCase) == -1 &&
                                 e.Exception.Message.IndexOf("句柄", StringComparison.OrdinalIgnoreCase) == -1 &&
                                  e.Exception.Message.IndexOf("handle already exists", StringComparison.OrdinalIgnoreCase) == -1)
                            {
                                _exceptionView.ShowUseDialog(e.Exception);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Log.ErrorHandler("系统出现致命未处理的UI异常,需要立即退出", ex);
                    XtraMessageBox.Show("系统出现致命错误，需要立即退出，请联系客服予以解决", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch { }
                finally
                {
                    Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// Returns true for an invalid-column message in Chinese or English, for text that names a
        /// table or view and says it does not exist, or for text saying a column does not belong to
        /// a table. Example: "列名无效 Foo" returns true, and an empty string returns false.
        /// </summary>
        private bool DBNeedRepair(string err)
        {
            if (string.IsNullOrEmpty(err))
            {
                return false;
            }
            else
            {
                if (err.IndexOf("列名无效", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    err.IndexOf("Column name", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    (err.IndexOf("表或视图", StringComparison.OrdinalIgnoreCase) >= 0 &&
                    err.IndexOf("不存在", StringComparison.OrdinalIgnoreCase) >= 0) ||
                    (err.IndexOf("列", StringComparison.OrdinalIgnoreCase) >= 0 &&
                    err.IndexOf("不属于表", StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Repairs the tool databases first and only falls back to the toolbox database when the
        /// tool repair did not report success.
        /// </summary>
        private void RepairDB(string err)
        {
            bool suc = false;
            RepairToolDB(err, out suc);
            if (!suc)
            {
                RepairToolBoxDB();
            }
        }

        private void RepairToolBoxDB()
        {
            IUpdateDbPresenter presenter = ObjectGetter.GetPresenter<IUpdateDbPresenter>();
            presenter.RepaireDbSchema();
        }

        /// <summary>
        /// With a recognised tool code, only the dictionary entry matching that code (ignoring
        /// case) is repaired, and success is reported; if no entry matches, nothing is repaired and
        /// the result stays false. Without a code, every tool database in the dictionary is
        /// repaired, but success is reported only if the error mentions "ComModule"; otherwise the
        /// caller goes on to repair the toolbox database as well.
        /// </summary>
        private void RepairToolDB(string err, out bool reapairToolSuc)
        {
            reapairToolSuc = false;
            string toolCode = GetToolCodeFromException(err);
            Dictionary<string, string> dbSqlXmlDic = Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.GetToolSqlXmlDic();
            foreach (KeyValuePair<string, string> kvl in dbSqlXmlDic)
            {
                string connString = string.Empty;
                if (!string.IsNullOrEmpty(toolCode))
                {
                    if (string.Compare(toolCode.ToLower(), kvl.Key.ToLower()) == 0)
                    {
                        connString = Renrafen.ToolBox.Tool.ToolServer.GetDbConnString(toolCode);
                        Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.RepaireToolDbSchema(connString, kvl.Value);
                        reapairToolSuc = true;
                        break;
                    }
                }
                else
                {
                    if (err != null && err.IndexOf("ComModule", StringComparison.OrdinalIgnoreCase)>=0)
                    {
                        reapairToolSuc = true;
                    }
                    connString = Renrafen.ToolBox.Tool.ToolServer.GetDbConnString(kvl.Key);
                    Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.RepaireToolDbSchema(connString, kvl.Value);
                }
            }
        }

        /// <summary>
        /// Returns the first known tool code found anywhere in the text, ignoring case, in
        /// dictionary enumeration order. If one code is contained in another, whichever comes first
        /// in the enumeration wins.
        /// </summary>
        private string GetToolCodeFromException(string err)
        {
            if (string.IsNullOrEmpty(err))
            {
                return string.Empty;
            }
            Dictionary<string, string> tools = _exceptionService.GetAllClientTool();
            foreach (KeyValuePair<string, string> ckvl in tools)
            {
                if (err.IndexOf(ckvl.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return ckvl.Key;
                }
            }
            return string.Empty;
        }
        private void StartProcess(string errStr)
        {
            string toolCode = GetToolCodeFromException(errStr);
            if (string.IsNullOrEmpty(toolCode))
            {
                toolCode = _exceptionService.GetLatestUseTool();
            }
            RestartProcess(toolCode);
        }

        /// <summary>
        /// Starts a new instance of the same executable, passing the user name, the encrypted
        /// sequence, the tool code and "restart" as arguments separated by spaces. The current
        /// process is not ended here.
        /// </summary>
        private void RestartProcess(string toolCode)
        {
            string starup = CurrentLoginUser.UserName + " " + RijndaelCrypt.EncryptTo(CurrentLoginUser.Sequence) + " " + toolCode + " restart";
            Process proc = new Process();
            proc.StartInfo.FileName = Application.ExecutablePath;
            proc.StartInfo.Arguments = starup;
            proc.StartInfo.UseShellExecute = true;
            proc.Start();

        }

        /// <summary>
        /// Static, so the list is shared by every instance and lasts for the life of the process.
        /// </summary>
        static IList<Exception> exCacheList = new List<Exception>();
    }
}
