// The tool's registers (no part of this tool holds them): each Dao, service and presenter of the tool, bound to its interface (the order
// download by the name its wrapper asks for, DownloadOrderSysTypeEnum.DangDia), as the other order tools' registers do; the shell's
// ContainerBuilderFactory finds them when it loads Tool/DANGDANGORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.DDOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.DDOrderPrint.Dao.DownloadOfDDDetailDao>().As<jalrero.DDOrderPrint.IDao.IDownloadOfDDDetailDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.DDOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.OrderListDao>().As<jalrero.DDOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.ToolDao>().As<jalrero.DDOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.ShipTemplateDao>().As<jalrero.DDOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.DDOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.InvoiceTmpDao>().As<jalrero.DDOrderPrint.IDao.IInvoiceTmpDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.PrintSetDao>().As<jalrero.DDOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.ChooseDiffPeopleDao>().As<jalrero.DDOrderPrint.IDao.IChooseDiffPeopleDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.DDOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.DDOrderPrint.Dao.OrdersPrintDao>().As<jalrero.DDOrderPrint.IDao.IOrdersPrintDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.DDOrderPrint.Service.DownloadOfDDOrderDetailService>().As<jalrero.DDOrderPrint.IService.IDownloadBaseService>().Named(jalrero.DDOrderPrint.DbEntity.Enum.DownloadOrderSysTypeEnum.DangDia.ToString());
            builder.Register<jalrero.DDOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.DDOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.DDOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.DDOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.DDOrderPrint.Service.OrderListService>().As<jalrero.DDOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.DDOrderPrint.Service.ToolService>().As<jalrero.DDOrderPrint.IService.IToolService>();
            builder.Register<jalrero.DDOrderPrint.Service.ShipTemplateService>().As<jalrero.DDOrderPrint.IService.IShipTemplateService>();
            builder.Register<jalrero.DDOrderPrint.Service.BillOfLoadingService>().As<jalrero.DDOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.DDOrderPrint.Service.InvoiceTmpService>().As<jalrero.DDOrderPrint.IService.IInvoiceTemService>();
            builder.Register<jalrero.DDOrderPrint.Service.PrintSetService>().As<jalrero.DDOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.DDOrderPrint.Service.ChooseDiffPeopleService>().As<jalrero.DDOrderPrint.IService.IChooseDiffPeopleService>();
            builder.Register<jalrero.DDOrderPrint.Service.BatchEditPrintInfoService>().As<jalrero.DDOrderPrint.IService.IBatchEditPrintInfoService>();
            builder.Register<jalrero.DDOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.DDOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.DDOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.DDOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.DDOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.DDOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.DDOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.DDOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.DDOrderPrint.Service.OrdersPrintLogisticsPluralityService>().As<jalrero.DDOrderPrint.IService.IOrdersPrintLogisticsPluralityService>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.DDOrderPrint.Presenter.ToolPresenter>().As<jalrero.DDOrderPrint.IPresenter.IToolPresenter>().SingletonScoped();
            builder.Register<jalrero.DDOrderPrint.Presenter.OrderListPresenter>().As<jalrero.DDOrderPrint.IPresenter.IOrderListPresenter>().SingletonScoped();
            builder.Register<jalrero.DDOrderPrint.Presenter.OrdersPrintPresenter>().As<jalrero.DDOrderPrint.IPresenter.IOrdersPrintPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>().As<jalrero.DDOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.ChooseSalerPresenter>().As<jalrero.DDOrderPrint.IPresenter.IChooseSalerPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.ChoosePrinterAndTmpPresenter>().As<jalrero.DDOrderPrint.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.PrintSetPresenter>().As<jalrero.DDOrderPrint.IPresenter.IPrintSetPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.DownloadOfOrderDetailPresenter>().As<jalrero.DDOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.BatchSendItemPresenter>().As<jalrero.DDOrderPrint.IPresenter.IBatchSendItemPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.BatchEditPrintInfoPresenter>().As<jalrero.DDOrderPrint.IPresenter.IBatchEditPrintInfoPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.BatchEditSellerNotePresenter>().As<jalrero.DDOrderPrint.IPresenter.IBatchEditSellerNotePresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.BatchEditSalerInfoPresenter>().As<jalrero.DDOrderPrint.IPresenter.IBatchEditSalerInfoPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.DDOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.ManageDeleveryPresenter>().As<jalrero.DDOrderPrint.IPresenter.IManageDeleveryPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.DDOrderPrint.IPresenter.IManageShortTitlePresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.DDOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.BatchDeleteOrderListPresenter>().As<jalrero.DDOrderPrint.IPresenter.IBatchDeleteOrderListPresenter>();
            builder.Register<jalrero.DDOrderPrint.Presenter.BillOfLoadingPresenter>().As<jalrero.DDOrderPrint.IPresenter.IBillOfLoadingPresenter>();
        }
    }
}
