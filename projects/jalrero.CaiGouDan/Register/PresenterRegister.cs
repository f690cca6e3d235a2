// PresenterRegister: the registers of this tool's presenters, which no part of this tool holds; written after the order tools' registers (098_jalreroOrderPrintRegister).
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.Presenter;

namespace jalrero.CaiGouDan.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<StartOrderPrintPresenter>().As<IStartOrderPrintPresenter>();
            builder.Register<DownloadOfOrderDetailPrensenter>().As<IDownloadOfOrderDetailPresenter>();
            builder.Register<OrderConditionPrensernter>().As<IOrderConditionPrensernter>();
            builder.Register<OrderListPresenter>().As<IOrderListPresenter>();
            builder.Register<BatchSendItemPresenter>().As<IBatchSendItemPresenter>();
            builder.Register<DeleverBillSetCntPresenter>().As<IDeleverBillSetCntPresenter>();
            builder.Register<DownloadDeleveryByShopPresenter>().As<IDownloadDeleveryByShopPresenter>();
            builder.Register<ManageDeleveryPresenter>().As<IManageDeleveryPresenter>();
            builder.Register<ChoosePrinterAndTmpPresenter>().As<IChoosePrinterAndTmpPresenter>();
        }
    }
}
