using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.Service;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.Tool.ComModule.Tests;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Renrafen.Tool.ComModule.ShowItemList.Tests
{
    /// <summary>
    /// The item list of the module as a tool runs it (see ModuleSite): a task's items in the tool
    /// database, listed, searched, queried by the advanced conditions, selected and deleted through
    /// the list service that the module's registers give.
    /// </summary>
    public class ShowItemListTests : IDisposable
    {
        private const int ShopId = 7;
        private readonly ModuleSite _site;
        private readonly Session _session;
        private readonly Sp_task _task;

        public ShowItemListTests()
        {
            _site = new ModuleSite(typeof(ShowItemListService).Assembly);
            _session = _site.Tool;
            _task = _session.Insert(new Sp_task { Shopid = ShopId, Sysid = 1 });
        }

        public void Dispose()
        {
            _site.Dispose();
        }

        private Sp_item AddItem(string name, string code, decimal price, int integrity, int del = 0, int taskId = 0)
        {
            return _session.Insert(new Sp_item
            {
                Taskid = taskId == 0 ? _task.Id : taskId, Shopid = ShopId, Sysid = 1, State = 0, Del = del,
                Name = name, Code = code, Price = price, Nums = 3, Integrity = integrity, Modifydate = DateTime.Now
            });
        }

        private static IShowItemListService Service()
        {
            IShowItemListService service = ObjectGetter.GetService<IShowItemListService>();
            service.ToolCode = ModuleSite.ToolCode;
            return service;
        }

        private static string[] Names(IEnumerable<ShowItemListViewEntity> list)
        {
            return list.Select(e => e.ItemName).ToArray();
        }

        [Fact]
        public void TheModulesRegistersResolveEachServiceAndDaoTheyRegister()
        {
            // every service and dao interface of the module (one implementation each, in ServiceRegister and DaoRegister)
            Type[] registered = typeof(ShowItemListService).Assembly.GetTypes()
                .Where(t => t.IsInterface && (t.Namespace.EndsWith(".IService") || t.Namespace.EndsWith(".IDao"))).ToArray();
            Assert.Equal(13, registered.Length);
            foreach (Type type in registered)
            {
                Assert.True(type.IsInstanceOfType(ObjectGetter.Container.Resolve(type)), type.Name);
            }
        }

        [Fact]
        public void EveryPresenterOfTheModulesRegistersResolves()
        {
            // every line of PrenterRegister
            Type[] registered =
            {
                typeof(IBatchRemovePresenter), typeof(INameRestorePresent), typeof(IShowItemListPresenter), typeof(IHandlePicturePresenter), typeof(IDescPictureHandlePresenter),
                typeof(IMainPictureWaterMarkPresenter), typeof(ICreateMobileDescPresenter), typeof(IProgressBarWithCancelPresenter),
                typeof(IShowMobileDescPresenter), typeof(IReplacePicPresenter), typeof(IShowTmallProductListPresenter), typeof(IUploadTmallProductResultListPresenter)
            };
            foreach (Type type in registered)
            {
                Assert.True(type.IsInstanceOfType(ObjectGetter.Container.Resolve(type)), type.Name);
            }
        }

        /// <summary>
        /// The list job as the tool runs it: the presenter shows the task's items in its view; the
        /// view's search and complete/incomplete filter go back through the presenter; the item
        /// ticked by a click is read at once by the buttons, untouched by a later click after 全不选, deleted and leaves the list; a batch edit's refresh rereads its rows.
        /// </summary>
        [Fact]
        public void TheListViewSearchesFiltersDeletesAndRefreshesThroughThePresenter()
        {
            Sp_item shirt = AddItem("红色T恤", "A1", 59m, 1);
            Sp_item trousers = AddItem("蓝色裤子", "B2", 89m, 0);
            AddItem("旧外套", "C3", 99m, 0, del: 1);
            IShowItemListPresenter presenter = ObjectGetter.GetPresenter<IShowItemListPresenter>();
            presenter.ToolCode = ModuleSite.ToolCode;
            presenter.Start(_task);
            ShowItemListView view = (ShowItemListView)presenter.DisplayView;
            Assert.Equal(new[] { "蓝色裤子", "红色T恤" }, Names(view.Items));

            view.SearchText = "T恤";
            view.Query();
            Assert.Equal(new[] { "红色T恤" }, Names(view.Items));
            view.SearchText = string.Empty;
            view.IntegrityFilter = 2;
            view.Query();
            Assert.Equal(new[] { "蓝色裤子" }, Names(view.Items));

            view.IntegrityFilter = 0;
            view.Query();
            // a click on a tick: the buttons read it at once, without a click on another row; 全不选 clears it for good
            DataGridView grid = view.Controls.OfType<DataGridView>().Single();
            Form form = new Form { ClientSize = new System.Drawing.Size(900, 400) };
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            Application.DoEvents();
            System.Reflection.MethodInfo wndProc = typeof(DataGridView).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Action<int> tick = id =>
            {
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(0, grid.Rows.Cast<DataGridViewRow>().Single(r => ((ShowItemListViewEntity)r.Tag).ItemId == id).Index, false);
                int point = ((cell.Y + cell.Height / 2) << 16) | (cell.X + cell.Width / 2);
                wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x201, (IntPtr)1, (IntPtr)point) });
                wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x202, IntPtr.Zero, (IntPtr)point) });
                Application.DoEvents();
            };
            tick(shirt.Id);
            Assert.Equal(new[] { shirt.Id }, view.CheckedIds());
            view.SetChecks(false);
            tick(trousers.Id);
            Assert.Equal(new[] { trousers.Id }, view.CheckedIds());
            view.DeleteItems();
            Assert.Equal(new[] { "红色T恤" }, Names(view.Items));
            Assert.Equal(1, _session.GetEntityByKey<Sp_item>(trousers.Id).Del);

            shirt.Price = 49m;
            _session.UpdateByKey(shirt, shirt.Id);
            presenter.OnBatchRefresh(new List<int> { shirt.Id }, BatchEditTypeEnum.BatchEdit_Price_Taobao);
            Assert.Equal(49m, decimal.Parse(view.Items.Single().Price));
            form.Dispose();
        }

        /// <summary>
        /// The list job: the task's items that are not deleted, least complete first; the search
        /// by name or code; the complete/incomplete filter; a selection by ids; a delete that
        /// takes the item off the list.
        /// </summary>
        [Fact]
        public void TheListShowsSearchesSelectsAndDeletesTheTasksItems()
        {
            Sp_item shirt = AddItem("红色T恤", "A1", 59m, 1);
            Sp_item trousers = AddItem("蓝色裤子", "B2", 89m, 0);
            AddItem("旧外套", "C3", 99m, 0, del: 1);
            AddItem("别的任务", "D4", 10m, 0, taskId: _task.Id + 100);
            IShowItemListService service = Service();

            Assert.Equal(new[] { "蓝色裤子", "红色T恤" }, Names(service.GetShowItemList(_task, string.Empty)));
            Assert.Equal(new[] { "红色T恤" }, Names(service.GetShowItemList(_task, "T恤")));
            Assert.Equal(new[] { "蓝色裤子" }, Names(service.GetShowItemList(_task, "B2")));
            Assert.Equal(new[] { "红色T恤" }, Names(service.GetShowItemList(_task, string.Empty, 1)));
            ShowItemListViewEntity row = service.GetShowItemListByIds(new List<int> { shirt.Id }, _task).Single();
            Assert.Equal(new object[] { shirt.Id, "A1", "3", true, ShopId }, new object[] { row.ItemId, row.Code, row.Num, row.Integrity, row.ShopId });

            service.OnDeleteItem(new List<int> { trousers.Id });

            Assert.Equal(new[] { "红色T恤" }, Names(service.GetShowItemList(_task, string.Empty)));
            Assert.Equal(1, _session.GetEntityByKey<Sp_item>(trousers.Id).Del);
        }

        /// <summary>
        /// The advanced query (ProductListQuery): item state, name or code, the code list, the
        /// price range; a value that is no number drops its condition; quotes in text are kept.
        /// </summary>
        [Fact]
        public void TheQueryConditionsNarrowTheShopsItems()
        {
            AddItem("红色T恤", "A1", 59m, 1);
            AddItem("蓝色裤子", "B2", 89m, 0);
            AddItem("旧外套", "C3", 99m, 0, del: 1);
            AddItem("O'Neill 帽子", "E5", 19m, 1);
            IShowItemListService service = Service();

            Assert.Equal(new[] { "蓝色裤子", "红色T恤", "O'Neill 帽子" }, Names(service.GetShowItemList(new ProductListQuery { ShopId = ShopId, ItemState = 0 }, _task)));
            Assert.Equal(new[] { "旧外套" }, Names(service.GetShowItemList(new ProductListQuery { ShopId = ShopId, ItemState = 6 }, _task)));
            Assert.Equal(4, service.GetShowItemList(new ProductListQuery { ShopId = ShopId, ItemState = 0, ItemStateSerch = "QuerySet" }, _task).Count);
            Assert.Equal(new[] { "蓝色裤子", "红色T恤" }, Names(service.GetShowItemList(new ProductListQuery { ShopId = ShopId, code = ",A1,B2," }, _task)));
            Assert.Equal(new[] { "O'Neill 帽子" }, Names(service.GetShowItemList(new ProductListQuery { ShopId = ShopId, Name = "O'Neill" }, _task)));
            Assert.Equal(new[] { "红色T恤" }, Names(service.GetShowItemList(new ProductListQuery { ShopId = ShopId, MinPrice = "50", MaxPrice = "60" }, _task)));
            Assert.Equal(3, service.GetShowItemList(new ProductListQuery { ShopId = ShopId, MinPrice = "50 or 1=1" }, _task).Count);
        }

        /// <summary>
        /// The transferred-in list: one row per transfer record, with the target item's data and
        /// shop-sort names; the source item's show URL before the one kept on the record; the
        /// source's name when the target item is gone.
        /// </summary>
        [Fact]
        public void TransferredItemsAreListedFromTheirTransferRecords()
        {
            Sp_item source = _session.Insert(new Sp_item { Name = "源商品", Showurl = "http://item/1", Del = 0 });
            Sp_item target = AddItem("转入商品", "T1", 20m, 1);
            _session.Insert(new Sp_shopSort { Itemid = target.Id, Shopsort = "上衣" });
            _session.Insert(new Sp_shopSort { Itemid = target.Id, Shopsort = "新品" });
            _session.Insert(new Sp_transferRecord { Sourceitemid = source.Id, Sourceitemname = "源商品", Sourceitemshowurl = "http://saved/1", Targetitemid = target.Id, Targetshopid = ShopId, Targetsysid = 1 });
            _session.Insert(new Sp_transferRecord { Sourceitemid = 999, Sourceitemname = "已删的源", Sourceitemshowurl = "http://saved/2", Targetitemid = 998, Targetshopid = ShopId, Targetsysid = 1 });

            IList<ShowItemListItemViewEntity> rows = Service().GetTransRecords(new List<int> { target.Id, 998 });

            ShowItemListItemViewEntity moved = rows.Single(r => r.ItemId == target.Id);
            Assert.Equal(new object[] { "转入商品", "上衣,新品", "http://item/1", true }, new object[] { moved.ItemName, moved.ShopSortNames, moved.ShowUrl, moved.Integrity });
            ShowItemListItemViewEntity gone = rows.Single(r => r.ItemId == 998);
            Assert.Equal(new object[] { "已删的源", "http://saved/2", false }, new object[] { gone.ItemName, gone.ShowUrl, gone.Integrity });
        }

        /// <summary>
        /// The description picture download (下载描述图片) as the list opens it: its dialog's
        /// 确定下载 starts the run; an item whose description is empty has nothing to download, and
        /// the run's end closes the dialog.
        /// </summary>
        [Fact]
        public void TheDescriptionPictureDownloadOfAnItemWithAnEmptyDescriptionEndsAndClosesItsDialog()
        {
            Sp_item item = AddItem("无描述T恤", "A1", 59m, 1);
            _session.Insert(new Sp_itemContent { Itemid = item.Id, Content = string.Empty });
            IShowItemListPresenter presenter = ObjectGetter.GetPresenter<IShowItemListPresenter>();
            presenter.ToolCode = ModuleSite.ToolCode;
            Form dialog = DescPictureHandleView.GetInstance();
            bool started = false;
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                if (!started && dialog.Visible)
                {
                    started = true;
                    watch.Start();
                    Controls(dialog).OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                }
                else if (started && watch.Elapsed > TimeSpan.FromSeconds(10))
                {
                    timer.Stop();
                    dialog.Close();
                }
            };
            timer.Start();

            presenter.ShowDescPictureHandleView(new List<int> { item.Id }, new List<int> { 0 }, new List<int>(), OpreationEnum.DownloadDescPic);
            timer.Stop();

            Assert.True(started);
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "the dialog stayed open after the download");
        }

        /// <summary>
        /// The batch text removal as the tool opens it: each item's new description in the HTML
        /// editor of the dialog, the edited text saved over the item's description.
        /// </summary>
        [Fact]
        public void BatchRemovalShowsTheNewDescriptionInTheEditorAndSavesTheEditedOne()
        {
            Sp_item item = AddItem("纯棉T恤", "T1", 39, 1);
            _session.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>全棉 包邮</p>" });
            IBatchRemovePresenter presenter = ObjectGetter.GetPresenter<IBatchRemovePresenter>();
            presenter.ToolCode = ModuleSite.ToolCode;
            Sp_itemContentDescViewEntity entry = new Sp_itemContentDescViewEntity { ItemId = item.Id, ItemName = item.Name, OldItemDesc = "<p>全棉 包邮</p>", NewItemDesc = "<p>全棉</p>" };
            Form dialog = (Form)presenter.GetType().GetField("_batchRemoveView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(presenter);
            string shown = null;
            Exception error = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                if (!dialog.Visible)
                {
                    return;
                }
                timer.Stop();
                try
                {
                    shown = Controls(dialog).OfType<Commom.HtmlEditor.HtmlEditor>().Single().BodyHtml;
                    presenter.Update(item.Id, "<p>全棉面料</p>");
                    entry.ItemName = "(已保存)" + entry.ItemName; // as the view marks a saved item, so it closes without asking
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                dialog.Close();
            };
            timer.Start();

            presenter.Start(new List<Sp_itemContentDescViewEntity> { entry });

            Assert.Null(error);
            Assert.Equal("<p>全棉</p>", shown);
            Assert.Equal("<p>全棉面料</p>", _session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", item.Id).Content);
        }

        /// <summary>
        /// The name restore (还原名称) started after an earlier one was stopped (its dialog closed
        /// before the end): each item gets its old name back and the end is reported.
        /// </summary>
        [Fact]
        public void ANameRestoreAfterAStoppedOneRestoresTheOldNamesAndEnds()
        {
            Sp_item shirt = AddItem("红色T恤 包邮", "A1", 59m, 1);
            Sp_item trousers = AddItem("蓝色裤子 包邮", "B2", 89m, 1);
            _session.UpdateByKey(new Sp_item { Id = shirt.Id, Oldname = "红色T恤" });
            _session.UpdateByKey(new Sp_item { Id = trousers.Id, Oldname = "蓝色裤子" });
            INameRestoreService service = ObjectGetter.GetService<INameRestoreService>();
            service.ToolCode = ModuleSite.ToolCode;
            IList<int> ended = null;
            service.RestoreFinished += ids => ended = ids;

            service.Stop();
            service.NameRestoreStar(new List<int> { shirt.Id, trousers.Id });
            // the workers report through ToolServer.InvokeLabel, whose messages this thread pumps
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            while (ended == null && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }

            Assert.NotNull(ended);
            Assert.Equal("红色T恤", _session.GetEntityByKey<Sp_item>(shirt.Id).Name);
            Assert.Equal("蓝色裤子", _session.GetEntityByKey<Sp_item>(trousers.Id).Name);
        }

        /// <summary>
        /// 描述图片加水印 twice from the same list: the end of each run closes its dialog, the
        /// second run's too (two items with picture folders, so a run ends on its second report).
        /// </summary>
        [Fact]
        public void EachTextWatermarkRunClosesItsDialogAtItsEnd()
        {
            List<int> ids = new List<int> { AddItem("红色T恤", "A1", 59m, 1).Id, AddItem("蓝色裤子", "B2", 89m, 1).Id };
            string[] dirs = ids.Select(id => Path.Combine(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory, "pic", "contentPic", "0000000000" + id)).ToArray();
            Array.ForEach(dirs, d => Directory.CreateDirectory(d));
            IShowItemListPresenter presenter = ObjectGetter.GetPresenter<IShowItemListPresenter>();
            presenter.ToolCode = ModuleSite.ToolCode;
            Func<bool> run = () =>
            {
                Form dialog = DescPictureHandleView.GetInstance();
                bool started = false, leftOpen = false;
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    if (!started && dialog.Visible)
                    {
                        started = true;
                        watch.Start();
                        Controls(dialog).OfType<Button>().Single(b => b.Text == "添加文字水印").PerformClick();
                    }
                    else if (started && watch.Elapsed > TimeSpan.FromSeconds(5))
                    {
                        timer.Stop();
                        leftOpen = true;
                        dialog.Close();
                    }
                };
                timer.Start();
                presenter.ShowDescPictureHandleView(ids, new List<int> { 0, 1 }, new List<int>(), OpreationEnum.AddWaterMark);
                timer.Stop();
                return started && !leftOpen;
            };
            try
            {
                Assert.True(run(), "the first run's dialog stayed open");
                Assert.True(run(), "the second run's dialog stayed open");
            }
            finally
            {
                Array.ForEach(dirs, d => Directory.Delete(d, true));
            }
        }

        /// <summary>
        /// 使用方法二去除 on a table of linked pictures and then three linked pictures in no table:
        /// the table goes, the rest is kept and the call ends. It runs on a small stack, where an
        /// endless recursion overflows soon and is caught and logged by the call, not the test host.
        /// </summary>
        [Fact]
        public void MethodTwoRemovesTheTableOfLinkedPicturesAndKeepsThoseInNoTable()
        {
            const string rest = "<p><a href=\"http://s/1\"><img src=\"1.jpg\"></a><a href=\"http://s/2\"><img src=\"2.jpg\"></a><a href=\"http://s/3\"><img src=\"3.jpg\"></a></p>";
            IBatchRemoveService service = ObjectGetter.GetService<IBatchRemoveService>();
            string log = Path.Combine(Renrafen.CommonUtil.Log.LogDirectory, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            Func<string> logText = () => File.Exists(log) ? File.ReadAllText(log) : string.Empty;
            int logged = logText().Length;
            string result = null;
            System.Threading.Thread worker = new System.Threading.Thread(() => result = service.ClearATagMethods2("<table><tr><td><a href=\"http://s/0\"><img src=\"0.jpg\"></a></td></tr></table>" + rest), 256 * 1024);
            worker.Start();

            Assert.True(worker.Join(TimeSpan.FromSeconds(30)), "the removal did not end");
            Assert.Equal(rest, result);
            Assert.DoesNotContain("StackOverflowException", logText().Substring(logged));
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }
    }
}
