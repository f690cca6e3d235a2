// The tool's registers (no part of this tool holds them): each Dao, service and presenter of the tool, bound to its interface, as the other order
// tools' registers do (the Taobao tool's, part 098); the shell's ContainerBuilderFactory finds them when it loads Tool/C2MORDER/. The delivery-note
// template and user-setting services that InvoiceTemplateManagePresenter takes are the DeliveryTmp module's, which its own registers bind.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BackUpOrderDataDao>().As<jalrero.AliC2MOrderPrint.IDao.IBackUpOrderDataDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchDeleteOrderListDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchEditSalerInfoDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchEditSalerInfoDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchSendItemDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchSendSubItemDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchSendSubItemDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchTradeRateDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.AliC2MOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BillOrderExpressCheckDao>().As<jalrero.AliC2MOrderPrint.IDao.IBillOrderExpressCheckDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BillOrderExpressSearchDao>().As<jalrero.AliC2MOrderPrint.IDao.IBillOrderExpressSearchDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.AliC2MOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ChooseDiffPeopleDao>().As<jalrero.AliC2MOrderPrint.IDao.IChooseDiffPeopleDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.AliC2MOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ChooseSalerDao>().As<jalrero.AliC2MOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.AliC2MOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.DistrictScreeningDao>().As<jalrero.AliC2MOrderPrint.IDao.IDistrictScreeningDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.AliC2MOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.DownloadOfAliC2MOrderDetailDao>().As<jalrero.AliC2MOrderPrint.IDao.IDownloadOfAliC2MOrderDetailDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ExportOrderDao>().As<jalrero.AliC2MOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.AliC2MOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.AliC2MOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.AliC2MOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ManageSpDelivryInfoDao>().As<jalrero.AliC2MOrderPrint.IDao.IManageSpDeliveryInfoDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.OrderListDao>().As<jalrero.AliC2MOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.OrdersPrintDao>().As<jalrero.AliC2MOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.PrintSetDao>().As<jalrero.AliC2MOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ShipTemplateDao>().As<jalrero.AliC2MOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ToolDao>().As<jalrero.AliC2MOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.UserConfigDao>().As<jalrero.AliC2MOrderPrint.IDao.IUserConfigDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.AliC2MOrderPrint.Service.BackUpOrderDataService>().As<jalrero.AliC2MOrderPrint.IService.IBackUpOrderDataService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BatchDeleteOrderListService>().As<jalrero.AliC2MOrderPrint.IService.IBatchDeleteOrderListService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BatchDeleteOrderService>().As<jalrero.AliC2MOrderPrint.IService.IBatchDeleteOrderService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BatchEditPrintInfoService>().As<jalrero.AliC2MOrderPrint.IService.IBatchEditPrintInfoService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BatchEditSalerInfoService>().As<jalrero.AliC2MOrderPrint.IService.IBatchEditSalerInfoService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.AliC2MOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BatchSendItemService>().As<jalrero.AliC2MOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BatchSendSubItemServer>().As<jalrero.AliC2MOrderPrint.IService.IBatchSendSubItemServer>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BatchTradeRateService>().As<jalrero.AliC2MOrderPrint.IService.IBatchTradeRateService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BillOfLoadingService>().As<jalrero.AliC2MOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BillOrderExpressCheckService>().As<jalrero.AliC2MOrderPrint.IService.IBillOrderExpressCheckService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BillOrderExpressSearchService>().As<jalrero.AliC2MOrderPrint.IService.IBillOrderExpressSearchService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.AliC2MOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BuyerMessageService>().As<jalrero.AliC2MOrderPrint.IService.IBuyerMessageService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.ChooseDiffPeopleService>().As<jalrero.AliC2MOrderPrint.IService.IChooseDiffPeopleService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.ChoosePrinterAndTmpService>().As<jalrero.AliC2MOrderPrint.IService.IChoosePrinterAndTmpService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.ChooseSalerService>().As<jalrero.AliC2MOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.ColumnShowsSetService>().As<jalrero.AliC2MOrderPrint.IService.IColumnShowsSetService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.DeleverBillSetCntService>().As<jalrero.AliC2MOrderPrint.IService.IDeleverBillSetCntService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.DistrictScreeningService>().As<jalrero.AliC2MOrderPrint.IService.IDistrictScreeningService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.DownloadDeleveryByShopService>().As<jalrero.AliC2MOrderPrint.IService.IDownloadDeleveryByShopService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.DownloadOfAliC2MOrderDetailService>().As<jalrero.AliC2MOrderPrint.IService.IDownloadBaseService>().Named(jalrero.AliC2MOrderPrint.DbEntity.Enum.DownloadOrderSysTypeEnum.DztbAliC2M.ToString());
            builder.Register<jalrero.AliC2MOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.AliC2MOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.ExportOrderService>().As<jalrero.AliC2MOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.GetGoodsPrintBaseService>().As<jalrero.AliC2MOrderPrint.IService.IGetGoodsPrintBaseService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.GetGoodsPrintService>().As<jalrero.AliC2MOrderPrint.IService.IGetGoodsPrintService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.InvoiceTmpService>().As<jalrero.AliC2MOrderPrint.IService.IInvoiceTemService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.ManageDeleveryService>().As<jalrero.AliC2MOrderPrint.IService.IManageDeleveryService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.ManageShortTitleService>().As<jalrero.AliC2MOrderPrint.IService.IManageShortTitleService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.ManageSpDeliveryInfoService>().As<jalrero.AliC2MOrderPrint.IService.IManageSpDeliveryInfoService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.OrderListService>().As<jalrero.AliC2MOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.AliC2MOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.OrdersPrintLogisticsPluralityService>().As<jalrero.AliC2MOrderPrint.IService.IOrdersPrintLogisticsPluralityService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.AliC2MOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.AliC2MOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.AliC2MOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.PrintSetService>().As<jalrero.AliC2MOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.ShipTemplateService>().As<jalrero.AliC2MOrderPrint.IService.IShipTemplateService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.UserConfigService>().As<jalrero.AliC2MOrderPrint.IService.IUserConfigService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.ZhuzhuExpressCheckService>().As<jalrero.AliC2MOrderPrint.IService.IZhuzhuExpressCheckService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.AddDzmdInfoPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IAddDzmdInfoPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BackUpOrderDataPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBackUpOrderDataPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BatchDeleteOrderListPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBatchDeleteOrderListPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BatchDeleteOrderPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBatchDeleteOrderPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BatchEditPrintInfoPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBatchEditPrintInfoPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BatchEditSalerInfoPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBatchEditSalerInfoPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BatchEditSellerNotePresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBatchEditSellerNotePresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BatchSendItemPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBatchSendItemPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BatchSendSubItemPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBatchSendSubItemPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BatchTradeRatePresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBatchTradeRatePresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BillOfLoadingPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBillOfLoadingPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BillOrderExpressCheckPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBillOrderExpressCheckPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BillOrderExpressSearchPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBillOrderExpressSearchPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BillOrderSortSettingPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBillOrderSortSettingPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BuyerMessagePresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBuyerMessagePresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.ChooseDiffPeoplePresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IChooseDiffPeoplePresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.ChoosePrinterAndTmpPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.ChooseSalerPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IChooseSalerPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.DeleverBillSetCntPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IDeleverBillSetCntPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.DistrictScreeningPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IDistrictScreeningPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.DownloadDeleveryByShopPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IDownloadDeleveryByShopPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.DownloadOfOrderDetailPrensenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.EditMerchantCodePresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IEditMerchantCodePresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.InvoiceTemplateManagePresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IInvoiceTemplateManagePresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.ManageDeleveryPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IManageDeleveryPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IManageShortTitlePresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.ManageSpDeliveryInfoPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IManageSpDeliveryInfoPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.OrderConditionPrensernter>().As<jalrero.AliC2MOrderPrint.IPresenter.IOrderConditionPrensernter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.OrderListPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IOrderListPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.OrdersPrintPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IOrdersPrintPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.PrintSetPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IPrintSetPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.ZhuzhuExpresCheckPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IZhuzhuExpresCheckPresenter>();
        }
    }
}
