/*
 * Builds error reports, uploads them through IExceptionDao and exposes a few DAO lookups.
 * SendErrorInfo either uploads directly or runs the upload through ExcuteUseProgessBar. That
 * helper is given the params-array overload of SendErrorInfoToServer, which unpacks the arguments
 * for the typed overload. The typed overload composes a time stamp, the exception details,
 * GetUserSystemInfo output and any user feedback, then passes the text to UploadErrInfo.
 * SqliteErrorInfo downloads and runs an installer next to the assembly, guarded by a static flag
 * so it is attempted once per process.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Management;
using System.Net;
using Microsoft.Win32;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.ToolBox.Service
{
    class ExceptionService : IExceptionService, IServiceBase
    {
        /// <summary>
        /// Shared by all instances and set before the install attempt, so a failed download or
        /// install is not retried while the process runs.
        /// </summary>
        static bool m_bSetupOnce = false;

        IExceptionDao _exceptionDao = null;

        public ExceptionService(IExceptionDao exceptionDao)
        {
            _exceptionDao = exceptionDao;
        }


        /// <summary>
        /// Takes the object array passed to ExcuteUseProgessBar.Excute. Fewer than two arguments
        /// are ignored, a first argument that is not an Exception becomes null, and the result is
        /// always null.
        /// </summary>
        private object SendErrorInfoToServer(params object[] parms)
        {
            if (parms != null && parms.Length >= 2)
            {
                Exception ex = parms[0] as Exception;
                string userFeedBack = DataConvert.ToString(parms[1]);

                SendErrorInfoToServer(ex, userFeedBack);
            }
            return null;
        }

        private void SendErrorInfoToServer(Exception ex,string userFeedBack)
        {
            // Nothing is sent when there is neither an exception nor feedback.
            if (ex == null && string.IsNullOrEmpty(userFeedBack))
            {
                return;
            }
            try
            {
                // The report is built from labelled sections in order: time, then exception
                // source, message and stack trace or a placeholder, then system info, and feedback
                // only when it is present.
                string strAllMsg = "[异常发生时间：]" + Environment.NewLine +
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;
                if (ex == null)
                {
                    strAllMsg += "[异常信息：]" + Environment.NewLine + "没有异常信息";
                }
                else
                {
                    strAllMsg += "[异常信息：]" + Environment.NewLine +
                        ex.Source + Environment.NewLine +
                        ex.Message + Environment.NewLine +
                        ex.StackTrace + Environment.NewLine;
                }

                strAllMsg += GetUserSystemInfo();

                if (!string.IsNullOrEmpty(userFeedBack))
                {
                    strAllMsg += "[用户反馈信息：]" + Environment.NewLine + userFeedBack;
                }

                _exceptionDao.UploadErrInfo(strAllMsg);
            }
            catch(Exception ex7)
            {
                // Failures while composing or uploading are only logged, so reporting an error
                // does not throw to the caller.
                CommonUtil.Log.WriteLog(ex7);
            }
        }

        /// <summary>
        /// 得到所有的客户端工具
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetAllClientTool()
        {
            IList<Tool_productsInfo> allProInfo = _exceptionDao.GetAllClientTool();

            Dictionary<string, string> allProInfoDic = new Dictionary<string, string>();
            if (allProInfo != null)
            {
                for (int i = 0; i < allProInfo.Count; i++)
                {
                    // Assigning through the indexer makes a repeated Code keep the last Name
                    // instead of throwing; a null list gives an empty dictionary.
                    allProInfoDic[allProInfo[i].Code] = allProInfo[i].Name;
                }
            }
            return allProInfoDic;
        }

        /// <summary>
        /// 发送错误信息
        /// </summary>
        /// <param name="ex"></param>
        public void SendErrorInfo(Exception ex, string userFeedBack)
        {
            if (ex == null && string.IsNullOrEmpty(userFeedBack))
            {
                return;
            }

            // When InvokeLabel.InvokeRequired is true the caller is off the UI thread, so the
            // upload runs directly and blocks that caller; on the UI thread it goes through the
            // progress-bar helper.
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                this.SendErrorInfoToServer(ex, userFeedBack);
                return;
            }
            else
            {
                ExcuteUseProgessBar.Excute("上传错误报告", SendErrorInfoToServer, new object[] { ex, userFeedBack });
            }
        }

        /// <summary>
        /// 获取用户最近打开的界面
        /// </summary>
        /// <returns></returns>
        public string GetLatestUseTool()
        {
            // The start page is returned when the DAO has no latest-use record.
            string defaultStartIndex = ViewEntity.SysToolEnum.Tool_StartPage.ToString();

            DbEntity.Tool_latestUse latestUse = _exceptionDao.GetLatestUseTool();

            if (latestUse == null)
            {
                return defaultStartIndex;
            }
            else
            {
                return latestUse.Toolcode;
            }
        }
        /// <summary>
        /// 如果出现Sqllite异常，下载并启动安装软件进行安装
        /// </summary>
        public void SqliteErrorInfo()
        {
            SetupAlipay();
        }

        /// <summary>
        /// 出现Sqllite异常，下载并启动安装软件进行安装
        /// </summary>
        private static void SetupAlipay()
        {
            if (m_bSetupOnce)
            {
                return;
            }
            m_bSetupOnce = true;
            try
            {
                // The installer is downloaded only when it is absent; an existing file is run as
                // is, and a download that leaves no file ends the attempt without logging.
                string fileName = CurrentDomainDirectory + "/sqlite01.exe";
                if (!File.Exists(fileName))
                {
                    WebClient webClient = new WebClient();
                    webClient.DownloadFile("https://dl.vendor.example/ezg/sqlite01.exe", fileName);
                    if (!File.Exists(fileName))
                    {
                        return;
                    }
                }
                Process process = new Process();
                process.StartInfo.FileName = fileName;
                process.Start();
                // WaitForExit blocks the calling thread until the installer closes, and success is
                // logged whenever it exits, whatever its exit code.
                process.WaitForExit();

                CommonUtil.Log.WriteLog("安装sqllitedll.exe成功！");
            }
            catch (SystemException ex)
            {
                // Catching SystemException covers WebException, IOException and the Win32Exception
                // that Process.Start can raise.
                CommonUtil.Log.WriteLog("安装sqllitedll.exe失败，" + ex);
            }
        }

        /// <summary>
        /// 获取用户系统信息
        /// </summary>
        /// <returns></returns>
        private string GetUserSystemInfo()
        {
            string errMsg = string.Empty;

            int ieVer = HtmlUtil.GetIEVersion();

            SystemInfo sysInfo = new SystemInfo();
            double availablePhisicalMemoryInGB = 0,
            availableVirtualMemoryInGB = 0,
            totalVisibleMemorySizeInGB = 0,
            totalVirtualMemorySizeInGB = 0;
            // The memory figures come back in GB through ref parameters and are rounded to two
            // decimals below, e.g. 3.14159 becomes 3.14.
            sysInfo.GetMemoryInfo(ref availablePhisicalMemoryInGB, ref totalVisibleMemorySizeInGB, ref totalVirtualMemorySizeInGB, ref availableVirtualMemoryInGB);
            string osName = sysInfo.GetOpertatingSystemName();

            int cpuClockSpeed = 0;
            int cpuNumber = 0, cpuUsage = 0;
            sysInfo.GetCpuInfo(ref cpuClockSpeed, ref cpuNumber, ref cpuUsage);

            errMsg = "[易掌柜用户系统信息：]" + Environment.NewLine +
                "操作系统：" + osName + "，" + "IE版本：" + ieVer.ToString() + "，" +
                "可用虚拟内存：" + Math.Round(availableVirtualMemoryInGB, 2).ToString() + "G，" +
                "可用物理内存：" + Math.Round(availablePhisicalMemoryInGB, 2).ToString() + "G，" +
                "物理内存总大小：" + Math.Round(totalVisibleMemorySizeInGB, 2).ToString() + "G，" +
                "CPU主频：" + cpuClockSpeed.ToString() + "，" +
                "CPU个数：" + cpuNumber.ToString() + "，" +
                "CPU占用率：" + cpuUsage.ToString() + "%" + Environment.NewLine;
            return errMsg;
        }

        /// <summary>
        /// 所有文件的绝对路径
        /// </summary>
        public static string CurrentDomainDirectory
        {
            get
            {
                // Gives the directory of the module that holds this code, with a trailing
                // backslash added when missing so that file names can be appended.
                string _domainDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!_domainDirectory.EndsWith("\\"))
                    _domainDirectory += "\\";
                return _domainDirectory;
            }
        }
    }
}
