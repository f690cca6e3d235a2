/*
 * Binds service interfaces to concrete service classes on an Autofac builder, alongside the
 * data-access and presenter registers in the same namespace. Most lines map one class to its own
 * interface. The two order-detail download classes instead share IDownloadBaseService and are told
 * apart by a name string taken from DownloadOrderSysTypeEnum, so code that wants a specific one
 * has to resolve it by that name. Like the other registers, this must run on the builder before
 * the builder is built.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.Service;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.DbEntity.Enum;

namespace jalrero.OrderPrint.Register
{
    /// <summary>
    /// Stateless. AddRegister, required by IRegisterBase, is its only member.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// Records service mappings without creating any instance. Apart from the shared download
        /// interface, each interface appears once, so the order of the unnamed lines does not
        /// affect resolution.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {

            // The batch-edit, order-list, short-title and column-setting services here share their
            // stems with data-access and presenter mappings in the other registers.
            builder.Register<BatchEditPrintInfoService>().As<IBatchEditPrintInfoService>();
            builder.Register<BatchEditSellerNoteService>().As<IBatchEditSellerNoteService>();
            builder.Register<BatchEditSalerInfoService>().As<IBatchEditSalerInfoService>();
            builder.Register<OrderListService>().As<IOrderListService>();
            builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            builder.Register<ManageShortTitleService>().As<IManageShortTitleService>();
            builder.Register<ColumnShowsSetService>().As<IColumnShowsSetService>();
            builder.Register<BatchDeleteOrderService>().As<IBatchDeleteOrderService>();
            builder.Register<ExportOrderService>().As<IExportOrderService>();
            builder.Register<BuyerMessageService>().As<IBuyerMessageService>();

            // 选择人
            builder.Register<ChooseDiffPeopleService>().As<IChooseDiffPeopleService>();
            // 添加标旗
            builder.Register<BillOfLoadingService>().As<IBillOfLoadingService>();
            // 批量打印宝贝明细
            builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            // 批量互评
            builder.Register<BatchTradeRateService>().As<IBatchTradeRateService>();
            // 发货单获取
            builder.Register<InvoiceTmpService>().As<IInvoiceTemService>();
            // 获取发货单模板
            builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            // 获取打印机模板
            builder.Register<PrintSetService>().As<IPrintSetService>();
            // 获取配置信息
            builder.Register<UserConfigService>().As<IUserConfigService>();
            // 选择打印机和模板
            builder.Register<ChoosePrinterAndTmpService>().As<IChoosePrinterAndTmpService>();
            // 选择发货人
            builder.Register<ChooseSalerService>().As<IChooseSalerService>();
            // 下载子类具体实现
            builder.Register<DownloadOfPaipaiOrderDetailService>().As<IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.DownloadOfPaipaiOrderDetailService.ToString());
            // Both download lines register the same IDownloadBaseService, and the Named key is
            // what separates them. The key is the enum member's identifier text, here
            // "DownloadOfTaobaoOrderDetailService", because enum ToString returns the member name.
            // For example, resolving IDownloadBaseService by
            // DownloadOrderSysTypeEnum.DownloadOfPaipaiOrderDetailService.ToString() yields the
            // Paipai class. Renaming an enum member changes its key, so any lookup has to build
            // the key the same way.
            builder.Register<DownloadOfTaobaoOrderDetailService>().As<IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.DownloadOfTaobaoOrderDetailService.ToString());
            // 下载宝贝详细
            builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();
            // 电子发货单数量设置
            builder.Register<DeleverBillSetCntService>().As<IDeleverBillSetCntService>();
            // 多宝贝合并下载
            builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();
            // 面单打印
            builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();
            // 物流面单打印
            builder.Register<OrdersPrintLogisticsPluralityService>().As<IOrdersPrintLogisticsPluralityService>();
            // 单张物流面单打印
            builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();
            // 基础打印方法
            builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();
            // 基础打印方法
            builder.Register<PrintLogisticsBaseService>().As<IPrintLogisticsBaseService>();

            // ToolService pairs with ToolDao and ToolPresenter in the other two registers.
            builder.Register<ToolService>().As<IToolService>();

            // GetGoodsPrintService and GetGoodsPrintBaseService each get their own interface. A
            // request for IGetGoodsPrintService returns only GetGoodsPrintService.
            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();

            // Registered separately from the line above, so the base service can be resolved on
            // its own through IGetGoodsPrintBaseService.
            builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();

            // 订单历史记录
            builder.Register<BatchDeleteOrderListService>().As<IBatchDeleteOrderListService>();

            // 批量获取物流单
            builder.Register<BatchUpdateLogisticsInfoService>().As<IBatchUpdateLogisticsInfoService>();
            //单据生成设置
            builder.Register<BillOrderSortSettingService>().As<IBillOrderSortSettingService>();
            //偏远地区设置
            builder.Register<DistrictScreeningService>().As<IDistrictScreeningService>();
            //偏远地区
            builder.Register<RemoteAreaSetService>().As<IRemoteAreaSetService>();

            // The last service mapping. It matches DeliveryMappingDao and DeliveryMappingPresenter
            // registered elsewhere in this namespace.
            builder.Register<DeliveryMappingService>().As<IDeliveryMappingService>();
        }
    }
}
