/*
 * Binds service classes to their IService interfaces. Most are plain one-to-one mappings, and two
 * are named alternatives of a shared interface. The Paipai and Amazon order-detail download
 * services are both registered as IDownloadBaseService, each keyed by the text of a
 * DownloadOrderSysTypeEnum member, so the implementation is picked by name when it is resolved.
 * Every other interface here appears in only one pair and is resolved by type. AddRegister only
 * adds to the builder it is given and must run before that builder is built.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
namespace jalrero.AmazonOrderPrint.Register
{
    /// <summary>
    /// 用于注册依赖解耦制造出来的Service
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// Called through IRegisterBase like the other registrars. The two download registrations
        /// further down pass DownloadOrderSysTypeEnum.Paipai.ToString() and
        /// DownloadOrderSysTypeEnum.Amazon.ToString() to Named. An enum's ToString yields the
        /// member name, so the keys are "Paipai" and "Amazon". Renaming either enum member changes
        /// its key along with it. Note also that InvoiceTmpService is bound to an interface spelled
        /// IInvoiceTemService, which is the type to request.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            //编辑打印备注信息Service
            builder.Register<jalrero.AmazonOrderPrint.Service.BatchEditPrintInfoService>()
                .As<jalrero.AmazonOrderPrint.IService.IBatchEditPrintInfoService>();

            //编辑卖家留言Service
            builder.Register<jalrero.AmazonOrderPrint.Service.BatchEditSellerNoteService>()
                .As<jalrero.AmazonOrderPrint.IService.IBatchEditSellerNoteService>();

            //编辑卖家备忘录Service
            builder.Register<jalrero.AmazonOrderPrint.Service.BatchEditSalerInfoService>()
                .As<jalrero.AmazonOrderPrint.IService.IBatchEditSalerInfoService>();

            //订单列表查询条件Service
            builder.Register<jalrero.AmazonOrderPrint.Service.OrderListService>()
                .As<jalrero.AmazonOrderPrint.IService.IOrderListService>();

            //管理物流方式Service
            builder.Register<jalrero.AmazonOrderPrint.Service.ManageDeleveryService>()
                .As<jalrero.AmazonOrderPrint.IService.IManageDeleveryService>();

            //管理商品简写Service
            builder.Register<jalrero.AmazonOrderPrint.Service.ManageShortTitleService>()
                .As<jalrero.AmazonOrderPrint.IService.IManageShortTitleService>();

            //设置订单列表显示列Service
            builder.Register<jalrero.AmazonOrderPrint.Service.ColumnShowsSetService>()
                .As<jalrero.AmazonOrderPrint.IService.IColumnShowsSetService>();

            //批量删除订单Service
            builder.Register<jalrero.AmazonOrderPrint.Service.BatchDeleteOrderService>()
                .As<jalrero.AmazonOrderPrint.IService.IBatchDeleteOrderService>();

            //导出订单Service
            builder.Register<jalrero.AmazonOrderPrint.Service.ExportOrderService>()
                .As<jalrero.AmazonOrderPrint.IService.IExportOrderService>();

            //亚马逊买家留言Service
            builder.Register<jalrero.AmazonOrderPrint.Service.BuyerMessageService>()
                .As<jalrero.AmazonOrderPrint.IService.IBuyerMessageService>();

            //选择个性化公共人员service
            builder.Register<jalrero.AmazonOrderPrint.Service.ChooseDiffPeopleService>()
                .As<jalrero.AmazonOrderPrint.IService.IChooseDiffPeopleService>();

            //批量获取波次单详情Service
            builder.Register<jalrero.AmazonOrderPrint.Service.BillOfLoadingService>()
                .As<jalrero.AmazonOrderPrint.IService.IBillOfLoadingService>();

            //订单发货显示service
            builder.Register<jalrero.AmazonOrderPrint.Service.BatchSendItemService>()
                .As<jalrero.AmazonOrderPrint.IService.IBatchSendItemService>();

            //订单评价显示service
            builder.Register<jalrero.AmazonOrderPrint.Service.BatchTradeRateService>()
                .As<jalrero.AmazonOrderPrint.IService.IBatchTradeRateService>();

            //发票模板管理Service
            builder.Register<jalrero.AmazonOrderPrint.Service.InvoiceTmpService>()
                .As<jalrero.AmazonOrderPrint.IService.IInvoiceTemService>();

            // ShipTemplateService has no label but is registered like the labelled pairs around
            // it. It maps to IShipTemplateService only, with no name attached.
            builder.Register<jalrero.AmazonOrderPrint.Service.ShipTemplateService>()
                .As<jalrero.AmazonOrderPrint.IService.IShipTemplateService>();

            //打印设置Service
            builder.Register<jalrero.AmazonOrderPrint.Service.PrintSetService>()
                .As<jalrero.AmazonOrderPrint.IService.IPrintSetService>();

            //系统设置Service
            builder.Register<jalrero.AmazonOrderPrint.Service.UserConfigService>()
                .As<jalrero.AmazonOrderPrint.IService.IUserConfigService>();

            //选择打印机与模板Service
            builder.Register<jalrero.AmazonOrderPrint.Service.ChoosePrinterAndTmpService>()
                .As<jalrero.AmazonOrderPrint.IService.IChoosePrinterAndTmpService>();

            //店铺操作人Service
            builder.Register<jalrero.AmazonOrderPrint.Service.ChooseSalerService>()
                .As<jalrero.AmazonOrderPrint.IService.IChooseSalerService>();

            //拍拍订单详情下载Service
            builder.Register<jalrero.AmazonOrderPrint.Service.DownloadOfPaipaiOrderDetailService>()
                .As<jalrero.AmazonOrderPrint.IService.IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.Paipai.ToString());

            //亚马逊订单详情下载Service
            builder.Register<jalrero.AmazonOrderPrint.Service.DownloadOfAmazonOrderDetailService>()
                .As<jalrero.AmazonOrderPrint.IService.IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.Amazon.ToString());

            //订单详情下载Service
            builder.Register<jalrero.AmazonOrderPrint.Service.DownloadOfOrderDetailService>()
                .As<jalrero.AmazonOrderPrint.IService.IDownloadOfOrderDetailService>();


            // DeleverBillSetCntService is an unnamed, one-to-one registration. It sits between the
            // named download services and the order-print services. Its position does not matter,
            // because no other pair shares its interface.
            builder.Register<jalrero.AmazonOrderPrint.Service.DeleverBillSetCntService>()
                .As<jalrero.AmazonOrderPrint.IService.IDeleverBillSetCntService>();

            //获取物流方式
            builder.Register<jalrero.AmazonOrderPrint.Service.DownloadDeleveryByShopService>()
                .As<jalrero.AmazonOrderPrint.IService.IDownloadDeleveryByShopService>();

            // The Delivery, LogisticsPlurality and LogisticsSingle order-print services are
            // registered under three separate interfaces. Each one is requested by its own
            // interface type, rather than being chosen by a name the way the download services
            // are.
            builder.Register<jalrero.AmazonOrderPrint.Service.OrdersPrintDeliveryService>()
                .As<jalrero.AmazonOrderPrint.IService.IOrdersPrintDeliveryService>();

            builder.Register<jalrero.AmazonOrderPrint.Service.OrdersPrintLogisticsPluralityService>()
                .As<jalrero.AmazonOrderPrint.IService.IOrdersPrintLogisticsPluralityService>();

            builder.Register<jalrero.AmazonOrderPrint.Service.OrdersPrintLogisticsSingleService>()
                .As<jalrero.AmazonOrderPrint.IService.IOrdersPrintLogisticsSingleService>();

            // PrintDeleverBaseService gets a registration of its own. It can therefore be resolved
            // directly by requesting IPrintDeleverBaseService.
            builder.Register<jalrero.AmazonOrderPrint.Service.PrintDeleverBaseService>()
                .As<jalrero.AmazonOrderPrint.IService.IPrintDeleverBaseService>();

            // PrintLogisticsBaseService likewise has its own pair and is resolved by requesting
            // IPrintLogisticsBaseService.
            builder.Register<jalrero.AmazonOrderPrint.Service.PrintLogisticsBaseService>()
                .As<jalrero.AmazonOrderPrint.IService.IPrintLogisticsBaseService>();

            //工具箱
            builder.Register<jalrero.AmazonOrderPrint.Service.ToolService>()
                .As<jalrero.AmazonOrderPrint.IService.IToolService>();

            // AmazonSendItemService is registered without a name. Only one class is bound to
            // IAmazonSendItemService.
            builder.Register<jalrero.AmazonOrderPrint.Service.AmazonSendItemService>()
                .As<jalrero.AmazonOrderPrint.IService.IAmazonSendItemService>();

            // GetGoodsPrintService and GetGoodsPrintBaseService are registered under two distinct
            // interfaces. Requesting IGetGoodsPrintService returns the first class and never the
            // base class.
            builder.Register<jalrero.AmazonOrderPrint.Service.GetGoodsPrintService>()
                .As<jalrero.AmazonOrderPrint.IService.IGetGoodsPrintService>();

            // The base class has its own interface, IGetGoodsPrintBaseService, so it can also be
            // resolved on its own.
            builder.Register<jalrero.AmazonOrderPrint.Service.GetGoodsPrintBaseService>()
                .As<jalrero.AmazonOrderPrint.IService.IGetGoodsPrintBaseService>();

            //用于订单批量删除不显示的订单
            builder.Register<jalrero.AmazonOrderPrint.Service.BatchDeleteOrderListService>()
                .As<jalrero.AmazonOrderPrint.IService.IBatchDeleteOrderListService>();

            //波次单订单排序设置
            builder.Register<jalrero.AmazonOrderPrint.Service.BillOrderSortSettingService>()
                .As<jalrero.AmazonOrderPrint.IService.IBillOrderSortSettingService>();
        }

    }
}
