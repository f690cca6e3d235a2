// The lines of the part's Register/DaoRegister.cs (out: it also registers FirstSetDefaultValueDao, which no part holds) whose types resolve.
using Autofac.Builder;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Tool.ComModule.UploadItemStep.Dao;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.UploadItemStep.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<FourthPicMoveCheckDao>().As<IFourthPicMoveCheckDao>();
            builder.Register<ItemRepeatedCheckBarDao>().As<IItemRepeatedCheckBarDao>();
            builder.Register<SecondItemRepeatedCheckDao>().As<ISecondItemRepeatedCheckDao>();
            builder.Register<TaskDao>().As<ITaskDao>();
            builder.Register<FourthNextSetItemInfoDao>().As<IFourthNextSetItemInfoDao>();
        }
    }
}
