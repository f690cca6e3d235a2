// Registers: the tool's registers (no part of this tool holds them): its start, each presenter, service and dao of the tool with the interface
// it implements, as the other order tools' registers do; the download service under the name that the download dialog's service asks for (DownloadELMDD).
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.ELMDDOrderPrint.Dao;
using jalrero.ELMDDOrderPrint.IDao;
using jalrero.ELMDDOrderPrint.IPresenter;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.Presenter;
using jalrero.ELMDDOrderPrint.Service;

namespace jalrero.ELMDDOrderPrint.Register
{
    /// <summary>
    /// 注册此工具的Presenter、服务与数据访问
    /// </summary>
    public class Registers : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>().SingletonScoped();
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>().SingletonScoped();
            builder.Register<DownloadOfOrderDetailPresenter>().As<IDownloadOfOrderDetailPresenter>().SingletonScoped();
            builder.Register<OrderConditionPrensernter>().As<IOrderConditionPrensernter>().SingletonScoped();
            builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>().SingletonScoped();
            builder.Register<BatchProductSendItemPresenter>().As<IBatchProductSendItemPresenter>().SingletonScoped();
            builder.Register<ShipTmpAndLogisticNoPresenter>().As<IShipTmpAndLogisticNoPresenter>().SingletonScoped();
            builder.Register<ManageShortTitlePresenter>().As<IManageShortTitlePresenter>().SingletonScoped();
            builder.Register<ManageDeleveryPresenter>().As<IManageDeleveryPresenter>().SingletonScoped();
            builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();

            builder.Register<BatchEditPrintInfoDao>().As<IBatchEditPrintInfoDao>();
            builder.Register<BatchSendItemDao>().As<IBatchSendItemDao>();
            builder.Register<BillOrderExpressCheckDao>().As<IBillOrderExpressCheckDao>();
            builder.Register<DistrictScreeningDao>().As<IDistrictScreeningDao>();
            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();
            builder.Register<DownloadOfELMDDOrderDetailDao>().As<IDownloadOfELMDDDetailDao>();
            builder.Register<ExportOrderDao>().As<IExportOrderDao>();
            builder.Register<InvoiceTmpDao>().As<IInvoiceTmpDao>();
            builder.Register<ManageDeleveryDao>().As<IManageDeleveryDao>();
            builder.Register<ManageShortTitleDao>().As<IManageShortTitleDao>();
            builder.Register<OrderListDao>().As<IOrderListDao>();
            builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();
            builder.Register<ToolDao>().As<IToolDao>();
            builder.Register<UserConfigDao>().As<IUserConfigDao>();

            builder.Register<BatchProductSendItemService>().As<IBatchProductSendItemService>();
            builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            builder.Register<BillOrderExpressCheckService>().As<IBillOrderExpressCheckService>();
            builder.Register<ChooseDiffPeopleService>().As<IChooseDiffPeopleService>();
            builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();
            builder.Register<DownloadOfELMDDOrderDetailService>().As<IDownloadBaseService>().Named("DownloadELMDD");
            builder.Register<ExportOrderService>().As<IExportOrderService>();
            builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();
            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();
            builder.Register<InvoiceTmpService>().As<IInvoiceTemService>();
            builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            builder.Register<ManageShortTitleService>().As<IManageShortTitleService>();
            builder.Register<OrderListService>().As<IOrderListService>();
        }
    }
}
