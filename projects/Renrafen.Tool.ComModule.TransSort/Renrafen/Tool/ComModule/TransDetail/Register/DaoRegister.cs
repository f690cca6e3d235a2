/*
 * Registers the TransSort data-access class with the Autofac builder as its interface's
 * implementation.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Register
{
    public class DaoRegister : IRegisterBase
    {
        #region IRegisterBase 成员

        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            // Full type names are needed because no TransSort namespace is imported here.
            builder.Register<Renrafen.Tool.ComModule.TransSort.Dao.TransSortDao>().As<Renrafen.Tool.ComModule.TransSort.IDao.ITransSortDao>();
        }

        #endregion
    }
}
