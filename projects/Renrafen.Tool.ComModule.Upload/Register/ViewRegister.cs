/*
 * Registers the upload module's four views with the Autofac builder. Each concrete view is exposed
 * under its view interface, so other code resolves the interface from the container instead of the
 * form type.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Interface;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.View;

namespace Renrafen.Tool.ComModule.Upload.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ExportView>().As<IExportView>();
            builder.Register<ProgressBarView>().As<IProgressBarView>();
            builder.Register<UploadResultView>().As<IUploadResultView>();
            builder.Register<UploadView>().As<IUploadView>();
        }
    }
}
