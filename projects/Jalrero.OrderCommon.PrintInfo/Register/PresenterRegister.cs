/*
 * Registers the print-info presenters with the Autofac container builder, so that resolving each
 * presenter interface yields its concrete presenter class.
 */
using Autofac.Builder;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Jalrero.OrderCommon.PrintInfo.Presenter;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.PrintInfo.Register
{
    public class PresenterRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PrintInfoPresenter>().As<IPrintInfoPresenter>();
            builder.Register<ExportLogPresenter>().As<IExportLogPresenter>();
        }
    }
}
