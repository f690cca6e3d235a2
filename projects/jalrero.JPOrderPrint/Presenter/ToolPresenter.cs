// ToolPresenter: the start of the Juanpi order tool (no part of this tool holds it, nor its main view or their presenters), after the Beike and
// Suning tools' ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its tables from DB/jporder.sql) and
// the order modules' database, then shows the plain order list view (OrderListView) and serves it: the Juanpi shops (SysHelper.CurrSysId), the
// orders of the tool's own Dao by list (所有/待发货/已发货) with the columns set for it, the download through DownloadOfJPOrderDetailService, the
// column settings (ColumnShowsSetPresenter), the delivery-note templates (InvoiceTmpDao) and their print settings (DeleverBillSetCntPresenter).
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.JPOrderPrint.Common;
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.DbEntity.ViewEntity;
using jalrero.JPOrderPrint.IDao;
using jalrero.JPOrderPrint.IPresenter;
using jalrero.JPOrderPrint.IService;
using jalrero.JPOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.JPOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        private readonly IDownloadBaseService _downloadBaseService;
        private readonly IOrderListDao _orderListDao;
        private readonly IInvoiceTmpDao _invoiceTmpDao;
        private readonly IColumnShowsSetService _columnShowsSetService;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IDownloadBaseService downloadBaseService, IOrderListDao orderListDao, IInvoiceTmpDao invoiceTmpDao, IColumnShowsSetService columnShowsSetService)
        {
            _downloadBaseService = downloadBaseService;
            _orderListDao = orderListDao;
            _invoiceTmpDao = invoiceTmpDao;
            _columnShowsSetService = columnShowsSetService;
        }

        /// <summary>
        /// 加载工具时执行的操作：工具数据库、订单公共数据库，需要更新地区数据
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            _toolView = toolView;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.db");
            CommonData.Initial(toolView, "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false");
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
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
        /// 卷皮网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(SysHelper.CurrSysId);
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        /// <summary>
        /// 添加卷皮网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 订单列表（所有订单、待发货订单、已发货订单）
        /// </summary>
        public IList<Bill_grid> GetBillGrids()
        {
            return _columnShowsSetService.GetBillGrids();
        }

        /// <summary>
        /// 列表显示的字段（按显示顺序）
        /// </summary>
        public IList<Bill_gridColumn> GetGridColumns(string gridCode)
        {
            IList<Bill_gridColumn> billGridColumns;
            _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
            return billGridColumns;
        }

        /// <summary>
        /// 列表的订单：待发货订单为本地状态1，已发货订单为2（下载时的状态转换），所有订单不限状态
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId, string gridCode, string orderCode)
        {
            int state = gridCode == "DFH" ? 1 : gridCode == "YFH" ? 2 : -1;
            return _orderListDao.GetOrderList(shopId, state, orderCode);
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

        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _invoiceTmpDao.GetAllInvoiceTem();
        }

        /// <summary>
        /// 发货单打印内容设置
        /// </summary>
        public void ShowDeleverBillSetCntView(string templateFile)
        {
            ObjectGetter.GetPresenter<IDeleverBillSetCntPresenter>().Start(templateFile);
        }

        /// <summary>
        /// 列表字段显示设置：保存后为true
        /// </summary>
        public bool ShowColumnShowsSetView()
        {
            IColumnShowsSetPresenter presenter = ObjectGetter.GetPresenter<IColumnShowsSetPresenter>();
            bool saved = presenter.Start() == DialogResult.OK;
            presenter.Dispose();
            return saved;
        }
    }
}
