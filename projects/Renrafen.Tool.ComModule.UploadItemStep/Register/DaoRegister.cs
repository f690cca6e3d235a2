/*
 * Binds each data-access class of the upload steps to its interface in the container builder, six
 * pairs in all. This lets the DAO interfaces taken by service constructors, such as
 * IFirstSetDefaultValueDao, be resolved.
 */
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
            builder.Register<FirstSetDefaultValueDao>().As<IFirstSetDefaultValueDao>();
            builder.Register<FourthPicMoveCheckDao>().As<IFourthPicMoveCheckDao>();
            builder.Register<ItemRepeatedCheckBarDao>().As<IItemRepeatedCheckBarDao>();
            builder.Register<SecondItemRepeatedCheckDao>().As<ISecondItemRepeatedCheckDao>();
            builder.Register<TaskDao>().As<ITaskDao>();

            builder.Register<FourthNextSetItemInfoDao>().As<IFourthNextSetItemInfoDao>();

        }
    }
}
