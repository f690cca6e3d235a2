// The Tmall steps' daos: the part has no dao register (nothing registers its daos, which its services take); the daos that are built.
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Dao;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TaskDao>().As<ITaskDao>();
            builder.Register<ItemRepeatedCheckBarDao>().As<IItemRepeatedCheckBarDao>();
            builder.Register<SecondItemRepeatedCheckDao>().As<ISecondItemRepeatedCheckDao>();
            builder.Register<FourthPicMoveCheckDao>().As<IFourthPicMoveCheckDao>();
            builder.Register<FirstSetDefaultValueDao>().As<IFirstSetDefaultValueDao>();
            builder.Register<FourthNextSetItemInfoDao>().As<IFourthNextSetItemInfoDao>();
        }
    }
}
