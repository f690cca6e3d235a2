/*
 * Registers the item-list refresh data access class with an Autofac container builder, so that
 * requests for its interface resolve to that class.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.RefreshItemList.Dao;
using Renrafen.Tool.ComModule.RefreshItemList.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.RefreshItemList.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<RefreshItemListDao>().As<IRefreshItemListDao>();
        }
    }
}
