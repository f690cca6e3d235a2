// The tool's registers (no part of this tool holds them): each Dao and service of the tool that builds and has an interface, bound to it,
// and the tool's ToolPresenter, as the other order tools' registers do (the download service under the name DownloadOfOrderDetailService looks
// it up by); the shell's ContainerBuilderFactory finds them when it loads Tool/CCJORDER/.
using Autofac.Builder;
using jalrero.CCJOrderPrint.DbEntity.Enum;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.CCJOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.CCJOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.CCJOrderPrint.IDao.IBatchDeleteOrderListDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.CCJOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.BatchEditSalerInfoDao>().As<jalrero.CCJOrderPrint.IDao.IBatchEditSalerInfoDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.CCJOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.BatchSendItemDao>().As<jalrero.CCJOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.BatchTradeRateDao>().As<jalrero.CCJOrderPrint.IDao.IBatchTradeRateDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.CCJOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.CCJOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.ChooseDiffPeopleDao>().As<jalrero.CCJOrderPrint.IDao.IChooseDiffPeopleDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.CCJOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.ChooseSalerDao>().As<jalrero.CCJOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.CCJOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.CCJOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.DownloadOfCCJOrderDetailDao>().As<jalrero.CCJOrderPrint.IDao.IDownloadOfCCJDetailDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.ExportOrderDao>().As<jalrero.CCJOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.CCJOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.CCJOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.OrderListDao>().As<jalrero.CCJOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.OrdersPrintDao>().As<jalrero.CCJOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.PrintSetDao>().As<jalrero.CCJOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.ShipTemplateDao>().As<jalrero.CCJOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.ToolDao>().As<jalrero.CCJOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.UserConfigDao>().As<jalrero.CCJOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.CCJOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.CCJOrderPrint.IDao.IInvoiceTmpDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.CCJOrderPrint.Service.DownloadOfCCJOrderDetailService>().As<jalrero.CCJOrderPrint.IService.IDownloadBaseService>().Named(DownloadOrderSysTypeEnum.PaiPaiDownloadService.ToString());
            builder.Register<jalrero.CCJOrderPrint.Service.BatchDeleteOrderListService>().As<jalrero.CCJOrderPrint.IService.IBatchDeleteOrderListService>();
            builder.Register<jalrero.CCJOrderPrint.Service.BatchDeleteOrderService>().As<jalrero.CCJOrderPrint.IService.IBatchDeleteOrderService>();
            builder.Register<jalrero.CCJOrderPrint.Service.BatchEditPrintInfoService>().As<jalrero.CCJOrderPrint.IService.IBatchEditPrintInfoService>();
            builder.Register<jalrero.CCJOrderPrint.Service.BatchEditSalerInfoService>().As<jalrero.CCJOrderPrint.IService.IBatchEditSalerInfoService>();
            builder.Register<jalrero.CCJOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.CCJOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.CCJOrderPrint.Service.BatchSendItemService>().As<jalrero.CCJOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.CCJOrderPrint.Service.BatchTradeRateService>().As<jalrero.CCJOrderPrint.IService.IBatchTradeRateService>();
            builder.Register<jalrero.CCJOrderPrint.Service.BillOfLoadingService>().As<jalrero.CCJOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.CCJOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.CCJOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.CCJOrderPrint.Service.BuyerMessageService>().As<jalrero.CCJOrderPrint.IService.IBuyerMessageService>();
            builder.Register<jalrero.CCJOrderPrint.Service.ChooseDiffPeopleService>().As<jalrero.CCJOrderPrint.IService.IChooseDiffPeopleService>();
            builder.Register<jalrero.CCJOrderPrint.Service.ChoosePrinterAndTmpService>().As<jalrero.CCJOrderPrint.IService.IChoosePrinterAndTmpService>();
            builder.Register<jalrero.CCJOrderPrint.Service.ChooseSalerService>().As<jalrero.CCJOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.CCJOrderPrint.Service.ColumnShowsSetService>().As<jalrero.CCJOrderPrint.IService.IColumnShowsSetService>();
            builder.Register<jalrero.CCJOrderPrint.Service.DeleverBillSetCntService>().As<jalrero.CCJOrderPrint.IService.IDeleverBillSetCntService>();
            builder.Register<jalrero.CCJOrderPrint.Service.DownloadDeleveryByShopService>().As<jalrero.CCJOrderPrint.IService.IDownloadDeleveryByShopService>();
            builder.Register<jalrero.CCJOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.CCJOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.CCJOrderPrint.Service.ExportOrderService>().As<jalrero.CCJOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.CCJOrderPrint.Service.GetGoodsPrintBaseService>().As<jalrero.CCJOrderPrint.IService.IGetGoodsPrintBaseService>();
            builder.Register<jalrero.CCJOrderPrint.Service.GetGoodsPrintService>().As<jalrero.CCJOrderPrint.IService.IGetGoodsPrintService>();
            builder.Register<jalrero.CCJOrderPrint.Service.InvoiceTmpService>().As<jalrero.CCJOrderPrint.IService.IInvoiceTemService>();
            builder.Register<jalrero.CCJOrderPrint.Service.ManageDeleveryService>().As<jalrero.CCJOrderPrint.IService.IManageDeleveryService>();
            builder.Register<jalrero.CCJOrderPrint.Service.ManageShortTitleService>().As<jalrero.CCJOrderPrint.IService.IManageShortTitleService>();
            builder.Register<jalrero.CCJOrderPrint.Service.OrderListService>().As<jalrero.CCJOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.CCJOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.CCJOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.CCJOrderPrint.Service.OrdersPrintLogisticsPluralityService>().As<jalrero.CCJOrderPrint.IService.IOrdersPrintLogisticsPluralityService>();
            builder.Register<jalrero.CCJOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.CCJOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.CCJOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.CCJOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.CCJOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.CCJOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.CCJOrderPrint.Service.PrintSetService>().As<jalrero.CCJOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.CCJOrderPrint.Service.ShipTemplateService>().As<jalrero.CCJOrderPrint.IService.IShipTemplateService>();
            builder.Register<jalrero.CCJOrderPrint.Service.ToolService>().As<jalrero.CCJOrderPrint.IService.IToolService>();
            builder.Register<jalrero.CCJOrderPrint.Service.UserConfigService>().As<jalrero.CCJOrderPrint.IService.IUserConfigService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.CCJOrderPrint.Presenter.ToolPresenter>().As<jalrero.CCJOrderPrint.IPresenter.IToolPresenter>();
        }
    }
}
