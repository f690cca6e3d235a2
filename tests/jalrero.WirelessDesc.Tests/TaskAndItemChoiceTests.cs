using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tests share the tool's database and the program's container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.WirelessDesc.Tests
{
    /// <summary>
    /// The Mobile Description tool as the shell runs it: the shell's container, database and ToolServer, the tool's and its
    /// RefreshItemList module's registers, the tool initialised by its ToolPresenter; a Taobao shop whose items the stand-in holds.
    /// </summary>
    public class TaskAndItemChoiceTests
    {
        [Fact]
        public void ANewTaskForTheShopRefreshesItsItemsAndTheChosenOnSaleItemsWaitForTheirDetails()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7101,\"nick\":\"tb-desc\",\"type\":\"C\",\"session\":\"TOKEN-7101\"}]");
                market.Put("taobao", "items", "["
                    + "{\"num_iid\":301,\"nick\":\"tb-desc\",\"title\":\"红色T恤\",\"outer_id\":\"A1\",\"approve_status\":\"onsale\",\"num\":5,\"price\":\"19.90\",\"cid\":16},"
                    + "{\"num_iid\":302,\"nick\":\"tb-desc\",\"title\":\"蓝色裤子\",\"outer_id\":\"B2\",\"approve_status\":\"onsale\",\"num\":3,\"price\":\"59.00\",\"cid\":16},"
                    + "{\"num_iid\":303,\"nick\":\"tb-desc\",\"title\":\"红色帽子\",\"outer_id\":\"C3\",\"approve_status\":\"instock\",\"num\":2,\"price\":\"9.00\",\"cid\":16}]");
                int shopId = StartShellWithTool("tb-desc", "TOKEN-7101");

                // The first screen's next step: a new task for the shop (on-sale items, never re-made), then the shop's items refreshed.
                ISelectShopAndItemPresenter choose = ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>();
                ObjectGetter.GetService<ISPTaskService>().DeleteAllTask();
                CommonData.Task = choose.AddTask(ToolServer.ShopData.GetShopById(shopId), 1, 0);
                Assert.Equal(1, choose.GetSpTaskParmsById(CommonData.Task.Id).Itemstate);
                Refresh(shopId);

                ISelectDescItemService items = ObjectGetter.GetService<ISelectDescItemService>();
                IList<Shop_item> onSale = items.GetShopItem(shopId, 1, "", "", false);
                Assert.Equal(new[] { "301", "302" }, onSale.Select(i => i.Onlinekey).OrderBy(k => k).ToArray());
                Assert.Equal(new[] { "302" }, items.GetShopItem(shopId, 1, "B2", "", false).Select(i => i.Onlinekey).ToArray());

                // The chosen items are kept to wait for their details; the task's resume prompt counts them.
                items.AddWaitDownLoadItem(onSale.Select(i => new Sp_waitDownloadItem { Onlinekey = i.Onlinekey, Shopid = shopId, Sysid = 1, Taskid = CommonData.Task.Id, Name = i.Name, Downloadstate = 0 }).ToList());
                Sp_task task = ObjectGetter.GetService<ISPTaskService>().GetSpTask();
                task.Uploadstate = (int)AmebaTypeEnum.AFTERSELECTCREATE;
                ObjectGetter.GetService<ISPTaskService>().UpdateTask(task);
                string tip = ObjectGetter.GetService<ISPTaskService>().GetLastOperateInfo(ObjectGetter.GetService<ISPTaskService>().GetSpTask());
                Assert.Contains("还有2条商品未下载", tip);
            }
        }

        [Fact]
        public void NextStepDownloadsTheChosenItemsDetailsAndMakesTheirMobileDescriptionsFromTheirDescs()
        {
            using (MarketSite market = new MarketSite())
            {
                int taskId = MakeDescriptions(market, 7102, "tb-mdesc");

                ICreateResultService results = ObjectGetter.GetService<ICreateResultService>();
                GenerateResultViewEntity counts = results.GetGenerateResult(taskId);
                Assert.Equal(1, counts.SuccessCount);
                Assert.Equal(1, counts.FailCount);
                // The text between the pictures becomes txt parts; a picture that could not be fetched is left out.
                System.Data.DataRow made = results.GetWiressDesc(taskId).Select("onlinekey='401'").Single();
                Assert.Equal("<wapDesc><txt>红色T恤 纯棉</txt><txt>尺码 M</txt></wapDesc>", made["wireless_desc"]);
            }
        }

        [Fact]
        public void UploadSavesTheMadeMobileDescriptionToTheItemOnTheMarketplaceAndListsItsResult()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (MarketSite market = new MarketSite())
            {
                // This time the description's picture is served at its address (through the proxy setting, as the program reaches it).
                Directory.CreateDirectory(Path.Combine(market.DataDir, "pictures", "picture.market.stand-in"));
                using (Bitmap bitmap = new Bitmap(8, 8))
                {
                    bitmap.Save(Path.Combine(market.DataDir, "pictures", "picture.market.stand-in", "none.png"), ImageFormat.Png);
                }
                WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"), true);
                try
                {
                    int taskId = MakeDescriptions(market, 7103, "tb-mup");

                    // 上传: the item's increment schema is fetched and its descForMobile sent; the upload result screen follows.
                    ObjectGetter.GetPresenter<ICreateResultPresenter>().IncrementUpdate(new List<string> { "401" });
                    Pump(() => CommonData.ToolView.GetCurrentDisplayView() is UploadResultView);

                    // The parts arrive in the order made: text, picture (moved to the picture space), text.
                    Newtonsoft.Json.Linq.JArray items = Newtonsoft.Json.Linq.JArray.Parse(market.Read("taobao", "items"));
                    Assert.Matches("^<wapDesc><txt>红色T恤 纯棉</txt><img>http[^<]+</img><txt>尺码 M</txt></wapDesc>$", (string)items.Single(i => (string)i["num_iid"] == "401")["wireless_desc"]);
                    Assert.Null(items.Single(i => (string)i["num_iid"] == "402")["wireless_desc"]);
                    Sp_uploadTaskDetail detail = ObjectGetter.GetService<ICreateResultService>().GetTaskDetail(taskId).Single();
                    Assert.Equal(1, detail.Uploadstate);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
        }

        [Fact]
        public void ExportWritesTheMadeItemsWithTheirMobileDescriptionsToACsvPackage()
        {
            using (MarketSite market = new MarketSite())
            {
                MakeDescriptions(market, 7104, "tb-mexp");
                string file = Path.Combine(market.DataDir, "mobile.csv");

                // 导出CSV → 导出: the task's made items go through the Export module's presenter; the export result follows.
                ICreateResultPresenter result = ObjectGetter.GetPresenter<ICreateResultPresenter>();
                result.StartExport(result.GetExportItem(), file);
                Pump(() => CommonData.ToolView.GetCurrentDisplayView() is ExportCSVView);

                string csv = File.ReadAllText(file);
                Assert.Contains("红色T恤", csv);
                Assert.Contains("尺码 M", csv);
                Assert.True(Directory.Exists(Path.Combine(market.DataDir, "mobile")));
            }
        }

        [Fact]
        public void ReMakingAnItemClearsItsDescriptionAndMakesItAgainBehindItsProgressDialog()
        {
            using (MarketSite market = new MarketSite())
            {
                int taskId = MakeDescriptions(market, 7105, "tb-mre");
                ICreateResultService results = ObjectGetter.GetService<ICreateResultService>();

                // 重新生成 with 401 selected: the dialog shows while the description is made again and closes at the end.
                ObjectGetter.GetPresenter<ICreateResultPresenter>().GenerateMobileDesc(new List<string> { "401" });

                Assert.Equal(1, results.GetGenerateResult(taskId).SuccessCount);
                System.Data.DataRow made = results.GetWiressDesc(taskId).Select("onlinekey='401'").Single();
                Assert.Equal("<wapDesc><txt>红色T恤 纯棉</txt><txt>尺码 M</txt></wapDesc>", made["wireless_desc"]);
            }
        }

        [Fact]
        public void MakingATaskWhoseItemsAreAllMadeOrFailedEndsOnce()
        {
            using (MarketSite market = new MarketSite())
            {
                MakeDescriptions(market, 7106, "tb-monce");
                ICreateMobileDescService make = ObjectGetter.GetService<ICreateMobileDescService>();
                int ends = 0;
                make.CreateMobileDescEnd += () => ends++;

                make.Start();

                Pump(() => ends > 0);
                DateTime settled = DateTime.Now.AddSeconds(2);
                Pump(() => DateTime.Now > settled);
                Assert.Equal(1, ends);
            }
        }

        /// <summary>
        /// The item step started with no task shared takes the saved task; 下一步 then makes the chosen item's description on it.
        /// </summary>
        [Fact]
        public void TheItemStepStartedWithNoSharedTaskRunsNextStepOnTheSavedTask()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7105,\"nick\":\"tb-ndesc\",\"type\":\"C\",\"session\":\"TOKEN-7105\"}]");
                market.Put("taobao", "items", "[{\"num_iid\":501,\"nick\":\"tb-ndesc\",\"title\":\"红色T恤\",\"approve_status\":\"onsale\",\"num\":5,\"price\":\"19.90\",\"cid\":16,\"desc\":\"<p>红色T恤 纯棉</p>\"}]");
                int shopId = StartShellWithTool("tb-ndesc", "TOKEN-7105");
                ObjectGetter.GetService<ISPTaskService>().DeleteAllTask();
                int taskId = ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>().AddTask(ToolServer.ShopData.GetShopById(shopId), 1, 0).Id;
                CommonData.Task = null;

                ISelectCreateDescItemPresenter step = ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>();
                step.Start();
                step.SaveAndStartDownLoad(new List<Sp_waitDownloadItem> { new Sp_waitDownloadItem { Onlinekey = "501", Shopid = shopId, Sysid = 1, Taskid = taskId, Name = "红色T恤", Downloadstate = 0 } });
                Pump(() => CommonData.ToolView.GetCurrentDisplayView() is CreateResultView);

                Assert.Equal(1, ObjectGetter.GetService<ICreateResultService>().GetGenerateResult(taskId).SuccessCount);
            }
        }

        /// <summary>
        /// A new task of a Taobao shop with two on-sale items (one with a desc), both chosen, 下一步 run to the result screen. Answers the task's id.
        /// </summary>
        private static int MakeDescriptions(MarketSite market, int userId, string nick)
        {
            market.Put("taobao", "shops", "[{\"user_id\":" + userId + ",\"nick\":\"" + nick + "\",\"type\":\"C\",\"session\":\"TOKEN-" + userId + "\"}]");
            market.Put("taobao", "items", "["
                + "{\"num_iid\":401,\"nick\":\"" + nick + "\",\"title\":\"红色T恤\",\"outer_id\":\"A1\",\"approve_status\":\"onsale\",\"num\":5,\"price\":\"19.90\",\"cid\":16,"
                + "\"desc\":\"<p>红色T恤 纯棉</p><img src='http://picture.market.stand-in/none.png'><p>尺码 M</p>\"},"
                + "{\"num_iid\":402,\"nick\":\"" + nick + "\",\"title\":\"蓝色裤子\",\"outer_id\":\"B2\",\"approve_status\":\"onsale\",\"num\":3,\"price\":\"59.00\",\"cid\":16,\"desc\":\"\"}]");
            int shopId = StartShellWithTool(nick, "TOKEN-" + userId);
            ObjectGetter.GetService<ISPTaskService>().DeleteAllTask();
            CommonData.Task = ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>().AddTask(ToolServer.ShopData.GetShopById(shopId), 1, 0);
            Refresh(shopId);
            int taskId = CommonData.Task.Id;
            IList<Sp_waitDownloadItem> chosen = ObjectGetter.GetService<ISelectDescItemService>().GetShopItem(shopId, 1, "", "", false)
                .Select(i => new Sp_waitDownloadItem { Onlinekey = i.Onlinekey, Shopid = shopId, Sysid = 1, Taskid = taskId, Name = i.Name, Downloadstate = 0 }).ToList();

            // 下一步: the details are downloaded, the descriptions made, and the result screen shows.
            ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>().SaveAndStartDownLoad(chosen);
            Pump(() => CommonData.ToolView.GetCurrentDisplayView() is CreateResultView);
            return taskId;
        }

        private static void Refresh(int shopId)
        {
            IRefreshItemListPresenter refresh = ObjectGetter.GetPresenter<IRefreshItemListPresenter>();
            refresh.ToolCode = CommonData.ToolCode;
            bool refreshed = false;
            refresh.RefreshFinished += () => refreshed = true;
            refresh.StartByShopId(shopId);
            Pump(() => refreshed);
        }

        /// <summary>
        /// The shell started in this test's folder with its database, the tool's and its modules' registers run into its container and the
        /// tool initialised; a Taobao shop of the seller is saved in the shell. Answers the shop's id.
        /// </summary>
        private static int StartShellWithTool(string nick, string token)
        {
            string dir = AppConfig.CurrentDomainDirectory;
            Directory.CreateDirectory(Path.Combine(dir, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(ToolView).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(IRefreshItemListPresenter).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(Renrafen.Tool.ComModule.Export.IPresenter.IExportPackagePresenter).Assembly).Build(ObjectGetter.Container);

            Sys_shop shop = new Sys_shop();
            shop.Sysid = 1;
            shop.Name = "测试店 " + nick;
            shop.Username = nick;
            shop.Remark = nick;
            shop.Authcode = RijndaelCrypt.EncryptTo(token);
            shop.R2_expires_in = DateTime.Now.AddDays(30);
            shop.W2_expires_in = DateTime.Now.AddDays(30);
            int shopId = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;

            IList<ToolBaseDataTypeEnum> baseData;
            ObjectGetter.GetPresenter<IToolPresenter>().OnInitialTool(out baseData, new ToolView { Code = "MOBILEDESC" });
            return shopId;
        }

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
