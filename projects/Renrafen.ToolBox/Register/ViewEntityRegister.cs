/*
 * Registers the three view-entity types with the Autofac container builder, each under its own
 * concrete type, when the registration pass calls AddRegister.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Register
{
    /// <summary>
    /// ViewEntity注册类
    /// </summary>
    public class ViewEntityRegister : IRegisterBase
    {
        #region IRegisterBase
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<LoginViewEntity>();
            builder.Register<ShopSortViewEntity>();
            builder.Register<ShopViewEntity>();
        }

        #endregion
    }
}
