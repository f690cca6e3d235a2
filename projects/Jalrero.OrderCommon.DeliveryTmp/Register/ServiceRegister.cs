/*
 * Registers the module's two services with Autofac, each as its interface: InvoiceTmpService
 * serves IInvoiceTemService, and UserConfigService serves IUserConfigService.
 */
using Autofac.Builder;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.DeliveryTmp.Service;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<InvoiceTmpService>().As<IInvoiceTemService>();
			builder.Register<UserConfigService>().As<IUserConfigService>();
        }
    }
}
