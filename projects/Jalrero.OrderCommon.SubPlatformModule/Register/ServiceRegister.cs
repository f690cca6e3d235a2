// Jalrero.OrderCommon.SubPlatformModule.Register.ServiceRegister: the service that this module's presenter takes and no register of the part names.
using Autofac.Builder;
using Jalrero.OrderCommon.SubPlatformModule.IService;
using Jalrero.OrderCommon.SubPlatformModule.Service;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.SubPlatformModule.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ExpressReconciliationService>().As<IExpressReconciliationService>();
        }
    }
}
