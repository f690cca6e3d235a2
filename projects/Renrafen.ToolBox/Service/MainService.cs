/*
 * Backs the main window: reads version fields from an update XML file, forwards message, tool and
 * usage queries to the main DAO, and builds a map of shop order deadlines. The usage count is sent
 * on a background thread so the caller does not wait on the DAO.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Renrafen.ToolBox.Service
{
    class MainService : IMainService, IServiceBase
    {
        private IMainDao _mainDao = null;
        public MainService(IMainDao mainDao)
        {
            _mainDao = mainDao;
        }

        /// <summary>
        /// 从升级配置文件获取主程序当前内部版本号
        /// </summary>
        /// <returns></returns>
        private string GetToolBoxCode(out string curVersion, out string lastVersion)
        {
            // Each call opens the XML at UpdateConfigFile and reads curVer, lastVer and proCode
            // from it.
            XmlConfigUtil xmlConfig = new XmlConfigUtil(UpdateConfigFile);

            curVersion = xmlConfig.GetXmlConfig("curVer");
            lastVersion = xmlConfig.GetXmlConfig("lastVer");

            return xmlConfig.GetXmlConfig("proCode");
        }
        private string UpdateConfigFile
        {
            get
            {
                // The path is the application directory, then the configured update folder, then a
                // fixed file name. A backslash is added before the file name, so the configured
                // folder needs none.
                return AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath") + "\\updateConfig.xml";
            }
        }
        #region IMainService 成员

        /// <summary>
        /// 获取新消息数量
        /// </summary>
        /// <returns></returns>
        public int GetNotReadMsgCount()
        {
            return _mainDao.GetNotReadMsgCount();
        }

        /// <summary>
        /// 获取当前易掌柜主窗体版本（升级文件中的版本号）
        /// </summary>
        /// <returns></returns>
        public string GetMainVer(out string ver)
        {
            string curVersion = "";
            string lastVersion = "";
            GetToolBoxCode(out curVersion, out lastVersion);


            // ver receives the full version even when the return value is shortened below.
            ver = curVersion;
            if (string.IsNullOrEmpty(curVersion))
            {
                return "";
            }

            int pos = curVersion.LastIndexOf('.');
            if (pos <= 0)
            {
                return curVersion;
            }

            return curVersion.Substring(0, pos);
        }

        /// <summary>
        /// 判断是否正版用户
        /// </summary>
        /// <returns></returns>
        public bool UseToolEver()
        {
            return _mainDao.UseToolEver();
        }

        /// <summary>
        /// 根据工具编号获取工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public Tool_productsInfo GetToolByCode(string toolCode)
        {
            return _mainDao.GetToolByCode(toolCode);
        }
        /// <summary>
        /// 根据工具编号获取相关工具
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public IList<Tool_rel> GetRelToolsByCode(string toolCode)
        {
            return _mainDao.GetRelToolsByCode(toolCode);
        }

        /// <summary>
        /// 上传软件使用次数
        /// </summary>
        /// <param name="toolCode"></param>
        public void UpdateUseNumer(string toolCode)
        {
            // The tool code is passed as the thread's start argument.
            Thread thread = new Thread(UpdateUseNumerWithOtherThread);
            thread.IsBackground = true;
            thread.Start(toolCode);
        }

        /// <summary>
        /// 获取所有店铺的到期时间
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, DateTime> GetShopDeadLines()
        {
            // Only shops with system id 1 are included.
            var shops = ShopData.GetShopsBySys(new int[] { 1 });
            var result = new Dictionary<string, DateTime>();
            if (shops != null)
            {
                bool logNoDeadline = false;
                for (int i = 0; i < shops.Count; i++)
                {
                    // If any shop has a deadline at or before the early cutoff, the whole result
                    // is empty rather than partial.
                    if (shops[i].OrderDeadLine <= new DateTime(2000, 1, 1))
                    {
                        logNoDeadline = true;
                        break;
                    }
                }
                if (logNoDeadline)
                {
                    return result;
                }
                for (int i = 0; i < shops.Count; i++)
                {
                    var user = shops[i].Username;
                    var deadLine = shops[i].OrderDeadLine;
                    // Deadlines between the two cutoffs are replaced by the current time, and
                    // later ones are kept. A repeated username overwrites its earlier entry.
                    if (deadLine < new DateTime(2010, 1, 1))
                    {
                        deadLine = DateTime.Now;
                    }
                    result[user] = deadLine;
                }
            }

            return result;
        }

        #endregion

        private void UpdateUseNumerWithOtherThread(object parm)
        {
            try
            {
                // A non-string or empty argument ends the thread without calling the DAO.
                string toolCode = parm as string;

                if (string.IsNullOrEmpty(toolCode))
                {
                    return;
                }
                _mainDao.UpdateUseNumer(toolCode);
            }
            catch (Exception ex)
            {
                // DAO errors are logged and not rethrown, since nothing waits on this thread.
                Log.WriteLog(ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
    }
}
