// PrintRegister: the registers of the print presenters of the purchase-order list (打印, 电子面单, 系统设置 → 打印设置 and 顺丰月结账号设置)
// and their services, written beside the tool's other registers (no part of this tool holds them).
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.Presenter;
using jalrero.CaiGouDan.Service;

namespace jalrero.CaiGouDan.Register
{
    public class PrintRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<OrdersPrintPresenter>().As<IOrdersPrintPresenter>();
            builder.Register<PrintSetPresenter>().As<IPrintSetPresenter>();
            builder.Register<BillOfLoadingPresenter>().As<IBillOfLoadingPresenter>();
            builder.Register<AddDzmdInfoPresenter>().As<IAddDzmdInfoPresenter>();
            builder.Register<PrintLogisticsBaseService>().As<IPrintLogisticsBaseService>();
            builder.Register<BillOfLoadingService>().As<IBillOfLoadingService>();
        }
    }
}
