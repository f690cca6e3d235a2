/*
 * Sets up the order-print tool when it loads. It chooses between the .sdf database
 * (DbTypeEnum.ACCESS) and a password-protected SQLite .db file, and records that choice in user
 * config and SysHelper.DbType. It then upgrades the schema and runs a series of one-time data
 * steps, each guarded by its own user-config flag. The connection string built at the start is
 * handed to the database upgrader and to CommonData.Initial, so those calls depend on the file
 * selection that precedes them. When an update config records a previous version and the current
 * version is at most 43200, legacy templates, printer links and logistics numbers are synced into
 * the shared order-common services, and report files are copied into the common tool folder.
 * OnCloseTool asks for confirmation (unless the application is exiting) and stops the current
 * view; OnOpenTool starts the order-print presenter.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.Common;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using System.IO;
using jalrero.KSOrderPrint.IView;
using System.Collections;
using DevExpress.XtraEditors;
using System.Reflection;

namespace jalrero.KSOrderPrint.Presenter
{
    public class ToolPresenter : jalrero.KSOrderPrint.IPresenter.IToolPresenter, IPresenterBase
    {
        /// <summary>
        /// Base64 text that is decoded as UTF-8 at each use to become the password placed in every
        /// database connection string below.
        /// </summary>
        private const string _Password = "RELpFVAIA7pJRaJ=";
        private jalrero.KSOrderPrint.IService.IToolService _service;
        private Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService _invoiceTemService;
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        private jalrero.KSOrderPrint.IService.IShipTemplateService _shipTempervice;
        /// <summary>
        /// A second IToolService reference; in OnInitialTool only InsertBaseData10033 and
        /// InsertBaseData go through it, while every other service call uses _service.
        /// </summary>
        private jalrero.KSOrderPrint.IService.IToolService _toolService;
        /// <summary>
        /// Invoices and ship templates are read from this tool's own database through
        /// shipTempervice and written into the shared order-common services through
        /// invoiceTemService and shipTemplateService.
        /// </summary>
        public ToolPresenter(jalrero.KSOrderPrint.IService.IToolService service, Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService invoiceTemService, Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService,
            IPrintSetService printSetService, jalrero.KSOrderPrint.IService.IShipTemplateService shipTempervice, jalrero.KSOrderPrint.IService.IToolService toolService)
        {
            this._service = service;
            this._invoiceTemService = invoiceTemService;
            this._shipTemplateService = shipTemplateService;
            this._printSetService = printSetService;
            this._shipTempervice = shipTempervice;
            this._toolService = toolService;
        }
        /// <summary>
        /// 加载工具时执行的操作
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需要更新基础数据的类型列表</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            // strConstring stays empty when no database file is found, and that empty string is
            // still passed to the upgrader and to CommonData.Initial further down.
            string FileDir = string.Empty;
            string strConstring = string.Empty;
            FileDir = this.CurrentDomainDirectory + "DB\\nsdata.sdf";
            // The isNew flag is stored as "true" once the SQLite file has been selected, so later
            // loads skip probing the .sdf file and go straight to nsdata.db.
            if (Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("KSOrderPrint", "UseNewDb", "isNew", "")))
            {
                SysHelper.DbType = DbTypeEnum.SQLite;
                FileDir = this.CurrentDomainDirectory + "DB/nsdata.db";
                if (File.Exists(FileDir))
                {
                    strConstring = "Data Source=" + FileDir + ";Version=3;Password=" + Encoding.UTF8.GetString(Convert.FromBase64String(_Password)) + ";Pooling=true;FailIfMissing=false";
                    // If CheckTable fails with the password, the file is opened with no password
                    // and ChangePassword applies the same password, so the string built above
                    // works afterwards; any exception from this step is swallowed.
                    if (!_service.CheckTable(strConstring))
                    {
                        try
                        {
                            SQLiteConnection conn = new SQLiteConnection("Data Source=" + FileDir + ";Pooling=true;FailIfMissing=false");
                            string newPassword = Encoding.UTF8.GetString(Convert.FromBase64String(_Password));
                            conn.Open();
                            conn.ChangePassword(newPassword); // 修改密码 
                            conn.Close();
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
            else
            {
                if (File.Exists(FileDir))
                {
                    strConstring = "Temp File Max Size = 2048;Data source=" + FileDir + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String(_Password)) + ";Max Database Size = 2048; Max Buffer Size = 2048";

                    // CheckBillOrder decides whether the .sdf file is still usable; when it is not
                    // and nsdata.db exists, the tool switches to SQLite and persists isNew=true.
                    // If nsdata.db is also missing, the .sdf string is kept and DbType is left
                    // unchanged.
                    if (!_service.CheckBillOrder(strConstring))
                    {
                        FileDir = this.CurrentDomainDirectory + "DB/nsdata.db";
                        if (File.Exists(FileDir))
                        {
                            strConstring = "Data Source=" + FileDir + ";Version=3;Password=" + Encoding.UTF8.GetString(Convert.FromBase64String(_Password)) + ";Pooling=true;FailIfMissing=false";

                            ToolServer.ConfigData.SetUserConfig("KSOrderPrint", "UseNewDb", "isNew", "true");
                            SysHelper.DbType = DbTypeEnum.SQLite;
                        }
                    }
                    else
                    {
                        // A usable .sdf file pins the tool to ACCESS and persists isNew=false, so
                        // the same probe runs again on the next load.
                        ToolServer.ConfigData.SetUserConfig("KSOrderPrint", "UseNewDb", "isNew", "false");
                        SysHelper.DbType = DbTypeEnum.ACCESS;
                    }
                }
                else
                {
                    // No .sdf file: fall back to nsdata.db if it exists; otherwise the connection
                    // string stays empty.
                    FileDir = this.CurrentDomainDirectory + "DB/nsdata.db";
                    if (File.Exists(FileDir))
                    {
                        strConstring = "Data Source=" + FileDir + ";Version=3;Password=" + Encoding.UTF8.GetString(Convert.FromBase64String(_Password)) + ";Pooling=true;FailIfMissing=false";

                        ToolServer.ConfigData.SetUserConfig("KSOrderPrint", "UseNewDb", "isNew", "true");
                        SysHelper.DbType = DbTypeEnum.SQLite;
                    }
                }
            }
            // Schema upgrade runs with the selected connection string before any of the service
            // calls that follow.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, strConstring, UpdateDbSql.GetUpdateSql());
            // Only AreaData is requested as base data that needs updating.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
            _service.StartUpdateBaseData();
            jalrero.KSOrderPrint.Common.CommonData.Initial(toolView, strConstring);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            _service.CreateDistrictScreening();
            _service.InsertBillOrderColumn();
            _service.InsertColumnPrintCount();
            _service.InsertPrintCount();
            _service.InsertOrderFiled();
            _service.UpdateSqlofbill_order_index();
            _service.InsertTableColumn();
            _service.CreateTableIndex();
            // One-time steps: each flag is read with a default of "false", the step runs, and only
            // then is the flag set to "true". If the step throws, the flag stays unset and the
            // step runs again on the next load.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("KSOrderPrint", "bill_column", "logisticsNoCountAdd", "false")))
            {
                _service.UpdateSqlofLogisticsNoCount();
                ToolServer.ConfigData.SetUserConfig("KSOrderPrint", "bill_column", "logisticsNoCountAdd", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "false")))
            {
                _toolService.InsertBaseData10033();
                ToolServer.ConfigData.SetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "false")))
            {
                _service.updateBaseDate10032();
                ToolServer.ConfigData.SetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "true");
            }
            
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "false")))
            {
                _service.updateBaseDate10031();
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "orderPrintPrice", "false")))
            {
                this._toolService.InsertBaseData();
                ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "orderPrintPrice", "true");
            }
            // Versions are compared as integers after the dots are removed, e.g. "4.3.200" becomes
            // 43200. The default "0.0" becomes 0, so sLastVersion > 0 only when updateConfig.xml
            // exists and has a lastVer node.
            int sLastVersion = DataConvert.ToInt(LastVersion.Replace(".", ""));
            int sCurVersion = DataConvert.ToInt(CurVersion.Replace(".", ""));
            if (sLastVersion > 0)
            {
                // The "43200" flag marks that the full sync has run and "CopyReport43200" marks
                // that the report copy has run. When only the first is set, the else-branch
                // repeats just the file copy.
                if (sCurVersion <= 43200)
                {
                    if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "43200", "false")))
                    {
                        // A failed sync is logged and neither flag is set, so the whole sync is
                        // retried on the next load.
                        try
                        {
                            this.UpgradeInvoiceAndShipTemplate();
                            ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "43200", "true");
                            ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("版本号：" + CurVersion + "升级失败，" + ex);
                        }
                    }
                    else if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "CopyReport43200", "false")))
                    {
                        CopyReport();
                        ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                }
            }
        }
        public static int templateMaxId = 0;
        public static int templateLableMaxId = 0;
        /// <summary>
        /// Reads invoice templates, ship templates with their labels, printer-to-template links and
        /// logistics numbers from this tool's database and pushes each into the order-common
        /// services. Any collection that is null or empty is skipped. Report files are copied last,
        /// so a sync exception also prevents the copy.
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            IList<Sys_invoiceTmp> listInvoice = _shipTempervice.GetInvoiceTmp();
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dictShipTemplate = _shipTempervice.GetShipTemplate();
            if (listInvoice != null && listInvoice.Count > 0)
            {
                // Invoice templates are tagged with this tool's code so the shared service can
                // tell which tool they came from.
                _invoiceTemService.SynchSysInvoiceTmp(listInvoice, jalrero.KSOrderPrint.Common.CommonData.ToolCode);
            }
            if (dictShipTemplate != null && dictShipTemplate.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(dictShipTemplate);

            }

            IList<Bill_printerToTemplate> listPrinter = _shipTempervice.GetAllPrinterToTmp();
            if (listPrinter != null && listPrinter.Count > 0)
            {
                _shipTemplateService.SynchPrinterToTemplate(listPrinter);
            }

            IList<Bill_logisticsNo> listLog = _shipTempervice.GetAllBillLogisticsNo();
            if (listLog != null && listLog.Count > 0)
            {
                _shipTemplateService.SynchBillLogisticsNo(listLog);
            }
            CopyReport();
        }
        /// <summary>
        /// Copies every file from ORDERPRINT\Report and ORDERPRINT\TemplatePhoto into the matching
        /// ORDERCOMMON folders. An existing target is deleted first because File.Copy without
        /// overwrite throws if the destination exists. Both source and target folders must already
        /// exist, or Directory.GetFiles or File.Copy throws.
        /// </summary>
        private void CopyReport()
        {
            string sShipTemplatePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\Report";
            string sShipCommonTemplatePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report";

            foreach (string oldPath in Directory.GetFiles(sShipTemplatePath))
            {
                // Keeps only the text after the last backslash; for example "...\Report\abc" gives
                // "abc", which is then joined to the common folder path.
                string fileName = oldPath.Substring(oldPath.LastIndexOf("\\") + 1);
                string newPath = sShipCommonTemplatePath + "\\" + fileName;
                if (File.Exists(newPath))
                {
                    File.Delete(newPath);
                }
                string oldPath1 = sShipTemplatePath + "\\" + fileName;
                string newPath1 = sShipCommonTemplatePath + "\\" + fileName;
                File.Copy(oldPath1, newPath1);
            }

            string sReportTemplatePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\TemplatePhoto";
            string sReportCommonTemplatePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\TemplatePhoto";

            foreach (string oldPath in Directory.GetFiles(sReportTemplatePath))
            {
                string fileName = oldPath.Substring(oldPath.LastIndexOf("\\") + 1);
                string newPath = sReportCommonTemplatePath + "\\" + fileName;
                if (File.Exists(newPath))
                {
                    File.Delete(newPath);
                }
                string oldPath1 = sReportTemplatePath + "\\" + fileName;
                string newPath1 = sReportCommonTemplatePath + "\\" + fileName;
                File.Copy(oldPath1, newPath1);
            }
        }
        /// <summary>
        /// Reads the lastVer node of updateConfig.xml in the configured UpdatePath under the
        /// application directory. It returns "0.0" when the file or node is missing, and also on
        /// any error, which is logged.
        /// </summary>
        private string LastVersion
        {
            get
            {
                string sLastVersion = "0.0";
                try
                {
                    string sUpdateFilePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig",
                        "Basic", "UpdatePath");
                    // Guarantees a trailing backslash so the file name can be appended directly.
                    if (!sUpdateFilePath.EndsWith("\\"))
                    {
                        sUpdateFilePath += "\\";
                    }
                    string sConfigFilePath = sUpdateFilePath + "updateConfig.xml";
                    if (!File.Exists(sConfigFilePath))
                    {
                        return sLastVersion;
                    }
                    XmlConfigUtil objConfig = new XmlConfigUtil(sConfigFilePath);
                    System.Xml.XmlNode objVerNode = objConfig.GetSeletedNode("lastVer");
                    if (objVerNode != null)
                    {
                        sLastVersion = objVerNode.InnerText;
                    }

                    return sLastVersion;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取上一版本号失败," + ex);
                    return sLastVersion;
                }
            }
        }
        /// <summary>
        /// Same lookup as LastVersion, but reads the curVer node; it also falls back to "0.0" on a
        /// missing file, a missing node or an error.
        /// </summary>
        private string CurVersion
        {
            get
            {
                string sCurVersion = "0.0";
                try
                {
                    string sUpdateFilePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig",
                        "Basic", "UpdatePath");
                    if (!sUpdateFilePath.EndsWith("\\"))
                    {
                        sUpdateFilePath += "\\";
                    }
                    string sConfigFilePath = sUpdateFilePath + "updateConfig.xml";
                    if (!File.Exists(sConfigFilePath))
                    {
                        return sCurVersion;
                    }
                    XmlConfigUtil objConfig = new XmlConfigUtil(sConfigFilePath);
                    System.Xml.XmlNode objVerNode = objConfig.GetSeletedNode("curVer");
                    if (objVerNode != null)
                    {
                        sCurVersion = objVerNode.InnerText;
                    }
                    return sCurVersion;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取当前版本号失败," + ex);
                    return sCurVersion;
                }
            }
        }
        #region IToolPresenter 成员

        /// <summary>
        /// cancelClose defaults to false. With no displayed view, the tool closes without a prompt
        /// and without stopping anything. During application exit the prompt is skipped; if the
        /// user cancels the prompt, closing is cancelled and the view is not stopped.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            cancelClose = false;

            UserControl currentView = toolView.GetCurrentDisplayView();
            if (currentView == null)
            {
                return;
            }
            string strQuestion = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            strQuestion += Environment.NewLine;
            strQuestion += "关闭工具后，当前工作进度将会被自动保存";
            if (!beforeAppExit)
            {
                if (XtraMessageBox.Show(strQuestion, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                    != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            // Only views that implement IStop are told to stop before the tool closes.
            IStop iView=null;
            if(currentView is IStop)
            {
                iView =currentView as IStop;
            }
            if(iView!=null)
            {
                iView.Stop();
            }
        }

        /// <summary>
        /// 双击工具时执行的操作
        /// </summary>
        public void OnOpenTool()
        {
            // The start presenter is resolved through ObjectGetter on every open, not cached in a
            // field.
            IStartOrderPrintPresenter startOrderPrintPresenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();

            startOrderPrintPresenter.Start();
        }
        #endregion
        /// <summary>
        /// Directory of the executing assembly's first module, always ending in a backslash.
        /// Database paths use this, whereas version and report paths use
        /// AppConfig.CurrentDomainDirectory.
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                string strDirectory = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!strDirectory.EndsWith("\\"))
                {
                    strDirectory += "\\";
                }
                return strDirectory;

            }
        }

    }
}
