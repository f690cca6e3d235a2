using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using jalrero.JGOrderPrint.DbEntity.Enum;
using jalrero.JGOrderPrint.DbEntity.ViewEntity;
using jalrero.JGOrderPrint.Service;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service;
using Xunit;

// The shell's settings and container are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.JGOrderPrint.Tests
{
    /// <summary>
    /// The shell's registration of the loading service, with a relation table holding no related tools in place of the database one.
    /// </summary>
    public class LoaderRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<NoRelToolDao>().As<IAssemblyLoaderDao>();
            builder.Register<AssemblyLoaderService>().As<IAssemblyLoaderService>().SingletonScoped();
        }
    }

    internal class NoRelToolDao : IAssemblyLoaderDao
    {
        public IList<Tool_rel> GetRelTools(string toolCode)
        {
            return new List<Tool_rel>();
        }
    }

    public class JgTests
    {
        /// <summary>
        /// Runs in this domain: the test folder's own copy of the tool is loaded first, which the loading of the tool folder's copy then finds.
        /// </summary>
        [Fact]
        public void JGOrderFolderIsLoaded_AndHoldsNoStartForTheShell()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IList<Assembly> assemblies = ObjectGetter.GetService<IAssemblyLoaderService>().GetToolAsemblys("JGORDER");
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.JGOrderPrint");

            // no part holds the tool's start (a ToolViewBase), so the shell cannot open it yet
            Assert.DoesNotContain(tool.GetTypes(), t => t.BaseType == typeof(Renrafen.ToolBox.Tool.ToolViewBase));
        }

        /// <summary>
        /// The download's count of a Jingua shop's orders by order time, one query per state, through the shell's JG client against the stand-in.
        /// </summary>
        [Fact]
        public void OrderCount_AddsTheShopsOrdersOfEachStateInTheWindow()
        {
            foreach (string dbFile in new[] { AppConfig.SqlServerCeDataSource, Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "toolboxdata.sdf") })
            {
                if (File.Exists(dbFile))
                {
                    File.Delete(dbFile);
                }
            }
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            using (MarketSite market = new MarketSite())
            {
                Sys_shop shop = new Sys_shop();
                shop.Sysid = 43;
                shop.Name = "金瓜一号";
                shop.Appkey = "JG-1";
                shop.Authcode = RijndaelCrypt.EncryptTo("JG-TOKEN-1");
                shop.OrderDeadLine = DateTime.Now.AddDays(30);
                Session shellDb = new Session();
                shellDb.Insert(shop);
                int shopId = shellDb.GetFristEntityByWhere<Sys_shop>("appkey={0}", "JG-1").Id;
                string recent = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                string old = DateTime.Now.AddDays(-20).ToString("yyyy-MM-dd HH:mm:ss");
                market.Put("jg", "shops", "[{\"shop_id\":\"JG-1\",\"name\":\"金瓜一号\",\"access_token\":\"JG-TOKEN-1\"},{\"shop_id\":\"JG-2\",\"access_token\":\"JG-TOKEN-2\"}]");
                market.Put("jg", "orders", "[{\"shop_id\":\"JG-1\",\"sn\":\"JG1001\",\"state\":\"1\",\"createTime\":\"" + recent + "\"}," +
                                           "{\"shop_id\":\"JG-1\",\"sn\":\"JG1002\",\"state\":\"1\",\"createTime\":\"" + recent + "\"}," +
                                           "{\"shop_id\":\"JG-1\",\"sn\":\"JG1003\",\"state\":\"2\",\"createTime\":\"" + recent + "\"}," +
                                           "{\"shop_id\":\"JG-1\",\"sn\":\"JG1004\",\"state\":\"1\",\"createTime\":\"" + old + "\"}," +
                                           "{\"shop_id\":\"JG-2\",\"sn\":\"JG2001\",\"state\":\"1\",\"createTime\":\"" + recent + "\"}]");
                DownloadOfOrderDetailService service = new DownloadOfOrderDetailService(null, null);
                OrderConditionEntity condition = new OrderConditionEntity
                {
                    ShopId = shopId,
                    StartTime = DateTime.Now.AddDays(-1),
                    EndTime = DateTime.Now,
                    CreateOrUpdate = DownloadTypeEnum.Create.ToString(),
                    State = "1;"
                };

                DownloadMessage one = service.GetOrderTotalResults(condition);
                condition.State = "1;2;";
                DownloadMessage both = service.GetOrderTotalResults(condition);

                Assert.True(one.IsOk, one.ErrorMessage);
                Assert.Equal(2, one.TotalResults);
                Assert.True(both.IsOk, both.ErrorMessage);
                Assert.Equal(3, both.TotalResults);
            }
        }
    }
}
