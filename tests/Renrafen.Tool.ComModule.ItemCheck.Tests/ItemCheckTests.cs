using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IDao;
using Renrafen.Tool.ComModule.ItemCheck.Service;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tests share the program's database, container and ToolServer: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renrafen.Tool.ComModule.ItemCheck.Tests
{
    /// <summary>
    /// The module as a tool that ships it runs it: the shell's container and data services
    /// (categories, enums, shops of a fresh program database), the module's registers run the way
    /// the shell runs a tool folder's, and the tool's database set for the tool code.
    /// </summary>
    public class ItemCheckTests : IDisposable
    {
        private const string ToolCode = "ITEMCHECKTEST";
        private const int SortId = 50011;
        private readonly string _toolDb;
        private readonly Session _session;

        public ItemCheckTests()
        {
            string dir = AppConfig.CurrentDomainDirectory;
            foreach (string dbFile in new[] { AppConfig.SqlServerCeDataSource, Path.Combine(dir, "DB", "toolboxdata.sdf") })
            {
                if (File.Exists(dbFile))
                {
                    File.Delete(dbFile);
                }
            }
            Session.CreateDbIfNotExists(AppConfig.DbType, AppConfig.SqlServerCe_Conn, Path.Combine(dir, "DB", "toolboxdata.sql"));
            Session shell = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            AddEnum(shell, "yflx", "1", "卖家承担运费");
            AddEnum(shell, "yflx", "2", "买家承担运费");
            AddEnum(shell, "sjsj", "0", "立即上架");
            AddEnum(shell, "sjsj", "2", "设定");
            AddEnum(shell, "cslx", "b", "一口价");
            shell.Insert(new Sys_sysSort { Id = SortId, Sysid = 1, Name = "T恤", Path = "女装" });
            shell.Insert(new Sys_sysProperty { Sysid = 1, Sortid = SortId, Parentid = 0, Name = "品牌", Allownull = false, Issellpro = false, Valuetype = 2 });

            IContainer container = new Container();
            ObjectGetter.Container = container;
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.Load("Renrafen.ToolBox")).Build(container);
            // ToolServer as the shell initialises it, with its data services (no marketplace API is called here)
            Type[] data = { typeof(IBaseData), typeof(IProductData), typeof(IShopData), typeof(IConfigData), typeof(ISysData) };
            MethodInfo initial = typeof(ToolServer).GetMethod("Initial");
            initial.Invoke(null, initial.GetParameters().Select(p => data.Contains(p.ParameterType) ? container.Resolve(p.ParameterType) : null).ToArray());
            // the tool folder: the module's registers, run as the shell runs them
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(CheckTaobaoService).Assembly).Build(container);

            _toolDb = Path.Combine(Path.GetTempPath(), "itemcheck-" + Guid.NewGuid().ToString("N") + ".sdf");
            ToolServer.SetDdConnString(ToolCode, "Data source=" + _toolDb);
            _session = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
        }

        private static void AddEnum(Session session, string code, string value, string name)
        {
            Sys_sysEnumItem item = new Sys_sysEnumItem { Value = value, Enumitemname = name };
            item.EntityCustom["sysId"] = 1;
            item.EntityCustom["enumTypeCode"] = code;
            session.Insert(item);
        }

        private IItemValidCheckDao Dao()
        {
            IItemValidCheckDao dao = ObjectGetter.GetDao<IItemValidCheckDao>();
            dao.ToolCode = ToolCode;
            return dao;
        }

        private CheckTaobaoService Checker()
        {
            CheckTaobaoService service = new CheckTaobaoService(ObjectGetter.GetDao<IItemValidCheckDao>());
            service.ToolCode = ToolCode;
            return service;
        }

        /// <summary>
        /// An item that passes every Taobao check: sort with its required property, description,
        /// a picture on line, price, stock, freight paid by the seller, on sale at once.
        /// </summary>
        private int AddGoodItem()
        {
            Dao().GetItem(0); // opens the tool database: the item tables are made there
            Sp_item item = new Sp_item { Taskid = 7, Del = 0, Sysid = 1, State = 1, Name = "纯棉短袖T恤", Neworold = "5", Province = "浙江", City = "杭州", Selltype = "b",
                Price = 59, Nums = 10, Shipway = "1", Useshiptpl = "false", Onsell = "0", SellPoint = "" };
            item = _session.Insert(item);
            _session.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = SortId, Syssortname = "T恤", Syssortpath = "女装" });
            _session.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>全棉面料，透气舒适</p>" });
            _session.Insert(new Sp_pictures { Itemid = item.Id, Picindex = 0, Url = "http://img.example/1.jpg" });
            int propertyId = ToolServer.ProductData.GetBasicPropertyBySortIdOnlyTopLevel(SortId).Single().Id;
            _session.Insert(new Sp_property { Itemid = item.Id, Propertyid = propertyId, Name = "品牌", Value = "自有品牌" });
            return item.Id;
        }

        private Sp_item Item(int id)
        {
            return _session.GetEntityByKey<Sp_item>(id);
        }

        [Fact]
        public void TheModuleLoadsAsAToolFolderAndEveryRegisteredPresenterServiceAndDaoResolves()
        {
            Type[] types = typeof(CheckTaobaoService).Assembly.GetTypes()
                .Where(t => t.IsInterface && (t.Name.EndsWith("Presenter") || t.Name.EndsWith("Service") || t.Name.EndsWith("Dao"))).ToArray();
            Type[] registered = types.Where(t => ObjectGetter.Container.IsRegistered(t)).ToArray();
            Assert.Contains(typeof(IItemValidCheckDao), registered);
            foreach (Type type in registered)
            {
                Assert.NotNull(ObjectGetter.Container.Resolve(type));
            }
        }

        [Fact]
        public void CheckingATaobaoItemReportsEveryBrokenRuleAndTheResultIsKeptOnTheItem()
        {
            int good = AddGoodItem();
            Assert.Equal(string.Empty, Checker().CheckItem(good));

            Sp_item bad = Item(AddGoodItem());
            bad.Name = new string('衣', 31); // over the 60-byte title limit
            bad.Price = 0;
            bad.Nums = 0;
            bad.Shipway = "2"; // buyer pays freight, no template: every rate must be set
            _session.UpdateByKey(bad);
            _session.DeleteByWhere<Sp_property>("itemId={0}", bad.Id);
            Sp_itemContent content = _session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", bad.Id);
            content.Content = "<p>棉</p>";
            _session.UpdateByKey(content);
            _session.DeleteByWhere<Sp_pictures>("itemId={0}", bad.Id);

            Dictionary<ValidatorTaobaoEnum, string> result = Checker().CheckItemTaobao(bad.Id).GetResult();
            Assert.Equal(new[] { ValidatorTaobaoEnum.Name, ValidatorTaobaoEnum.NumsError, ValidatorTaobaoEnum.Freight, ValidatorTaobaoEnum.Content,
                ValidatorTaobaoEnum.ProductImage, ValidatorTaobaoEnum.BasicProperty, ValidatorTaobaoEnum.Price }.OrderBy(k => k), result.Keys.OrderBy(k => k));
            Assert.Equal("请填写属性品牌", result[ValidatorTaobaoEnum.BasicProperty]);
            Assert.Equal(3, result[ValidatorTaobaoEnum.Freight].Split(';').Length);

            // the check job keeps the text on the item: an item with messages is not complete
            IItemValidCheckDao dao = Dao();
            dao.UpdateCheckResult(bad.Id, Checker().CheckItem(bad.Id));
            dao.UpdateCheckResult(good, Checker().CheckItem(good));
            Assert.Equal(0, Item(bad.Id).Integrity);
            Assert.Contains("商品名称不能大于60个字节", Item(bad.Id).Modifyinfo);
            Assert.Equal(1, Item(good).Integrity);
            Assert.Equal(new[] { good, bad.Id }, dao.GetItemIdListByTaskId(7).OrderBy(i => i).ToArray());
        }

        [Fact]
        public void SkuStockMustAddUpToTheItemAndItsPriceLieWithinTheSkuPrices()
        {
            int id = AddGoodItem();
            _session.Insert(new Sp_sellProperty { Itemid = id, Sellproinfos = "1627207:28320", Price = 50, Nums = 4 });
            _session.Insert(new Sp_sellProperty { Itemid = id, Sellproinfos = "1627207:28341", Price = 55, Nums = 5 });

            Dictionary<ValidatorTaobaoEnum, string> result = Checker().CheckItemTaobao(id).GetResult();
            Assert.Contains("销售属性数量之和与商品总数量不一致", result[ValidatorTaobaoEnum.NumsError]);
            Assert.Equal("商品价格必须在50.00于55.00之间", result[ValidatorTaobaoEnum.Price]);

            _session.Insert(new Sp_sellProperty { Itemid = id, Sellproinfos = "1627207:28335", Price = 59, Nums = 1 });
            Assert.Empty(Checker().CheckItemTaobao(id).GetResult());

            _session.Insert(new Sp_sellProperty { Itemid = id, Sellproinfos = "", Price = 59, Nums = 0 });
            Assert.Equal("库存配置设置错误", Checker().CheckItemTaobao(id).GetResult()[ValidatorTaobaoEnum.Stock]);
        }

        [Fact]
        public void ATimedOnSaleMustFallBetweenTenMinutesAndTwentyDaysAhead()
        {
            Sp_item item = Item(AddGoodItem());
            item.Onsell = "2";
            DateTime at = DateTime.Now.AddDays(2);
            item.Onselldate = at.Date;
            item.Onsellhour = at.Hour.ToString();
            item.Onsellmin = at.Minute.ToString();
            _session.UpdateByKey(item);
            Assert.Empty(Checker().CheckItemTaobao(item.Id).GetResult());

            item.Onselldate = DateTime.Now.Date.AddDays(-1);
            _session.UpdateByKey(item);
            Assert.StartsWith("定时上架时间必须大于", Checker().CheckItemTaobao(item.Id).GetResult()[ValidatorTaobaoEnum.TimingDate]);
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(_toolDb);
        }
    }
}
