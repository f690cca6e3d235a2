/*
 * Handles the tool's close, initialise and open hooks. On close it asks for confirmation unless
 * the application is exiting, then stops the current view if that view implements IStop. On
 * initialise it builds the local database connection string, upgrades the database, initialises
 * both common-data classes and runs a series of one-time updates, each gated by a user-config
 * flag. When the version numbers read from updateConfig.xml allow it, initialise then migrates
 * templates to the common services and copies report and template photo files. On open it starts
 * the order print presenter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IView;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using jalrero.OrderSaleCount.View;
using System.Xml;

namespace jalrero.OrderSaleCount.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        private IToolService                        _service;
        private IInvoiceTemService                  _invoiceTemService;
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private IPrintSetService                    _printSetService;
        private jalrero.OrderSaleCount.IService.IShipTemplateService _shipTempervice;
        private IToolService                        _toolService;
        public static int templateMaxId;
        public static int templateLableMaxId;

        public ToolPresenter(IToolService service, IInvoiceTemService invoiceTemService,
            Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService,
            IPrintSetService printSetService, jalrero.OrderSaleCount.IService.IShipTemplateService shipTempervice, IToolService toolService)
        {
            _service = service;
            _invoiceTemService = invoiceTemService;
            _shipTemplateService = shipTemplateService;

            _printSetService = printSetService;
            _shipTempervice = shipTempervice;
            _toolService = toolService;
        }

        /// <summary>
        /// cancelClose starts as false, so the tool closes unless the user cancels the prompt.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl ctlView = toolView.GetCurrentDisplayView();
            // When no view is displayed, the tool closes without a prompt and nothing is stopped.
            if (ctlView == null)
            {
                return;
            }

            string conent = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            conent += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            // On application exit the prompt is skipped and the view is always stopped.
            if (!beforeAppExit)
            {
                DialogResult result = XtraMessageBox.Show(conent, "关闭提示", MessageBoxButtons.OKCancel,
                                                     MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            IStop iStop = null;
            if (ctlView is IStop)
            {
                iStop = ctlView as IStop;
            }
            // A view that does not implement IStop closes without a stop call.
            if (iStop != null)
            {
                iStop.Stop();
            }
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            string dbFile = CurrentDomainDirectory + "DB\\nsdata.sdf";
            // The connection string points at the database file above, with 2048 for the temp
            // file, database and buffer size limits. The string is used first to upgrade the
            // database, which must happen before the common data and the one-time updates below
            // work on it.
            string sDbConn = "Temp File Max Size = 2048" + @";
                                    Data source=" + dbFile + @";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 2048; Max Buffer Size = 2048";

            //更新业务数据库
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, sDbConn, UpdateDbSql.GetUpdateSql());


            // Only the shipper base data type is reported back for updating.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Shipper);
            _service.StartUpdateBaseData();//更新基础库
            //初始化公共类
            jalrero.OrderSaleCount.Common.CommonData.Initial(toolView, sDbConn);
            string priceToolCode = "ORDERCOMMON";

            Jalrero.OrderCommon.Common.CommonData.Initial(priceToolCode);

            // Each block below follows one pattern: read a flag that defaults to "false", run the
            // update, then set the flag to "true". The flag is written only after the update
            // returns. An update that throws leaves its flag false, ends OnInitialTool at that
            // point, and is retried on the next start.
            bool isupdateBaseDate10033 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "false"));
            if (!isupdateBaseDate10033)
            {
                _toolService.InsertBaseData10033();

                ToolServer.ConfigData.SetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "true");

            }


            bool isupdate10034 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderStattics", "update", "update10034", "false"));
            if (!isupdate10034)
            {
                _toolService.UpdateBillOrderAndBillOrderProduct10034();

                ToolServer.ConfigData.SetUserConfig("OrderStattics", "update", "update10034", "true");

            }

            bool isupdate10035 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderStattics", "update", "update10035", "false"));
            if (!isupdate10035)
            {
                _toolService.UpdateBillGridColumn10035();

                ToolServer.ConfigData.SetUserConfig("OrderStattics", "update", "update10035", "true");

            }

            bool isupdate10036 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderStattics", "update", "update10036", "false"));
            if (!isupdate10036)
            {
                _toolService.UpdateBillGridColumn10036();

                ToolServer.ConfigData.SetUserConfig("OrderStattics", "update", "update10036", "true");

            }

            bool isupdateBaseDate10032 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "false"));
            if (!isupdateBaseDate10032)
            {
                _service.updateBaseDate10032();

                ToolServer.ConfigData.SetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "true");

            }


            bool isShow = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "false"));
            if (!isShow)
            {
                _service.updateBaseDate10031();

                ToolServer.ConfigData.SetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "true");
            }

            bool isupdateBaseDate = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "orderPrintPrice", "false"));
            if (!isupdateBaseDate)
            {
                _toolService.InsertBaseData();

                ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "orderPrintPrice", "true");

            }
            // Dots are removed before conversion, so "1.2.3" becomes 123 and the default "0.0"
            // becomes 0.
            int lastVer = DataConvert.ToInt(LastVersion.Replace(".", ""));
            int curVer = DataConvert.ToInt(CurVersion.Replace(".", ""));
            // A missing updateConfig.xml or a missing lastVer node yields "0.0", which is 0, so
            // the version-based migration is skipped.
            if (lastVer <= 0)
            {
                return;
            }
            // Only a current version whose dot-free number is 43200 or less takes part in this
            // migration.
            if (curVer <= 43200)
            {
                // The 43200 flag covers the template migration. CopyReport43200 is set together
                // with it because UpgradeInvoiceAndShipTemplate already copies the files.
                bool isUpdate = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "43200", "false"));
                if (!isUpdate)
                {
                    try
                    {
                        UpgradeInvoiceAndShipTemplate();
                        ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "43200", "true");
                        ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged and both flags stay false, so the whole migration is
                        // tried again on the next start.
                        Log.WriteLog("版本号：" + CurVersion + "升级失败，" + ex);
                    }
                }
                else
                {
                    // Reached when the migration is done but the copy flag is still false. In that
                    // case only the files are copied.
                    bool isUpdate3200 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "CopyReport43200", "false"));
                    if (!isUpdate3200)
                    {
                        CopyReport();
                        ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                }
            }
        }

        /// <summary>
        /// Reads invoice templates, ship templates with their labels, printer-to-template links and
        /// logistics numbers from this tool's service. Each non-empty set is synced into the common
        /// services, in that order, and a null or empty set is skipped. The method ends by copying
        /// the report files.
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> listInvoice = _shipTempervice.GetInvoiceTmp();
            IDictionary<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate, IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable>> dictionary =
                _shipTempervice.GetShipTemplate();
            if (listInvoice != null && listInvoice.Count > 0)
            {
                _invoiceTemService.SynchSysInvoiceTmp(listInvoice, jalrero.OrderSaleCount.Common.CommonData.ToolCode);
            }
            if (dictionary != null && dictionary.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(dictionary);
            }
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> oldPrinter2Templates = _shipTempervice.GetAllPrinterToTmp();
            if (oldPrinter2Templates != null && oldPrinter2Templates.Count > 0)
            {
                _shipTemplateService.SynchPrinterToTemplate(oldPrinter2Templates);
            }
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_logisticsNo> billLogisticsNos = _shipTempervice.GetAllBillLogisticsNo();
            if (billLogisticsNos != null && billLogisticsNos.Count > 0)
            {
                _shipTemplateService.SynchBillLogisticsNo(billLogisticsNos);
            }
            CopyReport();
        }

        private void CopyReport()
        {
            // Copies every top-level file from the Report and TemplatePhoto folders under
            // ORDERPRINT into the same-named folders under ORDERCOMMON. Directory.GetFiles throws
            // if a source folder is missing, and File.Copy throws if a target folder is missing.
            string OrderPrintReport = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\Report";
            string OrderCommonReport = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report";
            string[] Reports = System.IO.Directory.GetFiles(OrderPrintReport);
            foreach (string report in Reports)
            {
                // Takes the text after the last backslash, so "...\Report\a.repx" gives "a.repx".
                string reportName = report.Substring(report.LastIndexOf("\\") + 1);
                string desreport = OrderCommonReport + "\\" + reportName;
                // File.Copy without overwrite throws when the target already exists, so an
                // existing copy is deleted first.
                if (System.IO.File.Exists(desreport))
                {
                    System.IO.File.Delete(desreport);
                }
                string sreport = OrderPrintReport + "\\" + reportName;
                string desreport1 = OrderCommonReport + "\\" + reportName;
                System.IO.File.Copy(sreport, desreport1);
            }

            string OrderPrintTemplatePhoto = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\TemplatePhoto";
            string OrderCommonTemplatePhoto = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\TemplatePhoto";
            string[] TemplatePhotos = System.IO.Directory.GetFiles(OrderPrintTemplatePhoto);
            // Uses the same delete-then-copy replacement as the report loop.
            foreach (string tp in TemplatePhotos)
            {
                string tpName = tp.Substring(tp.LastIndexOf("\\") + 1);
                string desreport = OrderCommonTemplatePhoto + "\\" + tpName;
                if (System.IO.File.Exists(desreport))
                {
                    System.IO.File.Delete(desreport);
                }
                string sreport = OrderPrintTemplatePhoto + "\\" + tpName;
                string desreport1 = OrderCommonTemplatePhoto + "\\" + tpName;
                System.IO.File.Copy(sreport, desreport1);
            }
        }


        /// <summary>
        /// 获取上个版本号
        /// </summary>
        private string LastVersion
        {
            get
            {
                // A missing file, a missing lastVer node or any exception all return "0.0".
                string lastVersion = "0.0";
                try
                {
                    // A trailing backslash is added if absent, so updateConfig.xml can be appended
                    // directly.
                    string updateFilePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic",
                                                                                                    "UpdatePath");
                    if (!updateFilePath.EndsWith("\\"))
                    {
                        updateFilePath += "\\";
                    }

                    string updateXml = updateFilePath + "updateConfig.xml";
                    if (!System.IO.File.Exists(updateXml))
                    {
                        return lastVersion;
                    }
                    XmlConfigUtil configUtil = new XmlConfigUtil(updateXml);
                    XmlNode versionNode = configUtil.GetSeletedNode("lastVer");
                    if (versionNode != null)
                    {
                        lastVersion = versionNode.InnerText;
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
            // Reads the curVer node from the same updateConfig.xml as LastVersion, with the same
            // "0.0" fallback. The file is read again on each access, and OnInitialTool reads this
            // property more than once.
            get
            {
                //当前版本
                string curVersion = "0.0";
                try
                {
                    string updateFilePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic",
                                                                                                    "UpdatePath");
                    if (!updateFilePath.EndsWith("\\"))
                    {
                        updateFilePath += "\\";
                    }

                    string updateXml = updateFilePath + "updateConfig.xml";
                    if (!System.IO.File.Exists(updateXml))
                    {
                        return curVersion;
                    }
                    XmlConfigUtil configUtil = new XmlConfigUtil(updateXml);
                    XmlNode versionNode = configUtil.GetSeletedNode("curVer");
                    if (versionNode != null)
                    {
                        curVersion = versionNode.InnerText;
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

        public void OnOpenTool()
        {
            // Resolves the presenter again on each open and starts it.
            IStartOrderPrintPresenter presenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            presenter.Start();
        }

        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the first module of the executing assembly, so the path follows this
                // assembly's file location. A trailing backslash is ensured so file names can be
                // appended directly.
                string curDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!curDir.EndsWith("\\"))
                {
                    curDir += "\\";
                }
                return curDir;
            }
        }
    }
}
