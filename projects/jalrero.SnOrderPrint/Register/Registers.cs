// The tool's registers (no Suning part holds them): each Dao, service and presenter of the tool that builds, bound to its interface,
// as the other order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/SUNINGORDER/.
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.SnOrderPrint.Dao.BackUpOrderDataDao>().As<jalrero.SnOrderPrint.IDao.IBackUpOrderDataDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.BatchDeleteOrderDao>().As<jalrero.SnOrderPrint.IDao.IBatchDeleteOrderDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.BatchEditSalerInfoDao>().As<jalrero.SnOrderPrint.IDao.IBatchEditSalerInfoDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.BatchSendItemDao>().As<jalrero.SnOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.BatchUpdateLogisticsInfoDao>().As<jalrero.SnOrderPrint.IDao.IBatchUpdateLogisticsInfoDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.BillOfLoadingDao>().As<jalrero.SnOrderPrint.IDao.IBillOfLoadingDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.ChooseDiffPeopleDao>().As<jalrero.SnOrderPrint.IDao.IChooseDiffPeopleDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.ChoosePrinterAndTmpDao>().As<jalrero.SnOrderPrint.IDao.IChoosePrinterAndTmpDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.ChooseSalerDao>().As<jalrero.SnOrderPrint.IDao.IChooseSalerDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.DownloadOfSnOrderDetailDao>().As<jalrero.SnOrderPrint.IDao.IDownloadOfSnOrderDetailDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.ExportOrderDao>().As<jalrero.SnOrderPrint.IDao.IExportOrderDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.ManageDeleveryDao>().As<jalrero.SnOrderPrint.IDao.IManageDeleveryDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.OrderListDao>().As<jalrero.SnOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.ToolDao>().As<jalrero.SnOrderPrint.IDao.IToolDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.PrintSetDao>().As<jalrero.SnOrderPrint.IDao.IPrintSetDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.ColumnShowsSetDao>().As<jalrero.SnOrderPrint.IDao.IColumnShowsSetDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.ShipTemplateDao>().As<jalrero.SnOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.BatchEditSellerNoteDao>().As<jalrero.SnOrderPrint.IDao.IBatchEditSellerNoteDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.SnOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.BatchDeleteOrderListDao>().As<jalrero.SnOrderPrint.IDao.IBatchDeleteOrderListDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.DownloadDeleveryByShopDao>().As<jalrero.SnOrderPrint.IDao.IDownloadDeleveryByShopDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.BillOrderSortSettingDao>().As<jalrero.SnOrderPrint.IDao.IBillOrderSortSettingDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.OrdersPrintDao>().As<jalrero.SnOrderPrint.IDao.IOrdersPrintDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.ManageShortTitleDao>().As<jalrero.SnOrderPrint.IDao.IManageShortTitleDao>();
            builder.Register<jalrero.SnOrderPrint.Dao.UserConfigDao>().As<jalrero.SnOrderPrint.IDao.IUserConfigDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.SnOrderPrint.Service.BackUpOrderDataService>().As<jalrero.SnOrderPrint.IService.IBackUpOrderDataService>();
            builder.Register<jalrero.SnOrderPrint.Service.BatchDeleteOrderListService>().As<jalrero.SnOrderPrint.IService.IBatchDeleteOrderListService>();
            builder.Register<jalrero.SnOrderPrint.Service.BatchEditSalerInfoService>().As<jalrero.SnOrderPrint.IService.IBatchEditSalerInfoService>();
            builder.Register<jalrero.SnOrderPrint.Service.BatchEditSellerNoteService>().As<jalrero.SnOrderPrint.IService.IBatchEditSellerNoteService>();
            builder.Register<jalrero.SnOrderPrint.Service.BatchSendItemService>().As<jalrero.SnOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.SnOrderPrint.Service.BatchUpdateLogisticsInfoService>().As<jalrero.SnOrderPrint.IService.IBatchUpdateLogisticsInfoService>();
            builder.Register<jalrero.SnOrderPrint.Service.BillOrderSortSettingService>().As<jalrero.SnOrderPrint.IService.IBillOrderSortSettingService>();
            builder.Register<jalrero.SnOrderPrint.Service.BuyerMessageService>().As<jalrero.SnOrderPrint.IService.IBuyerMessageService>();
            builder.Register<jalrero.SnOrderPrint.Service.ChooseDiffPeopleService>().As<jalrero.SnOrderPrint.IService.IChooseDiffPeopleService>();
            builder.Register<jalrero.SnOrderPrint.Service.ChoosePrinterAndTmpService>().As<jalrero.SnOrderPrint.IService.IChoosePrinterAndTmpService>();
            builder.Register<jalrero.SnOrderPrint.Service.ChooseSalerService>().As<jalrero.SnOrderPrint.IService.IChooseSalerService>();
            builder.Register<jalrero.SnOrderPrint.Service.DownloadDeleveryByShopService>().As<jalrero.SnOrderPrint.IService.IDownloadDeleveryByShopService>();
            builder.Register<jalrero.SnOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.SnOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.SnOrderPrint.Service.ExportOrderService>().As<jalrero.SnOrderPrint.IService.IExportOrderService>();
            builder.Register<jalrero.SnOrderPrint.Service.GetGoodsPrintService>().As<jalrero.SnOrderPrint.IService.IGetGoodsPrintService>();
            builder.Register<jalrero.SnOrderPrint.Service.ManageDeleveryService>().As<jalrero.SnOrderPrint.IService.IManageDeleveryService>();
            builder.Register<jalrero.SnOrderPrint.Service.OrderListService>().As<jalrero.SnOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.SnOrderPrint.Service.OrdersPrintDeliveryService>().As<jalrero.SnOrderPrint.IService.IOrdersPrintDeliveryService>();
            builder.Register<jalrero.SnOrderPrint.Service.ToolService>().As<jalrero.SnOrderPrint.IService.IToolService>();
            builder.Register<jalrero.SnOrderPrint.Service.PrintSetService>().As<jalrero.SnOrderPrint.IService.IPrintSetService>();
            builder.Register<jalrero.SnOrderPrint.Service.ColumnShowsSetService>().As<jalrero.SnOrderPrint.IService.IColumnShowsSetService>();
            builder.Register<jalrero.SnOrderPrint.Service.OrdersPrintLogisticsSingleService>().As<jalrero.SnOrderPrint.IService.IOrdersPrintLogisticsSingleService>();
            builder.Register<jalrero.SnOrderPrint.Service.PrintDeleverBaseService>().As<jalrero.SnOrderPrint.IService.IPrintDeleverBaseService>();
            builder.Register<jalrero.SnOrderPrint.Service.PrintLogisticsBaseService>().As<jalrero.SnOrderPrint.IService.IPrintLogisticsBaseService>();
            builder.Register<jalrero.SnOrderPrint.Service.GetGoodsPrintBaseService>().As<jalrero.SnOrderPrint.IService.IGetGoodsPrintBaseService>();
            builder.Register<jalrero.SnOrderPrint.Service.BatchDeleteOrderService>().As<jalrero.SnOrderPrint.IService.IBatchDeleteOrderService>();
            builder.Register<jalrero.SnOrderPrint.Service.ShipTemplateService>().As<jalrero.SnOrderPrint.IService.IShipTemplateService>();
            builder.Register<jalrero.SnOrderPrint.Service.ManageShortTitleService>().As<jalrero.SnOrderPrint.IService.IManageShortTitleService>();
            builder.Register<jalrero.SnOrderPrint.Service.UserConfigService>().As<jalrero.SnOrderPrint.IService.IUserConfigService>();
            builder.Register<jalrero.SnOrderPrint.Service.DeleverBillSetCntService>().As<jalrero.SnOrderPrint.IService.IDeleverBillSetCntService>();
            builder.Register<jalrero.SnOrderPrint.Service.DownloadOfSnOrderDetailService>().As<jalrero.SnOrderPrint.IService.IDownloadBaseService>().Named(jalrero.SnOrderPrint.DbEntity.Enum.DownloadOrderSysTypeEnum.DownloadOfOrderDetailSuning.ToString());
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.SnOrderPrint.Presenter.ToolPresenter>().As<jalrero.SnOrderPrint.IPresenter.IToolPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.OrderListPresenter>().As<jalrero.SnOrderPrint.IPresenter.IOrderListPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.DownloadOfOrderDetailPrensenter>().As<jalrero.SnOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.OrderConditionPrensernter>().As<jalrero.SnOrderPrint.IPresenter.IOrderConditionPrensernter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BatchSendItemPresenter>().As<jalrero.SnOrderPrint.IPresenter.IBatchSendItemPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.ChoosePrinterAndTmpPresenter>().As<jalrero.SnOrderPrint.IPresenter.IChoosePrinterAndTmpPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.ChooseSalerPresenter>().As<jalrero.SnOrderPrint.IPresenter.IChooseSalerPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.PrintSetPresenter>().As<jalrero.SnOrderPrint.IPresenter.IPrintSetPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.ShipTmpAndLogisticNoPresenter>().As<jalrero.SnOrderPrint.IPresenter.IShipTmpAndLogisticNoPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.OrdersPrintPresenter>().As<jalrero.SnOrderPrint.IPresenter.IOrdersPrintPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BatchEditPrintInfoPresenter>().As<jalrero.SnOrderPrint.IPresenter.IBatchEditPrintInfoPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BatchEditSellerNotePresenter>().As<jalrero.SnOrderPrint.IPresenter.IBatchEditSellerNotePresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BatchEditSalerInfoPresenter>().As<jalrero.SnOrderPrint.IPresenter.IBatchEditSalerInfoPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BatchDeleteOrderPresenter>().As<jalrero.SnOrderPrint.IPresenter.IBatchDeleteOrderPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BatchDeleteOrderListPresenter>().As<jalrero.SnOrderPrint.IPresenter.IBatchDeleteOrderListPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.ManageDeleveryPresenter>().As<jalrero.SnOrderPrint.IPresenter.IManageDeleveryPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.DeleverBillSetCntPresenter>().As<jalrero.SnOrderPrint.IPresenter.IDeleverBillSetCntPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BuyerMessagePresenter>().As<jalrero.SnOrderPrint.IPresenter.IBuyerMessagePresenter>();
            builder.Register<jalrero.SnOrderPrint.Service.BillOfLoadingService>().As<jalrero.SnOrderPrint.IService.IBillOfLoadingService>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BillOfLoadingPresenter>().As<jalrero.SnOrderPrint.IPresenter.IBillOfLoadingPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BackUpOrderDataPresenter>().As<jalrero.SnOrderPrint.IPresenter.IBackUpOrderDataPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.ExportOrderPresenter>().As<jalrero.SnOrderPrint.IPresenter.IExportOrderPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.ColumnShowsSetPresenter>().As<jalrero.SnOrderPrint.IPresenter.IColumnShowsSetPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BillOrderSortSettingPresenter>().As<jalrero.SnOrderPrint.IPresenter.IBillOrderSortSettingPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.DownloadDeleveryByShopPresenter>().As<jalrero.SnOrderPrint.IPresenter.IDownloadDeleveryByShopPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.EditMerchantCodePresenter>().As<jalrero.SnOrderPrint.IPresenter.IEditMerchantCodePresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.BatchUpdateLogisticsInfoPresenter>().As<jalrero.SnOrderPrint.IPresenter.IBatchUpdateLogisticsInfoPresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.ManageShortTitlePresenter>().As<jalrero.SnOrderPrint.IPresenter.IManageShortTitlePresenter>();
            builder.Register<jalrero.SnOrderPrint.Presenter.AddDzmdInfoPresenter>().As<jalrero.SnOrderPrint.IPresenter.IAddDzmdInfoPresenter>();
        }
    }
}
