// Renrafen.Tool.ComModule.PicMove.Register.ServiceRegister: registers the picture move service (the part registers its Dao, presenter and view only).
using Autofac.Builder;
using Renrafen.Tool.ComModule.PicMove.IService;
using Renrafen.Tool.ComModule.PicMove.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.PicMove.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<PicMoveService>().As<IPicMoveService>();
        }
    }
}
