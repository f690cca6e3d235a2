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
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IService;
using jalrero.CopyTool.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tests share the tool's database and the program's container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.CopyTool.Tests
{
    /// <summary>
    /// The copy tool as the shell runs it: the shell's container, database and ToolServer, the registers of the tool's folder,
    /// the tool initialised by its ToolPresenter; a source and a target Taobao shop, the source's items in the marketplace stand-in.
    /// </summary>
    public class CopyToolTests
    {
        private const string Items = "["
            + "{\"num_iid\":701,\"nick\":\"tb-from\",\"title\":\"纯棉T恤\",\"outer_id\":\"T1\",\"approve_status\":\"onsale\",\"num\":5,\"price\":\"39.00\",\"cid\":50000436,\"stuff_status\":\"new\",\"type\":\"fixed\",\"valid_thru\":14,"
            + "\"desc\":\"<p>纯棉T恤</p>\",\"item_imgs\":[{\"id\":7011,\"url\":\"http://img.example/701.jpg\",\"position\":0}]},"
            + "{\"num_iid\":702,\"nick\":\"tb-from\",\"title\":\"牛仔裤\",\"outer_id\":\"J2\",\"approve_status\":\"instock\",\"num\":3,\"price\":\"129.00\",\"cid\":50000436,"
            + "\"desc\":\"<p>牛仔裤</p>\",\"item_imgs\":[{\"id\":7021,\"url\":\"http://img.example/702.jpg\",\"position\":0}]}]";

        [Fact]
        public void TheChosenItemsOfTheSourceShopAreCopiedIntoATaskOfTheTargetShop()
        {
            using (MarketSite market = new MarketSite())
            {
                int[] shops = StartShellWithTool(market);

                // 选择店铺 → 下一步: the task is made and the source shop's items are refreshed, then offered for choosing.
                ObjectGetter.GetPresenter<ISetShopPresenter>().OnNextStep(shops[0], shops[1]);
                Pump(() => CommonForm.GetInstance().Controls.OfType<ChooseItemView>().Any());

                // 下一步 with two items chosen: download, category transfer and detail transfer run to the finished page.
                ObjectGetter.GetPresenter<IChooseItemPresenter>().OnNextStep(new List<Sp_waitDownloadItem>
                {
                    new Sp_waitDownloadItem { Onlinekey = "701", Name = "纯棉T恤", Modifytime = DateTime.Now },
                    new Sp_waitDownloadItem { Onlinekey = "702", Name = "牛仔裤", Modifytime = DateTime.Now }
                });
                Pump(() => CommonForm.GetInstance().Controls.OfType<CopyFinishedView>().Any());

                Session session = new Session(DbTypeEnum.SqlServer, CommonData.ConnString);
                Sp_task task = session.GetEntityListByWhere<Sp_task>("shopid={0} and datatype=1", shops[1]).Single();
                IList<Sp_item> copies = session.GetEntityListByWhere<Sp_item>("taskid={0}", task.Id).OrderBy(i => i.Code).ToList();
                Assert.Equal(new[] { "J2", "T1" }, copies.Select(i => i.Code).ToArray());
                Assert.Equal(new[] { "牛仔裤", "纯棉T恤" }, copies.Select(i => i.Name).ToArray());
                Assert.Equal(new[] { 129m, 39m }, copies.Select(i => i.Price).ToArray());
                Assert.All(copies, i => Assert.Equal(shops[1], i.Shopid));
                // The item check of the upload wants the source's condition, sell type, period and sale state (none given for J2).
                Assert.Equal(new[] { "", "5" }, copies.Select(i => i.Neworold).ToArray());
                Assert.Equal("b", copies[1].Selltype);
                Assert.Equal("14", copies[1].Validdate);
                Assert.Equal(new[] { "2", "0" }, copies.Select(i => i.Onsell).ToArray());

                // The copy is kept in the history of this pair of shops and listed as a task from the source to the target.
                Assert.Equal(new[] { "701", "702" }, session.GetEntityListByWhere<Historydata>("shopid={0} and toShopId={1}", shops[0], shops[1])
                    .Select(h => h.Onlinekey).OrderBy(k => k).ToArray());
                Sp_childTask child = ObjectGetter.GetService<ITaskListService>().GetChildTasksList()[task.Id];
                Assert.Equal(shops[0], child.Fromshopid);
                Assert.Equal(shops[1], child.Toshopid);
                CommonForm.GetInstance().Dispose();
            }
        }

        [Fact]
        public void TheCopiedItemsAreUploadedToTheTargetShopWithThePicturesFetchedFromTheSourcesAddresses()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (MarketSite market = new MarketSite())
            {
                // The source's pictures at their own address, reached through the proxy setting (the stand-in) as the program reaches them.
                Directory.CreateDirectory(Path.Combine(market.DataDir, "pictures", "img.example"));
                using (Bitmap bitmap = new Bitmap(8, 8))
                {
                    bitmap.Save(Path.Combine(market.DataDir, "pictures", "img.example", "701.jpg"), ImageFormat.Jpeg);
                }
                WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("MARKETSERVER_URL"), true);
                try
                {
                    int[] shops = StartShellWithTool(market);
                    ObjectGetter.GetPresenter<ISetShopPresenter>().OnNextStep(shops[0], shops[1]);
                    Pump(() => CommonForm.GetInstance().Controls.OfType<ChooseItemView>().Any());
                    ObjectGetter.GetPresenter<IChooseItemPresenter>().OnNextStep(new List<Sp_waitDownloadItem> { new Sp_waitDownloadItem { Onlinekey = "701", Name = "纯棉T恤", Modifytime = DateTime.Now } });
                    Pump(() => CommonForm.GetInstance().Controls.OfType<CopyFinishedView>().Any());
                    Session session = new Session(DbTypeEnum.SqlServer, CommonData.ConnString);
                    Sp_task task = session.GetEntityListByWhere<Sp_task>("shopid={0} and datatype=1", shops[1]).Single();

                    // The upload wizard: its first step writes the shop's default freight and place onto the items, its picture step lists
                    // them for upload, its last step uploads them.
                    IFirstSetDefaultValueService defaults = ObjectGetter.GetService<IFirstSetDefaultValueService>();
                    defaults.ToolCode = "COPYTOOL";
                    defaults.InsertDefValueToSpItem(task, new Sp_defaultValue { Shopid = shops[1], Shipway = "1", Province = "浙江", City = "杭州" });
                    IFourthPicMoveCheckService pictureStep = ObjectGetter.GetService<IFourthPicMoveCheckService>();
                    pictureStep.ToolCode = "COPYTOOL";
                    pictureStep.InsertUploadTaskDetailList(task.Id);
                    IUploadPresenter upload = ObjectGetter.GetPresenter<IUploadPresenter>();
                    upload.ToolCode = "COPYTOOL";
                    UploadEndEventArgs ended = null;
                    upload.UploadEnd += e => ended = e;
                    upload.Start(null, task.Id);
                    Pump(() => ended != null);

                    Sp_uploadTaskDetail row = session.GetEntityListByWhere<Sp_uploadTaskDetail>("taskid={0}", task.Id).Single();
                    Assert.Equal(string.Empty, row.Uploadfailmsg ?? string.Empty);
                    Assert.Equal(1, ended.SuccessCount);
                    JObject added = JArray.Parse(market.Read("taobao", "items")).OfType<JObject>().Single(i => (string)i["nick"] == "tb-to");
                    Assert.Equal(new[] { "纯棉T恤", "T1", "39", "5", "<p>纯棉T恤</p>", "new", "14" },
                        new[] { "title", "outer_id", "price", "num", "desc", "stuff_status", "valid_thru" }.Select(k => (string)added[k]).ToArray());
                    Assert.Single((JArray)added["item_imgs"]);
                    CommonForm.GetInstance().Dispose();
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
            }
        }

        [Fact]
        public void AnItemChosenBeforeANewSearchIsNotChosenAgainWhenItsRowIsClickedOrTicked()
        {
            using (MarketSite market = new MarketSite())
            {
                int[] shops = StartShellWithTool(market);
                ObjectGetter.GetPresenter<ISetShopPresenter>().OnNextStep(shops[0], shops[1]);
                Pump(() => CommonForm.GetInstance().Controls.OfType<ChooseItemView>().Any());
                ChooseItemView view = CommonForm.GetInstance().Controls.OfType<ChooseItemView>().Single();
                DataGridView listing = (DataGridView)view.Controls.Find("dgvListingItem", true).Single();
                MethodInfo mouseUp = typeof(ChooseItemView).GetMethod("dgvListingItem_CellMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);

                // Each search lists 701 unticked again; its row is clicked on the name, then after the next search on the tick.
                foreach (string column in new[] { "ItemNameListing", "ItemNameListing", "checkBox" })
                {
                    view.BindGridView(new List<Shop_item> { new Shop_item { Sysid = 1, Onlinekey = "701", Name = "纯棉T恤" } }, false, "T恤");
                    listing.ClearSelection();
                    listing.Rows[0].Selected = true;
                    mouseUp.Invoke(view, new object[] { listing, new DataGridViewCellMouseEventArgs(listing.Columns[column].Index, 0, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)) });
                }

                Assert.Equal(1, ((DataGridView)view.Controls.Find("dgvChooseItem", true).Single()).Rows.Count);
                CommonForm.GetInstance().Dispose();
            }
        }

        [Fact]
        public void ItemsCopiedBeforeAreLeftOutOnlyForTheSameTargetShopUntilTheHistoryIsCleared()
        {
            using (MarketSite market = new MarketSite())
            {
                int[] shops = StartShellWithTool(market);
                Session session = new Session(DbTypeEnum.SqlServer, CommonData.ConnString);
                foreach (string key in new[] { "801", "802" })
                {
                    session.Insert(new Shop_item { Shopid = shops[0], Sysid = 1, Onlinekey = key, Name = "商品" + key, Code = "C" + key });
                }
                session.Insert(new Historydata { Shopid = shops[0], Sysid = 1, Onlinekey = "801", ToShopid = shops[1], ToSysid = 1, Modifytime = DateTime.Now });
                IChooseItemService choose = ObjectGetter.GetService<IChooseItemService>();
                ISetShopService setShop = ObjectGetter.GetService<ISetShopService>();

                int toTarget = setShop.SaveNewTask(shops[0], shops[1]);
                Assert.Equal(new[] { "802" }, choose.BaseSearch(toTarget, true, string.Empty).Select(i => i.Onlinekey).ToArray());
                Assert.Equal(new[] { "801", "802" }, choose.BaseSearch(toTarget, false, string.Empty).Select(i => i.Onlinekey).OrderBy(k => k).ToArray());
                Assert.Equal(new[] { "802" }, choose.BaseSearch(toTarget, false, "C802").Select(i => i.Onlinekey).ToArray());
                choose.ClearHistory(toTarget);
                Assert.Equal(2, choose.BaseSearch(toTarget, true, string.Empty).Count);

                session.Insert(new Historydata { Shopid = shops[0], Sysid = 1, Onlinekey = "801", ToShopid = shops[1], ToSysid = 1, Modifytime = DateTime.Now });
                int toItself = setShop.SaveNewTask(shops[0], shops[0]);
                Assert.Equal(2, choose.BaseSearch(toItself, true, string.Empty).Count);
            }
        }

        [Fact]
        public void ANewTaskNeedsBothShopsAndDropsTheUnfinishedTasksWithTheirItems()
        {
            using (MarketSite market = new MarketSite())
            {
                int[] shops = StartShellWithTool(market);
                Session session = new Session(DbTypeEnum.SqlServer, CommonData.ConnString);
                ISetShopService setShop = ObjectGetter.GetService<ISetShopService>();

                Assert.Equal(0, setShop.SaveNewTask(shops[0], -1));
                int unfinished = setShop.SaveNewTask(shops[0], shops[1]);
                session.Insert(new Sp_item { Taskid = unfinished, Shopid = shops[0], Sysid = 1, Name = "未完成" });
                Sp_task finished = session.Insert(new Sp_task { Shopid = shops[1], Sysid = 1, Datatype = 1, Modifytime = DateTime.Now });
                session.Insert(new Sp_item { Taskid = finished.Id, Shopid = shops[1], Sysid = 1, Name = "已复制" });

                int task = setShop.SaveNewTask(shops[1], shops[0]);

                Assert.Null(session.GetEntityByKey<Sp_task>(unfinished));
                Assert.Empty(session.GetEntityListByWhere<Sp_item>("taskid={0}", unfinished));
                Assert.Single(session.GetEntityListByWhere<Sp_item>("taskid={0}", finished.Id));
                Sp_childTask child = session.GetFristEntityByWhere<Sp_childTask>("taskid={0}", task);
                Assert.Equal(shops[1], child.Fromshopid);
                Assert.Equal(shops[0], child.Toshopid);
                Assert.Equal(shops[1], session.GetEntityByKey<Sp_task>(task).Shopid);
            }
        }

        [Fact]
        public void TheCategoryResultShownAgainAfterItsWindowWasClosedStillDeletesTheRowClicked()
        {
            using (MarketSite market = new MarketSite())
            {
                StartShellWithTool(market);
                Session session = new Session(DbTypeEnum.SqlServer, CommonData.ConnString);
                // the result of one sort run: one item given its category (a run starts by emptying the records)
                session.DeleteByWhere<Sp_transferRecord>();
                Sys_sysSort sort = ToolServer.ProductData.GetSortBySysIdAndKeys(1, "50000436");
                session.Insert(new Sp_transferRecord { Sourceitemid = 901, Sourceitemname = "纯棉T恤", Sourcesortname = sort.Name, Targetsortid = sort.Id, Targetsortname = sort.Name });

                // The result step shown, the wizard closed on it (Stop), then the result shown again by the same presenter.
                ITransSortResultPresente result = ObjectGetter.GetPresenter<ITransSortResultPresente>();
                result.ShowTransSortResult();
                result.Stop();
                result.ShowTransSortResult();

                // 删除 on the row of the grid now shown.
                DataGridView grid = CommonForm.GetInstance().Controls.OfType<TransSortResultView>().Single()
                    .Controls.OfType<Renrafen.Tool.ComModule.TransSort.View.TransSortResultView>().Single().Controls.OfType<DataGridView>().Single();
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Delete"].Index, 0) });

                Assert.Empty(session.GetEntityListByWhere<Sp_transferRecord>("sourceItemId={0}", 901));
                CommonForm.GetInstance().Dispose();
            }
        }

        /// <summary>
        /// The stand-in's shops and items; the shell started in this test's folder with its database, the registers of the tool and
        /// its modules run into its container and the tool initialised; the source and target shops saved in the shell (their ids).
        /// </summary>
        private static int[] StartShellWithTool(MarketSite market)
        {
            market.Put("taobao", "shops", "[{\"user_id\":9101,\"nick\":\"tb-from\",\"type\":\"C\",\"session\":\"TOKEN-9101\"},{\"user_id\":9102,\"nick\":\"tb-to\",\"type\":\"C\",\"session\":\"TOKEN-9102\"}]");
            market.Put("taobao", "items", Items);
            Directory.CreateDirectory(Path.Combine(AppConfig.CurrentDomainDirectory, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            // The tool folder as the shell loads it: every assembly there, the tool and the modules it ships.
            foreach (string dll in Directory.GetFiles(Path.GetDirectoryName(typeof(ToolView).Assembly.Location), "*.dll")
                .Where(f => Path.GetFileName(f).StartsWith("jalrero.CopyTool.") || Path.GetFileName(f).StartsWith("Renrafen.Tool.ComModule.")))
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(Assembly.LoadFrom(dll)).Build(ObjectGetter.Container);
            }

            int[] shopIds = new[] { "tb-from", "tb-to" }.Select(nick => new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(new Sys_shop
            {
                Sysid = 1, Name = nick, Username = nick, Authcode = RijndaelCrypt.EncryptTo(nick == "tb-from" ? "TOKEN-9101" : "TOKEN-9102"),
                R2_expires_in = DateTime.Now.AddDays(30), W2_expires_in = DateTime.Now.AddDays(30)
            }).Id).ToArray();

            IList<ToolBaseDataTypeEnum> baseData;
            ObjectGetter.GetPresenter<IToolPresenter>().OnInitialTool(out baseData, new ToolView { Code = "COPYTOOL" });
            return shopIds;
        }

        /// <summary>
        /// Runs this thread's messages (the steps' calls through ToolServer.InvokeLabel) until the condition holds.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(90);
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
