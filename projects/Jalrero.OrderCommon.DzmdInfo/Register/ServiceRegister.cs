/*
 * Registers this module's service classes with the Autofac builder, each under its service
 * interface, in the same way the presenters are registered.
 */
using Autofac.Builder;
using Autofac.Registrars;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Register
{
    public class ServiceRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DzmdShipTemplateService>().As<IDzmdShipTemplateService>();
            builder.Register<SendGoodsAddressService>().As<ISendGoodsAddressService>();
            builder.Register<LogisticsNoCountService>().As<ILogisticsNoCountService>();
            builder.Register<OrderPrintByCaiNiaoService>().As<IOrderPrintByCaiNiaoService>();
            builder.Register<CaiNiaoPrintSetService>().As<ICaiNiaoPrintSetService>();
            builder.Register<WaybillCountService>().As<IWaybillCountService>();
            builder.Register<ShipSortingService>().As<IShipSortingService>();

            builder.Register<SplitRecordService>().As<ISplitRecordService>();
            // MELLEDORPrintSetService answers requests for IDYXDPrintSetService. Because the
            // prefixes differ, trace callers by the interface name.
            builder.Register<MELLEDORPrintSetService>().As<IDYXDPrintSetService>();

            // Each interface appears once in this list, so the order of these lines does not
            // change what gets resolved.
            builder.Register<TempDZMDShareUseLogService>().As<ITempDZMDShareUseLogService>();

        }
    }
}
