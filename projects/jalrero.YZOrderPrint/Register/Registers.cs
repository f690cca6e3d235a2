// The tool's registers (no part of this tool holds them): each Dao, service and presenter of the tool that builds and whose constructor's
// parts resolve, bound to its interface, as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it
// loads Tool/YOUZORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.YZOrderPrint.Dao.OrderListDao>().As<jalrero.YZOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.DownloadOfYZDetailDao>().As<jalrero.YZOrderPrint.IDao.IDownloadOfYZDetailDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.YZOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.BatchSendItemDao>().As<jalrero.YZOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.DistrictScreeningDao>().As<jalrero.YZOrderPrint.IDao.IDistrictScreeningDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.PrintSetDao>().As<jalrero.YZOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.YZOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.YZOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.ExportOrderDao>().As<jalrero.YZOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.OrdersPrintDao>().As<jalrero.YZOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.ChooseSalerDao>().As<jalrero.YZOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.YZOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.UserConfigDao>().As<jalrero.YZOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.YZOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.YZOrderPrint.IDao.IBatchDeleteOrderListDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.YZOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.YZOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.YZOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.YZOrderPrint.IDao.IBillOrderSortSettingDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.YZOrderPrint.Service.OrderListService>().As<jalrero.YZOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.YZOrderPrint.Service.DownloadOfYZOrderDetailService>().As<jalrero.YZOrderPrint.IService.IDownloadBaseService>();
            builder.Register<jalrero.YZOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.YZOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.YZOrderPrint.Service.BatchSendItemService>().As<jalrero.YZOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.YZOrderPrint.Service.DistrictScreeningService>().As<jalrero.YZOrderPrint.IService.IDistrictScreeningService>();
            builder.Register<jalrero.YZOrderPrint.Service.PrintSetService>().As<jalrero.YZOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.YZOrderPrint.Service.ColumnShowsSetService>().As<jalrero.YZOrderPrint.IService.IColumnShowsSetService>();
            builder.Register<jalrero.YZOrderPrint.Service.BuyerMessageService>().As<jalrero.YZOrderPrint.IService.IBuyerMessageService>();
            builder.Register<jalrero.YZOrderPrint.Service.BatchDeleteOrderService>().As<jalrero.YZOrderPrint.IService.IBatchDeleteOrderService>();
            builder.Register<jalrero.YZOrderPrint.Service.ExportOrderService>().As<jalrero.YZOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.YZOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.YZOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.YZOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.YZOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.YZOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.YZOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.YZOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.YZOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.YZOrderPrint.Service.ChooseSalerService>().As<jalrero.YZOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.YZOrderPrint.Service.ChoosePrinterAndTmpService>().As<jalrero.YZOrderPrint.IService.IChoosePrinterAndTmpService>();
            builder.Register<jalrero.YZOrderPrint.Service.UserConfigService>().As<jalrero.YZOrderPrint.IService.IUserConfigService>();
            builder.Register<jalrero.YZOrderPrint.Service.ManageDeleveryService>().As<jalrero.YZOrderPrint.IService.IManageDeleveryService>();
            builder.Register<jalrero.YZOrderPrint.Service.BatchEditPrintInfoService>().As<jalrero.YZOrderPrint.IService.IBatchEditPrintInfoService>();
            builder.Register<jalrero.YZOrderPrint.Service.BatchDeleteOrderListService>().As<jalrero.YZOrderPrint.IService.IBatchDeleteOrderListService>();
            builder.Register<jalrero.YZOrderPrint.Service.BillOfLoadingService>().As<jalrero.YZOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.YZOrderPrint.Service.GetGoodsPrintService>().As<jalrero.YZOrderPrint.IService.IGetGoodsPrintService>();
            builder.Register<jalrero.YZOrderPrint.Service.GetGoodsPrintBaseService>().As<jalrero.YZOrderPrint.IService.IGetGoodsPrintBaseService>();
            builder.Register<jalrero.YZOrderPrint.Service.ManageShortTitleService>().As<jalrero.YZOrderPrint.IService.IManageShortTitleService>();
            builder.Register<jalrero.YZOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.YZOrderPrint.IService.IBillOrderSortSettingService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.YZOrderPrint.Presenter.OrderListPresenter>().As<jalrero.YZOrderPrint.IPresenter.IOrderListPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.DownloadOfOrderDetailPresenter>().As<jalrero.YZOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.DistrictScreeningPresenter>().As<jalrero.YZOrderPrint.IPresenter.IDistrictScreeningPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.BatchEditSellerNotePresenter>().As<jalrero.YZOrderPrint.IPresenter.IBatchEditSellerNotePresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.BatchSendItemPresenter>().As<jalrero.YZOrderPrint.IPresenter.IBatchSendItemPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.BatchDeleteOrderPresenter>().As<jalrero.YZOrderPrint.IPresenter.IBatchDeleteOrderPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.YZOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.OrdersPrintPresenter>().As<jalrero.YZOrderPrint.IPresenter.IOrdersPrintPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>().As<jalrero.YZOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.ChooseSalerPresenter>().As<jalrero.YZOrderPrint.IPresenter.IChooseSalerPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.ChoosePrinterAndTmpPresenter>().As<jalrero.YZOrderPrint.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.BuyerMessagePresenter>().As<jalrero.YZOrderPrint.IPresenter.IBuyerMessagePresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.PrintSetPresenter>().As<jalrero.YZOrderPrint.IPresenter.IPrintSetPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.BatchEditPrintInfoPresenter>().As<jalrero.YZOrderPrint.IPresenter.IBatchEditPrintInfoPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.BatchEditSalerInfoPresenter>().As<jalrero.YZOrderPrint.IPresenter.IBatchEditSalerInfoPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.BillOfLoadingPresenter>().As<jalrero.YZOrderPrint.IPresenter.IBillOfLoadingPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.BatchDeleteOrderListPresenter>().As<jalrero.YZOrderPrint.IPresenter.IBatchDeleteOrderListPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.ManageDeleveryPresenter>().As<jalrero.YZOrderPrint.IPresenter.IManageDeleveryPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.YZOrderPrint.IPresenter.IManageShortTitlePresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.YZOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.AddDzmdInfoPresenter>().As<jalrero.YZOrderPrint.IPresenter.IAddDzmdInfoPresenter>();
            builder.Register<jalrero.YZOrderPrint.Presenter.BillOrderSortSettingPresenter>().As<jalrero.YZOrderPrint.IPresenter.IBillOrderSortSettingPresenter>();
        }
    }
}
