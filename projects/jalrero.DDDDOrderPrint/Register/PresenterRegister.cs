// PresenterRegister: binds this tool's presenter classes to their interfaces for the shell's container (the shell runs every IRegisterBase of the tool folder);
// the tool has no register part of its own. Written as the other order tools' registers; only the classes that are built.
using Autofac.Builder;
using jalrero.DDDDOrderPrint.Presenter;
using jalrero.DDDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<BatchDeleteOrderListPresenter>().As<IBatchDeleteOrderListPresenter>();
            builder.Register<OrderConditionPrensernter>().As<IOrderConditionPrensernter>();
            //[no OrderListService] builder.Register<DownloadOfOrderDetailPrensenter>().As<IDownloadOfOrderDetailPresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<ManageShortTitlePresenter>().As<IManageShortTitlePresenter>();
            //[not built] builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>();
            //[not built] builder.Register<BatchTradeRatePresenter>().As<IBatchTradeRatePresenter>();
            //[not built] builder.Register<BatchMigrationOrderListPresenter>().As<IBatchMigrationOrderListPresenter>();
            //[not built] builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();
        }
    }
}
