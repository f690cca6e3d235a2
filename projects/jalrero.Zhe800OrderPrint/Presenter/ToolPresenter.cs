// ToolPresenter: the start of the Zhe800 order tool (no part of this tool holds it, nor its main view or any presenter), after the other order
// tools' ToolPresenter (the Dangdang, Mogujie and Beike youpin tools'): it opens the tool's SQLite database DB/nsdata.db beside the assembly
// (CommonData, its tables from DB/zhe800order.sql) and the order modules' data, upgrades it through its ToolService (the upgrade script, the
// waybill-number table, the order indexes and columns, the list's and the export's added fields, the express-slip templates' base data in the
// background), then shows the plain order list view (OrderListView) and serves it: the Zhe800 shops (sys 21), the orders of the tool's own dao,
// the download through DownloadOfZhe800OrderDetailService, the express slips through OrdersPrintLogisticsSingleService on the order modules'
// templates, the default sender through ChooseSalerDao and the rating mark through BatchTradeRateDao.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using jalrero.Zhe800OrderPrint.Common;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.DbEntity.ViewEntity;
using jalrero.Zhe800OrderPrint.IDao;
using jalrero.Zhe800OrderPrint.IPresenter;
using jalrero.Zhe800OrderPrint.IService;
using jalrero.Zhe800OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.Zhe800OrderPrint.Presenter
{
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        /// <summary>折800的平台编号（sys_sysInfo 21）</summary>
        private const int Zhe800SysId = 21;

        private readonly IToolService _toolService;
        private readonly IDownloadBaseService _downloadBaseService;
        private readonly IOrderListDao _orderListDao;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IChooseSalerDao _chooseSalerDao;
        private readonly IBatchTradeRateDao _batchTradeRateDao;
        private ToolViewBase _toolView;
        private OrderListView _orderListView;

        public ToolPresenter(IToolService toolService, IDownloadBaseService downloadBaseService, IOrderListDao orderListDao, IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService,
            IShipTemplateService shipTemplateService, IChooseSalerDao chooseSalerDao, IBatchTradeRateDao batchTradeRateDao)
        {
            _toolService = toolService;
            _downloadBaseService = downloadBaseService;
            _orderListDao = orderListDao;
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _shipTemplateService = shipTemplateService;
            _chooseSalerDao = chooseSalerDao;
            _batchTradeRateDao = batchTradeRateDao;
        }

        /// <summary>
        /// 加载工具时执行的操作：工具数据库与订单模块的数据，升级工具数据库，需要更新物流公司与地区数据
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            _toolView = toolView;
            string dbFile = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB"), "nsdata.db");
            string conn = "Data Source=" + dbFile + ";Pooling=true;FailIfMissing=false";
            CommonData.Initial(toolView, conn);
            Jalrero.OrderCommon.Common.CommonData.Initial("ORDERCOMMON");
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, _toolService.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.LogisticsCompany);
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AreaData);
            _toolService.UpdateSqlofLogisticsNoCount();
            _toolService.UpdateSqlofOrder();
            _toolService.InsertOrderFiled();
            _toolService.updateBaseDate10012();
            _toolService.InsertBaseData();
            _toolService.updateBaseDate10031();
            _toolService.updateBaseDate10032();
            _toolService.InsertBaseData10033();
            _toolService.StartUpdateBaseData();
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
        /// 折800网店（第一项为全部网店，值为0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeanImgs = ToolServer.ShopData.GetShopBeanImgsBySys(Zhe800SysId);
            shopBeanImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return shopBeanImgs;
        }

        /// <summary>
        /// 添加折800网店（外壳程序的网店设置）
        /// </summary>
        public bool CreateNewShop()
        {
            return ToolServer.ShopData.AddNewShopBySys(Zhe800SysId);
        }

        public IList<Bill_order> GetOrderList(int shopId)
        {
            return _orderListDao.GetOrderList(shopId);
        }

        /// <summary>
        /// 下载订单：先取总数（取不到时报告其错误），再下载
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
        /// 快递单模板（订单模块的模板）
        /// </summary>
        public IList<Sys_shipTemplate> GetShipTemplates()
        {
            return _shipTemplateService.GetAllShipTemplate(true);
        }

        /// <summary>
        /// 单个打印（或预览）快递单：每个订单一张，订单记下所用的模板和打印机；打印后标记为快递单已打印。返回打印服务的提示
        /// </summary>
        public string PrintLogistics(IList<Bill_order> orders, Sys_shipTemplate shipTemplate, string printer, bool isPreview)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in orders)
            {
                order.Logisticsprinter = printer;
                order.Logisticsprinttmpid = shipTemplate.Id;
                order.Logisticsprinttmpname = shipTemplate.ShipTemplateName;
                dicPrintNoAndOrderList[order.Ordercode] = new List<Bill_order> { order };
            }
            string message = string.Empty;
            if (isPreview)
            {
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicPrintNoAndOrderList, shipTemplate, false, null, ref message);
                return message;
            }
            _ordersPrintLogisticsSingleService.LogisticsPrinted(dicPrintNoAndOrderList, shipTemplate, false, null, ref message);
            foreach (Bill_order order in orders)
            {
                order.Islogisticsprinted = 1;
                order.Logisticsprinttime = DateTime.Now;
            }
            _chooseSalerDao.SaveOrder(orders);
            return message;
        }

        /// <summary>
        /// 订单的发货人设为默认发货人并保存；没有默认发货人时返回 null，订单不改
        /// </summary>
        public Bill_deliveryAddress SetDefaultSaler(IList<Bill_order> orders)
        {
            Bill_deliveryAddress address = _chooseSalerDao.GetDefaultAddress();
            if (address == null)
            {
                return null;
            }
            foreach (Bill_order order in orders)
            {
                order.Deliveryaddressid = address.Id;
                order.Deliveryaddress = address.Province + address.City + address.District + address.Streetaddress;
            }
            _chooseSalerDao.SaveOrder(orders);
            return address;
        }

        /// <summary>
        /// 评价：折800没有评价接口，评价记在订单上（买家已评的成为双方已评，其他成为卖家已评，同 part 102 的评价服务）。返回评价的订单数
        /// </summary>
        public int TradeRate(IList<int> orderIds)
        {
            int count = 0;
            foreach (int orderId in orderIds)
            {
                Bill_order order = _batchTradeRateDao.GetOrderById(orderId);
                if (order == null)
                {
                    Log.WriteLog("获取订单失败(id=" + orderId + ")");
                    continue;
                }
                order.Appraisestate = order.Appraisestate == 1 ? 3 : 2;
                order.Modifytime = DateTime.Now;
                _batchTradeRateDao.UpdateOrder(order);
                count++;
            }
            return count;
        }
    }
}
