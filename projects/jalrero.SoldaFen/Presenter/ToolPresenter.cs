/*
 * Hooks a tool into its host framework. On initialise it upgrades the tool's local database, asks
 * for a refresh of all base data, sets up shared data for the tool and for the common store, runs
 * one-time data migrations guarded by user config flags, and starts a background thread for one
 * more. On open it starts the order print presenter. On close it asks the user to confirm and
 * stops the current view when that view supports it. Private helpers copy templates and related
 * records into the common store, copy report and image files between tool folders, and read
 * version numbers from an update config file.
 */
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using jalrero.SoldaFen.Common;
using jalrero.SoldaFen.IPresenter;
using jalrero.SoldaFen.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Renrafen.ToolBox.Packet;
using jalrero.SoldaFen.IView;
using DevExpress.XtraEditors;
using System.Xml;

namespace jalrero.SoldaFen.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        private jalrero.SoldaFen.IService.IToolService _service;
        private Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService _invoiceTemService;
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private jalrero.SoldaFen.IService.IPrintSetService _printSetService;
        /// <summary>
        /// Two services share the IShipTemplateService name from different namespaces.
        /// _shipTempervice is read from, and _shipTemplateService receives the copied data.
        /// </summary>
        private jalrero.SoldaFen.IService.IShipTemplateService _shipTempervice;


        public ToolPresenter(jalrero.SoldaFen.IService.IToolService service, Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService invoiceTemService, Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService, jalrero.SoldaFen.IService.IPrintSetService printSetService, jalrero.SoldaFen.IService.IShipTemplateService shipTempervice)
        {
            _service = service;
            _invoiceTemService = invoiceTemService;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
            _shipTempervice = shipTempervice;
        }

        /// <summary>
        /// 主框架在窗体关闭前拦截
        /// </summary>
        /// <param name="beforeAppExit">是否在应用程序退出前关闭</param>
        /// <param name="cancelClose">通过此参数，取消工具窗体关闭</param>
        /// <param name="toolView">工具界面</param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            //默认可以关闭
            cancelClose = false;
            // With no current display view there is nothing to confirm or stop, so the close goes
            // ahead silently.
            UserControl displayView = toolView.GetCurrentDisplayView();
            if (displayView == null)
            {
                return;
            }
             
            //确认是否关闭
            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            message = message + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            DialogResult dr;
            // When the application itself is exiting, the prompt is skipped and the view is
            // stopped directly. Otherwise any answer but OK cancels the close and leaves the view
            // untouched.
            if (!beforeAppExit)
            {
                dr = XtraMessageBox.Show(message, "关闭提示", MessageBoxButtons.OKCancel,
                                                      MessageBoxIcon.Question);
                if (dr != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            IStop orderProgressView = null;
            // Only views that implement IStop get a Stop call; other views close without one.
            if (displayView is IStop)
            {
                orderProgressView = displayView as IStop;
            }
            if (orderProgressView != null)
            {
                orderProgressView.Stop();
            }
        }

        /// <summary>
        /// 工具启动成功（工具排序页面关闭后）
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">更新工具的基础资料类型（枚举）</param>
        /// <param name="toolView">工具界面</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // The database path is based on the executing assembly's folder through
            // CurrentDomainDirectory, not on the process working directory.
            string strDBFileName = CurrentDomainDirectory + "DB\\nsdata.sdf";
            // The stored password is Base64 text and is decoded as UTF-8 before it goes into the
            // connection string.
            string dbPassword = Encoding.UTF8.GetString(Convert.FromBase64String(ConstValue_Packet.ToolDbKey));
            string strConnection = @"Temp File Max Size = 2048;
                                    Data source=" + strDBFileName +
                                    ";Password = " + dbPassword + ";Max Database Size = 2048; Max Buffer Size = 2048";

            //工具库
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, strConnection, UpdateDbSql.GetUpdateSql());


            //设置需要更新的基础资料
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // AllBaseData asks the host to refresh every base data type; the caller reads this
            // list from the out parameter.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AllBaseData);

            //更新基础资料
            _service.StartUpdateBaseData();

            //初始化数据
            CommonData.Initial(toolView, strConnection);

            //公共数据库
            string commonConn = "ORDERCOMMON";
            // The common store is initialised by the key ORDERCOMMON rather than by a connection
            // string, after this tool's own data.
            Jalrero.OrderCommon.Common.CommonData.Initial(commonConn);

            //更新数据库
            _service.InsertOrderFiled();

            // Each block below is a one-time migration. Its flag under SoldaFen/bill_column
            // defaults to false, the service call runs, and then the flag is set to true so later
            // starts skip it. If the call throws, the flag stays false and the step runs again on
            // the next start.
            bool tempFlag = DataConvert.ToBoolean(ConfigData.GetUserConfig("SoldaFen", "bill_column", "logisticsNoCountAdd", "false"));
            if (!tempFlag)
            {
                _service.UpdateSqlofLogisticsNoCount();
                ConfigData.SetUserConfig("SoldaFen", "bill_column", "logisticsNoCountAdd", "true");
            }

            bool isUpdateBaseDate10017 = DataConvert.ToBoolean(ConfigData.GetUserConfig("SoldaFen", "bill_column", "updateBaseDate10017", "false"));
            if (!isUpdateBaseDate10017)
            {
                _service.updateBaseDate10017();
                ConfigData.SetUserConfig("SoldaFen", "bill_column", "updateBaseDate10017", "true");
            }

            bool isUpdateBaseDate10010 = DataConvert.ToBoolean(ConfigData.GetUserConfig("SoldaFen", "bill_column", "updateBaseDate10010", "false"));
            if (!isUpdateBaseDate10010)
            {
                _service.updateBaseDate10010();
                ConfigData.SetUserConfig("SoldaFen", "bill_column", "updateBaseDate10010", "true");
            }

            bool isUpdateBaseDate10009 = DataConvert.ToBoolean(ConfigData.GetUserConfig("SoldaFen", "bill_column", "updateBaseDate10009", "false"));
            if (!isUpdateBaseDate10009)
            {
                _service.updateBaseDate10009();
                ConfigData.SetUserConfig("SoldaFen", "bill_column", "updateBaseDate10009", "true");
            }
            // The final migration runs on a background thread, so OnInitialTool returns without
            // waiting for it.
            CreatIndex();

        }
        /// <summary>
        /// Copies invoice templates, ship templates with their labels, printer-to-template links
        /// and bill logistics numbers from _shipTempervice into the common services, skipping any
        /// set that is null or empty. It then copies report and image files.
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> invoiceTmpLst = this._shipTempervice.GetInvoiceTmp();
            IDictionary<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate, IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable>> shipTempDic = this._shipTempervice.GetShipTemplate();

            if (invoiceTmpLst != null && invoiceTmpLst.Count > 0)
            {
                // Invoice templates are the only set passed along with CommonData.ToolCode.
                _invoiceTemService.SynchSysInvoiceTmp(invoiceTmpLst, CommonData.ToolCode);
            }

            if (shipTempDic != null && shipTempDic.Count > 0)
            {
                this._shipTemplateService.SynchSysShipTemplate(shipTempDic);
            }

            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> printToTmp = this._shipTempervice.GetAllPrinterToTmp();
            if(printToTmp!=null&&printToTmp.Count>0)
            {
                this._shipTemplateService.SynchPrinterToTemplate(printToTmp);
            }

            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_logisticsNo> billLogisticsNo = this._shipTempervice.GetAllBillLogisticsNo();
            if (billLogisticsNo != null && billLogisticsNo.Count > 0)
            {
                this._shipTemplateService.SynchBillLogisticsNo(billLogisticsNo);
            }
            

            CopyReport();
         

        }
        private void CopyReport()
        {
            // Files in ORDERPRINT replace same-named files in ORDERCOMMON; files found only in
            // ORDERCOMMON are left alone. Directory.GetFiles throws if a source folder is missing,
            // and target folders are not created here.
            string orderPrintReportDir = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\Report";
            string commonReportDir = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report";

            string[] files = Directory.GetFiles(orderPrintReportDir);
            foreach (string file in files)
            {
                // GetFiles returns full paths, so the text after the last backslash is the bare
                // name; for example, ...\Report\bill.frx gives bill.frx.
                string fileName = file.Substring(file.LastIndexOf("\\") + 1);
                string cmnreportfileName = commonReportDir + "\\" + fileName;
                if (File.Exists(cmnreportfileName))
                {
                    // The old copy is deleted first because File.Copy without the overwrite flag
                    // throws when the target exists.
                    File.Delete(cmnreportfileName);
                }
                string orderPrintReportfileName = orderPrintReportDir + "\\" + fileName;
                string commonReportfileName = commonReportDir + "\\" + fileName;

                File.Copy(orderPrintReportfileName, commonReportfileName);
            }
            // Template images go through the same delete-then-copy pass.
            string orderPrintTemplatePhotoDir = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\TemplatePhoto";
            string commonTemplatePhotoDir = AppConfig.CurrentDomainDirectory +"Tool\\ORDERCOMMON\\TemplatePhoto";
            string[] filesPhoto = Directory.GetFiles(orderPrintTemplatePhotoDir);
            foreach (string file in filesPhoto)
            {
                string fileName = file.Substring(file.LastIndexOf("\\") + 1);
                string cmnreportfileName = commonTemplatePhotoDir + "\\" + fileName;
                if (File.Exists(cmnreportfileName))
                {
                    File.Delete(cmnreportfileName);
                }
                string orderPrintReportfileName = orderPrintTemplatePhotoDir + "\\" + fileName;
                string commonReportfileName = commonTemplatePhotoDir + "\\" + fileName;

                File.Copy(orderPrintReportfileName, commonReportfileName);            
            }
        }

        /// <summary>
        /// 获取上一次版本号
        /// </summary>
        private string LastVersion
        {
            // Reads the lastVer node from updateConfig.xml in the folder named by the AppConfig
            // Basic/UpdatePath setting under the app directory. It returns 0.0 when the file or
            // the node is absent and null when reading throws, so callers must handle both.
            get
            {
                string defaultVersion = "0.0";
                try
                {
                    string tmpdir = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!tmpdir.EndsWith("\\"))
                    {
                        tmpdir = tmpdir + "\\";
                    }
                    string upconfigxml = tmpdir + "updateConfig.xml";
                    if (!File.Exists(upconfigxml))
                    {
                        return defaultVersion;
                    }
                  
                    XmlConfigUtil xmlConfig = new XmlConfigUtil(upconfigxml);
                    XmlNode node = xmlConfig.GetSeletedNode("lastVer");
                    if (node != null)
                    {
                        defaultVersion = node.InnerText;
                    }
                    return defaultVersion;}
                catch (Exception exp)
                {
                    Log.WriteLog("获取上一版本号失败," + exp);
                    return null;
                }
            }
        }

        /// <summary>
        /// 获取当前版本号
        /// </summary>
        private string CurVersion
        {
            // Same lookup as LastVersion, but for the curVer node, with the same 0.0 and null
            // results.
            get
            {
                string defaultVersion = "0.0";
                try
                {
                    string tmpdir = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!tmpdir.EndsWith("\\"))
                    {
                        tmpdir = tmpdir + "\\";
                    }
                    string upconfigxml = tmpdir + "updateConfig.xml";
                    if (!File.Exists(upconfigxml))
                    {
                        return defaultVersion;
                    }

                    XmlConfigUtil xmlConfig = new XmlConfigUtil(upconfigxml);
                    XmlNode node = xmlConfig.GetSeletedNode("curVer");
                    if (node != null)
                    {
                        defaultVersion = node.InnerText;
                    }
                    return defaultVersion;
                }
                catch (Exception exp)
                {
                    Log.WriteLog("获取当前版本号失败," + exp);
                    return null;
                }
            }
        }

        /// <summary>
        /// 工具启动
        /// </summary>
        public void OnOpenTool()
        {
            // Opening the tool gets the order print presenter from ObjectGetter and starts it;
            // nothing else happens here.
            IStartOrderPrintPresenter startOrderPrintPresenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            startOrderPrintPresenter.Start();
        }
        private void CreatIndex()
        {
            // IsBackground means this thread does not keep the process alive if the application
            // exits while the update is still running.
            System.Threading.Thread upthread = new System.Threading.Thread(StartCreaIndex);
            upthread.IsBackground = true;
            upthread.Start();
        }
        private void StartCreaIndex()
        {
            // Same one-time flag pattern as in OnInitialTool, but run away from the caller's
            // thread.
            bool isUpdateBaseDate10034 = DataConvert.ToBoolean(ConfigData.GetUserConfig("SoldaFen", "bill_column", "updateBaseDate10034", "false"));   
            if (!isUpdateBaseDate10034)
            {
                _service.UpdateSqlofOrder();
                ConfigData.SetUserConfig("SoldaFen", "bill_column", "updateBaseDate10034", "true");
            }
            System.Threading.Thread.CurrentThread.Abort();

        }
        /// <summary>
        /// 获取当前域的根目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Takes the folder of the executing assembly's first module and adds a trailing
                // backslash, so file names such as the database path can be appended directly.
                string directory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!directory.EndsWith("\\"))
                {
                    directory += "\\";
                }
                return directory;
            }
        }
    }
}
