// The tool's registers (no FCC part holds them): each dao, service and presenter of the tool that builds, bound to its interface, as the
// Amazon tool's registers (part 226) bind theirs; the shell's ContainerBuilderFactory finds them when it loads Tool/FCCORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.SoldaFen.Dao;
using jalrero.SoldaFen.Presenter;
using jalrero.SoldaFen.Service;

namespace jalrero.SoldaFen.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BatchDeleteOrderListDao>().As<jalrero.SoldaFen.IDao.IBatchDeleteOrderListDao>();
            builder.Register<BatchTradeRateDao>().As<jalrero.SoldaFen.IDao.IBatchTradeRateDao>();
            builder.Register<ChooseSalerDao>().As<jalrero.SoldaFen.IDao.IChooseSalerDao>();
            builder.Register<DownLoadOrderDetailDao>().As<jalrero.SoldaFen.IDao.IDownLoadOrderDetailDao>();
            builder.Register<InvoiceTmpDao>().As<jalrero.SoldaFen.IDao.IInvoiceTmpDao>();
            builder.Register<ManageShortTitleDao>().As<jalrero.SoldaFen.IDao.IManageShortTitleDao>();
            builder.Register<OrdersPrintDao>().As<jalrero.SoldaFen.IDao.IOrdersPrintDao>();
            builder.Register<BatchDeleteOrderDao>().As<jalrero.SoldaFen.IDao.IBatchDeleteOrderDao>();
            builder.Register<BatchEditPrintInfoDao>().As<jalrero.SoldaFen.IDao.IBatchEditPrintInfoDao>();
            builder.Register<BatchEditSalerInfoDao>().As<jalrero.SoldaFen.IDao.IBatchEditSalerInfoDao>();
            builder.Register<BatchEditSellerNoteDao>().As<jalrero.SoldaFen.IDao.IBatchEditSellerNoteDao>();
            builder.Register<BatchSendItemDao>().As<jalrero.SoldaFen.IDao.IBatchSendItemDao>();
            builder.Register<BillOfLoadingDao>().As<jalrero.SoldaFen.IDao.IBillOfLoadingDao>();
            builder.Register<BillOrderSortSettingDao>().As<jalrero.SoldaFen.IDao.IBillOrderSortSettingDao>();
            builder.Register<ChooseDiffPeopleDao>().As<IChooseDiffPeopleDao>();
            builder.Register<ChoosePrinterAndTmpDao>().As<jalrero.SoldaFen.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<ColumnShowsSetDao>().As<jalrero.SoldaFen.IDao.IColumnShowsSetDao>();
            builder.Register<DownloadDeleveryByShopDao>().As<jalrero.SoldaFen.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<ExportOrderDao>().As<jalrero.SoldaFen.IDao.IExportOrderDao>();
            builder.Register<ManageDeleveryDao>().As<jalrero.SoldaFen.IDao.IManageDeleveryDao>();
            builder.Register<OrderListDao>().As<jalrero.SoldaFen.IDao.IOrderListDao>();
            builder.Register<PrintSetDao>().As<jalrero.SoldaFen.IDao.IPrintSetDao>();
            builder.Register<ShipTemplateDao>().As<jalrero.SoldaFen.IDao.IShipTemplateDao>();
            builder.Register<ToolDao>().As<jalrero.SoldaFen.IDao.IToolDao>();
            builder.Register<UserConfigDao>().As<jalrero.SoldaFen.IDao.IUserConfigDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownloadOfOrderDetailService>().As<jalrero.SoldaFen.IService.IDownloadOfOrderDetailService>();
            builder.Register<BatchDeleteOrderListService>().As<jalrero.SoldaFen.IService.IBatchDeleteOrderListService>();
            builder.Register<BatchDeleteOrderService>().As<jalrero.SoldaFen.IService.IBatchDeleteOrderService>();
            builder.Register<BatchEditPrintInfoService>().As<jalrero.SoldaFen.IService.IBatchEditPrintInfoService>();
            builder.Register<BatchEditSalerInfoService>().As<jalrero.SoldaFen.IService.IBatchEditSalerInfoService>();
            builder.Register<BatchEditSellerNoteService>().As<jalrero.SoldaFen.IService.IBatchEditSellerNoteService>();
            builder.Register<BatchSendItemService>().As<jalrero.SoldaFen.IService.IBatchSendItemService>();
            builder.Register<BillOfLoadingService>().As<jalrero.SoldaFen.IService.IBillOfLoadingService>();
            builder.Register<BillOrderSortSettingService>().As<jalrero.SoldaFen.IService.IBillOrderSortSettingService>();
            builder.Register<BuyerMessageService>().As<jalrero.SoldaFen.IService.IBuyerMessageService>();
            builder.Register<ChooseDiffPeopleService>().As<jalrero.SoldaFen.IService.IChooseDiffPeopleService>();
            builder.Register<ChoosePrinterAndTmpService>().As<jalrero.SoldaFen.IService.IChoosePrinterAndTmpService>();
            builder.Register<ChooseSalerService>().As<jalrero.SoldaFen.IService.IChooseSalerService>();
            builder.Register<ColumnShowsSetService>().As<jalrero.SoldaFen.IService.IColumnShowsSetService>();
            builder.Register<DeleverBillSetCntService>().As<jalrero.SoldaFen.IService.IDeleverBillSetCntService>();
            builder.Register<DownloadDeleveryByShopService>().As<jalrero.SoldaFen.IService.IDownloadDeleveryByShopService>();
            builder.Register<ExportOrderService>().As<jalrero.SoldaFen.IService.IExportOrderService>();
            builder.Register<GetGoodsPrintBaseService>().As<jalrero.SoldaFen.IService.IGetGoodsPrintBaseService>();
            builder.Register<GetGoodsPrintService>().As<jalrero.SoldaFen.IService.IGetGoodsPrintService>();
            builder.Register<InvoiceTmpService>().As<jalrero.SoldaFen.IService.IInvoiceTemService>();
            builder.Register<ManageDeleveryService>().As<jalrero.SoldaFen.IService.IManageDeleveryService>();
            builder.Register<ManageShortTitleService>().As<jalrero.SoldaFen.IService.IManageShortTitleService>();
            builder.Register<OrderListService>().As<jalrero.SoldaFen.IService.IOrderListService>();
            builder.Register<OrdersPrintDeliveryService>().As<jalrero.SoldaFen.IService.IOrdersPrintDeliveryService>();
            builder.Register<OrdersPrintLogisticsPluralityService>().As<jalrero.SoldaFen.IService.IOrdersPrintLogisticsPluralityService>();
            builder.Register<OrdersPrintLogisticsSingleService>().As<jalrero.SoldaFen.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<PrintDeleverBaseService>().As<jalrero.SoldaFen.IService.IPrintDeleverBaseService>();
            builder.Register<PrintLogisticsBaseService>().As<jalrero.SoldaFen.IService.IPrintLogisticsBaseService>();
            builder.Register<PrintSetService>().As<jalrero.SoldaFen.IService.IPrintSetService>();
            builder.Register<ShipTemplateService>().As<jalrero.SoldaFen.IService.IShipTemplateService>();
            builder.Register<ToolService>().As<jalrero.SoldaFen.IService.IToolService>();
            builder.Register<UserConfigService>().As<jalrero.SoldaFen.IService.IUserConfigService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BuyerMessagePresenter>().As<jalrero.SoldaFen.IPresenter.IBuyerMessagePresenter>();
            builder.Register<InvoiceTemplateManagePresenter>().As<jalrero.SoldaFen.IPresenter.IInvoiceTemplateManagePresenter>();
            builder.Register<OrderConditionPrensernter>().As<jalrero.SoldaFen.IPresenter.IOrderConditionPrensernter>();
            builder.Register<ToolPresenter>().As<jalrero.SoldaFen.IPresenter.IToolPresenter>();
            builder.Register<AddDzmdInfoPresenter>().As<jalrero.SoldaFen.IPresenter.IAddDzmdInfoPresenter>();
            builder.Register<BatchDeleteOrderListPresenter>().As<jalrero.SoldaFen.IPresenter.IBatchDeleteOrderListPresenter>();
            builder.Register<BatchDeleteOrderPresenter>().As<jalrero.SoldaFen.IPresenter.IBatchDeleteOrderPresenter>();
            builder.Register<BatchEditPrintInfoPresenter>().As<jalrero.SoldaFen.IPresenter.IBatchEditPrintInfoPresenter>();
            builder.Register<BatchEditSalerInfoPresenter>().As<jalrero.SoldaFen.IPresenter.IBatchEditSalerInfoPresenter>();
            builder.Register<BatchEditSellerNotePresenter>().As<jalrero.SoldaFen.IPresenter.IBatchEditSellerNotePresenter>();
            builder.Register<BatchSendItemPresenter>().As<jalrero.SoldaFen.IPresenter.IBatchSendItemPresenter>();
            builder.Register<BillOfLoadingPresenter>().As<jalrero.SoldaFen.IPresenter.IBillOfLoadingPresenter>();
            builder.Register<BillOrderSortSettingPresenter>().As<jalrero.SoldaFen.IPresenter.IBillOrderSortSettingPresenter>();
            builder.Register<ChooseDiffPeoplePresenter>().As<IChooseDiffPeoplePresenter>();
            builder.Register<ChoosePrinterAndTmpPresenter>().As<jalrero.SoldaFen.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<ChooseSalerPresenter>().As<jalrero.SoldaFen.IPresenter.IChooseSalerPresenter>();
            builder.Register<ColumnShowsSetPresenter>().As<jalrero.SoldaFen.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<DeleverBillSetCntPresenter>().As<jalrero.SoldaFen.IPresenter.IDeleverBillSetCntPresenter>();
            builder.Register<DownloadDeleveryByShopPresenter>().As<jalrero.SoldaFen.IPresenter.IDownloadDeleveryByShopPresenter>();
            builder.Register<DownloadOfOrderDetailPrensenter>().As<jalrero.SoldaFen.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<EditMerchantCodePresenter>().As<jalrero.SoldaFen.IPresenter.IEditMerchantCodePresenter>();
            builder.Register<ExportOrderPresenter>().As<jalrero.SoldaFen.IPresenter.IExportOrderPresenter>();
            builder.Register<ManageDeleveryPresenter>().As<jalrero.SoldaFen.IPresenter.IManageDeleveryPresenter>();
            builder.Register<ManageShortTitlePresenter>().As<jalrero.SoldaFen.IPresenter.IManageShortTitlePresenter>();
            builder.Register<OrderListPresenter>().As<jalrero.SoldaFen.IPresenter.IOrderListPresenter>();
            builder.Register<OrdersPrintPresenter>().As<jalrero.SoldaFen.IPresenter.IOrdersPrintPresenter>();
            builder.Register<PrintSetPresenter>().As<jalrero.SoldaFen.IPresenter.IPrintSetPresenter>();
            builder.Register<ShipTmpAndLogisticNoPresenter>().As<jalrero.SoldaFen.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<StartOrderPrintPresenter>().As<jalrero.SoldaFen.IPresenter.IStartOrderPrintPresenter>();
        }
    }
}
