using System;
using System.Linq;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.SmallModules.Tests
{
    public class ModuleLoadingTests
    {
        /// <summary>
        /// Every presenter, service and dao interface of the three modules is registered by their
        /// own registers and resolves, with what it takes, from the container.
        /// </summary>
        [Fact]
        public void EachModulesRegistersResolveEveryPresenterServiceAndDaoItDeclares()
        {
            using (new OrderSite())
            {
                Type[] declared = OrderSite.Modules.SelectMany(a => a.GetTypes())
                    .Where(t => t.IsInterface && (t.Namespace.EndsWith(".IPresenter") || t.Namespace.EndsWith(".IService") || t.Namespace.EndsWith(".IDao")))
                    .ToArray();
                Assert.Equal(13, declared.Length);
                foreach (Type type in declared)
                {
                    Assert.True(ObjectGetter.Container.IsRegistered(type), type.FullName);
                    Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
                }
            }
        }
    }
}
