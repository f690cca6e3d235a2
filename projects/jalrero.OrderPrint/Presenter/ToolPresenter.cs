/*
 * Handles this tool's lifecycle hooks: it sets up local data when the tool loads, opens the order
 * list, and confirms and stops the current view on close. Initialisation upgrades the local
 * database schema and initialises shared data. It then runs a long sequence of service calls, many
 * guarded by per-user config flags so they run once and are then marked done. When the update
 * config records a previous version, it also moves invoice and ship templates, printer mappings
 * and logistics numbers to the common order module, and copies report and template image files
 * there. An index update runs on a background thread started during initialisation.
 */
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IView;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.UtilityForm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.IService;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;

namespace jalrero.OrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        /// <summary>
        /// Runs the every-start schema and data steps in OnInitialTool; the second IToolService
        /// reference, _toolService, handles the flag-guarded base data inserts and the background
        /// index update.
        /// </summary>
        private IToolService _service;
        private Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService _invoiceTemService;
        /// <summary>
        /// Destination side of the template upgrade: receives the ship templates, printer mappings
        /// and logistics numbers read from _shipTempervice.
        /// </summary>
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        /// <summary>
        /// Source side of the template upgrade: reads this tool's own invoice templates, ship
        /// templates with labels, printer mappings and logistics numbers.
        /// </summary>
        private jalrero.OrderPrint.IService.IShipTemplateService _shipTempervice;
        private IToolService _toolService;
        public static int templateMaxId;
        public static int templateLableMaxId;
        public ToolPresenter(IToolService service, Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService invoiceTemService, Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService, IPrintSetService printSetService, jalrero.OrderPrint.IService.IShipTemplateService shipTempervice, IToolService toolService)
        {
            _service = service;
            _invoiceTemService = invoiceTemService;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
            _shipTempervice = shipTempervice;
            _toolService = toolService;
        }

        #region IToolPresenter 成员
        //关闭工具前事件
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Set before any early return, so a missing view or a confirmed close lets the close
            // go ahead; only a declined prompt sets it to true.
            cancelClose = false;
            //获取当前控件
            UserControl curView = toolView.GetCurrentDisplayView();
            // With nothing displayed there is no work to save or stop, so the tool closes without
            // asking.
            if (curView == null)
            {
                return;
            }

            string msg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            msg = msg + System.Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            // When the whole application is exiting, no prompt is shown and the view is stopped
            // directly; otherwise any answer but OK cancels the close and skips Stop.
            if (!beforeAppExit && DevExpress.XtraEditors.XtraMessageBox.Show(msg, "关闭提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelClose = true;
                return;
            }

            //通过控件关闭后相关操作
            IStop stopView = null;
            // Only views implementing IStop get a chance to save their progress before closing;
            // other views close with no further action.
            if (curView is IStop)
            {
                stopView = curView as IStop;
            }

            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        //工具初始化事件
        //初始化本地配置数据
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // Uses this class's own CurrentDomainDirectory, taken from the executing assembly's
            // location, not the AppConfig.CurrentDomainDirectory used by CopyReport and the
            // version properties.
            string sdfPath = CurrentDomainDirectory + "DB\\nsdata.sdf";
            // Connection string for the local .sdf database file with its size limits; the same
            // string goes to both the schema upgrade and
            // jalrero.OrderPrint.Common.CommonData.Initial, so both work on one file.
            string connStr = @"Temp File Max Size = 4000;
                                    Data source=" + sdfPath + ";Password = " + Encoding.UTF8.GetString(System.Convert.FromBase64String("")) + ";Max Database Size = 4000; Max Buffer Size = 4000";

            //初始化数据表结构
            UpgradeToolDb.UpgardeToolDb(toolView.Code, connStr, UpdateDbSql.GetUpdateSql());

            //需要自动更新的项目
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only user count data is requested from the base data update for this tool.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.UserCount);

            //初始化数据
            jalrero.OrderPrint.Common.CommonData.Initial(toolView, connStr);

            // The common order module is initialised under the code ORDERCOMMON, the same name as
            // the folder CopyReport writes reports and template images into.
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            // These steps run on every start in this fixed order, after the schema upgrade and
            // both data initialisations; none is guarded by a flag, and an exception from any of
            // them stops the rest of OnInitialTool.
            _service.CreateSkuShortName();
            _service.InsertColumnWeight();
            _service.CreateRemoteArea();
            _service.CreateDistrictScreening();
            _service.InsertBillOrderColumn();
            _service.AddOrUpdateTableStructure();
            _service.InsertSFFiled();
            _service.UpdateTwodimensioncodeLength();
            _service.InsertTimingPromiseFiled();
            _service.InsertTimingPromiseShowFiled();

            //表数据更新
            _service.StartUpdateBaseData();

            _service.InsertReceiverName();
            _service.InsertOrderFiled();
            _service.InsertPrintNo();
            _service.InsertColumnPrintCount();
            _service.InsertPrintCount();
            _service.CreateDeliveryMapping();
            // One-time step pattern: the flag is read with a default of false, the step runs, and
            // only then is the flag set to true; if the step throws, the flag stays false and the
            // step runs again on the next start.
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("TaobaoOrderPrint", "UserConfig", "DeleteDelivery", "false")))
            {
                _service.deleteDefaultDelivery();
                ConfigData.SetUserConfig("TaobaoOrderPrint", "UserConfig", "DeleteDelivery", "true");
            }
            _service.InsertThreePlFiled();
            _service.InsertThreePlShowFiled();
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("TaobaoOrderPrint", "UserConfig", "DeleteUserConfig", "false")))
            {
                _service.DeleteUserConfigBySection();
                ConfigData.SetUserConfig("TaobaoOrderPrint", "UserConfig", "DeleteUserConfig", "true");
            }
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "logisticsNoCountAdd", "false")))
            {
                _service.UpdateSqlofLogisticsNoCount();
                ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "logisticsNoCountAdd", "true");
            }
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "updateBaseDate10089", "false")))
            {
                _service.updateBaseDate10089();
                ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "updateBaseDate10089", "true");
            }
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo", "false")))
            {
                _service.InsertPrintNo();
                ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo", "true");
            }
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "updateBaseDate10087", "false")))
            {
                _service.updateBaseDate10086();
                ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "updateBaseDate10087", "true");
            }
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "updateBaseDate10032", "false")))
            {
                _service.updateBaseDate10032();
                ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "updateBaseDate10032", "true");
            }
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "updateBaseDateInvoiceName", "false")))
            {
                _service.updateBaseDateInvoiceName();
                ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "updateBaseDateInvoiceName", "true");
            }
            // This flag and updateBaseDate10033 below are stored under OrderPrint rather than
            // TaobaoOrderPrint, so they are separate entries from the flags above.
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "false")))
            {
                _service.updateBaseDate10031();
                ConfigData.SetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "true");
            }


            // These two one-time inserts go through _toolService instead of _service.
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("Upgrade", "Version", "orderPrintPrice", "false")))
            {
                _toolService.InsertBaseData();
                ConfigData.SetUserConfig("Upgrade", "Version", "orderPrintPrice", "true");
            } 

            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("OrderPrint", "Version", "updateBaseDate10033", "false")))
            {
                _toolService.InsertBaseData10033();

                ConfigData.SetUserConfig("OrderPrint", "Version", "updateBaseDate10033", "true");
            }

            //新建索引
            CreatIndex();

            //有版本升级时执行代码
            int lastVersion = DataConvert.ToInt(LastVersion.Replace(".", ""));
            int curVersion = DataConvert.ToInt(CurVersion.Replace(".", ""));
            // Without a recorded previous version (no update config, no lastVer node, or a read
            // error), the upgrade steps below are skipped on this start; the index thread has
            // already been started by then.
            if (lastVersion <= 0)
            {
                return;
            }
            if (curVersion <= 43200)
            {
                // First pass: the full template move is tried, and both flags are set together
                // because UpgradeInvoiceAndShipTemplate has already copied the reports.
                if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("Upgrade", "Version", "43200", "false")))
                {
                    try
                    {
                        UpgradeInvoiceAndShipTemplate();
                        ConfigData.SetUserConfig("Upgrade", "Version", "43200", "true");
                        ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                    catch (Exception ex)
                    {
                        // A failed upgrade is only logged; neither flag is set, so the full
                        // upgrade is tried again on the next start, and OnInitialTool still
                        // finishes normally.
                        Log.WriteLog("版本号："+CurVersion+ "升级失败，" + ex);
                    }
                }
                else
                {
                    // Runs only when the 43200 flag is set without CopyReport43200, so only the
                    // report and image copy is redone; unlike the first pass this call has no try,
                    // so its exceptions leave OnInitialTool.
                    if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("Upgrade", "Version", "CopyReport43200", "false")))
                    {
                        CopyReport();
                        ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                }
                
            }
        }

        /// <summary>
        /// Moves this tool's own template data to the common order services. Each list is read from
        /// _shipTempervice and passed on only when it is non-null and non-empty, then report and
        /// image files are copied. An exception stops the remaining steps, including the copy, and
        /// reaches the caller's catch.
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            IList<Sys_invoiceTmp> invoiceTmpList = _shipTempervice.GetInvoiceTmp();
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> shipTemplateList = _shipTempervice.GetShipTemplate();
            if (invoiceTmpList != null && invoiceTmpList.Count > 0)
            {
                // Only invoice templates are passed this tool's code when synchronised; the ship
                // template, printer and logistics number calls take the lists alone.
                _invoiceTemService.SynchSysInvoiceTmp(invoiceTmpList, jalrero.OrderPrint.Common.CommonData.ToolCode);
            }
            if (shipTemplateList != null && shipTemplateList.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(shipTemplateList);
            }
            IList<Bill_printerToTemplate> printerToTemplateList = _shipTempervice.GetAllPrinterToTmp();
            if (printerToTemplateList != null && printerToTemplateList.Count > 0)
            {
                _shipTemplateService.SynchPrinterToTemplate(printerToTemplateList);
            }
            IList<Bill_logisticsNo> logisticsNoList = _shipTempervice.GetAllBillLogisticsNo();
            if (logisticsNoList != null && logisticsNoList.Count > 0)
            {
                _shipTemplateService.SynchBillLogisticsNo(logisticsNoList);
            }
            CopyReport();
        }
        /// <summary>
        /// 复制report文件
        /// </summary>
        private void CopyReport()
        {
            //复制report
            string sourcePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\Report";
            // Only top-level files are copied, so subfolders of Report are left behind;
            // Directory.GetFiles throws if the source folder does not exist, and File.Copy throws
            // if the target folder is missing.
            string targetPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report";
            string[] files = System.IO.Directory.GetFiles(sourcePath);
            foreach (string f in files)
            {
                string f1 = Path.GetFileName(f);
                string tofile = targetPath + "\\" + f1;

                // File.Copy without an overwrite flag throws when the target exists, so an
                // existing file with the same name is deleted first and the source version
                // replaces it.
                if (File.Exists(tofile))
                {
                    File.Delete(tofile);
                }
                // sourceFile rebuilds the same path as f from the folder and file name, and
                // targetFile equals tofile.
                string sourceFile = sourcePath + "\\" + f1;
                string targetFile = targetPath + "\\" + f1;
                File.Copy(sourceFile, targetFile);
            }
            //复制图片
            string sourceImg = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\TemplatePhoto";
            // Template images are copied with the same delete-then-copy rule as the reports.
            string targetImg = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\TemplatePhoto";
            string[] imgFiles = System.IO.Directory.GetFiles(sourceImg);
            foreach (string f in imgFiles)
            {
                string f1 = Path.GetFileName(f);
                string tofile = targetImg + "\\" + f1;

                if (File.Exists(tofile))
                {
                    File.Delete(tofile);
                }
                string sourceFile = sourceImg + "\\" + f1;
                string targetFile = targetImg + "\\" + f1;
                File.Copy(sourceFile, targetFile);
            }
        }

        /// <summary>
        /// Reads the lastVer node from updateConfig.xml in the configured update folder, re-reading
        /// the file on every access; it returns "0.0" if the file or node is missing or anything
        /// throws, which OnInitialTool treats as having no previous version.
        /// </summary>
        private string LastVersion
        {
            get
            {
                string versionNumber = "0.0";
                try
                {
                    //获取配置更新目录
                    string updatePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (updatePath.EndsWith("\\") == false)
                    {
                        updatePath = updatePath + @"\";
                    }
                    string updateConfigFile = updatePath + "updateConfig.xml";
                    if (!File.Exists(updateConfigFile))
                    {
                        return versionNumber;
                    }
                    XmlConfigUtil xmlConfigUtil = new XmlConfigUtil(updateConfigFile);
                    XmlNode curVerNode = xmlConfigUtil.GetSeletedNode("lastVer");
                    if (curVerNode != null)
                    {
                        versionNumber = curVerNode.InnerText;
                    }
                    return versionNumber;

                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取上一版本号失败," + ex);
                    return versionNumber;
                }
            }
        }

        /// <summary>
        /// Same lookup as LastVersion but for the curVer node, with the same "0.0" fallback and the
        /// same logging on failure.
        /// </summary>
        private string CurVersion
        {
            get
            {
                string versionNumber = "0.0";
                try
                {
                    //获取配置更新目录
                    string updatePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (updatePath.EndsWith("\\") == false)
                    {
                        updatePath = updatePath + @"\";
                    }
                    string updateConfigFile = updatePath + "updateConfig.xml";
                    if (!File.Exists(updateConfigFile))
                    {
                        return versionNumber;
                    }
                    XmlConfigUtil xmlConfigUtil = new XmlConfigUtil(updateConfigFile);
                    XmlNode curVerNode = xmlConfigUtil.GetSeletedNode("curVer");
                    if (curVerNode != null)
                    {
                        versionNumber = curVerNode.InnerText;
                    }
                    return versionNumber;

                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取当前版本号失败," + ex);
                    return versionNumber;
                }
            }
        }

        //工具打开事件
        public void OnOpenTool()
        {
            //打开多开单据列表
           
            ObjectGetter.GetPresenter<IStartOrderPrintPresenter>().Start(); 
        }

        private void CreatIndex()
        {
            // The index update runs on its own thread, so OnInitialTool continues with the version
            // upgrade and returns without waiting for it.
            Thread getIndex = new Thread(new ThreadStart(StartCreatIndex));
            // A background thread does not keep the process alive when the application exits.
            getIndex.IsBackground = true;
            getIndex.Start();
        }
        private void StartCreatIndex()
        {
            // Runs on the worker thread, possibly while the upgrade steps in OnInitialTool are
            // still running.
            _toolService.UpdateSqlofbill_order_index();
            Thread.CurrentThread.Abort();
        }
        #endregion


        #region 读取程序运行路径
        /// <summary>
        /// 程序运行路径
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Directory of the first module of the executing assembly, with a trailing
                // backslash added if missing; for example, a module at C:\App\x.dll gives C:\App\.
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (path.EndsWith("\\") == false)
                {
                    path = path + @"\";
                }
                return path;

            }
        }
        #endregion
    }
}
