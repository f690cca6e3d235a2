// ToolPresenter: the start of the 1号店 order tool (no part of this tool holds it, nor its main view or their presenters), after the Juanpi and
// Beike tools' ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its tables from DB/yhdorder.sql)
// and the order modules' database, then shows the plain order list view (OrderListView) and serves it: the 1号店 shops (SysHelper.CurrSysId),
// the orders of the tool's OrderListDao by its conditions, the mergeable orders as 合并功能设置 (SetBillOrderUnitView) turns them on (the
// Suning tool's order list reads its own setting so), the download through DownloadOfYhdOrderDetailService and the short titles
// (ManageShortTitlePresenter).
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.IPresenter;
using jalrero.YHDOrderPrint.IService;
using jalrero.YHDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.YHDOrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        private readonly IDownloadBaseService _downloadBaseService;
        private readonly IOrderListDao _orderListDao;
        private readonly IUserConfigDao _userConfigDao;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IDownloadBaseService downloadBaseService, IOrderListDao orderListDao, IUserConfigDao userConfigDao)
        {
            _downloadBaseService = downloadBaseService;
            _orderListDao = orderListDao;
            _userConfigDao = userConfigDao;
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
        /// 1号店网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(SysHelper.CurrSysId);
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        /// <summary>
        /// 添加1号店网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 订单列表的字段和订单（网店、订单状态、打印状态、关键字、下单/付款时间、排序、排列方式）
        /// </summary>
        public OrderGridColumnAndDataEntity GetOrderList(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState)
        {
            return _orderListDao.GetOrderListColumnAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState);
        }

        /// <summary>
        /// 可合并的待发货订单（同一收件人的多个订单）；合并功能设置里关闭了自动分拣时为null
        /// </summary>
        public OrderGridColumnAndDataEntity GetUniteOrderList(int shopId)
        {
            // SetBillOrderUnitView keeps the inverse of its box: a stored false (or nothing yet) is 开启.
            if (DataConvert.ToBoolean(_userConfigDao.GetUserConfig("AppConfig", "YHDUnite", "YHDIsUnite", "")))
            {
                return null;
            }
            return _orderListDao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 是否提示可合并订单（合并功能设置的“开启合并提示功能”）
        /// </summary>
        public bool IsUniteShow
        {
            get { return !DataConvert.ToBoolean(_userConfigDao.GetUserConfig("AppConfig", "YHDUniteShow", "YHDUniteShow", "")); }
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
        /// 商品简称
        /// </summary>
        public void ShowManageShortTitleView()
        {
            IManageShortTitlePresenter presenter = ObjectGetter.GetPresenter<IManageShortTitlePresenter>();
            presenter.Start();
            presenter.Dispose();
        }

        /// <summary>
        /// 合并功能设置
        /// </summary>
        public void SetBillOrderUnite()
        {
            SetBillOrderUnitView setBillOrderUnitView = new SetBillOrderUnitView();
            setBillOrderUnitView.InitView();
            setBillOrderUnitView.ShowDialog();
        }
    }
}
