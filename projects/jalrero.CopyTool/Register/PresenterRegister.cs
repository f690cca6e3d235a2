/*
 * Registers eleven presenter classes in an Autofac builder, each exposed through its matching
 * interface, so code that resolves IToolPresenter gets a ToolPresenter. The mappings take effect
 * only after the caller builds the container from this builder.
 */
using Autofac;
using Autofac.Builder;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.Presenter;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<TaskListPresenter>().As<ITaskListPresenter>();
            builder.Register<SetShopPresenter>().As<ISetShopPresenter>();
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
            // Only the interface is registered as a service, so resolving the concrete
            // DownloadPresente class directly would not find this registration.
            builder.Register<DownloadPresente>().As<IDownloadPresente>();
            builder.Register<TransSortPresente>().As<ITransSortPresente>();
            builder.Register<TransSortResultPresente>().As<ITransSortResultPresente>();
            builder.Register<CopyFinishedPresenter>().As<ICopyFinishedPresenter>();
            builder.Register<RefreshItemListPresente>().As<IRefreshItemListPresente>();
            builder.Register<TransDetaiPresente>().As<ITransDetaiPresente>();
            builder.Register<StartCopyItemPresenter>().As<IStartCopyItemPresenter>();
        }
    }
}
