// The tool's registers (no part of this tool holds them): each built Dao and service bound to its interface, as the other order tools'
// DaoRegister/ServiceRegister/PresenterRegister do; the shell's ContainerBuilderFactory runs them when it loads Tool/JDORDER/.
using Autofac.Builder;
using jalrero.JdOrderPrint.Dao;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.Presenter;
using jalrero.JdOrderPrint.Service;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownLoadOrderDetailDao>().As<IDownLoadOrderDetailDao>();
            builder.Register<OrdersPrintDao>().As<IOrdersPrintDao>();
            builder.Register<BatchSendItemDao>().As<IBatchSendItemDao>();
            builder.Register<BatchEditPrintInfoDao>().As<IBatchEditPrintInfoDao>();
            builder.Register<OrderListDao>().As<IOrderListDao>();
            builder.Register<ManageShortTitleDao>().As<IManageShortTitleDao>();
            builder.Register<ManageDeleveryDao>().As<IManageDeleveryDao>();
            builder.Register<InvoiceTmpDao>().As<IInvoiceTmpDao>();
            builder.Register<ToolDao>().As<IToolDao>();
            builder.Register<UserConfigDao>().As<IUserConfigDao>();
            builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();
            builder.Register<PrintSetDao>().As<IPrintSetDao>();
            builder.Register<DistrictScreeningDao>().As<IDistrictScreeningDao>();
            builder.Register<BatchDeleteOrderDao>().As<IBatchDeleteOrderDao>();
            builder.Register<ExportOrderDao>().As<IExportOrderDao>();
            builder.Register<BillOrderSortSettingDao>().As<IBillOrderSortSettingDao>();
            builder.Register<RemoteAreaSetDao>().As<IRemoteAreaSetDao>();
            builder.Register<ChooseDiffPeopleDao>().As<IChooseDiffPeopleDao>();
            builder.Register<ChooseSalerDao>().As<IChooseSalerDao>();
            builder.Register<ChoosePrinterAndTmpDao>().As<IChoosePrinterAndTmpDao>();
            builder.Register<DownloadDeleveryByShopDao>().As<IDownloadDeleveryByShopDao>();
            builder.Register<BillOfLoadingDao>().As<IBillOfLoadingDao>();
            builder.Register<BatchEditSalerInfoDao>().As<IBatchEditSalerInfoDao>();
            builder.Register<BatchDeleteOrderListDao>().As<IBatchDeleteOrderListDao>();
            builder.Register<BackUpOrderDataDao>().As<IBackUpOrderDataDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownloadOfOrderDetailService>().As<IDownloadOfOrderDetailService>();
            builder.Register<UserConfigService>().As<IUserConfigService>();
            builder.Register<ToolService>().As<IToolService>();
            builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            builder.Register<PrintSetService>().As<IPrintSetService>();
            builder.Register<OrderListService>().As<IOrderListService>();
            builder.Register<ColumnShowsSetService>().As<IColumnShowsSetService>();
            builder.Register<DistrictScreeningService>().As<IDistrictScreeningService>();
            builder.Register<BatchDeleteOrderService>().As<IBatchDeleteOrderService>();
            builder.Register<BatchSendItemService>().As<IBatchSendItemService>();
            builder.Register<ExportOrderService>().As<IExportOrderService>();
            builder.Register<ManageShortTitleService>().As<IManageShortTitleService>();
            builder.Register<BillOrderSortSettingService>().As<IBillOrderSortSettingService>();
            builder.Register<BuyerMessageService>().As<IBuyerMessageService>();
            builder.Register<RemoteAreaSetService>().As<IRemoteAreaSetService>();
            builder.Register<ChooseDiffPeopleService>().As<IChooseDiffPeopleService>();
            builder.Register<ChooseSalerService>().As<IChooseSalerService>();
            builder.Register<ChoosePrinterAndTmpService>().As<IChoosePrinterAndTmpService>();
            builder.Register<ManageDeleveryService>().As<IManageDeleveryService>();
            builder.Register<DownloadDeleveryByShopService>().As<IDownloadDeleveryByShopService>();
            builder.Register<PrintDeleverBaseService>().As<IPrintDeleverBaseService>();
            builder.Register<OrdersPrintDeliveryService>().As<IOrdersPrintDeliveryService>();
            builder.Register<BillOfLoadingService>().As<IBillOfLoadingService>();
            builder.Register<GetGoodsPrintBaseService>().As<IGetGoodsPrintBaseService>();
            builder.Register<GetGoodsPrintService>().As<IGetGoodsPrintService>();
            builder.Register<PrintLogisticsBaseService>().As<IPrintLogisticsBaseService>();
            builder.Register<OrdersPrintLogisticsSingleService>().As<IOrdersPrintLogisticsSingleService>();
            builder.Register<OrdersPrintLogisticsPluralityService>().As<IOrdersPrintLogisticsPluralityService>();
            builder.Register<BatchEditPrintInfoService>().As<IBatchEditPrintInfoService>();
            builder.Register<BatchEditSalerInfoService>().As<IBatchEditSalerInfoService>();
            builder.Register<BatchDeleteOrderListService>().As<IBatchDeleteOrderListService>();
            builder.Register<BackUpOrderDataService>().As<IBackUpOrderDataService>();
            builder.Register<ZhuzhuExpressCheckService>().As<IZhuzhuExpressCheckService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>();
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
            builder.Register<AddDzmdInfoPresenter>().As<IAddDzmdInfoPresenter>();
            builder.Register<BearkOrderSplitPresenter>().As<IBearkOrderSplitPresenter>();
            builder.Register<DistrictScreeningPresenter>().As<IDistrictScreeningPresenter>();
            builder.Register<DownloadOfOrderDetailPresenter>().As<IDownloadOfOrderDetailPresenter>();
            builder.Register<BatchDeleteOrderPresenter>().As<IBatchDeleteOrderPresenter>();
            builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>();
            builder.Register<BatchEditSellerNotePresenter>().As<IBatchEditSellerNotePresenter>();
            builder.Register<ExportOrderPresenter>().As<IExportOrderPresenter>();
            builder.Register<ManageShortTitlePresenter>().As<IManageShortTitlePresenter>();
            builder.Register<BillOrderSortSettingPresenter>().As<IBillOrderSortSettingPresenter>();
            builder.Register<BuyerMessagePresenter>().As<IBuyerMessagePresenter>();
            builder.Register<RemoteAreaSetPresenter>().As<IRemoteAreaSetPresenter>();
            builder.Register<ChooseDiffPeoplePresenter>().As<IChooseDiffPeoplePresenter>();
            builder.Register<ChooseSalerPresenter>().As<IChooseSalerPresenter>();
            builder.Register<ChoosePrinterAndTmpPresenter>().As<IChoosePrinterAndTmpPresenter>();
            builder.Register<ManageDeleveryPresenter>().As<IManageDeleveryPresenter>();
            builder.Register<DownloadDeleveryByShopPresenter>().As<IDownloadDeleveryByShopPresenter>();
            builder.Register<BillOfLoadingPresenter>().As<IBillOfLoadingPresenter>();
            builder.Register<PrintSetPresenter>().As<IPrintSetPresenter>();
            builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();
            builder.Register<ShipTmpAndLogisticNoPresenter>().As<IShipTmpAndLogisticNoPresenter>();
            builder.Register<EditMerchantCodePresenter>().As<IEditMerchantCodePresenter>();
            builder.Register<BatchEditPrintInfoPresenter>().As<IBatchEditPrintInfoPresenter>();
            builder.Register<BatchEditSalerInfoPresenter>().As<IBatchEditSalerInfoPresenter>();
            builder.Register<BatchDeleteOrderListPresenter>().As<IBatchDeleteOrderListPresenter>();
            builder.Register<BackUpOrderDataPresenter>().As<IBackUpOrderDataPresenter>();
            builder.Register<ColumnShowsSetPresenter>().As<IColumnShowsSetPresenter>();
            builder.Register<ZhuzhuExpresCheckPresenter>().As<IZhuzhuExpresCheckPresenter>();
            builder.Register<DeleverBillSetCntPresenter>().As<IDeleverBillSetCntPresenter>();
        }
    }
}
