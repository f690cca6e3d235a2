// Renrafen.Tool.ComModule.PicMove.Register.ServiceRegister: registers the picture move service and, by their space's name (PicMoveService.GetPicMoveService), the platforms' services that the part holds (the part registers none of them).
using Autofac.Builder;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.PicMove.Service;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.PicMove.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PicMoveService>().As<IPicMoveService>();
            builder.Register<PaipaiPicMoveService>().As<IPicMoveBaseService>().Named(PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace.ToString());
            builder.Register<JingDongPicMoveService>().As<IPicMoveBaseService>().Named(PicMoveViewEntity.PicSpaceTypeEnum.PicMove_JingDongSpace.ToString());
            builder.Register<IxvonexPicMoveService>().As<IPicMoveBaseService>().Named(PicMoveViewEntity.PicSpaceTypeEnum.PicMove_AlibbSpace.ToString());
        }
    }
}
