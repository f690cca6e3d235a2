/*
 * Registers the two service classes with an Autofac ContainerBuilder so they can be resolved
 * through their interfaces.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.ImportTool.Service;
using jalrero.ImportTool.IService;

namespace jalrero.ImportTool.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            builder.Register<TaskListService>().As<ITaskListService>();
            // The interface name's spelling must match the class's exactly.
            builder.Register<SelectImportpackageService>().As<ISelectImportpackageService>();
        }
    }
}
