// The tool's registers (no KS part holds them): each Dao, service and presenter of the tool that builds, bound to its interface,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/KSORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.KSOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // The Daos that no KS part holds are written after the Douyin tool's (part 114), in Dao/.
            builder.Register<jalrero.KSOrderPrint.Dao.OrdersPrintDao>().As<jalrero.KSOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.BatchTradeRateDao>().As<jalrero.KSOrderPrint.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.BatchEditSalerInfoDao>().As<jalrero.KSOrderPrint.IDao.IBatchEditSalerInfoDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.ChooseSalerDao>().As<jalrero.KSOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.KSOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.KSOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.EncryptAndDecryptDataDao>().As<jalrero.KSOrderPrint.IDao.IEncryptAndDecryptDataDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.KSOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.UserConfigDao>().As<jalrero.KSOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.ToolDao>().As<jalrero.KSOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.PrintSetDao>().As<jalrero.KSOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.ShipTemplateDao>().As<jalrero.KSOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.KSOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.ChooseDiffPeopleDao>().As<jalrero.KSOrderPrint.IDao.IChooseDiffPeopleDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.KSOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.KSOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.ExportOrderDao>().As<jalrero.KSOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.BatchSendItemDao>().As<jalrero.KSOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.KSOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.DistrictScreeningDao>().As<jalrero.KSOrderPrint.IDao.IDistrictScreeningDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.KSOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.OrderListDao>().As<jalrero.KSOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.DownloadOfBRINERENDetailDao>().As<jalrero.KSOrderPrint.IDao.IDownloadOfBRINERENDetailDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.KSOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.KSOrderPrint.IDao.IBatchDeleteOrderListDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.BillOrderExpressCheckDao>().As<jalrero.KSOrderPrint.IDao.IBillOrderExpressCheckDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.KSOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.KSOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.KSOrderPrint.IDao.IManageShortTitleDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.KSOrderPrint.Service.BatchDeleteOrderService>().As<jalrero.KSOrderPrint.IService.IBatchDeleteOrderService>();
            builder.Register<jalrero.KSOrderPrint.Service.BatchEditPrintInfoService>().As<jalrero.KSOrderPrint.IService.IBatchEditPrintInfoService>();
            builder.Register<jalrero.KSOrderPrint.Service.BatchEditSalerInfoService>().As<jalrero.KSOrderPrint.IService.IBatchEditSalerInfoService>();
            builder.Register<jalrero.KSOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.KSOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.KSOrderPrint.Service.BillOfLoadingService>().As<jalrero.KSOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.KSOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.KSOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.KSOrderPrint.Service.ZhuzhuExpressCheckService>().As<jalrero.KSOrderPrint.IService.IZhuzhuExpressCheckService>();
            builder.Register<jalrero.KSOrderPrint.Service.BuyerMessageService>().As<jalrero.KSOrderPrint.IService.IBuyerMessageService>();
            builder.Register<jalrero.KSOrderPrint.Service.ChooseDiffPeopleService>().As<jalrero.KSOrderPrint.IService.IChooseDiffPeopleService>();
            builder.Register<jalrero.KSOrderPrint.Service.ChoosePrinterAndTmpService>().As<jalrero.KSOrderPrint.IService.IChoosePrinterAndTmpService>();
            builder.Register<jalrero.KSOrderPrint.Service.ChooseSalerService>().As<jalrero.KSOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.KSOrderPrint.Service.ColumnShowsSetService>().As<jalrero.KSOrderPrint.IService.IColumnShowsSetService>();
            builder.Register<jalrero.KSOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.KSOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.KSOrderPrint.Service.EncryptAndDecryptDataService>().As<jalrero.KSOrderPrint.IService.IEncryptAndDecryptDataService>();
            builder.Register<jalrero.KSOrderPrint.Service.ExportOrderService>().As<jalrero.KSOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.KSOrderPrint.Service.GetGoodsPrintService>().As<jalrero.KSOrderPrint.IService.IGetGoodsPrintService>();
            builder.Register<jalrero.KSOrderPrint.Service.InvoiceTmpService>().As<jalrero.KSOrderPrint.IService.IInvoiceTemService>();
            builder.Register<jalrero.KSOrderPrint.Service.ManageDeleveryService>().As<jalrero.KSOrderPrint.IService.IManageDeleveryService>();
            builder.Register<jalrero.KSOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.KSOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.KSOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.KSOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.KSOrderPrint.Service.PrintSetService>().As<jalrero.KSOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.KSOrderPrint.Service.ShipTemplateService>().As<jalrero.KSOrderPrint.IService.IShipTemplateService>();
            builder.Register<jalrero.KSOrderPrint.Service.UserConfigService>().As<jalrero.KSOrderPrint.IService.IUserConfigService>();
            builder.Register<jalrero.KSOrderPrint.Service.DownloadOfDYOrderDetailService>().As<jalrero.KSOrderPrint.IService.IDownloadBaseService>().Named(jalrero.KSOrderPrint.DbEntity.Enum.DownloadOrderSysTypeEnum.DownloadOfDYOrderDetailService.ToString());
            builder.Register<jalrero.KSOrderPrint.Service.BatchSendItemService>().As<jalrero.KSOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.KSOrderPrint.Service.BatchTradeRateService>().As<jalrero.KSOrderPrint.IService.IBatchTradeRateService>();
            builder.Register<jalrero.KSOrderPrint.Service.DistrictScreeningService>().As<jalrero.KSOrderPrint.IService.IDistrictScreeningService>();
            builder.Register<jalrero.KSOrderPrint.Service.OrderListService>().As<jalrero.KSOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.KSOrderPrint.Service.ToolService>().As<jalrero.KSOrderPrint.IService.IToolService>();
            builder.Register<jalrero.KSOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.KSOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.KSOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.KSOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.KSOrderPrint.Service.GetGoodsPrintBaseService>().As<jalrero.KSOrderPrint.IService.IGetGoodsPrintBaseService>();
            builder.Register<jalrero.KSOrderPrint.Service.OrdersPrintLogisticsPluralityService>().As<jalrero.KSOrderPrint.IService.IOrdersPrintLogisticsPluralityService>();
            builder.Register<jalrero.KSOrderPrint.Service.BatchDeleteOrderListService>().As<jalrero.KSOrderPrint.IService.IBatchDeleteOrderListService>();
            builder.Register<jalrero.KSOrderPrint.Service.BillOrderExpressCheckService>().As<jalrero.KSOrderPrint.IService.IBillOrderExpressCheckService>();
            builder.Register<jalrero.KSOrderPrint.Service.BillOrderExpressSearchService>().As<jalrero.KSOrderPrint.IService.IBillOrderExpressSearchService>();
            builder.Register<jalrero.KSOrderPrint.Service.DeleverBillSetCntService>().As<jalrero.KSOrderPrint.IService.IDeleverBillSetCntService>();
            builder.Register<jalrero.KSOrderPrint.Service.DownloadDeleveryByShopService>().As<jalrero.KSOrderPrint.IService.IDownloadDeleveryByShopService>();
            builder.Register<jalrero.KSOrderPrint.Service.ManageShortTitleService>().As<jalrero.KSOrderPrint.IService.IManageShortTitleService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.KSOrderPrint.Presenter.ToolPresenter>().As<jalrero.KSOrderPrint.IPresenter.IToolPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.KSOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BatchDeleteOrderPresenter>().As<jalrero.KSOrderPrint.IPresenter.IBatchDeleteOrderPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BatchSendItemPresenter>().As<jalrero.KSOrderPrint.IPresenter.IBatchSendItemPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BatchTradeRatePresenter>().As<jalrero.KSOrderPrint.IPresenter.IBatchTradeRatePresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BatchEditSellerNotePresenter>().As<jalrero.KSOrderPrint.IPresenter.IBatchEditSellerNotePresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BatchEditSalerInfoPresenter>().As<jalrero.KSOrderPrint.IPresenter.IBatchEditSalerInfoPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BatchDeleteOrderListPresenter>().As<jalrero.KSOrderPrint.IPresenter.IBatchDeleteOrderListPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.AddDzmdInfoPresenter>().As<jalrero.KSOrderPrint.IPresenter.IAddDzmdInfoPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BatchEditPrintInfoPresenter>().As<jalrero.KSOrderPrint.IPresenter.IBatchEditPrintInfoPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.EncryptAndDecryptDataPresenter>().As<jalrero.KSOrderPrint.IPresenter.IEncryptAndDecryptDataPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.OrderConditionPrensernter>().As<jalrero.KSOrderPrint.IPresenter.IOrderConditionPrensernter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.DownloadOfOrderDetailPrensenter>().As<jalrero.KSOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.DistrictScreeningPresenter>().As<jalrero.KSOrderPrint.IPresenter.IDistrictScreeningPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.OrderListPresenter>().As<jalrero.KSOrderPrint.IPresenter.IOrderListPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.StartOrderPrintPresenter>().As<jalrero.KSOrderPrint.IPresenter.IStartOrderPrintPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.OrdersPrintPresenter>().As<jalrero.KSOrderPrint.IPresenter.IOrdersPrintPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.ChooseSalerPresenter>().As<jalrero.KSOrderPrint.IPresenter.IChooseSalerPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.ChoosePrinterAndTmpPresenter>().As<jalrero.KSOrderPrint.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>().As<jalrero.KSOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.ManageDeleveryPresenter>().As<jalrero.KSOrderPrint.IPresenter.IManageDeleveryPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.ChooseDiffPeoplePresenter>().As<jalrero.KSOrderPrint.IPresenter.IChooseDiffPeoplePresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.PrintSetPresenter>().As<jalrero.KSOrderPrint.IPresenter.IPrintSetPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.InvoiceTemplateManagePresenter>().As<jalrero.KSOrderPrint.IPresenter.IInvoiceTemplateManagePresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BuyerMessagePresenter>().As<jalrero.KSOrderPrint.IPresenter.IBuyerMessagePresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BillOrderSortSettingPresenter>().As<jalrero.KSOrderPrint.IPresenter.IBillOrderSortSettingPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.EditMerchantCodePresenter>().As<jalrero.KSOrderPrint.IPresenter.IEditMerchantCodePresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.KSOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BillOfLoadingPresenter>().As<jalrero.KSOrderPrint.IPresenter.IBillOfLoadingPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BillOrderExpressSearchPresenter>().As<jalrero.KSOrderPrint.IPresenter.IBillOrderExpressSearchPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.BillOrderExpressCheckPresenter>().As<jalrero.KSOrderPrint.IPresenter.IBillOrderExpressCheckPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.DeleverBillSetCntPresenter>().As<jalrero.KSOrderPrint.IPresenter.IDeleverBillSetCntPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.DownloadDeleveryByShopPresenter>().As<jalrero.KSOrderPrint.IPresenter.IDownloadDeleveryByShopPresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.KSOrderPrint.IPresenter.IManageShortTitlePresenter>();
            builder.Register<jalrero.KSOrderPrint.Presenter.ZhuzhuExpresCheckPresenter>().As<jalrero.KSOrderPrint.IPresenter.IZhuzhuExpresCheckPresenter>();
        }
    }
}
