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
using Newtonsoft.Json.Linq;
using Xunit;

// The tests share the tool's database and the program's container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.RepeatItem.Tests
{
    /// <summary>
    /// The tool as the shell runs it (the shell's container, database and ToolServer, the tool folder loaded by the shell's loader
    /// with the registers of the tool and of its RefreshItemList module, the tool's database as its ToolPresenter makes it), its
    /// jobs against the marketplace stand-in, then the rules of its check and of its deletion.
    /// </summary>
    public class ToolFolderTests
    {
        [Fact]
        public void NextStepOnAShopRefreshesItsItemsFromTheStandInAndShowsTheDuplicatesFound()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "items", "[" + TaobaoItem(301, "红色T恤", "A1", "onsale") + "," + TaobaoItem(302, "红色T恤", "A2", "instock") + ","
                    + TaobaoItem(303, "蓝色裤子", "A1", "onsale") + "," + TaobaoItem(304, "绿色帽子", "", "onsale") + "]");
                int shopId = StartShellWithShop(market);
                IChooseShopPresenter choose = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                choose.DeleteSpTask();
                choose.Start();
                ComboBox shops = (ComboBox)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("cmbShop", true).Single();
                Assert.Contains(shops.Items.Cast<BeanWithImg>(), b => DataConvert.ToInt(b.Value) == shopId);

                choose.OnNextStep(shopId);

                // The refresh hands on to the check, whose end shows the result view with the groups it wrote.
                Pump(() => CommonData.ToolView.GetCurrentDisplayView() is CheckResultView);
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                Sp_task task = session.GetEntityListByWhere<Sp_task>("shopId = {0}", shopId).Single();
                Assert.Equal(1, task.Uploadstate);
                Assert.Equal(2, task.Num);
                IList<Sp_repeatRecord> records = session.GetEntityListByWhere<Sp_repeatRecord>("taskId = {0}", task.Id);
                Assert.Equal(new[] { "0:红色T恤", "1:A1" }, records.Select(r => r.Repeattype + ":" + (r.Repeattype == 0 ? r.Itemname : r.Itemcode)).OrderBy(r => r).ToArray());
                DataGridView grid = (DataGridView)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvRepeatRecordList", true).Single();
                Assert.Equal(2, grid.Rows.Count);
            }
        }

        [Fact]
        public void DeletingAChosenDuplicateDeletesItOnTheStandInAndEndsItsGroup()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "items", "[" + TaobaoItem(401, "黄色围巾", "B1", "onsale") + "," + TaobaoItem(402, "黄色围巾", "B2", "onsale") + "]");
                int shopId = StartShellWithShop(market);
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                int taskId, recordId;
                int deleted = InsertGroup(shopId, "黄色围巾", out taskId, out recordId, "401", "402");
                ICheckResultPresenter result = ObjectGetter.GetPresenter<ICheckResultPresenter>();
                result.Start(taskId);
                IDeleteRepeatProductPresenter delete = ObjectGetter.GetPresenter<IDeleteRepeatProductPresenter>();
                delete.CheckResultPresenter = result;

                delete.DeleteRepeateProductList(new List<int> { deleted });

                // The end of the deletion takes the group, now a single item, off the result view.
                DataGridView grid = (DataGridView)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvRepeatRecordList", true).Single();
                Pump(() => grid.Rows.Count == 0);
                Assert.DoesNotContain("402", market.Read("taobao", "items"));
                Assert.Contains("401", market.Read("taobao", "items"));
                Assert.Empty(session.GetEntityListByWhere<Sp_repeatRecord>("id = {0}", recordId));
                Sp_task task = session.GetEntityByKey<Sp_task>(taskId);
                Assert.Equal(2, task.Uploadstate);
                Assert.Equal(0, task.Num);
            }
        }

        [Fact]
        public void RenamingADuplicateRenamesItOnTheStandInAndEndsItsGroup()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "items", "[" + TaobaoItem(501, "灰色手套", "C1", "onsale") + "," + TaobaoItem(502, "灰色手套", "C2", "onsale") + "]");
                int shopId = StartShellWithShop(market);
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                int taskId, recordId;
                int renamed = InsertGroup(shopId, "灰色手套", out taskId, out recordId, "501", "502");
                ICheckResultPresenter result = ObjectGetter.GetPresenter<ICheckResultPresenter>();
                result.Start(taskId);
                IProductEditPresenter edit = ObjectGetter.GetPresenter<IProductEditPresenter>();
                edit.CheckResultPresenter = result;
                Sp_repeatItem item = session.GetEntityByKey<Sp_repeatItem>(renamed);
                item.Itemname = "灰色加绒手套";

                edit.SaveAndUpLoadName(item);

                Assert.Equal(new[] { "灰色加绒手套", "灰色手套" }, JArray.Parse(market.Read("taobao", "items")).Select(i => (string)i["title"]).OrderBy(t => t, StringComparer.Ordinal).ToArray());
                Assert.Equal("灰色加绒手套", session.GetEntityListByWhere<Shop_item>("shopId = {0} and onlineKey = {1}", shopId, "502").Single().Name);
                Assert.Empty(session.GetEntityListByWhere<Sp_repeatRecord>("id = {0}", recordId));
                DataGridView grid = (DataGridView)CommonData.ToolView.GetCurrentDisplayView().Controls.Find("dgvRepeatRecordList", true).Single();
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        [Fact]
        public void ChangingTheCodeOfADuplicateChangesItOnTheStandInEndsItsGroupAndLowersTheTasksCount()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "items", "[" + TaobaoItem(601, "白色袜子", "D1", "onsale") + "," + TaobaoItem(602, "白色袜子", "D1", "onsale") + "]");
                int shopId = StartShellWithShop(market);
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                int taskId, recordId;
                int changed = InsertGroup(shopId, "白色袜子", out taskId, out recordId, "601", "602");
                ICheckResultPresenter result = ObjectGetter.GetPresenter<ICheckResultPresenter>();
                result.Start(taskId);
                IProductEditPresenter edit = ObjectGetter.GetPresenter<IProductEditPresenter>();
                edit.CheckResultPresenter = result;
                Sp_repeatItem item = session.GetEntityByKey<Sp_repeatItem>(changed);
                item.Itemcode = "D2";

                edit.SaveAndUpLoadCode(item);

                Assert.Equal("D2", (string)JArray.Parse(market.Read("taobao", "items")).Single(i => (string)i["num_iid"] == "602")["outer_id"]);
                Assert.Empty(session.GetEntityListByWhere<Sp_repeatRecord>("id = {0}", recordId));
                Assert.Equal(0, session.GetEntityByKey<Sp_task>(taskId).Num);
            }
        }

        [Fact]
        public void CancellingARunningCheckStopsItAtTheNextItemAndEndsWithTheGroupsFoundSoFar()
        {
            StartShellWithTool();
            FakeCheckDao dao = new FakeCheckDao();
            dao.Items.Add(ShopItem(1, "101", "红色T恤", "A1"));
            dao.Items.Add(ShopItem(2, "102", "红色T恤", "A2"));
            dao.Items.Add(ShopItem(3, "103", "蓝色裤子", "B1"));
            dao.Items.Add(ShopItem(4, "104", "蓝色裤子", "B2"));
            IRepeatProductCheckService check = new RepeatProductCheckService(dao);
            // 取消检测 while the first group is written.
            dao.Inserted = check.StopCheck;
            int checkedCount = -1;
            check.RepeateCheckCompleted += count => checkedCount = count;

            check.CheckRepeatProduct(7, 1);

            Pump(() => checkedCount >= 0);
            Assert.Equal(new[] { "0:蓝色裤子=103,104" }, dao.Records.ToArray());
            Assert.Equal(1, dao.RepeatNum);
        }

        [Fact]
        public void StoppingARunningDeletionDeletesNoFurtherItemAndEndsItOnce()
        {
            StartShellWithTool();
            FakeDeleteDao dao = new FakeDeleteDao();
            IDeleteRepeatProductService delete = new DeleteRepeatProductService(dao);
            // 停止 while the first item is deleted.
            dao.Deleting = delete.StopDelete;
            int ends = 0;
            delete.DeleteRepeatProductCompleted += count => ends++;

            delete.DeleteRepeateProductList(new List<int> { 11, 12, 13 });

            Pump(() => ends > 0);
            Assert.Equal(new[] { 11 }, dao.Deleted.ToArray());
            Assert.Equal(1, ends);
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

        private static string TaobaoItem(long numIid, string title, string outerId, string status)
        {
            return "{\"num_iid\":" + numIid + ",\"nick\":\"tb-dup\",\"title\":\"" + title + "\",\"outer_id\":\"" + outerId + "\",\"approve_status\":\"" + status
                + "\",\"num\":5,\"price\":\"19.90\",\"cid\":16}";
        }

        /// <summary>
        /// The shell and the tool started as StartShellWithTool does, with a Taobao shop of the stand-in in the shell's shops.
        /// </summary>
        private static int StartShellWithShop(MarketSite market)
        {
            market.Put("taobao", "shops", "[{\"user_id\":7101,\"nick\":\"tb-dup\",\"type\":\"C\",\"session\":\"TOKEN-7101\"}]");
            StartShellWithTool();
            Sys_shop shop = new Sys_shop { Sysid = 1, Name = "测试店", Username = "tb-dup", Remark = "tb-dup", Authcode = RijndaelCrypt.EncryptTo("TOKEN-7101") };
            shop.R2_expires_in = DateTime.Now.AddDays(30);
            shop.W2_expires_in = DateTime.Now.AddDays(30);
            return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;
        }

        /// <summary>
        /// A checked task of the shop with one group of the same name: its record, one item row and one shop item row per
        /// listing; the last listing's item id is returned.
        /// </summary>
        private static int InsertGroup(int shopId, string name, out int taskId, out int recordId, params string[] onlinekeys)
        {
            Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
            taskId = session.Insert(new Sp_task { Shopid = shopId, Sysid = 1, Uploadstate = 1, Num = 1 }).Id;
            recordId = session.Insert(new Sp_repeatRecord { Taskid = taskId, Sysid = 1, Shopid = shopId, Itemname = name, Repeattype = 0, Repeatnum = onlinekeys.Length }).Id;
            int itemId = 0;
            foreach (string onlinekey in onlinekeys)
            {
                // The tool's database is kept from run to run: the tool finds a shop item by its online key.
                session.DeleteByWhere<Shop_item>("onlineKey = {0}", onlinekey);
                session.Insert(new Shop_item { Shopid = shopId, Sysid = 1, Onlinekey = onlinekey, Name = name, State = 1 });
                itemId = session.Insert(new Sp_repeatItem { Repeatrecordid = recordId, Onlinekey = onlinekey, Itemname = name, Itemstate = 1 }).Id;
            }
            return itemId;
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
            public Action Inserted = () => { };

            public Sp_task GetTaskByTaskId(int taskId) { return new Sp_task { Id = taskId, Shopid = 3 }; }
            public IList<Shop_item> GetItemListByShopId(int shopId) { return Items; }
            public void UpdateSpTask(int taskId) { }
            public void UpdateRepeateNum(int taskId, int count) { RepeatNum = count; }
            public void InsertRepeatRecord(Sp_task spTask, Shop_item shopItem, List<Shop_item> itemList, int repeatType)
            {
                string key = repeatType == 1 ? shopItem.Code : shopItem.Name;
                Records.Add(repeatType + ":" + key + "=" + string.Join(",", itemList.Select(i => i.Onlinekey).OrderBy(k => k)));
                Inserted();
            }
        }

        private class FakeDeleteDao : IDeleteRepeatProductDao
        {
            public readonly List<Sp_repeatItem> Items = new List<Sp_repeatItem>();

            public IList<Sp_repeatItem> GetRepeatItemListByIdList(IList<int> IdList) { return Items.Where(i => IdList.Contains(i.Id)).ToList(); }
            public IList<IList<Sp_repeatItem>> GetAllRepeateItemList(int taskId) { throw new NotSupportedException(); }
            public IList<IList<Sp_repeatItem>> GetRepeateItemListByIds(IList<int> IdList) { throw new NotSupportedException(); }
            public readonly List<int> Deleted = new List<int>();
            public Action Deleting = () => { };

            public void DeleteRepeatItem(int itemId)
            {
                Deleted.Add(itemId);
                Deleting();
            }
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
            // The tool folder as the shell loads it (Tool/DUPLICATE: the tool and the refresh module it ships); the shell registers a
            // folder's assemblies when it first loads them, and this test's container is a new one.
            Type loader = shell.GetType("Renrafen.ToolBox.IService.IAssemblyLoaderService");
            IList<Assembly> folder = (IList<Assembly>)loader.GetMethod("GetToolAsemblys").Invoke(ObjectGetter.Container.Resolve(loader), new object[] { "DUPLICATE" });
            Assert.Equal(new[] { "Renrafen.Tool.ComModule.RefreshItemList", "jalrero.RepeatItem" }, folder.Select(a => a.GetName().Name).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            if (!ObjectGetter.Container.IsRegistered(typeof(IToolPresenter)))
            {
                foreach (Assembly assembly in folder)
                {
                    ContainerBuilderFactory.GetContainerBuilderFromAssebly(assembly).Build(ObjectGetter.Container);
                }
            }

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
