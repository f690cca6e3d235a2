using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using jalrero.RepeatItem.Common;
using jalrero.RepeatItem.DbEntity;
using jalrero.RepeatItem.IDao;
using jalrero.RepeatItem.IPresenter;
using jalrero.RepeatItem.IService;
using jalrero.RepeatItem.Service;
using jalrero.RepeatItem.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tests;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tests share the tool's database and the program's container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.RepeatItem.Tests
{
    /// <summary>
    /// The tool as the shell runs it (the shell's container, database and ToolServer, the registers of the tool and of its
    /// RefreshItemList module, the tool initialised by its ToolPresenter), then the rules of its check and of its deletion.
    /// </summary>
    public class ToolFolderTests
    {
        [Fact]
        public void TheFolderLoadsItsPresentersResolveAndTheCheckResultIsReadFromTheToolDatabase()
        {
            StartShellWithTool();

            Assert.NotNull(ObjectGetter.GetPresenter<IRefreshShopItemListPresenter>());
            Assert.NotNull(ObjectGetter.GetPresenter<IRefreshItemListPresenter>());
            // The tool's database is made by its upgrade script: a record of a task and its items are read back by the result's service.
            Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            // The tool's database is kept from run to run.
            session.DeleteByWhere<Sp_repeatRecord>("taskId = {0}", 42);
            Sp_repeatRecord record = new Sp_repeatRecord { Taskid = 42, Itemname = "红色T恤", Repeattype = 0, Repeatnum = 2 };
            record = session.Insert(record);
            session.Insert(new Sp_repeatItem { Repeatrecordid = record.Id, Onlinekey = "101", Itemname = "红色T恤" });
            session.Insert(new Sp_repeatItem { Repeatrecordid = record.Id, Onlinekey = "102", Itemname = "红色T恤" });

            ICheckResultService result = ObjectGetter.GetService<ICheckResultService>();
            Assert.Equal(new[] { 42 }, result.GetRepeatRecordListByTaskId(42).Select(r => r.Taskid).ToArray());
            Assert.Equal(new[] { "101", "102" }, result.GetRepeatRecordListByRecordId(record.Id).Select(i => i.Onlinekey).OrderBy(k => k).ToArray());
            Assert.NotNull(ObjectGetter.GetPresenter<ICheckResultPresenter>());
        }

        [Fact]
        public void EachRuleGroupsTheItemsOfTheSameNameOrCodeOnceAndAnEmptyCodeIsNoDuplicate()
        {
            StartShellWithTool();
            // rule 1: name; 2: code; else: name (type 0) and same code under another name (type 1)
            Assert.Equal(new[] { "0:红色T恤=101,103" }, Check(1));
            Assert.Equal(new[] { "1:A1=101,102" }, Check(2));
            Assert.Equal(new[] { "0:红色T恤=101,103", "1:A1=101,102" }, Check(3));
        }

        [Fact]
        public void ThePickToKeepIsTheBestSellingOnSaleItemThenTheNewestInStockOneAndNoItemIsDropped()
        {
            DateTime day = new DateTime(2026, 1, 1);
            FakeDeleteDao dao = new FakeDeleteDao();
            dao.Items.Add(Item(1, 1, 3, day));
            dao.Items.Add(Item(2, 0, 0, day));
            dao.Items.Add(Item(3, 1, 9, day));
            dao.Items.Add(Item(4, 0, 0, day.AddDays(1)));
            dao.Items.Add(Item(5, 1, 9, day.AddDays(2)));

            IList<Sp_repeatItem> ordered = new DeleteRepeatProductService(dao).GetRepeateItemListByIdList(new List<int> { 1, 2, 3, 4, 5 });

            Assert.Equal(new[] { 5, 4, 1, 2, 3 }, ordered.Select(i => i.Id).ToArray());
        }

        /// <summary>
        /// The check of a task's shop by the rule chosen, to its end: the records it wrote, as "type:name or code=onlinekeys".
        /// </summary>
        private static string[] Check(int rule)
        {
            FakeCheckDao dao = new FakeCheckDao();
            dao.Items.Add(ShopItem(1, "101", "红色T恤", "A1"));
            dao.Items.Add(ShopItem(2, "102", "蓝色裤子", "A1"));
            dao.Items.Add(ShopItem(3, "103", "红色T恤", ""));
            dao.Items.Add(ShopItem(4, "104", "绿色帽子", ""));
            IRepeatProductCheckService check = new RepeatProductCheckService(dao);
            bool done = false;
            check.RepeateCheckCompleted += count => done = true;
            check.CheckRepeatProduct(7, rule);
            Pump(() => done);
            Assert.Equal(dao.Records.Count, dao.RepeatNum);
            return dao.Records.OrderBy(r => r).ToArray();
        }

        private static Shop_item ShopItem(int id, string onlinekey, string name, string code)
        {
            return new Shop_item { Id = id, Shopid = 3, Onlinekey = onlinekey, Name = name, Code = code, State = 1 };
        }

        private static Sp_repeatItem Item(int id, int state, int sales, DateTime modified)
        {
            return new Sp_repeatItem { Id = id, Itemstate = state, Salesnum = sales, Modifytime = modified };
        }

        private class FakeCheckDao : IRepeatProductCheckDao
        {
            public readonly List<Shop_item> Items = new List<Shop_item>();
            public readonly List<string> Records = new List<string>();
            public int RepeatNum = -1;

            public Sp_task GetTaskByTaskId(int taskId) { return new Sp_task { Id = taskId, Shopid = 3 }; }
            public IList<Shop_item> GetItemListByShopId(int shopId) { return Items; }
            public void UpdateSpTask(int taskId) { }
            public void UpdateRepeateNum(int taskId, int count) { RepeatNum = count; }
            public void InsertRepeatRecord(Sp_task spTask, Shop_item shopItem, List<Shop_item> itemList, int repeatType)
            {
                string key = repeatType == 1 ? shopItem.Code : shopItem.Name;
                Records.Add(repeatType + ":" + key + "=" + string.Join(",", itemList.Select(i => i.Onlinekey).OrderBy(k => k)));
            }
        }

        private class FakeDeleteDao : IDeleteRepeatProductDao
        {
            public readonly List<Sp_repeatItem> Items = new List<Sp_repeatItem>();

            public IList<Sp_repeatItem> GetRepeatItemListByIdList(IList<int> IdList) { return Items.Where(i => IdList.Contains(i.Id)).ToList(); }
            public IList<IList<Sp_repeatItem>> GetAllRepeateItemList(int taskId) { throw new NotSupportedException(); }
            public IList<IList<Sp_repeatItem>> GetRepeateItemListByIds(IList<int> IdList) { throw new NotSupportedException(); }
            public void DeleteRepeatItem(int itemId) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The shell started in this test's folder with its database and ToolServer, the tool's registers run into its
        /// container and the tool's database opened and upgraded as its ToolPresenter does.
        /// </summary>
        private static void StartShellWithTool()
        {
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            // ToolServer's label for cross-thread calls is made on this thread, which pumps its messages below.
            Call(programPresenter, "InitialToolServer");
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(ToolView).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(IRefreshItemListPresenter).Assembly).Build(ObjectGetter.Container);

            Assert.NotNull(ObjectGetter.GetPresenter<IToolPresenter>());
            // The tool's database as ToolPresenter.OnInitialTool opens it (its password literal is no Base64 and throws there:
            // the connection is made here without it) and upgrades it through the shell with the tool's script.
            string connString = "Data source=" + Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf");
            CommonData.Initial(new ToolView { Code = "DUPLICATE" }, connString);
            ToolServer.UpgradeToolDb.UpgardeToolDb("DUPLICATE", connString, UpdateDbSql.GetUpdateSql());
        }

        /// <summary>
        /// Runs this thread's messages (the workers' calls through ToolServer.InvokeLabel) until the condition holds.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static object Call(Type type, string method)
        {
            return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }
}
