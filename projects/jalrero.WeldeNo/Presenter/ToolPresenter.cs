/*
 * Presents the WeldeNo tool to the ToolBox host by answering its open, close and initialize
 * events. On initialize it upgrades the tool's local database and runs a series of schema and
 * base-data steps through IToolService, each guarded by a user-config flag so it runs once. When
 * the previous install's version is known and the current version is at most 43200, it moves
 * invoice templates, ship templates, printer bindings and logistics accounts through the shared
 * OrderCommon services, then copies report and image files into the ORDERCOMMON folder. On close
 * it asks for confirmation and calls Stop on the current view if that view implements IStop.
 */
namespace jalrero.WeldeNo.Presenter
{
    using jalrero.WeldeNo.Common;
    using jalrero.WeldeNo.IPresenter;
    using jalrero.WeldeNo.IService;
    using jalrero.WeldeNo.IView;
    using Jalrero.OrderCommon.Common;
    using Jalrero.OrderCommon.Common.DbEntity;
    using Jalrero.OrderCommon.DeliveryTmp.IService;
    using Jalrero.OrderCommon.LogisticsTmp.IService;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Xml;

    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        /// <summary>
        /// Both _service and _toolService are typed IToolService; OnInitialTool calls
        /// InsertBaseData10033 and InsertBaseData through _toolService and every other step through
        /// _service.
        /// </summary>
        private IToolService _service;
        public static int templateLableMaxId;
        public static int templateMaxId;
        private IInvoiceTemService _invoiceTemService;
        /// <summary>
        /// Destination for ship templates, printer bindings and logistics accounts during the 43200
        /// upgrade; _shipTempervice below is the source those records are read from.
        /// </summary>
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        private jalrero.WeldeNo.IService.IShipTemplateService _shipTempervice;
        private IToolService _toolService;

        public ToolPresenter(IToolService service, IInvoiceTemService invoiceTemService, Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService, IPrintSetService printSetService,
            jalrero.WeldeNo.IService.IShipTemplateService shipTempervice, IToolService toolService)
        {
            this._service = service;
            this._invoiceTemService = invoiceTemService;
            this._shipTemplateService = shipTemplateService;
            this._printSetService = printSetService;
            this._shipTempervice = shipTempervice;
            this._toolService = toolService;
        }

