using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Tests;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;
using TmallService = Renrafen.Tool.ComModule.UploadTmallItemStep.IService;

namespace Renrafen.Tool.ComModule.UploadSteps.Tests
{
    /// <summary>
    /// The two upload wizard step modules as a tool folder that ships them runs them (see ModuleSite):
    /// their registers, the steps' local jobs over the tool database, and the rules they rest on.
    /// </summary>
    public class UploadStepsTests : IDisposable
    {
        private const string ToolCode = ModuleSite.ToolCode;
        private static readonly Assembly TaobaoSteps = typeof(ITaskService).Assembly;
        private static readonly Assembly TmallSteps = typeof(TmallService.ITaskService).Assembly;
        private readonly ModuleSite _site;
        private readonly Session _session;
        private readonly Sys_shop _shop;

        public UploadStepsTests()
        {
            _site = new ModuleSite(TaobaoSteps);
            ContainerBuilderFactory.GetContainerBuilderFromAssebly(TmallSteps).Build(ObjectGetter.Container);
            _session = _site.Tool;
            // the shop's items as the item tools keep them (their own database script makes the table)
            _session.ExecuteNonQuery("create table if not exists shop_item (id integer primary key autoincrement, shopid int null, sysid int null, " +
                "onlinekey nvarchar(100) null, name nvarchar(200) null, code nvarchar(100) null, photo nvarchar(500) null, showurl nvarchar(500) null)");
            _shop = _site.Shell.Insert(new Sys_shop { Name = "测试店铺", Sysid = 1, Istmall = 0 });
        }

        public void Dispose()
        {
            _site.Dispose();
        }

        private T Get<T>() where T : ICommonServiceBase
        {
            T service = ObjectGetter.GetService<T>();
            service.ToolCode = ToolCode;
            return service;
        }

        /// <summary>
        /// A task of three items in the shop: one whose name is on sale there, one whose code is, one new.
        /// </summary>
        private Sp_task AddTask(out Sp_item byName, out Sp_item byCode, out Sp_item fresh)
        {
            Sp_task task = _session.Insert(new Sp_task { Shopid = _shop.Id, Sysid = 1 });
            byName = _session.Insert(new Sp_item { Taskid = task.Id, Del = 0, Sysid = 1, Shopid = _shop.Id, Name = "夏季T恤", Code = "A1" });
            byCode = _session.Insert(new Sp_item { Taskid = task.Id, Del = 0, Sysid = 1, Shopid = _shop.Id, Name = "长裙", Code = "B2" });
            fresh = _session.Insert(new Sp_item { Taskid = task.Id, Del = 0, Sysid = 1, Shopid = _shop.Id, Name = "衬衫", Code = "C3" });
            _session.Insert(new Shop_item { Shopid = _shop.Id, Name = "夏季T恤", Code = "X9", Onlinekey = "1001", Showurl = "http://item/1001" });
            _session.Insert(new Shop_item { Shopid = _shop.Id, Name = "别的裙子", Code = "B2", Onlinekey = "1002", Showurl = "http://item/1002" });
            _session.Insert(new Shop_item { Shopid = _shop.Id + 1, Name = "衬衫", Code = "C3", Onlinekey = "1003" });
            return task;
        }

