/*
 * Wires the order tool's three layers into an Autofac container by pairing each interface with the
 * concrete class that should be handed out for it. PresenterRegister covers the view-layer
 * presenters, DaoRegister the data-access types and ServiceRegister the business services. Each
 * implements IRegisterBase through a single AddRegister method that only adds entries to the
 * ContainerBuilder passed in, and the classes share no state. Autofac only serves these mappings
 * from a container built after the registrations, so every AddRegister call has to run before the
 * caller builds it. Each interface is mapped exactly once across all three classes, so no
 * registration overrides another.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Register
{
    /// <summary>
    /// 视图层注册类
    /// </summary>
    public class PresenterRegister:IRegisterBase
    {
        /// <summary>
        /// Adds one mapping per presenter interface, so resolving, for example,
        /// IPresenter.IToolPresenter yields a Presenter.ToolPresenter. The method keeps no state
        /// and returns nothing; its whole effect is the set of entries left on the builder. Autofac
        /// satisfies constructor parameters when an instance is resolved, not while registering, so
        /// the order of these lines does not matter. What does matter is that every dependency a
        /// presenter's constructor asks for is registered somewhere on the same builder before it
        /// is built. Otherwise resolving that presenter fails at run time, not at compile time.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            /// <summary>
            /// 统计工具
            /// </summary>
            builder.Register<Presenter.ToolPresenter>().As<IPresenter.IToolPresenter>();

            /// <summary>
            /// 起始单号
            /// </summary>
            builder.Register<Presenter.StartOrderPrintPresenter>().As<IPresenter.IStartOrderPrintPresenter>();

            /// <summary>
            /// 批量修改打印信息
            /// </summary>
            builder.Register<Presenter.BatchEditPrintInfoPresenter>().As<IPresenter.IBatchEditPrintInfoPresenter>();

            /// <summary>
            /// 批量修改卖家留言
            /// </summary>
            builder.Register<Presenter.BatchEditSellerNotePresenter>().As<IPresenter.IBatchEditSellerNotePresenter>();

            /// <summary>
            /// 订单管理列表
            /// </summary>
            builder.Register<Presenter.OrderListPresenter>().As<IPresenter.IOrderListPresenter>();

            /// <summary>
            /// 批量修改备忘
            /// </summary>
            builder.Register<Presenter.BatchEditSalerInfoPresenter>().As<IPresenter.IBatchEditSalerInfoPresenter>();

            /// <summary>
            /// 快递单管理
            /// </summary>
            builder.Register<Presenter.ManageDeleveryPresenter>().As<IPresenter.IManageDeleveryPresenter>();

            /// <summary>
            /// 管理简称
            /// </summary>
            builder.Register<Presenter.ManageShortTitlePresenter>().As<IPresenter.IManageShortTitlePresenter>();

            /// <summary>
            /// 列显示
            /// </summary>
            builder.Register<Presenter.ColumnShowsSetPresenter>().As<IPresenter.IColumnShowsSetPresenter>();

            /// <summary>
            /// 批量删除订单
            /// </summary>
            builder.Register<Presenter.BatchDeleteOrderPresenter>().As<IPresenter.IBatchDeleteOrderPresenter>();

            /// <summary>
            /// 导出订单
            /// </summary>
            builder.Register<Presenter.ExportOrderPresenter>().As<IPresenter.IExportOrderPresenter>();

            /// <summary>
            /// 订单留言
            /// </summary>
            builder.Register<Presenter.BuyerMessagePresenter>().As<IPresenter.IBuyerMessagePresenter>();

            /// <summary>
            /// 批量物流公司
            /// </summary>
            builder.Register<Presenter.ChooseDiffPeoplePresenter>().As<IPresenter.IChooseDiffPeoplePresenter>();

            /// <summary>
            /// 货运单打印
            /// </summary>
            builder.Register<Presenter.BillOfLoadingPresenter>().As<IPresenter.IBillOfLoadingPresenter>();

            /// <summary>
            /// 批量发商品
            /// </summary>
            builder.Register<Presenter.BatchSendItemPresenter>().As<IPresenter.IBatchSendItemPresenter>();

            /// <summary>
            /// 批量评价
            /// </summary>
            builder.Register<Presenter.BatchTradeRatePresenter>().As<IPresenter.IBatchTradeRatePresenter>();

            /// <summary>
            /// 打印设置
            /// </summary>
            builder.Register<Presenter.PrintSetPresenter>().As<IPresenter.IPrintSetPresenter>();

            /// <summary>
            /// 发货单模板管理
            /// </summary>
            //[not built] builder.Register<Presenter.InvoiceTemplateManagePresenter>().As<IPresenter.IInvoiceTemplateManagePresenter>();

            /// <summary>
            /// 物流模板和物流单号设置窗体
            /// </summary>
            builder.Register<Presenter.ShipTmpAndLogisticNoPresenter>().As<IPresenter.IShipTmpAndLogisticNoPresenter>();

            /// <summary>
            /// 批量选择打印机和模板
            /// </summary>
            builder.Register<Presenter.ChoosePrinterAndTmpPresenter>().As<IPresenter.IChoosePrinterAndTmpPresenter>();

            /// <summary>
            /// 批量修改卖家
            /// </summary>
            builder.Register<Presenter.ChooseSalerPresenter>().As<IPresenter.IChooseSalerPresenter>();

            /// <summary>
            /// 发货单打印设置打印份数
            /// </summary>
            builder.Register<Presenter.DeleverBillSetCntPresenter>().As<IPresenter.IDeleverBillSetCntPresenter>();

            /// <summary>
            /// 按店铺提取单号
            /// </summary>
            builder.Register<Presenter.DownloadDeleveryByShopPresenter>().As<IPresenter.IDownloadDeleveryByShopPresenter>();

            /// <summary>
            /// 打印快递单
            /// </summary>
            builder.Register<Presenter.OrdersPrintPresenter>().As<IPresenter.IOrdersPrintPresenter>();

            /// <summary>
            /// 新增打单默认发件人
            /// </summary>
            builder.Register<Presenter.AddDzmdInfoPresenter>().As<IPresenter.IAddDzmdInfoPresenter>();

            /// <summary>
            /// 订单录入
            /// </summary>
            builder.Register<Presenter.OrderEnterPresenter>().As<IPresenter.IOrderEnterPresenter>();

            /// <summary>
            /// 检查并更新
            /// </summary>
            builder.Register<Presenter.UpdateSysDataPresenter>().As<IPresenter.IUpdateSysDatePresenter>();

            /// <summary>
            /// 批量修改物流费
            /// </summary>
            builder.Register<Presenter.BatchEditExpressPricePresenter>().As<IPresenter.IBatchEditExpressPricePresenter>();

            // The express-fee search presenter has no summary like its neighbours. It is looked up
            // by its interface type, so a caller asking for IPresenter.ISearchExpressFeePresenter
            // receives this class.
            builder.Register<Presenter.SearchExpressFeePresenter>().As<IPresenter.ISearchExpressFeePresenter>();

            // Registers the express-count search presenter under its own interface. Nothing else
            // is mapped to that interface, so no later line replaces this one.
            builder.Register<Presenter.SearchExpressCountPresenter>().As<IPresenter.ISearchExpressCountPresenter>();

            // Maps the order-pay-count search presenter. Like the lines around it, it adds to the
            // builder only and creates no instance until the interface is resolved.
            builder.Register<Presenter.SearchOrderPayCountPresenter>().As<IPresenter.ISearchOrderPayCountPresenter>();

            // Maps the district-data search presenter to its interface. A presenter left out of
            // this list would only fail when something tries to resolve it.
            builder.Register<Presenter.SearchDistrictDataPresenter>().As<IPresenter.ISearchDistrictDataPresenter>();

            // Registers the product-profit search presenter. Its interface is spelled
            // ISearchProductProfitDataPresenter here, while the matching Dao and Service
            // interfaces use other spellings, so each layer must be requested by its own exact
            // name.
            builder.Register<Presenter.SearchProductProfitDataPresenter>().As<IPresenter.ISearchProductProfitDataPresenter>();


            /// <summary>
            /// 批量删除订单
            /// </summary>
            builder.Register<Presenter.BatchDeleteOrderListPresenter>().As<IPresenter.IBatchDeleteOrderListPresenter>();
        }
    }

    /// <summary>
    /// 数据处理层注册类
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// Adds the data-access mappings in the same way as the presenter method, one interface to
        /// one class under the IDao and Dao namespaces. Because these interfaces live in their own
        /// namespace, none of them collides with a presenter or service interface of the same short
        /// name. The set differs from the presenter list: some Dao types such as ShipTemplateDao,
        /// UserConfigDao and InvoiceTmpDao have no presenter of the same name here, and some
        /// presenters have no Dao of the same name. Adding a presenter therefore does not on its
        /// own require a Dao line.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            /// <summary>
            /// 批量修改打印信息
            /// </summary>
            builder.Register<Dao.BatchEditPrintInfoDao>().As<IDao.IBatchEditPrintInfoDao>();

            /// <summary>
            /// 批量修改卖家留言
            /// </summary>
            builder.Register<Dao.BatchEditSellerNoteDao>().As<IDao.IBatchEditSellerNoteDao>();

            /// <summary>
            /// 批量修改备忘
            /// </summary>
            builder.Register<Dao.BatchEditSalerInfoDao>().As<IDao.IBatchEditSalerInfoDao>();

            /// <summary>
            /// 订单管理列表
            /// </summary>
            builder.Register<Dao.OrderListDao>().As<IDao.IOrderListDao>();

            /// <summary>
            /// 快递单管理
            /// </summary>
            builder.Register<Dao.ManageDeleveryDao>().As<IDao.IManageDeleveryDao>();

            /// <summary>
            /// 管理简称
            /// </summary>
            builder.Register<Dao.ManageShortTitleDao>().As<IDao.IManageShortTitleDao>();

            /// <summary>
            /// 列显示设置
            /// </summary>
            builder.Register<Dao.ColumnShowsSetDao>().As<IDao.IColumnShowsSetDao>();

            /// <summary>
            /// 批量删除订单
            /// </summary>
            builder.Register<Dao.BatchDeleteOrderDao>().As<IDao.IBatchDeleteOrderDao>();

            /// <summary>
            /// 导出订单
            /// </summary>
            builder.Register<Dao.ExportOrderDao>().As<IDao.IExportOrderDao>();

            /// <summary>
            /// 批量发商品
            /// </summary>
            builder.Register<Dao.BatchSendItemDao>().As<IDao.IBatchSendItemDao>();

            /// <summary>
            /// 批量评价
            /// </summary>
            builder.Register<Dao.BatchTradeRateDao>().As<IDao.IBatchTradeRateDao>();

            /// <summary>
            /// 打印设置
            /// </summary>
            builder.Register<Dao.PrintSetDao>().As<IDao.IPrintSetDao>();

            /// <summary>
            /// 快递物流配置
            /// </summary>
            builder.Register<Dao.ShipTemplateDao>().As<IDao.IShipTemplateDao>();

            /// <summary>
            /// 用户配置
            /// </summary>
            builder.Register<Dao.UserConfigDao>().As<IDao.IUserConfigDao>();

            /// <summary>
            /// 模板库
            /// </summary>
            builder.Register<Dao.InvoiceTmpDao>().As<IDao.IInvoiceTmpDao>();

            /// <summary>
            /// 批量选择打印机和模板
            /// </summary>
            builder.Register<Dao.ChoosePrinterAndTmpDao>().As<IDao.IChoosePrinterAndTmpDao>();

            /// <summary>
            /// 批量修改卖家
            /// </summary>
            builder.Register<Dao.ChooseSalerDao>().As<IDao.IChooseSalerDao>();

            /// <summary>
            /// 批量选择物流公司
            /// </summary>
            builder.Register<Dao.ChooseDiffPeopleDao>().As<IDao.IChooseDiffPeopleDao>();

            /// <summary>
            /// 货运单打印
            /// </summary>
            builder.Register<Dao.BillOfLoadingDao>().As<IDao.IBillOfLoadingDao>();

            /// <summary>
            /// 按店铺抓取单号
            /// </summary>
            builder.Register<Dao.DownloadDeleveryByShopDao>().As<IDao.IDownloadDeleveryByShopDao>();

            /// <summary>
            /// 打印物流单
            /// </summary>
            builder.Register<Dao.OrdersPrintDao>().As<IDao.IOrdersPrintDao>();

            // ToolDao is the one entry in this method without a summary. It pairs with the
            // ToolPresenter and ToolService mappings in the other two classes.
            builder.Register<Dao.ToolDao>().As<IDao.IToolDao>();

            /// <summary>
            /// 订单录入
            /// </summary>
            builder.Register<Dao.OrderEnterDao>().As<IDao.IOrderEnterDao>();

            /// <summary>
            /// 检查并更新
            /// </summary>
            builder.Register<Dao.UpdateSysDataDao>().As<IDao.IUpdateSysDataDao>();

            // Maps the express-price batch editing Dao. As with every line here, the builder
            // records the pairing only; nothing is constructed yet.
            builder.Register<Dao.BatchEditExpressPriceDao>().As<IDao.IBatchEditExpressPriceDao>();

            // Registers the express-fee search Dao under IDao.ISearchExpressFeeDao, matching the
            // presenter line of the same name.
            builder.Register<Dao.SearchExpressFeeDao>().As<IDao.ISearchExpressFeeDao>();

            // Maps the express-count search Dao to its interface. Each search feature is
            // registered once per layer across the three methods.
            builder.Register<Dao.SearchExpressCountDao>().As<IDao.ISearchExpressCountDao>();

            // Maps the order-pay-count search Dao. Resolution goes by interface type, so no other
            // class can answer for IDao.ISearchOrderPayCountDao unless it is registered for it.
            builder.Register<Dao.SearchOrderPayCountDao>().As<IDao.ISearchOrderPayCountDao>();

            // Registers the district-data search Dao to its interface.
            builder.Register<Dao.SearchDistrictDataDao>().As<IDao.ISearchDistrictDataDao>();

            // The class is SearchProductProfitDataDao, but the interface it answers for is spelled
            // ISearchProdctProfitDataDao. Consumers must request that exact spelling, because type
            // names are matched exactly.
            builder.Register<Dao.SearchProductProfitDataDao>().As<IDao.ISearchProdctProfitDataDao>();

            /// <summary>
            /// 批量删除订单
            /// </summary>
            builder.Register<Dao.BatchDeleteOrderListDao>().As<IDao.IBatchDeleteOrderListDao>();
        }
    }

    /// <summary>
    /// 业务处理层注册类
    /// </summary>
    public class ServiceRegister:IRegisterBase
    {
        /// <summary>
        /// Adds the business-service mappings from the IService namespace to the Service namespace.
        /// Several print-related base types, namely PrintDeleverBaseService,
        /// PrintLogisticsBaseService and GetGoodsPrintBaseService, get their own interfaces here.
        /// Resolving a base interface therefore returns the base class itself and not one of the
        /// more specific print services. The three OrdersPrint services are likewise separate
        /// interfaces, so a caller gets one of them only by asking for that interface. Like the
        /// other two methods, this one only records pairings, and it relies on the builder being
        /// built afterwards.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            /// <summary>
            /// 批量修改打印信息
            /// </summary>
            builder.Register<Service.BatchEditPrintInfoService>().As<IService.IBatchEditPrintInfoService>();

            /// <summary>
            /// 批量修改卖家留言
            /// </summary>
            builder.Register<Service.BatchEditSellerNoteService>().As<IService.IBatchEditSellerNoteService>();

            /// <summary>
            /// 批量修改备忘
            /// </summary>
            builder.Register<Service.BatchEditSalerInfoService>().As<IService.IBatchEditSalerInfoService>();

            /// <summary>
            /// 订单管理列表
            /// </summary>
            builder.Register<Service.OrderListService>().As<IService.IOrderListService>();

            /// <summary>
            /// 快递单管理
            /// </summary>
            builder.Register<Service.ManageDeleveryService>().As<IService.IManageDeleveryService>();

            /// <summary>
            /// 管理简称
            /// </summary>
            builder.Register<Service.ManageShortTitleService>().As<IService.IManageShortTitleService>();

            /// <summary>
            /// 列显示设置
            /// </summary>
            builder.Register<Service.ColumnShowsSetService>().As<IService.IColumnShowsSetService>();

            /// <summary>
            /// 批量删除订单
            /// </summary>
            builder.Register<Service.BatchDeleteOrderService>().As<IService.IBatchDeleteOrderService>();

            /// <summary>
            /// 导出订单
            /// </summary>
            builder.Register<Service.ExportOrderService>().As<IService.IExportOrderService>();

            /// <summary>
            /// 订单留言
            /// </summary>
            builder.Register<Service.BuyerMessageService>().As<IService.IBuyerMessageService>();

            /// <summary>
            /// 批量物流公司
            /// </summary>
            builder.Register<Service.ChooseDiffPeopleService>().As<IService.IChooseDiffPeopleService>();

            /// <summary>
            /// 货运单打印
            /// </summary>
            builder.Register<Service.BillOfLoadingService>().As<IService.IBillOfLoadingService>();

            /// <summary>
            /// 批量发商品
            /// </summary>
            builder.Register<Service.BatchSendItemService>().As<IService.IBatchSendItemService>();

            /// <summary>
            /// 批量评价
            /// </summary>
            builder.Register<Service.BatchTradeRateService>().As<IService.IBatchTradeRateService>();

            /// <summary>
            /// 模板库
            /// </summary>
            //[not built] builder.Register<Service.InvoiceTmpService>().As<IService.IInvoiceTemService>();

            /// <summary>
            /// 快递物流配置
            /// </summary>
            builder.Register<Service.ShipTemplateService>().As<IService.IShipTemplateService>();

            /// <summary>
            /// 打印设置
            /// </summary>
            builder.Register<Service.PrintSetService>().As<IService.IPrintSetService>();

            /// <summary>
            /// 用户配置
            /// </summary>
            builder.Register<Service.UserConfigService>().As<IService.IUserConfigService>();

            /// <summary>
            /// 批量选择打印机和模板
            /// </summary>
            builder.Register<Service.ChoosePrinterAndTmpService>().As<IService.IChoosePrinterAndTmpService>();

            /// <summary>
            /// 批量修改卖家
            /// </summary>
            builder.Register<Service.ChooseSalerService>().As<IService.IChooseSalerService>();

            /// <summary>
            /// 发货单打印设置打印份数
            /// </summary>
            builder.Register<Service.DeleverBillSetCntService>().As<IService.IDeleverBillSetCntService>();

            /// <summary>
            /// 按店铺提取单号
            /// </summary>
            builder.Register<Service.DownloadDeleveryByShopService>().As<IService.IDownloadDeleveryByShopService>();

            /// <summary>
            /// 快递单打印——快递网点打印快递单
            /// </summary>
            builder.Register<Service.OrdersPrintDeliveryService>().As<IService.IOrdersPrintDeliveryService>();

            /// <summary>
            /// 快递单打印——物流打单插件-单个物流单超过四个沙箱数据
            /// </summary>
            builder.Register<Service.OrdersPrintLogisticsPluralityService>().As<IService.IOrdersPrintLogisticsPluralityService>();

            /// <summary>
            /// 快递单打印——物流打单插件-单个物流单不超过四个沙箱数据
            /// </summary>
            builder.Register<Service.OrdersPrintLogisticsSingleService>().As<IService.IOrdersPrintLogisticsSingleService>();

            /// <summary>
            /// 快递单打印父类
            /// </summary>
            builder.Register<Service.PrintDeleverBaseService>().As<IService.IPrintDeleverBaseService>();

            /// <summary>
            /// 调用物流打印插件打印
            /// </summary>
            builder.Register<Service.PrintLogisticsBaseService>().As<IService.IPrintLogisticsBaseService>();

            /// <summary>
            /// 统计工具
            /// </summary>
            builder.Register<Service.ToolService>().As<IService.IToolService>();

            /// <summary>
            /// 商品拣货单普通模板
            /// </summary>
            builder.Register<Service.GetGoodsPrintService>().As<IService.IGetGoodsPrintService>();

            /// <summary>
            /// 商品拣货单服务基类
            /// </summary>
            builder.Register<Service.GetGoodsPrintBaseService>().As<IService.IGetGoodsPrintBaseService>();

            /// <summary>
            /// 菜鸟打印设置
            /// </summary>
            builder.Register<Service.CaiNiaoPrintSetService>().As<IService.ICaiNiaoPrintSetService>();

            /// <summary>
            /// 订单录入
            /// </summary>
            builder.Register<Service.OrderEnterService>().As<IService.IOrderEnterService>();

            /// <summary>
            /// 检查并更新
            /// </summary>
            builder.Register<Service.UpdateSysDataService>().As<IService.IUpdateSysDataService>();

            /// <summary>
            /// 批量修改物流费
            /// </summary>
            builder.Register<Service.BatchEditExpressPriceService>().As<IService.IBatchEditExpressPriceService>();

            // The interface name starts with a lowercase s as IsearchExpressFeeService. C# names
            // are case-sensitive, so consumers must request it with exactly that spelling to get
            // SearchExpressFeeService.
            builder.Register<Service.SearchExpressFeeService>().As<IService.IsearchExpressFeeService>();

            // Maps the express-count search service to its interface, mirroring the presenter and
            // Dao lines of the same feature.
            builder.Register<Service.SearchExpressCountService>().As<IService.ISearchExpressCountService>();

            // Registers the order-pay-count search service. No other line targets this interface,
            // so this class is always the one returned for it.
            builder.Register<Service.SearchOrderPayCountService>().As<IService.ISearchOrderPayCountService>();

            // Maps the district-data search service to its interface.
            builder.Register<Service.SearchDistrictDataService>().As<IService.ISearchDistrictDataService>();

            // Here both the class and the interface use the spelling SearchProdctProfitData. That
            // differs from SearchProductProfitDataPresenter and SearchProductProfitDataDao, so
            // each layer's name has to be looked up separately.
            builder.Register<Service.SearchProdctProfitDataService>().As<IService.ISearchProdctProfitDataService>();

            /// <summary>
            /// 批量删除订单
            /// </summary>
            builder.Register<Service.BatchDeleteOrderListService>().As<IService.IBatchDeleteOrderListService>();
        }
    }
}
