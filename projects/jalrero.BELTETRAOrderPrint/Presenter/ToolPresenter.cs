// ToolPresenter: the start of the Chuchutong order tool (no part of this tool holds it, nor any view, presenter or service), after the 1号店
// and Jingua tools' ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its tables from
// DB/cctorder.sql), then shows the plain order list view (OrderListView) and serves it: the Chuchutong shops (SysHelper.CurrSysId), adding one
// through the shell's set-up, the orders of the tool's OrderListDao, and the download through DownloadOfBELTETRAOrderDetailService.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BELTETRAOrderPrint.Common;
using jalrero.BELTETRAOrderPrint.DbEntity;
using jalrero.BELTETRAOrderPrint.DbEntity.ViewEntity;
using jalrero.BELTETRAOrderPrint.IDao;
using jalrero.BELTETRAOrderPrint.IPresenter;
using jalrero.BELTETRAOrderPrint.IService;
using jalrero.BELTETRAOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.BELTETRAOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        private readonly IDownloadBaseService _downloadService;
        private readonly IOrderListDao _orderListDao;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IDownloadBaseService downloadService, IOrderListDao orderListDao)
        {
            _downloadService = downloadService;
            _orderListDao = orderListDao;
        }

        /// <summary>
        /// 加载工具时执行的操作：工具数据库，需要更新地区数据（订单保存时按地区名找收货地区）
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            _toolView = toolView;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.db");
            CommonData.Initial(toolView, "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false");
            _downloadService.ToolCode = toolView.Code;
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
        /// 楚楚通网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(SysHelper.CurrSysId);
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        /// <summary>
        /// 添加楚楚通网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId);
        }

        public IList<Bill_order> GetOrderList(int shopId, int state, string keyWord)
        {
            return _orderListDao.GetOrderList(shopId, state, keyWord);
        }

        /// <summary>
        /// 下载订单
        /// </summary>
        public DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            return _downloadService.Download(orderConditionEntity);
        }
    }
}
