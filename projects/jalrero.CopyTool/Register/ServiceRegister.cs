/*
 * Registers six service classes in an Autofac builder under their interfaces, following the same
 * pattern as the data-access and presenter registrars.
 */
using Autofac;
using Autofac.Builder;
using Autofac.Registrars;
using jalrero.CopyTool.IService;
using jalrero.CopyTool.Service;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Each line maps one class to one interface, so resolving ITaskListService returns a
            // TaskListService built by the container.
            builder.Register<TaskListService>().As<ITaskListService>();
            builder.Register<SetShopService>().As<ISetShopService>();
            builder.Register<ChooseItemService>().As<IChooseItemService>();
            builder.Register<DownloadService>().As<IDownloadService>();
            builder.Register<TransSortService>().As<ITransSortService>();
            builder.Register<TransDetaiService>().As<ITransDetaiService>();
        }
    }
}
