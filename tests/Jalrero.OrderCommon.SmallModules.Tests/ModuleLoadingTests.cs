using System;
using System.IO;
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

        /// <summary>
        /// The order-common assembly in a folder whose name also ends the name of the folder it is in (a tool folder "Tool" in
        /// "&lt;x&gt;-Tool"): SessionHelper opens the platform's database in the tool folder beside it.
        /// </summary>
        [Fact]
        public void SessionHelperFindsThePlatformsDatabaseWhenItsFolderNameEndsThatOfTheFolderAbove()
        {
            using (OrderSite site = new OrderSite())
            {
                string home = site.Dir + "-Tool";
                Directory.CreateDirectory(Path.Combine(home, "Tool"));
                Directory.Move(site.Dir, Path.Combine(home, Path.GetFileName(site.Dir)));
                string common = Path.Combine(home, "Tool", "Jalrero.OrderCommon.Common.dll");
                File.Copy(typeof(Jalrero.OrderCommon.Common.SessionHelper).Assembly.Location, common);
                Type helper = System.Reflection.Assembly.LoadFile(common).GetType("Jalrero.OrderCommon.Common.SessionHelper");
                object session = helper.GetMethod("GetSessionBySysId").Invoke(null, new object[] { OrderSite.SysId });
                Directory.Delete(home, true);
                Assert.NotNull(session);
            }
        }
    }
}
