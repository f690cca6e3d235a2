using Autofac.Builder;
using jalrero.BatchDelete.Dao;
using jalrero.BatchDelete.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.BatchDelete.Register
{
    /// <summary>
    /// Dao注入
    /// </summary>
    public class DaoRegister:IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {

            //注入DAO
            builder.Register<ShopItemDao>().As<IShopItemDao>();

        }
    }
}
