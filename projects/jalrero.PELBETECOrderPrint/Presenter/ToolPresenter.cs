// ToolPresenter: the start of the Mogujie order tool (no part of this tool holds it, nor its main view or their presenters), after the other order
// tools' ToolPresenter (the Suning and Beike youpin tools'): it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its
// tables from DB/mgjorder.sql), then shows the plain order list view (OrderListView) and serves it: the Mogujie shops (sys 20), the orders of the
// tool's own Dao and the download through DownloadOfPELBETECOrderDetailService.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PELBETECOrderPrint.Common;
using jalrero.PELBETECOrderPrint.DbEntity;
using jalrero.PELBETECOrderPrint.DbEntity.ViewEntity;
using jalrero.PELBETECOrderPrint.IDao;
using jalrero.PELBETECOrderPrint.IPresenter;
using jalrero.PELBETECOrderPrint.IService;
using jalrero.PELBETECOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PELBETECOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        /// <summary>蘑菇街的平台编号（sys_sysInfo 20）</summary>
        private const int PelbetecSysId = 20;

        private readonly IDownloadBaseService _downloadBaseService;
        private readonly IOrderListDao _orderListDao;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IDownloadBaseService downloadBaseService, IOrderListDao orderListDao)
        {
            _downloadBaseService = downloadBaseService;
            _orderListDao = orderListDao;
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
        /// 蘑菇街网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(PelbetecSysId);
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        /// <summary>
        /// 添加蘑菇街网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(PelbetecSysId);
        }

        public IList<Bill_order> GetOrderList(int shopId)
        {
            return _orderListDao.GetOrderList(shopId);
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
    }
}
