// ToolPresenter: the start of the Meilishuo order tool (no part of this tool holds it, nor any view or presenter), after the Beike tool's
// ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its tables from DB/mlsorder.sql), then shows
// the plain order list view (OrderListView) and serves it: the Meilishuo shops (sys 15), the orders through OrderListService, the download
// through DownloadOfMLSOrderDetailService, the ship through IxvonexApiService (made with the order list service, as the other order tools'
// ship services make it; a shipped order is downloaded again), and the print settings (PrintSetView) through PrintSetService.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.MLSOrderPrint.Common;
using jalrero.MLSOrderPrint.DbEntity;
using jalrero.MLSOrderPrint.DbEntity.ViewEntity;
using jalrero.MLSOrderPrint.IPresenter;
using jalrero.MLSOrderPrint.IService;
using jalrero.MLSOrderPrint.Service;
using jalrero.MLSOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.MLSOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        /// <summary>美丽说的平台编号（sys_sysInfo 15）</summary>
        private const int MeilishuoSysId = 15;

        private readonly IDownloadBaseService _downloadBaseService;
        private readonly IOrderListService _orderListService;
        private readonly IPrintSetService _printSetService;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IDownloadBaseService downloadBaseService, IOrderListService orderListService, IPrintSetService printSetService)
        {
            _downloadBaseService = downloadBaseService;
            _orderListService = orderListService;
            _printSetService = printSetService;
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
        /// 美丽说网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(MeilishuoSysId);
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        /// <summary>
        /// 添加美丽说网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(MeilishuoSysId);
        }

        public IList<Bill_order> GetOrderList(int shopId)
        {
            return _orderListService.GetOrderList(shopId);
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

        public IList<Sys_shipCompany> GetShipCompanys()
        {
            return ToolServer.BaseData.GetShipCompanyList();
        }

        /// <summary>
        /// 发货：快递公司和运单号交给美丽说；成功（空串）后按订单编号重新下载该订单，否则返回平台的错误
        /// </summary>
        public string SendOrder(Bill_order order, int logisticsCompanyId, string logisticsNo)
        {
            order.Logisticscompanyid = logisticsCompanyId;
            order.Logisticsno = logisticsNo;
            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
            string error = new IxvonexApiService(_orderListService).DealItem(shop, order);
            if (string.IsNullOrEmpty(error))
            {
                _downloadBaseService.Download(new OrderConditionEntity { ShopId = order.Shopid, IsSearchByCode = true, OrderCodes = order.Ordercode, IsCoverProperty = true });
            }
            return error;
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public void ShowPrintSetView()
        {
            using (PrintSetView view = new PrintSetView())
            {
                view.Presenter = this;
                view.InitView(_printSetService.GetPrintSet(), GetCurrentPrinters());
                view.ShowDialog();
            }
        }

        public List<string> GetCurrentPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }

        public void SavePrintSet(Bill_printSet printSet)
        {
            _printSetService.SavePrintSet(printSet);
        }
    }
}
