/*
 * Acts as the tool's lifecycle handler for closing, initialising and opening. On close it asks the
 * user to confirm unless the whole application is exiting, then stops the displayed view if it
 * implements IStop. On initialise it builds the database connection string and upgrades the
 * database. It then requests an express base-data refresh, sets up shared data and runs a series
 * of one-time upgrade steps. Each step is guarded by a "true"/"false" flag in user config, and the
 * flag is set only after the step returns. On open it resolves the start presenter, which opens
 * the order list.
 */
using IInvoiceTemService = Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService;
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.Common;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using static Renrafen.ToolBox.Tool.ToolServer;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.TalvoVia.IView;
using System.IO;
using System.Xml;
using System.Drawing;

namespace jalrero.TalvoVia.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        private jalrero.TalvoVia.IService.IToolService _service;
        private IInvoiceTemService _invoiceTemService;
        /// <summary>
        /// Target of the template synchronisation in UpgradeInvoiceAndShipTemplate; _shipTempervice
        /// below is the source it reads from.
        /// </summary>
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        private jalrero.TalvoVia.IService.IShipTemplateService _shipTempervice;
        private jalrero.TalvoVia.IService.IToolService _toolService;

        public static int templateMaxId;
        public static int templateLableMaxId;
       
        #region 实例化调用类

        /// <summary>
        /// 实例化调用类
        /// </summary>
        /// <param name="service"></param>
        /// <param name="invoiceTemService"></param>
        /// <param name="shipTemplateService"></param>
        /// <param name="printSetService"></param>
        public ToolPresenter(jalrero.TalvoVia.IService.IToolService service, IInvoiceTemService invoiceTemService, Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService
            , IPrintSetService printSetService,jalrero.TalvoVia.IService.IShipTemplateService shipTempervice,jalrero.TalvoVia.IService.IToolService toolService)
        {
            _service = service;
            _invoiceTemService = invoiceTemService;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
            _shipTempervice = shipTempervice;
            _toolService = toolService;
        }
        #endregion

        

        #region 关闭工具方法

        /// <summary>
        /// 关闭工具方法
        /// </summary>
        /// <param name="beforeAppExit">启动前关闭主程序[true：启动前关闭主程序:false：判断 其他情况关闭]</param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Defaults to allowing the close, so every early return below lets the tool close.
            cancelClose = false; 
            System.Windows.Forms.UserControl content = toolView.GetCurrentDisplayView();
            // With no displayed view there is nothing to confirm or stop.
            if (content == null)
                return;

            #region 判断是否像关闭当前工具

            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            message += System.Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            DialogResult result;
            // When the application itself is exiting, the prompt is skipped and the view is
            // stopped unconditionally.
            if (!beforeAppExit)
            {
                result = XtraMessageBox.Show(message, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question); 
                if (result != DialogResult.OK)
                {
                    // Any answer other than OK, including closing the dialog, cancels the close,
                    // and Stop is not called.
                    cancelClose = true;
                    return;
                }
            }
            #endregion

            IStop iStop = null;
            // Only views that implement IStop get a chance to react to the close.
            if (content is IStop)
                iStop = content as IStop;
            if (iStop != null)
                iStop.Stop();
                        
        }
        #endregion

        #region 初始化工具方法
        /// <summary>
        /// 初始化工具方法
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">初始化完后，Tool告诉工具基础数据需要更新哪些类型的基础数据</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            #region 打开数据库连接
            // CurrentDomainDirectory always ends with a backslash, so appending the relative path
            // gives a valid file path.
            string dbPath = CurrentDomainDirectory + "DB\\nsdata.sdf";
            string dbCon = "Temp File Max Size = 2048;\r\n                                    " +
                                    "Data source=" + dbPath +
                                    ";Password = " + "DB_PASSWORD_PLACEHOLDER" +
                                    ";Max Database Size = 2048; Max Buffer Size = 2048";
            #endregion

            #region 更新数据库

            //升级数据库
            UpgradeToolDb.UpgardeToolDb(toolView.Code, dbCon, UpdateDbSql.GetUpdateSql());

            #endregion

            #region 更新基础数据
            // Tells the caller which base-data types to refresh; here it is only express
            // companies.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Express);//更新物流公司基础数据
            _service.StartUpdateBaseData();
            #endregion

            #region 初始化公共数据
            // The tool's shared data receives the same connection string built above; the
            // order-common data is initialised separately under its own code.
            jalrero.TalvoVia.Common.CommonData.Initial(toolView, dbCon);
            string code = "ORDERCOMMON";
            Jalrero.OrderCommon.Common.CommonData.Initial(code);
            #endregion
            
            #region 更新单据订单条目字段表

            //向数据库插入单据订单条目字段表
            _service.InsertOrderFiled();
           

            #endregion

            #region 巴枪业务模块

            //由TalvoVia升级到2.20时
            bool _logisticsNoCountAdd = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("TalvoVia", "bill_column", "logisticsNoCountAdd", "false"));
            // One-time step: the flag defaults to "false", and it is written as "true" only after
            // the update returns. If the update throws, the flag stays unset and the exception
            // leaves OnInitialTool, so the update is retried on the next start.
            if (!_logisticsNoCountAdd)
            {
                //更新logiscisNoCount表的sql
                _service.UpdateSqlofLogisticsNoCount();
                ToolServer.ConfigData.SetUserConfig("TalvoVia", "bill_column", "logisticsNoCountAdd", "true");
            }
            #endregion

            #region 阿里巴巴模块

            //由阿里巴巴升级到4.05时

            bool _updateBaseDate10033 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "false"));
            // Same run-once pattern as above, keyed under a different config section. The flag's
            // section and key must not change, or the insert would run again.
            if (!_updateBaseDate10033)
            {
                _toolService.InsertBaseData10033();
                ToolServer.ConfigData.SetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "true");
            }

            //更新bill_phonebasedata10032表 
            bool _updateBaseDate10032 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "false"));
            if (!_updateBaseDate10032)
            {
                _service.updateBaseDate10032();
                ToolServer.ConfigData.SetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "true");
            }
            #endregion

            #region 云打印模块

            //由云打印模块升级到4.04时

            bool _upgradeUpdateBaseDate = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "false"));
            // The flag is set only after updateBaseDate10031 returns, so a failed run is repeated
            // on the next start.
            if (!_upgradeUpdateBaseDate)
            {
                _service.updateBaseDate10031();
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "true");

            }

            //由TalvoVia升级到3.35时  插入价格数据
            bool _priceBase33500 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "orderPrintPrice", "false"));
            if (!_priceBase33500)
            {
                _toolService.InsertBaseData();
                ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "orderPrintPrice", "true");
            }

            int lastVerInt = DataConvert.ToInt(LastVersion.Replace(".", ""));
            int curVerInt = DataConvert.ToInt(CurVersion.Replace(".",""));

            // A last version of 0 or below means no update record was found or it could not be
            // read, so the template upgrade is skipped. No other steps follow, so nothing else is
            // lost by returning here.
            if (lastVerInt <= 0)
            {
                return;
            }

            if (curVerInt <= 43200)
            {

                bool _updateInvoiceTemplate = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "43200", "false"));

                if (!_updateInvoiceTemplate)
                {
                    // Failures here are logged instead of rethrown, so startup continues. Neither
                    // flag is written in that case, so the whole upgrade is tried again on the
                    // next start.
                    try
                    {
                        UpgradeInvoiceAndShipTemplate();

                        ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "43200", "true");
                        // The copy is marked done together with the upgrade, because
                        // UpgradeInvoiceAndShipTemplate already calls CopyReport.
                        ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("版本号：" + CurVersion + "升级失败，" + ex);
                    }
                }
                else//4.3.2 升级版本时没有修改copyReport，4.3.2.02修改copyReport,导致云打印模块升级到4.04报错
                {
                    // Covers the case where the template upgrade is already flagged but the report
                    // copy is not; only the copy is run then.
                    bool copyReport = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "CopyReport43200", "false"));
                    if (!copyReport)
                    {
                        CopyReport();
                        ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                    }
                }
            }

            #endregion

        }

        /// <summary>
        /// 打印设置模块，单据模块版本存在跨度，批量升级模板
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {

            //更新发货单模板表order_sys_invoiceTmp50500，发货单模板标签表order_sys_invoiceTmpLable50500
            IList<Sys_invoiceTmp> invoiceTmps = _shipTempervice.GetInvoiceTmp();


            //更新物流手机业务物流单模板shipTemplate50500，物流单模板标签table_sysBill_order_lable50500
            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> shipTemplate = _shipTempervice.GetShipTemplate();

            // Null or empty results from the source service are skipped, so the sync calls only
            // ever receive data.
            if (invoiceTmps != null && invoiceTmps.Count > 0)
            {
                // Invoice templates are synced under this tool's code, whereas the ship-template
                // syncs below take no code.
                _invoiceTemService.SynchSysInvoiceTmp(invoiceTmps, jalrero.TalvoVia.Common.CommonData.ToolCode);
            }

            if (shipTemplate != null && shipTemplate.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(shipTemplate);
            }

            //更新关联表bill_printerToTemplate
            IList<Bill_printerToTemplate> printerttotemplates = _shipTempervice.GetAllPrinterToTmp();
            if (printerttotemplates != null && printerttotemplates.Count > 0)
            {
                _shipTemplateService.SynchPrinterToTemplate(printerttotemplates);
            }

            //更新发货单打印关联bill_logisticsNo
            IList<Bill_logisticsNo> billLogisticsNos = _shipTempervice.GetAllBillLogisticsNo();
            if (billLogisticsNos != null && billLogisticsNos.Count > 0)
            {
                // The copy runs last, after all table syncs have returned; an exception in any
                // sync means no files are copied.
                _shipTemplateService.SynchBillLogisticsNo(billLogisticsNos);
            }
            //复制主控物流单模板

            CopyReport();
        }
        /// <summary>
        /// 复制主控报表模板
        /// </summary>
        private void CopyReport()
        {
            // The source of the copy is the ORDERPRINT tool folder and the target is the
            // ORDERCOMMON folder, both relative to AppConfig's base directory.
            string newReportPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\Report";

            string orderCommonReportPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report";

            //将新版的模板文件复制到ORDERCOMMON中去
            string[] fileNames = Directory.GetFiles(newReportPath);

            string temFileName;
            string temOrderCommonFileName;
            foreach (string fileName in fileNames)
            {
                temFileName = Path.GetFileName(fileName);
                temOrderCommonFileName = orderCommonReportPath + "\\" + temFileName;

                // File.Copy without the overwrite flag throws when the target exists, so each
                // existing copy is deleted first. Files in the target that have no source
                // counterpart are left alone.
                if (File.Exists(temOrderCommonFileName))
                    File.Delete(temOrderCommonFileName);

                string oldPath = newReportPath + "\\" + temFileName;
                string newPath = orderCommonReportPath + "\\" + temFileName;
                File.Copy(oldPath, newPath);
            }


            // Template images are mirrored the same way as the report files.
            string newOrderTypePhotoPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERPRINT\\TemplatePhoto";

            string orderCommonOrderTypePhotoPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\TemplatePhoto";
            //将新版的模板文件复制到ORDERCOMMON中去
            string[] orderTypeFileNames = Directory.GetFiles(newOrderTypePhotoPath);

            string temOrderTypeFileName;
            string temOrderCommonOrderTypeFileName;
            foreach (string fileName in orderTypeFileNames)
            {
                temOrderTypeFileName = Path.GetFileName(fileName);
                temOrderCommonOrderTypeFileName = orderCommonOrderTypePhotoPath + "\\" + temOrderTypeFileName;

                if (File.Exists(temOrderCommonOrderTypeFileName))
                    File.Delete(temOrderCommonOrderTypeFileName);

                string oldPath = newOrderTypePhotoPath + "\\" + temOrderTypeFileName;
                string newPath = orderCommonOrderTypePhotoPath + "\\" + temOrderTypeFileName;
                File.Copy(oldPath, newPath);
            }

        }

        #endregion

       

        public void OnOpenTool()
        {
            // The start presenter is resolved fresh on each open and only forwards to the order
            // list presenter's Start.
            IStartOrderPrintPresenter t = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            t.Start();
        }



        #region 上次升级的版本号
        /// <summary>
        /// 上次升级的版本号
        /// 版本号为上次的版本号
        /// </summary>
        private string LastVersion
        {
            get
            {
                // Returned whenever the file, the node or the read fails. It converts to 0 in
                // OnInitialTool, which skips the template upgrade.
                string verStr = "0.0"; //默认值

                try
                {
                    // The update folder is read from application config and is relative to the
                    // base directory; a trailing backslash is added before the file name is
                    // appended.
                    string serPath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!serPath.EndsWith("\\"))
                        serPath += "\\";
                    string serFile = serPath + "updateConfig.xml";
                    if (!File.Exists(serFile))
                        return verStr;

                    XmlConfigUtil serConfig = new XmlConfigUtil(serFile);
                    // Reads the "lastVer" node; CurVersion reads "curVer" from the same
                    // updateConfig.xml.
                    XmlNode node = serConfig.GetSeletedNode("lastVer");
                    if (node != null)
                    {
                        verStr = node.InnerText;
                    }
                    return verStr;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取上一版本号失败," + ex);
                    return verStr;
                }
            }
        }
        #endregion

        #region 当前版本号
        /// <summary>
        /// 当前版本号
        /// </summary>
        private string CurVersion
        {
            get
            {
                // Same fallback as LastVersion. A "0.0" current version converts to 0, which still
                // passes the 43200 check when the last version is known.
                string verStr = "0.0"; //默认值
                try
                {
                    string serPath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!serPath.EndsWith("\\"))
                        serPath += "\\";
                    string serFile = serPath + "updateConfig.xml";
                    if (!File.Exists(serFile))
                        return verStr;

                    XmlConfigUtil serConfig = new XmlConfigUtil(serFile);
                    XmlNode node = serConfig.GetSeletedNode("curVer");
                    if (node != null)
                    {
                        verStr = node.InnerText;
                    }
                    return verStr;
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取当前版本号失败," + ex);
                    return verStr;
                }
            }
        }
        #endregion

        #region 获取当前正在执行的DLLs文件所在的目录路径
        /// <summary>
        /// 获取当前正在执行的DLLs文件所在的目录路径
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the folder of the executing assembly's first module. This property serves
                // as the base for the database path in OnInitialTool, while CopyReport and the
                // version properties use AppConfig.CurrentDomainDirectory.
                string dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                // The trailing backslash lets callers append relative paths such as
                // "DB\\nsdata.sdf" directly.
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
