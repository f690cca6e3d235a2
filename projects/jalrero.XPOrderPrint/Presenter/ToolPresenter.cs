// ToolPresenter: the start of the Shopee order tool (no part of this tool holds it), after the Pinduoduo tool's ToolPresenter (part 202), of
// which this tool is a copy: it opens the tool's SQLite database DB/nsdata.sdf beside the assembly (its tables from DB/xporder.sql, the order
// modules' from theirs), the order modules' database, runs the upgrades of its ToolService that this tool's service holds, and opens the
// order list through its presenter. The file is the one where the order modules open the orders of platform 45
// (SessionHelper.GetSessionBySysId: <PathGetter's XPORDER>/DB/nsdata.sdf).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.XPOrderPrint.Common;
using jalrero.XPOrderPrint.IPresenter;
using jalrero.XPOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        private readonly IToolService _service;

        public ToolPresenter(IToolService service)
        {
            _service = service;
        }

        /// <summary>
        /// 工具初始化：数据库、订单公共数据库、数据库升级
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            SysHelper.DbType = DbTypeEnum.SQLite;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.sdf");
            string connString = "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false";
            Session session = new Session(DbTypeEnum.SQLite, connString);
            ModuleTables.Apply(session, typeof(ToolPresenter).Assembly, "xporder.sql");
            string commonDb = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ModuleTables).Assembly.Location), "DB"), "nsdata.sdf");
            foreach (Session moduleSession in new[] { session, new Session(DbTypeEnum.SQLite, "Data Source=" + commonDb) })
            {
                ModuleTables.Apply(moduleSession, typeof(Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao).Assembly, "logisticstmp.sql");
                ModuleTables.Apply(moduleSession, typeof(Jalrero.OrderCommon.DzmdInfo.Dao.LogisticsNoCountDao).Assembly, "dzmdinfo.sql");
                ModuleTables.Apply(moduleSession, typeof(Jalrero.OrderCommon.DeliveryTmp.Dao.InvoiceTmpDao).Assembly, "deliverytmp.sql");
            }
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.交易);
            jalrero.XPOrderPrint.Common.CommonData.Initial(toolView, connString);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");

            #region 数据库升级
            _service.UpdateOuterCodeLength();        //增加交易号字段长度
            _service.InsertSFFiled();        //增加顺丰时效类型数据字段
            _service.InsertPddReceiverstreetaddressFiled();
            _service.InsertPddReceiverdistrictFiled();
            _service.InsertOrderFiled();
            _service.StartUpdateBaseData();
            _service.InsertColumnPddDistrictId();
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
            _service.UpdateEncyptDataLength();
            _service.UpdateSqlofbill_order_index();
            #endregion

            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("XPOrderPrint", "UserConfig", "DeleteUserConfig", "false")))
            {
                _service.DeleteUserConfigBySection();
                ToolServer.ConfigData.SetUserConfig("XPOrderPrint", "UserConfig", "DeleteUserConfig", "true");
            }
            _service.DefaultNums();
            _service.CreateJDTable();
            _service.InsertField();
            _service.updateBaseDate10005();
            _service.InsertPrintNo();
            _service.InsertColumnPrintPageIndex();  //已打印次序字段
            _service.InsertColumnPrintBatchTime();//添加已打印批次字段
            _service.InsertColumnProperty();  //订单表-  【宝贝已打印】
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("XPOrderPrint", "bill_column", "insertDownloadTime", "false")))
            {
                _service.InsertDownloadTime();
                ToolServer.ConfigData.SetUserConfig("XPOrderPrint", "bill_column", "insertDownloadTime", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("XPOrderPrint", "Version", "updateBaseDate10033", "false")))
            {
                _service.InsertBaseData10033();  //物流公司
                ToolServer.ConfigData.SetUserConfig("XPOrderPrint", "Version", "updateBaseDate10033", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("XPOrderPrint", "bill_column", "updateBaseDate10032", "false")))
            {
                _service.updateBaseDate10032();
                ToolServer.ConfigData.SetUserConfig("XPOrderPrint", "bill_column", "updateBaseDate10032", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("XPOrderPrint", "bill_column", "updateBaseDate10031", "false")))
            {
                _service.updateBaseDate10031();
                ToolServer.ConfigData.SetUserConfig("XPOrderPrint", "bill_column", "updateBaseDate10031", "true");
            }
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("XPOrderPrint", "Version", "orderPrintPrice", "false")))
            {
                _service.InsertBaseData();
                ToolServer.ConfigData.SetUserConfig("XPOrderPrint", "Version", "orderPrintPrice", "true");
            }
            _service.updateBaseDate10021();
            _service.UpdateBaseDate10023();
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("XPOrderPrint", "bill_column", "updateBaseDate10022", "false")))
            {
                _service.updateBaseDate10022();
                ToolServer.ConfigData.SetUserConfig("XPOrderPrint", "bill_column", "updateBaseDate10022", "true");
            }
        }

        /// <summary>
        /// 订单转移：删除无用的快递单（后台线程，只做一次）
        /// </summary>
        private void ExpressDel()
        {
            Thread thread = new Thread(ExpressDelStart);
            thread.IsBackground = true;
            thread.Start();
        }

        private void ExpressDelStart()
        {
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderCommon", "deleteExpress", "false")))
            {
                IList<Bill_Express> listExpress = _service.GetExpressId();
                while (listExpress != null && listExpress.Count > 0)
                {
                    foreach (Bill_Express express in listExpress)
                    {
                        _service.DelExpress(express.Id);
                    }
                    listExpress = _service.GetExpressId();
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderCommon", "deleteExpress", "true");
            }
        }

        /// <summary>
        /// 打开工具：订单列表
        /// </summary>
        public void OnOpenTool()
        {
            ObjectGetter.GetPresenter<IOrderListPresenter>().Start();
        }

        /// <summary>
        /// 关闭工具
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            if (beforeAppExit || toolView.GetCurrentDisplayView() == null)
            {
                return;
            }
            string strMsg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            strMsg += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            if (XtraMessageBox.Show(strMsg, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelClose = true;
            }
        }
    }
}
