/*
 * Registers the module's four presenters with the Autofac ContainerBuilder, each exposed as its
 * interface. For instance, a request for IPreferentialPresenter is met by a PreferentialPresenter.
 */
using Autofac.Builder;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.Presenter;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<InvoiceTemplateManagePresenter>().As<IInvoiceTemplateManagePresenter>();
            builder.Register<CustomMessageShowPresenter>().As<ICustomMessageShowPresenter>();
            builder.Register<TooltipTextPresenter>().As<ITooltipTextPresenter>();
            builder.Register<PreferentialPresenter>().As<IPreferentialPresenter>();
        }
    }
}
