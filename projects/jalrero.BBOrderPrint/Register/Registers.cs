// The tool's registers (no BB part holds them): each Dao, service and presenter of the tool that builds, bound to its interface,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/BBORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.BBOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.BBOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.BBOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.BBOrderPrint.IDao.IBatchDeleteOrderListDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.BBOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.BatchEditSalerInfoDao>().As<jalrero.BBOrderPrint.IDao.IBatchEditSalerInfoDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.BBOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.BatchSendItemDao>().As<jalrero.BBOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.BatchTradeRateDao>().As<jalrero.BBOrderPrint.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.BBOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.BBOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.ChooseDiffPeopleDao>().As<jalrero.BBOrderPrint.IDao.IChooseDiffPeopleDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.BBOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.ChooseSalerDao>().As<jalrero.BBOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.BBOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.DownloadOfBBDetailDao>().As<jalrero.BBOrderPrint.IDao.IDownloadOfBBDetailDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.ExportOrderDao>().As<jalrero.BBOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.BBOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.BBOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.BBOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.OrderListDao>().As<jalrero.BBOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.OrdersPrintDao>().As<jalrero.BBOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.PrintSetDao>().As<jalrero.BBOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.ShipTemplateDao>().As<jalrero.BBOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.BBOrderPrint.Dao.UserConfigDao>().As<jalrero.BBOrderPrint.IDao.IUserConfigDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.BBOrderPrint.Service.BatchDeleteOrderListService>().As<jalrero.BBOrderPrint.IService.IBatchDeleteOrderListService>();
            builder.Register<jalrero.BBOrderPrint.Service.BatchDeleteOrderService>().As<jalrero.BBOrderPrint.IService.IBatchDeleteOrderService>();
            builder.Register<jalrero.BBOrderPrint.Service.BatchEditPrintInfoService>().As<jalrero.BBOrderPrint.IService.IBatchEditPrintInfoService>();
            builder.Register<jalrero.BBOrderPrint.Service.BatchEditSalerInfoService>().As<jalrero.BBOrderPrint.IService.IBatchEditSalerInfoService>();
            builder.Register<jalrero.BBOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.BBOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.BBOrderPrint.Service.BatchSendItemService>().As<jalrero.BBOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.BBOrderPrint.Service.BatchTradeRateService>().As<jalrero.BBOrderPrint.IService.IBatchTradeRateService>();
            builder.Register<jalrero.BBOrderPrint.Service.BillOfLoadingService>().As<jalrero.BBOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.BBOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.BBOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.BBOrderPrint.Service.BuyerMessageService>().As<jalrero.BBOrderPrint.IService.IBuyerMessageService>();
            builder.Register<jalrero.BBOrderPrint.Service.ChooseDiffPeopleService>().As<jalrero.BBOrderPrint.IService.IChooseDiffPeopleService>();
            builder.Register<jalrero.BBOrderPrint.Service.ChoosePrinterAndTmpService>().As<jalrero.BBOrderPrint.IService.IChoosePrinterAndTmpService>();
            builder.Register<jalrero.BBOrderPrint.Service.ChooseSalerService>().As<jalrero.BBOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.BBOrderPrint.Service.ColumnShowsSetService>().As<jalrero.BBOrderPrint.IService.IColumnShowsSetService>();
            builder.Register<jalrero.BBOrderPrint.Service.DeleverBillSetCntService>().As<jalrero.BBOrderPrint.IService.IDeleverBillSetCntService>();
            builder.Register<jalrero.BBOrderPrint.Service.DownloadOfBBOrderDetailService>().As<jalrero.BBOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.BBOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.BBOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.BBOrderPrint.Service.ExportOrderService>().As<jalrero.BBOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.BBOrderPrint.Service.GetGoodsPrintBaseService>().As<jalrero.BBOrderPrint.IService.IGetGoodsPrintBaseService>();
            builder.Register<jalrero.BBOrderPrint.Service.GetGoodsPrintService>().As<jalrero.BBOrderPrint.IService.IGetGoodsPrintService>();
            builder.Register<jalrero.BBOrderPrint.Service.InvoiceTmpService>().As<jalrero.BBOrderPrint.IService.IInvoiceTemService>();
            builder.Register<jalrero.BBOrderPrint.Service.ManageDeleveryService>().As<jalrero.BBOrderPrint.IService.IManageDeleveryService>();
            builder.Register<jalrero.BBOrderPrint.Service.ManageShortTitleService>().As<jalrero.BBOrderPrint.IService.IManageShortTitleService>();
            builder.Register<jalrero.BBOrderPrint.Service.OrderListService>().As<jalrero.BBOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.BBOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.BBOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.BBOrderPrint.Service.OrdersPrintLogisticsPluralityService>().As<jalrero.BBOrderPrint.IService.IOrdersPrintLogisticsPluralityService>();
            builder.Register<jalrero.BBOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.BBOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.BBOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.BBOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.BBOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.BBOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.BBOrderPrint.Service.PrintSetService>().As<jalrero.BBOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.BBOrderPrint.Service.ShipTemplateService>().As<jalrero.BBOrderPrint.IService.IShipTemplateService>();
            builder.Register<jalrero.BBOrderPrint.Service.UserConfigService>().As<jalrero.BBOrderPrint.IService.IUserConfigService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.BBOrderPrint.Presenter.AddDzmdInfoPresenter>().As<jalrero.BBOrderPrint.IPresenter.IAddDzmdInfoPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.BatchDeleteOrderListPresenter>().As<jalrero.BBOrderPrint.IPresenter.IBatchDeleteOrderListPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.BatchDeleteOrderPresenter>().As<jalrero.BBOrderPrint.IPresenter.IBatchDeleteOrderPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.BatchEditPrintInfoPresenter>().As<jalrero.BBOrderPrint.IPresenter.IBatchEditPrintInfoPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.BatchEditSalerInfoPresenter>().As<jalrero.BBOrderPrint.IPresenter.IBatchEditSalerInfoPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.BatchEditSellerNotePresenter>().As<jalrero.BBOrderPrint.IPresenter.IBatchEditSellerNotePresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.BatchSendItemPresenter>().As<jalrero.BBOrderPrint.IPresenter.IBatchSendItemPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.BatchTradeRatePresenter>().As<jalrero.BBOrderPrint.IPresenter.IBatchTradeRatePresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.BillOfLoadingPresenter>().As<jalrero.BBOrderPrint.IPresenter.IBillOfLoadingPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.BillOrderSortSettingPresenter>().As<jalrero.BBOrderPrint.IPresenter.IBillOrderSortSettingPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.BuyerMessagePresenter>().As<jalrero.BBOrderPrint.IPresenter.IBuyerMessagePresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.ChooseDiffPeoplePresenter>().As<jalrero.BBOrderPrint.IPresenter.IChooseDiffPeoplePresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.ChoosePrinterAndTmpPresenter>().As<jalrero.BBOrderPrint.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.ChooseSalerPresenter>().As<jalrero.BBOrderPrint.IPresenter.IChooseSalerPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.BBOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.DeleverBillSetCntPresenter>().As<jalrero.BBOrderPrint.IPresenter.IDeleverBillSetCntPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.DownloadOfOrderDetailPrensenter>().As<jalrero.BBOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.BBOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.InvoiceTemplateManagePresenter>().As<jalrero.BBOrderPrint.IPresenter.IInvoiceTemplateManagePresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.ManageDeleveryPresenter>().As<jalrero.BBOrderPrint.IPresenter.IManageDeleveryPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.BBOrderPrint.IPresenter.IManageShortTitlePresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.OrderConditionPrensernter>().As<jalrero.BBOrderPrint.IPresenter.IOrderConditionPrensernter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.OrderListPresenter>().As<jalrero.BBOrderPrint.IPresenter.IOrderListPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.OrdersPrintPresenter>().As<jalrero.BBOrderPrint.IPresenter.IOrdersPrintPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.PrintSetPresenter>().As<jalrero.BBOrderPrint.IPresenter.IPrintSetPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>().As<jalrero.BBOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<jalrero.BBOrderPrint.Presenter.ToolPresenter>().As<jalrero.BBOrderPrint.IPresenter.IToolPresenter>();
        }
    }
}
