using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.DbEntity.Enum;
using jalrero.BatchEdit.IPresenter;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;
using UploadTypeEnum = jalrero.BatchEdit.DbEntity.Enum.UploadTypeEnum;

// The tests share the tool's database and the program's container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.BatchEdit.Tests
{
    /// <summary>
    /// BatchEdit as the shell runs it: the shell's container, database and ToolServer, the registers of the tool's folder,
    /// the tool initialised by its ToolPresenter; a Taobao shop whose items the marketplace stand-in holds.
    /// </summary>
    public class BatchEditTests
    {
        private const string Items = "["
            + "{\"num_iid\":301,\"nick\":\"tb-edit\",\"title\":\"纯棉T恤\",\"outer_id\":\"T1\",\"approve_status\":\"onsale\",\"num\":5,\"price\":\"39.00\",\"cid\":50000436,\"seller_cids\":\",9001,\","
            + "\"desc\":\"<p>纯棉T恤，舒适透气</p>\",\"freight_payer\":\"seller\",\"type\":\"fixed\",\"stuff_status\":\"new\",\"location\":{\"state\":\"浙江\",\"city\":\"杭州\"},\"item_imgs\":[{\"id\":3011,\"url\":\"http://img.example/301.jpg\",\"position\":0}]},"
            + "{\"num_iid\":302,\"nick\":\"tb-edit\",\"title\":\"牛仔裤\",\"outer_id\":\"J2\",\"approve_status\":\"onsale\",\"num\":3,\"price\":\"129.00\",\"cid\":50000436,\"seller_cids\":\",9001,\","
            + "\"desc\":\"<p>直筒牛仔裤，耐穿</p>\",\"freight_payer\":\"seller\",\"type\":\"fixed\",\"stuff_status\":\"new\",\"location\":{\"state\":\"浙江\",\"city\":\"杭州\"},\"item_imgs\":[{\"id\":3021,\"url\":\"http://img.example/302.jpg\",\"position\":0}]},"
            + "{\"num_iid\":303,\"nick\":\"tb-edit\",\"title\":\"帆布鞋\",\"outer_id\":\"S3\",\"approve_status\":\"onsale\",\"num\":8,\"price\":\"59.00\",\"cid\":50000436,\"seller_cids\":\",9001,\","
            + "\"desc\":\"<p>帆布鞋</p>\",\"freight_payer\":\"seller\",\"type\":\"fixed\",\"stuff_status\":\"new\",\"location\":{\"state\":\"浙江\",\"city\":\"杭州\"},\"item_imgs\":[{\"id\":3031,\"url\":\"http://img.example/303.jpg\",\"position\":0}]},"
            + "{\"num_iid\":304,\"nick\":\"tb-edit\",\"title\":\"棒球帽\",\"outer_id\":\"H4\",\"approve_status\":\"onsale\",\"num\":6,\"price\":\"29.00\",\"cid\":50000436,\"seller_cids\":\",9001,\","
            + "\"desc\":\"<p>棒球帽</p>\",\"freight_payer\":\"seller\",\"type\":\"fixed\",\"stuff_status\":\"new\",\"location\":{\"state\":\"浙江\",\"city\":\"杭州\"},\"item_imgs\":[{\"id\":3041,\"url\":\"http://img.example/304.jpg\",\"position\":0}]}]";

        [Fact]
        public void TheToolFolderLoadsAndItsStepsResolve()
        {
            StartShellWithTool();
            foreach (Type presenter in new[] { typeof(IStartBatchEditPresenter), typeof(IFirstStepSelectShopPresenter), typeof(ISecondStepSelectEditItemPresenter),
                typeof(IDownLoadItemDetailPresemter), typeof(IThirdStepEditItemPresenter), typeof(IUploadPresenter), typeof(IUploadResultPresenter), typeof(IOperateTipViewPresenter) })
            {
                Assert.NotNull(ObjectGetter.Container.Resolve(presenter));
            }
            // A Taobao shop's details are downloaded by the Taobao service, its changes sent by the Taobao update service.
            Assert.Equal("DownLoadItemDetailTaobaoService", ObjectGetter.GetServiceByName<IDownLoadItemDetailService>(SysInfoEnum.JalreRo.ToString()).GetType().Name);
            Assert.Equal("ItemUpdateTaobaoService", ObjectGetter.GetServiceByName<IUploadBaseService>(new UploadTypeInfo().GetUploadTypeEnumByType((int)UploadTypeEnum.TaobaoItemUloader).ToString()).GetType().Name);
        }

        [Fact]
        public void TheChosenItemsDetailsAreDownloadedIntoTheTaskAndItsOriginal()
        {
            using (MarketSite market = new MarketSite())
            {
                Sp_task task = NewTask(market);

                Download(task, "301");

                IList<Sp_item> items = ObjectGetter.GetService<IUploadService>().GetSpItemListByTaskId(task.Id);
                Sp_item item = Assert.Single(items);
                Assert.Equal("纯棉T恤", item.Name);
                Assert.Equal("T1", item.Code);
                Assert.Equal("浙江", item.Provincename);
                // The original is kept in the task below, to compare the changes against.
                Assert.Equal("纯棉T恤", Assert.Single(ObjectGetter.GetService<IUploadService>().GetSpItemListByTaskId(task.Id - 1)).Name);
            }
        }

        /// <summary>
        /// An item of a category that the local category data does not hold yet is downloaded all the same.
        /// </summary>
        [Fact]
        public void AnItemOfACategoryNotHeldLocallyIsDownloaded()
        {
            using (MarketSite market = new MarketSite())
            {
                Sp_task task = NewTask(market);
                market.Put("taobao", "items", Items.Replace("\"num_iid\":301,", "\"num_iid\":305,").Replace("\"cid\":50000436,\"seller_cids\":\",9001,\",\"desc\":\"<p>纯棉T恤", "\"cid\":50099999,\"seller_cids\":\",9001,\",\"desc\":\"<p>纯棉T恤"));

                Download(task, "305");

                Assert.Equal("纯棉T恤", Assert.Single(ObjectGetter.GetService<IUploadService>().GetSpItemListByTaskId(task.Id)).Name);
            }
        }

        /// <summary>
        /// 提交修改 of four items, all but 302 edited (全选, 302 unticked, a name suffix): the edited ones are written, and 302,
        /// handed to the upload with the others, is not sent (the stand-in stamps every updated item with modified).
        /// </summary>
        [Fact]
        public void SubmittedChangesAreWrittenToTheShopsItems()
        {
            using (MarketSite market = new MarketSite())
            {
                Sp_task task = NewTask(market);
                // 302 first: the upload deals the items out to three threads by position (1st and 4th, 2nd, 3rd), so 302 is
                // checked while two edited items are.
                Download(task, "302");
                Download(task, "301", "303", "304");
                IUploadService upload = ObjectGetter.GetService<IUploadService>();
                Session tool = new Session(DbTypeEnum.Access, CommonData.ConnString);
                foreach (Sp_item edited in upload.GetSpItemListByTaskId(task.Id).Where(i => i.Onlinekey != "302"))
                {
                    edited.Name += " 2027新款";
                    edited.Price = edited.Onlinekey == "301" ? 35.5m : edited.Price;
                    tool.UpdateByKey(edited, edited.Id);
                }

                upload.InsertUploadTaskDetail(upload.GetSpItemListByTaskId(task.Id));
                int success = -1, fail = -1;
                upload.UploadEnded += (s, f) => { success = s; fail = f; };
                upload.StartUpload(task.Id);
                Pump(() => success >= 0);

                JArray items = JArray.Parse(market.Read("taobao", "items"));
                Assert.Equal(35.5m, (decimal)items[0]["price"]);
                Assert.Equal(new[] { "纯棉T恤 2027新款", "牛仔裤", "帆布鞋 2027新款", "棒球帽 2027新款" }, items.Select(i => (string)i["title"]).ToArray());
                Assert.Equal(new[] { "301", "303", "304" }, items.Where(i => i["modified"] != null).Select(i => (string)i["num_iid"]).ToArray());
                // 302 is told that nothing changed.
                Assert.Equal(1, fail);
                Assert.Equal(3, success);
            }
        }

        /// <summary>
        /// The result page after 提交修改 (no edit types handed on) with a failed item: its tool strip offers the batch edits of the items'
        /// platform (the Batch module's IBatchEditPresenter), and the page's resize keeps the name column at least its minimum width.
        /// </summary>
        [Fact]
        public void TheResultPageOffersThePlatformsBatchEditsForTheFailedItems()
        {
            using (MarketSite market = new MarketSite())
            {
                Sp_task task = NewTask(market);
                Download(task, "301");
                IUploadService upload = ObjectGetter.GetService<IUploadService>();
                upload.InsertUploadTaskDetail(upload.GetSpItemListByTaskId(task.Id));
                IUploadResultPresenter result = ObjectGetter.GetPresenter<IUploadResultPresenter>();
                result.InitialView(new List<Bean>(), new List<Bean>(), null, task.Id);
                result.ShowMsg(0, 1);
                result.ShowUploadResult(0, (int)Sp_uploadTaskDetail.UploadStateEnum.WaitUpload,
                    result.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.WaitUpload, "", task.Id), false);

                ToolStrip strip = (ToolStrip)result.UploadResultView.Controls.Find("toolStrip", true).Single();
                ToolStripDropDownButton edit = strip.Items.OfType<ToolStripDropDownButton>().Single();
                Assert.Equal(new[] { "Name", "Price", "Nums", "AuctionPoint" }, edit.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                result.UploadResultView.Width += 100;
            }
        }

        /// <summary>
        /// A Paipai shop's item (Item.GetItem) is downloaded by the Paipai service into the task and its original: the base data
        /// (prices in fen), the main picture fetched from its address, and one stock row for each of its stocks (new-format stock
        /// with sale attributes).
        /// </summary>
        [Fact]
        public void APaipaiShopsItemDetailsAreDownloadedWithTheirStocks()
        {
            using (MarketSite market = new MarketSite())
            {
                string picture = PutPaipaiItem(market);
                Sp_task task = NewTask(market, 2);

                Download(task, "PPI401");

                IUploadService upload = ObjectGetter.GetService<IUploadService>();
                Sp_item item = Assert.Single(upload.GetSpItemListByTaskId(task.Id));
                Assert.Equal(new object[] { "拍拍帽子", "H1", 19.9m, 7, 1, "1" }, new object[] { item.Name, item.Code, item.Price, item.Nums, item.Ispaipainewstock, item.Onsell });
                Assert.Equal(picture, item.Photo);
                Session tool = new Session(DbTypeEnum.Access, CommonData.ConnString);
                IList<Sp_sellProperty> stocks = tool.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", item.Id).OrderBy(p => p.Id).ToList();
                Assert.Equal(new[] { "颜色:红色 3 19.9 31:101", "颜色:蓝色 4 21.9 31:102" }, stocks.Select(p => p.Name + " " + p.Nums + " " + p.Price + " " + p.Saleattr).ToArray());
                Assert.Equal("拍拍帽子", Assert.Single(upload.GetSpItemListByTaskId(task.Id - 1)).Name);
            }
        }

        /// <summary>
        /// 提交修改 of a downloaded Paipai item: the Paipai update service sends the changed name and the stocks, then the description.
        /// </summary>
        [Fact]
        public void SubmittedChangesOfAPaipaiItemAreWrittenToTheShopsItem()
        {
            using (MarketSite market = new MarketSite())
            {
                PutPaipaiItem(market);
                market.Put("paipai", "shops", "[{\"uin\":\"10051\",\"accessToken\":\"PP-TOKEN-51\"}]");
                Sp_task task = NewTask(market, 2);
                Download(task, "PPI401");
                IUploadService upload = ObjectGetter.GetService<IUploadService>();
                Session tool = new Session(DbTypeEnum.Access, CommonData.ConnString);
                Sp_item edited = Assert.Single(upload.GetSpItemListByTaskId(task.Id));
                edited.Name = "拍拍遮阳帽";
                tool.UpdateByKey(edited, edited.Id);
                Sp_sellProperty red = tool.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", edited.Id).OrderBy(p => p.Id).First();
                red.Price = 17.5m;
                tool.UpdateByKey(red, red.Id);

                upload.InsertUploadTaskDetail(upload.GetSpItemListByTaskId(task.Id));
                int success = -1, fail = -1;
                upload.UploadEnded += (s, f) => { success = s; fail = f; };
                upload.StartUpload(task.Id);
                Pump(() => success >= 0);

                JObject item = (JObject)JArray.Parse(market.Read("paipai", "items")).Single();
                Assert.Equal(new object[] { 1, 0 }, new object[] { success, fail });
                Assert.Equal("拍拍遮阳帽", (string)item["ItemName"]);
                Assert.Equal(new long[] { 1750, 2190 }, item["StockList"].Select(t => (long)t["StockPrice"]).ToArray());
                Assert.Equal(1750, (long)item["ItemPrice"]);
                Assert.Contains("遮阳帽", (string)item["DetailInfo"]);
            }
        }

        /// <summary>
        /// A Paipai item of seller 10051 in the stand-in, with two stocks and a main picture that the stand-in serves; answers the picture's address.
        /// </summary>
        private static string PutPaipaiItem(MarketSite market)
        {
            Directory.CreateDirectory(Path.Combine(market.DataDir, "pictures", "127.0.0.1", "pp"));
            File.WriteAllBytes(Path.Combine(market.DataDir, "pictures", "127.0.0.1", "pp", "401.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            string picture = Environment.GetEnvironmentVariable("MARKETSERVER_URL") + "pp/401.jpg";
            market.Put("paipai", "items", "[{\"SellerUin\":\"10051\",\"ItemCode\":\"PPI401\",\"ItemName\":\"拍拍帽子\",\"ItemLocalCode\":\"H1\",\"ItemState\":\"IS_FOR_SALE\","
                + "\"StateCode\":1,\"ItemPrice\":1990,\"StockCount\":7,\"PicLink\":\"" + picture + "\",\"DetailInfo\":\"<p>遮阳帽</p>\",\"PayType\":\"PT_TENPAY\",\"SellerPayFreight\":1,"
                + "\"StockList\":[{\"SaleAttr\":\"31:101\",\"StockAttr\":\"颜色:红色\",\"StockPrice\":1990,\"StockCount\":3,\"SkuId\":501},"
                + "{\"SaleAttr\":\"31:102\",\"StockAttr\":\"颜色:蓝色\",\"StockPrice\":2190,\"StockCount\":4,\"SkuId\":502}]}]");
            return picture;
        }

        [Fact]
        public void TheLastOperationIsToldByTheStepTheTaskReached()
        {
            using (MarketSite market = new MarketSite())
            {
                Sp_task task = NewTask(market);
                ISpTaskService tasks = ObjectGetter.GetService<ISpTaskService>();
                Assert.Contains("还没选择商品", tasks.GetLastOperateInfo(task));
                task.Uploadstate = (int)Sp_task.UploadStateEnum.eSelectItem;
                Assert.Contains("正在选择网店", tasks.GetLastOperateInfo(task));
                task.Uploadstate = (int)Sp_task.UploadStateEnum.eUploadData;
                // Nothing waits or failed: the task cannot go on.
                Assert.Equal("上传过程出现异常，请重新开始", tasks.GetLastOperateInfo(task));
                Assert.Equal(string.Empty, tasks.GetLastOperateInfo(null));
            }
        }

        /// <summary>
        /// A second 下载 on the presenter whose first run went through its item check to the third step: the progress view
        /// it shows is a live one, not the view the first run's end disposed.
        /// </summary>
        [Fact]
        public void ASecondDetailDownloadShowsALiveProgressView()
        {
            using (MarketSite market = new MarketSite())
            {
                Sp_task task = NewTask(market);
                IDownLoadItemDetailPresemter presenter = ObjectGetter.GetPresenter<IDownLoadItemDetailPresemter>();
                foreach (string key in new[] { "301", "302" })
                {
                    IList<Sp_waitDownloadItem> wait = new[] { new Sp_waitDownloadItem { Onlinekey = key, Shopid = task.Shopid, Sysid = task.Sysid, Taskid = task.Id } };
                    ObjectGetter.GetService<IShopItemService>().AddWaitDownLoadItem(wait);
                    task.Uploadstate = (int)UploadStateEnum.DownLoaded;
                    presenter.Start(task.Sysid, wait);
                    bool disposed = CommonData.ToolView.GetCurrentDisplayView().IsDisposed;
                    Pump(() => task.Uploadstate == (int)UploadStateEnum.Checked);
                    Assert.False(disposed);
                }
            }
        }

        /// <summary>
        /// The upload's progress bar set up before its control is first asked for (UploadPresenter's 自动写入 start).
        /// </summary>
        [Fact]
        public void TheProgressBarIsSetUpBeforeItsControlIsAskedFor()
        {
            IProgressBarPresenter bar = new jalrero.BatchEdit.Presenter.ProgressBarPresenter();
            bar.InitialView("正在上传商品", 4, 0);
            bar.SetCurrentProgress(1, "");
            Assert.NotNull(bar.ProgressBarView);
        }

        /// <summary>
        /// No saved task at the tool's start: the last operation of no task is told as nothing.
        /// </summary>
        [Fact]
        public void NoTaskTellsNoLastOperation()
        {
            CommonData.Task = null;
            Assert.Equal(string.Empty, new jalrero.BatchEdit.Service.SpTaskService(null, null).GetLastOperateInfo(null));
        }

        /// <summary>
        /// The stand-in's shop and items; the shell and tool started; a new task for the shop, as the first step makes it.
        /// </summary>
        private static Sp_task NewTask(MarketSite market, int sysId = 1)
        {
            market.Put("taobao", "shops", "[{\"user_id\":8001,\"nick\":\"tb-edit\",\"type\":\"C\",\"session\":\"TOKEN-8001\"}]");
            market.Put("taobao", "items", Items);
            int shopId = sysId == 1 ? StartShellWithTool() : StartShellWithTool(sysId, "10051", "PP-TOKEN-51");
            Sys_shop shop = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).GetEntityByKey<Sys_shop>(shopId);
            ObjectGetter.GetService<ISpTaskService>().DeleteAllTask();
            CommonData.Task = ObjectGetter.GetService<ISpTaskService>().AddTask(shop);
            return CommonData.Task;
        }

        /// <summary>
        /// The Taobao detail download of these items (as the second step hands them on), to its end.
        /// </summary>
        private static void Download(Sp_task task, params string[] onlinekeys)
        {
            // As DownLoadItemDetailPresemter picks the service by the shop's platform.
            string service = task.Sysid == (int)SysInfoEnum.JalreRo ? SysInfoEnum.JalreRo.ToString() : SysInfoEnum.GuanjiaCn.ToString();
            IList<Sp_waitDownloadItem> wait = onlinekeys.Select(k => new Sp_waitDownloadItem { Onlinekey = k, Shopid = task.Shopid, Sysid = task.Sysid, Taskid = task.Id }).ToList();
            ObjectGetter.GetService<IShopItemService>().AddWaitDownLoadItem(wait);
            IDownLoadItemDetailService download = ObjectGetter.GetServiceByName<IDownLoadItemDetailService>(service);
            bool ended = false;
            download.DownloadEnd += () => ended = true;
            download.StartDownload(wait);
            Pump(() => ended);
        }

        /// <summary>
        /// The shell started in this test's folder with its database, the registers of the tool and its modules run into its
        /// container and the tool initialised; a Taobao shop of tb-edit saved in the shell. Answers the shop's id.
        /// </summary>
        private static int StartShellWithTool(int sysId = 1, string account = "tb-edit", string token = "TOKEN-8001")
        {
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            // The tool folder as the shell loads it: every assembly there, the tool and the modules it ships.
            foreach (string dll in Directory.GetFiles(Path.GetDirectoryName(typeof(ToolView).Assembly.Location), "*.dll")
                .Where(f => Path.GetFileName(f).StartsWith("jalrero.BatchEdit") || Path.GetFileName(f).StartsWith("Renrafen.Tool.ComModule.")))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.LoadFrom(dll)).Build(ObjectGetter.Container);
            }

            Sys_shop shop = new Sys_shop();
            shop.Sysid = sysId;
            shop.Name = account;
            shop.Username = account;
            shop.Authcode = RijndaelCrypt.EncryptTo(token);
            shop.R2_expires_in = DateTime.Now.AddDays(30);
            shop.W2_expires_in = DateTime.Now.AddDays(30);
            int shopId = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;

            IList<ToolBaseDataTypeEnum> baseData;
            ObjectGetter.GetPresenter<IToolPresenter>().OnInitialTool(out baseData, new ToolView { Code = "BATCHEDIT" });
            return shopId;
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
