// The tool's registers (no part of this tool holds them): each Dao and service of the tool that builds, bound to its interface, as the other
// order tools' registers do; the shell's ContainerBuilderFactory finds them when it loads Tool/C2MORDER/; and the presenters that build
// (the order list presenter, which would open the others, is in no part of this tool).
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.AliC2MOrderPrint.Dao.OrderListDao>().As<jalrero.AliC2MOrderPrint.IDao.IOrderListDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.UserConfigDao>().As<jalrero.AliC2MOrderPrint.IDao.IUserConfigDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.DownloadOfAliC2MOrderDetailDao>().As<jalrero.AliC2MOrderPrint.IDao.IDownloadOfAliC2MOrderDetailDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchSendItemDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchSendItemDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchEditPrintInfoDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchEditPrintInfoDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ShipTemplateDao>().As<jalrero.AliC2MOrderPrint.IDao.IShipTemplateDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.BatchSendSubItemDao>().As<jalrero.AliC2MOrderPrint.IDao.IBatchSendSubItemDao>();
            builder.Register<jalrero.AliC2MOrderPrint.Dao.ToolDao>().As<jalrero.AliC2MOrderPrint.IDao.IToolDao>();
        }
    }

    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.AliC2MOrderPrint.Service.DownloadOfAliC2MOrderDetailService>().As<jalrero.AliC2MOrderPrint.IService.IDownloadBaseService>().Named(jalrero.AliC2MOrderPrint.DbEntity.Enum.DownloadOrderSysTypeEnum.DztbAliC2M.ToString());
            builder.Register<jalrero.AliC2MOrderPrint.Service.DownloadOfOrderDetailService>().As<jalrero.AliC2MOrderPrint.IService.IDownloadOfOrderDetailService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.OrderListService>().As<jalrero.AliC2MOrderPrint.IService.IOrderListService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BatchSendItemService>().As<jalrero.AliC2MOrderPrint.IService.IBatchSendItemService>();
            builder.Register<jalrero.AliC2MOrderPrint.Service.BatchSendSubItemServer>().As<jalrero.AliC2MOrderPrint.IService.IBatchSendSubItemServer>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.OrderConditionPrensernter>().As<jalrero.AliC2MOrderPrint.IPresenter.IOrderConditionPrensernter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.DownloadOfOrderDetailPrensenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IDownloadOfOrderDetailPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.BatchSendSubItemPresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IBatchSendSubItemPresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.EditMerchantCodePresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IEditMerchantCodePresenter>();
            builder.Register<jalrero.AliC2MOrderPrint.Presenter.InvoiceTemplateManagePresenter>().As<jalrero.AliC2MOrderPrint.IPresenter.IInvoiceTemplateManagePresenter>();
        }
    }
}
