/*
 * Drives the tool's start-up, opening and closing. On start it upgrades the local .sdf database
 * and initialises both the order-print and the order-common shared data. It then runs a series of
 * data migrations guarded by user-config flags and starts an index update on a background thread.
 * When the last and current versions read from updateConfig.xml call for it, it syncs invoice and
 * ship templates, printer mappings and logistics numbers from the old services into the
 * order-common ones, then copies report and template-photo files across. Opening the tool starts
 * the order-print presenter. Closing it asks for confirmation and stops the current view if that
 * view implements IStop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IView;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.Provider;
using System.IO;
using Jalrero.OrderCommon.Common.Logic;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using System.Reflection;
using System.Xml;
using System.Security.Cryptography;

namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    /// 工具的主Presenter
    /// Presenter的命名空间和类名必须保持和Tool项目的BaseName属性(前面的"jalrero.")相同
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        public static int templateMaxId;
        public static int templateLableMaxId;

        public ToolPresenter(jalrero.AmazonOrderPrint.IService.IToolService service,
                             Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService invoiceTemService,
            Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService,
                             jalrero.AmazonOrderPrint.IService.IPrintSetService printSetService,
                              jalrero.AmazonOrderPrint.IService.IShipTemplateService shipTempervice,
            jalrero.AmazonOrderPrint.IService.IToolService toolService)
        {
            _service = service;
            _invoiceTemService = invoiceTemService;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
            _shipTempervice = shipTempervice;
            _toolService = toolService;
        }

        #region IToolPresenter 成员

        /// <summary>
        /// cancelClose becomes true only when the user declines the confirmation. With no current
        /// view the tool closes without asking and nothing is stopped.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            cancelClose = false;

            //如果当前打开界面是IStop接口的实例，则停止当前界面
            UserControl curUc = toolView.GetCurrentDisplayView();
            if (curUc == null)
            {
                return;
            }

            string showMsg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            showMsg += System.Environment.NewLine;
            showMsg += "关闭工具后，当前工作进度将会被自动保存";

            // When the whole application is exiting, the confirmation is skipped and the close
            // always goes ahead.
            if (!beforeAppExit)
            {
                DialogResult res = DevExpress.XtraEditors.XtraMessageBox.Show(showMsg, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                // Any button other than OK, including closing the message box, cancels the close.
                if (res != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }


            // Stop runs only after the close is confirmed, so a cancelled close leaves the current
            // view running.
            IStop stop = null;
            if (curUc is IStop)
            {
                stop = curUc as IStop;
            }
            if (stop != null)
            {
                stop.Stop();
            }

        }

        /// <summary>
        /// 工具加载的事件
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            // The database path is built on the assembly folder. For example, C:\App\ gives
            // C:\App\DB\nsdata.sdf.
            string currentdbPath = CurrentDomainDirectory + "DB\\nsdata.sdf";
            // The password part is decoded at run time from Base64 as UTF-8 text. The temp-file,
            // database and buffer size limits are each given as 2048.
            string sdfDbConnection = @"Temp File Max Size = 2048;
                                    Data source=" + currentdbPath + ";Password = " + System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("YmltaWFvKCkt")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
            // The schema upgrade runs first, before any service or CommonData.Initial is handed
            // the connection.
            UpgradeToolDb.UpgardeToolDb(toolView.Code, sdfDbConnection, UpdateDbSql.GetUpdateSql());
            // The out list is always returned holding just the Other entry.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            
            
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Other);//加载补丁更新传入参数
            
            // The base-data update is started on every start-up, unlike the flag-guarded steps
            // below.
            _service.StartUpdateBaseData();
            // Both shared-data holders are initialised: the order-print one with the tool view and
            // connection string, the order-common one by its tool code.
            jalrero.AmazonOrderPrint.Common.CommonData.Initial(toolView, sdfDbConnection);
            string toolCode = "ORDERCOMMON";
            Jalrero.OrderCommon.Common.CommonData.Initial(toolCode);
            //添加订单来源
            _service.InsertOrderFiled();
            // The blocks below share one pattern. Each reads a boolean flag from user config with
            // a default of false, runs its step if the flag is false, and then stores the flag. A
            // step that throws leaves its flag untouched and aborts the rest of the method, so it
            // is tried again on the next start.
            bool reult10052 = DataConvert.ToBoolean(ConfigData.GetUserConfig("Amazon", "bill_column", "updateBaseDate10052", "false"));
            if (!reult10052)
            {
                _service.updateBaseDate10052();
                ConfigData.SetUserConfig("Amazon", "bill_column", "updateBaseDate10052", "true");
            }
            bool isEdition = DataConvert.ToBoolean(ConfigData.GetUserConfig("Amazon", "bill_column", "logisticsNoCountAdd", "false"));
            if (!isEdition)
            {
                _service.UpdateSqlofLogisticsNoCount();
                ConfigData.SetUserConfig("Amazon", "bill_column", "logisticsNoCountAdd", "true");
            }

            bool isEdition_10032 = DataConvert.ToBoolean(ConfigData.GetUserConfig("Amazon", "bill_column", "updateBaseDate10032", "false"));
            if (!isEdition_10032)
            {
                _service.updateBaseDate10009();
                ConfigData.SetUserConfig("Amazon", "bill_column", "updateBaseDate10032", "true");
            }
            // This flag and the AmazonPrice flag below live in the Upgrade/Version section and
            // call _toolService rather than _service.
            bool isPayaccount = DataConvert.ToBoolean(ConfigData.GetUserConfig("Upgrade", "Version", "AmazonPayacounttype", "false"));
            if (!isPayaccount)
            {
                _toolService.InsertPayacounttype();
                ConfigData.SetUserConfig("Upgrade", "Version", "AmazonPayacounttype", "true");


            }
            bool isSyn10008 = DataConvert.ToBoolean(ConfigData.GetUserConfig("Amazon", "bill_column", "updateBaseDate10008", "false"));
            if (!isSyn10008)
            {
                _service.updateBaseDate10008();
                ConfigData.SetUserConfig("Amazon", "bill_column", "updateBaseDate10008", "false");
            }
            bool isPriceUpgrade = DataConvert.ToBoolean(ConfigData.GetUserConfig("Upgrade", "Version", "AmazonPrice", "false"));
            if (!isPriceUpgrade)
            {
                _toolService.InsertBaseData();
                ConfigData.SetUserConfig("Upgrade", "Version", "AmazonPrice", "true");

            }

            bool isSyn10033 = DataConvert.ToBoolean(ConfigData.GetUserConfig("Amazon", "Version", "updateBaseDate10033", "false"));
            if (!isSyn10033)
            {
                _toolService.InsertBaseData10033();
                ConfigData.SetUserConfig("Amazon", "Version", "updateBaseDate10033", "true");
            }
            // The index update is started before the version check, so it still runs when the
            // method returns early below.
            CreatIndex();
            int lastVer = DataConvert.ToInt(LastVersion.Replace(".", ""));
            int curVer = DataConvert.ToInt(CurVersion.Replace(".", ""));
            // LastVersion falls back to 0.0, which becomes 0, when updateConfig.xml or its lastVer
            // node is missing or reading fails. In those cases the template upgrade below is
            // skipped.
            if (lastVer <= 0)
            {
                return;
            }
            if (curVer <= 43200)
            {
                bool isInvoiceTem = DataConvert.ToBoolean(ConfigData.GetUserConfig("Upgrade", "Version", "43200", "false"));
                if (!isInvoiceTem)
                {
                    // A failure is logged and swallowed, leaving both flags unset so the whole
                    // upgrade runs again on the next start.
                    try
                    {
                        UpgradeInvoiceAndShipTemplate();
                        // The report-copy flag is marked done here as well, because
                        // UpgradeInvoiceAndShipTemplate ends by calling CopyReport.
                        ConfigData.SetUserConfig("Upgrade", "Version", "43200", "true");
                        //小票打印的更新，需要重新复制一次，远程会自动覆盖低版本，13133
                        ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("版本号：" + CurVersion + "升级失败，" + ex);
                    }
                }
                else
                {
                    // This branch is reached when the template upgrade is already recorded but the
                    // report copy is not. This CopyReport call is not inside a try, so an IO
                    // exception propagates out of OnInitialTool.
                    bool IsCopy = DataConvert.ToBoolean(ConfigData.GetUserConfig("Upgrade", "Version", "CopyReport43200", "false"));
                    if (!IsCopy)
                    {
                        CopyReport();
                        ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }

                }

            }
        }
        //方到方小票升级，发货模板，用户偏移量调整
        private void UpgradeInvoiceAndShipTemplate()
        {
            // Each of the four syncs below reads from the old ship-template service, writes into
            // an order-common service, and is skipped when its source is null or empty.
            IList<Sys_invoiceTmp> invoiceTmps = _shipTempervice.GetInvoiceTmp();
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> shipTemplates = _shipTempervice.GetShipTemplate();
            if (invoiceTmps != null && invoiceTmps.Count > 0)
            {
                // Invoice templates are synced under the tool code held in the order-print
                // CommonData.
                _invoiceTemService.SynchSysInvoiceTmp(invoiceTmps, jalrero.AmazonOrderPrint.Common.CommonData.ToolCode);

            }
            if (shipTemplates != null && shipTemplates.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(shipTemplates);
            }
            IList<Bill_printerToTemplate> printerTmp = _shipTempervice.GetAllPrinterToTmp();
            if (printerTmp != null && printerTmp.Count > 0)
            {
                _shipTemplateService.SynchPrinterToTemplate(printerTmp);
            }
            IList<Bill_logisticsNo> logisticsNos = _shipTempervice.GetAllBillLogisticsNo();
            if (logisticsNos != null && logisticsNos.Count > 0)
            {
                _shipTemplateService.SynchBillLogisticsNo(logisticsNos);
            }
            // Files are copied only after all syncs succeed, since an exception in any sync ends
            // the method before this call.
            CopyReport();
        }
        //订单的小票,同步
        private void CopyReport()
        {
            // Copies every top-level file from the ORDERPRINT Report and TemplatePhoto folders
            // into the matching ORDERCOMMON folders, replacing files that have the same name.
            // Subfolders are not copied. A missing source folder makes Directory.GetFiles throw,
            // and a missing target folder makes File.Copy throw.
            string amazonReporrt = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\Report";
            string commonReport = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report";

            string[] reports = Directory.GetFiles(amazonReporrt);
            foreach (string amazonfileName in reports)
            {
                //取文件名 
                string fileName = Path.GetFileName(amazonfileName);
                //获取目标文件名 
                string toReportPath = commonReport + "\\" + fileName;

                // File.Copy without the overwrite argument throws when the target exists, so any
                // existing file is deleted first.
                if (System.IO.File.Exists(toReportPath))
                {
                    System.IO.File.Delete(toReportPath);
                }
                string amazoninFileName = amazonReporrt + "\\" + fileName;
                //获取目标文件名 
                string tocommonFileName = commonReport + "\\" + fileName;

                System.IO.File.Copy(amazoninFileName, tocommonFileName);
            }
            // The same delete-then-copy pass is repeated for the template photos.
            string tempPhoto = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\TemplatePhoto";
            string commonPhoto = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\TemplatePhoto";
            string[] photos = Directory.GetFiles(tempPhoto);
            foreach (string amazonfileName in photos)
            {
                //取文件名 
                string fileName = Path.GetFileName(amazonfileName);
                //获取目标文件名 
                string toReportPath = commonPhoto + "\\" + fileName;

                if (System.IO.File.Exists(toReportPath))
                {
                    System.IO.File.Delete(toReportPath);
                }
                string amazoninFileName = tempPhoto + "\\" + fileName;
                //获取目标文件名 
                string tocommonFileName = commonPhoto + "\\" + fileName;

                System.IO.File.Copy(amazoninFileName, tocommonFileName);
            }
        }
        /// <summary>
        /// 获取上一个版本号
        /// </summary>
        private string LastVersion
        {
            // Appends the configured UpdatePath to the application folder, adds a trailing
            // backslash if it is missing, and reads the text of the lastVer node from
            // updateConfig.xml. Any exception is logged and yields the default 0.0.
            get
            {
                string lastVersion = "0.0";
                try
                {
                    string configPath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!configPath.EndsWith("\\"))
                    {

                        configPath += "\\";
                    }
                    string updatePath = configPath + "updateConfig.xml";
                    if (!System.IO.File.Exists(updatePath))
                    {
                        return lastVersion;
                    }

                    XmlConfigUtil xml = new XmlConfigUtil(updatePath);
                    XmlNode node = xml.GetSeletedNode(@"lastVer");
                    if (node != null)
                    {
                        lastVersion = node.InnerText;
                    }
                    return lastVersion;
                }
                catch (Exception ex)
                {

                    Log.WriteLog("获取上一版本号失败," + ex);
                    return lastVersion;
                }
            }
        }
        /// <summary>
        /// 获取当前版本号
        /// </summary>
        private string CurVersion
        {
            // Performs the same lookup as LastVersion for the curVer node. Its 0.0 default becomes
            // 0 in OnInitialTool, which passes the curVer <= 43200 test.
            get
            {
                string curVersion = "0.0";
                try
                {
                    string configPath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!configPath.EndsWith("\\"))
                    {

                        configPath += "\\";
                    }
                    string updatePath = configPath + "updateConfig.xml";
                    if (!System.IO.File.Exists(updatePath))
                    {
                        return curVersion;
                    }

                    XmlConfigUtil xml = new XmlConfigUtil(updatePath);
                    XmlNode node = xml.GetSeletedNode(@"curVer");
                    if (node != null)
                    {
                        curVersion = node.InnerText;
                    }
                    return curVersion;
                }
                catch (Exception ex)
                {

                    Log.WriteLog("获取当前版本号失败," + ex);
                    return curVersion;
                }
            }
        }
        /// <summary>
        /// Resolves the order-print start presenter through ObjectGetter on every open and starts
        /// it.
        /// </summary>
        public void OnOpenTool()
        {
            IStartOrderPrintPresenter startOrderPrintPresenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            startOrderPrintPresenter.Start();
        }

        /// <summary>
        /// 创建订单索引
        /// </summary>
        private void CreatIndex()
        {
            // The index update runs on a background thread, so start-up does not wait for it and
            // it does not keep the process alive at exit.
            Thread thread = new Thread(StartCreaIndex);
            thread.IsBackground = true;
            thread.Start();
        }

        private void StartCreaIndex()
        {
            // The flag is stored only after UpdateSqlofOrder returns, so a run cut short by exit
            // repeats on the next start.
            bool isexection = DataConvert.ToBoolean(ConfigData.GetUserConfig("Amazon", "Version", "updateBaseDate10034", "false"));
            if (!isexection)
            {
                _service.UpdateSqlofOrder();
                ConfigData.SetUserConfig("Amazon", "Version", "updateBaseDate10034", "true");
            }
            Thread.CurrentThread.Abort();

        }
        #endregion

        #region 私有变量

        /// <summary>
        /// _service and _toolService are two separate fields, filled from two constructor
        /// parameters of the same interface type, and both are called by the migrations.
        /// </summary>
        private jalrero.AmazonOrderPrint.IService.IToolService _service;
        private Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService _invoiceTemService;
        //发货模板
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        //打印机设置
        private jalrero.AmazonOrderPrint.IService.IPrintSetService _printSetService;
        //发货小票老dbservice
        private jalrero.AmazonOrderPrint.IService.IShipTemplateService _shipTempervice;
        private jalrero.AmazonOrderPrint.IService.IToolService _toolService;

        #endregion

        /// <summary>
        /// 获取所在位置
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Takes the folder of the executing assembly's first module and ensures a trailing
                // backslash, e.g. C:\App becomes C:\App\. CopyReport and the version properties
                // use AppConfig.CurrentDomainDirectory instead of this property.
                string exeFullPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);//获取当前程序所在路径
                if (!exeFullPath.EndsWith("\\"))
                {
                    exeFullPath += "\\";
                }
                return exeFullPath;
            }
        }
    }
}