        /// <summary>
        /// The checks hand their progress to the UI thread (ToolServer.InvokeLabel): pump it until done.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 15000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Both step modules load as a tool folder, and every presenter, service and dao their
        /// registers name resolves.
        /// </summary>
        [Fact]
        public void BothModulesLoadAsAToolFolderAndEveryRegisteredPresenterResolves()
        {
            List<Type> registered = new[] { TaobaoSteps, TmallSteps }.SelectMany(a => a.GetTypes())
                .Where(t => t.IsInterface && ObjectGetter.Container.IsRegistered(t)).ToList();
            Assert.Equal(new[] { "IFifthItemUploadPrensenter", "IFirstSetDefaultValuePrensenter", "IFourthNextSetItemInfoPrensenter",
                "IFourthPicMoveCheckPrensenter", "IItemRepeatedCheckBarPrensenter", "ISecondItemRepeatedCheckPrensenter", "IThirdItemDetailCheckPrensenter" }
                .SelectMany(n => new[] { n, n }).Concat(new[] { "ITmallProductCompleteCheckPresenter", "IUploadTmallProductResultPresenter" }).OrderBy(n => n, StringComparer.Ordinal),
                registered.Where(t => t.Name.EndsWith("Prensenter") || t.Name.EndsWith("Presenter")).Select(t => t.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(42, registered.Count);
            foreach (Type type in registered)
            {
                Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
            }
        }

        /// <summary>
        /// The repeat-check step through its presenter: the task's items are checked against the
        /// shop's items and the task keeps that it has passed the step (uploadState 2).
        /// </summary>
        [Fact]
        public void TheRepeatCheckStepChecksTheTaskAndKeepsItsStepInTheToolDatabase()
        {
            Sp_item byName, byCode, fresh;
            Sp_task task = AddTask(out byName, out byCode, out fresh);
            IItemRepeatedCheckBarPrensenter presenter = ObjectGetter.GetPresenter<IItemRepeatedCheckBarPrensenter>();
            presenter.ToolCode = ToolCode;

            presenter.Start(task);

            PumpUntil(() => _session.GetEntityByKey<Sp_task>(task.Id).Uploadstate == 2);
        }

        /// <summary>
        /// A duplicate is an item of the same shop with the same name or code; the match fills the
        /// online fields that the next step stores. An item of another shop is no duplicate.
        /// </summary>
        [Fact]
        public void DuplicatesAreFoundByNameOrCodeInTheSameShopOnly()
        {
            Sp_item byName, byCode, fresh;
            Sp_task task = AddTask(out byName, out byCode, out fresh);
            IItemRepeatedCheckBarService service = Get<IItemRepeatedCheckBarService>();
            IList<CheckRepeatSpitemViewEntity> found = null;
            service.CheckFinished += list => found = list;

            service.CheckRepeatSpitemList(service.NeedCheckRepeatSpitemList(task.Id));

            PumpUntil(() => found != null);
            Assert.Equal(new[] { byName.Id, byCode.Id }, found.Select(f => f.ItemId).OrderBy(i => i));
            Assert.Equal("1002", found.Single(f => f.ItemId == byCode.Id).OnlineKey);
            Assert.Equal("http://item/1001", found.Single(f => f.ItemId == byName.Id).Url);
        }

        /// <summary>
        /// Choosing what to do with the duplicates, then the upload rows the picture step builds:
        /// a dropped item gets no row, an item kept as a duplicate is overwritten (TaobaoCover, the
        /// only rows the item-info step lists), a new item is a new upload; failed rows are counted
        /// for the upload step, by the Tmall steps' task service alike.
        /// </summary>
        [Fact]
        public void DuplicatesChosenThenUploadRowsAreOverwritesOrNewUploads()
        {
            Sp_item byName, byCode, fresh;
            Sp_task task = AddTask(out byName, out byCode, out fresh);

            Get<ISecondItemRepeatedCheckService>().DelOrUpdateSpItem(new List<int> { byCode.Id },
                new Dictionary<int, string> { { byName.Id, "1001" } }, new Dictionary<int, string> { { byName.Id, "http://item/1001" } });
            IFourthPicMoveCheckDao picDao = ObjectGetter.GetDao<IFourthPicMoveCheckDao>();
            picDao.ToolCode = ToolCode;
            picDao.InsertUploadTaskDetailList(task.Id);

            IList<Sp_uploadTaskDetail> rows = _session.GetEntityListByWhere<Sp_uploadTaskDetail>("taskId={0}", new object[] { task.Id });
            Assert.Equal(new[] { byName.Id, fresh.Id }, rows.Select(r => r.Itemid).OrderBy(i => i));
            Assert.Equal((int)CommonEnum.UploadType.TaobaoCover, rows.Single(r => r.Itemid == byName.Id).Uploadtype);
            Assert.Equal((int)CommonEnum.UploadType.Taobao, rows.Single(r => r.Itemid == fresh.Id).Uploadtype);
            // the upload module reads the rows' types as the Taobao overwrite and the new Taobao item
            Assert.Equal(new[] { UploadTypeEnum.MODIFY_ITEM_TAOBAO, UploadTypeEnum.NEW_ITEM_TAOBAO },
                rows.OrderBy(r => r.Itemid == fresh.Id).Select(r => new Upload.UploadTypeInfo().GetUploadTypeEnumByType(r.Uploadtype)).ToArray());
            Assert.All(rows, r => Assert.Equal("测试店铺", r.Shopname));
            Assert.Equal("1001", _session.GetEntityByKey<Sp_item>(byName.Id).Onlinekey);

            SetItemInfoViewEntity info = Get<IFourthNextSetItemInfoService>().GetViewEntityList(task).Single();
            Assert.Equal(byName.Id, info.ItemId);
            Assert.Equal("0", info.ModifyPic);

            Sp_uploadTaskDetail failed = rows.First();
            failed.Uploadstate = (int)Sp_uploadTaskDetail.UploadStateEnum.UploadFail;
            _session.UpdateByKey(failed);
            Assert.Equal(1, Get<ITaskService>().GetFailTaskDetail(task.Id));
            Assert.Equal(1, Get<TmallService.ITaskService>().GetFailTaskDetail(task.Id));
            Assert.Equal(0, Get<ITaskService>().GetFailTaskDetail(task.Id + 1));
        }

        /// <summary>
        /// The registers of the modules that a tool folder ships with the steps (the item check, the
        /// item list, the picture move).
        /// </summary>
        private static void ShipModules()
        {
            foreach (Type module in new[] { typeof(ItemCheck.IPresenter.IItemCheckPresenter), typeof(ShowItemList.IPresenter.IShowItemListPresenter),
                typeof(PicMove.IPresenter.IPicMovePresenter), typeof(RefreshItemList.IPresenter.IRefreshItemListPresenter) })
            {
                ContainerBuilderFactory.GetContainerBuilderFromAssebly(module.Assembly).Build(ObjectGetter.Container);
            }
        }

        /// <summary>
        /// The repeat step through its presenter, with no duplicates: it goes straight on to the item
        /// check, whose end opens the detail step (the task keeps that step).
        /// </summary>
        [Fact]
        public void WithoutDuplicatesTheRepeatStepChecksTheItemsAndOpensTheDetailStep()
        {
            ShipModules();
            Sp_item byName, byCode, fresh;
            Sp_task task = AddTask(out byName, out byCode, out fresh);
            ISecondItemRepeatedCheckPrensenter presenter = ObjectGetter.GetPresenter<ISecondItemRepeatedCheckPrensenter>();
            presenter.ToolCode = ToolCode;

            presenter.Start(task, new List<CheckRepeatSpitemViewEntity>());

            PumpUntil(() => _session.GetEntityByKey<Sp_task>(task.Id).Uploadstate == (int)UploadItemStep.Common.UploadStateEnum.ItemDetailCheck);
        }

        /// <summary>
        /// The repeat-check step through its presenter, for a task with no item to check: it goes on
        /// at once to the next steps (the task keeps the detail step).
        /// </summary>
        [Fact]
        public void ATaskWithNothingToCheckGoesOnFromTheRepeatCheckStep()
        {
            ShipModules();
            Sp_task task = _session.Insert(new Sp_task { Shopid = _shop.Id, Sysid = 1 });
            IItemRepeatedCheckBarPrensenter presenter = ObjectGetter.GetPresenter<IItemRepeatedCheckBarPrensenter>();
            presenter.ToolCode = ToolCode;

            presenter.Start(task);

            PumpUntil(() => _session.GetEntityByKey<Sp_task>(task.Id).Uploadstate == (int)UploadItemStep.Common.UploadStateEnum.ItemDetailCheck);
        }

        /// <summary>
        /// The picture step through its presenter, with no picture to move: it builds the task's upload
        /// rows and hands on to the item-info step, which stops on the overwrite row.
        /// </summary>
        [Fact]
        public void WithNoPictureToMoveThePictureStepBuildsTheUploadRowsAndGoesOn()
        {
            ShipModules();
            Sp_item byName, byCode, fresh;
            Sp_task task = AddTask(out byName, out byCode, out fresh);
            Get<ISecondItemRepeatedCheckService>().DelOrUpdateSpItem(new List<int>(),
                new Dictionary<int, string> { { byName.Id, "1001" } }, new Dictionary<int, string> { { byName.Id, "http://item/1001" } });
            IFourthPicMoveCheckPrensenter presenter = ObjectGetter.GetPresenter<IFourthPicMoveCheckPrensenter>();
            presenter.ToolCode = ToolCode;

            presenter.Start(task);

            Assert.Equal(3, _session.GetCount<Sp_uploadTaskDetail>("taskId={0}", task.Id));
            Assert.Equal((int)UploadItemStep.Common.UploadStateEnum.PicMoveCheckResutl, _session.GetEntityByKey<Sp_task>(task.Id).Uploadstate);
        }

        /// <summary>
        /// The wizard's first step through its presenter, as the view's 下一步 drives it: the Taobao
        /// rules reject bad fees and a missing place (other platforms are not checked), and the
        /// saved defaults are written onto the task's items.
        /// </summary>
        [Fact]
        public void TheDefaultValueStepChecksSavesAndWritesTheDefaultsOntoTheTask()
        {
            Sp_task task = _session.Insert(new Sp_task { Shopid = _shop.Id, Sysid = 1 });
            Sp_item item = _session.Insert(new Sp_item { Taskid = task.Id, Shopid = _shop.Id, Sysid = 1, Name = "T恤", Del = 0 });
            IFirstSetDefaultValuePrensenter presenter = ObjectGetter.GetPresenter<IFirstSetDefaultValuePrensenter>();
            presenter.ToolCode = ToolCode;
            presenter.Start(task.Id);

            Sp_defaultValue bad = new Sp_defaultValue { Shopid = _shop.Id, Shipway = "1", Shipslow = 0, Shipfast = 10, Shipems = 20 };
            Assert.Equal("输入平邮错误，平邮必须为0.01至999,999元|省份不能为空|城市不能为空|",
                presenter.Check(bad, task.Sysid).Replace(Environment.NewLine, "|"));
            Assert.Equal(string.Empty, presenter.Check(bad, 9));

            Sp_defaultValue good = new Sp_defaultValue { Shopid = _shop.Id, Shipway = "1", Shipslow = 8, Shipfast = 10, Shipems = 20, Province = "浙江", City = "杭州" };
            Assert.Equal(string.Empty, presenter.Check(good, task.Sysid));
            Assert.Equal(string.Empty, presenter.SaveSpDefaultValue(good));
            presenter.InsertDefValueToSpItem();

            Sp_item saved = _session.GetEntityByKey<Sp_item>(item.Id);
            Assert.Equal(new object[] { "1", 8m, "浙江", "杭州" }, new object[] { saved.Shipway, saved.Shipslow, saved.Province, saved.City });
            presenter.Dispose();
        }

        /// <summary>
        /// The default-value step of either wizard, started on a task id that names no task, goes on
        /// from no task by doing nothing.
        /// </summary>
        [Fact]
        public void WithoutATaskTheDefaultValueStepGoesNowhere()
        {
            ShipModules();
            IFirstSetDefaultValuePrensenter taobao = ObjectGetter.GetPresenter<IFirstSetDefaultValuePrensenter>();
            var tmall = ObjectGetter.GetPresenter<Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter.IFirstSetDefaultValuePrensenter>();
            taobao.ToolCode = tmall.ToolCode = ToolCode;
            taobao.Start(0);
            tmall.Start(0);
            taobao.OnNext(null);
            tmall.OnNext(null);
        }

        /// <summary>
        /// The default-value step's job through the Tmall steps' service: a shop keeps one set of
        /// default values (saved again, it is replaced), and they are written onto the task's items
        /// (deleted items left alone).
        /// </summary>
        [Fact]
        public void AShopsDefaultValuesAreKeptOnceAndWrittenOntoTheTasksItems()
        {
            TmallService.IFirstSetDefaultValueService service = Get<TmallService.IFirstSetDefaultValueService>();
            Assert.Equal(string.Empty, service.SaveSpDefaultValue(new Sp_defaultValue { Shopid = _shop.Id, Shipway = "1", Shipslow = 5, Province = "浙江", City = "杭州" }));
            Assert.Equal(string.Empty, service.SaveSpDefaultValue(new Sp_defaultValue { Shopid = _shop.Id, Shipway = "1", Shipslow = 8, Shipfast = 12, Province = "浙江", City = "宁波" }));
            Assert.Equal(1, _session.GetCount<Sp_defaultValue>("shopId={0}", _shop.Id));
            Sp_defaultValue values = service.GetDefaulValue(_shop.Id);
            Assert.Equal(new object[] { 8m, 12m, "宁波" }, new object[] { values.Shipslow, values.Shipfast, values.City });

            Sp_task task = _session.Insert(new Sp_task { Shopid = _shop.Id, Sysid = 1 });
            Sp_item item = _session.Insert(new Sp_item { Taskid = task.Id, Shopid = _shop.Id, Sysid = 1, Name = "T恤", Del = 0 });
            Sp_item deleted = _session.Insert(new Sp_item { Taskid = task.Id, Shopid = _shop.Id, Sysid = 1, Name = "旧T恤", Del = 1 });
            service.InsertDefValueToSpItem(task, values);

            Sp_item saved = _session.GetEntityByKey<Sp_item>(item.Id);
            Assert.Equal(new object[] { "1", 8m, 12m, "浙江", "宁波" }, new object[] { saved.Shipway, saved.Shipslow, saved.Shipfast, saved.Province, saved.City });
            Assert.Equal(string.Empty, _session.GetEntityByKey<Sp_item>(deleted.Id).City);
        }
    }
}
