/*
 * Registers the data-access classes with an Autofac container builder, mapping each class to its
 * own interface.
 */
using Autofac.Builder;
using jalrero.ToTaoBaoDataPackage.Dao;
using jalrero.ToTaoBaoDataPackage.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.ToTaoBaoDataPackage.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Each data-access interface gets exactly one class here; a second registration for
            // the same interface would change which class is supplied by default.
            builder.Register<DownLoadItemDetailDao>().As<IDownLoadItemDetailDao>();
            builder.Register<SelectDescItemDao>().As<ISelectDescItemDao>();
            builder.Register<SPTaskDao>().As<ISPTaskDao>();
            builder.Register<CreateResultDao>().As<ICreateResultDao>();
            builder.Register<PicMoveCheckDao>().As<IPicMoveCheckDao>();
            builder.Register<PicMoveDao>().As<IPicMoveDao>();

        }
    }
}
