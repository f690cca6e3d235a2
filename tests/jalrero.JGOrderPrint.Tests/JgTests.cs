using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Builder;
using jalrero.JGOrderPrint.DbEntity;
using jalrero.JGOrderPrint.DbEntity.Enum;
using jalrero.JGOrderPrint.DbEntity.ViewEntity;
using jalrero.JGOrderPrint.IPresenter;
using jalrero.JGOrderPrint.Service;
using jalrero.JGOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Tool;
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
        public void JGOrderFolderIsLoaded_WithItsStartAndItsRegisteredParts()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => Path.GetFileName(f).StartsWith("jalrero.", StringComparison.OrdinalIgnoreCase)))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }
            ObjectGetter.Container = new Container();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(LoaderRegister).Assembly).Build(ObjectGetter.Container);
            IList<Assembly> assemblies = ObjectGetter.GetService<IAssemblyLoaderService>().GetToolAsemblys("JGORDER");
            Assembly tool = assemblies.Single(a => a.GetName().Name == "jalrero.JGOrderPrint");

            Assert.Equal(typeof(ToolView).FullName, tool.GetTypes().Single(t => t.BaseType == typeof(ToolViewBase)).FullName);
            foreach (string name in new[] { "jalrero.JGOrderPrint.IPresenter.IToolPresenter", "jalrero.JGOrderPrint.IService.IDownloadOfOrderDetailService", "jalrero.JGOrderPrint.IDao.IOrderListDao" })
            {
                Type part = tool.GetType(name);
                Assert.IsAssignableFrom(part, ObjectGetter.Container.Resolve(part));
            }
        }

        /// <summary>
        /// The shell's container with the tool's registers, and a Jingua shop of the shell (token JG-TOKEN-1).
        /// </summary>
        private static int AddShopOfTheShell()
        {
            ShellDatabase.Renew();
            ObjectGetter.Container = Renrafen.ToolBox.Program.BuildContainer();
            Renrafen.ToolBox.Presenter.ProgramPresenter.SetupDatabase();
            Renrafen.ToolBox.Presenter.ProgramPresenter.InitialToolServer();
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(ToolView).Assembly).Build(ObjectGetter.Container);
            Sys_shop shop = new Sys_shop();
            shop.Sysid = 43;
            shop.Name = "金瓜一号";
            shop.Appkey = "JG-1";
            shop.Authcode = RijndaelCrypt.EncryptTo("JG-TOKEN-1");
            shop.OrderDeadLine = DateTime.Now.AddDays(30);
            Session shellDb = new Session();
            shellDb.Insert(shop);
            return shellDb.GetFristEntityByWhere<Sys_shop>("appkey={0}", "JG-1").Id;
        }

        private static string Order(string shop, string sn, string state, string time, string consignee)
        {
            return "{\"shop_id\":\"" + shop + "\",\"sn\":\"" + sn + "\",\"state\":\"" + state + "\",\"createTime\":\"" + time + "\",\"payTime\":\"" + time +
                   "\",\"amount\":\"59.80\",\"consignee\":\"" + consignee + "\",\"mobile\":\"13800000000\",\"address\":\"浙江省杭州市西湖区文三路100号\",\"remark\":\"尽快发货\"}";
        }

        /// <summary>
        /// The tool opens as the shell opens it (the type that derives directly from ToolViewBase, initialised and opened: its database in its
        /// folder's DB/) on its order list; its download (by order time and state, then by order number) saves the shop's orders through the
        /// written dao, a second download of an order updates it, and the list gives them by state and keyword.
        /// </summary>
        [Fact]
        public void TheToolOpensOnItsOrderList_WhoseDownloadSavesTheShopsOrdersIntoItsList()
        {
            int shopId = AddShopOfTheShell();
            using (MarketSite market = new MarketSite())
            {
                string recent = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                string old = DateTime.Now.AddDays(-20).ToString("yyyy-MM-dd HH:mm:ss");
                market.Put("jg", "shops", "[{\"shop_id\":\"JG-1\",\"name\":\"金瓜一号\",\"access_token\":\"JG-TOKEN-1\"},{\"shop_id\":\"JG-2\",\"access_token\":\"JG-TOKEN-2\"}]");
                market.Put("jg", "orders", "[" + Order("JG-1", "JG1001", "1", recent, "张三") + "," + Order("JG-1", "JG1002", "1", recent, "李四") + "," +
                                           Order("JG-1", "JG1003", "5", recent, "王五") + "," + Order("JG-1", "JG1004", "1", old, "赵六") + "," + Order("JG-2", "JG2001", "1", recent, "钱七") + "]");
                string toolDb = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.db");
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                File.Delete(toolDb);
                Type start = typeof(ToolView).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase));
                ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(start);
                toolView.Code = "JGORDER";
                toolView.Caption = "金瓜商城订单";
                IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> baseData;
                toolView.InitialTool(out baseData);
                toolView.OpenTool();

                Assert.IsType<OrderListView>(toolView.GetCurrentDisplayView());
                IToolPresenter presenter = ((ToolView)toolView).ToolPresenter;
                Assert.Contains(presenter.GetShop(), shop => shop.Value == shopId.ToString());
                OrderConditionEntity condition = new OrderConditionEntity
                {
                    ShopId = shopId,
                    StartTime = DateTime.Now.AddDays(-1),
                    EndTime = DateTime.Now,
                    CreateOrUpdate = DownloadTypeEnum.Create.ToString(),
                    State = "1;5;"
                };
                DownloadMessage message = presenter.DownLoadOfOrderDetail(condition);
                Assert.True(message.IsOk, message.ErrorMessage);
                Assert.Equal(3, message.TotalResults);
                Assert.Equal(new[] { "JG1001", "JG1002", "JG1003" }, presenter.GetOrderList(shopId, -1, "").Select(o => o.Ordercode).OrderBy(c => c));
                Bill_order order = presenter.GetOrderList(0, 5, "").Single();
                Assert.Equal("JG1003", order.Ordercode);
                Assert.Equal(59.8m, order.Payment);
                Assert.Equal("王五", order.Receivername);
                Assert.Equal("尽快发货", order.Buyermessage);
                Assert.Equal("JG1002", presenter.GetOrderList(shopId, -1, "李四").Single().Ordercode);

                message = presenter.DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = shopId, IsSearchByCode = true, OrderCodes = "JG1004;JG1001" });
                Assert.True(message.IsOk, message.ErrorMessage);
                Assert.Equal(new[] { "JG1001", "JG1002", "JG1003", "JG1004" }, presenter.GetOrderList(shopId, -1, "").Select(o => o.Ordercode).OrderBy(c => c));
                Assert.Empty(presenter.GetOrderList(shopId + 1, -1, ""));
            }
        }

        /// <summary>
        /// The download by one order number typed with its separator: the number alone is asked
        /// and the order is saved into the list.
        /// </summary>
        [Fact]
        public void DownloadByOneOrderNumber_TypedWithItsSeparator_SavesThatOrder()
        {
            int shopId = AddShopOfTheShell();
            using (MarketSite market = new MarketSite())
            {
                string recent = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
                market.Put("jg", "shops", "[{\"shop_id\":\"JG-1\",\"name\":\"金瓜一号\",\"access_token\":\"JG-TOKEN-1\"}]");
                market.Put("jg", "orders", "[" + Order("JG-1", "JG1001", "1", recent, "张三") + "]");
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                File.Delete(Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.db"));
                ToolViewBase toolView = (ToolViewBase)Activator.CreateInstance(typeof(ToolView).Assembly.GetTypes().First(t => t.BaseType == typeof(ToolViewBase)));
                toolView.Code = "JGORDER";
                IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> baseData;
                toolView.InitialTool(out baseData);
                IToolPresenter presenter = ((ToolView)toolView).ToolPresenter;

                DownloadMessage message = presenter.DownLoadOfOrderDetail(new OrderConditionEntity { ShopId = shopId, IsSearchByCode = true, OrderCodes = "JG1001;" });

                Assert.True(message.IsOk, message.ErrorMessage);
                Assert.Equal("张三", presenter.GetOrderList(shopId, -1, "").Single().Receivername);
            }
        }

        /// <summary>
        /// A count whose token the stand-in refuses (无效的accessToken) renews the token; a renewal that gives no new one keeps the shop's token.
        /// </summary>
        [Fact]
        public void ARefusedTokenWhoseRenewalGivesNone_StaysTheShopsToken()
        {
            int shopId = AddShopOfTheShell();
            using (MarketSite market = new MarketSite())
            {
                market.Put("jg", "shops", "[{\"shop_id\":\"JG-1\",\"access_token\":\"JG-TOKEN-2\"}]");

                new DownloadOfOrderDetailService(null, null).GetOrderTotalResults(new OrderConditionEntity { ShopId = shopId, StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now, CreateOrUpdate = DownloadTypeEnum.Create.ToString(), State = "1;" });

                Assert.Equal("JG-TOKEN-1", RijndaelCrypt.DecryptTo(new Session().GetFristEntityByWhere<Sys_shop>("appkey={0}", "JG-1").Authcode));
            }
        }

        /// <summary>
        /// The download's count of a Jingua shop's orders by order time, one query per state, through the shell's JG client against the stand-in.
        /// </summary>
        [Fact]
        public void OrderCount_AddsTheShopsOrdersOfEachStateInTheWindow()
        {
            int shopId = AddShopOfTheShell();
            using (MarketSite market = new MarketSite())
            {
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
