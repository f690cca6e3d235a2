/*
 * Registers the progress bar, conversion and result presenter implementations with the Autofac
 * ContainerBuilder under their interfaces, so callers can resolve each presenter by its interface.
 */
using Renrafen.ToolBox.Common;
using Autofac;
using Autofac.Builder;
namespace Renrafen.Tool.ComModule.TransSort.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<Presenter.ProgressBarPresenter>().As<IPresenter.IProgressBarPresenter>();
            builder.Register<Presenter.TransSortPresenter>().As<IPresenter.ITransSortPresenter>();
            builder.Register<Presenter.TransSortResultPresenter>().As<IPresenter.ITransSortResultPresenter>();
        }
    }
}
