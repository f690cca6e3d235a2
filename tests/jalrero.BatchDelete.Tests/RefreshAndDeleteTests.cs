using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using jalrero.BatchDelete.IPresenter;
using jalrero.BatchDelete.IService;
using jalrero.BatchDelete.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

// The tests share the tool's database and the program's container: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalrero.BatchDelete.Tests
{
    /// <summary>
    /// BatchDelete as the shell runs it: the shell's container, database and ToolServer, the tool's and its
    /// RefreshItemList module's registers, the tool initialised by its ToolPresenter; a Taobao shop whose items
    /// the marketplace stand-in holds.
    /// </summary>
    public class RefreshAndDeleteTests
    {
        [Fact]
        public void RefreshTakesTheShopsItemsFromTheStandInAndDeleteRemovesTheChosenOnesThere()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7001,\"nick\":\"tb-seller\",\"type\":\"C\",\"session\":\"TOKEN-7001\"},{\"user_id\":7002,\"nick\":\"other\",\"session\":\"TOKEN-7002\"}]");
                market.Put("taobao", "items", "["
                    + "{\"num_iid\":101,\"nick\":\"tb-seller\",\"title\":\"红色T恤\",\"outer_id\":\"A1\",\"approve_status\":\"onsale\",\"num\":5,\"price\":\"19.90\",\"cid\":16},"
                    + "{\"num_iid\":102,\"nick\":\"tb-seller\",\"title\":\"蓝色裤子\",\"outer_id\":\"B2\",\"approve_status\":\"onsale\",\"num\":3,\"price\":\"59.00\",\"cid\":16},"
                    + "{\"num_iid\":103,\"nick\":\"tb-seller\",\"title\":\"红色帽子\",\"outer_id\":\"C3\",\"approve_status\":\"instock\",\"num\":2,\"price\":\"9.00\",\"cid\":16},"
                    + "{\"num_iid\":201,\"nick\":\"other\",\"title\":\"别家的围巾\",\"outer_id\":\"D4\",\"approve_status\":\"onsale\",\"num\":1,\"price\":\"5.00\",\"cid\":16}]");
                int shopId = StartShellWithTool(1, "tb-seller", "TOKEN-7001");

                Refresh(shopId);

                IShopItemService items = ObjectGetter.GetService<IShopItemService>();
                IList<Shop_item> refreshedItems = items.GetShopItem(shopId, -10, "", "");
                Assert.Equal(new[] { "101", "102", "103" }, refreshedItems.Select(i => i.Onlinekey).OrderBy(k => k).ToArray());
                // 在售 1，库存（有数量）0
                Assert.Equal(new[] { 1, 1, 0 }, refreshedItems.OrderBy(i => i.Onlinekey).Select(i => i.State).ToArray());

                // 列表中勾选 101、103：批量删除选中商品删除的就是显示为勾选的行
                Delete(TickInList(shopId, "101", "103").ToArray());

                Assert.Equal(new[] { "102" }, items.GetShopItem(shopId, -10, "", "").Select(i => i.Onlinekey).ToArray());
                Assert.Equal(new[] { "102", "201" }, JArray.Parse(market.Read("taobao", "items")).Select(i => (string)i["num_iid"]).ToArray());
            }
        }

        /// <summary>
        /// 删除 in a row of the tool's list, while another row is ticked, deletes that row's item alone (the question answered 是).
        /// </summary>
        [Fact]
        public void TheDeleteLinkOfARowDeletesThatRowsItemAlone()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("taobao", "shops", "[{\"user_id\":7003,\"nick\":\"tb-link\",\"type\":\"C\",\"session\":\"TOKEN-7003\"}]");
                market.Put("taobao", "items", "["
                    + "{\"num_iid\":111,\"nick\":\"tb-link\",\"title\":\"白色T恤\",\"outer_id\":\"E1\",\"approve_status\":\"onsale\",\"num\":5,\"price\":\"19.90\",\"cid\":16},"
                    + "{\"num_iid\":112,\"nick\":\"tb-link\",\"title\":\"黑色裤子\",\"outer_id\":\"F2\",\"approve_status\":\"onsale\",\"num\":3,\"price\":\"59.00\",\"cid\":16}]");
                int shopId = StartShellWithTool(1, "tb-link", "TOKEN-7003");
                Refresh(shopId);
                TickInList(shopId, "111");

                Form form = new Form { ClientSize = new System.Drawing.Size(1000, 600) };
                Common.CommonData.ToolView.Dock = DockStyle.Fill;
                form.Controls.Add(Common.CommonData.ToolView);
                form.Show();
                Control list = Common.CommonData.ToolView.GetCurrentDisplayView().Controls.Find("grdTransDetailResult", true)[0];
                DataGridView grid = ((Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton)list).RenrafenDataGridView;
                Application.DoEvents();
                Assert.Equal(new[] { "111" }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["onlinekey"].Value).ToArray());
                System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
                user.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        box.DialogResult = DialogResult.Yes;
                    }
                };
                user.Start();
                // The press on the link as the grid hands it to its CellMouseDown handlers (the row is gone when the press is over).
                int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["onlinekey"].Value == "112").Index;
                typeof(DataGridView).GetMethod("OnCellMouseDown", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(DataGridViewCellMouseEventArgs) }, null)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(grid.Columns["delete"].Index, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                user.Dispose();
                form.Controls.Clear();
                form.Dispose();

                Assert.Equal(new[] { "111" }, ObjectGetter.GetService<IShopItemService>().GetShopItem(shopId, -10, "", "").Select(i => i.Onlinekey).ToArray());
                Assert.Equal(new[] { "111" }, JArray.Parse(market.Read("taobao", "items")).Select(i => (string)i["num_iid"]).ToArray());
            }
        }

        [Fact]
        public void PaipaiItemsAreRefreshedAndDeletedByTheirStateChange()
        {
            using (MarketSite market = new MarketSite())
            {
                market.Put("paipai", "shops", "[{\"uin\":\"10001\",\"accessToken\":\"PP-TOKEN\"}]");
                market.Put("paipai", "items", "["
                    + "{\"SellerUin\":\"10001\",\"ItemCode\":\"PP01\",\"ItemName\":\"拍拍T恤\",\"ItemLocalCode\":\"P1\",\"ItemState\":\"IS_FOR_SALE\",\"ItemPrice\":1990,\"StockCount\":3},"
                    + "{\"SellerUin\":\"10001\",\"ItemCode\":\"PP02\",\"ItemName\":\"拍拍帽子\",\"ItemLocalCode\":\"P2\",\"ItemState\":\"IS_IN_STORE\",\"ItemPrice\":990,\"StockCount\":1}]");
                int shopId = StartShellWithTool(2, "10001", "PP-TOKEN");

                Refresh(shopId);
                IShopItemService items = ObjectGetter.GetService<IShopItemService>();
                Assert.Equal(new[] { "PP01", "PP02" }, items.GetShopItem(shopId, -10, "", "").Select(i => i.Onlinekey).OrderBy(k => k).ToArray());

                Delete("PP01");

                Assert.Equal(new[] { "PP02" }, items.GetShopItem(shopId, -10, "", "").Select(i => i.Onlinekey).ToArray());
                Assert.Equal(new[] { "PP02" }, JArray.Parse(market.Read("paipai", "items")).Select(i => (string)i["ItemCode"]).ToArray());
            }
        }

        /// <summary>
        /// The module's refresh of the shop's items, to its end.
        /// </summary>
        private static void Refresh(int shopId)
        {
            IRefreshItemListPresenter refresh = ObjectGetter.GetPresenter<IRefreshItemListPresenter>();
            refresh.ToolCode = Common.CommonData.ToolCode;
            bool refreshed = false;
            refresh.RefreshFinished += () => refreshed = true;
            refresh.StartByShopId(shopId);
            Pump(() => refreshed);
        }

        /// <summary>
        /// The tool's item list of the shop (SelectDeleteItemView, shown in the tool page as the shell shows it): 全不选, then a
        /// click on the check box of each of these items' rows. Each row shows ticked exactly when it is selected, right after
        /// listing and after the clicks; answers the keys that 批量删除选中商品 deletes (the view's GetSelectedOnlinekeys).
        /// </summary>
        private static IList<string> TickInList(int shopId, params string[] onlinekeys)
        {
            Form form = new Form { ClientSize = new System.Drawing.Size(1000, 600) };
            Common.CommonData.ToolView.Dock = DockStyle.Fill;
            form.Controls.Add(Common.CommonData.ToolView);
            form.Show();
            ObjectGetter.GetPresenter<ISelectDeleteItemPresenter>().Start(shopId);
            Control view = Common.CommonData.ToolView.GetCurrentDisplayView();
            Control list = view.Controls.Find("grdTransDetailResult", true)[0];
            DataGridView grid = ((Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton)list).RenrafenDataGridView;
            Application.DoEvents();
            Func<DataGridViewRow, bool> ticked = r => true.Equals(r.Cells["checkBox"].Value);
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(r.Selected, ticked(r)));

            list.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "全不选").PerformClick();
            MethodInfo wndProc = typeof(DataGridView).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => onlinekeys.Contains((string)r.Cells["onlinekey"].Value)))
            {
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(0, row.Index, false);
                int point = ((cell.Y + cell.Height / 2) << 16) | (cell.X + cell.Width / 2);
                wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x201, (IntPtr)1, (IntPtr)point) });
                wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x202, IntPtr.Zero, (IntPtr)point) });
                Application.DoEvents();
            }
            Assert.Equal(onlinekeys, grid.Rows.Cast<DataGridViewRow>().Where(ticked).Select(r => (string)r.Cells["onlinekey"].Value).OrderBy(k => k).ToArray());
            IList<string> selected = (IList<string>)view.GetType().GetMethod("GetSelectedOnlinekeys", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
            form.Controls.Clear();
            form.Dispose();
            Assert.Equal(onlinekeys, selected.OrderBy(k => k).ToArray());
            return selected;
        }

        /// <summary>
        /// The tool's deletion of these items, to its end.
        /// </summary>
        private static void Delete(params string[] onlinekeys)
        {
            IDeleteItemService delete = ObjectGetter.GetService<IDeleteItemService>();
            bool deleted = false;
            delete.DeleteItemEnd += () => deleted = true;
            delete.Start(onlinekeys.ToList());
            Pump(() => deleted);
        }

        /// <summary>
        /// The shell started in this test's folder with its database, the tool's registers run into its
        /// container and the tool initialised; a shop of the seller (platform sysId) is saved in the shell. Answers the shop's id.
        /// </summary>
        private static int StartShellWithTool(int sysId, string nick, string token)
        {
            string dir = AppConfig.CurrentDomainDirectory;
            // The databases are kept from test to test: each test's shop gets a new id (the refresh module refreshes one
            // shop at most once in five minutes).
            Directory.CreateDirectory(Path.Combine(dir, "DB"));
            Assembly shell = Assembly.Load("Renrafen.ToolBox");
            ObjectGetter.Container = (IContainer)Call(shell.GetType("Renrafen.ToolBox.Program"), "BuildContainer");
            Type programPresenter = shell.GetType("Renrafen.ToolBox.Presenter.ProgramPresenter");
            Call(programPresenter, "SetupDatabase");
            // ToolServer's label for cross-thread calls is made on this thread, which pumps its messages below.
            Call(programPresenter, "InitialToolServer");
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(ToolView).Assembly).Build(ObjectGetter.Container);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(typeof(IRefreshItemListPresenter).Assembly).Build(ObjectGetter.Container);

            Sys_shop shop = new Sys_shop();
            shop.Sysid = sysId;
            shop.Name = "测试店 " + nick;
            shop.Username = nick;
            shop.Remark = nick;
            shop.Authcode = RijndaelCrypt.EncryptTo(token);
            shop.R2_expires_in = DateTime.Now.AddDays(30);
            shop.W2_expires_in = DateTime.Now.AddDays(30);
            int shopId = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).Insert(shop).Id;

            IList<ToolBaseDataTypeEnum> baseData;
            ObjectGetter.GetPresenter<IToolPresenter>().OnInitialTool(out baseData, new ToolView { Code = "BATCHDEL" });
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
