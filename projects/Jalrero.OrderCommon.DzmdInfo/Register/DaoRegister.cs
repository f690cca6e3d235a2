/*
 * Registers each data-access class in the Autofac container builder as the interface it
 * implements. Services that ask for one of these interfaces in their constructor are then given
 * the class named here.
 */
using Autofac.Builder;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Register
{
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// Each interface is bound to exactly one class, so the order of these calls does not
        /// change which class is used.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<DzmdShipTemplateDao>().As<IDzmdShipTemplateDao>();
            builder.Register<LogisticsNoCountDao>().As<ILogisticsNoCountDao>();
            builder.Register<OrderPrintByCaiNiaoDao>().As<IOrderPrintByCaiNiaoDao>();
            builder.Register<WaybillCountDao>().As<IWaybillCountDao>();
            builder.Register<ShipSortingDao>().As<IShipSortingDao>();
            builder.Register<SplitRecordDao>().As<ISplitRecordDao>();
            builder.Register<TempDZMDShareUseLogDao>().As<ITempDZMDShareUseLogDao>();
        }
    }
}
