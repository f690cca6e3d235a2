/*
 * Adds no registrations; the presenters here create their views directly with new.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.UploadItemStep.IView;
using Renrafen.Tool.ComModule.UploadItemStep.View;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.UploadItemStep.Register
{
    public class ViewRegister : IRegisterBase
    {

        public void AddRegister(ContainerBuilder builder)
        {
        }
    }
}
