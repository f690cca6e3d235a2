// The tool's registers (no part of this tool holds them): each Dao, service and presenter of the tool, bound to its interface,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/IXVONEXORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.IxvonexOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.IxvonexOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.IxvonexOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.IxvonexOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.ChooseSalerDao>().As<jalrero.IxvonexOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.IxvonexOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.DistrictScreeningDao>().As<jalrero.IxvonexOrderPrint.IDao.IDistrictScreeningDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.IxvonexOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.DownloadOfIxvonexOrderDetailDao>().As<jalrero.IxvonexOrderPrint.IDao.IDownloadOfIxvonexOrderDetailDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.EncryptAndDecryptDataDao>().As<jalrero.IxvonexOrderPrint.IDao.IEncryptAndDecryptDataDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.ExportOrderDao>().As<jalrero.IxvonexOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.IxvonexOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.IxvonexOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.IxvonexOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.ManageSpDelivryInfoDao>().As<jalrero.IxvonexOrderPrint.IDao.IManageSpDeliveryInfoDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.OrderListDao>().As<jalrero.IxvonexOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.ToolDao>().As<jalrero.IxvonexOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.UserConfigDao>().As<jalrero.IxvonexOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.IxvonexOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.BatchSendItemDao>().As<jalrero.IxvonexOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.OrdersPrintDao>().As<jalrero.IxvonexOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.ShipTemplateDao>().As<jalrero.IxvonexOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.PrintSetDao>().As<jalrero.IxvonexOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.BatchTradeRateDao>().As<jalrero.IxvonexOrderPrint.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.IxvonexOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.IxvonexOrderPrint.IDao.IBillOfLoadingDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.IxvonexOrderPrint.Service.BillOfLoadingService>().As<jalrero.IxvonexOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.BatchTradeRateService>().As<jalrero.IxvonexOrderPrint.IService.IBatchTradeRateService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.UserConfigService>().As<jalrero.IxvonexOrderPrint.IService.IUserConfigService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.ShipTemplateService>().As<jalrero.IxvonexOrderPrint.IService.IShipTemplateService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.PrintSetService>().As<jalrero.IxvonexOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.ChooseSalerService>().As<jalrero.IxvonexOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.ChoosePrinterAndTmpService>().As<jalrero.IxvonexOrderPrint.IService.IChoosePrinterAndTmpService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.BatchSendItemService>().As<jalrero.IxvonexOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.DeleverBillSetCntService>().As<jalrero.IxvonexOrderPrint.IService.IDeleverBillSetCntService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.DistrictScreeningService>().As<jalrero.IxvonexOrderPrint.IService.IDistrictScreeningService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.DownloadDeleveryByShopService>().As<jalrero.IxvonexOrderPrint.IService.IDownloadDeleveryByShopService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.DownloadOfIxvonexOrderDetailService>().As<jalrero.IxvonexOrderPrint.IService.IDownloadBaseService>().Named(jalrero.IxvonexOrderPrint.DbEntity.Enum.DownloadOrderSysTypeEnum.DztbIxvonex.ToString());
            builder.Register<jalrero.IxvonexOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.IxvonexOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.EncryptAndDecryptDataService>().As<jalrero.IxvonexOrderPrint.IService.IEncryptAndDecryptDataService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.ExportOrderService>().As<jalrero.IxvonexOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.GetGoodsPrintBaseService>().As<jalrero.IxvonexOrderPrint.IService.IGetGoodsPrintBaseService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.GetGoodsPrintService>().As<jalrero.IxvonexOrderPrint.IService.IGetGoodsPrintService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.InvoiceTmpService>().As<jalrero.IxvonexOrderPrint.IService.IInvoiceTemService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.ManageDeleveryService>().As<jalrero.IxvonexOrderPrint.IService.IManageDeleveryService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.ManageShortTitleService>().As<jalrero.IxvonexOrderPrint.IService.IManageShortTitleService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.ManageSpDeliveryInfoService>().As<jalrero.IxvonexOrderPrint.IService.IManageSpDeliveryInfoService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.OrderListService>().As<jalrero.IxvonexOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.IxvonexOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.IxvonexOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.IxvonexOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.IxvonexOrderPrint.IService.IOrdersPrintDeliveryService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.StartOrderPrintPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IStartOrderPrintPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.OrderListPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IOrderListPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.OrdersPrintPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IOrdersPrintPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.ChooseSalerPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IChooseSalerPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.ChoosePrinterAndTmpPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.PrintSetPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IPrintSetPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.EncryptAndDecryptDataPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IEncryptAndDecryptDataPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.DownloadOfOrderDetailPrensenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.BatchSendItemPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IBatchSendItemPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.ManageDeleveryPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IManageDeleveryPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IManageShortTitlePresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.IxvonexOrderPrint.Presenter.BatchTradeRatePresenter>().As<jalrero.IxvonexOrderPrint.IPresenter.IBatchTradeRatePresenter>();
        }
    }
}
