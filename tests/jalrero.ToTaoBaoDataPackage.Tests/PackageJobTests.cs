using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.IService;
using jalrero.ToTaoBaoDataPackage.Presenter;
using jalrero.ToTaoBaoDataPackage.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tests share the tool's database and the program's container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.ToTaoBaoDataPackage.Tests
{
    /// <summary>
    /// The data-package tool as the shell runs it: the shell's container, database and ToolServer, the registers of the tool and
    /// the modules it ships, the tool initialised by its ToolPresenter; a Taobao shop whose items the marketplace stand-in holds.
    /// </summary>
    public class PackageJobTests
    {
        private const string Items = "["
            + "{\"num_iid\":701,\"nick\":\"tb-pack\",\"title\":\"纯棉T恤\",\"outer_id\":\"T1\",\"approve_status\":\"onsale\",\"num\":5,\"price\":\"39.00\",\"cid\":50000436,\"seller_cids\":\",9001,\","
            + "\"desc\":\"<p>纯棉T恤，舒适透气</p>\",\"freight_payer\":\"seller\",\"type\":\"fixed\",\"stuff_status\":\"new\",\"location\":{\"state\":\"浙江\",\"city\":\"杭州\"}},"
            + "{\"num_iid\":702,\"nick\":\"tb-pack\",\"title\":\"牛仔裤\",\"outer_id\":\"J2\",\"approve_status\":\"onsale\",\"num\":3,\"price\":\"129.00\",\"cid\":50000436,\"seller_cids\":\",9001,\","
            + "\"desc\":\"<p>直筒牛仔裤，耐穿</p>\",\"freight_payer\":\"seller\",\"type\":\"fixed\",\"stuff_status\":\"new\",\"location\":{\"state\":\"浙江\",\"city\":\"杭州\"}}]";

        [Fact]
        public void TheChosenItemsAreDownloadedAndMadeIntoATaobaoPackage()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":8101,\"nick\":\"tb-pack\",\"type\":\"C\",\"session\":\"TOKEN-8101\"}]");
                market.Put("taobao", "items", Items);
                Sys_shop shop = StartShellWithTool();
                CommonData.Task = ObjectGetter.GetService<ISPTaskService>().AddTask(shop, 1, 0);

                // The download of the chosen items' details (as the item step hands them on), to its end.
                IList<Sp_waitDownloadItem> wait = new[] { "701", "702" }.Select(k => new Sp_waitDownloadItem { Onlinekey = k, Shopid = shop.Id, Sysid = 1, Taskid = CommonData.Task.Id }).ToList();
                ObjectGetter.GetService<ISelectDescItemService>().AddWaitDownLoadItem(wait);
                IDownLoadItemService download = ObjectGetter.GetService<IDownLoadItemService>();
                bool ended = false;
                download.DownloadEnd += () => ended = true;
                download.StartDownload(wait);
                Pump(() => ended);

                IList<Sp_item> items = new Session(DbTypeEnum.Sqlite, CommonData.ConnString).GetEntityListByWhere<Sp_item>(null, null);
                Assert.Equal(new[] { "牛仔裤", "纯棉T恤" }, items.Select(i => i.Name).OrderBy(n => n, StringComparer.Ordinal).ToArray());
                Assert.Equal(129m, items.Single(i => i.Onlinekey == "702").Price);

                // The package: the tool's export step (下一步：导出数据包, then 导出数据包), into a Taobao CSV beside its picture folder;
                // its end message (成功了n条) is closed as the user closes it.
                string dir = Path.Combine(Path.GetTempPath(), "makepackage-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                string done = null;
                using (System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    user.Tick += (s, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                        if (box != null) { done = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box); box.Close(); }
                    };
                    user.Start();
                    PicMoveCheckPrensenter step = (PicMoveCheckPrensenter)ObjectGetter.GetPresenter<IPicMoveCheckPrensenter>();
                    step.OnNext();
                    step.OnExport(Path.Combine(dir, "pkg.csv"));
                    Pump(() => done != null);
                }

                Assert.Equal("成功了2条,失败了0条", done);
                Assert.True(Directory.Exists(Path.Combine(dir, "pkg")));
                // The head lines the module's export writes for Taobao (淘宝助理5): version, field names, column names; the category
                // is the items' cid.
                string[] lines = File.ReadAllLines(Path.Combine(dir, "pkg.csv"), Encoding.Unicode);
                Assert.Equal(5, lines.Length);
                Assert.Equal("version 1.00", lines[0].TrimStart('\uFEFF'));
                Assert.StartsWith("title\tcid\t", lines[1]);
                Assert.StartsWith("宝贝名称\t宝贝类目\t", lines[2]);
                Assert.Contains(lines, l => l.StartsWith("牛仔裤\t50000436\t") && l.Contains("\tJ2\t") && l.Contains("<p>直筒牛仔裤，耐穿</p>"));
                Assert.Contains(lines, l => l.StartsWith("纯棉T恤\t50000436\t") && l.Contains("\tT1\t"));
            }
        }

        [Fact]
        public void ThePictureMoveUploadsTheDescriptionsPicturesToTheTaobaoSpaceAndRewritesThem()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":8101,\"nick\":\"tb-pack\",\"type\":\"C\",\"session\":\"TOKEN-8101\"}]");
                Sys_shop shop = StartShellWithTool();
                string picture = Path.Combine(market.DataDir, "b.jpg");
                File.WriteAllBytes(picture, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 });
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                Sp_item item = session.Insert(new Sp_item { Shopid = shop.Id, Sysid = 1, Name = "纯棉T恤", Onlinekey = "701" });
                string src = new Uri(picture).AbsoluteUri;
                session.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>纯棉</p><img src=\"" + src + "\">" });

                // The check finds the local picture to move; the move (as PicMoveView starts it, to the Taobao picture space) ends.
                Assert.Equal(1, ObjectGetter.GetPresenter<IPicMovePresenter>().GetItemsPics(new List<int> { item.Id }, PicMoveViewEntity.PicSpaceTypeEnum.WAIFRAME_HTTPRUL));
                IPicMoveService move = ObjectGetter.GetService<IPicMoveService>();
                int success = -1, fail = -1;
                move.PicMoveEnded += (s, f, urgent, info) => { success = s; fail = f; };
                move.Start(new Dictionary<int, string> { { item.Id, item.Name } }, new PicMoveViewEntity { PhotoSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.TaoBaoSpace, PicCategoryId = "0" });
                Pump(() => success >= 0);

                Assert.Equal(1, success);
                Assert.Equal(0, fail);
                string path = (string)Newtonsoft.Json.Linq.JArray.Parse(market.Read("taobao", "pictures")).Single()["picture_path"];
                string content = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id).Content;
                Assert.Contains(path + "?sign=1_", content);
                Assert.DoesNotContain(src, content);
            }
        }

        [Fact]
        public void APictureThatCannotBeFetchedKeepsItsAddressAndCountsAsAFailedMove()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":8101,\"nick\":\"tb-pack\",\"type\":\"C\",\"session\":\"TOKEN-8101\"}]");
                Sys_shop shop = StartShellWithTool();
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                Sp_item item = session.Insert(new Sp_item { Shopid = shop.Id, Sysid = 1, Name = "纯棉T恤", Onlinekey = "701" });
                string src = new Uri(Path.Combine(market.DataDir, "gone.jpg")).AbsoluteUri;
                session.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>纯棉</p><img src=\"" + src + "\">" });

                IPicMoveService move = ObjectGetter.GetService<IPicMoveService>();
                int success = -1, fail = -1;
                move.PicMoveEnded += (s, f, urgent, info) => { success = s; fail = f; };
                move.Start(new Dictionary<int, string> { { item.Id, item.Name } }, new PicMoveViewEntity { PhotoSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.TaoBaoSpace, PicCategoryId = "0" });
                Pump(() => success >= 0);

                Assert.Equal(0, success);
                Assert.Equal(1, fail);
                Assert.Contains("<img src=\"" + src + "\">", session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id).Content);
            }
        }

        [Fact]
        public void TheItemStepListsTheShopsItemsOfTheChosenStateOnly()
        {
            using (MarketSite market = new MarketSite())
            {
                Sys_shop shop = StartShellWithTool();
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                session.Insert(new Shop_item { Shopid = shop.Id, Sysid = 1, Onlinekey = "801", Name = "在售的", State = 1 });
                session.Insert(new Shop_item { Shopid = shop.Id, Sysid = 1, Onlinekey = "802", Name = "仓库的", State = 0 });

                ISelectDescItemService service = ObjectGetter.GetService<ISelectDescItemService>();
                Assert.Equal("801", Assert.Single(service.GetShopItem(shop.Id, 1, string.Empty, "-1", false)).Onlinekey);
                Assert.Equal("802", Assert.Single(service.GetShopItem(shop.Id, 0, string.Empty, "-1", false)).Onlinekey);
            }
        }

        /// <summary>
        /// The item step started with no task shared (it takes the saved one): 保存并下载 marks that task and downloads the chosen item.
        /// </summary>
        [Fact]
        public void TheItemStepStartedWithNoSharedTaskSavesAndDownloadsOnTheSavedTask()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":8101,\"nick\":\"tb-pack\",\"type\":\"C\",\"session\":\"TOKEN-8101\"}]");
                market.Put("taobao", "items", Items);
                Sys_shop shop = StartShellWithTool();
                Sp_task task = ObjectGetter.GetService<ISPTaskService>().AddTask(shop, 1, 0);
                CommonData.Task = null;
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);

                ISelectCreateDescItemPresenter step = ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>();
                step.Start();
                step.SaveAndStartDownLoad(new List<Sp_waitDownloadItem> { new Sp_waitDownloadItem { Onlinekey = "701", Shopid = shop.Id, Sysid = 1, Taskid = task.Id } });
                Pump(() => CommonData.ToolView.GetCurrentDisplayView() is DownLoadResultView);

                Assert.Equal("纯棉T恤", session.GetEntityListByWhere<Sp_item>(null, null).Single().Name);
                Assert.Equal(3, session.GetEntityByKey<Sp_task>(task.Id).Uploadstate);
            }
        }

        /// <summary>
        /// 下一步 of the download result with no task shared: the saved task is marked as checked and the check asks for chosen items.
        /// </summary>
        [Fact]
        public void TheDownloadResultsNextStepWithNoSharedTaskMarksTheSavedTask()
        {
            using (MarketSite market = new MarketSite())
            {
                Sys_shop shop = StartShellWithTool();
                Sp_task task = ObjectGetter.GetService<ISPTaskService>().AddTask(shop, 2, 0);
                CommonData.Task = null;
                string shown = null;
                using (System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    user.Tick += (s, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                        if (box != null) { shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box); box.Close(); }
                    };
                    user.Start();
                    ObjectGetter.GetPresenter<IDownLoadResultPresenter>().StartCheck();
                }

                Assert.Equal(5, new Session(DbTypeEnum.Sqlite, CommonData.ConnString).GetEntityByKey<Sp_task>(task.Id).Uploadstate);
                Assert.Equal("请先选中商品", shown);
            }
        }

        /// <summary>
        /// The shell started in this test's folder with its database, the registers of the tool and its modules run into its
        /// container and the tool initialised (its earlier task cleared); a Taobao shop of tb-pack saved in the shell.
        /// </summary>
        private static Sys_shop StartShellWithTool()
        {
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            foreach (string dll in Directory.GetFiles(Path.GetDirectoryName(typeof(ToolView).Assembly.Location), "*.dll")
                .Where(f => Path.GetFileName(f).StartsWith("jalrero.ToTaoBaoDataPackage.dll") || Path.GetFileName(f).StartsWith("Renrafen.Tool.ComModule.")))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.LoadFrom(dll)).Build(ObjectGetter.Container);
            }
            CurrentLoginUser.UserName = "默认用户";

            Sys_shop shop = new Sys_shop();
            shop.Sysid = 1;
            shop.Name = "tb-pack";
            shop.Username = "tb-pack";
            shop.Authcode = RijndaelCrypt.EncryptTo("TOKEN-8101");
            shop.R2_expires_in = DateTime.Now.AddDays(30);
            shop.W2_expires_in = DateTime.Now.AddDays(30);
            shop = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop);

            IList<ToolBaseDataTypeEnum> baseData;
            ObjectGetter.GetPresenter<IToolPresenter>().OnInitialTool(out baseData, new ToolView { Code = "MAKEPACKAGE" });
            ObjectGetter.GetService<ISPTaskService>().DeleteAllTask();
            return shop;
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
