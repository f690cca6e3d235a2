/*
 * Handles opening, initialising and closing the tool. OnInitialTool builds a connection string for
 * either MySQL or a local .sdf file, upgrades the tool database with it and initialises shared
 * data. It then runs a long sequence of schema and base-data steps, many of them guarded by a
 * user-config flag so that they run once. Two cleanup jobs run on background threads while
 * initialisation continues. When the recorded last version is above zero and the current one is at
 * most 43200, templates are synchronised into the common order module and report files are copied
 * over. OnCloseTool asks for confirmation and stops the current view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.View;
using jalrero.DDDDOrderPrint.IView;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using System.Threading;
using System.Xml;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        private IToolService _service;
        private IInvoiceTemService _invoiceTemService;
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private IPrintSetService _printSetService;
        private jalrero.DDDDOrderPrint.IService.IShipTemplateService _shipTempervice;
        private IToolService _toolService;
        public ToolPresenter(IToolService service, IInvoiceTemService invoiceTemService, Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService,IPrintSetService printSetService,jalrero.DDDDOrderPrint.IService.IShipTemplateService shipTempervice, IToolService toolService)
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
        /// cancelClose starts as false, so the close goes ahead unless the user declines the
        /// prompt. With no displayed view, the method returns at once without prompting or stopping
        /// anything.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose,ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl ucView = toolView.GetCurrentDisplayView();
            if (ucView == null)
            {
                return;
            }
            string authority = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            authority += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            // When the application itself is exiting, no prompt is shown and the order-print
            // presenter is not disposed; only the view is stopped.
            if (!beforeAppExit)
            {
                DialogResult dr = XtraMessageBox.Show(authority, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
                // This is reached only after the user confirms with OK.
                IStartOrderPrintPresenter _isop = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
                _isop.Dispose();               
            }
            IStop snStop=null;
            // A view that does not implement IStop is closed without a stop call.
            if (ucView is IStop)
            {
                snStop = ucView as IStop;
            }

            if (snStop != null)
            {
                snStop.Stop();
            }

        }

        public void OnInitialTool(out System.Collections.Generic.IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // MySQL takes its server and port from AppConfig. Any other DbType uses the nsdata.sdf
            // file in the DB folder beside the executing assembly.
            string connString = string.Empty;
            if(AppConfig.DbType == DbTypeEnum.MySql)
            {
                connString = "Server=" + AppConfig.GetConfig("AppConfig", "MySqlConn", "Server") + ";";
                connString += "Port=" + AppConfig.GetConfig("AppConfig", "MySqlConn", "Port") + ";";
                connString += "Database=pddordernsdata;";
                connString += "UserId=root;";
                connString += "Password=" + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";";
            }
            else
            {
                // The path is built from the private CurrentDomainDirectory, which comes from the
                // executing assembly's first module. The rest of this class uses
                // AppConfig.CurrentDomainDirectory instead.
                string sdfDir = CurrentDomainDirectory + @"DB\nsdata.sdf";
                connString = @"Temp File Max Size = 4000;
                                    Data source=" + sdfDir + ";Password = " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 4000; Max Buffer Size = 4000";
            }
            // The tool database upgrade runs with the connection string just built and with the
            // SQL list chosen by the numeric DbType.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connString, UpdateDbSql.GetUpdateSql((int)AppConfig.DbType));            
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only logistics-company base data is requested for update.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.SysLogistics);//0725改为必须同步快递公司数据
            CommonData.Initial(toolView, connString);   

            // Shared data for this tool and for the common order module are both initialised
            // before any service step below runs.
            string orderCommon = "ORDERCOMMON";//通用订单打印的code
            Jalrero.OrderCommon.Common.CommonData.Initial(orderCommon);
            // LogisticsNoCountDel starts a background thread and returns at once, so its deletions
            // overlap with the service steps below. ExpressDel behaves the same way.
            LogisticsNoCountDel();


            _service.UpdateOrderCodeName();

            _service.InsertDDShopColumn();//增加查看小店字段（为0不显示）
            _service.CreateMaskShop();//创建脱敏的小店表

            _service.InsertSFRemarkColumn();//增加说明字段
            _service.InsertControlStateFiled();//增加自动控制预警状态
            _service.InsertControlStateColumn();
            _service.UpdateOuterCodeLength(); //修改字段的类型为nvarchar(40)
            _service.InsertSFFiled(); 
            _service.UpdateTwodimensioncodeLength();//修改字段的类型为nvarchar(100)
            _service.InsertPddReceiverstreetaddressFiled(); //增加地址里细地址1“和”细地址2“字段
            _service.InsertPddReceiverdistrictFiled();//增加“社区”字段
           _service.InsertOrderFiled();//添加一个顾客的订单数字段与首付时间字段
            _service.StartUpdateBaseData();
            _service.InsertColumnPddDistrictId();//拼多多更新代码1108：bill_orderReceiver增加pdddistrictid字段
            ExpressDel();//如果纯淘没删除快递公司则删除，如果是拼多多代码，则不会再删除了。

           _service.CreateRefundOrder();//添加上传售后单表
           _service.InsertPrintTime();
           _service.InsertColumnPrintCount();//添加单据打印次数
            _service.InsertPrintCount();       //单据打印次数+1
            _service.InsertColumnShipTime();
            _service.InsertShipTime();

            _service.InsertOuterCode();//添加外部单号字段

            _service.InsertColumnWeight();//添加订单发货时称重记录 1418升级中加
            _service.InsertWeight();//往27毕胜电子面单发货记录的里程表的表的首行添加重量数据
            _service.UpdataBill_column();
            //删除bill_userconfig中DDDDOrderPrint重复的用户配置
            bool isDeleteBillUserconfig = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DDDDOrderPrint", "UserConfig", "DeleteUserConfig", "false"));
            // Every guarded step follows one pattern: read a boolean user setting that defaults to
            // "false", run the step, then store "true". If the step throws, the setting is never
            // written, so the step runs again on the next start.
            if (isDeleteBillUserconfig==false)
            {
                _service.DeleteUserConfigBySection();
                ToolServer.ConfigData.SetUserConfig("DDDDOrderPrint", "UserConfig", "DeleteUserConfig", "true");
            }           

            _service.DefaultNums();//设置箱号和包裹数初始值
            _service.CreateJDTable();
            _service.InsertField();
            // updateBaseDate10005 runs here on every start, and once more under each of the two
            // flags below the first time those flags are read.
            _service.updateBaseDate10005();
            _service.InsertPrintNo();//添加唯一新号
            _service.InsertColumnPrintPageIndex();
            _service.InsertColumnPrintBatchTime();
            _service.InsertColumnProperty();
   
           bool insertPrintNo2 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo2", "false"));
            if (insertPrintNo2 == false)
            {
               // InsertPrintNo also runs unguarded above. This flag and the insertPrintNo flag
               // below each add one extra run on first start.
               _service.InsertPrintNo();
               ToolServer.ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo2", "true");
            }

            //修改物流下载时间为2017-10-14
            bool insertDownloadTime = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "insertDownloadTime", "false"));
            if (insertDownloadTime == false)
            {
                _service.InsertDownloadTime();
                ToolServer.ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "insertDownloadTime", "true");
            }

            //修改物流打印数量为0
            bool inserPrintNo = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo", "false"));
            if (inserPrintNo == false)
            {
                _service.InsertPrintNo();
                ToolServer.ConfigData.SetUserConfig("TaobaoOrderPrint", "bill_column", "insertPrintNo", "true");
            }

            //拼多多 修改百世汇通模板 反向时默认不打印
            bool updateBaseDate10005 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DDDDOrderPrint", "bill_column", "updateBaseDate10005new", "false"));
            if (updateBaseDate10005 == false)
            {
                _service.updateBaseDate10005();
                ToolServer.ConfigData.SetUserConfig("DDDDOrderPrint", "bill_column", "updateBaseDate10005new", "true");
            }

            //拼多多 修改百世汇通模板 反向时默认不打印
            bool updateBaseDate10005_2 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DDDDOrderPrint", "bill_column", "updateBaseDate10005", "false"));
            if (updateBaseDate10005_2 == false)
            {
                _service.updateBaseDate10005();
                ToolServer.ConfigData.SetUserConfig("DDDDOrderPrint", "bill_column", "updateBaseDate10005", "true");
            }

            //1688
            bool updateBaseDate10033 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "false"));
            if (updateBaseDate10033 == false)
            {
                _toolService.InsertBaseData10033();//插入1688备货单模板导出列
                ToolServer.ConfigData.SetUserConfig("Ixvonex", "Version", "updateBaseDate10033", "true");
            }

            //1688 修改百世汇通模板 反向时默认不打印
            bool updateBaseDate10032 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "false"));
            if (updateBaseDate10032 == false)
            {
                _service.updateBaseDate10032();
                ToolServer.ConfigData.SetUserConfig("Ixvonex", "bill_column", "updateBaseDate10032", "true");
            }

            //1688 修改百世汇通模板 反向时默认不打印
            bool updateBaseDate10031 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "false"));
            if (updateBaseDate10031 == false)
            {
                _service.updateBaseDate10031();
                ToolServer.ConfigData.SetUserConfig("OrderPrint", "bill_column", "updateBaseDate10031", "true");
            }

            //1212 新增1万条订单的扩展费
            bool orderPrintPrice = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "orderPrintPrice", "false"));
            if (orderPrintPrice == false)
            {
                _toolService.InsertBaseData();
                ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "orderPrintPrice", "true");
            }

             //唯品会打印数据源   > 百世汇通模板报验明细 
            _toolService.updateBaseDate10021();  

            //唯品会打印数据源   > 百世汇通模板增加 验货扫描次数 等自定义信息
            _toolService.UpdateBaseDate10023();  

            //唯品会打印数据源   > 百世汇通模板报验明细
            bool updateBaseDate10022 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DDDDOrderPrint", "bill_column", "updateBaseDate10022", "false"));
            if (updateBaseDate10022 == false)
            {
                _service.updateBaseDate10022();
                ToolServer.ConfigData.SetUserConfig("DDDDOrderPrint", "bill_column", "updateBaseDate10022", "true");
            }

            #region 修改导出模版开始：装箱清单 的静态标签信息问题

            //比较是否升级包版本
            int LastVersionInt = DataConvert.ToInt((LastVersion ?? "0").Replace(".", ""));    // 读取上一个版本信息
            int currvVersionInt = DataConvert.ToInt((CurVersion ?? "0").Replace(".", ""));  // 读取当前升级包信息

            // A last version of 0, as with a missing config file, skips the whole upgrade block.
            if (LastVersionInt > 0)
            {
                // A current version above 43200 also skips the upgrade.
                if (currvVersionInt <= 43200) //指定的特定版本
                {
                    bool orderPrint43200 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "43200", "false"));
                    if (orderPrint43200 == false)
                    {
                        // 升级：发货单配置Bill_logisticsNo表中数据中LicenceKey值为空的情况转为LicenceKey值等于模板Id
                        try
                        {
                            // Both settings are written only if the upgrade finishes.
                            // CopyReport43200 is marked done as well, because
                            // UpgradeInvoiceAndShipTemplate ends with CopyReport. On failure the
                            // error is logged and neither setting is written, so the upgrade is
                            // tried again on the next start.
                            UpgradeInvoiceAndShipTemplate();
                            ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "43200", "true");
                            ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("版本号：" + CurVersion + "升级失败，" + ex);
                        }
                    }
                    else
                    {
                        // 报表拷贝
                        bool isCopyReport52310 = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("Upgrade", "Version", "CopyReport43200", "false"));
                        // This branch is reached when the template upgrade was recorded but the
                        // report copy was not, so only the copy runs.
                        if (isCopyReport52310 == false)
                        {
                            CopyReport();
                            ToolServer.ConfigData.SetUserConfig("Upgrade", "Version", "CopyReport43200", "true");
                        }
                    }
                }
            }
            #endregion 修改导出模版结束：装箱清单 的静态标签信息问题
        }
        /// <summary>
        ///  删除快递公司
        /// </summary>
        public void ExpressDel()
        {
            // The job runs on a background thread, so initialisation continues without waiting for
            // it.
            Thread e_Thread = new Thread(ExpressDelStart);
            e_Thread.IsBackground = true;
            e_Thread.Start();
        }
        private void ExpressDelStart()
        {
            // The job runs until the deleteExpress setting is true. That setting is written only
            // after the loop ends with no ids left.
            bool partExpress = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "deleteExpress", "false"));
            if (partExpress == false)
            {
                IList<Bill_Express> list = _service.GetExpressId();
                if (list == null)
                {
                    return;
                }
                // Deletes the fetched batch one id at a time, then fetches again until the service
                // returns an empty list, so ids that appear meanwhile are removed as well. A null
                // first result ends the job without writing the setting, so the job runs again on
                // the next start.
                do
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        int id = list[i].Id;
                        _service.DelExpress(id);
                    }
                    list = _service.GetExpressId();
                } while (list.Count > 0);
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "deleteExpress", "true");
            }
        }
        /// <summary>
        /// 删除bill_logisticsNocount
        /// </summary>
        public void LogisticsNoCountDel()
        {
            Thread e_Thread = new Thread(LogisticsNoCountDelStart);
            e_Thread.IsBackground = true;
            e_Thread.Start();
        }
        private void LogisticsNoCountDelStart()
        {
            // Unlike ExpressDelStart, this job has no config flag and runs on every start. A null
            // or empty first result returns at once.
            IList<jalrero.DDDDOrderPrint.DbEntity.Bill_LogisticsNoCount> list = _service.GetLogisticsNoCountIds();
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // The same fetch, delete and refetch loop repeats until no ids remain.
            while (list.Count > 0)
            {
                foreach (jalrero.DDDDOrderPrint.DbEntity.Bill_LogisticsNoCount logisticsNoCount in list)
                {
                    int id = logisticsNoCount.Id;
                    _service.DelLogisticsNoCount(id);
                }
                list = _service.GetLogisticsNoCountIds();
            }
            Application.DoEvents();
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Reads invoice templates, ship templates with their labels, printer bindings and
        /// logistics numbers from the local ship-template service. Each non-null, non-empty set is
        /// pushed into the matching common-module service, and the reports are copied last.
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            IList<Sys_invoiceTmp> invoiceTmpList = _shipTempervice.GetInvoiceTmp();//所有发货单模板

            IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> shipTemplateList = _shipTempervice.GetShipTemplate();//发货单配置

            // 发货单模板 同步到 公共发货单模板
            if (invoiceTmpList != null && invoiceTmpList.Count > 0)
            {
                
                _invoiceTemService.SynchSysInvoiceTmp(invoiceTmpList, CommonData.ToolCode);
            }


            // 装箱清单配置从 发货单模板 同步到 装箱清单管理
            if (shipTemplateList != null && shipTemplateList.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(shipTemplateList);
            }

            IList<Bill_printerToTemplate> printerToTempList = _shipTempervice.GetAllPrinterToTmp();//所有打印机模板绑定
            // 装箱清单配置从 发货单配置 同步到 装箱清单管理
            if (printerToTempList != null && printerToTempList.Count > 0)
            {
                _shipTemplateService.SynchPrinterToTemplate(printerToTempList);
            }

            // 装箱清单配置从 发货单配置 同步到 装箱清单管理
            IList<Bill_logisticsNo> logisticsNoList = _shipTempervice.GetAllBillLogisticsNo();
            if (logisticsNoList != null && logisticsNoList.Count > 0)
            {
                _shipTemplateService.SynchBillLogisticsNo(logisticsNoList);
            }

            CopyReport();

        }
        /// <summary>
        /// Copies each top-level file from the ORDERPRINT Report and TemplatePhoto folders into the
        /// matching ORDERCOMMON folders; subfolders are not copied. Any existing target file is
        /// deleted first, because File.Copy without the overwrite flag throws when the target
        /// exists.
        /// </summary>
        private void CopyReport()
        {
            string fromPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERPRINT\Report";
            string endPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report";
            string[] files = System.IO.Directory.GetFiles(fromPath);
            foreach (string f in files)
            {
                string fileName = System.IO.Path.GetFileName(f);
                string deleteFile = endPath + "\\" + fileName;
                if (System.IO.File.Exists(deleteFile))
                {
                    System.IO.File.Delete(deleteFile);
                }
                string fromFile = fromPath + "\\" + fileName;
                string endFile = endPath + "\\" + fileName;
                System.IO.File.Copy(fromFile, endFile);
            }

            string fromPath2 = AppConfig.CurrentDomainDirectory + @"Tool\ORDERPRINT\TemplatePhoto";
            string endPath2 = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\TemplatePhoto";
            string[] files2 = System.IO.Directory.GetFiles(fromPath2);
            foreach (string f in files2)
            {
                string fileName = System.IO.Path.GetFileName(f);
                string deleteFile = endPath2 + "\\" + fileName;
                if (System.IO.File.Exists(deleteFile))
                {
                    System.IO.File.Delete(deleteFile);
                }
                string fromFile = fromPath2 + "\\" + fileName;
                string endFile = endPath2 + "\\" + fileName;
                System.IO.File.Copy(fromFile, endFile);
            }
        }
        /// <summary>
        /// 获取本地上个历史版本号
        /// </summary>
        private string LastVersion
        {
          // Reads the lastVer node from updateConfig.xml under the configured UpdatePath, adding a
          // trailing backslash to that path when needed. Returns "0.0" when the file or node is
          // missing, and null after logging when reading throws.
          get
          {
            string verStr = "0.0";
            try
            {
                string updatePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                if (!updatePath.EndsWith(@"\"))
                {
                    updatePath += @"\";
                }
                string updateFileName = updatePath + @"updateConfig.xml";
                if (!System.IO.File.Exists(updateFileName))
                {
                    return verStr;
                }
                XmlConfigUtil xmlConfig = new XmlConfigUtil(updateFileName);
                XmlNode node = xmlConfig.GetSeletedNode("lastVer");
                if (node != null)
                {
                    verStr = node.InnerText;
                }
                return verStr;
            }
            catch(Exception e)
            {
                Log.WriteLog("获取上一版本号失败," + e);
                return null;
            }
          }
        }
        /// <summary>
        /// 获取本地当前版本号
        /// </summary>
        private string CurVersion
        {
          // Uses the same lookup for the curVer node, with the same "0.0" and null results.
          get
          {
            string verStr = "0.0";
            try
            {
                string updatePath = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                if (!updatePath.EndsWith(@"\"))
                {
                    updatePath += @"\";
                }
                string updateFileName = updatePath + @"updateConfig.xml";
                if (!System.IO.File.Exists(updateFileName))
                {
                    return verStr;
                }
                XmlConfigUtil xmlConfig = new XmlConfigUtil(updateFileName);
                XmlNode node = xmlConfig.GetSeletedNode("curVer");
                if (node != null)
                {
                    verStr = node.InnerText;
                }
                return verStr;
            }
            catch(Exception e)
            {
                Log.WriteLog("获取当前版本号失败,"+e);
                return null;
            }
          }

        }
        public void OnOpenTool()
        {
            // Opening the tool hands control to the order-print presenter's Start.
            IStartOrderPrintPresenter _isop = ObjectGetter.GetPresenter<IStartOrderPrintPresenter>();
            _isop.Start();
        }
        #endregion
        private string CurrentDomainDirectory
        {
            get
            {
                // Adds a trailing backslash so that folder and file names can be appended
                // directly.
                string s = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!s.EndsWith(@"\"))
                {
                    s += @"\";
                }
                return s;
            }
        }

        #region 成员
        public static int templateMaxId;//自建模板
        public static int templateLableMaxId;//自建配置模板
        #endregion
    }
}
