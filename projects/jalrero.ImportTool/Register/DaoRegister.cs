/*
 * Adds the two data-access classes to an Autofac ContainerBuilder, exposing each under its
 * interface, as one IRegisterBase contribution to container setup.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.ImportTool.Dao;
using jalrero.ImportTool.IDao;

namespace jalrero.ImportTool.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            builder.Register<TaskListDao>().As<ITaskListDao>();
            builder.Register<ImportPackageDao>().As<IImportPackageDao>();
        }
    }
}
