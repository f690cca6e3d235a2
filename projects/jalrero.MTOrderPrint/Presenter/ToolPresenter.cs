/*
 * Connects the order-print tool to the host tool framework. OnInitialTool builds a connection
 * string, upgrades the tool database, initialises shared data and then runs a long chain of schema
 * and data upgrade steps. OnOpenTool starts the order-print presenter, and OnCloseTool asks for
 * confirmation, disposes that presenter and stops the current view. Many upgrade steps are guarded
 * by a user-config flag that is read with a default of "false" and set to "true" after the step
 * succeeds. The final template migration moves templates, printer mappings and logistics numbers
 * from this tool's services into the common order tool's services and copies report and photo
 * files between the two tool folders. It runs only when the version numbers read from
 * updateConfig.xml allow it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IView;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using jalrero.MTOrderPrint.Common;
using DevExpress.XtraEditors;

namespace jalrero.MTOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        /// <summary>
        /// Both _service and _toolService are IToolService instances injected separately.
        /// OnInitialTool calls some upgrade steps on one and some on the other.
        /// </summary>
        IToolService _service = null;
        Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService _invoiceTemService = null;
        Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService = null;
        IPrintSetService _printSetService = null;
        jalrero.MTOrderPrint.IService.IShipTemplateService _shipTempervice = null;
        private IToolService _toolService;
        public static int templateMaxId;
        public static int templateLableMaxId;
        public ToolPresenter(IToolService service, Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService invoiceTemService,
            Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService, IPrintSetService printSetService, jalrero.MTOrderPrint.IService.IShipTemplateService shipTempervice,
            IToolService toolService)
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
        /// cancelClose starts as false. When no view is displayed, the method returns at once with
        /// no prompt and no Stop call.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            cancelClose = false;

            UserControl view = toolView.GetCurrentDisplayView();
            if (view == null)
            {
                return;
            }

            string msg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            msg += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";



            DialogResult result;
            // When the application itself is exiting, the confirmation prompt and the Dispose
            // below are skipped, and only Stop is forwarded.
            if (!beforeAppExit)
            {
                result = XtraMessageBox.Show(msg, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    // Cancelling sets cancelClose and returns before Stop, so the view keeps
                    // running.
                    cancelClose = true;
                    return;
                }

                //清除订单输单钩子
                IStartOrderPrintPresenter startOrderPresenter = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
                // Disposes the presenter that OnOpenTool started, fetched through the same
                // ObjectGetter lookup.
                startOrderPresenter.Dispose();
            }

            //转发Stop方法
            IStop stopPart = null;
            // Only views that implement IStop get a Stop call. Other views are closed without it.
            if (view is IStop)
            {
                stopPart = view as IStop;
            }

            if (stopPart != null)
            {
                stopPart.Stop();
            }
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            string conn = string.Empty;

            // MySQL builds a server connection from the configured Server and Port values. Any
            // other DbType uses a local database file.
            if (AppConfig.DbType == DbTypeEnum.MySql)
            {
                conn = "Server=" + AppConfig.GetConfig("AppConfig", "MySqlConn", "Server") + ";";
                conn += "Port=" + AppConfig.GetConfig("AppConfig", "MySqlConn", "Port") + ";";
                conn += "Database=pddordernsdata;";
                conn += "UserId=root;";
                conn += "Password=" + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("bmhzeTA5MTI4MQ==")) + ";";
            }
            else
            {
                // Uses this class's CurrentDomainDirectory, which is based on the executing
                // assembly, not the AppConfig.CurrentDomainDirectory used by the version and copy
                // code below.
                string dbpathname = CurrentDomainDirectory + "DB\\nsdata.sdf";

                conn = "Temp File Max Size = 2048;\r\n" +
                                    "                                    Data source=" + dbpathname + ";Password = " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("bmhzeTA5MTI4MQ==")) + ";Max Database Size = 2048; Max Buffer Size = 2048";

            }
            // The tool database is upgraded first, with update SQL chosen by the integer value of
            // DbType, before any shared data is initialised.
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, UpdateDbSql.GetUpdateSql((int)AppConfig.DbType));

            // The out list always holds just ToolBaseDataTypeEnum.All.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.All);
            // Both CommonData initialisations must come before the service calls below.
            // UpgradeInvoiceAndShipTemplate later reads CommonData.ToolCode, which this sets up.
            CommonData.Initial(toolView, conn);//初始化公共数据
            string parentCode = "ORDERCOMMON";
            Jalrero.OrderCommon.Common.CommonData.Initial(parentCode);
            // These calls have no config flag, so they run on every initialisation. Repeating them
            // safely depends on the service.
            _service.InsertPddReceiverstreetaddressFiled();
            _service.InsertPddReceiverdistrictFiled();
            _service.InsertOrderFiled();
            //跟新公共数据
            _service.StartUpdateBaseData();
            //插入pddDistrictId
            _service.InsertColumnPddDistrictId();

            //物流公司删除
            ExpressDel();
            //生成退款的订单
            _service.CreateRefundOrder();
            //插入字段
            _service.InsertPrintTime();
            // These pairs, such as InsertColumnPrintCount then InsertPrintCount, run unguarded on
            // every initialisation, one after another.
            _service.InsertColumnPrintCount();
            _service.InsertPrintCount();
            _service.InsertColumnShipTime();
            _service.InsertShipTime();
            _service.InsertOuterCode();
            _service.InsertColumnWeight();
            _service.InsertWeight();

            // This is the guard pattern used below. The flag reads "false" until it is stored, so
            // the step runs once and the flag is then set to "true". If the step throws, the flag
            // stays unset, the exception leaves OnInitialTool, and the step is retried on the next
            // start.
            bool deleteUserConfig = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("MTOrderPrint", "UserConfig", "DeleteUserConfig", "false"));
            if (!deleteUserConfig)
            {
                _service.DeleteUserConfigBySection();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("MTOrderPrint", "UserConfig", "DeleteUserConfig", "true");
            }

            // Runs on every initialisation with no guard.
            _service.DefaultNums();
            _service.CreateJDTable();

            //考拉增加打印时间、发货时间
            _service.InsertField();

            //更新同步生成的order_id，是account_id为0的order，增加淘宝账号
            _service.updateBaseDate10005();
            //淘宝订单增加打印编号
            _service.InsertPrintNo();
            // These column inserts also run on every initialisation.
            _service.InsertColumnPrintPageIndex();
            _service.InsertColumnPrintBatchTime();
            _service.InsertColumnProperty();
            // InsertPrintNo already ran unguarded above. On a first run, with both insertPrintNo2
            // and insertPrintNo unset, it therefore executes three times in this method.
            bool insertPrintNo2 = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo2", "false"));
            if (!insertPrintNo2)
            {
                _service.InsertPrintNo();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo2", "true");
            }

            bool insertDownloadTime = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "insertDownloadTime", "false"));
            if (!insertDownloadTime)
            {
                _service.InsertDownloadTime();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "insertDownloadTime", "true");
            }

            bool insertPrintNo = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo", "false"));
            if (!insertPrintNo)
            {
                _service.InsertPrintNo();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo", "true");
            }
            // updateBaseDate10005 also ran unguarded above. On a first run, with both of its flags
            // unset, it executes three times.
            bool updateBaseDate10005new = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("MTOrderPrint", "bill_column", "updateBaseDate10005new", "false"));
            if (!updateBaseDate10005new)
            {
                _service.updateBaseDate10005();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("MTOrderPrint", "bill_column", "updateBaseDate10005new", "true");
            }
            bool updateBaseDate10005 = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("MTOrderPrint", "bill_column", "updateBaseDate10005", "false"));
            if (!updateBaseDate10005)
            {
                _service.updateBaseDate10005();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("MTOrderPrint", "bill_column", "updateBaseDate10005", "true");
            }

            //1688打单添加打印发货时间
            bool updateBaseDate10033 = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "false"));
            // A flag is identified by its application, section and key together, and they vary
            // between steps. Renaming any of the three makes its step run again. This step and the
            // price step use _toolService, while most others use _service.
            if (!updateBaseDate10033)
            {
                _toolService.InsertBaseData10033();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "true");

            }
            bool updateBaseDate10032 = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "false"));
            if (!updateBaseDate10032)
            {
                _service.updateBaseDate10032();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "true");
            }
            bool updateBaseDate10031 = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "false"));
            if (!updateBaseDate10031)
            {
                _service.updateBaseDate10031();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "true");
            }

            #region 升级价格配置
            bool updatePrice = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "orderPrintPrice", "false"));
            if (!updatePrice)
            {
                _toolService.InsertBaseData();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "orderPrintPrice", "true");
            }
            #endregion

            // Both run on every initialisation through _toolService, with no flag.
            _toolService.updateBaseDate10021();
            _toolService.UpdateBaseDate10023();

            bool updateBaseDate10022 = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("MTOrderPrint", "bill_column", "updateBaseDate10022", "false"));
            if (!updateBaseDate10022)
            {
                _service.updateBaseDate10022();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("MTOrderPrint", "bill_column", "updateBaseDate10022", "true");
            }

            // 对于模板，从OrderPrint工具下移动至Ordercommon工具；插入逻辑
            int lastVer = DataConvert.ToInt(LastVersion.Replace(".", ""));
            // Dots are removed before parsing. For example, "4.32.00" becomes 43200, which equals
            // the threshold. The default "0.0" becomes 0.
            int curVer = DataConvert.ToInt(CurVersion.Replace(".", ""));
            // A missing file, a missing lastVer node or a read error all produce "0.0", and so 0.
            // Template migration is then skipped. It is the last step, so nothing else is skipped.
            if (lastVer <= 0)
            {
                return;
            }
            // Migration is considered only when the current version is 43200 or lower.
            if (curVer <= 43200)
            {
                bool upgradeTemplate = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "43200", "false"));
                if (!upgradeTemplate)
                {
                    // A failure is logged and swallowed, and neither flag is set, so the migration
                    // is retried on the next start.
                    try
                    {
                        UpgradeInvoiceAndShipTemplate();
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "43200", "true");
                        // CopyReport43200 is set together with the main flag because
                        // UpgradeInvoiceAndShipTemplate already ends with CopyReport.
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog("版本号：" + CurVersion + "升级失败，" + e);
                    }
                }
                else //防止用户直接点击改变备份夹的拷贝类型
                {
                    // Templates were already migrated, but the copy flag is unset, so only the
                    // files are copied. This call is outside any try, so a copy error propagates.
                    bool copyReport = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "CopyReport43200", "false"));
                    if (!copyReport)
                    {
                        CopyReport();
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                }
            }
        }

        /// <summary>
        /// 简化物流配置
        /// </summary>
        public void ExpressDel()
        {
            // Returns at once. Deletion runs on a background thread alongside the rest of
            // OnInitialTool and does not keep the process alive at exit.
            System.Threading.Thread threadStart = new System.Threading.Thread(new System.Threading.ThreadStart(ExpressDelStart));
            threadStart.IsBackground = true;
            threadStart.Start();
        }
        private void ExpressDelStart()
        {
            bool deleteExpress = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "deleteExpress", "false"));
            if (!deleteExpress)
            {
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_Express> expressList = this._service.GetExpressId();
                // A null first result returns without setting the flag, so deletion is tried again
                // on the next start.
                if (expressList == null)
                {
                    return;
                }
                // Deletes every id returned, then fetches again, and repeats until a fetch is
                // empty. For example, 3 ids, then 0, means one pass. The flag is set only after
                // the loop ends.
                do
                {
                    for (int i = 0; i < expressList.Count; i++)
                    {
                        int idValue = expressList[i].Id;
                        this._service.DelExpress(idValue);
                    }
                    expressList = this._service.GetExpressId();
                } while (expressList.Count > 0);
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "deleteExpress", "true");
            }
        }

        /// <summary>
        /// Reads invoice templates, ship templates with their labels, printer mappings and
        /// logistics numbers from this tool's service. Each set is synced into the common tool only
        /// when it is non-null and non-empty, and then the files are copied. Any exception reaches
        /// the caller's catch.
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            // 发货单模板
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> invoiceTemplateEntitys = this._shipTempervice.GetInvoiceTmp();
            // 运单模板
            IDictionary<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate, IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable>> shipTemplateDic = this._shipTempervice.GetShipTemplate();
            // 插入发货单至ordercommon
            if (invoiceTemplateEntitys != null && invoiceTemplateEntitys.Count > 0)
            {
                // Invoices are synced under CommonData.ToolCode, set earlier by
                // CommonData.Initial.
                this._invoiceTemService.SynchSysInvoiceTmp(invoiceTemplateEntitys, CommonData.ToolCode);
            }
            // 插入运单模板至ordercommon
            if (shipTemplateDic != null && shipTemplateDic.Count > 0)
            {
                this._shipTemplateService.SynchSysShipTemplate(shipTemplateDic);
            }
            // 打印机匹配模板
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> printerToTempList = this._shipTempervice.GetAllPrinterToTmp();
            if (printerToTempList != null && printerToTempList.Count > 0)
            {
                this._shipTemplateService.SynchPrinterToTemplate(printerToTempList);
            }
            // 获取物流编码
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_logisticsNo> logisticsNoList = this._shipTempervice.GetAllBillLogisticsNo();
            if (logisticsNoList != null && logisticsNoList.Count > 0)
            {
                this._shipTemplateService.SynchBillLogisticsNo(logisticsNoList);
            }
            CopyReport();
        }

        /// <summary>
        /// 模板升级拷贝
        /// </summary>
        private void CopyReport()
        {
            // 备份文件
            string reportDir = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\Report";
            // Copies only the top-level files from ORDERPRINT\Report to ORDERCOMMON\Report. Each
            // existing target is deleted first, because File.Copy without overwrite throws when
            // the target exists. Directory.GetFiles throws if the source folder is missing.
            string targetDir = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report";
            string[] filePaths = System.IO.Directory.GetFiles(reportDir);
            foreach (string file in filePaths)
            {
                // Takes the text after the last backslash. For example, "...\Report\name.ext"
                // gives "name.ext".
                string fileName = file.Substring(file.LastIndexOf("\\") + 1);
                string targetFile = targetDir + "\\" + fileName;
                //delete target file
                if (System.IO.File.Exists(targetFile))
                {
                    System.IO.File.Delete(targetFile);
                }
                // Rebuilt from the folder and the name, so these equal the GetFiles path and
                // targetFile.
                string sourceFile = reportDir + "\\" + fileName;
                string target = targetDir + "\\" + fileName;
                System.IO.File.Copy(sourceFile, target);
            }
            // 拷贝商品图片
            string picSourceDir = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\TemplatePhoto";
            // The template photos follow the same delete-then-copy steps.
            string picTargetDir = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\TemplatePhoto";
            string[] picFilePaths = System.IO.Directory.GetFiles(picSourceDir);
            foreach (string file in picFilePaths)
            {
                string fileName = file.Substring(file.LastIndexOf("\\") + 1);
                string targetFile = picTargetDir + "\\" + fileName;
                //delete target file
                if (System.IO.File.Exists(targetFile))
                {
                    System.IO.File.Delete(targetFile);
                }
                string sourceFile = picSourceDir + "\\" + fileName;
                string target = picTargetDir + "\\" + fileName;
                System.IO.File.Copy(sourceFile, target);
            }
        }

        /// <summary>
        /// 上一个版本
        /// </summary>
        private string LastVersion
        {
            get
            {
                // Reads the lastVer node of updateConfig.xml in the configured UpdatePath. It
                // returns "0.0" when the file or node is missing, or after logging any exception.
                string ver = "0.0";
                try
                {
                    string updateDir = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");

                    if (!updateDir.EndsWith("\\"))
                    {
                        updateDir += "\\";
                    }
                    string configFile = updateDir + @"updateConfig.xml";
                    if (!System.IO.File.Exists(configFile))
                    {
                        return ver;
                    }

                    XmlConfigUtil xml = new XmlConfigUtil(configFile);
                    System.Xml.XmlNode node = xml.GetSeletedNode("lastVer");

                    if (node != null)
                    {
                        ver = node.InnerText;
                    }

                    return ver;
                }
                catch (Exception exp)
                {
                    Log.WriteLog("获取上一版本号失败," + exp);
                    return ver;
                }
            }
        }

        private string CurVersion
        {
            get
            {
                // Works like LastVersion but reads the curVer node. Each access reads the file
                // again.
                string ver = "0.0";
                try
                {
                    string updateDir = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");

                    if (!updateDir.EndsWith("\\"))
                    {
                        updateDir += "\\";
                    }
                    string configFile = updateDir + @"updateConfig.xml";
                    if (!System.IO.File.Exists(configFile))
                    {
                        return ver;
                    }

                    XmlConfigUtil xml = new XmlConfigUtil(configFile);
                    System.Xml.XmlNode node = xml.GetSeletedNode("curVer");

                    if (node != null)
                    {
                        ver = node.InnerText;
                    }

                    return ver;
                }
                catch (Exception exp)
                {
                    Log.WriteLog("获取当前版本号失败," + exp);
                    return ver;
                }
            }
        }
        public void OnOpenTool()
        {
            IStartOrderPrintPresenter io = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            // Starts the presenter that OnCloseTool later disposes when the user closes the tool.
            io.Start();
        }
        string CurrentDomainDirectory
        {
            get
            {
                // Gives the folder of the executing assembly's first module, always ending in a
                // backslash. It is used only for the local database file path.
                string dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!dir.EndsWith("\\"))
                {
                    dir += "\\";
                }
                return dir;
            }
        }
        #endregion

    }
}
