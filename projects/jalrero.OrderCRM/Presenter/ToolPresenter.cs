/*
 * Handles the order CRM tool's open, initialise and close hooks within the host tool framework.
 * OnInitialTool builds a connection string for either MySQL or a local .sdf file, upgrades the
 * tool database and starts base data updates. It also initialises the shared common data, then
 * runs a series of one-time SQL updates, each guarded by a flag in user configuration. OnCloseTool
 * asks for confirmation unless the application is exiting and stops the current view when it
 * supports IStop. Private helpers also copy report files between tool folders and read version
 * numbers from an update configuration XML file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.View;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IView;
using Renrafen.ToolBox.Tool;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.Common;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using System.Reflection;

namespace jalrero.OrderCRM.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        private IToolService _service;
        private IInvoiceTemService _invoiceTemService;
        private IShipTemplateService _shipTemplateService;
        private IToolService _toolService;
        public static int templateMaxId;
        public static int templateLableMaxId;
        public ToolPresenter(IToolService service, IInvoiceTemService invoiceTemService, IShipTemplateService shipTemplateService, IToolService toolService)
        {
            _service = service;
            _invoiceTemService = invoiceTemService;
            _shipTemplateService = shipTemplateService;
            this._toolService = toolService;
        }

        #region IToolPresenter 成员

        /// <summary>
        /// cancelClose starts false, so every early return lets the close go ahead. With no current
        /// display view, no prompt is shown and nothing is stopped.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl curView = toolView.GetCurrentDisplayView();
            if (curView == null)
                return;
            string mes = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            mes += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            // When the whole application is exiting the prompt is skipped; otherwise any answer
            // but OK sets cancelClose and returns before the view is stopped.
            if (!beforeAppExit)
            {
                DialogResult result = XtraMessageBox.Show(mes, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            // Only views implementing IStop get a Stop call; other views close without one.
            IStop baseView = null;
            if (curView is IStop)
                baseView = curView as IStop;
            if (baseView != null)
            {
                baseView.Stop();
            }
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            string sqlConnStr = string.Empty;
            if (AppConfig.DbType == DbTypeEnum.MySql)
            {
                // Only Server and Port come from the MySqlConn section of AppConfig; the database
                // name and user are fixed in the string.
                sqlConnStr = "Server=" + AppConfig.GetConfig("AppConfig", "MySqlConn", "Server") + ";";
                sqlConnStr += "Port=" + AppConfig.GetConfig("AppConfig", "MySqlConn", "Port") + ";";
                sqlConnStr += "Database=customernsdata;";
                sqlConnStr += "UserId=root;";
                sqlConnStr += "Password=" + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";";
            }
            else
            {
                // The non-MySQL branch points at DB\nsdata.sdf under the executing assembly's
                // directory, with size limits of 2048 set in the connection string.
                string dbPath = CurrentDomainDirectory + @"DB\nsdata.sdf";
                sqlConnStr = @"Temp File Max Size = 2048;
                                    Data source=" + dbPath + ";"
                                    + @"Password = " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("")) +
                                    @";Max Database Size = 2048; Max Buffer Size = 2048";
            }

            // The upgrade SQL is selected by the numeric value of AppConfig.DbType, the same
            // setting that chose the connection string above.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, sqlConnStr, UpdateDbSql.GetUpdateSql((int)AppConfig.DbType));
            // AreaData is the only base data type reported back as needing an update.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
            _service.StartUpdateBaseData();
            // CommonData is initialised with the same connection string; the order common data is
            // initialised separately under the tool code ORDERCOMMON.
            CommonData.Initial(toolView, sqlConnStr);
            string orderCommonToolCode = "ORDERCOMMON";
            Jalrero.OrderCommon.Common.CommonData.Initial(orderCommonToolCode);
           
            //增加客服消息，sql写死,只允许执行一次
            bool updateSqlIsExec1001 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderCRM", "CRM", "UpdateSql1001", "false"));
            if (updateSqlIsExec1001 == false)
            {
                _service.UpdateSql1001();
                ToolServer.ConfigData.SetUserConfig("OrderCRM", "CRM", "UpdateSql1001", "true");
            }
            //现物信息设置功能，设置单独的门店，只允许执行一次
            bool updateSqlIsExec1002 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderCRM", "CRM", "UpdateSql1002", "false"));
            if (updateSqlIsExec1002 == false)
            {
                _service.UpdateSql1002();
                ToolServer.ConfigData.SetUserConfig("OrderCRM", "CRM", "UpdateSql1002", "true");
            }
            //订单打印模板
            bool updateSqlIsExec1003 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderCRM", "CRM", "UpdateSql1003", "false"));
            if (updateSqlIsExec1003 == false)
            {
                // From here on, flag and method numbers differ: flag 1003 runs UpdateSql11003,
                // 1005 runs UpdateSql11004, 1006 runs UpdateSql11005 and 1007 runs UpdateSql11006.
                // There is no 1004 flag in this sequence.
                _service.UpdateSql11003();
                ToolServer.ConfigData.SetUserConfig("OrderCRM", "CRM", "UpdateSql1003", "true");
            }
            //订单打印模板______添加过滤字段
            bool updateSqlIsExec1005 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderCRM", "CRM", "UpdateSql1005", "false"));
            if (updateSqlIsExec1005 == false)
            {
                _service.UpdateSql11004();
                ToolServer.ConfigData.SetUserConfig("OrderCRM", "CRM", "UpdateSql1005", "true");
            }
            //打印权限模块
            bool updateSqlIsExec1006 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderCRM", "CRM", "UpdateSql1006", "false"));
            if (updateSqlIsExec1006 == false)
            {
                _service.UpdateSql11005();
                ToolServer.ConfigData.SetUserConfig("OrderCRM", "CRM", "UpdateSql1006", "true");
            }
            //短信签名表新增表头发件人表尾发件人,消息分类表新增自动发送时间段、门店过滤条件,模板表新增门店过滤条件
            bool updateSqlIsExec1007 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderCRM", "CRM", "UpdateSql1007", "false"));
            if (updateSqlIsExec1007 == false)
            {
                _service.UpdateSql11006();
                ToolServer.ConfigData.SetUserConfig("OrderCRM", "CRM", "UpdateSql1007", "true");
            }
        }

        private void UpgradeInvoiceAndShipTemplate()
        {
        }
        /// <summary>
        /// Copies every file from Tool\ORDERPRINT\Report to Tool\ORDERCOMMON\Report, then does the
        /// same for TemplatePhoto. Existing targets are deleted first because File.Copy without the
        /// overwrite flag throws when the target exists, and Directory.GetFiles throws if a source
        /// folder is missing, which nothing here catches.
        /// </summary>
        private void CopyReport()
        {
            string oldReportPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERPRINT\Report";
            string newReportPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report";
            string[] reportList = Directory.GetFiles(oldReportPath);
            foreach (string s in reportList)
            {
                // The file name is the text after the last backslash; for example,
                // ...\Report\Order.repx gives Order.repx. newFile and newReportFilePath end up as
                // the same path.
                string fileName = s.Substring(s.LastIndexOf(@"\") + 1);
                string newFile = newReportPath + @"\" + fileName;
                if (File.Exists(newFile))
                {
                    File.Delete(newFile);
                }
                string oldFile = oldReportPath + @"\" + fileName;
                string newReportFilePath = newReportPath + @"\" + fileName;
                File.Copy(oldFile, newReportFilePath);
            }
            //WaybillPrint_Portrait.repx 中的照片
            {
                string oldTemplatePhotoPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERPRINT\TemplatePhoto";
                string newTemplatePhotoPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\TemplatePhoto";
                string[] templatePhotoList = Directory.GetFiles(oldTemplatePhotoPath);
                foreach (string s in templatePhotoList)
                {
                    string fileName = s.Substring(s.LastIndexOf(@"\") + 1);
                    string newTemplateFile = newTemplatePhotoPath + @"\" + fileName;
                    if (File.Exists(newTemplateFile))
                    {
                        File.Delete(newTemplateFile);
                    }
                    string oldFile = oldTemplatePhotoPath + @"\" + fileName;
                    string newTemplateFilePath = newTemplatePhotoPath + @"\" + fileName;
                    File.Copy(oldFile, newTemplateFilePath);
                }
            }
        }
        /// <summary>
        /// Reads the lastVer node of updateConfig.xml in the configured UpdatePath folder. It
        /// returns "0.0" when the file or node is missing, and null, after logging, when anything
        /// throws.
        /// </summary>
        private string LastVersion
        {
            get
            {
                string lastVer = "0.0";
                try
                {
                    string updatepath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatepath.EndsWith(@"\"))
                    {
                        updatepath += @"\";
                    }
                    string customerupdateFile = updatepath + "updateConfig.xml";
                    if (!File.Exists(customerupdateFile))
                    {
                        return lastVer;
                    }
                    XmlConfigUtil customeruUpdateConfig = new XmlConfigUtil(customerupdateFile);
                    XmlNode lastVerNode = customeruUpdateConfig.GetSeletedNode("lastVer");
                    if (lastVerNode != null)
                        lastVer = lastVerNode.InnerText;
                    return lastVer;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取上一版本号失败," + ex);
                    return null;
                }
            }
        }
        /// <summary>
        /// Same lookup as LastVersion but for the curVer node, with the same "0.0" and null
        /// results.
        /// </summary>
        private string CurVersion
        {
            get
            {
                string curVer = "0.0";
                try
                {
                    string updatepath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatepath.EndsWith(@"\"))
                    {
                        updatepath += @"\";
                    }
                    string customerupdateFile = updatepath + "updateConfig.xml";
                    if (!File.Exists(customerupdateFile))
                    {
                        return curVer;
                    }
                    XmlConfigUtil customeruUpdateConfig = new XmlConfigUtil(customerupdateFile);
                    XmlNode curVerNode = customeruUpdateConfig.GetSeletedNode("curVer");
                    if (curVerNode != null)
                        curVer = curVerNode.InnerText;
                    return curVer;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取当前版本号失败," + ex);
                    return null;
                }
            }
        }
        /// <summary>
        /// 打开工具，由工具客户端调用，注意同步加载数据的处理，可以考虑采用多线程处理，避免界面卡住。
        /// </summary>
        public void OnOpenTool()
        {
            // Opening the tool consists only of starting the order print start presenter.
            IStartOrderPrintPresenter ref_StartOrderPrintPresenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            ref_StartOrderPrintPresenter.Start();
        }
  
        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the directory of the executing assembly's first module and always ends it
                // with a backslash, so OnInitialTool can append DB\nsdata.sdf directly.
                string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!directoryName.EndsWith(@"\"))
                {
                    directoryName += @"\";
                }
                return directoryName;
            }
        }
        #endregion
    }
}
