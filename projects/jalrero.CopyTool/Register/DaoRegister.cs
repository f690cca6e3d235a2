/*
 * Maps six data-access classes to their interfaces in an Autofac builder, so that once the caller
 * builds the container, resolving an interface yields its class.
 */
using Autofac;
using Autofac.Builder;
using jalrero.CopyTool.Dao;
using jalrero.CopyTool.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.Register
{
    public class DaoRegister :IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<TaskListDao>().As<ITaskListDao>();
            builder.Register<ChooseItemDao>().As<IChooseItemDao>();
            builder.Register<SetShopDao>().As<ISetShopDao>();
            builder.Register<DownloadDao>().As<IDownloadDao>();
            builder.Register<TransSortDao>().As<ITransSortDao>();

            // If any other registration also maps ITransDetailDao, Autofac resolves whichever was
            // registered last.
            builder.Register<TransDetailDao>().As<ITransDetailDao>();
        }
    }
}
