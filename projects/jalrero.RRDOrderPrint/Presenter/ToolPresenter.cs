// ToolPresenter: the start of the Renrendian order tool (no part of this tool holds it, nor any view or presenter), after the Beike tool's
// ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its tables from DB/rrdorder.sql), then shows
// the plain order list view (OrderListView) and serves it: the Renrendian shops (sys 42), the list of the list dao through OrderListService,
// the download through DownloadOfRRDOrderDetailService, the seller note, void/restore and the deletion of orders of shops no longer bound.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.RRDOrderPrint.Common;
using jalrero.RRDOrderPrint.DbEntity;
using jalrero.RRDOrderPrint.DbEntity.ViewEntity;
using jalrero.RRDOrderPrint.IPresenter;
using jalrero.RRDOrderPrint.IService;
using jalrero.RRDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.RRDOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        private readonly IDownloadBaseService _downloadBaseService;
        private readonly IOrderListService _orderListService;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IDownloadBaseService downloadBaseService, IOrderListService orderListService)
        {
            _downloadBaseService = downloadBaseService;
            _orderListService = orderListService;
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

        public IList<BeanWithImg> GetShop()
        {
            return _orderListService.GetShop();
        }

        /// <summary>
        /// 添加人人店网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 订单列表：所有打印状态、时间，按下单时间倒序，第一页
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId, int orderState, string keyWord)
        {
            return _orderListService.GetOrderListColumnAndData(shopId, orderState, -1, keyWord, -1, 0, 0, 1, 0).billOrderList;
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
        /// 卖家备注（保存在工具的订单里；人人店接口没有备注上传）
        /// </summary>
        public void SaveSellerNote(Bill_order order, string note)
        {
            order.Orderremark = note;
            _orderListService.SaveOrderDetail(order);
        }

        public void AbandonOrder(IList<int> orderIds)
        {
            _orderListService.AbandonOrder(orderIds);
        }

        public void RecoveryOrder(IList<int> orderIds)
        {
            _orderListService.RecoveryOrder(orderIds);
        }

        public void DelOrder()
        {
            _orderListService.DelOrder();
        }
    }
}
