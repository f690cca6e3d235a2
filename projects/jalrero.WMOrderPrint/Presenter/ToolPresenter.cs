// ToolPresenter: the start of the Weimob order tool (no part of this tool holds it, nor its main view or their presenters), after the Mogujie and
// 1号店 tools' ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its tables from DB/wmorder.sql),
// then shows the plain order list view (OrderListView) and serves it: the Weimob shops (sys 28), the orders of the tool's OrderListDao, the
// download through DownloadOfWMOrderDetailService with the conditions of OrderConditionPrensernter (the dialog DownloadView), the export
// through ExportOrderService, and the settings of the export fields, the sort (BillOrderSortSettingService) and the printers (PrintSetService).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WMOrderPrint.Common;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.DbEntity.ViewEntity;
using jalrero.WMOrderPrint.IDao;
using jalrero.WMOrderPrint.IPresenter;
using jalrero.WMOrderPrint.IService;
using jalrero.WMOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.WMOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        /// <summary>微盟的平台编号（sys_sysInfo 28）</summary>
        private const int WMSysId = 28;

        private readonly IDownloadBaseService _downloadBaseService;
        private readonly IOrderListDao _orderListDao;
        private readonly IUserConfigDao _userConfigDao;
        private readonly IExportOrderService _exportOrderService;
        private readonly IBillOrderSortSettingService _sortSettingService;
        private readonly IPrintSetService _printSetService;
        private IOrderConditionPrensernter _orderConditionPrensernter;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IDownloadBaseService downloadBaseService, IOrderListDao orderListDao, IUserConfigDao userConfigDao,
            IExportOrderService exportOrderService, IBillOrderSortSettingService sortSettingService, IPrintSetService printSetService)
        {
            _downloadBaseService = downloadBaseService;
            _orderListDao = orderListDao;
            _userConfigDao = userConfigDao;
            _exportOrderService = exportOrderService;
            _sortSettingService = sortSettingService;
            _printSetService = printSetService;
        }

        /// <summary>
        /// 订单下载条件的Presenter（第一次使用时从容器中取得）
        /// </summary>
        public IOrderConditionPrensernter OrderConditionPrensernter
        {
            get
            {
                if (_orderConditionPrensernter == null)
                {
                    _orderConditionPrensernter = ObjectGetter.GetPresenter<IOrderConditionPrensernter>();
                }
                return _orderConditionPrensernter;
            }
        }

        /// <summary>
        /// 加载工具时执行的操作：工具数据库，需要更新地区数据
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            _toolView = toolView;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.db");
            CommonData.Initial(toolView, "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false");
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
        }

        /// <summary>
        /// 打开工具：显示订单列表
        /// </summary>
        public void OnOpenTool()
        {
            if (_orderListView == null)
            {
                _orderListView = new OrderListView();
                _orderListView.Presenter = this;
            }
            _toolView.DisplayView(_orderListView);
            _orderListView.InitView();
        }

        /// <summary>
        /// 关闭工具（程序退出时不再询问）
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            if (beforeAppExit || toolView.GetCurrentDisplayView() == null)
            {
                return;
            }
            string strQuestion = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (XtraMessageBox.Show(strQuestion, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelClose = true;
            }
        }

        /// <summary>
        /// 微盟网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(WMSysId);
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        /// <summary>
        /// 添加微盟网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(WMSysId);
        }

        public IList<Bill_order> GetOrderList(int shopId)
        {
            return _orderListDao.GetOrderList(shopId);
        }

        /// <summary>
        /// 下载订单：下载条件的对话框
        /// </summary>
        public void ShowDownloadView(int shopId)
        {
            using (DownloadView view = new DownloadView(this, OrderConditionPrensernter.DisplayView, shopId))
            {
                view.ShowDialog();
                view.Controls.Remove(OrderConditionPrensernter.DisplayView);
            }
        }

        public bool CheckCondition()
        {
            return OrderConditionPrensernter.Check();
        }

        /// <summary>
        /// 下载条件：条件控件的取值，加上网店
        /// </summary>
        public OrderConditionEntity GetConditionValue(int shopId)
        {
            OrderConditionEntity condition = OrderConditionPrensernter.GetConditionValue(WMSysId);
            condition.ShopId = shopId;
            condition.SysId = WMSysId;
            return condition;
        }

        /// <summary>
        /// 下载订单：先取总数（服务的下载结果按它报告），再下载
        /// </summary>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = _downloadBaseService.GetOrderTotalResults(orderConditionEntity);
            if (!message.IsOk)
            {
                return message;
            }
            return _downloadBaseService.Download(orderConditionEntity);
        }

        /// <summary>
        /// 上次按订单编号下载时没有下载成功的编号（下载服务记下的）
        /// </summary>
        public string GetFailCodes()
        {
            return _userConfigDao.GetUserConfig("AppConfig", "WMFailCode", "WMCode", "");
        }

        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            return _exportOrderService.GetExportOrderTable(orderIdList);
        }

        /// <summary>
        /// 设置导出字段：勾选的按显示顺序导出，其余隐藏
        /// </summary>
        public void ShowExportColumnSet()
        {
            IList<Bill_exportField> fields = _exportOrderService.GetAllExportField();
            using (ColumnChooseView view = new ColumnChooseView("设置导出字段", "Fieldname", false))
            {
                view.LoadColumns(fields.Where(f => f.Canexport).Cast<object>(), fields.Where(f => !f.Canexport).Cast<object>());
                if (view.ShowDialog() == DialogResult.OK)
                {
                    _exportOrderService.SaveExportField(view.Hidden.Cast<Bill_exportField>().ToList(), view.Chosen.Cast<Bill_exportField>().ToList());
                }
            }
        }

        /// <summary>
        /// 排序设置：勾选的列按显示顺序排序，升序或降序
        /// </summary>
        public void ShowSortSetting()
        {
            Dictionary<string, string> sortColumns = _sortSettingService.GetSortColumn();
            IList<Bill_column> columns = _sortSettingService.GetAllColumn();
            using (ColumnChooseView view = new ColumnChooseView("排序设置", "Columnname", true))
            {
                view.LoadColumns(sortColumns.Keys.Select(code => columns.First(c => c.Columncode == code)).Cast<object>(),
                    columns.Where(c => !sortColumns.ContainsKey(c.Columncode)).Cast<object>());
                view.SortType = _sortSettingService.GetSortType();
                if (view.ShowDialog() == DialogResult.OK)
                {
                    _sortSettingService.SaveColumns(string.Join(",", view.Chosen.Cast<Bill_column>().Select(c => c.Columncode).ToArray()), view.SortType);
                }
            }
        }

        /// <summary>
        /// 打印设置：快递单打印机和发货单打印机（没有设置时新建）
        /// </summary>
        public void ShowPrintSet()
        {
            Bill_printSet printSet = _printSetService.GetPrintSet() ?? new Bill_printSet();
            using (PrintSetView view = new PrintSetView(_printSetService.GetCurrentPrinters(), printSet))
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    printSet.Usemultiprinter = false;
                    printSet.Modifytime = DateTime.Now;
                    _printSetService.SavePrintSet(printSet);
                }
            }
        }
    }
}
