/*
 * Registers every presenter on the Autofac builder under its own interface, with no names, so
 * resolving a presenter interface yields the single concrete class listed here.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.IPresenter;
using jalrero.BatchEdit.Presenter;


namespace jalrero.BatchEdit.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Each line registers a different interface, so the order of these calls does not
            // matter; adding a second class for an interface already listed would make the later
            // one the default resolved.
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<DownLoadItemDetailPresemter>().As<IDownLoadItemDetailPresemter>();
            builder.Register<FirstStepSelectShopPresenter>().As<IFirstStepSelectShopPresenter>();
            builder.Register<OperateTipViewPresenter>().As<IOperateTipViewPresenter>();
            builder.Register<RefreshItemPresenter>().As<IRefreshItemPresenter>();
            builder.Register<SecondStepSelectEditItemPresenter>().As<ISecondStepSelectEditItemPresenter>();
            builder.Register<StartBatchEditPresenter>().As<IStartBatchEditPresenter>();
            builder.Register<ThirdStepEditItemPresenter>().As<IThirdStepEditItemPresenter>();
            builder.Register<UploadPresenter>().As<IUploadPresenter>();
            builder.Register<UploadResultPresenter>().As<IUploadResultPresenter>();
            builder.Register<ProgressBarPresenter>().As<IProgressBarPresenter>();
        }
    }
}