        /// <summary>
        /// cancelClose is set to true only when the user declines the prompt; with no current
        /// display view the tool closes without a prompt or a Stop call.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl currentDisplayView = toolView.GetCurrentDisplayView();
            if (currentDisplayView != null)
            {
                
                string text = "您确定要关闭工具【" + toolView.Caption + "】吗？";
                text = text + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
                // When the application itself is exiting, the prompt is skipped and the view is
                // stopped directly.
                if (!beforeAppExit && (DevExpress.XtraEditors.XtraMessageBox.Show(text, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK))
                {
                    cancelClose = true;
                }
                else
                {
                    IStop stop = null;
                    if (currentDisplayView is IStop)
                    {
                        stop = currentDisplayView as IStop;
                    }
                    if (stop != null)
                    {
                        stop.Stop();
                    }
                }
            }
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // The database file sits in the DB folder beside the executing assembly, not under
            // AppConfig.CurrentDomainDirectory, which CopyReport and the version properties use.
            string dbFile = this.CurrentDomainDirectory + @"DB\nsdata.sdf";
            string connStr = "Temp File Max Size = 2048;\r\n                                    Data source=" + dbFile + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
            // The schema upgrade runs with the same connection string that CommonData.Initial
            // receives on the next lines, and before any of the service calls below.
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connStr, UpdateDbSql.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.PlatformInfo);
            jalrero.WeldeNo.Common.CommonData.Initial(toolView, connStr);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            this._service.StartUpdateBaseData();
            this._service.InsertOrderFiled();
            this._service.InsertGridColumn();
            this._service.InsertBillOrderColumn();
            this._service.CreateTableFieldUpOn();
            this._service.InsertThirdPartyInfo2();
            this._service.InsertThirdPartyInfoToFieldUpOn();
            this._service.InsertThirdPartyInfo();
            this._service.InsertPddReceiverdistrictFiled();
            this._service.InsertColumnPddDistrictId();
            this._service.InsertDefalutDataToFieldUpOn();
            this._service.InsertColumnPrintCount();
            this._service.InsertPrintCount();
            this._service.insertPrintTime();
            this._service.InsertPddEncryptFiled();
            this._service.UpdateOrderProductColumn();
            // Each block below follows the same pattern: read a boolean flag from user config,
            // defaulting to "false", run the step, then store "true". The flag is written only
            // after the call returns, so if a step throws, the exception leaves OnInitialTool, the
            // flag stays unset and the step runs again on the next initialization.
            if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("WeldeNo", "bill_column", "logisticsNoCountAdd", "false")))
            {
                this._service.UpdateSqlofLogisticsNoCount();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("WeldeNo", "bill_column", "logisticsNoCountAdd", "true");
            }
            if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("WeldeNo", "bill_column", "updateBaseDate10020", "false")))
            {
                this._service.updateBaseDate10020();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("WeldeNo", "bill_column", "updateBaseDate10020", "true");
            }
            if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "false")))
            {
                _toolService.InsertBaseData10033();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "true");
            }
            if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "false")))
            {
                this._service.updateBaseDate10032();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "true");
            }
            if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "false")))
            {
                this._service.updateBaseDate10031();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "true");
            }
            if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "orderPrintPrice", "false")))
            {
                _toolService.InsertBaseData();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "orderPrintPrice", "true");
            }
            //---------------数据库升级开始-------------------------
            int lastVersion = DataConvert.ToInt(LastVersion.Replace(".",""));
            int curVersion = DataConvert.ToInt(CurVersion.Replace(".", ""));
            // A missing updateConfig.xml, a missing lastVer node or a read failure makes
            // LastVersion return "0.0", which becomes 0 here, so a fresh install skips the
            // template upgrade.
            if (lastVersion <= 0)  //初始安装第一次
            {
                return;
            }
            //升级43200 以下的发货模板和验货单
            if (curVersion <= 43200) //该升级需要执行多次，直到成功为止
            {
                // The 43200 flag is set only after UpgradeInvoiceAndShipTemplate succeeds; a
                // failure is logged and swallowed, so the whole upgrade is retried at each start
                // while curVersion stays at or below 43200.
                if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "43200", "false")))
                {
                    try
                    {
                        UpgradeInvoiceAndShipTemplate();
                        // CopyReport43200 is also set here because UpgradeInvoiceAndShipTemplate
                        // already ends by calling CopyReport.
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "43200", "true");
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("版本号："+CurVersion + "升级失败，" + ex);
                    }
                }
                else
                {
                    // This branch runs only once the template upgrade has succeeded, so the file
                    // copy gets its own flag and is done once. Unlike the upgrade above, it is not
                    // wrapped in a try block.
                    if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "CopyReport43200", "false")))
                    {
                        CopyReport();
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                }
            }
            //---------------数据库升级结束-------------------------
        }
        /// <summary>
        /// 升级验货单跟发货单（主要是修改存储方式跟表结构的改变）
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            //发货单模板
            IList<Sys_invoiceTmp> ilInvoice = _shipTempervice.GetInvoiceTmp();
            // The ship templates come keyed by template, each with its list of labels, and are
            // passed to SynchSysShipTemplate in that form.
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> shipTemplate = _shipTempervice.GetShipTemplate();
            // Each of the four data sets is synchronized only when its read returns a non-null,
            // non-empty collection, so empty sources are skipped rather than passed on.
            if (ilInvoice != null && ilInvoice.Count > 0)
            {
                // Invoice templates are stored against the current tool code from CommonData,
                // which OnInitialTool sets up before this upgrade can run.
                _invoiceTemService.SynchSysInvoiceTmp(ilInvoice, jalrero.WeldeNo.Common.CommonData.ToolCode);
            }
            if (shipTemplate != null && shipTemplate.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(shipTemplate);
            }

            //打印机名称绑定打印单模板
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> ilBtmp = _shipTempervice.GetAllPrinterToTmp();
            if (ilBtmp != null && ilBtmp.Count > 0)
            {
                _shipTemplateService.SynchPrinterToTemplate(ilBtmp);
            }
            //账户物流关系表
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_logisticsNo> ilbl = _shipTempervice.GetAllBillLogisticsNo();
            if (ilbl != null && ilbl.Count > 0)
            {
                _shipTemplateService.SynchBillLogisticsNo(ilbl);
            }
            //重复附件夹下的报表到订单管理
            CopyReport();
        }
        /// <summary>
        /// 拷贝报表文件到订单管理公共类目录下
        /// </summary>
        private void CopyReport()
        {
            //验货单及物流的报表
            string strInvoice = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\Report";
            // Only top-level files are copied, because Directory.GetFiles is called without a
            // search option, so subfolders of Report and TemplatePhoto are ignored.
            string sDelStr = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report";
            foreach (string fileName in System.IO.Directory.GetFiles(strInvoice))
            {
                string fn = Path.GetFileName(fileName);
                string sDel = sDelStr + "\\" + fn;
				// File.Copy without the overwrite argument throws when the destination exists, so
				// any existing file of the same name is deleted first, making repeated runs
				// replace files rather than fail.
				if (File.Exists(sDel))
				{
					File.Delete(sDel);
				}
                string sSource = strInvoice + "\\" + fn;
                string sDestination = sDelStr + "\\" + fn; ;
                File.Copy(sSource, sDestination);
            }
            //物流的图片
            string strLogsTmpImg = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\TemplatePhoto";
            string sDelStrImg = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\TemplatePhoto";
            foreach (string fileName in System.IO.Directory.GetFiles(strLogsTmpImg))
            {
                string fn = Path.GetFileName(fileName);
                string sDel = sDelStrImg + "\\" + fn;
				if (File.Exists(sDel))
				{
					File.Delete(sDel);
				}
                string sSource = strLogsTmpImg + "\\" + fn;
                string sDestination = sDelStrImg + "\\" + fn; ;
                File.Copy(sSource, sDestination);
            }
        }

        /// <summary>
        /// 获取最后的版本号
        /// </summary>
        private string LastVersion
        {
            get
            {
                // "0.0" is returned whenever the path, file or node cannot be read, and
                // OnInitialTool reads that as version 0.
                string version = "0.0";
                try
                {
                    // UpdatePath comes from AppConfig and is relative to
                    // AppConfig.CurrentDomainDirectory; a trailing backslash is added if missing
                    // before updateConfig.xml is appended.
                    string xmlPath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!xmlPath.EndsWith("\\"))
                    {
                        xmlPath += "\\";
                    }
                    xmlPath += "updateConfig.xml";
                    if (!System.IO.File.Exists(xmlPath))
                    {
                        return version;
                    }
                    Renrafen.CommonUtil.XmlConfigUtil xml = new Renrafen.CommonUtil.XmlConfigUtil(xmlPath);
                    // lastVer holds the version installed before the current one; CurVersion reads
                    // curVer from the same file.
                    XmlNode node = xml.GetSeletedNode("lastVer");
                    if (node != null)
                    {
                        version = node.InnerText;
                    }
                    return version;
                }
                catch (System.Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取上一版本号失败," + ex);
                    return version;
                }
            }
        }
        /// <summary>
        /// 获取当前的版本号
        /// </summary>
        private string CurVersion
        {
            get
            {
                string version = "0.0";
                try
                {
                    // Built the same way as in LastVersion, so both properties read the same
                    // updateConfig.xml.
                    string xmlPath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!xmlPath.EndsWith("\\"))
                    {
                        xmlPath += "\\";
                    }
                    xmlPath += "updateConfig.xml";
                    if (!System.IO.File.Exists(xmlPath))
                    {
                        return version;
                    }
                    Renrafen.CommonUtil.XmlConfigUtil xml = new Renrafen.CommonUtil.XmlConfigUtil(xmlPath);
                    XmlNode node = xml.GetSeletedNode("curVer");
                    if (node != null)
                    {
                        version = node.InnerText;
                    }
                    return version;
                }
                catch (System.Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取当前版本号失败," + ex);
                    return version;
                }
            }
        }
        public void OnOpenTool()
        {
            // The tool's work is started through an IStartOrderPrintPresenter obtained from
            // ObjectGetter each time the tool opens.
            IStartOrderPrintPresenter presenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            presenter.Start();
        }

        private string CurrentDomainDirectory
        {
            get
            {
                // The first module's full path gives the folder the assembly was loaded from. A
                // trailing backslash is added so callers can append a relative path such as
                // "DB\nsdata.sdf" directly.
                string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!directoryName.EndsWith(@"\"))
                {
                    directoryName = directoryName + @"\";
                }
                return directoryName;
            }
        }
    }
}
