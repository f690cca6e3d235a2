using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace Renrafen.Tool.ComModule.Upload.Tests
{
    /// <summary>
    /// The upload job as a tool runs it: the shell's container, database and ToolServer (InitialToolServer), the
    /// registers of the modules a tool folder ships with Upload, a Taobao shop whose token the marketplace stand-in holds.
    /// </summary>
    public class UploadJobTests
    {
        private const string ToolCode = "UPLOADJOBTEST";

        [Fact]
        public void AWaitingTaobaoItemIsAddedOnTheStandInWithItsPictureAndItsRowSaysUploaded()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7001,\"nick\":\"tb-seller\",\"type\":\"C\",\"session\":\"TOKEN-7001\"}]");
                market.Put("taobao", "items", "[{\"num_iid\":500,\"nick\":\"tb-seller\",\"title\":\"旧商品\",\"approve_status\":\"onsale\",\"num\":1,\"price\":\"5.00\",\"cid\":16}]");
                int shopId = StartShell("tb-seller", "TOKEN-7001");
                Session tool = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
                Sp_uploadTaskDetail row = AddTaobaoItem(tool, shopId, "纯棉T恤");

                IUploadPresenter presenter = ObjectGetter.GetPresenter<IUploadPresenter>();
                presenter.ToolCode = ToolCode;
                UploadEndEventArgs ended = null;
                presenter.UploadEnd += e => ended = e;
                presenter.Start(null, row.Taskid);
                Pump(() => ended != null);

                Sp_uploadTaskDetail done = tool.GetEntityByKey<Sp_uploadTaskDetail>(row.Id);
                Assert.Equal(string.Empty, done.Uploadfailmsg ?? string.Empty);
                Assert.Equal((int)Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, done.Uploadstate);
                Assert.Equal(1, ended.SuccessCount);
                JObject added = JArray.Parse(market.Read("taobao", "items")).OfType<JObject>().Single(i => (string)i["title"] == "纯棉T恤");
                Assert.Equal("501", (string)added["num_iid"]);
                Assert.Equal("tb-seller", (string)added["nick"]);
                Assert.Single((JArray)added["item_imgs"]);
                Assert.Equal("501", tool.GetEntityByKey<Sp_item>(row.Itemid).Onlinekey);
            }
        }

        /// <summary>
        /// A Tmall overwrite (upload type 18, as the Tmall steps write it for an item the shop holds) updates the shop's item on the
        /// stand-in by its update rules.
        /// </summary>
        [Fact]
        public void ATmallOverwriteUpdatesTheShopsItemByItsUpdateRules()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":8201,\"nick\":\"tmshop\",\"type\":\"B\",\"session\":\"TOKEN-8201\"}]");
                int shopId = StartShell("tmshop", "TOKEN-8201");
                const string cid = "16";
                new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).ExecuteNonQuery("update sys_sysSort set keys = '16' where id = " + Renrafen.Tool.ComModule.Tests.ModuleSite.SortId);
                market.Put("taobao", "items", "[{\"num_iid\":500,\"nick\":\"tmshop\",\"title\":\"旧商品\",\"approve_status\":\"onsale\",\"num\":1,\"price\":\"5.00\",\"cid\":" + cid + "}]");
                string inputs = string.Concat(new[] { "title", "price", "quantity" }
                    .Select(id => "<field id=\\\"" + id + "\\\" name=\\\"" + id + "\\\" type=\\\"input\\\"/>"));
                market.Put("taobao", "itemrules", "[{\"category_id\":\"" + cid + "\",\"add_item_rule\":\"<itemRule>" + inputs + "<field id=\\\"item_type\\\" name=\\\"item_type\\\" type=\\\"singleCheck\\\"><options><option displayName=\\\"一口价\\\" value=\\\"b\\\"/></options></field></itemRule>\"}]");
                Session tool = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
                Sp_uploadTaskDetail row = AddTaobaoItem(tool, shopId, "纯棉T恤");
                tool.ExecuteNonQuery("update sp_item set onlinekey = '500' where id = " + row.Itemid);
                tool.ExecuteNonQuery("update sp_uploadTaskDetail set uploadType = 18 where id = " + row.Id);

                IUploadPresenter presenter = ObjectGetter.GetPresenter<IUploadPresenter>();
                presenter.ToolCode = ToolCode;
                UploadEndEventArgs ended = null;
                presenter.UploadEnd += e => ended = e;
                presenter.Start(null, row.Taskid);
                Pump(() => ended != null);

                Assert.Equal(string.Empty, tool.GetEntityByKey<Sp_uploadTaskDetail>(row.Id).Uploadfailmsg ?? string.Empty);
                Assert.Equal(1, ended.SuccessCount);
                Assert.Equal("纯棉T恤", (string)JArray.Parse(market.Read("taobao", "items")).OfType<JObject>().Single(i => (string)i["num_iid"] == "500")["title"]);
            }
        }

        /// <summary>
        /// A Taobao modify (upload type 13) of a shop item that has no SKUs online updates the item on the stand-in.
        /// </summary>
        [Fact]
        public void ATaobaoModifyOfAnItemWithoutSkusUpdatesTheShopsItem()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7001,\"nick\":\"tb-seller\",\"type\":\"C\",\"session\":\"TOKEN-7001\"}]");
                market.Put("taobao", "items", "[{\"num_iid\":500,\"nick\":\"tb-seller\",\"title\":\"旧商品\",\"approve_status\":\"onsale\",\"num\":1,\"price\":\"5.00\",\"cid\":16}]");
                int shopId = StartShell("tb-seller", "TOKEN-7001");
                Session tool = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
                Sp_uploadTaskDetail row = AddTaobaoItem(tool, shopId, "纯棉T恤");
                tool.ExecuteNonQuery("update sp_item set onlinekey = '500' where id = " + row.Itemid);
                tool.ExecuteNonQuery("update sp_uploadTaskDetail set uploadType = " + (int)UploadTypeEnum.MODIFY_ITEM_TAOBAO + " where id = " + row.Id);

                IUploadPresenter presenter = ObjectGetter.GetPresenter<IUploadPresenter>();
                presenter.ToolCode = ToolCode;
                UploadEndEventArgs ended = null;
                presenter.UploadEnd += e => ended = e;
                presenter.Start(null, row.Taskid);
                Pump(() => ended != null);

                Assert.Equal(string.Empty, tool.GetEntityByKey<Sp_uploadTaskDetail>(row.Id).Uploadfailmsg ?? string.Empty);
                Assert.Equal(1, ended.SuccessCount);
                Assert.Equal("纯棉T恤", (string)JArray.Parse(market.Read("taobao", "items")).OfType<JObject>().Single(i => (string)i["num_iid"] == "500")["title"]);
            }
        }

        /// <summary>
        /// A Taobao listing (upload type 2) of an item with SKUs puts it on sale with the sum of their stock.
        /// </summary>
        [Fact]
        public void ATaobaoListingOfAnItemWithSkusListsTheirSummedStock()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7001,\"nick\":\"tb-seller\",\"type\":\"C\",\"session\":\"TOKEN-7001\"}]");
                market.Put("taobao", "items", "[{\"num_iid\":500,\"nick\":\"tb-seller\",\"title\":\"纯棉T恤\",\"approve_status\":\"instock\",\"num\":1,\"price\":\"5.00\",\"cid\":16}]");
                int shopId = StartShell("tb-seller", "TOKEN-7001");
                Session tool = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
                Sp_uploadTaskDetail row = AddTaobaoItem(tool, shopId, "纯棉T恤");
                tool.ExecuteNonQuery("update sp_item set onlinekey = '500' where id = " + row.Itemid);
                tool.ExecuteNonQuery("update sp_uploadTaskDetail set uploadType = " + (int)UploadTypeEnum.LISTING_TAOBAO + " where id = " + row.Id);
                foreach (int nums in new[] { 10, 10, 5 })
                {
                    tool.Insert(new Sp_sellProperty { Itemid = row.Itemid, Shopid = shopId, Sysid = 1, Nums = nums, Price = 29.9m });
                }

                UploadEndEventArgs ended = RunUpload(row.Taskid);

                Assert.Equal(string.Empty, tool.GetEntityByKey<Sp_uploadTaskDetail>(row.Id).Uploadfailmsg ?? string.Empty);
                Assert.Equal(1, ended.SuccessCount);
                JObject listed = JArray.Parse(market.Read("taobao", "items")).OfType<JObject>().Single(i => (string)i["num_iid"] == "500");
                Assert.Equal("onsale", (string)listed["approve_status"]);
                Assert.Equal(25, (int)listed["num"]);
            }
        }

        /// <summary>
        /// A 1688 new item (upload type 14) without its 1688 row fails before an offer is built, saying so.
        /// </summary>
        [Fact]
        public void A1688NewItemWithoutIts1688RowFailsSayingSo()
        {
            using (MarketSite market = new MarketSite())
            {
                int shopId = StartShell("ali-seller", "TOKEN-7101");
                Session tool = new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode));
                Sp_uploadTaskDetail row = AddTaobaoItem(tool, shopId, "纯棉T恤");
                tool.ExecuteNonQuery("update sp_item set sysid = 7 where id = " + row.Itemid);
                tool.ExecuteNonQuery("update sp_uploadTaskDetail set sysid = 7, uploadType = " + (int)UploadTypeEnum.NEW_ITEM_IXVONEX + " where id = " + row.Id);

                UploadEndEventArgs ended = RunUpload(row.Taskid);

                Assert.Equal(0, ended.SuccessCount);
                Assert.Equal("未找到该商品的阿里巴巴商品信息", tool.GetEntityByKey<Sp_uploadTaskDetail>(row.Id).Uploadfailmsg);
            }
        }

        /// <summary>
        /// The upload job of the task as its presenter starts it, run to its end.
        /// </summary>
        private static UploadEndEventArgs RunUpload(int taskId)
        {
            IUploadPresenter presenter = ObjectGetter.GetPresenter<IUploadPresenter>();
            presenter.ToolCode = ToolCode;
            UploadEndEventArgs ended = null;
            presenter.UploadEnd += e => ended = e;
            presenter.Start(null, taskId);
            Pump(() => ended != null);
            return ended;
        }

        private static Sp_uploadTaskDetail AddTaobaoItem(Session tool, int shopId, string name)
        {
            string picDir = Path.Combine(AppConfig.CurrentDomainDirectory, "pic");
            Directory.CreateDirectory(picDir);
            using (Bitmap bitmap = new Bitmap(8, 8))
            {
                bitmap.Save(Path.Combine(picDir, "t1.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            Sp_item item = tool.Insert(new Sp_item { Taskid = 9, Del = 0, Sysid = 1, Shopid = shopId, Name = name, Price = 29.9m, Nums = 5, Province = "浙江", City = "杭州", Shipway = "1", Validdate = "7", Neworold = "5", Selltype = "b", Onsell = "0" });
            tool.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>纯棉</p>" });
            tool.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = Renrafen.Tool.ComModule.Tests.ModuleSite.SortId });
            tool.Insert(new Sp_pictures { Itemid = item.Id, Localpath = "pic/t1.jpg" });
            return tool.Insert(new Sp_uploadTaskDetail { Taskid = 9, Shopid = shopId, Shopname = "测试店", Sysid = 1, Itemid = item.Id, Itemname = name,
                Uploadtype = (int)UploadTypeEnum.NEW_ITEM_TAOBAO, Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.WaitUpload });
        }

        /// <summary>
        /// The shell as it starts, the tool folder's assemblies registered, the tool database made with the item tables, and a shop.
        /// </summary>
        private static int StartShell(string nick, string token)
        {
            string dir = AppConfig.CurrentDomainDirectory;
            Directory.CreateDirectory(Path.Combine(dir, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            Call(programPresenter, "InitialToolServer");
            foreach (Type module in new[] { typeof(UploadTypeInfo), typeof(Renrafen.Tool.ComModule.ItemCheck.IService.IItemCheckService), typeof(Renrafen.Tool.ComModule.PicMove.IPresenter.IPicMovePresenter),
                typeof(Renrafen.Tool.ComModule.Item.IPresenter.IItemFormPresenter), typeof(Renrafen.Tool.ComModule.Batch.ViewEntity.BatchEditTypeEnum), typeof(Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum) })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(module.Assembly).Build(ObjectGetter.Container);
            }
            string toolDb = Path.Combine(Path.GetTempPath(), "uploadjob-" + Guid.NewGuid().ToString("N") + ".sdf");
            ToolServer.SetDdConnString(ToolCode, "Data source=" + toolDb);
            new Session(DbTypeEnum.Sqlite, ToolServer.GetDbConnString(ToolCode)).ExecuteNonQuery(File.ReadAllText(Path.Combine(dir, "DB", "items.sql")));

            Session shellDb = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            if (shellDb.GetEntityByKey<Sys_sysSort>(Renrafen.Tool.ComModule.Tests.ModuleSite.SortId) == null)
            {
                shellDb.InsertOrUpdateByKey(new Sys_sysSort { Id = Renrafen.Tool.ComModule.Tests.ModuleSite.SortId, Sysid = 1, Name = "T恤", Path = "女装", Keys = "16" });
            }
            Sys_shop shop = new Sys_shop { Sysid = 1, Name = "测试店 " + nick, Username = nick, Remark = nick, Authcode = RijndaelCrypt.EncryptTo(token),
                R2_expires_in = DateTime.Now.AddDays(30), W2_expires_in = DateTime.Now.AddDays(30) };
            return shellDb.Insert(shop).Id;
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
