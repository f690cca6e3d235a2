/*
 * Lifecycle presenter for the order print tool. OnInitialTool prepares the local database: it
 * builds a connection string for DB\nsdata.sdf next to the executing assembly and upgrades the
 * tool tables. It then initialises the shared data, runs a fixed series of schema and data steps
 * through the tool service, starts a bill_order index step on a background thread, and runs
 * several one-time base data updates, each guarded by a user config flag. OnOpenTool starts the
 * order print presenter, and OnCloseTool asks for confirmation and stops the displayed view.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using jalrero.JdOrderPrint.View;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using System.IO;
using System.Reflection;
using DevExpress.XtraEditors;

namespace jalrero.JdOrderPrint.Presenter
{
    public class ToolPresenter : IPresenter.IToolPresenter
    {
        private IService.IToolService _service;
        private Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService _invoiceTemService;
        private Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService _shipTemplateService;
        private IService.IPrintSetService _printSetService;
        private IService.IShipTemplateService _shipTempervice;
        /// <summary>
        /// Two services share the name IShipTemplateService: _shipTemplateService is the one in the
        /// OrderCommon LogisticsTmp namespace, and _shipTempervice is this tool's own.
        /// </summary>
        public ToolPresenter(IService.IToolService service
            , Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService invoiceTemService
            , Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService shipTemplateService
            , IService.IPrintSetService printSetService
            , IService.IShipTemplateService shipTempervice)
        {
            _service = service;

            _invoiceTemService = invoiceTemService;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;

            _shipTempervice = shipTempervice;
        }

        #region IToolPresenter 成员

        /// <summary>
        /// cancelClose starts as false, so an empty view, or a close during app exit, goes ahead
        /// without a prompt. Only a refused prompt sets it to true, and in that case Stop is not
        /// called.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl userControl = toolView.GetCurrentDisplayView();
            if (userControl == null)
            {
                // 如果当前显示的View 未null，不相应任何操作
                return;
            }

            //询问关闭
            string confirmMsg = string.Format("您确定要关闭工具【{0}】吗？", toolView.Caption);
            confirmMsg += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            if (!beforeAppExit)
            {
                // The prompt is shown only when the tool alone is closing; when the application
                // exits, the close goes ahead without asking.
                if (DevExpress.XtraEditors.XtraMessageBox.Show(confirmMsg, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            //工具视图停止
            IView.IStop iStop = null;
            // A view that doesn't implement IStop is closed without any stop call.
            if (userControl is IView.IStop)
            {
                iStop = userControl as IView.IStop;
            }
            if (iStop != null)
            {
                iStop.Stop();
            }
        }

        /// <summary>
        /// 初始化工具
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList"></param>
        /// <param name="toolView"></param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, Renrafen.ToolBox.Tool.ToolViewBase toolView)
        {
            // The database file sits in a DB folder under the assembly directory: a directory
            // D:\Tool gives D:\Tool\DB\nsdata.sdf.
            string fileName = CurrentDomainDirectory + @"DB\nsdata.sdf";
            string password = @"";
            // The same connection string goes to the tool table upgrade and to CommonData.Initial,
            // so both work on that one file.
            string strConnect = string.Format(@"Temp File Max Size = 2048;
                                    Data source={0};Password = {1};Max Database Size = 2048; Max Buffer Size = 2048", fileName, Encoding.UTF8.GetString(System.Convert.FromBase64String(password)));

            //更新工具表结构
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, strConnect, Common.UpdateDbSql.GetUpdateSql());

            // 需要更新的基础数据类型
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only logistics companies are reported back to the caller as base data to refresh.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.LogisticsCompany);

          // 更新基础数据
            _service.StartUpdateBaseData();
            //打印工具数据
            Common.CommonData.Initial(toolView, strConnect);

            //初始化面单工具数据,不需具体到各个面单，有实现就行
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");

            // The service steps from here run one after another on the calling thread, after both
            // CommonData initialisations above have completed.
            _service.UpdateTableColumnType();

            //为自定义SKU 加入简称列 添加快递公司表  
            _service.CreateSkuShortName();
            //添加重量列
             _service.InsertColumnWeight();

             //添加偏远地区
             _service.CreateRemoteArea();

             //添加地区筛选
             _service.CreateDistrictScreening();

             //添加标记列
             _service.InsertBillOrderColumn();

            //复制表
            _service.CopyBillOrder();

            // 添加订单长度列
            _service.UpdateLength();

            _service.InsertIsJPS();


            //添加订单类型，是否是国际订单，空运单单号
            _service.InsertOrderFiled();

            //添加物流单列打印次数
            _service.InsertColumnPrintCount();
            //添加物流单数据打印次数---default=0
            _service.InsertPrintCount();

            //投递单数据列
            _service.InsertInVoiceFiled();

            //投递单管理--删除是否显示字段列
            _service.InsertShowInvoiceFiled();

            // Starts the index step on a background thread and returns at once, so the one-time
            // updates below and the opening of the tool do not wait for it. As a background
            // thread, it does not keep the process alive on exit.
            CreatIndex();

            #region        步骤二:更新物流单的打印次数(logisticsNoCount=1)
            // Each one-time update reads a flag stored as text with default false, and sets it to
            // true only after the update returns, so each update runs once per user config. If the
            // update throws, the flag stays false and the update runs again on the next start.
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("JdOrderPrint", "bill_column", "logisticsNoCountAdd", "false")))
            {
                _service.UpdateSqlofLogisticsNoCount();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("JdOrderPrint", "bill_column", "logisticsNoCountAdd", "true");
            }
            #endregion

            //更新基础数据
            #region        更新基础数据10064
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("JdOrderPrint", "bill_column", "updateBaseDate10064", "false")))
            {
                _service.updateBaseDate10064();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("JdOrderPrint", "bill_column", "updateBaseDate10064", "true");
            }
            #endregion
            #region        更新基础数据10065
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("JdOrderPrint", "bill_column", "updateBaseDate10065", "false")))
            {
                _service.updateBaseDate10065();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("JdOrderPrint", "bill_column", "updateBaseDate10065", "true");
            }
            #endregion
            #region        更新基础数据10010
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("JdOrderPrint", "bill_column", "updateBaseDate10010", "false")))
            {
                _service.updateBaseDate10010();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("JdOrderPrint", "bill_column", "updateBaseDate10010", "true");
            }
            #endregion
            #region        更新基础数据10033
            // This flag is kept in section Version rather than bill_column, and the method it
            // guards is InsertBaseData10033.
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("JdOrderPrint", "Version", "updateBaseDate10033", "false")))
            {
                _service.InsertBaseData10033();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("JdOrderPrint", "Version", "updateBaseDate10033", "true");
            }
            #endregion
            #region        更新基础数据10009
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("JdOrderPrint", "bill_column", "updateBaseDate10009", "false")))
            {
                _service.updateBaseDate10009();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("JdOrderPrint", "bill_column", "updateBaseDate10009", "true");
            }
            #endregion
        }

        /// <summary>
        /// 将原面单工具文件夹的数据  同步到 订单面单 工具里面
        /// </summary>
        private void UpgradeInvoiceAndShipTemplate()
        {
            #region 复制数据到新增表(Sys_invoiceTmp)
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> listinvoice = _shipTempervice.GetInvoiceTmp();
            #endregion

            IDictionary<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate, IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable>> listship = _shipTempervice.GetShipTemplate();
            
            if (listinvoice != null && listinvoice.Count > 0)
            {
                _invoiceTemService.SynchSysInvoiceTmp(listinvoice, Common.CommonData.ToolCode);
            }

            if (listship != null && listship.Count > 0)
            {
                _shipTemplateService.SynchSysShipTemplate(listship);
            }

            //保存 打印机和快递面单模板关系
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> listPrinterTotmp = _shipTempervice.GetAllPrinterToTmp();
            if (listPrinterTotmp != null && listPrinterTotmp.Count > 0)
            {
                _shipTemplateService.SynchPrinterToTemplate(listPrinterTotmp);
            }

            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_logisticsNo> listLogisticsNo = _shipTempervice.GetAllBillLogisticsNo();
            if (listLogisticsNo != null && listLogisticsNo.Count > 0)
            {
                _shipTemplateService.SynchBillLogisticsNo(listLogisticsNo);
            }

            CopyReport();
        }

        private void CopyReport()
        {
            string sourceReportPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERPRINT\Report";
            string descReportPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report";
            foreach (string file in Directory.GetFiles(sourceReportPath))
            {
                string fileName = file.Substring(file.LastIndexOf(@"\") + 1);
 
                string filePathOfDesc = descReportPath + @"\" + fileName;
                if (File.Exists(filePathOfDesc))
                {
                    File.Delete(filePathOfDesc);
                }

                string filePathOfSource = sourceReportPath + @"\" + fileName;
                string destFile = descReportPath + @"\" + fileName;

                File.Copy(filePathOfSource, destFile);
            }


            string sourceTemplatePhotoPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERPRINT\TemplatePhoto";
            string descTemplatePhotoPath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\TemplatePhoto";
            foreach (string file in Directory.GetFiles(sourceTemplatePhotoPath))
            {
                string fileName = file.Substring(file.LastIndexOf(@"\") + 1);

                string filePathOfDesc = descTemplatePhotoPath + @"\" + fileName;
                if (File.Exists(filePathOfDesc))
                {
                    File.Delete(filePathOfDesc);
                }

                string filePathOfSource = sourceTemplatePhotoPath + @"\" + fileName;
                string destFile = descTemplatePhotoPath + @"\" + fileName;

                File.Copy(filePathOfSource, destFile);
            }
        }


        private string LastVersion
        {
            get
            {
                string lastVersion = "0.0";
                try
                {
                    string updatePath = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatePath.EndsWith(@"\"))
                    {
                        updatePath = updatePath + @"\";
                    }
                    string updateXmlFile = updatePath + @"updateConfig.xml";
                    if (!System.IO.File.Exists(updateXmlFile))
                    {
                        return lastVersion;
                    }
                    XmlConfigUtil xmlUtil = new XmlConfigUtil(updateXmlFile);
                    System.Xml.XmlNode node = xmlUtil.GetSeletedNode("lastVer");
                    if (node != null)
                    {
                        lastVersion = node.InnerText;
                    }
                    return lastVersion;
                }
                catch (System.Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取上一版本号失败," + ex);
                    return null;
                }
            }
        }

        private string CurVersion
        {
            get
            {
                string lastVersion = "0.0";
                try
                {
                    string updatePath = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
                    if (!updatePath.EndsWith(@"\"))
                    {
                        updatePath = updatePath + @"\";
                    }
                    string updateXmlFile = updatePath + @"updateConfig.xml";
                    if (!System.IO.File.Exists(updateXmlFile))
                    {
                        return lastVersion;
                    }
                    XmlConfigUtil xmlUtil = new XmlConfigUtil(updateXmlFile);
                    System.Xml.XmlNode node = xmlUtil.GetSeletedNode("curVer");
                    if (node != null)
                    {
                        lastVersion = node.InnerText;
                    }
                    return lastVersion;
                }
                catch (System.Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取当前版本号失败," + ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Opening the tool starts the start presenter fetched from ObjectGetter, which in turn
        /// starts the order list presenter.
        /// </summary>
        public void OnOpenTool()
        {
            ObjectGetter.GetPresenter<IPresenter.IStartOrderPrintPresenter>().Start();
        }

        #endregion


        #region 为订单表创建索引
        private void CreatIndex()
        {
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(StartCreaIndex));
            thread.IsBackground = true;
            thread.Start();
        }

        private void StartCreaIndex()
        {
            // Runs on the thread created by CreatIndex, not on the thread that called
            // OnInitialTool.
            _service.UpdateSqlofbill_order_index();
            System.Threading.Thread.CurrentThread.Abort();
        }


        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the directory of the executing assembly's first module and adds a trailing
                // backslash, so relative paths such as DB\nsdata.sdf can be appended directly.
                string currentPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!currentPath.EndsWith(@"\"))
                {
                    currentPath += @"\";
                }
                return currentPath;
            }
        }
        #endregion
    }
}
