/*
 * Drives the order-print tool's lifecycle. Opening it starts the order-print presenter. Closing it
 * asks the user to confirm, disposes that presenter and stops the current view. Initialising it
 * builds a connection string for either MySQL or a local .sdf file, upgrades the tool database,
 * initialises shared data and runs a long, fixed sequence of schema and base-data updates. Many
 * one-time updates are guarded by boolean user-config flags: each runs only while its flag reads
 * "false", then sets it to "true". Two row-deletion jobs run on background threads alongside these
 * updates, and a final version-gated step copies templates, printer links, waybill rules and
 * report files into the shared ORDERCOMMON module.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.Common;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.IService;
using Renrafen.WindowUtil;
using jalrero.PDDOrderPrint.DbEntity;
using ToolOrderPrint = jalrero.PDDOrderPrint.DbEntity.Bill_order;
using OrderCommon = Jalrero.OrderCommon.Common.DbEntity;
using System.Threading;
using System.Windows.Forms;
using Jalrero.OrderCommon.WindowUtil;
using System.IO;
using System.Xml;
using Renrafen.CommonUtil;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using Jalrero.OrderCommon.PrintInfo;
using System.Xml.Serialization;
using DevExpress.XtraEditors.Repository;
using jalrero.PDDOrderPrint.IView;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;

namespace jalrero.PDDOrderPrint.Presenter
{

    /// <summary>
    /// Presenter with no state beyond its injected services; every method reaches the database
    /// through them or through static ToolServer/AppConfig helpers.
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        private IToolService _service;
        private IInvoiceTemService _invoiceTemService;
        /// <summary>
        /// Shared-module template service; it receives the data read through _shipTempervice during
        /// the template migration.
        /// </summary>
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        /// <summary>
        /// Tool-local template service; it is only read from, to supply invoice templates, ship
        /// templates, printer links and waybill rules for migration.
        /// </summary>
        private jalrero.PDDOrderPrint.IService.IShipTemplateService _shipTempervice;
        /// <summary>
        /// Used for the base-data inserts and updates that are not called on _service.
        /// </summary>
        private IToolService _toolService;
        public ToolPresenter(IToolService service,
            IInvoiceTemService invoiceTemService,
            Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService,
            IPrintSetService printSetService,
            jalrero.PDDOrderPrint.IService.IShipTemplateService shipTempervice,
            IToolService toolService)
        {
            _service = service;
            _invoiceTemService = invoiceTemService;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
            _shipTempervice = shipTempervice;
            _toolService = toolService;
        }

        /// <summary>
        /// 关闭工具，停止所有工作
        /// </summary>
        /// <param name="toolView"></param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Defaults to false, so every early return below lets the close go ahead.
            cancelClose = false;
            Control currentView = toolView.GetCurrentDisplayView();
            // With no displayed view there is nothing to confirm or stop, so the tool closes
            // without a prompt.
            if (currentView == null)
                return;
            string strMsg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            strMsg += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            // When the whole application is exiting, the prompt and the Dispose call are skipped
            // and only the view is stopped.
            if (!beforeAppExit)
            {
                if (XtraMessageBox.Show(strMsg, "关闭提示", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) != DialogResult.OK)
                {
                    // Any answer other than OK keeps the tool open and skips both Dispose and
                    // Stop.
                    cancelClose = true;
                    return;
                }
                ObjectGetter.GetPresenter<IStartOrderPrintPresenter>().Dispose();//退出时提交数据库中正在更新的数据
            }
            // Reached on both paths once closing is confirmed; views that do not implement IStop
            // are left as they are.
            if (currentView is IStop)
            {
                IStop Stop = currentView as IStop;
                if (Stop != null)
                    Stop.Stop();
            }
        }

        /// <summary>
        /// 打开工具
        /// </summary>
        public void OnOpenTool()
        {
            // Opening the tool only starts the order-print presenter.
            ObjectGetter.GetPresenter<IStartOrderPrintPresenter>().Start();
        }

        public static int templateMaxId; //当前列表最大Id
        public static int templateLableMaxId;  //当前列表最大Id
        /// <summary>
        /// 工具初始化
        /// </summary>
        /// <param name="toolView"></param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            string connStr = string.Empty;
            // MySQL branch: server and port come from the MySqlConn config section and the
            // database name is fixed. The password is stored in config as Base64 and is decoded to
            // UTF-8 text before it is appended.
            if (AppConfig.DbType == DbTypeEnum.Mysql)
            {
                connStr = "Server=" + AppConfig.GetConfig("AppConfig", "MySqlConn", "Server") + ";";
                connStr += "Port=" + AppConfig.GetConfig("AppConfig", "MySqlConn", "Port") + ";";
                connStr += "Database=pddordernsdata;";
                connStr += "UserId=root;";
                connStr += "Password=" + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(AppConfig.GetConfig("AppConfig", "MySqlConn", "Pwd"))) + ";";
            }
            else
            {
                // Otherwise a SQL Server Compact file under DB in the assembly's directory is
                // used, with size limits of 3800 written into the string. Its password is decoded
                // the same way from the SerConn section.
                string filePath = CurrentDomainDirectory + @"DB\nsdata.sdf";
                connStr = "Temp File Max Size = 3800;\r\n                                    Data source=" + filePath +
                                    ";Password = " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(AppConfig.GetConfig("AppConfig", "SerConn", "Pwd"))) +
                                    ";Max Database Size = 3800; Max Buffer Size = 3800";
            }

            //工具数据库仓库初始化
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connStr, UpdateDbSql.GetUpdateSql((int)AppConfig.DbType));
            // The caller is told to refresh only the trade (交易) base data type.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.交易);
            // Tool data is initialised with this connection before the shared ORDERCOMMON data,
            // and before the cleanup thread and upgrade calls that go through _service.
            CommonData.Initial(toolView, connStr);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            // Returns as soon as the thread starts, so the deletion runs concurrently with the
            // schema updates below.
            LogisticsNoCountDel();


            #region 数据库升级
            // These calls run in this order on every start; whether each one skips work that is
            // already done is decided inside the service.
            _service.InsertBillOrderColumn();   //插入运费模板字段节省操作时间
            _service.CreateExpressReconciliation();  //创建物流对账表   【物流更新】
            _service.CreateDistrictScreening();   //创建地区筛选表  【地区筛选】
            _service.CreateRemoteArea();          // 创建偏远地区表
            _service.InsertPromiseColumn();     //订单表增加承诺时效类型字段
            _service.InsertPromise();             //基础数据表增加承诺时效类型字段值 --之前已经执行
            _service.CreateSkuShortName();        //【商品简称编辑】创建数据表
            _service.InsertPddEncryptFiled();    //添加拼多多解密模式字段
            _service.InsertSFRemarkColumn();   //添加顺丰备注内容字段
            _service.InsertControlStateFiled();   //修改订单表增加
            _service.InsertControlStateColumn();  //订单表-找单管控状态字段
            _service.UpdateOuterCodeLength();        //增加交易号字段长度
            _service.InsertSFFiled();        //增加顺丰时效类型数据字段
            _service.UpdateTwodimensioncodeLength();
            _service.InsertPddReceiverstreetaddressFiled(); //打保险和批量发货页，拼多多街道信息获取不了
            _service.InsertPddReceiverdistrictFiled();
            _service.InsertOrderFiled();
            _service.StartUpdateBaseData();
            _service.InsertColumnPddDistrictId();
            // Also returns immediately; its deletion loop runs on a background thread while the
            // remaining upgrades continue.
            ExpressDel();   //转移快递单信息  【快递单拆分】
            _service.CreateRefundOrder();  //添加退款单类型订单表【导单找单状态】
            _service.InsertPrintTime(); //添加打印时间      【订单已打印状态】
            _service.InsertColumnPrintCount(); //添加打印数量字段
            _service.InsertPrintCount();  //初始化打印数量
            _service.InsertColumnShipTime();  //添加发货时间字段
            _service.InsertShipTime();  //初始化发货数据
            _service.InsertOuterCode();  //移动订单号
            _service.InsertColumnWeight(); //添加重量字段
            _service.InsertWeight();  //初始化重量
            #endregion

            // One-time pattern used from here on: read a flag with default "false", run the
            // action, then store "true" so later starts skip it. If the action throws, the flag
            // stays false and the exception leaves OnInitialTool.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("PDDOrderPrint", "UserConfig", "DeleteUserConfig", "false")))
            {
                _service.DeleteUserConfigBySection();
                ToolServer.ConfigData.SetUserConfig("PDDOrderPrint", "UserConfig", "DeleteUserConfig", "true");
            }
            // Runs on every start, outside any flag.
            _service.DefaultNums();

            #region 京东相关
            _service.CreateJDTable();
            _service.InsertField();
            _service.updateBaseDate10005();
            #endregion

            //订单表相关 【宝贝状态】  
            _service.InsertPrintNo();
            _service.InsertColumnPrintPageIndex();  //已打印次序字段
            _service.InsertColumnPrintBatchTime();//添加已打印批次字段

            //宝贝已打印
            _service.InsertColumnProperty();  //订单表-  【宝贝已打印】
            // Each flag lives under its own section and key, so each is tracked independently of
            // every other flag.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo2", "false")))
            {
                _service.InsertPrintNo();
                ToolServer.ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo2", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "insertDownloadTime", "false")))
            {
                _service.InsertDownloadTime();
                ToolServer.ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "insertDownloadTime", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo", "false")))
            {
                _service.InsertPrintNo();
                ToolServer.ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("PDDOrderPrint", "bill_column", "updateBaseDate10005new", "false")))
            {
                _service.updateBaseDate10005();
                ToolServer.ConfigData.SetUserConfig("PDDOrderPrint", "bill_column", "updateBaseDate10005new", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("PDDOrderPrint", "bill_column", "updateBaseDate10005", "false")))
            {
                _service.updateBaseDate10005();
                ToolServer.ConfigData.SetUserConfig("PDDOrderPrint", "bill_column", "updateBaseDate10005", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "false")))
            {
                _toolService.InsertBaseData10033();  //物流公司
                ToolServer.ConfigData.SetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "true");
            }
            //update 1688基础数据
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "false")))
            {
                _service.updateBaseDate10032();
                ToolServer.ConfigData.SetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "true");
            }

            //update 基础数据

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "false")))
            {
                _service.updateBaseDate10031();
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "true");
            }

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "orderPrintPrice", "false")))
            {
                _toolService.InsertBaseData();
                ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "orderPrintPrice", "true");
            }

            // Both of these base-data updates run on every start with no flag.
            _toolService.updateBaseDate10021();//  增加：淘系主订单；拼多多新拆出来的子订单（Order_2）三方推送失败该怎么补单

            _toolService.UpdateBaseDate10023();
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("PDDOrderPrint", "bill_column", "updateBaseDate10022", "false")))
            {
                _service.updateBaseDate10022();//  拼多多规则添加优惠券字段

                ToolServer.ConfigData.SetUserConfig("PDDOrderPrint", "bill_column", "updateBaseDate10022", "true");
            }
            int intLastVersion = DataConvert.ToInt(LastVersion.Replace(".", ""));
            int intCurVersion = DataConvert.ToInt(CurVersion.Replace(".", ""));
            if (intLastVersion <= 0) return;
            if (intCurVersion <= 43200)
            {
                    if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "43200", "false")))
                {
                    try
                    {
                        // On success both flags are set, so the file copy is not repeated
                        // separately. On an exception neither is set, the error is logged, and the
                        // full migration is retried on the next start.
                        UpgradeInvoiceAndShipTemplate();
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
                    // Reached when the migration flag is already true but the copy flag is not, so
                    // only the file copy is redone. This call is outside any try, so an IO
                    // exception propagates out of OnInitialTool.
                    CopyReport();
                    ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                }
            }
        }

        #region "订单转移"
        /// <summary>
        /// 订单转移
        /// </summary>
        public void ExpressDel()
        {
            // Deletion runs on a background thread so initialisation does not wait for it;
            // IsBackground keeps the thread from holding the process open at exit.
            Thread threadSellerNick = new Thread(ExpressDelStart);
            threadSellerNick.IsBackground = true;
            threadSellerNick.Start();
        }
        private void ExpressDelStart()
        {
            // The flag is checked and set on the worker thread, and it is set only after the table
            // has been emptied.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "deleteExpress", "false")))
            {
                // A null first batch ends the job without setting the flag, so it runs again on
                // the next start.
                IList<Bill_Express> listExpress = _service.GetExpressId();
                if (listExpress == null)
                {
                    return;
                }
                // Deletes every row in the batch by Id, then fetches the next batch, until an
                // empty batch is returned.
                do
                {
                    for (int i = 0; i < listExpress.Count; i++)
                    {
                        int expressId = listExpress[i].Id;
                        _service.DelExpress(expressId);
                    }
                    listExpress = _service.GetExpressId();
                } while (listExpress.Count > 0);
                Application.DoEvents();
                Thread.Sleep(50);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "deleteExpress", "true");
            }
        }
        #endregion

        #region 删除Bill_LogisticsNoCount数据
        /// <summary>
        /// 开启线程清除数据
        /// </summary>
        public void LogisticsNoCountDel()
        {
            Thread tr = new Thread(LogisticsNoCountDelStart);
            tr.IsBackground = true;
            tr.Start();
        }

        /// <summary>
        /// Unlike the express cleanup this job has no flag, so it runs on every start; a null or
        /// empty first batch ends it at once.
        /// </summary>
        private void LogisticsNoCountDelStart()
        {
            IList<Bill_LogisticsNoCount> lst = _service.GetLogisticsNoCountIds();

            if (lst == null || lst.Count <= 0)
            {
                return;
            }

            // Same batching as the express cleanup: delete each row by Id, then re-query until
            // nothing is left.
            do
            {
                foreach (Bill_LogisticsNoCount item in lst)
                {
                    int Lid = item.Id;
                    _service.DelLogisticsNoCount(Lid);
                }
                lst = _service.GetLogisticsNoCountIds();
            } while (lst.Count > 0);

            Application.DoEvents();
            Thread.Sleep(50);
        }
        #endregion

        /// <summary>
        /// Each set read from the tool-local service is pushed to the shared module only when it is
        /// non-null and non-empty, and the report files are copied last. Any exception propagates
        /// to the try in OnInitialTool.
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            IList<Sys_invoiceTmp> lstInvoiceTmp = _shipTempervice.GetInvoiceTmp();
            // Each ship template is mapped to its list of labels, and the two are synchronised
            // together.
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> dicShipTemplate = _shipTempervice.GetShipTemplate();
            if (lstInvoiceTmp != null && lstInvoiceTmp.Count > 0)
            {
                // Invoice templates are stored against this tool's code.
                _invoiceTemService.SynchSysInvoiceTmp(lstInvoiceTmp, CommonData.ToolCode);

            }
            if (dicShipTemplate != null && dicShipTemplate.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(dicShipTemplate);

            }
            //显示打印机关联模板
            IList<Bill_printerToTemplate> lstBillPrinterToTemplate = _shipTempervice.GetAllPrinterToTmp();
            if (lstBillPrinterToTemplate != null && lstBillPrinterToTemplate.Count > 0)
            {
                _shipTemplateService.SynchPrinterToTemplate(lstBillPrinterToTemplate);
            }

            //显示 面单规则
            IList<Bill_logisticsNo> lstBilllogisticsNo = _shipTempervice.GetAllBillLogisticsNo();
            if (lstBilllogisticsNo != null && lstBilllogisticsNo.Count > 0)
            {
                _shipTemplateService.SynchBillLogisticsNo(lstBilllogisticsNo);
            }
            CopyReport();
        }

        //拷贝Report文件
        private void CopyReport()
        {
            // Copies every top-level file from the ORDERPRINT Report folder to the ORDERCOMMON
            // one, then does the same for TemplatePhoto. An existing target is deleted first
            // because File.Copy without the overwrite flag throws when the target exists, and a
            // missing source folder makes Directory.GetFiles throw.
            string reportPath1 = AppConfig.CurrentDomainDirectory + @"Tool\ORDERPRINT\Report";
            string reportPath2 = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report";
            foreach (string file in Directory.GetFiles(reportPath1))
            {
                // The file name is the text after the last backslash of the full path returned by
                // Directory.GetFiles.
                string fileName = file.Substring(file.LastIndexOf(@"\") + 1);
                string reportPath1file = reportPath2 + @"\" + fileName;
                if (File.Exists(reportPath1file))
                {
                    File.Delete(reportPath1file);
                }
                string reportPath1file0 = reportPath1 + @"\" + fileName;
                string reportPath2file = reportPath2 + @"\" + fileName;
                File.Copy(reportPath1file0, reportPath2file);
            }
            string reportPath3 = AppConfig.CurrentDomainDirectory + @"Tool\ORDERPRINT\TemplatePhoto";
            string reportPath4 = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\TemplatePhoto";
            foreach (string file in Directory.GetFiles(reportPath3))
            {
                string fileName = file.Substring(file.LastIndexOf(@"\") + 1);
                string reportPath4file = reportPath4 + @"\" + fileName;
                if (File.Exists(reportPath4file))
                {
                    File.Delete(reportPath4file);
                }
                string reportPath3file0 = reportPath3 + @"\" + fileName;
                string reportPath4file2 = reportPath4 + @"\" + fileName;
                File.Copy(reportPath3file0, reportPath4file2);
            }
        }

        #region 版本升级
        /// <summary>
        /// Reads the lastVer node of updateConfig.xml in the configured update folder on every
        /// access. It returns "0.0" when the file is missing, the node is absent or reading fails.
        /// </summary>
        private string LastVersion
        {
            get
            {
                string lastVer = "0.0";
                try
                {
                    string updatePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    // A trailing backslash is ensured so the file name can be appended directly.
                    if (!updatePath.EndsWith(@"\"))
                        updatePath += @"\";
                    string xmlFile = updatePath + "updateConfig.xml";
                    if (!File.Exists(xmlFile))
                        return lastVer;
                    XmlConfigUtil xmlCfg = new XmlConfigUtil(xmlFile);
                    XmlNode node = xmlCfg.GetSeletedNode("lastVer");
                    if (node != null)
                        lastVer = node.InnerText;
                    return lastVer;
                }
                catch (Exception e)
                {
                    Log.WriteLog("获取上一版本号失败," + e);
                    return lastVer;
                }
            }
        }

        /// <summary>
        /// Same lookup as LastVersion but for the curVer node; the two properties each open the
        /// file separately.
        /// </summary>
        private string CurVersion
        {
            get
            {
                string curVer = "0.0";
                try
                {
                    string updatePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatePath.EndsWith(@"\"))
                        updatePath += @"\";
                    string xmlFile = updatePath + "updateConfig.xml";
                    if (!File.Exists(xmlFile))
                        return curVer;
                    XmlConfigUtil xmlCfg = new XmlConfigUtil(xmlFile);
                    XmlNode node = xmlCfg.GetSeletedNode("curVer");
                    if (node != null)
                        curVer = node.InnerText;
                    return curVer;
                }
                catch (Exception e)
                {
                    Log.WriteLog("获取当前版本号失败," + e);
                    return curVer;
                }
            }
        }
        #endregion

        /// <summary>
        /// Directory of the executing assembly's first module, always ending in a backslash. Only
        /// the .sdf path uses it; the file copy and version lookups use
        /// AppConfig.CurrentDomainDirectory instead.
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                string currentDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!currentDirectory.EndsWith(@"\"))
                    currentDirectory += @"\";
                return currentDirectory;
            }
        }
    }
}
