/*
 * Handles the lifecycle of the order print tool: initialization, opening and closing.
 * OnInitialTool builds the local database connection string, upgrades the schema and registers
 * online orders for syncing. It then initializes shared data for this tool and for the common
 * order module and runs one-time data updates, each guarded by a boolean user-config flag. Last,
 * it starts a background thread for one more such update. OnOpenTool starts the start presenter,
 * and OnCloseTool confirms the close and stops the current work view. Private helpers copy
 * template data and report files into the common module and read version numbers from the update
 * config file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.ZZPTOrderPrint.IView;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.IService;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

using jalrero.Common;
using jalrero.ZZPTOrderPrint.Common;

using System.IO;
using System.Reflection;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Threading;

namespace jalrero.ZZPTOrderPrint.Presenter
{
    /// <summary>
    /// 自征拼团打印工具表示层
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        #region 字段
        private IToolService _service;
        /// <summary>
        /// The common module's invoice template service, the target of the invoice template sync.
        /// </summary>
        private Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService _invoiceTemService;
        /// <summary>
        /// The common module's ship template service; UpgradeInvoiceAndShipTemplate writes ship
        /// templates, printer mappings and logistics numbers into it.
        /// </summary>
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        /// <summary>
        /// This tool's own ship template service, the source those syncs read from.
        /// </summary>
        private jalrero.ZZPTOrderPrint.IService.IShipTemplateService _shipTempervice;
        #endregion

        #region 构造/析构函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="service">服务层</param>
        /// <param name="invoiceTemService">发货单模板服务层</param>
        /// <param name="shipTemplateService">物流模板服务层</param>
        public ToolPresenter(IToolService service,
            Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService invoiceTemService,
            Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService,
            IPrintSetService printSetService,
            jalrero.ZZPTOrderPrint.IService.IShipTemplateService shipTempervice)
        {
            _service = service;
            _invoiceTemService = invoiceTemService;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
            _shipTempervice = shipTempervice;
        }

        #endregion

        #region 工具启动/启动完成/关闭处理时触发的方法

        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="beforeAppExit">是否在程序退出之前调用</param>
        /// <param name="cancelClose">是否取消关闭</param>
        /// <param name="toolView">工具界面</param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose,ToolViewBase toolView)
        {
            // Defaults to not cancelled, so the early return when no work view is shown lets the
            // tool close.
            cancelClose = false;
            UserControl displayView = toolView.GetCurrentDisplayView();
            if (displayView == null)//如果没有工作区,则关闭
            {
                return;
            }
            string caption = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            caption += System.Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";

            // When the application is exiting, no confirmation is shown and the close always goes
            // on to Stop.
            if (beforeAppExit == false)
            {
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(caption, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                // Anything other than OK, including closing the message box, cancels the close and
                // skips Stop.
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            //如果工作区中实现了 IStop 接口,调用Stop方法
            IStop stop =null;
            // Only a work view that implements IStop gets Stop called; other views close without
            // it.
            if (displayView is IStop)
            {
                stop = displayView as IStop;
            }
            if (stop != null)
            {
                stop.Stop();
            }
        }

        /// <summary>
        /// 工具初始化
        /// </summary>
        /// <param name="toolView">工具界面</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {

            //获得到数据库文件
            string dbFilePath = CurrentDomainDirectory + "DB\\nsdata.sdf";
            string passWord = Encoding.UTF8.GetString(Convert.FromBase64String(""));

            // The same connection string goes to the schema upgrade and to CommonData.Initial
            // below, so both use DB\nsdata.sdf under the directory of the executing assembly.
            string connString = "Temp File Max Size = 2048;\r\n                                    Data source=" + dbFilePath + ";Password = " + passWord + ";Max Database Size = 2048; Max Buffer Size = 2048";
            //升级数据库
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connString, UpdateDbSql.GetUpdateSql());

            //设置需要更新的同步数据
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only online orders are listed for syncing; the list is returned to the caller
            // through the out parameter.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.OnLineOrder);
            _service.StartUpdateBaseData();
            //初始化公共数据
            CommonData.Initial(toolView, connString);
            // The common order module is initialized under the tool code ORDERCOMMON, whose Report
            // and TemplatePhoto folders are the targets of CopyReport.
            string toolC = "ORDERCOMMON";
            Jalrero.OrderCommon.Common.CommonData.Initial(toolC);
            // Each one-time update follows the same pattern: read a flag with default "false", run
            // the update, then store "true". The flag is written only after the update call
            // returns, so an update that throws leaves its flag false and runs again on the next
            // start.
            bool logisticsNoCountAdd = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("ZZPTOrderPrint",
                "bill_column", "logisticsNoCountAdd", "false"));
            if (!logisticsNoCountAdd)
            {
                _service.UpdateSqlofLogisticsNoCount();
                ToolServer.ConfigData.SetUserConfig("ZZPTOrderPrint", "bill_column",
                    "logisticsNoCountAdd", "true");
            }
            // Same one-time pattern for updateBaseDate10017.
            bool isUpdateBaseDate10017 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("ZZPTOrderPrint",
                "bill_column", "updateBaseDate10017", "false"));
            if (!isUpdateBaseDate10017)
            {
                _service.updateBaseDate10017();
                ToolServer.ConfigData.SetUserConfig("ZZPTOrderPrint", "bill_column",
                    "updateBaseDate10017", "true");
            }
            // Same one-time pattern for updateBaseDate10010.
            bool isUpdateBaseDate10010 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("ZZPTOrderPrint",
                "bill_column", "updateBaseDate10010", "false"));
            if (!isUpdateBaseDate10010)
            {
                _service.updateBaseDate10010();
                ToolServer.ConfigData.SetUserConfig("ZZPTOrderPrint", "bill_column",
                   "updateBaseDate10010", "true");
            }
            // Same one-time pattern for updateBaseDate10009; note the flags run in the order
            // 10017, 10010, 10009.
            bool isUpdateBaseDate10009 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("ZZPTOrderPrint",
                "bill_column", "updateBaseDate10009", "false"));
            if (!isUpdateBaseDate10009)
            {
                _service.updateBaseDate10009();
                ToolServer.ConfigData.SetUserConfig("ZZPTOrderPrint", "bill_column",
                    "updateBaseDate10009", "true");
            }
            // Runs last, after every one-time update above, and returns at once because the work
            // runs on a separate thread.
            CreatIndex();
        }
        /// <summary>
        /// 升级发货单模板和物流模板
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            // Each sync below runs only when its source is non-null and non-empty, so an empty
            // source leaves the common module's data as it was.
            IList<Sys_invoiceTmp> invoice = _shipTempervice.GetInvoiceTmp();
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> shipTemplate = _shipTempervice.GetShipTemplate();
            if (invoice != null && invoice.Count > 0)
            {
                // Invoice templates are synced under this tool's code from CommonData.ToolCode.
                _invoiceTemService.SynchSysInvoiceTmp(invoice, CommonData.ToolCode);
            }
            if (shipTemplate != null && shipTemplate.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(shipTemplate);
            }
            IList<Bill_printerToTemplate> printerToTemplate = _shipTempervice.GetAllPrinterToTmp();
            if (printerToTemplate != null && printerToTemplate.Count > 0)
            {
                _shipTemplateService.SynchPrinterToTemplate(printerToTemplate);
            }
            IList<Bill_logisticsNo> billLogisticsNo = _shipTempervice.GetAllBillLogisticsNo();
            if (billLogisticsNo != null && billLogisticsNo.Count > 0)
            {
                _shipTemplateService.SynchBillLogisticsNo(billLogisticsNo);
            }
            //升级模板
            CopyReport();
        }
        /// <summary>
        /// 采集端 复制开发端 订单的模板
        /// </summary>
        private void CopyReport()
        {

            // Copies every file at the top level of ORDERPRINT\Report into ORDERCOMMON\Report,
            // then does the same for TemplatePhoto. Directory.GetFiles with only a path does not
            // recurse, so subfolders are not copied, and a missing source folder makes it throw.
            string fromFold = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\Report";
            string toFold = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report";
            string[] fromFileName = Directory.GetFiles(fromFold);
            foreach (string fileName in fromFileName)
            {
                // The file name is the text after the last backslash: for example ...\Report\a.frx
                // gives a.frx, which is then joined to both folders.
                string tName = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                string toFile = toFold + "\\" + tName;
                // File.Copy without the overwrite flag throws when the target exists, so an
                // existing target is deleted first.
                if (File.Exists(toFile))
                {
                    File.Delete(toFile);
                }
                string fromFile = fromFold + "\\" + tName;
                string tofFile = toFold + "\\" + tName;
                File.Copy(fromFile, tofFile);
            }
            //采集端复制图片
            string fromPhoto = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\TemplatePhoto";
            string toPhoto = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\TemplatePhoto";
            string[] fromPhotoName = Directory.GetFiles(fromPhoto);
            foreach (string names in fromPhotoName)
            {
                string tName = names.Substring(names.LastIndexOf("\\") + 1);
                // Same name handling and delete-before-copy as for the report files.
                string toFile = toPhoto + "\\" + tName;
                if (File.Exists(toFile))
                {
                    File.Delete(toFile);
                }
                string fromFile = fromPhoto + "\\" + tName;
                string tofFile = toPhoto + "\\" + tName;
                File.Copy(fromFile, tofFile);
            }
        }
        /// <summary>
        /// 获取最新的版本
        /// </summary>
        /// <returns></returns>
        private string LastVersion
        {
            get
            {
                // Returns "0.0" when the file or the lastVer node is missing, the node text
                // otherwise, and null if any step throws, so a caller has to handle both a default
                // and null.
                string strVer = "0.0";
                try
                {
                    // Path is the application directory plus the configured UpdatePath, a trailing
                    // backslash added if absent, then updateConfig.xml.
                    string upConfigPath =
                        AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!upConfigPath.EndsWith("\\"))
                        upConfigPath += "\\";
                    upConfigPath += "updateConfig.xml";

                    if (!File.Exists(upConfigPath))//如果文件不存在,按照写经验文件返回
                        return strVer;
                    XmlConfigUtil xmlUtil = new XmlConfigUtil(upConfigPath);//用下载的文件对象化
                    XmlNode node = xmlUtil.GetSeletedNode("lastVer");//读取var节点信息
                    if (node != null)
                        strVer = node.InnerText;

                    return strVer;
                }
                catch (Exception exp)
                {
                    Log.WriteLog("获取上一版本号失败," + exp.ToString());
                    return null;
                }
            }
        }
        /// <summary>
        /// 获取当前版本
        /// </summary>
        /// <returns></returns>
        private string CurVersion
        {
            get
            {
                // Same lookup and fallbacks as LastVersion, reading the curVer node instead.
                string strVer = "0.0";
                try
                {
                    string upConfigPath =
                        AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!upConfigPath.EndsWith("\\"))
                        upConfigPath += "\\";
                    upConfigPath += "updateConfig.xml";

                    if (!File.Exists(upConfigPath))//如果文件不存在,按照写经验文件返回
                        return strVer;
                    XmlConfigUtil xmlUtil = new XmlConfigUtil(upConfigPath);//用下载的文件对象化
                    XmlNode node = xmlUtil.GetSeletedNode("curVer");//读取var节点信息
                    if (node != null)
                        strVer = node.InnerText;

                    return strVer;
                }
                catch (Exception exp)
                {
                    Log.WriteLog("获取当前版本号失败," + exp.ToString());
                    return null;
                }
            }
        }
        /// <summary>
        /// 打开工具
        /// </summary>
        public void OnOpenTool()
        {
            // Opening the tool only obtains the start presenter and calls its Start.
            IStartOrderPrintPresenter presenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            presenter.Start();
        }

        #endregion
        private void CreatIndex()
        {
            // IsBackground lets the process exit without waiting for this thread.
            new Thread(StartCreaIndex) { IsBackground = true }.Start();
        }
        private void StartCreaIndex()
        {
            // Same one-time flag pattern as in OnInitialTool, here for updateBaseDate10034 and
            // UpdateSqlofOrder, run off the calling thread.
            bool shipTmpHasUpdate = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("ZZPTOrderPrint", "bill_column", "updateBaseDate10034", "false"));
            if (!shipTmpHasUpdate)
            {
                _service.UpdateSqlofOrder();
                ToolServer.ConfigData.SetUserConfig("ZZPTOrderPrint", "bill_column", "updateBaseDate10034", "true");
            }
            Thread.CurrentThread.Abort();
        }
        private string CurrentDomainDirectory
        {
            get
            {
                // Directory of the executing assembly's first module with a trailing backslash
                // ensured, so "DB\\nsdata.sdf" can be appended directly; for example C:\App
                // becomes C:\App\.
                string curDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);//获取当程序程序文件路径
                if (!curDirectory.EndsWith("\\"))
                    curDirectory += "\\";
                return curDirectory;
            }
        }
    }
}
