/*
 * Two registration modules fill an Autofac ContainerBuilder, one with data-access classes and one
 * with presenters. Each line binds a concrete class to the interface that other code asks the
 * container for. AddRegister only adds these bindings to the builder it is given.
 */
using Autofac.Builder;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.Presenter;
using Jalrero.OrderCommon.LogisticsTmp.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Orm;

namespace Jalrero.OrderCommon.LogisticsTmp.Register
{
    public class DaoRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // If an interface is registered more than once, Autofac gives the last registration by
            // default, so the order of these lines only matters when an interface repeats.
            builder.Register<ShipTemplateDao>().As<IShipTemplateDao>();
            builder.Register<DzmdSetPrintContentDao>().As<IDzmdSetPrintContentDao>();
            builder.Register<DefaultProvinceDao>().As<IDefaultProvinceDao>();
            builder.Register<LogisticsSplitSinglePrintDao>().As<ILogisticsSplitSinglePrintDao>();
        }
    }

    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {

            builder.Register<Jalrero.OrderCommon.LogisticsTmp.Presenter.PrintSetPresenter>().As<IPrintSetPresenter>();
            // The full names are needed because this presenter sits in the root LogisticsTmp
            // namespace, while the ones above and below sit in its Presenter sub-namespace.
            builder.Register<Jalrero.OrderCommon.LogisticsTmp.ShipTemplateManagePresenter>().As<IShipTemplateManagePresenter>();

            builder.Register<Jalrero.OrderCommon.LogisticsTmp.Presenter.DzmdSetPrintContentPresenter>().As<IDzmdSetPrintContentPresenter>();
            // DefaultProvincePresenter takes an IDefaultProvinceService in its constructor, so
            // that service must also be resolvable from the container.
            builder.Register<Jalrero.OrderCommon.LogisticsTmp.Presenter.DefaultProvincePresenter>().As<IDefaultProvincePresenter>();

            builder.Register<LogisticsSplitSinglePrintPresenter>().As<ILogisticsSplitSinglePrintPresenter>();
            builder.Register<LogisticsAddressReachablePresenter>().As<ILogisticsAddressReachablePresenter>();

            builder.Register<Jalrero.OrderCommon.LogisticsTmp.PddZdyShipTemplateManagePresenter>().As<IPddZdyShipTemplateManagePresenter>();
        }
    }
}
