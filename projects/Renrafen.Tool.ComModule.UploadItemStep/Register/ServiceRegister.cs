// The Taobao steps' services: the part has no service register (nothing registers the services its presenters take); the services that are built.
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadItemStep.Service;
using Renrafen.Tool.ComModule.UploadItemStep.IService;

namespace Renrafen.Tool.ComModule.UploadItemStep.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TaskService>().As<ITaskService>();
            builder.Register<FirstSetDefaultValueService>().As<IFirstSetDefaultValueService>();
            builder.Register<ItemRepeatedCheckBarService>().As<IItemRepeatedCheckBarService>();
            builder.Register<SecondItemRepeatedCheckService>().As<ISecondItemRepeatedCheckService>();
            builder.Register<FourthPicMoveCheckService>().As<IFourthPicMoveCheckService>();
            builder.Register<FourthNextSetItemInfoService>().As<IFourthNextSetItemInfoService>();
        }
    }
}
