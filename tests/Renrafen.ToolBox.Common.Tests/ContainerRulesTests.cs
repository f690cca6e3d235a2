using System;
using Autofac;
using Autofac.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renrafen.ToolBox.Common.Tests
{
    public interface IShopDao : IDaoBase
    {
    }

    public interface ILogDao : IDaoBase
    {
    }

    public interface IShopService : IServiceBase
    {
    }

    public interface IShopPresenter : IPresenterBase
    {
    }

    public class ShopDao : IShopDao
    {
    }

    public class OtherShopDao : IShopDao
    {
    }

    public class LogDao : ILogDao
    {
    }

    public class ShopService : IShopService
    {
        public ShopService()
        {
            this.Constructor = "()";
        }

        public ShopService(IShopDao shopDao)
        {
            this.Constructor = "(shopDao)";
            this.ShopDao = shopDao;
        }

        public ShopService(IShopDao shopDao, ILogDao logDao)
        {
            this.Constructor = "(shopDao, logDao)";
            this.ShopDao = shopDao;
        }

        public string Constructor { get; private set; }

        public IShopDao ShopDao { get; private set; }
    }

    public class LogService : IShopService
    {
        public LogService(ILogDao logDao)
        {
        }
    }

    public class ShopPresenter : IShopPresenter, IShopService
    {
    }

    /// <summary>
    /// The container rules that the registers and ObjectGetter callers rely on, exercised the way
    /// the program joins them: registrations built into ObjectGetter.Container, read through
    /// ObjectGetter.
    /// </summary>
    public class ContainerRulesTests
    {
        private static void Build(Action<ContainerBuilder> register)
        {
            ContainerBuilder builder = new ContainerBuilder();
            register(builder);
            builder.Build(ObjectGetter.Container);
        }

        public ContainerRulesTests()
        {
            ObjectGetter.Container = new Container();
        }

        [Fact]
        public void ConstructorWithMostResolvableParametersIsUsed()
        {
            Build(b =>
            {
                b.Register<ShopService>().As<IShopService>();
                b.Register<ShopDao>().As<IShopDao>();
            });
            ShopService service = (ShopService)ObjectGetter.GetService<IShopService>();
            Assert.Equal("(shopDao)", service.Constructor);
            Assert.IsType<ShopDao>(service.ShopDao);

            // A dependency registered later, e.g. by a tool loaded afterwards, is used by the
            // next resolve.
            Build(b => b.Register<LogDao>().As<ILogDao>());
            Assert.Equal("(shopDao, logDao)", ((ShopService)ObjectGetter.GetService<IShopService>()).Constructor);
        }

        [Fact]
        public void NamedComponentIsResolvedByNameAndService()
        {
            Build(b =>
            {
                b.Register<ShopDao>().As<IShopDao>().Named("Taobao");
                b.Register<OtherShopDao>().As<IShopDao>().Named("Paipai");
                b.Register<LogDao>().As<ILogDao>().Named("Taobao");
            });

            Assert.IsType<ShopDao>(ObjectGetter.GetServiceByName<IShopDao>("Taobao"));
            Assert.IsType<OtherShopDao>(ObjectGetter.GetServiceByName<IShopDao>("Paipai"));
            // The same name under another service type does not hide the first one.
            Assert.IsType<LogDao>(ObjectGetter.GetServiceByName<ILogDao>("Taobao"));
            // Resolved by the interface alone, the later registration is used.
            Assert.IsType<OtherShopDao>(ObjectGetter.GetDao<IShopDao>());
        }

        [Fact]
        public void SingletonScopedGivesOneInstanceOtherwiseEachResolveIsNew()
        {
            Build(b =>
            {
                b.Register<ShopPresenter>().As<IShopPresenter>().As<IShopService>().SingletonScoped();
                b.Register<ShopDao>().As<IShopDao>();
            });

            IShopPresenter presenter = ObjectGetter.GetPresenter<IShopPresenter>();
            Assert.Same(presenter, ObjectGetter.GetPresenter<IShopPresenter>());
            Assert.Same(presenter, ObjectGetter.GetService<IShopService>());
            Assert.NotSame(ObjectGetter.GetDao<IShopDao>(), ObjectGetter.GetDao<IShopDao>());
        }

        [Fact]
        public void LaterRegistrationWins()
        {
            Build(b =>
            {
                b.Register<ShopDao>().As<IShopDao>();
                b.Register<OtherShopDao>().As<IShopDao>();
            });
            Assert.IsType<OtherShopDao>(ObjectGetter.GetDao<IShopDao>());

            // A further builder (another assembly's registers) overrides what is already there.
            Build(b => b.Register<ShopDao>().As<IShopDao>().Named("Taobao"));
            Assert.IsType<ShopDao>(ObjectGetter.GetDao<IShopDao>());
        }

        [Fact]
        public void UnregisteredServiceIsNotResolved()
        {
            Build(b =>
            {
                b.Register<ShopDao>().As<IShopDao>();
                b.Register<LogService>().As<IShopService>();
            });

            Assert.Throws<ComponentNotRegisteredException>(() => ObjectGetter.GetPresenter<IShopPresenter>());
            // Registered under its interface only, so not reachable by its own type.
            Assert.Throws<ComponentNotRegisteredException>(() => ObjectGetter.GetDao<ShopDao>());
            // Lookups by name give null for a name nothing is registered under.
            Assert.Null(ObjectGetter.GetServiceByName<IShopDao>("Jd"));
            Assert.Null(ObjectGetter.GetPresenterByName<IShopPresenter>("Jd"));
            // The only constructor needs an unregistered service.
            Assert.Throws<DependencyResolutionException>(() => ObjectGetter.GetService<IShopService>());
        }
    }
}
