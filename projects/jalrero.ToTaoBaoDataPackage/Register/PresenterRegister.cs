/*
 * Registers the window presenters with an Autofac container builder, binding each presenter class
 * to the interface that other code requests it through.
 */
using Autofac.Builder;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.Presenter;
using Renrafen.ToolBox.Common;

namespace jalrero.ToTaoBaoDataPackage.Register
{
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Adds one interface-to-class binding per presenter; every interface here is distinct, so
        /// the order of these calls does not change which class is supplied.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<DownLoadItemDetailPresemter>().As<IDownLoadItemDetailPresemter>();
            //[not built] builder.Register<ExportMobileDescPrensenter>().As<IExportMobileDescPrensenter>();
            builder.Register<OperateTipsPresenter>().As<IOperateTipsPresenter>();
            builder.Register<SelectCreateDescItemPresenter>().As<ISelectCreateDescItemPresenter>();
            builder.Register<SelectShopAndItemPresenter>().As<ISelectShopAndItemPresenter>();
            builder.Register<StartWirelessDescPresenter>().As<IStartWirelessDescPresenter>();
            //[not built] builder.Register<CreateResultPresenter>().As<ICreateResultPresenter>();
            builder.Register<PicMoveCheckPrensenter>().As<IPicMoveCheckPrensenter>();
            builder.Register<PicMovePresenter>().As<IPicMovePresenter>();
            // A presenter added to the program needs a line here, or requesting its interface from
            // the built container fails.
            builder.Register<DownLoadResultPresenter>().As<IDownLoadResultPresenter>();
        }
    }
}
