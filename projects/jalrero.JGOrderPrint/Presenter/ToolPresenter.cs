// ToolPresenter: the start of the Jingua mall order tool (no part of this tool holds it, nor any view or presenter), after the 1号店 tool's
// ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its table from DB/jgorder.sql), then shows
// the plain order list view (OrderListView) and serves it: the Jingua shops (DownloadOfOrderDetailService.GetShop), adding one through the
// shell's set-up, the orders of the tool's OrderListDao, and the download through DownloadOfOrderDetailService (part 134).
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JGOrderPrint.Common;
using jalrero.JGOrderPrint.DbEntity;
using jalrero.JGOrderPrint.DbEntity.ViewEntity;
using jalrero.JGOrderPrint.IDao;
using jalrero.JGOrderPrint.IPresenter;
using jalrero.JGOrderPrint.IService;
using jalrero.JGOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.JGOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        private readonly IDownloadOfOrderDetailService _downloadService;
        private readonly IOrderListDao _orderListDao;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IDownloadOfOrderDetailService downloadService, IOrderListDao orderListDao)
        {
            _downloadService = downloadService;
            _orderListDao = orderListDao;
        }

        /// <summary>
        /// 加载工具时执行的操作：工具数据库
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            _toolView = toolView;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.db");
            CommonData.Initial(toolView, "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false");
            _downloadService.ToolCode = toolView.Code;
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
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
        /// 金瓜网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            return _downloadService.GetShop();
        }

        /// <summary>
        /// 添加金瓜网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(43);
        }

        public IList<Bill_order> GetOrderList(int shopId, int state, string keyWord)
        {
            return _orderListDao.GetOrderList(shopId, state, keyWord);
        }

        /// <summary>
        /// 下载订单：先取总数，再下载
        /// </summary>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = _downloadService.GetOrderTotalResults(orderConditionEntity);
            if (!message.IsOk)
            {
                return message;
            }
            return _downloadService.Download(orderConditionEntity);
        }
    }
}
