// The Tmall steps' services: the part has no service register (nothing registers the services its presenters take); the services that are built.
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Service;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TaskService>().As<ITaskService>();
            builder.Register<ItemRepeatedCheckBarService>().As<IItemRepeatedCheckBarService>();
            builder.Register<ThirdItemDetailCheckService>().As<IThirdItemDetailCheckService>();
            builder.Register<ThirdItemDetailCheckService>().As<Renrafen.Tool.ComModule.UploadItemStep.IService.IThirdItemDetailCheckService>(); // the Taobao steps' detail step takes it too (no part holds a Taobao one)
            builder.Register<FirstSetDefaultValueService>().As<IFirstSetDefaultValueService>();
            builder.Register<SecondItemRepeatedCheckService>().As<ISecondItemRepeatedCheckService>();
            builder.Register<FourthPicMoveCheckService>().As<IFourthPicMoveCheckService>();
            builder.Register<FourthNextSetItemInfoService>().As<IFourthNextSetItemInfoService>();
        }
    }
}
