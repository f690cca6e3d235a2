// ToolPresenter: the start of the Beike youpin order tool (no part of this tool holds it, nor its main view or their presenters), after the Suning
// tool's ToolPresenter: it opens the tool's SQLite database DB/nsdata.db beside the assembly (CommonData, its tables from DB/bkyporder.sql) and the
// order modules' database, then shows the plain order list view (OrderListView) and serves it: the Beike shops (sys 47), the orders of the tool's
// own Dao, the download through DownloadOfEVVELINOrderDetailService, the delivery-note templates (ChoosePrinterAndTmpDao) and their print
// settings (DeleverBillSetCntPresenter).
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PelvoNo.Common;
using jalrero.PelvoNo.DbEntity;
using jalrero.PelvoNo.DbEntity.ViewEntity;
using jalrero.PelvoNo.IDao;
using jalrero.PelvoNo.IPresenter;
using jalrero.PelvoNo.IService;
using jalrero.PelvoNo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PelvoNo.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        /// <summary>贝壳优品的平台编号（sys_sysInfo 47）</summary>
        private const int BeiKeSysId = 47;

        private readonly IDownloadBaseService _downloadBaseService;
        private readonly IOrderListDao _orderListDao;
        private readonly IChoosePrinterAndTmpDao _choosePrinterAndTmpDao;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IDownloadBaseService downloadBaseService, IOrderListDao orderListDao, IChoosePrinterAndTmpDao choosePrinterAndTmpDao)
        {
            _downloadBaseService = downloadBaseService;
            _orderListDao = orderListDao;
            _choosePrinterAndTmpDao = choosePrinterAndTmpDao;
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
        /// 贝壳优品网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(BeiKeSysId);
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        /// <summary>
        /// 添加贝壳优品网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(BeiKeSysId);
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

        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpDao.GetAllSysInvoiceTmp();
        }

        /// <summary>
        /// 发货单打印内容设置
        /// </summary>
        public void ShowDeleverBillSetCntView(string templateFile)
        {
            ObjectGetter.GetPresenter<IDeleverBillSetCntPresenter>().Start(templateFile);
        }
    }
}
