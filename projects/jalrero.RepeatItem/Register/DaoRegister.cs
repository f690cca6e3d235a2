/*
 * Adds six data-access bindings to an Autofac container builder. Each concrete Dao class is paired
 * with its interface from the IDao namespace, so anything that depends on those interfaces can be
 * resolved once the container is built.
 */
namespace jalrero.RepeatItem.Register
{
    using Renrafen.ToolBox.Common;
    using Autofac;
    using Autofac.Builder;
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// The builder must receive these registrations before it is built, because bindings added
        /// after Build do not reach the resulting container.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<jalrero.RepeatItem.Dao.ChooseShopDao>().As<jalrero.RepeatItem.IDao.IChooseShopDao>();
            builder.Register<jalrero.RepeatItem.Dao.RefreshItemListDao>().As<jalrero.RepeatItem.IDao.IRefreshItemListDao>();
            builder.Register<jalrero.RepeatItem.Dao.RepeatProductCheckDao>().As<jalrero.RepeatItem.IDao.IRepeatProductCheckDao>();
            builder.Register<jalrero.RepeatItem.Dao.CheckResultDao>().As<jalrero.RepeatItem.IDao.ICheckResultDao>();
            builder.Register<jalrero.RepeatItem.Dao.DeleteRepeatProductDao>().As<jalrero.RepeatItem.IDao.IDeleteRepeatProductDao>();
            builder.Register<jalrero.RepeatItem.Dao.EditProductDao>().As<jalrero.RepeatItem.IDao.IEditProductDao>();
        }
    }
}
