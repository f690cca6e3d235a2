/*
 * Handles the tool's open, close and initialization hooks. On close it asks for confirmation
 * unless the application is exiting, then stops the current view if that view implements IStop. On
 * initialization it builds a connection string for the tool's local database file, upgrades the
 * database, starts the base-data update and initializes both shared data holders. Next it runs
 * several one-time steps, each guarded by a user-config flag. Last, it reads version numbers from
 * the update XML and, for current versions up to 4.32, copies templates, printer mappings,
 * logistics numbers, reports and images into the common order tool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.IView;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using IInvoiceTemService = Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        private IToolService _service;
        private readonly IInvoiceTemService _invoiceTemService;
        /// <summary>
        /// This service comes from the common library and receives the migrated data. The
        /// _shipTempervice field below reads the same kinds of data from this tool's own database.
        /// </summary>
        private readonly Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private readonly IPrintSetService _printSetService;
        private IService.IShipTemplateService _shipTempervice;

        private readonly IToolService _toolService;

        public static int templateMaxId;
        public static int templateLableMaxId;

        public ToolPresenter(IToolService service, IInvoiceTemService invoiceTemService, Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService, IPrintSetService printSetService, IService.IShipTemplateService shipTempervice, IToolService toolService)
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
        /// 当前工具关闭
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Closing is allowed by default. The flag becomes true only when the user declines the
            // confirmation prompt.
            cancelClose = false;
            UserControl toolCurrentView = toolView.GetCurrentDisplayView() as UserControl;
            // If there is no current view, or the view is not a UserControl, the tool closes with
            // no prompt and nothing is stopped.
            if (toolCurrentView == null)
            {
                return;
            }
            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            message = message + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            // When the whole application is exiting, no prompt is shown and the view is stopped
            // without asking.
            if (!beforeAppExit)
            {
                DialogResult result = XtraMessageBox.Show(message, "关闭提示", MessageBoxButtons.OKCancel,
                                                          MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            // A view that does not implement IStop gets no stop call.
            IStop stop = null;
            if (toolCurrentView is IStop)
            {
                stop = toolCurrentView as IStop;
            }
            if (stop != null)
            {
                stop.Stop();
            }
        }

        ///<summary>
        ///工具打开后应该初始化基础数据；配置本次使用时需要更新的基础数据列表
        ///</summary>
        ///<param name="needUpdateBaseDataTypeList"></param>
        /// <param name="toolView"></param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // This path is based on the folder of the executing assembly (see
            // CurrentDomainDirectory), not on AppConfig.CurrentDomainDirectory, which the report
            // and update paths use.
            String path = CurrentDomainDirectory + "DB\\nsdata.sdf";
            #region 获取数据库Connstring
            Encoding encoding = Encoding.UTF8;
            string pwd="";
            // The password is decoded from Base64 as UTF-8 and placed beside fixed 2048 size
            // limits. The same string goes to the schema upgrade and to CommonData.Initial, so
            // both open the same database.
            String str = string.Format(@"Temp File Max Size = 2048;
                                    Data source={0};Password = {1};Max Database Size = 2048; Max Buffer Size = 2048",
                                      path, encoding.GetString(Convert.FromBase64String(pwd)));

            #endregion
            // The schema upgrade runs before anything else here reads the database.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code,str , UpdateDbSql.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.SzSoftShop);//更新淘宝平台上的店铺信息
            _service.StartUpdateBaseData();

            Common.CommonData.Initial(toolView, str);

            const string tool_code = "ORDERCOMMON";
            // Two separate data holders are initialized: this tool's holder gets the connection
            // string, and the common library's holder gets its own tool code.
            Jalrero.OrderCommon.Common.CommonData.Initial(tool_code);
            #region AutoUpdate

            // Each block below follows the same pattern. It reads a boolean flag from user config
            // (default "false"), runs the step if the flag is unset, then stores "true". If a step
            // throws, its flag stays unset and the exception leaves OnInitialTool, so later steps
            // are skipped and the step runs again on a later initialization.
            bool b1 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "false"));
            if (!b1)
            {
                _toolService.InsertBaseData10033();
                ToolServer.ConfigData.SetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "true");
            }

            bool b = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "false"));
            if (!b)
            {
                _service.updateBaseDate10032();
                ToolServer.ConfigData.SetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "true");
            }

            bool b2 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "false"));
            if (!b2)
            {
                _service.updateBaseDate10031();
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "true");
            }

            bool b3 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "orderPrintPrice", "false"));
            if (!b3)
            {
                _toolService.InsertBaseData();
                ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "orderPrintPrice", "true");
            }
            
            // Versions become integers by removing the dots. For example, "4.32.00" becomes 43200
            // and the "0.0" fallback becomes 0.
            int lastVersion=DataConvert.ToInt(LastVersion.Replace(".", ""));
            int currentVersion=DataConvert.ToInt(CurVersion.Replace(".", ""));

            // A missing update file, a missing lastVer node or a read error leaves lastVersion at
            // 0, which skips all the version-specific work below.
            if (lastVersion<=0)
            {
                return;
            }
            //4.32及以下版本的需特殊处理
            if (currentVersion<=43200)
            {
                // The "43200" flag marks a successful template migration. While it is unset, the
                // migration is tried again on each initialization.
                bool b4 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "43200", "false"));
                if (!b4)
                {
                    try
                    {
                        UpgradeInvoiceAndShipTemplate();
                        // Both flags are set only after the whole migration, including its report
                        // copy, finishes without throwing. On failure the exception is only logged
                        // and neither flag is set.
                        ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "43200", "true");
                        //如果无异常。将打印报表复制一下
                        ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("版本号："+CurVersion+"升级失败，"+ex);
                        
                    }
                }
                else
                {
                    // This branch is reached only after the migration flag is set. The migration
                    // already sets CopyReport43200, so this copy runs only when that second flag
                    // is still unset.
                    bool copyReport = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "CopyReport43200", "false"));
                    if (!copyReport)
                    {
                        #region 同步打印文件到子工具
                        CopyReport();
                        ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                        #endregion
                    }
                }
            }

            #endregion
        }
        ///<summary>
        ///升级快递模板和发票模板
        ///</summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            // Reads invoice templates, ship templates with their labels, printer-to-template
            // mappings and logistics numbers from this tool's database. It pushes each non-empty
            // set into the common services and skips null or empty sets. It ends with the report
            // copy, so an exception at any step stops everything after it.
            IList<Sys_invoiceTmp> sysInvoices = _shipTempervice.GetInvoiceTmp();
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> lables = _shipTempervice.GetShipTemplate();

            if (sysInvoices != null&&sysInvoices.Count>0)
            {
                _invoiceTemService.SynchSysInvoiceTmp(sysInvoices,Common.CommonData.ToolCode);
            }
            if (lables != null && lables.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(lables);
            }

            IList<Bill_printerToTemplate> billPrinters = _shipTempervice.GetAllPrinterToTmp();
            if (billPrinters != null&&billPrinters.Count>0)
            {
                _shipTemplateService.SynchPrinterToTemplate(billPrinters);
            }
            IList<Bill_logisticsNo> logisticsNos = _shipTempervice.GetAllBillLogisticsNo();
            if (logisticsNos != null && logisticsNos.Count > 0)
            {
                _shipTemplateService.SynchBillLogisticsNo(logisticsNos);
            }
            //同步报表
            CopyReport();
            
        }
        ///<summary>
        ///复制报表
        ///</summary>
        private void CopyReport()
        {
            // Copies every file from the print tool's Report folder into the common tool's Report
            // folder. An existing target file is deleted first because File.Copy without overwrite
            // throws when the target exists. Directory.GetFiles throws if the source folder is
            // missing.
            String param0 = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\Report";
            String param1 = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report";
            String[] allFile = Directory.GetFiles(param0);
            foreach (String file in allFile)
            {
                // The name is cut after the last backslash, so "...\Report\x.dat" gives "x.dat".
                // file2 rebuilds the same source path from that name.
                String fileName = file.Substring(file.LastIndexOf("\\") + 1);
                string file1 = param1 + "\\" + fileName;
                if (File.Exists(file1))
                {
                    File.Delete(file1);
                }
                string file2 = param0 + "\\" + fileName;
                string file3 = param1 + "\\" + fileName;
                File.Copy(file2, file3);
            }
            //图片
            {
                // The template image folder gets the same delete-then-copy treatment.
                String param2 = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\TemplatePhoto";
                String param3 = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\TemplatePhoto";
                String[] allFile1 = Directory.GetFiles(param2);
                foreach (String file in allFile1)
                {
                    String fileName = file.Substring(file.LastIndexOf("\\") + 1);
                    string file1 = param3 + "\\" + fileName;
                    if (File.Exists(file1))
                    {
                        File.Delete(file1);
                    }
                    string file2 = param2 + "\\" + fileName;
                    string file3 = param3 + "\\" + fileName;
                    File.Copy(file2, file3);
                }
            }
        }
        ///<summary>
        ///上一个版本的版本号
        ///</summary>
        private String LastVersion
        {
            // Reads the lastVer node from updateConfig.xml in the configured update folder, adding
            // a trailing backslash to the folder path if it is missing. A missing file, a missing
            // node or any exception gives "0.0".
            get
            {
                String result = "0.0";
                try
                {
                    String updatePath = AppConfig.CurrentDomainDirectory +
                                        AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");

                    if (!updatePath.EndsWith("\\"))
                    {
                        updatePath += "\\";
                    }
                    String fileName = updatePath + "updateConfig.xml";
                    if (!File.Exists(fileName))
                    {
                        return result;
                    }
                    var util = new XmlConfigUtil(fileName);
                    var lastVer = util.GetSeletedNode("lastVer");
                    if (lastVer != null)
                    {
                        result = lastVer.InnerText;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取上一版本号失败," + ex);
                    return result;
                }
            }
        }
        ///<summary>
        ///当前编译版本
        ///</summary>
        private String CurVersion
        {
            // Uses the same lookup as LastVersion but reads the curVer node, with the same "0.0"
            // fallback.
            get 
            {
                String result = "0.0";
                try
                {
                    String updatePath = AppConfig.CurrentDomainDirectory +
                                        AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatePath.EndsWith("\\"))
                    {
                        updatePath += "\\";
                    }
                    String fileName = updatePath + "updateConfig.xml";
                    if (!File.Exists(fileName))
                    {
                        return result;
                    }
                    var util = new XmlConfigUtil(fileName);
                    var lastVer = util.GetSeletedNode("curVer");
                    if (lastVer != null)
                    {
                        result = lastVer.InnerText;
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取当前版本号失败," + ex);
                    return result;
                }
            }

        }

        /// <summary>
        /// Resolves the start-order-print presenter and starts it each time the tool opens.
        /// </summary>
        public void OnOpenTool()
        {
            IStartOrderPrintPresenter presenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            presenter.Start();
        }



        #endregion

        private String CurrentDomainDirectory
        {
            get
            {
                // The folder of the executing assembly's first module, always ending in a
                // backslash. It is used only to build the database path.
                String directory =
                    Path.GetDirectoryName(
                        System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!directory.EndsWith("\\"))
                    directory += "\\";
                return directory;
            }
        }
    }
}
