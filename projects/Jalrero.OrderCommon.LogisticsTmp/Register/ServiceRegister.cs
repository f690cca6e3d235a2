using Autofac.Builder;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.Service;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.LogisticsTmp.Register
{
    /// <summary>
    /// Service mappings of the module (its Dao and presenter mappings are in DaoRegister.cs of the part): the module's
    /// presenters and the order tools (ToolPresenter) take these services by their interfaces.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ShipTemplateService>().As<IShipTemplateService>();
            builder.Register<DzmdSetPrintContentService>().As<IDzmdSetPrintContentService>();
            builder.Register<DefaultProvinceService>().As<IDefaultProvinceService>();
            builder.Register<LogisticsSplitSinglePrintService>().As<ILogisticsSplitSinglePrintService>();
            builder.Register<LogisticsAddressReachableService>().As<ILogisticsAddressReachableService>();
        }
    }
}
