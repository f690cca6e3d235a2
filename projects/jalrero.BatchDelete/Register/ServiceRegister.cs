/*
 * Registers the two service classes on the supplied container builder, each exposed under its
 * matching service interface.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using jalrero.BatchDelete.Service;
using jalrero.BatchDelete.IService;

namespace jalrero.BatchDelete.Register
{
    /// <summary>
    /// Service注册
    /// </summary>
    public class ServiceRegister:IRegisterBase
    {
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="builder"></param>
        public void AddRegister(ContainerBuilder builder)
        {
            // The As call sets which interface resolves to this class.
            builder.Register<ShopItemService>().As<IShopItemService>();
            builder.Register<DeleteItemService>().As<IDeleteItemService>();
        }
    }
}
