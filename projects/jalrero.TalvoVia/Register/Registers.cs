// The tool's registers (no part of this tool holds them): each dao, service and presenter of the tool that builds, bound to its interface, as
// the Amazon tool's registers (part 226) bind theirs; the shell's ContainerBuilderFactory finds them when it loads Tool/FLWORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.TalvoVia.Dao;
using jalrero.TalvoVia.Presenter;
using jalrero.TalvoVia.Service;

namespace jalrero.TalvoVia.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BatchDeleteOrderListDao>().As<jalrero.TalvoVia.IDao.IBatchDeleteOrderListDao>();
            builder.Register<BatchTradeRateDao>().As<jalrero.TalvoVia.IDao.IBatchTradeRateDao>();
            builder.Register<ChooseSalerDao>().As<jalrero.TalvoVia.IDao.IChooseSalerDao>();
            builder.Register<DownloadOfPELRENIXOrderDetailDao>().As<jalrero.TalvoVia.IDao.IDownloadOfPELRENIXDetailDao>();
            builder.Register<InvoiceTmpDao>().As<jalrero.TalvoVia.IDao.IInvoiceTmpDao>();
            builder.Register<ManageShortTitleDao>().As<jalrero.TalvoVia.IDao.IManageShortTitleDao>();
            builder.Register<OrdersPrintDao>().As<jalrero.TalvoVia.IDao.IOrdersPrintDao>();
            builder.Register<BatchDeleteOrderDao>().As<jalrero.TalvoVia.IDao.IBatchDeleteOrderDao>();
            builder.Register<BatchEditPrintInfoDao>().As<jalrero.TalvoVia.IDao.IBatchEditPrintInfoDao>();
            builder.Register<BatchEditSalerInfoDao>().As<jalrero.TalvoVia.IDao.IBatchEditSalerInfoDao>();
            builder.Register<BatchEditSellerNoteDao>().As<jalrero.TalvoVia.IDao.IBatchEditSellerNoteDao>();
            builder.Register<BatchSendItemDao>().As<jalrero.TalvoVia.IDao.IBatchSendItemDao>();
            builder.Register<BillOfLoadingDao>().As<jalrero.TalvoVia.IDao.IBillOfLoadingDao>();
            builder.Register<BillOrderSortSettingDao>().As<jalrero.TalvoVia.IDao.IBillOrderSortSettingDao>();
            builder.Register<ChooseDiffPeopleDao>().As<IChooseDiffPeopleDao>();
            builder.Register<ChoosePrinterAndTmpDao>().As<jalrero.TalvoVia.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<ColumnShowsSetDao>().As<jalrero.TalvoVia.IDao.IColumnShowsSetDao>();
            builder.Register<DownloadDeleveryByShopDao>().As<jalrero.TalvoVia.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<ExportOrderDao>().As<jalrero.TalvoVia.IDao.IExportOrderDao>();
            builder.Register<ManageDeleveryDao>().As<jalrero.TalvoVia.IDao.IManageDeleveryDao>();
            builder.Register<OrderListDao>().As<jalrero.TalvoVia.IDao.IOrderListDao>();
            builder.Register<PrintSetDao>().As<jalrero.TalvoVia.IDao.IPrintSetDao>();
            builder.Register<ShipTemplateDao>().As<jalrero.TalvoVia.IDao.IShipTemplateDao>();
            builder.Register<ToolDao>().As<jalrero.TalvoVia.IDao.IToolDao>();
            builder.Register<UserConfigDao>().As<jalrero.TalvoVia.IDao.IUserConfigDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DownloadOfPELRENIXOrderDetailService>().As<jalrero.TalvoVia.IService.IDownloadBaseService>();
            builder.Register<DownloadOfOrderDetailService>().As<jalrero.TalvoVia.IService.IDownloadOfOrderDetailService>();
            builder.Register<BatchTradeRateService>().As<jalrero.TalvoVia.IService.IBatchTradeRateService>();
            builder.Register<BatchDeleteOrderListService>().As<jalrero.TalvoVia.IService.IBatchDeleteOrderListService>();
            builder.Register<BatchDeleteOrderService>().As<jalrero.TalvoVia.IService.IBatchDeleteOrderService>();
            builder.Register<BatchEditPrintInfoService>().As<jalrero.TalvoVia.IService.IBatchEditPrintInfoService>();
            builder.Register<BatchEditSalerInfoService>().As<jalrero.TalvoVia.IService.IBatchEditSalerInfoService>();
            builder.Register<BatchEditSellerNoteService>().As<jalrero.TalvoVia.IService.IBatchEditSellerNoteService>();
            builder.Register<BatchSendItemService>().As<jalrero.TalvoVia.IService.IBatchSendItemService>();
            builder.Register<BillOfLoadingService>().As<jalrero.TalvoVia.IService.IBillOfLoadingService>();
            builder.Register<BillOrderSortSettingService>().As<jalrero.TalvoVia.IService.IBillOrderSortSettingService>();
            builder.Register<BuyerMessageService>().As<jalrero.TalvoVia.IService.IBuyerMessageService>();
            builder.Register<ChooseDiffPeopleService>().As<jalrero.TalvoVia.IService.IChooseDiffPeopleService>();
            builder.Register<ChoosePrinterAndTmpService>().As<jalrero.TalvoVia.IService.IChoosePrinterAndTmpService>();
            builder.Register<ChooseSalerService>().As<jalrero.TalvoVia.IService.IChooseSalerService>();
            builder.Register<ColumnShowsSetService>().As<jalrero.TalvoVia.IService.IColumnShowsSetService>();
            builder.Register<DeleverBillSetCntService>().As<jalrero.TalvoVia.IService.IDeleverBillSetCntService>();
            builder.Register<DownloadDeleveryByShopService>().As<jalrero.TalvoVia.IService.IDownloadDeleveryByShopService>();
            builder.Register<ExportOrderService>().As<jalrero.TalvoVia.IService.IExportOrderService>();
            builder.Register<GetGoodsPrintBaseService>().As<jalrero.TalvoVia.IService.IGetGoodsPrintBaseService>();
            builder.Register<GetGoodsPrintService>().As<jalrero.TalvoVia.IService.IGetGoodsPrintService>();
            builder.Register<InvoiceTmpService>().As<jalrero.TalvoVia.IService.IInvoiceTemService>();
            builder.Register<ManageDeleveryService>().As<jalrero.TalvoVia.IService.IManageDeleveryService>();
            builder.Register<ManageShortTitleService>().As<jalrero.TalvoVia.IService.IManageShortTitleService>();
            builder.Register<OrderListService>().As<jalrero.TalvoVia.IService.IOrderListService>();
            builder.Register<OrdersPrintDeliveryService>().As<jalrero.TalvoVia.IService.IOrdersPrintDeliveryService>();
            builder.Register<OrdersPrintLogisticsPluralityService>().As<jalrero.TalvoVia.IService.IOrdersPrintLogisticsPluralityService>();
            builder.Register<OrdersPrintLogisticsSingleService>().As<jalrero.TalvoVia.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<PrintDeleverBaseService>().As<jalrero.TalvoVia.IService.IPrintDeleverBaseService>();
            builder.Register<PrintLogisticsBaseService>().As<jalrero.TalvoVia.IService.IPrintLogisticsBaseService>();
            builder.Register<PrintSetService>().As<jalrero.TalvoVia.IService.IPrintSetService>();
            builder.Register<ShipTemplateService>().As<jalrero.TalvoVia.IService.IShipTemplateService>();
            builder.Register<ToolService>().As<jalrero.TalvoVia.IService.IToolService>();
            builder.Register<UserConfigService>().As<jalrero.TalvoVia.IService.IUserConfigService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BuyerMessagePresenter>().As<jalrero.TalvoVia.IPresenter.IBuyerMessagePresenter>();
            builder.Register<InvoiceTemplateManagePresenter>().As<jalrero.TalvoVia.IPresenter.IInvoiceTemplateManagePresenter>();
            builder.Register<OrderConditionPrensernter>().As<jalrero.TalvoVia.IPresenter.IOrderConditionPrensernter>();
            builder.Register<ToolPresenter>().As<jalrero.TalvoVia.IPresenter.IToolPresenter>();
            builder.Register<AddDzmdInfoPresenter>().As<jalrero.TalvoVia.IPresenter.IAddDzmdInfoPresenter>();
            builder.Register<BatchDeleteOrderListPresenter>().As<jalrero.TalvoVia.IPresenter.IBatchDeleteOrderListPresenter>();
            builder.Register<BatchDeleteOrderPresenter>().As<jalrero.TalvoVia.IPresenter.IBatchDeleteOrderPresenter>();
            builder.Register<BatchEditPrintInfoPresenter>().As<jalrero.TalvoVia.IPresenter.IBatchEditPrintInfoPresenter>();
            builder.Register<BatchEditSalerInfoPresenter>().As<jalrero.TalvoVia.IPresenter.IBatchEditSalerInfoPresenter>();
            builder.Register<BatchEditSellerNotePresenter>().As<jalrero.TalvoVia.IPresenter.IBatchEditSellerNotePresenter>();
            builder.Register<BatchSendItemPresenter>().As<jalrero.TalvoVia.IPresenter.IBatchSendItemPresenter>();
            builder.Register<BatchTradeRatePresenter>().As<jalrero.TalvoVia.IPresenter.IBatchTradeRatePresenter>();
            builder.Register<BillOfLoadingPresenter>().As<jalrero.TalvoVia.IPresenter.IBillOfLoadingPresenter>();
            builder.Register<BillOrderSortSettingPresenter>().As<jalrero.TalvoVia.IPresenter.IBillOrderSortSettingPresenter>();
            builder.Register<ChooseDiffPeoplePresenter>().As<IChooseDiffPeoplePresenter>();
            builder.Register<ChoosePrinterAndTmpPresenter>().As<jalrero.TalvoVia.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<ChooseSalerPresenter>().As<jalrero.TalvoVia.IPresenter.IChooseSalerPresenter>();
            builder.Register<ColumnShowsSetPresenter>().As<jalrero.TalvoVia.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<DeleverBillSetCntPresenter>().As<jalrero.TalvoVia.IPresenter.IDeleverBillSetCntPresenter>();
            builder.Register<DownloadDeleveryByShopPresenter>().As<jalrero.TalvoVia.IPresenter.IDownloadDeleveryByShopPresenter>();
            builder.Register<DownloadOfOrderDetailPrensenter>().As<jalrero.TalvoVia.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<EditMerchantCodePresenter>().As<jalrero.TalvoVia.IPresenter.IEditMerchantCodePresenter>();
            builder.Register<ExportOrderPresenter>().As<jalrero.TalvoVia.IPresenter.IExportOrderPresenter>();
            builder.Register<ManageDeleveryPresenter>().As<jalrero.TalvoVia.IPresenter.IManageDeleveryPresenter>();
            builder.Register<ManageShortTitlePresenter>().As<jalrero.TalvoVia.IPresenter.IManageShortTitlePresenter>();
            builder.Register<OrderListPresenter>().As<jalrero.TalvoVia.IPresenter.IOrderListPresenter>();
            builder.Register<OrdersPrintPresenter>().As<jalrero.TalvoVia.IPresenter.IOrdersPrintPresenter>();
            builder.Register<PrintSetPresenter>().As<jalrero.TalvoVia.IPresenter.IPrintSetPresenter>();
            builder.Register<ShipTmpAndLogisticNoPresenter>().As<jalrero.TalvoVia.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<StartOrderPrintPresenter>().As<jalrero.TalvoVia.IPresenter.IStartOrderPrintPresenter>();
        }
    }
}
