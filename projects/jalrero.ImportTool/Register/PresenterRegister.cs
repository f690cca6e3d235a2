/*
 * Registers the five presenter classes with an Autofac ContainerBuilder through the IRegisterBase
 * hook, so code asking for a presenter interface gets the matching class.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.ImportTool.Presenter;
using jalrero.ImportTool.IPresenter;

namespace jalrero.ImportTool.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            // Each line pairs one class with one interface and stands alone, so a new presenter
            // needs only another Register/As line here.
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<TaskListPresenter>().As<ITaskListPresenter>();
            builder.Register<SelectImportPackagePresenter>().As<ISelectImportPackagePresenter>();
            builder.Register<ImportFinishedPresenter>().As<IImportFinishedPresenter>();
            builder.Register<NoDataPresenter>().As<INoDataPresenter>();
        }
    }
}
